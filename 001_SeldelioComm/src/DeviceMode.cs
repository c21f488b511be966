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
		ParameterMode = 2
	}
}
