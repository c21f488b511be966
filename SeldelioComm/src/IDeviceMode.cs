using System;

namespace Seldelio.Comm
{
	/// <summary>
	/// Common interface of the modes a device can enter (online, parameter and production mode).
	/// </summary>
	public interface IDeviceMode : IDisposable
	{
	}
}
