/*
 * A WinForms user control for editing FCU project properties: the measurement device type, the
 * upper range and the calibration factor. The Load handler fills the localized captions and the
 * device-type list. dataToView copies a properties object into the controls, and viewToData
 * validates them and writes them back, painting invalid fields red. Changing the device type
 * rebuilds the range and factor-unit lists. Any later edit to the device type, the factor text or
 * the factor unit is written straight into the object stored by the last dataToView or viewToData
 * call.
 */
using System;
using System.Windows.Forms;
using SensoWin.DataClasses;
using Khendys.Controls;
using System.Resources;
using SensoWin.Utilities;
using System.Globalization;
using System.Drawing;

namespace SensoWin.ViewClasses
{
    public partial class CtrlDevicePropFCUDevice : UserControl
    {
		/// <summary>
		/// Target of write-through from the event handlers; while it is null, viewToData returns
		/// false at once, so handler calls change nothing.
		/// </summary>
		private FCUProjectProperties m_projectProperties;
		/// <summary>
		/// True while textBoxFactor shows the factor in the second unit (60000 divided by the
		/// stored value), so the text is converted only when the unit selection actually switches.
		/// </summary>
		private bool m_alternateFactorUnit = false;

		public CtrlDevicePropFCUDevice()
        {
            InitializeComponent();
        }

        private void CtrlCtrlDevicePropFCUDevice_Load(object sender, EventArgs e)
        {
			StringLoader stringLoader = StringLoader.getInstance();

			groupBoxDevice.Text = stringLoader.LoadString("KEY_DLG_DEVICE_PROP_FCU_MEASURE_TYPE");
			labelDeviceType.Text = stringLoader.LoadString("KEY_DLG_DEVICE_PROP_FCU_MEASURE_TYPE_TYPE");

			comboBoxDeviceType.Items.Clear();
			// The item order must match the numeric values of FCUProjectProperties.DeviceType,
			// because SelectedIndex is cast to and from that enum.
			comboBoxDeviceType.Items.Add(stringLoader.LoadString("KEY_DLG_DEVICE_PROP_FCU_MEASURE_TYPE_SCVF"));
			comboBoxDeviceType.Items.Add(stringLoader.LoadString("KEY_DLG_DEVICE_PROP_FCU_MEASURE_TYPE_SCRPM"));
			comboBoxDeviceType.Items.Add(stringLoader.LoadString("KEY_DLG_DEVICE_PROP_FCU_MEASURE_TYPE_SCF"));


			groupBoxCalibration.Text = stringLoader.LoadString("KEY_DLG_DEVICE_PROP_FCU_CALIBRATION");
			labelFactor.Text = stringLoader.LoadString("KEY_DLG_DEVICE_PROP_FCU_CALIBRATION_FACTOR");
			labelFrom.Text = stringLoader.LoadString("KEY_DLG_DEVICE_PROP_FCU_CALIBRATION_RANGE_FROM");
			labelTo.Text = stringLoader.LoadString("KEY_DLG_DEVICE_PROP_FCU_CALIBRATION_RANGE_TO");

			// The lower range is read-only and fixed at 0; viewToData never reads it.
			textBoxFrom.Text = "0";
        }

		public void dataToView(FCUProjectProperties projectProperties)
		{
			// Cleared first so that the change events fired while the controls are filled pass
			// null to viewToData and do not write half-loaded values back.
			m_projectProperties = null;

			// When this changes the index, the device-type handler refills comboBoxTo and
			// comboBoxFactorUnit before the range lookup below.
			comboBoxDeviceType.SelectedIndex = (int)FCUProjectProperties.GetDeviceType(projectProperties.ProductCode);


			// The list holds upper ranges as strings, so the lookup matches on ToString output; no
			// match leaves no range selected.
			int index = comboBoxTo.Items.IndexOf(FCUProjectProperties.GetUpperRange(projectProperties.ProductCode).ToString());
			if ((index >= 0) && (index < comboBoxTo.Items.Count))
			{
				comboBoxTo.SelectedIndex = index;
			}
			else
			{
				comboBoxTo.SelectedIndex = -1;
			}


			float factor = projectProperties.factor;
			// Example: a stored factor of 120 is shown as 60000 / 120 = 500.00 when the second
			// unit is selected.
			if (comboBoxFactorUnit.SelectedIndex == 1)
			{
				factor = 60000f / factor;
			}
			textBoxFactor.Text = string.Format("{0:0.00}", factor);



			// Set last, so write-through resumes only after every control holds the loaded values.
			m_projectProperties = projectProperties;
		}

