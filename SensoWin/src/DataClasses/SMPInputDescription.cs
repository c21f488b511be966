/*
 * Holds the settings of one measurement input as serializable properties on top of BasicDataClass:
 * input type name, sensor and scaling kinds, scaling and signal ranges, thresholds, CAN
 * identifiers and the digital-output trigger settings. Most setters store their value unchanged.
 * Name trims the value and cuts it to 16 characters, and ColorSerialized maps a stored number onto
 * a fixed palette. For XML serialization, color is ignored and rebuilt whenever ColorSerialized is
 * set. SignalUnitName is also ignored because it is computed from SignalUnit through the string
 * loader. IsAnalogue and IsDigital classify input type names by pattern and by exact match.
 */
using System;
using System.Drawing;
using System.Xml.Serialization;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using SensoWin.Utilities;


namespace SensoWin.DataClasses
{
	[Serializable]
	public class SMPInputDescription : BasicDataClass
	{
		#region attributes
		/// <summary>
		/// The default "IN1" makes a new description count as analogue in IsAnalogue.
		/// </summary>
		private string m_inputType = "IN1";
		private string m_Unit = "";
		private double m_Duration;
		private double m_PreTrigger;
		private bool m_AutoRepeat;
		private string m_ProjectName = "";
		private string m_Comment = "";
		private uint m_Priority = 1;
		private Color m_Color = Color.Blue;
		/// <summary>
		/// Starts at 0 while m_Color starts as Blue, so the two only agree after the
		/// ColorSerialized setter runs; setting color directly leaves this id unchanged.
		/// </summary>
		private uint m_ColorId;
		/// <summary>
		/// Upper bound on the stored Name length, applied in the Name setter before trimming.
		/// </summary>
		private const int m_maxNameLength = 16;
		private string m_Name = "";

		public enum SensorType { eSCPT, eAnalogueSensor, eVADCModule, eSCPTCAN, eFCANModule, eDIN, eDOUT, eCALC };
		/// <summary>
		/// Enum fields start at their first member: eSCPT here, and likewise eFS, V, eRising, e1A
		/// and eLevel for the fields below.
		/// </summary>
		SensorType m_Sensor;

		public enum ScalingType  { eFS, eManual };
		ScalingType m_Scaling;

		private double m_LowerScaling;
		private double m_UpperScaling;

		private double m_LowerRange;
		private double m_UpperRange;

		public enum SignalUnitType  { V, mA };
		SignalUnitType m_SignalUnit;

		private double m_LowerSignalRange;
		private double m_UpperSignalRange;

		/// <summary>
		/// Sixteen-entry palette shared by all instances; ColorSerialized indexes it modulo its
		/// length, so every uint id selects an entry.
		/// </summary>
		private static Color [] m_SMPColorList = new Color[]
		{
			Color.FromArgb( 0x00 , 0x66 , 0xCC ), 
			Color.FromArgb( 0xFF , 0x66 , 0x00), 
			Color.FromArgb( 0x00 , 0x99 , 0xCC ), 
			Color.FromArgb( 0xCC , 0x99 , 0x00 ), 
			Color.FromArgb( 0x33 , 0x66 , 0x99 ), 
			Color.FromArgb( 0xCC , 0x66 , 0x33 ), 
			Color.FromArgb( 0xCC , 0x99 , 0x66 ), 
			Color.FromArgb( 0x66 , 0x99 , 0x99 ), 
			Color.FromArgb( 0xFF , 0xcc , 0x00 ), 
			Color.FromArgb( 0xCC , 0x00 , 0x00 ), 
			Color.FromArgb( 0x00 , 0x33 , 0xCC ), 
			Color.FromArgb( 0x66 , 0x99 , 0x66 ), 
			Color.FromArgb( 0xCC , 0xCC , 0xCC ), 
			Color.FromArgb( 0x99 , 0x99 , 0x99 ), 
			Color.FromArgb( 0x66 , 0x66 , 0x66 ), 
			Color.FromArgb( 0x00 , 0x00 , 0x00 ) 
		};

