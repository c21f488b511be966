/*
 * Starts online measurement on the device and turns the stream of replies into data records and
 * timed notifications. The constructor passes a four-byte command header and a nested handler to
 * the base command. The handler checks the first four-byte reply, then reads 59-byte records and
 * hands each one to the converter delegate. Three countdowns, sized from the transmission rate,
 * decide when to signal that the maximum save time was reached, that the display should update,
 * and that the temp file should be written. A reply of "J." followed by CR LF instead of the
 * greeting counts as completion and blocks further records.
 */
using SensoWin.DataClasses;
using SensoWin.Utilities;

namespace SensoWin.Communication
{
    public class CommandOnlineMeasurement : SMECommand
    {
        //Constructor
        public CommandOnlineMeasurement(OnlineMeasurementDataHandler converter, OnlineMeasurementResponseHandler responseHandler, int transmissionRate, int maxSaveTime)
            :
            base(new byte[] { (byte)'A', 0, 0x02, (byte)'1' },
                 new InternalResponseHandler(converter, responseHandler, transmissionRate, maxSaveTime)
                )
        {
        }
        //sub class for handling response
        private class InternalResponseHandler: ContinuousResponseHandler
        {
            /// <summary>
            /// Receives each 59-byte record at offset 0. A non-OK result is returned before any
            /// countdown changes, so a rejected record does not advance the timers.
            /// </summary>
            private OnlineMeasurementDataHandler m_converter;
            private OnlineMeasurementResponseHandler m_responseHandler;
            /// <summary>
            /// Intervals that CalculateUpdateCount divides by the transmission rate to get record
            /// counts. With a rate of 100, 500 gives an update every 5 records and 30000 gives a
            /// temp-file write every 300.
            /// </summary>
            const int m_updateFreq = 500;
            const int m_tempFileUpdateFreq = 30000;
            int m_transmissionRate;
            int m_maxSaveTime;
            /// <summary>
            /// Countdowns decremented once per accepted record. Each fires its notification at zero
            /// and is then reloaded.
            /// </summary>
            int m_maxSaveTimeCount;
            int m_updateCount;
            int m_tempFileUpdateCount;

            //constructor
            public InternalResponseHandler(OnlineMeasurementDataHandler converter, OnlineMeasurementResponseHandler responseHandler, int transmissionRate, int maxSaveTime)
                : base(4u, new byte[] { (byte)'0' })
            {
                m_converter = converter;
                m_responseHandler = responseHandler;
                m_transmissionRate = transmissionRate;
                m_maxSaveTime = maxSaveTime;
                // 2147483 is the largest value whose product with 1000 still fits in an int
                // (2147483000 is below 2147483647). At or above it, or when the setting ignores
                // the limit, int.MaxValue makes the save-time notice practically unreachable.
                if (BasicSettings.getInstance().IgnoreMaxMeasureTime || m_maxSaveTime >= 2147483)
                {
                    m_maxSaveTimeCount = int.MaxValue;
                }
                else
                {
                    // The save time is multiplied by 1000 to match the update intervals. For
                    // example, 60 with a rate of 100 gives 60000 / 100 = 600 records.
                    m_maxSaveTimeCount = CalculateUpdateCount(m_maxSaveTime * 1000);
                }
                m_updateCount = CalculateUpdateCount(m_updateFreq);
                m_tempFileUpdateCount = CalculateUpdateCount(m_tempFileUpdateFreq);
            }
            //methods
            public override ConnectionStatus HandleFirstSeq(byte[] seq)
            {
                // The base accepts only replies starting with "SME ". Any other reply falls
                // through to the completion check below.
                ConnectionStatus status = base.HandleFirstSeq(seq);
                if (status != ConnectionStatus.OK)
                {
                    // Only "J." followed by CR LF is accepted as a non-greeting reply. Everything
                    // else is a connection error.
                    if (seq[0] != (byte)'J' || seq[1] != (byte)'.' || seq[2] != 0x0d || seq[3] != 0x0A)
                    {
                        return ConnectionStatus.CONNECTION_ERROR;
                    }
                    //assume finished
                    CallHandler(OnlineMeasurementResponse.OMR_COMPLETE);
                    // Once set, GetSecondSeqLen asks for no more bytes and HandleSecondSeq rejects
                    // any record.
                    hasStopped = true;
                }
                return ConnectionStatus.OK;
            }
            public override uint GetSecondSeqLen()
            {
                if (hasStopped)
                {
                    return 0;
                }
                else
                {
                    // Fixed size of one measurement record.
                    return 59;
                }
            }
            public override ConnectionStatus HandleSecondSeq(byte[] seq)
            {
                if (hasStopped)
                {
                    return ConnectionStatus.UNKNOWN_ERROR;
                }
                ConnectionStatus ret = m_converter(seq, 0);
                if (ret != ConnectionStatus.OK)
                {
                    return ret;
                }
                //handle max save time
                if (--m_maxSaveTimeCount == 0)
                {
                    CallHandler(OnlineMeasurementResponse.OMR_MAX_SAVE_TIME);
                    // Reloads with the same rule as the constructor, so the notice repeats every
                    // full save-time period.
                    if (BasicSettings.getInstance().IgnoreMaxMeasureTime || m_maxSaveTime >= 2147483)
                    {
                        m_maxSaveTimeCount = int.MaxValue;
                    }
                    else
                    {
                        m_maxSaveTimeCount = CalculateUpdateCount(m_maxSaveTime * 1000);
                    }
                }
                //handle update message
                if (--m_updateCount == 0)
                {
                    CallHandler(OnlineMeasurementResponse.OMR_UPDATE);
                    m_updateCount = CalculateUpdateCount(m_updateFreq);
                }
                if (--m_tempFileUpdateCount == 0)
                {
                    CallHandler(OnlineMeasurementResponse.OMR_WRITE_TEMP_FILE);
                    m_tempFileUpdateCount = CalculateUpdateCount(m_tempFileUpdateFreq);
                }
                return ConnectionStatus.OK;
            }
            public override void HandleError()
            {
                CallHandler(OnlineMeasurementResponse.OMR_ERROR);
            }
            private void CallHandler(OnlineMeasurementResponse response)
            {
                // BeginInvoke runs the handler asynchronously, so notifications do not hold up the
                // receive path.
                m_responseHandler.BeginInvoke(response, null, null);
            }
            /// <summary>
            /// Converts an interval into a record count by integer division. A rate of 100 with 500
            /// gives 5, while a rate of 1000 with 500 gives 1.
            /// </summary>
            private int CalculateUpdateCount(int updateFreq)
            {
                if (m_transmissionRate >= updateFreq)
                {
                    return 1; //presumes that we cannot update faster than we receive data
                }
                else
                {
                    return updateFreq / m_transmissionRate;
                }
            }
        }
    }
}
