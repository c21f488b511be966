/*
 * Holds a project's recording, display and unit settings together with one input description per
 * sensor input, and checks that they are consistent with one another. Each enum setter rejects any
 * integer that is not a defined member, and each version setter rejects values below its minimum,
 * by throwing ArgumentOutOfRangeException. Values such as duration, pre-trigger, rate and trigger
 * level are stored as given and are judged only later by CheckAll. CheckAll combines the
 * cross-field checks over data format, mode, time units and the inputs' full-scale values. The
 * getSensor methods map an input type string like "IN2" or "IN2T" to one input description and
 * return its pressure or temperature full scale in a requested unit.
 */
using System;
using System.Windows.Forms;

using SensoWin.Utilities;


namespace SensoWin.DataClasses
{
    /// <summary>
    /// Summary description for ProjectProperties.
    /// Represents measurement properties
    /// This data are usually displayed in a properties window.
    /// </summary>
    [Serializable]
    public class ProjectProperties : BasicDataClass
    {
        /// <summary>
        /// Must be at least 1; lower values throw.
        /// </summary>
        public int protocolVersion
        {
            get { return m_protocolVersion; }
            set
            {
                // The check runs before the assignment, so a rejected value leaves the previous
                // version in place.
                if (value >= 1)
                {
                    m_protocolVersion = value;
                }
                else
                {
                    throw new ArgumentOutOfRangeException();
                }
            }
        }

        /// <summary>
        /// The explicit integer values let a raw int be cast to the enum; the recMode setter then
        /// accepts only 0 through 5.
        /// </summary>
        public enum RecMode : int
        {
            START_STOP = 0,
            POINT      = 1,
            AUTO       = 2,
            MANUAL     = 3,
            EXTERNAL   = 4,
            CLOCK      = 5            
        }

        public RecMode recMode
        {
            get
            {
                return m_recMode;
            }
            set
            {
                // Enum setters reject casts of undefined integers, so values read from the device
                // must match a member or throw.
                if (!Enum.IsDefined(typeof(RecMode), value))
                {
                    throw new ArgumentOutOfRangeException();
                }
                m_recMode = value;
            }
        }

        /// <summary>
        /// Both recDuration and recPreTrigger are read in this unit by the checks below; there is
        /// no separate unit for the pre-trigger.
        /// </summary>
        public enum RecTimeUnit : int
        {
            s   = 0,
            min = 1,
            h   = 2
        }

        public RecTimeUnit recTimeUnit
        {
            get
            {
                return m_recTimeUnit;
            }
            set
            {
                if (!Enum.IsDefined(typeof(RecTimeUnit), value))
                {
                    throw new ArgumentOutOfRangeException();
                }
                m_recTimeUnit = value;
            }
        }

        /// <summary>
        /// Any ushort is stored here; the allowed range, which depends on recTimeUnit and
        /// recDataFormat, is enforced only when CheckRecDurationAndUnit or CheckAll runs.
        /// </summary>
        public ushort recDuration
        {
            get
            {
                return m_recDuration;
            }
            set
            {
                m_recDuration = value;
            }
        }

        /// <summary>
        /// Stored unchecked like recDuration; outside FAST mode CheckPreTriggerAndDuration later
        /// requires it not to exceed recDuration.
        /// </summary>
        public ushort recPreTrigger
        {
            get
            {
                return m_recPreTrigger;
            }
            set
            {
                m_recPreTrigger = value;
            }
        }

        /// <summary>
        /// Members pair the pressure and temperature trigger of each input;
        /// CheckTriggerInputAndLevel maps TI_INn to inputDescriptions[n-1] and treats all four
        /// temperature members alike.
        /// </summary>
        public enum RecTriggerInput : int
        {
            TI_MINUS     = 0,
            TI_PLUS      = 1,
            TI_IN1       = 2,
            TI_IN1T      = 3,
            TI_IN2       = 4,
            TI_IN2T      = 5,
            TI_IN3       = 6,
            TI_IN3T      = 7,
            TI_IN4       = 8,
            TI_IN4T      = 9,
            TI_SMP       = 10
        }

