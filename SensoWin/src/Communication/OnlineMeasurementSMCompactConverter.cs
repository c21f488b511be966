/*
 * Turns a compact ServiceMaster project's input descriptions into measurement channels, then feeds
 * each arriving data block into those channels. The constructor creates one ChannelSMC per input
 * description and sets its unit, scaling range, status range and short name. The handler first
 * queues each block in temp_online_data. Only when the measurement's channels can be locked does
 * it work through the whole queue, routing each per-channel dataset to the channel with the same
 * handle and topping up calculated channels. Blocks that arrive while the channels are held
 * elsewhere wait in the queue for a later call.
 */
using Seldelio.Comm;
using SensoWin.DataClasses;
using System.Collections.Generic;
using System;

namespace SensoWin.Communication
{
    public class OnlineMeasurementSMCompactConverter : OnlineMeasurementConverter
    {
        /// <summary>
        /// Blocks received but not yet interpreted; they build up while TryLockChannels fails, and
        /// all of them are cleared in the finally block after a pass.
        /// </summary>
        private List<OnlineData> temp_online_data = new List<OnlineData>();

        public OnlineMeasurementSMCompactConverter(SMCProjectProperties projectProperties, int measureInterval)
            : base(measureInterval)
        {
            m_measurement.SMType = Measurement.ServiceMasterType.SMCompact;
            m_measurement.SMCProjectProperties = projectProperties;
            m_measurement.name = m_measurement.SMCProjectProperties.ProjectName;
            m_measurement.interval = measureInterval;
            // Counter appended to the measurement's short name, so channels are named short name
            // plus 1, 2, 3 in input description order.
            int i = 1;
            foreach (SMCInputDescription sensor in m_measurement.SMCProjectProperties.InputDescriptions)
            {
                ChannelSMC channel = new ChannelSMC();
                channel.SMType = Measurement.ServiceMasterType.SMC;
                channel.Chandle = sensor.Chandle;
                channel.viewingOptions.priority = sensor.Priority;
                channel.Name = sensor.Name;
                channel.inputType = sensor.inputType;
                channel.channelType = sensor.channelType;
                channel.Unit = sensor.Unit;
                channel.viewingOptions.color = sensor.color;
                channel.interval = measureInterval;
                channel.ValueType = sensor.ValueType;
                channel.Factor = sensor.Factor;
                channel.Offset = sensor.Offset;
                channel.InvertDirection = sensor.InvertDirection;

                // A custom unit is used only for quantity 1. Any other quantity, or quantity 1
                // without a custom unit, takes the converted unit for the current unit type, and
                // this replaces the unit copied above.
                if (1 == sensor.Quantity && sensor.CustomUnit != null)
                {
                    channel.Unit = sensor.CustomUnit;
                }
                else
                {
                    channel.Unit = Utilities.UnitConverter.getSingleChannelUnitConvertedType(sensor.Quantity, sensor.CurrentUnitType);
                }

                channel.Quantity = sensor.Quantity;
                channel.DefaultUnit = sensor.UnitType;
                // The range limits are given in the unit derived from sensor.UnitType and are
                // converted into the channel's chosen unit, so the scaling bounds match the unit
                // the values are shown in.
                channel.ValueScalingLower = Utilities.UnitConverter.convertValue(sensor.LowerRange, Utilities.UnitConverter.getSingleChannelUnitConvertedType(sensor.Quantity, sensor.UnitType), channel.Unit);
                channel.ValueScalingUpper = Utilities.UnitConverter.convertValue(sensor.UpperRange, Utilities.UnitConverter.getSingleChannelUnitConvertedType(sensor.Quantity, sensor.UnitType), channel.Unit);

                channel.viewingOptions.priority = sensor.Priority;
                // Digital inputs get a fixed 0 to 1 status range; all other inputs use their
                // configured lower and upper range.
                if (SMCInputDescription.IsDigital(sensor.inputType))
                    channel.viewingOptions.setSMCStatusRange(0, 1, sensor.Attention, sensor.Alarm);
                else
                    channel.viewingOptions.setSMCStatusRange(sensor.LowerRange, sensor.UpperRange, sensor.Attention, sensor.Alarm);

                channel.short_name = m_measurement.short_name + String.Format("{0}", i++);
                channel.scale(sensor.LowerRange, sensor.UpperRange);
                m_measurement.channels.Add(channel);
            }
        }

