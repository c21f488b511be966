/*
 * Reads one TCP connection on its own thread and cuts the byte stream into HTTP documents with
 * HTTPReader, reporting through abstract callbacks that subclasses route to their endpoint. Start
 * launches the thread built in the constructor. Run loops while IsConnectionOpen holds, feeding
 * each read into the current reader and starting a fresh reader whenever one finishes. Time
 * without data is summed in milliseconds and compared with GetConnectionTimeout. Once the loop
 * ends or an exception is caught, OnConnectionClosed lets the subclass release the connection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.IO;
using System.Threading;

namespace Seldelio.Comm.intern.Http
{
    public abstract class AbstractInputProcessor : IHTTPDocumentReceiver
    {
        private const String THREAD_NAME = "Connection Processor";

        /// <summary>
        /// 65536 bytes; a single Read fills at most this much.
        /// </summary>
        private const int BUFFER_SIZE = 0x10000;

        private Thread m_thread;
        private TcpClient m_tcpClient;
        private Stream m_stream;
        private HTTPReader m_reader;
        private long m_currentTimeout;
        private long m_lastTime;

        public AbstractInputProcessor(TcpClient tcpClient, Stream stream)
        {
            m_tcpClient = tcpClient;
            m_stream = stream;

            m_thread = new Thread(new ThreadStart(Run));
            m_thread.Name = THREAD_NAME;
        }

        public abstract void OnHTTPDocumentReceived(TcpClient tcpClient, Element.HTTPHeader header, IDictionary<String, Element.HTTPPart> data);

        public void Start()
        {
            m_thread.Start();
        }

        /// <summary>
        /// Blocks the caller until Run has returned; the server calls it to hold its accept thread
        /// while its connection limit is reached.
        /// </summary>
        public void Join()
        {
            m_thread.Join();
        }

        public abstract bool IsConnectionOpen();

        public abstract long GetConnectionTimeout();

        public abstract void OnConnectionTimeout();

        public abstract void OnThrowable(System.Exception throwable);

        public abstract void OnConnectionClosed();

        private void Run()
        {
            try
            {
                m_currentTimeout = 0;
                // DateTime ticks are 100 ns, so dividing by 10000 gives milliseconds; m_lastTime
                // marks when time was last counted.
                m_lastTime = DateTime.Now.Ticks / 10000;

                byte[] bytes = new byte[BUFFER_SIZE];

                while (IsConnectionOpen())
                {
                    int length = m_stream.Read(bytes, 0, bytes.Length);

                    if (length > 0)
                    {
                        bool again = true;

                        // One read can hold the end of one document and the start of the next.
                        // Example: 300 bytes are read and the document ends after 200; the 100
                        // left over are moved to the front of bytes and fed to a new reader in the
                        // next pass.
                        while (again)
                        {
                            if (m_reader == null)
                            {
                                m_reader = new HTTPReader(m_tcpClient, this);
                            }

                            m_reader.ProcessBytes(bytes, length); // exception if already ready

                            again = false;

                            if (m_reader.IsReady())
                            {
                                byte[] remainingBytes = m_reader.GetRemainingBytes();

                                length = remainingBytes.Length;

                                if (length > 0)
                                {
                                    Array.Copy(remainingBytes, 0, bytes, 0, length);

                                    again = true;
                                }

                                // Dropped so that the next pass or the next read begins a new
                                // document.
                                m_reader = null;
                            }
                        }

                        m_currentTimeout = 0;
                        m_lastTime = DateTime.Now.Ticks / 10000;
                    }
                    else
                    {
                        long now = DateTime.Now.Ticks / 10000;

                        long diff = now - m_lastTime;

                        m_lastTime = now;

                        // Only forward clock steps are added, so a clock set backwards adds
                        // nothing.
                        if (diff > 0)
                        {
                            m_currentTimeout += diff;

                            if (m_currentTimeout > GetConnectionTimeout())
                            {
                                // A body still in progress when the idle limit passes is ended and
                                // handed on, and the connection stays open. m_currentTimeout is
                                // not reset, so the next empty read that sees time pass reaches
                                // OnConnectionTimeout.
                                if ((m_reader != null) && m_reader.IsProcessingBody())
                                {
                                    m_reader.EndProcessingBytes();

                                    m_reader = null;
                                }
                                else
                                {
                                    OnConnectionTimeout();

                                    break;
                                }
                            }
                        }
                    }

                    /* smoothness */
                    try
                    {
                        // Pauses 1 ms on each pass so the loop does not spin at full speed.
                        Thread.Sleep(1);
                    }
                    catch (ThreadInterruptedException)
                    {
                        /* ignore exception */
                    }
                }

                // Lets a reader that holds a partial document end it when the connection stops.
                if (m_reader != null)
                {
                    m_reader.EndProcessingBytes();
                }
            }
            catch (IOException)
            {
                /* ignore exception */
            }
            catch (InvalidOperationException)
            {
                // Ends a pending reader quietly; this exception is not passed to OnThrowable.
                if (m_reader != null)
                {
                    try
                    {
                        m_reader.EndProcessingBytes();
                    }
                    catch (System.Exception)
                    {
                        /* ignore exception */
                    }
                }
            }
            catch (System.Exception throwable)
            {
                if (m_reader != null)
                {
                    try
                    {
                        m_reader.EndProcessingBytes();
                    }
                    catch (System.Exception)
                    {
                        /* ignore exception */
                    }
                }

                OnThrowable(throwable);
            }

            // Reached after a normal exit and after every caught exception.
            OnConnectionClosed();
        }
    }
}
