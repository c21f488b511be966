namespace SensoWin.ViewClasses
{
	partial class CtrlDevicePropSMCompactMemory
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.tableLayoutPanelSMCMem = new System.Windows.Forms.TableLayoutPanel();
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
            this.tableLayoutPanelSMCMem.SuspendLayout();
            this.groupBoxMem.SuspendLayout();
            this.tableLayoutPanel14.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelSMCMem
            // 
            this.tableLayoutPanelSMCMem.AutoScroll = true;
            this.tableLayoutPanelSMCMem.ColumnCount = 2;
            this.tableLayoutPanelSMCMem.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelSMCMem.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelSMCMem.Controls.Add(this.groupBoxMem, 0, 0);
            this.tableLayoutPanelSMCMem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelSMCMem.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelSMCMem.Name = "tableLayoutPanelSMCMem";
            this.tableLayoutPanelSMCMem.RowCount = 1;
            this.tableLayoutPanelSMCMem.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelSMCMem.Size = new System.Drawing.Size(768, 454);
            this.tableLayoutPanelSMCMem.TabIndex = 1;
            // 
            // groupBoxMem
            // 
            this.groupBoxMem.AutoSize = true;
            this.groupBoxMem.Controls.Add(this.tableLayoutPanel14);
            this.groupBoxMem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxMem.Location = new System.Drawing.Point(3, 3);
            this.groupBoxMem.Name = "groupBoxMem";
            this.groupBoxMem.Size = new System.Drawing.Size(378, 448);
            this.groupBoxMem.TabIndex = 2;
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
            this.tableLayoutPanel14.Size = new System.Drawing.Size(372, 429);
            this.tableLayoutPanel14.TabIndex = 0;
            // 
            // comboBoxMemPoints
            // 
            this.comboBoxMemPoints.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxMemPoints.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMemPoints.FormattingEnabled = true;
            this.comboBoxMemPoints.Location = new System.Drawing.Point(70, 89);
            this.comboBoxMemPoints.Name = "comboBoxMemPoints";
            this.comboBoxMemPoints.Size = new System.Drawing.Size(219, 21);
            this.comboBoxMemPoints.TabIndex = 18;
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
            this.comboBoxFormat.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFormat.FormattingEnabled = true;
            this.comboBoxFormat.Location = new System.Drawing.Point(70, 8);
            this.comboBoxFormat.Name = "comboBoxFormat";
            this.comboBoxFormat.Size = new System.Drawing.Size(219, 21);
            this.comboBoxFormat.TabIndex = 13;
            // 
            // comboBoxRecProp
            // 
            this.comboBoxRecProp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxRecProp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRecProp.FormattingEnabled = true;
            this.comboBoxRecProp.Location = new System.Drawing.Point(70, 35);
            this.comboBoxRecProp.Name = "comboBoxRecProp";
            this.comboBoxRecProp.Size = new System.Drawing.Size(219, 21);
            this.comboBoxRecProp.TabIndex = 14;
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
            this.comboBoxSaveRateUnit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxSaveRateUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSaveRateUnit.FormattingEnabled = true;
            this.comboBoxSaveRateUnit.Location = new System.Drawing.Point(295, 62);
            this.comboBoxSaveRateUnit.Name = "comboBoxSaveRateUnit";
            this.comboBoxSaveRateUnit.Size = new System.Drawing.Size(54, 21);
            this.comboBoxSaveRateUnit.TabIndex = 16;
            // 
            // textBoxSaveRate
            // 
            this.textBoxSaveRate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxSaveRate.Location = new System.Drawing.Point(70, 62);
            this.textBoxSaveRate.Name = "textBoxSaveRate";
            this.textBoxSaveRate.Size = new System.Drawing.Size(219, 20);
            this.textBoxSaveRate.TabIndex = 15;
            // 
            // CtrlDevicePropSMCompactMemory
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.tableLayoutPanelSMCMem);
            this.Name = "CtrlDevicePropSMCMemory";
            this.Size = new System.Drawing.Size(768, 454);
            this.Load += new System.EventHandler(this.CtrlDevicePropSMCMemory_Load);
            this.tableLayoutPanelSMCMem.ResumeLayout(false);
            this.tableLayoutPanelSMCMem.PerformLayout();
            this.groupBoxMem.ResumeLayout(false);
            this.groupBoxMem.PerformLayout();
            this.tableLayoutPanel14.ResumeLayout(false);
            this.tableLayoutPanel14.PerformLayout();
            this.ResumeLayout(false);

		}

		#endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelSMCMem;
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
