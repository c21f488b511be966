/*
 * Drives drag and drop between the local tree list and the remote-device tree list in the file
 * manager dialog, and opens or deletes the files involved. The can-drop handlers pick the effect
 * shown (Copy, Move or None), and the dropped handlers check what was dragged and where it landed,
 * then start transfers. External files and local nodes dropped locally go to
 * handleLocalFileCommands, remote SPC nodes go to CopySpcFromRemoteDevice, and local nodes dropped
 * on the remote list are either zipped (SPCs) or sent by CopySpcToRemoteDevice on worker threads.
 * The handlers share m_DragSource, the two selected-node lists, m_lastPressedKey and ProgressBar.
 * A ProgressBar that is not null marks a running transfer and blocks new drops, and most drop
 * paths clear the selection and drag source when they finish.
 */
namespace SensoWin.ViewClasses
{
  using BrightIdeasSoftware;
  using Seldelio.Comm;
  using SensoWin.Communication;
  using SensoWin.DataClasses;
  using SensoWin.Properties;
  using SensoWin.Utilities;
  using System;
  using System.Collections.Generic;
  using System.IO;
  using System.Linq;
  using System.Threading;
  using System.Windows.Forms;
  using System.Security.Cryptography;

  /// <summary>
  /// it is used to check the datas on the remote device and the local system
  /// Visualization of treelists happens here in a dlg
  /// </summary>
  public partial class DlgFileManager : Form
  {
    #region Events
    //---------------------------- Events Begin ------------------------

    #region Events - Remote
    private void HandleRemoteModelCanDrop(object sender, ModelDropEventArgs e)
    {
      // At the moment there seems to be a bug, with the "BrightIdeasSoftware" library, for example,
      // if you have a "Move" list of nodes into a container node, despite setting the e.Effect = DragDropEffects.None; 
      // this movement is still executed, to avoid this aside from setting the effect, one should set the Handled = true;
      // apparently this overrides other operations executed by the library.
      e.Handled = true;
      // The modifier key is recorded while dragging because the dropped handlers read it later:
      // the model-dropped handlers return at once on KEY_NONE.
      UpdateLastPressedKey();
      // A progress dialog that is still set means a transfer is running, so this returns before
      // any Copy effect is granted.
      if (ProgressBar != null)
      {
        return;
      }
      // Only local nodes may be dropped on the remote model. A remote-to-remote drag falls through
      // to None.
      if (m_DragSource == DragDropSource.Local && m_localSelectedNodes != null && m_localSelectedNodes.Count > 0)
      {
        e.Effect = DragDropEffects.Copy;
        return;
      }
      e.Effect = DragDropEffects.None;
   }
    #endregion

    #region Events - Local
    private void HandleLocalCanDrop(object sender, OlvDropEventArgs e)
    {
      // At the moment there seems to be a bug, with the "BrightIdeasSoftware" library, for example,
      // if you have a "Move" list of nodes into a container node, despite setting the e.Effect = DragDropEffects.None; 
      // this movement is still executed, to avoid this aside from setting the effect, one should set the Handled = true;
      // apparently this overrides other operations executed by the library.
      e.Handled = true;
      // The effect starts as None, so each early return refuses the drop unless a later branch
      // grants one.
      e.Effect = DragDropEffects.None;
      UpdateLastPressedKey();
      IDataObject dataObject = e.DataObject as IDataObject;
      if (ProgressBar != null)
      {
        return;
      }
      // Files dragged in from outside the dialog carry FileDrop. They are accepted as Copy
      // whatever m_DragSource says, before the internal-drag checks run.
      if (dataObject != null && dataObject.GetDataPresent(DataFormats.FileDrop, false))
      {
        e.Effect = DragDropEffects.Copy;
        return; 
      }
      if (m_DragSource == DragDropSource.Remote && m_remoteSelectedNodes != null && m_remoteSelectedNodes.Count > 0)
      {
        e.Effect = DragDropEffects.Copy;
        return;
      }
      if (m_DragSource == DragDropSource.Local && m_localSelectedNodes != null && m_localSelectedNodes.Count > 0)
      {
        // Within the local list, holding Shift turns the drop into a Move. Any other key state
        // gives Copy.
        if (m_lastPressedKey == PressedKeyType.KEY_SHIFT)
        {
          e.Effect = DragDropEffects.Move;
          return;
        }
        e.Effect = DragDropEffects.Copy;
      }
    }

