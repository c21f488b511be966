/*
 * Opens SME and FCU connections against an in-process FtdiDevice that listens on a loopback port,
 * and checks that what is sent comes back. Each test gets a new device, and the constructor
 * publishes its port through an environment variable before any connection opens. Tests open a
 * connection, send commands whose results are read from the command objects, and close it in
 * finally so a failed assertion does not leave it open.
 */
using System;
using System.Linq;
using System.Text;
using System.Threading;
using FtdiStandIn;
using SensoWin.Communication;
using SensoWin.DataClasses;
using Xunit;

namespace Tests.App
{
    /// <summary>
    /// SME and FCU connections through the FTDI driver stand-in to the device stand-in, which runs
    /// here on a free loopback port.
    /// </summary>
    public class FtdiConnectionTests : IDisposable
    {
        /// <summary>
        /// Created with 0; the port it actually listens on is read from Port.
        /// </summary>
        private readonly FtdiDevice m_device = new FtdiDevice(0);

        public FtdiConnectionTests()
        {
            // The variable is process-wide, and xunit builds a new class instance for each test,
            // so each test sets it to its own device's port.
            Environment.SetEnvironmentVariable("FTDI_STANDIN_PORT", m_device.Port.ToString());
        }

        public void Dispose()
        {
            m_device.Dispose();
        }

        private static FTDIDeviceInfo Chip(string serial)
        {
            FTDIDeviceInfo chip = new FTDIDeviceInfo();
            // The byte form ends with a NUL after the ASCII serial, while the string form has
            // none.
            chip.serialNumber = Encoding.ASCII.GetBytes(serial + "\0");
            chip.serialNumberStr = serial;
            return chip;
        }

        private static SMEConnection OpenSme()
        {
            SMEConnection connection = new SMEConnection();
            Assert.Equal(ConnectionStatus.OK, connection.Open(new DeviceInfo(new SMEDeviceInfo(Chip(FtdiDevice.SmeSerial)))));
            return connection;
        }

        private static ProjectProperties ReadProject(SMEConnection connection, int slot)
        {
            // Send fills properties on the command object, which the caller then reads.
            CommandGetProjectProperties command = new CommandGetProjectProperties(slot);
            Assert.Equal(ConnectionStatus.OK, connection.Send(command));
            return command.properties;
        }

        [Fact]
        public void SmeProject_SentToASlot_IsReadBackChanged_OtherSlotsKeepTheirs()
        {
            SMEConnection connection = OpenSme();
            try
            {
                // Slot 2 is read first so that the set command writes back a complete set of
                // properties with three fields changed.
                ProjectProperties properties = ReadProject(connection, 2);
                properties.name = "Pump test";
                properties.recRate = 5;
                properties.inputDescriptions[0].tUnit = "°F";
                Assert.Equal(ConnectionStatus.OK, connection.Send(new CommandSetProjectProperties(2, properties)));

                ProjectProperties readBack = ReadProject(connection, 2);
                Assert.Equal("Pump test", readBack.name);
                Assert.Equal(5, readBack.recRate);
                Assert.Equal("°F", readBack.inputDescriptions[0].tUnit);
                // Slot 1 is read as well, to show the write did not spill into another slot.
                Assert.NotEqual("Pump test", ReadProject(connection, 1).name);
            }
            finally
            {
                connection.Close();
            }
        }

