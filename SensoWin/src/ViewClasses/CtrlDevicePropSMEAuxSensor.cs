/*
 * Turns the first four inputDescriptions entries of a ProjectProperties into editable
 * measured-value and signal ranges, and writes edits back. The Load handler builds the cells.
 * dataToView then fills them from one ProjectProperties and keeps a reference to it. From then on,
 * every text or selection change calls viewToData, which parses each box, writes into that
 * referenced object and colours failed boxes red. CheckRelations then runs each InputDescription's
 * range checks on the stored values. The m_projectProperties field gates this loop: while it is
 * null, edits still reach viewToData but change nothing.
 */
using SensoWin.DataClasses;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Khendys.Controls;
using Microsoft.VisualBasic;
using SensoWin.Utilities;

namespace SensoWin.ViewClasses
{
    /// <summary>
    /// Edits the scaling of four auxiliary inputs in two tables of six rows: a header row, one row
    /// per input and a final AutoSize filler row. Cells are addressed as (column, input + 1), so
    /// this layout and the loops in dataToView, viewToData and CheckRelations must stay in step.
    /// </summary>
    public class CtrlDevicePropSMEAuxSensor : UserControl
    {
        #region Missing VB compatibility
        const string CRLF = "\r\n";
        /// <summary>
        /// Set only by dataToView and cleared by Load and at the start of dataToView; both edit
        /// handlers pass it to viewToData as the target.
        /// </summary>
        ProjectProperties m_projectProperties;
        #endregion Missing VB compatibility

        private IContainer components;
        /// <summary>
        /// Outer grid: the input group fills the left half and the output group the right half,
        /// both above a 120 px row where panelImage spans both columns.
        /// </summary>
        private TableLayoutPanel tableLayoutPanel15;
        private GroupBox groupBoxOutput;
        /// <summary>
        /// Per input it holds the signal range and a signal-unit combo box, mapped to auxSgnFrom,
        /// auxSgnTo and auxSgnUnit.
        /// </summary>
        private TableLayoutPanel tableLayoutPanelOutputSensor;
        private GroupBox groupBoxInput;
        /// <summary>
        /// Per input it holds the measured range and a free-text unit, mapped to auxValFrom,
        /// auxValTo and auxValUnit.
        /// </summary>
        private TableLayoutPanel tableLayoutPanelInputSensor;
        private Panel panelImage;

        #region Eventhandlers
        public CtrlDevicePropSMEAuxSensor()
        {
            // Creates only the containers; the per-input cells exist after Load. Before that,
            // GetControlFromPosition returns null, so dataToView, or viewToData with a non-null
            // argument, would throw a NullReferenceException.
            this.InitializeComponent();
        }

