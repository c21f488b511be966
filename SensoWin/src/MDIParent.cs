using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SensoWin.Communication;
using SensoWin.DataClasses;
using SensoWin.Utilities;
using SensoWin.ViewClasses;

namespace SensoWin {
    /// <summary>
    /// The main window: an MDI container whose children are the measurement windows (MDIChild).
    /// Its menu opens, saves, prints and closes measurement files and switches the views of the
    /// active measurement window.
    /// </summary>
    public partial class MDIParent : Form {

        // the device chosen last; DetermineSelectedDevice hands it out again while it fits
        private static DeviceInfo m_selectedDevice;

        // the handler of the running online measurement; set where an online measurement is started
        private OnlineMeasurementHandler m_onlineMeasurementHandler;

        private MenuStrip menuStrip = new MenuStrip();
        private StatusStrip statusStrip = new StatusStrip();
        private ToolStripStatusLabel statusLabel = new ToolStripStatusLabel();
        // the device chosen last
        private ToolStripStatusLabel deviceLabel = new ToolStripStatusLabel();
        private ToolStripMenuItem fileMenu;
        private ToolStripSeparator recentFileSeparator = new ToolStripSeparator();
        private List<ToolStripItem> recentFileItems = new List<ToolStripItem>();
        // items that need an active measurement window
        private List<ToolStripMenuItem> childItems = new List<ToolStripMenuItem>();
        private Dictionary<MDIChild.ViewType, ToolStripMenuItem> viewItems = new Dictionary<MDIChild.ViewType, ToolStripMenuItem>();
        private ToolStripMenuItem cursorItem;
        private ToolStripMenuItem statusColorItem;
        private int m_printRow;

