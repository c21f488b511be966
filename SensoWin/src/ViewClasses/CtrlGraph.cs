using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SensoWin.DataClasses;
using SensoWin.Utilities;
using ZedGraph;
using LineItem = SensoWin.DataClasses.LineItem;

namespace SensoWin.ViewClasses
{
    /// <summary>
    /// Graph and scope view: one curve per visible channel on the Y axis of its YAxisProperties,
    /// the X axis by time (XAxisProperties) or by a base channel (XY view), the cursors A and B
    /// that feed the Analyse object, and the text and line items of the viewing options.
    /// Without the mouse view (BasicSettings.mouseViewActive) a left drag moves the nearer
    /// cursor, with it a left drag pans; the wheel always zooms.
    /// </summary>
    public class CtrlGraph : UserControl
    {
        /// <summary>
        /// Upper bound of drawn points per curve; FilteredDynamicPointList thins the visible range
        /// down to it and keeps the peaks.
        /// </summary>
        private const int MaxCurvePoints = 2000;

        private ZedGraphControl zedGraph = new ZedGraphControl();
        private List<Channel> m_channels;
        private MeasurementViewingOptions m_viewingOptions;
        private Analyse m_analyseObj;
        private MDIChild m_mdiChild;
        private string m_title = "";
        private bool m_asScope;
        private Channel m_xChannel;
        /// <summary>
        /// Cursor being dragged: 'A', 'B' or 0 for none.
        /// </summary>
        private char m_dragCursor;
        private bool m_insertLine;
        private LineItem m_newLine;
        private Point m_menuPoint;

        public CtrlGraph()
        {
            zedGraph.Dock = DockStyle.Fill;
            zedGraph.GraphPane.Legend.IsVisible = false;
            // ZedGraph draws its zoom rectangle through gdi32, which Mono lacks: a left drag pans
            // the mouse view and the wheel zooms
            zedGraph.ZoomButtons = MouseButtons.None;
            zedGraph.PanModifierKeys = Keys.None;
            zedGraph.MouseDownEvent += zedGraph_MouseDownEvent;
            zedGraph.MouseMoveEvent += zedGraph_MouseMoveEvent;
            zedGraph.MouseUpEvent += zedGraph_MouseUpEvent;
            zedGraph.DoubleClickEvent += zedGraph_DoubleClickEvent;
            zedGraph.ZoomEvent += zedGraph_ZoomEvent;
            zedGraph.ContextMenuBuilder += zedGraph_ContextMenuBuilder;
            zedGraph.GraphPane.XAxis.ScaleFormatEvent += XAxis_ScaleFormatEvent;
            Controls.Add(zedGraph);
        }

        #region Properties

        public List<Channel> channels
        {
            get { return m_channels; }
            set { m_channels = value; }
        }

        public MeasurementViewingOptions viewingOptions
        {
            get { return m_viewingOptions; }
            set { m_viewingOptions = value; }
        }

        public Analyse analyseObj
        {
            get { return m_analyseObj; }
            set { m_analyseObj = value; }
        }

        public MDIChild mdiChild
        {
            get { return m_mdiChild; }
            set { m_mdiChild = value; }
        }

        public string title
        {
            set { m_title = value; }
        }

        /// <summary>
        /// The scope view shows the same graph; MDIChild adds the channels of the scope file.
        /// </summary>
        public bool AsScope
        {
            get { return m_asScope; }
            set { m_asScope = value; }
        }

        public ZedGraphControl Graph
        {
            get { return zedGraph; }
        }

        #endregion

