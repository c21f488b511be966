/*
 * Holds how one chart channel is drawn: width, colour, viewing mode, priority, visibility, axis
 * and offsets, plus five status intervals. The intervals are six boundary values with five
 * colours. The Color properties carry XmlIgnore, so XML holds them as packed uint values instead.
 * The boundaries are filled by setDefaultStatusRange, which splits a range evenly, or by
 * setSMPStatusRange and setSMCStatusRange, which place alarm and attention thresholds at the top.
 * All three write into the shared arrays in place.
 */
using System;
using System.Drawing;
using SensoWin.Utilities;

namespace SensoWin.DataClasses
{
    /// <summary>
    /// Summary description for ChannelViewingOptions.
    /// </summary>
    [Serializable()]
    public class ChannelViewingOptions : BasicDataClass
    {
        public enum ViewingType { ACT, MIN, MAX, MIN_MAX, MIDDLE };
        /// <summary>
        /// Has no initializer, so it starts at ACT, the member with value 0.
        /// </summary>
        private ViewingType m_viwingType;
        [System.NonSerialized]
        public const Byte MinChannelWidth = 1;
        [System.NonSerialized]
        public const Byte MaxChannelWidth = 5;
        private int m_width = 1;
        private Color m_color = Color.White;
        private int m_priority;
        [System.NonSerialized]
        public const Byte CountStatusIntervals = 5;
        [System.NonSerialized]
        public const Byte MaxPriority = 99;

        private Boolean m_visible = true;
        private int m_yAxis = -1;
        /// <summary>
        /// One colour per status interval, five entries to match CountStatusIntervals; the status
        /// setters overwrite these entries in place.
        /// </summary>
        private Color[] m_statusColor = { SystemColors.ButtonFace, SystemColors.ButtonFace, SystemColors.ButtonFace, SystemColors.ButtonFace, SystemColors.ButtonFace };
        /// <summary>
        /// Six boundaries for five intervals: the status setters write colour k at the same index
        /// as boundary k, with boundary k+1 above it. All start at zero.
        /// </summary>
        private Double[] m_statusRange = new Double[6];
        private double m_yOffset = 0;

        public ChannelViewingOptions()
        {

        }