        public MDIParent(string[] args) {
            StringLoader sl = StringLoader.getInstance();
            IsMdiContainer = true;
            Text = sl.LoadString("KEY_APPLICATION_TITLE");
            Size = new System.Drawing.Size(1024, 768);

            fileMenu = AddMenu(menuStrip.Items, "KEY_MENU_FILE");
            ToolStripMenuItem openItem = AddMenu(fileMenu.DropDownItems, "KEY_MENU_FILE_OPEN");
            openItem.Click += delegate { OpenFile(); };
            openItem.ShortcutKeys = Keys.Control | Keys.O;
            AddChildItem(fileMenu, "KEY_MENU_FILE_SAVE", delegate { saveChildWindow(ActiveChild, false); }).ShortcutKeys = Keys.Control | Keys.S;
            AddChildItem(fileMenu, "KEY_MENU_FILE_SAVE_AS", delegate { saveChildWindow(ActiveChild, true); });
            AddChildItem(fileMenu, "KEY_MENU_FILE_CLOSE", delegate { ActiveChild.Close(); });
            fileMenu.DropDownItems.Add(new ToolStripSeparator());
            AddChildItem(fileMenu, "KEY_MENU_FILE_PRINT", delegate { Print(ActiveChild, false, true); }).ShortcutKeys = Keys.Control | Keys.P;
            AddChildItem(fileMenu, "KEY_MENU_FILE_PREVIEW", delegate { Print(ActiveChild, true, true); });
            AddChildItem(fileMenu, "KEY_MENU_FILE_EXPORT_GRAPHIC", delegate { ActiveChild.CopyGraphToClipboard(); });
            fileMenu.DropDownItems.Add(recentFileSeparator);
            fileMenu.DropDownItems.Add(new ToolStripSeparator());
            AddMenu(fileMenu.DropDownItems, "KEY_MENU_FILE_EXIT").Click += delegate { Close(); };

            ToolStripMenuItem editMenu = AddMenu(menuStrip.Items, "KEY_MENU_EDIT");
            ToolStripMenuItem graphViewMenu = AddMenu(editMenu.DropDownItems, "KEY_MENU_EDIT_GRAPHVIEW");
            cursorItem = AddChildItem(graphViewMenu, "KEY_MENU_EDIT_GRAPHVIEW_INSERT_CURSOR", delegate { ToggleCursor(); });

            ToolStripMenuItem viewMenu = AddMenu(menuStrip.Items, "KEY_MENU_VIEW");
            AddViewItem(viewMenu, "KEY_MENU_VIEW_GRAPH", MDIChild.ViewType.eGraph);
            AddViewItem(viewMenu, "KEY_MENU_VIEW_SCOPE", MDIChild.ViewType.eScope);
            AddViewItem(viewMenu, "KEY_MENU_VIEW_NUMBER", MDIChild.ViewType.eValue);
            AddViewItem(viewMenu, "KEY_MENU_VIEW_GAUGE", MDIChild.ViewType.eGauge);
            AddViewItem(viewMenu, "KEY_MENU_VIEW_BAR_GRAPH", MDIChild.ViewType.eBarGraph);
            viewMenu.DropDownItems.Add(new ToolStripSeparator());
            AddChildItem(viewMenu, "KEY_MENU_VIEW_LEGEND", delegate {
                DlgLegendView dlg = new DlgLegendView();
                dlg.measurementList = ActiveChild.measurementList;
                dlg.ShowDialog(this);
            });
            AddChildItem(viewMenu, "KEY_MENU_VIEW_TABLE", delegate { ShowTable(false); });
            ToolStripMenuItem insertMenu = AddMenu(editMenu.DropDownItems, "KEY_MENU_EDIT_INSERT");
            AddChildItem(insertMenu, "KEY_MENU_EDIT_INSERT_CHANNEL_TABLE", delegate { ShowTable(true); });
            // the bar and gauge views of a recording show the status colours, so they can be set while recording
            statusColorItem = AddMenu(editMenu.DropDownItems, "KEY_MENU_EDIT_STATUS_COLOR");
            statusColorItem.Click += delegate {
                DlgStatusColor dlg = new DlgStatusColor();
                dlg.channels = ActiveChild.measurementList.measurements.SelectMany(m => m.channels).ToList();
                dlg.viewingOptions = ActiveChild.measurementList.viewingOptions;
                if (dlg.ShowDialog(this) == DialogResult.OK) {
                    ActiveChild.updateView();
                }
            };

            ToolStripMenuItem deviceMenu = AddMenu(menuStrip.Items, "KEY_MENU_DEVICE");
            AddMenu(deviceMenu.DropDownItems, "KEY_SEARCH_DEVICES").Click += delegate { SelectDevice(); };
            AddMenu(deviceMenu.DropDownItems, "KEY_MENU_DEVICE_PROPERTIES").Click += delegate { ShowDeviceProperties(); };
            AddOnlineItems(deviceMenu);
            // file manager: the SPC files of a device and of the workspace
            AddMenu(deviceMenu.DropDownItems, "KEY_DLG_FILE_MANAGER_TITLE").Click += delegate { SelectDeviceStartConnection(); };
            ToolStripMenuItem settingsMenu = AddMenu(menuStrip.Items, "KEY_MENU_SETTINGS");
            AddMenu(settingsMenu.DropDownItems, "KEY_MENU_SETTINGS_COM").Click += delegate { new DlgCommunication().ShowDialog(this); };

            ToolStripMenuItem seqMenu = AddMenu(menuStrip.Items, "KEY_MENU_SEQ");
            ToolStripMenuItem windowMenu = AddMenu(menuStrip.Items, "KEY_MENU_WINDOW");
            AddMenu(windowMenu.DropDownItems, "KEY_MENU_WINDOW_OVERLAP").Click += delegate { LayoutMdi(MdiLayout.Cascade); };
            AddMenu(windowMenu.DropDownItems, "KEY_MENU_WINDOW_HORIZ").Click += delegate { LayoutMdi(MdiLayout.TileHorizontal); };
            AddMenu(windowMenu.DropDownItems, "KEY_MENU_WINDOW_VERT").Click += delegate { LayoutMdi(MdiLayout.TileVertical); };
            menuStrip.MdiWindowListItem = windowMenu;

            // remote display, device language, auto sequences (MDIParent.Seq.cs)
            AddMenu(deviceMenu.DropDownItems, "KEY_MENU_DEVICE_VNC_CONNECT").Click += delegate { new DlgVNCConnection().ShowDialog(this); };
            AddMenu(deviceMenu.DropDownItems, "KEY_MENU_DEVICE_CHANGE_LANGUAGE").Click += delegate { ChangeDeviceLanguage(); };
            AddSequenceItems(seqMenu);

            statusStrip.Items.Add(statusLabel);
            statusStrip.Items.Add(deviceLabel);
            Controls.Add(statusStrip);
            Controls.Add(menuStrip);
            MainMenuStrip = menuStrip;

            Connection.OnOnlineStatusMessage += OnOnlineStatusMessage;
            MdiChildActivate += delegate { updateActionItems(true); };
            FormClosed += MDIParent_FormClosed;
            Load += delegate { OfferTemporaryFiles(); };

            UpdateRecentFileList();
            updateActionItems(true);
            // element 0 is the executable
            for (int i = 1; i < args.Length; i++) {
                HandleFile(args[i]);
            }
        }

