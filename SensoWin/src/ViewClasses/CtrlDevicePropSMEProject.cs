/*
 * Builds and drives a grid editor for four sensor inputs, each with a name, an end value and a
 * unit. The Load handler replaces the designer's one-column layout with a header row, four input
 * rows and a trailing auto-sized row. dataToView fills those cells from a ProjectProperties object
 * and remembers it, viewToData parses them back and checks them, and FillProjectView writes the
 * remembered values as rich text. Each edit in an end-value or unit box reruns viewToData on the
 * remembered object, so it is updated and re-validated as the user types. Cells are always found
 * by column and row position, so dataToView, viewToData and CheckRelations all depend on the grid
 * layout built at load time.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Khendys.Controls;
using SensoWin.DataClasses;
using SensoWin.Utilities;

namespace SensoWin.ViewClasses {
	public partial class CtrlDevicePropSMEProject : UserControl {
		public CtrlDevicePropSMEProject() {
			InitializeComponent();
		}

		#region Private
		/// <summary>
		/// Column 0 holds labels, 1 the name, 2 the end value and 3 the unit, and rows 1 to 4 hold
		/// inputs 1 to 4. The position lookups elsewhere in this class rely on exactly this
		/// arrangement.
		/// </summary>
		private void CtrlDevicePropSMEProject_Load( object sender, EventArgs e ) {
			StringLoader stringLoader = StringLoader.getInstance();

			groupBoxPrj.Text = stringLoader.LoadString( "KEY_DLG_DEVICE_PROP_PROJECT" );

			tableLayoutPanelProject.Controls.Clear();

			tableLayoutPanelProject.ColumnCount = 4;
			tableLayoutPanelProject.ColumnStyles.Clear();
			tableLayoutPanelProject.ColumnStyles.Add( new ColumnStyle( SizeType.AutoSize ) );
			tableLayoutPanelProject.ColumnStyles.Add( new ColumnStyle( SizeType.Absolute, 300F ) );
			tableLayoutPanelProject.ColumnStyles.Add( new ColumnStyle( SizeType.Absolute, 100F ) );
			tableLayoutPanelProject.ColumnStyles.Add( new ColumnStyle( SizeType.Percent, 100F ) );
			tableLayoutPanelProject.RowStyles.Clear();

			// Row 0 holds the headers, rows 1 to 4 the inputs, and row 5 is an auto-sized filler
			// added after the loop. The header row style is added here and the input row styles
			// are added inside the loop.
			tableLayoutPanelProject.RowCount = 6;
			tableLayoutPanelProject.RowStyles.Add( new RowStyle( SizeType.Absolute, 20F ) );
			Control label;
			for ( int j = 0; j < tableLayoutPanelProject.ColumnCount; j++ ) {
				label = new Label();
				( (Label) label ).AutoSize = true;
				switch ( j ) {
					case 0: label.Text = stringLoader.LoadString( "KEY_INPUT" ); break;
					case 1: label.Text = stringLoader.LoadString( "KEY_NAME" ); break;
					case 2: label.Text = stringLoader.LoadString( "KEY_END_VAL" ); break;
					case 3: label.Text = stringLoader.LoadString( "KEY_UNIT" ); break;
					default: label.Text = ""; break;
				}
				label.Dock = DockStyle.Left;
				( (Label) label ).TextAlign = ContentAlignment.MiddleLeft;
				tableLayoutPanelProject.Controls.Add( label, j, 0 );
			}
			for ( int i = 0; i < 4; i++ ) {
				tableLayoutPanelProject.RowStyles.Add( new RowStyle( SizeType.Absolute, 27F ) );


				label = new Label();
				( (Label) label ).AutoSize = true;
				// The localized pattern receives the 1-based input number, so i = 0 labels input
				// 1.
				label.Text = string.Format( stringLoader.LoadString( "KEY_IN_X" ), i + 1 );
				label.Dock = DockStyle.Left;
				( (Label) label ).TextAlign = ContentAlignment.MiddleLeft;
				tableLayoutPanelProject.Controls.Add( label, 0, i + 1 );

				// The name box has no TextChanged handler, so a typed name reaches the data only
				// on the next end-value or unit edit or an explicit viewToData call.
				var textBox = new TextBox();
				textBox.Dock = DockStyle.Fill;
				( (TextBox) textBox ).MaxLength = Measurement.maxNameLength;
				tableLayoutPanelProject.Controls.Add( textBox, 1, i + 1 );

				textBox = new TextBox();
				textBox.Tag = typeof( double );
				textBox.Dock = DockStyle.Fill;
				textBox.TextChanged += textBox_TextChanged;
				tableLayoutPanelProject.Controls.Add( textBox, 2, i + 1 );

				textBox = new TextBox();
				textBox.Dock = DockStyle.Left;
				textBox.TextChanged += textBox_TextChanged;
				( (TextBox) textBox ).MaxLength = Channel.maxUnitLength;
				tableLayoutPanelProject.Controls.Add( textBox, 3, i + 1 );
			}
			tableLayoutPanelProject.RowStyles.Add( new RowStyle( SizeType.AutoSize ) );
		}

		#endregion Private

		#region Public
		/// <summary>
		/// Clears the remembered object first because setting each box's Text raises TextChanged,
		/// which calls viewToData. With a null object that call returns false at once instead of
		/// writing half-loaded values back. Needs the grid built by Load and at least four input
		/// descriptions.
		/// </summary>
		public void dataToView( ProjectProperties projectProperties ) {
			StringLoader stringLoader = StringLoader.getInstance();

			m_projectProperties = null;

			for ( int i = 0; i < 4; ++i ) {
				tableLayoutPanelProject.GetControlFromPosition( 1, i + 1 ).Text = projectProperties.inputDescriptions[i].name;
				tableLayoutPanelProject.GetControlFromPosition( 2, i + 1 ).Text = ValFormat.StdFormat( projectProperties.inputDescriptions[i].pFS );
				tableLayoutPanelProject.GetControlFromPosition( 3, i + 1 ).Text = projectProperties.inputDescriptions[i].pUnit;
			}

			m_projectProperties = projectProperties;
		}

		public bool viewToData( ProjectProperties projectProperties ) {
			bool allOk = true;

			// Rejects a missing object and calls made before Load, when the designer layout still
			// has one column and two rows. Five rows is the minimum: the header row plus four
			// inputs.
			if ( projectProperties == null || tableLayoutPanelProject.ColumnCount < 4 || tableLayoutPanelProject.RowCount < 5 ) {
				return false;
			}

			for ( int i = 0; i < 4; ++i ) {
				projectProperties.inputDescriptions[i].name = tableLayoutPanelProject.GetControlFromPosition( 1, i + 1 ).Text;
				projectProperties.inputDescriptions[i].pUnit = tableLayoutPanelProject.GetControlFromPosition( 3, i + 1 ).Text;

				// The end value is parsed only when a unit is given; with an empty unit the stored
				// end value stays as it was. Under a German culture "1,5" parses as 1.5, while
				// "abc" throws, turns the box red and makes the result false.
				if ( projectProperties.inputDescriptions[i].pUnit.Length > 0 ) {
					var pFSControl = tableLayoutPanelProject.GetControlFromPosition( 2, i + 1 );
					try {
						projectProperties.inputDescriptions[i].pFS = Double.Parse( pFSControl.Text, System.Globalization.NumberStyles.Float, System.Globalization.NumberFormatInfo.CurrentInfo );
						pFSControl.BackColor = System.Drawing.SystemColors.Window;
					} catch ( Exception ) {
						allOk = false;
						pFSControl.BackColor = System.Drawing.Color.Red;
					}
				}
			}

			// Relations are checked only after every end value has parsed, so a red parse error is
			// not reset to the window colour by CheckRelations.
			if ( allOk ) {
				allOk = CheckRelations( projectProperties );
			}

			return allOk;
		}

		/// <summary>
		/// For each input, resets both boxes to the window colour and marks them red when the
		/// description's own check fails. The end-value box is enabled only while a unit is
		/// present, so clearing a unit disables it.
		/// </summary>
		private bool CheckRelations( ProjectProperties projectProperties ) {
			bool allOk = true;
			for ( int i = 0; i < 4; ++i ) {
				tableLayoutPanelProject.GetControlFromPosition( 2, i + 1 ).BackColor = System.Drawing.SystemColors.Window;
				tableLayoutPanelProject.GetControlFromPosition( 3, i + 1 ).BackColor = System.Drawing.SystemColors.Window;

				if ( !projectProperties.inputDescriptions[i].CheckP_FSAndP_Unit() ) {
					tableLayoutPanelProject.GetControlFromPosition( 2, i + 1 ).BackColor = System.Drawing.Color.Red;
					tableLayoutPanelProject.GetControlFromPosition( 3, i + 1 ).BackColor = System.Drawing.Color.Red;

					allOk = false;
				}
				tableLayoutPanelProject.GetControlFromPosition( 2, i + 1 ).Enabled = ( projectProperties.inputDescriptions[i].pUnit.Length > 0 );
			}

			return allOk;
		}

		/// <summary>
		/// Reads the object stored by the last dataToView, so that call must have run first. For
		/// each input it writes the label and name, then the end value with its unit only when a
		/// unit exists, then the auxiliary range and unit.
		/// </summary>
		public void FillProjectView( ExRichTextBox exRichTextBox ) {
			StringLoader stringLoader = StringLoader.getInstance();

			Font fontH1 = new Font( "Arial", 14, FontStyle.Bold );
			Font fontH2 = new Font( "Arial", 12, FontStyle.Regular );
			Font fontAttrib = new Font( "Arial", 10, FontStyle.Bold );
			Font fontVal = new Font( "Arial", 10, FontStyle.Regular );

			exRichTextBox.InsertTextAsRtf( CRLF + stringLoader.LoadString( "KEY_SENSORS" ) + CRLF, fontH2 );
			for ( int i = 0; i < 4; ++i ) {
				exRichTextBox.InsertTextAsRtf( string.Format( stringLoader.LoadString( "KEY_IN_X" ), i + 1 ) + ": ", fontAttrib );
				exRichTextBox.InsertTextAsRtf( m_projectProperties.inputDescriptions[i].name + CRLF, fontVal );
				if ( m_projectProperties.inputDescriptions[i].pUnit.Length > 0 ) {
					exRichTextBox.InsertTextAsRtf( ValFormat.StdFormat( m_projectProperties.inputDescriptions[i].pFS ) + " " + m_projectProperties.inputDescriptions[i].pUnit + CRLF, fontVal );
				}
				exRichTextBox.InsertTextAsRtf( stringLoader.LoadString( "KEY_DLG_DEVICE_PROP_AUX_SEN" )
					+ ": [" + ValFormat.StdFormat( m_projectProperties.inputDescriptions[i].auxValFrom ) + " - " + ValFormat.StdFormat( m_projectProperties.inputDescriptions[i].auxValTo ) + "] " + m_projectProperties.inputDescriptions[i].auxValUnit + CRLF, fontVal );
			}
		}

		#region GUI-Ereignisse
		private void textBox_TextChanged( object sender, EventArgs e ) { viewToData( m_projectProperties ); }
		#endregion GUI-Ereignisse
		#endregion Public
	}
}
