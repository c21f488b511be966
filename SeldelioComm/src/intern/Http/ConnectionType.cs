/*
 * A fixed pair of connection modes whose strings, close and keep-alive, are HTTP Connection tokens
 * returned by GetTypeString; no other instances can be built.
 */
using System;

namespace Seldelio.Comm.intern.Http
{
    public class ConnectionType
    {
        public static ConnectionType CLOSE = new ConnectionType("close");

        public static ConnectionType KEEP_ALIVE = new ConnectionType("keep-alive");

        private String m_type;

        private ConnectionType(String type)
        {
            m_type = type;
        }

        public String GetTypeString()
        {
            return m_type;
        }
    }
}