    #endregion

    #region Events - Remote
    #endregion

    #region Events - Local
    /// <summary>
    /// Accepts only a local drag whose data object carries the UnicodeText literal
    /// "DragFromLocalTreeList". HandleRemoteDropped checks the same literal, so the two must change
    /// together.
    /// </summary>
    private void HandleRemoteCanDrop(object sender, OlvDropEventArgs e)
    {
      e.Effect = DragDropEffects.None;
      UpdateLastPressedKey();
      if (m_DragSource == DragDropSource.Local && m_localSelectedNodes != null && m_localSelectedNodes.Count > 0)
      {
        if (ProgressBar != null)
        {
          return;
        }
        IDataObject dataObject = e.DataObject as IDataObject;
        if (dataObject != null && dataObject.GetDataPresent(DataFormats.UnicodeText, false))
        {
          if (((string)dataObject.GetData(DataFormats.UnicodeText, false)).Equals("DragFromLocalTreeList"))
          {
            e.Effect = DragDropEffects.Copy;
          }
        }
      }
    }

    #endregion

    #region Events - Local
    private void HandleLocalDropped(object sender, OlvDropEventArgs e)
    {
      e.Handled = true;
      // Cases are tried in this order: external files, then remote nodes, then local nodes.
      // External files therefore win even when a drag source is recorded.
      if (e != null && (e.DataObject as DataObject).GetDataPresent(DataFormats.FileDrop, false))
      {
        string[] nameOfPathes = (string[])(e.DataObject as DataObject).GetData(DataFormats.FileDrop, false);

        // With a target row, every dropped path goes to handleLocalFileCommands with that row's
        // node as destination. External drops pass true, while local-to-local drops below pass
        // false.
        if (e.DropTargetItem != null)
        {
          Node selectedPathOfCardNode = e.DropTargetItem.RowObject as Node;

          // The counter is reset so counting for this batch starts at zero.
          m_numberOfFiles = 0;
          foreach (string item in nameOfPathes)
          {
            handleLocalFileCommands(selectedPathOfCardNode, item, true);
          }
        }

        else if (e.DropTargetItem == null)
        {
          // On empty space, only paths containing ".spc" are accepted, with a null destination.
          // The test is a substring, so "a.spc.txt" also passes. For [a.spc, b.txt, c.spc], a is
          // handled, the warning shows, and c is never reached.
          Node selectedPathOfCardNode = null;
          m_numberOfFiles = 0;
          foreach (string item in nameOfPathes)
          {
            if (!item.Contains(".spc"))
            {
              MessageBox.Show(StringLoader.getInstance().LoadString("KEY_DLG_FILE_MANAGER_WARNING_PATH_ERROR"));
              return;
            }
           else if (item.Contains(".spc"))
           {
            handleLocalFileCommands(selectedPathOfCardNode, item, true); 
            }
          }
        }
      }
      else if (m_DragSource == DragDropSource.Remote && m_remoteSelectedNodes != null && m_remoteSelectedNodes.Count > 0)
      {
        //if progressbar is not initialzed , draginto local would result in error because null pointer.
        ProgressBar = new DlgProgressBar(this.MdiParent);
        ProgressBar.Show();
        // Only remote SPC nodes are counted and fetched, each on its own worker thread with a null
        // destination. Other nodes are skipped without a message.
        m_numberOfFiles = 0;
        foreach (var selectedNode in m_remoteSelectedNodes)
        {
          if (selectedNode != null && selectedNode.DeviceType == DeviceType.RemoteDevice && selectedNode.IsSpc)
          {
            m_numberOfFiles += 1;
            CopySpcFromRemoteDevice(selectedNode, null); 
          }
        }
        // Selection and list are cleared so a later drop cannot reuse these nodes.
        treeListViewRemoteData.SelectedIndex = -1;
        m_remoteSelectedNodes.Clear();
      }
      // Drag files from the local tree list into the local tree list
      else if (m_DragSource == DragDropSource.Local && this.treeListViewLocalData != null && m_localSelectedNodes.Count > 0)
      {
        // A local-to-local drop needs a Node row as target. On empty space nothing is copied, and
        // only the selection is cleared.
        if (e != null && e.DropTargetItem != null && e.DropTargetItem.RowObject != null && e.DropTargetItem.RowObject is Node)
        {
          Node localDataNode = e.DropTargetItem.RowObject as Node;
          foreach (Node selecteNode in m_localSelectedNodes)
          {
            handleLocalFileCommands(localDataNode, selecteNode.Path, false);
          }
        }
        this.treeListViewLocalData.SelectedIndex = -1;
        m_localSelectedNodes.Clear();
        buttonExportSpc.Enabled = false;
      }
      
      // Reset on every path, including external files, so the next drag starts from no source and
      // no key.
      m_lastPressedKey = PressedKeyType.KEY_NONE;
      m_DragSource = DragDropSource.None;
    }

