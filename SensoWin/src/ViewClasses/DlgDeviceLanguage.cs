/*
 * Builds a modal dialog that lists the language files configured for the device's type and sends
 * the picked one to the device. The constructor takes the path list once from BasicSettings
 * through LanguageList and keeps it in m_files, so that a combo index is also an index into that
 * array. OK turns the picked entry back into a plain path and hands it to Send. Send opens a
 * connection of the device's kind, transfers the file, closes the connection and reports the
 * result in a message box. The dialog closes with OK only when the send succeeded; otherwise it
 * stays open for another try.
 */
using System;
using System.Windows.Forms;
using SensoWin.Communication;
using SensoWin.Utilities;

namespace SensoWin.ViewClasses
{
    /// <summary>
    /// Offers the language files of the program's folder that fit the device (BasicSettings
    /// device*LanguageList) and sends the chosen one to the device.
    /// </summary>
    public class DlgDeviceLanguage : Form
    {
        private readonly DeviceInfo m_device;
        private ComboBox comboBoxLanguage = new ComboBox();
        /// <summary>
        /// Same order as the combo items, which are added from it one by one; entries of non-SME
        /// lists still carry their " (name)" suffix here.
        /// </summary>
        private string[] m_files;

        public DlgDeviceLanguage(DeviceInfo device)
        {
            m_device = device;
            StringLoader sl = StringLoader.getInstance();
            Text = sl.LoadString("KEY_DLG_DEVICE_LANGUAGE_TITEL");
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;

            FlowLayoutPanel panel = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, Dock = DockStyle.Fill };
            panel.Controls.Add(new Label { Text = sl.LoadString("KEY_DLG_DEVICE_LANGUAGE_LANGUAGE"), AutoSize = true });
            comboBoxLanguage.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxLanguage.Width = 300;
            m_files = LanguageList(device.Device);
            foreach (string file in m_files)
            {
                // SME lists plain paths, the others "path (name)"
                comboBoxLanguage.Items.Add(System.IO.Path.GetFileName(file));
            }
            // With an empty list nothing is selected, and the OK button below is disabled, so the
            // click handler never indexes into an empty array.
            if (m_files.Length > 0)
            {
                comboBoxLanguage.SelectedIndex = 0;
            }
            panel.Controls.Add(comboBoxLanguage);

            Button buttonOK = new Button { Text = sl.LoadString("KEY_OK"), AutoSize = true, Enabled = m_files.Length > 0 };
            buttonOK.Click += delegate
            {
                // DropDownList style lets the user change the selection but not clear it, so
                // SelectedIndex stays a valid index once the first entry is selected.
                string file = m_files[comboBoxLanguage.SelectedIndex];
                // the lists with a display name append it as " (name)"
                if (device.Device != DeviceInfo.DeviceType.SME)
                {
                    // Cuts at the last " (", so "lang\de.lng (Deutsch)" becomes "lang\de.lng".
                    file = file.Substring(0, file.LastIndexOf(" ("));
                }
                // Setting DialogResult closes the modal dialog; on failure Send has already shown
                // the error and the dialog stays open.
                if (Send(file) == ConnectionStatus.OK)
                {
                    DialogResult = DialogResult.OK;
                }
            };
            Button buttonCancel = new Button { Text = sl.LoadString("KEY_CANCEL"), DialogResult = DialogResult.Cancel, AutoSize = true };
            FlowLayoutPanel buttons = new FlowLayoutPanel { AutoSize = true };
            buttons.Controls.Add(buttonOK);
            buttons.Controls.Add(buttonCancel);
            panel.Controls.Add(buttons);
            CancelButton = buttonCancel;
            Controls.Add(panel);
        }

        /// <summary>
        /// Maps the device type to its BasicSettings list; SMM reads deviceSMLanguageList. Any type
        /// not listed gets an empty array, which leaves the combo empty and OK disabled.
        /// </summary>
        private static string[] LanguageList(DeviceInfo.DeviceType type)
        {
            BasicSettings settings = BasicSettings.getInstance();
            switch (type)
            {
                case DeviceInfo.DeviceType.SME:
                    return settings.deviceSMELanguageList;
                case DeviceInfo.DeviceType.SMP:
                    return settings.deviceSMPLanguageList;
                case DeviceInfo.DeviceType.SMC:
                    return settings.deviceSMCLanguageList;
                case DeviceInfo.DeviceType.SMCompact:
                    return settings.deviceSMCompactLanguageList;
                case DeviceInfo.DeviceType.SMM:
                    return settings.deviceSMLanguageList;
            }
            return new string[0];
        }

        /// <summary>
        /// Sends the language file over a connection of the device's kind and tells the user
        /// the outcome.
        /// </summary>
        public ConnectionStatus Send(string file)
        {
            StringLoader sl = StringLoader.getInstance();
            Connection connection;
            // The default branch builds an SMC connection, so SMC and any type not named here take
            // that path.
            switch (m_device.Device)
            {
                case DeviceInfo.DeviceType.SME:
                    connection = new SMEConnection();
                    break;
                case DeviceInfo.DeviceType.SMP:
                    connection = new SMPConnection();
                    break;
                case DeviceInfo.DeviceType.SMCompact:
                    connection = new SMCompactConnection();
                    break;
                case DeviceInfo.DeviceType.SMM:
                    connection = new SMConnection();
                    break;
                default:
                    connection = new SMCConnection();
                    break;
            }
            Cursor.Current = Cursors.WaitCursor;
            // If Open fails, its status is the result that gets reported, nothing is sent, and
            // Close is not called.
            ConnectionStatus result = connection.Open(m_device, 0);
            if (result == ConnectionStatus.OK)
            {
                try
                {
                    result = connection.SendLanguageFile(file);
                }
                catch (Exception)
                {
                    // the SMC/SMCompact/SMP connections let a file read error through
                    result = ConnectionStatus.UNKNOWN_ERROR;
                }
                // Reached whether the send returned or threw, because the catch above takes every
                // exception, so an opened connection is always closed.
                connection.Close();
            }
            // The cursor is reset before the message box, so it does not keep the wait cursor
            // while the user reads the outcome.
            Cursor.Current = Cursors.Default;
            // Only OK counts as success; every other status, including UNKNOWN_ERROR from the
            // catch, shows the same error text.
            MessageBox.Show(sl.LoadString(result == ConnectionStatus.OK ? "KEY_DLG_DEVICE_LANGUAGE_SENT" : "KEY_ERROR_SEND_LANGUAGE_FILE"),
                sl.LoadString("KEY_APPLICATION_TITLE"));
            return result;
        }
    }
}
