using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

using Microsoft.Win32;

using Reason.rsEngine.Utilities;

using static Reason.rsEngine.Utilities.StringUtils;

namespace Reason.rsEngine
{
    internal partial class DiagnosticScan
    {
        internal delegate void ReportLineEventHandler(string line);
        internal delegate void ResumedEventHandler();

        /// <summary>Raised on the scanning thread for every report line, as it is added.</summary>
        internal static event ReportLineEventHandler ReportLineEvent;

        /// <summary>Raised when a paused scan goes on.</summary>
        internal static event ResumedEventHandler ResumedEvent;

        // Cancel ends the scan at its next check; Paused holds it at its next PauseScan.
        internal static volatile bool Cancel;
        internal static volatile bool Paused;
        internal static bool IsRunning { get; private set; }

        /// <summary>
        /// Runs the six report sections in order and returns the report text. verbose also lists the
        /// processes and add-ons the engine already knows as safe.
        /// </summary>
        internal static string scan(bool verbose)
        {
            StringBuilder report = new StringBuilder();
            Dictionary<string, ScanResult> results = new Dictionary<string, ScanResult>();
            Cancel = false;
            IsRunning = true;
            try
            {
                CreateProcessList(verbose, ref report, ref results);
                if (!Cancel) ScanWebBrowsers(verbose, ref report, ref results);
                if (!Cancel) ScanNetworkSettings(verbose, ref report, ref results);
                if (!Cancel) scanPolicyRestrictions(verbose, ref report, ref results);
                if (!Cancel) scanRiskObjects(verbose, ref report, ref results);
                if (!Cancel) scanFileSignatures(verbose, ref report, ref results);
            }
            finally
            {
                IsRunning = false;
            }
            return report.ToString();
        }

        private static void PauseScan()
        {
            if (!Paused) return;
            while (Paused && !Cancel) Thread.Sleep(100);
            ResumedEvent?.Invoke();
        }

        /// <summary>What a report line points at: a path of some type and, for registry values, the data given with it.</summary>
        internal sealed class ScanResult
        {
            internal enum PathTypes { FilePath, FolderPath, RegistryValue, IEHomePage, FFHomePage, ChromeSearch, ChromeHomepage, ChromeNewTab, ChromeExtension, EdgeSearch, EdgeHomepage, ProxyInternetSettings, ProxyFirefox, Host, PolicyRestriction, RiskObject }

            internal readonly string Path;
            internal readonly PathTypes PathType;
            internal readonly object Data;

            internal ScanResult(string path, PathTypes pathType) : this(path, pathType, (object)null) { }
            internal ScanResult(string path, PathTypes pathType, int data) : this(path, pathType, (object)data) { }
            internal ScanResult(string path, PathTypes pathType, string data) : this(path, pathType, (object)data) { }

            private ScanResult(string path, PathTypes pathType, object data)
            {
                Path = path;
                PathType = pathType;
                Data = data;
            }
        }

        #region Report lines and errors
        /// <summary>Adds one line to the report; a line with a result also records what it points at.</summary>
        private static void AddRawDiagnosticInfo(string line, ScanResult result, ref StringBuilder report, ref Dictionary<string, ScanResult> results)
        {
            report.AppendLine(line);
            if (result != null) results[line] = result;
            ReportLineEvent?.Invoke(line);
        }

        private static void AddRootNode(string line, ScanResult result, ref StringBuilder report, ref Dictionary<string, ScanResult> results) => AddRawDiagnosticInfo(line, result, ref report, ref results);
        private static void RlmAvKo2b(string line, ScanResult result, ref StringBuilder report, ref Dictionary<string, ScanResult> results) => AddRawDiagnosticInfo(line, result, ref report, ref results);
        private static void updateResults(string line, ScanResult result, ref StringBuilder report, ref Dictionary<string, ScanResult> results) => AddRawDiagnosticInfo(line, result, ref report, ref results);

        private static void ReportBug(string source, string className, string methodName, string tag, Exception ex) => Reason.Debug.DiagnosticOutput(source, className, methodName, tag, ex);
        private static void nHPtQyaXFlfmplo5Yu5(string source, string className, string methodName, string tag, Exception ex) => Reason.Debug.DiagnosticOutput(source, className, methodName, tag, ex);
        private static void ReportError(string source, string className, string methodName, string tag, Exception ex) => Reason.Debug.DiagnosticOutput(source, className, methodName, tag, ex);

