using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SensoWin.ViewClasses.CheckBoxComboBox
{
    /// <summary>
    /// Look of the check boxes in the drop-down list.
    /// </summary>
    public class CheckBoxProperties
    {
        private Color m_ForeColor = SystemColors.ControlText;
        public Color ForeColor
        {
            get { return m_ForeColor; }
            set { m_ForeColor = value; }
        }
    }

    /// <summary>
    /// The check state of one entry of the combo's Items.
    /// </summary>
    public class CheckBoxComboBoxItem
    {
        private bool m_Checked;
        internal CheckBoxComboBox Owner;

        internal CheckBoxComboBoxItem(object comboBoxItem, string text)
        {
            ComboBoxItem = comboBoxItem;
            Text = text;
        }

        public object ComboBoxItem { get; private set; }
        public string Text { get; private set; }

        public bool Checked
        {
            get { return m_Checked; }
            set
            {
                m_Checked = value;
                if (Owner != null)
                    Owner.UpdateText();
            }
        }
    }

    /// <summary>
    /// Combo box whose drop-down lists its Items as check boxes, so that several can be chosen.
    /// The edit field shows the checked entries separated by commas.
    /// </summary>
    public class CheckBoxComboBox : ComboBox
    {
        private List<CheckBoxComboBoxItem> m_checkBoxItems = new List<CheckBoxComboBoxItem>();
        private CheckBoxProperties m_checkBoxProperties = new CheckBoxProperties();

        public CheckBoxComboBox()
        {
            DropDownHeight = 1;
            IntegralHeight = false;
        }

        public CheckBoxProperties CheckBoxProperties
        {
            get { return m_checkBoxProperties; }
            set { m_checkBoxProperties = value; }
        }

        /// <summary>
        /// One entry per element of Items, in the same order. Entries of Items that are still
        /// there keep their check state when Items changes.
        /// </summary>
        public List<CheckBoxComboBoxItem> CheckBoxItems
        {
            get
            {
                List<CheckBoxComboBoxItem> items = new List<CheckBoxComboBoxItem>();
                foreach (object o in Items)
                {
                    CheckBoxComboBoxItem item = m_checkBoxItems.Find(i => i.ComboBoxItem == o);
                    if (item == null)
                        item = new CheckBoxComboBoxItem(o, GetItemText(o)) { Owner = this };
                    items.Add(item);
                }
                m_checkBoxItems = items;
                return m_checkBoxItems;
            }
        }

        internal void UpdateText()
        {
            List<string> texts = new List<string>();
            foreach (CheckBoxComboBoxItem item in m_checkBoxItems)
                if (item.Checked)
                    texts.Add(item.Text);
            Text = string.Join(", ", texts);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // The text only shows the checked entries; it is not typed.
            e.Handled = true;
        }

        protected override void OnDropDown(EventArgs e)
        {
            base.OnDropDown(e);
            // The combo's own list is replaced by the check list once it has opened.
            BeginInvoke(new MethodInvoker(ShowCheckList));
        }

        private void ShowCheckList()
        {
            DroppedDown = false;
            CheckedListBox list = new CheckedListBox();
            list.CheckOnClick = true;
            list.BorderStyle = BorderStyle.None;
            list.ForeColor = m_checkBoxProperties.ForeColor;
            List<CheckBoxComboBoxItem> items = CheckBoxItems;
            foreach (CheckBoxComboBoxItem item in items)
                list.Items.Add(item.Text, item.Checked);
            list.ItemCheck += (s, ev) => items[ev.Index].Checked = ev.NewValue == CheckState.Checked;
            list.Size = new Size(Math.Max(Width, list.PreferredSize.Width), Math.Min(list.ItemHeight * (items.Count + 1) + 4, 300));

            ToolStripControlHost host = new ToolStripControlHost(list) { Padding = Padding.Empty, Margin = Padding.Empty, AutoSize = false, Size = list.Size };
            ToolStripDropDown popup = new ToolStripDropDown { Padding = Padding.Empty };
            popup.Items.Add(host);
            popup.Closed += delegate { popup.Dispose(); };
            popup.Show(this, 0, Height);
            list.Focus();
        }
    }
}
