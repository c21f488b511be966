/*
 * A device-properties dialog for SMC devices that loads one SMCProjectProperties object from a
 * local file, the device's current project or a file on the device, lets five tab controls edit
 * it, and saves it to a file or a device directory. All five controls read and write the same
 * m_ProjectProperties instance: dataToView pushes it into the controls, and viewToData pulls edits
 * back, stopping at the first control that reports incomplete input. After every load or save, an
 * XML snapshot is taken, and HasChanges compares a fresh serialization against it. Device access
 * goes through OpenSMCConnection, and each caller closes the connection it receives on every exit
 * path.
 */
using System;
using System.Xml.Serialization;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using SensoWin.DataClasses;
using SensoWin.Utilities;
using Khendys.Controls;
using SensoWin.Communication;

namespace SensoWin.ViewClasses
{
    public class DlgDevicePropertiesSMC : DlgDevicePropertiesBase
    {
        #region init
        /// <summary>
        /// Each page control is created in InitView and kept here, so dataToView, viewToData and
        /// FillPrjView can reach all five in a fixed order.
        /// </summary>
        private CtrlDevicePropSMCompactProject m_CtrlDevicePropSMCProject;
        private CtrlDevicePropSMCUnitDisplay m_CtrlDevicePropSMCUnitDisplay;
        private CtrlDevicePropSMCRecord m_CtrlDevicePropSMCRecord;
        private CtrlDevicePropSMCompactMemory m_CtrlDevicePropSMCMemory;
        private CtrlDevicePropSMCAuxSensor m_CtrlDevicePropSMCAuxSensor;
        /// <summary>
        /// The one model edited by all pages; loads replace it as a whole rather than copying into
        /// it, so controls must be refilled through dataToView afterwards.
        /// </summary>
        private SMCProjectProperties m_ProjectProperties = new SMCProjectProperties();
        /// <summary>
        /// XML text of m_ProjectProperties at the last load or save; HasChanges calls Equals on it,
        /// so it must be set (InitView does this) before HasChanges runs.
        /// </summary>
        private string m_changeDetectionCopy = null;

        public DlgDevicePropertiesSMC()
        {
        }
        #endregion

        protected override void InitView()
        {
            helpProvider.SetHelpKeyword(this, "MESSGERAET_GERAETEEINSTELLUNGEN_VERWALTEN_HM3.htm");
            // The device type name from KEY_SMC is formatted into every source and destination
            // entry, so the combo order below has to match the case indexes in LoadSrcComboEntry
            // and SendDestComboEntry.
            StringLoader sl = StringLoader.getInstance();

            m_CtrlDevicePropSMCProject = new CtrlDevicePropSMCompactProject();
            m_CtrlDevicePropSMCUnitDisplay = new CtrlDevicePropSMCUnitDisplay();
            m_CtrlDevicePropSMCRecord = new CtrlDevicePropSMCRecord();
            m_CtrlDevicePropSMCMemory = new CtrlDevicePropSMCompactMemory();
            m_CtrlDevicePropSMCAuxSensor = new CtrlDevicePropSMCAuxSensor();

            // add type names to menus
            string typeName = sl.LoadString("KEY_SMC");
            AddSrcComboEntry(String.Format(sl.LoadString("KEY_DLG_DEVICE_PROP_FILE_PROP_MEASURE"), typeName));
            AddSrcComboEntry(String.Format(sl.LoadString("KEY_DLG_DEVICE_PROP_DEVICE_CURRENT"), typeName));
            AddSrcComboEntry(String.Format(sl.LoadString("KEY_DLG_DEVICE_PROP_DEVICE_FILE"), typeName));
            // Index 1 is the current-device entry, the second of the three source entries added
            // above.
            SelectSrcComboEntry(1);
            AddDestComboEntry(String.Format(sl.LoadString("KEY_DLG_DEVICE_PROP_FILE_PROP"), typeName));
            AddDestComboEntry(String.Format(sl.LoadString("KEY_DLG_DEVICE_PROP_DEVICE_DIR_DEVICE"), typeName));
            AddDestComboEntry(String.Format(sl.LoadString("KEY_DLG_DEVICE_PROP_DEVICE_DIR_SD"), typeName));
            AddDestComboEntry(String.Format(sl.LoadString("KEY_DLG_DEVICE_PROP_DEVICE_DIR_USB"), typeName));
            // Index 0 is the file destination, so saving defaults to a local .sccd file.
            SelectDestComboEntry(0);

            // add pages
            TabPage tb = new TabPage(sl.LoadString("KEY_DLG_DEVICE_PROP_AUX_SENS"));
            tb.Controls.Add(m_CtrlDevicePropSMCAuxSensor);
            tb.Controls[0].Dock = DockStyle.Fill;
            // Each page is inserted at position 0, so the pages are added in reverse; the project
            // page, added last, ends up in front of the other four.
            InsertPage(0, tb);
            tb = new TabPage(sl.LoadString("KEY_DLG_DEVICE_PROP_MEM"));
            tb.Controls.Add(m_CtrlDevicePropSMCMemory);
            tb.Controls[0].Dock = DockStyle.Fill;
            InsertPage(0, tb);
            tb = new TabPage(sl.LoadString("KEY_DLG_DEVICE_PROP_RECORD"));
            tb.Controls.Add(m_CtrlDevicePropSMCRecord);
            tb.Controls[0].Dock = DockStyle.Fill;
            InsertPage(0, tb);
            tb = new TabPage(sl.LoadString("KEY_DLG_DEVICE_PROP_UNIT_DISPLAY"));
            tb.Controls.Add(m_CtrlDevicePropSMCUnitDisplay);
            tb.Controls[0].Dock = DockStyle.Fill;
            InsertPage(0, tb);
            tb = new TabPage(sl.LoadString("KEY_DLG_DEVICE_PROP_PROJECT"));
            tb.Controls.Add(m_CtrlDevicePropSMCProject);
            tb.Controls[0].Dock = DockStyle.Fill;
            InsertPage(0, tb);

            // At this point the model is still a freshly constructed SMCProjectProperties, so the
            // controls show its defaults and the snapshot records that default state as unchanged.
            dataToView();
            CreateChangeDetectionCopy();
        }

