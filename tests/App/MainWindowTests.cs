/*
 * Runs the main window through start-up with a file argument, opening, saving and closing, using
 * measurement files written by saveChildWindow into a temporary directory made for each test.
 * Every message box is answered Cancel and counted, so tests can check both that a message
 * appeared and what Cancel leaves behind. Dispose tears the window down without closing it and
 * removes the test files from the recent-file list of the shared settings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SensoWin;
using SensoWin.DataClasses;
using SensoWin.Utilities;
using Xunit;

namespace Tests.App
{
    /// <summary>
    /// The main window: start with a file, open, save, close. The files are made by the program's
    /// own save path.
    /// </summary>
    public class MainWindowTests : IDisposable
    {
        /// <summary>
        /// A new GUID for each instance keeps the files of different tests apart.
        /// </summary>
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "mainwin-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Started with only the program name, so no file is open at first.
        /// </summary>
        private readonly MDIParent m_parent = new MDIParent(new string[] { "SensoWin.exe" });
        // answers every message box with Cancel, so that none can stop a test
        private readonly MessageBoxAnswer m_answer = new MessageBoxAnswer(DialogResult.Cancel);

        public MainWindowTests()
        {
            Directory.CreateDirectory(m_dir);
            m_parent.Show();
        }

        public void Dispose()
        {
            // Dispose, not Close: closing would write the user's settings file.
            m_parent.Dispose();
            m_answer.Dispose();
            // the opened files went into the recent-file list of the settings
            BasicSettings.getInstance().lastFilesList.RemoveAll(file => file.StartsWith(m_dir));
        }

        /// <summary>
        /// Saves an SMP measurement of two channels through MDIParent.saveChildWindow.
        /// </summary>
        private string SaveMeasurement(string name)
        {
            MeasurementList saved;
            return SaveMeasurement(name, out saved);
        }

        /// <summary>
        /// Both channels hold 10, 20, 30 at a 10 ms interval; the list is returned through out so a
        /// caller can compare it with what is reopened.
        /// </summary>
        private string SaveMeasurement(string name, out MeasurementList list)
        {
            Measurement measurement = new Measurement();
            measurement.name = "test";
            measurement.SMType = Measurement.ServiceMasterType.SMP;
            foreach (string channelName in new[] { "pressure", "flow" })
            {
                Channel channel = new Channel();
                channel.SMType = Measurement.ServiceMasterType.SMP;
                channel.Name = channelName;
                channel.Unit = "bar";
                channel.interval = 10;
                channel.actValues = new List<double> { 10, 20, 30 };
                measurement.channels.Add(channel);
            }
            list = new MeasurementList();
            list.measurements.Add(measurement);
            list.viewingOptions.createYAxis(measurement);

            MDIChild child = new MDIChild();
            child.measurementList = list;
            // A helper window only carries the list and the target name into saveChildWindow.
            child.filename = Path.Combine(m_dir, name);
            Assert.True(m_parent.saveChildWindow(child, false));
            // No message box may appear during a save.
            Assert.Equal(0, m_answer.Count);
            child.Dispose();
            return Path.Combine(m_dir, name);
        }

        private static MDIChild[] Children(MDIParent parent)
        {
            return parent.MdiChildren.OfType<MDIChild>().ToArray();
        }

        [Fact]
        public void StartOpensTheFileOfTheCommandLineWithItsChannels()
        {
            string file = SaveMeasurement("start.scpm");

            // A second window started with the file as its command-line argument must open exactly
            // one child window for it.
            using (MDIParent parent = new MDIParent(new string[] { "SensoWin.exe", file }))
            {
                MDIChild child = Assert.Single(Children(parent));
                Assert.Equal(file, child.filename);
                Assert.Equal(new[] { "pressure", "flow" }, child.measurementList.measurements[0].channels.Select(c => c.Name));
            }
        }

        [Fact]
        public void SavedFileReopensEqual()
        {
            MeasurementList saved;
            string file = SaveMeasurement("saved.scpm", out saved);

            m_parent.OpenLocalMeasurementFile(file);

            MDIChild reopened = Assert.Single(Children(m_parent));
            // Comparing the serialized forms checks the whole list at once rather than field by
            // field.
            Assert.Equal(SerializationHelper.SerializeObject(saved), SerializationHelper.SerializeObject(reopened.measurementList));
            Assert.Equal(new double[] { 10, 20, 30 }, reopened.measurementList.measurements[0].channels[1].actValues);
        }

        [Fact]
        public void SccoFileIsSavedAndReopenedAsCbor()
        {
            Measurement measurement = new Measurement();
            // An SMC measurement with two channels, where each input description matches a channel
            // by Chandle and input type.
            measurement.SMType = Measurement.ServiceMasterType.SMC;
            measurement.SMCProjectProperties = new SMCProjectProperties();
            measurement.SMCProjectProperties.RecProject = SMCProjectProperties.RecProjectType.DataLogger;
            foreach (ulong chandle in new ulong[] { 3, 4 })
            {
                SMCInputDescription description = new SMCInputDescription();
                description.Chandle = chandle;
                description.inputType = "IN" + chandle;
                measurement.SMCProjectProperties.InputDescriptions.Add(description);
                ChannelSMC channel = new ChannelSMC();
                channel.Chandle = chandle;
                channel.inputType = "IN" + chandle;
                channel.FormatData = ChannelSMC.FormatDataType.ACT;
                channel.interval = 0.5;
                // Each channel carries six raw act bytes.
                channel.rawActValuesSMC.AddRange(new byte[] { 1, 0, 2, 0, 3, 0 });
                measurement.channels.Add(channel);
            }
            MDIChild saved = new MDIChild();
            saved.measurementList = new MeasurementList();
            saved.measurementList.measurements.Add(measurement);
            saved.filename = Path.Combine(m_dir, "cbor.scco");
            Assert.True(m_parent.saveChildWindow(saved, false));

            m_parent.OpenLocalMeasurementFile(saved.filename);

            MDIChild reopened = Assert.Single(Children(m_parent));
            // The channels come back in their saved order, identified by Chandle.
            Assert.Equal(new ulong[] { 3, 4 }, reopened.measurementList.measurements[0].channels.Cast<ChannelSMC>().Select(c => c.Chandle));
            Assert.Equal(0, m_answer.Count);
        }

        [Fact]
        public void FileThatIsNoMeasurementGivesAMessageAndNoWindow()
        {
            string file = Path.Combine(m_dir, "notes.scpm");
            // Plain text under a measurement file name: opening it must end in a message and not
            // in a window.
            File.WriteAllText(file, "no measurement");

            m_parent.OpenLocalMeasurementFile(file);

            Assert.Equal(1, m_answer.Count);
            Assert.Empty(Children(m_parent));
        }

        [Fact]
        public void ClosingAChangedWindowAsksAndCancelKeepsIt()
        {
            m_parent.OpenLocalMeasurementFile(SaveMeasurement("changed.scpm"));
            MDIChild child = Assert.Single(Children(m_parent));
            // Renaming a channel gives the window unsaved changes.
            child.measurementList.measurements[0].channels[0].Name = "renamed";

            child.Close();

            // Close asked about the changes, and the Cancel answer kept the window open and
            // undisposed.
            Assert.Equal(1, m_answer.Count);
            Assert.False(child.IsDisposed);
            Assert.Single(Children(m_parent));
        }

        [Fact]
        public void ClosingTheLastWindowDisablesItsMenuItems()
        {
            m_parent.OpenLocalMeasurementFile(SaveMeasurement("last.scpm"));
            // Items[0] is the File menu; its entries 1 to 3 are enabled while a window is open.
            ToolStripMenuItem fileMenu = (ToolStripMenuItem)m_parent.MainMenuStrip.Items[0];
            Assert.True(fileMenu.DropDownItems[1].Enabled);

            Assert.Single(Children(m_parent)).Close();

            // save, save as, close
            Assert.False(fileMenu.DropDownItems[1].Enabled || fileMenu.DropDownItems[2].Enabled || fileMenu.DropDownItems[3].Enabled);
        }

        /// <summary>
        /// Answers every message box shown while it lives and counts them.
        /// </summary>
        internal sealed class MessageBoxAnswer : IDisposable
        {
            private readonly Timer m_timer = new Timer { Interval = 50 };
            /// <summary>
            /// A set is used so that a box seen on several ticks counts only once.
            /// </summary>
            private readonly HashSet<Form> m_answered = new HashSet<Form>();
            public int Count { get { return m_answered.Count; } }

            public MessageBoxAnswer(DialogResult result)
            {
                m_timer.Tick += delegate
                {
                    // The collection is copied first, so forms closing during the loop cannot
                    // alter the collection being enumerated.
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    {
                        // Matches by type name only, and skips hidden forms.
                        if (form.GetType().Name == "MessageBoxForm" && form.Visible)
                        {
                            m_answered.Add(form);
                            // Setting DialogResult on a modal form ends its modal loop with that
                            // result.
                            form.DialogResult = result;
                        }
                    }
                };
                m_timer.Start();
            }

            public void Dispose()
            {
                // Stops answering, so boxes shown afterwards stay open.
                m_timer.Dispose();
            }
        }
    }
}
