/*
 * Shows a project's measurement-unit choices and display-line settings as a read-only form, and
 * writes the unit part into a rich-text report. InitializeComponent builds two side-by-side tables
 * of label and combo-box rows and hooks up the Load handler. That handler fills every caption and
 * item list from the shared string table and disables each box. dataToView then turns each enum or
 * flag of SMCProjectProperties into a SelectedIndex, relying on the item order that Load set up.
 * FillProjectView reads the label texts and the shown combo-box texts back out, so its output
 * depends on Load and dataToView having run first.
 */
using Khendys.Controls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SensoWin.Utilities;
using SensoWin.DataClasses;

namespace SensoWin.ViewClasses
{
    /// <summary>
    /// Read-only panel that shows a project's unit choices and display-line options in disabled
    /// combo boxes. It can also append the unit part to a rich-text report. Call dataToView after
    /// the Load event has filled the item lists, or every SelectedIndex assignment there has no
    /// items to point at.
    /// </summary>
    public class CtrlDevicePropSMCUnitDisplay : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Designer component container. InitializeComponent here never assigns it, so it stays
        /// null and the guard in Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Root table with two 50% columns: the unit group sits in column 0 and the display group
        /// in column 1, both docked to fill their cell.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel9;
        /// <summary>
        /// Its caption is replaced in Load with the KEY_UNIT string, which FillProjectView also
        /// uses as the report heading.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBoxUnit;
        /// <summary>
        /// Unit table with two columns: captions in column 0 and combo boxes in column 1, one unit
        /// per row from pressure in row 0 to frequency in row 11.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel10;
        private System.Windows.Forms.ComboBox comboBoxRevolution;
        private System.Windows.Forms.Label labelRevolution;
        private System.Windows.Forms.ComboBox comboBoxPower;
        private System.Windows.Forms.ComboBox comboBoxFlow;
        private System.Windows.Forms.ComboBox comboBoxTemp;
        private System.Windows.Forms.Label labelPressure;
        private System.Windows.Forms.Label labelTemp;
        private System.Windows.Forms.Label labelFlow;
        private System.Windows.Forms.Label labelPower;
        private System.Windows.Forms.ComboBox comboBoxPressure;
        private System.Windows.Forms.GroupBox groupBoxDisplay;
        /// <summary>
        /// Display table laid out the same way as the unit table, with Line1..Line6 in rows 0 to 5.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel11;
        /// <summary>
        /// Shows the Grid flag: false selects index 0 and true selects index 1.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxLine6;
        /// <summary>
        /// dataToView never binds this box to a property and always selects its first item.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxLine5;
        private System.Windows.Forms.Label labelLine6;
        private System.Windows.Forms.Label labelLine5;
        /// <summary>
        /// Shows XAxisTimeScaling as an index into the three time-scale items added in Load.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxLine4;
        /// <summary>
        /// Shows XAxisScaling as an index into its two items.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxLine3;
        /// <summary>
        /// Shows Num8SecondCol as an index into its three items.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxLine2;
        /// <summary>
        /// Shows ViewMode as an index into its five items.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxLine1;
        private System.Windows.Forms.Label labelLine1;
        private System.Windows.Forms.Label labelLine2;
        private System.Windows.Forms.Label labelLine3;
        private System.Windows.Forms.Label labelLine4;
        private System.Windows.Forms.ComboBox comboBoxCurrent;
        private System.Windows.Forms.ComboBox comboBoxVoltage;
        private System.Windows.Forms.ComboBox comboBoxSpeed;
        private System.Windows.Forms.ComboBox comboBoxVolume;
        private System.Windows.Forms.ComboBox comboBoxWaterInOil;
        private System.Windows.Forms.ComboBox comboBoxParticle;
        private System.Windows.Forms.Label labelCurrent;
        private System.Windows.Forms.Label labelParticle;
        private System.Windows.Forms.Label labelWaterInOil;
        private System.Windows.Forms.Label labelVolume;
        private System.Windows.Forms.Label labelSpeed;
        private System.Windows.Forms.Label labelVoltage;
        private System.Windows.Forms.Label labelFrequency;
        private System.Windows.Forms.ComboBox comboBoxFrequency;

        /// <summary>
        /// After construction every combo box is still empty. The lists are only filled when the
        /// Load event fires, before the control is first displayed.
        /// </summary>
        public CtrlDevicePropSMCUnitDisplay()
        {
            // Creates and places all child controls and attaches the Load handler. It adds no
            // items, so SelectedIndex cannot be set yet.
            InitializeComponent();
        }

