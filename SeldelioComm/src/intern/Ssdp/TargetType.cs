/*
 * Search target values for an SSDP M-SEARCH. The private constructor limits instances to the three
 * static fields, and GetTypeString supplies the ST header value.
 */
using System;

namespace Seldelio.Comm.intern.Ssdp
{
    public class TargetType
    {
        public static TargetType UPNP_ROOTDEVICE = new TargetType("upnp:rootdevice");
        public static TargetType SSDP_ALL = new TargetType("ssdp:all");
        public static TargetType SSDP_SELDELIO = new TargetType("ssdp:seldelio");

        private String m_type;

        private TargetType(String type)
        {
            m_type = type;
        }

        public String GetTypeString()
        {
            return m_type;
        }
    }
}
