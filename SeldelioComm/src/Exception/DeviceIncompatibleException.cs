using System;

namespace Seldelio.Comm.Exception
{
    /// <summary>
    /// Exception thrown, when a specific operation is not supported by a device type.
    /// </summary>
    public class DeviceIncompatibleException  : System.Exception
    {
        /// <summary>
        /// Text is required; DummyDeviceImpl passes "Operation not supported".
        /// </summary>
        public DeviceIncompatibleException(String error) : base(error) {}
    }
}
