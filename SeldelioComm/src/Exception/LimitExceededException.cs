using System;

namespace Seldelio.Comm.Exception
{
    /// <summary>
    /// Exception thrown, when a read or a write access is out of its range.
    /// </summary>
    public class LimitExceededException : System.Exception
    {
        /// <summary>
        /// Message is optional; the parameterless form leaves the default text.
        /// </summary>
        public LimitExceededException() : base() {}
        public LimitExceededException(string error) : base(error) {}
    }
}
