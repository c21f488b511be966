/*
 * Holds the state that concrete device connections share: the last error text, the error bitmasks
 * from online mode, the current device mode and the active device info. GetLastReceivedError
 * either returns the error text or tests and clears pending bits. ReceiveFileList reads a
 * directory listing in parameter mode and then leaves the mode, so deviceMode is null afterwards.
 */
using Seldelio.Comm;
using SensoWin.Utilities;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using MessageBox = System.Windows.Forms.MessageBox;
using Seldelio.Comm.Exception;

namespace SensoWin.Communication
{
    public abstract class ServiceMasterAbstractConnection : Connection
    {
        /// <summary>
        /// Message of the most recent failure, either a localized not-ready text or an exception
        /// message.
        /// </summary>
        protected string LastReceivedErrorStr;
		/// <summary>
		/// Bitmask of the previous online packet, used to detect newly raised bits.
		/// </summary>
		protected OnlineModeErrorCodeBitmask LastReceivedError;
		/// <summary>
		/// Bits raised but not yet collected through GetLastReceivedError(mask), which clears what
		/// it reports.
		/// </summary>
		protected OnlineModeErrorCodeBitmask PendingError;
		
		/// <summary>
		/// Null when no mode is entered; callers enter a mode when it is null and reuse it
		/// otherwise.
		/// </summary>
		protected IDeviceMode deviceMode = null; 		// remember stored device mode id for faster access
		protected SMDeviceInfoBase activeDevInfo;

		/// <summary>
		/// Returns the last error that occured.
		/// </summary>
		/// <returns>Returns the error string.</returns>
        public string GetLastReceivedError()
        {
            return LastReceivedErrorStr;
        }
		
		/// <summary>
		/// Returns true if any masked bit is pending and clears only those bits; other pending bits
		/// stay set.
		/// </summary>
		public bool GetLastReceivedError(OnlineModeErrorCodeBitmask mask)
		{
			bool err = (((PendingError & mask)) != 0) ? true : false;
			if (err)
			{
				PendingError &= ~mask;		// clear bits
			}
			return err;
		}
		
		/// <summary>
		/// Receives the names of all files.
		/// </summary>
		/// <param name="dir_key">String representing the directory key.</param>
		/// <param name="filesList">List of strings that will be written with the names of the files.</param>
		/// <returns>Returns the status of this operation.</returns>
		public ConnectionStatus ReceiveFileList(string dir_key, out string[] filesList)
        {
			// Only the first two slots are filled, with the directory XML and then the "name |
			// firmware" text.
			filesList = new string[3];

			if (!IsConnected())
				return ConnectionStatus.CONNECTION_ERROR;
			
			ConnectionStatus returnValue = ConnectionStatus.OK;
			// Up to four attempts, retried only on DeviceNotReadyException with a one-second pause
			// between them.
			int max_loop = 4;
			while(max_loop > 0)
			{
				try
				{
					if(deviceMode == null)
						deviceMode = activeDevInfo.device.enterMode(Seldelio.Comm.DeviceMode.ParameterMode);

					FileListProvider fileList = ((IParameterMode)deviceMode).readDirectory(dir_key);

                    string[] IDInfo = activeDevInfo.DeviceIDStr.Split(':');
                    string SMCName = "";
                    string FirmwareString = "";
                    // More than four colon-separated fields put the name at field 4, exactly four
                    // at field 0, and firmware is field 1 in both cases.
                    if (IDInfo.Length > 4)
                    {
                        FirmwareString = IDInfo[1];
                        SMCName = IDInfo[4];
                    } else if (IDInfo.Length == 4)
                    {
                        FirmwareString = IDInfo[1];
                        SMCName = IDInfo[0];
                    }
                    filesList[0] = fileList.getXmlString();
					filesList[1] = SMCName + " | " +  FirmwareString;

                    returnValue = ConnectionStatus.OK;
                    max_loop = 0;
				}
				catch(System.Exception e)
				{
					// A missing directory stops the loop and still returns OK, leaving the entries
					// null.
					if (e is System.IO.DirectoryNotFoundException)
					{
						max_loop = 0;
					}
					else if (e is Seldelio.Comm.Exception.DeviceNotReadyException)
					{
						if (--max_loop > 0)
						{
							System.Threading.Thread.Sleep(1000);
						}
						else
						{
							this.LastReceivedErrorStr = StringLoader.getInstance().LoadString("KEY_ERROR_DEVICE_NOT_READY");
							returnValue = ConnectionStatus.CONNECTION_ERROR;
						}
					}
					else
					{
						this.LastReceivedErrorStr = e.Message;
						returnValue = ConnectionStatus.CONNECTION_ERROR;
						max_loop = 0;
					}
				}
			}
			
			// The mode is always left and deviceMode cleared; exitMode errors are swallowed.
			try
			{
				if(deviceMode != null)
					activeDevInfo.device.exitMode();
			}
			catch (System.Exception) {}
			deviceMode = null;

			return returnValue;
		}
		
	}
}
