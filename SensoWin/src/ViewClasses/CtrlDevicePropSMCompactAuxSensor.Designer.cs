namespace SensoWin.ViewClasses
{
	partial class CtrlDevicePropSMCompactAuxSensor
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.tableLayoutPanel15 = new System.Windows.Forms.TableLayoutPanel();
			this.groupBoxOutput = new System.Windows.Forms.GroupBox();
			this.tableLayoutPanelOutputSensor = new System.Windows.Forms.TableLayoutPanel();
			this.groupBoxInput = new System.Windows.Forms.GroupBox();
			this.tableLayoutPanelInputSensor = new System.Windows.Forms.TableLayoutPanel();
			this.panelImage = new System.Windows.Forms.Panel();
			this.tableLayoutPanel15.SuspendLayout();
			this.groupBoxOutput.SuspendLayout();
			this.groupBoxInput.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel15
			// 
			this.tableLayoutPanel15.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
			this.tableLayoutPanel15.ColumnCount = 2;
			this.tableLayoutPanel15.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel15.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel15.Controls.Add(this.groupBoxOutput, 1, 0);
			this.tableLayoutPanel15.Controls.Add(this.groupBoxInput, 0, 0);
			this.tableLayoutPanel15.Controls.Add(this.panelImage, 0, 1);
			this.tableLayoutPanel15.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel15.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel15.Name = "tableLayoutPanel15";
			this.tableLayoutPanel15.RowCount = 2;
			this.tableLayoutPanel15.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel15.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 120F));
			this.tableLayoutPanel15.Size = new System.Drawing.Size(600, 454);
			this.tableLayoutPanel15.TabIndex = 1;
			// 
			// groupBoxOutput
			// 
			this.groupBoxOutput.Controls.Add(this.tableLayoutPanelOutputSensor);
			this.groupBoxOutput.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxOutput.Location = new System.Drawing.Point(303, 3);
			this.groupBoxOutput.Name = "groupBoxOutput";
			this.groupBoxOutput.Size = new System.Drawing.Size(294, 328);
			this.groupBoxOutput.TabIndex = 1;
			this.groupBoxOutput.TabStop = false;
			this.groupBoxOutput.Text = "groupBox1";
			// 
			// tableLayoutPanelOutputSensor
			// 
			this.tableLayoutPanelOutputSensor.AutoScroll = true;
			this.tableLayoutPanelOutputSensor.AutoSize = true;
			this.tableLayoutPanelOutputSensor.ColumnCount = 4;
			this.tableLayoutPanelOutputSensor.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelOutputSensor.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35F));
			this.tableLayoutPanelOutputSensor.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35F));
			this.tableLayoutPanelOutputSensor.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
			this.tableLayoutPanelOutputSensor.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelOutputSensor.Location = new System.Drawing.Point(3, 16);
			this.tableLayoutPanelOutputSensor.Name = "tableLayoutPanelOutputSensor";
			this.tableLayoutPanelOutputSensor.Padding = new System.Windows.Forms.Padding(20, 5, 20, 5);
			this.tableLayoutPanelOutputSensor.RowCount = 1;
			this.tableLayoutPanelOutputSensor.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 299F));
			this.tableLayoutPanelOutputSensor.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 299F));
			this.tableLayoutPanelOutputSensor.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 299F));
			this.tableLayoutPanelOutputSensor.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 299F));
			this.tableLayoutPanelOutputSensor.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 299F));
			this.tableLayoutPanelOutputSensor.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 299F));
			this.tableLayoutPanelOutputSensor.Size = new System.Drawing.Size(288, 309);
			this.tableLayoutPanelOutputSensor.TabIndex = 1;
			// 
			// groupBoxInput
			// 
			this.groupBoxInput.Controls.Add(this.tableLayoutPanelInputSensor);
			this.groupBoxInput.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxInput.Location = new System.Drawing.Point(3, 3);
			this.groupBoxInput.Name = "groupBoxInput";
			this.groupBoxInput.Size = new System.Drawing.Size(294, 328);
			this.groupBoxInput.TabIndex = 0;
			this.groupBoxInput.TabStop = false;
			this.groupBoxInput.Text = "groupBox1";
			// 
			// tableLayoutPanelInputSensor
			// 
			this.tableLayoutPanelInputSensor.AutoScroll = true;
			this.tableLayoutPanelInputSensor.AutoSize = true;
			this.tableLayoutPanelInputSensor.ColumnCount = 4;
			this.tableLayoutPanelInputSensor.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelInputSensor.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35F));
			this.tableLayoutPanelInputSensor.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35F));
			this.tableLayoutPanelInputSensor.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
			this.tableLayoutPanelInputSensor.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelInputSensor.Location = new System.Drawing.Point(3, 16);
			this.tableLayoutPanelInputSensor.Name = "tableLayoutPanelInputSensor";
			this.tableLayoutPanelInputSensor.Padding = new System.Windows.Forms.Padding(20, 5, 20, 5);
			this.tableLayoutPanelInputSensor.RowCount = 1;
			this.tableLayoutPanelInputSensor.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 299F));
			this.tableLayoutPanelInputSensor.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 299F));
			this.tableLayoutPanelInputSensor.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 299F));
			this.tableLayoutPanelInputSensor.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 299F));
			this.tableLayoutPanelInputSensor.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 299F));
			this.tableLayoutPanelInputSensor.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 299F));
			this.tableLayoutPanelInputSensor.Size = new System.Drawing.Size(288, 309);
			this.tableLayoutPanelInputSensor.TabIndex = 0;
			// 
			// panelImage
			// 
			this.panelImage.BackgroundImage = global::SensoWin.Properties.Resources.SCP_Mini_DIN;
			this.panelImage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			this.tableLayoutPanel15.SetColumnSpan(this.panelImage, 2);
			this.panelImage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelImage.Location = new System.Drawing.Point(3, 337);
			this.panelImage.Name = "panelImage";
			this.panelImage.Size = new System.Drawing.Size(594, 114);
			this.panelImage.TabIndex = 2;
			// 
			// CtrlDevicePropSMCompactAuxSensor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanel15);
			this.Name = "CtrlDevicePropSMMAuxSensor";
			this.Size = new System.Drawing.Size(600, 454);
			this.Load += new System.EventHandler(this.CtrlDevicePropSMCAuxSensor_Load);
			this.tableLayoutPanel15.ResumeLayout(false);
			this.groupBoxOutput.ResumeLayout(false);
			this.groupBoxOutput.PerformLayout();
			this.groupBoxInput.ResumeLayout(false);
			this.groupBoxInput.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel15;
		private System.Windows.Forms.GroupBox groupBoxOutput;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelOutputSensor;
		private System.Windows.Forms.GroupBox groupBoxInput;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelInputSensor;
		private System.Windows.Forms.Panel panelImage;
	}
}
