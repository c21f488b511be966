/*
 * Talks to the FCU device through the FTDI D2XX driver. Open opens the adapter by serial number
 * and sets no flow control, 8N1, 9600 baud and 2000 ms timeouts. It remembers the device in the
 * settings only after every step succeeds. Send writes one 16-byte packet carrying a product code
 * and a float factor. Receive sends a 16-byte request and reads a 16-byte reply, which must pass
 * its leading byte and checksum checks. Every packet ends with a CRC-16 over its first 14 bytes.
 * Status text is published through the shared Connection channel at each stage.
 */
using System;
using SensoWin.Utilities;

namespace SensoWin.Communication
{
    public class FCUConnection : Connection
    {
        //data members
        const uint m_minTimeout = 2000;

        /// <summary>
        /// Driver handle from FT_OpenEx. It is valid only while m_isConnected is true.
        /// </summary>
        UIntPtr m_hComm;
        /// <summary>
        /// Start value for the CRC in BuildFCUChecksum.
        /// </summary>
        ushort FCU_CS_START_VAL =(ushort)0xFFFF;

        //methods
        public override ConnectionStatus Open(DeviceInfo deviceInfo, uint expectedTransmissionRate)
        {
            // The expected transmission rate is ignored because this device runs at a fixed baud
            // rate.
            return Open(deviceInfo);
        }
        unsafe public ConnectionStatus Open(DeviceInfo deviceInfo)
        {
            // Refuses to open twice, or for any device kind other than FCU.
            if (IsConnected() || deviceInfo.Device != DeviceInfo.DeviceType.FCU)
            {
                return ConnectionStatus.CONNECTION_ERROR;
            }
            Connection.OnlineStatusMessage(StringLoader.getInstance().LoadString("KEY_FCU_SHORT") + ": " + StringLoader.getInstance().LoadString("KEY_COM_OPEN"));
            FT_STATUS ret= FT_STATUS.FT_OTHER_ERROR;
            
            // fixed pins the serial-number array so the native call gets a pointer that cannot
            // move.
            fixed (byte* bptr = deviceInfo.FCUDeviceInfo.FTDIDeviceInfo.serialNumber)
            	ret = FTD2XX.FT_OpenEx(bptr, FTD2XX.FT_OPEN_BY_SERIAL_NUMBER, out m_hComm);

            if (ret != FT_STATUS.FT_OK)
            {
                // Clears the status text after a failed open.
                Connection.OnlineStatusMessage("");
                return ConnectionStatus.CONNECTION_ERROR;
            }

            // Set before configuration so the Close calls on the failure paths below actually
            // release the handle, since Close acts only when connected.
            m_isConnected = true;
            //set serial port status
            ret = FTD2XX.FT_SetFlowControl(m_hComm, 0, 0, 0);
            if (ret != FT_STATUS.FT_OK)
            {
                Close();
                return ConnectionStatus.CONNECTION_ERROR;
            }
            // In D2XX, stop bits 0 means one stop bit and parity 0 means none, giving 8N1.
            ret = FTD2XX.FT_SetDataCharacteristics(m_hComm, 8, 0, 0);
            if (ret != FT_STATUS.FT_OK)
            {
                Close();
                return ConnectionStatus.CONNECTION_ERROR;
            }
            ret = FTD2XX.FT_SetBaudRate(m_hComm, 9600);
            if (ret != FT_STATUS.FT_OK)
            {
                Close();
                return ConnectionStatus.CONNECTION_ERROR;
            }
            
            //set timeouts
            ret = FTD2XX.FT_SetTimeouts(m_hComm, m_minTimeout, m_minTimeout);
            if (ret != FT_STATUS.FT_OK)
            {
                Close();
                return ConnectionStatus.CONNECTION_ERROR;
            }

            // Saves the device identification at once, and only after a fully successful open.
            BasicSettings.getInstance().LastUsedDeviceName = deviceInfo.GetIdentification();
            BasicSettings.SerializeObject(BasicSettings.getInstance());

            Connection.OnlineStatusMessage(StringLoader.getInstance().LoadString("KEY_FCU_SHORT") + ": " + StringLoader.getInstance().LoadString("KEY_COM_CONNECTED"));
            return ConnectionStatus.OK;
        }
        override public void Close()
        {
            if (IsConnected())
            {
                Connection.OnlineStatusMessage(StringLoader.getInstance().LoadString("KEY_FCU_SHORT") + ": " + StringLoader.getInstance().LoadString("KEY_COM_CLOSE"));
                if (IsReceiving())
                {
                    // This class keeps the base SendStopSequence, which does nothing, so Stop only
                    // clears the receive flags here.
                    Stop();
                }
                // The close result is not checked, and the connection is marked closed either way.
                FT_STATUS ret = FTD2XX.FT_Close(m_hComm);
                m_isConnected = false;
            }
            Connection.OnlineStatusMessage( "");
        }
        unsafe public ConnectionStatus Send(UInt32 productCode, float factor)
        {
            if (!IsConnected())
            {
                return ConnectionStatus.CONNECTION_ERROR;
            }

            // Purge mask 3 clears both the receive and transmit buffers, so stale bytes cannot be
            // taken as part of the exchange.
            FT_STATUS ret = FTD2XX.FT_Purge(m_hComm, 3);
            if (ret != FT_STATUS.FT_OK)
            {
                return ConnectionStatus.CONNECTION_ERROR;
            }
            //build packet
            byte[] sendBuffer = new byte[16];
            // Layout: command byte 0xE0, a zero byte, the product code in bytes 2–5 with the low
            // byte first, zeros in 6–9, the factor in 10–13 and the checksum in 14–15. For
            // example, 0x12345678 is sent as 78 56 34 12.
            sendBuffer[0] = 0xe0;
            sendBuffer[1] = 0x00;
            sendBuffer[2] = (byte)(productCode & 0xff);
            sendBuffer[3] = (byte)((productCode >> 8) & 0xff);
            sendBuffer[4] = (byte)((productCode >> 16) & 0xff);
            sendBuffer[5] = (byte)((productCode >> 24) & 0xff);
            sendBuffer[6] = 0x00;
            sendBuffer[7] = 0x00;
            sendBuffer[8] = 0x00;
            sendBuffer[9] = 0x00;

            // BitConverter uses the machine's byte order, which is little-endian on x86, for the
            // four IEEE float bytes.
            byte[] floatBuffer = BitConverter.GetBytes(factor);
            sendBuffer[10] = floatBuffer[0];
            sendBuffer[11] = floatBuffer[1];
            sendBuffer[12] = floatBuffer[2];
            sendBuffer[13] = floatBuffer[3];

            // The checksum covers the first 14 bytes and is stored high byte first in this packet.
            UInt16 checksum = this.BuildFCUChecksum(sendBuffer, 14, FCU_CS_START_VAL);
            sendBuffer[14] = (byte)((checksum >> 8) & 0xff);
            sendBuffer[15] = (byte)((checksum) & 0xff);

            // send buffer
            Connection.OnlineStatusMessage(StringLoader.getInstance().LoadString("KEY_FCU_SHORT") + ": " + StringLoader.getInstance().LoadString("KEY_SEND"));
            uint bytesWritten;
            fixed (byte* bptr = sendBuffer)
            {
                ret = FTD2XX.FT_Write(m_hComm, bptr, (uint)sendBuffer.Length, out bytesWritten);
            }
            // A short write counts as a failure as well.
            if ((ret != FT_STATUS.FT_OK) || bytesWritten != sendBuffer.Length)
            {
                return ConnectionStatus.CONNECTION_ERROR;
            }
            return ConnectionStatus.OK;
        }
        unsafe public ConnectionStatus Receive(out UInt32 productCode, out float factor)
        {
            // Both outputs get defaults first, because every return path must assign out
            // parameters.
            productCode = 0;
            factor = 1.0f;
            if (!IsConnected())
            {
                return ConnectionStatus.CONNECTION_ERROR;
            }

            Connection.OnlineStatusMessage(StringLoader.getInstance().LoadString("KEY_FCU_SHORT") + ": " + StringLoader.getInstance().LoadString("KEY_RECEIVE"));
            FT_STATUS ret = FTD2XX.FT_Purge(m_hComm, (uint)3);
            if (ret != FT_STATUS.FT_OK)
            {
                return ConnectionStatus.CONNECTION_ERROR;
            }

            // The request is command byte 0xE1 followed by 13 zero bytes and the checksum.
            byte[] sendBuffer = new byte[16];
            //build packet
            sendBuffer[0] = 0xe1;
            for (int i = 1; i <= 13; i++)
            {
                sendBuffer[i] = 0x00;
            }
            UInt16 checksum = BuildFCUChecksum(sendBuffer, 14, FCU_CS_START_VAL);
            // This request stores the checksum low byte first, the opposite of Send.
            sendBuffer[14] = (byte)((checksum) & 0xff);
            sendBuffer[15] = (byte)((checksum >> 8) & 0xff);
            uint bytesWritten;
            //send
            fixed (byte* bptr = sendBuffer)
            {
                ret = FTD2XX.FT_Write(m_hComm, bptr, (uint)sendBuffer.Length, out bytesWritten);
            }
            if ((ret != FT_STATUS.FT_OK) || (bytesWritten != sendBuffer.Length))
            {
                return ConnectionStatus.CONNECTION_ERROR;
            }
            //get
            byte[] recvBuffer = new byte[16];
            uint bytesRead;
            
            fixed (byte* bptr = recvBuffer)
            {
                // FT_Read waits up to the 2000 ms read timeout. Fewer than 16 bytes is reported as
                // no answer.
                ret = FTD2XX.FT_Read(m_hComm, bptr, (uint)recvBuffer.Length, out bytesRead);
            }

            if ((ret != FT_STATUS.FT_OK) || (bytesRead != recvBuffer.Length))
            {
                return ConnectionStatus.CONNECTION_ERROR_FCU_NO_ANSWER;
            }

            //compute checksum
            checksum = BuildFCUChecksum(recvBuffer, 14, FCU_CS_START_VAL);
            // The reply must start with 0xE2 and carry its checksum low byte first.
            if (((ushort)recvBuffer[14] != (checksum & 0xff)) || ((ushort)recvBuffer[15] != ((checksum >> 8) & 0xff)) || (recvBuffer[0] != (byte)0xe2))
            {
                return ConnectionStatus.PROTOCOL_ERROR;
            }
            // Rebuilds the product code from bytes 2–5, low byte first, mirroring the layout Send
            // writes.
            productCode = (UInt32)(productCode | (UInt32)(recvBuffer[2]));
            productCode = (UInt32)(productCode | ((UInt32)(recvBuffer[3] << 8)));
            productCode = (UInt32)(productCode | ((UInt32)(recvBuffer[4] << 16)));
            productCode = (UInt32)(productCode | ((UInt32)(recvBuffer[5] << 24)));
            //factor
            factor = BitConverter.ToSingle(recvBuffer, 10);

            return ConnectionStatus.OK;
        }