    #endregion

    #region Events - Remote
    /// <summary>
    /// Handles the model drop of nodes from m_remoteSelectedNodes onto the local list. On KEY_NONE
    /// it returns before touching the selection or ProgressBar. Local nodes in that list are handed
    /// to handleLocalFileCommands only when the target is local too.
    /// </summary>
    private void HandleLocalModelDropped(object sender, ModelDropEventArgs e)
    {
      e.Handled = true;

      List<Node> selectedNodes = m_remoteSelectedNodes;
      // A null target model (empty space) is allowed. Remote SPCs are fetched with a null
      // destination either way.
      Node targetNode = (Node)e.TargetModel;
      if (m_lastPressedKey == PressedKeyType.KEY_NONE)
      {
        return;
      }
      // The dialog is shown before any transfer starts, and the counter tracks how many were
      // started.
      ProgressBar = new DlgProgressBar(this.MdiParent);
      ProgressBar.Show();
      m_numberOfFiles = 0;
      foreach (var selectedNode in selectedNodes)
      {
        if (selectedNode != null && selectedNode.DeviceType == DeviceType.RemoteDevice && selectedNode.IsSpc)
        {
          m_numberOfFiles += 1;
          CopySpcFromRemoteDevice(selectedNode, null);
        }
         else if (selectedNode != null && targetNode != null && selectedNode.DeviceType == DeviceType.LocalDevice && targetNode.DeviceType == DeviceType.LocalDevice)
         {
          m_numberOfFiles += 1;
          handleLocalFileCommands(targetNode, selectedNode.Path, true);
         }
      }
      // The copies started here close the progress dialog when the last one has finished.
      if (m_numberOfFiles == 0)
      {
        // With nothing started, no transfer would close the dialog. Closing it and clearing the
        // field lets the can-drop handlers accept drops again.
        ProgressBar.Close();
        ProgressBar = null;
      }
      treeListViewRemoteData.SelectedIndex = -1;
      m_remoteSelectedNodes.Clear();
      m_DragSource = DragDropSource.None;
    }

