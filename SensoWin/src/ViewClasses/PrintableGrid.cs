/*
 * Prints a block of a SourceGrid onto a page. PrintView clips the requested rows and columns to
 * the grid and makes each row one and a half font heights tall. It finds the widest row in the
 * block so that columns can be scaled to the page width, then draws one row at a time through
 * PrintRow until the page is full or an empty row is reached. The return value is a row index the
 * caller can resume from, or -1. PrintRow draws each cell with a border and shrinks its text until
 * it fits; checkboxes print as localized yes/no, and buttons naming a known channel get a colored
 * swatch.
 */
using System.Drawing;
using System.Drawing.Printing;
using SensoWin.DataClasses;
using System.Windows.Forms;
using SensoWin.Utilities;

namespace SensoWin.ViewClasses
{
    class PrintableGrid : SourceGrid.Grid
    {
        /// <summary>
        /// Same as the overload below, but the vertical space used is discarded.
        /// </summary>
        public int PrintView(PrintPageEventArgs e, Rectangle bounds, int startingRow, int noOfRows, int startingCol, int noOfCols, MeasurementList measurementList)
        {
            int heightUsed;
            return PrintView(e, bounds, startingRow, noOfRows, startingCol, noOfCols, measurementList, out heightUsed);
        }

        /// <summary>
        /// A negative noOfRows or noOfCols means "through the last row/column"; heightUsed reports
        /// how much of bounds.Height the drawn rows took.
        /// </summary>
        public int PrintView(PrintPageEventArgs e, Rectangle bounds, int startingRow, int noOfRows, int startingCol, int noOfCols, MeasurementList measurementList, out int heightUsed)
        {
            // Rejected requests draw nothing, report zero height and return -1.
            if ((startingRow < 0) || (startingCol < 0) || (noOfRows == 0) || (noOfCols == 0) || (RowsCount <= 0) || (ColumnsCount <= 0) ||
                (startingRow >= RowsCount) || (startingCol >= ColumnsCount))
            {
                heightUsed = 0;
                return -1;
            }

            int finalRow;
            if (noOfRows < 0)
            {
                finalRow = RowsCount - 1;
            }
            else
            {
                // The range is clipped to the grid, e.g. startingRow 3 and noOfRows 5 in a 6-row
                // grid give 7, clipped to 5.
                finalRow = startingRow + noOfRows - 1;
                if (finalRow >= RowsCount)
                {
                    finalRow = RowsCount - 1;
                }
            }

            int lastCol; // last printable column
            if (noOfCols < 0)
            {
                lastCol = ColumnsCount - 1;
            }
            else
            {
                lastCol = startingCol + noOfCols - 1;
                if (lastCol >= ColumnsCount)
                {
                    lastCol = ColumnsCount - 1;
                }
            }

            // If not even one row fits vertically, nothing is drawn and -1 is returned.
            int rowHeight = (int)((Font.GetHeight(e.Graphics) * 3) / 2);

            if (rowHeight > bounds.Height)
            {
                heightUsed = 0;
                return -1;
            }

            // gridWidth is the largest sum of column widths over the rows in range; PrintRow
            // divides by it so the widest row fills bounds.Width.
            int gridWidth = 0;
            for (int row = startingRow; row <= finalRow; row++)
            {
                int rowWidth = 0;
                int col = startingCol;
                while (col <= lastCol)
                {
                    if (this[row, col] != null)
                    {
                        // A cell spanning several columns adds only its own column's width, and
                        // the loop then jumps past the spanned columns.
                        rowWidth += ((SourceGrid.ColumnInfo)((SourceGrid.Cells.Cell)this[row, col]).Column).Width;
                        col += this[row, col].ColumnSpan;
                    }
                    else
                        col++;
                }
                if (rowWidth > gridWidth)
                {
                    gridWidth = rowWidth;
                }
            }

            int y = bounds.Y;
            Rectangle rect = new Rectangle(bounds.X, y, bounds.Width, rowHeight);
            int currentRow = startingRow;
            while (currentRow <= finalRow)
            {
                // An empty row ends the page. The return is the row after it, or -1 when it is the
                // grid's last row; heightUsed counts only the rows already drawn.
                if (isRowEmpty(currentRow))
                {
                    heightUsed = y - bounds.Y;
                    if (currentRow >= RowsCount - 1)
                    {
                        return -1;
                    }
                    else
                    {
                        return currentRow + 1;
                    }
                }
                // Page is full: the return is the index of the last row drawn. Because rowHeight
                // fits in bounds, this can only happen after at least one row has been drawn.
                if (y + rowHeight > bounds.Bottom)
                {
                    heightUsed = y - bounds.Y;
                    return (currentRow - 1);
                }
                rect.Y = y;
                PrintRow(e, rect, currentRow, startingCol, lastCol, gridWidth, measurementList);
                currentRow++;
                y += rowHeight;

            }
            heightUsed = y - bounds.Y;
            return -1;
        }

        /// <summary>
        /// Checks every column of the grid, not only the printed range; a row is empty when each
        /// cell is null or its text is empty.
        /// </summary>
        private bool isRowEmpty(int row)
        {
            bool empty = true;

            for (int col = 0; col < ColumnsCount; col++)
            {
                if ((this[row, col] != null) && (this[row, col].ToString().Length > 0))
                {
                    empty = false;
                    break;
                }
            }
            return empty;
        }

