using System;

namespace Seldelio.Comm.Exception
{
    /// <summary>
    /// Thrown if the connected device is not the expected one.
    /// </summary>
    public class WrongDeviceException  : System.Exception
    {
        /// <summary>
        /// Message is optional; both constructors forward to System.Exception.
        /// </summary>
        public WrongDeviceException() : base() {}
        public WrongDeviceException(String error) : base(error) {}
    }
}
