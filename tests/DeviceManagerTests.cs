using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Seldelio.Comm;
using Seldelio.Comm.intern;
using Seldelio.Comm.intern.ServiceMasterCompact;
using Xunit;

namespace Tests
{
    public class DeviceManagerTests
    {
        [Fact]
        public void NoDeviceAtAddressGivesEmptyResultQuickly()
        {
            // Binding port 0 and then stopping yields a port where nothing listens, so the connect
            // fails and the search must return empty within 5 seconds.
            TcpListener unused = new TcpListener(IPAddress.Loopback, 0);
            unused.Start();
            int port = ((IPEndPoint)unused.LocalEndpoint).Port;
            unused.Stop();
            int oldPort = DeviceManager.EthernetPort;
            DeviceManager.EthernetPort = port;
            Stopwatch watch = Stopwatch.StartNew();
            try
            {
                Assert.Empty(DeviceManager.getConnectedDevices(CommunicationType.IP, "127.0.0.1"));
                Assert.True(watch.ElapsedMilliseconds < 5000);
            }
            finally
            {
                DeviceManager.EthernetPort = oldPort;
            }
        }

        [Fact]
        public void DeviceAtAddressIsIdentifiedAndReturnedClosed()
        {
            using (LoopbackDevice device = new LoopbackDevice())
            {
                int oldPort = DeviceManager.EthernetPort;
                DeviceManager.EthernetPort = device.Port;
                try
                {
                    // The search waits for the device's answer, so it runs on a task while the
                    // test plays the device. The test reads the request and replies with the
                    // SMCOMPACT type. It then gets EndOfStreamException because the manager closed
                    // the connection.
                    Task<ISeldelioDevice[]> search = Task.Run(() => DeviceManager.getConnectedDevices(CommunicationType.IP, "127.0.0.1"));
                    Assert.Equal(new byte[] { 1, 0, 22, 0, 4, 0, 0, 0, 2, 0, 0, 0 }, device.ReadFrame());
                    device.Send(CommandChannel.FRAME_PACKET, 0, System.BitConverter.GetBytes((int)DeviceType.SMCOMPACT));

                    Assert.True(search.Wait(5000));
                    Assert.IsType<SMCompactDeviceImpl>(Assert.Single(search.Result));
                    Assert.Throws<System.IO.EndOfStreamException>(() => device.ReadFrame());
                }
                finally
                {
                    DeviceManager.EthernetPort = oldPort;
                }
            }
        }
    }
}
