/*
 * Exercises single dialogs in isolation: the read-out list, the communication settings, the page
 * layout of the SMP properties dialog and the channel choice of the text properties dialog. Each
 * test shows the form, sets controls found by name and presses OK where there is input, then
 * checks what the dialog returned or wrote back.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SensoWin.DataClasses;
using SensoWin.Utilities;
using SensoWin.ViewClasses;
using Xunit;

namespace Tests.App
{
    public class DialogTests
    {
        private static T Find<T>(Control form, string name) where T : Control
        {
            // Searches all nested controls; [0] throws when no control has the name, and the cast
            // throws on a control of another type.
            return (T)form.Controls.Find(name, true)[0];
        }

        [Fact]
        public void DeviceReadOutReturnsThePickedEntry()
        {
            // The properties dialogs load the first selected file of a device directory.
            using (DlgDeviceReadOut dlg = new DlgDeviceReadOut(new List<string> { "Projects/SD/a.scpd", "Projects/SD/b.scpd", "Projects/USB/c.scpd" }, null, true))
            {
                dlg.Show();
                Find<ListView>(dlg, "listViewMeasure").Items[2].Selected = true;
                Find<Button>(dlg, "buttonOK").PerformClick();
                // The selection comes back as indexes into the list passed in, so the third entry
                // gives 2.
                Assert.Equal(new[] { 2 }, dlg.GetSelectedMeasurements());
            }
        }

        [Fact]
        public void CommunicationWritesTheEditedSettings()
        {
            using (DlgCommunication dlg = new DlgCommunication())
            {
                dlg.Show();
                Find<CheckBox>(dlg, "checkBoxUSB").Checked = false;
                Find<TextBox>(dlg, "textBoxIPAdr").Text = "127.0.0.1";
                Find<NumericUpDown>(dlg, "numericPort1").Value = 5001;
                Find<Button>(dlg, "buttonOK").PerformClick();
            }
            // BasicSettings.getInstance returns the shared instance, so the values the dialog
            // wrote stay for later tests in the same process.
            BasicSettings set = BasicSettings.getInstance();
            Assert.False(set.USBActive);
            Assert.Equal("127.0.0.1", set.EthernetIPAdr);
            Assert.Equal(5001, set.EthernetPort1);
        }

        [Fact]
        public void DevicePropertiesShowTheDevicePagesInFrontOfTheOverview()
        {
            using (DlgDevicePropertiesSMP dlg = new DlgDevicePropertiesSMP())
            {
                dlg.Show();
                TabControl tabs = dlg.Controls.OfType<TabControl>().Single();
                // Six pages: the device pages come first and the overview is at index 5.
                Assert.Equal(6, tabs.TabCount);
                Assert.Equal(0, tabs.SelectedIndex);
                Assert.IsType<CtrlDevicePropSMPProject>(tabs.TabPages[0].Controls[0]);
                // The overview is filled from the pages when the dialog loads.
                Assert.NotEmpty(((RichTextBox)tabs.TabPages[5].Controls[0]).Text);
            }
        }

        [Fact]
        public void TextPropertiesTakeTheCheckedChannels()
        {
            TextItem item = new TextItem();
            item.channel = "CH1";
            item.Anchor = TextItem.AnchorType.eChannel;
            using (DlgTextPropertiesEx dlg = new DlgTextPropertiesEx(false, null))
            {
                dlg.textItem = item;
                dlg.channels = new List<string> { "CH1 [V]", "CH2 [V]", "CH3 [A]" };
                dlg.Show();
                var combo = Find<SensoWin.ViewClasses.CheckBoxComboBox.CheckBoxComboBox>(dlg, "checkBoxComboBoxChannels");
                // CH1 is checked from item.channel even though its list entry carries a unit
                // suffix.
                Assert.True(combo.CheckBoxItems[0].Checked);
                combo.CheckBoxItems[2].Checked = true;
                Find<Button>(dlg, "buttonOK").PerformClick();
            }
            // The checked channels are joined by commas, without their units, in list order.
            Assert.Equal("CH1,CH3", item.channel);
        }
    }
}
