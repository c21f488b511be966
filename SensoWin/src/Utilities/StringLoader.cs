using System;
using System.Resources;
using System.Collections;
using System.IO;

namespace SensoWin.Utilities
{
	/// <summary>
	/// Summary description for StringLoader.
	/// </summary>
	class StringLoader
	{
        /// <summary>
        /// Created lazily by getInstance without locking.
        /// </summary>
        static private StringLoader  m_me = null;
		private System.Collections.Specialized.StringDictionary m_stringList = new System.Collections.Specialized.StringDictionary();

		/// <summary>
		/// Constructor
		/// </summary>
		private StringLoader()
		{
			string currentDirectory = System.Windows.Forms.Application.ExecutablePath;

			// The language setting is used directly as a file name next to the executable.
			string filename = BasicSettings.getInstance().language;
			try
			{
				// Any failure while reading either file is swallowed, leaving the strings loaded
				// so far; missing keys then come back as the key itself.
				ResXResourceReader rsxr = new ResXResourceReader(Path.GetDirectoryName(currentDirectory) + "\\" + filename);

				IDictionaryEnumerator id = rsxr.GetEnumerator();
				while (id.MoveNext())
				{
					// StringDictionary.Add throws on a duplicate key, which ends loading; a key
					// present in both files stops Manufacturer.resx loading at that point.
					m_stringList.Add(id.Key.ToString(), id.Value.ToString());
				}//while
				id.Reset();

				//Manufacturer
				rsxr = new ResXResourceReader(Path.GetDirectoryName(currentDirectory) + ClientConfiguration.ClientResourcesPath + @"\Manufacturer.resx");

				id = rsxr.GetEnumerator();
				while (id.MoveNext())
				{
					m_stringList.Add(id.Key.ToString(), id.Value.ToString());
				}//while
				id.Reset();
			}
			catch (Exception)
			{
			}//try-catch
		}//StringLoader()

        /// <summary>
        /// Stringloader herstellen
        /// </summary>
        public static StringLoader getInstance()
        {
            if (m_me == null)
            {
                m_me = new StringLoader();
            }//if

            return m_me;
        }//getInstance()


		/// <summary>
		/// loads text-strings by key 
		/// </summary>
		/// <param name="strKey"></param>
		/// <returns>returns the string if found, else the key</returns>
		public string LoadString(string strKey)
		{
			// StringDictionary keys are case-insensitive, so lookups ignore case.
			string res = m_stringList[strKey];
			if (null == res)
			{
				res = strKey;
			}//if
            			
			return res;
		}//LoadString()

		/// <summary>
		/// loads text-string by an enumeration value
		/// </summary>
		/// <param name="strEnum">enumeration value</param>
		/// <returns>the text</returns>
		public string LoadEnumString(string strEnum)
		{
			// An enum value "Foo" is looked up as "KEY_Foo".
			return LoadString("KEY_"+strEnum);
		}//LoadEnumString()

	}//StringLoader class
}//namespace SensoWin.Utilities
