/*
 * Streams live measurements from a device over a CommandChannel and passes them to a caller's
 * delegate as XML text. startInternal sends the start command, reads back the interval the device
 * will use, derives the timeouts from it and launches onlineModeReceiveThread, which locks the
 * channel for its whole life. The thread reads packets and splits them into per-channel blocks of
 * 6-byte records. It turns each block into hexadecimal act, min and max strings and fills
 * timestamp gaps by repeating the last act value. stop clears the shared onlineModeActive flag and
 * waits; the thread then sends the end command and drains the channel before reporting
 * ONLINE_MODE_EXITED.
 */
using System;
using System.Text;
using System.Xml;
using Microsoft.Win32;
using System.Threading;

namespace Seldelio.Comm.intern.ServiceMasterPlus
{
    /// <summary>
    /// Dispose only raises a flag: afterwards start, stop and sendStopMeasurementMessage throw
    /// InvalidOperationException, while a receive thread that is already running is not touched.
    /// </summary>
    public class SMPOnlineModeImpl : MarshalByRefObject, IOnlineMode, IDeviceMode, IDisposable
    {
        #region "Constructor"

        /// <summary>
        /// The channel is only stored here; nothing is sent to the device until startInternal.
        /// </summary>
        public SMPOnlineModeImpl(CommandChannel channel)
        {
            m_CommandChannel = channel;
        }
        #endregion

        #region "IDisposeable-members"

        private CommandChannel m_CommandChannel;
        /// <summary>
        /// Shared between the caller's thread and the receive thread. startInternal sets it, and
        /// stop, the all-channels timeout and a null read while active clear it; the receive loop
        /// runs while it is true.
        /// </summary>
        private bool onlineModeActive;

        public void Dispose()
        {
            m_disposed = true;
        }

        #endregion

        #region "-members"

        /// <summary>
        /// Turns one channel block into text, four hex characters per 6-byte record, using only the
        /// two bytes at offset + i and offset + i + 1. Calling it with offset, offset + 2 and
        /// offset + 4 therefore picks act, min or max out of the same records. The high byte is
        /// written first: record bytes 0x34, 0x12 give "1234". A length of 0 or the invalid marker
        /// value marks the channel invalid, sets SENSOR_LOST and returns the marker text alone.
        /// </summary>
        private string measurementsToHexString(byte[] data,int offset, int length, int channelNumber)
        {
            int byteCounter = 0;
            byte[] bytes;
            if (length > 0)
            {
                // length / 3 * 2 is four output bytes per 6-byte record: length 12 gives 8 bytes.
                // The caller only passes lengths that are whole multiples of 6.
                bytes = new byte[length / 3 * 2];

                for (int i = 0; i < length; i += 6)
                {
                    // 121 and 24 equal INVALID_VALUE_HIGH_BYTE and INVALID_VALUE_LOW_BYTE. On a
                    // match, the text built so far is dropped and replaced by the marker's own
                    // four hex characters. The channel then stays invalid for the rest of the
                    // session, so the receive loop skips its later blocks.
                    if (data[offset + i + 1] == 121 && data[offset + i] == 24)
                    {
                        m_invalidChannel[channelNumber] = true;
                        seldelioCommError = OnlineModeErrorCodeBitmask.SENSOR_LOST;
                        bytes = new byte[4];
                        bytes[0] = hexList[7];
                        bytes[1] = hexList[9];
                        bytes[2] = hexList[1];
                        bytes[3] = hexList[8];
                        SimpleLogger.log.WriteLine(DateTime.Now.ToString("dd.MM.yyyy-HH:mm:ss.ffff") + " received invalid value on channel {0}", channelNumber);
                        break;
                    }
                    // hexList maps a nibble 0..15 to its ASCII digit or upper-case letter, so >> 4
                    // and & 0x0F yield the two characters of one byte.
                    bytes[byteCounter++] = hexList[data[offset + i + 1] >> 4];
                    bytes[byteCounter++] = hexList[data[offset + i + 1] & 0x0F];
                    bytes[byteCounter++] = hexList[data[offset + i] >> 4];
                    bytes[byteCounter++] = hexList[data[offset + i] & 0x0F];
                }

            }
            else
            {
                // Reached for a block without records. The receive loop only passes such a block
                // on after the channel stayed silent longer than m_oneChannelTimeout, so the
                // channel is then reported as lost with the marker text.
                m_invalidChannel[channelNumber] = true;
                seldelioCommError = OnlineModeErrorCodeBitmask.SENSOR_LOST;
                bytes = new byte[4];
                bytes[0] = hexList[7];
                bytes[1] = hexList[9];
                bytes[2] = hexList[1];
                bytes[3] = hexList[8];
                SimpleLogger.log.WriteLine(DateTime.Now.ToString("dd.MM.yyyy-HH:mm:ss.ffff") + " timeout on channel {0}", channelNumber);
            }

            // Every byte comes from hexList, so ASCII decoding loses nothing.
            ASCIIEncoding asci = new ASCIIEncoding();

            return asci.GetString(bytes);
        }

