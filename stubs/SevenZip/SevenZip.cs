// Stand-in for SevenZipSharp (namespace SevenZip) as called by SensoWin's file manager: pack a folder
// into a 7z archive, list an archive's entries and extract it, with progress events. The work is done
// by 7-Zip's command line program 7zz (Debian package 7zip).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;

namespace SevenZip
{
    public enum OutArchiveFormat
    {
        SevenZip
    }

    public enum CompressionMode
    {
        Create
    }

    public class ProgressEventArgs : EventArgs
    {
        public ProgressEventArgs(byte percentDone)
        {
            PercentDone = percentDone;
        }

        public byte PercentDone { get; private set; }
    }

    public struct ArchiveFileInfo
    {
        public string FileName { get; internal set; }
    }

    public class SevenZipCompressor
    {
        public OutArchiveFormat ArchiveFormat { get; set; }

        public CompressionMode CompressionMode { get; set; }

        public string TempFolderPath { get; set; }

        public event EventHandler<ProgressEventArgs> Compressing;

        /// <summary>
        /// Nothing to load: 7zz is taken from the PATH.
        /// </summary>
        public static void SetLibraryPath(string libraryPath)
        {
        }

        /// <summary>
        /// Packs the contents of directory (without the folder itself) into archiveName. The
        /// top-level files go in first and the sub-folders after them: 7-Zip lists folders first,
        /// then files in the order they entered the archive, so a project folder lists as
        /// measurements, media, templates, name.json, then the files inside the folders.
        /// </summary>
        public void CompressDirectory(string directory, string archiveName)
        {
            directory = SevenZipTool.LocalPath(directory);
            archiveName = Path.GetFullPath(SevenZipTool.LocalPath(archiveName));
            if (CompressionMode == CompressionMode.Create)
            {
                File.Delete(archiveName);
            }
            string[][] groups = { Directory.GetFiles(directory), Directory.GetDirectories(directory) };
            foreach (string[] group in groups.Where(g => g.Length > 0))
            {
                List<string> args = new List<string> { "a", "-t7z", "-bso0", "-bsp1" };
                if (!string.IsNullOrEmpty(TempFolderPath))
                {
                    args.Add("-w" + SevenZipTool.LocalPath(TempFolderPath));
                }
                args.Add(archiveName);
                args.AddRange(group.Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal));
                SevenZipTool.Run(args, directory, p => Compressing?.Invoke(this, new ProgressEventArgs(p)));
            }
        }
    }

    public class SevenZipExtractor
    {
        private readonly string m_archive;

        /// <summary>
        /// Lists the archive at once, so an unreadable archive throws here. The file is not kept
        /// open.
        /// </summary>
        public SevenZipExtractor(string archiveFullName)
        {
            m_archive = Path.GetFullPath(SevenZipTool.LocalPath(archiveFullName));
            string listing = SevenZipTool.Run(new[] { "l", "-slt", "-ba", m_archive }, null, null);
            ArchiveFileData = new ReadOnlyCollection<ArchiveFileInfo>(listing.Split('\n')
                .Where(line => line.StartsWith("Path = "))
                .Select(line => new ArchiveFileInfo { FileName = line.Substring(7).TrimEnd('\r') })
                .ToList());
        }

        /// <summary>
        /// The entries in the order the archive stores them.
        /// </summary>
        public ReadOnlyCollection<ArchiveFileInfo> ArchiveFileData { get; private set; }

        public event EventHandler<ProgressEventArgs> Extracting;

        public void ExtractArchive(string directory)
        {
            SevenZipTool.Run(new[] { "x", "-y", "-bso0", "-bsp1", "-o" + SevenZipTool.LocalPath(directory), m_archive },
                null, p => Extracting?.Invoke(this, new ProgressEventArgs(p)));
        }
    }

    internal static class SevenZipTool
    {
        /// <summary>
        /// Windows-style separators in the callers' paths become the local ones, since 7zz does not
        /// go through Mono's path mapping.
        /// </summary>
        internal static string LocalPath(string path)
        {
            return Path.DirectorySeparatorChar == '\\' ? path : path.Replace('\\', Path.DirectorySeparatorChar);
        }

        /// <summary>
        /// Runs 7zz and returns its output. Each "NN%" it prints goes to progress, and 100 once it
        /// has succeeded; a failure throws IOException with 7zz's error text.
        /// </summary>
        internal static string Run(IEnumerable<string> args, string workingDirectory, Action<byte> progress)
        {
            ProcessStartInfo info = new ProcessStartInfo("7zz", string.Join(" ", args.Select(a => "\"" + a.Replace("\"", "\\\"") + "\"")));
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            info.RedirectStandardError = true;
            info.WorkingDirectory = workingDirectory ?? "";
            using (Process process = Process.Start(info))
            {
                System.Threading.Tasks.Task<string> errors = process.StandardError.ReadToEndAsync();
                StringBuilder output = new StringBuilder();
                int number = -1;
                int c;
                while ((c = process.StandardOutput.Read()) >= 0)
                {
                    output.Append((char)c);
                    if (c >= '0' && c <= '9')
                    {
                        number = (number < 0 ? 0 : number * 10) + (c - '0');
                        continue;
                    }
                    if (c == '%' && number >= 0 && number <= 100 && progress != null)
                    {
                        progress((byte)number);
                    }
                    number = -1;
                }
                process.WaitForExit();
                if (process.ExitCode != 0)
                {
                    throw new IOException("7zz failed (" + process.ExitCode + "): " + errors.Result.Trim());
                }
                if (progress != null)
                {
                    progress(100);
                }
                return output.ToString();
            }
        }
    }
}