        /// <summary>
        /// Fills labels and item lists from the string table. For every combo box, the order of
        /// Items.Add is the index mapping that dataToView relies on: item N must match enum value N
        /// of the matching property. Reordering, inserting or removing an entry here shifts every
        /// stored value to a different unit. All boxes are disabled, so the user can see the values
        /// but not change them.
        /// </summary>
        private void CtrlDevicePropSMCDeviceUnit_Load(object sender, EventArgs e)
        {
            // One loader serves every caption and item lookup in this method.
            StringLoader stringLoader = StringLoader.getInstance();

            // Replaces the designer placeholder captions. Until Load runs, the groups show the
            // designer text.
            groupBoxUnit.Text = stringLoader.LoadString("KEY_UNIT");
            groupBoxDisplay.Text = stringLoader.LoadString("KEY_DISPLAY_LINES");

            // These label texts are later reused as the parameter names in FillProjectView, so a
            // different key here also changes the report.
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
            


            // Clearing first keeps the lists from doubling up if Load runs again, for example when
            // the control is re-parented. That keeps index N pointing at the same unit.
            comboBoxPressure.Items.Clear();
            // Index 0 of six, so UnitPressure must stay within 0..5. For example, a UnitPressure
            // value of 2 selects the third entry, the KEY_UNIT_PRESSURE_MBAR string.
            comboBoxPressure.Items.Add(stringLoader.LoadString("KEY_UNIT_PRESSURE_PSI"));
            comboBoxPressure.Items.Add(stringLoader.LoadString("KEY_UNIT_PRESSURE_BAR"));
            comboBoxPressure.Items.Add(stringLoader.LoadString("KEY_UNIT_PRESSURE_MBAR"));
            comboBoxPressure.Items.Add(stringLoader.LoadString("KEY_UNIT_PRESSURE_MPA"));
            comboBoxPressure.Items.Add(stringLoader.LoadString("KEY_UNIT_PRESSURE_KPA"));
            comboBoxPressure.Items.Add(stringLoader.LoadString("KEY_UNIT_PRESSURE_KGCM2"));
            // Each box is disabled right after it is filled. Its selection can only be changed
            // through dataToView, and viewToData reads nothing back.
            comboBoxPressure.Enabled = false;

            comboBoxTemp.Items.Clear();
            // Three entries, so UnitTemp must stay within 0..2.
            comboBoxTemp.Items.Add(stringLoader.LoadString("KEY_UNIT_TEMP_C"));
            comboBoxTemp.Items.Add(stringLoader.LoadString("KEY_UNIT_TEMP_F"));
            comboBoxTemp.Items.Add(stringLoader.LoadString("KEY_UNIT_TEMP_K"));
            comboBoxTemp.Enabled = false;

            comboBoxFlow.Items.Clear();
            // Three entries, so UnitFlow must stay within 0..2.
            comboBoxFlow.Items.Add(stringLoader.LoadString("KEY_UNIT_FLOW_GMIN"));
            comboBoxFlow.Items.Add(stringLoader.LoadString("KEY_UNIT_FLOW_LMIN"));
            comboBoxFlow.Items.Add(stringLoader.LoadString("KEY_UNIT_FLOW_CM3MIN"));
            comboBoxFlow.Enabled = false;

            comboBoxPower.Items.Clear();
            // Two entries, so UnitPower must be 0 or 1.
            comboBoxPower.Items.Add(stringLoader.LoadString("KEY_UNIT_POWER_KW"));
            comboBoxPower.Items.Add(stringLoader.LoadString("KEY_UNIT_POWER_HP"));
            comboBoxPower.Enabled = false;

            // Four entries, so UnitRevolution must stay within 0..3.
            comboBoxRevolution.Items.Clear();
            comboBoxRevolution.Items.Add(stringLoader.LoadString("KEY_UNIT_REVOLUTIONS_RPM"));
            comboBoxRevolution.Items.Add(stringLoader.LoadString("KEY_UNIT_REVOLUTIONS_UMIN"));
            comboBoxRevolution.Items.Add(stringLoader.LoadString("KEY_UNIT_REVOLUTIONS_1MIN"));
            comboBoxRevolution.Items.Add(stringLoader.LoadString("KEY_UNIT_REVOLUTIONS_TMIN"));
            comboBoxRevolution.Enabled = false;

            comboBoxCurrent.Items.Clear();
            // Two entries, so UnitCurrent must be 0 or 1.
            comboBoxCurrent.Items.Add(stringLoader.LoadString("KEY_UNIT_CURRENT_A"));
            comboBoxCurrent.Items.Add(stringLoader.LoadString("KEY_UNIT_CURRENT_MA"));
            comboBoxCurrent.Enabled = false;

            comboBoxVoltage.Items.Clear();
            // Two entries, so UnitVoltage must be 0 or 1.
            comboBoxVoltage.Items.Add(stringLoader.LoadString("KEY_UNIT_VOLTAGE_V"));
            comboBoxVoltage.Items.Add(stringLoader.LoadString("KEY_UNIT_VOLTAGE_MV"));
            comboBoxVoltage.Enabled = false;

            // Only one entry, so any UnitSpeed other than 0 makes dataToView throw.
            comboBoxSpeed.Items.Clear();
            comboBoxSpeed.Items.Add(stringLoader.LoadString("KEY_UNIT_SPEED_MS"));
            comboBoxSpeed.Enabled = false;

            comboBoxVolume.Items.Clear();
            // Three entries, so UnitVolume must stay within 0..2.
            comboBoxVolume.Items.Add(stringLoader.LoadString("KEY_UNIT_VOLUME_L"));
            comboBoxVolume.Items.Add(stringLoader.LoadString("KEY_UNIT_VOLUME_GAL"));
            comboBoxVolume.Items.Add(stringLoader.LoadString("KEY_UNIT_VOLUME_CM3"));
            comboBoxVolume.Enabled = false;

            // Only one entry, so UnitWaterInOil must be 0.
            comboBoxWaterInOil.Items.Clear();
            comboBoxWaterInOil.Items.Add(stringLoader.LoadString("KEY_UNIT_WATERINOIL_PERCENT"));
            comboBoxWaterInOil.Enabled = false;

            comboBoxParticle.Items.Clear();
            // Two entries, so UnitParticle must be 0 or 1.
            comboBoxParticle.Items.Add(stringLoader.LoadString("KEY_UNIT_PARTICLE_ISO"));
            comboBoxParticle.Items.Add(stringLoader.LoadString("KEY_UNIT_PARTICLE_NAS"));
            comboBoxParticle.Enabled = false;

            comboBoxFrequency.Items.Clear();
            // Three entries, so UnitFrequency must stay within 0..2.
            comboBoxFrequency.Items.Add(stringLoader.LoadString("KEY_UNIT_FREQUENCY_1_S"));
            comboBoxFrequency.Items.Add(stringLoader.LoadString("KEY_UNIT_FREQUENCY_HZ"));
            comboBoxFrequency.Items.Add(stringLoader.LoadString("KEY_UNIT_FREQUENCY_KHZ"));
            comboBoxFrequency.Enabled = false;
            


            // The display-line rows reuse generic Line1..Line6 controls. Their captions are set
            // here, not in the designer.
            labelLine1.Text = stringLoader.LoadString("KEY_DLG_DEVICE_PROP_DISP_VIEW");
            // Five entries, so ViewMode must stay within 0..4. A value of 4 selects the CURVE
            // entry.
            comboBoxLine1.Items.Clear();
            comboBoxLine1.Items.Add(stringLoader.LoadString("KEY_DLG_DEVICE_PROP_DISP_VIEW_NUM8"));
            comboBoxLine1.Items.Add(stringLoader.LoadString("KEY_DLG_DEVICE_PROP_DISP_VIEW_NUM4"));
            comboBoxLine1.Items.Add(stringLoader.LoadString("KEY_DLG_DEVICE_PROP_DISP_VIEW_MANO"));
            comboBoxLine1.Items.Add(stringLoader.LoadString("KEY_DLG_DEVICE_PROP_DISP_VIEW_BARGRAPH"));
            comboBoxLine1.Items.Add(stringLoader.LoadString("KEY_DLG_DEVICE_PROP_DISP_VIEW_CURVE"));
            comboBoxLine1.Enabled = false;

            labelLine2.Text = stringLoader.LoadString("KEY_DLG_DEVICE_PROP_DISP_NUM_2COL");
            comboBoxLine2.Items.Clear();
            // Three entries, so Num8SecondCol must stay within 0..2.
            comboBoxLine2.Items.Add(stringLoader.LoadString("KEY_DLG_DEVICE_PROP_DISP_NUM_2COL_MIN"));
            comboBoxLine2.Items.Add(stringLoader.LoadString("KEY_DLG_DEVICE_PROP_DISP_NUM_2COL_MAX"));
            comboBoxLine2.Items.Add(stringLoader.LoadString("KEY_DLG_DEVICE_PROP_DISP_NUM_2COL_FS"));
            comboBoxLine2.Enabled = false;

            labelLine3.Text = stringLoader.LoadString("KEY_DLG_DEVICE_PROP_DISP_CURVE_SCAL_X");
            comboBoxLine3.Items.Clear();
            // Two entries, so XAxisScaling must be 0 or 1.
            comboBoxLine3.Items.Add(stringLoader.LoadString("KEY_DLG_DEVICE_PROP_DISP_CURVE_SCAL_X_AUTO"));
            comboBoxLine3.Items.Add(stringLoader.LoadString("KEY_DLG_DEVICE_PROP_DISP_CURVE_SCAL_X_SETTING"));
            comboBoxLine3.Enabled = false;

            labelLine4.Text = stringLoader.LoadString("KEY_DLG_DEVICE_PROP_DISP_CURVE_SCAL_TIME");
            comboBoxLine4.Items.Clear();
            // Three entries, so XAxisTimeScaling must stay within 0..2.
            comboBoxLine4.Items.Add(stringLoader.LoadString("KEY_DLG_DEVICE_PROP_DISP_CURVE_SCAL_TIME_6S"));
            comboBoxLine4.Items.Add(stringLoader.LoadString("KEY_DLG_DEVICE_PROP_DISP_CURVE_SCAL_TIME_60S"));
            comboBoxLine4.Items.Add(stringLoader.LoadString("KEY_DLG_DEVICE_PROP_DISP_CURVE_SCAL_TIME_6M"));
            comboBoxLine4.Enabled = false;

            labelLine5.Text = stringLoader.LoadString("KEY_DLG_DEVICE_PROP_DISP_CURVE_SCAL_XY");
            comboBoxLine5.Items.Clear();
            // Three entries are listed, but dataToView only ever selects index 0.
            comboBoxLine5.Items.Add(stringLoader.LoadString("KEY_DLG_DEVICE_PROP_DISP_CURVE_SCAL_XY_INACTIVE"));
            comboBoxLine5.Items.Add(stringLoader.LoadString("KEY_DLG_DEVICE_PROP_DISP_CURVE_SCAL_XY_ALL"));
            comboBoxLine5.Items.Add(stringLoader.LoadString("KEY_DLG_DEVICE_PROP_DISP_CURVE_SCAL_XY_EXC"));
            comboBoxLine5.Enabled = false;

            // Index 0 is inactive and index 1 is active; dataToView maps the Grid flag onto this
            // order.
            labelLine6.Text = stringLoader.LoadString("KEY_DLG_DEVICE_PROP_DISP_CURVE_GRID");
            comboBoxLine6.Items.Clear();
            comboBoxLine6.Items.Add(stringLoader.LoadString("KEY_DLG_DEVICE_PROP_DISP_CURVE_GRID_INACTIVE"));
            comboBoxLine6.Items.Add(stringLoader.LoadString("KEY_DLG_DEVICE_PROP_DISP_CURVE_GRID_ACTIVE"));
            comboBoxLine6.Enabled = false;


            // Lines 5 and 6 are always shown in this panel.
            labelLine5.Visible = true;
            labelLine6.Visible = true;
            comboBoxLine5.Visible = true;
            comboBoxLine6.Visible = true;

        }