		/// <summary>
		/// Both thresholds start at Double.MinValue rather than 0 until a value is set.
		/// </summary>
		private double m_Attention = Double.MinValue;
		private double m_Alarm = Double.MinValue;

		private string m_CAN_VID = "";
		private string m_CAN_REV = "";
		private string m_CAN_PCODE = "";
		private string m_CAN_SER = "";

		public enum SlopeType { eRising, eFalling };
		SlopeType m_Slope;

		public enum LogicalDOUTOperationType { e1A,  e2A_AND_B, e2A_OR_B };
		LogicalDOUTOperationType m_LogicalDOUTOperation;

		public enum DOUTTriggerType { eLevel, eWindow, eClock, eExtern }
		DOUTTriggerType m_DOUTTriggerA, m_DOUTTriggerB;

		private string m_ConditionA = "";
		private string m_ConditionB = "";
		#endregion attributes

		public SMPInputDescription()
		{
		}

		#region accessories
		public string inputType
		{
			get
			{
				return m_inputType;
			}
			set
			{
				m_inputType = value;
			}
		}
		public bool IsAnalogue
		{
			get
			{
				// The pattern is anchored only at the end, so any name ending in IN plus digits
				// matches: "IN1" and "IN12" give true, "D-IN" gives false because no digit
				// follows. A null type name makes Regex.IsMatch throw.
				return Regex.IsMatch(m_inputType,@"IN\d+$");
			}
		}
		/// <summary>
		/// Static check on a given name rather than on this instance; the comparison is exact and
		/// case-sensitive, so "d-in" or null give false.
		/// </summary>
		public static bool IsDigital(string input_name)
		{
			return input_name == "D-IN"  || input_name == "D-OUT";
		}
		public string Unit
		{
			get
			{
				return m_Unit;
			}
			set
			{
				m_Unit = value;
			}
		}
		public double Duration
		{
			get
			{
				return m_Duration;
			}
			set
			{
				m_Duration = value;
			}
		}
		public double PreTrigger
		{
			get
			{
				return m_PreTrigger;
			}
			set
			{
				m_PreTrigger = value;
			}
		}
		public bool AutoRepeat
		{
			get
			{
				return m_AutoRepeat;
			}
			set
			{
				m_AutoRepeat = value;
			}
		}
		public string ProjectName
		{
			get
			{
				return m_ProjectName;
			}
			set
			{
				m_ProjectName = value;
			}
		}
		public string Comment
		{
			get
			{
				return m_Comment;
			}
			set
			{
				m_Comment = value;
			}
		}
		public uint Priority
		{
			get
			{
				return m_Priority;
			}
			set
			{
				m_Priority = value;
			}
		}

		[XmlIgnore]
		public Color color
		{
			get
			{
				return m_Color;
			}
			set
			{
				m_Color = value;
			}
		}
		/// <summary>
		/// Number written to XML in place of the color; setting it also picks the displayed color
		/// from the palette.
		/// </summary>
		public uint ColorSerialized
		{
			get
			{
				return m_ColorId;
			}
			set
			{
				m_ColorId = value;
				// Modulo keeps the index in range, e.g. id 17 with 16 entries selects entry 1, and
				// id 16 wraps to entry 0.
				m_Color = m_SMPColorList[value % m_SMPColorList.Length];
			}
		}

