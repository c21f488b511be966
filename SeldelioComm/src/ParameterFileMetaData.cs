using System;

namespace Seldelio.Comm
{
	/// <summary>
	/// One entry of a directory listing returned by IParameterMode#readDirectory.
	/// </summary>
	[Serializable]
	public class ParameterFileMetaData
	{
		public string name;
		public uint size;
		public DateTime dateTime;
		public FileType type;
	}
}
