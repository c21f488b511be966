/*
 * Drives an SMCompact device through the Seldelio.Comm layer. Open opens the device and pushes the
 * date and time once per instance. Each later call enters a device mode, or reuses the one already
 * held in the inherited deviceMode field, does one job and then leaves the mode again.
 * StartOnlineMeasurement is the exception: it keeps online mode until SendStopSequence stops it.
 * While measuring, OnOnlineData passes each sample and any newly raised error bits to the
 * delegates registered at start.
 */
using System;
using SensoWin.Utilities;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using Seldelio.Comm;
using Seldelio.Comm.Exception;

namespace SensoWin.Communication
{
    // Specialized connection class for the SMCompact device.
	public class SMCompactConnection : ServiceMasterAbstractConnection
	{
        /// <summary>
        /// Delegate that receives each non-null online sample; it is set by StartOnlineMeasurement
        /// and cleared when a stop completes.
        /// </summary>
        OnlineSMCompactMeasurementDataHandler m_onlineSMCompactMeasurementDataHandler;
		/// <summary>
		/// Set after the first SendDateTime in Open that throws nothing. Reopening the same
		/// instance then skips the clock push, even if that first push returned CONNECTION_ERROR.
		/// </summary>
		bool dateTimeAlreadySent = false;
        /// <summary>
        /// Receives OMR_ERROR from OnOnlineData and OMR_COMPLETE or OMR_ERROR from
        /// SendStopSequence. While it is null, OnOnlineData neither raises errors nor updates
        /// LastReceivedError.
        /// </summary>
        OnlineMeasurementResponseHandler m_responseHandler;
        int m_transmissionRate;
        System.DateTime m_lastReceivedFileCmd = System.DateTime.MinValue;
        System.DateTime m_appendFileTimeStamp = System.DateTime.Now;

        // constructor
		public SMCompactConnection()
		{
		}

        // destructor
		~SMCompactConnection()
		{
		}
		/// <summary>
        /// Returns the last error that occured.
        /// </summary>
        /// <returns>Returns the error string.</returns>
        public string GetLastReceivedError()
        {
            return LastReceivedErrorStr;
        }

		/// <summary>
		/// Test-and-clear: returns true if any bit of mask is pending and removes just those bits.
		/// With pending A|B and mask A, it returns true and leaves B pending; asking for A again
		/// returns false.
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
		/// Opens a connection to an SMCompact device.
		/// </summary>
		/// <param name="deviceInfo">DeviceInfo of the SMCompact device.</param>
		/// <param name="expectedTransmissionRate">Hz value of the expected transmission rate from the SMCompact device while measuring.</param>
		/// <returns>Returns the status of this operation.</returns>
		public override ConnectionStatus Open(DeviceInfo deviceInfo, uint expectedTransmissionRate)
		{
            // Forwards only deviceInfo; the expected rate is not passed to the one-argument
            // overload.
            return Open(deviceInfo);
		}

        /// <summary>
        /// Returns CONNECTION_ERROR without touching any state when already connected or when the
        /// device type is not SMCompact.
        /// </summary>
        public ConnectionStatus Open(DeviceInfo deviceInfo)
        {
        	ConnectionStatus returnValue = ConnectionStatus.CONNECTION_ERROR;
        	
            if ((IsConnected() == true) || (deviceInfo.Device != DeviceInfo.DeviceType.SMCompact))
                return returnValue;

			// The wait cursor is reset at the end on both paths, because every exception inside is
			// caught.
			Cursor.Current = Cursors.WaitCursor;
			Connection.OnlineStatusMessage(StringLoader.getInstance().LoadString("KEY_SMCO_SHORT") + ": " + StringLoader.getInstance().LoadString("KEY_COM_OPEN"));

			try
			{
	            // activeDevInfo is assigned before open so later calls address this device; it
	            // stays assigned even when open throws.
	            activeDevInfo = deviceInfo.SMCompactDeviceInfo;
				activeDevInfo.device.open();
				// Set before SendDateTime, whose first step is the IsConnected check.
				m_isConnected = true;

				// A failing clock push is only logged; the connection still counts as open and
				// Open returns OK.
				try
				{
					if (!dateTimeAlreadySent)
					{
						SendDateTime();
						dateTimeAlreadySent = true;
					}

	            }
	            catch (System.Exception e)
	            {
                    Seldelio.Comm.intern.SimpleLogger.log.WriteLine(System.DateTime.Now.ToString("dd.MM.yyyy-HH:mm:ss.ffff") + " Native Exception: " + e);

				}
				
				returnValue = ConnectionStatus.OK;
			}
			catch (System.Exception e)
			{
				// A DeviceNotReadyException gets a localized message, while any other failure
				// keeps the exception text for GetLastReceivedError.
				if (e is Seldelio.Comm.Exception.DeviceNotReadyException)
				{
					LastReceivedErrorStr = StringLoader.getInstance().LoadString("KEY_ERROR_DEVICE_NOT_READY");
				}
				else
				{
					LastReceivedErrorStr = e.Message;
				}
				
				returnValue = ConnectionStatus.CONNECTION_ERROR;
			}
			
			Cursor.Current = Cursors.Default;
        	
        	return returnValue;
        }

