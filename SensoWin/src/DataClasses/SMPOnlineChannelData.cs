/*
 * Holds one channel's short name and three lists of doubles for actual, minimum and maximum
 * values, each starting empty. The setters reject null with ArgumentException, and no check is
 * made that the three lists have the same length.
 */
using System;
using System.Collections.Generic;

namespace SensoWin.DataClasses
{
	[Serializable]
	public class SMPOnlineChannelData : BasicDataClass
	{
		private string m_short_name = "";
		public string short_name
		{
			get
			{
				return m_short_name;
			}
			set
			{
				m_short_name = value;
			}
		}
		private List<double> m_actValues = new List<double>();
		private List<double> m_minValues = new List<double>();
		private List<double> m_maxValues = new List<double>();

		public List<double> actValues
		{
			get
			{
				return m_actValues;
			}
			set
			{
				if (value != null)
				{
					// The list is kept by reference, so later changes the caller makes to it also
					// appear here.
					m_actValues = value;
				}
				else
				{
					throw new ArgumentException();
				}
			}
		}
		public List<double> minValues
		{
			get
			{
				return m_minValues;
			}
			set
			{
				if (value != null)
				{
					m_minValues = value;
				}
				else
				{
					throw new ArgumentException();
				}
			}
		}
		public List<double> maxValues
		{
			get
			{
				return m_maxValues;
			}
			set
			{
				if (value != null)
				{
					m_maxValues = value;
				}
				else
				{
					throw new ArgumentException();
				}
			}
		}
	}
}