        /// <summary>
        /// Rebuilds axes, curves, cursors and items from channels and viewingOptions. A zoomed
        /// graph keeps its scales.
        /// </summary>
        public void updateView()
        {
            if (m_channels == null || m_viewingOptions == null)
                return;
            GraphPane pane = zedGraph.GraphPane;
            StringLoader sl = StringLoader.getInstance();
            XAxisProperties xp = m_viewingOptions.xAxisProperties;
            List<YAxisProperties> yps = m_viewingOptions.yAxisProperties;
            bool zoomed = !pane.ZoomStack.IsEmpty;

            pane.Title.Text = m_title;
            pane.Title.IsVisible = m_viewingOptions.titleVisible;
            pane.CurveList.Clear();

            while (pane.YAxisList.Count > Math.Max(1, yps.Count))
                pane.YAxisList.RemoveAt(pane.YAxisList.Count - 1);
            while (pane.YAxisList.Count < yps.Count)
                pane.AddYAxis("");
            for (int i = 0; i < pane.YAxisList.Count; i++)
            {
                YAxis ax = pane.YAxisList[i];
                YAxisProperties yp = i < yps.Count ? yps[i] : new YAxisProperties();
                ax.Title.Text = i < yps.Count ? yp.unit : "";
                ax.MajorGrid.IsVisible = yp.grid;
                ax.MajorGrid.PenWidth = m_viewingOptions.gridWidth;
                if (!zoomed)
                {
                    ax.Scale.MinAuto = ax.Scale.MaxAuto = yp.autoSkal;
                    ax.Scale.MajorStepAuto = yp.autoSkal || yp.split <= 0;
                    if (!yp.autoSkal)
                    {
                        ax.Scale.Min = yp.from;
                        ax.Scale.Max = yp.to;
                        ax.Scale.MajorStep = yp.split;
                    }
                }
            }

            // XY view: the first channel named in xBaseChannels gives the X values
            m_xChannel = null;
            foreach (Channel ch in m_channels)
            {
                ch.onXAxis = xp.baseMode == XAxisProperties.BaseMode.eChannel && Array.IndexOf(xp.xBaseChannels, ch.short_name) >= 0;
                if (ch.onXAxis && m_xChannel == null)
                    m_xChannel = ch;
            }
            double f = timeFactor(xp);
            if (m_xChannel != null)
                pane.XAxis.Title.Text = m_xChannel.short_name + " [" + m_viewingOptions.getViewingUnit(m_xChannel) + "]";
            else
                pane.XAxis.Title.Text = sl.LoadString("KEY_TIME") + " [" + sl.LoadString(f == 1 ? "KEY_UNIT_TIME_S" : f == 60 ? "KEY_UNIT_TIME_M" : "KEY_UNIT_TIME_H") + "]";

            double lastX = 0;
            foreach (Channel ch in m_channels)
            {
                if (!ch.viewingOptions.visible || ch.onXAxis)
                    continue;
                string vUnit = m_viewingOptions.getViewingUnit(ch);
                int axis = (ch.viewingOptions.yAxis >= 0 && ch.viewingOptions.yAxis < pane.YAxisList.Count) ? ch.viewingOptions.yAxis : 0;
                if (ch.viewingOptions.viwingType == ChannelViewingOptions.ViewingType.MIN_MAX)
                {
                    lastX = Math.Max(lastX, addCurve(ch, ch.minValues, vUnit, axis));
                    addCurve(ch, ch.maxValues, vUnit, axis);
                }
                else
                {
                    lastX = Math.Max(lastX, addCurve(ch, null, vUnit, axis));
                }
            }

            if (!zoomed)
            {
                Scale xs = pane.XAxis.Scale;
                bool window = m_xChannel == null && xp.mode == XAxisProperties.Mode.eWindow;
                bool fixedRange = m_xChannel == null && !xp.autoSkal;
                xs.MinAuto = xs.MaxAuto = !(window || fixedRange);
                xs.MajorStepAuto = !fixedRange || xp.split <= 0;
                if (window)
                {
                    // the running window ends at the newest value
                    xs.Max = Math.Max(lastX, xp.wnd * f);
                    xs.Min = xs.Max - xp.wnd * f;
                }
                else if (fixedRange)
                {
                    xs.Min = xp.from * f;
                    xs.Max = xp.to * f;
                }
                if (!xs.MajorStepAuto)
                    xs.MajorStep = xp.split * f;
            }
            pane.AxisChange();
            applyBounds();

            if (m_analyseObj != null && m_analyseObj.APos.X == m_analyseObj.BPos.X)
            {
                // initial cursors at a quarter and three quarters of the X range
                Scale xs = pane.XAxis.Scale;
                m_analyseObj.APos = new PointD(xs.Min + (xs.Max - xs.Min) / 4, 0);
                m_analyseObj.BPos = new PointD(xs.Min + (xs.Max - xs.Min) * 3 / 4, 0);
            }
            if (m_analyseObj != null && m_analyseObj.channels != null && m_analyseObj.channels.Count > 0)
            {
                m_analyseObj.APos = snap(m_analyseObj.APos.X, m_analyseObj.APos.Y);
                m_analyseObj.BPos = snap(m_analyseObj.BPos.X, m_analyseObj.BPos.Y);
            }
            buildObjects();
            zedGraph.Invalidate();
        }

