/*
 * Abstract base whose default HandleResponse reports UNKNOWN_ERROR until a subclass overrides it.
 */
namespace SensoWin.Communication
{
	public abstract class SMCResponseHandler : ResponseHandler
	{
		public SMCResponseHandler()
		{
		}

		public virtual ConnectionStatus HandleResponse(byte msg, byte[] data)
		{
			return ConnectionStatus.UNKNOWN_ERROR;
		}
	}
}
