/*
 * Edits the recording and memory settings of a ProjectProperties object through the controls laid
 * out in InitializeComponent. The Load handler fills every label and combo list from StringLoader,
 * and the order of each combo list must match the integer values of the matching ProjectProperties
 * enum, because dataToView casts each enum to a SelectedIndex and viewToData casts it back.
 * dataToView clears m_projectProperties while it fills the controls and stores the object only at
 * the end. From then on, every text or selection change calls viewToData, which parses the fields,
 * writes them straight into that stored object and has CheckRelations mark conflicting controls
 * red. FillProjectView prints whatever the controls currently show into a rich text box.
 */
using System;
using SensoWin.DataClasses;
using System.Windows.Forms;
using SensoWin.Utilities;
using Khendys.Controls;
using System.Drawing;
using System.Globalization;

namespace SensoWin.ViewClasses
{


    public partial class CtrlDevicePropSMERecordMemory : UserControl
    {
         /// <summary>
         /// Object that live edits are written into. It stays null until dataToView finishes, so
         /// change events raised while the controls are being filled reach viewToData(null), which
         /// returns false without writing anything.
         /// </summary>
         private ProjectProperties m_projectProperties = null;
        /// <summary>
        /// Line ending appended after each heading and each value line in FillProjectView.
        /// </summary>
        const string CRLF = "\r\n";

        public CtrlDevicePropSMERecordMemory()
        {
            InitializeComponent();
        }

        private void CtrlDevicePropSMERecordMemory_Load(object sender, EventArgs e)
        {
            // The Load handler must run before dataToView. If it has not, the combo lists are
            // still empty and setting SelectedIndex to 0 or more throws
            // ArgumentOutOfRangeException.
            StringLoader sl = StringLoader.getInstance();

            groupBoxRec.Text = sl.LoadString("KEY_DLG_DEVICE_PROP_REC");
            labelTriggerMode.Text = sl.LoadString("KEY_TRIGGER_MODE");
            labelDuration.Text = sl.LoadString("KEY_MEASURE_DURATION");
            labelPreTrigger.Text = sl.LoadString("KEY_PRE_TRIGGER");
            labelTriggerInput.Text = sl.LoadString("KEY_TRIGGER_INPUT");
            labelLevel.Text = sl.LoadString("KEY_LEVEL");
            labelLevelUnit.Text = sl.LoadString("KEY_UNIT_PRESSURE_BAR");
            labelStartEdge.Text = sl.LoadString("KEY_START_EDGE");
            labelAutoReady.Text = sl.LoadString("KEY_AUTO_READY");

            groupBoxMem.Text = sl.LoadString("KEY_DLG_DEVICE_PROP_MEMORY");
            labelFormat.Text = sl.LoadString("KEY_DATA_FORMAT");
            labelRecProp.Text = sl.LoadString("KEY_RECORD_PROP");
            labelSaveRate.Text = sl.LoadString("KEY_SAVE_RATE");
            labelPoints.Text = sl.LoadString("KEY_POINTS");

            // Index 0 is "no" and index 1 is "yes", read back as RecAutoReady by casting the
            // index.
            comboBoxAutoReady.Items.Add(sl.LoadString("KEY_NO"));
            comboBoxAutoReady.Items.Add(sl.LoadString("KEY_YES"));
            comboBoxDurationUnit.Items.Add(sl.LoadString("KEY_UNIT_TIME_S"));
            comboBoxDurationUnit.Items.Add(sl.LoadString("KEY_UNIT_TIME_M"));
            comboBoxDurationUnit.Items.Add(sl.LoadString("KEY_UNIT_TIME_H"));

            comboBoxTriggerMode.Items.Add(sl.LoadString("KEY_TRIGGER_MODE_START_STOP"));
            comboBoxTriggerMode.Items.Add(sl.LoadString("KEY_TRIGGER_MODE_POINTS"));
            comboBoxTriggerMode.Items.Add(sl.LoadString("KEY_TRIGGER_MODE_AUTO"));
            comboBoxTriggerMode.Items.Add(sl.LoadString("KEY_TRIGGER_MODE_MAN"));

            // The difference and sum entries take indices 0 and 1. The loop then adds one pair per
            // input, so input 1 and its temperature entry land at 2 and 3, and input 4 ends at 8
            // and 9, giving 10 items in the order RecTriggerInput is cast from.
            comboBoxTriggerInput.Items.Add(sl.LoadString("KEY_IN_1_SUB_2"));
            comboBoxTriggerInput.Items.Add(sl.LoadString("KEY_IN_1_ADD_2"));
            for (int i = 1; i <= 4; i++)
            {
                // string.Format fills the loaded pattern's {0} placeholder with the input number
                // i.
                comboBoxTriggerInput.Items.Add(string.Format(sl.LoadString("KEY_IN_X"), i));
                comboBoxTriggerInput.Items.Add(string.Format(sl.LoadString("KEY_IN_XT"), i));
            }

            comboBoxSlope.Items.Add(sl.LoadString("KEY_SLOPE_FALLING"));
            comboBoxSlope.Items.Add(sl.LoadString("KEY_SLOPE_RAISING"));

            // Index 0 is the points option; FillProjectView relies on this index to choose which
            // memory line to print.
            comboBoxRecProp.Items.Add(sl.LoadString("KEY_POINTS"));
            comboBoxRecProp.Items.Add(sl.LoadString("KEY_REC_PROP_SAVE_RATE"));

            comboBoxSaveRateUnit.Items.Add(sl.LoadString("KEY_UNIT_TIME_MS"));
            comboBoxSaveRateUnit.Items.Add(sl.LoadString("KEY_UNIT_TIME_S"));
            comboBoxSaveRateUnit.Items.Add(sl.LoadString("KEY_UNIT_TIME_M"));

            comboBoxFormat.Items.Add(sl.LoadString("KEY_DATA_VIEW_TYPE_ACT"));
            comboBoxFormat.Items.Add(sl.LoadString("KEY_DATA_VIEW_TYPE_MIN_MAX"));
            comboBoxFormat.Items.Add(sl.LoadString("KEY_DATA_VIEW_TYPE_FAST"));

            // Only one memory size is offered. Selecting it raises SelectedIndexChanged, which
            // reaches viewToData while m_projectProperties is still null and so does nothing.
            comboBoxMemPoints.Items.Add(sl.LoadString("KEY_REC_PROP_2000PTS"));
            comboBoxMemPoints.SelectedIndex = 0;
        }