        /// <summary>
        /// New data arrived: the curves are rebuilt with the current settings.
        /// </summary>
        public void updateViewData()
        {
            updateView();
        }

        public void DeleteText(TextItem textItem)
        {
            m_viewingOptions.textItems.Remove(textItem);
        }

        #region curves and objects

        private static double timeFactor(XAxisProperties xp)
        {
            return xp.unit == XAxisProperties.TimeUnit.eUnitH ? 3600 : xp.unit == XAxisProperties.TimeUnit.eUnitM ? 60 : 1;
        }

        /// <summary>
        /// Adds the curve of one channel; values == null takes the viewed values (GetValueAt),
        /// otherwise the given list. X is the time in seconds, or the base channel's value at
        /// that time in the XY view. Returns the last X.
        /// </summary>
        private double addCurve(Channel ch, List<double> values, string vUnit, int axis)
        {
            FilteredDynamicPointList pl = new FilteredDynamicPointList();
            double dt = ch.interval / 1000.0;
            double t0 = ch.viewingOptions.timeOffset.TotalSeconds;
            double x = 0;
            string xUnit = m_xChannel == null ? null : m_viewingOptions.getViewingUnit(m_xChannel);
            for (int i = 0; values == null || i < values.Count; i++)
            {
                double t = t0 + i * dt;
                double y = values == null ? ch.GetValueAt(t, vUnit) : UnitConverter.convertValue(values[i] + ch.viewingOptions.yOffset, ch.Unit, vUnit);
                if (y == double.MinValue)
                    break;
                x = m_xChannel == null ? t : m_xChannel.GetValueAt(t, xUnit);
                if (x == double.MinValue)
                    break;
                pl.Add(x, y);
            }
            bool connected = m_viewingOptions.pointsConnected;
            ZedGraph.LineItem curve = zedGraph.GraphPane.AddCurve(ch.short_name, pl, ch.viewingOptions.color, connected ? SymbolType.None : SymbolType.Circle);
            curve.Line.IsVisible = connected;
            curve.Line.Width = ch.viewingOptions.width;
            curve.Symbol.Size = 3;
            curve.Symbol.Fill = new Fill(ch.viewingOptions.color);
            curve.YAxisIndex = axis;
            curve.Tag = ch;
            return x;
        }

        /// <summary>
        /// Thins the time curves to the visible X range.
        /// </summary>
        private void applyBounds()
        {
            if (m_xChannel != null)
                return;
            Scale xs = zedGraph.GraphPane.XAxis.Scale;
            foreach (CurveItem c in zedGraph.GraphPane.CurveList)
            {
                FilteredDynamicPointList pl = c.Points as FilteredDynamicPointList;
                if (pl != null && pl.RawCount >= 2)
                    pl.SetBounds(xs.Min, xs.Max, MaxCurvePoints);
            }
        }