        #region menu

        private ToolStripMenuItem AddMenu(ToolStripItemCollection items, string key) {
            ToolStripMenuItem item = new ToolStripMenuItem(StringLoader.getInstance().LoadString(key));
            items.Add(item);
            return item;
        }

        private ToolStripMenuItem AddChildItem(ToolStripMenuItem menu, string key, EventHandler click) {
            ToolStripMenuItem item = AddMenu(menu.DropDownItems, key);
            item.Click += click;
            childItems.Add(item);
            return item;
        }

        private void AddViewItem(ToolStripMenuItem menu, string key, MDIChild.ViewType type) {
            viewItems[type] = AddChildItem(menu, key, delegate {
                ActiveChild.changeView(type);
                updateActionItems(true);
            });
        }

        /// <summary>
        /// Shows the values of the active window as an editable table; with newChannel a new
        /// channel is filled in there. On OK the edited copy replaces the window's list.
        /// </summary>
        private void ShowTable(bool newChannel) {
            MDIChild child = ActiveChild;
            DlgTableView dlg = new DlgTableView();
            dlg.measurementList = child.measurementList;
            dlg.readOnly = false;
            dlg.editingNewChannel = newChannel;
            if (dlg.ShowDialog(this) == DialogResult.OK) {
                child.measurementList = dlg.measurementList;
                child.updateView();
            }
        }

        private MDIChild ActiveChild {
            get {
                return ActiveMdiChild as MDIChild;
            }
        }

        /// <summary>
        /// Enables the items that work on a measurement window only while one is active and not
        /// recording, and checks the view it shows.
        /// </summary>
        public void updateActionItems(bool force) {
            MDIChild child = ActiveChild;
            bool enable = child != null && !child.isOnlineMode;
            foreach (ToolStripMenuItem item in childItems) {
                item.Enabled = enable;
            }
            foreach (KeyValuePair<MDIChild.ViewType, ToolStripMenuItem> view in viewItems) {
                // the views can also be switched while recording; a window that is not recording
                // shows the graph or the scope only (MDIChild.updateView)
                view.Value.Enabled = child != null && (child.isOnlineMode || view.Key == MDIChild.ViewType.eGraph || view.Key == MDIChild.ViewType.eScope);
                view.Value.Checked = child != null && child.GetCurrentViewType() == view.Key;
            }
            cursorItem.Checked = BasicSettings.getInstance().cursorVisible;
            statusColorItem.Enabled = child != null;
            UpdateOnlineItems();
        }

        /// <summary>
        /// Lists BasicSettings.lastFilesList (newest first) in the file menu above the exit item.
        /// </summary>
        public void UpdateRecentFileList() {
            foreach (ToolStripItem item in recentFileItems) {
                fileMenu.DropDownItems.Remove(item);
            }
            recentFileItems.Clear();
            List<string> files = BasicSettings.getInstance().lastFilesList;
            recentFileSeparator.Visible = files.Count > 0;
            for (int i = 0; i < files.Count; i++) {
                string file = files[i];
                ToolStripMenuItem item = new ToolStripMenuItem((i + 1) + " " + file, null, delegate { HandleFile(file); });
                fileMenu.DropDownItems.Insert(fileMenu.DropDownItems.IndexOf(recentFileSeparator) + 1 + i, item);
                recentFileItems.Add(item);
            }
        }

