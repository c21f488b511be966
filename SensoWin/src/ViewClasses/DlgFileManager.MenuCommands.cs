/*
 * Backs the context menus, keyboard shortcuts and export button of a two-pane file manager, where
 * one tree lists local data and the other lists a remote device. The handlers share state kept on
 * the form: the local and remote selections, the m_selectedLocalToCopy snapshot, and three
 * transfer flags. Copy handlers set those flags, and the paste handlers later read and clear them,
 * so a paste does nothing unless a matching copy ran first. Delete, paste and export first check
 * the selection: it must hold measurements only, templates only, media only or SPCs only. Renames
 * change the disk before the in-memory node tree.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using System.IO;

using System.Collections.Specialized;
using System.Text.RegularExpressions;

namespace SensoWin.ViewClasses
{
    public partial class DlgFileManager : Form
    {
        /// <summary>
        /// Opens the remote context menu on a right-click. The paste item is enabled only while a
        /// local copy is waiting to go to the device.
        /// </summary>
        private void TreeListViewRemoteData_MouseDown(object sender, MouseEventArgs e)
        {
            // These four items are switched off on every press, left clicks included, and this
            // handler never turns them back on.
            remoteCopyToolStripMenuItem.Enabled = false;
            remoteRenameToolStripMenuItem.Enabled = false;
            remoteOpenToolStripMenuItem.Enabled = false;
            remoteDeleteToolStripMenuItem.Enabled = false;

            // Non-right buttons stop here, after the items above have already been disabled.
            if (e.Button != MouseButtons.Right)
            {
                return;
            }

            // LocalCopyToolStripMenuItem_Click sets this flag, and
            // RemotePasteToolStripMenuItem_Click clears it once a paste has been started.
            if (m_remoteToLocalDeviceTransferEnabled)
            {
                remotePasteToolStripMenuItem.Enabled = true;
            }
            else
            {
                remotePasteToolStripMenuItem.Enabled = false;
            }

            // Cursor.Position is in screen coordinates, which is what ContextMenuStrip.Show(Point)
            // expects, so the menu appears under the pointer whichever control raised the event.
            remoteDeviceContextMenuStrip.Show(Cursor.Position);
        }

        /// <summary>
        /// Local counterpart of TreeListViewRemoteData_MouseDown. Here paste has two possible
        /// sources: a remote copy or a local copy.
        /// </summary>
        private void TreeListViewLocalData_MouseDown(object sender, MouseEventArgs e)
        {
            localCopyToolStripMenuItem.Enabled = false;
            localRenameToolStripMenuItem.Enabled = false;
            localOpenToolStripMenuItem.Enabled = false;
            localDeleteToolStripMenuItem.Enabled = false;

            if (e.Button != MouseButtons.Right)
            {
                return;
            }

            // RemoteCopyToolStripMenuItem_Click sets the first flag and
            // LocalCopyToolStripMenuItem_Click sets the second. Either one allows a paste into the
            // local tree.
            if (m_localToRemoteDeviceTransferEnabled || m_localToLocalDeviceTransferEnabled)
            {
                localPasteToolStripMenuItem.Enabled = true;
            }
            else
            {
                localPasteToolStripMenuItem.Enabled = false;
            }

            localDeviceContextMenuStrip.Show(Cursor.Position);
        }

        /// <summary>
        /// Opens only the first selected local node. A null or empty selection does nothing, and
        /// any exception from OpenLocalFile becomes a generic message box.
        /// </summary>
        private void LocalOpenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_localSelectedNodes != null && m_localSelectedNodes.Count > 0)
                {
                    Node nd = m_localSelectedNodes[0];
                    if (nd != null)
                    {
                        OpenLocalFile(nd);
                    }
                }
            }
            catch (Exception)
            {
                MessageBox.Show("Cannot open file");
            }
        }

        /// <summary>
        /// Starts an in-place rename of the local item at m_localSelectedNodeIndex. The typed label
        /// is processed later in AfterEdit.
        /// </summary>
        private void LocalRenameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (treeListViewLocalData.Items.Count > 0)
            {
                // False tells AfterEdit that an existing file or folder is being renamed, not a
                // freshly created SPC.
                m_editNewSpc = false;
                treeListViewLocalData.LabelEdit = true;
                treeListViewLocalData.Items[m_localSelectedNodeIndex].BeginEdit();
            }
        }

        /// <summary>
        /// Recursively rebuilds Path for every descendant of parent from parent's current Path,
        /// after a folder has been renamed on disk. Example: parent path C:\d\runB with a child m1
        /// whose Extension is .scco becomes C:\d\runB\m1.scco if that file exists.
        /// </summary>
        private void UpdateChildrenPath(Node parent)
        {
            string childPath = "";

            foreach (Node child in parent.Children)
            {
                // The existence test uses the parent's already updated path, so the disk move must
                // finish before this runs, or every child falls into the folder branch.
                childPath = parent.Path + "\\" + child.Name + child.Extension;
                // A node counts as a file only when it is not an SPC and a file exists at the new
                // location. SPCs, folders and anything not found take the folder branch below.
                if (!child.IsSpc && File.Exists(childPath))
                {
                    child.Path = child.Parent.Path + "\\" + child.Name + child.Extension;
                }
                else
                {
                    // Folder paths carry no extension, and their children are rebuilt in turn, so
                    // the whole subtree follows the rename.
                    child.Path = child.Parent.Path + "\\" + child.Name;
                    UpdateChildrenPath(child);
                }
            }
        }

        /// <summary>
        /// Depth-first search under parent for nodeToBeRenamed, matched by reference. The match
        /// gets its new Name and Path, and then its descendants are updated. The node passed as
        /// parent is never compared itself, only its children and their subtrees.
        /// </summary>
        private void UpdateRenamedElement(string labelName, Node parent, Node nodeToBeRenamed)
        {
            foreach (Node child in parent.Children)
            {
                // A match without a Parent is skipped and searched into like any other node,
                // because its new path is built from the parent's path.
                if (child == nodeToBeRenamed && child.Parent != null)
                {
                    child.Name = labelName;
                    // The file check uses the new path. On disk, the item has already been moved
                    // by the time this runs, so the old path no longer exists.
                    string filePath = child.Parent.Path + "\\" + labelName + child.Extension;
                    if (!child.IsSpc && File.Exists(filePath))
                    {
                        // A file node keeps its extension: label run2 with Extension .scco under
                        // C:\d gives C:\d\run2.scco.
                        child.Path = filePath;
                    }
                    else
                    {
                        child.Path = child.Parent.Path + "\\" + labelName;
                        UpdateChildrenPath(child);
                    }
                    // This ends the scan at the current level only; enclosing recursive calls go
                    // on through their remaining siblings.
                    return;
                }
                else
                {
                    // Not the target, so its subtree is searched with the same label and target.
                    UpdateRenamedElement(labelName, child, nodeToBeRenamed);
                }
            }
        }

        /// <summary>
        /// Applies a finished label edit in the local tree. The label is validated, then either an
        /// existing item is renamed on disk and in the tree, or a new SPC folder gets its final
        /// name.
        /// </summary>
        private void AfterEdit(object sender, LabelEditEventArgs e)
        {
            // A null label is what a cancelled edit, or one that left the text unchanged,
            // delivers, so nothing is renamed.
            if (e.Label == null)
            {
                return;
            }

            // Only ASCII letters, digits and . _ ( ) - are allowed. The pattern rejects an empty
            // label.
            Regex r = new Regex("^[a-zA-Z0-9._()-]+$");
            // Any other character, such as a space or a slash, shows the localized
            // invalid-character message and stops the rename.
            if (!r.IsMatch(e.Label))
            {
                MessageBox.Show(Utilities.StringLoader.getInstance().LoadString("KEY_DLG_FILE_MANAGER_INVALID_CHARACTER_IN_SPC"));
                return;
            }

            if (e.Label.Length > 0)
            {
                // The first character must be a letter, digit or parenthesis. For example, _abc
                // and .abc are refused, while (abc) and abc-1 pass.
                if (e.Label[0] == '-' || e.Label[0] == '.' || e.Label[0] == '_')
                {
                    MessageBox.Show(Utilities.StringLoader.getInstance().LoadString("KEY_DLG_FILE_MANAGER_INVALID_CHARACTER_IN_SPC"));
                    return;
                }
            }

            try
            {
                // Only the first selected node is renamed, even when several are selected.
                Node node = m_localSelectedNodes != null && m_localSelectedNodes.Count > 0 ? m_localSelectedNodes[0] : null;
                if (node != null)
                {
                    Node parent = node.Parent;
                    // Root-level nodes have no parent path to rebuild from, so they cannot be
                    // renamed through this method.
                    if (parent != null)
                    {
                        if (!m_editNewSpc)
                        {
                            // The file branch is tested first. If neither a file nor a directory
                            // exists at node.Path, nothing is renamed and nothing is reported.
                            if (File.Exists(node.Path))
                            {
                                StringCollection current = new StringCollection();
                                StringCollection modified = new StringCollection();

                                // Any path containing the text .scco is treated as a measurement
                                // with three companion files. The two collections are filled in
                                // the same order, so entry i of current moves to entry i of
                                // modified.
                                if (node.Path.Contains(".scco"))
                                {
                                    current.Add(node.Path);
                                    current.Add(node.Path + ".index");
                                    current.Add(node.Path + ".preview");
                                    current.Add(node.Path + ".preview.index");

                                    // Only the base name changes; node.Extension is kept. For
                                    // example, C:\d\m1.scco renamed to run2 moves to
                                    // C:\d\run2.scco, C:\d\run2.scco.index, C:\d\run2.scco.preview
                                    // and C:\d\run2.scco.preview.index.
                                    modified.Add(parent.Path + "\\" + e.Label + node.Extension);
                                    modified.Add(parent.Path + "\\" + e.Label + node.Extension + ".index");
                                    modified.Add(parent.Path + "\\" + e.Label + node.Extension + ".preview");
                                    modified.Add(parent.Path + "\\" + e.Label + node.Extension + ".preview.index");
                                }
                                else
                                {
                                    // Any other file is a single move that keeps its extension.
                                    current.Add(node.Path);
                                    modified.Add(parent.Path + "\\" + e.Label + node.Extension);
                                }

                                // File.Move throws if a target already exists or a source is
                                // missing. The moves run in order, so a failure partway leaves the
                                // earlier files already renamed on disk.
                                for (int iFile = 0; iFile < current.Count; iFile++)
                                {
                                    File.Move(current[iFile], modified[iFile]);
                                }
                                // The tree update searches from the first local root. It must come
                                // after the moves, because UpdateRenamedElement checks the new
                                // file path on disk.
                                UpdateRenamedElement(e.Label, m_localTreeViewData[0], node);
                            }
                            else if (Directory.Exists(node.Path))
                            {
                                // Folders take the label without an extension. Example: C:\d\spcA
                                // becomes C:\d\spcB.
                                string newNodePath = parent.Path + "\\" + e.Label;
                                Directory.Move(node.Path, newNodePath);
                                // Each folder holds a JSON file named after it. After the folder
                                // move, that file is renamed inside the new location, so spcA.json
                                // becomes spcB.json. If the file is missing, File.Move throws
                                // after the directory has already moved.
                                File.Move(newNodePath + "\\" + node.Name + ".json", newNodePath + "\\" + e.Label + ".json");
                                UpdateRenamedElement(e.Label, m_localTreeViewData[0], node);
                            }
                        }
                        else
                        {
                            // New-SPC path: the folder is moved and its JSON renamed just as for
                            // an existing folder, but the tree node is updated directly, without a
                            // search.
                            string spcPath = parent.Path + "\\" + e.Label;
                            Directory.Move(node.Path, spcPath);
                            File.Move(spcPath + "\\" + node.Name + ".json", spcPath + "\\" + e.Label + ".json");

                            // This relies on the new SPC having been added as the last child of
                            // the first root. With count children, index count - 1 is that node.
                            int count = m_localTreeViewData[0].Children.Count;
                            m_localTreeViewData[0].Children[count - 1].Name = e.Label;
                            m_localTreeViewData[0].Children[count - 1].Path = parent.Path + "\\" + e.Label;
                            // Assigning Roots again makes the tree view rebuild from
                            // m_localTreeViewData, so the new name appears.
                            treeListViewLocalData.Roots = m_localTreeViewData;
                            // Clearing the selection goes with disabling export, because export
                            // works on m_localSelectedNodes.
                            m_localSelectedNodes.Clear();
                            buttonExportSpc.Enabled = false;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // Errors are written to the console and shown to the user, the edit is cancelled,
                // and the tree is left as it was before the failing step.
                Console.WriteLine("AfterEdit exception : {0}", exc.Message);
                e.CancelEdit = true;
                MessageBox.Show("Rename error: " + exc.Message);
            }
        }

        /// <summary>
        /// Deletes the selected local items after confirmation, provided they are all of one kind.
        /// </summary>
        private void LocalDeleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool containsSpc = false, containsMeas = false, containsMediaFile = false, containsTemplate = false;
            // Each node is tested in the order measurement, template, media, SPC. A node with more
            // than one of these flags counts only as the first that matches.
            foreach (Node node in m_localSelectedNodes)
            {
                if (node.IsMeasurement)
                {
                    containsMeas = true;
                }
                else if (node.IsTemplate)
                {
                    containsTemplate = true;

                }
                else if (node.IsMedia)
                {
                    containsMediaFile = true;
                }
                else if (node.IsSpc)
                {
                    containsSpc = true;
                }
                else
                {
                    // A node of none of the four kinds clears every flag and ends the scan, so the
                    // check below fails. An empty selection also leaves all flags false and fails.
                    containsSpc = containsMediaFile = containsTemplate = containsMeas = false;
                    break;
                }
            }

            // Exactly one flag may be true. For example, two SPCs pass, while a measurement plus a
            // template fails with the selected-type warning.
            if (((containsMeas && !containsTemplate && !containsMediaFile && !containsSpc)
            || (!containsMeas && containsTemplate && !containsMediaFile && !containsSpc)
            || (!containsMeas && !containsTemplate && containsMediaFile && !containsSpc)
            || (!containsMeas && !containsTemplate && !containsMediaFile && containsSpc)))
            {
                DlgUserConfirmationDialog dlgDelete = new DlgUserConfirmationDialog();
                // Cancelling the dialog leaves both the files and the selection untouched.
                if (dlgDelete.ShowDialog(this) == DialogResult.OK)
                {
                    // DeleteLocalItem is called for every node, whatever its kind.
                    foreach (Node node in m_localSelectedNodes)
                    {
                        DeleteLocalItem(node);
                    }
                    m_localSelectedNodes.Clear();
                    buttonExportSpc.Enabled = false;
                }
            }
            else
            {
                MessageBox.Show(Utilities.StringLoader.getInstance().LoadString("KEY_DLG_FILE_MANAGER_WARNING_SELECTED_TYPE_ERROR"));
                return;
            }
        }

        /// <summary>
        /// Passes the first remote node to OpenMeasurementFileFromRemoteDevice, or null when
        /// nothing is selected, and then clears the remote selection.
        /// </summary>
        private void RemoteOpenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Node nd = m_remoteSelectedNodes != null && m_remoteSelectedNodes.Count > 0 ? m_remoteSelectedNodes[0] : null;
            OpenMeasurementFileFromRemoteDevice(nd);
            m_remoteSelectedNodes.Clear();
        }

        private void RemoteRenameToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Remote counterpart of LocalDeleteToolStripMenuItem_Click, with the same one-kind rule.
        /// Every confirmed node goes to DeleteRemoteSpc, whatever its kind.
        /// </summary>
        private void RemoteDeleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool containsSpc = false, containsMeas = false, containsMediaFile = false, containsTemplate = false;
            foreach (Node node in m_remoteSelectedNodes)
            {
                if (node.IsMeasurement)
                {
                    containsMeas = true;
                }
                else if (node.IsTemplate)
                {
                    containsTemplate = true;
                }
                else if (node.IsMedia)
                {
                    containsMediaFile = true;
                }
                else if (node.IsSpc)
                {
                    containsSpc = true;
                }
                else
                {
                    containsSpc = containsMediaFile = containsTemplate = containsMeas = false;
                    break;
                }
            }

            if (((containsMeas && !containsTemplate && !containsMediaFile && !containsSpc)
            || (!containsMeas && containsTemplate && !containsMediaFile && !containsSpc)
            || (!containsMeas && !containsTemplate && containsMediaFile && !containsSpc)
            || (!containsMeas && !containsTemplate && !containsMediaFile && containsSpc)))
            {
                DlgUserConfirmationDialog dlgDelete = new DlgUserConfirmationDialog();
                if (dlgDelete.ShowDialog(this) == DialogResult.OK)
                {
                    foreach (Node node in m_remoteSelectedNodes)
                    {
                        DeleteRemoteSpc(node);
                    }
                    m_remoteSelectedNodes.Clear();
                    // The local selection is cleared too, which is why export is disabled
                    // alongside.
                    m_localSelectedNodes.Clear();
                    buttonExportSpc.Enabled = false;
                }
            }
            else
            {
                MessageBox.Show(Utilities.StringLoader.getInstance().LoadString("KEY_DLG_FILE_MANAGER_WARNING_SELECTED_TYPE_ERROR"));
                return;
            }
        }

        /// <summary>
        /// Exports each selected local SPC as a .spc archive into a folder the user picks. Any
        /// non-SPC node in the selection aborts the export before the folder dialog opens.
        /// </summary>
        private void buttonExportSpc_Click(object sender, EventArgs e)
        {
            // This is the selection list itself, not a copy, so the loops below see the same nodes
            // the rest of the form holds.
            var toExport = m_localSelectedNodes;
            // m_numberOfFiles counts the archives started by this export and is reset for each
            // run.
            m_numberOfFiles = 0;
            try
            {
                FolderBrowserDialog fbd = new FolderBrowserDialog();
                // The dialog opens at the previous export folder, and the chosen folder is stored
                // back at the line after ShowDialog for next time.
                fbd.SelectedPath = m_str_FileManagerSpcPath;

                // An empty selection passes this check; the folder dialog still opens, and no
                // archive is made.
                foreach (var node in toExport)
                {
                    if (!node.IsSpc)
                    {
                        MessageBox.Show(Utilities.StringLoader.getInstance().LoadString("KEY_DLG_FILE_MANAGER_WARNING_SELECTED_TYPE_ERROR"));
                        return;
                    }
                }

                if (fbd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    m_str_FileManagerSpcPath = fbd.SelectedPath;
                    ProgressBar = new DlgProgressBar(MdiParent);
                    ProgressBar.Status = "";
                    ProgressBar.Show();
                    foreach (var node in toExport)
                    {
                        if (node.IsSpc)
                        {
                            m_numberOfFiles++;
                            // The archive is named after the node. For example, node spcA exported
                            // to C:\out becomes C:\out\spcA.spc, built from node.Path.
                            ZipFolderTmp(m_str_FileManagerSpcPath + "\\" + node.Name + ".spc", node.Path);
                        }
                        else
                        {
                            MessageBox.Show(Utilities.StringLoader.getInstance().LoadString("KEY_DLG_FILE_MANAGER_WARNING_SELECTED_TYPE_ERROR"));
                        }
                    }
                    // Clears the list selection and disables export, so the same selection cannot
                    // be exported twice without being chosen again.
                    treeListViewLocalData.SelectedIndex = -1;
                    buttonExportSpc.Enabled = false;
                }
            }
            catch (Exception exc)
            {
                // On any exception, export is disabled, the message is shown, and the progress
                // dialog is hidden through Invoke on its own UI thread before the reference is
                // dropped.
                buttonExportSpc.Enabled = false;
                MessageBox.Show("Export error: " + exc.Message);
                ProgressBar.Invoke(new MethodInvoker(delegate () { ProgressBar.ProgressBarHide(); }));
                ProgressBar = null;
            }
        }

        /// <summary>
        /// Starts a remote-to-local copy. Clearing the system clipboard comes first, because
        /// LocalPasteToolStripMenuItem_Click prefers a clipboard file-drop list over a pending
        /// remote copy.
        /// </summary>
        private void RemoteCopyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Clipboard.Clear();

            // Each node overwrites the flag, so the result comes from the last node alone. For
            // example, [folder, SPC] ends enabled and [SPC, folder] ends disabled. An empty
            // selection leaves the flag as it was.
            foreach (Node node in m_remoteSelectedNodes)
            {
                if (node.IsSpc || node.IsMeasurement || node.IsTemplate || node.IsMedia)
                {
                    m_localToRemoteDeviceTransferEnabled = true;
                    localPasteToolStripMenuItem.Enabled = true;
                }
                else
                {
                    m_localToRemoteDeviceTransferEnabled = false;
                    localPasteToolStripMenuItem.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Pastes into the local tree from one of three sources, checked in this order: a file-drop
        /// list on the clipboard, a pending copy from the remote tree, and a pending local copy.
        /// The target is the first selected local node, or null.
        /// </summary>
        private void LocalPasteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Node parent = null;

            // The drop list may come from outside the application or from CopyToClipboard. Because
            // this branch runs first, it also wins over a pending remote copy whenever the
            // clipboard holds files.
            if (Clipboard.ContainsFileDropList())
            {
                localPasteToolStripMenuItem.Enabled = true;
                StringCollection ss = Clipboard.GetFileDropList();
                Node node = m_localSelectedNodes != null && m_localSelectedNodes.Count > 0 ? m_localSelectedNodes[0] : null;
                foreach (string str in ss)
                {
                    // Each dropped path is handed to handleLocalFileCommands with the same target
                    // node. The .scco companion files arrive here as separate paths.
                    handleLocalFileCommands(node, str, false);
                }
                // The clipboard itself is not cleared, so the same drop list can be pasted again
                // once the menu item is enabled again.
                localPasteToolStripMenuItem.Enabled = false;
            }
            else if (m_localToRemoteDeviceTransferEnabled)
            {
                // Remote-to-local copy: the first selected local node is the destination folder,
                // and it may be null.
                parent = m_localSelectedNodes != null && m_localSelectedNodes.Count > 0 ? m_localSelectedNodes[0] : null;
                bool containsSpc = false, containsMeas = false, containsMediaFile = false, containsTemplate = false;
                // Same one-kind classification as for delete, applied to the remote selection,
                // which RemoteCopyToolStripMenuItem_Click left in place.
                foreach (Node node in m_remoteSelectedNodes)
                {
                    if (node.IsMeasurement)
                    {
                        containsMeas = true;
                    }
                    else if (node.IsTemplate)
                    {
                        containsTemplate = true;
                    }
                    else if (node.IsMedia)
                    {
                        containsMediaFile = true;
                    }
                    else if (node.IsSpc)
                    {
                        containsSpc = true;
                    }
                    else
                    {
                        containsSpc = containsMediaFile = containsTemplate = containsMeas = false;
                        break;
                    }
                }

                if ((containsMeas && !containsTemplate && !containsMediaFile && !containsSpc)
                    || (!containsMeas && containsTemplate && !containsMediaFile && !containsSpc)
                    || (!containsMeas && !containsTemplate && containsMediaFile && !containsSpc)
                    || (!containsMeas && !containsTemplate && !containsMediaFile && containsSpc))
                {
                    // The progress dialog is created before the target checks. Every path that
                    // starts no copy closes it and drops the reference.
                    ProgressBar = new DlgProgressBar(MdiParent);
                    bool progressBarActive = false;
                    // SPCs are copied whatever the target, even when parent is null, so
                    // CopySpcFromRemoteDevice receives the null as is.
                    if (containsSpc)
                    {
                        ProgressBar.Show();
                        progressBarActive = true;
                        m_numberOfFiles = 0;
                        foreach (Node nd in m_remoteSelectedNodes)
                        {
                            m_numberOfFiles++;
                            CopySpcFromRemoteDevice(nd, parent);
                        }
                    }
                    else if (parent != null)
                    {
                        // Other kinds need a matching destination: a node of the same kind, or one
                        // named measurements, templates or media in lower case. For example,
                        // templates pasted onto a node named media get the location-type warning.
                        if ((containsMeas && !containsTemplate && !containsMediaFile && (parent.IsMeasurement || parent.Name == "measurements")) ||
                            (!containsMeas && containsTemplate && !containsMediaFile && (parent.IsTemplate || parent.Name == "templates")) ||
                            (!containsMeas && !containsTemplate && containsMediaFile && (parent.IsMedia || parent.Name == "media")))
                        {
                            ProgressBar.Show();
                            progressBarActive = true;
                            m_numberOfFiles = 0;
                            foreach (Node nd in m_remoteSelectedNodes)
                            {
                                m_numberOfFiles++;
                                CopySpcFromRemoteDevice(nd, parent);
                            }
                        }
                        else
                        {
                            // A refused paste resets the pending transfer, both selections and
                            // export, so the user has to copy again.
                            m_localToRemoteDeviceTransferEnabled = false;
                            localPasteToolStripMenuItem.Enabled = false;
                            m_remoteSelectedNodes.Clear();
                            m_localSelectedNodes.Clear();
                            buttonExportSpc.Enabled = false;
                            ProgressBar.Close();
                            ProgressBar = null;
                            MessageBox.Show(Utilities.StringLoader.getInstance().LoadString("KEY_DLG_FILE_MANAGER_WARNING_LOCATION_TYPE_ERROR"));
                            return;
                        }
                    }
                    else
                    {
                        // Without a destination node, non-SPC items are refused with the path
                        // warning.
                        m_localToRemoteDeviceTransferEnabled = false;
                        localPasteToolStripMenuItem.Enabled = false;
                        m_remoteSelectedNodes.Clear();
                        m_localSelectedNodes.Clear();
                        buttonExportSpc.Enabled = false;
                        ProgressBar.Close();
                        ProgressBar = null;
                        MessageBox.Show(Utilities.StringLoader.getInstance().LoadString("KEY_DLG_FILE_MANAGER_WARNING_PATH_ERROR"));
                        return;
                    }

                    if (!progressBarActive)
                    {
                        ProgressBar.Close();
                        ProgressBar = null;
                        m_localToRemoteDeviceTransferEnabled = false;
                        localPasteToolStripMenuItem.Enabled = false;
                        m_remoteSelectedNodes.Clear();
                        m_localSelectedNodes.Clear();
                        buttonExportSpc.Enabled = false;
                    }
                }
                else
                {
                    m_localToRemoteDeviceTransferEnabled = false;
                    localPasteToolStripMenuItem.Enabled = false;
                    m_remoteSelectedNodes.Clear();
                    m_localSelectedNodes.Clear();
                    buttonExportSpc.Enabled = false;
                    MessageBox.Show(Utilities.StringLoader.getInstance().LoadString("KEY_DLG_FILE_MANAGER_WARNING_SELECTED_TYPE_ERROR"));
                    return;
                }

                // Once the copies have started, the same reset runs, so a second paste does
                // nothing until another remote copy. The progress dialog stays open for the copy
                // code.
                m_localToRemoteDeviceTransferEnabled = false;
                localPasteToolStripMenuItem.Enabled = false;
                m_remoteSelectedNodes.Clear();
                m_localSelectedNodes.Clear();
                buttonExportSpc.Enabled = false;
            }

            // This runs only when neither branch above applied, so a pending local copy is
            // pasted once.
            else if (m_localToLocalDeviceTransferEnabled)
            {
                Node nd = m_localSelectedNodes != null && m_localSelectedNodes.Count > 0 ? m_localSelectedNodes[0] : null;
                foreach (Node node in m_selectedLocalToCopy)
                {
                    handleLocalFileCommands(nd, node.Path, false);
                }
                m_localToLocalDeviceTransferEnabled = false;
                localPasteToolStripMenuItem.Enabled = false;
                m_localSelectedNodes.Clear();
                buttonExportSpc.Enabled = false;
            }
        }

        /// <summary>
        /// Puts the nodes' file paths on the Windows clipboard as a file-drop list, which
        /// LocalPasteToolStripMenuItem_Click and other programs can read. Like a rename, a path
        /// containing .scco adds its three companions: one .scco node plus one image gives five
        /// entries.
        /// </summary>
        private void CopyToClipboard(List<Node> selectedNodes)
        {
            StringCollection files = new StringCollection();
            foreach (var node in selectedNodes)
            {
                if (node.Path.Contains(".scco"))
                {
                    files.Add(node.Path);
                    files.Add(node.Path + ".index");
                    files.Add(node.Path + ".preview");
                    files.Add(node.Path + ".preview.index");
                }
                else
                {
                    files.Add(node.Path);
                }
            }
            // An empty selection produces an empty list, which SetFileDropList rejects with an
            // ArgumentException.
            Clipboard.SetFileDropList(files);
        }

        /// <summary>
        /// Starts a copy from the local tree, usable both for a paste into the remote tree and for
        /// a paste back into the local tree.
        /// </summary>
        private void LocalCopyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Takes a snapshot of the selection, so later clicks that change m_localSelectedNodes
            // do not change what gets pasted.
            m_selectedLocalToCopy = new List<Node>(m_localSelectedNodes);
            // Both flags are set for any selection. Only the remote paste menu item below reflects
            // whether every node has a known kind.
            m_remoteToLocalDeviceTransferEnabled = true;
            m_localToLocalDeviceTransferEnabled = true;
            localPasteToolStripMenuItem.Enabled = true;
            // Starts true, so an empty selection counts as all known and enables remote paste.
            bool active = true;
            foreach (Node node in m_selectedLocalToCopy)
            {
                if (!(node.IsSpc || node.IsMeasurement || node.IsMedia || node.IsTemplate))
                {
                    active = false;
                    break;
                }
            }
            if (active)
            {
                remotePasteToolStripMenuItem.Enabled = true;
            }
            else
            {
                remotePasteToolStripMenuItem.Enabled = false;
            }
            // The clipboard is filled last. From then on, LocalPasteToolStripMenuItem_Click takes
            // its file-drop branch for this copy.
            CopyToClipboard(m_selectedLocalToCopy);
        }

        /// <summary>
        /// Sends the snapshot from LocalCopyToolStripMenuItem_Click to the device. The destination
        /// is the first selected remote node, which must exist and must suit the kind being pasted.
        /// </summary>
        private void RemotePasteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The flag is set only by LocalCopyToolStripMenuItem_Click, so m_selectedLocalToCopy
            // has been filled whenever this branch runs.
            if (m_remoteToLocalDeviceTransferEnabled)
            {
                Node nd = m_remoteSelectedNodes != null && m_remoteSelectedNodes.Count > 0 ? m_remoteSelectedNodes[0] : null;
                // SDC is the default; it is replaced by the destination's location as soon as a
                // destination exists.
                StorageLocationType sourceStorageLocation = StorageLocationType.SDC;
                if (nd != null)
                {
                    sourceStorageLocation = nd.StorageLocation;
                    // The snapshot list itself, not the current local selection, which may have
                    // changed since the copy.
                    List<Node> toPaste = m_selectedLocalToCopy;
                    bool containsSpc = false, containsMeas = false, containsMediaFile = false, containsTemplate = false;
                    foreach (Node node in toPaste)
                    {
                        if (node.IsMeasurement)
                        {
                            containsMeas = true;
                        }
                        else if (node.IsTemplate)
                        {
                            containsTemplate = true;
                        }
                        else if (node.IsMedia)
                        {
                            containsMediaFile = true;
                        }
                        else if (node.IsSpc)
                        {
                            containsSpc = true;
                        }
                        else
                        {
                            containsSpc = containsMediaFile = containsTemplate = containsMeas = false;
                            break;
                        }
                    }

                    // Same one-kind rule as the other handlers, applied to the copied local items.
                    if ((containsMeas && !containsTemplate && !containsMediaFile && !containsSpc)
                        || (!containsMeas && containsTemplate && !containsMediaFile && !containsSpc)
                        || (!containsMeas && !containsTemplate && containsMediaFile && !containsSpc)
                        || (!containsMeas && !containsTemplate && !containsMediaFile && containsSpc))
                    {
                        // Non-SPC kinds need a destination of the same kind or a folder named
                        // Measurements, Templates or Media in this capitalization, on SDC or a
                        // location whose name is USB. SPCs accept an SPC node or any node on SDC,
                        // USB1, USB2 or USB. Example: an SPC onto a node on USB2 is accepted.
                        if ((containsMeas && (nd.IsMeasurement || nd.Name == "Measurements") && (nd.StorageLocation == StorageLocationType.SDC || nd.StorageLocation.ToString() == "USB")) ||
                            (containsTemplate && (nd.IsTemplate || nd.Name == "Templates") && (nd.StorageLocation == StorageLocationType.SDC || nd.StorageLocation.ToString() == "USB")) ||
                            (containsMediaFile && (nd.IsMedia || nd.Name == "Media") && (nd.StorageLocation == StorageLocationType.SDC || nd.StorageLocation.ToString() == "USB")) ||
                            (containsSpc && (nd.IsSpc || nd.StorageLocation.ToString() == "SDC" || nd.StorageLocation.ToString() == "USB1" || nd.StorageLocation.ToString() == "USB2" || nd.StorageLocation.ToString() == "USB")))
                        {
                            // Unlike the local paste, the progress dialog is shown before any item
                            // is checked.
                            ProgressBar = new DlgProgressBar(MdiParent);
                            ProgressBar.Show();
                            bool progressBarActive = false;
                            // m_numberOfFiles counts the transfers started by this paste.
                            m_numberOfFiles = 0;
                            // Items are processed in list order. An item that fails the device
                            // check aborts the rest, and items before it have already been
                            // started.
                            foreach (Node node in toPaste)
                            {
                                // Only a local item going to a remote destination is accepted;
                                // anything else gets the location-type warning.
                                if (node != null && nd != null && node.DeviceType == DeviceType.LocalDevice && nd.DeviceType == DeviceType.RemoteDevice)
                                {
                                    if (node.IsSpc)
                                    {
                                        Console.WriteLine("StartZip from HandleRemoteModelDropped");
                                        // A destination with no storage location is set to SDC,
                                        // and that value is written onto the node itself. Later
                                        // items in the same paste, and the source location passed
                                        // on, then use SDC.
                                        nd.StorageLocation = nd.StorageLocation == StorageLocationType.None ? StorageLocationType.SDC : nd.StorageLocation;
                                        sourceStorageLocation = nd.StorageLocation;
                                        ProgressBar.Status = "Archive SPC locally";
                                        progressBarActive = true;
                                        m_numberOfFiles++;
                                        // An SPC is first archived locally as
                                        // <m_archiveDirectoryPath>\<name>.7z. ZipFolder also
                                        // receives the node and the storage location needed for
                                        // what follows.
                                        ZipFolder(m_archiveDirectoryPath + "\\" + node.Name + ".7z", node.Path, node, sourceStorageLocation);
                                    }
                                    else
                                    {
                                        ProgressBar.Status = "";
                                        ProgressBar.Show();
                                        progressBarActive = true;
                                        m_numberOfFiles++;
                                        // Measurements, templates and media are copied directly,
                                        // without an archive, to the destination's storage
                                        // location.
                                        CopySpcToRemoteDevice(node, nd.StorageLocation, nd);
                                    }
                                }
                                else
                                {
                                    // The reset on failure clears the remote-copy flag, both
                                    // selections and export, and closes the progress dialog.
                                    m_localToRemoteDeviceTransferEnabled = false;
                                    localPasteToolStripMenuItem.Enabled = false;
                                    m_remoteSelectedNodes.Clear();
                                    m_localSelectedNodes.Clear();
                                    buttonExportSpc.Enabled = false;
                                    ProgressBar.Close();
                                    ProgressBar = null;
                                    MessageBox.Show(Utilities.StringLoader.getInstance().LoadString("KEY_DLG_FILE_MANAGER_WARNING_LOCATION_TYPE_ERROR"));
                                    return;
                                }
                            }

                            if (!progressBarActive)
                            {
                                ProgressBar.Close();
                                ProgressBar = null;
                            }
                        }
                        else
                        {
                            m_localToRemoteDeviceTransferEnabled = false;
                            localPasteToolStripMenuItem.Enabled = false;
                            m_remoteSelectedNodes.Clear();
                            m_localSelectedNodes.Clear();
                            buttonExportSpc.Enabled = false;
                            MessageBox.Show(Utilities.StringLoader.getInstance().LoadString("KEY_DLG_FILE_MANAGER_WARNING_PATH_ERROR"));
                            return;
                        }
                    }
                    else
                    {
                        m_localToRemoteDeviceTransferEnabled = false;
                        localPasteToolStripMenuItem.Enabled = false;
                        m_remoteSelectedNodes.Clear();
                        m_localSelectedNodes.Clear();
                        buttonExportSpc.Enabled = false;
                        MessageBox.Show(Utilities.StringLoader.getInstance().LoadString("KEY_DLG_FILE_MANAGER_WARNING_SELECTED_TYPE_ERROR"));
                        return;
                    }
                }
                else
                {
                    m_localToRemoteDeviceTransferEnabled = false;
                    localPasteToolStripMenuItem.Enabled = false;
                    m_remoteSelectedNodes.Clear();
                    m_localSelectedNodes.Clear();
                    buttonExportSpc.Enabled = false;
                    MessageBox.Show(Utilities.StringLoader.getInstance().LoadString("KEY_DLG_FILE_MANAGER_WARNING_LOCATION_TYPE_ERROR"));
                    return;
                }
                // After a successful start, the selections and the remote paste flag are cleared.
                // m_localToLocalDeviceTransferEnabled and m_selectedLocalToCopy stay as they are,
                // so the same items can still be pasted locally.
                treeListViewLocalData.SelectedIndex = -1;
                m_remoteToLocalDeviceTransferEnabled = false;
                m_remoteSelectedNodes.Clear();
                m_localSelectedNodes.Clear();
                buttonExportSpc.Enabled = false;
            }
        }

        /// <summary>
        /// Releasing any key clears the recorded key, so the Delete check in the KeyDown handlers
        /// applies only to the key just pressed.
        /// </summary>
        private void TreeListViewLocalData_KeyUp(object sender, KeyEventArgs e)
        {
            m_lastPressedKey = PressedKeyType.KEY_NONE;
        }

        /// <summary>
        /// Same reset for the remote tree.
        /// </summary>
        private void TreeListViewRemoteData_KeyUp(object sender, KeyEventArgs e)
        {
            m_lastPressedKey = PressedKeyType.KEY_NONE;
        }

        /// <summary>
        /// The Delete key on the remote tree does what RemoteDeleteToolStripMenuItem_Click does,
        /// with the same one-kind rule and confirmation. It acts only while the remote delete menu
        /// item is enabled.
        /// </summary>
        private void TreeListViewRemoteData_KeyDown(object sender, KeyEventArgs e)
        {
            // setLastPressedKey turns the key code, cast to char, into m_lastPressedKey; the check
            // below reads the result.
            setLastPressedKey((char)e.KeyCode);

            // Because of the menu-item condition, the menu and the keyboard offer deletion under
            // the same enabled state.
            if ((m_lastPressedKey == PressedKeyType.KEY_DELETE) && remoteDeleteToolStripMenuItem.Enabled)
            {
                bool containsSpc = false, containsMeas = false, containsMediaFile = false, containsTemplate = false;
                foreach (Node node in m_remoteSelectedNodes)
                {
                    if (node.IsMeasurement)
                    {
                        containsMeas = true;
                    }
                    else if (node.IsTemplate)
                    {
                        containsTemplate = true;
                    }
                    else if (node.IsMedia)
                    {
                        containsMediaFile = true;
                    }
                    else if (node.IsSpc)
                    {
                        containsSpc = true;
                    }
                    else
                    {
                        containsSpc = containsMediaFile = containsTemplate = containsMeas = false;
                        break;
                    }
                }

                if (((containsMeas && !containsTemplate && !containsMediaFile && !containsSpc)
                || (!containsMeas && containsTemplate && !containsMediaFile && !containsSpc)
                || (!containsMeas && !containsTemplate && containsMediaFile && !containsSpc)
                || (!containsMeas && !containsTemplate && !containsMediaFile && containsSpc)))
                {
                    DlgUserConfirmationDialog dlgDelete = new DlgUserConfirmationDialog();
                    if (dlgDelete.ShowDialog(this) == DialogResult.OK)
                    {
                        // DeleteRemoteSpc is used for every confirmed node, whatever its kind.
                        foreach (Node node in m_remoteSelectedNodes)
                        {
                            DeleteRemoteSpc(node);
                        }
                        m_remoteSelectedNodes.Clear();
                        m_localSelectedNodes.Clear();
                        buttonExportSpc.Enabled = false;
                    }
                }
                else
                {
                    MessageBox.Show(Utilities.StringLoader.getInstance().LoadString("KEY_DLG_FILE_MANAGER_WARNING_SELECTED_TYPE_ERROR"));
                    return;
                }
            }
        }

        /// <summary>
        /// Keyboard counterpart of LocalDeleteToolStripMenuItem_Click, gated on the local delete
        /// menu item being enabled.
        /// </summary>
        private void TreeListViewLocalData_KeyDown(object sender, KeyEventArgs e)
        {
            setLastPressedKey((char)e.KeyCode);

            // The key is recorded first, so the Delete test reads the value just set.
            if ((m_lastPressedKey == PressedKeyType.KEY_DELETE) && localDeleteToolStripMenuItem.Enabled)
            {
                bool containsSpc = false, containsMeas = false, containsMediaFile = false, containsTemplate = false;
                foreach (Node node in m_localSelectedNodes)
                {
                    if (node.IsMeasurement)
                    {
                        containsMeas = true;
                    }
                    else if (node.IsTemplate)
                    {
                        containsTemplate = true;
                    }
                    else if (node.IsMedia)
                    {
                        containsMediaFile = true;
                    }
                    else if (node.IsSpc)
                    {
                        containsSpc = true;
                    }
                    else
                    {
                        containsSpc = containsMediaFile = containsTemplate = containsMeas = false;
                        break;
                    }
                }

                if (((containsMeas && !containsTemplate && !containsMediaFile && !containsSpc)
                || (!containsMeas && containsTemplate && !containsMediaFile && !containsSpc)
                || (!containsMeas && !containsTemplate && containsMediaFile && !containsSpc)
                || (!containsMeas && !containsTemplate && !containsMediaFile && containsSpc)))
                {
                    DlgUserConfirmationDialog dlgDelete = new DlgUserConfirmationDialog();
                    if (dlgDelete.ShowDialog(this) == DialogResult.OK)
                    {
                        // Each node goes to DeleteLocalItem, and the selection is cleared
                        // afterwards.
                        foreach (Node node in m_localSelectedNodes)
                        {
                            DeleteLocalItem(node);
                        }
                        m_localSelectedNodes.Clear();
                        buttonExportSpc.Enabled = false;
                    }
                }
                else
                {
                    MessageBox.Show(Utilities.StringLoader.getInstance().LoadString("KEY_DLG_FILE_MANAGER_WARNING_SELECTED_TYPE_ERROR"));
                    return;
                }
            }
        }

        /// <summary>
        /// Records the key for the embedded browser as well. Backspace navigates back in the
        /// browser history, and only when there is a page to return to.
        /// </summary>
        private void WebBrowser_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Called before the Back test, so m_lastPressedKey is set for every key, not only
            // Backspace.
            setLastPressedKey((char)e.KeyCode);
            //Check if Back key is pressed
            if ((e.KeyCode == Keys.Back) && webBrowser.CanGoBack == true)
            {
                webBrowser.GoBack();
                // Focus goes back to the browser after navigating, so further key presses still
                // reach this handler.
                webBrowser.Focus();
            }
        }

        /// <summary>
        /// The drag-tracking handlers set m_DragSource only while it is None, so the first of these
        /// events in a drag decides the source until something resets it.
        /// </summary>
        private void treeListViewLocalData_DragEnter(object sender, DragEventArgs e)
        {
            Console.WriteLine("treeListViewLocalData_DragEnter");
            // Entering the local tree while no source is recorded marks the drag as coming from
            // the file browser.
            if (m_DragSource == DragDropSource.None)
            {
                m_DragSource = DragDropSource.FileBrowser;
                Console.WriteLine("treeListViewLocalData_DragEnter set DragDropSource.FileBrowser");
            }
        }

        /// <summary>
        /// Leaving the local tree while no source is recorded marks the drag as local.
        /// </summary>
        private void treeListViewLocalData_DragLeave(object sender, EventArgs e)
        {
            Console.WriteLine("treeListViewLocalData_DragLeave");
            // The check is the same as on entry, so once DragEnter has set FileBrowser, leaving
            // does not overwrite it.
            if (m_DragSource == DragDropSource.None)
            {
                m_DragSource = DragDropSource.Local;
                Console.WriteLine("treeListViewLocalData_DragLeave set DragDropSource.Local");
            }
        }

        /// <summary>
        /// Entering the remote tree while no source is recorded marks the drag as remote.
        /// </summary>
        private void treeListViewRemoteData_DragEnter(object sender, DragEventArgs e)
        {
            Console.WriteLine("treeListViewRemoteData_DragEnter");
            // An earlier local or file-browser value is kept, so entering the remote tree during
            // such a drag leaves the source unchanged.
            if (m_DragSource == DragDropSource.None)
            {
                m_DragSource = DragDropSource.Remote;
                Console.WriteLine("treeListViewRemoteData_DragEnter set DragDropSource.FileBrowser");
            }
        }
    }
}
