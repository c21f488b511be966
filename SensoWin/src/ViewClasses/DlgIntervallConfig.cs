/*
 * Builds a fixed-size dialog that edits three things: the set of weekdays as a bit mask, a time of
 * day, and a repeat flag. It has one check box per weekday, a time-only picker and a repeat check
 * box. The caller sets the properties before showing the dialog and reads them back after OK.
 * Nothing is checked here, so OK also accepts a mask with no day set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SensoWin.DataClasses;
using SensoWin.Utilities;

namespace SensoWin.ViewClasses
{
    /// <summary>
    /// Weekdays and time of day of an interval sequence, and whether the week repeats.
    /// </summary>
    public class DlgIntervallConfig : Form
    {
        /// <summary>
        /// The order must stay Monday to Sunday, because a day's position in this array is its bit
        /// number in IntervallDays.
        /// </summary>
        private static readonly string[] DayKeys = { "KEY_MONDAY", "KEY_TUESDAY", "KEY_WEDNESDAY", "KEY_THURSDAY", "KEY_FRIDAY", "KEY_SATURDAY", "KEY_SUNDAY" };

        // Box i stands for the flag 1 << i, eMonday = 1 up to eSunday = 64.
        private CheckBox[] checkBoxDays = new CheckBox[DayKeys.Length];
        private DateTimePicker dateTimePickerTime = new DateTimePicker();
        private CheckBox checkBoxRepeat = new CheckBox();

        public DlgIntervallConfig()
        {
            StringLoader sl = StringLoader.getInstance();
            Text = sl.LoadString("KEY_DLG_INTERVALL_TITEL");
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;

            FlowLayoutPanel panel = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, Dock = DockStyle.Fill };
            panel.Controls.Add(new Label { Text = sl.LoadString("KEY_DLG_INTERVALL_INTERVALL"), AutoSize = true });
            for (int i = 0; i < DayKeys.Length; i++)
            {
                // The name drops the "KEY_" prefix, so "KEY_MONDAY" gives "checkBoxMONDAY".
                checkBoxDays[i] = new CheckBox { Text = sl.LoadString(DayKeys[i]), Name = "checkBox" + DayKeys[i].Substring(4), AutoSize = true };
                panel.Controls.Add(checkBoxDays[i]);
            }
            dateTimePickerTime.Format = DateTimePickerFormat.Time;
            // Shows only hours, minutes and seconds with spin buttons; the date part of Value
            // still exists but cannot be edited here.
            dateTimePickerTime.ShowUpDown = true;
            panel.Controls.Add(dateTimePickerTime);
            checkBoxRepeat.Text = sl.LoadString("KEY_DLG_INTERVALL_REPEAT");
            checkBoxRepeat.AutoSize = true;
            panel.Controls.Add(checkBoxRepeat);

            Button buttonOK = new Button { Text = sl.LoadString("KEY_OK"), DialogResult = DialogResult.OK, AutoSize = true };
            Button buttonCancel = new Button { Text = sl.LoadString("KEY_CANCEL"), DialogResult = DialogResult.Cancel, AutoSize = true };
            FlowLayoutPanel buttons = new FlowLayoutPanel { AutoSize = true };
            buttons.Controls.Add(buttonOK);
            buttons.Controls.Add(buttonCancel);
            panel.Controls.Add(buttons);
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
            Controls.Add(panel);
        }

        public bool ContinueWeekIntervall
        {
            get { return checkBoxRepeat.Checked; }
            set { checkBoxRepeat.Checked = value; }
        }

        public Sequence.SeqIntervallDaysType IntervallDays
        {
            get
            {
                // ORs the bit of each checked box, so Monday and Wednesday give 1 | 4 = 5, and no
                // checked box gives 0.
                int days = 0;
                for (int i = 0; i < checkBoxDays.Length; i++)
                    if (checkBoxDays[i].Checked)
                        days |= 1 << i;
                return (Sequence.SeqIntervallDaysType)days;
            }
            set
            {
                // Only bits 0 to 6 are read, so higher bits of the value are ignored; a value of 0
                // clears every box.
                for (int i = 0; i < checkBoxDays.Length; i++)
                    checkBoxDays[i].Checked = ((int)value & (1 << i)) != 0;
            }
        }

        /// <summary>
        /// Only the time of day counts.
        /// </summary>
        public DateTime TimeValue
        {
            get { return dateTimePickerTime.Value; }
            set { dateTimePickerTime.Value = value; }
        }
    }
}