        /// <summary>
        /// Builds the filler for a timestamp gap: numberOfValues copies of the channel's last act
        /// value in the same high-byte-first form. Example: data0 0x34, data1 0x12, 2 values give
        /// "12341234". Zero returns an empty string, so nothing is prepended when no gap was found.
        /// The same act filler is also prepended to the min and max strings.
        /// </summary>
        private string generateCopiedMeasurementsString(byte data0, byte data1, uint numberOfValues)
        {
            if (numberOfValues == 0)
            {
                return "";
            }
            byte[] bytes = new byte[numberOfValues * 4];

            for (int i = 0; i < numberOfValues * 4; i += 4)
            {
                bytes[i] = hexList[data1 >> 4];
                bytes[i + 1] = hexList[data1 & 0x0F];
                bytes[i + 2] = hexList[data0 >> 4];
                bytes[i + 3] = hexList[data0 & 0x0F];
            }
            ASCIIEncoding asci = new ASCIIEncoding();

            return asci.GetString(bytes);
        }

        /// <summary>
        /// Runs on the worker thread for one whole online-mode session, reading one packet per loop
        /// pass. A packet is a 4-byte status word followed by channel blocks. Each block is a
        /// 12-byte header (ushort channel number, ushort data length, ulong timestamp) plus length
        /// bytes of 6-byte records. The per-channel arrays live only in this method, so each start
        /// begins from clean state.
        /// </summary>
        void onlineModeReceiveThread(object oThreadParameter)
        {
            SimpleLogger.log.WriteLine("Thread started");
            UTF8Encoding encoding = new UTF8Encoding();
            bool firstMessageArrived = false;
            OnlineModeErrorCodeBitmask nErrorCode = OnlineModeErrorCodeBitmask.NO_PROBLEM;
            byte[] resultArray;
            // lastSendTime marks the last delivery, or the first packet, and drives both the stats
            // delta and the all-channels timeout; timeoutTime keeps the thread start time as the
            // base for runningTime.
            DateTime lastSendTime = DateTime.Now;
            DateTime timeoutTime = DateTime.Now;
            uint nTime = 0;
            long nAllData = 0;
            uint maxDataRate = 0;
            uint minInterval = uint.MaxValue;
            uint maxInterval = 0;
            uint maxTime = 0;
            SMPOnlineModeStats stats;
            // stats is a struct, so each field is assigned before it can be passed to the
            // delegate.
            stats.averageDataRate = 0;
            stats.channelCounter = 0;
            stats.dataLength = 0;
            stats.dataRate = 0;
            stats.deltaTime = 0;
            stats.maxDataRate = 0;
            stats.maxInterval = 0;
            stats.maxTime = 0;
            stats.measurementsCounter = 0;
            stats.minInterval = 0;
            // Subtracting a time from itself gives a zero TimeSpan.
            stats.runningTime = timeoutTime.Subtract(timeoutTime);
            // Channel numbers index these 54-slot arrays; headers with a larger number are
            // rejected before any index is used.
            m_invalidChannel = new bool[54];
            DateTime[] lastDataTime = new DateTime[54];
            ulong[] lastTimeStampOnChannel = new ulong[54];

            byte[] lastActLow = new byte[54];
            byte[] lastActHigh = new byte[54];
            
           
            for (int i = 0; i < 54; i++)
            {
                lastTimeStampOnChannel[i] = 0;
                lastActLow[i] = 0;
                lastActHigh[i] = 0;
                m_invalidChannel[i] = false;
                lastDataTime[i] = timeoutTime;
            }
            // The lock is held until the session ends, including the shutdown handshake, so other
            // code locking the same object waits that long.
            lock (m_CommandChannel)
            {
                do
                {
                    // A null result ends the session. It counts as a disconnection while
                    // onlineModeActive is still true, and as the normal way out of the loop once
                    // stop has cleared the flag.
                    resultArray = SMPCmdChannelUtils.readOnlineData(m_CommandChannel);
                    if (resultArray != null)
                    {
                        try
                        {
                            int nOffset = CHANNEL_HEADER_OFFSET;
                            uint numberOfChannelWithData = 0;
                            uint numberOfChannel = 0;
                            ulong tempTimeStamp = 0;
                            ushort tempChannelNumber = 0;
                            ushort tempChannelLength = 0;
                            uint countDataPackets = 0;
                            uint missingValues = 0;


                            // Reset per packet so that SENSOR_LOST set by measurementsToHexString
                            // only reaches the error code of the packet in which it happened.
                            seldelioCommError = OnlineModeErrorCodeBitmask.NO_PROBLEM;
                            // A fresh document is built for every packet; channel elements are
                            // added under the channels element.
                            XmlDocument xmlResponseDoc = new XmlDocument();
                            XmlElement rootElement = xmlResponseDoc.CreateElement(SM_ONLINE_DATA);
                            xmlResponseDoc.AppendChild(rootElement);
                            XmlElement objVersionElement = xmlResponseDoc.CreateElement(OBJ_VERSION_ELEMENT_NAME);
                            objVersionElement.AppendChild(xmlResponseDoc.CreateTextNode(OBJ_VERSION_VALUE));
                            rootElement.AppendChild(objVersionElement);
                            XmlElement smTypeElement = xmlResponseDoc.CreateElement(SM_TYPE_ELEMENT_NAME);
                            smTypeElement.AppendChild(xmlResponseDoc.CreateTextNode(SM_TYPE_VALUE));
                            rootElement.AppendChild(smTypeElement);
                            XmlElement channelsElement = xmlResponseDoc.CreateElement(CHANNELS_ELEMENT_NAME);
                            rootElement.AppendChild(channelsElement);

                            //wenn nur der Kanal-Head mitgeschickt wird, dann keine Daten schicken
                            if (resultArray.Length > 4)
                            {
                                // Each pass consumes a 12-byte header and then tempChannelLength
                                // data bytes, until the offset reaches the end of the packet.
                                do
                                {
                                    missingValues = 0;
                                    tempTimeStamp = 0;
                                    // Fewer than 12 remaining bytes cannot hold a header; they are
                                    // ignored, and channels built so far are still delivered.
                                    if (resultArray.Length - nOffset < CHANNEL_HEADER_LENGTH)
                                    {
                                        SimpleLogger.log.WriteLine(DateTime.Now.ToString("dd.MM.yyyy-HH:mm:ss.ffff") + " incomplete channel header at offset {0}", nOffset);
                                        break;
                                    }
                                    tempChannelNumber = System.BitConverter.ToUInt16(resultArray, nOffset);
                                    tempChannelLength = System.BitConverter.ToUInt16(resultArray, nOffset + 2);
                                    // Rejects a channel number outside the arrays, a length that
                                    // is not whole records, or a length running past the packet
                                    // end. The loop stops, so later blocks of the packet are lost
                                    // but earlier ones stay in the document.
                                    if (tempChannelNumber >= m_invalidChannel.Length ||
                                        tempChannelLength % 6 != 0 ||
                                        tempChannelLength > resultArray.Length - nOffset - CHANNEL_HEADER_LENGTH)
                                    {
                                        SimpleLogger.log.WriteLine(DateTime.Now.ToString("dd.MM.yyyy-HH:mm:ss.ffff") + " invalid channel header, channel: {0} length: {1}", tempChannelNumber, tempChannelLength);
                                        break;
                                    }
                                    // Only a non-empty block of a still-valid channel refreshes
                                    // its last-data time and is gap-checked. An empty block leaves
                                    // the time untouched, so the silence can grow toward
                                    // m_oneChannelTimeout.
                                    if (tempChannelLength > 0 && !m_invalidChannel[tempChannelNumber])
                                    {
                                        lastDataTime[tempChannelNumber] = DateTime.Now;
                                        tempTimeStamp = System.BitConverter.ToUInt64(resultArray, nOffset + 4);
                                        // The code counts 10 timestamp units per interval
                                        // millisecond and allows one interval of tolerance; a
                                        // channel's first block (last stamp 0) is never checked.
                                        // Example: interval 100, length 12 (2 records), last stamp
                                        // 50000 give a threshold of 50000 + 2000 + 1000 = 53000. A
                                        // stamp of 55000 then gives (55000 - 2000 - 50000) / 1000
                                        // = 3 missing values.
                                        if (lastTimeStampOnChannel[tempChannelNumber] > 0 && tempTimeStamp > lastTimeStampOnChannel[tempChannelNumber] + (uint)(tempChannelLength / 6 * m_measDataInterval * 10) + (uint)(m_measDataInterval * 10))
                                        {
                                            missingValues = (uint)(tempTimeStamp - (ulong)(tempChannelLength / 6) * (ulong)(m_measDataInterval * 10) - lastTimeStampOnChannel[tempChannelNumber]) / (10 * (uint)m_measDataInterval);
                                            SimpleLogger.log.WriteLine(DateTime.Now.ToString("dd.MM.yyyy-HH:mm:ss.ffff") + " Timestamp error, channel: {0} missing: {1}ms (" +
                                                "{2} Values) last Act: " + "{3:x02} {4:x02}", tempChannelNumber, (tempTimeStamp - (ulong)(tempChannelLength / 6) * (ulong)(m_measDataInterval * 10) - lastTimeStampOnChannel[tempChannelNumber]) / 10, missingValues, lastActLow[tempChannelNumber], lastActHigh[tempChannelNumber]);
                                            SimpleLogger.log.WriteLine("Length: " + tempChannelLength.ToString());
                                        }
                                        // Stored after the check so the channel's next block is
                                        // compared with this one.
                                        lastTimeStampOnChannel[tempChannelNumber] = tempTimeStamp;

                                    }
                                    // nOffset now points at the block's first record, the base for
                                    // the hex conversions below.
                                    nOffset += CHANNEL_HEADER_LENGTH;
                                    // An element is written for a block with data, or for a
                                    // channel silent longer than m_oneChannelTimeout; in the
                                    // latter case the empty block makes measurementsToHexString
                                    // mark the channel lost. Empty blocks of recently heard
                                    // channels produce no element.
                                    if (tempChannelLength > 0 ||
                                        DateTime.Now.Subtract(lastDataTime[tempChannelNumber]).TotalMilliseconds > m_oneChannelTimeout)
                                    {
                                        //channel ist gültig
                                        if (!m_invalidChannel[tempChannelNumber])
                                        {
                                            
                                            XmlElement channelElement = xmlResponseDoc.CreateElement(CHANNEL_ELEMENT_NAME);
                                            channelsElement.AppendChild(channelElement);

                                            objVersionElement = xmlResponseDoc.CreateElement(OBJ_VERSION_ELEMENT_NAME);
                                            objVersionElement.AppendChild(xmlResponseDoc.CreateTextNode(CHANNEL_OBJ_VERSION_VALUE));
                                            channelElement.AppendChild(objVersionElement);

                                            smTypeElement = xmlResponseDoc.CreateElement(SM_TYPE_ELEMENT_NAME);
                                            smTypeElement.AppendChild(xmlResponseDoc.CreateTextNode(CHANNEL_SM_TYPE_VALUE));
                                            channelElement.AppendChild(smTypeElement);

                                            XmlElement inputTypeElement = xmlResponseDoc.CreateElement(INPUT_TYPE_ELEMENT_NAME);
                                            inputTypeElement.AppendChild(xmlResponseDoc.CreateTextNode(SMPCommandParameterOptions.SMPChannelMap[tempChannelNumber]));
                                            channelElement.AppendChild(inputTypeElement);

                                            XmlElement intervalElement = xmlResponseDoc.CreateElement(INTERVAL_ELEMENT_NAME);
                                            intervalElement.AppendChild(xmlResponseDoc.CreateTextNode(System.Convert.ToString(m_measDataInterval)));
                                            channelElement.AppendChild(intervalElement);


                                            XmlElement actElement = xmlResponseDoc.CreateElement(ACT_VALUES_SERIALIZED_SM_ELEMENT_NAME);
                                            // Act, min and max each get the same gap filler,
                                            // followed by the block read at +0, +2 or +4 within
                                            // each record. If the marker is found, the first call
                                            // already marks the channel invalid, but the min and
                                            // max calls still run on this block.
                                            actElement.AppendChild(xmlResponseDoc.CreateTextNode(generateCopiedMeasurementsString(lastActLow[tempChannelNumber], lastActHigh[tempChannelNumber], missingValues) + measurementsToHexString(resultArray, nOffset, tempChannelLength, tempChannelNumber)));
                                            channelElement.AppendChild(actElement);
                                            XmlElement minElement = xmlResponseDoc.CreateElement(MIN_VALUES_SERIALIZED_SM_ELEMENT_NAME);
                                            minElement.AppendChild(xmlResponseDoc.CreateTextNode(generateCopiedMeasurementsString(lastActLow[tempChannelNumber], lastActHigh[tempChannelNumber], missingValues) + measurementsToHexString(resultArray, nOffset + 2, tempChannelLength, tempChannelNumber)));
                                            channelElement.AppendChild(minElement);
                                            XmlElement maxElement = xmlResponseDoc.CreateElement(MAX_VALUES_SERIALIZED_SM_ELEMENT_NAME);
                                            maxElement.AppendChild(xmlResponseDoc.CreateTextNode(generateCopiedMeasurementsString(lastActLow[tempChannelNumber], lastActHigh[tempChannelNumber], missingValues) + measurementsToHexString(resultArray, nOffset + 4, tempChannelLength, tempChannelNumber)));
                                            channelElement.AppendChild(maxElement);


                                            // m_measDataInterval does not change during a session,
                                            // so these bounds only report that interval;
                                            // maxInterval is reset to 0 on the first packet.
                                            if (m_measDataInterval < minInterval)
                                            {
                                                minInterval = (uint)m_measDataInterval;
                                            }
                                            if (m_measDataInterval > maxInterval)
                                            {
                                                maxInterval = (uint)m_measDataInterval;
                                            }
                                            // Records of this packet, reported as
                                            // stats.measurementsCounter.
                                            countDataPackets += tempChannelLength / 6u;
                                            // Remembers the act bytes of the last record in this
                                            // block. They are used to fill a gap in the next
                                            // block; a block without records keeps the old ones.
                                            if (tempChannelLength > 0)
                                            {
                                                // The final record starts 6 bytes before the block
                                                // end; offsets -6 and -5 address its act value's low
                                                // and high byte.
                                                lastActLow[tempChannelNumber] = resultArray[nOffset + tempChannelLength - 6];
                                                lastActHigh[tempChannelNumber] = resultArray[nOffset + tempChannelLength - 5];
                                            }
                                            // Counts channels that produced an element, lost ones
                                            // included; zero makes the packet count as empty
                                            // below.
                                            numberOfChannelWithData++;
                                        }
                                    }
                                    // Counts every accepted header, with or without an element,
                                    // for stats.channelCounter.
                                    numberOfChannel++;
                                    // Skips the data bytes; with length 0 the next header follows
                                    // directly.
                                    nOffset += tempChannelLength;

                                }
                                while (nOffset < resultArray.Length);

                            }
                            // The packet's first four bytes are the device status word, ORed with
                            // the bits found while parsing. A packet shorter than four bytes
                            // throws here and ends the thread through the catch below.
                            nErrorCode = (OnlineModeErrorCodeBitmask)(BitConverter.ToUInt32(resultArray, 0) | (uint)seldelioCommError);
                            // The first packet is not delivered. It restarts every channel's
                            // silence clock and the send clock, so timeouts count from the first
                            // data rather than from thread start.
                            if (!firstMessageArrived)
                            {
                                for (int i = 0; i < 54; i++)
                                {
                                    lastDataTime[i] = DateTime.Now;
                                }
                                firstMessageArrived = true;
                                lastSendTime = DateTime.Now;
                                maxInterval = 0;

                                //first message -> remove warning/error-bit
                                nErrorCode = nErrorCode & ~OnlineModeErrorCodeBitmask.UNITIALIZED;
                            }
                            else if (numberOfChannelWithData > 0)
                            {
                                // The delegate's runtime type picks the call signature; the stats
                                // delegate also receives running statistics.
                                if (m_onlineModeDelegate is OnlineModeDelegate)
                                {
                                    ((OnlineModeDelegate)m_onlineModeDelegate)(xmlResponseDoc.OuterXml, nErrorCode);
                                    lastSendTime = DateTime.Now;
                                }
                                else if (m_onlineModeDelegate is SMPOnlineModeStatsDelegate)
                                {
                                    DateTime oNow = DateTime.Now;
                                    // Milliseconds since the previous delivery, or since the first
                                    // packet for the first delivery.
                                    stats.deltaTime = (uint)oNow.Subtract(lastSendTime).TotalMilliseconds;

                                    lastSendTime = oNow;
                                    stats.runningTime = oNow.Subtract(timeoutTime);
                                    
                                    // Deltas of 1000000 ms or more are left out of the maximum.
                                    maxTime = stats.deltaTime > maxTime && stats.deltaTime < 1000000 ? stats.deltaTime : maxTime;
                                    nTime += stats.deltaTime;
                                    nAllData += resultArray.Length;

                                    // Average in bytes per second over windows longer than 10 s:
                                    // 60000 bytes in 12000 ms give 60000 * 1000 / 12000 = 5000,
                                    // and both sums restart. averageDataRate stays 0 until the
                                    // first window closes.
                                    if (nTime > 10000)
                                    {
                                        stats.averageDataRate = (uint)(nAllData * 1000) / nTime;
                                        nAllData = 0;
                                        nTime = 0;
                                    }

                                    if (stats.deltaTime > 0)
                                    {
                                        // Rate of this packet alone in bytes per second; with a
                                        // delta of 0 the previous rate is kept.
                                        stats.dataRate = (uint)(resultArray.Length * 1000) / stats.deltaTime;
                                    }
                                    maxDataRate = stats.dataRate > maxDataRate ? stats.dataRate : maxDataRate;
                                    stats.channelCounter = numberOfChannel;
                                    stats.dataLength = (uint)resultArray.Length;
                                    stats.maxDataRate = maxDataRate;
                                    stats.maxTime = maxTime;
                                    stats.measurementsCounter = countDataPackets;
                                    stats.minInterval = minInterval;
                                    stats.maxInterval = maxInterval;

                                    ((SMPOnlineModeStatsDelegate)m_onlineModeDelegate)(xmlResponseDoc.OuterXml, nErrorCode, stats);
                                }
                            }
                            else //if received packet is empty
                            {
                                SimpleLogger.log.WriteLine(DateTime.Now.ToString("dd.MM.yyyy-HH:mm:ss.ffff") + " received empty data packet");
                                // After m_allChannelsTimeout ms without a delivery, the loop ends
                                // and falls into the normal shutdown path below.
                                if (DateTime.Now.Subtract(lastSendTime).TotalMilliseconds > m_allChannelsTimeout)
                                {
                                    SimpleLogger.log.WriteLine(DateTime.Now.ToString("dd.MM.yyyy-HH:mm:ss.ffff") + " Stopped onlineMode, no data");
                                    //no data on any channel for m_allChannelsTimeout -> stop onlineMode
                                    onlineModeActive = false;
                                }
                            }
                        }
                        catch (System.Exception e)
                        {
                            // The exception is logged and rethrown, which ends the thread without
                            // the shutdown handshake or a final delegate call.
                            SimpleLogger.log.WriteLine(DateTime.Now.ToString("dd.MM.yyyy-HH:mm:ss.ffff") + " Exception in onlineModeThread: " + e);
                            throw e;
                        }
                    }
                    else if (onlineModeActive)
                    {
                        try
                        {
                            // Command 5 is attempted with any error ignored. The channel is then
                            // closed, and the delegate gets a null document with
                            // DEVICE_DISCONNECTED.
                            m_CommandChannel.writeInt(5, 0);
                        }
                        catch
                        {
                        }
                        m_CommandChannel.close();
                        SimpleLogger.log.WriteLine(DateTime.Now.ToString("dd.MM.yyyy-HH:mm:ss.ffff") + " Error onlineMode timeout or unexpected command");
                        if (m_onlineModeDelegate is OnlineModeDelegate)
                        {
                            ((OnlineModeDelegate)m_onlineModeDelegate)(null, OnlineModeErrorCodeBitmask.DEVICE_DISCONNECTED);
                        }
                        else if (m_onlineModeDelegate is SMPOnlineModeStatsDelegate)
                        {
                            ((SMPOnlineModeStatsDelegate)m_onlineModeDelegate)(null, OnlineModeErrorCodeBitmask.DEVICE_DISCONNECTED, null);
                        }
                        //output stream can be still active
                        onlineModeActive = false;
                        // Returns before the shutdown handshake, which would write to the channel
                        // just closed.
                        return;
                    }
                }
                while (onlineModeActive);

                // This is the normal end after stop or the all-channels timeout. Command 5 is
                // sent, and packets are read and dropped until readOnlineData returns null; then
                // the delegate gets ONLINE_MODE_EXITED with a null document.
                m_CommandChannel.writeInt(5, 0);
                SimpleLogger.log.WriteLine(DateTime.Now.ToString("dd.MM.yyyy-HH:mm:ss.ffff") + " OnlineMode end, wait for device response");
                do
                {

                }
                while (SMPCmdChannelUtils.readOnlineData(m_CommandChannel) != null);
                SimpleLogger.log.WriteLine(DateTime.Now.ToString("dd.MM.yyyy-HH:mm:ss.ffff") + " Device acked onlinemode end");

                if (m_onlineModeDelegate is OnlineModeDelegate)
                {
                    ((OnlineModeDelegate)m_onlineModeDelegate)(null, OnlineModeErrorCodeBitmask.ONLINE_MODE_EXITED);
                }
                else if (m_onlineModeDelegate is SMPOnlineModeStatsDelegate)
                {
                    ((SMPOnlineModeStatsDelegate)m_onlineModeDelegate)(null, OnlineModeErrorCodeBitmask.ONLINE_MODE_EXITED, null);
                }
            }
        }

