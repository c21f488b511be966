namespace SensoWin.ViewClasses
{
    using SensoWin.Properties;

    partial class DlgFileManager
    {
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgFileManager));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.remoteDeviceContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.remoteOpenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.remoteRenameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.remoteDeleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.remoteCopyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.remotePasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.localDeviceContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.localOpenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.localRenameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.localDeleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.localCopyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.localPasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.webBrowser = new System.Windows.Forms.WebBrowser();
            this.comboBoxDrives = new System.Windows.Forms.ComboBox();
            this.buttonForwward = new System.Windows.Forms.Button();
            this.buttonBack = new System.Windows.Forms.Button();
            this.treeListViewLocalData = new BrightIdeasSoftware.TreeListView();
            this.olvColumn1 = new BrightIdeasSoftware.OLVColumn();
            this.olvColumn7 = new BrightIdeasSoftware.OLVColumn();
            this.olvColumn8 = new BrightIdeasSoftware.OLVColumn();
            this.olvColumn2 = new BrightIdeasSoftware.OLVColumn();
            this.olvColumn10 = new BrightIdeasSoftware.OLVColumn();
            this.treeListViewRemoteData = new BrightIdeasSoftware.TreeListView();
            this.olvColumn5 = new BrightIdeasSoftware.OLVColumn();
            this.olvColumn3 = new BrightIdeasSoftware.OLVColumn();
            this.olvColumn4 = new BrightIdeasSoftware.OLVColumn();
            this.olvColumn6 = new BrightIdeasSoftware.OLVColumn();
            this.olvColumn9 = new BrightIdeasSoftware.OLVColumn();
            this.tableLayoutPanelMainPanel = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelRemoteFileExplorer = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutRemoteBrowse = new System.Windows.Forms.TableLayoutPanel();
            this.buttonSelectDevice = new System.Windows.Forms.Button();
            this.labelConnectedDevice = new System.Windows.Forms.Label();
            this.refreshButton = new System.Windows.Forms.Button();
            this.tableLayoutPanelLeftSideExplorers = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelLocalFileExplorer = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelLocalWorkspace = new System.Windows.Forms.TableLayoutPanel();
            this.buttonExportSpc = new System.Windows.Forms.Button();
            this.buttonImportSpc = new System.Windows.Forms.Button();
            this.labelWorkingSpace = new System.Windows.Forms.Label();
            this.buttonAddNewSpc = new System.Windows.Forms.Button();
            this.tableLayoutPanelWindowsBrowser = new System.Windows.Forms.TableLayoutPanel();
            this.labelFileManager = new System.Windows.Forms.Label();
            this.tableLayoutPanelNavigateBrowser = new System.Windows.Forms.TableLayoutPanel();
            this.remoteDeviceContextMenuStrip.SuspendLayout();
            this.localDeviceContextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeListViewLocalData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeListViewRemoteData)).BeginInit();
            this.tableLayoutPanelMainPanel.SuspendLayout();
            this.tableLayoutPanelRemoteFileExplorer.SuspendLayout();
            this.tableLayoutRemoteBrowse.SuspendLayout();
            this.tableLayoutPanelLeftSideExplorers.SuspendLayout();
            this.tableLayoutPanelLocalFileExplorer.SuspendLayout();
            this.tableLayoutPanelLocalWorkspace.SuspendLayout();
            this.tableLayoutPanelWindowsBrowser.SuspendLayout();
            this.tableLayoutPanelNavigateBrowser.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Hopstarter-Mac-Folders-Adobe-PDF.ico");
            this.imageList1.Images.SetKeyName(1, "Custom-Icon-Design-Mono-General-2-Document.ico");
            this.imageList1.Images.SetKeyName(2, "Hopstarter-Sleek-Xp-Basic-Close-2.ico");
            // 
            // remoteDeviceContextMenuStrip
            // 
            this.remoteDeviceContextMenuStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.remoteDeviceContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.remoteOpenToolStripMenuItem,
            this.remoteRenameToolStripMenuItem,
            this.remoteDeleteToolStripMenuItem,
            this.remoteCopyToolStripMenuItem,
            this.remotePasteToolStripMenuItem});
            this.remoteDeviceContextMenuStrip.Name = "contextMenuStrip";
            this.remoteDeviceContextMenuStrip.Size = new System.Drawing.Size(118, 114);
            // 
            // remoteOpenToolStripMenuItem
            // 
            this.remoteOpenToolStripMenuItem.Name = "remoteOpenToolStripMenuItem";
            this.remoteOpenToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            this.remoteOpenToolStripMenuItem.Text = "Open";
            this.remoteOpenToolStripMenuItem.Click += new System.EventHandler(this.RemoteOpenToolStripMenuItem_Click);
            // 
            // remoteRenameToolStripMenuItem
            // 
            this.remoteRenameToolStripMenuItem.Name = "remoteRenameToolStripMenuItem";
            this.remoteRenameToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            this.remoteRenameToolStripMenuItem.Text = "Rename";
            this.remoteRenameToolStripMenuItem.Click += new System.EventHandler(this.RemoteRenameToolStripMenuItem_Click);
            // 
            // remoteDeleteToolStripMenuItem
            // 
            this.remoteDeleteToolStripMenuItem.Name = "remoteDeleteToolStripMenuItem";
            this.remoteDeleteToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            this.remoteDeleteToolStripMenuItem.Text = "Delete";
            this.remoteDeleteToolStripMenuItem.Click += new System.EventHandler(this.RemoteDeleteToolStripMenuItem_Click);
            // 
            // remoteCopyToolStripMenuItem
            // 
            this.remoteCopyToolStripMenuItem.Name = "remoteCopyToolStripMenuItem";
            this.remoteCopyToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            this.remoteCopyToolStripMenuItem.Text = "Copy";
            this.remoteCopyToolStripMenuItem.Click += new System.EventHandler(this.RemoteCopyToolStripMenuItem_Click);
            // 
            // remotePasteToolStripMenuItem
            // 
            this.remotePasteToolStripMenuItem.Name = "remotePasteToolStripMenuItem";
            this.remotePasteToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            this.remotePasteToolStripMenuItem.Text = "Paste";
            this.remotePasteToolStripMenuItem.Click += new System.EventHandler(this.RemotePasteToolStripMenuItem_Click);
            // 
            // localDeviceContextMenuStrip
            // 
            this.localDeviceContextMenuStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.localDeviceContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.localOpenToolStripMenuItem,
            this.localRenameToolStripMenuItem,
            this.localDeleteToolStripMenuItem,
            this.localCopyToolStripMenuItem,
            this.localPasteToolStripMenuItem});
            this.localDeviceContextMenuStrip.Name = "localDeviceContextMenuStrip";
            this.localDeviceContextMenuStrip.Size = new System.Drawing.Size(118, 114);
            // 
            // localOpenToolStripMenuItem
            // 
            this.localOpenToolStripMenuItem.Name = "localOpenToolStripMenuItem";
            this.localOpenToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            this.localOpenToolStripMenuItem.Text = "Open";
            this.localOpenToolStripMenuItem.Click += new System.EventHandler(this.LocalOpenToolStripMenuItem_Click);
            // 
            // localRenameToolStripMenuItem
            // 
            this.localRenameToolStripMenuItem.Name = "localRenameToolStripMenuItem";
            this.localRenameToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            this.localRenameToolStripMenuItem.Text = "Rename";
            this.localRenameToolStripMenuItem.Click += new System.EventHandler(this.LocalRenameToolStripMenuItem_Click);
            // 
            // localDeleteToolStripMenuItem
            // 
            this.localDeleteToolStripMenuItem.Name = "localDeleteToolStripMenuItem";
            this.localDeleteToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            this.localDeleteToolStripMenuItem.Text = "Delete";
            this.localDeleteToolStripMenuItem.Click += new System.EventHandler(this.LocalDeleteToolStripMenuItem_Click);
            // 
            // localCopyToolStripMenuItem
            // 
            this.localCopyToolStripMenuItem.Name = "localCopyToolStripMenuItem";
            this.localCopyToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            this.localCopyToolStripMenuItem.Text = "Copy";
            this.localCopyToolStripMenuItem.Click += new System.EventHandler(this.LocalCopyToolStripMenuItem_Click);
            // 
            // localPasteToolStripMenuItem
            // 
            this.localPasteToolStripMenuItem.Name = "localPasteToolStripMenuItem";
            this.localPasteToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            this.localPasteToolStripMenuItem.Text = "Paste";
            this.localPasteToolStripMenuItem.Click += new System.EventHandler(this.LocalPasteToolStripMenuItem_Click);
            // 
            // webBrowser
            // 
            this.webBrowser.AllowWebBrowserDrop = false;
            this.webBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser.Location = new System.Drawing.Point(3, 61);
            this.webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser.Name = "webBrowser";
            this.webBrowser.ScriptErrorsSuppressed = true;
            this.webBrowser.Size = new System.Drawing.Size(610, 202);
            this.webBrowser.TabIndex = 44;
            this.webBrowser.WebBrowserShortcutsEnabled = false;
            this.webBrowser.Navigated += new System.Windows.Forms.WebBrowserNavigatedEventHandler(this.webBrowser_Navigated);
            this.webBrowser.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.WebBrowser_PreviewKeyDown);
            // 
            // comboBoxDrives
            // 
            this.comboBoxDrives.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboBoxDrives.FormattingEnabled = true;
            this.comboBoxDrives.Location = new System.Drawing.Point(3, 3);
            this.comboBoxDrives.Name = "comboBoxDrives";
            this.comboBoxDrives.Size = new System.Drawing.Size(544, 21);
            this.comboBoxDrives.TabIndex = 43;
            this.comboBoxDrives.MouseDown += new System.Windows.Forms.MouseEventHandler(this.comboBoxDrives_MouseDown);
            // 
            // buttonForwward
            // 
            this.buttonForwward.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonForwward.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonForwward.Location = new System.Drawing.Point(583, 3);
            this.buttonForwward.Name = "buttonForwward";
            this.buttonForwward.Size = new System.Drawing.Size(24, 17);
            this.buttonForwward.TabIndex = 42;
            this.buttonForwward.Text = ">>";
            this.buttonForwward.UseVisualStyleBackColor = true;
            this.buttonForwward.Click += new System.EventHandler(this.ButtonForwward_Click);
            // 
            // buttonBack
            // 
            this.buttonBack.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonBack.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonBack.Location = new System.Drawing.Point(553, 3);
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.Size = new System.Drawing.Size(24, 17);
            this.buttonBack.TabIndex = 41;
            this.buttonBack.Text = "<<";
            this.buttonBack.UseVisualStyleBackColor = true;
            this.buttonBack.Click += new System.EventHandler(this.ButtonBack_Click);
            // 
            // treeListViewLocalData
            // 
            this.treeListViewLocalData.AllColumns.Add(this.olvColumn1);
            this.treeListViewLocalData.AllColumns.Add(this.olvColumn7);
            this.treeListViewLocalData.AllColumns.Add(this.olvColumn8);
            this.treeListViewLocalData.AllColumns.Add(this.olvColumn2);
            this.treeListViewLocalData.AllColumns.Add(this.olvColumn10);
            this.treeListViewLocalData.CellEditUseWholeCell = false;
            this.treeListViewLocalData.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.olvColumn1,
            this.olvColumn7,
            this.olvColumn8,
            this.olvColumn2,
            this.olvColumn10});
            this.treeListViewLocalData.Cursor = System.Windows.Forms.Cursors.Default;
            this.treeListViewLocalData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeListViewLocalData.EmptyListMsg = "Drop something here";
            this.treeListViewLocalData.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.treeListViewLocalData.FullRowSelect = true;
            this.treeListViewLocalData.HideSelection = false;
            this.treeListViewLocalData.IsSimpleDragSource = true;
            this.treeListViewLocalData.IsSimpleDropSink = true;
            this.treeListViewLocalData.Location = new System.Drawing.Point(3, 35);
            this.treeListViewLocalData.Name = "treeListViewLocalData";
            this.treeListViewLocalData.SelectColumnsOnRightClickBehaviour = BrightIdeasSoftware.ObjectListView.ColumnSelectBehaviour.Submenu;
            this.treeListViewLocalData.ShowGroups = false;
            this.treeListViewLocalData.ShowImagesOnSubItems = true;
            this.treeListViewLocalData.Size = new System.Drawing.Size(610, 363);
            this.treeListViewLocalData.SmallImageList = this.imageList1;
            this.treeListViewLocalData.TabIndex = 36;
            this.treeListViewLocalData.UseCompatibleStateImageBehavior = false;
            this.treeListViewLocalData.View = System.Windows.Forms.View.Details;
            this.treeListViewLocalData.VirtualMode = true;
            this.treeListViewLocalData.CanDrop += new System.EventHandler<BrightIdeasSoftware.OlvDropEventArgs>(this.HandleLocalCanDrop);
            this.treeListViewLocalData.CellClick += new System.EventHandler<BrightIdeasSoftware.CellClickEventArgs>(this.treeListViewLocalData_CellClick);
            this.treeListViewLocalData.Dropped += new System.EventHandler<BrightIdeasSoftware.OlvDropEventArgs>(this.HandleLocalDropped);
            this.treeListViewLocalData.ModelCanDrop += new System.EventHandler<BrightIdeasSoftware.ModelDropEventArgs>(this.HandleLocalModelCanDrop);
            this.treeListViewLocalData.ModelDropped += new System.EventHandler<BrightIdeasSoftware.ModelDropEventArgs>(this.HandleLocalModelDropped);
            this.treeListViewLocalData.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.AfterEdit);
            this.treeListViewLocalData.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeListViewLocalData_ItemDrag);
            this.treeListViewLocalData.SelectedIndexChanged += new System.EventHandler(this.treeListViewLocalData_SelectedIndexChanged);
            this.treeListViewLocalData.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeListViewLocalData_DragDrop);
            this.treeListViewLocalData.DragEnter += new System.Windows.Forms.DragEventHandler(this.treeListViewLocalData_DragEnter);
            this.treeListViewLocalData.DragLeave += new System.EventHandler(this.treeListViewLocalData_DragLeave);
            this.treeListViewLocalData.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TreeListViewLocalData_KeyDown);
            this.treeListViewLocalData.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TreeListViewLocalData_KeyPress);
            this.treeListViewLocalData.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TreeListViewLocalData_KeyUp);
            this.treeListViewLocalData.MouseClick += new System.Windows.Forms.MouseEventHandler(this.TreeListViewLocalData_MouseClick);
            this.treeListViewLocalData.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.TreeListViewLocalData_MouseDoubleClick);
            this.treeListViewLocalData.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TreeListViewLocalData_MouseDown);
            // 
            // olvColumn1
            // 
            this.olvColumn1.AspectName = "Name";
            this.olvColumn1.Text = "KEY_DLG_FILE_MANAGER_COLUMN_NAME";
            this.olvColumn1.Width = 330;
            // 
            // olvColumn7
            // 
            this.olvColumn7.AspectName = "Method";
            this.olvColumn7.Text = "KEY_DLG_FILE_MANAGER_COLUMN_METHOD";
            this.olvColumn7.Width = 100;
            // 
            // olvColumn8
            // 
            this.olvColumn8.AspectName = "Date";
            this.olvColumn8.Text = "KEY_DLG_FILE_MANAGER_COLUMN_DATE";
            this.olvColumn8.Width = 110;
            // 
            // olvColumn2
            // 
            this.olvColumn2.AspectName = "Size";
            this.olvColumn2.Text = "KEY_DLG_FILE_MANAGER_COLUMN_SIZE";
            this.olvColumn2.Width = 90;
            // 
            // olvColumn10
            // 
            this.olvColumn10.AspectName = "DeleteIcon";
            this.olvColumn10.Text = "";
            this.olvColumn10.Width = 0;
            // 
            // treeListViewRemoteData
            // 
            this.treeListViewRemoteData.AllColumns.Add(this.olvColumn5);
            this.treeListViewRemoteData.AllColumns.Add(this.olvColumn3);
            this.treeListViewRemoteData.AllColumns.Add(this.olvColumn4);
            this.treeListViewRemoteData.AllColumns.Add(this.olvColumn6);
            this.treeListViewRemoteData.AllColumns.Add(this.olvColumn9);
            this.treeListViewRemoteData.CellEditUseWholeCell = false;
            this.treeListViewRemoteData.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.olvColumn5,
            this.olvColumn3,
            this.olvColumn4,
            this.olvColumn6,
            this.olvColumn9});
            this.treeListViewRemoteData.Cursor = System.Windows.Forms.Cursors.Default;
            this.treeListViewRemoteData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeListViewRemoteData.EmptyListMsg = "";
            this.treeListViewRemoteData.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.treeListViewRemoteData.FullRowSelect = true;
            this.treeListViewRemoteData.HideSelection = false;
            this.treeListViewRemoteData.IsSimpleDragSource = true;
            this.treeListViewRemoteData.IsSimpleDropSink = true;
            this.treeListViewRemoteData.Location = new System.Drawing.Point(3, 35);
            this.treeListViewRemoteData.Name = "treeListViewRemoteData";
            this.treeListViewRemoteData.SelectColumnsOnRightClickBehaviour = BrightIdeasSoftware.ObjectListView.ColumnSelectBehaviour.Submenu;
            this.treeListViewRemoteData.ShowGroups = false;
            this.treeListViewRemoteData.ShowImagesOnSubItems = true;
            this.treeListViewRemoteData.Size = new System.Drawing.Size(618, 644);
            this.treeListViewRemoteData.SmallImageList = this.imageList1;
            this.treeListViewRemoteData.StateImageList = this.imageList1;
            this.treeListViewRemoteData.TabIndex = 37;
            this.treeListViewRemoteData.UseCompatibleStateImageBehavior = false;
            this.treeListViewRemoteData.View = System.Windows.Forms.View.Details;
            this.treeListViewRemoteData.VirtualMode = true;
            this.treeListViewRemoteData.CanDrop += new System.EventHandler<BrightIdeasSoftware.OlvDropEventArgs>(this.HandleRemoteCanDrop);
            this.treeListViewRemoteData.CellClick += new System.EventHandler<BrightIdeasSoftware.CellClickEventArgs>(this.treeListViewRemoteData_CellClick);
            this.treeListViewRemoteData.Dropped += new System.EventHandler<BrightIdeasSoftware.OlvDropEventArgs>(this.HandleRemoteDropped);
            this.treeListViewRemoteData.ModelCanDrop += new System.EventHandler<BrightIdeasSoftware.ModelDropEventArgs>(this.HandleRemoteModelCanDrop);
            this.treeListViewRemoteData.ModelDropped += new System.EventHandler<BrightIdeasSoftware.ModelDropEventArgs>(this.HandleRemoteModelDropped);
            this.treeListViewRemoteData.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeListViewRemoteData_ItemDrag);
            this.treeListViewRemoteData.SelectedIndexChanged += new System.EventHandler(this.treeListViewRemoteData_SelectedIndexChanged);
            this.treeListViewRemoteData.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeListViewRemoteData_DragDrop);
            this.treeListViewRemoteData.DragEnter += new System.Windows.Forms.DragEventHandler(this.treeListViewRemoteData_DragEnter);
            this.treeListViewRemoteData.DragLeave += new System.EventHandler(this.treeListViewRemoteData_DragLeave);
            this.treeListViewRemoteData.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TreeListViewRemoteData_KeyDown);
            this.treeListViewRemoteData.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TreeListViewRemoteData_KeyPress);
            this.treeListViewRemoteData.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TreeListViewRemoteData_KeyUp);
            this.treeListViewRemoteData.MouseClick += new System.Windows.Forms.MouseEventHandler(this.TreeListViewRemoteData_MouseClick);
            this.treeListViewRemoteData.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.TreeListViewRemoteData_MouseDoubleClick);
            this.treeListViewRemoteData.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TreeListViewRemoteData_MouseDown);
            // 
            // olvColumn5
            // 
            this.olvColumn5.AspectName = "Name";
            this.olvColumn5.Text = "KEY_DLG_FILE_MANAGER_COLUMN_NAME";
            this.olvColumn5.Width = 368;
            // 
            // olvColumn3
            // 
            this.olvColumn3.AspectName = "Method";
            this.olvColumn3.Text = "KEY_DLG_FILE_MANAGER_COLUMN_METHOD";
            this.olvColumn3.Width = 100;
            // 
            // olvColumn4
            // 
            this.olvColumn4.AspectName = "Date";
            this.olvColumn4.Text = "KEY_DLG_FILE_MANAGER_COLUMN_DATE";
            this.olvColumn4.Width = 100;
            // 
            // olvColumn6
            // 
            this.olvColumn6.AspectName = "Size";
            this.olvColumn6.Text = "KEY_DLG_FILE_MANAGER_COLUMN_SIZE";
            this.olvColumn6.Width = 90;
            // 
            // olvColumn9
            // 
            this.olvColumn9.AspectName = "DeleteIcon";
            this.olvColumn9.Text = "";
            this.olvColumn9.Width = 0;
            // 
            // tableLayoutPanelMainPanel
            // 
            this.tableLayoutPanelMainPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelMainPanel.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanelMainPanel.ColumnCount = 2;
            this.tableLayoutPanelMainPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelMainPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelMainPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelMainPanel.Controls.Add(this.tableLayoutPanelRemoteFileExplorer, 1, 0);
            this.tableLayoutPanelMainPanel.Controls.Add(this.tableLayoutPanelLeftSideExplorers, 0, 0);
            this.tableLayoutPanelMainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelMainPanel.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
            this.tableLayoutPanelMainPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelMainPanel.Name = "tableLayoutPanelMainPanel";
            this.tableLayoutPanelMainPanel.RowCount = 1;
            this.tableLayoutPanelMainPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelMainPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelMainPanel.Size = new System.Drawing.Size(1263, 690);
            this.tableLayoutPanelMainPanel.TabIndex = 45;
            this.tableLayoutPanelMainPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.tableLayoutPanel1_Paint);
            // 
            // tableLayoutPanelRemoteFileExplorer
            // 
            this.tableLayoutPanelRemoteFileExplorer.ColumnCount = 1;
            this.tableLayoutPanelRemoteFileExplorer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelRemoteFileExplorer.Controls.Add(this.treeListViewRemoteData, 0, 1);
            this.tableLayoutPanelRemoteFileExplorer.Controls.Add(this.tableLayoutRemoteBrowse, 0, 0);
            this.tableLayoutPanelRemoteFileExplorer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelRemoteFileExplorer.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
            this.tableLayoutPanelRemoteFileExplorer.Location = new System.Drawing.Point(635, 4);
            this.tableLayoutPanelRemoteFileExplorer.Name = "tableLayoutPanelRemoteFileExplorer";
            this.tableLayoutPanelRemoteFileExplorer.RowCount = 2;
            this.tableLayoutPanelRemoteFileExplorer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tableLayoutPanelRemoteFileExplorer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelRemoteFileExplorer.Size = new System.Drawing.Size(624, 682);
            this.tableLayoutPanelRemoteFileExplorer.TabIndex = 1;
            this.tableLayoutPanelRemoteFileExplorer.Paint += new System.Windows.Forms.PaintEventHandler(this.tableLayoutPanel5_Paint);
            // 
            // tableLayoutRemoteBrowse
            // 
            this.tableLayoutRemoteBrowse.ColumnCount = 3;
            this.tableLayoutRemoteBrowse.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutRemoteBrowse.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutRemoteBrowse.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutRemoteBrowse.Controls.Add(this.buttonSelectDevice, 1, 0);
            this.tableLayoutRemoteBrowse.Controls.Add(this.labelConnectedDevice, 0, 0);
            this.tableLayoutRemoteBrowse.Controls.Add(this.refreshButton, 2, 0);
            this.tableLayoutRemoteBrowse.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutRemoteBrowse.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutRemoteBrowse.Name = "tableLayoutRemoteBrowse";
            this.tableLayoutRemoteBrowse.RowCount = 1;
            this.tableLayoutRemoteBrowse.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutRemoteBrowse.Size = new System.Drawing.Size(618, 26);
            this.tableLayoutRemoteBrowse.TabIndex = 47;
            // 
            // buttonSelectDevice
            // 
            this.buttonSelectDevice.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonSelectDevice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonSelectDevice.Location = new System.Drawing.Point(496, 3);
            this.buttonSelectDevice.Name = "buttonSelectDevice";
            this.buttonSelectDevice.Size = new System.Drawing.Size(94, 20);
            this.buttonSelectDevice.TabIndex = 46;
            this.buttonSelectDevice.Text = "KEY_DLG_FILE_MANAGER_SEARCH_DEVICES";
            this.buttonSelectDevice.UseVisualStyleBackColor = true;
            this.buttonSelectDevice.Click += new System.EventHandler(this.buttonSelectDevice_Click);
            // 
            // labelConnectedDevice
            // 
            this.labelConnectedDevice.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelConnectedDevice.AutoSize = true;
            this.labelConnectedDevice.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelConnectedDevice.Location = new System.Drawing.Point(3, 5);
            this.labelConnectedDevice.Name = "labelConnectedDevice";
            this.labelConnectedDevice.Size = new System.Drawing.Size(444, 16);
            this.labelConnectedDevice.TabIndex = 47;
            this.labelConnectedDevice.Text = "KEY_DLG_FILE_MANAGER_HEADLINE_CONNECTED_DEVICE";
            this.labelConnectedDevice.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // refreshButton
            // 
            this.refreshButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.refreshButton.Image = global::SensoWin.Properties.Resources.icons8_refresh_15;
            this.refreshButton.Location = new System.Drawing.Point(595, 2);
            this.refreshButton.Margin = new System.Windows.Forms.Padding(2);
            this.refreshButton.Name = "refreshButton";
            this.refreshButton.Size = new System.Drawing.Size(21, 22);
            this.refreshButton.TabIndex = 48;
            this.refreshButton.UseVisualStyleBackColor = true;
            this.refreshButton.MouseClick += new System.Windows.Forms.MouseEventHandler(this.refreshButton_MouseClick);
            // 
            // tableLayoutPanelLeftSideExplorers
            // 
            this.tableLayoutPanelLeftSideExplorers.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanelLeftSideExplorers.ColumnCount = 1;
            this.tableLayoutPanelLeftSideExplorers.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelLeftSideExplorers.Controls.Add(this.tableLayoutPanelLocalFileExplorer, 0, 0);
            this.tableLayoutPanelLeftSideExplorers.Controls.Add(this.tableLayoutPanelWindowsBrowser, 0, 1);
            this.tableLayoutPanelLeftSideExplorers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelLeftSideExplorers.Location = new System.Drawing.Point(4, 4);
            this.tableLayoutPanelLeftSideExplorers.Name = "tableLayoutPanelLeftSideExplorers";
            this.tableLayoutPanelLeftSideExplorers.RowCount = 2;
            this.tableLayoutPanelLeftSideExplorers.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.tableLayoutPanelLeftSideExplorers.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tableLayoutPanelLeftSideExplorers.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelLeftSideExplorers.Size = new System.Drawing.Size(624, 682);
            this.tableLayoutPanelLeftSideExplorers.TabIndex = 0;
            this.tableLayoutPanelLeftSideExplorers.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tableLayoutPanelLeftSideExplorers_MouseDown);
            // 
            // tableLayoutPanelLocalFileExplorer
            // 
            this.tableLayoutPanelLocalFileExplorer.ColumnCount = 1;
            this.tableLayoutPanelLocalFileExplorer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelLocalFileExplorer.Controls.Add(this.treeListViewLocalData, 0, 1);
            this.tableLayoutPanelLocalFileExplorer.Controls.Add(this.tableLayoutPanelLocalWorkspace, 0, 0);
            this.tableLayoutPanelLocalFileExplorer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelLocalFileExplorer.Location = new System.Drawing.Point(4, 4);
            this.tableLayoutPanelLocalFileExplorer.Name = "tableLayoutPanelLocalFileExplorer";
            this.tableLayoutPanelLocalFileExplorer.RowCount = 2;
            this.tableLayoutPanelLocalFileExplorer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tableLayoutPanelLocalFileExplorer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelLocalFileExplorer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanelLocalFileExplorer.Size = new System.Drawing.Size(616, 401);
            this.tableLayoutPanelLocalFileExplorer.TabIndex = 0;
            this.tableLayoutPanelLocalFileExplorer.Paint += new System.Windows.Forms.PaintEventHandler(this.tableLayoutPanel3_Paint);
            // 
            // tableLayoutPanelLocalWorkspace
            // 
            this.tableLayoutPanelLocalWorkspace.ColumnCount = 4;
            this.tableLayoutPanelLocalWorkspace.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelLocalWorkspace.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanelLocalWorkspace.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanelLocalWorkspace.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanelLocalWorkspace.Controls.Add(this.buttonExportSpc, 1, 0);
            this.tableLayoutPanelLocalWorkspace.Controls.Add(this.buttonImportSpc, 2, 0);
            this.tableLayoutPanelLocalWorkspace.Controls.Add(this.labelWorkingSpace, 0, 0);
            this.tableLayoutPanelLocalWorkspace.Controls.Add(this.buttonAddNewSpc, 3, 0);
            this.tableLayoutPanelLocalWorkspace.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelLocalWorkspace.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanelLocalWorkspace.Name = "tableLayoutPanelLocalWorkspace";
            this.tableLayoutPanelLocalWorkspace.RowCount = 1;
            this.tableLayoutPanelLocalWorkspace.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelLocalWorkspace.Size = new System.Drawing.Size(610, 26);
            this.tableLayoutPanelLocalWorkspace.TabIndex = 40;
            this.tableLayoutPanelLocalWorkspace.Paint += new System.Windows.Forms.PaintEventHandler(this.tableLayoutPanel1_Paint_1);
            // 
            // buttonExportSpc
            // 
            this.buttonExportSpc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonExportSpc.Enabled = false;
            this.buttonExportSpc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonExportSpc.Location = new System.Drawing.Point(313, 3);
            this.buttonExportSpc.Name = "buttonExportSpc";
            this.buttonExportSpc.Size = new System.Drawing.Size(94, 20);
            this.buttonExportSpc.TabIndex = 50;
            this.buttonExportSpc.Text = "KEY_DLG_FILE_MANAGER_EXPORT_SPC";
            this.buttonExportSpc.UseVisualStyleBackColor = true;
            this.buttonExportSpc.Click += new System.EventHandler(this.buttonExportSpc_Click);
            // 
            // buttonImportSpc
            // 
            this.buttonImportSpc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonImportSpc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonImportSpc.Location = new System.Drawing.Point(413, 3);
            this.buttonImportSpc.Name = "buttonImportSpc";
            this.buttonImportSpc.Size = new System.Drawing.Size(94, 20);
            this.buttonImportSpc.TabIndex = 49;
            this.buttonImportSpc.Text = "KEY_DLG_FILE_MANAGER_IMPORT_SPC";
            this.buttonImportSpc.UseVisualStyleBackColor = true;
            this.buttonImportSpc.Click += new System.EventHandler(this.buttonImportSpc_Click);
            // 
            // labelWorkingSpace
            // 
            this.labelWorkingSpace.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelWorkingSpace.AutoSize = true;
            this.labelWorkingSpace.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelWorkingSpace.Location = new System.Drawing.Point(3, 0);
            this.labelWorkingSpace.Name = "labelWorkingSpace";
            this.labelWorkingSpace.Size = new System.Drawing.Size(301, 26);
            this.labelWorkingSpace.TabIndex = 48;
            this.labelWorkingSpace.Text = "KEY_DLG_FILE_MANAGER_HEADLINE_WORKING_SPACE";
            this.labelWorkingSpace.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // buttonAddNewSpc
            // 
            this.buttonAddNewSpc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonAddNewSpc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonAddNewSpc.Location = new System.Drawing.Point(513, 3);
            this.buttonAddNewSpc.Name = "buttonAddNewSpc";
            this.buttonAddNewSpc.Size = new System.Drawing.Size(94, 20);
            this.buttonAddNewSpc.TabIndex = 0;
            this.buttonAddNewSpc.Text = "KEY_DLG_FILE_MANAGER_ADD_NEW_SPC";
            this.buttonAddNewSpc.UseVisualStyleBackColor = true;
            this.buttonAddNewSpc.Click += new System.EventHandler(this.ButtonAddNewSpc_Click);
            // 
            // tableLayoutPanelWindowsBrowser
            // 
            this.tableLayoutPanelWindowsBrowser.AllowDrop = true;
            this.tableLayoutPanelWindowsBrowser.ColumnCount = 1;
            this.tableLayoutPanelWindowsBrowser.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelWindowsBrowser.Controls.Add(this.labelFileManager, 0, 0);
            this.tableLayoutPanelWindowsBrowser.Controls.Add(this.webBrowser, 0, 2);
            this.tableLayoutPanelWindowsBrowser.Controls.Add(this.tableLayoutPanelNavigateBrowser, 0, 1);
            this.tableLayoutPanelWindowsBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelWindowsBrowser.Location = new System.Drawing.Point(4, 412);
            this.tableLayoutPanelWindowsBrowser.Name = "tableLayoutPanelWindowsBrowser";
            this.tableLayoutPanelWindowsBrowser.RowCount = 3;
            this.tableLayoutPanelWindowsBrowser.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanelWindowsBrowser.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelWindowsBrowser.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelWindowsBrowser.Size = new System.Drawing.Size(616, 266);
            this.tableLayoutPanelWindowsBrowser.TabIndex = 1;
            this.tableLayoutPanelWindowsBrowser.TabStop = true;
            this.tableLayoutPanelWindowsBrowser.DragEnter += new System.Windows.Forms.DragEventHandler(this.tableLayoutPanelWindowsBrowser_DragEnter);
            this.tableLayoutPanelWindowsBrowser.DragLeave += new System.EventHandler(this.tableLayoutPanelWindowsBrowser_DragLeave);
            this.tableLayoutPanelWindowsBrowser.Paint += new System.Windows.Forms.PaintEventHandler(this.tableLayoutPanel4_Paint);
            this.tableLayoutPanelWindowsBrowser.MouseMove += new System.Windows.Forms.MouseEventHandler(this.tableLayoutPanelWindowsBrowser_MouseMove);
            // 
            // labelFileManager
            // 
            this.labelFileManager.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelFileManager.AutoSize = true;
            this.labelFileManager.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelFileManager.Location = new System.Drawing.Point(3, 6);
            this.labelFileManager.Name = "labelFileManager";
            this.labelFileManager.Size = new System.Drawing.Size(401, 16);
            this.labelFileManager.TabIndex = 48;
            this.labelFileManager.Text = "KEY_DLG_FILE_MANAGER_HEADLINE_FILE_MANAGER";
            this.labelFileManager.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tableLayoutPanelNavigateBrowser
            // 
            this.tableLayoutPanelNavigateBrowser.ColumnCount = 3;
            this.tableLayoutPanelNavigateBrowser.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelNavigateBrowser.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelNavigateBrowser.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelNavigateBrowser.Controls.Add(this.buttonForwward, 2, 0);
            this.tableLayoutPanelNavigateBrowser.Controls.Add(this.comboBoxDrives, 0, 0);
            this.tableLayoutPanelNavigateBrowser.Controls.Add(this.buttonBack, 1, 0);
            this.tableLayoutPanelNavigateBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelNavigateBrowser.Location = new System.Drawing.Point(3, 31);
            this.tableLayoutPanelNavigateBrowser.Name = "tableLayoutPanelNavigateBrowser";
            this.tableLayoutPanelNavigateBrowser.RowCount = 1;
            this.tableLayoutPanelNavigateBrowser.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelNavigateBrowser.Size = new System.Drawing.Size(610, 24);
            this.tableLayoutPanelNavigateBrowser.TabIndex = 45;
            // 
            // DlgFileManager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1263, 690);
            this.Controls.Add(this.tableLayoutPanelMainPanel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DlgFileManager";
            this.Text = "KEY_DLG_FILE_MANAGER_TITLE";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DlgFileManager_FormClosed);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.remoteDeviceContextMenuStrip.ResumeLayout(false);
            this.localDeviceContextMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeListViewLocalData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeListViewRemoteData)).EndInit();
            this.tableLayoutPanelMainPanel.ResumeLayout(false);
            this.tableLayoutPanelRemoteFileExplorer.ResumeLayout(false);
            this.tableLayoutRemoteBrowse.ResumeLayout(false);
            this.tableLayoutRemoteBrowse.PerformLayout();
            this.tableLayoutPanelLeftSideExplorers.ResumeLayout(false);
            this.tableLayoutPanelLocalFileExplorer.ResumeLayout(false);
            this.tableLayoutPanelLocalWorkspace.ResumeLayout(false);
            this.tableLayoutPanelLocalWorkspace.PerformLayout();
            this.tableLayoutPanelWindowsBrowser.ResumeLayout(false);
            this.tableLayoutPanelWindowsBrowser.PerformLayout();
            this.tableLayoutPanelNavigateBrowser.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
