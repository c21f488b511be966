/*
 * Talks to an SME device over an FTDI USB serial link through the FTD2XX driver. Open checks the
 * device's version and protocol and sets the read timeouts. Send writes a command and reads its
 * reply, either inline or on a background thread. SendLanguageFile pushes an S-record image
 * through the device bootloader. Every read lands in the shared m_receiveBuffer, so each reply
 * must be handled before the next read overwrites it. While IsReceiving reports true, Send and
 * SendLanguageFile return BUSY_ERROR.
 */
using System;
using System.Linq;
using SensoWin.Utilities;
using System.Threading;

namespace SensoWin.Communication
{
	/// <summary>
	/// Connection for the SME device; all writes and reads share one FTDI handle and one receive
	/// buffer.
	/// </summary>
	public class SMEConnection : Connection
	{
		#region features
		/// <summary>
		/// Base for both FTDI timeouts, 10 000 ms; Open later adds the transmission rate to the
		/// read timeout only.
		/// </summary>
		private const uint m_minTimeout = 10 * 1000; // [ms]
		#endregion

		#region private members
		/// <summary>
		/// Handler of the running continuous command; ReceiveThread loops while it is non-null and
		/// hands it each reply.
		/// </summary>
		private ContinuousResponseHandler m_responseHandler;
		/// <summary>
		/// Created in Send before the command bytes go out, started only after they are written,
		/// then joined and cleared in SendStopSequence.
		/// </summary>
		private Thread m_receiveThread;
		#endregion

		#region thread
		/// <summary>
		/// Image of device memory: byte i holds address 0x1080 + i. LoadS19File zeroes and fills
		/// it, and SendLanguageFile sends all of it, so bytes the file does not fill go out as
		/// zero.
		/// </summary>
		byte[] S19_buffer = new byte[BUFFER_LEN];
		/// <summary>
		/// Runs on m_receiveThread and keeps receiving replies into the continuous handler until
		/// the handler reports it has stopped. If a read fails, the handler's HandleError is called
		/// once and the thread ends.
		/// </summary>
		private void ReceiveThread()
		{
			while (m_responseHandler != null)
			{
				ConnectionStatus status = Receive(m_responseHandler);
				if (ConnectionStatus.OK == status)
				{
					if (m_responseHandler.hasStopped == true)
					{
						return;
					}
				}
				else
				{
					m_responseHandler.HandleError();
					return;
				}
			}
		}

