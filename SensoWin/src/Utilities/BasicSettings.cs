/*
 * Keeps the application's user preferences (chart scaling, cursor, connection, printing, language,
 * recent files, device lists) in one shared instance. getInstance loads it on first use from
 * set.xml in the settings folder under the user's Personal folder, and SerializeObject writes it
 * back to that path. If loading throws, the instance falls back to defaults, with a language
 * matched to the current culture. Several list properties scan the executable's folder for
 * language files at each read; they and the Color property are left out of the XML, and the cursor
 * colour is saved as a packed uint instead.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Globalization;
using System.Xml.Serialization;
using System.Drawing.Printing;
using System.Xml;

#endregion

namespace SensoWin.Utilities {
	/// <summary>
	/// Public read/write properties make up the stored XML; members marked [XmlIgnore], and
	/// read-only properties such as measureDefaultDir, are rebuilt instead of stored.
	/// </summary>
	[Serializable]
	public class BasicSettings {
		public enum YSkalMode { eZeroToMax, eAutoSkal };
		public enum YCombineMode { eSameUnit, eSameUnitRange, eSingle };
		private YSkalMode m_ySkalMode = YSkalMode.eAutoSkal;
		public YSkalMode ySkalMode {
			get { return m_ySkalMode; }
			set { m_ySkalMode = value; }
		}
		private YCombineMode m_yCombineMode = YCombineMode.eSameUnit;
		public YCombineMode yCombineMode {
			get { return m_yCombineMode; }
			set { m_yCombineMode = value; }
		}

		private bool m_expertMode = false;
		public bool expertMode {
			get { return m_expertMode; }
			set { m_expertMode = value; }
		}
		/// <summary>
		/// Both fields run the DefaultMeasurePath getter, so building an instance creates folders
		/// and scans the measure folder recursively twice.
		/// </summary>
		private string m_measureDefaultDir = DefaultMeasurePath;
		private string m_measureDir = DefaultMeasurePath;
		public string measureDir {
			get { return m_measureDir; }
			set { m_measureDir = value; }
		}
		public string measureDefaultDir {
			get { return m_measureDefaultDir; }
		}
		/// <summary>
		/// Works as a path only because measureDefaultDir ends in a backslash, as
		/// DefaultMeasurePath's result does.
		/// </summary>
		public string changeDetectDefaultDir {
			get { return measureDefaultDir + @"ChangeDetectionCopy\"; }
		}

		/// <summary>
		/// Deletes only the files directly in the folder, not subfolders; a file that can't be
		/// deleted is skipped so the rest are still removed. LoadSettingsFile calls this after a
		/// successful load.
		/// </summary>
		public void clearChangeDetectionFiles() {
			// remove List of last measurement with ChechChanges ...
			var dir = new DirectoryInfo(changeDetectDefaultDir);
			if (dir.Exists) {
				var files = dir.GetFiles();
				if (files.Length > 0) {
					foreach (var file in files) {
						try {
							file.Delete();
						} catch (Exception) { }
					}
				}
			}
		}
		public string language {
			get { return m_language; }
			set { m_language = value; }
		}
		/// <summary>
		/// Takes the text between the last '_' and the last '.': "LangResource_de.resx" gives
		/// idFrom 13 and idTo 15, so Substring(13, 2) is "de". Without a '_' before a '.' it
		/// returns "en", and a null language throws.
		/// </summary>
		public string language_id {
			get {
				int idFrom = m_language.LastIndexOf('_') + 1;
				int idTo = m_language.LastIndexOf('.');
				if (idFrom > 0 && idTo > idFrom) {
					return m_language.Substring(idFrom, idTo - idFrom);
				}
				else
					return "en";
			}
		}
		private string m_language = "LangResource_en.resx";
		[XmlIgnore]
		public string[] languageList {
			get {
				string dir = Path.GetDirectoryName(Application.ExecutablePath);
				String[] files = Directory.GetFiles(dir, "LangResource_*.resx");
				if (files != null)
					for (int i = 0; i < files.Length; i++)
						files[i] = Path.GetFileName(files[i]);
				return files;
			}
		}
		[XmlIgnore]
		public string[] deviceSMELanguageList {
			get {
				string dir = Path.GetDirectoryName(Application.ExecutablePath);
				return Directory.GetFiles(dir, "*.s19");
			}
		}
		[XmlIgnore]
		public string[] deviceSMPLanguageList {
			get {
				string dir = Path.GetDirectoryName(Application.ExecutablePath);
				var files = Directory.GetFiles(dir, "LangResource_*.xml");
				List<string> res = new List<string>();
				if (files != null) {
					for (int i = 0; i < files.Length; i++) {
						string fileName = getLanguageString(files[i]);
						if (fileName.Length > 0)
							res.Add(files[i] + " (" + fileName + ")");
					}
				}
				return res.ToArray();
			}
		}
		[XmlIgnore]
		public string[] deviceSMCLanguageList {
			get {
				string dir = Path.GetDirectoryName(Application.ExecutablePath);
				var files = Directory.GetFiles(dir, "LangResource_*.xml");
				List<string> res = new List<string>();
				if (files != null) {
					for (int i = 0; i < files.Length; i++) {
						string fileName = getLanguageString(files[i]);
						if (fileName.Length > 0)
							res.Add(files[i] + " (" + fileName + ")");
					}
				}
				return res.ToArray();
			}
		}
		[XmlIgnore]
		public string[] deviceSMCompactLanguageList {
			get {
				string dir = Path.GetDirectoryName(Application.ExecutablePath);
				var files = Directory.GetFiles(dir, "LangResource_*.xml");
				List<string> res = new List<string>();
				if (files != null) {
					for (int i = 0; i < files.Length; i++) {
						string fileName = getLanguageString(files[i]);
						if (fileName.Length > 0)
							res.Add(files[i] + " (" + fileName + ")");
					}
				}
				return res.ToArray();
			}
		}
		[XmlIgnore]
		public string[] deviceSMLanguageList {
			get {
				string dir = Path.GetDirectoryName(Application.ExecutablePath);
				var files = Directory.GetFiles(dir, "LanguageResourceSM_*.xml");
                List<string> res = new List<string>();
				if (files != null) {
					for (int i = 0; i < files.Length; i++) {
						string fileName = getLanguageString(files[i]);
						if (fileName.Length>0) 
							res.Add(files[i]+" ("+fileName+")");
					}
				}
                return res.ToArray();
			}
		}

		/// <summary>
		/// Returns the name attribute of the root &lt;language&gt; element, but only when the
		/// document has at least one &lt;string&gt; element somewhere. Any failure, such as an
		/// unreadable file, a different root element (null node) or a missing attribute, yields "".
		/// </summary>
		public string getLanguageString(string file) {
			string res = "";
			try {
				XmlDocument doc = new XmlDocument();
				doc.Load(file);
				if (doc.SelectNodes("//string").Count > 0) {
					var node = doc.SelectSingleNode("/language");
					res = node.Attributes["name"].Value;
                    // The locale value is not used, but if the attribute is missing this line
                    // throws and the catch clears the name already read, so files without locale
                    // are left out of the lists.
                    var lang = node.Attributes["locale"].Value;
				}
			}
			catch (Exception) {
				res = "";
			}
			return res;
		}
		private bool m_mouseViewActive = false;
		public bool mouseViewActive {
			get { return m_mouseViewActive; }
			set { m_mouseViewActive = value; }
		}
		private int m_onlineFilter = 300;
		public int onlineFilter {
			get { return m_onlineFilter; }
			set { m_onlineFilter = value; }
		}
		private bool m_cursorVisible = false;
		public bool cursorVisible {
			get { return m_cursorVisible; }
			set { m_cursorVisible = value; }
		}
		private bool m_cursorYDirFree = false;
		public bool cursorYDirFree {
			get { return m_cursorYDirFree; }
			set { m_cursorYDirFree = value; }
		}
		private bool m_cursorBigCross = true;
		public bool cursorBigCross {
			get { return m_cursorBigCross; }
			set { m_cursorBigCross = value; }
		}
		private int m_cursorWidth = 1;
		public int cursorWidth {
			get { return m_cursorWidth; }
			set { m_cursorWidth = value; }
		}
		private Color m_cursorColor = Color.Blue;
		[XmlIgnore]
		public Color cursorColor {
			get { return m_cursorColor; }
			set { m_cursorColor = value; }
		}
		/// <summary>
		/// Packs the colour as A in the low byte, then R, G and B in the high byte. Color.Blue (A
		/// 255, R 0, G 0, B 255) becomes 0xFF0000FF; the setter unpacks in the same order. This is
		/// not the byte order of Color.ToArgb.
		/// </summary>
		public uint cursorColorSerialized {
			get { return (uint)m_cursorColor.A | ((uint)m_cursorColor.R << 8) | ((uint)m_cursorColor.G << 16) | ((uint)m_cursorColor.B << 24); }
			set { m_cursorColor = Color.FromArgb((int)(value & 0x000000FF), (int)((value & 0x0000FF00) >> 8), (int)((value & 0x00FF0000) >> 16), (int)((value & 0xFF000000) >> 24)); }
		}
		private List<string> m_lastFilesList = new List<string>();
		public List<string> lastFilesList {
			get { return m_lastFilesList; }
			set { m_lastFilesList = value; }
		}
		private List<string> m_connectedSequences = new List<string>();
		public List<string> connectedSequences {
			get { return m_connectedSequences; }
			set { m_connectedSequences = value; }
		}
		public const int MaxLastRecentFiles = 4;
		/// <summary>
		/// A new file goes to the front, and the list is cut back to four by removing index 4:
		/// [a,b,c,d] plus e gives [e,a,b,c,d], then [e,a,b,c]. A file already listed (exact,
		/// case-sensitive match) stays where it is and is not moved to the front.
		/// </summary>
		public void addLastRecentFile(string file) {
			if (!m_lastFilesList.Contains(file)) {
				m_lastFilesList.Insert(0, file);
				while (m_lastFilesList.Count > MaxLastRecentFiles) {
					m_lastFilesList.RemoveAt(MaxLastRecentFiles);
				}
			}
		}
		/// <summary>
		/// Removes the first equal entry only; an unknown file leaves the list unchanged.
		/// </summary>
		public void removeLastRecentFile(string file) {
			m_lastFilesList.Remove(file);
		}
		private int m_transmissionRate = 300;
		public int transmissionRate {
			get { return m_transmissionRate; }
			set { m_transmissionRate = value; }
		}
		private bool m_ShowDecimalPlaces = true;
		public bool ShowDecimalPlaces {
			get { return m_ShowDecimalPlaces; }
			set { m_ShowDecimalPlaces = value; }
		}
		private bool m_AutoSave = true;
		public bool AutoSave {
			// Reads always give true; the setter stores into m_AutoSave, but no code here reads
			// that field.
			get { return true; }
			set { m_AutoSave = value; }
		}
		private bool m_AutoRepeat = false;
		public bool AutoRepeat {
			get { return m_AutoRepeat; }
			set { m_AutoRepeat = value; }
		}
		private bool m_ToolBarVisible = true;
		public bool ToolBarVisible {
			get { return m_ToolBarVisible; }
			set { m_ToolBarVisible = value; }
		}
		private bool m_StatusBarVisible = true;
		public bool StatusBarVisible {
			get { return m_StatusBarVisible; }
			set { m_StatusBarVisible = value; }
		}
		private bool m_SymbolBarVisible = true;
		public bool SymbolBarVisible {
			get { return m_SymbolBarVisible; }
			set { m_SymbolBarVisible = value; }
		}
		private bool m_EthernetActive = true;
		public bool EthernetActive {
			get { return m_EthernetActive; }
			set { m_EthernetActive = value; }
		}
		private bool m_USBActive = true;
		public bool USBActive {
			get { return m_USBActive; }
			set { m_USBActive = value; }
		}
		private string m_EthernetIPAdr = "255.255.255.255";
		public string EthernetIPAdr {
			get { return m_EthernetIPAdr; }
			set { m_EthernetIPAdr = value; }
		}
		private bool m_EthernetAskAdr = false;
		public bool EthernetAskAdr {
			get { return m_EthernetAskAdr; }
			set { m_EthernetAskAdr = value; }
		}
		private ushort m_EthernetTimeout = 200;
		public ushort EthernetTimeout {
			get { return m_EthernetTimeout; }
			set { m_EthernetTimeout = value; }
		}
		private ushort m_EthernetPort1 = 12345;
		public ushort EthernetPort1 {
			get { return m_EthernetPort1; }
			set { m_EthernetPort1 = value; }
		}
		private ushort m_EthernetPort2 = 12346;
		public ushort EthernetPort2 {
			get { return m_EthernetPort2; }
			set { m_EthernetPort2 = value; }
		}
		private string m_LastUsedDeviceName = "";
		public string LastUsedDeviceName {
			get { return m_LastUsedDeviceName; }
			set { m_LastUsedDeviceName = value; }
		}
		private bool m_IgnoreMaxMeasureTime = false;
		public bool IgnoreMaxMeasureTime {
			get { return m_IgnoreMaxMeasureTime; }
			set { m_IgnoreMaxMeasureTime = value; }
		}

		private bool m_PrintLandscape = true;
		public bool PrintLandscape {
			get { return m_PrintLandscape; }
			set { m_PrintLandscape = value; }
		}
		private bool m_PrintColor = true;
		public bool PrintColor {
			get { return m_PrintColor; }
			set { m_PrintColor = value; }
		}
		private int m_PrintMarginTop = 100;
		public int PrintMarginTop {
			get { return m_PrintMarginTop; }
			set { m_PrintMarginTop = value; }
		}
		private int m_PrintMarginBottom = 100;
		public int PrintMarginBottom {
			get { return m_PrintMarginBottom; }
			set { m_PrintMarginBottom = value; }
		}
		private int m_PrintMarginLeft = 100;
		public int PrintMarginLeft {
			get { return m_PrintMarginLeft; }
			set { m_PrintMarginLeft = value; }
		}
		private int m_PrintMarginRight = 100;
		public int PrintMarginRight {
			get { return m_PrintMarginRight; }
			set { m_PrintMarginRight = value; }
		}

		private int m_PrintPaperSizeRawKind = -1;
		public int PrintPaperSizeRawKind {
			get { return m_PrintPaperSizeRawKind; }
			set { m_PrintPaperSizeRawKind = value; }
		}

		private int m_PrintPaperSourceRawKind = -1;
		public int PrintPaperSourceRawKind {
			get { return m_PrintPaperSourceRawKind; }
			set { m_PrintPaperSourceRawKind = value; }
		}
		private short m_PrintCopies = 1;
		public short PrintCopies {
			get { return m_PrintCopies; }
			set { m_PrintCopies = value; }
		}
		private bool m_PrintCollate = true;
		public bool PrintCollate {
			get { return m_PrintCollate; }
			set { m_PrintCollate = value; }
		}
		private int m_PrintFromPage = 0;
		public int PrintFromPage {
			get { return m_PrintFromPage; }
			set { m_PrintFromPage = value; }
		}
		private int m_PrintToPage = int.MaxValue;
		public int PrintToPage {
			get { return m_PrintToPage; }
			set { m_PrintToPage = value; }
		}
		private int m_PrintPrintRange = 0;
		public int PrintPrintRange {
			get { return m_PrintPrintRange; }
			set { m_PrintPrintRange = value; }
		}
		private string m_PrinterName = "";
		public string PrinterName {
			get { return m_PrinterName; }
			set { m_PrinterName = value; }
		}
		private string m_VncPath = "";
		public string VncPath {
			get { return m_VncPath; }
			set { m_VncPath = value; }
		}
		/// <summary>
		/// The default has no trailing backslash, unlike SettingsPath.
		/// </summary>
		private string m_WorkspacePath = BasicSettings.SettingsPath + @"Workspace";
		public string WorkspacePath {
			get { return m_WorkspacePath; }
			set {
				// Only a doubled backslash right before "Workspace" is collapsed, for example
				// "C:\Data\\Workspace" becomes "C:\Data\Workspace"; other doubled separators stay.
				// A null value throws at Contains.
				if (value.Contains(@"\\Workspace")) {
					value = value.Replace(@"\\Workspace", @"\Workspace");
					m_WorkspacePath = value;
				} else {
					m_WorkspacePath = value;
				}
			}
		}

		private string m_VncArgs = "";
		public string VncArgs {
			get { return m_VncArgs; }
			set { m_VncArgs = value; }
		}

		/// <summary>
		/// These four lists have no initializer, so they are null until assigned by loading or by a
		/// caller.
		/// </summary>
		private List<string> m_DevicesNames;
		public List<string> DevicesNames {
			get { return m_DevicesNames;  }
			set { m_DevicesNames = value; }
		}
		private List<string> m_DevicesIPs;
		public List<string> DevicesIPs {
			get { return m_DevicesIPs; }
			set { m_DevicesIPs = value; }
		}

		private List<string> m_DevicesSerialNumber;
		public List<string> DevicesSerialNumber {
			get { return m_DevicesSerialNumber; }
			set { m_DevicesSerialNumber = value; }
		}
		private List<string> m_DevicesType;
		public List<string> DevicesType {
			get { return m_DevicesType; }
			set { m_DevicesType = value; }
		}

		[NonSerialized] private static BasicSettings m_me;
		private const string SettingFileName = "set.xml";

		/// <summary>
		/// Method that returns a Singelton Instance of the BasicSettings Class.
		/// </summary>
		/// <returns>The BasicSettings Instance.</returns>
		static public BasicSettings getInstance() {
			// The first call loads from disk; every later call returns the same object, so changes
			// made anywhere are seen everywhere but reach the file only through SerializeObject.
			if (m_me == null) {
				m_me = LoadSettingsFile(BasicSettings.SettingsPath + SettingFileName);
			}
			return m_me;
		}

		public static string SettingsPath {
			get {
				// Built anew on each read and always ends in a backslash, so file names can be
				// appended directly.
				return System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + @"\" + ClientConfiguration.ClientNameVersion + @"\";
			}
		}

		public static string DefaultMeasurePath {
			get {
				// Makes sure the base folder and its tmp and ChangeDetectionCopy subfolders exist;
				// a failure to create one is rethrown to the caller.
				string res =  System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + @"\" + ClientConfiguration.ClientNameVersion + @"\";
				if (!Directory.Exists(res))
					try {
                        Directory.CreateDirectory(res);
					} catch (Exception ) {
						
						throw;
					}
                if (!Directory.Exists(res + "tmp\\"))
                    try {
                        Directory.CreateDirectory(res + "tmp\\");
                    } catch (Exception) {

                        throw;
                    }

                if (!Directory.Exists(res + "ChangeDetectionCopy\\"))
                    try {
                        Directory.CreateDirectory(res + "ChangeDetectionCopy\\");
                    } catch (Exception) {

                        throw;
                    }
                // path for demo files -> search for files, first one with demo in path
                try {
                    List<String> files = new List<string>();
                    addFile(res, "*.scem", files);
                    foreach (String str in files) {
                        if (str.ToLower().Contains(@"\demo\")) {
                            res = str.Substring(0, str.ToLower().IndexOf("demo\\"));
                            break;
                        }
                    }
                } catch (Exception) { }

				return res;
			}
		}

		/// <summary>
		/// Depth-first: the matches in a folder are added before its subfolders are searched. A
		/// folder that denies access is skipped, keeping the files already found; other exceptions
		/// go to the caller.
		/// </summary>
		private static void addFile(String path, String pattern, IList<String> files) {
            try {
                foreach (string file in Directory.GetFiles(path, pattern))
                    files.Add(file);
                foreach (string pth in Directory.GetDirectories(path))
                    addFile(pth, pattern, files);
            } catch (UnauthorizedAccessException) { }  // e.g. for "% System Volume Information"
        }

        /// <summary>
        /// static method to save a BasicSettings object to a XML file.
        /// </summary>
        public static void SerializeObject(BasicSettings obj) {
			// Creates the folder first so the save can't fail for a missing folder; the path
			// matches the one getInstance loads.
			if (!Directory.Exists(SettingsPath))
				Directory.CreateDirectory(SettingsPath);
            SaveSettingsFile(obj, SettingsPath + SettingFileName);
        }

        /// <summary>
        /// static method to load a BasicSettings object from a XML file.
        /// </summary>
		public static BasicSettings LoadSettingsFile(string fileName) {
			BasicSettings settings;
			try {
				// A successful load clears the change-detection copies; any exception from the
				// load or the clearing switches to a new default instance.
				settings = (BasicSettings)SerializationHelper.DeserializeObject(typeof(BasicSettings), fileName, false, true, true);
				settings.clearChangeDetectionFiles();
			}
			catch (Exception) {
				settings = new BasicSettings();
				// neu anlegen mit defauls. 
				String selLang = CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
				foreach (string lang in settings.languageList) {
					if (selLang == lang.Substring("LangResource_".Length, 2).ToLower()) {// LangResource_ raus
						settings.language = lang;
						break;
					}
				}
			}
			return settings;
		}
		public string helpFile {
			get {
				// "LangResource_de.resx" becomes "de.chm" and is kept; every other language falls
				// back to "en.chm". A language value shorter than the prefix throws.
				String lang = language.Substring("LangResource_".Length);
                lang = lang.Replace(".resx",".chm");
				if (lang != "de.chm")
					lang = "en.chm";
				return Path.GetDirectoryName(Application.ExecutablePath) + @ClientConfiguration.ClientResourcesPath+@"\HelpFiles\"+"HDAS7-Help_"+ lang;
			}
		}
		/// <summary>
		/// static method to save a BasicSettings object to a XML file.
		/// </summary>
		public static void SaveSettingsFile(BasicSettings settings, string fileName) {
			// Unlike SerializeObject, this writes to the given path without making sure its folder
			// exists.
			SerializationHelper.SerializeObject(settings, fileName, true, false);
		}
	}
}
