#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;

using SensoWin.Utilities;
using SensoWin.DataClasses;
using Khendys.Controls;

#endregion

namespace SensoWin.ViewClasses
{
    public partial class CtrlDevicePropSMEUnitDisplay : UserControl
    {
        #region Member variables

        /// <summary>
        /// Ends each piece of text that FillProjectView inserts, so the next label starts on a new
        /// line.
        /// </summary>
        private const string CRLF = "\r\n";


        /// <summary>
        /// The object that comboBox_SelectedIndexChanged writes into; it is null while dataToView
        /// sets selections, so viewToData returns false without writing anything.
        /// </summary>
        ProjectProperties m_projectProperties;


        #endregion


        /// <summary>
        /// Constructor
        /// </summary>
        public CtrlDevicePropSMEUnitDisplay()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Items must exist before dataToView runs, because setting SelectedIndex past the item
        /// count throws ArgumentOutOfRangeException; each list is cleared first so a second load
        /// does not duplicate entries.
        /// </summary>
        private void CtrlDevicePropSMEUnitDisplay_Load(object sender, EventArgs e)
        {
            StringLoader strLoad = StringLoader.getInstance();

            // Units
            groupBoxUnit.Text = strLoad.LoadString("KEY_UNIT");
            groupBoxDisplay.Text = strLoad.LoadString("KEY_DISPLAY_LINES");
            labelPressure.Text = strLoad.LoadString("KEY_PRESSURE");
            labelTemp.Text = strLoad.LoadString("KEY_TEMPERATURE");
            labelFlow.Text = strLoad.LoadString("KEY_FLOW");
            labelPower.Text = strLoad.LoadString("KEY_POWER");

            // pressure
            comboBoxPressure.Items.Clear();
            // Positions here are the indexes used by the UnitPressure casts: the third item added
            // (index 2) is the one shown when the cast value is 2, so a new unit must be added in
            // the same place as in the enum.
            comboBoxPressure.Items.Add(strLoad.LoadString("KEY_UNIT_PRESSURE_BAR")); // BAR
            comboBoxPressure.Items.Add(strLoad.LoadString("KEY_UNIT_PRESSURE_MBAR")); // mBAR
            comboBoxPressure.Items.Add(strLoad.LoadString("KEY_UNIT_PRESSURE_PSI")); // PSI
            comboBoxPressure.Items.Add(strLoad.LoadString("KEY_UNIT_PRESSURE_KPA")); // kPa
            comboBoxPressure.Items.Add(strLoad.LoadString("KEY_UNIT_PRESSURE_MPA")); // MPa

            // temp
            comboBoxTemp.Items.Clear();
            comboBoxTemp.Items.Add(strLoad.LoadString("KEY_UNIT_TEMP_C")); // Celsius
            comboBoxTemp.Items.Add(strLoad.LoadString("KEY_UNIT_TEMP_F")); // Farenhiet

            // flow
            comboBoxFlow.Items.Clear();
            comboBoxFlow.Items.Add(strLoad.LoadString("KEY_UNIT_FLOW_L")); // l/min
            comboBoxFlow.Items.Add(strLoad.LoadString("KEY_UNIT_FLOW_G")); // gal/min

            // power
            comboBoxPower.Items.Clear();
            comboBoxPower.Items.Add(strLoad.LoadString("KEY_UNIT_POWER_KW"));   // kW
            comboBoxPower.Items.Add(strLoad.LoadString("KEY_UNIT_POWER_HP"));   // HP

            // Display
            labelLine1.Text = String.Format(strLoad.LoadString("KEY_LINE_X"), 1);
            labelLine2.Text = String.Format(strLoad.LoadString("KEY_LINE_X"), 2);
            labelLine3.Text = String.Format(strLoad.LoadString("KEY_LINE_X"), 3);
            labelLine4.Text = String.Format(strLoad.LoadString("KEY_LINE_X"), 4);

            // line 1
            comboBoxLine1.Items.Clear();
            comboBoxLine1.Items.Add(String.Format(strLoad.LoadString("KEY_IN_X"), 1));

            // line2
            comboBoxLine2.Items.Clear();
            comboBoxLine2.Items.Add(String.Format(strLoad.LoadString("KEY_IN_X"), 2));
            // The cast maps this item to DispLine2 value 1 and the next one to value 2.
            comboBoxLine2.Items.Add(strLoad.LoadString("KEY_IN_1_SUB_2"));
            comboBoxLine2.Items.Add(strLoad.LoadString("KEY_IN_1_ADD_2"));

            // line3
            comboBoxLine3.Items.Clear();
            comboBoxLine3.Items.Add(String.Format(strLoad.LoadString("KEY_IN_X"), 3));
            comboBoxLine3.Items.Add(strLoad.LoadString("KEY_VOL"));

            // line4
            comboBoxLine4.Items.Clear();
            comboBoxLine4.Items.Add(String.Format(strLoad.LoadString("KEY_IN_X"), 4));
            comboBoxLine4.Items.Add(strLoad.LoadString("KEY_PWR1"));
            comboBoxLine4.Items.Add(strLoad.LoadString("KEY_PWR2"));
        }

