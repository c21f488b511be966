using System;

namespace Seldelio.Comm.Exception
{
    /// <summary>
    /// Thrown if the device has been disconnected.
    /// </summary>
    public class DeviceDisconnectedException  : System.Exception
    {

        /// <summary>
        /// Either form may be used; DummyDeviceImpl throws the parameterless one before open.
        /// </summary>
        public DeviceDisconnectedException() : base() {}

        public DeviceDisconnectedException(String error) : base(error) {}
    }
}