        private Channel cursorChannel()
        {
            if (m_analyseObj == null || m_analyseObj.channels == null || m_analyseObj.channels.Count == 0)
                return null;
            return m_analyseObj.channels[m_analyseObj.cursorChannel];
        }

        /// <summary>
        /// A cursor on a time axis sits on the nearest sample of the cursor channel and takes its
        /// value in the viewing unit; in the XY view it stays where it was put.
        /// </summary>
        private PointD snap(double x, double y)
        {
            Channel ch = cursorChannel();
            if (ch == null || m_xChannel != null)
                return new PointD(x, y);
            x = ch.GetNearestX(x);
            // with a free Y direction the cursor keeps its own height, otherwise it follows the curve
            return new PointD(x, BasicSettings.getInstance().cursorYDirFree ? y : ch.GetValueAt(x, m_viewingOptions.getViewingUnit(ch)));
        }

        /// <summary>
        /// Chart fraction (0 at the top) of a value on the given Y axis.
        /// </summary>
        private double yFraction(Channel ch, double y)
        {
            GraphPane pane = zedGraph.GraphPane;
            int axis = (ch.viewingOptions.yAxis >= 0 && ch.viewingOptions.yAxis < pane.YAxisList.Count) ? ch.viewingOptions.yAxis : 0;
            Scale s = pane.YAxisList[axis].Scale;
            // values off the scale (or missing, double.MinValue) are held at the chart edge
            return Math.Min(1, Math.Max(0, (s.Max - y) / (s.Max - s.Min)));
        }

        private PointF chartFraction(Point p)
        {
            RectangleF r = zedGraph.GraphPane.Chart.Rect;
            return new PointF((p.X - r.Left) / r.Width, (p.Y - r.Top) / r.Height);
        }

        /// <summary>
        /// Rebuilds the line items, text items and cursors as graph objects.
        /// </summary>
        private void buildObjects()
        {
            GraphPane pane = zedGraph.GraphPane;
            pane.GraphObjList.Clear();
            foreach (LineItem li in m_viewingOptions.lineItems)
            {
                LineObj lo = new LineObj(li.color, li.startPoint.X, li.startPoint.Y, li.endPoint.X, li.endPoint.Y);
                lo.Location.CoordinateFrame = CoordType.ChartFraction;
                lo.Line.Width = li.width;
                lo.Tag = li;
                pane.GraphObjList.Add(lo);
            }
            foreach (TextItem ti in m_viewingOptions.textItems)
            {
                addText(ti);
            }
            BasicSettings bs = BasicSettings.getInstance();
            Channel ch = cursorChannel();
            if (!bs.cursorVisible || ch == null)
                return;
            foreach (char name in new char[] { 'A', 'B' })
            {
                PointD p = name == 'A' ? m_analyseObj.APos : m_analyseObj.BPos;
                LineObj v = new LineObj(bs.cursorColor, p.X, 0, p.X, 1);
                v.Location.CoordinateFrame = CoordType.XScaleYChartFraction;
                v.Line.Width = bs.cursorWidth;
                pane.GraphObjList.Add(v);
                TextObj label = new TextObj(name.ToString(), p.X, 0, CoordType.XScaleYChartFraction, AlignH.Center, AlignV.Bottom);
                label.FontSpec.Border.IsVisible = false;
                label.FontSpec.FontColor = bs.cursorColor;
                pane.GraphObjList.Add(label);
                // the cross marks the value: across the chart when big, a short tick otherwise
                double yf = yFraction(ch, p.Y);
                double xf = (p.X - pane.XAxis.Scale.Min) / (pane.XAxis.Scale.Max - pane.XAxis.Scale.Min);
                LineObj h = bs.cursorBigCross ? new LineObj(bs.cursorColor, 0, yf, 1, yf) : new LineObj(bs.cursorColor, xf - 0.02, yf, xf + 0.02, yf);
                h.Location.CoordinateFrame = CoordType.ChartFraction;
                h.Line.Width = bs.cursorWidth;
                pane.GraphObjList.Add(h);
            }
        }

