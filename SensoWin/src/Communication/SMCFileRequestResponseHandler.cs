/*
 * Abstract SMC handler whose HandleResponse accepts any message and data, returning OK.
 */
namespace SensoWin.Communication
{
	public abstract class SMCFileRequestResponseHandler : SMCResponseHandler
	{
		public SMCFileRequestResponseHandler()
		{
		}

		public override ConnectionStatus HandleResponse(byte msg, byte[] data)
		{
			return ConnectionStatus.OK;
		}
	}
}
