/*
 * Checks the status bands of a gauge view: empty bands, whose start equals their end, are dropped,
 * and the rest fill the gauge's first range slots in order.
 */
using System.Drawing;
using System.Linq;
using AGaugeApp;
using SensoWin.DataClasses;
using SensoWin.ViewClasses;
using Xunit;

namespace Tests.App
{
    public class GaugeViewTests
    {
        [Fact]
        public void UpdateView_PacksNonEmptyStatusBandsIntoLowRangeSlots()
        {
            Channel channel = new Channel();
            // Each band runs from range[i] to range[i + 1] with colour i. Red 0–0 and blue 100–100
            // are empty, which leaves green 0–100, yellow 100–500 and black 500–600 in slots 0 to
            // 2, with slots 3 and 4 disabled.
            channel.viewingOptions.statusRange = new double[] { 0, 0, 100, 100, 500, 600 };
            channel.viewingOptions.statusColor = new[] { Color.Red, Color.Green, Color.Blue, Color.Yellow, Color.Black };
            CtrlChannelGaugeView view = new CtrlChannelGaugeView { channel = channel, viewingOptions = new MeasurementViewingOptions() };

            view.updateView();

            AGauge gauge = (AGauge)view.Controls.Find("aGauge", true)[0];
            Assert.Equal(new[] { true, true, true, false, false }, gauge.RangesEnabled.Take(5));
            Assert.Equal(new[] { Color.Green, Color.Yellow, Color.Black }, gauge.RangesColor.Take(3));
            Assert.Equal(new float[] { 0, 100, 500 }, gauge.RangesStartValue.Take(3));
            Assert.Equal(new float[] { 100, 500, 600 }, gauge.RangesEndValue.Take(3));
        }
    }
}
