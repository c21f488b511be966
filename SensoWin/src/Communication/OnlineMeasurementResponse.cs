/*
 * Progress and outcome codes reported while an online measurement runs.
 */
namespace SensoWin.Communication
{
	public enum OnlineMeasurementResponse
	{
		OMR_UPDATE = 0,
		OMR_COMPLETE = 1,
		OMR_WRITE_TEMP_FILE = 2,
		OMR_MAX_SAVE_TIME = 3,
		OMR_ERROR = 4,
	}
}
