/*
 * Closed set of HTTP status codes paired with reason phrases, exposed as shared static instances
 * built through a private constructor. Parse maps an integer back to the matching instance. Parsed
 * values and the fields are therefore the same objects and can be compared by reference. Codes
 * outside the 41 listed yield null.
 */
using System;

namespace Seldelio.Comm.intern.Http.Element
{
	public class HTTPHeaderStatus
	{
        /// <summary>
        /// Informational range; the fields cover 100-101, 200-206, 300-307, 400-417 and 500-505
        /// with no gaps inside each range.
        /// </summary>
        public static HTTPHeaderStatus STATUS_100 = new HTTPHeaderStatus(100, "Continue");
        public static HTTPHeaderStatus STATUS_101 = new HTTPHeaderStatus(101, "Switching Protocols");
        /// <summary>
        /// Success range; codes such as 207 or 226 have no field and parse to null.
        /// </summary>
        public static HTTPHeaderStatus STATUS_200 = new HTTPHeaderStatus(200, "OK");
        public static HTTPHeaderStatus STATUS_201 = new HTTPHeaderStatus(201, "Created");
        public static HTTPHeaderStatus STATUS_202 = new HTTPHeaderStatus(202, "Accepted");
        public static HTTPHeaderStatus STATUS_203 = new HTTPHeaderStatus(203, "Non-Authoritative Information");
        public static HTTPHeaderStatus STATUS_204 = new HTTPHeaderStatus(204, "No Content");
        public static HTTPHeaderStatus STATUS_205 = new HTTPHeaderStatus(205, "Reset Content");
        public static HTTPHeaderStatus STATUS_206 = new HTTPHeaderStatus(206, "Partial Content");
        /// <summary>
        /// Redirection range; 306 is kept with the text Unused, so Parse(306) returns an instance
        /// rather than null.
        /// </summary>
        public static HTTPHeaderStatus STATUS_300 = new HTTPHeaderStatus(300, "Multiple Choices");
        public static HTTPHeaderStatus STATUS_301 = new HTTPHeaderStatus(301, "Moved Permanently");
        public static HTTPHeaderStatus STATUS_302 = new HTTPHeaderStatus(302, "Found");
        public static HTTPHeaderStatus STATUS_303 = new HTTPHeaderStatus(303, "See Other");
        public static HTTPHeaderStatus STATUS_304 = new HTTPHeaderStatus(304, "Not Modified");
        public static HTTPHeaderStatus STATUS_305 = new HTTPHeaderStatus(305, "Use Proxy");
        public static HTTPHeaderStatus STATUS_306 = new HTTPHeaderStatus(306, "Unused");
        public static HTTPHeaderStatus STATUS_307 = new HTTPHeaderStatus(307, "Temporary Redirect");
        /// <summary>
        /// Client error range stops at 417; 418, 422 or 429 have no field, and Parse returns null
        /// for them.
        /// </summary>
        public static HTTPHeaderStatus STATUS_400 = new HTTPHeaderStatus(400, "Bad Request");
        public static HTTPHeaderStatus STATUS_401 = new HTTPHeaderStatus(401, "Unauthorized");
        public static HTTPHeaderStatus STATUS_402 = new HTTPHeaderStatus(402, "Payment Required");
        public static HTTPHeaderStatus STATUS_403 = new HTTPHeaderStatus(403, "Forbidden");
        public static HTTPHeaderStatus STATUS_404 = new HTTPHeaderStatus(404, "Not Found");
        public static HTTPHeaderStatus STATUS_405 = new HTTPHeaderStatus(405, "Method Not Allowed");
        public static HTTPHeaderStatus STATUS_406 = new HTTPHeaderStatus(406, "Not Acceptable");
        public static HTTPHeaderStatus STATUS_407 = new HTTPHeaderStatus(407, "Proxy Authentication Required");
        public static HTTPHeaderStatus STATUS_408 = new HTTPHeaderStatus(408, "Request Timeout");
        public static HTTPHeaderStatus STATUS_409 = new HTTPHeaderStatus(409, "Conflict");
        public static HTTPHeaderStatus STATUS_410 = new HTTPHeaderStatus(410, "Gone");
        public static HTTPHeaderStatus STATUS_411 = new HTTPHeaderStatus(411, "Length Required");
        public static HTTPHeaderStatus STATUS_412 = new HTTPHeaderStatus(412, "Precondition Failed");
        public static HTTPHeaderStatus STATUS_413 = new HTTPHeaderStatus(413, "Request Entity Too Large");
        public static HTTPHeaderStatus STATUS_414 = new HTTPHeaderStatus(414, "Request-URI Too Long");
        public static HTTPHeaderStatus STATUS_415 = new HTTPHeaderStatus(415, "Unsupported Media Type");
        public static HTTPHeaderStatus STATUS_416 = new HTTPHeaderStatus(416, "Requested Range Not Satisfiable");
        public static HTTPHeaderStatus STATUS_417 = new HTTPHeaderStatus(417, "Expectation Failed");
        /// <summary>
        /// Server error range ends at 505, so 506 and above parse to null.
        /// </summary>
        public static HTTPHeaderStatus STATUS_500 = new HTTPHeaderStatus(500, "Internal Server Error");
        public static HTTPHeaderStatus STATUS_501 = new HTTPHeaderStatus(501, "Not Implemented");
        public static HTTPHeaderStatus STATUS_502 = new HTTPHeaderStatus(502, "Bad Gateway");
        public static HTTPHeaderStatus STATUS_503 = new HTTPHeaderStatus(503, "Service Unavailable");
        public static HTTPHeaderStatus STATUS_504 = new HTTPHeaderStatus(504, "Gateway Timeout");
        public static HTTPHeaderStatus STATUS_505 = new HTTPHeaderStatus(505, "HTTP Version Not Supported");
        /// <summary>
        /// Set once in the constructor with no setter, so an instance's code and text never change.
        /// </summary>
        private int m_statusCode;
        private String m_statusText;
        /// <summary>
        /// Private, so the static fields are the only instances and reference comparison works.
        /// </summary>
        private HTTPHeaderStatus(int code, String text)
        {
            m_statusCode = code;
            m_statusText = text;
        }
        /// <summary>
        /// Parse compares against this value; each field has a distinct code, so at most one branch
        /// matches.
        /// </summary>
        public int GetCode()
        {
            return m_statusCode;
        }
        /// <summary>
        /// Reason phrase as given in the field, e.g. Not Found for 404.
        /// </summary>
        public String GetText()
        {
            return m_statusText;
        }
        /// <summary>
        /// Linear search in declaration order, reading each public static field at call time, so
        /// reassigning a field changes what Parse returns. Parse(404) succeeds on the 22nd
        /// comparison, while 0, negative codes or 600 fail all 41. A new status needs both a field
        /// and a branch here.
        /// </summary>
        public static HTTPHeaderStatus Parse(int code)
        {
            if (HTTPHeaderStatus.STATUS_100.GetCode() == code)
                return HTTPHeaderStatus.STATUS_100;
            if (HTTPHeaderStatus.STATUS_101.GetCode() == code)
                return HTTPHeaderStatus.STATUS_101;
            if (HTTPHeaderStatus.STATUS_200.GetCode() == code)
                return HTTPHeaderStatus.STATUS_200;
            if (HTTPHeaderStatus.STATUS_201.GetCode() == code)
                return HTTPHeaderStatus.STATUS_201;
            if (HTTPHeaderStatus.STATUS_202.GetCode() == code)
                return HTTPHeaderStatus.STATUS_202;
            if (HTTPHeaderStatus.STATUS_203.GetCode() == code)
                return HTTPHeaderStatus.STATUS_203;
            if (HTTPHeaderStatus.STATUS_204.GetCode() == code)
                return HTTPHeaderStatus.STATUS_204;
            if (HTTPHeaderStatus.STATUS_205.GetCode() == code)
                return HTTPHeaderStatus.STATUS_205;
            if (HTTPHeaderStatus.STATUS_206.GetCode() == code)
                return HTTPHeaderStatus.STATUS_206;
            if (HTTPHeaderStatus.STATUS_300.GetCode() == code)
                return HTTPHeaderStatus.STATUS_300;
            if (HTTPHeaderStatus.STATUS_301.GetCode() == code)
                return HTTPHeaderStatus.STATUS_301;
            if (HTTPHeaderStatus.STATUS_302.GetCode() == code)
                return HTTPHeaderStatus.STATUS_302;
            if (HTTPHeaderStatus.STATUS_303.GetCode() == code)
                return HTTPHeaderStatus.STATUS_303;
            if (HTTPHeaderStatus.STATUS_304.GetCode() == code)
                return HTTPHeaderStatus.STATUS_304;
            if (HTTPHeaderStatus.STATUS_305.GetCode() == code)
                return HTTPHeaderStatus.STATUS_305;
            if (HTTPHeaderStatus.STATUS_306.GetCode() == code)
                return HTTPHeaderStatus.STATUS_306;
            if (HTTPHeaderStatus.STATUS_307.GetCode() == code)
                return HTTPHeaderStatus.STATUS_307;
            // Client error checks come after all 1xx to 3xx ones, so 400 is the 18th comparison.
            if (HTTPHeaderStatus.STATUS_400.GetCode() == code)
                return HTTPHeaderStatus.STATUS_400;
            if (HTTPHeaderStatus.STATUS_401.GetCode() == code)
                return HTTPHeaderStatus.STATUS_401;
            if (HTTPHeaderStatus.STATUS_402.GetCode() == code)
                return HTTPHeaderStatus.STATUS_402;
            if (HTTPHeaderStatus.STATUS_403.GetCode() == code)
                return HTTPHeaderStatus.STATUS_403;
            if (HTTPHeaderStatus.STATUS_404.GetCode() == code)
                return HTTPHeaderStatus.STATUS_404;
            if (HTTPHeaderStatus.STATUS_405.GetCode() == code)
                return HTTPHeaderStatus.STATUS_405;
            if (HTTPHeaderStatus.STATUS_406.GetCode() == code)
                return HTTPHeaderStatus.STATUS_406;
            if (HTTPHeaderStatus.STATUS_407.GetCode() == code)
                return HTTPHeaderStatus.STATUS_407;
            if (HTTPHeaderStatus.STATUS_408.GetCode() == code)
                return HTTPHeaderStatus.STATUS_408;
            if (HTTPHeaderStatus.STATUS_409.GetCode() == code)
                return HTTPHeaderStatus.STATUS_409;
            if (HTTPHeaderStatus.STATUS_410.GetCode() == code)
                return HTTPHeaderStatus.STATUS_410;
            if (HTTPHeaderStatus.STATUS_411.GetCode() == code)
                return HTTPHeaderStatus.STATUS_411;
            if (HTTPHeaderStatus.STATUS_412.GetCode() == code)
                return HTTPHeaderStatus.STATUS_412;
            if (HTTPHeaderStatus.STATUS_413.GetCode() == code)
                return HTTPHeaderStatus.STATUS_413;
            if (HTTPHeaderStatus.STATUS_414.GetCode() == code)
                return HTTPHeaderStatus.STATUS_414;
            if (HTTPHeaderStatus.STATUS_415.GetCode() == code)
                return HTTPHeaderStatus.STATUS_415;
            if (HTTPHeaderStatus.STATUS_416.GetCode() == code)
                return HTTPHeaderStatus.STATUS_416;
            if (HTTPHeaderStatus.STATUS_417.GetCode() == code)
                return HTTPHeaderStatus.STATUS_417;
            if (HTTPHeaderStatus.STATUS_500.GetCode() == code)
                return HTTPHeaderStatus.STATUS_500;
            if (HTTPHeaderStatus.STATUS_501.GetCode() == code)
                return HTTPHeaderStatus.STATUS_501;
            if (HTTPHeaderStatus.STATUS_502.GetCode() == code)
                return HTTPHeaderStatus.STATUS_502;
            if (HTTPHeaderStatus.STATUS_503.GetCode() == code)
                return HTTPHeaderStatus.STATUS_503;
            if (HTTPHeaderStatus.STATUS_504.GetCode() == code)
                return HTTPHeaderStatus.STATUS_504;
            if (HTTPHeaderStatus.STATUS_505.GetCode() == code)
                return HTTPHeaderStatus.STATUS_505;
            // Unknown codes map to no default instance, so callers must handle null.
            return null;
        }
	}
}
