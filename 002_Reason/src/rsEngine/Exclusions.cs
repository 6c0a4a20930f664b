using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ObjectTypes = Reason.rsEngine.ScanManager.ScanDetectionObject.ObjectTypes;

namespace Reason.rsEngine
{
    /// <summary>
    /// What the user excluded from scans and alerts, one "ObjectType|value" line each in exclusions.txt: a file
    /// (by path or content SHA1), a folder (everything under it), a program, a network name...
    /// </summary>
    internal static partial class Exclusions
    {
        internal static string ExclusionsFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Reason", "exclusions.txt");
        private static readonly object fileLock = new object();

        internal sealed class Exclusion
        {
            internal ObjectTypes ObjectType;
            internal string Value;

            internal Exclusion(ObjectTypes objectType, string value)
            {
                ObjectType = objectType;
                Value = value ?? "";
            }

            internal bool Matches(Exclusion other)
            {
                return ObjectType == other.ObjectType && string.Equals(Value, other.Value, StringComparison.OrdinalIgnoreCase);
            }
        }

        private static List<Exclusion> getExclusions()
        {
            List<Exclusion> exclusions = new List<Exclusion>();
            lock (fileLock)
            {
                if (!File.Exists(ExclusionsFile)) return exclusions;
                foreach (string line in File.ReadAllLines(ExclusionsFile))
                {
                    int bar = line.IndexOf('|');
                    ObjectTypes type;
                    if (bar > 0 && Enum.TryParse(line.Substring(0, bar), out type)) exclusions.Add(new Exclusion(type, line.Substring(bar + 1)));
                }
            }
            return exclusions;
        }

        private static void saveExclusions(IEnumerable<Exclusion> exclusions)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(ExclusionsFile));
            File.WriteAllLines(ExclusionsFile, exclusions.Select(e => e.ObjectType + "|" + e.Value));
        }

        internal static void addExclusion(Exclusion exclusion)
        {
            lock (fileLock)
            {
                List<Exclusion> exclusions = getExclusions();
                if (exclusions.Exists(e => e.Matches(exclusion))) return;
                exclusions.Add(exclusion);
                saveExclusions(exclusions);
            }
        }

        internal static void removeExclusion(Exclusion exclusion)
        {
            lock (fileLock)
            {
                List<Exclusion> exclusions = getExclusions();
                if (exclusions.RemoveAll(e => e.Matches(exclusion)) > 0) saveExclusions(exclusions);
            }
        }

        /// <summary>True when this exclusion is stored, or (for a file or folder) a stored folder holds it.</summary>
        internal static bool isExcluded(Exclusion exclusion)
        {
            List<Exclusion> exclusions = getExclusions();
            return exclusions.Exists(e => e.Matches(exclusion)) || ((exclusion.ObjectType == ObjectTypes.File || exclusion.ObjectType == ObjectTypes.Folder) && inExcludedFolder(exclusions, exclusion.Value));
        }

        /// <summary>True when the file's path, a folder above it or (with checkHash) its content's SHA1 is excluded.</summary>
        internal static bool isExcluded(FileObject fileObject, bool checkHash)
        {
            List<Exclusion> exclusions = getExclusions();
            return exclusions.Exists(e => e.ObjectType == ObjectTypes.File && (string.Equals(e.Value, fileObject.FilePath, StringComparison.OrdinalIgnoreCase)
                || (checkHash && string.Equals(e.Value, fileObject.SHA1, StringComparison.OrdinalIgnoreCase)))) || inExcludedFolder(exclusions, fileObject.FilePath);
        }

        /// <summary>True when any exclusion has this value (a path, a name, a hash), or a folder exclusion holds it.</summary>
        internal static bool IsExcluded(string value)
        {
            List<Exclusion> exclusions = getExclusions();
            return !string.IsNullOrEmpty(value) && (exclusions.Exists(e => string.Equals(e.Value, value, StringComparison.OrdinalIgnoreCase)) || inExcludedFolder(exclusions, value));
        }

        internal static List<string> getExcludedFiles()
        {
            return getExclusions().Where(e => e.ObjectType == ObjectTypes.File).Select(e => e.Value).ToList();
        }

        /// <summary>The excluded programs, lower-cased.</summary>
        internal static List<string> getExcludedProgramHashes()
        {
            return getExclusions().Where(e => e.ObjectType == ObjectTypes.Program).Select(e => e.Value.ToLower()).ToList();
        }

        private static bool inExcludedFolder(List<Exclusion> exclusions, string path)
        {
            return exclusions.Exists(e => e.ObjectType == ObjectTypes.Folder && e.Value.Length > 0
                && path.StartsWith(e.Value.TrimEnd('\\', '/') + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase));
        }
    }
}
