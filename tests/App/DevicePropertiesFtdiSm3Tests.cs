/*
 * Drives the SME, FCU and SMM properties dialogs against an FtdiDevice reached through the
 * settings at 127.0.0.1. The constructor gives the device's port to the FTDI_STANDIN_PORT
 * variable, fixes the network settings, clears MDIParent's cached selection and starts a 50 ms
 * timer. Each tick answers any visible selection dialog or message box that appears while a button
 * click is being handled. Each test shows a dialog, presses Read and Send on private controls
 * reached with Field, and checks the private project model afterwards. Message box texts collect
 * in m_messages, so an empty dictionary means no error was shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FtdiStandIn;
using SensoWin;
using SensoWin.Communication;
using SensoWin.DataClasses;
using SensoWin.Utilities;
using SensoWin.ViewClasses;
using Xunit;

namespace Tests.App
{
    /// <summary>
    /// The properties dialogs of the SME, FCU and SMM: read finds the device through the selection
    /// dialog's search, a changed value is sent and read back from the stand-in.
    /// </summary>
    public class DevicePropertiesFtdiSm3Tests : IDisposable
    {
        /// <summary>
        /// Created per test instance, so every test gets its own device; Dispose releases it, and
        /// the last test releases it early so that the search finds nothing.
        /// </summary>
        private readonly FtdiDevice m_device = new FtdiDevice(0);
        /// <summary>
        /// A WinForms timer raises Tick on the UI thread from the message loop, so it can reach
        /// dialogs that open during a PerformClick.
        /// </summary>
        private readonly Timer m_timer = new Timer { Interval = 50 };
        // the texts of the message boxes shown
        private readonly Dictionary<Form, string> m_messages = new Dictionary<Form, string>();
        // the devices the selection dialog listed last
        private int m_devicesListed = -1;

        public DevicePropertiesFtdiSm3Tests()
        {
            // Set before any search so that the code reading FTDI_STANDIN_PORT finds this
            // instance's port.
            Environment.SetEnvironmentVariable("FTDI_STANDIN_PORT", m_device.Port.ToString());
            // no network search anywhere
            BasicSettings settings = BasicSettings.getInstance();
            settings.USBActive = false;
            settings.EthernetActive = true;
            settings.EthernetAskAdr = false;
            settings.EthernetIPAdr = "127.0.0.1";
            // each test searches anew
            typeof(MDIParent).GetField("m_selectedDevice", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            // connects to the first device found, or cancels; answers message boxes
            m_timer.Tick += delegate
            {
                // ToList takes a snapshot, because answering a form closes it and changes
                // Application.OpenForms during the loop; hidden forms are skipped.
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList())
                {
                    if (form is DlgDeviceSelection)
                    {
                        ListView list = Field<ListView>(form, "listViewSearchDevices");
                        // Recorded before the empty check so that a test can assert a search that
                        // listed zero devices.
                        m_devicesListed = list.Items.Count;
                        if (list.Items.Count == 0)
                        {
                            // Setting DialogResult closes the dialog; continue rather than return
                            // lets other forms be answered in the same tick.
                            form.DialogResult = DialogResult.Cancel;
                            continue;
                        }
                        // The first item must be selected before the click so that buttonConnect
                        // has a device to connect to.
                        list.Items[0].Selected = true;
                        Field<Button>(form, "buttonConnect").PerformClick();
                    }
                    else if (form.GetType().Name == "MessageBoxForm")
                    {
                        // Keyed by form, so a box that is still open on a later tick is stored
                        // only once.
                        m_messages[form] = Field<string>(form, "msgbox_text");
                        form.DialogResult = DialogResult.OK;
                    }
                }
            };
            m_timer.Start();
        }

        public void Dispose()
        {
            // The timer stops first, so no further tick answers dialogs while the device is being
            // released.
            m_timer.Dispose();
            m_device.Dispose();
        }

        private static T Field<T>(object owner, string name)
        {
            // Walks up from the runtime type with DeclaredOnly, because private fields of a base
            // class are not returned for a derived type. The loop has no end test: a name found on
            // no type reaches a null BaseType past object, and GetField then throws a
            // NullReferenceException.
            for (Type type = owner.GetType(); ; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (field != null)
                {
                    return (T)field.GetValue(owner);
                }
            }
        }

        /// <summary>
        /// Sets the source index, then clicks Read; any selection dialog or message box the read
        /// opens is answered by the timer.
        /// </summary>
        private static void Read(DlgDevicePropertiesBase dlg, int source)
        {
            Field<ComboBox>(dlg, "comboBoxSrc").SelectedIndex = source;
            Field<Button>(dlg, "buttonRead").PerformClick();
        }

        private static void Send(DlgDevicePropertiesBase dlg)
        {
            Field<Button>(dlg, "buttonSend").PerformClick();
        }

        [Fact]
        public void Sme_CurrentProject_ChangedUnit_IsSentAndReadBack()
        {
            using (DlgDevicePropertiesSME dlg = new DlgDevicePropertiesSME())
            {
                dlg.Show();
                // Source index 2 is used here; the assertion that follows expects the project
                // named Current to be loaded.
                Read(dlg, 2);
                Assert.Equal("Current", Field<ProjectProperties>(dlg, "m_ProjectProperties").name);
                Control project = Field<Control>(dlg, "m_CtrlDevicePropSMEProject");
                // The cell at column 3, row 1 of the project table holds the unit text, which the
                // read-back checks as pUnit of input 0.
                Field<TableLayoutPanel>(project, "tableLayoutPanelProject").GetControlFromPosition(3, 1).Text = "psi";
                Send(dlg);
                Read(dlg, 2);
                Assert.Equal("psi", Field<ProjectProperties>(dlg, "m_ProjectProperties").inputDescriptions[0].pUnit);
                Assert.Empty(m_messages);
            }
        }

        [Fact]
        public void Fcu_ChangedFactorAndRange_AreSentAndReadBack()
        {
            using (DlgDevicePropertiesFCU dlg = new DlgDevicePropertiesFCU())
            {
                dlg.Show();
                Read(dlg, 1);
                // 1.25 is the factor the unit reports before this test changes anything.
                Assert.Equal(1.25f, Field<FCUProjectProperties>(dlg, "m_projectProperties").factor);
                Control device = Field<Control>(dlg, "m_CtrlDevicePropFCUDevice");
                // ToString uses the current culture, so the decimal separator follows the
                // machine's setting, as typed input would.
                Field<TextBox>(device, "textBoxFactor").Text = 2.5.ToString("0.00");
                // the range reaches the model only when sending, from the same page
                Field<ComboBox>(device, "comboBoxTo").SelectedItem = "150";
                Send(dlg);
                // the read below takes the factor from the unit again
                Field<FCUProjectProperties>(dlg, "m_projectProperties").factor = 1;
                Read(dlg, 1);
                Assert.Equal(2.5f, Field<FCUProjectProperties>(dlg, "m_projectProperties").factor);
                // Choosing 150 in comboBoxTo is expected to come back as product code SCVF_0_150.
                Assert.Equal(FCUProjectProperties.ProductCodeType.SCVF_0_150, Field<FCUProjectProperties>(dlg, "m_projectProperties").ProductCode);
                Assert.Empty(m_messages);
            }
        }

        [Fact]
        public void Smm_ChangedSensorCount_IsSentAndReadBack()
        {
            using (DlgDevicePropertiesSMM dlg = new DlgDevicePropertiesSMM())
            {
                dlg.Show();
                Read(dlg, 1);
                // The count is read first because the test toggles whatever the device currently
                // holds.
                int sensors = Field<SMProjectProperties>(dlg, "m_projectProperties").maxCountSensors;
                Control unit = Field<Control>(dlg, "m_CtrlDevicePropSMMDeviceUnit");
                // from 2 to 3 sensors, or back
                Field<ComboBox>(unit, "comboBoxCountSensors").SelectedIndex = sensors == 2 ? 1 : 0;
                Send(dlg);
                Read(dlg, 1);
                Assert.Equal(sensors == 2 ? 3 : 2, Field<SMProjectProperties>(dlg, "m_projectProperties").maxCountSensors);
                Assert.Empty(m_messages);
            }
        }

        [Fact]
        public void Smm_AnalogRefusedWhileTheDisplayUsesSensor3_KeepsTheCounts()
        {
            using (DlgDevicePropertiesSMM dlg = new DlgDevicePropertiesSMM())
            {
                dlg.Show();
                Read(dlg, 1);
                Control unit = Field<Control>(dlg, "m_CtrlDevicePropSMMDeviceUnit");
                TabControl tabs = Field<TabControl>(dlg, "tabControl");
                // CAN with 3 sensors and 3 channels, and line 1 of the display on sensor 3
                Field<ComboBox>(unit, "comboBoxDeviceType").SelectedIndex = 1;
                Field<ComboBox>(unit, "comboBoxCountSensors").SelectedIndex = 1;
                Field<ComboBox>(unit, "comboBoxCountChannels").SelectedIndex = 1;
                tabs.SelectedIndex = 2;
                Field<ComboBox>(Field<Control>(dlg, "m_CtrlDevicePropSMMDisplay"), "comboBoxLine1").SelectedValue = 9;
                tabs.SelectedIndex = 0;

                // Index 0 asks for the analog type. With sensor 3 on the display, the dialog
                // refuses it, so deviceVersion stays 1 and both counts stay 3.
                Field<ComboBox>(unit, "comboBoxDeviceType").SelectedIndex = 0;

                SMProjectProperties properties = Field<SMProjectProperties>(dlg, "m_projectProperties");
                Assert.Equal(1, properties.deviceVersion);
                Assert.Equal(3, properties.maxCountSensors);
                Assert.Equal(3, properties.maxCountChannels);
                // Exactly one message box was shown, and its text is that resource key.
                Assert.Equal(new[] { "KEY_ERROR_DATA_SCM_CHANNEL_SENSOR_IN_USE" }, m_messages.Values);
            }
        }

        [Fact]
        public void WithoutTheInstrument_TheSearchFindsNone_AndTheDialogSaysSo()
        {
            using (DlgDevicePropertiesFCU dlg = new DlgDevicePropertiesFCU())
            {
                dlg.Show();
                Read(dlg, 1);
                // Releasing the device after the first read leaves MDIParent holding a device that
                // no longer answers.
                m_device.Dispose();
                // A new search opens the selection dialog, which lists zero devices, is cancelled
                // by the timer and yields null.
                Assert.Null(MDIParent.DetermineSelectedDevice(DeviceInfo.DeviceType.SME, DeviceInfo.DeviceType.unkown));
                Assert.Equal(0, m_devicesListed);
                // the unit chosen before is gone
                Read(dlg, 1);
                Assert.Equal(new[] { "KEY_ERROR_OPEN_CONNECTION" }, m_messages.Values);
            }
        }
    }
}
