using System;
using System.Buffers;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using Dahomey.Cbor;
using Dahomey.Cbor.ObjectModel;
using Dahomey.Cbor.Util;
using Khendys.Controls;
using SensoWin.DataClasses;
using static SensoWin.DataClasses.SMCProjectProperties;

namespace SensoWin.Utilities
{
    [Serializable]
    public sealed class CborHelper
    {


        #region fields
        private enum TagType : int
        {
            TAG_TYPE_NULL = 0,
            TAG_TYPE_CHECKSUM = 1,
            TAG_TYPE_ATTRS_FILE = 2,
            TAG_TYPE_ATTRS_CHANNEL = 3,
            TAG_TYPE_DATA_LIST = 4,
            TAG_TYPE_DATA = 5,
        }

        public enum WriteMeasurementFormat : int
        {
            MEASUREMENT_FORMAT_ACT = 1,
            MEASUREMENT_FORMAT_ACTMINMAX = 2,
            MEASUREMENT_FORMAT_FREQUENCY_UCNT = 3,
            MEASUREMENT_FORMAT_ENCODER_SCNT = 4,
            MEASUREMENT_FORMAT_DINOUT_ACT = 5,
            MEASUREMENT_FORMAT_GENERIC_ACT = 6,
            MEASUREMENT_FORMAT_GENERIC_ACTMINMAX = 7,
            MEASUREMENT_FORMAT_DINOUT_ACTMINMAX = 8,
            MEASUREMENT_FORMAT_CALC_ACT = 9,
            MEASUREMENT_FORMAT_CALC_ACTMINMAX = 10,
            MEASUREMENT_FORMAT_FREQUENCY_ACTMINMAX = 11,
            MEASUREMENT_FORMAT_ENCODER_ACTMINMAX = 12
        }

        public enum WriteModuleMeasurementFormat : int
        {
            MODULE_FORMAT_ACT = 0,
            MODULE_FORMAT_ACTMINMAX = 1,
            MODULE_FORMAT_FREQUENCY_UCNT = 2,
            MODULE_FORMAT_ENCODER_SCNT = 3,
            MODULE_FORMAT_DINOUT_ACT = 4,
            MODULE_FORMAT_GENERIC_CAN = 5,
            MODULE_FORMAT_CALC_ACT = 6
        }

        public enum WriteMeasurementMethodType : int
        {
            MEASUREMENT_METHOD_TYPE_NO_MEASUREMENT = 0,
            MEASUREMENT_METHOD_TYPE_START_STOP = 1,
            MEASUREMENT_METHOD_TYPE_DATA_LOGGER = 2,
            MEASUREMENT_METHOD_TYPE_POINT_MEASUREMENT = 3,
            MEASUREMENT_METHOD_TYPE_TRIGGER = 4,
            MEASUREMENT_METHOD_TYPE_TRIGGER_LOGIC = 5,
            MEASUREMENT_METHOD_TYPE_FAST_MEASUREMENT = 6,
            MEASUREMENT_METHOD_TYPE_MAX = 7

        }

        private enum DataType : int
        {
            ACT_DATA = 0,
            MIN_DATA = 1,
            MAX_DATA = 2
        }

        private const ulong MAXIMUM_NUMBER_OF_SAMPLE_FOR_POINT_MEASUREMENT = 999;
        private const ulong MEASUREMENT_WRITE_MAXIMUM_NUMBER_OF_BYTES = 32000000;
        private const ulong MAXIMUM_RAM_TO_FILE_CHUNCK = 65256;
        private const ulong MAXIMUM_RAM_CHUNCK_ACTMINMAX = 10876;

        private const uint MagicNumber = 0x7363636F;


        private FileStream m_streamPreview = null;
        private FileStream m_stream = null;
        private ulong m_chartStartDateAndTimeInMs = 0;
        static uint m_checksum = 0;
        private const int CH_UUID_LENGTH = 36;
        private static Dictionary<long, long> m_indexMap = new Dictionary<long, long>(); // offset, size
        private static Dictionary<long, long> m_indexMapPreview = new Dictionary<long, long>();
        private const int MIN_WARNING_VALUE = 0;
        private const int MAX_WARNING_VALUE = 1;
        private const int MIN_ALARM_VALUE = 2;
        private const int MAX_ALARM_VALUE = 3;
        const string Version = "0.1.0";

        #endregion
        #region properties
        public ulong ChartStartDateAndTimeInMs
        {
            get => m_chartStartDateAndTimeInMs; set => m_chartStartDateAndTimeInMs = value;
        }

        public static Dictionary<long, long> IndexMap
        {
            get => m_indexMap; set => m_indexMap = value;
        }

        #endregion
        #region constructors
        public CborHelper()
        {
            m_checksum = 0;
        }
        ~CborHelper()
        {
            if (m_stream != null && m_stream.CanWrite)
            {
                m_stream.Flush();
                m_stream.Close();
                m_stream = null;
            }

            if (m_streamPreview != null && m_streamPreview.CanWrite)
            {
                m_streamPreview.Flush();
                m_streamPreview.Close();
                m_streamPreview = null;
            }
        }
        #endregion
        #region privates

        private byte[] getChannelData(ref byte[] valueBuffer, byte sampleSize, DataType type)
        {
            byte[] outputData = new byte[valueBuffer.Length / 3];

            int startIndex = 0;

            int jumpSize = 3 * sampleSize;

            int max = valueBuffer.Length;
            int i = 0;
            int j = 0;
            switch (type)
            {
                case DataType.ACT_DATA:
                    startIndex = 0;
                    break;
                case DataType.MIN_DATA:
                    startIndex = sampleSize;
                    break;
                case DataType.MAX_DATA:
                    startIndex = sampleSize * 2;
                    break;
            }

            i = startIndex;
            while (i < max)
            {
                for (int k = 0; k < sampleSize; k++)
                {
                    outputData[j++] = valueBuffer[i + k];
                }

                i += jumpSize;
            }

            return outputData;

        }

        private void addPointsToChannels(DataClasses.Measurement measurement, ulong chandle, ulong timestamp, ulong interval, byte[] values, WriteMeasurementFormat format)
        {

            int chcount = measurement.channels.FindIndex(channel => channel.Chandle == chandle);
            if (chcount != -1)
            {
                ChannelSMC tmpChannel = new ChannelSMC();
                ChannelSMC currentChannel = (ChannelSMC)measurement.channels[chcount];

                bool hasMinMax = false;
                byte sampleSize = 2;

                currentChannel.interval = interval / 1000.0;
                tmpChannel.interval = interval / 1000.0;
                tmpChannel.ValueType = currentChannel.ValueType;
                tmpChannel.ValueScalingLower = currentChannel.ValueScalingLower;
                tmpChannel.ValueScalingUpper = currentChannel.ValueScalingUpper;
                tmpChannel.Factor = currentChannel.Factor;
                tmpChannel.Offset = currentChannel.Offset;
                tmpChannel.InvertDirection = currentChannel.InvertDirection;
                tmpChannel.Unit = currentChannel.Unit;

                switch (format)
                {
                    case WriteMeasurementFormat.MEASUREMENT_FORMAT_ACT:
                        sampleSize = 2;
                        tmpChannel.FormatData = ChannelSMC.FormatDataType.ACT;
                        break;

                    case WriteMeasurementFormat.MEASUREMENT_FORMAT_ACTMINMAX:
                        sampleSize = 2;
                        tmpChannel.FormatData = ChannelSMC.FormatDataType.ACT;
                        hasMinMax = true;
                        break;

                    case WriteMeasurementFormat.MEASUREMENT_FORMAT_CALC_ACT:
                        sampleSize = 4;
                        tmpChannel.FormatData = ChannelSMC.FormatDataType.CALC_ACT;
                        break;

                    case WriteMeasurementFormat.MEASUREMENT_FORMAT_CALC_ACTMINMAX:
                        sampleSize = 4;
                        tmpChannel.FormatData = ChannelSMC.FormatDataType.CALC_ACT;
                        hasMinMax = true;
                        break;

                    case WriteMeasurementFormat.MEASUREMENT_FORMAT_DINOUT_ACT:
                        sampleSize = 2;
                        tmpChannel.FormatData = ChannelSMC.FormatDataType.DINOUT_ACT;
                        break;

                    case WriteMeasurementFormat.MEASUREMENT_FORMAT_DINOUT_ACTMINMAX:
                        tmpChannel.FormatData = ChannelSMC.FormatDataType.DINOUT_ACT;
                        sampleSize = 2;
                        hasMinMax = true;
                        break;

                    case WriteMeasurementFormat.MEASUREMENT_FORMAT_ENCODER_SCNT:
                        sampleSize = 2;
                        tmpChannel.FormatData = ChannelSMC.FormatDataType.ENCODER_SCNT;
                        break;
                    case WriteMeasurementFormat.MEASUREMENT_FORMAT_ENCODER_ACTMINMAX:
                        sampleSize = 2;
                        tmpChannel.FormatData = ChannelSMC.FormatDataType.ENCODER_SCNT;
                        hasMinMax = true;
                        break;
                    case WriteMeasurementFormat.MEASUREMENT_FORMAT_FREQUENCY_UCNT:
                        sampleSize = 2;
                        tmpChannel.FormatData = ChannelSMC.FormatDataType.FREQUENCY_UCNT;
                        break;
                    case WriteMeasurementFormat.MEASUREMENT_FORMAT_FREQUENCY_ACTMINMAX:
                        sampleSize = 2;
                        tmpChannel.FormatData = ChannelSMC.FormatDataType.FREQUENCY_UCNT;
                        hasMinMax = true;
                        break;

                    case WriteMeasurementFormat.MEASUREMENT_FORMAT_GENERIC_ACT:
                        sampleSize = 4;
                        tmpChannel.FormatData = ChannelSMC.FormatDataType.GENERIC_CAN;
                        break;

                    case WriteMeasurementFormat.MEASUREMENT_FORMAT_GENERIC_ACTMINMAX:
                        sampleSize = 4;
                        tmpChannel.FormatData = ChannelSMC.FormatDataType.GENERIC_CAN;
                        hasMinMax = true;
                        break;

                }

                currentChannel.FormatData = tmpChannel.FormatData;

                if (hasMinMax)
                {
                    measurement.dataType = DataClasses.Measurement.DataType.ACT_MIN_MAX;
                    byte[] actValues = getChannelData(ref values, sampleSize, DataType.ACT_DATA);
                    byte[] minValues = getChannelData(ref values, sampleSize, DataType.MIN_DATA);
                    byte[] maxValues = getChannelData(ref values, sampleSize, DataType.MAX_DATA);

                    tmpChannel.actValuesSerializedByteArray = actValues;
                    tmpChannel.minValuesSerializedByteArray = minValues;
                    tmpChannel.maxValuesSerializedByteArray = maxValues;
                    currentChannel.rawActValuesSMC.AddRange(actValues);
                    currentChannel.rawMinValuesSMC.AddRange(minValues);
                    currentChannel.rawMaxValuesSMC.AddRange(maxValues);
                }
                else
                {
                    measurement.dataType = DataClasses.Measurement.DataType.ACT;
                    tmpChannel.actValuesSerializedByteArray = values;
                    currentChannel.rawActValuesSMC.AddRange(values);
                }
                currentChannel.timestamps.Add(timestamp / 1000.0);
                SMCInputDescription description = measurement.SMCProjectProperties.GetInputDescription(currentChannel.Chandle);

                if (hasMinMax)
                {
                    currentChannel.actValues.AddRange(tmpChannel.actValues);
                    currentChannel.minValues.AddRange(tmpChannel.minValues);
                    currentChannel.maxValues.AddRange(tmpChannel.maxValues);
                }
                else
                {
                    currentChannel.actValues.AddRange(tmpChannel.actValues);
                }


            }
        }

