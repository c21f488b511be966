namespace SensoWin.ViewClasses
{
    partial class CtrlLegend
    {
        private System.ComponentModel.IContainer components = null;
        private PrintableGrid grid;

        private void InitializeComponent()
        {
            this.grid = new PrintableGrid();
            this.SuspendLayout();
            // 
            // grid
            // 
            this.grid.AutoStretchColumnsToFitWidth = true;
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.Location = new System.Drawing.Point(0, 0);
            this.grid.Name = "grid";
            this.grid.OptimizeMode = SourceGrid.CellOptimizeMode.ForRows;
            this.grid.SelectionMode = SourceGrid.GridSelectionMode.Row;
            this.grid.Size = new System.Drawing.Size(247, 90);
            this.grid.TabIndex = 0;
            this.grid.TabStop = true;
            this.grid.ToolTipText = "";
            this.grid.VScrollPositionChanged += new SourceGrid.ScrollPositionChangedEventHandler(this.grid_VScrollPositionChanged);
            // 
            // CtrlLegend
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Controls.Add(this.grid);
            this.Name = "CtrlLegend";
            this.Size = new System.Drawing.Size(247, 90);
            this.Load += new System.EventHandler(this.CtrlLegendOnline_Load);
            this.SizeChanged += new System.EventHandler(this.CtrlLegend_SizeChanged);
            this.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.grid_MouseWheel);
            this.ResumeLayout(false);
        }
    }
}
