/*
 * Decodes a fixed 71-byte block of recorder memory settings into a MemoryParameters object, then
 * answers questions about it while recorded data is read out. MemoryParametersConverter.Convert
 * walks the byte array with a moving index, reading single bytes, big-endian four-byte values and
 * ConversionHelper shorts in a fixed order. MemoryParametersInfo pairs the decoded parameters with
 * ProjectProperties: the recording data format and mode decide which channels count as active, how
 * many values exist and where a value sits. GetAddress and IsPTValue both go through
 * CalculateMpSp, which maps a value index onto a ring-buffer position measured from the trigger
 * point.
 */
using System;

using SensoWin.DataClasses;

namespace SensoWin.Communication
{
    public static class MemoryParametersConverter
    {
        /// <summary>
        /// Sum of the field sizes read in Convert: 3 status bytes, 11 shorts, 3 longs, 1 byte, 24
        /// mask bytes, 1 long, 1 byte and 2 shorts. With a two-byte ConversionHelper.shortLength
        /// that is 3+22+12+1+24+4+1+4 = 71.
        /// </summary>
        private const int m_streamLength = 71;
        private const int m_longLength = 4;

        public static int streamLength { get { return m_streamLength; } }

        public static MemoryParameters Convert(byte[] stream, int index)
        {
            // Rejects a block with fewer than 71 bytes left from index, so the fixed reads below
            // cannot run past the end; bytes after the block are ignored.
            if (stream.Length - index < streamLength)
                throw new ArgumentException();

            MemoryParameters memoryParameters = new MemoryParameters();

            // Fields are read strictly in wire order, and each read moves index past its own
            // width, so inserting or reordering a read shifts every later field.
            memoryParameters.mssRAMStatus = stream[index]; index++;
            memoryParameters.mssRAMPKanal = stream[index]; index++;
            memoryParameters.mssRAMTKanal = stream[index]; index++;

            memoryParameters.mPktPAnz =      ConversionHelper.ConvertToUShort(stream, index); index += ConversionHelper.shortLength;
            memoryParameters.mPktPSize =     ConversionHelper.ConvertToUShort(stream, index); index += ConversionHelper.shortLength;
            memoryParameters.mPktPOfs =      ConversionHelper.ConvertToUShort(stream, index); index += ConversionHelper.shortLength;
            memoryParameters.mPktPTrg =      ConversionHelper.ConvertToUShort(stream, index); index += ConversionHelper.shortLength;
            memoryParameters.mPktPRest =     ConversionHelper.ConvertToUShort(stream, index); index += ConversionHelper.shortLength;
            memoryParameters.mPktPCnt =      ConversionHelper.ConvertToUShort(stream, index); index += ConversionHelper.shortLength;
            memoryParameters.mPktPUsed =     ConversionHelper.ConvertToUShort(stream, index); index += ConversionHelper.shortLength;
            memoryParameters.mPktTAnz =      ConversionHelper.ConvertToUShort(stream, index); index += ConversionHelper.shortLength;
            memoryParameters.mPktTGap =      ConversionHelper.ConvertToUShort(stream, index); index += ConversionHelper.shortLength;
            memoryParameters.mPktTSize =     ConversionHelper.ConvertToUShort(stream, index); index += ConversionHelper.shortLength;
            memoryParameters.mPktTCnt =      ConversionHelper.ConvertToUShort(stream, index); index += ConversionHelper.shortLength;

            memoryParameters.mPktTrgWert =   ConvertToLong(stream, index); index += m_longLength;
            memoryParameters.mPktRAMSize =   ConvertToLong(stream, index); index += m_longLength;
            memoryParameters.mPktRAMAdr =    ConvertToLong(stream, index); index += m_longLength;

            memoryParameters.mPktSize = stream[index]; index++;

            // Four channel slots of six flag bytes each, in the order P act, min, max, then T act,
            // min, max; a flag is true only when its byte is exactly 1, so 0 and 2 both read
            // false.
            for (int i = 0; i < 4; i++) 
            {
                memoryParameters.pMeasurementValueMasks[i].hasAct = (stream[index] == 1); index++;
                memoryParameters.pMeasurementValueMasks[i].hasMin = (stream[index] == 1); index++;
                memoryParameters.pMeasurementValueMasks[i].hasMax = (stream[index] == 1); index++;

                memoryParameters.tMeasurementValueMasks[i].hasAct = (stream[index] == 1); index++;
                memoryParameters.tMeasurementValueMasks[i].hasMin = (stream[index] == 1); index++;
                memoryParameters.tMeasurementValueMasks[i].hasMax = (stream[index] == 1); index++;
            }

            memoryParameters.mPktDateTime =  ConvertToLong(stream, index); index += m_longLength;
            memoryParameters.mssRAMTrig =    (stream[index] == 1); index++;
            memoryParameters.mssRAMPreAnz =  ConversionHelper.ConvertToUShort(stream, index); index += ConversionHelper.shortLength;
            memoryParameters.mssRAMPastAnz = ConversionHelper.ConvertToUShort(stream, index); index += ConversionHelper.shortLength;

            return memoryParameters;
        }

        /// <summary>
        /// Big-endian, so bytes 00 00 01 2C give 300. The shifts are done in int and widened
        /// afterwards, so a first byte of 0x80 or more gives a negative result, e.g. 80 00 00 00
        /// becomes -2147483648.
        /// </summary>
        private static long ConvertToLong(byte[] stream, int index)
        {
            return (stream[index] << 24) | (stream[index + 1] << 16) | (stream[index + 2] << 8) | stream[index + 3];
        }
    }

