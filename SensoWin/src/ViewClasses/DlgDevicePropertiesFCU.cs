/*
 * Edits an FCU device's product code and factor. The values are loaded from a property file or
 * read from a connected FCU, and written back to a file or to the device. All paths share
 * m_projectProperties: dataToView pushes it into the single device tab control and a rich-text
 * summary, and viewToData pulls edits back into it. After each load, save or successful send,
 * CreateChangeDetectionCopy stores an XML snapshot, and HasChanges compares a fresh serialization
 * against it. The combo indices the switch statements use (0 file, 1 device) follow the order in
 * which InitView adds the entries.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Xml.Serialization;
using SensoWin.Utilities;
using SensoWin.Communication;
using SensoWin.DataClasses;

namespace SensoWin.ViewClasses
{
  public class DlgDevicePropertiesFCU : DlgDevicePropertiesBase
  {
    /// <summary>
    /// XML text of m_projectProperties as of the last load, save or successful send; HasChanges
    /// compares against it, so it must be set (InitView does this) before HasChanges runs.
    /// </summary>
    private String m_changeDetectionCopy;
    /// <summary>
    /// Working copy for all paths: a file load replaces it whole, while a device read overwrites
    /// only productCode and factor.
    /// </summary>
    private FCUProjectProperties m_projectProperties = new FCUProjectProperties();
    // Controls
    private CtrlDevicePropFCUDevice m_CtrlDevicePropFCUDevice = new CtrlDevicePropFCUDevice();

    public DlgDevicePropertiesFCU()
    {
    }

    /// <summary>
    /// The order of the Add...ComboEntry calls fixes the indices LoadSrcComboEntry and
    /// SendDestComboEntry switch on: the first entry is 0 (file) and the second is 1 (device). Both
    /// combos start on the device entry.
    /// </summary>
    protected override void InitView()
    {
      helpProvider.SetHelpKeyword(this, @"MESSGERAET_GERAETEEINSTELLUNGEN_VERWALTEN_FC1.htm");

      StringLoader strLoader = StringLoader.getInstance();

      String device_name = strLoader.LoadString( "KEY_FCU" );
      AddSrcComboEntry( String.Format( strLoader.LoadString( "KEY_DLG_DEVICE_PROP_FCU_SOURCE_FILE" ), device_name ) );
      AddSrcComboEntry( String.Format( strLoader.LoadString( "KEY_DLG_DEVICE_PROP_FCU_SOURCE_DEVICE" ), device_name ) );
      SelectSrcComboEntry( 1 );

      AddDestComboEntry( String.Format( strLoader.LoadString( "KEY_DLG_DEVICE_PROP_FCU_DEST_FILE" ), device_name ) );
      AddDestComboEntry( String.Format( strLoader.LoadString( "KEY_DLG_DEVICE_PROP_FCU_DEST_DEVICE" ), device_name ) );
      SelectDestComboEntry( 1 );

      TabPage page_project = new TabPage( strLoader.LoadString("KEY_DLG_DEVICE_PROP_FCU_DEVICE") );
      page_project.Controls.Add(m_CtrlDevicePropFCUDevice);
      page_project.Controls[0].Dock = DockStyle.Fill;
      // Inserted at position 0, so the device tab comes before the pages the base dialog already
      // has.
      InsertPage( 0, page_project );

      DisableDestText();

      // The baseline is taken after the first fill, so an untouched dialog reports no changes.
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

            // With no source file yet, the dialog opens in the configured measurement directory;
            // otherwise it reuses the folder and name of the current source.
            if( String.IsNullOrEmpty( SrcText ) )
              dlg.InitialDirectory = BasicSettings.getInstance().measureDir;
            else
            {
              dlg.FileName = Path.GetFileNameWithoutExtension( SrcText );
              dlg.InitialDirectory = Path.GetDirectoryName( SrcText );
            }

            StringLoader strLoader = StringLoader.getInstance();
            dlg.Filter = strLoader.LoadString( "KEY_FILE_FILTER_SCFD" );

            if( dlg.ShowDialog() == DialogResult.OK )
            {
              try
              {
                // If deserialization throws, the assignment never happens, so properties, SrcText
                // and baseline keep their old values and only the message below is shown.
                m_projectProperties = (FCUProjectProperties)SerializationHelper.DeserializeObject( typeof( FCUProjectProperties ), dlg.FileName, false, true, true );
                SrcText = dlg.FileName;

                // The values are pushed into the control, read back, and only then snapshotted.
                // The baseline then matches what HasChanges produces after its own viewToData
                // call.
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
          {
            // Yields null when no FCU is selected, and then nothing happens.
            DeviceInfo di = MDIParent.DetermineSelectedDevice( DeviceInfo.DeviceType.FCU, DeviceInfo.DeviceType.unkown );
            if( di != null )
            {
              FCUConnection conn = new FCUConnection();
              if( conn.Open( di ) != ConnectionStatus.OK )
              {
                MessageBox.Show( StringLoader.getInstance().LoadString( "KEY_ERROR_OPEN_CONNECTION" ),
                  StringLoader.getInstance().LoadString( "KEY_APPLICATION_TITLE" ) );
              }
              else
              {
                uint productCode;
                float factor;
                // The connection is closed right after this single read, whatever its result.
                ConnectionStatus status = conn.Receive( out productCode, out factor );

                conn.Close();

                if( status == ConnectionStatus.OK )
                {
                  m_projectProperties.productCode = productCode;
                  m_projectProperties.factor = factor;
                  // The source is no longer a file, so the summary shows an empty file name and
                  // today's date.
                  SrcText = "";
                  dataToView();
                  viewToData();
                  CreateChangeDetectionCopy();
                }
                else
                {
                  // A missing answer gets its own message; any other failure gets the generic read
                  // error.
                  if( ConnectionStatus.CONNECTION_ERROR_FCU_NO_ANSWER == status )
                  {
                    MessageBox.Show( StringLoader.getInstance().LoadString( "KEY_ERROR_FCU_NO_ANSWER" ),
                      StringLoader.getInstance().LoadString( "KEY_APPLICATION_TITLE" ) );
                  }
                  else
                  {
                    MessageBox.Show( StringLoader.getInstance().LoadString( "KEY_ERROR_READ_PROPERTIES" ),
                      StringLoader.getInstance().LoadString( "KEY_APPLICATION_TITLE" ) );
                  }
                }
              }
            }
          }
          break;
      }
    }

    protected override void SendDestComboEntry( int index )
    {
      switch( index )
      {
        case 0: //destination file
          {
            SaveFileDialog dlg = new SaveFileDialog();
            // The default save name comes from the current source file and is empty when there is
            // none.
            String filename = Path.GetFileNameWithoutExtension( SrcText );

            if( String.IsNullOrEmpty( SrcText ) )
              dlg.InitialDirectory = BasicSettings.getInstance().measureDir;
            else
              dlg.InitialDirectory = Path.GetDirectoryName( SrcText );

            dlg.FileName = filename;
            dlg.Filter = StringLoader.getInstance().LoadString( "KEY_FILE_FILTER_SCFD" );

            if( dlg.ShowDialog() == DialogResult.OK )
            {
              // On success the saved file becomes the new source and the new baseline.
              SerializationHelper.SerializeObject( m_projectProperties, dlg.FileName, true, false );
              SrcText = dlg.FileName;
              CreateChangeDetectionCopy();
            }
          }
          break;
        case 1: //destination device
          {
            DeviceInfo di = MDIParent.DetermineSelectedDevice( DeviceInfo.DeviceType.FCU, DeviceInfo.DeviceType.unkown );
            if( di != null )
            {
              FCUConnection conn = new FCUConnection();
              if( conn.Open( di ) != ConnectionStatus.OK )
              {
                MessageBox.Show( StringLoader.getInstance().LoadString( "KEY_ERROR_OPEN_CONNECTION" ),
                  StringLoader.getInstance().LoadString( "KEY_APPLICATION_TITLE" ) );
              }
              else
              {
                // Writes both values, then verifies them by reading them back.
                ConnectionStatus status = conn.Send( m_projectProperties.productCode, m_projectProperties.factor );
                if( status == ConnectionStatus.OK )
                {
                  // Waits 300 ms before the read-back.
                  Thread.Sleep( 300 );
                  uint   productTmp;
                  float factorTmp;
                  status = conn.Receive( out productTmp, out factorTmp );
                  if( status == ConnectionStatus.OK )
                  {
                    // Compares exactly; a difference in either value shows the read error message.
                    if( ( m_projectProperties.productCode != productTmp )
                    ||( m_projectProperties.factor != factorTmp ) )
                    {
                      MessageBox.Show( StringLoader.getInstance().LoadString( "KEY_ERROR_READ_PROPERTIES" ),
                        StringLoader.getInstance().LoadString( "KEY_APPLICATION_TITLE" ) );
                    }
                  }
                }

                conn.Close();

                // status holds the result of the last step reached: Send's if it failed, otherwise
                // Receive's. The baseline is refreshed only when both succeeded.
                if( status == ConnectionStatus.OK )
                {
                  CreateChangeDetectionCopy();
                }
                else
                {
                  if( ConnectionStatus.CONNECTION_ERROR_FCU_NO_ANSWER == status )
                  {
                    MessageBox.Show( StringLoader.getInstance().LoadString( "KEY_ERROR_FCU_NO_ANSWER" ),
                      StringLoader.getInstance().LoadString( "KEY_APPLICATION_TITLE" ) );
                  }
                  else
                  {
                    MessageBox.Show( StringLoader.getInstance().LoadString( "KEY_ERROR_READ_PROPERTIES" ),
                      StringLoader.getInstance().LoadString( "KEY_APPLICATION_TITLE" ) );
                  }
                }
              }
            }
          }
          break;
      }
    }


    /// <summary>
    /// Every tab switch re-renders the control and the summary from m_projectProperties.
    /// </summary>
    protected override void PageSelected( int index )
    {
      dataToView();
    }

    protected override void dataToView()
    {
      // Fill controls
      m_CtrlDevicePropFCUDevice.dataToView( m_projectProperties );
      FillPrjView();
    }


    //================================================================================
    private void FillPrjView()
    {
      StringLoader strLoader = StringLoader.getInstance();

      Font f_title = new Font( "Arial", 14, FontStyle.Bold );
      Font f_head  = new Font( "Arial", 12);

      Font f_head2 = new Font( "Arial", 10, FontStyle.Bold );
      Font f_body  = new Font( "Arial", 10 );

      // Clears the summary and writes the file and date header; the device control then appends
      // its own section.
      ExRichTextBoxPrjView.Text = "";
      ExRichTextBoxPrjView.InsertTextAsRtf( strLoader.LoadString( "KEY_DLG_DEVICE_PROP_FILE" ) + ": ", f_head2 );
      ExRichTextBoxPrjView.InsertTextAsRtf( SrcText + CRLF, f_body );
      ExRichTextBoxPrjView.InsertTextAsRtf( strLoader.LoadString( "KEY_CSV_DATE" ) + ": ", f_head2 );
      // Uses the current date unless SrcText names an existing file. After a device read SrcText
      // is "", so today's date is shown.
      DateTime date = DateTime.Now;
      if( File.Exists( SrcText ) )
        date = File.GetLastWriteTime( SrcText );
      ExRichTextBoxPrjView.InsertTextAsRtf( date.ToShortDateString() + CRLF, f_body );

      // Fill controls
      m_CtrlDevicePropFCUDevice.FillProjectView(ExRichTextBoxPrjView);
      
    }


    protected override bool viewToData()
    {
      // Passes on the control's verdict; false means the current input could not be taken over.
      if( false == m_CtrlDevicePropFCUDevice.viewToData( m_projectProperties ) )
        return false;
      return true;
    }

    private void CreateChangeDetectionCopy()
    {
      // Serializes to a string with XmlSerializer, so any serialized field that differs later
      // shows up as a text difference.
      XmlSerializer serializer = new XmlSerializer( m_projectProperties.GetType() );
      StringWriter writer = new StringWriter();
      serializer.Serialize( writer, m_projectProperties );
      m_changeDetectionCopy = writer.GetStringBuilder().ToString();
    }

    protected override bool HasChanges()
    {
      bool res = false;

      // When the control rejects its input, the dialog counts as changed; otherwise the current
      // XML is compared with the baseline string.
      if( viewToData() )
      {
        XmlSerializer serializer = new XmlSerializer( m_projectProperties.GetType() );
        StringWriter writer = new StringWriter();
        serializer.Serialize( writer, m_projectProperties );
        String tmpStr = writer.GetStringBuilder().ToString();
        res = !m_changeDetectionCopy.Equals( tmpStr );
      }
      else
      {
        res = true;
      }
      return res;
    }



  }
}