        /// <summary>
        /// Also called by the file manager's transfer threads; the text is set on the window's thread.
        /// </summary>
        public void UpdateStatusStripText(string text) {
            if (InvokeRequired) {
                BeginInvoke(new MethodInvoker(delegate { UpdateStatusStripText(text); }));
                return;
            }
            statusLabel.Text = text;
        }

        private void OnOnlineStatusMessage(string status, uint counter) {
            // connections report from their own threads
            if (IsHandleCreated && !IsDisposed) {
                BeginInvoke(new MethodInvoker(delegate { UpdateStatusStripText(status); }));
            }
        }

        private void ToggleCursor() {
            BasicSettings.getInstance().cursorVisible = !BasicSettings.getInstance().cursorVisible;
            foreach (Form child in MdiChildren) {
                if (child is MDIChild) {
                    ((MDIChild)child).updateView();
                }
            }
            updateActionItems(true);
        }

        private void MDIParent_FormClosed(object sender, FormClosedEventArgs e) {
            Connection.OnOnlineStatusMessage -= OnOnlineStatusMessage;
            BasicSettings.SerializeObject(BasicSettings.getInstance());
        }

        #endregion

        #region files

        private void OpenFile() {
            StringLoader sl = StringLoader.getInstance();
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = sl.LoadString("KEY_FILE_FILTER_ALL_MEASURE") + "|" + sl.LoadString("KEY_FILE_FILTER_SCEM") + "|"
                + sl.LoadString("KEY_FILE_FILTER_SCPM") + "|" + sl.LoadString("KEY_FILE_FILTER_SCCM") + "|"
                + sl.LoadString("KEY_FILE_FILTER_SCCO") + "|" + sl.LoadString("KEY_FILE_FILTER_SCMM");
            dlg.InitialDirectory = BasicSettings.getInstance().measureDir;
            if (dlg.ShowDialog(this) == DialogResult.OK) {
                OpenLocalMeasurementFile(dlg.FileName);
            }
        }

        private static readonly string[] MeasurementExtensions = { ".scem", ".scpm", ".sccm", ".scmm", ".sceo", ".scpo", ".scmo", ".scco" };

        /// <summary>
        /// Opens a measurement file named on the command line, by a second start of the program
        /// or in the recent-file list. Other arguments, such as the program itself, which a
        /// second start hands over first, are passed over. A sequence file (desktop link) is connected.
        /// </summary>
        public void HandleFile(string path) {
            Activate();
            if (Array.IndexOf(MeasurementExtensions, Path.GetExtension(path).ToLower()) >= 0) {
                OpenLocalMeasurementFile(path);
            } else if (Path.GetExtension(path).ToLower() == ".scsq") {
                // a sequence's desktop link
                ConnectSequence(path);
            }
        }

        /// <summary>
        /// Loads a measurement file into a new measurement window: .scco as CBOR, every other
        /// type as XML. XML files stay open for saving; a file that cannot be written is opened
        /// read-only and saved under another name.
        /// </summary>
        public void OpenLocalMeasurementFile(string path) {
            StringLoader sl = StringLoader.getInstance();
            MeasurementList measurementList = null;
            try {
                if (Path.GetExtension(path).ToLower() == ".scco") {
                    measurementList = new CborHelper().loadMeasurementDataFromFile(path, true, false);
                    if (measurementList != null) {
                        // as for files opened from the device (DlgFileManager)
                        bool useDefaultForYAxisProperties = measurementList.viewingOptions.yAxisProperties.Count <= 0;
                        foreach (Measurement measurement in measurementList.measurements) {
                            measurement.SyncChannelsWithInputDesc();
                            if (useDefaultForYAxisProperties) {
                                measurementList.viewingOptions.createYAxis(measurement);
                            }
                        }
                    }
                } else {
                    measurementList = (MeasurementList)SerializationHelper.DeserializeObject(typeof(MeasurementList), path, true, false, true);
                }
            } catch (Exception) {
                measurementList = null;
            }
            if (measurementList == null) {
                MessageBox.Show(string.Format(sl.LoadString("KEY_ERROR_LOAD_MEASUREMENT"), path), sl.LoadString("KEY_APPLICATION_TITLE"));
                BasicSettings.getInstance().removeLastRecentFile(path);
                UpdateRecentFileList();
                return;
            }
            MDIChild child = new MDIChild();
            child.measurementList = measurementList;
            child.filename = path;
            // taken before the window is shown, so loading does not count as a change
            child.CreateChangeDetectionCopy();
            child.MdiParent = this;
            child.Show();

            BasicSettings.getInstance().addLastRecentFile(path);
            UpdateRecentFileList();
            updateActionItems(true);
        }

