using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Microsoft.Win32.TaskScheduler;
using Reason.rsEngine;

namespace Reason.rsUI.Managers
{
    /// <summary>
    /// What the program sets up on the system: the scheduled scan (a task of the Task Scheduler that starts the
    /// program on the scan page), the autostart entry (a value of the current user's Run key), and the "scan with"
    /// entries of the file and folder context menus (they start rsScan.exe, which queues the path for the program).
    /// </summary>
    internal static class AutomationManager
    {
        internal enum ContentMenuTypes { File, Folder }

        internal static string ScheduledScanName = Manager.Product + " Scheduled Scan";
        internal static string ScheduledScanDescription = "Runs the scheduled scan of " + Manager.Product + ".";
        internal static string AutostartName = Manager.Product;
        internal const int ScheduledScanDefaultHour = 12, ScheduledScanDefaultMinute = 0;
        internal static int ScheduledScanHour => Settings.getSettingInt32("ScheduledScanHour", ScheduledScanDefaultHour);

        private const string RunKey = @"Software\Microsoft\Windows\CurrentVersion\Run";
        private const string PolicyKey = @"SOFTWARE\Policies\Northwind Labs\rsMVPS";

        private static string contextMenuKey(ContentMenuTypes type) => @"Software\Classes\" + (type == ContentMenuTypes.File ? "*" : "Directory") + @"\shell\" + Manager.Product;

        /// <summary>Throws when a policy of the machine disables the program ("Disabled" = 1 under the policy key).</summary>
        internal static void checkDigitalControl(bool log)
        {
            if (Convert.ToString(Registry.LocalMachine.OpenSubKey(PolicyKey)?.GetValue("Disabled")) == "1")
                throw new UnauthorizedAccessException("The program is disabled by a policy of this computer.");
            if (log && Manager.DebugMode) LogManager.logDebugEvent("AutomationManager", "checkDigitalControl: allowed");
        }

        /// <summary>Registers the scan task: it starts at hour:minute (delayed by delayMinutes) and repeats every days days.</summary>
        internal static bool createScheduledScan(string name, string description, int days, int hour, int minute, int delayMinutes)
        {
            try
            {
                using (TaskService service = new TaskService())
                {
                    TaskDefinition definition = service.NewTask();
                    definition.RegistrationInfo.Description = description;
                    TimeTrigger trigger = new TimeTrigger { StartBoundary = DateTime.Today.AddHours(hour).AddMinutes(minute + delayMinutes) };
                    trigger.Repetition.Interval = TimeSpan.FromDays(Math.Max(1, days));
                    definition.Triggers.Add(trigger);
                    definition.Actions.Add(new ExecAction(Application.ExecutablePath, "-f:current_feature:Virus_Scanning"));
                    service.RootFolder.RegisterTaskDefinition(name, definition);
                }
                Settings.setSetting("ScheduledScanHour", hour);
                return true;
            }
            catch (Exception ex)
            {
                LogManager.logError("AutomationManager", "createScheduledScan", name, "", ex);
                return false;
            }
        }

        internal static bool deleteTaskScan(string name) => rsEngine.Utilities.TaskScheduleUtils.deleteTask(name);

        /// <summary>True when the task exists and is enabled.</summary>
        internal static bool checkTaskScheduler(string name)
        {
            using (TaskService service = new TaskService())
                return service.GetTask(name)?.Enabled == true;
        }

        /// <summary>The task's repetition in days, its start time and its next run; false (outputs -1) when there is no such task.</summary>
        internal static bool GetTaskSchedule(string name, bool enabledOnly, out int days, out int hour, out int minute, out DateTime nextRun)
        {
            days = hour = minute = -1;
            nextRun = DateTime.MinValue;
            using (TaskService service = new TaskService())
            {
                Task task = service.GetTask(name);
                Trigger trigger = task?.Definition.Triggers.FirstOrDefault();
                if (trigger == null || (enabledOnly && !task.Enabled)) return false;
                TimeSpan every = trigger.Repetition.Interval;
                days = Math.Max(1, every.Days);
                hour = trigger.StartBoundary.Hour;
                minute = trigger.StartBoundary.Minute;
                nextRun = trigger.StartBoundary;
                if (every > TimeSpan.Zero && nextRun < DateTime.Now)
                    nextRun = nextRun.AddTicks(((DateTime.Now - nextRun).Ticks / every.Ticks + 1) * every.Ticks);
                nextRun = nextRun.ToUniversalTime();
                return true;
            }
        }

        internal static bool IsAutostartEnabled(bool log) => Registry.CurrentUser.OpenSubKey(RunKey)?.GetValue(AutostartName) != null;

        /// <summary>Starts the program (silently) when the user logs on.</summary>
        internal static void SetAutomationupdate()
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(RunKey))
                key.SetValue(AutostartName, "\"" + Application.ExecutablePath + "\" -silent");
        }

        internal static void DelAutomationupdate()
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(RunKey, true))
                key?.DeleteValue(AutostartName, false);
        }

        internal static bool IsContextMenuEnabled(ContentMenuTypes type, bool log) => Registry.CurrentUser.OpenSubKey(contextMenuKey(type) + @"\command") != null;

        internal static void CtxMenuInstall(ContentMenuTypes type)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(contextMenuKey(type)))
            {
                key.SetValue("", "Scan with " + Manager.Product);
                using (RegistryKey command = key.CreateSubKey("command"))
                    command.SetValue("", "\"" + Path.Combine(Manager.CurrentDirectory, "rsScan.exe") + "\" \"%1\"");
            }
        }

        internal static void CtxMenuUnInstall(ContentMenuTypes type) => Registry.CurrentUser.DeleteSubKeyTree(contextMenuKey(type), false);

        /// <summary>Registers (or removes) the "scan with" entry for files, and for folders as well when folders.</summary>
        internal static void FileAssociations(bool register, bool folders)
        {
            foreach (ContentMenuTypes type in folders ? new[] { ContentMenuTypes.File, ContentMenuTypes.Folder } : new[] { ContentMenuTypes.File })
                if (register) CtxMenuInstall(type); else CtxMenuUnInstall(type);
        }

        /// <summary>Adds the lines of the hosts file shipped with the program (hosts in its folder) that the system's
        /// hosts file lacks.</summary>
        internal static void installHostFile()
        {
            try
            {
                string source = Path.Combine(Manager.CurrentDirectory, "hosts");
                string target = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.System), "drivers", "etc", "hosts");
                if (!File.Exists(source) || !File.Exists(target)) return;
                string[] present = File.ReadAllLines(target);
                File.AppendAllLines(target, File.ReadAllLines(source).Where(l => l.Trim().Length > 0 && !present.Contains(l)));
            }
            catch (Exception ex)
            {
                LogManager.logError("AutomationManager", "installHostFile", "", "", ex);
            }
        }

        /// <summary>After an upgrade the classic layout button starts again from its default.</summary>
        internal static void ResetClassicButton() => Settings.deleteSetting("ClassicButton");

        /// <summary>Turns the pop-up alerts off (the alert's "don't show again"): the user's silent mode.</summary>
        internal static void HideAlerts() => Settings.setSetting(Settings.keySilentMode, Settings.settingEnabled);
    }
}
