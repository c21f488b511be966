/*
 * Fills the device and unit combo boxes with localized entries on Load, then copies an
 * SMProjectProperties object into them with dataToView and back out with viewToData.
 * m_projectProperties is the state the methods share: dataToView clears it while it sets the
 * combos, and the change handlers use it both to check and to write back. Only the device type and
 * count combos have handlers, so a change to any other combo reaches the data object only on the
 * next viewToData call. When a smaller count would cut an input the display still uses, the
 * handler shows a message and calls dataToView to restore every field. FillProjectView turns the
 * current on-screen selections into a text report.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Collections;
using System.Windows.Forms;

using SensoWin.DataClasses;
using SensoWin.Utilities;

using Khendys.Controls;

namespace SensoWin.ViewClasses
{
	/// <summary>
	/// Settings panel that moves device and unit settings between the combo boxes and an
	/// SMProjectProperties object, and refuses to cut inputs that are still shown on the display.
	/// </summary>
	public class CtrlDevicePropSMMDeviceUnit : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel9;
		private System.Windows.Forms.GroupBox groupBoxUnit;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel10;
		private System.Windows.Forms.ComboBox comboBoxRevolution;
		private System.Windows.Forms.Label labelBoxRevolution;
		private System.Windows.Forms.ComboBox comboBoxPower;
		private System.Windows.Forms.ComboBox comboBoxFlow;
		private System.Windows.Forms.ComboBox comboBoxTemp;
		private System.Windows.Forms.Label labelPressure;
		private System.Windows.Forms.Label labelTemp;
		private System.Windows.Forms.Label labelFlow;
		private System.Windows.Forms.Label labelPower;
		private System.Windows.Forms.ComboBox comboBoxPressure;
		private System.Windows.Forms.GroupBox groupBoxDevice;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel11;
		private System.Windows.Forms.ComboBox comboBoxDisplayLight;
		private System.Windows.Forms.ComboBox comboBoxDisplayContrast;
		private System.Windows.Forms.ComboBox comboBoxAutoOff;
		private System.Windows.Forms.ComboBox comboBoxDeviceType;
		private System.Windows.Forms.Label labelDeviceType;
		private System.Windows.Forms.Label labelAutoOff;
		private System.Windows.Forms.Label labelLineDisplayContrast;
		private System.Windows.Forms.Label labelDisplayLight;
		private System.Windows.Forms.Label labelClass;
		private System.Windows.Forms.ComboBox comboBoxClass;
		private System.Windows.Forms.Label labelCountChannels;
		private System.Windows.Forms.Label labelCountSensors;
		private System.Windows.Forms.ComboBox comboBoxCountSensors;
		private System.Windows.Forms.ComboBox comboBoxCountChannels;		
		
		/// <summary>
		/// Null while dataToView fills the combos, so the change handlers it triggers skip the
		/// in-use checks. Their viewToData(null) call fails inside its try and writes nothing.
		/// </summary>
		private SMProjectProperties m_projectProperties = null;

		//--Constant--
		private const string	CRLF = "\r\n";	//Char.

		/// <summary>
		/// Highest sensor count offered for the CAN type. The CAN branch sets index 0 right after
		/// filling the list, so both limits must be at least 2.
		/// </summary>
		private int m_LocalSCMMaxSensors = 4;
		/// <summary>
		/// Highest channel count offered for the CAN type; the channel list runs from 2 to this
		/// value, so 4 gives three entries at indexes 0 to 2.
		/// </summary>
		private int m_LocalSCMMaxChannels = 4;



		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;


		/// <summary>
		/// The limits are stored before InitializeComponent, ready for the device type handler.
		/// </summary>
		public CtrlDevicePropSMMDeviceUnit(int localSCMMaxSensors, int localSCMMaxChannels)
		{
			m_LocalSCMMaxSensors = localSCMMaxSensors;
			m_LocalSCMMaxChannels = localSCMMaxChannels;

			// Wires the SelectedIndexChanged handlers; no combo has entries yet, so none of them
			// fires here.
			InitializeComponent();
		}

		/// <summary>
		/// Sets every label and list from StringLoader keys; dataToView depends on these lists,
		/// because setting SelectedIndex on an empty combo throws.
		/// </summary>
		private void CtrlDevicePropSMMDeviceUnit_Load(object sender, EventArgs e)
		{
			StringLoader stringLoader = StringLoader.getInstance();

			//--Texte--
			groupBoxDevice.Text =  stringLoader.LoadString("KEY_DLG_DEVICE_PROP_SCM_DEVICE");

			labelDeviceType.Text =  stringLoader.LoadString("KEY_DLG_DEVICE_PROP_SCM_DEVICE_TYPE");
			// Every list is cleared before it is filled, so loading again does not add duplicate
			// entries.
			comboBoxDeviceType.Items.Clear();
			// Position 0 is the analog entry and position 1 the CAN entry; deviceVersion is used
			// directly as this index in both directions.
			comboBoxDeviceType.Items.Add(stringLoader.LoadString("KEY_DLG_DEVICE_PROP_SCM_DEVICE_TYPE_ANALOG"));
			comboBoxDeviceType.Items.Add(stringLoader.LoadString("KEY_DLG_DEVICE_PROP_SCM_DEVICE_TYPE_CAN"));

			labelCountSensors.Text =  stringLoader.LoadString("KEY_DLG_DEVICE_PROP_SCM_MAX_COUNT_SENSOR");
			labelCountChannels.Text =  stringLoader.LoadString("KEY_DLG_DEVICE_PROP_SCM_MAX_COUNT_CHANNEL");

			labelAutoOff.Text =  stringLoader.LoadString("KEY_DLG_DEVICE_PROP_SCM_AUTO_OFF");
			labelLineDisplayContrast.Text =  stringLoader.LoadString("KEY_DLG_DEVICE_PROP_SCM_DISPLAY_CONTRAST");
			labelDisplayLight.Text =  stringLoader.LoadString("KEY_DLG_DEVICE_PROP_SCM_DISPLAY_LIGHT");

			comboBoxAutoOff.Items.Clear();
			comboBoxDisplayContrast.Items.Clear();
			comboBoxDisplayLight.Items.Clear();

			// dataToView and viewToData go through SelectedValue, which reads the ID member. The
			// entry's ID is its number, not its position in the list.
			comboBoxAutoOff.DisplayMember		= "Text";
			comboBoxAutoOff.ValueMember			= "ID";
			comboBoxDisplayContrast.DisplayMember = "Text";
			comboBoxDisplayContrast.ValueMember	= "ID";
			comboBoxDisplayLight.DisplayMember	= "Text";
			comboBoxDisplayLight.ValueMember	= "ID";

			// al holds the auto-off entries, alD the contrast entries and alL the display light
			// entries.
			ArrayList al = new ArrayList();
			ArrayList alD = new ArrayList();
			ArrayList alL = new ArrayList();

			// ID 0 means off here, and the numbers 1 to 100 are minutes.
			al.Add(new ComboBoxIntItem(stringLoader.LoadString("KEY_DLG_DEVICE_PROP_SCM_AUTO_OFF_OFF"), 0));
			// Auto-off gets 101 entries: off with ID 0, then 1 to 100 minutes.
			for (int i = 1; i <= 100; i++)
				al.Add(new ComboBoxIntItem(String.Format("{0:D} min", i), i));

			// Contrast has no special zero entry, only 101 percentages from 0 % to 100 % whose ID
			// is the percentage.
			for (int i = 0; i <= 100; i++)
				alD.Add(new ComboBoxIntItem(String.Format("{0:D} %", i), i));

			// Here ID 0 means always on, and the numbers 1 to 100 are seconds.
			alL.Add(new ComboBoxIntItem(stringLoader.LoadString("KEY_DLG_DEVICE_PROP_SCM_DISPLAY_LIGHT_ON"), 0));
			for (int i = 1; i <= 100; i++)
				alL.Add(new ComboBoxIntItem(String.Format("{0:D} sec", i), i));

			// Bound after DisplayMember and ValueMember are set, so SelectedValue gives the item's
			// int ID; for example, picking "15 min" yields 15.
			comboBoxAutoOff.DataSource			= al;
			comboBoxDisplayContrast.DataSource	= alD;
			comboBoxDisplayLight.DataSource		= alL;

			

					 
			groupBoxUnit.Text =  stringLoader.LoadString("KEY_UNIT");

			labelPressure.Text =  stringLoader.LoadString("KEY_PRESSURE");
			comboBoxPressure.Items.Clear();
			// The position in each unit list is the stored value (pressure 0 is bar, 2 is psi), so
			// reordering entries changes what saved projects mean.
			comboBoxPressure.Items.Add(stringLoader.LoadString("KEY_UNIT_PRESSURE_BAR"));
			comboBoxPressure.Items.Add(stringLoader.LoadString("KEY_UNIT_PRESSURE_MBAR"));
			comboBoxPressure.Items.Add(stringLoader.LoadString("KEY_UNIT_PRESSURE_PSI"));
			comboBoxPressure.Items.Add(stringLoader.LoadString("KEY_UNIT_PRESSURE_KPA"));
			comboBoxPressure.Items.Add(stringLoader.LoadString("KEY_UNIT_PRESSURE_MPA"));

			labelTemp.Text =  stringLoader.LoadString("KEY_TEMPERATURE");
			comboBoxTemp.Items.Clear();
			// Same rule as pressure: index 0 is the first temperature key and index 1 the second.
			comboBoxTemp.Items.Add(stringLoader.LoadString("KEY_UNIT_TEMP_C"));
			comboBoxTemp.Items.Add(stringLoader.LoadString("KEY_UNIT_TEMP_F"));

			labelFlow.Text =  stringLoader.LoadString("KEY_FLOW");
			comboBoxFlow.Items.Clear();
			comboBoxFlow.Items.Add(stringLoader.LoadString("KEY_UNIT_FLOW_L"));
			comboBoxFlow.Items.Add(stringLoader.LoadString("KEY_UNIT_FLOW_G"));

			labelPower.Text =  stringLoader.LoadString("KEY_POWER");
			comboBoxPower.Items.Clear();
			comboBoxPower.Items.Add(stringLoader.LoadString("KEY_UNIT_POWER_KW"));
			comboBoxPower.Items.Add(stringLoader.LoadString("KEY_UNIT_POWER_HP"));

			labelBoxRevolution.Text =  stringLoader.LoadString("KEY_DLG_UNIT_PROP_REVOLUTION");
			comboBoxRevolution.Items.Clear();
			comboBoxRevolution.Items.Add(stringLoader.LoadString("KEY_UNIT_REVOLUTIONS_RPM"));
			comboBoxRevolution.Items.Add(stringLoader.LoadString("KEY_UNIT_REVOLUTIONS_1MIN"));

			labelClass.Text =  stringLoader.LoadString("KEY_UNIT_PURITY_CLASS");
			comboBoxClass.Items.Clear();
			comboBoxClass.Items.Add(stringLoader.LoadString("KEY_UNIT_PURITY_CLASS_ISO"));
			comboBoxClass.Items.Add(stringLoader.LoadString("KEY_UNIT_PURITY_CLASS_NAS"));
	
		}

		/// <summary>
		/// Copies the stored values into the combos. Only the two count assignments are caught; an
		/// out-of-range deviceVersion or unit index throws out of this method before
		/// m_projectProperties is set again, so the checks stay off until a later call succeeds.
		/// </summary>
		public void dataToView(SMProjectProperties projectProperties)
		{
			// Cleared first so that handlers fired by the assignments below neither check nor
			// write back half-loaded values.
			m_projectProperties	= null;
			// Must come before the counts, because the device type handler rebuilds both count
			// lists.
			comboBoxDeviceType.SelectedIndex = projectProperties.deviceVersion;
			
			try
			{
				// Index is count minus 2, so 3 sensors is index 1. A count outside the list
				// throws, and the throw is caught, so the selection stays as the handler left it.
				comboBoxCountSensors.SelectedIndex = projectProperties.maxCountSensors - 2;
			}
			catch (Exception)
			{
			}

			try
			{
				// Same rule as sensors: 2 channels is index 0, 4 channels is index 2.
				comboBoxCountChannels.SelectedIndex = projectProperties.maxCountChannels - 2;
			}
			catch (Exception)
			{
			}

			// Selects the entry whose ID equals the stored number, so autopowerTime 30 selects "30
			// min" and 0 selects the off entry.
			comboBoxAutoOff.SelectedValue		= projectProperties.autopowerTime;
			comboBoxDisplayContrast.SelectedValue = projectProperties.contrast;
			comboBoxDisplayLight.SelectedValue	= projectProperties.illuminationTime;

			// Unit values are used directly as indexes, so they must fall within the lists Load
			// built: pressure 0 to 4, the other units 0 to 1.
			comboBoxPressure.SelectedIndex		= projectProperties.unitPressure;
			comboBoxTemp.SelectedIndex			= projectProperties.unitTemp;
			comboBoxFlow.SelectedIndex			= projectProperties.unitFlow;
			comboBoxPower.SelectedIndex			= projectProperties.unitPower; 
			comboBoxRevolution.SelectedIndex	= projectProperties.unitSpeed;
			comboBoxClass.SelectedIndex			= projectProperties.unitCode;
			
			// Set last; from here on, user changes are checked and written back.
			m_projectProperties	= projectProperties;
		}

		/// <summary>
		/// Returns false on any exception. Fields assigned before the failing line keep their new
		/// values.
		/// </summary>
		public bool viewToData(SMProjectProperties projectProperties)
		{
			bool	result	= true;

			try
			{
				// The type index is stored without a -1 check.
				projectProperties.deviceVersion	= comboBoxDeviceType.SelectedIndex;
				// Index -1, meaning no selection, leaves the stored count unchanged.
				if (comboBoxCountSensors.SelectedIndex >= 0)
				{
					// Example: index 2 in a CAN list built with limit 4 stores 4 sensors.
					projectProperties.maxCountSensors	= comboBoxCountSensors.SelectedIndex + 2;
				}

				if (comboBoxCountChannels.SelectedIndex >= 0)
				{
					projectProperties.maxCountChannels	= comboBoxCountChannels.SelectedIndex + 2;
				}

				// Throws if nothing is selected, because the null SelectedValue cannot be unboxed
				// to int.
				projectProperties.autopowerTime		= (int)comboBoxAutoOff.SelectedValue;
				projectProperties.contrast			= (int)comboBoxDisplayContrast.SelectedValue;
				projectProperties.illuminationTime	= (int)comboBoxDisplayLight.SelectedValue;

				// Unit indexes are stored as they are, so a combo with no selection writes -1.
				projectProperties.unitPressure		= comboBoxPressure.SelectedIndex;
				projectProperties.unitTemp			= comboBoxTemp.SelectedIndex;
				projectProperties.unitFlow			= comboBoxFlow.SelectedIndex;
				projectProperties.unitPower			= comboBoxPower.SelectedIndex;
				projectProperties.unitSpeed			= comboBoxRevolution.SelectedIndex;
				projectProperties.unitCode			= comboBoxClass.SelectedIndex;
			}
			catch (Exception)
			{
				// The failure is reported only through this return value; the handlers in this
				// class ignore it.
				result	= false;
			}

			return	result;
		}

		//--Methods--
		public void	FillProjectView(ExRichTextBox	exRichTextBox)
		{
			// Reports what the combos show, not the data object: each line is the label text in a
			// bold font, then the combo's displayed text.
			StringLoader	stringLoader	= StringLoader.getInstance();

			Font	titlefont	= new Font("Arial", 14, FontStyle.Bold);	//Char
			Font	normalfont	= new Font("Arial", 12);					//Char
			Font	innerTitlefont	= new Font("Arial", 10, FontStyle.Bold);//Char
			Font	innerfont	= new Font("Arial", 10);					//Char

			// The section heading uses the same key as the device group box caption.
			exRichTextBox.InsertTextAsRtf(CRLF + stringLoader.LoadString("KEY_DLG_DEVICE_PROP_SCM_DEVICE") + CRLF, normalfont);
			exRichTextBox.InsertTextAsRtf(labelDeviceType.Text + ": ", innerTitlefont);
			exRichTextBox.InsertTextAsRtf(comboBoxDeviceType.Text + CRLF, innerfont);
			exRichTextBox.InsertTextAsRtf(labelCountSensors.Text + ": ", innerTitlefont);
			exRichTextBox.InsertTextAsRtf(comboBoxCountSensors.Text + CRLF, innerfont);
			exRichTextBox.InsertTextAsRtf(labelCountChannels.Text + ": ", innerTitlefont);
			exRichTextBox.InsertTextAsRtf(comboBoxCountChannels.Text + CRLF, innerfont);

			exRichTextBox.InsertTextAsRtf(labelAutoOff.Text + ": ", innerTitlefont);
			exRichTextBox.InsertTextAsRtf(comboBoxAutoOff.Text + CRLF, innerfont);
			exRichTextBox.InsertTextAsRtf(labelLineDisplayContrast.Text + ": ", innerTitlefont);
			exRichTextBox.InsertTextAsRtf(comboBoxDisplayContrast.Text + CRLF, innerfont);
			exRichTextBox.InsertTextAsRtf(labelDisplayLight.Text + ": ", innerTitlefont);
			exRichTextBox.InsertTextAsRtf(comboBoxDisplayLight.Text + CRLF, innerfont);

			// Units section, headed with the same key as the unit group box.
			exRichTextBox.InsertTextAsRtf(CRLF + stringLoader.LoadString("KEY_UNIT") + CRLF, normalfont);
			exRichTextBox.InsertTextAsRtf(labelPressure.Text + ": ", innerTitlefont);
			exRichTextBox.InsertTextAsRtf(comboBoxPressure.Text + CRLF, innerfont);
			exRichTextBox.InsertTextAsRtf(labelTemp.Text + ": ", innerTitlefont);
			exRichTextBox.InsertTextAsRtf(comboBoxTemp.Text + CRLF, innerfont);
			exRichTextBox.InsertTextAsRtf(labelFlow.Text + ": ", innerTitlefont);
			exRichTextBox.InsertTextAsRtf(comboBoxFlow.Text + CRLF, innerfont);
			exRichTextBox.InsertTextAsRtf(labelPower.Text + ": ", innerTitlefont);
			exRichTextBox.InsertTextAsRtf(comboBoxPower.Text + CRLF, innerfont);
			exRichTextBox.InsertTextAsRtf(labelBoxRevolution.Text + ": ", innerTitlefont);
			exRichTextBox.InsertTextAsRtf(comboBoxRevolution.Text + CRLF, innerfont);
			exRichTextBox.InsertTextAsRtf(labelClass.Text + ": ", innerTitlefont);
			exRichTextBox.InsertTextAsRtf(comboBoxClass.Text + CRLF, innerfont);
		}



		#region Form Event

		
		/// <summary>
		/// Rebuilds both count lists for the chosen type and then writes the view back. This also
		/// runs when dataToView sets the type index; m_projectProperties is null then, so no check
		/// is made and nothing is written.
		/// </summary>
		private void comboBoxDeviceType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			StringLoader	stringLoader = StringLoader.getInstance();

			// Index 0 is the analog entry added first in Load. It allows only 2 sensors and 2
			// channels.
			if (comboBoxDeviceType.SelectedIndex == 0)
			{
				if (m_projectProperties != null)
				{
					// Switching to analog is refused while the display uses any input above 2.
					if (m_projectProperties.GetMaxUsedDisplaySensorNo() > 2 ||
						m_projectProperties.GetMaxUsedDisplayChannelNo() > 2)
					{
						// Fehlermeldung, ein oder mehrere Eingänge sind in Benutzung!!!
						MessageBox.Show(StringLoader.getInstance().LoadString("KEY_ERROR_DATA_SCM_CHANNEL_SENSOR_IN_USE"), StringLoader.getInstance().LoadString("KEY_APPLICATION_TITLE"));

						// Reverts every field from the data object. dataToView clears
						// m_projectProperties first, so the events it fires are not checked again.
						dataToView(m_projectProperties);
						
						// When the stored type differs, dataToView's reset of the type index
						// re-enters this handler with m_projectProperties null, and that inner
						// call rebuilds the lists for the stored type; this outer call must stop
						// without touching them again.
						return;
					}
				}

				//--Kein CAN, nur 2 Eingänge--
				comboBoxCountSensors.Items.Clear();
				// The analog list has exactly one entry, formatted with 2, so index 0 means 2
				// sensors.
				comboBoxCountSensors.Items.Add(string.Format(stringLoader.LoadString("KEY_DLG_DEVICE_PROP_SCM_COUNT_SENSOR"), 2));
				// Setting the index fires the count handler, which checks and writes the new
				// count.
				comboBoxCountSensors.SelectedIndex	= 0;

				comboBoxCountChannels.Items.Clear();
				comboBoxCountChannels.Items.Add(string.Format(stringLoader.LoadString("KEY_DLG_DEVICE_PROP_SCM_COUNT_CHANNEL"), 2));
				// Clear leaves no selection, so choosing index 0 is a change and fires the channel
				// handler, which checks against 2 channels.
				comboBoxCountChannels.SelectedIndex	= 0;
			}
			else
			{
				//--CAN, 2 bis m_LocalSCMMaxSensors Sensoreingänge--
				comboBoxCountSensors.Items.Clear();
				// Example: limit 4 gives entries for 2, 3 and 4 at indexes 0, 1 and 2, and every
				// handler turns an index back into a count by adding 2.
				for (int count = 2; count <= m_LocalSCMMaxSensors; count++)
				{
					comboBoxCountSensors.Items.Add(string.Format(stringLoader.LoadString("KEY_DLG_DEVICE_PROP_SCM_COUNT_SENSOR"), count));
				}
				// Resets to 2 sensors. The count handler may reject this when a higher input is in
				// use, and then restore every field through dataToView.
				comboBoxCountSensors.SelectedIndex	= 0;

				comboBoxCountChannels.Items.Clear();
				for (int count = 2; count <= m_LocalSCMMaxChannels; count++)
				{
					comboBoxCountChannels.Items.Add(string.Format(stringLoader.LoadString("KEY_DLG_DEVICE_PROP_SCM_COUNT_CHANNEL"), count));
				}
				// As with sensors, this resets to 2 channels, and the channel handler may reject
				// that and restore every field.
				comboBoxCountChannels.SelectedIndex	= 0;
			}

			// With m_projectProperties null, as during dataToView, the call fails inside its try
			// and writes nothing.
			viewToData(m_projectProperties);
		}

		/// <summary>
		/// Accepts a new sensor count only if no displayed sensor number is above it. Example: the
		/// display uses sensor 3 and the user picks 2 sensors; 3 &gt; 2, so the message appears and
		/// the stored count comes back.
		/// </summary>
		private void comboBoxCountSensors_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			StringLoader	stringLoader = StringLoader.getInstance();

			//--Eingänge am Display?--
			int	newMaxSensors = comboBoxCountSensors.SelectedIndex + 2;
			if ((m_projectProperties != null) &&
				(m_projectProperties.GetMaxUsedDisplaySensorNo() > newMaxSensors))
			{
				// Fehlermeldung, ein oder mehrere Eingänge sind in Benutzung!!!
				MessageBox.Show(StringLoader.getInstance().LoadString("KEY_ERROR_DATA_SCM_CHANNEL_SENSOR_IN_USE"), StringLoader.getInstance().LoadString("KEY_APPLICATION_TITLE"));
				
				// Reverts every field from the data object, not just this combo. dataToView clears
				// m_projectProperties first, so the events it fires are not checked again.
				dataToView(m_projectProperties);

				// dataToView has already put the stored count back; writing the rejected view now
				// would store it anyway.
				return;
			}

			// Accepted: the whole view, not just this count, is written into the data object.
			viewToData(m_projectProperties);
		}

		/// <summary>
		/// Same check as the sensor handler, made against displayed channel numbers instead of
		/// sensor numbers.
		/// </summary>
		private void comboBoxCountChannels_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			StringLoader	stringLoader = StringLoader.getInstance();

			//--Eingänge am Display?--
			int	newMaxChannels = comboBoxCountChannels.SelectedIndex + 2;
			if ((m_projectProperties != null) &&
				(m_projectProperties.GetMaxUsedDisplayChannelNo() > newMaxChannels))
			{
				// Fehlermeldung, ein oder mehrere Eingänge sind in Benutzung!!!
				MessageBox.Show(StringLoader.getInstance().LoadString("KEY_ERROR_DATA_SCM_CHANNEL_SENSOR_IN_USE"), StringLoader.getInstance().LoadString("KEY_APPLICATION_TITLE"));
				
				// Putting the stored index back re-enters this handler while m_projectProperties
				// is null, so that nested call neither checks nor writes.
				dataToView(m_projectProperties);

				return;
			}

			// Accepted: writes the whole view back, including the device type and the sensor
			// count.
			viewToData(m_projectProperties);
		}
		#endregion Form Event

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only on an explicit Dispose are the designer's components released; base.Dispose
			// then releases the child controls.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.tableLayoutPanel9 = new System.Windows.Forms.TableLayoutPanel();
			this.groupBoxUnit = new System.Windows.Forms.GroupBox();
			this.tableLayoutPanel10 = new System.Windows.Forms.TableLayoutPanel();
			this.labelClass = new System.Windows.Forms.Label();
			this.comboBoxRevolution = new System.Windows.Forms.ComboBox();
			this.labelBoxRevolution = new System.Windows.Forms.Label();
			this.comboBoxPower = new System.Windows.Forms.ComboBox();
			this.comboBoxFlow = new System.Windows.Forms.ComboBox();
			this.comboBoxTemp = new System.Windows.Forms.ComboBox();
			this.labelPressure = new System.Windows.Forms.Label();
			this.labelTemp = new System.Windows.Forms.Label();
			this.labelFlow = new System.Windows.Forms.Label();
			this.labelPower = new System.Windows.Forms.Label();
			this.comboBoxPressure = new System.Windows.Forms.ComboBox();
			this.comboBoxClass = new System.Windows.Forms.ComboBox();
			this.groupBoxDevice = new System.Windows.Forms.GroupBox();
			this.tableLayoutPanel11 = new System.Windows.Forms.TableLayoutPanel();
			this.labelCountChannels = new System.Windows.Forms.Label();
			this.labelCountSensors = new System.Windows.Forms.Label();
			this.comboBoxDeviceType = new System.Windows.Forms.ComboBox();
			this.labelDeviceType = new System.Windows.Forms.Label();
			this.labelAutoOff = new System.Windows.Forms.Label();
			this.labelLineDisplayContrast = new System.Windows.Forms.Label();
			this.labelDisplayLight = new System.Windows.Forms.Label();
			this.comboBoxDisplayLight = new System.Windows.Forms.ComboBox();
			this.comboBoxDisplayContrast = new System.Windows.Forms.ComboBox();
			this.comboBoxAutoOff = new System.Windows.Forms.ComboBox();
			this.comboBoxCountSensors = new System.Windows.Forms.ComboBox();
			this.comboBoxCountChannels = new System.Windows.Forms.ComboBox();
			this.tableLayoutPanel9.SuspendLayout();
			this.groupBoxUnit.SuspendLayout();
			this.tableLayoutPanel10.SuspendLayout();
			this.groupBoxDevice.SuspendLayout();
			this.tableLayoutPanel11.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel9
			// 
			this.tableLayoutPanel9.AutoSize = true;
			this.tableLayoutPanel9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.tableLayoutPanel9.ColumnCount = 2;
			this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel9.Controls.Add(this.groupBoxUnit, 0, 0);
			this.tableLayoutPanel9.Controls.Add(this.groupBoxDevice, 0, 0);
			this.tableLayoutPanel9.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel9.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel9.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel9.Name = "tableLayoutPanel9";
			this.tableLayoutPanel9.RowCount = 1;
			this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel9.Size = new System.Drawing.Size(768, 454);
			this.tableLayoutPanel9.TabIndex = 1;
			// 
			// groupBoxUnit
			// 
			this.groupBoxUnit.Controls.Add(this.tableLayoutPanel10);
			this.groupBoxUnit.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxUnit.Location = new System.Drawing.Point(387, 3);
			this.groupBoxUnit.Name = "groupBoxUnit";
			this.groupBoxUnit.Size = new System.Drawing.Size(378, 448);
			this.groupBoxUnit.TabIndex = 0;
			this.groupBoxUnit.TabStop = false;
			this.groupBoxUnit.Text = "groupBox1";
			// 
			// tableLayoutPanel10
			// 
			this.tableLayoutPanel10.ColumnCount = 2;
			this.tableLayoutPanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel10.Controls.Add(this.labelClass, 0, 5);
			this.tableLayoutPanel10.Controls.Add(this.comboBoxRevolution, 1, 4);
			this.tableLayoutPanel10.Controls.Add(this.labelBoxRevolution, 0, 4);
			this.tableLayoutPanel10.Controls.Add(this.comboBoxPower, 1, 3);
			this.tableLayoutPanel10.Controls.Add(this.comboBoxFlow, 1, 2);
			this.tableLayoutPanel10.Controls.Add(this.comboBoxTemp, 1, 1);
			this.tableLayoutPanel10.Controls.Add(this.labelPressure, 0, 0);
			this.tableLayoutPanel10.Controls.Add(this.labelTemp, 0, 1);
			this.tableLayoutPanel10.Controls.Add(this.labelFlow, 0, 2);
			this.tableLayoutPanel10.Controls.Add(this.labelPower, 0, 3);
			this.tableLayoutPanel10.Controls.Add(this.comboBoxPressure, 1, 0);
			this.tableLayoutPanel10.Controls.Add(this.comboBoxClass, 1, 5);
			this.tableLayoutPanel10.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel10.Location = new System.Drawing.Point(3, 16);
			this.tableLayoutPanel10.Name = "tableLayoutPanel10";
			this.tableLayoutPanel10.Padding = new System.Windows.Forms.Padding(20, 5, 20, 5);
			this.tableLayoutPanel10.RowCount = 7;
			this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
			this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
			this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
			this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
			this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
			this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
			this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel10.Size = new System.Drawing.Size(372, 429);
			this.tableLayoutPanel10.TabIndex = 0;
			// 
			// labelClass
			// 
			this.labelClass.AutoSize = true;
			this.labelClass.Dock = System.Windows.Forms.DockStyle.Left;
			this.labelClass.Location = new System.Drawing.Point(23, 140);
			this.labelClass.Name = "labelClass";
			this.labelClass.Size = new System.Drawing.Size(35, 27);
			this.labelClass.TabIndex = 10;
			this.labelClass.Text = "label1";
			this.labelClass.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// comboBoxRevolution
			// 
			this.comboBoxRevolution.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.comboBoxRevolution.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxRevolution.FormattingEnabled = true;
			this.comboBoxRevolution.Location = new System.Drawing.Point(64, 116);
			this.comboBoxRevolution.Name = "comboBoxRevolution";
			this.comboBoxRevolution.Size = new System.Drawing.Size(285, 21);
			this.comboBoxRevolution.TabIndex = 9;
			// 
			// labelBoxRevolution
			// 
			this.labelBoxRevolution.AutoSize = true;
			this.labelBoxRevolution.Dock = System.Windows.Forms.DockStyle.Left;
			this.labelBoxRevolution.Location = new System.Drawing.Point(23, 113);
			this.labelBoxRevolution.Name = "labelBoxRevolution";
			this.labelBoxRevolution.Size = new System.Drawing.Size(35, 27);
			this.labelBoxRevolution.TabIndex = 8;
			this.labelBoxRevolution.Text = "label1";
			this.labelBoxRevolution.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// comboBoxPower
			// 
			this.comboBoxPower.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.comboBoxPower.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxPower.FormattingEnabled = true;
			this.comboBoxPower.Location = new System.Drawing.Point(64, 89);
			this.comboBoxPower.Name = "comboBoxPower";
			this.comboBoxPower.Size = new System.Drawing.Size(285, 21);
			this.comboBoxPower.TabIndex = 7;
			// 
			// comboBoxFlow
			// 
			this.comboBoxFlow.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.comboBoxFlow.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxFlow.FormattingEnabled = true;
			this.comboBoxFlow.Location = new System.Drawing.Point(64, 62);
			this.comboBoxFlow.Name = "comboBoxFlow";
			this.comboBoxFlow.Size = new System.Drawing.Size(285, 21);
			this.comboBoxFlow.TabIndex = 6;
			// 
			// comboBoxTemp
			// 
			this.comboBoxTemp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.comboBoxTemp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxTemp.FormattingEnabled = true;
			this.comboBoxTemp.Location = new System.Drawing.Point(64, 35);
			this.comboBoxTemp.Name = "comboBoxTemp";
			this.comboBoxTemp.Size = new System.Drawing.Size(285, 21);
			this.comboBoxTemp.TabIndex = 5;
			// 
			// labelPressure
			// 
			this.labelPressure.AutoSize = true;
			this.labelPressure.Dock = System.Windows.Forms.DockStyle.Left;
			this.labelPressure.Location = new System.Drawing.Point(23, 5);
			this.labelPressure.Name = "labelPressure";
			this.labelPressure.Size = new System.Drawing.Size(35, 27);
			this.labelPressure.TabIndex = 0;
			this.labelPressure.Text = "label1";
			this.labelPressure.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelTemp
			// 
			this.labelTemp.AutoSize = true;
			this.labelTemp.Dock = System.Windows.Forms.DockStyle.Left;
			this.labelTemp.Location = new System.Drawing.Point(23, 32);
			this.labelTemp.Name = "labelTemp";
			this.labelTemp.Size = new System.Drawing.Size(35, 27);
			this.labelTemp.TabIndex = 1;
			this.labelTemp.Text = "label1";
			this.labelTemp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelFlow
			// 
			this.labelFlow.AutoSize = true;
			this.labelFlow.Dock = System.Windows.Forms.DockStyle.Left;
			this.labelFlow.Location = new System.Drawing.Point(23, 59);
			this.labelFlow.Name = "labelFlow";
			this.labelFlow.Size = new System.Drawing.Size(35, 27);
			this.labelFlow.TabIndex = 2;
			this.labelFlow.Text = "label1";
			this.labelFlow.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelPower
			// 
			this.labelPower.AutoSize = true;
			this.labelPower.Dock = System.Windows.Forms.DockStyle.Left;
			this.labelPower.Location = new System.Drawing.Point(23, 86);
			this.labelPower.Name = "labelPower";
			this.labelPower.Size = new System.Drawing.Size(35, 27);
			this.labelPower.TabIndex = 3;
			this.labelPower.Text = "label1";
			this.labelPower.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// comboBoxPressure
			// 
			this.comboBoxPressure.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.comboBoxPressure.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxPressure.FormattingEnabled = true;
			this.comboBoxPressure.Location = new System.Drawing.Point(64, 8);
			this.comboBoxPressure.Name = "comboBoxPressure";
			this.comboBoxPressure.Size = new System.Drawing.Size(285, 21);
			this.comboBoxPressure.TabIndex = 4;
			// 
			// comboBoxClass
			// 
			this.comboBoxClass.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.comboBoxClass.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxClass.FormattingEnabled = true;
			this.comboBoxClass.Location = new System.Drawing.Point(64, 143);
			this.comboBoxClass.Name = "comboBoxClass";
			this.comboBoxClass.Size = new System.Drawing.Size(285, 21);
			this.comboBoxClass.TabIndex = 9;
			// 
			// groupBoxDevice
			// 
			this.groupBoxDevice.Controls.Add(this.tableLayoutPanel11);
			this.groupBoxDevice.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxDevice.Location = new System.Drawing.Point(3, 3);
			this.groupBoxDevice.Name = "groupBoxDevice";
			this.groupBoxDevice.Size = new System.Drawing.Size(378, 448);
			this.groupBoxDevice.TabIndex = 1;
			this.groupBoxDevice.TabStop = false;
			this.groupBoxDevice.Text = "groupBox1";
			// 
			// tableLayoutPanel11
			// 
			this.tableLayoutPanel11.ColumnCount = 2;
			this.tableLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel11.Controls.Add(this.labelCountChannels, 0, 2);
			this.tableLayoutPanel11.Controls.Add(this.labelCountSensors, 0, 1);
			this.tableLayoutPanel11.Controls.Add(this.comboBoxDeviceType, 1, 0);
			this.tableLayoutPanel11.Controls.Add(this.labelDeviceType, 0, 0);
			this.tableLayoutPanel11.Controls.Add(this.labelAutoOff, 0, 3);
			this.tableLayoutPanel11.Controls.Add(this.labelLineDisplayContrast, 0, 4);
			this.tableLayoutPanel11.Controls.Add(this.labelDisplayLight, 0, 5);
			this.tableLayoutPanel11.Controls.Add(this.comboBoxDisplayLight, 1, 5);
			this.tableLayoutPanel11.Controls.Add(this.comboBoxDisplayContrast, 1, 4);
			this.tableLayoutPanel11.Controls.Add(this.comboBoxAutoOff, 1, 3);
			this.tableLayoutPanel11.Controls.Add(this.comboBoxCountSensors, 1, 1);
			this.tableLayoutPanel11.Controls.Add(this.comboBoxCountChannels, 1, 2);
			this.tableLayoutPanel11.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel11.Location = new System.Drawing.Point(3, 16);
			this.tableLayoutPanel11.Name = "tableLayoutPanel11";
			this.tableLayoutPanel11.Padding = new System.Windows.Forms.Padding(20, 5, 20, 5);
			this.tableLayoutPanel11.RowCount = 7;
			this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
			this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
			this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
			this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
			this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
			this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
			this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel11.Size = new System.Drawing.Size(372, 429);
			this.tableLayoutPanel11.TabIndex = 1;
			// 
			// labelCountChannels
			// 
			this.labelCountChannels.AutoSize = true;
			this.labelCountChannels.Dock = System.Windows.Forms.DockStyle.Left;
			this.labelCountChannels.Location = new System.Drawing.Point(23, 59);
			this.labelCountChannels.Name = "labelCountChannels";
			this.labelCountChannels.Size = new System.Drawing.Size(35, 27);
			this.labelCountChannels.TabIndex = 10;
			this.labelCountChannels.Text = "label1";
			this.labelCountChannels.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelCountSensors
			// 
			this.labelCountSensors.AutoSize = true;
			this.labelCountSensors.Dock = System.Windows.Forms.DockStyle.Left;
			this.labelCountSensors.Location = new System.Drawing.Point(23, 32);
			this.labelCountSensors.Name = "labelCountSensors";
			this.labelCountSensors.Size = new System.Drawing.Size(35, 27);
			this.labelCountSensors.TabIndex = 9;
			this.labelCountSensors.Text = "label1";
			this.labelCountSensors.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// comboBoxDeviceType
			// 
			this.comboBoxDeviceType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.comboBoxDeviceType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxDeviceType.FormattingEnabled = true;
			this.comboBoxDeviceType.Location = new System.Drawing.Point(64, 8);
			this.comboBoxDeviceType.Name = "comboBoxDeviceType";
			this.comboBoxDeviceType.Size = new System.Drawing.Size(285, 21);
			this.comboBoxDeviceType.TabIndex = 5;
			this.comboBoxDeviceType.SelectedIndexChanged += new System.EventHandler(this.comboBoxDeviceType_SelectedIndexChanged);
			// 
			// labelDeviceType
			// 
			this.labelDeviceType.AutoSize = true;
			this.labelDeviceType.Dock = System.Windows.Forms.DockStyle.Left;
			this.labelDeviceType.Location = new System.Drawing.Point(23, 5);
			this.labelDeviceType.Name = "labelDeviceType";
			this.labelDeviceType.Size = new System.Drawing.Size(35, 27);
			this.labelDeviceType.TabIndex = 0;
			this.labelDeviceType.Text = "label1";
			this.labelDeviceType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelAutoOff
			// 
			this.labelAutoOff.AutoSize = true;
			this.labelAutoOff.Dock = System.Windows.Forms.DockStyle.Left;
			this.labelAutoOff.Location = new System.Drawing.Point(23, 86);
			this.labelAutoOff.Name = "labelAutoOff";
			this.labelAutoOff.Size = new System.Drawing.Size(35, 27);
			this.labelAutoOff.TabIndex = 1;
			this.labelAutoOff.Text = "label1";
			this.labelAutoOff.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelLineDisplayContrast
			// 
			this.labelLineDisplayContrast.AutoSize = true;
			this.labelLineDisplayContrast.Dock = System.Windows.Forms.DockStyle.Left;
			this.labelLineDisplayContrast.Location = new System.Drawing.Point(23, 113);
			this.labelLineDisplayContrast.Name = "labelLineDisplayContrast";
			this.labelLineDisplayContrast.Size = new System.Drawing.Size(35, 27);
			this.labelLineDisplayContrast.TabIndex = 2;
			this.labelLineDisplayContrast.Text = "label1";
			this.labelLineDisplayContrast.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelDisplayLight
			// 
			this.labelDisplayLight.AutoSize = true;
			this.labelDisplayLight.Dock = System.Windows.Forms.DockStyle.Left;
			this.labelDisplayLight.Location = new System.Drawing.Point(23, 140);
			this.labelDisplayLight.Name = "labelDisplayLight";
			this.labelDisplayLight.Size = new System.Drawing.Size(35, 27);
			this.labelDisplayLight.TabIndex = 3;
			this.labelDisplayLight.Text = "label1";
			this.labelDisplayLight.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// comboBoxDisplayLight
			// 
			this.comboBoxDisplayLight.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.comboBoxDisplayLight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxDisplayLight.FormattingEnabled = true;
			this.comboBoxDisplayLight.Location = new System.Drawing.Point(64, 143);
			this.comboBoxDisplayLight.Name = "comboBoxDisplayLight";
			this.comboBoxDisplayLight.Size = new System.Drawing.Size(285, 21);
			this.comboBoxDisplayLight.TabIndex = 8;
			// 
			// comboBoxDisplayContrast
			// 
			this.comboBoxDisplayContrast.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.comboBoxDisplayContrast.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxDisplayContrast.FormattingEnabled = true;
			this.comboBoxDisplayContrast.Location = new System.Drawing.Point(64, 116);
			this.comboBoxDisplayContrast.Name = "comboBoxDisplayContrast";
			this.comboBoxDisplayContrast.Size = new System.Drawing.Size(285, 21);
			this.comboBoxDisplayContrast.TabIndex = 7;
			// 
			// comboBoxAutoOff
			// 
			this.comboBoxAutoOff.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.comboBoxAutoOff.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxAutoOff.FormattingEnabled = true;
			this.comboBoxAutoOff.Location = new System.Drawing.Point(64, 89);
			this.comboBoxAutoOff.Name = "comboBoxAutoOff";
			this.comboBoxAutoOff.Size = new System.Drawing.Size(285, 21);
			this.comboBoxAutoOff.TabIndex = 6;
			// 
			// comboBoxCountSensors
			// 
			this.comboBoxCountSensors.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.comboBoxCountSensors.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxCountSensors.FormattingEnabled = true;
			this.comboBoxCountSensors.Location = new System.Drawing.Point(64, 35);
			this.comboBoxCountSensors.Name = "comboBoxCountSensors";
			this.comboBoxCountSensors.Size = new System.Drawing.Size(285, 21);
			this.comboBoxCountSensors.TabIndex = 11;
			this.comboBoxCountSensors.SelectedIndexChanged += new System.EventHandler(this.comboBoxCountSensors_SelectedIndexChanged);
			// 
			// comboBoxCountChannels
			// 
			this.comboBoxCountChannels.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.comboBoxCountChannels.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxCountChannels.FormattingEnabled = true;
			this.comboBoxCountChannels.Location = new System.Drawing.Point(64, 62);
			this.comboBoxCountChannels.Name = "comboBoxCountChannels";
			this.comboBoxCountChannels.Size = new System.Drawing.Size(285, 21);
			this.comboBoxCountChannels.TabIndex = 11;
			this.comboBoxCountChannels.SelectedIndexChanged += new System.EventHandler(this.comboBoxCountChannels_SelectedIndexChanged);
			// 
			// CtrlDevicePropSMMDeviceUnit
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.Controls.Add(this.tableLayoutPanel9);
			this.Name = "CtrlDevicePropSMMDeviceUnit";
			this.Size = new System.Drawing.Size(768, 454);
			this.Load += new System.EventHandler(this.CtrlDevicePropSMMDeviceUnit_Load);
			this.tableLayoutPanel9.ResumeLayout(false);
			this.groupBoxUnit.ResumeLayout(false);
			this.tableLayoutPanel10.ResumeLayout(false);
			this.tableLayoutPanel10.PerformLayout();
			this.groupBoxDevice.ResumeLayout(false);
			this.tableLayoutPanel11.ResumeLayout(false);
			this.tableLayoutPanel11.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

        }
		#endregion
	}
}