        public void dataToView(ProjectProperties projectProperties)
        {
            // Cleared first so the change events fired by the assignments below do not write
            // half-filled values back into the previous object.
            m_projectProperties = null;

            // Each enum value becomes a list index directly. A value at or above the item count,
            // for example 4 for the four-item trigger-mode list, throws.
            comboBoxTriggerMode.SelectedIndex = (int)projectProperties.recMode;
            textBoxDuration.Text = projectProperties.recDuration.ToString();
            comboBoxDurationUnit.SelectedIndex = (int)projectProperties.recTimeUnit;

            textBoxPreTrigger.Text = projectProperties.recPreTrigger.ToString();

            comboBoxTriggerInput.SelectedIndex = (int)projectProperties.recTriggerInput;

            textBoxLevel.Text = ValFormat.StdFormat(projectProperties.recTriggerLevel);

            comboBoxSlope.SelectedIndex = (int)projectProperties.recTriggerSlope;

            comboBoxAutoReady.SelectedIndex = (int)projectProperties.recAutoReady;

            comboBoxFormat.SelectedIndex = (int)projectProperties.recDataFormat;
            comboBoxRecProp.SelectedIndex = (int)projectProperties.recConfig;
            textBoxSaveRate.Text = projectProperties.recRate.ToString();
            comboBoxSaveRateUnit.SelectedIndex = (int)projectProperties.recRateUnit;

            // Colours and enables the controls from the incoming values before editing starts. The
            // validity result is not used here.
            CheckRelations(projectProperties);

            // From here on, every edit writes into this instance rather than into a copy.
            m_projectProperties = projectProperties;
        }

