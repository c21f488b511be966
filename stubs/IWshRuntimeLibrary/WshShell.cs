// Stand-in for the Windows Script Host shortcut interop (IWshRuntimeLibrary) used by SensoWin's
// Sequence.ManageLink for a job's desktop shortcut. A shortcut file here is plain text, one
// "Name=Value" line per property, so a saved shortcut can be found again by its target and arguments.
using System.Collections.Generic;
using System.IO;
using System.Linq;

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
        /// Opens the shortcut at pathLink, or a new empty one when there is none; a file that is
        /// not a shortcut throws.
        /// </summary>
        public object CreateShortcut(string pathLink)
        {
            return new Shortcut(pathLink);
        }

        private sealed class Shortcut : IWshShortcut
        {
            private readonly string m_path;
            private readonly Dictionary<string, string> m_values = new Dictionary<string, string>();

            internal Shortcut(string path)
            {
                m_path = path;
                if (File.Exists(path))
                {
                    foreach (string line in File.ReadAllLines(path))
                    {
                        int separator = line.IndexOf('=');
                        if (separator < 1)
                        {
                            throw new InvalidDataException(path + " is not a shortcut.");
                        }
                        m_values[line.Substring(0, separator)] = line.Substring(separator + 1);
                    }
                }
            }

            public string TargetPath { get { return get("TargetPath"); } set { m_values["TargetPath"] = value; } }
            public string Arguments { get { return get("Arguments"); } set { m_values["Arguments"] = value; } }
            public string IconLocation { get { return get("IconLocation"); } set { m_values["IconLocation"] = value; } }
            public string Description { get { return get("Description"); } set { m_values["Description"] = value; } }

            public void Save()
            {
                File.WriteAllLines(m_path, m_values.Select(v => v.Key + "=" + v.Value));
            }

            private string get(string name)
            {
                string value;
                return m_values.TryGetValue(name, out value) ? value : "";
            }
        }
    }
}
