/*
 * Describes a text label drawn on a measurement view: its position, font, colour, anchoring and
 * which values it shows. Color and Font are excluded from XML by XmlIgnore. They are written
 * instead through colorSerialized and fontSerialized, as a packed integer and the XmlFont struct.
 * The channel setter upgrades data from object versions before "2" by deriving the anchor from the
 * stored channel name.
 */
using System;
using System.Xml.Serialization;
using SensoWin.Utilities;

namespace SensoWin.DataClasses
{
    [Serializable]
    public class TextItem:BasicDataClass
    {
        /// <summary>
        /// Carries only family name, unit, size and style, so other Font details are not kept
        /// through a save and load.
        /// </summary>
        public struct XmlFont
        {
            public string FontFamily;
            public System.Drawing.GraphicsUnit GraphicsUnit;
            public float Size;
            public System.Drawing.FontStyle Style;
            
            public XmlFont(System.Drawing.Font f)
            {
                FontFamily = f.FontFamily.Name;
                GraphicsUnit = f.Unit;
                Size = f.Size;
                Style = f.Style;
            }
            public System.Drawing.Font ToFont()
            {
                return new System.Drawing.Font(FontFamily, Size, Style, GraphicsUnit);
            }
        }
        public enum AnchorType { eFree, eChannel, eSingleRefLine, eTwiceRefLine }

        private string m_text;
        private System.Drawing.Color m_color=System.Drawing.Color.Black;
        private System.Drawing.PointF m_startPoint = new System.Drawing.PointF(0.0F, 0.0F);
        private string m_channel = "";
        private System.Drawing.Font m_font = new System.Drawing.Font("Arial", 12.0F);
        private bool m_assignedToChannel;
        private AnchorType m_anchorType;
        private double m_assignedPoint = -1;
        private double m_assignedPoint2 = -1;
        private bool m_showMeasureData = false;
        private bool m_showTime = false;
        private bool m_showTimeDiff = false;
        private bool m_showAnalyse = false;
        private Analyse.Type m_analyseType = Analyse.Type.eCursorAPlusB;
        private bool m_transparent = false;

        public TextItem()
        {
            m_ObjVersion = "2";
        }

        public string text
        {
            get { return m_text; }
            // Carriage returns are removed and surrounding whitespace is trimmed, so the stored
            // text can differ from what was assigned; value must not be null.
            set {m_text = value.Replace("\r", "");m_text=m_text.Trim(); }
        }
        [XmlIgnore()]
        public System.Drawing.Color color
        {
            get { return m_color; }
            set { m_color = value; }
        }
        public uint colorSerialized
        {
            // Packs alpha into the lowest byte, then red, green and blue into the higher ones.
            // Opaque red (A 255, R 255, G 0, B 0) becomes 0x0000FFFF, and the setter unpacks the
            // bytes in the same order to restore it.
            get { return m_color.A | ((uint)m_color.R << 8) | ((uint)m_color.G << 16) | ((uint)m_color.B << 24); }
            set { m_color = System.Drawing.Color.FromArgb((int)(value & 0xFF), (int)((value >> 8) & 0xFF), (int)((value >> 16) & 0xFF), (int)((value >> 24) & 0xFF)); }
        }
        public System.Drawing.PointF startPoint
        {
            get { return m_startPoint; }
            set { m_startPoint = value; }
        }
        public string channel
        {
            get { return m_channel; }
            set
            {
                m_channel = value;
                // When a version-2 object reads data from an older version, a non-empty channel
                // name sets Anchor to eChannel, while an empty name leaves it unchanged. Marking
                // the data as "2" afterwards makes the upgrade run only once. Versions are
                // compared as strings, so "0.1" and "1" sort before "2".
                if ((m_ObjVersion == "2") && (m_DeserializedObjVersion.CompareTo("2") < 0))
                {
                    if (string.IsNullOrEmpty(value) == false)
                    {
                        Anchor = AnchorType.eChannel;
                    }
                    m_DeserializedObjVersion = "2";
                }
            }
        }
        public double assignedPoint
        {
            get { return m_assignedPoint; }
            set { m_assignedPoint = value; }
        }
        public double assignedPoint2
        {
            get { return m_assignedPoint2; }
            set { m_assignedPoint2 = value; }
        }
        public bool transparent
        {
            get { return m_transparent; }
            set { m_transparent = value; }
        }

        [XmlIgnore()]
        public System.Drawing.Font font
        {
            get { return m_font; }
            set { m_font = value; }
        }
        public XmlFont fontSerialized
        {
            // Each read builds a new XmlFont from the current font, and each write replaces the
            // font with a newly created one.
            get { return new XmlFont(font); }
            set { font = value.ToFont(); }
        }
        public bool assignedToChannel
        {
            get {
                return m_assignedToChannel;
            }
            set {
                m_assignedToChannel=value;
            }
        }
        public AnchorType Anchor
        {
            get
            {
                return m_anchorType;
            }
            set
            {
                m_anchorType=value;
            }
        }
        public bool showMeasureData
        {
            get
            {
                return m_showMeasureData;
            }
            set
            {
                m_showMeasureData=value;
            }
        }
        public bool showTime
        {
            get
            {
                return m_showTime;
            }
            set
            {
                m_showTime=value;
            }
        }
        public bool showTimeDiff
        {
            get
            {
                return m_showTimeDiff;
            }
            set
            {
                m_showTimeDiff = value;
            }
        }
        public bool showAnalyse
        {
            get
            {
                return m_showAnalyse;
            }
            set
            {
                m_showAnalyse = value;
            }
        }
        public Analyse.Type analyseType
        {
            get
            {
                return m_analyseType;
            }
            set
            {
                m_analyseType=value;
            }
        }
    }

}
