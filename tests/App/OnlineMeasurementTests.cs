using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Dahomey.Cbor;
using Dahomey.Cbor.ObjectModel;
using Dahomey.Cbor.Util;
using DeviceStandIn;
using FtdiStandIn;
using seldelio.sm3;
using Seldelio.Comm;
using SensoWin;
using SensoWin.Communication;
using SensoWin.DataClasses;
using SensoWin.Utilities;
using SensoWin.ViewClasses;
using Xunit;

namespace Tests.App
{
    /// <summary>
    /// Online measurement, memory read-out and temporary-file recovery as the main window runs
    /// them, against the device stand-ins.
    /// </summary>
    public class OnlineMeasurementTests : IDisposable
    {
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "online-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Captured when the test instance is built, before Device or the constructor change them,
        /// so Dispose can put the shared values back.
        /// </summary>
        private readonly int m_oldPort = DeviceManager.EthernetPort;
        private readonly int m_oldRate = BasicSettings.getInstance().transmissionRate;
        /// <summary>
        /// Created with the test instance, so its timer answers dialogs from the start of every
        /// test.
        /// </summary>
        private readonly DialogAnswer m_answer = new DialogAnswer();
        /// <summary>
        /// Every main window a test shows; Dispose deletes their children's temporary files and
        /// then disposes them.
        /// </summary>
        private readonly List<MDIParent> m_parents = new List<MDIParent>();
        /// <summary>
        /// Set only for the IP device kinds; Dispose stops it only when it was set.
        /// </summary>
        private StandInDevice m_standIn;
        private FtdiDevice m_ftdi;

        /// <summary>
        /// xUnit builds a new instance per test, so these singleton settings are set before each
        /// test: a transmission rate of 100, auto-save on, and auto-repeat off unless a test turns
        /// it on.
        /// </summary>
        public OnlineMeasurementTests()
        {
            BasicSettings.getInstance().transmissionRate = 100;
            BasicSettings.getInstance().AutoSave = true;
            BasicSettings.getInstance().AutoRepeat = false;
        }

        public void Dispose()
        {
            // Temporary files are deleted while the windows still exist, because the paths are
            // read from their children.
            foreach (MDIParent parent in m_parents)
            {
                foreach (MDIChild child in Children(parent))
                {
                    if (!string.IsNullOrEmpty(child.temporaryFilePath))
                    {
                        TemporaryFileHelper.DeleteTemporaryFile(child.temporaryFilePath);
                    }
                }
                // Dispose, not Close: closing would write the user's settings file.
                parent.Dispose();
            }
            m_answer.Dispose();
            // Puts back the rate and port captured in the fields.
            BasicSettings.getInstance().transmissionRate = m_oldRate;
            DeviceManager.EthernetPort = m_oldPort;
            if (m_standIn != null)
            {
                m_standIn.Stop();
            }
            if (m_ftdi != null)
            {
                m_ftdi.Dispose();
                Environment.SetEnvironmentVariable("FTDI_STANDIN_PORT", null);
            }
            if (Directory.Exists(m_dir))
            {
                Directory.Delete(m_dir, true);
            }
        }

        private MDIParent ShowParent()
        {
            // The argument list holds only the program name, with no file after it to open.
            MDIParent parent = new MDIParent(new string[] { "SensoWin.exe" });
            m_parents.Add(parent);
            parent.Show();
            // temporary files left by other runs are offered first; those answers do not count
            m_answer.Clear();
            return parent;
        }

        /// <summary>
        /// MdiChildren can hold other forms; OfType keeps only measurement windows and ToArray
        /// snapshots them.
        /// </summary>
        private static MDIChild[] Children(MDIParent parent)
        {
            return parent.MdiChildren.OfType<MDIChild>().ToArray();
        }

        /// <summary>Lets the windows work until the condition holds, at most five seconds.</summary>
        private static void WaitFor(Func<bool> condition)
        {
            // Polls every 20 ms, pumping the message loop so timers, DialogAnswer and the window's
            // handlers run on this thread; the final assert re-checks the condition, so a timeout
            // fails the test.
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition() && watch.ElapsedMilliseconds < 5000)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.True(condition());
        }

