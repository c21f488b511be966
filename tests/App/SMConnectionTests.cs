/*
 * Opens a connection to the first simulated SM3 device and checks, through SMConnection, the round
 * trip of its settings file and an online measurement. Each test opens the connection through
 * OpenSimulatedDevice, reads the settings XML with ReceiveSettings, and closes the connection in a
 * finally block, so a failed assertion still releases the device.
 */
using System.Linq;
using System.Threading;
using seldelio.sm3;
using SensoWin.Communication;
using SensoWin.DataClasses;
using SensoWin.Utilities;
using Xunit;

namespace Tests.App
{
    public class SMConnectionTests
    {
        /// <summary>
        /// Open must report OK; the caller owns the returned connection and must close it.
        /// </summary>
        private static SMConnection OpenSimulatedDevice()
        {
            ISM3Device device = SM3DeviceManager.getConnectedDevices()[0];
            SMMDeviceInfo info = new SMMDeviceInfo();
            info.serialNumberStr = device.getSerialNumber();
            info.sm3Device = device;
            SMConnection connection = new SMConnection();
            Assert.Equal(ConnectionStatus.OK, connection.Open(new DeviceInfo(info)));
            return connection;
        }

        private static SMProjectProperties ReceiveSettings(SMConnection connection)
        {
            string xml;
            Assert.Equal(ConnectionStatus.OK, connection.ReceiveFile(SMConnection.SMM_PROJECT_FILE_NAME, out xml));
            // The project file arrives as XML text and is deserialized into the settings.
            return (SMProjectProperties)SerializationHelper.DeserializeObject(typeof(SMProjectProperties), xml, true);
        }

        [Fact]
        public void SentSettings_AreReadBack_AndSettingsOfAnotherDeviceVersionAreRefused()
        {
            SMConnection connection = OpenSimulatedDevice();
            try
            {
                SMProjectProperties properties = ReceiveSettings(connection);
                properties.SMInputDescriptions[0].unit = "psi";
                properties.SMInputDescriptions[0].upperRange = 250;
                Assert.Equal(ConnectionStatus.OK, connection.SendFile(SMConnection.SMM_PROJECT_FILE_NAME, SerializationHelper.SerializeObject(properties)));

                SMProjectProperties readBack = ReceiveSettings(connection);
                Assert.Equal("psi", readBack.SMInputDescriptions[0].unit);
                Assert.Equal(250.0, readBack.SMInputDescriptions[0].upperRange);

                // Flips the device version between eCAN and eAnalog, with any other value becoming
                // eCAN, so the sent settings claim the other device version.
                readBack.DeviceVersion = readBack.DeviceVersion == SMProjectProperties.DeviceVersionType.eCAN
                    ? SMProjectProperties.DeviceVersionType.eAnalog : SMProjectProperties.DeviceVersionType.eCAN;
                Assert.Equal(ConnectionStatus.WRONG_SM_TYPE_ERROR, connection.SendFile(SMConnection.SMM_PROJECT_FILE_NAME, SerializationHelper.SerializeObject(readBack)));
                // The refused send must leave the device's settings unchanged, still with psi.
                Assert.Equal("psi", ReceiveSettings(connection).SMInputDescriptions[0].unit);
            }
            finally
            {
                connection.Close();
            }
        }

        [Fact]
        public void OnlineValues_ReachTheMeasurement_WithinTheInputRange()
        {
            SMConnection connection = OpenSimulatedDevice();
            try
            {
                SMProjectProperties properties = ReceiveSettings(connection);
                // The converter fills its measurement from the online data; 50 is the same number
                // passed to StartOnlineMeasurement.
                OnlineMeasurementSMConverter converter = new OnlineMeasurementSMConverter(properties, 50);
                string sensorLost;
                Assert.Equal(ConnectionStatus.OK, connection.StartOnlineMeasurement(50, 0,
                    data => converter.onlineSMMeasurementDataHandler(data, out sensorLost), null));
                // Half a second of streaming runs before the stop sequence goes out under the
                // connection's lock.
                Thread.Sleep(500);
                lock (connection)
                {
                    connection.SendStopSequence();
                }

                SMInputDescription input = properties.SMInputDescriptions[0];
                Channel channel = converter.measurement.channels[0];
                Assert.NotEmpty(channel.actValues);
                // Every value must lie within the first input's range, with 1e-9 of slack for
                // floating-point rounding.
                Assert.True(channel.actValues.All(v => v >= input.lowerRange - 1e-9 && v <= input.upperRange + 1e-9));
            }
            finally
            {
                connection.Close();
            }
        }
    }
}