        private void CtrlDevicePropSMEAuxSensor_Load(System.Object sender, System.EventArgs e)
        {
            StringLoader stringTable = StringLoader.getInstance();

            groupBoxInput.Text = stringTable.LoadString("KEY_SENSOR_INPUT");
            groupBoxOutput.Text = stringTable.LoadString("KEY_SENSOR_OUTPUT");
            // This stays null until dataToView has filled every box. The TextChanged events raised
            // while the boxes are filled then reach viewToData with null and write nothing back.
            m_projectProperties = null;

            // When both tables already have six rows the grid is kept as it is, so controls and
            // handlers are not added a second time.
            if (tableLayoutPanelInputSensor.RowCount != 6 || tableLayoutPanelOutputSensor.RowCount != 6)
            {
                tableLayoutPanelInputSensor.Controls.Clear();
                tableLayoutPanelOutputSensor.Controls.Clear();

                // The designer gives each table six 299 px row styles. They are replaced here by a
                // 20 px header, four 27 px rows and the AutoSize filler.
                tableLayoutPanelInputSensor.RowStyles.Clear();
                // The designer sets RowCount to 1, so the guard above is true on the first Load.
                // After this it is 6, and later Load events skip the rebuild.
                tableLayoutPanelInputSensor.RowCount = 6;
                tableLayoutPanelOutputSensor.RowStyles.Clear();
                tableLayoutPanelOutputSensor.RowCount = tableLayoutPanelInputSensor.RowCount;

                tableLayoutPanelInputSensor.RowStyles.Add(new RowStyle(SizeType.Absolute, 20));
                tableLayoutPanelOutputSensor.RowStyles.Add(new RowStyle(SizeType.Absolute, 20));
                Control c;
                // y = 0 builds the input header and y = 1 the output header. Column 0 is left as
                // an empty label above the row captions.
                for (int y = 0; y < 2; y++)
                {
                    // The input table's ColumnCount drives both headers; the designer gives both
                    // tables four columns, so the output header gets the same four labels.
                    for (int x = 0; x < tableLayoutPanelInputSensor.ColumnCount; x++)
                    {
                        c = new Label();
                        ((Label)c).AutoSize = true;
                        switch (x)
                        {
                            case 1:
                                c.Text = stringTable.LoadString("KEY_FROM");
                                break;

                            case 2:
                                c.Text = stringTable.LoadString("KEY_TO");
                                break;

                            case 3:
                                c.Text = stringTable.LoadString("KEY_UNIT");
                                break;

                            default:
                                c.Text = "";
                                break;
                        }

                        c.Dock = DockStyle.Left;
                        ((Label)c).TextAlign = ContentAlignment.MiddleLeft;
                        if (y == 0)
                        {
                            // Headers go in row 0 of each table, which is why data cells for input
                            // i sit in row i + 1.
                            tableLayoutPanelInputSensor.Controls.Add(c, x, 0);
                        }
                        else
                        {
                            tableLayoutPanelOutputSensor.Controls.Add(c, x, 0);
                        }
                    } // for (x
                } // for (y

                // Rows 1 to 4 belong to inputDescriptions[0] to [3].
                for (int y = 0; y < 4; y++)
                {
                    tableLayoutPanelInputSensor.RowStyles.Add(new RowStyle(SizeType.Absolute, 27));

                    c = new Label();
                    ((Label)c).AutoSize = true;
                    // The loaded text is used as a format string whose first argument is the
                    // 1-based input number, so y = 0 yields the caption for input 1.
                    c.Text = string.Format(stringTable.LoadString("KEY_IN_X"), y + 1);
                    c.Dock = DockStyle.Left;
                    ((Label)c).TextAlign = ContentAlignment.MiddleLeft;
                    tableLayoutPanelInputSensor.Controls.Add(c, 0, y + 1);

                    c = new TextBox();
                    c.Tag = typeof(double);
                    c.Dock = DockStyle.Fill;
                    c.TextChanged += textBox_TextChanged;
                    tableLayoutPanelInputSensor.Controls.Add(c, 1, y + 1);

                    c = new TextBox();
                    c.Dock = DockStyle.Fill;
                    c.TextChanged += textBox_TextChanged;
                    tableLayoutPanelInputSensor.Controls.Add(c, 2, y + 1);

                    c = new TextBox();
                    c.Dock = DockStyle.Left;
                    ((TextBox)c).MaxLength = Channel.maxUnitLength;
                    c.TextChanged += textBox_TextChanged;
                    tableLayoutPanelInputSensor.Controls.Add(c, 3, y + 1);


                    c = new Label();
                    ((Label)c).AutoSize = true;
                    c.Text = string.Format(stringTable.LoadString("KEY_IN_X"), y + 1);
                    c.Dock = DockStyle.Left;
                    ((Label)c).TextAlign = ContentAlignment.MiddleLeft;
                    tableLayoutPanelOutputSensor.Controls.Add(c, 0, y + 1);

                    c = new TextBox();
                    c.Dock = DockStyle.Fill;
                    c.TextChanged += textBox_TextChanged;
                    tableLayoutPanelOutputSensor.Controls.Add(c, 1, y + 1);

                    c = new TextBox();
                    c.Dock = DockStyle.Fill;
                    c.TextChanged += textBox_TextChanged;
                    tableLayoutPanelOutputSensor.Controls.Add(c, 2, y + 1);

                    // The item order must match InputDescription.SignalUnit, because SelectedIndex
                    // is cast to and from that enum.
                    c = new ComboBox();
                    c.Dock = DockStyle.Left;
                    ((ComboBox)c).SelectedIndexChanged += comboBox_SelectedIndexChanged;

                    ((ComboBox)c).Items.Add(stringTable.LoadString("KEY_UNIT_VOLTAGE_V"));
                    ((ComboBox)c).Items.Add(stringTable.LoadString("KEY_UNIT_CURRENT_MA"));
                    // Column 3 of the output table must hold this ComboBox, because dataToView and
                    // viewToData cast that cell to ComboBox and any other control there would fail
                    // the cast.
                    tableLayoutPanelOutputSensor.Controls.Add(c, 3, y + 1);
                }
                tableLayoutPanelInputSensor.RowStyles.Add(new RowStyle(SizeType.AutoSize));
                tableLayoutPanelOutputSensor.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            } // two tableLayoutPanelInputSensor.RowCount & tableLayoutPanelOutputSensor.RowCount
        }

