/*
 * Tests for the data layer. They cover XML save and load through SerializationHelper, deep cloning
 * and downsampling of channels, SMC and SMP trigger evaluation, calculated channels and unit
 * conversion. NewChannel and NewMeasurement use a 10 ms interval and a fixed start time, so sample
 * n lies n × 10 ms after the start. The trigger tests rely on this when they check the moved start
 * time.
 */
using System;
using System.IO;
using System.Linq;
using SensoWin.DataClasses;
using SensoWin.Utilities;
using SensoWin.ViewClasses;
using Xunit;

namespace Tests.App
{
    public class DataLayerTests
    {
        private static Channel NewChannel(string shortName, params double[] values)
        {
            // Name and short_name get the same value. Formulas refer to a channel by this short
            // name, while trigger conditions refer to it by inputType INA-1.
            Channel channel = new Channel { Name = shortName, short_name = shortName, inputType = "INA-1", Unit = "bar", interval = 10, SMType = Measurement.ServiceMasterType.SME };
            channel.actValues.AddRange(values);
            return channel;
        }

        private static Measurement NewMeasurement(params Channel[] channels)
        {
            // The measurement interval matches the channels' 10, so sample times line up with the
            // trigger arithmetic below.
            Measurement m = new Measurement { interval = 10, dateTime = new DateTime(2024, 1, 1, 12, 0, 0) };
            m.channels.AddRange(channels);
            return m;
        }

        [Fact]
        public void MeasurementList_SavedAsXml_LoadsBackEqual()
        {
            MeasurementList list = new MeasurementList();
            list.measurements.Add(NewMeasurement(NewChannel("A1", 1.5, 2.5)));
            list.measurements.Add(NewMeasurement(NewChannel("B1", -3, 4, 5)));
            // Slots 4, 7 and 14 exist only in the current layout; an old layout would remap them.
            list.viewingOptions.analyseFncVisible[4] = true;
            list.viewingOptions.analyseFncVisible[7] = true;
            list.viewingOptions.analyseFncVisible[14] = true;
            // A GUID file name keeps runs apart.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".sccm");

            SerializationHelper.SerializeObject(list, file, true, false);
            MeasurementList loaded = (MeasurementList)SerializationHelper.DeserializeObject(typeof(MeasurementList), file, false, true, true);
            File.Delete(file);

            // CompareData covers the measurement data. The visibility slots and the GetCS result
            // are compared separately, so a lost slot or a changed GetCS value fails even when the
            // data match.
            Assert.True(list.CompareData(loaded));
            Assert.Equal(list.viewingOptions.analyseFncVisible, loaded.viewingOptions.analyseFncVisible);
            Assert.Equal(list.GetCS(), loaded.GetCS());
        }

        [Fact]
        public void SMCInputDescription_SavedAsXml_KeepsCustomUnit()
        {
            // Quantity 1 with a custom unit: after the object is turned into an XML string and
            // parsed back, Unit must read as that custom unit.
            SMCInputDescription input = new SMCInputDescription { Quantity = 1, CustomUnit = "Nm" };

            SMCInputDescription loaded = (SMCInputDescription)SerializationHelper.DeserializeObject(typeof(SMCInputDescription), SerializationHelper.SerializeObject(input), false);

            Assert.Equal("Nm", loaded.Unit);
        }

        [Fact]
        public void FileKeptOpenBySave_CanBeSavedAgainAfterAPlainLoad()
        {
            MeasurementList list = new MeasurementList();
            list.measurements.Add(NewMeasurement(NewChannel("A1", 1.5, 2.5)));
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".sccm");

            // This save passes false where the later one passes true. The plain load in between
            // must leave the file writable, otherwise the second save throws and the test fails.
            SerializationHelper.SerializeObject(list, file, false, false);
            SerializationHelper.DeserializeObject(typeof(MeasurementList), file, false, true, true);
            // A third value makes the second save differ from the first, so the final load proves
            // the rewrite reached the file.
            list.measurements[0].channels[0].actValues.Add(3.5);
            SerializationHelper.SerializeObject(list, file, true, false);
            MeasurementList loaded = (MeasurementList)SerializationHelper.DeserializeObject(typeof(MeasurementList), file, false, true, true);
            File.Delete(file);

            Assert.Equal(new[] { 1.5, 2.5, 3.5 }, loaded.measurements[0].channels[0].actValues);
        }

