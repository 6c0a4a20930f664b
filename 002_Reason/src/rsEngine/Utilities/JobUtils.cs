using System;
using System.Linq;
using Microsoft.Win32;
using Microsoft.Win32.TaskScheduler;

namespace Reason.rsEngine.Utilities
{
    /// <summary>What runs a file unattended: the enabled scheduled tasks (jobs) and the services.</summary>
    public static partial class JobUtils
    {
        public enum JobProperty { Job_Credentials }

        /// <summary>The name of the enabled task that starts the file; "" when none does.</summary>
        public static string getActiveJobFilePath(string filePath)
        {
            using (TaskService service = new TaskService())
            {
                Task task = service.RootFolder.Tasks.FirstOrDefault(t => t.Enabled && t.Definition.Actions.OfType<ExecAction>().Any(a => samePath(a.Path, filePath)));
                return task == null ? "" : task.Name;
            }
        }

        /// <summary>A property of the task (Job_Credentials: the account it runs as); "" when there is no such task.</summary>
        public static string getActiveJobPropertyValue(string jobName, JobProperty property)
        {
            if (jobName.Length == 0) return "";
            using (TaskService service = new TaskService())
                return service.GetTask(jobName)?.Definition.Principal.UserId ?? "";
        }

        /// <summary>True when no registered service runs the file.</summary>
        public static bool shouldIgnoreServiceExecution(string filePath)
        {
            using (RegistryKey services = Registry.LocalMachine.OpenSubKey(ServiceUtils.SERVICES_KEY))
            {
                if (services == null) return true;
                return !services.GetSubKeyNames().Any(name =>
                {
                    string file, arguments;
                    FileSystemUtils.resolveFilePathArguments(RegistryHelper.GetValue(Registry.LocalMachine, ServiceUtils.SERVICES_KEY + "\\" + name, "ImagePath"), out file, out arguments);
                    return samePath(file, filePath);
                });
            }
        }

        private static bool samePath(string a, string b)
        {
            return a.Length > 0 && string.Equals(FileSystemUtils.CleanFilePath(a, true, true), FileSystemUtils.CleanFilePath(b, true, true), StringComparison.OrdinalIgnoreCase);
        }
    }
}
