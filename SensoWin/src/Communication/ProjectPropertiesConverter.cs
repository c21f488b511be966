/*
 * Translates ProjectProperties to and from a fixed 303-byte block. The block holds single-byte
 * enum codes, unsigned shorts, one floating trigger level and a 15-byte name, followed by one
 * 65-byte block per input description. ConvertToProperties and ConvertToStream walk the same field
 * order with a running index. The private description and string helpers serve both directions, so
 * any layout change must be made in the reader and the writer together. Numeric encoding is left
 * to ConversionHelper.
 */
using System;

using SensoWin.DataClasses;

namespace SensoWin.Communication
{
	public static class ProjectPropertiesConverter
	{
		/// <summary>
		/// ConvertToStream allocates exactly this many bytes and writes at running offsets. The
		/// value must therefore cover the header, the name and one description block per entry of
		/// inputDescriptions; a larger layout without raising it overruns the array.
		/// </summary>
		private const int m_streamLength = 303;
		/// <summary>
		/// Size of one InputDescription block. The helpers receive index by value, so callers
		/// advance by this amount themselves.
		/// </summary>
		private const int m_descStreamLength = 65;
		private const int m_nameLength = 15;
		private const int m_unitLength = 6;

		public static int streamLength
		{
			get
			{
				return m_streamLength;
			}
		}

		public static ProjectProperties ConvertToProperties(byte[] stream)
		{
			// Only too-short input is rejected; bytes past the first 303 are ignored.
			if (stream.Length < streamLength)
			{
				throw new ArgumentException();
			}

			int index = 0;

			ProjectProperties properties = new ProjectProperties();

			// Enum casts do not validate: a byte with no matching member still becomes that
			// numeric enum value.
			properties.recMode = (ProjectProperties.RecMode)stream[index];
			index++;

			properties.recTimeUnit = (ProjectProperties.RecTimeUnit) stream[index];
			index++;

			properties.recDuration = ConversionHelper.ConvertToUShort(stream, index);
			index += ConversionHelper.shortLength;

			properties.recPreTrigger = ConversionHelper.ConvertToUShort(stream, index);
			index += ConversionHelper.shortLength;

			properties.recTriggerInput = (ProjectProperties.RecTriggerInput) stream[index];
			index++;
			
			properties.recTriggerLevel = ConversionHelper.ConvertToDouble(stream, index);
			index += ConversionHelper.floatLength;

			properties.recTriggerSlope = (ProjectProperties.RecTriggerSlope)stream[index];
			index++;

			properties.recAutoReady = (ProjectProperties.RecAutoReady)stream[index];
			index++;

			properties.recDataFormat = (ProjectProperties.RecDataFormat) stream[index];
			index++;

			properties.recConfig = (ProjectProperties.RecConfig) stream[index];
			index++;

			properties.recRateUnit = (ProjectProperties.RecRateUnit) stream[index];
			index++;

			properties.recRate = ConversionHelper.ConvertToUShort(stream, index);
			index += ConversionHelper.shortLength;

			properties.dispLine2 = (ProjectProperties.DispLine2) stream[index];
			index++;

			properties.dispLine3 = (ProjectProperties.DispLine3) stream[index];
			index++;

			properties.dispLine4 = (ProjectProperties.DispLine4) stream[index];
			index++;

			properties.dispMode = (ProjectProperties.DispMode) stream[index];
			index++;

			properties.autoPower = (ProjectProperties.AutoPower) stream[index];
			index++;

			properties.unitPressure = (ProjectProperties.UnitPressure) stream[index];
			index++;

			properties.unitTemp = (ProjectProperties.UnitTemp) stream[index];
			index++;

			properties.unitFlow = (ProjectProperties.UnitFlow) stream[index];
			index++;

			properties.unitPower = (ProjectProperties.UnitPower) stream[index];
			index++;

			properties.name = ConvertToString(stream, index, m_nameLength);
			index += m_nameLength;

			// The helper's own index increments are lost on return, so the loop steps by the fixed
			// block size; the second description starts 65 bytes after the first.
			for (int i = 0; i < properties.inputDescriptions.Length; i++)
			{
				properties.inputDescriptions[i] = ConvertToInputDescription(stream, index);
				index += m_descStreamLength;
			}

			return properties;
		}