        /// <summary>
        /// Selects, in each combo box, the entry whose index equals the enum value. A value outside
        /// 0..Items.Count-1 throws ArgumentOutOfRangeException, and the remaining boxes keep their
        /// old selection. Setting -1 clears a box. For example, UnitTemp cast to 1 selects the
        /// second temperature entry added in Load.
        /// </summary>
        public void dataToView(SMCProjectProperties projectProperties)
        {
            // Cleared while the selections change and set again only after all of them succeed. If
            // an assignment throws, the field stays null rather than holding the new object.
            m_projectProperties = null;

            // If projectProperties is null, the first property read throws before any box changes.
            // If this assignment throws, every box keeps its earlier selection and
            // m_projectProperties stays null.
            comboBoxPressure.SelectedIndex = (int)projectProperties.UnitPressure;
            comboBoxTemp.SelectedIndex = (int)projectProperties.UnitTemp;
            comboBoxFlow.SelectedIndex = (int)projectProperties.UnitFlow;
            comboBoxPower.SelectedIndex = (int)projectProperties.UnitPower;
            // Assignments run top to bottom, so an out-of-range value here leaves the four boxes
            // above already updated and all boxes below unchanged.
            comboBoxRevolution.SelectedIndex = (int)projectProperties.UnitRevolution;
            comboBoxCurrent.SelectedIndex = (int)projectProperties.UnitCurrent;
            comboBoxVoltage.SelectedIndex = (int)projectProperties.UnitVoltage;
            comboBoxSpeed.SelectedIndex = (int)projectProperties.UnitSpeed;
            comboBoxVolume.SelectedIndex = (int)projectProperties.UnitVolume;
            comboBoxWaterInOil.SelectedIndex = (int)projectProperties.UnitWaterInOil;
            comboBoxParticle.SelectedIndex = (int)projectProperties.UnitParticle;
            comboBoxFrequency.SelectedIndex = (int)projectProperties.UnitFrequency;

            // Line1..Line4 follow the same rule: the enum value must fall within the number of
            // items added for that line in Load.
            comboBoxLine1.SelectedIndex = (int)projectProperties.ViewMode;
            // Same rule as the unit boxes: the cast enum value is used directly as the item index.
            comboBoxLine2.SelectedIndex = (int)projectProperties.Num8SecondCol;
            comboBoxLine3.SelectedIndex = (int)projectProperties.XAxisScaling;
            comboBoxLine4.SelectedIndex = (int)projectProperties.XAxisTimeScaling;


            // Line 5 is not bound to any property, so it always shows its first entry.
            comboBoxLine5.SelectedIndex = 0;
            // The bool maps to index 1 when true and 0 when false, matching the order of the grid
            // items.
            comboBoxLine6.SelectedIndex = projectProperties.Grid ? 1 : 0;

            // Reached only when every selection above succeeded, so a non-null field means all
            // boxes show this object's values.
            m_projectProperties = projectProperties;
        }


