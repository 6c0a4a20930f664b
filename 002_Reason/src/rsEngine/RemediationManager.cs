using System;
using System.Collections.Generic;
using System.Linq;

namespace Reason.rsEngine
{
    /// <summary>
    /// Remediation still due: the tasks that stay active until done (the setting "RemediationTasks", names
    /// separated by commas, so they outlive a restart) and the files protection detected in this run.
    /// </summary>
    internal static partial class RemediationManager
    {
        private static readonly object tasksLock = new object();

        internal static void AddActiveRemediationTask(string task)
        {
            lock (tasksLock)
            {
                List<string> tasks = getTasks();
                if (!tasks.Contains(task)) Settings.setSetting("RemediationTasks", string.Join(",", tasks.Concat(new[] { task })));
            }
        }

        /// <summary>Ends the task; reason (may be "") goes to the debug log.</summary>
        internal static void RemoveActiveRemediationTask(string task, string reason)
        {
            lock (tasksLock)
            {
                List<string> tasks = getTasks();
                if (tasks.Remove(task)) Settings.setSetting("RemediationTasks", string.Join(",", tasks));
            }
            if (Manager.DebugMode) LogManager.logDebugEvent("RemediationManager", "task done: " + task + " " + reason);
        }

        internal static void AddDetectedFilePath(string filePath)
        {
            GlobalLists.addItem(GLBList.DetectedFiles, filePath);
        }

        private static List<string> getTasks()
        {
            return Settings.getSettingString("RemediationTasks").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList();
        }
    }
}
