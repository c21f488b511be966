/*
 * Base for replies read as a first sequence of constructor-given length and an optional second
 * one, which by default has length 0 and fails.
 */
namespace SensoWin.Communication
{
	public abstract class SMEResponseHandler : ResponseHandler
	{
		private uint m_firstSeqLen;

		public abstract ConnectionStatus HandleFirstSeq(byte[] seq);

		public SMEResponseHandler(uint firstSeqLen)
		{
			m_firstSeqLen = firstSeqLen;
		}

		public uint GetFirstSeqLen()
		{
			return m_firstSeqLen;
		}

		
		public virtual uint GetSecondSeqLen()
		{
			return 0;
		}

		public virtual ConnectionStatus HandleSecondSeq(byte[] seq)
		{
			return ConnectionStatus.UNKNOWN_ERROR;
		}
	}
}
