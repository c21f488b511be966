// Stand-in for the SourceGrid 4.x cell views (namespace SourceGrid.Cells.Views) and the DevAge
// drawing helpers (namespace DevAge.Drawing): how a text cell, a header, a button and a check box
// cell are painted and how wide their content is. Written from the program's callers.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevAge.Drawing;

namespace SourceGrid.Cells.Views
{
    /// <summary>A plain cell: window (or selection) background, grid lines, image and text.</summary>
    public class CellView
    {
        public static readonly CellView Default = new CellView();

        protected const int Padding = 3;

        public virtual int MeasureWidth(ICell cell, Font font)
        {
            Image image = ImageOf(cell);
            return TextRenderer.MeasureText(cell.DisplayText, font).Width + 2 * Padding + 2
                + (image == null ? 0 : image.Width + Padding);
        }

        public virtual void Draw(Graphics g, Rectangle rect, ICell cell, Font font, bool selected)
        {
            g.FillRectangle(selected ? CellPainter.SelectionBrush : SystemBrushes.Window, rect);
            CellPainter.DrawGridLines(g, rect);
            DrawContent(g, rect, cell, font, TextFormatFlags.Left);
        }

        protected static Image ImageOf(ICell cell)
        {
            Cell c = cell as Cell;
            return c == null ? null : c.Image;
        }

        /// <summary>The image at the left (at most the cell's height), then the text.</summary>
        protected void DrawContent(Graphics g, Rectangle rect, ICell cell, Font font, TextFormatFlags align)
        {
            Rectangle text = Rectangle.Inflate(rect, -Padding, 0);
            Image image = ImageOf(cell);
            if (image != null)
            {
                int height = Math.Min(image.Height, rect.Height - 2 * Padding);
                int width = image.Width * height / Math.Max(1, image.Height);
                g.DrawImage(image, text.X, rect.Y + (rect.Height - height) / 2, width, height);
                text = Rectangle.FromLTRB(text.X + width + Padding, text.Y, text.Right, text.Bottom);
            }
            TextRenderer.DrawText(g, cell.DisplayText, font, text, SystemColors.ControlText,
                align | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis
                | TextFormatFlags.NoPrefix);
        }
    }

    /// <summary>A column header: raised control-coloured face.</summary>
    public class HeaderView : CellView
    {
        public static new readonly HeaderView Default = new HeaderView();

        public override void Draw(Graphics g, Rectangle rect, ICell cell, Font font, bool selected)
        {
            g.FillRectangle(SystemBrushes.Control, rect);
            ControlPaint.DrawBorder3D(g, rect, Border3DStyle.RaisedInner);
            DrawContent(g, rect, cell, font, TextFormatFlags.Left);
        }
    }

    /// <summary>A push button face with image and centred text.</summary>
    public class ButtonView : CellView
    {
        public static new readonly ButtonView Default = new ButtonView();

        public override void Draw(Graphics g, Rectangle rect, ICell cell, Font font, bool selected)
        {
            ControlPaint.DrawButton(g, rect, ButtonState.Normal);
            DrawContent(g, rect, cell, font, TextFormatFlags.HorizontalCenter);
        }
    }

    /// <summary>A check box glyph showing the value, followed by the caption.</summary>
    public class CheckBoxView : CellView
    {
        public static new readonly CheckBoxView Default = new CheckBoxView();

        private const int BoxSize = 13;

        public override int MeasureWidth(ICell cell, Font font)
        {
            return base.MeasureWidth(cell, font) + BoxSize + Padding;
        }

        public override void Draw(Graphics g, Rectangle rect, ICell cell, Font font, bool selected)
        {
            g.FillRectangle(selected ? CellPainter.SelectionBrush : SystemBrushes.Window, rect);
            CellPainter.DrawGridLines(g, rect);
            Rectangle box = new Rectangle(rect.X + Padding, rect.Y + (rect.Height - BoxSize) / 2, BoxSize, BoxSize);
            ControlPaint.DrawCheckBox(g, box, true.Equals(cell.Value) ? ButtonState.Checked | ButtonState.Flat : ButtonState.Flat);
            DrawContent(g, Rectangle.FromLTRB(box.Right, rect.Y, rect.Right, rect.Bottom), cell, font, TextFormatFlags.Left);
        }
    }
}

namespace DevAge.Drawing
{
    /// <summary>Colours and lines shared by the cell views.</summary>
    public static class CellPainter
    {
        public static readonly Brush SelectionBrush = new SolidBrush(Color.FromArgb(204, 224, 255));

        /// <summary>The right and bottom edge, so neighbouring cells share one line.</summary>
        public static void DrawGridLines(Graphics g, Rectangle rect)
        {
            g.DrawLine(SystemPens.ControlLight, rect.Right - 1, rect.Y, rect.Right - 1, rect.Bottom - 1);
            g.DrawLine(SystemPens.ControlLight, rect.X, rect.Bottom - 1, rect.Right - 1, rect.Bottom - 1);
        }
    }
}