		public static byte[] ConvertToStream(ProjectProperties properties)
		{
			int index = 0;

			// The new array is zero-filled, so any byte no field writes stays 0.
			byte[] stream = new byte[streamLength];

			// Casting to byte keeps only the low 8 bits, so an enum value above 255 would be
			// truncated.
			stream[index] = (byte) properties.recMode;
			index++;

			stream[index] = (byte) properties.recTimeUnit;
			index++;

			ConversionHelper.ConvertUShortToStream(properties.recDuration, stream, index);
			index += ConversionHelper.shortLength;

			ConversionHelper.ConvertUShortToStream(properties.recPreTrigger, stream, index);
			index += ConversionHelper.shortLength;

			stream[index] = (byte) properties.recTriggerInput;
			index++;

			ConversionHelper.ConvertDoubleToStream(properties.recTriggerLevel, stream, index);
			index += ConversionHelper.floatLength;

			stream[index] = (byte) properties.recTriggerSlope;
			index++;

			stream[index] = (byte) properties.recAutoReady;
			index++;

			stream[index] = (byte) properties.recDataFormat;
			index++;

			stream[index] = (byte) properties.recConfig;
			index++;

			stream[index] = (byte) properties.recRateUnit;
			index++;

			ConversionHelper.ConvertUShortToStream(properties.recRate, stream, index);
			index += ConversionHelper.shortLength;

			stream[index] = (byte) properties.dispLine2;
			index++;

			stream[index] = (byte) properties.dispLine3;
			index++;

			stream[index] = (byte) properties.dispLine4;
			index++;

			stream[index] = (byte) properties.dispMode;
			index++;

			stream[index] = (byte) properties.autoPower;
			index++;

			stream[index] = (byte) properties.unitPressure;
			index++;

			stream[index] = (byte) properties.unitTemp;
			index++;

			stream[index] = (byte) properties.unitFlow;
			index++;

			stream[index] = (byte) properties.unitPower;
			index++;

			// The name is cut or zero-padded to exactly 15 bytes.
			ConvertStringToStream(properties.name, stream, index, m_nameLength);
			index += m_nameLength;

			for (int i = 0; i < properties.inputDescriptions.Length; i++)
			{
				ConvertInputDescriptionToStream(properties.inputDescriptions[i], stream, index);
				index += m_descStreamLength;
			}

			return stream;
		}

		/// <summary>
		/// Reads fields in the same order ConvertInputDescriptionToStream writes them; the two must
		/// change together.
		/// </summary>
		private static InputDescription ConvertToInputDescription(byte[] stream, int index)
		{
			InputDescription inputDescription = new InputDescription();
			inputDescription.name = ConvertToString(stream, index, m_nameLength);
			index += m_nameLength;

			inputDescription.auxValUnit = ConvertToString(stream, index, m_unitLength);
			index += m_unitLength;

			inputDescription.auxValFrom = ConversionHelper.ConvertToDouble(stream, index);
			index += ConversionHelper.floatLength;

			inputDescription.auxValTo = ConversionHelper.ConvertToDouble(stream, index);
			index += ConversionHelper.floatLength;

			inputDescription.auxSgnUnit = (InputDescription.SignalUnit) stream[index];
			index++;

			inputDescription.auxSgnFrom = ConversionHelper.ConvertToDouble(stream, index);
			index += ConversionHelper.floatLength;

			inputDescription.auxSgnTo = ConversionHelper.ConvertToDouble(stream, index);
			index += ConversionHelper.floatLength;

			inputDescription.pUnit = ConvertToString(stream, index, m_unitLength);
			index += m_unitLength;

			inputDescription.pFS = ConversionHelper.ConvertToDouble(stream, index);
			index += ConversionHelper.floatLength;

			inputDescription.tUnit = ConvertToString(stream, index, m_unitLength);
			index += m_unitLength;

			inputDescription.tFS = ConversionHelper.ConvertToDouble(stream, index);
			index += ConversionHelper.floatLength;

			inputDescription.activeChannels = (InputDescription.ActiveChannel) stream[index];
			index++;

			return inputDescription;
		}