        /// <summary>
        /// Saves the measurement of a window to its file, or asks for a file name when saveAs is
        /// set, the window has no file yet or its file cannot be written (ask false, for a
        /// sequence: its file is overwritten, even a read-only one). .scco is written as CBOR,
        /// every other type as XML. Returns false if cancelled or failed.
        /// </summary>
        public bool saveChildWindow(MDIChild child, bool saveAs, bool ask = true) {
            StringLoader sl = StringLoader.getInstance();
            string file = child.filename;
            if (saveAs || file.Length == 0 || (ask && !SerializationHelper.IsWriteAble(file))) {
                SaveFileDialog dlg = new SaveFileDialog();
                dlg.Filter = SaveFilter(child.measurementList);
                dlg.InitialDirectory = BasicSettings.getInstance().measureDir;
                dlg.FileName = Path.GetFileNameWithoutExtension(file);
                if (dlg.ShowDialog(this) != DialogResult.OK) {
                    return false;
                }
                file = dlg.FileName;
            }
            try {
                if (Path.GetExtension(file).ToLower() == ".scco") {
                    if (!new CborHelper().saveMeasurementToFile(child.measurementList, file, false, true)) {
                        throw new IOException(file);
                    }
                } else {
                    // the file stays open for the next save, like an opened file
                    SerializationHelper.SerializeObject(child.measurementList, file, false, !ask);
                }
            } catch (Exception) {
                MessageBox.Show(string.Format(sl.LoadString("KEY_ERROR_FILE_WRITE"), file), sl.LoadString("KEY_APPLICATION_TITLE"));
                return false;
            }
            if (file != child.filename) {
                SerializationHelper.CloseFile(child.filename);
                child.filename = file;
            }
            if (!string.IsNullOrEmpty(child.temporaryFilePath)) {
                // the recording is safe in its file now
                TemporaryFileHelper.DeleteTemporaryFile(child.temporaryFilePath);
                child.temporaryFilePath = "";
            }
            child.CreateChangeDetectionCopy();
            child.originalFileNotSaved = false;
            child.setTitelText();
            BasicSettings.getInstance().addLastRecentFile(file);
            UpdateRecentFileList();
            return true;
        }

        /// <summary>
        /// The file types a measurement can be saved as: the XML type of its device, and CBOR for
        /// SMC devices.
        /// </summary>
        private static string SaveFilter(MeasurementList measurementList) {
            StringLoader sl = StringLoader.getInstance();
            Measurement.ServiceMasterType type = measurementList.measurements.Count > 0 ? measurementList.measurements[0].SMType : Measurement.ServiceMasterType.SME;
            switch (type) {
                case Measurement.ServiceMasterType.SMP:
                    return sl.LoadString("KEY_FILE_FILTER_SCPM");
                case Measurement.ServiceMasterType.SM:
                    return sl.LoadString("KEY_FILE_FILTER_SCMM");
                case Measurement.ServiceMasterType.SMC:
                case Measurement.ServiceMasterType.SMCompact:
                    return sl.LoadString("KEY_FILE_FILTER_SCCM") + "|" + sl.LoadString("KEY_FILE_FILTER_SCCO");
                default:
                    return sl.LoadString("KEY_FILE_FILTER_SCEM");
            }
        }

        /// <summary>
        /// A closing measurement window releases the file it held open for saving.
        /// </summary>
        public void OnChildWindowClose(MDIChild child) {
            SerializationHelper.CloseFile(child.filename);
            // Mono does not report the activation change when the last window closes
            child.FormClosed += delegate { updateActionItems(true); };
        }