        /// <summary>
        /// Needs Load to have run so the cells exist, and needs at least four inputDescriptions.
        /// </summary>
        public void dataToView(ProjectProperties projectProperties)
        {
            // Cleared before the fill because each Text and SelectedIndex assignment below raises
            // an edit event; with the previous object still set, those events would write the new
            // values into it.
            m_projectProperties = null;
            for (int i = 0; i < 4; i++)
            {
                tableLayoutPanelInputSensor.GetControlFromPosition(1, i + 1).Text = ValFormat.StdFormat(projectProperties.inputDescriptions[i].auxValFrom);
                tableLayoutPanelInputSensor.GetControlFromPosition(2, i + 1).Text = ValFormat.StdFormat(projectProperties.inputDescriptions[i].auxValTo);
                tableLayoutPanelInputSensor.GetControlFromPosition(3, i + 1).Text = projectProperties.inputDescriptions[i].auxValUnit;

                tableLayoutPanelOutputSensor.GetControlFromPosition(1, i + 1).Text = ValFormat.StdFormat(projectProperties.inputDescriptions[i].auxSgnFrom);
                tableLayoutPanelOutputSensor.GetControlFromPosition(2, i + 1).Text = ValFormat.StdFormat(projectProperties.inputDescriptions[i].auxSgnTo);
                ((ComboBox)(tableLayoutPanelOutputSensor.GetControlFromPosition(3, i + 1))).SelectedIndex = (int)projectProperties.inputDescriptions[i].auxSgnUnit;

            }

            // Loaded data is checked at once, so stored range errors show red before any edit.
            CheckRelations(projectProperties);
            // Assigned last, so edit events fired during the fill above do not write half-loaded
            // values back.
            m_projectProperties = projectProperties;
        }

