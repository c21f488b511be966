/*
 * Builds and shows a read-only legend grid for every measurement in a MeasurementList, with a
 * label column on the left and one value column per channel. Each time the dialog loads or a page
 * is printed, dataToView rebuilds the grid. For each measurement it calls measurementToView, which
 * writes ten property rows and then calls channelToView once per channel to write twelve channel
 * rows. After a measurement, dataToView appends one separator row. It then widens the last filled
 * cell of each row across the empty columns to its right. Every label and value goes through
 * StringLoader.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SensoWin.DataClasses;
using SensoWin.Utilities;
using SourceGrid;
using SourceGrid.Cells;

namespace SensoWin.ViewClasses
{
    public partial class DlgLegendView : Form
    {
        // Fields
        private MeasurementList m_measurementList;
        /// <summary>
        /// 22 rows per measurement: ten measurement property rows (name through AutoReady) plus
        /// twelve channel rows (channel through filter). The separator row after each measurement
        /// is not included; dataToView adds it separately.
        /// </summary>
        private const int RowsPerMeasurement = 22;

        // Properties
        public MeasurementList measurementList
        {
            // dataToView dereferences the list without a null check, so it must be set before the
            // form loads or PrintView is called.
            get { return m_measurementList; }
            // Assigning a new list does not refresh the grid; the next Load or PrintView rebuilds
            // it.
            set { m_measurementList = value; }
        }  
       
        //
        // construction / destruction
        //

        public DlgLegendView()
        {
            // form initialization
            InitializeComponent();
        } // public DlgLegendView()

        //
        // Methods 
        //

        public int PrintView(System.Drawing.Printing.PrintPageEventArgs e, int nextRow)
        {
            // create data structure from data
            dataToView();

            // get size
            Rectangle oCellBounds = e.MarginBounds;
            // The grid is rebuilt first, so printing reflects the current list even if the dialog
            // was never shown. Printing is limited to the page margins. The starting row is passed
            // through, and the grid's int result is returned unchanged.
            return grid.PrintView(e, oCellBounds, nextRow, -1, 0, -1, measurementList);
        }

        //
        // events
        //

        private void UserLoad(object sender, System.EventArgs e)
        {
            // initialize string loader
            StringLoader strLoader = StringLoader.getInstance();

            // load text from string loader
            this.Text = strLoader.LoadString(this.Text);
            // The designer stores string keys as button texts; here they are replaced by the
            // localized strings.
            buttonOK.Text = strLoader.LoadString(buttonOK.Text);
            // Same key-to-text replacement as for the OK button.
            buttonHelp.Text = strLoader.LoadString(buttonHelp.Text);

            // help properties
            BasicSettings oSettings = BasicSettings.getInstance();
            // The help file path comes from the global settings; buttonHelp_Click reads it back
            // from the provider.
            helpProvider.HelpNamespace = oSettings.helpFile;
            // Topic navigation makes the keyword below be treated as a page inside the help file.
            helpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
            // The same keyword serves both F1 help (SetShowHelp in the designer) and the Help
            // button.
            helpProvider.SetHelpKeyword(this, "ANSICHT_DETAILLEGENDE.htm");

            // create data structure from data
            dataToView();
        }

        /// <summary>
        /// The OK button also carries DialogResult.OK and is the form's AcceptButton, so Enter
        /// closes the dialog the same way.
        /// </summary>
        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            // Closing just dismisses the dialog; nothing needs saving because the grid is
            // display-only.
            Close();
        }

        //
        // internal methods
        //

        void dataToView()
        {
            // determine size 
            grid.Redim(RowsPerMeasurement * m_measurementList.measurements.Count, 2);

            // initialize string loader
            StringLoader strLoader = StringLoader.getInstance();

            // fill grid, iterate data
            int row = 0;
            // Because of the swapped parameter order described at the loop, this variable ends up
            // holding the next grid row, not a column.
            int col = 0;
            // Keeps the label column in place when the value columns scroll horizontally.
            grid.FixedColumns = 1; // left most columns are fixed
            // measurementToView takes (ref col, ref row), so this method's row is its column
            // cursor and this method's col is its row cursor. Each measurement therefore starts at
            // the row where the previous one ended. With two measurements, the first fills rows
            // 0..21 with separator row 22, and the second fills rows 23..44 with separator row 45.
            foreach (Measurement measurement in m_measurementList.measurements)
            {
                // copy data to grid
                measurementToView(measurement, ref row, ref col);

                // setup for next measurement
                row = 0;
                // Redim reserved only 22 rows per measurement, so the separator row has to be
                // appended here.
                grid.Rows.SetCount(grid.RowsCount + 1); // add row for header
                // Here row (0) is the column and col is the row cursor. The label cell fills
                // column 0 of the separator row, and col++ moves the cursor past it. The span pass
                // then stretches this cell across the whole row.
                grid[col++, row] = createColHeader(""); // remove entry for channel name column
            }

            // join cells in "header" rows
            if (Grid.MaxSpan < grid.ColumnsCount)
            {
                // MaxSpan is a static limit on Grid, so it is raised to at least the column count;
                // otherwise the full-width spans set below could exceed it.
                Grid.MaxSpan = grid.ColumnsCount;
            }
            // Each row is scanned left to right for its first empty cell.
            for (int iRow = 0; iRow < grid.RowsCount - 0; iRow++)
            {
                // The column count can exceed two here, because measurementToView widens the grid
                // to the largest channel count.
                for (int iCol = 0; iCol < grid.ColumnsCount - 0; iCol++)
                {
                    // Empty cells arise where a measurement has fewer channels than the widest
                    // one, or where a value cell was skipped (for example a point count with no
                    // channels).
                    if (grid[iRow, iCol] == null)
                    {
                        // When column 0 itself is empty, no cell exists to widen, so the row is
                        // left as is.
                        if (iCol > 0)
                        {
                            // The cell left of the gap spans to the last column. Example: with 4
                            // columns and the first gap at column 2, the span is 4-2+1 = 3, so the
                            // cell in column 1 covers columns 1 through 3.
                            grid[iRow, iCol - 1].ColumnSpan
                                = grid.ColumnsCount - iCol + 1;
                        }
                        // Only the first gap matters; the cells after it are covered by the span
                        // just set.
                        break;
                    }
                }
            }

            // adapt cell sizes and position
            grid.AutoSizeCells();
        }

        /// <summary>
        /// Writes one measurement's property rows starting at the row given in row, then the
        /// channel block. On return, row points just past the last channel row, 22 rows after the
        /// start. Every property row resets col to 0, writes the label there, and writes the value
        /// into column 1.
        /// </summary>
        void measurementToView(Measurement measurement, ref int col, ref int row)
        {
            // initialize string loader
            StringLoader strLoader = StringLoader.getInstance();

            // textual representation
            string strDash = "-";

            // adjust row and column counter
            col = 0;

            // measurement properties

            // name
            grid[row, col++] = createColHeader("KEY_MEASURE");
            // The name from SMC project properties is used when that object exists; otherwise the
            // measurement's own name is shown.
            grid[row, col++] = createCell(measurement.SMCProjectProperties != null ? measurement.SMCProjectProperties.Name : measurement.name);

            // date / time
            col = 0;
            // From here each property uses ++row, so it lands on the next row after the previous
            // property.
            grid[++row, col++] = createColHeader("KEY_DATE_TIME");
            // Remains empty only when measurement is null, giving an empty value cell.
            string sDateTime = "";
            if (measurement != null)
            {
                // new 31.08.16: if date is available from SMC properties, use it instead
                if (measurement.SMCProjectProperties != null &&
                   measurement.SMCProjectProperties.Date != null &&
                   measurement.SMCProjectProperties.Date.Length > 0)
                {
                    // A non-empty SMC date string is shown as stored, without date parsing or
                    // reformatting.
                    sDateTime = measurement.SMCProjectProperties.Date;
                }
                else
                {
                    // Short date, two spaces, long time, both formatted with the current culture.
                    sDateTime = measurement.dateTime.ToShortDateString() + "  " +
                               measurement.dateTime.ToLongTimeString();
                }
            }
            // createCell also passes this value through LoadString, like every other value.
            grid[row, col++] = createCell(sDateTime);

            // data format
            col = 0;
            // Unlike the other rows, the value write below does not increment col, which makes no
            // difference since col is reset before the next row.
            grid[++row, col++] = createColHeader("KEY_DATA_FORMAT");
            // Value comes from the measurement's dataTypeName.
            grid[row, col] = createCell(measurement.dataTypeName);

            // sampling rate
            col = 0;
            // Point measurements show a point count instead of a save rate in this row.
            if (measurement.IsPointMeasure())
            {
                // The point count shares its label key with the per-channel point row in
                // channelToView.
                grid[++row, col++] = createColHeader("KEY_POINTS");
                // With no channels, the value cell stays empty and the span pass stretches the
                // label across the row.
                if (measurement.channels.Count > 0)
                {
                    // get number of points from first channel
                    grid[row, col++]
                        = createCell(measurement.channels[0].actValues.Count.ToString());
                }
            }
            else
            {
                // interval is shown as a number followed by the localized millisecond unit.
                grid[++row, col++] = createColHeader("KEY_SAVE_RATE");
                // Example: an interval of 100 gives "100" plus a space and the unit text for
                // KEY_UNIT_TIME_MS.
                grid[row, col++]
                    = createCell(measurement.interval + " "
                                 + strLoader.LoadString("KEY_UNIT_TIME_MS"));
            }

            // measurement duration
            col = 0;
            // MeasuermentDuration is used as already formatted text.
            grid[++row, col++] = createColHeader("KEY_MEASURE_DURATION");
            // The duration text is looked up through LoadString like every value.
            grid[row, col++] = createCell(measurement.MeasuermentDuration);

            // trigger mode
            col = 0;
            // Trigger mode is taken from the first property set found, in this order:
            // projectProperties, SMP, SMC, SM. If none exists, a dash is shown.
            grid[++row, col++] = createColHeader("KEY_TRIGGER_MODE");
            // Even when projectProperties exists, SMC and SMCompact types read their trigger type
            // from SMCProjectProperties instead.
            if (measurement.projectProperties != null)
            {
                // Artemis
                if ((measurement.SMType == Measurement.ServiceMasterType.SMC)
                   || (measurement.SMType == Measurement.ServiceMasterType.SMCompact))
                {
                    // Requires SMCProjectProperties and its Parameters to be set for these
                    // measurement types.
                    grid[row, col] = createCell(strLoader.LoadEnumString(measurement.SMCProjectProperties.Parameters.TriggerType.ToString()));
                }
                else
                {
                    // The recording mode enum name is turned into display text by LoadEnumString.
                    grid[row, col] = createCell(strLoader.LoadEnumString(measurement.projectProperties.recMode.ToString()));
                }
            }
            else if (measurement.SMPProjectProperties != null)
            {
                // For SM-P projects, the recording project type serves as the trigger mode.
                grid[row, col] = createCell(strLoader.LoadEnumString(measurement.SMPProjectProperties.RecProject.ToString()));
            }
            else if (measurement.SMCProjectProperties != null)
            {
                // Reached only when projectProperties and SMP properties are both absent.
                grid[row, col] = createCell(strLoader.LoadEnumString(measurement.SMCProjectProperties.Parameters.TriggerType.ToString()));
            }
            else if (measurement.SMProjectProperties != null)
            {
                // SM-3 style project: the recording project type is shown.
                grid[row, col] = createCell(strLoader.LoadEnumString(measurement.SMProjectProperties.RecProject.ToString()));
            }
            else
            {
                // No property set exists, so only a dash can be shown.
                grid[row, col] = createCell(strDash);
            }

            // data format
            col = 0;
            // Shows the recording data format, with the same precedence of property sets as the
            // trigger mode row.
            grid[++row, col++] = createColHeader("KEY_MEASURE_TYPE");
            if (measurement.projectProperties != null)
            {
                // Artemis
                grid[row, col] = createCell(strLoader.LoadEnumString(measurement.projectProperties.recDataFormat.ToString()));
            }
            else if (measurement.SMPProjectProperties != null)
            {
                // SM-P round
                grid[row, col] = createCell(strLoader.LoadEnumString(measurement.SMPProjectProperties.DataFormat.ToString()));
            }
            else if (measurement.SMCProjectProperties != null)
            {
                // SM-C round
                grid[row, col] = createCell(strLoader.LoadEnumString(measurement.SMCProjectProperties.DataFormat.ToString()));
            }
            else if (measurement.SMProjectProperties != null)
            {
                // SM-3 round
                grid[row, col] = createCell(strLoader.LoadEnumString(measurement.SMProjectProperties.DataFormat.ToString()));
            }
            else
            {
                // Dash when none of the four property sets is present.
                grid[row, col] = createCell(strDash);
            }

            // external trigger input
            col = 0;
            // Trigger input text exists only for external triggering: Artemis in EXTERNAL mode, or
            // SMP/SMC with an external start trigger A. All other cases show a dash.
            grid[++row, col++] = createColHeader("KEY_TRIGGER_INPUT");
            // The Artemis branch wins even if SMP or SMC properties are also set.
            if ((measurement.projectProperties != null)
                && (measurement.projectProperties.recMode == ProjectProperties.RecMode.EXTERNAL))
            {
                // Collects the short names of the channels used as trigger input, each followed by
                // a space.
                string sTriggerChannels = "";
                // Holds the full text: input name, channel list, and a comparison with the trigger
                // level.
                string sTrigger = "";
                // Artemis
                if ((measurement.SMType == Measurement.ServiceMasterType.SMC)
                   || (measurement.SMType == Measurement.ServiceMasterType.SMCompact))
                {
                    // SMC types show only the trigger channel, with no level or slope.
                    sTrigger = measurement.SMCProjectProperties.Parameters.TriggerChannel.ToString();
                }
                else
                {
                    // determine used channels for trigger input
                    sTrigger = strLoader.LoadEnumString(measurement.projectProperties.recTriggerInput.ToString());
                    // Every channel that reacts to the configured trigger input is listed.
                    foreach (Channel ch in measurement.channels)
                    {
                        // usedAsTriggerInput decides membership based on the configured trigger
                        // input.
                        if (ch.usedAsTriggerInput(measurement.projectProperties.recTriggerInput))
                        {
                            // Example: channels P1 and P2 matching give "P1 P2 ", which later
                            // appears as " (P1 P2 )".
                            sTriggerChannels += ch.short_name + " ";
                        }
                    }
                    // Level and slope are appended only when at least one channel matched;
                    // otherwise just the input name is shown.
                    if (sTriggerChannels.Length > 0)
                    {
                        // The trailing space from the last channel name stays inside the
                        // parentheses.
                        sTrigger += " (" + sTriggerChannels + ")";

                        // trigger level and slope
                        string strTriggerUnit = "";
                        // The trigger level is expressed in the unit of the first matching channel
                        // only.
                        foreach (Channel chActual in measurement.channels)
                        {
                            // Same test as in the list above, so the first channel found there is
                            // the one used here.
                            if (chActual.usedAsTriggerInput(measurement.projectProperties.recTriggerInput))
                            {
                                // The level is stored in the channel's own unit and converted to
                                // the unit the list's viewing options show for that channel.
                                string sTriggerUnit = m_measurementList.viewingOptions.getViewingUnit(chActual);
                                // Result is the formatted converted value, a space, and the
                                // viewing unit.
                                strTriggerUnit = String.Format("{0} {1}",
                                                 ValFormat.StdFormat(UnitConverter.convertValue(
                                                     measurement.projectProperties.recTriggerLevel,
                                                     chActual.Unit,
                                                     sTriggerUnit)), sTriggerUnit);
                                // Stops after the first trigger channel, so any others are not
                                // used for the level.
                                break;
                            }
                        }

                        // add trigger level
                        if (measurement.projectProperties.recTriggerSlope
                            == ProjectProperties.RecTriggerSlope.SLOPE_FALLING)
                        {
                            // Falling slope shows "<" before the level.
                            sTrigger += " < " + strTriggerUnit;
                        }
                        else
                        {
                            // Every slope other than falling shows ">".
                            sTrigger += " > " + strTriggerUnit;
                        }
                    }
                }
                // A single cell receives the assembled text for both the SMC and the other Artemis
                // paths.
                grid[row, col] = createCell(sTrigger);
            }
            // SMP
            else if (measurement.SMPProjectProperties != null &&
                    measurement.SMPProjectProperties.TriggerTypeA == SMPProjectProperties.StartTriggerType.eExtern)
            {
                // get trigger condition
                string strcond = strDash;
                // A simple trigger project shows condition A alone. Other project types keep the
                // dash.
                if (measurement.SMPProjectProperties.RecProject == SMPProjectProperties.RecProjectType.eTrigger)
                {
                    // ConditionA is shown as stored text.
                    strcond = measurement.SMPProjectProperties.ConditionA;
                }
                else if (measurement.SMPProjectProperties.RecProject == SMPProjectProperties.RecProjectType.eTriggerLogic)
                {
                    // start trigger
                    if (measurement.SMPProjectProperties.LogicalStartOperation == SMPProjectProperties.LogicalStartOperationType.e1A)
                    {
                        // Single start condition A.
                        strcond = measurement.SMPProjectProperties.ConditionA;
                    }
                    else if (measurement.SMPProjectProperties.LogicalStartOperation == SMPProjectProperties.LogicalStartOperationType.e2A_AND_B)
                    {
                        // Example: AND start gives "A AND B", built from the condition texts.
                        strcond = measurement.SMPProjectProperties.ConditionA + " AND " + measurement.SMPProjectProperties.ConditionB;
                    }
                    else if (measurement.SMPProjectProperties.LogicalStartOperation == SMPProjectProperties.LogicalStartOperationType.e2A_OR_B)
                    {
                        // OR start joins the two start conditions with " OR ".
                        strcond = measurement.SMPProjectProperties.ConditionA + " OR " + measurement.SMPProjectProperties.ConditionB;
                    }
                    // stop trigger
                    if (measurement.SMPProjectProperties.LogicalStopOperation == SMPProjectProperties.LogicalStopOperationType.e1C)
                    {
                        // Stop conditions follow a " / " separator. If no start operation matched,
                        // the text starts with the dash, e.g. "- / C".
                        strcond = strcond + " / " + measurement.SMPProjectProperties.ConditionC;
                    }
                    else if (measurement.SMPProjectProperties.LogicalStopOperation == SMPProjectProperties.LogicalStopOperationType.e2C_AND_D)
                    {
                        // Example: an OR start and an AND stop give "A OR B / C AND D".
                        strcond = strcond + " / " + measurement.SMPProjectProperties.ConditionC + " AND " + measurement.SMPProjectProperties.ConditionD;
                    }
                    else if (measurement.SMPProjectProperties.LogicalStopOperation == SMPProjectProperties.LogicalStopOperationType.e2C_OR_D)
                    {
                        // OR stop joins C and D after the separator.
                        strcond = strcond + " / " + measurement.SMPProjectProperties.ConditionC + " OR " + measurement.SMPProjectProperties.ConditionD;
                    }
                }
                // Other stop operations leave only the start part.
                grid[row, col] = createCell(strcond);
            }
            // SMC
            else if (measurement.SMCProjectProperties != null &&
                     measurement.SMCProjectProperties.TriggerTypeA == SMCProjectProperties.StartTriggerType.eExtern)
            {
                // get trigger condition
                string strcond = strDash;
                // The SMC branch mirrors the SM-P logic, using SMC's own enum names.
                if (measurement.SMCProjectProperties.RecProject == SMCProjectProperties.RecProjectType.Trigger)
                {
                    // Plain trigger project shows condition A only.
                    strcond = measurement.SMCProjectProperties.ConditionA;
                }
                else if (measurement.SMCProjectProperties.RecProject == SMCProjectProperties.RecProjectType.TriggerLogic)
                {
                    // start trigger
                    if (measurement.SMCProjectProperties.LogicalStartOperation == SMCProjectProperties.LogicalStartOperationType.A)
                    {
                        // Single start condition A.
                        strcond = measurement.SMCProjectProperties.ConditionA;
                    }
                    else if (measurement.SMCProjectProperties.LogicalStartOperation == SMCProjectProperties.LogicalStartOperationType.e2A_AND_B)
                    {
                        // AND combination of start conditions A and B.
                        strcond = measurement.SMCProjectProperties.ConditionA + " AND " + measurement.SMCProjectProperties.ConditionB;
                    }
                    else if (measurement.SMCProjectProperties.LogicalStartOperation == SMCProjectProperties.LogicalStartOperationType.e2A_OR_B)
                    {
                        // OR combination of start conditions A and B.
                        strcond = measurement.SMCProjectProperties.ConditionA + " OR " + measurement.SMCProjectProperties.ConditionB;
                    }
                    // stop trigger
                    if (measurement.SMCProjectProperties.LogicalStopOperation == SMCProjectProperties.LogicalStopOperationType.C)
                    {
                        // The stop part is appended after " / ", as in the SM-P branch.
                        strcond = strcond + " / " + measurement.SMCProjectProperties.ConditionC;
                    }
                    else if (measurement.SMCProjectProperties.LogicalStopOperation == SMCProjectProperties.LogicalStopOperationType.e2C_AND_D)
                    {
                        // AND combination of stop conditions C and D.
                        strcond = strcond + " / " + measurement.SMCProjectProperties.ConditionC + " AND " + measurement.SMCProjectProperties.ConditionD;
                    }
                    else if (measurement.SMCProjectProperties.LogicalStopOperation == SMCProjectProperties.LogicalStopOperationType.e2C_OR_D)
                    {
                        // OR combination of stop conditions C and D.
                        strcond = strcond + " / " + measurement.SMCProjectProperties.ConditionC + " OR " + measurement.SMCProjectProperties.ConditionD;
                    }
                }
                // Writes the assembled SMC condition text.
                grid[row, col] = createCell(strcond);
            }
            else
            {
                // No external trigger, so a dash is shown.
                grid[row, col] = createCell(strDash);
            }

            // pre trigger, show only when measurement is no point measurement
            col = 0;
            // Point measurements always show a dash here; time-based ones show it only when they
            // are triggered.
            grid[++row, col++] = createColHeader("KEY_PRE_TRIGGER");
            // Assigned on every branch below, so the single write at the end is always defined.
            string sPreTrigger;
            if (!measurement.IsPointMeasure())
            {
                // Artemis
                if ((measurement.projectProperties != null)
                    && (measurement.projectProperties.recMode == ProjectProperties.RecMode.EXTERNAL))
                {
                    // Artemis pre-trigger value, followed by the unit of the recording time unit.
                    sPreTrigger = measurement.projectProperties.recPreTrigger.ToString() + " ";
                    // Only s, min and h add a unit; any other time unit leaves the number with a
                    // trailing space.
                    if (measurement.projectProperties.recTimeUnit == ProjectProperties.RecTimeUnit.s)
                    {
                        // Seconds unit text.
                        sPreTrigger += strLoader.LoadString("KEY_UNIT_TIME_S");
                    }
                    else if (measurement.projectProperties.recTimeUnit == ProjectProperties.RecTimeUnit.min)
                    {
                        // Minutes unit text.
                        sPreTrigger += strLoader.LoadString("KEY_UNIT_TIME_M");
                    }
                    else if (measurement.projectProperties.recTimeUnit == ProjectProperties.RecTimeUnit.h)
                    {
                        // Hours unit text.
                        sPreTrigger += strLoader.LoadString("KEY_UNIT_TIME_H");
                    }
                }
                // SM-P
                else if ((measurement.SMPProjectProperties != null) &&
                         ((measurement.SMPProjectProperties.RecProject == SMPProjectProperties.RecProjectType.eTrigger)
                          || (measurement.SMPProjectProperties.RecProject == SMPProjectProperties.RecProjectType.eTriggerLogic)))
                {
                    // SM-P pre-trigger is always given in milliseconds.
                    sPreTrigger = measurement.SMPProjectProperties.PreTrigger.ToString() + " ";
                    // Appends the millisecond unit.
                    sPreTrigger += strLoader.LoadString("KEY_UNIT_TIME_MS");
                }
                // SM-C
                else if ((measurement.SMCProjectProperties != null) &&
                         ((measurement.SMCProjectProperties.RecProject == SMCProjectProperties.RecProjectType.Trigger)
                          || (measurement.SMCProjectProperties.RecProject == SMCProjectProperties.RecProjectType.TriggerLogic)))
                {
                    // SM-C pre-trigger, also in milliseconds.
                    sPreTrigger = measurement.SMCProjectProperties.PreTrigger.ToString() + " ";
                    // Appends the millisecond unit.
                    sPreTrigger += strLoader.LoadString("KEY_UNIT_TIME_MS");
                }
                else
                {
                    // A time-based measurement without a triggered project shows a dash.
                    sPreTrigger = strDash;
                }
            }
            else
            {
                // Point measurement shows a dash.
                sPreTrigger = strDash;
            }
            // One write covers all branches.
            grid[row, col] = createCell(sPreTrigger);

            // AutoReady, show only when external trigger is used
            col = 0;
            // Auto-ready is shown for Artemis external mode and for triggered SMP/SMC projects;
            // all other cases show a dash.
            grid[++row, col++] = createColHeader("KEY_AUTO_READY");

            // Artemis
            if ((measurement.projectProperties != null)
                && (measurement.projectProperties.recMode == ProjectProperties.RecMode.EXTERNAL))
            {
                // Artemis auto-ready enum name is turned into display text.
                grid[row, col] = createCell(strLoader.LoadEnumString(measurement.projectProperties.recAutoReady.ToString()));
            }
            else
            {
                // SM-P
                if ((measurement.SMPProjectProperties != null) &&
                    ((measurement.SMPProjectProperties.RecProject == SMPProjectProperties.RecProjectType.eTrigger)
                     || (measurement.SMPProjectProperties.RecProject == SMPProjectProperties.RecProjectType.eTriggerLogic)))
                {
                    // SM-P AutoRepeat flag is shown as localized yes or no.
                    grid[row, col] = createCell(measurement.SMPProjectProperties.AutoRepeat
                                            ? strLoader.LoadString("KEY_YES") : strLoader.LoadString("KEY_NO"));
                }
                // SM-C
                else if ((measurement.SMCProjectProperties != null) &&
                         ((measurement.SMCProjectProperties.RecProject == SMCProjectProperties.RecProjectType.Trigger)
                          || (measurement.SMCProjectProperties.RecProject == SMCProjectProperties.RecProjectType.TriggerLogic)))
                {
                    // SM-C AutoRepeat flag, shown the same way.
                    grid[row, col] = createCell(measurement.SMCProjectProperties.AutoRepeat
                                            ? strLoader.LoadString("KEY_YES") : strLoader.LoadString("KEY_NO"));
                }
                else
                {
                    // Dash when no triggered project applies.
                    grid[row, col] = createCell(strDash);
                }
            }

            // channel properties
            col = 0;

            // color
            col = 0;
            // Only ever grows, so the final column count is one label column plus the largest
            // channel count of any measurement.
            if (grid.ColumnsCount < measurement.channels.Count + 1)
            {
                // add columns for header and channels
                grid.Redim(grid.RowsCount, measurement.channels.Count + 1);
            }

            // The channel block starts right after the AutoReady row.
            int iRowFirstChannel = ++row;
            foreach (Channel ch in measurement.channels)
            {
                // Each channel writes the same twelve rows, each in its own column.
                row = iRowFirstChannel;
                channelToView(ch, ref col, ref row,
                              measurement.IsPointMeasure());
            }
        }

        /// <summary>
        /// Writes the twelve rows of one channel in column col, starting at row. Only when col is 0
        /// (the first channel) does it also write each label into column 0 and shift the value to
        /// column 1. On return, col points at the next free column and row is twelve rows further
        /// down.
        /// </summary>
        void channelToView(Channel ch, ref int col, ref int row, bool isPointMeasure)
        {
            // store column
            int iColBase = col;

            // color
            if (iColBase == 0)
            {
                // Row 1 of the channel block: a button showing the short name and a swatch in the
                // channel's colour.
                grid[row, col++] = createColHeader("KEY_CHANNEL");
            }
            // A button cell is used so the colour image can sit next to the name.
            SourceGrid.Cells.Button btnRow0 = new SourceGrid.Cells.Button(ch.short_name);
            // The swatch colour is the channel's display colour.
            Color clrActual = ch.viewingOptions.color;
            // 12 pixels wide and as tall as the channel's line width, so the swatch reflects the
            // line thickness. The width must be positive or the Bitmap constructor throws.
            Bitmap imgColor = new Bitmap(12, ch.viewingOptions.width);
            // Every pixel is set to the colour one at a time.
            for (int iX = 0; iX < imgColor.Width; iX++)
            {
                // Inner loop covers the swatch height.
                for (int iY = 0; iY < imgColor.Height; iY++)
                {
                    // Fills the current pixel.
                    imgColor.SetPixel(iX, iY, clrActual);
                }
            }
            // The bitmap becomes the button's image.
            btnRow0.Image = imgColor;
            // Both counters advance; col is reset to the base column before the next row.
            grid[row++, col++] = btnRow0;

            // name
            col = iColBase;
            // Later channels skip the label and write straight into their base column.
            if (iColBase == 0)
            {
                // Label for the channel name row.
                grid[row, col++] = createColHeader("KEY_NAME");
            }
            // Full channel name.
            grid[row++, col] = createCell(ch.Name);

            // range
            col = iColBase;
            // Range row label is written only for the first channel.
            if (iColBase == 0)
            {
                // Label for the sensor end value row.
                grid[row, col++] = createColHeader("KEY_END_VAL");
            }
            // The range text always comes from the first measurement in the list. It depends on
            // the channel's input type and is given in the unit the channel is viewed in.
            grid[row++, col]
                = createCell(m_measurementList.measurements[0].GetSensorRangeValString(
                        ch.inputType,
                        m_measurementList.viewingOptions.getViewingUnit(ch)));

            // unit
            col = iColBase;
            // Unit row label is written only for the first channel.
            if (iColBase == 0)
            {
                // Label for the unit row.
                grid[row, col++] = createColHeader("KEY_UNIT");
            }
            // Unit used for display, the same one the range and trigger level are converted to.
            grid[row++, col] = createCell(m_measurementList.viewingOptions.getViewingUnit(ch));

            // plot mode
            col = iColBase;
            // Plot mode row label is written only for the first channel.
            if (iColBase == 0)
            {
                // Label for the plot mode row.
                grid[row, col++] = createColHeader("KEY_DLG_CHANNEL_PLOT_MODE");
            }
            // The display type name is taken as is from the viewing options.
            grid[row++, col] = createCell(ch.viewingOptions.viwingTypeName);

            // input
            col = iColBase;
            // Input row label is written only for the first channel.
            if (iColBase == 0)
            {
                // Label for the input row.
                grid[row, col++] = createColHeader("KEY_INPUT");
            }
            // Input type name of the channel.
            grid[row++, col] = createCell(ch.inputTypeName);

            // visible
            col = iColBase;
            // Visibility row label is written only for the first channel.
            if (iColBase == 0)
            {
                // Label for the visibility row.
                grid[row, col++] = createColHeader("KEY_VISIBLE");
            }
            // Visibility is shown as localized yes or no.
            if (ch.viewingOptions.visible)
            {
                // Visible channel.
                grid[row++, col] = createCell(StringLoader.getInstance().LoadString("KEY_YES"));
            }
            else
            {
                // Hidden channel.
                grid[row++, col] = createCell(StringLoader.getInstance().LoadString("KEY_NO"));
            }

            // abtast
            col = iColBase;
            // Point measurements show the channel's own value count; others show its save
            // interval.
            if (isPointMeasure)
            {
                // Point count label is written only for the first channel.
                if (iColBase == 0)
                {
                    // Label for the point count row.
                    grid[row, col++] = createColHeader("KEY_POINTS");
                }
                // Count of the channel's actual values.
                grid[row++, col] = createCell(ch.actValues.Count.ToString());
            }
            else
            {
                // Save rate label is written only for the first channel.
                if (iColBase == 0)
                {
                    // Label for the save rate row.
                    grid[row, col++] = createColHeader("KEY_SAVE_RATE");
                }
                // Channel interval followed by the localized millisecond unit.
                grid[row++, col] = createCell(ch.interval + " "
                                                 + StringLoader.getInstance().LoadString("KEY_UNIT_TIME_MS"));
            }

            // axis role
            col = iColBase;
            // Axis row label is written only for the first channel.
            if (iColBase == 0)
            {
                // Label for the axis row.
                grid[row, col++] = createColHeader("KEY_AXIS");
            }
            // xaxis
            if ((m_measurementList.viewingOptions.xAxisProperties.xBaseChannels[0] == ch.short_name) || 
                (m_measurementList.viewingOptions.xAxisProperties.xBaseChannels[1] == ch.short_name) || 
                (m_measurementList.viewingOptions.xAxisProperties.xBaseChannels[2] == ch.short_name))
            {
                // Channel serves as an X axis base.
                grid[row++, col] = createCell(StringLoader.getInstance().LoadString("KEY_XAXIS"));
            }
            else
            {
                // yaxis
                grid[row++, col] =
                    createCell(StringLoader.getInstance().LoadString("KEY_YAXIS")
                               + " " + (ch.viewingOptions.yAxis + 1).ToString());
            }

            // time offset
            col = iColBase;
            // Time offset row label is written only for the first channel.
            if (iColBase == 0)
            {
                // Label for the time offset row.
                grid[row, col++] = createColHeader("KEY_TIME_OFFSET");
            }
            // Point measurements have no time axis, so the offset is shown as a dash.
            if (isPointMeasure)
            {
                // Dash for point measurements.
                grid[row++, col] = createCell("-");
            }
            else
            {
                // Offset is shown with default ToString formatting, without a unit.
                grid[row++, col] = createCell(ch.viewingOptions.timeOffset.ToString());
            }

            // y-offset
            col = iColBase;
            // Y offset row label is written only for the first channel.
            if (iColBase == 0)
            {
                // Label for the Y offset row.
                grid[row, col++] = createColHeader("KEY_Y_OFFSET");
            }
            // Offset is formatted with the shared standard number format.
            grid[row++, col]
                = createCell(String.Format("{0}",
                                           ValFormat.StdFormat(ch.viewingOptions.yOffset)));

            // filter on/off
            col = iColBase;
            // Filter row label is written only for the first channel.
            if (iColBase == 0)
            {
                // Label for the filter row.
                grid[row, col++] = createColHeader("KEY_FILTERED");
            }
            // Last of the twelve rows; afterwards col is advanced so the next channel uses the
            // next column.
            if (ch.Filtered)
            {
                // Filtered channel.
                grid[row++, col] =
                    createCell(StringLoader.getInstance().LoadString("KEY_YES"));
            }
            else
            {
                // Unfiltered channel.
                grid[row++, col] =
                    createCell(StringLoader.getInstance().LoadString("KEY_NO"));
            }

            // determine next column
            ++col;
        }

        void viewingOptionsToView(MeasurementViewingOptions viewingOptions, ref int col, ref int row)
        {
        }

        /// <summary>
        /// Every label cell is built here, with the key resolved through StringLoader.
        /// </summary>
        SourceGrid.Cells.ColumnHeader createColHeader(string text)
        {
            SourceGrid.Cells.ColumnHeader col
                = new SourceGrid.Cells.ColumnHeader(StringLoader.getInstance().LoadString(text));
            // Automatic sorting is turned off so clicking a label does not reorder the legend
            // rows.
            col.AutomaticSortEnabled = false;
            return col;
        }

        /// <summary>
        /// Value cells also go through LoadString, so values that match a string key are shown
        /// translated.
        /// </summary>
        Cell createCell(string text)
        {
            // A plain SourceGrid cell holds the resulting text.
            return new Cell(StringLoader.getInstance().LoadString(text));
        }

        /// <summary>
        /// Opens the same help topic that F1 uses, from the settings stored on the provider during
        /// load.
        /// </summary>
        private void buttonHelp_Click(object sender, EventArgs e)
        {
            // Namespace, navigator and keyword all come from the provider, so whatever UserLoad
            // set is what opens.
            Help.ShowHelp(this, helpProvider.HelpNamespace, helpProvider.GetHelpNavigator(this), helpProvider.GetHelpKeyword(this));
        }
    }
}
