/*
 * Runs the device menu's online measurements and memory read-out, and recovers the temporary files
 * of an interrupted measurement. AddOnlineItems builds the menu items, and UpdateOnlineItems
 * enables them from the current handler's state. StartOnline gathers the dialog's settings into
 * the m_onlineStart delegate. StartOnlineMeasurement then creates a fresh handler and runs that
 * delegate, and the sequence code reuses the same path. ReadOut opens a connection of the device's
 * kind and lists its stored recordings for the user. Each chosen recording goes through
 * ShowReadOutMeasurement into a new unsaved child window. OfferTemporaryFiles opens leftover
 * temporary files in the same unsaved way and then deletes them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SensoWin.Communication;
using SensoWin.DataClasses;
using SensoWin.Utilities;
using SensoWin.ViewClasses;

namespace SensoWin {
    /// <summary>
    /// The device menu's online measurement (start, pause, stop) and memory read-out, and the
    /// temporary files an interrupted online measurement leaves behind.
    /// </summary>
    public partial class MDIParent {

        /// <summary>
        /// One entry per start type, three in all; UpdateOnlineItems enables or disables them
        /// together.
        /// </summary>
        private List<ToolStripMenuItem> startOnlineItems = new List<ToolStripMenuItem>();
        private ToolStripMenuItem pauseOnlineItem;
        private ToolStripMenuItem stopOnlineItem;
        private ToolStripMenuItem readOutItem;
        // the last start with its settings, run again by auto-repeat
        private Func<ConnectionStatus> m_onlineStart;
        private bool m_onlineAutoRepeat;
        /// <summary>
        /// Reset to false by every start and set to true only when StopOnline stops a working
        /// handler.
        /// </summary>
        private bool m_onlineStoppedByUser;
        // end of the last refresh of the online measurement window
        private DateTime m_lastOnlineUpdate;

        /// <summary>
        /// The read-out item picks its device the same way as the start items; when no device comes
        /// back, the click does nothing.
        /// </summary>
        private void AddOnlineItems(ToolStripMenuItem deviceMenu) {
            AddStartOnlineItem(deviceMenu, "KEY_MENU_DEVICE_START_ONLINE", DlgDeviceStartOnline.DlgType.OnlineMeasure);
            AddStartOnlineItem(deviceMenu, "KEY_MENU_DEVICE_START_ONLINE_POINTS", DlgDeviceStartOnline.DlgType.OnlinePointMeasure);
            AddStartOnlineItem(deviceMenu, "KEY_MENU_DEVICE_START_ONLINE_PROJECT", DlgDeviceStartOnline.DlgType.OnlineProjectMeasure);
            pauseOnlineItem = AddMenu(deviceMenu.DropDownItems, "KEY_MENU_DEVICE_PAUSE_ONLINE");
            pauseOnlineItem.Click += delegate { PauseOnline(); };
            stopOnlineItem = AddMenu(deviceMenu.DropDownItems, "KEY_MENU_DEVICE_STOP_ONLINE");
            stopOnlineItem.Click += delegate { StopOnline(); };
            readOutItem = AddMenu(deviceMenu.DropDownItems, "KEY_MENU_DEVICE_READ_OUT");
            readOutItem.Click += delegate {
                DeviceInfo device = DetermineSelectedDevice(DeviceInfo.DeviceType.unkown, DeviceInfo.DeviceType.FCU);
                if (device != null) {
                    ReadOut(device);
                }
            };
        }

        private void AddStartOnlineItem(ToolStripMenuItem deviceMenu, string key, DlgDeviceStartOnline.DlgType type) {
            ToolStripMenuItem item = AddMenu(deviceMenu.DropDownItems, key);
            item.Click += delegate {
                // the FCU has no online measurement
                DeviceInfo device = DetermineSelectedDevice(DeviceInfo.DeviceType.unkown, DeviceInfo.DeviceType.FCU);
                if (device != null) {
                    StartOnline(device, type);
                }
            };
            startOnlineItems.Add(item);
        }

        /// <summary>
        /// Start and read-out are enabled only while IsMeasuring is false, that is with no handler
        /// yet or a STOPPED one. Pause and stop need a handler that IsWorking. Because working is
        /// tested first, the Checked line never touches a null handler.
        /// </summary>
        private void UpdateOnlineItems() {
            bool stopped = !IsMeasuring();
            bool working = m_onlineMeasurementHandler != null && m_onlineMeasurementHandler.IsWorking;
            foreach (ToolStripMenuItem item in startOnlineItems) {
                item.Enabled = stopped;
            }
            readOutItem.Enabled = stopped;
            pauseOnlineItem.Enabled = stopOnlineItem.Enabled = working;
            pauseOnlineItem.Checked = working && m_onlineMeasurementHandler.onlineState == OnlineMeasurementHandler.OnlineState.PAUSED;
        }

        /// <summary>
        /// The handler of the online measurement started last; null before the first.
        /// </summary>
        public OnlineMeasurementHandler onlineMeasurementHandler {
            get { return m_onlineMeasurementHandler; }
        }

        /// <summary>
        /// Asks for the settings of an online measurement (continuous, point or project) with the
        /// device and starts it in a new measurement window. With auto-save the handler keeps a
        /// temporary file of the recording.
        /// </summary>
        public void StartOnline(DeviceInfo device, DlgDeviceStartOnline.DlgType type) {
            DlgDeviceStartOnline dlg = new DlgDeviceStartOnline(device);
            dlg.AsPrjMeasure = type;
            if (dlg.ShowDialog(this) != DialogResult.OK) {
                return;
            }
            // OnlineMeasure, and any type not tested below, keeps the continuous mode.
            MDIChild.OnlineModeType mode = MDIChild.OnlineModeType.eOnlineMeasure;
            if (type == DlgDeviceStartOnline.DlgType.OnlinePointMeasure) {
                mode = MDIChild.OnlineModeType.eOnlinePointMeasure;
            } else if (type == DlgDeviceStartOnline.DlgType.OnlineProjectMeasure) {
                mode = MDIChild.OnlineModeType.eOnlineProjectMeasure;
            }
            int rate = dlg.GetTransmissionRate();
            MeasurementList viewList = dlg.GetMeasurementList();
            bool autoSave = dlg.AutoSave;
            bool autoRepeat = dlg.AutoRepeat;
            SMPProjectProperties smpProperties = dlg.SMPprojectProperties;
            SMCProjectProperties smcProperties = dlg.SMCprojectProperties;
            m_onlineAutoRepeat = autoRepeat;
            // The delegate captures the local copies of the settings rather than the dialog, so it
            // can run again after the dialog is gone. It reads m_onlineMeasurementHandler only
            // when called, so it starts whichever handler StartOnlineMeasurement has just created.
            // The auto-save file name is left empty here.
            m_onlineStart = delegate {
                return m_onlineMeasurementHandler.Start(device, rate, viewList, autoSave, "", autoRepeat, mode,
                    Sequence.SeqViewingType.eGraphView, smpProperties, smcProperties, this);
            };
            StartOnlineMeasurement();
        }

        /// <summary>
        /// Needs m_onlineStart to be set first. Each call replaces the handler, so
        /// onlineMeasurementHandler returns the newest one even when its start failed. A
        /// NO_SENSOR_ERROR status gets its own message, and every other non-OK status gets the
        /// connection message.
        /// </summary>
        private void StartOnlineMeasurement() {
            StringLoader sl = StringLoader.getInstance();
            m_onlineStoppedByUser = false;
            m_onlineMeasurementHandler = new OnlineMeasurementHandler();
            ConnectionStatus status = m_onlineStart();
            if (status != ConnectionStatus.OK) {
                MessageBox.Show(this, sl.LoadString(status == ConnectionStatus.NO_SENSOR_ERROR ? "KEY_ERROR_NO_SENSOR_CONNECTED" : "KEY_ERROR_OPEN_CONNECTION"),
                    sl.LoadString("KEY_APPLICATION_TITLE"));
            }
            // Runs after a failed start too, so the menu reflects the new handler's state.
            updateActionItems(true);
        }

        /// <summary>
        /// Pauses the view of the running online measurement or lets it go on; recording goes on.
        /// </summary>
        public void PauseOnline() {
            // Before the first start there is no handler, and the click only refreshes the items.
            if (m_onlineMeasurementHandler != null) {
                m_onlineMeasurementHandler.Pause();
            }
            updateActionItems(true);
        }

        /// <summary>
        /// Stops the running online measurement; its window keeps the recording.
        /// </summary>
        public void StopOnline() {
            // A handler that is not working is left alone and the user flag stays unchanged.
            if (m_onlineMeasurementHandler != null && m_onlineMeasurementHandler.IsWorking) {
                m_onlineStoppedByUser = true;
                m_onlineMeasurementHandler.Stop();
            }
            updateActionItems(true);
        }

        /// <summary>
        /// Reads stored measurements out of the memory of an SME (through its memory directory)
        /// or an SMM (its file list); the user takes all or some, each opens in a window of its own.
        /// </summary>
        public void ReadOut(DeviceInfo device) {
            StringLoader sl = StringLoader.getInstance();
            Connection connection;
            // Only SME and SMM devices are read; any other type returns without a message.
            if (device.Device == DeviceInfo.DeviceType.SME) {
                connection = new SMEConnection();
            } else if (device.Device == DeviceInfo.DeviceType.SMM) {
                connection = new SMConnection();
            } else {
                return;
            }
            if (connection.Open(device, 0) != ConnectionStatus.OK) {
                MessageBox.Show(this, sl.LoadString("KEY_DLG_DEVICE_READ_OUT_MESSAGE_NO_CONNECTION"), sl.LoadString("KEY_APPLICATION_TITLE"));
                return;
            }
            // Both readers open windows through this one delegate, so every read-out measurement
            // is shown the same way.
            ReadOutMeasurementHandler show = ShowReadOutMeasurement;
            UpdateStatusStripText(sl.LoadString("KEY_DLG_DEVICE_READ_OUT_MESSAGE_DIRECTORY"));
            bool done;
            // Any exception from the transfer counts as a failed transfer. The finally block
            // closes the connection in every case, including a cancelled choice.
            try {
                done = connection is SMEConnection ? ReadOutSME((SMEConnection)connection, show) : ReadOutSMM((SMConnection)connection, show);
            } catch (Exception) {
                done = false;
            } finally {
                connection.Close();
            }
            // On failure the status text is cleared and a message shown. A cancelled choice
            // returns true and shows the done text.
            UpdateStatusStripText(done ? sl.LoadString("KEY_DLG_DEVICE_READ_OUT_MESSAGE_DONE") : "");
            if (!done) {
                MessageBox.Show(this, sl.LoadString("KEY_DLG_DEVICE_READ_OUT_MESSAGE_NO_TRANSFER"), sl.LoadString("KEY_APPLICATION_TITLE"));
            }
        }

        /// <summary>
        /// Lets the user choose among the entries; null on cancel.
        /// </summary>
        private int[] ChooseReadOut(List<string> names, List<string> times) {
            DlgDeviceReadOut dlg = new DlgDeviceReadOut(names, times, false);
            if (dlg.ShowDialog(this) != DialogResult.OK) {
                return null;
            }
            UpdateStatusStripText(StringLoader.getInstance().LoadString("KEY_DLG_DEVICE_READ_OUT_MESSAGE_TRANSFER"));
            // The indices point into the names and times lists, which the callers build in the
            // order of their ranges or files.
            return dlg.GetSelectedMeasurements();
        }

        /// <summary>
        /// Page 0 is the memory directory; the first page of each recording names it.
        /// </summary>
        private bool ReadOutSME(SMEConnection connection, ReadOutMeasurementHandler show) {
            // Reads the single page 0.
            CommandGetPages directory = new CommandGetPages(0, 0);
            if (connection.Send(directory) != ConnectionStatus.OK) {
                return false;
            }
            List<MemoryMeasurementRange> ranges = MemoryDirectoryConverter.Convert(directory.pageData);
            List<string> names = new List<string>();
            List<string> times = new List<string>();
            // Names and times are added in the order of ranges, so an index chosen in the dialog
            // maps straight back to ranges[index]. One failed head page aborts the whole listing.
            foreach (MemoryMeasurementRange range in ranges) {
                CommandGetPages head = new CommandGetPages(range.firstPageIndex, range.firstPageIndex);
                if (connection.Send(head) != ConnectionStatus.OK) {
                    return false;
                }
                names.Add(ProjectPropertiesConverter.ConvertToProperties(head.pageData).name);
                // The memory parameters follow the project properties in the head page, starting
                // at streamLength.
                MemoryParameters parameters = MemoryParametersConverter.Convert(head.pageData, ProjectPropertiesConverter.streamLength);
                // mPktDateTime counts seconds from the start of 2000. For example, 90000 gives 2
                // Jan 2000 01:00:00, formatted in the current culture.
                times.Add(new DateTime(2000, 1, 1).AddSeconds(parameters.mPktDateTime).ToString());
            }
            int[] selected = ChooseReadOut(names, times);
            if (selected == null) {
                // A cancelled choice is not an error.
                return true;
            }
            // The first failed transfer stops the loop; windows already opened for earlier
            // selections stay open.
            foreach (int index in selected) {
                CommandGetPages pages = new CommandGetPages(ranges[index].firstPageIndex, ranges[index].lastPageIndex);
                if (connection.Send(pages) != ConnectionStatus.OK) {
                    return false;
                }
                show(MemoryMeasurementConverter.Convert(pages.pageData), new MDIChild());
            }
            return true;
        }

        /// <summary>
        /// A stored SMM measurement comes as the online data it was recorded from, converted with
        /// the device's current project.
        /// </summary>
        private bool ReadOutSMM(SMConnection connection, ReadOutMeasurementHandler show) {
            string[] files;
            string[] times;
            string projectXml;
            // The project file is fetched only after the file list succeeded. Both are needed
            // before the dialog is shown.
            if (connection.ReceiveFileList(out files, out times) != ConnectionStatus.OK
                || connection.ReceiveFile(SMConnection.SMM_PROJECT_FILE_NAME, out projectXml) != ConnectionStatus.OK) {
                return false;
            }
            // Deserialized once and used for every selected file, so all of them are converted
            // with the same project.
            SMProjectProperties properties = (SMProjectProperties)SerializationHelper.DeserializeObject(typeof(SMProjectProperties), projectXml, true);
            int[] selected = ChooseReadOut(new List<string>(files), new List<string>(times));
            if (selected == null) {
                return true;
            }
            foreach (int index in selected) {
                string data;
                if (connection.ReceiveFile(files[index], out data) != ConnectionStatus.OK) {
                    return false;
                }
                SMOnlineData onlineData = (SMOnlineData)SerializationHelper.DeserializeObject(typeof(SMOnlineData), data, false);
                // The converter takes the first channel's interval. An empty channel list throws
                // here, and ReadOut reports that as a failed transfer.
                OnlineMeasurementSMConverter converter = new OnlineMeasurementSMConverter(properties, (int)onlineData.channels[0].interval);
                string lostSensors;
                // The converter parses the raw file text itself and fills converter.measurement.
                converter.onlineSMMeasurementDataHandler(data, out lostSensors);
                // The device file name becomes the measurement's name, as it appeared in the
                // choice dialog.
                converter.measurement.name = files[index];
                show(converter.measurement, new MDIChild());
            }
            return true;
        }

        /// <summary>
        /// Wraps a single measurement in a new list with a y axis built for it before the window is
        /// shown.
        /// </summary>
        private void ShowReadOutMeasurement(Measurement measurement, MDIChild childForm) {
            childForm.measurementList = new MeasurementList();
            childForm.measurementList.measurements.Add(measurement);
            childForm.measurementList.viewingOptions.createYAxis(measurement);
            childForm.CreateChangeDetectionCopy();
            // not saved yet: closing asks for it
            childForm.originalFileNotSaved = true;
            childForm.MdiParent = this;
            childForm.Show();
            updateActionItems(true);
        }

        /// <summary>
        /// Offers the temporary files of an online measurement that was interrupted: each opens in
        /// a window of its own, unsaved. They are deleted either way.
        /// </summary>
        private void OfferTemporaryFiles() {
            StringLoader sl = StringLoader.getInstance();
            string[] files = TemporaryFileHelper.ListAllTemporaryFiles();
            // Without temporary files nothing is asked or deleted.
            if (files.Length == 0) {
                return;
            }
            if (MessageBox.Show(this, sl.LoadString("KEY_TEMP_FILES_FOUND_ON_STARTUP"), sl.LoadString("KEY_APPLICATION_TITLE"), MessageBoxButtons.YesNo) == DialogResult.Yes) {
                foreach (string file in files) {
                    OpenLocalMeasurementFile(file);
                    // OpenLocalMeasurementFile returns no window, so the new window is found by
                    // its filename. Every child showing that file is handled.
                    foreach (Form form in MdiChildren) {
                        MDIChild child = form as MDIChild;
                        if (child != null && child.filename == file) {
                            // Each matching window is detached from the temporary file, which is
                            // deleted below, and is marked unsaved under an empty name.
                            SerializationHelper.CloseFile(file);
                            child.filename = "";
                            child.originalFileNotSaved = true;
                            child.setTitelText();
                        }
                    }
                    // Keeps the temporary path out of the recent files list.
                    BasicSettings.getInstance().removeLastRecentFile(file);
                }
                UpdateRecentFileList();
            }
            // Runs after a No as well, so the files are offered only once.
            TemporaryFileHelper.DeleteAllTemporaryFiles();
        }
    }
}
