// Stand-in for IWshRuntimeLibrary (Windows Script Host COM interop): WshShell.CreateShortcut and
// the shortcut properties the program uses. A shortcut is kept as "Key=Value" lines in the named
// file, so a shortcut saved here is read back by CreateShortcut.
using System.IO;

namespace IWshRuntimeLibrary
{
    public interface IWshShortcut
    {
        string TargetPath { get; set; }
        string Arguments { get; set; }
        string IconLocation { get; set; }
        string Description { get; set; }
        void Save();
    }

    public class WshShell
    {
        /// <summary>
        /// Returns the shortcut at path, with the properties of an existing file loaded.
        /// </summary>
        public object CreateShortcut(string path)
        {
            Shortcut shortcut = new Shortcut(path);
            if (File.Exists(path))
            {
                foreach (string line in File.ReadAllLines(path))
                {
                    int eq = line.IndexOf('=');
                    string value = (eq < 0) ? "" : line.Substring(eq + 1);
                    switch ((eq < 0) ? line : line.Substring(0, eq))
                    {
                        case "TargetPath": shortcut.TargetPath = value; break;
                        case "Arguments": shortcut.Arguments = value; break;
                        case "IconLocation": shortcut.IconLocation = value; break;
                        case "Description": shortcut.Description = value; break;
                    }
                }
            }
            return shortcut;
        }

        private class Shortcut : IWshShortcut
        {
            private readonly string m_path;

            public Shortcut(string path)
            {
                m_path = path;
            }

            public string TargetPath { get; set; } = "";
            public string Arguments { get; set; } = "";
            public string IconLocation { get; set; } = "";
            public string Description { get; set; } = "";

            public void Save()
            {
                File.WriteAllLines(m_path, new[] { "TargetPath=" + TargetPath, "Arguments=" + Arguments,
                    "IconLocation=" + IconLocation, "Description=" + Description });
            }
        }
    }
}
