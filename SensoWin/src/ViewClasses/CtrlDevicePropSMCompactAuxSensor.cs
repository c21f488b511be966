/*
 * Shows a project's analogue inputs read-only in two side-by-side grids: the sensor range and unit
 * on the left, and the signal range with a volt or milliamp unit on the right. The Load handler
 * sets the localized group titles. dataToView rebuilds both grids only when the analogue count
 * changes, then fills one row per analogue input description in list order. m_projectProperties is
 * null while dataToView runs and holds the shown properties afterwards.
 */
#region using

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;


using System.ComponentModel.Design;

using Khendys.Controls;

using SensoWin.DataClasses;
using SensoWin.Utilities;

#endregion

namespace SensoWin.ViewClasses
{
	/// <summary>
	/// Project properties tabcontrol.
	/// </summary>
	public partial class CtrlDevicePropSMCompactAuxSensor : UserControl 
	{
		#region Attribut
		/// <summary>
		/// Properties last shown by dataToView; null before the first call and while a call is
		/// running.
		/// </summary>
		private SMCProjectProperties	m_projectProperties	   = null;
		private const string CRLF="\r\n";
		#endregion

		#region Initialization
		public CtrlDevicePropSMCompactAuxSensor()
		{
			InitializeComponent();
		}

		#endregion

		#region CtrlDevicePropSMAuxSensor_Load
		/// <summary>
		/// Runs when the control loads, so the group titles come from the string table and not from
		/// the designer placeholder text.
		/// </summary>
		private void CtrlDevicePropSMCAuxSensor_Load(object sender, EventArgs e)
		{
			StringLoader	slLoader	  = StringLoader.getInstance();

			groupBoxInput.Text = slLoader.LoadString("KEY_SENSOR_INPUT");
			groupBoxOutput.Text = slLoader.LoadString("KEY_SENSOR_OUTPUT");
		}
		#endregion
		#region dataToView
		/// <summary>
		/// Each grid has row 0 for column headers, rows 1..N for one analogue input each, and row
		/// N+1 as an AutoSize filler; with N = 3, RowCount becomes 5. When N is unchanged the
		/// existing rows are reused and only their texts are rewritten.
		/// </summary>
		public void dataToView(SMCProjectProperties projectProperties)
		{
			Control	ctrl;
			StringLoader	slLoader	  = StringLoader.getInstance();;

			// Stays null until the fill below completes; if any step throws, it remains null.
			m_projectProperties = null;

			// Avoid deleting existing controls
			if((tableLayoutPanelInputSensor.RowCount != (projectProperties.GetAnalogeInputCount() + 2)) ||
				(tableLayoutPanelOutputSensor.RowCount != (projectProperties.GetAnalogeInputCount() + 2)))
			{
				// A rebuild clears the controls and row styles of both grids, then sets both
				// RowCounts to N + 2.
				tableLayoutPanelInputSensor.Controls.Clear();
				tableLayoutPanelOutputSensor.Controls.Clear();

				tableLayoutPanelInputSensor.RowStyles.Clear();
				tableLayoutPanelInputSensor.RowCount = (projectProperties.GetAnalogeInputCount() + 2);
				tableLayoutPanelOutputSensor.RowStyles.Clear();
				tableLayoutPanelOutputSensor.RowCount = tableLayoutPanelInputSensor.RowCount;

				tableLayoutPanelInputSensor.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
				tableLayoutPanelOutputSensor.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));

