/*
 * Shows the unit and display-line settings of an SMCProjectProperties object as read-only
 * drop-down lists, and can write the unit settings into a rich-text report. The Load handler fills
 * every combo box with localized entries and disables it. dataToView then selects an entry in each
 * list by casting a property to an int index, so the order of entries added in Load must match the
 * property values. FillProjectView reads the current label and combo box texts, so it shows what
 * dataToView last selected. Load has to run before dataToView: on an empty list, any SelectedIndex
 * other than -1 throws ArgumentOutOfRangeException.
 */
using System;
using System.Windows.Forms;
using SensoWin.DataClasses;
using SensoWin.Utilities;

namespace SensoWin.ViewClasses {
    public partial class CtrlDevicePropSMCompactUnitDisplay : UserControl {
        /// <summary>
        /// Holds the object last passed to dataToView. It is cleared at the start of that method
        /// and set only after every selection succeeded, so it stays null if one of the index casts
        /// throws.
        /// </summary>
        private SMCProjectProperties m_projectProperties;
        /// <summary>
        /// Line break appended to the heading and to every value line that FillProjectView writes.
        /// </summary>
        private const string CRLF = "\r\n";

        /// <summary>
        /// Builds the designer layout only. All visible texts and list entries are filled in later
        /// by the Load handler.
        /// </summary>
        public CtrlDevicePropSMCompactUnitDisplay() {
            InitializeComponent();
        }

