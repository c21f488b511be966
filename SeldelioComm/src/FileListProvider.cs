using System;
using System.Collections.Generic;

namespace Seldelio.Comm
{
	/// <summary>
	/// Result of IParameterMode#readDirectory: the parsed entries and the raw listing text.
	/// </summary>
	[Serializable]
	public class FileListProvider
	{
		private List<ParameterFileMetaData> m_fileList;
		private string m_xmlString;

		public FileListProvider(List<ParameterFileMetaData> fileList)
		{
			m_fileList = fileList;
		}

		public List<ParameterFileMetaData> getFileList()
		{
			return m_fileList;
		}

		/// <summary>
		/// Raw listing text as received from the device; null where the device class does not set it.
		/// </summary>
		public string getXmlString()
		{
			return m_xmlString;
		}

		public void setXmlString(string xmlString)
		{
			m_xmlString = xmlString;
		}
	}
}
