/*
 * Builds a small dialog that shows Ethernet devices as a two-column list of address and name, and
 * passes the clicked address to the owning connection dialog. The constructor fills the list at
 * once through DeviceSearch, which reads the shared device list from Devices. If that list is
 * null, it falls back to the names and addresses kept in BasicSettings. The Search button
 * enumerates again, stores the result in Devices and, when at least one device was found, rebuilds
 * the list the same way. Picking a row sets the address on the connection dialog and closes this
 * one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SensoWin.Communication;
using SensoWin.Utilities;

namespace SensoWin.ViewClasses
{
    /// <summary>
    /// Lists Ethernet devices by address and name, and hands the picked address to the connection
    /// dialog.
    /// </summary>
    public class DlgVNCSearchDevices : Form
    {
        /// <summary>
        /// Receives the chosen address; the dialog never reads anything back from it.
        /// </summary>
        private readonly DlgVNCConnection m_vncConnection;
        /// <summary>
        /// Last list read from Devices, which may be null when getDevices returned null.
        /// </summary>
        private List<DeviceInfo> m_devices;
        private IContainer components;
        private Label label3;
        private TextBox textBox3;
        private Button buttonSearch;
        private Button buttonCancel;
        private ListView listViewDevicesIp;

        /// <summary>
        /// The list is filled before the form is shown, and a selection calls into vncConnection,
        /// so it must not be null.
        /// </summary>
        public DlgVNCSearchDevices(DlgVNCConnection vncConnection)
        {
            this.m_vncConnection = vncConnection;
            this.InitializeComponent();
            this.DeviceSearch();
        }

        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void ListBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Columns and items are cleared first so that repeated searches do not stack duplicate
        /// columns or rows.
        /// </summary>
        private void DeviceSearch()
        {
            Cursor.Current = Cursors.WaitCursor;
            Cursor.Current = Cursors.Default;

            listViewDevicesIp.Columns.Clear();
            listViewDevicesIp.Items.Clear();
            listViewDevicesIp.View = View.Details;
            // The two widths of 131 add up to 262, the list's full width, because scrolling is
            // turned off.
            listViewDevicesIp.Columns.Add("Found Devices", 131, HorizontalAlignment.Center);
            listViewDevicesIp.Columns.Add("Device Name", 131, HorizontalAlignment.Center);

            m_devices = Devices.getDevices();
            if (m_devices != null)
            {
                List<string> deviceName = new List<string>();
                List<string> subNetDeviceIps = new List<string>();
                List<string> systemSerialNumbers = new List<string>();

                for (int i = 0; i < m_devices.Count(); i++)
                {
                    // Identification fields are colon-separated. Field 0 must contain Ethernet,
                    // field 1 is the name, field 2 the serial number and field 4 the address,
                    // while field 3 is not read. At least five fields are needed, so shorter
                    // strings are skipped without a row.
                    string[] dv = m_devices[i].GetIdentification().Split(':');

                    if (dv.Length > 4 && dv[0].Contains("Ethernet"))
                    {
                        ListViewItem itm = new ListViewItem(new string[] { dv[4], dv[1] });
                        listViewDevicesIp.Items.Add(itm);
                        deviceName.Add(dv[1]);
                        systemSerialNumbers.Add(dv[2]);
                        subNetDeviceIps.Add(dv[4]);
                    }
                }

                // The three lists stay index-aligned, and they replace the stored ones even when
                // empty.
                BasicSettings.getInstance().DevicesNames = deviceName;
                BasicSettings.getInstance().DevicesIPs = subNetDeviceIps;
                BasicSettings.getInstance().DevicesSerialNumber = systemSerialNumbers;
                return;
            }

            // Reached only when getDevices returns null. Rows are rebuilt from the stored names
            // and addresses, and only when both lists have the same count, since row i pairs entry
            // i of each. Stored serial numbers are not shown.
            if (BasicSettings.getInstance().DevicesNames != null && BasicSettings.getInstance().DevicesIPs != null)
            {
                List<string> deviceName = BasicSettings.getInstance().DevicesNames;
                List<string> subNetDeviceIps = BasicSettings.getInstance().DevicesIPs;

                if (deviceName.Count() == subNetDeviceIps.Count())
                {
                    for (int i = 0; i < deviceName.Count(); i++)
                    {
                        listViewDevicesIp.Items.Add(new ListViewItem(new string[] { subNetDeviceIps[i], deviceName[i] }));
                    }
                }
            }
        }

        /// <summary>
        /// The result is stored first so that DeviceSearch reads it back through getDevices. On
        /// failure or no devices, the old rows stay.
        /// </summary>
        private void ButtonSearch_Click(object sender, EventArgs e)
        {            
            bool success = Devices.Enumerate(out var m_devicesNow, DeviceInfo.DeviceType.SMC, DeviceInfo.DeviceType.unkown);
            m_devices = m_devicesNow;
            Devices.setDevices(m_devicesNow);
            m_devices = m_devicesNow;
            if (success == false)
            {
                MessageBox.Show(StringLoader.getInstance().LoadString("KEY_ERROR_DEVICE_SEARCH"),
                StringLoader.getInstance().LoadString("KEY_APPLICATION_TITLE"));
            }
            else
            {
                // Count is read only after a successful enumeration; on failure the list is not
                // touched.
                if (m_devicesNow.Count == 0)
                {
                    MessageBox.Show(StringLoader.getInstance().LoadString("KEY_ERROR_NO_DEVICES_FOUND"),
    StringLoader.getInstance().LoadString("KEY_APPLICATION_TITLE"));
                }
                else
                {
                    DeviceSearch();
                }
            }            
        }

        private void DlgVNCSearchDevices_Load(object sender, EventArgs e)
        {
        }

        private void ListViewDevicesIp_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The check skips the event raised when the selection becomes empty. MultiSelect is
            // off, so SelectedItems[0] is the only pick.
            if (listViewDevicesIp.SelectedItems.Count > 0)
            {
                int index = int.Parse(listViewDevicesIp.Items.IndexOf(listViewDevicesIp.SelectedItems[0]).ToString());
                // Text is the first column, so this is the address.
                m_vncConnection.setIpAddress(listViewDevicesIp.Items[index].Text);
                // The address is set before closing, so the connection dialog already has it when
                // this form goes away.
                Close();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // InitializeComponent here never assigns components, so it stays null unless other
            // code sets it.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the label, mask box, two buttons and list, and wires the Search, Cancel,
        /// list-selection and Load handlers. Layout is suspended while controls are added and
        /// resumed at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.label3 = new Label();
            this.textBox3 = new TextBox();
            this.buttonSearch = new Button();
            this.buttonCancel = new Button();
            this.listViewDevicesIp = new ListView();
            this.SuspendLayout();
            this.label3.AutoSize = true;
            this.label3.Location = new Point(18, 37);
            this.label3.Name = "label3";
            this.label3.Size = new Size(69, 13);
            this.label3.TabIndex = 20;
            this.label3.Text = "Subnet mask";
            this.textBox3.Location = new Point(21, 55);
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new Size(150, 20);
            this.textBox3.TabIndex = 18;
            this.textBox3.Text = "255.255.255.0";
            this.buttonSearch.Location = new Point(208, 55);
            this.buttonSearch.Name = "buttonSearch";
            this.buttonSearch.Size = new Size(75, 20);
            this.buttonSearch.TabIndex = 16;
            this.buttonSearch.Text = "Search";
            this.buttonSearch.UseVisualStyleBackColor = true;
            this.buttonSearch.Click += new EventHandler(this.ButtonSearch_Click);
            this.buttonCancel.Location = new Point(208, 81);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 21);
            this.buttonCancel.TabIndex = 15;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new EventHandler(this.ButtonCancel_Click);
            this.listViewDevicesIp.FullRowSelect = true;
            this.listViewDevicesIp.GridLines = true;
            this.listViewDevicesIp.HideSelection = false;
            this.listViewDevicesIp.Location = new Point(21, 108);
            this.listViewDevicesIp.MultiSelect = false;
            this.listViewDevicesIp.Name = "listViewDevicesIp";
            this.listViewDevicesIp.Scrollable = false;
            this.listViewDevicesIp.Size = new Size(262, 123);
            this.listViewDevicesIp.TabIndex = 28;
            this.listViewDevicesIp.UseCompatibleStateImageBehavior = false;
            this.listViewDevicesIp.SelectedIndexChanged += new EventHandler(this.ListViewDevicesIp_SelectedIndexChanged);
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(325, 243);
            this.Controls.Add(this.listViewDevicesIp);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBox3);
            this.Controls.Add(this.buttonSearch);
            this.Controls.Add(this.buttonCancel);
            this.Name = "DlgVNCSearchDevices";
            this.Text = "Search Devices";
            this.Load += new EventHandler(this.DlgVNCSearchDevices_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