        /// <summary>
        /// A device of the kind with a current project of two pressure inputs, IN1 and IN2.
        /// </summary>
        private DeviceInfo Device(DeviceInfo.DeviceType kind)
        {
            if (kind == DeviceInfo.DeviceType.SME)
            {
                m_ftdi = new FtdiDevice(0);
                Environment.SetEnvironmentVariable("FTDI_STANDIN_PORT", m_ftdi.Port.ToString());
                FTDIDeviceInfo chip = new FTDIDeviceInfo();
                chip.serialNumber = Encoding.ASCII.GetBytes(FtdiDevice.SmeSerial + "\0");
                chip.serialNumberStr = FtdiDevice.SmeSerial;
                return new DeviceInfo(new SMEDeviceInfo(chip));
            }
            if (kind == DeviceInfo.DeviceType.SMM)
            {
                // The SMM uses the first device the SM3 manager reports and copies that device's
                // serial into the info.
                SMMDeviceInfo sm3 = new SMMDeviceInfo();
                sm3.sm3Device = SM3DeviceManager.getConnectedDevices()[0];
                sm3.serialNumberStr = sm3.sm3Device.getSerialNumber();
                return new DeviceInfo(sm3);
            }
            m_standIn = new StandInDevice(kind == DeviceInfo.DeviceType.SMP ? DeviceType.SMP : kind == DeviceInfo.DeviceType.SMC ? DeviceType.SMC : DeviceType.SMCOMPACT,
                m_dir, "SN0042", "2.1.0");
            DeviceManager.EthernetPort = m_standIn.Start(0);
            ISeldelioDevice device = Assert.Single(DeviceManager.getConnectedDevices(CommunicationType.IP, "127.0.0.1"));
            if (kind == DeviceInfo.DeviceType.SMP)
            {
                // The SMP reads its current project as serialized text from smp/currentproject:
                // inputs IN1 and IN2, each ranging from -1 to 10.
                SMPProjectProperties project = new SMPProjectProperties();
                project.Name = "Online";
                project.ProjectName = "Online";
                foreach (string input in new[] { "IN1", "IN2" })
                {
                    SMPInputDescription description = new SMPInputDescription();
                    description.inputType = input;
                    description.Name = input;
                    description.LowerRange = -1;
                    description.UpperRange = 10;
                    project.InputDescriptions.Add(description);
                }
                WriteStandInFile(Path.Combine("smp", "currentproject"), Encoding.UTF8.GetBytes(SerializationHelper.SerializeObject(project)));
                SMPDeviceInfo smp = new SMPDeviceInfo();
                smp.device = device;
                return new DeviceInfo(smp);
            }
            // SMC and SMCompact both read the CBOR project from Projects/Current/Project.xml; the
            // SMC test with an XML project later overwrites this same file.
            WriteStandInFile(Path.Combine("Projects", "Current", "Project.xml"), SmcProject());
            if (kind == DeviceInfo.DeviceType.SMC)
            {
                SMCDeviceInfo smc = new SMCDeviceInfo();
                smc.device = device;
                return new DeviceInfo(smc);
            }
            SMCompactDeviceInfo compact = new SMCompactDeviceInfo();
            compact.device = device;
            return new DeviceInfo(compact);
        }

        private void WriteStandInFile(string path, byte[] data)
        {
            string file = Path.Combine(m_dir, path);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllBytes(file, data);
        }