        public MeasurementList loadMeasurementData(System.IO.Stream streamIndex, System.IO.Stream streamData, string filename, bool asReadOnly = true, bool leaveOpen = false)
        {
            MeasurementList measlist = new MeasurementList();
            Measurement measurement = new Measurement();
            measurement.SMType = Measurement.ServiceMasterType.SMC;
            measurement.SMCProjectProperties = new SMCProjectProperties();

            ChartStartDateAndTimeInMs = 0;

            try
            {
                if (streamIndex == null || streamData == null)
                {
                    if (asReadOnly)
                    {
                        streamIndex = new FileStream(filename + ".index", System.IO.FileMode.Open, System.IO.FileAccess.Read, FileShare.Read);
                        streamData = new FileStream(filename, System.IO.FileMode.Open, System.IO.FileAccess.Read, FileShare.Read);
                    }
                    else
                    {
                        streamIndex = new FileStream(filename + ".index", System.IO.FileMode.Open, System.IO.FileAccess.ReadWrite, FileShare.Read);
                        streamData = new FileStream(filename, System.IO.FileMode.Open, System.IO.FileAccess.ReadWrite, FileShare.Read);
                    }
                }
            }
            catch (Exception ex)
            {
                if (leaveOpen)
                {
                    streamIndex = new FileStream(filename + ".index", System.IO.FileMode.Open, System.IO.FileAccess.ReadWrite, FileShare.Read);
                    streamData = new FileStream(filename, System.IO.FileMode.Open, System.IO.FileAccess.ReadWrite, FileShare.Read);
                }
                else
                {
                    throw ex;
                }
            }

            try
            {
                BinaryReader reader = new BinaryReader(streamIndex);
                uint magic = reader.ReadUInt32();
                if (magic != MagicNumber)
                {
                    return null;
                }

                IndexMap.Clear();
                measlist.original = true;

                char[] uuid = reader.ReadChars(CH_UUID_LENGTH);
                measurement.SMCProjectProperties.Uuid = System.Text.Encoding.Default.GetString(Array.ConvertAll(uuid, c => (byte)c));

                while (reader.BaseStream.Position != reader.BaseStream.Length)
                {
                    Int32 first = reader.ReadInt32();
                    Int32 second = reader.ReadInt32();

                    if (second == 0)
                    {
                        streamIndex.Close();
                        streamData.Close();
                        return null;
                    }

                    if (IndexMap.ContainsKey(first) == false)
                    {
                        IndexMap[first] = second;
                    }

                }

            }
            catch (Exception ex)
            {
            }

            streamIndex.Close();

            uint newchecksum = 0;

            try
            {
                foreach (KeyValuePair<long, long> entry in IndexMap)
                {
                    long offset = entry.Key;
                    long length = entry.Value;
                    if (!isChunkInRange(streamData, offset, length))
                    {
                        throw new InvalidDataException("Index entry lies outside the data file.");
                    }
                    byte[] buf = new byte[length];
                    streamData.Seek(offset, SeekOrigin.Begin);
                    streamData.Read(buf, 0, (int)entry.Value);
                    CborValue[] cborValues = Cbor.Deserialize<CborArray>(buf).ToCollection<CborValue[]>();

                    if (cborValues[0].Type == CborValueType.String)
                    {
                        continue;
                    }
                    TagType type = (TagType)cborValues[0].Value<int>();

                    if (type != TagType.TAG_TYPE_CHECKSUM)
                    {
                        newchecksum = CryptoUtils.update32(newchecksum, buf, (int)length);
                    }

                    switch (type)
                    {
                        case TagType.TAG_TYPE_DATA:
                            break;

                        case TagType.TAG_TYPE_CHECKSUM:
                            {
                                m_checksum = cborValues[1].Value<uint>();
                            }
                            break;

                        case TagType.TAG_TYPE_ATTRS_FILE:
                            {
                                CborObject cborAttrFile = (CborObject)cborValues[1];
                                measurement.SMCProjectProperties.Author = cborAttrFile["author"].Value<string>();
                                measurement.SMCProjectProperties.Comment = cborAttrFile["comment"].Value<string>();

                                ExRichTextBox rtBox = new ExRichTextBox();
                                rtBox.AppendTextAsRtf(measurement.SMCProjectProperties.Comment);

                                measlist.comment = rtBox.Rtf;

                                measurement.SMCProjectProperties.Date = cborAttrFile["startMeasDateTime"].Value<string>();
                                measurement.SMCProjectProperties.Device = cborAttrFile["device"].Value<string>();
                                measurement.SMCProjectProperties.Duration = cborAttrFile["duration"].Value<long>() / 1000.0;
                                measurement.SMCProjectProperties.FwVersion = cborAttrFile["fwVersion"].Value<string>();
                                measurement.SMCProjectProperties.HwVersion = cborAttrFile["hwVersion"].Value<string>();
                                measurement.SMCProjectProperties.Id = cborAttrFile["id"].Value<string>();
                                measurement.SMCProjectProperties.RecProject = (RecProjectType)cborAttrFile["methodType"].Value<int>();

                                if (RecProjectType.Trigger == measurement.SMCProjectProperties.RecProject ||
                                    RecProjectType.TriggerLogic == measurement.SMCProjectProperties.RecProject)
                                {
                                    measurement.projectProperties.recMode = DataClasses.ProjectProperties.RecMode.EXTERNAL;
                                }

                                measurement.SMCProjectProperties.Name = cborAttrFile["name"].Value<string>();
                                measurement.name = measurement.SMCProjectProperties.Name;
                                measurement.SMCProjectProperties.StartTimestamp = cborAttrFile["startTimestamp"].Value<long>();

                                string textTimestamp = cborAttrFile["startMeasDateTime"].Value<string>();
                                if (DateTime.TryParse(textTimestamp, out DateTime dt))
                                {
                                         measurement.dateTime = dt;
                                }
                                else
                                {
                                    try
                                    {
                                        measurement.dateTime = DateTime.ParseExact(textTimestamp, "dd.MM.yyyy HH:mm:ss", null);
                                    }
                                    catch (FormatException ex)
                                    {
                                    }

                                }

                                try
                                {
                                    measurement.SMCProjectProperties.PreTrigger = ((CborObject)cborAttrFile["parameters"])["preTrigger"].Value<double>();
                                }
                                catch (Exception ex)
                                {
                                }

                                try
                                {
                                    measurement.SMCProjectProperties.Parameters.RecordMinMax = ((CborObject)cborAttrFile["parameters"])["recordMinMax"].Value<bool>();
                                }
                                catch (Exception ex)
                                {
                                }
                                try
                                {
                                    measurement.SMCProjectProperties.Parameters.StorageInterval = ((CborObject)cborAttrFile["parameters"])["storageInterval"].Value<int>();
                                }
                                catch (Exception ex)
                                {
                                }
                                try
                                {
                                    measurement.SMCProjectProperties.Parameters.StorageTime = ((CborObject)cborAttrFile["parameters"])["storageTime"].Value<int>();
                                }
                                catch (Exception ex)
                                {
                                }
                                try
                                {
                                    measurement.SMCProjectProperties.Parameters.UseRingMemory = ((CborObject)cborAttrFile["parameters"])["useRingMemory"].Value<bool>();
                                }
                                catch (Exception ex)
                                {
                                }
                                try
                                {

                                    if (RecProjectType.TriggerLogic == measurement.SMCProjectProperties.RecProject)
                                    {
                                        measurement.SMCProjectProperties.Parameters.TriggerChannel = ((CborObject)cborAttrFile["parameters"])["channelNameStartA"].Value<string>();
                                    }
                                    else
                                    {
                                        measurement.SMCProjectProperties.Parameters.TriggerChannel = ((CborObject)cborAttrFile["parameters"])["triggerChannelName"].Value<string>();
                                    }
                                }
                                catch (Exception ex)
                                {
                                }
                                try
                                {
                                    measurement.SMCProjectProperties.Parameters.TriggerType = (SMCProjectProperties.SMCParameters.MesTriggerType)((CborObject)cborAttrFile["parameters"])["triggertype"].Value<int>();
                                }
                                catch (Exception ex)
                                {
                                }
                            }
                            break;

                        case TagType.TAG_TYPE_ATTRS_CHANNEL:
                            {
                                ulong chandle = cborValues[1].Value<ulong>();
                                try
                                {
                                    CborObject cborChAttr = (CborObject)cborValues[2];

                                    ChannelSMC channel = new ChannelSMC();
                                    SMCInputDescription description = new SMCInputDescription();
                                    description.Active = cborChAttr["active"].Value<bool>();
                                    description.Chandle = chandle;
                                    description.Priority = (int)chandle + 1;
                                    description.CloudDataActive = cborChAttr["cloudDataActive"].Value<bool>();
                                    description.CloudInterval = cborChAttr["cloudInterval"].Value<int>();

                                    string colorString = cborChAttr["color"].Value<string>();

                                    byte R = System.Convert.ToByte(colorString.Substring(1, 2), 16);
                                    byte G = System.Convert.ToByte(colorString.Substring(3, 2), 16);
                                    byte B = System.Convert.ToByte(colorString.Substring(5, 2), 16);

                                    description.color = Color.FromArgb(R, G, B);
                                    description.CustomUnit = cborChAttr["customUnit"].Value<string>();

                                    description.DecimalPlaces = cborChAttr["decimalPlaces"].Value<int>();
                                    description.Name = cborChAttr["description"].Value<string>();
                                    description.Descriptor = cborChAttr["descriptor"].Value<string>();
                                    description.FilterActive = cborChAttr["filterActive"].Value<bool>();
                                    description.FilterConstant = cborChAttr["filterConstant"].Value<int>();
                                    description.FilterType = cborChAttr["filterType"].Value<int>();
                                    description.FullScale = cborChAttr["fullScale"].Value<double>();

                                    description.FwVersion = cborChAttr["fwVersion"].Value<string>();
                                    description.HwVersion = cborChAttr["hwVersion"].Value<string>();
                                    description.LowerRange = cborChAttr["minRange"].Value<double>();
                                    description.UpperRange = cborChAttr["maxRange"].Value<double>();
                                    description.Module = cborChAttr["module"].Value<int>();
                                    description.inputType = cborChAttr["name"].Value<string>();
                                    description.Offset = cborChAttr["offset"].Value<double>();

                                    description.SamplingPeriod = cborChAttr["samplingPeriod"].Value<double>() / 1000.0;
                                    description.channelType = (ChannelSMC.ChannelFormatType)cborChAttr["type"].Value<int>();
                                    description.Quantity = cborChAttr["quantity"].Value<int>();
                                    description.UnitType = 0;

                                    try
                                    {
                                        description.CurrentUnitType = cborChAttr["currentUnitType"].Value<int>();
                                    }
                                    catch (System.Collections.Generic.KeyNotFoundException)
                                    {
                                        description.CurrentUnitType = 0;
                                    }

                                    if (ChannelSMC.ChannelFormatType.Generic == description.channelType)
                                    {
                                        description.Factor = cborChAttr["factor"].Value<double>();
                                        description.ValueType = (DataClasses.Channel.GenericDataValueType)cborChAttr["valuetype"].Value<int>();
                                    }
                                    else
                                    {
                                        description.Factor = 0;
                                        description.ValueType = DataClasses.Channel.GenericDataValueType.SignedInteger;
                                    }

                                    if (ChannelSMC.ChannelFormatType.Frequency == description.channelType)
                                    {
                                        description.Factor = cborChAttr["factor"].Value<double>();
                                        description.InvertDirection = cborChAttr["freqInvertDirection"].Value<bool>();
                                        description.ConfigSamplingPeriod = cborChAttr["configSamplingPeriod"].Value<double>() / 1000.0;
                                        channel.configInterval = description.ConfigSamplingPeriod;
                                    }
                                    channel.Chandle = description.Chandle;

                                    channel.SMType = Measurement.ServiceMasterType.SMC;
                                    channel.viewingOptions.visible = description.Active;
                                    channel.viewingOptions.color = description.color;
                                    channel.interval = description.SamplingPeriod;
                                    channel.Quantity = description.Quantity;
                                    channel.Name = description.Name;
                                    channel.inputType = description.inputType;
                                    channel.channelType = description.channelType;

                                    if (description.Quantity == 1 && description.CustomUnit != null)
                                    {
                                        channel.Unit = description.CustomUnit;
                                    }
                                    else
                                    {
                                        channel.Unit = UnitConverter.getSingleChannelUnitConvertedType(description.Quantity, description.CurrentUnitType);
                                    }

                                    channel.ValueType = description.ValueType;
                                    channel.ValueScalingLower = description.LowerRange;

                                    channel.ValueScalingUpper = description.UpperRange;
                                    channel.Factor = description.Factor;
                                    channel.Offset = description.Offset;
                                    channel.InvertDirection = description.InvertDirection;
                                    channel.viewingOptions.priority = description.Priority;

                                    measurement.channels.Add(channel);
                                    measurement.SMCProjectProperties.InputDescriptions.Add(description);
                                }
                                catch (Exception ex)
                                {
                                }
                            }
                            break;

                        case TagType.TAG_TYPE_DATA_LIST:
                            {
                                ulong chandle = cborValues[1].Value<ulong>();
                                ulong timestamp = BitConverter.ToUInt64(BitConverter.GetBytes(cborValues[2].Value<long>()), 0);
                                ulong interval = cborValues[3].Value<ulong>();
                                WriteMeasurementFormat format = (WriteMeasurementFormat)cborValues[4].Value<int>();

                                ReadOnlyMemory<byte> data = cborValues[5].Value<ReadOnlyMemory<byte>>();
                                addPointsToChannels(measurement, chandle, timestamp, interval, data.ToArray(), format);
                            }
                            break;
                    }
                }
            }
            catch (Exception
#if DEBUG
                    ex
#endif
                    )
            {
                if (streamData != null)
                {
                    streamData.Close();
                }
                throw;
            }

            // sort channels by chandle
            measurement.channels.Sort(
                delegate (Channel x, Channel y)
                {
                    return x.Chandle.CompareTo(y.Chandle);
                }
            );

            measurement.SMCProjectProperties.InputDescriptions.Sort(
                delegate (SMCInputDescription x, SMCInputDescription y)
                {
                    return x.Chandle.CompareTo(y.Chandle);
                }
            );

            measlist.SetCS(newchecksum);

            if (measurement.SMCProjectProperties.RecProject == RecProjectType.StartStop)
            {
                measurement.Resample();
            }
            measlist.measurements.Add(measurement);

            streamData.Flush();
            streamData.Seek(0, System.IO.SeekOrigin.Begin);
            return measlist;
        }

