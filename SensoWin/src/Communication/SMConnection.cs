/*
 * Drives a device of type SMM through its ISM3Device handle, held in m_hDevice from Open until
 * Close. Each file or language call enters parameter mode, does one read or write, and exits the
 * mode again only when it was entered, ignoring exit errors. Online measurement registers
 * smCallbackHandler, which forwards each data string to the caller's data handler and turns
 * changed error codes into bits in PendingError plus an OMR_ERROR notice.
 * GetLastReceivedError(mask) lets the caller read and clear those bits. smCallbackHandler and
 * SendStopSequence both synchronize on the monitor of this object.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using seldelio.sm3;
using seldelio.sm3.parametermode;
using seldelio.sm3.onlinemode;
using SensoWin.Utilities;

namespace SensoWin.Communication
{
    /// <summary>
    /// Class realizes communication with SensoMasterMaxi hardware.
    /// </summary>
    public class SMConnection : Connection
    {                
        #region Constructor/Destructor

        public SMConnection()
        {
        }

        #endregion

        #region Private fields

        /// <summary>
        /// Device handle taken from the DeviceInfo in Open; every device call here goes through it,
        /// and Close sets it to null.
        /// </summary>
        ISM3Device m_hDevice;

        private OnlineMeasurementResponseHandler m_responseHandler;
        private OnlineSMMeasurementDataHandler m_onlineSMMeasurementDataHandler;

        /// <summary>
        /// Name of Project-File.
        /// </summary>
        public const string SMM_PROJECT_FILE_NAME = "CurrentProject";    
      
        private int m_intervall = 20;

        #endregion
		
        #region Opening and closing device comminication

        /// <summary>
           /// Opens device.
           /// Driver must be installed properly 
           /// so it can be accessed via a com-interface.
           /// </summary>
           /// <returns></returns>
        public override ConnectionStatus Open(DeviceInfo deviceInfo, uint expectedTransmissionRate)
        {
            // The expected transmission rate is not used; the call behaves exactly like
            // Open(deviceInfo).
            return Open(deviceInfo);
        }
        
        /// <summary>
        /// Accepts only an SMM device info with a non-null sm3Device, and only while no connection
        /// is open. Error state is reset before open() so codes from an earlier session are not
        /// compared against. After a successful open the device identification is stored as the
        /// last used device name and the settings are serialized at once.
        /// </summary>
        public ConnectionStatus Open(DeviceInfo deviceInfo)
        {
            ConnectionStatus status = ConnectionStatus.OK;
            if (IsConnected() || deviceInfo.Device != DeviceInfo.DeviceType.SMM || deviceInfo.SMMDeviceInfo.sm3Device == null)
            {
                return ConnectionStatus.CONNECTION_ERROR;
            }
            
            try
            {
                LastReceivedError = seldelio.sm3.onlinemode.OnlineModeErrorCode.OME_NO_ERROR;
                PendingError = (Seldelio.Comm.OnlineModeErrorCodeBitmask)0;

                m_hDevice = deviceInfo.SMMDeviceInfo.sm3Device;
                m_hDevice.open();                

                m_isConnected = true;
                BasicSettings.getInstance().LastUsedDeviceName = deviceInfo.GetIdentification();
                BasicSettings.SerializeObject(BasicSettings.getInstance());
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message, StringLoader.getInstance().LoadString("KEY_APPLICATION_TITLE"));
                status = ConnectionStatus.CONNECTION_ERROR;
            }
            return status;
        }
        
        /// <summary>
        /// Closes device.
        /// </summary>
        public override void Close()
        {
            if (IsConnected())
            {
                if (IsReceiving())
                {
                    Stop();
                }
                try
                {
                    if (m_hDevice != null)
                    {
                        m_hDevice.close();
                    }
                }
                catch(Exception ex)
                {
                    MessageBox.Show(ex.Message, StringLoader.getInstance().LoadString("KEY_APPLICATION_TITLE"));
                }
                m_isConnected = false;
            }
            // m_hDevice is dropped even when close() threw or no connection was open, so any
            // further device call needs a new Open.
            m_hDevice = null;
            OnlineStatusMessage("");
        }


        #endregion
                
        #region Handling stop of receiving data from device

        /// <summary>
        /// Checks if stop sequence has not been sent before.
        /// Then stops receiving.
        /// </summary>
        public override void SendStopSequence()
        {
            // Releases the monitor on this around exitOnlineMode, so the caller must already hold
            // it; Monitor.Exit throws SynchronizationLockException otherwise. Releasing it lets
            // smCallbackHandler, which enters the same monitor, run while the device leaves online
            // mode.
            if (m_hasSentStopSeq)
            {
                return;
            }
            
            if (IsReceiving())
            {
                m_hasSentStopSeq = true;
                
                System.Threading.Monitor.Exit(this);
                try
                {
                    m_hDevice.exitOnlineMode();
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message, StringLoader.getInstance().LoadString("KEY_APPLICATION_TITLE"));
                }
                finally
                {
                    // Re-entered in finally so the caller gets the monitor back even when
                    // exitOnlineMode threw; OMR_COMPLETE is sent in both cases.
                    System.Threading.Monitor.Enter(this);
                    if (m_responseHandler != null)
                    {
                        m_responseHandler.BeginInvoke(OnlineMeasurementResponse.OMR_COMPLETE, null, null);
                    }

                    // Only the response handler is cleared, which also stops smCallbackHandler
                    // from evaluating error codes.
                    m_responseHandler = null;
                }
            }
        }

        #endregion

        #region Receiving files
        /// <summary>
        /// The project file name selects the device's user settings; any other name is read as the
        /// detail of the measurement with that name. data stays "" on any failure, and parameter
        /// mode is exited only when enterParameterMode returned a mode.
        /// </summary>
        public ConnectionStatus ReceiveFile(string filename, out string data)
        {
            data = "";
            if (!IsConnected())
            {
                return ConnectionStatus.CONNECTION_ERROR;
            }

            OnlineStatusMessage(StringLoader.getInstance().LoadString("KEY_SMM_SHORT")+ ": " + StringLoader.getInstance().LoadString("KEY_RECEIVE") + " " + filename);
            
            ConnectionStatus status = ConnectionStatus.OK;
            Cursor.Current = Cursors.WaitCursor;
            ParameterMode xM = null;
            try
            {
                xM = m_hDevice.enterParameterMode();
                if (xM != null)
                {                    
                    if (filename == SMM_PROJECT_FILE_NAME)
                    {                        
                        data = xM.readUserSettings();
                    }
                    else
                    {                        
                        data = xM.readMeasurementDetail(filename);
                    }
                }
                else
                {
                    // Requested parameter mode not supported by hardware
                    status = ConnectionStatus.CONNECTION_ERROR;
                }
            }
            catch (System.Exception e)
            {
                MessageBox.Show(e.Message, StringLoader.getInstance().LoadString("KEY_APPLICATION_TITLE"));
                status = ConnectionStatus.CONNECTION_ERROR;
            }
            Cursor.Current = Cursors.Default;
            if (xM != null)
            {
                try
                {
                    m_hDevice.exitParameterMode();
                }
                catch (Exception ex)
                {
                }
            }
            return status;
        }

        /// <summary>
        /// Receive filelist and timestampList from device.
        /// </summary>
        public ConnectionStatus ReceiveFileList(out string[] filesList, out string[] timestampList)
        {
            filesList = new string[0];
            timestampList = new string[0];
            if (!IsConnected())
            {
                return ConnectionStatus.CONNECTION_ERROR;
            }

            ParameterMode xM = null;

            OnlineStatusMessage(StringLoader.getInstance().LoadString("KEY_SMM_SHORT") + ": " + StringLoader.getInstance().LoadString("KEY_RECEIVE"));            

            ConnectionStatus status = ConnectionStatus.OK;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                xM = m_hDevice.enterParameterMode();
                if (xM != null)
                {
                    // The result is cast to Dictionary<string, DateTime>; any other type throws
                    // InvalidCastException, caught below as CONNECTION_ERROR. A null result leaves
                    // both arrays empty with status OK.
                    Dictionary<string, DateTime> list = (Dictionary<string, DateTime>)xM.readMeasurementsAsDictionary();
                    if (list != null)
                    {
                        filesList = new string[list.Keys.Count];
                        // Keys and key/value pairs of one unchanged Dictionary enumerate in the
                        // same order, so timestampList[i] belongs to filesList[i]. Timestamps use
                        // DateTime.ToString(), that is the current culture's format.
                        list.Keys.CopyTo(filesList, 0);
                        timestampList = new string[list.Values.Count];
                        int i = 0;
                        foreach (KeyValuePair<string, DateTime> kvp in list)
                        {
                            timestampList[i++] = kvp.Value.ToString();
                        }
                    }
                }
                else
                {
                    // Requested parameter mode not supported by hardware
                    status = ConnectionStatus.CONNECTION_ERROR;
                }
            }
            catch (System.Exception e)
            {
                MessageBox.Show(e.Message, StringLoader.getInstance().LoadString("KEY_APPLICATION_TITLE"));
                status = ConnectionStatus.CONNECTION_ERROR;
            }
            
            {
                try
                {
                    if (xM != null)
                    {
                        m_hDevice.exitParameterMode();
                    }
                }
                catch (Exception ex)
                {
                }
            }

            Cursor.Current = Cursors.Default;
            return status;
        }
        #endregion

        #region Sending files
        /// <summary>
        /// Sends data to device. 
        /// Currently only supports USER SETTING and not measurement details.
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public ConnectionStatus SendFile(string filename, string data)
        {
            // Only the project file name is accepted; any other name returns CONNECTION_ERROR
            // before the device is touched. A WrongDeviceException returns WRONG_SM_TYPE_ERROR
            // without a message box, so the caller can tell a mismatched device from other
            // failures.
            if (!IsConnected() || filename != SMM_PROJECT_FILE_NAME)
            {
                return ConnectionStatus.CONNECTION_ERROR;
            }

            OnlineStatusMessage(StringLoader.getInstance().LoadString("KEY_SMM_SHORT") + ": " + StringLoader.getInstance().LoadString("KEY_SEND") + " " + filename);

            ParameterMode xM = null;
            ConnectionStatus status = ConnectionStatus.OK;

            Cursor.Current = Cursors.WaitCursor;
            try
            {
                xM = m_hDevice.enterParameterMode();
                if (xM != null)
                {
                    xM.writeUserSettings(data);
                }
                else
                {
                    // Requested parameter mode not supported by hardware
                    status = ConnectionStatus.CONNECTION_ERROR;
                }
            }
            catch (seldelio.sm3.WrongDeviceException)
            {
                status = ConnectionStatus.WRONG_SM_TYPE_ERROR;
            }
            catch (System.Exception e)
            {
                MessageBox.Show(e.Message, StringLoader.getInstance().LoadString("KEY_APPLICATION_TITLE"));
                status = ConnectionStatus.CONNECTION_ERROR;
            }            
            if (xM != null)
            {
                try
                {
                    m_hDevice.exitParameterMode();
                }
                catch (Exception ex)
                {
                }
            }            
            Cursor.Current = Cursors.Default;
            return status;
        }
        #endregion


        #region Online measurement and data reception

        /// <summary>
        /// Starts online measurement.
        /// </summary>
        /// <returns></returns>
        public ConnectionStatus StartOnlineMeasurement(int intervall, int maxSaveTime, OnlineSMMeasurementDataHandler onlineSMMeasurementDataHandler, OnlineMeasurementResponseHandler responseHandler)
        {
            if (!IsConnected())
            {
                return ConnectionStatus.CONNECTION_ERROR;
            }

            ConnectionStatus status = ConnectionStatus.OK;

            m_responseHandler = responseHandler;
            m_intervall = intervall;
            m_responseHandler = responseHandler;
            m_onlineSMMeasurementDataHandler = onlineSMMeasurementDataHandler;

            try
            {
                // TimeSpan(long) counts 100 ns ticks, so 10000 × intervall is intervall
                // milliseconds: 20 gives 200000 ticks, or 20 ms. The product is an int, so
                // intervall must stay at or below 214748. A null result from enterOnlineMode means
                // online mode was not entered and gives CONNECTION_ERROR.
                if (m_hDevice.enterOnlineMode(new TimeSpan(10000 * intervall), smCallbackHandler) != null)
                {
                    m_isReceiving = true;
                    OnlineStatusMessage(StringLoader.getInstance().LoadString("KEY_SMM_SHORT") + ": " + StringLoader.getInstance().LoadString("KEY_ONLINE_RECEIVE"));
                }
                else
                {
                    status = ConnectionStatus.CONNECTION_ERROR;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, StringLoader.getInstance().LoadString("KEY_APPLICATION_TITLE"));
                status = ConnectionStatus.CONNECTION_ERROR;
            }
            return status;
        }

        //called when data in online mode are received
        public void smCallbackHandler(string data, OnlineModeErrorCode errorCode)
        {
            
            // Device callback for each online report. The monitor on this is held for the whole
            // call, so it does not run while SendStopSequence holds it; the data handler is
            // started asynchronously before errors are evaluated.
            System.Threading.Monitor.Enter(this);
            OnlineStatusMessage(".");

            IAsyncResult async = null;
            if (m_onlineSMMeasurementDataHandler != null && data != null)
            {
                async = m_onlineSMMeasurementDataHandler.BeginInvoke(data, null, null);
            }

            if (m_responseHandler != null)
            {
                switch (errorCode)
                {
                    // Timeout and termination end receiving whether or not a stop sequence was
                    // sent.
                    case OnlineModeErrorCode.OME_INACTIVE_TIMEOUT_ELAPSED:
                    case OnlineModeErrorCode.OME_TERMINATED:
                        m_isReceiving = false;
                        break;
                }

                // Limit error handling to new errors (which haven't been handled already)
                if (!m_hasSentStopSeq && errorCode != OnlineModeErrorCode.OME_NO_ERROR && errorCode != LastReceivedError)
                {
                    {
                        // Only a code that differs from the previous report counts: OME_BUSY,
                        // OME_BUSY, OME_TERMINATED raises two notices, not three. Up to 9 × 500 ms
                        // is spent waiting for the data handler before OMR_ERROR goes out, and the
                        // monitor stays held meanwhile.
                        int loops = 10;
                        while(async != null && !async.IsCompleted && --loops > 0) //In case Thread execution woke this one, let him do some work.
                            System.Threading.Thread.Sleep(500);
                    }

                    // Each code maps to the matching bitmask flag, which stays in PendingError
                    // until GetLastReceivedError(mask) clears it; a code without a case here still
                    // sends OMR_ERROR but adds no bit.
                    switch (errorCode)
                    {
                        case OnlineModeErrorCode.OME_BUSY: PendingError |= Seldelio.Comm.OnlineModeErrorCodeBitmask.OME_BUSY; break;
                        case OnlineModeErrorCode.OME_INACTIVE_TIMEOUT_ELAPSED: PendingError |= Seldelio.Comm.OnlineModeErrorCodeBitmask.OME_INACTIVE_TIMEOUT_ELAPSED; break;
                        case OnlineModeErrorCode.OME_TERMINATED: PendingError |= Seldelio.Comm.OnlineModeErrorCodeBitmask.OME_TERMINATED; break;
                        case OnlineModeErrorCode.OME_MAXIMUM_SAVETIME_EXPIRED: PendingError |= Seldelio.Comm.OnlineModeErrorCodeBitmask.OME_MAXIMUM_SAVETIME_EXPIRED; break;
                        case OnlineModeErrorCode.OME_MEMORY_OVERFLOWED: PendingError |= Seldelio.Comm.OnlineModeErrorCodeBitmask.OME_MEMORY_OVERFLOWED; break;
                        case OnlineModeErrorCode.OME_INTERVAL_TOO_SMALL: PendingError |= Seldelio.Comm.OnlineModeErrorCodeBitmask.OME_INTERVAL_TOO_SMALL; break;
                        case OnlineModeErrorCode.OME_LANGUAGE_FILE_ERROR: PendingError |= Seldelio.Comm.OnlineModeErrorCodeBitmask.OME_LANGUAGE_FILE_ERROR; break;
                    }

                    m_responseHandler.BeginInvoke(OnlineMeasurementResponse.OMR_ERROR, null, null);
                }
                // Stored even when it is OME_NO_ERROR, so an error that clears and then returns is
                // reported again.
                LastReceivedError = errorCode;
            }
            System.Threading.Monitor.Exit(this);
        }


        #endregion

        #region Language File

        /// <summary>
        /// The file is read before the connection check, so an unreadable file returns
        /// UNKNOWN_ERROR with its message on the status line even when no device is connected. The
        /// text is written as the custom language, then parameter mode is left before reset() is
        /// called.
        /// </summary>
        public override ConnectionStatus SendLanguageFile(string filePath)
        {
            string data = "";
            try
            {
                data = System.IO.File.ReadAllText(filePath);
            }
            catch (Exception ex)
            {
                OnlineStatusMessage(ex.Message + ": " + filePath);
                return ConnectionStatus.UNKNOWN_ERROR;
            }

            if (!IsConnected())
            {
                return ConnectionStatus.CONNECTION_ERROR;
            }

            OnlineStatusMessage(StringLoader.getInstance().LoadString("KEY_SMM_SHORT") + ": " + StringLoader.getInstance().LoadString("KEY_SEND") + " " + filePath);

            ParameterMode xM = null;
            ConnectionStatus status = ConnectionStatus.OK;

            Cursor.Current = Cursors.WaitCursor;
            try
            {
                xM = m_hDevice.enterParameterMode();
                if (xM != null)
                {
                    xM.writeCustomLanguage(data);

                    //For Devices to recognize new language file, a reset is required
                    m_hDevice.exitParameterMode(); //Devices otherwise recognized it not correctly.
                    // Cleared so the cleanup below does not exit parameter mode a second time; if
                    // reset throws, the mode has already been left and CONNECTION_ERROR is
                    // returned.
                    xM = null;

                    OnlineStatusMessage(StringLoader.getInstance().LoadString("KEY_SMM_SHORT") + ": " + StringLoader.getInstance().LoadString("KEY_SEND") + " " + StringLoader.getInstance().LoadString("KEY_RESET"));
                    m_hDevice.reset();
                }
                else
                {
                    // Requested parameter mode not supported by hardware
                    status = ConnectionStatus.CONNECTION_ERROR;
                }
            }
            catch (System.Exception e)
            {
                MessageBox.Show(e.Message, StringLoader.getInstance().LoadString("KEY_APPLICATION_TITLE"));
                status = ConnectionStatus.CONNECTION_ERROR;
            }
            if (xM != null)
            {
                try
                {
                    m_hDevice.exitParameterMode();
                }
                catch (Exception ex)
                {
                }
            }
            Cursor.Current = Cursors.Default;
            return status;
        }
        #endregion Language File


        public string GetLastReceivedError()
        {
            return LastReceivedErrorStr;
        }

        /// <summary>
        /// Tests and clears the pending bits selected by mask: with PendingError = OME_BUSY |
        /// OME_TERMINATED and mask = OME_BUSY it returns true and leaves OME_TERMINATED, and a
        /// second call with the same mask returns false.
        /// </summary>
        public bool GetLastReceivedError(Seldelio.Comm.OnlineModeErrorCodeBitmask mask)
        {
            bool retVal = ((uint)(PendingError & mask) != 0);
            if (retVal)
            {
                PendingError = (PendingError & ~mask);
            }
            return retVal;
        }

        private string LastReceivedErrorStr;
        /// <summary>
        /// Most recent code from smCallbackHandler, compared with each new code to detect changes;
        /// Open resets it to OME_NO_ERROR.
        /// </summary>
        private OnlineModeErrorCode LastReceivedError;
        /// <summary>
        /// Error bits accumulated by smCallbackHandler and not yet cleared by GetLastReceivedError;
        /// Open resets them to zero.
        /// </summary>
        private Seldelio.Comm.OnlineModeErrorCodeBitmask PendingError = 0;
    }
}
