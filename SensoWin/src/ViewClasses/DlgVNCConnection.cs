/*
 * Dialog that starts an external VNC viewer for a device at a typed IP address. Refresh looks up
 * SMC devices and shows the name, serial number and firmware of the one whose address matches the
 * text box. Search opens a separate search dialog and passes this form to it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using SensoWin.Utilities;
using SensoWin.Communication;

namespace SensoWin.ViewClasses
{
    public partial class DlgVNCConnection : Form
    {
        public DlgVNCConnection()
        {
            InitializeComponent();
            // The port box is read-only and only for display. The connect handler passes only the
            // IP address to the viewer.
            textBoxPort.Text = "5900";
            textBoxPort.ReadOnly = true;
        }
        public void setIpAddress(string ipAddress)
        {
            textBoxIpAddress.Text = ipAddress;
        }
        private void Form1_Load(object sender, EventArgs e)
        {
            // The window icon is made from the vnc bitmap resource through a native icon handle.
            this.Icon = Icon.FromHandle(SensoWin.Properties.Resources.vnc.GetHicon());

        }

        private void button1_Click(object sender, EventArgs e)
        {
            string vncPath = BasicSettings.getInstance().VncPath;
            string ipAddress = textBoxIpAddress.Text;
            try
            {
                // Starts the program at BasicSettings.VncPath with the IP text as its only
                // argument. Any exception from the start shows the same message as a failed
                // search.
                System.Diagnostics.Process.Start(vncPath,ipAddress);
            } catch
            {
                MessageBox.Show("Could not find SMC. Check network settings and VNC setting in SMC");
            }
        }

        private void Label3_Click(object sender, EventArgs e)
        {
            
        }

        private void ButtonSearch_Click(object sender, EventArgs e)
        {
            DlgVNCSearchDevices dlg = new DlgVNCSearchDevices(this);
            dlg.ShowDialog(this);
        }

        private void TextBoxIpAddress_TextChanged(object sender, EventArgs e)
        {

        }
        private void ButtonRefresh_Click(object sender, EventArgs e)
        {
            // The wait cursor is reset before any message box appears.
            Cursor.Current = Cursors.WaitCursor;
            List<DeviceInfo> devices;
            // Enumerate reports failure through its return value, and the devices list is only
            // read after it succeeds.
            bool success = Devices.Enumerate(out devices, DeviceInfo.DeviceType.SMC, DeviceInfo.DeviceType.unkown);
            Cursor.Current = Cursors.Default;
            if (!success)
            {
                MessageBox.Show(StringLoader.getInstance().LoadString("KEY_ERROR_DEVICE_SEARCH"),
                    StringLoader.getInstance().LoadString("KEY_APPLICATION_TITLE"));
                return;
            }
            if (devices.Count == 0)
            {
                MessageBox.Show("Could not find SMC. Check network settings and VNC setting in SMC");
                return;
            }
            bool found = false;
            foreach (DeviceInfo device in devices)
            {
                // The device ID string is split on ':'. Only entries with more than four fields
                // and "Ethernet" in field 0 are considered. For "Ethernet:A:B:C:D", D is compared
                // with the IP box, and A, B and C are shown as name, SN and FW.
                string[] info = device.SMCDeviceInfo.DeviceIDStr.Split(new char[] { ':' });
                if ((info.Length>4)&&(info[0]=="Ethernet"))
                {
                    if (textBoxIpAddress.Text == info[4])
                    {
                        textBoxDeviceValues.Text = info[1]+"\r\nSN: " + info[2]+"\r\nFW: " + info[3];
                        textBoxDeviceValues.ReadOnly = true;
                        found = true;
                    }
                }
            }
            // The message appears both when no device matches and when devices exist but none has
            // an Ethernet ID.
            if (!found)
            {
                MessageBox.Show("Could not find SMC. Check network settings and VNC setting in SMC");
            }

        }
    }
}
