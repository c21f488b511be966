/*
 * A Windows Forms control that shows the analysis results for the cursor channel in a grid.
 * updateView rebuilds the layout: a title row, a row holding the channel drop-down and, in expert
 * mode, a button, a row of column captions, and then one row for each enabled analysis function.
 * updateViewData then fills in the values. Choosing another channel in the drop-down sets the
 * Analyse object's cursorChannel and asks the MDI child to redraw. The button opens the function
 * dialog and rebuilds the grid when it closes with OK. The analyse object, the MDI child and the
 * viewing options are read directly, so they must be assigned before either update runs.
 */
using System;
using System.Windows.Forms;
using SourceGrid;
using SourceGrid.Cells;
using System.Collections.Generic;
using SensoWin.DataClasses;
using  SensoWin.Utilities;
using SourceGrid.Cells.Controllers;
using SourceGrid.Cells.Editors;
using SourceGrid.Cells.Virtual;
using ColumnHeader = SourceGrid.Cells.ColumnHeader;
using Cell = SourceGrid.Cells.Cell;
using Button = SourceGrid.Cells.Controllers.Button;
namespace SensoWin.ViewClasses
{
	/// <summary>
	/// Implements IChannelListView, and its dependencies are injected through the public properties
	/// rather than the constructor.
	/// </summary>
	public class CtrlChannelAnalyse : UserControl, IChannelListView

	{
        /// <summary>
        /// Supplies the channel list, the cursor channel index and the computed function values
        /// shown in the grid.
        /// </summary>
        private SensoWin.Utilities.Analyse m_analyseObj;
        private MDIChild m_mdiChild;
        private SensoWin.DataClasses.MeasurementViewingOptions m_viewingOptions;
        private List < SensoWin.DataClasses.Channel > m_ch_list;
        /// <summary>
        /// Created in InitializeComponent, docked to fill the control, and re-dimensioned on every
        /// updateView.
        /// </summary>
        private PrintableGrid grid;



        public CtrlChannelAnalyse()
		{
            InitializeComponent();
		}

        public Analyse analyseObj
        {
            set { m_analyseObj = value; }
            get { return m_analyseObj; }
        }

        public MDIChild mdiChild
        {
            set { m_mdiChild = value; }
            get { return m_mdiChild; }
        }

        public List < SensoWin.DataClasses.Channel > channels
        {
            set { m_ch_list = value; }
            get { return m_ch_list; }
        }

