// Stands in for the WinUsbNet library (WinUSB devices and their bulk pipes on Windows), which no
// registry serves. There is no WinUSB driver here: the only device it can list is the device
// stand-in (stubs/DeviceStandIn), reached over loopback TCP at the port named by the environment
// variable WINUSBNET_LOOPBACK_PORT; without it, or with nothing listening there, GetDevices lists
// nothing.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace WinUsbNet
{
    public class UsbDevice
    {
        /// <summary>Environment variable with the port of the device stand-in on 127.0.0.1.</summary>
        public const string LOOPBACK_PORT_VARIABLE = "WINUSBNET_LOOPBACK_PORT";
        private const int CONNECT_TIMEOUT_IN_MILLISECONDS = 1000;

        private readonly int m_port;
        private TcpClient m_client;
        private PipeStream[] m_pipes;

        private UsbDevice(int port)
        {
            m_port = port;
        }

        /// <summary>
        /// The device stand-in, when its port is set and it answers there.
        /// </summary>
        public static UsbDevice[] GetDevices()
        {
            int port;
            if (!int.TryParse(Environment.GetEnvironmentVariable(LOOPBACK_PORT_VARIABLE), out port))
            {
                return new UsbDevice[0];
            }
            UsbDevice device = new UsbDevice(port);
            try
            {
                device.Open();
            }
            catch (IOException)
            {
                return new UsbDevice[0];
            }
            device.Close();
            return new UsbDevice[] { device };
        }

        /// <summary>
        /// The pipes of the device while it is open, otherwise null: [1] bulk IN and [3] bulk OUT
        /// carry the bytes to and from the device; [0] and [2] (interrupt) carry nothing here.
        /// </summary>
        public PipeStream[] PipeStreams
        {
            get { return m_pipes; }
        }

        public void Open()
        {
            TcpClient client = new TcpClient();
            try
            {
                IAsyncResult result = client.BeginConnect(IPAddress.Loopback, m_port, null, null);
                if (!result.AsyncWaitHandle.WaitOne(CONNECT_TIMEOUT_IN_MILLISECONDS, false))
                {
                    throw new TimeoutException();
                }
                client.EndConnect(result);
            }
            catch (System.Exception e)
            {
                client.Close();
                throw new IOException("USB device not present", e);
            }
            client.NoDelay = true;
            NetworkStream stream = client.GetStream();
            m_client = client;
            m_pipes = new PipeStream[]
            {
                new PipeStream(0x81, Stream.Null, true, false),
                new PipeStream(0x82, stream, true, false),
                new PipeStream(0x01, Stream.Null, false, true),
                new PipeStream(0x02, stream, false, true)
            };
        }

        public void Close()
        {
            if (m_client != null)
            {
                m_client.Close();
                m_client = null;
                m_pipes = null;
            }
        }

        /// <summary>Control transfer to the device (the heartbeat); it has no data stage here.</summary>
        public void ControlWrite(byte bmRequestType, byte bRequest, ushort wValue, ushort wIndex, byte[] data)
        {
            if (m_client == null)
            {
                throw new IOException("USB device not open");
            }
        }
    }
}