        /// <summary>
        /// Each text field is parsed in its own try block, so every bad field turns red in the same
        /// pass. Values that parse are written into projectProperties even when other fields fail.
        /// The method returns false on a null argument, on any parse failure, or on a failed
        /// relation check.
        /// </summary>
        public bool viewToData(ProjectProperties projectProperties)
        {
            bool retVal = true;

            if (projectProperties == null)
                return false;

            try
            {
                // UInt16.Parse accepts 0 to 65535 in the current culture. "70000" throws
                // OverflowException, and "-1" or an empty box also throws; each case is caught and
                // the box is painted red.
                projectProperties.recDuration = UInt16.Parse(textBoxDuration.Text, NumberFormatInfo.CurrentInfo);
                textBoxDuration.BackColor = System.Drawing.SystemColors.Window;
            }
            catch (Exception)
            {
                retVal = false;
                textBoxDuration.BackColor = System.Drawing.Color.Red;
            }

            try
            {
                projectProperties.recPreTrigger = UInt16.Parse(textBoxPreTrigger.Text, NumberFormatInfo.CurrentInfo);
                textBoxPreTrigger.BackColor = System.Drawing.SystemColors.Window;
            }
            catch (Exception)
            {
                retVal = false;
                textBoxPreTrigger.BackColor = System.Drawing.Color.Red;
            }

            try
            {
                projectProperties.recRate = UInt16.Parse(textBoxSaveRate.Text, NumberFormatInfo.CurrentInfo);
                textBoxSaveRate.BackColor = System.Drawing.SystemColors.Window;
            }
            catch (Exception)
            {
                retVal = false;
                textBoxSaveRate.BackColor = System.Drawing.Color.Red;
            }

            try
            {
                // The level is parsed with the user's culture, so the decimal separator and any
                // group separators follow the locale. This is the same culture the value was
                // formatted in when it was shown.
                projectProperties.recTriggerLevel = Double.Parse(textBoxLevel.Text, NumberFormatInfo.CurrentInfo);
                textBoxLevel.BackColor = System.Drawing.SystemColors.Window;
            }
            catch (Exception)
            {
                retVal = false;
                textBoxLevel.BackColor = System.Drawing.Color.Red;
            }

            try
            {
                // Selected indices are cast straight to enum values. A selection of -1 (nothing
                // selected) is not rejected by the cast itself.
                projectProperties.recMode = (ProjectProperties.RecMode)comboBoxTriggerMode.SelectedIndex;
                projectProperties.recTimeUnit = (ProjectProperties.RecTimeUnit)comboBoxDurationUnit.SelectedIndex;
                projectProperties.recTriggerInput = (ProjectProperties.RecTriggerInput)comboBoxTriggerInput.SelectedIndex;
                projectProperties.recTriggerSlope = (ProjectProperties.RecTriggerSlope)comboBoxSlope.SelectedIndex;
                projectProperties.recAutoReady = (ProjectProperties.RecAutoReady)comboBoxAutoReady.SelectedIndex;
                projectProperties.recDataFormat = (ProjectProperties.RecDataFormat)comboBoxFormat.SelectedIndex;
                projectProperties.recConfig = (ProjectProperties.RecConfig)comboBoxRecProp.SelectedIndex;
                projectProperties.recRateUnit = (ProjectProperties.RecRateUnit)comboBoxSaveRateUnit.SelectedIndex;
            }
            catch (Exception)
            {
                retVal = false; ;
            }

            // Relations are checked only when every parse succeeded. CheckRelations first resets
            // all backgrounds to the window colour, which would erase the red marks left by failed
            // parses.
            if (retVal)
            {
                retVal = CheckRelations(projectProperties);
            }
            return retVal;
        }

