/*
 * Shows a project's analogue inputs, read-only, in two grids side by side: the left grid holds
 * each input's measuring range and unit, and the right grid holds its signal range and signal
 * unit. dataToView rebuilds both grids only when their row count no longer fits the number of
 * analogue inputs. It then writes the n-th analogue input description into row n of both grids.
 * The Load handler sets the group box captions, and FillProjectView appends a heading to a rich
 * text box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SensoWin.Utilities;
using Khendys.Controls;
using SensoWin.DataClasses;

namespace SensoWin.ViewClasses
{
    public class CtrlDevicePropSMCAuxSensor : UserControl
    {
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel15;
        private System.Windows.Forms.GroupBox groupBoxOutput;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelOutputSensor;
        private System.Windows.Forms.GroupBox groupBoxInput;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelInputSensor;
        private System.Windows.Forms.Panel panelImage;
        /// <summary>
        /// Holds the properties last shown by dataToView. It is null while dataToView fills the
        /// grids, and textBoxTextChanged passes it to viewToData.
        /// </summary>
        private SMCProjectProperties m_projectProperties;
        // define line ending sequence
        private const string CRLF = "\r\n";

        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public CtrlDevicePropSMCAuxSensor()
        {
            // Dieser Aufruf ist für den Windows Forms-Designer erforderlich.
            InitializeComponent();
        }

        /// <summary>
        /// Replaces the designer's "groupBox1" placeholder captions with localized texts when the
        /// control is first loaded.
        /// </summary>
        private void CtrlDevicePropSMCAuxSensor_Load(object sender, EventArgs e)
        {
            StringLoader stringLoader = StringLoader.getInstance();
            groupBoxInput.Text = stringLoader.LoadString("KEY_SENSOR_INPUT");
            groupBoxOutput.Text = stringLoader.LoadString("KEY_SENSOR_OUTPUT");
        }

        public void dataToView(SMCProjectProperties projectProperties)
        {
            Control newControl;
            StringLoader stringLoader = StringLoader.getInstance();

            // Cleared before the grids are touched and set again only after every row has been
            // filled.
            m_projectProperties = null;

            // if number of columns or rows don't fit the needs
            if(tableLayoutPanelInputSensor.RowCount != projectProperties.GetAnalogeInputCount()+2
            || tableLayoutPanelOutputSensor.RowCount != projectProperties.GetAnalogeInputCount()+2)
            {
                // clear layout controls
                tableLayoutPanelInputSensor.Controls.Clear();
                // Rebuilding starts from an empty grid, so the controls and row styles of any
                // earlier layout are discarded. Both grids always get the same row count.
                tableLayoutPanelOutputSensor.Controls.Clear();

                // clear all styles
                tableLayoutPanelInputSensor.RowStyles.Clear();
                // The row count is the analogue input count plus two: one header row, one row per
                // input and one trailing row. For example, 4 analogue inputs give 6 rows, with the
                // header at row 0, the inputs at rows 1 to 4 and the trailing row at row 5. The
                // designer leaves RowCount at 1, so for any non-negative input count the first
                // call always rebuilds.
                tableLayoutPanelInputSensor.RowCount = projectProperties.GetAnalogeInputCount() + 2;
                tableLayoutPanelOutputSensor.RowStyles.Clear();
                tableLayoutPanelOutputSensor.RowCount = tableLayoutPanelInputSensor.RowCount;
                

                // add headline
                tableLayoutPanelInputSensor.RowStyles.Add(new RowStyle(SizeType.Absolute, 20));
                tableLayoutPanelOutputSensor.RowStyles.Add(new RowStyle(SizeType.Absolute, 20));
                // Despite its name, rowIndex walks the columns of row 0. The bound is the input
                // grid's ColumnCount (4 from the designer) and is used for both grids. Column 0
                // gets an empty header, and columns 1, 2 and 3 get from, to and unit.
                for (int rowIndex = 0; rowIndex < tableLayoutPanelInputSensor.ColumnCount; rowIndex++)
                {
                    newControl = new Label();
                    ((Label)newControl).AutoSize = true;
                    switch (rowIndex)
                    {
                        case 1:
                            newControl.Text = stringLoader.LoadString("KEY_FROM");
                            break;
                        case 2:
                            newControl.Text = stringLoader.LoadString("KEY_TO");
                            break;
                        case 3:
                            newControl.Text = stringLoader.LoadString("KEY_UNIT");
                            break;
                        default:
                            newControl.Text = "";
                            break;
                    }
                    newControl.Dock = DockStyle.Left;
                    ((Label)newControl).TextAlign = ContentAlignment.MiddleLeft;
                    tableLayoutPanelInputSensor.Controls.Add(newControl, rowIndex, 0);
                    newControl = new Label();
                    ((Label)newControl).AutoSize = true;
                    switch (rowIndex)
                    {
                        case 1:
                            newControl.Text = stringLoader.LoadString("KEY_FROM");
                            break;
                        case 2:
                            newControl.Text = stringLoader.LoadString("KEY_TO");
                            break;
                        case 3:
                            newControl.Text = stringLoader.LoadString("KEY_UNIT");
                            break;
                        default:
                            newControl.Text = "";
                            break;
                    }
                    newControl.Dock = DockStyle.Left;
                    ((Label)newControl).TextAlign = ContentAlignment.MiddleLeft;
                    tableLayoutPanelOutputSensor.Controls.Add(newControl, rowIndex, 0);
                }
                // create the appropriate controls
                for (int rowIndex = 0; rowIndex < projectProperties.GetAnalogeInputCount(); rowIndex++)
                {
                    // Each input row holds four controls: a name label in column 0, lower and
                    // upper range boxes in columns 1 and 2, and a unit box in column 3. The fill
                    // loop below finds them by these exact positions.
                    tableLayoutPanelInputSensor.RowStyles.Add(new RowStyle(SizeType.Absolute, 27));
                    newControl = new Label();
                    ((Label)newControl).AutoSize = true;
                    newControl.Dock = DockStyle.Left;
                    ((Label)newControl).TextAlign = ContentAlignment.MiddleLeft;
                    tableLayoutPanelInputSensor.Controls.Add(newControl, 0, rowIndex + 1);
                    newControl = new TextBox();
                    // The Tag records that the two range boxes hold double values. The unit box
                    // gets no Tag.
                    newControl.Tag = typeof(double);
                    newControl.Dock = DockStyle.Fill;
                    ((TextBox)newControl).ReadOnly = true;
                    tableLayoutPanelInputSensor.Controls.Add(newControl, 1, rowIndex + 1);
                    newControl = new TextBox();
                    newControl.Tag = typeof(double);
                    newControl.Dock = DockStyle.Fill;
                    ((TextBox)newControl).ReadOnly = true;
                    tableLayoutPanelInputSensor.Controls.Add(newControl, 2, rowIndex + 1);
                    newControl = new TextBox();
                    newControl.Dock = DockStyle.Left;
                    ((TextBox)newControl).ReadOnly = true;
                    ((TextBox)newControl).MaxLength = Channel.maxUnitLength;
                    tableLayoutPanelInputSensor.Controls.Add(newControl, 3, rowIndex + 1);



                    newControl = new Label();
                    ((Label)newControl).AutoSize = true;
                    newControl.Dock = DockStyle.Left;
                    ((Label)newControl).TextAlign = ContentAlignment.MiddleLeft;
                    tableLayoutPanelOutputSensor.Controls.Add(newControl, 0, rowIndex + 1);
                    newControl = new TextBox();
                    newControl.Tag = typeof(double);
                    newControl.Dock = DockStyle.Fill;
                    ((TextBox)newControl).ReadOnly = true;
                    tableLayoutPanelOutputSensor.Controls.Add(newControl, 1, rowIndex + 1);
                    newControl = new TextBox();
                    newControl.Tag = typeof(double);
                    newControl.Dock = DockStyle.Fill;
                    ((TextBox)newControl).ReadOnly = true;
                    tableLayoutPanelOutputSensor.Controls.Add(newControl, 2, rowIndex + 1);
                    // The combo box items are added in a fixed order: voltage at index 0, current
                    // at index 1. The fill loop sets SelectedIndex to (int)SignalUnit, so that
                    // enum's numeric values must follow this item order.
                    newControl = new ComboBox();
                    newControl.Dock = DockStyle.Left;
                    ((ComboBox)newControl).Enabled = false;
                    ((ComboBox)newControl).Items.Add(stringLoader.LoadString("KEY_UNIT_VOLTAGE_V"));
                    ((ComboBox)newControl).Items.Add(stringLoader.LoadString("KEY_UNIT_CURRENT_MA"));
                    tableLayoutPanelOutputSensor.Controls.Add(newControl, 3, rowIndex + 1);
                }

                // This AutoSize row is the extra row counted in the plus two. No controls are
                // placed in it.
                tableLayoutPanelInputSensor.RowStyles.Add(new RowStyle(SizeType.AutoSize));
                tableLayoutPanelOutputSensor.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            }

            // sensor counts only the descriptions with IsAnalogue set. Non-analogue inputs are
            // skipped, so the grid rows stay consecutive. sensor is incremented before use so that
            // the first analogue input lands on row 1, below the header. For example, descriptions
            // [digital, analogue, analogue] fill rows 1 and 2. If there are more analogue
            // descriptions than GetAnalogeInputCount() reports, GetControlFromPosition returns
            // null for the extra rows.
            int sensor = 0;
            for (int input = 0; input < projectProperties.InputDescriptions.Count; input++)
            {
                if (projectProperties.InputDescriptions[input].IsAnalogue)
                {
                    sensor++;
                    // Both grids share the input type as the row label. Numbers are formatted with
                    // ValFormat.StdFormat. The left grid shows LowerRange and UpperRange, and the
                    // right grid shows LowerSignalRange and UpperSignalRange.
                    tableLayoutPanelInputSensor.GetControlFromPosition(0, sensor).Text = projectProperties.InputDescriptions[input].inputType;
                    tableLayoutPanelInputSensor.GetControlFromPosition(1, sensor).Text = ValFormat.StdFormat(projectProperties.InputDescriptions[input].LowerRange);
                    tableLayoutPanelInputSensor.GetControlFromPosition(2, sensor).Text = ValFormat.StdFormat(projectProperties.InputDescriptions[input].UpperRange);
                    tableLayoutPanelInputSensor.GetControlFromPosition(3, sensor).Text = projectProperties.InputDescriptions[input].Unit;
                    tableLayoutPanelOutputSensor.GetControlFromPosition(0, sensor).Text = projectProperties.InputDescriptions[input].inputType;
                    tableLayoutPanelOutputSensor.GetControlFromPosition(1, sensor).Text = ValFormat.StdFormat(projectProperties.InputDescriptions[input].LowerSignalRange);
                    tableLayoutPanelOutputSensor.GetControlFromPosition(2, sensor).Text = ValFormat.StdFormat(projectProperties.InputDescriptions[input].UpperSignalRange);
                    ((ComboBox)tableLayoutPanelOutputSensor.GetControlFromPosition(3, sensor)).SelectedIndex = (int)projectProperties.InputDescriptions[input].SignalUnit;
                }
            }
            // set local project properties variable
            m_projectProperties = projectProperties;
        }

        /// <summary>
        /// Returns true and neither reads the grids nor changes projectProperties.
        /// </summary>
        public bool viewToData(SMCProjectProperties projectProperties)
        {
            return true;
        }

        /// <summary>
        /// Passes the stored properties, which may be null, to viewToData.
        /// </summary>
        private void textBoxTextChanged(object sender, EventArgs e)
        {
            viewToData(m_projectProperties);
        }

        private void textbox_Validating(object sender, CancelEventArgs e)
        {
        }

        /// <summary>
        /// Appends to the rich text box a line break, the sensor-input heading in the 12-point
        /// font, and then a line break. It then appends the label for input 1, formatted from
        /// KEY_IN_X with the argument 1 and followed by a colon, in the bold 10-point font.
        /// </summary>
        public void FillProjectView(ExRichTextBox exRichTextBox)
        {
            StringLoader stringLoader = StringLoader.getInstance();

            // Font definitions
            Font headlineFontBig = new Font("Arial", 14, FontStyle.Bold);
            Font headlineFont = new Font("Arial", 12, FontStyle.Regular);
            Font headlineProperties = new Font("Arial", 10, FontStyle.Bold);
            Font propertyContentFont = new Font("Arial", 10);

            exRichTextBox.InsertTextAsRtf(CRLF + stringLoader.LoadString("KEY_SENSOR_INPUT") + CRLF, headlineFont);
            exRichTextBox.InsertTextAsRtf(string.Format(stringLoader.LoadString("KEY_IN_X"), 1) + ": ", headlineProperties);
        }

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when disposing is true and it has been created.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code
        /// <summary>
        /// Builds a two-column outer table. Its top row, at 100 percent, holds the input group on
        /// the left and the output group on the right, each 50 percent wide. Its bottom row is 120
        /// pixels high and holds the connector image panel spanning both columns. Each sensor grid
        /// starts with RowCount 1 and six 299-pixel row styles, which dataToView replaces on its
        /// first call.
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
            // CtrlDevicePropSMCAuxSensor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel15);
            this.Name = "CtrlDevicePropSMMAuxSensor";
            this.Size = new System.Drawing.Size(600, 454);
            this.Load += new System.EventHandler(this.CtrlDevicePropSMCAuxSensor_Load);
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
