/*
 * Shows a record panel (a REC label, a record button and an Enter-key hint) for one Measurement
 * and triggers its online point save. Assigning the measurement property decides whether the
 * button and hint are visible. updateViewData then enables the button, prints the current point
 * count and colours the REC label. A button click or the Return key calls SaveOnlinePointMeasure.
 */
using System;

using System.Windows.Forms;
using SensoWin.DataClasses;
using SensoWin.Utilities;
using System.Drawing;

namespace SensoWin.ViewClasses
{
    public partial class CtrlRec : UserControl
    {
        /// <summary>
        /// Stays null until the measurement property is set; every handler checks for null before
        /// using it.
        /// </summary>
        private Measurement m_measurement = null;

        public CtrlRec()
        {
            InitializeComponent();
        }

        public void updateView()
        {

        }

        /// <summary>
        /// The button is enabled only when a measurement is set and at least one of its channels
        /// holds act values; otherwise its text is cleared and it is disabled.
        /// </summary>
        public void updateViewData()
        {
            bool actMeasured = false;
            if (m_measurement != null)
            {
                foreach (Channel ch in m_measurement.channels)
                {
                    if (ch.actValues.Count > 0)
                        actMeasured = true;
                }
            }
            if (m_measurement != null && m_measurement.channels.Count > 0 && actMeasured)
            {
                if (!this.buttonRec.Enabled)
                    this.buttonRec.Enabled = true;
                // Stays 0 without point channels; if the first point channel holds 5 act values, 5
                // is formatted into the KEY_BUTTON_REC string.
                int count = 0;
                if(m_measurement.point_channels.Count > 0)
                {
                    count = m_measurement.point_channels[0].actValues.Count;
                }
                buttonRec.Text = string.Format(StringLoader.getInstance().LoadString("KEY_BUTTON_REC"), count);
                // Green when an online point measure is active or an SMP or SMC project reports
                // Triggered; yellow otherwise.
                if (m_measurement.OnlineProjectPointMeasureActive ||
                     (m_measurement.SMPProjectProperties != null && m_measurement.SMPProjectProperties.Triggered) ||
                     (m_measurement.SMCProjectProperties != null && m_measurement.SMCProjectProperties.Triggered))
                {
                    this.labelRec.BackColor = Color.Green;
                }
                else
                {
                    this.labelRec.BackColor = Color.Yellow;
                }
            }
            else
            {
                // The label colour is left unchanged here, so it keeps whatever colour the last
                // call set.
                buttonRec.Text = "";
                buttonRec.Enabled = false;
            }
        }

        private void CtrlRec_Load(object sender, EventArgs e)
        {
            this.labelRecEnter.Text = StringLoader.getInstance().LoadString("KEY_ENTER_KEY_FOR_REC");
            this.labelRec.Text = "REC";
        }

        #region Properties

        public Measurement measurement { 
            get
            {
                return m_measurement;
            }
            set
            {
                m_measurement = value;

                // Visibility is set only here, not in updateViewData, so a later change of
                // OnlineProjectPointMeasureActive shows up only when the property is assigned
                // again.
                bool visible = m_measurement != null && m_measurement.OnlineProjectPointMeasureActive;
                this.buttonRec.Visible = visible;
                this.labelRecEnter.Visible = visible;
            }
        }

        #endregion
        public void buttonRec_Click(object sender, EventArgs e)
        {
            if(m_measurement != null)
            {
                m_measurement.SaveOnlinePointMeasure();
            }
        }

        private void CtrlRec_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Return triggers a save, and only while this control has keyboard focus.
            if (e.KeyCode == Keys.Return && m_measurement != null)
            {
                m_measurement.SaveOnlinePointMeasure();
            }
        }
    }
}
