/*
 * Computes the readouts for a pair of measurement cursors, A and B. Each value of the Type enum
 * gets a localized label from getFncName and a number, unit text and time text from getFncValue.
 * Functions that use only the cursors read the A/B positions directly. Statistical functions pass
 * the X range between A and B to the selected Channel and convert the result from the channel's
 * unit into the unit the caller asks for. Callers must assign channels before reading values, and
 * should assign viewingOptions and StartTime before absolute time stamps are needed.
 * AssemblyAccessor separately reads assembly attributes and file version data for display.
 */
using System;
using System.Collections.Generic;
using ZedGraph;
using SensoWin.DataClasses;

namespace SensoWin.Utilities
{
    /// <summary>
    /// logic for the delta value box
    /// </summary>
    public class Analyse
    {

        /// <summary>
        /// Analysis functions that getFncValue and getFncName switch on; their order sets their
        /// numeric values.
        /// </summary>
        public enum Type
        {
            eCursorA,
            eCursorB,
            eCursorAPlusB,
            eCursorAMinusB,
            eCursorBMinusA,
            eCursorMax,
            eCursorMin,
            eCursorMaxAB,
            eCursorMinAB,
            eCursorPulse,
            eCursorDutyFactor,
            eCursorFrq,
            eCursorMedian,
            eCursorRMS,
            eCursorIntegral,
            /// <summary>
            /// Not a function: its value equals the number of entries before it, so it can bound
            /// loops over the functions, and getFncName returns an empty string for it.
            /// </summary>
            eMaxFuncCount
        }

        private int m_cursorChannel;            //Anzeigeparameter
        /// <summary>
        /// Cursor positions in chart coordinates: X is the time or sample position and Y the value;
        /// getFncValue passes both X values to the Channel methods as the analysis range.
        /// </summary>
        private PointD m_APos;
        private PointD m_BPos;
        /// <summary>
        /// Must be assigned before cursorChannel, SetCursorChannel or getFncValue are used, since
        /// they index or count this list without a null check.
        /// </summary>
        private List<Channel> m_channels;
        private MeasurementViewingOptions m_viewingOptions;
        /// <summary>
        /// Only used by formatTimeString, whose time of day is added when the x axis shows absolute
        /// time.
        /// </summary>
        private DateTime m_StartTime;

        #region Properties

        public PointD APos
        {
            get { return m_APos; }
            set { m_APos = value; }
        }
        public PointD BPos
        {
            get { return m_BPos; }
            set { m_BPos = value; }
        }
        /// <summary>
        /// The getter never returns an index the chart can't show as a y curve unless no such
        /// channel exists. If the stored index is out of range, hidden or on the x axis, it returns
        /// the first visible channel not on the x axis. If there is none, or the list is empty, it
        /// returns 0. The setter stores any value unchecked.
        /// </summary>
        public int cursorChannel
        {
            get
            {
                int retVal = 0;
                if (m_cursorChannel >= 0 && m_cursorChannel < m_channels.Count && m_channels[m_cursorChannel].viewingOptions.visible && !m_channels[m_cursorChannel].onXAxis)
                {
                    retVal = m_cursorChannel;
                }
                else
                {
                    // retVal counts the channels skipped before the first match. With [x-axis
                    // channel, hidden channel, visible channel] the loop increments twice and
                    // breaks at the third, giving 2.
                    foreach (Channel c in m_channels)
                    {
                        if (c.viewingOptions.visible && !c.onXAxis)
                        {
                            break;
                        }
                        retVal++;
                    }
                }
                // Reached when the loop ran through every channel without a break, so retVal
                // equals Count.
                if (retVal >= m_channels.Count)
                {
                    retVal = 0;
                }
                return retVal;
            }
            set { m_cursorChannel = value; }
        }
        /// <summary>
        /// Selects the first channel whose short_name matches exactly; if none matches, the
        /// previous selection is kept.
        /// </summary>
        public void SetCursorChannel(string shortname)
        {
            for (int i = 0; i < m_channels.Count; i++)
            {
                if (m_channels[i].short_name == shortname)
                {
                    this.cursorChannel = i;
                    return;
                }
            }
        }
        public List<Channel> channels { get { return m_channels; } set { m_channels = value; } }
        public MeasurementViewingOptions viewingOptions { get { return m_viewingOptions; } set { m_viewingOptions = value; } }
        public DateTime StartTime { get { return m_StartTime; } set { m_StartTime = value; } }