        /// <summary>
        /// interprets online data which arrive in one block for all channels, not separated by channel
        /// </summary>
        public DataInterpretationResult onlineSMCompactMeasurementDataHandler(OnlineData online_data_obj, out string sensorLostList)
        {
            DataInterpretationResult dataIntegrityResult = DataInterpretationResult.OK;

            lock (this) // while data are beeing interpreted outher access should be blocked
            {
                // Stays null unless a matching dataset reports a lost sensor; lost inputs are
                // appended as input type names with no separator between them.
                sensorLostList = null;
                List<Channel> channels;

                // The block is queued before the lock attempt, so if the channels cannot be locked
                // it is kept for a later call, and this call returns OK with nothing interpreted.
                temp_online_data.Add(online_data_obj);

                if ((channels = m_measurement.TryLockChannels()) != null)
                {
                    try
                    {
                    // One scratch channel is reused for every dataset: handle, interval and format
                    // come from the dataset, scaling comes from the matching channel, and its
                    // value lists are read after the byte arrays are set below.
                    ChannelSMC temp_channel = new ChannelSMC();

                    foreach (OnlineData temp_sensor_data in temp_online_data)
                    {
                        // The measurement's start time is set only while the first channel still
                        // has no values, so it marks the first interpreted block.
                        if (channels.Count > 0 && channels[0].actValues.Count == 0)
                        {
                            m_measurement.dateTime = DateTime.Now;
                        }

                        foreach (OnlineChannelData dataset in temp_sensor_data.Channels)
                        {
                            temp_channel.Chandle = dataset.Chandle;
                            temp_channel.interval = dataset.Interval;
                            temp_channel.formatTypeUint = dataset.FormatType;
                            foreach (Channel channel in channels)
                            {

                                // Calculated channels never take data directly; every other
                                // channel takes a dataset only when its handle matches.
                                if (channel.inputType != "CALC" && channel.Chandle == temp_channel.Chandle)
                                {
                                    if (dataset.SensorLostInfo)
                                    {
                                        sensorLostList = sensorLostList + channel.inputType;
                                        // the sensor's channel isn't needed any more
                                        channel.SensorLostDetected = true;
                                        // continue moves on to the next channel, so a lost dataset
                                        // adds no values to this one.
                                        continue;
                                    }

                                    ChannelSMC sensor_channel = (ChannelSMC)channel;

                                    // Scaling settings are copied before the byte arrays so the
                                    // scratch channel carries this channel's parameters when its
                                    // value lists are read.
                                    temp_channel.ValueType = sensor_channel.ValueType;
                                    temp_channel.ValueScalingLower = sensor_channel.ValueScalingLower;
                                    temp_channel.ValueScalingUpper = sensor_channel.ValueScalingUpper;
                                    temp_channel.Factor = sensor_channel.Factor;
                                    temp_channel.Offset = sensor_channel.Offset;
                                    temp_channel.InvertDirection = sensor_channel.InvertDirection;
                                    temp_channel.actValuesSerializedByteArray = dataset.actValues;
                                    temp_channel.minValuesSerializedByteArray = dataset.minValues;
                                    temp_channel.maxValuesSerializedByteArray = dataset.maxValues;

                                    if (temp_channel.SensorLostDetected)
                                    {
                                        sensor_channel.SensorLostDetected = temp_channel.SensorLostDetected;
                                    }

                                    // Values are accepted only when the dataset interval equals
                                    // the channel's interval. Otherwise the result becomes
                                    // FormatError, and break stops scanning channels for this
                                    // dataset only, so later datasets and blocks are still
                                    // interpreted.
                                    if (sensor_channel.interval == temp_channel.interval)
                                    {
                                        sensor_channel.FormatData = temp_channel.FormatData;

                                        // If there is no input description for the handle, the
                                        // values are appended without unit conversion.
                                        SMCInputDescription input = m_measurement.SMCProjectProperties.GetInputDescription(sensor_channel.Chandle);
                                        if (input != null)
                                        {
                                            Utilities.UnitConverter.convertValueRange(temp_channel.actValues, input.Unit, sensor_channel.Unit);
                                            Utilities.UnitConverter.convertValueRange(temp_channel.minValues, input.Unit, sensor_channel.Unit);
                                            Utilities.UnitConverter.convertValueRange(temp_channel.maxValues, input.Unit, sensor_channel.Unit);
                                        }

                                        sensor_channel.actValues.AddRange(temp_channel.actValues);
                                        sensor_channel.minValues.AddRange(temp_channel.minValues);
                                        sensor_channel.maxValues.AddRange(temp_channel.maxValues);
                                        // The raw byte arrays of the latest dataset are stored
                                        // next to the appended values, replacing those of the
                                        // previous dataset.
                                        sensor_channel.rawActValuesSerializedSMC = dataset.actValues;
                                        sensor_channel.rawMinValuesSerializedSMC = dataset.minValues;
                                        sensor_channel.rawMaxValuesSerializedSMC = dataset.maxValues;
                                    }
                                    else
                                    {
                                        dataIntegrityResult = DataInterpretationResult.FormatError;
                                        break;
                                    }
                                }
                                else if (channel.inputType == "CALC")
                                {
                                    int indexOfSourceChannel;
                                    // CheckFormula returns, through indexOfSourceChannel, the
                                    // index of the channel the formula reads from.
                                    SensoWin.ViewClasses.DlgCalcChannelProperties.CheckFormula(this.measurement, channels.IndexOf(channel), channel.formula, out indexOfSourceChannel);
                                    int actValuesCount;
                                    // In MIN_MAX measurements the source's length is its minValues
                                    // count, otherwise its actValues count.
                                    if (Measurement.DataType.MIN_MAX == this.measurement.dataType)
                                    {
                                        actValuesCount = this.measurement.channels[indexOfSourceChannel].minValues.Count;
                                    }
                                    else
                                    {
                                        actValuesCount = this.measurement.channels[indexOfSourceChannel].actValues.Count;
                                    }

                                    // Example: the source holds 120 values and this channel 100,
                                    // so difference is 20 and BuildChannel is called with 20; zero
                                    // or less builds nothing. A calculated channel listed before
                                    // its source catches up only on the next dataset.
                                    int difference = actValuesCount - channel.actValues.Count;
                                    if (difference > 0)
                                    {
                                        SensoWin.DataClasses.MeasurementViewingOptions options = new MeasurementViewingOptions();
                                        SensoWin.ViewClasses.DlgCalcChannelProperties.BuildChannel(m_measurement, channel, difference, true, options);

                                    }
                                }
                            }
                        }
                    }
                    }
                    finally
                    {
                        // The queue is cleared once the pass over the queued blocks ends; a block that
                        // hit a FormatError is discarded here too, not retried.
                        temp_online_data.Clear();
                        m_measurement.UnlockChannels();
                    }
                }
            }
            // OK unless some dataset's interval differed from its channel's; it is also OK when
            // the channels could not be locked and the block stayed queued.
            return dataIntegrityResult;
        }
    }
}
