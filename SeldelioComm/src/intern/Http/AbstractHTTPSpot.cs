using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.IO;

namespace Seldelio.Comm.intern.Http
{
    /// <summary>
    /// Shared base for client and server. It keeps the stream of each open connection in m_streams,
    /// and every access locks that dictionary.
    /// </summary>
    public abstract class AbstractHTTPSpot
    {
        /// <summary>
        /// Ist das Connection Timeout auf einen Wert kleiner oder gleich Null gesetzt,
        /// wird dieser Wert automatisch verwendet.
        /// </summary>
        public const long DEFAULT_CONNECTION_TIMEOUT = 10000;

        protected const String STR_CONNECTION_CLOSED = "Connection closed!";

        /// <summary>
        /// Not used by SetConnectionTimeout, which replaces zero with the default.
        /// </summary>
        protected const int INFINITE_TIMEOUT = 0;

        protected IDictionary<TcpClient, Stream> m_streams = new Dictionary<TcpClient, Stream>();
        /// <summary>
        /// Milliseconds, compared against elapsed time in AbstractInputProcessor.Run.
        /// </summary>
        private long m_connectionTimeout = DEFAULT_CONNECTION_TIMEOUT;

        /// <summary>
        /// Wird aufgerufen, wenn eine neue Verbindung aufgebaut worden ist.
        /// </summary>
        /// <param name="spot">der AbstractHTTPSpot, einer der Kommunikationspartner</param>
        /// <param name="tcpClient">der TcpClient, mit dem die Verbindung aufgebaut worden ist</param>
        public abstract void OnConnectionEstablished(AbstractHTTPSpot spot, TcpClient tcpClient);


        /// <summary>
        /// Wird aufgerufen, nachdem eine bestehende Verbindung beendet worden ist.
        /// </summary>
        /// <param name="spot">der AbstractHTTPSpot, einer der Kommunikationspartner</param>
        /// <param name="tcpClient">der TcpClient, der zur Verbindung ist bzw. benutzt worden ist</param>
        public abstract void OnConnectionClosed(AbstractHTTPSpot spot, TcpClient tcpClient);

        /// <summary>
        /// Wird aufgerufen, wenn ein HTTP-Dokument empfangen worden ist und verarbeitet werden soll.
        /// </summary>
        /// <param name="spot">der AbstractHTTPSpot, einer der Kommunikationspartner</param>
        /// <param name="tcpClient">der TcpClient, mit dem das HTTP-Dokument empfangen worden ist</param>
        /// <param name="header">der HTTPHeader des HTTP-Dokuments</param>
        /// <param name="data">die Daten (HTTPParts) des HTTP-Dokuments</param>
        public abstract void OnHTTPDocumentReceived(AbstractHTTPSpot spot, TcpClient tcpClient,
                Element.HTTPHeader header, IDictionary<String, Element.HTTPPart> data);

        /// <summary>
        /// Wird aufgerufen, wenn die Verbindungszeit (die Zeit bis die Daten nicht mehr geschickt werden) überschritten worden ist.
        /// </summary>
        /// <param name="spot">der AbstractHTTPSpot, einer der Kommunikationspartner</param>
        /// <param name="tcpClient">der TcpClient, das Timeout erreicht hat</param>
        public abstract void OnConnectionTimeout(AbstractHTTPSpot spot, TcpClient tcpClient);

        /// <summary>
        /// Wird aufgerufen, wenn eine Exception (ein Throwable) geworfen wird.
        /// </summary>
        /// <param name="spot">der AbstractHTTPSpot, einer der Kommunikationspartner</param>
        /// <param name="tcpClient">der TcpClient, der die Exception auslöst</param>
        /// <param name="throwable">die Exception, die ausgelöst wird</param>
        public abstract void OnThrowable(AbstractHTTPSpot spot, TcpClient tcpClient, System.Exception throwable);

        /// <summary>
        /// Setzt die Verbindungszeit (die Zeit bis die Daten nicht mehr geschickt werden).
        /// Ist die Verbindungszeit kleiner oder gleich Null, wird sie auf DEFAULT_CONNECTION_TIMEOUT gesetzt.
        /// </summary>
        /// <param name="connectionTimeout">die Verbindungszeit (die Zeit bis die Daten nicht mehr geschickt werden)</param>
        public void SetConnectionTimeout(long connectionTimeout)
        {
            // Zero or a negative value falls back to 10000 ms, so there is no way to disable the
            // timeout.
            if (connectionTimeout <= 0)
            {
                m_connectionTimeout = DEFAULT_CONNECTION_TIMEOUT;
            }
            else
            {
                m_connectionTimeout = connectionTimeout;
            }
        }

        /// <summary>
        /// Gibt die Verbindungszeit (die Zeit bis die Daten nicht mehr geschickt werden) zurück.
        /// </summary>
        /// <returns>die Verbindungszeit (die Zeit bis die Daten nicht mehr geschickt werden)</returns>
        public long GetConnectionTimeout()
        {
            return m_connectionTimeout;
        }

        /// <summary>
        /// Verschickt ein HTTP-Dokument.
        /// </summary>
        /// <param name="tcpClient">der TcpClient, an den das HTTP-Dokument geschickt werden soll</param>
        /// <param name="header">der HTTPHeader des HTTP-Dokuments</param>
        /// <param name="attachmentType">der AttachmentType der HTTPParts des HTTP-Dokuments (falls vorhanden)</param>
        /// <param name="connectionType">der ConnectionType des HTTP-Dokuments</param>
        /// <param name="data">die Daten (HTTPParts) des HTTP-Dokuments</param>
        /// <exception cref="IOException"></exception>
        public void SendHTTPDocument(TcpClient tcpClient, Element.HTTPHeader header, AttachmentType attachmentType, ConnectionType connectionType,
            IDictionary<String, Element.HTTPPart> data)
        {
            // The bytes are built outside the lock so that serialisation does not block other
            // senders.
            byte[] bytes = HTTPWriter.ToBytes(tcpClient, header, attachmentType, connectionType, data);

            lock (m_streams)
            {
                Stream stream;

                // wenn es die Verbindung nicht gibt (mehr)
                if (!m_streams.TryGetValue(tcpClient, out stream))
                {
                    throw new IOException(STR_CONNECTION_CLOSED);
                }

                try
                {
                    stream.Write(bytes, 0, bytes.Length);
                    stream.Flush(); // falls der OutputStream "gebuffert" worden ist
                }
                catch (SocketException)
                {
                    /* ignore exception */
                }
            }
        }
    }
}
