/*
 * Drives a controller of type SMC or SMCompact through the device object in activeDevInfo,
 * switching it between online, parameter and production modes. Open picks the device handle and
 * marks the connection; until it succeeds, the transfer, restart and measurement calls return
 * CONNECTION_ERROR. File transfer and restart calls enter a mode into the shared deviceMode field
 * when it is null, retry a device that is not ready, then exit the mode and clear deviceMode so
 * the next command starts fresh. Online measurement registers OnOnlineData with the device, which
 * forwards data and new error bits to the caller's handlers until SendStopSequence stops the mode.
 * Caught device errors are reported through the returned status and LastReceivedErrorStr.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Seldelio.Comm;
using Seldelio.Comm.Exception;
using SensoWin.Utilities;

namespace SensoWin.Communication
{
    /// <summary>
    /// Class realizes communication with Sensomaster Controller (SMC)
    /// </summary>
    public class SMCConnection : ServiceMasterAbstractConnection
    {
        public SMCConnection()
        {
        }

        ~SMCConnection()
        {
        }

        #region Opening and closing device comminication

        /// <summary>
        /// Open communication with device.
        /// </summary>
        /// <param name="device"></param>
        /// <param name="expectedTransmissionRate"></param>
        /// <returns></returns>
        public override ConnectionStatus Open(DeviceInfo deviceInfo, uint expectedTransmissionRate)
        {
            // The expected transmission rate is not used; the call behaves exactly like
            // Open(deviceInfo).
            return Open(deviceInfo);
        }
        
        /// <summary>
        /// Returns CONNECTION_ERROR without touching the device when a connection is already open
        /// or the type is neither SMC nor SMCompact; otherwise opens the matching device and
        /// returns OK. On failure a DeviceNotReadyException becomes the localized not-ready text,
        /// and any other exception keeps its own message in LastReceivedErrorStr. The catch takes
        /// every Exception, so the wait cursor set below is always restored before returning.
        /// </summary>
        public ConnectionStatus Open(DeviceInfo deviceInfo)
        {
            ConnectionStatus status = ConnectionStatus.CONNECTION_ERROR;
            // SMC and SMCompact devices are accepted.
            if (IsConnected() || (deviceInfo.Device != DeviceInfo.DeviceType.SMC && deviceInfo.Device != DeviceInfo.DeviceType.SMCompact))
            {
                return status;
            }

            Cursor.Current = Cursors.WaitCursor;
            OnlineStatusMessage(StringLoader.getInstance().LoadString("KEY_SMC_SHORT") + ": " + StringLoader.getInstance().LoadString("KEY_COM_OPEN"));
            try
            {
				// The SMCompact and SMC variants come from separate properties of the same
				// DeviceInfo; the chosen one becomes activeDevInfo, which every later device call
				// in this class goes through.
				if (deviceInfo.Device == DeviceInfo.DeviceType.SMCompact)
				{
					activeDevInfo = deviceInfo.SMCompactDeviceInfo;
				}
				else
				{
					activeDevInfo = deviceInfo.SMCDeviceInfo;
				}
                activeDevInfo.device.open();
                // m_isConnected is set only after open() returns, so a throwing open leaves the
                // connection closed and Open can simply be called again.
                m_isConnected = true;
                status = ConnectionStatus.OK;
            }
            catch (Exception e)
            {
                if (e is Seldelio.Comm.Exception.DeviceNotReadyException)
                {
                    LastReceivedErrorStr = StringLoader.getInstance().LoadString("KEY_ERROR_DEVICE_NOT_READY");
                }
                else
                {
                    LastReceivedErrorStr = e.Message;
                }
                status = ConnectionStatus.CONNECTION_ERROR;
            }
            Cursor.Current = Cursors.Default;
            return status;
        }

        #endregion
                
        #region Stop Online Measurement (Receiving data in online mode)

        private OnlineSMCMeasurementDataHandler m_onlineSMCMeasurementDataHandler;
        private OnlineMeasurementResponseHandler m_responseHandler;
        private int m_transmissionRate;
        private DateTime m_lastReceivedFileCmd = DateTime.MinValue;
        private DateTime m_appendFileTimeStamp = DateTime.Now;

        /// <summary>
        /// Callback handed to the device's online mode, called for each delivered sample or error
        /// report. The data handler is started asynchronously first so the error path below can
        /// wait for it. LastReceivedError is only updated while a response handler is registered,
        /// so after SendStopSequence drops the handlers nothing is tracked.
        /// </summary>
        private void OnOnlineData(OnlineData onlineData, OnlineModeErrorCodeBitmask errorCode)
        {
            OnlineStatusMessage(".");
            IAsyncResult async = null;
            if (m_onlineSMCMeasurementDataHandler != null && onlineData != null)
            {
                async = m_onlineSMCMeasurementDataHandler.BeginInvoke(onlineData, null, null);
            }

            if (m_responseHandler != null)
            {
                if (errorCode != OnlineModeErrorCodeBitmask.OME_NO_ERROR)
                {
                    // An inactive-timeout or terminated bit means the device has stopped sending,
                    // so receiving is marked off here even when a stop sequence has already been
                    // sent.
                    if (
                        ((errorCode & OnlineModeErrorCodeBitmask.OME_INACTIVE_TIMEOUT_ELAPSED) == OnlineModeErrorCodeBitmask.OME_INACTIVE_TIMEOUT_ELAPSED) ||
                        ((errorCode & OnlineModeErrorCodeBitmask.OME_TERMINATED) == OnlineModeErrorCodeBitmask.OME_TERMINATED)
                       )
                    {
                        m_isReceiving = false;
                    }

                    // Limit error handling to new errors (which haven't been handled already)
                    if (!m_hasSentStopSeq)
                    {
                        OnlineModeErrorCodeBitmask old = PendingError;
                        // Adds only bits that are set now but were not set in the previous report:
                        // with LastReceivedError = OME_BUSY and errorCode = OME_BUSY |
                        // OME_TERMINATED, the XOR leaves OME_TERMINATED, the AND keeps it, and
                        // only that bit is added. Bits that disappear never remove anything from
                        // PendingError.
                        PendingError |= ((errorCode ^ LastReceivedError) & errorCode); //Telementation gateway need only know about new errors, nor error that disapprear.
                        if (old != PendingError) //Only inform about new errors.
                        {
                            // Waits at most 9 × 500 ms = 4.5 s (the pre-decrement stops at loops =
                            // 1) for the data handler started above, so the data is handled before
                            // the error notice goes out; with no data handler running the wait is
                            // skipped.
                            int loops = 10;
                            while (async != null && !async.IsCompleted && --loops > 0) //In case the thread executing the notification wake this one, let him do some work.
                                System.Threading.Thread.Sleep(500);

                            // OMR_ERROR is sent only when PendingError actually gained a bit, so a
                            // repeated error that is still pending raises no second notice.
                            m_responseHandler.BeginInvoke(OnlineMeasurementResponse.OMR_ERROR, null, null);
                        }                        
                    }
                }
                // Every code is remembered, including OME_NO_ERROR, so a bit that clears and later
                // returns is added to PendingError again.
                LastReceivedError = errorCode;
            }
        }

        #endregion Stop Online Measurement

        #region Online measurement and data reception

        /// <summary>
        /// Starts online measurement.
        /// </summary>
        /// <returns></returns>
        public ConnectionStatus StartOnlineMeasurement(int intervall, int maxSaveTime, OnlineSMCMeasurementDataHandler onlineSMCMeasurementDataHandler, OnlineMeasurementResponseHandler responseHandler)
        {
            // Requires an open connection. The interval is taken as milliseconds, so 20 gives a 20
            // ms TimeSpan. Both handlers are stored before the mode starts so OnOnlineData can
            // reach them from its very first call.
            ConnectionStatus status = ConnectionStatus.CONNECTION_ERROR;
            if (!IsConnected())
            {
                return status;
            }

            m_responseHandler = responseHandler;
            m_onlineSMCMeasurementDataHandler = onlineSMCMeasurementDataHandler;

            {
                // Error state from an earlier run is cleared under the monitor on this, so the
                // first report of this run is compared against OME_NO_ERROR and any error in it
                // counts as new.
                lock (this)
                {
                    LastReceivedErrorStr = null;
                    LastReceivedError = OnlineModeErrorCodeBitmask.OME_NO_ERROR;
                    PendingError = OnlineModeErrorCodeBitmask.OME_NO_ERROR;
                }
            }

            // Up to four attempts: each DeviceNotReadyException counts down 4→3→2→1 with a
            // one-second pause, and the fourth failure counts down to 0, stores the not-ready text
            // and ends the loop after three pauses in all. Any other exception ends the loop at
            // once, and success sets retryCount to 0 to leave it.
            int retryCount = 4;
            while (retryCount > 0)
            {
                try
                {
                    // The online mode object is kept in deviceMode; SendStopSequence later casts
                    // it back to IOnlineMode to stop measuring.
                    deviceMode = activeDevInfo.device.enterMode(DeviceMode.DEVICE_ONLINE_MODE);
                    ((IOnlineMode)deviceMode).start(new TimeSpan(0, 0, 0, 0, intervall), new OnlineModeDataDelegate(OnOnlineData));
                    // m_isReceiving is set only after start succeeded; OnOnlineData clears it
                    // again when the device reports a timeout or termination.
                    m_isReceiving = true;
                    status = ConnectionStatus.OK;
                    retryCount = 0;
                    OnlineStatusMessage(StringLoader.getInstance().LoadString("KEY_SMC_SHORT") + ": " + StringLoader.getInstance().LoadString("KEY_ONLINE_RECEIVE"));
                }
                catch (Exception e)
                {
                    if (e is Seldelio.Comm.Exception.DeviceNotReadyException)
                    {
                        if (--retryCount > 0)
                        {
                            System.Threading.Thread.Sleep(1000);
                        }
                        else
                        {
                            LastReceivedErrorStr = StringLoader.getInstance().LoadString("KEY_ERROR_DEVICE_NOT_READY");
                        }
                    }
                    else
                    {
                        LastReceivedErrorStr = e.Message;
                        retryCount = 0;
                    }
                    status = ConnectionStatus.CONNECTION_ERROR;
                }
            }

            return status;
        }

        private int CalculateUpdateCountXX(int updateFreq)
        {
            if (m_transmissionRate >= updateFreq)
            {
                return 1;
            }
            return updateFreq / m_transmissionRate;
        }

        #endregion

        #region Language File

        /// <summary>
        /// File.ReadAllText is outside any try, so a missing or unreadable file throws to the
        /// caller instead of returning a status. The text is written as Language/Language.xml, and
        /// the device restart is skipped when that write did not return OK.
        /// </summary>
        public override ConnectionStatus SendLanguageFile(string filePath)
        {
            string data = File.ReadAllText(filePath);
            ConnectionStatus status = SendFile("Language/Language.xml", data);
            if (status == ConnectionStatus.OK)
            {
                status = ReInitApp();
            }
            return status;
        }

        #endregion Language File

        #region Sending files
        /// <summary>
        /// Sends data to device.
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public ConnectionStatus SendFile(string filename, string data)
        {
            // Writes the text as an XML file in parameter mode, with the same four-attempt retry
            // on a device that is not ready as StartOnlineMeasurement, then leaves the mode again
            // whatever the outcome.
            if (!IsConnected())
            {
                return ConnectionStatus.CONNECTION_ERROR;
            }

            ConnectionStatus status = ConnectionStatus.OK;

            OnlineStatusMessage(StringLoader.getInstance().LoadString("KEY_SMC_SHORT") + ": "+ StringLoader.getInstance().LoadString("KEY_SEND") + " " + filename);

            int retryCount = 4;
            while (retryCount > 0)
            {
                try
                {
                    //because of piling up timeout error from SMC it is better to begin
                    // and end Parameter mode with every new command again
                    if (deviceMode == null)
                    {
                        // A deviceMode left from an earlier call is reused as it is, so it must
                        // already be a parameter mode; any other mode fails the cast below, which
                        // ends the loop through the non-retry branch with CONNECTION_ERROR.
                        deviceMode = activeDevInfo.device.enterMode(DeviceMode.DEVICE_PARAMETER_MODE);
                    }
                    ((IParameterMode)deviceMode).writeXMLFile(filename, data);
                    status = ConnectionStatus.OK;
                    retryCount = 0;
                }
                catch (Exception e)
                {
                    if (e is Seldelio.Comm.Exception.DeviceNotReadyException)
                    {
                        if (--retryCount > 0)
                        {
                            System.Threading.Thread.Sleep(1000);
                        }
                        else
                        {
                            LastReceivedErrorStr = StringLoader.getInstance().LoadString("KEY_ERROR_DEVICE_NOT_READY");
                        }
                    }
                    else
                    {
                        LastReceivedErrorStr = e.Message;
                        retryCount = 0;
                    }
                    status = ConnectionStatus.CONNECTION_ERROR;
                }
            }

            try
            {
                //because of piling up timeout error from SMC it is better to begin
                // and end Parameter mode with every new command again
                if (deviceMode != null)
                {
                    activeDevInfo.device.exitMode();                    
                }
            }
            catch (Exception ex)
            {
            }
            // Cleared even when exitMode threw, so the next command always enters its own mode
            // rather than reusing a stale one.
            deviceMode = null;

            return status;
        }
        #endregion

        #region Reinit Device
        /// <summary>
        /// Restarts the device application from production mode. After a successful restart
        /// deviceMode is cleared at once, so the exit block below is skipped; after a failure the
        /// entered mode is exited there. Unlike the file calls, a device that is not ready is not
        /// retried.
        /// </summary>
        public ConnectionStatus ReInitApp()
        {
            if (!IsConnected())
            {
                return ConnectionStatus.CONNECTION_ERROR;
            }

            ConnectionStatus status = ConnectionStatus.OK;

            OnlineStatusMessage(StringLoader.getInstance().LoadString("KEY_SMC_SHORT") + ": " + StringLoader.getInstance().LoadString("KEY_SEND") + " " + StringLoader.getInstance().LoadString("KEY_RESET"));

            try
            {
                if (deviceMode == null)
                {
                    deviceMode = activeDevInfo.device.enterMode(DeviceMode.DEVICE_PRODUCTION_MODE);
                }
                ((IProductionMode)deviceMode).restart();
                deviceMode = null;
            }
            catch (Exception e)
            {
                if (e is Seldelio.Comm.Exception.DeviceNotReadyException)
                {
                    LastReceivedErrorStr = StringLoader.getInstance().LoadString("KEY_ERROR_DEVICE_NOT_READY");
                }
                else
                {
                    LastReceivedErrorStr = e.Message;
                }
                status = ConnectionStatus.CONNECTION_ERROR;
            }

            try
            {
                //because of piling up timeout error from SMC it is better to begin
                // and end Parameter mode with every new command again
                if (deviceMode != null)
                {
                    activeDevInfo.device.exitMode();
                }
            }
            catch (Exception ex)
            {
            }
            deviceMode = null;

            return status;
        }
        #endregion

        #region Receiving files

        /// <summary>
        /// Reads a file as raw bytes in parameter mode; data stays an empty array unless the read
        /// succeeds. Retries like SendFile, except that a DirectoryNotFoundException exits the mode
        /// at once, ends the loop and returns CONNECTION_ERROR without setting
        /// LastReceivedErrorStr. The wait cursor is shown for the whole transfer.
        /// </summary>
        public ConnectionStatus ReceiveCborFile(string filename, out byte[] data)
        {
            data = new byte[0];
            if (!IsConnected())
            {
                return ConnectionStatus.CONNECTION_ERROR;
            }

            ConnectionStatus status = ConnectionStatus.OK;

            OnlineStatusMessage(StringLoader.getInstance().LoadString("KEY_SMC_SHORT") + ": " + StringLoader.getInstance().LoadString("KEY_RECEIVE") + " " + filename);

            Cursor.Current = Cursors.WaitCursor;
            int retryCount = 4;
            while (retryCount > 0)
            {
                try
                {
                    //because of piling up timeout error from SMC it is better to begin
                    // and end Parameter mode with every new command again
                    if (deviceMode == null)
                    {
                        deviceMode = activeDevInfo.device.enterMode(DeviceMode.DEVICE_PARAMETER_MODE);
                    }
                    data = ((IParameterMode)deviceMode).readCborFile(filename);
                    status = ConnectionStatus.OK;
                    retryCount = 0;
                }
                catch (Exception e)
                {
                    if (e is System.IO.DirectoryNotFoundException)
                    {
                        //Possible on "Operator: *"
                        activeDevInfo.device.exitMode();
                        // Cleared right after exitMode so the cleanup block below does not try to
                        // exit the mode a second time.
                        deviceMode = null;
                        retryCount = 0;
                    }
                    else if (e is Seldelio.Comm.Exception.DeviceNotReadyException)
                    {
                        if (--retryCount > 0)
                        {
                            System.Threading.Thread.Sleep(1000);
                        }
                        else
                        {
                            LastReceivedErrorStr = StringLoader.getInstance().LoadString("KEY_ERROR_DEVICE_NOT_READY");
                        }
                    }
                    else
                    {
                        LastReceivedErrorStr = e.Message;
                        retryCount = 0;
                    }
                    status = ConnectionStatus.CONNECTION_ERROR;
                }
            }

            try
            {
                //because of piling up timeout error from SMC it is better to begin
                // and end Parameter mode with every new command again
                if (deviceMode != null)
                {
                    activeDevInfo.device.exitMode();
                }
            }
            catch (Exception ex)
            {
            }
            deviceMode = null;
            Cursor.Current = Cursors.Default;
            return status;
        }

        /// <summary>
        /// Text counterpart of ReceiveCborFile using readXMLFile: data stays "" on any failure, and
        /// a missing directory ends the call the same way, without an error text.
        /// </summary>
        public ConnectionStatus ReceiveFile(string filename, out string data)
        {
            data = "";
            if (!IsConnected())
            {
                return ConnectionStatus.CONNECTION_ERROR;
            }

            ConnectionStatus status = ConnectionStatus.OK;

            OnlineStatusMessage(StringLoader.getInstance().LoadString("KEY_SMC_SHORT") + ": " + StringLoader.getInstance().LoadString("KEY_RECEIVE")+ " " + filename);

            Cursor.Current = Cursors.WaitCursor;
            int retryCount = 4;
            while (retryCount > 0)
            {
                try
                {
                    //because of piling up timeout error from SMC it is better to begin
                    // and end Parameter mode with every new command again
                    if (deviceMode == null)
                    {
                        deviceMode = activeDevInfo.device.enterMode(DeviceMode.DEVICE_PARAMETER_MODE);
                    }
                    data = ((IParameterMode)deviceMode).readXMLFile(filename);
                    status = ConnectionStatus.OK;
                    retryCount = 0;
                }
                catch (Exception e)
                {
                    if (e is System.IO.DirectoryNotFoundException)
                    {
                        //Possible on "Operator: *"
                        activeDevInfo.device.exitMode();
                        deviceMode = null;
                        retryCount = 0;
                    }
                    else if (e is Seldelio.Comm.Exception.DeviceNotReadyException)
                    {
                        if (--retryCount > 0)
                        {
                            System.Threading.Thread.Sleep(1000);
                        }
                        else
                        {
                            LastReceivedErrorStr = StringLoader.getInstance().LoadString("KEY_ERROR_DEVICE_NOT_READY");
                        }
                    }
                    else
                    {
                        LastReceivedErrorStr = e.Message;
                        retryCount = 0;
                    }
                    status = ConnectionStatus.CONNECTION_ERROR;
                }
            }

            try
            {
                //because of piling up timeout error from SMC it is better to begin
                // and end Parameter mode with every new command again
                if (deviceMode != null)
                {
                    activeDevInfo.device.exitMode();
                }
            }
            catch (Exception ex)
            {
            }
            deviceMode = null;
            Cursor.Current = Cursors.Default;
            return status;
        }
        #endregion

        #region Closing device(For online measurement and data reception)

        /// <summary>
        /// Closes device.
        /// </summary>
        public override void Close()
        {
            if (IsConnected())
            {
                m_isConnected = false;
                OnlineStatusMessage(StringLoader.getInstance().LoadString("KEY_SMC_SHORT") + ": " + StringLoader.getInstance().LoadString("KEY_COM_CLOSE"));
                if (IsReceiving())
                {
                    Stop();
                }                
                // activeDevInfo is cleared only when close() succeeds; a close error is shown in a
                // message box and the device info is kept.
                try
                {
                    activeDevInfo.device.close();
                    activeDevInfo = null;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, StringLoader.getInstance().LoadString("KEY_APPLICATION_TITLE"));
                }
            }
            // The status line is cleared whether or not a connection was open.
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
            // m_hasSentStopSeq makes the stop one-shot: once set, repeated calls return here and
            // OnOnlineData no longer raises new errors.
            if (m_hasSentStopSeq)
            {
                return;
            }
            
            if (IsReceiving())
            {
                // Set before stop() is called, so a call made while stopping returns early instead
                // of stopping twice.
                m_hasSentStopSeq = true;
                try
                {
                    PendingError = OnlineModeErrorCodeBitmask.OME_NO_ERROR; //API automaticly followup the stop-command if needed, no need to wait for further error messages.

                    if (deviceMode != null) //Pending error from start command will cause stop command to throw "not started" exception.
                    {
                        ((IOnlineMode)deviceMode).stop();
                        deviceMode = null;

                        if (m_responseHandler != null)
                        {
                            // After OMR_COMPLETE both handlers are dropped, so later OnOnlineData
                            // calls forward neither data nor errors. When deviceMode is null
                            // nothing is stopped and no response is sent.
                            m_responseHandler.BeginInvoke(OnlineMeasurementResponse.OMR_COMPLETE, null, null);
                            m_onlineSMCMeasurementDataHandler = null;
                            m_responseHandler = null;
                        }
                    }
                }
                catch (Exception e)
                {
                    // On a failing stop the handlers stay registered and deviceMode is kept; the
                    // caller receives OMR_ERROR instead of OMR_COMPLETE.
                    if (m_responseHandler != null)
                    {
                        m_responseHandler.BeginInvoke(OnlineMeasurementResponse.OMR_ERROR, null, null);
                    }
                }
            }
        }

        #endregion
    }
}
