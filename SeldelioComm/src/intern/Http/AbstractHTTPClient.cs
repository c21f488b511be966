/*
 * Opens outgoing TCP connections and runs each one through a nested InputProcessor. The
 * InputProcessor's reader thread passes received HTTP documents, timeouts, errors and closes back
 * to this client's AbstractHTTPSpot callbacks. Connect registers the connection's stream in the
 * shared m_streams map, which is how SendHTTPDocument finds it. It then starts the reader thread
 * and waits until that thread clears m_starting before reporting the connection as established. On
 * close, the InputProcessor removes the stream from the map under the map's lock and closes both
 * the stream and the client.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.IO;
using System.Threading;

namespace Seldelio.Comm.intern.Http
{
    public abstract class AbstractHTTPClient : AbstractHTTPSpot
    {
        /// <summary>
        /// Set by Connect and cleared from the reader thread, by IsConnectionOpen or
        /// OnConnectionClosed; Connect waits until it is false.
        /// </summary>
        private bool m_starting;

        public TcpClient Connect(String hostName, int port)
        {
            // The TCP connect happens here, before the try, so a failure to connect goes to the
            // caller and does not reach OnThrowable.
            TcpClient tcpClient = new TcpClient(hostName, port);

            m_starting = true;

            try
            {
                Stream stream = tcpClient.GetStream();

                lock (m_streams)
                {
                    m_streams[tcpClient] = stream;
                }

                InputProcessor inputProcessor = new InputProcessor(this, tcpClient, stream);

                inputProcessor.Start();
            }
            catch (System.Exception throwable)
            {
                OnThrowable(this, tcpClient, throwable);

                return null;
            }

            try
            {
                // Waits in 1 ms steps until the reader thread's first IsConnectionOpen check, so
                // OnConnectionEstablished fires only once reading has begun.
                while (m_starting)
                {
                    Thread.Sleep(1);
                }
            }
            catch (ThreadInterruptedException)
            {
                /* ignore exception */
            }

            OnConnectionEstablished(this, tcpClient);

            return tcpClient;
        }

        private IDictionary<TcpClient, Stream> GetStreams()
        {
            return m_streams;
        }

        private class InputProcessor : AbstractInputProcessor
        {
            private AbstractHTTPClient m_client;
            private TcpClient m_tcpClient;

            public InputProcessor(AbstractHTTPClient client, TcpClient tcpClient, Stream stream)
                : base(tcpClient, stream)
            {
                m_client = client;
                m_tcpClient = tcpClient;
            }

            public override void OnHTTPDocumentReceived(TcpClient tcpClient, Element.HTTPHeader header, IDictionary<String, Element.HTTPPart> data)
            {
                m_client.OnHTTPDocumentReceived(m_client, tcpClient, header, data);
            }

            public override void OnConnectionTimeout()
            {
                m_client.OnConnectionTimeout(m_client, m_tcpClient);
            }

            public override void OnThrowable(System.Exception throwable)
            {
                m_client.OnThrowable(m_client, m_tcpClient, throwable);
            }

            public override void OnConnectionClosed()
            {
                // Also cleared here so a Connect that is still waiting does not spin forever when
                // the reader thread ends before ever reaching IsConnectionOpen.
                m_client.m_starting = false;

                m_client.OnConnectionClosed(m_client, m_tcpClient);

                IDictionary<TcpClient, Stream> streams = m_client.GetStreams();

                lock (streams)
                {
                    Stream stream = streams[m_tcpClient];

                    streams.Remove(m_tcpClient);

                    try
                    {
                        stream.Close();
                    }
                    catch (IOException) { /* ignore exception */ }
                }

                try
                {
                    m_tcpClient.Close();
                }
                catch (IOException) { /* ignore exception */ }
            }

            public override bool IsConnectionOpen()
            {
                m_client.m_starting = false;

                return m_tcpClient.Connected;
            }

            public override long GetConnectionTimeout()
            {
                return m_client.GetConnectionTimeout();
            }
        }
    }
}
