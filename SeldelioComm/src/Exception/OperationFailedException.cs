using System;

namespace Seldelio.Comm.Exception
{
    /// <summary>
    /// Thrown if an operation fails on the device.
    /// </summary>
    public class OperationFailedException : System.Exception
    {
        /// <summary>
        /// Carries no message; callers tell this failure apart by type only.
        /// </summary>
        public OperationFailedException() : base() {}
    }
}
