/*
 * Holds the settings of one chart cursor: width, colour, channel index, visibility, whether it may
 * move freely in Y, and its small or big style. Every field is read and written through a plain
 * property.
 */
using System;
using System.Drawing;
using SensoWin.Utilities;

namespace SensoWin.DataClasses
{
    /// <summary>
    /// Summary description for CursorProperties.
    /// </summary>
    [Serializable()]
    public class CursorProperties : BasicDataClass
    {
        public const Byte MinCursorWidth = 1;
        public const Byte MaxCursorWidth = 5;

        private int m_width = 1;
        /// <summary>
        /// Has no initializer, so the colour starts as default(Color), which is Color.Empty, until
        /// a caller assigns one.
        /// </summary>
        private Color m_color;
        private int m_channel;
        private Boolean m_visible = true;
        private Boolean m_yDirFree = true;

        public CursorProperties()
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
                // Widths outside MinCursorWidth..MaxCursorWidth are dropped silently, keeping the
                // previous value (default 1).
                if ( MinCursorWidth <= value && value <= MaxCursorWidth )
                {
                    m_width = value;
                }
            }
        }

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

        public int channel
        {
            get
            {
                return m_channel;
            }
            set
            {
                m_channel = value;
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

        public Boolean yDirFree
        {
            get
            {
                return m_yDirFree;
            }
            set
            {
                m_yDirFree = value;
            }
        }

        public enum CursorType{small,big};

        /// <summary>
        /// Defaults to small, the member with value 0.
        /// </summary>
        private CursorType m_cursorType;

        public CursorType cursorType
        {
            get { return m_cursorType; }
            set { m_cursorType = value; }
        }

    }
}
