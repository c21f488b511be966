/*
 * Holds the serializable settings of one SMC input channel: its type and name, timing, scaling and
 * signal ranges, attention and alarm levels, CAN identity fields, digital-output trigger logic,
 * and unit, filter and cloud options. Most members are plain get/set pairs over private fields. A
 * few setters keep derived state in step: ColorSerialized picks the display color from a fixed
 * palette, Name trims and caps its text, and Quantity, UnitType and CustomUnit can reassign Unit.
 * The color itself is skipped by XML serialization and rebuilt from ColorSerialized when that
 * property is set.
 */
using System;
using System.Xml.Serialization;
using SensoWin.Utilities;
using System.Drawing;
using System.Text.RegularExpressions;

namespace SensoWin.DataClasses
{
	[Serializable()]
	public class SMCInputDescription : BasicDataClass
	{
		/// <summary>
		/// IsAnalogue gives false for this default value, because it contains neither pattern.
		/// </summary>
		public string inputType { get; set; } = "Seldelio";

		/// <summary>
		/// Neither pattern is anchored at the start, only at the end, so any text ending in "INA-"
		/// or "INB-" plus one or more digits counts. For example "INB-12" and "X_INA-3" match, but
		/// "INA-" alone and "INA-3a" do not.
		/// </summary>
		public bool IsAnalogue => 
			Regex.IsMatch(inputType, @"INA-\d+$") ||
			Regex.IsMatch(inputType, @"INB-\d+$");

		/// <summary>
		/// Case-sensitive exact match against the two names; it takes the name as an argument, so
		/// it needs no instance.
		/// </summary>
		public static bool IsDigital(string input_name) =>
			input_name == "D-IN" || input_name == "D-OUT";

		public string Unit { get; set; } = "";

		private double m_Duration;
		private double m_PreTrigger;
		private bool m_AutoRepeat;
		/// <summary>
		/// Palette index behind ColorSerialized; it is not bounded here, and ColorSerialized
		/// reduces it modulo the palette length.
		/// </summary>
		private uint m_ColorId;

		public double Duration
		{
			get { return m_Duration; }
			set { m_Duration = value; }
		}
		public double PreTrigger
		{
			get { return m_PreTrigger; }
			set { m_PreTrigger = value; }
		}
		public bool AutoRepeat
		{
			get { return m_AutoRepeat; }
			set { m_AutoRepeat = value; }
		}

		private string m_ProjectName = "";
		public string ProjectName
		{
			get { return m_ProjectName; }
			set { m_ProjectName = value; }
		}

		private string m_Comment = "";
		public string Comment
		{
			get { return m_Comment; }
			set { m_Comment = value; }
		}

		private int m_Priority = 1;
		public int Priority
		{
			get { return m_Priority; }
			set { m_Priority = value; }
		}

		private Color m_Color = Color.Blue;
		/// <summary>
		/// Excluded from XML; only the palette index in ColorSerialized is written. Assigning color
		/// directly does not change that index.
		/// </summary>
		[XmlIgnore()]
		public Color color
		{
			get { return m_Color; }
			set { m_Color = value; }
		}

		//Color needs to be serialized because it has no default constructor
		public uint ColorSerialized
		{
			get { return m_ColorId; }
			set
			{
				m_ColorId = value;
				// The modulo wraps any index into the 16-entry palette, so no value can fall
				// outside the array. For example, an index of 17 gives 17 % 16 = 1, the second
				// entry.
				m_Color = m_SMPColorList[m_ColorId % m_SMPColorList.Length];
			}
		}

		private string m_Name = "";
		private const int m_maxNameLength = 16;
		public string Name
		{
			get { return m_Name; }
			set
			{
				// Cuts to 16 characters first and trims afterwards, so the stored name can be
				// shorter than 16. For example, a 20-character value keeps its first 16
				// characters, minus any spaces at either end. A null value throws here, because
				// Length is read.
				if (value.Length > m_maxNameLength)
				{
					m_Name = value.Substring(0, m_maxNameLength).Trim();
				}
				else
				{
					m_Name = value.Trim();
				}
			}
		}


		/// <summary>
		/// Gives the nested enum its own type name in the XML schema that the serializer uses.
		/// </summary>
		[XmlType("SMCSensorType")]
		public enum SensorType
		{
			eSCPT,
			eAnalogueSensor,
			eVADCModule,
			eSCPTCAN,
			eFCANModule,
			eDIN,
			eDOUT,
			eCALC
		}

		private SensorType m_Sensor;
		public SensorType Sensor
		{
			get { return m_Sensor; }
			set { m_Sensor = value; }
		}

		[XmlType("SMCScalingType")]
		public enum ScalingType
		{
			eFS,
			eManual
		}

		private ScalingType m_Scaling;
		public ScalingType Scaling
		{
			get { return m_Scaling; }
			set { m_Scaling = value; }
		}

		private double m_LowerScaling;
		public double LowerScaling
		{
			get { return m_LowerScaling; }
			set { m_LowerScaling = value; }
		}