        /// <summary>
        /// A free text sits at startPoint (chart fraction). A channel text sits on the first of its
        /// channels at assignedPoint; reference line texts draw a vertical line at assignedPoint
        /// (and assignedPoint2 for two lines). The shown parts follow the TextItem flags; the
        /// analysis of a single line combines the first two channels, that of two lines runs
        /// between them on the first channel.
        /// </summary>
        private void addText(TextItem ti)
        {
            GraphPane pane = zedGraph.GraphPane;
            List<Channel> chs = ti.channel.Split(',').Select(n => m_channels.FirstOrDefault(c => c.short_name == n.Trim())).Where(c => c != null).ToList();
            string text = ti.text ?? "";
            TextObj to;
            if (ti.Anchor == TextItem.AnchorType.eFree || chs.Count == 0)
            {
                to = new TextObj(text, ti.startPoint.X, ti.startPoint.Y, CoordType.ChartFraction, AlignH.Left, AlignV.Top);
            }
            else
            {
                bool twice = ti.Anchor == TextItem.AnchorType.eTwiceRefLine;
                foreach (double x in ti.Anchor == TextItem.AnchorType.eChannel ? new double[0] : twice ? new double[] { ti.assignedPoint, ti.assignedPoint2 } : new double[] { ti.assignedPoint })
                {
                    LineObj refLine = new LineObj(ti.color, x, 0, x, 1);
                    refLine.Location.CoordinateFrame = CoordType.XScaleYChartFraction;
                    refLine.Line.Style = System.Drawing.Drawing2D.DashStyle.Dash;
                    refLine.Tag = ti;
                    pane.GraphObjList.Add(refLine);
                }
                if (ti.showTime)
                    text += "\n" + ValFormat.StdTimeFormat(Math.Max(0, ti.assignedPoint) * 1000.0);
                if (ti.showTimeDiff && twice)
                    text += "\n" + ValFormat.StdFormat(ti.assignedPoint2 - ti.assignedPoint) + " " + StringLoader.getInstance().LoadString("KEY_UNIT_TIME_S");
                if (ti.showMeasureData)
                {
                    foreach (Channel c in chs)
                        text += "\n" + c.short_name + ": " + ValFormat.StdFormat(c.GetValueAt(ti.assignedPoint, m_viewingOptions.getViewingUnit(c))) + " " + m_viewingOptions.getViewingUnit(c);
                }
                if (ti.showAnalyse && ti.analyseType != Analyse.Type.eMaxFuncCount)
                {
                    Channel c1 = chs[0];
                    Channel c2 = chs.Count > 1 && !twice ? chs[1] : c1;
                    string vUnit = m_viewingOptions.getViewingUnit(c1);
                    Analyse an = new Analyse();
                    an.channels = m_channels;
                    an.viewingOptions = m_viewingOptions;
                    an.cursorChannel = m_channels.IndexOf(c1);
                    double xB = twice ? ti.assignedPoint2 : ti.assignedPoint;
                    an.APos = new PointD(ti.assignedPoint, c1.GetValueAt(ti.assignedPoint, vUnit));
                    an.BPos = new PointD(xB, c2.GetValueAt(xB, m_viewingOptions.getViewingUnit(c2)));
                    string unit, time;
                    double val = an.getFncValue(ti.analyseType, out unit, out time, vUnit, false, false);
                    text += "\n" + Analyse.getFncName(ti.analyseType) + ": " + ValFormat.StdFormat(val) + " " + unit;
                }
                if (ti.Anchor == TextItem.AnchorType.eChannel)
                    to = new TextObj(text, ti.assignedPoint, yFraction(chs[0], chs[0].GetValueAt(ti.assignedPoint, m_viewingOptions.getViewingUnit(chs[0]))), CoordType.XScaleYChartFraction, AlignH.Left, AlignV.Bottom);
                else
                    to = new TextObj(text, ti.assignedPoint, ti.startPoint.Y, CoordType.XScaleYChartFraction, AlignH.Left, AlignV.Top);
            }
            to.FontSpec = new FontSpec(ti.font.FontFamily.Name, ti.font.Size, ti.color, ti.font.Bold, ti.font.Italic, ti.font.Underline);
            to.FontSpec.Fill.IsVisible = !ti.transparent;
            to.FontSpec.Border.IsVisible = false;
            to.Tag = ti;
            pane.GraphObjList.Add(to);
        }

