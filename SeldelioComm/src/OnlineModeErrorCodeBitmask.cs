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


		/// <summary>Set until the first packet of an online measurement arrived (device not yet initialised)</summary>
		UNITIALIZED = 1 << 9,
		NO_MEASUREMENT_DATA_POSSIBLE = UNITIALIZED,
		DATA_OUT_OF_SEQUENCE = UNITIALIZED,

		/// <summary>The maximum measuring time of the device was reached</summary>
		MaxMeasureTimeReached = 1 << 10,
		/// <summary>The device stopped after its inactivity timeout</summary>
		OME_INACTIVE_TIMEOUT_ELAPSED = 1 << 11,
		OME_BUSY = 1 << 12,
		OME_MAXIMUM_SAVETIME_EXPIRED = 1 << 13,
		OME_MEMORY_OVERFLOWED = 1 << 14,
		OME_INTERVAL_TOO_SMALL = 1 << 15,
		OME_LANGUAGE_FILE_ERROR = 1 << 16,

		/// <summary>Names the program uses for bits above</summary>
		OUT_BUFFER_OVERFLOW_ERROR = BUFFER_OVERFLOW,
		CommunicationError = DEVICE_DISCONNECTED,
		OME_TERMINATED = ONLINE_MODE_EXITED,

		/// <summary>No error reported by the device</summary>
		NO_PROBLEM = 0,
		OME_NO_ERROR = NO_PROBLEM,
		NoError = NO_PROBLEM,
		EMPTY_ERROR = NO_PROBLEM
	}
}