        /// <summary>
        /// Called by online mode for each received packet. The sample goes to the data handler
        /// asynchronously. Error bits are then compared with the previous packet, so only bits that
        /// newly appear become pending and trigger OMR_ERROR.
        /// </summary>
        private void OnOnlineData(OnlineData onlineData, OnlineModeErrorCodeBitmask errorCode)
		{
            Connection.OnlineStatusMessage(".");

            // Kept so the error path below can wait for the sample delivery before reporting.
            IAsyncResult ar = null;

			if (m_onlineSMCompactMeasurementDataHandler != null && onlineData != null)
				ar = m_onlineSMCompactMeasurementDataHandler.BeginInvoke(onlineData, null, null);


			if (m_responseHandler != null)
			{
				if (errorCode != OnlineModeErrorCodeBitmask.NoError)
				{
					// Either of these bits ends reception locally, so IsReceiving turns false
					// without a stop being sent.
					if (((errorCode & OnlineModeErrorCodeBitmask.MaxMeasureTimeReached) == OnlineModeErrorCodeBitmask.MaxMeasureTimeReached) || ((errorCode & OnlineModeErrorCodeBitmask.CommunicationError) == OnlineModeErrorCodeBitmask.CommunicationError))
					{
						this.m_isReceiving = false;
					}

					// Once a stop has been sent, incoming error bits are neither made pending nor
					// reported.
					if (!m_hasSentStopSeq)
					{
						OnlineModeErrorCodeBitmask prevPendingError = PendingError;

						// Set bit if new bit has been set in received bitmask (it must have been sent)
						PendingError |= (errorCode ^ LastReceivedError) & errorCode;

						// Example: with LastReceivedError A and errorCode A|B, (A|B ^ A) & (A|B) =
						// B, so only B is added. A repeated A|B adds nothing, and no event is
						// raised.
						if (prevPendingError != PendingError)
						{
							// Lets the sample delivery finish first so the error event follows the
							// data. --cnt allows at most 9 sleeps, about 4.5 seconds, and then the
							// error is reported anyway.
							int cnt = 10;
							while (ar != null && ar.IsCompleted == false && --cnt > 0)
								Thread.Sleep(500);
							m_responseHandler.BeginInvoke(OnlineMeasurementResponse.OMR_ERROR, null, null);
						}
					}
				}
				
				// Remembered for the next packet's comparison, including NoError. A bit that
				// disappears and then returns therefore counts as new again.
				LastReceivedError = errorCode;
			}
		}