        /// <summary>The CBOR project of an SMC: two pressure channels, handles 0 and 1.</summary>
        private static byte[] SmcProject()
        {
            // Every string field of the project is empty except name, which is Online.
            CborObject project = new CborObject();
            foreach (string key in new[] { "author", "comment", "startMeasDateTime", "device", "fwVersion", "hwVersion", "id", "name" })
            {
                project.Add(key, key == "name" ? "Online" : "");
            }
            project.Add("duration", 0L);
            project.Add("methodType", 0);
            project.Add("startTimestamp", 0L);
            CborArray channels = new CborArray();
            // Two channels with handles 0 and 1; for handle 1 this gives name and description IN2
            // and color #0000FF.
            for (int handle = 0; handle < 2; handle++)
            {
                CborObject channel = new CborObject();
                foreach (string key in new[] { "customUnit", "descriptor", "fwVersion", "hwVersion" })
                {
                    channel.Add(key, "");
                }
                channel.Add("name", "IN" + (handle + 1));
                channel.Add("description", "IN" + (handle + 1));
                channel.Add("color", handle == 0 ? "#FF0000" : "#0000FF");
                // Of the flags only active is true, so cloud data and filtering stay off.
                foreach (string key in new[] { "active", "cloudDataActive", "filterActive" })
                {
                    channel.Add(key, key == "active");
                }
                // Integer fields are 0, except chandle, which takes the loop's handle, and
                // decimalPlaces, which is 2.
                foreach (string key in new[] { "chandle", "cloudInterval", "decimalPlaces", "filterConstant", "filterType", "module", "quantity", "type", "unitType" })
                {
                    channel.Add(key, key == "chandle" ? handle : key == "decimalPlaces" ? 2 : 0);
                }
                // Floating-point fields are 10.0 except minRange at -1.0 and offset at 0.0, so
                // fullScale, maxRange, the alarm and warning limits and samplingPeriod are all
                // 10.0.
                foreach (string key in new[] { "fullScale", "maxAlarm", "maxWarning", "minRange", "maxRange", "offset", "samplingPeriod" })
                {
                    channel.Add(key, key == "minRange" ? -1.0 : key == "offset" ? 0.0 : 10.0);
                }
                channels.Add(channel);
            }
            project.Add("channels", channels);
            // WrittenSpan covers only the bytes written, and ToArray copies them out of the
            // buffer.
            ByteBufferWriter buffer = new ByteBufferWriter();
            Cbor.Serialize<CborObject>(project, buffer);
            return buffer.WrittenSpan.ToArray();
        }

        private static void AssertValues(MDIChild child)
        {
            // Only the first measurement of the window is checked.
            List<Channel> channels = child.measurementList.measurements[0].channels;
            Assert.NotEmpty(channels);
            // Every channel must hold values, and at least one channel must hold two different
            // ones, so a stream of one repeated constant fails.
            Assert.All(channels, channel => Assert.NotEmpty(channel.actValues));
            // the values change over time
            Assert.Contains(channels, channel => channel.actValues.Distinct().Count() > 1);
        }

        /// <summary>
        /// Runs once for each of the five device kinds, through the same start, pause and stop
        /// calls of the main window.
        /// </summary>
        [Theory]
        [InlineData(DeviceInfo.DeviceType.SMC)]
        [InlineData(DeviceInfo.DeviceType.SMCompact)]
        [InlineData(DeviceInfo.DeviceType.SMP)]
        [InlineData(DeviceInfo.DeviceType.SME)]
        [InlineData(DeviceInfo.DeviceType.SMM)]
        public void OnlineMeasurement_StartedFromTheMenu_RecordsUntilStopped_AndAutoSaves(DeviceInfo.DeviceType kind)
        {
            MDIParent parent = ShowParent();
            parent.StartOnline(Device(kind), DlgDeviceStartOnline.DlgType.OnlineMeasure);
            OnlineMeasurementHandler handler = parent.onlineMeasurementHandler;
            // StartOnline returns with the handler already running and a single child window in
            // online mode.
            Assert.Equal(OnlineMeasurementHandler.OnlineState.RUNNING, handler.onlineState);
            MDIChild child = Assert.Single(Children(parent));
            Assert.True(child.isOnlineMode);
            // More than two values on every channel shows that data flows on all channels before
            // the pause.
            WaitFor(() => child.measurementList.measurements[0].channels.All(c => c.actValues.Count > 2));

            parent.PauseOnline();
            Assert.Equal(OnlineMeasurementHandler.OnlineState.PAUSED, handler.onlineState);
            // PauseOnline is called a second time from the paused state, and the stop that follows
            // must still reach STOPPED.
            parent.PauseOnline();
            parent.StopOnline();
            WaitFor(() => handler.onlineState == OnlineMeasurementHandler.OnlineState.STOPPED);

            Assert.False(child.isOnlineMode);
            AssertValues(child);
            // No message box appeared during the whole run.
            Assert.Equal(0, m_answer.Count);
            // auto-save: the recording is in its temporary file
            Assert.True(File.Exists(child.temporaryFilePath));
        }

