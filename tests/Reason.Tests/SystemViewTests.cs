using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Microsoft.Win32;
using Microsoft.Win32.TaskScheduler;
using Reason.rsEngine;
using Reason.rsEngine.Utilities;
using Xunit;

namespace Reason.Tests
{
    public class SystemViewTests
    {
        [Fact]
        public void RunKeyEntryIsListedDisabledAndEnabledAgain()
        {
            string name = "ReasonTest" + Guid.NewGuid().ToString("N"), quarantine = Quarantine.QuarantineFolder;
            string file = Path.GetTempFileName();
            Quarantine.QuarantineFolder = Path.Combine(Path.GetTempPath(), name);
            using (RegistryKey run = Registry.CurrentUser.CreateSubKey(ASEP.SHELL_TYPE_RUN_ASEP)) run.SetValue(name, "\"" + file + "\" -tray");
            try
            {
                List<ASEPObject> entries = null;
                ASEPObject entry = ASEPs.getASEPMatchingResourceObjects("", ASEP.SHELL_TYPE_RUN_ASEP, ref entries).Single(e => e.DisplayName == name);
                Assert.Equal(file, entry.FilePath);

                Assert.True(ASEPQuarantine.quarantineASEP("g1", entry.FilePath, entry.ASEP, new List<ASEPObject> { entry }, false));
                Assert.Null(RegistryUtils.GetRegistryValue(Registry.CurrentUser, ASEP.SHELL_TYPE_RUN_ASEP, name));
                Assert.Equal(name, ASEPQuarantine.getQuarnatinedASEPObjects(ASEP.SHELL_TYPE_RUN_ASEP).Single().DisplayName);

                Assert.True(ASEPQuarantine.restoreQuarantine("g1"));
                Assert.Equal("\"" + file + "\" -tray", RegistryUtils.GetRegistryValue(Registry.CurrentUser, ASEP.SHELL_TYPE_RUN_ASEP, name));
                Assert.Empty(ASEPQuarantine.getQuarnatinedASEPObjects(""));
            }
            finally
            {
                using (RegistryKey run = Registry.CurrentUser.OpenSubKey(ASEP.SHELL_TYPE_RUN_ASEP, true)) run.DeleteValue(name, false);
                if (Directory.Exists(Quarantine.QuarantineFolder)) Directory.Delete(Quarantine.QuarantineFolder, true);
                Quarantine.QuarantineFolder = quarantine;
                File.Delete(file);
            }
        }

        [Fact]
        public void ServiceEntryIsDisabledThroughItsStartModeAndRestored()
        {
            string name = "ReasonTest" + Guid.NewGuid().ToString("N"), quarantine = Quarantine.QuarantineFolder;
            Quarantine.QuarantineFolder = Path.Combine(Path.GetTempPath(), name);
            using (RegistryKey service = Registry.LocalMachine.CreateSubKey(ServiceUtils.SERVICES_KEY + "\\" + name))
            {
                service.SetValue("ImagePath", "/usr/bin/true");
                service.SetValue("Start", 2, RegistryValueKind.DWord);
            }
            try
            {
                ASEPObject entry = ASEPReader.read(Localization.ServicesText).Single(e => e.DisplayName.Equals(name, StringComparison.OrdinalIgnoreCase)); // Mono's registry lower-cases key names
                Assert.Equal(ServiceUtils.ServiceStartupModes.Automatic, entry.ResourceObjectServices[0].StartMode);

                Assert.True(ASEPQuarantine.quarantineService("g2", Localization.ServicesText, entry.FilePath, name, entry.ResourceObjectServices[0], ServiceUtils.ServiceStartupModes.Disabled));
                Assert.Equal(ASEPObject.States.Disabled, ASEPReader.read(Localization.ServicesText).Single(e => e.DisplayName == entry.DisplayName).State);
                Assert.False(JobUtils.shouldIgnoreServiceExecution("/usr/bin/true"));

                Assert.True(ASEPQuarantine.restoreQuarantine("g2"));
                Assert.Equal(2, RegistryUtils.GetRegistryValue(Registry.LocalMachine, ServiceUtils.SERVICES_KEY + "\\" + name, "Start"));
            }
            finally
            {
                Registry.LocalMachine.DeleteSubKeyTree(ServiceUtils.SERVICES_KEY + "\\" + name);
                if (Directory.Exists(Quarantine.QuarantineFolder)) Directory.Delete(Quarantine.QuarantineFolder, true);
                Quarantine.QuarantineFolder = quarantine;
            }
        }

