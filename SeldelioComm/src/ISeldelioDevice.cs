using System;




namespace Seldelio.Comm
{
	/// <summary>*
	/// Interface for all Seldelio devices, currently supported: SM3, SMP
	/// </summary>
    public interface ISeldelioDevice
    {

        /// <summary>
        /// Closes the connectin to the device.
        /// </summary>
        /// <exception cref ="Seldelio.Comm.Exception.NativeException">
        /// Thrown if the connection cannot be closed properly.
        /// </exception> 
        void close();

		/// <summary>
        /// Tries to enter a specific Mode on the Seldelio device. During this process,
        /// the maximum Timeout is 30 Seconds (Onlinemode only).
		/// </summary>
        /// <param name="mode">The mode to enter.</param>
        /// <returns>An object representing the entered mode</returns>
        /// <exception cref ="Seldelio.Comm.Exception.NativeException">
        /// Thrown if the execution fails due to another exception in native code
        /// (e.g. if the device is disconnected).
        /// </exception> 
        IDeviceMode enterMode(DeviceMode mode);

        /// <summary>
		/// Tries to enter Parameter Mode on the Seldelio device (resides in Service or ProductionMode).
		/// During this process, the maximum Timeout is 30 Seconds.
		/// </summary>
		/// <exception cref ="Seldelio.Comm.Exception.NativeException">
		/// Thrown if the execution fails due to another exception in native code
		/// (e.g. if the device is disconnected).
		/// </exception> 
        void exitMode();

        /// <summary> 
        /// Returns the type of a SeldelioDevice
        /// </summary>
        /// <returns>Returns the type of a SeldelioDevice</returns>
        /// <exception cref ="Seldelio.Comm.Exception.NativeException">
        /// Thrown if the device type is unknown.
        /// </exception>
        DeviceType getDeviceType();

        /// <summary> 
        /// Returns the ID of a SeldelioDevice including serial number and bus information,
        /// separated by semicolon.
        /// </summary>
        /// <returns>Returns the ID of a Device</returns>
        String getDeviceID();

        /// <summary>
        /// Opens the connection to the device.
        /// </summary>
        /// <exception cref ="Seldelio.Comm.Exception.NativeException">
        /// Thrown if the connection cannot be opened properly.
        /// </exception> 
        void open();
    }
}