        // Stand-in for the hidden string table: gives "#" + the id, decoded from nothing.
        private static string decodeString(int id) => "#" + id;
        #endregion

        #region Files and processes
        /// <summary>Asks the engine's file scan about one file; true when a verdict (clean or a detection) came back.</summary>
        private static bool GetFileScanObject(FileObject fileObject, bool useCache)
        {
            FileScanManager.ScanResultStatuses status;
            return FileScanManager.scanFiles(new List<FileObject> { fileObject }, false, useCache, FileScanManager.ScanFileSources.Scan, false).TryGetValue(fileObject.SHA1, out status)
                && (status == FileScanManager.ScanResultStatuses.Clean || status == FileScanManager.ScanResultStatuses.HasResults);
        }

        private static bool HavGaha9OmdkKuM06ia(FileObject fileObject, bool useCache) => GetFileScanObject(fileObject, useCache);
        private static bool GenericFileScan(FileObject fileObject, bool useCache) => GetFileScanObject(fileObject, useCache);

        /// <summary>The status text of a file: its detection, the OK text, or "" when no verdict came and the file is not known safe.</summary>
        private static string ScanStatus(FileObject fileObject)
        {
            fileObject.ScanObject = new ScanObject(GetCompleteFilePath(fileObject));
            if (GetFileScanObject(fileObject, true))
                return IsNotNullNorEmpty(fileObject.ScanObject.DetectionName) ? String.Format(" ({0} {1})", fileObject.ScanObject.DetectionName, Localization.Locale.DIAGNOSTIC_THANK_YOU_FOR_SELECTING) : Localization.Locale.DIAGNOSTIC_NOT_FOUND_NOT_FOUND__OK;
            return IsIgnoredByRSAlready(fileObject) ? Localization.Locale.DIAGNOSTIC_NOT_FOUND_NOT_FOUND__OK : "";
        }

        private static bool IsIgnoredByRSAlready(FileObject fileObject) => fileObject.IsSafe() || fileObject.IsProbablySafe() || fileObject.IsProbablyIgnorable();

        // Outside verbose mode, files the engine already knows as safe are left out of the report.
        private static bool IfProcessIsIgnoredByRSAlready(bool verbose, FileObject fileObject) => !verbose && IsIgnoredByRSAlready(fileObject);

        private static string GetCompleteFilePath(FileObject fileObject) => (string)FileSystemUtils.resolveFilePath(fileObject.FilePath);
        private static string yZs3JbahVZLPWtC0pyN(FileObject fileObject) => GetCompleteFilePath(fileObject);

        private static string formatPath(string path) => FileSystemUtils.CleanFilePath(path, true, true);
        private static string HbfrXRaJsNbcgAun2TN(string path) => formatPath(path);

        private static bool FileExists(string path, bool orFolder) => File.Exists(path) || (orFolder && Directory.Exists(path));
        private static bool AYDCLyVTtbFItq8BMcS(string path, bool orFolder) => FileExists(path, orFolder);

        private static string aBbDH9aewOS6L4OLhW4(FileObject fileObject) => fileObject.DetectionName;

        private static bool IsSelf(Process process)
        {
            using (Process self = Process.GetCurrentProcess())
                return String.Equals(process.ProcessName, self.ProcessName, StringComparison.OrdinalIgnoreCase);
        }

        private static void ReleaseProcess(Process process) => process.Dispose();

        /// <summary>A process's executable (or, withArguments, its whole command line) read from its command line; "" when unknown.</summary>
        private static string GetProcessExecutablePath(int pid, bool withArguments)
        {
            string commandLine;
            if (!ProcessesUtils.getProcessCommandLines().TryGetValue(pid, out commandLine) || IsNullOrEmpty(commandLine)) return "";
            commandLine = BeautifyProcessCommandLine(commandLine);
            return withArguments ? commandLine : ProcessAndStrip(commandLine);
        }

        /// <summary>The arguments of a command line.</summary>
        private static string ExtractProcessCommandLine(string commandLine)
        {
            string filePath, arguments;
            FileSystemUtils.resolveFilePathArguments(commandLine, out filePath, out arguments);
            return arguments;
        }

