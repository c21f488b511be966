namespace SensoWin.ViewClasses
{
  partial class CtrlDevicePropSMPRecord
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
      this.groupBoxSMPRec = new System.Windows.Forms.GroupBox();
      this.tableLayoutPanelSMPRec = new System.Windows.Forms.TableLayoutPanel();
      this.groupBoxSMPRec.SuspendLayout();
      this.SuspendLayout();
      // 
      // groupBoxSMPRec
      // 
      this.groupBoxSMPRec.Controls.Add(this.tableLayoutPanelSMPRec);
      this.groupBoxSMPRec.Dock = System.Windows.Forms.DockStyle.Fill;
      this.groupBoxSMPRec.Location = new System.Drawing.Point(0, 0);
      this.groupBoxSMPRec.Name = "groupBoxSMPRec";
      this.groupBoxSMPRec.Size = new System.Drawing.Size(768, 454);
      this.groupBoxSMPRec.TabIndex = 1;
      this.groupBoxSMPRec.TabStop = false;
      this.groupBoxSMPRec.Text = "groupBox2";
      // 
      // tableLayoutPanelSMPRec
      // 
      this.tableLayoutPanelSMPRec.ColumnCount = 1;
      this.tableLayoutPanelSMPRec.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.tableLayoutPanelSMPRec.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableLayoutPanelSMPRec.Location = new System.Drawing.Point(3, 16);
      this.tableLayoutPanelSMPRec.Name = "tableLayoutPanelSMPRec";
      this.tableLayoutPanelSMPRec.Padding = new System.Windows.Forms.Padding(20, 5, 20, 5);
      this.tableLayoutPanelSMPRec.RowCount = 1;
      this.tableLayoutPanelSMPRec.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.tableLayoutPanelSMPRec.Size = new System.Drawing.Size(762, 435);
      this.tableLayoutPanelSMPRec.TabIndex = 0;
      // 
      // CtrlDevicePropSMPRecord
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.AutoSize = true;
      this.Controls.Add(this.groupBoxSMPRec);
      this.Name = "CtrlDevicePropSMPRecord";
      this.Size = new System.Drawing.Size(768, 454);
      this.groupBoxSMPRec.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    private System.Windows.Forms.GroupBox groupBoxSMPRec;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelSMPRec;
  }
}
