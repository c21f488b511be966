using System;
using System.Drawing;
using System.Windows.Forms;

namespace SensoWin.ViewClasses.ExtendedControls
{
    /// <summary>
    /// Owner-drawn bar of the bar graph view. Five background bands (colour i reaches up to
    /// Bgnd_Color_Width_i percent of the width) show the status ranges dimmed; the dashes up to
    /// Value are lit in their band colour, and the dash at SecondValue (the maximum) stays lit as
    /// a marker. The caption, edge, shadow, flood and mouse settings are kept for the designer
    /// and do not change the look.
    /// </summary>
    public class ProgressBar : UserControl
    {
        private int m_value;
        private int m_secondValue;
        private int m_minimum = 0;
        private int m_maximum = 100;

        public ProgressBar()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
        }

        public int Value
        {
            get { return m_value; }
            set { m_value = value; Invalidate(); }
        }
        public int SecondValue
        {
            get { return m_secondValue; }
            set { m_secondValue = value; Invalidate(); }
        }
        public int Minimum
        {
            get { return m_minimum; }
            set { m_minimum = value; Invalidate(); }
        }
        public int Maximum
        {
            get { return m_maximum; }
            set { m_maximum = value; Invalidate(); }
        }

        public Color Bgnd_Color_1 { get; set; }
        public Color Bgnd_Color_2 { get; set; }
        public Color Bgnd_Color_3 { get; set; }
        public Color Bgnd_Color_4 { get; set; }
        public Color Bgnd_Color_5 { get; set; }
        public double Bgnd_Color_Width_1 { get; set; }
        public double Bgnd_Color_Width_2 { get; set; }
        public double Bgnd_Color_Width_3 { get; set; }
        public double Bgnd_Color_Width_4 { get; set; }
        public double Bgnd_Color_Width_5 { get; set; }

        public int BarOffset { get; set; }
        public int DashWidth { get; set; } = 8;
        public int DashSpace { get; set; } = 3;
        public ProgressStyle ProgressBarStyle { get; set; }
        public Color ProgressBackColor { get; set; } = Color.Black;
        public Color MainColor { get; set; }
        /// <summary>
        /// Colour of the SecondValue marker; Transparent draws it in its band colour.
        /// </summary>
        public Color SecondColor { get; set; } = Color.Transparent;

        public int Step { get; set; }
        public string Caption { get; set; }
        public ProgressCaptionMode CaptionMode { get; set; }
        public Color CaptionColor { get; set; }
        public Color CaptionShadowColor { get; set; }
        public bool TextAntialias { get; set; }
        public bool ChangeByMouse { get; set; }
        public ProgressBarEdge Edge { get; set; }
        public Color EdgeColor { get; set; }
        public Color EdgeLightColor { get; set; }
        public int EdgeWidth { get; set; }
        public ProgressFloodStyle FloodStyle { get; set; }
        public float FloodPercentage { get; set; }
        public ProgressBarDirection Orientation { get; set; }
        public bool Invert { get; set; }
        public bool Shadow { get; set; }
        public int ShadowOffset { get; set; }

        /// <summary>
        /// Band colour at a position given in percent of the width.
        /// </summary>
        private Color bandColor(double percent)
        {
            if (percent <= Bgnd_Color_Width_1) return Bgnd_Color_1;
            if (percent <= Bgnd_Color_Width_2) return Bgnd_Color_2;
            if (percent <= Bgnd_Color_Width_3) return Bgnd_Color_3;
            if (percent <= Bgnd_Color_Width_4) return Bgnd_Color_4;
            return Bgnd_Color_5;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle r = ClientRectangle;
            g.Clear(ProgressBackColor);
            if (r.Width <= 2 * BarOffset || m_maximum <= m_minimum)
                return;
            int inner = r.Width - 2 * BarOffset;
            double range = m_maximum - m_minimum;
            int valuePx = (int)((m_value - m_minimum) * inner / range);
            int secondPx = (int)((m_secondValue - m_minimum) * inner / range);
            // A solid bar is drawn as one-pixel dashes without gaps.
            int dash = ProgressBarStyle == ProgressStyle.Solid ? 1 : Math.Max(1, DashWidth);
            int space = ProgressBarStyle == ProgressStyle.Solid ? 0 : Math.Max(0, DashSpace);
            for (int x = 0; x < inner; x += dash + space)
            {
                int w = Math.Min(dash, inner - x);
                Color c = bandColor((x + w / 2.0) * 100.0 / inner);
                bool marker = secondPx >= x && secondPx < x + dash + space;
                if (marker && SecondColor != Color.Transparent)
                    c = SecondColor;
                else if (x >= valuePx && !marker)
                    c = Color.FromArgb(64, c); // unlit band
                using (SolidBrush b = new SolidBrush(c))
                {
                    g.FillRectangle(b, r.X + BarOffset + x, r.Y + BarOffset, w, r.Height - 2 * BarOffset);
                }
            }
        }
    }
}
