/*
 * Runs the device's online measurement mode over a command channel. startInternal sends the start
 * command with the requested interval, reads back the interval the device actually uses, derives
 * timeouts from it and launches a receive thread. That thread locks the command channel for the
 * whole session and reads one packet at a time. It splits each packet into per-channel blocks,
 * each a 14-byte header plus a payload cut into act, min and max thirds, and passes the result to
 * the caller's delegate with a status word. A channel that sends an empty block is marked lost for
 * the rest of the session, and the session ends once every channel up to the highest number seen
 * is lost. stop() or that condition clears the shared onlineModeActive flag, and the thread then
 * sends the end command and drains packets; a null read while still active is handled as a
 * disconnect instead.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using CommandList = Seldelio.Comm.intern.Command;

namespace Seldelio.Comm.intern.ServiceMasterConnect
{
    /**
     * Dataformat: 16 ByteHeader
     * 0-15   Dataheader
     * ----4 Bytes!----
     * 4-5    Channel Nr
     * 6-7    DataFormat: 3/4
     * 8-9    no of Bytes
     * ----8 Bytes!----
     * 10-17  Timestamp, ms
     * ==14 Bytes or multiple of a 14 Byte Bundle
     * 26-  Object List
     * 
     * DataFormat 3:
     * 18-    Act Values, Shorts, 2 Bytes
     * 18+2*n Min Values, Shorts, 2 Bytes
     * 18+4*n Max Values, Shorts, 2 Bytes
     * 
     * DataFormat 4:
     * 18-    Act Values, UINTs 4Bytes
     * 18+4*n Min Values, UINTs, 4 Bytes
     * 18+8*n Max Values, UINTs, 4 Bytes
     * ====================================
     */

    public class SMCOnlineModeImpl : MarshalByRefObject, IOnlineMode
    {
        #region Constants

        /// <summary>
        /// Offset of the first channel block within a packet; bytes 0 to 3 hold a status word that
        /// is later ORed into the reported status. The offsets below are relative to the start of
        /// each channel block: number at +0, format at +2, payload length at +4 and an 8-byte
        /// timestamp at +6, giving the 14-byte block header.
        /// </summary>
        public const int CHANNEL_HEADER_OFFSET                 = 4;
        public const int CHANNEL_HEADER_CHANNELNUMBER_OFFSET   = 0;
        public const int CHANNEL_HEADER_CHANNELDATAFORMAT_OFFSET= 2;
        public const int CHANNEL_HEADER_LENGTH_OFFSET          = 4;
        public const int CHANNEL_HEADER_TIMESTAMP_OFFSET       = 6;
        public const int CHANNEL_HEADER_LENGTH                 = 14;
        /// <summary>
        /// Size of every per-channel array in the receive thread. Channel numbers 0 to 254 are
        /// accepted, and a block carrying 255 or more stops parsing of the rest of that packet.
        /// </summary>
        public const int MAX_NR_OF_CHANELS                     = 255;
        /// <summary>
        /// Base values only; startInternal adds twice the interval reported by the device. For
        /// example, a reported 100 ms gives 5200 ms.
        /// </summary>
        private const int NO_DATA_ON_ONE_CHANNEL_TIMEOUT_MS    = 5000; //[ms]Timeout if there is no data in this time on 1 channel
        private const int NO_DATA_ON_ALL_CHANNELS_ONLINEMODE_TIMEOUT_MS = 5000; //[ms]Timeout if there is no data in this time on all channels


        private const int INVALID_VALUE_HIGH_BYTE = 0x79;
        private const int INVALID_VALUE_LOW_BYTE  = 0x18;


        // metatdata elements
        private const string SM_ONLINE_DATA                    = "SMCOnlineData";
        private const string OBJ_VERSION_ELEMENT_NAME          = "objVersion";
        private const string SM_TYPE_ELEMENT_NAME              = "SMType";
        private const string CHANNELS_ELEMENT_NAME             = "channels";
        private const string CHANNEL_ELEMENT_NAME              = "ChannelSMC";
        private const string INPUT_TYPE_ELEMENT_NAME           = "Chandle";
        private const string INTERVAL_ELEMENT_NAME             = "interval";
        private const string CHANNEL_DATATYPE_ELEMENT_NAME     = "formatTypeUint";
        private const string ACT_VALUES_SERIALIZED_SM_ELEMENT_NAME = "rawActValuesSerializedSMC";
        private const string MIN_VALUES_SERIALIZED_SM_ELEMENT_NAME = "rawMinValuesSerializedSMC";
        private const string MAX_VALUES_SERIALIZED_SM_ELEMENT_NAME = "rawMaxValuesSerializedSMC";


        // metatdata elements values
        private const string OBJ_VERSION_VALUE                 = "1";
        private const string SM_TYPE_VALUE                     = "SMC";
        private const string CHANNEL_OBJ_VERSION_VALUE         = "1";
        private const string CHANNEL_SM_TYPE_VALUE             = "SMC";



        #endregion

        /// <summary>
        /// Shared by the caller's command methods and the receive thread, which also uses it as its
        /// lock object for the entire session.
        /// </summary>
        private CommandChannel m_CommandChannel;

        private int    m_oneChannelTimeout       = NO_DATA_ON_ONE_CHANNEL_TIMEOUT_MS;  // Timeout if there is no data in this time on 1 channel
        private int    m_allChannelsTimeout      = NO_DATA_ON_ALL_CHANNELS_ONLINEMODE_TIMEOUT_MS;  // Timeout if there is no data in this time on all channels
        /// <summary>
        /// Set by startInternal before the thread starts. It is cleared by stop(), by the thread
        /// when all channels are lost, or after a disconnect, and the thread's outer loop runs
        /// while it stays true.
        /// </summary>
        private bool   onlineModeActive          = false;
        /// <summary>
        /// Kept as a plain Delegate so the thread can choose at run time between data callbacks
        /// (OnlineModeDataDelegate) and statistics callbacks (SMCOnlineModeStatsDelegate).
        /// </summary>
        private Delegate m_onlineModeDelegate     = null;
        private System.Threading.Thread m_oThread = null;
        private bool   m_disposed                = false;
        /// <summary>
        /// Sample interval in ms as answered by the device at start. The gap check, the per-channel
        /// timeout and the min/max interval statistics all use this value rather than the requested
        /// one.
        /// </summary>
        private int    m_measDataInterval        = 0; //return by the device
        /// <summary>
        /// Highest channel number seen since the thread started. channelsTimeOutCheck scans only
        /// indices 0 up to this value, and it is updated before a block's length is validated.
        /// </summary>
        private uint maxChannelIndex             = 0;
        /// <summary>
        /// Per-packet extra status, reset to NO_PROBLEM at the start of each packet and set to
        /// SENSOR_LOST when a channel is dropped. It is ORed into the device's status word.
        /// </summary>
        private OnlineModeErrorCodeBitmask seldelioCommError = OnlineModeErrorCodeBitmask.NO_PROBLEM;

        public static readonly byte[] hexList = { 0x30, 0x31, 0x32, 0x33, 0x34, 0x35, 0x36, 0x37, 0x38, 0x39, 0x41, 0x42, 0x43, 0x44, 0x45, 0x46 };

        /// <summary>
        /// One flag per channel, allocated fresh at each thread start. Once set to true, an entry
        /// is never cleared during that session.
        /// </summary>
        private Boolean[] m_invalidChannel = null;

        /// <summary>
        /// Only stores the channel. The thread, arrays and timeouts are all set up by
        /// startInternal.
        /// </summary>
        public SMCOnlineModeImpl(CommandChannel channel)
        {
            m_CommandChannel = channel;
        }

        /// <summary>
        /// Only sets the flag that makes start, stop and sendStopMeasurementMessage throw
        /// InvalidOperationException; it does not touch the thread or the channel.
        /// </summary>
        public void Dispose()
        {
            m_disposed = true;
        }

        /**
         * Extracts the value(s) of a channel from the message
         */
        private byte[] measurementGetValues(byte[] data, int dataPosition, int channelDataLength, UInt16 channelNumber)
        {

            // Returns a new array holding channelDataLength bytes from dataPosition. The caller's
            // length check on the whole block keeps the copy inside the packet.
            byte[] retValue = new byte[channelDataLength];

            Array.Copy(data, dataPosition, retValue, 0, channelDataLength);

            return retValue;
        }


        /** 
         * Checks whether all channels up to the highest channel index are disabled.
         */
        private Boolean channelsTimeOutCheck()
        {
            // Starts as true and falls to false at the first channel not marked invalid. Channels
            // in range that have never sent a block are still false, so they keep the session
            // alive.
            Boolean ret_value = true;

            try
            {           
                // The bound is inclusive, so with maxChannelIndex 3 the entries for channels 0, 1,
                // 2 and 3 are checked.
                for (int i = 0; i <= maxChannelIndex; i++)
                {
                    if (m_invalidChannel[i] != true)
                    {
                        ret_value = false;
                        break;
                    }
                }
            }
            catch (System.Exception e)
            {
                throw e;
            }

            return ret_value;
        }

        /// <summary>
        /// Body of the receive thread, started by startInternal. Each loop pass reads one packet,
        /// parses its channel blocks into the reused onlineData, checks timestamps for gaps, and
        /// dispatches data or statistics. It exits through the end handshake when onlineModeActive
        /// turns false, or returns early after a null read while still active.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        private void onlineModeReceiveThread(Object oThreadParameter)
        {
            SimpleLogger.log.WriteLine("Thread started");

            // Reset so that channel numbers from an earlier session do not widen the range checked
            // by channelsTimeOutCheck.
            maxChannelIndex = 0;
            Boolean onlineModeStarted = false;
            OnlineModeErrorCodeBitmask channelsStatus = OnlineModeErrorCodeBitmask.NO_PROBLEM;
            byte[] readOnlineData;
            // Time of the last dispatch. The statistics path measures deltaTime against it, and it
            // is reset when the first packet arrives.
            DateTime oldTime = DateTime.Now; //Overtake first DateTime

            /// Debub variables
            DateTime startTime = DateTime.Now;
            UInt32 MAXIMUM_TIME = 0;
            UInt32 totalTimeDelta = 0;
            Int64 totalDataLength = 0;
            UInt32 maxDataRate = 0;
            // Starts at the largest UInt32 so that the first interval seen replaces it.
            UInt32 MIN_INTERVAL = 0xFFFFFFFF;
            UInt32 MAX_INTERVAL = 0;
            UInt32 measurementCounterChannel = 0;

            SMCOnlineModeStats debugInformation = new SMCOnlineModeStats();
            debugInformation.averageDataRate = 0;
            debugInformation.channelCounter = 0;
            debugInformation.dataLength = 0;
            debugInformation.dataRate = 0;
            debugInformation.deltaTime = 0;
            debugInformation.maxDataRate = 0;
            debugInformation.maxInterval = 0;
            debugInformation.maxTime = 0;
            debugInformation.measurementsCounter = 0;
            debugInformation.minInterval = 0;
            // A zero TimeSpan, because a time is subtracted from itself.
            debugInformation.runningTime = startTime.Subtract(startTime);


            // Last block timestamp per channel. A stored 0 means no earlier block, so the gap
            // check is skipped for a channel's first block.
            UInt64[] lastDataPackageTimeCodes = new UInt64[MAX_NR_OF_CHANELS];
            byte[] lastActValCode = new byte[MAX_NR_OF_CHANELS];
            byte[] lastActValCode2 = new byte[MAX_NR_OF_CHANELS];
            m_invalidChannel = new Boolean[MAX_NR_OF_CHANELS];
            // Time each channel last delivered a non-empty block. All entries are reset to the
            // current time when the first packet arrives.
            DateTime[] channelTimeouts = new DateTime[MAX_NR_OF_CHANELS];


            for (int i = 0; i < MAX_NR_OF_CHANELS; i++)
            {
                lastDataPackageTimeCodes[i] = 0;
                lastActValCode[i] = 0;
                lastActValCode2[i] = 0;
                m_invalidChannel[i] = false;
                channelTimeouts[i] = startTime;
            }

            // Reused for every packet: its channel list is cleared at the start of each one, and
            // callers receive a new OnlineData built from it.
            OnlineData onlineData = new OnlineData();

            // The lock is held for the whole session, including the end handshake, so any other
            // code locking m_CommandChannel waits until the thread finishes.
            lock (m_CommandChannel)
            {
                do
                {
                    try
                    {
                        readOnlineData = SMCCmdChannelUtils.readOnlineData(m_CommandChannel);
                    }
                    catch(System.Exception e)
                    {
                        throw e;
                    }

                    // A null read is handled in the else branch below: it counts as a disconnect
                    // while the mode is active, and otherwise it lets the loop end.
                    if (readOnlineData != null)
                    {
                        try
                        {
                            // Parsing starts after the 4-byte status word.
                            int dataPosition = CHANNEL_HEADER_OFFSET;
                            UInt32 onlineModeElements = 0;
                            UInt32 channelCounter = 0;
                            UInt64 lastTimestamp = 0;
                            UInt16 channelNumber = 0;
                            UInt16 dataFormat = 0;
                            UInt16 dataLength_i = 0;
                            measurementCounterChannel = 0;
                            UInt32 number_TimestampError;

                            seldelioCommError = OnlineModeErrorCodeBitmask.NO_PROBLEM;


                            onlineData.Channels.Clear();

                            //Can not use do while loop here, because retarded channels which produce no output could accidentally be checked as dataPosition < readOnlineData.Length
                            if (readOnlineData.Length > CHANNEL_HEADER_OFFSET)
                            {
                                do
                                {
                                    // At least 6 bytes must remain to read the channel number,
                                    // format and length. For example, a 30-byte packet with
                                    // dataPosition 26 leaves 4 bytes, so parsing stops and the
                                    // channels collected so far are still dispatched.
                                    if (readOnlineData.Length - dataPosition < CHANNEL_HEADER_LENGTH_OFFSET + 2)
                                    {
                                        SimpleLogger.log.WriteLine("Incomplete channel header, dataPosition : {0}", dataPosition);
                                        break;
                                    }

                                    try
                                    {
                                        number_TimestampError = 0;
                                        lastTimestamp = 0;
                                        //Fetch Data length
                                        channelNumber =     BitConverter.ToUInt16(readOnlineData, dataPosition);
                                        // BitConverter reads these fields in the machine's byte
                                        // order.
                                        dataFormat =        BitConverter.ToUInt16(readOnlineData, dataPosition + CHANNEL_HEADER_CHANNELDATAFORMAT_OFFSET);
                                        dataLength_i =      BitConverter.ToUInt16(readOnlineData, dataPosition + CHANNEL_HEADER_LENGTH_OFFSET);
                                    }
                                    catch (System.Exception e)
                                    {
                                        throw e;
                                    }

                                    // This bound keeps the index within the 255-entry arrays, and
                                    // the break drops the remaining blocks of this packet only.
                                    if (channelNumber >= MAX_NR_OF_CHANELS)
                                    {
                                        SimpleLogger.log.WriteLine("Invalid channel number : {0}", channelNumber);
                                        SimpleLogger.log.WriteLine("dataPosition : {0}", dataPosition);
                                        SimpleLogger.log.WriteLine("dataFormat : {0}", dataFormat);
                                        SimpleLogger.log.WriteLine("length : {0}", dataLength_i);
                                        break;
                                    }

                                    if (maxChannelIndex < channelNumber)
                                    {
                                        maxChannelIndex = channelNumber;
                                    }

                                    // The header and payload must both fit. For example, a block
                                    // at position 4 with length 60 needs 74 bytes from there, so
                                    // the packet must be at least 78 bytes long; a zero length
                                    // skips this check.
                                    if (dataLength_i > 0 && readOnlineData.Length - dataPosition < CHANNEL_HEADER_LENGTH + dataLength_i)
                                    {
                                        SimpleLogger.log.WriteLine("Invalid channel data length : {0}", dataLength_i);
                                        SimpleLogger.log.WriteLine("dataPosition : {0}", dataPosition);
                                        SimpleLogger.log.WriteLine("channel number : {0}", channelNumber);
                                        break;
                                    }

                                    // A zero-length payload, or any block on a channel already
                                    // marked invalid, is reported as sensor lost. That branch
                                    // skips the header and the payload.
                                    if (dataLength_i > 0 && m_invalidChannel[channelNumber] != true)
                                    {
                                        try
                                        {
                                            channelTimeouts[channelNumber] = DateTime.Now;
                                            lastTimestamp = BitConverter.ToUInt64(readOnlineData, dataPosition + CHANNEL_HEADER_TIMESTAMP_OFFSET);

                                            // The gap is the block's timestamp minus the time its
                                            // samples span minus the previous block's timestamp.
                                            // Formats above 4 count 12 payload bytes per sample
                                            // and the others count 6.
                                            if (lastDataPackageTimeCodes[channelNumber] > 0)
                                            {
                                                if (dataFormat > 4)
                                                {
                                                    // Worked example for format 3: length 60 gives 10
                                                    // samples, and at an interval of 100 the span is
                                                    // 1000. With a previous stamp of 5000 and a new one
                                                    // of 7000, 7000 - 1000 - 5000 = 1000 > 100, so a gap
                                                    // of 1000 ms is logged as 10 missing values.
                                                    if (lastTimestamp - (UInt32)((dataLength_i / 12) * m_measDataInterval) - lastDataPackageTimeCodes[channelNumber] > (UInt32)m_measDataInterval)
                                                    {
                                                        number_TimestampError = (UInt32)((Int64)lastTimestamp - (Int64)((dataLength_i / 12) * (long)m_measDataInterval) - (Int64)lastDataPackageTimeCodes[channelNumber]) / (UInt32)m_measDataInterval;
                                                        SimpleLogger.log.WriteLine(DateTime.Now.ToString("dd.MM.yyyy-HH:mm:ss.ffff") + " Timestamp error, channel: {0} missing: {1}ms ({2} Values) last Act: {3:x02} {4:x02}",
                                                            channelNumber, lastTimestamp - (UInt64)((dataLength_i / 12)) * (UInt32)m_measDataInterval - lastDataPackageTimeCodes[channelNumber], number_TimestampError, lastActValCode[channelNumber], lastActValCode2[channelNumber]);
                                                        SimpleLogger.log.WriteLine("Length: " + dataLength_i.ToString());
                                                    }
                                                }
                                                else 
                                                {
                                                    if (lastTimestamp - (UInt32)((dataLength_i / 6) * m_measDataInterval) - lastDataPackageTimeCodes[channelNumber] > (UInt32)m_measDataInterval)
                                                    {
                                                        number_TimestampError = (UInt32)((Int64)lastTimestamp - (Int64)((dataLength_i / 6) * (long)m_measDataInterval) - (Int64)lastDataPackageTimeCodes[channelNumber]) / (UInt32)m_measDataInterval;
                                                        SimpleLogger.log.WriteLine(DateTime.Now.ToString("dd.MM.yyyy-HH:mm:ss.ffff") + " Timestamp error, channel: {0} missing: {1}ms ({2} Values) last Act: {3:x02} {4:x02}",
                                                            channelNumber, lastTimestamp - (UInt64)((dataLength_i / 6)) * (UInt32)m_measDataInterval - lastDataPackageTimeCodes[channelNumber], number_TimestampError, lastActValCode[channelNumber], lastActValCode2[channelNumber]);
                                                        SimpleLogger.log.WriteLine("Length: " + dataLength_i.ToString());
                                                    }
                                                }
                                            }
                                            // Stored even when a gap was logged, so each block is
                                            // compared only with the one just before it.
                                            lastDataPackageTimeCodes[channelNumber] = lastTimestamp;
                                        }
                                        catch (System.Exception e)
                                        {
                                            throw e;
                                        }

                                        // Moves from the header to the payload; the payload length
                                        // is added after the values are copied.
                                        dataPosition += CHANNEL_HEADER_LENGTH;

                                        try
                                        {
                                            if (dataLength_i > 0 || DateTime.Now.Subtract(channelTimeouts[channelNumber]).TotalMilliseconds > m_oneChannelTimeout)
                                            {
                                                if (m_invalidChannel[channelNumber] != true)
                                                {
                                                    OnlineChannelData chan = new OnlineChannelData();
                                                    // Integer division, so a length of 61 gives three
                                                    // 20-byte slices; the leftover byte is skipped
                                                    // because the position still advances by the full
                                                    // length.
                                                    int dataLength_perValue = (dataLength_i / 3);
                                                    chan.Chandle = channelNumber;
                                                    chan.Interval = m_measDataInterval;

                                                    chan.FormatType = dataFormat;
                                                    chan.actValues = measurementGetValues(readOnlineData, dataPosition, dataLength_perValue, channelNumber);
                                                    chan.minValues = measurementGetValues(readOnlineData, dataPosition + dataLength_perValue, dataLength_perValue, channelNumber);
                                                    chan.maxValues = measurementGetValues(readOnlineData, dataPosition + 2 * dataLength_perValue, dataLength_perValue, channelNumber);

                                                    onlineData.Channels.Add(chan);

                                                    if (m_measDataInterval < MIN_INTERVAL)
                                                    {
                                                        MIN_INTERVAL = (UInt32)m_measDataInterval;
                                                    }
                                                    if (m_measDataInterval > MAX_INTERVAL)
                                                    {
                                                        MAX_INTERVAL = (UInt32)m_measDataInterval;
                                                    }
                                                    // Always divides by 6, whatever the format, so for
                                                    // 4-byte formats the count is twice the number of
                                                    // samples.
                                                    measurementCounterChannel += dataLength_i / 6u;
                                                    onlineModeElements++;
                                                }
                                            }
                                        }
                                        catch (System.Exception e)
                                        {
                                            throw e;
                                        }

                                        // Counts blocks that carried a payload; the sensor-lost
                                        // blocks in the else branch are not counted.
                                        channelCounter++;
                                        dataPosition += dataLength_i;
                                    }
                                    else 
                                    {
                                        try
                                        {
                                            dataPosition += CHANNEL_HEADER_LENGTH + dataLength_i;

                                            OnlineChannelData chan = new OnlineChannelData();
                                            chan.Chandle = channelNumber;
                                            chan.SensorLostInfo = true; 
                                            onlineData.Channels.Add(chan);
                                            onlineModeElements++;

                                            //disable channel forever
                                            m_invalidChannel[channelNumber] = true;

                                            seldelioCommError = OnlineModeErrorCodeBitmask.SENSOR_LOST;                                           
                                        }
                                        catch (System.Exception e)
                                        {
                                            throw e;
                                        }
                                    }

                                }
                                while (dataPosition < readOnlineData.Length); //Length == the message length? Dunnow, but it works                   
                            }

                            try
                            {
                                // Combines the device's status word from bytes 0 to 3 with this
                                // packet's local errors. For example, a device word of 0 plus a
                                // dropped channel reports only SENSOR_LOST.
                                channelsStatus = (OnlineModeErrorCodeBitmask)(System.BitConverter.ToUInt32(readOnlineData, 0) | (uint)seldelioCommError);

                                // Runs on the first packet only. It restarts every channel timeout
                                // from now, resets the interval maximum and clears
                                // NO_MEASUREMENT_DATA_POSSIBLE from the status of this first
                                // dispatch.
                                if (onlineModeStarted == false)
                                {
                                    for (int i = 0; i < MAX_NR_OF_CHANELS; i++)
                                    {
                                        channelTimeouts[i] = DateTime.Now;
                                    }
                                    
                                    onlineModeStarted = true;
                                    oldTime = DateTime.Now;
                                    MAX_INTERVAL = 0;
                                    channelsStatus &= ~(OnlineModeErrorCodeBitmask.NO_MEASUREMENT_DATA_POSSIBLE); //After this time the not connected error has to disappear
                                }
                            }
                            catch (System.Exception e)
                            {
                                throw e;
                            }

                            // While at least one channel in range is still valid, the packet is
                            // dispatched; otherwise the else branch ends the session.
                            if (channelsTimeOutCheck() != true)
                            {
                                try
                                {
                                    // Data callers get a new OnlineData built from the reused
                                    // instance because onlineData is cleared on the next packet.
                                    // Statistics callers get null data and the debugInformation
                                    // record instead.
                                    if (m_onlineModeDelegate is OnlineModeDataDelegate)
                                    {
                                        ((OnlineModeDataDelegate)m_onlineModeDelegate).Invoke(new OnlineData(onlineData), channelsStatus);
                                        oldTime = DateTime.Now;
                                    }
                                    else if (m_onlineModeDelegate is SMCOnlineModeStatsDelegate)
                                    {
                                        DateTime dateTime = DateTime.Now;
                                        debugInformation.deltaTime = (UInt32)dateTime.Subtract(oldTime).TotalMilliseconds;
                                        oldTime = dateTime;
                                        debugInformation.runningTime = dateTime.Subtract(startTime);

                                        // Deltas of 1,000,000 ms or more are left out of the
                                        // maximum.
                                        MAXIMUM_TIME = ((debugInformation.deltaTime > MAXIMUM_TIME) && (debugInformation.deltaTime < 1000000)) ? debugInformation.deltaTime : MAXIMUM_TIME;
                                        totalTimeDelta += debugInformation.deltaTime;
                                        totalDataLength += readOnlineData.Length;
                                        //Var is UINT, 10 seconds limit is a cross-check, may be changed                               
                                        if (totalTimeDelta > 10000)
                                        {
                                            // Bytes per second over a window longer than 10 s. For
                                            // example, 120000 bytes over 10050 ms gives 120000000
                                            // / 10050 = 11940; both totals then start again from
                                            // zero.
                                            debugInformation.averageDataRate = (uint)(totalDataLength * 1000) / totalTimeDelta;
                                            totalDataLength = 0;
                                            totalTimeDelta = 0;
                                        }
                                        if (debugInformation.deltaTime > 0)
                                        {
                                            // Skipped when the delta is 0 ms, so the previous rate
                                            // stays.
                                            debugInformation.dataRate = (uint)((readOnlineData.Length * 1000) / debugInformation.deltaTime);
                                        }
                                        maxDataRate = (debugInformation.dataRate > maxDataRate) ? debugInformation.dataRate : maxDataRate;

                                        debugInformation.channelCounter = channelCounter;
                                        debugInformation.dataLength = (uint)readOnlineData.Length;
                                        debugInformation.maxDataRate = maxDataRate;
                                        debugInformation.maxTime = MAXIMUM_TIME;
                                        debugInformation.measurementsCounter = measurementCounterChannel;
                                        debugInformation.minInterval = MIN_INTERVAL;
                                        debugInformation.maxInterval = MAX_INTERVAL;
                                        ((SMCOnlineModeStatsDelegate)m_onlineModeDelegate).Invoke(null, channelsStatus, debugInformation);
                                    }
                                }
                                catch (System.Exception e)
                                {
                                    throw e;
                                }
                            }
                            else  //Send empty messages on problems to avoid trouble in GUI or other layers (UDPClient...)
                            {
                                try
                                {
                                    // Only data delegates receive this final packet, and only when
                                    // it holds channel entries such as the sensor-lost markers.
                                    if (onlineData.Channels.Count > 0 && (m_onlineModeDelegate is OnlineModeDataDelegate))
                                    {
                                        ((OnlineModeDataDelegate)m_onlineModeDelegate).Invoke(new OnlineData(onlineData), channelsStatus);
                                        oldTime = DateTime.Now;
                                    }

                                    SimpleLogger.log.WriteLine(DateTime.Now.ToString("dd.MM.yyyy-HH:mm:ss.ffff") + " received empty data packet");
                                    SimpleLogger.log.WriteLine(DateTime.Now.ToString("dd.MM.yyyy-HH:mm:ss.ffff") + " Stopped onlineMode, no data");
                                    // Ends the outer loop, so the thread goes on to the end
                                    // command and drain below.
                                    onlineModeActive = false;
                                }
                                catch (System.Exception e)
                                {
                                    throw e;
                                }
                            }


                        }
                        catch (System.Exception e)
                        {
                            // Logs the exception with a timestamp and throws it again, so it
                            // leaves the receive thread.
                            SimpleLogger.log.WriteLine(DateTime.Now.ToString("dd.MM.yyyy-HH:mm:ss.ffff") + " Exception in onlineModeThread: " + e);
                            throw e;
                        }
                    }
                    else
                    {
                        // A null read after stop() has cleared the flag skips this branch, and the
                        // loop condition then ends the loop.
                        if (onlineModeActive != false)
                        {
                            //Try to send end message to device
                            try
                            {
                                // Errors from this write are swallowed so that the channel is
                                // still closed and the caller is still notified.
                                m_CommandChannel.writeInt((int)CommandList.ONLINEMODE_ENDE, 0);
                            }
                            catch
                            {
                            }
                            m_CommandChannel.close();

                            SimpleLogger.log.WriteLine(DateTime.Now.ToString("dd.MM.yyyy-HH:mm:ss.ffff") + " Error onlineMode timeout or unexpected command");
                            if (m_onlineModeDelegate is OnlineModeDataDelegate)
                            {
                                ((OnlineModeDataDelegate)m_onlineModeDelegate).Invoke(null, OnlineModeErrorCodeBitmask.DEVICE_DISCONNECTED);
                            }
                            onlineModeActive = false;

                            // Returns without the end handshake below, because the channel has
                            // just been closed.
                            return;
                        }
                    }
                }
                while (onlineModeActive != false);

                // Tells the device to leave online mode once the loop has ended normally.
                m_CommandChannel.writeInt((int)CommandList.ONLINEMODE_ENDE, 0);
                SimpleLogger.log.WriteLine(DateTime.Now.ToString("dd.MM.yyyy-HH:mm:ss.ffff") + " OnlineMode end, wait for device response");

                // Reads and discards packets until a read returns null, which the log below counts
                // as the device's acknowledgement.
                do
                {
                } while (SMCCmdChannelUtils.readOnlineData(m_CommandChannel) != null);

                SimpleLogger.log.WriteLine(DateTime.Now.ToString("dd.MM.yyyy-HH:mm:ss.ffff") + " Device acked onlinemode end");
                if (m_onlineModeDelegate is OnlineModeDataDelegate)
                {
                    ((OnlineModeDataDelegate)m_onlineModeDelegate).Invoke(null, OnlineModeErrorCodeBitmask.ONLINE_MODE_EXITED);
                }
            }
        }
        /// <summary>
        /// Both public overloads forward to startInternal. The delegate's run-time type later
        /// decides which callback path the thread uses.
        /// </summary>
        public void start(TimeSpan interval, OnlineModeDelegate onlineModeDelegate)
        {
            startInternal(interval, onlineModeDelegate);
        }
        public void start(TimeSpan interval, OnlineModeDataDelegate onlineModeDelegate)
        {
            startInternal(interval, onlineModeDelegate);
        }

        public void startInternal(TimeSpan interval, System.Delegate onlineModeDelegate)
        {
            // Requested interval in ms, at least 300. The connection timeout is this plus 3000, so
            // 100 ms gives 3300 and 1000 ms gives 4000.
            UInt32 intervalTimeoutMS = Math.Max(300, (UInt32)interval.TotalMilliseconds);


            // Checked only after the interval is computed, so a disposed instance still throws
            // before any command is sent.
            if (m_disposed)
            {
                throw new System.InvalidOperationException("online mode not active");
            }

            if (onlineModeDelegate == null)
            {
                throw new ArgumentException();
            }

            // Stored before the thread starts, which reads it for every dispatch.
            m_onlineModeDelegate = onlineModeDelegate;
            m_CommandChannel.getCommunicationChannel().setConnetionTimeoutInterval(intervalTimeoutMS + 3000); //Interval timeout + 3s, should be enought
            // Start measurement
            m_CommandChannel.write2Ints((int)CommandList.ONLINEMODE_MEASUREMENT_START, (UInt32)300, (UInt32)interval.TotalMilliseconds);
            // Reads the device's reply to the start command, which the code uses as the actual
            // sample interval for gap checks and timeouts.
            m_measDataInterval = m_CommandChannel.readInt(); //Send for debug purposes
                
            SimpleLogger.log.WriteLine(DateTime.Now.ToString("dd.MM.yyyy-HH:mm:ss.ffff") + " Device acked onlineMode start - interval: " + m_measDataInterval.ToString());
            // Cyclic read
            m_oneChannelTimeout = NO_DATA_ON_ONE_CHANNEL_TIMEOUT_MS + 2 * m_measDataInterval;
            m_allChannelsTimeout = NO_DATA_ON_ALL_CHANNELS_ONLINEMODE_TIMEOUT_MS + 2 * m_measDataInterval;


            // Must be true before the thread starts so that the thread's loop condition holds
            // after its first pass.
            this.onlineModeActive = true;
            m_oThread = new System.Threading.Thread(onlineModeReceiveThread);
            // The thread receives the command channel as its parameter, although it uses the
            // m_CommandChannel field directly.
            m_oThread.Priority =System.Threading.ThreadPriority.AboveNormal;
            m_oThread.Start(m_CommandChannel);

            // Spins until the new thread is running, so start returns only after the receive loop
            // has begun.
            while (!m_oThread.IsAlive)
            { }	// Warten auf den Start des Receivethreads
        }

        /// <summary>
        /// Clears the flag first so that the thread leaves its loop after its current read. It then
        /// shortens the connection timeout to 3 s and sends the end command.
        /// </summary>
        public void stop()
        {
            if (m_disposed)
            {
                throw new System.InvalidOperationException("online mode not active");
            }

            onlineModeActive = false;
            m_CommandChannel.getCommunicationChannel().setConnetionTimeoutInterval(3000); //Set timeout to 3s
            m_CommandChannel.writeInt((int)CommandList.ONLINEMODE_ENDE, 0);
            while (m_oThread != null && m_oThread.IsAlive);
            // Reached only after the busy-wait above sees the thread finish, so a later start
            // creates a new thread.
            m_oThread = null;
        }

        /// <summary>
        /// Sends STOP_MEASUREMENT on its own, without changing the online-mode flag or the thread.
        /// A failed write is logged and not passed on, but a disposed instance still throws.
        /// </summary>
        public void sendStopMeasurementMessage()
        {
            if (m_disposed)
            {
                throw new System.InvalidOperationException("online mode not active");
            }

            try
            {
                m_CommandChannel.writeInt((int)CommandList.STOP_MEASUREMENT, (UInt32)0);
            }
            catch (System.Exception e)
            {
                SimpleLogger.log.WriteLine("Error while sending stop measurement message: " + e);
            }
        }
    }
}
