/*
 * Edits SMCompact project properties in a tabbed dialog whose base class supplies the source and
 * destination combo boxes, tab insertion and a rich-text project summary. One SMCProjectProperties
 * object is shared by five tab controls: dataToView pushes it into each control that sits on a
 * tab, and viewToData pulls the values back, stopping at the first control that reports failure.
 * Properties can be loaded from a file, from the device's current project or from a file picked
 * from the device's folders. They can be saved to a file or sent to one of three storage locations
 * on the device. After each successful load or save an XML snapshot is taken, and HasChanges
 * compares the current properties against it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.IO;
using SensoWin.DataClasses;
using SensoWin.Utilities;
using SensoWin.Communication;

namespace SensoWin.ViewClasses
{
    public class DlgDevicePropertiesSMCompact : DlgDevicePropertiesBase
    {
        /// <summary>
        /// The single properties object shared by all tabs; every load replaces it wholesale, so
        /// the tab controls must be refreshed through dataToView afterwards.
        /// </summary>
        SMCProjectProperties m_ProjectProperties = new SMCProjectProperties();
        CtrlDevicePropSMCompactProject m_CtrlDevicePropSMCProject;
        CtrlDevicePropSMCompactUnitDisplay m_CtrlDevicePropSMCUnitDisplay;
        CtrlDevicePropSMCompactRecord m_CtrlDevicePropSMCRecord;
        CtrlDevicePropSMCompactMemory m_CtrlDevicePropSMCMemory;
        CtrlDevicePropSMCompactAuxSensor m_CtrlDevicePropSMCAuxSensor;
        /// <summary>
        /// XML text of m_ProjectProperties as of the last load or save; HasChanges compares a fresh
        /// serialization against it.
        /// </summary>
        string m_changeDetectionCopy;

        public DlgDevicePropertiesSMCompact()
        {
        }

        protected override void InitView()
        {
            helpProvider.SetHelpKeyword(this, "MESSGERAET_GERAETEEINSTELLUNGEN_VERWALTEN_HM3.htm");

            StringLoader loader = StringLoader.getInstance();

            m_CtrlDevicePropSMCProject = new CtrlDevicePropSMCompactProject();
            m_CtrlDevicePropSMCUnitDisplay = new CtrlDevicePropSMCompactUnitDisplay();
            m_CtrlDevicePropSMCRecord = new CtrlDevicePropSMCompactRecord();
            m_CtrlDevicePropSMCMemory = new CtrlDevicePropSMCompactMemory();
            m_CtrlDevicePropSMCAuxSensor = new CtrlDevicePropSMCompactAuxSensor();

            String deviceType = loader.LoadString("KEY_SMCO");

            // Source entries by index are 0 file, 1 the device's current project, 2 a file from
            // the device's folders; the indexes must stay in step with the switch in
            // LoadSrcComboEntry.
            AddSrcComboEntry(String.Format(loader.LoadString("KEY_DLG_DEVICE_PROP_FILE_PROP_MEASURE"), deviceType));
            AddSrcComboEntry(String.Format(loader.LoadString("KEY_DLG_DEVICE_PROP_DEVICE_CURRENT"), deviceType));
            AddSrcComboEntry(String.Format(loader.LoadString("KEY_DLG_DEVICE_PROP_DEVICE_FILE"), deviceType));
            SelectSrcComboEntry(1);

            // Destination entries by index are 0 file, 1 internal flash, 2 SD card, 3 USB; the
            // indexes must stay in step with the switch in SendDestComboEntry.
            AddDestComboEntry(String.Format(loader.LoadString("KEY_DLG_DEVICE_PROP_FILE_PROP"), deviceType));
            AddDestComboEntry(String.Format(loader.LoadString("KEY_DLG_DEVICE_PROP_DEVICE_DIR_DEVICE"), deviceType));
            AddDestComboEntry(String.Format(loader.LoadString("KEY_DLG_DEVICE_PROP_DEVICE_DIR_SD"), deviceType));
            AddDestComboEntry(String.Format(loader.LoadString("KEY_DLG_DEVICE_PROP_DEVICE_DIR_USB"), deviceType));
            SelectDestComboEntry(0);

            TabPage tabAuxSens = new TabPage(loader.LoadString("KEY_DLG_DEVICE_PROP_AUX_SENS"));
            tabAuxSens.Controls.Add(m_CtrlDevicePropSMCAuxSensor);
            tabAuxSens.Controls[0].Dock = DockStyle.Fill;
            // Each page is inserted at index 0, so the final order is the reverse of insertion:
            // project, unit display, record, memory, auxiliary sensor.
            InsertPage(0, tabAuxSens);

            TabPage tabMemory = new TabPage(loader.LoadString("KEY_DLG_DEVICE_PROP_MEM"));
            tabMemory.Controls.Add(m_CtrlDevicePropSMCMemory);
            tabMemory.Controls[0].Dock = DockStyle.Fill;
            InsertPage(0, tabMemory);

            TabPage tabRecord = new TabPage(loader.LoadString("KEY_DLG_DEVICE_PROP_RECORD"));
            tabRecord.Controls.Add(m_CtrlDevicePropSMCRecord);
            tabRecord.Controls[0].Dock = DockStyle.Fill;
            InsertPage(0, tabRecord);

            TabPage tabUnitDisp = new TabPage(loader.LoadString("KEY_DLG_DEVICE_PROP_UNIT_DISPLAY"));
            tabUnitDisp.Controls.Add(m_CtrlDevicePropSMCUnitDisplay);
            tabUnitDisp.Controls[0].Dock = DockStyle.Fill;
            InsertPage(0, tabUnitDisp);

            TabPage tabProject = new TabPage(loader.LoadString("KEY_DLG_DEVICE_PROP_PROJECT"));
            tabProject.Controls.Add(m_CtrlDevicePropSMCProject);
            tabProject.Controls[0].Dock = DockStyle.Fill;
            InsertPage(0, tabProject);

            // All five controls now have a tab as parent, so dataToView fills every one of them;
            // the snapshot taken right after makes an untouched dialog report no changes.
            dataToView();

            CreateChangeDetectionCopy();
        }

        protected override void LoadSrcComboEntry(Int32 index)
        {
            StringLoader loader = StringLoader.getInstance();

            switch (index)
            {
                case 0: // from file
                    OpenFileDialog loadDialog = new OpenFileDialog();
                    // Without a source path the dialog opens in the configured measurement folder;
                    // otherwise it proposes the previous file's name and folder.
                    if (String.IsNullOrEmpty(SrcText))
                    {
                        loadDialog.InitialDirectory = BasicSettings.getInstance().measureDir;
                    }
                    else
                    {
                        loadDialog.FileName = Path.GetFileNameWithoutExtension(SrcText);
                        loadDialog.InitialDirectory = Path.GetDirectoryName(SrcText);
                    }
                    loadDialog.Filter = loader.LoadString("KEY_FILE_FILTER_SCCD") + "|" + loader.LoadString("KEY_FILE_FILTER_ALL_SCC_MEASURE") + "|" + loader.LoadString("KEY_FILE_FILTER_SCCO") + "|" + loader.LoadString("KEY_FILE_FILTER_SCCM");
                    if (loadDialog.ShowDialog() == DialogResult.OK)
                    {
                        try
                        {
                            // The extension, compared in lower case, picks the reader: .sccd is a
                            // bare properties file, .scco a CBOR measurement file, and anything
                            // else an XML measurement list. For both measurement formats the first
                            // measurement's properties are used.
                            if (Path.GetExtension(loadDialog.FileName).ToLower() == ".sccd")
                            {
                                m_ProjectProperties = (SMCProjectProperties)SerializationHelper.DeserializeObject(typeof(SMCProjectProperties), loadDialog.FileName, false, true, true);
                            }
                            else if (Path.GetExtension(loadDialog.FileName).ToLower() == ".scco")
                            {
                                CborHelper cborHelper = new CborHelper();
                                MeasurementList measurementList = cborHelper.loadMeasurementDataFromFile(loadDialog.FileName, true, false);
                                if (measurementList.measurements.Count >= 1 && measurementList.measurements[0].SMCProjectProperties != null)
                                {
                                    m_ProjectProperties = measurementList.measurements[0].SMCProjectProperties;
                                }
                                else
                                {
                                    // When the file holds no usable properties, break leaves the
                                    // switch without a message, keeping the previous properties
                                    // and source path.
                                    break;
                                }
                            }
                            else
                            {
                                MeasurementList measurementList = (MeasurementList)SerializationHelper.DeserializeObject(typeof(MeasurementList), loadDialog.FileName, false, true, true);
                                if (measurementList.measurements.Count >= 1 && measurementList.measurements[0].SMCProjectProperties != null)
                                {
                                    m_ProjectProperties = measurementList.measurements[0].SMCProjectProperties;
                                }
                                else
                                {
                                    break;
                                }
                            }

                            // Record the path, fill the controls, read them back, then snapshot;
                            // the snapshot is therefore taken from the same state that HasChanges
                            // later produces through viewToData, so the load itself does not count
                            // as a change.
                            SrcText = loadDialog.FileName;
                            dataToView();
                            viewToData();
                            CreateChangeDetectionCopy();
                        }
                        catch (Exception ex)
                        {
                            // A read or parse error is shown to the user; the previous properties
                            // remain because the assignment never completes.
                            MessageBox.Show(ex.Message, loader.LoadString("KEY_APPLICATION_TITLE"));
                        }
                    }
                    break;
                case 1:
                    LoadPropertiesFromSMC();
                    break;
                case 2:
                    LoadPropertiesFromSMCDirectory();
                    break;
            }
        }

        protected override void SendDestComboEntry(Int32 index)
        {
            StringLoader loader = StringLoader.getInstance();

            switch (index)
            {
                case 0: // send to file
                    SaveFileDialog saveDialog = new SaveFileDialog();
                    // The proposed name is the source file's base name, falling back to the
                    // project name when that is empty; after a load from the device SrcText is ""
                    // so the project name is offered.
                    string filename = Path.GetFileNameWithoutExtension(SrcText);
                    if (filename.Length == 0)
                    {
                        filename = m_ProjectProperties.Name;
                    }
                    if (String.IsNullOrEmpty(SrcText))
                    {
                        saveDialog.InitialDirectory = BasicSettings.getInstance().measureDir;
                    }
                    else
                    {
                        saveDialog.InitialDirectory = Path.GetDirectoryName(SrcText);
                    }
                    saveDialog.FileName = filename;
                    saveDialog.Filter = loader.LoadString("KEY_FILE_FILTER_SCCD");
                    if (saveDialog.ShowDialog() == DialogResult.OK)
                    {
                        // Saving makes the new file the source and renews the snapshot, so the
                        // saved state counts as unchanged.
                        SerializationHelper.SerializeObject(m_ProjectProperties, saveDialog.FileName, true, false);
                        SrcText = saveDialog.FileName;
                        CreateChangeDetectionCopy();
                    }
                    break;
                case 1: // send to SMC internal flash
                    // Storage prefix on the device; SendPropertiesToSMCDevice appends the
                    // destination name and the .sccd extension.
                    SendPropertiesToSMCDevice("MEM:Projects/FLASH");
                    break;
                case 2: // send to SMC SD card
                    SendPropertiesToSMCDevice("MEM:Projects/SD");
                    break;
                case 3: // send to SMC USB flash
                    SendPropertiesToSMCDevice("MEM:Projects/USB");
                    break;
            }
        }

        protected override void PageSelected(Int32 index)
        {
            // Switching tabs copies the controls into the shared object and re-reads it, so edits
            // made on one tab show up on the others and in the summary.
            viewToData();
            dataToView();
        }

        protected override void dataToView()
        {
            // The destination text shows the project name, and SendPropertiesToSMCDevice later
            // derives the device file name from this text.
            DestText = m_ProjectProperties.Name;

            // Controls not yet placed on a tab are skipped; once InitView has run, every one of
            // the five has a parent.
            if (m_CtrlDevicePropSMCProject.Parent != null)
            {
                m_CtrlDevicePropSMCProject.dataToView(m_ProjectProperties);
            }

            if (m_CtrlDevicePropSMCUnitDisplay.Parent != null)
            {
                m_CtrlDevicePropSMCUnitDisplay.dataToView(m_ProjectProperties);
            }

            if (m_CtrlDevicePropSMCRecord.Parent != null)
            {
                m_CtrlDevicePropSMCRecord.dataToView(m_ProjectProperties);
            }

            if (m_CtrlDevicePropSMCMemory.Parent != null)
            {
                m_CtrlDevicePropSMCMemory.dataToView(m_ProjectProperties);
            }

            if (m_CtrlDevicePropSMCAuxSensor.Parent != null)
            {
                m_CtrlDevicePropSMCAuxSensor.dataToView(m_ProjectProperties);
            }

            if (m_CtrlDevicePropSMCProject.Parent != null && m_CtrlDevicePropSMCProject.Parent != null)
            {
                // Fill project view
                FillPrjView();
            }
        }

        /// <summary>
        /// The &amp;&amp; chain short-circuits: the first control returning false stops the rest,
        /// so later tabs' values are not copied in that call.
        /// </summary>
        protected override bool viewToData()
        {
            return (
                m_CtrlDevicePropSMCProject.viewToData(m_ProjectProperties) &&
                m_CtrlDevicePropSMCUnitDisplay.viewToData(m_ProjectProperties) &&
                m_CtrlDevicePropSMCRecord.viewToData(m_ProjectProperties) &&
                m_CtrlDevicePropSMCMemory.viewToData(m_ProjectProperties) &&
                m_CtrlDevicePropSMCAuxSensor.viewToData(m_ProjectProperties)
                );
        }

        /// <summary>
        /// Rebuilds the summary from scratch: a header with file path and date, then each tab
        /// control appends its own section in tab order.
        /// </summary>
        private void FillPrjView()
        {
            StringLoader loader = StringLoader.getInstance();
            FontStyle boldStyle = FontStyle.Bold;
            FontStyle regularStyle = FontStyle.Regular;
            Font hugeBoldFont = new Font("Arial", 14, boldStyle);
            Font hugeRegularFont = new Font("Arial", 12, regularStyle);
            Font boldFont = new Font("Arial", 10, boldStyle);
            Font regularFont = new Font("Arial", 10, regularStyle);

            ExRichTextBoxPrjView.Text = "";
            ExRichTextBoxPrjView.InsertTextAsRtf(loader.LoadString("KEY_DLG_DEVICE_PROP_FILE") + ": ", boldFont);
            ExRichTextBoxPrjView.InsertTextAsRtf(SrcText + CRLF, regularFont);

            // Date
            ExRichTextBoxPrjView.InsertTextAsRtf(loader.LoadString("KEY_CSV_DATE") + ": ", boldFont);
            // When the source is not an existing file, for example after a device load where
            // SrcText is "", today's date is shown instead of the file's last write time.
            DateTime lastWriteTime = DateTime.Now;
            if (File.Exists(SrcText))
            {
                lastWriteTime = File.GetLastWriteTime(SrcText);
            }
            ExRichTextBoxPrjView.InsertTextAsRtf(lastWriteTime.ToShortDateString() + CRLF, regularFont);

            m_CtrlDevicePropSMCProject.FillProjectView(ExRichTextBoxPrjView);

            m_CtrlDevicePropSMCUnitDisplay.FillProjectView(ExRichTextBoxPrjView);

            m_CtrlDevicePropSMCRecord.FillProjectView(ExRichTextBoxPrjView);

            m_CtrlDevicePropSMCMemory.FillProjectView(ExRichTextBoxPrjView);

            m_CtrlDevicePropSMCAuxSensor.FillProjectView(ExRichTextBoxPrjView);
        }

        private void CreateChangeDetectionCopy()
        {
            // Serializing with the runtime type means a derived properties instance is written
            // with its own members too.
            XmlSerializer myAltSerializer = new XmlSerializer(m_ProjectProperties.GetType());
            StringWriter myWriter = new StringWriter();

            myAltSerializer.Serialize(myWriter, m_ProjectProperties);
            m_changeDetectionCopy = myWriter.GetStringBuilder().ToString();
        }

        /// <summary>
        /// If viewToData fails, for example because a control cannot convert an entry, the dialog
        /// counts as modified; otherwise the current XML is compared as text against the snapshot.
        /// </summary>
        protected override bool HasChanges()
        {
            bool bIsModified = false;
            if (viewToData())
            {
                XmlSerializer myAltSerializer = new XmlSerializer(m_ProjectProperties.GetType());
                StringWriter myWriter = new StringWriter();

                myAltSerializer.Serialize(myWriter, m_ProjectProperties);
                string currentCopy = myWriter.GetStringBuilder().ToString();

                bIsModified = !m_changeDetectionCopy.Equals(currentCopy);
            }
            else
            {
                bIsModified = true;  // error when converting the GUI entries back into data
            }
            return bIsModified;
        }

        /// <summary>
        /// Returns an open connection, or null after telling the user why; a null device selection
        /// returns null without a message. Callers must Close any non-null result.
        /// </summary>
        private SMCConnection OpenSMCConnection()
        {
            // determine device
            DeviceInfo device = MDIParent.DetermineSelectedDevice(DeviceInfo.DeviceType.SMC, DeviceInfo.DeviceType.unkown);
            if (device == null) return null;

            SMCConnection myComm = new SMCConnection();

            // open connection
            ConnectionStatus result = myComm.Open(device);
            if (result != ConnectionStatus.OK)
            {
                String lastError = myComm.GetLastReceivedError();
                if (lastError != null)
                    MessageBox.Show(lastError);
                else
                    MessageBox.Show(StringLoader.getInstance().LoadString("KEY_ERROR_OPEN_CONNECTION"), StringLoader.getInstance().LoadString("KEY_APPLICATION_TITLE"));
                return null;
            }
            return myComm;
        }

        private void LoadPropertiesFromSMCDirectory()
        {
            SMCConnection myComm = OpenSMCConnection();
            if (myComm == null) return;

            // Six device folders are listed: projects and measurements on each of the three
            // storages.
            String[] dir = new string[6] { "Projects/FLASH", "Projects/SD",
                "Projects/USB",
                "Measurements/FLASH", "Measurements/SD", "Measurements/USB"};
            String[] files;
            List<String> filenames = new List<string>();

            foreach (String path in dir)
            {
                files = null;

                // A failure on any folder aborts the whole search after closing the connection.
                ConnectionStatus result = myComm.ReceiveFileList(path, out files);
                if (result != ConnectionStatus.OK)
                {
                    myComm.Close();
                    String lastError = myComm.GetLastReceivedError();
                    MessageBox.Show(StringLoader.getInstance().LoadString("KEY_ERROR_READ_DIRECTORY"), StringLoader.getInstance().LoadString("KEY_APPLICATION_TITLE"));
                    return;
                }
                // files[0] is the listing, one "name<TAB>size<TAB>date<TAB>type" row per entry
                foreach (String row in (files[0] ?? "").Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    // The folder path is prefixed so the chosen entry can be fetched directly; a
                    // row "a.sccd\t123\t..." listed in "Projects/SD" becomes "Projects/SD/a.sccd".
                    filenames.Add(path + "/" + row.Split('\t')[0]);
                }
            }

            if (filenames.Count == 0)
            {
                myComm.Close();
                MessageBox.Show(StringLoader.getInstance().LoadString("KEY_ERROR_NO_DATASETS"), StringLoader.getInstance().LoadString("KEY_APPLICATION_TITLE"));
                return;
            }

            // Select measurements
            DlgDeviceReadOut myDlg = new DlgDeviceReadOut(filenames, null, true);
            if (DialogResult.OK != myDlg.ShowDialog(this))
            {
                myComm.Close();
                return;
            }
            // get selected files
            int[] selectedMeasurements = myDlg.GetSelectedMeasurements();

            if (selectedMeasurements == null || selectedMeasurements.Length == 0)
            {
                myComm.Close();
                return;
            }

            // Only the first selection is used even when several are marked; the selection indexes
            // refer to positions in filenames.
            int selectedIndex = selectedMeasurements[0];

            String resultContent;

            ConnectionStatus result2 = myComm.ReceiveFile(filenames[selectedIndex], out resultContent);
            if (result2 == ConnectionStatus.OK)
            {
                try
                {
                    // deserialize
                    if (Path.GetExtension(filenames[selectedIndex]).ToLower() == ".sccd")
                    {
                        m_ProjectProperties = (SMCProjectProperties)SerializationHelper.DeserializeObject(typeof(SMCProjectProperties), resultContent, true);
                    }
                    else
                    {
                        MeasurementList measurementList = null;
                        measurementList = (MeasurementList)SerializationHelper.DeserializeObject(typeof(MeasurementList), resultContent, true);
                        if (measurementList.measurements.Count >= 1 && measurementList.measurements[0].SMCProjectProperties != null)
                        {
                            m_ProjectProperties = measurementList.measurements[0].SMCProjectProperties;
                        }
                        else
                        {
                            myComm.Close();
                            MessageBox.Show(StringLoader.getInstance().LoadString("KEY_ERROR_READ_PROPERTIES"), StringLoader.getInstance().LoadString("KEY_APPLICATION_TITLE"));
                            return;
                        }
                    }
                    // The source is cleared because the data came from the device and not from a
                    // local file; the summary then shows today's date and a file save proposes the
                    // project name.
                    SrcText = "";
                    dataToView();
                    viewToData();
                    CreateChangeDetectionCopy();
                }
                catch (Exception ex)
                {
                    myComm.Close();
                    MessageBox.Show(ex.Message, StringLoader.getInstance().LoadString("KEY_APPLICATION_TITLE"));
                    return;
                }
            }
            // Also reached when ReceiveFile did not return OK; in that case the properties stay as
            // they were.
            myComm.Close();
        }

        private void LoadPropertiesFromSMC()
        {
            SMCConnection myComm = OpenSMCConnection();
            if (myComm == null) return;

            String resultContent;
            // Reads the device's active project file; the connection is closed straight after the
            // transfer, before parsing begins.
            ConnectionStatus result = myComm.ReceiveFile("Projects/Current/Project.xml", out resultContent);
            if (result != ConnectionStatus.OK)
            {
                myComm.Close();
                String lastError = myComm.GetLastReceivedError();
                if (lastError != null)
                    MessageBox.Show(lastError, StringLoader.getInstance().LoadString("KEY_APPLICATION_TITLE"));
                MessageBox.Show(StringLoader.getInstance().LoadString("KEY_ERROR_READ_PROPERTIES"), StringLoader.getInstance().LoadString("KEY_APPLICATION_TITLE"));
                return;
            }
            myComm.Close();

            // deserialize
            try
            {
                // On a parse error the previous properties and source text remain and no snapshot
                // is taken.
                m_ProjectProperties = (SMCProjectProperties)SerializationHelper.DeserializeObject(typeof(SMCProjectProperties), resultContent, true);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, StringLoader.getInstance().LoadString("KEY_APPLICATION_TITLE"));
                return;
            }

            SrcText = "";
            dataToView();
            viewToData();
            CreateChangeDetectionCopy();
        }

        private void SendPropertiesToSMCDevice(string dir_key)
        {
            string filename;
            if (dir_key == "Projects/Current/Project.xml")
            {
                filename = dir_key;
            }
            else
            {
                // The device file name comes from the destination text; a name "Line1" with key
                // "MEM:Projects/SD" gives "MEM:Projects/SD//Line1.sccd".
                filename = Path.GetFileNameWithoutExtension(DestText);
                // An empty name stops here with a message, before any connection is opened.
                if (filename.Length <= 0)
                {
                    MessageBox.Show(StringLoader.getInstance().LoadString("KEY_ERROR_FILENAME_NOT_DEFINED"), StringLoader.getInstance().LoadString("KEY_APPLICATION_TITLE"));
                    return;
                }
                filename = dir_key + "//" + filename + ".sccd";
            }

            SMCConnection myComm = OpenSMCConnection();
            if (myComm == null) return;

            // add checksum
            m_ProjectProperties.cs = SerializationHelper.calcCS(m_ProjectProperties);
            // serialize and send to device
            ConnectionStatus result = myComm.SendFile(filename, SerializationHelper.SerializeObject(m_ProjectProperties));
            if (result != ConnectionStatus.OK)
            {
                myComm.Close();
                String lastError = myComm.GetLastReceivedError();
                if (lastError != null)
                    MessageBox.Show(lastError, StringLoader.getInstance().LoadString("KEY_APPLICATION_TITLE"));
                MessageBox.Show(StringLoader.getInstance().LoadString("KEY_ERROR_WRITE_PROPERTIES"), StringLoader.getInstance().LoadString("KEY_APPLICATION_TITLE"));
            }
            else {
                myComm.Close();
                // The snapshot is renewed only after a successful send; a failed send leaves the
                // previous snapshot in place.
                CreateChangeDetectionCopy();
            }
        }
    }
}
