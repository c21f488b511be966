using System;
using System.Collections.Generic;

namespace Seldelio.Comm
{
	/// <summary>
	/// Measurement values of one online mode packet, one entry per channel.
	/// </summary>
	[Serializable]
	public class OnlineData
	{
		public List<OnlineChannelData> Channels = new List<OnlineChannelData>();

		public OnlineData()
		{
		}

		/// <summary>
		/// Copies the channel list, so the receive loop can clear and refill the original after delivery.
		/// </summary>
		public OnlineData(OnlineData other)
		{
			Channels = new List<OnlineChannelData>(other.Channels);
		}
	}

	/// <summary>
	/// Values of one channel in an online mode packet; the value arrays hold the raw device bytes.
	/// </summary>
	[Serializable]
	public class OnlineChannelData
	{
		public ushort Chandle;
		/// <summary>Measurement interval in milliseconds</summary>
		public int Interval;
		public ushort FormatType;
		public byte[] actValues;
		public byte[] minValues;
		public byte[] maxValues;
		/// <summary>True when the sensor of this channel was lost; the value arrays are then not set</summary>
		public bool SensorLostInfo;
	}
}
