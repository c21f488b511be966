namespace SensoWin.ViewClasses
{
    partial class CtrlDevicePropSMERecordMemory
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.tableLayoutPanelSMERecMem = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxRec = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel13 = new System.Windows.Forms.TableLayoutPanel();
            this.labelTriggerMode = new System.Windows.Forms.Label();
            this.labelDuration = new System.Windows.Forms.Label();
            this.labelPreTrigger = new System.Windows.Forms.Label();
            this.labelTriggerInput = new System.Windows.Forms.Label();
            this.labelLevel = new System.Windows.Forms.Label();
            this.labelStartEdge = new System.Windows.Forms.Label();
            this.labelAutoReady = new System.Windows.Forms.Label();
            this.labelLevelUnit = new System.Windows.Forms.Label();
            this.comboBoxTriggerMode = new System.Windows.Forms.ComboBox();
            this.comboBoxTriggerInput = new System.Windows.Forms.ComboBox();
            this.comboBoxSlope = new System.Windows.Forms.ComboBox();
            this.comboBoxAutoReady = new System.Windows.Forms.ComboBox();
            this.textBoxDuration = new System.Windows.Forms.TextBox();
            this.textBoxPreTrigger = new System.Windows.Forms.TextBox();
            this.textBoxLevel = new System.Windows.Forms.TextBox();
            this.comboBoxDurationUnit = new System.Windows.Forms.ComboBox();
            this.groupBoxMem = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel14 = new System.Windows.Forms.TableLayoutPanel();
            this.comboBoxMemPoints = new System.Windows.Forms.ComboBox();
            this.labelPoints = new System.Windows.Forms.Label();
            this.comboBoxFormat = new System.Windows.Forms.ComboBox();
            this.comboBoxRecProp = new System.Windows.Forms.ComboBox();
            this.labelFormat = new System.Windows.Forms.Label();
            this.labelRecProp = new System.Windows.Forms.Label();
            this.labelSaveRate = new System.Windows.Forms.Label();
            this.comboBoxSaveRateUnit = new System.Windows.Forms.ComboBox();
            this.textBoxSaveRate = new System.Windows.Forms.TextBox();
            this.tableLayoutPanelSMERecMem.SuspendLayout();
            this.groupBoxRec.SuspendLayout();
            this.tableLayoutPanel13.SuspendLayout();
            this.groupBoxMem.SuspendLayout();
            this.tableLayoutPanel14.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelSMERecMem
            // 
            this.tableLayoutPanelSMERecMem.AutoSize = true;
            this.tableLayoutPanelSMERecMem.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tableLayoutPanelSMERecMem.ColumnCount = 2;
            this.tableLayoutPanelSMERecMem.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelSMERecMem.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelSMERecMem.Controls.Add(this.groupBoxRec, 0, 0);
            this.tableLayoutPanelSMERecMem.Controls.Add(this.groupBoxMem, 1, 0);
            this.tableLayoutPanelSMERecMem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelSMERecMem.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelSMERecMem.Name = "tableLayoutPanelSMERecMem";
            this.tableLayoutPanelSMERecMem.RowCount = 1;
            this.tableLayoutPanelSMERecMem.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelSMERecMem.Size = new System.Drawing.Size(1004, 454);
            this.tableLayoutPanelSMERecMem.TabIndex = 1;
            // 
            // groupBoxRec
            // 
            this.groupBoxRec.AutoSize = true;
            this.groupBoxRec.Controls.Add(this.tableLayoutPanel13);
            this.groupBoxRec.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxRec.Location = new System.Drawing.Point(3, 3);
            this.groupBoxRec.Name = "groupBoxRec";
            this.groupBoxRec.Size = new System.Drawing.Size(496, 448);
            this.groupBoxRec.TabIndex = 0;
            this.groupBoxRec.TabStop = false;
            this.groupBoxRec.Text = "groupBox1";
            // 
            // tableLayoutPanel13
            // 
            this.tableLayoutPanel13.AutoSize = true;
            this.tableLayoutPanel13.ColumnCount = 3;
            this.tableLayoutPanel13.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel13.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel13.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanel13.Controls.Add(this.labelTriggerMode, 0, 0);
            this.tableLayoutPanel13.Controls.Add(this.labelDuration, 0, 1);
            this.tableLayoutPanel13.Controls.Add(this.labelPreTrigger, 0, 2);
            this.tableLayoutPanel13.Controls.Add(this.labelTriggerInput, 0, 3);
            this.tableLayoutPanel13.Controls.Add(this.labelLevel, 0, 4);
            this.tableLayoutPanel13.Controls.Add(this.labelStartEdge, 0, 5);
            this.tableLayoutPanel13.Controls.Add(this.labelAutoReady, 0, 6);
            this.tableLayoutPanel13.Controls.Add(this.labelLevelUnit, 2, 4);
            this.tableLayoutPanel13.Controls.Add(this.comboBoxTriggerMode, 1, 0);
            this.tableLayoutPanel13.Controls.Add(this.comboBoxTriggerInput, 1, 3);
            this.tableLayoutPanel13.Controls.Add(this.comboBoxSlope, 1, 5);
            this.tableLayoutPanel13.Controls.Add(this.comboBoxAutoReady, 1, 6);
            this.tableLayoutPanel13.Controls.Add(this.textBoxDuration, 1, 1);
            this.tableLayoutPanel13.Controls.Add(this.textBoxPreTrigger, 1, 2);
            this.tableLayoutPanel13.Controls.Add(this.textBoxLevel, 1, 4);
            this.tableLayoutPanel13.Controls.Add(this.comboBoxDurationUnit, 2, 1);
            this.tableLayoutPanel13.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel13.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel13.Name = "tableLayoutPanel13";
            this.tableLayoutPanel13.Padding = new System.Windows.Forms.Padding(20, 5, 20, 5);
            this.tableLayoutPanel13.RowCount = 8;
            this.tableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel13.Size = new System.Drawing.Size(490, 429);
            this.tableLayoutPanel13.TabIndex = 0;
            // 
            // labelTriggerMode
            // 
            this.labelTriggerMode.AutoSize = true;
            this.labelTriggerMode.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelTriggerMode.Location = new System.Drawing.Point(23, 5);
            this.labelTriggerMode.Name = "labelTriggerMode";
            this.labelTriggerMode.Size = new System.Drawing.Size(35, 27);
            this.labelTriggerMode.TabIndex = 0;
            this.labelTriggerMode.Text = "label1";
            this.labelTriggerMode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelDuration
            // 
            this.labelDuration.AutoSize = true;
            this.labelDuration.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelDuration.Location = new System.Drawing.Point(23, 32);
            this.labelDuration.Name = "labelDuration";
            this.labelDuration.Size = new System.Drawing.Size(35, 27);
            this.labelDuration.TabIndex = 1;
            this.labelDuration.Text = "label2";
            this.labelDuration.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelPreTrigger
            // 
            this.labelPreTrigger.AutoSize = true;
            this.labelPreTrigger.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelPreTrigger.Location = new System.Drawing.Point(23, 59);
            this.labelPreTrigger.Name = "labelPreTrigger";
            this.labelPreTrigger.Size = new System.Drawing.Size(35, 27);
            this.labelPreTrigger.TabIndex = 2;
            this.labelPreTrigger.Text = "label3";
            this.labelPreTrigger.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelTriggerInput
            // 
            this.labelTriggerInput.AutoSize = true;
            this.labelTriggerInput.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelTriggerInput.Location = new System.Drawing.Point(23, 86);
            this.labelTriggerInput.Name = "labelTriggerInput";
            this.labelTriggerInput.Size = new System.Drawing.Size(35, 27);
            this.labelTriggerInput.TabIndex = 3;
            this.labelTriggerInput.Text = "label4";
            this.labelTriggerInput.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelLevel
            // 
            this.labelLevel.AutoSize = true;
            this.labelLevel.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelLevel.Location = new System.Drawing.Point(23, 113);
            this.labelLevel.Name = "labelLevel";
            this.labelLevel.Size = new System.Drawing.Size(35, 27);
            this.labelLevel.TabIndex = 4;
            this.labelLevel.Text = "label5";
            this.labelLevel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelStartEdge
            // 
            this.labelStartEdge.AutoSize = true;
            this.labelStartEdge.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelStartEdge.Location = new System.Drawing.Point(23, 140);
            this.labelStartEdge.Name = "labelStartEdge";
            this.labelStartEdge.Size = new System.Drawing.Size(35, 27);
            this.labelStartEdge.TabIndex = 5;
            this.labelStartEdge.Text = "label6";
            this.labelStartEdge.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelAutoReady
            // 
            this.labelAutoReady.AutoSize = true;
            this.labelAutoReady.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelAutoReady.Location = new System.Drawing.Point(23, 167);
            this.labelAutoReady.Name = "labelAutoReady";
            this.labelAutoReady.Size = new System.Drawing.Size(35, 27);
            this.labelAutoReady.TabIndex = 6;
            this.labelAutoReady.Text = "label7";
            this.labelAutoReady.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelLevelUnit
            // 
            this.labelLevelUnit.AutoSize = true;
            this.labelLevelUnit.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelLevelUnit.Location = new System.Drawing.Point(413, 113);
            this.labelLevelUnit.Name = "labelLevelUnit";
            this.labelLevelUnit.Size = new System.Drawing.Size(35, 27);
            this.labelLevelUnit.TabIndex = 7;
            this.labelLevelUnit.Text = "label8";
            this.labelLevelUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // comboBoxTriggerMode
            // 
            this.comboBoxTriggerMode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxTriggerMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTriggerMode.FormattingEnabled = true;
            this.comboBoxTriggerMode.Location = new System.Drawing.Point(64, 8);
            this.comboBoxTriggerMode.Name = "comboBoxTriggerMode";
            this.comboBoxTriggerMode.Size = new System.Drawing.Size(343, 21);
            this.comboBoxTriggerMode.TabIndex = 5;
            this.comboBoxTriggerMode.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
            // 
            // comboBoxTriggerInput
            // 
            this.comboBoxTriggerInput.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxTriggerInput.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTriggerInput.FormattingEnabled = true;
            this.comboBoxTriggerInput.Location = new System.Drawing.Point(64, 89);
            this.comboBoxTriggerInput.Name = "comboBoxTriggerInput";
            this.comboBoxTriggerInput.Size = new System.Drawing.Size(343, 21);
            this.comboBoxTriggerInput.TabIndex = 9;
            this.comboBoxTriggerInput.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
            // 
            // comboBoxSlope
            // 
            this.comboBoxSlope.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxSlope.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSlope.FormattingEnabled = true;
            this.comboBoxSlope.Location = new System.Drawing.Point(64, 143);
            this.comboBoxSlope.Name = "comboBoxSlope";
            this.comboBoxSlope.Size = new System.Drawing.Size(343, 21);
            this.comboBoxSlope.TabIndex = 11;
            // 
            // comboBoxAutoReady
            // 
            this.comboBoxAutoReady.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxAutoReady.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAutoReady.FormattingEnabled = true;
            this.comboBoxAutoReady.Location = new System.Drawing.Point(64, 170);
            this.comboBoxAutoReady.Name = "comboBoxAutoReady";
            this.comboBoxAutoReady.Size = new System.Drawing.Size(343, 21);
            this.comboBoxAutoReady.TabIndex = 12;
            // 
            // textBoxDuration
            // 
            this.textBoxDuration.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxDuration.Location = new System.Drawing.Point(64, 35);
            this.textBoxDuration.Name = "textBoxDuration";
            this.textBoxDuration.Size = new System.Drawing.Size(343, 20);
            this.textBoxDuration.TabIndex = 6;
            this.textBoxDuration.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // textBoxPreTrigger
            // 
            this.textBoxPreTrigger.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxPreTrigger.Location = new System.Drawing.Point(64, 62);
            this.textBoxPreTrigger.Name = "textBoxPreTrigger";
            this.textBoxPreTrigger.Size = new System.Drawing.Size(343, 20);
            this.textBoxPreTrigger.TabIndex = 8;
            this.textBoxPreTrigger.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // textBoxLevel
            // 
            this.textBoxLevel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxLevel.Location = new System.Drawing.Point(64, 116);
            this.textBoxLevel.Name = "textBoxLevel";
            this.textBoxLevel.Size = new System.Drawing.Size(343, 20);
            this.textBoxLevel.TabIndex = 10;
            this.textBoxLevel.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // comboBoxDurationUnit
            // 
            this.comboBoxDurationUnit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxDurationUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDurationUnit.FormattingEnabled = true;
            this.comboBoxDurationUnit.Location = new System.Drawing.Point(413, 35);
            this.comboBoxDurationUnit.Name = "comboBoxDurationUnit";
            this.comboBoxDurationUnit.Size = new System.Drawing.Size(54, 21);
            this.comboBoxDurationUnit.TabIndex = 7;
            this.comboBoxDurationUnit.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
            // 
            // groupBoxMem
            // 
            this.groupBoxMem.AutoSize = true;
            this.groupBoxMem.Controls.Add(this.tableLayoutPanel14);
            this.groupBoxMem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxMem.Location = new System.Drawing.Point(505, 3);
            this.groupBoxMem.Name = "groupBoxMem";
            this.groupBoxMem.Size = new System.Drawing.Size(496, 448);
            this.groupBoxMem.TabIndex = 1;
            this.groupBoxMem.TabStop = false;
            this.groupBoxMem.Text = "groupBox1";
            // 
            // tableLayoutPanel14
            // 
            this.tableLayoutPanel14.AutoSize = true;
            this.tableLayoutPanel14.ColumnCount = 3;
            this.tableLayoutPanel14.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel14.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel14.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanel14.Controls.Add(this.comboBoxMemPoints, 1, 3);
            this.tableLayoutPanel14.Controls.Add(this.labelPoints, 0, 3);
            this.tableLayoutPanel14.Controls.Add(this.comboBoxFormat, 1, 0);
            this.tableLayoutPanel14.Controls.Add(this.comboBoxRecProp, 1, 1);
            this.tableLayoutPanel14.Controls.Add(this.labelFormat, 0, 0);
            this.tableLayoutPanel14.Controls.Add(this.labelRecProp, 0, 1);
            this.tableLayoutPanel14.Controls.Add(this.labelSaveRate, 0, 2);
            this.tableLayoutPanel14.Controls.Add(this.comboBoxSaveRateUnit, 2, 2);
            this.tableLayoutPanel14.Controls.Add(this.textBoxSaveRate, 1, 2);
            this.tableLayoutPanel14.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel14.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel14.Name = "tableLayoutPanel14";
            this.tableLayoutPanel14.Padding = new System.Windows.Forms.Padding(20, 5, 20, 5);
            this.tableLayoutPanel14.RowCount = 5;
            this.tableLayoutPanel14.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel14.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel14.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel14.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel14.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel14.Size = new System.Drawing.Size(490, 429);
            this.tableLayoutPanel14.TabIndex = 0;
            // 
            // comboBoxMemPoints
            // 
            this.comboBoxMemPoints.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxMemPoints.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMemPoints.FormattingEnabled = true;
            this.comboBoxMemPoints.Location = new System.Drawing.Point(70, 89);
            this.comboBoxMemPoints.Name = "comboBoxMemPoints";
            this.comboBoxMemPoints.Size = new System.Drawing.Size(337, 21);
            this.comboBoxMemPoints.TabIndex = 18;
            this.comboBoxMemPoints.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
            // 
            // labelPoints
            // 
            this.labelPoints.AutoSize = true;
            this.labelPoints.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelPoints.Location = new System.Drawing.Point(23, 86);
            this.labelPoints.Name = "labelPoints";
            this.labelPoints.Size = new System.Drawing.Size(41, 27);
            this.labelPoints.TabIndex = 17;
            this.labelPoints.Text = "label11";
            this.labelPoints.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // comboBoxFormat
            // 
            this.comboBoxFormat.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFormat.FormattingEnabled = true;
            this.comboBoxFormat.Location = new System.Drawing.Point(70, 8);
            this.comboBoxFormat.Name = "comboBoxFormat";
            this.comboBoxFormat.Size = new System.Drawing.Size(337, 21);
            this.comboBoxFormat.TabIndex = 13;
            this.comboBoxFormat.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
            // 
            // comboBoxRecProp
            // 
            this.comboBoxRecProp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxRecProp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRecProp.FormattingEnabled = true;
            this.comboBoxRecProp.Location = new System.Drawing.Point(70, 35);
            this.comboBoxRecProp.Name = "comboBoxRecProp";
            this.comboBoxRecProp.Size = new System.Drawing.Size(337, 21);
            this.comboBoxRecProp.TabIndex = 14;
            this.comboBoxRecProp.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
            // 
            // labelFormat
            // 
            this.labelFormat.AutoSize = true;
            this.labelFormat.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelFormat.Location = new System.Drawing.Point(23, 5);
            this.labelFormat.Name = "labelFormat";
            this.labelFormat.Size = new System.Drawing.Size(35, 27);
            this.labelFormat.TabIndex = 14;
            this.labelFormat.Text = "label9";
            this.labelFormat.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelRecProp
            // 
            this.labelRecProp.AutoSize = true;
            this.labelRecProp.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelRecProp.Location = new System.Drawing.Point(23, 32);
            this.labelRecProp.Name = "labelRecProp";
            this.labelRecProp.Size = new System.Drawing.Size(41, 27);
            this.labelRecProp.TabIndex = 15;
            this.labelRecProp.Text = "label10";
            this.labelRecProp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelSaveRate
            // 
            this.labelSaveRate.AutoSize = true;
            this.labelSaveRate.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelSaveRate.Location = new System.Drawing.Point(23, 59);
            this.labelSaveRate.Name = "labelSaveRate";
            this.labelSaveRate.Size = new System.Drawing.Size(41, 27);
            this.labelSaveRate.TabIndex = 16;
            this.labelSaveRate.Text = "label11";
            this.labelSaveRate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // comboBoxSaveRateUnit
            // 
            this.comboBoxSaveRateUnit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxSaveRateUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSaveRateUnit.FormattingEnabled = true;
            this.comboBoxSaveRateUnit.Location = new System.Drawing.Point(413, 62);
            this.comboBoxSaveRateUnit.Name = "comboBoxSaveRateUnit";
            this.comboBoxSaveRateUnit.Size = new System.Drawing.Size(54, 21);
            this.comboBoxSaveRateUnit.TabIndex = 16;
            this.comboBoxSaveRateUnit.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
            // 
            // textBoxSaveRate
            // 
            this.textBoxSaveRate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxSaveRate.Location = new System.Drawing.Point(70, 62);
            this.textBoxSaveRate.Name = "textBoxSaveRate";
            this.textBoxSaveRate.Size = new System.Drawing.Size(337, 20);
            this.textBoxSaveRate.TabIndex = 15;
            this.textBoxSaveRate.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // CtrlDevicePropSMERecordMemory
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.tableLayoutPanelSMERecMem);
            this.Name = "CtrlDevicePropSMERecordMemory";
            this.Size = new System.Drawing.Size(1004, 454);
            this.Load += new System.EventHandler(this.CtrlDevicePropSMERecordMemory_Load);
            this.tableLayoutPanelSMERecMem.ResumeLayout(false);
            this.tableLayoutPanelSMERecMem.PerformLayout();
            this.groupBoxRec.ResumeLayout(false);
            this.groupBoxRec.PerformLayout();
            this.tableLayoutPanel13.ResumeLayout(false);
            this.tableLayoutPanel13.PerformLayout();
            this.groupBoxMem.ResumeLayout(false);
            this.groupBoxMem.PerformLayout();
            this.tableLayoutPanel14.ResumeLayout(false);
            this.tableLayoutPanel14.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelSMERecMem;
        private System.Windows.Forms.GroupBox groupBoxRec;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel13;
        private System.Windows.Forms.Label labelTriggerMode;
        private System.Windows.Forms.Label labelDuration;
        private System.Windows.Forms.Label labelPreTrigger;
        private System.Windows.Forms.Label labelTriggerInput;
        private System.Windows.Forms.Label labelLevel;
        private System.Windows.Forms.Label labelStartEdge;
        private System.Windows.Forms.Label labelAutoReady;
        private System.Windows.Forms.Label labelLevelUnit;
        private System.Windows.Forms.ComboBox comboBoxTriggerMode;
        private System.Windows.Forms.ComboBox comboBoxTriggerInput;
        private System.Windows.Forms.ComboBox comboBoxSlope;
        private System.Windows.Forms.ComboBox comboBoxAutoReady;
        private System.Windows.Forms.TextBox textBoxDuration;
        private System.Windows.Forms.TextBox textBoxPreTrigger;
        private System.Windows.Forms.TextBox textBoxLevel;
        private System.Windows.Forms.ComboBox comboBoxDurationUnit;
        private System.Windows.Forms.GroupBox groupBoxMem;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel14;
        private System.Windows.Forms.ComboBox comboBoxMemPoints;
        private System.Windows.Forms.Label labelPoints;
        private System.Windows.Forms.ComboBox comboBoxFormat;
        private System.Windows.Forms.ComboBox comboBoxRecProp;
        private System.Windows.Forms.Label labelFormat;
        private System.Windows.Forms.Label labelRecProp;
        private System.Windows.Forms.Label labelSaveRate;
        private System.Windows.Forms.ComboBox comboBoxSaveRateUnit;
        private System.Windows.Forms.TextBox textBoxSaveRate;
    }
}