        /// <summary>A current project sent as XML by the properties dialog starts an online measurement too.</summary>
        [Fact]
        public void SmcOnlineMeasurement_AfterTheProjectWasSentAsXml_RecordsValues()
        {
            MDIParent parent = ShowParent();
            // Device writes the CBOR project first; the XML written below replaces it at the same
            // path.
            DeviceInfo device = Device(DeviceInfo.DeviceType.SMC);
            SMCProjectProperties project = new SMCProjectProperties();
            foreach (string input in new[] { "IN1", "IN2" })
            {
                SMCInputDescription description = new SMCInputDescription();
                description.inputType = input;
                description.Name = input;
                description.Active = true;
                // The count is read before the Add, so IN1 gets handle 0 and IN2 handle 1.
                description.Chandle = (ulong)project.InputDescriptions.Count;
                description.UpperRange = 10;
                project.InputDescriptions.Add(description);
            }
            WriteStandInFile(Path.Combine("Projects", "Current", "Project.xml"), Encoding.UTF8.GetBytes(SerializationHelper.SerializeObject(project)));

            parent.StartOnline(device, DlgDeviceStartOnline.DlgType.OnlineMeasure);
            MDIChild child = Assert.Single(Children(parent));
            WaitFor(() => child.measurementList.measurements[0].channels.All(c => c.actValues.Count > 2));
            parent.StopOnline();
            WaitFor(() => parent.onlineMeasurementHandler.onlineState == OnlineMeasurementHandler.OnlineState.STOPPED);
            AssertValues(child);
        }

        /// <summary>The value views show what an SME sends, not zero; saved, the recording reopens with its values.</summary>
        [Fact]
        public void SmeValues_ShowInTheValueViews_AndReopenFromTheSavedFile()
        {
            MDIParent parent = ShowParent();
            parent.StartOnline(Device(DeviceInfo.DeviceType.SME), DlgDeviceStartOnline.DlgType.OnlineMeasure);
            MDIChild child = Assert.Single(Children(parent));
            // More than five values per channel are collected before stopping.
            WaitFor(() => child.measurementList.measurements[0].channels.All(c => c.actValues.Count > 5));
            parent.StopOnline();
            WaitFor(() => parent.onlineMeasurementHandler.onlineState == OnlineMeasurementHandler.OnlineState.STOPPED);

            // filteredACT is the value the value views show, and it must not be 0.0 on any
            // channel.
            Assert.All(child.measurementList.measurements[0].channels, c => Assert.NotEqual(0.0, c.filteredACT));
            // The folder may not exist yet, because the SME branch of Device writes nothing into
            // it.
            Directory.CreateDirectory(m_dir);
            child.filename = Path.Combine(m_dir, "sme.scem");
            // Saving under the new file name must succeed before the file is reopened.
            Assert.True(parent.saveChildWindow(child, false));
            parent.OpenLocalMeasurementFile(child.filename);
            // The saved file opens as a second window, found as the child that is not the
            // original.
            MDIChild reopened = Children(parent).Single(c => c != child);
            // Compared channel by channel as sequences, so the count and order of the values must
            // match.
            Assert.Equal(child.measurementList.measurements[0].channels.Select(c => c.actValues), reopened.measurementList.measurements[0].channels.Select(c => c.actValues));
        }

        [Fact]
        public void PointMeasurement_KeepsThePointsTaken()
        {
            MDIParent parent = ShowParent();
            parent.StartOnline(Device(DeviceInfo.DeviceType.SMP), DlgDeviceStartOnline.DlgType.OnlinePointMeasure);
            MDIChild child = Assert.Single(Children(parent));
            // The record control is found by name anywhere in the child's control tree, and its
            // button handler is called directly.
            CtrlRec rec = (CtrlRec)child.Controls.Find("ctrlRec", true)[0];
            for (int point = 0; point < 2; point++)
            {
                // Before each click the live stream must have delivered values, so each point
                // taken holds a reading.
                WaitFor(() => child.measurementList.measurements[0].channels.All(c => c.actValues.Count > 2));
                rec.buttonRec_Click(null, null);
            }
            parent.StopOnline();
            WaitFor(() => parent.onlineMeasurementHandler.onlineState == OnlineMeasurementHandler.OnlineState.STOPPED);

            // After the stop, each channel holds exactly the two points taken, not the streamed
            // values seen while waiting.
            Assert.All(child.measurementList.measurements[0].channels, channel => Assert.Equal(2, channel.actValues.Count));
        }

