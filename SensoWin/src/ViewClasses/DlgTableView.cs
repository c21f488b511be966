/*
 * Shows the measurements of a list as a scrollable table and, when editingNewChannel is set, lets
 * the user type in the values of a new channel. The grid holds only three header rows plus as many
 * data rows as fit its height. The separate scroll bar sets TopIndex, and updateData refills the
 * visible rows from that index, so the grid never holds all values at once. All edits go to a
 * clone of the assigned list. Closing with OK makes the clone the list returned by measurementList
 * and, in new-channel mode, appends the new channel only when enough of its values are filled. The
 * list must be assigned before the form loads, because UserLoad builds everything from the clone.
 */
using System;
using System.Collections.Generic;
using SensoWin.DataClasses;
using System.Windows.Forms;
using SensoWin.Utilities;


namespace SensoWin.ViewClasses
{
    public partial class DlgTableView : Form
    {
        // Verwendete Datenstrukturen
        private MeasurementList m_measurementListOrg = null;
        /// <summary>
        /// Clone of the assigned list. All display and edits use it, and it replaces the original
        /// only when the dialog is closed with OK.
        /// </summary>
        private MeasurementList m_measurementListWork = null;

        /// <summary>
        /// Index des ersten im Grid anzuzeigenden Datensatzes
        /// </summary>
        int TopIndex;

        /// <summary>
        /// Anzahl der derzeit im Grid anzuzeigenden Zeilen; 3 Kopfzeilen, der Rest für Daten
        /// </summary>
        int VisibleRowsCount;

        /// <summary>
        /// Anzahl der derzeit im Grid anzuzeigenden Spalten; 1 Kopfspalte, der Rest für Channel
        /// </summary>
        int VisibleColsCount;

        /// <summary>
        /// Anzahl der in einem Channel bzw. einer Messung vorhandenen Daten
        /// </summary>
        int DataCount;

        /// <summary>
        /// Data row r of the grid shows data index TopIndex + r - HeaderCount. For example, row 3
        /// with TopIndex 40 shows index 40.
        /// </summary>
        private const int HeaderCount = 3; // Grids Zeilen Kopf: 1. 2. Zeile: Channelname 3. Zeile: Zeit

        /// <summary>
        /// Der ausgewählte Messung, aus der die Channels zu zeigen sind
        /// </summary>
        private string m_selectedMeasure = null;

        /// <summary>
        /// neuer angelegte Kanal
        /// </summary>
        private Channel m_newChannel = null;

        /// <summary>
        /// Index der Messung, für die der neue Kanal angelegt wurde
        /// </summary>
        private int m_newChannelMeasureIndex = -1;

        /// <summary>
        /// Neuer Kanal wird angelegt
        /// </summary>
        private bool m_editingNewChannel = false;

        //================================================================================
        #region Methoden

        private bool m_readOnly = true;
        /// <summary>
        /// Only builds the controls. The data arrive through the properties and are shown once the
        /// form loads.
        /// </summary>
        public DlgTableView()
        {
            InitializeComponent();
        }

        public MeasurementList measurementList
        {
            get { return m_measurementListOrg; }
            set
            {
                m_measurementListOrg = value;
                // The clone is taken at assignment, so edits in the dialog do not touch the passed
                // list before OK. Assigning null fails here, since Clone is called on the value.
                m_measurementListWork = (MeasurementList)m_measurementListOrg.Clone();
            }
        }

        /// <summary>
        /// dataToView compares this against each measurement's short_name to preselect the combo
        /// entry. With no match, the first measurement is chosen.
        /// </summary>
        public string selectedMeasure
        {
            get { return m_selectedMeasure; }
            set { m_selectedMeasure = value; }
        }

        /// <summary>
        /// Defaults to true, so value cells cannot be edited unless the caller clears this before
        /// the grid is built.
        /// </summary>
        public bool readOnly
        {
            get { return m_readOnly; }
            set { m_readOnly = value; }
        }

        /// <summary>
        /// Switches the dialog into new-channel mode. In this mode it picks the other help topic,
        /// enables interpolation, makes dataToView create m_newChannel, and makes FormClosing check
        /// and append that channel on OK.
        /// </summary>
        public bool editingNewChannel
        {
            get
            {
                return m_editingNewChannel;
            }
            set { m_editingNewChannel = value; }
        }

        /// <summary>
        /// Returns null unless new-channel mode created a channel. After an accepted OK, the same
        /// object is already part of its measurement.
        /// </summary>
        public Channel GetNewChannel()
        {
            return m_newChannel;
        }

