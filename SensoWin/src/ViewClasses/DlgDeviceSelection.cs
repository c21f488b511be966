/*
 * A dialog that finds devices of the wanted types, lists them by name, serial number and address,
 * and lets the user pick one or type an IPv4 address or "USB". On load, DeviceSearch enumerates
 * devices into m_devices and turns each identification string into a row. Choosing a row copies
 * its address into the text box and selects the matching m_devices entry. Editing the text box
 * clears that choice and enables Connect only for a usable entry. Connect and double-click both go
 * through GetDevicebyFilter, and finishgetDevicebyFilter closes with OK only when m_selectedDevice
 * ends up non-null, which callers then read through GetSelectedDevice.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SensoWin.Utilities;
using SensoWin.Communication;
using System.Net;

namespace SensoWin.ViewClasses
{
  /// This Dialog is for selecting the correct ip-address/USB device for connection.
  public class DlgDeviceSelection : System.Windows.Forms.Form
  {
    /// <summary>
    /// Set by each search; a list row's index is used directly as an index into this list.
    /// </summary>
    private List<DeviceInfo> m_devices = null;
    /// <summary>
    /// The dialog's result, which is null while nothing is chosen and is set again by row selection
    /// or by an address lookup.
    /// </summary>
    private DeviceInfo m_selectedDevice = null;
    // the device types searched for (SMC includes SMCompact) and left out
    private DeviceInfo.DeviceType m_wanted = DeviceInfo.DeviceType.SMC;
    private DeviceInfo.DeviceType m_excluded = DeviceInfo.DeviceType.unkown;

    /// Searches for the given device types.
    public DlgDeviceSelection(DeviceInfo.DeviceType wanted, DeviceInfo.DeviceType excluded) : this()
    {
      // this() has already built the controls; these values take effect because the search only
      // runs later, on Load.
      m_wanted = wanted;
      m_excluded = excluded;
    }

    /// Constructor.
    public DlgDeviceSelection()
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
      //
      // Load languages strings
      //
      StringLoader sl = StringLoader.getInstance();
      // The designer texts are string keys such as "KEY_SEARCH_BTN", which are replaced here by
      // the loaded strings.
      buttonConnect.Text = sl.LoadString(buttonConnect.Text);
      buttonAbort.Text = sl.LoadString(buttonAbort.Text);
      groupBox1.Text = sl.LoadString(groupBox1.Text);
      labelSubNetMask.Text = sl.LoadString(labelSubNetMask.Text);
      labelIpAddress.Text = sl.LoadString(labelIpAddress.Text);
      buttonSearch.Text = sl.LoadString(buttonSearch.Text);
      this.Text = sl.LoadString(this.Text);
      //
      // Initialize Controls.
      //
      buttonConnect.Enabled = false;
      textBoxSubNetMask.Text = "255.255.255.0";
      buttonSearch.Enabled = true;
      m_selectedDevice = null;
    }


    /// Returns the selected device
    /// @return selected device
    public DeviceInfo GetSelectedDevice()
    {
      return m_selectedDevice;
    }

    /// <summary>
    /// Load handler: it sets up context help and runs the first search, so opening the dialog
    /// already lists the devices.
    /// </summary>
    void UserLoad(object sender, System.EventArgs e)
    {
      // initialize help.
      BasicSettings bs = BasicSettings.getInstance();
      helpProvider.HelpNamespace = bs.helpFile;
      helpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
      helpProvider.SetHelpKeyword(this, "EINSTELLUNGEN_KOMMUNIKATION.htm");
      DeviceSearch();
    }

    /// <summary>
    /// Runs synchronously on the UI thread, and Search stays disabled until it has finished.
    /// </summary>
    void DeviceSearch()
    {

      Cursor.Current = Cursors.WaitCursor;

      this.buttonSearch.Enabled = false;
      // Clearing the columns as well as the items keeps repeated searches from adding the header
      // columns again.
      this.listViewSearchDevices.Columns.Clear();
      this.listViewSearchDevices.Items.Clear();
      this.listViewSearchDevices.View = View.Details;
      this.listViewSearchDevices.Columns.Add("Device name", 130, HorizontalAlignment.Center);
      this.listViewSearchDevices.Columns.Add("SerialNumber", 105, HorizontalAlignment.Center);
      this.listViewSearchDevices.Columns.Add("IP-Address/USB", 130, HorizontalAlignment.Center);

      List<SensoWin.Communication.DeviceInfo> devices;
      SensoWin.Communication.Devices.Enumerate(out devices, m_wanted, m_excluded);

      List<DeviceInfo> devicesFound = devices;
      // The enumerated list is stored through Devices and read back, so m_devices holds whatever
      // getDevices returns, and null gives an empty list view.
      SensoWin.Communication.Devices.setDevices(devicesFound);

      m_devices = SensoWin.Communication.Devices.getDevices();

      if (m_devices != null)
      {
        for (int i = 0; i < m_devices.Count(); i++)
        {

          // Ethernet identifications have more than four ':' fields: name in 1, serial in 2,
          // address in 4. USB ones have exactly four. The SMP names its medium and serial,
          // separated by ';'. SME, FCU and SMM ones are "name / serial number" without ':'. Any
          // other shape gets no row.
          String[] parameter = m_devices[i].GetIdentification().Split(':');

          ListViewItem item = null;

          if (m_devices[i].Device == DeviceInfo.DeviceType.SMP)
          {
            String[] smp = m_devices[i].SMPDeviceInfo.DeviceIDStr.Split(';');
            // For the SMP, the serial number is the last ';' field and the medium is the first
            // one, so anything other than "USB" shows the configured Ethernet address.
            item = new ListViewItem(new string[] { StringLoader.getInstance().LoadString("KEY_SMP"), smp[smp.Length - 1],
              smp[0] == "USB" ? "USB" : BasicSettings.getInstance().EthernetIPAdr });
          }
          else if (parameter.Length > 4)
          {
            if (parameter[0].Contains("Ethernet"))
            {
              item = new ListViewItem(new string[] { parameter[1], parameter[2], parameter[4] });
            }
          }
          else if (parameter.Length == 4)
          {
            if (parameter[0].Contains("USB"))
            {
              item = new ListViewItem(new string[] { parameter[1], parameter[2], "USB" });
            }
          }
          else if (parameter.Length == 1)
          {
            // SME, FCU and SMM are connected by USB.
            String[] nameSerial = parameter[0].Split(new string[] { " / " }, StringSplitOptions.None);
            // "SME / 1234" splits into "SME" and "1234". Without " / ", both the name and serial
            // columns show the whole string.
            item = new ListViewItem(new string[] { nameSerial[0], nameSerial[nameSerial.Length - 1], "USB" });
          }
          if (item != null)
          {
            this.listViewSearchDevices.Items.Add(item);
          }
        }

      }

      this.buttonSearch.Enabled = true;
    }

    private void buttonAbort_Click(object sender, System.EventArgs e)
    {
      this.Close();
    }

    private void buttonConnect_Click(object sender, System.EventArgs e)
    {
      GetDevicebyFilter(textBoxIpAddress.Text);
    }

    /// <summary>
    /// If the filter contains "USB", the selected row gives the device. Otherwise the typed address
    /// is looked up, with the form locked while that runs.
    /// </summary>
    private void GetDevicebyFilter(string filter)
    {
      if (filter.Contains("USB"))
      {
        if (listViewSearchDevices.SelectedItems.Count == 0)
        {
          return;
        }

        // The row's position in the list view, which is used as the m_devices index.
        int SerialNumberPostion = int.Parse(listViewSearchDevices.Items.IndexOf(listViewSearchDevices.SelectedItems[0]).ToString());

        // Setting the text fires TextChanged, which nulls m_selectedDevice, so the assignment
        // below has to come after it.
        textBoxIpAddress.Text = listViewSearchDevices.SelectedItems[0].SubItems[2].Text;

        // A row index is below Items.Count, so when m_devices is at least that long the index
        // stays in range.
        if (m_devices.Count >= listViewSearchDevices.Items.Count)
        {
          m_selectedDevice = m_devices[SerialNumberPostion];
          finishgetDevicebyFilter();
          return;
        }
      }
      else
      {
        buttonSearch.Enabled = false;
        buttonConnect.Enabled = false;
        // Disabling the top-level controls also disables the group box and the text boxes inside
        // it.
        foreach (Control ctrl in this.Controls)
        {
          ctrl.Enabled = false;
        }

        // Abort is turned back on after the loop so that it is the only control left enabled.
        buttonAbort.Enabled = true;

        // this stops gui until function finish
        this.Cursor = Cursors.WaitCursor;

        getDevicebyFitlerFunction(filter);
        finishgetDevicebyFilter();
      }
    }
    private void getDevicebyFitlerFunction(string filter)
    {
      filter = filter.ToUpper();
      // Upper-casing lets a typed "usb" through: it misses the case-sensitive check in
      // GetDevicebyFilter but matches here.
      if (filter.Contains("USB")|| ValidateIPv4(filter))
      {
        m_selectedDevice = SensoWin.Communication.Devices.GetDeviceHandle(filter);
      }
      else
      {
        // No device is set, so the dialog stays open after finishgetDevicebyFilter.
        MessageBox.Show("Ip Address not valid!");
      }
    }
    private void finishgetDevicebyFilter()
    {

      // Turns every top-level control back on, Connect included, whatever its state was before the
      // lookup.
      foreach (Control ctrl in this.Controls)
      {

        ctrl.Enabled = true;
      }

      //Function is finish so it can be pressed again
      this.Cursor = Cursors.Default;


      // With a null result the user stays in the dialog and can try again.
      if (m_selectedDevice != null)
      {
        this.DialogResult = DialogResult.OK;
        Close();
      }

    }

    public bool ValidateIPv4(string ipString)
    {
      if (String.IsNullOrWhiteSpace(ipString))
      {
        return false;
      }

      string[] splitValues = ipString.Split('.');
      if (splitValues.Length != 4)
      {
        return false;
      }

      byte tempForParsing;

      return splitValues.All(r => byte.TryParse(r, out tempForParsing));
    }

    private void TextBoxIpAddress_TextChanged(object sender, EventArgs e)
    {
      // Connect starts out disabled on every edit and is only turned on again by the cases below.
      buttonConnect.Enabled = false;

      if (textBoxIpAddress.Text.ToUpper().Contains("USB"))
      {
        // "USB" enables Connect only while a row is selected, because the USB path of
        // GetDevicebyFilter needs that row.
        if(listViewSearchDevices.SelectedItems.Count != 0)
        {
          m_selectedDevice = null;
          buttonConnect.Enabled = true;
          return;
        }
      }

      if (ValidateIPv4(textBoxIpAddress.Text))
      {
        try
        {
          // A second parse check: a FormatException here leaves Connect disabled.
          IPAddress address = IPAddress.Parse(textBoxIpAddress.Text);
          m_selectedDevice = null;
          buttonConnect.Enabled = true;
        }
        catch(FormatException)
        {}
      }
    }

    private void ButtonSearch_Click(object sender, EventArgs e)
    {
      DeviceSearch();
    }

    private void ListViewSearchDevices_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (listViewSearchDevices.SelectedItems.Count > 0)
      {
        int SerialNumberPostion = int.Parse(listViewSearchDevices.Items.IndexOf(listViewSearchDevices.SelectedItems[0]).ToString());

        // The text is set before m_selectedDevice because the TextChanged handler clears the
        // selection.
        textBoxIpAddress.Text = listViewSearchDevices.SelectedItems[0].SubItems[2].Text;

        if (m_devices != null)
        {
          if (m_devices.Count >= listViewSearchDevices.Items.Count)
          {
            m_selectedDevice = m_devices[SerialNumberPostion];
          }
        }

        // Connect is enabled even when the index guard skipped the assignment. In that case
        // Connect falls back to GetDevicebyFilter.
        buttonConnect.Enabled = true;
      }
      else
      {
        buttonConnect.Enabled = false;
      }
    }

    private void ListViewSearchDevices_MouseDoubleClick(object sender, MouseEventArgs e)
    {
      if (listViewSearchDevices.SelectedIndices.Count <= 0)
      {
        return;
      }
      // A device already taken from the row selection closes the dialog at once. Otherwise the
      // typed text is resolved the same way Connect resolves it.
      if (m_selectedDevice != null)
      {
        this.DialogResult = DialogResult.OK;
        Close();
      }
      else
      {
        GetDevicebyFilter(textBoxIpAddress.Text);
      }
    }

    // return if string is ip or "USB"
    public static string getIPfromDeviceInfo(DeviceInfo device)
    {
      string ipOrUsb = null;
      try 
      {
        string[] parameter = device.GetIdentification().Split(':');

        if (parameter.Length > 4)
        {
          if (parameter[0].Contains("Ethernet"))
          {
            ipOrUsb = parameter[4];
          }
        }
        else if (parameter.Length == 4)
        {
          if (parameter[0].Contains("USB"))
          {
            ipOrUsb = "USB";
          }
        }
      }
      catch (Exception) 
      { 
        return ipOrUsb; 
      }
      return ipOrUsb;
    }

    /// Clean up any resources being used.
    protected override void Dispose(bool disposing)
    {
      // components is the designer's container and may be null when no component registered with
      // it.
      if( disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgDeviceSelection));
      this.helpProvider = new System.Windows.Forms.HelpProvider();
      this.buttonConnect = new System.Windows.Forms.Button();
      this.buttonAbort = new System.Windows.Forms.Button();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.labelSubNetMask = new System.Windows.Forms.Label();
      this.labelIpAddress = new System.Windows.Forms.Label();
      this.textBoxIpAddress = new System.Windows.Forms.TextBox();
      this.textBoxSubNetMask = new System.Windows.Forms.TextBox();
      this.buttonSearch = new System.Windows.Forms.Button();
      this.listViewSearchDevices = new System.Windows.Forms.ListView();
      this.groupBox1.SuspendLayout();
      this.SuspendLayout();
			// 
			// buttonConnect
			// 
			this.buttonConnect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
      this.buttonConnect.Location = new System.Drawing.Point(159, 235);
      this.buttonConnect.Name = "buttonConnect";
      this.buttonConnect.Size = new System.Drawing.Size(104, 28);
      this.buttonConnect.TabIndex = 5;
      this.buttonConnect.Text = "KEY_SEARCH_CONNECT_BTN";
      this.buttonConnect.UseVisualStyleBackColor = true;
      this.buttonConnect.Click += new System.EventHandler(this.buttonConnect_Click);
			// 
			// buttonAbort
			// 
			this.buttonAbort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
      this.buttonAbort.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.buttonAbort.Location = new System.Drawing.Point(296, 235);
      this.buttonAbort.Name = "buttonAbort";
      this.buttonAbort.Size = new System.Drawing.Size(104, 28);
      this.buttonAbort.TabIndex = 4;
      this.buttonAbort.Text = "KEY_SEARCH_ABORT_BTN";
      this.buttonAbort.UseVisualStyleBackColor = true;
      this.buttonAbort.Click += new System.EventHandler(this.buttonAbort_Click);
			// 
			// groupBox1
			// 
      this.groupBox1.Controls.Add(this.labelSubNetMask);
      this.groupBox1.Controls.Add(this.labelIpAddress);
      this.groupBox1.Controls.Add(this.textBoxIpAddress);
      this.groupBox1.Controls.Add(this.textBoxSubNetMask);
      this.groupBox1.Location = new System.Drawing.Point(17, 160);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new System.Drawing.Size(389, 69);
      this.groupBox1.TabIndex = 11;
      this.groupBox1.TabStop = false;
      this.groupBox1.Text = "KEY_SEARCH_MANUAL";
			// 
			// labelSubNetMask
			// 
      this.labelSubNetMask.Anchor = System.Windows.Forms.AnchorStyles.None;
      this.labelSubNetMask.AutoSize = true;
      this.labelSubNetMask.Location = new System.Drawing.Point(235, 16);
      this.labelSubNetMask.Name = "labelSubNetMask";
      this.labelSubNetMask.Size = new System.Drawing.Size(128, 13);
      this.labelSubNetMask.TabIndex = 14;
      this.labelSubNetMask.Text = "KEY_SEARCH_SUBNET";
			// 
			// labelIpAddress
			// 
      this.labelIpAddress.Anchor = System.Windows.Forms.AnchorStyles.None;
      this.labelIpAddress.AutoSize = true;
      this.labelIpAddress.Location = new System.Drawing.Point(21, 16);
      this.labelIpAddress.Name = "labelIpAddress";
      this.labelIpAddress.Size = new System.Drawing.Size(116, 13);
      this.labelIpAddress.TabIndex = 12;
      this.labelIpAddress.Text = "KEY_SEARCH_IPUSB";
			// 
			// textBoxIpAddress
			// 
      this.textBoxIpAddress.Location = new System.Drawing.Point(24, 34);
      this.textBoxIpAddress.Name = "textBoxIpAddress";
      this.textBoxIpAddress.Size = new System.Drawing.Size(113, 20);
      this.textBoxIpAddress.TabIndex = 12;
      this.textBoxIpAddress.TextChanged += new System.EventHandler(this.TextBoxIpAddress_TextChanged);
			// 
			// textBoxSubNetMask
			// 
      this.textBoxSubNetMask.Location = new System.Drawing.Point(238, 34);
      this.textBoxSubNetMask.Name = "textBoxSubNetMask";
      this.textBoxSubNetMask.Size = new System.Drawing.Size(125, 20);
      this.textBoxSubNetMask.TabIndex = 13;
      // 
      // buttonSearch
      // 
      this.buttonSearch.Location = new System.Drawing.Point(17, 235);
      this.buttonSearch.Name = "buttonSearch";
      this.buttonSearch.Size = new System.Drawing.Size(104, 28);
      this.buttonSearch.TabIndex = 16;
      this.buttonSearch.Text = "KEY_SEARCH_BTN";
      this.buttonSearch.UseVisualStyleBackColor = true;
      this.buttonSearch.Click += new System.EventHandler(this.ButtonSearch_Click);
			// 
			// listViewSearchDevices
			// 
      this.listViewSearchDevices.FullRowSelect = true;
      this.listViewSearchDevices.GridLines = true;
      this.listViewSearchDevices.HideSelection = false;
      this.listViewSearchDevices.Location = new System.Drawing.Point(17, 12);
      this.listViewSearchDevices.MultiSelect = false;
      this.listViewSearchDevices.Name = "listViewSearchDevices";
      this.listViewSearchDevices.Size = new System.Drawing.Size(389, 142);
      this.listViewSearchDevices.TabIndex = 17;
      this.listViewSearchDevices.UseCompatibleStateImageBehavior = false;
      this.listViewSearchDevices.SelectedIndexChanged += new System.EventHandler(this.ListViewSearchDevices_SelectedIndexChanged);
      this.listViewSearchDevices.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.ListViewSearchDevices_MouseDoubleClick);
			// 
			// DlgDeviceSelection
			// 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.AutoSize = true;
      this.ClientSize = new System.Drawing.Size(424, 287);
      this.Controls.Add(this.listViewSearchDevices);
      this.Controls.Add(this.buttonSearch);
      this.Controls.Add(this.groupBox1);
      this.Controls.Add(this.buttonAbort);
      this.Controls.Add(this.buttonConnect);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "DlgDeviceSelection";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "KEY_SEARCH_DEVICES";
      this.Load += new System.EventHandler(this.UserLoad);
      this.groupBox1.ResumeLayout(false);
      this.groupBox1.PerformLayout();
      this.ResumeLayout(false);

    }
    #endregion

    #region Members

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.HelpProvider helpProvider;
    private System.Windows.Forms.Button buttonConnect;
    private System.Windows.Forms.Button buttonAbort;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.Label labelSubNetMask;
    private System.Windows.Forms.Label labelIpAddress;
    /// <summary>
    /// Holds either an IPv4 address or any text containing "USB". Its TextChanged handler controls
    /// Connect.
    /// </summary>
    private System.Windows.Forms.TextBox textBoxIpAddress;
    private System.Windows.Forms.TextBox textBoxSubNetMask;
    private System.Windows.Forms.Button buttonSearch;
    /// <summary>
    /// Single selection with full-row select, so SelectedItems[0] is the one chosen row.
    /// </summary>
    private System.Windows.Forms.ListView listViewSearchDevices;
    #endregion
  }

}
