/*
 * Lets the user tick which analysis functions are visible. The caller sets viewingOptions before
 * showing the dialog, and the Load handler builds one checkbox per function from
 * analyseFncVisible. OK copies the ticks back into that same array, while Cancel leaves it
 * unchanged.
 */
using System;
using System.Windows.Forms;
using SensoWin.DataClasses;
using SensoWin.Utilities;

namespace SensoWin.ViewClasses
{
    /// <summary>
    /// Chooses which of the 15 analysis functions the analysis panel shows. OK writes the checks
    /// to viewingOptions.analyseFncVisible (index = Analyse.Type).
    /// </summary>
    public class DlgAnalyseFunctions : Form
    {
        private Analyse m_analyseObj;
        private MeasurementViewingOptions m_viewingOptions;
        private MDIChild m_mdiChild;
        private CheckedListBox checkedListBoxFnc = new CheckedListBox();
        private Button buttonOK = new Button();
        private Button buttonCancel = new Button();

        public DlgAnalyseFunctions()
        {
            StringLoader sl = StringLoader.getInstance();
            Text = sl.LoadString("KEY_DLG_ANALYSE_FUNC_TITEL");
            checkedListBoxFnc.Dock = DockStyle.Top;
            checkedListBoxFnc.Height = 260;
            checkedListBoxFnc.CheckOnClick = true;
            buttonOK.Text = sl.LoadString("KEY_OK");
            buttonOK.DialogResult = DialogResult.OK;
            buttonOK.SetBounds(60, 270, 80, 25);
            buttonOK.Click += buttonOK_Click;
            buttonCancel.Text = sl.LoadString("KEY_CANCEL");
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.SetBounds(150, 270, 80, 25);
            Controls.AddRange(new Control[] { checkedListBoxFnc, buttonOK, buttonCancel });
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
            ClientSize = new System.Drawing.Size(290, 305);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            // The list is filled on Load rather than here because viewingOptions is only assigned
            // after construction, through the property setter.
            Load += UserLoad;
        }

        public Analyse analyseObj
        {
            set { m_analyseObj = value; }
        }

        /// <summary>
        /// Must be set before ShowDialog, because UserLoad reads analyseFncVisible from it and a
        /// null value would throw there.
        /// </summary>
        public MeasurementViewingOptions viewingOptions
        {
            set { m_viewingOptions = value; }
        }

        public MDIChild mdiChild
        {
            set { m_mdiChild = value; }
        }

        private void UserLoad(object sender, EventArgs e)
        {
            // Clearing first keeps a second showing of the same instance from doubling the items.
            checkedListBoxFnc.Items.Clear();
            for (int i = 0; i < (int)Analyse.Type.eMaxFuncCount; i++)
            {
                // Item i stands for Analyse.Type value i, so list positions and array indexes stay
                // aligned, and analyseFncVisible needs at least eMaxFuncCount entries.
                checkedListBoxFnc.Items.Add(Analyse.getFncName((Analyse.Type)i), m_viewingOptions.analyseFncVisible[i]);
            }
        }

        /// <summary>
        /// Writes into the array held by the viewing options, so the caller sees the new visibility
        /// without copying it back; the button's DialogResult closes the form after this runs.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < checkedListBoxFnc.Items.Count; i++)
            {
                m_viewingOptions.analyseFncVisible[i] = checkedListBoxFnc.GetItemChecked(i);
            }
        }
    }
}
