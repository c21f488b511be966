/*
 * Shows an SMC project's recording settings as a read-only panel inside the designer-built group
 * box and table. Each call to dataToView disposes whatever the table held and rebuilds it for the
 * project's recording mode. Point and start/stop modes show one info label. Trigger mode shows six
 * label/value rows beside a picture of the start trigger type, and trigger-logic mode shows a
 * two-sided grid for triggers A to D with their start and stop operations. All captions come from
 * the StringLoader instance by key, and viewToData copies nothing back because every field is
 * read-only.
 */
using Khendys.Controls;
using SensoWin.DataClasses;
using SensoWin.Properties;
using System;
using System.Windows.Forms;
using SensoWin.Utilities;

namespace SensoWin.ViewClasses
{
  public partial class CtrlDevicePropSMCRecord : UserControl
  {
    /// <summary>
    /// Holds the properties last shown in full; dataToView sets it to null first and assigns it
    /// only at the end, so it stays null if building the view throws partway.
    /// </summary>
    private SMCProjectProperties m_projectProperties = null;
    private const string CRLF = "\r\n";

    /// <summary>
    /// InitializeComponent in the designer part creates groupBoxSMCRec and tableLayoutPanelSMCRec,
    /// which dataToView later fills, so it must run before any other call.
    /// </summary>
    public CtrlDevicePropSMCRecord()
    {
      InitializeComponent();
    }

    // --------------------------------------------------------------------
    private void CtrlDevicePropSMCRecord_Load(object sender, EventArgs e)
    {
    }

    // --------------------------------------------------------------------
    public void dataToView(SMCProjectProperties projectProperties)
    {
      m_projectProperties = null;

      // Shared loader that maps resource keys, and the names of enum values through
      // LoadEnumString, to display text.
      StringLoader loader = StringLoader.getInstance();

      // Felder der Eigenschaften ausblenden
      ControlHelper.DisposeControls(tableLayoutPanelSMCRec.Controls);
      // Along with the controls disposed just above, the old column and row styles are dropped so
      // each branch starts from an empty table; ColumnCount and RowCount keep whatever the
      // previous call or the designer set.
      tableLayoutPanelSMCRec.ColumnStyles.Clear();
      tableLayoutPanelSMCRec.RowStyles.Clear();


      // Exactly one of the four recording modes is built; any other RecProject value leaves the
      // table empty and the group box title unchanged.
      if (projectProperties.RecProject == SMCProjectProperties.RecProjectType.Point)
      {   // Punkte
        groupBoxSMCRec.Text = loader.LoadString("KEY_REC_PROP_POINTS");
        Label label1 = new Label();
        label1.AutoSize = true;
        label1.Text = loader.LoadString("KEY_REC_PROP_POINTS_INFO");
        label1.Dock = System.Windows.Forms.DockStyle.Left;
        tableLayoutPanelSMCRec.Controls.Add(label1);
      }
      else if (projectProperties.RecProject == SMCProjectProperties.RecProjectType.StartStop)
      {   // Stopp/Start
        groupBoxSMCRec.Text = loader.LoadString("KEY_REC_PROP_START_STOP");
        Label label1 = new Label();
        label1.AutoSize = true;
        label1.Text = loader.LoadString("KEY_REC_PROP_START_STOP_INFO");
        label1.Dock = System.Windows.Forms.DockStyle.Left;
        tableLayoutPanelSMCRec.Controls.Add(label1);
      }
      else if (projectProperties.RecProject == SMCProjectProperties.RecProjectType.Trigger)
      {   // Trigger - Einstellung 
        groupBoxSMCRec.Text = loader.LoadString("KEY_REC_PROP_TRIGGER");
        // The title gets the localized name of TriggerTypeA appended after a space, so the heading
        // names both the mode and the start trigger kind.
        groupBoxSMCRec.Text = groupBoxSMCRec.Text + " " + loader.LoadEnumString(projectProperties.TriggerTypeA.ToString());

        tableLayoutPanelSMCRec.Controls.Clear();

        // Column 0 sizes to the labels, columns 1 and 3 split the remaining width equally at 50
        // percent each for the values and the picture, and column 2 is a fixed 50 pixel gap
        // between them.
        tableLayoutPanelSMCRec.ColumnCount = 4;
        tableLayoutPanelSMCRec.ColumnStyles.Clear();
        tableLayoutPanelSMCRec.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
        tableLayoutPanelSMCRec.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
        tableLayoutPanelSMCRec.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 50F));
        tableLayoutPanelSMCRec.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
        tableLayoutPanelSMCRec.RowCount = 7;
        tableLayoutPanelSMCRec.RowStyles.Clear();