    /// <summary>
    /// Handles the main local-to-remote drop. Drags without the marker text return before Handled
    /// is set, leaving the event to the library.
    /// </summary>
    private void HandleRemoteDropped(object sender, OlvDropEventArgs e)
    {   
      IDataObject dataObject = e.DataObject as IDataObject;
      if (!(dataObject != null && dataObject.GetDataPresent(DataFormats.UnicodeText, false)))
      {
        return;
      }
      if (!((string)dataObject.GetData(DataFormats.UnicodeText, false)).Equals("DragFromLocalTreeList"))
      {
        return;
      }

      e.Handled = true;
      Console.WriteLine(sender.ToString());
      List<Node> selectedNodes = m_localSelectedNodes;

      // On an SMCompact device, a selection made only of SPCs is refused. An empty selection also
      // satisfies All and shows this message.
      if (m_deviceInfo?.Device == DeviceInfo.DeviceType.SMCompact)
      {
        // if all selected files are spc, they are not allowed to be copied to this device.
        if (selectedNodes.All(s => s.IsSpc))
        {
          MessageBox.Show("SPCs cannot be copied");
          return;
        }
      }

      // Each node sets one flag: measurement, template or media only when its StorageLocation is
      // None, and SPC regardless. Any other node clears all flags and stops. Flags add up, so
      // [measurement, measurement] leaves only isMeasurement set, while [measurement, template]
      // sets two.
      bool isMeasurement = false;
      bool isTemplate = false;
      bool isMedia = false;
      bool isSpc = false;
      foreach (Node selecteNode in selectedNodes)
      {
        if (selecteNode.IsMeasurement && selecteNode.StorageLocation == StorageLocationType.None)
        {
          isMeasurement = true;
        }
        else if (selecteNode.IsTemplate && selecteNode.StorageLocation == StorageLocationType.None)
        {
          isTemplate = true;
        }
        else if (selecteNode.IsMedia && selecteNode.StorageLocation == StorageLocationType.None)
        {
          isMedia = true;
        }
        else if (selecteNode.IsSpc)
        {
          isSpc = true;
        }
        else
        {
          isSpc = false;
          isMedia = false;
          isTemplate = false;
          isMeasurement = false;
          break;
        }
      }

      //Alla Files selected
      if (isMeasurement == true && isTemplate == false && isMedia == false && isSpc == false)
      {
      }
      //All Templates Selected
      else if (isMeasurement == false && isTemplate == true && isMedia == false && isSpc == false)
      {
      }
      // all Media selected 
      else if (isMeasurement == false && isTemplate == false && isMedia == true && isSpc == false)
      {
      }
      // all Spc  Selected
      else if (isMeasurement == false && isTemplate == false && isMedia == false && isSpc == true)
      {
      }

      else
      {
        // Reached unless exactly one flag is set: mixed kinds, an unrecognised node, or an empty
        // selection. Selection and drag state are reset before the warning.
        treeListViewLocalData.SelectedIndex = -1;
        m_localSelectedNodes.Clear();
        m_DragSource = DragDropSource.None;
        buttonExportSpc.Enabled = false;
        MessageBox.Show(StringLoader.getInstance().LoadString("KEY_DLG_FILE_MANAGER_WARNING_SELECTED_TYPE_ERROR"));
        return;
      }

      // A target row is required. Dropping on empty space ends in the path warning further down.
      if (e.DropTargetItem != null)
      {
        Node targetNode = e.DropTargetItem.RowObject as Node;

        bool isValidTarget = false;
        // Measurements, templates and media need a target of the same kind, or the folder named
        // "Measurements", "Templates" or "Media", stored at None or USB. SPCs need an SPC target
        // or a storage location whose enum name is SDC, USB1, USB2 or USB.
        if (isMeasurement && (targetNode.IsMeasurement || targetNode.Name == "Measurements") && (targetNode.StorageLocation == StorageLocationType.None || targetNode.StorageLocation == StorageLocationType.USB))
        {
          isValidTarget = true;
        }
        else if (isTemplate && (targetNode.IsTemplate || targetNode.Name == "Templates") && (targetNode.StorageLocation == StorageLocationType.None || targetNode.StorageLocation == StorageLocationType.USB))
        {
          isValidTarget = true;
        }
        else if (isMedia && (targetNode.IsMedia || targetNode.Name == "Media") && (targetNode.StorageLocation == StorageLocationType.None || targetNode.StorageLocation == StorageLocationType.USB))
        {
          isValidTarget = true;
        }
        else if (isSpc)
        {
          string targetLocation = targetNode.StorageLocation.ToString();
          isValidTarget = targetNode.IsSpc || targetLocation == "SDC" || targetLocation == "USB1" || targetLocation == "USB2" || targetLocation == "USB";
        }

        if (!isValidTarget)
        {
          treeListViewLocalData.SelectedIndex = -1;
          m_localSelectedNodes.Clear();
          m_DragSource = DragDropSource.None;
          buttonExportSpc.Enabled = false;
          MessageBox.Show(StringLoader.getInstance().LoadString("KEY_DLG_FILE_MANAGER_WARNING_LOCATION_TYPE_ERROR"));
          return;
        }

        // The dialog is created here but shown only when a transfer actually starts.
        // isTransferStarted records that for the cleanup below.
        ProgressBar = new DlgProgressBar(MdiParent);
        bool isTransferStarted = false;
        m_numberOfFiles = 0;
        foreach (var selecteNode in selectedNodes)
        {
          // Only pairs of a local node and a remote target are transferred. Others are skipped.
          if (selecteNode != null && targetNode != null && selecteNode.DeviceType == DeviceType.LocalDevice && targetNode.DeviceType == DeviceType.RemoteDevice)
          {
            if (selecteNode.IsSpc)
            {
              Console.WriteLine("StartZip from HandleRemoteModelDropped");
              // A storage location of None is written back onto the target node as SDC before
              // zipping. A node named "Run1" is archived as "Run1.7z" under
              // m_archiveDirectoryPath.
              targetNode.StorageLocation = targetNode.StorageLocation == StorageLocationType.None ? StorageLocationType.SDC : targetNode.StorageLocation;
              ProgressBar.Status = "";
              ProgressBar.Show();
              isTransferStarted = true;
              m_numberOfFiles++;
              ZipFolder(m_archiveDirectoryPath + "\\" + selecteNode.Name + ".7z", selecteNode.Path, selecteNode, targetNode.StorageLocation);
            }
            else
            { 
              // On SMCompact internal storage (location None), the target's child count plus the
              // whole selection may not exceed 10. For example, 8 children plus 3 selected gives
              // 11 and is refused, while 7 plus 3 is allowed. The first refused node hides the
              // dialog and ends the loop.
              if (m_deviceInfo.Device == DeviceInfo.DeviceType.SMCompact && targetNode.StorageLocation == StorageLocationType.None && (targetNode.Children.Count + selectedNodes.Count) > 10)
              {
                if (selecteNode.IsMedia || selecteNode.IsMeasurement || selecteNode.IsTemplate) //restriction 10
                {
                  if (ProgressBar != null && ProgressBar.Visible && !ProgressBar.IsDisposed) 
                  {
                    ProgressBar.Invoke(new MethodInvoker(() => ProgressBar.ProgressBarHide()));
                    ProgressBar = null;
                  }
                  MessageBox.Show("File cannot be copied. You reached the 10 files limit.");
                  break;
                }
              }

              ProgressBar.Status = "";
              ProgressBar.Show();
              isTransferStarted = true;
              m_numberOfFiles++;
              // Non-SPC files use the same remote copy path, with the target's storage location
              // and node.
              CopySpcToRemoteDevice(selecteNode, targetNode.StorageLocation, targetNode);
            }
          }
        }

        // When the loop started no transfer, the unused dialog is closed here.
        if (!isTransferStarted)
        {
          ProgressBar.Close();
          ProgressBar = null;
        }
      }
      else
      {
        treeListViewLocalData.SelectedIndex = -1;
        m_localSelectedNodes.Clear();
        m_DragSource = DragDropSource.None;
        MessageBox.Show(StringLoader.getInstance().LoadString("KEY_DLG_FILE_MANAGER_WARNING_PATH_ERROR"));
        return;
      }
      // After transfers are started, selection, drag source and the export button are reset as in
      // the error paths.
      treeListViewLocalData.SelectedIndex = -1;
      m_localSelectedNodes.Clear();
      m_DragSource = DragDropSource.None;
      buttonExportSpc.Enabled = false;
    }

