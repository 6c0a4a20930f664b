/*
 * Provides static helpers for a Windows service process: an uptime check, a registry flag check,
 * starting quarantine cleanup after a reboot, and making rsService.exe start at user logon.
 * Autostart uses a Task Scheduler logon task on Vista and later, and an HKCU Run value on older
 * systems. ConfigureAutostart first calls IsAutostartEnabled with silent set, which may re-enable
 * an existing disabled task, and creates a new entry only when that call returns false. The
 * console-session helpers call into kernel32 and Wtsapi32 to find the interactive user, whose name
 * becomes the logon trigger's user. Most methods catch their own exceptions, log them through
 * LogManager and return a default value instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Reflection;
using System.Security.Principal;
using System.Runtime.InteropServices;

using Reason.rsEngine;
using Reason.rsEngine.Utilities;

using Microsoft.Win32;
using Microsoft.Win32.TaskScheduler;

namespace Reason.rsService
{
    /// <summary>
    /// All members are static, and the shared state lives in the static fields set by the static
    /// constructor.
    /// </summary>
    class Manager
    {
        /// <summary>
        /// Registry key path, opened under REGISTRYHIVE, where IsRegistryFlagSet looks for the
        /// QuarantineRun value.
        /// </summary>
        internal static string REGISTRYROOT;
        internal static RegistryKey REGISTRYHIVE;
        internal static bool IsDebug;

        /// <summary>
        /// The registry value that is used for finding and controling autostart using runtime
        /// </summary>
        internal static string AutostartName;


        /// <summary>
        /// Manager class static constructor
        /// </summary>
        static Manager()
        {
            // The values are fixed here, and nothing in this class reassigns them afterwards.
            REGISTRYROOT = "SOFTWARE\\Northwind Labs\\rsMVPS";
            REGISTRYHIVE = Registry.LocalMachine;
            IsDebug = false;
            AutostartName = "rsServiceMonitor";
        }

        /// <summary>
        /// Check if the system has been running for less than ten minutes
        /// </summary>
        /// <returns></returns>
        internal static bool IsUptimeAtLeastTenMinutes()
        {
            // Starts as false, so an exception while reading the tick count reports the system as
            // having run ten minutes or more.
            bool result = false;
            try
            {
                // Environment.TickCount is the number of milliseconds since system start. For
                // example, 300000 ms gives 5 minutes, which is under 10, so the method returns
                // true; it returns true only when uptime is below ten minutes.
                TimeSpan uptime = TimeSpan.FromMilliseconds(Environment.TickCount);
                if (uptime.TotalMinutes < 10d)
                {
                    result = true;
                }
            }
            catch (Exception exx)
            {
                LogManager.logError("Manager", "", "", "", exx);
            }
            return result;
        }

        /// <summary>
        /// Start the Quarantine Reboot Watch procedure in the separate thread
        /// to remove any quarantined files that could not be removed previously
        /// </summary>
        internal static void ProcessRebootWatch()
        {
            try
            {
                if (Reason.rsEngine.Manager.DebugMode)
                {
                    LogManager.logDebugEvent("Manager", "QuarantineRebootWatchStart");
                }
                // The cleanup work is queued only when Quarantine reports at least one pending
                // entry, so an empty watch list uses no pool thread.
                if (Quarantine.getRebootWatch().Count > 0)
                {
                    if (Reason.rsEngine.Manager.DebugMode)
                    {
                        LogManager.logDebugEvent("Manager", "QuarantineRebootWatchStart: starting the thread ..");
                    }
                    // Runs on a thread-pool thread so the caller is not held up while files are
                    // removed; this method returns without waiting for it.
                    ThreadPool.QueueUserWorkItem(th_quarRboot);
                }
                if (Settings.getSettingString("wd_time") != "forever")
                {
                    if (Settings.getSettingString("qreboot_watch_on") != "true")
                    {
                        Settings.getSettingInt32("qreboot_watch_ver");
                    }
                }
                // Runs on every call, whether or not a cleanup thread was queued, and raises the
                // stored counter by one.
                Settings.incrementSetting("qreboot_watch_ver", 1);
            }
            catch (Exception exx)
            {
                LogManager.logError("Manager", "", "th_quarReboot", "", exx);
            }
        }

        /// <summary>
        /// The method that is run in a separate thread for watching removing any quarantined files that could not be 
        /// removed previously
        /// </summary>
        static void th_quarRboot(object state)
        {
            try
            {
                // handleRebootWatch takes the list by ref; the list built here is not read
                // afterwards.
                List<string> files = new List<string>();
                Quarantine.handleRebootWatch(ref files);
            }
            catch (Exception exx)
            {
                // Errors are logged rather than rethrown, because an unhandled exception on a
                // thread-pool thread would end the process.
                LogManager.logError("Manager", "", "th_quarReboot", "", exx);
            }
        }

        /// <summary>
        /// Check if the quarantine run flag is set in the registry
        /// </summary>
        /// <returns></returns>
        internal static bool IsRegistryFlagSet()
        {
            try
            {
                // Only the exact string "true" counts. A missing value or any other text gives
                // false, and a failed read or a non-string value that breaks the cast is caught
                // and also gives false.
                return ((string)RegistryUtils.GetRegistryValue(REGISTRYHIVE, REGISTRYROOT, "QuarantineRun") == "true");
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Check if auto-start is registered, and if it is disabled, enable it when silent is set
        /// </summary>
        internal static bool IsAutostartEnabled(bool silent)
        {
            bool registered = false;
            try
            {
                // On Vista and later, autostart is a scheduled task. On older systems only the
                // HKCU Run value is checked, and nothing is re-enabled.
                if (OSVersion.IsAbove(WindowsVersion.VistaOrHigher))
                {
                    try
                    {
                        using (TaskService ts = new TaskService())
                        {
                            // The second argument makes FindTask search subfolders as well as the
                            // root folder.
                            using (Task task = ts.FindTask(AutostartName, true))
                            {
                                if (task != null)
                                {
                                    // A task in the Disabled state counts only when silent is
                                    // true; it is then switched on and saved with RegisterChanges.
                                    // With silent false, control falls through and the method
                                    // returns false.
                                    if (task.State == TaskState.Disabled)
                                    {
                                        if (silent)
                                        {
                                            task.Definition.Settings.Enabled = true;
                                            task.RegisterChanges();
                                            return true;
                                        }
                                    }
                                    else if (task.Definition != null)
                                    {
                                        // For a task not in the Disabled state, the definition's
                                        // own Enabled flag decides. If that flag is off and silent
                                        // is set, the task is turned on the same way.
                                        if (task.Definition.Settings.Enabled)
                                        {
                                            return true;
                                        }
                                        if (silent)
                                        {
                                            task.Definition.Settings.Enabled = true;
                                            task.RegisterChanges();
                                            return true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception exx)
                    {
                        LogManager.logError("Manager", "", "FwRegistered", "Vista+", exx);
                    }
                }
                else
                {
                    try
                    {
                        if (RegistryUtils.RegistryValueExists(Registry.CurrentUser, @"Software\Microsoft\Windows\CurrentVersion\Run", AutostartName))
                        {
                            registered = true;
                        }
                    }
                    catch (Exception exx)
                    {
                        LogManager.logError("Manager", "", "FwRegistered", "HKCU", exx);
                    }
                }
            }
            catch (Exception exx)
            {
                LogManager.logError("Manager", "", "FwRegistered", "", exx);
            }
            // On the Vista path registered is never set, so reaching this line there means false;
            // only the Run-value check sets it.
            return registered;
        }

        /// <summary>
        /// Register autostart for the next user's logon if it is not registered yet
        /// </summary>
        internal static void ConfigureAutostart()
        {
            try
            {
                // Because silent is true, an existing disabled task is re-enabled by this call and
                // no new task is made.
                if (IsAutostartEnabled(true))
                {
                    return;
                }
                if (OSVersion.IsAbove(WindowsVersion.VistaOrHigher))
                {
                    try
                    {
                        string userName = GetCurrentUserName();
                        // A task is created only for a named console user other than System. An
                        // empty name, as when no user is logged on, skips creation without logging
                        // anything.
                        if (userName.Length > 0 && !userName.Equals("System", StringComparison.OrdinalIgnoreCase))
                        {
                            using (TaskService ts = new TaskService())
                            {
                                TaskDefinition td = ts.NewTask();
                                td.RegistrationInfo.Description = "Task for launching the rsService afert the user has logged in";
                                // The task runs as this process's account, while the trigger below
                                // fires on the console user's logon.
                                td.Principal.UserId = WindowsIdentity.GetCurrent().Name;
                                try
                                {
                                    // If setting the run level throws, the empty catch lets
                                    // registration go on without it.
                                    td.Principal.RunLevel = TaskRunLevel.Highest;
                                }
                                catch
                                {
                                }
                                td.Settings.DisallowStartIfOnBatteries = false;
                                try
                                {
                                    // The 72-hour limit caps how long the started rsService.exe
                                    // may run; a failure while setting it is ignored.
                                    td.Settings.ExecutionTimeLimit = TimeSpan.FromHours(72);
                                }
                                catch
                                {
                                }
                                td.Settings.Hidden = false;
                                td.Settings.Enabled = true;
                                LogonTrigger trigger = new LogonTrigger();
                                trigger.UserId = userName;
                                trigger.Enabled = true;
                                td.Triggers.Add(trigger);
                                // rsService.exe is expected in the same directory as the executing
                                // assembly and is started with the -silent argument.
                                td.Actions.Add(new ExecAction(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "rsService.exe"), "-silent", null));
                                ts.RootFolder.RegisterTaskDefinition(AutostartName, td);
                            }
                        }
                    }
                    catch (Exception exx)
                    {
                        LogManager.logError("Manager", "", "FwSetAutostart", "Vista+", exx);
                    }
                }
                else
                {
                    // The path is wrapped in quotes so that a directory containing spaces still
                    // parses as one program path before the -silent argument.
                    RegistryUtils.SetRegistryValue(Registry.CurrentUser, @"Software\Microsoft\Windows\CurrentVersion\Run", AutostartName, @"""" + Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "rsService.exe") + @""" -silent");
                }
            }
            catch (Exception exx)
            {
                LogManager.logError("Manager", "", "FwSetAutostart", "", exx);
            }
        }

        /// <summary>
        /// Check if the active console session is a session other than session 0
        /// </summary>
        /// <returns></returns>
        internal static bool IsConsoleSessionActive()
        {
            bool silent = false;
            try
            {
                uint sessionId = WTSGetActiveConsoleSessionId();
                // WTSGetActiveConsoleSessionId returns 0xFFFFFFFF when no session is attached to
                // the console. That value is also non-zero, so it also gives true.
                silent = (sessionId != 0);
                return silent;
            }
            catch (Exception exx)
            {
                LogManager.logError("Manager", "", "WTSGetSessionId", "", exx);
            }
            return silent;
        }

        /// <summary>
        /// Return name of user currently logged into the desktop
        /// </summary>
        /// <returns></returns>
        internal static string GetCurrentUserName()
        {
            IntPtr buffer = IntPtr.Zero;
            int len = 0;
            string username = "";
            try
            {
                // Casting to int turns 0xFFFFFFFF into -1, so together with the > 0 test this
                // excludes both session 0 and the case with no console session.
                int sessionId = (int)WTSGetActiveConsoleSessionId();
                // IntPtr.Zero selects the local server. Without a CharSet, the ANSI entry point is
                // bound, which matches the PtrToStringAnsi read below.
                if ((sessionId > 0) && WTSQuerySessionInformation(IntPtr.Zero, sessionId, WTS_INFO_CLASS.WTSUserName, out buffer, out len))
                {
                    // len is a byte count that includes the terminating zero, so a length of 1 is
                    // an empty name and leaves username empty.
                    if (len > 1)
                    {
                        username = Marshal.PtrToStringAnsi(buffer);
                    }
                    // The buffer is allocated by the API and must be released with WTSFreeMemory;
                    // it is freed only when the query succeeded.
                    WTSFreeMemory(buffer);
                }
            }
            catch (Exception exx)
            {
                LogManager.logError("Manager", "", "username", "", exx);
            }
            return username;
        }

        [DllImport("kernel32.dll")]
        private static extern uint WTSGetActiveConsoleSessionId();

        [DllImport("Wtsapi32.dll")]
        private static extern bool WTSQuerySessionInformation(IntPtr hServer, int sessionId, WTS_INFO_CLASS wtsInfoClass, out IntPtr buffer, out int strLen);

        [DllImport("Wtsapi32.dll")]
        private static extern void WTSFreeMemory(IntPtr pointer);

        /// <summary>
        /// Members take their positional values, so this order must match the native enumeration;
        /// for example, WTSUserName is 5.
        /// </summary>
        private enum WTS_INFO_CLASS
        {
            WTSInitialProgram,
            WTSApplicationName,
            WTSWorkingDirectory,
            WTSOEMId,
            WTSSessionId,
            WTSUserName,
            WTSWinStationName,
            WTSDomainName,
            WTSConnectState,
            WTSClientBuildNumber,
            WTSClientName,
            WTSClientDirectory,
            WTSClientProductId,
            WTSClientHardwareId,
            WTSClientAddress,
            WTSClientDisplay,
            WTSClientProtocolType,
            WTSIdleTime,
            WTSLogonTime,
            WTSIncomingBytes,
            WTSOutgoingBytes,
            WTSIncomingFrames,
            WTSOutgoingFrames,
            WTSClientInfo,
            WTSSessionInfo,
        }
    }
}
