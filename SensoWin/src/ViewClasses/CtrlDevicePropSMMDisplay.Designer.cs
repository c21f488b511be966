namespace SensoWin.ViewClasses
{
    partial class CtrlDevicePropSMMDisplay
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

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBoxDisplay = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel10 = new System.Windows.Forms.TableLayoutPanel();
            this.comboBoxLine4 = new System.Windows.Forms.ComboBox();
            this.labelLine4 = new System.Windows.Forms.Label();
            this.comboBoxLine3 = new System.Windows.Forms.ComboBox();
            this.comboBoxLine2 = new System.Windows.Forms.ComboBox();
            this.comboBoxLine1 = new System.Windows.Forms.ComboBox();
            this.labelValue = new System.Windows.Forms.Label();
            this.labelLine1 = new System.Windows.Forms.Label();
            this.labelLine2 = new System.Windows.Forms.Label();
            this.labelLine3 = new System.Windows.Forms.Label();
            this.comboBoxValue = new System.Windows.Forms.ComboBox();
            this.groupBoxDisplay.SuspendLayout();
            this.tableLayoutPanel10.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxDisplay
            // 
            this.groupBoxDisplay.Controls.Add(this.tableLayoutPanel10);
            this.groupBoxDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxDisplay.Location = new System.Drawing.Point(0, 0);
            this.groupBoxDisplay.Name = "groupBoxDisplay";
            this.groupBoxDisplay.Size = new System.Drawing.Size(768, 454);
            this.groupBoxDisplay.TabIndex = 1;
            this.groupBoxDisplay.TabStop = false;
            this.groupBoxDisplay.Text = "groupBox1";
            // 
            // tableLayoutPanel10
            // 
            this.tableLayoutPanel10.ColumnCount = 3;
            this.tableLayoutPanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel10.Controls.Add(this.comboBoxLine4, 1, 4);
            this.tableLayoutPanel10.Controls.Add(this.labelLine4, 0, 4);
            this.tableLayoutPanel10.Controls.Add(this.comboBoxLine3, 1, 3);
            this.tableLayoutPanel10.Controls.Add(this.comboBoxLine2, 1, 2);
            this.tableLayoutPanel10.Controls.Add(this.comboBoxLine1, 1, 1);
            this.tableLayoutPanel10.Controls.Add(this.labelValue, 0, 0);
            this.tableLayoutPanel10.Controls.Add(this.labelLine1, 0, 1);
            this.tableLayoutPanel10.Controls.Add(this.labelLine2, 0, 2);
            this.tableLayoutPanel10.Controls.Add(this.labelLine3, 0, 3);
            this.tableLayoutPanel10.Controls.Add(this.comboBoxValue, 1, 0);
            this.tableLayoutPanel10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel10.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel10.Name = "tableLayoutPanel10";
            this.tableLayoutPanel10.Padding = new System.Windows.Forms.Padding(20, 5, 20, 5);
            this.tableLayoutPanel10.RowCount = 7;
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel10.Size = new System.Drawing.Size(762, 435);
            this.tableLayoutPanel10.TabIndex = 0;
            // 
            // comboBoxLine4
            // 
            this.comboBoxLine4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxLine4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLine4.FormattingEnabled = true;
            this.comboBoxLine4.Location = new System.Drawing.Point(64, 116);
            this.comboBoxLine4.Name = "comboBoxLine4";
            this.comboBoxLine4.Size = new System.Drawing.Size(334, 21);
            this.comboBoxLine4.TabIndex = 9;
            // 
            // labelLine4
            // 
            this.labelLine4.AutoSize = true;
            this.labelLine4.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelLine4.Location = new System.Drawing.Point(23, 113);
            this.labelLine4.Name = "labelLine4";
            this.labelLine4.Size = new System.Drawing.Size(35, 27);
            this.labelLine4.TabIndex = 8;
            this.labelLine4.Text = "label1";
            this.labelLine4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // comboBoxLine3
            // 
            this.comboBoxLine3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxLine3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLine3.FormattingEnabled = true;
            this.comboBoxLine3.Location = new System.Drawing.Point(64, 89);
            this.comboBoxLine3.Name = "comboBoxLine3";
            this.comboBoxLine3.Size = new System.Drawing.Size(334, 21);
            this.comboBoxLine3.TabIndex = 7;
            // 
            // comboBoxLine2
            // 
            this.comboBoxLine2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxLine2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLine2.FormattingEnabled = true;
            this.comboBoxLine2.Location = new System.Drawing.Point(64, 62);
            this.comboBoxLine2.Name = "comboBoxLine2";
            this.comboBoxLine2.Size = new System.Drawing.Size(334, 21);
            this.comboBoxLine2.TabIndex = 6;
            // 
            // comboBoxLine1
            // 
            this.comboBoxLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxLine1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLine1.FormattingEnabled = true;
            this.comboBoxLine1.Location = new System.Drawing.Point(64, 35);
            this.comboBoxLine1.Name = "comboBoxLine1";
            this.comboBoxLine1.Size = new System.Drawing.Size(334, 21);
            this.comboBoxLine1.TabIndex = 5;
            // 
            // labelValue
            // 
            this.labelValue.AutoSize = true;
            this.labelValue.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelValue.Location = new System.Drawing.Point(23, 5);
            this.labelValue.Name = "labelValue";
            this.labelValue.Size = new System.Drawing.Size(35, 27);
            this.labelValue.TabIndex = 0;
            this.labelValue.Text = "label1";
            this.labelValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelLine1
            // 
            this.labelLine1.AutoSize = true;
            this.labelLine1.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelLine1.Location = new System.Drawing.Point(23, 32);
            this.labelLine1.Name = "labelLine1";
            this.labelLine1.Size = new System.Drawing.Size(35, 27);
            this.labelLine1.TabIndex = 1;
            this.labelLine1.Text = "label1";
            this.labelLine1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelLine2
            // 
            this.labelLine2.AutoSize = true;
            this.labelLine2.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelLine2.Location = new System.Drawing.Point(23, 59);
            this.labelLine2.Name = "labelLine2";
            this.labelLine2.Size = new System.Drawing.Size(35, 27);
            this.labelLine2.TabIndex = 2;
            this.labelLine2.Text = "label1";
            this.labelLine2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelLine3
            // 
            this.labelLine3.AutoSize = true;
            this.labelLine3.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelLine3.Location = new System.Drawing.Point(23, 86);
            this.labelLine3.Name = "labelLine3";
            this.labelLine3.Size = new System.Drawing.Size(35, 27);
            this.labelLine3.TabIndex = 3;
            this.labelLine3.Text = "label1";
            this.labelLine3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // comboBoxValue
            // 
            this.comboBoxValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxValue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxValue.FormattingEnabled = true;
            this.comboBoxValue.Location = new System.Drawing.Point(64, 8);
            this.comboBoxValue.Name = "comboBoxValue";
            this.comboBoxValue.Size = new System.Drawing.Size(334, 21);
            this.comboBoxValue.TabIndex = 4;
            // 
            // CtrlDevicePropSMMDisplay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.groupBoxDisplay);
            this.Name = "CtrlDevicePropSMMDisplay";
            this.Size = new System.Drawing.Size(768, 454);
            this.Load += new System.EventHandler(this.CtrlDevicePropSMMDisplay_Load);
            this.groupBoxDisplay.ResumeLayout(false);
            this.tableLayoutPanel10.ResumeLayout(false);
            this.tableLayoutPanel10.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxDisplay;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel10;
        private System.Windows.Forms.ComboBox comboBoxLine4;
        private System.Windows.Forms.Label labelLine4;
        private System.Windows.Forms.ComboBox comboBoxLine3;
        private System.Windows.Forms.ComboBox comboBoxLine2;
        private System.Windows.Forms.ComboBox comboBoxLine1;
        private System.Windows.Forms.Label labelValue;
        private System.Windows.Forms.Label labelLine1;
        private System.Windows.Forms.Label labelLine2;
        private System.Windows.Forms.Label labelLine3;
        private System.Windows.Forms.ComboBox comboBoxValue;
    }
}
