// Stands in for the WinUsbNet library (WinUSB devices and their bulk pipes on Windows), which no
// registry serves. There is no WinUSB driver here: a device is only present when something
// attaches one (the device stand-in); without that, GetDevices lists nothing.
using System.Collections.Generic;
using System.IO;

namespace WinUsbNet
{
    public class UsbDevice
    {
        /// <summary>Devices plugged in; GetDevices lists these.</summary>
        public static readonly List<UsbDevice> Attached = new List<UsbDevice>();

        private readonly PipeStream[] m_pipes;
        private bool m_open;

        public UsbDevice(PipeStream[] pipes)
        {
            m_pipes = pipes;
        }

        public static UsbDevice[] GetDevices()
        {
            lock (Attached)
            {
                return Attached.ToArray();
            }
        }

        /// <summary>The pipes of the device while it is open, otherwise null.</summary>
        public PipeStream[] PipeStreams
        {
            get { return m_open ? m_pipes : null; }
        }

        public void Open()
        {
            lock (Attached)
            {
                if (!Attached.Contains(this))
                {
                    throw new IOException("USB device not present");
                }
            }
            m_open = true;
        }

        public void Close()
        {
            m_open = false;
        }

        /// <summary>Control transfer to the device (the heartbeat); it has no data stage here.</summary>
        public void ControlWrite(byte bmRequestType, byte bRequest, ushort wValue, ushort wIndex, byte[] data)
        {
            if (!m_open)
            {
                throw new IOException("USB device not open");
            }
        }
    }
}
