/*
 * Decodes an 81-byte sensor parameter block at index into SensorParameters. It reads gain m and
 * offset b for each pressure channel and then for the temperature channel, and takes the two
 * channel masks from the block's last two bytes.
 */
using System;

namespace SensoWin.Communication
{
	public static class SensorParametersConverter
	{
		private const int m_streamLength = 81;
		private const int m_channelDataLength = 15;

		public static int streamLength
		{
			get
			{
				return m_streamLength;
			}
		}

		private static int channelDataLength
		{
			get
			{
				return m_channelDataLength;
			}
		}

		public static SensorParameters Convert(byte[] stream, int index)
		{
			if (stream.Length - index < streamLength)
			{
				throw new ArgumentException();
			}

			SensorParameters parameters = new SensorParameters(
				stream[index + streamLength - 2],
				stream[index + streamLength - 1]);

			// The block's first five bytes are skipped.
			index += 5;

			for (int i = 0; i < parameters.pChannelData.Length; i++)
			{
				parameters.pChannelData[i].m = ConversionHelper.ConvertToDouble(stream, index);
				index += ConversionHelper.floatLength;
				parameters.pChannelData[i].b = ConversionHelper.ConvertToDouble(stream, index);
				// m and b lie back to back at the start of each 15-byte channel record, and this
				// step moves to the next record.
				index += channelDataLength - ConversionHelper.floatLength;
			}

			parameters.tChannelData.m = ConversionHelper.ConvertToDouble(stream, index);
			index += ConversionHelper.floatLength;
			parameters.tChannelData.b = ConversionHelper.ConvertToDouble(stream, index);

			return parameters;
		}
	}
}
