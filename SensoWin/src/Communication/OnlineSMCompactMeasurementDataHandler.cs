/*
 * Same signature as the SMC handler: takes OnlineData, returns a result.
 */
using Seldelio.Comm;

namespace SensoWin.Communication
{
	public delegate DataInterpretationResult OnlineSMCompactMeasurementDataHandler(OnlineData onlineData);
}
