namespace SensoWin.ViewClasses
{
    partial class CtrlRec
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            m_measurement = null;
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.buttonRec = new System.Windows.Forms.Button();
            this.labelRecEnter = new System.Windows.Forms.Label();
            this.labelRec = new System.Windows.Forms.Label();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.labelRecEnter, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.buttonRec, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.labelRec, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(148, 92);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // buttonRec
            // 
            this.buttonRec.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonRec.AutoSize = true;
            this.buttonRec.Location = new System.Drawing.Point(36, 33);
            this.buttonRec.Name = "buttonRec";
            this.buttonRec.Size = new System.Drawing.Size(75, 23);
            this.buttonRec.TabIndex = 0;
            this.buttonRec.Text = "button1";
            this.buttonRec.UseVisualStyleBackColor = true;
            this.buttonRec.Click += new System.EventHandler(this.buttonRec_Click);
            // 
            // labelRecEnter
            // 
            this.labelRecEnter.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelRecEnter.AutoSize = true;
            this.labelRecEnter.Location = new System.Drawing.Point(56, 71);
            this.labelRecEnter.Name = "labelRecEnter";
            this.labelRecEnter.Size = new System.Drawing.Size(35, 13);
            this.labelRecEnter.TabIndex = 1;
            this.labelRecEnter.Text = "label1";
            // 
            // labelRec
            // 
            this.labelRec.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelRec.BackColor = System.Drawing.Color.GreenYellow;
            this.labelRec.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelRec.Location = new System.Drawing.Point(46, 2);
            this.labelRec.Name = "labelRec";
            this.labelRec.Size = new System.Drawing.Size(55, 23);
            this.labelRec.TabIndex = 1;
            this.labelRec.Text = "label1";
            // 
            // CtrlRec
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "CtrlRec";
            this.Size = new System.Drawing.Size(148, 92);
            this.Load += new System.EventHandler(this.CtrlRec_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CtrlRec_KeyDown);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Button buttonRec;
        private System.Windows.Forms.Label labelRec;
        private System.Windows.Forms.Label labelRecEnter;
    }
}