    public class MemoryParametersInfo
    {
        private MemoryParameters m_memoryParameters;
        private ProjectProperties m_properties;

        /// <summary>
        /// 
        /// </summary>
        /// <param name="memoryParameters"></param>
        /// <param name="properties"></param>
        public MemoryParametersInfo(MemoryParameters memoryParameters, ProjectProperties properties)
        {
            m_memoryParameters = memoryParameters;
            m_properties = properties;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="inputIndex"></param>
        /// <returns></returns>
        public bool IsActivePChannel(int inputIndex)
        {
            // The bound check uses >=, so an index equal to the mask array length
            // returns false before the array access below.
            if (inputIndex < 0 || inputIndex >= m_memoryParameters.pMeasurementValueMasks.Length)
                return false;
            // In FAST format only input 0 can be an active P channel; every other input reports
            // false even with its masks set.
            if (ProjectProperties.RecDataFormat.FAST == m_properties.recDataFormat && inputIndex > 0)
                return false;

            return (m_memoryParameters.pMeasurementValueMasks[inputIndex].hasAct ||
                    m_memoryParameters.pMeasurementValueMasks[inputIndex].hasMin ||
                    m_memoryParameters.pMeasurementValueMasks[inputIndex].hasMax);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="inputIndex"></param>
        /// <returns></returns>
        public bool IsActiveTChannel(int inputIndex)
        {
            if (inputIndex < 0 || inputIndex >= m_memoryParameters.tMeasurementValueMasks.Length)
                return false;

            // FAST recordings have no active T channels, so every index reports false here.
            if (ProjectProperties.RecDataFormat.FAST == m_properties.recDataFormat)
                return false;

            return (m_memoryParameters.tMeasurementValueMasks[inputIndex].hasAct ||
                    m_memoryParameters.tMeasurementValueMasks[inputIndex].hasMin ||
                    m_memoryParameters.tMeasurementValueMasks[inputIndex].hasMax);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public int GetValueCount()
        {
            // Point and start/stop recordings use the count of used points; other modes add
            // pre-trigger and post-trigger counts, e.g. 100 + 200 = 300.
            if (m_properties.recMode == ProjectProperties.RecMode.POINT || m_properties.recMode == ProjectProperties.RecMode.START_STOP)
                return m_memoryParameters.mPktPUsed;
            else
                return m_memoryParameters.mssRAMPreAnz + m_memoryParameters.mssRAMPastAnz;
        }

        public int GetTValueCount()
        {
            // One T value exists per mPktTGap + 1 values: 300 values with a gap of 2 give 300 / 3
            // = 100, and integer division drops any remainder.
            return GetValueCount() / (m_memoryParameters.mPktTGap + 1);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public bool IsPTValue(int index)
        {
            // True when the ring position is a multiple of gap + 1; with a gap of 1, positions 0,
            // 2 and 4 qualify.
            return (CalculateMpSp(index) % (m_memoryParameters.mPktTGap + 1) == 0);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public int GetAddress(int index)
        {
            int address;

            // In FAST format mpSp is already scaled by 4, so mpSp * 2 below gives 8 bytes per ring
            // slot; formats other than ACT, MIN_MAX and FAST yield address 0.
            int mpSp = CalculateMpSp(index);

            // Adds the bytes of mpSp P records and of ceil(mpSp / (gap + 1)) T records. Example:
            // mpSp 5, gap 1, P size 4 and T size 6 give 5*4 + ceil(2.5)*6 = 20 + 18 = 38.
            if (ProjectProperties.RecDataFormat.ACT == m_properties.recDataFormat || ProjectProperties.RecDataFormat.MIN_MAX == m_properties.recDataFormat)
                address = mpSp * m_memoryParameters.mPktPSize + (int)Math.Ceiling((double)mpSp / (m_memoryParameters.mPktTGap + 1)) * m_memoryParameters.mPktTSize;
            else if (ProjectProperties.RecDataFormat.FAST == m_properties.recDataFormat)
                address = mpSp * 2;
            else
                address = 0;

            return address;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        private int CalculateMpSp(int index)
        {
            int mpSp;

            // Index 0 maps to the trigger slot minus the pre-trigger count. With 1000 slots,
            // trigger 50 and 100 pre-trigger values, index 0 gives -50, which wraps to 950. Only
            // one wrap is applied, so the raw value must lie within one buffer length of the
            // range.
            if (ProjectProperties.RecDataFormat.ACT == m_properties.recDataFormat || ProjectProperties.RecDataFormat.MIN_MAX == m_properties.recDataFormat)
            {
                mpSp = index + m_memoryParameters.mPktPTrg - m_memoryParameters.mssRAMPreAnz;
                if (mpSp < 0)
                    mpSp += m_memoryParameters.mPktPAnz;
                else if (mpSp >= m_memoryParameters.mPktPAnz)
                    mpSp -= m_memoryParameters.mPktPAnz;
            }
            else if (ProjectProperties.RecDataFormat.FAST == m_properties.recDataFormat)
            {
                // Same ring arithmetic scaled by 4, wrapping by four times the slot count; in the
                // example above, index 0 gives -200, which wraps to 3800.
                mpSp = (index + m_memoryParameters.mPktPTrg - m_memoryParameters.mssRAMPreAnz) * 4;
                if (mpSp < 0)
                    mpSp += m_memoryParameters.mPktPAnz * 4;
                else if (mpSp >= m_memoryParameters.mPktPAnz * 4)
                    mpSp -= m_memoryParameters.mPktPAnz * 4;
            }
            else
                mpSp = 0;

            return mpSp;
        }
    }
}
