/*
 * Turns a raw memory dump from the device into a Measurement. MemoryDirectoryConverter reads the
 * 512-byte directory into one inclusive page range per recording.
 * MemoryMeasurementConverter.Convert reads three headers at back-to-back offsets: project
 * properties, then memory parameters, then sensor parameters. It then sets the interval and data
 * type, builds the channels and fills them from value blocks, and finally gives each channel its
 * own interval from its sample count. MemoryParameters holds the decoded memory header fields and
 * the per-input value masks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SensoWin.DataClasses;

namespace SensoWin.Communication
{
	/// <summary>
	/// One recording's pages as an inclusive range; lastPageIndex is derived from the next
	/// recording's first page, not read from the stream.
	/// </summary>
	public class MemoryMeasurementRange
	{
		public int firstPageIndex;
		public int lastPageIndex;
	}

	/// <summary>
	/// The directory stream is 512 bytes. Byte 0 is the recording count, bytes 2-3 the next free
	/// page, then big-endian first-page words from byte 4 on.
	/// </summary>
	public static class MemoryDirectoryConverter
	{
		private const int m_streamLength = 512;

		public static int streamLength
		{
			get
			{
				return m_streamLength;
			}
		}

		public static List<MemoryMeasurementRange> Convert(byte[] stream)
		{
			List<MemoryMeasurementRange> retList = new List<MemoryMeasurementRange>();

			// A short stream gives an empty list instead of an exception.
			if (stream.Length < streamLength)
			{
				return retList;
			}

			// count is a single byte, so there are 0 to 255 entries. Example: count 2, words
			// 0x0010 and 0x0020, nextAddress 0x0030 give ranges 0x10–0x1F and 0x20–0x2F.
			int count = stream[0];
			retList.Capacity = count;
			// Byte 1 is not read; nextAddress is big-endian like the page words.
			int nextAddress = (stream[2] << 8) | (stream[3]);

			int addrPos = 4;
			for (int index = 0; index < count; index++)
			{
				retList.Add(new MemoryMeasurementRange());
				retList[index].firstPageIndex = (stream[addrPos] << 8) | (stream[addrPos + 1]);
				addrPos += 2;
			}
			// With count 0 the list stays empty, and this guard keeps retList[count - 1] from
			// indexing -1.
			if (count > 0)
			{
				for (int index = 0; index < count - 1; index++)
				{
					// Each range ends one page before the next one starts. The last ends before
					// nextAddress; example nextAddress 0x0100 gives last page 0x00FF.
					retList[index].lastPageIndex = retList[index + 1].firstPageIndex - 1;
				}
				retList[count - 1].lastPageIndex = nextAddress - 1;
			}

			return retList;
		}
	}

	public class MemoryMeasurementConverter
	{
		private byte[] m_stream;
		private Measurement m_measurement;
		private MemoryParametersInfo m_memoryParametersInfo;
		private SensorParameters m_sensorParameters;

		/// <summary>
		/// Each call builds a fresh converter, so the instance fields hold state for that one
		/// conversion only.
		/// </summary>
		public static Measurement Convert(byte[] stream)
		{
			return (new MemoryMeasurementConverter(stream)).Convert();
		}

		private MemoryMeasurementConverter(byte[] stream)
		{
			m_stream = stream;
		}

		private Measurement Convert()
		{
			m_measurement = new Measurement();
			// The stream starts with the project properties at offset 0; the other headers are
			// read at offsets after its length.
			m_measurement.projectProperties = ProjectPropertiesConverter.ConvertToProperties(m_stream);
			// In FAST format only the first input and only pressure channel bit 0 are kept, which
			// matches the masks applied below.
			if (m_measurement.projectProperties.recDataFormat == ProjectProperties.RecDataFormat.FAST)
			{
				// The loop starts at 1, so input 0 keeps its channels.
				for (int i = 1; i < m_measurement.projectProperties.inputDescriptions.Length; i++)
				{
					m_measurement.projectProperties.inputDescriptions[i].activeChannels = InputDescription.ActiveChannel.NONE_CHANNEL;
				}
			}
			m_measurement.short_name = "A";

			// mPktDateTime counts seconds from the base date built below; for example, 86400 gives
			// exactly one day after it.
			MemoryParameters memoryParameters = MemoryParametersConverter.Convert(m_stream, ProjectPropertiesConverter.streamLength);
			// 10000000 ticks per second
			m_measurement.dateTime = new DateTime((long)(memoryParameters.mPktDateTime * 10000000.0) + (new DateTime(2000, 1, 1)).Ticks);
			// This object is queried later, in FillChannels and FillInValueBlock, for the value
			// count, addresses, block type and active channels.
			m_memoryParametersInfo = new MemoryParametersInfo(memoryParameters, m_measurement.projectProperties);

			m_sensorParameters = SensorParametersConverter.Convert(m_stream, ProjectPropertiesConverter.streamLength + MemoryParametersConverter.streamLength);
			if (m_measurement.projectProperties.recDataFormat == ProjectProperties.RecDataFormat.FAST)
			{
				// Only bit 0 of the pressure mask survives, and temperature is removed, so
				// ChannelBuilder creates at most one channel.
				m_sensorParameters.pChannelMask &= 0x01;
				m_sensorParameters.tChannelMask = 0;
			}

			// The order matters: the interval and data type must be set before channels are built
			// and filled, and the interval is read below.
			FillMeasurementObject();
			ChannelBuilder.BuildChannels(m_sensorParameters, m_measurement);
			FillChannels();

			// This runs after FillChannels, so POINT mode replaces the rate-based interval only
			// for the result.
			if (m_measurement.projectProperties.recMode == ProjectProperties.RecMode.POINT)
			{
				m_measurement.interval = 1;
			}

			// A channel's length is the largest of its act, min and max counts.
			List<int> count = new List<int>(m_measurement.channels.Count);
			int maxCount = 0;
			foreach (Channel channel in m_measurement.channels)
			{
				// A channel is shown as min/max only when both lists received values.
				if (0 < channel.minValues.Count && 0 < channel.maxValues.Count)
				{
					channel.viewingOptions.viwingType = ChannelViewingOptions.ViewingType.MIN_MAX;
				}
				int cnt = channel.actValues.Count; //new: and if count of min/max is bigger then count of act
				if (cnt < channel.minValues.Count)
				{
					cnt = channel.minValues.Count;
				}
				if (cnt < channel.maxValues.Count)
				{
					cnt = channel.maxValues.Count;
				}
				count.Add(cnt);
				if (maxCount < cnt)
				{
					maxCount = cnt;
				}
			}

			// index pairs each channel with its entry in count, which relies on both loops walking
			// the channels in the same order.
			int index = 0;
			foreach (Channel channel in m_measurement.channels)
			{
				if (m_measurement.projectProperties.recMode == ProjectProperties.RecMode.POINT)
				{
					channel.interval = 1;
				}
				else if (count[index] == 0)
				{
					// A channel with no samples keeps the base interval, which also keeps the
					// branches below from dividing by zero.
					channel.interval = m_measurement.interval;
				}
				else if ((maxCount % count[index]) == 0)
				{
					// Channels with fewer samples get a proportionally longer interval. Example:
					// interval 1000, maxCount 100, count 25 gives 4000.
					channel.interval = (m_measurement.interval * maxCount) / count[index];
				}
				else
				{// new: (maxCount % count[index]) != 0
					// If the counts do not divide evenly, the ratio is rounded up. Example: 100/30
					// gives 4 × interval.
					channel.interval = m_measurement.interval * ((maxCount / count[index]) + 1);
				}
				index++;
			}
			return m_measurement;
		}

		/// <summary>
		/// Converts recRate to milliseconds: ms keeps it, s multiplies by 1000, min by 60000.
		/// Example: 5 min gives 300000. A unit outside these three leaves interval unchanged.
		/// </summary>
		private void FillMeasurementObject()
		{
			m_measurement.name = m_measurement.projectProperties.name;
			switch (m_measurement.projectProperties.recRateUnit)
			{
				case ProjectProperties.RecRateUnit.ms:
					m_measurement.interval = m_measurement.projectProperties.recRate;
					break;
				case ProjectProperties.RecRateUnit.s:
					m_measurement.interval = m_measurement.projectProperties.recRate * 1000;
					break;
				case ProjectProperties.RecRateUnit.min:
					m_measurement.interval = m_measurement.projectProperties.recRate * 1000 * 60;
					break;
			}
			if (m_measurement.projectProperties.recDataFormat == ProjectProperties.RecDataFormat.FAST)
			{
				// FAST stores four samples per record, so the interval is a quarter of the
				// recording rate.
				m_measurement.interval = m_measurement.interval / 4.0;
			}

			// FAST values go into actValues, so it maps to the ACT data type.
			if (m_measurement.projectProperties.recDataFormat == ProjectProperties.RecDataFormat.ACT
				|| m_measurement.projectProperties.recDataFormat == ProjectProperties.RecDataFormat.FAST
			   )
			{
				m_measurement.dataType = Measurement.DataType.ACT;
			}
			else if (m_measurement.projectProperties.recDataFormat == ProjectProperties.RecDataFormat.MIN_MAX)
			{
				m_measurement.dataType = Measurement.DataType.MIN_MAX;
			}
			else
			{
				// Any other format throws ArgumentException before channels are built, so Convert
				// produces no measurement.
				throw new ArgumentException();
			}
		}

		/// <summary>
		/// There is one value block per index. IsPTValue says whether that block also carries
		/// temperature values.
		/// </summary>
		private void FillChannels()
		{
			for (int index = 0; index < m_memoryParametersInfo.GetValueCount(); index++)
			{
				// Value addresses are offset by 512, past the stream header.
				FillInValueBlock(m_memoryParametersInfo.GetAddress(index) + 512, m_memoryParametersInfo.IsPTValue(index));
			}
		}

		/// <summary>
		/// address advances through the block in channel order: each active pressure channel, then
		/// temperature. A temperature slot still takes a channel index when the block has no
		/// temperature data, so the channels stay aligned.
		/// </summary>
		private void FillInValueBlock(int address, bool isPTValue)
		{
			int channelIndex = 0;
			// The loop also ends once every channel has been used, even if inputs remain.
			for (int index = 0; index < m_measurement.projectProperties.inputDescriptions.Length && channelIndex < m_measurement.channels.Count; index++)
			{
				if (m_memoryParametersInfo.IsActivePChannel(index))
				{
					// Pressure uses the calibration data for its input index, while every
					// temperature value uses the single tChannelData.
					FillInValue(ref address, m_measurement.channels[channelIndex], m_sensorParameters.pChannelData[index]);
					channelIndex++;
				}
				if (m_memoryParametersInfo.IsActiveTChannel(index))
				{
					if (isPTValue)
					{
						FillInValue(ref address, m_measurement.channels[channelIndex], m_sensorParameters.tChannelData);
					}
					channelIndex++;
				}
			}
		}

		/// <summary>
		/// Reads values at address and advances it by rawValueLength per value, so the caller's
		/// next read starts at the next channel's data. ACT reads one value, MIN_MAX reads two (min
		/// then max) and FAST reads four. Example: with rawValueLength L, MIN_MAX moves address by
		/// 2L.
		/// </summary>
		private void FillInValue(ref int address, Channel channel, SensorParameterData sensorParameterData)
		{
			if (m_measurement.projectProperties.recDataFormat == ProjectProperties.RecDataFormat.ACT)
			{
				channel.actValues.Add(ConversionHelper.ConvertRawValueToDouble(m_stream, address, sensorParameterData));
				address = address + ConversionHelper.rawValueLength;
			}
			else if (m_measurement.projectProperties.recDataFormat == ProjectProperties.RecDataFormat.MIN_MAX)
			{
				channel.minValues.Add(ConversionHelper.ConvertRawValueToDouble(m_stream, address, sensorParameterData));
				address = address + ConversionHelper.rawValueLength;
				channel.maxValues.Add(ConversionHelper.ConvertRawValueToDouble(m_stream, address, sensorParameterData));
				address = address + ConversionHelper.rawValueLength;
			}
			else if (m_measurement.projectProperties.recDataFormat == ProjectProperties.RecDataFormat.FAST)
			{
				// FAST packs four consecutive raw values per channel into each block.
				for (int i = 0; i < 4; i++)
				{
					channel.actValues.Add(ConversionHelper.ConvertRawValueToDouble(m_stream, address, sensorParameterData));
					address = address + ConversionHelper.rawValueLength;
				}
			}
			else
			{
				throw new ArgumentException();
			}
		}
	}

	/// <summary>
	/// Flags for which value kinds an input holds; all three start false.
	/// </summary>
	public class MeasurementValueMask
	{
		public bool hasAct = false;
		public bool hasMin = false;
		public bool hasMax = false;
	}

	/// <summary>
	/// Plain holder for the decoded memory header; every property except the two mask arrays is a
	/// direct get/set of its field.
	/// </summary>
	public class MemoryParameters
	{
		private byte m_mssRAMStatus;
		private byte m_mssRAMPKanal;
		private byte m_mssRAMTKanal;
		private int m_mPktPAnz;
		private int m_mPktPSize;
		private int m_mPktPOfs;
		private int m_mPktPTrg;
		private int m_mPktPRest;
		private int m_mPktPCnt;
		private int m_mPktPUsed;
		private int m_mPktTAnz;
		private int m_mPktTGap;
		private int m_mPktTSize;
		private int m_mPktTCnt;
		private long m_mPktTrgWert;
		private long m_mPktRAMSize;
		private long m_mPktRAMAdr;
		private byte m_mPktSize;
		/// <summary>
		/// Each instance creates its own four pressure and four temperature masks. The getters
		/// return these arrays, so callers change the entries in place, and the array references
		/// cannot be replaced.
		/// </summary>
		private MeasurementValueMask[] m_pMeasurementValueMasks = new MeasurementValueMask[4] { new MeasurementValueMask(), new MeasurementValueMask(), new MeasurementValueMask(), new MeasurementValueMask() };
		private MeasurementValueMask[] m_tMeasurementValueMasks = new MeasurementValueMask[4] { new MeasurementValueMask(), new MeasurementValueMask(), new MeasurementValueMask(), new MeasurementValueMask() };
		/// <summary>
		/// Read as seconds by MemoryMeasurementConverter when it builds the measurement's date and
		/// time.
		/// </summary>
		private long m_mPktDateTime;
		private bool m_mssRAMTrig;
		private int m_mssRAMPreAnz;
		private int m_mssRAMPastAnz;

		public byte mssRAMStatus
		{
			get
			{
				return m_mssRAMStatus;
			}
			set
			{
				m_mssRAMStatus = value;
			}
		}

		public byte mssRAMPKanal
		{
			get
			{
				return m_mssRAMPKanal;
			}
			set
			{
				m_mssRAMPKanal = value;
			}
		}

		public byte mssRAMTKanal
		{
			get
			{
				return m_mssRAMTKanal;
			}
			set
			{
				m_mssRAMTKanal = value;
			}
		}

		public int mPktPAnz
		{
			get
			{
				return m_mPktPAnz;
			}
			set
			{
				m_mPktPAnz = value;
			}
		}

		public int mPktPSize
		{
			get
			{
				return m_mPktPSize;
			}
			set
			{
				m_mPktPSize = value;
			}
		}

		public int mPktPOfs
		{
			get
			{
				return m_mPktPOfs;
			}
			set
			{
				m_mPktPOfs = value;
			}
		}

		public int mPktPTrg
		{
			get
			{
				return m_mPktPTrg;
			}
			set
			{
				m_mPktPTrg = value;
			}
		}

		public int mPktPRest
		{
			get
			{
				return m_mPktPRest;
			}
			set
			{
				m_mPktPRest = value;
			}
		}

		public int mPktPCnt
		{
			get
			{
				return m_mPktPCnt;
			}
			set
			{
				m_mPktPCnt = value;
			}
		}

		public int mPktPUsed
		{
			get
			{
				return m_mPktPUsed;
			}
			set
			{
				m_mPktPUsed = value;
			}
		}

		public int mPktTAnz
		{
			get
			{
				return m_mPktTAnz;
			}
			set
			{
				m_mPktTAnz = value;
			}
		}

		public int mPktTGap
		{
			get
			{
				return m_mPktTGap;
			}
			set
			{
				m_mPktTGap = value;
			}
		}

		public int mPktTSize
		{
			get
			{
				return m_mPktTSize;
			}
			set
			{
				m_mPktTSize = value;
			}
		}

		public int mPktTCnt
		{
			get
			{
				return m_mPktTCnt;
			}
			set
			{
				m_mPktTCnt = value;
			}
		}


		public long mPktTrgWert
		{
			get
			{
				return m_mPktTrgWert;
			}
			set
			{
				m_mPktTrgWert = value;
			}
		}

		public long mPktRAMSize
		{
			get
			{
				return m_mPktRAMSize;
			}
			set
			{
				m_mPktRAMSize = value;
			}
		}

		public long mPktRAMAdr
		{
			get
			{
				return m_mPktRAMAdr;
			}
			set
			{
				m_mPktRAMAdr = value;
			}
		}

		public byte mPktSize
		{
			get
			{
				return m_mPktSize;
			}
			set
			{
				m_mPktSize = value;
			}
		}

		public MeasurementValueMask[] pMeasurementValueMasks
		{
			get
			{
				return m_pMeasurementValueMasks;
			}
		}

		public MeasurementValueMask[] tMeasurementValueMasks
		{
			get
			{
				return m_tMeasurementValueMasks;
			}
		}

		public long mPktDateTime
		{
			get
			{
				return m_mPktDateTime;
			}
			set
			{
				m_mPktDateTime = value;
			}
		}

		public bool mssRAMTrig
		{
			get
			{
				return m_mssRAMTrig;
			}
			set
			{
				m_mssRAMTrig = value;
			}
		}

		public int mssRAMPreAnz
		{
			get
			{
				return m_mssRAMPreAnz;
			}
			set
			{
				m_mssRAMPreAnz = value;
			}
		}

		public int mssRAMPastAnz
		{
			get
			{
				return m_mssRAMPastAnz;
			}
			set
			{
				m_mssRAMPastAnz = value;
			}
		}

	}
}
