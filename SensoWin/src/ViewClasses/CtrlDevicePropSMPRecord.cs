/*
 * Shows the recording settings of an SMP project as read-only fields. dataToView disposes whatever
 * the table held, clears its styles, and rebuilds the group box for the project's RecProject
 * value. Point and start/stop recordings get a caption and one explanatory label. Trigger
 * recordings get a grid of labelled values plus a picture of start trigger A's type. Trigger-logic
 * recordings get a two-sided grid of operations, trigger types and conditions. Every caption and
 * label is fetched from the StringLoader singleton by key, and enum values are shown through their
 * localized names.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

using Khendys.Controls;

using SensoWin.DataClasses;
using SensoWin.Utilities;
using SensoWin.Properties;



namespace SensoWin.ViewClasses
{
  public partial class CtrlDevicePropSMPRecord : UserControl
  {
    const String CRLF = "\r\n";

    /// <summary>
    /// Cleared at the start of dataToView and set again only at its end, so it stays null if a
    /// rebuild throws part way.
    /// </summary>
    private SMPProjectProperties m_projectProperties = null;



    public CtrlDevicePropSMPRecord()
    {
      InitializeComponent();
    }



    private void CtrlDevicePropSMPRecord_Load(object sender, EventArgs e)
    {

    }



    /// <summary>
    /// projectProperties must not be null, because RecProject is read without a check. If
    /// RecProject matches none of the four handled types, the table is left empty and the group box
    /// keeps its previous caption.
    /// </summary>
    public void dataToView(SMPProjectProperties projectProperties)
    {

      m_projectProperties = null;


      StringLoader stlo = StringLoader.getInstance();


      // Disposing the old controls and clearing both style lists ensures nothing from the last
      // view's type is left in the layout before new cells are added.
      ControlHelper.DisposeControls(tableLayoutPanelSMPRec.Controls);
      tableLayoutPanelSMPRec.ColumnStyles.Clear();
      tableLayoutPanelSMPRec.RowStyles.Clear();


      // Only the caption and the text differ between this branch and the start/stop branch.
      // ColumnCount and RowCount keep the values from the previous call.
      if (projectProperties.RecProject == SMPProjectProperties.RecProjectType.ePoint)
      {
        groupBoxSMPRec.Text = stlo.LoadString("KEY_REC_PROP_POINTS");
        Control c;
        c = new Label();
        c.AutoSize = true;
        c.Text = stlo.LoadString("KEY_REC_PROP_POINTS_INFO");
        c.Dock = DockStyle.Left;
        tableLayoutPanelSMPRec.Controls.Add(c);

      }
      else if (projectProperties.RecProject == SMPProjectProperties.RecProjectType.eStartStop)
      {
        groupBoxSMPRec.Text = stlo.LoadString("KEY_REC_PROP_START_STOP");
        Control c;
        c = new Label();
        c.AutoSize = true;
        c.Text = stlo.LoadString("KEY_REC_PROP_START_STOP_INFO");
        c.Dock = DockStyle.Left;
        tableLayoutPanelSMPRec.Controls.Add(c);


      }
      else if (projectProperties.RecProject == SMPProjectProperties.RecProjectType.eTrigger)
      {
        // LoadEnumString receives the enum member name as text. For example, a TriggerTypeA of
        // eLevel is looked up with the string "eLevel".
        groupBoxSMPRec.Text = stlo.LoadString("KEY_REC_PROP_TRIGGER") + " " + stlo.LoadEnumString(projectProperties.TriggerTypeA.ToString());
        tableLayoutPanelSMPRec.Controls.Clear();
        // The four columns are: an auto-sized label column, a value column at 50 %, a fixed
        // 50-pixel gap, and a picture column at 50 %.
        tableLayoutPanelSMPRec.ColumnCount = 4;
        tableLayoutPanelSMPRec.ColumnStyles.Clear();
        tableLayoutPanelSMPRec.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
        tableLayoutPanelSMPRec.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
        tableLayoutPanelSMPRec.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 50));
        tableLayoutPanelSMPRec.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));

        // Seven rows are declared, but the loop gives explicit 27-pixel styles only to the six
        // data rows. The seventh row has no style of its own.
        tableLayoutPanelSMPRec.RowCount = 7;
        tableLayoutPanelSMPRec.RowStyles.Clear();
        // Each pass adds a left-docked label in column 0 and a filling, read-only text box in
        // column 1 of row i. The switch then picks both texts by the value of i.
        for (int i = 0; i < 6; i++)
        {
          tableLayoutPanelSMPRec.RowStyles.Add(new RowStyle(SizeType.Absolute, 27));
          Control c;
          c = new Label();
          c.AutoSize = true;
          ((Label)c).TextAlign = ContentAlignment.MiddleLeft;
          c.Dock = DockStyle.Left;
          tableLayoutPanelSMPRec.Controls.Add(c, 0, i);
          Control c1;
          c1 = new TextBox();
          c1.Dock = DockStyle.Fill;
          ((TextBox)c1).ReadOnly = true;
          tableLayoutPanelSMPRec.Controls.Add(c1, 1, i);
          switch (i)
          {
            // Duration and PreTrigger both go through ValFormat.StdTimeFormat, so the two rows
            // show time in the same format.
            case 0:
              ((Label)c).Text = stlo.LoadString("KEY_REC_PROP_TRIGGER_DURATION");
              ((TextBox)c1).Text = ValFormat.StdTimeFormat(projectProperties.Duration);
              break;

            case 1:
              ((Label)c).Text = stlo.LoadString("KEY_REC_PROP_TRIGGER_PRETRIGGER");
              ((TextBox)c1).Text = ValFormat.StdTimeFormat(projectProperties.PreTrigger);
              break;

            // AutoRepeat is shown as the localized yes or no string, under the label loaded with
            // the AUTOSTART key.
            case 2:
              ((Label)c).Text = stlo.LoadString("KEY_REC_PROP_TRIGGER_AUTOSTART");
              ((TextBox)c1).Text = projectProperties.AutoRepeat ? stlo.LoadString("KEY_YES") : stlo.LoadString("KEY_NO");
              break;

            case 3:
              ((Label)c).Text = stlo.LoadString("KEY_REC_PROP_TRIGGER_NAME");
              ((TextBox)c1).Text = projectProperties.ProjectName;
              break;

            // In this mode only ConditionA is shown. It uses the same label key as the logic start
            // condition in the trigger-logic view.
            case 4:
              ((Label)c).Text = stlo.LoadString("KEY_REC_PROP_TRIGGER_LOGIC_START_COND");
              ((TextBox)c1).Text = projectProperties.ConditionA;
              break;

            case 5:
              ((Label)c).Text = stlo.LoadString("KEY_REC_PROP_TRIGGER_COMMENT");
              ((TextBox)c1).Text = projectProperties.Comment;
              break;
          }
        }

        Control pb;
        pb = new PictureBox();
        pb.Dock = DockStyle.Fill;
        ((PictureBox)pb).SizeMode = PictureBoxSizeMode.Normal;
        // The picture sits in column 3, row 0. With a row span of 6 it runs beside the whole field
        // grid.
        tableLayoutPanelSMPRec.Controls.Add((Control)pb, 3, 0);

        tableLayoutPanelSMPRec.SetRowSpan((Control)pb, 6);

        // Any start trigger type other than these four leaves the picture box without an image.
        switch (projectProperties.TriggerTypeA)
        {
          case SMPProjectProperties.StartTriggerType.eLevel:
            ((PictureBox)pb).Image = Resources.TriggerLevel;
            break;
          case SMPProjectProperties.StartTriggerType.eClock:
            ((PictureBox)pb).Image = Resources.TriggerClock;
            break;
          case SMPProjectProperties.StartTriggerType.eWindow:
            ((PictureBox)pb).Image = Resources.TriggerWindow;
            break;
          case SMPProjectProperties.StartTriggerType.eExtern:
            ((PictureBox)pb).Image = Resources.TriggerExtern;
            break;

        }

        tableLayoutPanelSMPRec.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
      }
      else if (projectProperties.RecProject == SMPProjectProperties.RecProjectType.eTriggerLogic)
      {
        groupBoxSMPRec.Text = stlo.LoadString("KEY_REC_PROP_TRIGGER_LOGIC");
        tableLayoutPanelSMPRec.Controls.Clear();
        // The six columns form two label/value pairs, and each pair is followed by a 50-pixel gap.
        // Columns 0–1 hold the start side with triggers A and B; columns 3–4 hold the stop side
        // with triggers C and D.
        tableLayoutPanelSMPRec.ColumnCount = 6;
        tableLayoutPanelSMPRec.ColumnStyles.Clear();
        tableLayoutPanelSMPRec.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
        tableLayoutPanelSMPRec.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
        tableLayoutPanelSMPRec.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 50));
        tableLayoutPanelSMPRec.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
        tableLayoutPanelSMPRec.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
        tableLayoutPanelSMPRec.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 50));

        // Six rows are declared, and the loop styles five of them at 27 pixels each.
        tableLayoutPanelSMPRec.RowCount = 6;
        tableLayoutPanelSMPRec.RowStyles.Clear();
        // Row 0 pairs the logical start and stop operations. Rows 1 and 3 pair trigger types A/C
        // and B/D. Rows 2 and 4 pair their conditions. Operations and trigger types are localized
        // enum names; conditions are shown as stored strings.
        for (int i = 0; i < 5; i++)
        {
          tableLayoutPanelSMPRec.RowStyles.Add(new RowStyle(SizeType.Absolute, 27));
          Control c;
          c = new Label();
          c.AutoSize = true;
          ((Label)c).TextAlign = ContentAlignment.MiddleLeft;
          c.Dock = DockStyle.Left;
          tableLayoutPanelSMPRec.Controls.Add(c, 0, i);
          Control c1;
          c1 = new TextBox();
          c1.Dock = DockStyle.Fill;
          ((TextBox)c1).ReadOnly = true;
          tableLayoutPanelSMPRec.Controls.Add(c1, 1, i);
          // The second label and text box go into columns 3 and 4, which skips the gap column 2.
          Control c2;
          c2 = new Label();
          c2.AutoSize = true;
          ((Label)c2).TextAlign = ContentAlignment.MiddleLeft;
          c2.Dock = DockStyle.Left;
          tableLayoutPanelSMPRec.Controls.Add(c2, 3, i);
          Control c3;
          c3 = new TextBox();
          c3.Dock = DockStyle.Fill;
          ((TextBox)c3).ReadOnly = true;
          tableLayoutPanelSMPRec.Controls.Add(c3, 4, i);
          switch (i)
          {
            case 0:
              ((Label)c).Text = stlo.LoadString("KEY_REC_PROP_TRIGGER_LOGIC_START_COND");
              ((TextBox)c1).Text = stlo.LoadEnumString(projectProperties.LogicalStartOperation.ToString());
              ((Label)c2).Text = stlo.LoadString("KEY_REC_PROP_TRIGGER_LOGIC_STOP_COND");
              ((TextBox)c3).Text = stlo.LoadEnumString(projectProperties.LogicalStopOperation.ToString());
              break;

            case 1:
              ((Label)c).Text = stlo.LoadString("KEY_REC_PROP_TRIGGER_LOGIC_TRIGGERTYP_A");
              ((TextBox)c1).Text = stlo.LoadEnumString(projectProperties.TriggerTypeA.ToString());
              ((Label)c2).Text = stlo.LoadString("KEY_REC_PROP_TRIGGER_LOGIC_TRIGGERTYP_C");
              ((TextBox)c3).Text = stlo.LoadEnumString(projectProperties.TriggerTypeC.ToString());
              break;

            case 2:
              ((Label)c).Text = stlo.LoadString("KEY_REC_PROP_TRIGGER_LOGIC_CONDITION_A");
              ((TextBox)c1).Text = projectProperties.ConditionA;
              ((Label)c2).Text = stlo.LoadString("KEY_REC_PROP_TRIGGER_LOGIC_CONDITION_C");
              ((TextBox)c3).Text = projectProperties.ConditionC;
              break;

            case 3:
              ((Label)c).Text = stlo.LoadString("KEY_REC_PROP_TRIGGER_LOGIC_TRIGGERTYP_B");
              ((TextBox)c1).Text = stlo.LoadEnumString(projectProperties.TriggerTypeB.ToString());
              ((Label)c2).Text = stlo.LoadString("KEY_REC_PROP_TRIGGER_LOGIC_TRIGGERTYP_D");
              ((TextBox)c3).Text = stlo.LoadEnumString(projectProperties.TriggerTypeD.ToString());
              break;

            case 4:
              ((Label)c).Text = stlo.LoadString("KEY_REC_PROP_TRIGGER_LOGIC_CONDITION_B");
              ((TextBox)c1).Text = projectProperties.ConditionB;
              ((Label)c2).Text = stlo.LoadString("KEY_REC_PROP_TRIGGER_LOGIC_CONDITION_D");
              ((TextBox)c3).Text = projectProperties.ConditionD;
              break;


          }
        }
        tableLayoutPanelSMPRec.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
      }

      // This is assigned last so that m_projectProperties refers only to properties whose view was
      // built completely.
      m_projectProperties = projectProperties;
    }



    public bool viewToData(SMPProjectProperties projectProperties)
    {

      return true;
    }


    /// <summary>
    /// The box passed in is not written to; the only call here fetches the StringLoader instance.
    /// </summary>
    public void FillProjectView(ExRichTextBox exRichTextBox)
    {
      StringLoader.getInstance();
    }

  }

}
