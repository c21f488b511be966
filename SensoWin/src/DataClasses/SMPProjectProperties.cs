/*
 * Holds a measurement project's display, recording, trigger, unit and CAN settings as public
 * properties with a checksum field, and evaluates the trigger settings against incoming
 * measurement blocks. mustTriggerStop is called once per block. It keeps start and stop times in
 * private DateTime fields, where DateTime.MinValue means not yet found, and calls
 * checkTriggerStart and checkTriggerStop, which use the static level and window scanners. When a
 * stop time is known it trims the block's duration and returns true. triggerReset clears this
 * state; without it, times from an earlier run carry over.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using System.Collections.Generic;
using System;
using System.Globalization;
using SensoWin.Utilities;

namespace SensoWin.DataClasses
{
	[Serializable]
	public class SMPProjectProperties : BasicDataClass, IChecksum
	{
		private ulong m_cs;

		/// <summary>
		/// Reachable as a read/write property and through SetCS/GetCS; all three use the same m_cs
		/// field.
		/// </summary>
		public ulong cs { get { return m_cs; } set { m_cs = value; } }

		public void SetCS (ulong cs) {
			m_cs = cs;
		}

		public ulong GetCS () {
			return cs;
		}

		// Constants
		private const int m_maxNameLength = 16;

		// Anzeige
		public enum ViewModeType
		{
			eNumeric8  = 0,
			eNumeric4  = 1,
			eGauge     = 2,
			eBarGraph  = 3,
			eCurve     = 4
		}
		/// <summary>
		/// No initializer, so a new project starts in eNumeric8, the enum's zero value.
		/// </summary>
		private ViewModeType m_ViewMode;

		private string m_Name;
		private XAxisScalingType m_XAxisScaling = XAxisScalingType.eLibrary;
		private XAxisTimeScalingType m_XAxisTimeScaling = XAxisTimeScalingType.e60s;
		private string m_XAxisChannel = "";
		private bool m_Grid = true;
		private Num8SecondColType m_Num8SecondCol = Num8SecondColType.eMax;
		private RecProjectType m_RecProject;
		/// <summary>
		/// Milliseconds from the trigger start, because mustTriggerStop adds it with
		/// AddMilliseconds; the default is 10 s.
		/// </summary>
		private double m_Duration = 10000.0;
		/// <summary>
		/// Milliseconds of data kept before the trigger start; in eTrigger mode mustTriggerStop
		/// subtracts it from the start and the stop times.
		/// </summary>
		private double m_PreTrigger;
		private bool m_AutoRepeat;
		private string m_ProjectName;
		private string m_Comment = "";
		/// <summary>
		/// Starts empty rather than null, so the counting and range lookups find nothing on a fresh
		/// project instead of failing.
		/// </summary>
		private List<SMPInputDescription> m_InputDescriptions = new List<SMPInputDescription>();
        private LogicalStartOperationType m_LogicalStartOperation;
        private LogicalStopOperationType m_LogicalStopOperation;

        // Trigger
        private StartTriggerType m_TriggerTypeA = StartTriggerType.eManual;
		private StartTriggerType m_TriggerTypeB = StartTriggerType.eManual;
		private StopTriggerType m_TriggerTypeC  = StopTriggerType.eTime;
		private StopTriggerType m_TriggerTypeD  = StopTriggerType.eTime;
		/// <summary>
		/// "--" has one comma-separated part, so the level and window scanners, which need four
		/// parts, report no trigger for it.
		/// </summary>
		private string m_ConditionA = "--";
		private string m_ConditionB = "--";
		private string m_ConditionC = "--";
		private string m_ConditionD = "--";

		private UnitPressureType m_UnitPressure = UnitPressureType.bar;
		private UnitTempType m_UnitTemp;
		private UnitFlowType m_UnitFlow = UnitFlowType.l_per_min;
		private UnitRevolutionType m_UnitRevolution = UnitRevolutionType.U_min;
		private UnitPowerType m_UnitPower;

		private bool m_PowerSave;
		private DataFormatType m_DataFormat = DataFormatType.ACT_MIN_MAX;

		/// <summary>
		/// Left at eRate, the enum's zero value, which matches the DefaultValue on Record.
		/// </summary>
		private RecordType m_Record;
		private double m_RecordRate = 1.0;

		// CANOpen
		private bool m_CANStatus = true;

		private bool m_CANXActive = true;
		private CANProtocolType m_CANXProtocol;
		private string m_CANXStandard = "2.0A";
		private uint m_CANXBaudrate = 1000;
		private bool m_CANX_LSS = true;
		private bool m_CANX_SYNC = true;

		private bool m_CANYActive = true;
		private CANProtocolType m_CANYProtocol;
		private string m_CANYStandard = "2.0A";
		private uint m_CANYBaudrate = 1000;
		private bool m_CANY_LSS = true;
		private bool m_CANY_SYNC = true;

		private uint m_RemoteTransRate = 3000;

		public XAxisScalingType XAxisScaling { get { return m_XAxisScaling; } set { m_XAxisScaling = value; } }
		public XAxisTimeScalingType XAxisTimeScaling { get { return m_XAxisTimeScaling; } set { m_XAxisTimeScaling = value; } }
		public string XAxisChannel { get { return m_XAxisChannel; } set { m_XAxisChannel = value; } }
		public bool Grid { get { return m_Grid; } set { m_Grid = value; } }
		public Num8SecondColType Num8SecondCol { get { return m_Num8SecondCol; } set { m_Num8SecondCol = value; } }
		public ViewModeType ViewMode { get { return m_ViewMode; } set { m_ViewMode = value; } }
		public string Name
		{
			get { return m_Name; }
			set
			{
				// Short values are only trimmed; longer ones are cut to 16 characters first and
				// then trimmed, so a 20-character name keeps its first 16 minus any trailing
				// blanks. A null value throws at value.Length.
				if (value.Length <= m_maxNameLength) m_Name = value.Trim();
				else m_Name = value.Substring(0, m_maxNameLength).Trim();
			}
		}
		public RecProjectType RecProject { get { return m_RecProject; } set { m_RecProject = value; } }
		public double Duration { get { return m_Duration; } set { m_Duration = value; } }
		public double PreTrigger { get { return m_PreTrigger; } set { m_PreTrigger = value; } }
		public bool AutoRepeat { get { return m_AutoRepeat; } set { m_AutoRepeat = value; } }
		public string ProjectName { get { return m_ProjectName; } set { m_ProjectName = value; } }
		public string Comment { get { return m_Comment; }
			// Carriage returns are removed, so CR LF line ends are stored as LF alone.
			set { m_Comment = value.Replace("\r", ""); } }
		public LogicalStartOperationType LogicalStartOperation { get { return m_LogicalStartOperation; } set { m_LogicalStartOperation = value; } }
		public LogicalStopOperationType LogicalStopOperation { get { return m_LogicalStopOperation; } set { m_LogicalStopOperation = value; } }
		public StartTriggerType TriggerTypeA { get { return m_TriggerTypeA; } set { m_TriggerTypeA = value; } }
		public StartTriggerType TriggerTypeB { get { return m_TriggerTypeB; } set { m_TriggerTypeB = value; } }
		public StopTriggerType TriggerTypeC { get { return m_TriggerTypeC; } set { m_TriggerTypeC = value; } }
		public StopTriggerType TriggerTypeD { get { return m_TriggerTypeD; } set { m_TriggerTypeD = value; } }
		public string ConditionA { get { return m_ConditionA; } set { m_ConditionA = value; } }
		public string ConditionB { get { return m_ConditionB; } set { m_ConditionB = value; } }
		public string ConditionC { get { return m_ConditionC; } set { m_ConditionC = value; } }
		public string ConditionD { get { return m_ConditionD; } set { m_ConditionD = value; } }
		public UnitPressureType UnitPressure { get { return m_UnitPressure; } set { m_UnitPressure = value; } }
		public UnitTempType UnitTemp { get { return m_UnitTemp; } set { m_UnitTemp = value; } }
		public UnitFlowType UnitFlow { get { return m_UnitFlow; } set { m_UnitFlow = value; } }
		public UnitRevolutionType UnitRevolution { get { return m_UnitRevolution; } set { m_UnitRevolution = value; } }
		public UnitPowerType UnitPower { get { return m_UnitPower; } set { m_UnitPower = value; } }
		public bool PowerSave { get { return m_PowerSave; } set { m_PowerSave = value; } }
		public DataFormatType DataFormat { get { return m_DataFormat; } set { m_DataFormat = value; } }
		/// <summary>
		/// XmlSerializer leaves out a member equal to its DefaultValue, so eRate is not written and
		/// reads back as eRate from the field's zero default.
		/// </summary>
		[DefaultValue(RecordType.eRate)]
		public RecordType Record { get { return m_Record; } set { m_Record = value; } }
		public double RecordRate { get { return m_RecordRate; } set { m_RecordRate = value; } }
		public bool CANStatus { get { return m_CANStatus; } set { m_CANStatus = value; } }
		public bool CANXActive { get { return m_CANXActive; } set { m_CANXActive = value; } }
		public CANProtocolType CANXProtocol { get { return m_CANXProtocol; } set { m_CANXProtocol = value; } }
		public string CANXStandard { get { return m_CANXStandard; } set { m_CANXStandard = value; } }
		public uint CANXBaudrate { get { return m_CANXBaudrate; } set { m_CANXBaudrate = value; } }
		public bool CANX_LSS { get { return m_CANX_LSS; } set { m_CANX_LSS = value; } }
		public bool CANX_SYNC { get { return m_CANX_SYNC; } set { m_CANX_SYNC = value; } }
		public bool CANYActive { get { return m_CANYActive; } set { m_CANYActive = value; } }
		public CANProtocolType CANYProtocol { get { return m_CANYProtocol; } set { m_CANYProtocol = value; } }
		public string CANYStandard { get { return m_CANYStandard; } set { m_CANYStandard = value; } }
		public uint CANYBaudrate { get { return m_CANYBaudrate; } set { m_CANYBaudrate = value; } }
		public bool CANY_LSS { get { return m_CANY_LSS; } set { m_CANY_LSS = value; } }
		public bool CANY_SYNC { get { return m_CANY_SYNC; } set { m_CANY_SYNC = value; } }
		public uint RemoteTransRate { get { return m_RemoteTransRate; } set { m_RemoteTransRate = value; } }

		public List<SMPInputDescription> InputDescriptions
		{
			get { return m_InputDescriptions; }
			set { m_InputDescriptions = value; }
		}

		/// <summary>
		/// Counts descriptions whose IsAnalogue is true; an empty list gives 0.
		/// </summary>
		public int GetAnalogeInputCount()
		{
			int result = 0;
			foreach (SMPInputDescription desc in InputDescriptions)
			{
				if (desc.IsAnalogue)
					result++;
			}
			return (result);
		}

        /// <summary>
        /// Takes the first description with a matching inputType and converts its UpperRange from
        /// that description's Unit into vUnit; with no match the result is 0, unconverted.
        /// </summary>
        public double getSensorEndVal(string inputType, string vUnit)
        {
            double result = 0;
            foreach (SMPInputDescription temp_desc in InputDescriptions)
            {
                if (temp_desc.inputType == inputType)
                {
                    result = UnitConverter.convertValue(temp_desc.UpperRange, temp_desc.Unit, vUnit);
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Same lookup as getSensorEndVal, but converts LowerRange; also 0 when no description
        /// matches.
        /// </summary>
        public double getSensorStartVal(string inputType, string vUnit)
        {
            double result = 0;
            foreach (SMPInputDescription temp_desc in InputDescriptions)
            {
                if (temp_desc.inputType == inputType)
                {
                    result = UnitConverter.convertValue(temp_desc.LowerRange, temp_desc.Unit, vUnit);
                    break;
                }
            }
            return result;
        }

        public string getSensorRangeValString(string inputType, string vUnit)
        {
            double start = getSensorStartVal(inputType, vUnit);
            double end = getSensorEndVal(inputType, vUnit);
            // Placeholder 2 is the unit, used twice: start 0 and end 250 in bar give "0 bar - 250
            // bar". The numbers use the current culture's format.
            return string.Format("{0} {2} - {1} {2}", start, end, vUnit);
        }

        /// <summary>
        /// Trigger state carried between mustTriggerStop calls; DateTime.MinValue means not found.
        /// The plain start and stop fields hold the combined result, the A/B and C/D fields hold
        /// each condition's own time in the logic mode, and m_TriggerCheckTime holds the last
        /// sample time of the previous block.
        /// </summary>
        private DateTime m_TriggerStartTime = DateTime.MinValue;
        private DateTime m_TriggerStartTimeA = DateTime.MinValue;
        private DateTime m_TriggerStartTimeB = DateTime.MinValue;
        private DateTime m_TriggerStopTime = DateTime.MinValue;
        private DateTime m_TriggerStopTimeC = DateTime.MinValue;
        private DateTime m_TriggerStopTimeD = DateTime.MinValue;
        private DateTime m_TriggerCheckTime = DateTime.MinValue;

        /// <summary>
        /// In ePoint and eStartStop this turns true on the first block, since mustTriggerStop sets
        /// the start to that block's time.
        /// </summary>
        public bool Triggered { get { return (m_TriggerStartTime > DateTime.MinValue); } }

        /// <summary>
        /// Returns every trigger field to MinValue, so the next mustTriggerStop call begins with no
        /// start, stop or check time.
        /// </summary>
        public void triggerReset()
        {
            m_TriggerStartTime = DateTime.MinValue;
            m_TriggerStartTimeA = DateTime.MinValue;
            m_TriggerStartTimeB = DateTime.MinValue;
            m_TriggerStopTime = DateTime.MinValue;
            m_TriggerStopTimeC = DateTime.MinValue;
            m_TriggerStopTimeD = DateTime.MinValue;
            m_TriggerCheckTime = DateTime.MinValue;
        }

        /// <summary>
        /// Called for each measurement block in order. It may shorten measurement.duration to cut
        /// the block to the triggered span, and returns true once a stop time is known. Because the
        /// stop time stays set until triggerReset, later calls return true as well. Only eTrigger
        /// and eTriggerLogic can return true.
        /// </summary>
        public bool mustTriggerStop(Measurement measurement)
        {
            bool retVal = false;
            int sampleCheckIndex = 0;
            // When this block starts before the previous block's last sample, the samples already
            // seen are skipped. Example: a check time 900 ms after this block's start with a 100
            // ms interval gives 900 / 100 - 1 = 8, so scanning begins at index 8; a negative
            // result is clamped to 0.
            if (m_TriggerCheckTime > measurement.dateTime)
            {
                sampleCheckIndex = (int)((m_TriggerCheckTime.Subtract(measurement.dateTime).Ticks / (double)TimeSpan.TicksPerMillisecond) / measurement.interval) - 1;
                if (sampleCheckIndex < 0)
                    sampleCheckIndex = 0;
            }
            // Must come after the index computation, which reads the previous block's value; it
            // stores this block's last sample time for the next call.
            m_TriggerCheckTime = measurement.dateTime.AddMilliseconds(measurement.duration - measurement.interval);
            // These modes take the block time as the start and look for no stop, so they never
            // return true.
            if (RecProject == RecProjectType.ePoint || RecProject == RecProjectType.eStartStop)
            {
                m_TriggerStartTime = measurement.dateTime;
            }
            else if (RecProject == RecProjectType.eTrigger)
            {
                // eTrigger uses only condition A, and once a start is found it is not searched
                // again.
                if (m_TriggerStartTime == DateTime.MinValue)
                {
                    m_TriggerStartTime = checkTriggerStart(TriggerTypeA, ConditionA, measurement, sampleCheckIndex);
                }

                if (m_TriggerStartTime != DateTime.MinValue)
                {
                    // If the block begins before start minus PreTrigger, the duration becomes the
                    // span from that point to the block end. Example: a block at 0 ms lasting
                    // 1000, start at 800 and PreTrigger 200 give 1000 - 600 = 400.
                    if (measurement.dateTime < m_TriggerStartTime.AddMilliseconds(PreTrigger * -1.0))
                    // Adjusting the duration, so the buffer can be used for the remaining acquisition.
                    {
                      measurement.duration = (ulong)((measurement.dateTime.AddMilliseconds(measurement.duration).Subtract(m_TriggerStartTime.AddMilliseconds(-1.0 * PreTrigger))).TotalMilliseconds);
                    }
                    // The stop falls at start plus Duration minus PreTrigger. Start 800, Duration
                    // 10000 and PreTrigger 200 give 10600 ms, which is set once the block end
                    // reaches it.
                    DateTime endTime = m_TriggerStartTime.AddMilliseconds(Duration);
                    DateTime preEndTime = endTime.AddMilliseconds(PreTrigger * -1.0);
                    if (measurement.dateTime.AddMilliseconds(measurement.duration) >= preEndTime)
                    // last usable measurement sample
                    {
                        m_TriggerStopTime = preEndTime;
                    }
                }
                // Adjusting the duration, so acquisition will stop automatically
                if (m_TriggerStopTime != DateTime.MinValue)
                {
                  measurement.duration = (ulong)(measurement.dateTime.AddMilliseconds(measurement.duration).Subtract(m_TriggerStartTime.AddMilliseconds(-1.0 * PreTrigger))).TotalMilliseconds;
                  retVal = true;
                }
            }
            else if (RecProject == RecProjectType.eTriggerLogic)
            {
                // In the logic mode, start and stop are each found once. The per-condition fields
                // let A and B, or C and D, be found in different blocks.
                if (m_TriggerStartTime == DateTime.MinValue)
                {
                    checkTriggerStart(TriggerTypeA, ConditionA, measurement, sampleCheckIndex);
                    checkTriggerStart(TriggerTypeB, ConditionB, measurement, sampleCheckIndex);

                    // e1A ignores B and searches A alone, as eTrigger does.
                    if (LogicalStartOperation == LogicalStartOperationType.e1A)
                    {
                      m_TriggerStartTime = checkTriggerStart(TriggerTypeA, ConditionA, measurement, sampleCheckIndex);
                    }
                    else if (LogicalStartOperation == LogicalStartOperationType.e2A_AND_B || LogicalStartOperation == LogicalStartOperationType.e2A_OR_B)
                    {
                        // A and B are each searched only until found, so a time from an earlier
                        // block is kept while waiting for the other.
                        if (m_TriggerStartTimeA == DateTime.MinValue)
                           m_TriggerStartTimeA = checkTriggerStart(TriggerTypeA, ConditionA, measurement, sampleCheckIndex);
                        if (m_TriggerStartTimeB == DateTime.MinValue)
                          m_TriggerStartTimeB = checkTriggerStart(TriggerTypeB, ConditionB, measurement, sampleCheckIndex);

                        if (LogicalStartOperation == LogicalStartOperationType.e2A_AND_B)
                        {
                            // AND starts when both have fired, at the later time: A at 1.2 s and B
                            // at 3.4 s give 3.4 s.
                            if (m_TriggerStartTimeA != DateTime.MinValue && m_TriggerStartTimeB != DateTime.MinValue)
                              m_TriggerStartTime = (m_TriggerStartTimeA > m_TriggerStartTimeB) ? m_TriggerStartTimeA : m_TriggerStartTimeB;
                        }
                        else if (LogicalStartOperation == LogicalStartOperationType.e2A_OR_B)
                        {
                            // OR takes whichever one is found, and the earlier one when both are:
                            // A at 1.2 s and B at 3.4 s give 1.2 s.
                            if (m_TriggerStartTimeA != DateTime.MinValue || m_TriggerStartTimeB != DateTime.MinValue)
                              m_TriggerStartTime = (m_TriggerStartTimeB == DateTime.MinValue || (m_TriggerStartTimeA != DateTime.MinValue && m_TriggerStartTimeA < m_TriggerStartTimeB)) ? m_TriggerStartTimeA : m_TriggerStartTimeB;
                        }
                    }
                }

                // Stop conditions are checked only after a start exists and until a stop is found;
                // unlike eTrigger, PreTrigger plays no part here.
                if (m_TriggerStartTime != DateTime.MinValue && m_TriggerStopTime == DateTime.MinValue)
                {
                    // Adjusting the measurement startime if needed
                    if (measurement.dateTime < m_TriggerStartTime)
                    {
                        // A block that begins before the start keeps only the part from the start
                        // to its end: a block at 0 lasting 1000 with a start at 300 gives 700.
                        measurement.duration = (uint)((measurement.dateTime.AddMilliseconds(measurement.duration)).Subtract(m_TriggerStartTime)).TotalMilliseconds;
                    }

                    if (LogicalStopOperation == LogicalStopOperationType.e1C)
                    {
                        m_TriggerStopTime = checkTriggerStop(TriggerTypeC, ConditionC, measurement, sampleCheckIndex);
                    }
                    else if (LogicalStopOperation == LogicalStopOperationType.e2C_AND_D || LogicalStopOperation == LogicalStopOperationType.e2C_OR_D)
                    {
                        // As with A and B, C and D are kept once found; AND below takes the later
                        // stop and OR the earlier one.
                        if (m_TriggerStopTimeC == DateTime.MinValue)
                            m_TriggerStopTimeC = checkTriggerStop(TriggerTypeC, ConditionC, measurement, sampleCheckIndex);
                        if (m_TriggerStopTimeD == DateTime.MinValue)
                            m_TriggerStopTimeD = checkTriggerStop(TriggerTypeD, ConditionD, measurement, sampleCheckIndex);

                        if (LogicalStopOperation == LogicalStopOperationType.e2C_AND_D)
                        {
                            if (m_TriggerStopTimeC != DateTime.MinValue && m_TriggerStopTimeD != DateTime.MinValue)
                                m_TriggerStopTime = (m_TriggerStopTimeC > m_TriggerStopTimeD) ? m_TriggerStopTimeC : m_TriggerStopTimeD;
                        }
                        else if (LogicalStopOperation == LogicalStopOperationType.e2C_OR_D)
                        {
                            if (m_TriggerStopTimeC != DateTime.MinValue || m_TriggerStopTimeD != DateTime.MinValue)
                                m_TriggerStopTime = (m_TriggerStopTimeD == DateTime.MinValue || (m_TriggerStopTimeC != DateTime.MinValue && m_TriggerStopTimeC < m_TriggerStopTimeD)) ? m_TriggerStopTimeC : m_TriggerStopTimeD;
                        }
                    }
                }

                // Adjusting the duration, so acquisition will stop automatically
                if (m_TriggerStopTime != DateTime.MinValue)
                {
                    // Measured from the start itself, without PreTrigger, to the block end.
                    measurement.duration = (ulong)(measurement.dateTime.AddMilliseconds(measurement.duration).Subtract(m_TriggerStartTime).TotalMilliseconds);
                    retVal = true;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Returns the start time this condition gives within the block, or MinValue. eExtern and
        /// eManual always give MinValue here.
        /// </summary>
        DateTime checkTriggerStart(StartTriggerType triggerType, string condition, Measurement measurement, int start_index)
        {
            DateTime result = DateTime.MinValue;
            switch (triggerType)
            {
                case StartTriggerType.eClock:
                    DateTime triggerTime;
                    // Parsed with the current culture; a clock time counts only if it falls within
                    // this block, both ends included.
                    if (DateTime.TryParse(condition, result: out triggerTime))
                    {
                        if (triggerTime >= measurement.dateTime && triggerTime <= measurement.dateTime.AddMilliseconds(measurement.duration))
                        {
                            result = triggerTime;
                        }
                    }
                    break;
                case StartTriggerType.eLevel:
                    result = parseLevelCondition(condition, measurement, start_index);
                    break;
                case StartTriggerType.eWindow:
                    result = parseWindowCondition(condition, measurement, start_index);
                    break;
                case StartTriggerType.eExtern:
                    // state 1/0 signal of channel
                    break;
                case StartTriggerType.eManual:
                    // press gui button
                    break;
            }
            return result;
        }

        /// <summary>
        /// Returns the stop time this condition gives, or MinValue. eExtern has no case and so
        /// gives MinValue.
        /// </summary>
        DateTime checkTriggerStop(StopTriggerType triggerType, string condition, Measurement measurement, int start_index)
        {
            DateTime result = DateTime.MinValue;
            switch (triggerType)
            {
                case StopTriggerType.eClock:
                    DateTime triggerTime;
                    if (DateTime.TryParse(condition, result: out triggerTime))
                    {
                        // Any clock time at or before the block end counts, so a time already past
                        // stops at the first check.
                        if (measurement.dateTime.AddMilliseconds(measurement.duration) >= triggerTime)
                        {
                            result = triggerTime;
                        }
                    }
                    break;
                case StopTriggerType.eTime:
                    TimeSpan timeToEnd;
                    if (TimeSpan.TryParse(condition, result: out timeToEnd))
                    {
                        // An eTime condition is a TimeSpan measured from the trigger start time,
                        // not from the current block. For example, "00:00:05" stops 5 s after the
                        // trigger.
                        DateTime triggerEndTime = m_TriggerStartTime + timeToEnd;
                        // Relies on m_TriggerStartTime being set, which holds because
                        // mustTriggerStop checks stop conditions only after a start is found.
                        if (measurement.dateTime.AddMilliseconds(measurement.duration) >= triggerEndTime)
                        {
                            result = triggerEndTime;
                        }
                    }
                    break;
                case StopTriggerType.eLevel:
                    result = parseLevelCondition(condition, measurement, start_index);
                    break;
                case StopTriggerType.eWindow:
                    result = parseWindowCondition(condition, measurement, start_index);
                    break;
            }
            return result;
        }

        /// <summary>
        /// Expects "inputType, x, level, eRising|eFalling"; the second part is not read and parts
        /// after the fourth are ignored. Returns the time of the first crossing on the first
        /// channel with that input type. It returns MinValue on a bad level or edge word, when no
        /// channel matches, or when there is no crossing.
        /// </summary>
        internal static DateTime parseLevelCondition(string condition, Measurement measurement, int start_index)
        {
            DateTime result = DateTime.MinValue;

            string inputTpyeString = "";
            double refValue = 0;
            bool rising = false;

            string[] parts = condition.Split(',');
            if (parts.Length >= 4)
            {
                for (int i = 0; i < parts.Length; i++)
                {
                    switch (i)
                    {
                        case 0:
                            inputTpyeString = parts[i].Trim();
                            break;
                        case 2:
                            // Invariant culture, so the level is written with a dot, as in "2.5".
                            if (!double.TryParse(parts[i], NumberStyles.Float, CultureInfo.InvariantCulture, out refValue))
                            {
                                return result;
                            }
                            break;
                        case 3:
                            if (parts[i].Trim() == "eRising")
                                rising = true;
                            else if (parts[i].Trim() == "eFalling")
                                rising = false;
                            else
                            {
                                return result;
                            }
                            break;
                    }
                }

                foreach (Channel channel in measurement.channels)
                {
                    if (channel.inputType == inputTpyeString)
                    {
                        int sample_index = start_index;
                        // Seeded so the first scanned sample does not count as a crossing: for
                        // rising, MaxValue is above any finite level, and for falling, MinValue is
                        // below it.
                        double valOld = rising ? double.MaxValue : double.MinValue;
                        while (sample_index < channel.actValues.Count)
                        {
                            // && binds tighter than ||, so this reads as a rising test or a
                            // falling test. Rising needs the previous sample at or below the level
                            // and this one above it.
                            if (rising && (channel.actValues[sample_index] > refValue && valOld <= refValue) || !rising && (channel.actValues[sample_index] < refValue && valOld >= refValue))
                            {
                                // Example: a 10 ms interval and a crossing at index 25 give the
                                // block start plus 250 ms.
                                result = measurement.dateTime.AddMilliseconds(sample_index * (channel.interval));
                                break;
                            }
                            valOld = channel.actValues[sample_index++];
                        }
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Expects "inputType, x, upper, lower", with numbers in invariant culture; the second part
        /// is not read. Returns the time of the first sample from start_index that lies strictly
        /// above upper or below lower. A block that already starts outside the window therefore
        /// triggers at start_index.
        /// </summary>
        internal static DateTime parseWindowCondition(string condition, Measurement measurement, int start_index)
        {
            DateTime result = DateTime.MinValue;

            string inputTpyeString = "";
            double refLowerValue = 0;
            double refUpperValue = 0;

            string[] parts = condition.Split(',');
            if (parts.Length >= 4)
            {
                for (int i = 0; i < parts.Length; i++)
                {
                    switch (i)
                    {
                        case 0:
                            inputTpyeString = parts[i].Trim();
                            break;
                        case 2:
                            if (!double.TryParse(parts[i], NumberStyles.Float, CultureInfo.InvariantCulture, out refUpperValue))
                            {
                                return result;
                            }
                            break;
                        case 3:
                            if (!double.TryParse(parts[i], NumberStyles.Float, CultureInfo.InvariantCulture, out refLowerValue))
                            {
                                return result;
                            }
                            break;
                    }
                }

                foreach (Channel channel in measurement.channels)
                {
                    if (channel.inputType == inputTpyeString)
                    {
                        for (int sample_index = start_index; sample_index < channel.actValues.Count; sample_index++)
                        {
                            if (channel.actValues[sample_index] > refUpperValue || channel.actValues[sample_index] < refLowerValue)
                            {
                                result = measurement.dateTime.AddMilliseconds(sample_index * (channel.interval));
                                break;
                            }
                        }
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Edge search on a digital channel with the condition "inputType, eRising|eFalling" and a
        /// fixed threshold of 0.5. Returns MinValue if SMPInputDescription.IsDigital rejects the
        /// input type.
        /// </summary>
        DateTime parseExternCondition(string condition, Measurement measurement, int start_index)
        {
            DateTime result = DateTime.MinValue;

            string inputTpyeString = "";
            bool rising = false;

            string[] parts = condition.Split(',');
            if (parts.Length >= 2)
            {
                for (int i = 0; i < parts.Length; i++)
                {
                    switch (i)
                    {
                        case 0:
                            inputTpyeString = parts[i].Trim();
                            if (!SMPInputDescription.IsDigital(inputTpyeString))
                                return result;
                            break;
                        case 1:
                            if (parts[i].Trim() == "eRising")
                                rising = true;
                            else if (parts[i].Trim() == "eFalling")
                                rising = false;
                            else
                            {
                                return result;
                            }
                            break;
                    }
                }

                foreach (Channel channel in measurement.channels)
                {
                    if (channel.inputType == inputTpyeString)
                    {
                        int sample_index = start_index;
                        double valOld = rising ? double.MaxValue : double.MinValue;
                        while (sample_index < channel.actValues.Count)
                        {
                            // Rising means a move from at or below 0.5 to above it, such as 0 to
                            // 1; falling means the reverse.
                            if (rising && (channel.actValues[sample_index] > 0.5 && valOld <= 0.5) || !rising && (channel.actValues[sample_index] < 0.5 && valOld >= 0.5))
                            {
                                result = measurement.dateTime.AddMilliseconds(sample_index * (channel.interval));
                                break;
                            }
                            valOld = channel.actValues[sample_index++];
                        }
                        break;
                    }
                }
            }

            return result;
        }


        // CANOpen Protokolltypen
        public enum CANProtocolType
		{
			eCANopen = 0
		}

		public enum RecordType
		{
			eRate = 0,
			e2000Points = 1,
			e4000Points = 2,
			e8000Points = 3,
			e16000Points = 4
		}

		/// <summary>
		/// ePoint and eStartStop start at each block's time without stop detection; eTrigger uses
		/// condition A with PreTrigger and Duration; eTriggerLogic combines A/B and C/D according
		/// to the logical operations.
		/// </summary>
		public enum RecProjectType
		{
			eStartStop	  = 0,
			ePoint		  = 1,
			eTrigger	  = 2,
			eTriggerLogic = 3
		}

		/// <summary>
		/// checkTriggerStart evaluates only eClock, eLevel and eWindow.
		/// </summary>
		public enum StartTriggerType
		{
			eLevel	= 0,
			eWindow	= 1,
			eClock	= 2,
			eExtern	= 3,
			eManual	= 4
		}

		/// <summary>
		/// checkTriggerStop has cases for every value except eExtern.
		/// </summary>
		public enum StopTriggerType
		{
			eLevel	= 0,
			eWindow	= 1,
			eClock	= 2,
			eExtern	= 3,
			eTime	= 4
		}

        public enum LogicalStartOperationType
        {
            e1A			= 0,
            e2A_AND_B	= 1,
            e2A_OR_B    = 2
        }

        public enum LogicalStopOperationType
        {
            e1C			= 0,
            e2C_AND_D	= 1,
            e2C_OR_D	= 2
        }

        public enum UnitPressureType
		{
			psi		= 0,
			bar		= 1,
			mbar	= 2,
			MPa		= 3,
			kPa		= 4,
			kg_cm2	= 5
		}

		public enum UnitTempType
		{
			C	= 0,
			F	= 1,
			K	= 2
		}

		public enum UnitFlowType
		{
			g_per_min	= 0,
			l_per_min	= 1,
			cm3_per_min	= 2
		}

		public enum UnitRevolutionType
		{
			RPM		= 0,
			U_min	= 1,
			_1_min	= 2,
			T_min	= 3
		}

		public enum UnitPowerType
		{
			KW	= 0,
			HP	= 1
		}

		public enum Num8SecondColType
		{
			eMin	= 0,
			eMax	= 1,
			eFS		= 2
		}

		public enum XAxisScalingType
		{
			eAuto    = 0,
			eLibrary = 1
		}

		public enum XAxisTimeScalingType
		{
			e6s   = 0,
			e60s  = 1,
			e6min = 2
		}

		public enum DataFormatType
		{
			ACT         = 0,
			ACT_MIN_MAX = 1,
			FAST        = 2
		}
	}
}