        // Dieser Vorgang wird aufgerufen, wenn der Dialog geladen wird.
        // Achtung: dass Load wird erst aufgerufen, nachdem DlgTableView aufgerufen wurde.
        // Deshalb hier keine bestimmte Initialisierung vornehmen!
        private void UserLoad(object sender, EventArgs e)
        {
            // The design-time texts are resource keys such as KEY_OK, and they are replaced here
            // by the loaded strings.
            StringLoader strLoader = StringLoader.getInstance();
            // Lade Deutsche Texte
            this.Text = strLoader.LoadString(this.Text);
            buttonOK.Text = strLoader.LoadString(buttonOK.Text);
            buttonCancel.Text = strLoader.LoadString(buttonCancel.Text);
            buttonHelp.Text = strLoader.LoadString(buttonHelp.Text);
            buttonInterpol.Text = strLoader.LoadString(buttonInterpol.Text);

            labelMeasure.Text = strLoader.LoadString("KEY_MEASURE");
            labelChannel.Text = strLoader.LoadString("KEY_CHANNEL");

            BasicSettings bs = BasicSettings.getInstance();
            helpProvider.HelpNamespace = bs.helpFile;
            helpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
            // The help topic depends on the mode, so editingNewChannel must be set before the form
            // is shown.
            if (!editingNewChannel)
            {
                helpProvider.SetHelpKeyword(this, "ANSICHT_TABELLENDARSTELLUNG.htm");
            }
            else
            {
                helpProvider.SetHelpKeyword(this, "BEARBEITEN_EINFUEGEN_NEUER_KANAL_AUS_TABELLE.htm");
            }
            // The grid's own scroll bar is hidden because the grid only holds the visible rows.
            // Scrolling through all data goes through vScrollBar instead.
            grid.VScrollBar.Visible = false;

            dataToView();
        }

        /// <summary>
        /// Anzuzeigender Datensatz aktualisieren
        /// </summary>
        private void updateHeader()
        {
            // Column count: one time column, one for the new channel, then for each checked
            // channel one column per non-empty act, min or max list, or a single column if all
            // three are empty. For example, a channel with act and max values adds 2, and a
            // channel with none adds 1.
            VisibleColsCount = 1; // Kopfspalte
            if (editingNewChannel && m_newChannel != null)
            {
                VisibleColsCount++; // neuer Kanal
            }
            // Anzahl der zu zeigenden Spalten ermitteln
            // für jeden zu zeigenden Channel 1 Spalte für act, 1 für min, 1 für max
            foreach (Channel ch in m_measurementListWork.measurements[comboBoxMeasure.SelectedIndex].channels)
            {
                string chName = ch.short_name + " " + ch.Name;
                // Channels are matched to list entries by the text short_name + " " + Name, the
                // same text used to fill the checked list.
                if (checkedListBoxChannel.CheckedItems.Contains(chName))
                {
                    int count = VisibleColsCount;
                    if (ch.actValues.Count > 0)
                    {
                        VisibleColsCount++;
                    }
                    if (ch.minValues.Count > 0)
                    {
                        VisibleColsCount++;
                    }
                    if (ch.maxValues.Count > 0)
                    {
                        VisibleColsCount++;
                    }
                    // A checked channel with no data still gets one column, which channelToView
                    // heads as having no data.
                    if (count == VisibleColsCount)
                    {
                        VisibleColsCount++;
                    }
                }
            }
            // Grid nur dann neu dimensionieren, wenn nötig (in Abhängigkeit dessen kann das Grid nicht passen)    
            if (VisibleRowsCount != this.grid.Rows.Count || VisibleColsCount != grid.Columns.Count)
            {
                grid.Redim(VisibleRowsCount, VisibleColsCount);
            }

            int col = 0;

            // Header pass: first = -1 makes channelToView write the name, view-type and unit rows.
            // The first channel is passed for column 0, which becomes the time column, and it is
            // drawn again in the loop if it is checked.
            if (comboBoxMeasure.SelectedIndex >= 0)
            {
                // ersten Channel und die anderen, je nach ausgewählt ist, in jeweilige Spalten eintragen
                channelToView(m_measurementListWork.measurements[comboBoxMeasure.SelectedIndex].channels[0], ref col, -1, 0, m_measurementListWork.measurements[comboBoxMeasure.SelectedIndex]);

                // The new channel always takes column 1, right after the time column, which is why
                // channelToView treats col 1 specially.
                if (editingNewChannel && m_newChannel != null)
                {
                    channelToView(m_newChannel, ref col, -1, 0, m_measurementListWork.measurements[comboBoxMeasure.SelectedIndex]);
                }

                foreach (Channel ch in m_measurementListWork.measurements[comboBoxMeasure.SelectedIndex].channels)
                {
                    string chName = ch.short_name + " " + ch.Name;
                    if (checkedListBoxChannel.CheckedItems.Contains(chName))
                    {
                        channelToView(ch, ref col, -1, 0, m_measurementListWork.measurements[comboBoxMeasure.SelectedIndex]);
                    }
                }
            }
        }

