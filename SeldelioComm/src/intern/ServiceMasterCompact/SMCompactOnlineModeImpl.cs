/*
 * Runs the device's online measurement mode over a shared command channel. startInternal asks the
 * device to stream at a requested interval, reads back the interval it grants, and launches a
 * background receive thread. That thread holds a lock on the command channel while it reads
 * packets. It splits each packet into channel headers and act/min/max value blocks, checks
 * per-channel timestamps for gaps, and passes the result to the registered delegate either as
 * channel data or as throughput statistics. Empty payloads flag a channel as lost; once every
 * channel up to the highest number seen is lost, or stop() clears the active flag, the thread
 * stops the device, drains remaining data and sends a final exit callback. A null read while still
 * active and with no stop in progress is treated as a disconnect: the channel is closed and the
 * thread ends at once.
 */
using System;
using System.Runtime.Remoting;
using System.Threading;
using System.Xml.Serialization;

namespace Seldelio.Comm.intern.ServiceMasterCompact
{
    /// <summary>
    /// Because the class is a MarshalByRefObject, remote callers use the instance by reference. The
    /// receive thread and the public start/stop calls share the fields below, and each call to
    /// start creates a new receive thread.
    /// </summary>
    public class SMCompactOnlineModeImpl : MarshalByRefObject, IOnlineMode
    {
        /// <summary>
        /// The first four bytes of every packet hold a 32-bit status word that is ORed into the
        /// error code passed to callbacks; the first channel header starts after it.
        /// </summary>
        public const int CHANNEL_HEADER_OFFSET = 4;
        /// <summary>
        /// These are offsets within a channel header. The parser uses the literal offsets 0, 2, 4
        /// and 6, which match these values, so changing a constant alone does not move the field
        /// that is read.
        /// </summary>
        public const int CHANNEL_HEADER_CHANNELNUMBER_OFFSET = 0;
        public const int CHANNEL_HEADER_CHANNELDATAFORMAT_OFFSET = 2;
        public const int CHANNEL_HEADER_LENGTH_OFFSET = 4;
        public const int CHANNEL_HEADER_TIMESTAMP_OFFSET = 6;
        /// <summary>
        /// The header is 2+2+2 bytes for number, format and length, plus an 8-byte timestamp; the
        /// payload follows directly after it.
        /// </summary>
        public const int CHANNEL_HEADER_LENGTH = 14;
        /// <summary>
        /// Sizes every per-channel array in the receive thread; a channel number of 255 or more
        /// ends parsing of the packet.
        /// </summary>
        public const int MAX_NR_OF_CHANELS = 255;
        // This values are related to the CTRL_BOX 2.0 online data packet data format 2
        private const int INVALID_VALUE_HIGH_BYTE = 0x79;
        private const int INVALID_VALUE_LOW_BYTE = 0x18;

        private const string SM_ONLINE_DATA = "SMCOnlineData";

        private const string OBJ_VERSION_ELEMENT_NAME = "objVersion";
        private const string SM_TYPE_ELEMENT_NAME = "SMType";
        private const string CHANNELS_ELEMENT_NAME = "channels";
        private const string CHANNEL_ELEMENT_NAME = "ChannelSMC";

        private const string INPUT_TYPE_ELEMENT_NAME = "Chandle";
        private const string INTERVAL_ELEMENT_NAME = "interval";
        private const string CHANNEL_DATATYPE_ELEMENT_NAME = "formatTypeUint";

        private const string ACT_VALUES_SERIALIZED_SM_ELEMENT_NAME = "rawActValuesSerializedSMC";
        private const string MIN_VALUES_SERIALIZED_SM_ELEMENT_NAME = "rawMinValuesSerializedSMC";
        private const string MAX_VALUES_SERIALIZED_SM_ELEMENT_NAME = "rawMaxValuesSerializedSMC";

        private const string OBJ_VERSION_VALUE = "1";
        private const string SM_TYPE_VALUE = "SMC";

        private const string CHANNEL_OBJ_VERSION_VALUE = "1";
        private const string CHANNEL_SM_TYPE_VALUE = "SMC";

        private CommandChannel m_CommandChannel = null;
        /// <summary>
        /// Shared between callers and the receive thread: startInternal sets it, and stop() or the
        /// thread itself clears it, which ends the receive loop.
        /// </summary>
        private bool onlineModeActive = false;

