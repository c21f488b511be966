/*
 * A modal dialog lets the user step a low-pass cutoff through a fixed frequency ladder and
 * previews the result in a graph. Setting channel keeps the original and a working clone. Each Up
 * or Down press re-clones the original, filters the clone with Filter.filterChannel using eTP, and
 * swaps it into the graph's channel list by short name. Load derives the highest allowed cutoff
 * from the sample interval, hides the calling form and sets MDI containers TopMost; FormClosing
 * undoes both and refreshes the graph's MDI child.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using SensoWin.Utilities;


namespace SensoWin.ViewClasses
{
  public class DlgFilterBasicFunction : Form
  {
    /// <summary>
    /// Cutoff steps in Hz, in descending order, so a smaller index means a higher cutoff.
    /// </summary>
    double[] frq_list = new double[] { 500, 250, 100, 50, 25, 10, 5, 2.5, 1, 0.5, 0.25, 0.1, 0.05, 0.025, 0.01, 0.005, 0.0025, 0.001 };

    private DataClasses.Channel m_channel_org;
    private DataClasses.Channel m_channel_mod;
    private CtrlGraph m_graph;
    /// <summary>
    /// Smallest index the selection may reach; actFrqIndex is the current selection.
    /// </summary>
    private int maxFrqIndex;
    private int actFrqIndex;
    private Form m_callingForm;

    private IContainer components;
    private HelpProvider helpProvider;
    private TableLayoutPanel tableLayoutPanel1;
    private GroupBox groupBox1;
    private TableLayoutPanel tableLayoutPanel3;
    private TableLayoutPanel tableLayoutPanel4;
    private Button buttonUp;
    private Button buttonDn;
    private TableLayoutPanel tableLayoutPanel5;
    private Label labelAKtFilter;
    private TextBox textBoxFrqc;
    private Label labelFrequency;
    private PictureBox pictureBox1;
    private TableLayoutPanel tableLayoutPanel2;
    private Button buttonHelp;
    private Button buttonOK;
    private Button buttonCancel;


    public DlgFilterBasicFunction()
    {
      InitializeComponent();
    }


    /// <summary>
    /// The getter returns the working copy whichever button closed the dialog. The setter must run
    /// before Load, which reads m_channel_org.
    /// </summary>
    public DataClasses.Channel channel
    {
      get { return m_channel_mod; }
      set
      {
        m_channel_org = value;
        m_channel_mod = (DataClasses.Channel)m_channel_org.Clone();
      }
    }


    public CtrlGraph graph
    {
      get { return m_graph; }
      set { m_graph = value; }
    }


    public Form callingForm
    {
      get { return m_callingForm; }
      set { m_callingForm = value; }
    }


    private void UserLoad(object sender, EventArgs e)
    {
      StringLoader loader = StringLoader.getInstance();

      // The designer texts are string keys, translated here; the title also gets details of the
      // original channel.
      Text = loader.LoadString(Text) + ":" + "   "
             + m_channel_org.short_name + "  "
             + m_channel_org.inputTypeName + "  "
             + m_channel_org.Name + "  "
             + m_channel_org.viewingOptions.viwingTypeName + "  "
             + "[" + m_channel_org.Unit + "]";
      buttonOK.Text = loader.LoadString(buttonOK.Text);
      buttonCancel.Text = loader.LoadString(buttonCancel.Text);
      buttonHelp.Text = loader.LoadString(buttonHelp.Text);

      labelAKtFilter.Text = loader.LoadString("KEY_DLG_FILTER_BASIC_FUNC_ACT_FILTER");
      labelFrequency.Text = loader.LoadString(labelFrequency.Text);
      buttonUp.Text = loader.LoadString(buttonUp.Text);
      buttonDn.Text = loader.LoadString(buttonDn.Text);
      groupBox1.Text = loader.LoadString(groupBox1.Text);

      BasicSettings bs = BasicSettings.getInstance();
      helpProvider.HelpNamespace = bs.helpFile;
      helpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
      helpProvider.SetHelpKeyword(this, "FENSTER_FILTERN.htm");

      // calc maximum frequency
      double frq = 1 / (2 * channel.interval / 1000);
      for (int i = 0; i < frq_list.Length; i++)
      {
        if (frq >= frq_list[i])
        {
          maxFrqIndex = i;
          actFrqIndex = maxFrqIndex;
          break;
        }
      }
      // Only shows the starting cutoff; the graph is not filtered until a button is pressed.
      textBoxFrqc.Text = frq_list[actFrqIndex].ToString();

      // hide and prevent calling window from beeing selected
      if (m_callingForm != null)
      {
        m_callingForm.Visible = false;
      }
      foreach (Form tmpForm in System.Windows.Forms.Application.OpenForms)
      {
        if (tmpForm.IsMdiContainer)
        {
          tmpForm.TopMost = true;
        }
      }
    }


    private void buttonOK_Click(object sender, EventArgs e)
    {
      m_channel_org = m_channel_mod;
    }


    private void buttonUp_Click(object sender, EventArgs e)
    {
      // The post-decrement compares the old value. With max 3 and act 5, act becomes 4; with act 3
      // the check holds and act snaps back to 3, so the selection never passes the maximum.
      if (actFrqIndex-- <= maxFrqIndex)
      {
        actFrqIndex = maxFrqIndex;
      }
      textBoxFrqc.Text = frq_list[actFrqIndex].ToString();

      // Cloning the original each time keeps filters from stacking on earlier results.
      m_channel_mod = (DataClasses.Channel)m_channel_org.Clone();
      if (Filter.filterChannel(Filter.Type.eTP, m_channel_mod, frq_list[actFrqIndex], frq_list[actFrqIndex]))
      {
        showFilteredChannel();
      }
    }


    private void buttonDn_Click(object sender, EventArgs e)
    {
      // Clamps at the last entry, 0.001 Hz.
      if (++actFrqIndex >= frq_list.Length)
      {
        actFrqIndex = frq_list.Length - 1;
      }
      textBoxFrqc.Text = frq_list[actFrqIndex].ToString();

      m_channel_mod = (DataClasses.Channel)m_channel_org.Clone();
      if (Filter.filterChannel(Filter.Type.eTP, m_channel_mod, frq_list[actFrqIndex], frq_list[actFrqIndex]))
      {
        showFilteredChannel();
      }
    }


    private void showFilteredChannel()
    {
      // Removing from the list inside foreach is only allowed because break follows at once. If no
      // short name matches, the graph is left unchanged.
      List<DataClasses.Channel> curves = graph.channels;
      foreach (DataClasses.Channel ch in curves)
      {
        if (ch.short_name == m_channel_mod.short_name)
        {
          curves.Remove(ch);
          curves.Add(m_channel_mod);
          graph.updateView();
          break;
        }
      }
    }


    private void DlgFilterBasicFunction_FormClosing(object sender, FormClosingEventArgs e)
    {
      // update the MDI as they prohibit update while modal
      m_graph.mdiChild.updateView();

      // stop repressing calling window...
      if (m_callingForm != null)
      {
        m_callingForm.Visible = true;
      }

      // Reverses the TopMost set in UserLoad.
      foreach (Form tmpForm in System.Windows.Forms.Application.OpenForms)
      {
        if (tmpForm.IsMdiContainer)
        {
          tmpForm.TopMost = false;
        }
      }
    }


    private void buttonHelp_Click(object sender, EventArgs e)
    {
      Help.ShowHelp(this, helpProvider.HelpNamespace, helpProvider.GetHelpNavigator(this), helpProvider.GetHelpKeyword(this));
    }


    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }


    /// <summary>
    /// Builds the nested table layout; the OK and Cancel DialogResult values close the dialog.
    /// </summary>
    private void InitializeComponent()
    {
      ComponentResourceManager resources = new ComponentResourceManager(typeof(DlgFilterBasicFunction));
      helpProvider = new HelpProvider();
      tableLayoutPanel1 = new TableLayoutPanel();
      tableLayoutPanel2 = new TableLayoutPanel();
      buttonHelp = new Button();
      buttonOK = new Button();
      buttonCancel = new Button();
      groupBox1 = new GroupBox();
      tableLayoutPanel3 = new TableLayoutPanel();
      tableLayoutPanel4 = new TableLayoutPanel();
      buttonUp = new Button();
      buttonDn = new Button();
      tableLayoutPanel5 = new TableLayoutPanel();
      textBoxFrqc = new TextBox();
      labelFrequency = new Label();
      labelAKtFilter = new Label();
      pictureBox1 = new PictureBox();
      tableLayoutPanel1.SuspendLayout();
      tableLayoutPanel2.SuspendLayout();
      groupBox1.SuspendLayout();
      tableLayoutPanel3.SuspendLayout();
      tableLayoutPanel4.SuspendLayout();
      tableLayoutPanel5.SuspendLayout();
      ((ISupportInitialize)pictureBox1).BeginInit();
      SuspendLayout();

      // tableLayoutPanel1
      tableLayoutPanel1.AutoSize = true;
      tableLayoutPanel1.ColumnCount = 1;
      tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
      tableLayoutPanel1.Controls.Add(tableLayoutPanel2, 0, 1);
      tableLayoutPanel1.Controls.Add(groupBox1, 0, 0);
      tableLayoutPanel1.Dock = DockStyle.Fill;
      tableLayoutPanel1.Location = new Point(0, 0);
      tableLayoutPanel1.Name = "tableLayoutPanel1";
      tableLayoutPanel1.Padding = new Padding(10, 0, 10, 0);
      tableLayoutPanel1.RowCount = 2;
      tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 81.73913F));
      tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 18.26087F));
      tableLayoutPanel1.Size = new Size(329, 230);
      tableLayoutPanel1.TabIndex = 0;

      // tableLayoutPanel2
      tableLayoutPanel2.AutoSize = true;
      tableLayoutPanel2.ColumnCount = 3;
      tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
      tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
      tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
      tableLayoutPanel2.Controls.Add(buttonHelp, 2, 0);
      tableLayoutPanel2.Controls.Add(buttonOK, 0, 0);
      tableLayoutPanel2.Controls.Add(buttonCancel, 1, 0);
      tableLayoutPanel2.Dock = DockStyle.Fill;
      tableLayoutPanel2.Location = new Point(13, 190);
      tableLayoutPanel2.Name = "tableLayoutPanel2";
      tableLayoutPanel2.Padding = new Padding(10, 0, 10, 0);
      tableLayoutPanel2.RowCount = 1;
      tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
      tableLayoutPanel2.Size = new Size(303, 37);
      tableLayoutPanel2.TabIndex = 8;

      // buttonHelp
      buttonHelp.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      buttonHelp.AutoSize = true;
      buttonHelp.Location = new Point(204, 3);
      buttonHelp.Name = "buttonHelp";
      buttonHelp.Size = new Size(86, 27);
      buttonHelp.TabIndex = 5;
      buttonHelp.Text = "KEY_HELP";
      buttonHelp.UseVisualStyleBackColor = true;
      buttonHelp.Click += new EventHandler(buttonHelp_Click);

      // buttonOK
      buttonOK.AutoSize = true;
      buttonOK.DialogResult = DialogResult.OK;
      buttonOK.Location = new Point(13, 3);
      buttonOK.Name = "buttonOK";
      buttonOK.Size = new Size(86, 27);
      buttonOK.TabIndex = 1;
      buttonOK.Text = "KEY_OK";
      buttonOK.UseVisualStyleBackColor = true;
      buttonOK.Click += new EventHandler(buttonOK_Click);

      // buttonCancel
      buttonCancel.Anchor = AnchorStyles.Top;
      buttonCancel.AutoSize = true;
      buttonCancel.DialogResult = DialogResult.Cancel;
      buttonCancel.Location = new Point(108, 3);
      buttonCancel.Name = "buttonCancel";
      buttonCancel.Size = new Size(86, 27);
      buttonCancel.TabIndex = 4;
      buttonCancel.Text = "KEY_CANCEL";
      buttonCancel.UseVisualStyleBackColor = true;

      // groupBox1
      groupBox1.Controls.Add(tableLayoutPanel3);
      groupBox1.Dock = DockStyle.Fill;
      groupBox1.Location = new Point(13, 3);
      groupBox1.Name = "groupBox1";
      groupBox1.Size = new Size(303, 181);
      groupBox1.TabIndex = 7;
      groupBox1.TabStop = false;
      groupBox1.Text = "KEY_DLG_FILTER_BASIC_FUNC_SMOOTH";

      // tableLayoutPanel3
      tableLayoutPanel3.AutoSize = true;
      tableLayoutPanel3.ColumnCount = 1;
      tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
      tableLayoutPanel3.Controls.Add(tableLayoutPanel4, 0, 1);
      tableLayoutPanel3.Controls.Add(pictureBox1, 0, 0);
      tableLayoutPanel3.Dock = DockStyle.Fill;
      tableLayoutPanel3.Location = new Point(3, 16);
      tableLayoutPanel3.Name = "tableLayoutPanel3";
      tableLayoutPanel3.Padding = new Padding(0, 0, 80, 10);
      tableLayoutPanel3.RowCount = 2;
      tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 29.03226F));
      tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 70.96774F));
      tableLayoutPanel3.Size = new Size(297, 162);
      tableLayoutPanel3.TabIndex = 0;

      // tableLayoutPanel4
      tableLayoutPanel4.AutoSize = true;
      tableLayoutPanel4.ColumnCount = 2;
      tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle());
      tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      tableLayoutPanel4.Controls.Add(buttonUp, 1, 0);
      tableLayoutPanel4.Controls.Add(buttonDn, 1, 2);
      tableLayoutPanel4.Controls.Add(tableLayoutPanel5, 1, 1);
      tableLayoutPanel4.Controls.Add(labelAKtFilter, 0, 1);
      tableLayoutPanel4.Dock = DockStyle.Fill;
      tableLayoutPanel4.Location = new Point(3, 47);
      tableLayoutPanel4.Name = "tableLayoutPanel4";
      tableLayoutPanel4.RowCount = 3;
      tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Percent, 34.31372F));
      tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Percent, 28.43137F));
      tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Percent, 36.27451F));
      tableLayoutPanel4.Size = new Size(211, 102);
      tableLayoutPanel4.TabIndex = 0;

      // buttonUp
      buttonUp.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
      buttonUp.Image = (Image)resources.GetObject("buttonUp.Image");
      buttonUp.ImageAlign = ContentAlignment.MiddleLeft;
      buttonUp.Location = new Point(109, 5);
      buttonUp.Margin = new Padding(0, 3, 3, 3);
      buttonUp.Name = "buttonUp";
      buttonUp.Size = new Size(90, 27);
      buttonUp.TabIndex = 0;
      buttonUp.Text = "KEY_DLG_FILTER_BASIC_FUNC_SMOOTH";
      buttonUp.UseVisualStyleBackColor = true;
      buttonUp.Click += new EventHandler(buttonUp_Click);

      // buttonDn
      buttonDn.Image = (Image)resources.GetObject("buttonDn.Image");
      buttonDn.ImageAlign = ContentAlignment.MiddleLeft;
      buttonDn.Location = new Point(109, 67);
      buttonDn.Margin = new Padding(0, 3, 3, 3);
      buttonDn.Name = "buttonDn";
      buttonDn.Size = new Size(90, 27);
      buttonDn.TabIndex = 1;
      buttonDn.Text = "KEY_DLG_FILTER_BASIC_FUNC_SMOOTH";
      buttonDn.UseVisualStyleBackColor = true;
      buttonDn.Click += new EventHandler(buttonDn_Click);

      // tableLayoutPanel5
      tableLayoutPanel5.Anchor = AnchorStyles.Left | AnchorStyles.Right;
      tableLayoutPanel5.AutoSize = true;
      tableLayoutPanel5.ColumnCount = 2;
      tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle());
      tableLayoutPanel5.Controls.Add(textBoxFrqc, 0, 0);
      tableLayoutPanel5.Controls.Add(labelFrequency, 1, 0);
      tableLayoutPanel5.Location = new Point(109, 39);
      tableLayoutPanel5.Margin = new Padding(0);
      tableLayoutPanel5.Name = "tableLayoutPanel5";
      tableLayoutPanel5.RowCount = 1;
      tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
      tableLayoutPanel5.Size = new Size(102, 20);
      tableLayoutPanel5.TabIndex = 2;

      // textBoxFrqc
      textBoxFrqc.Anchor = AnchorStyles.Left | AnchorStyles.Right;
      textBoxFrqc.Location = new Point(0, 0);
      textBoxFrqc.Margin = new Padding(0);
      textBoxFrqc.Name = "textBoxFrqc";
      textBoxFrqc.ReadOnly = true;
      textBoxFrqc.Size = new Size(76, 20);
      textBoxFrqc.TabIndex = 1;

      // labelFrequency
      labelFrequency.Anchor = AnchorStyles.Left | AnchorStyles.Right;
      labelFrequency.AutoSize = true;
      labelFrequency.Location = new Point(79, 3);
      labelFrequency.Name = "labelFrequency";
      labelFrequency.Size = new Size(20, 13);
      labelFrequency.TabIndex = 2;
      labelFrequency.Text = "Hz";

      // labelAKtFilter
      labelAKtFilter.Anchor = AnchorStyles.Right;
      labelAKtFilter.AutoSize = true;
      labelAKtFilter.Location = new Point(3, 43);
      labelAKtFilter.Margin = new Padding(3, 0, 0, 0);
      labelAKtFilter.Name = "labelAKtFilter";
      labelAKtFilter.Size = new Size(106, 13);
      labelAKtFilter.TabIndex = 0;
      labelAKtFilter.Text = "LABELLABELLABEL";

      // pictureBox1
      pictureBox1.Image = SensoWin.Properties.Resources.Prinzip_Glaetten;
      pictureBox1.Location = new Point(3, 3);
      pictureBox1.Name = "pictureBox1";
      pictureBox1.Size = new Size(100, 36);
      pictureBox1.SizeMode = PictureBoxSizeMode.CenterImage;
      pictureBox1.TabIndex = 1;
      pictureBox1.TabStop = false;

      // DlgFilterBasicFunction
      AutoScaleDimensions = new SizeF(6F, 13F);
      AutoScaleMode = AutoScaleMode.Font;
      AutoSize = true;
      ClientSize = new Size(329, 230);
      Controls.Add(tableLayoutPanel1);
      FormBorderStyle = FormBorderStyle.FixedDialog;
      Icon = (Icon)resources.GetObject("$this.Icon");
      MaximizeBox = false;
      MinimizeBox = false;
      Name = "DlgFilterBasicFunction";
      helpProvider.SetShowHelp(this, true);
      ShowInTaskbar = false;
      StartPosition = FormStartPosition.CenterScreen;
      Text = "KEY_DLG_FILTER_BASIC_FUNC_TITEL";
      FormClosing += new FormClosingEventHandler(DlgFilterBasicFunction_FormClosing);
      Load += new EventHandler(UserLoad);
      tableLayoutPanel1.ResumeLayout(false);
      tableLayoutPanel1.PerformLayout();
      tableLayoutPanel2.ResumeLayout(false);
      tableLayoutPanel2.PerformLayout();
      groupBox1.ResumeLayout(false);
      groupBox1.PerformLayout();
      tableLayoutPanel3.ResumeLayout(false);
      tableLayoutPanel3.PerformLayout();
      tableLayoutPanel4.ResumeLayout(false);
      tableLayoutPanel4.PerformLayout();
      tableLayoutPanel5.ResumeLayout(false);
      tableLayoutPanel5.PerformLayout();
      ((ISupportInitialize)pictureBox1).EndInit();
      ResumeLayout(false);
      PerformLayout();
    }
  }
}
