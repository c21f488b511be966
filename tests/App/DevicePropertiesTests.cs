/*
 * Runs device search and the SMC, SMCompact and SMP properties dialogs end to end against a
 * StandInDevice reached over Ethernet at 127.0.0.1. StartStandIn starts the device, writes the
 * returned port to BasicSettings and DeviceManager, and stores the current project built by
 * Project, so the program's own search finds it. A 50 ms timer calls Answer, which acts as the
 * user for each window a click opens (selection, read-out, file and message dialogs) and handles
 * each window once through m_answered. Tests press buttons by their table positions and assert on
 * what Answer recorded in m_devicesListed, m_offered, m_messages and m_properties. Dispose undoes
 * the shared state: MDIParent's cached device, the added strings, the device and the temporary
 * directory.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Collections.Specialized;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using DeviceStandIn;
using Khendys.Controls;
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
    /// Device search and the properties dialogs of the SMC, SMCompact and SMP against the
    /// instrument stand-in on 127.0.0.1, found through the communication settings.
    /// </summary>
    public class DevicePropertiesTests : IDisposable
    {
        /// <summary>
        /// The GUID makes the directory unique per instance, so runs do not share files; the
        /// device's files and the saved files go here, and Dispose deletes the directory
        /// recursively.
        /// </summary>
        private readonly string m_directory = Path.Combine(Path.GetTempPath(), "devprop-" + Guid.NewGuid().ToString("N"));
        private readonly BasicSettings m_settings = BasicSettings.getInstance();
        private readonly LocalSearchSettings m_localSearch = new LocalSearchSettings();
        private readonly Timer m_timer = new Timer { Interval = 50 };
        /// <summary>
        /// A form is answered once only, because a window that was answered can still be open on
        /// the next tick, and acting on it again would click or close it twice.
        /// </summary>
        private readonly HashSet<Form> m_answered = new HashSet<Form>();
        /// <summary>
        /// Only the keys this class added are removed in Dispose, so strings the program loaded
        /// itself stay.
        /// </summary>
        private readonly List<string> m_addedStrings = new List<string>();
        private StandInDevice m_standIn;
        // what the selection dialog listed and the read-out dialog offered, and the message boxes
        private int m_devicesListed = -1;
        /// <summary>
        /// Holds the texts of the entries the read-out dialog listed, for Contains assertions.
        /// </summary>
        private List<string> m_offered = new List<string>();
        private int m_messages;
        private Form m_properties;
        // the file the read-out dialog picks, and the one the file dialogs choose
        private string m_pick;
        private string m_file;

        public DevicePropertiesTests()
        {
            // Clears MDIParent's cached device, so each test's first read starts a new search.
            SelectedDevice = null;
            // the program reads its strings beside the executable, here the test runner: the file
            // dialogs need their filters
            using (ResXResourceReader reader = new ResXResourceReader(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LangResource_en.resx")))
            {
                foreach (System.Collections.DictionaryEntry entry in reader)
                {
                    // Only file-filter keys are taken, and only when absent, so an existing entry
                    // is never overwritten or later removed.
                    if (entry.Key.ToString().StartsWith("KEY_FILE_FILTER_") && !Strings.ContainsKey(entry.Key.ToString()))
                    {
                        Strings.Add(entry.Key.ToString(), entry.Value.ToString());
                        m_addedStrings.Add(entry.Key.ToString());
                    }
                }
            }
            // Answer runs on the UI thread from the message loop, including the loops of modal
            // dialogs opened during PerformClick.
            m_timer.Tick += delegate { Answer(); };
            m_timer.Start();
        }

        public void Dispose()
        {
            m_timer.Dispose();
            m_localSearch.Dispose();
            SelectedDevice = null;
            // Each key this instance added is removed from the shared StringLoader list, leaving
            // it as it was for other test classes.
            m_addedStrings.ForEach(Strings.Remove);
            if (m_standIn != null)
            {
                // The null check covers a device that was never started; one test has already
                // called Stop, so Stop is called a second time there.
                m_standIn.Stop();
            }
            Directory.Delete(m_directory, true);
        }

        /// <summary>The device MDIParent hands out while it fits.</summary>
        private static DeviceInfo SelectedDevice
        {
            // Write-only: the tests only need to clear or reset the private static
            // m_selectedDevice.
            set { typeof(MDIParent).GetField("m_selectedDevice", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, value); }
        }

        private static StringDictionary Strings
        {
            get
            {
                Type loader = typeof(MDIParent).Assembly.GetType("SensoWin.Utilities.StringLoader");
                // StringLoader is looked up by name in MDIParent's assembly. The static
                // getInstance is invoked with a null target, and its private m_stringList field is
                // the dictionary that gets read.
                return (StringDictionary)loader.GetField("m_stringList", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(loader.GetMethod("getInstance").Invoke(null, null));
            }
        }

        /// <summary>
        /// Answers the modal windows as a user does: the first device found is connected (none:
        /// abort), the read-out dialog picks m_pick, message boxes are counted and closed.
        /// </summary>
        private void Answer()
        {
            // The snapshot is needed because answering closes forms and would change OpenForms
            // during enumeration.
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible && !m_answered.Contains(f)).ToList())
            {
                if (form is DlgDeviceSelection)
                {
                    m_answered.Add(form);
                    // Find with searchAllChildren true finds the list anywhere in the form's tree,
                    // and [0] throws when the name is missing.
                    ListView list = (ListView)form.Controls.Find("listViewSearchDevices", true)[0];
                    m_devicesListed = list.Items.Count;
                    if (list.Items.Count == 0)
                    {
                        form.Close();
                        // return ends the whole pass, so other forms wait for the next tick, and
                        // m_answered stops this form from being closed again.
                        return;
                    }
                    list.Items[0].Selected = true;
                    ((Button)form.Controls.Find("buttonConnect", true)[0]).PerformClick();
                }
                else if (form is DlgDevicePropertiesBase && form.Modal)
                {
                    m_answered.Add(form);
                    // The tests open their own dialogs with Show, so only a modal one, as opened
                    // from the menu, is recorded and closed.
                    m_properties = form;
                    form.Close();
                }
                else if (form is DlgDeviceReadOut)
                {
                    m_answered.Add(form);
                    ListView list = (ListView)form.Controls.Find("listViewMeasure", true)[0];
                    m_offered = list.Items.Cast<ListViewItem>().Select(i => i.Text).ToList();
                    // First throws when no entry's text equals m_pick, so m_pick must be set
                    // before the click that opens this dialog.
                    list.Items.Cast<ListViewItem>().First(i => i.Text == m_pick).Selected = true;
                    ((Button)form.Controls.Find("buttonOK", true)[0]).PerformClick();
                }
                else if (form.GetType().Name == "DialogForm")
                {
                    // Mono's file dialog: the name is typed and the open/save button pressed
                    m_answered.Add(form);
                    // The private owner field leads from the form back to the FileDialog. Its
                    // controls are read through typeof(FileDialog) because they are declared
                    // there.
                    object dialog = form.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                    Func<string, object> field = n => typeof(FileDialog).GetField(n, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
                    ((ComboBox)field("fileNameComboBox")).Text = m_file;
                    ((Button)field("openSaveButton")).PerformClick();
                }
                else if (form.GetType().Name == "MessageBoxForm")
                {
                    m_answered.Add(form);
                    // Only counted: the tests assert how many boxes appeared, not their texts.
                    m_messages++;
                    form.DialogResult = DialogResult.OK;
                }
            }
        }

        /// <summary>
        /// Starts the stand-in, sets its port in the settings and gives it a current project.
        /// </summary>
        private void StartStandIn(DeviceType kind, object project)
        {
            // Serial SN0042 and version 2.1.0 appear again in the device ID and the status strip
            // asserted later.
            m_standIn = new StandInDevice(kind, m_directory, "SN0042", "2.1.0");
            // The port that Start returns goes both into the settings used by the search and into
            // DeviceManager, so both paths reach this device.
            m_settings.EthernetPort1 = (ushort)m_standIn.Start(0);
            DeviceManager.EthernetPort = m_settings.EthernetPort1;
            ISeldelioDevice device = DeviceManager.getConnectedDevices(CommunicationType.IP, "127.0.0.1")[0];
            // The project is written as Projects/Current/Project.xml in parameter mode, then the
            // mode is left and the connection closed before the dialogs open their own.
            device.open();
            ((IParameterMode)device.enterMode(DeviceMode.ParameterMode)).writeXMLFile("Projects/Current/Project.xml", SerializationHelper.SerializeObject(project));
            device.exitMode();
            device.close();
        }

        private static object Project(DeviceType kind)
        {
            if (kind == DeviceType.SMP)
            {
                SMPProjectProperties smp = new SMPProjectProperties { Name = "Pump" };
                smp.InputDescriptions.Add(new SMPInputDescription { inputType = "IN1", Name = "Inlet" });
                // cs is computed last, over the fully built object.
                smp.cs = SerializationHelper.calcCS(smp);
                return smp;
            }
            // Every kind except SMP gets an SMC project, which includes SMCOMPACT.
            SMCProjectProperties smc = new SMCProjectProperties { Name = "Pump" };
            smc.InputDescriptions.Add(new SMCInputDescription { inputType = "IN1", Name = "Inlet" });
            smc.cs = SerializationHelper.calcCS(smc);
            return smc;
        }

        private static Control At(DlgDevicePropertiesBase dlg, int column, int row)
        {
            // Single throws unless the dialog has exactly one top-level TableLayoutPanel. As used
            // here, column 1 holds the source and destination combos, column 2 the file and name
            // boxes, and column 3 Read in row 0 and Send in row 1.
            return dlg.Controls.OfType<TableLayoutPanel>().Single().GetControlFromPosition(column, row);
        }

        /// <summary>
        /// Reads the current project from the device, sends it under a new name to the flash
        /// directory and reads that file back through the directory and the read-out dialog; then
        /// saves it to a file and loads it from there.
        /// </summary>
        [Theory]
        [InlineData(DeviceType.SMC, ".sccd")]
        [InlineData(DeviceType.SMCOMPACT, ".sccd")]
        [InlineData(DeviceType.SMP, ".scpd")]
        public void PropertiesAreReadSentAndReadBack(DeviceType kind, string extension)
        {
            StartStandIn(kind, Project(kind));
            // The cast on the SMP branch gives the nested conditional a common type.
            DlgDevicePropertiesBase dlg = kind == DeviceType.SMC ? new DlgDevicePropertiesSMC()
                : kind == DeviceType.SMP ? (DlgDevicePropertiesBase)new DlgDevicePropertiesSMP() : new DlgDevicePropertiesSMCompact();
            dlg.Show();
            ComboBox source = (ComboBox)At(dlg, 1, 0);
            ComboBox destination = (ComboBox)At(dlg, 1, 1);
            TextBox name = (TextBox)At(dlg, 2, 1);
            // Page 5 holds the overview text box, which the assertions search for the "IN1 /
            // Inlet" input line.
            ExRichTextBox overview = dlg.Controls.OfType<TabControl>().Single().TabPages[5].Controls.OfType<ExRichTextBox>().Single();

            ((Button)At(dlg, 3, 0)).PerformClick();
            // The first Read ran a search that listed one device, and Answer connected it.
            Assert.Equal(1, m_devicesListed);
            Assert.Equal("Pump", name.Text);
            Assert.Contains("IN1 / Inlet", overview.Text);

            name.Text = "Pump2";
            // Destination index 1 sends to the device's flash directory, where the read below
            // finds Pump2 under Projects/FLASH.
            destination.SelectedIndex = 1;
            ((Button)At(dlg, 3, 1)).PerformClick();
            // The name is cleared so that the Pump asserted later must come from the read.
            name.Text = "";
            // Set before the click, because Answer selects this entry in the read-out dialog that
            // the click opens.
            m_pick = "Projects/FLASH/Pump2" + extension;
            // Source index 2 reads from a device directory through DlgDeviceReadOut.
            source.SelectedIndex = 2;
            ((Button)At(dlg, 3, 0)).PerformClick();

            Assert.Contains(m_pick, m_offered);
            Assert.Equal("Pump", name.Text);
            Assert.Contains("IN1 / Inlet", overview.Text);

            // Answer types this path into the file dialog; destination 0 and source 0 are the
            // file-based send and read.
            m_file = Path.Combine(m_directory, "Saved" + extension);
            destination.SelectedIndex = 0;
            ((Button)At(dlg, 3, 1)).PerformClick();
            name.Text = "";
            source.SelectedIndex = 0;
            ((Button)At(dlg, 3, 0)).PerformClick();
            // Column 2, row 0 shows the file that was read, which must be the path the file dialog
            // received.
            Assert.Equal(m_file, At(dlg, 2, 0).Text);
            Assert.Equal("Pump", name.Text);
            Assert.Contains("IN1 / Inlet", overview.Text);
            // No message box appeared during the whole round trip.
            Assert.Equal(0, m_messages);
            dlg.Dispose();
        }

        /// <summary>
        /// A measurement file on the device whose first measurement holds no settings of this kind
        /// is refused with a message; the settings read before stay and the pages still switch.
        /// </summary>
        [Theory]
        [InlineData(DeviceType.SMC, ".sccm")]
        [InlineData(DeviceType.SMCOMPACT, ".sccm")]
        [InlineData(DeviceType.SMP, ".scpm")]
        public void MeasurementWithoutSettingsKeepsTheSettingsRead(DeviceType kind, string extension)
        {
            StartStandIn(kind, Project(kind));
            m_pick = "Measurements/FLASH/Other" + extension;
            // A list with one empty Measurement gives a file whose first measurement holds no
            // settings.
            MeasurementList list = new MeasurementList();
            list.measurements.Add(new Measurement());
            ISeldelioDevice device = DeviceManager.getConnectedDevices(CommunicationType.IP, "127.0.0.1")[0];
            device.open();
            ((IParameterMode)device.enterMode(DeviceMode.ParameterMode)).writeXMLFile(m_pick, SerializationHelper.SerializeObject(list));
            device.exitMode();
            device.close();
            DlgDevicePropertiesBase dlg = kind == DeviceType.SMC ? new DlgDevicePropertiesSMC()
                : kind == DeviceType.SMP ? (DlgDevicePropertiesBase)new DlgDevicePropertiesSMP() : new DlgDevicePropertiesSMCompact();
            dlg.Show();
            ((Button)At(dlg, 3, 0)).PerformClick();

            ((ComboBox)At(dlg, 1, 0)).SelectedIndex = 2;
            ((Button)At(dlg, 3, 0)).PerformClick();
            // Switching to page 1 after the refusal checks that the pages still change.
            dlg.Controls.OfType<TabControl>().Single().SelectedIndex = 1;

            Assert.Contains(m_pick, m_offered);
            // Exactly one message, the refusal of the measurement file.
            Assert.Equal(1, m_messages);
            // The name is still Pump because the settings from the first read survive the refused
            // file.
            Assert.Equal("Pump", ((TextBox)At(dlg, 2, 1)).Text);
            dlg.Dispose();
        }

        /// <summary>
        /// The menu item opens the properties dialog of the kind of the device chosen, which the
        /// status strip shows.
        /// </summary>
        [Fact]
        public void MenuOpensThePropertiesOfTheSelectedKind()
        {
            StartStandIn(DeviceType.SMP, Project(DeviceType.SMP));
            using (MDIParent parent = new MDIParent(new string[] { "SensoWin.exe" }))
            {
                parent.Show();
                // Items are found by their text, which in this setup is the resource key itself.
                ToolStripMenuItem device = parent.MainMenuStrip.Items.OfType<ToolStripMenuItem>().Single(i => i.Text == "KEY_MENU_DEVICE");
                device.DropDownItems.OfType<ToolStripMenuItem>().Single(i => i.Text == "KEY_MENU_DEVICE_PROPERTIES").PerformClick();

                // The device found is an SMP, and Answer recorded the modal properties dialog that
                // the menu opened.
                Assert.IsType<DlgDevicePropertiesSMP>(m_properties);
                // Status strip item 1 shows the connected device, identified here by its serial.
                Assert.Contains("SN0042", parent.Controls.OfType<StatusStrip>().Single().Items[1].Text);
            }
        }

        [Fact]
        public void SearchFindsTheStandInAtTheAddressOfTheSettings()
        {
            StartStandIn(DeviceType.SMCOMPACT, Project(DeviceType.SMCOMPACT));
            // With DeviceManager on port 1, only the port kept in the settings can lead the search
            // to the device.
            DeviceManager.EthernetPort = 1;

            List<DeviceInfo> devices;
            Assert.True(Devices.Enumerate(out devices, DeviceInfo.DeviceType.SMC, DeviceInfo.DeviceType.unkown));

            // A search for SMC returns the SMCompact device.
            Assert.Equal(DeviceInfo.DeviceType.SMCompact, Assert.Single(devices).Device);
            // The ID joins the interface, kind, serial, version and address with colons.
            Assert.Equal("Ethernet:SMCompact:SN0042:2.1.0:127.0.0.1", devices[0].SMCompactDeviceInfo.DeviceIDStr);
            // The second call returns the same instance, the device cached by the first.
            Assert.Same(MDIParent.DetermineSelectedDevice(DeviceInfo.DeviceType.SMC, DeviceInfo.DeviceType.unkown),
                MDIParent.DetermineSelectedDevice(DeviceInfo.DeviceType.SMC, DeviceInfo.DeviceType.unkown));
            // The cached SMCompact is not handed out for an SMP request.
            Assert.Null(MDIParent.DetermineSelectedDevice(DeviceInfo.DeviceType.SMP, DeviceInfo.DeviceType.unkown));
        }

        /// <summary>
        /// With the stand-in gone the search finds nothing, the selection is cancelled and the
        /// dialog reports that the device chosen before cannot be opened.
        /// </summary>
        [Fact]
        public void WithoutDeviceSearchFindsNoneAndDialogTellsSo()
        {
            StartStandIn(DeviceType.SMC, Project(DeviceType.SMC));
            // Fills the cache with the SMC found while the device is running.
            Assert.NotNull(MDIParent.DetermineSelectedDevice(DeviceInfo.DeviceType.SMC, DeviceInfo.DeviceType.unkown));
            m_standIn.Stop();

            List<DeviceInfo> devices;
            // With nothing answering, Enumerate returns false and an empty list.
            Assert.False(Devices.Enumerate(out devices, DeviceInfo.DeviceType.SMC, DeviceInfo.DeviceType.unkown));
            Assert.Empty(devices);
            // A different kind forces a search, which lists zero devices and is closed by Answer.
            Assert.Null(MDIParent.DetermineSelectedDevice(DeviceInfo.DeviceType.SMP, DeviceInfo.DeviceType.unkown));
            Assert.Equal(0, m_devicesListed);

            DlgDevicePropertiesSMC dlg = new DlgDevicePropertiesSMC();
            dlg.Show();
            ((Button)At(dlg, 3, 0)).PerformClick();
            // Read tries the device chosen before, fails with one message and leaves the name
            // empty.
            Assert.Equal(1, m_messages);
            Assert.Equal("", ((TextBox)At(dlg, 2, 1)).Text);
            dlg.Dispose();
        }
    }
}
