/*
 * Holds linear scaling data for four pressure channels and one temperature channel, plus one byte
 * mask per kind. Bit n of a mask being set marks channel n as active.
 */
namespace SensoWin.Communication
{
	public class SensorParameters
	{
		private SensorParameterData[] m_pChannelData = new SensorParameterData[4];
		
		private SensorParameterData m_tChannelData = new SensorParameterData();

		private byte m_pChannelMask;

		private byte m_tChannelMask;

		public SensorParameters(byte pChannelMask, byte tChannelMask)
		{
			// The array field starts with null slots, so each slot gets its own instance before
			// any caller sets m or b.
			for (int i = 0; i < pChannelData.Length; i++)
			{
				pChannelData[i] = new SensorParameterData();
			}

			m_pChannelMask = pChannelMask;
			m_tChannelMask = tChannelMask;
		}

		public SensorParameterData[] pChannelData
		{
			get
			{
				return m_pChannelData;
			}
		}

		public SensorParameterData tChannelData
		{
			get
			{
				return m_tChannelData;
			}
		}

		public byte pChannelMask
		{
			get
			{
				return m_pChannelMask;
			}
			set
			{
				m_pChannelMask = value;
			}
		}

		public byte tChannelMask
		{
			get
			{
				return m_tChannelMask;
			}
			set
			{
				m_tChannelMask = value;
			}
		}

		public bool IsPChannelActive(int index)
		{
			return IsChannelActive(index, ref m_pChannelMask);
		}

		public bool IsTChannelActive(int index)
		{
			return IsChannelActive(index, ref m_tChannelMask);
		}
		
		private bool IsChannelActive(int index, ref byte channelMask)
		{
			// Example: mask 5 (binary 101) with index 2 gives 1 << 2 = 4 and 5 & 4 = 4, so the
			// channel is active; index 1 gives 5 & 2 = 0, so it is inactive.
			return (0 != (channelMask & (1 << index)));
		}
	}
}
