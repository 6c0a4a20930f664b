using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Reason.rsEngine.Utilities;

// What the desktop program's scan-result and startup-entry rows read from the engine.
namespace Reason.rsEngine
{
    public partial class ASEPObject
    {
        private string hash;

        /// <summary>The entry's identity: its location, key and value, and what it starts.</summary>
        public string id { get { return ASEP + "|" + Data2 + "|" + Data3 + "|" + FilePath; } }

        /// <summary>The MD5 of the started file's content in hex; "" when it can't be read.</summary>
        public string Hash
        {
            get
            {
                if (hash == null)
                    try { using (FileStream fs = File.OpenRead(FilePath)) using (MD5 md5 = MD5.Create()) hash = BitConverter.ToString(md5.ComputeHash(fs)).Replace("-", "").ToLower(); }
                    catch { hash = ""; }
                return hash;
            }
        }

        /// <summary>The risk as a share of 100, as the risk bars draw it.</summary>
        public int RiskPercent { get { return ScanObject.RiskPercentOf(Risk); } }

        /// <summary>The task an entry of the Task Scheduler location runs.</summary>
        public List<ResourceObjectTaskScheduler> ResourceObjectTaskSchedulers = new List<ResourceObjectTaskScheduler>();

        /// <summary>One line on the entry of the given location.</summary>
        public string getDescriptionFromASEP(string asep)
        {
            return rsEngine.ASEP.getASEPDisplayName(asep) + ": " + (DisplayName.Length > 0 ? DisplayName : FilePath);
        }
    }

    public class ResourceObjectTaskScheduler
    {
        public string TaskPath = "", TaskAction = "", TriggerDisplay = "";
        public DateTime LastRunTime = DateTime.MinValue, NextRunTime = DateTime.MinValue;
    }

    public sealed partial class ScanObject
    {
        /// <summary>A risk as a share of 100: none 0, low 25, medium 50, high 75, malicious 90, critical 100.</summary>
        public static int RiskPercentOf(Risks risk)
        {
            return risk >= Risks.Critical ? 100 : risk >= Risks.Malicious ? 90 : risk >= Risks.High ? 75 : risk >= Risks.Medium ? 50 : risk >= Risks.Low ? 25 : 0;
        }
    }

    public sealed partial class FileObject
    {
        /// <summary>The file belongs to the operating system (under its system folder), which protects it; a caller may mark it so (the startups page).</summary>
        public bool WFPProtected
        {
            get
            {
                string system = Environment.GetFolderPath(Environment.SpecialFolder.System);
                return wfpProtected || system.Length > 0 && FilePath.StartsWith(system + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase);
            }
            set { wfpProtected = value; }
        }
        private bool wfpProtected;

        /// <summary>The file's version-resource description; "" when it has none.</summary>
        public string FileDescription
        {
            get
            {
                try { return FileVersionInfo.GetVersionInfo(FilePath).FileDescription ?? ""; }
                catch { return ""; }
            }
        }

        /// <summary>A process runs the file and its verdict is malicious.</summary>
        public bool IsMalwareProcess()
        {
            return ScanObject != null && ScanObject.Infected && ProcessesUtils.getPIDsFromFilePath(FilePath).Count > 0;
        }

        /// <summary>The file is an installed program's uninstaller; uninstallString is that program's uninstall command.</summary>
        public bool IsUninstaller(out string uninstallString)
        {
            ProgramsManager.Program program = ProgramsManager.scanPrograms(true, false, false, false).FirstOrDefault(p => string.Equals(p.UninstallFilePath, FilePath, StringComparison.OrdinalIgnoreCase));
            uninstallString = program == null ? "" : program.UninstallString;
            return program != null;
        }

        /// <summary>When the file was created, as text in the given format; "" when it can't be read.</summary>
        public string DateCreated(Formats format)
        {
            try { return File.Exists(FilePath) ? DateUtils.DateToString(null, File.GetCreationTime(FilePath), format == Formats.DateTime) : ""; }
            catch { return ""; }
        }
    }

    internal static partial class ScanManager
    {
        internal partial class ScanDetectionObject
        {
            /// <summary>The results section (risk) the detection is listed under.</summary>
            internal string ScanResultsSectionID { get { return Risk.ToString(); } }

            /// <summary>The risk as a share of 100, as the risk bars draw it.</summary>
            internal int RiskPercent { get { return ScanObject.RiskPercentOf(Risk); } }
            internal int iRiskScore { get { return RiskPercent; } }

