using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;

namespace SensoWin.DataClasses
{
	/// <summary>
	/// Base of all stored data classes: object version, serialization hooks and deep copy.
	/// </summary>
	[Serializable]
	public class BasicDataClass : ICloneable
	{
		/// <summary>
		/// Layout version of the class; derived constructors raise it when their stored layout
		/// changes.
		/// </summary>
		protected string m_ObjVersion = "0.1";

		/// <summary>
		/// Version read from the file. Data stored without a version counts as "0.1"; derived
		/// setters compare it to migrate old layouts.
		/// </summary>
		protected string m_DeserializedObjVersion = "0.1";

		/// <summary>
		/// Stored as an attribute, so it is read before every member element of the object.
		/// Reading sets only the deserialized version; the own version stays the class layout.
		/// </summary>
		[XmlAttribute]
		public string ObjVersion
		{
			get { return m_ObjVersion; }
			set { m_DeserializedObjVersion = value; }
		}

		public virtual void OnBeforeSerialization()
		{
		}

		public virtual void OnAfterSerialization()
		{
		}

		public virtual void OnAfterDeserialization()
		{
		}

		/// <summary>
		/// Deep copy of the whole object graph, including members not written to XML.
		/// </summary>
		public object Clone()
		{
			using (MemoryStream stream = new MemoryStream())
			{
				BinaryFormatter formatter = new BinaryFormatter();
				formatter.Serialize(stream, this);
				stream.Position = 0;
				return formatter.Deserialize(stream);
			}
		}
	}
}
