/*
 * Big-endian encoders and decoders for the device's field formats. Decimal values use five bytes:
 * a four-byte mantissa plus a byte holding the negative power of ten. Unsigned shorts use two
 * bytes. Two-byte raw sensor values are read as signed and passed to the sensor parameter data for
 * scaling. The length properties let callers step through a stream field by field.
 */
using System;

namespace SensoWin.Communication
{
    public static class ConversionHelper
    {
        private const int m_floatLength = 5;
        private const int m_shortLength = 2;
        private const int m_rawValueLength = 2;
        static public int floatLength
        {
            get { return ConversionHelper.m_floatLength; }
        }
        static public int shortLength
        {
            get { return ConversionHelper.m_shortLength; }
        }
        static public int rawValueLength
        {
            get { return ConversionHelper.m_rawValueLength; }
        }

        static public double ConvertToDouble(byte[] stream, int index)
        {
            // The mantissa is summed as an int, so a first byte of 0x80 or above gives a negative
            // value. Bytes 00 00 30 39 02 decode as 12345 × 10^-2 = 123.45.
            double d = (double)((stream[index] << 24) + (stream[index + 1] << 16) + (stream[index + 2] << 8) + (stream[index + 3]));
            double order = (double)(-stream[index + 4]);
            return d * Math.Pow(10.0, order);
        }
        static public void ConvertDoubleToStream(double val, byte[] stream, int index)
        {
            // The exponent is always 4. For example, 1.5 becomes 15000, written as 00 00 3A 98 04,
            // and ConvertToDouble reads it back as 1.5. The uint cast drops digits beyond four
            // decimals.
            ushort order = (ushort)(floatLength - 1);

            UInt32 bin = (UInt32)(val * Math.Pow(10.0, order));
            stream[index] = (byte)((bin >> 24) & 0xff);
            stream[index + 1] = (byte)((bin >> 16) & 0xff);
            stream[index + 2] = (byte)((bin >> 8) & 0xff);
            stream[index + 3] = (byte)(bin & 0xff);
            stream[index + 4] = (byte)order;
        }
        static public ushort ConvertToUShort(byte[] stream, int index)
        {
            // High byte first, so 01 F4 reads as 500.
            return (ushort)((stream[index] << 8) + stream[index + 1]);
        }
        static public void ConvertUShortToStream(UInt16 val, byte[] stream, int index)
        {
            stream[index] = (byte)((val >> 8) & 0xff);
            stream[index + 1] = (byte)(val & 0xff);
        }
        static public double ConvertRawValueToDouble(byte[] stream, int index, SensorParameterData sensorParameterData)
        {
            // Read as a signed 16-bit value, so FF FE becomes -2 before scaling.
            return sensorParameterData.ConvertRawData((short)((stream[index] << 8) + stream[index + 1]));
        }
    }
}
