using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BrightIdeasSoftware;
using DeviceStandIn;
using Seldelio.Comm;
using SensoWin;
using SensoWin.DataClasses;
using SensoWin.Utilities;
using SensoWin.ViewClasses;
using Xunit;
using Timer = System.Windows.Forms.Timer;

namespace Tests.App
{
    /// <summary>
    /// The SPC file manager, opened from the Device menu against the SMC stand-in on 127.0.0.1,
    /// with a workspace of its own.
    /// </summary>
    public class FileManagerTests : IDisposable
    {
        /// <summary>
        /// A fresh folder per test instance, so parallel or repeated runs never share files;
        /// Dispose deletes it recursively.
        /// </summary>
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "filemgr-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// BasicSettings is a shared singleton, so the port and workspace are read here, before the
        /// constructor overwrites the workspace and OpenFromMenu the port, and written back in
        /// Dispose.
        /// </summary>
        private readonly ushort m_oldPort = BasicSettings.getInstance().EthernetPort1;
        private readonly string m_oldWorkspace = BasicSettings.getInstance().WorkspacePath;
        /// <summary>
        /// Stays null until OpenFromMenu runs; Dispose stops it only if set.
        /// </summary>
        private StandInDevice m_standIn;
        private readonly MDIParent m_parent;
        /// <summary>
        /// The texts of every message box the timer answered, in order, so tests can check how many
        /// appeared and which.
        /// </summary>
        private readonly List<string> m_messages = new List<string>();
        /// <summary>
        /// A Windows Forms timer ticks on the window's thread only while messages are pumped, so it
        /// answers dialogs during DoEvents in WaitFor or inside a modal dialog's own loop.
        /// </summary>
        private readonly Timer m_answer = new Timer { Interval = 50 };

        public FileManagerTests()
        {
            BasicSettings settings = BasicSettings.getInstance();
            // no device search by multicast: the stand-in's address only
            settings.USBActive = false;
            settings.EthernetActive = true;
            settings.EthernetAskAdr = false;
            settings.EthernetIPAdr = "127.0.0.1";
            settings.WorkspacePath = Path.Combine(m_dir, "Workspace");
            m_parent = new MDIParent(new string[] { "SensoWin.exe" });
            m_parent.Show();
            // the device selection is answered with the stand-in's address, message boxes with OK
            m_answer.Tick += delegate
            {
                // ToList takes a snapshot first, because answering a dialog closes it and would
                // change Application.OpenForms while it is being enumerated.
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList().Where(f => f.Visible))
                {
                    // The empty-text check makes each selection dialog get its address and click
                    // only once, even if later ticks see it still open.
                    if (form is DlgDeviceSelection && form.Controls.Find("textBoxIpAddress", true)[0].Text == "")
                    {
                        form.Controls.Find("textBoxIpAddress", true)[0].Text = "127.0.0.1";
                        ((Button)form.Controls.Find("buttonConnect", true)[0]).PerformClick();
                    }
                    else if (form.GetType().Name == "MessageBoxForm" || form is DlgUserConfirmationDialog)
                    {
                        // Mono's message box keeps its text in msgbox_text
                        FieldInfo text = form.GetType().GetField("msgbox_text", Private);
                        // Falls back to the window caption when the message box has no msgbox_text
                        // field.
                        m_messages.Add(text != null ? (string)text.GetValue(form) : form.Text);
                        // Setting DialogResult on a modal form closes it as if OK had been
                        // pressed.
                        form.DialogResult = DialogResult.OK;
                    }
                }
            };
            m_answer.Start();
        }

        public void Dispose()
        {
            foreach (Form child in m_parent.MdiChildren)
            {
                child.Close();
            }
            m_answer.Dispose();
            m_parent.Dispose();
            if (m_standIn != null)
            {
                m_standIn.Stop();
            }
            BasicSettings.getInstance().EthernetPort1 = m_oldPort;
            BasicSettings.getInstance().WorkspacePath = m_oldWorkspace;
            // The recursive delete removes both the device tree and the workspace in one step.
            Directory.Delete(m_dir, true);
        }