        /// <summary>
        /// Opens the text dialog; a new item is added to the viewing options on OK.
        /// </summary>
        private void editText(TextItem ti, bool existing)
        {
            DlgTextPropertiesEx dlg = new DlgTextPropertiesEx(existing, this);
            dlg.textItem = ti;
            dlg.channels = m_channels.Select(c => c.short_name + " [" + m_viewingOptions.getViewingUnit(c) + "]").ToList();
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                if (!existing)
                    m_viewingOptions.textItems.Add(ti);
                updateView();
            }
        }

        /// <summary>
        /// Opens the smoothing dialog on a channel; on OK the smoothed copy takes the channel's
        /// place in its measurement.
        /// </summary>
        private void smoothChannel(Channel ch)
        {
            DlgFilterBasicFunction dlg = new DlgFilterBasicFunction();
            dlg.channel = ch;
            dlg.graph = this;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                foreach (Measurement m in m_mdiChild.measurementList.measurements)
                {
                    int i = m.channels.IndexOf(ch);
                    if (i >= 0)
                        m.channels[i] = dlg.channel;
                }
                m_mdiChild.updateView();
            }
        }

        #endregion

        #region events

        private bool zedGraph_MouseDownEvent(ZedGraphControl sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left || m_viewingOptions == null)
                return false;
            if (m_insertLine)
            {
                PointF p = chartFraction(e.Location);
                m_newLine = new LineItem();
                m_newLine.startPoint = p;
                m_newLine.endPoint = p;
                m_viewingOptions.lineItems.Add(m_newLine);
                m_insertLine = false;
                return true;
            }
            if (BasicSettings.getInstance().mouseViewActive || !BasicSettings.getInstance().cursorVisible || cursorChannel() == null)
                return false;
            GraphPane pane = sender.GraphPane;
            CurveItem curve;
            int index;
            // a click on another curve makes its channel the cursor channel
            if (pane.FindNearestPoint(e.Location, out curve, out index))
            {
                int chIndex = m_analyseObj.channels.IndexOf(curve.Tag as Channel);
                if (chIndex >= 0 && chIndex != m_analyseObj.cursorChannel)
                {
                    m_analyseObj.cursorChannel = chIndex;
                    if (m_mdiChild != null)
                        m_mdiChild.ctrlChannelUptateView();
                }
            }
            double x = pane.XAxis.Scale.ReverseTransform(e.X);
            m_dragCursor = Math.Abs(x - m_analyseObj.APos.X) <= Math.Abs(x - m_analyseObj.BPos.X) ? 'A' : 'B';
            return zedGraph_MouseMoveEvent(sender, e);
        }

        private bool zedGraph_MouseMoveEvent(ZedGraphControl sender, MouseEventArgs e)
        {
            if (m_newLine != null)
            {
                m_newLine.endPoint = chartFraction(e.Location);
                buildObjects();
                sender.Invalidate();
                return true;
            }
            if (m_dragCursor == 0)
                return false;
            GraphPane pane = sender.GraphPane;
            double x, y;
            pane.ReverseTransform(e.Location, out x, out y);
            PointD p = snap(x, y);
            if (m_dragCursor == 'A')
                m_analyseObj.APos = p;
            else
                m_analyseObj.BPos = p;
            buildObjects();
            sender.Invalidate();
            if (m_mdiChild != null)
                m_mdiChild.graphCursorMoved();
            return true;
        }

        private bool zedGraph_MouseUpEvent(ZedGraphControl sender, MouseEventArgs e)
        {
            bool handled = m_dragCursor != 0 || m_newLine != null;
            m_dragCursor = (char)0;
            m_newLine = null;
            return handled;
        }

        private bool zedGraph_DoubleClickEvent(ZedGraphControl sender, MouseEventArgs e)
        {
            object obj;
            int index;
            using (Graphics g = sender.CreateGraphics())
            {
                if (sender.GraphPane.FindNearestObject(e.Location, g, out obj, out index) && obj is TextObj && ((TextObj)obj).Tag is TextItem)
                {
                    editText((TextItem)((TextObj)obj).Tag, true);
                    return true;
                }
            }
            return false;
        }

        private void zedGraph_ZoomEvent(ZedGraphControl sender, ZoomState oldState, ZoomState newState)
        {
            if (m_viewingOptions == null)
                return;
            applyBounds();
            buildObjects();
        }

        private void zedGraph_ContextMenuBuilder(ZedGraphControl sender, ContextMenuStrip menuStrip, Point mousePt, ZedGraphControl.ContextMenuObjectState objState)
        {
            if (m_viewingOptions == null)
                return;
            StringLoader sl = StringLoader.getInstance();
            m_menuPoint = mousePt;
            menuStrip.Items.Add(sl.LoadString("KEY_MENU_EDIT_INSERT_TEXT"), null, (s, a) =>
            {
                TextItem ti = new TextItem();
                ti.startPoint = chartFraction(m_menuPoint);
                if (m_analyseObj != null)
                {
                    ti.assignedPoint = m_analyseObj.APos.X;
                    ti.assignedPoint2 = m_analyseObj.BPos.X;
                }
                editText(ti, false);
            });
            menuStrip.Items.Add(sl.LoadString("KEY_MENU_EDIT_INSERT_LINE"), null, (s, a) => m_insertLine = true);
            object obj;
            int index;
            CurveItem curve;
            // a right click on a curve of the measurement offers to smooth its channel
            if (m_mdiChild != null && sender.GraphPane.FindNearestPoint(mousePt, out curve, out index) && curve.Tag is Channel)
            {
                Channel ch = (Channel)curve.Tag;
                menuStrip.Items.Add(sl.LoadString("KEY_DLG_FILTER_BASIC_FUNC_TITEL"), null, (s, a) => smoothChannel(ch));
            }
            using (Graphics g = sender.CreateGraphics())
            {
                if (sender.GraphPane.FindNearestObject(mousePt, g, out obj, out index) && obj is LineObj && ((LineObj)obj).Tag is LineItem)
                {
                    LineItem li = (LineItem)((LineObj)obj).Tag;
                    menuStrip.Items.Add(sl.LoadString("KEY_DLG_LINE_PROP_DELETE"), null, (s, a) =>
                    {
                        m_viewingOptions.lineItems.Remove(li);
                        updateView();
                    });
                }
            }
        }

        /// <summary>
        /// Time labels in the unit of XAxisProperties, or as time of day from the measurement start
        /// when the scale is absolute.
        /// </summary>
        private string XAxis_ScaleFormatEvent(GraphPane pane, Axis axis, double val, int index)
        {
            if (m_viewingOptions == null || m_xChannel != null)
                return ValFormat.StdFormat(val);
            XAxisProperties xp = m_viewingOptions.xAxisProperties;
            if (xp.TimeScalAbsolute && m_analyseObj != null && val >= 0)
                return ValFormat.StdTimeFormat((val + (int)m_analyseObj.StartTime.TimeOfDay.TotalSeconds) % 86400.0 * 1000.0);
            return ValFormat.StdFormat(val / timeFactor(xp));
        }

        #endregion
    }
}
