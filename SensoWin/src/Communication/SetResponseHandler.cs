/*
 * Accepts a set-command reply only if its four bytes are 'J', '.', CR, LF. Shorter input gives
 * UNKNOWN_ERROR and any other content gives CONNECTION_ERROR.
 */
namespace SensoWin.Communication
{
	public class SetResponseHandler : SMEResponseHandler
	{
		public SetResponseHandler()
			: base(4)
		{
		}

		public override ConnectionStatus HandleFirstSeq(byte[] seq)
		{
			if (seq.Length < 4)
			{
				return ConnectionStatus.UNKNOWN_ERROR;
			}

			// RESPONSE_SET_OK = {'J', '.', '\r', '\n'}
			if ('J' != seq[0] 
				|| '.' != seq[1]
				|| '\r' != seq[2]
				|| '\n' != seq[3])
			{
				return ConnectionStatus.CONNECTION_ERROR;
			}

			return ConnectionStatus.OK;
		}
	}
}