        public RecTriggerInput recTriggerInput
        {
            get
            {
                return m_recTriggerInput;
            }
            set
            {
                if (!Enum.IsDefined(typeof(RecTriggerInput), value))
                {
                    throw new ArgumentOutOfRangeException();
                }
                m_recTriggerInput = value;
            }
        }

        /// <summary>
        /// Any double is stored; the level is limited only by CheckTriggerInputAndLevel and only
        /// while recMode is AUTO.
        /// </summary>
        public double recTriggerLevel
        {
            get
            {
                return m_recTriggerLevel;
            }
            set
            {
                m_recTriggerLevel = value;
            }
        }

        public enum RecTriggerSlope : int
        {
            SLOPE_FALLING = 0,
            SLOPE_RISING  = 1
        }

       public RecTriggerSlope recTriggerSlope
        {
            get
            {
                return m_recTriggerSlope;
            }
            set
            {
                if (!Enum.IsDefined(typeof(RecTriggerSlope), value))
                {
                    throw new ArgumentOutOfRangeException();
                }
                m_recTriggerSlope = value;
            }
        }

        public enum RecAutoReady : int
        {
            NO  = 0,
            YES = 1,
        }

        public RecAutoReady recAutoReady
        {
            get
            {
                return m_recAutoReady;
            }
            set
            {
                if (!Enum.IsDefined(typeof(RecAutoReady), value))
                {
                    throw new ArgumentOutOfRangeException();
                }
                m_recAutoReady = value;
            }
        }

        /// <summary>
        /// FAST changes several checks: duration may be 0, the pre-trigger and rate limits against
        /// duration are skipped, duration is capped at 60 s, and POINT and START_STOP modes are
        /// refused.
        /// </summary>
        public enum RecDataFormat : int
        {
            ACT     = 0,
            MIN_MAX = 1,
            FAST = 2
        }

        public RecDataFormat recDataFormat
        {
            get
            {
                return m_recDataFormat;
            }
            set
            {
                if (!Enum.IsDefined(typeof(RecDataFormat), value))
                {
                    throw new ArgumentOutOfRangeException();
                }
                m_recDataFormat = value;
            }
        }

        /// <summary>
        /// Selects between a fixed number of recorded points and a user recording rate.
        /// </summary>
        public enum RecConfig : int
        {
            RC_2000_PTS = 0, // Fix 2000 points
            RC_REC_RATE = 1  // Record rate
        };

        public RecConfig recConfig
        {
            get
            {
                return m_recConfig;
            }
            set
            {
                if (!Enum.IsDefined(typeof(RecConfig), value))
                {
                    throw new ArgumentOutOfRangeException();
                }
                m_recConfig = value;
            }
        }

        // Format: Time-Unit[ms|s|min]
        public enum RecRateUnit : int
        {
            ms  = 0,
            s   = 1,
            min = 2
        }

        public RecRateUnit recRateUnit
        {
            get
            {
                return m_recRateUnit;
            }
            set
            {
                if (!Enum.IsDefined(typeof(RecRateUnit), value))
                {
                    throw new ArgumentOutOfRangeException();
                }
                m_recRateUnit = value;
            }
        }

        /// <summary>
        /// Stored unchecked; CheckRecRateAndUnit bounds it by recRateUnit and
        /// CheckRecRateAndDuration compares it with the duration.
        /// </summary>
        public ushort recRate
        {
            get
            {
                return m_recRate;
            }
            set
            {
                m_recRate = value;
            }
        }

        public enum DispLine1 : int
        {
            IN1 = 0
        }

        public enum DispLine2 : int
        {
            IN2 = 0,
            IN1_MINUS_IN2 = 1 ,
            IN1_PLUS_IN2 = 2  ,
        }

        public DispLine2 dispLine2
        {
            get
            {
                return m_dispLine2;
            }
            set
            {
                if (!Enum.IsDefined(typeof(DispLine2), value))
                {
                    throw new ArgumentOutOfRangeException();
                }
                m_dispLine2 = value;
            }
        }