        #endregion

        #region "IOnlineMode-members"

       

        /// <summary>
        /// Holds the delegate given to startInternal; the receive thread calls it only if it is one
        /// of the two known delegate types.
        /// </summary>
        private System.Delegate m_onlineModeDelegate;
        private System.Threading.Thread m_oThread = null;
        private bool m_disposed;

        
        /// <summary>
        /// Base silence limits; startInternal adds twice the device interval to each.
        /// </summary>
        private const int NO_DATA_ON_ONE_CHANNEL_TIMEOUT_MS = 5000;
        private const int NO_DATA_ON_ALL_CHANNELS_ONLINEMODE_TIMEOUT_MS = 5000;

        private int m_oneChannelTimeout = NO_DATA_ON_ONE_CHANNEL_TIMEOUT_MS;
        private int m_allChannelsTimeout = NO_DATA_ON_ALL_CHANNELS_ONLINEMODE_TIMEOUT_MS;
        /// <summary>
        /// Interval reported by the device in reply to the start command. It feeds the XML interval
        /// element, the gap check and the timeouts.
        /// </summary>
        private int m_measDataInterval;
        /// <summary>
        /// Per-packet error bits from parsing, set by measurementsToHexString and reset at the
        /// start of each packet.
        /// </summary>
        private OnlineModeErrorCodeBitmask seldelioCommError;
        /// <summary>
        /// Created by the receive thread. A channel once marked stays invalid for the rest of the
        /// session and gets no further elements.
        /// </summary>
        private bool[] m_invalidChannel;

