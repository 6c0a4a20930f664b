using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Threading;
using Microsoft.Win32;
using Reason.rsEngine;
using Xunit;
using SDO = Reason.rsEngine.ScanManager.ScanDetectionObject;

namespace Reason.Tests
{
    /// <summary>The API stand-in on a free 127.0.0.1 port with its own data folder; the engine's setting api_url and
    /// its folders point into a temporary folder while the tests run.</summary>
    public sealed class ScanFixture : IDisposable
    {
        public readonly string Root = Path.Combine(Path.GetTempPath(), "ReasonScanTests" + Guid.NewGuid().ToString("N"));
        public string Data { get { return Path.Combine(Root, "api"); } }
        readonly object oldApiUrl;
        readonly string[] oldFolders = { Quarantine.QuarantineFolder, SignatureManager.SignaturesFolder, GlobalLists.GlobalListsFolder, Exclusions.ExclusionsFile, ScanManager.ResultsFolder, LogManager.LogFolder };

        public ScanFixture()
        {
            Directory.CreateDirectory(Data);
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            new Thread(() => ApiServer.Server.Main(new[] { port.ToString(), Data })) { IsBackground = true }.Start();
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Settings.REGISTRYROOT)) oldApiUrl = key.GetValue("api_url");
            Settings.setSetting("api_url", "http://127.0.0.1:" + port + "/");
            Quarantine.QuarantineFolder = Path.Combine(Root, "Quarantine");
            SignatureManager.SignaturesFolder = Path.Combine(Root, "Signatures");
            GlobalLists.GlobalListsFolder = Path.Combine(Root, "GlobalLists");
            Exclusions.ExclusionsFile = Path.Combine(Root, "exclusions.txt");
            ScanManager.ResultsFolder = Path.Combine(Root, "ScanResults");
            LogManager.LogFolder = Path.Combine(Root, "Logs");
            for (int i = 0; i < 50; i++)
            {
                try { APIManager.downloadText("api/signatures"); break; }
                catch (WebException) { Thread.Sleep(100); }
            }
        }

        /// <summary>A new file under folder with random content; returns its path.</summary>
        public static string NewFile(string folder, string name)
        {
            Directory.CreateDirectory(folder);
            byte[] content = new byte[256];
            new Random().NextBytes(content);
            string path = Path.Combine(folder, name);
            File.WriteAllBytes(path, content);
            return path;
        }

        /// <summary>What the stand-in serves as signatures.txt: the given files' contents as sha1 signatures of risk High.</summary>
        public void ServeSignatures(params string[] files)
        {
            List<string> lines = new List<string>();
            foreach (string f in files) lines.Add("sha1|" + new FileObject(f).SHA1 + "|Test.Detection." + Path.GetFileName(f) + "|High");
            File.WriteAllLines(Path.Combine(Data, "signatures.txt"), lines);
        }

        public void Dispose()
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Settings.REGISTRYROOT))
            {
                if (oldApiUrl == null) key.DeleteValue("api_url", false);
                else key.SetValue("api_url", oldApiUrl);
            }
            Quarantine.QuarantineFolder = oldFolders[0];
            SignatureManager.SignaturesFolder = oldFolders[1];
            GlobalLists.GlobalListsFolder = oldFolders[2];
            Exclusions.ExclusionsFile = oldFolders[3];
            ScanManager.ResultsFolder = oldFolders[4];
            LogManager.LogFolder = oldFolders[5];
            Directory.Delete(Root, true);
        }
    }

    public class ScanTests : IClassFixture<ScanFixture>
    {
        readonly ScanFixture fx;
        public ScanTests(ScanFixture fixture) { fx = fixture; }

        string NewFolder() { return Path.Combine(fx.Root, Guid.NewGuid().ToString("N")); }

        static ScanManager.ScanResults CustomScan(string folder)
        {
            return ScanManager.scan(ScanManager.ScanTypes.Custom, new List<string> { folder }, false, false, true, false);
        }

        [Fact]
        public void CustomScanReportsExactlyTheFileTheSignaturesList()
        {
            string folder = NewFolder();
            string bad = ScanFixture.NewFile(folder, "bad.bin"), good = ScanFixture.NewFile(Path.Combine(folder, "sub"), "good.bin");
            fx.ServeSignatures(bad);
            Assert.True(SignatureManager.updateSignatures(false, true));
            List<string> reported = new List<string>();
            ScanManager.ScanDetectionEventHandler onDetection = (type, o) => reported.Add(o.DetectionObjectPath);
            ScanManager.ScanDetectionEvent += onDetection;
            try
            {
                ScanManager.ScanResults results = CustomScan(folder);

                SDO detection = Assert.Single(results.ScanDetectionObjects);
                Assert.Equal(bad, detection.DetectionObjectPath);
                Assert.Equal("Test.Detection.bad.bin", detection.DetectionName);
                Assert.Equal(ScanObject.Risks.High, detection.Risk);
                Assert.Equal(new[] { bad }, reported);
                Assert.Equal(2, results.ScanCount);
                Assert.Equal("", results.Error);
                Assert.False(results.ScanCanceled);
                DateTime ended = DateTime.MinValue;
                Assert.Equal(results.id, ScanManager.ScanResults.getLastScanResultsID(ref ended));
                Assert.Equal(bad, Assert.Single(ScanManager.getLastResults(false, true).ScanDetectionObjects).DetectionObjectPath);
            }
            finally { ScanManager.ScanDetectionEvent -= onDetection; }
        }

        [Fact]
        public void FileTheLocalSignaturesMissIsReportedFromTheApisVerdict()
        {
            string folder = NewFolder();
            string bad = ScanFixture.NewFile(folder, "new.bin");
            fx.ServeSignatures();
            SignatureManager.updateSignatures(false, true);
            fx.ServeSignatures(bad);

            SDO detection = Assert.Single(CustomScan(folder).ScanDetectionObjects);

            Assert.Equal(bad, detection.DetectionObjectPath);
            Assert.Equal("Test.Detection.new.bin", detection.DetectionName);
            Assert.Equal(ScanObject.Risks.Malicious, detection.Risk);
            Assert.Equal(ScanObject.ScanDeterminations.Malicious, new ScanObject(new FileObject(bad).SHA1).ScanDetermination);
        }

        [Fact]
        public void DetectedFileIsQuarantinedAndRestoredByteForByte()
        {
            string bad = ScanFixture.NewFile(NewFolder(), "bad.exe");
            byte[] content = File.ReadAllBytes(bad);
            fx.ServeSignatures(bad);
            SignatureManager.updateSignatures(false, true);
            SDO detection = Assert.Single(CustomScan(Path.GetDirectoryName(bad)).ScanDetectionObjects);

            ScanManager.Quarantine.QuarantineResults results = ScanManager.Quarantine.quarantineObjects(new List<SDO> { detection }, true);

            Assert.Equal(new[] { detection }, results.Quarantined);
            Assert.False(File.Exists(bad));
            string md5;
            Assert.True(Quarantine.isQuarantined(bad, out md5, false));
            Quarantine.QuarantineItem item = Quarantine.GetItemFromMd5(md5, true);
            Assert.Equal("Test.Detection.bad.exe", item.DetectionName);
            Assert.True(Quarantine.restoreItem(item));
            Assert.Equal(content, File.ReadAllBytes(bad));
            Assert.Null(Quarantine.getQuarantineItem(bad, false));
        }

        [Fact]
        public void RestoreNeverOverwritesAFileThatIsBackInPlace()
        {
            string bad = ScanFixture.NewFile(NewFolder(), "bad.dll");
            Quarantine.moveIn(bad, "X");
            File.WriteAllText(bad, "new file");

            Assert.False(Quarantine.restoreItem(Quarantine.getQuarantineItem(bad, true)));
            Assert.Equal("new file", File.ReadAllText(bad));
            Assert.True(Quarantine.deleteItem(Quarantine.getQuarantineItem(bad, true)));
            Assert.False(Quarantine.isQuarantined(bad, out _, false));
        }

        [Fact]
        public void ExcludedAndWhitelistedFilesAreNotReported()
        {
            string folder = NewFolder();
            string excluded = ScanFixture.NewFile(folder, "excluded.bin"), whitelisted = ScanFixture.NewFile(folder, "whitelisted.bin"), underExcludedFolder = ScanFixture.NewFile(Path.Combine(folder, "skip"), "x.bin");
            fx.ServeSignatures(excluded, whitelisted, underExcludedFolder);
            File.WriteAllText(Path.Combine(fx.Data, "whitelist.txt"), new FileObject(whitelisted).SHA1.ToLower() + "\n");
            Assert.True(SignatureManager.updateSignatures(false, false));
            Exclusions.addExclusion(new Exclusions.Exclusion(SDO.ObjectTypes.File, excluded));
            Exclusions.addExclusion(new Exclusions.Exclusion(SDO.ObjectTypes.Folder, Path.Combine(folder, "skip")));
            try
            {
                ScanManager.ScanResults results = CustomScan(folder);

                Assert.Empty(results.ScanDetectionObjects);
                Assert.Equal(1, results.ScanCount);
                Assert.True(FileScanManager.scanFile(whitelisted, false, false, FileScanManager.ScanFileSources.Manual).IsSafe());
            }
            finally
            {
                Exclusions.removeExclusion(new Exclusions.Exclusion(SDO.ObjectTypes.File, excluded));
                Exclusions.removeExclusion(new Exclusions.Exclusion(SDO.ObjectTypes.Folder, Path.Combine(folder, "skip")));
                File.Delete(Path.Combine(fx.Data, "whitelist.txt"));
                SignatureManager.updateSignatures(false, false);
            }
        }

        [Fact]
        public void CancelledScanStopsAndSaysSo()
        {
            string folder = NewFolder();
            ScanFixture.NewFile(folder, "a.bin");
            ScanFixture.NewFile(folder, "b.bin");
            List<ScanManager.ScanCategories> categories = new List<ScanManager.ScanCategories>();
            ScanManager.ScanCategoryEventHandler onCategory = c =>
            {
                categories.Add(c);
                if (c == ScanManager.ScanCategories.Files) ScanManager.cancelScan = true;
            };
            ScanManager.ScanCategoryEvent += onCategory;
            try
            {
                ScanManager.ScanResults results = CustomScan(folder);

                Assert.True(results.ScanCanceled);
                Assert.Equal(0, results.ScanCount);
                Assert.Equal(ScanManager.ScanCategories.Cancelled, categories[categories.Count - 1]);
                Assert.False(ScanManager.isScanning);
            }
            finally { ScanManager.ScanCategoryEvent -= onCategory; }
        }

        [Fact]
        public void PausedScanWaitsAndGoesOnWhenResumed()
        {
            string folder = NewFolder();
            ScanFixture.NewFile(folder, "a.bin");
            int resumed = 0;
            ScanManager.ScanCategoryEventHandler onCategory = c =>
            {
                if (c != ScanManager.ScanCategories.Files) return;
                ScanManager.pauseScan = true;
                new Thread(() => { Thread.Sleep(300); ScanManager.pauseScan = false; }).Start();
            };
            ScanManager.ScanResumeEventHandler onResume = () => resumed++;
            ScanManager.ScanCategoryEvent += onCategory;
            ScanManager.ScanResumeEvent += onResume;
            try
            {
                DateTime start = DateTime.Now;
                ScanManager.ScanResults results = CustomScan(folder);

                Assert.True(DateTime.Now - start >= TimeSpan.FromMilliseconds(250));
                Assert.Equal(1, resumed);
                Assert.Equal(1, results.ScanCount);
                Assert.False(results.ScanCanceled);
            }
            finally
            {
                ScanManager.ScanCategoryEvent -= onCategory;
                ScanManager.ScanResumeEvent -= onResume;
            }
        }

        [Fact]
        public void SignaturesAreFetchedFromTheStandInAndDecideASingleFile()
        {
            string bad = ScanFixture.NewFile(NewFolder(), "single.bin");
            fx.ServeSignatures(bad);

            Assert.True(SignatureManager.updateSignatures(false, true));

            Assert.Equal(File.ReadAllText(Path.Combine(fx.Data, "signatures.txt")), File.ReadAllText(SignatureManager.SignaturesFile));
            Assert.True(SignatureManager.getSignaturesVersion() > 0);
            Assert.False(SignatureManager.shouldCheckSignatures());
            FileObject file = FileScanManager.scanFile(bad, false, false, FileScanManager.ScanFileSources.FileWatch);
            Assert.True(FileScanManager.isPositiveDetected_byFileObject(file, false, true));
            Assert.Equal("Test.Detection.single.bin", file.DetectionName);
        }

        [Fact]
        public void UnreachableApiLeavesTheSignaturesAsTheyWere()
        {
            string bad = ScanFixture.NewFile(NewFolder(), "kept.bin");
            fx.ServeSignatures(bad);
            SignatureManager.updateSignatures(false, true);
            string apiUrl = Settings.getSettingString("api_url");
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Settings.setSetting("api_url", "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/");
            probe.Stop();
            try
            {
                Assert.False(SignatureManager.updateSignatures(true, true));
                Assert.True(FileScanManager.isPositiveDetected_byFileObject(FileScanManager.scanFile(bad, false, false, FileScanManager.ScanFileSources.Manual), false, false));
            }
            finally { Settings.setSetting("api_url", apiUrl); }
        }
    }
}
