using System;
using System.IO;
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
        static void Drive(ServiceBase service, string method, params object[] args)
        {
            typeof(ServiceBase).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(service, args);
        }

        [Fact]
        public void StartDeletesFilesQueuedForRebootAndReenablesTheExistingLogonTask()
        {
            string file = Path.GetTempFileName();
            string exe = Path.Combine(Path.GetDirectoryName(typeof(ServiceMain).Assembly.Location), "rsService.exe");
            using (RegistryKey flag = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Northwind Labs\rsMVPS"))
                flag.SetValue("QuarantineRun", "true");
            using (TaskService ts = new TaskService())
            {
                TaskDefinition td = ts.NewTask();
                td.Settings.Enabled = false;
                td.Actions.Add(new ExecAction(exe, "-silent", null));
                ts.RootFolder.RegisterTaskDefinition("rsServiceMonitor", td);
            }
            try
            {
                Quarantine.addRebootWatch(file);
                ServiceMain service = new ServiceMain();
                Drive(service, "OnStart", new object[] { new string[0] });
                Drive(service, "OnStop");
                for (int i = 0; i < 50 && File.Exists(file); i++) System.Threading.Thread.Sleep(100);

                Assert.False(File.Exists(file));
                Assert.DoesNotContain(file, Quarantine.getRebootWatch());
                using (TaskService ts = new TaskService())
                {
                    Assert.Equal(TaskState.Ready, ts.FindTask("rsServiceMonitor", true).State);
                }
            }
            finally
            {
                File.Delete(file);
                using (TaskService ts = new TaskService()) ts.RootFolder.DeleteTask("rsServiceMonitor", false);
                using (RegistryKey flag = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Northwind Labs\rsMVPS"))
                    flag.DeleteValue("QuarantineRun", false);
            }
        }
    }
}