            /// <summary>A finding in a browser (a page or add-on it was stopped from using).</summary>
            internal class DetectionBrowserObject
            {
                internal WebBrowserUtils.WebBrowsers Browser;
                internal string DisplayName = "", URL = "", ActionType = "", DisplayObjectType = "";
                internal string BrowserName { get { return KnownBrowsers.getDescription(Browser); } }
                internal string URLDomain { get { Uri uri; return Uri.TryCreate(URL, UriKind.Absolute, out uri) ? uri.Host : ""; } }
                internal string getBrowserActionType() { return ActionType; }
            }
        }
    }

    public static partial class ProcessManager
    {
        /// <summary>True while the detection's file or folder is still there; with remove, its processes are ended and
        /// it is quarantined first, without asking.</summary>
        internal static bool RemoveDetectionNoPrompt(ScanManager.ScanDetectionObject detection, bool remove)
        {
            if (remove && File.Exists(detection.DetectionObjectPath))
            {
                foreach (int pid in ProcessesUtils.getPIDsFromFilePath(detection.DetectionObjectPath)) ProcessesUtils.KillProcess(pid);
                ScanManager.Quarantine.quarantineObject(detection, false);
            }
            return File.Exists(detection.DetectionObjectPath) || Directory.Exists(detection.DetectionObjectPath);
        }
    }

    public static partial class LogManager
    {
        public const string TYPE_ERROR = "ERROR";

        /// <summary>A line of the given type (TYPE_ERROR...) for the module: the error code and the method.</summary>
        public static void Log(string type, string module, string code, string method, Exception ex)
        {
            write(type, module + " | " + method + " | " + code + (ex == null ? "" : " | " + ex.GetType().Name + ": " + ex.Message));
        }
    }

    internal partial class ProgramsManager
    {
        internal partial class Program
        {
            /// <summary>Files of the program a scan found, and what the engine notes about it (set by the scan that reports it).</summary>
            internal List<string> FilesDetected = new List<string>();
            internal string Notes = "";

            /// <summary>The files in the program's install folder; none when it has no folder.</summary>
            internal List<string> Files
            {
                get
                {
                    try { return InstallLocation.Length > 3 && Directory.Exists(InstallLocation) ? Directory.GetFiles(InstallLocation, "*", SearchOption.AllDirectories).ToList() : new List<string>(); }
                    catch { return new List<string>(); }
                }
            }

            /// <summary>Identifies the program: the SHA1 of its uninstall key and name.</summary>
            internal string ProgramHash
            {
                get { using (SHA1 sha1 = SHA1.Create()) return BitConverter.ToString(sha1.ComputeHash(System.Text.Encoding.UTF8.GetBytes(RegHive + "\\" + RegRootKey + "\\" + RegKey + "|" + DisplayName))).Replace("-", ""); }
            }

            /// <summary>The program's icon (its DisplayIcon, else its executable's); null when there is none.</summary>
            internal Image ProgramIcon
            {
                get
                {
                    foreach (string path in new[] { DisplayIcon.Split(',')[0], ExeFilePath })
                        if (path.Length > 0 && File.Exists(path)) return IconUtils.fileIcon32x32(path);
                    return null;
                }
            }

            internal Image getLargestImage() { return ProgramIcon; }
        }
    }

    internal static partial class ObjectScanManager
    {
        internal sealed partial class RiskObject
        {
            /// <summary>The value the risk lives in, and what it holds.</summary>
            internal string DisplayName { get { return ValueName.Length > 0 ? ValueName : Key; } }
            internal string Description { get { return Tag1; } }
        }
    }

    /// <summary>The places a file is started from, from its startup entries, by kind.</summary>
    internal class FileObjectResources
    {
        internal List<ResourceObjectFilePath> ResourceObjectFilePaths = new List<ResourceObjectFilePath>();
        internal List<ResourceObjectDirectoryPath> ResourceObjectDirectoryPaths = new List<ResourceObjectDirectoryPath>();
        internal List<ResourceObjectRegistryKey> ResourceObjectRegistryKeys = new List<ResourceObjectRegistryKey>();
        internal List<ResourceObjectRegistryValue> ResourceObjectRegistryValues = new List<ResourceObjectRegistryValue>();
        internal int TotalCount { get { return ResourceObjectFilePaths.Count + ResourceObjectDirectoryPaths.Count + ResourceObjectRegistryKeys.Count + ResourceObjectRegistryValues.Count; } }