		private double m_UpperScaling;
		public double UpperScaling
		{
			get { return m_UpperScaling; }
			set { m_UpperScaling = value; }
		}

		private double m_LowerRange;
		public double LowerRange
		{
			get { return m_LowerRange; }
			set { m_LowerRange = value; }
		}

		private double m_UpperRange;
		public double UpperRange
		{
			get { return m_UpperRange; }
			set { m_UpperRange = value; }
		}

		[XmlType("SMCSignalUnitType")]
		public enum SignalUnitType
		{
			V = 0,
			mA
		}
		private SignalUnitType m_SignalUnit;
		public SignalUnitType SignalUnit
		{
			get { return m_SignalUnit; }
			set { m_SignalUnit = value; }
		}

		/// <summary>
		/// Derived from SignalUnit and localized through the StringLoader singleton, so it is not
		/// stored in XML. A SignalUnit value outside the two enum members, such as one cast from an
		/// integer, returns "???".
		/// </summary>
		[XmlIgnore()]
		public string SignalUnitName
		{
			get
			{
				StringLoader myStringLoader = StringLoader.getInstance();

				switch (m_SignalUnit)
				{
					case SignalUnitType.V:	return myStringLoader.LoadString("KEY_UNIT_VOLTAGE_V");
					case SignalUnitType.mA:	return myStringLoader.LoadString("KEY_UNIT_CURRENT_MA");
					default:				return "???";
				}
			}
		}
		
		private double m_LowerSignalRange;
		public double LowerSignalRange
		{
			get { return m_LowerSignalRange; }
			set { m_LowerSignalRange = value; }
		}

		private double m_UpperSignalRange;
		public double UpperSignalRange
		{
			get { return m_UpperSignalRange; }
			set { m_UpperSignalRange = value; }
		}

		/// <summary>
		/// Attention and Alarm start at double.MinValue instead of 0 until a value is assigned.
		/// </summary>
		private double m_Attention = double.MinValue;
		public double Attention
		{
			get { return m_Attention; }
			set { m_Attention = value; }
		}

		private double m_Alarm = double.MinValue;
		public double Alarm
		{
			get { return m_Alarm; }
			set { m_Alarm = value; }
		}

		private string m_CAN_VID = "";
		public string CAN_VID
		{
			get { return m_CAN_VID; }
			set { m_CAN_VID = value; }
		}
		private string m_CAN_REV = "";
		public string CAN_REV
		{
			get { return m_CAN_REV; }
			set { m_CAN_REV = value; }
		}
		private string m_CAN_PCODE = "";
		public string CAN_PCODE
		{
			get { return m_CAN_PCODE; }
			set { m_CAN_PCODE = value; }
		}
		private string m_CAN_SER = "";
		public string CAN_SER
		{
			get { return m_CAN_SER; }
			set { m_CAN_SER = value; }
		}

		[XmlType("SMCSlopeType")]
		public enum SlopeType
		{
			eRising,
			eFalling
		}
		private SlopeType m_Slope;
		public SlopeType Slope
		{
			get { return m_Slope; }
			set { m_Slope = value; }
		}

		[XmlType("SMCLogicalDOUTOperationType")]
		public enum LogicalDOUTOperationType
		{
			e1A,
			e2A_AND_B,
			e2A_OR_B
		}
		private LogicalDOUTOperationType m_LogicalDOUTOperation;
		public LogicalDOUTOperationType LogicalDOUTOperation
		{
			get { return m_LogicalDOUTOperation; }
			set { m_LogicalDOUTOperation = value; }
		}


		[XmlType("SMCDOUTTriggerType")]
		public enum DOUTTriggerType
		{
			eLevel,
			eWindow,
			eClock,
			eExtern
		}
		private DOUTTriggerType m_DOUTTriggerA;
		public DOUTTriggerType DOUTTriggerA
		{
			get { return m_DOUTTriggerA; }
			set { m_DOUTTriggerA = value; }
		}

		private DOUTTriggerType m_DOUTTriggerB;
		public DOUTTriggerType DOUTTriggerB
		{
			get { return m_DOUTTriggerB; }
			set { m_DOUTTriggerB = value; }
		}

		private string m_ConditionA = "";
		public string ConditionA
		{
			get { return m_ConditionA; }
			set { m_ConditionA = value; }
		}
		
		private string m_ConditionB = "";
		public string ConditionB
		{
			get { return m_ConditionB; }
			set { m_ConditionB = value; }
		}

		private ulong m_Chandle;

		public virtual ulong Chandle
		{
			get { return m_Chandle; }
			set { m_Chandle = value; }
		}
		private ChannelSMC.ChannelFormatType m_channelType;

		public ChannelSMC.ChannelFormatType channelType
		{
			get { return m_channelType; }
			set { m_channelType = value; }
		}

		public double Offset { get; set; }

		public double Factor { get; set; }

		public Channel.GenericDataValueType ValueType { get; set; }

		public bool InvertDirection { get; set; }

