using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using SensoWin.Communication;
using SensoWin.DataClasses;
using SensoWin.Utilities;
using SensoWin.ViewClasses;

namespace SensoWin {
    /// <summary>
    /// Auto sequences, VNC and the device language of the main window. A connected sequence
    /// (BasicSettings.connectedSequences) waits for its start, runs an online measurement on its
    /// device, stops it after StopTime and saves it to AutoSaveFile.
    /// </summary>
    public partial class MDIParent {

        // the connected sequences by file
        private Dictionary<string, Sequence> m_sequences = new Dictionary<string, Sequence>();
        // Sequence.IntervallReached fires within two seconds of the interval time
        private Timer m_sequenceTimer = new Timer { Interval = 1000 };
        private DateTime m_sequenceStarted;
        private MDIChild m_sequenceWindow;
        private string m_sequenceStatus;

        private void AddSequenceItems(ToolStripMenuItem seqMenu) {
            AddMenu(seqMenu.DropDownItems, "KEY_MENU_SEQ_NEW").Click += delegate { EditSequence(null); };
            AddMenu(seqMenu.DropDownItems, "KEY_MENU_SEQ_EDIT").Click += delegate { EditSequence(ChooseSequenceFile()); };
            AddMenu(seqMenu.DropDownItems, "KEY_MENU_SEQ_ASSIGN").Click += delegate { ConnectSequence(ChooseSequenceFile()); };
            AddMenu(seqMenu.DropDownItems, "KEY_MENU_SEQ_DELETE").Click += delegate { DeleteSequence(ChooseSequenceFile()); };
            seqMenu.DropDownItems.Add(new ToolStripSeparator());
            AddMenu(seqMenu.DropDownItems, "KEY_MENU_SEQ_START").Click += delegate {
                foreach (Sequence sequence in m_sequences.Values) {
                    if ((sequence.WaitForManOnlineStart() || sequence.WaitForManOnlinePrjStart()) && !IsMeasuring()) {
                        StartSequence(sequence);
                        break;
                    }
                }
            };
            AddMenu(seqMenu.DropDownItems, "KEY_MENU_SEQ_STOP").Click += delegate {
                if (RunningSequence() != null) {
                    StopOnline();
                }
            };
            m_sequenceTimer.Tick += SequenceTimer_Tick;
            m_sequenceTimer.Start();
            Disposed += delegate { m_sequenceTimer.Dispose(); };
            // the sequences connected in the last session
            Shown += delegate {
                foreach (string file in BasicSettings.getInstance().connectedSequences.ToArray()) {
                    ConnectSequence(file);
                }
            };
        }

        private string ChooseSequenceFile() {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = StringLoader.getInstance().LoadString("KEY_FILE_FILTER_SCSQ");
            dlg.InitialDirectory = BasicSettings.getInstance().measureDir;
            return dlg.ShowDialog(this) == DialogResult.OK ? dlg.FileName : null;
        }

        private static Sequence LoadSequence(string file) {
            try {
                return (Sequence)SerializationHelper.DeserializeObject(typeof(Sequence), file, false, true, false);
            } catch (Exception) {
                MessageBox.Show(string.Format(StringLoader.getInstance().LoadString("KEY_ERROR_LOAD_MEASUREMENT"), file), StringLoader.getInstance().LoadString("KEY_APPLICATION_TITLE"));
                return null;
            }
        }

        /// <summary>
        /// Edits the sequence of a file, or a new one (file null), saves it with its desktop link
        /// and connects it anew.
        /// </summary>
        private void EditSequence(string file) {
            Sequence sequence = file == null ? new Sequence() : LoadSequence(file);
            if (sequence == null) {
                return;
            }
            DlgSequence dlg = new DlgSequence();
            dlg.Sequence = sequence;
            if (dlg.ShowDialog(this) != DialogResult.OK) {
                return;
            }
            if (file == null) {
                SaveFileDialog saveDlg = new SaveFileDialog();
                saveDlg.Filter = StringLoader.getInstance().LoadString("KEY_FILE_FILTER_SCSQ");
                saveDlg.InitialDirectory = BasicSettings.getInstance().measureDir;
                saveDlg.FileName = sequence.Name;
                if (saveDlg.ShowDialog(this) != DialogResult.OK) {
                    return;
                }
                file = saveDlg.FileName;
            }
            try {
                SerializationHelper.SerializeObject(sequence, file, true, false);
                sequence.ManageLink(file);
            } catch (Exception) {
                MessageBox.Show(string.Format(StringLoader.getInstance().LoadString("KEY_ERROR_FILE_WRITE"), file), StringLoader.getInstance().LoadString("KEY_APPLICATION_TITLE"));
                return;
            }
            Sequence connected;
            if (m_sequences.TryGetValue(file, out connected) && connected.StatusX == Sequence.SeqStatus.Waiting) {
                DisconnectSequence(connected);
            }
            ConnectSequence(file);
        }

