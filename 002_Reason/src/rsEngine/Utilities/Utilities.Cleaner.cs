using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.Win32;

namespace Reason.rsEngine.Utilities
{
    // What the desktop program's cleaner reads: registry history values, the Windows folder and the browsers' cookies.
    public static partial class RegistryUtils
    {
        /// <summary>The names of the key's subkeys; null when the key is missing.</summary>
        public static string[] EnumRegistryKeyNames(RegistryKey hive, string key)
        {
            try { using (RegistryKey k = hive.OpenSubKey(key)) return k?.GetSubKeyNames(); }
            catch { return null; }
        }

        /// <summary>A binary value read as the UTF-16 text it starts with (up to its first null character); "" when
        /// the value is missing or not binary.</summary>
        public static string GetRegistryValueBinary(RegistryKey hive, string key, string name)
        {
            byte[] data = GetRegistryValue(hive, key, name) as byte[];
            if (data == null) return "";
            string text = Encoding.Unicode.GetString(data, 0, data.Length - data.Length % 2);
            int end = text.IndexOf('\0');
            return end < 0 ? text : text.Substring(0, end);
        }
    }

    public static partial class FileSystemUtils
    {
        public static string pathWindows() { return Environment.GetFolderPath(Environment.SpecialFolder.Windows); }
    }

    internal sealed partial class WebBrowserUtils
    {
        /// <summary>A cookie a browser keeps, by the site it belongs to.</summary>
        internal class Cookie { internal string Host = "", Name = ""; }

        private static List<Cookie> readCookies(string dbPath, string table, string hostColumn)
        {
            return File.Exists(dbPath) ? SQLiteUtils.readColumn(dbPath, table, hostColumn).Select(h => new Cookie { Host = h.TrimStart('.') }).ToList() : new List<Cookie>();
        }

        internal sealed partial class Chrome
        {
            /// <summary>The profile Chrome used last (Local State's profile.last_used), else "Default".</summary>
            internal static string defaultProfile()
            {
                try
                {
                    string localState = Path.Combine(pathGoogleChromeUserData(), "Local State");
                    string profile = File.Exists(localState) ? JSONUtils.JSON.Parse(File.ReadAllText(localState)).getNode("/profile/last_used")?.Value : null;
                    return string.IsNullOrEmpty(profile) ? "Default" : profile;
                }
                catch { return "Default"; }
            }

            /// <summary>The cookies of Chrome's last used profile (its Cookies database, in Network\ in newer versions).</summary>
            internal static List<Cookie> getCookiesGoogleChrome()
            {
                string profile = Path.Combine(pathGoogleChromeUserData(), defaultProfile());
                string db = Path.Combine(profile, "Network", "Cookies");
                return readCookies(File.Exists(db) ? db : Path.Combine(profile, "Cookies"), "cookies", "host_key");
            }
        }

        internal sealed partial class Firefox
        {
            /// <summary>The cookies of Firefox's main profile (cookies.sqlite).</summary>
            internal static List<Cookie> getCookiesMozillaFirefox()
            {
                string profile = TryGetMainProfilePath();
                return profile.Length == 0 ? new List<Cookie>() : readCookies(Path.Combine(profile, "cookies.sqlite"), "moz_cookies", "host");
            }
        }
    }
}

namespace Reason.rsEngine
{
    public static partial class LogManager
    {
        /// <summary>How serious a logged error is; its name goes into the log entry's details.</summary>
        public enum logSeverity { info, warning, error, critical }
    }
}
