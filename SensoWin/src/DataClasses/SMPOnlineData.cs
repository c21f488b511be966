/*
 * Holds a list of Channel entries, starting empty; the setter keeps any non-null list by reference
 * and throws ArgumentException on null.
 */
using System;
using System.Collections.Generic;

namespace SensoWin.DataClasses
{
	[Serializable]
	public class SMPOnlineData : BasicDataClass
	{
		private List<Channel> m_channels = new List<Channel>();
		public List<Channel> channels
		{
			get
			{
				return m_channels;
			}
			set
			{
				if (value != null)
				{
					m_channels = value;
				}
				else
				{
					throw new ArgumentException();
				}
			}
		}
	}
}
