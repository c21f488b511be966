namespace SensoWin.ViewClasses
{
    partial class CtrlChannelDigitalBarGraphView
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
            this.labelUnitValue = new System.Windows.Forms.Label();
            this.panelColor = new System.Windows.Forms.Panel();
            this.labelChannelNr = new System.Windows.Forms.Label();
            this.labelPercent1 = new System.Windows.Forms.Label();
            this.labelPercent2 = new System.Windows.Forms.Label();
            this.labelPercent3 = new System.Windows.Forms.Label();
            this.labelPercent4 = new System.Windows.Forms.Label();
            this.labelPercent5 = new System.Windows.Forms.Label();
            this.labelPercent6 = new System.Windows.Forms.Label();
            this.labelACT = new System.Windows.Forms.Label();
            this.labelChannel = new System.Windows.Forms.Label();
            this.pictureBoxBlob = new System.Windows.Forms.PictureBox();
            this.progressBarValue = new SensoWin.ViewClasses.ExtendedControls.ProgressBar();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBlob)).BeginInit();
            this.SuspendLayout();
            // 
            // labelUnitValue
            // 
            this.labelUnitValue.BackColor = System.Drawing.Color.Black;
            this.labelUnitValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelUnitValue.ForeColor = System.Drawing.Color.LightGreen;
            this.labelUnitValue.Location = new System.Drawing.Point(67, 19);
            this.labelUnitValue.Name = "labelUnitValue";
            this.labelUnitValue.Size = new System.Drawing.Size(59, 24);
            this.labelUnitValue.TabIndex = 1;
            this.labelUnitValue.Text = "123";
            this.labelUnitValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panelColor
            // 
            this.panelColor.BackColor = System.Drawing.Color.Maroon;
            this.panelColor.Location = new System.Drawing.Point(34, 19);
            this.panelColor.Name = "panelColor";
            this.panelColor.Size = new System.Drawing.Size(27, 24);
            this.panelColor.TabIndex = 2;
            // 
            // labelChannelNr
            // 
            this.labelChannelNr.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelChannelNr.Location = new System.Drawing.Point(1, 19);
            this.labelChannelNr.Name = "labelChannelNr";
            this.labelChannelNr.Size = new System.Drawing.Size(36, 24);
            this.labelChannelNr.TabIndex = 3;
            this.labelChannelNr.Text = "A1";
            this.labelChannelNr.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelPercent1
            // 
            this.labelPercent1.AutoSize = true;
            this.labelPercent1.Location = new System.Drawing.Point(149, 3);
            this.labelPercent1.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.labelPercent1.Name = "labelPercent1";
            this.labelPercent1.Size = new System.Drawing.Size(13, 13);
            this.labelPercent1.TabIndex = 6;
            this.labelPercent1.Text = "0";
            this.labelPercent1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // labelPercent2
            // 
            this.labelPercent2.AutoSize = true;
            this.labelPercent2.Location = new System.Drawing.Point(233, 3);
            this.labelPercent2.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.labelPercent2.Name = "labelPercent2";
            this.labelPercent2.Size = new System.Drawing.Size(19, 13);
            this.labelPercent2.TabIndex = 7;
            this.labelPercent2.Text = "55";
            this.labelPercent2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // labelPercent3
            // 
            this.labelPercent3.AutoSize = true;
            this.labelPercent3.Location = new System.Drawing.Point(317, 3);
            this.labelPercent3.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.labelPercent3.Name = "labelPercent3";
            this.labelPercent3.Size = new System.Drawing.Size(25, 13);
            this.labelPercent3.TabIndex = 8;
            this.labelPercent3.Text = "120";
            this.labelPercent3.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // labelPercent4
            // 
            this.labelPercent4.AutoSize = true;
            this.labelPercent4.Location = new System.Drawing.Point(395, 3);
            this.labelPercent4.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.labelPercent4.Name = "labelPercent4";
            this.labelPercent4.Size = new System.Drawing.Size(25, 13);
            this.labelPercent4.TabIndex = 9;
            this.labelPercent4.Text = "200";
            this.labelPercent4.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // labelPercent5
            // 
            this.labelPercent5.AutoSize = true;
            this.labelPercent5.Location = new System.Drawing.Point(480, 3);
            this.labelPercent5.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.labelPercent5.Name = "labelPercent5";
            this.labelPercent5.Size = new System.Drawing.Size(25, 13);
            this.labelPercent5.TabIndex = 10;
            this.labelPercent5.Text = "450";
            // 
            // labelPercent6
            // 
            this.labelPercent6.AutoSize = true;
            this.labelPercent6.Location = new System.Drawing.Point(535, 0);
            this.labelPercent6.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.labelPercent6.Name = "labelPercent6";
            this.labelPercent6.Size = new System.Drawing.Size(25, 13);
            this.labelPercent6.TabIndex = 11;
            this.labelPercent6.Text = "600";
            this.labelPercent6.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // labelACT
            // 
            this.labelACT.AutoSize = true;
            this.labelACT.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelACT.Location = new System.Drawing.Point(85, 1);
            this.labelACT.Name = "labelACT";
            this.labelACT.Size = new System.Drawing.Size(51, 16);
            this.labelACT.TabIndex = 12;
            this.labelACT.Text = "label1";
            // 
            // labelChannel
            // 
            this.labelChannel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelChannel.AutoSize = true;
            this.labelChannel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelChannel.Location = new System.Drawing.Point(10, 1);
            this.labelChannel.Name = "labelChannel";
            this.labelChannel.Size = new System.Drawing.Size(51, 16);
            this.labelChannel.TabIndex = 13;
            this.labelChannel.Text = "label2";
            this.labelChannel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pictureBoxBlob
            // 
            this.pictureBoxBlob.InitialImage = global::SensoWin.Properties.Resources.GreenBlob;
            this.pictureBoxBlob.Location = new System.Drawing.Point(132, 19);
            this.pictureBoxBlob.Name = "pictureBoxBlob";
            this.pictureBoxBlob.Size = new System.Drawing.Size(24, 24);
            this.pictureBoxBlob.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxBlob.TabIndex = 14;
            this.pictureBoxBlob.TabStop = false;
            // 
            // progressBarValue
            // 
            this.progressBarValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBarValue.BackColor = System.Drawing.Color.Black;
            this.progressBarValue.BarOffset = 1;
            this.progressBarValue.Bgnd_Color_1 = System.Drawing.Color.Aquamarine;
            this.progressBarValue.Bgnd_Color_2 = System.Drawing.Color.GreenYellow;
            this.progressBarValue.Bgnd_Color_3 = System.Drawing.Color.YellowGreen;
            this.progressBarValue.Bgnd_Color_4 = System.Drawing.Color.DarkOrange;
            this.progressBarValue.Bgnd_Color_5 = System.Drawing.Color.Red;
            this.progressBarValue.Bgnd_Color_Width_1 = 10D;
            this.progressBarValue.Bgnd_Color_Width_2 = 40D;
            this.progressBarValue.Bgnd_Color_Width_3 = 70D;
            this.progressBarValue.Bgnd_Color_Width_4 = 90D;
            this.progressBarValue.Bgnd_Color_Width_5 = 100D;
            this.progressBarValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.progressBarValue.Caption = "";
            this.progressBarValue.CaptionColor = System.Drawing.Color.Black;
            this.progressBarValue.CaptionMode = SensoWin.ViewClasses.ExtendedControls.ProgressCaptionMode.None;
            this.progressBarValue.CaptionShadowColor = System.Drawing.Color.White;
            this.progressBarValue.ChangeByMouse = false;
            this.progressBarValue.DashSpace = 3;
            this.progressBarValue.DashWidth = 8;
            this.progressBarValue.Edge = SensoWin.ViewClasses.ExtendedControls.ProgressBarEdge.None;
            this.progressBarValue.EdgeColor = System.Drawing.Color.Transparent;
            this.progressBarValue.EdgeLightColor = System.Drawing.Color.White;
            this.progressBarValue.EdgeWidth = 2;
            this.progressBarValue.FloodPercentage = 0.3F;
            this.progressBarValue.FloodStyle = SensoWin.ViewClasses.ExtendedControls.ProgressFloodStyle.Standard;
            this.progressBarValue.Invert = false;
            this.progressBarValue.Location = new System.Drawing.Point(167, 19);
            this.progressBarValue.MainColor = System.Drawing.Color.Black;
            this.progressBarValue.Maximum = 1000;
            this.progressBarValue.Minimum = 0;
            this.progressBarValue.Name = "progressBarValue";
            this.progressBarValue.Orientation = SensoWin.ViewClasses.ExtendedControls.ProgressBarDirection.Horizontal;
            this.progressBarValue.ProgressBackColor = System.Drawing.Color.Black;
            this.progressBarValue.ProgressBarStyle = SensoWin.ViewClasses.ExtendedControls.ProgressStyle.Dashed;
            this.progressBarValue.SecondColor = System.Drawing.Color.Transparent;
            this.progressBarValue.SecondValue = 50;
            this.progressBarValue.Shadow = false;
            this.progressBarValue.ShadowOffset = 0;
            this.progressBarValue.Size = new System.Drawing.Size(393, 24);
            this.progressBarValue.Step = 1;
            this.progressBarValue.TabIndex = 15;
            this.progressBarValue.TextAntialias = true;
            this.progressBarValue.Value = 200;
            // 
            // CtrlChannelDigitalBarGraphView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.progressBarValue);
            this.Controls.Add(this.pictureBoxBlob);
            this.Controls.Add(this.labelACT);
            this.Controls.Add(this.labelChannel);
            this.Controls.Add(this.labelPercent6);
            this.Controls.Add(this.labelPercent5);
            this.Controls.Add(this.labelPercent4);
            this.Controls.Add(this.labelPercent3);
            this.Controls.Add(this.labelPercent2);
            this.Controls.Add(this.labelPercent1);
            this.Controls.Add(this.labelChannelNr);
            this.Controls.Add(this.panelColor);
            this.Controls.Add(this.labelUnitValue);
            this.Name = "CtrlChannelDigitalBarGraphView";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(568, 50);
            this.Resize += new System.EventHandler(this.CtrlChannelBarGraphView_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBlob)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelUnitValue;
        private System.Windows.Forms.Panel panelColor;
        private System.Windows.Forms.Label labelChannelNr;
        private SensoWin.ViewClasses.ExtendedControls.ProgressBar progressBarValue;
        private System.Windows.Forms.Label labelPercent1;
        private System.Windows.Forms.Label labelPercent2;
        private System.Windows.Forms.Label labelPercent3;
        private System.Windows.Forms.Label labelPercent4;
        private System.Windows.Forms.Label labelPercent5;
        private System.Windows.Forms.Label labelPercent6;
        private System.Windows.Forms.Label labelACT;
        private System.Windows.Forms.Label labelChannel;
        private System.Windows.Forms.PictureBox pictureBoxBlob;
    }
}
