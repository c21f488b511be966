using System;
using System.Xml.Serialization;
using SensoWin.Utilities;
using System.Collections.Generic;


namespace SensoWin.DataClasses
{
    /// <summary>
    /// Summary description for SMProjectProperties.
    /// </summary>
    [Serializable]
    public class SMProjectProperties: BasicDataClass, IChecksum
    {
        public enum DeviceVersionType {
            eAnalog = 0,
            eCAN = 1
        }

        /// <summary>
        /// Defaults to CAN when no deviceVersion is present in the XML.
        /// </summary>
        private DeviceVersionType m_DeviceVersion = DeviceVersionType.eCAN;
        /// <summary>
        /// Enum-typed properties are skipped by XmlSerializer. The int twin below carries the value
        /// in the XML, and its setter validates it on load.
        /// </summary>
        [XmlIgnore]
        public DeviceVersionType DeviceVersion {
            get { return m_DeviceVersion; }
            set { m_DeviceVersion = value; }
        }

        public int deviceVersion {
            get { return (int)m_DeviceVersion; }
            set {
                // IsDefined on an int tests against the declared values only, so 0 and 1 pass and
                // 2 throws. The stored version stays unchanged on failure.
                if (Enum.IsDefined(typeof(DeviceVersionType), value))
                    m_DeviceVersion = (DeviceVersionType)value;
                else
                    throw new Exception("Invalid deviceVersion value: " + value.ToString());
            }
        }

        // Max Sensors
        //10 - 2 Sensors
        //20 - 4 Sensors
        public const int MIN_MAXCOUNTSENSORS = 2;
        public const int MAX_MAXCOUNTSENSORS = 4;

        private int m_maxCountSensors = 2;

        public int maxCountSensors {
            get { return m_maxCountSensors; }
            set {
                // Inclusive range of 2..4. Out-of-range values throw and keep the previous count.
                if (value >= MIN_MAXCOUNTSENSORS && value <= MAX_MAXCOUNTSENSORS)
                    m_maxCountSensors = value;
                else
                    throw new Exception("Invalid range (maxCountSensors): " + value.ToString());
            }
        }


        // Max Channels
        //10 - 2 Channel
        //20 - 4 Channels
        public const int MIN_MAXCOUNTCHANNELS = 2;
        public const int MAX_MAXCOUNTCHANNELS = 4;

        private int m_maxCountChannels = 2;

        public int maxCountChannels {
            get { return m_maxCountChannels; }
            set {
                // Inclusive range of 2..4, with the same throw-and-keep behaviour as
                // maxCountSensors.
                if (value >= MIN_MAXCOUNTCHANNELS && value <= MAX_MAXCOUNTCHANNELS)
                    m_maxCountChannels = value;
                else
                    throw new Exception("Invalid range (maxCountChannels): " + value.ToString());
            }
        }

        //############################################################################
        // Display View Type
        //Disp
        //Display View variant
        //    0 - Show the actual value
        //    1 - Show the minimum value since last reset
        //    2 - Show the maximum value since last reset
        //    3 - Show the measurement value at the end of the range (Full scale)
        //    4 - Show the temperature
        //############################################################################
        public enum DisplayViewType {
            ACT,    // Show the actual value
            MIN,    // Show the minimum value since last reset
            MAX,    // Show the maximum value since last reset
            FS,     // Show the measurement value at the end of the range (Full scale)
            TEMP    // Show the temperature
        }

        private DisplayViewType m_DisplayView = DisplayViewType.ACT;

        [XmlIgnore]
        public DisplayViewType DisplayView {
            get { return m_DisplayView; }
            set { m_DisplayView = value; }
        }

        public int disp {
            get { return (int)m_DisplayView; }
            set {
                if (Enum.IsDefined(typeof(DisplayViewType), value))
                    m_DisplayView = (DisplayViewType)value;
                else
                    throw new Exception("Invalid disp value: " + value.ToString());
            }
        }


        //############################################################################
        // AutoPowerTime
        //The Autopower Off function deactivates the device in the event of inactivity 
        //via the keypad after a preset time.
        //    0 - Off
        //   10 - Low power mode
        //   20 - Standard
        //using any values between 10 and 100 increases the LCD contrast.
        //it is set to the default value 30, if the value is unchanged 
        //or there is an illegal value entered.
        //############################################################################
        public const int MIN_AUTOPOWERTIME = 0;
        public const int MAX_AUTOPOWERTIME = 100;
        public const int DEFAULT_AUTOPOWERTIME = 30;

        private int m_autopowerTime = DEFAULT_AUTOPOWERTIME;

        public int autopowerTime {
            get { return m_autopowerTime; }
            set {
                // Inclusive range of 0..100. Values outside it throw rather than falling back to
                // DEFAULT_AUTOPOWERTIME.
                if (value >= MIN_AUTOPOWERTIME && value <= MAX_AUTOPOWERTIME)
                    m_autopowerTime = value;
                else
                    throw new Exception("Invalid range (autopowerTime): " + value.ToString());
            }
        }


        //############################################################################
        //Contrast
        //Contrast variant values
        //  0 - Low contrast
        // 50 - Medium contrast
        //100 - High contrast
        //using values between 0 and 100 increases the LCD contrast.
        //it is set to the default value 50, if the value is unchanged 
        //or there is an illegal value entered.
        //############################################################################
        public const int MIN_CONTRAST = 0;
        public const int MAX_CONTRAST = 100;
        public const int DEFAULT_CONTRAST = 50;