        /// <summary>
        /// Connects the sequence of a file (menu, desktop link, last session) to a device of its
        /// type; from now on it waits for its start.
        /// </summary>
        private void ConnectSequence(string file) {
            if (file == null || m_sequences.ContainsKey(file)) {
                return;
            }
            Sequence sequence = File.Exists(file) ? LoadSequence(file) : null;
            List<string> connected = BasicSettings.getInstance().connectedSequences;
            connected.Remove(file);
            if (sequence == null) {
                return;
            }
            DeviceInfo.DeviceType[] types = { DeviceInfo.DeviceType.SME, DeviceInfo.DeviceType.SMP, DeviceInfo.DeviceType.SMC, DeviceInfo.DeviceType.SMM, DeviceInfo.DeviceType.SMCompact };
            if (!sequence.CheckDevice(DetermineSelectedDevice(types[(int)sequence.DeviceType], DeviceInfo.DeviceType.FCU))) {
                return;
            }
            sequence.StartTime = DateTime.Now;
            sequence.StatusX = Sequence.SeqStatus.Waiting;
            m_sequences[file] = sequence;
            connected.Add(file);
        }

        private void DisconnectSequence(Sequence sequence) {
            foreach (KeyValuePair<string, Sequence> entry in m_sequences) {
                if (entry.Value == sequence) {
                    m_sequences.Remove(entry.Key);
                    BasicSettings.getInstance().connectedSequences.Remove(entry.Key);
                    return;
                }
            }
        }

        private void DeleteSequence(string file) {
            if (file == null) {
                return;
            }
            Sequence sequence;
            if (m_sequences.TryGetValue(file, out sequence)) {
                if (sequence.StatusX == Sequence.SeqStatus.Running) {
                    MessageBox.Show(StringLoader.getInstance().LoadString("KEY_ERROR_STILL_SEQUENCE_ACTIVE"), StringLoader.getInstance().LoadString("KEY_APPLICATION_TITLE"));
                    return;
                }
                DisconnectSequence(sequence);
            }
            sequence = LoadSequence(file);
            if (sequence != null) {
                sequence.DesktopLink = false;
                sequence.ManageLink(file);
                File.Delete(file);
            }
        }

        private bool IsMeasuring() {
            return m_onlineMeasurementHandler != null && m_onlineMeasurementHandler.onlineState != OnlineMeasurementHandler.OnlineState.STOPPED;
        }

        private Sequence RunningSequence() {
            foreach (Sequence sequence in m_sequences.Values) {
                if (sequence.StatusX == Sequence.SeqStatus.Running) {
                    return sequence;
                }
            }
            return null;
        }

        /// <summary>
        /// Starts due sequences, stops a running one after its StopTime and finishes it when its
        /// measurement has ended. Only one online measurement runs at a time.
        /// </summary>
        private void SequenceTimer_Tick(object sender, EventArgs e) {
            StringLoader sl = StringLoader.getInstance();
            bool measuring = IsMeasuring();
            Sequence running = RunningSequence();
            if (running != null && !measuring) {
                FinishSequence(running);
            } else if (running != null && running.StopTime > 0 && m_onlineMeasurementHandler.IsWorking
                && DateTime.Now >= m_sequenceStarted.AddSeconds(running.StopTime)) {
                StopOnline();
            }
            foreach (Sequence sequence in new List<Sequence>(m_sequences.Values)) {
                if (!measuring && sequence.StatusX == Sequence.SeqStatus.Waiting && sequence.AutoStart
                    && (sequence.IntervallType == Sequence.SeqIntervallType.eIntervallMeasure ? sequence.IntervallReached() : DateTime.Now >= sequence.StartTime)) {
                    measuring = StartSequence(sequence);
                }
                string state = sequence.StatusX == Sequence.SeqStatus.Running ? "KEY_SEQ_ACTIVE_MEASURE"
                    : sequence.AutoStart ? "KEY_SEQ_ACTIVE_WAIT_FOR_AUTO_START" : "KEY_SEQ_ACTIVE_WAIT_FOR_USER_START";
                state = sequence.Name + ": " + sl.LoadString(state);
                // other messages stay until the state changes
                if (state != m_sequenceStatus) {
                    m_sequenceStatus = state;
                    UpdateStatusStripText(state);
                }
            }
        }

