/*
 * Edits one ProjectProperties model for an SME device through four tab-page controls that all
 * share the same instance. The source combo replaces the model with a fresh default, a .sced or
 * measurement file, or a project slot read from the device. The destination combo writes it to a
 * .sced file or to a device slot. After each load, dataToView pushes the model into the controls
 * and viewToData reads them back. After each load or save, CreateChangeDetectionCopy stores an XML
 * snapshot that HasChanges compares against. Device traffic goes through OpenSMEConnection, a
 * single command Send, then Close.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SensoWin.DataClasses;
using SensoWin.Utilities;
using System.Xml.Serialization;
using System.IO;
using SensoWin.Communication;

namespace SensoWin.ViewClasses
{
    /// <summary>
    /// SME-specific property dialog; the base class owns the combos, tab strip, SrcText/DestText
    /// and the project summary box, and calls the overrides below.
    /// </summary>
    public class DlgDevicePropertiesSME : DlgDevicePropertiesBase
    {
        /// <summary>
        /// The single model every page control reads from and writes into; load operations replace
        /// the whole instance rather than editing it.
        /// </summary>
        private ProjectProperties m_ProjectProperties = new ProjectProperties();
        private CtrlDevicePropSMEProject m_CtrlDevicePropSMEProject;
        private CtrlDevicePropSMEUnitDisplay m_CtrlDevicePropSMEUnitDisplay;
        private CtrlDevicePropSMERecordMemory m_CtrlDevicePropSMERecordMemory;
        private CtrlDevicePropSMEAuxSensor m_CtrlDevicePropSMEAuxSensor;
        /// <summary>
        /// XML text of the model at the last load or save; InitView sets it first, and HasChanges
        /// calls Equals on it, so it must exist before HasChanges runs.
        /// </summary>
        private string m_changeDetectionCopy;

        public DlgDevicePropertiesSME()
        {
        }

        protected override void InitView()
        {
            helpProvider.SetHelpKeyword(this, @"MESSGERAET_GERAETEEINSTELLUNGEN_VERWALTEN_HM2.htm");
            // create controls       
            StringLoader sl = StringLoader.getInstance();
            m_CtrlDevicePropSMEProject = new CtrlDevicePropSMEProject();
            m_CtrlDevicePropSMEUnitDisplay = new CtrlDevicePropSMEUnitDisplay();
            m_CtrlDevicePropSMERecordMemory = new CtrlDevicePropSMERecordMemory();
            m_CtrlDevicePropSMEAuxSensor = new CtrlDevicePropSMEAuxSensor();

            // build combo box        
            string sDevice = sl.LoadString("KEY_SME");

            // LoadSrcComboEntry depends on this order: 0 new, 1 file, 2 current device settings, 3
            // to 7 device projects 1 to 5.
            AddSrcComboEntry(String.Format(sl.LoadString("KEY_DLG_DEVICE_PROP_NEW_PRJ"), sDevice));
            AddSrcComboEntry(String.Format(sl.LoadString("KEY_DLG_DEVICE_PROP_FILE_PROP_MEASURE"), sDevice));
            AddSrcComboEntry(String.Format(sl.LoadString("KEY_DLG_DEVICE_PROP_DEVICE_CURRENT"), sDevice));

            for (int i = 1; i <= 5; i++)
            {
                // The format receives the project number first and the device name second, so the
                // labels read projects 1 to 5.
                AddSrcComboEntry(String.Format(sl.LoadString("KEY_DLG_DEVICE_PROP_DEVICE_PRJ"), i, sDevice));
            }

            SelectSrcComboEntry(0);

            // SendDestComboEntry depends on this order: 0 file, 1 current device settings, 2 to 6
            // device projects 1 to 5.
            AddDestComboEntry(String.Format(sl.LoadString("KEY_DLG_DEVICE_PROP_FILE_PROP"), sDevice));
            AddDestComboEntry(String.Format(sl.LoadString("KEY_DLG_DEVICE_PROP_DEVICE_CURRENT"), sDevice));

            for (int i = 1; i <= 5; i++)
            {
                AddDestComboEntry(String.Format(sl.LoadString("KEY_DLG_DEVICE_PROP_DEVICE_PRJ"), i, sDevice));
            }

            SelectDestComboEntry(1);

            // build pages     
            TabPage page;

            // Each page is inserted at position 0, so the last insert comes first: the tabs end up
            // as Project, Unit display, Record memory, Aux sensor.
            page = new TabPage(sl.LoadString("KEY_DLG_DEVICE_PROP_AUX_SENS"));
            page.Controls.Add(m_CtrlDevicePropSMEAuxSensor);
            m_CtrlDevicePropSMEAuxSensor.Dock = DockStyle.Fill;
            InsertPage(0, page);

            page = new TabPage(sl.LoadString("KEY_DLG_DEVICE_PROP_REC_MEM"));
            page.Controls.Add(m_CtrlDevicePropSMERecordMemory);
            m_CtrlDevicePropSMERecordMemory.Dock = DockStyle.Fill;
            InsertPage(0, page);

            page = new TabPage(sl.LoadString("KEY_DLG_DEVICE_PROP_UNIT_DISPLAY"));
            page.Controls.Add(m_CtrlDevicePropSMEUnitDisplay);
            m_CtrlDevicePropSMEUnitDisplay.Dock = DockStyle.Fill;
            InsertPage(0, page);

            page = new TabPage(sl.LoadString("KEY_DLG_DEVICE_PROP_PROJECT"));
            page.Controls.Add(m_CtrlDevicePropSMEProject);
            m_CtrlDevicePropSMEProject.Dock = DockStyle.Fill;
            InsertPage(0, page);

            // The controls are parented at this point, so dataToView fills all four and the
            // summary, and the snapshot then matches what is shown.
            dataToView();
            CreateChangeDetectionCopy();
        }

        protected override void LoadSrcComboEntry(int index)
        {
            switch (index)
            {
                case 0:
                    // A new default model; SrcText is cleared because it has no backing file, and
                    // the read-back makes the model hold exactly what the controls accept.
                    m_ProjectProperties = new ProjectProperties();
                    SrcText = "";
                    dataToView();
                    viewToData();
                    break;
                case 1:
                    OpenFileDialog dlg = new OpenFileDialog();
                    // With no earlier source, the dialog opens in the configured measurement
                    // folder; otherwise it opens on the previous file's folder and name.
                    if (string.IsNullOrEmpty(SrcText))
                    {
                        dlg.InitialDirectory = BasicSettings.getInstance().measureDir;
                    }
                    else
                    {
                        dlg.FileName = Path.GetFileNameWithoutExtension(SrcText);
                        dlg.InitialDirectory = Path.GetDirectoryName(SrcText);
                    }
                    dlg.Filter = StringLoader.getInstance().LoadString("KEY_FILE_FILTER_SCED") + "|"
                                 + StringLoader.getInstance().LoadString("KEY_FILE_FILTER_ALL_SCE_MEASURE") + "|"
                                 + StringLoader.getInstance().LoadString("KEY_FILE_FILTER_SCEO") + "|"
                                 + StringLoader.getInstance().LoadString("KEY_FILE_FILTER_SCEM");
                    if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                        return;

                    try
                    {
                        // The extension check ignores case, so "Run.SCED" is read directly as
                        // ProjectProperties; any other extension is read as a MeasurementList.
                        if (Path.GetExtension(dlg.FileName).ToLower() == ".sced")
                        {
                            m_ProjectProperties = (ProjectProperties)SerializationHelper.DeserializeObject(typeof(ProjectProperties), dlg.FileName, false, true, true);
                        }
                        else
                        {
                            MeasurementList measurementList = (MeasurementList)SerializationHelper.DeserializeObject(typeof(MeasurementList), dlg.FileName, false, true, true);
                            // Only the first measurement's properties are used; an empty list or
                            // missing properties returns quietly with model and SrcText unchanged.
                            if (measurementList.measurements.Count >= 1 && measurementList.measurements[0].projectProperties != null)
                            {
                                m_ProjectProperties = measurementList.measurements[0].projectProperties;
                            }
                            else
                            {
                                return;
                            }
                        }
                        // SrcText is updated only after a successful read, so it stays a file the
                        // model really came from.
                        SrcText = dlg.FileName;
                        dataToView();
                        viewToData();
                        CreateChangeDetectionCopy();
                    }
                    catch (Exception ex)
                    {
                        // A failed read shows the exception text and leaves the combo selection's
                        // effect undone rather than closing the dialog.
                        MessageBox.Show(ex.Message, StringLoader.getInstance().LoadString("KEY_APPLICATION_TITLE"));
                    }
                    break;
                case 2:
                    // Device source entries map combo index n to device slot n - 2, so index 2 is
                    // slot 0 and index 7 is slot 5.
                    LoadPropertiesFromSME(0);
                    break;
                case 3:
                    LoadPropertiesFromSME(1);
                    break;
                case 4:
                    LoadPropertiesFromSME(2);
                    break;
                case 5:
                    LoadPropertiesFromSME(3);
                    break;
                case 6:
                    LoadPropertiesFromSME(4);
                    break;
                case 7:
                    LoadPropertiesFromSME(5);
                    break;
                default:
                    break;
            }
        }

        protected override void SendDestComboEntry(int index)
        {
            switch (index)
            {
                case 0:
                    SaveFileDialog dlg = new SaveFileDialog();
                    // Suggested save name: the source file name without extension, e.g.
                    // "C:\data\run1.scem" gives "run1" in C:\data; an empty name falls back to the
                    // project name.
                    string filenameWithoutPath = Path.GetFileNameWithoutExtension(SrcText);
                    if (filenameWithoutPath.Length == 0)
                    {
                        filenameWithoutPath = m_ProjectProperties.name;
                    }
                    if (string.IsNullOrEmpty(SrcText))
                    {
                        dlg.InitialDirectory = BasicSettings.getInstance().measureDir;
                    }
                    else
                    {
                        dlg.InitialDirectory = Path.GetDirectoryName(SrcText);
                    }
                    dlg.FileName = filenameWithoutPath;
                    dlg.Filter = StringLoader.getInstance().LoadString("KEY_FILE_FILTER_SCED");
                    if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                        return;
                    // The send button has read the controls back into the model before this.
                    SerializationHelper.SerializeObject(m_ProjectProperties, dlg.FileName, true, false);
                    // Later saves now default to this file, and the new snapshot makes HasChanges
                    // report false until the next edit.
                    SrcText = dlg.FileName;
                    CreateChangeDetectionCopy();
                    break;
                case 1:
                    // Destination entries map combo index n to device slot n - 1, so index 1 is
                    // slot 0 and index 6 is slot 5.
                    SendPropertiesToDevice(0);
                    break;
                case 2:
                    SendPropertiesToDevice(1);
                    break;
                case 3:
                    SendPropertiesToDevice(2);
                    break;
                case 4:
                    SendPropertiesToDevice(3);
                    break;
                case 5:
                    SendPropertiesToDevice(4);
                    break;
                case 6:
                    SendPropertiesToDevice(5);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Writes the model into one device slot; the connection is closed on both outcomes, and
        /// the snapshot is renewed only after a successful write.
        /// </summary>
        private void SendPropertiesToDevice(int selectedSlot)
        {
            SMEConnection connection = OpenSMEConnection();

            // Null means no SME device was chosen or the open failed; OpenSMEConnection has
            // already shown any open error.
            if (connection == null)
            {
                return;
            }

            CommandSetProjectProperties commandSetProjectProperties = new CommandSetProjectProperties(selectedSlot, m_ProjectProperties);

            if (connection.Send(commandSetProjectProperties) != ConnectionStatus.OK)
            {
                connection.Close();
                MessageBox.Show(StringLoader.getInstance().LoadString("KEY_ERROR_WRITE_PROPERTIES"), StringLoader.getInstance().LoadString("KEY_APPLICATION_TITLE"));
                return;
            }
            connection.Close();
            CreateChangeDetectionCopy();

        }

        /// <summary>
        /// Reading the controls back before refreshing lets edits made on one page show up on the
        /// others and in the summary; the validation result is not checked here.
        /// </summary>
        protected override void PageSelected(int index)
        {
            viewToData();
            dataToView();
        }

        /// <summary>
        /// Controls are filled only once they sit on a tab page, as InitView arranges before
        /// calling this.
        /// </summary>
        protected override void dataToView()
        {
            // The destination text shows the project name of the model, not a file path.
            DestText = m_ProjectProperties.name;

            if (m_CtrlDevicePropSMEProject.Parent != null)
            {
                m_CtrlDevicePropSMEProject.dataToView(m_ProjectProperties);
            }
            if (m_CtrlDevicePropSMEUnitDisplay.Parent != null)
            {
                m_CtrlDevicePropSMEUnitDisplay.dataToView(m_ProjectProperties);
            }
            if (m_CtrlDevicePropSMERecordMemory.Parent != null)
            {
                m_CtrlDevicePropSMERecordMemory.dataToView(m_ProjectProperties);
            }
            if (m_CtrlDevicePropSMEAuxSensor.Parent != null)
            {
                m_CtrlDevicePropSMEAuxSensor.dataToView(m_ProjectProperties);
            }
            // The summary pulls a section from every control, so it is built only when all four
            // are placed.
            if (m_CtrlDevicePropSMEProject.Parent != null &&
                m_CtrlDevicePropSMEUnitDisplay.Parent != null &&
                m_CtrlDevicePropSMERecordMemory.Parent != null &&
                m_CtrlDevicePropSMEAuxSensor.Parent != null)
            {
                FillPrjView();
            }
        }

        protected override bool viewToData()
        {
            // The && chain stops at the first control that rejects its input, so later controls do
            // not write and the model can be left partly updated.
            return m_CtrlDevicePropSMEProject.viewToData(m_ProjectProperties) &&
                   m_CtrlDevicePropSMEUnitDisplay.viewToData(m_ProjectProperties) &&
                   m_CtrlDevicePropSMERecordMemory.viewToData(m_ProjectProperties) &&
                   m_CtrlDevicePropSMEAuxSensor.viewToData(m_ProjectProperties);
        }

        /// <summary>
        /// Rebuilds the summary box from scratch: a title with the project name, the source file
        /// and a date, then one section per control in the order record memory, project, unit
        /// display, aux sensor.
        /// </summary>
        private void FillPrjView()
        {
            StringLoader sl = StringLoader.getInstance();
            Font fontTitle = new Font("Arial", 14, FontStyle.Bold);
            Font fontSubTitle = new Font("Arial", 12, FontStyle.Regular);
            Font fontHeading = new Font("Arial", 10, FontStyle.Bold);
            Font fontRemark = new Font("Arial", 10, FontStyle.Regular);

            ExRichTextBoxPrjView.Text = "";
            ExRichTextBoxPrjView.InsertTextAsRtf(sl.LoadString("KEY_DLG_DEVICE_PROP_PRJ_MEASURE") + ": " + m_ProjectProperties.name + CRLF, fontTitle);
            ExRichTextBoxPrjView.InsertTextAsRtf(sl.LoadString("KEY_DLG_DEVICE_PROP_FILE") + ": ", fontHeading);
            ExRichTextBoxPrjView.InsertTextAsRtf(SrcText + CRLF, fontRemark);
            ExRichTextBoxPrjView.InsertTextAsRtf(sl.LoadString("KEY_CSV_DATE") + ": ", fontHeading);
            // The date is the source file's last write time when the file exists; for a new
            // project or a device source, SrcText is empty and today's date is shown.
            DateTime fileTime = DateTime.Now;
            if (File.Exists(SrcText))
            {
                fileTime = File.GetLastWriteTime(SrcText);
            }
            ExRichTextBoxPrjView.InsertTextAsRtf(fileTime.ToShortDateString() + CRLF, fontRemark);

            m_CtrlDevicePropSMERecordMemory.FillProjectView(ExRichTextBoxPrjView);
            m_CtrlDevicePropSMEProject.FillProjectView(ExRichTextBoxPrjView);
            m_CtrlDevicePropSMEUnitDisplay.FillProjectView(ExRichTextBoxPrjView);
            m_CtrlDevicePropSMEAuxSensor.FillProjectView(ExRichTextBoxPrjView);
        }
        private void CreateChangeDetectionCopy()
        {
            // Serializing the runtime type captures every field the XML serializer writes, so any
            // change to those fields alters the string.
            XmlSerializer serializer = new XmlSerializer(m_ProjectProperties.GetType());
            StringWriter changeDetectionCopyWriter = new StringWriter();
            serializer.Serialize(changeDetectionCopyWriter, m_ProjectProperties);
            m_changeDetectionCopy = changeDetectionCopyWriter.GetStringBuilder().ToString();
        }

        protected override bool HasChanges()
        {
            bool changesMade = false;
            // Input the controls reject counts as a change, so the caller treats invalid edits as
            // unsaved rather than dropping them.
            if (viewToData() == true)
            {
                XmlSerializer serializer = new XmlSerializer(m_ProjectProperties.GetType());
                StringWriter currentCopyWriter = new StringWriter();
                serializer.Serialize(currentCopyWriter, m_ProjectProperties);
                string currentCopy = currentCopyWriter.GetStringBuilder().ToString();
                // Changes are detected by plain string comparison of the two XML serializations.
                changesMade = !m_changeDetectionCopy.Equals(currentCopy);
            }
            else
            {
                changesMade = true;
            }
            return changesMade;
        }



        private SMEConnection OpenSMEConnection()
        {
            // Asks the main window for the selected device, allowing SME or unkown types; null
            // here returns without a message.
            DeviceInfo deviceInfo = MDIParent.DetermineSelectedDevice(DeviceInfo.DeviceType.SME, DeviceInfo.DeviceType.unkown);

            if (deviceInfo == null)
            {
                return null;
            }

            SMEConnection connection = new SMEConnection();

            // If the open fails, the user sees a message and the caller gets null; on success the
            // caller owns the connection and must Close it.
            if (connection.Open(deviceInfo) != ConnectionStatus.OK)
            {
                MessageBox.Show(StringLoader.getInstance().LoadString("KEY_ERROR_OPEN_CONNECTION"), StringLoader.getInstance().LoadString("KEY_APPLICATION_TITLE"));
                return null;
            }
            return connection;
        }

        private void LoadPropertiesFromSME(int selectedSlot)
        {
            SMEConnection connection = OpenSMEConnection();
            if (connection == null)
            {
                return;
            }

            // The read command carries the slot; its properties field is read only after Send
            // reports OK.
            CommandGetProjectProperties commandGetProjectProperties = new CommandGetProjectProperties(selectedSlot);

            if (connection.Send(commandGetProjectProperties) != ConnectionStatus.OK)
            {
                connection.Close();
                MessageBox.Show(StringLoader.getInstance().LoadString("KEY_ERROR_READ_PROPERTIES"), StringLoader.getInstance().LoadString("KEY_APPLICATION_TITLE"));
                return;
            }

            connection.Close();
            // On success the device data replaces the model, SrcText is cleared because no file
            // backs it, and the view, read-back and snapshot are refreshed in the same order as
            // the other loads.
            m_ProjectProperties = commandGetProjectProperties.properties;
            SrcText = "";
            dataToView();
            viewToData();
            CreateChangeDetectionCopy();
        }


    }
}
