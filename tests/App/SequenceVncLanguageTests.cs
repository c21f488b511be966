using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DeviceStandIn;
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
    /// Auto sequences, the VNC viewer start and the device language, against the device stand-ins.
    /// </summary>
    public class SequenceVncLanguageTests : IDisposable
    {
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "seq-" + Guid.NewGuid().ToString("N"));
        private readonly BasicSettings m_settings = BasicSettings.getInstance();
        /// <summary>
        /// The viewer path from before the test, restored in Dispose.
        /// </summary>
        private readonly string m_vncPath;
        // the search goes to 127.0.0.1 only
        private readonly LocalSearchSettings m_localSearch = new LocalSearchSettings();
        private StandInDevice m_standIn;

        public SequenceVncLanguageTests()
        {
            Directory.CreateDirectory(m_dir);
            m_vncPath = m_settings.VncPath;
        }

        public void Dispose()
        {
            m_localSearch.Dispose();
            m_settings.VncPath = m_vncPath;
            // Entries pointing into the test folder would otherwise stay in the shared settings
            // after the folder is deleted.
            m_settings.connectedSequences.RemoveAll(file => file.StartsWith(m_dir));
            m_settings.lastFilesList.RemoveAll(file => file.StartsWith(m_dir));
            if (m_standIn != null)
            {
                m_standIn.Stop();
            }
            Directory.Delete(m_dir, true);
        }

        /// <summary>The SMC stand-in, found by the program's own search.</summary>
        private DeviceInfo FindSmc()
        {
            m_standIn = new StandInDevice(DeviceType.SMC, Path.Combine(m_dir, "device"), "SN0042", "2.1.0");
            m_settings.EthernetPort1 = (ushort)m_standIn.Start(0);
            List<DeviceInfo> devices;
            // Enumerate must succeed, and once setDevices has registered the result, the search
            // must have found exactly one device.
            Assert.True(Devices.Enumerate(out devices, DeviceInfo.DeviceType.SMC, DeviceInfo.DeviceType.unkown));
            Devices.setDevices(devices);
            return Assert.Single(devices);
        }

        private static Control Find(Form form, string name)
        {
            // Searches the whole control tree and takes the first match; a missing name throws.
            return form.Controls.Find(name, true)[0];
        }

        private static void Click(Form form, string button)
        {
            ((Button)Find(form, button)).PerformClick();
        }

        private static void WaitFor(Func<bool> condition)
        {
            Stopwatch watch = Stopwatch.StartNew();
            // Polls every 20 ms for up to 20 seconds and asserts nothing, so each caller checks
            // the outcome afterwards.
            while (!condition() && watch.Elapsed.TotalSeconds < 20)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>The SM3 stand-in as the device the user chose last.</summary>
        private static DeviceInfo ChooseSm3()
        {
            SMMDeviceInfo sm3 = new SMMDeviceInfo();
            sm3.sm3Device = SM3DeviceManager.getConnectedDevices()[0];
            sm3.serialNumberStr = sm3.sm3Device.getSerialNumber();
            DeviceInfo device = new DeviceInfo(sm3);
            // m_selectedDevice is a private static field of the main window; setting it stands for
            // the user's last choice of device.
            typeof(MDIParent).GetField("m_selectedDevice", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, device);
            return device;
        }

        /// <summary>
        /// DayOfWeek counts from Sunday as 0; adding 6 modulo 7 makes Monday 0 and Sunday 6, so
        /// Wednesday (3) becomes 2 and gives flag 4.
        /// </summary>
        private static Sequence.SeqIntervallDaysType Today()
        {
            // eMonday = 1 ... eSunday = 64
            return (Sequence.SeqIntervallDaysType)(1 << (((int)DateTime.Now.DayOfWeek + 6) % 7));
        }

        [Fact]
        public void DueSequence_StartsItsMeasurement_StopsItAfterItsTime_AndSavesIt()
        {
            Sequence sequence = new Sequence();
            // as the interval dialog sets them
            sequence.IntervallDays = Today();
            // Due today, three seconds from now.
            sequence.IntervallTime = DateTime.Now.AddSeconds(3);
            using (DlgSequence dlg = new DlgSequence())
            {
                // The dialog is filled in through its controls and confirmed as a user would.
                dlg.Sequence = sequence;
                dlg.Show();
                Find(dlg, "textBoxSeqName").Text = "pump";
                ComboBox deviceType = (ComboBox)Find(dlg, "comboBoxDeviceType");
                // the runner's folder holds no language files, so the entries are their keys
                deviceType.SelectedIndex = deviceType.Items.IndexOf("KEY_SMM");
                ((RadioButton)Find(dlg, "radioButtonIntervall")).Checked = true;
                ((RadioButton)Find(dlg, "radioButtonStopTime")).Checked = true;
                ((DateTimePicker)Find(dlg, "dateTimePickerDuration")).Value = new DateTime(2000, 1, 1, 0, 0, 2);
                ((CheckBox)Find(dlg, "checkBoxAutoSave")).Checked = true;
                // Auto-save goes to pump.scmo in the test folder; with the two-second duration set
                // above, the measurement stops on its own.
                Find(dlg, "textBoxAutoSaveFile").Text = Path.Combine(m_dir, "pump.scmo");
                Click(dlg, "buttonOK");
                Assert.Equal(DialogResult.OK, dlg.DialogResult);
            }
            // Choosing the SMM entry gives the sequence the eSM device type.
            Assert.Equal(Sequence.SeqDeviceType.eSM, sequence.DeviceType);
            string file = Path.Combine(m_dir, "pump.scsq");
            // Saved as a .scsq file and passed to the main window as the argument after the
            // program name.
            SerializationHelper.SerializeObject(sequence, file, true, false);

            ChooseSm3();
            using (new MainWindowTests.MessageBoxAnswer(DialogResult.Cancel))
            using (MDIParent parent = new MDIParent(new string[] { "SensoWin.exe", file }))
            {
                parent.Show();
                // The file from the command line is registered as a connected sequence, and no
                // measurement window exists before it is due.
                Assert.Contains(file, m_settings.connectedSequences);
                Application.DoEvents();
                Assert.Empty(parent.MdiChildren);

                // The auto-save file appears once the sequence has started, run for its two
                // seconds and saved.
                WaitFor(() => File.Exists(sequence.AutoSaveFile));

                MDIChild child = Assert.Single(parent.MdiChildren.OfType<MDIChild>());
                Assert.False(child.isOnlineMode);
                Assert.Equal(sequence.AutoSaveFile, child.filename);
                Assert.NotEmpty(child.measurementList.measurements[0].channels[0].actValues);
                // The window is out of online mode, named after the auto-save file, holds values
                // and has no unsaved changes.
                Assert.False(child.HasChanges());
            }
        }

        [Fact]
        public void SequenceWithALink_SavedWithoutADesktopFolder_ReloadsBothDays_AndDeletedLeavesNoLink()
        {
            // the test home has no desktop folder
            string desktop = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory, Environment.SpecialFolderOption.DoNotVerify);
            // Records whether the desktop folder is missing now, so the folder is deleted at the
            // end only if it did not exist before.
            bool fresh = !Directory.Exists(desktop);
            // A unique name keeps the link from clashing with any other link on the desktop.
            Sequence sequence = new Sequence { Name = "days" + Guid.NewGuid().ToString("N"), DesktopLink = true };
            sequence.IntervallDays = Sequence.SeqIntervallDaysType.eMonday | Sequence.SeqIntervallDaysType.eWednesday;
            string file = Path.Combine(m_dir, "days.scsq");
            string link = Path.Combine(desktop, sequence.Name + ".lnk");
            // as Sequences > New saves it
            SerializationHelper.SerializeObject(sequence, file, true, false);
            sequence.ManageLink(file);
            Assert.True(File.Exists(link));

            // as Sequences > Delete removes it
            Sequence loaded = (Sequence)SerializationHelper.DeserializeObject(typeof(Sequence), file, false, true, false);
            // Both day flags, Monday and Wednesday, survive the save and reload.
            Assert.Equal(sequence.IntervallDays, loaded.IntervallDays);
            loaded.DesktopLink = false;
            loaded.ManageLink(file);
            Assert.False(File.Exists(link));
            if (fresh)
            {
                Directory.Delete(desktop, true);
            }
        }

        [Fact]
        public void SingleSequence_OverwritesItsFileWithoutAsking_WithItsViewTemplateAndComment_AndPrints()
        {
            // a view template of the device's measurement with a y-axis range of its own
            Measurement measurement;
            Assert.Equal(ConnectionStatus.OK, new OnlineMeasurementHandler().ReadMeasurmentHeaderInfos(ChooseSm3(), 100, out measurement));
            MeasurementList template = new MeasurementList();
            template.measurements.Add(measurement);
            template.viewingOptions.createYAxis(measurement);
            // With automatic scaling off and an upper bound of 77, the template has a y-axis range
            // of its own that the window must take over.
            template.viewingOptions.yAxisProperties[0].autoSkal = false;
            template.viewingOptions.yAxisProperties[0].to = 77;
            string view = Path.Combine(m_dir, "view.scmm");
            SerializationHelper.SerializeObject(template, view, true, false);

            // A StopTime of 2 on the SM3, with ViewTemplateFile pointing at the template saved
            // above.
            Sequence sequence = new Sequence { Name = "report", DeviceType = Sequence.SeqDeviceType.eSM, StopTime = 2, ViewTemplateFile = view };
            sequence.AutoSaveFile = Path.Combine(m_dir, "report.scmo");
            sequence.AutoPrint = true;
            sequence.comment = "pump test";
            // the file of an earlier run, not held open
            File.WriteAllText(sequence.AutoSaveFile, "earlier run");
            string file = Path.Combine(m_dir, "report.scsq");
            SerializationHelper.SerializeObject(sequence, file, true, false);

            using (MainWindowTests.MessageBoxAnswer answer = new MainWindowTests.MessageBoxAnswer(DialogResult.OK))
            using (MDIParent parent = new MDIParent(new string[] { "SensoWin.exe", file }))
            {
                parent.Show();
                // Counts the message boxes shown while the window opens, before the sequence runs.
                int shown = answer.Count;
                // A single sequence leaves the connected sequences once it has run.
                WaitFor(() => !m_settings.connectedSequences.Contains(file));

                MDIChild child = Assert.Single(parent.MdiChildren.OfType<MDIChild>());
                // The template's upper y bound of 77 was applied to the window.
                Assert.Equal(77, child.measurementList.viewingOptions.yAxisProperties[0].to);
                // no printer here: the print call to the default printer fails and says so
                Assert.Equal(shown + 1, answer.Count);
            }
            // Only one box beyond the earlier count appeared, the print error, so no overwrite
            // question was shown; the earlier text file now loads as a measurement list with the
            // comment and values.
            MeasurementList saved = (MeasurementList)SerializationHelper.DeserializeObject(typeof(MeasurementList), sequence.AutoSaveFile, false, true, false);
            Assert.Equal("pump test", saved.comment);
            Assert.NotEmpty(saved.measurements[0].channels[0].actValues);
        }

        [Fact]
        public void VncConnect_StartsTheConfiguredViewerWithTheAddressOfTheDeviceFound()
        {
            FindSmc();
            string viewer = Path.Combine(m_dir, "viewer.sh");
            // The viewer is a shell script that writes its arguments to args.txt in the test
            // folder, and chmod makes it executable.
            File.WriteAllText(viewer, "#!/bin/sh\necho \"$@\" > \"" + m_dir + "/args.txt\"\n");
            Process.Start("chmod", "+x " + viewer).WaitForExit();
            m_settings.VncPath = viewer;

            using (DlgVNCConnection connection = new DlgVNCConnection())
            {
                connection.Show();
                DlgVNCSearchDevices search = new DlgVNCSearchDevices(connection);
                search.Show();
                Click(search, "buttonSearch");
                ((ListView)Find(search, "listViewDevicesIp")).Items[0].Selected = true;
                // Connecting starts the configured viewer with the address of the selected device.
                Click(connection, "buttonConnect");

                WaitFor(() => File.Exists(Path.Combine(m_dir, "args.txt")));
                // The address is the viewer's only argument.
                Assert.Equal("127.0.0.1", File.ReadAllText(Path.Combine(m_dir, "args.txt")).Trim());
            }
        }

        [Fact]
        public void VncConnect_WithoutAViewer_OnlyTellsTheUser()
        {
            // A path with no file behind it.
            m_settings.VncPath = Path.Combine(m_dir, "no-viewer");
            using (MainWindowTests.MessageBoxAnswer answer = new MainWindowTests.MessageBoxAnswer(DialogResult.OK))
            using (DlgVNCConnection connection = new DlgVNCConnection())
            {
                connection.Show();
                connection.setIpAddress("127.0.0.1");
                Click(connection, "buttonConnect");
                // Connecting shows exactly one message box and starts nothing.
                Assert.Equal(1, answer.Count);
            }
        }

        [Fact]
        public void ShippedLanguageFile_ArrivesAtTheDevice()
        {
            DeviceInfo device = FindSmc();
            // shipped beside the program and the tests; the language lists show the name read here
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LangResource_en.xml");
            // getLanguageString reads the same language name, English, from both shipped files.
            Assert.Equal("English", m_settings.getLanguageString(file));
            Assert.Equal("English", m_settings.getLanguageString(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LanguageResourceSM_en.xml")));

            using (MainWindowTests.MessageBoxAnswer answer = new MainWindowTests.MessageBoxAnswer(DialogResult.OK))
            {
                // Send returns OK and shows one message box.
                Assert.Equal(ConnectionStatus.OK, new DlgDeviceLanguage(device).Send(file));
                Assert.Equal(1, answer.Count);
            }
            Assert.Equal(File.ReadAllText(file), File.ReadAllText(Path.Combine(m_dir, "device", "Language", "Language.xml")));
        }
    }
}