        /// <summary>
        /// These are defaults only; startInternal replaces both with 5000 ms plus two device
        /// intervals.
        /// </summary>
        private int m_oneChannelTimeout = 5000;
        private int m_allChannelsTimeout = 5000;
        private const int NO_DATA_ON_ONE_CHANNEL_TIMEOUT_MS = 5000;
        private const int NO_DATA_ON_ALL_CHANNELS_ONLINEMODE_TIMEOUT_MS = 5000;


        // INFO: Delegate cannot be serialized over RemoteObjects ! 
        private Delegate m_onlineModeDelegate = null;

        /// <summary>
        /// Receive thread of the current session; stop() waits for it to end and then clears the
        /// reference.
        /// </summary>
        private Thread m_oThread = null;

        /// <summary>
        /// Set by Dispose, after which start, stop and sendStopMeasurementMessage throw
        /// InvalidOperationException. Dispose itself does not end a running receive thread.
        /// </summary>
        private bool m_disposed = false;

        /// <summary>
        /// Interval in ms returned by the device on start, which can differ from the requested one;
        /// used for gap detection, each channel's Interval and the statistics.
        /// </summary>
        private int m_measDataInterval = 0;
        /// <summary>
        /// Highest channel number seen since the thread started; it bounds the all-lost check in
        /// channelsTimeOutCheck.
        /// </summary>
        private uint maxChannelIndex = 0;

        /// <summary>
        /// Set to SENSOR_LOST when any channel in the current packet is reported lost; it is reset
        /// at the start of each packet and ORed into the callback error code.
        /// </summary>
        private OnlineModeErrorCodeBitmask seldelioCommError = OnlineModeErrorCodeBitmask.NO_PROBLEM;

        /// <summary>
        /// Per-channel lost flags, allocated fresh when the thread starts. Once a flag is set it
        /// stays set for the rest of that session, so the channel is reported lost in every later
        /// packet.
        /// </summary>
        private bool[] m_invalidChannel = null;

        /// <summary>
        /// This field is used for parsing hexadecimal values into string representations
        /// </summary>
        public static readonly byte[] hexList = new byte[]{0x30, 0x31, 0x32, 0x33, 0x34, 0x35, 0x36, 0x37, 0x38, 0x39,
                                                          0x41, 0x42, 0x43, 0x44, 0x45, 0x46};


        /// <summary>
        /// Default Constructor
        /// </summary>
        /// <param name="channel">the command channel to the device</param>
        public SMCompactOnlineModeImpl(CommandChannel channel)
        {
            // Only stores the channel; nothing is sent to the device until start.
            m_CommandChannel = channel;
        }

        /// <summary>
        /// This function is called when a remote object should be disconnected
        /// </summary>
        // Dispose the remote object
        public void Dispose()
        {
            m_disposed = true;
        }

        /// <summary>
        /// Copies channelDataLength bytes of data, starting at dataPosition, into a new array. The
        /// header check in the receive loop keeps this range inside the packet; otherwise
        /// Array.Copy would throw.
        /// </summary>
        private byte[] measurementGetValues(byte[] data, int dataPosition, int channelDataLength, ushort channelNumber)
        {
            byte[] newValues;

            newValues = new byte[channelDataLength];
            Array.Copy(data, dataPosition, newValues, 0, channelDataLength);
            return newValues;

        }

        /// <summary>
        /// Returns true only when every channel from 0 to maxChannelIndex is flagged lost. A
        /// channel number inside that range that never appeared stays unflagged: with channels 0
        /// and 2 seen and 1 never seen, the result stays false.
        /// </summary>
        private bool channelsTimeOutCheck()
        {
            bool allChannelsTimeout = true;

            try
            {
                for (int i = 0; i <= maxChannelIndex; i++)
                {
                    if (m_invalidChannel[i] == false)
                    {
                        allChannelsTimeout = false;
                        break;
                    }
                }
            }
            catch (System.Exception e)
            {
                throw e; // exception is expected on thread abort
            }

            return allChannelsTimeout;
        }

