/*
 * Connects to a device of type SMP through its Seldelio.Comm device object, runs an online
 * measurement that streams XML to callbacks, and reads or writes XML files and directory listings
 * on the device. File operations enter a device mode when deviceMode is null, use it, then exit it
 * and set deviceMode back to null, so each call starts without a held mode. Most operations try up
 * to four times when the device reports it is not ready, sleeping one second between tries.
 * Failures come back as ConnectionStatus values, and the message is kept for GetLastReceivedError.
 * During a measurement, OnOnlineData collects newly raised error bits in PendingError until a
 * caller consumes them through the mask overload of GetLastReceivedError.
 */
using System;
using Seldelio.Comm;
using System.Windows.Forms;
using SensoWin.Utilities;
using System.Threading;
using System.IO;
using Seldelio.Comm.Exception;

namespace SensoWin.Communication
{
    public class SMPConnection : Connection
    {
        #region members
        private DateTime m_lastReceivedFileCmd = DateTime.MinValue;
        private DateTime m_appendFileTimeStamp = DateTime.Now;
        /// <summary>
        /// Device description taken in Open; Close clears it only after the device closes without
        /// throwing.
        /// </summary>
        private SMPDeviceInfo activeDevInfo;
        /// <summary>
        /// Mode object currently entered on the device, or null when no mode is held; file
        /// operations and SendStopSequence check it before entering or leaving a mode.
        /// </summary>
        private IDeviceMode deviceMode;
        private OnlineSMPMeasurementDataHandler m_onlineSMPMeasurementDataHandler;
        private string LastReceivedErrorStr;
        /// <summary>
        /// Full error code from the most recent online callback, kept so the next callback can tell
        /// which bits are new.
        /// </summary>
        private OnlineModeErrorCodeBitmask LastReceivedError;
        /// <summary>
        /// Error bits raised during the measurement that no caller has consumed yet.
        /// </summary>
        private OnlineModeErrorCodeBitmask PendingError;
        private OnlineMeasurementResponseHandler m_responseHandler; 
        private int m_transmissionRate;
        #endregion

        #region Constructor and Destructor
        public SMPConnection()
        {
        }

        ~SMPConnection()
        {
        }
        #endregion

        #region methods
        /// <summary>
        /// Holds the message of the last failure from Open, a file operation or
        /// StartOnlineMeasurement, which sets it to null before its first attempt.
        /// </summary>
        public String GetLastReceivedError()
        {
            return this.LastReceivedErrorStr;
        }

        /// <summary>
        /// Reports whether any bit of mask is pending and clears only those bits, so each raised
        /// error is returned once. Example: PendingError is A|B and mask is A, so the result is
        /// true and B stays pending; a second call with A returns false.
        /// </summary>
        public Boolean GetLastReceivedError(OnlineModeErrorCodeBitmask mask)
        {
            Boolean retVal = (PendingError & mask) != 0;
            if (retVal)
                PendingError &= ~mask;
            return retVal;
        }

        /// <summary>
        /// The expected transmission rate is not used; opening goes through the single-argument
        /// overload.
        /// </summary>
        public override ConnectionStatus Open(DeviceInfo deviceInfo, uint expectedTransmissionRate)
        {
            return Open(deviceInfo);
        }

        public ConnectionStatus Open(DeviceInfo deviceInfo)
        {
            ConnectionStatus retVal = ConnectionStatus.CONNECTION_ERROR;
            // Fails without touching the device if a connection is already open or the info names
            // another device type; LastReceivedErrorStr is left unchanged in that case.
            if (IsConnected() || (deviceInfo.Device != DeviceInfo.DeviceType.SMP))
                return retVal;

            // Both outcomes reach the cursor reset below, because every exception from opening is
            // caught.
            Cursor.Current = Cursors.WaitCursor;
            Connection.OnlineStatusMessage(StringLoader.getInstance().LoadString("KEY_SMP_SHORT") + ": " + StringLoader.getInstance().LoadString("KEY_COM_OPEN"));
            try
            {
                activeDevInfo = deviceInfo.SMPDeviceInfo;
                activeDevInfo.device.open();
                m_isConnected = true;
                retVal = ConnectionStatus.OK;
            }
            catch (Exception ex)
            {
                // A not-ready device gets a localized message; any other failure keeps the
                // exception text.
                if (ex is DeviceNotReadyException)
                    LastReceivedErrorStr = StringLoader.getInstance().LoadString("KEY_ERROR_DEVICE_NOT_READY");
                else
                    LastReceivedErrorStr = ex.Message;
                retVal = ConnectionStatus.CONNECTION_ERROR;
            }
            Cursor.Current = Cursors.Default;
            return retVal;
        }

