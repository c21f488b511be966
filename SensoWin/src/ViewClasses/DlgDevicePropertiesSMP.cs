/*
 * Edits SMP project properties across five tab controls. The properties can come from a project or
 * measurement file, from the device's current project, or from a file picked out of the device's
 * project and measurement folders. They can be written to a file or to the device's FLASH, SD or
 * USB project folder. Every path works on m_ProjectProperties; dataToView and viewToData move it
 * between the controls and the data. After each load, save or successful send,
 * CreateChangeDetectionCopy stores an XML snapshot that HasChanges compares against. Device paths
 * go through OpenSMPConnection, and each of them closes the connection itself.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Xml.Serialization;
using SensoWin.Utilities;
using SensoWin.Communication;
using SensoWin.DataClasses;

namespace SensoWin.ViewClasses
{
  public class DlgDevicePropertiesSMP : DlgDevicePropertiesBase
  {
    /// <summary>
    /// The five page controls are created in InitView, so dataToView and viewToData need InitView
    /// to have run first.
    /// </summary>
    private CtrlDevicePropSMPProject m_CtrlDevicePropSMPProject;
    private CtrlDevicePropSMPUnitDisplay m_CtrlDevicePropSMPUnitDisplay;
    private CtrlDevicePropSMPRecord m_CtrlDevicePropSMPRecord;
    private CtrlDevicePropSMPMemory m_CtrlDevicePropSMPMemory;
    private CtrlDevicePropSMPAuxSensor m_CtrlDevicePropSMPAuxSensor;

    /// <summary>
    /// XML text of m_ProjectProperties as of the last load, save or send; HasChanges compares
    /// against it.
    /// </summary>
    private String m_changeDetectionCopy;
    /// <summary>
    /// Working copy that every load path replaces as a whole.
    /// </summary>
    private SMPProjectProperties m_ProjectProperties = new SMPProjectProperties();

    public DlgDevicePropertiesSMP()
    {
    }

    protected override void InitView()
    {
      helpProvider.SetHelpKeyword(this, @"MESSGERAET_GERAETEEINSTELLUNGEN_VERWALTEN_HM3.htm");

      StringLoader strLoader = StringLoader.getInstance();

      m_CtrlDevicePropSMPProject    = new CtrlDevicePropSMPProject();    
      m_CtrlDevicePropSMPUnitDisplay = new CtrlDevicePropSMPUnitDisplay();    
      m_CtrlDevicePropSMPRecord     = new CtrlDevicePropSMPRecord();     
      m_CtrlDevicePropSMPMemory     = new CtrlDevicePropSMPMemory();     
      m_CtrlDevicePropSMPAuxSensor  = new CtrlDevicePropSMPAuxSensor();

      String device_name = strLoader.LoadString( "KEY_SMP" );
      // Source indices: 0 file, 1 the device's current project, 2 a file chosen from the device
      // folders. Destination indices: 0 file, 1 to 3 the device's FLASH, SD and USB project
      // folders.
      AddSrcComboEntry( String.Format( strLoader.LoadString( "KEY_DLG_DEVICE_PROP_FILE_PROP_MEASURE" ), device_name ) );
      AddSrcComboEntry( String.Format( strLoader.LoadString( "KEY_DLG_DEVICE_PROP_DEVICE_CURRENT" ), device_name ) );
      AddSrcComboEntry( String.Format( strLoader.LoadString( "KEY_DLG_DEVICE_PROP_DEVICE_FILE" ), device_name ) );
      SelectSrcComboEntry( 1 );
      
      AddDestComboEntry( String.Format( strLoader.LoadString( "KEY_DLG_DEVICE_PROP_FILE_PROP" ), device_name ) );
      AddDestComboEntry( String.Format( strLoader.LoadString( "KEY_DLG_DEVICE_PROP_DEVICE_DIR_DEVICE" ), device_name ) );
      AddDestComboEntry( String.Format( strLoader.LoadString( "KEY_DLG_DEVICE_PROP_DEVICE_DIR_SD" ), device_name ) );
      AddDestComboEntry( String.Format( strLoader.LoadString( "KEY_DLG_DEVICE_PROP_DEVICE_DIR_USB" ), device_name ) );
      SelectDestComboEntry( 0 );

      TabPage page_auxsensor = new TabPage( strLoader.LoadString("KEY_DLG_DEVICE_PROP_AUX_SENS") );
      page_auxsensor.Controls.Add(m_CtrlDevicePropSMPAuxSensor);
      page_auxsensor.Controls[0].Dock = DockStyle.Fill;
      // Each page is inserted at position 0, so the last one inserted ends up first. The final
      // order is project, unit display, record, memory, aux sensor, ahead of the base dialog's
      // pages.
      InsertPage( 0, page_auxsensor );

      TabPage page_memory = new TabPage( strLoader.LoadString("KEY_DLG_DEVICE_PROP_MEM") );
      page_memory.Controls.Add(m_CtrlDevicePropSMPMemory);
      page_memory.Controls[0].Dock = DockStyle.Fill;
      InsertPage( 0, page_memory );

      TabPage page_record = new TabPage( strLoader.LoadString("KEY_DLG_DEVICE_PROP_RECORD") );
      page_record.Controls.Add(m_CtrlDevicePropSMPRecord);
      page_record.Controls[0].Dock = DockStyle.Fill;
      InsertPage( 0, page_record );

      TabPage page_unit_display = new TabPage( strLoader.LoadString("KEY_DLG_DEVICE_PROP_UNIT_DISPLAY") );
      page_unit_display.Controls.Add(m_CtrlDevicePropSMPUnitDisplay);
      page_unit_display.Controls[0].Dock = DockStyle.Fill;
      InsertPage( 0, page_unit_display );

      TabPage page_project = new TabPage( strLoader.LoadString("KEY_DLG_DEVICE_PROP_PROJECT") );
      page_project.Controls.Add(m_CtrlDevicePropSMPProject);
      page_project.Controls[0].Dock = DockStyle.Fill;
      InsertPage( 0, page_project );

      // Fills every control (all now have a parent) and takes the baseline, so an untouched dialog
      // reports no changes.
      dataToView();
      CreateChangeDetectionCopy();
    }

    protected override void LoadSrcComboEntry( int index )
    {
      switch( index )
      {
        case 0: //source file
          {
            OpenFileDialog dlg = new OpenFileDialog();

            // With no source file yet, the dialog opens in the measurement directory; otherwise it
            // reuses the current source's folder and name.
            if( String.IsNullOrEmpty( SrcText ) )
              dlg.InitialDirectory = BasicSettings.getInstance().measureDir;
            else
            {
              dlg.FileName = Path.GetFileNameWithoutExtension( SrcText );
              dlg.InitialDirectory = Path.GetDirectoryName( SrcText );
            }

            StringLoader strLoader = StringLoader.getInstance();
            // Offers project files plus the three measurement file types as filter choices.
            dlg.Filter = strLoader.LoadString( "KEY_FILE_FILTER_SCPD" ) + "|" +
                         strLoader.LoadString( "KEY_FILE_FILTER_ALL_SCP_MEASURE" ) + "|" +
                         strLoader.LoadString( "KEY_FILE_FILTER_SCPO" ) + "|" +
                         strLoader.LoadString( "KEY_FILE_FILTER_SCPM" );

            if( dlg.ShowDialog() == DialogResult.OK )
            {
              try
              {
                // The extension check ignores case, so ".SCPD" is also read as a project file.
                if( Path.GetExtension( dlg.FileName ).ToLower() == ".scpd" )
                {
                  m_ProjectProperties = (SMPProjectProperties)SerializationHelper.DeserializeObject( typeof( SMPProjectProperties ), dlg.FileName, false, true, true );
                }
                else
                {
                  // Any other file is read as a measurement list, and the properties of its first
                  // measurement are used.
                  MeasurementList list = (MeasurementList)SerializationHelper.DeserializeObject( typeof( MeasurementList ), dlg.FileName, false, true, true );
                  if( ( list.measurements.Count < 1 ) || ( list.measurements[0].SMPProjectProperties == null ) )
                    break;
                  m_ProjectProperties = list.measurements[0].SMPProjectProperties;
                }
                SrcText = dlg.FileName;

                // Pushes the values into the controls, reads them back, then takes the baseline,
                // so HasChanges starts from the same round trip.
                dataToView();
                viewToData();
                CreateChangeDetectionCopy();
              }
              catch( Exception ex )
              {
                MessageBox.Show( ex.Message, StringLoader.getInstance().LoadString( "KEY_APPLICATION_TITLE" ) );
              }
            }
          }
          break;
        case 1: //source device
          LoadPropertiesFromSMP();
          break;
        case 2:
          LoadPropertiesFromSMPDirectory();
          break;
      }
    }

    protected override void SendDestComboEntry( int index )
    {
      switch( index )
      {
        case 0: //destination file
          // Suggests the source file's name, or the project Name when there is no source file. For
          // example, SrcText "" gives filename "", so Name is used.
          SaveFileDialog dlg = new SaveFileDialog();
          String filename = Path.GetFileNameWithoutExtension( SrcText );
          if( filename.Length == 0 )
          {
            filename = m_ProjectProperties.Name;
          }
          
          if( String.IsNullOrEmpty( SrcText ) )
            dlg.InitialDirectory = BasicSettings.getInstance().measureDir;
          else
            dlg.InitialDirectory = Path.GetDirectoryName( SrcText );

          dlg.FileName = filename;
          dlg.Filter = StringLoader.getInstance().LoadString( "KEY_FILE_FILTER_SCPD" );

          if( dlg.ShowDialog() == DialogResult.OK )
          {
            // On success the saved file becomes the new source and the new baseline.
            SerializationHelper.SerializeObject( m_ProjectProperties, dlg.FileName, true, false );
            SrcText = dlg.FileName;
            CreateChangeDetectionCopy();
          }
          break;
        case 1: //destination device
          // Each device destination passes only the folder; the file name is built from DestText.
          SendPropertiesToSMPDevice( "Projects/FLASH" );
          break;
        case 2: //destination device
          SendPropertiesToSMPDevice( "Projects/SD" );
          break;
        case 3: //destination device
          SendPropertiesToSMPDevice( "Projects/USB" );
          break;
      }
    }

    protected override void PageSelected( int index )
    {
      // Reads all controls into the data before refilling them, so edits on the page being left
      // are kept.
      viewToData();
      dataToView();
    }

    protected override void dataToView()
    {
      // Shows the project name as destination text; SendPropertiesToSMPDevice builds the device
      // file name from it.
      DestText = m_ProjectProperties.Name;

      // Only controls already placed on a tab page are filled; before InitView inserts them these
      // calls are skipped.
      if( m_CtrlDevicePropSMPProject.Parent != null )
        m_CtrlDevicePropSMPProject.dataToView( m_ProjectProperties );

      if( m_CtrlDevicePropSMPUnitDisplay.Parent != null )
        m_CtrlDevicePropSMPUnitDisplay.dataToView( m_ProjectProperties );

      if( m_CtrlDevicePropSMPRecord.Parent != null )
        m_CtrlDevicePropSMPRecord.dataToView( m_ProjectProperties );

      if( m_CtrlDevicePropSMPMemory.Parent != null )
        m_CtrlDevicePropSMPMemory.dataToView( m_ProjectProperties );

      if( m_CtrlDevicePropSMPAuxSensor.Parent != null )
        m_CtrlDevicePropSMPAuxSensor.dataToView( m_ProjectProperties );

      // The summary is built only once the project control sits on its page.
      if( 
        ( m_CtrlDevicePropSMPProject.Parent != null ) &&
        ( m_CtrlDevicePropSMPProject.Parent != null ) )
      {
        FillPrjView();
      }
    }

    protected override bool viewToData()
    {
      // Stops at the first control that rejects its input, so later controls are not read into the
      // data in that pass.
      if( m_CtrlDevicePropSMPProject.viewToData( m_ProjectProperties ) == false )
        return false;

      if( m_CtrlDevicePropSMPUnitDisplay.viewToData( m_ProjectProperties) == false )
        return false;

      if( m_CtrlDevicePropSMPRecord.viewToData( m_ProjectProperties) == false )
        return false;

      if( m_CtrlDevicePropSMPMemory.viewToData( m_ProjectProperties) == false )
        return false;

      if( m_CtrlDevicePropSMPAuxSensor.viewToData( m_ProjectProperties) == false )
        return false;

      return true;
    }

    //================================================================================
    private void FillPrjView()
    {
      StringLoader strLoader = StringLoader.getInstance();

      Font f_title = new Font( "Arial", 14, FontStyle.Bold );
      Font f_head  = new Font( "Arial", 12);

      Font f_head2 = new Font( "Arial", 10, FontStyle.Bold );
      Font f_body  = new Font( "Arial", 10 );

      // Clears the summary and writes the file and date header, then each control appends its
      // section in tab order.
      ExRichTextBoxPrjView.Text = "";
      ExRichTextBoxPrjView.InsertTextAsRtf( strLoader.LoadString( "KEY_DLG_DEVICE_PROP_FILE" ) + ": ", f_head2 );
      ExRichTextBoxPrjView.InsertTextAsRtf( SrcText + CRLF, f_body );
      ExRichTextBoxPrjView.InsertTextAsRtf( strLoader.LoadString( "KEY_CSV_DATE" ) + ": ", f_head2 );
      // Uses the current date unless SrcText names an existing file.
      DateTime date = DateTime.Now;
      if( File.Exists( SrcText ) )
        date = File.GetLastWriteTime( SrcText );
      ExRichTextBoxPrjView.InsertTextAsRtf( date.ToShortDateString() + CRLF, f_body );

      // Fill controls
      m_CtrlDevicePropSMPProject.FillProjectView(ExRichTextBoxPrjView);
      m_CtrlDevicePropSMPUnitDisplay.FillProjectView(ExRichTextBoxPrjView);
      m_CtrlDevicePropSMPRecord.FillProjectView(ExRichTextBoxPrjView);
      m_CtrlDevicePropSMPMemory.FillProjectView(ExRichTextBoxPrjView);
      m_CtrlDevicePropSMPAuxSensor.FillProjectView(ExRichTextBoxPrjView);
    }

    private void CreateChangeDetectionCopy()
    {
      // Serializes to a string with XmlSerializer; this text is the baseline.
      XmlSerializer serializer = new XmlSerializer( m_ProjectProperties.GetType() );
      StringWriter writer = new StringWriter();
      serializer.Serialize( writer, m_ProjectProperties );
      m_changeDetectionCopy = writer.GetStringBuilder().ToString();
    }

    protected override bool HasChanges()
    {
      bool res = false;

      // Rejected input counts as a change; otherwise the current XML is compared with the baseline
      // string.
      if( viewToData() )
      {
        XmlSerializer serializer = new XmlSerializer( m_ProjectProperties.GetType() );
        StringWriter writer = new StringWriter();
        serializer.Serialize( writer, m_ProjectProperties );
        String tmpStr = writer.GetStringBuilder().ToString();
        res = !m_changeDetectionCopy.Equals( tmpStr );
      }
      else
      {
        res = true;
      }
      return res;
    }


    //================================================================================
    //================================================================================
    SMPConnection OpenSMPConnection()
    {
      DeviceInfo di = MDIParent.DetermineSelectedDevice( DeviceInfo.DeviceType.SMP, DeviceInfo.DeviceType.unkown );
      if( di == null )
        return null;

      SMPConnection conn = new SMPConnection();
      // A nonzero result means failure. The device's own error text is shown if there is one,
      // otherwise a generic message.
      if( conn.Open( di ) != 0 )
      {
        if( conn.GetLastReceivedError() != null )
        {
          MessageBox.Show( conn.GetLastReceivedError() );
        }
        else
        {
          MessageBox.Show( StringLoader.getInstance().LoadString( "KEY_ERROR_OPEN_CONNECTION" ),
                  StringLoader.getInstance().LoadString( "KEY_APPLICATION_TITLE" ) );
        }
        return null;
      }
      return conn;
    }

    //================================================================================
    void LoadPropertiesFromSMPDirectory()
    {
      SMPConnection conn = OpenSMPConnection();
      if( conn == null )
        return;

      string[] file_list = null;
      List<string> elements = new List<string>();
      // The six device folders scanned for selectable files.
      String[] directories = {
                                 "Projects/FLASH", "Projects/SD", "Projects/USB", 
                                 "Measurements/FLASH", "Measurements/SD", "Measurements/USB"
                             };
      foreach( String directory in directories )
      {
        file_list = null;
        // If any single folder listing fails, the whole browse stops with a message.
        if( conn.ReceiveFileList( directory, out file_list ) != 0 )
        {
          conn.Close();

          String err = conn.GetLastReceivedError();
          MessageBox.Show( StringLoader.getInstance().LoadString( "KEY_ERROR_READ_DIRECTORY" ),
                  StringLoader.getInstance().LoadString( "KEY_APPLICATION_TITLE" ) );
          return;
        }

        foreach( String filename in file_list )
        {
          // Entries carry their folder, for example "Projects/SD/Test.scpd". The selection indices
          // returned by the dialog refer to positions in this list.
          elements.Add( directory + "/" + filename );
        }
      }

      // With no files in any folder, the user is told there is nothing to load.
      if( 0 == elements.Count )
      {
        conn.Close();
        MessageBox.Show( StringLoader.getInstance().LoadString( "KEY_ERROR_NO_DATASETS" ),
          StringLoader.getInstance().LoadString( "KEY_APPLICATION_TITLE" ) );
        return;
      }


      DlgDeviceReadOut dlg = new DlgDeviceReadOut( elements, null, true );
      // Cancelling closes the connection and changes nothing.
      if( DialogResult.OK != dlg.ShowDialog( this ) )
      {
        conn.Close();
        return;
      }

      int[] selected_elements = dlg.GetSelectedMeasurements();
      if( ( null == selected_elements ) || ( 0 == selected_elements.Length ) )
      {
        conn.Close();
        return;
      }

      // Only the first selected entry is loaded.
      int index = selected_elements[0];
      string content;
      // If the download fails, the code falls through to Close without a message.
      if( conn.ReceiveFile( elements[index], out content ) == 0 )
      {
        try
        {
          // Project files are parsed directly; anything else is parsed as a measurement list, and
          // the properties of its first measurement are used.
          String fileext = Path.GetExtension( elements[index] ).ToLower();
          if( fileext == ".scpd" )
          {
            m_ProjectProperties = (SMPProjectProperties)SerializationHelper.DeserializeObject( typeof( SMPProjectProperties ), content, true );
          }
          else
          {
            MeasurementList list = null;
            list = (MeasurementList)SerializationHelper.DeserializeObject( typeof( MeasurementList ), content, true );
            if( ( list.measurements.Count < 1 ) || ( list.measurements[0].SMPProjectProperties == null ) )
            {
              // A list with no usable properties reports a read error and leaves the working copy
              // unchanged.
              conn.Close();
              MessageBox.Show( StringLoader.getInstance().LoadString( "KEY_ERROR_READ_PROPERTIES" ),
                StringLoader.getInstance().LoadString( "KEY_APPLICATION_TITLE" ) );
              return;
            }
            m_ProjectProperties = list.measurements[0].SMPProjectProperties;
          }
          // The source is now the device, so the summary shows an empty file name and today's
          // date.
          SrcText = "";
          dataToView();
          viewToData();
          CreateChangeDetectionCopy();
        }
        catch( Exception ex )
        {
          conn.Close();
          MessageBox.Show( ex.Message, StringLoader.getInstance().LoadString( "KEY_APPLICATION_TITLE" ) );
          return;
        }
      }

      conn.Close();
    }

    void LoadPropertiesFromSMP()
    {
      SMPConnection conn = OpenSMPConnection();
      if( conn == null )
        return;

      string content;
      // The device's current project is read from this fixed path.
      if( conn.ReceiveFile( "Projects/Current/Project.xml", out content ) != 0 )
      {
        conn.Close();
        if( conn.GetLastReceivedError() != null)
          MessageBox.Show( conn.GetLastReceivedError(),
            StringLoader.getInstance().LoadString( "KEY_APPLICATION_TITLE" ) );

        MessageBox.Show( StringLoader.getInstance().LoadString( "KEY_ERROR_READ_PROPERTIES" ),
                  StringLoader.getInstance().LoadString( "KEY_APPLICATION_TITLE" ) );
        return;
      }

      // Closed before parsing, since parsing needs only the downloaded text.
      conn.Close();

      try
      {
        // On a parse error the message is shown and the working copy, SrcText and baseline stay
        // unchanged.
        m_ProjectProperties = (SMPProjectProperties)SerializationHelper.DeserializeObject( typeof( SMPProjectProperties ), content, true );
      }
      catch( Exception ex )
      {
        MessageBox.Show( ex.Message, StringLoader.getInstance().LoadString( "KEY_APPLICATION_TITLE" ) );
        return;
      }

      SrcText = "";
      dataToView();
      viewToData();
      CreateChangeDetectionCopy();
    }

    void SendPropertiesToSMPDevice( string dir_key )
    {
      string cmpFilename; 
      //Filetype .scpd
      if( dir_key == "Projects/Current/Project.xml" )
        cmpFilename = dir_key;
      else
      {
        // For example, DestText "Test" with folder "Projects/SD" gives "Projects/SD//Test.scpd".
        // With an empty name a message is shown before any connection is opened.
        String filename = Path.GetFileNameWithoutExtension( DestText );
        if( filename.Length <= 0 )
        {
          MessageBox.Show( StringLoader.getInstance().LoadString( "KEY_ERROR_FILENAME_NOT_DEFINED" ),
            StringLoader.getInstance().LoadString( "KEY_APPLICATION_TITLE" ) );
          return;
        }
        cmpFilename = dir_key + "//" + filename + ".scpd";

      }

      SMPConnection conn = OpenSMPConnection();
      if( conn == null )
        return;

      // The checksum is stored in cs before serializing, so the transmitted XML carries it.
      m_ProjectProperties.cs = SerializationHelper.calcCS( m_ProjectProperties );
      // A nonzero result means the upload failed: the device's error text (if any) is shown, then
      // the generic write error.
      if( conn.SendFile( cmpFilename, SerializationHelper.SerializeObject( m_ProjectProperties ) ) != 0 )
      {
        conn.Close();
        if( conn.GetLastReceivedError() != null )
          MessageBox.Show( conn.GetLastReceivedError(),
            StringLoader.getInstance().LoadString( "KEY_APPLICATION_TITLE" ) );

        MessageBox.Show( StringLoader.getInstance().LoadString( "KEY_ERROR_WRITE_PROPERTIES" ),
                  StringLoader.getInstance().LoadString( "KEY_APPLICATION_TITLE" ) );
        return;
      }

      conn.Close();

      // Only a successful upload makes the sent state the new baseline.
      CreateChangeDetectionCopy();
    }

  }
}
