/*
 * Holds a drawable line: a width kept between 1 and 5, a color, and start and end points that
 * default to (-1, -1). The color itself is excluded from XML and is carried as a packed uint
 * instead.
 */
using System;
using System.Drawing;
using System.Xml.Serialization;

namespace SensoWin.DataClasses
{
	[Serializable]
	public class LineItem : BasicDataClass
	{
		private int m_width = 1;
		private Color m_color = Color.Black;

		public int width
		{
			get { return (m_width); }
			set
			{
				// Values outside 1 to 5 are ignored, so the previous width stays.
				if (value >= 1 && value <= 5) m_width = value;
			}
		}

		[XmlIgnore()]
		public Color color
		{
			get { return (m_color); }
			set { m_color = value; }
		}

		public PointF startPoint { get; set; } = new PointF(-1f, -1f);

		public PointF endPoint { get; set; } = new PointF(-1f, -1f);

		public LineItem()
		{
		}

		public uint colorSerialized
		{
			get
			{
				// A goes in the low byte, then R, G and B above it; opaque red (255, 255, 0, 0)
				// packs to 0x0000FFFF. The setter unpacks the bytes in the same order.
				return (uint)m_color.A | ((uint)m_color.R << 8) | ((uint)m_color.G << 16) | ((uint)m_color.B << 24);
			}
			set
			{
				m_color = Color.FromArgb((int)value & 0xFF, ((int)value >> 8) & 0xFF, ((int)value >> 16) & 0xFF, ((int)value >> 24) & 0xFF);
			}
		}
	}
}