		public bool viewToData(FCUProjectProperties projectProperties)
		{
			bool result = true;

			if (projectProperties == null)
			{
				return false;
			}

			m_projectProperties = projectProperties;

			// Index -1 (nothing selected) becomes an enum value outside the list entries.
			FCUProjectProperties.DeviceType deviceType = (FCUProjectProperties.DeviceType)comboBoxDeviceType.SelectedIndex;

			try
			{
				// No selected range makes SelectedItem null; the resulting exception is caught
				// below and marks the range list red.
				m_projectProperties.SetProductCode(
					deviceType,
					uint.Parse(comboBoxTo.SelectedItem.ToString())
					);
				comboBoxTo.BackColor = System.Drawing.SystemColors.Window;
			}
			catch (Exception)
			{
				result = false;
				comboBoxTo.BackColor = System.Drawing.Color.Red;
			}


			try
			{
				// Parsed with the current culture, which is the culture string.Format uses when
				// dataToView writes the text.
				float factor = float.Parse(textBoxFactor.Text, NumberStyles.Float, NumberFormatInfo.CurrentInfo);

				if (comboBoxFactorUnit.SelectedIndex == 1)
				{
					factor = 60000f / factor;
				}

				// The limits apply to the stored value after conversion: a typed 6 in the second
				// unit becomes 10000 and is rejected, while 12 becomes 5000 and is accepted.
				if ((factor < 0.01f) || (factor > 9999.99f))
				{
					throw new Exception("Invalid range!");
				}

				projectProperties.factor = factor;

				textBoxFactor.BackColor = System.Drawing.SystemColors.Window;
			}
			catch (Exception)
			{
				result = false;
				textBoxFactor.BackColor = System.Drawing.Color.Red;
			}

			if (comboBoxTo.SelectedItem != null)
			projectProperties.SetProductCode(
			deviceType,
					uint.Parse(comboBoxTo.SelectedItem.ToString())
					);

			return result;
		}


		private void comboBoxDeviceType_SelectedIndexChanged(object sender, EventArgs e)
		{
			StringLoader stringLoader = StringLoader.getInstance();

			FCUProjectProperties.DeviceType deviceType = (FCUProjectProperties.DeviceType)comboBoxDeviceType.SelectedIndex;

			FCUProjectProperties.ProductCodeType[] productCodes = FCUProjectProperties.GetAllProductCodes(deviceType);

			//
			// save current selection to restore
			//
			string curSelection = comboBoxTo.Text;

			comboBoxTo.Items.Clear();

			//
			// add values to selection
			//
			foreach (FCUProjectProperties.ProductCodeType productCode in productCodes)
			{
				comboBoxTo.Items.Add(FCUProjectProperties.GetUpperRange(productCode).ToString());
			}

			//
			// restore selection
			//
			int index = comboBoxTo.Items.IndexOf(curSelection);
			if ((index >= 0) && (index < comboBoxTo.Items.Count))
			{
				comboBoxTo.SelectedIndex = index;
			}
			else
			{
				comboBoxTo.SelectedIndex = 0;
			}

			comboBoxFactorUnit.Items.Clear();
			string unit;
			switch (deviceType)
			{
				case FCUProjectProperties.DeviceType.SCVF:
					labelFactor.Text = stringLoader.LoadString("KEY_DLG_DEVICE_PROP_FCU_CALIBRATION_FACTOR");
					unit = stringLoader.LoadString("KEY_UNIT_FLOW_LMIN");
					comboBoxFactorUnit.Items.Add(stringLoader.LoadString("KEY_UNIT_CAL_FACTOR_IMP_L"));
					comboBoxFactorUnit.Items.Add(stringLoader.LoadString("KEY_UNIT_CAL_FACTOR_L_MIN_1000HZ"));
					break;
				case FCUProjectProperties.DeviceType.SCRPM:
					labelFactor.Text = stringLoader.LoadString("KEY_DLG_DEVICE_PROP_FCU_FACTOR");
					unit = stringLoader.LoadString("KEY_UNIT_REVOLUTIONS_1MIN");
					comboBoxFactorUnit.Items.Add(stringLoader.LoadString("KEY_UNIT_CAL_FACTOR_IMP_U"));
					break;
				case FCUProjectProperties.DeviceType.SCF:
					labelFactor.Text = stringLoader.LoadString("KEY_DLG_DEVICE_PROP_FCU_FACTOR");
					unit = stringLoader.LoadString("KEY_UNIT_FRQ_1S");
					comboBoxFactorUnit.Items.Add(stringLoader.LoadString("KEY_UNIT_CAL_FACTOR_FRQ"));
					break;
				default:
					unit = "???";
					comboBoxFactorUnit.Items.Add("???");
					break;
			}
			// Only SCVF offers a second unit. Forcing index 0 lets the factor-unit handler switch
			// the text back to the first unit if the second unit was shown.
			comboBoxFactorUnit.SelectedIndex = 0;

			labelToUnit.Text = unit;
			labelFromUnit.Text = unit;


			// update project data to reflect actual selection
			viewToData(m_projectProperties);

		}