        /// <summary>
        /// MSB-first CRC-16 with polynomial 0x1021 over the first u16_len bytes; the loop stops
        /// early if data is shorter. With a start value of 0xFFFF, the ASCII text "123456789" gives
        /// 0x29B1.
        /// </summary>
        private UInt16 BuildFCUChecksum(byte[] data, UInt16 u16_len, UInt16 u16_crc)
        {
            byte ix=0;
            byte u8t_high;
            for (; u16_len > 0 && ix < data.Length; u16_len--)
            {
                byte u8_ix;
                UInt16 u16t_msg;
                u16t_msg = (UInt16)(data[ix]);
                u16t_msg <<= 8;
                ix++;

                // Each byte is XORed into the high half of the CRC before eight shift steps.
                u16_crc = (ushort)(u16_crc ^ u16t_msg);

                for (u8_ix = 0; u8_ix < 8; u8_ix++)
                {
                    u8t_high = 0;
                    // The top bit is captured before the shift discards it. If it was set, the
                    // polynomial is XORed in after the shift.
                    if ((u16_crc & 0x8000) == 0x8000) 
                    {
                        u8t_high = 1;
                    }
                    u16_crc = (ushort)(u16_crc << 1);
                    if (u8t_high == 1) 
                    {
                        u16_crc = (ushort)(u16_crc ^ 0x1021);
                    }
                }
            }
            return (u16_crc);
        }
    }
}