        /// <summary>
        /// Resets all validated controls, then runs each pairwise check on projectProperties and
        /// paints both sides of every failing pair red. A control involved in several failures
        /// stays red, and the result is false if any check fails. It also switches which memory
        /// controls are enabled and sets the unit text beside the level field.
        /// </summary>
        private bool CheckRelations(ProjectProperties projectProperties)
        {
            bool retVal = true;

            // The reset is needed because each call starts from scratch; without it, a field the
            // user has corrected would stay red.
            textBoxDuration.BackColor = System.Drawing.SystemColors.Window;
            comboBoxDurationUnit.BackColor = System.Drawing.SystemColors.Window;
            textBoxPreTrigger.BackColor = System.Drawing.SystemColors.Window;
            textBoxSaveRate.BackColor = System.Drawing.SystemColors.Window;
            comboBoxSaveRateUnit.BackColor = System.Drawing.SystemColors.Window;
            textBoxLevel.BackColor = System.Drawing.SystemColors.Window;
            comboBoxTriggerInput.BackColor = System.Drawing.SystemColors.Window;
            comboBoxFormat.BackColor = System.Drawing.SystemColors.Window;
            comboBoxTriggerMode.BackColor = System.Drawing.SystemColors.Window;

            //Datenaufzeichnungs-Einstellungen
            if (!projectProperties.CheckRecDurationAndUnit())
            {
                textBoxDuration.BackColor = System.Drawing.Color.Red;
                comboBoxDurationUnit.BackColor = System.Drawing.Color.Red;
                retVal = false;
            }
            if (!projectProperties.CheckRecPreTriggerAndUnit())
            {
                // The pre-trigger row has no unit box of its own in the layout, so the duration
                // unit box is marked alongside it.
                textBoxPreTrigger.BackColor = System.Drawing.Color.Red;
                comboBoxDurationUnit.BackColor = System.Drawing.Color.Red;
                retVal = false;
            }
            if (!projectProperties.CheckRecRateAndUnit())
            {
                textBoxSaveRate.BackColor = System.Drawing.Color.Red;
                comboBoxSaveRateUnit.BackColor = System.Drawing.Color.Red;
                retVal = false;
            }
            if (!projectProperties.CheckPreTriggerAndDuration())
            {
                textBoxDuration.BackColor = System.Drawing.Color.Red;
                textBoxPreTrigger.BackColor = System.Drawing.Color.Red;
                retVal = false;
            }
            if (!projectProperties.CheckRecRateAndDuration())
            {
                textBoxDuration.BackColor = System.Drawing.Color.Red;
                textBoxSaveRate.BackColor = System.Drawing.Color.Red;
                retVal = false;
            }
            if (!projectProperties.CheckTriggerInputAndLevel())
            {
                textBoxLevel.BackColor = System.Drawing.Color.Red;
                comboBoxTriggerInput.BackColor = System.Drawing.Color.Red;
                retVal = false;
            }
            if (!projectProperties.CheckRecDataFormatAndTrigger())
            {
                comboBoxTriggerMode.BackColor = System.Drawing.Color.Red;
                comboBoxFormat.BackColor = System.Drawing.Color.Red;
                retVal = false;
            }
            if (!projectProperties.CheckRecDataFormatAndDuration())
            {
                textBoxDuration.BackColor = System.Drawing.Color.Red;
                comboBoxFormat.BackColor = System.Drawing.Color.Red;
                retVal = false;
            }

            //Memory
            textBoxSaveRate.Enabled = (projectProperties.recConfig != ProjectProperties.RecConfig.RC_2000_PTS);
            // With RC_2000_PTS, only the points combo is enabled. Any other RecConfig enables the
            // save-rate box and its unit instead, so exactly one of the two groups is active.
            comboBoxSaveRateUnit.Enabled = (projectProperties.recConfig != ProjectProperties.RecConfig.RC_2000_PTS);
            comboBoxMemPoints.Enabled = projectProperties.recConfig == ProjectProperties.RecConfig.RC_2000_PTS;

            // Difference, sum and input 1 all show the unit of inputDescriptions[0]. Inputs 2 to 4
            // use their own entries. Every temperature channel shows °C or °F from unitTemp. A
            // value not listed here leaves the previous label text, which starts as the bar unit
            // set in Load.
            switch (projectProperties.recTriggerInput)
            {
                case ProjectProperties.RecTriggerInput.TI_MINUS:
                case ProjectProperties.RecTriggerInput.TI_PLUS:
                case ProjectProperties.RecTriggerInput.TI_IN1:
                    labelLevelUnit.Text = projectProperties.inputDescriptions[0].pUnit;
                    break;
                case ProjectProperties.RecTriggerInput.TI_IN2:
                    labelLevelUnit.Text = projectProperties.inputDescriptions[1].pUnit;
                    break;
                case ProjectProperties.RecTriggerInput.TI_IN3:
                    labelLevelUnit.Text = projectProperties.inputDescriptions[2].pUnit;
                    break;
                case ProjectProperties.RecTriggerInput.TI_IN4:
                    labelLevelUnit.Text = projectProperties.inputDescriptions[3].pUnit;
                    break;
                case ProjectProperties.RecTriggerInput.TI_IN1T:
                case ProjectProperties.RecTriggerInput.TI_IN2T:
                case ProjectProperties.RecTriggerInput.TI_IN3T:
                case ProjectProperties.RecTriggerInput.TI_IN4T:
                    labelLevelUnit.Text = projectProperties.unitTemp == ProjectProperties.UnitTemp.C ? StringLoader.getInstance().LoadString("KEY_UNIT_TEMP_C") : StringLoader.getInstance().LoadString("KEY_UNIT_TEMP_F");
                    break;
            }

            return retVal;
        }

