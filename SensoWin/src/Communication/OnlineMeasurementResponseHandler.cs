/*
 * Callback receiving an online measurement response code; it returns nothing.
 */
namespace SensoWin.Communication 
{
	public delegate void OnlineMeasurementResponseHandler(OnlineMeasurementResponse response);
}