        private int m_contrast = DEFAULT_CONTRAST;

        public int contrast {
            get { return m_contrast; }
            set {
                // Inclusive range of 0..100. Values outside it throw rather than falling back to
                // DEFAULT_CONTRAST.
                if (value >= MIN_CONTRAST && value <= MAX_CONTRAST)
                    m_contrast = value;
                else
                    throw new Exception("Invalid range (contrast): " + value.ToString());
            }
        }


        //############################################################################
        //IlluminationTime
        //After the time has elapsed, the backlight in the display is extinguished. 
        //As soon as a switching process takes place during the time set, 
        //the display illumination being switched is automatically reset.
        //Values between 10 and 100 set the time of the display illumination between 
        //1 and 10 seconds.
        //it is set to the default value 30, if the value is unchanged 
        //or there is an illegal value entered.
        //############################################################################
        public const int MIN_ILLUMINATIONTIME = 0;
        public const int MAX_ILLUMINATIONTIME = 100;
        public const int DEFAULT_ILLUMINATIONTIME = 30;

        private int m_illuminationTime = DEFAULT_ILLUMINATIONTIME;

        public int illuminationTime {
            get { return m_illuminationTime; }
            set {
                // Inclusive range of 0..100. Values outside it throw rather than falling back to
                // the default.
                if (value >= MIN_ILLUMINATIONTIME && value <= MAX_ILLUMINATIONTIME)
                    m_illuminationTime = value;
                else
                    throw new Exception("Invalid range (illuminationTime): " + value.ToString());
            }
        }

        //############################################################################
        // Aux Analog Display
        // Aux1SignalFrom
        // Aux2SignalFrom
        //Sets the voltage [mV] at which the purchaser wishes to have the start value on 
        //the display.
        //The value of -3000 is the lowest allowed value, which corresponds to -10 V. 
        //The max. value is 3 000 which corresponds to 10 V.
        //############################################################################
        public const int MIN_AUXSIGNAL = -3000;
        public const int MAX_AUXSIGNAL = 3000;
        /// <summary>
        /// A new instance starts with signal range 0..3000 and value range 0..100 "%" for both aux
        /// channels.
        /// </summary>
        public const int DEFAULT_AUXSIGNALFROM = 0;
        public const int DEFAULT_AUXSIGNALTO = 3000;

        /// <summary>
        /// Holds value of m_aux1SignalFrom
        /// </summary>
        private int m_aux1SignalFrom;


        public int aux1SignalFrom {
            get { return m_aux1SignalFrom; }
            set {
                // Each end is checked on its own. The order of from and to is only tested by
                // CheckAuxSignal.
                if (value >= MIN_AUXSIGNAL && value <= MAX_AUXSIGNAL)
                    m_aux1SignalFrom = value;
                else
                    throw new Exception("Invalid range (aux1SignalFrom): " + value.ToString());
            }
        }

        // Aux1SignalTo
        private int m_aux1SignalTo = DEFAULT_AUXSIGNALTO;

        public int aux1SignalTo {
            get { return m_aux1SignalTo; }
            set {
                if (value >= MIN_AUXSIGNAL && value <= MAX_AUXSIGNAL)
                    m_aux1SignalTo = value;
                else
                    throw new Exception("Invalid range (aux1SignalTo): " + value.ToString());
            }
        }
        // Aux2SignalFrom
        private int m_aux2SignalFrom;

        public int aux2SignalFrom {
            get { return m_aux2SignalFrom; }
            set {
                if (value >= MIN_AUXSIGNAL && value <= MAX_AUXSIGNAL)
                    m_aux2SignalFrom = value;
                else
                    throw new Exception("Invalid range (aux2SignalFrom): " + value.ToString());
            }
        }
        // Aux2SignalTo
        private int m_aux2SignalTo = DEFAULT_AUXSIGNALTO;

        public int aux2SignalTo {
            get { return m_aux2SignalTo; }
            set {
                if (value >= MIN_AUXSIGNAL && value <= MAX_AUXSIGNAL)
                    m_aux2SignalTo = value;
                else
                    throw new Exception("Invalid range (aux2SignalTo): " + value.ToString());
            }
        }

        //############################################################################
        // Aux Adjustment
        // Aux1ValFrom
        // Aux2ValFrom
        //The value of -9999 is the lowest allowed value . The max. value is 19999.
        //The decimal point position is expressed by Dp.
        //it is set to the default value 0.0, if the value is unchanged 
        //or there is an illegal value entered.
        //############################################################################
        public const int MIN_AUXVALUE = -9999;
        public const int MAX_AUXVALUE = 19999;
        public const float DEFAULT_AUXVALFROM = 0f;
        public const int DEFAULT_AUXVALTO = 100;
        public const string DEFAULT_AUXVALUNIT = "%";
        public const int MAX_AUXVALUNIT = 5;

        /// <summary>
        /// Holds value of m_aux1ValFrom
        /// </summary>
        private float m_aux1ValFrom;

        /// <summary>
        /// No range check is made here. The -9999..19999 limits and from &lt; to are only tested by
        /// CheckAuxValue.
        /// </summary>
        public float aux1ValFrom {
            get { return m_aux1ValFrom; }
            set { m_aux1ValFrom = value; 
                }
        }