        private const int INVALID_VALUE_HIGH_BYTE = 0x79;
        private const int INVALID_VALUE_LOW_BYTE = 0x18;

        //XML names for data representation
        private const string SM_ONLINE_DATA = "SMPOnlineData";
        private const string OBJ_VERSION_ELEMENT_NAME = "objVersion";
        private const string SM_TYPE_ELEMENT_NAME = "SMType";

        private const string CHANNELS_ELEMENT_NAME = "channels";
        private const string CHANNEL_ELEMENT_NAME = "Channel";
        private const string INPUT_TYPE_ELEMENT_NAME = "inputType";
        private const string INTERVAL_ELEMENT_NAME = "interval";
        private const string ACT_VALUES_SERIALIZED_SM_ELEMENT_NAME = "actValuesSerializedSMP";
        private const string MIN_VALUES_SERIALIZED_SM_ELEMENT_NAME = "minValuesSerializedSMP";
        private const string MAX_VALUES_SERIALIZED_SM_ELEMENT_NAME = "maxValuesSerializedSMP";

        private const string OBJ_VERSION_VALUE = "1";
        private const string SM_TYPE_VALUE = "SMP";

        private const string CHANNEL_OBJ_VERSION_VALUE = "1";
        private const string CHANNEL_SM_TYPE_VALUE = "SMP";
        

