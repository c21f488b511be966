/*
 * Outcome of interpreting received data: success, bad format, or stop request.
 */
namespace SensoWin.Communication
{
	public enum DataInterpretationResult
	{
		OK = 0,
		FormatError = 1,
		StopDemanded = 2
	}
}
