/*
 * Runs the public device API end to end against a StandInDevice on 127.0.0.1. Each test starts one
 * for a device kind and finds it through DeviceManager, by address or, for USB, through an
 * environment variable holding its port. It then opens the device and uses parameter, online or
 * production mode. DeviceManager.EthernetPort and the environment variable are process-wide, so
 * Dispose restores the port captured at construction, clears the variable, stops the instance and
 * removes its temporary directory.
 */
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.IO;
using System.Linq;
using DeviceStandIn;
using Seldelio.Comm;
using Seldelio.Comm.Exception;
using WinUsbNet;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The device jobs of the library end to end against the instrument stand-in on 127.0.0.1.
    /// </summary>
    public class DeviceStandInTests : IDisposable
    {
        /// <summary>
        /// A fresh directory for each test instance is handed to StandInDevice, so the files of one
        /// test stay apart from those of another.
        /// </summary>
        private readonly string m_directory = Path.Combine(Path.GetTempPath(), "standin-" + Guid.NewGuid().ToString("N"));
        private readonly int m_oldPort = DeviceManager.EthernetPort;
        private StandInDevice m_standIn;

        public void Dispose()
        {
            DeviceManager.EthernetPort = m_oldPort;
            Environment.SetEnvironmentVariable(UsbDevice.LOOPBACK_PORT_VARIABLE, null);
            if (m_standIn != null)
            {
                m_standIn.Stop();
            }
            Directory.Delete(m_directory, true);
        }

        private int StartStandIn(DeviceType kind)
        {
            m_standIn = new StandInDevice(kind, m_directory, "SN0042", "2.1.0");
            // Callers use the value returned by Start as the port to reach this instance.
            return m_standIn.Start(0);
        }

        /// <summary>Finds the stand-in at 127.0.0.1 as the program does and opens it.</summary>
        private ISeldelioDevice Open(DeviceType kind)
        {
            DeviceManager.EthernetPort = StartStandIn(kind);
            ISeldelioDevice device = Assert.Single(DeviceManager.getConnectedDevices(CommunicationType.IP, "127.0.0.1"));
            device.open();
            return device;
        }

        [Theory]
        [InlineData(DeviceType.SMC, "Ethernet:SMC:SN0042:2.1.0:127.0.0.1")]
        [InlineData(DeviceType.SMCOMPACT, "Ethernet:SMCompact:SN0042:2.1.0:127.0.0.1")]
        [InlineData(DeviceType.SMP, "Ethernet;SN0042")]
        public void EachKindIsFoundAtTheAddressAndIdentifiesItself(DeviceType kind, string id)
        {
            ISeldelioDevice device = Open(kind);

            // SMC and SMCompact ids hold "Ethernet:" with type, serial, version and host. The SMP
            // id holds only "Ethernet;" and the serial.
            Assert.Equal(kind, device.getDeviceType());
            Assert.Equal(id, device.getDeviceID());
            device.close();
        }

        [Fact]
        public void UsbPathReachesTheStandIn()
        {
            // Setting this variable to the port sends the USB path to the loopback listener; the
            // USB id has no host part.
            Environment.SetEnvironmentVariable(UsbDevice.LOOPBACK_PORT_VARIABLE, StartStandIn(DeviceType.SMCOMPACT).ToString());

            ISeldelioDevice device = Assert.Single(DeviceManager.getConnectedDevices(CommunicationType.USB, null));
            device.open();
            Assert.Equal("USB:SMCompact:SN0042:2.1.0", device.getDeviceID());
            device.close();
        }

        [Fact]
        public void ParameterModeKeepsWrittenFilesAndReportsMissingOnes()
        {
            ISeldelioDevice device = Open(DeviceType.SMC);
            IParameterMode parameters = (IParameterMode)device.enterMode(DeviceMode.ParameterMode);
            // 100000 bytes whose values cycle as i * 7 mod 256, so a lost or shifted chunk changes
            // the content.
            byte[] data = Enumerable.Range(0, 100000).Select(i => (byte)(i * 7)).ToArray();

            parameters.writeBinaryFile("Measurements/M1.bin", data);
            parameters.writeXMLFile("Measurements/Project.xml", "<Project name=\"\u00e4\"/>");

            // Listing order is not asserted, so entries are sorted first. Project.xml reports 20
            // bytes for its 19 characters, which fits UTF-8, where the ä takes two bytes.
            Assert.Equal(new[] { "M1.bin 100000 File", "Project.xml 20 File" },
                parameters.readDirectory("Measurements").getFileList().Select(e => e.name + " " + e.size + " " + e.type).OrderBy(e => e));
            Assert.Equal(data, parameters.readBinaryFile("Measurements/M1.bin"));
            Assert.Equal("<Project name=\"\u00e4\"/>", parameters.readXMLFile("Measurements/Project.xml"));
            parameters.deleteSPC(0, "Measurements/M1.bin");
            // Right after deleteSPC the status check is expected to report busy, and afterwards
            // the file is gone.
            Assert.Throws<DeviceNotReadyException>(() => parameters.checkDeleteSpcOperationStatus());
            Assert.Throws<FileNotFoundException>(() => parameters.readBinaryFile("Measurements/M1.bin"));
            device.exitMode();
            device.close();
        }

        /// <summary>
        /// Starts online mode at 100 ms; each delivery is queued as its values (SMP: the XML, the
        /// others: the act bytes of every channel) with its error code.
        /// </summary>
        private static BlockingCollection<Tuple<string, OnlineModeErrorCodeBitmask>> StartOnline(ISeldelioDevice device, DeviceType kind, out IOnlineMode online)
        {
            BlockingCollection<Tuple<string, OnlineModeErrorCodeBitmask>> received = new BlockingCollection<Tuple<string, OnlineModeErrorCodeBitmask>>();
            online = (IOnlineMode)device.enterMode(DeviceMode.OnlineMode);
            if (kind == DeviceType.SMP)
            {
                // SMP delivers XML text and the other kinds deliver OnlineData. A null OnlineData
                // is queued as a null string, which DroppedConnectionEndsOnlineModeDisconnected
                // waits for as the last delivery.
                online.start(TimeSpan.FromMilliseconds(100), (string xml, OnlineModeErrorCodeBitmask code) => received.Add(Tuple.Create(xml, code)));
            }
            else
            {
                online.start(TimeSpan.FromMilliseconds(100), (OnlineData data, OnlineModeErrorCodeBitmask code) => received.Add(Tuple.Create(
                    data == null ? null : string.Join(" ", data.Channels.Select(c => c.Chandle + ":" + BitConverter.ToString(c.actValues))), code)));
            }
            return received;
        }

        private static Tuple<string, OnlineModeErrorCodeBitmask> Next(BlockingCollection<Tuple<string, OnlineModeErrorCodeBitmask>> received)
        {
            Tuple<string, OnlineModeErrorCodeBitmask> next;
            // Each delivery is awaited for at most 5 seconds, so a missing one fails the test
            // instead of hanging it.
            Assert.True(received.TryTake(out next, 5000));
            return next;
        }

        [Theory]
        [InlineData(DeviceType.SMC)]
        [InlineData(DeviceType.SMCOMPACT)]
        [InlineData(DeviceType.SMP)]
        public void OnlineModeDeliversChangingValuesUntilStopped(DeviceType kind)
        {
            ISeldelioDevice device = Open(kind);
            IOnlineMode online;
            BlockingCollection<Tuple<string, OnlineModeErrorCodeBitmask>> received = StartOnline(device, kind, out online);

            string[] packets = { Next(received).Item1, Next(received).Item1, Next(received).Item1 };
            online.stop();

            Assert.DoesNotContain(null, packets);
            // Three distinct packets show the values change between deliveries. For non-SMP kinds,
            // " 3:" means a channel with handle 3 that is not first in the joined list.
            Assert.Equal(3, packets.Distinct().Count());
            Assert.Contains(kind == DeviceType.SMP ? "<inputType>IN4</inputType>" : " 3:", packets[0]);
            Assert.Equal(OnlineModeErrorCodeBitmask.ONLINE_MODE_EXITED, received.Last().Item2);
            device.close();
        }

        [Fact]
        public void DroppedConnectionEndsOnlineModeDisconnected()
        {
            ISeldelioDevice device = Open(DeviceType.SMCOMPACT);
            IOnlineMode online;
            BlockingCollection<Tuple<string, OnlineModeErrorCodeBitmask>> received = StartOnline(device, DeviceType.SMCOMPACT, out online);
            Assert.NotNull(Next(received).Item1);

            m_standIn.DropConnections();

            Tuple<string, OnlineModeErrorCodeBitmask> last;
            // Deliveries queued before the drop are skipped until the null one, whose code must be
            // DEVICE_DISCONNECTED.
            do
            {
                last = Next(received);
            }
            while (last.Item1 != null);
            Assert.Equal(OnlineModeErrorCodeBitmask.DEVICE_DISCONNECTED, last.Item2);
            device.close();
        }

        [Fact]
        public void ProductionModeKeepsAParameterSetAcrossRestart()
        {
            ISeldelioDevice device = Open(DeviceType.SMP);
            IProductionMode production = (IProductionMode)device.enterMode(DeviceMode.ProductionMode);

            production.setDeviceParameter("setDateTime", "2001-02-03 04:05:06");
            production.restart();
            device.close();
            device.open();
            production = (IProductionMode)device.enterMode(DeviceMode.ProductionMode);

            DateTime clock = DateTime.ParseExact(production.getDeviceParameter("getDateTime"), "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            // The clock was set to 04:05:06 and keeps running through the restart, so the
            // read-back may be up to 30 seconds later.
            Assert.InRange(clock, new DateTime(2001, 2, 3, 4, 5, 6), new DateTime(2001, 2, 3, 4, 5, 36));
            device.exitMode();
            device.close();
        }
    }
}
