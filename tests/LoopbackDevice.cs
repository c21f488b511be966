/*
 * Plays the device end of a CommandChannel connection in tests. It listens on a free loopback port
 * and accepts one client. It reads or writes whole frames: an 8-byte header of kind, code and
 * payload length, followed by the payload. The accepted stream is fetched lazily on first use, so
 * after the client connects a test may queue replies or read requests in any order.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Seldelio.Comm.intern;

namespace Tests
{
    /// <summary>
    /// Device side of a loopback TCP connection (127.0.0.1 only): reads and writes raw CommandChannel frames.
    /// </summary>
    internal sealed class LoopbackDevice : IDisposable
    {
        private readonly TcpListener m_listener = new TcpListener(IPAddress.Loopback, 0);
        private Task<TcpClient> m_accept;
        private NetworkStream m_stream;

        public LoopbackDevice()
        {
            m_listener.Start();
            m_accept = m_listener.AcceptTcpClientAsync();
        }

        public int Port { get { return ((IPEndPoint)m_listener.LocalEndpoint).Port; } }

        private NetworkStream Stream
        {
            get
            {
                if (m_stream == null)
                {
                    // Both the accept and every read wait at most 5 seconds, so a missing
                    // connection or frame throws instead of hanging the test.
                    if (!m_accept.Wait(5000)) throw new TimeoutException();
                    m_stream = m_accept.Result.GetStream();
                    m_stream.ReadTimeout = 5000;
                }
                return m_stream;
            }
        }

        /// <summary>Reads one frame; returns the whole frame (header and payload).</summary>
        public byte[] ReadFrame()
        {
            byte[] header = ReadExactly(CommandChannel.HEADER_LENGTH);
            // The payload length is the uint32 at offset 4 of the header.
            byte[] payload = ReadExactly((int)BitConverter.ToUInt32(header, 4));
            byte[] frame = new byte[header.Length + payload.Length];
            header.CopyTo(frame, 0);
            payload.CopyTo(frame, header.Length);
            return frame;
        }

        public void Send(ushort kind, ushort code, byte[] payload)
        {
            Stream.Write(Frame(kind, code, payload), 0, CommandChannel.HEADER_LENGTH + payload.Length);
        }

        public void SendString(ushort code, string text)
        {
            Send(CommandChannel.FRAME_PACKET, code, Encoding.UTF8.GetBytes(text));
        }

        public static byte[] Frame(ushort kind, ushort code, byte[] payload)
        {
            byte[] frame = new byte[CommandChannel.HEADER_LENGTH + payload.Length];
            BitConverter.GetBytes(kind).CopyTo(frame, 0);
            BitConverter.GetBytes(code).CopyTo(frame, 2);
            BitConverter.GetBytes((uint)payload.Length).CopyTo(frame, 4);
            payload.CopyTo(frame, CommandChannel.HEADER_LENGTH);
            return frame;
        }

        public void CloseConnection()
        {
            Stream.Close();
        }

        private byte[] ReadExactly(int len)
        {
            byte[] data = new byte[len];
            // Read may return fewer bytes than asked, so it loops. A result of 0 means the peer
            // closed, reported as EndOfStreamException, which DeviceManagerTests expects once the
            // search has closed its connection.
            for (int n = 0, r; n < len; n += r)
            {
                r = Stream.Read(data, n, len - n);
                if (r == 0) throw new EndOfStreamException();
            }
            return data;
        }

        public void Dispose()
        {
            // The stream exists only if a connection was accepted.
            if (m_stream != null) m_stream.Close();
            m_listener.Stop();
        }
    }
}
