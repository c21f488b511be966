/*
 * Fixed set of multipart subtype strings, related and form-data, as shared static instances; the
 * private constructor stops others being created.
 */
using System;

namespace Seldelio.Comm.intern.Http.Attachment
{
	public class MultipartType
	{
        public static MultipartType RELATED = new MultipartType("related");
        public static MultipartType FORM_DATA = new MultipartType("form-data");
        private String m_type;
        private MultipartType(String type)
        {
            m_type = type;
        }
        public String GetTypeString()
        {
            return m_type;
        }
	}
}
