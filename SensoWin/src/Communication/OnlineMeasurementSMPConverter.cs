/*
 * Builds an SMP measurement's channels from the project's input descriptions, then feeds XML
 * online packets into them. onlineSMPMeasurementDataHandler deserializes a packet, lists lost
 * sensors and buffers it. Once TryLockChannels hands over the channel list, it appends every
 * buffered packet's values to the local channel with the same inputType. Packets at interval 2 for
 * a channel at interval 1 are expanded: digital channels duplicate each value, and analog channels
 * insert an extreme before each act value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.IO;
using SensoWin.DataClasses;

namespace SensoWin.Communication
{
    /// <summary>
    /// Converterklasse zum Aufbereiten von Messwerten aus einer SMP-Sensorübertragung (Online)
    /// </summary>
    public class OnlineMeasurementSMPConverter : OnlineMeasurementConverter
    {
        /// <summary>
        /// Packets waiting for the channel list; cleared only after a batch has been interpreted.
        /// </summary>
        private List<SMPOnlineData> temp_online_data = new List<SMPOnlineData>();

        public OnlineMeasurementSMPConverter(SMPProjectProperties projectProperties, int measureInterval)
            : base(measureInterval)
        {
            m_measurement.SMType = Measurement.ServiceMasterType.SMP;

            m_measurement.SMPProjectProperties = projectProperties;

            m_measurement.name = m_measurement.SMPProjectProperties.ProjectName;

            m_measurement.interval = measureInterval;

            int shortNamePostfix = 1;
            foreach (SMPInputDescription inputDesc in m_measurement.SMPProjectProperties.InputDescriptions)
            {
                Channel newChannel = new Channel();

                newChannel.SMType = Measurement.ServiceMasterType.SMP;

                newChannel.Name = inputDesc.Name;
                newChannel.inputType = inputDesc.inputType;
                newChannel.Unit = inputDesc.Unit;
                newChannel.viewingOptions.color = inputDesc.color;
                newChannel.interval = measureInterval;
                newChannel.viewingOptions.priority = (int)inputDesc.Priority;
                // Digital inputs get a 0 to 20000 status range and analog inputs their
                // description's range, both with the description's attention and alarm settings.
                if (SMPInputDescription.IsDigital(inputDesc.inputType) == true)
                {
                    newChannel.viewingOptions.setSMPStatusRange(0, 20000,
                                                                inputDesc.Attention, inputDesc.Alarm);
                }
                else
                {
                    newChannel.viewingOptions.setSMPStatusRange(inputDesc.LowerRange, inputDesc.UpperRange,
                                                                inputDesc.Attention, inputDesc.Alarm);
                }

                // Short names are the base short name plus a running number in description order,
                // e.g. A1, A2.
                newChannel.short_name = m_measurement.short_name + string.Format("{0}", shortNamePostfix++);
                // ScaleSMPValues takes the description's range as given.
                newChannel.ScaleSMPValues(inputDesc.LowerRange, inputDesc.UpperRange);

                m_measurement.channels.Add(newChannel);
            }
        }


        public DataInterpretationResult onlineSMPMeasurementDataHandler(string file, out string sensorLostList)
        {
            DataInterpretationResult returnValue = DataInterpretationResult.OK;
            // Serializes calls on this instance so the shared packet buffer and channel lists are
            // not touched concurrently.
            lock (this)
            {
                sensorLostList = null;

                StringReader reader = new StringReader(file);
                SMPOnlineData online_data_obj = null;
                List<Channel> local_channel_list = null;
                XmlSerializer xml_serializer = new XmlSerializer(typeof(SMPOnlineData));

                // 1. Deserialize XML content into an object
                try
                {
                    online_data_obj = (SMPOnlineData)xml_serializer.Deserialize(reader);

                    // 1a. Detect sensor lost information
                    foreach (Channel channel in online_data_obj.channels)
                    {
                        if (channel.SensorLostDetected == true)
                        {
                            // Lost sensors are joined as "Name (inputTypeName)" with ", " between
                            // entries.
                            if (string.IsNullOrEmpty(sensorLostList) == false)
                            {
                                // Add separator
                                sensorLostList += ", ";
                            }
                            sensorLostList += channel.Name + " (" + channel.inputTypeName + ")";
                        }
                    }
                }
                catch (Exception)
                {
                    // A deserialization failure returns before buffering, so the bad packet is
                    // dropped while earlier buffered ones keep waiting.
                    return DataInterpretationResult.FormatError; // Format wrong --> delete measurement marker file
                }

                // 2. Remember received data
                temp_online_data.Add(online_data_obj);

                // 3. Check if channel format is already known
                if ((local_channel_list = m_measurement.TryLockChannels()) == null)
                {
                    // Measurement not yet initialized -> simply do some  memory of the data and use it later when measurement was initialized
                    return DataInterpretationResult.OK;
                }

                // 4. Interpret measurement file

                // Iterate over all packet and interpret them
                foreach (SMPOnlineData online_data_entry in temp_online_data)
                {
                    // Sets the start time whenever the first local channel still has no act
                    // values.
                    if (local_channel_list.Count > 0 && local_channel_list[0].actValues.Count == 0)
                    {
                        // Area not yet filled with measurement values -> set date time to the time of the first package
                        m_measurement.dateTime = DateTime.Now;
                    }

                    // Iterate over all channels 
                    foreach (Channel input_channel in online_data_entry.channels)
                    {
                        // Search for matching channel
                        foreach (Channel channel in local_channel_list)
                        {
                            if (channel.inputType == input_channel.inputType)
                            {
                                // Incoming values are scaled with the local channel's limits
                                // before anything is appended.
                                input_channel.ScaleSMPValues(channel.ValueScalingLower, channel.ValueScalingUpper);

                                // Lost sensor information
                                if (input_channel.SensorLostDetected == true)
                                {
                                    channel.SensorLostDetected = input_channel.SensorLostDetected;
                                }

                                // Add values to measurement matrix
                                if (channel.interval == input_channel.interval)
                                {
                                    // Equal intervals append act, min and max unchanged.
                                    channel.actValues.AddRange(input_channel.actValues);
                                    channel.minValues.AddRange(input_channel.minValues);
                                    channel.maxValues.AddRange(input_channel.maxValues);
                                }
                                else if (channel.interval == 1 && input_channel.interval == 2)
                                {
                                    // Digital channels repeat every act, min and max value twice,
                                    // so act values 0, 1 become 0, 0, 1, 1.
                                    if (SMPInputDescription.IsDigital(channel.inputType) == true)
                                    {
                                        for (int i = 0; i < input_channel.actValues.Count; i++)
                                        {
                                            channel.actValues.Add(input_channel.actValues[i]);
                                            channel.actValues.Add(input_channel.actValues[i]);
                                        }
                                        for (int i = 0; i < input_channel.minValues.Count; i++)
                                        {
                                            channel.minValues.Add(input_channel.minValues[i]);
                                            channel.minValues.Add(input_channel.minValues[i]);
                                        }
                                        for (int i = 0; i < input_channel.maxValues.Count; i++)
                                        {
                                            channel.maxValues.Add(input_channel.maxValues[i]);
                                            channel.maxValues.Add(input_channel.maxValues[i]);
                                        }
                                    }
                                    else
                                    {
                                        // Analog channels add two act values per sample. The first
                                        // is the min if it is below act, else the max if it is
                                        // above act, else act; the second is act. Act 5, min 3,
                                        // max 8 gives 3, 5.
                                        for (int i = 0; i < input_channel.actValues.Count; i++)
                                        {
                                            if ((i < input_channel.minValues.Count) &&
                                                (input_channel.minValues[i] < input_channel.actValues[i]))
                                            {
                                                channel.actValues.Add(input_channel.minValues[i]);
                                            }
                                            else if ((i < input_channel.maxValues.Count) &&
                                                     (input_channel.maxValues[i] > input_channel.actValues[i]))
                                            {
                                                channel.actValues.Add(input_channel.maxValues[i]);
                                            }
                                            else
                                            {
                                                channel.actValues.Add(input_channel.actValues[i]);
                                            }
                                            channel.actValues.Add(input_channel.actValues[i]);
                                        }
                                    }
                                }
                                else
                                {
                                    // Any other interval pair sets FormatError; break ends only
                                    // the search over local channels.
                                    returnValue = DataInterpretationResult.FormatError;
                                    break;
                                }
                            }
                        }
                    }
                }

                // Reached after every buffered packet has been replayed; this path clears the
                // buffer and releases the channel lock.
                temp_online_data.Clear();
                m_measurement.UnlockChannels();
            }
            return returnValue;
        }
    }
}
