/*
 * A fixed set of two attachment kinds, DIME and MIME, each with its lowercase name from
 * GetTypeString; the private constructor permits no other instances.
 */
using System;

namespace Seldelio.Comm.intern.Http
{
    public class AttachmentType
    {
        public static AttachmentType DIME = new AttachmentType("dime");

        public static AttachmentType MIME = new AttachmentType("mime");

        private String m_type;

        private AttachmentType(String type)
        {
            m_type = type;
        }

        public String GetTypeString()
        {
            return m_type;
        }
    }
}
