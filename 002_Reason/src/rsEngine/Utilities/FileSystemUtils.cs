using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace Reason.rsEngine.Utilities
{
    /// <summary>File and path helpers of the engine. Paths may be Windows paths (drive letter, backslashes).</summary>
    public static partial class FileSystemUtils
    {
        private static readonly string[] scriptExtensions = { ".bat", ".cmd", ".js", ".jse", ".vbs", ".vbe", ".wsf", ".wsh", ".ps1", ".hta" };

        /// <summary>The file's text, or "" when it can't be read.</summary>
        public static string readFile(string filePath)
        {
            try { return File.ReadAllText(filePath); }
            catch { return ""; }
        }

        /// <summary>Up to count bytes from the start of the file; an empty buffer when it can't be read.</summary>
        public static byte[] getFileBuffer(string filePath, int count)
        {
            try
            {
                using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
                {
                    byte[] buffer = new byte[Math.Min(count, fs.Length)];
                    int read = 0;
                    while (read < buffer.Length) { int n = fs.Read(buffer, read, buffer.Length - read); if (n == 0) break; read += n; }
                    return buffer;
                }
            }
            catch { return new byte[0]; }
        }

        public static bool isScriptExtension(string filePath)
        {
            return scriptExtensions.Contains(Path.GetExtension(filePath).ToLower());
        }

        /// <summary>Strips surrounding quotes and spaces (removeQuotes) and expands %VARIABLES% (expandVariables).</summary>
        public static string CleanFilePath(string filePath, bool removeQuotes, bool expandVariables)
        {
            string path = (filePath ?? "").Trim();
            if (removeQuotes) path = path.Trim('"').Trim();
            if (expandVariables) path = Environment.ExpandEnvironmentVariables(path);
            return path;
        }

        /// <summary>Splits a command line into the file it runs and its arguments: a quoted file first, else the
        /// shortest leading part that is an existing file or ends in an executable extension.</summary>
        public static void resolveFilePathArguments(string commandLine, out string filePath, out string arguments)
        {
            string line = Environment.ExpandEnvironmentVariables((commandLine ?? "").Trim());
            filePath = line;
            arguments = "";
            if (line.StartsWith("\""))
            {
                int end = line.IndexOf('"', 1);
                if (end > 0)
                {
                    filePath = line.Substring(1, end - 1);
                    arguments = line.Substring(end + 1).Trim();
                }
                return;
            }
            Match m = Regex.Match(line, @"^(.+?\.(exe|com|bat|cmd|msi|dll|scr))(\s+|$)(.*)$", RegexOptions.IgnoreCase);
            for (int space = line.IndexOf(' '); space > 0; space = line.IndexOf(' ', space + 1))
            {
                if (File.Exists(line.Substring(0, space)))
                {
                    filePath = line.Substring(0, space);
                    arguments = line.Substring(space + 1).Trim();
                    return;
                }
            }
            if (m.Success)
            {
                filePath = m.Groups[1].Value;
                arguments = m.Groups[4].Value.Trim();
            }
        }

        /// <summary>The full path of a file given with quotes, %VARIABLES% or without a folder (then searched in the
        /// system folders and PATH); the cleaned text when nothing is found.</summary>
        public static object resolveFilePath(string filePath)
        {
            string path = CleanFilePath(filePath, true, true);
            if (path.Length == 0 || IsAbsolutePath(path) || File.Exists(path)) return path;
            List<string> folders = new List<string> { Environment.SystemDirectory, Environment.GetFolderPath(Environment.SpecialFolder.Windows) };
            folders.AddRange((Environment.GetEnvironmentVariable("PATH") ?? "").Split(Path.PathSeparator));
            foreach (string folder in folders.Where(f => f.Length > 0))
            {
                string candidate = Path.Combine(folder, path);
                if (File.Exists(candidate)) return candidate;
            }
            return path;
        }

        /// <summary>True for a path with a drive (C:\), a UNC share (\\server) or a root of this system.</summary>
        public static bool IsAbsolutePath(string path)
        {
            if (string.IsNullOrEmpty(path)) return false;
            return Regex.IsMatch(path, @"^([a-zA-Z]:\\|\\\\[^\\])") || (Path.DirectorySeparatorChar == '/' && path.StartsWith("/"));
        }

        public static bool IsValidPath(string path)
        {
            return !string.IsNullOrEmpty(path) && path.Trim().Length > 2 && path.IndexOfAny(Path.GetInvalidPathChars()) < 0 && IsAbsolutePath(path);
        }

        /// <summary>The size of an installer package in KB (as the Uninstall key's EstimatedSize), 0 when missing.</summary>
        public static long MsiFileSize(string filePath)
        {
            try { return File.Exists(filePath) ? new FileInfo(filePath).Length / 1024 : 0; }
            catch { return 0; }
        }

        /// <summary>The size of the files in the folder in KB; files that can't be read are left out.</summary>
        public static long GetDirectorySize(string folder, SearchOption searchOption)
        {
            long size = 0;
            try
            {
                foreach (string file in Directory.EnumerateFiles(folder, "*", searchOption))
                {
                    try { size += new FileInfo(file).Length; }
                    catch { }
                }
            }
            catch (Exception ex)
            {
                LogManager.logDebugEvent("FileSystemUtils.GetDirectorySize", folder + ": " + ex.Message);
            }
            return size / 1024;
        }
    }

    /// <summary>Path helpers on strings.</summary>
    internal static partial class PathExtensions
    {
        /// <summary>The folder part of a Windows or local path.</summary>
        internal static string GetDirectoryName(this string path)
        {
            int last = Math.Max(path.LastIndexOf('\\'), path.LastIndexOf('/'));
            return last > 0 ? path.Substring(0, last) : "";
        }

        /// <summary>When the file was put on disk (its creation time); DateTime.MinValue when it is not there.</summary>
        internal static DateTime DateInstalled(this string filePath)
        {
            return File.Exists(filePath) ? File.GetCreationTime(filePath) : DateTime.MinValue;
        }

        internal static DateTime FolderDateInstalled(this string folder)
        {
            return Directory.Exists(folder) ? Directory.GetCreationTime(folder) : DateTime.MinValue;
        }
    }
}
