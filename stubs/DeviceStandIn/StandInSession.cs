// Stands in for the command handling of the SMC, SMCompact and SMP instruments on one connection:
// reads CommandChannel frames and answers each as the project's device classes expect, from the
// state of the StandInDevice; in online mode it streams measurement packets computed from time.
using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Seldelio.Comm;
using Seldelio.Comm.intern;

namespace DeviceStandIn
{
    internal class StandInSession
    {
        /// <summary>Largest payload the device sends in one frame, as the host does.</summary>
        private const int CHUNK_LENGTH = 0xFFF0;
        /// <summary>The shortest transmission rate of the instruments (the program offers 1 ms).</summary>
        private const uint MIN_INTERVAL_IN_MILLISECONDS = 1;

        private readonly StandInDevice m_device;
        private readonly TcpClient m_client;
        private readonly NetworkStream m_stream;
        private readonly object m_writeLock = new object();
        private bool m_productionMode;

        // the file being received (commands 18 and 19)
        private string m_uploadPath;
        private uint m_uploadLength;
        private MemoryStream m_upload;

        private Thread m_streamThread;
        private ManualResetEvent m_streamStop;

        public StandInSession(StandInDevice device, TcpClient client)
        {
            m_device = device;
            m_client = client;
            m_client.NoDelay = true;
            m_stream = client.GetStream();
        }

        public bool Streaming
        {
            get { return m_streamThread != null; }
        }

        public void close()
        {
            try
            {
                m_client.Client.Shutdown(SocketShutdown.Both);
            }
            catch (System.Exception)
            {
                // already closed
            }
            m_client.Close();
        }

