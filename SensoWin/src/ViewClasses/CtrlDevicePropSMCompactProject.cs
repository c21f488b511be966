/*
 * Lists every input description of a project in one read-only grid, with priority, input type,
 * name, range, unit and a colour swatch in each row. The Load handler sets the localized group
 * title. dataToView rebuilds the grid only when the description count changes, then rewrites every
 * row and stores the properties. FillProjectView writes the same descriptions as a text report
 * from that stored reference, so it lists sensors only after dataToView has completed.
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
	public partial class CtrlDevicePropSMCompactProject : UserControl 
	{
		#region Attribut
		private SMCProjectProperties	m_projectProperties	   = null;
		private const string CRLF="\r\n";
		#endregion

		#region Initialization
		public CtrlDevicePropSMCompactProject()
		{
			InitializeComponent();
		}

		#endregion

		#region CtrlDevicePropSMPProject_Load
		private void CtrlDevicePropSMCProject_Load(object sender, EventArgs e)
		{
			StringLoader	slLoader	  = StringLoader.getInstance();

			groupBoxPrj.Text = slLoader.LoadString("KEY_DLG_DEVICE_PROP_PROJECT");
		}
		#endregion
		#region dataToView
		/// <summary>
		/// Row 0 holds headers, rows 1..N hold one description each (analogue or not), and row N+1
		/// is an AutoSize filler. The designer starts with two rows, so a project with no
		/// descriptions reuses them without a rebuild.
		/// </summary>
		public void dataToView(SMCProjectProperties projectProperties)
		{
			Control	ctrl;
			StringLoader	slLoader	  = StringLoader.getInstance();;

			m_projectProperties = null;

			if(tableLayoutPanelProject.RowCount != (projectProperties.InputDescriptions.Count + 2))
			{
				tableLayoutPanelProject.Controls.Clear();
				// Six columns: AutoSize for priority and input, 300 px for the name, 100 px for
				// the range, 100 px for the unit, and a 100 % column for the colour swatch.
				tableLayoutPanelProject.ColumnCount = 6;

				tableLayoutPanelProject.ColumnStyles.Clear();
				tableLayoutPanelProject.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
				tableLayoutPanelProject.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
				tableLayoutPanelProject.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 300F));
				tableLayoutPanelProject.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
				tableLayoutPanelProject.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
				tableLayoutPanelProject.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));

				// RowCount is zeroed and the styles cleared before the new count is set. Only the
				// styles added below remain: one 20 px header, N rows of 27 px and one AutoSize
				// row.
				tableLayoutPanelProject.RowCount = 0;
				tableLayoutPanelProject.RowStyles.Clear();

				tableLayoutPanelProject.RowCount = projectProperties.InputDescriptions.Count + 2;
				tableLayoutPanelProject.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));

				// Header labels are chosen by column; the default branch is never reached because
				// ColumnCount is 6.
				for(int j = 0; j < tableLayoutPanelProject.ColumnCount; j++)
				{
					ctrl = new Label();
					switch(j)
					{
						case 0:
							ctrl.Text = slLoader.LoadString("KEY_DLG_CHANNEL_PRIORITY");
							break;
						case 1:
							ctrl.Text = slLoader.LoadString("KEY_INPUT");
							break;
						case 2:
							ctrl.Text = slLoader.LoadString("KEY_NAME");
							break;
						case 3:
							ctrl.Text = slLoader.LoadString("KEY_END_VAL");
							break;
						case 4:
							ctrl.Text = slLoader.LoadString("KEY_UNIT");
							break;
						case 5:
							ctrl.Text = slLoader.LoadString("KEY_COLOR");
							break;
						default:
							ctrl.Text = "";
							break;
					}
					ctrl.Dock = DockStyle.Left;
					((Label)ctrl).TextAlign = ContentAlignment.MiddleLeft;
					tableLayoutPanelProject.Controls.Add(ctrl, j, 0);
				}
				for(int i = 0; i < projectProperties.InputDescriptions.Count; i++)
				{
					tableLayoutPanelProject.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
					ctrl = new Label();
					((Label)ctrl).AutoSize = true;
					((Label)ctrl).Text = "";
					ctrl.Dock = DockStyle.Left;
					((Label)ctrl).TextAlign = ContentAlignment.MiddleLeft;
					tableLayoutPanelProject.Controls.Add(ctrl, 0, i+1);

					ctrl = new Label();
					((Label)ctrl).AutoSize = true;
					((Label)ctrl).Text = "";
					ctrl.Dock = DockStyle.Left;
					((Label)ctrl).TextAlign = ContentAlignment.MiddleLeft;
					tableLayoutPanelProject.Controls.Add(ctrl, 1, i+1);

					// The name, range and unit boxes are read-only; name and unit lengths are
					// capped by Measurement.maxNameLength and Channel.maxUnitLength.
					ctrl = new TextBox();
					ctrl.Dock = DockStyle.Fill;
					((TextBox)ctrl).MaxLength = Measurement.maxNameLength;
					tableLayoutPanelProject.Controls.Add(ctrl, 2, i+1);
					((TextBox)ctrl).ReadOnly = true;

					ctrl = new TextBox();
					ctrl.Tag = typeof(double);
					ctrl.Dock = DockStyle.Fill;
					tableLayoutPanelProject.Controls.Add(ctrl, 3, i+1);
					((TextBox)ctrl).ReadOnly = true;

					ctrl = new TextBox();
					ctrl.Dock = DockStyle.Fill;
					((TextBox)ctrl).MaxLength = Channel.maxUnitLength;
					tableLayoutPanelProject.Controls.Add(ctrl, 4, i+1);
					((TextBox)ctrl).ReadOnly = true;

					// A 20 x 20 swatch anchored left. Its starting colour alternates (even rows
					// green, odd rows red) and is replaced by the description's color in the fill
					// loop below.
					ctrl = new Panel();
					ctrl.Anchor = AnchorStyles.Left;
					ctrl.Size = new Size(20, 20);
					ctrl.BackColor = ((i % 2) == 0) ? Color.Green : Color.Red;
					tableLayoutPanelProject.Controls.Add(ctrl, 5, i+1);
				}
				tableLayoutPanelProject.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			}
			// Runs on every call, whether or not the grid was rebuilt; row i + 1 shows description
			// i.
			for(int i = 0; i < projectProperties.InputDescriptions.Count; i++)
			{
				tableLayoutPanelProject.GetControlFromPosition(0, i+1).Text = projectProperties.InputDescriptions[i].Priority.ToString();
				tableLayoutPanelProject.GetControlFromPosition(1, i+1).Text = projectProperties.InputDescriptions[i].inputType;
				tableLayoutPanelProject.GetControlFromPosition(2, i+1).Text = projectProperties.InputDescriptions[i].Name;
				// The range cell joins both bounds as StdFormat(LowerRange) + ' - ' +
				// StdFormat(UpperRange) in one box.
				tableLayoutPanelProject.GetControlFromPosition(3, i+1).Text = ValFormat.StdFormat(projectProperties.InputDescriptions[i].LowerRange) + " - " + ValFormat.StdFormat(projectProperties.InputDescriptions[i].UpperRange);
				tableLayoutPanelProject.GetControlFromPosition(4, i+1).Text = projectProperties.InputDescriptions[i].Unit;
				tableLayoutPanelProject.GetControlFromPosition(5, i+1).BackColor = projectProperties.InputDescriptions[i].color;
			}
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

		#region FillProjectView
		/// <summary>
		/// Writes the KEY_SENSORS heading between line breaks. Then, for each description, it
		/// writes a bold 'type / name: ' label and a '[low - high] unit' line in 10-point Arial;
		/// with no stored properties only the heading appears.
		/// </summary>
		public void FillProjectView(ExRichTextBox exRichTextBox)
		{
			Font normalFont = new Font("Arial", 12);
			Font headingFont = new Font("Arial", 14, FontStyle.Bold);
			Font labelFont = new Font("Arial", 10, FontStyle.Bold);
			Font valueFont = new Font("Arial", 10);

			StringLoader	slLoader	  = StringLoader.getInstance();

			exRichTextBox.InsertTextAsRtf(CRLF + slLoader.LoadString("KEY_SENSORS") + CRLF, normalFont);

			if(m_projectProperties != null)
			{
				for(int i = 0; i < m_projectProperties.InputDescriptions.Count; i++)
				{

					exRichTextBox.InsertTextAsRtf(
						m_projectProperties.InputDescriptions[i].inputType +
						" / " +
						m_projectProperties.InputDescriptions[i].Name +
						": ", labelFont);
					exRichTextBox.InsertTextAsRtf(
						"[" +
						ValFormat.StdFormat(m_projectProperties.InputDescriptions[i].LowerRange) +
						" - " +
						ValFormat.StdFormat(m_projectProperties.InputDescriptions[i].UpperRange) +
						"] " +
						m_projectProperties.InputDescriptions[i].Unit  +
						CRLF, valueFont);
				}
			}

		}
		#endregion

	}
}