		private void textBoxFactor_TextChanged(object sender, EventArgs e)
		{
			// Validates on every keystroke, so partly typed text turns the box red until it parses
			// and is in range.
			viewToData(m_projectProperties);
		}

		private void comboBoxFactorUnit_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Acts only when the selection disagrees with m_alternateFactorUnit, so setting the
			// same unit again does not convert the text twice.
			if (
				((comboBoxFactorUnit.SelectedIndex == 0) && (m_alternateFactorUnit == true)) ||
				((comboBoxFactorUnit.SelectedIndex == 1) && (m_alternateFactorUnit == false))
				)
			{
				try
				{
					// The flag is flipped before parsing, so it follows the selection even when
					// the text does not parse and is left unchanged.
					m_alternateFactorUnit = !m_alternateFactorUnit;
					float factor = float.Parse(textBoxFactor.Text, NumberStyles.Float, NumberFormatInfo.CurrentInfo);
					factor = 60000f/factor;
					textBoxFactor.Text = string.Format("{0:0.00}", factor);
				}
				catch (Exception)
				{
				}
				// Writes the factor back in the stored unit, so the stored value stays the same
				// while only its display changes.
				viewToData(m_projectProperties);
			}
		}

		public void FillProjectView(ExRichTextBox exRichTextBox)
		{
			Font textBigFont = new System.Drawing.Font("Arial", 12);
			Font textBoldFont = new System.Drawing.Font("Arial", 10, FontStyle.Bold);
			Font textFont = new System.Drawing.Font("Arial", 10);

			// The report is built from the controls' current captions and values, so it shows what
			// the screen shows, units included.
			exRichTextBox.InsertTextAsRtf(CRLF + groupBoxDevice.Text + CRLF, textBigFont);
			exRichTextBox.InsertTextAsRtf(labelDeviceType.Text + ": ", textBoldFont);
			exRichTextBox.InsertTextAsRtf(comboBoxDeviceType.Text + CRLF, textFont);

			exRichTextBox.InsertTextAsRtf(CRLF + groupBoxCalibration.Text + CRLF, textBigFont);
			exRichTextBox.InsertTextAsRtf(labelFactor.Text + ": ", textBoldFont);
			exRichTextBox.InsertTextAsRtf(textBoxFactor.Text + " " + comboBoxFactorUnit.Text + CRLF, textFont);
			exRichTextBox.InsertTextAsRtf(labelFrom.Text + ": ", textBoldFont);
			exRichTextBox.InsertTextAsRtf(textBoxFrom.Text + " " + labelFromUnit.Text + CRLF, textFont);
			exRichTextBox.InsertTextAsRtf(labelTo.Text + ": ", textBoldFont);
			exRichTextBox.InsertTextAsRtf(comboBoxTo.Text + " " + labelToUnit.Text + CRLF, textFont);
		}

		private const string CRLF = "\r\n";
	}
}