        public void start(TimeSpan interval, OnlineModeDelegate onlineModeDelegate)
        {
            // Passes the delegate on as System.Delegate, so the receive thread picks its call
            // shape by type.
            startInternal(interval, onlineModeDelegate);
        }
        public void start(TimeSpan interval, OnlineModeDataDelegate onlineModeDelegate)
        {
            
        }
        
        /// <summary>
        /// Needs a non-disposed object and a non-null delegate. It sends command 1 with 300 and the
        /// requested interval in ms, then blocks on readInt for the interval the device will use.
        /// Both timeouts become 5000 + 2 * interval, so 100 ms gives 5200 ms.
        /// </summary>
        public void startInternal(TimeSpan interval, System.Delegate onlineModeDelegate)
        {
            if (m_disposed)
            {
                throw new InvalidOperationException("online mode not active");
            }
            if (onlineModeDelegate == null)
            {
                throw new ArgumentException();
            }
            m_onlineModeDelegate = onlineModeDelegate;

            m_CommandChannel.write2Ints(1, 300u, (uint)interval.TotalMilliseconds);
            m_measDataInterval = m_CommandChannel.readInt();
            SimpleLogger.log.WriteLine(DateTime.Now.ToString("dd.MM.yyyy-HH:mm:ss.ffff") + " Device acked onlineMode start - interval: " + m_measDataInterval);
            m_oneChannelTimeout = NO_DATA_ON_ONE_CHANNEL_TIMEOUT_MS + 2 * m_measDataInterval;
            m_allChannelsTimeout = NO_DATA_ON_ALL_CHANNELS_ONLINEMODE_TIMEOUT_MS + 2 * m_measDataInterval;        
            onlineModeActive = true;
            m_oThread = new System.Threading.Thread(onlineModeReceiveThread);
            m_oThread.Priority = ThreadPriority.AboveNormal; 
            
            
            m_oThread.Start(m_CommandChannel);

            // Busy-waits so the method returns only once the receive thread is running.
            do
            {
            }
            while (!m_oThread.IsAlive);
        }
        /// <summary>
        /// Clears onlineModeActive and spins until the receive thread ends. The thread notices only
        /// after its current readOnlineData returns and then runs the shutdown handshake, so this
        /// can block for that long. With no thread started, it returns at once.
        /// </summary>
        public void stop()
        {
            if (m_disposed)
            {
                throw new InvalidOperationException("online mode not active");
            }

            onlineModeActive = false;
            do
            {
            }
            while (m_oThread != null && m_oThread.IsAlive);
            m_oThread = null;
        }

