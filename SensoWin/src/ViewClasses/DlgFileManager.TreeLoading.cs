/*
 * Builds and refreshes the two trees of the file manager dialog: a local tree read from the folder
 * at m_spcDirectoryPath, and a remote tree parsed from an XML listing that the device sends over
 * m_connection. Both trees are made of Node objects linked by Parent and Children, which the tree
 * list views read through the delegates set in FillTree. A refresh builds a new Node tree and
 * merges it into the root already on screen with UpdateList, so the displayed objects stay the
 * same. Before walking the local folder, each direct subfolder gets a .json named after it and
 * measurements, templates and media folders; only files inside those three folders are shown.
 * Drops go through handleLocalFileCommands, which picks a target folder from the node's depth, and
 * then executeFileCommand, which copies, moves or unpacks and then refreshes the local tree;
 * m_lastPressedKey, set while a drag hovers, decides between move and copy.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using BrightIdeasSoftware;
using Seldelio.Comm.intern;
using SensoWin.Communication;
using SensoWin.DataClasses;
using SensoWin.Utilities;
using SevenZip;

namespace SensoWin.ViewClasses
{
    public partial class DlgFileManager : System.Windows.Forms.Form
    {
        private void Form1_Load(object sender, EventArgs e)
        {
            // The casts require both lists to use a SimpleDropSink; each list is set the same way,
            // to accept drags from outside the control, drops between rows and drops on the empty
            // background.
            SimpleDropSink dropSink = (SimpleDropSink)this.treeListViewLocalData.DropSink;
            dropSink.AcceptExternal = true;
            dropSink.CanDropBetween = true;
            dropSink.CanDropOnBackground = true;

            SimpleDropSink remoteDataDropSink = (SimpleDropSink)this.treeListViewRemoteData.DropSink;
            remoteDataDropSink.AcceptExternal = true;
            remoteDataDropSink.CanDropBetween = true;
            remoteDataDropSink.CanDropOnBackground = true;
        }

        /// <summary>
        /// Merges the children of newNode into oldNode in place, level by level; oldNode's own
        /// fields are never changed. Matching uses List.Contains and IndexOf, so it depends on
        /// Node's equality. Example: old children {A, B} and new {B, C}: C is appended with Parent
        /// set to oldNode, A is removed with Parent set to null, then B is merged with the new B's
        /// children and C with itself. Either list being null, or both being empty, ends the merge
        /// at that level.
        /// </summary>
        private void UpdateList(Node oldNode, Node newNode)
        {
            List<Node> oldChildren = oldNode.Children;
            List<Node> newChildren = newNode.Children;

            if (oldChildren == null || newChildren == null)
                return;
            if (oldChildren.Count == 0 && newChildren.Count == 0)
                return;

            foreach (Node child in newChildren)
            {
                if (!oldChildren.Contains(child))
                {
                    child.Parent = oldNode;
                    oldChildren.Add(child);
                }
            }

            // Loops over a copy, because removing from oldChildren while enumerating it would
            // throw.
            foreach (Node child in new List<Node>(oldChildren))
            {
                if (!newChildren.Contains(child))
                {
                    child.Parent = null;
                    oldChildren.Remove(child);
                }
            }

            // After the two loops every entry of oldChildren has a match in newChildren, so
            // IndexOf cannot return -1 here; for a child appended above, the match is the same
            // object, and the recursion only walks its subtree.
            foreach (Node child in oldChildren)
            {
                UpdateList(child, newChildren[newChildren.IndexOf(child)]);
            }
        }

        /// <summary>
        /// Rebuilds the local tree under a throwaway root and merges that into the first displayed
        /// root, so the nodes already in treeListViewLocalData stay the same objects. It needs a
        /// root to be shown already, which LoadLocalPath provides. The new root's own Name and Path
        /// are not copied over. If the folder is missing, a message is shown and the view is left
        /// as it was.
        /// </summary>
        private void RefreshLocalTreeList()
        {
            Node newData = new Node();
            if (Directory.Exists(m_spcDirectoryPath))
            {
                // Load full directory tree
                LoadDirectory(m_spcDirectoryPath, newData);
            }
            else
            {
                MessageBox.Show("Directory not valid or path length is too big!!");
                return;
            }

            // m_localTreeViewData now holds the roots the view is showing, so the merge below
            // edits the very objects on screen.
            m_localTreeViewData = treeListViewLocalData.Roots.Cast<Node>().ToList();
            UpdateList(m_localTreeViewData[0], newData);

            // Assigning Roots to itself makes the TreeListView rebuild its rows from the merged
            // children.
            treeListViewLocalData.Roots = treeListViewLocalData.Roots;
        }

        /// <summary>
        /// Runs the same merge as the local refresh, but for the device tree, fed by
        /// RepopulateDeviceDirectory. Any exception while fetching, parsing or merging is written
        /// to SimpleLogger, and the view stays in whatever state it had reached.
        /// </summary>
        private void RefreshRemoteTreeList()
        {
            try
            {
                Node newData = new Node();
                RepopulateDeviceDirectory(newData);

                m_remoteTreeViewData = treeListViewRemoteData.Roots.Cast<Node>().ToList(); ;
                UpdateList(m_remoteTreeViewData[0], newData);

                treeListViewRemoteData.Roots = treeListViewRemoteData.Roots;
            }
            catch (Exception ex)
            {
                SimpleLogger.log.WriteLine("Error while refreshing remote tree list", ex);
            }
        }

        /// <summary>
        /// Suspends redrawing while FillTree swaps in the roots, so the list repaints once.
        /// </summary>
        public void PopulateList(List<Node> data, TreeListView tl)
        {
            tl.BeginUpdate();
            FillTree(data, tl);
            tl.EndUpdate();
        }

        /// <summary>
        /// Installs the delegates the TreeListView calls for each Node when it needs to know about
        /// expansion and children, so every Node it shows must have a non-null Children list. Roots
        /// gets its own copy of data, so later changes to the caller's list do not alter the set of
        /// roots. The first model object, the root, is expanded so its children are visible at
        /// once.
        /// </summary>
        private void FillTree(List<Node> data, TreeListView tl)
        {
            tl.CanExpandGetter = delegate (object x)
            {
                return (x as Node).Children.Count > 0;
            };

            tl.ChildrenGetter = delegate (object x)
            {
                return (x as Node).Children;
            };

            tl.Roots = new List<Node>(data) as System.Collections.IEnumerable;

            // Expand the Root treeListview object

            object rootNode = tl.GetModelObject(0);
            tl.Expand(rootNode);
        }

        private void LoadWebBrowser(string path)
        {
            FolderBrowserDialog FB = new FolderBrowserDialog() { Description = "Select your path." };
            using (FB)
            {
                // new Uri throws UriFormatException for a string that is neither an absolute URI
                // nor a rooted file path.
                this.webBrowser.Url = new Uri(path);
            }
        }

        /// <summary>
        /// Loads the local tree from scratch: the shared m_localTreeViewData list is emptied, given
        /// one new root that LoadDirectory fills, and handed to PopulateList. If the folder is
        /// missing, the list is left holding an empty root and the view is not repopulated.
        /// </summary>
        private void LoadLocalPath()
        {
            this.toolTip1.ShowAlways = true;
            m_localTreeViewData.Clear();
            // Create the new root
            m_localTreeViewData.Add(new Node());
            if (Directory.Exists(m_spcDirectoryPath))
            {
                // Load full directory tree
                LoadDirectory(m_spcDirectoryPath, m_localTreeViewData[0]);
            }
            else
            {
                MessageBox.Show("Directory not valid or path length is too big!!");
                return;
            }
            PopulateList(m_localTreeViewData, this.treeListViewLocalData);
        }

        /// <summary>
        /// Applies one XML attribute of a device-listing element to new_node. It is called once per
        /// attribute, so an element with no attributes never reaches here and gets none of the
        /// IsSpc, IsMeasurement, IsTemplate or IsMedia flags. The element name sets those flags.
        /// The attributes SPCPath, Name, Method, Date and Size are copied as strings, and other
        /// attributes are ignored. Example: &lt;Template Name="t1" Size="4 KB"/&gt; gives
        /// IsTemplate true, Name "t1" and Size "4 KB".
        /// </summary>
        private void SetAttribute(XmlAttribute attribute, XmlNode child_node, Node new_node)
        {
            if (child_node.Name == "SPC")
            {
                new_node.IsSpc = true;
            }
            if (child_node.Name == "Measurements" || child_node.Name == "Measurement")
            {
                new_node.IsMeasurement = true;
            }
            if (child_node.Name == "Templates" || child_node.Name == "Template")
            {
                new_node.IsTemplate = true;
            }
            if (child_node.Name == "Media")
            {
                new_node.IsMedia = true;
            }

            if (attribute.Name == "SPCPath")
            {
                new_node.Path = attribute.Value;
            }
            if (attribute.Name == "Name")
            {
                new_node.Name = attribute.Value;
            }
            if (attribute.Name == "Method")
            {
                new_node.Method = attribute.Value;
            }
            if (attribute.Name == "Date")
            {
                new_node.Date = attribute.Value;
            }
            if (attribute.Name == "Size")
            {
                new_node.Size = attribute.Value;
            }
        }



        /// <summary>
        /// Mirrors the XML listing under parent_node, recursively. Elements named Measurements,
        /// Templates, Media, SPC, Template or Measurement become data nodes: they take their fields
        /// from attributes and inherit the parent's StorageLocation. Any other element becomes a
        /// node named after its tag, and the tags DeviceMemory, USB1, USB2 and USB choose its
        /// storage location. Every node is marked RemoteDevice.
        /// </summary>
        private void AddRemoteTreeViewChildNodes(Node parent_node, XmlNode xml_node)
        {
            foreach (XmlNode child_node in xml_node.ChildNodes)
            {
                Node new_node = new Node();
                if (child_node.Name == "Measurements" || child_node.Name == "Templates" || child_node.Name == "Media" || child_node.Name == "SPC" || child_node.Name == "Template" || child_node.Name == "Measurement")
                {
                    foreach (XmlAttribute attribute in child_node.Attributes)
                    {
                        SetAttribute(attribute, child_node, new_node);
                    }
                    // An element without attributes uses its tag as its display name, e.g. a bare
                    // <Measurements/> shows as "Measurements".
                    if (child_node.Attributes.Count == 0)
                    {
                        new_node.Name = child_node.Name;
                    }

                    new_node.Parent = parent_node;
                    new_node.StorageLocation = parent_node.StorageLocation;
                    new_node.DeviceType = DeviceType.RemoteDevice;
                    parent_node.Children.Add(new_node);
                }
                else
                {
                    new_node.Name = child_node.Name;
                    new_node.Parent = parent_node;
                    new_node.DeviceType = DeviceType.RemoteDevice;

                    // A tag that matches none of these keeps Node's default StorageLocation, and
                    // data nodes below it copy that value.
                    if (new_node.Name == "DeviceMemory")
                    {
                        new_node.StorageLocation = StorageLocationType.SDC;
                    }
                    else if (new_node.Name == "USB1")
                    {
                        new_node.StorageLocation = StorageLocationType.USB1;
                    }
                    else if (new_node.Name == "USB2")
                    {
                        new_node.StorageLocation = StorageLocationType.USB2;
                    }
                    else if (new_node.Name == "USB")
                    {
                        new_node.StorageLocation = StorageLocationType.USB;
                    }
                    parent_node.Children.Add(new_node);
                }
                // Each branch appends exactly one node to parent_node, and the recursion continues
                // into this element's children from parent_node.getLastChild().
                AddRemoteTreeViewChildNodes(parent_node.getLastChild(), child_node);
            }
        }

        /// <summary>
        /// Uses the second colon-separated field of the device identification as the root label,
        /// e.g. "A:B:C" gives "B". An empty id, a missing or blank second field, or any exception
        /// from GetIdentification yields string.Empty, and GetRootName then falls back to the
        /// resource text.
        /// </summary>
        private string GetRootNameFromIdentification()
        {
            try
            {
                var id = m_deviceInfo.GetIdentification();
                if (!string.IsNullOrWhiteSpace(id))
                {
                    var split = id.Split(':');
                    if ((split.Length > 1) && (!string.IsNullOrWhiteSpace(split[1])))
                        return split[1];
                }
            }
            catch (Exception) { }
            return string.Empty;
        }
        private string GetRootNameFromResources()
        {
            // With m_deviceInfo null, the null-conditional comparison is false and KEY_SMC_SHORT
            // is used; only an SMCompact device gets KEY_SMCO_SHORT.
            if (m_deviceInfo?.Device == DeviceInfo.DeviceType.SMCompact)
            {
                return StringLoader.getInstance().LoadString("KEY_SMCO_SHORT");
            }
            return StringLoader.getInstance().LoadString("KEY_SMC_SHORT");
        }

        private string GetRootName()
        {
            var id = GetRootNameFromIdentification();
            if (string.IsNullOrWhiteSpace(id))
                return GetRootNameFromResources();
            return id;
        }

        /// <summary>
        /// Requests the listing of a fixed device path and, on success, gives currentRemoteList the
        /// root name and the nodes built from the XML. Once the connection is open it is closed on
        /// every path. If opening fails, the remote view is cleared and currentRemoteList is left
        /// unchanged. A non-OK status shows the read-directory error box, and an exception from the
        /// request returns without a message.
        /// </summary>
        public void RepopulateDeviceDirectory(Node currentRemoteList)
        {
            string dir = "MEM:Projects/SD";

            string[] content = null;
            if (!OpenConnection()) { ClearRemoteTreeView(); return; }
            int result;
            try
            {
                result = (int)m_connection.ReceiveFileList(dir, out content);
                if ((int)ConnectionStatus.OK != result)
                {
                    string last_error = m_connection.GetLastReceivedError();

                    m_connection.Close();

                    //show some error
                    MessageBox.Show(StringLoader.getInstance().LoadString("KEY_ERROR_READ_DIRECTORY"), StringLoader.getInstance().LoadString("KEY_APPLICATION_TITLE"));

                    return;
                }
            }
            catch (Exception)
            {
                m_connection.Close();
                return;
            }
            m_connection.Close();

            // Populate tree view
            if (content != null)
            {
                // Only the first string of content is parsed; LoadXml throws XmlException if it is
                // not a complete XML document, and this method does not catch that.
                Console.WriteLine(content[0]);

                XmlDocument doc1 = new XmlDocument();
                doc1.LoadXml(content[0]);

                currentRemoteList.Name = GetRootName();
                AddRemoteTreeViewChildNodes(currentRemoteList, doc1.DocumentElement);
            }
        }


        private void ClearRemoteTreeView()
        {
            this.treeListViewRemoteData.ClearObjects();
        }


        /// --------------------------------------------------------------------------------- ///
        // Function to parse the xml file
        public void LoadDeviceDirectory(String xmlString)
        {

            // Builds the remote tree from an XML string the caller already has, instead of
            // querying the device, and shows it with PopulateList. m_remoteTreeViewData is emptied
            // before parsing, so if LoadXml or the node walk throws, the shared list stays empty
            // or partial while the view keeps its previous roots. Every exception is only written
            // to the console. A null string returns with nothing changed.
            if (xmlString == null) return;

            try
            {
                Node newRemoteList = new Node();
                m_remoteTreeViewData.Clear();

                XmlDocument doc1 = new XmlDocument();
                doc1.LoadXml(xmlString);

                newRemoteList.Name = GetRootName();
                m_remoteTreeViewData.Add(newRemoteList);

                AddRemoteTreeViewChildNodes(m_remoteTreeViewData[0], doc1.DocumentElement);

                PopulateList(m_remoteTreeViewData, this.treeListViewRemoteData);

            }

            catch (FileNotFoundException ioEx)
            {
                Console.WriteLine("LoadDeviceDirectory exception : {0}", ioEx.Message);
            }
            catch (IOException ioEx)
            {
                Console.WriteLine("LoadDeviceDirectory exception : {0}", ioEx.Message);
            }
            catch (Exception ex)
            {
                Console.WriteLine("LoadDeviceDirectory exception : {0}", ex.Message);
            }

        }

        // Function to parse the directory tree
        public void LoadDirectory(String Dir, Node tv)
        {
            // Fills tv as the local root for Dir and walks the folders below it. First, when Dir's
            // folder name equals that of m_spcDirectoryPath (names only, not full paths), each
            // direct subfolder is brought into shape. An exception during that step skips all
            // remaining subfolders and is only written to the console; the walk still runs
            // afterwards.
            DirectoryInfo di = new DirectoryInfo(Dir);
            // GetDirectories runs outside the try, so a missing Dir throws to the caller; both
            // callers check Directory.Exists first.
            string[] subDirectoryEntries = Directory.GetDirectories(Dir);
            try
            {
                # region Fix for scenario when user deletes a json file form measurement folder of a spc folder
                //The code segment inside the foreach loop is added to fix the described scenario
                foreach (string subdirectory in subDirectoryEntries)
                {
                    DirectoryInfo directory = new DirectoryInfo(subdirectory);
                    DirectoryInfo d = new DirectoryInfo(m_spcDirectoryPath);

                    if (di.Name == d.Name)
                    {
                        string[] slist = Directory.GetFiles(subdirectory);

                        // Only the first .json found counts. Example: folder Proj holding old.json
                        // gets it renamed to Proj.json, and a folder with no .json gets an empty
                        // Proj.json.
                        var jsonfile = slist.ToList().FirstOrDefault(x => x.EndsWith(".json")); //Looks for json file in the directory
                        if (jsonfile == null)                                                  //If no json file is found, then create one and give it the folder name
                        {
                            File.Create(Path.Combine(subdirectory, directory.Name + ".json")).Close();
                        }
                        else
                        {
                            if (subdirectory + "\\" + directory.Name + ".json" != jsonfile)    //If a json file is found and the name is different from folder's name, then change the json name
                                File.Move(jsonfile, Path.Combine(subdirectory, directory.Name + ".json"));
                        }

                    }

                    // The three folder names are lowercase, and LoadSubDirectories later matches
                    // exactly these names.
                    if (di.Name == d.Name && !Directory.Exists(subdirectory + "\\measurements"))
                    {
                        directory = Directory.CreateDirectory(subdirectory + "\\measurements");
                    }

                    if (di.Name == d.Name && !Directory.Exists(subdirectory + "\\templates"))
                    {
                        directory = Directory.CreateDirectory(subdirectory + "\\templates");
                    }

                    if (di.Name == d.Name && !Directory.Exists(subdirectory + "\\media"))
                    {
                        directory = Directory.CreateDirectory(subdirectory + "\\media");
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                Console.WriteLine("LoadDirectory exception : {0}", ex.Message);
            }

            // Refresh reloads di's cached state after the files and folders created above.
            di.Refresh();

            // The root has no Parent; handleLocalFileCommands relies on that to tell the root from
            // deeper nodes.
            tv.Parent = null;
            tv.Name = di.Name;
            tv.Path = di.FullName;
            tv.DeviceType = DeviceType.LocalDevice;

            LoadSubDirectories(Dir, di.Name, tv);
        }

        /// <summary>
        /// Walks every folder under dir recursively and builds a node for each. It attaches to tv
        /// only the direct subfolders of the m_spcDirectoryPath folder, flagged IsSpc, and folders
        /// named exactly measurements, templates or media (case-sensitive). Unattached nodes are
        /// still filled and walked, so their contents are read and then dropped. Example:
        /// root/P/measurements/x.scco yields root, P, measurements, x, while root/P/notes/y.txt
        /// adds nothing.
        /// </summary>
        private void LoadSubDirectories(string dir, string parentDirName, Node tv)
        {
            string[] subDirectoryEntries = Directory.GetDirectories(dir);
            foreach (string subdirectory in subDirectoryEntries)
            {
                Node tmpNode = new Node();
                DirectoryInfo directory = new DirectoryInfo(subdirectory);

                tmpNode.Name = directory.Name;
                tmpNode.Path = directory.FullName;
                tmpNode.Parent = tv;
                tmpNode.DeviceType = DeviceType.LocalDevice;

                DirectoryInfo d = new DirectoryInfo(m_spcDirectoryPath);
                if (parentDirName == d.Name)
                {
                    tmpNode.IsSpc = true;
                    tv.Children.Add(tmpNode);
                }
                else if (tmpNode.Name == "measurements" || tmpNode.Name == "templates" || tmpNode.Name == "media")
                {
                    tv.Children.Add(tmpNode);
                }

                // Files are attached to the node for this subfolder, which is shown only when one
                // of the branches above matched.
                LoadFiles(subdirectory, tmpNode);

                LoadSubDirectories(subdirectory, directory.Name, tmpNode);
            }
        }

        /// <summary>
        /// Formats a byte count in decimal units with integer division, so values are truncated:
        /// 999 gives "999 Bytes", 1536 gives "1 KB" and 2500000 gives "2 MB". A count of 1000000000
        /// bytes or more gives an empty string.
        /// </summary>
        private string FileSize(long lengthInBytes)
        {
            if (lengthInBytes < 1000)
            {
                return lengthInBytes.ToString() + " Bytes";
            }
            if (lengthInBytes >= 1000 && lengthInBytes < 1000000)
            {
                return (lengthInBytes / 1000).ToString() + " KB";
            }
            if (lengthInBytes >= 1000000 && lengthInBytes < 1000000000)
            {
                return (lengthInBytes / 1000000).ToString() + " MB";
            }
            else return "";
        }

        /// <summary>
        /// Adds a measurements-folder file to tv only when its type is recognized. For .scco, type
        /// and time are read through CborHelper from the companion file
        /// "&lt;name&gt;.scco.preview"; for .sccm, the file is deserialized as a MeasurementList.
        /// Files with other endings, and .scco files whose preview cannot be read, are not added
        /// and do not appear.
        /// </summary>
        private void LoadMeasurementFile(FileInfo fi, Node tmpNode, Node tv)
        {
            if (fi.Name.EndsWith(".scco"))
            {
                CborHelper helper = new CborHelper();
                try
                {
                    var previewPath = fi.FullName + ".preview";

                    helper.retrieveMeasurementTypeFromFile(previewPath, out var measurementEnum, out var time, true);

                    var measurementEnumString = measurementEnum.ToString();

                    tmpNode.MethodType = measurementEnum;
                    // The enum value NoMeasurement is shown as "None"; any other value is shown by
                    // its name.
                    tmpNode.Method = measurementEnumString.Equals("NoMeasurement") ? "None" : measurementEnumString;

                    // The date is replaced only when the preview time parses, and then in
                    // yyyy.MM.dd HH:mm form; otherwise the node keeps the creation date that
                    // LoadFiles set.
                    if (DateTime.TryParse(time, out var date))
                    {
                        tmpNode.Date = date.ToString("yyyy.MM.dd HH:mm");
                    }

                    tv.Children.Add(tmpNode);

                }
                catch (Exception ex)
                {
                    tmpNode.Method = "None";
                }

            }
            else if (fi.Name.EndsWith(".sccm"))
            {
                // No try here: a file that fails to deserialize, or a list with no measurements,
                // throws out through LoadFiles and the whole folder walk. RecProject of the first
                // measurement becomes Method.
                MeasurementList deserializedMeasurementList = (MeasurementList)SerializationHelper.DeserializeObject(typeof(MeasurementList), fi.FullName, false, true, false);
                tmpNode.Method = deserializedMeasurementList.measurements[0].SMCProjectProperties.RecProject.ToString();
                tv.Children.Add(tmpNode);
            }
        }

        /// <summary>
        /// Creates a node for each file in dir and attaches it to tv only when tv is a
        /// measurements, templates or media folder (names compared case-insensitively) and not an
        /// IsSpc node. Measurements files go through LoadMeasurementFile, templates take only .scct
        /// files, and media takes every file.
        /// </summary>
        private void LoadFiles(String dir, Node tv)
        {
            String[] fileEntries = Directory.GetFiles(dir, "*.*");

            foreach (string fileName in fileEntries)
            {
                Node tmpNode = new Node();
                FileInfo fi = new FileInfo(fileName);
                long fileSizeBytes = new FileInfo(fi.FullName).Length;
                if (fi.Extension != "")
                {
                    // Example: "run1.scco" gives Name "run1" and Extension ".scco"; a file without
                    // an extension keeps its full name and no Extension.
                    tmpNode.Name = fi.Name.Replace(fi.Extension, "");
                    tmpNode.Extension = fi.Extension;
                }
                else
                {
                    tmpNode.Name = fi.Name;
                }

                tmpNode.Path = fi.FullName;
                // Builds dd.MM.yyyy HH:mm from the creation time with manual zero padding, e.g.
                // day 5, month 3, hour 9 and minute 7 give "05.03.yyyy 09:07".
                tmpNode.Date = (fi.CreationTime.Day < 10 ? "0" + fi.CreationTime.Day.ToString() + "." : fi.CreationTime.Day.ToString() + ".") +
                                (fi.CreationTime.Month < 10 ? "0" + fi.CreationTime.Month.ToString() + "." : fi.CreationTime.Month.ToString() + ".") +
                                (fi.CreationTime.Year < 10 ? "0" + fi.CreationTime.Year.ToString() : fi.CreationTime.Year.ToString()) + " " +
                                (fi.CreationTime.Hour < 10 ? "0" + fi.CreationTime.Hour.ToString() + ":" : fi.CreationTime.Hour.ToString() + ":") +
                                (fi.CreationTime.Minute < 10 ? "0" + fi.CreationTime.Minute.ToString() : fi.CreationTime.Minute.ToString());


                tmpNode.Size = FileSize(fileSizeBytes);
                tmpNode.Parent = tv;
                tmpNode.DeviceType = DeviceType.LocalDevice;


                if (tv.Name.ToLower() == "measurements" && !tv.IsSpc)
                {
                    tmpNode.IsMeasurement = true;
                    LoadMeasurementFile(fi, tmpNode, tv); //Distribute the file creation in multiple method to unbury the code..
                }
                else if (tv.Name.ToLower() == "templates" && fi.Name.EndsWith(".scct") && !tv.IsSpc)
                {
                    // Method is the extension in capitals without the dot, e.g. "t1.scct" gives
                    // "SCCT".
                    tmpNode.Method = fi.Extension.Replace(".", "").ToUpper();
                    tmpNode.IsTemplate = true;
                    tv.Children.Add(tmpNode);
                }
                else if (tv.Name.ToLower() == "media" && !tv.IsSpc)
                {
                    tmpNode.IsMedia = true;
                    tmpNode.Method = fi.Extension.Replace(".", "").ToUpper();
                    tv.Children.Add(tmpNode);
                }
            }
        }


        /// -------------------- FILE COMMAND LOGIC ----------------------------- ///

        private void executeFileCommand(string sourceFile, string destinationFile, Boolean dragAndDrop)
        {
            // Copies, moves or unpacks one selected file into destinationFile.
            // handleLocalFileCommands passes a depth-1 folder for data files and the root folder
            // for .spc archives. A .scco brings its .index, .preview and .preview.index
            // companions. Each file is routed by substring to destinationFile\measurements,
            // \templates or \media, so "r.scco.preview" also lands in measurements. After the loop
            // the local tree is refreshed; any exception skips the refresh and is only written to
            // the console.
            try
            {
                StringCollection filesToCopyList = new StringCollection();
                if (sourceFile.EndsWith(".scco") == true)
                {
                    filesToCopyList.Add(sourceFile);
                    filesToCopyList.Add(sourceFile + ".index");
                    filesToCopyList.Add(sourceFile + ".preview");
                    filesToCopyList.Add(sourceFile + ".preview.index");
                }
                else
                {
                    filesToCopyList.Add(sourceFile);
                }

                foreach (string file in filesToCopyList)
                {
                    // A listed file that does not exist, such as a .scco without its .preview
                    // companion, shows the type-error box at the end of this if, and the loop goes
                    // on.
                    if (System.IO.File.Exists(file))
                    {
                        string justTheFileName = System.IO.Path.GetFileName(file);


                        // Clears read-only and other attributes on the source, so the delete after
                        // an overwriting copy, and the move below, are not blocked by them.
                        File.SetAttributes(file, FileAttributes.Normal);


                        if (dragAndDrop == true)
                        {
                            // Shift during a drag means move. File.Move fails when the target
                            // exists, so an existing target is instead overwritten by File.Copy
                            // and the source then deleted. Files of other types, .spc archives
                            // included, are skipped without a message in this branch.
                            if (m_lastPressedKey == PressedKeyType.KEY_SHIFT)
                            {
                                if (file.Contains(".scco") || file.Contains(".sccm"))
                                {
                                    if (File.Exists(destinationFile + "\\measurements\\" + justTheFileName))
                                    {
                                        File.Copy(file, destinationFile + "\\measurements\\" + justTheFileName, true);
                                        File.Delete(file);
                                    }
                                    else
                                    {
                                        File.Move(file, destinationFile + "\\measurements\\" + justTheFileName);
                                    }
                                }
                                else if (file.Contains(".scct"))
                                {
                                    if (File.Exists(destinationFile + "\\templates\\" + justTheFileName))
                                    {
                                        File.Copy(file, destinationFile + "\\templates\\" + justTheFileName, true);
                                        File.Delete(file);
                                    }
                                    else
                                    {
                                        File.Move(file, destinationFile + "\\templates\\" + justTheFileName);
                                    }
                                }
                                else if (file.Contains(".pdf") || file.Contains(".jpg") || file.Contains(".png") || file.Contains(".txt") || file.Contains(".mp4"))
                                {
                                    if (File.Exists(destinationFile + "\\media\\" + justTheFileName))
                                    {
                                        File.Copy(file, destinationFile + "\\media\\" + justTheFileName, true);
                                        File.Delete(file);
                                    }
                                    else
                                    {
                                        File.Move(file, destinationFile + "\\media\\" + justTheFileName);
                                    }
                                }
                            }
                            else if (file.Contains(".spc"))
                            {
                                string finalPath = Path.GetDirectoryName(destinationFile);

                                string zipFile = Path.GetFileNameWithoutExtension(file);

                                SevenZipExtractor zip = new SevenZipExtractor(file);

                                List<string> files = new List<string>();
                                foreach (var entry in zip.ArchiveFileData)
                                {
                                    files.Add(entry.FileName);
                                }

                                // An archive is accepted only when its first four entries are
                                // exactly measurements, media, templates and "<archive
                                // name>.json", in that order. Fewer than four entries throws here
                                // and ends the whole command through the outer catch. An accepted
                                // archive is unpacked into destinationFile\<archive name>; a
                                // progress dialog is opened if ProgressBar is null, and
                                // m_numberOfFiles counts the archive.
                                if (files[0] == "measurements" && files[1] == "media" && files[2] == "templates" && files[3] == zipFile + ".json")
                                {
                                    if (ProgressBar == null)
                                    {
                                        ProgressBar = new DlgProgressBar(this.MdiParent);
                                        ProgressBar.Show();
                                    }
                                    m_numberOfFiles++;
                                    UnzipFolder(file, destinationFile + "\\" + zipFile);
                                }
                                else
                                {
                                    MessageBox.Show(StringLoader.getInstance().LoadString("KEY_DLG_FILE_MANAGER_WARNING_SELECTED_TYPE_ERROR"));
                                }
                            }
                            else if (file.Contains(".scco") || file.Contains(".sccm"))
                            {
                                File.Copy(file, destinationFile + "\\measurements\\" + justTheFileName, true);
                            }
                            else if (file.Contains(".scct"))
                            {
                                File.Copy(file, destinationFile + "\\templates\\" + justTheFileName, true);
                            }
                            else if (file.Contains(".pdf") || file.Contains(".jpg") || file.Contains(".png") || file.Contains(".txt") || file.Contains(".mp4"))
                            {
                                File.Copy(file, destinationFile + "\\media\\" + justTheFileName, true);
                            }
                            else
                            {
                                MessageBox.Show(StringLoader.getInstance().LoadString("KEY_DLG_FILE_MANAGER_WARNING_SELECTED_TYPE_ERROR"));
                            }
                        }
                        else
                        {
                            // Outside a drag, handling matches a drag without Shift: archives are
                            // unpacked, and other types are copied with overwrite, never moved.
                            if (file.Contains(".spc"))
                            {
                                string finalPath = Path.GetDirectoryName(destinationFile);

                                string zipFile = Path.GetFileNameWithoutExtension(file);

                                SevenZipExtractor zip = new SevenZipExtractor(file);

                                List<string> files = new List<string>();
                                foreach (var entry in zip.ArchiveFileData)
                                {
                                    files.Add(entry.FileName);
                                }

                                if (files[0] == "measurements" && files[1] == "media" && files[2] == "templates" && files[3] == zipFile + ".json")
                                {
                                    if (ProgressBar == null)
                                    {
                                        ProgressBar = new DlgProgressBar(this.MdiParent);
                                        ProgressBar.Show();
                                    }
                                    m_numberOfFiles++;
                                    UnzipFolder(file, destinationFile + "\\" + zipFile);
                                }
                                else
                                {
                                    MessageBox.Show(StringLoader.getInstance().LoadString("KEY_DLG_FILE_MANAGER_WARNING_SELECTED_TYPE_ERROR"));
                                }
                            }
                            else if (file.Contains(".scco") || file.Contains(".sccm"))
                            {
                                File.Copy(file, destinationFile + "\\measurements\\" + justTheFileName, true);
                            }
                            else if (file.Contains(".scct"))
                            {
                                File.Copy(file, destinationFile + "\\templates\\" + justTheFileName, true);
                            }
                            else if (file.Contains(".pdf") || file.Contains(".jpg") || file.Contains(".png") || file.Contains(".txt") || file.Contains(".mp4"))
                            {
                                File.Copy(file, destinationFile + "\\media\\" + justTheFileName, true);
                            }
                            else
                            {
                                MessageBox.Show(StringLoader.getInstance().LoadString("KEY_DLG_FILE_MANAGER_WARNING_SELECTED_TYPE_ERROR!"));
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show(StringLoader.getInstance().LoadString("KEY_DLG_FILE_MANAGER_WARNING_SELECTED_TYPE_ERROR"));
                    }
                }

                RefreshLocalTreeList();
            }
            catch (Exception ex)
            {
                Console.WriteLine("executeFileCommand exception : {0}", ex.Message);
            }
        }



        /// <summary>
        /// Picks the target folder for a local drop from node's depth; the root has no Parent, and
        /// ".spc" in filesToHandle is found by substring. Archives go to the root folder and data
        /// files to a depth-1 folder. With no node, an archive goes to m_spcDirectoryPath. On the
        /// root, data files are refused. On deeper nodes, data files go to the depth-1 ancestor,
        /// e.g. "r.scco" dropped on root/P/measurements/x gives P.Path, and executeFileCommand then
        /// copies it into P\measurements.
        /// </summary>
        private void handleLocalFileCommands(Node node, string filesToHandle, Boolean dragAndDrop)
        {
            if (node == null && filesToHandle.Contains(".spc"))
            {
                executeFileCommand(filesToHandle, m_spcDirectoryPath, dragAndDrop);
                return;
            }

            if (node == null)
            {
                MessageBox.Show(StringLoader.getInstance().LoadString("KEY_DLG_FILE_MANAGER_WARNING_PATH_ERROR"));
                return;
            }
            if (node.Parent == null && filesToHandle.Contains(".spc"))
            {
                executeFileCommand(filesToHandle, node.Path, dragAndDrop);
                return;
            }
            if (node.Parent == null)
            {
                MessageBox.Show(StringLoader.getInstance().LoadString("KEY_DLG_FILE_MANAGER_WARNING_PATH_ERROR"));
                return;
            }

            Node parentOfNode = node.Parent;
            if (parentOfNode != null)
            {
                if (parentOfNode.Parent == null && filesToHandle.Contains(".spc"))
                {
                    executeFileCommand(filesToHandle, parentOfNode.Path, dragAndDrop);
                    return;
                }
                else if (parentOfNode.Parent == null)
                {
                    executeFileCommand(filesToHandle, node.Path, dragAndDrop);
                    return;
                }
            }

            Node parentOfParentOfNode = parentOfNode.Parent;
            if (parentOfParentOfNode != null)
            {
                if (parentOfParentOfNode.Parent == null && filesToHandle.Contains(".spc"))
                {
                    executeFileCommand(filesToHandle, parentOfParentOfNode.Path, dragAndDrop);
                    return;
                }
                else if (parentOfParentOfNode.Parent == null)
                {
                    executeFileCommand(filesToHandle, parentOfNode.Path, dragAndDrop);
                    return;
                }
            }

            if (filesToHandle.Contains(".spc"))
            {
                executeFileCommand(filesToHandle, parentOfParentOfNode.Parent.Path, dragAndDrop);
                return;
            }
            else
            {
                executeFileCommand(filesToHandle, parentOfParentOfNode.Path, dragAndDrop);
                return;
            }
        }

        /// <summary>
        /// Imports .spc archives chosen in a multi-select dialog into m_spcDirectoryPath, each into
        /// a subfolder named after the archive. The chosen folder is kept in
        /// m_str_FileManagerSpcPath for the next dialog. If any chosen name lacks ".spc", nothing
        /// is imported. A new progress dialog opens and m_numberOfFiles restarts at 0, then counts
        /// each archive handed to UnzipFolder.
        /// </summary>
        private void buttonImportSpc_Click(object sender, EventArgs e)
        {
            string finalPath = m_spcDirectoryPath;
            StringLoader DlgSpcCollection = StringLoader.getInstance();
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.InitialDirectory = m_str_FileManagerSpcPath;
            openFileDialog1.Multiselect = true;

            if (System.Windows.Forms.DialogResult.OK == openFileDialog1.ShowDialog(this))
            {
                m_str_FileManagerSpcPath = Path.GetDirectoryName(openFileDialog1.FileName);

                foreach (string zipFiles in openFileDialog1.FileNames)
                {
                    if (!zipFiles.Contains(".spc"))
                    {
                        MessageBox.Show(StringLoader.getInstance().LoadString("KEY_DLG_FILE_MANAGER_WARNING_SELECTED_TYPE_ERROR"));
                        return;
                    }
                }

                ProgressBar = new DlgProgressBar(this.MdiParent);
                m_numberOfFiles = 0;
                ProgressBar.Show();

                foreach (string zipFiles in openFileDialog1.FileNames)
                {
                    try
                    {
                        string finalDirectory = Path.GetDirectoryName(finalPath);

                        string zipFile = Path.GetFileNameWithoutExtension(zipFiles);

                        SevenZipExtractor zip = new SevenZipExtractor(zipFiles);

                        List<string> files = new List<string>();
                        foreach (var entry in zip.ArchiveFileData)
                        {
                            files.Add(entry.FileName);
                        }

                        // Same layout check as in executeFileCommand, except that the fourth entry
                        // may be any .json, not only one named after the archive. Each archive
                        // fails on its own: a bad layout or an exception shows a message and the
                        // loop continues.
                        if (files[0] == "measurements" && files[1] == "media" && files[2] == "templates" && files[3].EndsWith(".json"))
                        {
                            m_numberOfFiles++;

                            UnzipFolder(zipFiles, Path.Combine(finalPath, zipFile));
                        }
                        else
                        {
                            MessageBox.Show(StringLoader.getInstance().LoadString("KEY_DLG_FILE_MANAGER_WARNING_SELECTED_TYPE_ERROR"));
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Export error: " + ex.Message);
                    }
                }
            }
        }


        /// <summary>
        /// Deletes target_dir depth first: files, with attributes cleared so read-only ones can go,
        /// then each subfolder by recursion, then the emptied folder itself. An exception ends the
        /// work at that level and is only written to the console; the parent's Directory.Delete
        /// with recursive false then fails too, because the folder is not empty.
        /// </summary>
        private static void DeleteDirectory(string target_dir)
        {
            string[] files = Directory.GetFiles(target_dir);
            string[] dirs = Directory.GetDirectories(target_dir);

            try
            {
                foreach (string file in files)
                {
                    File.SetAttributes(file, FileAttributes.Normal);
                    File.Delete(file);
                }

                foreach (string dir in dirs)
                {

                    DeleteDirectory(dir);
                }

                Directory.Delete(target_dir, false);
            }
            catch (Exception ex)
            {
                Console.WriteLine("DeleteDirectory exception : {0}", ex.Message);
            }
        }

        private void ButtonBack_Click(object sender, EventArgs e)
        {
            // Focus returns to the browser after the click, whether or not there was history to go
            // back to.
            if (webBrowser.CanGoBack)
                this.webBrowser.GoBack();
            webBrowser.Focus();
        }

        private void ButtonForwward_Click(object sender, EventArgs e)
        {
            if (webBrowser.CanGoForward)
                this.webBrowser.GoForward();

            webBrowser.Focus();
        }


        private void ComboBoxDrives_SelectedIndexChanged(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// Records the modifier held during a drag in m_lastPressedKey. Control is tested before
        /// Shift, so with both held the result is KEY_CTRL and the drop copies instead of moving.
        /// executeFileCommand and HandleLocalModelCanDrop read this value.
        /// </summary>
        private void UpdateLastPressedKey()
        {
            if ((ModifierKeys & Keys.Control) == Keys.Control)
            {
                m_lastPressedKey = PressedKeyType.KEY_CTRL;
            }
            else if ((ModifierKeys & Keys.Shift) == Keys.Shift)
            {
                m_lastPressedKey = PressedKeyType.KEY_SHIFT;
            }
            else if ((ModifierKeys & Keys.Return) == Keys.Return)
            {
                m_lastPressedKey = PressedKeyType.KEY_ENTER;
            }
            else if ((ModifierKeys & Keys.Delete) == Keys.Delete)
            {
                m_lastPressedKey = PressedKeyType.KEY_DELETE;
            }
            else
            {
                m_lastPressedKey = PressedKeyType.KEY_NONE;
            }
        }

        /// <summary>
        /// Sets the drop effect shown over the local list. It starts as None and stays None while
        /// ProgressBar is not null, or when the drag source has no selected nodes. A remote drag
        /// copies; a local drag moves with Shift and copies otherwise, which is the same choice
        /// executeFileCommand makes.
        /// </summary>
        private void HandleLocalModelCanDrop(object sender, ModelDropEventArgs e)
        {
            e.Handled = true;
            e.Effect = DragDropEffects.None;

            UpdateLastPressedKey();

            if (this.ProgressBar == null)
            {
                // Drag and Drop from Remote Device...
                if (m_DragSource == DragDropSource.Remote && m_remoteSelectedNodes != null && m_remoteSelectedNodes.Count > 0)
                {
                    e.Effect = DragDropEffects.Copy;
                }
                // Drag and Drop from Local Device...
                else if (m_DragSource == DragDropSource.Local && m_localSelectedNodes != null && m_localSelectedNodes.Count > 0)
                {
                    if (m_lastPressedKey == PressedKeyType.KEY_SHIFT)
                    {
                        //move
                        e.Effect = DragDropEffects.Move;
                    }
                    else
                    {
                        //copy
                        e.Effect = DragDropEffects.Copy;
                    }
                }
            }
        }
    }
}
