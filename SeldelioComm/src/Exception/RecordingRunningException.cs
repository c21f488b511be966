using System;

namespace Seldelio.Comm.Exception
{
    /// <summary>
    /// Thrown when a timestamped recording is already running
    /// </summary>
    public class RecordingRunningException  : System.Exception
    {
        /// <summary>
        /// Carries no message; the type alone signals the condition.
        /// </summary>
        public RecordingRunningException() : base() {}
    }
}