        private string DeviceFolder(string path)
        {
            return Path.Combine(m_dir, "device", path);
        }

        /// <summary>Device > file manager, with the stand-in of that kind.</summary>
        private DlgFileManager OpenFromMenu(DeviceType kind = DeviceType.SMC)
        {
            m_standIn = new StandInDevice(kind, Path.Combine(m_dir, "device"), "SN0042", "2.1.0");
            BasicSettings.getInstance().EthernetPort1 = (ushort)m_standIn.Start(0);
            // Menu items are matched by their text; Single fails the test if no item or more than
            // one item matches.
            ToolStripMenuItem device = m_parent.MainMenuStrip.Items.Cast<ToolStripMenuItem>().Single(i => i.Text == "KEY_MENU_DEVICE");
            device.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "KEY_DLG_FILE_MANAGER_TITLE").PerformClick();
            // The dialog opens as an MDI child of the main window, and exactly one is expected.
            return m_parent.MdiChildren.OfType<DlgFileManager>().Single();
        }

        private static TreeListView Tree(DlgFileManager dlg, string name)
        {
            return (TreeListView)dlg.Controls.Find(name, true)[0];
        }

        /// <summary>The texts of all rows, the tree expanded.</summary>
        private static List<string> Rows(TreeListView tree)
        {
            // Expanding a row inserts its children, so Items.Count grows while the loop runs and
            // the re-read bound reaches nested rows too.
            for (int i = 0; i < tree.Items.Count; i++)
            {
                tree.Expand(tree.GetModelObject(i));
            }
            return tree.Items.Cast<ListViewItem>().Select(i => i.Text).ToList();
        }


        private static readonly BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>A left click on the row of that text, as the user selects it.</summary>
        private static void Select(DlgFileManager dlg, string treeName, string text)
        {
            TreeListView tree = Tree(dlg, treeName);
            // The index is taken among the fully expanded rows, the same list Rows returns.
            tree.SelectedIndex = Rows(tree).IndexOf(text);
            // Setting SelectedIndex raises no mouse event, so the dialog's private click handler
            // for that tree is invoked directly to make it act on the selection.
            typeof(DlgFileManager).GetMethod(treeName == "treeListViewRemoteData" ? "TreeListViewRemoteData_MouseClick" : "TreeListViewLocalData_MouseClick", Private)
                .Invoke(dlg, new object[] { tree, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
        }

        /// <summary>An item of the context menus.</summary>
        private static void Menu(DlgFileManager dlg, string item)
        {
            ((ToolStripMenuItem)typeof(DlgFileManager).GetField(item, Private).GetValue(dlg)).PerformClick();
        }

        /// <summary>Lets the transfers run (they report through the window's thread) until done.</summary>
        private static void WaitFor(Func<bool> done)
        {
            // After at most 60 seconds the loop gives up and the assertion below fails with "still
            // running".
            DateTime end = DateTime.Now.AddSeconds(60);
            while (!done() && DateTime.Now < end)
            {
                // DoEvents runs the progress reports posted to the window's thread and lets the
                // answer timer tick.
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.True(done(), "still running");
        }

        private string Workspace(string path)
        {
            return Path.Combine(m_dir, "Workspace", "localSPC", path);
        }

        /// <summary>
        /// Gives a project the three subfolders and one media file whose content, "pump manual",
        /// later proves that the file made the trip.
        /// </summary>
        private void MakeProject(string folder, string media)
        {
            foreach (string sub in new[] { "measurements", "templates", "media" })
            {
                Directory.CreateDirectory(Path.Combine(folder, sub));
            }
            File.WriteAllText(Path.Combine(folder, "media", media), "pump manual");
        }

        [Fact]
        public void MenuShowsTheProjectsOfDeviceAndWorkspace()
        {
            Directory.CreateDirectory(DeviceFolder("Projects/SD/Pump/measurements"));
            File.WriteAllText(DeviceFolder("Projects/SD/Pump/measurements/run.scco"), "x");
            Directory.CreateDirectory(Path.Combine(m_dir, "Workspace", "localSPC", "Valve"));

            DlgFileManager dlg = OpenFromMenu();

            // The remote tree shows the device kind, its memory, the project and its three
            // folders, with the measurement file under Measurements.
            Assert.Equal(new[] { "SMC", "DeviceMemory", "Pump", "Measurements", "run.scco", "Templates", "Media" }, Rows(Tree(dlg, "treeListViewRemoteData")));
            // Only the first two local rows are compared.
            Assert.Equal(new[] { "localSPC", "Valve" }, Rows(Tree(dlg, "treeListViewLocalData")).Take(2));
        }

        /// <summary>Single files go to and from an SMCompact; the SMC takes whole projects only.</summary>
        [Fact]
        public void FileGoesToTheDeviceAndBack()
        {
            MakeProject(DeviceFolder("Projects/SD/Pump"), "other.txt");
            MakeProject(Workspace("Valve"), "notes.txt");
            DlgFileManager dlg = OpenFromMenu(DeviceType.SMCOMPACT);

            // The local tree lists notes.txt as "notes"; the remote tree shows it with its
            // extension.
            Select(dlg, "treeListViewLocalData", "notes");
            Menu(dlg, "localCopyToolStripMenuItem");
            Select(dlg, "treeListViewRemoteData", "Media");
            Menu(dlg, "remotePasteToolStripMenuItem");
            WaitFor(() => dlg.ProgressBar == null && Rows(Tree(dlg, "treeListViewRemoteData")).Contains("notes.txt"));

            // The local copy is deleted so that its reappearance can come only from the device.
            File.Delete(Workspace("Valve/media/notes.txt"));
            Select(dlg, "treeListViewRemoteData", "notes.txt");
            Menu(dlg, "remoteCopyToolStripMenuItem");
            Select(dlg, "treeListViewLocalData", "media");
            Menu(dlg, "localPasteToolStripMenuItem");
            WaitFor(() => dlg.ProgressBar == null && File.Exists(Workspace("Valve/media/notes.txt")));

            Assert.Equal("pump manual", File.ReadAllText(Workspace("Valve/media/notes.txt")));
        }

        [Fact]
        public void ProjectsTravelAsArchivesBothWays()
        {
            MakeProject(DeviceFolder("Projects/SD/Pump"), "manual.txt");
            MakeProject(Workspace("Valve"), "notes.txt");
            DlgFileManager dlg = OpenFromMenu();

            // A whole project pasted onto DeviceMemory arrives on the device under Projects/SD
            // with its own name.
            Select(dlg, "treeListViewLocalData", "Valve");
            Menu(dlg, "localCopyToolStripMenuItem");
            Select(dlg, "treeListViewRemoteData", "DeviceMemory");
            Menu(dlg, "remotePasteToolStripMenuItem");
            WaitFor(() => dlg.ProgressBar == null);
            Assert.Equal("pump manual", File.ReadAllText(DeviceFolder("Projects/SD/Valve/media/notes.txt")));

            Select(dlg, "treeListViewRemoteData", "Pump");
            Menu(dlg, "remoteCopyToolStripMenuItem");
            Select(dlg, "treeListViewLocalData", "localSPC");
            Menu(dlg, "localPasteToolStripMenuItem");
            WaitFor(() => dlg.ProgressBar == null);

            Assert.Equal("pump manual", File.ReadAllText(Workspace("Pump/media/manual.txt")));
            // The local tree lists the new project after the paste.
            Assert.Contains("Pump", Rows(Tree(dlg, "treeListViewLocalData")));
        }

        [Fact]
        public void ProjectDroppedFromTheDeviceKeepsItsProgressUntilItHasArrived()
        {
            MakeProject(DeviceFolder("Projects/SD/Pump"), "manual.txt");
            DlgFileManager dlg = OpenFromMenu();
            Select(dlg, "treeListViewRemoteData", "Pump");

            // dropped on the workspace with Ctrl held
            FieldInfo key = typeof(DlgFileManager).GetField("m_lastPressedKey", Private);
            // The key enum is reached through the field's own type and set by name to KEY_CTRL.
            key.SetValue(dlg, Enum.Parse(key.FieldType, "KEY_CTRL"));
            TreeListView local = Tree(dlg, "treeListViewLocalData");
            // The drop target is the first row of the local tree, its localSPC root.
            typeof(DlgFileManager).GetMethod("HandleLocalModelDropped", Private).Invoke(dlg, new object[] { local, new ModelDropEventArgs(null, null, local.GetModelObject(0)) });

            // The progress bar already exists when the drop handler returns, so the transfer goes
            // on in the background until WaitFor sees it gone.
            Assert.NotNull(dlg.ProgressBar);
            WaitFor(() => dlg.ProgressBar == null);
            Assert.Equal("pump manual", File.ReadAllText(Workspace("Pump/media/manual.txt")));
        }

        [Fact]
        public void DeletedProjectLeavesTheDeviceAfterConfirmation()
        {
            MakeProject(DeviceFolder("Projects/SD/Pump"), "manual.txt");
            DlgFileManager dlg = OpenFromMenu();

            Select(dlg, "treeListViewRemoteData", "Pump");
            // Deleting asks for confirmation; the timer answers OK and records the one message
            // that Assert.Single expects.
            Menu(dlg, "remoteDeleteToolStripMenuItem");
            WaitFor(() => !Rows(Tree(dlg, "treeListViewRemoteData")).Contains("Pump"));

            Assert.False(Directory.Exists(DeviceFolder("Projects/SD/Pump")));
            Assert.Single(m_messages);
        }

        [Fact]
        public void RemoteMeasurementOpensInAWindow()
        {
            MakeProject(DeviceFolder("Projects/SD/Pump"), "manual.txt");
            // A measurement list from the CBOR tests is written to the device as run.scco so that
            // the window has real content.
            MeasurementList list = CborHelperTests.SmcList();
            Assert.True(new CborHelper().saveMeasurementToFile(list, DeviceFolder("Projects/SD/Pump/measurements/run.scco"), false, true));
            DlgFileManager dlg = OpenFromMenu();

            Select(dlg, "treeListViewRemoteData", "run.scco");
            Menu(dlg, "remoteOpenToolStripMenuItem");

            MDIChild child = m_parent.MdiChildren.OfType<MDIChild>().Single();
            Assert.Equal("run.scco", child.filename);
            // The channel handles read back from the device file show that the window holds the
            // measurement that was sent.
            Assert.Equal(new ulong[] { 3 }, child.measurementList.measurements[0].channels.Cast<ChannelSMC>().Select(c => c.Chandle));
            Assert.Empty(m_messages);
        }

        [Fact]
        public void FileOfTheWrongKindIsRefusedBeforeSending()
        {
            MakeProject(DeviceFolder("Projects/SD/Pump"), "manual.txt");
            MakeProject(Workspace("Valve"), "notes.txt");
            DlgFileManager dlg = OpenFromMenu();

            Select(dlg, "treeListViewLocalData", "notes");
            Menu(dlg, "localCopyToolStripMenuItem");
            Select(dlg, "treeListViewRemoteData", "Measurements");
            Menu(dlg, "remotePasteToolStripMenuItem");

            // Pasting a media file into Measurements is refused with a path error before any
            // transfer starts: no progress bar and no file on the device.
            Assert.Equal(new[] { "KEY_DLG_FILE_MANAGER_WARNING_PATH_ERROR" }, m_messages);
            Assert.Null(dlg.ProgressBar);
            Assert.False(File.Exists(DeviceFolder("Projects/SD/Pump/measurements/notes.txt")));
        }
    }
}