        /// <summary>The entries that start the file: a registry location gives its value (or key), a folder location the
        /// folder (or the shortcut file in it).</summary>
        internal FileObjectResources(FileObject file, List<ASEPObject> entries)
        {
            foreach (ASEPObject entry in entries.Where(e => string.Equals(e.FilePath, file.FilePath, StringComparison.OrdinalIgnoreCase)))
            {
                int order = -(int)entry.Risk;
                if (entry.ASEP.StartsWith("HK", StringComparison.OrdinalIgnoreCase) || entry.ASEP.StartsWith(@"Software\", StringComparison.OrdinalIgnoreCase))
                {
                    string hive = entry.Data2.Contains("\\") ? entry.Data2.Substring(0, entry.Data2.IndexOf('\\')) : "HKLM";
                    string key = entry.Data2.Contains("\\") ? entry.Data2.Substring(entry.Data2.IndexOf('\\') + 1) : entry.Data2;
                    if (entry.Data3.Length > 0) ResourceObjectRegistryValues.Add(new ResourceObjectRegistryValue { RegHive = hive, RegKey = key, RegValue = entry.Data3, OrderByRisk = order });
                    else ResourceObjectRegistryKeys.Add(new ResourceObjectRegistryKey { RegHive = hive, RegKey = key, OrderByRisk = order });
                }
                else if (File.Exists(entry.Data2)) ResourceObjectFilePaths.Add(new ResourceObjectFilePath { FilePath = entry.Data2, OrderByRisk = order });
                else if (Directory.Exists(entry.Data2)) ResourceObjectDirectoryPaths.Add(new ResourceObjectDirectoryPath { DirectoryPath = entry.Data2, OrderByRisk = order });
            }
        }
    }

    internal class ResourceObjectFilePath { internal string FilePath = ""; internal int OrderByRisk; }
    internal class ResourceObjectDirectoryPath { internal string DirectoryPath = ""; internal int OrderByRisk; }
    internal class ResourceObjectRegistryKey { internal string RegHive = "", RegKey = ""; internal int OrderByRisk; }
    internal class ResourceObjectRegistryValue { internal string RegHive = "", RegKey = "", RegValue = ""; internal int OrderByRisk; }
}

namespace Reason.rsEngine.Utilities
{
    /// <summary>How a date is shown.</summary>
    public enum Formats { Date, DateTime }

    internal static partial class StringUtils
    {
        internal static int StringLength(string text) { return text == null ? 0 : text.Length; }

        /// <summary>Equal, case ignored (null equals only null).</summary>
        internal static bool isStringMatch(string a, string b) { return string.Equals(a, b, StringComparison.OrdinalIgnoreCase); }

        internal static string Escape_HTML(string text) { return System.Net.WebUtility.HtmlEncode(text ?? ""); }

        internal static string GetFileName(string path) { return Path.GetFileName((path ?? "").Replace('\\', Path.DirectorySeparatorChar)); }

        /// <summary>A path shortened for display: variables expanded, the user's home shown as "~".</summary>
        internal static string displayPath(string path)
        {
            string home = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), full = Environment.ExpandEnvironmentVariables(path ?? "");
            return home.Length > 0 && full.StartsWith(home, StringComparison.OrdinalIgnoreCase) ? "~" + full.Substring(home.Length) : full;
        }

        /// <summary>The short name of a registry hive: HKLM, HKCU, HKCR, HKU or HKCC.</summary>
        internal static string getRegHiveShort(Microsoft.Win32.RegistryKey hive)
        {
            switch (hive.Name.ToUpperInvariant())
            {
                case "HKEY_LOCAL_MACHINE": return "HKLM";
                case "HKEY_CURRENT_USER": return "HKCU";
                case "HKEY_CLASSES_ROOT": return "HKCR";
                case "HKEY_USERS": return "HKU";
                case "HKEY_CURRENT_CONFIG": return "HKCC";
                default: return hive.Name;
            }
        }

        internal static string convertToCommaSeparated(IEnumerable<string> items) { return string.Join(", ", items); }

        /// <summary>One line of a details page: the parts side by side; a part that is a colour ("#rrggbb") colours the line.</summary>
        internal static string Create_HTMLRow(params string[] parts)
        {
            string color = parts.FirstOrDefault(p => p != null && p.Length == 7 && p[0] == '#' && p.Skip(1).All(Uri.IsHexDigit));
            return "<div" + (color == null ? "" : " style=\"color:" + color + "\"") + ">" + string.Join(" ", parts.Where(p => p != null && p != color && p.Length > 0)) + "</div>";
        }

