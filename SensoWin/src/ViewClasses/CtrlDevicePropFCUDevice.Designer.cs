namespace SensoWin.ViewClasses
{
    partial class CtrlDevicePropFCUDevice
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

        private void InitializeComponent()
        {
            this.tableLayoutPanel9 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxCalibration = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel10 = new System.Windows.Forms.TableLayoutPanel();
            this.labelToUnit = new System.Windows.Forms.Label();
            this.labelFromUnit = new System.Windows.Forms.Label();
            this.comboBoxTo = new System.Windows.Forms.ComboBox();
            this.labelFactor = new System.Windows.Forms.Label();
            this.labelFrom = new System.Windows.Forms.Label();
            this.labelTo = new System.Windows.Forms.Label();
            this.comboBoxFactorUnit = new System.Windows.Forms.ComboBox();
            this.textBoxFactor = new System.Windows.Forms.TextBox();
            this.textBoxFrom = new System.Windows.Forms.TextBox();
            this.groupBoxDevice = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel11 = new System.Windows.Forms.TableLayoutPanel();
            this.comboBoxDeviceType = new System.Windows.Forms.ComboBox();
            this.labelDeviceType = new System.Windows.Forms.Label();
            this.tableLayoutPanel9.SuspendLayout();
            this.groupBoxCalibration.SuspendLayout();
            this.tableLayoutPanel10.SuspendLayout();
            this.groupBoxDevice.SuspendLayout();
            this.tableLayoutPanel11.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel9
            // 
            this.tableLayoutPanel9.AutoSize = true;
            this.tableLayoutPanel9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.tableLayoutPanel9.ColumnCount = 2;
            this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel9.Controls.Add(this.groupBoxCalibration, 0, 0);
            this.tableLayoutPanel9.Controls.Add(this.groupBoxDevice, 0, 0);
            this.tableLayoutPanel9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel9.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel9.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel9.Name = "tableLayoutPanel9";
            this.tableLayoutPanel9.RowCount = 1;
            this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel9.Size = new System.Drawing.Size(768, 454);
            this.tableLayoutPanel9.TabIndex = 1;
            // 
            // groupBoxCalibration
            // 
            this.groupBoxCalibration.Controls.Add(this.tableLayoutPanel10);
            this.groupBoxCalibration.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxCalibration.Location = new System.Drawing.Point(387, 3);
            this.groupBoxCalibration.Name = "groupBoxCalibration";
            this.groupBoxCalibration.Size = new System.Drawing.Size(378, 448);
            this.groupBoxCalibration.TabIndex = 0;
            this.groupBoxCalibration.TabStop = false;
            this.groupBoxCalibration.Text = "groupBox1";
            // 
            // tableLayoutPanel10
            // 
            this.tableLayoutPanel10.ColumnCount = 3;
            this.tableLayoutPanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel10.Controls.Add(this.labelToUnit, 2, 2);
            this.tableLayoutPanel10.Controls.Add(this.labelFromUnit, 2, 1);
            this.tableLayoutPanel10.Controls.Add(this.comboBoxTo, 1, 2);
            this.tableLayoutPanel10.Controls.Add(this.labelFactor, 0, 0);
            this.tableLayoutPanel10.Controls.Add(this.labelFrom, 0, 1);
            this.tableLayoutPanel10.Controls.Add(this.labelTo, 0, 2);
            this.tableLayoutPanel10.Controls.Add(this.comboBoxFactorUnit, 2, 0);
            this.tableLayoutPanel10.Controls.Add(this.textBoxFactor, 1, 0);
            this.tableLayoutPanel10.Controls.Add(this.textBoxFrom, 1, 1);
            this.tableLayoutPanel10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel10.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel10.Name = "tableLayoutPanel10";
            this.tableLayoutPanel10.Padding = new System.Windows.Forms.Padding(20, 5, 20, 5);
            this.tableLayoutPanel10.RowCount = 4;
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel10.Size = new System.Drawing.Size(372, 429);
            this.tableLayoutPanel10.TabIndex = 0;
            // 
            // labelToUnit
            // 
            this.labelToUnit.AutoSize = true;
            this.labelToUnit.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelToUnit.Location = new System.Drawing.Point(209, 59);
            this.labelToUnit.Name = "labelToUnit";
            this.labelToUnit.Size = new System.Drawing.Size(35, 27);
            this.labelToUnit.TabIndex = 13;
            this.labelToUnit.Text = "label1";
            this.labelToUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelFromUnit
            // 
            this.labelFromUnit.AutoSize = true;
            this.labelFromUnit.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelFromUnit.Location = new System.Drawing.Point(209, 32);
            this.labelFromUnit.Name = "labelFromUnit";
            this.labelFromUnit.Size = new System.Drawing.Size(71, 27);
            this.labelFromUnit.TabIndex = 12;
            this.labelFromUnit.Text = "labelFromUnit";
            this.labelFromUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // comboBoxTo
            // 
            this.comboBoxTo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxTo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTo.FormattingEnabled = true;
            this.comboBoxTo.Location = new System.Drawing.Point(64, 62);
            this.comboBoxTo.Name = "comboBoxTo";
            this.comboBoxTo.Size = new System.Drawing.Size(139, 21);
            this.comboBoxTo.TabIndex = 6;
            // 
            // labelFactor
            // 
            this.labelFactor.AutoSize = true;
            this.labelFactor.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelFactor.Location = new System.Drawing.Point(23, 5);
            this.labelFactor.Name = "labelFactor";
            this.labelFactor.Size = new System.Drawing.Size(35, 27);
            this.labelFactor.TabIndex = 0;
            this.labelFactor.Text = "label1";
            this.labelFactor.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelFrom
            // 
            this.labelFrom.AutoSize = true;
            this.labelFrom.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelFrom.Location = new System.Drawing.Point(23, 32);
            this.labelFrom.Name = "labelFrom";
            this.labelFrom.Size = new System.Drawing.Size(35, 27);
            this.labelFrom.TabIndex = 1;
            this.labelFrom.Text = "label1";
            this.labelFrom.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelTo
            // 
            this.labelTo.AutoSize = true;
            this.labelTo.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelTo.Location = new System.Drawing.Point(23, 59);
            this.labelTo.Name = "labelTo";
            this.labelTo.Size = new System.Drawing.Size(35, 27);
            this.labelTo.TabIndex = 2;
            this.labelTo.Text = "label1";
            this.labelTo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // comboBoxFactorUnit
            // 
            this.comboBoxFactorUnit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxFactorUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFactorUnit.FormattingEnabled = true;
            this.comboBoxFactorUnit.Location = new System.Drawing.Point(209, 8);
            this.comboBoxFactorUnit.Name = "comboBoxFactorUnit";
            this.comboBoxFactorUnit.Size = new System.Drawing.Size(140, 21);
            this.comboBoxFactorUnit.TabIndex = 4;
            this.comboBoxFactorUnit.SelectedIndexChanged += new System.EventHandler(this.comboBoxFactorUnit_SelectedIndexChanged);
            // 
            // textBoxFactor
            // 
            this.textBoxFactor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxFactor.Location = new System.Drawing.Point(64, 8);
            this.textBoxFactor.Name = "textBoxFactor";
            this.textBoxFactor.Size = new System.Drawing.Size(139, 20);
            this.textBoxFactor.TabIndex = 11;
            this.textBoxFactor.TextChanged += new System.EventHandler(this.textBoxFactor_TextChanged);
            // 
            // textBoxFrom
            // 
            this.textBoxFrom.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxFrom.Location = new System.Drawing.Point(64, 35);
            this.textBoxFrom.Name = "textBoxFrom";
            this.textBoxFrom.ReadOnly = true;
            this.textBoxFrom.Size = new System.Drawing.Size(139, 20);
            this.textBoxFrom.TabIndex = 11;
            this.textBoxFrom.Text = "0";
            // 
            // groupBoxDevice
            // 
            this.groupBoxDevice.Controls.Add(this.tableLayoutPanel11);
            this.groupBoxDevice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxDevice.Location = new System.Drawing.Point(3, 3);
            this.groupBoxDevice.Name = "groupBoxDevice";
            this.groupBoxDevice.Size = new System.Drawing.Size(378, 448);
            this.groupBoxDevice.TabIndex = 1;
            this.groupBoxDevice.TabStop = false;
            this.groupBoxDevice.Text = "groupBox1";
            // 
            // tableLayoutPanel11
            // 
            this.tableLayoutPanel11.ColumnCount = 2;
            this.tableLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel11.Controls.Add(this.comboBoxDeviceType, 1, 0);
            this.tableLayoutPanel11.Controls.Add(this.labelDeviceType, 0, 0);
            this.tableLayoutPanel11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel11.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel11.Name = "tableLayoutPanel11";
            this.tableLayoutPanel11.Padding = new System.Windows.Forms.Padding(20, 5, 20, 5);
            this.tableLayoutPanel11.RowCount = 2;
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel11.Size = new System.Drawing.Size(372, 429);
            this.tableLayoutPanel11.TabIndex = 1;
            // 
            // comboBoxDeviceType
            // 
            this.comboBoxDeviceType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxDeviceType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDeviceType.FormattingEnabled = true;
            this.comboBoxDeviceType.Location = new System.Drawing.Point(64, 8);
            this.comboBoxDeviceType.Name = "comboBoxDeviceType";
            this.comboBoxDeviceType.Size = new System.Drawing.Size(285, 21);
            this.comboBoxDeviceType.TabIndex = 5;
            this.comboBoxDeviceType.SelectedIndexChanged += new System.EventHandler(this.comboBoxDeviceType_SelectedIndexChanged);
            // 
            // labelDeviceType
            // 
            this.labelDeviceType.AutoSize = true;
            this.labelDeviceType.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelDeviceType.Location = new System.Drawing.Point(23, 5);
            this.labelDeviceType.Name = "labelDeviceType";
            this.labelDeviceType.Size = new System.Drawing.Size(35, 27);
            this.labelDeviceType.TabIndex = 0;
            this.labelDeviceType.Text = "label1";
            this.labelDeviceType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CtrlDevicePropFCUDevice
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.tableLayoutPanel9);
            this.Name = "CtrlDevicePropFCUDevice";
            this.Size = new System.Drawing.Size(768, 454);
            this.Load += new System.EventHandler(this.CtrlCtrlDevicePropFCUDevice_Load);
            this.tableLayoutPanel9.ResumeLayout(false);
            this.groupBoxCalibration.ResumeLayout(false);
            this.tableLayoutPanel10.ResumeLayout(false);
            this.tableLayoutPanel10.PerformLayout();
            this.groupBoxDevice.ResumeLayout(false);
            this.tableLayoutPanel11.ResumeLayout(false);
            this.tableLayoutPanel11.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel9;
        private System.Windows.Forms.GroupBox groupBoxCalibration;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel10;
        private System.Windows.Forms.ComboBox comboBoxTo;
        private System.Windows.Forms.Label labelFactor;
        private System.Windows.Forms.Label labelFrom;
        private System.Windows.Forms.Label labelTo;
        private System.Windows.Forms.ComboBox comboBoxFactorUnit;
        private System.Windows.Forms.GroupBox groupBoxDevice;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel11;
        private System.Windows.Forms.ComboBox comboBoxDeviceType;
        private System.Windows.Forms.Label labelDeviceType;
        private System.Windows.Forms.TextBox textBoxFactor;
        private System.Windows.Forms.TextBox textBoxFrom;
        private System.Windows.Forms.Label labelToUnit;
        private System.Windows.Forms.Label labelFromUnit;
    }
}
