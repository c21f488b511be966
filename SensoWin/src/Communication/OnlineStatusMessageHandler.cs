/*
 * Callback that receives a status message string and returns nothing.
 */
namespace SensoWin.Communication
{
	public delegate void OnlineStatusMessageHandler(string status);
}
