/*
 * Carries the raw bytes of the framing layer over one TCP connection to the host and port given at
 * construction. open connects within a fixed limit and turns any failure into
 * DeviceDisconnectedException. It then disables send batching and applies the stored read timeout.
 * read, write and flush all go through getStream, so they throw DeviceDisconnectedException before
 * open or after close. read loops until every requested byte has arrived, and socket I/O errors
 * from read and write become NativeException.
 */
using System;
using System.IO;
using System.Net.Sockets;
using Seldelio.Comm.Exception;

namespace Seldelio.Comm.intern
{
    /// <summary>
    /// TCP transport to a device on the network; the address and port come from the caller.
    /// </summary>
    public class EthernetImpl : ICommunicationChannel
    {
        /// <summary>
        /// Limit for the TCP connect in open only; reads use m_connectionTimeoutInterval instead.
        /// </summary>
        public const int CONNECT_TIMEOUT_IN_MILLISECONDS = 2000;

        private string m_hostAddress;
        private int m_port;
        private TcpClient m_tcpClient;
        private NetworkStream m_stream;
        /// <summary>
        /// Read timeout in milliseconds, kept while closed so that each open applies it to the new
        /// TcpClient.
        /// </summary>
        private uint m_connectionTimeoutInterval = 3000;

        public EthernetImpl(string hostAddress, int port)
        {
            m_hostAddress = hostAddress;
            m_port = port;
        }

        public string getHostAddress()
        {
            return m_hostAddress;
        }

        public void open()
        {
            // Each open builds a fresh client and stores it in m_tcpClient only after the connect
            // succeeds, so a failed open leaves the object closed.
            TcpClient tcpClient = new TcpClient();
            try
            {
                IAsyncResult result = tcpClient.BeginConnect(m_hostAddress, m_port, null, null);
                // WaitOne returns false when 2000 ms pass first. The TimeoutException thrown then
                // reaches the catch below like any other connect error.
                if (!result.AsyncWaitHandle.WaitOne(CONNECT_TIMEOUT_IN_MILLISECONDS, false))
                {
                    throw new TimeoutException();
                }
                // EndConnect rethrows a failed connect (for example a refused one), which the wait
                // alone does not reveal.
                tcpClient.EndConnect(result);
            }
            catch (System.Exception e)
            {
                tcpClient.Close();
                SimpleLogger.log.WriteLine("Unable to connect to " + m_hostAddress + ":" + m_port + ": " + e.Message);
                throw new DeviceDisconnectedException(e.Message);
            }
            // Sends each small frame at once instead of holding it back for more data.
            tcpClient.NoDelay = true;
            m_tcpClient = tcpClient;
            m_stream = tcpClient.GetStream();
            // Only now does the setter reach m_tcpClient; before open it just records the value.
            setConnetionTimeoutInterval(m_connectionTimeoutInterval);
        }

        public void close()
        {
            if (m_tcpClient != null)
            {
                m_tcpClient.Close();
                m_tcpClient = null;
                // With m_stream null, later read, write and flush calls throw through getStream.
                m_stream = null;
            }
        }

        public void read(byte[] data, int offset, int len)
        {
            NetworkStream stream = getStream();
            int received = 0;
            while (received < len)
            {
                int count;
                try
                {
                    // A single Read may return fewer bytes than asked for. When ReceiveTimeout
                    // expires it throws IOException, which becomes NativeException.
                    count = stream.Read(data, offset + received, len - received);
                }
                catch (IOException e)
                {
                    throw nativeException(e);
                }
                // Read returns 0 only when the peer has closed the stream; without this check the
                // loop would never end.
                if (count == 0)
                {
                    throw new DeviceDisconnectedException("connection closed by the device");
                }
                received += count;
            }
        }

        public void write(byte[] data, int offset, int len)
        {
            try
            {
                getStream().Write(data, offset, len);
            }
            catch (IOException e)
            {
                throw nativeException(e);
            }
        }

        public void flush()
        {
            getStream().Flush();
        }

        /// <summary>
        /// Sets the read timeout in milliseconds; it is kept for the next open.
        /// </summary>
        public void setConnetionTimeoutInterval(uint timeoutInterval)
        {
            m_connectionTimeoutInterval = timeoutInterval;
            if (m_tcpClient != null)
            {
                m_tcpClient.ReceiveTimeout = (int)timeoutInterval;
            }
        }

        private NetworkStream getStream()
        {
            // Copied once, so the null check and the returned stream are the same object.
            NetworkStream stream = m_stream;
            if (stream == null)
            {
                throw new DeviceDisconnectedException("not connected");
            }
            return stream;
        }

        private static NativeException nativeException(IOException e)
        {
            SocketException socketException = e.InnerException as SocketException;
            // Error code 0 is used when the IOException wraps no SocketException.
            return new NativeException(socketException != null ? socketException.ErrorCode : 0, e);
        }
    }
}