        /// <summary>
        /// Source indexes match the three entries added in InitView: 0 local file, 1 current device
        /// project, 2 file chosen from the device's directories; any other index does nothing.
        /// </summary>
        protected override void LoadSrcComboEntry(int index)
        {
            switch (index)
            {
                default:
                    return;
                case 0: // from file
                    {
                        OpenFileDialog dlg = new OpenFileDialog();
                        // With no current source, the dialog opens in the configured measurement
                        // directory; otherwise it reopens the folder and name of the last source.
                        if (string.IsNullOrEmpty(SrcText))
                        {
                            dlg.InitialDirectory = BasicSettings.getInstance().measureDir;
                        }
                        else
                        {
                            dlg.FileName = Path.GetFileNameWithoutExtension(SrcText);
                            dlg.InitialDirectory = Path.GetDirectoryName(SrcText);
                        }
                        dlg.Filter = StringLoader.getInstance().LoadString("KEY_FILE_FILTER_SCCD") + "|" + StringLoader.getInstance().LoadString("KEY_FILE_FILTER_ALL_SCC_MEASURE") + "|" +
                                     StringLoader.getInstance().LoadString("KEY_FILE_FILTER_SCCO") + "|" + StringLoader.getInstance().LoadString("KEY_FILE_FILTER_SCCM");
                        if (dlg.ShowDialog() == DialogResult.OK)
                        {
                            try
                            {
                                // The file type is chosen by extension only: .sccd is a bare
                                // project file in XML, .scco a CBOR measurement file, and anything
                                // else is read as an XML measurement list.
                                if (Path.GetExtension(dlg.FileName).ToLower() == ".sccd")
                                {
                                    m_ProjectProperties = (SMCProjectProperties)SerializationHelper.DeserializeObject(typeof(SMCProjectProperties), dlg.FileName, false, true, true);
                                }
                                else if (Path.GetExtension(dlg.FileName).ToLower() == ".scco")
                                {
                                    CborHelper ch = new CborHelper();
                                    MeasurementList mListRead = ch.loadMeasurementDataFromFile(dlg.FileName, true, false);
                                    // Measurement files carry the project settings of their first
                                    // measurement; if the list is empty or that entry has none,
                                    // the method returns silently, leaving the model and SrcText
                                    // as they were.
                                    if (mListRead.measurements.Count >= 1 && mListRead.measurements[0].SMCProjectProperties != null)
                                    {
                                        m_ProjectProperties = mListRead.measurements[0].SMCProjectProperties;
                                    }
                                    else
                                        return;
                                }
                                else
                                {
                                    MeasurementList mList = (MeasurementList)SerializationHelper.DeserializeObject(typeof(MeasurementList), dlg.FileName, false, true, true);
                                    if (mList.measurements.Count >= 1 && mList.measurements[0].SMCProjectProperties != null)
                                    {
                                        m_ProjectProperties = mList.measurements[0].SMCProjectProperties;
                                    }
                                    else
                                        return;
                                }
                                // Reached only after a successful read: the dialog shows the new
                                // file, the controls are refilled, and viewToData writes their
                                // values back before the snapshot, so the baseline matches what
                                // the controls produce and an untouched dialog does not count as
                                // changed.
                                SrcText = dlg.FileName;
                                dataToView();
                                viewToData();
                                CreateChangeDetectionCopy();
                            }
                            catch (Exception e)
                            {
                                // Any read or cast failure only shows its message, so the previous
                                // model stays in place.
                                MessageBox.Show(e.Message, StringLoader.getInstance().LoadString("KEY_APPLICATION_TITLE"));
                            }
                        }
                    }
                    break;
                case 1: // from current device
                    LoadPropertiesFromSMC();
                    break;
                case 2: // from device file system
                    LoadPropertiesFromSMCDirectory();
                    break;
            }
        }

