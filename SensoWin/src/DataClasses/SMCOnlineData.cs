/*
 * Serializable container for the list of SMC channels; the setter throws ArgumentException on
 * null, so channels always holds a list.
 */
using System;
using System.Collections.Generic;

namespace SensoWin.DataClasses
{
	[Serializable()]
	public class SMCOnlineData : BasicDataClass
	{
		private List<ChannelSMC> m_channels = new List<ChannelSMC>();
		public List<ChannelSMC> channels
		{
			get { return m_channels; }
			set
			{
				if (value != null)
					m_channels = value;
				else
					throw new System.ArgumentException();
			}
		}
	}
}
