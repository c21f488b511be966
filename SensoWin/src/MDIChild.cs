/*
 * Shows one measurement list in a form hosted by an MDI parent: one of several interchangeable
 * views on top, with a legend and either an analysis pane or a recording pane below. updateView
 * does the full rebuild. It collects the channels of every measurement while holding their locks,
 * and in scope view it appends channels from a scope file on disk. It then hands that list and the
 * viewing options to every view control. updateViewData refreshes only values, and it is skipped
 * whenever any measurement's channels can't be locked. Unsaved changes are found by comparing a
 * fresh XML serialization with the snapshot from CreateChangeDetectionCopy, and the closing
 * handlers use this result to decide whether to ask about saving.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using Khendys.Controls;
using SensoWin.DataClasses;
using SensoWin.Utilities;
using SensoWin.ViewClasses;
using ZedGraph;

namespace SensoWin {
    /// <summary>
    /// One child window within the MDI-Parent window. The child window contains the main components:
    /// the measurement views (graph, scope, value, gauge, bar graph), the legend, the channel analysis and the recording view.
    /// </summary>
    public class MDIChild : Form {

        /// <summary>
        /// eOffline is the only offline value, so isOnlineMode is true for every other member;
        /// switching from any online value to eOffline marks the original file as unsaved through
        /// the OnlineMode setter.
        /// </summary>
        public enum OnlineModeType {
            eOffline = 0,
            eOnlineMeasure,
            eOnlinePointMeasure,
            eOnlineProjectMeasure
        }

        /// <summary>
        /// eGraph and eScope both show the graph control; eScope sets graphView.AsScope, and
        /// updateView appends the channels read from a scope file.
        /// </summary>
        public enum ViewType {
            eGraph = 0,
            eScope,
            eValue,
            eBarGraph,
            eGauge
        }

        const Boolean verbose = false; // verbose == false: don't show Debug messages

        /// <summary>
        /// Base name of two files in the change-detection folder, suffixed "1" and "2", which
        /// MDIChild_FormClosed deletes if they exist; a null or empty name skips that deletion.
        /// </summary>
        private string m_ChangeDetectionFileName; // not "just" a DateTime -> because hyper-threaded dual-core cpus and the like probably brake it...

        /// <summary>
        /// Baseline that HasChanges compares with a new serialization; any textual difference
        /// counts as a change.
        /// </summary>
        private string m_changeDetectionCopy; // string for comparing changes and detecting if there were changes since last saving

        private string m_filename = "";
        private MeasurementList m_measurementList;
        /// <summary>
        /// Clone of the measurement list taken when originalFileNotSaved first turns true, so it
        /// keeps the state from before that point.
        /// </summary>
        private MeasurementList m_measurementListLoadCopy;
        private Boolean m_originalFileNotSaved = false;
        private OnlineModeType m_OnlineMode;
        private Boolean m_isPauseMode;
        /// <summary>
        /// Rebuilt by each updateView call while the scope view is active; updateViewData reuses it
        /// so the scope file is not read again on every data refresh.
        /// </summary>
        private List<Channel> scope_ch_list = new List<Channel>(); // to not search over and over again in updateViewData

        /// <summary>
        /// Set only by CloseWithoutSave; makes MDIChild_FormClosing skip every prompt and save.
        /// </summary>
        private Boolean closeWithoutSave;
        private string m_temporaryFilePath;

        public MDIChild() {
            // 
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            
            // also see InitializeComponent
            graphView.Dock = DockStyle.Fill;
            // Fill docking lets whichever view changeView places into the top panel take up the
            // whole panel.
            valueView.Dock = DockStyle.Fill;
            gaugeView.Dock = DockStyle.Fill;
            barGraphView.Dock = DockStyle.Fill;

            // The graph and the analysis pane share one Analyse object, so cursor analysis in the
            // graph and in the pane works on the same data.
            graphView.analyseObj = analyseObj;
            graphView.mdiChild = this;
            ctrlLegend.mdiChild = this;
            ctrlChannelAnalyse.mdiChild = this;
            ctrlChannelAnalyse.analyseObj = analyseObj;

            // initial view
            changeView(ViewType.eGraph);
        }

        public CtrlGraph graph {
            get {
                return graphView;
            }
        }

        /**
         *	updates all controls with new data from the measurementList
         */
        public void updateView() {
            // Until a measurement list is assigned there is nothing to show, so every control
            // keeps its current content.
            if (m_measurementList == null)
                return;
            List<Channel> chList = new List<Channel>();
            foreach (Measurement m in m_measurementList.measurements) {
                // The locks taken here are held until the loop at the end of this method, so the
                // channel collections stay stable while the views read them.
                foreach (Channel ch in m.LockChannels()) {
                    chList.Add(ch);
                }
            }
            // When offline, the value, gauge and bar views are swapped for the graph; changeView
            // calls updateView again, and that nested call finds the graph parented and does not
            // switch again.
            if (!isOnlineMode && graphView.Parent == null) {
                changeView(ViewType.eGraph);
            }

            // During a point or project measurement that is not paused, the recording pane fills
            // the right side; in every other case the analysis pane is shown only while the cursor
            // setting is on.
            if (m_OnlineMode == OnlineModeType.eOnlinePointMeasure || m_OnlineMode == OnlineModeType.eOnlineProjectMeasure) {
                if (isPauseMode == false) {
                    ctrlChannelAnalyse.Visible = false;
                    ctrlRec.Visible = true;
                    ctrlRec.Dock = DockStyle.Fill;
                    ctrlRec.Focus();
                } else {
                    if (BasicSettings.getInstance().cursorVisible == false) {
                        ctrlChannelAnalyse.Visible = false;
                        ctrlRec.Visible = false;
                    } else {
                        ctrlChannelAnalyse.Visible = true;
                        ctrlChannelAnalyse.Dock = DockStyle.Fill;
                        ctrlRec.Visible = false;
                    }
                }
            } else {
                if (BasicSettings.getInstance().cursorVisible == false) {
                    ctrlChannelAnalyse.Visible = false;
                    ctrlRec.Visible = false;
                } else {
                    ctrlChannelAnalyse.Visible = true;
                    ctrlChannelAnalyse.Dock = DockStyle.Fill;
                    ctrlRec.Visible = false;
                }
            }
            // Scope channels from the previous call are dropped so they are never appended twice.
            scope_ch_list.Clear();
            if (GetCurrentViewType() == ViewType.eScope) {

                // An empty ScopeMeasurementFile picks the newest file of the three scope
                // extensions by last write time; otherwise the stored name is relative to
                // GetScopeFilePath.
                string fileName = m_measurementList.viewingOptions.ScopeMeasurementFile;
                if (fileName.Length == 0) { // no specific measurement file specified -> take newest file
                    // A default DateTime is the minimum value, so the first readable file always
                    // becomes the first candidate; if no file matches, fileName stays empty.
                    DateTime newestMeasurementFile = new DateTime();
                    String directory = GetScopeFilePath();
                    // 'scco' files hold the cbor format
                    List<string> scoList = new List<string>();
                    scoList.AddRange(Directory.GetFiles(directory, "*.sceo"));
                    scoList.AddRange(Directory.GetFiles(directory, "*.scpo"));
                    scoList.AddRange(Directory.GetFiles(directory, "*.scco"));
                    for (int i = 0; i < scoList.Count; i++) {
                        // A file can disappear or be in use between listing and reading; such a
                        // file is only left out of the comparison.
                        try {
                            DateTime lastWrite = File.GetLastWriteTime(scoList[i]);
                            if (newestMeasurementFile < lastWrite) {
                                newestMeasurementFile = lastWrite;
                                fileName = scoList[i];
                            }
                        } catch (Exception) {
                            // something goes wrong storing the newest measurement file, could not reproduce because have to happen just when new measurement file is created
                        }
                    }
                } else {
                    fileName = GetScopeFilePath() + "\\" + fileName; // just a filename at this point -> create full path
                }
                MeasurementList scope_ml = null;
                try {
                    // 'scco' files hold the cbor format
                    if (Path.GetExtension(fileName).ToLower() == ".scco") {
                        CborHelper ch = new CborHelper();
                        scope_ml = ch.loadMeasurementDataFromFile(fileName, true, false);
                        // for .scco there is no valueIDTable, thus we need to syncc the channel names manually otherwise;
                        // measurement channels are synncasys measurement channels and 
                        // experiment channels are synncasys experiment channels
                        scope_ml.measurements[0].SyncChannelsWithInputDesc();
                    } else {
                        // Any exception while loading leaves scope_ml null, and the scope channels
                        // are then left out of this update.
                        scope_ml = (MeasurementList)SerializationHelper.DeserializeObject(typeof(MeasurementList), fileName, false, true, true);
                    }
                } catch (Exception) {

                }
                // Only the first measurement of a scope file contributes channels.
                if (scope_ml != null && scope_ml.measurements.Count >= 1) {
                    // Scope priorities are shifted past the live channels; with 5 live channels, a
                    // scope channel with priority 2 gets 7 and sorts after all of them.
                    int base_prio = chList.Count;
                    foreach (Channel ch in scope_ml.measurements[0].channels) {
                        // A negative index means the viewing options found no fitting y axis, and
                        // that scope channel is not shown.
                        int yAxisIndex = measurementList.viewingOptions.GetBestYAxisIndex(ch, scope_ml.measurements[0]);
                        if (yAxisIndex >= 0) {
                            ch.viewingOptions.yAxis = yAxisIndex;
                            // The first character of the short name is replaced by "S", so "M1"
                            // becomes "S1" and scope traces can be told apart from live ones.
                            String new_name_part = ch.short_name.Substring(1);
                            ch.short_name = "S" + new_name_part;
                            ch.viewingOptions.priority += base_prio;
                            // Alpha 100 of 255 draws scope traces semi-transparent over the live
                            // data.
                            ch.viewingOptions.color = System.Drawing.Color.FromArgb(100, ch.viewingOptions.color); 
                            scope_ch_list.Add(ch);
                        }
                    }
                }
                chList.AddRange(scope_ch_list);
            }

            // The graph, value, gauge, bar and analysis views all get the same channel list and
            // the same viewing options.
            graphView.channels = chList;
            analyseObj.channels = chList;
            analyseObj.viewingOptions = measurementList.viewingOptions;
            // The start time and title come from the first measurement and keep their previous
            // values when the list is empty.
            if (m_measurementList.measurements.Count > 0) {
                analyseObj.StartTime = measurementList.measurements[0].dateTime;
            }
            graphView.viewingOptions = measurementList.viewingOptions;
            if (m_measurementList.measurements.Count > 0) {
                graphView.title = measurementList.measurements[0].name;
            }
            graphView.updateView();

            valueView.channels = chList;
            valueView.viewingOptions = measurementList.viewingOptions;
            valueView.updateView();

            gaugeView.channels = chList;
            gaugeView.viewingOptions = measurementList.viewingOptions;
            gaugeView.updateView();

            barGraphView.channels = chList;
            barGraphView.viewingOptions = measurementList.viewingOptions;
            barGraphView.updateView();

            // analyse
            ctrlChannelAnalyse.channels = chList;
            ctrlChannelAnalyse.viewingOptions = measurementList.viewingOptions;
            ctrlChannelAnalyse.updateView();

            // legend view
            ctrlLegend.channels = chList;
            ctrlLegend.viewingOptions = measurementList.viewingOptions;
            ctrlLegend.measurement = (measurementList.measurements).Count>0 ? measurementList.measurements[0] : null;
            ctrlLegend.isOnlineMode = isOnlineMode;

            // Create a new Forms.RichTextBox to extract the 
            // first line of text from the RTF code.
            //
            Khendys.Controls.ExRichTextBox rtbTemp = new ExRichTextBox();
            // Set rtbTemp's Rtf property equal to stored RTF code.
            rtbTemp.Rtf = measurementList.comment;
            // Take the text of rtbTemp up to the first line break.
            int termIndex = rtbTemp.Text.IndexOfAny(new char[] { '\n', '\r' });
            // The RTF comment is turned into plain text, and the text before the first CR or LF
            // becomes the short comment: "Run A\r\nnotes" gives "Run A". An index of 0 or -1 keeps
            // the whole text.
            if (termIndex > 0)
                ctrlLegend.shortComment = rtbTemp.Text.Substring(0, termIndex);
            else
                ctrlLegend.shortComment = rtbTemp.Text;

            ctrlLegend.updateView();

            // rec view
            ctrlRec.measurement = (measurementList.measurements).Count > 0 ? measurementList.measurements[0] : null;
            ctrlRec.updateView();

            // With neither side pane visible, the splitter moves to the far right so the legend
            // takes the full width. The recording pane, or an analysis pane squeezed within 50
            // pixels of the edge, gets a quarter instead: width 800 puts the splitter at 600.
            if ((!ctrlRec.Visible) && (!ctrlChannelAnalyse.Visible) && (splitContainerLegend.SplitterDistance < splitContainerLegend.Width - splitContainerLegend.SplitterWidth)) {
                splitContainerLegend.SplitterDistance = splitContainerLegend.Width - splitContainerLegend.SplitterWidth;
            } else if ((ctrlRec.Visible) || ((ctrlChannelAnalyse.Visible) && (splitContainerLegend.SplitterDistance >= splitContainerLegend.Width - 50))) {
                splitContainerLegend.SplitterDistance = splitContainerLegend.Width / 4 * 3;
            }

            // Releases the locks taken at the start of this method.
            foreach (Measurement m in m_measurementList.measurements) {
                m.UnlockChannels();
            }
        }

        public void graphCursorMoved() {
            // A cursor move changes only the analysis values, so the full updateView rebuild is
            // not needed.
            ctrlChannelAnalyse.updateViewData();
        }

        public void ctrlChannelUptateView() {
            ctrlChannelAnalyse.updateView();
        }

        /**
         *	updates all controls with new data from the channel values
         */
        public void updateViewData() {
            List<Channel> chList = new List<Channel>();
            List<Channel> lockedChannels = null;
            foreach (Measurement m in m_measurementList.measurements) {
                // If any measurement's channels cannot be locked right now, this whole data
                // refresh is skipped; the next call tries again. Channels locked earlier in this
                // loop are released before returning in that case.
                if ((lockedChannels = m.TryLockChannels()) != null) {
                    foreach (Channel ch in lockedChannels) {
                        // The range check runs while the channel is locked, because it reads the
                        // channel's actual values.
                        CheckRangeForSMCoCalcActChannels(m, ch);
                        chList.Add(ch);
                    }
                } else {
                    foreach (Measurement locked in m_measurementList.measurements.TakeWhile(x => !ReferenceEquals(x, m))) {
                        locked.UnlockChannels();
                    }
                    return;
                }
            }
            // Reuses the scope channels loaded by the last updateView instead of reading the file
            // again.
            if (GetCurrentViewType() == ViewType.eScope && scope_ch_list.Count > 0) {
                chList.AddRange(scope_ch_list);
            }
            // workaround on slow machines like the panel-pc cx7000: don't call the slow updateViewData during performing updateView
            if ((MdiParent is MDIParent) && ! ((MDIParent)MdiParent).IsOnlineUpdatePerformanceBad) {
                graphView.channels = chList;
                graphView.updateViewData();
            }

            valueView.channels = chList;
            valueView.updateViewData();

            gaugeView.channels = chList;
            gaugeView.updateViewData();

            barGraphView.channels = chList;
            barGraphView.updateViewData();
            
            ctrlLegend.updateViewData();

            ctrlRec.updateViewData();

            // Releases every lock taken above; this point is reached only when all measurements
            // were locked.
            foreach (Measurement m in m_measurementList.measurements) {
                m.UnlockChannels();
            }
        }

        /// <summary>
        /// Widens the displayed status range of SMCompact CALC_ACT channels. The input description
        /// is matched on input type, channel type and Chandle, first match. If any actual value
        /// falls outside its range, both bounds are multiplied by 10, so -100..100 with a value of
        /// 250 becomes -1000..1000. The description keeps the multiplied bounds, but the channel's
        /// viewing range is updated only while both stay within ±1,000,000. Each call widens at
        /// most once.
        /// </summary>
        private static void CheckRangeForSMCoCalcActChannels(Measurement measurement, Channel channel) {
            if (measurement.SMType == Measurement.ServiceMasterType.SMCompact && measurement.SMCProjectProperties != null) {
                var ch_smc = channel as ChannelSMC;
                if (ch_smc != null && ch_smc.FormatData == ChannelSMC.FormatDataType.CALC_ACT) {
                    var input_desc = measurement.SMCProjectProperties.InputDescriptions.FirstOrDefault(i => i.inputType == ch_smc.inputType && i.channelType == ch_smc.channelType && i.Chandle == ch_smc.Chandle);
                    if (input_desc != null) {
                        var maxActValue = ch_smc.actValues.Max();
                        var minActValue = ch_smc.actValues.Min();
                        if (minActValue < input_desc.LowerRange || maxActValue > input_desc.UpperRange) {
                            input_desc.LowerRange *= 10;
                            input_desc.UpperRange *= 10;
                            if (input_desc.UpperRange <= 1000000 && input_desc.LowerRange >= -1000000) {
                                channel.viewingOptions.setSMCStatusRange(input_desc.LowerRange, input_desc.UpperRange, input_desc.Attention, input_desc.Alarm);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Hashes the stream from its current position to the end and returns lowercase hex with
        /// two characters per byte, so an MD5 digest gives 32 characters.
        /// </summary>
        private static string GetMd5Hash(MD5 md5Hash, Stream input) {
            // Convert the input string to a byte array and compute the hash.
            byte[] data = md5Hash.ComputeHash(input);

            // Create a new Stringbuilder to collect the bytes
            // and create a string.
            StringBuilder sBuilder = new StringBuilder();

            // Loop through each byte of the hashed data 
            // and format each one as a hexadecimal string.
            for (int i = 0; i < data.Length; i++) {
                sBuilder.Append(data[i].ToString("x2"));
            }

            // Return the hexadecimal string.
            return sBuilder.ToString();
        }

        // Verify a hash against a string.
        private static Boolean VerifyMd5Hash(MD5 md5Hash, Stream input, string hash) {
            // Hash the input.
            string hashOfInput = GetMd5Hash(md5Hash, input);

            // Create a StringComparer an compare the hashes.
            StringComparer comparer = StringComparer.OrdinalIgnoreCase;

            // The ordinal, case-insensitive comparison also accepts a hash written in uppercase.
            if (0 == comparer.Compare(hashOfInput, hash)) {
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Serializes through the runtime type so fields of a derived list type are part of the
        /// baseline; m_measurementList must be set before this call.
        /// </summary>
        public void CreateChangeDetectionCopy() {
            m_changeDetectionCopy = "";
            XmlSerializer xslz = new XmlSerializer(m_measurementList.GetType());
            StringWriter str_writer = new StringWriter();
            xslz.Serialize(str_writer, m_measurementList); //serialize the measurement
            m_changeDetectionCopy = str_writer.GetStringBuilder().ToString();
        }

        /*
         * Compare the current measurementList state (by comparing serialization) and check for changes
         */
        public Boolean HasChanges() {
            // With no list and no baseline, the state counts as changed.
            if (m_measurementList == null && m_changeDetectionCopy == null)
                return true;
            try {
                XmlSerializer xslz = new XmlSerializer(m_measurementList.GetType());
                StringWriter str_writer = new StringWriter();
                xslz.Serialize(str_writer, m_measurementList); //serialize the measurement
                // A difference also clears the list's original flag, so HasChanges has a side
                // effect on the measurement list.
                if (!m_changeDetectionCopy.Equals(str_writer.GetStringBuilder().ToString())) {
                    m_measurementList.original = false;
                    return true;
                } else {
                    return false;
                }
            } catch (OutOfMemoryException)
            {
                return false;   //If the string is too long e.g. because of high number of markers. then out of memory. in this case say false to avoid unnecessary saving    
            }
        }

        public void CopyGraphToClipboard() {
            // Copies the graph image to the clipboard; false suppresses the confirmation message.
            graphView.Graph.Copy(false);
        }

        /// <summary>
        /// The page splits into a legend 70% wide and an analysis block in the rest. When nextRow
        /// is 0, the graph takes the top 70% of the height and both tables share the bottom 30%.
        /// Later calls use the whole height for the tables, continuing from nextRow. With margins
        /// of 700 by 1000, the legend is 490 wide, the graph 700 by 700, and the tables 299 high.
        /// </summary>
        public int PrintView(PrintPageEventArgs e, int nextRow) {
            int start_row;
            int ch_start_row = 0;
            int legendWidth = e.MarginBounds.Width * 7 / 10;
            int legendHeight = e.MarginBounds.Height * 3 / 10;
            if (nextRow == 0) {
                //graph
                MasterPane vgrMaster = graphView.Graph.MasterPane;
                RectangleF bounds = vgrMaster.Rect;
                bounds.X = e.MarginBounds.X;
                bounds.Y = e.MarginBounds.Y;
                bounds.Width = e.MarginBounds.Width;
                bounds.Height = e.MarginBounds.Height - legendHeight; // leave space to print the legend
                // The on-screen rectangle is saved, the pane is laid out and drawn at page size,
                // then restored and laid out again so the window's graph is not left at print
                // size.
                RectangleF saveRect = vgrMaster.Rect;
                vgrMaster.Rect = bounds;
                vgrMaster.DoLayout(e.Graphics);
                vgrMaster.Draw(e.Graphics);
                vgrMaster.Rect = saveRect;
                vgrMaster.DoLayout(e.Graphics);
                Invalidate();

                Rectangle ctrlBounds = e.MarginBounds;
                ctrlBounds.X = e.MarginBounds.X;
                ctrlBounds.Y = e.MarginBounds.Bottom - legendHeight - 1;
                ctrlBounds.Width = legendWidth;
                ctrlBounds.Height = legendHeight - 1;
                start_row = ctrlLegend.PrintView(e, ctrlBounds, nextRow, measurementList);

                // analyze
                ctrlBounds.X = e.MarginBounds.X + legendWidth;
                ctrlBounds.Width = e.MarginBounds.Width - legendWidth - 1;
                if (ctrlChannelAnalyse.Visible) {
                    ch_start_row = ctrlChannelAnalyse.PrintView(e, ctrlBounds, nextRow, measurementList);
                }
            } else {
                //legend
                Rectangle ctrlBounds = e.MarginBounds;
                ctrlBounds.X = e.MarginBounds.X;
                ctrlBounds.Y = e.MarginBounds.Y;
                ctrlBounds.Width = legendWidth;
                ctrlBounds.Height = e.MarginBounds.Height;
                start_row = ctrlLegend.PrintView(e, ctrlBounds, nextRow, measurementList);

                // analyze
                ctrlBounds.X = e.MarginBounds.X + legendWidth;
                ctrlBounds.Width = e.MarginBounds.Width - legendWidth - 1;
                if (ctrlChannelAnalyse.Visible) {
                    ch_start_row = ctrlChannelAnalyse.PrintView(e, ctrlBounds, nextRow, measurementList);
                }
            }
            // Returns the further of the two next rows; ch_start_row stays 0 when the analysis
            // pane is hidden, so only the legend counts.
            if (start_row > ch_start_row)
                return start_row;
            else
                return ch_start_row;
        }

        public MeasurementList measurementList {
            get {
                return m_measurementList;
            }
            set {
                m_measurementList = value;
            }
        }

        public MeasurementList measurementListLoadCopy {
            get {
                return m_measurementListLoadCopy;
            }
        }

        public String filename {
            get {
                return m_filename;
            }
            set {
                m_filename = value;
            }
        }

        public Boolean originalFileNotSaved {
            get {
                return m_originalFileNotSaved;
            }
            set {
                // The clone is taken only on a false-to-true change, so later true assignments
                // keep the earliest pre-change copy; m_measurementList must be set at that moment.
                if (!m_originalFileNotSaved && value) {
                    m_measurementListLoadCopy = (MeasurementList)m_measurementList.Clone(); // copy before any changes
                }
                m_originalFileNotSaved = value;
            }
        }

        public Boolean isOnlineMode {
            get {
                return m_OnlineMode != OnlineModeType.eOffline;
            }
        }

        public OnlineModeType OnlineMode {
            get {
                return m_OnlineMode;
            }
            set {
                // Going offline sets the field directly, so no load copy is cloned on this path.
                if (isOnlineMode && (value == OnlineModeType.eOffline)) {
                    m_originalFileNotSaved = true;
                }
                m_OnlineMode = value;
            }
        }

        public Boolean isPauseMode {
            get {
                return m_isPauseMode;
            }
            set {
                m_isPauseMode = value;
            }
        }

        #region windows
        private IContainer components;
        private SplitContainer splitContainerBase;
        private SplitContainer splitContainerLegend;
        private CtrlLegend ctrlLegend;
        private CtrlChannelAnalyse ctrlChannelAnalyse;
        private CtrlRec ctrlRec;

        #endregion

        #region content

        private CtrlGraph graphView = new CtrlGraph();
        private Analyse analyseObj = new Analyse();
        private CtrlValueView valueView = new CtrlValueView();
        private CtrlGaugeView gaugeView = new CtrlGaugeView();
        private CtrlBarGraphView barGraphView = new CtrlBarGraphView();

        #endregion

        #region events

        private void MDIChild_Load(object sender, EventArgs e) {
            // The title is set before the first full update.
            setTitelText();
            updateView();
        }

        public void setTitelText() {
            // The file name wins and gets a read-only marker when it is not writable; otherwise
            // the first measurement's name is used; with neither, Text keeps its current value.
            if (filename.Length > 0) {
                Text = filename;
                if (!SerializationHelper.IsWriteAble(filename))
                    Text = Text + " [ " + StringLoader.getInstance().LoadString("KEY_READONLY") + "]";
            } else if (measurementList != null && measurementList.measurements.Count > 0) { // something is wrong with the last to save file
                Text = measurementList.measurements[0].name;
            }
        }

        public void CloseWithoutSave() {
            // The flag must be set before Close, because the FormClosing handler reads it.
            closeWithoutSave = true;
            Close();
        }
        private void MDIChild_FormClosing(object sender, FormClosingEventArgs e) {
            // Returns right after notifying the parent, so OnChildWindowClose is not called a
            // second time at the end.
            if (closeWithoutSave) {
                ((MDIParent)MdiParent).OnChildWindowClose(this);
                return;
            }
            StringLoader sld = StringLoader.getInstance();
            // Closing is always refused while online.
            if (isOnlineMode) {
                MessageBox.Show(sld.LoadString("KEY_ERROR_STILL_ONLINE"), sld.LoadString("KEY_APPLICATION_TITLE"));
                e.Cancel = true; // durch das Schliessen des Dokuments stuerzt Sensowin ab, da die OnlinemeasureSource den MetadataContainer nicht mehr finden kann
            } else {
                // Yes saves through the parent and cancels the close if saving does not succeed;
                // No closes and deletes the temporary file and clears its path; Cancel keeps the
                // window open.
                if (HasChanges() || originalFileNotSaved) {  //Has changed
                    // option for saving -> if not saved abord closing
                    DialogResult answer = MessageBox.Show(string.Format(sld.LoadString("KEY_DATA_NOT_SAVED"), this.Text),
                        sld.LoadString("KEY_APPLICATION_TITLE"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                    if (answer == DialogResult.Cancel) {
                        e.Cancel = true;
                    } else if (answer == DialogResult.Yes) { // Save
                        // When the parent is not an MDIParent, Cancel stays unchanged and the
                        // close goes ahead without saving.
                        if (MdiParent is MDIParent) {
                            e.Cancel = (!((MDIParent)MdiParent).saveChildWindow(this, false));
                        }
                    } else if (answer == DialogResult.No) {
                        if (!string.IsNullOrEmpty(temporaryFilePath)) {
                            SerializationHelper.CloseFile(temporaryFilePath);
                            TemporaryFileHelper.DeleteTemporaryFile(temporaryFilePath);
                            temporaryFilePath = null;
                        }
                        // OK - continue to close the view
                    }
                }
            }
            // The parent is notified only when the close actually goes ahead.
            if (!e.Cancel) {
                ((MDIParent)MdiParent).OnChildWindowClose(this);
            }

        }

        private void MDIChild_FormClosed(object sender, FormClosedEventArgs e) {
            if (filename.Length > 0) {
                // Adding the file to the recent list and refreshing the parent must come before
                // MdiParent is cleared below.
                BasicSettings.getInstance().addLastRecentFile(filename);
                if (MdiParent is MDIParent) {
                    ((MDIParent)MdiParent).UpdateRecentFileList();
                }
            }

            if (MdiParent is MDIParent) {
                ((MDIParent)MdiParent).updateActionItems(true); // Buttons & Menu items
            }
            // Drops references to the parent and the view controls so the closed form does not
            // keep them reachable.
            this.ContextMenuStrip = null;
            this.Parent = null;
            MdiParent = null;
            m_changeDetectionCopy = null;
            analyseObj = null;
            valueView = null;
            gaugeView = null;
            barGraphView = null;
            try {
                // Both change-detection files are deleted if present; any error during deletion is
                // ignored so closing always completes.
                if (!(m_ChangeDetectionFileName == null || m_ChangeDetectionFileName == "")) { //Ensure there was no exception in creating these temp File
                    FileInfo changeDetectionFile = new FileInfo(Path.Combine(changeDetectionFolderPath, m_ChangeDetectionFileName + "1"));
                    FileInfo changeDetectionFile2 = new FileInfo(Path.Combine(changeDetectionFolderPath, m_ChangeDetectionFileName + "2"));
                    if (changeDetectionFile.Exists) {
                        changeDetectionFile.Delete();
                    }
                    if (changeDetectionFile2.Exists) {
                        changeDetectionFile2.Delete();
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region functions
        private string changeDetectionFolderPath {
            get {
                return BasicSettings.getInstance().changeDetectDefaultDir;
            }
        }

        /**
         * Switches the view
         */
        public void changeView(ViewType type) {
            // Every view type parents exactly one of the four controls into the top panel and
            // detaches the other three; eGraph and eScope share the graph control.
            graphView.Parent = (type == ViewType.eGraph || type == ViewType.eScope) ? splitContainerBase.Panel1 : null;
            valueView.Parent = (type == ViewType.eValue) ? splitContainerBase.Panel1 : null;
            gaugeView.Parent = (type == ViewType.eGauge) ? splitContainerBase.Panel1 : null;
            barGraphView.Parent = (type == ViewType.eBarGraph) ? splitContainerBase.Panel1 : null;
            graphView.AsScope = (type == ViewType.eScope);
            updateView();
        }

        /**
         * returns the current view type
         */
        public ViewType GetCurrentViewType() {
            // Checked in the same order changeView assigns them; when no control is parented,
            // eGraph is returned.
            if (graphView.Parent != null)
                return graphView.AsScope ? ViewType.eScope : ViewType.eGraph;
            if (valueView.Parent != null)
                return ViewType.eValue;
            if (gaugeView.Parent != null)
                return ViewType.eGauge;
            if (barGraphView.Parent != null)
                return ViewType.eBarGraph;
            return ViewType.eGraph;
        }

        #endregion

        private void MDIChild_MdiChildActivate(object sender, EventArgs e) {
        }

        #region Properties

        public string temporaryFilePath {
            get {
                return m_temporaryFilePath;
            }
            set {
                m_temporaryFilePath= value;
            }
        }

        public string GetScopeFilePath() {
            try {
                // Uses the folder of the current file when it exists on disk; an empty or missing
                // file name falls back to the configured measurement folder.
                if (m_filename.Length > 0) {
                    FileInfo file = new FileInfo(m_filename);
                    if (file.Exists)
                        return Path.GetDirectoryName(m_filename);
                    else
                        return BasicSettings.getInstance().measureDir;
                }
                return BasicSettings.getInstance().measureDir;
            } catch (FileNotFoundException) {
                return BasicSettings.getInstance().measureDir;
            }
        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // Detaches the four handlers that InitializeComponent attached before the designer
            // components are disposed.
            this.splitContainerBase = null;
            this.splitContainerLegend = null; 
            this.Load -= new System.EventHandler(this.MDIChild_Load);
            this.FormClosed -= new System.Windows.Forms.FormClosedEventHandler(this.MDIChild_FormClosed);
            this.MdiChildActivate -= new System.EventHandler(this.MDIChild_MdiChildActivate);
            this.FormClosing -= new System.Windows.Forms.FormClosingEventHandler(this.MDIChild_FormClosing);
            if( disposing ) {
                if(components != null) {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Vom Windows-Formular-Designer generierter Code
        /// <summary>
        ///  Erforderliche Methode für die Designerunterstützung. 
        ///  Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MDIChild));
            this.splitContainerBase = new System.Windows.Forms.SplitContainer();
            this.splitContainerLegend = new System.Windows.Forms.SplitContainer();
            this.ctrlLegend = new SensoWin.ViewClasses.CtrlLegend();
            this.ctrlRec = new SensoWin.ViewClasses.CtrlRec();
            this.ctrlChannelAnalyse = new SensoWin.ViewClasses.CtrlChannelAnalyse();
            this.splitContainerBase.Panel2.SuspendLayout();
            this.splitContainerBase.SuspendLayout();
            this.splitContainerLegend.Panel1.SuspendLayout();
            this.splitContainerLegend.Panel2.SuspendLayout();
            this.splitContainerLegend.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainerBase
            // 
            this.splitContainerBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerBase.Location = new System.Drawing.Point(0, 0);
            this.splitContainerBase.Name = "splitContainerBase";
            this.splitContainerBase.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerBase.Panel2
            // 
            this.splitContainerBase.Panel2.Controls.Add(this.splitContainerLegend);
            this.splitContainerBase.Size = new System.Drawing.Size(792, 566);
            this.splitContainerBase.SplitterDistance = 416;
            this.splitContainerBase.TabIndex = 0;
            // 
            // splitContainerLegend
            // 
            this.splitContainerLegend.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerLegend.Location = new System.Drawing.Point(0, 0);
            this.splitContainerLegend.Name = "splitContainerLegend";
            // 
            // splitContainerLegend.Panel1
            // 
            this.splitContainerLegend.Panel1.Controls.Add(this.ctrlLegend);
            this.splitContainerLegend.Panel2.Controls.Add(this.ctrlRec);
            this.splitContainerLegend.Panel2.Controls.Add(this.ctrlChannelAnalyse);
            this.splitContainerLegend.Size = new System.Drawing.Size(792, 146);
            this.splitContainerLegend.SplitterDistance = 556;
            this.splitContainerLegend.TabIndex = 0;
            // 
            // ctrlLegend
            // 
            this.ctrlLegend.AutoScroll = true;
            this.ctrlLegend.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ctrlLegend.channels = null;
            this.ctrlLegend.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctrlLegend.isOnlineMode = false;
            this.ctrlLegend.Location = new System.Drawing.Point(0, 0);
            this.ctrlLegend.mdiChild = null;
            this.ctrlLegend.measurement = null;
            this.ctrlLegend.Name = "ctrlLegend";
            this.ctrlLegend.Size = new System.Drawing.Size(556, 146);
            this.ctrlLegend.TabIndex = 0;
            this.ctrlLegend.viewingOptions = null;
            // 
            // ctrlRec
            // 
            this.ctrlRec.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ctrlRec.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctrlRec.Location = new System.Drawing.Point(193, 0);
            this.ctrlRec.measurement = null;
            this.ctrlRec.Name = "ctrlRec";
            this.ctrlRec.Size = new System.Drawing.Size(39, 146);
            this.ctrlRec.TabIndex = 1;
            // 
            // ctrlChannelAnalyse
            // 
            this.ctrlChannelAnalyse.analyseObj = null;
            this.ctrlChannelAnalyse.AutoScroll = true;
            this.ctrlChannelAnalyse.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ctrlChannelAnalyse.channels = null;
            this.ctrlChannelAnalyse.Dock = System.Windows.Forms.DockStyle.Left;
            this.ctrlChannelAnalyse.Location = new System.Drawing.Point(0, 0);
            this.ctrlChannelAnalyse.mdiChild = null;
            this.ctrlChannelAnalyse.Name = "ctrlChannelAnalyse";
            this.ctrlChannelAnalyse.Size = new System.Drawing.Size(193, 146);
            this.ctrlChannelAnalyse.TabIndex = 0;
            this.ctrlChannelAnalyse.viewingOptions = null;
            // 
            // MDIChild
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(792, 566);
            this.Controls.Add(this.splitContainerBase);
            this.Icon = (( System.Drawing.Icon )(resources.GetObject("$this.Icon")));
            this.Name = "MDIChild";
            this.ShowInTaskbar = false;
            this.Text = "MDIChild";
            this.Load += new System.EventHandler(this.MDIChild_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MDIChild_FormClosed);
            this.MdiChildActivate += new System.EventHandler(this.MDIChild_MdiChildActivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MDIChild_FormClosing);
            this.splitContainerBase.Panel2.ResumeLayout(false);
            this.splitContainerBase.ResumeLayout(false);
            this.splitContainerLegend.Panel1.ResumeLayout(false);
            this.splitContainerLegend.Panel2.ResumeLayout(false);
            this.splitContainerLegend.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
