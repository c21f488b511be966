/*
 * Lets the user edit a text annotation on a graph in a modal dialog, working directly on the
 * TextItem object handed in by the caller. The caller sets textItem and channels before the form
 * loads. UserLoad then localizes the captions, fills the anchor and channel lists, and copies the
 * item into the controls through dataToView. The selected anchor and the analysis checkbox decide
 * which options are enabled and which analysis list updateAnalyseCombo builds. OK runs viewToData,
 * which validates the input and writes it back into the same TextItem, while Delete removes that
 * item from the graph and closes the dialog.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Permissions;
using SensoWin.Utilities;
using SensoWin.DataClasses;

namespace SensoWin.ViewClasses
{
    public class DlgTextPropertiesEx : Form
    {
        #region Fields

        /// <summary>
        /// The caller's TextItem is edited in place, and only viewToData writes to it, so it
        /// changes only after OK passes validation. It must be set before Load, because dataToView
        /// reads it without a null check.
        /// </summary>
        private TextItem m_textItem;
        private bool m_assignPossible = true;
        private bool m_isEditingExistingLine = false;
        /// <summary>
        /// Each entry is expected to look like a channel name, a space, then a bracketed unit. The
        /// first space-separated token is stored as the channel name, and the bracket text is
        /// compared as the unit.
        /// </summary>
        private List<string> m_channels = new List<string>();
        /// <summary>
        /// Used only by the delete button to remove the item and redraw.
        /// </summary>
        private CtrlGraph m_graph;

        private System.ComponentModel.IContainer components;
        private Button buttonOK;
        private TableLayoutPanel tableLayoutPanel1;
        private Button buttonCancel;
        private TableLayoutPanel tableLayoutPanel2;
        private Button buttonHelp;
        private HelpProvider helpProvider;
        private FontDialog fontDialog;
        private ColorDialog colorDialog1;
        private GroupBox groupBoxText;
        private TableLayoutPanel tableLayoutPanel8;
        private Button buttonDeleteText;
        private TextBox textBox;
        private Label labelMeasure;
        private Label labelTime;
        private Label labelAnchor;
        private ComboBox comboBoxAnalyseType;
        private ComboBox comboBoxAnchor;
        private Label labelAnalyse;
        private CheckBox checkBoxMeasureShow;
        private CheckBox checkBoxAnalyseShow;
        private CheckBox checkBoxTimeShow;
        private CheckBox checkBoxTimeDiff;
        private PictureBox pictureBox;
        private Button buttonFormat;
        private ViewClasses.CheckBoxComboBox.CheckBoxComboBox checkBoxComboBoxChannels;
        private PictureBox pictureBoxAnchor;
        private PictureBox pictureBox1;
        private CheckBox checkBoxTransparent;

        #endregion

        #region constructor

        /// <summary>
        /// The graph is kept only for deleting the text; the item and channel list are supplied
        /// afterwards through the properties.
        /// </summary>
        public DlgTextPropertiesEx(bool isEditingExistingLine, CtrlGraph graph)
        {
            InitializeComponent();
            m_isEditingExistingLine = isEditingExistingLine;
            m_graph = graph;
        }

        #endregion

        #region getter setter

        public TextItem textItem
        { get { return m_textItem; } set { m_textItem = value; } }

        public bool assignPossible
        { get { return m_assignPossible; } set { m_assignPossible = value; } }


        /// <summary>
        /// Must be assigned before the form is shown, since UserLoad copies it into the channel box
        /// only once.
        /// </summary>
        public List<string> channels
        { get { return m_channels; } set { m_channels = value; } }


        #endregion

        #region init all folders

        /// <summary>
        /// Runs on Form.Load. The designer texts are resource keys such as KEY_OK, which are
        /// replaced here with localized strings.
        /// </summary>
        private void UserLoad(object sender, EventArgs e)
        {
            StringLoader str = StringLoader.getInstance();
            this.Text = str.LoadString(this.Text);
            buttonOK.Text = str.LoadString(buttonOK.Text);
            buttonCancel.Text = str.LoadString(buttonCancel.Text);
            buttonHelp.Text = str.LoadString(buttonHelp.Text);

            groupBoxText.Text = str.LoadString(groupBoxText.Text);
            buttonDeleteText.Text = str.LoadString("KEY_DLG_TEXT_PROP_DELETE_TEXT");
            buttonFormat.Text = str.LoadString("KEY_DLG_TEXT_PROP_FONT");
            checkBoxTimeShow.Text = str.LoadString("KEY_TEXT_ITEM_SHOW_PART");
            checkBoxMeasureShow.Text = str.LoadString("KEY_TEXT_ITEM_SHOW_PART");
            checkBoxAnalyseShow.Text = str.LoadString("KEY_TEXT_ITEM_SHOW_PART");

            checkBoxTimeDiff.Text = str.LoadString("KEY_TEXT_ITEM_TIME_DIFF");

            labelAnchor.Text = str.LoadString("KEY_TEXT_ITEM_ANCHOR");
            labelMeasure.Text = str.LoadString("KEY_TEXT_ITEM_MEASURE");
            labelTime.Text = str.LoadString("KEY_TEXT_ITEM_TIME");
            labelAnalyse.Text = str.LoadString("KEY_TEXT_ITEM_ANALYSE");
            checkBoxTransparent.Text = str.LoadString("KEY_TRANSPARENT");

            // Emptied so that updateAnalyseCombo, called from dataToView, rebuilds it according to
            // the stored anchor.
            comboBoxAnalyseType.Items.Clear();

            BasicSettings settings = BasicSettings.getInstance();
            // The help button reads back this namespace, navigator and keyword, so F1 and the
            // button open the same topic.
            helpProvider.HelpNamespace = settings.helpFile;
            helpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
            helpProvider.SetHelpKeyword(this, "BEARBEITEN_EINFUEGEN_TEXT.htm");

            // The order of these four entries must match TextItem.AnchorType, because the selected
            // index and the enum are cast directly into each other in dataToView, viewToData and
            // the anchor handler.
            comboBoxAnchor.Items.Clear();
            comboBoxAnchor.Items.Add(str.LoadString("KEY_TEXT_ANCHOR_FREE"));
            comboBoxAnchor.Items.Add(str.LoadString("KEY_TEXT_ANCHOR_CHANNEL"));
            comboBoxAnchor.Items.Add(str.LoadString("KEY_TEXT_ANCHOR_SINGLE_REF"));
            comboBoxAnchor.Items.Add(str.LoadString("KEY_TEXT_ANCHOR_TWICE_REF"));

            checkBoxComboBoxChannels.Items.Clear();
            checkBoxComboBoxChannels.Items.AddRange(this.m_channels.ToArray());
            // Runs last, because the channel items must exist before they can be checked.
            dataToView();

        }

        /// <summary>
        /// Copies the TextItem into the controls. The anchor is set last: setting it fires the
        /// anchor handler, which enables controls and may clear the analysis checkbox set just
        /// above.
        /// </summary>
        private void dataToView()
        {
            textBox.Text = m_textItem.text;
            textBox.Font = m_textItem.font;
            textBox.ForeColor = m_textItem.color;
            checkBoxTimeShow.Checked = m_textItem.showTime;
            checkBoxTimeDiff.Checked = m_textItem.showTimeDiff;
            checkBoxMeasureShow.Checked = m_textItem.showMeasureData;
            checkBoxAnalyseShow.Checked = m_textItem.showAnalyse;
            checkBoxTransparent.Checked = m_textItem.transparent;

            // For example, a stored "CH1, CH3" yields "CH1" and " CH3", and the Trim below makes
            // both match.
            string[] channels_temp = m_textItem.channel.Split(',');
            foreach (CheckBoxComboBox.CheckBoxComboBoxItem item in this.checkBoxComboBoxChannels.CheckBoxItems)
            {

                bool checked_ = false;

                // An item "CH3 [V]" is compared by its first token "CH3", so the unit part never
                // affects the match.
                string[] tempch = item.Text.Split(' ');
                string item_ch = tempch[0];

                foreach (string c in channels_temp)
                {
                    if (item_ch == c.Trim())
                    {
                        checked_ = true;
                        break;
                    }
                }
                item.Checked = checked_;
            }
            comboBoxAnchor.SelectedIndex = (int)m_textItem.Anchor;
            // Called explicitly so the analysis list matches the stored anchor even if setting
            // SelectedIndex did not raise the change event.
            updateAnalyseCombo(m_textItem.Anchor);
        }

        /// <summary>
        /// Validates the controls and, only on success, writes them into m_textItem. It returns
        /// false without changing the item when a check fails.
        /// </summary>
        private bool viewToData()
        {
            StringLoader strLoader = StringLoader.getInstance();
            String channelstr = "";
            string refUnit = "";
            bool refUnitTheSame = false;
            int count = 0;
            foreach (CheckBoxComboBox.CheckBoxComboBoxItem item in this.checkBoxComboBoxChannels.CheckBoxItems)
            {
                if (item.Checked)
                {
                    // Names are joined with a bare comma, for example "CH1,CH3", which dataToView
                    // splits and trims again.
                    if (channelstr.Length > 0) { channelstr += ","; }
                    string[] str= item.Text.Split(' ');
                    channelstr += str[0];

                    // For "CH1 [V]", '[' is at 4 and ']' at 6, so Substring(4, 2) gives "[V". The
                    // closing bracket is excluded, but equal units still compare equal.
                    int i = item.Text.IndexOf('[');
                    int i2 = item.Text.LastIndexOf(']');
                    string refVal = item.Text.Substring(i, i2 - i);
                    // refUnitTheSame becomes true only when the second checked channel has the
                    // same unit text as the first. Later channels are not compared.
                    if (count == 0) {
                        refUnit = refVal;
                    }
                    else if (count == 1 && refUnit == refVal)
                    {
                        refUnitTheSame = true;
                    }
                    count++;

                }
            }
            // Every anchor except free (index 0) needs at least one checked channel.
            if (comboBoxAnchor.SelectedIndex >= 1 && count == 0)
            {
                MessageBox.Show(strLoader.LoadString("KEY_ERROR_MISSING_CH_FOR_TEXT_ITEM"),
                    strLoader.LoadString("KEY_APPLICATION_TITLE"));
                return false;
            }

            // A single-reference anchor (index 2) that shows analysis needs at least two checked
            // channels with matching units.
            if (comboBoxAnchor.SelectedIndex == 2 && checkBoxAnalyseShow.Checked && !refUnitTheSame)
            {
                MessageBox.Show(strLoader.LoadString("KEY_ERROR_NEEDS_2_CH_UNIT_FOR_TEXT_ITEM"),
                     strLoader.LoadString("KEY_APPLICATION_TITLE"));
                return false;
            }

            m_textItem.text = textBox.Text;
            m_textItem.color = textBox.ForeColor;
            m_textItem.font = textBox.Font;
            m_textItem.showTime = checkBoxTimeShow.Checked;
            m_textItem.showTimeDiff = checkBoxTimeDiff.Checked;
            m_textItem.showMeasureData = checkBoxMeasureShow.Checked;
            m_textItem.showAnalyse = checkBoxAnalyseShow.Checked;
            m_textItem.transparent = checkBoxTransparent.Checked;

            m_textItem.channel = channelstr;
            m_textItem.Anchor = (TextItem.AnchorType)comboBoxAnchor.SelectedIndex;
            // The three-entry list holds A+B, A−B and B−A in that order, so its index is mapped
            // back to those enum values by hand.
            if (m_textItem.Anchor == TextItem.AnchorType.eSingleRefLine && comboBoxAnalyseType.Items.Count == 3 && comboBoxAnalyseType.SelectedIndex >= 0)
            {
                if (comboBoxAnalyseType.SelectedIndex == 0) m_textItem.analyseType = Analyse.Type.eCursorAPlusB;
                else if (comboBoxAnalyseType.SelectedIndex == 1) m_textItem.analyseType = Analyse.Type.eCursorAMinusB;
                else if (comboBoxAnalyseType.SelectedIndex == 2) m_textItem.analyseType = Analyse.Type.eCursorBMinusA;
                else m_textItem.analyseType = Analyse.Type.eCursorAPlusB;
            }
            else if (m_textItem.Anchor == TextItem.AnchorType.eTwiceRefLine && comboBoxAnalyseType.Items.Count == 15 && comboBoxAnalyseType.SelectedIndex >= 0)
            {
                // The 15-entry list is filled with (Analyse.Type)i for i from 0 to 14, so its
                // index is the enum value itself.
                m_textItem.analyseType = (Analyse.Type)comboBoxAnalyseType.SelectedIndex;
            }
            else
            {
                // Written whenever the anchor and the current analysis list do not match,
                // including the case where analysis is switched off and the list was cleared.
                m_textItem.analyseType = Analyse.Type.eMaxFuncCount;
            }
            return true;
        }

        #endregion

        #region event handler

        private void buttonOK_Click(object sender, EventArgs e)
        {


            // On success, setting DialogResult to OK closes the modal dialog and returns OK to
            // ShowDialog.
            if (viewToData())
            {

                this.DialogResult = DialogResult.OK;
            }
            else
            {
                // buttonOK carries no DialogResult of its own (Mono would close the dialog from it
                // before this check), so None here keeps the dialog open after a failed check.
                this.DialogResult = DialogResult.None;
            }
            
        }
        private void buttonHelp_Click(object sender, EventArgs e)
        {
            Help.ShowHelp(this, helpProvider.HelpNamespace,
                helpProvider.GetHelpNavigator(this), helpProvider.GetHelpKeyword(this));
        }

        /// <summary>
        /// Enables only the options that make sense for the chosen anchor and swaps the preview
        /// image. The time difference is enabled only for the two-reference anchor (index 3). Free
        /// and channel anchors also uncheck the analysis box, which in turn clears the analysis
        /// list through its CheckedChanged handler.
        /// </summary>
        private void comboBoxAnchor_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxAnchor.SelectedIndex == 0)
            {//frei
                checkBoxTimeShow.Enabled = false;
                checkBoxTimeDiff.Enabled = false;
                checkBoxMeasureShow.Enabled = false;
                checkBoxAnalyseShow.Enabled = false;
                checkBoxAnalyseShow.Checked = false;
                checkBoxComboBoxChannels.Enabled = false;
                pictureBox.Image = global::SensoWin.Properties.Resources.nurText;
            }
            else if (comboBoxAnchor.SelectedIndex == 1)
            {//einmalig channel               
                checkBoxTimeShow.Enabled = true;
                checkBoxTimeDiff.Enabled = false;
                checkBoxMeasureShow.Enabled = true;
                checkBoxAnalyseShow.Enabled = false;
                checkBoxAnalyseShow.Checked = false;
                checkBoxComboBoxChannels.Enabled = true;
                pictureBox.Image = global::SensoWin.Properties.Resources.Kanalauswahl_Zeit_Kanalname;
            }
            else if (comboBoxAnchor.SelectedIndex == 2)
            {//einzel
                checkBoxTimeShow.Enabled = true;
                checkBoxTimeDiff.Enabled = false;
                checkBoxMeasureShow.Enabled = true;
                checkBoxAnalyseShow.Enabled = true;
                checkBoxComboBoxChannels.Enabled = true;

                pictureBox.Image = global::SensoWin.Properties.Resources.einzelCursor_Zeit_Kanalname;
            }
            else if (comboBoxAnchor.SelectedIndex == 3)
            {//zweifach     
                checkBoxTimeShow.Enabled = true;
                checkBoxTimeDiff.Enabled = true;
                checkBoxMeasureShow.Enabled = true;
                checkBoxAnalyseShow.Enabled = true;
                checkBoxComboBoxChannels.Enabled = true;
                pictureBox.Image = global::SensoWin.Properties.Resources.zweiCursor_Zeit_Kanalnamee;
            }
            // Also called when the analysis checkbox changes, because both inputs decide which
            // list is shown.
            updateAnalyseCombo((TextItem.AnchorType)comboBoxAnchor.SelectedIndex);
        }

        /// <summary>
        /// Keeps the analysis combo in one of three states: 15 entries for a two-reference anchor
        /// with analysis, 3 entries for a single-reference anchor with analysis, otherwise empty
        /// and disabled. viewToData relies on these item counts to read the selection back.
        /// </summary>
        private void updateAnalyseCombo(TextItem.AnchorType anchor)
        {

            if (checkBoxAnalyseShow.Checked && (anchor == TextItem.AnchorType.eTwiceRefLine))
            {
                comboBoxAnalyseType.Enabled = true;
                // The list is rebuilt only when its size differs, so the user's choice survives
                // repeated calls with the same anchor.
                if (comboBoxAnalyseType.Items.Count != 15)
                {
                    // Read before Clear, because clearing the items resets SelectedIndex to -1.
                    int selIdx = comboBoxAnalyseType.SelectedIndex;

                    comboBoxAnalyseType.Items.Clear();
                    for (int i = 0; i < 15; i++)
                    {
                        comboBoxAnalyseType.Items.Add(Analyse.getFncName((Analyse.Type)i));
                    }

                    // Moving from the short list maps positions 0, 1 and 2 to long-list positions
                    // 2, 3 and 4. Otherwise, for example when the list was empty, the item's
                    // stored type is selected if it is within range.
                    if (selIdx == 0)
                    {
                        comboBoxAnalyseType.SelectedIndex = 2;
                    }
                    else if (selIdx == 1)
                    {
                        comboBoxAnalyseType.SelectedIndex = 3;
                    }
                    else if (selIdx == 2)
                    {
                        comboBoxAnalyseType.SelectedIndex = 4;
                    }
                    else if ((int)m_textItem.analyseType < comboBoxAnalyseType.Items.Count)
                    {
                        comboBoxAnalyseType.SelectedIndex = (int)m_textItem.analyseType;
                    }
                }
            }

            else if (checkBoxAnalyseShow.Checked && (anchor == TextItem.AnchorType.eSingleRefLine))
            {
                comboBoxAnalyseType.Enabled = true;
                if (comboBoxAnalyseType.Items.Count != 3)
                {
                    int selIdx = comboBoxAnalyseType.SelectedIndex;
                    comboBoxAnalyseType.Items.Clear();
                    comboBoxAnalyseType.Items.Add(Analyse.getFncName(Analyse.Type.eCursorAPlusB));
                    comboBoxAnalyseType.Items.Add(Analyse.getFncName(Analyse.Type.eCursorAMinusB));
                    comboBoxAnalyseType.Items.Add(Analyse.getFncName(Analyse.Type.eCursorBMinusA));
                        // This is the reverse mapping of long-list positions 2, 3 and 4 to 0, 1
                        // and 2. Any other prior state falls back to the stored type, and then to
                        // entry 0.
                        if (selIdx == 2)
                    {
                        comboBoxAnalyseType.SelectedIndex = 0;
                    }
                    else if (selIdx == 3)
                    {
                        comboBoxAnalyseType.SelectedIndex
                            = 1;
                    }
                    else if (selIdx == 4)
                    {
                        comboBoxAnalyseType.SelectedIndex = 2;
                    }
                    else if (m_textItem.analyseType == Analyse.Type.eCursorAPlusB)
                    {
                        comboBoxAnalyseType.SelectedIndex = 0;
                    }
                    else if (m_textItem.analyseType == Analyse.Type.eCursorAMinusB)
                    {
                        comboBoxAnalyseType.SelectedIndex = 1;
                    }
                    else if (m_textItem.analyseType == Analyse.Type.eCursorBMinusA)
                    {
                        comboBoxAnalyseType.SelectedIndex = 2;
                    }
                    else
                    {
                        comboBoxAnalyseType.SelectedIndex = 0;

                    }
                }
            }
            else
            {
                // The selection is reset before the items are cleared, and viewToData then stores
                // eMaxFuncCount because the item count matches neither list.
                comboBoxAnalyseType.Enabled = false;
                comboBoxAnalyseType.SelectedIndex = -1;
                comboBoxAnalyseType.Items.Clear();
            }
        }


        private void textBox_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// With ShowApply, the Apply handler previews the font in the text box. Those applied
        /// values remain even if the font dialog is later cancelled.
        /// </summary>
        private void buttonFormat_Click(object sender, EventArgs e)
        {
            fontDialog.ShowApply = true;
            fontDialog.ShowColor = true;
            fontDialog.Font = textBox.Font;
            fontDialog.Color = textBox.ForeColor;
            if (fontDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                textBox.Font = fontDialog.Font;
                textBox.ForeColor = fontDialog.Color;
            }
        }

        private void fontDialog_Apply(object sender, EventArgs e)
        {
            textBox.Font = fontDialog.Font;
            textBox.ForeColor = fontDialog.Color;
        }

        /// <summary>
        /// Removes the item from the graph and redraws it before closing. A modal form closed this
        /// way returns DialogResult.Cancel, so the caller does not treat it as OK.
        /// </summary>
        private void buttonDeleteText_Click_1(object sender, EventArgs e)
        {
            m_graph.DeleteText(m_textItem);
            m_graph.updateView();
            Close();
        }

        #endregion
        

        private void checkBoxAnalyseShow_CheckedChanged(object sender, EventArgs e)
        {
            updateAnalyseCombo((TextItem.AnchorType)comboBoxAnchor.SelectedIndex);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"><c>true</c> if managed resources should be disposed; otherwise, <c>false</c>.</param>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only when disposing explicitly and only if it was created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ViewClasses.CheckBoxComboBox.CheckBoxProperties checkBoxProperties1 = new ViewClasses.CheckBoxComboBox.CheckBoxProperties();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgTextPropertiesEx));
            this.buttonOK = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.buttonDeleteText = new System.Windows.Forms.Button();
            this.groupBoxText = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
            this.textBox = new System.Windows.Forms.TextBox();
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.labelAnalyse = new System.Windows.Forms.Label();
            this.checkBoxAnalyseShow = new System.Windows.Forms.CheckBox();
            this.labelMeasure = new System.Windows.Forms.Label();
            this.checkBoxMeasureShow = new System.Windows.Forms.CheckBox();
            this.checkBoxTimeDiff = new System.Windows.Forms.CheckBox();
            this.checkBoxTimeShow = new System.Windows.Forms.CheckBox();
            this.comboBoxAnchor = new System.Windows.Forms.ComboBox();
            this.labelTime = new System.Windows.Forms.Label();
            this.labelAnchor = new System.Windows.Forms.Label();
            this.buttonFormat = new System.Windows.Forms.Button();
            this.checkBoxTransparent = new System.Windows.Forms.CheckBox();
            this.checkBoxComboBoxChannels = new SensoWin.ViewClasses.CheckBoxComboBox.CheckBoxComboBox();
            this.comboBoxAnalyseType = new System.Windows.Forms.ComboBox();
            this.helpProvider = new System.Windows.Forms.HelpProvider();
            this.fontDialog = new System.Windows.Forms.FontDialog();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.pictureBoxAnchor = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.groupBoxText.SuspendLayout();
            this.tableLayoutPanel8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAnchor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonOK.AutoSize = true;
            this.buttonOK.Location = new System.Drawing.Point(44, 11);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(86, 23);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "KEY_OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.groupBoxText, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(15, 0, 15, 0);
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 43F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(733, 261);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 4;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel2.Controls.Add(this.buttonCancel, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.buttonOK, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.buttonHelp, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.buttonDeleteText, 2, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(18, 221);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(697, 37);
            this.tableLayoutPanel2.TabIndex = 5;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(216, 11);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(90, 23);
            this.buttonCancel.TabIndex = 4;
            this.buttonCancel.Text = "KEY_CANCEL";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonHelp
            // 
            this.buttonHelp.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonHelp.AutoSize = true;
            this.buttonHelp.Location = new System.Drawing.Point(565, 11);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(88, 23);
            this.buttonHelp.TabIndex = 5;
            this.buttonHelp.Text = "KEY_HELP";
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // buttonDeleteText
            // 
            this.buttonDeleteText.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonDeleteText.Location = new System.Drawing.Point(389, 11);
            this.buttonDeleteText.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.buttonDeleteText.Name = "buttonDeleteText";
            this.buttonDeleteText.Size = new System.Drawing.Size(95, 23);
            this.buttonDeleteText.TabIndex = 0;
            this.buttonDeleteText.Text = "_Löschen";
            this.buttonDeleteText.UseVisualStyleBackColor = true;
            this.buttonDeleteText.Click += new System.EventHandler(this.buttonDeleteText_Click_1);
            // 
            // groupBoxText
            // 
            this.groupBoxText.Controls.Add(this.tableLayoutPanel8);
            this.groupBoxText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxText.Location = new System.Drawing.Point(16, 3);
            this.groupBoxText.Margin = new System.Windows.Forms.Padding(1, 3, 1, 3);
            this.groupBoxText.Name = "groupBoxText";
            this.groupBoxText.Padding = new System.Windows.Forms.Padding(1, 5, 1, 3);
            this.groupBoxText.Size = new System.Drawing.Size(701, 212);
            this.groupBoxText.TabIndex = 10;
            this.groupBoxText.TabStop = false;
            this.groupBoxText.Text = "KEY_DLG_TEXT_PROP_TEXT";
            // 
            // tableLayoutPanel8
            // 
            this.tableLayoutPanel8.ColumnCount = 5;
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel8.Controls.Add(this.textBox, 0, 0);
            this.tableLayoutPanel8.Controls.Add(this.pictureBox, 4, 0);
            this.tableLayoutPanel8.Controls.Add(this.labelAnalyse, 0, 5);
            this.tableLayoutPanel8.Controls.Add(this.checkBoxAnalyseShow, 1, 5);
            this.tableLayoutPanel8.Controls.Add(this.labelMeasure, 0, 4);
            this.tableLayoutPanel8.Controls.Add(this.checkBoxMeasureShow, 1, 4);
            this.tableLayoutPanel8.Controls.Add(this.checkBoxTimeDiff, 2, 3);
            this.tableLayoutPanel8.Controls.Add(this.checkBoxTimeShow, 1, 3);
            this.tableLayoutPanel8.Controls.Add(this.comboBoxAnchor, 1, 2);
            this.tableLayoutPanel8.Controls.Add(this.labelTime, 0, 3);
            this.tableLayoutPanel8.Controls.Add(this.labelAnchor, 0, 2);
            this.tableLayoutPanel8.Controls.Add(this.buttonFormat, 3, 0);
            this.tableLayoutPanel8.Controls.Add(this.checkBoxTransparent, 3, 1);
            this.tableLayoutPanel8.Controls.Add(this.checkBoxComboBoxChannels, 3, 2);
            this.tableLayoutPanel8.Controls.Add(this.comboBoxAnalyseType, 2, 5);
            this.tableLayoutPanel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel8.Location = new System.Drawing.Point(1, 18);
            this.tableLayoutPanel8.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel8.Name = "tableLayoutPanel8";
            this.tableLayoutPanel8.RowCount = 6;
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel8.Size = new System.Drawing.Size(699, 191);
            this.tableLayoutPanel8.TabIndex = 0;
            // 
            // textBox
            // 
            this.textBox.AcceptsReturn = true;
            this.tableLayoutPanel8.SetColumnSpan(this.textBox, 3);
            this.textBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox.Location = new System.Drawing.Point(3, 3);
            this.textBox.Multiline = true;
            this.textBox.Name = "textBox";
            this.tableLayoutPanel8.SetRowSpan(this.textBox, 2);
            this.textBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBox.Size = new System.Drawing.Size(314, 85);
            this.textBox.TabIndex = 7;
            this.textBox.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // pictureBox
            // 
            this.pictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox.Image = SensoWin.Properties.Resources.einzelCursor_Zeit_Kanalname;
            this.pictureBox.Location = new System.Drawing.Point(442, 3);
            this.pictureBox.Name = "pictureBox";
            this.tableLayoutPanel8.SetRowSpan(this.pictureBox, 5);
            this.pictureBox.Size = new System.Drawing.Size(294, 158);
            this.pictureBox.TabIndex = 15;
            this.pictureBox.TabStop = false;
            // 
            // labelAnalyse
            // 
            this.labelAnalyse.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelAnalyse.AutoSize = true;
            this.labelAnalyse.Location = new System.Drawing.Point(3, 171);
            this.labelAnalyse.Name = "labelAnalyse";
            this.labelAnalyse.Size = new System.Drawing.Size(100, 13);
            this.labelAnalyse.TabIndex = 8;
            this.labelAnalyse.Text = "_Formel Darstellung";
            // 
            // checkBoxAnalyseShow
            // 
            this.checkBoxAnalyseShow.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.checkBoxAnalyseShow.AutoSize = true;
            this.checkBoxAnalyseShow.Location = new System.Drawing.Point(123, 169);
            this.checkBoxAnalyseShow.Name = "checkBoxAnalyseShow";
            this.checkBoxAnalyseShow.Size = new System.Drawing.Size(75, 17);
            this.checkBoxAnalyseShow.TabIndex = 13;
            this.checkBoxAnalyseShow.Text = "_anzeigen";
            this.checkBoxAnalyseShow.UseVisualStyleBackColor = true;
            this.checkBoxAnalyseShow.CheckedChanged += new System.EventHandler(this.checkBoxAnalyseShow_CheckedChanged);
            // 
            // labelMeasure
            // 
            this.labelMeasure.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelMeasure.AutoSize = true;
            this.labelMeasure.Location = new System.Drawing.Point(3, 146);
            this.labelMeasure.Name = "labelMeasure";
            this.labelMeasure.Size = new System.Drawing.Size(114, 13);
            this.labelMeasure.TabIndex = 8;
            this.labelMeasure.Text = "_Messwert Darstellung";
            // 
            // checkBoxMeasureShow
            // 
            this.checkBoxMeasureShow.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.checkBoxMeasureShow.AutoSize = true;
            this.checkBoxMeasureShow.Location = new System.Drawing.Point(123, 144);
            this.checkBoxMeasureShow.Name = "checkBoxMeasureShow";
            this.checkBoxMeasureShow.Size = new System.Drawing.Size(75, 17);
            this.checkBoxMeasureShow.TabIndex = 13;
            this.checkBoxMeasureShow.Text = "_anzeigen";
            this.checkBoxMeasureShow.UseVisualStyleBackColor = true;
            // 
            // checkBoxTimeDiff
            // 
            this.checkBoxTimeDiff.AutoSize = true;
            this.checkBoxTimeDiff.Location = new System.Drawing.Point(204, 121);
            this.checkBoxTimeDiff.Name = "checkBoxTimeDiff";
            this.checkBoxTimeDiff.Size = new System.Drawing.Size(86, 17);
            this.checkBoxTimeDiff.TabIndex = 14;
            this.checkBoxTimeDiff.Text = "_checkBox4";
            this.checkBoxTimeDiff.UseVisualStyleBackColor = true;
            // 
            // checkBoxTimeShow
            // 
            this.checkBoxTimeShow.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.checkBoxTimeShow.AutoSize = true;
            this.checkBoxTimeShow.Location = new System.Drawing.Point(123, 121);
            this.checkBoxTimeShow.Name = "checkBoxTimeShow";
            this.checkBoxTimeShow.Size = new System.Drawing.Size(75, 17);
            this.checkBoxTimeShow.TabIndex = 13;
            this.checkBoxTimeShow.Text = "_anzeigen";
            this.checkBoxTimeShow.UseVisualStyleBackColor = true;
            // 
            // comboBoxAnchor
            // 
            this.comboBoxAnchor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel8.SetColumnSpan(this.comboBoxAnchor, 2);
            this.comboBoxAnchor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAnchor.FormattingEnabled = true;
            this.comboBoxAnchor.Location = new System.Drawing.Point(123, 94);
            this.comboBoxAnchor.Name = "comboBoxAnchor";
            this.comboBoxAnchor.Size = new System.Drawing.Size(194, 21);
            this.comboBoxAnchor.TabIndex = 9;
            this.comboBoxAnchor.SelectedIndexChanged += new System.EventHandler(this.comboBoxAnchor_SelectedIndexChanged);
            // 
            // labelTime
            // 
            this.labelTime.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelTime.AutoSize = true;
            this.labelTime.Location = new System.Drawing.Point(3, 123);
            this.labelTime.Name = "labelTime";
            this.labelTime.Size = new System.Drawing.Size(87, 13);
            this.labelTime.TabIndex = 8;
            this.labelTime.Text = "_Zeit Darstellung";
            // 
            // labelAnchor
            // 
            this.labelAnchor.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelAnchor.AutoSize = true;
            this.labelAnchor.Location = new System.Drawing.Point(3, 98);
            this.labelAnchor.Name = "labelAnchor";
            this.labelAnchor.Size = new System.Drawing.Size(74, 13);
            this.labelAnchor.TabIndex = 8;
            this.labelAnchor.Text = "_Verankerung";
            // 
            // buttonFormat
            // 
            this.buttonFormat.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.buttonFormat.Location = new System.Drawing.Point(333, 3);
            this.buttonFormat.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.buttonFormat.Name = "buttonFormat";
            this.buttonFormat.Size = new System.Drawing.Size(95, 23);
            this.buttonFormat.TabIndex = 0;
            this.buttonFormat.Text = "_Format";
            this.buttonFormat.UseVisualStyleBackColor = true;
            this.buttonFormat.Click += new System.EventHandler(this.buttonFormat_Click);
            // 
            // checkBoxTransparent
            // 
            this.checkBoxTransparent.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.checkBoxTransparent.AutoSize = true;
            this.checkBoxTransparent.Location = new System.Drawing.Point(323, 71);
            this.checkBoxTransparent.Name = "checkBoxTransparent";
            this.checkBoxTransparent.Size = new System.Drawing.Size(82, 17);
            this.checkBoxTransparent.TabIndex = 13;
            this.checkBoxTransparent.Text = "_tansparent";
            this.checkBoxTransparent.UseVisualStyleBackColor = true;
            // 
            // checkBoxComboBoxChannels
            // 
            checkBoxProperties1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.checkBoxComboBoxChannels.CheckBoxProperties = checkBoxProperties1;
            this.checkBoxComboBoxChannels.FormattingEnabled = true;
            this.checkBoxComboBoxChannels.Location = new System.Drawing.Point(323, 94);
            this.checkBoxComboBoxChannels.Name = "checkBoxComboBoxChannels";
            this.checkBoxComboBoxChannels.Size = new System.Drawing.Size(113, 21);
            this.checkBoxComboBoxChannels.TabIndex = 16;
            // 
            // comboBoxAnalyseType
            // 
            this.comboBoxAnalyseType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxAnalyseType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAnalyseType.FormattingEnabled = true;
            this.comboBoxAnalyseType.Location = new System.Drawing.Point(204, 167);
            this.comboBoxAnalyseType.Name = "comboBoxAnalyseType";
            this.comboBoxAnalyseType.Size = new System.Drawing.Size(113, 21);
            this.comboBoxAnalyseType.TabIndex = 10;
            // 
            // fontDialog
            // 
            this.fontDialog.Apply += new System.EventHandler(this.fontDialog_Apply);
            // 
            // pictureBoxAnchor
            // 
            this.pictureBoxAnchor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBoxAnchor.Location = new System.Drawing.Point(361, 3);
            this.pictureBoxAnchor.Name = "pictureBoxAnchor";
            this.pictureBoxAnchor.Size = new System.Drawing.Size(354, 217);
            this.pictureBoxAnchor.TabIndex = 15;
            this.pictureBoxAnchor.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox1.Location = new System.Drawing.Point(361, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(354, 217);
            this.pictureBox1.TabIndex = 15;
            this.pictureBox1.TabStop = false;
            // 
            // DlgTextPropertiesEx
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(733, 261);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgTextPropertiesEx";
            this.helpProvider.SetShowHelp(this, true);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "KEY_DLG_TEXT_PROP_TITEL";
            this.Load += new System.EventHandler(this.UserLoad);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.groupBoxText.ResumeLayout(false);
            this.tableLayoutPanel8.ResumeLayout(false);
            this.tableLayoutPanel8.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAnchor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