        public enum DispLine3 : int
        {
            IN3 = 0,
            VOL = 1
        }

        public DispLine3 dispLine3
        {
            get
            {
                return m_dispLine3;
            }
            set
            {
                if (!Enum.IsDefined(typeof(DispLine3), value))
                {
                    throw new ArgumentOutOfRangeException();
                }
                m_dispLine3 = value;
            }
        }

        public enum DispLine4 : int
        {
            IN4  = 0,
            PWR1 = 1,
            PWR2 = 2
        }

        public DispLine4 dispLine4
        {
            get
            {
                return m_dispLine4;
            }
            set
            {
                if (!Enum.IsDefined(typeof(DispLine4), value))
                {
                    throw new ArgumentOutOfRangeException();
                }
                m_dispLine4 = value;
            }
        }

        public enum DispMode : int
        {
            ACT = 0,
            MIN = 1,
            MAX = 2,
            FS  = 3,
            TEMP = 4
        }

        public DispMode dispMode
        {
            get
            {
                return m_dispMode;
            }
            set
            {
                if (!Enum.IsDefined(typeof(DispMode), value))
                {
                    throw new ArgumentOutOfRangeException();
                }
                m_dispMode = value;
            }
        }

        public enum AutoPower : int
        {
            OFF = 0,
            ON  = 1
        }

        public AutoPower autoPower
        {
            get
            {
                return m_autoPower;
            }
            set
            {
                if (!Enum.IsDefined(typeof(AutoPower), value))
                {
                    throw new ArgumentOutOfRangeException();
                }
                m_autoPower = value;
            }
        }

        /// <summary>
        /// Members after bar take implicit values in order, so mbar is 1 and MPa is 4; reordering
        /// them changes the integers the setter accepts for each unit.
        /// </summary>
        public enum UnitPressure : int
        {
            bar = 0,
            mbar,
            psi,
            kPa,
            MPa
        }

        public UnitPressure unitPressure
        {
            get
            {
                return m_unitPressure;
            }
            set
            {
                if (!Enum.IsDefined(typeof(UnitPressure), value))
                {
                    throw new ArgumentOutOfRangeException();
                }
                m_unitPressure = value;
            }
        }

        /// <summary>
        /// Implicit numbering gives C = 0, F = 1 and K = 2.
        /// </summary>
        public enum UnitTemp : int
        {
            C = 0,
            F,
            K
        }

        public UnitTemp unitTemp
        {
            get
            {
                return m_unitTemp;
            }
            set
            {
                if (!Enum.IsDefined(typeof(UnitTemp), value))
                {
                    throw new ArgumentOutOfRangeException();
                }
                m_unitTemp = value;
            }
        }

        public enum UnitFlow : int
        {
            l_per_min   = 0,
            g_per_min   = 1,
            cm3_per_min = 2
        }

        public UnitFlow unitFlow
        {
            get
            {
                return m_unitFlow;
            }
            set
            {
                if (!Enum.IsDefined(typeof(UnitFlow), value))
                {
                    throw new ArgumentOutOfRangeException();
                }
                m_unitFlow = value;
            }
        }

        public enum UnitPower : int
        {
            kW = 0,
            HP = 1
        }

        public UnitPower unitPower
        {
            get
            {
                return m_unitPower;
            }
            set
            {
                if (!Enum.IsDefined(typeof(UnitPower), value))
                {
                    throw new ArgumentOutOfRangeException();
                }
                m_unitPower = value;
            }
        }

        public enum UnitSpeed : int
        {
            min = 0,
            rpm = 1
        }

        public enum UnitFrequency : int
        {
            s = 0,
            Hz = 1,
            kHz = 2
        }

        public enum UnitParticle : int
        {
            NAS = 0,
            ISO = 1
        }

        /// <summary>
        /// Sets the size of the input description array; the inputDescriptions setter requires
        /// exactly this length, CheckTriggerInputAndLevel reads indices 0 to 3, and getSensorEndVal
        /// maps IN1 to IN4 onto indices 0 to 3.
        /// </summary>
        public const int CountInput = 4;