        public int width
        {
            get
            {
                return m_width;
            }
            set
            {
                // Values outside MinChannelWidth..MaxChannelWidth are ignored without error, so
                // setting 0 or 6 keeps the previous width (default 1).
                if ( MinChannelWidth <= value && value <= MaxChannelWidth )
                {
                    m_width = value;
                }
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public Color color
        {
            get
            {
                return m_color;
            }
            set
            {
                m_color = value;
            }
        }
        public uint colorSerialized
        {
            get
            {
                // Packs alpha into the lowest byte, then red, green and blue, so opaque red
                // (A=255, R=255, G=0, B=0) becomes 0x0000FFFF.
                return (uint)((uint)(m_color.A) | ((uint)(m_color.R) << 8) |
                    ((uint)(m_color.G) << 16) | ((uint)(m_color.B) << 24));
            }
            set
            {
                // Reverses the packing above byte by byte, so a value read back from XML yields
                // the same ARGB colour.
                m_color = Color.FromArgb((int)(value & 0xFF),
                    (int)((value >> 8) & 0xFF),
                    (int)((value >> 16) & 0xFF),
                    (int)((value >> 24) & 0xFF));
            }
        }

        public ViewingType viwingType
        {
            get
            {
                return m_viwingType;
            }
            set
            {
                m_viwingType = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public string viwingTypeName
        {
            get
            {
                StringLoader sl = StringLoader.getInstance();

                // Maps the mode to a localized label through the StringLoader singleton; the
                // default branch covers integers cast to ViewingType that match no member.
                switch ( m_viwingType )
                {
                    case ViewingType.ACT:
                        return sl.LoadString( "KEY_DATA_VIEW_TYPE_ACT" );
                    case ViewingType.MIN:
                        return sl.LoadString( "KEY_DATA_VIEW_TYPE_MIN" );
                    case ViewingType.MAX:
                        return sl.LoadString( "KEY_DATA_VIEW_TYPE_MAX" );
                    case ViewingType.MIN_MAX:
                        return sl.LoadString( "KEY_DATA_VIEW_TYPE_MIN_MAX" );
                    case ViewingType.MIDDLE:
                        return sl.LoadString( "KEY_DATA_VIEW_TYPE_MID" );
                    default:
                        return "???";
                }
            }
        }
        public int priority
        {
            get
            {
                return m_priority;
            }
            set
            {
                m_priority = value;
            }
        }

        public Boolean visible
        {
            get
            {
                return m_visible;
            }
            set
            {
                m_visible = value;
            }
        }

        public int yAxis
        {
            get
            {
                return m_yAxis;
            }
            set
            {
                m_yAxis = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public Color[] statusColor
        {
            get
            {
                // Returns the internal array itself, so changing its elements changes this
                // object's colours.
                return m_statusColor;
            }
            set
            {
                m_statusColor = value;
            }
        }

        public uint[] statusColorSerialized
        {
            get
            {
                uint[] Result = new uint[5];
                for ( int i = 0; i < CountStatusIntervals; i++ )
                {
                    Result[i] = (uint)((uint)(m_statusColor[i].A) | ((uint)(m_statusColor[i].R) << 8) |
                        ((uint)(m_statusColor[i].G) << 16) | ((uint)(m_statusColor[i].B) << 24));
                }
                return Result;
            }
            set
            {
                // Decodes into the existing colour array; value needs at least
                // CountStatusIntervals entries or indexing throws.
                for ( int i = 0; i < CountStatusIntervals; i++ )
                {
                    m_statusColor[i] = Color.FromArgb((int)(value[i] & 0xFF),
                        (int)((value[i] >> 8) & 0xFF),
                        (int)((value[i] >> 16) & 0xFF),
                        (int)((value[i] >> 24) & 0xFF));
                }
            }
        }

        public Double[] statusRange
        {
            get
            {
                // Returns the live boundary array; the status setters index it up to
                // CountStatusIntervals, so a replacement needs at least six elements.
                return m_statusRange;
            }
            set
            {
                m_statusRange = value;
            }
        }

        /// <summary>
        /// статусный интервал не определён
        /// </summary>
        /// <param name="from"></param>
        /// <param name="to"></param>
        public void setDefaultStatusRange( Double from, Double to )
        {
            // Fills the boundaries only while the first and last are equal, as in the all-zero
            // initial array, so a range already set by the SMP or SMC methods is kept.
            if ( (m_statusRange[m_statusRange.Length - 1] - m_statusRange[0]) == 0 )
            {
                // Example: from 0 and to 100 give an interval of 20 and boundaries 0, 20, 40, 60,
                // 80, 100.
                Double interval = (to - from) / (CountStatusIntervals);
                for ( int i = 0; i <= (CountStatusIntervals); i++ )
                    m_statusRange[i] = from + (i * interval);
            }
        }

        public double yOffset
        {
            get
            {
                return m_yOffset;
            }
            set
            {
                m_yOffset = value;
            }
        }

        /// <summary>
        /// Как известно в терминах SMP
        /// alarm обозначает горизонтальные красные линии
        /// attention - горизонтальные желтые линии
        /// Назначаем тут диапозоны (статусы)
        /// </summary>
        /// <param name="from">минимальное значение отноительной оси</param>
        /// <param name="to">максимальное значение отноительной оси</param>
        /// <param name="attention">порог attention</param>
        /// <param name="alarm"></param>
        public void setSMPStatusRange( Double from, Double to, Double attention, Double alarm )
        {
            // Fills from the top down. Index 5 gets to. Red and yellow take the next slots only if
            // their thresholds fit, and every slot left below gets green with the value from.
            int i = CountStatusIntervals;

            this.m_statusRange[i--] = to; // max

            //top bar
            if ( alarm >= from && alarm <= to )
            {
                m_statusColor[i] = Color.Red;
                this.m_statusRange[i--] = alarm;
            }

            // The attention ceiling is alarm when the alarm slot was used (i dropped below 4),
            // otherwise to. Example: from 0, to 100, attention 60 and alarm 80 give boundaries 0,
            // 0, 0, 60, 80, 100 with colours green, green, green, yellow, red.
            if ( attention >= from && attention <= (i < (Convert.ToInt32(CountStatusIntervals) - 1) ? alarm : to) )
            {
                m_statusColor[i] = Color.Yellow;
                this.m_statusRange[i--] = attention;
            }

            // Unused lower slots collapse to zero-width intervals at from, so the topmost green
            // interval spans from up to the lowest threshold placed.
            while ( i >= 0 )
            {
                m_statusColor[i] = Color.Green;
                this.m_statusRange[i] = from;
                i--;
            }

        }

        /// <summary>
        /// Как известно в терминах SMC
        /// alarm обозначает горизонтальные красные линии
        /// attention - горизонтальные желтые линии
        /// Назначаем тут диапозоны (статусы)
        /// </summary>
        /// <param name="from">минимальное значение отноительной оси</param>
        /// <param name="to">максимальное значение отноительной оси</param>
        /// <param name="attention">порог attention</param>
        /// <param name="alarm"></param>
        public void setSMCStatusRange( Double from, Double to, Double attention, Double alarm )
        {
            // Runs the same top-down steps as setSMPStatusRange with a renamed counter, so both
            // give identical boundaries and colours for the same arguments.
            int iCurrentStatus = CountStatusIntervals;

            this.m_statusRange[iCurrentStatus--] = to; // max

            //top bar
            if ( alarm >= from && alarm <= to )
            {
                m_statusColor[iCurrentStatus] = Color.Red;
                this.m_statusRange[iCurrentStatus--] = alarm;
            }

            if ( attention >= from && attention <= (iCurrentStatus < (Convert.ToInt32(CountStatusIntervals) - 1) ? alarm : to) )
            {
                m_statusColor[iCurrentStatus] = Color.Yellow;
                this.m_statusRange[iCurrentStatus--] = attention;
            }

            while ( iCurrentStatus >= 0 )
            {
                m_statusColor[iCurrentStatus] = Color.Green;
                this.m_statusRange[iCurrentStatus] = from;
                iCurrentStatus--;
            }

        }


        private TimeSpan m_timeOffset = new TimeSpan(0);
        public TimeSpan timeOffset
        {
            get { return m_timeOffset; }
            set{ m_timeOffset = value;}
        }
    }
}
