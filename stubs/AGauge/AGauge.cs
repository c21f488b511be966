// Stand-in for AGaugeApp.AGauge (a round dial control with coloured ranges, scale and needle);
// written from its callers, only the members the program uses.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace AGaugeApp
{
    public class AGauge : Control
    {
        public enum NeedleColorEnum { Gray, Red, Green, Blue, Yellow }

        public delegate void ValueInRangeChangedDelegate(object sender, ValueInRangeChangedEventArgs e);

        public class ValueInRangeChangedEventArgs : EventArgs
        {
            public ValueInRangeChangedEventArgs(int rangeIdx, float value, bool inRange)
            {
                RangeIdx = rangeIdx;
                Value = value;
                InRange = inRange;
            }
            public int RangeIdx { get; private set; }
            public float Value { get; private set; }
            public bool InRange { get; private set; }
        }

        /// <summary>Raised when the value enters or leaves an enabled range.</summary>
        public event ValueInRangeChangedDelegate ValueInRangeChanged;

        private const int RangeSlots = 6;
        private const int CapSlots = 5;

        private float m_value, m_minValue, m_maxValue = 100, m_majorStep = 10;
        private byte m_rangeIdx, m_capIdx;
        private Color[] m_rangesColor = new Color[RangeSlots];
        private bool[] m_rangesEnabled = new bool[RangeSlots];
        private bool[] m_inRange = new bool[RangeSlots];
        private float[] m_rangesStart = new float[RangeSlots];
        private float[] m_rangesEnd = new float[RangeSlots];
        private int[] m_rangesInner = new int[RangeSlots];
        private int[] m_rangesOuter = new int[RangeSlots];
        private Color[] m_capColors = new Color[CapSlots];
        private Point[] m_capsPosition = new Point[CapSlots];
        private string[] m_capsText = new string[CapSlots];

        public AGauge()
        {
            DoubleBuffered = true;
            ResizeRedraw = true;
        }

        public float Value
        {
            get { return m_value; }
            set { m_value = value; CheckRanges(); Invalidate(); }
        }
        public float MinValue { get { return m_minValue; } set { m_minValue = value; Invalidate(); } }
        public float MaxValue { get { return m_maxValue; } set { m_maxValue = value; Invalidate(); } }

        /// <summary>
        /// These auto-properties never call Invalidate, so changing one shows only after another
        /// change repaints the control; the library's setters redraw the gauge themselves.
        /// </summary>
        public Point Center { get; set; }
        public Color BaseArcColor { get; set; }
        public int BaseArcRadius { get; set; }
        public int BaseArcStart { get; set; }
        public int BaseArcSweep { get; set; }
        public int BaseArcWidth { get; set; }

        // Range slots: the scalar Range* properties work on the slot chosen by Range_Idx.
        public byte Range_Idx { get { return m_rangeIdx; } set { m_rangeIdx = value; } }
        public Color RangeColor { get { return m_rangesColor[m_rangeIdx]; } set { m_rangesColor[m_rangeIdx] = value; Invalidate(); } }
        public bool RangeEnabled { get { return m_rangesEnabled[m_rangeIdx]; } set { m_rangesEnabled[m_rangeIdx] = value; Invalidate(); } }
        public float RangeStartValue { get { return m_rangesStart[m_rangeIdx]; } set { m_rangesStart[m_rangeIdx] = value; Invalidate(); } }
        public float RangeEndValue { get { return m_rangesEnd[m_rangeIdx]; } set { m_rangesEnd[m_rangeIdx] = value; Invalidate(); } }
        public int RangeInnerRadius { get { return m_rangesInner[m_rangeIdx]; } set { m_rangesInner[m_rangeIdx] = value; Invalidate(); } }
        public int RangeOuterRadius { get { return m_rangesOuter[m_rangeIdx]; } set { m_rangesOuter[m_rangeIdx] = value; Invalidate(); } }
        public Color[] RangesColor { get { return m_rangesColor; } set { Array.Copy(value, m_rangesColor, RangeSlots); Invalidate(); } }
        public bool[] RangesEnabled { get { return m_rangesEnabled; } set { Array.Copy(value, m_rangesEnabled, RangeSlots); Invalidate(); } }
        public float[] RangesStartValue { get { return m_rangesStart; } set { Array.Copy(value, m_rangesStart, RangeSlots); Invalidate(); } }
        public float[] RangesEndValue { get { return m_rangesEnd; } set { Array.Copy(value, m_rangesEnd, RangeSlots); Invalidate(); } }
        public int[] RangesInnerRadius { get { return m_rangesInner; } set { Array.Copy(value, m_rangesInner, RangeSlots); Invalidate(); } }
        public int[] RangesOuterRadius { get { return m_rangesOuter; } set { Array.Copy(value, m_rangesOuter, RangeSlots); Invalidate(); } }

        // Caption slots: CapPosition and CapText work on the slot chosen by Cap_Idx.
        public byte Cap_Idx { get { return m_capIdx; } set { m_capIdx = value; } }
        public Point CapPosition { get { return m_capsPosition[m_capIdx]; } set { m_capsPosition[m_capIdx] = value; Invalidate(); } }
        public string CapText { get { return m_capsText[m_capIdx]; } set { m_capsText[m_capIdx] = value; Invalidate(); } }
        public Color[] CapColors { get { return m_capColors; } set { Array.Copy(value, m_capColors, CapSlots); Invalidate(); } }
        public Point[] CapsPosition { get { return m_capsPosition; } set { Array.Copy(value, m_capsPosition, CapSlots); Invalidate(); } }
        public string[] CapsText { get { return m_capsText; } set { Array.Copy(value, m_capsText, CapSlots); Invalidate(); } }

        public float ScaleLinesMajorStepValue { get { return m_majorStep; } set { m_majorStep = value; Invalidate(); } }
        public Color ScaleLinesMajorColor { get; set; }
        public int ScaleLinesMajorInnerRadius { get; set; }
        public int ScaleLinesMajorOuterRadius { get; set; }
        public int ScaleLinesMajorWidth { get; set; }
        public Color ScaleLinesMinorColor { get; set; }
        public int ScaleLinesMinorInnerRadius { get; set; }
        public int ScaleLinesMinorOuterRadius { get; set; }
        public int ScaleLinesMinorWidth { get; set; }
        /// <summary>Minor lines between two major lines; with an odd count the middle one is an inter line.</summary>
        public int ScaleLinesMinorNumOf { get; set; }
        public Color ScaleLinesInterColor { get; set; }
        public int ScaleLinesInterInnerRadius { get; set; }
        public int ScaleLinesInterOuterRadius { get; set; }
        public int ScaleLinesInterWidth { get; set; }

        public Color ScaleNumbersColor { get; set; }
        public string ScaleNumbersFormat { get; set; }
        public int ScaleNumbersRadius { get; set; }
        public int ScaleNumbersRotation { get; set; }
        /// <summary>Numbers are written from this major line on, at every ScaleNumbersStepScaleLines-th.</summary>
        public int ScaleNumbersStartScaleLine { get; set; }
        public int ScaleNumbersStepScaleLines { get; set; }

        public NeedleColorEnum NeedleColor1 { get; set; }
        public Color NeedleColor2 { get; set; }
        public int NeedleRadius { get; set; }
        public int NeedleType { get; set; }
        public int NeedleWidth { get; set; }

        private void CheckRanges()
        {
            for (int i = 0; i < RangeSlots; i++)
            {
                bool inRange = m_rangesEnabled[i] && m_value >= m_rangesStart[i] && m_value <= m_rangesEnd[i];
                if (inRange != m_inRange[i])
                {
                    m_inRange[i] = inRange;
                    if (ValueInRangeChanged != null)
                        ValueInRangeChanged(this, new ValueInRangeChangedEventArgs(i, m_value, inRange));
                }
            }
        }

        /// <summary>Angle in degrees (clockwise from 3 o'clock) of a value on the base arc.</summary>
        private float AngleOf(float value)
        {
            float span = m_maxValue - m_minValue;
            float part = span > 0 ? (Math.Min(Math.Max(value, m_minValue), m_maxValue) - m_minValue) / span : 0;
            return BaseArcStart + part * BaseArcSweep;
        }

        private PointF PointAt(float angle, float radius)
        {
            double rad = angle * Math.PI / 180.0;
            return new PointF(Center.X + (float)(radius * Math.Cos(rad)), Center.Y + (float)(radius * Math.Sin(rad)));
        }

        private static RectangleF Circle(Point c, float r)
        {
            return new RectangleF(c.X - r, c.Y - r, 2 * r, 2 * r);
        }

        private void DrawLine(Graphics g, float value, Color color, int width, int inner, int outer)
        {
            using (Pen pen = new Pen(color, width))
                g.DrawLine(pen, PointAt(AngleOf(value), inner), PointAt(AngleOf(value), outer));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;

            for (int i = 0; i < RangeSlots; i++)
            {
                if (!m_rangesEnabled[i] || m_rangesOuter[i] <= 0)
                    continue;
                float a0 = AngleOf(m_rangesStart[i]), sweep = AngleOf(m_rangesEnd[i]) - a0;
                if (sweep <= 0)
                    continue;
                using (GraphicsPath path = new GraphicsPath())
                using (Brush brush = new SolidBrush(m_rangesColor[i]))
                {
                    path.AddArc(Circle(Center, m_rangesOuter[i]), a0, sweep);
                    if (m_rangesInner[i] > 0)
                        path.AddArc(Circle(Center, m_rangesInner[i]), a0 + sweep, -sweep);
                    else
                        path.AddLine(PointAt(a0 + sweep, m_rangesOuter[i]), Center);
                    path.CloseFigure();
                    g.FillPath(brush, path);
                }
            }

            if (BaseArcRadius > 0)
                using (Pen pen = new Pen(BaseArcColor, BaseArcWidth))
                    g.DrawArc(pen, Circle(Center, BaseArcRadius), BaseArcStart, BaseArcSweep);

            if (m_majorStep > 0 && m_maxValue > m_minValue)
            {
                int majorCount = (int)Math.Floor((m_maxValue - m_minValue) / m_majorStep + 1e-4) + 1;
                using (Brush numBrush = new SolidBrush(ScaleNumbersColor))
                using (StringFormat center = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                {
                    for (int k = 0; k < majorCount; k++)
                    {
                        float v = m_minValue + k * m_majorStep;
                        DrawLine(g, v, ScaleLinesMajorColor, ScaleLinesMajorWidth, ScaleLinesMajorInnerRadius, ScaleLinesMajorOuterRadius);
                        for (int m = 1; m <= ScaleLinesMinorNumOf && k < majorCount - 1; m++)
                        {
                            float mv = v + m * m_majorStep / (ScaleLinesMinorNumOf + 1);
                            if (ScaleLinesMinorNumOf % 2 == 1 && m == (ScaleLinesMinorNumOf + 1) / 2)
                                DrawLine(g, mv, ScaleLinesInterColor, ScaleLinesInterWidth, ScaleLinesInterInnerRadius, ScaleLinesInterOuterRadius);
                            else
                                DrawLine(g, mv, ScaleLinesMinorColor, ScaleLinesMinorWidth, ScaleLinesMinorInnerRadius, ScaleLinesMinorOuterRadius);
                        }
                        int step = Math.Max(1, ScaleNumbersStepScaleLines);
                        if (k >= ScaleNumbersStartScaleLine && (k - ScaleNumbersStartScaleLine) % step == 0)
                        {
                            PointF p = PointAt(AngleOf(v), ScaleNumbersRadius);
                            g.TranslateTransform(p.X, p.Y);
                            g.RotateTransform(ScaleNumbersRotation);
                            g.DrawString(v.ToString(ScaleNumbersFormat), Font, numBrush, 0, 0, center);
                            g.ResetTransform();
                        }
                    }
                }
            }

            for (int i = 0; i < CapSlots; i++)
                if (!string.IsNullOrEmpty(m_capsText[i]))
                    using (Brush brush = new SolidBrush(m_capColors[i]))
                        g.DrawString(m_capsText[i], Font, brush, m_capsPosition[i]);

            using (Pen needle = new Pen(Color.FromName(NeedleColor1.ToString()), Math.Max(1, NeedleWidth)))
            using (Brush hub = new SolidBrush(NeedleColor2))
            {
                g.DrawLine(needle, Center, PointAt(AngleOf(m_value), NeedleRadius));
                g.FillEllipse(hub, Circle(Center, Math.Max(3, NeedleWidth * 2)));
            }
        }
    }
}
