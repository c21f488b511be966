// Stand-in for the DevAge WinForms controls (namespace DevAge.Windows.Forms) that the SourceGrid
// editors open over a cell: a TextBox and a ComboBox with a typed Value. Written from the
// program's callers.
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace DevAge.Windows.Forms
{
    public class DevAgeTextBox : TextBox
    {
        internal Type ValueType = typeof(string);

        /// <summary>The text converted to the editor's value type; null when empty or not valid.</summary>
        public object Value
        {
            get
            {
                if (Text.Length == 0)
                {
                    return null;
                }
                try
                {
                    return TypeDescriptor.GetConverter(ValueType).ConvertFromString(null, CultureInfo.CurrentCulture, Text);
                }
                catch (Exception)
                {
                    return null;
                }
            }
        }
    }

    public class DevAgeComboBox : ComboBox
    {
        /// <summary>The selected item, or the typed text when the list is not exclusive.</summary>
        public object Value
        {
            get
            {
                if (SelectedItem != null || DropDownStyle == ComboBoxStyle.DropDownList)
                {
                    return SelectedItem;
                }
                return Text.Length == 0 ? null : Text;
            }
            set
            {
                SelectedIndex = value == null ? -1 : Items.IndexOf(value);
                if (SelectedIndex < 0 && DropDownStyle != ComboBoxStyle.DropDownList)
                {
                    Text = value == null ? "" : value.ToString();
                }
            }
        }
    }
}
