/*
 * Queries the version numbers, which the handler decodes from ASCII digits in the first reply
 * after the base checks pass. The three properties return these numbers and stay 0 until a reply
 * has been handled.
 */
namespace SensoWin.Communication
{
    public class CommandGetVersion : SMECommand
    {
        private class InternalResponseHandler : GetResponseHandler
        {
            public int m_major;
            public int m_minor;
            public int m_protocol;

            public InternalResponseHandler()
                : base(11)
            {
            }

            public override ConnectionStatus HandleFirstSeq(byte[] seq)
            {
                ConnectionStatus status = base.HandleFirstSeq(seq);
                if (status != ConnectionStatus.OK)
                {
                    return status;
                }

                // Major and minor take two digits each and the protocol takes one, so the bytes
                // '0','2','1','3','1' at positions 6 to 10 give major 2, minor 13 and protocol 1.
                m_major = ((seq[6] - '0') * 10) + (seq[7] - '0');
                m_minor = ((seq[8] - '0') * 10) + (seq[9] - '0');
                m_protocol = seq[10] - '0';

                return ConnectionStatus.OK;
            }
        }

        public CommandGetVersion()
            : base(new byte[] { 0x41, 0x00, 0x01, 0x4A }, new InternalResponseHandler())
        {
        }

        public int major
        {
            get { return ((InternalResponseHandler)responseHandler).m_major; }
        }

        public int minor
        {
            get { return ((InternalResponseHandler)responseHandler).m_minor; }
        }

        public int protocol
        {
            get { return ((InternalResponseHandler)responseHandler).m_protocol; }
        }
    }
}
