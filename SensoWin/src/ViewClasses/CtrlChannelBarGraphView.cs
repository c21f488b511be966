/*
 * A user control that shows one channel's filtered actual value as a dashed horizontal bar over
 * colored status bands, with the current value text and a second marker from the filtered maximum.
 * updateView turns the channel's status colors and status range boundaries into cumulative band
 * widths and places the boundary labels under them. updateViewData then scales the live values
 * onto the bar's 0..Maximum range. The channel and viewing options must both be assigned before
 * either method runs; the Resize handler runs updateView again so the labels follow the bar's
 * width.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using SensoWin.DataClasses;

namespace SensoWin.ViewClasses
{
    public partial class CtrlChannelBarGraphView : UserControl, IChannelView
    {
        private Channel m_channel;
        private MeasurementViewingOptions m_viewingOptions;

        public CtrlChannelBarGraphView()
        {
            InitializeComponent();
            
            // Both header captions are localized here but stay hidden until the HeaderVisible
            // property is set to true.
            labelChannel.Text = SensoWin.Utilities.StringLoader.getInstance().LoadString("KEY_CHANNEL");
            labelACT.Text = SensoWin.Utilities.StringLoader.getInstance().LoadString("KEY_ACT");

            labelChannel.Visible = false;
            labelACT.Visible = false;
        }

        /// <summary>
        /// The getter reports only labelChannel, since the setter always keeps both header labels
        /// in step.
        /// </summary>
        public bool HeaderVisible
        {
            get
            {
                return labelChannel.Visible;
            }
            set
            {
                labelChannel.Visible = value;
                labelACT.Visible = value;
            }
        }

        public void updateView()
        {

            // Only the channel is checked here, but m_viewingOptions is also used below, so it
            // must already be assigned.
            if (m_channel != null && m_channel.viewingOptions != null)
            {
                // statusColor must hold at least five entries, one for each background band.
                progressBarValue.Bgnd_Color_1 = m_channel.viewingOptions.statusColor[0];
                progressBarValue.Bgnd_Color_2 = m_channel.viewingOptions.statusColor[1];
                progressBarValue.Bgnd_Color_3 = m_channel.viewingOptions.statusColor[2];
                progressBarValue.Bgnd_Color_4 = m_channel.viewingOptions.statusColor[3];
                progressBarValue.Bgnd_Color_5 = m_channel.viewingOptions.statusColor[4];

                // statusRange is read at indexes 0 to 5, so it needs at least six boundaries. The
                // span from first to last becomes 100 percent of the bar.
                double entireRange = m_channel.viewingOptions.statusRange[m_channel.viewingOptions.statusRange.Length - 1] - m_channel.viewingOptions.statusRange[0];

                double scale_pos = 0;
                // scale_pos adds up each band's share of the span, giving the right edge of every
                // band as a percentage. For boundaries {0,100,200,300,400,500} the span is 500,
                // each band adds 20, and the widths become 20, 40, 60, 80 and 100.
                for (int i = 0; i < 5; i++)
                {
                    bool visible = true;
                    // A band whose upper boundary is not above its lower one adds no width, so its
                    // right edge falls on the previous edge. The label for that boundary is hidden
                    // so it does not overlap the previous one.
                    if (m_channel.viewingOptions.statusRange[i] < m_channel.viewingOptions.statusRange[i + 1])
                    {
                        scale_pos = scale_pos + (m_channel.viewingOptions.statusRange[i+1] - m_channel.viewingOptions.statusRange[i]) * 100 / entireRange;
                    }
                    else
                    {
                        visible = false;
                    }
                    switch (i)
                    {
                        case 0:
                            progressBarValue.Bgnd_Color_Width_1 = scale_pos;
                            this.labelPercent2.Visible = visible;
                            break;
                        case 1:
                            progressBarValue.Bgnd_Color_Width_2 = scale_pos;
                            this.labelPercent3.Visible = visible;
                            break;
                        case 2:
                            progressBarValue.Bgnd_Color_Width_3 = scale_pos;
                            this.labelPercent4.Visible = visible;
                            break;
                        case 3:
                            progressBarValue.Bgnd_Color_Width_4 = scale_pos;
                            this.labelPercent5.Visible = visible;
                            break;
                        case 4:
                            progressBarValue.Bgnd_Color_Width_5 = scale_pos;
                            this.labelPercent6.Visible = visible;
                            break;
                    }
                }

                panelColor.BackColor = m_channel.viewingOptions.color;

                // Boundaries are stored in the channel's unit and converted to the viewing unit
                // only for display.
                this.labelPercent1.Text = SensoWin.Utilities.ValFormat.StdFormat(SensoWin.Utilities.UnitConverter.convertValue(m_channel.viewingOptions.statusRange[0], m_channel.Unit, m_viewingOptions.getViewingUnit(m_channel)));
                this.labelPercent2.Text = SensoWin.Utilities.ValFormat.StdFormat(SensoWin.Utilities.UnitConverter.convertValue(m_channel.viewingOptions.statusRange[1], m_channel.Unit, m_viewingOptions.getViewingUnit(m_channel)));
                this.labelPercent3.Text = SensoWin.Utilities.ValFormat.StdFormat(SensoWin.Utilities.UnitConverter.convertValue(m_channel.viewingOptions.statusRange[2], m_channel.Unit, m_viewingOptions.getViewingUnit(m_channel)));
                this.labelPercent4.Text = SensoWin.Utilities.ValFormat.StdFormat(SensoWin.Utilities.UnitConverter.convertValue(m_channel.viewingOptions.statusRange[3], m_channel.Unit, m_viewingOptions.getViewingUnit(m_channel)));
                this.labelPercent5.Text = SensoWin.Utilities.ValFormat.StdFormat(SensoWin.Utilities.UnitConverter.convertValue(m_channel.viewingOptions.statusRange[4], m_channel.Unit, m_viewingOptions.getViewingUnit(m_channel)));
                this.labelPercent6.Text = SensoWin.Utilities.ValFormat.StdFormat(SensoWin.Utilities.UnitConverter.convertValue(m_channel.viewingOptions.statusRange[5], m_channel.Unit, m_viewingOptions.getViewingUnit(m_channel)));
                
                // All labels keep the designer's vertical position and move only horizontally,
                // measured from the bar's left edge.
                int posy = labelPercent2.Location.Y;
                int size = progressBarValue.Size.Width;
                int baseX = progressBarValue.Location.X;
                int posx = baseX;
                this.labelPercent1.Location = new Point(posx, posy);
                // Inner labels are centered on their band edge. For example, with the bar at X
                // 167, width 393 and an edge at 20 percent, the center falls at 167 + 78.6.
                posx = (int)(baseX + (progressBarValue.Bgnd_Color_Width_1 / 100 * size) - labelPercent2.Width/2);
                this.labelPercent2.Location = new Point(posx, posy);
                posx = (int)(baseX + (progressBarValue.Bgnd_Color_Width_2 / 100 * size) - labelPercent3.Width/2);
                this.labelPercent3.Location = new Point(posx, posy);
                posx = (int)(baseX + (progressBarValue.Bgnd_Color_Width_3 / 100 * size) - labelPercent4.Width / 2);
                this.labelPercent4.Location = new Point(posx, posy);
                posx = (int)(baseX + (progressBarValue.Bgnd_Color_Width_4 / 100 * size) - labelPercent5.Width / 2);
                this.labelPercent5.Location = new Point(posx, posy);
                // The last label is shifted by its full width instead of half, so it ends at the
                // bar's right end rather than extending past it.
                posx = (int)(baseX + (progressBarValue.Bgnd_Color_Width_5 / 100 * size) - labelPercent6.Width);
                this.labelPercent6.Location = new Point(posx, posy);

                labelChannelNr.Text = m_channel.short_name;
                labelChannelNr.BringToFront();
                panelColor.BringToFront();
                // Called last, so the bar ends up above the channel number and the color panel in
                // the z-order.
                progressBarValue.BringToFront();

                updateViewData();

                this.Invalidate();
            }
        }


        /// <summary>
        /// This method does not check for null itself, so the channel and viewing options must be
        /// set first. updateView only calls it after its own check.
        /// </summary>
        public void updateViewData()
        {
            string viewingUnit = m_viewingOptions.getViewingUnit(m_channel);
            double entireRange = m_channel.viewingOptions.statusRange[m_channel.viewingOptions.statusRange.Length - 1] - m_channel.viewingOptions.statusRange[0];

            double act = m_channel.filteredACT;

            // The actual value is mapped onto 0..Maximum in the channel's own unit, before any
            // unit conversion. With the range 0..500, a value of 250 and a Maximum of 1000, the
            // bar value is 500.
            this.progressBarValue.Value = (int)((act - m_channel.viewingOptions.statusRange[0]) * progressBarValue.Maximum / entireRange);

            act = SensoWin.Utilities.UnitConverter.convertValue(act, m_channel.Unit, viewingUnit);

            this.labelUnitValue.Text = SensoWin.Utilities.ValFormat.StdFormat(act) + viewingUnit;
            double max = m_channel.filteredMAX;
            // The filtered maximum uses the same mapping and sets the bar's second marker.
            this.progressBarValue.SecondValue = (int)((max - m_channel.viewingOptions.statusRange[0]) * progressBarValue.Maximum / entireRange);

        }

        /// <summary>
        /// Assigning a new channel does not redraw the control, so updateView has to be called
        /// afterwards.
        /// </summary>
        public Channel channel
        {
            get { return m_channel; }
            set { m_channel = value; }
        }

        public MeasurementViewingOptions viewingOptions
        {
            get { return m_viewingOptions; }
            set { m_viewingOptions = value; }
        }

        /// <summary>
        /// The bar is anchored left and right, so resizing changes its width; the band label
        /// positions must be recomputed from that new width.
        /// </summary>
        private void CtrlChannelBarGraphView_Resize(object sender, EventArgs e)
        {
            updateView();
        }

    }
}