		public string Name
		{
			get
			{
				return m_Name;
			}
			set
			{
				// Length is checked before trimming, so a 20-character value keeps its first 16
				// characters and may shrink further if those end in spaces. A null value throws on
				// .Length.
				if (value.Length <= m_maxNameLength)
				{
					m_Name = value.Trim();
				}
				else
				{
					m_Name = value.Substring(0, m_maxNameLength).Trim();
				}
			}
		}
		public SensorType Sensor
		{
			get
			{
				return m_Sensor;
			}
			set
			{
				m_Sensor = value;
			}
		}
		public ScalingType Scaling
		{
			get
			{
				return m_Scaling;
			}
			set
			{
				m_Scaling = value;
			}
		}
		public double LowerScaling
		{
			get
			{
				return m_LowerScaling;
			}
			set
			{
				m_LowerScaling = value;
			}
		}
		public double UpperScaling
		{
			get
			{
				return m_UpperScaling;
			}
			set
			{
				m_UpperScaling = value;
			}
		}
		public double LowerRange 
		{
			get
			{
				return m_LowerRange;
			}
			set
			{
				m_LowerRange = value;
			}
		}
		public double UpperRange
		{
			get
			{
				return m_UpperRange;
			}
			set
			{
				m_UpperRange = value;
			}
		}
		public SignalUnitType SignalUnit
		{
			get
			{
				return m_SignalUnit;
			}
			set
			{
				m_SignalUnit = value;
			}
		}
		[XmlIgnore]
		public string SignalUnitName
		{
			get
			{
				// The text is looked up through the StringLoader instance on every read, so it
				// follows whatever strings that loader currently holds.
				StringLoader sl = StringLoader.getInstance();

				switch (m_SignalUnit)
				{
					case SignalUnitType.V: return sl.LoadString("KEY_UNIT_VOLTAGE_V");
					case SignalUnitType.mA: return sl.LoadString("KEY_UNIT_CURRENT_MA");
					// Reached only for values outside the two named members, such as an integer
					// cast to SignalUnitType.
					default: return "???";
				}
			}
		}

		public double LowerSignalRange
		{
			get
			{
				return m_LowerSignalRange;
			}
			set
			{
				m_LowerSignalRange = value;
			}
		}
		public double UpperSignalRange 
		{
			get
			{
				return m_UpperSignalRange;
			}
			set
			{
				m_UpperSignalRange = value;
			}
		}
		public double Attention
		{
			get
			{
				return m_Attention;
			}
			set
			{
				m_Attention = value;
			}
		}
		public double Alarm
		{
			get
			{
				return m_Alarm;
			}
			set
			{
				m_Alarm = value;
			}
		}
		public string CAN_VID
		{
			get
			{
				return m_CAN_VID;
			}
			set
			{
				m_CAN_VID = value;
			}
		}
		public string CAN_REV
		{
			get
			{
				return m_CAN_REV;
			}
			set
			{
				m_CAN_REV = value;
			}
		}
		public string CAN_PCODE
		{
			get
			{
				return m_CAN_PCODE;
			}
			set
			{
				m_CAN_PCODE = value;
			}
		}
		public string CAN_SER
		{
			get
			{
				return m_CAN_SER;
			}
			set
			{
				m_CAN_SER = value;
			}
		}

		public SlopeType Slope
		{
			get
			{
				return m_Slope;
			}
			set
			{
				m_Slope = value;
			}
		}
		public LogicalDOUTOperationType LogicalDOUTOperation
		{
			get
			{
				return m_LogicalDOUTOperation;
			}
			set
			{
				m_LogicalDOUTOperation = value;
			}
		}
		public DOUTTriggerType DOUTTriggerA
		{
			get
			{
				return m_DOUTTriggerA;
			}
			set
			{
				m_DOUTTriggerA = value;
			}
		}
		public DOUTTriggerType DOUTTriggerB
		{
			get
			{
				return m_DOUTTriggerB;
			}
			set
			{
				m_DOUTTriggerB = value;
			}
		}
		public string ConditionA
		{
			get
			{
				return m_ConditionA;
			}
			set
			{
				m_ConditionA = value;
			}
		}
		public string ConditionB
		{
			get
			{
				return m_ConditionB;
			}
			set
			{
				m_ConditionB = value;
			}
		}
		#endregion accessories
	}
}
