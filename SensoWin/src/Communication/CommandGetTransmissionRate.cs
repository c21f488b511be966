/*
 * Queries the transmission rate, which the handler reads from the first reply once the base checks
 * pass; the command sends no parameter bytes.
 */
namespace SensoWin.Communication
{
    public class CommandGetTransmissionRate : SMECommand
    {
        private class InternalResponseHandler : GetResponseHandler
        {
            public int m_transmissionRate;

            public InternalResponseHandler()
                : base(8)
            { }

            public override ConnectionStatus HandleFirstSeq(byte[] seq)
            {
                ConnectionStatus status = base.HandleFirstSeq(seq);
                if (status != ConnectionStatus.OK)
                {
                    return status;
                }

                // Bytes 6 and 7 form a 16-bit value, high byte first, so 0x25 and 0x80 give 9600.
                m_transmissionRate = (seq[6] << 8) | seq[7];
                return ConnectionStatus.OK;
            }
        }

        public CommandGetTransmissionRate()
            : base(new byte[] { 0x41, 0x00, 0x01, 0x41  }, new InternalResponseHandler())
        { }

        public int transmissionRate
        {
            get { return ((InternalResponseHandler)responseHandler).m_transmissionRate; }
        }
    }
}