        /// <summary>
        /// Runs on the control's Load event, which is wired up in InitializeComponent. Every list
        /// is cleared before it is filled, so each one holds exactly the entries added here and
        /// their positions line up with the indexes dataToView sets.
        /// </summary>
        private void CtrlDevicePropSMCDeviceUnit_Load(object sender, EventArgs e) {
            StringLoader stringLoader = StringLoader.getInstance();

            // Replaces the "groupBox1" and "label1" placeholder texts from the designer with
            // localized strings.
            groupBoxUnit.Text = stringLoader.LoadString("KEY_UNIT");
            groupBoxDisplay.Text = stringLoader.LoadString("KEY_DISPLAY_LINES");
            labelPressure.Text = stringLoader.LoadString("KEY_DLG_UNIT_PROP_PRESSURE");
            labelTemp.Text = stringLoader.LoadString("KEY_DLG_UNIT_PROP_TEMPERATUR");
            labelFlow.Text = stringLoader.LoadString("KEY_DLG_UNIT_PROP_FLOW");
            labelPower.Text = stringLoader.LoadString("KEY_DLG_UNIT_PROP_POWER");
            labelRevolution.Text = stringLoader.LoadString("KEY_DLG_UNIT_PROP_REVOLUTION");
            labelCurrent.Text = stringLoader.LoadString("KEY_DLG_UNIT_PROP_CURRENT");
            labelVoltage.Text = stringLoader.LoadString("KEY_DLG_UNIT_PROP_VOLTAGE");
            labelSpeed.Text = stringLoader.LoadString("KEY_DLG_UNIT_PROP_SPEED");
            labelVolume.Text = stringLoader.LoadString("KEY_DLG_UNIT_PROP_VOLUME");
            labelWaterInOil.Text = stringLoader.LoadString("KEY_DLG_UNIT_PROP_WATERINOIL");
            labelParticle.Text = stringLoader.LoadString("KEY_DLG_UNIT_PROP_PARTICLE");
            labelFrequency.Text = stringLoader.LoadString("KEY_DLG_UNIT_PROP_FREQUENCY");

            // These six entries take indexes 0 to 5. A UnitPressure whose integer value is 1
            // selects the second entry, and a value of 6 would be out of range.
            comboBoxPressure.Items.Clear();
            comboBoxPressure.Items.Add(stringLoader.LoadString("KEY_UNIT_PRESSURE_PSI"));
            comboBoxPressure.Items.Add(stringLoader.LoadString("KEY_UNIT_PRESSURE_BAR"));
            comboBoxPressure.Items.Add(stringLoader.LoadString("KEY_UNIT_PRESSURE_MBAR"));
            comboBoxPressure.Items.Add(stringLoader.LoadString("KEY_UNIT_PRESSURE_MPA"));
            comboBoxPressure.Items.Add(stringLoader.LoadString("KEY_UNIT_PRESSURE_KPA"));
            comboBoxPressure.Items.Add(stringLoader.LoadString("KEY_UNIT_PRESSURE_KGCM2"));
            // The list stays visible but cannot be changed, which fits viewToData storing nothing.
            comboBoxPressure.Enabled = false;

            comboBoxTemp.Items.Clear();
            comboBoxTemp.Items.Add(stringLoader.LoadString("KEY_UNIT_TEMP_C"));
            comboBoxTemp.Items.Add(stringLoader.LoadString("KEY_UNIT_TEMP_F"));
            comboBoxTemp.Items.Add(stringLoader.LoadString("KEY_UNIT_TEMP_K"));
            comboBoxTemp.Enabled = false;

            comboBoxFlow.Items.Clear();
            comboBoxFlow.Items.Add(stringLoader.LoadString("KEY_UNIT_FLOW_GMIN"));
            comboBoxFlow.Items.Add(stringLoader.LoadString("KEY_UNIT_FLOW_LMIN"));
            comboBoxFlow.Items.Add(stringLoader.LoadString("KEY_UNIT_FLOW_CM3MIN"));
            comboBoxFlow.Enabled = false;

            comboBoxPower.Items.Clear();
            comboBoxPower.Items.Add(stringLoader.LoadString("KEY_UNIT_POWER_KW"));
            comboBoxPower.Items.Add(stringLoader.LoadString("KEY_UNIT_POWER_HP"));
            comboBoxPower.Enabled = false;

            // Four entries, so UnitRevolution must cast to a value from 0 to 3.
            comboBoxRevolution.Items.Clear();
            comboBoxRevolution.Items.Add(stringLoader.LoadString("KEY_UNIT_REVOLUTIONS_RPM"));
            comboBoxRevolution.Items.Add(stringLoader.LoadString("KEY_UNIT_REVOLUTIONS_UMIN"));
            comboBoxRevolution.Items.Add(stringLoader.LoadString("KEY_UNIT_REVOLUTIONS_1MIN"));
            comboBoxRevolution.Items.Add(stringLoader.LoadString("KEY_UNIT_REVOLUTIONS_TMIN"));
            comboBoxRevolution.Enabled = false;

            comboBoxCurrent.Items.Clear();
            comboBoxCurrent.Items.Add(stringLoader.LoadString("KEY_UNIT_CURRENT_A"));
            comboBoxCurrent.Items.Add(stringLoader.LoadString("KEY_UNIT_CURRENT_MA"));
            comboBoxCurrent.Enabled = false;

            comboBoxVoltage.Items.Clear();
            comboBoxVoltage.Items.Add(stringLoader.LoadString("KEY_UNIT_VOLTAGE_V"));
            comboBoxVoltage.Items.Add(stringLoader.LoadString("KEY_UNIT_VOLTAGE_MV"));
            comboBoxVoltage.Enabled = false;

            comboBoxSpeed.Items.Clear();
            // Only one entry, so index 0 is the only value dataToView can select without an
            // exception.
            comboBoxSpeed.Items.Add(stringLoader.LoadString("KEY_UNIT_SPEED_MS"));
            comboBoxSpeed.Enabled = false;

            // The order must match the volume enum.
            comboBoxVolume.Items.Clear();
            comboBoxVolume.Items.Add(stringLoader.LoadString("KEY_UNIT_VOLUME_L"));
            comboBoxVolume.Items.Add(stringLoader.LoadString("KEY_UNIT_VOLUME_GAL"));
            comboBoxVolume.Items.Add(stringLoader.LoadString("KEY_UNIT_VOLUME_CM3"));
            comboBoxVolume.Enabled = false;

            comboBoxWaterInOil.Items.Clear();
            comboBoxWaterInOil.Items.Add(stringLoader.LoadString("KEY_UNIT_WATERINOIL_PERCENT"));
            comboBoxWaterInOil.Enabled = false;

            comboBoxParticle.Items.Clear();
            comboBoxParticle.Items.Add(stringLoader.LoadString("KEY_UNIT_PARTICLE_ISO"));
            comboBoxParticle.Items.Add(stringLoader.LoadString("KEY_UNIT_PARTICLE_NAS"));
            comboBoxParticle.Enabled = false;

            // Added in the same order that the frequency row appears last on screen, at table row
            // 11.
            comboBoxFrequency.Items.Clear();
            comboBoxFrequency.Items.Add(stringLoader.LoadString("KEY_UNIT_FREQUENCY_1_S"));
            comboBoxFrequency.Items.Add(stringLoader.LoadString("KEY_UNIT_FREQUENCY_HZ"));
            comboBoxFrequency.Items.Add(stringLoader.LoadString("KEY_UNIT_FREQUENCY_KHZ"));
            comboBoxFrequency.Enabled = false;

            // Unlike the unit rows, the display-section labels get their texts here from keys, and
            // each label names the setting its list selects.
            labelLine1.Text = stringLoader.LoadString("KEY_DLG_DEVICE_PROP_DISP_VIEW");
            comboBoxLine1.Items.Clear();
            comboBoxLine1.Items.Add(stringLoader.LoadString("KEY_DLG_DEVICE_PROP_DISP_VIEW_NUM8"));
            comboBoxLine1.Items.Add(stringLoader.LoadString("KEY_DLG_DEVICE_PROP_DISP_VIEW_NUM4"));
            comboBoxLine1.Items.Add(stringLoader.LoadString("KEY_DLG_DEVICE_PROP_DISP_VIEW_MANO"));
            comboBoxLine1.Items.Add(stringLoader.LoadString("KEY_DLG_DEVICE_PROP_DISP_VIEW_BARGRAPH"));
            comboBoxLine1.Items.Add(stringLoader.LoadString("KEY_DLG_DEVICE_PROP_DISP_VIEW_CURVE"));
            comboBoxLine1.Enabled = false;

            labelLine2.Text = stringLoader.LoadString("KEY_DLG_DEVICE_PROP_DISP_NUM_2COL");
            comboBoxLine2.Items.Clear();
            comboBoxLine2.Items.Add(stringLoader.LoadString("KEY_DLG_DEVICE_PROP_DISP_NUM_2COL_MIN"));
            comboBoxLine2.Items.Add(stringLoader.LoadString("KEY_DLG_DEVICE_PROP_DISP_NUM_2COL_MAX"));
            comboBoxLine2.Items.Add(stringLoader.LoadString("KEY_DLG_DEVICE_PROP_DISP_NUM_2COL_FS"));
            comboBoxLine2.Enabled = false;

            labelLine3.Text = stringLoader.LoadString("KEY_DLG_DEVICE_PROP_DISP_CURVE_SCAL_X");
            comboBoxLine3.Items.Clear();
            comboBoxLine3.Items.Add(stringLoader.LoadString("KEY_DLG_DEVICE_PROP_DISP_CURVE_SCAL_X_AUTO"));
            comboBoxLine3.Items.Add(stringLoader.LoadString("KEY_DLG_DEVICE_PROP_DISP_CURVE_SCAL_X_SETTING"));
            comboBoxLine3.Enabled = false;

            labelLine4.Text = stringLoader.LoadString("KEY_DLG_DEVICE_PROP_DISP_CURVE_SCAL_TIME");
            comboBoxLine4.Items.Clear();
            comboBoxLine4.Items.Add(stringLoader.LoadString("KEY_DLG_DEVICE_PROP_DISP_CURVE_SCAL_TIME_6S"));
            comboBoxLine4.Items.Add(stringLoader.LoadString("KEY_DLG_DEVICE_PROP_DISP_CURVE_SCAL_TIME_60S"));
            comboBoxLine4.Items.Add(stringLoader.LoadString("KEY_DLG_DEVICE_PROP_DISP_CURVE_SCAL_TIME_6M"));
            comboBoxLine4.Enabled = false;

            labelLine5.Text = stringLoader.LoadString("KEY_DLG_DEVICE_PROP_DISP_CURVE_SCAL_XY");
            comboBoxLine5.Items.Clear();
            // Entries are still added although dataToView always selects index 0 for this line.
            comboBoxLine5.Items.Add(stringLoader.LoadString("KEY_DLG_DEVICE_PROP_DISP_CURVE_SCAL_XY_INACTIVE"));
            comboBoxLine5.Items.Add(stringLoader.LoadString("KEY_DLG_DEVICE_PROP_DISP_CURVE_SCAL_XY_ALL"));
            comboBoxLine5.Items.Add(stringLoader.LoadString("KEY_DLG_DEVICE_PROP_DISP_CURVE_SCAL_XY_EXC"));
            comboBoxLine5.Enabled = false;

            labelLine6.Text = stringLoader.LoadString("KEY_DLG_DEVICE_PROP_DISP_CURVE_GRID");
            comboBoxLine6.Items.Clear();
            comboBoxLine6.Items.Add(stringLoader.LoadString("KEY_DLG_DEVICE_PROP_DISP_CURVE_GRID_INACTIVE"));
            comboBoxLine6.Items.Add(stringLoader.LoadString("KEY_DLG_DEVICE_PROP_DISP_CURVE_GRID_ACTIVE"));
            comboBoxLine6.Enabled = false;

            labelLine5.Visible = true;
            labelLine6.Visible = true;
            comboBoxLine5.Visible = true;
            comboBoxLine6.Visible = true;
        }

