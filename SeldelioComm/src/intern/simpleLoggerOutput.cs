using System;

namespace Seldelio.Comm.intern
{

	/// <summary>*
	/// Enum for destination of logging output
	/// </summary>
    #pragma warning disable 1591
    public enum simpleLoggerOutput { CONSOLE, FILE, NULL, EXT_CONSOLE }
    #pragma warning restore 1591
}