        [Fact]
        public void InstalledProgramIsListedFromItsUninstallKeyButUpdatesAreNot()
        {
            const string root = @"Software\Microsoft\Windows\CurrentVersion\Uninstall";
            string program = "ReasonTest" + Guid.NewGuid().ToString("N"), update = program + "KB";
            int before = ProgramsManager.getProgramsCount(false, false), scanned = ProgramsManager.scanPrograms(false, false, false, false).Count;
            using (RegistryKey k = Registry.CurrentUser.CreateSubKey(root + @"\" + program))
            {
                k.SetValue("DisplayName", "Test Program");
                k.SetValue("UninstallString", "\"C:\\Program Files\\Test\\uninstall.exe\" /S");
            }
            using (RegistryKey k = Registry.CurrentUser.CreateSubKey(root + @"\" + update))
            {
                k.SetValue("DisplayName", "Update for Test Program");
                k.SetValue("ParentKeyName", program);
            }
            try
            {
                Assert.Equal(before + 1, ProgramsManager.getProgramsCount(false, false));
                Assert.Equal(before + 2, ProgramsManager.getProgramsCount(false, true));
                List<ProgramsManager.Program> programs = ProgramsManager.scanPrograms(false, false, false, false);
                Assert.Equal(scanned + 1, programs.Count);
                // Without an activation the vendor API confirms, the entry's details stay empty.
                Assert.Equal("", programs.Last().UninstallString);
            }
            finally
            {
                Registry.CurrentUser.DeleteSubKeyTree(root + @"\" + program);
                Registry.CurrentUser.DeleteSubKeyTree(root + @"\" + update);
            }
        }

        [Fact]
        public void BrowserHomePagesAndSearchProvidersAreReadAndReset()
        {
            string root = Path.Combine(Path.GetTempPath(), "svt-" + Guid.NewGuid().ToString("N"));
            string oldConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME"), oldData = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
            try
            {
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(root, "roaming"));
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(root, "local"));
                Manager.initialize();

                string firefox = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Mozilla", "Firefox"), profile = Path.Combine(firefox, "p.default");
                Directory.CreateDirectory(profile);
                File.WriteAllText(Path.Combine(firefox, "profiles.ini"), "[Profile0]\nIsRelative=1\nPath=p.default\nDefault=1\n");
                File.WriteAllText(Path.Combine(profile, "prefs.js"), "user_pref(\"browser.startup.homepage\", \"https://home.example/\");\nuser_pref(\"browser.search.defaultenginename\", \"Finder\");\n");
                Assert.Equal("https://home.example/", WebBrowserUtils.Firefox.getHomePageURL());
                Assert.Equal("Finder", WebBrowserUtils.Firefox.AppUserName);
                WebBrowserUtils.Firefox.removehomepage_firefox();
                WebBrowserUtils.Firefox.removesearch_firefox(new WebBrowserUtils.Firefox.SearchPlugin());
                Assert.Equal("", WebBrowserUtils.Firefox.getHomePageURL());
                Assert.Equal("", WebBrowserUtils.Firefox.AppUserName);

                string preferences = Path.Combine(WebBrowserUtils.Chrome.pathGoogleChromeUserData(), "Default\\Preferences");
                Directory.CreateDirectory(Path.GetDirectoryName(preferences));
                File.WriteAllText(preferences, "{\"homepage\":\"https://home.example/\",\"default_search_provider_data\":{\"template_url_data\":{\"short_name\":\"Finder\",\"url\":\"https://find.example/?q={searchTerms}\"}}}");
                Assert.Contains("https://home.example/", WebBrowserUtils.Chrome.getHomePageURLs());
                Assert.Equal("Finder", WebBrowserUtils.Chrome.getSearchProviders().Single().Name);
                WebBrowserUtils.Chrome.removehomepage_chrome("https://home.example/");
                WebBrowserUtils.Chrome.removesearch_chrome("https://find.example/?q={searchTerms}");
                Assert.Empty(WebBrowserUtils.Chrome.getHomePageURLs());
                Assert.Empty(WebBrowserUtils.Chrome.getSearchProviders());
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", oldConfig);
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", oldData);
                if (Directory.Exists(root)) Directory.Delete(root, true);
            }
        }

        [Fact]
        public void StartedChildProcessIsListedWithItsCommandLineAndKilled()
        {
            using (Process child = Process.Start(new ProcessStartInfo("sleep", "37") { UseShellExecute = false }))
            {
                try
                {
                    Thread.Sleep(1100); // the process list is taken again at most once a second
                    Assert.Contains(child.Id, ProcessManager.ActivePIDs);
                    Assert.Equal("sleep", Path.GetFileName(ProcessManager.ProcessObjects[child.Id].MainModule.FilePath));
                    Assert.EndsWith("sleep 37", ProcessesUtils.getProcessCommandLines()[child.Id]);

                    Assert.True(ProcessesUtils.KillProcess(child.Id));
                    Assert.True(child.HasExited);
                }
                finally { if (!child.HasExited) child.Kill(); }
            }
        }

        [Fact]
        public void TcpConnectionIsListedWithTheProcessOwningIt()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                using (TcpClient client = new TcpClient())
                {
                    client.Connect(IPAddress.Loopback, ((IPEndPoint)listener.LocalEndpoint).Port);
                    NetworkStackUtils network = new NetworkStackUtils();
                    network.Update();
                    NetworkStackUtils.TCPConnectionRow row = network.TCPConnections.Table.Single(r => r.Local.Equals(client.Client.LocalEndPoint));
                    Assert.Equal(Process.GetCurrentProcess().Id, row.PID);
                    Assert.Equal(listener.LocalEndpoint, row.Remote);
                }
            }
            finally { listener.Stop(); }
        }

        [Fact]
        public void SavedTaskExistsIsListedAsStartupAndIsDeleted()
        {
            string folder = TaskService.StoreFolder, name = "ReasonTest" + Guid.NewGuid().ToString("N");
            TaskService.StoreFolder = Path.Combine(Path.GetTempPath(), name);
            try
            {
                Assert.True(TaskScheduleUtils.saveTask(name, "", 10, 0, 0, 0, "/usr/bin/true", "-x"));
                Assert.True(TaskScheduleUtils.existsTask(name));
                using (TaskService service = new TaskService())
                    Assert.Equal(TimeSpan.FromMinutes(10), service.GetTask(name).Definition.Triggers.Single().Repetition.Interval);
                Assert.Equal("/usr/bin/true -x", ASEPReader.read(ASEPReader.ASEP_TASKS).Single().Data1);

                Assert.True(TaskScheduleUtils.deleteTask(name));
                Assert.False(TaskScheduleUtils.existsTask(name));
            }
            finally
            {
                if (Directory.Exists(TaskService.StoreFolder)) Directory.Delete(TaskService.StoreFolder, true);
                TaskService.StoreFolder = folder;
            }
        }
    }
}
