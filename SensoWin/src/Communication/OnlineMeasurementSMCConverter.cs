/*
 * Builds an SMC measurement's channels from the project's input descriptions, then feeds online
 * data packets into them. The constructor creates one ChannelSMC per description, taking units,
 * scaling and status ranges from it. onlineSMCMeasurementDataHandler buffers each packet. Once
 * TryLockChannels hands over the channel list, it replays all buffered packets: it matches
 * channels by Chandle, converts units, appends values and tops up calculated channels. A finally
 * block clears the buffer and unlocks the channels even when interpretation throws.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Seldelio.Comm;
using SensoWin.DataClasses;
using SensoWin.Utilities;
using SensoWin.ViewClasses;
using System.Windows.Forms;

namespace SensoWin.Communication
{
    /// <summary>
    /// Converterklasse zum Aufbereiten von Messwerten aus einer SMC-Sensorübertragung (Online)
    /// </summary>
    public class OnlineMeasurementSMCConverter : OnlineMeasurementConverter
    {
        /// <summary>
        /// Holds packets across calls while TryLockChannels returns null; cleared after each
        /// interpreted batch.
        /// </summary>
        private List<OnlineData> temp_online_data = new List<OnlineData>(); // Remember one package (always refreshed)

        public OnlineMeasurementSMCConverter(SMCProjectProperties projectProperties, int measureInterval)
            : base(measureInterval)
        {
            m_measurement.SMType = Measurement.ServiceMasterType.SMC;

            m_measurement.SMCProjectProperties = projectProperties;

            m_measurement.name = m_measurement.SMCProjectProperties.ProjectName;

            m_measurement.interval = measureInterval;

            // Short names are the base short name plus a running number in description order, e.g.
            // A1, A2.
            int shortNamePostfix = 1;
            foreach (SMCInputDescription inputDesc in m_measurement.SMCProjectProperties.InputDescriptions)
            {
                ChannelSMC newChannel = new ChannelSMC();

                newChannel.SMType = Measurement.ServiceMasterType.SMC;
                newChannel.Chandle = inputDesc.Chandle;
                newChannel.viewingOptions.priority = inputDesc.Priority;
                newChannel.Name = inputDesc.Name;
                newChannel.inputType = inputDesc.inputType;
                newChannel.channelType = inputDesc.channelType;
                newChannel.Unit = inputDesc.Unit;
                newChannel.viewingOptions.color = inputDesc.color;
                newChannel.interval = measureInterval;
                newChannel.ValueType = inputDesc.ValueType;
                newChannel.Factor = inputDesc.Factor;
                newChannel.Offset = inputDesc.Offset;
                newChannel.InvertDirection = inputDesc.InvertDirection;
                // The Unit set above is always replaced here. A description with Quantity 1 and a
                // CustomUnit keeps that unit; every other one gets the unit converted for its
                // Quantity and CurrentUnitType.
                if (1 == inputDesc.Quantity && null != inputDesc.CustomUnit)
                {
                    //only custom channels have also custom units, get default unit with calculation units
                    newChannel.Unit = inputDesc.CustomUnit;
                }
                else
                {
                    newChannel.Unit = UnitConverter.getSingleChannelUnitConvertedType(inputDesc.Quantity, inputDesc.CurrentUnitType);
                }
                
                newChannel.Quantity = inputDesc.Quantity;
                newChannel.DefaultUnit = inputDesc.UnitType; //e.g. UnitConverter.SingleChannelTypes.temperature;
                // Scaling limits are given in the description's UnitType, so they are converted
                // into the display unit chosen above.
                newChannel.ValueScalingLower = UnitConverter.convertValue(inputDesc.LowerRange, UnitConverter.getSingleChannelUnitConvertedType(inputDesc.Quantity, inputDesc.UnitType), newChannel.Unit);
                newChannel.ValueScalingUpper = UnitConverter.convertValue(inputDesc.UpperRange, UnitConverter.getSingleChannelUnitConvertedType(inputDesc.Quantity, inputDesc.UnitType), newChannel.Unit);
                newChannel.viewingOptions.priority = inputDesc.Priority;
                
                if (SMCInputDescription.IsDigital(inputDesc.inputType) == true)
                {
                    // Digital inputs get a fixed 0 to 1 status range; analog inputs use the
                    // description's lower and upper range, both with its attention and alarm
                    // settings.
                    newChannel.viewingOptions.setSMCStatusRange(0, 1, inputDesc.Attention, inputDesc.Alarm);
                }
                else
                {
                    newChannel.viewingOptions.setSMCStatusRange(inputDesc.LowerRange, inputDesc.UpperRange, inputDesc.Attention, inputDesc.Alarm);
                }

                newChannel.short_name = m_measurement.short_name + string.Format("{0}", shortNamePostfix++);
                // scale receives the unconverted description range, unlike ValueScalingLower and
                // ValueScalingUpper above.
                newChannel.scale(inputDesc.LowerRange, inputDesc.UpperRange);

                m_measurement.channels.Add(newChannel);
            }
        }

        public DataInterpretationResult onlineSMCMeasurementDataHandler(Seldelio.Comm.OnlineData online_data_obj, out string sensorLostList)
        {
            DataInterpretationResult returnValue = DataInterpretationResult.OK;
            // Serializes calls on this instance so the shared packet buffer and channel lists are
            // not touched concurrently.
            lock (this)
            {
                sensorLostList = null;

                List<Channel> local_channel_list = null;

                // 1. Remember received data
                temp_online_data.Add(online_data_obj);

                // 2. Check if channel format is already known
                if ((local_channel_list = m_measurement.TryLockChannels()) == null)
                {
                    // The packet is already buffered, so returning OK defers it; the next call
                    // that gets the channel list interprets it with any later packets.
                    return DataInterpretationResult.OK;
                }
                // One scratch ChannelSMC is reused for every incoming channel; the fields below
                // are overwritten before each use.
                ChannelSMC channelSMC = new ChannelSMC(); // Needed for deserialized data

                try
                {
                #region Interpret measurement data
                foreach (OnlineData online_data_entry in temp_online_data)
                {
                    // Sets the start time whenever the first local channel still has no act
                    // values.
                    if (local_channel_list.Count > 0 && local_channel_list[0].actValues.Count == 0) // not yet filled
                    {
                        // Area not yet filled with measurement values -> set date time to current time
                        m_measurement.dateTime = DateTime.Now;
                    }

                    foreach (OnlineChannelData onlineChannel in online_data_entry.Channels)
                    {
                        channelSMC.Chandle       = onlineChannel.Chandle;
                        channelSMC.interval      = onlineChannel.Interval;
                        channelSMC.formatTypeUint = onlineChannel.FormatType;

                        foreach (Channel availableChannel in local_channel_list)
                        {
                            // Calculated channels are never filled from packets; device channels
                            // are matched by Chandle.
                            if (availableChannel.inputType != "CALC" &&
                                availableChannel.Chandle == channelSMC.Chandle)
                            {

                                // A lost sensor has its inputType concatenated onto
                                // sensorLostList, and its channel is flagged. Its values from this
                                // packet are then skipped.
                                if (onlineChannel.SensorLostInfo == true)
                                {
                                    sensorLostList = sensorLostList + availableChannel.inputType;
                                    availableChannel.SensorLostDetected = true;
                                    continue;
                                }

                                ChannelSMC availableChannelSMC = ((ChannelSMC)availableChannel);
                                // The target channel's value type, scaling, factor, offset and
                                // direction go onto the scratch channel before the serialized
                                // arrays are assigned. The lists appended below are read from it
                                // afterwards.
                                channelSMC.ValueType = availableChannelSMC.ValueType;
                                channelSMC.ValueScalingLower = availableChannelSMC.ValueScalingLower;
                                channelSMC.ValueScalingUpper = availableChannelSMC.ValueScalingUpper;
                                channelSMC.Factor = availableChannelSMC.Factor;
                                channelSMC.Offset = availableChannelSMC.Offset;
                                channelSMC.InvertDirection = availableChannelSMC.InvertDirection;
                                channelSMC.actValuesSerializedByteArray = onlineChannel.actValues;
                                channelSMC.minValuesSerializedByteArray = onlineChannel.minValues;
                                channelSMC.maxValuesSerializedByteArray = onlineChannel.maxValues;

                                if (channelSMC.SensorLostDetected == true)
                                {
                                    availableChannelSMC.SensorLostDetected = channelSMC.SensorLostDetected;
                                }

                                // Add values to measurement matrix
                                if (availableChannelSMC.interval == channelSMC.interval)
                                {
                                    availableChannelSMC.FormatData = channelSMC.FormatData;

                                    SMCInputDescription desc = m_measurement.SMCProjectProperties.GetInputDescription(availableChannelSMC.Chandle);
                                    
                                    if (desc != null)
                                    {    
                                        // With a matching input description, each list is
                                        // converted from the description's Unit to the channel's
                                        // Unit before being appended; without one, values are
                                        // appended unconverted.
                                        UnitConverter.convertValueRange(channelSMC.actValues, desc.Unit, availableChannelSMC.Unit);
                                        UnitConverter.convertValueRange(channelSMC.minValues, desc.Unit, availableChannelSMC.Unit);
                                        UnitConverter.convertValueRange(channelSMC.maxValues, desc.Unit, availableChannelSMC.Unit);
                                    }

                                    availableChannelSMC.actValues.AddRange(channelSMC.actValues);
                                    availableChannelSMC.minValues.AddRange(channelSMC.minValues);
                                    availableChannelSMC.maxValues.AddRange(channelSMC.maxValues);

                                    // The raw arrays of the latest packet replace the previous
                                    // ones, while converted values accumulate.
                                    availableChannelSMC.rawActValuesSerializedSMC = onlineChannel.actValues;
                                    availableChannelSMC.rawMinValuesSerializedSMC = onlineChannel.minValues;
                                    availableChannelSMC.rawMaxValuesSerializedSMC = onlineChannel.maxValues;
                                    continue;
                                }
                                else
                                {
                                    // An interval mismatch marks the whole call as FormatError;
                                    // break leaves only the loop over local channels, so other
                                    // incoming channels and packets are still processed.
                                    returnValue = DataInterpretationResult.FormatError;
                                    break;
                                }
                            }
                            // Runs inside the loop over incoming channels, so each calculated
                            // channel is checked once per incoming channel.
                            if (availableChannel.inputType == "CALC")
                            {
                                //recalculate available user defined channels

                                int index;
                                // CheckFormula returns the source channel through index. Its min
                                // count is compared in MIN_MAX measurements, otherwise its act
                                // count.
                                DlgCalcChannelProperties.CheckFormula(measurement, local_channel_list.IndexOf(availableChannel), 
                                    availableChannel.formula, out index);

                                int numberOfTargetSourceValues;
                                if (Measurement.DataType.MIN_MAX == measurement.dataType)
                                {
                                    numberOfTargetSourceValues = measurement.channels[index].minValues.Count;
                                }
                                else
                                {
                                    numberOfTargetSourceValues = measurement.channels[index].actValues.Count;
                                }

                                // The gap between source and calculated values: 120 against 100
                                // gives 20, and BuildChannel runs only for a positive gap.
                                int offset = numberOfTargetSourceValues - availableChannel.actValues.Count;

                                if (offset > 0)
                                {
                                    MeasurementViewingOptions viewingOptions = new MeasurementViewingOptions();

                                    DlgCalcChannelProperties.BuildChannel(m_measurement, availableChannel, offset, true, viewingOptions);
                                }
                            }
                        }
                    }
                }
                #endregion
                }
                finally
                {
                // Runs on both normal and exception paths; the early return before the try never
                // reaches it.
                temp_online_data.Clear();
                m_measurement.UnlockChannels();
                }
                
            }
            return returnValue;
        }
    }
}
