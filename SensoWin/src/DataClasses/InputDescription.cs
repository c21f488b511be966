using System;
using SensoWin.Utilities;

namespace SensoWin.DataClasses
{
	/// <summary>
	/// Summary description for InputDescription.
	/// </summary>
	[Serializable()]
	public class InputDescription : BasicDataClass
	{
		private string m_name = "";
		/// <summary>
		/// Name of InputDescription
		/// </summary>
		public string name
		{
			get
			{
				return m_name;
			}
			set
			{
				// Names longer than the limit are cut before trimming, so the stored length can
				// end up shorter than the limit.
				if ( value.Length <= Measurement.maxNameLength )
				{
					m_name = value.Trim();
				}
				else
				{
					m_name = value.Substring( 0, Measurement.maxNameLength ).Trim();
				}
			}
		}
		private string m_auxValUnit = "%";
		/// <summary>
		/// Aux Channel Value unit
		/// </summary>
		public string auxValUnit
		{
			get
			{
				return m_auxValUnit;
			}
			set
			{
				if ( value.Length <= Channel.maxUnitLength )
				{
					m_auxValUnit = value.Trim();
				}
				else
				{
					m_auxValUnit = value.Substring( 0, Channel.maxUnitLength ).Trim();
				}
			}
		}
		private double m_auxValFrom = 0.0F;
		private double m_auxValTo = 100.0F;
		/// <summary>
		/// Aux Channel value from
		/// </summary>
		public double auxValFrom
		{
			get
			{
				return m_auxValFrom;
			}
			set
			{
				m_auxValFrom = value;
			}
		}
		public double auxValTo
		{
			get
			{
				return m_auxValTo;
			}
			set
			{
				m_auxValTo = value;
			}
		}

        public enum SignalUnit{V, mA};

        public enum DoubleValue
        {
            AuxValFrom,
            AuxValTo,
            AuxSgnFrom,
            AuxSgnTo,
            P_FS
        };

        public enum FromToValue
        {
            AuxValFromTo,
            AuxSgnFromTo
        };

        private SignalUnit m_auxSgnUnit = SignalUnit.V;
		/// <summary>
		/// Aux channel signal unit. V or mA
		/// </summary>
		public SignalUnit auxSgnUnit
		{
			get
			{
				return m_auxSgnUnit;
			}
			set
			{
			    // Casts of undefined integers to SignalUnit are rejected here rather than stored.
			    if (Enum.IsDefined(typeof(SignalUnit), value))
                {
                    m_auxSgnUnit = value;
                }
                else
                {
                    throw new ArgumentOutOfRangeException( );
                }            
			}
		}

        [System.Xml.Serialization.XmlIgnore]
		public string auxSgnUnitName
		{
			get
			{
                StringLoader sl = StringLoader.getInstance();

				switch ( m_auxSgnUnit )
				{
					case SignalUnit.V:
                        return sl.LoadString( "KEY_UNIT_VOLTAGE_V" );
					case SignalUnit.mA:
						return sl.LoadString( "KEY_UNIT_CURRENT_MA" );
					default:
						return "???";
				}
			}
		}

        private double m_auxSgnFrom = 0.0F;
        private double m_auxSgnTo = 10.0F;
		/// <summary>
		/// Aux channel signal from
		/// </summary>
		public double auxSgnFrom
		{
			get
			{
				return m_auxSgnFrom;
			}
			set
			{
				m_auxSgnFrom = value;
			}
		}
		/// <summary>
		/// Aux channel signal to
		/// </summary>
		public double auxSgnTo
		{
			get
			{
				return m_auxSgnTo;
			}
			set
			{
				m_auxSgnTo = value;
			}
		}

        private string m_pUnit = "";
		/// <summary>
		/// Pressure unit
		/// </summary>
		public string pUnit
		{
			get
			{
				return m_pUnit;
			}
			set
			{
				if ( value.Length <= Channel.maxUnitLength )
				{
					m_pUnit = value.Trim();
				}
				else
				{
					m_pUnit = value.Substring( 0, Channel.maxUnitLength ).Trim();
				}
                // Setting a pressure unit switches the active channels to pressure only, replacing
                // any other flags; clearing it also zeroes the full-scale value.
                if (0 < m_pUnit.Length)
                {
                    m_activeChannels = ActiveChannel.P_CHANNEL;
                }
                else
                {
                    m_activeChannels = ActiveChannel.NONE_CHANNEL;
                    m_pFS = 0;
                }
			}
		}
		private double m_pFS = 0.0F;
		/// <summary>
		/// Pressure 
		/// </summary>
		public double pFS
		{
			get
			{
				return m_pFS;
			}
			set
			{
				m_pFS = value;
			}
        }

