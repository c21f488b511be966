/*
 * Callback that interprets one OnlineData item, returning an interpretation result.
 */
using Seldelio.Comm;

namespace SensoWin.Communication
{
	public delegate DataInterpretationResult OnlineSMCMeasurementDataHandler(OnlineData onlineData);
}
