using System;

namespace Seldelio.Comm
{
	/// <summary> Callback receiving the online data as xml together with the error code of the device.</summary>
    public delegate void OnlineModeDelegate(String xml, OnlineModeErrorCodeBitmask errorCode);
}