        /// <summary>
        /// Holds value of m_aux1ValTo
        /// </summary>
        private float m_aux1ValTo = DEFAULT_AUXVALTO;

        public float aux1ValTo {
            get { return m_aux1ValTo; }
            set { m_aux1ValTo = value; }
        }

        /// <summary>
        ///Holds value of m_aux1ValUnit
        /// </summary>
        private string m_aux1ValUnit = DEFAULT_AUXVALUNIT;

        /// <summary>
        /// Gets or sets the aux1 val unit
        /// </summary>
        /// <value>The aux1 val unit</value>
        public string aux1ValUnit {
            get { return m_aux1ValUnit; }
            set {
                // Keeps at most MAX_AUXVALUNIT (5) characters, so "mbar/s" is stored as "mbar/". A
                // null value throws on value.Length before anything is stored. Scaling is then
                // recomputed from the truncated text, not from the value passed in.
                m_aux1ValUnit = value.Substring(0, Math.Min(MAX_AUXVALUNIT, value.Length));
                // Recomputes and overwrites aux1BaseFactor, aux1BaseOffset and aux1BaseScale. When
                // these properties are filled one by one, as in XML loading, whichever of the unit
                // or the base values is assigned last is the one that holds.
                updateAuxUnitScaling(1);
            }
        }

        /// <summary>
        /// Gets or sets the aux1 unit factor as an scaling
        /// </summary>
        /// <value>The aux1 unit factor</value>
        private float m_aux1BaseFactor = 1.0f;

        public float aux1BaseFactor {
            get { return m_aux1BaseFactor; }
            set { m_aux1BaseFactor = value; }
        }

        /// <summary>
        /// Gets or sets the aux1 unit offset as an scaling
        /// </summary>
        /// <value>The aux1 unit offset</value>
        private float m_aux1BaseOffset = 0f;

        public float aux1BaseOffset {
            get { return m_aux1BaseOffset; }
            set { m_aux1BaseOffset = value; }
        }

        public enum AuxScaleType {
            custom = 0,
            pressure = 1,
            temperature = 2,
            flow = 3,
            speed = 4,
            power = 5
        }

        /// <summary>
        /// Gets or sets the aux1 unit kez as an scaling (custom, pressure, temperature, flow, speed, power)
        /// </summary>
        /// <value>The aux1 base scale</value>
        private AuxScaleType m_aux1BaseScale = AuxScaleType.custom;

        // Aux1UnitScale
        public int aux1BaseScale {
            get { return (int)m_aux1BaseScale; }
            // The int is cast without an IsDefined check, so any number is stored, even one
            // outside custom..power.
            set { m_aux1BaseScale = (AuxScaleType)value; }
        }

        // Aux2ValTo
        private float m_aux2ValTo = DEFAULT_AUXVALTO;

        public float aux2ValTo {
            get { return m_aux2ValTo; }
            set { m_aux2ValTo = value; }
        }

        // Aux2ValFrom
        private float m_aux2ValFrom;

        public float aux2ValFrom {
            get { return m_aux2ValFrom; }
            // Setting this value also recomputes the aux 2 scaling from the current aux2ValUnit,
            // so it resets any base factor, offset or scale assigned before it.
            set { m_aux2ValFrom = value; updateAuxUnitScaling(2); }
        }

       // Aux2ValUnit
        private string m_aux2ValUnit = DEFAULT_AUXVALUNIT;

        public string aux2ValUnit {
            get { return m_aux2ValUnit; }
            set {
                // Same 5-character truncation as aux1ValUnit. A null value throws before anything
                // is stored.
                m_aux2ValUnit = value.Substring(0, Math.Min(MAX_AUXVALUNIT, value.Length));
                // Overwrites aux2BaseFactor, aux2BaseOffset and aux2BaseScale from the new unit.
                updateAuxUnitScaling(2);
            }
        }

        private float m_aux2BaseFactor = 1.0f;

        public float aux2BaseFactor {
            get { return m_aux2BaseFactor; }
            set { m_aux2BaseFactor = value; }
        }

        private float m_aux2BaseOffset = 0f;

        public float aux2BaseOffset {
            get { return m_aux2BaseOffset; }
            set { m_aux2BaseOffset = value; }
        }

        private AuxScaleType m_aux2BaseScale = AuxScaleType.custom;

        // Aux2UnitScale
        public int aux2BaseScale {
            get { return (int)m_aux2BaseScale; }
            // Same as aux1BaseScale: any int is accepted without validation.
            set { m_aux2BaseScale = (AuxScaleType)value; }
        }

        // Prüft die Werte
        public bool CheckAuxValue(int index) {
            float begin, end;
            // Index is 0-based here: 0 means aux 1 and 1 means aux 2. updateAuxUnitScaling uses 1
            // and 2 instead. Any other index returns false.
            if (index == 0) {
                begin = m_aux1ValFrom;
                end = m_aux1ValTo;

            }
            else if (index == 1) {
                begin = m_aux2ValFrom;
                end = m_aux2ValTo;
            }
            else {
                return false;
            }

            // Prüfung des Wertebereichs
            return begin < end && begin >= MIN_AUXVALUE && end <= MAX_AUXVALUE;
        }

