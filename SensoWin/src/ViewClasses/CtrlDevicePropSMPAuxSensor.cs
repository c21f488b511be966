/*
 * Shows, read-only, the range and unit settings of each analogue input of an SMP project in two
 * side-by-side tables. The input table lists input type, lower and upper range and unit. The
 * output table lists the same type with lower and upper signal range and a signal-unit choice.
 * dataToView first rebuilds both grids when their row count no longer matches the analogue input
 * count, then writes the values of each analogue input description into its row. The project last
 * passed in is kept for FillProjectView and the change handler, and the group titles are localised
 * on Load.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using SensoWin.DataClasses;
using SensoWin.Utilities;

namespace SensoWin.ViewClasses
{
    public partial class CtrlDevicePropSMPAuxSensor : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Project last shown by dataToView; it is null before the first call and while dataToView
        /// is filling the tables.
        /// </summary>
        private SMPProjectProperties m_projectProperties;
        /// <summary>
        /// Line break placed around the RTF heading in FillProjectView.
        /// </summary>
        private const string CRLF = "\r\n";


        public CtrlDevicePropSMPAuxSensor()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Group box captions come from the string table at Load, replacing the designer's
        /// placeholder text.
        /// </summary>
        private void CtrlDevicePropSMPAuxSensor_Load(object sender, System.EventArgs e)
        {
            StringLoader loader = StringLoader.getInstance();
            groupBoxInput.Text = loader.LoadString("KEY_SENSOR_INPUT");
            groupBoxOutput.Text = loader.LoadString("KEY_SENSOR_OUTPUT");
        }

        /// <summary>
        /// Builds the grids only when their size must change; otherwise it reuses the existing
        /// cells, so repeated calls with the same number of analogue inputs just overwrite texts.
        /// projectProperties must not be null, since it is dereferenced before any check.
        /// </summary>
        public void dataToView(SMPProjectProperties projectProperties)
        {
            Control ctrl;
            StringLoader loader = StringLoader.getInstance();

            // Cleared first and set again only after every cell is written, so anything reading
            // the field during the refill sees null rather than a half-shown project.
            m_projectProperties = null;

            // Both tables are checked, and a mismatch in either one rebuilds both, so they end up
            // with the same row count.
            if (tableLayoutPanelInputSensor.RowCount != projectProperties.GetAnalogeInputCount() + 2 ||
                tableLayoutPanelOutputSensor.RowCount != projectProperties.GetAnalogeInputCount() + 2) {
                // Tabelle neu aufbauen
                // 1. Controls löschen
                tableLayoutPanelInputSensor.Controls.Clear();
                tableLayoutPanelOutputSensor.Controls.Clear();
                // 2. Zeilen aufbauen
                tableLayoutPanelInputSensor.RowStyles.Clear();
                // Row 0 is the header, rows 1 to n hold the analogue inputs, and the last row
                // takes the leftover space. For 3 analogue inputs, RowCount becomes 5, and the
                // input side gets one 20-pixel header style, three 27-pixel row styles and one
                // AutoSize style.
                tableLayoutPanelInputSensor.RowCount = projectProperties.GetAnalogeInputCount() + 2;     // 2 Zeilen zuzüglich Tabellen-Kopf
                tableLayoutPanelOutputSensor.RowStyles.Clear();
                tableLayoutPanelOutputSensor.RowCount = tableLayoutPanelInputSensor.RowCount;
                // 3. Zeilen definieren
                tableLayoutPanelInputSensor.RowStyles.Add(new RowStyle(SizeType.Absolute, 20));
                tableLayoutPanelOutputSensor.RowStyles.Add(new RowStyle(SizeType.Absolute, 20));

                // 4. Kopf
                for (int i = 0; i < 2; i++) {
                    // Pass i = 0 fills the input header and i = 1 the output header. Both get
                    // identical captions, with column 0 left blank above the type labels.
                    for (int col = 0; col < tableLayoutPanelInputSensor.ColumnCount; col++) {
                        // 1. Zeile: Kopf
                        ctrl = new Label();
                        ((Label)ctrl).AutoSize = true;
                        switch (col) {
                            case 1: ctrl.Text = loader.LoadString("KEY_FROM"); break;
                            case 2: ctrl.Text = loader.LoadString("KEY_TO"); break;
                            case 3: ctrl.Text = loader.LoadString("KEY_UNIT"); break;
                            default: ctrl.Text = ""; break;
                        }
                        ctrl.Dock = DockStyle.Left;
                        ((Label)ctrl).TextAlign = ContentAlignment.MiddleLeft;
                        if (i == 0) {
                            tableLayoutPanelInputSensor.Controls.Add(ctrl, col, 0);
                        } else {
                            tableLayoutPanelOutputSensor.Controls.Add(ctrl, col, 0);
                        }
                    } // col
                }

                //  3. Daten
                for (int ch = 0; ch < projectProperties.GetAnalogeInputCount(); ch++) {    // Zeilen
                    // 1. Spalten für Sensoreingang anlegen
                    tableLayoutPanelInputSensor.RowStyles.Add(new RowStyle(SizeType.Absolute, 27));
                    // Eingansstyp
                    ctrl = new Label();
                    ((Label)ctrl).AutoSize = true;
                    ctrl.Dock = DockStyle.Left;
                    ((Label)ctrl).TextAlign = ContentAlignment.MiddleLeft;
                    // Data rows start at 1 because row 0 holds the header, so channel index ch
                    // lands in row ch + 1.
                    tableLayoutPanelInputSensor.Controls.Add(ctrl, 0, ch + 1);

                    // Anfangswert-Bereich
                    ctrl = new TextBox();
                    ctrl.Tag = typeof(double);                  // Eingabetyp ist 'Double'
                    ctrl.Dock = DockStyle.Fill;
                    ((TextBox)ctrl).ReadOnly = true;
                    tableLayoutPanelInputSensor.Controls.Add(ctrl, 1, ch + 1);
                    // Endwert-Bereich
                    ctrl = new TextBox();
                    ctrl.Tag = typeof(double);                  // Eingabetyp ist 'Double'
                    ctrl.Dock = DockStyle.Fill;
                    ((TextBox)ctrl).ReadOnly = true;
                    tableLayoutPanelInputSensor.Controls.Add(ctrl, 2, ch + 1);
                    // Einheit
                    ctrl = new TextBox();
                    // The unit box is limited to the same length as a channel unit.
                    ctrl.Dock = DockStyle.Left;
                    ((TextBox)ctrl).ReadOnly = true;
                    ((TextBox)ctrl).MaxLength = Channel.maxUnitLength;
                    tableLayoutPanelInputSensor.Controls.Add(ctrl, 3, ch + 1);

                    // 2. Spalten für Sensorausgang anlegen
                    // Eingansstyp
                    ctrl = new Label();
                    ((Label)ctrl).AutoSize = true;
                    ctrl.Dock = DockStyle.Left;
                    ((Label)ctrl).TextAlign = ContentAlignment.MiddleLeft;
                    tableLayoutPanelOutputSensor.Controls.Add(ctrl, 0, ch + 1);

                    // Anfangswert-Bereich
                    ctrl = new TextBox();
                    ctrl.Tag = typeof(double);                  // Eingabetyp ist 'Double'
                    ctrl.Dock = DockStyle.Fill;
                    ((TextBox)ctrl).ReadOnly = true;
                    tableLayoutPanelOutputSensor.Controls.Add(ctrl, 1, ch + 1);
                    // Endwert-Bereich
                    ctrl = new TextBox();
                    ctrl.Tag = typeof(double);                  // Eingabetyp ist 'Double'
                    ctrl.Dock = DockStyle.Fill;
                    ((TextBox)ctrl).ReadOnly = true;
                    tableLayoutPanelOutputSensor.Controls.Add(ctrl, 2, ch + 1);
                    // Einheit
                    ctrl = new ComboBox();
                    // The signal unit is a disabled combo box whose item order matters. Index 0 is
                    // the voltage string and index 1 the current string, matching the
                    // SelectedIndex that the fill loop sets from (int)SignalUnit; any other value
                    // is out of range for the two items.
                    ctrl.Dock = DockStyle.Left;
                    ((ComboBox)ctrl).Enabled = false;
                    ((ComboBox)ctrl).Items.Add(loader.LoadString("KEY_UNIT_VOLTAGE_V"));
                    ((ComboBox)ctrl).Items.Add(loader.LoadString("KEY_UNIT_CURRENT_MA"));
                    tableLayoutPanelOutputSensor.Controls.Add(ctrl, 3, ch + 1);
                } // ch - Zeilen für Eingänge

                // The trailing AutoSize row absorbs the space below the last data row.
                tableLayoutPanelInputSensor.RowStyles.Add(new RowStyle(SizeType.AutoSize));
                tableLayoutPanelOutputSensor.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            }

            // Counts analogue inputs only, so non-analogue descriptions are skipped and the k-th
            // analogue input goes to row k. For descriptions [analogue, digital, analogue], the
            // two analogue ones fill rows 1 and 2. The number of analogue descriptions must not
            // exceed GetAnalogeInputCount(); otherwise GetControlFromPosition returns null for the
            // missing row.
            int iAnalog = 0;
            for (int ch = 0; ch < projectProperties.InputDescriptions.Count; ch++) {
                if (projectProperties.InputDescriptions[ch].IsAnalogue) {
                    ++iAnalog;
                    tableLayoutPanelInputSensor.GetControlFromPosition(0, iAnalog).Text = projectProperties.InputDescriptions[ch].inputType;     // Inputtyp
                    // Ranges go through ValFormat.StdFormat, so all four bounds share one number
                    // format.
                    tableLayoutPanelInputSensor.GetControlFromPosition(1, iAnalog).Text = ValFormat.StdFormat(projectProperties.InputDescriptions[ch].LowerRange); 
                    tableLayoutPanelInputSensor.GetControlFromPosition(2, iAnalog).Text = ValFormat.StdFormat(projectProperties.InputDescriptions[ch].UpperRange);
                    tableLayoutPanelInputSensor.GetControlFromPosition(3, iAnalog).Text = projectProperties.InputDescriptions[ch].Unit;          // Einheit

                    tableLayoutPanelOutputSensor.GetControlFromPosition(0, iAnalog).Text = projectProperties.InputDescriptions[ch].inputType;   // Inputtyp
                    tableLayoutPanelOutputSensor.GetControlFromPosition(1, iAnalog).Text = ValFormat.StdFormat(projectProperties.InputDescriptions[ch].LowerSignalRange);   // Anfangswert-Bereich
                    tableLayoutPanelOutputSensor.GetControlFromPosition(2, iAnalog).Text = ValFormat.StdFormat(projectProperties.InputDescriptions[ch].UpperSignalRange);   // Endtwert-Bereich
                    ((ComboBox)tableLayoutPanelOutputSensor.GetControlFromPosition(3, iAnalog)).SelectedIndex = (int)projectProperties.InputDescriptions[ch].SignalUnit;   // Einheit
                } // if Analogeingang
            }

            // Stored only now, after the tables show this project.
            m_projectProperties = projectProperties;
        }

        /// <summary>
        /// Returns true without reading the controls, which are all read-only or disabled.
        /// </summary>
        public bool viewToData(SMPProjectProperties projectProperties)
        {
            return true;
        }

        /// <summary>
        /// Forwards a text change to viewToData with the stored project, which is null until
        /// dataToView has finished once.
        /// </summary>
        private void textBoxTextChanged(object sender, System.EventArgs e)
        {
            viewToData(m_projectProperties);
        }

        private void textbox_Validating(object sender, CancelEventArgs e)
        {
        }

        /// <summary>
        /// Appends a section to the given rich text box. It writes a localised heading framed by
        /// line breaks in 12 pt Arial, then a bold 10 pt label made by formatting the localised
        /// KEY_IN_X string with the number 1.
        /// </summary>
        public void FillProjectView(Khendys.Controls.ExRichTextBox exRichTextBox)
        {
            StringLoader loader = StringLoader.getInstance();
            System.Drawing.Font heading0Font = new System.Drawing.Font("Arial", 14, FontStyle.Bold);
            System.Drawing.Font heading1Font = new System.Drawing.Font("Arial", 12);
            System.Drawing.Font heading2Font = new System.Drawing.Font("Arial", 10, FontStyle.Bold);
            System.Drawing.Font contentFont = new System.Drawing.Font("Arial", 10);

            exRichTextBox.InsertTextAsRtf(CRLF + loader.LoadString("KEY_SENSOR_INPUT") + CRLF, heading1Font);
            exRichTextBox.InsertTextAsRtf(string.Format(loader.LoadString("KEY_IN_X"), 1) + ": ", heading2Font);
        }
    }
}
