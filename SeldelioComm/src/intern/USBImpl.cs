/*
 * USB transport for the command channel built on WinUsbNet. Reads go through pipe 1 in chunks of
 * up to 4096 bytes and writes through pipe 3 in chunks of up to 4088 bytes, each with a timeout.
 * After open, a thread sends a control transfer every second whose value alternates between 1 and
 * 0; close ends that thread and sends the value 2. Writes and control transfers share the lock on
 * the instance, while reads lock the device object, so a read can run alongside a write.
 */
using System;
using System.Threading;
using System.IO;
using WinUsbNet;

namespace Seldelio.Comm.intern
{
    public class USBImpl : ICommunicationChannel
    {
        private const int PIPE_LONG_READ_TIMEOUT = 1000;
        private const int PIPE_SHORT_READ_TIMEOUT = 500;

        public const int WRITE_TIMEOUT_IN_MILLISECONDS = 50;

        public const int CTS_CHECK_EVERY_NUMBER_OF_BYTES = 10000;
        /// <summary>
        /// Read timeout in milliseconds that read passes to receive; changed through
        /// setConnetionTimeoutInterval.
        /// </summary>
        private uint mConnectionTimeoutInterval = 1000;
        public uint ConnectionTimeoutInterval
        {
            get { return mConnectionTimeoutInterval; }
            private set { mConnectionTimeoutInterval = value; }
        }
        public const int CONNECTION_HEART_BEAT_INTERVAL = 1000;

        public const int MAX_SEND_AT_ONCE_DATA_SIZE = 4088;// = 4096 - 8
        public const int MAX_READ_AT_ONCE_DATA_SIZE = 4096;

        public const ushort USB_HEADER_TYPE_PACKET = 1;
        public const ushort USB_HEADER_TYPE_ACK = 2;
        public const ushort USB_HEADER_TYPE_NACK = 3;

        public const ushort HEART_BEAT_ZERO = 0;
        public const ushort HEART_BEAT_ONE = 1;
        public const ushort HEART_BEAT_END_CONNECTION = 2;

        private WinUsbNet.UsbDevice m_device;
        private int m_bytesSentCounter;
        private Thread m_oThread;
        /// <summary>
        /// Flipped on each heartbeat round to alternate the value sent.
        /// </summary>
        private bool m_connectionHeartBeat;

        //#################### device control #####################
        byte[] receiveControlMSG(byte bmRequestType, byte bRequest, UInt16 wValue, UInt16 wIndex, UInt16 wLength)
        {
            try
            {
                byte[] arbData = new byte[1];
                arbData[0] = 1;
                return arbData;
            }
            catch (System.Exception e)
            {
                SimpleLogger.log.WriteLine(e.Message);
                return null;
            }
        }

        /// <summary>
        /// Control write used for the heartbeat. Failures are logged and swallowed, and nothing is
        /// sent when no device is set. Holding the instance lock keeps it from interleaving with
        /// bulk writes.
        /// </summary>
        void sendControlMSG(byte[] arbData, byte bmRequestType, byte bRequest, UInt16 wValue, UInt16 wIndex)
        {
            lock (this)
            {
                try
                {
                    if (m_device != null)
                        m_device.ControlWrite(bmRequestType, bRequest, wValue, wIndex, arbData);
                }
                catch (System.Exception e)
                {
                    SimpleLogger.log.WriteLine(e.Message);
                }
            }
        }

        public USBImpl(UsbDevice device)
        {
            m_device = device;
        }

        /// <summary>
        /// Sends wValue 0, 1, 0, ... once per CONNECTION_HEART_BEAT_INTERVAL until close aborts the
        /// thread. As a foreground thread it keeps the process alive until then.
        /// </summary>
        private void connectionHeartBeatThread(Object oThreadParameter)
        {
            while (true)
            {
                if (m_connectionHeartBeat)
                {
                    System.Console.WriteLine("Send USB HeartBeat");
                    m_connectionHeartBeat = false;
                    sendControlMSG(null, 0x21, 0x22, 0x1, 0);
                }
                else
                {
                    m_connectionHeartBeat = true;
                    sendControlMSG(null, 0x21, 0x22, 0x0, 0);
                }

                System.Threading.Thread.Sleep(CONNECTION_HEART_BEAT_INTERVAL);
            }
        }

        public void open()
        {
            try
            {
                m_device.Open();
            }
            catch (System.Exception e)
            {
                SimpleLogger.log.WriteLine("Unable to open device: " + e.Message);
                // Any open failure is reported as a disconnected device.
                throw new Exception.DeviceDisconnectedException();
            }

            foreach (PipeStream ps in m_device.PipeStreams)
            {
                if (ps != null)
                {
                    string label = ps.PipeId.ToString();
                    if (ps.CanRead && ps.CanWrite)
                    {
                        label += " (In, Out)";
                    }
                    else if (ps.CanRead)
                    {
                        // Read-only pipes get a short default timeout, have short-packet handling
                        // turned off and buffered stale data cleared before use.
                        ps.ReadTimeout = PIPE_SHORT_READ_TIMEOUT;
                        ps.ReadUseShortPacket = false;
                        ps.ClearReadBuffer();
                        label += " (In)";
                    }
                    else if (ps.CanWrite)
                    {
                        label += " (Out)";
                    }
                }
            }

            m_oThread = new Thread(new ParameterizedThreadStart(connectionHeartBeatThread));
            m_oThread.Priority = ThreadPriority.AboveNormal;
            // The spin that follows waits until the heartbeat thread is running before open
            // returns.
            m_oThread.Start();
            while (!m_oThread.IsAlive) ;

            SimpleLogger.log.WriteLine("opening usb device");
        }