        /// <summary>
        /// Dem Grid wurden andere Bedingungen (Datenfenster) mitgeteilt
        /// => Grid neu füllen
        /// </summary>
        private void updateData()
        {
            // Grid nur dann neu dimensionieren, wenn nötig (in Abhängigkeit dessen kann das Grid nicht passen)    
            if (VisibleRowsCount != this.grid.Rows.Count || VisibleColsCount != grid.Columns.Count)
            {
                grid.Redim(VisibleRowsCount, VisibleColsCount);
            }

            int col = 0;

            // Data pass: fills VisibleRowsCount - 3 rows starting at data index TopIndex. The
            // header rows written by updateHeader are not rewritten here.
            if (comboBoxMeasure.SelectedIndex >= 0)
            {
                // ersten Channel und die anderen, je nach ausgewählt ist, in jeweilige Spalten eintragen
                channelToView(m_measurementListWork.measurements[comboBoxMeasure.SelectedIndex].channels[0],
                    ref col, TopIndex, this.VisibleRowsCount - HeaderCount, m_measurementListWork.measurements[comboBoxMeasure.SelectedIndex]);

                if (editingNewChannel && m_newChannel != null)
                {
                    channelToView(m_newChannel, ref col, TopIndex, this.VisibleRowsCount - HeaderCount, m_measurementListWork.measurements[comboBoxMeasure.SelectedIndex]);
                }

                if (comboBoxMeasure.SelectedIndex >= 0)
                {
                    foreach (Channel ch in m_measurementListWork.measurements[comboBoxMeasure.SelectedIndex].channels)
                    {
                        string chName = ch.short_name + " " + ch.Name;
                        if (checkedListBoxChannel.CheckedItems.Contains(chName))
                        {
                            channelToView(ch, ref col, TopIndex, this.VisibleRowsCount - HeaderCount, m_measurementListWork.measurements[comboBoxMeasure.SelectedIndex]);
                        }
                    }
                }
            }
            grid.Invalidate();
        }


        /// <summary>
        /// die Messungen und Channels in die UserControls überspielen
        /// </summary>
        private void dataToView()
        {
            // zeige nur die Measures
            comboBoxMeasure.Items.Clear();
            // Entries are added in list order, so the combo index equals the measurement index.
            // Every later lookup by SelectedIndex relies on this.
            foreach (Measurement m in m_measurementListWork.measurements)
            {
                comboBoxMeasure.Items.Add(m.short_name + " " + m.name);
                if (m.short_name == selectedMeasure)
                {
                    // If several measurements share the short name, the last one stays selected.
                    comboBoxMeasure.SelectedIndex = comboBoxMeasure.Items.Count - 1;
                }
            }

            // Falls back to the first measurement. With no measurements at all, SelectedIndex
            // stays -1.
            if (comboBoxMeasure.SelectedIndex < 0 && comboBoxMeasure.Items.Count > 0)
            {
                comboBoxMeasure.SelectedIndex = 0;
            }

            // Datensatzanzahl des ausgewählten Measures
            DataCount = (int)(m_measurementListWork.measurements[comboBoxMeasure.SelectedIndex].duration / m_measurementListWork.measurements[comboBoxMeasure.SelectedIndex].interval + 1);

            // The DataCount computed just above counts both ends of the time range and sizes the
            // new channel below. For example, duration 10000 and interval 1000 give 11 values.
            if (!editingNewChannel)
            {
                buttonInterpol.Enabled = false;
            }
            else
            {
                // The channel is created only once, so calling dataToView again, as the
                // interpolation does, keeps its values.
                if (m_newChannel == null)
                {
                    m_newChannel = new Channel();
                    // Remembers which measurement the channel belongs to. FormClosing appends it
                    // there even if the combo later shows another measurement.
                    m_newChannelMeasureIndex = comboBoxMeasure.SelectedIndex;

                    int index;
                    Measurement currMeasurement = m_measurementListWork.measurements[comboBoxMeasure.SelectedIndex];
                    // The number is read from the last channel's short name after its first
                    // character, and the new short name is the measurement's short name plus that
                    // number plus one. For example, with measurement B and last channel B7, the
                    // new channel is B8. If parsing fails, the short name is not set here.
                    if (Int32.TryParse(
                        currMeasurement.channels[currMeasurement.channels.Count - 1].short_name.Substring(1), out index))
                    {
                        m_newChannel.short_name =
                            currMeasurement.short_name + string.Format("{0}", index + 1);
                    }
                    m_newChannel.Name = StringLoader.getInstance().LoadString("KEY_NEW_CHANNEL");
                    m_newChannel.interval = currMeasurement.interval;
                    m_newChannel.viewingOptions.color = currMeasurement.nextColor;
                    m_newChannel.actValues.Capacity = DataCount;
                    m_newChannel.inputType = "TABLE";
                    // Every slot starts at Double.MinValue, which marks a missing value throughout
                    // this dialog. Such cells show as empty, the interpolation fills them, and
                    // FormClosing does not count them as filled.
                    for (int i = 0; i < DataCount; i++)
                    {
                        m_newChannel.actValues.Add(Double.MinValue);
                    }
                }
            }

            // The list is rebuilt with every channel checked, and the call below rebuilds the grid
            // from it.
            checkedListBoxChannel.Items.Clear();

            if (comboBoxMeasure.SelectedIndex >= 0)
            {
                foreach (Channel ch in m_measurementListWork.measurements[comboBoxMeasure.SelectedIndex].channels)
                {
                    checkedListBoxChannel.Items.Add(ch.short_name + " " + ch.Name, true);
                }
            }

            // Grid vorbereiten
            checkedListBoxChannel_SelectedIndexChanged(this, null);
        }

