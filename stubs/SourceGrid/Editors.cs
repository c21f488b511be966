// Stand-in for the SourceGrid 4.x cell editors (namespace SourceGrid.Cells.Editors): the editor
// base, TextBox, TextBoxNumeric and ComboBox, which open a DevAge control over the cell and write
// the typed value back into the cell when the control is validated. Written from the program's
// callers.
using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevAge.Windows.Forms;

namespace SourceGrid.Cells.Editors
{
    /// <summary>Value type, edit permissions and the display text of a cell's value.</summary>
    public class EditorBase
    {
        public EditorBase(Type type)
        {
            ValueType = type;
            EditableMode = EditableMode.SingleClick;
            EnableEdit = true;
            NullDisplayString = "";
        }

        public Type ValueType { get; private set; }
        public EditableMode EditableMode { get; set; }
        public bool EnableEdit { get; set; }
        public bool AllowNull { get; set; }
        public string NullDisplayString { get; set; }

        public virtual string ValueToDisplayString(object p_Value)
        {
            return p_Value == null ? NullDisplayString : Convert.ToString(p_Value, CultureInfo.CurrentCulture);
        }

        /// <summary>The default editor of a value type: numeric text box for numbers, else text box.</summary>
        internal static EditorBase Create(Type type)
        {
            TypeCode code = Type.GetTypeCode(type);
            return code >= TypeCode.SByte && code <= TypeCode.Decimal ? new TextBoxNumeric(type) : new TextBox(type);
        }
    }

    /// <summary>
    /// An editor with a WinForms control. The grid places the control over the cell; Enter or leaving
    /// the control validates it and the value is written to the cell; Escape restores the cell's value.
    /// </summary>
    public abstract class EditorControlBase : EditorBase
    {
        private readonly Control m_Control;
        private GridVirtual m_Grid;
        private CellContext m_Context;

        protected EditorControlBase(Type type, Control control)
            : base(type)
        {
            m_Control = control;
            m_Control.Visible = false;
            m_Control.Validated += delegate { EndEdit(true); };
            m_Control.KeyDown += Control_KeyDown;
        }

        public Control Control
        {
            get { return m_Control; }
        }

        /// <summary>Called with the control before it is shown; puts the cell's value into it.</summary>
        protected virtual void OnStartingEdit(CellContext cellContext, Control editorControl)
        {
            SetEditValue(((ICell)cellContext.Cell).Value);
        }

        protected abstract void SetEditValue(object value);

        /// <summary>False when the control holds no value the cell may take.</summary>
        protected abstract bool GetEditedValue(out object value);

        internal void BeginEdit(GridVirtual grid, CellContext context, Rectangle bounds)
        {
            m_Grid = grid;
            m_Context = context;
            m_Control.Bounds = bounds;
            m_Control.Parent = grid;
            OnStartingEdit(context, m_Control);
            m_Control.Visible = true;
            m_Control.BringToFront();
            m_Control.Focus();
        }

        internal void EndEdit(bool commit)
        {
            GridVirtual grid = m_Grid;
            if (grid == null)
            {
                return;
            }
            m_Grid = null;
            if (grid.ActiveEditor == this)
            {
                grid.ActiveEditor = null;
            }
            object value;
            if (commit && GetEditedValue(out value))
            {
                ((ICell)m_Context.Cell).Value = value;
            }
            // Detached, so that closing the form does not validate a control no longer editing.
            m_Control.Visible = false;
            m_Control.Parent = null;
            grid.Invalidate();
        }

        private void Control_KeyDown(object sender, KeyEventArgs e)
        {
            if (m_Grid != null && (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape))
            {
                if (e.KeyCode == Keys.Escape)
                {
                    SetEditValue(((ICell)m_Context.Cell).Value);
                }
                e.Handled = true;
                m_Grid.Focus();
            }
        }
    }

    public class TextBox : EditorControlBase
    {
        public TextBox(Type type)
            : base(type, new DevAgeTextBox())
        {
            Control.ValueType = type;
        }

        public new DevAgeTextBox Control
        {
            get { return (DevAgeTextBox)base.Control; }
        }

        protected override void SetEditValue(object value)
        {
            Control.Text = value == null ? "" : Convert.ToString(value, CultureInfo.CurrentCulture);
        }

        protected override bool GetEditedValue(out object value)
        {
            value = Control.Value;
            return value != null || (AllowNull && Control.Text.Length == 0);
        }
    }

    /// <summary>A text box that takes only the characters of a number.</summary>
    public class TextBoxNumeric : TextBox
    {
        public TextBoxNumeric(Type type)
            : base(type)
        {
            Control.KeyPress += Control_KeyPress;
        }

        private void Control_KeyPress(object sender, KeyPressEventArgs e)
        {
            NumberFormatInfo format = NumberFormatInfo.CurrentInfo;
            string c = e.KeyChar.ToString();
            e.Handled = !(char.IsDigit(e.KeyChar) || char.IsControl(e.KeyChar) || c == format.NumberDecimalSeparator
                || c == format.NegativeSign || c == format.PositiveSign || c == "e" || c == "E");
        }
    }

    public class ComboBox : EditorControlBase
    {
        public ComboBox(Type type)
            : base(type, new DevAgeComboBox())
        {
        }

        /// <summary>Offers the standard values; exclusive means no other text can be typed.</summary>
        public ComboBox(Type type, ICollection standardValues, bool standardValuesExclusive)
            : this(type)
        {
            foreach (object value in standardValues)
            {
                Control.Items.Add(value);
            }
            Control.DropDownStyle = standardValuesExclusive ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
        }

        public new DevAgeComboBox Control
        {
            get { return (DevAgeComboBox)base.Control; }
        }

        protected override void SetEditValue(object value)
        {
            Control.Value = value;
        }

        protected override bool GetEditedValue(out object value)
        {
            value = Control.Value;
            return value != null || AllowNull;
        }
    }
}
