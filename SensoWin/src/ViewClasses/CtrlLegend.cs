/*
 * A WinForms legend control that renders a measurement's channels as a SourceGrid table and writes
 * the user's edits back into the channels, the measurement and the settings. updateView rebuilds
 * the whole grid: a title row, a row with the editable measurement name plus either an online
 * filter selector or a button that opens a detail legend, a column-header row, then the channel
 * rows, with a scope-file selector row in the scope view. updateViewData only rewrites title and
 * value cells in place and relies on the online layout that updateView built. The measurement, MDI
 * child and channels must be set before updateView draws anything, and updateViewData also needs
 * the viewing options. Cell handlers find their channel from the clicked cell's position, then ask
 * the MDI child or its graph to redraw.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SourceGrid;
using System.Drawing.Printing;
using SourceGrid.Cells.Editors;
using SourceGrid.Cells.Controllers;
using SourceGrid.Cells.Views;
using SensoWin.Utilities;
using SensoWin.DataClasses;
using static SensoWin.DataClasses.ChannelViewingOptions;
using DevAge.Drawing;
using Button = SourceGrid.Cells.Button;
using Cell = SourceGrid.Cells.Cell;
using ColumnHeader = SourceGrid.Cells.ColumnHeader;
using ComboBox = SourceGrid.Cells.Editors.ComboBox;
using TextBox = SourceGrid.Cells.Editors.TextBox;

namespace SensoWin.ViewClasses
{
    public partial class CtrlLegend : UserControl, IChannelListView, IComparer<string>
    {
        /// <summary>
        /// Set only while Editor_Validated applies a name change, so that any updateView call
        /// reached during that work returns early instead of rebuilding the grid.
        /// </summary>
        private bool m_isUpdatingFromNameChange = false;
        private Measurement m_measurement;
        private bool m_isOnlineMode;
        private string m_shortComment = "";
        /// <summary>
        /// Current MDI file name, stored just before the scope file list is sorted so that Compare
        /// can rank names by how much of it they share.
        /// </summary>
        private string m_ComparePrimaryString = "";
        private MDIChild m_mdiChild;
        /// <summary>
        /// Kept so that Editor_Validated can write the committed name back into the cell it came
        /// from.
        /// </summary>
        private Cell measurementNameCell;
        private List<Channel> m_channels;
        /// <summary>
        /// Supplies each channel's display unit and the selected scope measurement file; updateView
        /// calls it for every channel row, so it must be set before the grid is built.
        /// </summary>
        private MeasurementViewingOptions m_viewingOptions;


        public CtrlLegend()
        {
            InitializeComponent();
        }

        public Measurement measurement
        {
            get
            {
                return m_measurement;
            }
            set
            {
                m_measurement = value;
            }
        }

        /// <summary>
        /// Text appended to the legend title by both updateView and updateViewData; setting it does
        /// not redraw anything by itself.
        /// </summary>
        public string shortComment
        {
            set
            {
                m_shortComment = value;
            }
        }

        /// <summary>
        /// Chooses the layout updateView builds: four value columns per channel row online, or an
        /// optional second channel block offline. It is read only when the grid is rebuilt.
        /// </summary>
        public bool isOnlineMode
        {
            set
            {
                m_isOnlineMode = value;
            }
            get
            {
                return m_isOnlineMode;
            }
        }

        public MDIChild mdiChild
        {
            get
            {
                return m_mdiChild;
            }
            set
            {
                m_mdiChild = value;
            }
        }

        /// <summary>
        /// Wired to the control's MouseWheel event. It rebuilds the layout, refills the online
        /// values, then calls Update so the result is painted right away.
        /// </summary>
        private void grid_MouseWheel(object sender, MouseEventArgs e)
        {
            updateView();
            updateViewData();
            Update();
        }


        private void CtrlLegendOnline_Load(object sender, EventArgs e)
        {
            updateView();
        }


        /// <summary>
        /// Returns without drawing while a name change is being applied, or while the measurement,
        /// MDI child or channel list is still null.
        /// </summary>
        public void updateView()
        {
            if (m_isUpdatingFromNameChange)
            {
                return;
            }
            if (m_measurement == null || m_mdiChild == null || m_channels == null)
            {
                return;
            }
            StringLoader resources = StringLoader.getInstance();

            bool isScope = m_mdiChild.GetCurrentViewType() == MDIChild.ViewType.eScope;

            // Four extra columns online (actual, min, max, reset). Offline, six extra columns hold
            // a second channel block when the scope view has more than 2 channels or another view
            // has more than 1; otherwise there are none. Example: offline, non-scope, 5 channels
            // gives 6 + 6 = 12 columns.
            int numLegendCols = 4;
            if (!m_isOnlineMode)
            {
                if (isScope)
                {
                    numLegendCols = m_channels.Count > 2 ? 6 : 0;
                }
                else 
                {
                    numLegendCols = m_channels.Count > 1 ? 6 : 0;
                }
            }

            // The grid is sized for three header rows plus one row per channel, with one more row
            // in the scope view for the scope file selector.
            int fixedRows = 3;
            int numChannels = m_channels.Count;
            if (m_mdiChild.GetCurrentViewType() == MDIChild.ViewType.eScope)
            {
                numChannels++;
            }


            // Editor controls that the grid is hosting get detached before the rows and columns
            // are cleared and rebuilt.
            foreach (Control subctrl in grid.Controls)
            {
                if (subctrl is System.Windows.Forms.ComboBox || subctrl is System.Windows.Forms.TextBox)
                {
                    subctrl.Parent = null;
                }
            }
            grid.Columns.Clear();
            grid.Rows.Clear();

            grid.Redim(fixedRows + numChannels, 6 + numLegendCols);
            grid.FixedRows = fixedRows;
            // The title row spans every column, so the static span limit is raised to at least the
            // column count.
            if (Grid.MaxSpan < grid.ColumnsCount)
            {
                Grid.MaxSpan = grid.ColumnsCount;
            }

            int row = 0;

            // The title is the legend caption followed by the project date if one is set,
            // otherwise the measurement's short date and long time, then the short comment.
            // updateViewData builds the same text.
            string title = resources.LoadString("KEY_LEGEND");
            if (measurement != null)
            {
                if (measurement.SMCProjectProperties != null && measurement.SMCProjectProperties.Date != null && measurement.SMCProjectProperties.Date.Length > 0)
                {
                    title += "  " + measurement.SMCProjectProperties.Date + "  " + m_shortComment;
                }
                else
                {
                    title += "  " + measurement.dateTime.ToShortDateString() + "  "
                        + measurement.dateTime.ToLongTimeString() + "  " + m_shortComment;
                }
            }

            grid[row, 0] = new ColumnHeader(title);
            ((ColumnHeader)grid[row, 0]).AutomaticSortEnabled = false;

            // Online, the title covers the six channel columns and a value-view header covers the
            // remaining four; offline, the title covers the full width.
            if (m_isOnlineMode)
            {
                grid[row, 0].ColumnSpan = 6;
                grid[row, 6] = new ColumnHeader(resources.LoadString("KEY_LEGEND_VALUE_VIEW"));
                ((ColumnHeader)grid[row, 6]).AutomaticSortEnabled = false;
                grid[row, 6].ColumnSpan = numLegendCols;
            }
            else
            {
                grid[row, 0].ColumnSpan = 6 + numLegendCols;
            }

            row++;

            grid[row, 0] = new ColumnHeader(resources.LoadString("KEY_MEASUREMENT_NAME"));
            ((ColumnHeader)grid[row, 0]).AutomaticSortEnabled = false;
            // The label spans 3 columns when there are extra columns and 2 when there are none;
            // the name cell starts right after it and, at this point, reaches column 6. Example:
            // label span 3 puts the name at column 3 with span 3.
            grid[row, 0].ColumnSpan = numLegendCols > 0 ? 3 : 2;

            if (measurement != null)
            {
                measurementNameCell = new Cell(measurement.name);
                // A text editor makes the name editable; its Validated event commits the new name
                // through Editor_Validated.
                TextBox te = new TextBox(typeof(string));
                ((SourceGrid.Cells.Virtual.CellVirtual)measurementNameCell).Editor = te;
                te.Control.Validated += new EventHandler(Editor_Validated);
                grid[row, grid[row, 0].ColumnSpan] = measurementNameCell;
            }
            else
            {
                grid[row, grid[row, 0].ColumnSpan] = new Cell(resources.LoadString("KEY_NOT_AVAILABLE"));
            }
            grid[row, grid[row, 0].ColumnSpan].ColumnSpan = 6 - grid[row, 0].ColumnSpan;

            if (m_isOnlineMode)
            {
                grid[row, 6] = new ColumnHeader(resources.LoadString("KEY_VALUE_FILTER"));
                ((ColumnHeader)grid[row, 6]).AutomaticSortEnabled = false;
                // The filter label takes all online columns except the last three. numLegendCols is
                // 4 here, so the label spans column 6 and the combo box sits in column 7.
                grid[row, 6].ColumnSpan = numLegendCols - 3;
                // The four filter choices read as a number, a space and the time unit;
                // Control_SelectedIndexChanged parses the leading number back out.
                string[] items = { String.Format("{0} {1}", 0, resources.LoadString("KEY_UNIT_TIME_MS")),
                    String.Format("{0} {1}", 100, resources.LoadString("KEY_UNIT_TIME_MS")),
                    String.Format("{0} {1}", 300, resources.LoadString("KEY_UNIT_TIME_MS")),
                    String.Format("{0} {1}", 1000, resources.LoadString("KEY_UNIT_TIME_MS")) };
                ComboBox c = new ComboBox(typeof(string), items, true);
                c.Control.SelectedIndexChanged += new System.EventHandler(Control_SelectedIndexChanged);
                // The cell shows the currently stored filter in the same format as the choices.
                grid[row, 6 + numLegendCols - 3] = new Cell(String.Format("{0} {1}", BasicSettings.getInstance().onlineFilter, resources.LoadString("KEY_UNIT_TIME_MS")));
                grid[row, 6 + numLegendCols - 3].Editor = c;
                // DropDownList allows only the listed choices, no free text.
                c.Control.DropDownStyle = ComboBoxStyle.DropDownList;

            }
            else
            {
                // Offline, the name cell is widened so that only the last two columns stay free
                // for the legend button. Example with 12 columns and label span 3: the name sits
                // at column 3 with span 7 and the button at column 10 with span 2.
                grid[row, grid[row, 0].ColumnSpan].ColumnSpan = 6 + numLegendCols - grid[row, 0].ColumnSpan - 2;
                Button LegendCellButton = new Button(resources.LoadString("KEY_BUTTON_VIEW_LEGEND"));
                LegendCellButton.Image = Properties.Resources.Kanalinformationen;
                SourceGrid.Cells.Controllers.Button LegendCellClickController = new SourceGrid.Cells.Controllers.Button();
                LegendCellClickController.Executed += LegendCellButton_Click;
                LegendCellButton.Controller.AddController(LegendCellClickController);
                grid[row, grid.ColumnsCount - 2] = LegendCellButton;
                grid[row, grid.ColumnsCount - 2].ColumnSpan = 2;
            }
            row++;

            // The first six headers describe a channel block; offline with extra columns, they
            // repeat for the second block starting at column 6.
            grid[row, 0] = new ColumnHeader(resources.LoadString("KEY_CHANNEL"));
            grid[row, 1] = new ColumnHeader(resources.LoadString("KEY_INPUT"));
            grid[row, 2] = new ColumnHeader(resources.LoadString("KEY_NAME"));
            grid[row, 3] = new ColumnHeader(resources.LoadString("KEY_VIEWING_FORMAT"));
            grid[row, 4] = new ColumnHeader(resources.LoadString("KEY_UNIT"));
            grid[row, 5] = new ColumnHeader(resources.LoadString("KEY_VISIBLE"));

            if (m_isOnlineMode)
            {
                grid[row, 6] = new ColumnHeader(resources.LoadString("KEY_DATA_VIEW_TYPE_ACT"));
                grid[row, 7] = new ColumnHeader(resources.LoadString("KEY_DATA_VIEW_TYPE_MIN") + " *");
                grid[row, 8] = new ColumnHeader(resources.LoadString("KEY_DATA_VIEW_TYPE_MAX") + " *");
                grid[row, 9] = new ColumnHeader(resources.LoadString("KEY_RESET"));
            }
            else
            {
                if (numLegendCols >= 6)
                {
                    grid[row, 6] = new ColumnHeader(resources.LoadString("KEY_CHANNEL"));
                    grid[row, 7] = new ColumnHeader(resources.LoadString("KEY_INPUT"));
                    grid[row, 8] = new ColumnHeader(resources.LoadString("KEY_NAME"));
                    grid[row, 9] = new ColumnHeader(resources.LoadString("KEY_VIEWING_FORMAT"));
                    grid[row, 10] = new ColumnHeader(resources.LoadString("KEY_UNIT"));
                    grid[row, 11] = new ColumnHeader(resources.LoadString("KEY_VISIBLE"));
                }
            }

            // Sorting stays off on every header in this row, because updateViewData and the click
            // handlers find channels by row and column position.
            for (int i1 = 0; i1 < grid.ColumnsCount; i1++)
            {
                if (grid[row, i1] is ColumnHeader)
                {
                    ((ColumnHeader)grid[row, i1]).AutomaticSortEnabled = false;
                }
            }

            row++;
            int col = 0;

            // One click controller is shared by all visibility check boxes; its handler finds the
            // channel from the clicked cell's position.
            SourceGrid.Cells.Controllers.Button visibleButtonClickController = new SourceGrid.Cells.Controllers.Button();
            visibleButtonClickController.Executed += visibleCheckBox_Click;

            // One viewing-type editor is shared by all viewing-format cells; each channel's
            // current type name is added to its items as the rows are built.
            ViewTypeCombo viewingTypeComboBox = new ViewTypeCombo(typeof(string), m_channels);
            viewingTypeComboBox.Control.DropDownStyle = ComboBoxStyle.DropDownList;
            viewingTypeComboBox.Control.SelectedIndexChanged += new System.EventHandler(ViewType_SelectedIndexChanged);

            // Becomes false once the scope selector row has been inserted, so channel buttons
            // created after it get no click controller.
            bool allowdigitalChannelChange = true;
            foreach (Channel channel in m_channels)
            {
                // In the scope view, the selector row goes in just before the first channel whose
                // short name starts with 'S'. Clearing isScope makes that happen once only, and a
                // half-filled row (second block pending) is closed first.
                if (isScope && channel.short_name[0] == 'S')
                {
                    isScope = false;
                    if (col > 0)
                    {
                        col = 0;
                        row++;
                    }
                    addScopeSelectionRow(row, numLegendCols > 0 ? 3 : 2);
                    allowdigitalChannelChange = false;
                    row++;
                }

                Button c = new Button(channel.short_name);
                System.Drawing.Color nextLineColor = channel.viewingOptions.color;
                // The channel button's swatch is 12 pixels wide and as tall as the channel's line
                // width, filled with its line color.
                Bitmap bi = new Bitmap(12, channel.viewingOptions.width);
                for (int cx = 0; cx < bi.Width; cx++)
                {
                    for (int cy = 0; cy < bi.Height; cy++)
                    {
                        bi.SetPixel(cx, cy, nextLineColor);
                    }
                }
                c.Image = bi;
                if (allowdigitalChannelChange)
                {
                    SourceGrid.Cells.Controllers.Button cButtonClickController = new SourceGrid.Cells.Controllers.Button();
                    cButtonClickController.Executed += ChannelCellButton_Click;
                    c.Controller.AddController(cButtonClickController);
                }

                // col is 0 for the left block or 6 for the right block, so the six channel cells
                // keep the same relative layout in both blocks.
                grid[row, col] = c;
                grid[row, 1 + col] = new Cell(channel.inputTypeName);
                grid[row, 2 + col] = new Cell(channel.Name);
                grid[row, 3 + col] = new Cell(channel.viewingOptions.viwingTypeName);
                viewingTypeComboBox.Control.Items.Add(grid[row, 3 + col].DisplayText);
                grid[row, 3 + col].Editor = viewingTypeComboBox;

                grid[row, 4 + col] = new Cell(m_viewingOptions.getViewingUnit(channel));
                SourceGrid.Cells.CheckBox visibleCheckBox = new SourceGrid.Cells.CheckBox("", channel.viewingOptions.visible);
                visibleCheckBox.Controller.AddController(visibleButtonClickController);
                grid[row, 5 + col] = visibleCheckBox;
                // Online, every channel has its own row. The actual, min and max cells start at 0
                // until updateViewData fills them, and the reset button sits in column 9.
                if (m_isOnlineMode)
                {
                    grid[row, 6] = new Cell(0);
                    grid[row, 7] = new Cell(0);
                    grid[row, 8] = new Cell(0);
                    Button minMaxButton = new Button(resources.LoadString("KEY_RESET_MIN_MAX"));
                    SourceGrid.Cells.Controllers.Button minMaxButtonClickController = new SourceGrid.Cells.Controllers.Button();
                    minMaxButtonClickController.Executed += minMaxButtonClickEvent_Executed;
                    minMaxButton.Controller.AddController(minMaxButtonClickController);
                    grid[row, 9] = minMaxButton;
                    row++;
                    col = 0;
                }
                else
                {
                    // Offline with a second block, channels alternate between the left and right
                    // halves of a row. Example: channels A, B and C give row 3 col 0, row 3 col 6,
                    // then row 4 col 0.
                    if (col == 0 && numLegendCols >= 6)
                    {
                        col = 6;
                    }
                    else
                    {
                        row++;
                        col = 0;
                    }
                }
            }
            // In the scope view with no channel starting with 'S', the scope selector row is
            // appended after all channels.
            if (isScope)
            {
                isScope = false;
                if (col > 0)
                {
                    col = 0;
                    row++;
                }
                addScopeSelectionRow(row, numLegendCols > 0 ? 3 : 2);
                row++;
            }

            // Form size update, to force control resize
            Size newSize = Size;
            // The one-pixel grow and shrink raises SizeChanged twice, and its handler calls
            // AutoSizeCells for the new content.
            newSize.Height += 1;
            Size = newSize;
            Invalidate();
            newSize.Height -= 1;
            Size = newSize;
            Invalidate();
            grid.BorderStyle = BorderStyle.FixedSingle;

        }

        /// <summary>
        /// Builds the scope file selector in the given row: a header spanning span columns, then a
        /// combo box cell covering the rest of the row.
        /// </summary>
        private void addScopeSelectionRow(int row, int span)
        {
            StringLoader resources = StringLoader.getInstance();
            grid[row, 0] = new ColumnHeader(resources.LoadString("KEY_SCOPE_MEASUREMENT"));
            ((ColumnHeader)grid[row, 0]).AutomaticSortEnabled = false;
            grid[row, 0].ColumnSpan = span;
            ComboBox c = new ComboBox(typeof(string));
            c.Control.SelectedIndexChanged += new EventHandler(ScopeFile_SelectedIndexChanged);
            c.Control.DropDownStyle = ComboBoxStyle.DropDownList;
            // The first entry always stands for the last saved measurement and is the default
            // selection.
            string savedFile = StringLoader.getInstance().LoadString("KEY_SCOPE_LAST_SAVED_MEASUREMENT");
            c.Control.Items.Add(savedFile);
            c.Control.SelectedIndex = 0;
            // Files with the six scope extensions in the MDI child's scope directory are collected
            // and shown by file name only.
            string path = m_mdiChild.GetScopeFilePath();
            List<string> files = new List<string>();
            files.AddRange(Directory.GetFiles(path, "*.scem"));
            files.AddRange(Directory.GetFiles(path, "*.sceo"));
            files.AddRange(Directory.GetFiles(path, "*.scpm"));
            files.AddRange(Directory.GetFiles(path, "*.scpo"));
            files.AddRange(Directory.GetFiles(path, "*.sccm"));
            files.AddRange(Directory.GetFiles(path, "*.scco"));
            for (int i = 0; i < files.Count; i++)
            {
                files[i] = Path.GetFileName(files[i]);
            }
            // Compare reads this field, so it must be set before files.Sort(this) runs; the
            // combo's own sorting is off to keep the custom order.
            m_ComparePrimaryString = Path.GetFileName(m_mdiChild.filename);
            c.Control.Sorted = false;
            files.Sort(this);
            // Files are appended after the first entry. A file equal to the stored
            // ScopeMeasurementFile becomes the selection, and its name becomes the cell text.
            foreach (string i in files)
            {
                int index = c.Control.Items.Add(i);
                if (index == 0 || i == m_viewingOptions.ScopeMeasurementFile)
                {
                    c.Control.SelectedIndex = index;
                    savedFile = i;
                }
            }
            grid[row, grid[row, 0].ColumnSpan] = new Cell(savedFile);
            // The value cell spans from the end of the label to the last grid column.
            grid[row, grid[row, 0].ColumnSpan].ColumnSpan = grid.Columns.Count - grid[row, 0].ColumnSpan;
            grid[row, grid[row, 0].ColumnSpan].Editor = c;
        }

        /// <summary>
        /// Applies a scope file choice only while the grid has an active cell position, and ignores
        /// a null value.
        /// </summary>
        private void ScopeFile_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!grid.Selection.ActivePosition.IsEmpty())
            {
                string scopeFile = "";
                if (((DevAge.Windows.Forms.DevAgeComboBox)sender).Value != null)
                {
                    scopeFile = ((DevAge.Windows.Forms.DevAgeComboBox)sender).Value.ToString();
                }
                else
                {
                    return;
                }

                // The last-saved entry is stored as an empty ScopeMeasurementFile; any other entry
                // is stored as its file name.
                string oldScopeFile = m_viewingOptions.ScopeMeasurementFile;
                if (scopeFile != StringLoader.getInstance().LoadString("KEY_SCOPE_LAST_SAVED_MEASUREMENT"))
                {
                    m_viewingOptions.ScopeMeasurementFile = scopeFile;
                }
                else
                {
                    m_viewingOptions.ScopeMeasurementFile = "";
                }

                // Only a real change detaches the combo from the grid and triggers the MDI child's
                // redraw.
                if (oldScopeFile != m_viewingOptions.ScopeMeasurementFile)
                {
                    ((DevAge.Windows.Forms.DevAgeComboBox)sender).Parent = null;
                    mdiChild.updateView();
                }
            }
        }

        /// <summary>
        /// The viewing-format cell sits three columns right of the channel button, so the channel
        /// name is read at the active column minus 3.
        /// </summary>
        private void ViewType_SelectedIndexChanged(object sender, EventArgs e)
        {
            StringLoader resources = StringLoader.getInstance();
            if (!grid.Selection.ActivePosition.IsEmpty())
            {
                string ch_name = (string)grid[grid.Selection.ActivePosition.Row, grid.Selection.ActivePosition.Column - 3].Value;
                Channel currChannel = GetChannelByName(ch_name);
                if (currChannel != null && ((DevAge.Windows.Forms.DevAgeComboBox)sender).Value != null)
                {
                    string comboValue = ((DevAge.Windows.Forms.DevAgeComboBox)sender).Value.ToString();
                    // A type is accepted only if the channel has the data it needs: actual values
                    // for ACT, min or max values for MIN or MAX, and both min and max values for
                    // MIN_MAX and MIDDLE. Otherwise the combo goes back to the channel's current
                    // type name.
                    if (comboValue == resources.LoadString("KEY_DATA_VIEW_TYPE_ACT") && currChannel.actValues.Count > 0)
                    {
                        currChannel.viewingOptions.viwingType = ViewingType.ACT;
                    }
                    else if (comboValue == resources.LoadString("KEY_DATA_VIEW_TYPE_MIN") && currChannel.minValues.Count > 0)
                    {
                        currChannel.viewingOptions.viwingType = ViewingType.MIN;
                    }
                    else if (comboValue == resources.LoadString("KEY_DATA_VIEW_TYPE_MAX") && currChannel.maxValues.Count > 0)
                    {
                        currChannel.viewingOptions.viwingType = ViewingType.MAX;
                    }
                    else if (comboValue == resources.LoadString("KEY_DATA_VIEW_TYPE_MIN_MAX") && currChannel.minValues.Count > 0 && currChannel.maxValues.Count > 0)
                    {
                        currChannel.viewingOptions.viwingType = ViewingType.MIN_MAX;
                    }
                    else if (comboValue == resources.LoadString("KEY_DATA_VIEW_TYPE_MID") && currChannel.minValues.Count > 0 && currChannel.maxValues.Count > 0)
                    {
                        currChannel.viewingOptions.viwingType = ViewingType.MIDDLE;
                    }
                    else
                    {
                        ((DevAge.Windows.Forms.DevAgeComboBox)sender).SelectedItem = currChannel.viewingOptions.viwingTypeName;
                    }
                    // The graph is redrawn whether or not the type changed.
                    mdiChild.graph.updateView();
                }
            }
        }


        /// <summary>
        /// The guard is set around the update so that the grid, including the text box being
        /// validated, is not rebuilt while the new name spreads to the measurement, the name cell
        /// and the MDI window caption.
        /// </summary>
        private void Editor_Validated(object sender, EventArgs e)
        {
            m_isUpdatingFromNameChange = true;
            if (m_measurement != null)
            {
                m_measurement.name = ((DevAge.Windows.Forms.DevAgeTextBox)sender).Text;
                measurementNameCell.Value = m_measurement.name;
                mdiChild.Text = m_measurement.name;
            }
            mdiChild.updateView();
            m_isUpdatingFromNameChange = false;
        }

        /// <summary>
        /// The reset button sits in column 9 and the channel button in column 0, so the channel
        /// name is read nine columns to its left.
        /// </summary>
        private void minMaxButtonClickEvent_Executed(object sender, EventArgs e)
        {
            string channelName = grid[((CellContext)sender).Position.Row, ((CellContext)sender).Position.Column - 9].Value.ToString();
            Channel channel = GetChannelByName(channelName);
            if (channel != null)
            {
                // After the channel's filtered min and max are reset, the value cells are refilled
                // at once.
                channel.resetFilterMinMax();
                updateViewData();
            }
        }

        private void visibleCheckBox_Click(object sender, EventArgs e)
        {
            // The visible check box sits five columns to the right of the channel button.
            string channelName = grid[((CellContext)sender).Position.Row, ((CellContext)sender).Position.Column - 5].Value.ToString();
            Channel channel = GetChannelByName(channelName);
            if (channel != null)
            {
                // Flips the channel's stored visibility, then asks the MDI child to redraw.
                channel.viewingOptions.visible = !channel.viewingOptions.visible;
                mdiChild.updateView();
            }
        }

        /// <summary>
        /// The channel button opens the detail legend with the properties of all channels.
        /// </summary>
        private void ChannelCellButton_Click(object sender, EventArgs e)
        {
            LegendCellButton_Click(sender, e);
        }

        /// <summary>
        /// Takes the number before the first space of the chosen item, so "300 " plus the unit
        /// stores 300 as the online filter and saves the settings. An item without a leading number
        /// changes nothing.
        /// </summary>
        private void Control_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (((DevAge.Windows.Forms.DevAgeComboBox)sender).SelectedItem != null)
            {
                string[] tokens = ((DevAge.Windows.Forms.DevAgeComboBox)sender).SelectedItem.ToString().Split(' ');
                int val;
                if (tokens.Length >= 1 && int.TryParse(tokens[0], out val))
                {
                    BasicSettings.getInstance().onlineFilter = val;
                    BasicSettings.SerializeObject(BasicSettings.getInstance());
                }
            }
        }

        /// <summary>
        /// Does nothing offline or before channels and viewing options are set. It assumes the
        /// online layout from updateView, with one row per channel in list order starting at
        /// FixedRows.
        /// </summary>
        public void updateViewData()
        {
            if (!m_isOnlineMode || m_channels == null || m_viewingOptions == null)
            {
                return;
            }

            string title = StringLoader.getInstance().LoadString("KEY_LEGEND");
            if (measurement != null)
            {
                if (measurement.SMCProjectProperties != null && measurement.SMCProjectProperties.Date != null && measurement.SMCProjectProperties.Date.Length > 0)
                {
                    title += "  " + measurement.SMCProjectProperties.Date + "  " + m_shortComment;
                }
                else
                {
                    title += "  " + measurement.dateTime.ToShortDateString() + "  "
                        + measurement.dateTime.ToLongTimeString() + "  " + m_shortComment;
                }
            }
            grid[0, 0].Value = title;

            int row = grid.FixedRows;
            foreach (Channel channel in m_channels)
            {
                // A first cell spanning several columns marks the scope selector row, which holds
                // no channel values, so that row is skipped.
                if (grid[row, 0].ColumnSpan > 1)
                {
                    row++;
                }
                string u = m_viewingOptions.getViewingUnit(channel);
                // Values are converted from the channel's own unit to the display unit from the
                // viewing options before formatting.
                grid[row, 6].Value = ValFormat.StdFormat(UnitConverter.convertValue(channel.filteredACT, channel.Unit, u));
                // For channels that either input description reports as digital, min is shown as 0
                // and max as the last recorded max value, or 0 when there is none.
                if (!SMPInputDescription.IsDigital(channel.inputType) && !SMCInputDescription.IsDigital(channel.inputType))
                {
                    grid[row, 7].Value = ValFormat.StdFormat(UnitConverter.convertValue(channel.filteredMIN, channel.Unit, u));
                    grid[row, 8].Value = ValFormat.StdFormat(UnitConverter.convertValue(channel.filteredMAX, channel.Unit, u));
                }
                else
                {
                    grid[row, 7].Value = ValFormat.StdFormat(UnitConverter.convertValue(0.0, channel.Unit, u));
                    double maxVal = 0.0;
                    if (channel.maxValues.Count > 0)
                    {
                        maxVal = channel.maxValues[channel.maxValues.Count - 1];
                    }
                    grid[row, 8].Value = ValFormat.StdFormat(UnitConverter.convertValue(maxVal, channel.Unit, u));
                }
                row++;
            }
        }

        private void LegendCellButton_Click(object sender, EventArgs e)
        {
            DlgLegendView dlg = new DlgLegendView();
            dlg.measurementList = m_mdiChild.measurementList;
            dlg.ShowDialog();
        }

        private void CtrlLegend_SizeChanged(object sender, EventArgs e)
        {
            grid.AutoSizeCells();
        }

        /// <summary>
        /// Only a call with nextRow 0 draws: first the three header rows, then the remaining
        /// visible rows placed below the height the header used. It returns -1 in every case.
        /// </summary>
        public int PrintView(PrintPageEventArgs e, Rectangle bounds, int nextRow, MeasurementList measurementList)
        {
            if ((nextRow == 0))
            {
                int height = 0;
                int fixedRows = 3;
                grid.PrintView(e, bounds, 0, fixedRows, 0, -1, measurementList, out height);
                List<int> visibleRows = grid.GetVisibleRows(true);
                if (visibleRows.Count > fixedRows)
                {
                    grid.PrintView(e, new Rectangle(bounds.X, bounds.Y + height, bounds.Width, bounds.Height - height),
                        visibleRows[fixedRows], visibleRows.Count - fixedRows, 0, -1, measurementList);
                }
            }
            return -1;
        }

        /// <summary>
        /// Prefixes each name with one 'Z' per leading character it shares with
        /// m_ComparePrimaryString, then compares in reverse (descending). Example with the primary
        /// "abc.scem": "abd.scem" becomes "ZZabd.scem" and "xyz.sceo" stays as it is.
        /// </summary>
        public int Compare(string x, string y)
        {
            string x1 = "";
            string y1 = "";

            for (int i1 = 0; i1 < x.Length && i1 < m_ComparePrimaryString.Length; i1++)
            {
                if (x[i1] != m_ComparePrimaryString[i1])
                {
                    break;
                }
                x1 += "Z";
            }

            for (int i1 = 0; i1 < y.Length && i1 < m_ComparePrimaryString.Length; i1++)
            {
                if (y[i1] != m_ComparePrimaryString[i1])
                {
                    break;
                }
                y1 += "Z";
            }

            x = x1 + x;
            y = y1 + y;

            // Comparing y to x instead of x to y reverses the order, which tends to move the
            // Z-prefixed names ahead of names starting with lower letters.
            return (y.CompareTo(x));
        }

        /// <summary>
        /// Linear search by short name; returns the first match or null, and handlers skip their
        /// work on null.
        /// </summary>
        private Channel GetChannelByName(string ch_name)
        {
            foreach (Channel ch in m_channels)
            {
                if (ch.short_name == ch_name)
                {
                    return ch;
                }
            }
            return null;
        }
        /// <summary>
        /// Setting the list does not redraw; updateView and updateViewData read it on their next
        /// call.
        /// </summary>
        public List<Channel> channels
        {
            set
            {
                m_channels = value;
            }
            get
            {
                return m_channels;
            }
        }
        public MeasurementViewingOptions viewingOptions
        {
            set
            {
                m_viewingOptions = value;
            }
            get
            {
                return m_viewingOptions;
            }
        }

        /// <summary>
        /// Scrolling rebuilds the layout and values the same way as the mouse wheel, then repaints
        /// the grid.
        /// </summary>
        private void grid_VScrollPositionChanged(object sender, SourceGrid.ScrollPositionChangedEventArgs e)
        {
            updateView();
            updateViewData();
            grid.Update();
        }

        protected override void Dispose(bool disposing)
        {
            // The channel and measurement references are cleared before the components are
            // disposed.
            m_channels = null;
            m_measurement = null;
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