        /// <summary>
        /// Rebuilds every cell from scratch, so editors, controllers and event handlers from the
        /// previous build are replaced along with the cells.
        /// </summary>
        public void updateView()
        {
            if(m_analyseObj.channels==null || m_viewingOptions==null)
            {
                return;
            }
            StringLoader sl = StringLoader.getInstance();
            bool xValue;
            List<string> comboItemList = new List<string>();

            // The control hides itself while the cursor is switched off, or while an online
            // measurement is running and not paused, and leaves the grid untouched in that case.
            if (BasicSettings.getInstance().cursorVisible == false ||
                (m_mdiChild.isOnlineMode && m_mdiChild.isPauseMode==false))
            {
                this.Visible = false;
                return;
            }
            else
            {
                this.Visible = true;
            }
            // True when the x-axis is based on a channel; this picks the caption of the fourth
            // column and is passed on to the value calculations.
            xValue = m_viewingOptions.xAxisProperties.baseMode==XAxisProperties.BaseMode.eChannel;

            // A provisional size; the grid is shrunk to the real row count once the function rows
            // have been added.
            grid.Redim(18,4);
            grid.FixedRows=3;

            // Erste Zeile Überschrift          
            grid[0,0]=new ColumnHeader(sl.LoadString("KEY_DLG_ANALYSE_FUNC_TITEL"));
            ((ColumnHeader)grid[0,0]).AutomaticSortEnabled=false;
            grid[0,0].ColumnSpan=4;
            grid[1,0]=new ColumnHeader(sl.LoadString("KEY_CHANNEL"));
            ((ColumnHeader)grid[1,0]).AutomaticSortEnabled=false;
         
            // The drop-down holds only visible channels; the selection handler maps its index back
            // to the index in the full channel list.
            for(int i=0; i<m_analyseObj.channels.Count; i++)
            {
                if(m_analyseObj.channels[i].viewingOptions.visible==true)
                {
                    comboItemList.Add(m_analyseObj.channels[i].short_name);
                }
            }
            SourceGrid.Cells.Editors.ComboBox combo = new SourceGrid.Cells.Editors.ComboBox(typeof(string), comboItemList, true);
            if (m_analyseObj.channels.Count > 0)
            {
                // Shows the short name of the current cursor channel, not necessarily the first
                // entry of the drop-down list.
                grid[1, 1] = new Cell(m_analyseObj.channels[m_analyseObj.cursorChannel].short_name);
            }
            else
            {
                grid[1, 1] = new Cell("");
            }
            grid[1, 1].Editor = combo;
            // A new combo editor and handler are created on every rebuild; the handler reacts only
            // when the chosen channel differs from the current cursor channel.
            combo.Control.SelectedIndexChanged += Control_SelectedIndexChanged;
            // DropDownList stops free text, so every selection is an index into the list of
            // visible channel names.
            combo.Control.DropDownStyle = ComboBoxStyle.DropDownList;
            // In expert mode a button spanning columns 2 and 3 opens the function dialog;
            // otherwise an empty header fills that space.
            if (BasicSettings.getInstance().expertMode == true)
            {
                grid[1, 2] = new SourceGrid.Cells.Button(sl.LoadString("KEY_FURTHER_ANALYSE_FNC"));
                Button bt = new Button();
                bt.Executed += analyseFncButtonClickEvent_Executed;
                ((SourceGrid.Cells.Button)grid[1, 2]).AddController(bt);
            }
            else
            {
                grid[1, 2] = new ColumnHeader("");
                ((ColumnHeader)grid[1, 2]).AutomaticSortEnabled = false;
            }
            grid[1, 2].ColumnSpan = 2;
            
            grid[2,0]=new ColumnHeader(sl.LoadString("KEY_NAME"));
            grid[2,1]=new ColumnHeader(sl.LoadString("KEY_VALUE"));
            grid[2,2]=new ColumnHeader(sl.LoadString("KEY_UNIT"));
            if(xValue == true)
            {                
                grid[2,3]=new ColumnHeader(sl.LoadString("KEY_XVALUE"));
            }
            else
            {
                // Only the first measurement decides between a points caption and a time caption.
                if (m_mdiChild.measurementList.measurements.Count > 0 && m_mdiChild.measurementList.measurements[0].IsPointMeasure() == true)
                {
                    grid[2, 3] = new ColumnHeader(sl.LoadString("KEY_POINTS"));
                }
                else
                {
                    grid[2, 3] = new ColumnHeader(sl.LoadString("KEY_TIME"));
                }
            }
            ((ColumnHeader)grid[2,0]).AutomaticSortEnabled=false;
            ((ColumnHeader)grid[2,1]).AutomaticSortEnabled=false;
            ((ColumnHeader)grid[2,2]).AutomaticSortEnabled=false;
            ((ColumnHeader)grid[2,3]).AutomaticSortEnabled=false;       
    
            
            // A single editor is shared by all value cells, which are set to non-editable, so it
            // serves only to format their display.
            ValueEditor dblEditor= new ValueEditor();


            bool[] visible = m_viewingOptions.analyseFncVisible;
            int row=3;
            // The visible array is indexed by Analyse.Type, so it needs at least eMaxFuncCount
            // entries, and rows appear in enum order.
            for(int i=0; i<(int)Analyse.Type.eMaxFuncCount; i++)
            {
                if(visible[i]==true)
                {
                    for(int col=0; col<grid.ColumnsCount; col++)
                    {
                        if(col==0)
                        {
                            grid[row,col]=new Cell(Analyse.getFncName((Analyse.Type)i));
                        }
                        else if(col==1)
                        {
                            // Placeholder zero; updateViewData overwrites it with the real value.
                            grid[row,col]=new Cell(0,typeof(double));
                            grid[row,col].Editor = dblEditor;
                            grid[row,col].Editor.EditableMode=SourceGrid.EditableMode.None;
                        }
                        else if(col==2)
                        {
                            grid[row,col]=new Cell("");
                        }
                        else if(col==3)
                        {
                            grid[row,col]=new Cell("");
                        }
                    }
                    row++;
                }
            }
            // When no function is enabled row is still 3, so FixedRows drops to 2 and Redim(3,4)
            // keeps only the header rows.
            if(row==grid.FixedRows)
            {
                grid.FixedRows = row-1;
            }
            grid.Redim(row,4);

            // updateViewData walks the visible flags in the same order, which is what lines its
            // values up with the rows created here.
            updateViewData();
            grid.AutoSizeCells();
        }

