/*
 * Shows the communication settings in a two-column table of labels and inputs. The constructor
 * copies the current values from the BasicSettings singleton into the controls. OK copies them
 * back and saves the file, while Cancel closes without touching the settings, so edits live only
 * in the controls until OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SensoWin.Utilities;

namespace SensoWin.ViewClasses
{
    /// <summary>
    /// Communication settings: which media the device search uses, and the Ethernet address,
    /// timeout and ports. OK writes them into BasicSettings and saves the settings file.
    /// </summary>
    public class DlgCommunication : Form
    {
        private CheckBox checkBoxUSB = new CheckBox();
        private CheckBox checkBoxEthernet = new CheckBox();
        private TextBox textBoxIPAdr = new TextBox();
        private CheckBox checkBoxAskAdr = new CheckBox();
        private NumericUpDown numericTimeout = new NumericUpDown();
        private NumericUpDown numericPort1 = new NumericUpDown();
        private NumericUpDown numericPort2 = new NumericUpDown();

        public DlgCommunication()
        {
            StringLoader sl = StringLoader.getInstance();
            Text = sl.LoadString("KEY_DLG_COMMUNICATION_TITEL");
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            // Chained assignment: all three properties become false.
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            AutoSize = true;
            // The form grows and shrinks to fit the auto-sized table, so no fixed client size is
            // set.
            AutoSizeMode = AutoSizeMode.GrowAndShrink;

            TableLayoutPanel panel = new TableLayoutPanel { ColumnCount = 2, AutoSize = true, Dock = DockStyle.Fill };
            checkBoxUSB.Name = "checkBoxUSB";
            checkBoxEthernet.Name = "checkBoxEthernet";
            textBoxIPAdr.Name = "textBoxIPAdr";
            checkBoxAskAdr.Name = "checkBoxAskAdr";
            numericTimeout.Name = "numericTimeout";
            numericPort1.Name = "numericPort1";
            numericPort2.Name = "numericPort2";
            checkBoxUSB.Text = sl.LoadString("KEY_DLG_COMMUNICATION_USB");
            checkBoxEthernet.Text = sl.LoadString("KEY_DLG_COMMUNICATION_ETHERNET");
            checkBoxAskAdr.Text = sl.LoadString("KEY_DLG_COMMUNICATION_ETHERNET_ASK_ADR");
            checkBoxUSB.AutoSize = checkBoxEthernet.AutoSize = checkBoxAskAdr.AutoSize = true;
            textBoxIPAdr.Width = 140;
            // Timeout and ports are ushort settings.
            foreach (NumericUpDown n in new[] { numericTimeout, numericPort1, numericPort2 })
                n.Maximum = ushort.MaxValue;

            // Rows run from 0 to 8 in screen order: the medium choice, then the Ethernet fields,
            // then the buttons in row 8.
            panel.Controls.Add(new Label { Text = sl.LoadString("KEY_DLG_COMMUNICATION_MEDIUM"), AutoSize = true }, 0, 0);
            panel.Controls.Add(checkBoxUSB, 0, 1);
            panel.Controls.Add(checkBoxEthernet, 1, 1);
            panel.Controls.Add(new Label { Text = sl.LoadString("KEY_DLG_COMMUNICATION_ETHERNET_SETTINGS"), AutoSize = true }, 0, 2);
            AddRow(panel, 3, "KEY_DLG_COMMUNICATION_ETHERNET_ADR", textBoxIPAdr);
            // The ask-address checkbox goes in column 1 so it lines up under the address box.
            panel.Controls.Add(checkBoxAskAdr, 1, 4);
            AddRow(panel, 5, "KEY_DLG_COMMUNICATION_ETHERNET_TIMEOUT", numericTimeout);
            AddRow(panel, 6, "KEY_DLG_COMMUNICATION_PORT1", numericPort1);
            AddRow(panel, 7, "KEY_DLG_COMMUNICATION_PORT2", numericPort2);

            Button buttonOK = new Button { Name = "buttonOK", Text = sl.LoadString("KEY_OK"), DialogResult = DialogResult.OK, AutoSize = true };
            Button buttonCancel = new Button { Text = sl.LoadString("KEY_CANCEL"), DialogResult = DialogResult.Cancel, AutoSize = true };
            buttonOK.Click += buttonOK_Click;
            panel.Controls.Add(buttonOK, 0, 8);
            panel.Controls.Add(buttonCancel, 1, 8);
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
            Controls.Add(panel);

            BasicSettings set = BasicSettings.getInstance();
            checkBoxUSB.Checked = set.USBActive;
            checkBoxEthernet.Checked = set.EthernetActive;
            textBoxIPAdr.Text = set.EthernetIPAdr;
            checkBoxAskAdr.Checked = set.EthernetAskAdr;
            numericTimeout.Value = set.EthernetTimeout;
            numericPort1.Value = set.EthernetPort1;
            numericPort2.Value = set.EthernetPort2;
        }

        /// <summary>
        /// Puts the localized label for key in column 0 and the input in column 1 of the given row.
        /// </summary>
        private static void AddRow(TableLayoutPanel panel, int row, string key, Control control)
        {
            panel.Controls.Add(new Label { Text = StringLoader.getInstance().LoadString(key), AutoSize = true }, 0, row);
            panel.Controls.Add(control, 1, row);
        }

        /// <summary>
        /// Runs before the dialog closes through the button's DialogResult.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            BasicSettings set = BasicSettings.getInstance();
            set.USBActive = checkBoxUSB.Checked;
            set.EthernetActive = checkBoxEthernet.Checked;
            // Surrounding spaces are trimmed from the address before it is stored.
            set.EthernetIPAdr = textBoxIPAdr.Text.Trim();
            set.EthernetAskAdr = checkBoxAskAdr.Checked;
            set.EthernetTimeout = (ushort)numericTimeout.Value;
            set.EthernetPort1 = (ushort)numericPort1.Value;
            set.EthernetPort2 = (ushort)numericPort2.Value;
            // The singleton already holds the new values, and this call then writes them to the
            // settings file.
            BasicSettings.SerializeObject(set);
        }
    }
}