        /// <summary>
        /// Callback given to IOnlineMode.start in StartOnlineMeasurement. It passes the XML to the
        /// data handler asynchronously, then turns error codes into an OMR_ERROR response to the
        /// response handler.
        /// </summary>
        private void OnOnlineData(string xml,OnlineModeErrorCodeBitmask errorCode)
        {
            Connection.OnlineStatusMessage(".");
            IAsyncResult handlerRes = null;
            if (this.m_onlineSMPMeasurementDataHandler != null && xml != null)
            {
                handlerRes = this.m_onlineSMPMeasurementDataHandler.BeginInvoke(xml, null, null);
            }
            if (this.m_responseHandler != null)
            {
                if (errorCode != OnlineModeErrorCodeBitmask.EMPTY_ERROR)
                {

                    // An output buffer overflow or a sensor error marks the connection as no
                    // longer receiving.
                    if((errorCode & OnlineModeErrorCodeBitmask.OUT_BUFFER_OVERFLOW_ERROR)==OnlineModeErrorCodeBitmask.OUT_BUFFER_OVERFLOW_ERROR||
                       (errorCode & OnlineModeErrorCodeBitmask.SENSOR_ERROR)==OnlineModeErrorCodeBitmask.SENSOR_ERROR)
                        this.m_isReceiving = false;
                    // After the stop sequence has been sent, new error bits are neither stored as
                    // pending nor reported.
                    if (!this.m_hasSentStopSeq)
                    {
                        OnlineModeErrorCodeBitmask tmpError = this.PendingError;
                        // (errorCode ^ LastReceivedError) & errorCode keeps the bits set now that
                        // were clear in the previous callback. Example: previous A, current A|B
                        // gives B, so an error that stays raised is added once and not on every
                        // callback.
                        this.PendingError = this.PendingError | ((errorCode ^ this.LastReceivedError) & errorCode);
                        // The response handler is notified only when a new bit was actually added
                        // to PendingError.
                        if (tmpError != this.PendingError)
                        {
                            // With cnt starting at 10, this sleeps at most nine times for half a
                            // second each, giving the data handler about 4.5 seconds to finish
                            // before the error response goes out.
                            int cnt = 10;
                            while ((handlerRes != null && !handlerRes.IsCompleted) && --cnt > 0)
                            {
                                Thread.Sleep(500);
                            }
                            this.m_responseHandler.BeginInvoke(OnlineMeasurementResponse.OMR_ERROR, null, null);
                        }
                    }
                }
                // Stored even when the code is empty, so an error that clears and comes back
                // counts as new again.
                this.LastReceivedError = errorCode;
            }
        }