        /// <summary>
        /// Rebuilds the grid after OK because the dialog can change which functions are visible.
        /// </summary>
        void analyseFncButtonClickEvent_Executed(object sender, EventArgs e)
        {
            SensoWin.ViewClasses.DlgAnalyseFunctions dlg = new DlgAnalyseFunctions();
            dlg.analyseObj = m_analyseObj;
            dlg.viewingOptions = m_viewingOptions;
            dlg.mdiChild = m_mdiChild;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                updateView();
            }
        }

        /// <summary>
        /// Converts an index among visible channels into an index in the full list. For example,
        /// with visibility [true, false, true] and selIdx 1, v becomes 0 at i=0 and 1 at i=2, so
        /// chIdx is 2. Because of short-circuiting, ++v runs only for visible channels.
        /// </summary>
        void Control_SelectedIndexChanged(object sender, EventArgs e)
        {
            int selIdx = ((DevAge.Windows.Forms.DevAgeComboBox)sender).SelectedIndex;
            int chIdx = -1;
            for (int i = 0, v = -1; i < analyseObj.channels.Count; i++)
            {
                if (analyseObj.channels[i].viewingOptions.visible == true && ++v == selIdx)
                {
                    chIdx = i;
                    break;
                }
            }
            // Skips the refresh when the selection matches the current cursor channel, for
            // instance when the cell is first filled.
            if (chIdx >= 0 && analyseObj.cursorChannel != chIdx)
            {
                analyseObj.cursorChannel = chIdx;
                BasicSettings.getInstance().cursorYDirFree = false;         //Bei einem Kanalwechsel neu in die interessante Region zentrieren
                m_mdiChild.updateView();
            }
        }

        /// <summary>
        /// Writes only the Value of existing cells, so it expects the layout from the last
        /// updateView and unchanged visible flags.
        /// </summary>
        public void updateViewData()
        {
            // Also returns when cursorChannel is past the end of the channel list, which guards
            // the channel lookup below.
            if (m_analyseObj.channels == null || m_viewingOptions == null || m_analyseObj.channels.Count <= m_analyseObj.cursorChannel)
            {
                return;
            }
            double frq;
            int impulse;
            double dutyFactor;
            bool xValue; 

            xValue = m_viewingOptions.xAxisProperties.baseMode == XAxisProperties.BaseMode.eChannel;

            // Frequency, pulse count and duty factor come from a single call and are shared by
            // their three rows.
            m_analyseObj.getFrqImpulseDutyFactor(out frq, out impulse, out dutyFactor,xValue);

            bool[] visible = m_viewingOptions.analyseFncVisible;
            int row=3;
            bool isPointMeasurement = m_mdiChild.measurementList.measurements.Count > 0 && m_mdiChild.measurementList.measurements[0].IsPointMeasure();
            if (xValue == true)
            {
                string xAxisName = m_mdiChild.graph.Graph.GraphPane.XAxis.Title.Text;
            }
            for(int i=0; i<(int)Analyse.Type.eMaxFuncCount; i++)
            {
                if(visible[i]==true)
                {
                    String unit = "";
                    String cursorValueStr="";
                    double cursorValue;
                    // Of these three precomputed functions, only frequency gets a unit; duty
                    // factor and pulse keep an empty unit and an empty fourth-column text.
                    if(i==(int)Analyse.Type.eCursorFrq)
                    {                        
                        cursorValue = frq;
                        unit =  StringLoader.getInstance().LoadString("KEY_UNIT_FRQ_HZ");
                    }
                    else if(i==(int)Analyse.Type.eCursorDutyFactor)
                    {                
                        cursorValue = dutyFactor;
                    }
                    else if(i==(int)Analyse.Type.eCursorPulse)
                    {                
                        cursorValue = impulse;
                    }
                    else
                    {
                        // The other functions get their value, unit and fourth-column text from
                        // Analyse, using the display unit configured for the cursor channel.
                        cursorValue=m_analyseObj.getFncValue((Analyse.Type)i,out unit, out cursorValueStr,m_viewingOptions.getViewingUnit(m_analyseObj.channels[m_analyseObj.cursorChannel]),isPointMeasurement,xValue);
                    }

       
                    for(int col=1; col<grid.ColumnsCount; col++)
                    {
                        if(col==1)
                        {
                            grid[row,col].Value=cursorValue;
                        }
                        else if(col==2)
                        {
                            grid[row,col].Value=unit;
                        }
                        else if(col==3)
                        {
                            grid[row,col].Value=cursorValueStr;
                        }
                    }
                    row++;
                }
            }
        }