        // long running thread to receive data from the device
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.NoOptimization)]
        private void onlineModeReceiveThread(Object oThreadParameter)
        {
            // Runs for one online session. The aggregates for the statistics delegate are locals,
            // so they restart with each session; the lost flags are shared with
            // channelsTimeOutCheck through m_invalidChannel.
            SimpleLogger.log.WriteLine("Thread started");

            maxChannelIndex = 0;
            // Stays false until the first packet has been processed; that packet resets the
            // per-channel timers and masks out DATA_OUT_OF_SEQUENCE.
            bool first = false;
            OnlineModeErrorCodeBitmask onlineModeErrorCode = OnlineModeErrorCodeBitmask.NO_PROBLEM;
            byte[] data;
            // lastTime marks the previous callback and is used for deltaTime; thisTime is the
            // session start and is used for runningTime.
            DateTime lastTime = DateTime.Now;
            DateTime thisTime = DateTime.Now;
            long averageChannelCounter = 0;
            uint maxDataRate = 0;
            uint maxTime = 0;
            // Starts at uint.MaxValue so that the first delivered channel sets the minimum.
            uint minInterval = uint.MaxValue;
            uint maxInterval = 0;
            uint measurementCounter = 0;
            uint deltaTimeCounter = 0;
            uint test = 0;
            SMCompactOnlineModeStats onlineModeStats = new SMCompactOnlineModeStats();
            onlineModeStats.averageDataRate = 0;
            onlineModeStats.channelCounter = 0;
            onlineModeStats.dataLength = 0;
            onlineModeStats.dataRate = 0;
            onlineModeStats.deltaTime = 0;
            onlineModeStats.maxDataRate = 0;
            onlineModeStats.maxInterval = 0;
            onlineModeStats.maxTime = 0;
            onlineModeStats.measurementsCounter = 0;
            onlineModeStats.minInterval = 0;
            onlineModeStats.runningTime = thisTime.Subtract(thisTime);
            // All of these are indexed by channel number: the last timestamp per channel for gap
            // detection, the last delivery time per channel in invalidChannel, and the lost flags.
            UInt64[] maxCycleCounter = new UInt64[MAX_NR_OF_CHANELS];
            byte[] actValueHigh = new byte[MAX_NR_OF_CHANELS];
            byte[] actValueLow = new byte[MAX_NR_OF_CHANELS];
            m_invalidChannel = new bool[MAX_NR_OF_CHANELS];
            DateTime[] invalidChannel = new DateTime[MAX_NR_OF_CHANELS];

            for (int i = 0; i < MAX_NR_OF_CHANELS; i++)
            {
                maxCycleCounter[i] = 0;
                actValueHigh[i] = 0;
                actValueLow[i] = 0;
                m_invalidChannel[i] = false;
                invalidChannel[i] = thisTime;
            }
         

            OnlineData newOnlineData = new OnlineData();

            // The lock is held for the whole session, including the final drain, so other code
            // that locks the same channel object waits until the thread ends.
            lock (m_CommandChannel)
            {
                do
                {
                    try
                    {
                        // A null result means nothing was read; that case is handled at the end of
                        // the loop body.
                        data = SMCompactChannelUtils.readOnlineData(m_CommandChannel);
                    }
                    catch (System.Exception e)
                    {
                        throw e; // exception is expected on thread abort
                    }
                    if (data != null)
                    {

                        try
                        {
                            // Parsing starts after the 4-byte status word.
                            int dataPosition = CHANNEL_HEADER_OFFSET;
                            uint measurementCounterPerPacket = 0;
                            uint averageChannelCounterPerPacket = 0;
                            UInt64 thisCounter = 0;
                            ushort channelNumber = 0;
                            ushort channelDataFormat = 0;
                            ushort channelDataLength = 0;

                            // Per-packet counters are reset here, while the aggregates declared
                            // above carry across packets.
                            measurementCounter = 0;
                            test = 0;
                            seldelioCommError = OnlineModeErrorCodeBitmask.NO_PROBLEM;
                            
                            // The same OnlineData is reused for every packet, so it is emptied
                            // before parsing; callbacks receive a new OnlineData built from it.
                            newOnlineData.Channels.Clear();
                            // A packet holding only the status word has no channels, but it still
                            // goes through the error code and delivery steps below with an empty
                            // channel list.
                            if (data.Length > CHANNEL_HEADER_OFFSET)
                            {
                                do
                                {
                                    // Fewer than 14 remaining bytes cannot hold a header, so
                                    // parsing of this packet stops; channels parsed so far are
                                    // still delivered.
                                    if (data.Length - dataPosition < CHANNEL_HEADER_LENGTH)
                                    {
                                        SimpleLogger.log.WriteLine("Incomplete channel header at dataPosition : {0}", dataPosition);
                                        break;
                                    }
                                    try
                                    {
                                        test = 0;
                                        thisCounter = 0;
                                        // The header fields are read with BitConverter, so they
                                        // use the host's byte order.
                                        channelNumber = BitConverter.ToUInt16(data, dataPosition);
                                        channelDataFormat = BitConverter.ToUInt16(data, dataPosition + 2);
                                        channelDataLength = BitConverter.ToUInt16(data, dataPosition + 4);

                                    }
                                    catch (System.Exception e)
                                    {
                                        throw e; // exception is expected on thread abort
                                    }

                                    // A channel number outside the arrays, or a payload longer
                                    // than the bytes left, ends parsing of this packet. For
                                    // example, with 40 bytes left a length of 30 fails, since only
                                    // 26 bytes remain after the header.
                                    if (channelNumber >= MAX_NR_OF_CHANELS || channelDataLength > data.Length - dataPosition - CHANNEL_HEADER_LENGTH)
                                    {
                                        SimpleLogger.log.WriteLine("Invalid channel number : {0}", channelNumber);
                                        SimpleLogger.log.WriteLine("dataPosition : {0}", dataPosition);
                                        SimpleLogger.log.WriteLine("dataFormat : {0}", channelDataFormat);
                                        SimpleLogger.log.WriteLine("length : {0}", channelDataLength);
                                        break;
                                    }

                                    // This is raised for every header that passes the check,
                                    // including those of lost channels.
                                    if (maxChannelIndex < channelNumber)
                                    {
                                        maxChannelIndex = channelNumber;
                                    }

                                    // Only a non-empty payload from a channel not yet lost is
                                    // parsed. A zero length or an already lost channel goes to the
                                    // else branch, which flags the channel as lost.
                                    if ((channelDataLength > 0) && (m_invalidChannel[channelNumber] == false))
                                    {
                                        try
                                        {
                                            // Records when this channel last delivered data; the
                                            // check against m_oneChannelTimeout below uses this
                                            // time.
                                            invalidChannel[channelNumber] = DateTime.Now;
                                            // The 8-byte timestamp at header offset 6 is compared
                                            // with the previous one from the same channel. A
                                            // channel's first packet only records it, because the
                                            // stored value is still zero.
                                            thisCounter = BitConverter.ToUInt64(data, dataPosition + 6);
                                            if (maxCycleCounter[channelNumber] > 0)
                                            {
                                                // Formats above 4 use 12 payload bytes per sample
                                                // and the others use 6, matching three value blocks
                                                // of 4 or 2 bytes. Subtracting samples times
                                                // interval gives the expected previous timestamp,
                                                // and any gap of more than one interval is logged.
                                                // Example: interval 300, length 36 and format 2 give
                                                // 6 samples, or 1800 ms; a previous timestamp of
                                                // 10000 and a current one of 12400 leave 600 > 300,
                                                // so test is 2 missing values.
                                                if (channelDataFormat > 4)
                                                {
                                                    if ((thisCounter - (UInt64)(channelDataLength / 12 * m_measDataInterval) - maxCycleCounter[channelNumber]) > (UInt64)m_measDataInterval)
                                                    {
                                                        test = (uint)((long)thisCounter - (long)(channelDataLength / 12) * m_measDataInterval - (long)maxCycleCounter[channelNumber]) / (uint)m_measDataInterval;
                                                        SimpleLogger.log.WriteLine(DateTime.Now.ToString("dd.MM.yyyy-HH:mm:ss.ffff") + " Timestamp error, channel: {0} missing: {1}ms ({2} Values) last Act: {3:x02} {4:x02}", channelNumber,
                                                                                    thisCounter - (UInt64)(channelDataLength / 12) * (UInt64)m_measDataInterval - maxCycleCounter[channelNumber], test, actValueHigh[channelNumber], actValueLow[channelNumber]);
                                                        SimpleLogger.log.WriteLine("Length: " + channelDataLength);
                                                    }
                                                }
                                                else
                                                {
                                                    if ((thisCounter - (UInt64)(channelDataLength / 6 * m_measDataInterval) - maxCycleCounter[channelNumber]) > (UInt64)m_measDataInterval)
                                                    {
                                                        test = (uint)((long)thisCounter - (long)(channelDataLength / 6) * m_measDataInterval - (long)maxCycleCounter[channelNumber]) / (uint)m_measDataInterval;
                                                        SimpleLogger.log.WriteLine(DateTime.Now.ToString("dd.MM.yyyy-HH:mm:ss.ffff") + " Timestamp error, channel: {0} missing: {1}ms ({2} Values) last Act: {3:x02} {4:x02}", channelNumber,
                                                                                    thisCounter - (UInt64)(channelDataLength / 6) * (UInt64)m_measDataInterval - maxCycleCounter[channelNumber], test, actValueHigh[channelNumber], actValueLow[channelNumber]);
                                                        SimpleLogger.log.WriteLine("Length: " + channelDataLength);
                                                    }
                                                }

                                            }
                                            // The timestamp is stored even when a gap was logged,
                                            // so each check compares only neighbouring packets.
                                            maxCycleCounter[channelNumber] = thisCounter;
                                        }
                                        catch (System.Exception e)
                                        {
                                            throw e; // exception is expected on thread abort
                                        }
                                            // Moves past the header to the payload before it is
                                            // sliced.
                                            dataPosition += CHANNEL_HEADER_LENGTH;
                                        try
                                        {
                                            if ((channelDataLength > 0) || (DateTime.Now.Subtract(invalidChannel[channelNumber]).TotalMilliseconds > m_oneChannelTimeout))
                                            {
                                                if (m_invalidChannel[channelNumber] == false)
                                                {
                                                    OnlineChannelData oChannelData = new OnlineChannelData();
                                                    // The payload is split into three equal blocks for
                                                    // the act, min and max values; with length 36, each
                                                    // block is 12 bytes. Any remainder from a length not
                                                    // divisible by three is skipped by the full-length
                                                    // advance below.
                                                    int chandleSize = (channelDataLength / 3);
                                                    oChannelData.Chandle = channelNumber;
                                                    oChannelData.Interval = m_measDataInterval;
                                                    oChannelData.FormatType = channelDataFormat;
                                                    oChannelData.actValues = measurementGetValues(data, dataPosition, chandleSize, channelNumber);
                                                    oChannelData.minValues = measurementGetValues(data, dataPosition + chandleSize, chandleSize, channelNumber);
                                                    oChannelData.maxValues = measurementGetValues(data, dataPosition + (2 * chandleSize), chandleSize, channelNumber);
                                                    newOnlineData.Channels.Add(oChannelData);
                                                    // Both of these track m_measDataInterval, which is
                                                    // fixed for the session, and are reported to the
                                                    // statistics delegate.
                                                    if (m_measDataInterval < minInterval)
                                                    {
                                                        minInterval = (uint)m_measDataInterval;
                                                    }
                                                    if (m_measDataInterval > maxInterval)
                                                    {
                                                        maxInterval = (uint)m_measDataInterval;
                                                    }
                                                    // Counts length/6 values whatever the format; the
                                                    // total is reported as measurementsCounter.
                                                    measurementCounter += (uint)channelDataLength / 6;
                                                    averageChannelCounterPerPacket++;
                                                }
                                            }
                                        }
                                        catch (System.Exception e)
                                        {
                                            throw e; // exception is expected on thread abort
                                        }
                                        // Counts the parsed channels in the packet and is reported
                                        // as channelCounter; lost channels are not included.
                                        measurementCounterPerPacket++;
                                        dataPosition += channelDataLength;

                                    }
                                    else
                                    {
                                        try
                                        {
                                            // The header and any payload of the lost channel are skipped.
                                            dataPosition += CHANNEL_HEADER_LENGTH + channelDataLength;

                                            // A lost channel is reported as an entry with only
                                            // Chandle and SensorLostInfo set, both in this packet
                                            // and in every later packet of the session.
                                            OnlineChannelData oChannelData = new OnlineChannelData();
                                            oChannelData.Chandle = channelNumber;
                                            oChannelData.SensorLostInfo = true;
                                            newOnlineData.Channels.Add(oChannelData);

                                            averageChannelCounterPerPacket++;
                                            m_invalidChannel[channelNumber] = true;

                                            seldelioCommError = OnlineModeErrorCodeBitmask.SENSOR_LOST;

                                        }
                                        catch (System.Exception e)
                                        {
                                            throw e; // exception is expected on thread abort
                                        }

                                    }

                                } while (dataPosition < data.Length);
                            }
                            try
                            {
                                // The error code is the device status word from the first four
                                // bytes, ORed with SENSOR_LOST when any channel in this packet was
                                // lost.
                                onlineModeErrorCode = (OnlineModeErrorCodeBitmask)(BitConverter.ToUInt32(data, 0) | (uint)seldelioCommError);
                                // On the first packet, the per-channel delivery times and lastTime
                                // restart from now, maxInterval is cleared, and
                                // DATA_OUT_OF_SEQUENCE is masked out of this packet's code.
                                if (first == false)
                                {
                                    for (int i = 0; i < MAX_NR_OF_CHANELS; i++)
                                    {
                                        invalidChannel[i] = DateTime.Now;
                                    }

                                    first = true;
                                    lastTime = DateTime.Now;
                                    maxInterval = 0;
                                    onlineModeErrorCode &= ~OnlineModeErrorCodeBitmask.DATA_OUT_OF_SEQUENCE;
                                }
                            }
                            catch (System.Exception e)
                            {
                                throw e; // exception is expected on thread abort
                            }
                            // While at least one channel is still alive, the packet is delivered
                            // and the loop continues; when all channels are lost, the session is
                            // ended below.
                            if (channelsTimeOutCheck() == false)
                            {
                                try
                                {
                                    // Only these two delegate types are invoked; a delegate of any
                                    // other type gets no callback here.
                                    if (m_onlineModeDelegate is OnlineModeDataDelegate)
                                    {
                                        ((OnlineModeDataDelegate)m_onlineModeDelegate)(new OnlineData(newOnlineData), onlineModeErrorCode);
                                        lastTime = DateTime.Now;
                                    }
                                    else if (m_onlineModeDelegate is SMCompactOnlineModeStatsDelegate)
                                    {
                                        DateTime actDateTime = DateTime.Now;
                                        // deltaTime is the time in ms since the previous
                                        // statistics callback; maxTime ignores deltas of 1,000,000
                                        // ms or more.
                                        onlineModeStats.deltaTime = (uint)actDateTime.Subtract(lastTime).TotalMilliseconds;
                                        lastTime = actDateTime;
                                        onlineModeStats.runningTime = actDateTime.Subtract(thisTime);
                                        maxTime = (onlineModeStats.deltaTime > maxTime && onlineModeStats.deltaTime < 1000000) ? onlineModeStats.deltaTime : maxTime;
                                        deltaTimeCounter += onlineModeStats.deltaTime;
                                        averageChannelCounter += data.Length;
                                        // Bytes are summed until more than 10000 ms have passed;
                                        // averageDataRate then becomes bytes per second. For
                                        // example, 120000 bytes over 10200 ms gives 11764. Both
                                        // sums then start again.
                                        if (deltaTimeCounter > 10000) // 10 sek
                                        {
                                            onlineModeStats.averageDataRate = (uint)(averageChannelCounter * 1000) / deltaTimeCounter;
                                            averageChannelCounter = 0; //average
                                            deltaTimeCounter = 0; // average 10 sek
                                        }
                                        // A zero delta keeps the previous dataRate rather than
                                        // dividing by zero. For example, 4000 bytes arriving 200
                                        // ms after the last callback give 20000 bytes per second.
                                        if (onlineModeStats.deltaTime > 0)
                                        {
                                            onlineModeStats.dataRate = (uint)(data.Length * 1000) / onlineModeStats.deltaTime;
                                        }
                                        maxDataRate = (onlineModeStats.dataRate > maxDataRate) ? onlineModeStats.dataRate : maxDataRate;
                                        onlineModeStats.channelCounter = measurementCounterPerPacket;
                                        onlineModeStats.dataLength = (uint)data.Length;
                                        onlineModeStats.maxDataRate = maxDataRate;
                                        onlineModeStats.maxTime = maxTime;
                                        onlineModeStats.measurementsCounter = measurementCounter;
                                        onlineModeStats.minInterval = minInterval;
                                        onlineModeStats.maxInterval = maxInterval;
                                        ((SMCompactOnlineModeStatsDelegate)m_onlineModeDelegate)(null, onlineModeErrorCode, onlineModeStats);
                                    }
                                    // Jumps to the loop condition, so a stop() that cleared
                                    // onlineModeActive takes effect after this packet.
                                    continue;
                                }
                                catch (System.Exception e)
                                {
                                    throw e; // exception is expected on thread abort
                                }
                            }
                            else
                            {
                                try
                                {
                                    // Channels gathered in this last packet, such as the
                                    // lost-channel entries, are still delivered before the session
                                    // ends.
                                    if (m_onlineModeDelegate is OnlineModeDataDelegate)
                                    {
                                        if (newOnlineData.Channels.Count > 0)
                                        {
                                            ((OnlineModeDataDelegate)m_onlineModeDelegate)(new OnlineData(newOnlineData), onlineModeErrorCode);
                                            lastTime = DateTime.Now;
                                        }
                                    }
                                    SimpleLogger.log.WriteLine(DateTime.Now.ToString("dd.MM.yyyy-HH:mm:ss.ffff") + " received empty data packet");
                                    SimpleLogger.log.WriteLine(DateTime.Now.ToString("dd.MM.yyyy-HH:mm:ss.ffff") + " Stopped onlineMode, no data");
                                    // Clearing the flag ends the loop and leads to the stop, drain
                                    // and exit callback below.
                                    onlineModeActive = false;
                                }
                                catch (System.Exception e)
                                {
                                    throw e; // exception is expected on thread abort
                                }
                            
                            }
                        }
                        catch(System.Exception e)
                        {
                            // Any failure while handling a packet is logged with a timestamp and
                            // rethrown, which leaves the loop and the lock without going through
                            // the stop sequence.
                            SimpleLogger.log.WriteLine(DateTime.Now.ToString("dd.MM.yyyy-HH:mm:ss.ffff") +
                                                        " Exception in onlineModeThread: " + e);
                            throw e;
                        }
                    }
                    else 
                    {
                        // A null read after stop() has cleared the flag, or while a stop is
                        // flagged in SensoWinMemoryCache, is not treated as an error; the loop
                        // condition then decides whether to read again.
                        if(!onlineModeActive || SensoWinMemoryCache.Instance.Contains(SensoWinMemoryCache.StopInProgress))
                        {
                            // break while loop
                        }
                        else
                        {
                            try
                            {
                                // The stop command is best effort, and a failure is ignored
                                // because the channel is closed next anyway.
                                m_CommandChannel.writeInt((int)Command.MEAS_IO_STOP, 0);
                            }
                            catch
                            {
                            }

                            // there was an error, close tcpclient
                            m_CommandChannel.close();

                            SimpleLogger.log.WriteLine(DateTime.Now.ToString("dd.MM.yyyy-HH:mm:ss.ffff") +
                                                       " Error onlineMode timeout or unexpected command");

                            if (m_onlineModeDelegate is OnlineModeDataDelegate)
                            {
                                // data is null : callback can be used to identify an online mode timeout
                                ((OnlineModeDataDelegate) m_onlineModeDelegate)(null,
                                                                                OnlineModeErrorCodeBitmask.
                                                                                    DEVICE_DISCONNECTED);
                            }

                            // Returns directly, so a disconnect leads to no drain and no
                            // ONLINE_MODE_EXITED callback.
                            onlineModeActive = false;
                            return;
                        }
                    }
                } while (onlineModeActive == true);

                // stop measurements
                m_CommandChannel.writeInt((int)Command.MEAS_IO_STOP, 0);

                SimpleLogger.log.WriteLine(DateTime.Now.ToString("dd.MM.yyyy-HH:mm:ss.ffff") + " OnlineMode end, wait for device response");

                // read and discard all channel until buffer is emtpy! - very important to flush the channel
                do {} while (SMCompactChannelUtils.readOnlineData(m_CommandChannel) != null);

                SimpleLogger.log.WriteLine(DateTime.Now.ToString("dd.MM.yyyy-HH:mm:ss.ffff") + " Device acked onlinemode end");

                // IMPORTANT: release channel WITHOUT disconnecting, so that channel channels remain open for access from outside
                if (m_onlineModeDelegate is OnlineModeDataDelegate)
                {
                    ((OnlineModeDataDelegate)m_onlineModeDelegate)(null, OnlineModeErrorCodeBitmask.ONLINE_MODE_EXITED); // final callback - online mode has exited
                }

            }
        }


        /// <summary>
        /// Both overloads pass their delegate on unchanged; the receive thread later chooses the
        /// callback by the delegate's runtime type.
        /// </summary>
        public void start(TimeSpan interval, OnlineModeDelegate onlineModeDelegate)
        {
            startInternal(interval, onlineModeDelegate);
        }

        public void start(TimeSpan interval, OnlineModeDataDelegate onlineModeDelegate)
        {
            startInternal(interval, onlineModeDelegate);
        }

        /// <summary>
        /// This functions activates the onlineMode at the SMCompact device.
        /// The SMCompactOnlineModeImpol Class shows two ways of callback functions. 
        /// A OnlineModeDelegate usable for GUI callback and a OnlineModeDataDelegate for 
        /// GUI and CallBack.
        /// </summary>
        public void startInternal(TimeSpan interval, Delegate onlineModeDelegate)
        {
            // The interval is clamped to at least 300 ms for the connection timeout: 100 ms gives
            // 300 and a 3300 ms timeout, while 2000 ms gives a 5000 ms timeout.
            uint interval_ms = (uint)Math.Max(300, interval.TotalMilliseconds);

            if (m_disposed)
            {
                throw new InvalidOperationException("online mode not active");
            }

            if (null == onlineModeDelegate)
            {
                throw new ArgumentException();
            }

            // The delegate is stored before the device starts streaming, so the thread has it from
            // the first packet.
            this.m_onlineModeDelegate = onlineModeDelegate;

            // extend tcpClient timeout
            m_CommandChannel.getCommunicationChannel().setConnetionTimeoutInterval((uint)interval_ms + 3000);
            
            // Sends the fixed 300 and the requested interval without the clamp above; the device's
            // reply is read next.
            m_CommandChannel.write2Ints((int)Command.MEAS_IO_START, 300, (uint)interval.TotalMilliseconds);

            // check resulting interval
            m_measDataInterval = m_CommandChannel.readInt();

            SimpleLogger.log.WriteLine(DateTime.Now.ToString("dd.MM.yyyy-HH:mm:ss.ffff") + " Device acked onlineMode start - interval: " + m_measDataInterval);

                
            // Both timeouts are 5000 ms plus two device intervals, so an interval of 300 gives
            // 5600 ms.
            m_oneChannelTimeout = NO_DATA_ON_ONE_CHANNEL_TIMEOUT_MS + 2 * m_measDataInterval;
            m_allChannelsTimeout = NO_DATA_ON_ALL_CHANNELS_ONLINEMODE_TIMEOUT_MS + 2 * m_measDataInterval;

            // Set before the thread starts, so its loop condition is true on the first pass.
            onlineModeActive = true;
            m_oThread = new Thread(onlineModeReceiveThread);
            m_oThread.Priority = ThreadPriority.AboveNormal;
            m_oThread.Start(m_CommandChannel);
            // Spins until the thread is alive, so start returns only once the receive thread is
            // running.
            do { } while (!m_oThread.IsAlive);                
        }

        
        public void stop()
        {
            if (m_disposed)
            {
                throw new InvalidOperationException("online mode not active");
            }

            // Cleared first, so the receive loop ends after its current read.
            onlineModeActive = false;

            // restore tcpCLient timeout
            m_CommandChannel.getCommunicationChannel().setConnetionTimeoutInterval(3000);

            // Sent without taking the channel lock that the receive thread holds; the thread then
            // sends its own MEAS_IO_STOP and drains the remaining data before it ends.
            m_CommandChannel.writeInt((int)Command.MEAS_IO_STOP, 0);

            // Spins until the receive thread has finished, including its drain and final callback,
            // so stop returns only after the session is over. The thread may also have ended
            // earlier after a disconnect.
            do { } while ((m_oThread != null) && (m_oThread.IsAlive)) ;
            m_oThread = null;

        }

        /// <summary>
        /// This function send STOPMEAS to the device
        /// IMPORTANT: <remarks>This will not close the onlineMode connection!</remarks>
        /// </summary>
        public void sendStopMeasurementMessage()
        {
            if (m_disposed)
            {
                throw new InvalidOperationException("online mode not active");
            }
            try
            {
                // Failures are logged rather than thrown, and onlineModeActive and the receive
                // thread are left unchanged.
                m_CommandChannel.writeInt((int)Command.STOPMEAS, 0);
            }
            catch (System.Exception e)
            {
                SimpleLogger.log.WriteLine("Error while sending stop measurement message: " + e);
            }
        }
    }

}
