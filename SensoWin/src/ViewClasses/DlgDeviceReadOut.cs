/*
 * Builds a modal picker over a list of entries with an optional time column, and returns the
 * chosen row indexes. Two radio buttons switch between taking every row and taking only the rows
 * selected in the list. The OK button's Click handler captures the choice into m_selected before
 * the dialog closes. The caller then reads that array through GetSelectedMeasurements.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SensoWin.Utilities;

namespace SensoWin.ViewClasses
{
    /// <summary>
    /// Lists the measurements (or files) of a device memory and lets the user take all of them or
    /// a selection. The timestamps, when given, run parallel to the entries
    /// (SMConnection.ReceiveFileList). With singleSelection only one entry can be picked, as the
    /// properties dialogs do to load one file.
    /// </summary>
    public class DlgDeviceReadOut : Form
    {
        private RadioButton radioButtonAll = new RadioButton();
        private RadioButton radioButtonSelect = new RadioButton();
        private ListView listViewMeasure = new ListView();
        /// <summary>
        /// Stays empty unless OK is clicked, so a cancelled dialog yields no indexes.
        /// </summary>
        private int[] m_selected = new int[0];

        public DlgDeviceReadOut(List<string> entries, List<string> timestamps, bool singleSelection)
        {
            StringLoader sl = StringLoader.getInstance();
            Text = sl.LoadString("KEY_DLG_DEVICE_READ_OUT_TITEL");
            ClientSize = new Size(420, 360);
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;

            radioButtonAll.Text = sl.LoadString("KEY_DLG_DEVICE_READ_OUT_RADIO_ALL");
            radioButtonSelect.Text = sl.LoadString("KEY_DLG_DEVICE_READ_OUT_RADIO_SELECT");
            radioButtonAll.Dock = radioButtonSelect.Dock = DockStyle.Top;
            // In single-selection mode "all" cannot be chosen, "select" starts checked and the
            // list starts enabled; otherwise the list stays greyed out until "select" is checked.
            radioButtonAll.Enabled = !singleSelection;
            radioButtonAll.Checked = !singleSelection;
            radioButtonSelect.Checked = singleSelection;
            radioButtonSelect.CheckedChanged += delegate { listViewMeasure.Enabled = radioButtonSelect.Checked; };

            listViewMeasure.Name = "listViewMeasure";
            listViewMeasure.View = View.Details;
            listViewMeasure.FullRowSelect = true;
            listViewMeasure.HideSelection = false;
            listViewMeasure.MultiSelect = !singleSelection;
            listViewMeasure.Enabled = singleSelection;
            listViewMeasure.Dock = DockStyle.Fill;
            listViewMeasure.Columns.Add(sl.LoadString("KEY_DLG_DEVICE_READ_OUT_MEASURE"), 260);
            if (timestamps != null)
                listViewMeasure.Columns.Add(sl.LoadString("KEY_TIME"), 120);
            for (int i = 0; i < entries.Count; i++)
            {
                ListViewItem item = listViewMeasure.Items.Add(entries[i]);
                // A timestamp list shorter than the entries leaves the last rows without a time,
                // and extra timestamps are ignored.
                if (timestamps != null && i < timestamps.Count)
                    item.SubItems.Add(timestamps[i]);
            }

            Button buttonOK = new Button { Name = "buttonOK", Text = sl.LoadString("KEY_OK"), DialogResult = DialogResult.OK, AutoSize = true };
            Button buttonCancel = new Button { Text = sl.LoadString("KEY_CANCEL"), DialogResult = DialogResult.Cancel, AutoSize = true };
            buttonOK.Click += delegate
            {
                // With "all" checked every row is taken, so three entries give {0, 1, 2}. With
                // "select" checked only the highlighted rows are taken, which can be none.
                m_selected = radioButtonAll.Checked
                    ? Enumerable.Range(0, listViewMeasure.Items.Count).ToArray()
                    : listViewMeasure.SelectedIndices.Cast<int>().ToArray();
            };
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.Add(buttonCancel);
            buttons.Controls.Add(buttonOK);
            // Enter presses OK through PerformClick, so the Click handler also runs on that path
            // and fills m_selected.
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;

            // Docking works from the last added control backwards: the buttons take the bottom,
            // "all" the top, "select" goes below it, and the list fills what is left. Changing
            // this order moves the layout.
            Controls.Add(listViewMeasure);
            Controls.Add(radioButtonSelect);
            Controls.Add(radioButtonAll);
            Controls.Add(buttons);
        }

        /// <summary>
        /// Indexes into the entries given to the constructor, taken when OK was pressed.
        /// </summary>
        public int[] GetSelectedMeasurements()
        {
            return m_selected;
        }
    }
}