        public void retrieveMeasurementTypeFromFile(string filename, out DataClasses.SMCProjectProperties.RecProjectType meastype, out string measdate, bool asReadOnly = true, bool leaveOpen = false)
        {
            FileStream streamIndex = null;
            FileStream streamData = null;

            measdate = null;
            meastype = DataClasses.SMCProjectProperties.RecProjectType.NoMeasurement;
            try
            {
                if (streamIndex == null || streamData == null)
                {
                    streamIndex = new FileStream(filename + ".index", System.IO.FileMode.Open, System.IO.FileAccess.Read, FileShare.Read);
                    streamData = new FileStream(filename, System.IO.FileMode.Open, System.IO.FileAccess.Read, FileShare.Read);
                }

            }
            catch (Exception
#if DEBUG
                ex
#endif
                )
            {
                return;
            }

            try
            {
                BinaryReader reader = new BinaryReader(streamIndex);
                uint magic = reader.ReadUInt32();
                if (magic != MagicNumber)
                {
                    return;
                }

                IndexMap.Clear();

                char[] uuid = reader.ReadChars(CH_UUID_LENGTH);

                while (reader.BaseStream.Position != reader.BaseStream.Length)
                {
                    Int32 first = reader.ReadInt32();
                    Int32 second = reader.ReadInt32();

                    if (second == 0)
                    {
                        streamIndex.Close();
                        streamData.Close();
                        return;
                    }

                    if (IndexMap.ContainsKey(first) == false)
                    {
                        IndexMap[first] = second;
                    }

                }

            }
            catch (Exception
#if DEBUG
                ex
#endif
                )
            {
                return;
            }

            streamIndex.Close();

            try
            {
                foreach (KeyValuePair<long, long> entry in IndexMap)
                {
                    long offset = entry.Key;
                    if (!isChunkInRange(streamData, offset, entry.Value))
                    {
                        throw new InvalidDataException("Index entry lies outside the data file.");
                    }
                    byte[] buf = new byte[entry.Value];
                    streamData.Seek(offset, System.IO.SeekOrigin.Begin);
                    streamData.Read(buf, 0, (int)entry.Value);
                    CborValue[] cborValues = Cbor.Deserialize<CborArray>(buf).ToCollection<CborValue[]>();

                    if (cborValues[0].Type == CborValueType.String)
                    {
                        continue;
                    }
                    TagType type = (TagType)cborValues[0].Value<int>();

                    if (2 == (int)type)
                    {
                        CborObject cborAttrFile = (CborObject)cborValues[1];
                        meastype = (DataClasses.SMCProjectProperties.RecProjectType)(cborAttrFile["methodType"].Value<int>());
                        measdate = cborAttrFile["startMeasDateTime"].Value<string>();
                        streamData.Close();
                        return;
                    }
                }
            }
            catch (Exception
#if DEBUG
                ex
#endif
                )
            {
                if (streamData != null)
                {
                    streamData.Close();
                }
                return;
            }

            streamData.Flush();
            streamData.Seek(0, System.IO.SeekOrigin.Begin);
            streamData.Close();

            return;

        }