        public string name
        {
            get
            {
                return m_name;
            }
            set
            {
                // Names longer than Measurement.maxNameLength are cut to that length, then
                // trimmed, so the stored name may be shorter still.
                if (value.Length <= Measurement.maxNameLength)
                {
                    // Short names are trimmed as well, so "  Pump 1 " is stored as "Pump 1".
                    m_name = value.Trim();
                }
                else
                {
                    m_name = value.Substring(0, Measurement.maxNameLength).Trim();
                }
            }
        }

        public int majorVersion
        {
            get
            {
                return m_majorVersion;
            }
            set
            {
                // Zero is accepted here, unlike protocolVersion, which needs at least 1.
                if (value >= 0)
                {
                    m_majorVersion = value;
                }
                else
                {
                    throw new ArgumentOutOfRangeException();
                }
            }
        }

        public int minorVersion
        {
            get
            {
                return m_minorVersion;
            }
            set
            {
                if (value >= 0)
                {
                    m_minorVersion = value;
                }
                else
                {
                    throw new ArgumentOutOfRangeException();
                }
            }
        }

        /// <summary>
        /// Any null entry causes the whole array to be refilled with fresh defaults, discarding
        /// non-null entries as well.
        /// </summary>
        public InputDescription[] inputDescriptions
        {
            get 
            {
                // m_inputDescriptions starts as CountInput null slots, so the first read fills
                // every slot with a new InputDescription; later reads return the same array
                // instance, so callers edit the stored entries in place.
                if (HasNullInputDescriptions(m_inputDescriptions))
                {
                    for (int i = 0; i < m_inputDescriptions.Length; i++)
                    {
                        m_inputDescriptions[i] = new InputDescription();
                    }
                }
                return m_inputDescriptions; 
            }
            set
            {
                // Only a full-length array with no null entries is accepted; anything else throws
                // ArgumentException.
                if ((value.Length == m_inputDescriptions.Length)
                    && !HasNullInputDescriptions(value))
                {
                    // The array reference is stored rather than copied, so later changes made
                    // through the caller's array show up here too.
                    m_inputDescriptions = value; 
                }
                else
                {
                    throw new ArgumentException();
                }
            }
        }

        /// <summary>
        /// Runs every cross-field check even after a failure, but input descriptions are checked
        /// only if all of them passed, stopping at the first failing input.
        /// </summary>
        public bool CheckAll()
        {
            bool status = true;

            if (!CheckRecDurationAndUnit())
            {
                status = false;
            }
            
            if (!CheckRecPreTriggerAndUnit())
            {
                status = false;
            }

            if (!CheckRecRateAndUnit())
            {
                status = false;
            }

            if (!CheckPreTriggerAndDuration())
            {
                status = false;
            }

            if (!CheckRecRateAndDuration())
            {
                status = false;
            }

            if (!CheckRecDataFormatAndDuration())
            {
                status = false;
            }

            if (!CheckRecDataFormatAndTrigger())
            {
                status = false;
            }

            if (!CheckTriggerInputAndLevel())
            {
                status = false;
            }

            if (status)
            {
                // Reading inputDescriptions here can replace null entries with defaults before
                // they are checked.
                foreach (InputDescription input in inputDescriptions)
                {
                    if (status)
                    {
                        status = input.CheckAll();
                    }
                }
            }

            return status;
        }

        /// <summary>
        /// The limits depend on recTimeUnit, e.g. a duration of 200 in hours fails because the
        /// maximum is 150, while 200 in minutes passes.
        /// </summary>
        public bool CheckRecDurationAndUnit()
        {
            // Duration may be 0 only in FAST mode.
            return CheckRecValueAndUnit(recDuration, recDataFormat == RecDataFormat.FAST);
        }

