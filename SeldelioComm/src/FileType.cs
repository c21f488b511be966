using System;

namespace Seldelio.Comm
{

	/// <summary>*
	/// Enum of file types used by IParameterMode#readDirectory
	/// </summary>
	public enum FileType {
        /// <summary>
        /// Directory is 0 and File is 1, by declaration order.
        /// </summary>
        Directory, File
	}
}
