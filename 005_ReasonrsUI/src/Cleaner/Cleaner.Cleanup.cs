using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Win32;
using Reason.rsEngine;
using Reason.rsEngine.Utilities;

namespace Reason.rsUI.Cleaner
{
    internal partial class Cleaner
    {
        /// <summary>How the cleaning of one analysis result went.</summary>
        internal enum enm_Result { NONE, SUCCESS, INCOMPLETE, IN_USE, PROTECTED, ERROR }

        /// <summary>What the cleanup screen (ctlFeature_Cleanup) shows and keeps of one group's analysis.</summary>
        internal partial class AnalysisResult
        {
            internal enm_Result Result = enm_Result.NONE;
            /// <summary>The last location that could not be cleaned.</summary>
            internal string ResultPath = "";
            /// <summary>The number of locations cleaned.</summary>
            internal int GroupCounter;
            internal List<string> GroupPaths = new List<string>();
            internal List<string> GroupRegistryKeys = new List<string>();

            /// <summary>The group's area ("Google Chrome") and item kind ("Cookies"): the two halves of its name.</summary>
            private string[] nameParts { get { string[] parts = Group.ToString().Split(new[] { "__" }, StringSplitOptions.None); return new[] { parts[0].Replace('_', ' '), parts.Length > 1 ? parts[1].Replace('_', ' ') : "" }; } }

            internal string Name { get { return Group.ToString(); } }
            internal string GroupName() { return Group.ToString(); }
            internal string getName() { return Name; }
            internal string getUniqueId() { return Name; }
            internal string Category() { return nameParts[1]; }
            internal string getDisplayName() { return Category(); }
            /// <summary>The screen's list group (and icon) of the result: its area.</summary>
            internal string getGroupId() { return nameParts[0]; }
            internal string geticonKey() { return nameParts[0].Replace(" ", ""); }
            /// <summary>The first location found, for the progress line.</summary>
            internal string Path { get { return Paths.Keys.FirstOrDefault() ?? getGroupId(); } }
            internal long getTotalFileSize() { return Paths.Values.Sum(); }
            internal int getFileCount() { return Paths.Count; }

            /// <summary>False for a browser's groups when the browser is not installed: they are shown greyed and unchecked.</summary>
            internal bool GroupNullable()
            {
                switch (nameParts[0])
                {
                    case "Google Chrome": return WebBrowserUtils.Chrome.hasChrome();
                    case "Mozilla Firefox": return WebBrowserUtils.Firefox.hasFirefox();
                    case "Internet Explorer": return WebBrowserUtils.InternetExplorer.hasInternetExplorer();
                    case "Microsoft Edge": return WebBrowserUtils.MicrosoftEdge.hasMicrosoftEdge();
                    default: return true;
                }
            }

            internal static string GroupDescription(Groups group)
            {
                AnalysisResult result = new AnalysisResult { Group = group };
                return result.getGroupId() + ": " + result.Category();
            }

            // The names of the results each kind of trouble left, for the messages after a cleaning.
            internal string ProtectedNumbers { get { return Result == enm_Result.PROTECTED ? getDisplayName() : ""; } }
            internal string InUseNumbers { get { return Result == enm_Result.IN_USE ? getDisplayName() : ""; } }
            internal string ErrorNumbers { get { return Result == enm_Result.ERROR ? getDisplayName() : ""; } }
            internal string IncompleteNumbers { get { return Result == enm_Result.INCOMPLETE && PathType != PathTypes.SQLField ? getDisplayName() : ""; } }
            /// <summary>Database entries (browser history kept in SQLite files) are read, not removed, so those results stay.</summary>
            internal string WarningNumbers { get { return PathType == PathTypes.SQLField && Result != enm_Result.NONE ? getDisplayName() : ""; } }
        }
    }

    /// <summary>Cleans what the analyses found: deletes the files and registry values of each result.</summary>
    internal static class cCleaner
    {
        /// <summary>
        /// Cleans each result in turn and calls progress(results done, result, locations cleaned, locations left) after each.
        /// Returns the results with Result, ResultPath, GroupCounter, GroupPaths and GroupRegistryKeys set.
        /// </summary>
        internal static List<Cleaner.AnalysisResult> CleanThemAll(IEnumerable<Cleaner.AnalysisResult> results, Action<int, Cleaner.AnalysisResult, int, int> progress)
        {
            List<Cleaner.AnalysisResult> done = new List<Cleaner.AnalysisResult>();
            foreach (Cleaner.AnalysisResult result in results)
            {
                int failed = 0;
                bool inUse = false, denied = false;
                foreach (string path in result.Paths.Keys.ToList())
                {
                    try
                    {
                        if (result.PathType == Cleaner.AnalysisResult.PathTypes.SQLField) { failed++; result.ResultPath = path; continue; }
                        if (result.PathType == Cleaner.AnalysisResult.PathTypes.RegistryValue) deleteRegistryValue(path);
                        else if (Directory.Exists(path)) Directory.Delete(path, true);
                        else if (File.Exists(path)) File.Delete(path);
                        (result.PathType == Cleaner.AnalysisResult.PathTypes.RegistryValue ? result.GroupRegistryKeys : result.GroupPaths).Add(path);
                        result.GroupCounter++;
                    }
                    catch (Exception ex)
                    {
                        failed++;
                        result.ResultPath = path;
                        inUse |= ex is IOException;
                        denied |= ex is UnauthorizedAccessException || ex is System.Security.SecurityException;
                    }
                }
                result.Result = failed == 0 ? Cleaner.enm_Result.SUCCESS : result.GroupCounter > 0 || result.PathType == Cleaner.AnalysisResult.PathTypes.SQLField ? Cleaner.enm_Result.INCOMPLETE
                    : inUse ? Cleaner.enm_Result.IN_USE : denied ? Cleaner.enm_Result.PROTECTED : Cleaner.enm_Result.ERROR;
                done.Add(result);
                if (progress != null) progress(done.Count, result, result.GroupCounter, failed);
            }
            return done;
        }

        /// <summary>Deletes a registry value given as "HIVE\key|name" (Cleaner.AnalysisResult.RegistryPath).</summary>
        private static void deleteRegistryValue(string path)
        {
            string[] parts = path.Split('|');
            int slash = parts[0].IndexOf('\\');
            RegistryKey hive = parts[0].StartsWith("HKEY_LOCAL_MACHINE", StringComparison.OrdinalIgnoreCase) ? Registry.LocalMachine
                : parts[0].StartsWith("HKEY_CLASSES_ROOT", StringComparison.OrdinalIgnoreCase) ? Registry.ClassesRoot : Registry.CurrentUser;
            using (RegistryKey key = hive.OpenSubKey(parts[0].Substring(slash + 1), true))
                if (key != null) key.DeleteValue(parts.Length > 1 ? parts[1] : "", false);
        }
    }
}
