/*
 * Checks that CtrlDevicePropFCUDevice.FillProjectView writes its group titles, labels and values
 * into an ExRichTextBox as newline-separated lines. The expected text is built from the controls'
 * own Text, so the test fixes only the layout and separators.
 */
using System;
using Khendys.Controls;
using SensoWin.ViewClasses;
using Xunit;

namespace Tests.App
{
    public class DevicePropTextTests
    {
        [Fact]
        public void FillProjectView_WritesTheFieldsAsLinesOfText()
        {
            CtrlDevicePropFCUDevice ctrl = new CtrlDevicePropFCUDevice();
            Func<string, string> text = name => ctrl.Controls.Find(name, true)[0].Text;
            // The factor carries a comma and non-ASCII characters, and the expected line repeats
            // them literally, so the text must pass through unchanged.
            ctrl.Controls.Find("textBoxFactor", true)[0].Text = "2,5 µ°äöüß";
            ExRichTextBox box = new ExRichTextBox();

            ctrl.FillProjectView(box);

            string expected = "\n" + text("groupBoxDevice") + "\n" + text("labelDeviceType") + ": " + text("comboBoxDeviceType") + "\n"
                + "\n" + text("groupBoxCalibration") + "\n" + text("labelFactor") + ": 2,5 µ°äöüß " + text("comboBoxFactorUnit") + "\n"
                + text("labelFrom") + ": " + text("textBoxFrom") + " " + text("labelFromUnit") + "\n"
                + text("labelTo") + ": " + text("comboBoxTo") + " " + text("labelToUnit") + "\n";
            Assert.Equal(expected, box.Text);
        }
    }
}
