/*
 * Holds the settings of an SMC/SMCompact project and evaluates its recording triggers block by
 * block while data arrives online. The unit properties reuse enum types of SMPProjectProperties,
 * UnitConverter and ProjectProperties. The range helpers search InputDescriptions by input type.
 * mustTriggerStop keeps seven private trigger times across calls and may shorten the duration of
 * the Measurement it gets. It hands each condition test to checkTriggerStart or checkTriggerStop,
 * which use the level and window parsers of SMPProjectProperties for those trigger types.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using SensoWin.Utilities;

namespace SensoWin.DataClasses
{
	/// <summary>
	/// SMC/SMCompact project settings: the CBOR file attributes, display units and recording mode,
	/// plus the trigger state used while recording online. Call triggerReset before each new
	/// acquisition.
	/// </summary>
	[Serializable]
	public class SMCProjectProperties : BasicDataClass, IChecksum
	{
		/// <summary>
		/// Checksum behind IChecksum; the cs property, SetCS and GetCS all read or write this one
		/// field.
		/// </summary>
		private ulong m_cs;

		public ulong cs { get { return m_cs; } set { m_cs = value; } }

		public void SetCS(ulong cs)
		{
			m_cs = cs;
		}

		public ulong GetCS()
		{
			return cs;
		}

		/// <summary>
		/// Values are the device's CBOR methodType (CborHelper.WriteMeasurementMethodType).
		/// </summary>
		[XmlType("SMCRecProjectType")]
		public enum RecProjectType
		{
			NoMeasurement = 0,
			StartStop     = 1,
			DataLogger    = 2,
			Point         = 3,
			Trigger       = 4,
			TriggerLogic  = 5,
			Fast          = 6
		}

		/// <summary>
		/// XmlType gives each nested enum a prefixed XML type name, for example
		/// SMCStartTriggerType.
		/// </summary>
		[XmlType("SMCStartTriggerType")]
		public enum StartTriggerType
		{
			eLevel  = 0,
			eWindow = 1,
			eClock  = 2,
			eExtern = 3,
			eManual = 4
		}

		[XmlType("SMCStopTriggerType")]
		public enum StopTriggerType
		{
			eLevel  = 0,
			eWindow = 1,
			eClock  = 2,
			eExtern = 3,
			eTime   = 4
		}

		[XmlType("SMCLogicalStartOperationType")]
		public enum LogicalStartOperationType
		{
			/// <summary>
			/// A uses trigger A alone; e2A_AND_B waits for both A and B; e2A_OR_B takes whichever
			/// of A and B fires first. The stop type works the same way with C and D.
			/// </summary>
			A         = 0,
			e2A_AND_B = 1,
			e2A_OR_B  = 2
		}

		[XmlType("SMCLogicalStopOperationType")]
		public enum LogicalStopOperationType
		{
			C         = 0,
			e2C_AND_D = 1,
			e2C_OR_D  = 2
		}

		/// <summary>
		/// Combo index order of the particle unit (ISO first), unlike UnitConverter.UnitParticle.
		/// </summary>
		public enum UnitParticleType
		{
			ISO = 0,
			NAS = 1
		}

		[XmlType("SMCUnitSpeedType")]
		public enum UnitSpeedType
		{
			m_s = 0
		}

		/// <summary>
		/// Recording parameters stored in the "parameters" map of the CBOR file attributes.
		/// </summary>
		[Serializable]
		public class SMCParameters
		{
			public enum MesTriggerType
			{
				eLevel  = 0,
				eWindow = 1,
				eClock  = 2,
				eExtern = 3,
				eManual = 4
			}

			public bool RecordMinMax { get; set; }
			public int StorageInterval { get; set; }
			public int StorageTime { get; set; }
			public bool UseRingMemory { get; set; }
			public string TriggerChannel { get; set; } = "";
			public MesTriggerType TriggerType { get; set; }
		}

		// CBOR file attributes
		public string Author { get; set; } = "";
		public string Date { get; set; } = "";
		public string Device { get; set; } = "";
		public string FwVersion { get; set; } = "";
		public string HwVersion { get; set; } = "";
		public string Id { get; set; } = "";
		public string Uuid { get; set; } = "";
		public long StartTimestamp { get; set; }
		public SMCParameters Parameters { get; set; } = new SMCParameters();

		public string Name { get; set; } = "";
		public string ProjectName { get; set; } = "";
		private string m_Comment = "";
		/// <summary>
		/// The value must not be null, since Replace is called on it.
		/// </summary>
		public string Comment { get { return m_Comment; }
			// Carriage returns are removed so line breaks are stored as bare newlines.
			set { m_Comment = value.Replace("\r", ""); } }
		public RecProjectType RecProject { get; set; }
		/// <summary>
		/// Recording duration in seconds (the CBOR attribute holds milliseconds).
		/// </summary>
		public double Duration { get; set; }
		/// <summary>
		/// Pre-trigger time in milliseconds.
		/// </summary>
		public double PreTrigger { get; set; }
		public bool AutoRepeat { get; set; }

		// Trigger
		public LogicalStartOperationType LogicalStartOperation { get; set; }
		public LogicalStopOperationType LogicalStopOperation { get; set; }
		/// <summary>
		/// With these defaults, trigger mode never starts (checkTriggerStart has no case for
		/// eManual), and stops are time spans from the start.
		/// </summary>
		public StartTriggerType TriggerTypeA { get; set; } = StartTriggerType.eManual;
		public StartTriggerType TriggerTypeB { get; set; } = StartTriggerType.eManual;
		public StopTriggerType TriggerTypeC { get; set; } = StopTriggerType.eTime;
		public StopTriggerType TriggerTypeD { get; set; } = StopTriggerType.eTime;
		/// <summary>
		/// "--" fails both DateTime.TryParse and TimeSpan.TryParse, so clock and time triggers left
		/// at this default never fire.
		/// </summary>
		public string ConditionA { get; set; } = "--";
		public string ConditionB { get; set; } = "--";
		public string ConditionC { get; set; } = "--";
		public string ConditionD { get; set; } = "--";

		// Units, each used as a combo index; the enum types are shared where their order fits
		public SMPProjectProperties.UnitPressureType UnitPressure { get; set; } = SMPProjectProperties.UnitPressureType.bar;
		public SMPProjectProperties.UnitTempType UnitTemp { get; set; }
		public SMPProjectProperties.UnitFlowType UnitFlow { get; set; } = SMPProjectProperties.UnitFlowType.l_per_min;
		public SMPProjectProperties.UnitRevolutionType UnitRevolution { get; set; } = SMPProjectProperties.UnitRevolutionType.U_min;
		public SMPProjectProperties.UnitPowerType UnitPower { get; set; }
		public UnitConverter.UnitCurrent UnitCurrent { get; set; }
		public UnitConverter.UnitVoltage UnitVoltage { get; set; }
		public UnitSpeedType UnitSpeed { get; set; }
		public UnitConverter.UnitVolume UnitVolume { get; set; }
		public UnitConverter.UnitWaterInOil UnitWaterInOil { get; set; }
		public UnitParticleType UnitParticle { get; set; }
		public ProjectProperties.UnitFrequency UnitFrequency { get; set; } = ProjectProperties.UnitFrequency.Hz;

		// Display and memory
		public SMPProjectProperties.ViewModeType ViewMode { get; set; }
		public SMPProjectProperties.Num8SecondColType Num8SecondCol { get; set; } = SMPProjectProperties.Num8SecondColType.eMax;
		public SMPProjectProperties.XAxisScalingType XAxisScaling { get; set; } = SMPProjectProperties.XAxisScalingType.eLibrary;
		public SMPProjectProperties.XAxisTimeScalingType XAxisTimeScaling { get; set; } = SMPProjectProperties.XAxisTimeScalingType.e60s;
		public bool Grid { get; set; } = true;
		public SMPProjectProperties.DataFormatType DataFormat { get; set; } = SMPProjectProperties.DataFormatType.ACT_MIN_MAX;
		public SMPProjectProperties.RecordType Record { get; set; }
		public double RecordRate { get; set; } = 1.0;

		public List<SMCInputDescription> InputDescriptions { get; set; } = new List<SMCInputDescription>();

		/// <summary>
		/// Returns the description of the given channel handle, or null.
		/// </summary>
		public SMCInputDescription GetInputDescription(ulong chandle)
		{
			// Find returns the first match, so with duplicate handles the earliest description
			// wins; no match gives null.
			return InputDescriptions.Find(desc => desc.Chandle == chandle);
		}

		public int GetAnalogeInputCount()
		{
			return InputDescriptions.FindAll(desc => desc.IsAnalogue).Count;
		}

		/// <summary>
		/// Upper range of the first description with this inputType, converted into vUnit; 0 when
		/// none matches.
		/// </summary>
		public double getSensorEndVal(string inputType, string vUnit)
		{
			// The first description with a matching inputType is used, and its range is converted
			// from its own Unit into vUnit.
			SMCInputDescription desc = InputDescriptions.Find(d => d.inputType == inputType);
			return (desc == null) ? 0 : UnitConverter.convertValue(desc.UpperRange, desc.Unit, vUnit);
		}

		public double getSensorStartVal(string inputType, string vUnit)
		{
			SMCInputDescription desc = InputDescriptions.Find(d => d.inputType == inputType);
			return (desc == null) ? 0 : UnitConverter.convertValue(desc.LowerRange, desc.Unit, vUnit);
		}

		public string getSensorRangeValString(string inputType, string vUnit)
		{
			// For a range of 0 to 400 and vUnit "bar", this gives "0 bar - 400 bar", with the
			// numbers in current-culture format.
			return string.Format("{0} {2} - {1} {2}", getSensorStartVal(inputType, vUnit), getSensorEndVal(inputType, vUnit), vUnit);
		}

		/// <summary>
		/// DateTime.MinValue means "not reached yet" for every trigger time below.
		/// </summary>
		private DateTime m_TriggerStartTime = DateTime.MinValue;
		private DateTime m_TriggerStartTimeA = DateTime.MinValue;
		private DateTime m_TriggerStartTimeB = DateTime.MinValue;
		private DateTime m_TriggerStopTime = DateTime.MinValue;
		private DateTime m_TriggerStopTimeC = DateTime.MinValue;
		private DateTime m_TriggerStopTimeD = DateTime.MinValue;
		private DateTime m_TriggerCheckTime = DateTime.MinValue;

		/// <summary>
		/// Point and StartStop projects set this on their first block; trigger modes set it only
		/// once a start condition is found.
		/// </summary>
		public bool Triggered { get { return (m_TriggerStartTime > DateTime.MinValue); } }

		/// <summary>
		/// Clears all seven trigger times, including the check time, and leaves every setting
		/// untouched.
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
		/// Called once per acquired block, as SMPProjectProperties.mustTriggerStop. It returns true
		/// when recording should stop, and it may shorten measurement.duration to the trigger
		/// window.
		/// </summary>
		public bool mustTriggerStop(Measurement measurement)
		{
			bool retVal = false;
			// For example, a previous block at 10:00:00.000 with duration 1000 and interval 100
			// left a check time of 10:00:00.900. A new block at 10:00:00.500 then gives 400/100 -
			// 1 = 3.
			int sampleCheckIndex = 0;
			if (m_TriggerCheckTime > measurement.dateTime)
			{
				// Samples already checked in the previous block are skipped.
				sampleCheckIndex = (int)((m_TriggerCheckTime.Subtract(measurement.dateTime).Ticks / (double)TimeSpan.TicksPerMillisecond) / measurement.interval) - 1;
				if (sampleCheckIndex < 0)
					sampleCheckIndex = 0;
			}
			// This is taken from the unshortened duration, before any trigger step below changes
			// measurement.duration.
			m_TriggerCheckTime = measurement.dateTime.AddMilliseconds(measurement.duration - measurement.interval);
			// These modes record from the first block and never ask to stop. DataLogger, Fast and
			// NoMeasurement match no branch and always return false.
			if (RecProject == RecProjectType.Point || RecProject == RecProjectType.StartStop)
			{
				m_TriggerStartTime = measurement.dateTime;
			}
			else if (RecProject == RecProjectType.Trigger)
			{
				// Trigger mode looks only at trigger A, and once its start time is found it is
				// kept.
				if (m_TriggerStartTime == DateTime.MinValue)
				{
					m_TriggerStartTime = checkTriggerStart(TriggerTypeA, ConditionA, measurement, sampleCheckIndex);
				}

				if (m_TriggerStartTime != DateTime.MinValue)
				{
					// A block that began before the pre-trigger point is cut to start there.
					if (measurement.dateTime < m_TriggerStartTime.AddMilliseconds(PreTrigger * -1.0))
					{
						// Only duration changes here, to the span from the pre-trigger point to
						// the end of the block. With a trigger at 10:00:02, PreTrigger 500 and a
						// block from 10:00:01 lasting 2000 ms, it becomes 1500.
						measurement.duration = (ulong)((measurement.dateTime.AddMilliseconds(measurement.duration).Subtract(m_TriggerStartTime.AddMilliseconds(-1.0 * PreTrigger))).TotalMilliseconds);
					}
					// The total span including the pre-trigger part equals Duration.
					DateTime preEndTime = m_TriggerStartTime.AddSeconds(Duration).AddMilliseconds(PreTrigger * -1.0);
					// With Duration 10 s and PreTrigger 500 ms, the stop point is the trigger time
					// plus 9.5 s. This check runs again on each call after the start.
					if (measurement.dateTime.AddMilliseconds(measurement.duration) >= preEndTime)
					{
						m_TriggerStopTime = preEndTime;
					}
				}
				if (m_TriggerStopTime != DateTime.MinValue)
				{
					// The span runs from the pre-trigger point to this block's end. For example, a
					// trigger at 10:00:02 with PreTrigger 500 and a block ending at 10:00:12 gives
					// 10500.
					measurement.duration = (ulong)(measurement.dateTime.AddMilliseconds(measurement.duration).Subtract(m_TriggerStartTime.AddMilliseconds(-1.0 * PreTrigger))).TotalMilliseconds;
					retVal = true;
				}
			}
			else if (RecProject == RecProjectType.TriggerLogic)
			{
				if (m_TriggerStartTime == DateTime.MinValue)
				{
					if (LogicalStartOperation == LogicalStartOperationType.A)
					{
						m_TriggerStartTime = checkTriggerStart(TriggerTypeA, ConditionA, measurement, sampleCheckIndex);
					}
					else
					{
						// A and B are each searched until found, and a time once found is kept
						// across later blocks.
						if (m_TriggerStartTimeA == DateTime.MinValue)
							m_TriggerStartTimeA = checkTriggerStart(TriggerTypeA, ConditionA, measurement, sampleCheckIndex);
						if (m_TriggerStartTimeB == DateTime.MinValue)
							m_TriggerStartTimeB = checkTriggerStart(TriggerTypeB, ConditionB, measurement, sampleCheckIndex);

						if (LogicalStartOperation == LogicalStartOperationType.e2A_AND_B)
						{
							// With AND, the later of the two times counts; with A at 10:00:03 and
							// B at 10:00:01, the start is 10:00:03.
							if (m_TriggerStartTimeA != DateTime.MinValue && m_TriggerStartTimeB != DateTime.MinValue)
								m_TriggerStartTime = (m_TriggerStartTimeA > m_TriggerStartTimeB) ? m_TriggerStartTimeA : m_TriggerStartTimeB;
						}
						else if (m_TriggerStartTimeA != DateTime.MinValue || m_TriggerStartTimeB != DateTime.MinValue)
						{
							// With OR, the earlier of the times found counts; the same A and B
							// give 10:00:01. A time found alone is taken as is.
							m_TriggerStartTime = (m_TriggerStartTimeB == DateTime.MinValue || (m_TriggerStartTimeA != DateTime.MinValue && m_TriggerStartTimeA < m_TriggerStartTimeB)) ? m_TriggerStartTimeA : m_TriggerStartTimeB;
						}
					}
				}

				// The first stop time found is kept.
				if (m_TriggerStartTime != DateTime.MinValue && m_TriggerStopTime == DateTime.MinValue)
				{
					if (measurement.dateTime < m_TriggerStartTime)
					{
						// Duration becomes the span from the start time to the block end. This cut
						// happens only while no stop time is known.
						measurement.duration = (uint)((measurement.dateTime.AddMilliseconds(measurement.duration)).Subtract(m_TriggerStartTime)).TotalMilliseconds;
					}

					if (LogicalStopOperation == LogicalStopOperationType.C)
					{
						m_TriggerStopTime = checkTriggerStop(TriggerTypeC, ConditionC, measurement, sampleCheckIndex);
					}
					else
					{
						// As for the start, C and D are kept once found; AND takes the later stop
						// time and OR the earlier one.
						if (m_TriggerStopTimeC == DateTime.MinValue)
							m_TriggerStopTimeC = checkTriggerStop(TriggerTypeC, ConditionC, measurement, sampleCheckIndex);
						if (m_TriggerStopTimeD == DateTime.MinValue)
							m_TriggerStopTimeD = checkTriggerStop(TriggerTypeD, ConditionD, measurement, sampleCheckIndex);

						if (LogicalStopOperation == LogicalStopOperationType.e2C_AND_D)
						{
							if (m_TriggerStopTimeC != DateTime.MinValue && m_TriggerStopTimeD != DateTime.MinValue)
								m_TriggerStopTime = (m_TriggerStopTimeC > m_TriggerStopTimeD) ? m_TriggerStopTimeC : m_TriggerStopTimeD;
						}
						else if (m_TriggerStopTimeC != DateTime.MinValue || m_TriggerStopTimeD != DateTime.MinValue)
						{
							m_TriggerStopTime = (m_TriggerStopTimeD == DateTime.MinValue || (m_TriggerStopTimeC != DateTime.MinValue && m_TriggerStopTimeC < m_TriggerStopTimeD)) ? m_TriggerStopTimeC : m_TriggerStopTimeD;
						}
					}
				}

				// Once a stop time exists, every later call also returns true and recomputes the
				// duration from the start time to the block end.
				if (m_TriggerStopTime != DateTime.MinValue)
				{
					// In logic mode the duration is measured from the start time, without pre-trigger.
					measurement.duration = (ulong)(measurement.dateTime.AddMilliseconds(measurement.duration).Subtract(m_TriggerStartTime).TotalMilliseconds);
					retVal = true;
				}
			}

			return retVal;
		}

		/// <summary>
		/// No case handles eExtern or eManual, so those return DateTime.MinValue. Level and window
		/// tests receive start_index unchanged.
		/// </summary>
		DateTime checkTriggerStart(StartTriggerType triggerType, string condition, Measurement measurement, int start_index)
		{
			DateTime result = DateTime.MinValue;
			switch (triggerType)
			{
				case StartTriggerType.eClock:
					DateTime triggerTime;
					// A clock time only counts if it falls inside this block.
					if (DateTime.TryParse(condition, out triggerTime))
					{
						// Both ends are inclusive; parsing follows DateTime.TryParse with the
						// current culture.
						if (triggerTime >= measurement.dateTime && triggerTime <= measurement.dateTime.AddMilliseconds(measurement.duration))
						{
							result = triggerTime;
						}
					}
					break;
				case StartTriggerType.eLevel:
					result = SMPProjectProperties.parseLevelCondition(condition, measurement, start_index);
					break;
				case StartTriggerType.eWindow:
					result = SMPProjectProperties.parseWindowCondition(condition, measurement, start_index);
					break;
			}
			return result;
		}

		DateTime checkTriggerStop(StopTriggerType triggerType, string condition, Measurement measurement, int start_index)
		{
			DateTime result = DateTime.MinValue;
			switch (triggerType)
			{
				case StopTriggerType.eClock:
					DateTime triggerTime;
					if (DateTime.TryParse(condition, out triggerTime))
					{
						// Unlike the start clock, there is no lower bound: a stop time that lies
						// before this block also fires as soon as the block end reaches it.
						if (measurement.dateTime.AddMilliseconds(measurement.duration) >= triggerTime)
						{
							result = triggerTime;
						}
					}
					break;
				case StopTriggerType.eTime:
					TimeSpan timeToEnd;
					// The time span is measured from the trigger start time.
					if (TimeSpan.TryParse(condition, out timeToEnd))
					{
						// Relies on m_TriggerStartTime being set, which mustTriggerStop checks
						// before calling here. A condition "00:00:30" stops 30 s after the start.
						DateTime triggerEndTime = m_TriggerStartTime + timeToEnd;
						if (measurement.dateTime.AddMilliseconds(measurement.duration) >= triggerEndTime)
						{
							result = triggerEndTime;
						}
					}
					break;
				case StopTriggerType.eLevel:
					result = SMPProjectProperties.parseLevelCondition(condition, measurement, start_index);
					break;
				case StopTriggerType.eWindow:
					result = SMPProjectProperties.parseWindowCondition(condition, measurement, start_index);
					break;
			}
			return result;
		}
	}
}
