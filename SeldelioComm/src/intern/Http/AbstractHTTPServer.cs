using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Net;
using System.IO;
using System.Threading;
using System.Runtime.CompilerServices;

namespace Seldelio.Comm.intern.Http
{
    /// <summary>
    /// Hier die Arbeit, die der Server tun soll, in OnHTTPDocumentReceived() implementieren.
    /// </summary>
    public abstract class AbstractHTTPServer : AbstractHTTPSpot
    {
        /// <summary>
        /// Port 80 ist der Standard-HTTP-Port.
        /// </summary>
        public const int DEFAULT_SERVER_PORT = 80;

        /// <summary>
        /// Name given to the accept thread for debugging.
        /// </summary>
        private const String LISTENER_THREAD_NAME = "HTTP Listener";

        private const String STR_PORT_OUT_OF_RANGE = "Port out of range 0..65535: ";
        private const String STR_SERVER_ALREADY_RUNNING = "Server already running!";
        private const String STR_SERVER_NOT_RUNNING = "Server is not running!";

        private const int DEFAULT_SERVER_TIMEOUT = 0;
        private const int DEFAULT_MAXIMAL_SIMULTANEOUS_CONNECTIONS = 0;

        private bool m_bindAll;

        private TcpListener m_tcpListener = null;
        private Thread m_listenerThread = null;
        private int m_connectionCounter;

        /// <summary>
        /// Konstruiert einen AbstractHTTPServer, der auf allen Schnittstellen auf Anfragen wartet.
        /// </summary>
        public AbstractHTTPServer()
            : this(true)
        {

        }

        /// <summary>
        /// Konstruiert einen AbstractHTTPServer.
        /// </summary>
        /// <param name="bindAll">gibt an, ob der AbstractHTTPServer auf allen Schnittstellen auf Anfragen warten soll</param>
        public AbstractHTTPServer(bool bindAll)
        {
            m_bindAll = bindAll;
        }

        /// <summary>
        /// Startet den AbstractHTTPServer auf dem Standard-HTTP-Port.
        /// </summary>
        /// <exception cref="IOException"></exception>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void Start()
        {
            Start(DEFAULT_SERVER_PORT);
        }

        /// <summary>
        /// Startet den AbstractHTTPServer auf dem angegebenen Port.
        /// </summary>
        /// <param name="port">der Port für den AbstractHTTPServer</param>
        /// <exception cref="IOException"></exception>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void Start(int port)
        {
            Start(port, DEFAULT_MAXIMAL_SIMULTANEOUS_CONNECTIONS);
        }

        /// <summary>
        /// Startet den AbstractHTTPServer auf dem angegebenen Port.
        /// </summary>
        /// <param name="port">der Port für den AbstractHTTPServer</param>
        /// <param name="maxSimultaneousConnections">die maximale Anzahl gleichzeitiger Verbindungen</param>
        /// <exception cref="IOException"></exception>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void Start(int port, int maxSimultaneousConnections)
        {
            if (m_tcpListener != null)
            {
                throw new IOException(STR_SERVER_ALREADY_RUNNING);
            }

            if ((port < IPEndPoint.MinPort) || (port > IPEndPoint.MaxPort))
            {
                throw new ArgumentException(STR_PORT_OUT_OF_RANGE + port);
            }

            // A maximum of 0 or less means unlimited, stored as -1. Otherwise the counter holds
            // the number of free slots. Example: a maximum of 2 gives 2, and after two accepts the
            // counter is 0, so the accept thread blocks.
            m_connectionCounter = (maxSimultaneousConnections <= DEFAULT_MAXIMAL_SIMULTANEOUS_CONNECTIONS) ? -1
                : maxSimultaneousConnections;
            m_tcpListener = new TcpListener(m_bindAll ? IPAddress.Any : IPAddress.Loopback, port);
            // The same value, raised to 0 if negative, is passed as the listen backlog, so 0 or
            // less gives the system default backlog.
            m_tcpListener.Start(Math.Max(0, maxSimultaneousConnections));

            // Kept in a local so the thread can still stop this listener after Stop() has set the
            // field to null.
            TcpListener tcpListener = m_tcpListener;

            m_listenerThread = new Thread(
                delegate()
                {
                    try
                    {
                        // Stop() sets m_listenerThread to null to end this loop. AcceptTcpClient
                        // stays blocked until Stop closes the listener, which throws the
                        // exceptions caught below.
                        while (m_listenerThread != null)
                        {
                            // Runs on the accept thread. When the connection limit is reached,
                            // OnTCPConnected blocks here so that no new client is accepted.
                            OnTCPConnected(tcpListener.AcceptTcpClient());
                        }
                    }
                    catch (SocketException)
                    {
                        /* listener stopped */
                    }
                    catch (InvalidOperationException)
                    {
                        /* listener stopped */
                    }

                    // Resource aufräumen
                    tcpListener.Stop();
                }
            );
            m_listenerThread.Name = LISTENER_THREAD_NAME;

            m_listenerThread.Start();
        }

