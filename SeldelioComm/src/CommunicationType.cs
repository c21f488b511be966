using System;

namespace Seldelio.Comm
{



	/// <summary>*
	/// Enum of communication types supported by this library.
	/// </summary>
	public enum CommunicationType {
		/// <summary>*
		/// Library should search for all compatible types of devices
		/// </summary>
		All, 
		/// <summary>*
		/// Library should search for ethernet compatible types of devices
		/// </summary>
		Ethernet, 
		/// <summary>*
		/// Library should search for USB compatible types of devices
		/// </summary>
		USB,
		/// <summary>Names the program uses: None searches everything, IP the address given</summary>
		None = All,
		IP = Ethernet
	}
}
