/*
 * Shows one measurement channel's latest peak as a dashed horizontal bar whose background is split
 * into five colored bands, with six scale labels above the band boundaries. A caller assigns
 * channel and viewingOptions and then calls updateView. That method copies the channel's status
 * colors, turns its statusRange boundaries into cumulative band widths in percent, fills in and
 * positions the scale labels, and finishes by calling updateViewData. updateViewData can also be
 * called on its own for new readings: it scales the last max value onto the bar, prints it with
 * the viewing unit and picks a status image from filteredACT. Resizing the control runs updateView
 * again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SensoWin.DataClasses;
using SensoWin.Utilities;

namespace SensoWin.ViewClasses
{
    /// <summary>
    /// Displaying channel values in as a (digital) progress bar control.
    /// </summary>
    public partial class CtrlChannelDigitalBarGraphView : UserControl, IChannelView
    {
        /// <summary>
        /// Its viewingOptions supply statusRange and statusColor for the bands; while it or its
        /// viewingOptions is null, updateView does nothing.
        /// </summary>
        private Channel m_channel;
        /// <summary>
        /// Used only to look up the viewing unit for the channel, so it must be set before
        /// updateView or updateViewData runs with a channel.
        /// </summary>
        private MeasurementViewingOptions m_viewingOptions;

        /// <summary>
        /// Status images: index 0 is shown when filteredACT is below 0.5, index 1 otherwise.
        /// </summary>
        Bitmap[] blobs = new Bitmap[2];

        /// <summary>
        /// CTOR.
        /// </summary>
        public CtrlChannelDigitalBarGraphView()
        {
            // Must run first, because the following lines use the labels it creates.
            this.InitializeComponent();
            this.labelChannel.Text = SensoWin.Utilities.StringLoader.getInstance().LoadString("KEY_CHANNEL");
            this.labelACT.Text = SensoWin.Utilities.StringLoader.getInstance().LoadString("KEY_ACT");
            // Both header labels start hidden and stay hidden until HeaderVisible is set to true.
            this.labelChannel.Visible = false;
            this.labelACT.Visible = false;

            blobs[0] = Properties.Resources.YellowBlob;
            // The color of the top-left pixel is treated as background and made transparent across
            // the whole bitmap.
            blobs[0].MakeTransparent(blobs[0].GetPixel(0, 0));
            blobs[1] = Properties.Resources.GreenBlob;
            blobs[1].MakeTransparent(blobs[1].GetPixel(0, 0));
        }

        /// <summary>
        /// Determines whether the header line in the text format is to be displayed before anything else. 
        /// The default is to display the header.
        /// </summary>
        public bool HeaderVisible
        {
            get
            {
                // Reports only labelChannel; the setter keeps both header labels in step.
                return labelChannel.Visible;
            }

            set
            {
                labelChannel.Visible = value;
                labelACT.Visible = value;
            }
        }



        /// <summary>
        /// Update all control elements according all viewing options.
        /// </summary>
        public void updateView()
        {
            //we test for null here to avoid a crash if the control is updated (during resize) while measurement are being taken. 
            //In this case the channel just changed and is momentarily undefined.
            if (m_channel != null && m_channel.viewingOptions != null)
            {
                progressBarValue.Bgnd_Color_1 = m_channel.viewingOptions.statusColor[0];
                progressBarValue.Bgnd_Color_2 = m_channel.viewingOptions.statusColor[1];
                progressBarValue.Bgnd_Color_3 = m_channel.viewingOptions.statusColor[2];
                progressBarValue.Bgnd_Color_4 = m_channel.viewingOptions.statusColor[3];
                progressBarValue.Bgnd_Color_5 = m_channel.viewingOptions.statusColor[4];

                // statusRange is indexed from 0 to 5 here and below, so it needs at least six
                // entries; this is the span from the first to the last boundary.
                double statusRangeWidth = m_channel.viewingOptions.statusRange[m_channel.viewingOptions.statusRange.Length - 1] - m_channel.viewingOptions.statusRange[0];
                double percentRangeWidth = 0.0;
                bool allVisible = true;

                // Builds cumulative band ends in percent. For example, statusRange
                // {0,10,40,70,90,100} gives a span of 100 and ends 10, 40, 70, 90 and 100, which
                // match the designer defaults. allVisible is reset on every pass, so it applies
                // only to the current band.
                for (int i = 0; i < 5; ++i)
                {
                    allVisible = true;
                    if (m_channel.viewingOptions.statusRange[i] < m_channel.viewingOptions.statusRange[i + 1])
                    {
                        percentRangeWidth += (m_channel.viewingOptions.statusRange[i + 1] - m_channel.viewingOptions.statusRange[i]) * 100.0 / statusRangeWidth;
                    }
                    else
                    {
                        // A band whose upper boundary is not above its lower one adds no width,
                        // and the label at its right end is hidden.
                        allVisible = false;
                    }
                    // Step i sets band width i+1 and the visibility of label i+2; labelPercent1 is
                    // never hidden here.
                    switch (i)
                    {
                        case 0:
                            progressBarValue.Bgnd_Color_Width_1 = percentRangeWidth;
                            labelPercent2.Visible = allVisible;
                            break;

                        case 1:
                            progressBarValue.Bgnd_Color_Width_2 = percentRangeWidth;
                            labelPercent3.Visible = allVisible;
                            break;

                        case 2:
                            progressBarValue.Bgnd_Color_Width_3 = percentRangeWidth;
                            labelPercent4.Visible = allVisible;
                            break;

                        case 3:
                            progressBarValue.Bgnd_Color_Width_4 = percentRangeWidth;
                            labelPercent5.Visible = allVisible;
                            break;

                        case 4:
                            progressBarValue.Bgnd_Color_Width_5 = percentRangeWidth;
                            labelPercent6.Visible = allVisible;
                            break;
                    }
                }

                this.panelColor.BackColor = this.m_channel.viewingOptions.color;

                // Each label shows a boundary converted from the channel's unit to the viewing
                // unit.
                this.labelPercent1.Text = ValFormat.StdFormat(UnitConverter.convertValue(m_channel.viewingOptions.statusRange[0],
                    m_channel.Unit, m_viewingOptions.getViewingUnit(m_channel)));
                this.labelPercent2.Text = ValFormat.StdFormat(UnitConverter.convertValue(m_channel.viewingOptions.statusRange[1],
                    m_channel.Unit, m_viewingOptions.getViewingUnit(m_channel)));
                this.labelPercent3.Text = ValFormat.StdFormat(UnitConverter.convertValue(m_channel.viewingOptions.statusRange[2],
                    m_channel.Unit, m_viewingOptions.getViewingUnit(m_channel)));
                this.labelPercent4.Text = ValFormat.StdFormat(UnitConverter.convertValue(m_channel.viewingOptions.statusRange[3],
                    m_channel.Unit, m_viewingOptions.getViewingUnit(m_channel)));
                this.labelPercent5.Text = ValFormat.StdFormat(UnitConverter.convertValue(m_channel.viewingOptions.statusRange[4],
                    m_channel.Unit, m_viewingOptions.getViewingUnit(m_channel)));
                this.labelPercent6.Text = ValFormat.StdFormat(UnitConverter.convertValue(m_channel.viewingOptions.statusRange[5],
                    m_channel.Unit, m_viewingOptions.getViewingUnit(m_channel)));

                //Position the percentage values...
                int top = this.labelPercent2.Location.Y;
                // Positions come from the bar's current location and width, so a resize moves the
                // labels along with the bar.
                int width = this.progressBarValue.Size.Width;
                int xOffs = this.progressBarValue.Location.X;
                int left = xOffs;

                // The first label is aligned to the left edge of the bar.
                this.labelPercent1.Location = new Point(left, top);

                // Centers the label over its band end. With width 393, xOffs 167, a band end of
                // 10% and a label width of 19, this gives 167 + 39.3 - 9 = 197.3, which truncates
                // to 197.
                left = (int)(((double)xOffs + (progressBarValue.Bgnd_Color_Width_1 * (double)width / 100.0)) - this.labelPercent2.Width / 2);
                this.labelPercent2.Location = new Point(left, top);

                left = (int)(((double)xOffs + (progressBarValue.Bgnd_Color_Width_2 * (double)width / 100.0)) - this.labelPercent3.Width / 2);
                this.labelPercent3.Location = new Point(left, top);

                left = (int)(((double)xOffs + (progressBarValue.Bgnd_Color_Width_3 * (double)width / 100.0)) - this.labelPercent4.Width / 2);
                this.labelPercent4.Location = new Point(left, top);

                left = (int)(((double)xOffs + (progressBarValue.Bgnd_Color_Width_4 * (double)width / 100.0)) - this.labelPercent5.Width / 2);
                this.labelPercent5.Location = new Point(left, top);

                // The last label is right-aligned to its boundary instead of centered, so it ends
                // at the bar's right edge when the last width is 100%.
                left = (int)(((double)xOffs + (progressBarValue.Bgnd_Color_Width_5 * (double)width / 100.0)) - this.labelPercent6.Width);
                this.labelPercent6.Location = new Point(left, top);

                this.labelChannelNr.Text = this.m_channel.short_name;
                // Refreshes the bar value and the status image, then asks for a repaint.
                this.updateViewData();
                this.Invalidate();
            }
        }

        /// <summary>
        /// Update all control elements with values from the measurement channel.
        /// </summary>
        public void updateViewData()
        {

            String unit = this.m_viewingOptions.getViewingUnit(this.m_channel);
            // Same span as statusRangeWidth in updateView; it maps values onto the bar.
            double fullScale = m_channel.viewingOptions.statusRange[m_channel.viewingOptions.statusRange.Length - 1]-m_channel.viewingOptions.statusRange[0];

            double peak = 0;
            // With no max values recorded, the peak shown is 0.
            if (m_channel.maxValues.Count>0)
            {
                peak = m_channel.maxValues[m_channel.maxValues.Count - 1];
            }
            // Maps the peak into the range 0..Maximum. With boundaries 0..100, a peak of 25 and a
            // Maximum of 1000, the result is 250; the cast truncates any fraction.
            this.progressBarValue.Value = (int)((peak-m_channel.viewingOptions.statusRange[0])*this.progressBarValue.Maximum/fullScale);
            this.progressBarValue.SecondValue = (int)((peak - m_channel.viewingOptions.statusRange[0]) * this.progressBarValue.Maximum / fullScale);
            // Prints the peak as stored, followed by the viewing unit text.
            this.labelUnitValue.Text = ValFormat.StdFormat(peak) + unit;

            // Below 0.5 the first image is shown; 0.5 and above shows the second.
            if (m_channel.filteredACT < 0.5)
            {
                pictureBoxBlob.Image = blobs[0];
            }
            else
            {
                pictureBoxBlob.Image = blobs[1];
            }
        }

        /// <summary>
        /// Get or set the m_channel assigned to this bar graph control.
        /// </summary>
        public Channel channel
        {
            get
            {
                return m_channel;
            }

            set
            {
                // Only stores the channel and does not redraw; call updateView afterwards.
                m_channel = value;
            }
        }

        /// <summary>
        /// Get or set the common viewing option assigned to this control.
        /// </summary>
        public MeasurementViewingOptions viewingOptions
        {
            get
            {
                return m_viewingOptions;
            }

            set
            {
                // Only stores the options; the labels pick them up on the next updateView.
                m_viewingOptions = value;
            }
        }

        void CtrlChannelBarGraphView_Resize(object sender, EventArgs e)
        {
            // Recomputes the label positions from the new bar width; the bar is anchored left and
            // right, so its width follows the control.
            this.updateView();
        }
    }
}
