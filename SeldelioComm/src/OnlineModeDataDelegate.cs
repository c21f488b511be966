namespace Seldelio.Comm
{
	/// <summary> Callback receiving the online data together with the error code of the device.</summary>
    public delegate void OnlineModeDataDelegate(OnlineData onlineData, OnlineModeErrorCodeBitmask errorCode);
}
