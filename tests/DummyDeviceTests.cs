/*
 * Checks DummyDeviceImpl before and after open. Before open, id and mode calls are refused as
 * disconnected. After open, it gives an id of the form number;USBnumber;DummyDevicenumber and
 * refuses online mode as incompatible.
 */
using System.Text.RegularExpressions;
using Seldelio.Comm;
using Seldelio.Comm.Exception;
using Seldelio.Comm.intern.DummyDevice;
using Xunit;

namespace Tests
{
    public class DummyDeviceTests
    {
        [Fact]
        public void OpenGivesIdAndModesAreRefused()
        {
            DummyDeviceImpl device = new DummyDeviceImpl(null);
            Assert.Throws<DeviceDisconnectedException>(() => device.getDeviceID());
            Assert.Throws<DeviceDisconnectedException>(() => device.enterMode(DeviceMode.ParameterMode));

            device.open();

            Match id = Regex.Match(device.getDeviceID(), @"^(\d+);USB(\d+);DummyDevice(\d+)$");
            Assert.True(id.Success);
            // The leading number is 100000 plus the USB number, e.g. USB7 goes with 100007.
            Assert.Equal(100000 + int.Parse(id.Groups[2].Value), int.Parse(id.Groups[1].Value));
            Assert.Equal(DeviceType.DUMMYDEVICE, device.getDeviceType());
            Assert.Throws<DeviceIncompatibleException>(() => device.enterMode(DeviceMode.OnlineMode));
        }
    }
}
