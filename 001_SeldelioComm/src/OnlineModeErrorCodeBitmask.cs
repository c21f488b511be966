namespace Seldelio.Comm
{
	/// <summary> Wrapper class enum with ErrorCodes sent from the device in SeldelioDevice.OnlineModeDelegates to the client.</summary>
	public enum OnlineModeErrorCodeBitmask {
		/// <summary>This Bit is set, when the battery of the device is low </summary>
		BATTERY_LOW = 1, 
		
		/// <summary>This Bit is set, when the buffer is overflowing (e.g. due to too low transmission window)</summary>
		BUFFER_OVERFLOW = 1 << 1, 
		
		/// <summary>This Bit is set, when the communication was disconnected due to some reason</summary>
		DEVICE_DISCONNECTED = 1 << 2, 



        /// <summary>This Bit is set, when a read error occurs</summary>
        READ_ERROR = 1 << 3,

        /// <summary>This Bit is set, when a parsing error occurs</summary>
        PARSE_ERROR = 1 << 4,
        		

		/// <summary>Sending of Data was stopped</summary>
		ONLINE_MODE_EXITED = 1 << 5, 

		/// <summary>Marker of data loss marker in an online data sequence</summary>
		DATA_LOSS = 1 << 6,
		
		/// <summary>This Bit is set, when a sensor error occurs</summary>
		SENSOR_ERROR = 1 << 7, 
		
		///<summary>When set, this bit indicates a sensor connection error</summary>
		SENSOR_LOST = 1 << 8,


		/// <summary>No error reported by the device</summary>
		NO_PROBLEM = 0
	}
}
