using System;

namespace Seldelio.Comm
{
	
	
	/// <summary> *
	/// Interface describing the Online Mode of all Seldelio devices
	/// </summary>
    public interface IOnlineMode : IDeviceMode, IDisposable
    {
		/// <summary> 
		/// Starts the direct transfer of all Information one time every time interval
		/// </summary>
		/// <param name="interval"> This is the time interval within any device sends all data that is required </param>
        /// <param name="onlineModeDelegate"> Delegate which should accept the resulting xml file. Must not be null.</param>
		void  start(TimeSpan interval, OnlineModeDelegate onlineModeDelegate);

        /// <summary> 
        /// Starts the direct transfer of all Information one time every time interval
        /// </summary>
        /// <param name="interval"> This is the time interval within any device sends all data that is required </param>
        /// <param name="onlineModeDelegate"> Delegate which should accept the resulting OnlineData. Must not be null.</param>
        void  start(TimeSpan interval, OnlineModeDataDelegate onlineModeDelegate);

		/// <summary> *
		/// Stops the current online mode thread
		/// </summary>
		void  stop();
		
		/// <summary> *
		/// Sends Stop Transfer Message to Device
		/// </summary>
		void  sendStopMeasurementMessage();
    }
}