				// Pass 0 fills the input grid's header row and pass 1 the output grid's; both get
				// the same labels, with column 0 left blank above the input names.
				for(int i = 0; i < 2; i++)
				{
				for(int j = 0; j < tableLayoutPanelInputSensor.ColumnCount; j++)
				{
					ctrl = new Label();
					((Label)ctrl).AutoSize = true;
					switch(j)
					{
						case 1:
							ctrl.Text = slLoader.LoadString("KEY_FROM");
							break;
						case 2:
							ctrl.Text = slLoader.LoadString("KEY_TO");
							break;
						case 3:
							ctrl.Text = slLoader.LoadString("KEY_UNIT");
							break;
						default:
							ctrl.Text = "";
							break;
					}
					ctrl.Dock = DockStyle.Left;
					((Label)ctrl).TextAlign = ContentAlignment.MiddleLeft;
					if(i == 0)
					{
						tableLayoutPanelInputSensor.Controls.Add(ctrl, j, 0);
					}
					else
					{
						tableLayoutPanelOutputSensor.Controls.Add(ctrl, j, 0);
					}
				}
				}
				// For analogue input i, row i + 1 of the input grid gets a name label, read-only
				// from and to boxes, and a unit box capped at Channel.maxUnitLength. The output
				// grid gets the same label and range boxes plus a disabled combo whose item 0 is
				// volts and item 1 milliamps.
				for(int i = 0; i < projectProperties.GetAnalogeInputCount(); i++)
				{
					tableLayoutPanelInputSensor.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
					ctrl = new Label();
					((Label)ctrl).AutoSize = true;
					ctrl.Dock = DockStyle.Left;
					((Label)ctrl).TextAlign = ContentAlignment.MiddleLeft;
					tableLayoutPanelInputSensor.Controls.Add(ctrl, 0, i+1);
					ctrl = new TextBox();
					// The Tag marks the range boxes as holding double values; the unit box carries
					// no tag.
					ctrl.Tag = typeof(double);
					ctrl.Dock = DockStyle.Fill;
					((TextBox)ctrl).ReadOnly = true;
					tableLayoutPanelInputSensor.Controls.Add(ctrl, 1, i+1);
					ctrl = new TextBox();
					ctrl.Tag = typeof(double);
					ctrl.Dock = DockStyle.Fill;
					((TextBox)ctrl).ReadOnly = true;
					tableLayoutPanelInputSensor.Controls.Add(ctrl, 2, i+1);
					ctrl = new TextBox();
					ctrl.Dock = DockStyle.Left;
					((TextBox)ctrl).ReadOnly = true;
					((TextBox)ctrl).MaxLength = Channel.maxUnitLength;
					tableLayoutPanelInputSensor.Controls.Add(ctrl, 3, i+1);

					tableLayoutPanelOutputSensor.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
					ctrl = new Label();
					((Label)ctrl).AutoSize = true;
					ctrl.Dock = DockStyle.Left;
					((Label)ctrl).TextAlign = ContentAlignment.MiddleLeft;
					tableLayoutPanelOutputSensor.Controls.Add(ctrl, 0, i+1);
					ctrl = new TextBox();
					ctrl.Tag = typeof(double);
					ctrl.Dock = DockStyle.Fill;
					((TextBox)ctrl).ReadOnly = true;
					tableLayoutPanelOutputSensor.Controls.Add(ctrl, 1, i+1);
					ctrl = new TextBox();
					ctrl.Tag = typeof(double);
					ctrl.Dock = DockStyle.Fill;
					((TextBox)ctrl).ReadOnly = true;
					tableLayoutPanelOutputSensor.Controls.Add(ctrl, 2, i+1);
					ctrl = new ComboBox();
					ctrl.Dock = DockStyle.Left;
					((ComboBox)ctrl).Enabled = false;
					((ComboBox)ctrl).Items.Add(slLoader.LoadString("KEY_UNIT_VOLTAGE_V"));
					((ComboBox)ctrl).Items.Add(slLoader.LoadString("KEY_UNIT_CURRENT_MA"));
					tableLayoutPanelOutputSensor.Controls.Add(ctrl, 3, i+1);
				}
				// The closing AutoSize row is index N + 1 and completes the N + 2 rows set above.
				tableLayoutPanelInputSensor.RowStyles.Add(new RowStyle(SizeType.AutoSize));
				tableLayoutPanelOutputSensor.RowStyles.Add(new RowStyle(SizeType.AutoSize));
	
			}
			// iAnalogeInput counts only analogue descriptions. For descriptions [analogue,
			// digital, analogue], the first fills row 1, the third fills row 2, and the digital
			// one is skipped.
			int	iAnalogeInput = 0;
			for(int i = 0; i < projectProperties.InputDescriptions.Count; i++)
			{
				if(projectProperties.InputDescriptions[i].IsAnalogue == true)
				{
					iAnalogeInput++;
					tableLayoutPanelInputSensor.GetControlFromPosition(0, iAnalogeInput).Text = projectProperties.InputDescriptions[i].inputType;
					tableLayoutPanelInputSensor.GetControlFromPosition(1, iAnalogeInput).Text = ValFormat.StdFormat(projectProperties.InputDescriptions[i].LowerRange);
					tableLayoutPanelInputSensor.GetControlFromPosition(2, iAnalogeInput).Text = ValFormat.StdFormat(projectProperties.InputDescriptions[i].UpperRange);
					tableLayoutPanelInputSensor.GetControlFromPosition(3, iAnalogeInput).Text = projectProperties.InputDescriptions[i].Unit;
					tableLayoutPanelOutputSensor.GetControlFromPosition(0, iAnalogeInput).Text = projectProperties.InputDescriptions[i].inputType;
					// The output grid's row shows the same description's signal range. The combo
					// index is SignalUnit cast to int, so 0 selects volts and 1 selects milliamps.
					tableLayoutPanelOutputSensor.GetControlFromPosition(1, iAnalogeInput).Text = ValFormat.StdFormat(projectProperties.InputDescriptions[i].LowerSignalRange);
					tableLayoutPanelOutputSensor.GetControlFromPosition(2, iAnalogeInput).Text = ValFormat.StdFormat(projectProperties.InputDescriptions[i].UpperSignalRange);
					((ComboBox)tableLayoutPanelOutputSensor.GetControlFromPosition(3, iAnalogeInput)).SelectedIndex = (int)projectProperties.InputDescriptions[i].SignalUnit;
				}
			}
			// Stored only after every row has been filled.
			m_projectProperties = projectProperties;
		}
		#endregion
		#region viewToData
		/// <summary>
		/// Stores user input into database.
		/// </summary>
		public bool viewToData(SMCProjectProperties projectProperties)
		{
			return(true);
		}
		#endregion

		#region textBoxTextChanged
		/// <summary>
		/// Forwards to viewToData with the properties stored by dataToView, which are null until
		/// the first fill completes.
		/// </summary>
		private void textBoxTextChanged(object sender, EventArgs e)
		{
			viewToData(m_projectProperties);
		}
		#endregion
		#region textbox_Validating
		private void textbox_Validating(object sender, CancelEventArgs e)
		{
		}
		#endregion

		#region FillProjectView
		/// <summary>
		/// Appends the localized input-sensor heading between line breaks in 12-point Arial. It
		/// then appends the KEY_IN_X template, formatted with 1 and followed by ': ', in bold
		/// 10-point Arial.
		/// </summary>
		public void FillProjectView(ExRichTextBox exRichTextBox)
		{
			Font normalFont = new Font("Arial", 12);
			Font headingFont = new Font("Arial", 14, FontStyle.Bold);
			Font labelFont = new Font("Arial", 10, FontStyle.Bold);
			Font valueFont = new Font("Arial", 10);

			StringLoader	slLoader	  = StringLoader.getInstance();

			exRichTextBox.InsertTextAsRtf(CRLF + slLoader.LoadString("KEY_SENSOR_INPUT") + CRLF, normalFont);

			exRichTextBox.InsertTextAsRtf(string.Format(slLoader.LoadString("KEY_IN_X"), 1) + ": ", labelFont);
		}
		#endregion

	}
}
