using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace Reason.rsEngine
{
    /// <summary>
    /// The file scan: walks the files of the scan's scope, hashes each, and decides it against the exclusions,
    /// the whitelist and the signatures (then, for the files still undecided, the API's verdicts). One scan runs
    /// at a time; its results (currentScanResults) are kept in the results folder when it ends.
    /// </summary>
    internal static partial class ScanManager
    {
        public enum ScanErrors { AccessDenied, ReadError }

        internal delegate void ScanProgressEventHandler(int percent);
        internal delegate void ScanCategoryEventHandler(ScanCategories scanCategory);
        internal delegate void ScanDetectionEventHandler(ScanDetectionObject.ObjectTypes objectType, ScanDetectionObject detectionObject);
        internal delegate void ScanErrorEventHandler(ScanErrors kind, string filePath, bool fatal);
        internal delegate void ScanResumeEventHandler();

        internal static event ScanProgressEventHandler ScanProgressEvent;
        internal static event ScanCategoryEventHandler ScanCategoryEvent;
        internal static event ScanDetectionEventHandler ScanDetectionEvent;
        internal static event ScanErrorEventHandler ScanErrorEvent;
        internal static event ScanResumeEventHandler ScanResumeEvent;

        /// <summary>Set to hold the running scan, cleared to let it go on; cancelScan stops it.</summary>
        internal static volatile bool pauseScan, cancelScan;
        private static volatile bool scanning;
        internal static bool isScanning { get { return scanning; } }
        internal static bool IsScanning { get { return scanning; } }
        /// <summary>The results of the running scan, or of the last one.</summary>
        internal static ScanResults currentScanResults;
        internal static string ResultsFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Reason", "ScanResults");
        private static readonly object scanLock = new object();

        /// <summary>
        /// Runs a scan of the type's scope (paths for Custom, CustomSelection and Files) and returns its results;
        /// null when a scan is already running. scanArchives also decides the files inside .zip archives;
        /// cloudScan asks the API about the files the signatures leave undecided (ignoreSafes skips those
        /// known safe).
        /// </summary>
        internal static ScanResults scan(ScanTypes scanType, List<string> paths, bool scanArchives, bool ignoreSafes, bool cloudScan, bool scheduled)
        {
            lock (scanLock)
            {
                if (scanning) return null;
                scanning = true;
            }
            ScanResults results = currentScanResults = new ScanResults { ScanType = scanType };
            try
            {
                pauseScan = cancelScan = FileScanManager.pauseBulkScan = FileScanManager.cancelBulkScan = false;
                LogManager.logDebugEvent("ScanManager", "scan " + scanType + (scheduled ? " (scheduled)" : ""));
                ScanCategoryEvent?.Invoke(ScanCategories.Preparing);
                List<string> files = new List<string>();
                int roots = 0, unreadable = 0;
                foreach (string root in getScope(scanType, paths))
                {
                    roots++;
                    if (File.Exists(root)) files.Add(root);
                    else if (!Directory.Exists(root) || !walk(root, files, results)) { unreadable++; scanError(results, ScanErrors.ReadError, root); }
                }
                results.ErrorBlocking = roots > 0 && unreadable == roots;
                // Scope folders may hold one another (the temporary folder can hold the user's folders): each file is decided once.
                files = files.Distinct(StringComparer.OrdinalIgnoreCase).ToList();

                ScanCategoryEvent?.Invoke(ScanCategories.Files);
                Dictionary<string, FileObject> undecided = new Dictionary<string, FileObject>(StringComparer.OrdinalIgnoreCase);
                int lastPercent = 0;
                for (int i = 0; i < files.Count && !checkPauseCancel(); i++)
                {
                    scanFile(files[i], results, scanArchives, cloudScan ? undecided : null);
                    int percent = (i + 1) * (cloudScan ? 90 : 99) / files.Count;
                    if (percent > lastPercent) ScanProgressEvent?.Invoke(lastPercent = percent);
                }
                if (scanType != ScanTypes.Custom && scanType != ScanTypes.CustomSelection && scanType != ScanTypes.Files && !cancelScan)
                    foreach (KeyValuePair<string, KeyValuePair<string, ScanObject.Risks>> signature in SignatureManager.getSignaturesPaths())
                        if (File.Exists(signature.Key) || Directory.Exists(signature.Key))
                            addDetection(results, new ScanDetectionObject(signature.Key) { ObjectType = File.Exists(signature.Key) ? ScanDetectionObject.ObjectTypes.File : ScanDetectionObject.ObjectTypes.Folder, DetectionName = signature.Value.Key, Risk = signature.Value.Value });
                if (undecided.Count > 0 && !checkPauseCancel()) cloudVerdicts(undecided, results, ignoreSafes);
                results.ScanCanceled = cancelScan;
            }
            catch (Exception ex)
            {
                results.Error = ex.Message;
                results.ErrorBlocking = true;
                LogManager.logError("ScanManager", "scan", Manager.Product, scanType.ToString(), ex);
            }
            finally
            {
                results.ScanEndDate = DateTime.Now;
                results.save();
                scanning = false;
            }
            if (!results.ScanCanceled) ScanProgressEvent?.Invoke(100);
            ScanCategoryEvent?.Invoke(results.ScanCanceled ? ScanCategories.Cancelled : results.ErrorBlocking ? ScanCategories.Aborted : ScanCategories.Completed);
            return results;
        }

        /// <summary>The files and folders a scan type covers.</summary>
        private static IEnumerable<string> getScope(ScanTypes scanType, List<string> paths)
        {
            if (scanType == ScanTypes.Custom || scanType == ScanTypes.CustomSelection || scanType == ScanTypes.Files) return paths ?? new List<string>();
            if (scanType == ScanTypes.Full || scanType == ScanTypes.Smart)
                return DriveInfo.GetDrives().Where(d => d.DriveType == DriveType.Fixed && d.IsReady).Select(d => d.RootDirectory.FullName);
            return new[] { Environment.GetFolderPath(Environment.SpecialFolder.Startup), Environment.GetFolderPath(Environment.SpecialFolder.CommonStartup),
                Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Downloads"),
                Path.GetTempPath() }.Where(p => p.Length > 0 && Directory.Exists(p)).Distinct(StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>Adds the files under root (links to folders are not followed); false when root can't be listed.</summary>
        private static bool walk(string root, List<string> files, ScanResults results)
        {
            Stack<string> folders = new Stack<string>(new[] { root });
            while (folders.Count > 0 && !checkPauseCancel())
            {
                string folder = folders.Pop();
                try
                {
                    files.AddRange(Directory.GetFiles(folder));
                    foreach (string sub in Directory.GetDirectories(folder))
                        if ((File.GetAttributes(sub) & FileAttributes.ReparsePoint) == 0) folders.Push(sub);
                }
                catch (Exception ex) when (ex is UnauthorizedAccessException || ex is IOException)
                {
                    if (folder == root) return false;
                    scanError(results, ScanErrors.AccessDenied, folder);
                }
            }
            return true;
        }

        /// <summary>Decides one file; one the signatures leave undecided goes to undecided (when given).</summary>
        private static void scanFile(string filePath, ScanResults results, bool scanArchives, Dictionary<string, FileObject> undecided)
        {
            FileObject fileObject = new FileObject(filePath);
            if (fileObject.IsProbablyIgnorable() || Exclusions.isExcluded(fileObject, true)) return;
            if (fileObject.SHA1.Length == 0)
            {
                results.RescanFiles.Add(filePath);
                scanError(results, ScanErrors.ReadError, filePath);
                return;
            }
            results.ScanCount++;
            if (FileScanManager.scanLocal(fileObject))
            {
                if (fileObject.ScanObject.ScanDetermination > ScanObject.ScanDeterminations.UsefulProcess) addDetection(results, fileObject);
            }
            else if (undecided != null) undecided[filePath] = fileObject;
            if (scanArchives && filePath.EndsWith(".zip", StringComparison.OrdinalIgnoreCase)) scanArchive(fileObject, results);
        }

        /// <summary>Decides each file inside a .zip archive by its SHA1; a detection names the archive and the entry.</summary>
        private static void scanArchive(FileObject archive, ScanResults results)
        {
            try
            {
                using (ZipArchive zip = ZipFile.OpenRead(archive.FilePath))
                using (System.Security.Cryptography.SHA1 hash = System.Security.Cryptography.SHA1.Create())
                    foreach (ZipArchiveEntry entry in zip.Entries.Where(e => e.Length > 0))
                    {
                        string sha1;
                        using (Stream s = entry.Open()) sha1 = BitConverter.ToString(hash.ComputeHash(s)).Replace("-", "");
                        SignatureManager.Signature signature = SignatureManager.getSignature_SHA1(sha1);
                        if (signature != null && !WhitelistManager.getHashes().Contains(sha1))
                            addDetection(results, new ScanDetectionObject(archive.FilePath) { DetectionName = signature.DetectionName + " (" + entry.FullName + ")", Risk = signature.Risk, DetectionObject = archive });
                    }
            }
            catch (Exception ex) when (ex is InvalidDataException || ex is IOException || ex is UnauthorizedAccessException)
            {
                scanError(results, ScanErrors.ReadError, archive.FilePath);
            }
        }

        /// <summary>Asks the API (the bulk cloud scan) about the undecided files and adds its detections.</summary>
        private static void cloudVerdicts(Dictionary<string, FileObject> undecided, ScanResults results, bool ignoreSafes)
        {
            ScanCategoryEvent?.Invoke(ScanCategories.Connecting);
            Dictionary<string, FileObject> asked = new Dictionary<string, FileObject>(StringComparer.OrdinalIgnoreCase);
            float progress = 90;
            StringBuilder debug = new StringBuilder();
            bool errorAPI;
            FileScanManager.oResultsBulkScan = new FileScanManager.ResultsBulkScan();
            FileScanManager.IsBulkScanning = true;
            try { FileScanManager.scanAllFileObjects(ref undecided, ref asked, true, false, ref progress, 99, false, ref debug, out errorAPI, true, ignoreSafes, results.ScanType); }
            finally { FileScanManager.IsBulkScanning = false; }
            if (errorAPI || FileScanManager.oResultsBulkScan.errors.Count > 0)
                results.Error = errorAPI ? FileScanManager.oResultsBulkScan.errorCritical : FileScanManager.oResultsBulkScan.errors[0];
            foreach (FileObject fileObject in undecided.Values)
            {
                if (fileObject.ScanObject == null || fileObject.ScanObject.ScanDetermination == ScanObject.ScanDeterminations.Undetermined) continue;
                FileScanManager.keepCloudVerdict(fileObject);
                if (fileObject.ScanObject.ScanDetermination > ScanObject.ScanDeterminations.UsefulProcess && !cancelScan) addDetection(results, fileObject);
            }
        }

        private static void addDetection(ScanResults results, FileObject fileObject)
        {
            addDetection(results, new ScanDetectionObject(fileObject.FilePath) { DetectionName = fileObject.DetectionName, Risk = fileObject.ScanObject.Risk, DetectionObject = fileObject });
        }

        private static void addDetection(ScanResults results, ScanDetectionObject detection)
        {
            lock (results.ScanDetectionObjects) results.ScanDetectionObjects.Add(detection);
            ScanDetectionEvent?.Invoke(detection.ObjectType, detection);
        }

        private static void scanError(ScanResults results, ScanErrors kind, string path)
        {
            results.ErrorCount++;
            if (results.Error.Length == 0) results.Error = kind + ": " + path;
            ScanErrorEvent?.Invoke(kind, path, false);
        }

        /// <summary>Waits while the scan is paused (raising ScanResumeEvent when it goes on); true when it is cancelled.</summary>
        private static bool checkPauseCancel()
        {
            if (!pauseScan || cancelScan) return cancelScan;
            while (pauseScan && !cancelScan) Thread.Sleep(100);
            if (!cancelScan) ScanResumeEvent?.Invoke();
            return cancelScan;
        }

        /// <summary>True when the user excluded the detection's object (with checkHash, also by its content).</summary>
        internal static bool IsExcludedEntriesSection(ScanDetectionObject detection, bool checkHash)
        {
            FileObject file = detection.DetectionObject as FileObject;
            return Exclusions.isExcluded(new Exclusions.Exclusion(detection.ObjectType, detection.DetectionObjectPath)) || (file != null && Exclusions.isExcluded(file, checkHash));
        }

        /// <summary>The results of the newest scan kept (of a cancelled one only with includeCanceled); with
        /// onlyExisting, only the detections whose object is still there. Null when there is none.</summary>
        internal static ScanResults getLastResults(bool includeCanceled, bool onlyExisting)
        {
            ScanResults last = ScanResults.loadAll().FirstOrDefault(r => includeCanceled || !r.ScanCanceled);
            if (last != null && onlyExisting) last.ScanDetectionObjects.RemoveAll(o => !File.Exists(o.DetectionObjectPath) && !Directory.Exists(o.DetectionObjectPath));
            return last;
        }

        internal partial class ScanDetectionObject
        {
            /// <summary>The detection in one line: "name: path".</summary>
            internal string ToStringBasic()
            {
                return (DetectionName.Length > 0 ? DetectionName + ": " : "") + DetectionObjectPath;
            }

            /// <summary>True when the object is a file or folder still there; with checkAccess, a file must also be
            /// free to move (not in use, not read-only to this user).</summary>
            internal bool IsRemovable(bool checkAccess)
            {
                if (Directory.Exists(DetectionObjectPath)) return ObjectType == ObjectTypes.Folder;
                if (!File.Exists(DetectionObjectPath)) return false;
                if (!checkAccess) return true;
                try { using (new FileStream(DetectionObjectPath, FileMode.Open, FileAccess.ReadWrite, FileShare.None)) return true; }
                catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException) { return false; }
            }
        }

        /// <summary>What one scan did and found.</summary>
        internal partial class ScanResults
        {
            internal string id = Guid.NewGuid().ToString("N");
            internal ScanTypes ScanType;
            internal DateTime ScanStartDate = DateTime.Now, ScanEndDate;
            internal List<ScanDetectionObject> ScanDetectionObjects = new List<ScanDetectionObject>();
            /// <summary>The files that could not be read, to scan again.</summary>
            internal List<string> RescanFiles = new List<string>();
            /// <summary>Files decided, and errors met.</summary>
            internal int ScanCount, ErrorCount;
            internal bool ScanCanceled;
            /// <summary>The first error met, and whether the scan could not cover its scope at all.</summary>
            internal string Error = "";
            internal bool ErrorBlocking;
            /// <summary>Texts the screens keep with the results.</summary>
            internal string Tag1 = "", Tag2 = "";

            internal int totalDetections { get { return ScanDetectionObjects.Count; } }
            /// <summary>The detections whose object is still there.</summary>
            internal int totalResidue { get { return ScanDetectionObjects.Count(o => File.Exists(o.DetectionObjectPath) || Directory.Exists(o.DetectionObjectPath)); } }

            internal int simpleDetectionCount(ScanObject.Risks risk)
            {
                return ScanDetectionObjects.Count(o => o.Risk == risk);
            }

            internal int DetectionObjectsByType(ScanDetectionObject.ObjectTypes objectType)
            {
                return ScanDetectionObjects.Count(o => o.ObjectType == objectType);
            }

            internal List<string> getRescanFiles()
            {
                return RescanFiles;
            }

            /// <summary>Keeps the results as &lt;id&gt;.xml in the results folder.</summary>
            internal void save()
            {
                try
                {
                    Directory.CreateDirectory(ResultsFolder);
                    new XElement("ScanResults", new XAttribute("id", id), new XAttribute("type", ScanType), new XAttribute("start", ScanStartDate.ToString("o")), new XAttribute("end", ScanEndDate.ToString("o")),
                        new XAttribute("count", ScanCount), new XAttribute("errors", ErrorCount), new XAttribute("canceled", ScanCanceled), new XAttribute("error", Error), new XAttribute("blocking", ErrorBlocking),
                        RescanFiles.Select(f => new XElement("Rescan", f)),
                        ScanDetectionObjects.Select(o => new XElement("Detection", new XAttribute("path", o.DetectionObjectPath), new XAttribute("name", o.DetectionName), new XAttribute("risk", o.Risk), new XAttribute("type", o.ObjectType))))
                        .Save(Path.Combine(ResultsFolder, id + ".xml"));
                }
                catch (Exception ex) { LogManager.logError("ScanManager", "ScanResults.save", Manager.Product, id, ex); }
            }

            private static ScanResults load(string file)
            {
                XElement x = XElement.Load(file);
                ScanResults r = new ScanResults { id = (string)x.Attribute("id"), ScanType = (ScanTypes)Enum.Parse(typeof(ScanTypes), (string)x.Attribute("type")), ScanStartDate = (DateTime)x.Attribute("start"),
                    ScanEndDate = (DateTime)x.Attribute("end"), ScanCount = (int)x.Attribute("count"), ErrorCount = (int)x.Attribute("errors"), ScanCanceled = (bool)x.Attribute("canceled"),
                    Error = (string)x.Attribute("error"), ErrorBlocking = (bool)x.Attribute("blocking"), RescanFiles = x.Elements("Rescan").Select(e => e.Value).ToList() };
                foreach (XElement d in x.Elements("Detection"))
                {
                    ScanDetectionObject o = new ScanDetectionObject((string)d.Attribute("path")) { DetectionName = (string)d.Attribute("name"),
                        Risk = (ScanObject.Risks)Enum.Parse(typeof(ScanObject.Risks), (string)d.Attribute("risk")), ObjectType = (ScanDetectionObject.ObjectTypes)Enum.Parse(typeof(ScanDetectionObject.ObjectTypes), (string)d.Attribute("type")) };
                    if (o.ObjectType == ScanDetectionObject.ObjectTypes.File) o.DetectionObject = new FileObject(o.DetectionObjectPath);
                    r.ScanDetectionObjects.Add(o);
                }
                return r;
            }

            /// <summary>The kept results, newest first (unreadable ones are skipped).</summary>
            internal static List<ScanResults> loadAll()
            {
                List<ScanResults> all = new List<ScanResults>();
                if (Directory.Exists(ResultsFolder))
                    foreach (string file in Directory.GetFiles(ResultsFolder, "*.xml"))
                    {
                        try { all.Add(load(file)); }
                        catch (Exception ex) { LogManager.logError("ScanManager", "ScanResults.load", Manager.Product, file, ex); }
                    }
                return all.OrderByDescending(r => r.ScanEndDate).ToList();
            }

            /// <summary>The id of the newest results kept, with the time that scan ended in date; null (date unchanged) when there are none.</summary>
            internal static string getLastScanResultsID(ref DateTime date)
            {
                ScanResults last = loadAll().FirstOrDefault();
                if (last == null) return null;
                date = last.ScanEndDate;
                return last.id;
            }
        }
    }
}
