/*
 * Handles the file manager dialog's user events for moving SPC data between a local workspace
 * tree, a remote device tree and a folder in an embedded browser panel. Drag state lives in
 * m_DragSource and the two selected-node lists. A remote ItemDrag records the selection and sets
 * the transfer flag, and a drop on the local tree then checks that all items share one kind before
 * starting copies from the device. A local drag that leaves the browser panel copies or zips the
 * local selection into m_str_FileBrowserPath. A non-null ProgressBar marks a running transfer: new
 * drags are ignored while it is set, and the progress callbacks push percentages to it and to the
 * MDI parent's status strip.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using SensoWin.Communication;
using SensoWin.Utilities;
using System.Collections.Specialized;
using System.Runtime.ExceptionServices;
using System.Security;
using BrightIdeasSoftware;

namespace SensoWin.ViewClasses
{
    public partial class DlgFileManager : Form
    {
        private void treeListViewRemoteData_DragDrop(object sender, DragEventArgs e)
        {

            // Dropping remote items back onto the remote tree cancels the pending transfer, so the
            // flag and the paste menu item set in ItemDrag are turned off again.
            if (m_DragSource == DragDropSource.Remote)
            {
                m_DragSource = DragDropSource.None;
                m_localToRemoteDeviceTransferEnabled = false;
                this.localPasteToolStripMenuItem.Enabled = false;
            }

        }

        private void treeListViewRemoteData_DragLeave(object sender, EventArgs e)
        {
            Console.WriteLine("treeListViewRemoteData_DragLeave");
            // Only a drag not yet tied to a source is claimed as remote here; a local drag passing
            // over this view keeps its Local source.
            if (m_DragSource == DragDropSource.None)
            {
                m_DragSource = DragDropSource.Remote;
                Console.WriteLine("treeListViewRemoteData_DragLeave set DragDropSource.Remote");
            }
        }

        /// <summary>
        /// Starts a drag from the remote tree and records which remote nodes will be transferred if
        /// they are dropped on the local tree.
        /// </summary>
        private void treeListViewRemoteData_ItemDrag(object sender, ItemDragEventArgs e)
        {
            m_DragSource = DragDropSource.Remote;
            ObjectListView objectListViewRemoteData = (ObjectListView)(object)treeListViewRemoteData;

            // Nothing is recorded while ProgressBar is set, so a second transfer cannot start
            // during a running one; in that case the flags keep whatever state the previous drag
            // left.
            if (objectListViewRemoteData.SelectedObjects != null && ProgressBar == null)
            {
                // The flag is set first and then cleared if any selected node is not an SPC,
                // measurement, media or template item. Example: one measurement and one plain
                // folder node leave it false.
                m_localToRemoteDeviceTransferEnabled = true;
                this.localPasteToolStripMenuItem.Enabled = true;
                m_remoteSelectedNodes.Clear();
                foreach (Node node in objectListViewRemoteData.SelectedObjects)
                {
                    // The Contains check keeps a node that SelectedObjects reports twice from
                    // being queued twice.
                    if (!m_remoteSelectedNodes.Contains(node))
                    {
                        m_remoteSelectedNodes.Add(node);
                        if (!node.IsSpc && !node.IsMeasurement && !node.IsMedia && !node.IsTemplate)
                        {
                            m_localToRemoteDeviceTransferEnabled = false;
                            this.localPasteToolStripMenuItem.Enabled = false;
                        }
                    }
                }
            }
            Console.WriteLine("treeListViewRemoteData_ItemDrag set DragDropSource.Remote");
        }

        /// <summary>
        /// Lets the user pick a workspace folder, prepares its marker file and subfolders, stores
        /// the path in the settings and reloads the local tree.
        /// </summary>
        private void buttonPathDirectory_Click(object sender, EventArgs e)
        {
            if (this.folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                String workSpaceDirectoryPath = this.folderBrowserDialog1.SelectedPath;

                String[] directories = Directory.GetDirectories(workSpaceDirectoryPath);
                String[] files = Directory.GetFiles(workSpaceDirectoryPath);

                // && binds tighter than ||, so the folder is accepted when it is completely empty
                // or when it already holds the workspace marker file. Example: a folder holding
                // only an unrelated text file is rejected.
                bool validWorkSpaceBool = directories.Length == 0 && files.Length == 0 ||
                                          Enumerable.Contains(files, workSpaceDirectoryPath + "\\" + m_sensoWinWorkspaceIdentifier);

                if (validWorkSpaceBool)
                {
                    FileInfo t = new FileInfo(workSpaceDirectoryPath + "\\" + m_sensoWinWorkspaceIdentifier);
                    // An empty folder gets the marker now, so the next time it is chosen it passes
                    // the check through the marker instead of the emptiness test.
                    if (!t.Exists)
                    {
                        t.Create().Close();
                        t.Attributes = FileAttributes.Hidden;
                    }

                    m_sensoWinDirectoryPath = workSpaceDirectoryPath;
                    // The identifier fields are appended to the workspace path without adding a
                    // separator.
                    m_spcDirectoryPath = m_sensoWinDirectoryPath + m_spcDirectoryPathIdentifier;
                    m_archiveDirectoryPath = m_sensoWinDirectoryPath + m_archiveDirectoryPathIdentifier;

                    if (!Directory.Exists(m_spcDirectoryPath))
                    {
                        Directory.CreateDirectory(m_spcDirectoryPath);
                    }

                    if (!Directory.Exists(m_archiveDirectoryPath))
                    {
                        Directory.CreateDirectory(m_archiveDirectoryPath);
                    }

                    // The chosen path is written into the shared settings instance and serialized,
                    // so it is kept beyond this dialog.
                    BasicSettings instance = BasicSettings.getInstance();
                    instance.WorkspacePath = m_sensoWinDirectoryPath;
                    BasicSettings.SerializeObject(instance);

                    RefreshLocalTreeList();

                }
                else
                {
                    MessageBox.Show(StringLoader.getInstance().LoadString("KEY_DLG_FILE_MANAGER_WORKSPACE_NOT_VALID"));
                }
            }
        }

        private void comboBoxDrives_DropDownClosed(object sender, EventArgs e)
        {

            // With an entry selected, the browser goes to the raw drive name stored at the same
            // index in m_drivesList, not to the display text with forward slashes.
            if (this.comboBoxDrives.SelectedIndex != -1)
            {
                this.webBrowser.Url = new Uri(m_drivesList.ElementAt(this.comboBoxDrives.SelectedIndex));
            }
            else
            {
                // With nothing selected, the first entry is replaced by the browser's current URL
                // so the box shows where the browser is.
                this.comboBoxDrives.Items[0] = this.webBrowser.Url.ToString();
            }
        }

        private void webBrowser_Navigated(object sender, WebBrowserNavigatedEventArgs e)
        {
            if (this.comboBoxDrives.SelectedIndex != -1)
            {
                // The selected entry's text is replaced by the navigated URL with its first eight
                // characters dropped.
                this.comboBoxDrives.Items[this.comboBoxDrives.SelectedIndex] = this.webBrowser.Url.ToString().Substring(8);
            }
            else if (this.comboBoxDrives.Items.Count != 0)
            {
                this.comboBoxDrives.Items[0] = this.webBrowser.Url.ToString();
            }

            this.webBrowser.Focus();
        }

        /// <summary>
        /// Rebuilds the drive list each time the box opens, so drives added or removed since the
        /// last opening appear.
        /// </summary>
        private void comboBoxDrives_DropDown(object sender, EventArgs e)
        {
            this.comboBoxDrives.Items.Clear();
            m_drivesList.Clear();
            foreach (DriveInfo drive in DriveInfo.GetDrives())
            {
                // Fixed drives show only their name; any other drive type has its type appended to
                // the display text.
                if (drive.DriveType == DriveType.Fixed)
                {
                    this.comboBoxDrives.Items.Add(drive.Name.Replace("\\", "/"));
                }
                else
                {
                    this.comboBoxDrives.Items.Add(drive.Name.Replace("\\", "/") + " " + drive.DriveType.ToString());
                }
                // m_drivesList is cleared together with the combo box, so its indexes match the
                // combo box items.
                m_drivesList.Add(drive.Name);
            }
        }

        /// <summary>
        /// Creates a new local SPC folder with its measurements, templates and media subfolders and
        /// an empty JSON file, adds it under the first root node and opens its label for renaming.
        /// </summary>
        private void ButtonAddNewSpc_Click(object sender, EventArgs e)
        {
            Node localSpc = new Node();
            List<int> list = new List<int>();
            string baseSpcName = "new SPC";
            // Builds the next free number for "new SPC". Example: children "new SPC" and "new
            // SPC2" give 0 (empty suffix does not parse) and 2, so the new name is "new SPC3";
            // with no match the plain base name is used.
            foreach (Node child in m_localTreeViewData[0].Children)
            {
                // Contains matches the base text anywhere in the name, but the suffix is cut after
                // the first baseSpcName.Length characters, so a name whose tail after that point
                // is not a number counts as 0.
                if (child.Name.Contains(baseSpcName) && child.Name.Length >= baseSpcName.Length)
                {
                    int result;
                    if (int.TryParse(child.Name.Substring(baseSpcName.Length), out result))
                    {
                        list.Add(result);
                    }
                    else
                    {
                        list.Add(0);
                    }
                }
            }

            if (list.Count > 0)
            {
                localSpc.Name = baseSpcName + (list.Max() + 1);
            }
            else
            {
                localSpc.Name = baseSpcName;
            }

            localSpc.Parent = m_localTreeViewData[0];
            // The node's Path is built from the parent's path and the new name, and the folders
            // below are created at that same location.
            localSpc.Path = localSpc.Parent.Path + "\\" + localSpc.Name;
            localSpc.IsSpc = true;
            localSpc.IsMeasurement = false;
            localSpc.IsTemplate = false;
            localSpc.IsMedia = false;
            localSpc.DeviceType = DeviceType.LocalDevice;

            // The new SPC becomes the only local selection, and export is disabled until the user
            // selects again.
            m_localSelectedNodes.Clear();
            buttonExportSpc.Enabled = false;
            m_localSelectedNodes.Add(localSpc);
            // The node is added to the tree before the folders exist; if creating them throws, it
            // stays in the tree with fewer children and the error only goes to the console.
            m_localTreeViewData[0].Children.Add(localSpc);
            try
            {
                Directory.CreateDirectory(localSpc.Parent.Path + "\\" + localSpc.Name);
                Directory.CreateDirectory(localSpc.Parent.Path + "\\" + localSpc.Name + "\\measurements");
                Node nodeMeasurement = new Node("measurements", "", "", "", localSpc);
                nodeMeasurement.IsSpc = false;
                nodeMeasurement.IsMeasurement = false;
                nodeMeasurement.IsTemplate = false;
                nodeMeasurement.IsMedia = false;
                nodeMeasurement.Path = localSpc.Path + "\\measurements";
                nodeMeasurement.DeviceType = DeviceType.LocalDevice;

                Directory.CreateDirectory(localSpc.Parent.Path + "\\" + localSpc.Name + "\\templates");
                Node nodeTemplate = new Node("templates", "", "", "", localSpc);
                nodeTemplate.IsSpc = false;
                nodeMeasurement.IsMeasurement = false;
                nodeMeasurement.IsTemplate = false;
                nodeMeasurement.IsMedia = false;
                nodeTemplate.Path = localSpc.Path + "\\templates";
                nodeTemplate.DeviceType = DeviceType.LocalDevice;

                Directory.CreateDirectory(localSpc.Parent.Path + "\\" + localSpc.Name + "\\media");
                Node nodeMedia = new Node("media", "", "", "", localSpc);
                nodeMedia.IsSpc = false;
                nodeMeasurement.IsMeasurement = false;
                nodeMeasurement.IsTemplate = false;
                nodeMeasurement.IsMedia = false;
                nodeMedia.Path = localSpc.Path + "\\media";
                nodeMedia.DeviceType = DeviceType.LocalDevice;

                // The JSON file sits inside the new SPC folder and carries the SPC's own name.
                File.Create(localSpc.Path + "\\" + localSpc.Name + ".json").Close();

                // Children are added in the order measurements, media, templates.
                localSpc.Children.Add(nodeMeasurement);
                localSpc.Children.Add(nodeMedia);
                localSpc.Children.Add(nodeTemplate);
                localSpc.DeviceType = DeviceType.LocalDevice;
            }
            catch (System.Exception exception)
            {
                Console.WriteLine("ButtonAddNewSpc_Click exception : {0}", exception.Message);
            }

            // Reassigning Roots makes the tree list rebuild its rows from m_localTreeViewData so
            // the new child shows up.
            treeListViewLocalData.Roots = m_localTreeViewData;
            var t1 = treeListViewLocalData.Items.Count;
            var o = treeListViewLocalData.GetModelObject(0);
            // Expanding the first root puts its children, including the new SPC, into the visible
            // Items so its row can be found by text.
            treeListViewLocalData.Expand(o);
            var t2 = treeListViewLocalData.Items.Count;
            m_editNewSpc = true;
            var newSpcSelectedIndex = 0;
            // Searches the visible rows for the new name; if none matches, the index stays 0 and
            // the first row is opened for editing.
            for (int i=0; i<treeListViewLocalData.Items.Count; ++i)
            {
                var t = treeListViewLocalData.Items[i].Text;
                if (treeListViewLocalData.Items[i].Text == localSpc.Name)
                {
                    newSpcSelectedIndex = i;
                    break;
                }
            }
            // Label editing is switched on just before BeginEdit so the user can rename the new
            // SPC in place.
            treeListViewLocalData.LabelEdit = true;
            treeListViewLocalData.Items[newSpcSelectedIndex].BeginEdit();
        }

        private void tableLayoutPanel1_Paint(object sender, PaintEventArgs e)
        {

        }

        private void tableLayoutPanel5_Paint(object sender, PaintEventArgs e)
        {

        }

        private void tableLayoutPanel3_Paint(object sender, PaintEventArgs e)
        {

        }

        private void tableLayoutPanel4_Paint(object sender, PaintEventArgs e)
        {

        }

        private void tableLayoutPanel1_Paint_1(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Handles a drop on the local tree: it copies the remote selection recorded in
        /// treeListViewRemoteData_ItemDrag into the local workspace, after checking kinds and drop
        /// target.
        /// </summary>
        private void treeListViewLocalData_DragDrop(object sender, DragEventArgs e)
        {
            var simpleDropSink = (SimpleDropSink)treeListViewLocalData.DropSink;
            Node dropedOnNode = null;
            // The drop target is looked up by DropTargetIndex in FilteredObjects, the list of rows
            // currently shown; without a target item dropedOnNode stays null.
            if (null != simpleDropSink.DropTargetItem)
            {
                dropedOnNode = treeListViewLocalData.FilteredObjects.Cast<Node>().ElementAt(simpleDropSink.DropTargetIndex);
            }

            if (m_localToRemoteDeviceTransferEnabled == true)
            {
                // Each flag records that at least one node of that kind was seen; a valid
                // selection has exactly one of them set.
                bool measurementOnly = false, templateOnly = false, mediaOnly = false, spcOnly = false;

                foreach (Node n in m_remoteSelectedNodes)
                {
                    // Measurement, template and media items stored on USB1 or USB2 skip their own
                    // branch; such a node counts only if it is an SPC, and otherwise it clears all
                    // flags and ends the scan.
                    if (n.IsMeasurement == true && n.StorageLocation != StorageLocationType.USB1 && n.StorageLocation != StorageLocationType.USB2)
                    {
                        measurementOnly = true;
                    }
                    else if (n.IsTemplate == true && n.StorageLocation != StorageLocationType.USB1 && n.StorageLocation != StorageLocationType.USB2)
                    {
                        templateOnly = true;
                    }
                    else if (n.IsMedia == true && n.StorageLocation != StorageLocationType.USB1 && n.StorageLocation != StorageLocationType.USB2)
                    {
                        mediaOnly = true;
                    }
                    else if (n.IsSpc == true)
                    {
                        spcOnly = true;
                    }
                    else
                    {
                        spcOnly = false;
                        mediaOnly = false;
                        templateOnly = false;
                        measurementOnly = false;
                        break;
                    }
                }

                // Exactly one flag must be set. Example: two measurements pass; a measurement
                // together with a template sets two flags and fails; an empty selection sets none
                // and also fails with the selected-type warning.
                if ((measurementOnly && !templateOnly && !mediaOnly && !spcOnly) ||
                    (!measurementOnly && templateOnly && !mediaOnly && !spcOnly) ||
                    (!measurementOnly && !templateOnly && mediaOnly && !spcOnly) ||
                    (!measurementOnly && !templateOnly && !mediaOnly && spcOnly))
                {
                    // The progress bar is opened before any copy starts, and its presence also
                    // blocks new drags in both trees.
                    ProgressBar = new DlgProgressBar(this.MdiParent);
                    ProgressBar.Show();

                    bool progressTaskCreated = false;
                    m_numberOfFiles = 0;

                    // SPCs are copied without checking the drop target, so they may be dropped
                    // anywhere in the local tree, even with no row under the pointer.
                    if (spcOnly)
                    {
                        foreach (Node node in m_remoteSelectedNodes)
                        {
                            m_numberOfFiles = m_numberOfFiles + 1;
                            progressTaskCreated = true;
                            this.CopySpcFromRemoteDevice(node, dropedOnNode);
                        }
                    }
                    else if (dropedOnNode != null)
                    {
                        // Single files need a target of the same kind, either a node of that kind
                        // or the folder named "measurements", "templates" or "media". Example:
                        // measurements dropped on a "media" folder show the location-type warning.
                        if ((measurementOnly && !templateOnly && !mediaOnly && (dropedOnNode.IsMeasurement || dropedOnNode.Name == "measurements")) ||
                            (!measurementOnly && templateOnly && !mediaOnly && (dropedOnNode.IsTemplate || dropedOnNode.Name == "templates")) ||
                            (!measurementOnly && !templateOnly && mediaOnly && (dropedOnNode.IsMedia || dropedOnNode.Name == "media")))
                        {
                            foreach (Node node in m_remoteSelectedNodes)
                            {
                                m_numberOfFiles = m_numberOfFiles + 1;
                                progressTaskCreated = true;
                                this.CopySpcFromRemoteDevice(node, dropedOnNode);
                            }
                        }
                        else
                        {
                            // On a rejected target the progress bar is closed and cleared before
                            // the warning, so a new drag is possible again.
                            ProgressBar.Close();
                            ProgressBar = null;
                            MessageBox.Show(StringLoader.getInstance().LoadString("KEY_DLG_FILE_MANAGER_WARNING_LOCATION_TYPE_ERROR"));
                            return;
                        }
                    }
                    else
                    {
                        ProgressBar.Close();
                        ProgressBar = null;
                        MessageBox.Show(StringLoader.getInstance().LoadString("KEY_DLG_FILE_MANAGER_WARNING_PATH_ERROR"));
                        return;
                    }

                    // If no copy was started, the progress bar opened above is closed here.
                    if (!progressTaskCreated)
                    {
                        ProgressBar.Close();
                        ProgressBar = null;
                    }
                }
                else
                {
                    MessageBox.Show(StringLoader.getInstance().LoadString("KEY_DLG_FILE_MANAGER_WARNING_SELECTED_TYPE_ERROR"));
                    return;
                }

                // After the copies are started, both selections and the transfer flag are reset,
                // so a later drop does not repeat them.
                m_localToRemoteDeviceTransferEnabled = false;
                this.localPasteToolStripMenuItem.Enabled = false;
                m_remoteSelectedNodes.Clear();
                m_localSelectedNodes.Clear();
                buttonExportSpc.Enabled = false;
            }
        }

        /// <summary>
        /// A click on the image of the olvColumn10 column deletes the local item at once; holding
        /// Ctrl skips the delete.
        /// </summary>
        private void treeListViewLocalData_CellClick(object sender, CellClickEventArgs e)
        {
            if (e == null || e.Column == null || e.Column.AspectName == null)
                return;

            if (e.Column.AspectName == this.olvColumn10.AspectName &&
                e.HitTest.HitTestLocation == HitTestLocation.Image &&
                ((Control.ModifierKeys & Keys.Control) != Keys.Control))
            {
                Node selectedNode = e.Model as Node;
                if (selectedNode != null)
                {
                    String tmpNodePath = selectedNode.Path;
                    // Nodes with no path are left alone, since there is nothing on disk to remove.
                    if (tmpNodePath != null && tmpNodePath != "")
                    {
                        DeleteLocalItem(selectedNode);
                    }
                }
            }
        }

        private void treeListViewRemoteData_CellClick(object sender, CellClickEventArgs e)
        {
            if (e == null || e.Column == null || e.Column.AspectName == null)
                return;

            // Same hit test as the local tree, but a remote delete only runs after the user
            // confirms in DlgUserConfirmationDialog.
            if (e.Column.AspectName == this.olvColumn10.AspectName &&
                e.HitTest.HitTestLocation == HitTestLocation.Image &&
                ((Control.ModifierKeys & Keys.Control) != Keys.Control))
            {
                Node selectedNode = e.Model as Node;
                if (selectedNode != null)
                {
                    String tmpNodePath = selectedNode.Path;
                    if (tmpNodePath != null && tmpNodePath != "")
                    {
                        DlgUserConfirmationDialog userConfirmationDialog = new DlgUserConfirmationDialog();
                        if (userConfirmationDialog.ShowDialog(this) == DialogResult.OK)
                        {
                            this.DeleteRemoteSpc(selectedNode);
                        }
                        // Both selections are cleared whether or not the user confirmed, so a
                        // later drag starts from an empty list.
                        m_remoteSelectedNodes.Clear();
                        m_localSelectedNodes.Clear();
                        buttonExportSpc.Enabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// Goes through every worker thread recorded in m_workerThreads, calls Abort on each one
        /// still alive, then empties the list.
        /// </summary>
        private void DlgFileManager_FormClosed(object sender, FormClosedEventArgs e)
        {
            foreach (Thread thread in this.m_workerThreads)
            {
                if (thread.IsAlive)
                {
                    thread.Abort();
                }
            }
            m_workerThreads.Clear();
        }

        /// <summary>
        /// Starts a drag from the local tree, but only while no transfer is running.
        /// </summary>
        private void treeListViewLocalData_ItemDrag(object sender, ItemDragEventArgs e)
        {
            if (ProgressBar == null)
            {
                m_DragSource = DragDropSource.Local;
                Console.WriteLine("treeListViewLocalData_ItemDrag set DragDropSource.Local");
                StringCollection selectedFilePaths = new StringCollection();
                ObjectListView objectListViewLocalData = (ObjectListView)(object)treeListViewLocalData;
                if (objectListViewLocalData.SelectedObjects != null)
                {
                    foreach (Node node in objectListViewLocalData.SelectedObjects)
                    {
                        // m_localSelectedNodes is not cleared here, so nodes from earlier drags
                        // stay until one of the handlers that clear it runs.
                        if (!m_localSelectedNodes.Contains(node))
                        {
                            m_localSelectedNodes.Add(node);
                        }
                        // A path holding ".scco" also adds its .index, .preview and .preview.index
                        // files to the drop list so the files travel together.
                        if (node.Path.Contains(".scco"))
                        {
                            selectedFilePaths.Add(node.Path);
                            selectedFilePaths.Add(node.Path + ".index");
                            selectedFilePaths.Add(node.Path + ".preview");
                            selectedFilePaths.Add(node.Path + ".preview.index");
                        }
                        else
                        {
                            selectedFilePaths.Add(node.Path);
                        }
                    }
                }

                DataObject dataObject = new DataObject();
                dataObject.SetFileDropList(selectedFilePaths);
                // The text "DragFromLocalTreeList" travels with the file list and marks the drag
                // as coming from this tree.
                dataObject.SetText("DragFromLocalTreeList");
                // Control.DoDragDrop does not return until the drag operation ends, so the drop or
                // leave handlers run while this call is still active.
                this.treeListViewLocalData.DoDragDrop(dataObject, DragDropEffects.Copy);
            }
        }

        private void tableLayoutPanelLeftSideExplorers_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void treeListViewLocalData_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void treeListViewRemoteData_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Shows a message on the status strip of the MDI parent; the cast requires this form's
        /// MdiParent to be a SensoWin.MDIParent.
        /// </summary>
        private void updateTransferState(string message)
        {
            ((SensoWin.MDIParent)this.MdiParent).UpdateStatusStripText(message);
        }

        /// <summary>
        /// Lets the user pick the target folder for local-to-browser copies; the dialog always
        /// opens at the SPC directory.
        /// </summary>
        private void comboBoxDrives_MouseDown(object sender, MouseEventArgs e)
        {
            FolderBrowserDialog fb = new FolderBrowserDialog();
            // m_str_FileBrowserPath is set to the SPC directory before the dialog opens, so it
            // keeps that value when the user cancels.
            m_str_FileBrowserPath = m_spcDirectoryPath;
            fb.SelectedPath = m_str_FileBrowserPath;

            if (fb.ShowDialog() == DialogResult.OK)
            {
                this.m_str_FileBrowserPath = fb.SelectedPath;
                this.comboBoxDrives.Text = this.m_str_FileBrowserPath;
                // The chosen folder becomes the target used by
                // tableLayoutPanelWindowsBrowser_DragLeave and is shown in the browser.
                this.LoadWebBrowser(this.m_str_FileBrowserPath);
            }
        }

        private void buttonSelectDevice_Click(object sender, EventArgs e)
        {
                        ((SensoWin.MDIParent)this.MdiParent).SelectDeviceStartConnection();
        }

        /// <summary>
        /// Progress callback for reads from the device; Invoke runs the progress bar update on the
        /// thread that owns the progress bar.
        /// </summary>
        private void OnProgressCallBackRead(int progress)
        {
            string fileTransferOngoing = StringLoader.getInstance().LoadString("KEY_DLG_FILE_MANAGER_TRANSFERING_FROM_REMOTE");
            // The IsDisposed and Disposing checks keep Invoke from running on a progress bar that
            // is closed or closing.
            if (ProgressBar != null && !ProgressBar.IsDisposed && !ProgressBar.Disposing)
            {
                ProgressBar.Invoke(new MethodInvoker(() =>
                {
                    ProgressBar.Progress = progress;
                    ProgressBar.Status = fileTransferOngoing;
                }));
            }
            Console.WriteLine("Transfering archive from SMC !");
            // The status strip shows the status text followed by the percentage. Example: progress
            // 42 gives the text, a space and "42%".
            updateTransferState(fileTransferOngoing.PadRight(fileTransferOngoing.Length) + " " + progress + "%");
        }

        /// <summary>
        /// Read callback that sets the progress bar directly on the calling thread, and calls
        /// Refresh so the new value is painted at once.
        /// </summary>
        private void OnProgressCallBackReadOnlineMeasurement(int progress)
        {
            string fileTransferOngoing = StringLoader.getInstance().LoadString("KEY_DLG_FILE_MANAGER_TRANSFERING_FROM_REMOTE");
            if (ProgressBar != null && !ProgressBar.IsDisposed)
            {
                ProgressBar.Progress = progress;
                ProgressBar.Status = fileTransferOngoing;
                ProgressBar.Refresh();
            }
            Console.WriteLine("Transfering archive from SMC !");
            updateTransferState(fileTransferOngoing.PadRight(fileTransferOngoing.Length) + " " + progress + "%");
        }

        /// <summary>
        /// Progress callback for writes to the device; it uses the same Invoke pattern as the read
        /// callback, with the to-remote status text.
        /// </summary>
        private void OnProgressCallBackWrite(int progress)
        {
            string fileTransferOngoing = StringLoader.getInstance().LoadString("KEY_DLG_FILE_MANAGER_TRANSFERING_TO_REMOTE");
            if (ProgressBar != null && !ProgressBar.IsDisposed)
            {
                ProgressBar.Invoke(new MethodInvoker(() =>
                {
                    ProgressBar.Progress = progress;
                    ProgressBar.Status = fileTransferOngoing;
                }));
            }
            Console.WriteLine("Transfering archive/file(s) to SMC !");
            updateTransferState(fileTransferOngoing.PadRight(fileTransferOngoing.Length) + " " + progress + "%");
        }

        /// <summary>
        /// A local drag that leaves the browser panel is treated as a drop into
        /// m_str_FileBrowserPath: the local selection is checked for a single kind and then copied
        /// or zipped there.
        /// </summary>
        private void tableLayoutPanelWindowsBrowser_DragLeave(object sender, EventArgs e)
        {
            try
            {
                if (m_DragSource == DragDropSource.Local)
                {
                    List<Node> selectedLocalNodes = this.m_localSelectedNodes;
                    m_numberOfFiles = 0;

                    bool measurementOnly = false, templateOnly = false, mediaOnly = false, spcOnly = false;

                    // Same kind check as the remote drop, but without the USB storage test. Any
                    // node of no known kind clears all flags and fails the check.
                    foreach (Node n in selectedLocalNodes)
                    {
                        if (n.IsMeasurement == true)
                        {
                            measurementOnly = true;
                        }
                        else if (n.IsTemplate == true)
                        {
                            templateOnly = true;
                        }
                        else if (n.IsMedia == true)
                        {
                            mediaOnly = true;
                        }
                        else if (n.IsSpc == true)
                        {
                            spcOnly = true;
                        }
                        else
                        {
                            spcOnly = false;
                            mediaOnly = false;
                            templateOnly = false;
                            measurementOnly = false;
                            break;
                        }
                    }

                    if ((measurementOnly && !templateOnly && !mediaOnly && !spcOnly) ||
                    (!measurementOnly && templateOnly && !mediaOnly && !spcOnly) ||
                    (!measurementOnly && !templateOnly && mediaOnly && !spcOnly) ||
                    (!measurementOnly && !templateOnly && !mediaOnly && spcOnly))
                    {
                        // SPCs are zipped one by one into "<name>.spc" in the target folder, with
                        // a progress bar shown for the transfer.
                        if (spcOnly)
                        {
                            this.ProgressBar = new DlgProgressBar(this.MdiParent);
                            this.ProgressBar.Status = "";
                            this.ProgressBar.Show();
                            foreach (Node node in selectedLocalNodes)
                            {
                                m_numberOfFiles = m_numberOfFiles + 1;
                                this.ZipFolderTmp(m_str_FileBrowserPath + "\\" + node.Name + ".spc", node.Path);
                            }
                        }
                        else if (measurementOnly)
                        {
                            foreach (Node node in selectedLocalNodes)
                            {
                                // Measurements are copied as Name plus Extension, and the last
                                // argument true overwrites an existing file of that name.
                                File.Copy(node.Path, m_str_FileBrowserPath + "\\" + node.Name  + node.Extension, true);
                                // For .scco measurements the three side files are copied as well,
                                // using the same names that treeListViewLocalData_ItemDrag adds to
                                // the drop list.
                                if (node.Extension == ".scco")
                                {
                                    File.Copy(node.Path + ".index",
                                              m_str_FileBrowserPath + "\\" + node.Name + node.Extension + ".index", true);
                                    File.Copy(node.Path + ".preview",
                                              m_str_FileBrowserPath + "\\" + node.Name + node.Extension + ".preview", true);
                                    File.Copy(node.Path + ".preview.index",
                                              m_str_FileBrowserPath + "\\" + node.Name + node.Extension + ".preview.index", true);
                                }
                            }
                            updateTransferState(StringLoader.getInstance().LoadString("KEY_DLG_FILE_MANAGER_TRANSFER_SUCCESSFUL"));
                            // The one-second sleep holds the UI thread so the success message
                            // stays visible before it is replaced.
                            Thread.Sleep(1000);
                            updateTransferState(StringLoader.getInstance().LoadString(" "));
                        }
                        else
                        {
                            // Templates and media are copied as single files, with no side files.
                            foreach (Node node in selectedLocalNodes)
                            {
                                File.Copy(node.Path, m_str_FileBrowserPath + "\\" + node.Name + node.Extension, true);
                            }
                            updateTransferState(StringLoader.getInstance().LoadString("KEY_DLG_FILE_MANAGER_TRANSFER_SUCCESSFUL"));
                            Thread.Sleep(1000);
                            updateTransferState(StringLoader.getInstance().LoadString(" "));
                        }
                    }
                    else
                    {
                        updateTransferState(StringLoader.getInstance().LoadString("KEY_DLG_FILE_MANAGER_WARNING_SELECTED_TYPE_ERROR"));
                        Thread.Sleep(1000);
                        updateTransferState(StringLoader.getInstance().LoadString(" "));
                    }

                    // Clearing the selection, the source and the export button ends this drag, so
                    // leaving the panel again does not copy a second time.
                    this.treeListViewLocalData.SelectedIndex = -1;
                    this.m_localSelectedNodes.Clear();
                    m_DragSource = DragDropSource.None;
                    buttonExportSpc.Enabled = false;
                }
            }
            catch (System.Exception)
            {
                // On any exception the drag state is reset and a shown progress bar is hidden, so
                // later drags are not blocked by a leftover ProgressBar.
                m_DragSource = DragDropSource.None;
                this.m_localSelectedNodes.Clear();
                this.buttonExportSpc.Enabled = false;
                this.treeListViewLocalData.SelectedIndex = -1;
                if (this.ProgressBar != null && !this.ProgressBar.IsDisposed)
                {
                    this.ProgressBar.Invoke(new MethodInvoker(() =>
                    {
                        this.ProgressBar.ProgressBarHide();
                    }));
                    this.ProgressBar = null;
                }
                Console.WriteLine("Transfer failed !");
            }
        }

        private void tableLayoutPanelWindowsBrowser_DragEnter(object sender, DragEventArgs e)
        {
            if (m_DragSource == DragDropSource.Local)
            {
                DataObject data = new DataObject();
                treeListViewLocalData.DoDragDrop(data, DragDropEffects.None);
            }
        }

        /// <summary>
        /// Any mouse movement over the browser panel drops the local selection and disables export.
        /// </summary>
        private void tableLayoutPanelWindowsBrowser_MouseMove(object sender, MouseEventArgs e)
        {
            this.treeListViewLocalData.SelectedIndex = -1;
            this.m_localSelectedNodes.Clear();
            this.buttonExportSpc.Enabled = false;
        }

        /// <summary>
        /// Reloads the remote tree; the button stays disabled while this runs and is enabled again
        /// in finally, even after the early return.
        /// </summary>
        private void refreshButton_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                refreshButton.Enabled = false;
                // With no device connection there is nothing to refresh, and the return still
                // passes through the finally block.
                if (null == m_connection)
                {
                    return;
                }

                // senderLock is held around the reload, and waiting for it stops after
                // UNZIP_WAIT_TIME; if it cannot be taken in that time, the refresh is skipped
                // without a message.
                if (Monitor.TryEnter(this.senderLock, UNZIP_WAIT_TIME))
                {
                    try
                    {
                        RefreshRemoteTreeList();
                    }
                    finally
                    {
                        // The inner finally releases senderLock even when RefreshRemoteTreeList
                        // throws; the outer catch then drops that exception.
                        Monitor.Exit(this.senderLock);
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                refreshButton.Enabled = true;
            }
        }


        protected override void Dispose(bool disposing)
        {

            // The reference to the main window is cleared before disposing so the closed dialog
            // holds none; the MDI parent is left to the form itself, since Mono fails on closing an
            // MDI child whose parent was cleared while it was disposed.
                this.m_mdiParent = null;
            // components holds the designer-created components of the form and is disposed only on
            // an explicit dispose, not during finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
