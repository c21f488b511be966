/*
 * Edits one SMM project-properties object through three tab controls, loading it from a project
 * file, a measurement file or a connected device, and writing it to a file or the device. The
 * single m_projectProperties instance is the shared model: dataToView pushes it into the controls,
 * viewToData pulls edits back, and PageSelected runs both so a change on one tab shows on the
 * others. After every load or successful save the model is serialized to XML as a baseline, and
 * HasChanges compares a fresh serialization against it. InitView must build and parent the
 * controls before the first dataToView, and it sets the baseline.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using SensoWin.Utilities;
using SensoWin.Communication;
using SensoWin.DataClasses;
using System.Xml.Serialization;
using System.Drawing;
using Khendys.Controls;

namespace SensoWin.ViewClasses
{
    /// <summary>
    /// Pairs a display text with an integer ID; both are set only in the constructor and exposed
    /// read-only.
    /// </summary>
    class ComboBoxIntItem
    {
        private string m_Text;
        private int m_ID;
        public ComboBoxIntItem(string text, int id)
        {
            this.m_Text = text;
            this.m_ID = id;
        }
        public string Text
        {
            get { return m_Text; }
        }

        public int ID
        {
            get { return m_ID; }
        }
    }

    public class DlgDevicePropertiesSMM : DlgDevicePropertiesBase
    {
        /// <summary>
        /// Shared model read and written by all three controls; loading replaces the whole instance
        /// rather than updating it.
        /// </summary>
        private SMProjectProperties m_projectProperties = new SMProjectProperties();
        private CtrlDevicePropSMMDeviceUnit m_CtrlDevicePropSMMDeviceUnit;
        private CtrlDevicePropSMMDisplay m_CtrlDevicePropSMMDisplay;
        private CtrlDevicePropSMMAuxSensor m_CtrlDevicePropSMMAuxSensor;
        /// <summary>
        /// XML snapshot of m_projectProperties taken after load or save; HasChanges compares
        /// against it, so it must be set before HasChanges runs.
        /// </summary>
        private string m_changeDetectionCopy;

        public DlgDevicePropertiesSMM()
        {
        }

        protected override void InitView()
        {
            helpProvider.SetHelpKeyword(this, "MESSGERAET_GERAETEEINSTELLUNGEN_VERWALTEN_HM1.htm");
            StringLoader sl = StringLoader.getInstance();
            string strSMMType = sl.LoadString("SMM_CAN_SENOR_TYPE");
            int canInterface, sensorType;
            // Both values stay 4 unless the loaded string passes the format check and both digits
            // parse.
            int k = 4, l = 4; // default setting
            // Accepts only a five-character string with 'S' at index 1, 'C' at index 3 and 'H' at
            // index 4; the digits at indexes 0 and 2 become k and l, so "2S3CH" would give k = 2
            // and l = 3.
            if (strSMMType.Length == 5 && strSMMType[1] == 'S' && strSMMType[3] == 'C' && strSMMType[4] == 'H')
            {
                if (Int32.TryParse(strSMMType.Substring(0, 1), out canInterface)
                    && Int32.TryParse(strSMMType.Substring(2, 1), out sensorType))
                {
                    k = canInterface;
                    l = sensorType;
                }
            }
            m_CtrlDevicePropSMMDeviceUnit = new CtrlDevicePropSMMDeviceUnit(k, l);
            m_CtrlDevicePropSMMDisplay = new CtrlDevicePropSMMDisplay(k, l);
            m_CtrlDevicePropSMMAuxSensor = new CtrlDevicePropSMMAuxSensor();

            // The source and destination combo entries are added in the order file, then device,
            // so index 0 is file and 1 is device, matching the switch cases in LoadSrcComboEntry
            // and SendDestComboEntry; changing the order here breaks that mapping.
            string strSMM = sl.LoadString("KEY_SMM");
            AddSrcComboEntry(string.Format(sl.LoadString("KEY_DLG_DEVICE_PROP_SCM_SOURCE_FILE"), strSMM));
            AddSrcComboEntry(string.Format(sl.LoadString("KEY_DLG_DEVICE_PROP_SCM_SOURCE_DEVICE"), strSMM));
            SelectSrcComboEntry(1);

            AddDestComboEntry(string.Format(sl.LoadString("KEY_DLG_DEVICE_PROP_SCM_DEST_FILE"), strSMM));
            AddDestComboEntry(string.Format(sl.LoadString("KEY_DLG_DEVICE_PROP_SCM_DEST_DEVICE"), strSMM));
            SelectDestComboEntry(1);

            // Each page gets index 0 in InsertPage, so if that call inserts at the given index the
            // last one added, the device unit page, ends up first, followed by aux sensor and then
            // display.
            TabPage page = new TabPage(sl.LoadString("KEY_DLG_DEVICE_PROP_SCM_DISPLAY"));
            page.Controls.Add(m_CtrlDevicePropSMMDisplay);
            // The page is new, so Controls[0] is the control just added.
            page.Controls[0].Dock = DockStyle.Fill;
            this.InsertPage(0, page);
            page = new TabPage(sl.LoadString("KEY_DLG_DEVICE_PROP_SCM_AUX_SENSOR"));
            page.Controls.Add(m_CtrlDevicePropSMMAuxSensor);
            page.Controls[0].Dock = DockStyle.Fill;
            this.InsertPage(0, page);
            page = new TabPage(sl.LoadString("KEY_DLG_DEVICE_PROP_SCM_DEVICE_UNIT"));
            page.Controls.Add(m_CtrlDevicePropSMMDeviceUnit);
            page.Controls[0].Dock = DockStyle.Fill;
            this.InsertPage(0, page);

            DisableDestText();

            // All three controls now have a parent page, so dataToView refreshes every control and
            // also fills the project view before the baseline is taken.
            dataToView();
            CreateChangeDetectionCopy();
        }

        protected override void LoadSrcComboEntry(int index)
        {
            switch (index)
            {
                case 0:
                    OpenFileDialog ofd = new OpenFileDialog();
                    if (String.IsNullOrEmpty(SrcText))
                    {
                        ofd.InitialDirectory = BasicSettings.getInstance().measureDir;
                    }
                    else
                    {
                        ofd.FileName = Path.GetFileNameWithoutExtension(SrcText);
                        ofd.InitialDirectory = Path.GetDirectoryName(SrcText);
                    }
                    ofd.Filter = StringLoader.getInstance().LoadString("KEY_FILE_FILTER_SCMD") + "|" +
                                 StringLoader.getInstance().LoadString("KEY_FILE_FILTER_ALL_SCM_MEASURE") + "|" +
                                 StringLoader.getInstance().LoadString("KEY_FILE_FILTER_SCMO") + "|" +
                                 StringLoader.getInstance().LoadString("KEY_FILE_FILTER_SCMM");

                    if (ofd.ShowDialog() != DialogResult.OK) break;
                    try
                    {
                        // The extension check is case-insensitive through ToLower; any other
                        // extension is read as a measurement list.
                        if (Path.GetExtension(ofd.FileName).ToLower() == ".scmd")
                        {
                            // read SMProjectProperties from project data file
                            m_projectProperties = (SMProjectProperties)SerializationHelper.DeserializeObject(typeof(SMProjectProperties), ofd.FileName, false, true, true);
                        }
                        else
                        {
                            // check measurement file for project properties
                            MeasurementList l = (MeasurementList)SerializationHelper.DeserializeObject(typeof(MeasurementList), ofd.FileName, false, true, true);
                            // A list with no measurements, or whose first one has no project
                            // properties, leaves the dialog unchanged; the break inside the try
                            // leaves the switch.
                            if (l.measurements.Count < 1 || l.measurements[0].SMProjectProperties == null)
                            {
                                //Error: no project properties found in measurement file
                                break;
                            }
                            m_projectProperties = l.measurements[0].SMProjectProperties;
                        }
                        SrcText = ofd.FileName;
                        // Pushing to the view and reading it straight back stores the
                        // control-normalized values in the model, so the baseline matches what the
                        // controls show and HasChanges starts out false.
                        dataToView();
                        viewToData();
                        CreateChangeDetectionCopy();
                    }
                    catch (Exception e)
                    {
                        MessageBox.Show(e.Message, StringLoader.getInstance().LoadString("KEY_APPLICATION_TITLE"));
                    }
                    break;
                case 1:
                    // Nothing happens when no device is determined.
                    DeviceInfo di = MDIParent.DetermineSelectedDevice(DeviceInfo.DeviceType.SMM, DeviceInfo.DeviceType.unkown);
                    if (di != null)
                    {
                        SMConnection conn = new SMConnection();
                        if (conn.Open(di) != ConnectionStatus.OK) 
                        {
                            MessageBox.Show(StringLoader.getInstance().LoadString("KEY_ERROR_OPEN_CONNECTION"), StringLoader.getInstance().LoadString("KEY_APPLICATION_TITLE"));
                            break;    
                        }
                        string properties;
                        if (conn.ReceiveFile("CurrentProject", out properties) != ConnectionStatus.OK)
                        {
                            // The connection is closed on both the failure and success paths once
                            // it has been opened.
                            conn.Close();
                            MessageBox.Show(StringLoader.getInstance().LoadString("KEY_ERROR_READ_PROPERTIES"), StringLoader.getInstance().LoadString("KEY_APPLICATION_TITLE"));
                            break;
                        }
                        conn.Close();
                        // Occurrences of this character sequence in the received text are replaced
                        // before deserialization.
                        properties = properties.Replace("%&#x0", "???");
                        try
                        {
                            m_projectProperties = (SMProjectProperties)SerializationHelper.DeserializeObject(typeof(SMProjectProperties), properties, true);
                        }
                        catch (Exception e)
                        {
                            MessageBox.Show(e.Message, StringLoader.getInstance().LoadString("KEY_APPLICATION_TITLE"));
                            break;    
                        }
                        // Clearing SrcText means FillPrjView shows an empty file name and the
                        // current date, since no file exists for an empty path.
                        SrcText = "";
                        dataToView();
                        viewToData();
                        CreateChangeDetectionCopy();
                    }
                    break;
            }
        }

        protected override void SendDestComboEntry(int index)
        {
            switch (index)
            {
                case 0:
                    SaveFileDialog sfd = new SaveFileDialog();
                    // The suggested file name is the source file's name without extension, so
                    // saving a loaded file proposes the same base name in its directory.
                    string s1 = Path.GetFileNameWithoutExtension(SrcText);

                    if (String.IsNullOrEmpty(SrcText))
                    {
                        sfd.InitialDirectory = BasicSettings.getInstance().measureDir;
                    }
                    else
                    {
                       sfd.InitialDirectory = Path.GetDirectoryName(SrcText);
                    }
                    sfd.FileName = s1;
                    sfd.Filter = StringLoader.getInstance().LoadString("KEY_FILE_FILTER_SCMD");
                    if (sfd.ShowDialog() != DialogResult.OK) break;
                    // saves SMProjectProperties
                    SerializationHelper.SerializeObject(m_projectProperties, sfd.FileName, true, false);
                    // SrcText takes the saved path, so later dialogs and the project view refer to
                    // the new file.
                    SrcText = sfd.FileName;
                    CreateChangeDetectionCopy();
                    break;
                case 1:
                    DeviceInfo di = MDIParent.DetermineSelectedDevice(DeviceInfo.DeviceType.SMM, DeviceInfo.DeviceType.unkown);
                    if (di != null)
                    {
                        SMConnection conn = new SMConnection();
                        // This open passes an extra argument of 0, unlike the open used for
                        // reading.
                        if (conn.Open(di, 0) != ConnectionStatus.OK)
                        {
                            MessageBox.Show(StringLoader.getInstance().LoadString("KEY_ERROR_OPEN_CONNECTION"), StringLoader.getInstance().LoadString("KEY_APPLICATION_TITLE"));
                            break;
                        }
                        // The checksum is computed and stored on the model before serialization,
                        // so it travels inside the sent payload.
                        m_projectProperties.cs = SerializationHelper.calcCS(m_projectProperties);
                        ConnectionStatus cs = conn.SendFile("CurrentProject", SerializationHelper.SerializeObject(m_projectProperties));
                        conn.Close();
                        // The baseline is renewed only when the device accepted the data; on
                        // failure the dialog still reports changes.
                        if (cs == ConnectionStatus.OK)
                        {
                            CreateChangeDetectionCopy();
                        }
                        else
                        {
                            if (ConnectionStatus.WRONG_SM_TYPE_ERROR == cs)
                            {
                                MessageBox.Show(StringLoader.getInstance().LoadString("KEY_ERROR_SM_WRONG_DEVICE"), StringLoader.getInstance().LoadString("KEY_APPLICATION_TITLE"));
                            }
                            else
                            {
                                MessageBox.Show(StringLoader.getInstance().LoadString("KEY_ERROR_WRITE_PROPERTIES"), StringLoader.getInstance().LoadString("KEY_APPLICATION_TITLE"));
                            }
                        }
                    }
                    break;
            }
        }

        protected override void PageSelected(int index)
        {
            // Reading the current tab into the model first, then refreshing, spreads edits across
            // tabs; the result of viewToData is not checked here.
            viewToData();
            dataToView();
        }

        protected override void dataToView()
        {
            // Only controls already placed on a page are refreshed, which keeps calls made before
            // InitView parents them from touching detached controls.
            if (m_CtrlDevicePropSMMDeviceUnit.Parent != null)
            {
                m_CtrlDevicePropSMMDeviceUnit.dataToView(m_projectProperties);
            }
            if (m_CtrlDevicePropSMMDisplay.Parent != null)
            {
                m_CtrlDevicePropSMMDisplay.dataToView(m_projectProperties);
            }
            if (m_CtrlDevicePropSMMAuxSensor.Parent != null)
            {
                m_CtrlDevicePropSMMAuxSensor.dataToView(m_projectProperties);
            }

            // The project summary needs all three controls, so it is rebuilt only when every one
            // is parented.
            if (m_CtrlDevicePropSMMDeviceUnit.Parent != null &&
                m_CtrlDevicePropSMMDisplay.Parent != null &&
                m_CtrlDevicePropSMMAuxSensor.Parent != null)
            {
                FillPrjView();
            }

        }

        protected override bool viewToData()
        {
            // Short-circuit evaluation stops at the first control that returns false, so later
            // controls are not read and the result is false.
            return  m_CtrlDevicePropSMMDeviceUnit.viewToData(m_projectProperties) &&
                m_CtrlDevicePropSMMDisplay.viewToData(m_projectProperties) &&
                m_CtrlDevicePropSMMAuxSensor.viewToData(m_projectProperties);
        }

        private void FillPrjView()
        {
            StringLoader sl = StringLoader.getInstance();
            Font fontDefCap = new Font("Arial", 10, FontStyle.Bold); //caption as size 10
            Font fontDefTxt = new Font("Arial", 10); //text as size 10
            // The summary is cleared and rebuilt from scratch, with file and date first and then
            // each control's section in tab data order: device unit, display, aux sensor.
            ExRichTextBoxPrjView.Text = "";
            ExRichTextBoxPrjView.InsertTextAsRtf(sl.LoadString("KEY_DLG_DEVICE_PROP_FILE") + ": ", fontDefCap);
            ExRichTextBoxPrjView.InsertTextAsRtf(SrcText + CRLF, fontDefTxt);
            ExRichTextBoxPrjView.InsertTextAsRtf(sl.LoadString("KEY_CSV_DATE") + ": ", fontDefCap);

            DateTime d = DateTime.Now;
            // The date is the file's last write time when SrcText names an existing file,
            // otherwise the current date.
            if (File.Exists(SrcText))
            {
                d = File.GetLastWriteTime(SrcText);
            }
            ExRichTextBoxPrjView.InsertTextAsRtf(d.ToShortDateString() + CRLF, fontDefTxt);

            m_CtrlDevicePropSMMDeviceUnit.FillProjectView(ExRichTextBoxPrjView);
            m_CtrlDevicePropSMMDisplay.FillProjectView(ExRichTextBoxPrjView);
            m_CtrlDevicePropSMMAuxSensor.FillProjectView(ExRichTextBoxPrjView);

        }

        private void CreateChangeDetectionCopy()
        {
            // Serializing by the runtime type of the model captures all its serialized members,
            // giving a string that can be compared for equality.
            XmlSerializer s = new XmlSerializer(m_projectProperties.GetType());
            StringWriter writer = new StringWriter();;
            s.Serialize(writer, m_projectProperties);
            m_changeDetectionCopy = writer.GetStringBuilder().ToString();                
        }

        protected override bool HasChanges()
        {
            bool result = false;
            // If any control rejects its input, the model cannot be read and the dialog reports
            // changes rather than risk losing edits.
            if (viewToData())
            {
                XmlSerializer s = new XmlSerializer(m_projectProperties.GetType());
                StringWriter writer = new StringWriter(); ;
                s.Serialize(writer, m_projectProperties);
                string strCurrent = writer.GetStringBuilder().ToString();
                // Any difference in the serialized XML, even in one member, counts as a change.
                result = !m_changeDetectionCopy.Equals(strCurrent);
            }
            else
            {
                result = true;
            }

            return result;
        }    
    }
}