        /// <summary>
        /// The same bounds as the duration apply, e.g. 3601 in seconds fails while 0 passes.
        /// </summary>
        public bool CheckRecPreTriggerAndUnit()
        {
            // Pre-trigger may always be 0, meaning no pre-trigger time.
            return CheckRecValueAndUnit(recPreTrigger, true);
        }

        public bool CheckRecRateAndUnit()
        {
            bool status = true;
            if (recRateUnit == RecRateUnit.ms)
            {
                // Millisecond rates allow 1..1000; seconds and minutes allow 1..60.
                status = ((1 <= recRate) && (recRate <= 1000));
            }
            else if ((recRateUnit == RecRateUnit.min) || (recRateUnit == RecRateUnit.s))
            {
                status = ((1 <= recRate) && (recRate <= 60));
            }
            else
            {
                // Any unit outside the three enum members fails this check.
                status = false;
            }
            return status;
        }


       /// <summary>
       /// For example, a pre-trigger of 5 with a duration of 10 passes and 12 fails, unless the
       /// format is FAST.
       /// </summary>
       public bool CheckPreTriggerAndDuration()
        {
            // FAST mode skips this check; otherwise pre-trigger must not exceed duration, compared
            // as raw numbers in the shared time unit.
            return (recDataFormat == RecDataFormat.FAST) || (recPreTrigger <= recDuration);
        }

        /// <summary>
        /// Converts rate and duration to milliseconds, e.g. 2 s rate against 10 s duration gives
        /// 2000 &lt; 10000, and requires at least more than one sample per recording unless in FAST
        /// mode.
        /// </summary>
        public bool CheckRecRateAndDuration()
        {
            bool status = true;

            int recRateMS;

            switch (recRateUnit)
            {
                case RecRateUnit.ms:
                    recRateMS = recRate;
                    break;
                case RecRateUnit.s:
                    recRateMS = recRate * 1000;
                    break;
                case RecRateUnit.min:
                    // For example, a rate of 2 in minutes gives 2 * 1000 * 60 = 120000 ms.
                    recRateMS = recRate * 1000 * 60;
                    break;
                default:
                    return false;
            }

            int recDurationMS;

            switch (recTimeUnit)
            {
                case RecTimeUnit.s:
                    recDurationMS = recDuration * 1000;
                    break;
                case RecTimeUnit.min:
                    recDurationMS = recDuration * 1000 * 60;
                    break;
                case RecTimeUnit.h:
                    // ushort times 3600000 stays within int for values up to 596 hours, above the
                    // 150-hour limit from CheckRecValueAndUnit.
                    recDurationMS = recDuration * 1000 * 60 * 60;
                    break;
                default:
                    return false;
            }

            // The comparison is strict, so a rate equal to the duration, such as a 10 s rate with
            // a 10 s duration, fails.
            status = (recDataFormat == RecDataFormat.FAST) || (recRateMS < recDurationMS);
            return status;
        }

        public bool CheckRecDataFormatAndDuration()
        {
            int recDurationMS;

            // Uses the same conversion to milliseconds as CheckRecRateAndDuration; a time unit
            // outside the three members fails.
            switch (recTimeUnit)
            {
                case RecTimeUnit.s:
                    recDurationMS = recDuration * 1000;
                    break;
                case RecTimeUnit.min:
                    recDurationMS = recDuration * 1000 * 60;
                    break;
                case RecTimeUnit.h:
                    recDurationMS = recDuration * 1000 * 60 * 60;
                    break;
                default:
                    return false;
            }
            
            // FAST recordings may last at most 60 s, e.g. 2 min gives 120000 ms and fails.
            return (recDataFormat != RecDataFormat.FAST) || (recDurationMS <= 60*1000);
        }

        /// <summary>
        /// For example, FAST with AUTO, MANUAL, EXTERNAL or CLOCK passes, and every format other
        /// than FAST passes with any mode.
        /// </summary>
        public bool CheckRecDataFormatAndTrigger()
        {
            // FAST is not allowed with POINT or with mode 0 (START_STOP).
            return (recDataFormat != RecDataFormat.FAST) || ((recMode != RecMode.POINT) && (recMode != 0));
        }