        [Fact]
        public void AutoRepeat_StartsTheNextMeasurement_WhenTheSaveTimeIsOver_NotAfterStop()
        {
            // Turned on for this test only; the next test instance's constructor turns it off
            // again.
            BasicSettings.getInstance().AutoRepeat = true;
            MDIParent parent = ShowParent();
            parent.StartOnline(Device(DeviceInfo.DeviceType.SMCompact), DlgDeviceStartOnline.DlgType.OnlineMeasure);
            OnlineMeasurementHandler first = parent.onlineMeasurementHandler;

            // Feeds in the response the main window gets when the maximum save time is reached,
            // without waiting for that time to pass.
            parent.HandleOnlineMeasurementResponse(OnlineMeasurementResponse.OMR_MAX_SAVE_TIME);
            // Auto-repeat shows as a new handler object that is running, while the first handler
            // has stopped and a second child window exists.
            WaitFor(() => parent.onlineMeasurementHandler != first && parent.onlineMeasurementHandler.onlineState == OnlineMeasurementHandler.OnlineState.RUNNING);
            Assert.Equal(OnlineMeasurementHandler.OnlineState.STOPPED, first.onlineState);
            Assert.Equal(2, Children(parent).Length);

            parent.StopOnline();
            WaitFor(() => parent.onlineMeasurementHandler.onlineState == OnlineMeasurementHandler.OnlineState.STOPPED);
            // A short pause and one pass of the message loop give time for any restart to appear;
            // after a manual stop the window count must stay at two.
            Thread.Sleep(300);
            Application.DoEvents();
            Assert.Equal(2, Children(parent).Length);
            Assert.Equal(0, m_answer.Count);
        }

        [Fact]
        public void DeviceGoneMidMeasurement_ShowsTheError_AndKeepsTheData()
        {
            MDIParent parent = ShowParent();
            parent.StartOnline(Device(DeviceInfo.DeviceType.SMCompact), DlgDeviceStartOnline.DlgType.OnlineMeasure);
            MDIChild child = Assert.Single(Children(parent));
            WaitFor(() => child.measurementList.measurements[0].channels.All(c => c.actValues.Count > 2));

            m_standIn.Stop();
            WaitFor(() => parent.onlineMeasurementHandler.onlineState == OnlineMeasurementHandler.OnlineState.STOPPED);

            // Exactly one message box, the error, is expected, and the recorded values stay in the
            // window.
            WaitFor(() => m_answer.Count == 1);
            Assert.False(child.isOnlineMode);
            AssertValues(child);
        }

        [Fact]
        public void ReadOut_OfAllStoredSmeRecordings_OpensEachInAWindow()
        {
            MDIParent parent = ShowParent();
            // DialogAnswer confirms the read-out dialog, and each stored recording opens in its
            // own window.
            parent.ReadOut(Device(DeviceInfo.DeviceType.SME));

            MDIChild[] children = Children(parent);
            // Names are sorted before comparing, so the order of the windows does not matter.
            Assert.Equal(new[] { "Recording 1", "Recording 2" }, children.Select(c => c.measurementList.measurements[0].name).OrderBy(n => n));
            Measurement first = children.Single(c => c.measurementList.measurements[0].name == "Recording 1").measurementList.measurements[0];
            // IN1 p and T, 20 points each: 1.00 bar + 0.05 bar per point
            Assert.Equal(2, first.channels.Count);
            Assert.Equal(20, first.channels[0].actValues.Count);
            // The last of 20 points is point 19: 1.00 + 19 × 0.05 = 1.95, compared to six decimal
            // places.
            Assert.Equal(1.95, first.channels[0].actValues.Last(), 6);
            Assert.Equal(0, m_answer.Count);
        }

        [Fact]
        public void ReadOut_OfStoredSmmMeasurements_OpensEachInAWindow()
        {
            // the SMM keeps each online measurement it ran
            DeviceInfo device = Device(DeviceInfo.DeviceType.SMM);
            // The device is opened, run and closed again before the main window reads it out.
            device.SMMDeviceInfo.sm3Device.open();
            for (int i = 0; i < 2; i++)
            {
                // Each pass runs an online measurement at 50 ms for about 200 ms; the callback
                // ignores the data, since only the stored measurements are checked.
                device.SMMDeviceInfo.sm3Device.enterOnlineMode(TimeSpan.FromMilliseconds(50), (data, error) => { });
                Thread.Sleep(200);
                device.SMMDeviceInfo.sm3Device.exitOnlineMode();
            }
            device.SMMDeviceInfo.sm3Device.close();
            MDIParent parent = ShowParent();

            parent.ReadOut(device);

            MDIChild[] children = Children(parent);
            // Bounded only from below, so measurements already held by the device do not fail the
            // test.
            Assert.True(children.Length >= 2);
            Assert.All(children, child => AssertValues(child));
            Assert.Equal(0, m_answer.Count);
        }