        public void sendStopMeasurementMessage()
        {
            if (m_disposed)
            {
                throw new InvalidOperationException("online mode not active");
            }

            try
            {
                // Command 37 is sent without waiting for a reply; any exception is logged and
                // swallowed, so the caller gets no failure signal.
                m_CommandChannel.writeInt(37, 0);
            }
            catch (System.Exception e)
            {
                SimpleLogger.log.WriteLine("Error while sending stop measurement message: " + e);
            }
        }

        #endregion
        // The hexadecimal mapping table - only 09AF
        public static readonly byte[] hexList = {0x30, 0x31, 0x32, 0x33, 0x34, 0x35, 0x36, 0x37,
                                                 0x38, 0x39, 0x41, 0x42, 0x43, 0x44, 0x45, 0x46};
        // The channel header contains the channelnumber and the length of measured data.
        public const int CHANNEL_HEADER_LENGTH = 12;
        // The channel header offset.
        public const int CHANNEL_HEADER_OFFSET = 4;
        // The channel header length offset.
        public const int CHANNEL_HEADER_LENGTH_OFFSET = 2;
        // The channel header timestamp offset.
        public const int CHANNEL_HEADER_TIMESTAMP_OFFSET = 4;
        // The channel header channelnumber offset.
        public const int CHANNEL_HEADER_CHANNELNUMBER_OFFSET = 0;
    }
}
