/*
 * Shows a device's memory-recording settings in controls the user cannot change. The Load handler
 * fills the labels and the fixed choice lists from localized strings and disables each input.
 * dataToView then selects entries by index in those lists, so it must run after Load has filled
 * them. The record value chooses between point-count mode and save-rate mode, and the controls of
 * the mode not in use are blanked.
 */
using System;
using System.Windows.Forms;

using SensoWin.DataClasses;
using SensoWin.Utilities;
using System.Drawing;
using Khendys.Controls;

namespace SensoWin.ViewClasses
{
	public partial class CtrlDevicePropSMCompactMemory : UserControl
    {
        /// <summary>
        /// Holds the properties last passed to dataToView; it is set to null while the controls are
        /// being filled and assigned only after every control is set.
        /// </summary>
        private SMCProjectProperties m_projectProperties;
        private const String CRLF = "\r\n";

        public CtrlDevicePropSMCompactMemory()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs when the control first loads. The order of the items added here fixes the indexes
        /// that dataToView selects: format entries 0 to 2, record mode 0 for points and 1 for save
        /// rate, and point counts 0 to 3.
        /// </summary>
        private void CtrlDevicePropSMCMemory_Load(object sender, EventArgs e)
        {
            StringLoader stringLoader = StringLoader.getInstance();

            groupBoxMem.Text = stringLoader.LoadString("KEY_DLG_DEVICE_PROP_MEMORY");
            labelFormat.Text = stringLoader.LoadString("KEY_DATA_FORMAT");
            labelRecProp.Text = stringLoader.LoadString("KEY_RECORD_PROP");
            labelSaveRate.Text = stringLoader.LoadString("KEY_SAVE_RATE");
            labelPoints.Text = stringLoader.LoadString("KEY_POINTS");

            comboBoxFormat.Items.Clear();
            comboBoxFormat.Items.Add(stringLoader.LoadString("KEY_ACT"));
            comboBoxFormat.Items.Add(stringLoader.LoadString("KEY_ACT_MIN_MAX"));
            comboBoxFormat.Items.Add(stringLoader.LoadString("KEY_DATA_VIEW_TYPE_FAST"));
            comboBoxFormat.Enabled = false;

            comboBoxRecProp.Items.Clear();
            comboBoxRecProp.Items.Add(stringLoader.LoadString("KEY_POINTS"));
            comboBoxRecProp.Items.Add(stringLoader.LoadString("KEY_REC_PROP_SAVE_RATE"));
            comboBoxRecProp.Enabled = false;

            comboBoxMemPoints.Items.Clear();
            comboBoxMemPoints.Items.Add(stringLoader.LoadString("KEY_REC_PROP_2000PTS"));
            comboBoxMemPoints.Items.Add(stringLoader.LoadString("KEY_REC_PROP_4000PTS"));
            comboBoxMemPoints.Items.Add(stringLoader.LoadString("KEY_REC_PROP_8000PTS"));
            comboBoxMemPoints.Items.Add(stringLoader.LoadString("KEY_REC_PROP_16000PTS"));
            comboBoxMemPoints.Enabled = false;

            textBoxSaveRate.ReadOnly = true;

            comboBoxSaveRateUnit.Items.Clear();
            // Only one unit entry is added, so index 0 in dataToView is the only possible choice.
            comboBoxSaveRateUnit.Items.Add(stringLoader.LoadString("KEY_UNIT_TIME_MS"));
            comboBoxSaveRateUnit.Enabled = false;
        }

        public void dataToView(SMCProjectProperties projectProperties)
        {
            m_projectProperties = null;

            // The numeric value of the data format is used directly as the list index; with three
            // entries, a value outside 0 to 2 makes the ComboBox throw
            // ArgumentOutOfRangeException.
            comboBoxFormat.SelectedIndex = (int)projectProperties.DataFormat;

            // A positive record value means point-count mode and indexes the points list from one:
            // Record 3 selects index 2, the third entry. Zero or below switches to save-rate mode.
            if ((int)projectProperties.Record > 0)
            {
                comboBoxRecProp.SelectedIndex = 0;
                comboBoxMemPoints.SelectedIndex = (int)projectProperties.Record - 1;
                textBoxSaveRate.Text = "";
                comboBoxSaveRateUnit.Text = "";
            }
            else
            {
                // In save-rate mode the record-mode combo shows its save-rate entry, the
                // point-count combo is emptied, and the rate text and unit are set.
                comboBoxRecProp.SelectedIndex = 1;
                comboBoxMemPoints.SelectedIndex = -1;
                textBoxSaveRate.Text = ValFormat.StdFormat(projectProperties.RecordRate);
                comboBoxSaveRateUnit.SelectedIndex = 0;
            }

            m_projectProperties = projectProperties;
        }

        public bool viewToData(SMCProjectProperties projectProperties)
        {
            return true;
        }

        public void FillProjectView(ExRichTextBox exRichTextBox)
        {
            StringLoader stringLoader = StringLoader.getInstance();
            Font fontHeader = new Font("Arial", 14f, FontStyle.Bold);
            Font fontSubHeader = new Font("Arial", 12f);
            Font fontBold = new Font("Arial", 10f, FontStyle.Bold);
            Font fontNormal = new Font("Arial", 10f);
        }
    }
}
