/*
 * Tests for the SensoWin views that run on real WinForms controls. The helpers build ramp
 * channels, walk the control tree and wrap one measurement in an MDIChild. Each test then switches
 * the view with changeView, or refreshes it with updateView after changing viewing options. It
 * checks the resulting tiles, graph curves, legend cells, cursor analysis, drawn pixels or dialog
 * output. Tests that need the value, gauge or bar view set OnlineMode first, because offline the
 * child stays on the graph view.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SensoWin;
using SensoWin.DataClasses;
using SensoWin.Utilities;
using SensoWin.ViewClasses;
using Xunit;
using ZedGraph;

namespace Tests.App
{
    public class ViewTests
    {
        /// <summary>
        /// A ramp channel: value i at i * 0.1 s, status bands 0..100.
        /// </summary>
        private static Channel Ramp(string name, int count)
        {
            // Act, min and max all get the same value i, so every series is one identical ramp.
            // With interval 100, sample 20 sits at 2.0 s, which the cursor test relies on.
            Channel ch = new Channel();
            ch.short_name = name;
            ch.Name = name;
            ch.Unit = "bar";
            ch.interval = 100;
            ch.Factor = 1;
            for (int i = 0; i < count; i++)
            {
                ch.actValues.Add(i);
                ch.minValues.Add(i);
                ch.maxValues.Add(i);
            }
            ch.viewingOptions.setDefaultStatusRange(0, 100);
            return ch;
        }

        private static IEnumerable<Control> All(Control c)
        {
            // Depth-first: each child is followed by all of its descendants. The control passed in
            // is not itself yielded, so callers see only what it contains.
            return c.Controls.Cast<Control>().SelectMany(d => new[] { d }.Concat(All(d)));
        }

        private static MDIChild Child(Measurement m)
        {
            // A list holding just this one measurement, so every view built by the child shows
            // only its channels.
            MeasurementList list = new MeasurementList();
            list.measurements.Add(m);
            MDIChild child = new MDIChild();
            child.measurementList = list;
            return child;
        }

        [Fact]
        public void ViewSwitchBuildsTheChosenViewWithOneTilePerVisibleChannel()
        {
            Measurement m = new Measurement();
            m.name = "M";
            m.channels.Add(Ramp("A1", 50));
            m.channels.Add(Ramp("A2", 50));
            // A3 is hidden before the child exists, so every view built below should skip it. Two
            // visible channels means two tiles or curves are expected.
            Channel hidden = Ramp("A3", 50);
            hidden.viewingOptions.visible = false;
            m.channels.Add(hidden);
            using (MDIChild child = Child(m))
            {
                // value, gauge and bar views are kept only online; offline falls back to the graph
                child.changeView(MDIChild.ViewType.eValue);
                Assert.Equal(MDIChild.ViewType.eGraph, child.GetCurrentViewType());
                // The fallback graph draws one curve per visible channel, so the hidden A3 gives
                // no curve.
                Assert.Equal(2, child.graph.Graph.GraphPane.CurveList.Count);

                child.OnlineMode = MDIChild.OnlineModeType.eOnlineMeasure;
                child.changeView(MDIChild.ViewType.eValue);
                // The tiles sit inside the first control of the view control, so counting its
                // direct children counts one tile per visible channel.
                Assert.Equal(2, All(child).OfType<CtrlValueView>().Single().Controls[0].Controls.OfType<CtrlChannelValueView>().Count());
                child.changeView(MDIChild.ViewType.eGauge);
                Assert.Equal(2, All(child).OfType<CtrlGaugeView>().Single().Controls[0].Controls.OfType<CtrlChannelGaugeView>().Count());
                child.changeView(MDIChild.ViewType.eBarGraph);
                Assert.Equal(2, All(child).OfType<CtrlBarGraphView>().Single().Controls[0].Controls.OfType<CtrlChannelBarGraphView>().Count());
                // The value view built earlier is gone from the tree, so switching views replaces
                // the previous view instead of stacking a new one on top.
                Assert.Empty(All(child).OfType<CtrlValueView>());
                Assert.Equal(MDIChild.ViewType.eBarGraph, child.GetCurrentViewType());
            }
        }

        [Fact]
        public void HidingTwoNeighbouringChannelsDropsAndDisposesBothTiles()
        {
            Measurement m = new Measurement();
            m.channels.Add(Ramp("A1", 50));
            m.channels.Add(Ramp("A2", 50));
            m.channels.Add(Ramp("A3", 50));
            // the per-channel tiles of the value, gauge and bar views
            System.Func<Control, bool> tile = c => c.GetType().Name.StartsWith("CtrlChannel") && c.GetType().Name.EndsWith("View");
            using (MDIChild child = Child(m))
            {
                child.OnlineMode = MDIChild.OnlineModeType.eOnlineMeasure;
                foreach (MDIChild.ViewType view in new[] { MDIChild.ViewType.eValue, MDIChild.ViewType.eGauge, MDIChild.ViewType.eBarGraph })
                {
                    // Earlier passes leave A1 and A2 hidden, so each pass makes them visible again
                    // before building its view.
                    m.channels[0].viewingOptions.visible = m.channels[1].viewingOptions.visible = true;
                    child.changeView(view);
                    // The tiles are captured before the channels are hidden, so the dropped ones
                    // can still be checked for IsDisposed afterwards.
                    List<Control> tiles = All(child).Where(tile).ToList();
                    m.channels[0].viewingOptions.visible = m.channels[1].viewingOptions.visible = false;
                    child.updateView();
                    Assert.Equal(2, tiles.Count(t => t.IsDisposed));
                    // The one tile left, for A3, is the same instance as before. updateView keeps
                    // the tiles of still-visible channels and only removes and disposes the
                    // others.
                    Assert.Same(tiles.Single(t => !t.IsDisposed), All(child).Single(tile));
                }
            }
        }

        [Fact]
        public void LegendCheckBoxHidesTheChannel()
        {
            Measurement m = new Measurement();
            m.channels.Add(Ramp("A1", 50));
            m.channels.Add(Ramp("A2", 50));
            using (MDIChild child = Child(m))
            {
                // The legend grid exists only after this first update.
                child.updateView();
                SourceGrid.Grid grid = All(child).OfType<SourceGrid.Grid>().First(g => g.Parent is CtrlLegend);
                // row 3 holds A1 in columns 0..5, its visible box in column 5
                SourceGrid.Cells.ICell cell = grid[3, 5];
                // The cell controller's click handler is called directly, so no real mouse event
                // is needed to toggle the box.
                cell.Controller.OnClick(new SourceGrid.CellContext(new SourceGrid.Position(3, 5), cell), System.EventArgs.Empty);
                Assert.False(m.channels[0].viewingOptions.visible);
                // After A1 is hidden, the graph redraws with A2 as its only curve.
                Assert.Equal("A2", child.graph.Graph.GraphPane.CurveList.Single().Label.Text);
            }
        }

        [Fact]
        public void DetailLegendShowsTheNameOfANonSmcMeasurement()
        {
            Measurement m = new Measurement();
            m.name = "M";
            // SMP is not SMC, which is the case in which the detail legend is expected to show the
            // measurement name.
            m.SMType = Measurement.ServiceMasterType.SMP;
            m.channels.Add(Ramp("A1", 10));
            MeasurementList list = new MeasurementList();
            list.measurements.Add(m);
            using (DlgLegendView dlg = new DlgLegendView())
            {
                dlg.measurementList = list;
                dlg.Show();
                SourceGrid.Grid grid = All(dlg).OfType<SourceGrid.Grid>().Single();
                Assert.Equal("M", grid[0, 1].Value);
            }
        }

        [Fact]
        public void CursorsSnapToTheCurveAndFeedTheAnalysis()
        {
            Channel ch = Ramp("A1", 100);
            List<Channel> chs = new List<Channel> { ch };
            MeasurementViewingOptions vo = new MeasurementViewingOptions();
            Analyse an = new Analyse();
            an.channels = chs;
            an.viewingOptions = vo;
            CtrlGraph graph = new CtrlGraph();
            graph.channels = chs;
            graph.viewingOptions = vo;
            graph.analyseObj = an;
            // A is placed at 2.04 s, between samples 20 (2.0 s) and 21 (2.1 s). B at 5.0 s falls
            // exactly on sample 50.
            an.APos = new PointD(2.04, 0);
            an.BPos = new PointD(5.0, 0);
            // The graph update snaps each cursor to the curve: A moves to 2.0 s with Y = 20, and B
            // keeps Y = 50.
            graph.updateView();

            string unit, time;
            Assert.Equal(2.0, an.APos.X, 6);
            Assert.Equal(20, an.APos.Y, 6);
            Assert.Equal(50, an.BPos.Y, 6);
            // B minus A is 50 − 20 = 30, and the larger of the two is 50. The median 35 is the
            // middle of the 31 ramp values from 20 to 50.
            Assert.Equal(30, an.getFncValue(Analyse.Type.eCursorBMinusA, out unit, out time, "bar", false, false), 6);
            Assert.Equal(50, an.getFncValue(Analyse.Type.eCursorMaxAB, out unit, out time, "bar", false, false), 6);
            Assert.Equal(35, an.getFncValue(Analyse.Type.eCursorMedian, out unit, out time, "bar", false, false), 6);
            // the frequency is in hertz, the pulse count has no unit
            an.getFncValue(Analyse.Type.eCursorFrq, out unit, out time, "bar", false, false);
            Assert.NotEqual("", unit);
            an.getFncValue(Analyse.Type.eCursorPulse, out unit, out time, "bar", false, false);
            Assert.Equal("", unit);
        }

        [Fact]
        public void BarShowsTheStatusColourUpToTheValue()
        {
            Channel ch = Ramp("A1", 51); // filtered ACT 48.5 (last four samples)
            // Five colours are spread over the status range 0..100 that Ramp sets.
            ch.viewingOptions.statusColor = new[] { Color.Lime, Color.Lime, Color.Yellow, Color.Red, Color.Red };
            CtrlChannelBarGraphView view = new CtrlChannelBarGraphView();
            view.channel = ch;
            view.viewingOptions = new MeasurementViewingOptions();
            view.updateView();
            SensoWin.ViewClasses.ExtendedControls.ProgressBar bar = view.Controls.OfType<SensoWin.ViewClasses.ExtendedControls.ProgressBar>().Single();
            using (Bitmap bmp = new Bitmap(bar.Width, bar.Height))
            {
                bar.DrawToBitmap(bmp, new Rectangle(0, 0, bar.Width, bar.Height));
                int y = bar.Height / 2;
                // first dash lit in band 1, a dash at 90 % unlit (dimmed red over black)
                Assert.Equal(Color.Lime.ToArgb(), bmp.GetPixel(bar.BarOffset + 2, y).ToArgb());
                // 90 % of the bar width lies beyond the value 48.5, so that dash is drawn dimmed.
                // Its red part is greater than 0 but below full brightness.
                Color unlit = bmp.GetPixel((int)(bar.Width * 0.9), y);
                Assert.True(unlit.R < 128 && unlit.R > 0);
            }
        }

        [Fact]
        public void AnalyseFunctionDialogWritesTheChosenFunctions()
        {
            MeasurementViewingOptions vo = new MeasurementViewingOptions();
            using (DlgAnalyseFunctions dlg = new DlgAnalyseFunctions())
            {
                dlg.viewingOptions = vo;
                dlg.Show();
                CheckedListBox list = dlg.Controls.OfType<CheckedListBox>().Single();
                // Cursor A is checked by default. The list index equals the Analyse.Type value,
                // which the assertions at the end also use.
                Assert.True(list.GetItemChecked((int)Analyse.Type.eCursorA));
                list.SetItemChecked((int)Analyse.Type.eCursorA, false);
                list.SetItemChecked((int)Analyse.Type.eCursorRMS, true);
                // Clicking OK writes the checked states into the viewing options. They are read
                // after the dialog has been disposed.
                dlg.Controls.OfType<Button>().Single(b => b.DialogResult == DialogResult.OK).PerformClick();
            }
            Assert.False(vo.analyseFncVisible[(int)Analyse.Type.eCursorA]);
            Assert.True(vo.analyseFncVisible[(int)Analyse.Type.eCursorRMS]);
        }
    }
}