        #endregion

        /// <summary>
        /// Resolves the display text through the StringLoader singleton; eMaxFuncCount and any
        /// value outside the switch produce an empty string.
        /// </summary>
        public static string getFncName(Type type)
        {
            StringLoader stringLoader = StringLoader.getInstance();
            string name = "";
            switch (type)
            {
                case Type.eCursorA:
                    name = stringLoader.LoadString("KEY_DLG_ANALYSE_FUNC_CURSOR_A");
                    break;
                case Type.eCursorB:
                    name = stringLoader.LoadString("KEY_DLG_ANALYSE_FUNC_CURSOR_B");
                    break;
                case Type.eCursorAPlusB:
                    name = stringLoader.LoadString("KEY_DLG_ANALYSE_FUNC_CURSOR_A_PLUS_B");
                    break;
                case Type.eCursorAMinusB:
                    name = stringLoader.LoadString("KEY_DLG_ANALYSE_FUNC_CURSOR_A_MINUS_B");
                    break;
                case Type.eCursorBMinusA:
                    name = stringLoader.LoadString("KEY_DLG_ANALYSE_FUNC_CURSOR_B_MINUS_A");
                    break;
                case Type.eCursorMax:
                    name = stringLoader.LoadString("KEY_DLG_ANALYSE_FUNC_MAX");
                    break;
                case Type.eCursorMin:
                    name = stringLoader.LoadString("KEY_DLG_ANALYSE_FUNC_MIN");
                    break;
                case Type.eCursorMaxAB:
                    name = stringLoader.LoadString("KEY_DLG_ANALYSE_FUNC_MAX_AB");
                    break;
                case Type.eCursorMinAB:
                    name = stringLoader.LoadString("KEY_DLG_ANALYSE_FUNC_MIN_AB");
                    break;
                case Type.eCursorPulse:
                    name = stringLoader.LoadString("KEY_DLG_ANALYSE_FUNC_PULSE");
                    break;
                case Type.eCursorDutyFactor:
                    name = stringLoader.LoadString("KEY_DLG_ANALYSE_FUNC_DUTY_FACTOR");
                    break;
                case Type.eCursorFrq:
                    name = stringLoader.LoadString("KEY_DLG_ANALYSE_FUNC_FREQUENCY");
                    break;
                case Type.eCursorMedian:
                    name = stringLoader.LoadString("KEY_DLG_ANALYSE_FUNC_MEDIAN");
                    break;
                case Type.eCursorRMS:
                    name = stringLoader.LoadString("KEY_DLG_ANALYSE_FUNC_RMS");
                    break;
                case Type.eCursorIntegral:
                    name = stringLoader.LoadString("KEY_DLG_ANALYSE_FUNC_INTEGRAL");
                    break;
            }
            return (name);
        }

