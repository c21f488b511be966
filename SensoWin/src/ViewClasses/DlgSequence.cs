/*
 * Edits one Sequence in a modal form. The caller assigns the Sequence property before showing the
 * form, and the setter stores an XML snapshot of it. The Load handler fills the localized captions
 * and list items, copies the sequence fields into the controls, and then calls the enable-state
 * handlers directly. The CheckedChanged and SelectedIndexChanged handlers keep dependent controls
 * consistent while the user works. OK validates the input and copies the controls back into the
 * same Sequence object. The interval, protocol and view pickers write into the sequence as soon as
 * they return, and the file pickers also save the global settings. HasChanges compares a fresh
 * snapshot with the stored one.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using SensoWin.Communication;
using SensoWin.DataClasses;
using SensoWin.Utilities;

namespace SensoWin.ViewClasses
{
    /// <summary>
    /// Dialogklasse zur Auswahl und Konfiguration einer Sequenz
    /// </summary>
    public class DlgSequence : Form
    {
        /// <summary>
        /// Merker für Vergleichszwecke
        /// </summary>
        private string m_changeDetectionCopy;

        /// <summary>
        /// InitializeComponent never assigns this container, so it stays null and Dispose passes
        /// over it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        private Button buttonOK;
        private Button buttonCancel;
        private Button buttonHelp;
        private GroupBox groupBoxAutoSeq;
        private TableLayoutPanel tableLayoutPanel3;
        private Label labelDeviceType;
        /// <summary>
        /// Item positions match the numeric values of Sequence.SeqDeviceType; Load and OK cast
        /// between the two directly.
        /// </summary>
        private ComboBox comboBoxDeviceType;
        /// <summary>
        /// Index 0 is the online measurement and index 1 the project measurement; both the device
        /// handler and OK test these numbers.
        /// </summary>
        private ComboBox comboBoxMeasureType;
        private Label labelMeasureType;
        /// <summary>
        /// Item positions match Sequence.SeqViewingType, as with the device combo.
        /// </summary>
        private ComboBox comboBoxViewType;
        private Label labelViewType;
        private Label labelIntervall;
        private TableLayoutPanel tableLayoutPanel4;
        /// <summary>
        /// This radio shares tableLayoutPanel4 with radioButtonIntervall, so checking one clears
        /// the other; only the partner has a CheckedChanged handler.
        /// </summary>
        private RadioButton radioButtonIntervallSingle;
        private RadioButton radioButtonIntervall;
        private TableLayoutPanel tableLayoutPanel5;
        private Button buttonIntervallConfig;
        private Label labelStart;
        private CheckBox checkBoxAutoStart;
        private TableLayoutPanel tableLayoutPanel7;
        private TableLayoutPanel tableLayoutPanel6;
        /// <summary>
        /// This radio shares tableLayoutPanel6 with radioButtonStopTime and has no handler of its
        /// own. The partner's handler fires on both check and uncheck, so it covers this radio too.
        /// </summary>
        private RadioButton radioButtonStopManuel;
        private RadioButton radioButtonStopTime;
        private Label labelStop;
        private Label labelSave;
        /// <summary>
        /// The designer creates this box hidden, so its state comes from the loaded sequence and
        /// cannot be toggled by the user.
        /// </summary>
        private CheckBox checkBoxAutoSave;
        private TableLayoutPanel tableLayoutPanel8;
        private CheckBox checkBoxAutoRepeat;
        private TableLayoutPanel tableLayoutPanel9;
        private Button buttonAutoSaveFile;
        /// <summary>
        /// The box is read-only, so its text comes only from Load and the save-file picker.
        /// </summary>
        private TextBox textBoxAutoSaveFile;
        private Label labelProtocol;
        private CheckBox checkBoxPrint;
        private Button buttonProtocolConfig;
        private Label labelSeqName;
        private TextBox textBoxSeqName;
        private CheckBox checkBoxLink;
        private TableLayoutPanel tableLayoutPanel10;
        private Button buttonOnlinePrjFile;
        /// <summary>
        /// The box is read-only, so its text comes only from Load and the project-file picker.
        /// </summary>
        private TextBox textBoxOnlinePrjFile;
        /// <summary>
        /// In time format with up-down, only the time of day can be edited; the date stays as set
        /// in Load.
        /// </summary>
        private DateTimePicker dateTimePickerDuration;
        private Label labelTransmissionRate;
        private Label labelView;
        private Button buttonRate;
        /// <summary>
        /// With the DropDownList style the text cannot be edited, so SelectedIndex always names a
        /// position in m_transmissionRates once Load has run.
        /// </summary>
        private ComboBox comboBoxRate;
        private Button buttonLoadView;
        /// <summary>
        /// The box is read-only; Load and the view-template picker set its text.
        /// </summary>
        private TextBox textBoxViewFile;
        /// <summary>
        /// Load sets the help file and topic on this provider, and buttonHelp_Click reads them
        /// back.
        /// </summary>
        private HelpProvider helpProvider;
        private FlowLayoutPanel flowLayoutPanel1;
        /// <summary>
        /// The box mirrors the global IgnoreMaxMeasureTime setting rather than a field of the
        /// sequence.
        /// </summary>
        private CheckBox checkBoxIgnoreMaxTime;

        /// <summary>
        /// Instanz einer <see cref="Sequence">Sequenz</see>
        /// </summary>
        private Sequence m_Sequence = new Sequence();

        /// <summary>
        /// <see cref="Array">Feld</see> möglicher Übertragungsraten
        /// </summary>
        private int[] m_transmissionRates = {
                                                5,
                                                10,
                                                30,
                                                100,
                                                300,
                                                1000,
                                                3000,
                                                10000,
                                                30000,
                                                60000
                                            };

        /// <summary>
        /// Konstruktor
        /// </summary>
        public DlgSequence()
        {
            // The constructor only builds the controls; no sequence data reaches them until Load,
            // so Sequence may be assigned between construction and ShowDialog.
            InitializeComponent();
        }

        /// <summary>
        /// Eigenschaft zum Abruf der Sequenz
        /// </summary>
        public Sequence Sequence
        {
            // The getter returns the same instance the dialog edits, so the caller sees every
            // change written by OK and by the sub-dialogs.
            get { return m_Sequence; }
            // The sequence is edited in place, so the XML text taken at assignment is the only
            // record of the original state that HasChanges can compare against. It must be
            // assigned before the dialog is shown, and each later assignment resets the baseline.
            set
            {
                // A null value makes m_Sequence.GetType() below throw.
                m_Sequence = value;

                //Erstellen einer Kopie der originalen Sequenz für Vergleichszwecke
                XmlSerializer serializer = new XmlSerializer(m_Sequence.GetType());
                // The XML is built in memory only; nothing is written to disk.
                StringWriter stringWriter = new StringWriter();
                serializer.Serialize(stringWriter, m_Sequence);
                // The snapshot includes only what XmlSerializer writes, meaning public read/write
                // properties and fields, so changes to anything else go unnoticed.
                m_changeDetectionCopy = stringWriter.GetStringBuilder().ToString();
            }
        }

        /// <summary>
        /// Abfrage ob Änderungen vorgenommen wurden?
        /// </summary>
        /// <returns>true, falls Änderungen vorgenommen wurden, ansonten false</returns>
        public bool HasChanges()
        {
            // Without a baseline the sequence always counts as changed.
            if (m_changeDetectionCopy == null)
            {
                //Sequenz wurde noch nicht gesetzt 
                return true;
            }

            //Erstellen einer Textdarstellung der möglicherweise geänderten Sequenz
            XmlSerializer serializer = new XmlSerializer(m_Sequence.GetType());
            // The serializer is set up exactly as in the setter, so an untouched sequence yields
            // text identical to the baseline.
            StringWriter stringWriter = new StringWriter();
            serializer.Serialize(stringWriter, m_Sequence);
            string changedText = stringWriter.GetStringBuilder().ToString();

            // The whole XML text is compared, so a value changed and then changed back counts as
            // unchanged, while any other difference in a serialized property counts as a change.
            if (m_changeDetectionCopy.Equals(changedText) == false)
            {
                //originale und modifizierte Sequenz sind nicht gleich
                return true;
            }

            // Reached only when both XML texts match character for character.
            return false;
        }

        /// <summary>
        /// This handler is wired to buttonIntervallConfig, which
        /// radioButtonIntervall_CheckedChanged enables only in interval mode. The three interval
        /// values go into the sub-dialog, and they come back only if that dialog returns OK, so
        /// Cancel there leaves them unchanged.
        /// </summary>
        private void openIntervallConfig(object sender, EventArgs e)
        {
            DlgIntervallConfig intervall = new DlgIntervallConfig();
            intervall.ContinueWeekIntervall = m_Sequence.ContinueWeekIntervall;
            intervall.IntervallDays = m_Sequence.IntervallDays;
            intervall.TimeValue = m_Sequence.IntervallTime;
            if (intervall.ShowDialog() == DialogResult.OK)
            {
                // The interval dialog, the protocol dialog and the view template write into
                // m_Sequence at once, before OK, so HasChanges reports these even when this dialog
                // is cancelled.
                m_Sequence.ContinueWeekIntervall = intervall.ContinueWeekIntervall;
                m_Sequence.IntervallDays = intervall.IntervallDays;
                m_Sequence.IntervallTime = intervall.TimeValue;
            }
        }


        /// <summary>
        /// Load runs once, before the form first appears. The list items must exist before any
        /// SelectedIndex is assigned, and the data must be in the controls before the handlers are
        /// called at the end.
        /// </summary>
        private void DlgSequence_Load(object sender, EventArgs e)
        {
            // Both helpers are process-wide singletons, fetched once here and reused below.
            StringLoader strLoader = StringLoader.getInstance();
            BasicSettings settings = BasicSettings.getInstance();

            // The help file and topic set here are read back by the help button.
            helpProvider.HelpNamespace = settings.helpFile;
            helpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
            helpProvider.SetHelpKeyword(this, "AUTO_SEQUENZEN_NEU.htm");
           
            //Labels und Texte laden
            Text = strLoader.LoadString(Text);
            // The form title and these three buttons use their designer text as the lookup key,
            // such as KEY_OK. The other controls use fixed keys, so their designer text is only a
            // placeholder.
            buttonOK.Text = strLoader.LoadString(buttonOK.Text);
            buttonCancel.Text = strLoader.LoadString(buttonCancel.Text);
            buttonHelp.Text = strLoader.LoadString(buttonHelp.Text);
            groupBoxAutoSeq.Text = strLoader.LoadString("KEY_DLG_SEQ_FRAME");

            labelSeqName.Text = strLoader.LoadString("KEY_DLG_SEQ_NAME");

            labelDeviceType.Text = strLoader.LoadString("KEY_DLG_SEQ_DEVICE_TYPE");
            // Clearing first leaves exactly the five entries below, which the enum cast further
            // down depends on.
            comboBoxDeviceType.Items.Clear();
            comboBoxDeviceType.Items.Add(strLoader.LoadString("KEY_SME"));
            comboBoxDeviceType.Items.Add(strLoader.LoadString("KEY_SMP"));
            comboBoxDeviceType.Items.Add(strLoader.LoadString("KEY_SMC"));
            comboBoxDeviceType.Items.Add(strLoader.LoadString("KEY_SMM"));
            comboBoxDeviceType.Items.Add(strLoader.LoadString("KEY_SMCO"));


            labelMeasureType.Text = strLoader.LoadString("KEY_DLG_SEQ_MEASURE_TYPE");
            // Clearing first leaves exactly two entries: index 0 online and index 1 project.
            comboBoxMeasureType.Items.Clear();
            comboBoxMeasureType.Items.Add(strLoader.LoadString("KEY_DLG_SEQ_ONLINE_MEASURE"));
            comboBoxMeasureType.Items.Add(strLoader.LoadString("KEY_DLG_SEQ_ONLINE_PRJ_MEASURE"));
            labelTransmissionRate.Text = strLoader.LoadString("KEY_DLG_DEVICE_START_ONLINE_TRANS_RATE");
            labelView.Text = strLoader.LoadString("KEY_DLG_DEVICE_START_ONLINE_LOAD_VIEW");
            buttonLoadView.Text = strLoader.LoadString("KEY_DLG_DEVICE_START_ONLINE_LOAD_VIEW_BTN");
            buttonRate.Text = strLoader.LoadString("KEY_DLG_DEVICE_START_ONLINE_MEASURE_TIME");
            checkBoxIgnoreMaxTime.Text = strLoader.LoadString("KEY_DLG_DEVICE_START_ONLINE_IGNORE_MAX_TIME");
            // The value is taken from the global settings each time the dialog opens, not from the
            // sequence.
            checkBoxIgnoreMaxTime.Checked = BasicSettings.getInstance().IgnoreMaxMeasureTime;

            labelViewType.Text = strLoader.LoadString("KEY_DLG_SEQ_VIEW_TYPE");
            // Clearing first leaves exactly five entries, in the order the view-type cast expects.
            comboBoxViewType.Items.Clear();
            comboBoxViewType.Items.Add(strLoader.LoadString("KEY_DLG_SEQ_VIEW_GRAPH"));
            comboBoxViewType.Items.Add(strLoader.LoadString("KEY_DLG_SEQ_VIEW_SCOPE"));
            comboBoxViewType.Items.Add(strLoader.LoadString("KEY_DLG_SEQ_VIEW_VALUE"));
            comboBoxViewType.Items.Add(strLoader.LoadString("KEY_DLG_SEQ_VIEW_BAR"));
            comboBoxViewType.Items.Add(strLoader.LoadString("KEY_DLG_SEQ_VIEW_GAUGE"));


            labelIntervall.Text = strLoader.LoadString("KEY_DLG_SEQ_INTERVALL_CONTROL");
            radioButtonIntervallSingle.Text = strLoader.LoadString("KEY_DLG_SEQ_INTERVALL_CONTROL_SINGLE");
            radioButtonIntervall.Text = strLoader.LoadString("KEY_DLG_SEQ_INTERVALL_CONTROL_MULTI");            
            buttonIntervallConfig.Text = strLoader.LoadString("KEY_DLG_SEQ_INTERVALL_CONTROL_CONFIG");

            labelStart.Text = strLoader.LoadString("KEY_DLG_SEQ_START");
            checkBoxAutoStart.Text = strLoader.LoadString("KEY_DLG_SEQ_AUTO_START");

            labelStop.Text = strLoader.LoadString("KEY_DLG_SEQ_STOP");
            radioButtonStopManuel.Text = strLoader.LoadString("KEY_DLG_SEQ_STOP_MANUEL");
            radioButtonStopTime.Text = strLoader.LoadString("KEY_DLG_SEQ_STOP_TIME");

            labelSave.Text = strLoader.LoadString("KEY_DLG_SEQ_SAVE");
            checkBoxAutoSave.Text = strLoader.LoadString("KEY_AUTO_SAVE");
            checkBoxAutoRepeat.Text = strLoader.LoadString("KEY_AUTO_REPEAT");

            labelProtocol.Text = strLoader.LoadString("KEY_DLG_SEQ_PROTOCOL");
            checkBoxPrint.Text = strLoader.LoadString("KEY_DLG_SEQ_PROTOCOL_PRINT");
            buttonProtocolConfig.Text = strLoader.LoadString("KEY_DLG_SEQ_PROTOCOL_CONFIG");

            checkBoxLink.Text = strLoader.LoadString("KEY_DLG_SEQ_LINK");

            //Daten in Dialog übernehmen
            textBoxSeqName.Text = m_Sequence.Name;
            checkBoxLink.Checked = m_Sequence.DesktopLink;
            // Enum values are used directly as combo indices, so the items added above must stay
            // in the enum's numeric order; an index outside the list throws. Setting the device
            // type first fires its handler, which may reset the measure type to 0, and the next
            // line then applies the stored measure type.
            comboBoxDeviceType.SelectedIndex = (int) m_Sequence.DeviceType;
            // This assignment also raises comboBoxMeasureType_SelectedIndexChanged, which enables
            // the project-file button only for index 1.
            comboBoxMeasureType.SelectedIndex = (int) m_Sequence.ProjectType;
            // The stored path is shown even for an online measurement; OK clears it in that case.
            textBoxOnlinePrjFile.Text = m_Sequence.ProjectFile;
            comboBoxViewType.SelectedIndex = (int) m_Sequence.ViewingType;
            // Each radio is set from its own comparison. If IntervallType matches neither value,
            // both radios stay unchecked and OK leaves the stored type as it is.
            radioButtonIntervallSingle.Checked = m_Sequence.IntervallType == Sequence.SeqIntervallType.eSingleMeasure;
            radioButtonIntervall.Checked = m_Sequence.IntervallType == Sequence.SeqIntervallType.eIntervallMeasure;
            
            checkBoxAutoStart.Checked = m_Sequence.AutoStart;
            
            // A StopTime of 0 stands for manual stop; any other value selects a timed stop.
            radioButtonStopManuel.Checked = (m_Sequence.StopTime == 0);
            radioButtonStopTime.Checked = (m_Sequence.StopTime != 0);
            // StopTime is held in whole seconds and shown as a time of day on a fixed date, e.g.
            // 3725 gives 01:02:05. The hour part must stay below 24, so a value of 86400 or more,
            // or a negative one, makes the DateTime constructor throw.
            dateTimePickerDuration.Value = new DateTime(2000, 1, 1, m_Sequence.StopTime/3600,
                                                        (m_Sequence.StopTime/60)%60, m_Sequence.StopTime%60);
            // The value lands in the hidden auto-save box, where the user cannot change it.
            checkBoxAutoSave.Checked = m_Sequence.AutoSave;
            checkBoxAutoRepeat.Checked = m_Sequence.AutoRepeat;
            textBoxAutoSaveFile.Text = m_Sequence.AutoSaveFile;
            checkBoxPrint.Checked = m_Sequence.AutoPrint;
            // Items are added in table order, so combo index i always stands for
            // m_transmissionRates[i]; the OK and rate handlers index the table with SelectedIndex
            // and rely on this. Rates from 1000 up are shown in whole seconds by integer division,
            // e.g. 3000 as 3 s.
            for (int i = 0; i < m_transmissionRates.Length; ++i)
            {
                // Values below 1000 are shown in milliseconds and all others in seconds.
                if (m_transmissionRates[i] < 1000)
                {
                    // For example, 300 becomes 300 followed by the localized millisecond unit.
                    comboBoxRate.Items.Add(m_transmissionRates[i] + " " + strLoader.LoadString("KEY_UNIT_TIME_MS"));
                }
                else
                {
                    // The entries from 1000 up are all multiples of 1000, so the division drops
                    // nothing; for example, 60000 becomes 60 with the second unit.
                    comboBoxRate.Items.Add((m_transmissionRates[i]/1000) + " " + strLoader.LoadString("KEY_UNIT_TIME_S"));
                    
                }
                // The table values are distinct, so at most one index matches. The item for index
                // i was added just above, so selecting it here is always in range.
                if(m_Sequence.TransmissionRate == m_transmissionRates[i])
                {
                    comboBoxRate.SelectedIndex = i;
                }
            }
            // No table entry matched the stored rate. The fallback index points into the table, so
            // it must be moved if entries are inserted before it.
            if(-1==comboBoxRate.SelectedIndex)
            {
                // For example, a stored rate of 50 matches no entry, so 300 is selected and OK
                // then writes 300 back into the sequence.
                comboBoxRate.SelectedIndex = 4; // 0,3 s
            }
            // The text box shows the stored template path; OK copies this text back unchanged
            // unless the view picker replaced it.
            textBoxViewFile.Text = m_Sequence.ViewTemplateFile;

            // Setting Checked raises CheckedChanged only when the value actually changes, so a
            // control left at its default would keep its designer enable state; these direct calls
            // make it match the loaded data. This first call also has to come after AutoStart is
            // loaded: checking radioButtonIntervall above may already have forced auto-start on,
            // the stored AutoStart can then clear it, and this call restores the rule that
            // interval runs always start automatically.
            radioButtonIntervall_CheckedChanged(radioButtonIntervall, null);
            // The duration picker is enabled only for a timed stop.
            radioButtonStopTime_CheckedChanged(radioButtonStopTime, null);
            // Auto-save is unchecked here, so this call also clears auto-repeat in the dialog. A
            // stored AutoRepeat of true without AutoSave is therefore shown as off and saved as
            // false on OK.
            checkBoxAutoSave_CheckedChanged(checkBoxAutoSave, null);
            // The protocol button is enabled only when printing is checked.
            checkBoxPrint_CheckedChanged(checkBoxPrint, null);
        }

        /// <summary>
        /// Opens the comment dialog with the sequence's three encoded texts. OK there copies all
        /// three back, while Cancel leaves them untouched.
        /// </summary>
        private void buttonProtocolConfig_Click(object sender, EventArgs e)
        {
            DlgComment dlg = new DlgComment();
            dlg.encodedText = m_Sequence.comment;
            dlg.encodedHeader = m_Sequence.header;
            dlg.encodedFooter = m_Sequence.footer;

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                m_Sequence.comment = dlg.encodedText;
                m_Sequence.header = dlg.encodedHeader;
                m_Sequence.footer = dlg.encodedFooter;
            }
        }

        /// <summary>
        /// buttonOK has no DialogResult of its own; each failed check returns and leaves the dialog
        /// open, and only a complete pass sets OK and closes it.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            StringLoader strLoader = StringLoader.getInstance();

            //Prüfen der Daten            
            if (textBoxSeqName.Text.Length <= 0)
            {
                // Length <= 0 is true only for an empty name, so a name made only of spaces passes
                // this check; the designer limits the name to 15 characters.
                MessageBox.Show(strLoader.LoadString("KEY_DLG_SEQ_ERROR_NO_SEQ_NAME"),
                                strLoader.LoadString("KEY_APPLICATION_TITLE"), MessageBoxButtons.OK,
                                MessageBoxIcon.Hand);
                return;
            }
            // Index 1 is the project-measurement entry added in Load; the project file must exist
            // now, not just be named.
            if(comboBoxMeasureType.SelectedIndex == 1 && (false == File.Exists(textBoxOnlinePrjFile.Text)))
            {
                // The test reads the combo index, not the sequence, so it checks the measure type
                // currently shown.
                MessageBox.Show(strLoader.LoadString("KEY_DLG_SEQ_ERROR_NO_PRJ_FILE"),
                                strLoader.LoadString("KEY_APPLICATION_TITLE"), MessageBoxButtons.OK,
                                MessageBoxIcon.Hand);
                return;
            }
            
            // In this dialog IntervallDays changes only through the interval dialog, so interval
            // mode cannot be accepted until that dialog has returned a non-zero value.
            if(radioButtonIntervall.Checked && m_Sequence.IntervallDays==0)
            {
                MessageBox.Show(strLoader.LoadString("KEY_DLG_SEQ_ERROR_NO_INTEVALL"),
                                strLoader.LoadString("KEY_APPLICATION_TITLE"), MessageBoxButtons.OK,
                                MessageBoxIcon.Hand);
                return;
           }
                
            // The auto-save box is hidden, so this check applies only to sequences loaded with
            // AutoSave set.
            if (checkBoxAutoSave.Checked)
            {
                // For a bare file name Path.GetDirectoryName returns an empty string and
                // Directory.Exists then returns false, so the path must contain an existing
                // folder. The file itself need not exist.
                if ((textBoxAutoSaveFile.Text.Length == 0) ||
                    (false == Directory.Exists(Path.GetDirectoryName(textBoxAutoSaveFile.Text))))
                {
                    MessageBox.Show(strLoader.LoadString("KEY_DLG_SEQ_ERROR_NO_AUTO_SAVE_FILE"),
                                    strLoader.LoadString("KEY_APPLICATION_TITLE"), MessageBoxButtons.OK,
                                    MessageBoxIcon.Hand);
                    return;
                }
            }
            // Fields are copied only after every check has passed, so a rejected OK leaves these
            // values of m_Sequence untouched.
            m_Sequence.Name = textBoxSeqName.Text;
            m_Sequence.DesktopLink = checkBoxLink.Checked;
            // This casts the index back to the enum, the inverse of the cast in Load.
            m_Sequence.DeviceType = (Sequence.SeqDeviceType) comboBoxDeviceType.SelectedIndex;
            m_Sequence.ProjectType = (Sequence.SeqProjectType) comboBoxMeasureType.SelectedIndex;
            if (m_Sequence.ProjectType == Sequence.SeqProjectType.eProjectMeasure)
            {
                m_Sequence.ProjectFile = textBoxOnlinePrjFile.Text;
            }
            else
            {
                // A project file is kept only for project measurements, so switching the type
                // drops a stale path.
                m_Sequence.ProjectFile = "";
            }

            // SelectedIndex is never -1 here: Load always selects an entry and the DropDownList
            // style allows no free text.
            m_Sequence.TransmissionRate = m_transmissionRates[comboBoxRate.SelectedIndex];
            m_Sequence.ViewTemplateFile = textBoxViewFile.Text;
            // The view-type index is cast back to Sequence.SeqViewingType, as in Load.
            m_Sequence.ViewingType = (Sequence.SeqViewingType) comboBoxViewType.SelectedIndex;
            // If neither radio is checked, IntervallType keeps its loaded value.
            if (radioButtonIntervallSingle.Checked)
            {
                m_Sequence.IntervallType = Sequence.SeqIntervallType.eSingleMeasure;
            }
            else if (radioButtonIntervall.Checked)
            {
                m_Sequence.IntervallType = Sequence.SeqIntervallType.eIntervallMeasure;
            }            
            // In interval mode this is always true, because the interval handler locks the box
            // checked.
            m_Sequence.AutoStart = checkBoxAutoStart.Checked;
            // If neither stop radio is checked, StopTime keeps its loaded value.
            if (radioButtonStopManuel.Checked)
            {
                m_Sequence.StopTime = 0;
            }
            else if (radioButtonStopTime.Checked)
            {
                // Inverse of the split in Load, ignoring the date part, so the result lies between
                // 0 and 86399; 01:02:05 gives 3725. A duration of 00:00:00 stores 0, which Load
                // shows as manual stop.
                m_Sequence.StopTime = dateTimePickerDuration.Value.Hour*60*60
                                      + dateTimePickerDuration.Value.Minute*60 + dateTimePickerDuration.Value.Second;
            }
            m_Sequence.AutoSave = checkBoxAutoSave.Checked;
            if (m_Sequence.AutoSave)
            {
                m_Sequence.AutoRepeat = checkBoxAutoRepeat.Checked;
                m_Sequence.AutoSaveFile = textBoxAutoSaveFile.Text;
            }
            else
            {
                // Without auto-save, repeat and file name are cleared, so an accepted sequence
                // holds neither.
                m_Sequence.AutoRepeat = false;
                m_Sequence.AutoSaveFile = "";
            }
            // AutoPrint is stored whether or not the protocol texts were configured.
            m_Sequence.AutoPrint = checkBoxPrint.Checked;

            // This option belongs to the global settings, not to the sequence, so HasChanges does
            // not see it; it is written only on OK.
            BasicSettings.getInstance().IgnoreMaxMeasureTime = checkBoxIgnoreMaxTime.Checked;

            // Setting DialogResult lets a caller of ShowDialog receive OK; buttonOK has no
            // DialogResult of its own, so this is the only path that returns OK.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Fires both from Load and from user changes. Resetting the measure type to 0 raises its
        /// own handler, which then disables the project-file button.
        /// </summary>
        private void comboBoxDeviceType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only the second and third device entries (KEY_SMP, KEY_SMC) allow a project
            // measurement; any other device forces the online measurement at index 0 and locks the
            // choice.
            if (comboBoxDeviceType.SelectedIndex == 1 || comboBoxDeviceType.SelectedIndex == 2)
            {
                comboBoxMeasureType.Enabled = true;
            }
            else
            {
                comboBoxMeasureType.SelectedIndex = 0;
                comboBoxMeasureType.Enabled = false;
            }
        }

        /// <summary>
        /// The designer also wires comboBoxRate.SelectedIndexChanged to this method. The method
        /// reads only the measure combo, so a rate change just applies the same enable state again.
        /// </summary>
        private void comboBoxMeasureType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxMeasureType.SelectedIndex == 1)
            {
                buttonOnlinePrjFile.Enabled = true;
            }
            else
            {
                buttonOnlinePrjFile.Enabled = false;
            }
        }

        /// <summary>
        /// Fires on both check and uncheck. Switching back to single measurement unlocks the
        /// auto-start box but leaves it checked.
        /// </summary>
        private void radioButtonIntervall_CheckedChanged(object sender, EventArgs e)
        {            
            buttonIntervallConfig.Enabled = radioButtonIntervall.Checked;
            // Interval-controlled runs always start automatically, so the box is locked and
            // checked.
            checkBoxAutoStart.Enabled = !radioButtonIntervall.Checked;
            if(radioButtonIntervall.Checked)
            {
                checkBoxAutoStart.Checked = true;
            }
            
        }

        /// <summary>
        /// Because the two stop radios exclude each other, this also runs when manual stop is
        /// chosen, and it then disables the picker.
        /// </summary>
        private void radioButtonStopTime_CheckedChanged(object sender, EventArgs e)
        {
            
            dateTimePickerDuration.Enabled = radioButtonStopTime.Checked;
            
        }

        /// <summary>
        /// Auto-repeat and its file button follow the auto-save box, and unchecking auto-save
        /// clears repeat.
        /// </summary>
        private void checkBoxAutoSave_CheckedChanged(object sender, EventArgs e)
        {
            checkBoxAutoRepeat.Enabled = checkBoxAutoSave.Checked;
            buttonAutoSaveFile.Enabled = checkBoxAutoSave.Checked;
            if (!checkBoxAutoSave.Checked)
            {
                // Repeat is used only together with auto-save, so it is cleared with it.
                checkBoxAutoRepeat.Checked = false;
            }
        }

        /// <summary>
        /// Picks the project file for a project measurement. The button is enabled only while the
        /// measure type is index 1.
        /// </summary>
        private void buttonOnlinePrjFile_Click(object sender, EventArgs e)
        {
            // Dialog-Class Instanz erstellen

            OpenFileDialog fdlg = new OpenFileDialog();
            // With no file chosen yet, the picker opens in the measurement folder from the global
            // settings.
            if (string.IsNullOrEmpty(textBoxOnlinePrjFile.Text))
            {
                fdlg.InitialDirectory = BasicSettings.getInstance().measureDir;
            }
            else
            {
                // Preselects the previous file; the extension comes from the filter.
                fdlg.FileName = Path.GetFileNameWithoutExtension(textBoxOnlinePrjFile.Text);                
                // The folder of the current file becomes the starting folder.
                fdlg.InitialDirectory = Path.GetDirectoryName(textBoxOnlinePrjFile.Text);
            }
            // Filterdefinition
            fdlg.Filter = StringLoader.getInstance().LoadString("KEY_FILE_FILTER_SCPD") + "|" +
                StringLoader.getInstance().LoadString("KEY_FILE_FILTER_ALL_SCP_MEASURE") + "|" +
                StringLoader.getInstance().LoadString("KEY_FILE_FILTER_SCPO") + "|" +
                StringLoader.getInstance().LoadString("KEY_FILE_FILTER_SCPM");

            if (fdlg.ShowDialog() == DialogResult.OK)
            {
                // Only the text box changes here; OK copies the path into the sequence after
                // checking that the file exists.
                textBoxOnlinePrjFile.Text = fdlg.FileName;
                // The chosen folder becomes the default measurement folder and the settings are
                // saved at once, even if this dialog is later cancelled.
                BasicSettings.getInstance().measureDir = Path.GetDirectoryName(fdlg.FileName);
                // The global settings object is serialized right after its folder is changed.
                BasicSettings.SerializeObject(BasicSettings.getInstance());
            }
        }

        /// <summary>
        /// Picks the auto-save target file; the button is enabled only while auto-save is checked.
        /// </summary>
        private void buttonAutoSaveFile_Click(object sender, EventArgs e)
        {
            SaveFileDialog fdlg = new SaveFileDialog();
            // The picked path is not checked here; OK later checks only that its folder exists.
            fdlg.CheckFileExists = false;
            fdlg.CheckPathExists = false;
            if(string.IsNullOrEmpty(textBoxAutoSaveFile.Text))
            {
                // With no file chosen yet, the sequence name is offered as file name.
                fdlg.FileName = textBoxSeqName.Text;
                // The measurement folder from the settings is the starting point, as in the
                // project picker.
                fdlg.InitialDirectory = BasicSettings.getInstance().measureDir;
            }
            else
            {
                fdlg.FileName = Path.GetFileNameWithoutExtension(textBoxAutoSaveFile.Text);
                // The folder of the current target becomes the starting folder.
                fdlg.InitialDirectory = Path.GetDirectoryName(textBoxAutoSaveFile.Text);
            }
            //Filterdefinition
            fdlg.Filter = StringLoader.getInstance().LoadString("KEY_FILE_FILTER_SCPO");

            if (fdlg.ShowDialog() == DialogResult.OK)
            {
                // Only the text box changes here; OK copies it into the sequence when auto-save is
                // on.
                textBoxAutoSaveFile.Text = fdlg.FileName;
                BasicSettings.getInstance().measureDir = Path.GetDirectoryName(fdlg.FileName);
                // The updated measurement folder is saved to the global settings right away.
                BasicSettings.SerializeObject(BasicSettings.getInstance());
            }
        }

        private void checkBoxPrint_CheckedChanged(object sender, EventArgs e)
        {
            // The protocol button follows the print box on every change.
            buttonProtocolConfig.Enabled = this.checkBoxPrint.Checked;
        }

        private void tableLayoutPanel7_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Shows the maximum measurement time for the selected device at the chosen rate. The
        /// values read from the device stay local and are not stored in the sequence.
        /// </summary>
        private void buttonRate_Click(object sender, EventArgs e)
        {
            // A null result means no suitable device was chosen, and the click then does nothing.
            DeviceInfo selDevice = MDIParent.DetermineSelectedDevice(
                DeviceInfo.DeviceType.unkown, 
                DeviceInfo.DeviceType.FCU
                );
            if(null==selDevice)
            {
                return;
            }
            // A new handler is created for each click; nothing from it is kept.
            OnlineMeasurementHandler omHandler = new OnlineMeasurementHandler();
            Measurement measurement;
            // Uses the rate currently selected in the combo box, not the one stored in the
            // sequence.
            ConnectionStatus result = omHandler.ReadMeasurmentHeaderInfos(
                selDevice,
                m_transmissionRates[comboBoxRate.SelectedIndex],
                out measurement
                );
            // The channel count check keeps the division below from yielding infinity.
            if((ConnectionStatus.OK == result) &&
               (null != measurement) && 
               (measurement.channels.Count > 0))
            {
                // For example, an interval of 1000 with 4 channels gives 0.3 × 1000 / 4 = 75.
                double maxTime = (0.3 * (double)measurement.interval) / measurement.channels.Count;
                // The localized text goes to string.Format, so it needs a {0} placeholder for the
                // value to appear.
                MessageBox.Show(string.Format(StringLoader.getInstance().LoadString("KEY_MAX_MEASURE_TIME"), maxTime), StringLoader.getInstance().LoadString("KEY_APPLICATION_TITLE"));
            }
            else if (ConnectionStatus.NO_SENSOR_ERROR == result)
            {
                MessageBox.Show(StringLoader.getInstance().LoadString("KEY_ERROR_NO_SENSOR_CONNECTED"));
            }
            else
            {
                // Any other status lands here, and so does OK with a null measurement or zero
                // channels.
                MessageBox.Show(StringLoader.getInstance().LoadString("KEY_ERROR_DATA_TRANSFER"));
            }
        }

        /// <summary>
        /// Picks a view template file. Unlike the other file pickers, it always starts in the
        /// measurement folder from the settings.
        /// </summary>
        private void buttonLoadView_Click(object sender, EventArgs e)
        {
            StringLoader strLoader = StringLoader.getInstance();
            // Dialog-Class Instanz erstellen
            OpenFileDialog fdlg = new OpenFileDialog();
            fdlg.InitialDirectory = BasicSettings.getInstance().measureDir;
            // The stored path is preset as the file name, so the picker shows the previous choice.
            fdlg.FileName = m_Sequence.ViewTemplateFile;
            
            // Filterdefinition
            fdlg.Filter = strLoader.LoadString("KEY_FILE_FILTER_ALL_SCE_MEASURE") + "|" +
                strLoader.LoadString("KEY_FILE_FILTER_SCEO")+"|"+
                strLoader.LoadString("KEY_FILE_FILTER_SCEM")+"|"+
                strLoader.LoadString("KEY_FILE_FILTER_SCCO");

            // Passing this form as owner keeps the picker in front of the dialog.
            if (DialogResult.OK == fdlg.ShowDialog(this))
            {
                // Written into the sequence at once, unlike most fields, which wait for OK.
                m_Sequence.ViewTemplateFile = fdlg.FileName;
                textBoxViewFile.Text = fdlg.FileName;
                // As in the other pickers, the chosen folder becomes the global measurement folder
                // and is saved at once.
                BasicSettings.getInstance().measureDir = Path.GetDirectoryName(fdlg.FileName);
                BasicSettings.SerializeObject(BasicSettings.getInstance());
            }
            
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
           // The help file, navigator and keyword all come from the values set on helpProvider in
           // Load.
           Help.ShowHelp(this, helpProvider.HelpNamespace, helpProvider.GetHelpNavigator(this), helpProvider.GetHelpKeyword(this));
        }

        /// <summary>
        /// Verwendete Ressourcen bereinigen
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit dispose, not during
            // finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds an outer two-row table holding the group box and the OK, Cancel and Help row,
        /// with an eleven-row inner table for the fields. Cancel has DialogResult.Cancel and closes
        /// the form without a handler. The three file-path boxes are read-only, the auto-save box
        /// is hidden, and the name box takes at most 15 characters. This method also wires every
        /// handler, including Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.buttonOK = new Button();
            this.buttonHelp = new Button();
            this.buttonCancel = new Button();
            this.groupBoxAutoSeq = new GroupBox();
            this.tableLayoutPanel3 = new TableLayoutPanel();
            this.textBoxViewFile = new TextBox();
            this.tableLayoutPanel10 = new TableLayoutPanel();
            this.buttonOnlinePrjFile = new Button();
            this.textBoxOnlinePrjFile = new TextBox();
            this.tableLayoutPanel7 = new TableLayoutPanel();
            this.dateTimePickerDuration = new DateTimePicker();
            this.tableLayoutPanel6 = new TableLayoutPanel();
            this.radioButtonStopManuel = new RadioButton();
            this.radioButtonStopTime = new RadioButton();
            this.tableLayoutPanel4 = new TableLayoutPanel();
            this.radioButtonIntervallSingle = new RadioButton();
            this.radioButtonIntervall = new RadioButton();
            this.tableLayoutPanel5 = new TableLayoutPanel();
            this.buttonIntervallConfig = new Button();
            this.tableLayoutPanel8 = new TableLayoutPanel();
            this.checkBoxAutoRepeat = new CheckBox();
            this.checkBoxAutoSave = new CheckBox();
            this.tableLayoutPanel9 = new TableLayoutPanel();
            this.buttonAutoSaveFile = new Button();
            this.textBoxAutoSaveFile = new TextBox();
            this.labelMeasureType = new Label();
            this.labelDeviceType = new Label();
            this.comboBoxMeasureType = new ComboBox();
            this.comboBoxDeviceType = new ComboBox();
            this.labelSeqName = new Label();
            this.textBoxSeqName = new TextBox();
            this.checkBoxLink = new CheckBox();
            this.labelProtocol = new Label();
            this.checkBoxPrint = new CheckBox();
            this.buttonProtocolConfig = new Button();
            this.labelSave = new Label();
            this.labelStop = new Label();
            this.labelStart = new Label();
            this.checkBoxAutoStart = new CheckBox();
            this.labelIntervall = new Label();
            this.labelViewType = new Label();
            this.comboBoxViewType = new ComboBox();
            this.labelTransmissionRate = new Label();
            this.labelView = new Label();
            this.comboBoxRate = new ComboBox();
            this.buttonLoadView = new Button();
            this.flowLayoutPanel1 = new FlowLayoutPanel();
            this.buttonRate = new Button();
            this.checkBoxIgnoreMaxTime = new CheckBox();
            this.helpProvider = new HelpProvider();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.groupBoxAutoSeq.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.tableLayoutPanel10.SuspendLayout();
            this.tableLayoutPanel7.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.tableLayoutPanel8.SuspendLayout();
            this.tableLayoutPanel9.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.groupBoxAutoSeq, 0, 0);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 91.22807F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 8.77193F));
            this.tableLayoutPanel1.Size = new Size(681, 541);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 3;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
            this.tableLayoutPanel2.Controls.Add(this.buttonOK, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.buttonHelp, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.buttonCancel, 1, 0);
            this.tableLayoutPanel2.Dock = DockStyle.Fill;
            this.tableLayoutPanel2.Location = new Point(3, 496);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new Size(675, 42);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = AnchorStyles.Left;
            this.buttonOK.AutoSize = true;
            this.buttonOK.Location = new Point(3, 8);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(115, 26);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "KEY_OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            // 
            // buttonHelp
            // 
            this.buttonHelp.Anchor = AnchorStyles.Right;
            this.buttonHelp.AutoSize = true;
            this.buttonHelp.Location = new Point(557, 8);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new Size(115, 26);
            this.buttonHelp.TabIndex = 2;
            this.buttonHelp.Text = "KEY_HELP";
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new EventHandler(this.buttonHelp_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = AnchorStyles.None;
            this.buttonCancel.AutoSize = true;
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(280, 8);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(115, 26);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "KEY_CANCEL";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // groupBoxAutoSeq
            // 
            this.groupBoxAutoSeq.Controls.Add(this.tableLayoutPanel3);
            this.groupBoxAutoSeq.Dock = DockStyle.Fill;
            this.groupBoxAutoSeq.Location = new Point(3, 3);
            this.groupBoxAutoSeq.Name = "groupBoxAutoSeq";
            this.groupBoxAutoSeq.Size = new Size(675, 487);
            this.groupBoxAutoSeq.TabIndex = 1;
            this.groupBoxAutoSeq.TabStop = false;
            this.groupBoxAutoSeq.Text = "AutoSequence Control";
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel3.ColumnCount = 3;
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel3.Controls.Add(this.textBoxViewFile, 1, 4);
            this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel10, 2, 2);
            this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel7, 2, 8);
            this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel6, 1, 8);
            this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel4, 1, 6);
            this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel5, 2, 6);
            this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel8, 1, 9);
            this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel9, 2, 9);
            this.tableLayoutPanel3.Controls.Add(this.labelMeasureType, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.labelDeviceType, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.comboBoxMeasureType, 1, 2);
            this.tableLayoutPanel3.Controls.Add(this.comboBoxDeviceType, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.labelSeqName, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.textBoxSeqName, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.checkBoxLink, 2, 0);
            this.tableLayoutPanel3.Controls.Add(this.labelProtocol, 0, 10);
            this.tableLayoutPanel3.Controls.Add(this.checkBoxPrint, 1, 10);
            this.tableLayoutPanel3.Controls.Add(this.buttonProtocolConfig, 2, 10);
            this.tableLayoutPanel3.Controls.Add(this.labelSave, 0, 9);
            this.tableLayoutPanel3.Controls.Add(this.labelStop, 0, 8);
            this.tableLayoutPanel3.Controls.Add(this.labelStart, 0, 7);
            this.tableLayoutPanel3.Controls.Add(this.checkBoxAutoStart, 1, 7);
            this.tableLayoutPanel3.Controls.Add(this.labelIntervall, 0, 6);
            this.tableLayoutPanel3.Controls.Add(this.labelViewType, 0, 5);
            this.tableLayoutPanel3.Controls.Add(this.comboBoxViewType, 1, 5);
            this.tableLayoutPanel3.Controls.Add(this.labelTransmissionRate, 0, 3);
            this.tableLayoutPanel3.Controls.Add(this.labelView, 0, 4);
            this.tableLayoutPanel3.Controls.Add(this.comboBoxRate, 1, 3);
            this.tableLayoutPanel3.Controls.Add(this.buttonLoadView, 2, 4);
            this.tableLayoutPanel3.Controls.Add(this.flowLayoutPanel1, 2, 3);
            this.tableLayoutPanel3.Dock = DockStyle.Fill;
            this.tableLayoutPanel3.Location = new Point(3, 16);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 11;
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 7.142857F));
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 7.142857F));
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 7.142857F));
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 7.142857F));
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 7.142857F));
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 7.142857F));
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 14.28571F));
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 7.142857F));
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 14.28571F));
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 14.28571F));
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 7.142857F));
            this.tableLayoutPanel3.Size = new Size(669, 468);
            this.tableLayoutPanel3.TabIndex = 0;
            // 
            // textBoxViewFile
            // 
            this.textBoxViewFile.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxViewFile.Location = new Point(118, 139);
            this.textBoxViewFile.Name = "textBoxViewFile";
            this.textBoxViewFile.ReadOnly = true;
            this.textBoxViewFile.Size = new Size(270, 20);
            this.textBoxViewFile.TabIndex = 1;
            // 
            // tableLayoutPanel10
            // 
            this.tableLayoutPanel10.ColumnCount = 2;
            this.tableLayoutPanel10.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel10.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel10.Controls.Add(this.buttonOnlinePrjFile, 1, 0);
            this.tableLayoutPanel10.Controls.Add(this.textBoxOnlinePrjFile, 0, 0);
            this.tableLayoutPanel10.Dock = DockStyle.Fill;
            this.tableLayoutPanel10.Location = new Point(395, 70);
            this.tableLayoutPanel10.Name = "tableLayoutPanel10";
            this.tableLayoutPanel10.RowCount = 1;
            this.tableLayoutPanel10.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel10.Size = new Size(270, 26);
            this.tableLayoutPanel10.TabIndex = 25;
            // 
            // buttonOnlinePrjFile
            // 
            this.buttonOnlinePrjFile.Anchor = AnchorStyles.Left;
            this.buttonOnlinePrjFile.Location = new Point(239, 3);
            this.buttonOnlinePrjFile.Name = "buttonOnlinePrjFile";
            this.buttonOnlinePrjFile.Size = new Size(28, 19);
            this.buttonOnlinePrjFile.TabIndex = 0;
            this.buttonOnlinePrjFile.Text = "...";
            this.buttonOnlinePrjFile.UseVisualStyleBackColor = true;
            this.buttonOnlinePrjFile.Click += new EventHandler(this.buttonOnlinePrjFile_Click);
            // 
            // textBoxOnlinePrjFile
            // 
            this.textBoxOnlinePrjFile.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxOnlinePrjFile.Location = new Point(3, 3);
            this.textBoxOnlinePrjFile.Name = "textBoxOnlinePrjFile";
            this.textBoxOnlinePrjFile.ReadOnly = true;
            this.textBoxOnlinePrjFile.Size = new Size(230, 20);
            this.textBoxOnlinePrjFile.TabIndex = 1;
            // 
            // tableLayoutPanel7
            // 
            this.tableLayoutPanel7.ColumnCount = 1;
            this.tableLayoutPanel7.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel7.Controls.Add(this.dateTimePickerDuration, 0, 1);
            this.tableLayoutPanel7.Dock = DockStyle.Fill;
            this.tableLayoutPanel7.Location = new Point(392, 298);
            this.tableLayoutPanel7.Margin = new Padding(0);
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            this.tableLayoutPanel7.RowCount = 2;
            this.tableLayoutPanel7.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel7.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel7.Size = new Size(276, 65);
            this.tableLayoutPanel7.TabIndex = 13;
            this.tableLayoutPanel7.Paint += new PaintEventHandler(this.tableLayoutPanel7_Paint);
            // 
            // dateTimePickerDuration
            // 
            this.dateTimePickerDuration.Format = DateTimePickerFormat.Time;
            this.dateTimePickerDuration.Location = new Point(3, 35);
            this.dateTimePickerDuration.Name = "dateTimePickerDuration";
            this.dateTimePickerDuration.ShowUpDown = true;
            this.dateTimePickerDuration.Size = new Size(85, 20);
            this.dateTimePickerDuration.TabIndex = 0;
            // 
            // tableLayoutPanel6
            // 
            this.tableLayoutPanel6.ColumnCount = 1;
            this.tableLayoutPanel6.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel6.Controls.Add(this.radioButtonStopManuel, 0, 0);
            this.tableLayoutPanel6.Controls.Add(this.radioButtonStopTime, 0, 1);
            this.tableLayoutPanel6.Dock = DockStyle.Fill;
            this.tableLayoutPanel6.Location = new Point(115, 298);
            this.tableLayoutPanel6.Margin = new Padding(0);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            this.tableLayoutPanel6.RowCount = 2;
            this.tableLayoutPanel6.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel6.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel6.Size = new Size(276, 65);
            this.tableLayoutPanel6.TabIndex = 12;
            // 
            // radioButtonStopManuel
            // 
            this.radioButtonStopManuel.Anchor = AnchorStyles.Left;
            this.radioButtonStopManuel.AutoSize = true;
            this.radioButtonStopManuel.Location = new Point(3, 7);
            this.radioButtonStopManuel.Name = "radioButtonStopManuel";
            this.radioButtonStopManuel.Size = new Size(60, 17);
            this.radioButtonStopManuel.TabIndex = 0;
            this.radioButtonStopManuel.TabStop = true;
            this.radioButtonStopManuel.Text = "Manuel";
            this.radioButtonStopManuel.UseVisualStyleBackColor = true;
            // 
            // radioButtonStopTime
            // 
            this.radioButtonStopTime.Anchor = AnchorStyles.Left;
            this.radioButtonStopTime.AutoSize = true;
            this.radioButtonStopTime.Location = new Point(3, 40);
            this.radioButtonStopTime.Name = "radioButtonStopTime";
            this.radioButtonStopTime.Size = new Size(54, 17);
            this.radioButtonStopTime.TabIndex = 1;
            this.radioButtonStopTime.TabStop = true;
            this.radioButtonStopTime.Text = "Dauer";
            this.radioButtonStopTime.UseVisualStyleBackColor = true;
            this.radioButtonStopTime.CheckedChanged += new EventHandler(this.radioButtonStopTime_CheckedChanged);
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.ColumnCount = 1;
            this.tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel4.Controls.Add(this.radioButtonIntervallSingle, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.radioButtonIntervall, 0, 1);
            this.tableLayoutPanel4.Dock = DockStyle.Fill;
            this.tableLayoutPanel4.Location = new Point(115, 199);
            this.tableLayoutPanel4.Margin = new Padding(0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 2;
            this.tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel4.Size = new Size(276, 65);
            this.tableLayoutPanel4.TabIndex = 7;
            // 
            // radioButtonIntervallSingle
            // 
            this.radioButtonIntervallSingle.Anchor = AnchorStyles.Left;
            this.radioButtonIntervallSingle.AutoSize = true;
            this.radioButtonIntervallSingle.Location = new Point(3, 7);
            this.radioButtonIntervallSingle.Name = "radioButtonIntervallSingle";
            this.radioButtonIntervallSingle.Size = new Size(109, 17);
            this.radioButtonIntervallSingle.TabIndex = 0;
            this.radioButtonIntervallSingle.TabStop = true;
            this.radioButtonIntervallSingle.Text = "Messung einmalig";
            this.radioButtonIntervallSingle.UseVisualStyleBackColor = true;
            // 
            // radioButtonIntervall
            // 
            this.radioButtonIntervall.Anchor = AnchorStyles.Left;
            this.radioButtonIntervall.AutoSize = true;
            this.radioButtonIntervall.Location = new Point(3, 40);
            this.radioButtonIntervall.Name = "radioButtonIntervall";
            this.radioButtonIntervall.Size = new Size(151, 17);
            this.radioButtonIntervall.TabIndex = 1;
            this.radioButtonIntervall.TabStop = true;
            this.radioButtonIntervall.Text = "Messung intervallgesteuert";
            this.radioButtonIntervall.UseVisualStyleBackColor = true;
            this.radioButtonIntervall.CheckedChanged += new EventHandler(this.radioButtonIntervall_CheckedChanged);
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.ColumnCount = 1;
            this.tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel5.Controls.Add(this.buttonIntervallConfig, 0, 1);
            this.tableLayoutPanel5.Dock = DockStyle.Fill;
            this.tableLayoutPanel5.Location = new Point(392, 199);
            this.tableLayoutPanel5.Margin = new Padding(0);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 2;
            this.tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel5.Size = new Size(276, 65);
            this.tableLayoutPanel5.TabIndex = 8;
            // 
            // buttonIntervallConfig
            // 
            this.buttonIntervallConfig.Anchor = AnchorStyles.Left;
            this.buttonIntervallConfig.Location = new Point(3, 36);
            this.buttonIntervallConfig.Name = "buttonIntervallConfig";
            this.buttonIntervallConfig.Size = new Size(115, 25);
            this.buttonIntervallConfig.TabIndex = 0;
            this.buttonIntervallConfig.Text = "Intervallkonfiguration";
            this.buttonIntervallConfig.UseVisualStyleBackColor = true;
            this.buttonIntervallConfig.Click += new EventHandler(this.openIntervallConfig);
            // 
            // tableLayoutPanel8
            // 
            this.tableLayoutPanel8.AccessibleRole = AccessibleRole.None;
            this.tableLayoutPanel8.ColumnCount = 1;
            this.tableLayoutPanel8.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel8.Controls.Add(this.checkBoxAutoRepeat, 0, 0);
            this.tableLayoutPanel8.Controls.Add(this.checkBoxAutoSave, 0, 1);
            this.tableLayoutPanel8.Dock = DockStyle.Fill;
            this.tableLayoutPanel8.Location = new Point(115, 364);
            this.tableLayoutPanel8.Margin = new Padding(0);
            this.tableLayoutPanel8.Name = "tableLayoutPanel8";
            this.tableLayoutPanel8.RowCount = 2;
            this.tableLayoutPanel8.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel8.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel8.Size = new Size(276, 65);
            this.tableLayoutPanel8.TabIndex = 16;
            // 
            // checkBoxAutoRepeat
            // 
            this.checkBoxAutoRepeat.Anchor = AnchorStyles.Left;
            this.checkBoxAutoRepeat.AutoSize = true;
            this.checkBoxAutoRepeat.Location = new Point(3, 7);
            this.checkBoxAutoRepeat.Name = "checkBoxAutoRepeat";
            this.checkBoxAutoRepeat.Size = new Size(86, 17);
            this.checkBoxAutoRepeat.TabIndex = 16;
            this.checkBoxAutoRepeat.Text = "Auto-Repeat";
            this.checkBoxAutoRepeat.UseVisualStyleBackColor = true;
            // 
            // checkBoxAutoSave
            // 
            this.checkBoxAutoSave.Anchor = AnchorStyles.Left;
            this.checkBoxAutoSave.AutoSize = true;
            this.checkBoxAutoSave.Location = new Point(3, 40);
            this.checkBoxAutoSave.Name = "checkBoxAutoSave";
            this.checkBoxAutoSave.Size = new Size(97, 17);
            this.checkBoxAutoSave.TabIndex = 15;
            this.checkBoxAutoSave.Text = "Auto speichern";
            this.checkBoxAutoSave.UseVisualStyleBackColor = true;
            this.checkBoxAutoSave.Visible = false;
            this.checkBoxAutoSave.CheckedChanged += new EventHandler(this.checkBoxAutoSave_CheckedChanged);
            // 
            // tableLayoutPanel9
            // 
            this.tableLayoutPanel9.ColumnCount = 2;
            this.tableLayoutPanel9.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel9.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel9.Controls.Add(this.buttonAutoSaveFile, 1, 0);
            this.tableLayoutPanel9.Controls.Add(this.textBoxAutoSaveFile, 0, 0);
            this.tableLayoutPanel9.Dock = DockStyle.Fill;
            this.tableLayoutPanel9.Location = new Point(395, 367);
            this.tableLayoutPanel9.Name = "tableLayoutPanel9";
            this.tableLayoutPanel9.RowCount = 2;
            this.tableLayoutPanel9.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel9.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel9.Size = new Size(270, 59);
            this.tableLayoutPanel9.TabIndex = 17;
            // 
            // buttonAutoSaveFile
            // 
            this.buttonAutoSaveFile.Anchor = AnchorStyles.Left;
            this.buttonAutoSaveFile.Location = new Point(239, 3);
            this.buttonAutoSaveFile.Name = "buttonAutoSaveFile";
            this.buttonAutoSaveFile.Size = new Size(28, 22);
            this.buttonAutoSaveFile.TabIndex = 0;
            this.buttonAutoSaveFile.Text = "...";
            this.buttonAutoSaveFile.UseVisualStyleBackColor = true;
            this.buttonAutoSaveFile.Click += new EventHandler(this.buttonAutoSaveFile_Click);
            // 
            // textBoxAutoSaveFile
            // 
            this.textBoxAutoSaveFile.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxAutoSaveFile.Location = new Point(3, 4);
            this.textBoxAutoSaveFile.Name = "textBoxAutoSaveFile";
            this.textBoxAutoSaveFile.ReadOnly = true;
            this.textBoxAutoSaveFile.Size = new Size(230, 20);
            this.textBoxAutoSaveFile.TabIndex = 1;
            // 
            // labelMeasureType
            // 
            this.labelMeasureType.Anchor = AnchorStyles.Left;
            this.labelMeasureType.AutoSize = true;
            this.labelMeasureType.Location = new Point(4, 76);
            this.labelMeasureType.Name = "labelMeasureType";
            this.labelMeasureType.Size = new Size(88, 13);
            this.labelMeasureType.TabIndex = 2;
            this.labelMeasureType.Text = "auswahl Messtyp";
            // 
            // labelDeviceType
            // 
            this.labelDeviceType.Anchor = AnchorStyles.Left;
            this.labelDeviceType.AutoSize = true;
            this.labelDeviceType.Location = new Point(4, 43);
            this.labelDeviceType.Name = "labelDeviceType";
            this.labelDeviceType.Size = new Size(96, 13);
            this.labelDeviceType.TabIndex = 0;
            this.labelDeviceType.Text = "Auswahl Gerätetyp";
            // 
            // comboBoxMeasureType
            // 
            this.comboBoxMeasureType.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.comboBoxMeasureType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxMeasureType.FormattingEnabled = true;
            this.comboBoxMeasureType.Location = new Point(118, 72);
            this.comboBoxMeasureType.Name = "comboBoxMeasureType";
            this.comboBoxMeasureType.Size = new Size(270, 21);
            this.comboBoxMeasureType.TabIndex = 3;
            this.comboBoxMeasureType.SelectedIndexChanged += new EventHandler(this.comboBoxMeasureType_SelectedIndexChanged);
            // 
            // comboBoxDeviceType
            // 
            this.comboBoxDeviceType.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.comboBoxDeviceType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxDeviceType.FormattingEnabled = true;
            this.comboBoxDeviceType.Location = new Point(118, 39);
            this.comboBoxDeviceType.Name = "comboBoxDeviceType";
            this.comboBoxDeviceType.Size = new Size(270, 21);
            this.comboBoxDeviceType.TabIndex = 1;
            this.comboBoxDeviceType.SelectedIndexChanged += new EventHandler(this.comboBoxDeviceType_SelectedIndexChanged);
            // 
            // labelSeqName
            // 
            this.labelSeqName.Anchor = AnchorStyles.Left;
            this.labelSeqName.AutoSize = true;
            this.labelSeqName.Location = new Point(4, 10);
            this.labelSeqName.Name = "labelSeqName";
            this.labelSeqName.Size = new Size(35, 13);
            this.labelSeqName.TabIndex = 21;
            this.labelSeqName.Text = "Name";
            // 
            // textBoxSeqName
            // 
            this.textBoxSeqName.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxSeqName.Location = new Point(118, 7);
            this.textBoxSeqName.MaxLength = 15;
            this.textBoxSeqName.Name = "textBoxSeqName";
            this.textBoxSeqName.Size = new Size(270, 20);
            this.textBoxSeqName.TabIndex = 22;
            // 
            // checkBoxLink
            // 
            this.checkBoxLink.Anchor = AnchorStyles.Left;
            this.checkBoxLink.AutoSize = true;
            this.checkBoxLink.Location = new Point(395, 8);
            this.checkBoxLink.Name = "checkBoxLink";
            this.checkBoxLink.Size = new Size(148, 17);
            this.checkBoxLink.TabIndex = 23;
            this.checkBoxLink.Text = "Verknüpfung auf Desktop";
            this.checkBoxLink.UseVisualStyleBackColor = true;
            // 
            // labelProtocol
            // 
            this.labelProtocol.Anchor = AnchorStyles.Left;
            this.labelProtocol.AutoSize = true;
            this.labelProtocol.Location = new Point(4, 442);
            this.labelProtocol.Name = "labelProtocol";
            this.labelProtocol.Size = new Size(72, 13);
            this.labelProtocol.TabIndex = 18;
            this.labelProtocol.Text = "Messprotokoll";
            // 
            // checkBoxPrint
            // 
            this.checkBoxPrint.Anchor = AnchorStyles.Left;
            this.checkBoxPrint.AutoSize = true;
            this.checkBoxPrint.Location = new Point(118, 440);
            this.checkBoxPrint.Name = "checkBoxPrint";
            this.checkBoxPrint.Size = new Size(83, 17);
            this.checkBoxPrint.TabIndex = 19;
            this.checkBoxPrint.Text = "Ausdrucken";
            this.checkBoxPrint.UseVisualStyleBackColor = true;
            this.checkBoxPrint.CheckedChanged += new EventHandler(this.checkBoxPrint_CheckedChanged);
            // 
            // buttonProtocolConfig
            // 
            this.buttonProtocolConfig.Anchor = AnchorStyles.Left;
            this.buttonProtocolConfig.Location = new Point(395, 435);
            this.buttonProtocolConfig.Name = "buttonProtocolConfig";
            this.buttonProtocolConfig.Size = new Size(115, 26);
            this.buttonProtocolConfig.TabIndex = 20;
            this.buttonProtocolConfig.Text = "Konfigurieren";
            this.buttonProtocolConfig.UseVisualStyleBackColor = true;
            this.buttonProtocolConfig.Click += new EventHandler(this.buttonProtocolConfig_Click);
            // 
            // labelSave
            // 
            this.labelSave.Anchor = AnchorStyles.Left;
            this.labelSave.AutoSize = true;
            this.labelSave.Location = new Point(4, 390);
            this.labelSave.Name = "labelSave";
            this.labelSave.Size = new Size(107, 13);
            this.labelSave.TabIndex = 14;
            this.labelSave.Text = "Messwerte speichern";
            // 
            // labelStop
            // 
            this.labelStop.Anchor = AnchorStyles.Left;
            this.labelStop.AutoSize = true;
            this.labelStop.Location = new Point(4, 324);
            this.labelStop.Name = "labelStop";
            this.labelStop.Size = new Size(29, 13);
            this.labelStop.TabIndex = 11;
            this.labelStop.Text = "Stop";
            // 
            // labelStart
            // 
            this.labelStart.Anchor = AnchorStyles.Left;
            this.labelStart.AutoSize = true;
            this.labelStart.Location = new Point(4, 274);
            this.labelStart.Name = "labelStart";
            this.labelStart.Size = new Size(29, 13);
            this.labelStart.TabIndex = 9;
            this.labelStart.Text = "Start";
            // 
            // checkBoxAutoStart
            // 
            this.checkBoxAutoStart.Anchor = AnchorStyles.Left;
            this.checkBoxAutoStart.AutoSize = true;
            this.checkBoxAutoStart.Location = new Point(118, 272);
            this.checkBoxAutoStart.Name = "checkBoxAutoStart";
            this.checkBoxAutoStart.Size = new Size(84, 17);
            this.checkBoxAutoStart.TabIndex = 10;
            this.checkBoxAutoStart.Text = "Automatisch";
            this.checkBoxAutoStart.UseVisualStyleBackColor = true;
            // 
            // labelIntervall
            // 
            this.labelIntervall.Anchor = AnchorStyles.Left;
            this.labelIntervall.AutoSize = true;
            this.labelIntervall.Location = new Point(4, 225);
            this.labelIntervall.Name = "labelIntervall";
            this.labelIntervall.Size = new Size(91, 13);
            this.labelIntervall.TabIndex = 6;
            this.labelIntervall.Text = "Intervallsteuerung";
            // 
            // labelViewType
            // 
            this.labelViewType.Anchor = AnchorStyles.Left;
            this.labelViewType.AutoSize = true;
            this.labelViewType.Location = new Point(4, 175);
            this.labelViewType.Name = "labelViewType";
            this.labelViewType.Size = new Size(103, 13);
            this.labelViewType.TabIndex = 4;
            this.labelViewType.Text = "Auswahl Darstellung";
            // 
            // comboBoxViewType
            // 
            this.comboBoxViewType.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.comboBoxViewType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxViewType.FormattingEnabled = true;
            this.comboBoxViewType.Location = new Point(118, 171);
            this.comboBoxViewType.Name = "comboBoxViewType";
            this.comboBoxViewType.Size = new Size(270, 21);
            this.comboBoxViewType.TabIndex = 5;
            // 
            // labelTransmissionRate
            // 
            this.labelTransmissionRate.Anchor = AnchorStyles.Left;
            this.labelTransmissionRate.AutoSize = true;
            this.labelTransmissionRate.Location = new Point(4, 109);
            this.labelTransmissionRate.Name = "labelTransmissionRate";
            this.labelTransmissionRate.Size = new Size(87, 13);
            this.labelTransmissionRate.TabIndex = 2;
            this.labelTransmissionRate.Text = "übertragungsrate";
            // 
            // labelView
            // 
            this.labelView.Anchor = AnchorStyles.Left;
            this.labelView.AutoSize = true;
            this.labelView.Location = new Point(4, 142);
            this.labelView.Name = "labelView";
            this.labelView.Size = new Size(58, 13);
            this.labelView.TabIndex = 2;
            this.labelView.Text = "darstellung";
            // 
            // comboBoxRate
            // 
            this.comboBoxRate.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.comboBoxRate.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxRate.FormattingEnabled = true;
            this.comboBoxRate.Location = new Point(118, 105);
            this.comboBoxRate.Name = "comboBoxRate";
            this.comboBoxRate.Size = new Size(270, 21);
            this.comboBoxRate.TabIndex = 3;
            this.comboBoxRate.SelectedIndexChanged += new EventHandler(this.comboBoxMeasureType_SelectedIndexChanged);
            // 
            // buttonLoadView
            // 
            this.buttonLoadView.Anchor = AnchorStyles.Left;
            this.buttonLoadView.Location = new Point(395, 136);
            this.buttonLoadView.Name = "buttonLoadView";
            this.buttonLoadView.Size = new Size(115, 25);
            this.buttonLoadView.TabIndex = 0;
            this.buttonLoadView.Text = "Load";
            this.buttonLoadView.UseVisualStyleBackColor = true;
            this.buttonLoadView.Click += new EventHandler(this.buttonLoadView_Click);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.buttonRate);
            this.flowLayoutPanel1.Controls.Add(this.checkBoxIgnoreMaxTime);
            this.flowLayoutPanel1.Dock = DockStyle.Fill;
            this.flowLayoutPanel1.Location = new Point(392, 100);
            this.flowLayoutPanel1.Margin = new Padding(0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new Size(276, 32);
            this.flowLayoutPanel1.TabIndex = 26;
            // 
            // buttonRate
            // 
            this.buttonRate.Anchor = AnchorStyles.Left;
            this.buttonRate.Location = new Point(3, 3);
            this.buttonRate.Name = "buttonRate";
            this.buttonRate.Size = new Size(115, 25);
            this.buttonRate.TabIndex = 0;
            this.buttonRate.Text = "Rate";
            this.buttonRate.UseVisualStyleBackColor = true;
            this.buttonRate.Click += new EventHandler(this.buttonRate_Click);
            // 
            // checkBoxIgnoreMaxTime
            // 
            this.checkBoxIgnoreMaxTime.Anchor = AnchorStyles.Left;
            this.checkBoxIgnoreMaxTime.AutoSize = true;
            this.checkBoxIgnoreMaxTime.Location = new Point(124, 7);
            this.checkBoxIgnoreMaxTime.Name = "checkBoxIgnoreMaxTime";
            this.checkBoxIgnoreMaxTime.Size = new Size(80, 17);
            this.checkBoxIgnoreMaxTime.TabIndex = 3;
            this.checkBoxIgnoreMaxTime.Text = "checkBox1";
            this.checkBoxIgnoreMaxTime.UseVisualStyleBackColor = true;
            // 
            // DlgSequence
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(681, 541);
            this.Controls.Add(this.tableLayoutPanel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgSequence";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "KEY_DLG_SEQ_TITEL";
            this.Load += new EventHandler(this.DlgSequence_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.groupBoxAutoSeq.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.tableLayoutPanel10.ResumeLayout(false);
            this.tableLayoutPanel10.PerformLayout();
            this.tableLayoutPanel7.ResumeLayout(false);
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel6.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel8.ResumeLayout(false);
            this.tableLayoutPanel8.PerformLayout();
            this.tableLayoutPanel9.ResumeLayout(false);
            this.tableLayoutPanel9.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
