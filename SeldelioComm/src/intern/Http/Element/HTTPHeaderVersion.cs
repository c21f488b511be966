/*
 * Two HTTP version tokens as shared static instances, with Parse mapping an exact token back to
 * its instance.
 */
using System;

namespace Seldelio.Comm.intern.Http.Element
{
	public class HTTPHeaderVersion
	{
        public static HTTPHeaderVersion HTTP1_0 = new HTTPHeaderVersion("HTTP/1.0");
        public static HTTPHeaderVersion HTTP1_1 = new HTTPHeaderVersion("HTTP/1.1");
        private String m_version;

        private HTTPHeaderVersion(String version)
        {
            m_version = version;
        }

        public String GetVersion()
        {
            return m_version;
        }

        /// <summary>
        /// Exact, case-sensitive match: HTTP/2, http/1.1 or a token with trailing spaces gives
        /// null.
        /// </summary>
        public static HTTPHeaderVersion Parse(String str)
        {
            if (HTTPHeaderVersion.HTTP1_0.GetVersion().Equals(str))
                return HTTPHeaderVersion.HTTP1_0;
            if (HTTPHeaderVersion.HTTP1_1.GetVersion().Equals(str))
                return HTTPHeaderVersion.HTTP1_1;
            return null;
        }
	}
}