        /// <summary>
        /// Prints a window through MDIChild.PrintView, page after page until it returns no further
        /// row; without ask (a sequence) to the default printer.
        /// </summary>
        private void Print(MDIChild child, bool preview, bool ask) {
            PrintDocument doc = new PrintDocument();
            doc.DocumentName = child.Text;
            doc.DefaultPageSettings.Landscape = BasicSettings.getInstance().PrintLandscape;
            doc.DefaultPageSettings.Color = BasicSettings.getInstance().PrintColor;
            doc.BeginPrint += delegate { m_printRow = 0; };
            doc.PrintPage += delegate (object sender, PrintPageEventArgs e) {
                m_printRow = child.PrintView(e, m_printRow);
                e.HasMorePages = m_printRow > 0;
            };
            if (preview) {
                PrintPreviewDialog dlg = new PrintPreviewDialog();
                dlg.Document = doc;
                dlg.ShowDialog(this);
            } else {
                PrintDialog dlg = new PrintDialog();
                dlg.Document = doc;
                if (!ask || dlg.ShowDialog(this) == DialogResult.OK) {
                    doc.Print();
                }
            }
        }

        #endregion

        #region devices

        /// <summary>
        /// Returns the device chosen last if it is of the wanted type (unkown: any; SMC includes
        /// SMCompact, as in Devices.Enumerate) and not of the excluded one; otherwise lets the user
        /// choose one. Null on cancel or if the chosen device does not fit.
        /// </summary>
        public static DeviceInfo DetermineSelectedDevice(DeviceInfo.DeviceType wanted, DeviceInfo.DeviceType excluded) {
            if (!DeviceFits(m_selectedDevice, wanted, excluded)) {
                DlgDeviceSelection dlg = new DlgDeviceSelection(wanted, excluded);
                if (dlg.ShowDialog() != DialogResult.OK) {
                    return null;
                }
                m_selectedDevice = dlg.GetSelectedDevice();
            }
            return DeviceFits(m_selectedDevice, wanted, excluded) ? m_selectedDevice : null;
        }

        private static bool DeviceFits(DeviceInfo device, DeviceInfo.DeviceType wanted, DeviceInfo.DeviceType excluded) {
            if (device == null || device.Device == excluded) {
                return false;
            }
            return wanted == DeviceInfo.DeviceType.unkown || device.Device == wanted
                || (wanted == DeviceInfo.DeviceType.SMC && device.Device == DeviceInfo.DeviceType.SMCompact);
        }

        /// <summary>
        /// Lets the user choose a device of any kind; it is used until another one is chosen.
        /// </summary>
        private void SelectDevice() {
            DlgDeviceSelection dlg = new DlgDeviceSelection(DeviceInfo.DeviceType.unkown, DeviceInfo.DeviceType.unkown);
            if (dlg.ShowDialog(this) == DialogResult.OK && dlg.GetSelectedDevice() != null) {
                m_selectedDevice = dlg.GetSelectedDevice();
            }
            deviceLabel.Text = m_selectedDevice == null ? "" : m_selectedDevice.GetIdentification();
        }

        /// <summary>
        /// Opens the properties dialog of the kind of the selected device.
        /// </summary>
        private void ShowDeviceProperties() {
            DeviceInfo device = DetermineSelectedDevice(DeviceInfo.DeviceType.unkown, DeviceInfo.DeviceType.unkown);
            deviceLabel.Text = device == null ? "" : device.GetIdentification();
            DlgDevicePropertiesBase dlg = device == null ? null : CreateDevicePropertiesDialog(device.Device);
            if (dlg != null) {
                dlg.ShowDialog(this);
            }
        }

        /// <summary>
        /// The properties dialog of a device kind; null for a kind without one.
        /// </summary>
        private static DlgDevicePropertiesBase CreateDevicePropertiesDialog(DeviceInfo.DeviceType type) {
            switch (type) {
                case DeviceInfo.DeviceType.SMC:
                    return new DlgDevicePropertiesSMC();
                case DeviceInfo.DeviceType.SMCompact:
                    return new DlgDevicePropertiesSMCompact();
                case DeviceInfo.DeviceType.SMP:
                    return new DlgDevicePropertiesSMP();
                case DeviceInfo.DeviceType.SME:
                    return new DlgDevicePropertiesSME();
                case DeviceInfo.DeviceType.FCU:
                    return new DlgDevicePropertiesFCU();
                case DeviceInfo.DeviceType.SMM:
                    return new DlgDevicePropertiesSMM();
                default:
                    return null;
            }
        }

