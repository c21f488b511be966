/*
 * A Windows Forms dialog that gathers the settings for starting a live measurement on a connected
 * device: a transfer rate from a per-device table, an optional view file, auto-save and
 * auto-repeat flags, the ignore-max-time flag and, in project mode, a project properties file. The
 * constructor stores the device, the caller sets AsPrjMeasure, and UserLoad then runs on Load: it
 * localizes the texts, collapses the layout parts the mode does not use and preselects the rate
 * and check boxes from the BasicSettings singleton. The load-view and project buttons fill
 * m_measurementList and the two project-properties fields, showing any load exception in a message
 * box. OK or Enter writes the choices back to BasicSettings and closes the dialog, after which the
 * caller reads the public getters.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using SensoWin.DataClasses;
using SensoWin.Utilities;

namespace SensoWin.ViewClasses
{
	/// <summary>
	/// Start dialog for live measurement. AsPrjMeasure must be set before the form loads, because
	/// UserLoad reads it to choose the title, the help topic and which groups are shown.
	/// </summary>
	public class DlgDeviceStartOnline : System.Windows.Forms.Form
	{
		/// <summary>
		/// The values are fixed at 0 to 2. Keep them stable if this type is stored or compared as a
		/// number.
		/// </summary>
		public enum DlgType
		{
			/// <summary>
			/// Shows the rate and load-view groups but hides the project group.
			/// </summary>
			OnlineMeasure = 0,
			/// <summary>
			/// The only mode that shows the project group, and it starts with OK disabled until a
			/// project is loaded.
			/// </summary>
			OnlineProjectMeasure = 1,
			/// <summary>
			/// Hides the rate group and both check boxes, so the rate is fixed at the first table
			/// entry.
			/// </summary>
			OnlinePointMeasure = 2
		}

		/// <summary>
		/// Set only by the constructor. Its Device field picks the rate table, so UserLoad needs a
		/// non-null device, while buttonMeasureTime_Click returns early on null.
		/// </summary>
		Communication.DeviceInfo m_selectedDevice;
		/// <summary>
		/// Stays at OnlineMeasure, value 0, if AsPrjMeasure is never set.
		/// </summary>
		DlgType m_AsPrjMeasure;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonHelp;
		private System.Windows.Forms.HelpProvider helpProvider;
		/// <summary>
		/// Rates are in milliseconds, as the ms and s labels in UserLoad show. Each table is
		/// ascending, and both selection loops rely on that order to pick the first rate not below
		/// a target. SME and SMM hold the same values, and the three tables below start at 1
		/// instead.
		/// </summary>
		private int[] m_transmissionRatesSME = { 5, 10, 30, 100, 300, 1000, 3000, 10000, 30000, 60000 };
		private int[] m_transmissionRatesSMM = { 5, 10, 30, 100, 300, 1000, 3000, 10000, 30000, 60000 };
		private int[] m_transmissionRatesSMP = { 1, 4, 10, 30, 100, 300, 1000, 3000, 10000, 30000, 60000 };
		private int[] m_transmissionRatesSMC = { 1, 4, 10, 30, 100, 300, 1000, 3000, 10000, 30000, 60000 };
		private int[] m_transmissionRatesSMCompact = { 1, 4, 10, 30, 100, 300, 1000, 3000, 10000, 30000, 60000 };
		private System.Windows.Forms.TableLayoutPanel tableLayoutBase;
		private System.Windows.Forms.GroupBox groupBoxTranserRate;
		private System.Windows.Forms.GroupBox groupBoxLoadView;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
		private System.Windows.Forms.ComboBox comboBoxRate;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
		private System.Windows.Forms.Button buttonLoadView;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.Label labelViewFile;
		private System.Windows.Forms.Button buttonMeasureTime;
		private System.Windows.Forms.CheckBox checkBoxAutoRepeat;
		private System.Windows.Forms.CheckBox checkBoxAutoSave;
		private System.Windows.Forms.GroupBox groupBoxPrj;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
		private System.Windows.Forms.Label labelPrj;
		private System.Windows.Forms.TextBox textBoxPrj;
		private System.Windows.Forms.Button buttonPrj;
		/// <summary>
		/// Filled only by buttonPrj_Click. Each stays null until a file of the matching kind loads,
		/// and loading the other kind leaves it unchanged.
		/// </summary>
		SMPProjectProperties m_SMPprojectProperties;
		SMCProjectProperties m_SMCprojectProperties;
		/// <summary>
		/// Set by buttonLoadView_Click and null if no view file was loaded.
		/// </summary>
		MeasurementList m_measurementList;
		private System.Windows.Forms.CheckBox checkBoxIgnoreMaxTime;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// InitializeComponent only builds the controls. Mode-dependent setup waits for UserLoad on
		/// Load, so AsPrjMeasure can still be set between construction and ShowDialog.
		/// </summary>
		public DlgDeviceStartOnline(Communication.DeviceInfo selectedDevice)
		{
			m_selectedDevice = selectedDevice;
			InitializeComponent();
		}

		/// <summary>
		/// Returns the rate from the table of the selected device, never from the combo text.
		/// </summary>
		public int GetTransmissionRate()
		{
			// Point measurement hides the rate group, so it always uses the device's first rate.
			if (m_AsPrjMeasure == DlgType.OnlinePointMeasure) 
			{
				return TransmissionRates[0];
			}
			else if (comboBoxRate.SelectedIndex < 0 || comboBoxRate.SelectedIndex >= TransmissionRates.Length)
			{
				// Also covers an unfilled combo, such as before the form loads, when SelectedIndex
				// is -1.
				return TransmissionRates[0];
			}
			// The combo index maps straight to the table because UserLoad adds exactly one item
			// per entry in table order.
			return TransmissionRates[comboBoxRate.SelectedIndex];
		}

		/// <summary>
		/// Returns null for device types not listed here. Every caller indexes the result directly,
		/// so a new device type needs its own table.
		/// </summary>
		int[] TransmissionRates
		{
			get
			{
				if (m_selectedDevice.Device == Communication.DeviceInfo.DeviceType.SME)
				{
					return m_transmissionRatesSME;
				}
				else if (m_selectedDevice.Device == Communication.DeviceInfo.DeviceType.SMP)
				{
					return m_transmissionRatesSMP;
				}
				else if (m_selectedDevice.Device == Communication.DeviceInfo.DeviceType.SMC)
				{
					return m_transmissionRatesSMC;
				}
				else if (m_selectedDevice.Device == Communication.DeviceInfo.DeviceType.SMCompact)
				{
					return m_transmissionRatesSMCompact;
				}
				else if (m_selectedDevice.Device == Communication.DeviceInfo.DeviceType.SMM)
				{
					return m_transmissionRatesSMM;
				}
				return null;
			}
		}

		/// <summary>
		/// Read by UserLoad and GetTransmissionRate. A change after load affects only
		/// GetTransmissionRate, not the layout.
		/// </summary>
		public DlgType AsPrjMeasure
		{
			get { return m_AsPrjMeasure; }
			set { m_AsPrjMeasure = value; }
		}

		/// <summary>
		/// Null unless buttonPrj_Click loaded a .scpd file or an SMP measurement file.
		/// </summary>
		public SMPProjectProperties SMPprojectProperties
		{
			get { return m_SMPprojectProperties; }
		}

		/// <summary>
		/// Null unless buttonPrj_Click loaded a .sccd, .scco or .sccm file with SMC properties.
		/// </summary>
		public SensoWin.DataClasses.SMCProjectProperties SMCprojectProperties
		{
			get { return m_SMCprojectProperties; }
		}

		/// <summary>
		/// Null when no view file was loaded, so callers must handle that case.
		/// </summary>
		public SensoWin.DataClasses.MeasurementList GetMeasurementList()
		{
			return m_measurementList;
		}

		/// <summary>
		/// The designer sets checkBoxAutoSave invisible and no code shows it, so this value comes
		/// only from BasicSettings or a loaded view file.
		/// </summary>
		public bool AutoSave
		{
			get { return checkBoxAutoSave.Checked; }
		}

		/// <summary>
		/// Auto-repeat counts only together with auto-save, matching what buttonOK_Click stores.
		/// </summary>
		public bool AutoRepeat
		{
			get { return checkBoxAutoSave.Checked && checkBoxAutoRepeat.Checked; }
		}

		/// <summary>
		/// The order is help setup, mode-specific title and icon, localized texts, layout collapse,
		/// rate combo fill, then the check boxes.
		/// </summary>
		private void UserLoad(System.Object sender, System.EventArgs e)
		{
			StringLoader sl = StringLoader.getInstance();
			BasicSettings settings = BasicSettings.getInstance();
			helpProvider.HelpNamespace = settings.helpFile;
			helpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
			switch (m_AsPrjMeasure)
			{ 
				case DlgType.OnlineMeasure:
				{
					this.Text = sl.LoadString("KEY_DLG_DEVICE_START_ONLINE_TITEL");
					helpProvider.SetHelpKeyword(this, "MESSGERAET_ONLINEMESSUNG_STARTEN.htm");
				}	break;
				case DlgType.OnlineProjectMeasure:
				{
					this.Text = sl.LoadString("KEY_DLG_DEVICE_START_ONLINE_PRJ_TITEL");
					this.Icon = Icon.FromHandle(Properties.Resources.Online_Projekt_16x16.GetHicon());
					helpProvider.SetHelpKeyword(this, "MESSGERAET_ONLINE_PROJEKT.htm");
				}	break;
				case DlgType.OnlinePointMeasure:
				{
					this.Text = sl.LoadString("KEY_DLG_DEVICE_START_ONLINE_POINT_TITEL");
					this.Icon = Icon.FromHandle(Properties.Resources.Punktemessung_16x16.GetHicon());
					helpProvider.SetHelpKeyword(this, "MESSGERAET_ONLINE_PUNKTE.htm");
				}	break;
			}
			// The designer puts string keys such as KEY_OK into these buttons' Text, so the key is
			// replaced here by its localized text.
			buttonOK.Text = sl.LoadString(buttonOK.Text);
			buttonCancel.Text = sl.LoadString(buttonCancel.Text);
			buttonHelp.Text = sl.LoadString(buttonHelp.Text);
			groupBoxTranserRate.Text = sl.LoadString("KEY_DLG_DEVICE_START_ONLINE_TRANS_RATE");
			groupBoxLoadView.Text = sl.LoadString("KEY_DLG_DEVICE_START_ONLINE_LOAD_VIEW");
			buttonLoadView.Text = sl.LoadString("KEY_DLG_DEVICE_START_ONLINE_LOAD_VIEW_BTN");
			buttonMeasureTime.Text = sl.LoadString("KEY_DLG_DEVICE_START_ONLINE_MEASURE_TIME");
			checkBoxIgnoreMaxTime.Text = sl.LoadString("KEY_DLG_DEVICE_START_ONLINE_IGNORE_MAX_TIME");
			// Restored from settings here and written back by buttonOK_Click and the Enter
			// handler.
			checkBoxIgnoreMaxTime.Checked = SensoWin.Utilities.BasicSettings.getInstance().IgnoreMaxMeasureTime;
			checkBoxAutoRepeat.Text = sl.LoadString("KEY_AUTO_REPEAT");
			checkBoxAutoSave.Text = sl.LoadString("KEY_AUTO_SAVE");
			groupBoxPrj.Text = sl.LoadString("KEY_DLG_DEVICE_START_ONLINE_PRJ");
			labelPrj.Text = sl.LoadString("KEY_DLG_DEVICE_START_ONLINE_PRJ_NAME");
			// Row 0 holds groupBoxPrj. Setting it to an absolute height of 0 removes its 70 px row
			// instead of leaving a gap.
			if (m_AsPrjMeasure != DlgType.OnlineProjectMeasure) 
			{
				groupBoxPrj.Visible = false;
				this.tableLayoutBase.RowStyles[0].SizeType = SizeType.Absolute;
				this.tableLayoutBase.RowStyles[0].Height = 0;
			}
			else
			{
				// textBoxPrj is read-only, so the project can only come from buttonPrj_Click,
				// which is also what re-enables OK.
				buttonOK.Enabled = false;
				textBoxPrj.ReadOnly = true;
			}
			// Column 0 holds the rate group and both check boxes. A width of 0 collapses it so the
			// load view group fills the dialog.
			if (m_AsPrjMeasure == DlgType.OnlinePointMeasure)
			{
				checkBoxAutoRepeat.Visible = false;
				checkBoxAutoSave.Visible = false;
                groupBoxTranserRate.Visible = false;
				this.tableLayoutBase.ColumnStyles[0].SizeType = SizeType.Absolute;
				this.tableLayoutBase.ColumnStyles[0].Width = 0;
				// Without docking, the load button keeps its own size instead of stretching across
				// the group, which now spans the full width.
				this.buttonLoadView.Dock = DockStyle.None;
			}
			// Rates of 1000 and above are shown in whole seconds by integer division, e.g. 3000
			// gives "3" and 60000 gives "60".
			for (int i = 0; i < TransmissionRates.Length; i++)
			{
				if (TransmissionRates[i] < 1000)
				{
					comboBoxRate.Items.Add(TransmissionRates[i].ToString() + " " + sl.LoadString("KEY_UNIT_TIME_MS"));
				}
				else
				{
					comboBoxRate.Items.Add((TransmissionRates[i] / 1000).ToString() + " " + sl.LoadString("KEY_UNIT_TIME_S"));
				}
				// Selects the first rate that is not below the saved rate. For example, a saved 50
				// picks 100 on the SME table. The SelectedIndex check keeps later, larger rates
				// from replacing it.
				if (comboBoxRate.SelectedIndex < 0 && BasicSettings.getInstance().transmissionRate <= TransmissionRates[i])
				{
					comboBoxRate.SelectedIndex = i;
				}
			}
			// A saved rate above every entry selects the slowest rate.
			if (comboBoxRate.SelectedIndex < 0) 
			{
				comboBoxRate.SelectedIndex = TransmissionRates.Length -1;
			}
			// Auto-save is set first, so if it turns unchecked, the CheckedChanged handler clears
			// auto-repeat. The next line then restores auto-repeat from settings regardless, and
			// the AutoRepeat property still reports false while auto-save is off.
			checkBoxAutoSave.Checked = BasicSettings.getInstance().AutoSave;
			checkBoxAutoRepeat.Checked = BasicSettings.getInstance().AutoRepeat;
			// Set explicitly because the handler runs only when Checked actually changes. The
			// designer default is checked, so a saved true fires no event.
			checkBoxAutoRepeat.Enabled = checkBoxAutoSave.Checked;
		}

		/// <summary>
		/// buttonOK has DialogResult OK in the designer, so the caller's ShowDialog returns OK
		/// after this Close.
		/// </summary>
		private void buttonOK_Click(System.Object sender, System.EventArgs e)
		{
			// Settings are stored only on OK or Enter. buttonCancel has no click handler, so
			// cancelling leaves BasicSettings unchanged.
			BasicSettings.getInstance().transmissionRate = GetTransmissionRate();
			BasicSettings.getInstance().AutoSave = checkBoxAutoSave.Checked;
			// Auto-repeat is stored as false whenever auto-save is off, keeping the saved pair
			// consistent with the AutoRepeat property.
			if (BasicSettings.getInstance().AutoSave) 
			{
				BasicSettings.getInstance().AutoRepeat = checkBoxAutoRepeat.Checked;
			}
			else
			{
				BasicSettings.getInstance().AutoRepeat = false;
			}
			BasicSettings.getInstance().IgnoreMaxMeasureTime = checkBoxIgnoreMaxTime.Checked;
			Close();
		}

		/// <summary>
		/// Loads a measurement file whose viewing options an online measurement takes: CBOR for
		/// .scco, XML for every other type. Also used for the view template of a sequence.
		/// </summary>
		public static MeasurementList LoadViewFile(string fileName)
		{
			MeasurementList myList;
			// ToLower makes the check case-insensitive, so ".SCCO" also takes the CBOR path.
			// Exceptions from either loader reach the caller.
			if (System.IO.Path.GetExtension(fileName).ToLower() == ".scco") 
			{
				CborHelper ch = new CborHelper();
				myList = ch.loadMeasurementDataFromFile(fileName, true, false);
				if (myList.measurements.Count >= 1 && myList.measurements[0].SMCProjectProperties != null)
				{
					// An SMC list without y axes gets one axis created per measurement.
					bool createAxis = (myList.viewingOptions.yAxisProperties.Count <= 0);
					foreach (Measurement curMeasurment in myList.measurements) 
					{
						if (createAxis)
							myList.viewingOptions.createYAxis(curMeasurment);
					}
				}
			}
			else
				myList = (MeasurementList)SerializationHelper.DeserializeObject(typeof(MeasurementList), fileName, false, true, true);
			return myList;
		}

		private void buttonLoadView_Click(System.Object sender, System.EventArgs e)
		{
			StringLoader sl = StringLoader.getInstance();
			// This local dialog, not the form field of the same name, is the one shown.
			OpenFileDialog openFileDialog1 = new OpenFileDialog();
			openFileDialog1.InitialDirectory = SensoWin.Utilities.BasicSettings.getInstance().measureDir;
			openFileDialog1.Filter = sl.LoadString("KEY_FILE_FILTER_ALL_SCP_MEASURE") + "|" + sl.LoadString("KEY_FILE_FILTER_ALL_SCE_MEASURE") + "|" + sl.LoadString("KEY_FILE_FILTER_ALL_SCC_MEASURE");
			if (openFileDialog1.ShowDialog(this) == DialogResult.OK) 
			{
				try 
				{
					MeasurementList myList = LoadViewFile(openFileDialog1.FileName);
					// Only the file name is shown, without its directory.
					labelViewFile.Text = System.IO.Path.GetFileName(openFileDialog1.FileName);
					m_measurementList = myList;
					// Auto-repeat is set before auto-save on purpose. If the view has auto-save
					// off, the CheckedChanged handler then clears auto-repeat again.
					checkBoxAutoRepeat.Checked = m_measurementList.viewingOptions.AutoRepeat;
					checkBoxAutoSave.Checked = m_measurementList.viewingOptions.AutoSave;
					if (myList.measurements.Count >= 1)
					{
						// The interval is truncated to int. It selects the first rate not below
						// it, and if it exceeds every rate the selection stays as it was.
						int interval = (int)myList.measurements[0].interval;
						for (int i = 0; i < TransmissionRates.Length; i++)
						{
							// For example, an interval of 250.9 truncates to 250 and selects 300
							// on the SME table.
							if (interval <= TransmissionRates[i])
							{
								comboBoxRate.SelectedIndex = i;
								break;
							}
						}
					}
				}
				catch (System.Exception ex)
				{
					// If LoadViewFile throws, the label, m_measurementList and the check boxes
					// keep their earlier values.
					MessageBox.Show(ex.Message, StringLoader.getInstance().LoadString("KEY_APPLICATION_TITLE"));
				}
			}
		}

		private void buttonHelp_Click(object sender, System.EventArgs e)
		{
			// Opens the same help file and topic that UserLoad assigned for the current mode.
			Help.ShowHelp(this, helpProvider.HelpNamespace, helpProvider.GetHelpNavigator(this), helpProvider.GetHelpKeyword(this));
		}

		/// <summary>
		/// Reads header info from the device at the currently selected rate to estimate the maximum
		/// measuring time.
		/// </summary>
		private void buttonMeasureTime_Click(object sender, System.EventArgs e)
		{
			if (m_selectedDevice == null)
				return;
			Communication.OnlineMeasurementHandler handler = new Communication.OnlineMeasurementHandler();
			Measurement newMeasurement;
			// The header is read at the rate currently selected, so changing the combo changes the
			// estimate.
			Communication.ConnectionStatus status = handler.ReadMeasurmentHeaderInfos(m_selectedDevice, GetTransmissionRate(), out newMeasurement);
			// The channel count check prevents a division by zero in the formula below.
			if (status == Communication.ConnectionStatus.OK && newMeasurement != null && newMeasurement.channels.Count > 0)
			{
				// For example, an interval of 1000 with 3 channels gives 0.3 * 1000 / 3 = 100.
				double maxMeasureTime = 0.3 * newMeasurement.interval / (double)newMeasurement.channels.Count;
				MessageBox.Show(string.Format(StringLoader.getInstance().LoadString("KEY_MAX_MEASURE_TIME"), maxMeasureTime), StringLoader.getInstance().LoadString("KEY_APPLICATION_TITLE"));
			}
			else 
			{
				// NO_SENSOR_ERROR gets its own message. Every other failing status, and an OK
				// status with no measurement or no channels, shows the data transfer error.
				if (Communication.ConnectionStatus.NO_SENSOR_ERROR == status)
				{
					MessageBox.Show(StringLoader.getInstance().LoadString("KEY_ERROR_NO_SENSOR_CONNECTED"), StringLoader.getInstance().LoadString("KEY_APPLICATION_TITLE"));
				}
				else
				{
					MessageBox.Show(StringLoader.getInstance().LoadString("KEY_ERROR_DATA_TRANSFER"), StringLoader.getInstance().LoadString("KEY_APPLICATION_TITLE"));
				}
				return;
			}
		}

		/// <summary>
		/// Unchecking auto-save also clears and locks auto-repeat, so the AutoRepeat property can
		/// never be true on its own.
		/// </summary>
		private void checkBoxAutoSave_CheckedChanged(object sender, System.EventArgs e)
		{
			// Also fires when UserLoad or buttonLoadView_Click set Checked in code, as long as the
			// value actually changes.
			if (!checkBoxAutoSave.Checked) 
			{
				checkBoxAutoRepeat.Checked = false;
				checkBoxAutoRepeat.Enabled = false;
			}else
			{
				checkBoxAutoRepeat.Enabled = true;
			}
		}

		/// <summary>
		/// Picks the project by file extension. .scpd and .sccd hold properties directly. .scco and
		/// .sccm take the SMC properties of the first measurement, and any other file takes the SMP
		/// properties of the first measurement. Loading one kind leaves the other field as it was.
		/// </summary>
		private void buttonPrj_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog openFileDialog1 = new OpenFileDialog();
			openFileDialog1.InitialDirectory = SensoWin.Utilities.BasicSettings.getInstance().measureDir;
			openFileDialog1.Filter = SensoWin.Utilities.StringLoader.getInstance().LoadString("KEY_FILE_FILTER_SCPD") + "|" +  SensoWin.Utilities.StringLoader.getInstance().LoadString("KEY_FILE_FILTER_ALL_SCP_MEASURE") + "|" + SensoWin.Utilities.StringLoader.getInstance().LoadString("KEY_FILE_FILTER_SCPO") + "|" +
				SensoWin.Utilities.StringLoader.getInstance().LoadString("KEY_FILE_FILTER_SCPM") + "|" + SensoWin.Utilities.StringLoader.getInstance().LoadString("KEY_FILE_FILTER_SCCD") + "|" + SensoWin.Utilities.StringLoader.getInstance().LoadString("KEY_FILE_FILTER_ALL_SCC_MEASURE") + "|" + SensoWin.Utilities.StringLoader.getInstance().LoadString("KEY_FILE_FILTER_SCCO") + "|" +
				SensoWin.Utilities.StringLoader.getInstance().LoadString("KEY_FILE_FILTER_SCCM");
			if (openFileDialog1.ShowDialog() == DialogResult.OK)
			{
				try 
				{
					// Each branch compares the lower-cased extension, so matching is
					// case-insensitive.
					if (System.IO.Path.GetExtension(openFileDialog1.FileName).ToLower() == ".scpd") 
					{
						m_SMPprojectProperties = (SensoWin.DataClasses.SMPProjectProperties)SensoWin.Utilities.SerializationHelper.DeserializeObject(typeof(SensoWin.DataClasses.SMPProjectProperties), openFileDialog1.FileName, false, true, true);
					}
					else if (System.IO.Path.GetExtension(openFileDialog1.FileName).ToLower() == ".sccd") 
					{
						m_SMCprojectProperties = (SensoWin.DataClasses.SMCProjectProperties)SensoWin.Utilities.SerializationHelper.DeserializeObject(typeof(SensoWin.DataClasses.SMCProjectProperties), openFileDialog1.FileName, false, true, true);
					}
					else if (System.IO.Path.GetExtension(openFileDialog1.FileName).ToLower() == ".scco") 
					{
						CborHelper cb = new CborHelper();
						// A .scco file is read as CBOR, and only its first measurement's SMC
						// properties are taken.
						MeasurementList curMeasurementList = cb.loadMeasurementDataFromFile(openFileDialog1.FileName, true, false);
						if (curMeasurementList.measurements.Count >= 1 && curMeasurementList.measurements[0].SMCProjectProperties != null) 
						{
							this.m_SMCprojectProperties = curMeasurementList.measurements[0].SMCProjectProperties;
						}
						else 
						{
							// The file has no usable project, so the method returns without
							// enabling OK.
							return;
						}
					}
					else
					{
						// .sccm and every extension not matched above are read as an XML
						// MeasurementList, and the extension decides between SMC and SMP.
						MeasurementList curMeasurementList = (MeasurementList)SensoWin.Utilities.SerializationHelper.DeserializeObject(typeof(MeasurementList), openFileDialog1.FileName, false, true, true);
						if (System.IO.Path.GetExtension(openFileDialog1.FileName).ToLower() == ".sccm")
						{
							if (curMeasurementList.measurements.Count >= 1 && curMeasurementList.measurements[0].SMCProjectProperties != null) 
							{
								m_SMCprojectProperties = curMeasurementList.measurements[0].SMCProjectProperties;
							}
							else 
							{
								// Like the other early returns, this leaves textBoxPrj and the OK
								// button as they were.
								return;
							}
						}
						else if (curMeasurementList.measurements.Count >= 1 && curMeasurementList.measurements[0].SMPProjectProperties != null) 
						{
							m_SMPprojectProperties = curMeasurementList.measurements[0].SMPProjectProperties;
						}
						else 
						{
							return;
						}
					}
					// The same extension grouping as above decides which properties supply the
					// name.
					if (System.IO.Path.GetExtension(openFileDialog1.FileName).ToLower() == ".scco" || System.IO.Path.GetExtension(openFileDialog1.FileName).ToLower() == ".sccm" || System.IO.Path.GetExtension(openFileDialog1.FileName).ToLower() == ".sccd")
					{
						// m_SMCprojectProperties was just assigned by one of the branches above,
						// so its Name belongs to the file chosen now.
						this.textBoxPrj.Text = m_SMCprojectProperties.Name; 
					}
					else
					{
						this.textBoxPrj.Text = m_SMPprojectProperties.Name; 
					}
					// OK is enabled only after a project name is shown. In project mode this is
					// the only place that turns it back on.
					this.buttonOK.Enabled = true;
				}
				catch (System.Exception ex)
				{
					// An exception before this point leaves the project fields, textBoxPrj and the
					// OK state unchanged.
					MessageBox.Show(ex.Message, StringLoader.getInstance().LoadString("KEY_APPLICATION_TITLE"));
				}
			}
		}

		/// <summary>
		/// The Enter key stores the same defaults as buttonOK_Click. Keep the two in step when
		/// either changes.
		/// </summary>
		private void DlgDeviceStartOnline_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// '\r' is the character the Enter key produces.
			if ('\r' == e.KeyChar) 
			{
				BasicSettings.getInstance().transmissionRate = GetTransmissionRate();
				BasicSettings.getInstance().AutoSave = checkBoxAutoSave.Checked;
				if (BasicSettings.getInstance().AutoSave) 
				{
					BasicSettings.getInstance().AutoRepeat = checkBoxAutoRepeat.Checked;
				}
				else
				{
					BasicSettings.getInstance().AutoRepeat = false;
				}
				BasicSettings.getInstance().IgnoreMaxMeasureTime = checkBoxIgnoreMaxTime.Checked;
				Close();
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// components is never assigned in InitializeComponent, so it is still null here
				// unless other code sets it.
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgDeviceStartOnline));
			this.buttonOK = new System.Windows.Forms.Button();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutBase = new System.Windows.Forms.TableLayoutPanel();
			this.groupBoxTranserRate = new System.Windows.Forms.GroupBox();
			this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
			this.buttonMeasureTime = new System.Windows.Forms.Button();
			this.comboBoxRate = new System.Windows.Forms.ComboBox();
			this.checkBoxIgnoreMaxTime = new System.Windows.Forms.CheckBox();
			this.groupBoxLoadView = new System.Windows.Forms.GroupBox();
			this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
			this.buttonLoadView = new System.Windows.Forms.Button();
			this.labelViewFile = new System.Windows.Forms.Label();
			this.checkBoxAutoRepeat = new System.Windows.Forms.CheckBox();
			this.checkBoxAutoSave = new System.Windows.Forms.CheckBox();
			this.groupBoxPrj = new System.Windows.Forms.GroupBox();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.labelPrj = new System.Windows.Forms.Label();
			this.textBoxPrj = new System.Windows.Forms.TextBox();
			this.buttonPrj = new System.Windows.Forms.Button();
			this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
			this.buttonHelp = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.helpProvider = new System.Windows.Forms.HelpProvider();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.tableLayoutPanel1.SuspendLayout();
			this.tableLayoutBase.SuspendLayout();
			this.groupBoxTranserRate.SuspendLayout();
			this.tableLayoutPanel4.SuspendLayout();
			this.groupBoxLoadView.SuspendLayout();
			this.tableLayoutPanel5.SuspendLayout();
			this.groupBoxPrj.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			this.tableLayoutPanel6.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonOK.AutoSize = true;
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(3, 21);
			this.buttonOK.Margin = new System.Windows.Forms.Padding(3, 3, 10, 3);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(102, 23);
			this.buttonOK.TabIndex = 1;
			this.buttonOK.Text = "KEY_OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.AutoSize = true;
			this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel1.ColumnCount = 1;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 49.06667F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50.93333F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel1.Controls.Add(this.tableLayoutBase, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel6, 0, 1);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(15, 0, 15, 0);
			this.tableLayoutPanel1.RowCount = 2;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 82.67716F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 17.32283F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(382, 302);
			this.tableLayoutPanel1.TabIndex = 2;
			// 
			// tableLayoutBase
			// 
			this.tableLayoutBase.AutoSize = true;
			this.tableLayoutBase.ColumnCount = 2;
			this.tableLayoutBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutBase.Controls.Add(this.groupBoxTranserRate, 0, 1);
			this.tableLayoutBase.Controls.Add(this.groupBoxLoadView, 1, 1);
			this.tableLayoutBase.Controls.Add(this.checkBoxAutoRepeat, 0, 2);
			this.tableLayoutBase.Controls.Add(this.checkBoxAutoSave, 0, 3);
			this.tableLayoutBase.Controls.Add(this.groupBoxPrj, 0, 0);
			this.tableLayoutBase.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutBase.Location = new System.Drawing.Point(18, 3);
			this.tableLayoutBase.Name = "tableLayoutBase";
			this.tableLayoutBase.RowCount = 4;
			this.tableLayoutBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
			this.tableLayoutBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tableLayoutBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tableLayoutBase.Size = new System.Drawing.Size(346, 243);
			this.tableLayoutBase.TabIndex = 6;
			// 
			// groupBoxTranserRate
			// 
			this.groupBoxTranserRate.AutoSize = true;
			this.groupBoxTranserRate.Controls.Add(this.tableLayoutPanel4);
			this.groupBoxTranserRate.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxTranserRate.Location = new System.Drawing.Point(3, 73);
			this.groupBoxTranserRate.Margin = new System.Windows.Forms.Padding(3, 3, 10, 3);
			this.groupBoxTranserRate.Name = "groupBoxTranserRate";
			this.groupBoxTranserRate.Size = new System.Drawing.Size(160, 114);
			this.groupBoxTranserRate.TabIndex = 0;
			this.groupBoxTranserRate.TabStop = false;
			this.groupBoxTranserRate.Text = "startOnline";
			// 
			// tableLayoutPanel4
			// 
			this.tableLayoutPanel4.AutoSize = true;
			this.tableLayoutPanel4.ColumnCount = 1;
			this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel4.Controls.Add(this.buttonMeasureTime, 0, 1);
			this.tableLayoutPanel4.Controls.Add(this.comboBoxRate, 0, 0);
			this.tableLayoutPanel4.Controls.Add(this.checkBoxIgnoreMaxTime, 0, 2);
			this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel4.Location = new System.Drawing.Point(3, 16);
			this.tableLayoutPanel4.Name = "tableLayoutPanel4";
			this.tableLayoutPanel4.RowCount = 3;
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel4.Size = new System.Drawing.Size(154, 95);
			this.tableLayoutPanel4.TabIndex = 0;
			// 
			// buttonMeasureTime
			// 
			this.buttonMeasureTime.AutoSize = true;
			this.buttonMeasureTime.Dock = System.Windows.Forms.DockStyle.Top;
			this.buttonMeasureTime.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonMeasureTime.Location = new System.Drawing.Point(15, 43);
			this.buttonMeasureTime.Margin = new System.Windows.Forms.Padding(15, 7, 15, 6);
			this.buttonMeasureTime.Name = "buttonMeasureTime";
			this.buttonMeasureTime.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
			this.buttonMeasureTime.Size = new System.Drawing.Size(124, 23);
			this.buttonMeasureTime.TabIndex = 1;
			this.buttonMeasureTime.Text = "time";
			this.buttonMeasureTime.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.buttonMeasureTime.UseVisualStyleBackColor = true;
			this.buttonMeasureTime.Click += new System.EventHandler(this.buttonMeasureTime_Click);
			// 
			// comboBoxRate
			// 
			this.comboBoxRate.Dock = System.Windows.Forms.DockStyle.Fill;
			this.comboBoxRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxRate.FormattingEnabled = true;
			this.comboBoxRate.Location = new System.Drawing.Point(3, 7);
			this.comboBoxRate.Margin = new System.Windows.Forms.Padding(3, 7, 3, 3);
			this.comboBoxRate.Name = "comboBoxRate";
			this.comboBoxRate.Size = new System.Drawing.Size(148, 21);
			this.comboBoxRate.TabIndex = 0;
			// 
			// checkBoxIgnoreMaxTime
			// 
			this.checkBoxIgnoreMaxTime.AutoSize = true;
			this.checkBoxIgnoreMaxTime.Location = new System.Drawing.Point(3, 75);
			this.checkBoxIgnoreMaxTime.Name = "checkBoxIgnoreMaxTime";
			this.checkBoxIgnoreMaxTime.Size = new System.Drawing.Size(80, 17);
			this.checkBoxIgnoreMaxTime.TabIndex = 2;
			this.checkBoxIgnoreMaxTime.Text = "checkBox1";
			this.checkBoxIgnoreMaxTime.UseVisualStyleBackColor = true;
			// 
			// groupBoxLoadView
			// 
			this.groupBoxLoadView.AutoSize = true;
			this.groupBoxLoadView.Controls.Add(this.tableLayoutPanel5);
			this.groupBoxLoadView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxLoadView.Location = new System.Drawing.Point(183, 73);
			this.groupBoxLoadView.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
			this.groupBoxLoadView.Name = "groupBoxLoadView";
			this.groupBoxLoadView.Size = new System.Drawing.Size(160, 114);
			this.groupBoxLoadView.TabIndex = 1;
			this.groupBoxLoadView.TabStop = false;
			this.groupBoxLoadView.Text = "loadView";
			// 
			// tableLayoutPanel5
			// 
			this.tableLayoutPanel5.AutoSize = true;
			this.tableLayoutPanel5.ColumnCount = 1;
			this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel5.Controls.Add(this.buttonLoadView, 0, 0);
			this.tableLayoutPanel5.Controls.Add(this.labelViewFile, 0, 1);
			this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel5.Location = new System.Drawing.Point(3, 16);
			this.tableLayoutPanel5.Name = "tableLayoutPanel5";
			this.tableLayoutPanel5.RowCount = 2;
			this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 17F));
			this.tableLayoutPanel5.Size = new System.Drawing.Size(154, 95);
			this.tableLayoutPanel5.TabIndex = 0;
			// 
			// buttonLoadView
			// 
			this.buttonLoadView.AutoSize = true;
			this.buttonLoadView.Dock = System.Windows.Forms.DockStyle.Top;
			this.buttonLoadView.Image = global::SensoWin.Properties.Resources.KurveAusDateiEinfuegen1;
			this.buttonLoadView.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonLoadView.Location = new System.Drawing.Point(15, 7);
			this.buttonLoadView.Margin = new System.Windows.Forms.Padding(15, 7, 15, 6);
			this.buttonLoadView.Name = "buttonLoadView";
			this.buttonLoadView.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
			this.buttonLoadView.Size = new System.Drawing.Size(124, 23);
			this.buttonLoadView.TabIndex = 0;
			this.buttonLoadView.Text = "load";
			this.buttonLoadView.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.buttonLoadView.UseVisualStyleBackColor = true;
			this.buttonLoadView.Click += new System.EventHandler(this.buttonLoadView_Click);
			// 
			// labelViewFile
			// 
			this.labelViewFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.labelViewFile.AutoSize = true;
			this.labelViewFile.Location = new System.Drawing.Point(3, 78);
			this.labelViewFile.Name = "labelViewFile";
			this.labelViewFile.Size = new System.Drawing.Size(148, 13);
			this.labelViewFile.TabIndex = 1;
			this.labelViewFile.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// checkBoxAutoRepeat
			// 
			this.checkBoxAutoRepeat.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.checkBoxAutoRepeat.AutoSize = true;
			this.checkBoxAutoRepeat.Location = new System.Drawing.Point(3, 196);
			this.checkBoxAutoRepeat.Name = "checkBoxAutoRepeat";
			this.checkBoxAutoRepeat.Size = new System.Drawing.Size(80, 17);
			this.checkBoxAutoRepeat.TabIndex = 2;
			this.checkBoxAutoRepeat.Text = "checkBox1";
			this.checkBoxAutoRepeat.UseVisualStyleBackColor = true;
			// 
			// checkBoxAutoSave
			// 
			this.checkBoxAutoSave.AutoSize = true;
			this.checkBoxAutoSave.Checked = true;
			this.checkBoxAutoSave.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxAutoSave.Location = new System.Drawing.Point(3, 223);
			this.checkBoxAutoSave.Name = "checkBoxAutoSave";
			this.checkBoxAutoSave.Size = new System.Drawing.Size(80, 17);
			this.checkBoxAutoSave.TabIndex = 3;
			this.checkBoxAutoSave.Text = "checkBox2";
			this.checkBoxAutoSave.UseVisualStyleBackColor = true;
			this.checkBoxAutoSave.Visible = false;
			this.checkBoxAutoSave.CheckedChanged += new System.EventHandler(this.checkBoxAutoSave_CheckedChanged);
			// 
			// groupBoxPrj
			// 
			this.tableLayoutBase.SetColumnSpan(this.groupBoxPrj, 2);
			this.groupBoxPrj.Controls.Add(this.tableLayoutPanel2);
			this.groupBoxPrj.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxPrj.Location = new System.Drawing.Point(3, 3);
			this.groupBoxPrj.Name = "groupBoxPrj";
			this.groupBoxPrj.Size = new System.Drawing.Size(340, 64);
			this.groupBoxPrj.TabIndex = 4;
			this.groupBoxPrj.TabStop = false;
			this.groupBoxPrj.Text = "groupBox1";
			// 
			// tableLayoutPanel2
			// 
			this.tableLayoutPanel2.ColumnCount = 3;
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel2.Controls.Add(this.labelPrj, 0, 0);
			this.tableLayoutPanel2.Controls.Add(this.textBoxPrj, 1, 0);
			this.tableLayoutPanel2.Controls.Add(this.buttonPrj, 2, 0);
			this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 16);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			this.tableLayoutPanel2.RowCount = 1;
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel2.Size = new System.Drawing.Size(334, 45);
			this.tableLayoutPanel2.TabIndex = 0;
			// 
			// labelPrj
			// 
			this.labelPrj.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.labelPrj.AutoSize = true;
			this.labelPrj.Location = new System.Drawing.Point(3, 16);
			this.labelPrj.Name = "labelPrj";
			this.labelPrj.Size = new System.Drawing.Size(35, 13);
			this.labelPrj.TabIndex = 0;
			this.labelPrj.Text = "label1";
			// 
			// textBoxPrj
			// 
			this.textBoxPrj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxPrj.Location = new System.Drawing.Point(44, 12);
			this.textBoxPrj.Name = "textBoxPrj";
			this.textBoxPrj.Size = new System.Drawing.Size(251, 20);
			this.textBoxPrj.TabIndex = 1;
			// 
			// buttonPrj
			// 
			this.buttonPrj.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.buttonPrj.Location = new System.Drawing.Point(301, 11);
			this.buttonPrj.Name = "buttonPrj";
			this.buttonPrj.Size = new System.Drawing.Size(30, 23);
			this.buttonPrj.TabIndex = 2;
			this.buttonPrj.Text = "...";
			this.buttonPrj.UseVisualStyleBackColor = true;
			this.buttonPrj.Click += new System.EventHandler(this.buttonPrj_Click);
			// 
			// tableLayoutPanel6
			// 
			this.tableLayoutPanel6.ColumnCount = 3;
			this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
			this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
			this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
			this.tableLayoutPanel6.Controls.Add(this.buttonHelp, 2, 0);
			this.tableLayoutPanel6.Controls.Add(this.buttonOK, 0, 0);
			this.tableLayoutPanel6.Controls.Add(this.buttonCancel, 1, 0);
			this.tableLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel6.Location = new System.Drawing.Point(18, 252);
			this.tableLayoutPanel6.Name = "tableLayoutPanel6";
			this.tableLayoutPanel6.RowCount = 1;
			this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel6.Size = new System.Drawing.Size(346, 47);
			this.tableLayoutPanel6.TabIndex = 7;
			// 
			// buttonHelp
			// 
			this.buttonHelp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonHelp.AutoSize = true;
			this.buttonHelp.Location = new System.Drawing.Point(240, 21);
			this.buttonHelp.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
			this.buttonHelp.Name = "buttonHelp";
			this.buttonHelp.Size = new System.Drawing.Size(103, 23);
			this.buttonHelp.TabIndex = 5;
			this.buttonHelp.Text = "KEY_HELP";
			this.buttonHelp.UseVisualStyleBackColor = true;
			this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCancel.AutoSize = true;
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(120, 21);
			this.buttonCancel.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(105, 23);
			this.buttonCancel.TabIndex = 4;
			this.buttonCancel.Text = "KEY_CANCEL";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.FileName = "openFileDialog1";
			// 
			// DlgDeviceStartOnline
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.ClientSize = new System.Drawing.Size(382, 302);
			this.Controls.Add(this.tableLayoutPanel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DlgDeviceStartOnline";
			this.helpProvider.SetShowHelp(this, true);
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "KEY_DLG_DEVICE_START_ONLINE_TITEL";
			this.Load += new System.EventHandler(this.UserLoad);
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.DlgDeviceStartOnline_KeyPress);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.tableLayoutBase.ResumeLayout(false);
			this.tableLayoutBase.PerformLayout();
			this.groupBoxTranserRate.ResumeLayout(false);
			this.groupBoxTranserRate.PerformLayout();
			this.tableLayoutPanel4.ResumeLayout(false);
			this.tableLayoutPanel4.PerformLayout();
			this.groupBoxLoadView.ResumeLayout(false);
			this.groupBoxLoadView.PerformLayout();
			this.tableLayoutPanel5.ResumeLayout(false);
			this.tableLayoutPanel5.PerformLayout();
			this.groupBoxPrj.ResumeLayout(false);
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel2.PerformLayout();
			this.tableLayoutPanel6.ResumeLayout(false);
			this.tableLayoutPanel6.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