        /// <summary>
        /// Returns the function's value and sets unit and time for display. unit starts as vUnit,
        /// and only the pulse, duty factor, frequency and integral cases change it. points selects
        /// sample-count formatting of times, and xyView swaps time text for plain X-axis values. In
        /// xy view the channel-based functions leave res at double.MaxValue and time at "---".
        /// Those cases index m_channels with the stored m_cursorChannel field, checked only against
        /// Count.
        /// </summary>
        public double getFncValue(Type type, out string unit, out string time, string vUnit, bool points, bool xyView)
        {
            unit = vUnit;
            // double.MaxValue stays the result whenever a case doesn't compute anything, so
            // callers can tell an empty readout from a real number.
            double res = double.MaxValue, fvalue = 0;
            time = "---";

            switch (type)
            {
                case Type.eCursorA:
                    res = m_APos.Y;
                    if (xyView)
                    {
                        time = ValFormat.StdFormat(m_APos.X);
                    }
                    else
                    {
                        time = formatTimeString(m_APos.X, points);
                    }
                    break;

                case Type.eCursorB:
                    res = m_BPos.Y;
                    if (xyView)
                    {
                        time = ValFormat.StdFormat(m_BPos.X);
                    }
                    else
                    {
                        time = formatTimeString(m_BPos.X, points);
                    }
                    break;

                case Type.eCursorAPlusB:
                    res = m_APos.Y + m_BPos.Y;
                    if (xyView)
                    {
                        time = ValFormat.StdFormat(m_APos.X + m_BPos.X);
                    }
                    else
                    {
                        // In points mode the span is taken between whole sample steps. With A.X =
                        // 0.0024 and B.X = 0.0071, floor(7.1) − ceil(2.4) = 4, and 4 / 1000 =
                        // 0.004, which formatTimeString turns into "5".
                        if (points)
                        {
                            time = formatTimeString((Math.Floor((m_BPos.X * 1000.0)) - Math.Ceiling(m_APos.X * 1000.0)) / 1000.0, points);
                        }
                        else
                        {
                            time = formatTimeString(m_BPos.X - m_APos.X, points);
                        }
                    }
                    break;

                // The time text is the B − A span, the same as in the A + B case above; only the Y
                // value differs.
                case Type.eCursorAMinusB:
                    res = m_APos.Y - m_BPos.Y;
                    if (xyView)
                    {
                        time = ValFormat.StdFormat(m_APos.X - m_BPos.X);
                    }
                    else
                    {
                        if (points)
                        {
                            time = formatTimeString((Math.Floor((m_BPos.X * 1000.0)) - Math.Ceiling(m_APos.X * 1000.0)) / 1000.0, points);
                        }
                        else
                        {
                            time = formatTimeString(m_BPos.X - m_APos.X, points);
                        }
                    }
                    break;

                case Type.eCursorBMinusA:
                    res = m_BPos.Y - m_APos.Y;
                    if (xyView)
                    {
                        time = ValFormat.StdFormat(m_BPos.X - m_APos.X);
                    }
                    else
                    {
                        if (points)
                        {
                            // Mirrors the A − B case with the cursors swapped, so the time text is
                            // A − B.
                            time = formatTimeString((Math.Floor((m_APos.X * 1000.0)) - Math.Ceiling(m_BPos.X * 1000.0)) / 1000.0, points);
                        }
                        else
                        {
                            time = formatTimeString(m_APos.X - m_BPos.X, points);
                        }
                    }
                    break;

                // getMax reports both the peak value and its X position; fvalue stays 0 when the
                // index check fails, and that 0 is still formatted as a time.
                case Type.eCursorMax:
                    if (!xyView)
                    {
                        if (m_channels.Count > m_cursorChannel)
                        {
                            m_channels[m_cursorChannel].getMax(out res, out fvalue);
                            // The channel returns values in its own unit; they are converted so
                            // that the number matches the unit text the caller passed in.
                            res = UnitConverter.convertValue(res, m_channels[m_cursorChannel].Unit, vUnit);
                        }
                        time = formatTimeString(fvalue, points);
                    }
                    break;

                case Type.eCursorMin:
                    if (!xyView)
                    {
                        if (m_channels.Count > m_cursorChannel)
                        {
                            m_channels[m_cursorChannel].getMin(out res, out fvalue);
                            res = UnitConverter.convertValue(res, m_channels[m_cursorChannel].Unit, vUnit);
                        }
                        time = formatTimeString(fvalue, points);
                    }
                    break;

                case Type.eCursorMaxAB:
                    if (!xyView)
                    {
                        if (m_channels.Count > m_cursorChannel)
                        {
                            m_channels[m_cursorChannel].getMaxAB(m_APos.X, m_BPos.X, out res, out fvalue);
                            res = UnitConverter.convertValue(res, m_channels[m_cursorChannel].Unit, vUnit);
                        }
                        time = formatTimeString(fvalue, points);
                    }
                    break;

                case Type.eCursorMinAB:
                    if (!xyView)
                    {
                        if (m_channels.Count > m_cursorChannel)
                        {
                            m_channels[m_cursorChannel].getMinAB(m_APos.X, m_BPos.X, out res, out fvalue);
                            res = UnitConverter.convertValue(res, m_channels[m_cursorChannel].Unit, vUnit);
                        }
                        time = formatTimeString(fvalue, points);
                    }
                    break;

                // Pulse, duty factor and frequency share one channel call; each case keeps one of
                // its three outputs. The unit is cleared for the two dimensionless results.
                case Type.eCursorPulse:
                    if (!xyView)
                    {
                        int impulse;
                        double dutyfactor;
                        getFrqImpulseDutyFactor(out res, out impulse, out dutyfactor, xyView);
                        res = impulse;
                        unit = "";
                    }
                    break;

                case Type.eCursorDutyFactor:
                    if (!xyView)
                    {
                        int impulse;
                        double dutyfactor;
                        getFrqImpulseDutyFactor(out res, out impulse, out dutyfactor, xyView);
                        res = dutyfactor;
                        unit = "";
                    }
                    break;

                case Type.eCursorFrq:
                    if (!xyView)
                    {
                        int impulse;
                        double dutyfactor;
                        getFrqImpulseDutyFactor(out res, out impulse, out dutyfactor, xyView);
                        unit = StringLoader.getInstance().LoadString("KEY_UNIT_FRQ_HZ");
                    }
                    break;

                case Type.eCursorMedian:
                    if (!xyView)
                    {
                        if (m_channels.Count > m_cursorChannel)
                        {
                            res = m_channels[m_cursorChannel].getArithMean(m_APos.X, m_BPos.X);
                            res = UnitConverter.convertValue(res, m_channels[m_cursorChannel].Unit, vUnit);
                        }
                        time = "---";
                    }
                    break;

                case Type.eCursorRMS:
                    if (!xyView)
                    {
                        if (m_channels.Count > m_cursorChannel)
                        {
                            res = m_channels[m_cursorChannel].getEffectiveValue(m_APos.X, m_BPos.X);
                            res = UnitConverter.convertValue(res, m_channels[m_cursorChannel].Unit, vUnit);
                        }
                        time = "---";
                    }
                    break;

                // The channel computes the integral and sets unit itself from vUnit, so no unit
                // conversion follows here.
                case Type.eCursorIntegral:
                    if (!xyView)
                    {
                        if (m_channels.Count > m_cursorChannel)
                        {
                            res = m_channels[m_cursorChannel].getIntegrateValue(m_APos.X, m_BPos.X, out unit, vUnit);
                        }
                        time = "---";
                    }
                    break;
            }
            return (res);
        }

