using System;
namespace Seldelio.Comm.Exception
{
    /// <summary>
    /// Exception when a not implemented MAI command is sent
    /// </summary>
    public class CommandNotImplementedException  : System.Exception
    {
        /// <summary>
        /// No message is passed; the type alone identifies the case.
        /// </summary>
        public CommandNotImplementedException() : base() {}
    }
}