        /// <summary>
        /// Copies every field it can parse, so one bad box does not stop the others from being
        /// stored. A field that fails to parse keeps its previous value and its box turns red.
        /// Returns false when projectProperties is null.
        /// </summary>
        public bool viewToData(ProjectProperties projectProperties)
        {
            bool ok = true;
            Control c;

            // Null here is the normal case for events raised before dataToView or during its fill,
            // not only a caller error.
            if (projectProperties == null)
                return false;

            for (int i = 0; i < 4; i++)
            {
                // Stored before any parse and without a check, so the unit is written even when
                // every number in the row fails.
                projectProperties.inputDescriptions[i].auxValUnit = tableLayoutPanelInputSensor.GetControlFromPosition(3, i + 1).Text;

                // For example, under a German culture "1,5" parses to 1.5, while under en-US it
                // throws because Float has no thousands flag, leaving the old auxValFrom and a red
                // box.
                c = tableLayoutPanelInputSensor.GetControlFromPosition(1, i + 1);
                try
                {
                    // Float with the current culture accepts a sign, a decimal separator, an
                    // exponent and surrounding spaces, but no group separators. Empty text throws
                    // and marks the box red.
                    projectProperties.inputDescriptions[i].auxValFrom = double.Parse(c.Text, NumberStyles.Float, NumberFormatInfo.CurrentInfo);
                    // Resets a colour left by an earlier failed parse or relation check once the
                    // text parses.
                    c.BackColor = SystemColors.Window;
                }
                catch (Exception)
                {
                    // Clearing ok here also means CheckRelations below is skipped for this call.
                    ok = false;
                    c.BackColor = Color.Red;
                }

                c = tableLayoutPanelInputSensor.GetControlFromPosition(2, i + 1);
                try
                {
                    projectProperties.inputDescriptions[i].auxValTo = double.Parse(c.Text, NumberStyles.Float, NumberFormatInfo.CurrentInfo);
                    c.BackColor = SystemColors.Window;
                }
                catch (Exception)
                {
                    ok = false;
                    c.BackColor = Color.Red;
                }

                // With no item selected, SelectedIndex is -1 and is stored as that enum value.
                projectProperties.inputDescriptions[i].auxSgnUnit = (InputDescription.SignalUnit)((ComboBox)(tableLayoutPanelOutputSensor.GetControlFromPosition(3, i + 1))).SelectedIndex;

                c = tableLayoutPanelOutputSensor.GetControlFromPosition(1, i + 1);
                try
                {
                    projectProperties.inputDescriptions[i].auxSgnFrom = double.Parse(c.Text, NumberStyles.Float, NumberFormatInfo.CurrentInfo);
                    c.BackColor = SystemColors.Window;
                }
                catch (Exception)
                {
                    ok = false;
                    c.BackColor = Color.Red;
                }

                c = tableLayoutPanelOutputSensor.GetControlFromPosition(2, i + 1);
                try
                {
                    projectProperties.inputDescriptions[i].auxSgnTo = double.Parse(c.Text, NumberStyles.Float, NumberFormatInfo.CurrentInfo);
                    c.BackColor = SystemColors.Window;
                }
                catch (Exception)
                {
                    ok = false;
                    c.BackColor = Color.Red;
                }
            } // for (int i
            // The relation check runs only when all fields parsed. It first resets every box to
            // Window, which would hide the red parse markers.
            if (ok)
            {
                // Checks the values just stored in projectProperties, not the box texts. While any
                // box fails to parse, boxes that parsed are reset to Window and relation errors
                // stay unmarked until the last parse error is fixed.
                ok = CheckRelations(projectProperties);
            }

            // True only when every field parsed and, after that, every relation check passed.
            return ok;
        }

        /// <summary>
        /// Resets all numeric boxes, then marks each failing check in red. Returns false if any of
        /// the four inputs fails a check.
        /// </summary>
        bool CheckRelations(ProjectProperties projectProperties)
        {
            bool ok = true;

            // Each row is reset before its checks, so a box left red by an earlier call turns back
            // to Window once its row passes. The unit box and the combo box are neither reset nor
            // marked.
            for (int i = 0; i < 4; i++)
            {
                tableLayoutPanelInputSensor.GetControlFromPosition(1, i + 1).BackColor = System.Drawing.SystemColors.Window;
                tableLayoutPanelInputSensor.GetControlFromPosition(2, i + 1).BackColor = System.Drawing.SystemColors.Window;

                tableLayoutPanelOutputSensor.GetControlFromPosition(1, i + 1).BackColor = System.Drawing.SystemColors.Window;
                tableLayoutPanelOutputSensor.GetControlFromPosition(2, i + 1).BackColor = System.Drawing.SystemColors.Window;

                // A failing measured from/to pair colours both boxes of the input table.
                if (!projectProperties.inputDescriptions[i].CheckFromTo(InputDescription.FromToValue.AuxValFromTo))
                {
                    tableLayoutPanelInputSensor.GetControlFromPosition(1, i + 1).BackColor = System.Drawing.Color.Red;
                    tableLayoutPanelInputSensor.GetControlFromPosition(2, i + 1).BackColor = System.Drawing.Color.Red;
                    ok = false;
                }
                // A failed CheckAuxLimit marks only the "to" box of the measured range.
                if (!projectProperties.inputDescriptions[i].CheckAuxLimit())
                {
                    tableLayoutPanelInputSensor.GetControlFromPosition(2, i + 1).BackColor = System.Drawing.Color.Red;
                    ok = false;
                }
                // A failing signal from/to pair colours both boxes of the output table and leaves
                // the input table marks set above as they are.
                if (!projectProperties.inputDescriptions[i].CheckFromTo(InputDescription.FromToValue.AuxSgnFromTo))
                {
                    tableLayoutPanelOutputSensor.GetControlFromPosition(1, i + 1).BackColor = System.Drawing.Color.Red;
                    tableLayoutPanelOutputSensor.GetControlFromPosition(2, i + 1).BackColor = System.Drawing.Color.Red;
                    ok = false;
                }
            }

            return ok;
        }

