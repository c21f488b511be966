/*
 * Result codes for device communication; OK is zero, every other value names a failure.
 */
namespace SensoWin.Communication
{
	public enum ConnectionStatus
	{
		OK = 0,
		CONNECTION_ERROR = 1,
		PROTOCOL_ERROR = 2,
		NO_SENSOR_ERROR = 3,
		BUSY_ERROR = 4,
		UNKNOWN_ERROR = 5,
		CONNECTION_ERROR_FCU_NO_ANSWER = 6,
		WRONG_SM_TYPE_ERROR = 7
	}
}