        // Prüft die Werte
        public bool CheckAuxSignal(int index) {
            float begin, end;
            // Same 0-based index as CheckAuxValue. Any other index returns false.
            if (index == 0) {
                begin = m_aux1SignalFrom;
                end = m_aux1SignalTo;

            }
            else if (index == 1) {
                begin = m_aux2SignalFrom;
                end = m_aux2SignalTo;
            }
            else {
                return false;
            }

            // Prüfung des Wertebereichs
            return begin < end && begin >= MIN_AUXSIGNAL && end <= MAX_AUXSIGNAL;
        }
        // if maxCountSensor < SM.MAXDISPLAYSENSOR return the value
        // else 0 (there are more sensorS then displayed (in that moment))
        public int GetMaxUsedDisplaySensorNo() {
            int maxLineSensorNo = 0;
            // Returns the highest sensor number (0–3) used by any display line or by the calc
            // line. eNo lines count for nothing. With the default lines {e1, e2, e1A, e2A} the
            // result is 2, and with all lines eNo and no calculation it is 0. Each pass can only
            // raise the result, so the three passes give the same answer as one.
            foreach (DisplayLineType dl in m_DisplayLine) {
                // dl is between 1 and 4  ==> 1
                if (maxLineSensorNo < 1 && dl >= DisplayLineType.e1 && dl <= DisplayLineType.e1C) {
                    maxLineSensorNo = 1;
                }
            }

            foreach (DisplayLineType dl in m_DisplayLine) {
                // dl is between 5 and 8  ==> 2
                if (maxLineSensorNo < 2 && dl >= DisplayLineType.e2 && dl <= DisplayLineType.e2C) {
                    maxLineSensorNo = 2;
                }
            }

            foreach (DisplayLineType dl in m_DisplayLine) {
                // dl is between 9 and 12  ==> 3
                if (maxLineSensorNo < 3 && dl >= DisplayLineType.e3 && dl <= DisplayLineType.e3C) {
                    maxLineSensorNo = 3;
                }
            }

            // Check if calculation is used
            // Max calculation is +-*/ between sensor 1 - 3 so at least 2
            switch (m_CalcDisplayLine) {
                case CalcDisplayLineType.e1minus2:
                case CalcDisplayLineType.e2minus1:
                case CalcDisplayLineType.e1plus2:
                case CalcDisplayLineType.e1mul2:
                    if (maxLineSensorNo < 2) {
                        maxLineSensorNo = 2;
                    }
                    break;
                case CalcDisplayLineType.e1minus3:
                case CalcDisplayLineType.e2minus3:
                case CalcDisplayLineType.e3minus1:
                case CalcDisplayLineType.e3minus2:
                case CalcDisplayLineType.e1plus3:
                case CalcDisplayLineType.e2plus3:
                case CalcDisplayLineType.e1mul3:
                case CalcDisplayLineType.e2mul3:
                    if (maxLineSensorNo < 3) {
                        maxLineSensorNo = 3;
                    }
                    break;
            }
            return maxLineSensorNo;
        }

        // return the displayed CHANNEL - Lines are mapped to channel (from 1 to MAXDISPLAYLINE)
        // if maxCountChannel < MAXDISPLAYLINE return the maximum Channel
        // else 0 (there are more sensorS then displayed (in that moment))
        public int GetMaxUsedDisplayChannelNo() {
            // Maps the plain sensor entry to channel 1 and the A, B and C entries to channels 2, 3
            // and 4, returning the highest one used. The default lines give 2, lines of only eNo
            // give 0, and one e2C line gives 4. The checks only ever raise maxChannelNo.
            int maxChannelNo = 0;
            foreach (DisplayLineType dl in m_DisplayLine) {
                if (maxChannelNo < 1) {
                    switch (dl) {
                        case DisplayLineType.e1:
                        case DisplayLineType.e2:
                        case DisplayLineType.e3:
                            maxChannelNo = 1;
                            break;
                    }
                }

                if (maxChannelNo < 2) {
                    switch (dl) {
                        case DisplayLineType.e1A:
                        case DisplayLineType.e2A:
                        case DisplayLineType.e3A:
                            maxChannelNo = 2;
                            break;
                    }
                }

                if (maxChannelNo < 3) {
                    switch (dl) {
                        case DisplayLineType.e1B:
                        case DisplayLineType.e2B:
                        case DisplayLineType.e3B:
                            maxChannelNo = 3;
                            break;
                    }
                }

                if (maxChannelNo < 4) {
                    switch (dl) {
                        case DisplayLineType.e1C:
                        case DisplayLineType.e2C:
                        case DisplayLineType.e3C:
                            maxChannelNo = 4;
                            break;
                    }
                }
            }

            return maxChannelNo;
        }        

