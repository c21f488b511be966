/*
 * Response-handler base whose first-reply check accepts only replies beginning with the ASCII
 * bytes "SME ". Shorter or different replies are reported as a connection error.
 */
namespace SensoWin.Communication
{
    public abstract class GetResponseHandler : SMEResponseHandler
    {
        public GetResponseHandler(uint firstSeqLen)
            : base(firstSeqLen)
        {
        }
        public override ConnectionStatus HandleFirstSeq(byte[] seq)
        {
            ConnectionStatus status = ConnectionStatus.OK;
            // The length test comes first, so the short-circuit || never indexes past a reply
            // shorter than four bytes.
            if (seq.Length < 4 || seq[0] != 'S' || seq[1] != 'M' || seq[2] != 'E' || seq[3] != ' ')
            {
                status = ConnectionStatus.CONNECTION_ERROR;
            }

            return status;
        }
    }
}