        /// <summary>
        /// Also raised by every Text assignment in dataToView; those calls return false at once
        /// because m_projectProperties is null then. The result is discarded, so the red boxes are
        /// the only feedback.
        /// </summary>
        private void textBox_TextChanged(System.Object sender, System.EventArgs e)
        {
            // Every keystroke writes straight through to the object that dataToView last loaded.
            viewToData(m_projectProperties);
        }

        /// <summary>
        /// Raised both by the user's choice and by dataToView setting SelectedIndex; the second
        /// kind reaches viewToData with null.
        /// </summary>
        private void comboBox_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            viewToData(m_projectProperties);
        }
        #endregion Eventhandlers

        public void FillProjectView(ExRichTextBox exRichTextBox)
        {
            //not needed at this time
        }

        /// <summary>
        /// Disposes components when set; the child controls built in Load are disposed by
        /// base.Dispose along with the rest of the control tree.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Designer layout: both inner tables start with RowCount 1 and six 299 px rows, which the
        /// Load handler replaces. The Load handler itself is attached near the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel15 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxOutput = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelOutputSensor = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxInput = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelInputSensor = new System.Windows.Forms.TableLayoutPanel();
            this.panelImage = new System.Windows.Forms.Panel();
            this.tableLayoutPanel15.SuspendLayout();
            this.groupBoxOutput.SuspendLayout();
            this.groupBoxInput.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel15
            // 
            this.tableLayoutPanel15.BackColor = System.Drawing.Color.FromArgb(255, 224, 192);
            this.tableLayoutPanel15.ColumnCount = 2;
            this.tableLayoutPanel15.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel15.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel15.Controls.Add(this.groupBoxOutput, 1, 0);
            this.tableLayoutPanel15.Controls.Add(this.groupBoxInput, 0, 0);
            this.tableLayoutPanel15.Controls.Add(this.panelImage, 0, 1);
            this.tableLayoutPanel15.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel15.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel15.Name = "tableLayoutPanel15";
            this.tableLayoutPanel15.RowCount = 2;
            this.tableLayoutPanel15.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel15.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.tableLayoutPanel15.Size = new System.Drawing.Size(600, 454);
            this.tableLayoutPanel15.TabIndex = 1;
            // 
            // groupBoxOutput
            // 
            this.groupBoxOutput.Controls.Add(this.tableLayoutPanelOutputSensor);
            this.groupBoxOutput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxOutput.Location = new System.Drawing.Point(303, 3);
            this.groupBoxOutput.Name = "groupBoxOutput";
            this.groupBoxOutput.Size = new System.Drawing.Size(294, 328);
            this.groupBoxOutput.TabIndex = 1;
            this.groupBoxOutput.TabStop = false;
            this.groupBoxOutput.Text = "groupBox1";
            // 
            // tableLayoutPanelOutputSensor
            // 
            this.tableLayoutPanelOutputSensor.AutoScroll = true;
            this.tableLayoutPanelOutputSensor.AutoSize = true;
            this.tableLayoutPanelOutputSensor.ColumnCount = 4;
            this.tableLayoutPanelOutputSensor.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelOutputSensor.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35F));
            this.tableLayoutPanelOutputSensor.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35F));
            this.tableLayoutPanelOutputSensor.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tableLayoutPanelOutputSensor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelOutputSensor.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanelOutputSensor.Name = "tableLayoutPanelOutputSensor";
            this.tableLayoutPanelOutputSensor.Padding = new System.Windows.Forms.Padding(20, 5, 20, 5);
            this.tableLayoutPanelOutputSensor.RowCount = 1;
            this.tableLayoutPanelOutputSensor.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 299F));
            this.tableLayoutPanelOutputSensor.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 299F));
            this.tableLayoutPanelOutputSensor.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 299F));
            this.tableLayoutPanelOutputSensor.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 299F));
            this.tableLayoutPanelOutputSensor.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 299F));
            this.tableLayoutPanelOutputSensor.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 299F));
            this.tableLayoutPanelOutputSensor.Size = new System.Drawing.Size(288, 309);
            this.tableLayoutPanelOutputSensor.TabIndex = 1;
            // 
            // groupBoxInput
            // 
            this.groupBoxInput.Controls.Add(this.tableLayoutPanelInputSensor);
            this.groupBoxInput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxInput.Location = new System.Drawing.Point(3, 3);
            this.groupBoxInput.Name = "groupBoxInput";
            this.groupBoxInput.Size = new System.Drawing.Size(294, 328);
            this.groupBoxInput.TabIndex = 0;
            this.groupBoxInput.TabStop = false;
            this.groupBoxInput.Text = "groupBox1";
            // 
            // tableLayoutPanelInputSensor
            // 
            this.tableLayoutPanelInputSensor.AutoScroll = true;
            this.tableLayoutPanelInputSensor.AutoSize = true;
            this.tableLayoutPanelInputSensor.ColumnCount = 4;
            this.tableLayoutPanelInputSensor.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelInputSensor.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35F));
            this.tableLayoutPanelInputSensor.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35F));
            this.tableLayoutPanelInputSensor.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tableLayoutPanelInputSensor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelInputSensor.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanelInputSensor.Name = "tableLayoutPanelInputSensor";
            this.tableLayoutPanelInputSensor.Padding = new System.Windows.Forms.Padding(20, 5, 20, 5);
            this.tableLayoutPanelInputSensor.RowCount = 1;
            this.tableLayoutPanelInputSensor.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 299F));
            this.tableLayoutPanelInputSensor.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 299F));
            this.tableLayoutPanelInputSensor.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 299F));
            this.tableLayoutPanelInputSensor.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 299F));
            this.tableLayoutPanelInputSensor.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 299F));
            this.tableLayoutPanelInputSensor.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 299F));
            this.tableLayoutPanelInputSensor.Size = new System.Drawing.Size(288, 309);
            this.tableLayoutPanelInputSensor.TabIndex = 0;
            // 
            // panelImage
            // 
            this.panelImage.BackgroundImage = global::SensoWin.Properties.Resources.SCP_Mini_DIN;
            this.panelImage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.tableLayoutPanel15.SetColumnSpan(this.panelImage, 2);
            this.panelImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelImage.Location = new System.Drawing.Point(3, 337);
            this.panelImage.Name = "panelImage";
            this.panelImage.Size = new System.Drawing.Size(594, 114);
            this.panelImage.TabIndex = 2;
            // 
            // CtrlDevicePropSMEAuxSensor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel15);
            this.Name = "CtrlDevicePropSMEAuxSensor";
            this.Size = new System.Drawing.Size(600, 454);
            this.Load += new System.EventHandler(this.CtrlDevicePropSMEAuxSensor_Load);
            this.tableLayoutPanel15.ResumeLayout(false);
            this.groupBoxOutput.ResumeLayout(false);
            this.groupBoxOutput.PerformLayout();
            this.groupBoxInput.ResumeLayout(false);
            this.groupBoxInput.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