		/// <summary>
		/// Starts the online functionality and handles incoming data.
		/// </summary>
		/// <param name="intervall">Defines, at which intervall data should be received.</param>
		/// <param name="maxSaveTime">Defines, if data should be saved during the online measurement.</param>
		/// <param name="onlineSMCompactMeasurementDataHandler">Is the delegate, that handles the incoming online data.</param>
		/// <param name="responseHandler">Is the delegate, that handles the responses of the online measurement.</param>
		/// <returns>Returns the status of this operation.</returns>
        public ConnectionStatus StartOnlineMeasurement(int intervall, int maxSaveTime, OnlineSMCompactMeasurementDataHandler onlineSMCompactMeasurementDataHandler, OnlineMeasurementResponseHandler responseHandler)
        {
			ConnectionStatus returnValue = ConnectionStatus.CONNECTION_ERROR;
        	
            if (IsConnected() == false)
                return returnValue;

			// Stored before start registers OnOnlineData, which reads both fields.
			m_responseHandler = responseHandler;
			m_onlineSMCompactMeasurementDataHandler = onlineSMCompactMeasurementDataHandler;

            // Error state is reset under the instance lock so a new measurement begins with no
            // pending or previous bits.
            Monitor.Enter(this);
            LastReceivedErrorStr = null;
        	LastReceivedError = OnlineModeErrorCodeBitmask.NoError;
			PendingError = OnlineModeErrorCodeBitmask.NoError;
            Monitor.Exit(this);

			// Allows up to four attempts. Each DeviceNotReadyException uses one, with a one-second
			// pause before the next try, so there are at most three pauses. Any other exception
			// ends the loop at once.
			int max_loop = 4;
			
			while(max_loop > 0)
			{
				try
				{
					// The mode object stays in deviceMode for SendStopSequence, and the TimeSpan
					// below reads intervall as milliseconds.
					deviceMode = activeDevInfo.device.enterMode(Seldelio.Comm.DeviceMode.OnlineMode);
					((IOnlineMode)deviceMode).start(new System.TimeSpan(0, 0, 0, 0, intervall), new OnlineModeDataDelegate(this.OnOnlineData));
		            
		        	m_isReceiving = true;
		            returnValue = ConnectionStatus.OK;
		            max_loop = 0;
		            Connection.OnlineStatusMessage(StringLoader.getInstance().LoadString("KEY_SMCO_SHORT") + ": " + StringLoader.getInstance().LoadString("KEY_ONLINE_RECEIVE"));
	            }
	            catch (System.Exception e)
	            {
	            	if (e is Seldelio.Comm.Exception.DeviceNotReadyException)
	            	{
	            		if (--max_loop > 0)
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
		            	max_loop = 0;
	            	}
	                // Every failed attempt sets the error status; a later successful attempt
	                // replaces it with OK.
	                returnValue = ConnectionStatus.CONNECTION_ERROR;
	            }
			}
        	
        	return returnValue;
        }

        /// <summary>
        /// Returns received packets per update: 1 when the transmission rate already reaches
        /// updateFreq, otherwise the integer quotient. For example, updateFreq 50 at rate 20 gives
        /// 2.
        /// </summary>
        private int CalculateUpdateCountXX(int updateFreq)
        {
        	if (m_transmissionRate >= updateFreq)
			{
				return 1;
			}
			else
			{
				return updateFreq / m_transmissionRate;
			}
        }

        // send the language XML file to the device:
        public override ConnectionStatus SendLanguageFile(string filePath)
        {
        	// ReadAllText sits outside any try, so a missing or unreadable file throws to the
        	// caller instead of returning a status.
        	string data = File.ReadAllText(filePath);
            ConnectionStatus returnValue = SendFile("Language/Language.xml", data);

            if (returnValue == ConnectionStatus.OK)
            {
                // The device is restarted only after a successful upload, and the restart status
                // becomes the result.
                returnValue = ReInitApp();
            }
            return returnValue;
		}

