/*
 * Defines the pieces of an HTTP message used around it: a fixed set of header names, a body that
 * holds payload parts keyed by Content-ID, and a parser and writer for a message's first line.
 * HTTPAttribute names are the keys HTTPBody.FromBytes reads from the property dictionary it
 * receives, first Content-Type to pick a decoding path and then Content-ID to key a single part.
 * Multipart payloads are handed to the Dime or Mime decoders and encoders, while a single part is
 * stored or returned unchanged. HTTPHeader works on the start line only and leaves header fields
 * and body to other code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net.Sockets;


namespace Seldelio.Comm.intern.Http.Element
{
    /// <summary>
    /// A closed set of header names: the constructor is private, so the only instances are the
    /// static fields below, and GetAttribute gives the exact spelling used as a dictionary key.
    /// </summary>
    public class HTTPAttribute
    {
        private string m_attribute;

        private HTTPAttribute(string attribute)
        {
            m_attribute = attribute;
        }

        public string GetAttribute()
        {
            return m_attribute;
        }

        /// <summary>
        /// Names keep their usual capitalisation; HTTPBody finds them with ContainsKey, so a match
        /// depends on the comparer of the dictionary it is given, and a case-sensitive one would
        /// not find a received "content-type".
        /// </summary>
        public static HTTPAttribute HOST = new HTTPAttribute("Host");
        public static HTTPAttribute SERVER = new HTTPAttribute("Server");
        public static HTTPAttribute REFERER = new HTTPAttribute("Referer");
        public static HTTPAttribute USER_AGENT = new HTTPAttribute("User-Agent");
        public static HTTPAttribute LOCATION = new HTTPAttribute("Location");
        public static HTTPAttribute CACHE_CONTROL = new HTTPAttribute("Cache-Control");
        public static HTTPAttribute COOKIE = new HTTPAttribute("Cookie");
        public static HTTPAttribute SET_COOKIE = new HTTPAttribute("Set-Cookie");
        public static HTTPAttribute ACCEPT_ENCODING = new HTTPAttribute("Accept-Encoding");
        public static HTTPAttribute ACCEPT_LANGUAGE = new HTTPAttribute("Accept-Language");

        /*ssdp search attributes*/
        public static HTTPAttribute MAN = new HTTPAttribute("MAN");
        public static HTTPAttribute MX = new HTTPAttribute("MX");
        public static HTTPAttribute ST = new HTTPAttribute("ST");
        public static HTTPAttribute EXT = new HTTPAttribute("EXT");
        public static HTTPAttribute USN = new HTTPAttribute("USN");

        public static HTTPAttribute CONTENT_TYPE = new HTTPAttribute("Content-Type");
        public static HTTPAttribute CONTENT_LENGTH = new HTTPAttribute("Content-Length");
        public static HTTPAttribute CONTENT_ENCODING = new HTTPAttribute("Content-Encoding");
        public static HTTPAttribute TRANSFER_ENCODING = new HTTPAttribute("Transfer-Encoding");
        public static HTTPAttribute CONTENT_ID = new HTTPAttribute("Content-ID");
        public static HTTPAttribute CONNECTION = new HTTPAttribute("Connection");
        public static HTTPAttribute IF_MODIFIED_SINCE = new HTTPAttribute("If-Modified-Since");
    }

    /// <summary>
    /// Holds a message payload as parts keyed by Content-ID, filled either by decoding raw bytes or
    /// by merging parts handed to it as a document receiver.
    /// </summary>
    public class HTTPBody : IHTTPDocumentReceiver
    {
        /// <summary>
        /// All reads and writes below lock on this dictionary object; SetData swaps in another
        /// object, and getData hands out this same instance rather than a copy.
        /// </summary>
        private IDictionary<string, HTTPPart> m_data = new Dictionary<string, HTTPPart>();


        public IDictionary<string, HTTPPart> getData()
        {
            return m_data;
        }

        public void SetData(IDictionary<string, HTTPPart> data)
        {
            m_data = data;
        }

        /// <summary>
        /// Reads Content-Type from the given properties, then either passes the whole byte array to
        /// a multipart decoder or stores it as one part.
        /// </summary>
        public void FromBytes(byte[] bytes, IDictionary<string, string> properties)
        {
            // When the properties carry no Content-Type, this freshly constructed type is what
            // decides the multipart branch below.
            HTTPDocumentType type = new HTTPDocumentType();

            if (properties.ContainsKey(HTTPAttribute.CONTENT_TYPE.GetAttribute()))
            {
                type.ParseType(properties[HTTPAttribute.CONTENT_TYPE.GetAttribute()]);
            }

            //multipart stuff, call appropriate decoder
            if (type.IsMultipart())
            {
                // DIME attachments go to the Dime decoder and every other multipart type to Mime;
                // both receive the parsed type and this body, which implements
                // IHTTPDocumentReceiver.
                if (type.GetAttachmentType() == AttachmentType.DIME)
                {
                    Http.Attachment.Dime dime = new Http.Attachment.Dime();
                    dime.FromBytes(bytes, type, this);
                }
                else
                {
                    Http.Attachment.Mime mime = new Http.Attachment.Mime();
                    mime.FromBytes(bytes, type, this);
                }

            }
            else
            {
                string contentId;

                // Without a Content-ID the part is keyed by an empty string, so two plain bodies
                // decoded into the same object replace each other.
                if (properties.ContainsKey(HTTPAttribute.CONTENT_ID.GetAttribute()))
                {
                    contentId = properties[HTTPAttribute.CONTENT_ID.GetAttribute()];
                }
                else
                {
                    contentId = "";
                }

                // The part keeps the whole properties dictionary as its headers and the raw bytes
                // as its content.
                HTTPPart newPart = new HTTPPart();
                newPart.SetProperties(properties);
                newPart.SetContent(bytes);

                lock (m_data)
                {
                    // Indexer assignment rather than Add, so a repeated Content-ID overwrites the
                    // earlier part instead of throwing.
                    m_data[contentId] = newPart;
                }
            }
        }

        /// <summary>
        /// Chooses the output form by the number of parts held; the type argument only matters when
        /// there are two or more.
        /// </summary>
        public byte[] ToBytes(HTTPDocumentType type)
        {
            byte[] result = null;

            lock (m_data)
            {
                int data = m_data.Count;

                //multipart case
                if (data > 1)
                {
                    // With two or more parts, for example a main part plus one attachment, the
                    // attachment type of the given type picks the Dime or Mime encoder.
                    if (type.GetAttachmentType() == AttachmentType.DIME)
                    {
                        Http.Attachment.Dime dime = new Http.Attachment.Dime();
                        result = dime.ToBytes(m_data, type);
                    }
                    else
                    {
                        Http.Attachment.Mime mime = new Http.Attachment.Mime();
                        result = mime.ToBytes(m_data, type);
                    }
                }

                //empty case
                else if (data == 0)
                {
                    // No parts yields a zero-length array rather than null.
                    result = new byte[0];
                }

                //no multi case
                else
                {
                    // Exactly one part: its content is returned as is, with no multipart framing,
                    // even if type names a multipart format.
                    IEnumerator<HTTPPart> it = m_data.Values.GetEnumerator();
                    it.MoveNext();
                    result = it.Current.GetContent();
                }
            }

            return result;
        }

        /// <summary>
        /// Merges every received part into this body under its own key, overwriting parts with the
        /// same Content-ID and keeping parts under other keys.
        /// </summary>
        public void OnHTTPDocumentReceived(TcpClient tcpClient, HTTPHeader header, IDictionary<string, HTTPPart> data)
        {
            foreach(KeyValuePair<string, HTTPPart> p in data)
            {
                HTTPPart part = p.Value;

                lock(m_data)
                {
                    m_data[p.Key] = part; 
                }
            }
        }
    }

    /// <summary>
    /// Models only the first line of an HTTP message: a request line (method, URI, version) or a
    /// status line (version, code, reason text).
    /// </summary>
    public class HTTPHeader
    {
        private const string STR_CANT_PARSE_HEADER = "Can't parse header: ";
        private const string NEW_LINE = "\r\n";

        /// <summary>
        /// With these defaults a fresh header is a response with version HTTP1_1 and status
        /// STATUS_200.
        /// </summary>
        private HTTPHeaderType m_type = HTTPHeaderType.RESPONSE;
        private HTTPHeaderVersion m_version = HTTPHeaderVersion.HTTP1_1;
        private string m_uri;
        private HTTPHeaderStatus m_status = HTTPHeaderStatus.STATUS_200;
        /// <summary>
        /// Reason text taken from the wire or from SetStatus; while null, GetStatusText falls back
        /// to the status's own text.
        /// </summary>
        private string m_alternativeStatusText;

        public void SetType(HTTPHeaderType type)
        {
            m_type = type;
        }

        public HTTPHeaderType GetHeaderType()
        {
            return m_type;
        }

        public void SetVersion(HTTPHeaderVersion version)
        {
            m_version = version;
        }

        public HTTPHeaderVersion GetVersion()
        {
            return m_version;
        }

        public void SetURI(string uri)
        {
            m_uri = uri;
        }

        public string GetURI()
        {
            return m_uri;
        }

        /// <summary>
        /// Passing null as alternativeStatusText restores the default text of the given status.
        /// </summary>
        public void SetStatus(HTTPHeaderStatus status, string alternativeStatusText)
        {
            m_status = status;
            m_alternativeStatusText = alternativeStatusText;
        }

        public HTTPHeaderStatus GetStatus()
        {
            return m_status;
        }

        public string GetStatusText()
        {
            return m_alternativeStatusText == null ? m_status.GetText() : m_alternativeStatusText;
        }

        /// <summary>
        /// Decides request or response from the first token: a known method makes it a request
        /// line, otherwise the token must parse as a version.
        /// </summary>
        public void FromBytes(byte[] bytes)
        {
            // The whole array is decoded and trimmed, so it must hold the start line alone; a
            // trailing CRLF is removed by Trim.
            string data = System.Text.Encoding.UTF8.GetString(bytes).Trim();

            int firstSpace = data.IndexOf(" ");

            // Text without any space is ignored: no exception is thrown and every field keeps its
            // previous value.
            if (firstSpace > 0)
            {
                string firstToken = data.Substring(0, firstSpace).Trim();
                HTTPHeaderType headerType = HTTPHeaderType.Parse(firstToken);

                //request
                if (headerType != null)
                {
                    m_type = headerType;

                    // For "GET /index.html HTTP/1.1", firstSpace is 3 and lastSpace 15, so the
                    // version is "HTTP/1.1" and the URI is the trimmed range 3..14, "/index.html";
                    // using the last space keeps a URI containing spaces whole.
                    int lastSpace = data.LastIndexOf(" ");

                    // A request with two tokens, such as "GET /x", has lastSpace equal to
                    // firstSpace and is rejected.
                    if (lastSpace > firstSpace && (lastSpace + 1) < data.Length)
                    {
                        HTTPHeaderVersion requestHeaderVersion = HTTPHeaderVersion.Parse(data.Substring(lastSpace + 1));

                        if (requestHeaderVersion != null)
                        {
                            m_version = requestHeaderVersion;
                            m_uri = data.Substring(firstSpace, lastSpace - firstSpace).Trim();
                        }
                        else
                        {
                            throw new System.ArgumentException(STR_CANT_PARSE_HEADER + data);
                        }
                    }
                    else
                    {
                        throw new System.ArgumentException(STR_CANT_PARSE_HEADER + data);
                    }
                }
                else
                {
                    //response
                    HTTPHeaderVersion responseHTTPHeaderVersion = HTTPHeaderVersion.Parse(firstToken);

                    // The response branch never sets m_type, so a header reused after parsing a
                    // request keeps that request type.
                    if (responseHTTPHeaderVersion != null)
                    {
                        m_version = responseHTTPHeaderVersion;

                        // Looks for a space after the status code; -1 means the line carries no
                        // reason text.
                        int status = data.IndexOf(" ", firstSpace + 1);

                        if (status == -1)
                        {
                            // For "HTTP/1.1 404" the code is "404" and m_alternativeStatusText is
                            // not reset, so it keeps any earlier value, null on a fresh header.
                            string statusString = data.Substring(firstSpace).Trim();

                            try
                            {
                                // A non-numeric code raises FormatException, rewrapped below as
                                // ArgumentException; a code too large for int raises
                                // OverflowException, which is not caught here; a code
                                // HTTPHeaderStatus does not know comes back null and is rejected.
                                m_status = HTTPHeaderStatus.Parse(int.Parse(statusString));

                                if (m_status == null)
                                {
                                    throw new System.ArgumentException(STR_CANT_PARSE_HEADER + data);
                                }
                            }
                            catch (FormatException e)
                            {
                                throw new System.ArgumentException(STR_CANT_PARSE_HEADER + data, e);
                            }
                        }
                        else
                        {
                            if (status > firstSpace + 1 && (status + 1) < data.Length)
                            {
                                // For "HTTP/1.1 200 OK", firstSpace is 8 and status 12, giving
                                // code "200" and reason text "OK".
                                string statusString = data.Substring(firstSpace, status - firstSpace).Trim();

                                try
                                {
                                    m_status = HTTPHeaderStatus.Parse(int.Parse(statusString));

                                    if (m_status == null)
                                    {
                                        throw new System.ArgumentException(STR_CANT_PARSE_HEADER + data);
                                    }

                                    // The reason text from the wire is kept, so a later ToBytes
                                    // writes it back instead of the status's default text.
                                    m_alternativeStatusText = data.Substring(status).Trim();
                                }
                                catch (FormatException e)
                                {
                                    throw new System.ArgumentException(STR_CANT_PARSE_HEADER + data, e);
                                }
                            }
                            else
                            {
                                throw new System.ArgumentException(STR_CANT_PARSE_HEADER + data);
                            }
                        }
                    }
                    else
                    {
                        throw new System.ArgumentException(STR_CANT_PARSE_HEADER + data);
                    }
                }
            }
        }

        /// <summary>
        /// Writes only the start line followed by CRLF, encoded as UTF-8; header fields and the
        /// body are not part of it.
        /// </summary>
        public byte[] ToBytes()
        {
            StringBuilder headerStringBuilder = new StringBuilder();

            // Any type other than RESPONSE is written as a request line; a null URI appends
            // nothing, leaving two adjacent spaces.
            if (m_type != HTTPHeaderType.RESPONSE)
            {
                headerStringBuilder.Append(m_type.GetTypeString());
                headerStringBuilder.Append(" ");
                headerStringBuilder.Append(m_uri);
                headerStringBuilder.Append(" ");
                headerStringBuilder.Append(m_version.GetVersion());
            }
            else
            {
                headerStringBuilder.Append(m_version.GetVersion());
                headerStringBuilder.Append(" ");
                headerStringBuilder.Append(m_status.GetCode());
                headerStringBuilder.Append(" ");
                headerStringBuilder.Append(GetStatusText());
            }

            headerStringBuilder.Append(NEW_LINE);

            return System.Text.Encoding.UTF8.GetBytes(headerStringBuilder.ToString());
        }
    }
}
