using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Microsoft.Win32;
using Reason.rsEngine;
using Reason.rsUtils;
using Xunit;
using SubscriptionStatuses = Reason.rsUtils.SubscriptionManager.SubscriptionStatuses;

namespace Reason.Tests
{
    /// <summary>Each test keeps the engine's settings under a registry key of its own and a folder of its own, and
    /// removes both; ApiServer starts the vendor API stand-in on a free port and points the engine at it.</summary>
    public class CoreTests : IDisposable
    {
        readonly string root = Settings.REGISTRYROOT;
        readonly string folder = Path.Combine(Path.GetTempPath(), "core-" + Guid.NewGuid().ToString("N"));
        Process apiServer;

        public CoreTests()
        {
            Settings.REGISTRYROOT = root + "-test-" + Guid.NewGuid().ToString("N");
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            if (apiServer != null) { apiServer.Kill(); apiServer.WaitForExit(); }
            Registry.CurrentUser.DeleteSubKeyTree(Settings.REGISTRYROOT, false);
            Settings.REGISTRYROOT = root;
            Directory.Delete(folder, true);
        }

        string ApiServer()
        {
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            string dir = AppDomain.CurrentDomain.BaseDirectory, exe;
            while (!File.Exists(exe = Path.Combine(dir, "stubs", "ApiServer", "bin", "Release", "net48", "ApiServer.exe"))) dir = Path.GetDirectoryName(dir);
            string data = Path.Combine(folder, "api");
            Directory.CreateDirectory(data);
            apiServer = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + port + " \"" + data + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
            apiServer.StandardOutput.ReadLine();
            Settings.setSetting("api_url", "http://127.0.0.1:" + port + "/");
            return data;
        }

        [Fact]
        public void SettingWrittenEncryptedReadsBackTheSameAndAChangedOneReadsEmpty()
        {
            Settings.setSettingEncrypted("Proxy_Password", "pässwörd|1");

            Assert.NotEqual("pässwörd|1", Settings.getSettingString("Proxy_Password"));
            Assert.Equal("pässwörd|1", Settings.getSettingDecrypted("Proxy_Password"));
            Settings.setSetting("Proxy_Password", "typed by hand");
            Assert.Equal("", Settings.getSettingDecrypted("Proxy_Password"));
        }

        [Fact]
        public void ProtectionReportsADroppedFileTheSignaturesListAndNotACleanOne()
        {
            string signatures = SignatureManager.SignaturesFolder;
            List<string> watched = ProtectionManager.ProtectedFolders;
            List<object> reported = new List<object>();
            ProtectionManager.DetectionEventHandler onDetection = (e, data, execute) => { lock (reported) reported.Add(e + " " + data); };
            string sample = Path.Combine(folder, "sample"), protectedFolder = Path.Combine(folder, "protected");
            File.WriteAllText(sample, "not really a virus " + Guid.NewGuid());
            Directory.CreateDirectory(protectedFolder);
            try
            {
                SignatureManager.SignaturesFolder = folder;
                File.WriteAllText(Path.Combine(folder, "signatures.txt"), "sha1|" + new FileObject(sample).SHA1 + "|Test.Dropper|High\n");
                ProtectionManager.ProtectedFolders = new List<string> { protectedFolder };
                ProtectionManager.DetectionEvent += onDetection;

                Assert.Equal(ProtectionManager.ErrorsStart.None, ProtectionManager.start(true, true, true, false));
                Assert.True(ProtectionManager.IsActive);
                File.WriteAllText(Path.Combine(protectedFolder, "clean.txt"), "hello");
                File.Copy(sample, Path.Combine(protectedFolder, "dropped.exe"));
                for (int i = 0; i < 100 && reported.Count == 0; i++) Thread.Sleep(100);
                Thread.Sleep(500);
                ProtectionManager.stop(true);

                Assert.Equal(new object[] { "UnhandledDetection " + Path.Combine(protectedFolder, "dropped.exe") }, reported);
                Assert.False(ProtectionManager.IsRunning);
                Assert.Equal(1, Settings.getSettingInt32("TotalBlocksProtection"));
            }
            finally
            {
                ProtectionManager.stop(false);
                ProtectionManager.DetectionEvent -= onDetection;
                ProtectionManager.ProtectedFolders = watched;
                SignatureManager.SignaturesFolder = signatures;
            }
        }

        [Fact]
        public void SubscriptionCheckAgainstTheStandInComesBackUnpaid()
        {
            ApiServer();
            bool password;

            Assert.Equal(SubscriptionStatuses.RegisteredExpired, SubscriptionManager.validateSubscription("ABCD1234EFGH5678", out password, true));
            Assert.Equal("ABCD1234EFGH5678", SubscriptionManager.getSubscriptionCode());
            Assert.Equal(SubscriptionStatuses.RegisteredExpired, SubscriptionManager.getSubscriptionStatus());
            Assert.Equal(0, SubscriptionManager.getSubscriptionDaysRemaining());
        }