        /// <summary>
        /// Destination indexes match InitView: 0 local .sccd file, and 1 to 3 the device
        /// directories for flash, SD and USB.
        /// </summary>
        protected override void SendDestComboEntry(int index)
        {
            switch (index)
            {
                default:
                    return;
                case 0: // to file
                    {
                        SaveFileDialog dlg = new SaveFileDialog();
                        // The suggested save name is the source file's name without its extension;
                        // when there is no source file name, for example after a device load set
                        // SrcText to "", the project's Name is used instead.
                        string filename = System.IO.Path.GetFileNameWithoutExtension(SrcText);
                        if (filename.Length == 0)
                        {
                            filename = m_ProjectProperties.Name;
                        }
                        if (string.IsNullOrEmpty(SrcText))
                        {
                            dlg.InitialDirectory = BasicSettings.getInstance().measureDir;
                        }
                        else
                        {
                            dlg.InitialDirectory = Path.GetDirectoryName(SrcText);
                        }
                        dlg.FileName = filename;
                        dlg.Filter = StringLoader.getInstance().LoadString("KEY_FILE_FILTER_SCCD");
                        if (dlg.ShowDialog() == DialogResult.OK)
                        {
                            // Only m_ProjectProperties is written, as it stands in the model;
                            // SrcText then points at the new file, and the snapshot is retaken, so
                            // the saved state counts as unchanged.
                            SerializationHelper.SerializeObject(m_ProjectProperties, dlg.FileName, true, false);
                            SrcText = dlg.FileName;
                            CreateChangeDetectionCopy();
                        }
                    }
                    break;
                case 1: // to device flash
                    SendPropertiesToSMCDevice("MEM:Projects/FLASH");
                    break;
                case 2: // to device SD
                    SendPropertiesToSMCDevice("MEM:Projects/SD");
                    break;
                case 3: // to device USB
                    SendPropertiesToSMCDevice("MEM:Projects/USB");
                    break;
            }
        }

        /// <summary>
        /// On a page switch, edits are pulled into the model and then pushed back to all controls,
        /// so a value changed on one page shows on the others; the result of viewToData is not
        /// checked here.
        /// </summary>
        protected override void PageSelected(int index)
        {
            this.viewToData();
            this.dataToView();
        }

        protected override void dataToView()
        {
            // The destination field shows the project Name; SendPropertiesToSMCDevice later takes
            // the device file name from this text.
            DestText = m_ProjectProperties.Name;

            // Only controls that already sit on a tab page are refilled; all five are placed in
            // InitView before the first call.
            if (m_CtrlDevicePropSMCProject.Parent != null)
                m_CtrlDevicePropSMCProject.dataToView(m_ProjectProperties);
            if (m_CtrlDevicePropSMCUnitDisplay.Parent != null)
                m_CtrlDevicePropSMCUnitDisplay.dataToView(m_ProjectProperties);
            if (m_CtrlDevicePropSMCRecord.Parent != null)
                m_CtrlDevicePropSMCRecord.dataToView(m_ProjectProperties);
            if (m_CtrlDevicePropSMCMemory.Parent != null)
                m_CtrlDevicePropSMCMemory.dataToView(m_ProjectProperties);
            if (m_CtrlDevicePropSMCAuxSensor.Parent != null)
                m_CtrlDevicePropSMCAuxSensor.dataToView(m_ProjectProperties);
            // The rich-text project overview is rebuilt only while the project control is placed
            // on a page.
            if (m_CtrlDevicePropSMCProject.Parent != null && m_CtrlDevicePropSMCProject.Parent != null)
                FillPrjView();
        }