		/// <summary>
		/// Sum of all bytes, wrapping modulo 256 because the addition is done on a byte; for
		/// example 0xF0 + 0x20 gives 0x10. The device must echo this value after each written
		/// block.
		/// </summary>
		private byte BuildSMEChecksum(byte[] data)
		{
			byte checksum = 0;
			for (int i = 0; i < data.Length; i++)
			{
				checksum += data[i];
			}
			return checksum;
		}
		/// <summary>
		/// Device address that S19_buffer index 0 maps to; record addresses below it, or at or
		/// beyond it plus BUFFER_LEN, are dropped.
		/// </summary>
		const int ADR_BEGINN = 0x1080;
		const int BUFFER_LEN = 1 * 1920;
		/// <summary>
		/// Parses a Motorola S-record file into S19_buffer and returns how many data records passed
		/// their checksum. It returns 0 when any record fails its checksum, when a line does not
		/// start with 'S', or when parsing throws, so 0 means nothing should be sent. Records other
		/// than S1, S2 and S3 keep pos 0 and are skipped without a checksum check.
		/// </summary>
		private int LoadS19File(string file)
		{
			int counter = 0;

			try
			{
				for (int i = 0; i < BUFFER_LEN; i++)
				{
					S19_buffer[i] = 0;
				}
				foreach (string line in System.IO.File.ReadAllLines(file))
				{
					UInt32 addr = 0;
					Byte num = 0;
					Byte pos = 0;
					Byte checksum = 0;
					// An empty line throws here, and the catch turns that into a return of 0.
					if (line[0] != 'S')
					{
						counter = 0;
						break;
					}
					if (line.Length >= 4)
					{
						// Count byte: the number of bytes after it on the line, meaning address,
						// data and checksum, each written as two hex digits.
						num = Byte.Parse(line.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
						checksum += num;
					}
					// pos becomes the character index where data begins: 2 characters for 'S' and
					// the type, 2 for the count, then 4, 6 or 8 address digits.
					switch (line[1])
					{
						case '1':
							addr = UInt32.Parse(line.Substring(4, 4), System.Globalization.NumberStyles.HexNumber);
							pos = 8;
							break;
						case '2':
							addr = UInt32.Parse(line.Substring(4, 6), System.Globalization.NumberStyles.HexNumber);
							pos = 10;
							break;
						case '3':
							addr = UInt32.Parse(line.Substring(4, 8), System.Globalization.NumberStyles.HexNumber);
							pos = 12;
							break;
						case '4':
							break;
						case '5':
							break;
						case '6':
							break;
						case '7':
							break;
						case '8':
							break;
						case '9':
							break;
					}
					// All four address bytes are summed; for 16- and 24-bit addresses the upper
					// bytes are zero and add nothing.
					checksum += (Byte)((addr >> 24) & 0xFF);
					checksum += (Byte)((addr >> 16) & 0xFF);
					checksum += (Byte)((addr >> 8) & 0xFF);
					checksum += (Byte)(addr & 0xFF);

					// The count byte includes address and checksum, so num exceeds the address
					// byte count plus one only on records that carry data.
					if ((pos > 0) && num > (pos / 2) - 1)
					{
						// The offset is negative or past the buffer for addresses outside the
						// image; the check below skips storing those bytes but still adds them to
						// the checksum.
						int ofs = (int)(addr - ADR_BEGINN);
						// Example: an S1 record with count 0x13 at address 0x1080 starts at ofs 0,
						// loops while pos < 40, reads the 16 data bytes at characters 8 to 39, and
						// leaves pos at 40, where the checksum sits. The line-length bound stops
						// the loop early on a short line.
						while (pos < ((num + 1) * 2) && pos < (line.Length - 2))
						{
							Byte data = Byte.Parse(line.Substring(pos, 2), System.Globalization.NumberStyles.HexNumber);
							checksum += data;
							if (ofs >= 0 && ofs < S19_buffer.Length)
								S19_buffer[ofs] = data;
							ofs++;
							pos += 2;
						}
						// In the S-record format the checksum byte is the ones' complement of the
						// sum of count, address and data, so a valid record brings the running
						// byte sum to exactly 0xFF.
						checksum += Byte.Parse(line.Substring(pos, 2), System.Globalization.NumberStyles.HexNumber);

						if (checksum != 0xFF)
						{
							counter = 0;
							break;
						}
						else
						{
							counter++;
						}
					}
				}
			}
			catch (Exception)
			{
				counter = 0;
			}

			return counter;
		}


		#endregion

		#region handle connection
		/// <summary>
		/// FTDI handle from FT_OpenEx, used by every write, read, purge and timeout call until
		/// Close.
		/// </summary>
		private UIntPtr m_hComm;
		private int m_major;
		private int m_minor;
		private int m_protocol;
		/// <summary>
		/// Shared target of every FT_Read in this class; ReceiveSequence and ReceiveAnswer always
		/// fill it from index 0.
		/// </summary>
		private byte[] m_receiveBuffer = new byte[32768];
		/// <summary>
		/// Sliding window that Receive builds when a handler rejects a received sequence.
		/// </summary>
		private byte[] m_receiveBufferTemp = new byte[32768];

		/// <summary>
		/// The version fields are reported only while connected; otherwise each property returns 0.
		/// </summary>
		public int majorVersion
		{
			get
			{
				if (IsConnected())
				{
					return m_major;
				}
				return 0;
			}
		}

		public int minorVersion
		{
			get
			{
				if (IsConnected())
				{
					return m_minor;
				}
				return 0;
			}
		}

		public int protocolVersion
		{
			get
			{
				if (IsConnected())
				{
					return m_protocol;
				}
				return 0;
			}
		}

		public ConnectionStatus Open(DeviceInfo deviceInfo)
		{
			return Open(deviceInfo, 0);
		}

		/// <summary>
		/// Opens the FTDI device by serial number, sends a version query and requires protocol 1,
		/// otherwise returning PROTOCOL_ERROR. After the handle is open, each later failure calls
		/// Close before returning. On success the device identification is stored as the last used
		/// device and the settings are saved.
		/// </summary>
		public override ConnectionStatus Open(DeviceInfo deviceInfo, uint expectedTransmissionRate)
		{
			if (IsConnected() || DeviceInfo.DeviceType.SME != deviceInfo.Device)
			{
				return ConnectionStatus.CONNECTION_ERROR;
			}

			StringLoader strLdr = StringLoader.getInstance();

			OnlineStatusMessage(strLdr.LoadString("KEY_SME_SHORT") + ": " + strLdr.LoadString("KEY_COM_OPEN"));
			FT_STATUS ftStatus = FT_STATUS.FT_OTHER_ERROR;
			unsafe
			{
				fixed (byte* sn = deviceInfo.SMEDeviceInfo.FTDIDeviceInfo.serialNumber)
				{
					ftStatus = FTD2XX.FT_OpenEx(sn, FTD2XX.FT_OPEN_BY_SERIAL_NUMBER, out m_hComm);
				}
			}
			if (FT_STATUS.FT_OK != ftStatus)
			{
				OnlineStatusMessage("");
				return ConnectionStatus.CONNECTION_ERROR;
			}
			else
			{
				m_isConnected = true;
			}

			// Initial 10 s read and write timeouts bound the version and rate queries that follow.
			ftStatus = FTD2XX.FT_SetTimeouts(m_hComm, m_minTimeout, m_minTimeout);
			if (FT_STATUS.FT_OK != ftStatus)
			{
				Close();
				return ConnectionStatus.CONNECTION_ERROR;
			}

			// Connected
			// get sme version --> check if still sme and right one
			CommandGetVersion getVersionCommand = new CommandGetVersion();
			if (ConnectionStatus.OK != Send(getVersionCommand))
			{
				Close();
				return ConnectionStatus.CONNECTION_ERROR;
			}
			if (1 != getVersionCommand.protocol)
			{
				Close();
				return ConnectionStatus.PROTOCOL_ERROR;
			}
			m_major = getVersionCommand.major;
			m_minor = getVersionCommand.minor;
			m_protocol = getVersionCommand.protocol;

			// get transmission rate
			CommandGetTransmissionRate getTransmissionRateCommand = new CommandGetTransmissionRate();
			if (ConnectionStatus.OK != Send(getTransmissionRateCommand))
			{
				Close();
				return ConnectionStatus.CONNECTION_ERROR;
			}

			// The larger of the caller's value and the device's rate is used; for example, caller
			// 0 and device 5000 give a read timeout of 15000 ms.
			if (expectedTransmissionRate < getTransmissionRateCommand.transmissionRate)
			{
				expectedTransmissionRate = (uint)getTransmissionRateCommand.transmissionRate;
			}

			// configure timers for FTDI chip
			ftStatus = FTD2XX.FT_SetTimeouts(m_hComm, m_minTimeout + expectedTransmissionRate, m_minTimeout);
			if (FT_STATUS.FT_OK != ftStatus)
			{
				Close();
				return ConnectionStatus.CONNECTION_ERROR;
			}

			BasicSettings.getInstance().LastUsedDeviceName = deviceInfo.GetIdentification();
			BasicSettings.SerializeObject(BasicSettings.getInstance());

			OnlineStatusMessage(strLdr.LoadString("KEY_SME_SHORT") + ": " + strLdr.LoadString("KEY_COM_CONNECTED"));
			return ConnectionStatus.OK;
		}

		/// <summary>
		/// Stops any continuous reception before releasing the handle; the status line is cleared
		/// even when not connected.
		/// </summary>
		public override void Close()
		{
			if (IsConnected())
			{
				OnlineStatusMessage(StringLoader.getInstance().LoadString("KEY_SME_SHORT") + ": " + StringLoader.getInstance().LoadString("KEY_COM_CLOSE"));
				if (IsReceiving())
				{
					Stop();
				}
				FT_STATUS ftStatus = FTD2XX.FT_Close(m_hComm);
				m_isConnected = false;
			}
			OnlineStatusMessage("");
		}

		/// <summary>
		/// Purges stale bytes, then writes the command sequence and any parameter bytes. For a
		/// ContinuousResponseHandler it hands replies to a new background thread and returns OK at
		/// once; otherwise it reads the reply inline through Receive.
		/// </summary>
		public ConnectionStatus Send(SMECommand cmd)
		{
			StringLoader strLdr = StringLoader.getInstance();

			if (false == IsConnected())
			{
				return ConnectionStatus.CONNECTION_ERROR;
			}

			if (true == IsReceiving())
			{
				return ConnectionStatus.BUSY_ERROR;
			}

			// purge FTDI chip internal tx and rx buffers
			FT_STATUS status = FTD2XX.FT_Purge(m_hComm, FTD2XX.FT_PURGE_RX | FTD2XX.FT_PURGE_TX);
			if (FT_STATUS.FT_OK != status)
			{
				return ConnectionStatus.CONNECTION_ERROR;
			}

			if (cmd.responseHandler is ContinuousResponseHandler)
			{
				OnlineStatusMessage(strLdr.LoadString("KEY_SME_SHORT") + ": " + strLdr.LoadString("KEY_ONLINE_RECEIVE"));
				// The thread is created now but started only after the command is written and
				// m_responseHandler is set, so the loop in ReceiveThread sees a non-null handler.
				m_receiveThread = new Thread(ReceiveThread);
			}
			else
			{
				OnlineStatusMessage(strLdr.LoadString("KEY_SME_SHORT") + ": " + strLdr.LoadString("KEY_RECEIVE"));
			}

			if (ConnectionStatus.OK != SendSequence(cmd.sendSeq))
			{
				return ConnectionStatus.CONNECTION_ERROR;
			}

			if (null != cmd.parameterData
				&& 0 < cmd.parameterData.Count
				&& ConnectionStatus.OK != SendSequence(cmd.parameterData.ToArray()))
			{
				return ConnectionStatus.CONNECTION_ERROR;
			}

			if (cmd.responseHandler is ContinuousResponseHandler)
			{
				// From here on IsReceiving is true, so Send and SendLanguageFile return
				// BUSY_ERROR.
				m_isReceiving = true;
				m_responseHandler = (ContinuousResponseHandler)cmd.responseHandler;
				m_receiveThread.Start();
				return ConnectionStatus.OK;
			}
			else
			{
				return Receive(cmd.responseHandler);
			}
		}

		/// <summary>
		/// Flashes the image from LoadS19File through the device's bootloader. It enters the
		/// bootloader and waits for its banner, runs four fixed command/answer exchanges, a write
		/// pass and a read-back pass, then sends a reset. Each step runs only if all previous ones
		/// returned OK. A file with no valid records returns CONNECTION_ERROR without touching the
		/// device.
		/// </summary>
		public override ConnectionStatus SendLanguageFile(string filePath)
		{
			StringLoader strLdr = StringLoader.getInstance();

			if (false == IsConnected())
			{
				return ConnectionStatus.CONNECTION_ERROR;
			}

			if (true == IsReceiving())
			{
				return ConnectionStatus.BUSY_ERROR;
			}
			int len = LoadS19File(filePath);
			ConnectionStatus ConnectStatus = ConnectionStatus.CONNECTION_ERROR;
			if (len > 0)
			{
				OnlineStatusMessage(strLdr.LoadString("KEY_SME_SHORT") + ": " + strLdr.LoadString("KEY_SEND") + " " + filePath);

				// purge FTDI chip internal tx and rx buffers
				FT_STATUS status = FTD2XX.FT_Purge(m_hComm, FTD2XX.FT_PURGE_RX | FTD2XX.FT_PURGE_TX);

				ConnectStatus = SendSequence(new byte[] { 0x42, 0x19, 0x62 }); // Bootloader
				if (ConnectionStatus.OK == ConnectStatus)
				{
					ConnectStatus = ReceiveBootloader();
				}
				if (ConnectionStatus.OK == ConnectStatus)
				{
					ConnectStatus = SendSequence(new byte[] { 0xFF, 0x10, 0x80, 0x01 });
					if (ConnectionStatus.OK == ConnectStatus)
					{
						ConnectStatus = ReceiveAnswer(new byte[] { 0x4A }); // Answer 0x4A 'J' for success
					}
				}
				if (ConnectionStatus.OK == ConnectStatus)
				{
					ConnectStatus = SendSequence(new byte[] { 0xFF, 0x12, 0x00, 0x01 });
					if (ConnectionStatus.OK == ConnectStatus)
					{
						ConnectStatus = ReceiveAnswer(new byte[] { 0x4A }); // Answer 0x4A 'J' for success
					}
				}
				if (ConnectionStatus.OK == ConnectStatus)
				{
					ConnectStatus = SendSequence(new byte[] { 0xFF, 0x14, 0x00, 0x01 });
					if (ConnectionStatus.OK == ConnectStatus)
					{
						ConnectStatus = ReceiveAnswer(new byte[] { 0x4A }); // Answer 0x4A 'J' for success
					}
				}
				if (ConnectionStatus.OK == ConnectStatus)
				{
					ConnectStatus = SendSequence(new byte[] { 0xFF, 0x16, 0x00, 0x01 });
					if (ConnectionStatus.OK == ConnectStatus)
					{
						ConnectStatus = ReceiveAnswer(new byte[] { 0x4A }); // Answer 0x4A 'J' for success
					}
				}

				// Write pass: each header holds the count, the address high byte, the address low
				// byte and 0x02, followed by up to 64 data bytes. The device must answer with
				// their byte sum and 0x4A. With 1920 bytes that makes 30 blocks; the second starts
				// at 0x10C0, giving header bytes 0x40, 0x10, 0xC0.
				for (int pos = 0; pos < S19_buffer.Length && ConnectionStatus.OK == ConnectStatus; )
				{
					Byte num = (Byte)Math.Min(64, S19_buffer.Length - pos);
					Byte[] cmd = new Byte[4 + num];
					Byte[] data = new Byte[num];
					Array.Copy(S19_buffer, pos, cmd, 4, num);
					Array.Copy(cmd, 4, data, 0, num);
					cmd[0] = num;
					cmd[1] = (Byte)(((ADR_BEGINN + pos) >> 8) & 0xFF);
					cmd[2] = (Byte)((ADR_BEGINN + pos) & 0xFF);
					cmd[3] = (Byte)0x02;
					pos += num;
					ConnectStatus = SendSequence(cmd);
					if (ConnectionStatus.OK == ConnectStatus)
					{
						ConnectStatus = ReceiveAnswer(new byte[] { BuildSMEChecksum(data), 0x4A }); // Answer [checksum] 0x4A 'J' for success
					}
				}
				// Read-back pass: only a 4-byte header ending in 0x03 is sent, and the device must
				// return the block's bytes from S19_buffer followed by 0x4A. Blocks hold at most
				// 255 bytes so the count fits in one byte: 1920 bytes give seven blocks of 255 and
				// one of 135.
				for (int pos = 0; pos < S19_buffer.Length && ConnectionStatus.OK == ConnectStatus; )
				{
					Byte num = (Byte)Math.Min(0xFF, S19_buffer.Length - pos);
					Byte[] data = new Byte[1 + num];
					Array.Copy(S19_buffer, pos, data, 0, num);
					data[data.Length - 1] = 0x4A;
					Byte[] cmd = new Byte[4];
					cmd[0] = num;
					cmd[1] = (Byte)(((ADR_BEGINN + pos) >> 8) & 0xFF);
					cmd[2] = (Byte)((ADR_BEGINN + pos) & 0xFF);
					cmd[3] = (Byte)0x03;
					pos += num;
					ConnectStatus = SendSequence(cmd);
					if (ConnectionStatus.OK == ConnectStatus)
					{
						ConnectStatus = ReceiveAnswer(data);
					}
				}
				// purge FTDI chip internal tx and rx buffers
				status = FTD2XX.FT_Purge(m_hComm, FTD2XX.FT_PURGE_RX | FTD2XX.FT_PURGE_TX);

				OnlineStatusMessage(strLdr.LoadString("KEY_SME_SHORT") + ": " + strLdr.LoadString("KEY_SEND") + " " + strLdr.LoadString("KEY_RESET"));
				// Reset is sent even after an earlier failure, and its status is returned only if
				// all earlier steps succeeded.
				ConnectionStatus resetStatus = SendSequence(new byte[] { 0xFF, 0x00, 0x00, 0x07 }); // RESET
				if (ConnectionStatus.OK == ConnectStatus)
				{
					ConnectStatus = resetStatus;
				}
			}
			return ConnectStatus;
		}

		/// <summary>
		/// Sends the running handler's stop sequence and waits for the receive thread to end;
		/// m_hasSentStopSeq makes repeated calls do nothing.
		/// </summary>
		public override void SendStopSequence()
		{
			if (m_hasSentStopSeq == true)
			{
				return;
			}
			if (true == IsReceiving())
			{
				SendSequence(m_responseHandler.stopSeq);
				if (null != m_receiveThread)
				{
					m_receiveThread.Join();
					m_receiveThread = null;
				}
			}
			m_hasSentStopSeq = true;
		}

		/// <summary>
		/// Writes the whole array in one FT_Write; a partial write counts as CONNECTION_ERROR.
		/// </summary>
		private ConnectionStatus SendSequence(byte[] sendSeq)
		{
			FT_STATUS status;
			uint bytesWritten;
			unsafe
			{
				fixed (byte* tx = sendSeq)
				{
					status = FTD2XX.FT_Write(m_hComm, tx, (uint)sendSeq.Length, out bytesWritten);
				}
			}

			if (FT_STATUS.FT_OK != status || sendSeq.Length != bytesWritten)
			{
				return ConnectionStatus.CONNECTION_ERROR;
			}

			return ConnectionStatus.OK;
		}

		/// <summary>
		/// Reads a reply in two parts whose lengths come from the SME handler. If the handler
		/// rejects the first part, a window slides forward one byte at a time until the handler
		/// accepts it or a read fails. The second part is handled the same way, or in buffer-sized
		/// chunks when it is longer than m_receiveBuffer.
		/// </summary>
		protected override ConnectionStatus Receive(ResponseHandler responseHandler)
		{
			SMEResponseHandler smeResponseHandler = null;
			if (responseHandler is SMEResponseHandler)
			{
				smeResponseHandler = (SMEResponseHandler)responseHandler;
			}
			else
			{
				return ConnectionStatus.PROTOCOL_ERROR;
			}

			uint len = smeResponseHandler.GetFirstSeqLen();
			ConnectionStatus retStatus = ReceiveSequence(len);
			if (ConnectionStatus.OK != retStatus)
			{
				return retStatus;
			}

			retStatus = smeResponseHandler.HandleFirstSeq(m_receiveBuffer);

			bool isFirstReceive = true;
			while (ConnectionStatus.OK != retStatus)
			{
				// Example with len 3: buffer A B C is rejected, the next byte D arrives in
				// m_receiveBuffer[0], and the window becomes B C D; then E gives C D E. If the
				// read fails, the handler's last status is returned.
				ConnectionStatus err = ReceiveSequence(1);
				if (ConnectionStatus.OK != err)
				{
					break;
				}

				for (int i = 1; i < len; i++)
				{
					if (isFirstReceive == true)
					{
						// first run through
						m_receiveBufferTemp[i - 1] = m_receiveBuffer[i];
					}
					else
					{
						// second... run through
						m_receiveBufferTemp[i - 1] = m_receiveBufferTemp[i];
					}
				}
				isFirstReceive = false;
				m_receiveBufferTemp[len - 1] = m_receiveBuffer[0];

				retStatus = smeResponseHandler.HandleFirstSeq(m_receiveBufferTemp);
			}

			if (ConnectionStatus.OK != retStatus)
			{
				return retStatus;
			}

			len = smeResponseHandler.GetSecondSeqLen();
			if (len > 0)
			{
				if (len <= m_receiveBuffer.Length)
				{
					retStatus = ReceiveSequence(len);
					if (ConnectionStatus.OK != retStatus)
					{
						return retStatus;
					}

					retStatus = smeResponseHandler.HandleSecondSeq(m_receiveBuffer);

					isFirstReceive = true;
					while (ConnectionStatus.OK != retStatus)
					{
						ConnectionStatus err = ReceiveSequence(1);
						if (ConnectionStatus.OK != err)
						{
							break;
						}

						for (int i = 1; i < len; i++)
						{
							if (isFirstReceive == true)
							{
								// first run through
								m_receiveBufferTemp[i - 1] = m_receiveBuffer[i];
							}
							else
							{
								// second... run through
								m_receiveBufferTemp[i - 1] = m_receiveBufferTemp[i];
							}
						}
						isFirstReceive = false;
						m_receiveBufferTemp[len - 1] = m_receiveBuffer[0];

						retStatus = smeResponseHandler.HandleSecondSeq(m_receiveBufferTemp);
					}
					if (ConnectionStatus.OK != retStatus)
					{
						return retStatus;
					}
				}
				else
				{
					// Long replies: len 70000 with a 32768-byte buffer gives count 2 and rest
					// 4464. The pieces are copied into buf in order, followed by one
					// HandleSecondSeq call with no sliding retry.
					byte[] buf = new byte[len];
					uint count = len / (uint)m_receiveBuffer.Length;
					uint rest = len % (uint)m_receiveBuffer.Length;
					int pos = 0;
					for (int i = 0; i < count; i++)
					{
						retStatus = ReceiveSequence((uint)m_receiveBuffer.Length);
						if (ConnectionStatus.OK != retStatus)
						{
							return retStatus;
						}

						Array.Copy(m_receiveBuffer, 0, buf, pos, m_receiveBuffer.Length);
						pos += m_receiveBuffer.Length;
					}
					if (rest > 0)
					{
						retStatus = ReceiveSequence(rest);
						if (ConnectionStatus.OK != retStatus)
						{
							return retStatus;
						}

						Array.Copy(m_receiveBuffer, 0, buf, pos, rest);
					}
					retStatus = smeResponseHandler.HandleSecondSeq(buf);
					if (ConnectionStatus.OK != retStatus)
					{
						return retStatus;
					}
				}
			}
			OnlineStatusMessage(".");

			return ConnectionStatus.OK;
		}

		/// <summary>
		/// Reads up to 90 bytes one at a time, keeping only printable ASCII, until the collected
		/// text contains "Bootloader", then purges both FTDI buffers. A failed or short read
		/// returns CONNECTION_ERROR; 90 bytes without the word return PROTOCOL_ERROR.
		/// </summary>
		private ConnectionStatus ReceiveBootloader()
		{
			uint bytesRead;
			bool readOk = false;
			ConnectionStatus retStatus = ConnectionStatus.OK;
			string bootString = "";
			unsafe
			{
				fixed (byte* rx = m_receiveBuffer)
				{
					for (int index = 0; index < 90 && (false == readOk) && (ConnectionStatus.OK == retStatus); index++)
					{
						FT_STATUS status = FTD2XX.FT_Read(m_hComm, rx, 1, out bytesRead);
						if ((FT_STATUS.FT_OK != status) || (1 != bytesRead))
						{
							retStatus = ConnectionStatus.CONNECTION_ERROR;
							break;
						}
						if ((m_receiveBuffer[0] >= 0x20) && (m_receiveBuffer[0] < 0x80))
						{
							bootString += ((char)m_receiveBuffer[0]).ToString();
							if (bootString.Contains("Bootloader"))
							{
								readOk = true;
								FTD2XX.FT_Purge(m_hComm, FTD2XX.FT_PURGE_RX | FTD2XX.FT_PURGE_TX);
							}
						}
					}
					if (false == readOk && ConnectionStatus.OK == retStatus)
					{
						retStatus = ConnectionStatus.PROTOCOL_ERROR;
					}
				}
			}
			return retStatus;
		}

		/// <summary>
		/// Reads exactly answer.Length bytes and compares them in order: a mismatch gives
		/// PROTOCOL_ERROR, and a failed or short read gives CONNECTION_ERROR. The progress dot is
		/// shown only when the read succeeded.
		/// </summary>
		private ConnectionStatus ReceiveAnswer(byte[] answer)
		{
			uint bytesRead;
			ConnectionStatus retStatus = ConnectionStatus.OK;
			unsafe
			{
				fixed (byte* rx = m_receiveBuffer)
				{
					FT_STATUS status = FTD2XX.FT_Read(m_hComm, rx, (uint)answer.Length, out bytesRead);
					if ((FT_STATUS.FT_OK != status) || (answer.Length != bytesRead))
					{
						retStatus = ConnectionStatus.CONNECTION_ERROR;
					}
					else
					{
						for (int i = 0; i < answer.Length && ConnectionStatus.OK == retStatus; i++)
						{
							if (m_receiveBuffer[i] != answer[i])
							{
								retStatus = ConnectionStatus.PROTOCOL_ERROR;
							}
						}
						OnlineStatusMessage(".");
					}
				}
			}
			return retStatus;
		}

		/// <summary>
		/// Writes up to len bytes into m_receiveBuffer from index 0; a read that returns fewer than
		/// len bytes counts as CONNECTION_ERROR.
		/// </summary>
		private ConnectionStatus ReceiveSequence(uint len)
		{
			FT_STATUS status;
			uint bytesRead;
			unsafe
			{
				fixed (byte* rx = m_receiveBuffer)
				{
					status = FTD2XX.FT_Read(m_hComm, rx, len, out bytesRead);
				}
			}

			if ((FT_STATUS.FT_OK != status) || (len != bytesRead))
			{
				return ConnectionStatus.CONNECTION_ERROR;
			}

			return ConnectionStatus.OK;
		}
		#endregion
	}
}
