namespace SensoWin.ViewClasses
{
    partial class CtrlValueView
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
            this.flowLayoutPanelValues = new System.Windows.Forms.FlowLayoutPanel();
            this.SuspendLayout();
            // 
            // flowLayoutPanelValues
            // 
            this.flowLayoutPanelValues.AutoScroll = true;
            this.flowLayoutPanelValues.BackColor = System.Drawing.SystemColors.Control;
            this.flowLayoutPanelValues.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanelValues.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanelValues.Name = "flowLayoutPanelValues";
            this.flowLayoutPanelValues.Size = new System.Drawing.Size(613, 304);
            this.flowLayoutPanelValues.TabIndex = 0;
            // 
            // CtrlValueView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.flowLayoutPanelValues);
            this.Name = "CtrlValueView";
            this.Size = new System.Drawing.Size(613, 304);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelValues;
    }
}