        public void close()
        {
            if(m_oThread != null)
            {
                // The heartbeat stops before the end value 2 is sent, so no toggle can follow it.
                m_oThread.Abort();
                sendControlMSG(null, 0x21, 0x22, HEART_BEAT_END_CONNECTION, 0);
            }
            if (m_device != null)
            {
                m_device.Close();
                SimpleLogger.log.WriteLine("closing usb device");
            }
        }

        public void read(byte[] data, int offset, int len)
        { 
            receive(data, offset, len, (int)ConnectionTimeoutInterval);
        }

        public void write(byte[] data, int offset, int len)
        {
            transmit(data, offset, len);
        }

        /// <summary>
        /// Fills exactly len bytes at offset or throws. A failed or timed-out read raises
        /// TimeoutException, and a zero-byte read raises DeviceDisconnectedException. Without pipe
        /// streams it returns and leaves data untouched.
        /// </summary>
        public void receive(byte[] data, int offset, int len, int timeout)
        {
            lock (m_device)
            {
                int receivedBytes = 0;
                int numOfReadBytes = 0;
                int nextBytesLen = 0;

                if (m_device.PipeStreams == null)
                    return;

                PipeStream stream = m_device.PipeStreams[1] as PipeStream;
                // Set on every call, overriding the value from open or setConnetionTimeoutInterval
                // for this read.
                stream.ReadTimeout = timeout;

                // A single byte is read with ReadByte, where -1 means nothing arrived within the
                // timeout.
                if (len == 1)
                {
                    receivedBytes = stream.ReadByte();
                    if (receivedBytes == -1)
                    {
                        receivedBytes = 0;
                        SimpleLogger.log.WriteLine("############ Read Byte Error #############");
                        throw new TimeoutException();
                    }
                    data[offset] = (byte)receivedBytes;
                    return;
                }

                while (numOfReadBytes < len)
                {
                    // Asks for at most 4096 bytes per Read. Example: len 10000 asks for 4096, 4096
                    // and then 1808, or more rounds if a Read returns fewer bytes.
                    nextBytesLen = MAX_READ_AT_ONCE_DATA_SIZE < (len - numOfReadBytes) ? MAX_READ_AT_ONCE_DATA_SIZE : len - numOfReadBytes;
                    try
                    {
                        receivedBytes = stream.Read(data, offset + numOfReadBytes, nextBytesLen);
                    }
                    catch (System.Exception)
                    {
                        SimpleLogger.log.WriteLine(System.DateTime.Now.ToString("dd.MM.yyyy-HH:mm:ss.ffff") + "Read timeout");
                        throw new TimeoutException();
                    }
                    if (receivedBytes == 0)
                        throw new Exception.DeviceDisconnectedException();

                    numOfReadBytes = numOfReadBytes + receivedBytes;
                }
            }
        }

        /// <summary>
        /// Splits data into chunks of at most 4088 bytes sent one after another with a 1 ms pause.
        /// Example: 10000 bytes go out as 4088, 4088 and 1824. sendBulk takes the same lock again,
        /// which Monitor allows on the owning thread.
        /// </summary>
        public void transmit(byte[] data, int offset, int len)
        {
            lock (this)
            {
                int nextBytesLen = 0;
                int numOfWrittenBytes = 0;
                while (numOfWrittenBytes < len)
                {
                    nextBytesLen = (len - numOfWrittenBytes) > MAX_SEND_AT_ONCE_DATA_SIZE ? MAX_SEND_AT_ONCE_DATA_SIZE : len - numOfWrittenBytes;
                    m_bytesSentCounter += nextBytesLen;
                    sendBulk(data, offset + numOfWrittenBytes, nextBytesLen);
                    numOfWrittenBytes += nextBytesLen;
                    System.Threading.Thread.Sleep(1);
                }
            }
        }

        private void sendBulk(byte[] data, int offset, int len)
        {
            lock (this)
            {
                if (m_device.PipeStreams == null)
                    return;

                Stream stream = m_device.PipeStreams[3];

                IAsyncResult result = stream.BeginWrite(data, offset, len, null, null);
                // Waits up to 500 ms for the asynchronous write. On timeout it throws
                // TimeoutException, and the remaining chunks of the transmit call are not sent.
                if (!result.AsyncWaitHandle.WaitOne(TimeSpan.FromMilliseconds(500), false))
                {
                    SimpleLogger.log.WriteLine("Timeout while sending Bulk");
                    throw new TimeoutException();
                }

                stream.EndWrite(result);
            }
        }
        public void flush()
        {
            //do nothing because send command goes directly to the device
        }
        /// <summary>
        /// Stores the new read timeout and applies it to pipe 1 at once. Without pipe streams the
        /// value is not stored either.
        /// </summary>
        public void setConnetionTimeoutInterval(uint timeoutInterval)
        {
            if (m_device.PipeStreams == null)
                return;

            System.Console.WriteLine("Setting timeout interval to: {0}", timeoutInterval);
            this.ConnectionTimeoutInterval = timeoutInterval;
            PipeStream stream = m_device.PipeStreams[1] as PipeStream;
            if (stream != null)
            {
                stream.ReadTimeout = (int)this.ConnectionTimeoutInterval;
            }
        }
    }
}