        public void run()
        {
            try
            {
                byte[] header = new byte[CommandChannel.HEADER_LENGTH];
                while (readExactly(header))
                {
                    ushort kind = BitConverter.ToUInt16(header, 0);
                    ushort code = BitConverter.ToUInt16(header, 2);
                    uint length = BitConverter.ToUInt32(header, 4);
                    if (kind != CommandChannel.FRAME_PACKET || length > CommandChannel.MAX_PAYLOAD_LENGTH)
                    {
                        // Out of step: nothing after this header can be trusted.
                        sendNack(CommandChannel.NACK_COMMAND_CORRUPT, "bad frame header");
                        break;
                    }
                    byte[] payload = new byte[length];
                    if (!readExactly(payload))
                    {
                        break;
                    }
                    handle(code, payload);
                }
            }
            catch (IOException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
            finally
            {
                stopStream();
                m_device.remove(this);
                close();
            }
        }

        private void handle(ushort code, byte[] payload)
        {
            try
            {
                switch (code)
                {
                    case (ushort)Command.MEAS_IO_START:
                        startStream(uintAt(payload, 0), uintAt(payload, 4));
                        break;
                    case 2:
                    case 3:
                        // enter parameter or production mode
                        if (m_device.recordingElsewhere(this))
                        {
                            throw new NackException(CommandChannel.NACK_RECORDING_RUNNING, "recording");
                        }
                        m_productionMode = code == 3;
                        sendAck();
                        break;
                    case 4:
                        // test mode: 21 off, 22 keyboard, 23 display
                        if (uintAt(payload, 0) < 21 || uintAt(payload, 0) > 23)
                        {
                            throw new NackException(CommandChannel.NACK_PARAMETER_UNKNOWN, "test mode");
                        }
                        sendAck();
                        break;
                    case (ushort)Command.MEAS_IO_STOP:
                        // leave the mode; in online mode the last packet goes before the ACK
                        stopStream();
                        m_productionMode = false;
                        sendAck();
                        break;
                    case 6:
                        sendLengthPrefixed(7, 8, m_device.listDirectory(text(payload, 0)));
                        break;
                    case 9:
                        string path = text(payload, 0);
                        // The SMP hands out its current project as a parameter.
                        if (m_device.Kind == DeviceType.SMP && path == "smp://currentproject")
                        {
                            sendLengthPrefixed(23, 24, m_device.readFile(path));
                        }
                        else
                        {
                            sendLengthPrefixed(16, 17, m_device.readFile(path));
                        }
                        break;
                    case 18:
                        m_device.checkSpace(uintAt(payload, 0));
                        m_uploadLength = uintAt(payload, 0);
                        m_uploadPath = text(payload, 4);
                        m_upload = new MemoryStream();
                        sendAck();
                        finishUpload();
                        break;
                    case 19:
                        if (m_upload == null)
                        {
                            throw new NackException(CommandChannel.NACK_COMMAND_CORRUPT, "no file announced");
                        }
                        if (m_upload.Length + payload.Length > m_uploadLength)
                        {
                            m_upload = null;
                            throw new NackException(CommandChannel.NACK_LIMIT_EXCEEDED, "more data than announced");
                        }
                        m_upload.Write(payload, 0, payload.Length);
                        finishUpload();
                        break;
                    case (ushort)Command.RESTART:
                        // the connections open now end; the files, parameters and clock stay
                        StandInSession[] connections = m_device.sessions();
                        sendAck();
                        foreach (StandInSession connection in connections)
                        {
                            connection.close();
                        }
                        break;
                    case 21:
                        uint setting = uintAt(payload, 0);
                        // the display test pattern comes as a number, the others as text
                        m_device.setParameter(setting, setting == 20 ? uintAt(payload, 4).ToString() : text(payload, 4));
                        sendAck();
                        break;
                    case 22:
                        getParameter(uintAt(payload, 0), payload.Length >= 8 ? uintAt(payload, 4) : 0);
                        break;
                    case 33:
                        // delete SPC: storage location (the stand-in has one store), then the name
                        uintAt(payload, 0);
                        m_device.delete(text(payload, 4));
                        sendAck();
                        break;
                    case 34:
                    case 35:
                        // last operation / delete status
                        m_device.checkOperation();
                        sendAck();
                        break;
                    case (ushort)Command.STOPMEAS:
                        // stops measuring, no answer; online mode stays until it is left
                        stopStream();
                        break;
                    case (ushort)Command.PSREAD:
                        sendLengthPrefixed(23, 24, m_device.readCborFile(text(payload, 0)));
                        break;
                    case (ushort)Command.DATETIME:
                        m_device.setClock(text(payload, 0));
                        sendAck();
                        break;
                    default:
                        throw new NackException(CommandChannel.NACK_NOT_IMPLEMENTED, "command " + code);
                }
            }
            catch (NackException e)
            {
                sendNack(e.Code, e.Message);
            }
            catch (System.Exception e) when (e is UnauthorizedAccessException || (e is IOException && !(e.InnerException is SocketException)))
            {
                // the folder refused a file operation
                sendNack(CommandChannel.NACK_OPERATION_FAILED, e.Message);
            }
        }

        /// <summary>
        /// Outside production mode the identity queries answer a plain string (the type a number);
        /// in production mode parameters come length-prefixed, except the keys of the SMP.
        /// </summary>
        private void getParameter(uint subCode, uint channel)
        {
            if (subCode == 2)
            {
                sendPacket(22, BitConverter.GetBytes((int)m_device.Kind));
                return;
            }
            string value = m_device.getParameter(subCode, channel);
            if (!m_productionMode)
            {
                sendPacket(22, Encoding.UTF8.GetBytes(value));
            }
            else if (subCode == 24 && m_device.Kind == DeviceType.SMP)
            {
                sendPacket(22, BitConverter.GetBytes(int.Parse(value)));
            }
            else
            {
                sendLengthPrefixed(23, 24, Encoding.UTF8.GetBytes(value));
            }
        }

        private void finishUpload()
        {
            if (m_upload.Length == m_uploadLength)
            {
                byte[] data = m_upload.ToArray();
                m_upload = null;
                m_device.writeFile(m_uploadPath, data);
                sendAck();
            }
        }

        #region online mode

        /// <summary>
        /// Answers the interval used, then sends a packet every window (at least one interval) with
        /// the samples taken since the last one.
        /// </summary>
        private void startStream(uint window, uint interval)
        {
            stopStream();
            uint used = Math.Max(MIN_INTERVAL_IN_MILLISECONDS, interval);
            int period = (int)Math.Max(window, used);
            sendPacket((ushort)Command.MEAS_IO_START, BitConverter.GetBytes(used));
            m_streamStop = new ManualResetEvent(false);
            m_streamThread = new Thread(() => stream(period, (int)used));
            m_streamThread.IsBackground = true;
            m_streamThread.Start();
        }

        private void stopStream()
        {
            if (m_streamThread != null)
            {
                m_streamStop.Set();
                m_streamThread.Join();
                m_streamThread = null;
            }
        }

        private void stream(int period, int interval)
        {
            Stopwatch watch = Stopwatch.StartNew();
            long sent = 0;
            try
            {
                while (!m_streamStop.WaitOne(period))
                {
                    long due = watch.ElapsedMilliseconds / interval;
                    if (due > sent)
                    {
                        byte[] data = onlineData(sent, due, interval);
                        // the length counts the channel blocks, not the status word before them
                        sendLengthPrefixed(25, 32, (uint)(data.Length - 4), data);
                        sent = due;
                    }
                }
            }
            catch (IOException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
        }

        /// <summary>
        /// Status word, then per channel a header (number, SMC/SMCompact: data format 1 = act/min/max, length,
        /// timestamp of the last sample: ms, SMP: tenths of ms) and samples first+1..last of 2-byte
        /// act, min and max values: SMC/SMCompact all act, all min, all max; SMP one record each.
        /// </summary>
        private byte[] onlineData(long first, long last, int interval)
        {
            bool plus = m_device.Kind == DeviceType.SMP;
            int count = (int)(last - first);
            MemoryStream data = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(data);
            writer.Write(0u);
            for (ushort channel = 0; channel < StandInDevice.CHANNELS; channel++)
            {
                short[] act = new short[count];
                for (int i = 0; i < count; i++)
                {
                    act[i] = StandInDevice.reading(channel, (first + 1 + i) * interval);
                }
                writer.Write(channel);
                if (!plus)
                {
                    writer.Write((ushort)1);
                }
                writer.Write((ushort)(6 * count));
                writer.Write((ulong)(last * interval * (plus ? 10 : 1)));
                if (plus)
                {
                    foreach (short value in act)
                    {
                        writer.Write(value);
                        writer.Write((short)(value - 10));
                        writer.Write((short)(value + 10));
                    }
                }
                else
                {
                    foreach (int offset in new int[] { 0, -10, 10 })
                    {
                        foreach (short value in act)
                        {
                            writer.Write((short)(value + offset));
                        }
                    }
                }
            }
            writer.Flush();
            return data.ToArray();
        }

        #endregion

        #region frames

        private bool readExactly(byte[] data)
        {
            for (int received = 0, count; received < data.Length; received += count)
            {
                count = m_stream.Read(data, received, data.Length - received);
                if (count == 0)
                {
                    return false;
                }
            }
            return true;
        }

        private static uint uintAt(byte[] payload, int offset)
        {
            if (payload.Length < offset + 4)
            {
                throw new NackException(CommandChannel.NACK_COMMAND_CORRUPT, "payload too short");
            }
            return BitConverter.ToUInt32(payload, offset);
        }

        private static string text(byte[] payload, int offset)
        {
            if (payload.Length < offset)
            {
                throw new NackException(CommandChannel.NACK_COMMAND_CORRUPT, "payload too short");
            }
            return Encoding.UTF8.GetString(payload, offset, payload.Length - offset);
        }

        private void sendFrame(ushort kind, ushort code, byte[] data, int offset, int length)
        {
            byte[] frame = new byte[CommandChannel.HEADER_LENGTH + length];
            BitConverter.GetBytes(kind).CopyTo(frame, 0);
            BitConverter.GetBytes(code).CopyTo(frame, 2);
            BitConverter.GetBytes((uint)length).CopyTo(frame, 4);
            Array.Copy(data, offset, frame, CommandChannel.HEADER_LENGTH, length);
            lock (m_writeLock)
            {
                m_stream.Write(frame, 0, frame.Length);
            }
        }

        private void sendPacket(ushort code, byte[] payload)
        {
            sendFrame(CommandChannel.FRAME_PACKET, code, payload, 0, payload.Length);
        }

        private void sendAck()
        {
            sendFrame(CommandChannel.FRAME_ACK, 0, new byte[0], 0, 0);
        }

        private void sendNack(ushort code, string message)
        {
            byte[] text = Encoding.UTF8.GetBytes(message);
            sendFrame(CommandChannel.FRAME_NACK, code, text, 0, text.Length);
        }

        private void sendLengthPrefixed(ushort firstCode, ushort nextCode, byte[] data)
        {
            sendLengthPrefixed(firstCode, nextCode, (uint)data.Length, data);
        }

        /// <summary>
        /// The length, then the data, in as many frames as it takes: the first of type firstCode,
        /// the rest of type nextCode.
        /// </summary>
        private void sendLengthPrefixed(ushort firstCode, ushort nextCode, uint length, byte[] data)
        {
            lock (m_writeLock)
            {
                int first = Math.Min(data.Length, CHUNK_LENGTH - 4);
                byte[] payload = new byte[4 + first];
                BitConverter.GetBytes(length).CopyTo(payload, 0);
                Array.Copy(data, 0, payload, 4, first);
                sendPacket(firstCode, payload);
                for (int sent = first; sent < data.Length; sent += CHUNK_LENGTH)
                {
                    sendFrame(CommandChannel.FRAME_PACKET, nextCode, data, sent, Math.Min(CHUNK_LENGTH, data.Length - sent));
                }
            }
        }

        #endregion
    }
}
