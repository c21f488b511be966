/*
 * Shows a device's memory settings as a read-only form. The Load handler fills the labels and
 * combo box lists from localized strings and disables every input, and dataToView then selects the
 * entries matching an SMPProjectProperties object. The item order in each list is what maps the
 * data's numbers to entries, so Load must run before dataToView and the lists must keep their
 * order.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Khendys.Controls;
using SensoWin.DataClasses;
using SensoWin.Utilities;

namespace SensoWin.ViewClasses {
	public partial class CtrlDevicePropSMPMemory : UserControl {
		public CtrlDevicePropSMPMemory() {
			InitializeComponent();
		}

		#region Private

		private void CtrlDevicePropSMPMemory_Load( object sender, EventArgs e ) {
            StringLoader stringLoader = StringLoader.getInstance();

            groupBoxMem.Text = stringLoader.LoadString( "KEY_DLG_DEVICE_PROP_MEMORY" );

            labelFormat.Text         = stringLoader.LoadString( "KEY_DATA_FORMAT" );
            labelRecProp.Text        = stringLoader.LoadString( "KEY_RECORD_PROP" );
            labelSaveRate.Text       = stringLoader.LoadString( "KEY_SAVE_RATE" );
            labelPoints.Text         = stringLoader.LoadString( "KEY_POINTS" );

            comboBoxFormat.Items.Clear();
            comboBoxFormat.Items.Add( stringLoader.LoadString( "KEY_ACT" ) );
              comboBoxFormat.Items.Add( stringLoader.LoadString( "KEY_ACT_MIN_MAX" ) );
              comboBoxFormat.Items.Add( stringLoader.LoadString( "KEY_DATA_VIEW_TYPE_FAST" ) );
            comboBoxFormat.Enabled = false;

            comboBoxRecProp.Items.Clear();
            comboBoxRecProp.Items.Add( stringLoader.LoadString( "KEY_POINTS" ) );
              comboBoxRecProp.Items.Add( stringLoader.LoadString( "KEY_REC_PROP_SAVE_RATE" ) );
            comboBoxRecProp.Enabled = false;

            comboBoxMemPoints.Items.Clear();
            comboBoxMemPoints.Items.Add( stringLoader.LoadString( "KEY_REC_PROP_2000PTS" ) );
              comboBoxMemPoints.Items.Add( stringLoader.LoadString( "KEY_REC_PROP_4000PTS" ) );
              comboBoxMemPoints.Items.Add( stringLoader.LoadString( "KEY_REC_PROP_8000PTS" ) );
              comboBoxMemPoints.Items.Add( stringLoader.LoadString( "KEY_REC_PROP_16000PTS" ) );
            comboBoxMemPoints.Enabled = false;

            textBoxSaveRate.ReadOnly = true;
            comboBoxSaveRateUnit.Items.Clear();
            comboBoxSaveRateUnit.Items.Add( stringLoader.LoadString( "KEY_UNIT_TIME_MS" ) );
            comboBoxSaveRateUnit.Enabled = false;
        }

		#endregion Private

		#region Public

		public void dataToView( SMPProjectProperties projectProperties ) {
            m_projectProperties = null;

            // The DataFormat value is used directly as an index into the three format entries, so
            // their order has to follow its numbering.
            comboBoxFormat.SelectedIndex = (int) projectProperties.DataFormat;

            // A positive Record selects recording by points, with the value used as a 1-based
            // index into the four point-count entries: Record = 3 selects index 2, the third
            // entry. Zero or less switches to save-rate mode, which clears the points selection
            // and shows RecordRate with the single time-unit entry.
            if ( projectProperties.Record > 0 ) {
		        // Data is recorded internally
                comboBoxRecProp.SelectedIndex = 0;
                comboBoxMemPoints.SelectedIndex = (int) projectProperties.Record - 1;
                textBoxSaveRate.Text = "";
                comboBoxSaveRateUnit.Text = "";
            } else {
                comboBoxRecProp.SelectedIndex = 1;
                comboBoxMemPoints.SelectedIndex = -1;
                textBoxSaveRate.Text = ValFormat.StdFormat( projectProperties.RecordRate );
                comboBoxSaveRateUnit.SelectedIndex = 0;
            }

            m_projectProperties = projectProperties;
		}

		/// <summary>
		/// Every control is disabled or read-only after Load, so nothing is read back and the
		/// result is always true.
		/// </summary>
		public bool viewToData( SMPProjectProperties projectProperties ) { return true; }

		public void FillProjectView( ExRichTextBox exRichTextBox ) {
			StringLoader stringLoader = StringLoader.getInstance();

			Font fontH1     = new Font( "Arial", 14, FontStyle.Bold );
			Font fontH2     = new Font( "Arial", 12, FontStyle.Regular );
			Font fontAttrib = new Font( "Arial", 10, FontStyle.Bold );
			Font fontVal    = new Font( "Arial", 10, FontStyle.Regular );
		}


		#endregion Public
	}
}