        [Fact]
        public void ViewingOptions_StoredWithoutVersion_AreReadAsOldLayout()
        {
            // The XML has no version and twelve flags, which are true at slots 4, 6 and 11.
            string xml = "<MeasurementViewingOptions><analyseFncVisible>" +
                string.Concat(new[] { "false", "false", "false", "false", "true", "false", "true", "false", "false", "false", "false", "true" }
                    .Select(b => "<boolean>" + b + "</boolean>")) +
                "</analyseFncVisible></MeasurementViewingOptions>";

            MeasurementViewingOptions options = (MeasurementViewingOptions)SerializationHelper.DeserializeObject(typeof(MeasurementViewingOptions), xml, false);

            // The old twelve-slot layout is remapped into fifteen slots: old slot 4 lands at 5, 6
            // at 9 and 11 at 14, and every other slot is false.
            Assert.Equal(new[] { false, false, false, false, false, true, false, false, false, true, false, false, false, false, true }, options.analyseFncVisible);
        }

        [Fact]
        public void Clone_IsDeep()
        {
            ChannelSMC channel = new ChannelSMC();
            channel.actValues.AddRange(new double[] { 1, 2 });
            // Setting the serialized form fills rawActValuesSMC, which the test later reads as
            // four bytes.
            channel.rawActValuesSerializedSMC = new byte[] { 1, 2, 3, 4 };
            MeasurementList list = new MeasurementList();
            list.measurements.Add(NewMeasurement(channel));
            // With SMType SMC the copy has SMCProjectProperties to change below, while the
            // original's input descriptions must stay empty.
            list.measurements[0].SMType = Measurement.ServiceMasterType.SMC;

            MeasurementList copy = (MeasurementList)list.Clone();
            ChannelSMC copied = (ChannelSMC)copy.measurements[0].channels[0];
            // Each list of the copy is changed, and the asserts check that the original still
            // holds two values, four raw bytes and no input descriptions, so the copy shares none
            // of these lists.
            copied.actValues.Clear();
            copied.rawActValuesSMC.Clear();
            copy.measurements[0].SMCProjectProperties.InputDescriptions.Add(new SMCInputDescription());

            Assert.Equal(2, channel.actValues.Count);
            Assert.Equal(4, channel.rawActValuesSMC.Count);
            Assert.Empty(list.measurements[0].SMCProjectProperties.InputDescriptions);
        }

        [Fact]
        public void ChannelSMC_Downsample_RepeatsRawSamplesLikeValues()
        {
            ChannelSMC channel = new ChannelSMC { interval = 10 };
            channel.actValues.AddRange(new double[] { 1, 2 });
            channel.rawActValuesSerializedSMC = new byte[] { 1, 2, 3, 4 };

            // Going from interval 10 to 5 repeats each value twice. The raw bytes repeat in
            // two-byte groups, so 1,2,3,4 is two samples that become 1,2,1,2,3,4,3,4.
            channel.DownsampleChannel(5);

            Assert.Equal(new double[] { 1, 1, 2, 2 }, channel.actValues);
            Assert.Equal(new byte[] { 1, 2, 1, 2, 3, 4, 3, 4 }, channel.rawActValuesSMC);
        }

        [Fact]
        public void SMCProjectProperties_LevelTrigger_StopsAfterDuration()
        {
            Channel channel = NewChannel("A1", 1, 2, 1, 2);
            Measurement m = NewMeasurement(channel);
            SMCProjectProperties p = new SMCProjectProperties
            {
                RecProject = SMCProjectProperties.RecProjectType.Trigger,
                TriggerTypeA = SMCProjectProperties.StartTriggerType.eLevel,
                ConditionA = "INA-1,,5,eRising",
                Duration = 0.05
            };

            // All four samples stay below 5, so the rising level condition is not met: recording
            // neither stops nor counts as triggered.
            Assert.False(p.mustTriggerStop(m));
            Assert.False(p.Triggered);

            // Crossing at sample 4 (40 ms); 50 ms later lies inside this block, which ends at 110 ms.
            channel.actValues.AddRange(new double[] { 8, 9, 9, 9, 9, 9, 9, 9 });
            // Duration 0.05 is 50 ms, so the stop falls at 40 + 50 = 90 ms, before sample 11 at
            // 110 ms.
            Assert.True(p.mustTriggerStop(m));
            Assert.True(p.Triggered);
            // Besides deciding the stop, mustTriggerStop moves the measurement's start time to the
            // crossing, the old start plus 40 ms.
            Assert.Equal(new DateTime(2024, 1, 1, 12, 0, 0).AddMilliseconds(40), m.dateTime);
        }