        public MeasurementList loadMeasurementDataFromFile(string filename, bool asReadOnly = true, bool leaveOpen = false)
        {
            MeasurementList measlist = new MeasurementList();
            FileStream streamIndex = null;
            FileStream streamData = null;
            Measurement measurement = new Measurement();
            measurement.SMType = Measurement.ServiceMasterType.SMC;
            measurement.SMCProjectProperties = new SMCProjectProperties();
            ChartStartDateAndTimeInMs = 0;

            try
            {
                if (streamIndex == null || streamData == null)
                {
                    if (asReadOnly)
                    {
                        streamIndex = new FileStream(filename + ".index", System.IO.FileMode.Open, System.IO.FileAccess.Read, FileShare.Read);
                        streamData = new FileStream(filename, System.IO.FileMode.Open, System.IO.FileAccess.Read, FileShare.Read);
                    }
                    else
                    {
                        streamIndex = new FileStream(filename + ".index", System.IO.FileMode.Open, System.IO.FileAccess.ReadWrite, FileShare.Read);
                        streamData = new FileStream(filename, System.IO.FileMode.Open, System.IO.FileAccess.ReadWrite, FileShare.Read);
                    }
                }

            }
            catch (Exception ex)
            {
                if (leaveOpen)
                {

                    streamIndex = new FileStream(filename + ".index", System.IO.FileMode.Open, System.IO.FileAccess.ReadWrite, FileShare.Read);
                    streamData = new FileStream(filename, System.IO.FileMode.Open, System.IO.FileAccess.ReadWrite, FileShare.Read);
                }
                else
                {
                    throw ex;
                }
            }

            try
            {
                BinaryReader reader = new BinaryReader(streamIndex);
                uint magic = reader.ReadUInt32();
                if (magic != MagicNumber)
                {
                    return null;
                }

                IndexMap.Clear();
                measlist.original = true;

                char[] uuid = reader.ReadChars(CH_UUID_LENGTH);
                measurement.SMCProjectProperties.Uuid = System.Text.Encoding.Default.GetString(Array.ConvertAll(uuid, c => (byte)c));

                while (reader.BaseStream.Position != reader.BaseStream.Length)
                {
                    Int32 first = reader.ReadInt32();
                    Int32 second = reader.ReadInt32();

                    if (second == 0)
                    {
                        streamIndex.Close();
                        streamData.Close();
                        return null;
                    }

                    if (IndexMap.ContainsKey(first) == false)
                    {
                        IndexMap[first] = second;
                    }

                }

            }
            catch (Exception ex)
            {
            }

            streamIndex.Close();

            uint newchecksum = 0;

            try
            {
                foreach (KeyValuePair<long, long> entry in IndexMap)
                {
                    long offset = entry.Key;
                    long length = entry.Value;
                    if (!isChunkInRange(streamData, offset, length))
                    {
                        throw new InvalidDataException("Index entry lies outside the data file.");
                    }
                    byte[] buf = new byte[length];
                    streamData.Seek(offset, SeekOrigin.Begin);
                    streamData.Read(buf, 0, (int)entry.Value);
                    CborValue[] cborValues = Cbor.Deserialize<CborArray>(buf).ToCollection<CborValue[]>();

                    if (cborValues[0].Type == CborValueType.String)
                    {
                        continue;
                    }
                    TagType type = (TagType)cborValues[0].Value<int>();

                    if (type != TagType.TAG_TYPE_CHECKSUM)
                    {
                        newchecksum = CryptoUtils.update32(newchecksum, buf, (int)length);
                    }

                    switch (type)
                    {
                        case TagType.TAG_TYPE_DATA:
                            break;

                        case TagType.TAG_TYPE_CHECKSUM:
                            {
                                m_checksum = cborValues[1].Value<uint>();
                            }
                            break;


                        case TagType.TAG_TYPE_ATTRS_FILE:
                            {
                                CborObject cborAttrFile = (CborObject)cborValues[1];
                                measurement.SMCProjectProperties.Author = cborAttrFile["author"].Value<string>();
                                measurement.SMCProjectProperties.Comment = cborAttrFile["comment"].Value<string>();

                                ExRichTextBox rtBox = new ExRichTextBox();
                                rtBox.AppendTextAsRtf(measurement.SMCProjectProperties.Comment);

                                measlist.comment = rtBox.Rtf;

                                measurement.SMCProjectProperties.Date = cborAttrFile["startMeasDateTime"].Value<string>();
                                measurement.SMCProjectProperties.Device = cborAttrFile["device"].Value<string>();
                                measurement.SMCProjectProperties.Duration = cborAttrFile["duration"].Value<long>() / 1000.0;
                                measurement.SMCProjectProperties.FwVersion = cborAttrFile["fwVersion"].Value<string>();
                                measurement.SMCProjectProperties.HwVersion = cborAttrFile["hwVersion"].Value<string>();
                                measurement.SMCProjectProperties.Id = cborAttrFile["id"].Value<string>();
                                measurement.SMCProjectProperties.RecProject = (RecProjectType)cborAttrFile["methodType"].Value<int>();

                                if (RecProjectType.Trigger == measurement.SMCProjectProperties.RecProject ||
                                    RecProjectType.TriggerLogic == measurement.SMCProjectProperties.RecProject)
                                {
                                    measurement.projectProperties.recMode = DataClasses.ProjectProperties.RecMode.EXTERNAL;
                                }

                                measurement.SMCProjectProperties.Name = cborAttrFile["name"].Value<string>();
                                measurement.name = measurement.SMCProjectProperties.Name;
                                measurement.SMCProjectProperties.StartTimestamp = cborAttrFile["startTimestamp"].Value<long>();

                                string textTimestamp = cborAttrFile["startMeasDateTime"].Value<string>();
                                if (DateTime.TryParse(textTimestamp, out DateTime dt))
                                {
                                         measurement.dateTime = dt;
                                }
                                else
                                {
                                    try
                                    {
                                        measurement.dateTime = DateTime.ParseExact(textTimestamp, "dd.MM.yyyy HH:mm:ss", null);
                                    }
                                    catch (FormatException ex)
                                    {
                                    }

                                }

                                try
                                {
                                    measurement.SMCProjectProperties.PreTrigger = ((CborObject)cborAttrFile["parameters"])["preTrigger"].Value<double>();
                                }
                                catch (Exception ex)
                                {
                                }

                                try
                                {
                                    measurement.SMCProjectProperties.Parameters.RecordMinMax = ((CborObject)cborAttrFile["parameters"])["recordMinMax"].Value<bool>();
                                }
                                catch (Exception ex)
                                {
                                }
                                try
                                {
                                    measurement.SMCProjectProperties.Parameters.StorageInterval = ((CborObject)cborAttrFile["parameters"])["storageInterval"].Value<int>();
                                }
                                catch (Exception ex)
                                {
                                }
                                try
                                {
                                    measurement.SMCProjectProperties.Parameters.StorageTime = ((CborObject)cborAttrFile["parameters"])["storageTime"].Value<int>();
                                }
                                catch (Exception ex)
                                {
                                }
                                try
                                {
                                    measurement.SMCProjectProperties.Parameters.UseRingMemory = ((CborObject)cborAttrFile["parameters"])["useRingMemory"].Value<bool>();
                                }
                                catch (Exception ex)
                                {
                                }
                                try
                                {

                                    if (RecProjectType.TriggerLogic == measurement.SMCProjectProperties.RecProject)
                                    {
                                        measurement.SMCProjectProperties.Parameters.TriggerChannel = ((CborObject)cborAttrFile["parameters"])["channelNameStartA"].Value<string>();
                                    }
                                    else
                                    {
                                        measurement.SMCProjectProperties.Parameters.TriggerChannel = ((CborObject)cborAttrFile["parameters"])["triggerChannelName"].Value<string>();
                                    }
                                }
                                catch (Exception ex)
                                {
                                }
                                try
                                {
                                    measurement.SMCProjectProperties.Parameters.TriggerType = (SMCProjectProperties.SMCParameters.MesTriggerType)((CborObject)cborAttrFile["parameters"])["triggertype"].Value<int>();
                                }
                                catch (Exception ex)
                                {
                                }
                            }
                            break;

                        case TagType.TAG_TYPE_ATTRS_CHANNEL:
                            {
                                ulong chandle = cborValues[1].Value<ulong>();
                                try
                                {
                                    CborObject cborChAttr = (CborObject)cborValues[2];

                                    ChannelSMC channel = new ChannelSMC();
                                    SMCInputDescription description = new SMCInputDescription();
                                    description.Active = cborChAttr["active"].Value<bool>();
                                    description.Chandle = chandle;
                                    description.Priority = (int)chandle + 1;
                                    description.CloudDataActive = cborChAttr["cloudDataActive"].Value<bool>();
                                    description.CloudInterval = cborChAttr["cloudInterval"].Value<int>();

                                    string colorString = cborChAttr["color"].Value<string>();

                                    byte R = System.Convert.ToByte(colorString.Substring(1, 2), 16);
                                    byte G = System.Convert.ToByte(colorString.Substring(3, 2), 16);
                                    byte B = System.Convert.ToByte(colorString.Substring(5, 2), 16);

                                    description.color = Color.FromArgb(R, G, B);
                                    description.CustomUnit = cborChAttr["customUnit"].Value<string>();

                                    description.DecimalPlaces = cborChAttr["decimalPlaces"].Value<int>();
                                    description.Name = cborChAttr["description"].Value<string>();
                                    description.Descriptor = cborChAttr["descriptor"].Value<string>();
                                    description.FilterActive = cborChAttr["filterActive"].Value<bool>();
                                    description.FilterConstant = cborChAttr["filterConstant"].Value<int>();
                                    description.FilterType = cborChAttr["filterType"].Value<int>();
                                    description.FullScale = cborChAttr["fullScale"].Value<double>();

                                    description.FwVersion = cborChAttr["fwVersion"].Value<string>();
                                    description.HwVersion = cborChAttr["hwVersion"].Value<string>();
                                    description.LowerRange = cborChAttr["minRange"].Value<double>();
                                    description.UpperRange = cborChAttr["maxRange"].Value<double>();
                                    description.Module = cborChAttr["module"].Value<int>();
                                    description.inputType = cborChAttr["name"].Value<string>();
                                    description.Offset = cborChAttr["offset"].Value<double>();

                                    description.SamplingPeriod = cborChAttr["samplingPeriod"].Value<double>() / 1000.0;
                                    description.channelType = (ChannelSMC.ChannelFormatType)cborChAttr["type"].Value<int>();
                                    description.Quantity = cborChAttr["quantity"].Value<int>();
                                    description.UnitType = 0;

                                    try
                                    {
                                        description.CurrentUnitType = cborChAttr["currentUnitType"].Value<int>();
                                    }
                                    catch (System.Collections.Generic.KeyNotFoundException)
                                    {
                                        description.CurrentUnitType = 0;
                                    }

                                    if (ChannelSMC.ChannelFormatType.Generic == description.channelType)
                                    {
                                        description.Factor = cborChAttr["factor"].Value<double>();
                                        description.ValueType = (DataClasses.Channel.GenericDataValueType)cborChAttr["valuetype"].Value<int>();
                                    }
                                    else
                                    {
                                        description.Factor = 0;
                                        description.ValueType = DataClasses.Channel.GenericDataValueType.SignedInteger;
                                    }

                                    if (ChannelSMC.ChannelFormatType.Frequency == description.channelType)
                                    {
                                        description.Factor = cborChAttr["factor"].Value<double>();
                                        description.InvertDirection = cborChAttr["freqInvertDirection"].Value<bool>();
                                        description.ConfigSamplingPeriod = cborChAttr["configSamplingPeriod"].Value<double>() / 1000.0;
                                        channel.configInterval = description.ConfigSamplingPeriod;
                                    }
                                    channel.Chandle = description.Chandle;

                                    channel.SMType = Measurement.ServiceMasterType.SMC;
                                    channel.viewingOptions.visible = description.Active;
                                    channel.viewingOptions.color = description.color;
                                    channel.interval = description.SamplingPeriod;
                                    channel.Quantity = description.Quantity;
                                    channel.Name = description.Name;
                                    channel.inputType = description.inputType;
                                    channel.channelType = description.channelType;

                                    if (description.Quantity == 1 && description.CustomUnit != null)
                                    {
                                        channel.Unit = description.CustomUnit;
                                    }
                                    else
                                    {
                                        channel.Unit = UnitConverter.getSingleChannelUnitConvertedType(description.Quantity, description.CurrentUnitType);
                                    }

                                    channel.ValueType = description.ValueType;
                                    channel.ValueScalingLower = description.LowerRange;

                                    channel.ValueScalingUpper = description.UpperRange;
                                    channel.Factor = description.Factor;
                                    channel.Offset = description.Offset;
                                    channel.InvertDirection = description.InvertDirection;
                                    channel.viewingOptions.priority = description.Priority;

                                    measurement.channels.Add(channel);
                                    measurement.SMCProjectProperties.InputDescriptions.Add(description);
                                }
                                catch (Exception ex)
                                {
                                }
                            }
                            break;

                        case TagType.TAG_TYPE_DATA_LIST:
                            {
                                ulong chandle = cborValues[1].Value<ulong>();
                                ulong timestamp = BitConverter.ToUInt64(BitConverter.GetBytes(cborValues[2].Value<long>()), 0);
                                ulong interval = cborValues[3].Value<ulong>();
                                WriteMeasurementFormat format = (WriteMeasurementFormat)cborValues[4].Value<int>();

                                ReadOnlyMemory<byte> data = cborValues[5].Value<ReadOnlyMemory<byte>>();
                                addPointsToChannels(measurement, chandle, timestamp, interval, data.ToArray(), format);
                            }
                            break;
                    }
                }
            }
            catch (Exception
#if DEBUG
                    ex
#endif
                    )
            {
                if (streamData != null)
                {
                    streamData.Close();
                }
                throw;
            }

            // sort channels by chandle
            measurement.channels.Sort(
                delegate (Channel x, Channel y)
                {
                    return x.Chandle.CompareTo(y.Chandle);
                }
            );

            measurement.SMCProjectProperties.InputDescriptions.Sort(
                delegate (SMCInputDescription x, SMCInputDescription y)
                {
                    return x.Chandle.CompareTo(y.Chandle);
                }
            );

            measlist.SetCS(newchecksum);

            if (measurement.SMCProjectProperties.RecProject == RecProjectType.StartStop)
            {
                measurement.Resample();
            }

            measlist.measurements.Add(measurement);
            streamData.Flush();
            streamData.Seek(0, System.IO.SeekOrigin.Begin);
            streamData.Close();
            return measlist;
        }