        /// <summary>
        /// bestimmten Channel in das Grid eintragen
        /// </summary>
        /// <param name="ch">der einzutragende Channel</param>
        /// <param name="col">die Spaltennummer, wo auf welche Spalte zu schreiben ist</param>
        /// <param name="first">der der erste einzutragende Wert; wenn < 0 dann Kanalbezeichnung eintragen</param>
        /// <param name="maxCount"></param>
        /// <param name="measurement"></param>
        private void channelToView(Channel ch, ref int col, int first, int maxCount, Measurement measurement)
        {
            // Writes one channel into the grid starting at column col and advances col past the
            // channel's columns. With first < 0 it writes the three header rows; otherwise it
            // writes maxCount data rows from index first, starting below the headers.
            int row = 0;

            // Datenbereich verschieben nach unten = 3 Kopfzeilen
            if (first >= 0)
            {
                row = HeaderCount;
            }

            // Merke Startspalte des aktuellen Channels
            int oldCol = col;

            // Gridzellen gestalten
            ValueEditor ve = new ValueEditor();
            // One editor instance serves all cells written by this call. Editing is allowed only
            // when readOnly is false, and each edit is written back by editor_Validated.
            ve.EnableEdit = !readOnly;
            ve.Control.Validated += this.editor_Validated;
            ve.AllowNull = true;
            bool isPointMeasure = measurement.IsPointMeasure();

            // wenn aktuelle Punktanzahl der Messung überschritten wird in einer der Spalten, dann muss die Punktanzahl
            // reduziert werden, weil sonst beim Zeitpunkt-Messungen nach rechts keine neue Spalten eingetragen wird.
            if (isPointMeasure && maxCount > ch.timestamps.Count)
            {
                maxCount = ch.timestamps.Count;
            }

            // den ersten Channel ist in der ersten Spalte immer die Zeit einzutragen
            if (col == 0)
            {
                // Column 0 is the time column. Here the channel is used only for its point
                // timestamps, never for its values.
                if (row == 0)
                {
                    // Spaltennamen eintragen
                    grid[row++, col] = createColHeader("KEY_CHANNEL");
                    grid[row++, col] = createColHeader("KEY_DATA_VIEW_TYPE");
                    if (isPointMeasure)
                    {
                        grid[row, col] = createColHeader("KEY_CSV_TIME_POINTS");
                    }
                    else
                    {
                        grid[row, col] = createColHeader("KEY_TIME");
                    }
                    row++;
                }
                else
                {
                    for (int index = first; index < first + maxCount; index++)
                    {
                        // Zeitraster bzw. Wert-Anzahl
                        if (isPointMeasure)
                        {
                            if (ch != null)
                            {
                                // der Kanalname muss dargestellt werden, wenn ch != null ist, d.h. wenn ein neuer
                                // Kanal noch nicht existiert, dann aber als Artificial-Channel eingebunden werden
                                if (index < ch.timestamps.Count)
                                {
                                    // Timestamps are divided by 1000 for display, so 2500 shows as
                                    // 2.5.
                                    grid[row, col] = createColHeader(
                                        string.Format("{0}", ch.timestamps[index] / 1000.0));
                                }
                                else
                                {
                                    grid[row, col] = createColHeader(string.Format(""));
                                }
                            }
                            else
                            {
                                // Without a channel, the row number counting from 1 is shown
                                // instead.
                                grid[row, col] = createColHeader(string.Format("{0}", index + 1));
                            }
                        }
                        else
                        {
                            // Time of the row from the measurement interval. For example, index 4
                            // with interval 500 gives 2000.
                            double time = index * measurement.interval;
                            string dateString = "";
                            if (m_measurementListWork.viewingOptions.xAxisProperties.TimeScalAbsolute == true)
                            {
                                // A date prefix is added when the start day and the end day
                                // differ. The end is computed from the duration of the first
                                // measurement in the list.
                                if (measurement.dateTime.DayOfYear != measurement.dateTime.AddMilliseconds(m_measurementListWork.measurements[0].duration).DayOfYear)
                                {
                                    dateString = measurement.dateTime.AddMilliseconds(time).ToShortDateString() + " ";
                                }
                                // The start time of day is added in milliseconds and wrapped at
                                // 86400000, one day. For example, a start at 23:59:59 plus 2000
                                // gives 1000, shown with the next day's date prefix.
                                time = time + measurement.dateTime.TimeOfDay.TotalSeconds * 1000;
                                time = time % 86400000;
                            }
                            grid[row, col] = createColHeader(dateString + ValFormat.StdTimeFormat(time));
                        }
                        row++;
                    }
                }
                col++;
            }
            else
            {
                // The display unit comes from the list's viewing options and may differ from
                // ch.Unit. Values are converted from one to the other when cells are filled.
                string unit = m_measurementListWork.viewingOptions.getViewingUnit(ch);
                if (row == 0)
                {
                    grid[row++, col] = createColHeader(ch.short_name + " " + ch.Name);
                    // 2. Zeile enthält die Act/min/max, die gerade aktuell für den Kanal gezeigt werden

                    // Spaltenpaare bzw. 3er-Gruppen;
                    // neuer Channel hat weder min/max, nur act;
                    // wenn keine ViewType, dann zeige "KEY_NO_DATA_AVAILABLE"
                    if (ch.actValues.Count > 0 ||
                        (col == 1 && m_newChannel != null))
                    {
                        // Column 1 always gets an act column when a new channel exists, even if
                        // its act list is empty.
                        grid[row, col++] = createColHeader("KEY_DATA_VIEW_TYPE_ACT");
                    }
                    if (ch.minValues.Count > 0)
                    {
                        grid[row, col++] = createColHeader("KEY_DATA_VIEW_TYPE_MIN");
                    }
                    if (ch.maxValues.Count > 0)
                    {
                        grid[row, col++] = createColHeader("KEY_DATA_VIEW_TYPE_MAX");
                    }
                    // Same rule as in updateHeader: a channel without data takes one column,
                    // headed as having no data.
                    if (col == oldCol)
                    {

                        grid[row, col++] = createColHeader("KEY_NO_DATA_AVAILABLE");
                    }
                    // The name in row 0 spans all columns of the channel. editor_Validated relies
                    // on this by searching left for the name cell.
                    grid[row - 1, oldCol].ColumnSpan = col - oldCol;
                    // neu angelegter Channel kann editiert werden (zeige Unit als editierbares Objekt)
                    if (editingNewChannel && m_newChannel != null &&
                        oldCol == 1)
                    {
                        // In new-channel mode, the unit row of column 1 is an editable text cell.
                        // editor_Validated_Unit writes its text into m_newChannel.Unit.
                        SourceGrid.Cells.Editors.TextBox textEditor = new SourceGrid.Cells.Editors.TextBox(typeof(string));
                        textEditor.Control.Validated += this.editor_Validated_Unit;
                        grid[++row, oldCol] = new SourceGrid.Cells.Cell(m_newChannel.Unit, typeof(string));
                        grid[row, oldCol].Editor = textEditor;
                    }
                    else
                    {
                        // The pre-increment moves to row 2 for the unit, which is spanned like the
                        // name.
                        grid[++row, oldCol] = createColHeader(unit);
                        grid[row++, oldCol].ColumnSpan = col - oldCol;
                    }
                }
                else
                {
                    // The loop also stops at the grid's last row, so data rows beyond the visible
                    // ones are not written.
                    for (int i = first; i < maxCount + first && row < this.grid.RowsCount; row++, i++)
                    {
                        // col is reset for each row, so every row writes the same columns of this
                        // channel. After the loop, col points past them.
                        col = oldCol;
                        int repeatCount;
                        if (measurement.IsPointMeasure())
                        {
                            repeatCount = 1;
                        }
                        else
                        {
                            // A channel recorded at a coarser interval spreads over several grid
                            // rows. For example, channel interval 2000 with measurement interval
                            // 1000 gives 2, so grid index 6 shows value 3 and index 7 shows an
                            // empty cell. A ratio below 1 is treated as 1.
                            repeatCount = (int)(ch.interval / measurement.interval);
                        }
                        if (repeatCount <= 0)
                        {
                            repeatCount = 1;
                        }
                        int channelIndex = i / repeatCount;
                        if ((ch.actValues.Count > 0 ||
                            (col == 1 && m_newChannel != null)))
                        {
                            // Values at Double.MinValue or beyond the end of the list show as
                            // empty cells. All other values are converted from the channel unit to
                            // the display unit.
                            if (i % repeatCount == 0 &&
                                channelIndex < ch.actValues.Count && ch.actValues[channelIndex] > double.MinValue)
                            {
                                grid[row, col] = new SourceGrid.Cells.Cell(
                                    UnitConverter.convertValue(ch.actValues[channelIndex], ch.Unit, unit), typeof(double));
                            }
                            else
                            {
                                grid[row, col] = new SourceGrid.Cells.Cell(
                                    null, typeof(double));
                            }
                            grid[row, col++].Editor = ve;
                        }
                        if (ch.minValues.Count > 0)
                        {
                            if (i % repeatCount == 0 &&
                                channelIndex < ch.minValues.Count && ch.minValues[channelIndex] > double.MinValue)
                            {
                                grid[row, col] = new SourceGrid.Cells.Cell(
                                    UnitConverter.convertValue(ch.minValues[channelIndex], ch.Unit, unit), typeof(double));
                            }
                            else
                            {
                                grid[row, col] = new SourceGrid.Cells.Cell(
                                    null, typeof(double));
                            }
                            grid[row, col++].Editor = ve;
                        }
                        if (ch.maxValues.Count > 0)
                        {
                            if (i % repeatCount == 0 &&
                                channelIndex < ch.maxValues.Count && ch.maxValues[channelIndex] > double.MinValue)
                            {
                                grid[row, col] = new SourceGrid.Cells.Cell(
                                    UnitConverter.convertValue(ch.maxValues[channelIndex], ch.Unit, unit), typeof(double));
                            }
                            else
                            {
                                grid[row, col] = new SourceGrid.Cells.Cell(
                                    null, typeof(double));
                            }
                            grid[row, col++].Editor = ve;
                        }
                        // Keeps the no-data column present as an empty cell in every data row.
                        if (col == oldCol)
                        {
                            grid[row, col] = new SourceGrid.Cells.Cell(
                                null, typeof(double));
                            grid[row, col++].Editor = ve;
                        }
                    }  // for
                } // else
            } // else der Channel
        }


