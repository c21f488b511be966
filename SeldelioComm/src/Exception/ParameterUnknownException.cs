using System;

namespace Seldelio.Comm.Exception
{
    /// <summary>
    /// Returned if the MAI command contains a parameter type not used by the
    /// 	<b>current</b> device
    /// </summary>
    public class ParameterUnknownException  : System.Exception
    {
        /// <summary>
        /// No parameter name is carried, so callers must know which one they sent.
        /// </summary>
        public ParameterUnknownException() : base() {}
    }
}