        /// <summary>
        /// Sets the handlers, resets the error state and starts online mode; intervall is used as
        /// milliseconds.
        /// </summary>
        public ConnectionStatus StartOnlineMeasurement(int intervall, int maxSaveTime, OnlineSMPMeasurementDataHandler onlineSMPMeasurementDataHandler, OnlineMeasurementResponseHandler responseHandler)
        {
            ConnectionStatus retVal = ConnectionStatus.CONNECTION_ERROR;
            if (!IsConnected())
                return retVal;
            // Odd intervals above 2 are rounded down to the next even value: 7 becomes 6 and 3
            // becomes 2, while 1 and 2 stay as they are.
            while (intervall > 2 && (intervall % 2 != 0))
                intervall--;
            this.m_responseHandler = responseHandler;
            this.m_onlineSMPMeasurementDataHandler = onlineSMPMeasurementDataHandler;
            // The error state is reset while holding the lock on this connection.
            Monitor.Enter(this);
            this.LastReceivedErrorStr = null;
            this.LastReceivedError = OnlineModeErrorCodeBitmask.EMPTY_ERROR;
            this.PendingError = OnlineModeErrorCodeBitmask.EMPTY_ERROR;
            Monitor.Exit(this);


            // Up to four attempts: each not-ready failure sleeps one second before the next try,
            // and any other exception ends the loop at once.
            int repCount = 4;
            while (repCount > 0)
            {
                try
                {
                    // The entered online mode is kept in deviceMode so SendStopSequence can stop
                    // and exit it later.
                    this.deviceMode = this.activeDevInfo.device.enterMode(DeviceMode.ONLINE_MODE);
                    ((IOnlineMode)this.deviceMode).start(new TimeSpan(0, 0, 0, 0, intervall), new OnlineModeDelegate(this.OnOnlineData));
                    this.m_isReceiving = true;
                    retVal = ConnectionStatus.OK;
                    repCount = 0;
                    Connection.OnlineStatusMessage(StringLoader.getInstance().LoadString("KEY_SMP_SHORT") + ": " + StringLoader.getInstance().LoadString("KEY_ONLINE_RECEIVE"));
                }
                catch (Exception ex)
                {
                    if (ex is DeviceNotReadyException)
                    {
                        if (--repCount > 0)
                            Thread.Sleep(1000);
                        else
                            this.LastReceivedErrorStr = StringLoader.getInstance().LoadString("KEY_ERROR_DEVICE_NOT_READY");
                    }
                    else
                    {
                        this.LastReceivedErrorStr = ex.Message;
                        repCount = 0;
                    }
                    retVal = ConnectionStatus.CONNECTION_ERROR;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Returns how many update steps fit in one transmission step, using integer division: a
        /// rate of 10 and an updateFreq of 25 give 2, and a rate at or above updateFreq gives 1.
        /// </summary>
        private int CalculateUpdateCountXX(int updateFreq)
        {
            if (m_transmissionRate >= updateFreq)
                return 1;
            return updateFreq / m_transmissionRate;
        }

        /// <summary>
        /// Writes the whole file text to the device as Language/Language.xml and restarts the
        /// device application only if the write succeeded.
        /// </summary>
        public override ConnectionStatus SendLanguageFile(String filePath)
        {
            String lang = File.ReadAllText(filePath);
            ConnectionStatus retVal = this.SendFile("Language/Language.xml", lang);
            if (retVal == ConnectionStatus.OK)
                retVal = this.ReInitApp();
            return retVal;
        }

        public ConnectionStatus ReceiveFileList(String dir_key, out String[] filesList)
        {
            // Callers get an empty array rather than null on the not-connected path and when
            // reading the directory fails.
            filesList = new string[] { };
            if (!IsConnected())
            {
                return ConnectionStatus.CONNECTION_ERROR;
            }
            ConnectionStatus retVal = ConnectionStatus.OK;
            FileListProvider flp;
            int repCount = 4;
            while (repCount > 0)
            {
                try
                {
                    // An already entered mode is reused; otherwise parameter mode is entered for
                    // this call.
                    if (this.deviceMode == null)
                        this.deviceMode = this.activeDevInfo.device.enterMode(DeviceMode.PARAMETER_MODE);
                    flp = ((IParameterMode)this.deviceMode).readDirectory(dir_key);

                    filesList = new string[flp.getFileList().Count];
                    for (int i = 0; i < flp.getFileList().Count; i++)
                    {
                        filesList[i] = ((ParameterFileMetaData)flp.getFileList()[i]).name;
                    }

                    repCount = 0;
                }
                catch (Exception ex)
                {
                    // A missing directory ends the retries but keeps the status OK, so it looks
                    // the same as an empty directory.
                    if (ex is System.IO.DirectoryNotFoundException)
                    {
                        repCount = 0;
                    }
                    else if (ex is DeviceNotReadyException)
                    {
                        if (--repCount > 0)
                            Thread.Sleep(1000);
                        else
                        {
                            LastReceivedErrorStr = StringLoader.getInstance().LoadString("KEY_ERROR_DEVICE_NOT_READY");
                            retVal = ConnectionStatus.CONNECTION_ERROR;
                        }
                    }
                    else
                    {
                        this.LastReceivedErrorStr = ex.Message;
                        retVal = ConnectionStatus.CONNECTION_ERROR;
                        repCount = 0;
                    }
                }
            }
            // Leaves the mode if one is still held, ignoring errors from exitMode, so the next
            // operation enters a fresh mode.
            try
            {
                if (this.deviceMode != null)
                    activeDevInfo.device.exitMode();
            }
            catch (Exception)
            { }
            this.deviceMode = null;
            return retVal;
        }

        public ConnectionStatus SendFile(String filename, String data)
        {
            if (!IsConnected())
            {
                return ConnectionStatus.CONNECTION_ERROR;
            }

            ConnectionStatus retVal = ConnectionStatus.OK;
            Connection.OnlineStatusMessage(StringLoader.getInstance().LoadString("KEY_SMP_SHORT") + ": " + StringLoader.getInstance().LoadString("KEY_SEND") + " " + filename);
            // Four attempts in total; only not-ready failures are retried.
            int repCount = 4;
            while (repCount > 0)
            {
                try
                {
                    if (this.deviceMode == null)
                    {
                        this.deviceMode = this.activeDevInfo.device.enterMode(DeviceMode.PARAMETER_MODE);
                    }
                    ((IParameterMode)this.deviceMode).writeXMLFile(filename, data);
                    retVal = ConnectionStatus.OK;
                    repCount = 0;
                }
                catch (Exception ex)
                {
                    if (ex is DeviceNotReadyException)
                    {
                        if (--repCount > 0)
                            Thread.Sleep(1000);
                        else
                            LastReceivedErrorStr = StringLoader.getInstance().LoadString("KEY_ERROR_DEVICE_NOT_READY");
                    }
                    else
                    {
                        this.LastReceivedErrorStr = ex.Message;
                        repCount = 0;
                    }
                    // The status becomes an error after every failed attempt. A retry that then
                    // succeeds sets it back to OK.
                    retVal = ConnectionStatus.CONNECTION_ERROR;
                }
            }
            // The mode is always released, whether or not the write succeeded.
            try
            {
                if (this.deviceMode != null)
                    activeDevInfo.device.exitMode();
            }
            catch (Exception)
            { }
            this.deviceMode = null;
            return retVal;
        }


        /// <summary>
        /// Makes a single attempt with no retry, entering production mode if no mode is held.
        /// </summary>
        public ConnectionStatus ReInitApp()
        {
            if (!IsConnected())
            {
                return ConnectionStatus.CONNECTION_ERROR;
            }

            ConnectionStatus retVal = ConnectionStatus.OK;
            Connection.OnlineStatusMessage(StringLoader.getInstance().LoadString("KEY_SMP_SHORT") + ": " + StringLoader.getInstance().LoadString("KEY_SEND") + " " + StringLoader.getInstance().LoadString("KEY_RESET"));
            try
            {
                if (this.deviceMode == null)
                {
                    this.deviceMode = this.activeDevInfo.device.enterMode(DeviceMode.PRODUCTION_MODE);
                }
                ((IProductionMode)this.deviceMode).restart();
                // Cleared after a successful restart, so the exitMode step below is skipped in
                // that case.
                this.deviceMode = null;
            }
            catch (Exception ex)
            {
                if (ex is DeviceNotReadyException)
                    LastReceivedErrorStr = StringLoader.getInstance().LoadString("KEY_ERROR_DEVICE_NOT_READY");
                else
                    LastReceivedErrorStr = ex.Message;
                retVal = ConnectionStatus.CONNECTION_ERROR;
            }
            try
            {
                // Exits the mode only when the restart did not complete.
                if (this.deviceMode != null)
                    activeDevInfo.device.exitMode();
            }
            catch (Exception)
            { }
            this.deviceMode = null;
            return retVal;
        }

        public ConnectionStatus ReceiveFile(String filename, out String data)
        {
            // Data is an empty string on every failure path.
            data = "";
            if (!IsConnected())
            {
                return ConnectionStatus.CONNECTION_ERROR;
            }

            ConnectionStatus retVal = ConnectionStatus.OK;
            Connection.OnlineStatusMessage(StringLoader.getInstance().LoadString("KEY_SMP_SHORT") + ": " + StringLoader.getInstance().LoadString("KEY_RECEIVE") + " " + filename);
            Cursor.Current = Cursors.WaitCursor;
            int repCount = 4;
            while (repCount > 0)
            {
                try
                {
                    if (this.deviceMode == null)
                    {
                        this.deviceMode = this.activeDevInfo.device.enterMode(DeviceMode.PARAMETER_MODE);
                    }
                    data = ((IParameterMode)this.deviceMode).readXMLFile(filename);
                    retVal = ConnectionStatus.OK;
                    repCount = 0;
                }
                catch (Exception ex)
                {
                    // Unlike ReceiveFileList, a missing file or directory counts as an error here;
                    // the mode is left at once and the retries stop.
                    if (ex is System.IO.DirectoryNotFoundException)
                    {
                        activeDevInfo.device.exitMode();
                        this.deviceMode = null;
                        repCount = 0;
                    }
                    else if (ex is DeviceNotReadyException)
                    {
                        if (--repCount > 0)
                            Thread.Sleep(1000);
                        else
                            this.LastReceivedErrorStr = StringLoader.getInstance().LoadString("KEY_ERROR_DEVICE_NOT_READY");
                    }
                    else
                    {
                        this.LastReceivedErrorStr = ex.Message;
                        repCount = 0;
                    }
                    retVal = ConnectionStatus.CONNECTION_ERROR;
                }
            }
            // Releases any mode still held, then restores the normal cursor set at the start.
            try
            {
                if (this.deviceMode != null)
                    activeDevInfo.device.exitMode();
            }
            catch (Exception)
            { }
            this.deviceMode = null;
            Cursor.Current = Cursors.Default;
            return retVal;
        }


        public override void Close()
        {
            if (IsConnected())
            {
                // The flag is cleared before the device closes, so the connection counts as closed
                // even if closing throws.
                m_isConnected = false;
                Connection.OnlineStatusMessage(StringLoader.getInstance().LoadString("KEY_SMP_SHORT") + ": " + StringLoader.getInstance().LoadString("KEY_COM_CLOSE"));

                // A running measurement is stopped before the device is closed.
                if (IsReceiving())
                    Stop();

                try
                {
                    activeDevInfo.device.close();
                    activeDevInfo = null;
                }
                catch (Exception ex)
                {
                    // A failure to close is shown in a message box instead of being returned, and
                    // activeDevInfo keeps its value.
                    MessageBox.Show(ex.Message, StringLoader.getInstance().LoadString("KEY_APPLICATION_TITLE"));
                }
            }

            Connection.OnlineStatusMessage("");	// Erase online status message on close.
        }

        public override void SendStopSequence()
        {
            // The stop sequence runs at most once; OnOnlineData also checks this flag to stop
            // raising new errors.
            if (this.m_hasSentStopSeq)
                return;

            if (IsReceiving())
            {
                this.m_hasSentStopSeq = true;
                try
                {
                    // Pending errors are dropped so nothing raised before the stop is reported
                    // after it.
                    this.PendingError = OnlineModeErrorCodeBitmask.EMPTY_ERROR;
                    if (this.deviceMode != null)
                    {
                        ((IOnlineMode)this.deviceMode).stop();
                        // deviceMode is cleared before exitMode, so the other operations enter a
                        // fresh mode even if exitMode throws.
                        this.deviceMode = null;
                        activeDevInfo.device.exitMode();
                        if (this.m_responseHandler != null)
                        {
                            // Completion is reported, then both handlers are dropped, so later
                            // callbacks no longer forward data or responses.
                            this.m_responseHandler.BeginInvoke(OnlineMeasurementResponse.OMR_COMPLETE, null, null);
                            this.m_onlineSMPMeasurementDataHandler = null;
                            this.m_responseHandler = null;
                        }
                    }
                }
                catch (Exception)
                {
                    // If stopping fails, the handlers are kept and receive an error response
                    // instead of completion.
                    if (this.m_responseHandler != null)
                        this.m_responseHandler.BeginInvoke(OnlineMeasurementResponse.OMR_ERROR, null, null);
                }
            }
        }
        #endregion
    }
}
