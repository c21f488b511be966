/*
 * Holds one SMC channel's samples and converts them between several forms: scaled doubles in the
 * inherited act, min and max lists, uppercase hex strings, byte arrays, and separate raw byte
 * lists. FormatData sets the sample width and the decoding path. The inherited
 * ValueScalingLower/Upper, Factor, Offset, ValueType, configInterval and InvertDirection supply
 * the numbers that scale() applies to each decoded sample. Readers clear the target list, decode
 * fixed-width chunks, pass each one through scale() and append the result; writers reverse the
 * linear mapping and truncate to the wire type. The resampling methods rewrite each value list
 * together with its raw byte list, and only then replace the inherited interval, because the
 * helpers compare against and step by the old interval.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using System.Globalization;
using SensoWin.Utilities;

namespace SensoWin.DataClasses
{
    /// <summary>
    /// The XmlIgnore attributes below keep the byte-array, raw-list, channelType and enum-as-uint
    /// views out of XML serialization. That leaves the hex-string properties, Timestamp and
    /// FormatData as the forms this class exposes there.
    /// </summary>
    [Serializable]
    public class ChannelSMC : Channel
    {
        /// <summary>
        /// Clamp bounds used by scale() for ACT and ACTMINMAX. Raw readings beyond ±22000 are
        /// pinned to these values before the linear mapping, so an overload ends 2000 counts past
        /// the ±20000 span that the 40000 divisor maps onto the scaling range.
        /// </summary>
        private const double SMC_VALUE_SCALING_LOWER_RANGE = -22000d;
		private const double SMC_VALUE_SCALING_LOWER = -20000d;
		private const double SMC_VALUE_SCALING_UPPER = 20000d;
		private const double SMC_VALUE_SCALING_UPPER_RANGE = 22000d;
		private const long SEK_IN_MIKRO = 1000000L;

        /// <summary>
        /// Readers treat a decoded 16-bit sample equal to this value as the sensor-lost marker and
        /// set m_SensorLostDetected. It is short.MaxValue, so the &gt;= tests only ever match it
        /// exactly.
        /// </summary>
        private const short SMC_MAGIC_WORD_SENORLOST_SHORT = 32767;
        private const uint SMC_MAGIC_WORD_SENORLOST_UINT = 4294967295;
        private const float SMC_MAGIC_WORD_SENORLOST_FLOAT = float.NaN;

        /// <summary>
        /// Selects how samples are packed and scaled. ACT, ACTMINMAX, FREQUENCY_UCNT, ENCODER_SCNT
        /// and DINOUT_ACT use 16-bit signed samples, while GENERIC_CAN and CALC_ACT use 32-bit
        /// ones. Numeric values run from 0 in declaration order, which formatTypeUint exposes.
        /// </summary>
        public enum FormatDataType
        {
            //ACT
            ACT = 0,
            //MinMax
            ACTMINMAX,
            //Frequency
            FREQUENCY_UCNT,
            //Encoder
            ENCODER_SCNT,
            //Digin + Digout
            DINOUT_ACT,
            //Generic
            GENERIC_CAN,
            //Calculated
            CALC_ACT,
        };

        /// <summary>
        /// Only stored and returned through channelType; nothing in this class branches on it.
        /// </summary>
        public enum ChannelFormatType
        {
            Seldelio,
            Generic,
            Frequency,
            Digital,
            Calc,
            Count,
            NoChannel,
        };

        private int m_module;
        private ulong m_timestamp;
        private ChannelSMC.FormatDataType m_FormatData;
        private ChannelSMC.ChannelFormatType m_channelType;
        /// <summary>
        /// Undecoded sample bytes kept beside the scaled lists. The resampling methods rewrite them
        /// in step with the matching double list, treating every SampleSize bytes as one sample.
        /// </summary>
        private List<byte> m_rawActValues = new List<byte>();
        private List<byte> m_rawMinValues = new List<byte>();
        private List<byte> m_rawMaxValues = new List<byte>();

        /// <summary>
        /// The getter always reports SMC and the setter stores SMC whatever is passed. With this
        /// getter, the SMC/SMCompact guards in the four serialization methods always take the
        /// converting branch.
        /// </summary>
        public override Measurement.ServiceMasterType SMType
        {
            get { return Measurement.ServiceMasterType.SMC; }
            set { this.m_SMType = Measurement.ServiceMasterType.SMC; }
        }
        /// <summary>
        /// Returns the inherited inputType text unchanged; clearFormulaCalculatedValues compares
        /// that same field against "Calc".
        /// </summary>
        public override string inputTypeName
        {
            get
            {
                return this.inputType;
            }
        }

        public ulong Timestamp
        {
            get { return m_timestamp; }
            set { m_timestamp = value; }
        }

        /// <summary>
        /// Drives SampleSize, scale() and every serializer branch. Set it before assigning any
        /// serialized property, because the setters decode with whatever format is current at that
        /// moment.
        /// </summary>
        public ChannelSMC.FormatDataType FormatData
        {
            get { return m_FormatData; }
            set { m_FormatData = value; }
        }

        /// <summary>
        /// Integer view of FormatData. The setter casts without a range check, so a number past
        /// CALC_ACT stores an unnamed enum value that matches no named case in the serializers or
        /// in scale().
        /// </summary>
        [XmlIgnore]
        public uint formatTypeUint
        {
            get { return (uint)m_FormatData; }
            set { m_FormatData = (ChannelSMC.FormatDataType)value; }
        }

        [XmlIgnore]
        public ChannelSMC.ChannelFormatType channelType
        {
            get { return m_channelType; }
            set { m_channelType = value; }
        }

        /// <summary>
        /// Clears values of data type calculated. Otherwise the channel may refer
        /// to a sample size of a inputChannel which does not exist anymore.
        /// Value calculation will be done later.
        /// </summary>
        public override void clearFormulaCalculatedValues()
        {
            // Only channels whose inputType is "Calc" are emptied, and all three value lists are
            // cleared together. Channels of any other input type keep their values.
            if (this.inputType == "Calc")
            {
                m_actValues.Clear();
                m_maxValues.Clear();
                m_minValues.Clear();
                return;
            }
        }

        /// <summary>
        /// Bytes per sample in the raw lists and byte arrays, derived from FormatData on every
        /// read; the setter discards what it is given. Every 16-bit format yields 2, and an unnamed
        /// format also falls back to 2.
        /// </summary>
        [XmlIgnore]
        public int SampleSize
        {
            set
            {
                //no logic for setting SampleSize - this depends on the resolution of the Channel
                return;
            }
            get
            {
                int size = 2;

                //device formats
                if(FormatData == FormatDataType.ACT)
                {
                    size = 2;
                }
                else if(FormatData == FormatDataType.ACTMINMAX)
                {
                    size = 2;
                }
                else if(FormatData == FormatDataType.FREQUENCY_UCNT)
                {
                    size = 2;
                }
                else if (FormatData == FormatDataType.ENCODER_SCNT)
                {
                    size = 2;
                }
                else if (FormatData == FormatDataType.DINOUT_ACT)
                {
                    size = 2;
                }

                //Generic format
                else if (FormatData == FormatDataType.GENERIC_CAN)
                {
                    // GENERIC_CAN and CALC_ACT samples are 32 bits wide, which matches the 4-byte
                    // and 8-hex-digit chunks the serializers use for them.
                    size = 4;
                }

                //Calculated format
                else if (FormatData == FormatDataType.CALC_ACT)
                {
                    size = 4;
                }

                else
                {
                    size = 2;
                }

                return size;
            }
        }

		/// <summary>
		/// Hex-string form of the act values. Reading encodes m_actValues; writing clears that list
		/// and refills it by decoding. Both directions pass use_scaling as true, so ACT and
		/// ACTMINMAX map through the ValueScalingLower/Upper range. The min and max variants below
		/// do the same on their own lists.
		/// </summary>
		public override string actValuesSerializedSMC
		{
			get
			{
				return GetSerializedValuesSMC(m_actValues, true);
			}
			set
			{
				SetSerializedValuesSMC(value, ref m_actValues, true);
			}
		}

		public override string minValuesSerializedSMC
		{
			get
			{
				return GetSerializedValuesSMC(m_minValues, true);
			}
			set
			{
				SetSerializedValuesSMC(value, ref m_minValues, true);
			}
		}
		public override string maxValuesSerializedSMC
		{
			get
			{
				return GetSerializedValuesSMC(m_maxValues, true);
			}
			set
			{
				SetSerializedValuesSMC(value, ref m_maxValues, true);
			}
		}

        /// <summary>
        /// Byte-array counterparts of the hex properties. 16-bit samples are written low byte first
        /// and 32-bit samples in BitConverter order. Setting clears the list and refills it.
        /// </summary>
        [XmlIgnore]
        public byte[] actValuesSerializedByteArray
        {
            get
            {
                return GetSerializedValues(m_actValues, true);
            }
            set
            {
                SetSerializedValues(value, ref m_actValues, true);
            }
        }

        [XmlIgnore]
        public byte[] minValuesSerializedByteArray
        {
            get
            {
                return GetSerializedValues(m_minValues, true);
            }
            set
            {
                SetSerializedValues(value, ref m_minValues, true);
            }
        }

        [XmlIgnore]
        public byte[] maxValuesSerializedByteArray
        {
            get
            {
                return GetSerializedValues(m_maxValues, true);
            }
            set
            {
                SetSerializedValues(value, ref m_maxValues, true);
            }
        }

        /// <summary>
        /// Setting appends to the existing raw bytes rather than replacing them, so assigning twice
        /// concatenates both arrays. The getter returns a new array copy, so changing it does not
        /// touch the channel.
        /// </summary>
        [XmlIgnore]
        public virtual byte[] rawActValuesSerializedSMC
        {
            get { return m_rawActValues.ToArray(); }

            set
            {
                m_rawActValues.AddRange(value);
            }
        }

        [XmlIgnore]
        public virtual byte[] rawMinValuesSerializedSMC
        {
            get { return m_rawMinValues.ToArray(); }

            set
            {
                m_rawMinValues.AddRange(value);
            }
        }

        [XmlIgnore]
        public virtual byte[] rawMaxValuesSerializedSMC
        {
            get { return m_rawMaxValues.ToArray(); }

            set
            {
                m_rawMaxValues.AddRange(value);
            }
        }

        /// <summary>
        /// Replaces the raw list object itself and refuses null with ArgumentException. The getter
        /// hands out the live list, so a caller that modifies it changes this channel's raw data
        /// directly.
        /// </summary>
        [XmlIgnore]
        public virtual List<byte> rawActValuesSMC
        {
            get { return m_rawActValues; }

            set
            {
                if (value == null)
                {
                    throw new ArgumentException();
                }
                else
                {
                    m_rawActValues = value;
                }
            }
        }

        [XmlIgnore]
        public virtual List<byte> rawMinValuesSMC
        {
            get { return m_rawMinValues; }

            set
            {
                if (value == null)
                {
                    throw new ArgumentException();
                }
                else
                {
                    m_rawMinValues = value;
                }
            }
        }

        [XmlIgnore]
        public virtual List<byte> rawMaxValuesSMC
        {
            get { return m_rawMaxValues; }

            set
            {
                if (value == null)
                {
                    throw new ArgumentException();
                }
                else
                {
                    m_rawMaxValues = value;
                }
            }
        }

        /// <summary>
        /// Maps one decoded sample to a scaled value using factor d and offset o, with the clipping
        /// chosen by FormatData. Example for ACT with lower 0 and upper 100: d = 0.0025 and o = 50,
        /// so raw 10000 gives 75, and raw 30000 is first pinned to 22000, giving 105.
        /// </summary>
        protected override double scale(double value, double d, double o)
        {
            switch (m_FormatData)
            {
                case ChannelSMC.FormatDataType.ACT:
                case ChannelSMC.FormatDataType.ACTMINMAX:

                    //cut off overload values
                    if (value >= SMC_VALUE_SCALING_UPPER_RANGE)
                    { value = SMC_VALUE_SCALING_UPPER_RANGE; }
                    else if (value <= SMC_VALUE_SCALING_LOWER_RANGE)
                    { value = SMC_VALUE_SCALING_LOWER_RANGE; }

                    return value * d + o;


                // Digital in/out samples pass through unscaled; d and o are ignored.
                case ChannelSMC.FormatDataType.DINOUT_ACT:
                    return value;


                case ChannelSMC.FormatDataType.CALC_ACT:

                    // Calculated values get the plain linear mapping with no clamping before or
                    // after it.
                    double calc = value * d + o;

                    // let data slightly overshoot otherwise we get cut off straight lines parallel to the upper/lower border
                    // this slight overshooting does not harm
                    return calc;


                case ChannelSMC.FormatDataType.FREQUENCY_UCNT:
                case ChannelSMC.FormatDataType.ENCODER_SCNT:

                    // The count is divided by configInterval and multiplied by 1000 before the
                    // sign flip and the linear mapping. For example, 50 counts with an interval of
                    // 100 become 500.
                    double interv = base.configInterval;
                    double value2 = value * 1000.0 / interv;

                    //Invert the direction - apply "-" to Encoder or Frequency Results
                    if (this.InvertDirection)
                    {
                        value2 = -value2;
                    }

                    double calc_enc = value2 * d + o;

                    // The clip bounds sit outside the scaling range by 5% of each bound's own
                    // magnitude, whatever its sign. Lower -10 and upper 10 give -10.5 and 10.5;
                    // lower 20 and upper 100 give 19 and 105. A bound of 0 clips exactly at 0.
                    double lower_clip = base.ValueScalingLower >= 0.0 ? 0.95 * base.ValueScalingLower : 1.05 * base.ValueScalingLower;
                    double upper_clip = base.ValueScalingUpper >= 0.0 ? 1.05 * base.ValueScalingUpper : 0.95 * base.ValueScalingUpper;

                    if (calc_enc > upper_clip)
                    {
                        calc_enc = upper_clip;
                    }
                    else if (calc_enc < lower_clip)
                    {
                        calc_enc = lower_clip;
                    }

                    return calc_enc;


                case ChannelSMC.FormatDataType.GENERIC_CAN:

                    double calc2 = value * d + o;
                    // Allows 5% of the span on each side: lower 0 and upper 100 give ss2 = 5, so
                    // results are held within -5 to 105.
                    double ss2 = 0.05 * (base.ValueScalingUpper - base.ValueScalingLower);

                    if (calc2 > base.ValueScalingUpper + ss2)
                    {
                        calc2 = base.ValueScalingUpper + ss2;
                    }
                    else if (calc2 <= base.ValueScalingLower - ss2)
                    {
                        calc2 = base.ValueScalingLower - ss2;
                    };

                    return calc2;

                // Formats without a case fall through and return the sample unchanged.
                default:
                    break;
            }


            return value;
        }

        /// <summary>
        /// Stores new scaling bounds and runs scale() over the values already held in the three
        /// lists, in place, with a factor and midpoint derived from those bounds. If both bounds
        /// equal the current ones, it returns before touching anything, so repeated calls with the
        /// same bounds leave the values as they are.
        /// </summary>
        public override void scale(double lower, double upper)
        {
            if (this.m_ValueScalingLower == lower
                && this.m_ValueScalingUpper == upper)
            {
                return;
            }
            this.m_ValueScalingLower = lower;
            this.m_ValueScalingUpper = upper;
            // The factor spreads the 40000-count span over the new range, and c is the range's
            // midpoint. Lower -50 and upper 50 give num = 0.0025 and c = 0.
            double num = (this.m_ValueScalingUpper - this.m_ValueScalingLower) / 40000.0;
            double c = this.m_ValueScalingLower + (this.m_ValueScalingUpper - this.m_ValueScalingLower) / 2.0;
            for (int i = 0; i < this.m_actValues.Count; i++)
            {
                this.m_actValues[i] = this.scale(this.m_actValues[i], num, c);
            }
            for (int j = 0; j < this.m_minValues.Count; j++)
            {
                this.m_minValues[j] = this.scale(this.m_minValues[j], num, c);
            }
            for (int k = 0; k < this.m_maxValues.Count; k++)
            {
                this.m_maxValues[k] = this.scale(this.m_maxValues[k], num, c);
            }
        }

        /// <summary>
        /// Converts m_actValues, m_minValues and m_maxValues from one unit to another
        /// </summary>
        /// <param name="from">unit to convert from</param>
        /// <param name="to">unit to convert to</param>
        public void scaleUnit(string from, string to)
        {

            // Each stored value goes through UnitConverter.convertValue, in place. The scaling
            // bounds and the Unit property are not changed here.
            for (int i = 0; i < m_actValues.Count; ++i)
            {
                m_actValues[i] = UnitConverter.convertValue(m_actValues[i], from, to);
            }
            for (int i = 0; i < m_minValues.Count; ++i)
            {
                m_minValues[i] = UnitConverter.convertValue(m_minValues[i], from, to);
            }
            for (int i = 0; i < m_maxValues.Count; ++i)
            {
                m_maxValues[i] = UnitConverter.convertValue(m_maxValues[i], from, to);
            }

        }

        /// <summary>
        /// Encodes a value list as one hex string without separators: 4 digits per 16-bit sample
        /// and 8 per 32-bit sample. Each value is inverted as (v - offset) / factor and truncated
        /// toward zero to the wire type. Offset and factor stay 0 and 1 except for scaled
        /// ACT/ACTMINMAX and for GENERIC_CAN.
        /// </summary>
        protected override string GetSerializedValuesSMC(List<double> list, bool use_scaling = false)
		{
			if (this.SMType == Measurement.ServiceMasterType.SMC || this.SMType == Measurement.ServiceMasterType.SMCompact)
			{
				double num = 1.0;
				double num2 = 0.0;
				int num3 = 0;
				StringBuilder stringBuilder = null;

                switch (m_FormatData)
                {
                    case ChannelSMC.FormatDataType.ACT:
                    case ChannelSMC.FormatDataType.ACTMINMAX:

                        stringBuilder = new StringBuilder(list.Count * 4);

                        if (use_scaling)
                        {
                            // Uses the same factor and midpoint as scale(lower, upper), so
                            // encoding undoes the ACT mapping. With lower 0 and upper 100, 75
                            // gives (75 - 50) / 0.0025 = 10000, which is written as 2710.
                            num = (double)((this.m_ValueScalingUpper - this.m_ValueScalingLower) / 40000.0);
                            num2 = (double)(this.m_ValueScalingLower + (this.m_ValueScalingUpper - this.m_ValueScalingLower) / 2.0);
                        }

                        // ACT values are first converted from the channel's Unit into the unit
                        // UnitConverter returns for this Quantity and DefaultUnit, and only then
                        // inverse-scaled.
                        string unit = UnitConverter.getSingleChannelUnitConvertedType(this.Quantity, this.DefaultUnit);

                        foreach (double v in list)
                        {
                            short num4 = (short)((UnitConverter.convertValue((double)v, (string)this.Unit, unit) - num2) / num);
                            // num3 always equals the builder's current length, so Insert acts as
                            // an append. A negative short prints in two's complement; for example,
                            // -1 becomes FFFF.
                            stringBuilder.Insert(num3, ((short)num4).ToString("X4"));
                            num3 += 4;
                        }
                        break;

                    case ChannelSMC.FormatDataType.DINOUT_ACT:

                        stringBuilder = new StringBuilder(list.Count * 4);

                        foreach (double v in list)
                        {
                            // Factor and offset stay 1 and 0 here, so the stored value is only
                            // truncated to short.
                            short num4 = (short)((v - num2) / num);
                            stringBuilder.Insert(num3, ((short)num4).ToString("X4"));
                            num3 += 4;
                        }
                        break;

                    case ChannelSMC.FormatDataType.FREQUENCY_UCNT:
                    case ChannelSMC.FormatDataType.ENCODER_SCNT:

                        stringBuilder = new StringBuilder(list.Count * 4);


                        foreach (double v in list)
                        {
                            // Stored values are truncated straight to short; the interval
                            // normalisation, direction flip and clipping that scale() applied on
                            // reading are not reversed.
                            short num4 = (short)((v - num2) / num);
                            stringBuilder.Insert(num3, ((short)num4).ToString("X4"));
                            num3 += 4;
                        }
                        break;

                    case ChannelSMC.FormatDataType.CALC_ACT:

                        stringBuilder = new StringBuilder(list.Count * 8);

                        foreach (double v2 in list)
                        {
                            // The float's bytes are written from index 3 down to 0. On a
                            // little-endian machine that puts the most significant byte first,
                            // which is the order uint.Parse reads back in SetSerializedValuesSMC.
                            byte[] bytes = BitConverter.GetBytes((float)((v2 - num2) / num));
                            stringBuilder.Insert(num3, bytes[3].ToString("X2"));
                            num3 += 2;
                            stringBuilder.Insert(num3, bytes[2].ToString("X2"));
                            num3 += 2;
                            stringBuilder.Insert(num3, bytes[1].ToString("X2"));
                            num3 += 2;
                            stringBuilder.Insert(num3, bytes[0].ToString("X2"));
                            num3 += 2;
                        }
                        break;

                    case ChannelSMC.FormatDataType.GENERIC_CAN:

                        // GENERIC_CAN replaces the scaling range with the channel's Factor and
                        // Offset, and ValueType picks the 32-bit wire type.
                        num = base.Factor;
                        num2 = base.Offset;

                        switch (base.ValueType)
                        {

                            case Channel.GenericDataValueType.SignedInteger:

                                stringBuilder = new StringBuilder(list.Count * 8);
                                foreach (double v4 in list)
                                {
                                    // Signed values truncate toward zero into int. The
                                    // UnsignedInteger and FloatingPoint cases below differ only in
                                    // the cast; all three write the bytes in the same reversed
                                    // order.
                                    byte[] bytes = BitConverter.GetBytes((int)((v4 - num2) / num));
                                    stringBuilder.Insert(num3, bytes[3].ToString("X2"));
                                    num3 += 2;
                                    stringBuilder.Insert(num3, bytes[2].ToString("X2"));
                                    num3 += 2;
                                    stringBuilder.Insert(num3, bytes[1].ToString("X2"));
                                    num3 += 2;
                                    stringBuilder.Insert(num3, bytes[0].ToString("X2"));
                                    num3 += 2;
                                }
                                break;

                            case Channel.GenericDataValueType.UnsignedInteger:

                                stringBuilder = new StringBuilder(list.Count * 8);
                                foreach (double v5 in list)
                                {
                                    byte[] bytes = BitConverter.GetBytes((uint)((v5 - num2) / num));
                                    stringBuilder.Insert(num3, bytes[3].ToString("X2"));
                                    num3 += 2;
                                    stringBuilder.Insert(num3, bytes[2].ToString("X2"));
                                    num3 += 2;
                                    stringBuilder.Insert(num3, bytes[1].ToString("X2"));
                                    num3 += 2;
                                    stringBuilder.Insert(num3, bytes[0].ToString("X2"));
                                    num3 += 2;
                                }
                                break;

                            case Channel.GenericDataValueType.FloatingPoint:

                                stringBuilder = new StringBuilder(list.Count * 8);
                                foreach (double v6 in list)
                                {
                                    byte[] bytes = BitConverter.GetBytes((float)((v6 - num2) / num));
                                    stringBuilder.Insert(num3, bytes[3].ToString("X2"));
                                    num3 += 2;
                                    stringBuilder.Insert(num3, bytes[2].ToString("X2"));
                                    num3 += 2;
                                    stringBuilder.Insert(num3, bytes[1].ToString("X2"));
                                    num3 += 2;
                                    stringBuilder.Insert(num3, bytes[0].ToString("X2"));
                                    num3 += 2;
                                }
                                break;

                            default:
                                break;
                        }
                        break;

                    default:
                        break;
                }

				return stringBuilder.ToString();
			}
			else
			{
				// Other master types serialize to an empty string.
				return "";
			}
		}

        /// <summary>
        /// Clears list and decodes the hex string into it. 16-bit formats read 4-digit chunks and
        /// 32-bit formats read 8-digit chunks, each passed through scale(). Substring is taken at a
        /// fixed width, so the string is expected to hold a whole number of chunks.
        /// </summary>
        protected override void SetSerializedValuesSMC(string valuesRead, ref List<double> list, bool use_scaling = false)
		{
			if (this.SMType == Measurement.ServiceMasterType.SMC || this.SMType == Measurement.ServiceMasterType.SMCompact)
			{
                list.Clear();

                // factor and offset are needed for scaling act and min max values
                double num = 1.0;
                double num2 = 0.0;

                switch (m_FormatData)
                {
                    case ChannelSMC.FormatDataType.ACT:
                    case ChannelSMC.FormatDataType.ACTMINMAX:

                        if (use_scaling)
                        {
                            num = (double)((this.m_ValueScalingUpper - this.m_ValueScalingLower) / 40000.0);
                            num2 = (double)(this.m_ValueScalingLower + (this.m_ValueScalingUpper - this.m_ValueScalingLower) / 2.0);
                        }

                        // The flag is checked at the start of each pass. After the marker is seen,
                        // the next pass returns, so samples before the marker stay in the list and
                        // everything after it is dropped. If the flag was already set when the
                        // method was called, the list ends up empty.
                        for (int i = 0; i < valuesRead.Length; i += 4)
                        {
                            if (this.m_SensorLostDetected) return;
                            // HexNumber parsing into short reads the 4 digits as two's complement,
                            // so FFFF is -1 and 7FFF is the sensor-lost marker.
                            short num4 = short.Parse(valuesRead.Substring(i, 4), NumberStyles.HexNumber);
                            if (num4 >= SMC_MAGIC_WORD_SENORLOST_SHORT)
                            {
                                this.m_SensorLostDetected = true;
                            }
                            else
                            {
                                double num5 = this.scale((double)((double)num4), num, num2);
                                list.Add(num5);
                            }
                        }
                        break;

                    case ChannelSMC.FormatDataType.DINOUT_ACT:

                        // Digital samples go through the same marker check; with factor 1 and
                        // offset 0, scale() then returns them unchanged.
                        for (int i = 0; i < valuesRead.Length; i += 4)
                        {
                            if (this.m_SensorLostDetected) return;
                            short num4 = short.Parse(valuesRead.Substring(i, 4), NumberStyles.HexNumber);

                            if (num4 >= SMC_MAGIC_WORD_SENORLOST_SHORT)
                            {
                                this.m_SensorLostDetected = true;
                            }
                            else
                            {
                                double num5 = this.scale((double)((double)num4), num, num2);
                                list.Add(num5);
                            }
                        }
                        break;

                    case ChannelSMC.FormatDataType.FREQUENCY_UCNT:
                    case ChannelSMC.FormatDataType.ENCODER_SCNT:

                        // num and num2 stay 1 and 0, so the values come out of scale() normalised
                        // by configInterval, sign-flipped when InvertDirection is set, and
                        // clipped.
                        for (int i = 0; i < valuesRead.Length; i += 4)
                        {
                            if (this.m_SensorLostDetected) return;
                            short num4 = short.Parse(valuesRead.Substring(i, 4), NumberStyles.HexNumber);
                            if (num4 >= SMC_MAGIC_WORD_SENORLOST_SHORT)
                            {
                                this.m_SensorLostDetected = true;
                            }
                            else
                            {
                                double num5 = this.scale((double)((double)num4), num, num2);
                                list.Add(num5);
                            }
                        }
                        break;

                    case ChannelSMC.FormatDataType.CALC_ACT:

                        // Calculated samples are 8-digit float bit patterns, and no sensor-lost
                        // check is made on them.
                        for (int i = 0; i < valuesRead.Length; i += 8)
                        {
                            if (this.m_SensorLostDetected) return;
                            // uint.Parse yields the bit pattern, and BitConverter reinterprets
                            // those bytes as a float. On a little-endian machine this reverses the
                            // byte order used by the writer.
                            float num4 = BitConverter.ToSingle(BitConverter.GetBytes(uint.Parse(valuesRead.Substring(i, 8), NumberStyles.HexNumber)), 0);
                            double num5 = this.scale((double)num4, num, num2);
                            list.Add(num5);
                        }
                        break;

                    case ChannelSMC.FormatDataType.GENERIC_CAN:
                        
                        for (int i = 0; i < valuesRead.Length; i += 8)
                        {
                            if (this.m_SensorLostDetected) return;
                            uint num4 = uint.Parse(valuesRead.Substring(i, 8), NumberStyles.HexNumber);
                            // Factor and Offset are read again for every chunk. They take effect
                            // through scale()'s GENERIC_CAN branch, which also clips to 5% of the
                            // span beyond the range.
                            num = this.Factor;
                            num2 = this.Offset;

                            switch (this.ValueType)
                            {
                                case Channel.GenericDataValueType.SignedInteger:
                                    // Reinterprets the 32 bits as signed, so FFFFFFFF decodes to
                                    // -1 before scaling. A ValueType with no case adds nothing for
                                    // that chunk.
                                    int num5 = BitConverter.ToInt32(BitConverter.GetBytes(num4), 0);
                                    list.Add(this.scale((double)((double)num5), num, num2));
                                    break;

                                case Channel.GenericDataValueType.UnsignedInteger:
                                    list.Add(this.scale((double)((double)num4), num, num2));
                                    break;

                                case Channel.GenericDataValueType.FloatingPoint:
                                    float num6 = BitConverter.ToSingle(BitConverter.GetBytes(num4), 0);
                                    list.Add(this.scale((double)((double)num6), num, num2));
                                    break;

                                default:
                                    break;
                            }
                        }
                        break;

                    default:
                        break;
                }
			}

			return;
		}

        /// <summary>
        /// Byte-array twin of GetSerializedValuesSMC with the same inverse mapping per format, but
        /// without the unit conversion for ACT. 16-bit samples are written low byte first, and
        /// 32-bit samples in BitConverter order with no reversal. A format or value type without a
        /// case gives an empty array.
        /// </summary>
        private byte[] GetSerializedValues(List<double> list, bool use_scaling = false)
		{
			if (this.SMType == Measurement.ServiceMasterType.SMC || this.SMType == Measurement.ServiceMasterType.SMCompact)
			{
				double num = 1.0;
				double num2 = 0.0;
                byte[] array;
				int num3 = 0;

                switch (m_FormatData)
                {
                    case ChannelSMC.FormatDataType.ACT:
                    case ChannelSMC.FormatDataType.ACTMINMAX:

                        array = new byte[list.Count * 2];

                        if (use_scaling)
                        {
                            num = (double)((this.m_ValueScalingUpper - this.m_ValueScalingLower) / 40000.0);
                            num2 = (double)(this.m_ValueScalingLower + (this.m_ValueScalingUpper - this.m_ValueScalingLower) / 2.0);
                        }

                        foreach (double v in list)
                        {
                            short num4 = (short)((v - num2) / num);
                            // Writes the low byte, then the high byte: -1 gives FF FF, and 300
                            // gives 2C 01.
                            array[num3++] = (byte)(num4 & 0xFF);
                            array[num3++] = (byte)((int)(num4 >> 8) & 0xFF);
                        }

                        break;
                    case ChannelSMC.FormatDataType.DINOUT_ACT:

                        array = new byte[list.Count * 2];

                        foreach (double v in list)
                        {
                            short num4 = (short)((v - num2) / num);
                            array[num3++] = (byte)(num4 & 0xFF);
                            array[num3++] = (byte)((int)(num4 >> 8) & 0xFF);
                        }
                        break;

                    case ChannelSMC.FormatDataType.FREQUENCY_UCNT:
                    case ChannelSMC.FormatDataType.ENCODER_SCNT:

                        array = new byte[list.Count * 2];

                        foreach (double v in list)
                        {
                            short num4 = (short)((v - num2) / num);
                            array[num3++] = (byte)(num4 & 0xFF);
                            array[num3++] = (byte)((int)(num4 >> 8) & 0xFF);
                        }
                        break;

                    case ChannelSMC.FormatDataType.CALC_ACT:

                        array = new byte[list.Count * 4];

                        foreach (double v2 in list)
                        {
                            // Bytes go in BitConverter's order, which on a little-endian machine
                            // matches the explicit low-byte-first reassembly in
                            // SetSerializedValues.
                            byte[] bytes = BitConverter.GetBytes((float)((v2 - num2) / num));
                            array[num3++] = bytes[0];
                            array[num3++] = bytes[1];
                            array[num3++] = bytes[2];
                            array[num3++] = bytes[3];
                        }
                        break;

                    case ChannelSMC.FormatDataType.GENERIC_CAN:

                        num = base.Factor;
                        num2 = base.Offset;

                        switch (base.ValueType)
                        {
                            case Channel.GenericDataValueType.SignedInteger:

                                array = new byte[list.Count * 4];
                                foreach (double v4 in list)
                                {
                                    byte[] bytes = BitConverter.GetBytes((int)((v4 - num2) / num));
                                    array[num3++] = bytes[0];
                                    array[num3++] = bytes[1];
                                    array[num3++] = bytes[2];
                                    array[num3++] = bytes[3];
                                }
                                break;

                            case Channel.GenericDataValueType.UnsignedInteger:

                                array = new byte[list.Count * 4];
                                foreach (double v5 in list)
                                {
                                    byte[] bytes = BitConverter.GetBytes((uint)((v5 - num2) / num));
                                    array[num3++] = bytes[0];
                                    array[num3++] = bytes[1];
                                    array[num3++] = bytes[2];
                                    array[num3++] = bytes[3];
                                }
                                break;

                            case Channel.GenericDataValueType.FloatingPoint:

                                array = new byte[list.Count * 4];
                                foreach (double v6 in list)
                                {
                                    byte[] bytes = BitConverter.GetBytes((float)((v6 - num2) / num));
                                    array[num3++] = bytes[0];
                                    array[num3++] = bytes[1];
                                    array[num3++] = bytes[2];
                                    array[num3++] = bytes[3];
                                }
                                break;

                            default:
                                array = new byte[0];
                                break;
                        }

                        break;

                    default:
                        array = new byte[0];
                        break;
                }

				return array;
			}
			else
			{
				// Other master types give an empty array.
				return new byte[0];
			}
		}

        /// <summary>
        /// Clears list and decodes the byte array into it, stepping 2 bytes for 16-bit formats and
        /// 4 for 32-bit ones; the array length is expected to be a multiple of that step. Unlike
        /// the hex reader, a sensor-lost sample only raises m_SensorLostDetected. It is still
        /// scaled and added, and decoding never stops early.
        /// </summary>
        private void SetSerializedValues(byte[] valuesRead, ref List<double> list, bool use_scaling = false)
        {
            if (this.SMType == Measurement.ServiceMasterType.SMC || this.SMType == Measurement.ServiceMasterType.SMCompact)
            {
                list.Clear();

                // factor and offset are needed for scaling act and min max values
                double num = 1.0;
                double num2 = 0.0;

                switch (m_FormatData)
                {
                    case ChannelSMC.FormatDataType.ACT:
                    case ChannelSMC.FormatDataType.ACTMINMAX:

                        if (use_scaling)
                        {
                            num = (double)((this.m_ValueScalingUpper - this.m_ValueScalingLower) / 40000.0);
                            num2 = (double)(this.m_ValueScalingLower + (this.m_ValueScalingUpper - this.m_ValueScalingLower) / 2.0);
                        }

                        for (int i = 0; i < valuesRead.Length; i += 2)
                        {
                            // Assembles a little-endian 16-bit sample, and the cast to short
                            // restores the sign. Bytes FF 7F give the marker 32767, and FF FF give
                            // -1.
                            short num4 = (short)(valuesRead[i] | valuesRead[i + 1] << 8);

                            if (num4 >= SMC_MAGIC_WORD_SENORLOST_SHORT)
                            {
                                this.m_SensorLostDetected = true;
                            }
                            double val = num4;
                            double num5 = this.scale(val, num, num2);
                            list.Add(num5);
                        }

                        break;

                    case ChannelSMC.FormatDataType.DINOUT_ACT:

                        for (int i = 0; i < valuesRead.Length; i += 2)
                        {
                            short num4 = (short)(valuesRead[i] | valuesRead[i + 1] << 8);

                            if (num4 >= SMC_MAGIC_WORD_SENORLOST_SHORT)
                            {
                                this.m_SensorLostDetected = true;
                            }

                            double val = num4;
                            double num5 = this.scale(val, num, num2);
                            list.Add(num5);
                        }

                        break;

                    case ChannelSMC.FormatDataType.FREQUENCY_UCNT:
                    case ChannelSMC.FormatDataType.ENCODER_SCNT:

                        for (int i = 0; i < valuesRead.Length; i += 2)
                        {
                            short num4 = (short)(valuesRead[i] | valuesRead[i + 1] << 8);

                            if (num4 >= SMC_MAGIC_WORD_SENORLOST_SHORT)
                            {
                                this.m_SensorLostDetected = true;
                            }

                            double val = num4;
                            double num5 = this.scale(val, num, num2);
                            list.Add(num5);
                        }

                        break;

                    case ChannelSMC.FormatDataType.CALC_ACT:

                        for (int i = 0; i < valuesRead.Length; i += 4)
                        {
                            // Builds the 32-bit pattern low byte first and reinterprets it as a
                            // float. No sensor-lost check is made for calculated samples.
                            float num4 = BitConverter.ToSingle(BitConverter.GetBytes((valuesRead[i] | (uint)valuesRead[i + 1] << 8 | (uint)valuesRead[i + 2] << 16 | (uint)valuesRead[i + 3] << 24)), 0);
                            double num5 = this.scale(num4, num, num2);
                            list.Add(num5);
                        }

                        break;

                    case ChannelSMC.FormatDataType.GENERIC_CAN:

                        for (int i = 0; i < valuesRead.Length; i += 4)
                        {
                            // Uses the same little-endian assembly; ValueType then decides whether
                            // the bits are read as int, uint or float before scaling with Factor
                            // and Offset.
                            uint num4 = valuesRead[i] | (uint)valuesRead[i + 1] << 8 | (uint)valuesRead[i + 2] << 16 | (uint)valuesRead[i + 3] << 24;
                            num = this.Factor;
                            num2 = this.Offset;

                            switch(this.ValueType)
                            {
                                case Channel.GenericDataValueType.SignedInteger:
                                    int num5 = BitConverter.ToInt32(BitConverter.GetBytes(num4), 0);
                                    list.Add(this.scale((double)((double)num5), num, num2));
                                    break;

                                case Channel.GenericDataValueType.UnsignedInteger:
                                    list.Add(this.scale((double)((double)num4), num, num2));
                                    break;

                                case Channel.GenericDataValueType.FloatingPoint:
                                    float num6 = BitConverter.ToSingle(BitConverter.GetBytes(num4), 0);
                                    list.Add(this.scale((double)((double)num6), num, num2));
                                    break;
                                
                                default:
                                    break;
                            }
                        }

                        break;

                    default:
                        break;
                }
            }
        }

		/// <summary>
		/// Returns the index of the smallest act value of this channel in the range [last_point_index, point_index]
		/// </summary>
		/// <param name="last_point_index">last point index</param>
		/// <param name="point_index">point index</param>
		/// <returns></returns>
		internal int minRawPointIndexInRange(int last_point_index, int point_index)
		{
			// Starts from point_index, so an empty range returns point_index itself. A range is
			// empty when last_point_index is greater than point_index or starts past the list end.
			// The loop bound skips indexes beyond m_actValues.Count, and the strict comparison
			// keeps the first index on ties: values [3, 1, 1] over 0..2 give 1.
			int min = point_index;
			double double_min = Double.MaxValue;
			for (int i = last_point_index; i <= point_index && i < this.m_actValues.Count; ++i)
			{
				if (double_min > this.m_actValues[i])
				{
					double_min = this.m_actValues[i];
					min = i;
				}
			}
			return min;
		}

		/// <summary>
		/// Returns the index of the greatest act value of this channel in the range [last_point_index, point_index]
		/// </summary>
		/// <param name="last_point_index">last point index</param>
		/// <param name="point_index">point index</param>
		/// <returns></returns>
		internal int maxRawPointIndexInRange(int last_point_index, int point_index)
		{
			// Mirrors the minimum search: it also defaults to point_index and keeps the first
			// index among equal maxima. For example, [2, 5, 5] over 0..2 gives 1.
			int max = point_index;
			double double_max = Double.MinValue;
			for (int i = last_point_index; i <= point_index && i < this.m_actValues.Count; ++i)
			{
				if (double_max < this.m_actValues[i])
				{
					double_max = this.m_actValues[i];
					max = i;
				}
			}
			return max;
		}

        /// <summary>
        /// Resamples the raw values of a measurement channel to a new interval which must be smaller than the old one.
        /// Each raw sample is repeated as often as the new interval requires.
        /// </summary>
        /// <param name="downsamplingInterval"></param>
        private void DownsampleRawValues(ref List<byte> values, double downsamplingInterval)
        {
            //new values
            List<byte> downVals = new List<byte>();

            int index = 0;
            int counter = 0;

            // Only a nonzero interval smaller than the current one is handled; otherwise values is
            // left exactly as it was.
            if (downsamplingInterval == 0 || downsamplingInterval >= interval)
            {
                return;
            }

            while (index < values.Count)
            {
                // Byte positions stand in for time. With interval 10, new interval 5 and
                // SampleSize 2, the first sample's 2 bytes are copied while 5 * counter is below
                // 20, that is at counter 0 and 2, so each sample appears twice. The running
                // counter keeps later samples aligned when the ratio is not whole.
                while ((downsamplingInterval * counter) < (index + SampleSize) * interval)
                {
                    for (int i = 0; i < SampleSize; i++)
                    {
                        downVals.Add(values[index + i]);
                    }
                    counter += SampleSize;
                }
                index += SampleSize;
            }

            // Clears the old list object, then rebinds the caller's field through ref to the new
            // list.
            values.Clear();
            values = downVals;
        }

        /// <summary>
        /// Resamples the raw values of a measurement channel to a new interval which must be greater than the old one.
        /// The raw samples are picked with an offset (0) and the new interval.
        /// </summary>
        /// <param name="upsamplingnterval"></param>
        private void UpsampleRawValues(ref List<byte> values, double upsamplingnterval)
        {
            //new values
            List<byte> upVals = new List<byte>();

            // rate is how many old samples one new sample spans. It is computed before the guard
            // but only used after it.
            double rate = upsamplingnterval/interval;
            double counter = 0;

            // Only a nonzero interval larger than the current one is handled; otherwise values is
            // left unchanged.
            if (upsamplingnterval == 0 || upsamplingnterval <= interval)
            {
                return;
            }

            // Picks one sample every rate old samples, rounding counter with Math.Round's default
            // to-even rule. With SampleSize 2, rate 2.5 and 12 bytes, counters 0, 2.5 and 5 round
            // to 0, 2 and 5, giving byte offsets 0, 4 and 10. Counter 7.5 rounds to 8, and offset
            // 16 ends the loop.
            while (Math.Round(counter) * SampleSize < values.Count)
            {
                for (int i = 0; i < SampleSize; i++)
                {
                    upVals.Add(values[((int)Math.Round(counter) * SampleSize) + i]);
                }

                counter += rate;
            }

            values.Clear();
            values = upVals;
        }

        /// <summary>
        /// Resamples a measurement channel to a new interval which must be smaller than the old one.
        /// Each value is repeated as often as the new interval requires.
        /// </summary>
        /// <param name="downsamplingInterval"></param>
        private void DownsampleValues(ref List<double> values, double downsamplingInterval)
        {
            //new values
            List<double> downVals = new List<double>();

            int index = 0;
            int counter = 0;

            // Only a nonzero interval smaller than the current one is handled.
            if (downsamplingInterval == 0 || downsamplingInterval >= interval)
            {
                return;
            }

            while (index < values.Count)
            {
                // Each old value is repeated until the new timeline passes the end of its old
                // slot. With interval 10 and new interval 4, value 0 is copied at counter 0, 1 and
                // 2 (0, 4, 8 < 10), and value 1 at counter 3 and 4 (12, 16 < 20). Because counter
                // is never reset, the rounding does not drift.
                while((downsamplingInterval * counter) < (index + 1) * interval)
                {
                    downVals.Add(values[index]);
                    counter ++;
                }
                index++;
            }

            // Rebinding through ref replaces the channel's own field, such as m_actValues, with
            // the new list.
            values.Clear();
            values = downVals;
        }

        /// <summary>
        /// Resamples a measurement channel to a new interval which must be greater than the old one.
        /// The values are picked with an offset (0) and the new interval.
        /// </summary>
        /// <param name="upsamplingnterval"></param>
        private void UpsampleValues(ref List<double> values, double upsamplingnterval)
        {
            //new values
            List<double> upVals = new List<double>();

            double rate = upsamplingnterval/interval;
            double counter = 0;

            // Only a nonzero interval larger than the current one is handled.
            if (upsamplingnterval == 0 ||upsamplingnterval <= interval)
            {
                return;
            }  

            // Takes values at rounded multiples of rate. Interval 10 and new interval 25 give rate
            // 2.5, so from 6 values indexes 0, 2 and 5 are kept; 7.5 then rounds to 8, which stops
            // the loop.
            while (Math.Round(counter) < values.Count)
            {
                upVals.Add(values[(int)Math.Round(counter)]);
                counter += rate;
            }

            values.Clear();
            values = upVals;
        }

        /// <summary>
        /// Downsamples the channel according to the given downsampling interval.
        /// This channel will be modified.
        /// </summary>
        public void DownsampleChannel(double downsamplingInterval)
        {
            // first downsample the actual value
            if (m_actValues.Count > 0)
            {
                // Each double list and its raw byte list are resampled together, and only when the
                // double list has values, so an empty act list leaves m_rawActValues untouched as
                // well. The inherited interval is updated after all the lists, because the helpers
                // compare against and step by the old interval.
                DownsampleValues(ref this.m_actValues, downsamplingInterval);
                DownsampleRawValues(ref m_rawActValues, downsamplingInterval);
            }
            // now downsample the minimum values
            if (m_minValues.Count > 0)
            {
                DownsampleValues(ref this.m_minValues, downsamplingInterval);
                DownsampleRawValues(ref m_rawMinValues, downsamplingInterval);
            }
            // downsample the maximum values
            if (m_maxValues.Count > 0)
            {
                DownsampleValues(ref this.m_maxValues, downsamplingInterval);
                DownsampleRawValues(ref m_rawMaxValues, downsamplingInterval);
            }
            // adjust interval
            this.interval = downsamplingInterval;
        }


        /// <summary>
        /// Upsamples the channel according to the given upsampling interval.
        /// This channel will be modified.
        /// </summary>
        public void UpsampleChannel(double upsamplingInterval)
        {
            // first upsample the actual value
            if (m_actValues.Count > 0)
            {
                // Follows the same order as DownsampleChannel: the lists are resampled first using
                // the old interval, then interval takes the new value. A raw list is resampled
                // only when its double list is non-empty.
                UpsampleValues(ref this.m_actValues, upsamplingInterval);
                UpsampleRawValues(ref m_rawActValues, upsamplingInterval);
            }
            // now upsample the minimum values
            if (m_minValues.Count > 0)
            {
                UpsampleValues(ref this.m_minValues, upsamplingInterval);
                UpsampleRawValues(ref m_rawMinValues, upsamplingInterval);
            }
            // upsample the maximum values
            if (m_maxValues.Count > 0)
            {
                UpsampleValues(ref this.m_maxValues, upsamplingInterval);
                UpsampleRawValues(ref m_rawMaxValues, upsamplingInterval);
            }
            // adjust interval
            this.interval = upsamplingInterval;
        }
	}
}
