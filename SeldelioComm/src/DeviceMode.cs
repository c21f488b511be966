using System;

namespace Seldelio.Comm
{
	/// <summary>*
	/// Enum of modes a device can enter.
	/// </summary>
	public enum DeviceMode {
		/// <summary>
		/// Values are explicit, so reordering the members does not change them.
		/// </summary>
		OnlineMode = 0,
		ProductionMode = 1,
		ParameterMode = 2,
		// Names the program uses for the same modes
		ONLINE_MODE = OnlineMode, PRODUCTION_MODE = ProductionMode, PARAMETER_MODE = ParameterMode,
		DEVICE_ONLINE_MODE = OnlineMode, DEVICE_PRODUCTION_MODE = ProductionMode, DEVICE_PARAMETER_MODE = ParameterMode
	}
}