        /// <summary>
        /// Frequency, pulse count and duty factor come from a single getFreq call over the range
        /// between the A and B X positions.
        /// </summary>
        public void getFrqImpulseDutyFactor(out double frq, out int impulse, out double dutyFactor, bool xyView)
        {
            if ((m_channels.Count > m_cursorChannel) && !xyView)
            {
                frq = m_channels[m_cursorChannel].getFreq(m_APos.X, m_BPos.X, out impulse, out dutyFactor);
            }
            else
            {
                // MinValue sentinels mark that no channel was available or the view is xy.
                frq = double.MinValue;
                impulse = int.MinValue;
                dutyFactor = double.MinValue;
            }
        }

        /// <summary>
        /// Converts an X position into display text, either as a sample number or as a clock time.
        /// </summary>
        private string formatTimeString(double time, bool asPoints)
        {
            string s;
            if (asPoints)
            {
                // The X value is scaled by 1000 and 1 is added, so 0.004 prints as "5", a 1-based
                // count.
                s = string.Format("{0:F0}", time * 1000.0 + 1.0);
            }
            else
            {
                try
                {
                    // Any failure here, such as an empty channel list or a stored channel index
                    // out of range, lands in the catch and yields an empty string.
                    double interval = (((double)m_channels[m_cursorChannel].interval) / 1000.0);
                    // A zero interval would make the modulo below produce NaN, so 1.0 is used
                    // instead.
                    if (interval == 0.0)
                        interval = 1.0;
                    // Snaps the time down to a whole multiple of the interval: 12.7 with an
                    // interval of 0.5 becomes 12.5.
                    time -= (time % interval);
                    if (m_viewingOptions != null && m_viewingOptions.xAxisProperties.TimeScalAbsolute)
                    {
                        // Only the whole seconds of the start time of day are added, so the
                        // fractional second of the start is dropped.
                        time += (int)(m_StartTime.TimeOfDay.TotalSeconds);
                    }
                    // Wraps the time into a single day: a start at 86390 s plus 15 s gives 86405,
                    // shown as 5 s after midnight.
                    time %= 86400.0;
                    s = ValFormat.StdTimeFormat(time * 1000.0);
                }
                catch (Exception)
                {
                    // Any exception is shown as an empty time text, with no message.
                    s = "";
                }
            }
            return (s);
        }

    }

