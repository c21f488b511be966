namespace SensoWin.ViewClasses
{
  partial class CtrlDevicePropSMCRecord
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
      this.groupBoxSMCRec = new System.Windows.Forms.GroupBox();
      this.tableLayoutPanelSMCRec = new System.Windows.Forms.TableLayoutPanel();
      this.groupBoxSMCRec.SuspendLayout();
      this.SuspendLayout();
      // 
      // groupBoxSMCRec
      // 
      this.groupBoxSMCRec.Controls.Add(this.tableLayoutPanelSMCRec);
      this.groupBoxSMCRec.Dock = System.Windows.Forms.DockStyle.Fill;
      this.groupBoxSMCRec.Location = new System.Drawing.Point(0, 0);
      this.groupBoxSMCRec.Name = "groupBoxSMPRec";
      this.groupBoxSMCRec.Size = new System.Drawing.Size(768, 454);
      this.groupBoxSMCRec.TabIndex = 1;
      this.groupBoxSMCRec.TabStop = false;
      this.groupBoxSMCRec.Text = "groupBox2";
      // 
      // tableLayoutPanelSMCRec
      // 
      this.tableLayoutPanelSMCRec.ColumnCount = 1;
      this.tableLayoutPanelSMCRec.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.tableLayoutPanelSMCRec.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableLayoutPanelSMCRec.Location = new System.Drawing.Point(3, 16);
      this.tableLayoutPanelSMCRec.Name = "tableLayoutPanelSMPRec";
      this.tableLayoutPanelSMCRec.Padding = new System.Windows.Forms.Padding(20, 5, 20, 5);
      this.tableLayoutPanelSMCRec.RowCount = 1;
      this.tableLayoutPanelSMCRec.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.tableLayoutPanelSMCRec.Size = new System.Drawing.Size(762, 435);
      this.tableLayoutPanelSMCRec.TabIndex = 0;
      // 
      // CtrlDevicePropSMCRecord
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.AutoSize = true;
      this.Controls.Add(this.groupBoxSMCRec);
      this.Name = "CtrlDevicePropSMCRecord";
      this.Size = new System.Drawing.Size(768, 454);
      this.groupBoxSMCRec.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    private System.Windows.Forms.GroupBox groupBoxSMCRec;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelSMCRec;
  }
}