    /// <summary>
    /// Model drop onto the remote list: each local SPC node is zipped toward the remote target
    /// without a progress dialog. It does nothing when m_localSelectedNodes is null, and returns
    /// before any reset on KEY_NONE.
    /// </summary>
    private void HandleRemoteModelDropped(object sender, ModelDropEventArgs e)
    {
      e.Handled = true;

      if (this.m_localSelectedNodes != null)
      {
        List<Node> selectedNodes = m_localSelectedNodes;
        Node targetNode = (Node)e.TargetModel;

        if (m_lastPressedKey == PressedKeyType.KEY_NONE)
        {
          return;
        }

        foreach (var selecteNode in selectedNodes)
        {
          if (selecteNode != null && targetNode != null && selecteNode.DeviceType == DeviceType.LocalDevice && targetNode.DeviceType == DeviceType.RemoteDevice && selecteNode.IsSpc)
          {
            Console.WriteLine("StartZip from HandleRemoteModelDropped");

            targetNode.StorageLocation = targetNode.StorageLocation == StorageLocationType.None ? StorageLocationType.SDC : targetNode.StorageLocation;
            ZipFolder(m_archiveDirectoryPath + "\\" + selecteNode.Name + ".7z", selecteNode.Path, selecteNode, targetNode.StorageLocation);
          }
        }

        ((BrightIdeasSoftware.ObjectListView)treeListViewLocalData).SelectedIndex = -1;
        m_localSelectedNodes.Clear();
        m_DragSource = DragDropSource.None;
        buttonExportSpc.Enabled = false;
      }
    }
    #endregion