        private void PrintRow(PrintPageEventArgs e, System.Drawing.Rectangle bounds,
            int row, int firstColumn, int lastColumn, int rowWidth, MeasurementList measurementList)
        {
            int x = bounds.X;
            int width;

            StringFormat format = new StringFormat();
            format.LineAlignment = StringAlignment.Center;
            Pen blackPen = new Pen(Color.Black);

            for (int col = firstColumn; col <= lastColumn; )
            {
                if (this[row, col] == null)
                {
                    col++;
                    continue;
                }
                // Column width is scaled to the page, e.g. bounds.Width 600, column width 100,
                // rowWidth 300 gives 200.
                width = bounds.Width * ((SourceGrid.ColumnInfo)((SourceGrid.Cells.Cell)this[row, col]).Column).Width / rowWidth;

                Rectangle rect = new Rectangle(x, bounds.Y, width, bounds.Height);
                // A cell reaching past the last printed column stretches to the right edge; a
                // multi-column cell before that is sized to its text plus a margin of five
                // characters.
                if (col + this[row, col].ColumnSpan > lastColumn)
                {
                    rect.Width = bounds.Right - x;
                }
                else if (this[row, col].ColumnSpan > 1)
                {
                    width = (int)e.Graphics.MeasureString(this[row, col].ToString() + "XXXXX", Font).Width;
                    rect = new Rectangle(x, bounds.Y, width, bounds.Height);
                }

                e.Graphics.DrawRectangle(blackPen, rect);
                string cellString;
                SolidBrush brush = new SolidBrush(Color.Black);
                if (this[row, col] is SourceGrid.Cells.CheckBox)
                {
                    if ((bool)((SourceGrid.Cells.CheckBox)this[row, col]).Checked) // yes, 'Checked' is of type 'bool?'
                    {
                        cellString = StringLoader.getInstance().LoadString("KEY_YES");
                    }
                    else
                    {
                        cellString = StringLoader.getInstance().LoadString("KEY_NO");
                    }
                    e.Graphics.DrawString(cellString, Font, brush, rect, format);
                }
                else if (this[row, col] is SourceGrid.Cells.Button)
                {
                    cellString = this[row, col].ToString();
                    bool measurementResult = false;
                    // Looks for a channel whose short name equals the button text; break leaves
                    // only the inner loop, so later measurements are still searched.
                    foreach (Measurement measurement in measurementList.measurements)
                    {
                        foreach (Channel channel in measurement.channels)
                        {
                            if (channel.short_name == cellString)
                            {
                                int viewWidth = channel.viewingOptions.width;
                                measurementResult = true;
                                break;
                            }
                        }
                    }

                    Rectangle drawingRectangle = rect;
                    if (measurementResult)
                    {
                        // A matched channel's text goes in the right two thirds, leaving the left
                        // third for the color swatch.
                        drawingRectangle = new Rectangle(rect.X + rect.Width / 3, rect.Y, rect.Width / 3 * 2, rect.Height);
                    }

                    float fontSize = Font.SizeInPoints + 1;
                    Font useFont;
                    SizeF realSize;
                    // Tries the grid font size first, then one point smaller each pass, until the
                    // text fits or the size reaches 4, e.g. 10, 9, 8 points.
                    do
                    {
                        fontSize--;
                        useFont = new Font(Font.FontFamily, fontSize);
                        realSize = e.Graphics.MeasureString(cellString, useFont);
                    } while ((realSize.Width > drawingRectangle.Width) && (fontSize > 4));

                    e.Graphics.DrawString(cellString, useFont, brush, drawingRectangle, format);
                    if (measurementResult)
                    {
                        Bitmap image = (Bitmap)((SourceGrid.Cells.Cell)(SourceGrid.Cells.Button)this[row, col]).Image;
                        if (image != null)
                        {
                            // The swatch takes the color of the image's top-left pixel; without an
                            // image the black brush is kept.
                            brush = new SolidBrush(image.GetPixel(0, 0));
                        }

                        int height = rect.Height - 2;
                        // Images under 12 pixels tall shrink the swatch proportionally, e.g. rect
                        // height 20 gives 18, and a 6-pixel image gives 9.
                        if ((image != null) && (image.Height < 12) && (image.Height <= height))
                        {
                            height = height * image.Height / 12;
                        }
                        e.Graphics.FillRectangle(brush, new Rectangle(rect.X + 1, rect.Y + ((rect.Height - height) / 2), (rect.Width / 3) - 2, height));
                    }
                }
                else
                {
                    cellString = this[row, col].ToString();
                    float fontSize = Font.SizeInPoints + 1;
                    Font useFont;
                    SizeF realSize;
                    do
                    {
                        fontSize--;
                        useFont = new Font(Font.FontFamily, fontSize);
                        realSize = e.Graphics.MeasureString(cellString, useFont);
                    } while ((realSize.Width > rect.Width) && (fontSize > 4));

                    e.Graphics.DrawString(cellString, useFont, brush, rect, format);
                }

                // x advances by the scaled column width, or by the measured text width for a
                // spanning cell before the last column.
                x += width;
                col += this[row, col].ColumnSpan;
            }
        }
    }
}