        /// <summary>
        /// Setting SelectedIndex here may call viewToData through the selection handler, so the
        /// field is cleared first and restored only at the end; if a value is out of range, the
        /// exception escapes and the field stays null.
        /// </summary>
        public void dataToView(ProjectProperties projectProperties)
        {
            // To prevent re-entry from within the controls' events
            m_projectProperties = null;

            // Unit
            comboBoxPressure.SelectedIndex = (int)projectProperties.unitPressure;
            comboBoxTemp.SelectedIndex = (int)projectProperties.unitTemp;
            comboBoxFlow.SelectedIndex = (int)projectProperties.unitFlow;
            comboBoxPower.SelectedIndex = (int)projectProperties.unitPower;

            // Display
            comboBoxLine1.SelectedIndex = 0;
            comboBoxLine2.SelectedIndex = (int)projectProperties.dispLine2;
            comboBoxLine3.SelectedIndex = (int)projectProperties.dispLine3;
            comboBoxLine4.SelectedIndex = (int)projectProperties.dispLine4;

            // Reset
            m_projectProperties = projectProperties;
        }

        public bool viewToData(ProjectProperties projectProperties)
        {
            bool ret = true;

            // Also the path taken while dataToView has cleared m_projectProperties.
            if (projectProperties == null)
            {
                return false;
            }

            // Get data from view
            try
            {
                // Units
                projectProperties.unitPressure = (ProjectProperties.UnitPressure)comboBoxPressure.SelectedIndex;
                projectProperties.unitTemp = (ProjectProperties.UnitTemp)comboBoxTemp.SelectedIndex;
                projectProperties.unitFlow = (ProjectProperties.UnitFlow)comboBoxFlow.SelectedIndex;
                projectProperties.unitPower = (ProjectProperties.UnitPower)comboBoxPower.SelectedIndex;

                // Display
                projectProperties.dispLine2 = (ProjectProperties.DispLine2)comboBoxLine2.SelectedIndex;
                projectProperties.dispLine3 = (ProjectProperties.DispLine3)comboBoxLine3.SelectedIndex;
                projectProperties.dispLine4 = (ProjectProperties.DispLine4)comboBoxLine4.SelectedIndex;
            }
            catch (Exception)
            {
                // Assignments made before the failure stay in the object; only the return value
                // reports it.
                ret = false;
            }


            // Return
            return ret;
        }

        #region UI event handlings

        /// <summary>
        /// Pushes the whole view into the held object on every selection change, not only the
        /// changed field.
        /// </summary>
        private void comboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            viewToData(m_projectProperties);
        }

        #endregion

        /// <summary>
        /// Each unit becomes a bold label plus its regular-weight value; the value is the combo box
        /// Text, so it is empty when nothing is selected.
        /// </summary>
        public void FillProjectView(ExRichTextBox exRichTextBox)
        {
            StringLoader stringLoad = StringLoader.getInstance();
            Font headerComponentFont = new Font("Arial", 14, FontStyle.Bold);
            Font headerFont = new Font("Arial", 12, FontStyle.Regular);
            Font lableFont = new Font("Arial", 10, FontStyle.Bold);
            Font textFont = new Font("Arial", 10, FontStyle.Regular);
            // The CRLF before and after puts the heading on its own line, apart from earlier text.
            exRichTextBox.InsertTextAsRtf(CRLF + stringLoad.LoadString("KEY_UNIT") + CRLF, headerFont);
            exRichTextBox.InsertTextAsRtf(labelPressure.Text + ": ", lableFont);
            exRichTextBox.InsertTextAsRtf(comboBoxPressure.Text + CRLF, textFont);
            exRichTextBox.InsertTextAsRtf(labelTemp.Text + ": ", lableFont);
            exRichTextBox.InsertTextAsRtf(comboBoxTemp.Text + CRLF, textFont);
            exRichTextBox.InsertTextAsRtf(labelFlow.Text + ": ", lableFont);
            exRichTextBox.InsertTextAsRtf(comboBoxFlow.Text + CRLF, textFont);
            exRichTextBox.InsertTextAsRtf(labelPower.Text + ": ", lableFont);
            exRichTextBox.InsertTextAsRtf(comboBoxPower.Text + CRLF, textFont);
        }
    }
}