        public DataClasses.SMCProjectProperties createSMCProperties(byte[] data)
        {
            DataClasses.SMCProjectProperties properties = new DataClasses.SMCProjectProperties();

            CborObject cborAttrFile = Cbor.Deserialize<CborObject>(data);


            properties.Author = cborAttrFile["author"].Value<string>();
            properties.Comment = cborAttrFile["comment"].Value<string>();
            properties.Date = cborAttrFile["startMeasDateTime"].Value<string>();
            properties.Device = cborAttrFile["device"].Value<string>();
            properties.Duration = cborAttrFile["duration"].Value<long>() / 1000.0;

            properties.FwVersion = cborAttrFile["fwVersion"].Value<string>();
            properties.HwVersion = cborAttrFile["hwVersion"].Value<string>();
            properties.Id = cborAttrFile["id"].Value<string>();
            properties.RecProject = (RecProjectType)cborAttrFile["methodType"].Value<int>();
            properties.Name = cborAttrFile["name"].Value<string>();
            properties.StartTimestamp = cborAttrFile["startTimestamp"].Value<long>();
            properties.ProjectName = "Measurement";
 
            foreach (CborObject cborChAttr in (CborArray)cborAttrFile["channels"])
            {
                SMCInputDescription description = new SMCInputDescription();
                description.Active = cborChAttr["active"].Value<bool>();
                description.Chandle = (ulong)cborChAttr["chandle"].Value<int>();
                description.Priority = (int)description.Chandle;

                description.CloudDataActive = cborChAttr["cloudDataActive"].Value<bool>();
                description.CloudInterval = cborChAttr["cloudInterval"].Value<int>();

                string colorString = cborChAttr["color"].Value<string>();

                byte R = Convert.ToByte(colorString.Substring(1, 2), 16);
                byte G = Convert.ToByte(colorString.Substring(3, 2), 16);
                byte B = Convert.ToByte(colorString.Substring(5, 2), 16);

                description.color = Color.FromArgb(R, G, B);
                description.CustomUnit = cborChAttr["customUnit"].Value<string>();
                description.DecimalPlaces = cborChAttr["decimalPlaces"].Value<int>();
                description.Name = cborChAttr["description"].Value<string>();
                description.Descriptor = cborChAttr["descriptor"].Value<string>();
                description.FilterActive = cborChAttr["filterActive"].Value<bool>();
                description.FilterConstant = cborChAttr["filterConstant"].Value<int>();
                description.FilterType = cborChAttr["filterType"].Value<int>();
                description.FullScale = cborChAttr["fullScale"].Value<double>();
                description.FwVersion = cborChAttr["fwVersion"].Value<string>();
                description.HwVersion = cborChAttr["hwVersion"].Value<string>();
                description.Alarm = cborChAttr["maxAlarm"].Value<double>();
                description.Attention = cborChAttr["maxWarning"].Value<double>();
                description.LowerRange = cborChAttr["minRange"].Value<double>();
                description.UpperRange = cborChAttr["maxRange"].Value<double>();
                description.Module = cborChAttr["module"].Value<int>();
                description.inputType = cborChAttr["name"].Value<string>();
                description.Offset = cborChAttr["offset"].Value<double>();
                description.Quantity = cborChAttr["quantity"].Value<int>();
                description.SamplingPeriod = cborChAttr["samplingPeriod"].Value<double>();
                description.channelType = (ChannelSMC.ChannelFormatType)cborChAttr["type"].Value<int>();
                description.UnitType = cborChAttr["unitType"].Value<int>();

                try
                {
                    description.CurrentUnitType = cborChAttr["currentUnitType"].Value<int>();
                }
                catch (System.Collections.Generic.KeyNotFoundException)
                {
                    description.CurrentUnitType = 0;
                }

                if (ChannelSMC.ChannelFormatType.Generic == description.channelType)
                {
                    description.Factor = cborChAttr["factor"].Value<double>();
                    description.ValueType = (DataClasses.Channel.GenericDataValueType)cborChAttr["valuetype"].Value<int>();
                }
                else
                {
                    description.Factor = 1.0;
                    description.ValueType = DataClasses.Channel.GenericDataValueType.SignedInteger;
                }

                if (ChannelSMC.ChannelFormatType.Frequency == description.channelType)
                {
                    description.Factor = cborChAttr["factor"].Value<double>();
                    description.InvertDirection = cborChAttr["freqInvertDirection"].Value<bool>();
                    description.ConfigSamplingPeriod = cborChAttr["configSamplingPeriod"].Value<double>();
                }

                properties.InputDescriptions.Add(description);
            }

            properties.InputDescriptions.Sort(
            delegate (SMCInputDescription x, SMCInputDescription y)
            {
                return x.Chandle.CompareTo(y.Chandle);
            }
            );

            return properties;

        }

