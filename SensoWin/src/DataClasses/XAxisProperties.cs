/*
 * Holds the x-axis scaling of a measurement view: either a fixed from–to range or a sliding window
 * of width wnd, plus time unit, grid split and base channels. CheckAll reports whether range and
 * split fit together.
 */
using System;

namespace SensoWin.DataClasses
{
	[Serializable]
	public class XAxisProperties:BasicDataClass
	{
		public enum Mode {eFromTo, eWindow };
		public enum TimeUnit {eUnitS, eUnitM, eUnitH };
        public enum BaseMode { eTime, eChannel };

		[NonSerialized]
		public const byte MinAxisWidth=1;
		[NonSerialized]
		public const byte MaxAxisWidth=5;

		private int m_width=1;
		private TimeUnit m_unit;
		private double m_split=5;
		private double m_from=0;
		private double m_to=30;
		private double m_wnd=30;
        private string[] m_xBaseChannels = new string[] { "", "", "" };

		private bool m_autoSkal=true;
		private Mode m_mode;
        private BaseMode m_baseMode;
        private bool m_TimeScalAbsolute;

		public XAxisProperties()
		{
		}

		public int width
		{
			get{return m_width;}
			set
			{
				// Values outside MinAxisWidth to MaxAxisWidth (1 to 5) are ignored and the
				// previous width stays, so setting 7 on a new object leaves it at 1.
				if ((value>=MinAxisWidth) && (value<=MaxAxisWidth))
				{
					m_width=value;
				}
			}
		}
        public TimeUnit unit
        {
            get { return m_unit; }
            set { m_unit = value; }
        }
		public double split
		{
			get{return m_split;}
			set{m_split=value;}
		}
		public double from
		{
			get{return m_from;}
			set{m_from=value;}
		}
		public double to
		{
			get{return m_to;}
			set{m_to=value;}
		}
        public double wnd
        {
            get { return m_wnd; }
            set { m_wnd = value; }
        }
		public bool autoSkal
		{
			get{return m_autoSkal;}
			set{m_autoSkal=value;}
		}
		public Mode mode
		{
			get{return m_mode;}
			set{m_mode=value;}
		}
        public BaseMode baseMode
        {
            get { return m_baseMode; }
            set { m_baseMode = value; }
        }
        public string[] xBaseChannels
        {
            get { return m_xBaseChannels; }
            set { m_xBaseChannels = value; }
        }
        public bool TimeScalAbsolute
        {
            get { return m_TimeScalAbsolute; }
            set { m_TimeScalAbsolute = value; }
        }
	
		public bool CheckAll()
		{
			return CheckMinMax() && CheckSplit();
		}
		public bool CheckMinMax()
		{
			return m_from<=m_to;
		}
		public bool CheckSplit()
		{
            bool result = true;
            // In eFromTo mode the split must be positive and no wider than the range: from 0 to 30
            // accepts 5 but not 40. In eWindow mode the window width wnd is the limit instead, and
            // any other mode value passes.
            if (m_mode == Mode.eFromTo)
            {
                result = (0 < m_split) && (m_split <= (m_to - m_from));
            }
            else if (m_mode == Mode.eWindow)
            {
                result = (0 < m_split) && (m_split <= m_wnd);
            }
            return result;
        }
	}
}
