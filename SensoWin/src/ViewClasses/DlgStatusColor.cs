/*
 * Shows a modal grid dialog for editing each channel's five status colours and the six boundary
 * values that separate them. On load, UserLoad builds one row per channel. Each boundary value is
 * converted from the channel's own unit into the viewing unit given by the viewing options. Each
 * colour is stored as a solid bitmap on a grid button. Editor_Validating keeps every boundary
 * between its left and right neighbours, and ColorCellButton_Click repaints a button's bitmap.
 * buttonOK_Click reads the grid back, converts values to the channel unit and writes them into
 * each channel's viewing options.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevAge.Windows.Forms;
using Microsoft.VisualBasic;
using SensoWin.DataClasses;
using SensoWin.Utilities;
using SourceGrid;
using SourceGrid.Cells;
using SourceGrid.Cells.Editors;
using Button = SourceGrid.Cells.Button;
using Cell = SourceGrid.Cells.Cell;
using ColumnHeader = SourceGrid.Cells.ColumnHeader;

namespace SensoWin.ViewClasses
{
    public class DlgStatusColor : Form
    {
        /// <summary>
        /// Used to look up each channel's viewing unit, so it must be set before the form loads
        /// whenever channels is non-empty.
        /// </summary>
        private MeasurementViewingOptions m_viewingOptions = null;

        private IContainer components = null;
        private System.Windows.Forms.Button buttonOK;
        private TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Button buttonCancel;
        private TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Button buttonHelp;
        private HelpProvider helpProvider;
        private GroupBox groupBoxState;
        private Grid grid;
        private ColorDialog colorDialog;

        public DlgStatusColor()
        {
            InitializeComponent();
        }

        public List<Channel> channels
        {
            get { return m_channels; }
            set { m_channels = value; }
        }

        /// <summary>
        /// Starts as an empty list, so a dialog shown without assigning channels gets a grid with
        /// only its two header rows.
        /// </summary>
        private List<Channel> m_channels = new List<Channel>();

        public MeasurementViewingOptions viewingOptions
        {
            get { return m_viewingOptions; }
            set { m_viewingOptions = value; }
        }

        /// <summary>
        /// Handles the Load event. The designer leaves string keys in the control texts, and these
        /// are replaced with localized strings here, before the grid is built.
        /// </summary>
        private void UserLoad(object sender, EventArgs e)
        {
            StringLoader stringLoader = StringLoader.getInstance();

            Text = stringLoader.LoadString(Text);
            buttonOK.Text = stringLoader.LoadString(buttonOK.Text);
            buttonCancel.Text = stringLoader.LoadString(buttonCancel.Text);
            buttonHelp.Text = stringLoader.LoadString(buttonHelp.Text);

            var settings = BasicSettings.getInstance();
            helpProvider.HelpNamespace = settings.helpFile;
            helpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
            // buttonHelp_Click reads this topic back from the help provider instead of repeating
            // it.
            helpProvider.SetHelpKeyword(this, "BEARBEITEN_STATUSFARBEN.htm");

            // One editor instance is shared by every boundary-value cell, so its Validating
            // handler covers them all.
            ValueEditor valueEditor = new ValueEditor();
            valueEditor.Control.Validating += Editor_Validating;

            if (m_channels != null)
            {
                // Uses two header rows plus one row per channel. The 15 columns are four
                // descriptive columns, then a "from" value at column 4, then five colour/"to"
                // pairs at columns 5 to 14.
                grid.Redim(2 + m_channels.Count, 15);
                grid.FixedRows = 2;
                grid[0, 0] = new ColumnHeader("");
                grid[0, 0].ColumnSpan = 4;
                ((ColumnHeader) grid[0, 0]).AutomaticSortEnabled = false;

                // The first band header spans the "from" column and the first colour/"to" pair
                // (columns 4 to 6). Each later header spans one pair.
                grid[0, 4] = new ColumnHeader(stringLoader.LoadString("KEY_DLG_STATUS_COLOR_FIELD_1"));
                grid[0, 4].ColumnSpan = 3;
                ((ColumnHeader) grid[0, 4]).AutomaticSortEnabled = false;

                grid[0, 7] = new ColumnHeader(stringLoader.LoadString("KEY_DLG_STATUS_COLOR_FIELD_2"));
                grid[0, 7].ColumnSpan = 2;
                ((ColumnHeader) grid[0, 7]).AutomaticSortEnabled = false;

                grid[0, 9] = new ColumnHeader(stringLoader.LoadString("KEY_DLG_STATUS_COLOR_FIELD_3"));
                grid[0, 9].ColumnSpan = 2;
                ((ColumnHeader) grid[0, 9]).AutomaticSortEnabled = false;

                grid[0, 11] = new ColumnHeader(stringLoader.LoadString("KEY_DLG_STATUS_COLOR_FIELD_4"));
                grid[0, 11].ColumnSpan = 2;
                ((ColumnHeader) grid[0, 11]).AutomaticSortEnabled = false;

                grid[0, 13] = new ColumnHeader(stringLoader.LoadString("KEY_DLG_STATUS_COLOR_FIELD_5"));
                grid[0, 13].ColumnSpan = 2;
                ((ColumnHeader) grid[0, 13]).AutomaticSortEnabled = false;


                grid[1, 0] = new ColumnHeader(stringLoader.LoadString("KEY_CHANNEL"));

                grid[1, 1] = new ColumnHeader(stringLoader.LoadString("KEY_INPUT"));

                grid[1, 2] = new ColumnHeader(stringLoader.LoadString("KEY_NAME"));

                grid[1, 3] = new ColumnHeader(stringLoader.LoadString("KEY_UNIT"));

                grid[1, 4] = new ColumnHeader(stringLoader.LoadString("KEY_FROM"));



                ((ColumnHeader) grid[1, 0]).AutomaticSortEnabled = false;
                ((ColumnHeader) grid[1, 1]).AutomaticSortEnabled = false;
                ((ColumnHeader) grid[1, 2]).AutomaticSortEnabled = false;
                ((ColumnHeader) grid[1, 3]).AutomaticSortEnabled = false;
                ((ColumnHeader) grid[1, 4]).AutomaticSortEnabled = false;

                // i takes 0, 2, 4, 6 and 8, which labels the pairs at columns 5/6, 7/8, 9/10,
                // 11/12 and 13/14.
                for (var i = 0; i < 10; i += 2)
                {
                    grid[1, 5 + i] = new ColumnHeader(stringLoader.LoadString("KEY_COLOR"));
                    grid[1, 6 + i] = new ColumnHeader(stringLoader.LoadString("KEY_TO"));
                    ((ColumnHeader) grid[1, 5 + i]).AutomaticSortEnabled = false;
                    ((ColumnHeader) grid[1, 6 + i]).AutomaticSortEnabled = false;
                }



                var currentRow = 2;

                foreach (var channel in channels)
                {
                    var unit = "";
                    // Columns are filled left to right, and the order matters. The unit is read at
                    // column 3 and then used by the value columns that follow.
                    for (var column = 0; column < grid.ColumnsCount; column++)
                        if (column == 0)
                        {
                            grid[currentRow, column] = new Cell(channel.short_name);
                        }
                        else if (column == 1)
                        {
                            grid[currentRow, column] = new Cell(channel.inputTypeName);
                        }
                        else if (column == 2)
                        {
                            grid[currentRow, column] = new Cell(channel.Name);
                        }
                        else if (column == 3)
                        {
                            unit = m_viewingOptions.getViewingUnit(channel);
                            grid[currentRow, column] = new Cell(unit);
                        }
                        else if (column % 2 == 1)
                        {
                            // Odd columns from 5 hold colours. The colour index is (column - 5) /
                            // 2, so column 5 maps to 0 and column 13 maps to 4. The colour lives
                            // only as the fill of a 20x20 bitmap, which is later read back from
                            // pixel (0,0).
                            var button = new Button("...");
                            var colorImage = new Bitmap(20, 20);
                            var clr = channel.viewingOptions.statusColor[(column - 5) / 2];
                            for (var x = 0; x < colorImage.Width; x++)
                            for (var y = 0; y < colorImage.Height; y++)
                                colorImage.SetPixel(x, y, clr);

                            button.Image = colorImage;
                            var clickController = new SourceGrid.Cells.Controllers.Button();
                            clickController.Executed += ColorCellButton_Click;
                            button.Controller.AddController(clickController);

                            grid[currentRow, column] = button;
                        }
                        else
                        {
                            // Even columns from 4 hold boundaries. The range index is (column - 4)
                            // / 2, so column 4 maps to 0 and column 14 maps to 5. The stored value
                            // is shown in the viewing unit.
                            var value = UnitConverter.convertValue(channel.viewingOptions.statusRange[(column - 4) / 2],
                                channel.Unit, unit);
                            grid[currentRow, column] = new Cell(value, typeof(double));
                            grid[currentRow, column].Editor = valueEditor;
                        }

                    currentRow++;
                }

                grid.AutoSizeCells();
            }
        }

        /// <summary>
        /// Rejects a boundary that falls outside the values two columns to its left and right. For
        /// example, with neighbours 10 and 30, typing 35 cancels the edit and disables OK. Column 4
        /// has no lower bound, and column 14 (past ColumnsCount - 3 = 12) has no upper bound. Text
        /// that does not parse as a double returns without cancelling.
        /// </summary>
        private void Editor_Validating(object sender, CancelEventArgs e)
        {
            var lower = double.MinValue;
            var upper = double.MaxValue;

            if (grid.Selection.ActivePosition.IsEmpty())
                return;

            var value = 0.0;
            if (sender is DevAgeTextBox && double.TryParse(((DevAgeTextBox) sender).Text, out value))
            {}
            else
            {
                return;
            }

            if (grid.Selection.ActivePosition.Column >= 6)
                lower = (double) grid[grid.Selection.ActivePosition.Row, grid.Selection.ActivePosition.Column - 2]
                    .Value;
            if (grid.Selection.ActivePosition.Column <= grid.ColumnsCount - 3)
                upper = (double) grid[grid.Selection.ActivePosition.Row, grid.Selection.ActivePosition.Column + 2]
                    .Value;

            e.Cancel = !(value >= lower && value <= upper);

            // OK stays disabled until a later validation succeeds.
            buttonOK.Enabled = !e.Cancel;
        }

        /// <summary>
        /// Copies the clicked button's bitmap and opens the colour dialog preset to its current
        /// colour. On OK it fills the whole copy and assigns it back, so cancelling leaves the cell
        /// unchanged.
        /// </summary>
        private void ColorCellButton_Click(object sender, EventArgs e)
        {
            var cell = (Button) ((CellContext) sender).Cell;
            var colorImage = new Bitmap(cell.Image);
            colorDialog.Color = colorImage.GetPixel(0, 0);
            if (colorDialog.ShowDialog() == DialogResult.OK)
            {
                for (var x = 0; x < colorImage.Width; x++)
                for (var y = 0; y < colorImage.Height; y++)
                    colorImage.SetPixel(x, y, colorDialog.Color);

                cell.Image = colorImage;
            }
        }

        /// <summary>
        /// Walks the rows in the same channel order used by UserLoad. Colours are read from pixel
        /// (0,0) of each button image, and values are converted from the viewing unit back to the
        /// channel unit. Results are written directly into each channel's viewing options. Cancel
        /// skips this step, so grid edits are discarded.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            var currentRow = 2;

            foreach (var channel in channels)
            {
                var unit = m_viewingOptions.getViewingUnit(channel);
                for (var column = 4; column < grid.ColumnsCount; column++)
                    if (column % 2 == 1)
                    {
                        var colorImage = new Bitmap(((Cell) (Button) grid[currentRow, column]).Image);
                        channel.viewingOptions.statusColor[(column - 5) / 2] = colorImage.GetPixel(0, 0);
                    }
                    else
                    {
                        var value = UnitConverter.convertValue((double) ((Cell) grid[currentRow, column]).Value, unit,
                            channel.Unit);
                        channel.viewingOptions.statusRange[(column - 4) / 2] = value;
                    }

                currentRow++;
            }

            Close();
        }

        /// <summary>
        /// Opens help using the file, navigator and topic that UserLoad stored on the help
        /// provider.
        /// </summary>
        private void buttonHelp_Click(object sender, EventArgs e)
        {
            Help.ShowHelp(this, helpProvider.HelpNamespace, helpProvider.GetHelpNavigator(this),
                helpProvider.GetHelpKeyword(this));
        }

        /// <summary>
        /// Disposes the designer component container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: the grid sits in a group box that fills the upper row, above a fixed
        /// 36-pixel button row. OK and Cancel are set as the accept and cancel buttons.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonOK = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupBoxState = new GroupBox();
            this.grid = new Grid();
            this.helpProvider = new HelpProvider();
            this.colorDialog = new ColorDialog();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.groupBoxState.SuspendLayout();
            this.SuspendLayout();
            //
            // buttonOK
            //
            this.buttonOK.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.buttonOK.AutoSize = true;
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Location = new Point(3, 3);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(94, 24);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "KEY_OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            //
            // tableLayoutPanel1
            //
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.groupBoxState, 0, 0);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 36F));
            this.tableLayoutPanel1.Size = new Size(679, 264);
            this.tableLayoutPanel1.TabIndex = 2;
            //
            // tableLayoutPanel2
            //
            this.tableLayoutPanel2.ColumnCount = 3;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 49.32735F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50.67265F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 184F));
            this.tableLayoutPanel2.Controls.Add(this.buttonHelp, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.buttonOK, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.buttonCancel, 1, 0);
            this.tableLayoutPanel2.Dock = DockStyle.Fill;
            this.tableLayoutPanel2.Location = new Point(3, 231);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel2.Size = new Size(673, 30);
            this.tableLayoutPanel2.TabIndex = 5;
            //
            // buttonHelp
            //
            this.buttonHelp.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonHelp.AutoSize = true;
            this.buttonHelp.Location = new Point(570, 3);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new Size(100, 24);
            this.buttonHelp.TabIndex = 5;
            this.buttonHelp.Text = "KEY_HELP";
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new EventHandler(this.buttonHelp_Click);
            //
            // buttonCancel
            //
            this.buttonCancel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.buttonCancel.AutoSize = true;
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(244, 3);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(96, 24);
            this.buttonCancel.TabIndex = 4;
            this.buttonCancel.Text = "KEY_CANCEL";
            this.buttonCancel.UseVisualStyleBackColor = true;
            //
            // groupBoxState
            //
            this.groupBoxState.Controls.Add(this.grid);
            this.groupBoxState.Dock = DockStyle.Fill;
            this.groupBoxState.Location = new Point(3, 3);
            this.groupBoxState.Name = "groupBoxState";
            this.groupBoxState.Size = new Size(673, 222);
            this.groupBoxState.TabIndex = 6;
            this.groupBoxState.TabStop = false;
            //
            // grid
            //
            this.grid.AutoStretchColumnsToFitWidth = true;
            this.grid.Dock = DockStyle.Fill;
            this.grid.Location = new Point(3, 16);
            this.grid.Name = "grid";
            this.grid.OptimizeMode = CellOptimizeMode.ForRows;
            this.grid.SelectionMode = GridSelectionMode.Row;
            this.grid.Size = new Size(667, 203);
            this.grid.TabIndex = 0;
            this.grid.TabStop = true;
            this.grid.ToolTipText = "";
            //
            // DlgStatusColor
            //
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(679, 264);
            this.Controls.Add(this.tableLayoutPanel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgStatusColor";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "KEY_DLG_STATUS_COLOR_TITEL";
            this.Load += new EventHandler(this.UserLoad);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.groupBoxState.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Edits boundary cells as doubles and displays them through the application's standard
        /// number format.
        /// </summary>
        private class ValueEditor : TextBoxNumeric
        {
            public ValueEditor() : base(typeof(double))
            {}

            public override string ValueToDisplayString(object p_Value)
            {
                // A null value shows the editor's null text instead of throwing.
                if (p_Value == null)
                    return NullDisplayString;
                if (p_Value is double)
                    return ValFormat.StdFormat((double) p_Value);
                return p_Value.ToString();
            }
        }
    }
}
