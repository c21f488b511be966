/*
 * Lets the user choose which measured value is shown and what each of four display lines shows,
 * moving those choices between an SMProjectProperties object and combo boxes. The Load handler
 * fills the localized texts and binds each line box to the items' Text and ID, so it has to run
 * before dataToView. dataToView then builds the item lists, capped by the local sensor and channel
 * limits, and selects the stored values. viewToData writes the selections back, and
 * FillProjectView copies the visible texts into a rich text box for printing.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;


namespace SensoWin.ViewClasses
{
    using DataClasses;
    using Khendys.Controls;
    using Utilities;

    public partial class CtrlDevicePropSMMDisplay : UserControl
    {
        /// <summary>
        /// Ends the heading and each label/value pair written by FillProjectView.
        /// </summary>
        private const string CRLF = "\r\n";

        /// <summary>
        /// Both limits default to 4 but are overwritten by the constructor, and only dataToView
        /// reads them, to cap how many sensor and channel entries are offered.
        /// </summary>
        private int m_LocalSCMMaxSensors = 4;
        private int m_LocalSCMMaxChannels = 4;

        public CtrlDevicePropSMMDisplay(int localSCMMaxSensors, int localSCMMaxChannels)
        {
            this.m_LocalSCMMaxSensors = localSCMMaxSensors;
            this.m_LocalSCMMaxChannels = localSCMMaxChannels;
            InitializeComponent();
        }

        /// <summary>
        /// Sets the localized captions and fixed item lists. The five value entries are added in a
        /// fixed order because their index, not their text, is stored as projectProperties.disp.
        /// </summary>
        private void CtrlDevicePropSMMDisplay_Load(object sender, EventArgs e)
        {
            StringLoader stringLoader = StringLoader.getInstance();
            groupBoxDisplay.Text = stringLoader.LoadString("KEY_DLG_DEVICE_PROP_SCM_DISPLAY");
            labelValue.Text = stringLoader.LoadString("KEY_DLG_DEVICE_PROP_SCM_DISPLAY_MEASURE");

            // Clearing first keeps a repeated Load from adding the five entries a second time.
            comboBoxValue.Items.Clear();
            comboBoxValue.Items.Add(stringLoader.LoadString("KEY_DLG_DEVICE_PROP_SCM_ACT"));
            comboBoxValue.Items.Add(stringLoader.LoadString("KEY_DLG_DEVICE_PROP_SCM_MIN"));
            comboBoxValue.Items.Add(stringLoader.LoadString("KEY_DLG_DEVICE_PROP_SCM_MAX"));
            comboBoxValue.Items.Add(stringLoader.LoadString("KEY_DLG_DEVICE_PROP_SCM_FS"));
            comboBoxValue.Items.Add(stringLoader.LoadString("KEY_DLG_DEVICE_PROP_SCM_TEMP"));

            labelLine1.Text = string.Format(stringLoader.LoadString("KEY_DLG_DEVICE_PROP_SCM_DISPLAY_LINE"), 1);
            labelLine2.Text = string.Format(stringLoader.LoadString("KEY_DLG_DEVICE_PROP_SCM_DISPLAY_LINE"), 2);
            labelLine3.Text = string.Format(stringLoader.LoadString("KEY_DLG_DEVICE_PROP_SCM_DISPLAY_LINE"), 3);
            labelLine4.Text = string.Format(stringLoader.LoadString("KEY_DLG_DEVICE_PROP_SCM_DISPLAY_LINE_FORMULA"), 4);

            // These member names must match the properties of the ComboBoxIntItem objects bound in
            // dataToView, so that SelectedValue yields the int ID that viewToData casts.
            comboBoxLine1.DisplayMember = "Text";
            comboBoxLine1.ValueMember = "ID";
            comboBoxLine2.DisplayMember = "Text";
            comboBoxLine2.ValueMember = "ID";
            comboBoxLine3.DisplayMember = "Text";
            comboBoxLine3.ValueMember = "ID";
            comboBoxLine4.DisplayMember = "Text";
            comboBoxLine4.ValueMember = "ID";
        }

        public void dataToView(SMProjectProperties projectProperties)
        {
            // Only indexes -1 to 4 fit the five items, and any other stored value makes the setter
            // throw.
            comboBoxValue.SelectedIndex = projectProperties.disp;

            StringLoader stringLoader = StringLoader.getInstance();
            // The project's counts are capped by the local limits, e.g. a project with 8 sensors
            // on a control built for 4 offers only 4.
            int nSensors = Math.Min(projectProperties.maxCountSensors, this.m_LocalSCMMaxSensors);
            int nChannels = Math.Min(projectProperties.maxCountChannels, this.m_LocalSCMMaxChannels);

            ArrayList list1 = new ArrayList();
            ArrayList list2 = new ArrayList();
            ArrayList list3 = new ArrayList();
            ArrayList list4 = new ArrayList();

            // Each list starts with a "no" entry of ID 0, so a stored 0 means the line is empty.
            list1.Add(new ComboBoxIntItem(stringLoader.LoadString("KEY_DLG_DEVICE_PROP_SCM_DISPLAY_LINE_NO"), 0));
            list2.Add(new ComboBoxIntItem(stringLoader.LoadString("KEY_DLG_DEVICE_PROP_SCM_DISPLAY_LINE_NO"), 0));
            list3.Add(new ComboBoxIntItem(stringLoader.LoadString("KEY_DLG_DEVICE_PROP_SCM_DISPLAY_LINE_NO"), 0));
            list4.Add(new ComboBoxIntItem(stringLoader.LoadString("KEY_DLG_DEVICE_PROP_SCM_DISPLAY_LINE_NO"), 0));

            // IDs are 1 + i*4 + j, always stepping by 4 per sensor whatever nChannels is, so an ID
            // stays the same when the channel count changes. Sensor 2 (i=1), channel j=2 gives
            // 1+4+2 = 7, labelled "2B".
            for (int i=0; i < nSensors; i++)
            {
                for (int j=0; j< nChannels; j++)
                {
                    string strChannel = "";
                    switch (j)
                    {
                        case 1:
                            // Channel 0 gets no suffix. Channel 1 is "T" when there are at most
                            // two channels and "A" otherwise.
                            strChannel = nChannels > 2 ? "A" : "T";
                            break;
                        case 2:
                            strChannel = "B";
                            break;
                        case 3:
                            strChannel = "C";
                            break;
                    }
                    ComboBoxIntItem item = new ComboBoxIntItem(string.Format(stringLoader.LoadString("KEY_DLG_DEVICE_PROP_SCM_DISPLAY_LINE_CHANNEL"), (i + 1).ToString() + strChannel), 1 + i*4 + j);
                    // One item object is added to all four lists. Each box still gets its own list
                    // as DataSource.
                    list1.Add(item);
                    list2.Add(item);
                    list3.Add(item);
                    list4.Add(item);
                }
            }

            if (nSensors >= 2)
            {
                list4.Add(new ComboBoxIntItem(string.Format(stringLoader.LoadString("KEY_DLG_DEVICE_PROP_SCM_DISPLAY_LINE_DIFF"), "1-2"), 101));
                list4.Add(new ComboBoxIntItem(string.Format(stringLoader.LoadString("KEY_DLG_DEVICE_PROP_SCM_DISPLAY_LINE_DIFF"), "2-1"), 104));
            }
            if (nSensors >= 3)
            {
                list4.Add(new ComboBoxIntItem(string.Format(stringLoader.LoadString("KEY_DLG_DEVICE_PROP_SCM_DISPLAY_LINE_DIFF"), "1-3"), 102));
                list4.Add(new ComboBoxIntItem(string.Format(stringLoader.LoadString("KEY_DLG_DEVICE_PROP_SCM_DISPLAY_LINE_DIFF"), "3-1"), 107));
                list4.Add(new ComboBoxIntItem(string.Format(stringLoader.LoadString("KEY_DLG_DEVICE_PROP_SCM_DISPLAY_LINE_DIFF"), "2-3"), 105));
                list4.Add(new ComboBoxIntItem(string.Format(stringLoader.LoadString("KEY_DLG_DEVICE_PROP_SCM_DISPLAY_LINE_DIFF"), "3-2"), 108));
            }
            if (nSensors >= 2)
            {
                list4.Add(new ComboBoxIntItem(string.Format(stringLoader.LoadString("KEY_DLG_DEVICE_PROP_SCM_DISPLAY_LINE_ADD"), "1+2"), 113));
            }
            if (nSensors >= 3)
            {
                list4.Add(new ComboBoxIntItem(string.Format(stringLoader.LoadString("KEY_DLG_DEVICE_PROP_SCM_DISPLAY_LINE_ADD"), "1+3"), 114));
                list4.Add(new ComboBoxIntItem(string.Format(stringLoader.LoadString("KEY_DLG_DEVICE_PROP_SCM_DISPLAY_LINE_ADD"), "2+3"), 116));
            }
            if (nSensors >= 2)
            {
                list4.Add(new ComboBoxIntItem(string.Format(stringLoader.LoadString("KEY_DLG_DEVICE_PROP_SCM_DISPLAY_LINE_MUL"), "1*2/600"), 119));
            }
            if (nSensors >= 3)
            {
                list4.Add(new ComboBoxIntItem(string.Format(stringLoader.LoadString("KEY_DLG_DEVICE_PROP_SCM_DISPLAY_LINE_MUL"), "1*3/600"), 120));
                list4.Add(new ComboBoxIntItem(string.Format(stringLoader.LoadString("KEY_DLG_DEVICE_PROP_SCM_DISPLAY_LINE_MUL"), "2*3/600"), 122));
            }

            // DataSource must be set before SelectedValue, since the selection is looked up by ID
            // in the bound list.
            comboBoxLine1.DataSource = list1;
            comboBoxLine2.DataSource = list2;
            comboBoxLine3.DataSource = list3;
            comboBoxLine4.DataSource = list4;

            comboBoxLine1.SelectedValue = projectProperties.dispLine1;
            comboBoxLine2.SelectedValue = projectProperties.dispLine2;
            comboBoxLine3.SelectedValue = projectProperties.dispLine3;
            // A positive calc takes precedence over dispLine4 and is mapped back to its formula
            // ID, e.g. calc 2 selects 102.
            if (projectProperties.calc > 0)
            {
                comboBoxLine4.SelectedValue = projectProperties.calc + 100;
            }
            else
            {
                comboBoxLine4.SelectedValue = projectProperties.dispLine4;
            }
        }

        /// <summary>
        /// Returns false if any read fails, for example when a box has no selection and the null
        /// SelectedValue cannot be cast to int. Fields assigned before the failing read keep their
        /// new values.
        /// </summary>
        public bool viewToData(SMProjectProperties projectProperties)
        {
            bool success = true;
            try
            {
                projectProperties.disp = comboBoxValue.SelectedIndex;
                projectProperties.dispLine1 = (int)comboBoxLine1.SelectedValue;
                projectProperties.dispLine2 = (int)comboBoxLine2.SelectedValue;
                projectProperties.dispLine3 = (int)comboBoxLine3.SelectedValue;
                // IDs below 100 are channels (or 0 for none) and clear calc. Higher IDs are
                // formulas and clear dispLine4, so at most one of the two is non-zero, matching
                // the precedence in dataToView.
                if ((int)comboBoxLine4.SelectedValue < 100)
                {
                    projectProperties.dispLine4 = (int)comboBoxLine4.SelectedValue;
                    projectProperties.calc = 0;
                }
                else
                {
                    projectProperties.dispLine4 = 0;
                    projectProperties.calc = (int)comboBoxLine4.SelectedValue - 100;
                }
            }
            catch (Exception)
            {
                success = false;
            }
            return success;
        }

        #region print
        /// <summary>
        /// Writes the group caption and then one "label: value" line per box. It uses the boxes'
        /// current Text, so the output shows what is on screen rather than what is stored in the
        /// project.
        /// </summary>
        public void FillProjectView(ExRichTextBox exRichTextBox)
        {
            StringLoader stringLoader = StringLoader.getInstance();
            Font fontGroupBox = new Font("Arial", 14, FontStyle.Bold);
            Font fontGeneral = new Font("Arial", 12);
            Font fontBold = new Font("Arial", 10, FontStyle.Bold);
            Font fontLines = new Font("Arial", 10);

            // The caption goes in 12pt regular, each label in 10pt bold and each chosen value in
            // 10pt regular, with CRLF closing every line.
            exRichTextBox.InsertTextAsRtf(CRLF + groupBoxDisplay.Text + CRLF, fontGeneral);
            exRichTextBox.InsertTextAsRtf(labelValue.Text + ": ", fontBold);
            exRichTextBox.InsertTextAsRtf(comboBoxValue.Text + CRLF, fontLines);
            exRichTextBox.InsertTextAsRtf(labelLine1.Text + ": ", fontBold);
            exRichTextBox.InsertTextAsRtf(comboBoxLine1.Text + CRLF, fontLines);
            exRichTextBox.InsertTextAsRtf(labelLine2.Text + ": ", fontBold);
            exRichTextBox.InsertTextAsRtf(comboBoxLine2.Text + CRLF, fontLines);
            exRichTextBox.InsertTextAsRtf(labelLine3.Text + ": ", fontBold);
            exRichTextBox.InsertTextAsRtf(comboBoxLine3.Text + CRLF, fontLines);
            exRichTextBox.InsertTextAsRtf(labelLine4.Text + ": ", fontBold);
            exRichTextBox.InsertTextAsRtf(comboBoxLine4.Text + CRLF, fontLines);
        }
        #endregion
    }
}
