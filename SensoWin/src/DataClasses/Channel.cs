/*
 * Holds one recorded measurement channel: its naming and unit metadata, three parallel sample
 * lists (actual, minimum, maximum), and the evaluation, scaling and encoding logic that works on
 * them. The sample lists are stored through one of several serialized forms chosen by SMType: a
 * deflate-compressed binary form for SME, and 4-hex-digit-per-sample strings for SMP and SM, which
 * map raw 16-bit values into the ValueScalingLower..ValueScalingUpper range. Chart and cursor
 * evaluations (min/max, mean, RMS, integral, frequency, value lookup) pick a list through the
 * viewing options and turn sample indexes into seconds as index × interval/1000 + timeOffset. Live
 * display values come from a moving-average filter and from a running min/max that only scans
 * samples appended since the last call. SMType, the scaling bounds and inputType must already hold
 * their final values when a serialized value property is assigned, because each setter reads them
 * at that moment.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using SensoWin.Utilities;
using System.IO.Compression;
using System.IO;
using System.Text;
using System.Globalization;
using System.Linq;

namespace SensoWin.DataClasses
{
    /// <summary>
    /// Marked serializable; for XML the raw list properties are XmlIgnore, so sample data travels
    /// only through the serialized string/byte properties below, and only the one matching SMType
    /// carries data.
    /// </summary>
    [Serializable()]
	public class Channel : BasicDataClass
	{
		/// <summary>
		/// Longest unit string kept by the Unit setter; longer input is cut to this length before
		/// trimming.
		/// </summary>
		private const int m_maxUnitLength = 5;
        /// <summary>
        /// Decides which serialized value form is active: each Get/SetSerializedValues* variant
        /// returns empty or does nothing unless SMType matches its own device type.
        /// </summary>
        protected Measurement.ServiceMasterType m_SMType;
        /// <summary>
        /// With the default bounds equal to the raw ±20000 range, the derived factor is d =
        /// 40000/40000 = 1 and the offset o = -20000 + 20000 = 0, so encoding and decoding leave
        /// values unchanged until other bounds are set.
        /// </summary>
        protected double m_ValueScalingLower = SMP_VALUE_SCALING_LOWER;
        protected double m_ValueScalingUpper = SMP_VALUE_SCALING_UPPER;
        /// <summary>
        /// End index of the window averaged by filter; it is only moved when it falls outside the
        /// valid window, so the displayed average stays put between jumps.
        /// </summary>
        protected int m_filterIndex;
        private bool m_filtered = false;
        private bool m_onXAxis;
        /// <summary>
        /// Set when a decoded raw word reaches the sensor-lost marker; in this class only the
        /// property setter clears it again, and while it is set SMP decoding stops reading.
        /// </summary>
        protected bool m_SensorLostDetected = false;
        private ulong m_Chandle;
        private int m_DefaultUnit;
        private int m_Quantity;
        private GenericDataValueType m_valueType;
        private double m_offset = 0.0;
        /// <summary>
        /// Factor multiplies the filtered live values (filteredACT, filteredMIN, filteredMAX);
        /// Offset is only stored and returned by its property here.
        /// </summary>
        private double m_factor = 1;
        private bool m_invertDirection = false;


        /// <summary>
        /// Raw values are clamped to ±22000 before scaling, so decoded values can exceed the
        /// scaling bounds by at most 10 % of the span on each side.
        /// </summary>
        private const double SMP_VALUE_SCALING_LOWER_RANGE = -22000;
        /// <summary>
        /// The nominal raw range of ±20000 (span 40000) is what ValueScalingLower and
        /// ValueScalingUpper are mapped onto.
        /// </summary>
        private const double SMP_VALUE_SCALING_LOWER = -20000;
        private const double SMP_VALUE_SCALING_UPPER = 20000;
        private const double SMP_VALUE_SCALING_UPPER_RANGE = 22000;
        /// <summary>
        /// Any decoded raw word at or above this value is treated as a sensor-lost marker rather
        /// than as a measurement.
        /// </summary>
        private const ushort SMP_MAGIC_WORD_SENORLOST = 31000;         //sensor lost

        public static int maxUnitLength { get { return m_maxUnitLength; } }

        public virtual Measurement.ServiceMasterType SMType
        {
            set { m_SMType = value; }
            get { return m_SMType; }
        }

        public enum GenericDataValueType : int
        {
            SignedInteger,
            UnsignedInteger,
            FloatingPoint
        };

        /// <summary>
        /// Input longer than Measurement.maxNameLength is cut to that length first and trimmed
        /// afterwards, so the stored name can end up shorter than the limit.
        /// </summary>
        public string Name
        {
            set {
                if (value.Length <= Measurement.maxNameLength)
                {
                    m_name = value.Trim();
                }
                else
                {
                    m_name = value.Substring(0, Measurement.maxNameLength).Trim();
                }
            }
            get { return m_name; }
        }

        public string short_name
        {
            set { m_short_name = value; }
            get { return m_short_name; }
        }
        /// <summary>
        /// Produces "short, Name" when a Name exists, for example "T1, Oil temp"; with an empty
        /// Name only the short name is returned.
        /// </summary>
        public string GetLabelName()
        {
            string name = short_name;
            if (Name.Length > 0)
            {
                name += ", " + Name;
            }
            return name;
        }

        /// <summary>
        /// Same truncate-then-trim rule as Name with the five-character limit: "mbar/s" is stored
        /// as "mbar/".
        /// </summary>
        public virtual string Unit
        {
            set {
                if (value.Length <= maxUnitLength)
                {
                    m_unit = value.Trim();
                }
                else
                {
                    m_unit = value.Substring(0, maxUnitLength).Trim();
                }
            }
            get { return m_unit; }
        }

        private string m_name = "";
        private string m_short_name = "";
        protected string m_unit = "";

        public double interval
        {
            set { m_interval = value; }
            get { return m_interval; }
        }

        public double configInterval
        {
            set { m_configInterval = value; }
            get { return m_configInterval; }
        }

        /// <summary>
        /// Normalizes device input identifiers: "eFormula" becomes "CALC", "eTable" becomes
        /// "TABLE", and any other value starting with 'e' loses that letter, e.g. "eIN1" becomes
        /// "IN1". The mapped values no longer start with 'e', so the third check leaves them alone.
        /// </summary>
        public virtual string inputType
        {
            set { 
                m_inputType = value;
                if (m_inputType == "eFormula")
                {
                    m_inputType = "CALC";
                }
                if (m_inputType == "eTable")
                {
                    m_inputType = "TABLE";
                }
                if (m_inputType.Length > 0 && m_inputType[0] == 'e')
                {
                    m_inputType = m_inputType.Remove(0, 1);
                }
            }
            get { return m_inputType; }
        }
        public double ValueScalingLower
        {
            set { m_ValueScalingLower = value; }
            get { return m_ValueScalingLower; }
        }
        public double ValueScalingUpper
        {
            set { m_ValueScalingUpper = value; }
            get { return m_ValueScalingUpper; }
        }
        public bool Filtered
        {
            set { m_filtered = value; }
            get { return m_filtered; }
        }

        public GenericDataValueType ValueType
        {
            set { m_valueType = value; }
            get { return m_valueType; }
        }


        public virtual int Quantity
        {
            set { m_Quantity = value; }
            get { return m_Quantity; }
        }
        public virtual int DefaultUnit
        {
            set { m_DefaultUnit = value; }
            get { return m_DefaultUnit; }
        }
        public virtual ulong Chandle
        {
            set { m_Chandle = value; }
            get { return m_Chandle; }
        }
        public double Factor
        {
            set { m_factor = value; }
            get { return m_factor; }
        }
        public bool InvertDirection
        {
            set { m_invertDirection = value; }
            get { return m_invertDirection; }
        }
        public double Offset
        {
            set { m_offset = value; }
            get { return m_offset; }
        }

        /// <summary>
        /// The actual, minimum and maximum lists are indexed in parallel by sample number; the
        /// evaluation methods read the same index i from the viewed list and m_maxValues.
        /// </summary>
        protected List<double> m_actValues = new List<double>();
        protected List<double> m_minValues = new List<double>();
        protected List<double> m_maxValues = new List<double>();
        protected List<double> m_timestamps = new List<double>();

        public List<double> timestamps
        {
            get { return m_timestamps; }
            set { m_timestamps = value; }
        }

        /// <summary>
        /// Index of the live value the last point of an online point measurement was taken at.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public int lastPointIndex
        {
            get;
            internal set;
        }


        /// <summary>
        /// Assigning null is rejected with ArgumentException, so callers can rely on the list never
        /// being null; the same holds for minValues and maxValues.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<double> actValues
        {
            set { if (value != null) { m_actValues = value; } else { throw new System.ArgumentException(); } }
            get { return m_actValues; }
        }

        /// <summary>
        /// Binary form used only for SME channels; on other types the getter yields an empty array
        /// and the setter leaves the list unchanged.
        /// </summary>
        public virtual byte[] actValuesSerialized
        {
            set { SetSerializedValues(value, ref m_actValues); }
            get { return GetSerializedValues(m_actValues); }
        }

        /// <summary>
        /// Actual values always use the scaling bounds, while the min and max lists below skip
        /// scaling for digital inputs.
        /// </summary>
        public string actValuesSerializedSMP
        {
            set { SetSerializedValuesSMP(value, ref m_actValues, true); }
            get { return GetSerializedValuesSMP(m_actValues, true); }
        }

        public string actValuesSerializedSM
        {
            set { SetSerializedValuesSM(value, ref m_actValues); }
            get { return GetSerializedValuesSM(m_actValues); }
        }

        // for realtime SMC values
        [System.Xml.Serialization.XmlIgnore]
        public virtual string actValuesSerializedSMC
        {
            set { SetSerializedValuesSMC(value, ref m_actValues, true); }
            get { return GetSerializedValuesSMC(m_actValues, false); }
        }

        [System.Xml.Serialization.XmlIgnore]
		public List<double> minValues
		{
			set { if(value != null){ m_minValues = value;} else{ throw new System.ArgumentException();} }
			get { return m_minValues; }
		}

		public byte[] minValuesSerialized
		{
			set { SetSerializedValues(value, ref m_minValues); }
			get { return GetSerializedValues(m_minValues); }
		}
		/// <summary>
		/// For digital inputs (as decided by SMPInputDescription.IsDigital on inputType) the min
		/// values are written and read unscaled, so inputType must be set before this property is
		/// assigned.
		/// </summary>
		public string minValuesSerializedSMP
		{
			set { SetSerializedValuesSMP(value, ref m_minValues, !SMPInputDescription.IsDigital(inputType)); }
			get { return GetSerializedValuesSMP(m_minValues, !SMPInputDescription.IsDigital(inputType)); }
		}
		public string minValuesSerializedSM
		{
			set { SetSerializedValuesSM(value, ref m_minValues); }
			get { return GetSerializedValuesSM(m_minValues); }
		}
        // for realtime SMC values
        [System.Xml.Serialization.XmlIgnore]
        public virtual string minValuesSerializedSMC
        {
            set { SetSerializedValuesSMC(value, ref m_minValues, true); }
            get { return GetSerializedValuesSMC(m_minValues, false); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public List<double> maxValues
		{
			set { if(value != null){ m_maxValues = value;} else{ throw new System.ArgumentException();} }
			get { return m_maxValues; }
		}
		
		public byte[] maxValuesSerialized
		{
			set { SetSerializedValues(value, ref m_maxValues); }
			get { return GetSerializedValues(m_maxValues); }
		}
		public string maxValuesSerializedSMP
		{
			set { SetSerializedValuesSMP(value, ref m_maxValues, !SMPInputDescription.IsDigital(inputType)); }
			get { return GetSerializedValuesSMP(m_maxValues, !SMPInputDescription.IsDigital(inputType)); }
		}
		public string maxValuesSerializedSM
		{
			set { SetSerializedValuesSM(value, ref m_maxValues); }
			get { return GetSerializedValuesSM(m_maxValues); }
		}
        // for realtime SMC values
        [System.Xml.Serialization.XmlIgnore]
        public virtual string maxValuesSerializedSMC
        {
            set { SetSerializedValuesSMC(value, ref m_maxValues, true); }
            get { return GetSerializedValuesSMC(m_maxValues, false); }
        }


        /// <summary>
        /// Assigns only when the new text differs from the stored one, and stores it trimmed.
        /// </summary>
        public string formula
        {
            get { return m_formula; }
            set {
                if (m_formula != value)
                {
                    m_formula = value.Trim();
                }
            }
        }

        public ChannelViewingOptions viewingOptions
        {
            set { m_viewingOptions = value; }
            get { return m_viewingOptions; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool onXAxis
        {
            set { m_onXAxis = value; }
            get { return m_onXAxis; }
        }

        private ChannelViewingOptions m_viewingOptions = new ChannelViewingOptions();
        private string m_formula = "";
		protected string m_inputType = "IN1";

        protected double m_interval = 100;       //Zeit in ms
        protected double m_configInterval = 100; //Zeit in ms

        /// <summary>
        /// Only CALC and TABLE are replaced by localized texts; every other input type is shown as
        /// its identifier.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public virtual string inputTypeName
        {
            get
            {
                StringLoader sl = StringLoader.getInstance();
                if (m_inputType == "CALC")
                {
                    return sl.LoadString("KEY_FORMULA");
                }
                else if (m_inputType == "TABLE")
                {
                    return sl.LoadString("KEY_TABLE");
                }
                return inputType;

            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public double filteredACT
        {
            // The filter average and the running min and max are scaled by Factor and then shifted
            // by yOffset.
            get { return ((filter(m_actValues) * m_factor) + m_viewingOptions.yOffset); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public double filteredMIN
        {
            get { return ((filterMinMax(true) * m_factor) + m_viewingOptions.yOffset); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public double filteredMAX
        {
            get { return ((filterMinMax(false) * m_factor) + m_viewingOptions.yOffset); }
        }

        /// <summary>
        /// State of the incremental min/max scan: the index of the last actual value already folded
        /// in (-1 means none yet) and the extremes found so far.
        /// </summary>
        private int m_filteredMinMaxIndex = -1;
        private double m_filteredMin = double.MaxValue;
        private double m_filteredMax = double.MinValue;


        /// <summary>
        /// Replaces the scaling bounds and maps every stored value through scale(value, d, o) with
        /// d = span/40000 and o = the new midpoint; max values of digital inputs are left
        /// unchanged. Nothing happens when both bounds equal the current ones, so repeated calls
        /// with the same bounds do not rescale twice.
        /// </summary>
        public virtual void scale(double lower, double upper)
        {
            if (m_ValueScalingLower != lower || m_ValueScalingUpper != upper)
            {
                m_ValueScalingLower = lower;
                m_ValueScalingUpper = upper;
                double d = (m_ValueScalingUpper - m_ValueScalingLower) / (SMP_VALUE_SCALING_UPPER + -SMP_VALUE_SCALING_LOWER);
                double o = m_ValueScalingLower + ((m_ValueScalingUpper - m_ValueScalingLower) / 2);

                for (int i = 0; i < m_actValues.Count; i++)
                {
                    m_actValues[i] = scale(m_actValues[i], d, o);
                }

                for (int i = 0; i < m_minValues.Count; i++)
                {
                    m_minValues[i] = scale(m_minValues[i], d, o);
                }

                if (!SMPInputDescription.IsDigital(inputType))
                {
                    for (int i = 0; i < m_maxValues.Count; i++)
                    {
                        m_maxValues[i] = scale(m_maxValues[i], d, o);
                    }
                }
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool SensorLostDetected
        {
            get { return m_SensorLostDetected; }
            set
            {
                m_SensorLostDetected = value;
            }
        }

        /// <summary>
        /// Only channels computed from a formula lose their values here, so they can be
        /// recalculated; measured channels are untouched.
        /// </summary>
        public virtual void clearFormulaCalculatedValues()
        {
            if (inputType == "CALC")
            {
                m_actValues.Clear();
                m_maxValues.Clear();
                m_minValues.Clear();
            }
        }

        /// <summary>
        /// Restarts the running extremes and steps the scan index back by one, so the next
        /// filterMinMax call folds the most recent value in again and seeds the new min and max
        /// with it.
        /// </summary>
        public void resetFilterMinMax()
        {
            m_filteredMin = double.MaxValue;
            m_filteredMax = double.MinValue;
            m_filteredMinMaxIndex--;
        }

		public bool CheckAll()
		{
			return(true);
		}

		/// <summary>
		/// Searches the viewed list (the minimum list in MIDDLE and MIN_MAX mode) and returns the
		/// smallest value plus yOffset and its time; with 100 ms interval, index 5 and a 2 s time
		/// offset the time is 2.5 s. On an empty list yVal stays double.MaxValue plus yOffset and
		/// xVal is 0.
		/// </summary>
		public void getMin(out double yVal, out double xVal)
		{
			yVal = double.MaxValue;
			xVal = 0;
			List<double> dl = getViewedList(true);
			for(int i=0; i < dl.Count; i++)
			{
				if(dl[i] < yVal)
				{
					yVal = dl[i];
					xVal = (i * (m_interval/1000.0)) + m_viewingOptions.timeOffset.TotalSeconds;
				}
			}
			yVal += m_viewingOptions.yOffset;
		}

		/// <summary>
		/// Mirror of getMin on the viewed list preferring the maximum list; the first occurrence of
		/// an equal maximum wins because only strictly greater values replace it.
		/// </summary>
		public void getMax(out double yVal, out double xVal)
		{
			yVal = double.MinValue;
			xVal = 0;
			List<double> dl = getViewedList(false);
			for(int i=0; i < dl.Count; i++)
			{
				if(dl[i] > yVal)
				{
					yVal = dl[i];
					xVal = (i * (m_interval/1000.0)) + m_viewingOptions.timeOffset.TotalSeconds;
				}
			}
			yVal += m_viewingOptions.yOffset;
		}


		/// <summary>
		/// Like getMin, but only samples whose computed time lies within from..to inclusive are
		/// considered; if none do, yVal stays at double.MaxValue plus yOffset.
		/// </summary>
		public void getMinAB(double from, double to, out double yVal, out double xVal)
		{
			yVal = double.MaxValue;
			xVal = 0;
			double timeVal = 0;
			List<double> dl = getViewedList(true);
			for(int i=0; i < dl.Count; i++)
			{
				timeVal = (i * (m_interval/1000.0)) + m_viewingOptions.timeOffset.TotalSeconds;
				if(timeVal >= from && timeVal <= to)
				{
					if(dl[i] < yVal)
					{
						yVal = dl[i];
						xVal = timeVal;
					}
				}
			}
			yVal += m_viewingOptions.yOffset;
		}

		/// <summary>
		/// Range-limited counterpart of getMax, using the same inclusive time check as getMinAB.
		/// </summary>
		public void getMaxAB(double from, double to, out double yVal, out double xVal)
		{
			yVal = double.MinValue;
			xVal = 0;
			double timeVal = 0;
			List<double> dl = getViewedList(false);
			for(int i=0; i < dl.Count; i++)
			{
				timeVal = (i * (m_interval/1000.0)) + m_viewingOptions.timeOffset.TotalSeconds;
				if(timeVal >= from && timeVal <= to)
				{
					if(dl[i] > yVal)
					{
						yVal = dl[i];
						xVal = timeVal;
					}
				}
			}
			yVal += m_viewingOptions.yOffset;
		}


		/// <summary>
		/// Averages the samples between two times. In MIDDLE and MIN_MAX mode dl is the minimum
		/// list and each sample contributes the midpoint of min and max at that index; otherwise
		/// the viewed list alone is used. Returns 0 when no index falls in range.
		/// </summary>
		public double getArithMean(double from, double to)
		{
			List<double> dl = getViewedList(true);
			List<double> mx = null;
			if(m_viewingOptions.viwingType == ChannelViewingOptions.ViewingType.MIDDLE  ||
                m_viewingOptions.viwingType == ChannelViewingOptions.ViewingType.MIN_MAX)
			{
				mx = m_maxValues;
			}
			// Times are converted to indexes by truncation: from 1.0 s to 2.0 s with no offset and
			// a 100 ms interval gives start 10 and end 20, an inclusive range of 11 samples;
			// negative indexes are skipped inside the loop.
			int start = (int)(((from - m_viewingOptions.timeOffset.TotalSeconds)/(m_interval/1000.0)));
			int end =  (int)(((to - m_viewingOptions.timeOffset.TotalSeconds)/(m_interval/1000.0)));

			double objVal = 0;
			int count = 0;
			for(int i=start; i < dl.Count && i <= end; i++)
			{
				if(i >= 0)
				{
					if(mx == null)
					{
						objVal += dl[i];
					}
					else
					{
						objVal += (dl[i] + mx[i])/2;
					}
					count++;
				}
			}

			if(count > 0)
			{
				return((objVal/count) + m_viewingOptions.yOffset);
			}
			return(0.0);
		}
	
		/// <summary>
		/// Root mean square over the same index range as getArithMean. In single-list mode yOffset
		/// is added before squaring; in midpoint mode the midpoint is squared without yOffset.
		/// Returns 0 when no sample is in range.
		/// </summary>
		public double getEffectiveValue(double from, double to)
		{
			List<double> dl = getViewedList(true);
			List<double> mx = null;
			if(m_viewingOptions.viwingType == ChannelViewingOptions.ViewingType.MIDDLE ||
                m_viewingOptions.viwingType == ChannelViewingOptions.ViewingType.MIN_MAX)
			{
				mx = m_maxValues;
			}
			int start = (int)(((from - m_viewingOptions.timeOffset.TotalSeconds)/(m_interval/1000.0)));
			int end =  (int)(((to - m_viewingOptions.timeOffset.TotalSeconds)/(m_interval/1000.0)));

			double objVal = 0;
			int count = 0;
			for(int i=start; i < dl.Count && i <= end; i++)
			{
				if(i >= 0)
				{
					if(mx == null)
					{
						objVal += Math.Pow(dl[i] + m_viewingOptions.yOffset, 2);
					}
					else
					{
						objVal += Math.Pow((dl[i] + mx[i])/2, 2);
					}
					count++;
				}
			}
			if(count > 0)
			{
				return(Math.Sqrt(objVal/count));

			}
			return(0.0);
		}

		/// <summary>
		/// Sums value × interval seconds over the range after converting each value to vUnit, and
		/// reports the unit of the result through the out parameter.
		/// </summary>
		public double getIntegrateValue(double from, double to, out string unit, string vUnit)
		{
			string s = StringLoader.getInstance().LoadString("KEY_UNIT_TIME_S");
			List<double> dl = getViewedList(true);
			List<double> mx = null;
			if(m_viewingOptions.viwingType == ChannelViewingOptions.ViewingType.MIDDLE  ||
                m_viewingOptions.viwingType == ChannelViewingOptions.ViewingType.MIN_MAX)
			{
				mx = m_maxValues;
			}
			int start = (int)(((from - m_viewingOptions.timeOffset.TotalSeconds)/(m_interval/1000.0)));
			int end =  (int)(((to - m_viewingOptions.timeOffset.TotalSeconds)/(m_interval/1000.0)));
			// Per-minute units are integrated per minute: "rpm" yields unit "R" and "l/min" yields
			// "l", both with divider 60; any other unit gets the localized seconds suffix and
			// divider 1. A "/min" at position 0 does not count, because LastIndexOf must return
			// more than 0.
			double divider = 60;
			if(vUnit.ToLower() == "rpm")
			{
				unit = "R";	
			}
			else if(vUnit.ToLower().LastIndexOf("/min") > 0)
			{
				unit = vUnit.Substring(0, vUnit.ToLower().LastIndexOf("/min")) + "";
			}
			else
			{
				unit = vUnit + " " + s;
				divider = 1;
			}
			double objVal = 0.0;
			for(int i=start; i < dl.Count && i <= end; i++)
			{
				if(i >= 0)
				{
					double val = 0;
					if(mx == null)
					{
						val = dl[i] + m_viewingOptions.yOffset;
					}
					else
					{
						val = ((dl[i] + mx[i])/2) + m_viewingOptions.yOffset;
					}
					val = UnitConverter.convertValue(val, m_unit, vUnit);
					// Example: 10 samples of 120 rpm at a 100 ms interval each add 120 × 0.1 / 60
					// = 0.2, giving 2 R in total.
					objVal += (val * (m_interval / 1000))/divider;
				}
			}
			return(objVal);
		}

		/// <summary>
		/// Estimates frequency and duty factor from crossings of the range mean computed by
		/// getArithMean. Samples above the mean add one interval to the on-time; each crossing of
		/// the mean in either direction counts one edge.
		/// </summary>
		public double getFreq(double from, double to, out int impulse, out double dutyFactor)
		{
			List<double> dl = getViewedList(true);
			List<double> mx = null;
			if(m_viewingOptions.viwingType == ChannelViewingOptions.ViewingType.MIDDLE  ||
                m_viewingOptions.viwingType == ChannelViewingOptions.ViewingType.MIN_MAX)
			{
				mx = m_maxValues;
			}
			int start = (int)(((from - m_viewingOptions.timeOffset.TotalSeconds)/(m_interval/1000.0)));
			int end =  (int)(((to - m_viewingOptions.timeOffset.TotalSeconds)/(m_interval/1000.0)));
			double val = 0.0, lastVal = 0.0;
			impulse = 0;
			dutyFactor = 1;
			double middle = getArithMean(from, to);
			double onTime = 0;      //ein-Zeit (1-Zeit)
			for(int i=start; i < dl.Count && i <= end; i++)
			{
				if(i >= 0)
				{
					if(mx == null)
					{
						val = dl[i];
					}
					else
					{
						val = ((dl[i] + mx[i])/2);
					}
					val += m_viewingOptions.yOffset;
					if(val > middle)
					{
						onTime += m_interval/1000.0;
						// lastVal starts at 0, so a first sample above a positive mean already
						// counts as a rising edge.
						if(lastVal < middle)
						{
							impulse++;
						}
					}
					else if(val < middle && lastVal > middle)
					{
						impulse++;
					}
					lastVal = val;
				}
			}
			// Two edges make one period; integer division drops an unpaired edge, so 7 edges give
			// 3 impulses.
			impulse = impulse / 2;
			if(to > from)
			{
				// With 3 impulses over 1.5 s the result is 2 Hz; the duty factor is the on-time as
				// a share of the requested span. When to does not exceed from, 0 is returned and
				// the duty factor stays 1.
				dutyFactor = onTime / (to - from);
				return((double)impulse / (to - from));
			}
			return(0.0);
		}

		/// <summary>
		/// Overall extremes over all three lists regardless of the viewing mode, without yOffset;
		/// the actual values count for both the minimum and the maximum.
		/// </summary>
		public void getMinMax(out double minVal, out double maxVal)
		{
			minVal = double.MaxValue;
			maxVal = double.MinValue;
			foreach(double v in m_actValues)
			{
				if(v < minVal)
				{
					minVal = v;
				}
				if(v > maxVal)
				{
					maxVal = v;
				}
			}
			foreach(double v in m_maxValues)
			{
				if(v > maxVal)
				{
					maxVal = v;
				}
			}
			foreach(double v in m_minValues)
			{
				if(v < minVal)
				{
					minVal = v;
				}
			}
			// When every list is empty the sentinels are replaced by 0, so callers get a usable
			// 0..0 range.
			if(minVal == double.MaxValue)
			{
				minVal = 0;
			}
			if(maxVal == double.MinValue)
			{
				maxVal = 0;
			}
		}
		
		/// <summary>
		/// Looks up the sample nearest to a time, combining min and max into their midpoint in
		/// MIDDLE and MIN_MAX mode, then adds yOffset and converts the result from the channel unit
		/// to vUnit. double.MinValue is returned unconverted when the time lies outside the data.
		/// </summary>
		public double GetValueAt(double x_val, string vUnit)
		{
			List<double> dl = getViewedList(true);
			List<double> mx = null;
			if(m_viewingOptions.viwingType == ChannelViewingOptions.ViewingType.MIDDLE  ||
                m_viewingOptions.viwingType == ChannelViewingOptions.ViewingType.MIN_MAX)
			{
				mx = m_maxValues;
			}
			double val = double.MinValue;
			// Unlike the range methods this rounds: with a 100 ms interval, 0.26 s maps to index
			// 3, while GetNearestX would truncate it to 2.
			int index = (int)Math.Round((x_val - m_viewingOptions.timeOffset.TotalSeconds) / (m_interval / 1000.0));
			if (index >= 0 && index < dl.Count)
            {
                val = dl[index];
			}
			if(mx != null && index >= 0 && index < mx.Count)
			{
				val = (val + mx[index])/2;
			}
			if(val != double.MinValue)
			{
				val = UnitConverter.convertValue(val + m_viewingOptions.yOffset, m_unit, vUnit);
			}
			return(val);
		}

		/// <summary>
		/// Snaps a time to the grid of sample times by truncation, clamped to the first and last
		/// sample of the viewed list; with an empty list the index becomes -1, one interval before
		/// the time offset.
		/// </summary>
		public double GetNearestX(double x_val)
		{
			List<double> dl = getViewedList(true);
			int index = (int)((x_val - m_viewingOptions.timeOffset.TotalSeconds) / (m_interval / 1000.0));
			if(index <  0)
			{
				index = 0;
			}
			else if(index >= dl.Count)
			{
				index = dl.Count -1;
			}
			return(((double)index * (m_interval / 1000.0)) +  m_viewingOptions.timeOffset.TotalSeconds);
		}

        /// <summary>
        /// Tells whether this channel's input feeds the given trigger source; TI_PLUS and TI_SMP
        /// match both IN1 and IN2, while each other source matches exactly one input name.
        /// </summary>
        public bool usedAsTriggerInput(ProjectProperties.RecTriggerInput triggerInputType)
        {
            if ((triggerInputType == ProjectProperties.RecTriggerInput.TI_IN1 || 
                triggerInputType == ProjectProperties.RecTriggerInput.TI_PLUS || 
                triggerInputType == ProjectProperties.RecTriggerInput.TI_SMP) 
                && inputType == "IN1")
            {
                return true;
            }
            if (triggerInputType == ProjectProperties.RecTriggerInput.TI_IN1T && inputType == "IN1T")
            {
                return true;
            }
            if ((triggerInputType == ProjectProperties.RecTriggerInput.TI_IN2 || 
                triggerInputType == ProjectProperties.RecTriggerInput.TI_PLUS || 
                triggerInputType == ProjectProperties.RecTriggerInput.TI_SMP) 
                && inputType == "IN2")
            {
                return true;
            }
            if (triggerInputType == ProjectProperties.RecTriggerInput.TI_IN2T && inputType == "IN2T")
            {
                return true;
            }
            if (triggerInputType == ProjectProperties.RecTriggerInput.TI_IN3 && inputType == "IN3")
            {
                return true;
            }
            if (triggerInputType == ProjectProperties.RecTriggerInput.TI_IN3T && inputType == "IN3T")
            {
                return true;
            }
            if (triggerInputType == ProjectProperties.RecTriggerInput.TI_IN4 && inputType == "IN4")
            {
                return true;
            }
            if (triggerInputType == ProjectProperties.RecTriggerInput.TI_IN4T && inputType == "IN4T")
            {
                return true;
            }

            return false;
        }

        #region private serializer
        /// <summary>
        /// Restricts deserialization of stored value lists to lists and arrays of doubles.
        /// </summary>
        private sealed class ValueListBinder : SerializationBinder
        {
            /// <summary>
            /// Only List&lt;double&gt; and double[] resolve; double[] is needed because a
            /// serialized List&lt;double&gt; contains its backing array. Any other type name ends
            /// deserialization with a SerializationException.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                if (typeName == typeof(List<double>).FullName)
                {
                    return typeof(List<double>);
                }
                if (typeName == typeof(double[]).FullName)
                {
                    return typeof(double[]);
                }
                throw new SerializationException("Unexpected type in value list: " + typeName);
            }
        }

		/// <summary>
		/// Produces the SME byte form: the list is written with BinaryFormatter into a deflate
		/// stream over a memory buffer.
		/// </summary>
		private byte[] GetSerializedValues(List<double> list, bool use_scalling = false)
		{
			// Only SME channels use this binary form. Other types get an empty array, and the
			// setter ignores input for them.
			if (SMType == Measurement.ServiceMasterType.SME)
			{
				var ms = new MemoryStream();
                // leaveOpen is true so the memory stream stays usable after the deflate stream is
                // closed.
                var zipper = new DeflateStream(ms, CompressionMode.Compress, true);
                var serializer = new BinaryFormatter();
                serializer.Serialize(zipper, list);
                
                // Closing flushes the last compressed block; reading ms before this would return
                // truncated data.
                zipper.Close();
                
                return ms.ToArray();
			}
            return new byte[0];
		}
        /// <summary>
        /// Encodes each value back into a raw 16-bit word, (v - o) / d truncated to short, written
        /// as four hex digits; with scaling off d = 1 and o = 0, so values are simply truncated.
        /// </summary>
        private string GetSerializedValuesSMP(List<double> list, bool use_scaling)
        {
            if (SMType == Measurement.ServiceMasterType.SMP)
            {
                int i = 0;
                var s = new StringBuilder(list.Count * 4);

                double d = 1;
                double o = 0;
                if (use_scaling)
                {
                    d = (m_ValueScalingUpper - m_ValueScalingLower) / (SMP_VALUE_SCALING_UPPER + -SMP_VALUE_SCALING_LOWER);
                    o = m_ValueScalingLower + ((m_ValueScalingUpper - m_ValueScalingLower) / 2);
                }

                foreach (var v in list)
                {
                    // Example with bounds 0..100: d = 0.0025, o = 50, so 100 encodes as 20000
                    // ("4E20") and 0 as -20000, which X4 writes in two's complement as "B1E0".
                    short t = (short)((v - o) / d);
                    // i always equals the current length, so Insert acts as an append and the
                    // output length is four characters per value.
                    s.Insert(i, t.ToString("X4"));
                    i += 4;
                }
                return s.ToString();
            }
            return "";
        }

        protected virtual string GetSerializedValuesSMC(List<double> list, bool use_scaling)
        {
            return "";
        }

        /// <summary>
        /// SM encoding, identical to the SMP form with scaling always applied.
        /// </summary>
        private string GetSerializedValuesSM(List<double> list)
        {
            if (SMType == Measurement.ServiceMasterType.SM)
            {
                int i = 0;
                var s = new StringBuilder(list.Count * 4);

                double d = (m_ValueScalingUpper - m_ValueScalingLower) / (SMP_VALUE_SCALING_UPPER + -SMP_VALUE_SCALING_LOWER);
                double o = m_ValueScalingLower + ((m_ValueScalingUpper - m_ValueScalingLower) / 2);
                
                foreach (var v in list)
                {
                    short t = (short)((v - o) / d);
                    s.Insert(i, t.ToString("X4"));
                    i += 4;
                }
                return s.ToString();
            }
            return "";
        }

        /// <summary>
        /// Clamps a raw value to ±22000 and maps it linearly: with bounds 0..100 (d = 0.0025, o =
        /// 50) raw 20000 gives 100, raw -20000 gives 0, and raw 30000 is first clamped to 22000 and
        /// gives 105.
        /// </summary>
        protected virtual double scale(double value, double d, double o)
        {
            if (value >= SMP_VALUE_SCALING_UPPER_RANGE)
            {
                value = SMP_VALUE_SCALING_UPPER_RANGE;
            }
            else if (value <= SMP_VALUE_SCALING_LOWER_RANGE)
            {
                value = SMP_VALUE_SCALING_LOWER_RANGE;
            }
            return (value * d) + o;
        }

        /// <summary>
        /// Inverse of GetSerializedValues for SME channels: inflates the bytes and deserializes
        /// them through ValueListBinder, replacing the caller's list reference.
        /// </summary>
        private void SetSerializedValues(byte[] valuesRead, ref List<double> list, bool use_scalling = false)
		{
            if (SMType == Measurement.ServiceMasterType.SME)
			{
				var objectStream = new MemoryStream(valuesRead);	// valuesRead is a array with zipped binary serialized datas.
                var unzip = new DeflateStream(objectStream, CompressionMode.Decompress);
                
                var deserializer = new BinaryFormatter();
                deserializer.Binder = new ValueListBinder();
				
                list = (List<double>)deserializer.Deserialize(unzip);
			}
		}
        /// <summary>
        /// Scale all values of a channel with new scaling values
        /// </summary>
        /// <param name="lower">new scaling lower value</param>
        /// <param name="upper">new scaling upper value</param>
		public void ScaleSMPValues(double lower, double upper)
		{
			// Same rescaling as scale(lower, upper): max values of digital inputs are left
			// unchanged, and nothing happens when the bounds are unchanged.
			if(m_ValueScalingLower != lower || m_ValueScalingUpper != upper)
			{
				m_ValueScalingLower = lower;
				m_ValueScalingUpper = upper;
				double d = (m_ValueScalingUpper - m_ValueScalingLower) / (SMP_VALUE_SCALING_UPPER + -SMP_VALUE_SCALING_LOWER);
				double o = m_ValueScalingLower + ((m_ValueScalingUpper - m_ValueScalingLower)/2);
				
				for(int i=0; i < m_actValues.Count; i++)
				{
					m_actValues[i] = scale(m_actValues[i], d, o); 
				}

				for(int i=0; i < m_minValues.Count; i++)
				{
					m_minValues[i] = scale(m_minValues[i], d, o);
				}

                if (!SMPInputDescription.IsDigital(inputType))
                {
                    for (int i = 0; i < m_maxValues.Count; i++)
                    {
                        m_maxValues[i] = scale(m_maxValues[i], d, o);
                    }
                }
			}
		}

		/// <summary>
		/// Decodes the SMP string four hex digits at a time; short.Parse with HexNumber reads
		/// "B1E0" back as -20000. The target list is cleared first, so a failed parse leaves only
		/// the values read before it.
		/// </summary>
		private void SetSerializedValuesSMP(string valuesRead, ref List<double> list, bool use_scaling)
		{
            if (SMType == Measurement.ServiceMasterType.SMP)
			{
				list.Clear();
				short val;
                double d = 1;
                double o = 0;
                if (use_scaling)
                {
                    d = (m_ValueScalingUpper - m_ValueScalingLower) / (SMP_VALUE_SCALING_UPPER + -SMP_VALUE_SCALING_LOWER);
                    o = m_ValueScalingLower + ((m_ValueScalingUpper - m_ValueScalingLower) / 2);
                }

                // Reading stops at the first sensor-lost marker, and does not start at all while
                // the flag is already set, leaving the list empty.
                for (int i = 0; i < valuesRead.Length && !m_SensorLostDetected; i += 4)
				{
					val =  short.Parse(valuesRead.Substring(i, 4),
                        System.Globalization.NumberStyles.HexNumber);

                    // The marker word is not added to the list, so the list ends with the last
                    // valid sample before it.
                    if (val >= SMP_MAGIC_WORD_SENORLOST)
                    {
                        m_SensorLostDetected = true;
                    } else
                    {
                        list.Add(scale(val, d, o));
                    }
				}
			}
		}

        /// <summary>
        /// No-op in the base class, which matches the empty SMC getter.
        /// </summary>
        protected virtual void SetSerializedValuesSMC(string valuesRead, ref List<double> list, bool use_scaling)
        {
        }

        /// <summary>
        /// SM decoding with scaling always applied; unlike the SMP variant it keeps reading after a
        /// sensor-lost marker and only skips the marker words.
        /// </summary>
        private void SetSerializedValuesSM(string valuesRead, ref List<double> list)
        {
            if (SMType == Measurement.ServiceMasterType.SM)
            {
                list.Clear();
                short val;
                double d = (m_ValueScalingUpper - m_ValueScalingLower) / (SMP_VALUE_SCALING_UPPER + -SMP_VALUE_SCALING_LOWER);
                double o = m_ValueScalingLower + ((m_ValueScalingUpper - m_ValueScalingLower) / 2);

                for (int i = 0; i < valuesRead.Length; i += 4)
                {
                    val = short.Parse(valuesRead.Substring(i, 4),
                        System.Globalization.NumberStyles.HexNumber);
                    if (val >= SMP_MAGIC_WORD_SENORLOST)
                    {
                        m_SensorLostDetected = true;
                    }
                    else
                    {
                        list.Add(scale(val, d, o));
                    }
                }
            }
        }

        /// <summary>
        /// Scale all values of a channel with new scaling values (Sm/SmH)
        /// </summary>
        /// <param name="lower">new scaling lower value</param>
        /// <param name="upper">new scaling upper value</param>
        public void ScaleSMValues(double lower, double upper)
        {
            // Rescaling for SM channels; unlike ScaleSMPValues, max values are rescaled for every
            // input type.
            if (m_ValueScalingLower != lower || m_ValueScalingUpper != upper)
            {
                m_ValueScalingLower = lower;
                m_ValueScalingUpper = upper;
                double d = (m_ValueScalingUpper - m_ValueScalingLower) / (SMP_VALUE_SCALING_UPPER + -SMP_VALUE_SCALING_LOWER);
                double o = m_ValueScalingLower + ((m_ValueScalingUpper - m_ValueScalingLower) / 2);

                for (int i = 0; i < m_actValues.Count; i++)
                {
                    m_actValues[i] = scale(m_actValues[i], d, o);
                }

                for (int i = 0; i < m_minValues.Count; i++)
                {
                    m_minValues[i] = scale(m_minValues[i], d, o);
                }

                for (int i = 0; i < m_maxValues.Count; i++)
                {
                    m_maxValues[i] = scale(m_maxValues[i], d, o);
                }
            }
        }
        #endregion
        #region private viewing support

        /// <summary>
        /// Moving average over up to steps + 1 values ending at m_filterIndex, where steps =
        /// onlineFilter / interval.
        /// </summary>
        protected virtual double filter(List<double> data)
		{
			double val = 0;
			int index =  data.Count -1;
			// Example: an online filter of 1000 with a 100 ms interval gives steps = 10, so up to
			// 11 values are averaged; a filter shorter than the interval gives 0 steps and just
			// the single value.
			int steps = (int)(BasicSettings.getInstance().onlineFilter / m_interval);
			// The window end jumps to the newest sample only when it lies past the end of the data
			// or more than steps behind it. An empty list sets it to -1, the loop does not run,
			// and the average is 0.
			if(m_filterIndex > index || m_filterIndex < index - steps)
			{
				m_filterIndex = index;
			}
			int count = 0;
			for(index = m_filterIndex; index >= 0 && count <= steps; count++, index--)
			{
				val += data[index];
			}
			if(count > 0)
			{
				val = val / count;
			}
			return(val);
		}

		/// <summary>
		///  Corrits the index for min max filterung. After changing the values of the channel the
		///  indices are to big (index > count).
		/// </summary>
		/// <param name="count">Value to corrit (sub from index)</param>
		public void CorrectFilterMinMaxIndex(int count)
		{
			// Shifts the scan position back when values have been removed from the front of the
			// actual list, clamping at 0 so the next scan stays within the list.
			m_filteredMinMaxIndex -= count;

			if (m_filteredMinMaxIndex < 0)
			{
				m_filteredMinMaxIndex = 0;
			}
		}

		/// <summary>
		/// Folds only samples appended since the previous call into the running extremes, so
		/// repeated polling costs only the new values. Index -1 means nothing has been scanned yet;
		/// with no data the sentinels double.MaxValue and double.MinValue are returned.
		/// </summary>
		private double filterMinMax(bool min)
		{
			while(m_filteredMinMaxIndex < m_actValues.Count-1)
			{
				m_filteredMinMaxIndex++;
				if(m_filteredMinMaxIndex >= 0)
				{
					if(m_filteredMin > m_actValues[m_filteredMinMaxIndex])
					{
						m_filteredMin = m_actValues[m_filteredMinMaxIndex];
					}
					if(m_filteredMax < m_actValues[m_filteredMinMaxIndex])
					{
						m_filteredMax = m_actValues[m_filteredMinMaxIndex];
					}
				}
			}
			if(min)
			{
				return(m_filteredMin);
			}
			return(m_filteredMax);
		}

		/// <summary>
		/// Inclusive index range over the actual values only, cut at the list end; an empty range
		/// leaves min at double.MaxValue and max at double.MinValue.
		/// </summary>
		public void getMinMaxFromActRange(int from, int to, out double min, out double max)
		{
			min = double.MaxValue;
			max = double.MinValue;
			for(int i=from; i <= to && i < m_actValues.Count; i++)
			{
				if(min > m_actValues[i])
				{
					min = m_actValues[i];
				}
				if(max < m_actValues[i])
				{
					max  = m_actValues[i];
				}
			}
		}

		/// <summary>
		/// Chooses the list the evaluations work on. In MIDDLE and MIN_MAX mode preverMin picks the
		/// minimum or maximum list, and callers needing the midpoint pair it with m_maxValues at
		/// the same index; unknown modes fall back to the actual values.
		/// </summary>
		private List<double> getViewedList(bool preverMin)
		{
			switch(m_viewingOptions.viwingType)
			{
				case ChannelViewingOptions.ViewingType.ACT:
					return(m_actValues);
				case ChannelViewingOptions.ViewingType.MAX:
					return(m_maxValues);
				case ChannelViewingOptions.ViewingType.MIN:
					return(m_minValues);
				case ChannelViewingOptions.ViewingType.MIDDLE:
					if(preverMin)
					{
						return(m_minValues);
					}
					return(m_maxValues);
                case ChannelViewingOptions.ViewingType.MIN_MAX:
                    if (preverMin)
                    {
                        return (m_minValues);
                    }
                    return (m_maxValues);
                default:
					return(m_actValues);
			}
		}
		#endregion

        /// <summary>
        /// Intervall von 2ms auf 1ms abbilden.
        /// </summary>
        public void Convert2msTo1ms()
        {
            // Only SMP channels recorded at 2 ms are converted, and the interval is set to 1
            // before the lists are rebuilt.
            if (SMType == Measurement.ServiceMasterType.SMP && interval == 2)
            {
                interval = 1;
                if (SMPInputDescription.IsDigital(inputType))
                {
                    List<double> actList = new List<double>(actValues.Count * 2);
                    List<double> minList = new List<double>(minValues.Count * 2);
                    List<double> maxList = new List<double>(maxValues.Count * 2);
                    // Digital samples are simply repeated, each value becoming two consecutive 1
                    // ms samples; these loops stop before the last index of each list.
                    for (int i = 0; i < actValues.Count - 1; i++)
                    {
                        actList.Add(actValues[i]);
                        actList.Add(actValues[i]);
                    }
                    for (int i = 0; i < minValues.Count - 1; i++)
                    {
                        minList.Add(minValues[i]);
                        minList.Add(minValues[i]);
                    }
                    for (int i = 0; i < maxValues.Count - 1; i++)
                    {
                        maxList.Add(maxValues[i]);
                        maxList.Add(maxValues[i]);
                    }
                    this.actValues = actList;
                    this.minValues = minList;
                    this.maxValues = maxList;
                }
                else
                {
                    // Each analog 2 ms sample becomes two 1 ms samples: first the min when it is
                    // below the actual value, else the max when it is above it, else the actual
                    // value; then the actual value itself. Example: act 5, min 3, max 8 gives 3,
                    // 5. The min and max lists are emptied afterwards.
                    List<double> actList = new List<double>(actValues.Count * 2);
                    for (int i = 0; i < actValues.Count; i++)
                    {
                        if (i < minValues.Count && minValues[i] < actValues[i])
                        {
                            actList.Add(minValues[i]);
                        }
                        else if (i < maxValues.Count && maxValues[i] > actValues[i])
                        {
                            actList.Add(maxValues[i]);
                        }
                        else
                        {
                            actList.Add(actValues[i]);
                        }
                        actList.Add(actValues[i]);
                    }

                    this.actValues = actList;
                    this.minValues.Clear();
                    this.maxValues.Clear();
                }
            }
        }

        /// <summary>
        /// Intervall von 1ms auf 2ms abbilden, Min- und Max-Werte aus den actValues bilden.
        /// </summary>
        public void Convert1msTo2ms()
        {
            // Only SMP channels at 1 ms are converted; the interval becomes 2 and the lists are
            // rebuilt at half length.
            if (SMType == Measurement.ServiceMasterType.SMP && interval == 1)
            {
                interval = 2;
                List<double> actList = new List<double>(actValues.Count / 2);
                List<double> minList = new List<double>(actValues.Count / 2);
                List<double> maxList = new List<double>(actValues.Count / 2);
                if (SMPInputDescription.IsDigital(inputType))
                {
                    for (int i = 0; i < actValues.Count - 1; i += 2)
                    {
                        actList.Add(actValues[i]);
                    }
                    for (int i = 0; i < minValues.Count - 1; i += 2)
                    {
                        minList.Add(minValues[i]);
                    }
                    for (int i = 0; i < maxValues.Count - 1; i += 2)
                    {
                        maxList.Add(maxValues[i]);
                    }
                }
                else
                {
                    // Analog pairs (v1, v2) become one 2 ms sample with min = the smaller, max =
                    // the larger and act = the second value: (4, 7) gives min 4, max 7, act 7. An
                    // odd last sample is dropped.
                    for (int i = 0; i < actValues.Count - 1; i += 2)
                    {
                        double v1 = actValues[i];
                        double v2 = actValues[i + 1];
                        if (v1 < v2)
                        {
                            minList.Add(v1);
                            maxList.Add(v2);
                        }
                        else
                        {
                            minList.Add(v2);
                            maxList.Add(v1);
                        }
                        actList.Add(v2);
                    }
                }

                this.actValues = actList;
                this.minValues = minList;
                this.maxValues = maxList;
            }
        }
    }
}
