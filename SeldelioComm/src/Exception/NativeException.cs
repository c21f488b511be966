using System;

namespace Seldelio.Comm.Exception
{
    /// <summary>
    /// Thrown when an error has occurred while calling a native application method
    /// </summary>
    public class NativeException  : System.Exception
    {
        /// <summary>
        /// innerException must not be null, since its Message is read to build the text:
        /// "NativeException with error code 5", a newline, then the inner message.
        /// </summary>
        public NativeException(int lastError, System.Exception innerException)
            : base("NativeException with error code " + lastError + "\n" + innerException.Message, innerException) { }
    }
}