        /// <summary>A details page around the rows: the text in the given colour, with the given styles.</summary>
        internal static string Create_HTML(object resources, string body, string cssStyles, string color)
        {
            return "<html><head><style>" + cssStyles + "</style></head><body style=\"color:" + color + "\">" + body + "</body></html>";
        }
    }

    public static partial class SystemUtils
    {
        /// <summary>When the operating system was installed: the Windows InstallDate value, else the system folder's creation time.</summary>
        public static DateTime GetOSInstallDate()
        {
            object seconds = RegistryUtils.GetRegistryValue(Microsoft.Win32.Registry.LocalMachine, @"SOFTWARE\Microsoft\Windows NT\CurrentVersion", "InstallDate");
            if (seconds is int) return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds((uint)(int)seconds).ToLocalTime();
            try { return Directory.GetCreationTime(Environment.GetFolderPath(Environment.SpecialFolder.Windows).Length > 0 ? Environment.GetFolderPath(Environment.SpecialFolder.Windows) : "/etc"); }
            catch { return DateTime.MinValue; }
        }
    }

    public static partial class FileSystemUtils
    {
        public static string getFileNameFromPath(string path) { return Path.GetFileName((path ?? "").Replace('\\', Path.DirectorySeparatorChar)); }

        /// <summary>The SHA1 of the file's content (upper-case hex); "" when it can't be read.</summary>
        public static string fileSHA1(string filePath) { return new FileObject(filePath).SHA1; }
    }

    internal static class CertificateUtils
    {
        /// <summary>The common name (CN) of a distinguished name, else its organisation (O), else the whole name.</summary>
        internal static string parseNamePropery(string name)
        {
            foreach (string key in new[] { "CN=", "O=" })
                foreach (string part in (name ?? "").Split(','))
                    if (part.Trim().StartsWith(key, StringComparison.OrdinalIgnoreCase)) return part.Trim().Substring(key.Length).Trim('"');
            return name ?? "";
        }
    }

    internal static class SecurityUtils
    {
        internal static string GetFriendlyName(X509Certificate2 certificate) { return certificate.GetNameInfo(X509NameType.SimpleName, false) ?? ""; }
        internal static string GetIssuerFriendlyName(X509Certificate2 certificate) { return certificate.GetNameInfo(X509NameType.SimpleName, true) ?? ""; }
        internal static string GetEffectiveDate(X509Certificate2 certificate) { return certificate.GetEffectiveDateString(); }
    }

    internal static class KnownBrowsers
    {
        internal static string getDescription(WebBrowserUtils.WebBrowsers browser)
        {
            switch (browser)
            {
                case WebBrowserUtils.WebBrowsers.InternetExplorer: return "Internet Explorer";
                case WebBrowserUtils.WebBrowsers.Chrome: return "Google Chrome";
                case WebBrowserUtils.WebBrowsers.Firefox: return "Mozilla Firefox";
                case WebBrowserUtils.WebBrowsers.Edge: return "Microsoft Edge";
                default: return "Browser";
            }
        }
    }

    internal static class DateUtils
    {
        internal static bool isValidDateTime(DateTime date) { return date > DateTime.MinValue && date < DateTime.MaxValue; }

        /// <summary>The date as text in the current culture, with the time when asked.</summary>
        internal static string DateToString(object resources, DateTime date, bool withTime) { return withTime ? date.ToString("g") : date.ToString("d"); }
    }

    internal static class FileLogger
    {
        internal static void Write(string logger, string file, string method, string details, Exception ex) { LogManager.logError(file, method, logger, details, ex); }
    }

    internal static class IconUtils
    {
        /// <summary>The file's associated icon at 32x32; null when it has none.</summary>
        internal static Image fileIcon32x32(string filePath)
        {
            try { using (Icon icon = Icon.ExtractAssociatedIcon(filePath)) return new Bitmap(icon.ToBitmap(), 32, 32); }
            catch { return null; }
        }
    }

    internal static class ResizeImage
    {
        internal static Image FromImage(Image image, int width, int height) { return new Bitmap(image, width, height); }
    }
}

namespace Reason.rsUtils
{
    internal static partial class EventLogManager
    {
        internal partial class EventLog
        {
            /// <summary>The codes of a startup entry's exclusion (UK2270) and of its disabling or enabling (UK2401).</summary>
            internal const string UK2270 = "UK2270", UK2401 = "UK2401";

            internal EventLog(string type, string data, string source, string code) : this(type, data, source, code, "", "") { }
        }
    }
}
