using System;
using Microsoft.Win32.TaskScheduler;

namespace Reason.rsEngine.Utilities
{
    /// <summary>Registers, finds and deletes the program's scheduled tasks.</summary>
    public static partial class TaskScheduleUtils
    {
        /// <summary>
        /// Registers (or replaces) a task that starts filePath with arguments after delayMinutes, then again every
        /// repeatMinutes + repeatHours + repeatDays (once when all are 0). True when it was registered.
        /// </summary>
        public static bool saveTask(string taskName, string description, int repeatMinutes, int repeatHours, int repeatDays, int delayMinutes, string filePath, string arguments)
        {
            try
            {
                using (TaskService service = new TaskService())
                {
                    TaskDefinition definition = service.NewTask();
                    definition.RegistrationInfo.Description = description;
                    TimeTrigger trigger = new TimeTrigger { StartBoundary = DateTime.Now.AddMinutes(delayMinutes) };
                    trigger.Repetition.Interval = new TimeSpan(repeatDays, repeatHours, repeatMinutes, 0);
                    definition.Triggers.Add(trigger);
                    definition.Actions.Add(new ExecAction(filePath, arguments));
                    service.RootFolder.RegisterTaskDefinition(taskName, definition);
                    return true;
                }
            }
            catch (Exception ex)
            {
                LogManager.logError("TaskScheduleUtils", "saveTask", Manager.Product, taskName, ex);
                return false;
            }
        }

        public static bool existsTask(string taskName)
        {
            using (TaskService service = new TaskService())
                return service.GetTask(taskName) != null;
        }

        /// <summary>Deletes the task; true when it existed and is gone.</summary>
        public static bool deleteTask(string taskName)
        {
            try
            {
                using (TaskService service = new TaskService())
                    service.RootFolder.DeleteTask(taskName);
                return true;
            }
            catch (Exception ex)
            {
                LogManager.logError("TaskScheduleUtils", "deleteTask", Manager.Product, taskName, ex);
                return false;
            }
        }
    }
}