        // returns false if data not completely read
        protected override bool viewToData()
        {
            // The && chain stops at the first control that returns false, so later controls are
            // not read in that call, and the model may hold only part of the edits.
            return (m_CtrlDevicePropSMCProject.viewToData(m_ProjectProperties) &&
                    m_CtrlDevicePropSMCUnitDisplay.viewToData(m_ProjectProperties) &&
                    m_CtrlDevicePropSMCRecord.viewToData(m_ProjectProperties) &&
                    m_CtrlDevicePropSMCMemory.viewToData(m_ProjectProperties) &&
                    m_CtrlDevicePropSMCAuxSensor.viewToData(m_ProjectProperties));
        }

        /// <summary>
        /// Builds the read-only overview text: a header with the source path and a date, then one
        /// section appended by each page control in the same order as the tabs.
        /// </summary>
        private void FillPrjView()
        {
            StringLoader sl = StringLoader.getInstance();
            Font headingFontL = new Font("Arial", 14, FontStyle.Bold);
            Font headingFontM = new Font("Arial", 12, FontStyle.Regular);
            Font headingFontS = new Font("Arial", 10, FontStyle.Bold);
            Font normalFont = new Font("Arial", 10, FontStyle.Regular);
            // Setting Text to "" empties the box, so each call rebuilds the overview from scratch
            // instead of appending to the old one.
            ExRichTextBoxPrjView.Text = ""; // delete all

            // file & date
            ExRichTextBoxPrjView.InsertTextAsRtf(sl.LoadString("KEY_DLG_DEVICE_PROP_FILE") + ": ", headingFontS);
            ExRichTextBoxPrjView.InsertTextAsRtf(SrcText + CRLF, normalFont);
            ExRichTextBoxPrjView.InsertTextAsRtf(sl.LoadString("KEY_CSV_DATE") + ": ", headingFontS);
            // The date is the source file's last write time when SrcText names an existing file;
            // after a device load, SrcText is "", so today's date is shown instead.
            DateTime writeTime = System.DateTime.Now;
            if (File.Exists(SrcText))
            {
                writeTime = File.GetLastWriteTime(SrcText);
            }
            ExRichTextBoxPrjView.InsertTextAsRtf(writeTime.ToShortDateString() + CRLF, normalFont);

            m_CtrlDevicePropSMCProject.FillProjectView(ExRichTextBoxPrjView);
            m_CtrlDevicePropSMCUnitDisplay.FillProjectView(ExRichTextBoxPrjView);
            m_CtrlDevicePropSMCRecord.FillProjectView(ExRichTextBoxPrjView);
            m_CtrlDevicePropSMCMemory.FillProjectView(ExRichTextBoxPrjView);
            m_CtrlDevicePropSMCAuxSensor.FillProjectView(ExRichTextBoxPrjView);
        }

        /// <summary>
        /// Serializes the whole model with XmlSerializer, so any serialized field, including ones
        /// no page shows, takes part in change detection.
        /// </summary>
        private void CreateChangeDetectionCopy()
        {
            XmlSerializer xmlSerializer = new XmlSerializer(m_ProjectProperties.GetType());
            StringWriter textWriter = new StringWriter();
            xmlSerializer.Serialize(textWriter, m_ProjectProperties);
            m_changeDetectionCopy = textWriter.GetStringBuilder().ToString();
        }

        /// <summary>
        /// A failed viewToData counts as a change, so incomplete input is never treated as
        /// unchanged; otherwise, the model is serialized the same way as the snapshot, and the two
        /// strings are compared exactly.
        /// </summary>
        protected override bool HasChanges()
        {
            bool res = false;
            if (!viewToData())
                res = true;
            else
            {
                XmlSerializer xmlSerializer = new XmlSerializer(m_ProjectProperties.GetType());
                StringWriter textWriter = new StringWriter();
                xmlSerializer.Serialize(textWriter, m_ProjectProperties);
                string newCopy = textWriter.GetStringBuilder().ToString();
                res = !m_changeDetectionCopy.Equals(newCopy);
            }
            return res;
        }

