/*
 * Shows one measurement channel as a round gauge, with min and max readouts and a unit label, or
 * as a coloured dot for digital inputs. updateView reads the channel's setup: its digital flag,
 * scale limits and up to five coloured status bands. updateViewData then pushes live values into
 * the labels, needle and band slot 5. updateViewData relies on m_digitalCh, so updateView must run
 * after each change of channel before data updates.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SensoWin.Communication;
using SensoWin.DataClasses;
using SensoWin.Utilities;
using AGaugeApp;

namespace SensoWin.ViewClasses
{
    public partial class CtrlChannelGaugeView : UserControl, IChannelView
    {

        /// <summary>
        /// Set only by updateView; it decides which branch updateViewData takes.
        /// </summary>
        private bool m_digitalCh;
        private MeasurementViewingOptions m_viewingOptions;
        private Channel m_channel;
        /// <summary>
        /// Index 0 is the dot shown for a digital value below 0.5, index 1 the dot shown for 0.5
        /// and above.
        /// </summary>
        private Bitmap[] blobs = new Bitmap[2];

        public CtrlChannelGaugeView()
        {
            InitializeComponent();
            blobs[0] = Properties.Resources.YellowBlob;
            // The colour of the top-left pixel is taken as the background and made transparent, so
            // only the dot shows.
            blobs[0].MakeTransparent(blobs[0].GetPixel(0, 0));
            blobs[1] = Properties.Resources.GreenBlob;
            blobs[1].MakeTransparent(blobs[1].GetPixel(0, 0));

        }
        public void updateView()
        {
            // Cleared first so that a null channel leaves the control in analog mode.
            m_digitalCh = false;
            if (m_channel != null)
            {
                m_digitalCh = SMPInputDescription.IsDigital(m_channel.inputType)||SMCInputDescription.IsDigital(m_channel.inputType);

                labelValue.Visible = !m_digitalCh;
                pictureBoxBlob.Visible = m_digitalCh;
                labelUnit.Text = m_viewingOptions.getViewingUnit(m_channel);
                groupBoxChannel.Text = m_channel.inputTypeName + " " + m_channel.short_name + " " + m_channel.Name;
                panelColor.BackColor = m_channel.viewingOptions.color;
                panelColor.Height = m_channel.viewingOptions.width;
                // statusRange holds six boundaries: entries 0 and 5 are the scale ends, and
                // neighbouring pairs bound the five status bands.
                aGauge.MinValue = (float)m_channel.viewingOptions.statusRange[0];
                aGauge.MaxValue = (float)m_channel.viewingOptions.statusRange[5];
                // Half the span gives three major lines. For a range of 0 to 600 the step is 300,
                // with lines at 0, 300 and 600.
                aGauge.ScaleLinesMajorStepValue = (float)((aGauge.MaxValue - aGauge.MinValue) / 2.0);
                byte colorIdx = 0;
                // Bands whose start is not below their end are skipped, and the rest are packed
                // into gauge slots from 0. For boundaries 0, 100, 100, 400, 500, 600, band 1 is
                // empty, so slots 0 to 3 get bands 0, 2, 3 and 4.
                for (byte idx = 0; idx < 5; idx++)
                {
                    if (m_channel.viewingOptions.statusRange[idx] < m_channel.viewingOptions.statusRange[idx + 1])
                    {
                        aGauge.Range_Idx = colorIdx++;
                        aGauge.RangeColor = m_channel.viewingOptions.statusColor[idx];
                        aGauge.RangeStartValue = (float)m_channel.viewingOptions.statusRange[idx];
                        aGauge.RangeEndValue = (float)m_channel.viewingOptions.statusRange[idx + 1];
                        aGauge.RangeEnabled = true;
                    }
                }
                // Slots left over by skipped bands are turned off so that colours from an earlier
                // channel do not remain. Slot 5 is kept for the band set in updateViewData.
                while (colorIdx < 5)
                {
                    aGauge.Range_Idx = colorIdx++;
                    aGauge.RangeEnabled = false;
                }
            }
        }
        public void updateViewData()
        {
            double value;
            float fvalue;
            if (m_channel != null)
            {
                labelUnit.Text = m_viewingOptions.getViewingUnit(m_channel);
                string vUnit = m_viewingOptions.getViewingUnit(m_channel);
                
                if (m_digitalCh)
                {
                    // filteredACT is read as on when it is 0.5 or more.
                    if (m_channel.filteredACT < 0.5)
                    {
                        pictureBoxBlob.Image = blobs[0];
                    }
                    else
                    {
                        pictureBoxBlob.Image = blobs[1];
                    }

                    value = 0;
                    // The newest entry of maxValues is used, or 0 when the list is empty.
                    if (m_channel.maxValues.Count > 0)
                    {
                        value = m_channel.maxValues[m_channel.maxValues.Count - 1];
                    }
                    labelMin.Text = ValFormat.StdFormat0(UnitConverter.convertValue(0.0, m_channel.Unit, vUnit));
                    labelMax.Text = ValFormat.StdFormat0(UnitConverter.convertValue(value, m_channel.Unit, vUnit));
                    aGauge.Range_Idx=5;
                    // Slot 5 marks a band from 0 to that value, with both ends clamped to the
                    // gauge scale.
                    aGauge.RangeStartValue = Math.Min(Math.Max(0.0f, aGauge.MinValue), aGauge.MaxValue);
                    fvalue = Math.Max(Math.Min((float)value, aGauge.MaxValue), aGauge.MinValue);
                    // When the end is not above the start, the end is moved 0.0001 past the start.
                    // For a value of 0 on a 0 to 600 scale, the band runs from 0 to 0.0001.
                    if (fvalue <= aGauge.RangeStartValue)
                        fvalue = (float)(aGauge.RangeStartValue+0.0001);
                    aGauge.RangeEndValue = fvalue;
                }
                else
                {
                    value = m_channel.filteredACT;
                    labelValue.Text = ValFormat.StdFormat0(UnitConverter.convertValue(value, m_channel.Unit, vUnit));
                    // The needle gets the value in the channel's own unit, while the labels show
                    // it converted to the viewing unit.
                    aGauge.Value = (float)value;
                    labelMin.Text = ValFormat.StdFormat0(UnitConverter.convertValue(m_channel.filteredMIN, m_channel.Unit, vUnit));
                    labelMax.Text = ValFormat.StdFormat0(UnitConverter.convertValue(m_channel.filteredMAX, m_channel.Unit, vUnit));
                    aGauge.Range_Idx = 5;
                    // Slot 5 spans the filtered minimum to maximum, clamped to the scale the same
                    // way as in the digital branch.
                    aGauge.RangeStartValue = Math.Min(Math.Max((float)m_channel.filteredMIN, aGauge.MinValue), aGauge.MaxValue);
                    fvalue = Math.Max(Math.Min((float)m_channel.filteredMAX, aGauge.MaxValue), aGauge.MinValue);
                    if (fvalue <= aGauge.RangeStartValue)
                        fvalue = (float)(aGauge.RangeStartValue + 0.0001);
                    aGauge.RangeEndValue = fvalue;
                }
            }
            else
            {
                labelValue.Text = "------";
                labelMin.Text = "---";
                labelMax.Text = "---";
                labelUnit.Text = "----";
            }
        }
        public MeasurementViewingOptions viewingOptions
        {
            get { return m_viewingOptions; }
            set { m_viewingOptions = value; }
        }
        public Channel channel
        {
            get { return m_channel; }
            set { m_channel = value; }
        }

        private void aGauge_ValueInRangeChanged(object sender, AGauge.ValueInRangeChangedEventArgs e)
        {

        }
    }
}