        [Fact]
        public void SMPProjectProperties_OrLogic_StartsAtEarlierTrigger()
        {
            // The values first exceed 5 at sample 4 (value 6) and 8 at sample 6 (value 9).
            Measurement m = NewMeasurement(NewChannel("A1", 1, 2, 1, 2, 6, 6, 9, 9, 9, 9, 9, 9));
            SMPProjectProperties p = new SMPProjectProperties
            {
                RecProject = SMPProjectProperties.RecProjectType.eTriggerLogic,
                LogicalStartOperation = SMPProjectProperties.LogicalStartOperationType.e2A_OR_B,
                TriggerTypeA = SMPProjectProperties.StartTriggerType.eLevel,
                ConditionA = "INA-1,,5,eRising",
                TriggerTypeB = SMPProjectProperties.StartTriggerType.eLevel,
                ConditionB = "INA-1,,8,eRising",
                LogicalStopOperation = SMPProjectProperties.LogicalStopOperationType.e1C,
                TriggerTypeC = SMPProjectProperties.StopTriggerType.eTime,
                ConditionC = "00:00:00.05"
            };

            // A crosses at 40 ms and B at 60 ms; the earlier one starts the recording.
            Assert.True(p.mustTriggerStop(m));
            // The start time moves to the A crossing. The time stop C of 00:00:00.05 after it ends
            // at 90 ms, within the samples that reach 110 ms, so the stop was reported above.
            Assert.Equal(new DateTime(2024, 1, 1, 12, 0, 0).AddMilliseconds(40), m.dateTime);
        }

        [Fact]
        public void CalcChannel_BuiltFromFormulaOverSourceChannel()
        {
            Channel source = NewChannel("A1", 1, 2, 3);
            source.minValues.AddRange(new double[] { 0, 1, 2 });
            source.maxValues.AddRange(new double[] { 2, 3, 4 });
            // The formula reads the source through its short name A1.
            Channel calc = new Channel { short_name = "A2", inputType = "CALC", Unit = "bar", formula = "10 - A1 * 2" };
            Measurement m = NewMeasurement(source, calc);
            int sourceIndex;

            // The calc channel's own index 1 is passed in, and sourceIndex reports the channel the
            // formula reads, index 0.
            Assert.True(DlgCalcChannelProperties.CheckFormula(m, 1, calc.formula, out sourceIndex));
            Assert.Equal(0, sourceIndex);
            DlgCalcChannelProperties.BuildChannel(m, calc, 2, true, new MeasurementViewingOptions());
            // After both calls each list holds exactly three values, one per source sample.
            DlgCalcChannelProperties.BuildChannel(m, calc, 1, true, new MeasurementViewingOptions());

            // The values are 10 - 2x: the source values 1, 2, 3 give 8, 6, 4.
            Assert.Equal(new double[] { 8, 6, 4 }, calc.actValues);
            // Because the formula subtracts, the minima come from the source maxima, 10 - 2 × (2,
            // 3, 4) = 6, 4, 2. Likewise the maxima come from the source minima, 10 - 2 × (0, 1, 2)
            // = 10, 8, 6.
            Assert.Equal(new double[] { 6, 4, 2 }, calc.minValues);
            Assert.Equal(new double[] { 10, 8, 6 }, calc.maxValues);
        }

        [Fact]
        public void CalcChannel_WrongFormula_PointsAtItself()
        {
            Measurement m = NewMeasurement(NewChannel("A1", 1), new Channel { short_name = "A2", inputType = "CALC", formula = "A1 * (2" });
            int sourceIndex;

            // The unclosed parenthesis fails the check, and sourceIndex then names the calc
            // channel itself, index 1.
            Assert.False(DlgCalcChannelProperties.CheckFormula(m, 1, m.channels[1].formula, out sourceIndex));
            Assert.Equal(1, sourceIndex);
        }

        [Fact]
        public void UnitConverter_ConvertsWithinPressureAndTemperature()
        {
            // 2 bar is 29.00652 psi to five decimal places, and 100 °C is 212 °F.
            Assert.Equal(29.00652, UnitConverter.convertValue(2, "bar", "psi"), 5);
            Assert.Equal(212, UnitConverter.convertValue(100, "°C", "°F"), 5);
            // Units of different quantities leave the value unchanged, so 5 bar to °C stays 5.
            Assert.Equal(5, UnitConverter.convertValue(5, "bar", "°C"));
        }
    }
}