        //############################################################################
        // Line Display
        //dispLine
        //   The following options are available:
        //   10 - No display
        //   20 - Sensor 1
        //   30 - Ch 1 Sensor 1 
        //   40 - Ch 2 Sensor 1
        //   50 - Ch 3 Sensor 1
        //   60 - Ch 4 Sensor 1
        //   70 - Sensor 2
        //  100 - Ch 1 Sensor 2 
        //  110 - Ch 2 Sensor 2
        //  120 - Ch 3 Sensor 2
        //  130 - Ch 4 Sensor 2
        //  140 - Sensor 3
        //  170 - Ch 1 Sensor 3 
        //  180 - Ch 2 Sensor 3
        //  190 - Ch 3 Sensor 3
        //  200 - Ch 4 Sensor 3
        //it is set to the default value 0, if the value is unchanged 
        //or there is an illegal value entered.
        //############################################################################
        public enum DisplayLineType {
            eNo = 0,
            /// <summary>
            /// Implicit numbering gives e1=1, e1A=2, e1B=3, e1C=4, e2=5 … e3C=12. Sensor n spans
            /// 4n-3 to 4n, and the range checks in GetMaxUsedDisplaySensorNo rely on that.
            /// Inserting a member shifts every later value and changes the stored dispLine numbers.
            /// </summary>
            e1, e1A, e1B, e1C,
            e2, e2A, e2B, e2C,
            e3, e3A, e3B, e3C,
        }

        /// <summary>
        /// Always four lines. dispLine1–4 index elements 0–3 directly, so an array shorter than
        /// four passed to DisplayLine makes those properties throw IndexOutOfRangeException.
        /// </summary>
        private DisplayLineType[] m_DisplayLine = { DisplayLineType.e1, DisplayLineType.e2, DisplayLineType.e1A, DisplayLineType.e2A };

        //The following options are available:
        [XmlIgnore]
        public DisplayLineType[] DisplayLine {
            get { return m_DisplayLine; }
            // Stores the caller's array itself. Later changes through dispLineN or by the caller
            // show up on both sides.
            set { m_DisplayLine = value; }
        }

        public int dispLine1 {
            get { return (int)m_DisplayLine[0]; }
            set {
                // The int is validated against the enum, so 13 or -1 throws, and the element keeps
                // its previous value.
                if (Enum.IsDefined(typeof(DisplayLineType), value))
                    m_DisplayLine[0] = (DisplayLineType)value;
                else
                    throw new Exception("Invalid dispLine1 value: " + value.ToString());
            }
        }

        public int dispLine2 {
            get { return (int)m_DisplayLine[1]; }
            set {
                if (Enum.IsDefined(typeof(DisplayLineType), value))
                    m_DisplayLine[1] = (DisplayLineType)value;
                else
                    throw new Exception("Invalid dispLine2 value: " + value.ToString());
            }
        }

        public int dispLine3 {
            get { return (int)m_DisplayLine[2]; }
            set {
                if (Enum.IsDefined(typeof(DisplayLineType), value))
                    m_DisplayLine[2] = (DisplayLineType)value;
                else
                    throw new Exception("Invalid dispLine3 value: " + value.ToString());
            }
        }

        public int dispLine4 {
            get { return (int)m_DisplayLine[3]; }
            set {
                if (Enum.IsDefined(typeof(DisplayLineType), value))
                    m_DisplayLine[3] = (DisplayLineType)value;
                else
                    throw new Exception("Invalid dispLine4 value: " + value.ToString());
            }
        }

        //############################################################################
        // Line 3 Mathematics
        //For the third line on the display, the devices allows mathematical 
        //calculations for display (line 3) between lines 1 and 2 
        //(only if line 1 and 2 are not disabled in line 1 and line 2!)
        // Calc2
        //The following options are available:
        //   10 - no calculation
        //   20 - Line 1 - Line 2
        //   30 - Line 1 - Line 3
        //   50 - Line 2 - Line 1
        //   60 - Line 2 - Line 3
        //   80 - Line 3 - Line 1
        //   90 - Line 3 - Line 2
        //  140 - Line 1 + Line 2
        //  150 - Line 1 + Line 3
        //  170 - Line 2 + Line 3
        //  200 - Line 1 * Line 2
        //  210 - Line 1 * Line 3
        //  230 - Line 2 * Line 3
        //it is set to the default value 0, if the value is unchanged 
        //or there is an illegal value entered.
        //############################################################################
        public enum CalcDisplayLineType {
            /// <summary>
            /// The values are explicit and have gaps, for example 3, 6 and 9–12. IsDefined in the
            /// calc setter rejects those gap numbers, so they cannot be loaded.
            /// </summary>
            eNo = 0,
            e1minus2 = 1, e1minus3 = 2,
            e2minus1 = 4, e2minus3 = 5,
            e3minus1 = 7, e3minus2 = 8,
            e1plus2 = 13, e1plus3 = 14,
            e2plus3 = 16,
            e1mul2 = 19, e1mul3 = 20,
            e2mul3 = 22
        }

        //The following options are available:
        [XmlIgnore]
        public CalcDisplayLineType CalcDisplayLine {
            get { return m_CalcDisplayLine; }
            set { m_CalcDisplayLine = value; }
        }
        public int calc {
            get { return (int)m_CalcDisplayLine; }
            set {
                if (Enum.IsDefined(typeof(CalcDisplayLineType), value))
                    m_CalcDisplayLine = (CalcDisplayLineType)value;
                else
                    throw new Exception("Invalid calc value: " + value.ToString());
            }
        }

        /// <summary>
        /// Declared after its properties. Field initialisers still run before any setter, so the
        /// order has no effect.
        /// </summary>
        private CalcDisplayLineType m_CalcDisplayLine = CalcDisplayLineType.eNo;


