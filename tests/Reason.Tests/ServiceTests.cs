using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceProcess;
using Microsoft.Win32;
using Microsoft.Win32.TaskScheduler;
using Reason.rsEngine;
using Reason.rsService;
using Xunit;

namespace Reason.Tests
{
    public class ServiceTests
    {
        static readonly string Exe = Path.Combine(Path.GetDirectoryName(typeof(ServiceMain).Assembly.Location), "rsService.exe");

        static void Drive(ServiceBase service, string method, params object[] args)
        {
            typeof(ServiceBase).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(service, args);
        }

        /// <summary>Starts and stops the service as mono-service does, with a file queued for deletion at reboot and
        /// the QuarantineRun flag set; returns the logon task as the service left it.</summary>
        static Task StartAndStop(string file)
        {
            using (RegistryKey flag = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Northwind Labs\rsMVPS"))
                flag.SetValue("QuarantineRun", "true");
            try
            {
                Quarantine.addRebootWatch(file);
                ServiceMain service = new ServiceMain();
                Drive(service, "OnStart", new object[] { new string[0] });
                Drive(service, "OnStop");
                for (int i = 0; i < 50 && File.Exists(file); i++) System.Threading.Thread.Sleep(100);
                using (TaskService ts = new TaskService()) return ts.FindTask("rsServiceMonitor", true);
            }
            finally
            {
                using (RegistryKey flag = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Northwind Labs\rsMVPS"))
                    flag.DeleteValue("QuarantineRun", false);
            }
        }

        [Fact]
        public void StartDeletesFilesQueuedForRebootAndRegistersTheLogonTaskForTheConsoleUser()
        {
            string file = Path.GetTempFileName();
            using (TaskService ts = new TaskService()) ts.RootFolder.DeleteTask("rsServiceMonitor", false);
            try
            {
                Task task = StartAndStop(file);

                Assert.False(File.Exists(file));
                Assert.DoesNotContain(file, Quarantine.getRebootWatch());
                Assert.True(task.Definition.Settings.Enabled);
                ExecAction action = (ExecAction)task.Definition.Actions.Single();
                Assert.Equal(Exe, action.Path);
                Assert.Equal("-silent", action.Arguments);
                Assert.Equal(Environment.UserName, ((LogonTrigger)task.Definition.Triggers.Single()).UserId);
            }
            finally
            {
                File.Delete(file);
                using (TaskService ts = new TaskService()) ts.RootFolder.DeleteTask("rsServiceMonitor", false);
            }
        }

        [Fact]
        public void StartReenablesAnExistingDisabledLogonTaskInsteadOfReplacingIt()
        {
            string file = Path.GetTempFileName();
            using (TaskService ts = new TaskService())
            {
                TaskDefinition td = ts.NewTask();
                td.Settings.Enabled = false;
                td.Actions.Add(new ExecAction(Exe, "-silent", null));
                ts.RootFolder.RegisterTaskDefinition("rsServiceMonitor", td);
            }
            try
            {
                Task task = StartAndStop(file);

                Assert.False(File.Exists(file));
                Assert.Equal(TaskState.Ready, task.State);
                Assert.Empty(task.Definition.Triggers);
            }
            finally
            {
                File.Delete(file);
                using (TaskService ts = new TaskService()) ts.RootFolder.DeleteTask("rsServiceMonitor", false);
            }
        }
    }
}
