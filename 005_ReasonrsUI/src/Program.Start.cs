using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Reason.rsEngine;

namespace Reason.rsUI
{
    static partial class Program
    {
        internal enum DisplayStatues { Safe, Good, Medium, Risk }
        internal enum DisplayStatusReasons
        {
            None, NotScanned, NotScannedWhile, ScanRequired, UnhandledDetections, ProtectionInactive, FileProtectionInactive, AutoStartInactive,
            ScheduleScanInactive, CannotConnectAPI, RebootRequired, SafeModeRebootRequired, TrialExpired, RegisteredExpired, UpdateRequired
        }

        internal static frmMain ofrmMain;
        internal static bool hasFormCreated, initializationEnd, QuiteMode, QuiteModeUIVisible, IsICB, _isSetup;
        internal static bool Installing_NoUI, Installing_NoLang, Installing_NoSchedule, Installing_NoContext, Installing_NoIcons, Installing_ThankYouPage;
        internal static int Installing_DelaySchedule;
        internal static int MainThreadId;
        internal static string _CurrentVersion = typeof(Program).Assembly.GetName().Version.ToString();
        internal static string CurrentVersion => string.IsNullOrEmpty(_CurrentVersion) ? typeof(Program).Assembly.GetName().Version.ToString() : _CurrentVersion;
        /// <summary>The name of the keep-alive task the installer registers with the Task Scheduler.</summary>
        internal const string TSchedulerRegKey = "rsServiceMonitor";
        private static bool delete_CRKeepScfgTS_task, save_CRKeepScfgTS_task, delete_CRKeepExTS_task;
        private static string Save_CRKeepScfgTS_task_exe, Save_CRKeepScfgTS_task_arg;
        private static bool _RebootRequired, _SafeModeRebootRequired;

        private static readonly object _IsWorkingLock = new object(), _IsWorkingBlockLock = new object(), _SoftwareUpdatingLock = new object(),
            _LastCountUnhandledDetectionsLock = new object(), _LastUpdateStatusLock = new object(), _LastDisplayStatusLock = new object(),
            _LastDisplayStatusReasonLock = new object(), _DelayRTPLock = new object(), _DelayUILock = new object(), __DelayIconsLock = new object();
        private static bool _IsWorking, _IsWorkingBlock, _SoftwareUpdating;
        private static int _LastCountUnhandledDetections;
        private static DateTime _LastUpdateStatus;
        private static DisplayStatues _LastDisplayStatus;
        private static DisplayStatusReasons _LastDisplayStatusReason;
        private static long _DelayRTP, _DelayUI, _DelayIcons;
        private static string _Country = "", _TFN = "";
        private static int _TFNShow = -1;

        /// <summary>Fills the registration details shown to the user: the toll-free number when this device shows one.</summary>
        private static void SetRegistrationInfo()
        {
            if (!TFNShow) _TFN = "";
        }

        /// <summary>Stand-in for the hidden string table: returns the id, decoded from nothing.</summary>
        internal static string GetString(int id) => "#" + id;

        /// <summary>
        /// True once real-time protection runs. The protection runs in this process, so a start that finds it
        /// stopped starts it (StartProtection keeps its licence check).
        /// </summary>
        internal static bool isProtectionRunning()
        {
            if (!ProtectionManager.IsRunning) StartProtection(false, false, false);
            return ProtectionManager.IsRunning;
        }

        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            LogManager.logError("Program", "CurrentDomain_UnhandledException", CurrentVersion, "IsTerminating=" + e.IsTerminating, e.ExceptionObject as Exception);
        }

        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            LogManager.logError("Program", "Application_ThreadException", CurrentVersion, "", e.Exception);
        }

        /// <summary>Starts this program again with the same arguments (elevated when asked) and, with exit, ends this one.</summary>
        internal static void restartApplication(bool elevated, bool exit, string[] args)
        {
            try
            {
                ProcessStartInfo psi = new ProcessStartInfo(Application.ExecutablePath, string.Join(" ", args.Select(a => "\"" + a + "\"")));
                if (elevated) { psi.Verb = "runas"; psi.UseShellExecute = true; }
                Process.Start(psi);
                if (exit) Environment.Exit(0);
            }
            catch (Exception ex) { LogManager.logError("Program", "restartApplication", CurrentVersion, "", ex); }
        }

        /// <summary>Called when the max-removal trial's removals are used up: the device goes back to the max licence rule.</summary>
        private static void CountMaxRemovalTrial()
        {
            LicenseManager.RuleCurrentLicenseMax();
        }

        /// <summary>Reports a post-install step that failed ("step - result").</summary>
        private static void postInstallAsyncCallback(object state)
        {
            rsUtils.EventLogManager.addQueuedEventLog(new rsUtils.EventLogManager.EventLog(Constants.EventLogType_Install, "", "", (string)state, "", 0, 0, 0, 0, 0, 0, 0, CurrentVersion, ""));
        }

        /// <summary>Starts the program at logon: a launcher in the user's Startup folder.</summary>
        internal static void createAutoStartShortcut() => createShortcut(Environment.GetFolderPath(Environment.SpecialFolder.Startup));

        internal static void createDesktopShortcut() => createShortcut(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));

        /// <summary>
        /// Writes a launcher for this program into folder: a .url shortcut on Windows, a .desktop entry elsewhere.
        /// </summary>
        private static void createShortcut(string folder)
        {
            try
            {
                if (string.IsNullOrEmpty(folder)) return;
                Directory.CreateDirectory(folder);
                string exe = Application.ExecutablePath;
                if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                    File.WriteAllText(Path.Combine(folder, Manager.Product + ".url"), "[InternetShortcut]\r\nURL=file:///" + exe.Replace('\\', '/') + "\r\nIconFile=" + exe + "\r\nIconIndex=0\r\n");
                else
                    File.WriteAllText(Path.Combine(folder, Manager.Product + ".desktop"), "[Desktop Entry]\nType=Application\nName=" + Manager.Product + "\nExec=mono \"" + exe + "\"\nTerminal=false\n");
            }
            catch (Exception ex) { LogManager.logError("Program", "createShortcut", folder, "", ex); }
        }
    }
}
