/*
 * Shows, read-only, one table row per input description of an SMP project, with its priority,
 * input type, name, range, unit and colour. dataToView rebuilds the six-column grid whenever its
 * row count differs from the number of descriptions plus two, then writes each description's
 * values into its row. The project is then kept so FillProjectView can write the same sensor list
 * as formatted text into a rich text box. The group title is localised on Load.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using SensoWin.DataClasses;
using SensoWin.Utilities;

namespace SensoWin.ViewClasses
{
    public partial class CtrlDevicePropSMPProject : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Last project shown. It is null before the first dataToView call and during a refill;
        /// while it is null, FillProjectView writes only its heading.
        /// </summary>
        private SMPProjectProperties m_projectProperties;
        private const string CRLF = "\r\n";


        public CtrlDevicePropSMPProject()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Replaces the designer placeholder caption with the localised project title.
        /// </summary>
        private void CtrlDevicePropSMPProject_Load(object sender, System.EventArgs e)
        {
            StringLoader loader = StringLoader.getInstance();
            groupBoxPrj.Text = loader.LoadString("KEY_DLG_DEVICE_PROP_PROJECT");
        }

        /// <summary>
        /// projectProperties must not be null. Unlike the aux sensor view, every description gets a
        /// row, whether analogue or not.
        /// </summary>
        public void dataToView(SMPProjectProperties projectProperties)
        {
            Control ctrl;
            StringLoader loader = StringLoader.getInstance();

            m_projectProperties = null;

            // Row count is the rebuild key: n descriptions need n + 2 rows (header, n data rows
            // and a trailing AutoSize row). With an empty description list this is 2, which is the
            // designer's initial RowCount, so the grid stays as designed and no header is built.
            if (tableLayoutPanelProject.RowCount != projectProperties.InputDescriptions.Count + 2) {
                // Tabelle neu aufbauen
                // 1. Controls löschen
                tableLayoutPanelProject.Controls.Clear();
                // 2. Spalten definieren
                tableLayoutPanelProject.ColumnCount = 6;
                // The priority and input columns size to their content, name is 300 px wide, range
                // and unit are 100 px each, and the colour column takes the remaining width.
                tableLayoutPanelProject.ColumnStyles.Clear();
                tableLayoutPanelProject.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
                tableLayoutPanelProject.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
                tableLayoutPanelProject.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 300));
                tableLayoutPanelProject.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100));
                tableLayoutPanelProject.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100));
                tableLayoutPanelProject.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
                // 3. Zeilen definieren
                tableLayoutPanelProject.RowCount = 0;
                // RowCount is set to 0 and the styles are cleared before the new count is applied,
                // so no old row layout survives the rebuild.
                tableLayoutPanelProject.RowStyles.Clear();
                tableLayoutPanelProject.RowCount = projectProperties.InputDescriptions.Count + 2;       // 2 Zeilen zuzüglich Tabellen-Kopf
                tableLayoutPanelProject.RowStyles.Add(new RowStyle(SizeType.Absolute, 20));


                // 4. Kopf
                for (int col = 0; col < tableLayoutPanelProject.ColumnCount; col++) {
                    // 1. Zeile: Kopf
                    ctrl = new Label();
                    // One caption per column, in the same order as the data cells created below.
                    switch (col) {
                        case 0: ctrl.Text = loader.LoadString("KEY_DLG_CHANNEL_PRIORITY"); break;
                        case 1: ctrl.Text = loader.LoadString("KEY_INPUT"); break;
                        case 2: ctrl.Text = loader.LoadString("KEY_NAME"); break;
                        case 3: ctrl.Text = loader.LoadString("KEY_END_VAL"); break;
                        case 4: ctrl.Text = loader.LoadString("KEY_UNIT"); break;
                        case 5: ctrl.Text = loader.LoadString("KEY_COLOR"); break;
                        default: ctrl.Text = ""; break;
                    }
                    ctrl.Dock = DockStyle.Left;
                    ((Label)ctrl).TextAlign = ContentAlignment.MiddleLeft;
                    tableLayoutPanelProject.Controls.Add(ctrl, col, 0);
                } // col

                // 3. Daten aufbauen
                for (int ch = 0; ch < projectProperties.InputDescriptions.Count; ch++) {     // Zeilen für Eingänge
                    // 1. Spalten für Sensoreingang anlegen
                    tableLayoutPanelProject.RowStyles.Add(new RowStyle(SizeType.Absolute, 27));
                    // The priority and input labels start empty; the fill loop below sets their
                    // text.
                    ctrl = new Label();                         // Priorität
                    ((Label)ctrl).AutoSize = true;
                    ctrl.Text = "";
                    ctrl.Dock = DockStyle.Left;
                    ((Label)ctrl).TextAlign = ContentAlignment.MiddleLeft;
                    tableLayoutPanelProject.Controls.Add(ctrl, 0, ch + 1);
                    ctrl = new Label();                         // Kanal
                    ((Label)ctrl).AutoSize = true;
                    ctrl.Text = "";
                    ctrl.Dock = DockStyle.Left;
                    ((Label)ctrl).TextAlign = ContentAlignment.MiddleLeft;
                    tableLayoutPanelProject.Controls.Add(ctrl, 1, ch + 1);
                    ctrl = new TextBox();                       // Name
                    ctrl.Dock = DockStyle.Fill;
                    ((TextBox)ctrl).MaxLength = Measurement.maxNameLength;
                    tableLayoutPanelProject.Controls.Add(ctrl, 2, ch + 1);
                    ((TextBox)ctrl).ReadOnly = true;
                    // A single column shows both bounds together, written by the fill loop as
                    // "lower - upper".
                    ctrl = new TextBox();                       // Endwert-Bereich
                    ctrl.Tag = typeof(double);                  // Eingabetyp ist 'Double'
                    ctrl.Dock = DockStyle.Fill;
                    tableLayoutPanelProject.Controls.Add(ctrl, 3, ch + 1);
                    ((TextBox)ctrl).ReadOnly = true;
                    ctrl = new TextBox();                       // Einheit
                    ctrl.Dock = DockStyle.Fill;
                    ((TextBox)ctrl).MaxLength = Channel.maxUnitLength;
                    tableLayoutPanelProject.Controls.Add(ctrl, 4, ch + 1);
                    ((TextBox)ctrl).ReadOnly = true;
                    // Color
                    ctrl = new Panel();
                    // A fixed 20×20 swatch, anchored left instead of docked, so it keeps its size
                    // within the 27-pixel row.
                    ctrl.Anchor = AnchorStyles.Left;
                    ctrl.Size = new Size(20, 20);
                    // Alternating green and red is only the initial colour; the fill loop below
                    // replaces it with the description's own colour.
                    ctrl.BackColor = (ch % 2 == 0) ? Color.Green : Color.Red;
                    tableLayoutPanelProject.Controls.Add(ctrl, 5, ch + 1);
                } // ch - Zeilen für Eingänge

                tableLayoutPanelProject.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            }

            // Row ch + 1 belongs to description ch because row 0 is the header, so for 2
            // descriptions rows 1 and 2 are written.
            for (int ch = 0; ch < projectProperties.InputDescriptions.Count; ch++) {
                tableLayoutPanelProject.GetControlFromPosition(0, ch + 1).Text = projectProperties.InputDescriptions[ch].Priority.ToString();  // Priorität
                tableLayoutPanelProject.GetControlFromPosition(1, ch + 1).Text = projectProperties.InputDescriptions[ch].inputType;            // Inputtyp
                tableLayoutPanelProject.GetControlFromPosition(2, ch + 1).Text = projectProperties.InputDescriptions[ch].Name;                 // Name
                tableLayoutPanelProject.GetControlFromPosition(3, ch + 1).Text = ValFormat.StdFormat(projectProperties.InputDescriptions[ch].LowerRange) + " - " +
                                                                                 ValFormat.StdFormat(projectProperties.InputDescriptions[ch].UpperRange);   // Bereich
                tableLayoutPanelProject.GetControlFromPosition(4, ch + 1).Text = projectProperties.InputDescriptions[ch].Unit;                 // Einheit
                tableLayoutPanelProject.GetControlFromPosition(5, ch + 1).BackColor = projectProperties.InputDescriptions[ch].color;           // Farbe
            }

            // Stored only after all cells are written, so FillProjectView sees a project that is
            // fully shown.
            m_projectProperties = projectProperties;
        }

        /// <summary>
        /// Returns true without reading back, since all data cells are read-only.
        /// </summary>
        public bool viewToData(SMPProjectProperties projectProperties)
        {
            return true;
        }

        /// <summary>
        /// Writes a localised heading framed by line breaks. Then, for each description, it writes
        /// a bold "type / name: " label followed by "[lower - upper] unit" and a line break in 10
        /// pt Arial. The data come from the project stored by the last dataToView, not from the
        /// table cells.
        /// </summary>
        public void FillProjectView(Khendys.Controls.ExRichTextBox exRichTextBox)
        {
            StringLoader loader = StringLoader.getInstance();
            System.Drawing.Font heading0Font = new System.Drawing.Font("Arial", 14, FontStyle.Bold);
            System.Drawing.Font heading1Font = new System.Drawing.Font("Arial", 12);
            System.Drawing.Font heading2Font = new System.Drawing.Font("Arial", 10, FontStyle.Bold);
            System.Drawing.Font contentFont = new System.Drawing.Font("Arial", 10);

            exRichTextBox.InsertTextAsRtf(CRLF + loader.LoadString("KEY_SENSORS") + CRLF, heading1Font);
            if (m_projectProperties != null) {
                for (int ch = 0; ch < m_projectProperties.InputDescriptions.Count; ch++) {
                    exRichTextBox.InsertTextAsRtf(m_projectProperties.InputDescriptions[ch].inputType + " / " + m_projectProperties.InputDescriptions[ch].Name + ": ", heading2Font);
                    exRichTextBox.InsertTextAsRtf("[" + ValFormat.StdFormat(m_projectProperties.InputDescriptions[ch].LowerRange) + " - " +
                                                  ValFormat.StdFormat(m_projectProperties.InputDescriptions[ch].UpperRange) + "] " +
                                                  m_projectProperties.InputDescriptions[ch].Unit + CRLF, contentFont);
                } // ch
            }
        }
    }
}