        /// <summary>
        /// Part of the view/data pair used by the owning dialog. This panel writes nothing back.
        /// </summary>
        public bool viewToData(SMCProjectProperties projectProperties)
        {
            // Never reads projectProperties and always reports success, so the caller cannot get a
            // failure from this panel.
            return true;
        }


        /// <summary>
        /// Appends a "Unit" section to the report, with one "label: value" line per unit. It reads
        /// the texts the controls show now, so it reflects the last dataToView call. With
        /// DropDownList style, a box with no selection gives an empty value. The order of the
        /// report lines is set here and does not follow the on-screen row order; for example, speed
        /// comes after water in oil.
        /// </summary>
        public void FillProjectView(ExRichTextBox exRichTextBox)
        {
            // Only the KEY_UNIT heading is loaded here. The names and values come from the
            // controls, which Load has already localized.
            StringLoader stringLoader = StringLoader.getInstance();

            Font fontTitle = new Font("Arial", 14, FontStyle.Bold);
            // Plain 12-point font for the section heading. Parameter names use the bold 10-point
            // font and values the regular one.
            Font fontGroupHeadline = new Font("Arial", 12);
            Font fontParameterName = new Font("Arial", 10, FontStyle.Bold);
            Font fontValue = new Font("Arial", 10);

            // Unit
            exRichTextBox.InsertTextAsRtf(CRLF + stringLoader.LoadString("KEY_UNIT") + CRLF, fontGroupHeadline);
            // Name and value are inserted as two runs so the name can be bold and the value plain.
            // CRLF goes only after the value, which ends the line.
            exRichTextBox.InsertTextAsRtf(labelPressure.Text + ": ", fontParameterName);
            // With DropDownList style, Text is the selected item's string. For example, if
            // pressure index 1 is selected, this line reads as the pressure caption, a colon, then
            // the KEY_UNIT_PRESSURE_BAR string.
            exRichTextBox.InsertTextAsRtf(comboBoxPressure.Text + CRLF, fontValue);
            exRichTextBox.InsertTextAsRtf(labelTemp.Text + ": ", fontParameterName);
            exRichTextBox.InsertTextAsRtf(comboBoxTemp.Text + CRLF, fontValue);
            exRichTextBox.InsertTextAsRtf(labelFlow.Text + ": ", fontParameterName);
            exRichTextBox.InsertTextAsRtf(comboBoxFlow.Text + CRLF, fontValue);
            exRichTextBox.InsertTextAsRtf(labelPower.Text + ": ", fontParameterName);
            exRichTextBox.InsertTextAsRtf(comboBoxPower.Text + CRLF, fontValue);
            exRichTextBox.InsertTextAsRtf(labelRevolution.Text + ": ", fontParameterName);
            exRichTextBox.InsertTextAsRtf(comboBoxRevolution.Text + CRLF, fontValue);
            exRichTextBox.InsertTextAsRtf(labelCurrent.Text + ": ", fontParameterName);
            exRichTextBox.InsertTextAsRtf(comboBoxCurrent.Text + CRLF, fontValue);
            exRichTextBox.InsertTextAsRtf(labelVoltage.Text + ": ", fontParameterName);
            exRichTextBox.InsertTextAsRtf(comboBoxVoltage.Text + CRLF, fontValue);
            exRichTextBox.InsertTextAsRtf(labelVolume.Text + ": ", fontParameterName);
            exRichTextBox.InsertTextAsRtf(comboBoxVolume.Text + CRLF, fontValue);
            exRichTextBox.InsertTextAsRtf(labelWaterInOil.Text + ": ", fontParameterName);
            exRichTextBox.InsertTextAsRtf(comboBoxWaterInOil.Text + CRLF, fontValue);
            exRichTextBox.InsertTextAsRtf(labelSpeed.Text + ": ", fontParameterName);
            exRichTextBox.InsertTextAsRtf(comboBoxSpeed.Text + CRLF, fontValue);
            exRichTextBox.InsertTextAsRtf(labelParticle.Text + ": ", fontParameterName);
            exRichTextBox.InsertTextAsRtf(comboBoxParticle.Text + CRLF, fontValue);
            exRichTextBox.InsertTextAsRtf(labelFrequency.Text + ": ", fontParameterName);
            // The last line also ends with CRLF, so anything appended next to the same box starts
            // on a new line.
            exRichTextBox.InsertTextAsRtf(comboBoxFrequency.Text + CRLF, fontValue);
        }