        /// <summary>
        /// Starts the online measurement of a sequence on its device, as the device menu does. A
        /// single sequence that cannot start is disconnected; an interval sequence waits for its
        /// next interval.
        /// </summary>
        private bool StartSequence(Sequence sequence) {
            MDIChild.OnlineModeType mode = MDIChild.OnlineModeType.eOnlineMeasure;
            SMPProjectProperties smpProject = null;
            SMCProjectProperties smcProject = null;
            if (sequence.ProjectType == Sequence.SeqProjectType.eProjectMeasure) {
                // as a device-settings file opened in DlgDeviceStartOnline
                mode = MDIChild.OnlineModeType.eOnlineProjectMeasure;
                try {
                    if (sequence.SelectedDevice.Device == DeviceInfo.DeviceType.SMP) {
                        smpProject = (SMPProjectProperties)SerializationHelper.DeserializeObject(typeof(SMPProjectProperties), sequence.ProjectFile, false, true, true);
                    } else {
                        smcProject = (SMCProjectProperties)SerializationHelper.DeserializeObject(typeof(SMCProjectProperties), sequence.ProjectFile, false, true, true);
                    }
                } catch (Exception) {
                    // the device's own project is measured then
                }
            }
            // the viewing options of the view template, as DlgDeviceStartOnline loads its view file
            MeasurementList viewList = null;
            try {
                if (sequence.ViewTemplateFile.Length > 0) {
                    viewList = DlgDeviceStartOnline.LoadViewFile(sequence.ViewTemplateFile);
                }
            } catch (Exception) {
                // the default view then
            }
            m_onlineAutoRepeat = sequence.AutoRepeat;
            m_onlineStart = delegate {
                return m_onlineMeasurementHandler.Start(sequence.SelectedDevice, sequence.TransmissionRate, viewList, sequence.AutoSave, sequence.AutoSaveFile,
                    sequence.AutoRepeat, mode, sequence.ViewingType, smpProject, smcProject, this);
            };
            // no further start while a failure is shown
            m_sequenceTimer.Stop();
            StartOnlineMeasurement();
            m_sequenceTimer.Start();
            if (m_onlineMeasurementHandler.onlineState != OnlineMeasurementHandler.OnlineState.STOPPED) {
                sequence.StatusX = Sequence.SeqStatus.Running;
                m_sequenceStarted = DateTime.Now;
                m_sequenceWindow = ActiveChild;
                // the report texts of the sequence go with its measurement
                m_sequenceWindow.measurementList.comment = sequence.comment;
                m_sequenceWindow.measurementList.header = sequence.header;
                m_sequenceWindow.measurementList.footer = sequence.footer;
                return true;
            }
            if (sequence.IntervallType == Sequence.SeqIntervallType.eSingleMeasure) {
                DisconnectSequence(sequence);
            }
            return false;
        }

        /// <summary>
        /// Saves the ended measurement of a sequence to its AutoSaveFile without asking, and with
        /// AutoPrint prints its window to the default printer. A single sequence is then done; an
        /// interval sequence waits for its next interval until all of them have started.
        /// </summary>
        private void FinishSequence(Sequence sequence) {
            // no further tick while a message is shown
            m_sequenceTimer.Stop();
            if (m_sequenceWindow != null && !m_sequenceWindow.IsDisposed) {
                if (sequence.AutoSave && sequence.AutoSaveFile.Length > 0) {
                    m_sequenceWindow.filename = sequence.AutoSaveFile;
                    saveChildWindow(m_sequenceWindow, false, false);
                }
                if (sequence.AutoPrint) {
                    try {
                        Print(m_sequenceWindow, false, false);
                    } catch (Exception ex) {
                        // e.g. no printer installed
                        MessageBox.Show(this, ex.Message, StringLoader.getInstance().LoadString("KEY_APPLICATION_TITLE"));
                    }
                }
            }
            m_sequenceTimer.Start();
            m_sequenceWindow = null;
            sequence.StatusX = Sequence.SeqStatus.Waiting;
            if (sequence.IntervallType == Sequence.SeqIntervallType.eSingleMeasure || sequence.AllIntervallsStarted()) {
                DisconnectSequence(sequence);
            }
        }

        private void ChangeDeviceLanguage() {
            DeviceInfo device = DetermineSelectedDevice(DeviceInfo.DeviceType.unkown, DeviceInfo.DeviceType.FCU);
            if (device != null) {
                new DlgDeviceLanguage(device).ShowDialog(this);
            }
        }
    }
}
