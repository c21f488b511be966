/*
 * Shows an SMP project's measurement units and display-line settings in a form that can only be
 * read, and writes the unit part into a rich text box. The Load handler fills every label and
 * combo list with localized strings and disables each combo. dataToView then picks entries by
 * casting the property values to list indices, and FillProjectView reads the chosen texts back
 * out. Load must run before dataToView, because setting SelectedIndex on an empty list throws
 * ArgumentOutOfRangeException. FillProjectView also needs Load to have run first, or it prints the
 * placeholder "label1" texts.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Khendys.Controls;
using SensoWin.DataClasses;
using SensoWin.Utilities;

#endregion

namespace SensoWin.ViewClasses
{
    public class CtrlDevicePropSMPUnitDisplay : UserControl
    {
        /// <summary>
        /// Holds the properties last passed to dataToView. It is cleared while the combos are being
        /// set and assigned only after all selections are done, so during that window it is null.
        /// </summary>
        private SMPProjectProperties m_projectProperties;
        private const string CRLF = "\r\n"; // Carriage return

        /// <summary>
        /// InitializeComponent never assigns this, so the null check in Dispose is what skips the
        /// call here.
        /// </summary>
        private IContainer components;
        private TableLayoutPanel tableLayoutPanel9;
        private GroupBox groupBoxUnit;
        private TableLayoutPanel tableLayoutPanel10;
        private ComboBox comboBoxRevolution;
        private Label labelBoxRevolution;
        private ComboBox comboBoxPower;
        private ComboBox comboBoxFlow;
        private ComboBox comboBoxTemp;
        private Label labelPressure;
        private Label labelTemp;
        private Label labelFlow;
        private Label labelPower;
        private ComboBox comboBoxPressure;
        private GroupBox groupBoxDisplay;
        private TableLayoutPanel tableLayoutPanel11;
        private ComboBox comboBoxLine6;
        private ComboBox comboBoxLine5;
        private Label labelLine6;
        private Label labelLine5;
        private ComboBox comboBoxLine4;
        private ComboBox comboBoxLine3;
        private ComboBox comboBoxLine2;
        private ComboBox comboBoxLine1;
        private Label labelLine1;
        private Label labelLine2;
        private Label labelLine3;
        private Label labelLine4;


        public CtrlDevicePropSMPUnitDisplay()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs once on the control's Load event, which InitializeComponent wires up. The order of
        /// Add calls per combo fixes the index each entry gets, and dataToView depends on that
        /// order.
        /// </summary>
        private void CtrlDevicePropSMMDeviceUnit_Load(object sender, EventArgs e)
        {
            StringLoader sl = StringLoader.getInstance();

            groupBoxUnit.Text = sl.LoadString("KEY_UNIT");
            groupBoxDisplay.Text = sl.LoadString("KEY_DISPLAY_LINES");

            labelPressure.Text = sl.LoadString("KEY_PRESSURE");
            labelTemp.Text = sl.LoadString("KEY_TEMPERATURE");
            labelFlow.Text = sl.LoadString("KEY_FLOW");
            labelPower.Text = sl.LoadString("KEY_POWER");
            labelBoxRevolution.Text = sl.LoadString("KEY_DLG_UNIT_PROP_REVOLUTION");

            // Clearing first means a repeated Load rebuilds the list instead of appending
            // duplicate entries, which would keep indices valid but double the dropdown.
            comboBoxPressure.Items.Clear();
            // Index 0 is the first Add. For example, UnitPressure cast to 1 in dataToView selects
            // the KEY_UNIT_PRESSURE_BAR entry.
            comboBoxPressure.Items.Add(sl.LoadString("KEY_UNIT_PRESSURE_PSI"));
            comboBoxPressure.Items.Add(sl.LoadString("KEY_UNIT_PRESSURE_BAR"));
            comboBoxPressure.Items.Add(sl.LoadString("KEY_UNIT_PRESSURE_MBAR"));
            comboBoxPressure.Items.Add(sl.LoadString("KEY_UNIT_PRESSURE_MPA"));
            comboBoxPressure.Items.Add(sl.LoadString("KEY_UNIT_PRESSURE_KPA"));
            comboBoxPressure.Items.Add(sl.LoadString("KEY_UNIT_PRESSURE_KGCM2"));
            // Every combo here is disabled, so the user can view the values but never change them
            // through this control.
            comboBoxPressure.Enabled = false;


            comboBoxTemp.Items.Clear();
            comboBoxTemp.Items.Add(sl.LoadString("KEY_UNIT_TEMP_C"));
            comboBoxTemp.Items.Add(sl.LoadString("KEY_UNIT_TEMP_F"));
            comboBoxTemp.Items.Add(sl.LoadString("KEY_UNIT_TEMP_K"));
            comboBoxTemp.Enabled = false;

            comboBoxFlow.Items.Clear();
            comboBoxFlow.Items.Add(sl.LoadString("KEY_UNIT_FLOW_G"));
            comboBoxFlow.Items.Add(sl.LoadString("KEY_UNIT_FLOW_L"));
            comboBoxFlow.Items.Add(sl.LoadString("KEY_UNIT_FLOW_CM3"));
            comboBoxFlow.Enabled = false;


            comboBoxPower.Items.Clear();
            comboBoxPower.Items.Add(sl.LoadString("KEY_UNIT_POWER_KW"));
            comboBoxPower.Items.Add(sl.LoadString("KEY_UNIT_POWER_HP"));
            comboBoxPower.Enabled = false;


            comboBoxRevolution.Items.Clear();
            comboBoxRevolution.Items.Add(sl.LoadString("KEY_UNIT_REVOLUTIONS_RPM"));
            comboBoxRevolution.Items.Add(sl.LoadString("KEY_UNIT_REVOLUTIONS_UMIN"));
            comboBoxRevolution.Items.Add(sl.LoadString("KEY_UNIT_REVOLUTIONS_1MIN"));
            comboBoxRevolution.Items.Add(sl.LoadString("KEY_UNIT_REVOLUTIONS_TMIN"));
            comboBoxRevolution.Enabled = false;


            // The display group's generic Line labels receive specific captions here, so the row
            // names in the layout do not describe their content.
            labelLine1.Text = sl.LoadString("KEY_DLG_DEVICE_PROP_DISP_VIEW");
            comboBoxLine1.Items.Clear();
            comboBoxLine1.Items.Add(sl.LoadString("KEY_DLG_DEVICE_PROP_DISP_VIEW_NUM8"));
            comboBoxLine1.Items.Add(sl.LoadString("KEY_DLG_DEVICE_PROP_DISP_VIEW_NUM4"));
            comboBoxLine1.Items.Add(sl.LoadString("KEY_DLG_DEVICE_PROP_DISP_VIEW_MANO"));
            comboBoxLine1.Items.Add(sl.LoadString("KEY_DLG_DEVICE_PROP_DISP_VIEW_BARGRAPH"));
            comboBoxLine1.Items.Add(sl.LoadString("KEY_DLG_DEVICE_PROP_DISP_VIEW_CURVE"));
            comboBoxLine1.Enabled = false;


            labelLine2.Text = sl.LoadString("KEY_DLG_DEVICE_PROP_DISP_NUM_2COL");
            comboBoxLine2.Items.Clear();
            comboBoxLine2.Items.Add(sl.LoadString("KEY_DLG_DEVICE_PROP_DISP_NUM_2COL_MIN"));
            comboBoxLine2.Items.Add(sl.LoadString("KEY_DLG_DEVICE_PROP_DISP_NUM_2COL_MAX"));
            comboBoxLine2.Items.Add(sl.LoadString("KEY_DLG_DEVICE_PROP_DISP_NUM_2COL_FS"));
            comboBoxLine2.Enabled = false;


            labelLine3.Text = sl.LoadString("KEY_DLG_DEVICE_PROP_DISP_CURVE_SCAL_X");
            comboBoxLine3.Items.Clear();
            comboBoxLine3.Items.Add(sl.LoadString("KEY_DLG_DEVICE_PROP_DISP_CURVE_SCAL_X_AUTO"));
            comboBoxLine3.Items.Add(sl.LoadString("KEY_DLG_DEVICE_PROP_DISP_CURVE_SCAL_X_SETTING"));
            comboBoxLine3.Enabled = false;

            labelLine4.Text = sl.LoadString("KEY_DLG_DEVICE_PROP_DISP_CURVE_SCAL_TIME");
            comboBoxLine4.Items.Clear();
            comboBoxLine4.Items.Add(sl.LoadString("KEY_DLG_DEVICE_PROP_DISP_CURVE_SCAL_TIME_6S"));
            comboBoxLine4.Items.Add(sl.LoadString("KEY_DLG_DEVICE_PROP_DISP_CURVE_SCAL_TIME_60S"));
            comboBoxLine4.Items.Add(sl.LoadString("KEY_DLG_DEVICE_PROP_DISP_CURVE_SCAL_TIME_6M"));
            comboBoxLine4.Enabled = false;

            labelLine5.Text = sl.LoadString("KEY_DLG_DEVICE_PROP_DISP_CURVE_SCAL_XY");
            comboBoxLine5.Items.Clear();
            comboBoxLine5.Items.Add(sl.LoadString("KEY_DLG_DEVICE_PROP_DISP_CURVE_SCAL_XY_INACTIVE"));
            comboBoxLine5.Items.Add(sl.LoadString("KEY_DLG_DEVICE_PROP_DISP_CURVE_SCAL_XY_ALL"));
            comboBoxLine5.Items.Add(sl.LoadString("KEY_DLG_DEVICE_PROP_DISP_CURVE_SCAL_XY_EXC"));
            comboBoxLine5.Enabled = false;

            labelLine6.Text = sl.LoadString("KEY_DLG_DEVICE_PROP_DISP_CURVE_GRID");
            comboBoxLine6.Items.Clear();
            comboBoxLine6.Items.Add(sl.LoadString("KEY_DLG_DEVICE_PROP_DISP_CURVE_GRID_INACTIVE"));
            comboBoxLine6.Items.Add(sl.LoadString("KEY_DLG_DEVICE_PROP_DISP_CURVE_GRID_ACTIVE"));
            comboBoxLine6.Enabled = false;


            // Rows 5 and 6 are made visible unconditionally, whatever the project settings are.
            labelLine5.Visible = true;
            labelLine6.Visible = true;
            comboBoxLine5.Visible = true;
            comboBoxLine6.Visible = true;
        }

        #region Public

        /// <summary>
        /// Selects each combo entry by casting the matching property to int. A value of -1 clears
        /// the selection, and any value at or above the item count throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public void dataToView(SMPProjectProperties projectProperties)
        {
            // Cleared before the selections change, so any code that reads the field while they
            // change sees null rather than stale properties.
            m_projectProperties = null;

            comboBoxPressure.SelectedIndex = (int) projectProperties.UnitPressure;
            comboBoxTemp.SelectedIndex = (int) projectProperties.UnitTemp;
            comboBoxFlow.SelectedIndex = (int) projectProperties.UnitFlow;
            comboBoxPower.SelectedIndex = (int) projectProperties.UnitPower;
            comboBoxRevolution.SelectedIndex = (int) projectProperties.UnitRevolution;

            comboBoxLine1.SelectedIndex = (int) projectProperties.ViewMode;
            comboBoxLine2.SelectedIndex = (int) projectProperties.Num8SecondCol;
            comboBoxLine3.SelectedIndex = (int) projectProperties.XAxisScaling;
            comboBoxLine4.SelectedIndex = (int) projectProperties.XAxisTimeScaling;
            comboBoxLine5.SelectedIndex = 0;
            // Grid maps to an index: true selects 1 (the second entry), and false selects 0.
            comboBoxLine6.SelectedIndex = projectProperties.Grid != false ? 1 : 0;


            m_projectProperties = projectProperties;
        }

        /// <summary>
        /// Returns true without reading the combos or writing to projectProperties.
        /// </summary>
        public bool viewToData(SMPProjectProperties projectProperties)
        {
            return true;
        }

        /// <summary>
        /// Appends only the unit group as a heading followed by one "label: value" line per unit.
        /// The value comes from each combo's Text, which is the localized entry chosen in
        /// dataToView, or empty if nothing is selected.
        /// </summary>
        public void FillProjectView(ExRichTextBox exRichTextBox)
        {
            StringLoader sl = StringLoader.getInstance();

            Font fBig = new Font("Arial", 14, FontStyle.Bold);
            Font fBigThin = new Font("Arial", 12);
            Font fMid = new Font("Arial", 10, FontStyle.Bold);
            Font fMidThin = new Font("Arial", 10);


            // The leading and trailing CRLF put the heading on its own line, apart from whatever
            // text is already there.
            exRichTextBox.InsertTextAsRtf(CRLF + sl.LoadString("KEY_UNIT") + CRLF, fBigThin);

            // Each pair is written as a bold label and then the value in the regular weight, with
            // the line break attached to the value.
            exRichTextBox.InsertTextAsRtf(labelPressure.Text + ": ", fMid);
            exRichTextBox.InsertTextAsRtf(comboBoxPressure.Text + CRLF, fMidThin);

            exRichTextBox.InsertTextAsRtf(labelTemp.Text + ": ", fMid);
            exRichTextBox.InsertTextAsRtf(comboBoxTemp.Text + CRLF, fMidThin);

            exRichTextBox.InsertTextAsRtf(labelFlow.Text + ": ", fMid);
            exRichTextBox.InsertTextAsRtf(comboBoxFlow.Text + CRLF, fMidThin);

            exRichTextBox.InsertTextAsRtf(labelPower.Text + ": ", fMid);
            exRichTextBox.InsertTextAsRtf(comboBoxPower.Text + CRLF, fMidThin);

            exRichTextBox.InsertTextAsRtf(labelBoxRevolution.Text + ": ", fMid);
            exRichTextBox.InsertTextAsRtf(comboBoxRevolution.Text + CRLF, fMidThin);
        }


        #endregion

        /// <summary>
        /// Releases the components container only on an explicit dispose; on the finalizer path
        /// only the base class runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Both conditions are required: disposing excludes the finalizer path, and the null
            // check covers a container that was never created.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. An outer table splits its width 50/50, with the Unit group on the
        /// left and the Display group on the right. Each inner table stacks fixed 27-pixel rows,
        /// and a final auto-sized row takes the rest. Each combo uses DropDownList, so only the
        /// listed entries can be shown. Layout is suspended while the controls are added and
        /// resumed at the end, so the controls are not laid out over and over during setup.
        /// </summary>
        private void InitializeComponent()
        {
            tableLayoutPanel9 = new TableLayoutPanel();
            groupBoxUnit = new GroupBox();
            tableLayoutPanel10 = new TableLayoutPanel();
            comboBoxRevolution = new ComboBox();
            labelBoxRevolution = new Label();
            comboBoxPower = new ComboBox();
            comboBoxFlow = new ComboBox();
            comboBoxTemp = new ComboBox();
            labelPressure = new Label();
            labelTemp = new Label();
            labelFlow = new Label();
            labelPower = new Label();
            comboBoxPressure = new ComboBox();
            groupBoxDisplay = new GroupBox();
            tableLayoutPanel11 = new TableLayoutPanel();
            comboBoxLine6 = new ComboBox();
            comboBoxLine5 = new ComboBox();
            labelLine6 = new Label();
            labelLine5 = new Label();
            comboBoxLine4 = new ComboBox();
            comboBoxLine3 = new ComboBox();
            comboBoxLine2 = new ComboBox();
            comboBoxLine1 = new ComboBox();
            labelLine1 = new Label();
            labelLine2 = new Label();
            labelLine3 = new Label();
            labelLine4 = new Label();
            tableLayoutPanel9.SuspendLayout();
            groupBoxUnit.SuspendLayout();
            tableLayoutPanel10.SuspendLayout();
            groupBoxDisplay.SuspendLayout();
            tableLayoutPanel11.SuspendLayout();
            SuspendLayout();

            // tableLayoutPanel9
            tableLayoutPanel9.BackColor = Color.FromArgb(255, 255, 192);
            tableLayoutPanel9.ColumnCount = 2;
            tableLayoutPanel9.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel9.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel9.Controls.Add(groupBoxUnit, 0, 0);
            tableLayoutPanel9.Controls.Add(groupBoxDisplay, 1, 0);
            tableLayoutPanel9.Dock = DockStyle.Fill;
            tableLayoutPanel9.Location = new Point(0, 0);
            tableLayoutPanel9.Margin = new Padding(0);
            tableLayoutPanel9.Name = "tableLayoutPanel9";
            tableLayoutPanel9.RowCount = 1;
            tableLayoutPanel9.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel9.Size = new Size(768, 454);
            tableLayoutPanel9.TabIndex = 1;

            // groupBoxUnit
            groupBoxUnit.Controls.Add(tableLayoutPanel10);
            groupBoxUnit.Dock = DockStyle.Fill;
            groupBoxUnit.Location = new Point(3, 3);
            groupBoxUnit.Name = "groupBoxUnit";
            groupBoxUnit.Size = new Size(378, 448);
            groupBoxUnit.TabIndex = 0;
            groupBoxUnit.TabStop = false;
            groupBoxUnit.Text = "groupBox1";

            // tableLayoutPanel10
            tableLayoutPanel10.ColumnCount = 2;
            tableLayoutPanel10.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel10.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel10.Controls.Add(comboBoxRevolution, 1, 4);
            tableLayoutPanel10.Controls.Add(labelBoxRevolution, 0, 4);
            tableLayoutPanel10.Controls.Add(comboBoxPower, 1, 3);
            tableLayoutPanel10.Controls.Add(comboBoxFlow, 1, 2);
            tableLayoutPanel10.Controls.Add(comboBoxTemp, 1, 1);
            tableLayoutPanel10.Controls.Add(labelPressure, 0, 0);
            tableLayoutPanel10.Controls.Add(labelTemp, 0, 1);
            tableLayoutPanel10.Controls.Add(labelFlow, 0, 2);
            tableLayoutPanel10.Controls.Add(labelPower, 0, 3);
            tableLayoutPanel10.Controls.Add(comboBoxPressure, 1, 0);
            tableLayoutPanel10.Dock = DockStyle.Fill;
            tableLayoutPanel10.Location = new Point(3, 16);
            tableLayoutPanel10.Name = "tableLayoutPanel10";
            tableLayoutPanel10.Padding = new Padding(20, 5, 20, 5);
            tableLayoutPanel10.RowCount = 6;
            tableLayoutPanel10.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
            tableLayoutPanel10.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
            tableLayoutPanel10.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
            tableLayoutPanel10.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
            tableLayoutPanel10.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
            tableLayoutPanel10.RowStyles.Add(new RowStyle());
            tableLayoutPanel10.Size = new Size(372, 429);
            tableLayoutPanel10.TabIndex = 0;

            // comboBoxRevolution
            comboBoxRevolution.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            comboBoxRevolution.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxRevolution.FormattingEnabled = true;
            comboBoxRevolution.Location = new Point(64, 116);
            comboBoxRevolution.Name = "comboBoxRevolution";
            comboBoxRevolution.Size = new Size(285, 21);
            comboBoxRevolution.TabIndex = 9;

            // labelBoxRevolution
            labelBoxRevolution.AutoSize = true;
            labelBoxRevolution.Dock = DockStyle.Left;
            labelBoxRevolution.Location = new Point(23, 113);
            labelBoxRevolution.Name = "labelBoxRevolution";
            labelBoxRevolution.Size = new Size(35, 27);
            labelBoxRevolution.TabIndex = 8;
            labelBoxRevolution.Text = "label1";
            labelBoxRevolution.TextAlign = ContentAlignment.MiddleLeft;

            // comboBoxPower
            comboBoxPower.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            comboBoxPower.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxPower.FormattingEnabled = true;
            comboBoxPower.Location = new Point(64, 89);
            comboBoxPower.Name = "comboBoxPower";
            comboBoxPower.Size = new Size(285, 21);
            comboBoxPower.TabIndex = 7;

            // comboBoxFlow
            comboBoxFlow.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            comboBoxFlow.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxFlow.FormattingEnabled = true;
            comboBoxFlow.Location = new Point(64, 62);
            comboBoxFlow.Name = "comboBoxFlow";
            comboBoxFlow.Size = new Size(285, 21);
            comboBoxFlow.TabIndex = 6;

            // comboBoxTemp
            comboBoxTemp.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            comboBoxTemp.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxTemp.FormattingEnabled = true;
            comboBoxTemp.Location = new Point(64, 35);
            comboBoxTemp.Name = "comboBoxTemp";
            comboBoxTemp.Size = new Size(285, 21);
            comboBoxTemp.TabIndex = 5;

            // labelPressure
            labelPressure.AutoSize = true;
            labelPressure.Dock = DockStyle.Left;
            labelPressure.Location = new Point(23, 5);
            labelPressure.Name = "labelPressure";
            labelPressure.Size = new Size(35, 27);
            labelPressure.TabIndex = 0;
            labelPressure.Text = "label1";
            labelPressure.TextAlign = ContentAlignment.MiddleLeft;

            // labelTemp
            labelTemp.AutoSize = true;
            labelTemp.Dock = DockStyle.Left;
            labelTemp.Location = new Point(23, 32);
            labelTemp.Name = "labelTemp";
            labelTemp.Size = new Size(35, 27);
            labelTemp.TabIndex = 1;
            labelTemp.Text = "label1";
            labelTemp.TextAlign = ContentAlignment.MiddleLeft;

            // labelFlow
            labelFlow.AutoSize = true;
            labelFlow.Dock = DockStyle.Left;
            labelFlow.Location = new Point(23, 59);
            labelFlow.Name = "labelFlow";
            labelFlow.Size = new Size(35, 27);
            labelFlow.TabIndex = 2;
            labelFlow.Text = "label1";
            labelFlow.TextAlign = ContentAlignment.MiddleLeft;

            // labelPower
            labelPower.AutoSize = true;
            labelPower.Dock = DockStyle.Left;
            labelPower.Location = new Point(23, 86);
            labelPower.Name = "labelPower";
            labelPower.Size = new Size(35, 27);
            labelPower.TabIndex = 3;
            labelPower.Text = "label1";
            labelPower.TextAlign = ContentAlignment.MiddleLeft;

            // comboBoxPressure
            comboBoxPressure.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            comboBoxPressure.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxPressure.FormattingEnabled = true;
            comboBoxPressure.Location = new Point(64, 8);
            comboBoxPressure.Name = "comboBoxPressure";
            comboBoxPressure.Size = new Size(285, 21);
            comboBoxPressure.TabIndex = 4;

            // groupBoxDisplay
            groupBoxDisplay.Controls.Add(tableLayoutPanel11);
            groupBoxDisplay.Dock = DockStyle.Fill;
            groupBoxDisplay.Location = new Point(387, 3);
            groupBoxDisplay.Name = "groupBoxDisplay";
            groupBoxDisplay.Size = new Size(378, 448);
            groupBoxDisplay.TabIndex = 1;
            groupBoxDisplay.TabStop = false;
            groupBoxDisplay.Text = "groupBox1";

            // tableLayoutPanel11
            tableLayoutPanel11.ColumnCount = 2;
            tableLayoutPanel11.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel11.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel11.Controls.Add(comboBoxLine6, 1, 5);
            tableLayoutPanel11.Controls.Add(comboBoxLine5, 1, 4);
            tableLayoutPanel11.Controls.Add(labelLine6, 0, 5);
            tableLayoutPanel11.Controls.Add(labelLine5, 0, 4);
            tableLayoutPanel11.Controls.Add(comboBoxLine4, 1, 3);
            tableLayoutPanel11.Controls.Add(comboBoxLine3, 1, 2);
            tableLayoutPanel11.Controls.Add(comboBoxLine2, 1, 1);
            tableLayoutPanel11.Controls.Add(comboBoxLine1, 1, 0);
            tableLayoutPanel11.Controls.Add(labelLine1, 0, 0);
            tableLayoutPanel11.Controls.Add(labelLine2, 0, 1);
            tableLayoutPanel11.Controls.Add(labelLine3, 0, 2);
            tableLayoutPanel11.Controls.Add(labelLine4, 0, 3);
            tableLayoutPanel11.Dock = DockStyle.Fill;
            tableLayoutPanel11.Location = new Point(3, 16);
            tableLayoutPanel11.Name = "tableLayoutPanel11";
            tableLayoutPanel11.Padding = new Padding(20, 5, 20, 5);
            tableLayoutPanel11.RowCount = 7;
            tableLayoutPanel11.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
            tableLayoutPanel11.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
            tableLayoutPanel11.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
            tableLayoutPanel11.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
            tableLayoutPanel11.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
            tableLayoutPanel11.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
            tableLayoutPanel11.RowStyles.Add(new RowStyle());
            tableLayoutPanel11.Size = new Size(372, 429);
            tableLayoutPanel11.TabIndex = 1;

            // comboBoxLine6
            comboBoxLine6.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            comboBoxLine6.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxLine6.FormattingEnabled = true;
            comboBoxLine6.Location = new Point(64, 143);
            comboBoxLine6.Name = "comboBoxLine6";
            comboBoxLine6.Size = new Size(285, 21);
            comboBoxLine6.TabIndex = 12;

            // comboBoxLine5
            comboBoxLine5.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            comboBoxLine5.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxLine5.FormattingEnabled = true;
            comboBoxLine5.Location = new Point(64, 116);
            comboBoxLine5.Name = "comboBoxLine5";
            comboBoxLine5.Size = new Size(285, 21);
            comboBoxLine5.TabIndex = 11;

            // labelLine6
            labelLine6.AutoSize = true;
            labelLine6.Dock = DockStyle.Left;
            labelLine6.Location = new Point(23, 140);
            labelLine6.Name = "labelLine6";
            labelLine6.Size = new Size(35, 27);
            labelLine6.TabIndex = 10;
            labelLine6.Text = "label1";
            labelLine6.TextAlign = ContentAlignment.MiddleLeft;

            // labelLine5
            labelLine5.AutoSize = true;
            labelLine5.Dock = DockStyle.Left;
            labelLine5.Location = new Point(23, 113);
            labelLine5.Name = "labelLine5";
            labelLine5.Size = new Size(35, 27);
            labelLine5.TabIndex = 9;
            labelLine5.Text = "label1";
            labelLine5.TextAlign = ContentAlignment.MiddleLeft;

            // comboBoxLine4
            comboBoxLine4.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            comboBoxLine4.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxLine4.FormattingEnabled = true;
            comboBoxLine4.Location = new Point(64, 89);
            comboBoxLine4.Name = "comboBoxLine4";
            comboBoxLine4.Size = new Size(285, 21);
            comboBoxLine4.TabIndex = 8;

            // comboBoxLine3
            comboBoxLine3.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            comboBoxLine3.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxLine3.FormattingEnabled = true;
            comboBoxLine3.Location = new Point(64, 62);
            comboBoxLine3.Name = "comboBoxLine3";
            comboBoxLine3.Size = new Size(285, 21);
            comboBoxLine3.TabIndex = 7;

            // comboBoxLine2
            comboBoxLine2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            comboBoxLine2.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxLine2.FormattingEnabled = true;
            comboBoxLine2.Location = new Point(64, 35);
            comboBoxLine2.Name = "comboBoxLine2";
            comboBoxLine2.Size = new Size(285, 21);
            comboBoxLine2.TabIndex = 6;

            // comboBoxLine1
            comboBoxLine1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            comboBoxLine1.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxLine1.FormattingEnabled = true;
            comboBoxLine1.Location = new Point(64, 8);
            comboBoxLine1.Name = "comboBoxLine1";
            comboBoxLine1.Size = new Size(285, 21);
            comboBoxLine1.TabIndex = 5;

            // labelLine1
            labelLine1.AutoSize = true;
            labelLine1.Dock = DockStyle.Left;
            labelLine1.Location = new Point(23, 5);
            labelLine1.Name = "labelLine1";
            labelLine1.Size = new Size(35, 27);
            labelLine1.TabIndex = 0;
            labelLine1.Text = "label1";
            labelLine1.TextAlign = ContentAlignment.MiddleLeft;

            // labelLine2
            labelLine2.AutoSize = true;
            labelLine2.Dock = DockStyle.Left;
            labelLine2.Location = new Point(23, 32);
            labelLine2.Name = "labelLine2";
            labelLine2.Size = new Size(35, 27);
            labelLine2.TabIndex = 1;
            labelLine2.Text = "label1";
            labelLine2.TextAlign = ContentAlignment.MiddleLeft;

            // labelLine3
            labelLine3.AutoSize = true;
            labelLine3.Dock = DockStyle.Left;
            labelLine3.Location = new Point(23, 59);
            labelLine3.Name = "labelLine3";
            labelLine3.Size = new Size(35, 27);
            labelLine3.TabIndex = 2;
            labelLine3.Text = "label1";
            labelLine3.TextAlign = ContentAlignment.MiddleLeft;

            // labelLine4
            labelLine4.AutoSize = true;
            labelLine4.Dock = DockStyle.Left;
            labelLine4.Location = new Point(23, 86);
            labelLine4.Name = "labelLine4";
            labelLine4.Size = new Size(35, 27);
            labelLine4.TabIndex = 3;
            labelLine4.Text = "label1";
            labelLine4.TextAlign = ContentAlignment.MiddleLeft;

            // CtrlDevicePropSMPUnitDisplay
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSize = true;
            Controls.Add(tableLayoutPanel9);
            Name = "CtrlDevicePropSMPUnitDisplay";
            Size = new Size(768, 454);
            Load += CtrlDevicePropSMMDeviceUnit_Load;
            tableLayoutPanel9.ResumeLayout(false);
            groupBoxUnit.ResumeLayout(false);
            tableLayoutPanel10.ResumeLayout(false);
            tableLayoutPanel10.PerformLayout();
            groupBoxDisplay.ResumeLayout(false);
            tableLayoutPanel11.ResumeLayout(false);
            tableLayoutPanel11.PerformLayout();
            ResumeLayout(false);
        }
    }
}