        /// <summary>
        /// Windows line break used between report lines.
        /// </summary>
        private const string CRLF = "\r\n";
        /// <summary>
        /// The object from the last dataToView call that finished, or null before the first call
        /// and after a call that threw.
        /// </summary>
        SMCProjectProperties m_projectProperties;
        /// <summary>
        /// Disposes the designer component container when disposing is true, then lets the base
        /// class release the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed resources are released only on an explicit Dispose. A finalizer call, with
            // disposing false, skips straight to the base class.
            if (disposing && (components != null))
            {
                // Releases the container's components; the child controls themselves are released
                // by the base call.
                components.Dispose();
            }
            // Runs in both cases, so the base class can dispose the child controls and the window
            // handle.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated layout code. The unit table has 13 rows of 27 px each, and frequency
        /// sits in row 11. The display table has 6 rows of 27 px plus an auto-sized last row. Any
        /// row or column change here must keep each label and its combo box in the same row.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel9 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxUnit = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel10 = new System.Windows.Forms.TableLayoutPanel();
            this.labelFrequency = new System.Windows.Forms.Label();
            this.comboBoxFrequency = new System.Windows.Forms.ComboBox();
            this.labelParticle = new System.Windows.Forms.Label();
            this.labelWaterInOil = new System.Windows.Forms.Label();
            this.labelVolume = new System.Windows.Forms.Label();
            this.labelSpeed = new System.Windows.Forms.Label();
            this.labelVoltage = new System.Windows.Forms.Label();
            this.labelCurrent = new System.Windows.Forms.Label();
            this.comboBoxRevolution = new System.Windows.Forms.ComboBox();
            this.labelRevolution = new System.Windows.Forms.Label();
            this.comboBoxPower = new System.Windows.Forms.ComboBox();
            this.comboBoxFlow = new System.Windows.Forms.ComboBox();
            this.comboBoxTemp = new System.Windows.Forms.ComboBox();
            this.labelPressure = new System.Windows.Forms.Label();
            this.labelTemp = new System.Windows.Forms.Label();
            this.labelFlow = new System.Windows.Forms.Label();
            this.labelPower = new System.Windows.Forms.Label();
            this.comboBoxPressure = new System.Windows.Forms.ComboBox();
            this.comboBoxCurrent = new System.Windows.Forms.ComboBox();
            this.comboBoxVoltage = new System.Windows.Forms.ComboBox();
            this.comboBoxSpeed = new System.Windows.Forms.ComboBox();
            this.comboBoxVolume = new System.Windows.Forms.ComboBox();
            this.comboBoxWaterInOil = new System.Windows.Forms.ComboBox();
            this.comboBoxParticle = new System.Windows.Forms.ComboBox();
            this.groupBoxDisplay = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel11 = new System.Windows.Forms.TableLayoutPanel();
            this.comboBoxLine6 = new System.Windows.Forms.ComboBox();
            this.comboBoxLine5 = new System.Windows.Forms.ComboBox();
            this.labelLine6 = new System.Windows.Forms.Label();
            this.labelLine5 = new System.Windows.Forms.Label();
            this.comboBoxLine4 = new System.Windows.Forms.ComboBox();
            this.comboBoxLine3 = new System.Windows.Forms.ComboBox();
            this.comboBoxLine2 = new System.Windows.Forms.ComboBox();
            this.comboBoxLine1 = new System.Windows.Forms.ComboBox();
            this.labelLine1 = new System.Windows.Forms.Label();
            this.labelLine2 = new System.Windows.Forms.Label();
            this.labelLine3 = new System.Windows.Forms.Label();
            this.labelLine4 = new System.Windows.Forms.Label();
            this.tableLayoutPanel9.SuspendLayout();
            this.groupBoxUnit.SuspendLayout();
            this.tableLayoutPanel10.SuspendLayout();
            this.groupBoxDisplay.SuspendLayout();
            this.tableLayoutPanel11.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel9
            // 
            this.tableLayoutPanel9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.tableLayoutPanel9.ColumnCount = 2;
            this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel9.Controls.Add(this.groupBoxUnit, 0, 0);
            this.tableLayoutPanel9.Controls.Add(this.groupBoxDisplay, 1, 0);
            this.tableLayoutPanel9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel9.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel9.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel9.Name = "tableLayoutPanel9";
            this.tableLayoutPanel9.RowCount = 1;
            this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel9.Size = new System.Drawing.Size(768, 454);
            this.tableLayoutPanel9.TabIndex = 1;
            // 
            // groupBoxUnit
            // 
            this.groupBoxUnit.Controls.Add(this.tableLayoutPanel10);
            this.groupBoxUnit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxUnit.Location = new System.Drawing.Point(3, 3);
            this.groupBoxUnit.Name = "groupBoxUnit";
            this.groupBoxUnit.Size = new System.Drawing.Size(378, 448);
            this.groupBoxUnit.TabIndex = 0;
            this.groupBoxUnit.TabStop = false;
            this.groupBoxUnit.Text = "groupBox1";
            // 
            // tableLayoutPanel10
            // 
            this.tableLayoutPanel10.ColumnCount = 2;
            this.tableLayoutPanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel10.Controls.Add(this.labelParticle, 0, 10);
            this.tableLayoutPanel10.Controls.Add(this.labelWaterInOil, 0, 9);
            this.tableLayoutPanel10.Controls.Add(this.labelVolume, 0, 8);
            this.tableLayoutPanel10.Controls.Add(this.labelSpeed, 0, 7);
            this.tableLayoutPanel10.Controls.Add(this.labelVoltage, 0, 6);
            this.tableLayoutPanel10.Controls.Add(this.labelCurrent, 0, 5);
            this.tableLayoutPanel10.Controls.Add(this.comboBoxRevolution, 1, 4);
            this.tableLayoutPanel10.Controls.Add(this.labelRevolution, 0, 4);
            this.tableLayoutPanel10.Controls.Add(this.comboBoxPower, 1, 3);
            this.tableLayoutPanel10.Controls.Add(this.comboBoxFlow, 1, 2);
            this.tableLayoutPanel10.Controls.Add(this.comboBoxTemp, 1, 1);
            this.tableLayoutPanel10.Controls.Add(this.labelPressure, 0, 0);
            this.tableLayoutPanel10.Controls.Add(this.labelTemp, 0, 1);
            this.tableLayoutPanel10.Controls.Add(this.labelFlow, 0, 2);
            this.tableLayoutPanel10.Controls.Add(this.labelPower, 0, 3);
            this.tableLayoutPanel10.Controls.Add(this.comboBoxPressure, 1, 0);
            this.tableLayoutPanel10.Controls.Add(this.comboBoxCurrent, 1, 5);
            this.tableLayoutPanel10.Controls.Add(this.comboBoxVoltage, 1, 6);
            this.tableLayoutPanel10.Controls.Add(this.comboBoxSpeed, 1, 7);
            this.tableLayoutPanel10.Controls.Add(this.comboBoxVolume, 1, 8);
            this.tableLayoutPanel10.Controls.Add(this.comboBoxWaterInOil, 1, 9);
            this.tableLayoutPanel10.Controls.Add(this.comboBoxParticle, 1, 10);
            this.tableLayoutPanel10.Controls.Add(this.labelFrequency, 0, 11);
            this.tableLayoutPanel10.Controls.Add(this.comboBoxFrequency, 1, 11);
            this.tableLayoutPanel10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel10.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel10.Name = "tableLayoutPanel10";
            this.tableLayoutPanel10.Padding = new System.Windows.Forms.Padding(20, 5, 20, 5);
            this.tableLayoutPanel10.RowCount = 13;
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel10.Size = new System.Drawing.Size(372, 429);
            this.tableLayoutPanel10.TabIndex = 0;
            // 
            // labelFrequency
            // 
            this.labelFrequency.AutoSize = true;
            this.labelFrequency.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelFrequency.Location = new System.Drawing.Point(23, 329);
            this.labelFrequency.Name = "labelFrequency";
            this.labelFrequency.Size = new System.Drawing.Size(35, 95);
            this.labelFrequency.TabIndex = 23;
            this.labelFrequency.Text = "label1";
            this.labelFrequency.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // comboBoxFrequency
            // 
            this.comboBoxFrequency.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxFrequency.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFrequency.FormattingEnabled = true;
            this.comboBoxFrequency.Location = new System.Drawing.Point(64, 332);
            this.comboBoxFrequency.Name = "comboBoxFrequency";
            this.comboBoxFrequency.Size = new System.Drawing.Size(285, 21);
            this.comboBoxFrequency.TabIndex = 22;
            // 
            // labelParticle
            // 
            this.labelParticle.AutoSize = true;
            this.labelParticle.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelParticle.Location = new System.Drawing.Point(23, 275);
            this.labelParticle.Name = "labelParticle";
            this.labelParticle.Size = new System.Drawing.Size(35, 27);
            this.labelParticle.TabIndex = 21;
            this.labelParticle.Text = "label1";
            this.labelParticle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelWaterInOil
            // 
            this.labelWaterInOil.AutoSize = true;
            this.labelWaterInOil.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelWaterInOil.Location = new System.Drawing.Point(23, 248);
            this.labelWaterInOil.Name = "labelWaterInOil";
            this.labelWaterInOil.Size = new System.Drawing.Size(35, 27);
            this.labelWaterInOil.TabIndex = 20;
            this.labelWaterInOil.Text = "label1";
            this.labelWaterInOil.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelVolume
            // 
            this.labelVolume.AutoSize = true;
            this.labelVolume.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelVolume.Location = new System.Drawing.Point(23, 221);
            this.labelVolume.Name = "labelVolume";
            this.labelVolume.Size = new System.Drawing.Size(35, 27);
            this.labelVolume.TabIndex = 19;
            this.labelVolume.Text = "label1";
            this.labelVolume.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelSpeed
            // 
            this.labelSpeed.AutoSize = true;
            this.labelSpeed.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelSpeed.Location = new System.Drawing.Point(23, 194);
            this.labelSpeed.Name = "labelSpeed";
            this.labelSpeed.Size = new System.Drawing.Size(35, 27);
            this.labelSpeed.TabIndex = 18;
            this.labelSpeed.Text = "label1";
            this.labelSpeed.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelVoltage
            // 
            this.labelVoltage.AutoSize = true;
            this.labelVoltage.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelVoltage.Location = new System.Drawing.Point(23, 167);
            this.labelVoltage.Name = "labelVoltage";
            this.labelVoltage.Size = new System.Drawing.Size(35, 27);
            this.labelVoltage.TabIndex = 17;
            this.labelVoltage.Text = "label1";
            this.labelVoltage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelCurrent
            // 
            this.labelCurrent.AutoSize = true;
            this.labelCurrent.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelCurrent.Location = new System.Drawing.Point(23, 140);
            this.labelCurrent.Name = "labelCurrent";
            this.labelCurrent.Size = new System.Drawing.Size(35, 27);
            this.labelCurrent.TabIndex = 16;
            this.labelCurrent.Text = "label1";
            this.labelCurrent.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // comboBoxRevolution
            // 
            this.comboBoxRevolution.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxRevolution.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRevolution.FormattingEnabled = true;
            this.comboBoxRevolution.Location = new System.Drawing.Point(64, 116);
            this.comboBoxRevolution.Name = "comboBoxRevolution";
            this.comboBoxRevolution.Size = new System.Drawing.Size(285, 21);
            this.comboBoxRevolution.TabIndex = 9;
            // 
            // labelRevolution
            // 
            this.labelRevolution.AutoSize = true;
            this.labelRevolution.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelRevolution.Location = new System.Drawing.Point(23, 113);
            this.labelRevolution.Name = "labelRevolution";
            this.labelRevolution.Size = new System.Drawing.Size(35, 27);
            this.labelRevolution.TabIndex = 8;
            this.labelRevolution.Text = "label1";
            this.labelRevolution.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // comboBoxPower
            // 
            this.comboBoxPower.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxPower.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPower.FormattingEnabled = true;
            this.comboBoxPower.Location = new System.Drawing.Point(64, 89);
            this.comboBoxPower.Name = "comboBoxPower";
            this.comboBoxPower.Size = new System.Drawing.Size(285, 21);
            this.comboBoxPower.TabIndex = 7;
            // 
            // comboBoxFlow
            // 
            this.comboBoxFlow.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxFlow.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFlow.FormattingEnabled = true;
            this.comboBoxFlow.Location = new System.Drawing.Point(64, 62);
            this.comboBoxFlow.Name = "comboBoxFlow";
            this.comboBoxFlow.Size = new System.Drawing.Size(285, 21);
            this.comboBoxFlow.TabIndex = 6;
            // 
            // comboBoxTemp
            // 
            this.comboBoxTemp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxTemp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTemp.FormattingEnabled = true;
            this.comboBoxTemp.Location = new System.Drawing.Point(64, 35);
            this.comboBoxTemp.Name = "comboBoxTemp";
            this.comboBoxTemp.Size = new System.Drawing.Size(285, 21);
            this.comboBoxTemp.TabIndex = 5;
            // 
            // labelPressure
            // 
            this.labelPressure.AutoSize = true;
            this.labelPressure.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelPressure.Location = new System.Drawing.Point(23, 5);
            this.labelPressure.Name = "labelPressure";
            this.labelPressure.Size = new System.Drawing.Size(35, 27);
            this.labelPressure.TabIndex = 0;
            this.labelPressure.Text = "label1";
            this.labelPressure.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelTemp
            // 
            this.labelTemp.AutoSize = true;
            this.labelTemp.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelTemp.Location = new System.Drawing.Point(23, 32);
            this.labelTemp.Name = "labelTemp";
            this.labelTemp.Size = new System.Drawing.Size(35, 27);
            this.labelTemp.TabIndex = 1;
            this.labelTemp.Text = "label1";
            this.labelTemp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelFlow
            // 
            this.labelFlow.AutoSize = true;
            this.labelFlow.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelFlow.Location = new System.Drawing.Point(23, 59);
            this.labelFlow.Name = "labelFlow";
            this.labelFlow.Size = new System.Drawing.Size(35, 27);
            this.labelFlow.TabIndex = 2;
            this.labelFlow.Text = "label1";
            this.labelFlow.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelPower
            // 
            this.labelPower.AutoSize = true;
            this.labelPower.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelPower.Location = new System.Drawing.Point(23, 86);
            this.labelPower.Name = "labelPower";
            this.labelPower.Size = new System.Drawing.Size(35, 27);
            this.labelPower.TabIndex = 3;
            this.labelPower.Text = "label1";
            this.labelPower.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // comboBoxPressure
            // 
            this.comboBoxPressure.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxPressure.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPressure.FormattingEnabled = true;
            this.comboBoxPressure.Location = new System.Drawing.Point(64, 8);
            this.comboBoxPressure.Name = "comboBoxPressure";
            this.comboBoxPressure.Size = new System.Drawing.Size(285, 21);
            this.comboBoxPressure.TabIndex = 4;
            // 
            // comboBoxCurrent
            // 
            this.comboBoxCurrent.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxCurrent.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCurrent.FormattingEnabled = true;
            this.comboBoxCurrent.Location = new System.Drawing.Point(64, 143);
            this.comboBoxCurrent.Name = "comboBoxCurrent";
            this.comboBoxCurrent.Size = new System.Drawing.Size(285, 21);
            this.comboBoxCurrent.TabIndex = 10;
            // 
            // comboBoxVoltage
            // 
            this.comboBoxVoltage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxVoltage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxVoltage.FormattingEnabled = true;
            this.comboBoxVoltage.Location = new System.Drawing.Point(64, 170);
            this.comboBoxVoltage.Name = "comboBoxVoltage";
            this.comboBoxVoltage.Size = new System.Drawing.Size(285, 21);
            this.comboBoxVoltage.TabIndex = 11;
            // 
            // comboBoxSpeed
            // 
            this.comboBoxSpeed.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxSpeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSpeed.FormattingEnabled = true;
            this.comboBoxSpeed.Location = new System.Drawing.Point(64, 197);
            this.comboBoxSpeed.Name = "comboBoxSpeed";
            this.comboBoxSpeed.Size = new System.Drawing.Size(285, 21);
            this.comboBoxSpeed.TabIndex = 12;
            // 
            // comboBoxVolume
            // 
            this.comboBoxVolume.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxVolume.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxVolume.FormattingEnabled = true;
            this.comboBoxVolume.Location = new System.Drawing.Point(64, 224);
            this.comboBoxVolume.Name = "comboBoxVolume";
            this.comboBoxVolume.Size = new System.Drawing.Size(285, 21);
            this.comboBoxVolume.TabIndex = 13;
            // 
            // comboBoxWaterInOil
            // 
            this.comboBoxWaterInOil.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxWaterInOil.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxWaterInOil.FormattingEnabled = true;
            this.comboBoxWaterInOil.Location = new System.Drawing.Point(64, 251);
            this.comboBoxWaterInOil.Name = "comboBoxWaterInOil";
            this.comboBoxWaterInOil.Size = new System.Drawing.Size(285, 21);
            this.comboBoxWaterInOil.TabIndex = 14;
            // 
            // comboBoxParticle
            // 
            this.comboBoxParticle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxParticle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxParticle.FormattingEnabled = true;
            this.comboBoxParticle.Location = new System.Drawing.Point(64, 278);
            this.comboBoxParticle.Name = "comboBoxParticle";
            this.comboBoxParticle.Size = new System.Drawing.Size(285, 21);
            this.comboBoxParticle.TabIndex = 15;
            // 
            // groupBoxDisplay
            // 
            this.groupBoxDisplay.Controls.Add(this.tableLayoutPanel11);
            this.groupBoxDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxDisplay.Location = new System.Drawing.Point(387, 3);
            this.groupBoxDisplay.Name = "groupBoxDisplay";
            this.groupBoxDisplay.Size = new System.Drawing.Size(378, 448);
            this.groupBoxDisplay.TabIndex = 1;
            this.groupBoxDisplay.TabStop = false;
            this.groupBoxDisplay.Text = "groupBox1";
            // 
            // tableLayoutPanel11
            // 
            this.tableLayoutPanel11.ColumnCount = 2;
            this.tableLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel11.Controls.Add(this.comboBoxLine6, 1, 5);
            this.tableLayoutPanel11.Controls.Add(this.comboBoxLine5, 1, 4);
            this.tableLayoutPanel11.Controls.Add(this.labelLine6, 0, 5);
            this.tableLayoutPanel11.Controls.Add(this.labelLine5, 0, 4);
            this.tableLayoutPanel11.Controls.Add(this.comboBoxLine4, 1, 3);
            this.tableLayoutPanel11.Controls.Add(this.comboBoxLine3, 1, 2);
            this.tableLayoutPanel11.Controls.Add(this.comboBoxLine2, 1, 1);
            this.tableLayoutPanel11.Controls.Add(this.comboBoxLine1, 1, 0);
            this.tableLayoutPanel11.Controls.Add(this.labelLine1, 0, 0);
            this.tableLayoutPanel11.Controls.Add(this.labelLine2, 0, 1);
            this.tableLayoutPanel11.Controls.Add(this.labelLine3, 0, 2);
            this.tableLayoutPanel11.Controls.Add(this.labelLine4, 0, 3);
            this.tableLayoutPanel11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel11.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel11.Name = "tableLayoutPanel11";
            this.tableLayoutPanel11.Padding = new System.Windows.Forms.Padding(20, 5, 20, 5);
            this.tableLayoutPanel11.RowCount = 7;
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel11.Size = new System.Drawing.Size(372, 429);
            this.tableLayoutPanel11.TabIndex = 1;
            // 
            // comboBoxLine6
            // 
            this.comboBoxLine6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxLine6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLine6.FormattingEnabled = true;
            this.comboBoxLine6.Location = new System.Drawing.Point(64, 143);
            this.comboBoxLine6.Name = "comboBoxLine6";
            this.comboBoxLine6.Size = new System.Drawing.Size(285, 21);
            this.comboBoxLine6.TabIndex = 12;
            // 
            // comboBoxLine5
            // 
            this.comboBoxLine5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxLine5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLine5.FormattingEnabled = true;
            this.comboBoxLine5.Location = new System.Drawing.Point(64, 116);
            this.comboBoxLine5.Name = "comboBoxLine5";
            this.comboBoxLine5.Size = new System.Drawing.Size(285, 21);
            this.comboBoxLine5.TabIndex = 11;
            // 
            // labelLine6
            // 
            this.labelLine6.AutoSize = true;
            this.labelLine6.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelLine6.Location = new System.Drawing.Point(23, 140);
            this.labelLine6.Name = "labelLine6";
            this.labelLine6.Size = new System.Drawing.Size(35, 27);
            this.labelLine6.TabIndex = 10;
            this.labelLine6.Text = "label1";
            this.labelLine6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelLine5
            // 
            this.labelLine5.AutoSize = true;
            this.labelLine5.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelLine5.Location = new System.Drawing.Point(23, 113);
            this.labelLine5.Name = "labelLine5";
            this.labelLine5.Size = new System.Drawing.Size(35, 27);
            this.labelLine5.TabIndex = 9;
            this.labelLine5.Text = "label1";
            this.labelLine5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // comboBoxLine4
            // 
            this.comboBoxLine4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxLine4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLine4.FormattingEnabled = true;
            this.comboBoxLine4.Location = new System.Drawing.Point(64, 89);
            this.comboBoxLine4.Name = "comboBoxLine4";
            this.comboBoxLine4.Size = new System.Drawing.Size(285, 21);
            this.comboBoxLine4.TabIndex = 8;
            // 
            // comboBoxLine3
            // 
            this.comboBoxLine3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxLine3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLine3.FormattingEnabled = true;
            this.comboBoxLine3.Location = new System.Drawing.Point(64, 62);
            this.comboBoxLine3.Name = "comboBoxLine3";
            this.comboBoxLine3.Size = new System.Drawing.Size(285, 21);
            this.comboBoxLine3.TabIndex = 7;
            // 
            // comboBoxLine2
            // 
            this.comboBoxLine2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxLine2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLine2.FormattingEnabled = true;
            this.comboBoxLine2.Location = new System.Drawing.Point(64, 35);
            this.comboBoxLine2.Name = "comboBoxLine2";
            this.comboBoxLine2.Size = new System.Drawing.Size(285, 21);
            this.comboBoxLine2.TabIndex = 6;
            // 
            // comboBoxLine1
            // 
            this.comboBoxLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxLine1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLine1.FormattingEnabled = true;
            this.comboBoxLine1.Location = new System.Drawing.Point(64, 8);
            this.comboBoxLine1.Name = "comboBoxLine1";
            this.comboBoxLine1.Size = new System.Drawing.Size(285, 21);
            this.comboBoxLine1.TabIndex = 5;
            // 
            // labelLine1
            // 
            this.labelLine1.AutoSize = true;
            this.labelLine1.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelLine1.Location = new System.Drawing.Point(23, 5);
            this.labelLine1.Name = "labelLine1";
            this.labelLine1.Size = new System.Drawing.Size(35, 27);
            this.labelLine1.TabIndex = 0;
            this.labelLine1.Text = "label1";
            this.labelLine1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelLine2
            // 
            this.labelLine2.AutoSize = true;
            this.labelLine2.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelLine2.Location = new System.Drawing.Point(23, 32);
            this.labelLine2.Name = "labelLine2";
            this.labelLine2.Size = new System.Drawing.Size(35, 27);
            this.labelLine2.TabIndex = 1;
            this.labelLine2.Text = "label1";
            this.labelLine2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelLine3
            // 
            this.labelLine3.AutoSize = true;
            this.labelLine3.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelLine3.Location = new System.Drawing.Point(23, 59);
            this.labelLine3.Name = "labelLine3";
            this.labelLine3.Size = new System.Drawing.Size(35, 27);
            this.labelLine3.TabIndex = 2;
            this.labelLine3.Text = "label1";
            this.labelLine3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelLine4
            // 
            this.labelLine4.AutoSize = true;
            this.labelLine4.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelLine4.Location = new System.Drawing.Point(23, 86);
            this.labelLine4.Name = "labelLine4";
            this.labelLine4.Size = new System.Drawing.Size(35, 27);
            this.labelLine4.TabIndex = 3;
            this.labelLine4.Text = "label1";
            this.labelLine4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CtrlDevicePropSMCUnitDisplay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.tableLayoutPanel9);
            this.Name = "CtrlDevicePropSMCUnitDisplay";
            this.Size = new System.Drawing.Size(768, 454);
            this.Load += new System.EventHandler(this.CtrlDevicePropSMCDeviceUnit_Load);
            this.tableLayoutPanel9.ResumeLayout(false);
            this.groupBoxUnit.ResumeLayout(false);
            this.tableLayoutPanel10.ResumeLayout(false);
            this.tableLayoutPanel10.PerformLayout();
            this.groupBoxDisplay.ResumeLayout(false);
            this.tableLayoutPanel11.ResumeLayout(false);
            this.tableLayoutPanel11.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
