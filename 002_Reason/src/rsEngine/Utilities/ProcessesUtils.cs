using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace Reason.rsEngine.Utilities
{
    /// <summary>The running processes, their executables and command lines.</summary>
    public static partial class ProcessesUtils
    {
        public static List<Process> getProcessesEx()
        {
            return new List<Process>(Process.GetProcesses());
        }

        /// <summary>The command line of each process the system lets this process read (from /proc where it exists).</summary>
        public static Dictionary<int, string> getProcessCommandLines()
        {
            Dictionary<int, string> commandLines = new Dictionary<int, string>();
            foreach (Process p in Process.GetProcesses())
            {
                try
                {
                    string file = "/proc/" + p.Id + "/cmdline";
                    if (File.Exists(file)) commandLines[p.Id] = File.ReadAllText(file).Replace('\0', ' ').Trim();
                }
                catch { }
            }
            return commandLines;
        }

        /// <summary>The executable of the process, or "" when it can't be read.</summary>
        internal static string getProcessFilePath(Process p)
        {
            try { return p.MainModule.FileName; }
            catch { return ""; }
        }

        /// <summary>The ids of the processes running the file.</summary>
        public static List<int> getPIDsFromFilePath(string filePath)
        {
            List<int> pids = new List<int>();
            foreach (Process p in Process.GetProcesses())
                if (string.Equals(getProcessFilePath(p), filePath, StringComparison.OrdinalIgnoreCase)) pids.Add(p.Id);
            return pids;
        }

        /// <summary>Starts the file (elevated: through the shell's runas verb); true when it started.</summary>
        public static bool executeProcess(string filePath, string arguments, ProcessWindowStyle windowStyle, bool elevated = false)
        {
            try
            {
                using (Process.Start(new ProcessStartInfo(filePath, arguments) { Verb = elevated ? "runas" : "", UseShellExecute = true, WindowStyle = windowStyle }))
                    return true;
            }
            catch (Exception ex)
            {
                LogManager.logError("ProcessesUtils", "executeProcess", Manager.Product, filePath, ex);
                return false;
            }
        }

        public static bool executeProcessElevated(string filePath, string arguments, ProcessWindowStyle windowStyle)
        {
            return executeProcess(filePath, arguments, windowStyle, true);
        }

        /// <summary>
        /// Opens the address in the default web browser; with webOnly only http and https addresses are opened,
        /// with waitForExit the call returns when the started program ends. True when it was started.
        /// </summary>
        public static bool executeProcessWebBrowser(string url, bool webOnly, bool waitForExit = false)
        {
            Uri uri;
            if (webOnly && !(Uri.TryCreate(url, UriKind.Absolute, out uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))) return false;
            try
            {
                using (Process browser = Process.Start(url))
                    if (waitForExit && browser != null) browser.WaitForExit();
                return true;
            }
            catch (Exception ex)
            {
                LogManager.logError("ProcessesUtils", "executeProcessWebBrowser", Manager.Product, url, ex);
                return false;
            }
        }

        /// <summary>Opens the system's proxy settings (the Internet Options connections page).</summary>
        public static bool openInternetSettingsProxy()
        {
            return executeProcess("rundll32.exe", "inetcpl.cpl,LaunchConnectionDialog", ProcessWindowStyle.Normal);
        }

        public static int getActiveProcessCount()
        {
            return Process.GetProcesses().Length;
        }

        /// <summary>Ends the process at once; true when it has ended (or was already gone).</summary>
        public static bool KillProcess(int pid)
        {
            try
            {
                using (Process p = Process.GetProcessById(pid))
                {
                    p.Kill();
                    return p.WaitForExit(5000);
                }
            }
            catch (ArgumentException) { return true; }
            catch (Exception ex)
            {
                LogManager.logError("ProcessesUtils", "KillProcess", Manager.Product, pid.ToString(), ex);
                return false;
            }
        }
    }
}