        //############################################################################
        //unitPressure
        //   Output unit of Sensor1, 2 or 3 for Full scale measuring range
        //   10 - bar
        //   20 - psi
        //   30 - mbar
        //   40 - kPa
        //   50 - MPa
        //it is set to the default value 0, if the value is unchanged 
        //or there is an illegal value entered.
        //############################################################################
        [XmlType("SMUnitPressureType")]
        public enum UnitPressureType {
            bar,
            mbar,
            psi,
            kPa,
            MPa
        }

        private UnitPressureType m_UnitPressure = UnitPressureType.bar;

        [XmlIgnore]
        public UnitPressureType UnitPressure {
            get { return m_UnitPressure; }
            set { m_UnitPressure = value; }
        }
        public int unitPressure {
            get { return (int)m_UnitPressure; }
            set {
                if (Enum.IsDefined(typeof(UnitPressureType), value))
                    m_UnitPressure = (UnitPressureType)value;
                else
                    throw new Exception("Invalid unitPressure value: " + value.ToString());
            }
        }


        //############################################################################
        //unitTemp
        //   This sets the temperature unit that the display shows.
        //   10 - C
        //   20 - F
        //it is set to the default value 0, if the value is unchanged 
        //or there is an illegal value entered.
        //############################################################################
        [XmlType("SMUnitTempType")]
        public enum UnitTempType {
            C,
            F
        }

        private UnitTempType m_UnitTemp = UnitTempType.C;

        [XmlIgnore]
        public UnitTempType UnitTemp {
            get { return m_UnitTemp; }
            set { m_UnitTemp = value; }
        }
        public int unitTemp {
            get { return (int)m_UnitTemp; }
            set {
                if (Enum.IsDefined(typeof(UnitTempType), value))
                    m_UnitTemp = (UnitTempType)value;
                else
                    throw new Exception("Invalid unitTemp value: " + value.ToString());
            }
        }


        //############################################################################
        //unitFlow
        //   Output unit of Line 1-3 if this is set to SensorFlow[l/min] or SensorFlow[gal./min]
        //   Additionally the measuring range (SensorFlow)has to be set to e.g. 5.000
        //   10 - l/min
        //   20 - US gal
        //it is set to the default value 0, if the value is unchanged 
        //or there is an illegal value entered.
        //############################################################################
        [XmlType("SMUnitFlowType")]
        public enum UnitFlowType {
            l_per_min,
            g_per_min
        }

        private UnitFlowType m_UnitFlow = UnitFlowType.l_per_min;

        [XmlIgnore]
        public UnitFlowType UnitFlow {
            get { return m_UnitFlow; }
            set { m_UnitFlow = value; }
        }
        public int unitFlow {
            get { return (int)m_UnitFlow; }
            set {
                if (Enum.IsDefined(typeof(UnitFlowType), value))
                    m_UnitFlow = (UnitFlowType)value;
                else
                    throw new Exception("Invalid unitFlow value: " + value.ToString());
            }
        }


        //############################################################################
        //unitSpeed
        //   Output unit of Line 1-3 if this is set to SensorSpeed[rpm] or 
        //   SensorSpeed[1/min] Additionally the measuring range (SensorSpeed)
        //   has to be set to e.g. 30.000+1/min
        //   10 - rpm
        //   20 - 1/min
        //it is set to the default value 0, if the value is unchanged 
        //or there is an illegal value entered.
        //############################################################################
        public enum UnitSpeedType {
            RPM,
            _1_min
        }

        private UnitSpeedType m_UnitSpeed = UnitSpeedType.RPM;

        [XmlIgnore]
        public UnitSpeedType UnitSpeed {
            get { return m_UnitSpeed; }
            set { m_UnitSpeed = value; }
        }
        public int unitSpeed {
            get { return (int)m_UnitSpeed; }
            set {
                if (Enum.IsDefined(typeof(UnitSpeedType), value))
                    m_UnitSpeed = (UnitSpeedType)value;
                else
                    throw new Exception("Invalid unitSpeed value: " + value.ToString());
            }
        }


        //############################################################################
        //unitPower
        //   Output unit of Line 1-3 if this is set to SensorPower] or 
        //   SensorEfficiency Additionally the measuring range (SensorPower)
        //   has to be set to e.g. 200.0 kW
        //   10 - kW
        //   20 - hp
        //it is set to the default value 0, if the value is unchanged 
        //or there is an illegal value entered.
        //############################################################################
        [XmlType("SMUnitPowerType")]
        public enum UnitPowerType {
            KW,
            HP
        }

        private UnitPowerType m_UnitPower = UnitPowerType.KW;

        [XmlIgnore]
        public UnitPowerType UnitPower {
            get { return m_UnitPower; }
            set { m_UnitPower = value; }
        }
        public int unitPower {
            get { return (int)m_UnitPower; }
            set {
                if (Enum.IsDefined(typeof(UnitPowerType), value))
                    m_UnitPower = (UnitPowerType)value;
                else
                    throw new Exception("Invalid unitPower value: " + value.ToString());
            }
        }


        //############################################################################
        // Unit Code
        //sets the system contamination code.
        //    0 - ISO 4406:1999
        //    1 - NAS 1638
        //it is set to the default value 0, if the value is unchanged 
        //or there is an illegal value entered.
        //############################################################################
        public enum UnitCodeType {
            ISO,
            NAS
        }

