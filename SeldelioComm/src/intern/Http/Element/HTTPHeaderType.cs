/*
 * Fixed set of request-line method tokens as shared static instances, plus a Parse that maps a
 * token back to its instance or to null.
 */
using System;

namespace Seldelio.Comm.intern.Http.Element
{
	public class HTTPHeaderType
	{
        public static HTTPHeaderType GET = new HTTPHeaderType("GET");
        public static HTTPHeaderType PUT = new HTTPHeaderType("PUT");
        public static HTTPHeaderType POST = new HTTPHeaderType("POST");
        public static HTTPHeaderType M_SEARCH = new HTTPHeaderType("M-SEARCH");
        public static HTTPHeaderType NOTIFY = new HTTPHeaderType("NOTIFY");
        public static HTTPHeaderType RESPONSE = new HTTPHeaderType("RESPONSE");
        private String m_type;
        /// <summary>
        /// Private, so only the six fields exist and parsed values compare by reference.
        /// </summary>
        private HTTPHeaderType(String type)
        {
            m_type = type;
        }
        public String GetTypeString()
        {
            return m_type;
        }
        /// <summary>
        /// Ordinal, case-sensitive comparison: get or Get return null, and so does a null argument,
        /// since Equals(null) is false.
        /// </summary>
        public static HTTPHeaderType Parse(String str)
        {
            if (HTTPHeaderType.GET.GetTypeString().Equals(str))
                return HTTPHeaderType.GET;
            if (HTTPHeaderType.PUT.GetTypeString().Equals(str))
                return HTTPHeaderType.PUT;
            if (HTTPHeaderType.POST.GetTypeString().Equals(str))
                return HTTPHeaderType.POST;
            if (HTTPHeaderType.M_SEARCH.GetTypeString().Equals(str))
                return HTTPHeaderType.M_SEARCH;
            if (HTTPHeaderType.NOTIFY.GetTypeString().Equals(str))
                return HTTPHeaderType.NOTIFY;
            if (HTTPHeaderType.RESPONSE.GetTypeString().Equals(str))
                return HTTPHeaderType.RESPONSE;
            return null;
        }
	}
}
