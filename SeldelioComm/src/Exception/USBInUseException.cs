/*
 * Has only a parameterless constructor, so it carries no message.
 */
using System;

namespace Seldelio.Comm.Exception
{
    public class USBInUseException : System.Exception
    {
        public USBInUseException() : base() { }
    }
}