    #region Functions

    /// <summary>
    /// OpenMeasurementFileFromRemoteDevice
    /// </summary>
    /// <param name="measurementNode"></param>
    private void OpenMeasurementFileFromRemoteDevice(Node measurementNode)
    {
      // m_deviceMode is cleared first, so the check inside the lock passes unless another thread
      // sets it in between.
      m_deviceMode = null;
      if (measurementNode != null)
      {
        // Only .scco and .sccm names are opened, and others are ignored. The parent folder
        // supplies the storage location, and the grandparent's Path goes into the device path.
        // Location SDC, path "p" and name "m.scco" give "SDC:MES:p/measurements:m.scco", with
        // ".index" added for the second read.
        if (measurementNode.Name.EndsWith(".scco") || measurementNode.Name.EndsWith(".sccm"))
        {
          Node rootMeasurementsNode = measurementNode.Parent;
          Node sdcardNode = rootMeasurementsNode.Parent;

          byte[] measurementDatabytes = new byte[0];
          byte[] measurementIndexDatabytes = new byte[0];
          // Device access is serialized with any other code holding senderLock.
          lock (senderLock)
          {
            // OpenConnection shows its own error message when opening fails.
            OpenConnection();
            if (m_deviceMode == null)
            {
              try
              {
                ProgressBar = new DlgProgressBar(MdiParent);
                ProgressBar.Status = "";
                ProgressBar.Show();                
                // Both branches read the same two files. They differ only in which device-info
                // object enters parameter mode.
                if (m_deviceInfo.Device == DeviceInfo.DeviceType.SMCompact)
                {
                  m_deviceMode = this.m_deviceInfo.SMCompactDeviceInfo.device.enterMode(DeviceMode.ParameterMode);
                  measurementDatabytes = ((IParameterMode)m_deviceMode).readBinaryFileWithProgress(rootMeasurementsNode.StorageLocation + ":MES:" + sdcardNode.Path + "/measurements:" + measurementNode.Name, new ProgressHandler(OnProgressCallBackReadOnlineMeasurement));
                  measurementIndexDatabytes = ((IParameterMode)m_deviceMode).readBinaryFileWithProgress(rootMeasurementsNode.StorageLocation + ":MES:" + sdcardNode.Path + "/measurements:" + measurementNode.Name + ".index", new ProgressHandler(OnProgressCallBackReadOnlineMeasurement));
                }
                else
                {
                  m_deviceMode = this.m_deviceInfo.SMCDeviceInfo.device.enterMode(DeviceMode.ParameterMode);
                  measurementDatabytes = ((IParameterMode)m_deviceMode).readBinaryFileWithProgress(rootMeasurementsNode.StorageLocation + ":MES:" + sdcardNode.Path + "/measurements:" + measurementNode.Name, new ProgressHandler(OnProgressCallBackReadOnlineMeasurement));
                  measurementIndexDatabytes = ((IParameterMode)m_deviceMode).readBinaryFileWithProgress(rootMeasurementsNode.StorageLocation + ":MES:" + sdcardNode.Path + "/measurements:" + measurementNode.Name + ".index", new ProgressHandler(OnProgressCallBackReadOnlineMeasurement));
                }
                m_connection.Close();

              }
              catch (Exception)
              {
                  // The connection is closed on failure too. The finally block still hides the
                  // dialog and clears ProgressBar before the return takes effect, so drops are
                  // accepted again.
                  m_connection.Close();
                  MessageBox.Show("Error while openning the file");
                  return;
              }
              finally
              {
                ProgressBar.Invoke(new MethodInvoker(() => ProgressBar.ProgressBarHide()));
                ProgressBar = null;
              }
            }
          }
          MemoryStream measurementDataStream = new MemoryStream(measurementDatabytes);

          CborHelper cborHelper = new CborHelper();
          MeasurementList measurementList;
          // A .scco file is CBOR, loaded from the index and data streams. A .sccm file is JSON
          // text that is deserialized directly.
          if (measurementNode.Name.EndsWith(".scco"))
          {
            MemoryStream measurementIndexDataStream = new MemoryStream(measurementIndexDatabytes);
            measurementList = cborHelper.loadMeasurementData(measurementIndexDataStream, measurementDataStream, measurementNode.Name, true, false);

            // Evaluated once, before any axis is created in the loop. Y axes are built per
            // measurement only when the loaded viewing options had none.
            bool useDefaultForYAxisProperties = measurementList.viewingOptions.yAxisProperties.Count <= 0;
            foreach (Measurement measurement in measurementList.measurements)
            {
              measurement.SyncChannelsWithInputDesc();
              if (useDefaultForYAxisProperties)
              {
                measurementList.viewingOptions.createYAxis(measurement);
              }
            }
          }
          else
          {
            string measurementListJson = new StreamReader(measurementDataStream).ReadToEnd();
            measurementList = (MeasurementList)SerializationHelper.DeserializeObject(typeof(MeasurementList), measurementListJson, true);
          }

          if (measurementList != null)
          {
            // The child window gets the loaded list, a change-detection copy, the file name and
            // the dialog's MDI parent. The parent's action items are then refreshed.
            MDIChild mdiChild = new MDIChild();
            mdiChild.measurementList = measurementList;
            mdiChild.CreateChangeDetectionCopy();
            mdiChild.filename = measurementNode.Name;
            mdiChild.MdiParent = this.m_mdiParent;
            mdiChild.Show();
            mdiChild.Focus();

            m_mdiParent.updateActionItems(true);
          }
        }
      }
    }
    /// <summary>
    /// Creates the SMCConnection on first use and reuses it afterwards. A non-OK open status shows
    /// a localized error, clears the online status message and returns false.
    /// </summary>
    private bool OpenConnection()
    {
      if (m_connection == null)
      {
        m_connection = new SMCConnection();
      }
      ConnectionStatus openResult = m_connection.Open(m_deviceInfo, 0);
      if (openResult != ConnectionStatus.OK)
      {
        MessageBox.Show(StringLoader.getInstance().LoadString("KEY_ERROR_OPEN_CONNECTION"), StringLoader.getInstance().LoadString("KEY_APPLICATION_TITLE"));
        Connection.OnlineStatusMessage("");
        return false;
      }
      return true;
    }
    /// <summary>
    /// For a file whose extension contains ".scco", the ".index", ".preview" and ".preview.index"
    /// companions are deleted in that order after it. Other files fill only the first slot, and
    /// empty slots are skipped. If m.scco has no ".preview", m.scco and m.scco.index are already
    /// gone when "File not found!" returns, and the node stays in the tree. Any exception,
    /// including the rethrown invalid path, ends up in the console log.
    /// </summary>
    private void DeleteLocalItem(Node nodeToDelete)
    {
      try
      {
        if (nodeToDelete != null)
        {
          if (System.IO.File.Exists(nodeToDelete.Path))
          {
            FileInfo deleteFileInfo = null;
            string[] deleteFiles = new string[] { nodeToDelete.Path, "", "", "" };
            FileInfo fileInfo = new FileInfo(nodeToDelete.Path);
            if (fileInfo.Extension.Contains(".scco"))
            {
              deleteFiles[0] = nodeToDelete.Path;
              deleteFiles[1] = nodeToDelete.Path + ".index";
              deleteFiles[2] = nodeToDelete.Path + ".preview";
              deleteFiles[3] = nodeToDelete.Path + ".preview.index";
            }
            foreach (var deleteFile in deleteFiles)
            {
              if (deleteFile != "")
              {
                try
                {
                  deleteFileInfo = new FileInfo(deleteFile);
                }
                catch (Exception)
                {
                  MessageBox.Show("Invalid path");
                  throw;
                }
                if (deleteFileInfo.Exists)
                {
                  System.IO.File.Delete(deleteFile);
                }
                else
                {
                  MessageBox.Show("File not found!");
                  return;
                }
              }
            }
          }
          else if (System.IO.Directory.Exists(nodeToDelete.Path))
          {
            // Directories are removed through DeleteDirectory.
            DeleteDirectory(nodeToDelete.Path);
          }
          else
          {
            Console.WriteLine("File or Directory not found!");
          }
        }
        // Assigning Roots to itself makes the tree list rebuild from its roots after the node is
        // removed from its parent.
        nodeToDelete.Parent.Children.Remove(nodeToDelete);
        this.treeListViewLocalData.Roots = this.treeListViewLocalData.Roots;

        RefreshLocalTreeList();
      }
      catch (Exception e)
      {
        Console.WriteLine("DeleteLocalItem exception : {0}", e.Message);
      }
    }
    #endregion