        /// <summary>
        /// Returns an open connection to the SMC device picked through MDIParent, or null when no
        /// device is chosen or opening fails; on failure, it shows the device's last error text if
        /// there is one, else a generic message, so callers just return on null.
        /// </summary>
        private SMCConnection OpenSMCConnection()
        {
            DeviceInfo dev = MDIParent.DetermineSelectedDevice(DeviceInfo.DeviceType.SMC, DeviceInfo.DeviceType.unkown);
            if (dev == null)
                return null;
            SMCConnection conn = new SMCConnection();
            if (conn.Open(dev) != ConnectionStatus.OK)
            {
                if (conn.GetLastReceivedError() != null)
                    MessageBox.Show(conn.GetLastReceivedError());
                else
                    MessageBox.Show(StringLoader.getInstance().LoadString("KEY_ERROR_OPEN_CONNECTION"), StringLoader.getInstance().LoadString("KEY_APPLICATION_TITLE"));
                return null;
            }
            return conn;
        }

        /// <summary>
        /// Lists six device directories, lets the user pick one entry, and loads project settings
        /// from it; the connection is closed on every exit path.
        /// </summary>
        private void LoadPropertiesFromSMCDirectory()
        {
            SMCConnection conn = OpenSMCConnection();
            if (conn == null)
                return;

            string[] dirKeys = { "Projects/FLASH", "Projects/SD", "Projects/USB", "Measurements/FLASH", "Measurements/SD", "Measurements/USB" };
            List<string> fileNames = new List<string>();
            foreach (string dirKey in dirKeys)
            {
                string[] fNames;
                // A failed listing of any one directory aborts the whole read, including entries
                // gathered from earlier directories.
                if (conn.ReceiveFileList(dirKey, out fNames) != ConnectionStatus.OK)
                {
                    conn.Close();
                    string receiveError = conn.GetLastReceivedError();
                    MessageBox.Show(StringLoader.getInstance().LoadString("KEY_ERROR_READ_DIRECTORY"), StringLoader.getInstance().LoadString("KEY_APPLICATION_TITLE"));
                    return;
                }
                // fNames[0] is the listing, one "name<TAB>size<TAB>date<TAB>type" row per entry
                foreach (string row in (fNames[0] ?? "").Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    // Only the first tab-separated column is kept, prefixed by the directory key;
                    // for example, a row "P1.sccd<TAB>2048<TAB>...<TAB>..." in Projects/SD becomes
                    // "Projects/SD/P1.sccd".
                    fileNames.Add(dirKey + "/" + row.Split('\t')[0]);
                }
            }
            if (fileNames.Count == 0)
            {
                conn.Close();
                MessageBox.Show(StringLoader.getInstance().LoadString("KEY_ERROR_NO_DATASETS"), StringLoader.getInstance().LoadString("KEY_APPLICATION_TITLE"));
                return;
            }

            // The dialog shows the combined list, and the indexes it returns point into fileNames.
            DlgDeviceReadOut dlgSMCFileList = new DlgDeviceReadOut(fileNames, null, true);
            if (DialogResult.OK != dlgSMCFileList.ShowDialog(this))
            {
                conn.Close();
                return;
            }
            int[] selected = dlgSMCFileList.GetSelectedMeasurements();
            if (selected == null || selected.Length == 0)
            {
                conn.Close();
                return; // nothing to read out
            }
            // Only the first selected entry is read, even when several are selected.
            int selectedProject = selected[0];
            string receivedFile;
            if (conn.ReceiveFile(fileNames[selectedProject], out receivedFile) == ConnectionStatus.OK)
            {
                try
                {
                    // Entries ending in .sccd are read as a project; anything else, including
                    // files from the Measurements directories, is read as a measurement list, and
                    // the first measurement's project settings are used.
                    if (System.IO.Path.GetExtension(fileNames[selectedProject]).ToLower() == ".sccd")
                    {
                        m_ProjectProperties = (SMCProjectProperties)SerializationHelper.DeserializeObject(typeof(SMCProjectProperties), receivedFile, true);
                    }
                    else
                    {
                        MeasurementList mList = null;
                        mList = (MeasurementList)SerializationHelper.DeserializeObject(typeof(MeasurementList), receivedFile, true);
                        if (mList.measurements.Count >= 1 && mList.measurements[0].SMCProjectProperties != null)
                            m_ProjectProperties = mList.measurements[0].SMCProjectProperties;
                        else
                        {
                            conn.Close();
                            MessageBox.Show(StringLoader.getInstance().LoadString("KEY_ERROR_READ_PROPERTIES"), StringLoader.getInstance().LoadString("KEY_APPLICATION_TITLE"));
                            return;
                        }
                    }
                    // The source is on the device, not a local file, so SrcText is cleared; this
                    // makes a later file save fall back to the project Name and the overview show
                    // today's date.
                    SrcText = "";
                    dataToView();
                    viewToData();
                    CreateChangeDetectionCopy();
                }
                catch (Exception e)
                {
                    conn.Close();
                    MessageBox.Show(e.Message, StringLoader.getInstance().LoadString("KEY_APPLICATION_TITLE"));
                    return;
                }
            }
            conn.Close();
        }

