/*
 * Shows a yes/no confirmation whose title, message and button texts come from StringLoader keys,
 * and reports the answer through DialogResult.
 */
namespace SensoWin.ViewClasses
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using SensoWin.Utilities;

    public class DlgUserConfirmationDialog : Form
    {
        private IContainer components;
        private Label labelDialogMessage;
        private Button buttonYES;
        private Button buttonNO;

        public DlgUserConfirmationDialog()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DlgUserConfirmationDialog));
            this.buttonYES = new Button();
            this.buttonNO = new Button();
            this.labelDialogMessage = new Label();
            base.SuspendLayout();
            this.buttonYES.Location = new Point(12, 0x44);
            this.buttonYES.Name = "buttonYES";
            this.buttonYES.Size = new Size(0x4b, 0x17);
            this.buttonYES.TabIndex = 0;
            this.buttonYES.Text = StringLoader.getInstance().LoadString("KEY_DLG_USERCONFIRM_YES");
            this.buttonYES.UseVisualStyleBackColor = true;
            this.buttonYES.Click += new EventHandler(this.buttonYES_Click);
            this.buttonNO.DialogResult = DialogResult.Cancel;
            this.buttonNO.Location = new Point(0xde, 0x44);
            this.buttonNO.Name = "buttonNO";
            this.buttonNO.Size = new Size(0x4b, 0x17);
            this.buttonNO.TabIndex = 1;
            this.buttonNO.Text = StringLoader.getInstance().LoadString("KEY_DLG_USERCONFIRM_NO");
            this.buttonNO.UseVisualStyleBackColor = true;
            this.buttonNO.Click += new EventHandler(this.buttonNO_Click);
            this.labelDialogMessage.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.labelDialogMessage.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.labelDialogMessage.Location = new Point(12, 0x13);
            this.labelDialogMessage.Name = "labelDialogMessage";
            this.labelDialogMessage.Size = new Size(0x11d, 0x22);
            this.labelDialogMessage.TabIndex = 2;
            this.labelDialogMessage.Text = StringLoader.getInstance().LoadString("KEY_DLG_USERCONFIRM_MESSAGE");
            this.labelDialogMessage.TextAlign = ContentAlignment.MiddleCenter;
            base.AcceptButton = this.buttonYES;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.CancelButton = this.buttonNO;
            base.ClientSize = new Size(0x135, 0x67);
            base.Controls.Add(this.labelDialogMessage);
            base.Controls.Add(this.buttonNO);
            base.Controls.Add(this.buttonYES);
            base.Icon = (Icon) resources.GetObject("$this.Icon");
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "DlgUserConfirmationDialog";
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = StringLoader.getInstance().LoadString("KEY_DLG_USERCONFIRM_TITLE");
            base.TopMost = true;
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Enter also lands here because the Yes button is the AcceptButton, so the caller gets OK.
        /// </summary>
        private void buttonYES_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.OK;
            base.Close();
        }

        /// <summary>
        /// Escape also lands here because the No button is the CancelButton, so the caller gets
        /// Cancel.
        /// </summary>
        private void buttonNO_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.Cancel;
            base.Close();
        }
    }
}
