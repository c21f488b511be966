// Stand-in for the SM3 device library's online mode (seldelio.sm3.onlinemode), used by SensoWin's
// SMConnection: the simulated device (see SM3Device.cs) sends one value per input at each interval,
// computed from the time since the start, until online mode is left.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security;
using System.Text;
using System.Threading;

namespace seldelio.sm3.onlinemode
{
    public enum OnlineModeErrorCode
    {
        OME_NO_ERROR,
        OME_BUSY,
        OME_INACTIVE_TIMEOUT_ELAPSED,
        OME_TERMINATED,
        OME_MAXIMUM_SAVETIME_EXPIRED,
        OME_MEMORY_OVERFLOWED,
        OME_INTERVAL_TOO_SMALL,
        OME_LANGUAGE_FILE_ERROR
    }

    public delegate void OnlineModeCallback(string data, OnlineModeErrorCode errorCode);

    /// <summary>
    /// A running online mode: a thread calls the callback each interval until stop().
    /// </summary>
    public sealed class OnlineMode
    {
        private readonly TimeSpan m_interval;
        private readonly OnlineModeCallback m_callback;
        private readonly List<string> m_inputs;
        private readonly StringBuilder[] m_recorded;
        private readonly ManualResetEvent m_stop = new ManualResetEvent(false);
        private readonly Thread m_thread;

        internal OnlineMode(TimeSpan interval, OnlineModeCallback callback, List<string> inputs)
        {
            if (interval <= TimeSpan.Zero)
            {
                throw new ArgumentOutOfRangeException("interval");
            }
            m_interval = interval;
            m_callback = callback;
            m_inputs = inputs;
            m_recorded = inputs.Select(i => new StringBuilder()).ToArray();
            Start = DateTime.Now;
            m_thread = new Thread(run);
            m_thread.IsBackground = true;
            m_thread.Start();
        }

        internal DateTime Start { get; private set; }

        private void run()
        {
            while (!m_stop.WaitOne(m_interval))
            {
                double seconds = (DateTime.Now - Start).TotalSeconds;
                string[] values = new string[m_inputs.Count];
                for (int i = 0; i < values.Length; i++)
                {
                    // A sine of 10 s period over the whole raw range, each input a quarter period on.
                    short raw = (short)Math.Round(20000 * Math.Sin(2 * Math.PI * (seconds / 10.0 + i / 4.0)));
                    values[i] = ((ushort)raw).ToString("X4");
                    lock (m_recorded)
                    {
                        m_recorded[i].Append(values[i]);
                    }
                }
                m_callback(toXml(values), OnlineModeErrorCode.OME_NO_ERROR);
            }
        }

        internal void stop()
        {
            m_stop.Set();
            if (Thread.CurrentThread != m_thread)
            {
                m_thread.Join();
            }
        }

        /// <summary>
        /// Everything sent so far, in one document.
        /// </summary>
        internal string recordedData()
        {
            lock (m_recorded)
            {
                return toXml(m_recorded.Select(r => r.ToString()).ToArray());
            }
        }

        /// <summary>
        /// The values as an SMOnlineData document: one Channel per input, four hex digits per raw
        /// value, where -20000..20000 spans the input's range.
        /// </summary>
        private string toXml(string[] values)
        {
            string interval = m_interval.TotalMilliseconds.ToString(CultureInfo.InvariantCulture);
            StringBuilder xml = new StringBuilder("<?xml version=\"1.0\"?>\r\n<SMOnlineData>\r\n  <channels>\r\n");
            for (int i = 0; i < values.Length; i++)
            {
                xml.Append("    <Channel>\r\n      <SMType>SM</SMType>\r\n      <inputType>" + SecurityElement.Escape(m_inputs[i]) + "</inputType>\r\n");
                xml.Append("      <interval>" + interval + "</interval>\r\n");
                foreach (string list in new[] { "act", "min", "max" })
                {
                    xml.Append("      <" + list + "ValuesSerializedSM>" + values[i] + "</" + list + "ValuesSerializedSM>\r\n");
                }
                xml.Append("    </Channel>\r\n");
            }
            return xml.Append("  </channels>\r\n</SMOnlineData>").ToString();
        }
    }
}