        /// <summary>
        /// Only the unit cell's text box is hooked to this handler, so its text goes straight into
        /// the new channel's unit.
        /// </summary>
        private void editor_Validated_Unit(object sender, EventArgs e)
        {
            if (m_newChannel != null && sender is DevAge.Windows.Forms.DevAgeTextBox)
            {
                m_newChannel.Unit = ((DevAge.Windows.Forms.DevAgeTextBox)sender).Text;
            }
        }

        /// <summary>
        /// Validierungsvorgang aufgerufen bei Editing an der Cell.
        /// Der eingetragene Wert soll dem entsprechenden Channel zugewiesen werden.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void editor_Validated(object sender, EventArgs e)
        {
            double value = 0.0;
            // aktive Zelle besorgen
            if (grid.Selection.ActivePosition.IsEmpty())
            {
                return;
            }
            // Only numeric input reaches the data. A cleared cell or a non-double value leaves the
            // lists unchanged.
            if (sender is DevAge.Windows.Forms.DevAgeTextBox && ((DevAge.Windows.Forms.DevAgeTextBox)sender).Value is double)
            {
                value = (double)((DevAge.Windows.Forms.DevAgeTextBox)sender).Value;
            }
            else
            {
                return;
            }
            int col = grid.Selection.ActivePosition.Column;
            int row = 0;
            // den richtigen Channel finden
            Channel ch = null;
            // The channel is found by comparing the text in header row 0 with "short_name Name".
            // The name cell spans the channel's act, min and max columns, so it is taken from the
            // nearest column at or left of the active one that holds a cell. Two channels with the
            // same text resolve to the first one found.
            int nameCol = col;
            while (nameCol > 0 && grid[row, nameCol] == null)
            {
                nameCol--;
            }
            // The new channel is checked first, since it is not yet part of any measurement.
            if (m_newChannel != null &&
                grid[row, nameCol].Value.ToString() == m_newChannel.short_name + " " + m_newChannel.Name)
            {
                ch = m_newChannel;
            }
            else
            {
                foreach (Measurement m in m_measurementListWork.measurements)
                {
                    if (ch != null)
                    {
                        break;
                    }
                    foreach (Channel c in m.channels)
                    {
                        if (grid[row, nameCol].Value.ToString() == c.short_name + " " + c.Name)
                        {
                            ch = c;
                            break;
                        }
                    }
                }
            }
            List<double> dataList = null;
            // Row 1 holds the act, min or max header of the active column itself, which picks the
            // list to write. Header texts are the loaded strings, so they are compared against
            // LoadString of the keys.
            row++;
            if (grid[row, col].Value.ToString() == StringLoader.getInstance().LoadString("KEY_DATA_VIEW_TYPE_ACT"))
            {
                dataList = ch.actValues;
            }
            else if (grid[row, col].Value.ToString() == StringLoader.getInstance().LoadString("KEY_DATA_VIEW_TYPE_MIN"))
            {
                dataList = ch.minValues;
            }
            else if (grid[row, col].Value.ToString() == StringLoader.getInstance().LoadString("KEY_DATA_VIEW_TYPE_MAX"))
            {
                dataList = ch.maxValues;
            }
            string unit = m_measurementListWork.viewingOptions.getViewingUnit(ch);
            row = grid.Selection.ActivePosition.Row;
            try
            {
                // Maps the grid row back to the data index, skipping the 3 header rows and dividing
                // by the repeat count of a coarse channel, as channelToView does. For example, row
                // 5 with TopIndex 100 gives index 102, or 51 with a repeat count of 2. The empty
                // rows between two values of a coarse channel hold no value, so an edit there is
                // not stored. The value is converted from the display unit back to the channel's
                // unit, the reverse of the conversion used when filling cells.
                Measurement meas = m_measurementListWork.measurements[comboBoxMeasure.SelectedIndex];
                int repeatCount = meas.IsPointMeasure() ? 1 : (int)(ch.interval / meas.interval);
                if (repeatCount <= 0)
                {
                    repeatCount = 1;
                }
                if ((row - 3 + TopIndex) % repeatCount == 0)
                {
                    dataList[(row - 3 + TopIndex) / repeatCount] = UnitConverter.convertValue(value, unit, ch.Unit);
                }
            }
            catch (Exception)
            {
                // hier nichts tun
            }
        }

