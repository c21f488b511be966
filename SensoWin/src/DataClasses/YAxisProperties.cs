/*
 * Holds the scaling of one y-axis. unit and rawUnit read and write the same trimmed string, but
 * XmlSerializer writes only unit because rawUnit is marked XmlIgnore.
 */
using System;
using System.Xml.Serialization;

namespace SensoWin.DataClasses
{
	[Serializable]
	public class YAxisProperties:BasicDataClass
	{
		private double m_split;
		private double m_from;
		private double m_to;
		private string m_unit="bar";
		private bool m_autoSkal=true;
		private bool m_grid=true;
	
		public YAxisProperties()
		{
		}

		public string unit
		{
			get{return m_unit;}
			set{m_unit=value.Trim();}
		}
        [XmlIgnore]
        public string rawUnit
        {
            get { return m_unit; }
            set { m_unit = value.Trim(); }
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
		public bool autoSkal
		{
			get{return m_autoSkal;}
			set{m_autoSkal=value;}
		}
		public bool grid
		{
			get{return m_grid;}
			set{m_grid=value;}
		}

		/// <summary>
		/// With autoscaling on, both checks pass whatever the range and split; otherwise from must
		/// not exceed to and the split must lie in (0, to - from].
		/// </summary>
		public bool CheckAll()
		{
			return CheckMinMax() && CheckSplit();
		}
		public bool CheckMinMax()
		{
			return m_autoSkal || m_from <= m_to;
		}
		public bool CheckSplit()
		{
            return m_autoSkal || ((0 < m_split) && (m_split <= (m_to - m_from)));
        }
	}
}
