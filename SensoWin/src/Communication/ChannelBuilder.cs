/*
 * Turns the inputs described in a measurement's project properties into display channels.
 * BuildChannels walks the inputs in order and, for each one, asks the sensor parameters whether
 * its P and T channels are active, then calls BuildPChannel and BuildTChannel. Each helper appends
 * a new Channel to measurement.channels and fills it from the input description and the
 * measurement. Each helper also writes the chosen unit back into the sensor parameters as the
 * target unit.
 */
using System;
using SensoWin.DataClasses;


namespace SensoWin.Communication
{
    public static class ChannelBuilder
    {
        public static void BuildChannels(SensorParameters sensorParameters,Measurement measurement)
        {
            // Both counters advance together for every built channel, so a channel's priority is
            // always its position among the built channels plus one. For example, input 0 with P
            // and T active and input 1 with only P active give IN1 (suffix 1, priority 1), IN1T
            // (suffix 2, priority 2) and IN2 (suffix 3, priority 3).
            int measChannelCount = 0;
            int priority = 1;

            // The input count comes from inputDescriptions, so each index passed to the helpers is
            // valid for that array, and an input's P channel is built before its T channel.
            for (int i = 0; i < measurement.projectProperties.inputDescriptions.Length; i++)
            {
                if (sensorParameters.IsPChannelActive(i))
                {
                    BuildPChannel(sensorParameters, measurement, i, measChannelCount, priority);
                    measChannelCount++;
                    priority++;
                }

                if (sensorParameters.IsTChannelActive(i))
                {
                    BuildTChannel(sensorParameters, measurement, i, measChannelCount, priority);
                    measChannelCount++;
                    priority++;
                }
            }
        }

        private static void BuildPChannel(SensorParameters sensorParameters, Measurement measurement, int inputIndex, int pChannelCount, int pPriority)
        {
            // The lines below fill the entry at Count - 1, which is the new channel only because
            // it is appended here first; new channels go after any already in the list.
            measurement.channels.Add(new Channel());

            // name...
            measurement.channels[measurement.channels.Count - 1].Name = measurement.projectProperties.inputDescriptions[inputIndex].name;
            // short name...
            measurement.channels[measurement.channels.Count - 1].short_name = measurement.short_name + String.Format("{0}", pChannelCount + 1);
            // unit...
            if ((measurement.projectProperties.inputDescriptions[inputIndex].activeChannels & InputDescription.ActiveChannel.AUX_SENSOR) == 0)
            {
                // ordinary p channel
                measurement.channels[measurement.channels.Count - 1].Unit = measurement.projectProperties.inputDescriptions[inputIndex].pUnit;
                // Only ordinary P channels set a target unit in pChannelData; for an aux sensor
                // input this index's entry is left unchanged.
                sensorParameters.pChannelData[inputIndex].targetUnit = measurement.channels[measurement.channels.Count - 1].Unit;
            }
            else
            {
                // calculated pChannel (dp or p2/p1) values are handled as absolute values and don't need unit converting
                measurement.channels[measurement.channels.Count - 1].Unit = measurement.projectProperties.inputDescriptions[inputIndex].auxValUnit;
            }
            // interval...
            measurement.channels[measurement.channels.Count - 1].interval = measurement.interval;
            // color...
            measurement.channels[measurement.channels.Count - 1].viewingOptions.color = measurement.nextColor;
            // status range...
            measurement.channels[measurement.channels.Count - 1].viewingOptions.setDefaultStatusRange(0, measurement.projectProperties.inputDescriptions[inputIndex].pFS);
            // priority
            measurement.channels[measurement.channels.Count - 1].viewingOptions.priority = pPriority;
            // inputType
            measurement.channels[measurement.channels.Count - 1].inputType = String.Format("IN{0}", inputIndex + 1);
        }


        /// <summary>
        /// Mirrors BuildPChannel but always uses the T unit and tFS, and gives the input type a
        /// trailing T, so input index 0 becomes IN1T.
        /// </summary>
        private static void BuildTChannel(SensorParameters sensorParameters, Measurement measurement, int inputIndex, int tChannelCount, int pPriority)
        {
            measurement.channels.Add(new Channel());

            // name...
            measurement.channels[measurement.channels.Count - 1].Name = measurement.projectProperties.inputDescriptions[inputIndex].name;
            // short name...
            measurement.channels[measurement.channels.Count - 1].short_name = measurement.short_name + String.Format("{0}", tChannelCount + 1);
            // unit...
            measurement.channels[measurement.channels.Count - 1].Unit = measurement.projectProperties.inputDescriptions[inputIndex].tUnit;
            // tChannelData is a single object, not indexed by input, so when several T channels
            // are active it keeps the unit of the last one built.
            sensorParameters.tChannelData.targetUnit = measurement.channels[measurement.channels.Count - 1].Unit;
            // interval...
            measurement.channels[measurement.channels.Count - 1].interval = measurement.interval;
            // color...
            measurement.channels[measurement.channels.Count - 1].viewingOptions.color = measurement.nextColor;
            // status range...
            measurement.channels[measurement.channels.Count - 1].viewingOptions.setDefaultStatusRange(0, measurement.projectProperties.inputDescriptions[inputIndex].tFS);
            // priority
            measurement.channels[measurement.channels.Count - 1].viewingOptions.priority = pPriority;
            // inputType
            measurement.channels[measurement.channels.Count - 1].inputType = String.Format("IN{0}T", inputIndex + 1);
        }
    }
}