        /// <summary>
        /// Reads the device's active project, always Projects/Current/Project.xml, then refreshes
        /// the controls and the snapshot in the same order as the other loaders.
        /// </summary>
        private void LoadPropertiesFromSMC()
        {
            SMCConnection conn = OpenSMCConnection();
            if (conn == null)
                return;

            string receivedFile;
            // On failure, the device's own error, if any, is shown first, followed by the generic
            // read error, so the user may see two message boxes.
            if (conn.ReceiveFile("Projects/Current/Project.xml", out receivedFile) != ConnectionStatus.OK)
            {
                conn.Close();
                if (conn.GetLastReceivedError() != null)
                    MessageBox.Show(conn.GetLastReceivedError(), StringLoader.getInstance().LoadString("KEY_APPLICATION_TITLE"));
                MessageBox.Show(StringLoader.getInstance().LoadString("KEY_ERROR_READ_PROPERTIES"), StringLoader.getInstance().LoadString("KEY_APPLICATION_TITLE"));
                return;
            }
            // The connection is closed before parsing because the file content is already in
            // receivedFile.
            conn.Close();
            // show properties in dialog
            try
            {
                m_ProjectProperties = (SMCProjectProperties)SerializationHelper.DeserializeObject(typeof(SMCProjectProperties), receivedFile, true);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, StringLoader.getInstance().LoadString("KEY_APPLICATION_TITLE"));
                return;
            }
            SrcText = "";
            dataToView();
            viewToData();
            CreateChangeDetectionCopy();
        }

        /// <summary>
        /// dir_key is a device directory such as "MEM:Projects/SD"; the target name comes from
        /// DestText, so DestText "Trial.sccd" gives "Trial" and the path
        /// "MEM:Projects/SD//Trial.sccd".
        /// </summary>
        private void SendPropertiesToSMCDevice(string dir_key)
        {
            string smcFile;
            // The Projects/Current/Project.xml key is used as the full target path without adding
            // a name; the callers in SendDestComboEntry pass only the three MEM:Projects keys.
            if (dir_key == "Projects/Current/Project.xml")
            {
                // current project is always file Project.xml
                smcFile = dir_key;
            }
            else
            {
                // build complete path
                smcFile = Path.GetFileNameWithoutExtension(DestText);
                // An empty DestText means there is no name to build a path from, so nothing is
                // sent and no connection is opened.
                if (smcFile.Length <= 0)
                {
                    MessageBox.Show(StringLoader.getInstance().LoadString("KEY_ERROR_FILENAME_NOT_DEFINED"), StringLoader.getInstance().LoadString("KEY_APPLICATION_TITLE"));
                    return;
                }
                smcFile = dir_key + "//" + smcFile + ".sccd";
            }
            SMCConnection conn = OpenSMCConnection();
            if (conn == null)
                return;

            // The checksum field is set on the model before serializing, so the sent file contains
            // it, and it stays in the model afterwards.
            m_ProjectProperties.cs = SerializationHelper.calcCS(m_ProjectProperties);
            if (conn.SendFile(smcFile, SerializationHelper.SerializeObject(m_ProjectProperties)) != ConnectionStatus.OK)
            {
                conn.Close();
                if (conn.GetLastReceivedError() != null)
                    MessageBox.Show(conn.GetLastReceivedError(), StringLoader.getInstance().LoadString("KEY_APPLICATION_TITLE"));

                MessageBox.Show(StringLoader.getInstance().LoadString("KEY_ERROR_WRITE_PROPERTIES"), StringLoader.getInstance().LoadString("KEY_APPLICATION_TITLE"));
                return;
            }
            conn.Close();
            // The snapshot is retaken only after a successful send, so a failed write still counts
            // as having unsaved changes.
            CreateChangeDetectionCopy();
        }
    }
}