        public bool CheckTriggerInputAndLevel()
        {
            bool status = true;
            // Trigger level is only checked in AUTO mode; other modes always pass.
            if (recMode == RecMode.AUTO)
            {
                switch (recTriggerInput)
                {
                    case RecTriggerInput.TI_IN1:
                        // Pressure triggers compare magnitudes, so a negative level is judged
                        // against the absolute full-scale value.
                        status = Math.Abs(recTriggerLevel) <= Math.Abs(inputDescriptions[0].pFS);
                        break;
                    case RecTriggerInput.TI_IN2:
                        // For example, a level of -8 against an IN2 full scale of 10 passes,
                        // because |-8| <= 10.
                        status = Math.Abs(recTriggerLevel) <= Math.Abs(inputDescriptions[1].pFS);
                        break;
                    case RecTriggerInput.TI_IN3:
                        status = Math.Abs(recTriggerLevel) <= Math.Abs(inputDescriptions[2].pFS);
                        break;
                    case RecTriggerInput.TI_IN4:
                        status = Math.Abs(recTriggerLevel) <= Math.Abs(inputDescriptions[3].pFS);
                        break;
                    case RecTriggerInput.TI_IN1T:
                    case RecTriggerInput.TI_IN2T:
                    case RecTriggerInput.TI_IN3T:
                    case RecTriggerInput.TI_IN4T:
                        // Temperature triggers are limited to the fixed band -50..250 regardless
                        // of unit.
                        status = (-50 <= recTriggerLevel) && (recTriggerLevel <= 250);
                        break;
                    case RecTriggerInput.TI_MINUS:
                    case RecTriggerInput.TI_PLUS:
                        {
                            // The MINUS and PLUS triggers act on a value built from IN1 and IN2,
                            // so the limit is twice the larger full-scale value, e.g. 10 and 40
                            // allow up to 80.
                            if (Math.Abs(inputDescriptions[0].pFS) < Math.Abs(inputDescriptions[1].pFS))
                            {
                                status = Math.Abs(recTriggerLevel) <= 2 * Math.Abs(inputDescriptions[1].pFS);
                            }
                            else
                            {
                                status = Math.Abs(recTriggerLevel) <= 2 * Math.Abs(inputDescriptions[0].pFS);

                            }
                        }
                        break;
                    // Trigger inputs with no case above, such as TI_SMP, fail the check in AUTO
                    // mode.
                    default:
                        status = false;
                        break;
                }
            }
            return status;
        }

        private bool CheckRecValueAndUnit(ushort recValue, bool allowZero)
        {
            bool status = true;
            if (recTimeUnit == RecTimeUnit.h)
            {
                // Hours allow 1..150; seconds and minutes allow 1..3600; 0 passes only when
                // allowZero is set.
                status = ((1 <= recValue) && (recValue <= 150)) || (allowZero && (recValue == 0));
            }
            else if ((recTimeUnit == RecTimeUnit.min) || (recTimeUnit == RecTimeUnit.s))
            {
                status = ((1 <= recValue) && (recValue <= 3600)) || (allowZero && (recValue == 0));
            }
            else
            {
                // Any time unit outside the three enum members fails.
                status = false;
            }
            return status;
        }