        private void OnTCPConnected(TcpClient tcpClient)
        {
            // Decremented on the accept thread and incremented on reader threads, both atomically.
            // With unlimited connections it starts at -1 and goes further negative, so it never
            // reaches 0.
            int currentConnectionCounter = Interlocked.Decrement(ref m_connectionCounter);

            InputProcessor inputProcessor = null;

            try
            {
                Stream stream = tcpClient.GetStream();

                lock (m_streams)
                {
                    m_streams[tcpClient] = stream;
                }

                inputProcessor = new InputProcessor(this, tcpClient, stream);

                inputProcessor.Start();

                OnConnectionEstablished(this, tcpClient);
            }
            catch (System.Exception throwable)
            {
                OnThrowable(this, tcpClient, throwable);
            }
            finally
            {
                // das Maximum der simultanen Verbindungen ist erreicht
                if ((currentConnectionCounter == 0) && (inputProcessor != null))
                {
                    try
                    {
                        inputProcessor.Join();
                    }
                    catch (ThreadInterruptedException)
                    {
                        /* ignore exception */
                    }
                }
            }
        }

        /// <returns>der TCPListener</returns>
        public TcpListener GetTCPListener()
        {
            return m_tcpListener;
        }

        /// <summary>
        /// Stoppt den AbstractHTTPServer.
        /// </summary>
        /// <exception cref="IOException"></exception>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void Stop()
        {
            if (m_tcpListener == null)
            {
                throw new IOException(STR_SERVER_NOT_RUNNING);
            }

            // Cleared before the listener is stopped so the accept loop sees the flag after its
            // blocked accept fails.
            m_listenerThread = null;

            try
            {
                m_tcpListener.Stop();
            }
            catch (IOException)
            {
                /* ignore exception */
            }

            m_tcpListener = null;
        }

        private IDictionary<TcpClient, Stream> GetStreams()
        {
            return m_streams;
        }

        private class InputProcessor : AbstractInputProcessor
        {
            private AbstractHTTPServer m_server;
            private TcpClient m_tcpClient;

            public InputProcessor(AbstractHTTPServer server, TcpClient tcpClient, Stream stream)
                : base(tcpClient, stream)
            {
                m_server = server;
                m_tcpClient = tcpClient;
            }

            public override void OnHTTPDocumentReceived(TcpClient tcpClient, Element.HTTPHeader header, IDictionary<String, Element.HTTPPart> data)
            {
                m_server.OnHTTPDocumentReceived(m_server, tcpClient, header, data);
            }

            public override void OnConnectionTimeout()
            {
                m_server.OnConnectionTimeout(m_server, m_tcpClient);
            }

            public override void OnThrowable(System.Exception throwable)
            {
                m_server.OnThrowable(m_server, m_tcpClient, throwable);
            }

            public override void OnConnectionClosed()
            {
                m_server.OnConnectionClosed(m_server, m_tcpClient);


                IDictionary<TcpClient, Stream> streams = m_server.GetStreams();

                lock (streams)
                {
                    Stream stream = streams[m_tcpClient];

                    streams.Remove(m_tcpClient);

                    try
                    {
                        stream.Close();
                    }
                    catch (IOException)
                    {
                        /* ignore exception */
                    }
                }

                try
                {
                    m_tcpClient.Close();
                }
                catch (IOException)
                {
                    /* ignore exception */
                }

                // Frees a slot again. It runs on the reader thread after the stream and socket are
                // closed.
                Interlocked.Increment(ref m_server.m_connectionCounter);
            }

            public override bool IsConnectionOpen()
            {
                return m_tcpClient.Connected;
            }

            public override long GetConnectionTimeout()
            {
                return m_server.GetConnectionTimeout();
            }
        }
    }
}
