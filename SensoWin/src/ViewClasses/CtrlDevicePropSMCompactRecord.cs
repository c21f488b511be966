/*
 * Shows the recording settings of an SMCProjectProperties object as read-only controls inside one
 * group box. Each call to dataToView rebuilds a single table layout from scratch: it clears the
 * old contents and styles, then picks a layout from the project's recording type. Point and
 * StartStop get one explanatory label, Trigger gets a six-row label and text box grid with a
 * picture of the start trigger type, and TriggerLogic gets a five-row grid with two label and text
 * box pairs per row. InitializeComponent creates the group box and table, so it must run before
 * dataToView.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Khendys.Controls;
using SensoWin.DataClasses;
using SensoWin.Properties;
using SensoWin.Utilities;

namespace SensoWin.ViewClasses
{
    public class CtrlDevicePropSMCompactRecord : UserControl
    {
        /// <summary>
        /// Set to null at the start of dataToView and assigned only after the new layout has been
        /// built, so a non-null value means the last build ran to its end.
        /// </summary>
        private SMCProjectProperties m_projectProperties;
        private const string CRLF = "\r\n";
        /// <summary>
        /// Disposed in Dispose only when not null; InitializeComponent never assigns it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private GroupBox groupBoxSMCRec;
        private TableLayoutPanel tableLayoutPanelSMCRec;

        public CtrlDevicePropSMCompactRecord()
        {
            this.InitializeComponent();
        }

        private void CtrlDevicePropSMCRecord_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Rebuilds the table for the given properties; a null argument throws at the RecProject
        /// check, after the old contents and styles have already been cleared.
        /// </summary>
        public void dataToView(SMCProjectProperties projectProperties)
        {
            this.m_projectProperties = null;
            StringLoader loader = StringLoader.getInstance();
            // Old child controls go to ControlHelper.DisposeControls and both style lists are
            // cleared, so repeated calls do not stack styles from an earlier layout.
            ControlHelper.DisposeControls(tableLayoutPanelSMCRec.Controls);
            tableLayoutPanelSMCRec.ColumnStyles.Clear();
            tableLayoutPanelSMCRec.RowStyles.Clear();
            Control c;
            // The branches are tested in order; if RecProject matches none of the four types, the
            // table stays empty and the group box keeps its previous title.
            if (projectProperties.RecProject == SMCProjectProperties.RecProjectType.Point)
            {
                groupBoxSMCRec.Text = loader.LoadString("KEY_REC_PROP_POINTS");

                c = new Label();
                ((Label)c).AutoSize = true;
                c.Text = loader.LoadString("KEY_REC_PROP_POINTS_INFO");
                // An auto-sized label docked left keeps its natural width instead of stretching
                // across the table.
                c.Dock = DockStyle.Left;
                tableLayoutPanelSMCRec.Controls.Add(c);
            }
            else if (projectProperties.RecProject == SMCProjectProperties.RecProjectType.StartStop)
            {
                groupBoxSMCRec.Text = loader.LoadString("KEY_REC_PROP_START_STOP");

                c = new Label();
                ((Label)c).AutoSize = true;
                c.Text = loader.LoadString("KEY_REC_PROP_START_STOP_INFO");
                c.Dock = DockStyle.Left;
                tableLayoutPanelSMCRec.Controls.Add(c);

            }
            else if (projectProperties.RecProject == SMCProjectProperties.RecProjectType.Trigger)
            {
                // The trigger type enum name is passed to LoadEnumString, so the title shows a
                // localized name rather than the raw identifier.
                groupBoxSMCRec.Text = loader.LoadString("KEY_REC_PROP_TRIGGER") + " " + loader.LoadEnumString(projectProperties.TriggerTypeA.ToString());

                tableLayoutPanelSMCRec.Controls.Clear();
                // Four columns: an auto-sized label column, a 50% text box column, a fixed 50 px
                // gap, and a 50% picture column; e.g. with 722 px inside the padding and 150 px of
                // labels, the two percent columns get 261 px each.
                tableLayoutPanelSMCRec.ColumnCount = 4;
                tableLayoutPanelSMCRec.ColumnStyles.Clear();
                tableLayoutPanelSMCRec.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
                tableLayoutPanelSMCRec.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
                tableLayoutPanelSMCRec.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 50F));
                tableLayoutPanelSMCRec.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
                // Only six row styles of 27 px are added (162 px in all), and the seventh row
                // holds no controls.
                tableLayoutPanelSMCRec.RowCount = 7;
                tableLayoutPanelSMCRec.RowStyles.Clear();
                // Each pass adds a label in column 0 and a read-only text box in column 1 at row
                // i, then the switch fills in their texts by row index.
                for(int i = 0; i < 6; ++i)
                {
                    tableLayoutPanelSMCRec.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
                    c = new Label();
                    ((Label)c).AutoSize = true;
                    ((Label)c).TextAlign = ContentAlignment.MiddleLeft;
                    c.Dock = DockStyle.Left;
                    tableLayoutPanelSMCRec.Controls.Add(c, 0, i);
                    Control c2 = new TextBox();
                    c2.Dock = DockStyle.Fill;
                    ((TextBox)c2).ReadOnly = true;
                    tableLayoutPanelSMCRec.Controls.Add(c2, 1, i);
                    // Inside this switch, continue moves straight to the next loop pass; with i
                    // running from 0 to 5, the default case is never reached.
                    switch (i)
                    {
                        case 0:
                            ((Label)c).Text = loader.LoadString("KEY_REC_PROP_TRIGGER_DURATION");
                            ((TextBox)c2).Text = ValFormat.StdTimeFormat(projectProperties.Duration);
                            continue;
                        case 1:
                            ((Label)c).Text = loader.LoadString("KEY_REC_PROP_TRIGGER_PRETRIGGER");
                            ((TextBox)c2).Text = ValFormat.StdTimeFormat(projectProperties.PreTrigger);
                            continue;
                        case 2:
                            ((Label)c).Text = loader.LoadString("KEY_REC_PROP_TRIGGER_AUTOSTART");
                            ((TextBox)c2).Text = projectProperties.AutoRepeat ? loader.LoadString("KEY_YES") : loader.LoadString("KEY_NO");
                            continue;
                        case 3:
                            ((Label)c).Text = loader.LoadString("KEY_REC_PROP_TRIGGER_NAME");
                            ((TextBox)c2).Text = projectProperties.ProjectName;
                            continue;
                        case 4:
                            ((Label)c).Text = loader.LoadString("KEY_REC_PROP_TRIGGER_LOGIC_START_COND");
                            ((TextBox)c2).Text = projectProperties.ConditionA;
                            continue;
                        case 5:
                            ((Label)c).Text = loader.LoadString("KEY_REC_PROP_TRIGGER_COMMENT");
                            ((TextBox)c2).Text = projectProperties.Comment;
                            continue;
                        default:
                            continue;
                    }
                }
                PictureBox pic = new PictureBox();
                pic.Dock = DockStyle.Fill;
                pic.SizeMode = PictureBoxSizeMode.Normal;
                // Placed at column 3, row 0 and spanning all six filled rows, so the picture is
                // 162 px tall; Normal size mode draws the image unscaled from the top-left corner
                // and clips anything larger.
                tableLayoutPanelSMCRec.Controls.Add((Control)pic, 3, 0);
                tableLayoutPanelSMCRec.SetRowSpan(pic, 6);
                SMCProjectProperties.StartTriggerType triggerTypeA = projectProperties.TriggerTypeA;
                // A trigger type with no case here leaves Image unset, and the picture area stays
                // blank.
                switch (triggerTypeA)
                {
                    case SMCProjectProperties.StartTriggerType.eLevel:
                        pic.Image = Resources.TriggerLevel;
                        break;
                    case SMCProjectProperties.StartTriggerType.eClock:
                        pic.Image = Resources.TriggerClock;
                        break;
                    case SMCProjectProperties.StartTriggerType.eWindow:
                        pic.Image = Resources.TriggerWindow;
                        break;
                    case SMCProjectProperties.StartTriggerType.eExtern:
                        pic.Image = (Image)Resources.TriggerExtern;
                        break;
                }
                // Adds one more AutoSize style after the grid is filled, so there are styles for
                // five columns while ColumnCount stays 4.
                tableLayoutPanelSMCRec.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));

            }
            else if (projectProperties.RecProject == SMCProjectProperties.RecProjectType.TriggerLogic)
            {
                groupBoxSMCRec.Text = loader.LoadString("KEY_REC_PROP_TRIGGER_LOGIC");

                tableLayoutPanelSMCRec.Controls.Clear();
                // Six columns form two label, text box and 50 px gap groups, the left group for
                // triggers A and B and the right group for C and D.
                tableLayoutPanelSMCRec.ColumnCount = 6;
                tableLayoutPanelSMCRec.ColumnStyles.Clear();
                tableLayoutPanelSMCRec.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
                tableLayoutPanelSMCRec.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
                tableLayoutPanelSMCRec.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 50F));
                tableLayoutPanelSMCRec.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
                tableLayoutPanelSMCRec.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
                tableLayoutPanelSMCRec.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 50F));
                // Five rows get 27 px styles (135 px in all), and the sixth row holds no controls.
                tableLayoutPanelSMCRec.RowCount = 6;
                tableLayoutPanelSMCRec.RowStyles.Clear();
                // Rows 0 to 4 show start and stop operations, then trigger types A and C,
                // conditions A and C, trigger types B and D, and conditions B and D.
                for(int i = 0; i < 5; ++i)
                {
                    tableLayoutPanelSMCRec.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
                    c = new Label();
                    ((Label)c).AutoSize = true;
                    ((Label)c).TextAlign = ContentAlignment.MiddleLeft;
                    c.Dock = DockStyle.Left;
                    tableLayoutPanelSMCRec.Controls.Add(c, 0, i);
                    Control c2 = new TextBox();
                    c2.Dock = DockStyle.Fill;
                    ((TextBox)c2).ReadOnly = true;
                    tableLayoutPanelSMCRec.Controls.Add(c2, 1, i);
                    // The right-hand pair goes into columns 3 and 4, skipping column 2, which
                    // holds the fixed 50 px gap.
                    Control c3 = new Label();
                    ((Label)c3).AutoSize = true;
                    ((Label)c3).TextAlign = ContentAlignment.MiddleLeft;
                    c3.Dock = DockStyle.Left;
                    tableLayoutPanelSMCRec.Controls.Add(c3, 3, i);
                    Control c4 = new TextBox();
                    c4.Dock = DockStyle.Fill;
                    ((TextBox)c4).ReadOnly = true;
                    tableLayoutPanelSMCRec.Controls.Add(c4, 4, i);
                    switch (i)
                    {
                        case 0:
                            ((Label)c).Text = loader.LoadString("KEY_REC_PROP_TRIGGER_LOGIC_START_COND");
                            ((TextBox)c2).Text = loader.LoadEnumString(projectProperties.LogicalStartOperation.ToString());
                            ((Label)c3).Text = loader.LoadString("KEY_REC_PROP_TRIGGER_LOGIC_STOP_COND");
                            ((TextBox)c4).Text = loader.LoadEnumString(projectProperties.LogicalStopOperation.ToString());
                            continue;
                        case 1:
                            ((Label)c).Text = loader.LoadString("KEY_REC_PROP_TRIGGER_LOGIC_TRIGGERTYP_A");
                            ((TextBox)c2).Text = loader.LoadEnumString(projectProperties.TriggerTypeA.ToString());
                            ((Label)c3).Text = loader.LoadString("KEY_REC_PROP_TRIGGER_LOGIC_TRIGGERTYP_C");
                            ((TextBox)c4).Text = loader.LoadEnumString(projectProperties.TriggerTypeC.ToString());
                            continue;
                        case 2:
                            ((Label)c).Text = loader.LoadString("KEY_REC_PROP_TRIGGER_LOGIC_CONDITION_A");
                            ((TextBox)c2).Text = projectProperties.ConditionA;
                            ((Label)c3).Text = loader.LoadString("KEY_REC_PROP_TRIGGER_LOGIC_CONDITION_C");
                            ((TextBox)c4).Text = projectProperties.ConditionC;
                            continue;
                        case 3:
                            ((Label)c).Text = loader.LoadString("KEY_REC_PROP_TRIGGER_LOGIC_TRIGGERTYP_B");
                            ((TextBox)c2).Text = loader.LoadEnumString(projectProperties.TriggerTypeB.ToString());
                            ((Label)c3).Text = loader.LoadString("KEY_REC_PROP_TRIGGER_LOGIC_TRIGGERTYP_D");
                            ((TextBox)c4).Text = loader.LoadEnumString(projectProperties.TriggerTypeD.ToString());
                            continue;
                        case 4:
                            ((Label)c).Text = loader.LoadString("KEY_REC_PROP_TRIGGER_LOGIC_CONDITION_B");
                            ((TextBox)c2).Text = projectProperties.ConditionB;
                            ((Label)c3).Text = loader.LoadString("KEY_REC_PROP_TRIGGER_LOGIC_CONDITION_D");
                            ((TextBox)c4).Text = projectProperties.ConditionD;
                            continue;
                        default:
                            continue;
                    }
                }

                // Adds a seventh AutoSize style beyond the six columns set by ColumnCount.
                tableLayoutPanelSMCRec.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            }
            // Stored only once the grid is complete; see the field comment.
            this.m_projectProperties = projectProperties;
        }


        /// <summary>
        /// Returns true without reading the argument, because every control built by dataToView is
        /// read-only or a label.
        /// </summary>
        public bool viewToData(SMCProjectProperties projectProperties)
        {

            return true;
        }

        /// <summary>
        /// Only fetches the StringLoader instance and discards it; the rich text box passed in is
        /// not touched.
        /// </summary>
        public void FillProjectView(ExRichTextBox exRichTextBox)
        {
            StringLoader.getInstance();
        }

        /// <summary>
        /// Disposes the designer container when it exists, then lets UserControl dispose its child
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the default one-column, one-row table with 20 px side padding and 5 px top and
        /// bottom padding inside a group box docked to fill. SuspendLayout and ResumeLayout wrap
        /// the setup so layout runs only once at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBoxSMCRec = new GroupBox();
            this.tableLayoutPanelSMCRec = new TableLayoutPanel();
            this.groupBoxSMCRec.SuspendLayout();
            this.SuspendLayout();
            this.groupBoxSMCRec.Controls.Add(this.tableLayoutPanelSMCRec);
            this.groupBoxSMCRec.Dock = DockStyle.Fill;
            this.groupBoxSMCRec.Location = new Point(0, 0);
            this.groupBoxSMCRec.Name = "groupBoxSMPRec";
            this.groupBoxSMCRec.Size = new Size(768, 454);
            this.groupBoxSMCRec.TabIndex = 1;
            this.groupBoxSMCRec.TabStop = false;
            this.groupBoxSMCRec.Text = "groupBox2";
            this.tableLayoutPanelSMCRec.ColumnCount = 1;
            this.tableLayoutPanelSMCRec.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanelSMCRec.Dock = DockStyle.Fill;
            this.tableLayoutPanelSMCRec.Location = new Point(3, 16);
            this.tableLayoutPanelSMCRec.Name = "tableLayoutPanelSMPRec";
            this.tableLayoutPanelSMCRec.Padding = new Padding(20, 5, 20, 5);
            this.tableLayoutPanelSMCRec.RowCount = 1;
            this.tableLayoutPanelSMCRec.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanelSMCRec.Size = new Size(762, 435);
            this.tableLayoutPanelSMCRec.TabIndex = 0;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.groupBoxSMCRec);
            this.Name = "CtrlDevicePropSMCRecord";
            this.Size = new Size(768, 454);
            this.groupBoxSMCRec.ResumeLayout(false);
            this.ResumeLayout(false);
        }

    }
}