        [Fact]
        public void TemporaryFileOfAnInterruptedMeasurement_IsOfferedAtStart_AndOpened()
        {
            // Builds by hand a list with one SMP measurement of one channel at interval 100
            // holding 1, 2 and 3, standing for a recording left behind by an interruption.
            Measurement measurement = new Measurement();
            measurement.name = "interrupted";
            measurement.SMType = Measurement.ServiceMasterType.SMP;
            Channel channel = new Channel();
            channel.SMType = Measurement.ServiceMasterType.SMP;
            channel.interval = 100;
            channel.actValues = new List<double> { 1, 2, 3 };
            measurement.channels.Add(channel);
            MeasurementList list = new MeasurementList();
            list.measurements.Add(measurement);
            list.viewingOptions.createYAxis(measurement);
            // Saved as a temporary .scpo file, which the main window offers for recovery when it
            // starts.
            string file = TemporaryFileHelper.CreateTemporaryFileName(".scpo");
            TemporaryFileHelper.SaveTemporaryFile(file, list);
            // The recovery question is answered Yes.
            m_answer.Result = DialogResult.Yes;

            // Built directly rather than through ShowParent, because ShowParent clears the answer
            // count in which the recovery question must appear.
            MDIParent parent = new MDIParent(new string[] { "SensoWin.exe" });
            m_parents.Add(parent);
            parent.Show();

            Assert.Equal(1, m_answer.Count);
            MDIChild child = Assert.Single(Children(parent));
            Assert.Equal(new List<double> { 1, 2, 3 }, child.measurementList.measurements[0].channels[0].actValues);
            // The recovered window has no file name, so it is not tied to the temporary file.
            Assert.Equal("", child.filename);
            // Opening the recovered data removes its temporary file.
            Assert.False(File.Exists(file));
        }

        /// <summary>
        /// Confirms the start and read-out dialogs and answers every message box with Result, so
        /// that none can stop a test; counts the message boxes.
        /// </summary>
        private sealed class DialogAnswer : IDisposable
        {
            /// <summary>
            /// A Windows Forms timer ticks on the UI thread, so it answers only while a message
            /// loop runs, as in WaitFor, Application.DoEvents or a modal dialog.
            /// </summary>
            private readonly System.Windows.Forms.Timer m_timer = new System.Windows.Forms.Timer { Interval = 50 };
            /// <summary>
            /// Each message box form is counted and answered once, even if it stays visible over
            /// several ticks.
            /// </summary>
            private readonly HashSet<Form> m_answered = new HashSet<Form>();
            public int Count { get { return m_answered.Count; } }
            public void Clear() { m_answered.Clear(); }
            /// <summary>
            /// Cancel unless a test sets another answer.
            /// </summary>
            public DialogResult Result = DialogResult.Cancel;

            public DialogAnswer()
            {
                m_timer.Tick += delegate
                {
                    // ToList copies the open forms first, because clicking OK can close forms and
                    // change the collection while it is being walked.
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList())
                    {
                        // Start and read-out dialogs are confirmed with their OK button on every
                        // tick they are visible, and they are not counted.
                        if (form is DlgDeviceStartOnline || form is DlgDeviceReadOut)
                        {
                            ((Button)form.Controls.Find("buttonOK", true)[0]).PerformClick();
                        }
                        else if (form.GetType().Name == "MessageBoxForm" && m_answered.Add(form))
                        {
                            // Setting DialogResult on a modally shown form closes it with that
                            // result.
                            form.DialogResult = Result;
                        }
                    }
                };
                m_timer.Start();
            }

            public void Dispose()
            {
                // Stops the ticks; forms already answered are left as they are.
                m_timer.Dispose();
            }
        }
    }
}