        private UnitCodeType m_UnitCode = UnitCodeType.ISO;

        [XmlIgnore]
        public UnitCodeType UnitCode {
            get { return m_UnitCode; }
            set { m_UnitCode = value; }
        }
        public int unitCode {
            get { return (int)m_UnitCode; }
            set {
                if (Enum.IsDefined(typeof(UnitCodeType), value))
                    m_UnitCode = (UnitCodeType)value;
                else
                    throw new Exception("Invalid unitCode value: " + value.ToString());
            }
        }


        //############################################################################
        // Input Description
        //and the SensorrunitSensor saves this only once. All
        //unused values wont be saved and everytime the file will be loaded 
		//all sensors will be set with default values. The unused sensors are also
		//set when the SW detects that these are not connected (range 0-0).
        //indices are: 0 not used with SM1 
        //            1 SENSOR_FLOW, SENSOR_BOOST_PRESSURE           
        //            2 SENSOR_SPEED, SENSOR_FUEL_TEMPERATURE        
        //            3 SENSOR_TORQUE, SENSOR_AIR_TEMPERATURE        
        //            4 SENSOR_POWER, SENSOR_CHARGE_AIR_TEMPERATURE  
        //            5 SENSOR_EFFICIENCY, SENSOR_AUX1               
        //            6 SENSOR_ABSTAND, SENSOR_AUX2                  
        //            7 SENSOR_INDEXANGLE                            
        //            8 SENSOR_TORQUE_CONST                          
        //            9 SENSOR_TEMPERATURE
        //############################################################################
        private List<SMInputDescription> m_SMInputDescriptions = new List<SMInputDescription>();

        public List<SMInputDescription> SMInputDescriptions { 
            get { return m_SMInputDescriptions; } 
            set { m_SMInputDescriptions = value; } 
        }
        //############################################################################
        //language
        //   10 - English
        //   20 - Deutsch
        //it is set to the default value 0, if the value is unchanged 
        //or there is an illegal value entered.
        //############################################################################
        public enum LanguageType {
            eENGLISH,       // ENGLISH
            eDEUTSCH,       // GERMAN
            eFRANCAIS,      // FRENCH
            eITALIANO,      // ITALIANO
            eESPANOL,       // ESPANOL
            /// <summary>
            /// eXXXXX is a declared member, so language value 5 passes IsDefined and is stored.
            /// </summary>
            eXXXXX
        }

        private LanguageType m_Language = LanguageType.eENGLISH;


        [XmlIgnore]
        public LanguageType Language {
            get { return m_Language; }
            set { m_Language = value; }
        }
        public int language {
            get { return (int)m_Language; }
            set {
                if (Enum.IsDefined(typeof(LanguageType), value))
                    m_Language = (LanguageType)value;
                else
                    throw new Exception("Invalid language value: " + value.ToString());
            }
        }
        // Return the Number of input descriptions which are also used
        public int GetAnalogeInputCount() {
            int analogeSensorCount = 0;
            foreach (SMInputDescription inputDescription in SMInputDescriptions) {
                // Counts entries whose IsAnalogue is true. An empty list gives 0.
                if (inputDescription.IsAnalogue) {
                    analogeSensorCount++;
                }
            }
            return analogeSensorCount;
        }

        // return sensor max range
        public double getSensorEndVal(string inputType, string vUnit) {
            // Returns 0 when no description has this inputType. The comparison is the ordinal,
            // case-sensitive string ==, and only the first matching entry is used.
            double endVal = 0;
            // search for right input type
            foreach (SMInputDescription inputDesc in SMInputDescriptions) {
                if (inputDesc.inputType == inputType) {
                    // found, so convert it
                    endVal = UnitConverter.convertValue(inputDesc.upperRange, inputDesc.unit, vUnit);
                    break;
                }
            }
            return  endVal;
        }


        // return sensor min range
        public double getSensorStartVal(string inputType, string vUnit) {
            // Returns 0 when nothing matches, so a missing input type yields "0 x - 0 x" from
            // getSensorRangeValString.
            double startVal = 0;
            // search for right input type
            foreach (SMInputDescription inputDesc in SMInputDescriptions) {
                if (inputDesc.inputType == inputType) {
                    // found, so convert it
                    startVal = UnitConverter.convertValue(inputDesc.lowerRange, inputDesc.unit, vUnit);
                    break;
                }
            }
            return startVal;
        }

        // return sensor range as string
        public string getSensorRangeValString(string inputType, string vUnit) {
            double startVal = getSensorStartVal(inputType, vUnit);
            double endVal = getSensorEndVal(inputType, vUnit);


            // The start and end values share vUnit: 0, 400 and "bar" give "0 bar - 400 bar".
            // Numbers are formatted with the current culture.
            return string.Format("{0} {2} - {1} {2}", startVal, endVal, vUnit);
        }


        //############################################################################
        // Save
        //specifies the type of data that is to be saved from a measuring process.
        //    ACT_MIN_MAX - Actual, Minimum and maximum value will be saved
        //it is set to the default value ACT_MIN_MAX, if the value is unchanged 
        //or there is an illegal value entered.
        //############################################################################
        public enum SMDataFormatType {
            /// <summary>
            /// This is the only format, so DataFormat always holds ACT_MIN_MAX.
            /// </summary>
            ACT_MIN_MAX
        }

