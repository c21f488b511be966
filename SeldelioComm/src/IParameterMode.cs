using System;

namespace Seldelio.Comm
{

    /// <summary>*
    /// Interface defining all the methods for Service Mode on a SeldelioDevice
    /// </summary>
    public interface IParameterMode : IDeviceMode, IDisposable
    {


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
        /// Reads a binary file from the seldelio device and reports progress using a callback
        /// </summary>
        /// <param name="path">Name of the device file to be read.</param>
        ///<param name= "callback">Callback function for checking progress.
        /// A call to callback function with -1, indicates this function does not share progress</param>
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
        byte[] readBinaryFileWithProgress(string path, ProgressHandler callback);

        /// <summary>*
        /// Reads the directory content of a directory on the seldelio device.
        /// </summary>
        /// <param name="path">Name of the directory on the device.</param>
        /// <returns>FileListProvider Object containing filename, filetype, filesize and a byte array</returns>
        /// <exception cref ="Seldelio.Comm.Exception.ParameterUnknownException">
        /// Thrown if the parameter is unknown
        /// </exception> 		
        /// <exception cref ="Seldelio.Comm.Exception.OperationFailedException">
        /// Thrown if the operation fails on the device
        /// </exception> 		
        /// <exception cref ="Seldelio.Comm.Exception.NativeException">
        /// Thrown if the command cannot be send to the device (e.g. because it is disconnected).
        /// </exception>
        FileListProvider readDirectory(String path);

        /// <summary>
		/// Read XML File from Memory
		/// </summary>
		/// <param name="path">path to the XML File to Read</param>
		/// <returns>Content of the XML File</returns>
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

        /// <summary>
		/// Read Cbor File from Device
		/// </summary>
		/// <param name="path">path to the CBOR File to Read</param>
		/// <returns>Payload of the Cbor File</returns>
		/// <exception cref ="Seldelio.Comm.Exception.ParameterUnknownException">
		/// Thrown if the parameter is unknown
		/// </exception> 		
		/// <exception cref ="Seldelio.Comm.Exception.OperationFailedException">
		/// Thrown if the operation fails on the device
		/// </exception> 		
		/// <exception cref ="Seldelio.Comm.Exception.NativeException">
		/// Thrown if the command cannot be send to the device (e.g. because it is disconnected).
		/// </exception>
		byte[] readCborFile(String path);

		///<summary>*
		/// This functions deletes spc files from FSM
		/// </summary>
		/// <param name="storageLocation">Location of the spc file</param>
		/// <param name="spcName">name of the spc file to delete</param>
        /// <exception cref ="Seldelio.Comm.Exception.ParameterUnknownException">
        /// Thrown if the parameter is unknown
        /// </exception> 		
        /// <exception cref ="Seldelio.Comm.Exception.OperationFailedException">
        /// Thrown if the operation fails on the device
        /// </exception> 		
        /// <exception cref ="Seldelio.Comm.Exception.NativeException">
        /// Thrown if the command cannot be send to the device (e.g. because it is disconnected).
        /// </exception>
        void deleteSPC(UInt32 storageLocation, String spcName);

        /// <summary>
        /// Checks Status of Last Operation.
        /// </summary>
        void checkLastOperationStatus();

        /// <summary>
        /// Check Status of Delete SPC Operation.
        /// </summary>
        void checkDeleteSpcOperationStatus();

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
		
		/// <summary> *
		/// Writes a binary file on the seldelio device.
		/// </summary>
        /// <param name="path">Name of the device file to be written.</param>
        /// <param name="data">Byte-Array containing the file data.</param>
        /// <exception cref ="Seldelio.Comm.Exception.NullArgumentException">
        /// Thrown if passed arguments are null.
        /// </exception> 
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

        /// <summary> *
        /// Writes a binary file on the seldelio device.
        /// </summary>
        /// <param name="path">Name of the device file to be written.</param>
        /// <param name="data">Byte-Array containing the file data.</param>
        /// <param name="callback"> Callback Function to check progress</param>
        /// <exception cref ="Seldelio.Comm.Exception.NativeException">
        /// Thrown if passed arguments are null.
        /// </exception>
        /// <exception cref ="Seldelio.Comm.Exception.ParameterUnknownException">
        /// Thrown if the parameter is unknown
        /// </exception> 		
        /// <exception cref ="Seldelio.Comm.Exception.OperationFailedException">
        /// Thrown if the operation fails on the device
        /// </exception> 		
        /// <exception cref ="Seldelio.Comm.Exception.NativeException">
        /// Thrown if the command cannot be send to the device (e.g. because it is disconnected).
        /// </exception>
        void writeBinaryFileWithProgress(String path, byte[] data, ProgressHandler callback);
		
		/// <summary> *
		/// Writes an xml file on the seldelio device.
		/// </summary>
		/// <param name="path">Name of the device file to be written.</param>
		/// <param name="XMLFile">String containing XML File</param>
        /// <exception cref ="Seldelio.Comm.Exception.NullArgumentException">
        /// Thrown if passed arguments are null.
        /// </exception> 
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
        
        /// <summary>
        /// Sends the current Date and time to the Seldelio device.
        /// </summary>
        void SendDateTime();
	}
}