        /// <summary>
        /// Returns true at the first null it finds; an empty array gives false.
        /// </summary>
        private bool HasNullInputDescriptions(InputDescription[] descriptions)
        {
            foreach (InputDescription description in descriptions)
            {
                if (description == null)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns "-" for any input type outside IN1..IN4 and IN1T..IN4T.
        /// </summary>
        public string getSensorRangeValString(string inputType, string vUnit)
        {
            switch (inputType)
            {
                case "IN1":
                case "IN2":
                case "IN3":
                case "IN4":
                case "IN1T":
                case "IN2T":
                case "IN3T":
                case "IN4T":
                    // Pressure and temperature input types are both accepted here; getSensorEndVal
                    // chooses which full scale and unit to pass on.
                    return String.Format("{0} {1}", ValFormat.StdFormat(getSensorEndVal(inputType, vUnit)), vUnit);
                default:
                    return "-";
            }
        }

        /// <summary>
        /// Unknown input types return 0 rather than throwing.
        /// </summary>
        public double getSensorEndVal(string inputType, string vUnit)
        {
            double endValue = 0;

            switch (inputType)
            {
                // The third character selects the input, e.g. "IN3" gives '3' - '1' = 2 and so
                // inputDescriptions[2]; "IN3T" maps to the same index.
                case "IN1":
                case "IN2":
                case "IN3":
                case "IN4":
                    {
                        // pressure end value of the input
                        InputDescription input = inputDescriptions[inputType[2] - '1'];
                        // The input's pressure full scale and its unit are passed, together with
                        // the requested vUnit, to UnitConverter.convertValue.
                        endValue = UnitConverter.convertValue(input.pFS, input.pUnit, vUnit);
                    }
                    break;
                case "IN1T":
                case "IN2T":
                case "IN3T":
                case "IN4T":
                    {
                        // temperature end value of the input
                        InputDescription input = inputDescriptions[inputType[2] - '1'];
                        // Same as the pressure case, but with the temperature full scale and unit.
                        endValue = UnitConverter.convertValue(input.tFS, input.tUnit, vUnit);
                    }
                    break;
            }

            return endValue;
        }

        // Member variables:
        private int m_protocolVersion = 1;

        /// <summary>
        /// With AUTO as the default mode, CheckTriggerInputAndLevel is active from the start, using
        /// trigger input TI_IN1 and level 1.
        /// </summary>
        private RecMode m_recMode = RecMode.AUTO;
        /// <summary>
        /// Enum fields with no initializer start at their 0 member: seconds here, and ms for the
        /// rate unit below.
        /// </summary>
        private RecTimeUnit m_recTimeUnit;
        RecRateUnit m_recRateUnit;
        /// <summary>
        /// Defaults are a 10 s duration at 2 ms rate in MIN_MAX format with AUTO mode, which passes
        /// the rate, duration and pre-trigger checks.
        /// </summary>
        private ushort m_recDuration = 10;
        /// <summary>
        /// Defaults to 0, which CheckRecPreTriggerAndUnit always accepts.
        /// </summary>
        private ushort m_recPreTrigger;
        private ushort m_recRate = 2;
        private RecTriggerInput m_recTriggerInput = RecTriggerInput.TI_IN1;
        /// <summary>
        /// In AUTO mode with TI_IN1, this default passes only if the IN1 full scale has a magnitude
        /// of at least 1.
        /// </summary>
        private double m_recTriggerLevel = 1;
        private RecTriggerSlope m_recTriggerSlope = RecTriggerSlope.SLOPE_RISING;
        /// <summary>
        /// The fields below with no initializer also start at their 0 members: NO, RC_2000_PTS,
        /// IN2, IN3, IN4, ACT, OFF, bar, C, l_per_min and kW.
        /// </summary>
        private RecAutoReady m_recAutoReady;
        private RecDataFormat m_recDataFormat = RecDataFormat.MIN_MAX;
        private RecConfig m_recConfig;
        /// <summary>
        /// Starts empty rather than null, so reading name before it is ever set returns a string.
        /// </summary>
        private string m_name = "";
        private DispLine2 m_dispLine2;
        private DispLine3 m_dispLine3;
        private DispLine4 m_dispLine4;
        private DispMode m_dispMode;
        private AutoPower m_autoPower;
        private UnitPressure m_unitPressure;
        private UnitTemp m_unitTemp;
        private UnitFlow m_unitFlow;
        private UnitPower m_unitPower;
        
        /// <summary>
        /// Both versions default to 0, which their setters allow.
        /// </summary>
        private int m_majorVersion;
        private int m_minorVersion;
        /// <summary>
        /// Holds CountInput null references until the inputDescriptions getter first fills them.
        /// </summary>
        private InputDescription[] m_inputDescriptions
            = new InputDescription[CountInput];
    }
}