    #region Helpfunctions to display versions etc
    /// <summary>
    /// Each property reflects over the executing assembly at every call; nothing is cached.
    /// </summary>
    public static class AssemblyAccessor
        {
        #region Statische Propertys für Assembly-Attribute abrufen

        /// <summary>
        /// Falls back to the executable's file name without extension when the title attribute is
        /// missing or empty.
        /// </summary>
        public static string AssemblyTitle
            {
            get
                {
                // Assemblyattribute durchlaufen, um den Assemblytitel zu ermitteln.
                object[] attributes;
                attributes = System.Reflection.Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(System.Reflection.AssemblyTitleAttribute), false);
                if (attributes.Length > 0)
                    {
                    System.Reflection.AssemblyTitleAttribute titleAttribute;
                    titleAttribute = (System.Reflection.AssemblyTitleAttribute)attributes[0];
                    if (titleAttribute.Title != "")
                        {
                        return titleAttribute.Title;
                        }
                    }
                return System.IO.Path.GetFileNameWithoutExtension(System.Reflection.Assembly.GetExecutingAssembly().CodeBase);
                }
            }

        public static string AssemblyVersion
            {
            get
                {
                return System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
                }
            }

        public static string AssemblyDescription
            {
            get
                {
                // Assemblyattribute durchlaufen, um die Assemblybeschreibung zu ermitteln.
                object[] attributes;
                attributes = System.Reflection.Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(System.Reflection.AssemblyDescriptionAttribute), false);
                if (attributes.Length == 0)
                    {
                    return "";
                    }
                return ((System.Reflection.AssemblyDescriptionAttribute)attributes[0]).Description;
                }
            }

        public static string AssemblyProduct
            {
            get
                {
                // Assemblyattribute durchlaufen, um das Produkt zu ermitteln.
                object[] attributes;
                attributes = System.Reflection.Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(System.Reflection.AssemblyProductAttribute), false);
                if (attributes.Length == 0)
                    {
                    return "";
                    }
                return ((System.Reflection.AssemblyProductAttribute)attributes[0]).Product;
                }
            }

        public static string AssemblyCopyright
            {
            get
                {
                // Assemblyattribute durchlaufen, um die Copyrightinformationen zu ermitteln.
                object[] attributes;
                attributes = System.Reflection.Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(System.Reflection.AssemblyCopyrightAttribute), false);
                if (attributes.Length == 0)
                    {
                    return "";
                    }
                return ((System.Reflection.AssemblyCopyrightAttribute)attributes[0]).Copyright;
                }
            }

        public static string AssemblyCompany
            {
            get
                {
                // Assemblyattribute durchlaufen, um die Unternehmensinformationen abzurufen.
                object[] attributes;
                attributes = System.Reflection.Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(System.Reflection.AssemblyCompanyAttribute), false);
                if (attributes.Length == 0)
                    {
                    return "";
                    }
                return ((System.Reflection.AssemblyCompanyAttribute)attributes[0]).Company;
                }
            }

        public static string GetDLLVersionInfo(string path)
            {
            string dllVersionInfo = "";
            try
                {
                System.Diagnostics.FileVersionInfo myFileVersionInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(path);
                dllVersionInfo = System.IO.Path.GetFileName(myFileVersionInfo.FileName);
                dllVersionInfo += Environment.NewLine + "KEY_VERSION: " + myFileVersionInfo.FileVersion;
                dllVersionInfo += Environment.NewLine + myFileVersionInfo.LegalCopyright;
                dllVersionInfo += Environment.NewLine + myFileVersionInfo.CompanyName;
                dllVersionInfo += Environment.NewLine + myFileVersionInfo.FileDescription;
                }
            catch (Exception ex)
                {
                // On failure, such as a missing file, the exception message is returned in place
                // of the version text.
                dllVersionInfo = ex.Message;
                }

            return dllVersionInfo;
            }

        #endregion
        }
    #endregion
}
