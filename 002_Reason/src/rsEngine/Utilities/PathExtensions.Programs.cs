using System;
using System.Collections.Generic;
using System.IO;

namespace Reason.rsEngine.Utilities
{
    /// <summary>Helpers the installed-programs and startups screens use.</summary>
    internal static partial class PathExtensions
    {
        /// <summary>The forms the path may stand for: as written and, with expand, its environment variables expanded;
        /// only those that are valid paths.</summary>
        internal static List<string> GetPosibleFilePaths(this string path, bool expand)
        {
            List<string> paths = new List<string>();
            string trimmed = (path ?? "").Trim().Trim('"');
            foreach (string p in new[] { trimmed, expand ? Environment.ExpandEnvironmentVariables(trimmed) : trimmed })
                if (FileSystemUtils.IsValidPath(p) && !paths.Contains(p)) paths.Add(p);
            return paths;
        }

        /// <summary>True when the path ends in the extension (".exe"), in any case.</summary>
        internal static bool CheckExtension(this string path, string extension)
        {
            return string.Equals(Path.GetExtension((path ?? "").Trim().Trim('"')), extension, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>The text cut to at most max characters, "..." ending a cut one.</summary>
        internal static string MaxChars(this string text, int max)
        {
            return text == null || text.Length <= max ? text : text.Substring(0, Math.Max(0, max - 3)) + "...";
        }

        /// <summary>A size in bytes as text: "512 B", "1.5 KB", "20.3 MB", "1.2 GB".</summary>
        internal static string SizeHumanString(this long bytes)
        {
            string[] units = { "B", "KB", "MB", "GB", "TB" };
            double size = bytes;
            int unit = 0;
            while (size >= 1024 && unit < units.Length - 1) { size /= 1024; unit++; }
            return unit == 0 ? bytes + " B" : size.ToString("0.#") + " " + units[unit];
        }
    }
}

namespace Reason.rsEngine
{
    public sealed partial class FileObject
    {
        /// <summary>Whether the file is on disk; with expand, environment variables in its path are expanded first.</summary>
        internal bool Exists(bool expand)
        {
            return File.Exists(expand ? Environment.ExpandEnvironmentVariables(FilePath) : FilePath);
        }
    }
}
