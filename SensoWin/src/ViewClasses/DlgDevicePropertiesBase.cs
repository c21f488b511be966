using System;
using System.Drawing;
using System.Windows.Forms;
using Khendys.Controls;
using SensoWin.Utilities;

namespace SensoWin.ViewClasses
{
    /// <summary>
    /// Base of the device properties dialogs. The source combo with its read button loads the
    /// settings, the destination combo with the name box and the send button writes them. The
    /// derived dialog inserts its pages in front of the project overview, which stays the last
    /// page. All hooks are called from here: InitView on Load, LoadSrcComboEntry and
    /// SendDestComboEntry from the buttons, PageSelected on a tab change, HasChanges on closing.
    /// </summary>
    public class DlgDevicePropertiesBase : Form
    {
        protected const string CRLF = "\r\n";

        protected HelpProvider helpProvider = new HelpProvider();
        protected ExRichTextBox ExRichTextBoxPrjView = new ExRichTextBox();

        private ComboBox comboBoxSrc = new ComboBox();
        private TextBox textBoxSrc = new TextBox();
        private Button buttonRead = new Button();
        private ComboBox comboBoxDest = new ComboBox();
        private TextBox textBoxDest = new TextBox();
        private Button buttonSend = new Button();
        private TabControl tabControl = new TabControl();

        public DlgDevicePropertiesBase()
        {
            StringLoader sl = StringLoader.getInstance();
            Text = sl.LoadString("KEY_DLG_DEVICE_PROP_TITEL");
            Size = new Size(800, 640);
            StartPosition = FormStartPosition.CenterParent;
            helpProvider.HelpNamespace = BasicSettings.getInstance().helpFile;
            helpProvider.SetHelpNavigator(this, HelpNavigator.Topic);

            // Row 0: source, the loaded file and read; row 1: destination, the name and send.
            TableLayoutPanel panel = new TableLayoutPanel();
            panel.Dock = DockStyle.Top;
            panel.AutoSize = true;
            panel.ColumnCount = 4;
            panel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            panel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            panel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            panel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            comboBoxSrc.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxDest.DropDownStyle = ComboBoxStyle.DropDownList;
            textBoxSrc.ReadOnly = true;
            buttonRead.Text = sl.LoadString("KEY_DLG_DEVICE_PROP_READ");
            buttonSend.Text = sl.LoadString("KEY_DLG_DEVICE_PROP_SEND");
            buttonRead.AutoSize = buttonSend.AutoSize = true;
            panel.Controls.Add(new Label { Text = sl.LoadString("KEY_DLG_DEVICE_PROP_SOURCE"), AutoSize = true, Anchor = AnchorStyles.Left }, 0, 0);
            panel.Controls.Add(comboBoxSrc, 1, 0);
            panel.Controls.Add(textBoxSrc, 2, 0);
            panel.Controls.Add(buttonRead, 3, 0);
            panel.Controls.Add(new Label { Text = sl.LoadString("KEY_DLG_DEVICE_PROP_DEST"), AutoSize = true, Anchor = AnchorStyles.Left }, 0, 1);
            panel.Controls.Add(comboBoxDest, 1, 1);
            panel.Controls.Add(textBoxDest, 2, 1);
            panel.Controls.Add(buttonSend, 3, 1);
            foreach (Control c in new Control[] { comboBoxSrc, textBoxSrc, comboBoxDest, textBoxDest })
                c.Dock = DockStyle.Fill;

            TabPage pagePrjView = new TabPage(sl.LoadString("KEY_DLG_DEVICE_PROP_PRJ_VIEW"));
            ExRichTextBoxPrjView.Dock = DockStyle.Fill;
            ExRichTextBoxPrjView.ReadOnly = true;
            pagePrjView.Controls.Add(ExRichTextBoxPrjView);
            tabControl.TabPages.Add(pagePrjView);
            tabControl.Dock = DockStyle.Fill;

            Controls.Add(tabControl);
            Controls.Add(panel);

            buttonRead.Click += delegate { LoadSrcComboEntry(comboBoxSrc.SelectedIndex); };
            // The controls are written to the model first, so the send or save takes the latest
            // edit; a page with an invalid value shows it and nothing is sent.
            buttonSend.Click += delegate { if (viewToData()) SendDestComboEntry(comboBoxDest.SelectedIndex); };
            Load += DlgDevicePropertiesBase_Load;
            FormClosing += DlgDevicePropertiesBase_FormClosing;
        }

        private void DlgDevicePropertiesBase_Load(object sender, EventArgs e)
        {
            InitView();
            // Tab changes are reported only from here on, so inserting the pages reads nothing
            // back into the data. The page inserted last, at index 0, is the one shown.
            tabControl.SelectedIndexChanged += delegate { PageSelected(tabControl.SelectedIndex); };
        }

        private void DlgDevicePropertiesBase_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Settings that were neither sent nor saved are lost unless the user stays.
            StringLoader sl = StringLoader.getInstance();
            if (HasChanges() && MessageBox.Show(sl.LoadString("KEY_DLG_DEVICE_PROP_CHANGE_MESSAGE"),
                    sl.LoadString("KEY_APPLICATION_TITLE"), MessageBoxButtons.YesNo) != DialogResult.Yes)
                e.Cancel = true;
        }

        protected virtual void InitView() { }
        protected virtual void LoadSrcComboEntry(int index) { }
        protected virtual void SendDestComboEntry(int index) { }
        protected virtual void PageSelected(int index) { }
        protected virtual void dataToView() { }
        protected virtual bool viewToData() { return true; }
        protected virtual bool HasChanges() { return false; }

        protected void AddSrcComboEntry(string text) { comboBoxSrc.Items.Add(text); }
        protected void SelectSrcComboEntry(int index) { comboBoxSrc.SelectedIndex = index; }
        protected void AddDestComboEntry(string text) { comboBoxDest.Items.Add(text); }
        protected void SelectDestComboEntry(int index) { comboBoxDest.SelectedIndex = index; }
        protected void DisableDestText() { textBoxDest.Enabled = false; }

        /// <summary>
        /// Inserts a page at the given index in front of the overview; index 0 puts it in front of
        /// all pages so far. The page is shown at once, so that its controls are created and fill
        /// their lists on Load before dataToView selects in them.
        /// </summary>
        protected void InsertPage(int index, TabPage page)
        {
            TabPage shown = tabControl.SelectedTab;
            tabControl.TabPages.Insert(index, page);
            // Mono keeps the selected index when the pages behind it move; selecting the shown
            // page where it is now keeps the next change from leaving it on screen.
            tabControl.SelectedTab = shown;
            tabControl.SelectedTab = page;
        }

        /// <summary>
        /// The file the settings were loaded from or saved to; empty for the device.
        /// </summary>
        protected string SrcText
        {
            get { return textBoxSrc.Text; }
            set { textBoxSrc.Text = value; }
        }

        /// <summary>
        /// The name the settings are sent under.
        /// </summary>
        protected string DestText
        {
            get { return textBoxDest.Text; }
            set { textBoxDest.Text = value; }
        }
    }
}