		public ConnectionStatus ReceiveFileList(string dir_key,out string[] filesList)
		{
			// Three slots are allocated. Index 0 gets the directory XML and index 1 the device
			// name and firmware; index 2 stays null.
			filesList = new string[3];

			if (!IsConnected())
				return ConnectionStatus.CONNECTION_ERROR;

			ConnectionStatus returnValue = ConnectionStatus.OK;
			int max_loop = 4;
			while (max_loop > 0)
			{
				try
				{
					if (deviceMode == null)
						deviceMode = activeDevInfo.device.enterMode(Seldelio.Comm.DeviceMode.ParameterMode);

					FileListProvider fileList = ((IParameterMode)deviceMode).readDirectory(dir_key);

					// Splits the ID on colons. With more than four fields, firmware is field 1 and
					// the name is field 4. With exactly four, the name is field 0, so a:b:c:d
					// gives "a | b". With fewer fields both stay empty, giving " | ".
					string[] IDInfo = activeDevInfo.DeviceIDStr.Split(':');
					string SMCName = "";
					string FirmwareString = "";
					if (IDInfo.Length > 4)
					{
						FirmwareString = IDInfo[1];
						SMCName = IDInfo[4];
					}
					else if (IDInfo.Length == 4)
					{
						FirmwareString = IDInfo[1];
						SMCName = IDInfo[0];
					}
					filesList[0] = fileList.getXmlString();
					filesList[1] = SMCName + " | " + FirmwareString;

					returnValue = ConnectionStatus.OK;
					max_loop = 0;
				}
				catch (System.Exception e)
				{
					// A missing directory ends the loop without changing returnValue. The call
					// then returns OK with both filled entries still null.
					if (e is System.IO.DirectoryNotFoundException)
					{
						max_loop = 0;
					}
					else if (e is Seldelio.Comm.Exception.DeviceNotReadyException)
					{
						// Same retry rule as StartOnlineMeasurement: four attempts, one second
						// apart.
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

			// The mode is left and deviceMode cleared whatever the outcome, so the next call
			// enters a fresh mode; errors from exitMode are ignored.
			try
			{
				if (deviceMode != null)
					activeDevInfo.device.exitMode();
			}
			catch (System.Exception) { }
			deviceMode = null;

			return returnValue;
		}

		/// <summary>
		/// Sends an specific file to the SMC device.
		/// </summary>
		/// <param name="filename">The name of the file that needs to be saved together with the correct path.</param>
		/// <param name="data">The data that needs to be saved.</param>
		/// <returns>Returns the status of this operation.</returns>
        public ConnectionStatus SendFile(string filename, string data)
        {
        	if (!IsConnected())
                return ConnectionStatus.CONNECTION_ERROR;

        	ConnectionStatus returnValue = ConnectionStatus.OK;
            Connection.OnlineStatusMessage(StringLoader.getInstance().LoadString("KEY_SMCO_SHORT") + ": " + StringLoader.getInstance().LoadString("KEY_SEND") + " " + filename);
            
            // Retries only on DeviceNotReadyException, up to four attempts one second apart; other
            // errors stop at once.
            int max_loop = 4;
			while(max_loop > 0)
			{
				try
				{
					// A mode already held is reused as is; otherwise parameter mode is entered.
					if(deviceMode == null)
						deviceMode = activeDevInfo.device.enterMode(Seldelio.Comm.DeviceMode.ParameterMode);
		
		            ((IParameterMode)deviceMode).writeXMLFile(filename, data);
                    returnValue = ConnectionStatus.OK;
                    max_loop = 0;
                }
	            catch (System.Exception e)
	            {
	            	if (e is Seldelio.Comm.Exception.DeviceNotReadyException)
	            	{
	            		if (--max_loop > 0)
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
		            	max_loop = 0;
	            	}
	                // Set on every failed attempt; a later success overwrites it with OK.
	                returnValue = ConnectionStatus.CONNECTION_ERROR;
	            }
            }
            
        	// Leaving the mode is best effort, and deviceMode is cleared even if exitMode throws.
        	try
			{
				if(deviceMode != null)
					activeDevInfo.device.exitMode();
			}
			catch (System.Exception) {}
			deviceMode = null;
						
        	return returnValue;
        }


        /// <summary>
        /// Restarts the device application through production mode in a single attempt, with no
        /// retry.
        /// </summary>
        public ConnectionStatus ReInitApp()
        {
			if (!IsConnected())
                return ConnectionStatus.CONNECTION_ERROR;

			ConnectionStatus returnValue = ConnectionStatus.OK;
            Connection.OnlineStatusMessage(StringLoader.getInstance().LoadString("KEY_SMCO_SHORT") + ": " + StringLoader.getInstance().LoadString("KEY_SEND") + " " + StringLoader.getInstance().LoadString("KEY_RESET"));

            try
            {
				if(deviceMode == null)
					deviceMode = activeDevInfo.device.enterMode(Seldelio.Comm.DeviceMode.ProductionMode);

                ((IProductionMode)deviceMode).restart();				
				// Cleared right after restart so the cleanup below does not call exitMode
				// afterwards.
				deviceMode = null;
            }
            catch (System.Exception e)
            {
            	if (e is Seldelio.Comm.Exception.DeviceNotReadyException)
            	{
       				LastReceivedErrorStr = StringLoader.getInstance().LoadString("KEY_ERROR_DEVICE_NOT_READY");
            	}
            	else
            	{
	              	LastReceivedErrorStr = e.Message;
	            }
                returnValue = ConnectionStatus.CONNECTION_ERROR;
            }
            
            try
			{
				if(deviceMode != null)
					activeDevInfo.device.exitMode();
			}
			catch (System.Exception) {}
			deviceMode = null;
						
        	return returnValue;
        }
        
        /// <summary>
        /// Reads a binary file with the same retry rule as ReceiveFile. data stays an empty array
        /// when not connected or when every attempt fails.
        /// </summary>
        public ConnectionStatus ReceiveCborFile(string filename, out byte[] data)
		{
			data = new byte[0];

			if (!IsConnected())
				return ConnectionStatus.CONNECTION_ERROR;

			ConnectionStatus returnValue = ConnectionStatus.OK;
			Connection.OnlineStatusMessage(StringLoader.getInstance().LoadString("KEY_SMCO_SHORT") + ": " + StringLoader.getInstance().LoadString("KEY_RECEIVE") + " " + filename);
			Cursor.Current = Cursors.WaitCursor;
			int max_loop = 4;
			while (max_loop > 0)
			{
				try
				{
					if (deviceMode == null)
						deviceMode = activeDevInfo.device.enterMode(Seldelio.Comm.DeviceMode.ParameterMode);

					data = ((IParameterMode)deviceMode).readCborFile(filename);
					returnValue = ConnectionStatus.OK;
					max_loop = 0;
				}
				catch (System.Exception e)
				{
					if (e is System.IO.DirectoryNotFoundException)
					{
						// On a missing directory, the mode is left here and deviceMode cleared, so
						// the final cleanup skips a second exitMode.
						this.activeDevInfo.device.exitMode();
						deviceMode = null;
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
							LastReceivedErrorStr = StringLoader.getInstance().LoadString("KEY_ERROR_DEVICE_NOT_READY");
						}
					}
					else
					{
						LastReceivedErrorStr = e.Message;
						max_loop = 0;
					}
					returnValue = ConnectionStatus.CONNECTION_ERROR;
				}
			}

			try
			{
				if (deviceMode != null)
					activeDevInfo.device.exitMode();
			}
			catch (System.Exception) { }
			deviceMode = null;
			Cursor.Current = Cursors.Default;
			return returnValue;
		}
		
		/// <summary>
		/// Open calls this once per instance and ignores the returned status; only a thrown
		/// exception reaches Open's own catch.
		/// </summary>
		public ConnectionStatus SendDateTime()
		{
			if (!IsConnected())
				return ConnectionStatus.CONNECTION_ERROR;

			ConnectionStatus returnValue = ConnectionStatus.OK;
			Cursor.Current = Cursors.WaitCursor;
			int max_loop = 4;
			while (max_loop > 0)
			{
				try
				{
					if (deviceMode == null)
						deviceMode = activeDevInfo.device.enterMode(Seldelio.Comm.DeviceMode.ParameterMode);

					((IParameterMode)deviceMode).SendDateTime();
					returnValue = ConnectionStatus.OK;
					max_loop = 0;
				}
				catch (System.Exception e)
				{
					// A missing directory leaves the mode at once and ends the loop with
					// CONNECTION_ERROR.
					if (e is System.IO.DirectoryNotFoundException)
					{
						this.activeDevInfo.device.exitMode();
						deviceMode = null;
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
							LastReceivedErrorStr = StringLoader.getInstance().LoadString("KEY_ERROR_DEVICE_NOT_READY");
						}
					}
					else
					{
						LastReceivedErrorStr = e.Message;
						max_loop = 0;
					}
					returnValue = ConnectionStatus.CONNECTION_ERROR;
				}
			}

			try
			{
				if (deviceMode != null)
					activeDevInfo.device.exitMode();
			}
			catch (System.Exception) { }
			deviceMode = null;
			Cursor.Current = Cursors.Default;

			return returnValue;
		}

        /// <summary>
        /// data is assigned only on a successful read, so it stays "" when not connected or when
        /// every attempt fails.
        /// </summary>
        public ConnectionStatus ReceiveFile(string filename, out string data)
        {
			data = "";

			if (!IsConnected())
				return ConnectionStatus.CONNECTION_ERROR;

			ConnectionStatus returnValue = ConnectionStatus.OK;
			Connection.OnlineStatusMessage(StringLoader.getInstance().LoadString("KEY_SMCO_SHORT") + ": " + StringLoader.getInstance().LoadString("KEY_RECEIVE") + " " + filename);
			Cursor.Current = Cursors.WaitCursor;
            int max_loop = 4;
			while(max_loop > 0)
			{
				try
				{
					if(deviceMode == null)
						deviceMode = activeDevInfo.device.enterMode(Seldelio.Comm.DeviceMode.ParameterMode);
		
					data = ((IParameterMode)deviceMode).readXMLFile(filename);
					returnValue = ConnectionStatus.OK;
                    max_loop = 0;
                }
	            catch (System.Exception e)
	            {
					// A missing directory is not retried: the mode is left here and the loop ends.
					if (e is System.IO.DirectoryNotFoundException)
					{
						this.activeDevInfo.device.exitMode();
						deviceMode = null;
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
		       				LastReceivedErrorStr = StringLoader.getInstance().LoadString("KEY_ERROR_DEVICE_NOT_READY");
	            		}
	            	}
	            	else
	            	{
	              		LastReceivedErrorStr = e.Message;
		            	max_loop = 0;
	            	}
	                returnValue = ConnectionStatus.CONNECTION_ERROR;
	            }
			}
            
        	try
			{
				if(deviceMode != null)
					activeDevInfo.device.exitMode();
			}
			catch (System.Exception) {}
			deviceMode = null;
			Cursor.Current = Cursors.Default;
			return returnValue;
        }

