/*
 * Declares the data types that the file manager dialog works with. Node is a tree entry with
 * Children and Parent links and an equality test on Name and Path only. Enums name the device
 * kind, storage location, pressed key and drag source. Small holder classes pair nodes, paths or a
 * storage location with a callback delegate for delete, transfer, copy, zip and unzip work; they
 * only store values. JobProcessBlockingQueue owns one background thread that takes queued objects
 * in order and checks each one's type.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;


using SensoWin.DataClasses;
using System.Collections.Concurrent;
using System.Drawing;
using SensoWin.Utilities;
using System.Threading;
using Seldelio.Comm;
using File = System.IO.File;
using Directory = System.IO.Directory;

namespace SensoWin.ViewClasses
{
    public partial class DlgFileManager : Form
    {
        public delegate void ReloadTreeList();
        /// <summary>
        /// Unlike ReloadTreeList, this delegate type receives the node that was removed.
        /// </summary>
        public delegate void ReloadTreeListAfterDelete(Node deletedNode);


        #region Delete remote spc

        /// <summary>
        /// Pairs the node to be deleted with the callback to run for it; both are settable after
        /// construction, so whoever holds the object can swap either one.
        /// </summary>
        private class SpcDeleteOnRemote
        {
            private Node m_spcToBeDeleted;
            private SpcDeleteOperationFinished m_spcDeleteFinishedCallback;

            public SpcDeleteOnRemote(Node spcToBeDeleted, SpcDeleteOperationFinished spcOperationFinishedCallback)
            {
                m_spcToBeDeleted = spcToBeDeleted;
                m_spcDeleteFinishedCallback = spcOperationFinishedCallback;
            }

            public Node SpcToBeDeleted
            {
                get { return m_spcToBeDeleted; }
                set { m_spcToBeDeleted = value; }
            }

            public SpcDeleteOperationFinished SpcOperationFinishedCallback
            {
                get { return m_spcDeleteFinishedCallback; }
                set { m_spcDeleteFinishedCallback = value; }
            }
        }
        public delegate void SpcDeleteOperationFinished(Node deletedNode);
        #endregion

        #region transfer 
        /// <summary>
        /// Holds the node to transfer, the node that marks where it goes, and a callback that
        /// receives an archive path, a target directory and a transfer type as strings.
        /// </summary>
        private class SpcTransferDataToLocal
        {
            private Node m_spcToBeTransfered;
            private Node m_spcTransferePlace;
            private SpcTransferToLocalOperationFinished m_spcOperationFinishedCallback;

            public SpcTransferDataToLocal(Node spcToBeTransfered, Node spcTransferPlace, SpcTransferToLocalOperationFinished spcOperationFinishedCallback)
            {
                SpcToBeTransfered = spcToBeTransfered;
                SpcTransferePlace = spcTransferPlace;
                SpcOperationFinishedCallback = spcOperationFinishedCallback;
            }

            public Node SpcToBeTransfered
            {
                get { return m_spcToBeTransfered; }
                set { m_spcToBeTransfered = value; }
            }

            public Node SpcTransferePlace
            {
                get { return m_spcTransferePlace; }
                set { m_spcTransferePlace = value; }
            }

            public SpcTransferToLocalOperationFinished SpcOperationFinishedCallback
            {
                get { return m_spcOperationFinishedCallback; }
                set { m_spcOperationFinishedCallback = value; }
            }
        }

        public delegate void SpcTransferToLocalOperationFinished(string archivePath, string targetDir, string transferType);


        /// <summary>
        /// Like SpcTransferDataToLocal, but it also carries the storage location, and its callback
        /// takes no arguments, so any result has to be read from this object or elsewhere.
        /// </summary>
        private class SpcTransferDataToRemote
        {
            private Node m_spcToBeTransfered;
            private Node m_spcDestination;
            private SpcTransferToRemoteOperationFinished m_spcOperationFinishedCallback;
            private StorageLocationType m_storageLocation;

            public SpcTransferDataToRemote(Node spcToBeTransfered, StorageLocationType storageLocation, Node spcDestination, SpcTransferToRemoteOperationFinished spcOperationFinishedCallback)
            {
                SpcToBeTransfered = spcToBeTransfered;
                SpcDestination = spcDestination;
                SpcOperationFinishedCallback = spcOperationFinishedCallback;
                StorageLocation = storageLocation;
            }

            public Node SpcToBeTransfered
            {
                get { return m_spcToBeTransfered; }
                set { m_spcToBeTransfered = value; }
            }

            public Node SpcDestination
            {
                get { return m_spcDestination; }
                set { m_spcDestination = value; }
            }

            public SpcTransferToRemoteOperationFinished SpcOperationFinishedCallback
            {
                get { return m_spcOperationFinishedCallback; }
                set { m_spcOperationFinishedCallback = value; }
            }

            public StorageLocationType StorageLocation
            {
                get
                {
                    return m_storageLocation;
                }

                set
                {
                    m_storageLocation = value;
                }
            }
        }

        public delegate void SpcTransferToRemoteOperationFinished();
        #endregion




        /// <summary>
        /// Runs queued jobs on its own thread. Creating an instance starts the thread at once, and
        /// Enqueue can be called from any thread because BlockingCollection is thread-safe.
        /// </summary>
        public class JobProcessBlockingQueue
        {
            /// <summary>
            /// With no backing collection given, BlockingCollection uses a ConcurrentQueue, so jobs
            /// come out in the order they were added; the collection has no size limit.
            /// </summary>
            private BlockingCollection<Object> _jobs = new BlockingCollection<Object>();

            public JobProcessBlockingQueue()
            {
                Thread thread = new Thread(OnStart);
                // A background thread does not keep the process alive, so pending jobs are dropped
                // when the application exits.
                thread.IsBackground = true;
                thread.Start();
            }

            public void Enqueue(Object job)
            {
                _jobs.Add(job);
            }

            private void OnStart()
            {
                // GetConsumingEnumerable blocks while the collection is empty and removes each
                // item as it yields it; nothing in this class calls CompleteAdding, so the loop
                // waits for new jobs for as long as the thread lives.
                foreach (var job in _jobs.GetConsumingEnumerable())
                {
                    if (job is SpcDeleteOnRemote)
                    {

                    }
                    else if (job is SpcTransferDataToLocal)
                    {

                    }
                }
            }
        }


        /// <summary>
        /// Holds a source path, a destination path, a transfer type string and a callback with no
        /// arguments; every value can be replaced through its property.
        /// </summary>
        private class CopyData
        {
            private CopyCallback m_copyFinishedDelegate;
            private string m_copySrcPath;
            private string m_copyDstPath;
            private string m_transferType;

            public CopyData(string copySrcPath, string copyDstPath, string transferType, CopyCallback operationFinishedCallback)
            {
                m_copySrcPath = copySrcPath;
                m_copyDstPath = copyDstPath;
                m_transferType = transferType;
                m_copyFinishedDelegate = operationFinishedCallback;
            }

            public string copySrcPath
            {
                get { return m_copySrcPath; }
                set { m_copySrcPath = value; }
            }

            public string copyDstPath
            {
                get { return m_copyDstPath; }
                set { m_copyDstPath = value; }
            }

            public string transferType
            {
                get
                {
                    return m_transferType;
                }

                set
                {
                    m_transferType = value;
                }
            }

            public CopyCallback CopyFinishedDelegate
            {
                get { return m_copyFinishedDelegate; }
                set { m_copyFinishedDelegate = value; }
            }
        }

        public delegate void CopyCallback();


        #region Zip
        /// <summary>
        /// Holds an archive path, a target directory, the storage location and the node involved;
        /// the callback receives that node and that location, so the code that calls it can pass
        /// along the values stored here.
        /// </summary>
        private class ZipData
        {
            private string zipArchivePath;
            private string zipTargetDir;
            private StorageLocationType storageLocation;
            private ZipCallback zipFinishedDelegate;
            private Node nodeToBeTransfered;

            public ZipData(string archivePath, string targetDir, StorageLocationType storageLocation, Node nodeToBeTransfered, ZipCallback operationFinishedCallback)
            {
                zipArchivePath = archivePath;
                zipTargetDir = targetDir;
                zipFinishedDelegate = operationFinishedCallback;
                NodeToBeTransfered = nodeToBeTransfered;
                StorageLocation = storageLocation;
            }

            public string ZipArchivePath
            {
                get { return zipArchivePath; }
                set { zipArchivePath = value; }
            }

            public string ZipTargetDir
            {
                get { return zipTargetDir; }
                set { zipTargetDir = value; }
            }

            public ZipCallback ZipFinishedDelegate
            {
                get { return zipFinishedDelegate; }
                set { zipFinishedDelegate = value; }
            }

            public Node NodeToBeTransfered
            {
                get
                {
                    return nodeToBeTransfered;
                }

                set
                {
                    nodeToBeTransfered = value;
                }
            }

            public StorageLocationType StorageLocation
            {
                get
                {
                    return storageLocation;
                }

                set
                {
                    storageLocation = value;
                }
            }
        }

        public delegate void ZipCallback(Node nodeToBeTransfered, StorageLocationType storageLocationType);
        #endregion

        #region Unzip
        /// <summary>
        /// Holds only an archive path, a target directory and a callback with no arguments; unlike
        /// ZipData it has no node or storage location.
        /// </summary>
        private class UnzipData
        {
            private string zipArchivePath;
            private string zipTargetDir;
            private UnzipCallback unzipFinishedDelegate;

            public UnzipData(string archivePath, string targetDir, UnzipCallback operationFinishedCallback)
            {
                zipArchivePath = archivePath;
                zipTargetDir = targetDir;
                unzipFinishedDelegate = operationFinishedCallback;
            }

            public string ZipArchivePath
            {
                get { return zipArchivePath; }
                set { zipArchivePath = value; }
            }

            public string ZipTargetDir
            {
                get { return zipTargetDir; }
                set { zipTargetDir = value; }
            }

            public UnzipCallback UnzipFinishedDelegate
            {
                get { return unzipFinishedDelegate; }
                set { unzipFinishedDelegate = value; }
            }
        }

        public delegate void UnzipCallback();
        #endregion

        /// <summary>
        /// Tells which side of the dialog a node belongs to; new nodes start as None.
        /// </summary>
        public enum DeviceType
        {
            LocalDevice,
            RemoteDevice,
            None
        }

        public enum PressedKeyType
        {
            KEY_ENTER,
            KEY_CTRL,
            KEY_SHIFT,
            KEY_DELETE,
            KEY_NONE
        }
        
        /// <summary>
        /// One entry in the file tree. Children is never null after any constructor runs, and
        /// Parent is null for a root. Two nodes count as equal when their Name and Path strings
        /// match, whatever their other fields hold.
        /// </summary>
        public class Node : IEquatable<Node>
        {
            public string Name { get; set; }
            public string Method { get; set; }
            public DataClasses.SMCProjectProperties.RecProjectType MethodType { get; set; }
            public string Date { get; set; }
            public string Size { get; set; }
            public string Path { get; set; }
            public string Extension { get; set; }
            public DeviceType DeviceType { get; set; }
            public StorageLocationType StorageLocation { get; set; }
            public string DeleteIcon { get; set; }
            public List<Node> Children { get; set; }
            public Node Parent { get; set; }
            public bool IsSpc { get; set; }
            public bool IsMeasurement { get; set; }
            public bool IsTemplate { get; set; }
            public bool IsMedia { get; set; }

            /// <summary>
            /// Text fields start as empty strings rather than null, so callers can read or compare
            /// them without null checks.
            /// </summary>
            public Node()
            {
                Name = "";
                Method = "";
                Date = "";
                Size = "";
                Path = "";
                Extension = "";
                StorageLocation = StorageLocationType.SDC;
                this.DeleteIcon = null;
                this.Parent = null;
                this.IsSpc = false;
                this.IsMeasurement = false;
                this.IsTemplate = false;
                this.IsMedia = false;
                this.DeviceType = DeviceType.None;
                Children = new List<Node>();
            }

            /// <summary>
            /// The three column values go to Method, Date and Size in that order; Path and
            /// Extension start empty, and the new node is not added to the parent's Children.
            /// </summary>
            public Node(string name, string col1, string col2, string col3, Node parent)
            {
                this.Name = name;
                this.Method = col1;
                this.Date = col2;
                this.Size = col3;
                this.Path = "";
                this.Extension = "";
                this.StorageLocation = StorageLocationType.SDC;
                this.DeleteIcon = null;
                this.Parent = parent;
                this.IsSpc = false;
                this.IsMeasurement = false;
                this.IsTemplate = false;
                this.IsMedia = false;
                this.DeviceType = DeviceType.None;
                Children = new List<Node>();
            }

            /// <summary>
            /// Copies values field by field, but Children and Parent are the same objects as in the
            /// source node: adding a child to the copy also adds it to the original.
            /// </summary>
            public Node(Node node)
            {
                this.Name = node.Name;
                this.Method = node.Method;
                this.Date = node.Date;
                this.Size = node.Size;
                this.Path = node.Path;
                this.Extension = node.Extension;
                this.Parent = node.Parent;
                this.DeleteIcon = node.DeleteIcon;
                this.IsSpc = node.IsSpc;
                this.IsMeasurement = node.IsMeasurement;
                this.IsTemplate = node.IsTemplate;
                this.IsMedia = node.IsMedia;
                this.Children = node.Children;
                this.DeviceType = node.DeviceType;
                this.StorageLocation = node.StorageLocation;
            }

            /// <summary>
            /// Checks reference identity first, so two nulls are equal and a null paired with a
            /// non-null node is not. Otherwise the comparison is ordinal and case-sensitive: nodes
            /// named "a" and "A" with the same Path are not equal.
            /// </summary>
            public static bool operator ==(Node obj1, Node obj2)
            {
                if (ReferenceEquals(obj1, obj2))
                {
                    return true;
                }
                if (ReferenceEquals(obj1, null))
                {
                    return false;
                }
                if (ReferenceEquals(obj2, null))
                {
                    return false;
                }
                return obj1.Name == obj2.Name && obj1.Path == obj2.Path;               
            }
            /// <summary>
            /// A non-Node argument becomes null through "as", and comparing this instance with null
            /// gives false.
            /// </summary>
            public override bool Equals(object obj) => Equals(obj as Node);
            public bool Equals(Node other) => this == other;

            public static bool operator !=(Node obj1, Node obj2)
            {
                return !(obj1 == obj2);
            }

            /// <summary>
            /// If the list is empty, a default node is added and returned, so calling this on a
            /// leaf changes the tree: it gains one child with an empty Name and Path whose Parent
            /// is null.
            /// </summary>
            public Node getLastChild()
            {
                if (Children.Count > 0)
                {
                    return Children[Children.Count - 1];
                }
                else
                {
                    Children.Add(new Node());
                    return Children[0];
                }
            }
        }

        /// <summary>
        /// Members take implicit values in declaration order, so SDC is 0, None is 3 and RAM is 6;
        /// inserting a member shifts the values of all members after it.
        /// </summary>
        public enum StorageLocationType
        {
            SDC,
            USB1,
            USB2,
            None,
            USB,
            Local,
            RAM,
        }

        /// <summary>
        /// Names the place a drag started, with None when no drag is in progress.
        /// </summary>
        private enum DragDropSource
        {
            None,
            Local,
            Remote,
            FileBrowser,
        }
    }
}
