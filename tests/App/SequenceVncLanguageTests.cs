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
        private readonly bool m_usb, m_ethernet, m_askAdr;
        private readonly string m_ipAdr, m_vncPath;
        private readonly int m_port = DeviceManager.EthernetPort;
        private StandInDevice m_standIn;

        public SequenceVncLanguageTests()
        {
            Directory.CreateDirectory(m_dir);
            m_usb = m_settings.USBActive;
            m_ethernet = m_settings.EthernetActive;
            m_askAdr = m_settings.EthernetAskAdr;
            m_ipAdr = m_settings.EthernetIPAdr;
            m_vncPath = m_settings.VncPath;
            // the search goes to 127.0.0.1 only
            m_settings.USBActive = false;
            m_settings.EthernetActive = true;
            m_settings.EthernetAskAdr = false;
            m_settings.EthernetIPAdr = "127.0.0.1";
        }

        public void Dispose()
        {
            m_settings.USBActive = m_usb;
            m_settings.EthernetActive = m_ethernet;
            m_settings.EthernetAskAdr = m_askAdr;
            m_settings.EthernetIPAdr = m_ipAdr;
            m_settings.VncPath = m_vncPath;
            m_settings.connectedSequences.RemoveAll(file => file.StartsWith(m_dir));
            m_settings.lastFilesList.RemoveAll(file => file.StartsWith(m_dir));
            DeviceManager.EthernetPort = m_port;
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
            DeviceManager.EthernetPort = m_standIn.Start(0);
            List<DeviceInfo> devices;
            Assert.True(Devices.Enumerate(out devices, DeviceInfo.DeviceType.SMC, DeviceInfo.DeviceType.unkown));
            Devices.setDevices(devices);
            return Assert.Single(devices);
        }

        private static void Click(Form form, string button)
        {
            ((Button)form.Controls.Find(button, true)[0]).PerformClick();
        }

        private static void WaitFor(Func<bool> condition)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition() && watch.Elapsed.TotalSeconds < 20)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        private static Sequence.SeqIntervallDaysType Today()
        {
            // eMonday = 1 ... eSunday = 64
            return (Sequence.SeqIntervallDaysType)(1 << (((int)DateTime.Now.DayOfWeek + 6) % 7));
        }

        [Fact]
        public void DueSequence_StartsItsMeasurement_StopsItAfterItsTime_AndSavesIt()
        {
            Sequence sequence = new Sequence();
            sequence.Name = "pump";
            sequence.DeviceType = Sequence.SeqDeviceType.eSM;
            sequence.IntervallType = Sequence.SeqIntervallType.eIntervallMeasure;
            sequence.IntervallDays = Today();
            sequence.IntervallTime = DateTime.Now.AddSeconds(2);
            sequence.StopTime = 2;
            sequence.AutoSaveFile = Path.Combine(m_dir, "pump.scmo");
            string file = Path.Combine(m_dir, "pump.scsq");
            SerializationHelper.SerializeObject(sequence, file, true, false);

            SMMDeviceInfo sm3 = new SMMDeviceInfo();
            sm3.sm3Device = SM3DeviceManager.getConnectedDevices()[0];
            sm3.serialNumberStr = sm3.sm3Device.getSerialNumber();
            // the device the user chose last
            typeof(MDIParent).GetField("m_selectedDevice", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new DeviceInfo(sm3));
            using (new MainWindowTests.MessageBoxAnswer(DialogResult.Cancel))
            using (MDIParent parent = new MDIParent(new string[] { "SensoWin.exe", file }))
            {
                parent.Show();
                Assert.Contains(file, m_settings.connectedSequences);
                Application.DoEvents();
                Assert.Empty(parent.MdiChildren);

                WaitFor(() => File.Exists(sequence.AutoSaveFile));

                MDIChild child = Assert.Single(parent.MdiChildren.OfType<MDIChild>());
                Assert.False(child.isOnlineMode);
                Assert.Equal(sequence.AutoSaveFile, child.filename);
                Assert.NotEmpty(child.measurementList.measurements[0].channels[0].actValues);
                Assert.False(child.HasChanges());
            }
        }

        [Fact]
        public void VncConnect_StartsTheConfiguredViewerWithTheAddressOfTheDeviceFound()
        {
            FindSmc();
            string viewer = Path.Combine(m_dir, "viewer.sh");
            File.WriteAllText(viewer, "#!/bin/sh\necho \"$@\" > \"" + m_dir + "/args.txt\"\n");
            Process.Start("chmod", "+x " + viewer).WaitForExit();
            m_settings.VncPath = viewer;

            using (DlgVNCConnection connection = new DlgVNCConnection())
            {
                connection.Show();
                DlgVNCSearchDevices search = new DlgVNCSearchDevices(connection);
                search.Show();
                Click(search, "buttonSearch");
                ((ListView)search.Controls.Find("listViewDevicesIp", true)[0]).Items[0].Selected = true;
                Click(connection, "buttonConnect");

                WaitFor(() => File.Exists(Path.Combine(m_dir, "args.txt")));
                Assert.Equal("127.0.0.1", File.ReadAllText(Path.Combine(m_dir, "args.txt")).Trim());
            }
        }

        [Fact]
        public void VncConnect_WithoutAViewer_OnlyTellsTheUser()
        {
            m_settings.VncPath = Path.Combine(m_dir, "no-viewer");
            using (MainWindowTests.MessageBoxAnswer answer = new MainWindowTests.MessageBoxAnswer(DialogResult.OK))
            using (DlgVNCConnection connection = new DlgVNCConnection())
            {
                connection.Show();
                connection.setIpAddress("127.0.0.1");
                Click(connection, "buttonConnect");
                Assert.Equal(1, answer.Count);
            }
        }

        [Fact]
        public void LanguageFileSent_ArrivesAtTheDevice()
        {
            DeviceInfo device = FindSmc();
            string file = Path.Combine(m_dir, "LangResource_de.xml");
            File.WriteAllText(file, "<language name=\"Deutsch\" locale=\"de\"><string id=\"KEY_OK\">OK</string></language>");

            using (MainWindowTests.MessageBoxAnswer answer = new MainWindowTests.MessageBoxAnswer(DialogResult.OK))
            {
                Assert.Equal(ConnectionStatus.OK, new DlgDeviceLanguage(device).Send(file));
                Assert.Equal(1, answer.Count);
            }
            Assert.Equal(File.ReadAllText(file), File.ReadAllText(Path.Combine(m_dir, "device", "Language", "Language.xml")));
        }
    }
}
