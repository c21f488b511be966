/*
 * Adds to Command the fixed byte sequence to send and a growable list of parameter bytes, which
 * subclass constructors append to; the handler must be an SMEResponseHandler.
 */
using System.Collections.Generic;

namespace SensoWin.Communication
{
    public abstract class SMECommand : Command
    {
        private byte[] m_sendSeq;

        private List<byte> m_parameterData = new List<byte>();

        public SMECommand(byte[] sendSeq, SMEResponseHandler responseHandler)
            : base(responseHandler)
        {
            m_sendSeq = sendSeq;
        }

        public byte[] sendSeq
        {
            get { return m_sendSeq; }
        }

        public List<byte> parameterData
        {
            get { return m_parameterData; }
        }
    }
}