    /// <summary>
    /// Builds the report from the text the controls currently display, so values that are invalid
    /// or not yet stored appear exactly as typed. Each value line follows a bold "label: " prefix.
    /// New Font objects are created on every call.
    /// </summary>
    public void FillProjectView(ExRichTextBox exRichTextBox)
        {
            StringLoader sl = StringLoader.getInstance();

            Font FontH1 = new Font("Arial", 14, FontStyle.Bold);
            Font FontH2 = new Font("Arial", 12);
            Font FontBold = new Font("Arial", 10, FontStyle.Bold);
            Font FontNormal = new Font("Arial", 10);
            
            exRichTextBox.InsertTextAsRtf(CRLF + sl.LoadString("KEY_MEASURE_PROPERTIES") + CRLF, FontH2);
            exRichTextBox.InsertTextAsRtf(labelTriggerMode.Text + ": ", FontBold);
            exRichTextBox.InsertTextAsRtf(comboBoxTriggerMode.Text + CRLF, FontNormal);
            exRichTextBox.InsertTextAsRtf(labelDuration.Text + ": ", FontBold);
            exRichTextBox.InsertTextAsRtf(textBoxDuration.Text + " " + comboBoxDurationUnit.Text + CRLF, FontNormal);
            exRichTextBox.InsertTextAsRtf(labelPreTrigger.Text + ": ", FontBold);
            exRichTextBox.InsertTextAsRtf(textBoxPreTrigger.Text + CRLF, FontNormal);
            exRichTextBox.InsertTextAsRtf(labelTriggerInput.Text + ": ", FontBold);
            exRichTextBox.InsertTextAsRtf(comboBoxTriggerInput.Text + CRLF, FontNormal);
            exRichTextBox.InsertTextAsRtf(labelLevel.Text + ": ", FontBold);
            // The level is printed with the unit text that CheckRelations last placed in
            // labelLevelUnit.
            exRichTextBox.InsertTextAsRtf(textBoxLevel.Text + " " + labelLevelUnit.Text + CRLF, FontNormal);
            exRichTextBox.InsertTextAsRtf(labelStartEdge.Text + ": ", FontBold);
            exRichTextBox.InsertTextAsRtf(comboBoxSlope.Text + CRLF, FontNormal);
            exRichTextBox.InsertTextAsRtf(labelAutoReady.Text + ": ", FontBold);
            exRichTextBox.InsertTextAsRtf(comboBoxAutoReady.Text + CRLF, FontNormal);

            exRichTextBox.InsertTextAsRtf(CRLF + sl.LoadString("KEY_DLG_DEVICE_PROP_MEMORY") + CRLF, FontH2);
            exRichTextBox.InsertTextAsRtf(labelFormat.Text + ": ", FontBold);
            exRichTextBox.InsertTextAsRtf(comboBoxFormat.Text + CRLF, FontNormal);
            exRichTextBox.InsertTextAsRtf(labelRecProp.Text + ": ", FontBold);
            exRichTextBox.InsertTextAsRtf(comboBoxRecProp.Text + CRLF, FontNormal);
            // Index 0 of comboBoxRecProp is the points option, so that case prints the memory
            // size. Any other selection prints the save rate with its unit.
            if (comboBoxRecProp.SelectedIndex != 0)
            {
                exRichTextBox.InsertTextAsRtf(labelSaveRate.Text + ": ", FontBold);
                exRichTextBox.InsertTextAsRtf(textBoxSaveRate.Text + " " + comboBoxSaveRateUnit.Text + CRLF, FontNormal);
            }
            else
            {
                exRichTextBox.InsertTextAsRtf(labelPoints.Text + ": ", FontBold);
                exRichTextBox.InsertTextAsRtf(comboBoxMemPoints.Text + CRLF, FontNormal);
            }
        }

        /// <summary>
        /// Shared by every combo box except the slope and auto-ready ones. A new selection is
        /// written back and validated at once; the boolean result is dropped, and feedback appears
        /// only as control colours.
        /// </summary>
        private void comboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            viewToData(m_projectProperties);
        }

        /// <summary>
        /// Shared by all four text boxes, so each keystroke re-parses every field and repaints the
        /// red marks.
        /// </summary>
        private void textBox_TextChanged(object sender, EventArgs e)
        {
            viewToData(m_projectProperties);
        }
    }
}
