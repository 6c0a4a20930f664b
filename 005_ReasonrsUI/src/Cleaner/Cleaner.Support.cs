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
        /// <summary>The analysis of one group for the cleanup screen.</summary>
        internal static AnalysisResult enumCleanableFilesForGroup(AnalysisResult.Groups group, List<string> exclusions)
        {
            return Analyze(group, exclusions);
        }

        internal partial class AnalysisResult
        {
            internal Groups Group;
            internal PathTypes PathType = PathTypes.File;
            internal string Description = "";
            /// <summary>What the group would clean: a file path, a registry value ("HIVE\key|name") or a database entry,
            /// with its size in bytes (0 when it has none).</summary>
            internal Dictionary<string, long> Paths = new Dictionary<string, long>(StringComparer.OrdinalIgnoreCase);
            /// <summary>The text shown for an item, when it has one (a cookie's domain, an MRU entry's command).</summary>
            internal Dictionary<string, string> PathsToNames = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

            internal static string RegistryPath(RegistryKey hive, string key, string name) { return hive.Name + "\\" + key + "|" + name; }

            internal void AddPath(string path)
            {
                if (Paths.ContainsKey(path)) return;
                long size = 0;
                try { if (PathType == PathTypes.File && File.Exists(path)) size = new FileInfo(path).Length; } catch { }
                Paths.Add(path, size);
            }

            internal void AddPath(RegistryKey hive, string key, string name) { AddPath(RegistryPath(hive, key, name)); }

            internal void SetPathName(string path, string name) { PathsToNames[path] = name; }

            internal void SetPathName(RegistryKey hive, string key, string name, string value) { SetPathName(RegistryPath(hive, key, name), value); }
        }

        /// <summary>The site a cookie file belongs to: the host of its third line (the "host/path" field), else "".</summary>
        internal static string GetDomain(string cookieFile)
        {
            try
            {
                string[] lines = File.ReadAllLines(cookieFile);
                return lines.Length > 2 ? lines[2].Split('/')[0].Trim().TrimStart('.').ToLower() : "";
            }
            catch { return ""; }
        }

        /// <summary>True when the domain is one of the user's kept sites: equal to an entry, or under it ("*.site" or "site").</summary>
        internal static bool ContainsDomain(string domain, List<string> sites)
        {
            if (domain == null || domain.Length == 0 || sites == null) return false;
            foreach (string site in sites)
            {
                string s = site.Trim().TrimStart('*', '.');
                if (s.Length > 0 && (domain.Equals(s, StringComparison.OrdinalIgnoreCase) || domain.EndsWith("." + s, StringComparison.OrdinalIgnoreCase))) return true;
            }
            return false;
        }

        /// <summary>The sites known to track visitors (the global list "cleaner_tracking").</summary>
        internal static List<string> GetExclusionsTracking()
        {
            return GlobalLists.getGlobalLists("cleaner_tracking");
        }

        /// <summary>True when the domain belongs to a tracking site of the list.</summary>
        internal static bool ContainsDomainTracking(string domain, List<string> trackingSites)
        {
            return ContainsDomain(domain, trackingSites);
        }

        /// <summary>
        /// The entries a browser keeps in its SQLite databases: database is the file in folder (else every SQLite file
        /// of the folder is read), name a table (its first column is read) or a column (read from each table that has
        /// it). distinct drops repeated values.
        /// </summary>
        internal static List<string> GetDatabaseEntries(string folder, string database, string name, bool distinct)
        {
            List<string> entries = new List<string>();
            IEnumerable<string> files = File.Exists(Path.Combine(folder, database)) ? new[] { Path.Combine(folder, database) }
                : Directory.Exists(folder) ? Directory.GetFiles(folder).Where(SQLiteUtils.isDatabase) : Enumerable.Empty<string>();
            foreach (string file in files)
                foreach (string table in SQLiteUtils.getTables(file))
                {
                    List<string> columns = SQLiteUtils.getColumns(file, table);
                    if (table.Equals(name, StringComparison.OrdinalIgnoreCase) && columns.Count > 0) entries.AddRange(SQLiteUtils.readColumn(file, table, columns[0]));
                    else if (columns.Contains(name, StringComparer.OrdinalIgnoreCase)) entries.AddRange(SQLiteUtils.readColumn(file, table, name));
                }
            return distinct ? entries.Distinct().ToList() : entries;
        }

        /// <summary>The site a Chrome local storage file belongs to: "https_www.site.com_0.localstorage" gives "www.site.com".</summary>
        internal static string ChromeLocalStorageHost(string file)
        {
            string[] parts = Path.GetFileNameWithoutExtension(file).Split('_');
            return parts.Length > 1 ? parts[1].ToLower() : "";
        }

        // Firefox keeps its history in the SQLite databases of its main profile.
        internal static AnalysisResult AnalyzeFirefoxHistory(List<string> a) { return FirefoxDatabase(AnalysisResult.Groups.Mozilla_Firefox__History, Managers.LanguageManager.TranslateString("History of visited websites", "Erases the list of visited websites stored by your browser"), "places.sqlite", "url"); }

        internal static AnalysisResult AnalyzeFirefoxInputHistory(List<string> a) { return FirefoxDatabase(AnalysisResult.Groups.Mozilla_Firefox__Input_History, Managers.LanguageManager.TranslateString("Typed addresses", "Erases the text you have typed into the address bar"), "places.sqlite", "input"); }

        internal static AnalysisResult AnalyzeFirefoxSearchHistory(List<string> a) { return FirefoxDatabase(AnalysisResult.Groups.Mozilla_Firefox__Search_History, Managers.LanguageManager.TranslateString("Search history", "Erases the searches and form entries your browser remembers"), "formhistory.sqlite", "value"); }

        internal static AnalysisResult AnalyzeFirefoxFavIconsHistory(List<string> a) { return FirefoxDatabase(AnalysisResult.Groups.Mozilla_Firefox__Fav_Icons_History, Managers.LanguageManager.TranslateString("Shortcuts", "Erases the icons of websites you have visited"), "favicons.sqlite", "icon_url"); }

        private static AnalysisResult FirefoxDatabase(AnalysisResult.Groups group, string description, string database, string name)
        {
            AnalysisResult result = new AnalysisResult { Group = group, PathType = AnalysisResult.PathTypes.SQLField, Description = description };
            try
            {
                string profile = WebBrowserUtils.Firefox.TryGetMainProfilePath();
                if (profile.Length > 0)
                    foreach (string entry in GetDatabaseEntries(profile, database, name, true).OrderBy(e => e)) result.AddPath(entry);
            }
            catch (Exception ex) { LogManager.logError("Reason.rsUI.Cleaner", "Cleaner", group.ToString(), "", ex); }
            return result;
        }
    }
}