        public MeasurementViewingOptions viewingOptions
        {
            set
            {
                m_viewingOptions=value;
            }
            get
            {
                return m_viewingOptions;
            }
        }

        /// <summary> 
        /// Die verwendeten Ressourcen bereinigen.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // The references are cleared whether Dispose is called explicitly or from the
            // finalizer.
            m_ch_list = null;
            m_analyseObj = null;
            m_viewingOptions = null;
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
		/// The container estate manages a list of components that make up
		/// this user interface unit.
		/// </summary>
		private System.ComponentModel.IContainer components;

        /// <summary>
        /// Recomputes the cell sizes so the stretched columns follow the new width.
        /// </summary>
        private void CtrlChannelAnalyse_SizeChanged(object sender, EventArgs e)
        {
            grid.AutoSizeCells();
        }

        /// <summary>
        /// Rechteck 'bounds' zeigt die Position/Größe an, in bzw. an der die View gedruckt wird.
        /// Gibt -1 zurück wenn die nextRow bereits an letzter Position war. nextRow ist die nächste zu druckende Zeile
        /// </summary>
        public int PrintView(System.Drawing.Printing.PrintPageEventArgs e, System.Drawing.Rectangle bounds, int nextRow, MeasurementList measurementList)
        {
            // Output happens only when nextRow is 0, and -1 is always returned, so the view is
            // treated as finished after a single page.
            if (nextRow == 0)
            {
                int allRowsHeight=0;
                const int ROW_COUNT = 3;
                // Prints rows 0 to 2 at the top of bounds, and allRowsHeight returns their total
                // height so the remaining rows can be placed below them.
                grid.PrintView(e, bounds, 0, ROW_COUNT, 0, -1, measurementList,out allRowsHeight);
                List<int> visible_rows = grid.GetVisibleRows(true);
                if (visible_rows.Count > ROW_COUNT)
                {
                    // Prints the visible rows after the first three. For example, with 7 visible
                    // rows it starts at visible_rows[3] and prints 4 rows.
                    grid.PrintView(e, new System.Drawing.Rectangle(bounds.X, bounds.Y + allRowsHeight, bounds.Width, bounds.Height - allRowsHeight), visible_rows[ROW_COUNT], visible_rows.Count - ROW_COUNT, 0, -1, measurementList);
                }
            }
            return -1;
        }
		#region Vom Komponenten-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
            this.grid = new PrintableGrid();
            this.SuspendLayout();
            

            this.grid.AutoStretchColumnsToFitWidth = true;
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.Location = new System.Drawing.Point(0, 0);
            this.grid.Name = "grid";
            this.grid.OptimizeMode = SourceGrid.CellOptimizeMode.ForRows;
            this.grid.SelectionMode = SourceGrid.GridSelectionMode.Row;
            this.grid.Size = new System.Drawing.Size(152, 146);
            this.grid.TabIndex = 1;
            this.grid.TabStop = true;
            this.grid.ToolTipText = "";

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Controls.Add(this.grid);
            this.Name = "CtrlChannelAnalyse";
            this.Size = new System.Drawing.Size(152, 146);
            this.SizeChanged += new System.EventHandler(this.CtrlChannelAnalyse_SizeChanged);
            this.ResumeLayout(false);
		}
		#endregion

        /// <summary>
        /// A numeric double editor whose display text comes from ValFormat.StdFormat.
        /// </summary>
        private class ValueEditor : TextBoxNumeric
        {
            public ValueEditor()
                : base(typeof(double))
            {
            }

            /// <summary>
            /// A null value shows the editor's null text, doubles use the standard value format,
            /// and any other value uses ToString.
            /// </summary>
            public override string ValueToDisplayString(object p_Value)
            {
                if (p_Value == null)
                    return base.NullDisplayString;

                if (p_Value is Double)
                    return ValFormat.StdFormat((Double)p_Value);

                return p_Value.ToString();
            }
        }

	}
}