        private SMDataFormatType m_DataFormat = SMDataFormatType.ACT_MIN_MAX;

        public SMDataFormatType DataFormat {
            get { return m_DataFormat; }
            set { m_DataFormat = value; }
        }

        //############################################################################
        // Project
        //If value one is set Min and Max will be saved at the end of the measurement  
        //Storing int the SM has been removed with software 4.3.x. (only point project here!)
        //it is set to the default value "eStartStop", 
        //if there is an illegal value entered.
        //############################################################################
        public enum SMProjectType {
            /// <summary>
            /// The default for a new instance.
            /// </summary>
            eStartStop, //wait for start trigger to start and record till stop trigger signal
            ePoint      //file view mode ( or point known as "PUNKTMESSUNG" in german)
        }

        private SMProjectType m_RecProject = SMProjectType.eStartStop;

        public SMProjectType RecProject {
            get { return m_RecProject; }
            set { m_RecProject = value; }
        }
        /// <summary>
        /// calculate the factor and offset for the unit conversations
        /// </summary>
        /// <param name="aux"></param>
        private void updateAuxUnitScaling(int aux) {
            string u;
            float newFactor = 1f;
            float newOffset = 0f;

            // Only 1 and 2 are valid here. Any other number returns before anything is computed or
            // stored, leaving all aux scaling fields unchanged.
            if (aux == 1)
                u = aux1ValUnit;
            else if (aux==2)
                u = aux2ValUnit;
            else
                return;

            // These starting values are passed by ref into the isX tests. They only matter as the
            // initial contents of those arguments.
            UnitConverter.UnitFlow _UnitFlow = UnitConverter.UnitFlow.l_per_min;
            UnitConverter.UnitPower _UnitPower = UnitConverter.UnitPower.KW;
            UnitConverter.UnitPressure _UnitPressure = UnitConverter.UnitPressure.bar;
            UnitConverter.UnitRevolution _UnitRev = UnitConverter.UnitRevolution._1_min;
            UnitConverter.UnitTemp _UnitTemp = UnitConverter.UnitTemp.C;
            
            // Starts as custom so a unit that matches nothing keeps the custom scale kind.
            AuxScaleType newBaseScale = AuxScaleType.custom;


            // The unit is tested as pressure, then temperature, flow, power and revolution, and
            // the first match wins. A unit string accepted by more than one test is therefore
            // classed by the earliest one, so reordering these branches can change which scaling
            // an existing unit gets.
            if (UnitConverter.isPressure(u, ref _UnitPressure)) {
                UnitConverter.GetPressureScaling(_UnitPressure, out newFactor, out newOffset);
                newBaseScale = AuxScaleType.pressure;
            }
            else if (UnitConverter.isTemperature(u, ref _UnitTemp)) {
                // temperature is not 100% correct, because UnitConverter.GetTempScaling is not good to scale with offset!
                UnitConverter.GetTempScaling(_UnitTemp, out newFactor, out newOffset);
                newBaseScale = AuxScaleType.temperature;
            }
            else if (UnitConverter.isFlow(u, ref _UnitFlow)) {
                UnitConverter.GetFlowScaling(_UnitFlow,out newFactor, out newOffset);
                newBaseScale = AuxScaleType.flow;
            }
            else if (UnitConverter.isPower(u, ref _UnitPower)) {
            UnitConverter.GetPowerScaling(_UnitPower,out newFactor, out newOffset);
                newBaseScale = AuxScaleType.power;
            }
            else if (UnitConverter.isRevolution(u, ref _UnitRev)) {
                UnitConverter.GetRevolutionScaling(_UnitRev, out newFactor, out newOffset);
                newBaseScale = AuxScaleType.speed;
            }
            else {
                // nonthing
                newBaseScale = AuxScaleType.custom;
            }
            // Factor, offset and scale kind are written together, and only for aux 1 or 2. A unit
            // that matches none of the tests resets the channel to factor 1, offset 0 and custom,
            // discarding any values set earlier through the BaseFactor/BaseOffset/BaseScale
            // setters.
            if (aux == 1) {
                m_aux1BaseFactor = newFactor;
                m_aux1BaseOffset = newOffset;
                m_aux1BaseScale = newBaseScale;
            }
            else if (aux == 2) {
                m_aux2BaseFactor = newFactor;
                m_aux2BaseOffset = newOffset;
                m_aux2BaseScale = newBaseScale;
            }
        }


        //############################################################################
        // Checksum
        //Checksum
        //The checksum is written to the end of the data string. It is formed by
        //adding up all of the values currently held in the EEPROM apart from the
        //checksum itself.
        //All characters read (except CR) are added to the previously formed checksum 
        //by means of an item-for-item addition operation.
        //[Checksum] = [Checksum] + ASCII value recorded in EEPROM
        //############################################################################
        private ulong m_cs = 0;
        /// <summary>
        /// Public get/set so XmlSerializer stores the checksum. The value is only held here and is
        /// not computed in this class.
        /// </summary>
        public ulong cs {
            get { return m_cs; }
            set { m_cs = value; }
        }

        /// <summary>
        /// Same effect as the cs setter, exposed for IChecksum.
        /// </summary>
        public void SetCS(ulong cs) {
            m_cs = cs;
        }

        public ulong GetCS() {
            return cs;
        }
    }
}
