namespace SensoWin.ViewClasses
{
    partial class CtrlChannelGaugeView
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
            this.groupBoxChannel = new System.Windows.Forms.GroupBox();
            this.panelColor = new System.Windows.Forms.Panel();
            this.groupBoxMin = new System.Windows.Forms.GroupBox();
            this.labelMin = new System.Windows.Forms.Label();
            this.labelValue = new System.Windows.Forms.Label();
            this.groupBoxMax = new System.Windows.Forms.GroupBox();
            this.labelMax = new System.Windows.Forms.Label();
            this.labelUnit = new System.Windows.Forms.Label();
            this.aGauge = new AGaugeApp.AGauge();
            this.pictureBoxBlob = new System.Windows.Forms.PictureBox();
            this.groupBoxChannel.SuspendLayout();
            this.groupBoxMin.SuspendLayout();
            this.groupBoxMax.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBlob)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxChannel
            // 
            this.groupBoxChannel.AutoSize = true;
            this.groupBoxChannel.Controls.Add(this.pictureBoxBlob);
            this.groupBoxChannel.Controls.Add(this.panelColor);
            this.groupBoxChannel.Controls.Add(this.groupBoxMin);
            this.groupBoxChannel.Controls.Add(this.labelValue);
            this.groupBoxChannel.Controls.Add(this.groupBoxMax);
            this.groupBoxChannel.Controls.Add(this.labelUnit);
            this.groupBoxChannel.Controls.Add(this.aGauge);
            this.groupBoxChannel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxChannel.Location = new System.Drawing.Point(0, 0);
            this.groupBoxChannel.Name = "groupBoxChannel";
            this.groupBoxChannel.Size = new System.Drawing.Size(314, 274);
            this.groupBoxChannel.TabIndex = 0;
            this.groupBoxChannel.TabStop = false;
            this.groupBoxChannel.Text = "key_text";
            // 
            // panelColor
            // 
            this.panelColor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.panelColor.BackColor = System.Drawing.Color.Gray;
            this.panelColor.Location = new System.Drawing.Point(10, 19);
            this.panelColor.Name = "panelColor";
            this.panelColor.Size = new System.Drawing.Size(102, 10);
            this.panelColor.TabIndex = 13;
            // 
            // groupBoxMin
            // 
            this.groupBoxMin.Controls.Add(this.labelMin);
            this.groupBoxMin.Location = new System.Drawing.Point(3, 226);
            this.groupBoxMin.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.groupBoxMin.Name = "groupBoxMin";
            this.groupBoxMin.Size = new System.Drawing.Size(148, 42);
            this.groupBoxMin.TabIndex = 11;
            this.groupBoxMin.TabStop = false;
            this.groupBoxMin.Text = "MIN*";
            // 
            // labelMin
            // 
            this.labelMin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelMin.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMin.Location = new System.Drawing.Point(3, 16);
            this.labelMin.Name = "labelMin";
            this.labelMin.Size = new System.Drawing.Size(142, 23);
            this.labelMin.TabIndex = 0;
            this.labelMin.Text = "999";
            this.labelMin.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelValue
            // 
            this.labelValue.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelValue.Location = new System.Drawing.Point(116, 180);
            this.labelValue.Name = "labelValue";
            this.labelValue.Size = new System.Drawing.Size(79, 23);
            this.labelValue.TabIndex = 12;
            this.labelValue.Text = "999";
            this.labelValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBoxMax
            // 
            this.groupBoxMax.Controls.Add(this.labelMax);
            this.groupBoxMax.Location = new System.Drawing.Point(160, 226);
            this.groupBoxMax.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.groupBoxMax.Name = "groupBoxMax";
            this.groupBoxMax.Size = new System.Drawing.Size(148, 42);
            this.groupBoxMax.TabIndex = 10;
            this.groupBoxMax.TabStop = false;
            this.groupBoxMax.Text = "MAX*";
            // 
            // labelMax
            // 
            this.labelMax.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelMax.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMax.Location = new System.Drawing.Point(3, 16);
            this.labelMax.Margin = new System.Windows.Forms.Padding(0);
            this.labelMax.Name = "labelMax";
            this.labelMax.Size = new System.Drawing.Size(142, 23);
            this.labelMax.TabIndex = 0;
            this.labelMax.Text = "1020";
            this.labelMax.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelUnit
            // 
            this.labelUnit.AutoSize = true;
            this.labelUnit.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelUnit.Location = new System.Drawing.Point(139, 203);
            this.labelUnit.Margin = new System.Windows.Forms.Padding(0);
            this.labelUnit.Name = "labelUnit";
            this.labelUnit.Size = new System.Drawing.Size(35, 20);
            this.labelUnit.TabIndex = 9;
            this.labelUnit.Text = "bar";
            // 
            // aGauge
            // 
            this.aGauge.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.aGauge.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.aGauge.BaseArcColor = System.Drawing.Color.Gray;
            this.aGauge.BaseArcRadius = 90;
            this.aGauge.BaseArcStart = 135;
            this.aGauge.BaseArcSweep = 270;
            this.aGauge.BaseArcWidth = 1;
            this.aGauge.Cap_Idx = ((byte)(0));
            this.aGauge.CapColors = new System.Drawing.Color[] {
        System.Drawing.Color.Black,
        System.Drawing.Color.Black,
        System.Drawing.Color.Black,
        System.Drawing.Color.Black,
        System.Drawing.Color.Black};
            this.aGauge.CapPosition = new System.Drawing.Point(10, 10);
            this.aGauge.CapsPosition = new System.Drawing.Point[] {
        new System.Drawing.Point(10, 10),
        new System.Drawing.Point(10, 10),
        new System.Drawing.Point(10, 10),
        new System.Drawing.Point(10, 10),
        new System.Drawing.Point(10, 10)};
            this.aGauge.CapsText = new string[] {
        "",
        "",
        "",
        "",
        ""};
            this.aGauge.CapText = "";
            this.aGauge.Center = new System.Drawing.Point(120, 110);
            this.aGauge.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.aGauge.Location = new System.Drawing.Point(35, 16);
            this.aGauge.MaxValue = 600F;
            this.aGauge.MinValue = 0F;
            this.aGauge.Name = "aGauge";
            this.aGauge.NeedleColor1 = AGaugeApp.AGauge.NeedleColorEnum.Blue;
            this.aGauge.NeedleColor2 = System.Drawing.Color.DimGray;
            this.aGauge.NeedleRadius = 80;
            this.aGauge.NeedleType = 0;
            this.aGauge.NeedleWidth = 2;
            this.aGauge.Range_Idx = ((byte)(4));
            this.aGauge.RangeColor = System.Drawing.Color.Red;
            this.aGauge.RangeEnabled = true;
            this.aGauge.RangeEndValue = 600F;
            this.aGauge.RangeInnerRadius = 70;
            this.aGauge.RangeOuterRadius = 90;
            this.aGauge.RangesColor = new System.Drawing.Color[] {
        System.Drawing.Color.GreenYellow,
        System.Drawing.Color.YellowGreen,
        System.Drawing.Color.GreenYellow,
        System.Drawing.Color.Yellow,
        System.Drawing.Color.Red,
        System.Drawing.SystemColors.ButtonShadow};
            this.aGauge.RangesEnabled = new bool[] {
        true,
        true,
        true,
        true,
        true,
        true};
            this.aGauge.RangesEndValue = new float[] {
        100F,
        200F,
        400F,
        500F,
        600F,
        20F};
            this.aGauge.RangesInnerRadius = new int[] {
        70,
        70,
        70,
        70,
        70,
        10};
            this.aGauge.RangesOuterRadius = new int[] {
        90,
        90,
        90,
        90,
        90,
        70};
            this.aGauge.RangesStartValue = new float[] {
        0F,
        100F,
        200F,
        400F,
        200F,
        10F};
            this.aGauge.RangeStartValue = 200F;
            this.aGauge.ScaleLinesInterColor = System.Drawing.Color.Black;
            this.aGauge.ScaleLinesInterInnerRadius = 70;
            this.aGauge.ScaleLinesInterOuterRadius = 90;
            this.aGauge.ScaleLinesInterWidth = 1;
            this.aGauge.ScaleLinesMajorColor = System.Drawing.Color.Black;
            this.aGauge.ScaleLinesMajorInnerRadius = 70;
            this.aGauge.ScaleLinesMajorOuterRadius = 90;
            this.aGauge.ScaleLinesMajorStepValue = 300F;
            this.aGauge.ScaleLinesMajorWidth = 2;
            this.aGauge.ScaleLinesMinorColor = System.Drawing.Color.Gray;
            this.aGauge.ScaleLinesMinorInnerRadius = 80;
            this.aGauge.ScaleLinesMinorNumOf = 9;
            this.aGauge.ScaleLinesMinorOuterRadius = 90;
            this.aGauge.ScaleLinesMinorWidth = 1;
            this.aGauge.ScaleNumbersColor = System.Drawing.Color.Black;
            this.aGauge.ScaleNumbersFormat = null;
            this.aGauge.ScaleNumbersRadius = 105;
            this.aGauge.ScaleNumbersRotation = 0;
            this.aGauge.ScaleNumbersStartScaleLine = 0;
            this.aGauge.ScaleNumbersStepScaleLines = 1;
            this.aGauge.Size = new System.Drawing.Size(240, 207);
            this.aGauge.TabIndex = 8;
            this.aGauge.Text = "aGauge1";
            this.aGauge.Value = 250F;
            this.aGauge.ValueInRangeChanged += new AGaugeApp.AGauge.ValueInRangeChangedDelegate(this.aGauge_ValueInRangeChanged);
            // 
            // pictureBoxBlob
            // 
            this.pictureBoxBlob.InitialImage = global::SensoWin.Properties.Resources.GreenBlob;
            this.pictureBoxBlob.Location = new System.Drawing.Point(143, 175);
            this.pictureBoxBlob.Name = "pictureBoxBlob";
            this.pictureBoxBlob.Size = new System.Drawing.Size(25, 25);
            this.pictureBoxBlob.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxBlob.TabIndex = 15;
            this.pictureBoxBlob.TabStop = false;
            // 
            // CtrlChannelGaugeView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxChannel);
            this.Name = "CtrlChannelGaugeView";
            this.Size = new System.Drawing.Size(314, 274);
            this.groupBoxChannel.ResumeLayout(false);
            this.groupBoxChannel.PerformLayout();
            this.groupBoxMin.ResumeLayout(false);
            this.groupBoxMax.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBlob)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.GroupBox groupBoxChannel;
        private AGaugeApp.AGauge aGauge;
        private System.Windows.Forms.GroupBox groupBoxMin;
        private System.Windows.Forms.Label labelMin;
        private System.Windows.Forms.GroupBox groupBoxMax;
        private System.Windows.Forms.Label labelMax;
        private System.Windows.Forms.Label labelUnit;
        private System.Windows.Forms.Label labelValue;
        private System.Windows.Forms.Panel panelColor;
        private System.Windows.Forms.PictureBox pictureBoxBlob;
    }
}