        /// <summary>A command line with the kernel's path prefixes (\??\, \SystemRoot\) made plain.</summary>
        private static string BeautifyProcessCommandLine(string commandLine)
        {
            string line = (commandLine ?? "").Trim();
            if (line.StartsWith(@"\??\")) line = line.Substring(4);
            if (line.StartsWith(@"\SystemRoot\", StringComparison.OrdinalIgnoreCase)) line = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Windows), line.Substring(12));
            return line;
        }

        /// <summary>The file a command line runs, without its arguments.</summary>
        private static string ProcessAndStrip(string commandLine)
        {
            string filePath, arguments;
            FileSystemUtils.resolveFilePathArguments(commandLine, out filePath, out arguments);
            return filePath;
        }

        /// <summary>Lists the processes with the given ids, as the process section does.</summary>
        private static void ao00cEsYy(List<int> pids, bool verbose, ref StringBuilder report, ref Dictionary<string, ScanResult> results)
        {
            if (pids == null || pids.Count == 0) return;
            Dictionary<int, string> commandLines = ProcessesUtils.getProcessCommandLines();
            foreach (int pid in pids)
            {
                string commandLine;
                if (!commandLines.TryGetValue(pid, out commandLine)) continue;
                commandLine = BeautifyProcessCommandLine(commandLine);
                string filePath = ProcessAndStrip(commandLine);
                if (IsNullOrEmpty(filePath)) continue;
                FileObject process = new FileObject(filePath);
                if (IfProcessIsIgnoredByRSAlready(verbose, process)) continue;
                string arguments = ExtractProcessCommandLine(commandLine);
                AddRawDiagnosticInfo(String.Format("{0}: {1}{2}{3}{4}{5}", Localization.Locale.DIAGNOSTIC_PROCESS, pid, Localization.Locale.DIAGNOSTIC_AT, process.FilePath, IsNotNullNorEmpty(arguments) ? String.Format(" {0} {1}", Localization.Locale.DIAGNOSTIC_PROCESS_WAS_STARTED_WITH, arguments) : "", ScanStatus(process)), new ScanResult(process.FilePath, ScanResult.PathTypes.FilePath), ref report, ref results);
            }
        }

        /// <summary>Lists the auto-start entries of the given resource types (a browser's add-ons), each with its file's status.</summary>
        private static void PJgGjShs3(List<string> resourceTypes, bool verbose, ref StringBuilder report, ref Dictionary<string, ScanResult> results)
        {
            foreach (string resourceType in resourceTypes)
            {
                List<ASEPObject> asepObjects = new List<ASEPObject>();
                ASEPs.getASEPMatchingResourceObjects("", resourceType, ref asepObjects);
                foreach (ASEPObject asep in asepObjects)
                {
                    if (IsNullOrEmpty(asep.FilePath)) continue;
                    FileObject file = new FileObject(asep.FilePath);
                    if (IfProcessIsIgnoredByRSAlready(verbose, file)) continue;
                    AddRawDiagnosticInfo(String.Format("{0}: {1}{2}", resourceType, file.FilePath, ScanStatus(file)), new ScanResult(file.FilePath, ScanResult.PathTypes.FilePath), ref report, ref results);
                }
            }
        }

        // A pause point between the parts of a browser section.
        private static void Uubee6VbELXTDSXmXl0()
        {
            if (IsRunning) PauseScan();
        }
        #endregion

        #region Browsers
        /// <summary>The path a browser's program registers under App Paths (the user's first); "" when not registered.</summary>
        private static string GetBrowserPath(string exeName) => formatPath(GetUserOrMachineValue(@"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\" + exeName, ""));
        private static bool IsBrowserInstalled(string exeName) => File.Exists(GetBrowserPath(exeName));

        private static string TCbfxMazuBKjMts3OTv() => GetBrowserPath("iexplore.exe");
        private static bool xQg61waqxPlQDKjI6TX() => IsBrowserInstalled("iexplore.exe");
        private static string QuH27FVID1ScUWqg2iG() => GetBrowserPath("firefox.exe");
        private static bool Cu4U0jVUwhg66KUDTEc() => IsBrowserInstalled("firefox.exe");
        private static string SOY7AtVcD4WPi0RPVIa() => GetBrowserPath("chrome.exe");
        private static bool fS9ZbqVHNsFKHUbrEv1() => IsBrowserInstalled("chrome.exe");
        private static string uA9g5nV6lbdg041mytB() => GetBrowserPath("msedge.exe");
        private static bool kdsxBNVZv7lLbXmWX79() => IsBrowserInstalled("msedge.exe");

        private static string YRTOsIVVd68XqByoMNq() => WebBrowserUtils.Firefox.TryGetMainProfilePath();

        /// <summary>The home page set in the main Firefox profile's prefs.js; "" when none.</summary>
        private static string DDo1AVVfIh4bPqrFOpb()
        {
            string prefsPath = Path.Combine(YRTOsIVVd68XqByoMNq(), WebBrowserUtils.Firefox.PREFS_FILE_NAME);
            return File.Exists(prefsPath) ? hOcs4vVxh0NEMFjd2XN(FileSystemUtils.readFile(prefsPath), "browser.startup.homepage\", \"") : "";
        }

        private static string hOcs4vVxh0NEMFjd2XN(string prefsText, string preference) => WebBrowserUtils.Firefox.getPreferenceValue(prefsText, preference);
        private static string Fs3ws9VYs6bJqvrg723(string path) => FileSystemUtils.readFile(path);

        /// <summary>The start pages a policy provisions for Microsoft Edge (the user's first); "" when none.</summary>
        private static string hE4r1TVuwXQBD3IV8LX() => GetUserOrMachineValue(@"SOFTWARE\Policies\Microsoft\MicrosoftEdge\Internet Settings", "ProvisionedHomePages");

        private static WebBrowserUtils.Chrome.Maifest Rk93u5VSXLlmh79J28m(string manifestPath) => new WebBrowserUtils.Chrome.Maifest(manifestPath);

        /// <summary>The executable of the process listening on a local TCP port, from netstat's owner column; "" when none is found.</summary>
        private static string Xwj5ApVMdpJfcpgf9Px(int port)
        {
            try
            {
                using (Process netstat = Process.Start(new ProcessStartInfo("netstat", "-ano -p TCP") { UseShellExecute = false, RedirectStandardOutput = true, CreateNoWindow = true }))
                {
                    foreach (string line in netstat.StandardOutput.ReadToEnd().Split('\n'))
                    {
                        // Proto, local address, foreign address, state, PID; a listener has no foreign port.
                        string[] columns = line.Split(new char[] { ' ', '\t', '\r' }, StringSplitOptions.RemoveEmptyEntries);
                        int pid;
                        if (columns.Length == 5 && columns[1].EndsWith(":" + port) && columns[2].EndsWith(":0") && int.TryParse(columns[4], out pid))
                            return GetProcessExecutablePath(pid, false);
                    }
                }
            }
            catch (Exception ex)
            {
                Reason.Debug.DiagnosticOutput("DiagnosticScan", "GetPortOwner", port.ToString(), "netstat", ex);
            }
            return "";
        }
        #endregion

        #region Text, lists and comparisons
        private static string A7QU94aCehcHagS3xx2(string[] parts) => String.Concat(parts);
        private static string WtwKFTVyXs1vlP1j72x(string a, string b, string c, string d) => String.Concat(a, b, c, d);
        private static string XbbQyna81AEojO3yC6m(string a, string b, string c) => String.Concat(a, b, c);
        private static string my2FynVit99qnFb4sU7(string a, string b) => String.Concat(a, b);
        private static string RSpxaeVkZVskxw7ovUx(string folder, string name) => Path.Combine(folder, name);

        private static int taBflsaBDlmIs0SPqZF(string text) => text == null ? 0 : text.Length;
        private static string OqJMt0VaAHP9hxK31Hd(string text) => (text ?? "").Trim();
        private static string truncateText(string text, int maxLength, string suffix) => text.Length > maxLength ? text.Substring(0, maxLength) + suffix : text;

        private static bool GVIlmiaWvwfQFg70QVN(string a, string b) => String.Equals(a, b, StringComparison.OrdinalIgnoreCase);
        private static bool DPTLQtVN1MFKd3ItJns(string a, string b) => !GVIlmiaWvwfQFg70QVN(a, b);

        private static bool Rgdl7qVjeUjjBOHOaki(string path) => File.Exists(path);

        private static int ListCount<T>(List<T> items) => items == null ? 0 : items.Count;
        private static int iWjayuV4iUXspw9H3Ce<T>(List<T> items) => ListCount(items);
        private static int JjPEkHVOoAdPFr1beDE<T>(List<T> items) => ListCount(items);
        private static int zfZv5GV2D5dvAcuYKqP<T>(List<T> items) => ListCount(items);
        private static int xGcwGhVA9ILk2HOl2D4<T>(List<T> items) => ListCount(items);
        private static int HlD1mdVsKDjP0bUOo4x<T>(List<T> items) => ListCount(items);
        #endregion

        #region Registry and network settings
        private const string InternetSettingsKey = @"Software\Microsoft\Windows\CurrentVersion\Internet Settings";

        private static string GetRegistryValue(RegistryKey hive, string key, string name) => RegistryHelper.GetValue(hive, key, name);
        private static string jX1speVoMsqetsmy3CV(RegistryKey hive, string key, string name) => GetRegistryValue(hive, key, name);
        private static string[] rKJ98EV1GBAtrYafBbV(RegistryKey hive, string key) => Win32.RegistryUtils.getKeyValueNames(hive, key);
        private static string[] GetSubKeyNames(RegistryKey hive, string key) => Win32.RegistryUtils.getSubKeyNames(hive, key);

        private static string GetUserOrMachineValue(string key, string name)
        {
            string value = GetRegistryValue(Registry.CurrentUser, key, name);
            return value.Length > 0 ? value : GetRegistryValue(Registry.LocalMachine, key, name);
        }

        // True when the user's Internet settings turn on a proxy server or an auto-config script.
        private static bool ProxyScanEnabled() => GetRegistryValue(Registry.CurrentUser, InternetSettingsKey, "ProxyEnable") == "1" || GetRegistryValue(Registry.CurrentUser, InternetSettingsKey, "AutoConfigURL").Length > 0;

        /// <summary>The proxy server of the user's Internet settings (of "http=host:port;..." the first); null when none is set.</summary>
        private static WebProxy GetSystemProxy()
        {
            string server = GetRegistryValue(Registry.CurrentUser, InternetSettingsKey, "ProxyServer").Split(';')[0];
            server = server.Substring(server.IndexOf('=') + 1).Trim();
            if (server.Length == 0) return null;
            return new WebProxy(server.Contains("://") ? server : "http://" + server, GetRegistryValue(Registry.CurrentUser, InternetSettingsKey, "ProxyOverride").Contains("<local>"));
        }

        /// <summary>The local file of the auto-config script the same Internet settings name; "" for none or a remote one.</summary>
        private static string GetProxyScriptPath(WebProxy proxy)
        {
            Uri script;
            return Uri.TryCreate(GetRegistryValue(Registry.CurrentUser, InternetSettingsKey, "AutoConfigURL"), UriKind.Absolute, out script) && script.IsFile ? script.LocalPath : "";
        }

        /// <summary>The hosts file: in the folder Tcpip's DataBasePath names, else the system's default one.</summary>
        private static string GetHostsFilePath()
        {
            string folder = GetRegistryValue(Registry.LocalMachine, @"SYSTEM\CurrentControlSet\Services\Tcpip\Parameters", "DataBasePath");
            if (folder.Length == 0) folder = Environment.OSVersion.Platform == PlatformID.Unix ? "/etc" : Path.Combine(Environment.SystemDirectory, "drivers", "etc");
            return Path.Combine(Environment.ExpandEnvironmentVariables(folder), "hosts");
        }

        /// <summary>True when every address the value lists is loopback, link-local or of a private network.</summary>
        private static bool IsTrustedEntry(string value)
        {
            foreach (string entry in value.Split(new char[] { ' ', ',', ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                IPAddress address;
                if (!IPAddress.TryParse(entry, out address)) return false;
                byte[] b = address.GetAddressBytes();
                if (!IPAddress.IsLoopback(address) && !address.IsIPv6LinkLocal && !address.IsIPv6SiteLocal
                    && !(b.Length == 4 && (b[0] == 10 || (b[0] == 172 && b[1] >= 16 && b[1] < 32) || (b[0] == 192 && b[1] == 168) || (b[0] == 169 && b[1] == 254))))
                    return false;
            }
            return true;
        }
        #endregion
    }
}