        /// <summary>
        /// Every header text goes through LoadString, so keys become the loaded texts. Automatic
        /// sorting is turned off, so clicking a header does not reorder the rows.
        /// </summary>
        private SourceGrid.Cells.ColumnHeader createColHeader(string text)
        {
            SourceGrid.Cells.ColumnHeader ch = new SourceGrid.Cells.ColumnHeader(StringLoader.getInstance().LoadString(text));
            ch.AutomaticSortEnabled = false;
            return ch;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Tells FormClosing that this close came from the OK button.
            m_isClosingWithOK = true;
        }

        private void checkedListBoxChannel_SelectedIndexChanged(object sender, EventArgs e)
        {
            // bisherige Einträge löschen
            grid.Rows.Clear();
            // Any change of the channel list rebuilds the grid from scratch. The rows are cleared,
            // the view goes back to the top, and VisibleRowsCount is reset to 3 so that
            // grid_SizeChanged sees a changed row count and refills the data.
            TopIndex = 0;
            VisibleRowsCount = HeaderCount;
            // Datensatzanzahl des ausgewählten Measures
            DataCount = (int)(m_measurementListWork.measurements[comboBoxMeasure.SelectedIndex].duration / m_measurementListWork.measurements[comboBoxMeasure.SelectedIndex].interval);

            // The DataCount just computed leaves out the end point: duration 10000 and interval
            // 1000 give 10. grid_SizeChanged passes this value to the scroll bar.
            updateHeader();
            grid_SizeChanged(null, null);
        }