        // closes port to smc:
        public override void Close()
        {
        	// m_isConnected is cleared first, so calls that check IsConnected refuse while the
        	// device is closing.
        	if (IsConnected())
            {
                m_isConnected = false;
                Connection.OnlineStatusMessage(StringLoader.getInstance().LoadString("KEY_SMCO_SHORT") + ": " + StringLoader.getInstance().LoadString("KEY_COM_CLOSE"));

                // A running measurement is stopped before the device is closed.
                if (IsReceiving())
                {
                    Stop();
                }
                

                try
                {
					// activeDevInfo is dropped only after close succeeds; on failure the message
					// is shown and the reference is kept.
					activeDevInfo.device.close();
					activeDevInfo = null;
                }
                catch (System.Exception messageException)
                {
                    MessageBox.Show(messageException.Message, StringLoader.getInstance().LoadString("KEY_APPLICATION_TITLE"));
                }
            }
        	// The status line is cleared even when nothing was connected.
        	Connection.OnlineStatusMessage("");
        }


        public override void SendStopSequence()
        {
        	// m_hasSentStopSeq makes the stop one-shot: a second call returns at once, and
        	// OnOnlineData stops raising errors once it is set.
        	if (m_hasSentStopSeq)
        		return;
            if (IsReceiving())
		    {
        		m_hasSentStopSeq = true;
        		// The StopInProgress marker in the shared cache brackets the stop and is removed
        		// in finally, even when sending fails.
        		SensoWinMemoryCache cache = SensoWinMemoryCache.Instance;
                try
			    {
        			// Pending errors are discarded before stopping. If no mode object is held,
        			// this and the flag are the only effects.
        			this.PendingError = OnlineModeErrorCodeBitmask.NoError;
		            if (deviceMode != null)
		            {
		            	if (!cache.Contains(SensoWinMemoryCache.StopInProgress))
		            	{
		            		cache.Add(SensoWinMemoryCache.StopInProgress);
		            	}
		            	((IOnlineMode)deviceMode).sendStopMeasurementMessage();
		            	// The stop message goes out while online mode still runs; stop follows
		            	// after a 500 ms pause.
		            	System.Threading.Thread.Sleep(500);
		                ((IOnlineMode)deviceMode).stop();
		                deviceMode = null;
		                // OMR_COMPLETE is reported only when a response handler is registered.
		                // Both handlers are then cleared, so later packets reach no one.
		                if (m_responseHandler != null)
		                {
							m_responseHandler.BeginInvoke(OnlineMeasurementResponse.OMR_COMPLETE, null, null);
							m_onlineSMCompactMeasurementDataHandler = null;
							m_responseHandler = null;
		                }
		            }
			    }
				catch (System.Exception)
				{
		            // A failure while sending or stopping reports OMR_ERROR instead, and the
		            // handlers are not cleared on this path.
		            if (m_responseHandler != null)
		            {
						m_responseHandler.BeginInvoke(OnlineMeasurementResponse.OMR_ERROR, null, null);
		            }
				}
                finally
			    {
	            	if (cache.Contains(SensoWinMemoryCache.StopInProgress))
	            	{
	            		cache.Remove(SensoWinMemoryCache.StopInProgress);
	            	}
			    }
            }
        }
	}
}
