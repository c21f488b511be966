/*
 * Saves and loads objects as XML through XmlSerializer, either to strings or to files whose
 * streams can be kept open between calls in a shared static list keyed by file name. A file
 * written or read with its stream left open is reused by later saves and loads of the same name
 * until it is closed through the close flag or CloseFile. Objects deriving from BasicDataClass get
 * hooks before and after serialization and after deserialization. Objects implementing IChecksum
 * get an XOR checksum set on save and checked on load, where a mismatch only shows a message box.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Xml.Serialization;
using System.Windows.Forms;
using SensoWin.DataClasses;

namespace SensoWin.Utilities
{
	/// <summary>
	/// Helfer zum Laden und speichern aller Objekte	
	/// </summary>
	public class SerializationHelper
	{
		private class OpenFileListHelper
		{
			public string filename;
			public FileStream fStream;
		};
		
		/// <summary>
		/// Held streams, matched by exact, case-sensitive name comparison; every method here reads
		/// or changes this list, and a name appears at most once because entries are added only
		/// when no match was found.
		/// </summary>
		static private List<OpenFileListHelper> m_openFileList = new List<OpenFileListHelper>();
		
		public static void SerializeObject(object obj, string filename, bool close, bool overwriteRO)
		{
			FileStream fStream = null;
			foreach (OpenFileListHelper item in m_openFileList)
			{
				if (item.filename == filename)
				{
					fStream = item.fStream;
					break;
				}//if
			}//foreach

			try
			{
				if (fStream == null)
				{
					// The read-only attribute is cleared first for these three extensions, because
					// close and CloseFile may have set it and FileMode.Create would then fail.
					if (overwriteRO)
					{
						switch (Path.GetExtension(filename).ToLower())
						{
							case ".sceo":
							case ".scpo":
							case ".scmo":
								FileInfo fInfo = new FileInfo(filename);
								if (fInfo.Exists)
								{
									fInfo.Attributes = FileAttributes.Normal;
								}
								break;
							default:
								break;
						}
					}
					// FileShare.Read lets other readers open the file while this stream holds it
					// for writing.
					fStream = new FileStream(filename, FileMode.Create, FileAccess.ReadWrite, FileShare.Read);

					OpenFileListHelper fListHelper = new OpenFileListHelper();
					fListHelper.filename = filename;
					fListHelper.fStream = fStream;
					m_openFileList.Add(fListHelper);
				}//if

				if (obj is BasicDataClass)
				{
					((BasicDataClass)obj).OnBeforeSerialization();
				}//if
				if (obj is IChecksum)
				{
					((IChecksum)obj).SetCS(calcCS(obj));
				}//if

				// Speichern der Daten
				XmlSerializer xmlSerializer = new XmlSerializer(obj.GetType());

				// A reused stream may hold a longer previous document, so it is emptied before
				// writing.
				fStream.SetLength(0);
				fStream.Flush();
				xmlSerializer.Serialize(fStream, obj);
				if (obj is BasicDataClass)
				{
					((BasicDataClass)obj).OnAfterSerialization();
				}//if
				fStream.Flush();
				// Held streams are left rewound to 0 so the next load of the same name can
				// deserialize directly from them.
				fStream.Seek(0, SeekOrigin.Begin);
			}
			finally
			{
				if (close)
				{
					foreach (OpenFileListHelper item in m_openFileList)
					{
						if (item.filename == filename)
						{
							m_openFileList.Remove(item);
							break;
						}//if
					}//foreach

					if (fStream != null)
					{
						fStream.Close();
					}//if

					// Only .sceo and .scpo are marked read-only here; .scmo stays writable after
					// closing.
					if (System.IO.Path.GetExtension(filename).ToLower() == ".sceo" ||
						System.IO.Path.GetExtension(filename).ToLower() == ".scpo")
					{
						FileInfo fInfo = new FileInfo(filename);
						if (fInfo.Exists)
						{
							fInfo.Attributes = FileAttributes.ReadOnly;
						}//if
					}					
				}//if
			}//finally

		}//SerializeObject()


		/// <summary>
		/// Deserialisiert einen Datensatz aus einem String
		/// </summary>
		/// <param name="type">Typ des Datensatzes</param>
		/// <param name="data">String Daten</param>
		/// <param name="checkCS">Checksumme vorhanden?</param>
		/// <returns>Objekt</returns>
		public static object DeserializeObject(Type type, string data, bool checkCS)
		{
			object res = null;
			StringReader strReader = new StringReader(data);

			XmlSerializer xmlDeserializer = new XmlSerializer(type);
			res = xmlDeserializer.Deserialize(strReader);
			if (res is BasicDataClass)
			{
				((BasicDataClass)res).OnAfterDeserialization();
			}//if

			if (checkCS)
			{
				if (res is IChecksum)
				{
					// The checksum is recomputed from the UTF-8 bytes of the given text, not from
					// a fresh serialization of the result.
					ulong cs = calcCS(new MemoryStream(Encoding.UTF8.GetBytes(data)));
					if (((IChecksum)res).GetCS() != cs)
					{
						MessageBox.Show(StringLoader.getInstance().LoadString("KEY_ERROR_INVALID_CS"), StringLoader.getInstance().LoadString("KEY_APPLICATION_TITLE"));
					}//if
				}//if
			}//if

			return res;
		}//DeserializeObject()


		/// <summary>
		/// deserialisiert einen Datensatz aus einer Datei
		/// </summary>
		/// <param name="type">Typ des Datensatzes</param>
		/// <param name="filename">Dateiname</param>
		/// <param name="leaveOpen">Datei offen lassen?</param>
		/// <param name="asReadOnly">als ReadOnly öffnen?</param>
		/// <param name="checkCS">Checksumme überprüfen</param>
		/// <returns>Objekt</returns>
		public static object DeserializeObject(Type type, string filename, bool leaveOpen, bool asReadOnly, bool checkCS)
		{
			object res = null;
			FileStream fStream = null;
			OpenFileListHelper heldItem = null;
			foreach (OpenFileListHelper item in m_openFileList)
			{
				if (item.filename == filename)
				{
					heldItem = item;
					fStream = item.fStream;
					break;
				}//if
			}//foreach

			try
			{
				XmlSerializer xmlDeserializer = new XmlSerializer(type);
				
				try
				{
					// A stream already in the list is used as is; it was rewound by whichever call
					// left it open.
					if (fStream == null)
					{
						if (asReadOnly)
						{
							fStream = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.Read);
						}
						else
						{
							fStream = new FileStream(filename, FileMode.Open, FileAccess.ReadWrite, FileShare.Read);
						}//if
					}//if
				}
				catch (Exception ex)
				{
					// If opening fails and the caller wants the file kept open, it is opened
					// read-only instead; IsWriteAble later reports this stream's CanWrite as
					// false.
					if (leaveOpen)
					{
						string extToLower = System.IO.Path.GetExtension(filename).ToLower();
						if (extToLower != ".sceo" &&
							extToLower != ".scpo")
						{
							MessageBox.Show(StringLoader.getInstance().LoadString("KEY_WARNING_READONLY"), StringLoader.getInstance().LoadString("KEY_APPLICATION_TITLE"));
						}//if
						fStream = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
					}
					else
					{
						throw ex;
					}//if
				}//try-catch

				res = xmlDeserializer.Deserialize(fStream);
				if (res is BasicDataClass)
				{
					((BasicDataClass)res).OnAfterDeserialization();
				}//if

				if (checkCS)
				{
					if (res is IChecksum)
					{
						fStream.Seek(0, SeekOrigin.Begin);
						// The whole file is copied into a buffer of exactly its length, so
						// GetBuffer in calcCS_SME sees no spare capacity.
						MemoryStream memStream = new MemoryStream((int)fStream.Length);
						memStream.SetLength(fStream.Length);
						fStream.Read(memStream.GetBuffer(), 0, (int)fStream.Length);
						ulong origCS = ((IChecksum)res).GetCS();
						ulong curCS = calcCS(memStream);

						if (origCS != curCS)
						{
							// When the plain checksum differs, a second variant computed over a
							// rewritten tail is tried before the mismatch message is shown; either
							// way the object is returned.
							curCS = calcCS_SME(memStream);
							if (origCS != curCS)
							{
								MessageBox.Show(StringLoader.getInstance().LoadString("KEY_ERROR_INVALID_CS"), StringLoader.getInstance().LoadString("KEY_APPLICATION_TITLE"));
							}//if
						}//if
					}//if
				}//if

				fStream.Flush();
				fStream.Seek(0, SeekOrigin.Begin);
			}
			catch (Exception e)
			{
				// On any failure the stream is closed and, if it came from the list, removed, so
				// no stale entry stays behind.
				if (fStream != null)
				{
					fStream.Close();
				}//if
				if (heldItem != null)
				{
					m_openFileList.Remove(heldItem);
				}//if

				throw e;
			}//try-catch

			// A stream that came from the list is already held there and stays open.
			if (leaveOpen)
			{
				if (heldItem == null)
				{
					OpenFileListHelper fListHelper = new OpenFileListHelper();
					fListHelper.filename = filename;
					fListHelper.fStream = fStream;
					m_openFileList.Add(fListHelper);
				}//if
			}
			else if (heldItem == null)
			{
				// Only streams opened by this call are closed; a held stream is left open even
				// when leaveOpen is false.
				fStream.Close();
			}//if

			return res;
		}//DeserializeObject()

		/// <summary>
		/// Serialisiert einen Datensatz nach String
		/// </summary>
		/// <param name="obj">Objekt</param>
		/// <returns>Datensatz als String</returns>
		public static string SerializeObject(object obj)
		{
			MemoryStream memStream = new MemoryStream();

			// Speichern der Daten
			XmlSerializer xmlSerializer = new XmlSerializer(obj.GetType());
			if (obj is BasicDataClass)
			{
				((BasicDataClass)obj).OnBeforeSerialization();
			}//if
			if (obj is IChecksum)
			{
				((IChecksum)obj).SetCS(calcCS(obj));
			}//if
			
			xmlSerializer.Serialize(memStream, obj);
			if (obj is BasicDataClass)
			{
				((BasicDataClass)obj).OnAfterSerialization();
			}//if
			memStream.Seek(0, SeekOrigin.Begin);

			// The XML bytes are read back as text by StreamReader, which detects the encoding from
			// the byte order mark the serializer wrote.
			return (new StreamReader(memStream)).ReadToEnd();
		}//SerializeObject()


		public static bool IsWriteAble(string filename)
		{
			bool res = false;

			// An empty name or a file that does not exist counts as writable; an existing file
			// counts as writable only when it is held in the list with a writable stream.
			if ((0 >= filename.Length) || (!File.Exists (filename)))
			{
				res = true;
			}
			else 
			{
				foreach (OpenFileListHelper item in m_openFileList)
				{
					if (item.filename == filename)
					{
						res = item.fStream.CanWrite;
						break;
					}//if
				}//foreach
			}

			return res;
		}//IsWriteAble()


		public static bool IsStillOpen(string filename)
		{
			bool res = false;

			foreach (OpenFileListHelper item in m_openFileList)
			{
				if (item.filename == filename)
				{
					res = true;
					break;
				}//if
			}//foreach

			return res;
		}//IsStillOpen()


		public static void CloseFile(string filename)
		{
			foreach (OpenFileListHelper item in m_openFileList)
			{
				if (item.filename == filename)
				{
					item.fStream.Close();
					// Removing inside the foreach is acceptable only because the loop breaks right
					// after.
					m_openFileList.Remove(item);
					if (System.IO.Path.GetExtension(filename).ToLower() == ".sceo")
					{
						FileInfo fInfo = new FileInfo(filename);
						if (fInfo.Exists)
						{
							fInfo.Attributes = FileAttributes.ReadOnly;
						}//if
					}
					break;
				}//if
			}//foreach

		}//CloseFile()


		public static ulong calcCS(object obj)
		{
			XmlSerializer xmlSerializer = new XmlSerializer(obj.GetType());
			MemoryStream memStream = new MemoryStream();			
			xmlSerializer.Serialize(memStream, obj);

			// Calls the private overload, because a MemoryStream argument is a better match than
			// object.
			return calcCS(memStream);
		}//calcCS()

		private static ulong calcCS(MemoryStream memStream)
		{
			byte[] data = memStream.ToArray();
			int count = data.Length - 4;

			// Scans backwards for the last "<cs>" tag; count ends at its start index, which is the
			// number of bytes covered, or -1 if the tag is missing.
			while ((count >= 0) && ((data[count] != '<')
					|| (data[count + 1] != 'c')
					|| (data[count + 2] != 's')
					|| (data[count + 3] != '>')))
			{
				count--;
			}//while

			memStream.Position = 0;
			data = new byte[4];
			int i = 0;
			ulong res = 0;
			do
			{
				i = memStream.Read(data, 0, 4);
				ulong tmp = 0;
				for (int r = 0; r < i; r++)
				{
					if (count > 0)
					{
						// Bytes are packed little-endian into 32-bit words, each XORed into the
						// result. With 6 bytes before the tag, the first word holds bytes 0 to 3
						// and the second holds only bytes 4 and 5, since count runs out after two
						// more bytes.
						tmp = tmp | (uint)(data[r] << (r * 8));
						count--;
					}//if
				}//for
				res = res ^ tmp;
			} while ((count > 0) && (i > 0));

			return res;
		}//calcCS()


		public static ulong calcCS_SME(MemoryStream memStream)
		{
			byte[] data = memStream.GetBuffer();
			int count = data.Length - 4;

			while ((count >= 0) && ((data[count] != '<')
					|| (data[count + 1] != 'c')
					|| (data[count + 2] != 's')
					|| (data[count + 3] != '>')))
			{
				count--;
			}//while

			// From the "<cs>" position on, the stream is overwritten with this fixed tail holding
			// a zero checksum and a closing element, and the whole stream is checksummed. The
			// passed stream is changed in place.
			string temp = "<cs>0</cs>\r\n</MeasurementList>";//Anschließend noch das Objekt ergänzen

			if (count > 0)
			{
				memStream.SetLength(count - 1 + temp.Length);
				memStream.Seek(count, SeekOrigin.Begin);
				foreach (char c in temp)
				{
					memStream.WriteByte((byte)c);
				}//foreach
			}//if

			memStream.Position = 0;
			data = new byte[4];
			int i = 0;
			ulong res = 0;
			do
			{
				i = memStream.Read(data, 0, 4);
				ulong tmp = 0;
				for (int r = 0; r < i; r++)
				{
					// Unlike calcCS, no byte limit applies here; every byte up to the end of the
					// rewritten stream is included.
					tmp = tmp | (uint)(data[r] << (r * 8));
				}//for
				res = res ^ tmp;
			} while (i > 0);

			return res;
		}//calcCS_SME()
	}
}//namespace SensoWin.Utilities
