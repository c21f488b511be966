/*
 * Empty abstract root of the SMC, SMP and SME handler bases.
 */
namespace SensoWin.Communication
{
	public abstract class ResponseHandler
	{
		protected ResponseHandler()
		{
		}
	}
}
