/*
 * A Windows Forms dialog that moves files and SPC folders between a connected device and a local
 * workspace folder. The constructor makes sure the workspace, its localSPC and spcArchives
 * subfolders and a hidden marker file exist, then loads localized captions, fills the device tree
 * from an XML string and sets the image getters. Each transfer runs on its own worker thread. The
 * starter method packs its arguments with a completion callback, starts the thread and spins until
 * the thread is running. The worker then runs that callback through BeginInvoke/EndInvoke and
 * waits for it. Completion callbacks share m_numberOfFiles and ProgressBar: each decrements the
 * counter, the one that reaches zero hides and clears the bar, and tree refreshes are marshalled
 * to the UI thread.
 */
namespace SensoWin.ViewClasses
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Reflection;
    using System.Threading;
    using System.Windows.Forms;
    using SensoWin.Communication;
    using SensoWin.Utilities;
    using BrightIdeasSoftware;
    using Seldelio.Comm;
    using Seldelio.Comm.Exception;
    using SevenZip;

    public partial class DlgFileManager : Form
    {
        #region Properties

        /// <summary>
        /// Appended to the workspace path with its leading backslash, so a workspace "&lt;ws&gt;"
        /// gives "&lt;ws&gt;\localSPC". The archive identifier below works the same way and gives
        /// "&lt;ws&gt;\spcArchives".
        /// </summary>
        private const string m_spcDirectoryPathIdentifier = @"\localSPC";
        private const string m_archiveDirectoryPathIdentifier = @"\spcArchives";

        /// <summary>
        /// Name of the hidden marker file created in the workspace root; a client name-version of
        /// "X" gives ".isXWorkspace".
        /// </summary>
        private String m_sensoWinWorkspaceIdentifier = ".is" + ClientConfiguration.ClientNameVersion + "Workspace";
        /// <summary>
        /// Transfer direction flags; the constructor clears all three.
        /// </summary>
        private Boolean m_remoteToLocalDeviceTransferEnabled, m_localToRemoteDeviceTransferEnabled,
                       m_localToLocalDeviceTransferEnabled;
        private bool m_editNewSpc;
        /// <summary>
        /// m_numberOfFiles counts pending transfers. Every completion callback decrements it, and
        /// the progress bar is hidden only when a decrement lands exactly on zero, so it has to
        /// hold the number of queued files before the workers finish.
        /// </summary>
        private int m_localSelectedNodeIndex, m_remoteSelectedNodeIndex, m_numberOfFiles;
        private DragDropSource m_DragSource;
        private String m_sensoWinDirectoryPath; 
        /// <summary>
        /// Both start at the workspace path read at construction; m_str_FileBrowserPath seeds the
        /// embedded browser and the drive combo box text.
        /// </summary>
        private String m_str_FileBrowserPath = BasicSettings.getInstance().WorkspacePath;
        private String m_str_FileManagerSpcPath = BasicSettings.getInstance().WorkspacePath;

        /// <summary>
        /// Node lists backing the device (remote) and workspace (local) tree views.
        /// </summary>
        List<Node> m_remoteTreeViewData = new List<Node>();
        List<Node> m_localTreeViewData = new List<Node>();

        String m_spcDirectoryPath;
        String m_archiveDirectoryPath;
        List<String> m_drivesList;
        /// <summary>
        /// Connection used per remote operation; the delete worker closes it on each exit path
        /// after opening it.
        /// </summary>
        ServiceMasterAbstractConnection m_connection;
        DeviceInfo m_deviceInfo;

        /// <summary>
        /// Null until a delete worker enters ParameterMode on the device; it is then reused for the
        /// delete and status calls.
        /// </summary>
        IDeviceMode m_deviceMode;

        List<Node> m_remoteSelectedNodes;
        List<Node> m_localSelectedNodes;

        List<Node> m_selectedLocalToCopy;


        private MDIParent m_mdiParent;
        private PressedKeyType m_lastPressedKey;

        String m_archiveDirectoryPathForFileManagerTransfer;


        // Dialog Box for progress bar
        private DlgProgressBar m_progressBar;

        /// <summary>
        /// Shared by the UI and worker threads. Every worker-side update first checks for null and
        /// IsDisposed and marshals through Invoke. The last completion callback sets it to null, so
        /// any later progress events are ignored.
        /// </summary>
        public DlgProgressBar ProgressBar
        {
            get
            {
                return m_progressBar;
            }
            set
            {
                m_progressBar = value;
            }
        }


        /// <summary>
        /// senderLock serializes remote delete operations; a delete worker waits at most 60 seconds
        /// to acquire it.
        /// </summary>
        private object senderLock = new object();
        private object receiverLock = new object();

        private const int UNZIP_WAIT_TIME = 2000;

        /// <summary>
        /// Every worker thread started by the copy, delete, zip and unzip starters is recorded
        /// here.
        /// </summary>
        private List<Thread> m_workerThreads = new List<Thread>();

        #endregion

        #region Controls

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ContextMenuStrip remoteDeviceContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem remoteOpenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem remoteRenameToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem remoteDeleteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem remoteCopyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem remotePasteToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip localDeviceContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem localOpenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem localRenameToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem localDeleteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem localCopyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem localPasteToolStripMenuItem;
        private System.Windows.Forms.WebBrowser webBrowser;
        private System.Windows.Forms.ComboBox comboBoxDrives;
        private System.Windows.Forms.Button buttonForwward;
        private System.Windows.Forms.Button buttonBack;
        private BrightIdeasSoftware.TreeListView treeListViewLocalData;
        /// <summary>
        /// The constructor gives columns 1, 7, 8 and 2 the name, method, date and size headers, and
        /// gives 5, 3, 4 and 6 the same headers; columns 9 and 10 only receive image getters.
        /// </summary>
        private BrightIdeasSoftware.OLVColumn olvColumn1;
        private BrightIdeasSoftware.OLVColumn olvColumn7;
        private BrightIdeasSoftware.OLVColumn olvColumn8;
        private BrightIdeasSoftware.OLVColumn olvColumn2;
        private BrightIdeasSoftware.OLVColumn olvColumn10;
        private BrightIdeasSoftware.TreeListView treeListViewRemoteData;
        private BrightIdeasSoftware.OLVColumn olvColumn5;
        private BrightIdeasSoftware.OLVColumn olvColumn3;
        private BrightIdeasSoftware.OLVColumn olvColumn4;
        private BrightIdeasSoftware.OLVColumn olvColumn6;
        private BrightIdeasSoftware.OLVColumn olvColumn9;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMainPanel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelLeftSideExplorers;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelLocalFileExplorer;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelWindowsBrowser;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelRemoteFileExplorer;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelLocalWorkspace;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelNavigateBrowser;
        private System.Windows.Forms.Button buttonSelectDevice;
        private System.Windows.Forms.TableLayoutPanel tableLayoutRemoteBrowse;
        private System.Windows.Forms.Label labelConnectedDevice;
        private System.Windows.Forms.Label labelWorkingSpace;
        private System.Windows.Forms.Label labelFileManager;
        private System.Windows.Forms.Button buttonExportSpc;
        private System.Windows.Forms.Button buttonImportSpc;
        private System.Windows.Forms.Button buttonAddNewSpc;
        private System.Windows.Forms.Button refreshButton;

        #endregion

        #region Constructor

        public DlgFileManager(String xmlString, String address, ServiceMasterAbstractConnection connection, DeviceInfo device, MDIParent mdiParent)
        {
            // Double buffering reduces flicker while the tree lists redraw.
            this.DoubleBuffered = true;
            m_remoteToLocalDeviceTransferEnabled = false;
            m_localToRemoteDeviceTransferEnabled = false;
            m_localToLocalDeviceTransferEnabled = false;
            m_editNewSpc = false;
            m_mdiParent = mdiParent;
            m_connection = connection;
            m_deviceInfo = device;
            m_deviceMode = null;
            m_lastPressedKey = PressedKeyType.KEY_NONE;
            m_remoteSelectedNodes = new List<Node>();
            m_localSelectedNodes = new List<Node>();
            m_selectedLocalToCopy = new List<Node>();

            // All three folder paths derive from the workspace path, so changing WorkspacePath
            // after construction does not move them.
            m_sensoWinDirectoryPath = BasicSettings.getInstance().WorkspacePath;
            m_spcDirectoryPath = m_sensoWinDirectoryPath + m_spcDirectoryPathIdentifier;
            m_archiveDirectoryPath = m_sensoWinDirectoryPath + m_archiveDirectoryPathIdentifier;

            // A missing workspace gets all three folders at once. The two checks below cover a
            // workspace that exists but lacks one subfolder.
            if (!Directory.Exists(m_sensoWinDirectoryPath))
            {
                Directory.CreateDirectory(m_sensoWinDirectoryPath);
                Directory.CreateDirectory(m_spcDirectoryPath);
                Directory.CreateDirectory(m_archiveDirectoryPath);
            }
            if (!Directory.Exists(m_spcDirectoryPath))
            {
                Directory.CreateDirectory(m_spcDirectoryPath);
            }
            if (!Directory.Exists(m_archiveDirectoryPath))
            {
                Directory.CreateDirectory(m_archiveDirectoryPath);
            }

            // The marker file sits in the workspace root and is created only when absent.
            FileInfo workspaceIdentifierFile = new FileInfo(BasicSettings.getInstance().WorkspacePath + "\\" + m_sensoWinWorkspaceIdentifier);
            if (!workspaceIdentifierFile.Exists)
            {
                // Create returns an open FileStream; it is closed at once so the file is not held
                // open while its attributes change.
                workspaceIdentifierFile.Create().Close();
                // Mono keeps the state read by Exists, which must be read again before setting attributes.
                workspaceIdentifierFile.Refresh();
                // Assigning Attributes replaces the whole attribute set, so the file ends with
                // only Hidden.
                workspaceIdentifierFile.Attributes = FileAttributes.Hidden;
            }

            String browserPath = m_str_FileBrowserPath;

            // The 7-Zip library path must be set before any compressor or extractor is used.
            // InitializeComponent must run before the caption assignments below, because it
            // creates those controls.
            Setup7zip();
            InitializeComponent();

            olvColumn1.Text = StringLoader.getInstance().LoadString("KEY_DLG_FILE_MANAGER_COLUMN_NAME");
            olvColumn7.Text = StringLoader.getInstance().LoadString("KEY_DLG_FILE_MANAGER_COLUMN_METHOD");
            olvColumn8.Text = StringLoader.getInstance().LoadString("KEY_DLG_FILE_MANAGER_COLUMN_DATE");
            olvColumn2.Text = StringLoader.getInstance().LoadString("KEY_DLG_FILE_MANAGER_COLUMN_SIZE");
            olvColumn6.Text = StringLoader.getInstance().LoadString("KEY_DLG_FILE_MANAGER_COLUMN_SIZE");
            olvColumn4.Text = StringLoader.getInstance().LoadString("KEY_DLG_FILE_MANAGER_COLUMN_DATE");
            olvColumn3.Text = StringLoader.getInstance().LoadString("KEY_DLG_FILE_MANAGER_COLUMN_METHOD");
            olvColumn5.Text = StringLoader.getInstance().LoadString("KEY_DLG_FILE_MANAGER_COLUMN_NAME");
            buttonAddNewSpc.Text = StringLoader.getInstance().LoadString("KEY_DLG_FILE_MANAGER_ADD_NEW_SPC");
            buttonImportSpc.Text = StringLoader.getInstance().LoadString("KEY_DLG_FILE_MANAGER_IMPORT_SPC");
            buttonExportSpc.Text = StringLoader.getInstance().LoadString("KEY_DLG_FILE_MANAGER_EXPORT_SPC");
            this.Text = StringLoader.getInstance().LoadString("KEY_DLG_FILE_MANAGER_TITLE");
            buttonSelectDevice.Text = StringLoader.getInstance().LoadString("KEY_DLG_FILE_MANAGER_SEARCH_DEVICES");
            labelConnectedDevice.Text = StringLoader.getInstance().LoadString("KEY_DLG_FILE_MANAGER_HEADLINE_CONNECTED_DEVICE");
            labelWorkingSpace.Text = StringLoader.getInstance().LoadString("KEY_DLG_FILE_MANAGER_HEADLINE_WORKING_SPACE");
            labelFileManager.Text = StringLoader.getInstance().LoadString("KEY_DLG_FILE_MANAGER_HEADLINE_FILE_MANAGER");

            // The order is device tree from the XML string, then the browser at the captured
            // workspace path, then the local tree.
            LoadDeviceDirectory(xmlString);
            LoadWebBrowser(browserPath);
            LoadLocalPath();

            Console.WriteLine(xmlString);

            comboBoxDrives.Text = m_str_FileBrowserPath;

            // Returns the image at index 2 of imageList1 for SPC nodes, except a local one named
            // "standard" in any case; null means no icon. For example, an SPC "Standard" on USB
            // gets the icon, and the same name stored locally does not.
            olvColumn9.ImageGetter = delegate (Object row)
            {
                Node spcCast = (Node)row;

                String toReturn = null;

                if (spcCast.IsSpc == true)
                {
                    if (spcCast.Name.ToLower() != "standard" || spcCast.StorageLocation != StorageLocationType.Local)
                        toReturn = imageList1.Images.Keys[2];
                }

                return toReturn;
            };
            // Column 10 uses the shared getter below, which marks nodes by their position in the
            // tree instead of by their SPC flag.
            olvColumn10.ImageGetter = ImageGetterDelegate;
        }

        #endregion

        #region File Copy

        /// <summary>
        /// Starts doCopy on an above-normal-priority thread. It returns only after the thread has
        /// left the Unstarted state, so the worker is already running when the caller continues.
        /// </summary>
        public void CopyFile(string copySrcPath, string copyDstPath, string transferType)
        {
            CopyData arguments = new CopyData(copySrcPath, copyDstPath, transferType, OnCopyFinished);
            Thread workerThread = new Thread(doCopy);
            workerThread.Priority = ThreadPriority.AboveNormal;
            m_workerThreads.Add(workerThread);
            workerThread.Start(arguments);
            while ((workerThread.ThreadState & ThreadState.Unstarted) != 0) ;
        }

        /// <summary>
        /// Moves rather than copies: each file is copied, its creation time is carried over and the
        /// source is deleted. Transfer type "MES" moves four files, "&lt;src&gt;",
        /// "&lt;src&gt;.index", "&lt;src&gt;.preview" and "&lt;src&gt;.preview.index", and reports
        /// 25, 50, 75 and 100 percent. Every other type moves the single file and reports 100.
        /// </summary>
        private void doCopy(object oThreadParameter)
        {
            CopyData threadParameter = (CopyData)oThreadParameter;

            try
            {
                if (threadParameter.transferType == "MES")
                {
                    //Media
                    File.Copy(threadParameter.copySrcPath, threadParameter.copyDstPath);
                    // The creation time is read after File.Copy and before the delete, because the
                    // source must still exist to supply it.
                    DateTime time = File.GetCreationTime(threadParameter.copySrcPath);
                    File.SetCreationTime(threadParameter.copyDstPath, time);
                    File.Delete(threadParameter.copySrcPath);
                    
                    if (ProgressBar != null && !ProgressBar.IsDisposed)
                    {
                        ProgressBar.Invoke((MethodInvoker)delegate {
                            ProgressBar.Progress = 25;
                        });
                    }
                        

                    //Index
                    File.Copy(threadParameter.copySrcPath + ".index", threadParameter.copyDstPath + ".index");
                    File.Delete(threadParameter.copySrcPath + ".index");

                    if (ProgressBar != null && !ProgressBar.IsDisposed)
                    {
                        ProgressBar.Invoke((MethodInvoker)delegate {
                            ProgressBar.Progress = 50;
                        });
                    }
                    File.Copy(threadParameter.copySrcPath + ".preview", threadParameter.copyDstPath + ".preview");
                    File.Delete(threadParameter.copySrcPath + ".preview");

                    if (ProgressBar != null && !ProgressBar.IsDisposed)
                    {
                        ProgressBar.Invoke((MethodInvoker)delegate {
                            ProgressBar.Progress = 75;
                        });
                    }

                    //Preview index
                    File.Copy(threadParameter.copySrcPath + ".preview.index", threadParameter.copyDstPath + ".preview.index");
                    File.Delete(threadParameter.copySrcPath + ".preview.index");
                    if (ProgressBar != null && !ProgressBar.IsDisposed)
                    {
                        ProgressBar.Invoke((MethodInvoker)delegate {
                            ProgressBar.Progress = 100;
                        });
                    }
                } else
                {
                    //Media
                    File.Copy(threadParameter.copySrcPath, threadParameter.copyDstPath);
                    // File.Copy without an overwrite flag throws when the destination already
                    // exists; the catch below then reports the copy error and no later step runs.
                    DateTime time = File.GetCreationTime(threadParameter.copySrcPath);
                    File.SetCreationTime(threadParameter.copyDstPath, time);
                    File.Delete(threadParameter.copySrcPath);

                    if (ProgressBar != null && !ProgressBar.IsDisposed)
                    {
                        ProgressBar.Invoke((MethodInvoker)delegate {
                            ProgressBar.Progress = 100;
                        });
                    }
                }
            }
            catch(Exception)
            {
                Console.WriteLine("File:doCopy:exception");
                // Any failing step skips the remaining ones, and files already moved stay at the
                // destination.
                updateTransferState(StringLoader.getInstance().LoadString("KEY_DLG_FILE_MANAGER_COPY_FILE_EXC"));

            }

            // The completion callback runs on a thread-pool thread, and this worker blocks until
            // it returns. This happens after success and after a caught failure alike.
            IAsyncResult arg = threadParameter.CopyFinishedDelegate.BeginInvoke(null, null);

            threadParameter.CopyFinishedDelegate.EndInvoke(arg);
        }

        /// <summary>
        /// Runs on a pool thread. It shows the success text for one second, then decrements the
        /// pending count. With three queued files the count goes 3→2→1→0, and only the third call
        /// hides the bar through its own thread and drops the reference. The local tree is then
        /// refreshed on the UI thread.
        /// </summary>
        private void OnCopyFinished()
        {
            updateTransferState(StringLoader.getInstance().LoadString("KEY_DLG_FILE_MANAGER_TRANSFER_SUCCESSFUL"));
            System.Threading.Thread.Sleep(1000);
            updateTransferState(StringLoader.getInstance().LoadString(" "));
            m_numberOfFiles--;
            if(ProgressBar!=null && !ProgressBar.IsDisposed && m_numberOfFiles==0)
            {
                ProgressBar.Invoke((MethodInvoker)delegate {
                    ProgressBar.ProgressBarHide();
                });
                ProgressBar = null;
            }
            if (treeListViewLocalData.InvokeRequired)
            {
                ReloadTreeList refreshList = new ReloadTreeList(RefreshLocalTreeList);
                Invoke(refreshList);
            }
            else
            {
                RefreshLocalTreeList();
            }
        }

        #endregion

        #region File Delete

        /// <summary>
        /// A null node builds the arguments but starts no thread, so nothing happens and no
        /// callback runs.
        /// </summary>
        public void DeleteRemoteSpc(Node spcToBeTransfered)
        {
            SpcDeleteOnRemote arguments = new SpcDeleteOnRemote(spcToBeTransfered, RemoteSpcDeleteOperationFinishedCallback);
            if (spcToBeTransfered != null)
            {
                Thread workerThread = new Thread(doDeleteRemoteSpc);
                workerThread.Priority = ThreadPriority.AboveNormal;
                m_workerThreads.Add(workerThread);
                workerThread.Start(arguments);
                while ((workerThread.ThreadState & ThreadState.Unstarted) != 0) ;
            }
        }

        /// <summary>
        /// The worker deletes one item on the device and calls the finished callback only when the
        /// delete command went through.
        /// </summary>
        private void doDeleteRemoteSpc(object oThreadParameter)
        {
            SpcDeleteOnRemote threadParameter = (SpcDeleteOnRemote) oThreadParameter;
            Node SelectedSpc = threadParameter.SpcToBeDeleted;

            // An SMCompact device addresses its USB storage as USB2, so the node's location is
            // rewritten before it is cast to a number below. The change stays on the node itself.
            if ((m_deviceInfo.Device == DeviceInfo.DeviceType.SMCompact) && (SelectedSpc.StorageLocation == StorageLocationType.USB))
            {
                SelectedSpc.StorageLocation = StorageLocationType.USB2;
            }


            // If senderLock is not free within 60000 ms, the worker returns without deleting and
            // without calling back.
            if (Monitor.TryEnter(senderLock, 60000))
            {
                try
                {
                    System.Threading.Thread.Sleep(1000);

                    if (SelectedSpc != null)
                    {
                        if (!SelectedSpc.IsSpc || !SelectedSpc.IsTemplate || !SelectedSpc.IsMedia || !SelectedSpc.IsMeasurement)
                        {
                            // A local item named "standard" in any case is refused with a message
                            // box. The worker returns without calling back, and the finally block
                            // still releases the lock.
                            if ( ( SelectedSpc.Name.ToLower() == "standard") && (SelectedSpc.StorageLocation == StorageLocationType.Local) )
                            {
                                MessageBox.Show("Cannot delete the selected item!");
                                return;
                            }

                        }

                        try
                        {
                            // The connection is opened and the device enters ParameterMode through
                            // the device-type-specific info. Any failure closes the connection and
                            // ends the operation.
                            OpenConnection();

                            if (m_deviceInfo.Device == DeviceInfo.DeviceType.SMCompact)
                            {
                                m_deviceMode = m_deviceInfo.SMCompactDeviceInfo.device.enterMode(DeviceMode.ParameterMode);
                            }
                            else
                            {
                                m_deviceMode = m_deviceInfo.SMCDeviceInfo.device.enterMode(DeviceMode.ParameterMode);
                            }

                        }
                        catch (Exception e)
                        {
                            Console.WriteLine("Item delete Operation Failed!" + e.ToString());
                            m_connection.Close();
                            return;
                        }


                        // The type code is chosen in priority order: media, then measurement, then
                        // template, then SPC; "NOT" is used if no flag is set.
                        String itemType = "NOT";

                        if (SelectedSpc.IsMedia)
                            itemType = "MED";
                        else if (SelectedSpc.IsMeasurement)
                            itemType = "MES";
                        else if (SelectedSpc.IsTemplate)
                            itemType = "TEM";
                        else if (SelectedSpc.IsSpc)
                            itemType = "SPC";

                        String synepsThroat = "";

                        if (SelectedSpc.IsMeasurement || SelectedSpc.IsMedia || SelectedSpc.IsTemplate)
                        {
                            // For a grandparent path "device:", parent "Measurements" and item
                            // "m1", this gives "device:/measurements/m1".
                            synepsThroat = SelectedSpc.Parent.Parent.Path + "/" + SelectedSpc.Parent.Name.ToLower() + "/" + SelectedSpc.Name; // device:/measurements/xxx
                        }
                                                
                        try
                        {
                            // Continuing that example, a measurement whose grandparent is named
                            // "G" sends "MES:G:m1:device:/measurements/m1", while an SPC "S" sends
                            // "SPC:S". The storage location goes as its numeric value.
                            if ( SelectedSpc.IsMeasurement || SelectedSpc.IsMedia || SelectedSpc.IsTemplate)
                                ((IParameterMode)m_deviceMode).deleteSPC((uint)SelectedSpc.StorageLocation, itemType + ":" + SelectedSpc.Parent.Parent.Name + ":" + SelectedSpc.Name + ":" + synepsThroat);
                            else
                                ((IParameterMode)m_deviceMode).deleteSPC((uint)SelectedSpc.StorageLocation, itemType + ":" + SelectedSpc.Name);
                        }
                        catch (OperationFailedException)
                        {
                            Console.WriteLine("Item delete Operation Failed!");
                            m_connection.Close();
                            return;
                        }
                        catch (Exception)
                        {
                            m_connection.Close();
                            Console.WriteLine("Item delete Operation Failed!");
                            return;
                        }

                        // Non-SMCompact devices are polled for completion. Each DeviceNotReady
                        // reply waits one second, for up to 30 tries, about 30 seconds. After the
                        // 30th busy reply the loop ends and execution continues as after success.
                        // Any other error closes the connection and returns.
                        if (m_deviceInfo.Device != DeviceInfo.DeviceType.SMCompact)
                        {
                            int attempCount = 30;
                            while (attempCount > 0)
                            {
                                try
                                {
                                    ((IParameterMode)m_deviceMode).checkDeleteSpcOperationStatus();
                                    break;
                                }
                                catch (DeviceNotReadyException)
                                {
                                    Console.WriteLine("Device busy !");
                                    attempCount--;
                                    System.Threading.Thread.Sleep(1000);
                                }
                                catch (CommandNotImplementedException)
                                {
                                    m_connection.Close();
                                    Console.WriteLine("Command not implemented !");
                                    return;
                                }
                                catch (Exception)
                                {
                                    m_connection.Close();
                                    Console.WriteLine("Item deletion failed !");
                                    return;
                                }
                            }
                        }

                        // Only this path closes the connection normally and reports completion.
                        m_connection.Close();
                        IAsyncResult deleteResult = threadParameter.SpcOperationFinishedCallback.BeginInvoke(SelectedSpc, null, null);
                        threadParameter.SpcOperationFinishedCallback.EndInvoke(deleteResult);
                    }
                }
                finally
                {
                    Monitor.Exit(senderLock);
                }
            }
        }

        /// <summary>
        /// The deleted node is ignored; the whole remote tree is reloaded on the UI thread.
        /// </summary>
        private void RemoteSpcDeleteOperationFinishedCallback(Node deletedSPC)
        {
            if (treeListViewRemoteData.InvokeRequired)
            {
                ReloadTreeList refreshList = new ReloadTreeList(RefreshRemoteTreeList);
                Invoke(refreshList);
            }
            else
            {
                RefreshRemoteTreeList();
            }
        }

        #endregion

        #region Selected File Transfer 

        /// <summary>
        /// Routes a finished device-to-local transfer. MED, TEM and MES archives are moved by
        /// CopyFile, and only MES moves the three companion files. SPC archives are extracted into
        /// targetDir, and any other type is dropped.
        /// </summary>
        private void SpcTransferCompleteToLocalCallback(String archivePath, String targetDir, String transferType)
        {            
            if (transferType == "MED" || transferType == "TEM" || transferType == "MES")
            {
                CopyFile(archivePath, targetDir, transferType);
            }
            else if (transferType == "SPC")
            {
                UnzipFolder(archivePath, targetDir);
            }            
        }

        /// <summary>
        /// Same bookkeeping as the local callbacks, without the status text, followed by a reload
        /// of the remote tree.
        /// </summary>
        private void SpcTransferCompleteToRemoteDeviceCallback()
        {
            m_numberOfFiles--;
            if (ProgressBar != null && !ProgressBar.IsDisposed && m_numberOfFiles == 0)
            {
                ProgressBar.Invoke((MethodInvoker)delegate {
                    ProgressBar.ProgressBarHide();
                });
                ProgressBar = null;
            }

            if (treeListViewRemoteData.InvokeRequired)
            {
                ReloadTreeList refreshList = new ReloadTreeList(RefreshRemoteTreeList);
                Invoke(refreshList);
            }
            else
            {
                RefreshRemoteTreeList();
            }
        }
        #endregion

        #region Archiving
        #region Extract
        /// <summary>
        /// Hands extraction to doUnCompress on a worker thread. An exception raised here before the
        /// thread starts is only logged, so no completion callback runs and m_numberOfFiles is not
        /// decremented.
        /// </summary>
        public void UnzipFolder(String archivePath, string targetDir)
        {
            try
            {
                SevenZipExtractor extractor = new SevenZipExtractor(archivePath);
                UnzipData arguments = new UnzipData(archivePath, targetDir, OnUnZippingFinished);
                Thread workerThread = new Thread(doUnCompress);
                workerThread.Priority = ThreadPriority.AboveNormal;
                m_workerThreads.Add(workerThread);
                workerThread.Start(arguments);
                while ((workerThread.ThreadState & ThreadState.Unstarted) != 0) ;
            }
            catch (Exception exc)
            {
                Console.WriteLine("executeFileCommand exception : {0}", exc.Message);
            }
        }

        private void doUnCompress(object oThreadParameter)
        {
            UnzipData threadParameter = (UnzipData)oThreadParameter;
            try
            {
                SevenZipExtractor extractor = new SevenZipExtractor(threadParameter.ZipArchivePath);

                // Progress events arrive on the worker thread, which is why the handler marshals
                // its UI updates.
                extractor.Extracting+=Extractor_Extracting;

                extractor.ExtractArchive(threadParameter.ZipTargetDir);

            } catch (Exception )
            {
                Console.WriteLine("SevenZip:doUnCompress:exception");
                updateTransferState(StringLoader.getInstance().LoadString("KEY_DLG_FILE_MANAGER_SEVEN_ZIP_EXC"));

            }

            // The finished callback runs after success and after a caught extraction failure
            // alike.
            IAsyncResult arg = threadParameter.UnzipFinishedDelegate.BeginInvoke(null, null);

            threadParameter.UnzipFinishedDelegate.EndInvoke(arg);
        }

        /// <summary>
        /// Shows the localized "uncompressing" text with the percentage appended, then mirrors the
        /// percentage and status onto the progress bar through its own thread.
        /// </summary>
        private void Extractor_Extracting(object sender, SevenZip.ProgressEventArgs e)
        {
            updateTransferState(StringLoader.getInstance().LoadString("KEY_DLG_FILE_MANAGER_UNCOMPRESSING") + e.PercentDone + "%");
            if (ProgressBar != null && !ProgressBar.IsDisposed)
            {
                ProgressBar.Invoke((MethodInvoker)delegate {
                    ProgressBar.Progress = e.PercentDone;
                    ProgressBar.Status = StringLoader.getInstance().LoadString("KEY_DLG_FILE_MANAGER_UNCOMPRESSING");
                });
            }
        }

        /// <summary>
        /// Same sequence as OnCopyFinished: a one-second success message, the decrement, hiding the
        /// bar at zero, then a local tree reload on the UI thread.
        /// </summary>
        private void OnUnZippingFinished()
        {
            updateTransferState(StringLoader.getInstance().LoadString("KEY_DLG_FILE_MANAGER_TRANSFER_SUCCESSFUL"));
            System.Threading.Thread.Sleep(1000);
            updateTransferState(StringLoader.getInstance().LoadString(" "));
            m_numberOfFiles--;
            if (ProgressBar != null && !ProgressBar.IsDisposed && m_numberOfFiles == 0)
            {
                ProgressBar.Invoke((MethodInvoker)delegate {
                    ProgressBar.ProgressBarHide();
                });
                ProgressBar = null;
            }

            if (treeListViewLocalData.InvokeRequired)
            {
                ReloadTreeList refreshList = new ReloadTreeList(RefreshLocalTreeList);
                Invoke(refreshList);
            }
            else
            {
                RefreshLocalTreeList();
            }
        }




        #endregion

        #region Compress

        /// <summary>
        /// archivePath is the archive to write and targetDir is the folder to pack, because
        /// doCompress passes them to CompressDirectory in that order. The node and storage location
        /// only travel through to the completion callback.
        /// </summary>
        public void ZipFolder(String archivePath, string targetDir, Node nodeToBeTransfered, StorageLocationType storageLocationType)
        {
            ZipData arguments = new ZipData(archivePath, targetDir, storageLocationType, nodeToBeTransfered, OnZippingFinished);
            Thread workerThread = new Thread(doCompress);
            workerThread.Priority = ThreadPriority.AboveNormal;
            m_workerThreads.Add(workerThread);
            workerThread.Start(arguments);
            while ((workerThread.ThreadState & ThreadState.Unstarted) != 0) ;
        }

        /// <summary>
        /// Writes a new 7z archive, using the system temp folder for intermediate data. A failure
        /// triggers exactly one retry with a fresh compressor. A second failure is only reported,
        /// and the completion callback runs in every case.
        /// </summary>
        private void doCompress(object oThreadParameter)
        {
            ZipData threadParameter = (ZipData)oThreadParameter;

            try
            {
                SevenZip.SevenZipCompressor compressor = new SevenZip.SevenZipCompressor();
                compressor.ArchiveFormat = OutArchiveFormat.SevenZip;
                compressor.CompressionMode = CompressionMode.Create;

                compressor.TempFolderPath = System.IO.Path.GetTempPath();

                compressor.Compressing += Compressor_Compressing;
                compressor.CompressDirectory(threadParameter.ZipTargetDir, threadParameter.ZipArchivePath);

            }
            catch (Exception)
            {
                Console.WriteLine("SevenZip:doCompress:exception retrying");
                try
                {
                    SevenZip.SevenZipCompressor compressor = new SevenZip.SevenZipCompressor();
                    compressor.ArchiveFormat = OutArchiveFormat.SevenZip;
                    compressor.CompressionMode = CompressionMode.Create;

                    compressor.TempFolderPath = System.IO.Path.GetTempPath();

                    compressor.Compressing += Compressor_Compressing;
                    compressor.CompressDirectory(threadParameter.ZipTargetDir, threadParameter.ZipArchivePath);
                }
                catch (Exception)
                {
                    Console.WriteLine("SevenZip:doCompress:exception, archivation failed");
                    updateTransferState(StringLoader.getInstance().LoadString("KEY_DLG_FILE_MANAGER_SEVEN_ZIP_EXC"));
                }
            }
            // The node and storage location from the arguments are passed to the callback, and the
            // worker waits for it to finish.
            IAsyncResult arg = threadParameter.ZipFinishedDelegate.BeginInvoke(threadParameter.NodeToBeTransfered, threadParameter.StorageLocation, null, null);
            threadParameter.ZipFinishedDelegate.EndInvoke(arg);
        }

        /// <summary>
        /// Shows the localized "compressing" text, a space and the percentage, and mirrors the
        /// percentage onto the progress bar.
        /// </summary>
        private void Compressor_Compressing(object sender, ProgressEventArgs e)
        {            
            updateTransferState(StringLoader.getInstance().LoadString("KEY_DLG_FILE_MANAGER_COMPRESSING") + " " + e.PercentDone + "%");
            if (ProgressBar != null && !ProgressBar.IsDisposed)
            {
                ProgressBar.Invoke((MethodInvoker)delegate {
                    ProgressBar.Progress = e.PercentDone;
                    ProgressBar.Status = StringLoader.getInstance().LoadString("KEY_DLG_FILE_MANAGER_COMPRESSING");
                });
            }
        }

        /// <summary>
        /// Runs after the archive step and hands the node to CopySpcToRemoteDevice for the given
        /// storage location, with null as the third argument.
        /// </summary>
        private void OnZippingFinished(Node toBeTransfered, StorageLocationType storageLocationType)
        {
            CopySpcToRemoteDevice(toBeTransfered, storageLocationType, null);
        }



        #endregion

        #region Compress (tmp)

        /// <summary>
        /// Uses the same compress worker with no node and location None. Its callback only clears
        /// the status and counts the file down; nothing is sent and no tree is refreshed.
        /// </summary>
        public void ZipFolderTmp(String archivePath, string targetDir)
        {
            ZipData arguments = new ZipData(archivePath, targetDir, StorageLocationType.None, null, OnZippingFinishedTmp);
            Thread workerThread = new Thread(doCompress);
            workerThread.Priority = ThreadPriority.AboveNormal;
            m_workerThreads.Add(workerThread);
            workerThread.Start(arguments);
            while ((workerThread.ThreadState & ThreadState.Unstarted) != 0) ;
        }

        /// <summary>
        /// Unlike the other completion callbacks, this one does not reload either tree after hiding
        /// the bar.
        /// </summary>
        private void OnZippingFinishedTmp(Node toBeTransfered, StorageLocationType storageLocationType)
        {
            updateTransferState(StringLoader.getInstance().LoadString("KEY_DLG_FILE_MANAGER_TRANSFER_SUCCESSFUL"));
            System.Threading.Thread.Sleep(1000);
            updateTransferState(StringLoader.getInstance().LoadString(" "));
            m_numberOfFiles--;
            if (ProgressBar != null && !ProgressBar.IsDisposed && m_numberOfFiles == 0)
            {
                ProgressBar.Invoke((MethodInvoker)delegate {
                    ProgressBar.ProgressBarHide();
                });
                ProgressBar = null;
            }            
        }
        #endregion


        /// <summary>
        /// Picks 7z.dll from an x64 or x86 folder beside the executing assembly, based on process
        /// bitness; a 64-bit process in "&lt;dir&gt;" loads "&lt;dir&gt;\x64\7z.dll".
        /// </summary>
        public void Setup7zip()
        {
            String currentsensoLocation = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);

            SevenZipCompressor.SetLibraryPath(System.IO.Path.Combine(currentsensoLocation, Environment.Is64BitProcess ? "x64" : "x86", "7z.dll"));
        }


        #endregion

        #region Device Directory List View

        /// <summary>
        /// Returns the image at index 2 of imageList1 for every node that has a parent, except
        /// nodes named measurements, templates or media in any case. Root nodes and those three
        /// folder nodes get no icon, while an item "m1" under "Measurements" does.
        /// </summary>
        private string ImageGetterDelegate(object row)
        {
            Node spcCast = (Node)row;

            String toReturn = null;
            DirectoryInfo directory1 = new DirectoryInfo(m_sensoWinDirectoryPath);

            if (spcCast.Parent != null && spcCast.Name.ToLower() != "measurements" && spcCast.Name.ToLower() != "templates" && spcCast.Name.ToLower() != "media")
            {
                toReturn = imageList1.Images.Keys[2];

            }
            

            return toReturn;
        }

        #endregion
    }
}