		/// <summary>
		/// index is a local copy, so the increments here only track offsets within the block and do
		/// not reach the caller.
		/// </summary>
		private static void ConvertInputDescriptionToStream(InputDescription inputDescription, byte[] stream, int index)
		{
			ConvertStringToStream(inputDescription.name, stream, index, m_nameLength);
			index += m_nameLength;

			ConvertStringToStream(inputDescription.auxValUnit, stream, index, m_unitLength);
			index += m_unitLength;

			ConversionHelper.ConvertDoubleToStream(inputDescription.auxValFrom, stream, index);
			index += ConversionHelper.floatLength;

			ConversionHelper.ConvertDoubleToStream(inputDescription.auxValTo, stream, index);
			index += ConversionHelper.floatLength;

			stream[index] = (byte) inputDescription.auxSgnUnit;
			index++;

			ConversionHelper.ConvertDoubleToStream(inputDescription.auxSgnFrom, stream, index);
			index += ConversionHelper.floatLength;

			ConversionHelper.ConvertDoubleToStream(inputDescription.auxSgnTo, stream, index);
			index += ConversionHelper.floatLength;

			ConvertStringToStream(inputDescription.pUnit, stream, index, m_unitLength);
			index += m_unitLength;

			ConversionHelper.ConvertDoubleToStream(inputDescription.pFS, stream, index);
			index += ConversionHelper.floatLength;

			ConvertStringToStream(inputDescription.tUnit, stream, index, m_unitLength);
			index += m_unitLength;

			ConversionHelper.ConvertDoubleToStream(inputDescription.tFS, stream, index);
			index += ConversionHelper.floatLength;

			stream[index] = (byte) inputDescription.activeChannels;
			index++;
		}

		private static string ConvertToString(byte[] stream, int index, int length)
		{
			// -1 means no zero terminator has been found yet.
			int len = -1;
			System.Collections.Generic.List<int> indexOfDegree = new System.Collections.Generic.List<int>();

			for (int i = 0; i < length; i++)
			{
				// Scanning stops at the first zero byte, so degree positions after a terminator
				// are never recorded and every recorded position lies inside the decoded text.
				if (-1 == len && 0 == stream[index + i])
				{
					len = i;
					break;
				}
				else if (176 == stream[index + i])  // degree symbol
				{
					indexOfDegree.Add(i);
				}
			}

			// The field has no zero byte, so the whole width is text; a 15-character name fills
			// all 15 bytes.
			if (-1 == len)
			{
				len = length;
			}

			// ASCII decoding turns bytes above 127, including 176, into '?', which is why the
			// degree positions were saved first. Example: bytes 176, 'C', 0 decode to "?C", and
			// position 0 then becomes '°', giving "°C".
			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder(System.Text.Encoding.ASCII.GetString(stream, index, len));

			foreach (int i in indexOfDegree)
			{
				stringBuilder[i] = '°';
			}

			return stringBuilder.ToString();
		}

		private static void ConvertStringToStream(string str, byte[] stream, int index, int length)
		{
			int len;
			// Longer strings are truncated to the field width; a null str throws here.
			if (str.Length <= length)
			{
				len = str.Length;
			}
			else
			{
				len = length;
			}

			// ASCII encoding writes '?' for every non-ASCII character. The loop then puts byte 176
			// back wherever the character is '°' (U+00B0, value 176); other non-ASCII characters
			// stay '?'.
			System.Text.Encoding.ASCII.GetBytes(str, 0, len, stream, index);
			for (int i = 0; i < len; i++)
			{
				if (176 == str[i]) // degree symbol
				{
					stream[index + i] = 176;
				}
			}

			// Zero padding terminates shorter strings for ConvertToString; a string of exactly the
			// field width is stored without a terminator.
			for (int i = len; i < length; i++)
			{
				stream[index + i] = 0;
			}
		}
	}
}
