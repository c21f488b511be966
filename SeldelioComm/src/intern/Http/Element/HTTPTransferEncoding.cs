/*
 * Fixed set of transfer-coding names as shared static instances; the private constructor stops
 * others being made. Unlike the header type and version classes, it offers no Parse from a string.
 */
using System;

namespace Seldelio.Comm.intern.Http.Element
{
	public class HTTPTransferEncoding
	{
        public static HTTPTransferEncoding CHUNKED = new HTTPTransferEncoding("chunked");
        public static HTTPTransferEncoding COMPRESS = new HTTPTransferEncoding("compress");
        public static HTTPTransferEncoding DEFLATE = new HTTPTransferEncoding("deflate");
        public static HTTPTransferEncoding GZIP = new HTTPTransferEncoding("gzip");
        public static HTTPTransferEncoding IDENTITY = new HTTPTransferEncoding("itentity");
        private String m_type;
        private HTTPTransferEncoding(String type)
        {
            m_type = type;
        }
        public String GetTypeString()
        {
            return m_type;
        }
	}
}
