// Stand-in for the SourceGrid 4.x cells and controllers (namespaces SourceGrid.Cells,
// SourceGrid.Cells.Virtual, SourceGrid.Cells.Controllers): text cell, column header, button and
// check box cells, and the Button controller whose Executed sender is the boxed CellContext.
// Written from the program's callers.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using SourceGrid.Cells.Controllers;
using SourceGrid.Cells.Editors;
using SourceGrid.Cells.Views;

namespace SourceGrid.Cells
{
    public interface ICellVirtual
    {
        EditorBase Editor { get; set; }
        ControllerContainer Controller { get; }
        CellView View { get; }
    }

    public interface ICell : ICellVirtual
    {
        object Value { get; set; }
        int ColumnSpan { get; set; }
        /// <summary>The text shown: through the editor's ValueToDisplayString when there is one.</summary>
        string DisplayText { get; }
    }

    /// <summary>The controllers of a cell, run in the order added when the cell is clicked.</summary>
    public class ControllerContainer
    {
        private readonly List<IController> m_Controllers = new List<IController>();

        public void AddController(IController controller)
        {
            m_Controllers.Add(controller);
        }

        public void OnClick(CellContext sender, EventArgs e)
        {
            foreach (IController controller in m_Controllers.ToArray())
            {
                controller.OnClick(sender, e);
            }
        }
    }

    /// <summary>A cell holding a value; without an editor it is read-only.</summary>
    public class Cell : Virtual.CellVirtual, ICell
    {
        private object m_Value;
        private int m_ColumnSpan = 1;
        private Image m_Image;
        private Grid m_Grid;
        private int m_Column;

        public Cell(object value)
        {
            m_Value = value;
        }

        /// <summary>The value is held as valueType and the cell gets that type's default editor.</summary>
        public Cell(object value, Type valueType)
            : this(value != null && !valueType.IsInstanceOfType(value) && value is IConvertible
                ? Convert.ChangeType(value, valueType, CultureInfo.CurrentCulture) : value)
        {
            Editor = EditorBase.Create(valueType);
        }

        public object Value
        {
            get { return m_Value; }
            set { m_Value = value; Invalidate(); }
        }

        public int ColumnSpan
        {
            get { return m_ColumnSpan; }
            set { m_ColumnSpan = Math.Max(1, Math.Min(value, Grid.MaxSpan)); Invalidate(); }
        }

        public virtual string DisplayText
        {
            get
            {
                if (Editor != null)
                {
                    return Editor.ValueToDisplayString(m_Value);
                }
                return m_Value == null ? "" : m_Value.ToString();
            }
        }

        /// <summary>Drawn left of the text.</summary>
        public Image Image
        {
            get { return m_Image; }
            set { m_Image = value; Invalidate(); }
        }

        public ColumnInfo Column
        {
            get { return m_Grid == null ? null : m_Grid.Columns[m_Column]; }
        }

        internal void Bind(Grid grid, int column)
        {
            m_Grid = grid;
            m_Column = column;
        }

        private void Invalidate()
        {
            if (m_Grid != null)
            {
                m_Grid.Invalidate();
            }
        }

        public override string ToString()
        {
            return DisplayText;
        }
    }

    public class ColumnHeader : Cell
    {
        public ColumnHeader(object value)
            : base(value)
        {
            View = HeaderView.Default;
            AutomaticSortEnabled = true;
        }

        /// <summary>The stand-in never sorts; every caller switches sorting off.</summary>
        public bool AutomaticSortEnabled { get; set; }
    }

    /// <summary>A cell drawn as a push button; clicks reach its controllers.</summary>
    public class Button : Cell
    {
        public Button(object value)
            : base(value)
        {
            View = ButtonView.Default;
        }
    }

    /// <summary>A check box with a caption; its value is the check state, toggled by a click.</summary>
    public class CheckBox : Cell
    {
        private readonly string m_Caption;

        public CheckBox(string caption, bool? checkValue)
            : base(checkValue)
        {
            m_Caption = caption;
            View = CheckBoxView.Default;
            Controller.AddController(new Toggle());
        }

        public bool? Checked
        {
            get { return Value as bool?; }
            set { Value = value; }
        }

        public override string DisplayText
        {
            get { return m_Caption ?? ""; }
        }

        private class Toggle : IController
        {
            public void OnClick(CellContext sender, EventArgs e)
            {
                CheckBox cell = (CheckBox)sender.Cell;
                cell.Checked = cell.Checked != true;
            }
        }
    }
}

namespace SourceGrid.Cells.Virtual
{
    /// <summary>Editor, controllers and view of a cell.</summary>
    public class CellVirtual : ICellVirtual
    {
        private readonly ControllerContainer m_Controller = new ControllerContainer();

        public CellVirtual()
        {
            View = CellView.Default;
        }

        public EditorBase Editor { get; set; }

        public ControllerContainer Controller
        {
            get { return m_Controller; }
        }

        public CellView View { get; protected set; }

        public void AddController(IController controller)
        {
            m_Controller.AddController(controller);
        }
    }
}

namespace SourceGrid.Cells.Controllers
{
    public interface IController
    {
        void OnClick(CellContext sender, EventArgs e);
    }

    /// <summary>Raises Executed on a click; the sender is the clicked cell's CellContext.</summary>
    public class Button : IController
    {
        public event EventHandler Executed;

        public void OnClick(CellContext sender, EventArgs e)
        {
            if (Executed != null)
            {
                Executed(sender, e);
            }
        }
    }
}