        private string m_tUnit = "";
		/// <summary>
		/// Temperature unit
		/// </summary>
		public string tUnit
		{
			get
			{
				return m_tUnit;
			}
			set
			{
				if ( value.Length <= Channel.maxUnitLength )
				{
					m_tUnit = value.Trim();
				}
				else
				{
					m_tUnit = value.Substring( 0, Channel.maxUnitLength ).Trim();
				}
			}
		}
        public double tFS { get; set; }

	    [Flags()]
	    public enum ActiveChannel
	    {
	        /// <summary> 
	        /// Neither P-channel, T-channel nor AUX sensor channel exists
	        /// </summary>
	        NONE_CHANNEL = 0x0,
	        /// <summary> 
	        /// P-channel exists
	        /// </summary>
	        P_CHANNEL = 0x1,
	        /// <summary> 
	        /// T-channel exists
	        /// </summary>
            T_CHANNEL = 0x2,
	        /// <summary> 
	        /// AUX sensor channel exists
	        /// </summary>
            AUX_SENSOR = 0x4
	    } ActiveChannel m_activeChannels = ActiveChannel.NONE_CHANNEL;

		public ActiveChannel activeChannels
		{
			get
			{
                return m_activeChannels;
			}
			set
			{
                m_activeChannels = value;
			}
		}

	    #region Validation Methods
		/// <summary>
		/// Probe all channel values to see if they are in a valid relationship.
		/// </summary>
		/// <returns>True if all values are valid.  False if any are invalid.</returns>
		public bool CheckAll()
		{
			// Every check runs even after one fails, so all invalid pairs are evaluated in one
			// pass.
			bool result = true;
            if (!CheckP_FSAndP_Unit())
				result = false;

            foreach ( FromToValue v in Enum.GetValues( typeof( FromToValue ) ) )
			{
				if ( !CheckFromTo( v ) )
					result = false;
			}
            if (!CheckAuxLimit())
                result = false;

			return result;
		}

	    /// <summary>
	    /// Check pressure unit value
	    /// </summary>
	    /// <returns></returns>            
	    public bool CheckP_FSAndP_Unit()
	    {
	        bool result = true;

            // Pressure full scale and unit must be set together: a unit with zero scale, or a
            // scale with no unit, is invalid.
            if (m_pFS == 0.0 && !String.IsNullOrEmpty(m_pUnit.Trim()))
            {
                result = false;
            }
            if (m_pFS != 0.0 && String.IsNullOrEmpty(m_pUnit.Trim()))
            {
                result = false;
            }
	        return result;
	    }
	    /// <summary>
	    /// Check the upper limit of the aux channel value
	    /// </summary>
	    /// <returns></returns>
	    public bool CheckAuxLimit()
	    {
	        // The aux upper value may not exceed 20000.
	        return m_auxValTo <= 20000;
	    }

        /// <summary>
        /// Select and check a pair of values for a valid relationship.
        /// </summary>
		/// <param name="value">The pair of values to check.</param>
		/// <returns>True if values are valid</returns>
        public bool CheckFromTo( FromToValue value )
		{
			bool result = true;

			switch ( value )
			{
				case FromToValue.AuxValFromTo:
					result = ( CheckFromTo( m_auxValFrom, m_auxValTo ) );
					break;
				case FromToValue.AuxSgnFromTo:
					result = ( CheckFromTo( m_auxSgnFrom, m_auxSgnTo ) );
					break;
				default:
					result = false;
					break;
			}

			return result;
		}
		/// <summary>
		/// Checks a From/To pair for validity
		/// </summary>
		/// <param name="from">From value.</param>
		/// <param name="to">To value.</param>
		/// <returns>True if valid, false if Invalid.</returns>
        private bool CheckFromTo( double from, double to )
		{
            // Equal from and to values are invalid, as is a reversed pair.
            return (from < to);
		}
		#endregion validation methods
	}
}