    #region File Transfer

    /// <summary>
    /// Copys SPC to given location 
    /// </summary>
    /// <param name="spcToBeTransfered"></param>
    /// <param name="storageLocationType"></param>
    /// <param name="destination"></param>
    public void CopySpcToRemoteDevice(Node spcToBeTransfered, StorageLocationType storageLocationType, Node destination)
    {
      // Wraps the node, storage location, destination and completion callback in one object passed
      // to the worker thread. The thread is kept in m_workerThreads, and no thread starts when the
      // node is null.
      SpcTransferDataToRemote transferData = new SpcTransferDataToRemote(spcToBeTransfered, storageLocationType, destination, SpcTransferCompleteToRemoteDeviceCallback);
      if (spcToBeTransfered != null)
      {
        Thread trans = new Thread(doSpcCopyToRemoteDevice);
        trans.Priority = ThreadPriority.AboveNormal;

        m_workerThreads.Add(trans);
        // After Start, the busy wait blocks the UI thread until the worker thread has started.
        trans.Start(transferData);
        while ((trans.ThreadState & ThreadState.Unstarted) != 0) ;
      }
    }

    /// <summary>
    /// Copies spc from the remote device
    /// </summary>
    /// <param name="spcToBeTransfered"></param>
    /// <param name="spcTransferPlace"></param>
    public void CopySpcFromRemoteDevice(Node spcToBeTransfered, Node spcTransferPlace)
    {
      // Same pattern as the copy to the device, with SpcTransferCompleteToLocalCallback as
      // completion. A null destination is passed on as given.
      SpcTransferDataToLocal transferData = new SpcTransferDataToLocal(spcToBeTransfered, spcTransferPlace, SpcTransferCompleteToLocalCallback);
      if (spcToBeTransfered != null)
      {
        Thread trans = new Thread(doSpcCopyFromRemoteDevice);
        trans.Priority = ThreadPriority.AboveNormal;
        m_workerThreads.Add(trans);
        // After Start, the busy wait blocks the UI thread until the worker thread has started.
        trans.Start(transferData);
        while ((trans.ThreadState & ThreadState.Unstarted) != 0) ;

      }
    }
    #endregion

    //---------------------------- Events End ------------------------
    #endregion
  }
}
