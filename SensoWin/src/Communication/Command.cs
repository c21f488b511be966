/*
 * Base for every command: keeps the response handler passed at construction and exposes it
 * read-only.
 */
namespace SensoWin.Communication
{
    public abstract class Command
    {
        private ResponseHandler m_responseHandler;

        public Command(ResponseHandler responseHandler)
        {
            m_responseHandler = responseHandler;
        }

        public ResponseHandler responseHandler
        {
            get { return m_responseHandler; }
        }
    }
}
