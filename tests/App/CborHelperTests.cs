/*
 * Checks that CborHelper saves measurement data to a file and loads it back correctly. SmcList
 * builds a one-channel SMC data-logger list. SavedAndLoaded saves it to a unique temporary file,
 * reads the first measurement back and deletes the files afterwards. The facts compare attributes,
 * channel fields and raw bytes after this round trip. A last fact encodes an attribute map by hand
 * with Dahomey.Cbor to check that a missing key surfaces as KeyNotFoundException.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Dahomey.Cbor;
using Dahomey.Cbor.ObjectModel;
using Dahomey.Cbor.Util;
using SensoWin.DataClasses;
using SensoWin.Utilities;
using Xunit;

namespace Tests.App
{
    public class CborHelperTests
    {
        /// <summary>
        /// An SMC data-logger measurement of one channel (handle 3, IN1) with three raw values.
        /// </summary>
        internal static MeasurementList SmcList()
        {
            Measurement measurement = new Measurement();
            measurement.SMType = Measurement.ServiceMasterType.SMC;
            measurement.SMCProjectProperties = new SMCProjectProperties();
            measurement.SMCProjectProperties.RecProject = SMCProjectProperties.RecProjectType.DataLogger;
            // The input description and the channel carry the same handle and input type, so both
            // describe one input.
            SMCInputDescription description = new SMCInputDescription();
            description.Chandle = 3;
            description.inputType = "IN1";
            measurement.SMCProjectProperties.InputDescriptions.Add(description);
            ChannelSMC channel = new ChannelSMC();
            channel.Chandle = 3;
            channel.inputType = "IN1";
            channel.FormatData = ChannelSMC.FormatDataType.ACT;
            channel.interval = 0.5;
            // Six raw bytes stand for the three raw values named in the summary, so each value
            // takes two bytes.
            channel.rawActValuesSMC.AddRange(new byte[] { 1, 0, 2, 0, 3, 0 });
            measurement.channels.Add(channel);
            MeasurementList list = new MeasurementList();
            list.measurements.Add(measurement);
            return list;
        }

        /// <summary>
        /// Saves the list to a CBOR file and returns the first measurement loaded back from it.
        /// </summary>
        private static Measurement SavedAndLoaded(MeasurementList list)
        {
            // A GUID in the name gives every call its own file, so repeated or parallel runs never
            // read each other's output.
            string file = Path.Combine(Path.GetTempPath(), "cbor-" + Guid.NewGuid().ToString("N") + ".sccm");
            try
            {
                // The save must report success before the load runs, so a failed save fails here
                // rather than as a confusing load error.
                Assert.True(new CborHelper().saveMeasurementToFile(list, file, false));
                return new CborHelper().loadMeasurementDataFromFile(file).measurements[0];
            }
            finally
            {
                // The save may write companion files with these suffixes next to the main file.
                // File.Delete does not throw for a missing file, so each suffix is tried whether
                // or not it was written, and the finally block cleans up even when an assertion
                // fails.
                foreach (string part in new[] { "", ".index", ".preview", ".preview.index" })
                {
                    File.Delete(file + part);
                }
            }
        }

        [Fact]
        public void SavedMeasurement_LoadsBackWithItsAttributesAndRawValues()
        {
            MeasurementList list = SmcList();
            Measurement measurement = list.measurements[0];
            measurement.name = "Pump test";
            measurement.dateTime = new DateTime(2024, 5, 6, 7, 8, 9);
            measurement.SMCProjectProperties.Author = "tester";
            measurement.SMCProjectProperties.Comment = "note";

            Measurement loaded = SavedAndLoaded(list);

            Assert.Equal("Pump test", loaded.name);
            Assert.Equal("tester", loaded.SMCProjectProperties.Author);
            Assert.Equal(SMCProjectProperties.RecProjectType.DataLogger, loaded.SMCProjectProperties.RecProject);
            ChannelSMC loadedChannel = Assert.IsType<ChannelSMC>(Assert.Single(loaded.channels));
            Assert.Equal(3UL, loadedChannel.Chandle);
            Assert.Equal(0.5, loadedChannel.interval);
            Assert.Equal(new byte[] { 1, 0, 2, 0, 3, 0 }, loadedChannel.rawActValuesSMC);
        }

        [Fact]
        public void FrequencyChannel_ConfigSamplingPeriod_LoadsBackUnchanged()
        {
            MeasurementList list = SmcList();
            ((ChannelSMC)list.measurements[0].channels[0]).channelType = ChannelSMC.ChannelFormatType.Frequency;
            SMCInputDescription description = list.measurements[0].SMCProjectProperties.InputDescriptions[0];
            // The channel and its input description are both switched to Frequency, so the file
            // holds a frequency input whose configured sampling period is under test.
            description.channelType = ChannelSMC.ChannelFormatType.Frequency;
            description.ConfigSamplingPeriod = 0.1;

            // 0.1 is compared exactly, so the sampling period must come back without any rounding.
            Assert.Equal(0.1, SavedAndLoaded(list).SMCProjectProperties.InputDescriptions[0].ConfigSamplingPeriod);
        }

        [Fact]
        public void FileAttributes_WithoutARequiredKey_RaiseKeyNotFound()
        {
            // The map holds only a comment key, so any other key that createSMCProperties looks up
            // is absent.
            CborObject attributes = new CborObject();
            attributes.Add("comment", "no author");
            ByteBufferWriter buffer = new ByteBufferWriter();
            // After serializing, WrittenSpan holds exactly the encoded bytes, which are passed as
            // the raw attribute block.
            Cbor.Serialize<CborObject>(attributes, buffer);

            Assert.Throws<KeyNotFoundException>(() => new CborHelper().createSMCProperties(buffer.WrittenSpan.ToArray()));
        }
    }
}