		/// <summary>
		/// Shared by all instances and indexed only through ColorSerialized.
		/// </summary>
		private static Color[] m_SMPColorList = {
			Color.FromArgb(0x00, 0x66, 0xCC),
			Color.FromArgb(0xFF, 0x66, 0x00),
			Color.FromArgb(0x00, 0x99, 0xCC),
			Color.FromArgb(0xCC, 0x99, 0x00),
			Color.FromArgb(0x33, 0x66, 0x99),
			Color.FromArgb(0xCC, 0x66, 0x33),
			Color.FromArgb(0xCC, 0x99, 0x66),
			Color.FromArgb(0x66, 0x99, 0x99),
			Color.FromArgb(0xFF, 0xCC, 0x00),
			Color.FromArgb(0xCC, 0x00, 0x00),
			Color.FromArgb(0x00, 0x33, 0xCC),
			Color.FromArgb(0x66, 0x99, 0x66),
			Color.FromArgb(0xCC, 0xCC, 0xCC),
			Color.FromArgb(0x99, 0x99, 0x99),
			Color.FromArgb(0x66, 0x66, 0x66),
			Color.FromArgb(0x00, 0x00, 0x00)
		};

		private int m_quantity;
		public int Quantity
		{
			get { return m_quantity; }
			set
			{
				m_quantity = value;
                // When Quantity is 1 and CustomUnit is set, Unit takes CustomUnit; otherwise the
                // converter computes it from Quantity and UnitType. The check reads the Quantity
                // property after the field has been assigned, so the new value is used. Unit is
                // also publicly settable, so whichever of Unit, Quantity, UnitType or CustomUnit
                // is assigned last decides its value.
                if (Quantity == 1 && CustomUnit != null)
                {
                    Unit = CustomUnit;
                }
                else
                {
                    Unit = UnitConverter.getSingleChannelUnitConvertedType(Quantity, UnitType);
                }
			}
		}
		private int m_unitType;
		public int UnitType
		{
			get { return m_unitType; }
			set
			{
				m_unitType = value;
                // The same rule applies here, using the current Quantity, which is 0 if Quantity
                // has not been set yet.
                if (Quantity == 1 && CustomUnit != null)
                {
                    Unit = CustomUnit;
                }
                else
                {
                    Unit = UnitConverter.getSingleChannelUnitConvertedType(Quantity, UnitType);
                }
			}
		}

        private bool m_cloudDataActive;
        public bool CloudDataActive
        {
            get { return m_cloudDataActive; }
            set { m_cloudDataActive = value; }
        }

        private int m_cloudInterval;
        public int CloudInterval
        {
            get { return m_cloudInterval; }
            set { m_cloudInterval = value; }
        }

        private string m_customUnit;
        public string CustomUnit
        {
            get { return m_customUnit; }
            set
            {
                m_customUnit = value;
                // Changes Unit only in the Quantity-is-1 case. For example, with Quantity 2,
                // setting CustomUnit to "bar" leaves Unit as it was until Quantity or UnitType is
                // set again, and setting it to null never resets Unit.
                if (Quantity == 1 && CustomUnit != null)
                {
                    Unit = CustomUnit;
                }
            }
        }

        private int m_decimalPlaces;
		public int DecimalPlaces
		{
			get { return m_decimalPlaces; }
			set { m_decimalPlaces = value; }
		}

        private string m_description;

        private string m_descriptor;
        public string Descriptor
        {
            get { return m_descriptor; }
            set { m_descriptor = value; }
        }

		private int m_filterConstant;
		public int FilterConstant
		{
			get { return m_filterConstant; }
			set { m_filterConstant = value; }
		}

		private int m_filterType;
		public int FilterType
		{
			get { return m_filterType; }
			set { m_filterType = value; }
		}

		private double m_fullScale;
		public double FullScale
		{
			get { return m_fullScale; }
			set { m_fullScale = value; }
		}

		private string m_fwVersion;
		public string FwVersion
		{
			get { return m_fwVersion; }
			set { m_fwVersion = value; }
		}

		private string m_hwVersion;
		public string HwVersion
		{
			get { return m_hwVersion; }
			set { m_hwVersion = value; }
		}

		private int m_module; 
		public int Module
		{
			get { return m_module; }
			set { m_module = value; }
		}

		private bool m_filtered;
		public bool Filtered
		{
			get { return m_filtered; }
			set { m_filtered = value; }
		}

		private bool m_active;
		public bool Active
		{
			get { return m_active; }
			set { m_active = value; }
		}

		private int m_currentUnitType;
		public int CurrentUnitType
		{
			get { return m_currentUnitType; }
			set { m_currentUnitType = value; }
		}

		private double m_samplingPeriod;
		public double SamplingPeriod
		{
			get { return m_samplingPeriod; }
			set { m_samplingPeriod = value; }
		}

		private double m_configSamplingPeriod;
		public double ConfigSamplingPeriod
		{
			get { return m_configSamplingPeriod; }
			set { m_configSamplingPeriod = value; }
		}

		private bool m_filterActive;
		public bool FilterActive
		{
			get { return m_filterActive; }
			set { m_filterActive = value; }
		}
	}
}
