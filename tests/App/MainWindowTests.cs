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
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "mainwin-" + Guid.NewGuid().ToString("N"));
        private readonly MDIParent m_parent = new MDIParent(new string[] { "SensoWin.exe" });

        public MainWindowTests()
        {
            Directory.CreateDirectory(m_dir);
        }

        public void Dispose()
        {
            // Dispose, not Close: closing would write the user's settings file.
            m_parent.Dispose();
        }

        /// <summary>
        /// Saves a measurement of two channels through MDIParent.saveChildWindow.
        /// </summary>
        private string SaveMeasurement(string name)
        {
            Measurement measurement = new Measurement();
            measurement.name = "test";
            foreach (string channelName in new[] { "pressure", "flow" })
            {
                Channel channel = new Channel();
                channel.Name = channelName;
                channel.Unit = "bar";
                channel.interval = 10;
                channel.actValues = new List<double> { 1.5, 2.5, 3.5 };
                measurement.channels.Add(channel);
            }
            MeasurementList list = new MeasurementList();
            list.measurements.Add(measurement);
            list.viewingOptions.createYAxis(measurement);

            MDIChild child = new MDIChild();
            child.measurementList = list;
            child.filename = Path.Combine(m_dir, name);
            Assert.True(m_parent.saveChildWindow(child, false));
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
            string file = SaveMeasurement("start.scem");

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
            string file = SaveMeasurement("saved.scem");
            MDIChild first = new MDIChild();
            first.measurementList = (MeasurementList)SerializationHelper.DeserializeObject(typeof(MeasurementList), file, false, true, true);

            m_parent.OpenLocalMeasurementFile(file);

            MDIChild reopened = Assert.Single(Children(m_parent));
            Assert.Equal(SerializationHelper.SerializeObject(first.measurementList), SerializationHelper.SerializeObject(reopened.measurementList));
            Assert.Equal(new[] { 1.5, 2.5, 3.5 }, reopened.measurementList.measurements[0].channels[1].actValues);
        }

        [Fact]
        public void FileThatIsNoMeasurementGivesAMessageAndNoWindow()
        {
            string file = Path.Combine(m_dir, "notes.scem");
            File.WriteAllText(file, "no measurement");

            using (MessageBoxAnswer answer = new MessageBoxAnswer(DialogResult.OK))
            {
                m_parent.OpenLocalMeasurementFile(file);
                Assert.Equal(1, answer.Count);
            }
            Assert.Empty(Children(m_parent));
        }

        [Fact]
        public void ClosingAChangedWindowAsksAndCancelKeepsIt()
        {
            m_parent.OpenLocalMeasurementFile(SaveMeasurement("changed.scem"));
            MDIChild child = Assert.Single(Children(m_parent));
            child.measurementList.measurements[0].channels[0].Name = "renamed";

            using (MessageBoxAnswer answer = new MessageBoxAnswer(DialogResult.Cancel))
            {
                child.Close();
                Assert.Equal(1, answer.Count);
            }
            Assert.False(child.IsDisposed);
            Assert.Single(Children(m_parent));
        }

        /// <summary>
        /// Answers every message box shown while it lives and counts them.
        /// </summary>
        private sealed class MessageBoxAnswer : IDisposable
        {
            private readonly Timer m_timer = new Timer { Interval = 50 };
            private readonly HashSet<Form> m_answered = new HashSet<Form>();
            public int Count { get { return m_answered.Count; } }

            public MessageBoxAnswer(DialogResult result)
            {
                m_timer.Tick += delegate
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    {
                        if (form.GetType().Name == "MessageBoxForm" && form.Visible)
                        {
                            m_answered.Add(form);
                            form.DialogResult = result;
                        }
                    }
                };
                m_timer.Start();
            }

            public void Dispose()
            {
                m_timer.Dispose();
            }
        }
    }
}