        private static bool isChunkInRange(System.IO.Stream stream, long offset, long length)
        {
            return offset >= 0 && length > 0 && length <= stream.Length - offset;
        }

        private static CborArray createChunk(int chunkTag)
        {
            CborArray chunk = new CborArray();
            chunk.Add(chunkTag);
            return chunk;
        }

        private void clearIndexMap()
        {
            m_indexMap.Clear();
            m_indexMapPreview.Clear();
        }

        private void writeChunkPreview(byte[] chunkData)
        {
            if (m_streamPreview.CanWrite == false)
            {
                return;
            }

            try
            {
                long offset = m_streamPreview.Position;
                m_streamPreview.Write(chunkData, 0, chunkData.Length);
                m_streamPreview.Flush();

                m_indexMapPreview[offset] = chunkData.Length;
            }
            catch (Exception)
            {
                return;
            }
        }

        private bool writeChunk(byte[] chunkData)
        {
            try
            {
                long offset = m_stream.Position;
                m_stream.Write(chunkData, 0, chunkData.Length);
                m_stream.Flush();

                m_checksum = CryptoUtils.update32(m_checksum, chunkData, chunkData.Length);

                m_indexMap[offset] = chunkData.Length;
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        private bool writeAttrsChannel(ChannelSMC channel, SMCInputDescription channelDescription)
        {

            if (m_stream.CanWrite == false)
            {
                return false;
            }
            CborArray chunk = createChunk((int)TagType.TAG_TYPE_ATTRS_CHANNEL);
            chunk.Add(channelDescription.Chandle);

            CborObject channelObject = new CborObject();
            channelObject.Add("active", channel.viewingOptions.visible);
            channelObject.Add("cloudDataActive", channelDescription.CloudDataActive);
            channelObject.Add("cloudInterval", channelDescription.CloudInterval);
             channelObject.Add("color", "#" + (((channel.viewingOptions.color.R << 16) + (channel.viewingOptions.color.G << 8) + (channel.viewingOptions.color.B)).ToString("X6")));
            channelObject.Add("customUnit", channelDescription.CustomUnit);
            channelObject.Add("decimalPlaces", (int)channelDescription.DecimalPlaces);
            channelObject.Add("description", channelDescription.Name);
            channelObject.Add("descriptor", channelDescription.Descriptor);
            channelObject.Add("filterActive", channel.Filtered);
            channelObject.Add("filterConstant", channelDescription.FilterConstant);
            channelObject.Add("filterType", channelDescription.FilterType);
            channelObject.Add("fullScale", channelDescription.FullScale);
            channelObject.Add("fwVersion", channelDescription.FwVersion);
            channelObject.Add("hwVersion", channelDescription.HwVersion);
            channelObject.Add("minRange", (double)channelDescription.LowerRange);
            channelObject.Add("maxRange", (double)channelDescription.UpperRange);
            channelObject.Add("module", channelDescription.Module);
            channelObject.Add("name", channelDescription.inputType);
            channelObject.Add("offset", channel.viewingOptions.yOffset);
            channelObject.Add("quantity", channelDescription.Quantity);
            channelObject.Add("currentUnitType", channelDescription.CurrentUnitType);
            channelObject.Add("unitType", (int)channelDescription.UnitType);
            channelObject.Add("samplingPeriod", (double)channel.interval * 1000.0);

            if (ChannelSMC.ChannelFormatType.Seldelio == channel.channelType)
            {
                channelObject.Add("type", (int)ChannelSMC.ChannelFormatType.Seldelio);
            }
            else if (ChannelSMC.ChannelFormatType.Generic == channel.channelType)
            {
                channelObject.Add("type", (int)ChannelSMC.ChannelFormatType.Generic);
                channelObject.Add("factor", channel.Factor);
                channelObject.Add("valuetype", (int)channel.ValueType);
            }
            else if (ChannelSMC.ChannelFormatType.Frequency == channel.channelType)
            {
                channelObject.Add("type", (int)ChannelSMC.ChannelFormatType.Frequency);
                channelObject.Add("factor", channel.Factor);
                channelObject.Add("freqInvertDirection", channel.InvertDirection);
                channelObject.Add("configSamplingPeriod", (int)Math.Round(channelDescription.ConfigSamplingPeriod * 1000.0));
            }
            else if (ChannelSMC.ChannelFormatType.Digital == channel.channelType)
            {
                channelObject.Add("type", (int)ChannelSMC.ChannelFormatType.Digital);
            }
            else if (ChannelSMC.ChannelFormatType.Calc == channel.channelType)
            {
                channelObject.Add("type", (int)ChannelSMC.ChannelFormatType.Calc);
            }
            else if (ChannelSMC.ChannelFormatType.Count == channel.channelType)
            {
                channelObject.Add("type", (int)ChannelSMC.ChannelFormatType.Count);
            }


            chunk.Add(channelObject);
            ByteBufferWriter buffer = new ByteBufferWriter();
            Cbor.Serialize<CborArray>(chunk, buffer);

            writeChunkPreview(buffer.WrittenSpan.ToArray());

            return writeChunk(buffer.WrittenSpan.ToArray());

        }

        private bool writeAttrsChannelSMCompact(ChannelSMC channel, SMCInputDescription channelDescription)
        {

            if (m_stream.CanWrite == false)
            {
                return false;
            }
            CborArray chunk = createChunk((int)TagType.TAG_TYPE_ATTRS_CHANNEL);
            chunk.Add(channelDescription.Chandle);

            CborObject channelObject = new CborObject();
            channelObject.Add("active", channel.viewingOptions.visible);
            channelObject.Add("cloudDataActive", channelDescription.CloudDataActive);
            channelObject.Add("cloudInterval", channelDescription.CloudInterval);
            channelObject.Add("color", "#" + (((channel.viewingOptions.color.R << 16) + (channel.viewingOptions.color.G << 8) + (channel.viewingOptions.color.B)).ToString("X6")));
            channelObject.Add("customUnit", channelDescription.CustomUnit);
            channelObject.Add("decimalPlaces", (int)channelDescription.DecimalPlaces);
            channelObject.Add("description", channelDescription.Name);
            channelObject.Add("descriptor", channelDescription.Descriptor);
            channelObject.Add("filterActive", channel.Filtered);
            channelObject.Add("filterConstant", channelDescription.FilterConstant);
            channelObject.Add("filterType", channelDescription.FilterType);
            channelObject.Add("fullScale", channelDescription.FullScale);
            channelObject.Add("fwVersion", channelDescription.FwVersion);
            channelObject.Add("hwVersion", channelDescription.HwVersion);
            channelObject.Add("minRange", (double)channelDescription.LowerRange);
            channelObject.Add("maxRange", (double)channelDescription.UpperRange);
            channelObject.Add("module", channelDescription.Module);
            channelObject.Add("name", channelDescription.inputType);
            channelObject.Add("offset", channel.viewingOptions.yOffset);
            channelObject.Add("quantity", channelDescription.Quantity);
            channelObject.Add("currentUnitType", channelDescription.CurrentUnitType);
            channelObject.Add("unitType", (int)channelDescription.UnitType);
            channelObject.Add("samplingPeriod", (double)channel.interval * 1000.0);

            if (ChannelSMC.ChannelFormatType.Seldelio == channel.channelType)
            {
                channelObject.Add("type", (int)ChannelSMC.ChannelFormatType.Seldelio);
            }
            else if (ChannelSMC.ChannelFormatType.Generic == channel.channelType)
            {
                channelObject.Add("type", (int)ChannelSMC.ChannelFormatType.Generic);
                channelObject.Add("factor", channel.Factor);
                channelObject.Add("valuetype", (int)channel.ValueType);
            }
            else if (ChannelSMC.ChannelFormatType.Frequency == channel.channelType)
            {
                channelObject.Add("type", (int)ChannelSMC.ChannelFormatType.Frequency);
                channelObject.Add("factor", channel.Factor);
                channelObject.Add("freqInvertDirection", channel.InvertDirection);
                channelObject.Add("configSamplingPeriod", (int)Math.Round(channelDescription.ConfigSamplingPeriod * 1000.0));
            }
            else if (ChannelSMC.ChannelFormatType.Digital == channel.channelType)
            {
                channelObject.Add("type", (int)ChannelSMC.ChannelFormatType.Digital);
            }
            else if (ChannelSMC.ChannelFormatType.Calc == channel.channelType)
            {
                channelObject.Add("type", (int)ChannelSMC.ChannelFormatType.Calc);
            }
            else if (ChannelSMC.ChannelFormatType.Count == channel.channelType)
            {
                channelObject.Add("type", (int)ChannelSMC.ChannelFormatType.Count);
            }


            chunk.Add(channelObject);
            ByteBufferWriter buffer = new ByteBufferWriter();
            Cbor.Serialize<CborArray>(chunk, buffer);

            writeChunkPreview(buffer.WrittenSpan.ToArray());

            return writeChunk(buffer.WrittenSpan.ToArray());

        }

        private bool writeDataList(ulong chandle, byte format, ulong timestamp, uint interval, byte[] data)
        {
            if (m_stream.CanWrite == false)
            {
                return false;
            }
            CborArray chunk = createChunk((int)TagType.TAG_TYPE_DATA_LIST);
            chunk.Add(chandle);
            chunk.Add(timestamp);
            chunk.Add(interval);
            chunk.Add(format);
            ReadOnlyMemory<byte> d = data;
            chunk.Add(d);
            ByteBufferWriter buffer = new ByteBufferWriter();
            Cbor.Serialize<CborArray>(chunk, buffer);
            return writeChunk(buffer.WrittenSpan.ToArray());
        }

        private bool writeData(ushort chandle, byte format, ulong timestamp, byte[] data)
        {
            if (m_stream.CanWrite == false)
            {
                return false;
            }
            CborArray chunk = createChunk((int)TagType.TAG_TYPE_DATA);
            chunk.Add(chandle);
            chunk.Add(timestamp);
            chunk.Add(format);
            ReadOnlyMemory<byte> d = data;
            chunk.Add(d);
            ByteBufferWriter buffer = new ByteBufferWriter();
            Cbor.Serialize<CborArray>(chunk, buffer);
            return writeChunk(buffer.WrittenSpan.ToArray());
        }

        private bool saveHeaderToFile()
        {
            CborArray chunk = new CborArray();
            chunk.Add(Version);
            ByteBufferWriter buffer = new ByteBufferWriter();
            Cbor.Serialize<CborArray>(chunk, buffer);
            writeChunkPreview(buffer.WrittenSpan.ToArray());
            return writeChunk(buffer.WrittenSpan.ToArray());
        }

        private void removeRecord()
        {
            string fileDataName;

            fileDataName = m_stream.Name;
            m_stream.Close();
            m_streamPreview.Close();

            System.IO.File.Delete(fileDataName);
            System.IO.File.Delete(fileDataName + ".preview");

        }

        public byte[] StrToByteArray(string str)
        {
            Dictionary<string, byte> hexindex = new Dictionary<string, byte>();
            for (int i = 0; i <= 255; i++)
                hexindex.Add(i.ToString("X2"), (byte)i);

            List<byte> hexres = new List<byte>(str.Length);
            for (int i = 0; i < str.Length; i += 2)
                hexres.Add(hexindex[str.Substring(i, 2)]);

            return hexres.ToArray();
        }

        private bool writeAttrsFile(DataClasses.Measurement measurement, byte methodType, ulong startTimestamp, string author, Dictionary<CborValue, CborValue> parameters,
            ulong storageInterval)
        {
            if (m_stream.CanWrite == false)
            {
                return false;
            }

            ulong duration = measurement.duration * 1000;
            string comment = measurement.SMCProjectProperties.Comment;

            CborArray chunk = createChunk((int)TagType.TAG_TYPE_ATTRS_FILE);
            CborObject attributes = new CborObject();
            chunk.Add(attributes);
            attributes.Add("startMeasDateTime", measurement.dateTime.ToShortDateString() + " " + measurement.dateTime.ToLongTimeString());
            attributes.Add("device", measurement.SMCProjectProperties.Device);
            attributes.Add("hwVersion", measurement.SMCProjectProperties.HwVersion);
            attributes.Add("fwVersion", measurement.SMCProjectProperties.FwVersion);
            attributes.Add("name", measurement.name);
            attributes.Add("methodType", methodType);
            attributes.Add("author", author);
            attributes.Add("date", measurement.dateTime.Ticks);
            attributes.Add("duration", duration);
            attributes.Add("startTimestamp", startTimestamp);
            attributes.Add("id", Guid.NewGuid().ToString());
            attributes.Add("parameters", parameters);

            attributes.Add("comment", comment);

            ByteBufferWriter buffer = new ByteBufferWriter();
            Cbor.Serialize<CborArray>(chunk, buffer);
            writeChunkPreview(buffer.WrittenSpan.ToArray());
            return writeChunk(buffer.WrittenSpan.ToArray());
        }
        private bool writeChecksum()
        {
            if (m_stream.CanWrite == false)
            {
                return false;
            }

            CborArray chunk = createChunk((int)TagType.TAG_TYPE_CHECKSUM);
            chunk.Add(m_checksum);
            ByteBufferWriter buffer = new ByteBufferWriter();
            Cbor.Serialize<CborArray>(chunk, buffer);
            writeChunkPreview(buffer.WrittenSpan.ToArray());
            return writeChunk(buffer.WrittenSpan.ToArray());
        }

        private void finishRecord(Measurement measurement)
        {
            writeChecksum();

            FileStream streamIndex = new FileStream(m_stream.Name + ".index", System.IO.FileMode.Create, System.IO.FileAccess.Write, FileShare.Read);
            m_stream.Close();


            if (streamIndex.CanWrite == false)
            {
                return;
            }

            m_stream.Close();

            try
            {

                BinaryWriter writer = new BinaryWriter(streamIndex);

                measurement.SMCProjectProperties.Uuid = Guid.NewGuid().ToString();

                writer.Write(MagicNumber);
                writer.Write(measurement.SMCProjectProperties.Uuid.ToCharArray());

                foreach (var entry in m_indexMap)
                {
                    uint key = (uint)entry.Key;
                    uint val = (uint)entry.Value;
                    writer.Write(key);
                    writer.Write(val);
                }
                streamIndex.Flush();
            }
            catch (Exception)
            {
            }

            streamIndex.Close();

            FileStream streamIndexPreview = new FileStream(m_streamPreview.Name + ".index", System.IO.FileMode.Create, System.IO.FileAccess.Write, FileShare.Read);


            if (streamIndexPreview.CanWrite == false)
            {
                return;
            }

            try
            {

                BinaryWriter writer = new BinaryWriter(streamIndexPreview);
                writer.Write(MagicNumber);
                writer.Write(measurement.SMCProjectProperties.Uuid.ToCharArray());

                foreach (var entry in m_indexMapPreview)
                {
                    uint key = (uint)entry.Key;
                    uint val = (uint)entry.Value;
                    writer.Write(key);
                    writer.Write(val);
                }
                streamIndexPreview.Flush();
            }
            catch (Exception)
            {
            }

            streamIndexPreview.Close();

            m_streamPreview.Close();

            clearIndexMap();
        }

        private bool saveDataToFile(Measurement currentMeasurement)
        {

            bool minMaxAvailable = currentMeasurement.dataType == DataClasses.Measurement.DataType.ACT_MIN_MAX;

            int rawDataLength = 2;

            byte format;

            if (currentMeasurement.IsPointMeasure())
            {
                // how many samples do we really have (number of Arrays saved in the struct)
                int count = currentMeasurement.channels[0].actValues.Count;

                for (int k = 0; k < count; k++)
                {
                    foreach (ChannelSMC channel in currentMeasurement.point_channels)
                    {
                        if (channel.inputType == "CALC")
                        {
                            continue;
                        }
                        else
                        {
                            switch (channel.FormatData)
                            {
                                case ChannelSMC.FormatDataType.ACT:
                                    rawDataLength = 2;


                                    if (minMaxAvailable == false)
                                    {
                                        format = 1;
                                    }
                                    else
                                    {
                                        format = 2;
                                    }
                                    break;
                                case ChannelSMC.FormatDataType.ACTMINMAX:
                                    format = 2;
                                    rawDataLength = 2;
                                    minMaxAvailable = true;
                                    break;
                                case ChannelSMC.FormatDataType.FREQUENCY_UCNT:
                                    if (minMaxAvailable == false)
                                    {
                                        format = 3;
                                    }
                                    else
                                    {
                                        format = 11;
                                    }
                                    rawDataLength = 2;
                                    break;
                                case ChannelSMC.FormatDataType.ENCODER_SCNT:
                                    if (minMaxAvailable == false)
                                    {
                                        format = 4;
                                    }
                                    else
                                    {
                                        format = 12;
                                    }

                                    rawDataLength = 2;
                                    break;
                                case ChannelSMC.FormatDataType.DINOUT_ACT:
                                    if (minMaxAvailable == false)
                                    {
                                        format = 5;
                                    }
                                    else
                                    {
                                        format = 8;
                                    }
                                    rawDataLength = 2;
                                    break;
                                case ChannelSMC.FormatDataType.GENERIC_CAN:
                                    if (minMaxAvailable == false)
                                    {
                                        format = 6;
                                    }
                                    else
                                    {
                                        format = 7;
                                    }
                                    rawDataLength = 4;
                                    break;

                                case ChannelSMC.FormatDataType.CALC_ACT:
                                    if (minMaxAvailable == false)
                                    {
                                        format = 9;
                                        if (channel.rawActValuesSMC.Count == 0)
                                        {
                                            channel.rawActValuesSerializedSMC = channel.actValuesSerializedByteArray;
                                        }
                                    }
                                    else
                                    {
                                        format = 10;
                                        if (channel.rawActValuesSMC.Count == 0)
                                        {
                                            channel.rawActValuesSerializedSMC = channel.actValuesSerializedByteArray;
                                            channel.rawMinValuesSerializedSMC = channel.minValuesSerializedByteArray;
                                            channel.rawMaxValuesSerializedSMC = channel.maxValuesSerializedByteArray;
                                        }
                                    }
                                    rawDataLength = 4;
                                    break;

                                default:
                                    if (minMaxAvailable == false)
                                    {
                                        format = 1;
                                    }
                                    else
                                    {
                                        format = 2;
                                    }
                                    rawDataLength = 2;
                                    break;
                            }

                            if (minMaxAvailable)
                            {
                                byte[] rawValues = new byte[rawDataLength * 3];

                                int index = 0;

                                for (int j = 0; j < rawDataLength; j++)
                                {
                                    rawValues[index++] = channel.rawActValuesSMC[k * rawDataLength + j];
                                }

                                for (int j = 0; j < rawDataLength; j++)
                                {
                                    rawValues[index++] = channel.rawMinValuesSMC[k * rawDataLength + j];
                                }

                                for (int j = 0; j < rawDataLength; j++)
                                {
                                    rawValues[index++] = channel.rawMaxValuesSMC[k * rawDataLength + j];
                                }


                                writeDataList(channel.Chandle, format, (uint)channel.timestamps[k] * 1000, (uint)1000, rawValues);
                            }
                            else
                            {
                                byte[] rawValuesPoint = new byte[rawDataLength];
                                int index = 0;

                                for (int j = 0; j < rawDataLength; j++)
                                {
                                    rawValuesPoint[index++] = channel.rawActValuesSMC[k * rawDataLength + j];
                                }
                                writeDataList(channel.Chandle, format, (uint)channel.timestamps[k] * 1000, (uint)1000, rawValuesPoint);
                            }
                        }
                    }
                }
            }
            else
            {
                foreach (ChannelSMC channel in currentMeasurement.channels)
                {
                    if (channel.inputType == "CALC")
                    {
                        continue;
                    }
                    else
                    {
                        switch (channel.FormatData)
                        {
                            case ChannelSMC.FormatDataType.ACT:
                                rawDataLength = 2;
                                if (minMaxAvailable == false)
                                {
                                    format = 1;
                                }
                                else
                                {
                                    format = 2;
                                }
                                break;
                            case ChannelSMC.FormatDataType.ACTMINMAX:
                                format = 2;
                                rawDataLength = 2;
                                minMaxAvailable = true;
                                break;
                            case ChannelSMC.FormatDataType.FREQUENCY_UCNT:

                                if (minMaxAvailable == false)
                                {
                                    format = 3;
                                }
                                else
                                {
                                    format = 11;
                                }
                                rawDataLength = 2;
                                break;
                            case ChannelSMC.FormatDataType.ENCODER_SCNT:
                                if (minMaxAvailable == false)
                                {
                                    format = 4;
                                }
                                else
                                {
                                    format = 12;
                                }
                                rawDataLength = 2;
                                break;
                            case ChannelSMC.FormatDataType.DINOUT_ACT:
                                if (minMaxAvailable == false)
                                {
                                    format = 5;
                                }
                                else
                                {
                                    format = 8;
                                }
                                rawDataLength = 2;
                                break;
                            case ChannelSMC.FormatDataType.GENERIC_CAN:
                                if (minMaxAvailable == false)
                                {
                                    format = 6;
                                }
                                else
                                {
                                    format = 7;
                                }
                                rawDataLength = 4;
                                break;

                            case ChannelSMC.FormatDataType.CALC_ACT:
                                if (minMaxAvailable == false)
                                {
                                    format = 9;
                                    if (channel.rawActValuesSMC.Count == 0)
                                    {
                                        channel.rawActValuesSerializedSMC = channel.actValuesSerializedByteArray;
                                    }
                                }
                                else
                                {
                                    format = 10;
                                    if (channel.rawActValuesSMC.Count == 0)
                                    {
                                        channel.rawActValuesSerializedSMC = channel.actValuesSerializedByteArray;
                                        channel.rawMinValuesSerializedSMC = channel.minValuesSerializedByteArray;
                                        channel.rawMaxValuesSerializedSMC = channel.maxValuesSerializedByteArray;
                                    }
                                }
                                rawDataLength = 4;
                                break;

                            default:
                                if (minMaxAvailable == false)
                                {
                                    format = 1;
                                }
                                else
                                {
                                    format = 2;
                                }
                                rawDataLength = 2;
                                break;
                        }

                        if (minMaxAvailable)
                        {
                            byte[] rawValues = new byte[3 * channel.rawActValuesSMC.Count];
                            int index = 0;
                            for (int j = 0; j < channel.rawActValuesSMC.Count / rawDataLength; j++)
                            {
                                for (int k = 0; k < rawDataLength; k++)
                                {
                                    rawValues[index++] = channel.rawActValuesSMC[j * rawDataLength + k];
                                }

                                for (int k = 0; k < rawDataLength; k++)
                                {
                                    rawValues[index++] = channel.rawMinValuesSMC[j * rawDataLength + k];
                                }

                                for (int k = 0; k < rawDataLength; k++)
                                {
                                    rawValues[index++] = channel.rawMaxValuesSMC[j * rawDataLength + k];
                                }
                            }

                            writeDataList(channel.Chandle, format, 0, (uint)(channel.interval * 1000), rawValues);
                        }
                        else
                        {
                            writeDataList(channel.Chandle, format, 0, (uint)(channel.interval * 1000), channel.rawActValuesSerializedSMC);
                        }
                    }
                }
            }


            return false;
        }
        public bool saveMeasurementToFile(MeasurementList measurementList, string filename, bool clearChannels
            , bool overwriteRO = false)
        {
            Measurement measurement = measurementList.measurements[0];

            if (overwriteRO)
            {
                FileInfo record = new FileInfo(filename);
                if (record.Exists)
                {
                    record.Attributes = FileAttributes.Normal;
                    record = new FileInfo(filename + ".index");
                    record.Attributes = FileAttributes.Normal;
                    record = new FileInfo(filename + ".preview");
                    record.Attributes = FileAttributes.Normal;
                    record = new FileInfo(filename + ".preview.index");
                    record.Attributes = FileAttributes.Normal;
                }
                m_stream = new FileStream(filename, System.IO.FileMode.Create, System.IO.FileAccess.Write, FileShare.Read);
            }
            else
            {
                m_stream = new FileStream(filename, System.IO.FileMode.CreateNew, System.IO.FileAccess.Write, FileShare.Read);
            }


            if (m_stream.CanWrite == false)
            {
                return false;
            }

            if (overwriteRO)
            {
                m_streamPreview = new FileStream(m_stream.Name + ".preview", System.IO.FileMode.Create, System.IO.FileAccess.Write, FileShare.Read);
            }
            else
            {
                m_streamPreview = new FileStream(m_stream.Name + ".preview", System.IO.FileMode.CreateNew, System.IO.FileAccess.Write, FileShare.Read);
            }

            if (m_streamPreview.CanWrite == false)
            {
                return false;
            }

            clearIndexMap();

            if (saveHeaderToFile() == false)
            {
                removeRecord();
                return false;
            }

            foreach (ChannelSMC channel in measurement.channels) //Write inputs/channels
            {
                if (channel.inputType == "CALC")
                {
                    continue; 
                }
                for (int i = 0; i < measurement.SMCProjectProperties.InputDescriptions.Count; i++)
                {
                    if (channel.Chandle == measurement.SMCProjectProperties.InputDescriptions[i].Chandle)
                    {
                        writeAttrsChannel(channel, measurement.SMCProjectProperties.InputDescriptions[i]);
                        break;
                    }
                }
            }

            bool writeMeasurementAttrFoundFile = true;
	
		    switch (measurementList.measurements[0].SMCProjectProperties.RecProject)
		    {
		        case DataClasses.SMCProjectProperties.RecProjectType.StartStop:
		            if (saveDataToFile(measurementList.measurements[0]))
		            {
                        removeRecord();
                        writeMeasurementAttrFoundFile = false;
		            }
		            break;
		        case DataClasses.SMCProjectProperties.RecProjectType.Point:
		            if (saveDataToFile(measurementList.measurements[0]))
		            {
                        removeRecord();
                        writeMeasurementAttrFoundFile = false;
                    }
		            break;
		        case DataClasses.SMCProjectProperties.RecProjectType.DataLogger:
		        case DataClasses.SMCProjectProperties.RecProjectType.Trigger:
		        case DataClasses.SMCProjectProperties.RecProjectType.TriggerLogic:
		        case DataClasses.SMCProjectProperties.RecProjectType.Fast:
		            if (saveDataToFile(measurementList.measurements[0]))
		            {
		                removeRecord();
                        writeMeasurementAttrFoundFile = false;
                    }
		            break;
		    }

		    if (writeMeasurementAttrFoundFile) 
		    {
		        Dictionary<CborValue, CborValue> parameters = new Dictionary<CborValue, CborValue>();

            parameters.Add("recordMinMax", true);
            parameters.Add("storageInterval", measurementList.measurements[0].interval);
            parameters.Add("storageTime", (int)measurementList.measurements[0].duration);
            parameters.Add("useRingMemory", false);

            writeAttrsFile(measurementList.measurements[0],
                (byte)measurementList.measurements[0].SMCProjectProperties.RecProject,
                (ulong)measurementList.measurements[0].SMCProjectProperties.StartTimestamp,
                measurementList.measurements[0].SMCProjectProperties.Author,
                parameters,
                (ulong)measurementList.measurements[0].interval);
            finishRecord(measurementList.measurements[0]);
        }

        if (clearChannels)
        {
            measurement.channels.Clear();
        }

        return true;

        }

		#endregion

	}


	

}
