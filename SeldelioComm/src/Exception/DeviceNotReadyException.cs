using System;

namespace Seldelio.Comm.Exception
{
    /// <summary>
    /// Exception thrown, when an operation cannot be executed because the device is not ready yet.
    /// </summary>
    public class DeviceNotReadyException  : System.Exception
    {
        /// <summary>
        /// Message is optional; both constructors forward to System.Exception.
        /// </summary>
        public DeviceNotReadyException() : base() {}
        public DeviceNotReadyException(String message) : base(message) {}
    }
}
