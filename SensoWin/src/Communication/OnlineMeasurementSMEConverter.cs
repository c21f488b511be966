/*
 * Decodes binary SME online packets and appends their values to a measurement whose channels are
 * built from the sensor parameters. Convert checks a six-byte header and the packet counter. Then,
 * under the channel lock, it reads act, min and max raw values for each input's P and T blocks.
 * Inactive blocks are skipped by width, and calculated channels are afterwards extended to the
 * first channel's length.
 */
using System;
using System.Collections.Generic;


using SensoWin.DataClasses;

namespace SensoWin.Communication
{
    /// <summary>
    /// Converterklasse zum Aufbereiten von Messwerten aus einer SME-Sensorübertragung (Online)
    /// </summary>
    public class OnlineMeasurementSMEConverter : OnlineMeasurementConverter
    {
        SensorParameters m_sensorParameters;
        /// <summary>
        /// Counter of the last accepted packet; starting at 0, the first packet passes only with a
        /// counter of 0, 1 or 2.
        /// </summary>
        UInt32 m_counter = 0;

        public OnlineMeasurementSMEConverter(ProjectProperties projectProperties, SensorParameters sensorParameters, int measureInterval)
            : base(measureInterval)
        {
            m_measurement.projectProperties = projectProperties;
            // Forces START_STOP onto the project properties the measurement now holds.
            m_measurement.projectProperties.recMode = ProjectProperties.RecMode.START_STOP;

            m_measurement.name = m_measurement.projectProperties.name;

            ChannelBuilder.BuildChannels(sensorParameters, m_measurement);
            m_sensorParameters = sensorParameters;
        }


        public ConnectionStatus Convert(byte[] stream, int index)
        {
            //Header SMEOnline Erkennung
            if (stream[index + 0] != '5' || stream[index + 1] != 'X' ||
                stream[index + 2] != '0' || stream[index + 3] != '0' ||
                stream[index + 4] != '3' || stream[index + 5] != '5')
                return ConnectionStatus.CONNECTION_ERROR;
            index += 6;

            //Prüfung, dass keine Datenpakete verloren gegangen sind (Zaehler muss um 1 hochgezählt sein)
            UInt32 counter = ((UInt32)stream[index + 0] << 24) |
                             ((UInt32)stream[index + 1] << 16) |
                             ((UInt32)stream[index + 2] << 8) |
                             (stream[index + 3]);

            bool repeatSampleValues = false;

            // The subtraction is unsigned, so a counter lower than the last one wraps to a huge
            // value and fails. A step of 2 means one packet is missing, and each value read below
            // is then added twice; steps of 0 or 1 pass unchanged.
            if (counter - m_counter > 2)
                return ConnectionStatus.CONNECTION_ERROR;
            else if (counter - m_counter == 2)
                repeatSampleValues = true;

            m_counter = counter;
            // Skips the four counter bytes plus one further byte before the first value block.
            index += 5;     // 1 Zahlbyte + Zaehler + Lenght


            //Die Anzahl der im Messgerät vorhandenen Kanäle
            int inputCount = 0;
            //Lock
            List<Channel> channels = m_measurement.LockChannels();
            try
            {

            //Convert data
            for (int inputIndex = 0; inputIndex < m_measurement.projectProperties.inputDescriptions.Length && inputCount < channels.Count; inputIndex++)
            {
                // Each input has a P block and a T block of three raw values, active or not.
                // inputCount advances only for active blocks, so channels fill in the order active
                // blocks appear. The loop stops once every channel is reached.
                if (m_sensorParameters.IsPChannelActive(inputIndex))
                {
                    //Act
                    channels[inputCount].actValues.Add(ConversionHelper.ConvertRawValueToDouble(stream, index, m_sensorParameters.pChannelData[inputIndex]));
                    index += ConversionHelper.rawValueLength;

                    //Min
                    channels[inputCount].minValues.Add(ConversionHelper.ConvertRawValueToDouble(stream, index, m_sensorParameters.pChannelData[inputIndex]));
                    index += ConversionHelper.rawValueLength;

                    //Max
                    channels[inputCount].maxValues.Add(ConversionHelper.ConvertRawValueToDouble(stream, index, m_sensorParameters.pChannelData[inputIndex]));
                    index += ConversionHelper.rawValueLength;

                    //SpecialDoubleEffect:     *2                
                    if (repeatSampleValues)
                    {
                        // Repeats the value just added, keeping the three lists equal in length.
                        channels[inputCount].actValues.Add(channels[inputCount].actValues[channels[inputCount].actValues.Count - 1]);
                        channels[inputCount].minValues.Add(channels[inputCount].minValues[channels[inputCount].minValues.Count - 1]);
                        channels[inputCount].maxValues.Add(channels[inputCount].maxValues[channels[inputCount].maxValues.Count - 1]);
                    }
                    inputCount++;
                }
                else
                    index += ConversionHelper.rawValueLength * 3;

                if (m_sensorParameters.IsTChannelActive(inputIndex))
                {
                    //Act
                    channels[inputCount].actValues.Add(ConversionHelper.ConvertRawValueToDouble(stream, index, m_sensorParameters.tChannelData));
                    index += ConversionHelper.rawValueLength;

                    //Min
                    channels[inputCount].minValues.Add(ConversionHelper.ConvertRawValueToDouble(stream, index, m_sensorParameters.tChannelData));
                    index += ConversionHelper.rawValueLength;

                    //Max
                    channels[inputCount].maxValues.Add(ConversionHelper.ConvertRawValueToDouble(stream, index, m_sensorParameters.tChannelData));
                    index += ConversionHelper.rawValueLength;

                    //SpecialDoubleEffect:     *2                
                    if (repeatSampleValues)
                    {
                        channels[inputCount].actValues.Add(channels[inputCount].actValues[channels[inputCount].actValues.Count - 1]);
                        channels[inputCount].minValues.Add(channels[inputCount].minValues[channels[inputCount].minValues.Count - 1]);
                        channels[inputCount].maxValues.Add(channels[inputCount].maxValues[channels[inputCount].maxValues.Count - 1]);
                    }
                    inputCount++;
                }
                else
                    index += ConversionHelper.rawValueLength * 3;
            }

            #region Berechnete Kanäle
            //Pass through calc-channels
            for (int i = inputCount; i < channels.Count; i++)
            {
                // Channels after the last filled one are compared with the first channel; a
                // calculated channel behind by offset values is passed to BuildChannel with that
                // gap.
                int offset = channels[0].actValues.Count - m_measurement.channels[i].actValues.Count;
                if (m_measurement.channels[i].inputType == "CALC" && offset > 0)
                {
                    MeasurementViewingOptions viewingOptions = new MeasurementViewingOptions();
                    ViewClasses.DlgCalcChannelProperties.BuildChannel(m_measurement, m_measurement.channels[i], offset, true, viewingOptions);
                }
            }
            #endregion

            }
            finally
            {
            //Unlock
            m_measurement.UnlockChannels();
            }

            // OK for every packet that passed the header and counter checks.
            return ConnectionStatus.OK;
        }
    }
}