        // Row index i sets both the cell row of the new label/value pair and, through the switch
        // below, which property it shows; each of the six rows is fixed at 27 pixels.
        for (int i = 0; i < 6; i++)
        {   // Überschrift in Abhängigkeit der Triggerart
          tableLayoutPanelSMCRec.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));

          Label lableName = new Label();
          lableName.AutoSize = true;
          lableName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
          lableName.Dock = System.Windows.Forms.DockStyle.Left;
          tableLayoutPanelSMCRec.Controls.Add(lableName, 0, i);

          TextBox textBox = new TextBox();
          textBox.Dock = System.Windows.Forms.DockStyle.Fill;
          // Value boxes are read-only, which is why viewToData has nothing to take back from the
          // view.
          textBox.ReadOnly = true;
          tableLayoutPanelSMCRec.Controls.Add(textBox, 1, i);

          switch (i)
          {
            case 0:
              lableName.Text = loader.LoadString("KEY_REC_PROP_TRIGGER_DURATION");
              textBox.Text = ValFormat.StdTimeFormat(projectProperties.Duration);

              TextBox textBoxDummy1 = new TextBox();
              textBoxDummy1.Dock = System.Windows.Forms.DockStyle.Fill;
              textBoxDummy1.ReadOnly = true;
              break;
            case 1:
              lableName.Text = loader.LoadString("KEY_REC_PROP_TRIGGER_PRETRIGGER");
              textBox.Text = ValFormat.StdTimeFormat(projectProperties.PreTrigger);
              break;
            case 2:
              lableName.Text = loader.LoadString("KEY_REC_PROP_TRIGGER_AUTOSTART");
              // The boolean AutoRepeat is shown as the localized yes or no text rather than True
              // or False.
              textBox.Text = projectProperties.AutoRepeat ? loader.LoadString("KEY_YES") : loader.LoadString("KEY_NO");
              break;
            case 3:
              lableName.Text = loader.LoadString("KEY_REC_PROP_TRIGGER_NAME");
              textBox.Text = projectProperties.ProjectName;
              break;
            case 4:
              lableName.Text = loader.LoadString("KEY_REC_PROP_TRIGGER_LOGIC_START_COND");
              // In single-trigger mode only ConditionA is shown; conditions B to D appear only in
              // the trigger-logic layout.
              textBox.Text = projectProperties.ConditionA;
              break;
            case 5:
              lableName.Text = loader.LoadString("KEY_REC_PROP_TRIGGER_COMMENT");
              textBox.Text = projectProperties.Comment;
              break;
          }
        }

        PictureBox pictureBox = new PictureBox();
        pictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
        pictureBox.SizeMode = PictureBoxSizeMode.Normal;
        // Placed at column 3, row 0, and spanned over six rows so the picture stands beside all
        // six field rows instead of filling one cell.
        tableLayoutPanelSMCRec.Controls.Add(pictureBox, 3, 0);
        tableLayoutPanelSMCRec.SetRowSpan(pictureBox, 6);

        // The picture follows TriggerTypeA; a value outside these four cases leaves Image unset
        // and the box empty.
        switch (projectProperties.TriggerTypeA)
        {
          case SMCProjectProperties.StartTriggerType.eLevel:
            pictureBox.Image = Resources.TriggerLevel;
            break;
          case SMCProjectProperties.StartTriggerType.eClock:
            pictureBox.Image = Resources.TriggerClock;
            break;
          case SMCProjectProperties.StartTriggerType.eWindow:
            pictureBox.Image = Resources.TriggerWindow;
            break;
          case SMCProjectProperties.StartTriggerType.eExtern:
            pictureBox.Image = Resources.TriggerExtern;
            break;
        }
        tableLayoutPanelSMCRec.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
      }
      else if (projectProperties.RecProject == SMCProjectProperties.RecProjectType.TriggerLogic)
      {   // Logische Verknüpfung der Trigger 

        groupBoxSMCRec.Text = loader.LoadString("KEY_REC_PROP_TRIGGER_LOGIC");

        tableLayoutPanelSMCRec.Controls.Clear();
        // Two label/value groups side by side: columns 0 and 3 size to their labels, columns 1 and
        // 4 take 50 percent each of the free width, and columns 2 and 5 are fixed 50 pixel gaps.
        tableLayoutPanelSMCRec.ColumnCount = 6;
        tableLayoutPanelSMCRec.ColumnStyles.Clear();
        tableLayoutPanelSMCRec.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
        tableLayoutPanelSMCRec.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
        tableLayoutPanelSMCRec.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 50F));
        tableLayoutPanelSMCRec.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
        tableLayoutPanelSMCRec.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
        tableLayoutPanelSMCRec.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 50F));
        tableLayoutPanelSMCRec.RowCount = 6;
        tableLayoutPanelSMCRec.RowStyles.Clear();

        // Each of the five rows holds a left pair and a right pair: row 0 the start and stop
        // operations, rows 1 and 3 the trigger types A/C and B/D, rows 2 and 4 their conditions.
        for (int i = 0; i < 5; i++)
        {   // Überschrift in Abhängigkeit der Triggerart
          tableLayoutPanelSMCRec.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));

          Label lableName1 = new Label();
          lableName1.AutoSize = true;
          lableName1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
          lableName1.Dock = System.Windows.Forms.DockStyle.Left;
          tableLayoutPanelSMCRec.Controls.Add(lableName1, 0, i);

          TextBox textBox1 = new TextBox();
          textBox1.Dock = System.Windows.Forms.DockStyle.Fill;
          textBox1.ReadOnly = true;
          tableLayoutPanelSMCRec.Controls.Add(textBox1, 1, i);

          Label lableName2 = new Label();
          lableName2.AutoSize = true;
          lableName2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
          lableName2.Dock = System.Windows.Forms.DockStyle.Left;
          tableLayoutPanelSMCRec.Controls.Add(lableName2, 3, i);

          TextBox textBox2 = new TextBox();
          textBox2.Dock = System.Windows.Forms.DockStyle.Fill;
          textBox2.ReadOnly = true;
          tableLayoutPanelSMCRec.Controls.Add(textBox2, 4, i);


          switch (i)
          {
            case 0:
              lableName1.Text = loader.LoadString("KEY_REC_PROP_TRIGGER_LOGIC_START_COND");
              // The enum value's name, for example that of LogicalStartOperation, is passed to
              // LoadEnumString so the box shows localized text instead of the raw identifier.
              textBox1.Text = loader.LoadEnumString(projectProperties.LogicalStartOperation.ToString());

              lableName2.Text = loader.LoadString("KEY_REC_PROP_TRIGGER_LOGIC_STOP_COND");
              textBox2.Text = loader.LoadEnumString(projectProperties.LogicalStopOperation.ToString());
              break;
            case 1:
              lableName1.Text = loader.LoadString("KEY_REC_PROP_TRIGGER_LOGIC_TRIGGERTYP_A");
              textBox1.Text = loader.LoadEnumString(projectProperties.TriggerTypeA.ToString());
              lableName2.Text = loader.LoadString("KEY_REC_PROP_TRIGGER_LOGIC_TRIGGERTYP_C");
              textBox2.Text = loader.LoadEnumString(projectProperties.TriggerTypeC.ToString());
              break;
            case 2:
              lableName1.Text = loader.LoadString("KEY_REC_PROP_TRIGGER_LOGIC_CONDITION_A");
              textBox1.Text = projectProperties.ConditionA;
              lableName2.Text = loader.LoadString("KEY_REC_PROP_TRIGGER_LOGIC_CONDITION_C");
              textBox2.Text = projectProperties.ConditionC;
              break;
            case 3:
              lableName1.Text = loader.LoadString("KEY_REC_PROP_TRIGGER_LOGIC_TRIGGERTYP_B");
              textBox1.Text = loader.LoadEnumString(projectProperties.TriggerTypeB.ToString());
              lableName2.Text = loader.LoadString("KEY_REC_PROP_TRIGGER_LOGIC_TRIGGERTYP_D");
              textBox2.Text = loader.LoadEnumString(projectProperties.TriggerTypeD.ToString());
              break;
            case 4:
              lableName1.Text = loader.LoadString("KEY_REC_PROP_TRIGGER_LOGIC_CONDITION_B");
              textBox1.Text = projectProperties.ConditionB;
              lableName2.Text = loader.LoadString("KEY_REC_PROP_TRIGGER_LOGIC_CONDITION_D");
              textBox2.Text = projectProperties.ConditionD;
              break;
          }
        }
        tableLayoutPanelSMCRec.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
      }

      // Assigned only once the chosen layout is fully built, which marks this object as the one
      // the view now shows.
      m_projectProperties = projectProperties;
    }

    // --------------------------------------------------------------------
    public bool viewToData(SMCProjectProperties projectProperties)
    {
      // Returns true without reading or changing projectProperties, since the view offers no
      // editable fields.
      return true;
    }

    // --------------------------------------------------------------------
    public void FillProjectView(ExRichTextBox exRichTextBox)
    {
      StringLoader loader = StringLoader.getInstance();
      System.Drawing.Font fontKopf1 = new System.Drawing.Font("Arial", 14, System.Drawing.FontStyle.Bold);
      System.Drawing.Font fontKopf2 = new System.Drawing.Font("Arial", 12);
      System.Drawing.Font fontKopf3 = new System.Drawing.Font("Arial", 10, System.Drawing.FontStyle.Bold);
      System.Drawing.Font fontNormal = new System.Drawing.Font("Arial", 10);
    }

    // --------------------------------------------------------------------
  }
}
