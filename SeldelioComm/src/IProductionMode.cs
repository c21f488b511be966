using System;




namespace Seldelio.Comm
{
	/// <summary>*
	/// Common interface for Production Mode for ReglerMKII, SPiiPlus and ServiceMasterPlus
	/// </summary>
    public interface IProductionMode : IDeviceMode, IDisposable
    {

		/// <summary>*
		/// Resets the devices to factory settings.
		/// </summary>
		void  factoryReset();
		
        /// <summary>*
		/// Read a device parameter from the seldelio device.
		/// </summary>
		/// <param name="deviceParameter">Name of the device parameter</param>
		/// <returns>Value of the device parameter</returns>
		/// <exception cref ="Seldelio.Comm.Exception.ParameterUnknownException">
		/// Thrown if the parameter is unknown
		/// </exception> 		
		/// <exception cref ="Seldelio.Comm.Exception.OperationFailedException">
		/// Thrown if the operation fails on the device
		/// </exception> 		
		/// <exception cref ="Seldelio.Comm.Exception.NativeException">
		/// Thrown if the command cannot be send to the device (e.g. because it is disconnected).
		/// </exception> 		
		String getDeviceParameter(String deviceParameter);
		
		
		/// <summary>*
		/// Reads a binary file from the seldelio device.
		/// </summary>
		/// <param name="path">Name of the device file to be read.</param>
		/// <returns>Byte-Array containing the file data</returns>
		/// <exception cref ="Seldelio.Comm.Exception.ParameterUnknownException">
		/// Thrown if the parameter is unknown
		/// </exception> 		
		/// <exception cref ="Seldelio.Comm.Exception.OperationFailedException">
		/// Thrown if the operation fails on the device
		/// </exception> 		
		/// <exception cref ="Seldelio.Comm.Exception.NativeException">
		/// Thrown if the command cannot be send to the device (e.g. because it is disconnected).
		/// </exception> 
		byte[] readBinaryFile(String path);
        
        /// <summary>*
		/// Reads an xml file from the seldelio device.
		/// </summary>
		/// <param name="path">Name of the device file to be read.</param>
		/// <returns>Content of the requested XML file</returns>
		/// <exception cref ="Seldelio.Comm.Exception.ParameterUnknownException">
		/// Thrown if the parameter is unknown
		/// </exception> 		
		/// <exception cref ="Seldelio.Comm.Exception.OperationFailedException">
		/// Thrown if the operation fails on the device
		/// </exception> 		
		/// <exception cref ="Seldelio.Comm.Exception.NativeException">
		/// Thrown if the command cannot be send to the device (e.g. because it is disconnected).
		/// </exception> 
		String readXMLFile(String path);
        
        /// <summary>*
        /// Restarts the device (sometimes a &quot;Close Connection&quot; would be better as well).
        /// 
        /// After successfully calling this method, the device can not be receivd and all communication
        /// handles are invalid (i.e. communication should be closed and reinitialized).
        /// </summary>
        /// <exception cref ="Seldelio.Comm.Exception.ParameterUnknownException">
        /// Thrown if the parameter is unknown
        /// </exception> 		
        /// <exception cref ="Seldelio.Comm.Exception.OperationFailedException">
        /// Thrown if the operation fails on the device
        /// </exception> 		
        /// <exception cref ="Seldelio.Comm.Exception.NativeException">
        /// Thrown if the command cannot be send to the device (e.g. because it is disconnected).
        /// </exception> 
		void  restart();
		
		/// <summary>*
		/// Sets a Test Mode on the SeldelioDevice
		/// </summary>
		void  setTestMode(String testType);

        /// <summary> *
        /// Sets the password on the device.
        /// </summary>
        /// <exception cref="Seldelio.Comm.Exception.NativeException">Thrown if the execution fails due to a native code exception.</exception>
        void setPassword(String password);
		
		/// <summary>*
		/// Writes a binary file on the seldelio device.
		/// </summary>
        /// <param name="path">Name of the device file to be written.</param>
        /// <param name="data">Byte-Array containing the file data.</param>
        /// <exception cref ="Seldelio.Comm.Exception.ParameterUnknownException">
        /// Thrown if the parameter is unknown
        /// </exception> 		
        /// <exception cref ="Seldelio.Comm.Exception.OperationFailedException">
        /// Thrown if the operation fails on the device
        /// </exception> 		
        /// <exception cref ="Seldelio.Comm.Exception.NativeException">
        /// Thrown if the command cannot be send to the device (e.g. because it is disconnected).
        /// </exception> 
		void  writeBinaryFile(String path, byte[] data);
		
		/// <summary>*
		/// Writes an xml file on the seldelio device.
		/// </summary>
		/// <param name="path">Name of the device file to be written.</param>
		/// <param name="XMLFile">String containing XML File</param>
        /// <exception cref ="Seldelio.Comm.Exception.ParameterUnknownException">
        /// Thrown if the parameter is unknown
        /// </exception> 		
        /// <exception cref ="Seldelio.Comm.Exception.OperationFailedException">
        /// Thrown if the operation fails on the device
        /// </exception> 		
        /// <exception cref ="Seldelio.Comm.Exception.NativeException">
        /// Thrown if the command cannot be send to the device (e.g. because it is disconnected).
        /// </exception> 
		void  writeXMLFile(String path, String XMLFile);
		
		/// <summary>*
		/// Sets a specific parameter on the SeldelioDevice
		/// </summary>
		/// <param name="parameterType">Type of parameter to be set.</param>
		/// <param name="parameter">Value of the Parameter.</param>
        /// <exception cref ="Seldelio.Comm.Exception.ParameterUnknownException">
        /// Thrown if the parameter is unknown
        /// </exception> 		
        /// <exception cref ="Seldelio.Comm.Exception.OperationFailedException">
        /// Thrown if the operation fails on the device
        /// </exception> 		
        /// <exception cref ="Seldelio.Comm.Exception.NativeException">
        /// Thrown if the command cannot be send to the device (e.g. because it is disconnected).
        /// </exception> 
		void  setDeviceParameter(String parameterType, String parameter);
		
		/// <summary>*Reads a device parameter from the seldelio device as byte array.
		/// 
		/// </summary>
		/// <param name="deviceParameter">Name of the device parameter.
		/// </param>
		/// <returns> Byte-Array containing the parameter value
		/// </returns>
		/// <throws>  ParameterUnknownException Thrown if the parameter is unknown </throws>
		/// <throws>  OperationFailedException Thrown if the operation fails on the device </throws>
		/// <throws>  NativeException Thrown if the command cannot be send to the device (e.g. because it is disconnected) </throws>
        byte[] getDeviceParameterAsByteArray(String deviceParameter);

	}
}