        /// <summary>
        /// Lets the user choose a device, reads its directory and shows it in a new file manager.
        /// </summary>
        public void SelectDeviceStartConnection() {
            DlgDeviceSelection dlg = new DlgDeviceSelection();
            if (dlg.ShowDialog(this) != DialogResult.OK || dlg.GetSelectedDevice() == null) {
                return;
            }
            m_selectedDevice = dlg.GetSelectedDevice();
            deviceLabel.Text = m_selectedDevice.GetIdentification();
            ServiceMasterAbstractConnection connection = m_selectedDevice.Device == DeviceInfo.DeviceType.SMCompact ? (ServiceMasterAbstractConnection)new SMCompactConnection() : new SMCConnection();
            string[] content;
            if (connection.Open(m_selectedDevice, 0) != ConnectionStatus.OK) {
                MessageBox.Show(StringLoader.getInstance().LoadString("KEY_ERROR_OPEN_CONNECTION"), StringLoader.getInstance().LoadString("KEY_APPLICATION_TITLE"));
                return;
            }
            connection.ReceiveFileList("MEM:Projects/SD", out content);
            connection.Close();
            foreach (Form form in MdiChildren) {
                if (form is DlgFileManager) {
                    form.Close();
                }
            }
            DlgFileManager fileManager = new DlgFileManager(content[0], DlgDeviceSelection.getIPfromDeviceInfo(m_selectedDevice), connection, m_selectedDevice, this);
            fileManager.MdiParent = this;
            fileManager.Show();
        }

        /// <summary>
        /// Called by the online measurement on its device thread; the answer is handled on the
        /// window's thread. An update that takes longer than the window waited for it since the
        /// last one marks the update performance as bad, so the measurement window skips the
        /// graph on the next one.
        /// Lost sensors are named in the status strip; at the end the connection's error is shown,
        /// and with auto-repeat a measurement that was not stopped from the menu starts again.
        /// </summary>
        public void HandleOnlineMeasurementResponse(OnlineMeasurementResponse response) {
            if (InvokeRequired) {
                Invoke(new OnlineMeasurementResponseHandler(HandleOnlineMeasurementResponse), response);
                return;
            }
            OnlineMeasurementHandler handler = m_onlineMeasurementHandler;
            if (handler != null && handler.onlineState != OnlineMeasurementHandler.OnlineState.STOPPED) {
                StringLoader sl = StringLoader.getInstance();
                Stopwatch watch = Stopwatch.StartNew();
                handler.HandleResponse(response);
                if (response == OnlineMeasurementResponse.OMR_UPDATE) {
                    DateTime now = DateTime.Now;
                    IsOnlineUpdatePerformanceBad = watch.Elapsed > now - m_lastOnlineUpdate - watch.Elapsed;
                    m_lastOnlineUpdate = now;
                }
                string lostSensors = handler.getLostSensorInfo();
                if (lostSensors.Length > 0) {
                    UpdateStatusStripText(sl.LoadString("KEY_WARNING_SENSOR_LOST") + ": " + lostSensors);
                }
                if (response == OnlineMeasurementResponse.OMR_MAX_SAVE_TIME && m_onlineAutoRepeat && handler.IsWorking) {
                    // the period is over: this one ends and the next starts on its completion
                    handler.Stop();
                } else if (response == OnlineMeasurementResponse.OMR_COMPLETE || response == OnlineMeasurementResponse.OMR_ERROR) {
                    string error = handler.getLastCurrentConnectionErrorStr();
                    if (error.Length == 0 && response == OnlineMeasurementResponse.OMR_ERROR) {
                        // the SME connection keeps no error text
                        error = sl.LoadString("KEY_ERROR_DATA_TRANSFER");
                    }
                    if (error.Length > 0) {
                        MessageBox.Show(this, error, sl.LoadString("KEY_APPLICATION_TITLE"));
                    } else if (m_onlineAutoRepeat && !m_onlineStoppedByUser) {
                        StartOnlineMeasurement();
                    }
                }
            }
            updateActionItems(true);
        }

        public bool IsOnlineUpdatePerformanceBad { get; private set; }

        #endregion
    }
}