        [Fact]
        public void SmeOnlineValues_ReachTheChannels_UntilStopped()
        {
            SMEConnection connection = OpenSme();
            try
            {
                CommandGetSensorParameters sensor = new CommandGetSensorParameters();
                Assert.Equal(ConnectionStatus.OK, connection.Send(sensor));
                Assert.Equal(ConnectionStatus.OK, connection.Send(new CommandSetTransmissionRate(50)));
                // The converter is built from slot 0's project, the sensor parameters and the same
                // 50 that was given to the transmission rate command.
                OnlineMeasurementSMEConverter converter = new OnlineMeasurementSMEConverter(ReadProject(connection, 0), sensor.parameters, 50);
                // The converter's Convert method receives the incoming online data and fills
                // converter.measurement; the second callback ignores its responses.
                Assert.Equal(ConnectionStatus.OK, connection.Send(new CommandOnlineMeasurement(converter.Convert, response => { }, 50, 3600)));
                // Half a second lets values arrive before Stop ends the stream.
                Thread.Sleep(500);
                connection.Stop();

                // IN1 p and T, IN2 p: p is about 1 bar per input number, T about 22 °C.
                Assert.Equal(3, converter.measurement.channels.Count);
                Channel pressure = converter.measurement.channels[2];
                Assert.NotEmpty(pressure.actValues);
                // Channel index 2 is IN2 p, so each of its values lies near 2 bar.
                Assert.True(pressure.actValues.All(v => v >= 1.5 && v <= 2.5));
                Assert.True(pressure.minValues.Last() < pressure.actValues.Last() && pressure.actValues.Last() < pressure.maxValues.Last());
                // A command sent after Stop must still get OK, which shows the connection is still
                // usable once the stream has ended.
                Assert.Equal(ConnectionStatus.OK, connection.Send(new CommandGetVersion()));
            }
            finally
            {
                connection.Close();
            }
        }

        [Fact]
        public void SmeLanguageFile_ShippedAndWithShortRecords_IsProgrammed()
        {
            string shortRecords = System.IO.Path.GetTempFileName();
            System.IO.File.WriteAllText(shortRecords, "S1061080414243A3\r\nS9030000FC\r\n");
            SMEConnection connection = OpenSme();
            try
            {
                // The shipped language file is looked up next to the running assembly.
                string shipped = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LanguageResourceSME_en.s19");
                Assert.Equal(ConnectionStatus.OK, connection.SendLanguageFile(shipped));
                // three data bytes only: the record must still be loaded
                Assert.Equal(ConnectionStatus.OK, connection.SendLanguageFile(shortRecords));
            }
            finally
            {
                connection.Close();
                System.IO.File.Delete(shortRecords);
            }
        }

        [Fact]
        public void FcuProductCodeAndFactor_Sent_AreReadBack()
        {
            FCUConnection connection = new FCUConnection();
            Assert.Equal(ConnectionStatus.OK, connection.Open(new DeviceInfo(new FCUDeviceInfo(Chip(FtdiDevice.FcuSerial)))));
            try
            {
                uint productCode;
                float factor;
                Assert.Equal(ConnectionStatus.OK, connection.Receive(out productCode, out factor));
                // Writes a changed pair so the read-back can tell the new values from the old
                // ones.
                Assert.Equal(ConnectionStatus.OK, connection.Send(productCode + 1, factor * 2));

                uint productCodeBack;
                float factorBack;
                Assert.Equal(ConnectionStatus.OK, connection.Receive(out productCodeBack, out factorBack));
                Assert.Equal(productCode + 1, productCodeBack);
                // Exact float equality holds here because doubling a float is exact unless it
                // overflows.
                Assert.Equal(factor * 2, factorBack);
            }
            finally
            {
                connection.Close();
            }
        }

        [Fact]
        public void WithoutTheInstrument_OpenFails()
        {
            // Disposing the device first leaves nothing listening on the port, so both kinds of
            // connection fail to open.
            m_device.Dispose();
            Assert.Equal(ConnectionStatus.CONNECTION_ERROR, new SMEConnection().Open(new DeviceInfo(new SMEDeviceInfo(Chip(FtdiDevice.SmeSerial)))));
            Assert.Equal(ConnectionStatus.CONNECTION_ERROR, new FCUConnection().Open(new DeviceInfo(new FCUDeviceInfo(Chip(FtdiDevice.FcuSerial)))));
        }
    }
}