        /// <summary>
        /// projectProperties must not be null, because it is dereferenced for every property. Each
        /// combo box gets its SelectedIndex from the matching property cast to int. If a value is
        /// at or above the list's entry count, the setter throws and m_projectProperties stays
        /// null.
        /// </summary>
        public void dataToView(SMCProjectProperties projectProperties) {
            m_projectProperties = null;

            // Example: with six pressure entries, an index of 0 to 5 selects an entry, -1 clears
            // the selection, and anything else throws.
            comboBoxPressure.SelectedIndex = (int)projectProperties.UnitPressure;
            comboBoxTemp.SelectedIndex = (int)projectProperties.UnitTemp;
            comboBoxFlow.SelectedIndex = (int)projectProperties.UnitFlow;
            comboBoxPower.SelectedIndex = (int)projectProperties.UnitPower;
            comboBoxRevolution.SelectedIndex = (int)projectProperties.UnitRevolution;
            comboBoxCurrent.SelectedIndex = (int)projectProperties.UnitCurrent;
            comboBoxVoltage.SelectedIndex = (int)projectProperties.UnitVoltage;
            comboBoxSpeed.SelectedIndex = (int)projectProperties.UnitSpeed;
            comboBoxVolume.SelectedIndex = (int)projectProperties.UnitVolume;
            comboBoxWaterInOil.SelectedIndex = (int)projectProperties.UnitWaterInOil;
            comboBoxParticle.SelectedIndex = (int)projectProperties.UnitParticle;
            comboBoxFrequency.SelectedIndex = (int)projectProperties.UnitFrequency;

            comboBoxLine1.SelectedIndex = (int)projectProperties.ViewMode;
            // The second-column setting has three entries, so Num8SecondCol must cast to 0, 1 or
            // 2.
            comboBoxLine2.SelectedIndex = (int)projectProperties.Num8SecondCol;
            comboBoxLine3.SelectedIndex = (int)projectProperties.XAxisScaling;
            comboBoxLine4.SelectedIndex = (int)projectProperties.XAxisTimeScaling;
            comboBoxLine5.SelectedIndex = 0;
            // Maps the bool to the two grid entries: false selects index 0 and true selects index
            // 1.
            comboBoxLine6.SelectedIndex = (projectProperties.Grid == true) ? 1 : 0;

            // Stored only after all selections above have been made.
            m_projectProperties = projectProperties;
        }

