/*
 * Shows a digital channel as a lamp and a count, reusing the value tile's group box and value
 * label and hiding its minimum and maximum labels. The base updateView still sets the title,
 * colour strip and unit, then reaches this override, which only sets the count and picks one of
 * two bitmaps.
 */
using System.Drawing;
using System.Windows.Forms;
using SensoWin.Utilities;

namespace SensoWin.ViewClasses
{
    /// <summary>
    /// Value tile of a digital channel: a lamp for the state (yellow off, green on) and the latest
    /// maxValues entry as the count, like CtrlChannelDigitalBarGraphView.
    /// </summary>
    public class CtrlChannelDigitalValueView : CtrlChannelValueView
    {
        private PictureBox pictureBoxBlob = new PictureBox();
        private Bitmap[] blobs = new Bitmap[2];

        public CtrlChannelDigitalValueView()
        {
            blobs[0] = Properties.Resources.YellowBlob;
            // The top-left pixel's colour becomes transparent, so the lamp's square background
            // does not show.
            blobs[0].MakeTransparent(blobs[0].GetPixel(0, 0));
            blobs[1] = Properties.Resources.GreenBlob;
            blobs[1].MakeTransparent(blobs[1].GetPixel(0, 0));
            pictureBoxBlob.Location = new Point(10, 70);
            pictureBoxBlob.Size = new Size(20, 20);
            pictureBoxBlob.SizeMode = PictureBoxSizeMode.StretchImage;
            groupBoxChannel.Controls.Add(pictureBoxBlob);
            labelMin.Visible = false;
            labelMax.Visible = false;
        }

        public override void updateViewData()
        {
            if (channel == null || viewingOptions == null)
                return;
            double peak = 0;
            if (channel.maxValues.Count > 0)
            {
                peak = channel.maxValues[channel.maxValues.Count - 1];
            }
            labelValue.Text = ValFormat.StdFormat(peak);
            // A filteredACT of 0.4 shows yellow; 0.5 or more shows green.
            pictureBoxBlob.Image = channel.filteredACT < 0.5 ? blobs[0] : blobs[1];
        }
    }
}
