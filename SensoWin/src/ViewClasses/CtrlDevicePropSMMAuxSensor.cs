/*
 * Builds and drives a property page for two auxiliary sensor channels: an input table with from,
 * to and unit per channel, and an output table with from and to signal values and a fixed voltage
 * unit. Load builds both tables in code and replaces what the designer put there. The public
 * methods then address cells by (column, row) position, so they rely on Load having run.
 * dataToView fills the cells and binds an SMProjectProperties in m_projectProperties. Each later
 * text change calls viewToData, which parses every box back into that object and colours invalid
 * boxes red. FillProjectView prints the bound input ranges into a rich text box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SensoWin.DataClasses;
using SensoWin.Utilities;
using Khendys.Controls;

namespace SensoWin.ViewClasses
{
    public partial class CtrlDevicePropSMMAuxSensor : UserControl
    {
        /// <summary>
        /// Line break used between entries written by FillProjectView.
        /// </summary>
        const string CRLF = "\r\n";

        /// <summary>
        /// The object that edits are written to. It is null until dataToView finishes, and null
        /// again while dataToView is filling the cells.
        /// </summary>
        private SMProjectProperties m_projectProperties = null;

        /// <summary>
        /// Only the designer layout is created here. The cells read by dataToView and viewToData
        /// are added later, in the Load handler.
        /// </summary>
        public CtrlDevicePropSMMAuxSensor()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Rebuilds both tables each time Load fires. Row 0 is the header, rows 1 and 2 hold
        /// channels one and two, and row 3 is an empty auto-size row.
        /// </summary>
        private void CtrlDevicePropSMMAuxSensor_Load(object sender, EventArgs e)
        {
            StringLoader sl = StringLoader.getInstance();
            this.groupBoxInput.Text = sl.LoadString("KEY_SENSOR_INPUT");
            this.groupBoxOutput.Text = sl.LoadString("KEY_SENSOR_OUTPUT");


            // Removes the designer's placeholder contents and its six 299-pixel row styles, so the
            // tables hold only what is added below.
            tableLayoutPanelInputSensor.Controls.Clear();
            tableLayoutPanelOutputSensor.Controls.Clear();

            tableLayoutPanelInputSensor.RowStyles.Clear();
            // Four rows: one header, two channel rows and one trailing row. The output table is
            // given the same count so that both tables line up.
            tableLayoutPanelInputSensor.RowCount = 4;
            tableLayoutPanelOutputSensor.RowStyles.Clear();
            tableLayoutPanelOutputSensor.RowCount = tableLayoutPanelInputSensor.RowCount;

            // Fixed 20-pixel height for the header row of each table.
            tableLayoutPanelInputSensor.RowStyles.Add(new RowStyle(SizeType.Absolute, 20));
            tableLayoutPanelOutputSensor.RowStyles.Add(new RowStyle(SizeType.Absolute, 20));

            // One variable is reused for every control created below. Each control is added to a
            // table before c is reassigned.
            Control c;

            // Titelzeile aufbauen
            for (int rowNo = 0; rowNo < 2; rowNo++)
            {
                // ColumnCount is 4 from the designer, so col runs 0..3. Column 0 gets an empty
                // label, and columns 1 to 3 get the from, to and unit captions.
                for (int col = 0; col < tableLayoutPanelInputSensor.ColumnCount; col++)
                {
                    c = new Label();
                    (c as Label).AutoSize = true;

                    switch (col)
                    {
                        case 1:
                            c.Text = sl.LoadString("KEY_FROM");
                            break;
                        case 2:
                            c.Text = sl.LoadString("KEY_TO");
                            break;
                        case 3:
                            c.Text = sl.LoadString("KEY_UNIT");
                            break;
                        default:
                            c.Text = "";
                            break;
                    }

                    c.Dock = DockStyle.Left;
                    (c as Label).TextAlign = ContentAlignment.MiddleLeft;
                    // Here rowNo selects the table, not a row. Pass 0 fills the input table's
                    // header and pass 1 fills the output table's header, both in row 0.
                    if (rowNo == 0)
                    {
                        tableLayoutPanelInputSensor.Controls.Add(c, col, 0);
                    }
                    else
                    {
                        tableLayoutPanelOutputSensor.Controls.Add(c, col, 0);
                    }
                }
            }

            // Here rowNo is the channel index 0 or 1. Its controls go into table row rowNo + 1,
            // and the label shows rowNo + 1, so channel 0 is labelled with KEY_IN_X formatted with
            // 1.
            for (int rowNo = 0; rowNo < 2; rowNo++)
            {
                {
                    // Gives each input channel row a fixed 27-pixel height.
                    tableLayoutPanelInputSensor.RowStyles.Add(new RowStyle(SizeType.Absolute, 27));
                    c = new Label();
                    (c as Label).AutoSize = true;
                    c.Text = String.Format(sl.LoadString("KEY_IN_X"), rowNo + 1);
                    c.Dock = DockStyle.Left;
                    (c as Label).TextAlign = ContentAlignment.MiddleLeft;
                    tableLayoutPanelInputSensor.Controls.Add(c, 0, rowNo + 1);

                    c = new TextBox();
                    // Only the from and to boxes get this Tag. The unit box in column 3 is left
                    // without one.
                    c.Tag = typeof(double);
                    c.Dock = DockStyle.Fill;
                    tableLayoutPanelInputSensor.Controls.Add(c, 1, rowNo + 1);
                    // The handler is attached after the box is created, so creating the box does
                    // not trigger viewToData.
                    c.TextChanged += new EventHandler(textBoxTextChanged);

                    c = new TextBox();
                    c.Tag = typeof(double);
                    c.Dock = DockStyle.Fill;
                    tableLayoutPanelInputSensor.Controls.Add(c, 2, rowNo + 1);
                    c.TextChanged += new EventHandler(textBoxTextChanged);

                    c = new TextBox();
                    c.Dock = DockStyle.Left;
                    (c as TextBox).MaxLength = 5;
                    c.TextChanged += new EventHandler(textBoxTextChanged);
                    tableLayoutPanelInputSensor.Controls.Add(c, 3, rowNo + 1);
                }
                {
                    c = new Label();
                    (c as Label).AutoSize = true;
                    // The output rows reuse the same KEY_IN_X label key as the input rows.
                    c.Text = String.Format(sl.LoadString("KEY_IN_X"), rowNo + 1);
                    c.Dock = DockStyle.Left;
                    (c as Label).TextAlign = ContentAlignment.MiddleLeft;
                    tableLayoutPanelOutputSensor.Controls.Add(c, 0, rowNo + 1);

                    c = new TextBox();
                    c.Tag = typeof(double);
                    c.Dock = DockStyle.Fill;
                    tableLayoutPanelOutputSensor.Controls.Add(c, 1, rowNo + 1);
                    c.TextChanged += new EventHandler(textBoxTextChanged);

                    c = new TextBox();
                    c.Tag = typeof(double);
                    c.Dock = DockStyle.Fill;
                    tableLayoutPanelOutputSensor.Controls.Add(c, 2, rowNo + 1);
                    c.TextChanged += new EventHandler(textBoxTextChanged);

                    // A disabled combo with one preselected item shows the output unit as fixed.
                    // viewToData never reads it, and it has no change handler.
                    c = new ComboBox();
                    c.Dock = DockStyle.Left;
                    (c as ComboBox).Enabled = false;
                    (c as ComboBox).Items.Add(sl.LoadString("KEY_UNIT_VOLTAGE_V"));
                    (c as ComboBox).SelectedIndex = 0;
                    tableLayoutPanelOutputSensor.Controls.Add(c, 3, rowNo + 1);
                }
            }

            // Style for the fourth row, which takes up the remaining height below the channel
            // rows.
            tableLayoutPanelInputSensor.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            tableLayoutPanelOutputSensor.RowStyles.Add(new RowStyle(SizeType.AutoSize));



        }

        #region --- interface public functions


        /// <summary>
        /// Shows the input ranges and units and the output signal ranges for both channels. A
        /// channel's from and to boxes turn red when CheckAuxValue or CheckAuxSignal with its index
        /// (0 or 1) fails. Stored signal integers are shown divided by 1000, so 2500 is displayed
        /// as ValFormat.StdFormat(2.5). The output unit combo is left as it is.
        /// </summary>
        public void dataToView(SMProjectProperties projectProperties)
        {
            // Unbinding first matters because each Text assignment below fires TextChanged. With
            // the field null, the handler's viewToData call returns at once instead of writing
            // half-filled cells into the previous object.
            m_projectProperties = null;
            (tableLayoutPanelInputSensor.GetControlFromPosition(1, 1) as TextBox).Text = ValFormat.StdFormat(projectProperties.aux1ValFrom);
            (tableLayoutPanelInputSensor.GetControlFromPosition(1, 1) as TextBox).BackColor = projectProperties.CheckAuxValue(0) ? System.Drawing.SystemColors.Window : System.Drawing.Color.Red;
            (tableLayoutPanelInputSensor.GetControlFromPosition(2, 1) as TextBox).Text = ValFormat.StdFormat(projectProperties.aux1ValTo);
            (tableLayoutPanelInputSensor.GetControlFromPosition(2, 1) as TextBox).BackColor = projectProperties.CheckAuxValue(0) ? System.Drawing.SystemColors.Window : System.Drawing.Color.Red;
            (tableLayoutPanelInputSensor.GetControlFromPosition(3, 1) as TextBox).Text = projectProperties.aux1ValUnit;

            (tableLayoutPanelInputSensor.GetControlFromPosition(1, 2) as TextBox).Text = ValFormat.StdFormat(projectProperties.aux2ValFrom);
            (tableLayoutPanelInputSensor.GetControlFromPosition(1, 2) as TextBox).BackColor = projectProperties.CheckAuxValue(1) ? System.Drawing.SystemColors.Window : System.Drawing.Color.Red;
            (tableLayoutPanelInputSensor.GetControlFromPosition(2, 2) as TextBox).Text = ValFormat.StdFormat(projectProperties.aux2ValTo);
            (tableLayoutPanelInputSensor.GetControlFromPosition(2, 2) as TextBox).BackColor = projectProperties.CheckAuxValue(1) ? System.Drawing.SystemColors.Window : System.Drawing.Color.Red;
            (tableLayoutPanelInputSensor.GetControlFromPosition(3, 2) as TextBox).Text = projectProperties.aux2ValUnit;

            (tableLayoutPanelOutputSensor.GetControlFromPosition(1, 1) as TextBox).Text = ValFormat.StdFormat((double)projectProperties.aux1SignalFrom / 1000);
            (tableLayoutPanelOutputSensor.GetControlFromPosition(1, 1) as TextBox).BackColor = projectProperties.CheckAuxSignal(0) ? System.Drawing.SystemColors.Window : System.Drawing.Color.Red;
            (tableLayoutPanelOutputSensor.GetControlFromPosition(2, 1) as TextBox).Text = ValFormat.StdFormat((double)projectProperties.aux1SignalTo / 1000);
            (tableLayoutPanelOutputSensor.GetControlFromPosition(2, 1) as TextBox).BackColor = projectProperties.CheckAuxSignal(0) ? System.Drawing.SystemColors.Window : System.Drawing.Color.Red;

            (tableLayoutPanelOutputSensor.GetControlFromPosition(1, 2) as TextBox).Text = ValFormat.StdFormat((double)projectProperties.aux2SignalFrom / 1000);
            (tableLayoutPanelOutputSensor.GetControlFromPosition(1, 2) as TextBox).BackColor = projectProperties.CheckAuxSignal(1) ? System.Drawing.SystemColors.Window : System.Drawing.Color.Red;
            (tableLayoutPanelOutputSensor.GetControlFromPosition(2, 2) as TextBox).Text = ValFormat.StdFormat((double)projectProperties.aux2SignalTo / 1000);
            (tableLayoutPanelOutputSensor.GetControlFromPosition(2, 2) as TextBox).BackColor = projectProperties.CheckAuxSignal(1) ? System.Drawing.SystemColors.Window : System.Drawing.Color.Red;
            // Binding only after every cell is filled means that from now on, edits are written
            // into this object.
            m_projectProperties = projectProperties;
        }

        /// <summary>
        /// Parses every cell back into projectProperties. It returns true only if all four pairs
        /// parse and both range checks pass for both channels. It does not stop at the first error,
        /// so every bad box ends up coloured red.
        /// </summary>
        public bool viewToData(SMProjectProperties projectProperties)
        {
            bool ok = true;

            // Returning early on null keeps the TextChanged handler harmless before binding and
            // during dataToView.
            if (projectProperties == null) return false;

            Control textBox;
            Control textBox2;

            textBox = tableLayoutPanelInputSensor.GetControlFromPosition(1, 1);
            textBox2 = tableLayoutPanelInputSensor.GetControlFromPosition(2, 1);
            try
            {
                // Float style accepts a sign, the decimal separator and an exponent, but no
                // thousands separators. The current culture decides which separator counts. On
                // failure the property keeps its previous value.
                projectProperties.aux1ValFrom = float.Parse(textBox.Text, System.Globalization.NumberStyles.Float, 
                                                                                         System.Globalization.NumberFormatInfo.CurrentInfo);
                textBox.BackColor = System.Drawing.SystemColors.Window;
            }
            catch (Exception)
            {
                ok = false;
                textBox.BackColor = System.Drawing.Color.Red;
            }
            try
            {
                projectProperties.aux1ValTo = float.Parse(textBox2.Text, System.Globalization.NumberStyles.Float, 
                                                                                      System.Globalization.NumberFormatInfo.CurrentInfo);
                textBox2.BackColor = System.Drawing.SystemColors.Window;
            }
            catch (Exception)
            {
                ok = false;
                textBox2.BackColor = System.Drawing.Color.Red;
            }
            // Runs after both parses and may override the window colour just set. If a parse
            // failed, the range check uses the old value left in that property.
            if (!projectProperties.CheckAuxValue(0))
            {
                textBox.BackColor = System.Drawing.Color.Red;
                textBox2.BackColor = System.Drawing.Color.Red;
                ok = false;
            }
            // The unit is stored as typed. An empty text is accepted.
            projectProperties.aux1ValUnit = (tableLayoutPanelInputSensor.GetControlFromPosition(3, 1) as TextBox).Text;

            textBox = tableLayoutPanelInputSensor.GetControlFromPosition(1, 2);
            textBox2 = tableLayoutPanelInputSensor.GetControlFromPosition(2, 2);
            try
            {
                projectProperties.aux2ValFrom = float.Parse(textBox.Text, System.Globalization.NumberStyles.Float, 
                                                                                          System.Globalization.NumberFormatInfo.CurrentInfo);
                textBox.BackColor = System.Drawing.SystemColors.Window;
            }
            catch (Exception)
            {
                ok = false;
                textBox.BackColor = System.Drawing.Color.Red;
            }
            try
            {
                projectProperties.aux2ValTo = float.Parse(textBox2.Text, System.Globalization.NumberStyles.Float, 
                                                                                        System.Globalization.NumberFormatInfo.CurrentInfo);
                textBox2.BackColor = System.Drawing.SystemColors.Window;
            }
            catch (Exception)
            {
                ok = false;
                textBox2.BackColor = System.Drawing.Color.Red;
            }
            if (!projectProperties.CheckAuxValue(1))
            {
                textBox.BackColor = System.Drawing.Color.Red;
                textBox2.BackColor = System.Drawing.Color.Red;
                ok = false;
            }
            projectProperties.aux2ValUnit = (tableLayoutPanelInputSensor.GetControlFromPosition(3, 2) as TextBox).Text;

            textBox = tableLayoutPanelOutputSensor.GetControlFromPosition(1, 1);
            textBox2 = tableLayoutPanelOutputSensor.GetControlFromPosition(2, 1);
            try
            {
                // The display is in whole units and storage is in thousandths, so "2.5" becomes
                // 2500. Math.Round's default sends exact midpoints to the nearest even integer.
                // Digits past the third decimal are lost, so "0.0004" is stored as 0.
                projectProperties.aux1SignalFrom = (int)Math.Round(double.Parse(textBox.Text, System.Globalization.NumberStyles.Float, 
                                                                                          System.Globalization.NumberFormatInfo.CurrentInfo) * 1000);
                textBox.BackColor = System.Drawing.SystemColors.Window;
            }
            catch (Exception)
            {
                ok = false;
                textBox.BackColor = System.Drawing.Color.Red;
            }
            try
            {
                projectProperties.aux1SignalTo = (int)Math.Round(double.Parse(textBox2.Text, System.Globalization.NumberStyles.Float, 
                                                                                        System.Globalization.NumberFormatInfo.CurrentInfo) * 1000);
                textBox2.BackColor = System.Drawing.SystemColors.Window;
            }
            catch (Exception)
            {
                ok = false;
                textBox2.BackColor = System.Drawing.Color.Red;
            }
            // The signal range of channel one is checked only after both of its bounds have been
            // parsed or rejected.
            if (!projectProperties.CheckAuxSignal(0))
            {
                textBox.BackColor = System.Drawing.Color.Red;
                textBox2.BackColor = System.Drawing.Color.Red;
                ok = false;
            }

            // Channel two of the output table, in row 2, is handled the same way as channel one.
            textBox = tableLayoutPanelOutputSensor.GetControlFromPosition(1, 2);
            textBox2 = tableLayoutPanelOutputSensor.GetControlFromPosition(2, 2);
            try
            {
                projectProperties.aux2SignalFrom = (int)Math.Round(double.Parse(textBox.Text, System.Globalization.NumberStyles.Float, 
                                                                   System.Globalization.NumberFormatInfo.CurrentInfo) * 1000);
                textBox.BackColor = System.Drawing.SystemColors.Window;
            }
            catch (Exception)
            {
                ok = false;
                textBox.BackColor = System.Drawing.Color.Red;
            }
            try
            {
                projectProperties.aux2SignalTo = (int)Math.Round(double.Parse(textBox2.Text, System.Globalization.NumberStyles.Float, 
                                                                    System.Globalization.NumberFormatInfo.CurrentInfo) * 1000);
                textBox2.BackColor = System.Drawing.SystemColors.Window;
            }
            catch (Exception)
            {
                ok = false;
                textBox2.BackColor = System.Drawing.Color.Red;
            }
            // The last range check. It colours both channel-two signal boxes red if the pair
            // fails.
            if (!projectProperties.CheckAuxSignal(1))
            {
                textBox.BackColor = System.Drawing.Color.Red;
                textBox2.BackColor = System.Drawing.Color.Red;
                ok = false;
            }

            // false if any parse or range check above failed. The properties that did parse have
            // already been written.
            return ok;
        }


        #endregion

        #region --- event Texbox + ComboBox

        /// <summary>
        /// Each keystroke in any text box re-runs the full parse of every box into the bound
        /// object. The result is ignored, so the red colouring is the only feedback.
        /// </summary>
        private void textBoxTextChanged(object sender, EventArgs e)
        {
            viewToData(m_projectProperties);
        }

        private void textbox_Validating(object sender, CancelEventArgs e)
        {

        }
        #endregion

        #region --- project view

        /// <summary>
        /// Writes the input section only: a title line, then for each of the two channels a bold
        /// label followed by its range and unit. Output signal values are not printed. It reads
        /// m_projectProperties, which is set only by dataToView, so that must have run first.
        /// </summary>
        public void FillProjectView(ExRichTextBox exRichTextBox)
        {
            StringLoader sl = StringLoader.getInstance();

            Font headerFont = new Font("Arial", 14, FontStyle.Bold);
            // The regular font is used for the section title, the bold 10-point font for the
            // channel labels, and the plain 10-point font for the range text.
            Font titleFont = new Font("Arial", 12); // Normal Font
            Font titleFreqFont = new Font("Arial", 10, FontStyle.Bold);
            Font dataFont = new Font("Arial", 10);

            // The leading line break separates this section from text already in the box.
            exRichTextBox.InsertTextAsRtf(CRLF + sl.LoadString("KEY_SENSOR_INPUT") + CRLF, titleFont);

            exRichTextBox.InsertTextAsRtf(String.Format(sl.LoadString("KEY_IN_X"), 1) + ": ", titleFreqFont);
            // Produces text of the form label, then ": [", the formatted from value, " - ", the
            // formatted to value, "] " and the unit, ending with a line break.
            exRichTextBox.InsertTextAsRtf(sl.LoadString("KEY_DLG_DEVICE_PROP_AUX_SEN") + ": [" + ValFormat.StdFormat(m_projectProperties.aux1ValFrom)
                + " - " + ValFormat.StdFormat(m_projectProperties.aux1ValTo) + "] " + m_projectProperties.aux1ValUnit + CRLF, dataFont);

            // Channel two repeats the same pattern with the aux2 values.
            exRichTextBox.InsertTextAsRtf(String.Format(sl.LoadString("KEY_IN_X"), 2) + ": ", titleFreqFont);
            exRichTextBox.InsertTextAsRtf(sl.LoadString("KEY_DLG_DEVICE_PROP_AUX_SEN") + ": [" + ValFormat.StdFormat(m_projectProperties.aux2ValFrom) + " - "
                + ValFormat.StdFormat(m_projectProperties.aux2ValTo) + "] " + m_projectProperties.aux2ValUnit + CRLF, dataFont);
        }
        #endregion
    }

}