        /// <summary>
        /// Fills every missing act value of the new channel by linear interpolation between the
        /// nearest filled values. At the ends, it extends the line through the first two or the
        /// last two filled values. For example, [-, 5, -, 9, -] becomes [3, 5, 7, 9, 11].
        /// </summary>
        private void buttonInterpol_Click(object sender, EventArgs e)
        {
            int interpol1 = -1;
            int interpol2 = -1;
            if (m_newChannel != null)
            {
                for (int i = 0; i < m_newChannel.actValues.Count; i++)
                {
                    if (m_newChannel.actValues[i] == double.MinValue)
                    {
                        // The bracketing pair is searched again only once i has passed its right
                        // point, so one pair serves a whole gap. Values filled earlier in the loop
                        // count as filled, so in the example the trailing gap uses 7 and 9.
                        if (interpol2 < i)
                        {
                            searchInterpolPoints(i, ref interpol1, ref interpol2);
                        }
                        // With no filled value at all, both indices stay -1 and nothing changes.
                        if (interpol1 < 0 || interpol2 < 0)
                        {
                            break;
                        }
                        if (interpol1 < interpol2)
                        {
                            double v1 = m_newChannel.actValues[interpol1];
                            double v2 = m_newChannel.actValues[interpol2];
                            m_newChannel.actValues[i] = v1 + (i - interpol1) * (v2 - v1) / (interpol2 - interpol1);
                        }
                        else
                        {
                            // With exactly one filled value, both indices are equal and every slot
                            // takes that value.
                            for (int j = 0; j < m_newChannel.actValues.Count; j++)
                            {
                                m_newChannel.actValues[j] = m_newChannel.actValues[interpol1];
                            }
                            break;
                        }
                    }
                }
                // Redraws the table. Because m_newChannel already exists, dataToView keeps it and
                // only rebuilds the lists and the grid.
                dataToView();
            }
        }

