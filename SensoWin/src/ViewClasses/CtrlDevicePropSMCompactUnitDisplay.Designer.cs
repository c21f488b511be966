namespace SensoWin.ViewClasses {
public partial class CtrlDevicePropSMCompactUnitDisplay {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gel√∂scht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode f√ºr die Designerunterst√ºtzung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor ge√§ndert werden.
        /// </summary>
        private void InitializeComponent() {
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

        #endregion


        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel9;
        private System.Windows.Forms.GroupBox groupBoxUnit;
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
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel11;
				private System.Windows.Forms.ComboBox comboBoxLine6;
				private System.Windows.Forms.ComboBox comboBoxLine5;
				private System.Windows.Forms.Label labelLine6;
				private System.Windows.Forms.Label labelLine5;
				private System.Windows.Forms.ComboBox comboBoxLine4;
				private System.Windows.Forms.ComboBox comboBoxLine3;
				private System.Windows.Forms.ComboBox comboBoxLine2;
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
    }
}
