using System;

namespace Seldelio.Comm.Exception
{
    /// <summary>
    /// Error sent while parsing an XML command string.
    /// </summary>
    public class CommandCorruptException : System.Exception
    {
        /// <summary>
        /// Only a parameterless constructor, so no message or inner exception is carried.
        /// </summary>
        public CommandCorruptException() : base() {}
    }
}