        [Fact]
        public void SubscriptionIsNotPaidWhenTheApiCannotBeReached()
        {
            Settings.setSetting("api_url", "http://127.0.0.1:1/");
            bool password;

            Assert.Equal(SubscriptionStatuses.Unknown, SubscriptionManager.validateSubscription("ZYXW9876VUTS5432", out password, true));
            Assert.Equal(SubscriptionStatuses.Unknown, SubscriptionManager.getSubscriptionStatus());
        }

        [Fact]
        public void TrialDaysCountDownAndRefuseAtZero()
        {
            Action<int> startedDaysAgo = days => Settings.setSettingEncrypted("TrialStart", DateTime.Now.AddDays(-days).ToString("o", CultureInfo.InvariantCulture));
            Assert.Equal(SubscriptionStatuses.NonExistent, SubscriptionManager.checkTrialPeriod());
            SubscriptionManager.setTrialDays(2);
            Assert.Equal(SubscriptionStatuses.Trial, SubscriptionManager.getSubscriptionStatus());

            startedDaysAgo(1);
            Assert.Equal(1, SubscriptionManager.getTrialDaysRemaining());
            startedDaysAgo(2);
            SubscriptionManager.setTrialDays(30);

            Assert.Equal(0, SubscriptionManager.getTrialDaysRemaining());
            Assert.Equal(SubscriptionStatuses.TrialExpired, SubscriptionManager.getSubscriptionStatus());
            Assert.Equal(SubscriptionStatuses.Expired, SubscriptionManager.checkTrialPeriod());
        }

        [Fact]
        public void TrialRefusesWhenTheClockIsSetBeforeItsStartOrItEnded()
        {
            SubscriptionManager.setTrialDays(30);
            Settings.setSettingEncrypted("TrialStart", DateTime.Now.AddDays(3).ToString("o", CultureInfo.InvariantCulture));
            Assert.Equal(0, SubscriptionManager.getTrialDaysRemaining());

            Settings.setSettingEncrypted("TrialStart", DateTime.Now.ToString("o", CultureInfo.InvariantCulture));
            SubscriptionManager.setTrialEnd();
            Assert.Equal(SubscriptionStatuses.TrialExpired, SubscriptionManager.getSubscriptionStatus());
        }

        [Fact]
        public void MaxRemovalTrialCountsDownEndsAtZeroAndStaysVoid()
        {
            int exhausted = 0;
            SubscriptionManager.setMaxRemovalTrial(true);
            Settings.setSetting("MaxRemovalTrialCount", 2);

            Assert.True(SubscriptionManager.isMaxRemovalTrial(true, () => exhausted++));
            Assert.False(SubscriptionManager.isMaxRemovalTrial(true, () => exhausted++));
            Assert.Equal(1, exhausted);
            Settings.setSetting("MaxRemovalTrialCount", 5);
            Assert.False(SubscriptionManager.isMaxRemovalTrial());
            LicenseManager.RuleCurrentLicenseMax();
            Assert.Equal(0, Settings.getSettingInt32("MaxRemovalTrialCount"));
        }

        [Fact]
        public void QueuedEventLogReachesTheStandIn()
        {
            string data = ApiServer();
            EventLogManager.EventLog log;
            while (EventLogManager.Queue.TryDequeue(out log)) { }
            EventLogManager.addQueuedEventLog(new EventLogManager.EventLog("register_user", "me@example.org", "", "send email", "", 0, 0, 0, 0, 0, 0, 0, "1.0", "5"));

            Assert.True(EventLogManager.sendQueuedEventLogs(true));

            Assert.True(EventLogManager.Queue.IsEmpty);
            string line = File.ReadAllLines(Path.Combine(data, "events", Manager.DeviceId + ".log")).Single();
            Assert.Contains("|register_user|me%40example.org||send%20email|", line);
        }

        [Fact]
        public void EventLogStaysQueuedWhenTheApiCannotBeReached()
        {
            Settings.setSetting("api_url", "http://127.0.0.1:1/");
            EventLogManager.EventLog log;
            while (EventLogManager.Queue.TryDequeue(out log)) { }

            Assert.False(EventLogManager.sendEventLog(new EventLogManager.EventLog("Install", "", "", "setup.exe", "", 0, 0, 0, 0, 0, 0, 0, "1.0", ""), true));
            Assert.False(EventLogManager.sendQueuedEventLogs(true));

            Assert.Equal("Install", EventLogManager.Queue.Single().Type);
            while (EventLogManager.Queue.TryDequeue(out log)) { }
        }
    }
}