        /// <summary>
        /// Returns true without reading any control or changing projectProperties. This matches the
        /// lists being disabled, so the user has made no edit to store.
        /// </summary>
        public bool viewToData(SMCProjectProperties projectProperties) {
            return true;
        }

        /// <summary>
        /// Appends the unit section of the report to exRichTextBox: a heading, then one "label:
        /// value" line per unit. Values come from the combo box texts, so call it after dataToView
        /// so that each list has a selection.
        /// </summary>
        public void FillProjectView(Khendys.Controls.ExRichTextBox exRichTextBox) {
            StringLoader stringLoader = StringLoader.getInstance();

            System.Drawing.Font fontHeader1 = new System.Drawing.Font("Arial", 14, System.Drawing.FontStyle.Bold);
            System.Drawing.Font fontHeader2 = new System.Drawing.Font("Arial", 12);
            // Keys are bold and values regular, both at 10 points, so each line reads as a bold
            // name followed by its setting.
            System.Drawing.Font fontItemKey = new System.Drawing.Font("Arial", 10, System.Drawing.FontStyle.Bold);
            System.Drawing.Font fontItemValue = new System.Drawing.Font("Arial", 10);

            // The leading CRLF separates the heading from text already in the box, and the
            // trailing CRLF starts the first unit line on its own line.
            exRichTextBox.InsertTextAsRtf(CRLF + stringLoader.LoadString("KEY_UNIT") + CRLF, fontHeader2);

            // Each pair is written in two inserts so the label and the value can use different
            // fonts. Only the value carries the CRLF, so the colon, the space and the value stay
            // on one line.
            exRichTextBox.InsertTextAsRtf(labelPressure.Text + ": ", fontItemKey);
            exRichTextBox.InsertTextAsRtf(comboBoxPressure.Text + CRLF, fontItemValue);
            exRichTextBox.InsertTextAsRtf(labelTemp.Text + ": ", fontItemKey);
            exRichTextBox.InsertTextAsRtf(comboBoxTemp.Text + CRLF, fontItemValue);
            exRichTextBox.InsertTextAsRtf(labelFlow.Text + ": ", fontItemKey);
            exRichTextBox.InsertTextAsRtf(comboBoxFlow.Text + CRLF, fontItemValue);
            exRichTextBox.InsertTextAsRtf(labelPower.Text + ": ", fontItemKey);
            exRichTextBox.InsertTextAsRtf(comboBoxPower.Text + CRLF, fontItemValue);
            exRichTextBox.InsertTextAsRtf(labelRevolution.Text + ": ", fontItemKey);
            exRichTextBox.InsertTextAsRtf(comboBoxRevolution.Text + CRLF, fontItemValue);
            exRichTextBox.InsertTextAsRtf(labelCurrent.Text + ": ", fontItemKey);
            exRichTextBox.InsertTextAsRtf(comboBoxCurrent.Text + CRLF, fontItemValue);
            exRichTextBox.InsertTextAsRtf(labelVoltage.Text + ": ", fontItemKey);
            exRichTextBox.InsertTextAsRtf(comboBoxVoltage.Text + CRLF, fontItemValue);
            // Volume and water-in-oil come before speed here, unlike the on-screen row order.
            exRichTextBox.InsertTextAsRtf(labelVolume.Text + ": ", fontItemKey);
            exRichTextBox.InsertTextAsRtf(comboBoxVolume.Text + CRLF, fontItemValue);
            exRichTextBox.InsertTextAsRtf(labelWaterInOil.Text + ": ", fontItemKey);
            exRichTextBox.InsertTextAsRtf(comboBoxWaterInOil.Text + CRLF, fontItemValue);
            exRichTextBox.InsertTextAsRtf(labelSpeed.Text + ": ", fontItemKey);
            exRichTextBox.InsertTextAsRtf(comboBoxSpeed.Text + CRLF, fontItemValue);
            // Particle and frequency end the report in the same order they have on screen.
            exRichTextBox.InsertTextAsRtf(labelParticle.Text + ": ", fontItemKey);
            exRichTextBox.InsertTextAsRtf(comboBoxParticle.Text + CRLF, fontItemValue);
            exRichTextBox.InsertTextAsRtf(labelFrequency.Text + ": ", fontItemKey);
            exRichTextBox.InsertTextAsRtf(comboBoxFrequency.Text + CRLF, fontItemValue);
        }
    }
}