        /// <summary>
        /// Interpolpunkte suchen (innerhalb des größten zusammenhängendes Intervalls des new channels)
        /// </summary>
        /// <param name="from">Start der Suche</param>
        /// <param name="interpol1">vorangegangener gefüllter Wert</param>
        /// <param name="interpol2">nachfolgender gefüllter Wert</param>
        private void searchInterpolPoints(int from, ref int interpol1, ref int interpol2)
        {
            // nachfolgender gefüllter Eintrag
            bool found = false;
            // interpol2 becomes the first filled index after from or, if none follows, the last
            // filled index of the list.
            for (int i = from + 1; i < m_newChannel.actValues.Count; i++)
            {
                if (m_newChannel.actValues[i] > double.MinValue)
                {
                    interpol2 = i;
                    found = true;
                    break;
                }
            }
            if (!found)
            {
                for (int i = m_newChannel.actValues.Count - 1; i >= 0; i--)
                {
                    if (m_newChannel.actValues[i] > double.MinValue)
                    {
                        interpol2 = i;
                        break;
                    }
                }
            }

            // vorhergehender gefüllter Eintrag
            interpol1 = interpol2;
            found = false;
            // interpol1 becomes the last filled index before interpol2. If none precedes it,
            // interpol1 keeps interpol2's value and interpol2 moves on to the next filled index,
            // so a leading gap uses the first two filled values. If that also finds nothing, the
            // two stay equal.
            for (int i = interpol2 - 1; i >= 0; i--)
            {
                if (m_newChannel.actValues[i] > double.MinValue)
                {
                    interpol1 = i;
                    found = true;
                    break;
                }
            }
            if (!found)
            {
                for (int i = interpol1 + 1; i < m_newChannel.actValues.Count; i++)
                {
                    if (m_newChannel.actValues[i] > double.MinValue)
                    {
                        interpol2 = i;
                        break;
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Switching the measurement lists its channels, all checked, and rebuilds the grid. The
        /// new channel stays in column 1 but still belongs to the measurement it was created for.
        /// </summary>
        private void comboBoxMeasure_SelectedIndexChanged(object sender, EventArgs e)
        {
            checkedListBoxChannel.Items.Clear();

            if (comboBoxMeasure.SelectedIndex >= 0)
            {
                foreach (Channel ch in m_measurementListWork.measurements[comboBoxMeasure.SelectedIndex].channels)
                {
                    checkedListBoxChannel.Items.Add(ch.short_name + " " + ch.Name, true);
                }
            }

            // Grid vorbereiten
            checkedListBoxChannel_SelectedIndexChanged(this, null);
        }
        /// <summary>
        /// Set by the OK button and cleared at the end of each FormClosing.
        /// </summary>
        private bool m_isClosingWithOK = false;
        private void DlgTableView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Mono raises FormClosing from the OK button's DialogResult before its Click handler
            // sets the flag, so the DialogResult counts as well.
            if (!m_isClosingWithOK && DialogResult != DialogResult.OK)
            {
                return;
            }
            // From here on, the working clone is the list returned by measurementList, even when
            // the close is cancelled below.
            bool saveAllowed = true;
            m_measurementListOrg = m_measurementListWork;
            if (editingNewChannel)
            {
                Measurement m = m_measurementListOrg.measurements[m_newChannelMeasureIndex];
                // maxCount is the length of the longest act, min or max list among the
                // measurement's existing channels. The new channel is accepted only if exactly
                // that many of its values are filled, for example all 11 when another channel has
                // 11 act values.
                int maxCount = 0;
                foreach (Channel c in m.channels)
                {
                    if (c.actValues.Count > maxCount)
                    {
                        maxCount = c.actValues.Count;
                    }
                    if (c.minValues.Count > maxCount)
                    {
                        maxCount = c.minValues.Count;
                    }
                    if (c.maxValues.Count > maxCount)
                    {
                        maxCount = c.maxValues.Count;
                    }
                }

                int validatedPointCount = 0;
                foreach (double value in m_newChannel.actValues)
                {
                    if (value > double.MinValue)
                    {
                        validatedPointCount++;
                    }
                }

                if (validatedPointCount == maxCount)
                {
                    // Appends the channel to the measurement it was created for and gives it a Y
                    // axis.
                    m.channels.Add(m_newChannel);
                    m_measurementListOrg.viewingOptions.createYAxis(m_newChannel, m);
                }
                else
                {
                    saveAllowed = false;
                }
            }
            if (!saveAllowed)
            {
                // Cancelling keeps the dialog open, so the user can fill the missing values or
                // press Cancel.
                e.Cancel = true;
                System.Windows.Forms.MessageBox.Show(StringLoader.getInstance().LoadString("KEY_DLG_TABLE_VIEW_ERROR_VALUES"),
                                                     StringLoader.getInstance().LoadString("KEY_APPLICATION_TITLE"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            m_isClosingWithOK = false;
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            // Opens the same help file, navigator and topic that UserLoad set on the help provider
            // for this form.
            System.Windows.Forms.Help.ShowHelp(this, helpProvider.HelpNamespace, helpProvider.GetHelpNavigator(this), helpProvider.GetHelpKeyword(this));
        }

        private void grid_SizeChanged(object sender, EventArgs e)
        {
            int oldVisibleRowsCount = VisibleRowsCount;
            // Rows that fit: the grid height less the horizontal scroll bar and one pixel, divided
            // by the default row height. For example, (280 - 17 - 1) / 20 = 13, which gives 3
            // header rows and 10 data rows.
            VisibleRowsCount =
                (grid.Height - grid.HScrollBar.Height - 1) / grid.DefaultHeight;
            // Only a change in row count refills the grid, so a change of width alone does nothing
            // here.
            if (VisibleRowsCount != oldVisibleRowsCount)
            {
                // Dem Scrollbar die neue Anzahl von Datensätzen mitteilen
                vScrollBar.LargeChange = VisibleRowsCount - HeaderCount;
                // With LargeChange 10 and Maximum 100, a WinForms scroll bar reaches at most 91,
                // so the last page starts at index 91.
                vScrollBar.Maximum = DataCount;
                // TopIndex is kept across size changes, clamped to the new maximum. Setting a
                // different Value raises vScrollBar_ValueChanged, which updates TopIndex and
                // refills the grid before the call below.
                vScrollBar.Value = Math.Min(TopIndex, vScrollBar.Maximum);

                // Daten hinzufügen bzw weg-papspen
                updateData();

                // neue Zellenbreite bestimmen
                grid.AutoSizeCells();
                grid.Invalidate();
            }
        }

        private void vScrollBar_ValueChanged(object sender, EventArgs e)
        {
            // Scrolling moves only the data window; the header rows stay as they are.
            TopIndex = vScrollBar.Value;
            updateData();
        }

        /// <summary>
        /// Numeric editor for double cells. It shows values through ValFormat.StdFormat and null as
        /// the editor's null text, so missing values stay blank.
        /// </summary>
        private class ValueEditor : SourceGrid.Cells.Editors.TextBoxNumeric
        {
            public ValueEditor()
               : base(typeof(double))
            {
            }

            public override string ValueToDisplayString(object p_Value)
            {
                if (p_Value == null)
                    return NullDisplayString;
                else if (p_Value is double)
                {
                    return ValFormat.StdFormat((double)p_Value);
                }
                else
                    return p_Value.ToString();
            }
        }


    }
}
