using System;
using System.Drawing;
using System.Windows.Forms;
using SensoWin.Utilities;

namespace SensoWin.ViewClasses
{
    /// <summary>
    /// Modeless progress window of the file manager, centred on its owner. Workers set Progress
    /// and Status through Invoke, since the window lives on the UI thread.
    /// </summary>
    public class DlgProgressBar : Form
    {
        private ProgressBar progressBar = new ProgressBar();
        private Label labelStatus = new Label();

        public DlgProgressBar(Form owner)
        {
            Owner = owner;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ShowInTaskbar = false;
            ControlBox = false;
            Text = StringLoader.getInstance().LoadString("KEY_APPLICATION_TITLE");
            ClientSize = new Size(360, 60);
            StartPosition = FormStartPosition.Manual;
            if (owner != null)
                Location = new Point(owner.Left + (owner.Width - Width) / 2, owner.Top + (owner.Height - Height) / 2);

            labelStatus.Dock = DockStyle.Top;
            progressBar.Dock = DockStyle.Bottom;
            Controls.Add(labelStatus);
            Controls.Add(progressBar);
        }

        /// <summary>
        /// Percent done, 0 to 100.
        /// </summary>
        public int Progress
        {
            set { progressBar.Value = Math.Max(0, Math.Min(100, value)); }
        }

        public string Status
        {
            set { labelStatus.Text = value; }
        }

        /// <summary>
        /// Takes the window away once the last transfer is done; callers drop it afterwards.
        /// </summary>
        public void ProgressBarHide()
        {
            Close();
        }
    }
}
