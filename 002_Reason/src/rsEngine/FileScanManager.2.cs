using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml;

namespace Reason.rsEngine
{
    public static partial class FileScanManager
    {
        /// <summary>The API's verdict on a content (its AVScanResult); 0 means still pending.</summary>
        public enum ScanResultStatuses { Pending = 0, Undefined_SendFile, Rescan_SendFile, Clean, Rescan, HasResults }

        public enum ScanSendRequests { None, File }

        public enum ScanFileSources { Scan, Manual, FileWatch }

        internal enum stageBulkScan { connectToCloud, post }

        /// <summary>The figures and errors of the current bulk scan.</summary>
        internal sealed class ResultsBulkScan
        {
            internal int statIgnoreFilesCount, statSendFilesCount, statDetectionsCount;
            internal List<string> errors = new List<string>();
            internal string errorCritical = "";
        }

        public static bool cancelBulkScan = false;
        public static bool pauseBulkScan = false;
        internal static ResultsBulkScan oResultsBulkScan = new ResultsBulkScan();

        internal static Action<ScanManager.ScanCategories> scanCategory;
        internal static Action<int, string> fileProgress;
        internal static Action<stageBulkScan> bulkScanStage;
        internal static Action<FileObject, bool> fileCloudComplete;
        internal static Action<FileObject> allFileReplace;
        internal static Action<string> serverDiagnosticsResendAction;

        /// <summary>How long a verdict stays valid before the content is asked about again.</summary>
        internal static TimeSpan CacheValidity = TimeSpan.FromDays(1);
        internal static TimeSpan CacheValidityQuick = TimeSpan.FromDays(7);

        private static readonly Dictionary<string, KeyValuePair<string, DateTime>> rescanQueue = new Dictionary<string, KeyValuePair<string, DateTime>>(StringComparer.OrdinalIgnoreCase);
        private static readonly Dictionary<string, DateTime> fileCache = new Dictionary<string, DateTime>(StringComparer.OrdinalIgnoreCase);
        private static readonly string[] ignoredExtensions = { ".txt", ".log", ".jpg", ".jpeg", ".png", ".gif", ".bmp", ".mp3", ".mp4", ".avi", ".wav", ".ico" };

        /// <summary>
        /// Whether the file is worth scanning: a file whose extension is ignored (unless its first bytes show an
        /// executable) sets ignoreExt, a file in the Windows component store sets ignoreDir.
        /// </summary>
        internal static bool shouldScan(FileObject fileObject, bool force, out bool ignoreExt, out bool ignoreDir, bool checkExtension, bool checkExists, byte[] buffer)
        {
            ignoreExt = ignoreDir = false;
            if (checkExists && !File.Exists(fileObject.FilePath)) return false;
            if (force) return true;
            bool executable = buffer != null && buffer.Length > 1 && buffer[0] == 'M' && buffer[1] == 'Z';
            if (checkExtension && !executable && ignoredExtensions.Contains(Path.GetExtension(fileObject.FilePath).ToLower())) ignoreExt = true;
            else if (fileObject.FilePath.IndexOf(@"\winsxs\", StringComparison.OrdinalIgnoreCase) > -1) ignoreDir = true;
            return !ignoreExt && !ignoreDir;
        }

        internal static void addToRescanQueue(string filePath, string sha1, DateTime when)
        {
            lock (rescanQueue) rescanQueue[filePath] = new KeyValuePair<string, DateTime>(sha1, when);
        }

        /// <summary>The queued rescans that are due (path to SHA1); they leave the queue.</summary>
        internal static Dictionary<string, string> readyRescanQueue()
        {
            lock (rescanQueue)
            {
                Dictionary<string, string> ready = rescanQueue.Where(r => r.Value.Value <= DateTime.Now).ToDictionary(r => r.Key, r => r.Value.Key, StringComparer.OrdinalIgnoreCase);
                foreach (string path in ready.Keys) rescanQueue.Remove(path);
                return ready;
            }
        }

        internal static void setFileCacheUpdateTime(string filePath, string sha1, DateTime when)
        {
            lock (fileCache) fileCache[filePath + "|" + sha1] = when;
        }

        /// <summary>True when the content needs asking about: no valid cached verdict (a quick scan accepts older
        /// ones), unless ignoreSafes and the file is known safe.</summary>
        internal static bool calcCacheValidity(FileObject fileObject, bool useCache, bool ignoreSafes, bool quick)
        {
            if (ignoreSafes && fileObject.IsSafe()) return false;
            if (!useCache) return true;
            DateTime last;
            lock (fileCache)
                if (!fileCache.TryGetValue(fileObject.FilePath + "|" + fileObject.SHA1, out last)) return true;
            return DateTime.Now - last > (quick ? CacheValidityQuick : CacheValidity);
        }

        internal static void updateScanResultStatus(ResultsBulkScan results, string filePath, string sha1)
        {
            setFileCacheUpdateTime(filePath, sha1, DateTime.Now);
        }

        /// <summary>
        /// Asks the API about one bucket of hashes and puts each verdict on the file objects of that hash.
        /// results gets the hashes with a detection, sendList those the API wants a sample of; timeout tells a
        /// failure by time-out.
        /// </summary>
        internal static bool scanFileObjectBucket(ref Dictionary<string, FileObject> fileObjects, List<string> bucket, out List<string> results, out List<string> sendList, ref float scanProgress, int endProgress, bool debug, ref StringBuilder sbDebug, out bool timeout, ScanManager.ScanTypes scanType)
        {
            results = new List<string>();
            sendList = new List<string>();
            timeout = false;
            string reply;
            try
            {
                reply = APIManager.scanHashes(bucket);
            }
            catch (WebException ex)
            {
                timeout = ex.Status == WebExceptionStatus.Timeout;
                errorLog(rsConst.CRLF + DateTime.Now.ToString() + " | scanFileObjectBucket | " + ex.Message);
                return false;
            }
            foreach (string line in reply.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int bar = line.IndexOf('|');
                if (bar < 0) continue;
                string sha1 = line.Substring(0, bar);
                ScanResultStatuses status = applyVerdict(fileObjects.Values.Where(f => string.Equals(f.SHA1, sha1, StringComparison.OrdinalIgnoreCase)), line.Substring(bar + 1));
                if (status == ScanResultStatuses.HasResults) results.Add(sha1);
                else if (status == ScanResultStatuses.Undefined_SendFile || status == ScanResultStatuses.Rescan_SendFile) sendList.Add(sha1);
                if (debug) appendDebug(sbDebug, sha1 + " | " + status);
            }
            if (endProgress > scanProgress) scanProgress = endProgress;
            fileProgress?.Invoke((int)scanProgress, "");
            return true;
        }

        /// <summary>Reads a verdict XML (AVScanResult, DetectionName) onto the files; returns its status.</summary>
        private static ScanResultStatuses applyVerdict(IEnumerable<FileObject> files, string verdictXml)
        {
            XmlDocument verdict = new XmlDocument();
            verdict.LoadXml(verdictXml);
            int code;
            int.TryParse(verdict.DocumentElement.SelectSingleNode("AVScanResult")?.InnerText, out code);
            ScanResultStatuses status = (ScanResultStatuses)code;
            string detection = verdict.DocumentElement.SelectSingleNode("DetectionName")?.InnerText ?? "";
            foreach (FileObject file in files)
            {
                if (file.ScanObject == null) file.ScanObject = new ScanObject(file.SHA1);
                if (status == ScanResultStatuses.HasResults)
                {
                    file.ScanObject.DetectionName = detection;
                    file.ScanObject.ScanDetermination = ScanObject.ScanDeterminations.Malicious;
                    if (!file.ScanObject.ScanDetections.Contains(detection)) file.ScanObject.ScanDetections.Add(detection);
                }
                else if (status == ScanResultStatuses.Clean) file.ScanObject.ScanDetermination = ScanObject.ScanDeterminations.Good;
            }
            return status;
        }

        /// <summary>Sends each file's report (and its sample when asked) and returns the verdict status per SHA1.</summary>
        internal static Dictionary<string, ScanResultStatuses> scanFiles(List<FileObject> fileObjects, bool submitContent, bool useCache, ScanFileSources source, bool debug)
        {
            Dictionary<string, ScanResultStatuses> statuses = new Dictionary<string, ScanResultStatuses>(StringComparer.OrdinalIgnoreCase);
            foreach (FileObject fileObject in fileObjects)
            {
                if (cancelBulkScan) break;
                checkPause();
                try
                {
                    bool skipped, rescan, sent;
                    string reply = fileObject.sendReport(submitContent, out skipped, null, out rescan, out sent);
                    if (skipped || reply.Length == 0) continue;
                    statuses[fileObject.SHA1] = applyVerdict(new[] { fileObject }, reply);
                    if (sent) statuses[fileObject.SHA1] = ScanResultStatuses.Undefined_SendFile;
                }
                catch (Exception ex)
                {
                    errorLog(rsConst.CRLF + DateTime.Now.ToString() + " | scanFiles | " + fileObject.FilePath + " | " + ex.Message);
                }
            }
            return statuses;
        }

        /// <summary>Waits while the bulk scan is paused and not cancelled.</summary>
        internal static void checkPause()
        {
            while (pauseBulkScan && !cancelBulkScan) Thread.Sleep(100);
        }

        internal static void errorLog(string message)
        {
            LogManager.logError("FileScanManager", "scanAllFileObjects", Manager.Product, message.Trim(), null);
        }

        /// <summary>Lets go of the file objects no longer needed.</summary>
        internal static void garCollect(Dictionary<string, FileObject> fileObjects)
        {
            GC.Collect();
        }

        internal static string getUserFriendlyError(Exception ex)
        {
            return ex is WebException ? rsConst.txtServerConnectionAPI : ex.Message;
        }

        /// <summary>What the client is set to use: the API address and the system proxy.</summary>
        internal static string getClientConfigurationSnapshot()
        {
            Uri api = new Uri(APIManager.BaseAddress);
            Uri proxy = WebRequest.DefaultWebProxy?.GetProxy(api);
            return "API " + api + (proxy != null && proxy != api ? ", proxy " + proxy : "");
        }

        internal static void appendDebug(StringBuilder sbDebug, string line)
        {
            lock (sbDebug) sbDebug.AppendLine(line);
        }

        internal static string getDisplayName(string filePath)
        {
            return Path.GetFileName(filePath.Replace('\\', Path.DirectorySeparatorChar));
        }

        /// <summary>The special folders (expanded path to detection name) that signatures.txt lists as kind "special":
        /// folders whose mere existence is a finding.</summary>
        internal static Dictionary<string, string> getSpecialPaths()
        {
            Dictionary<string, string> paths = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (SignatureManager.Signature s in SignatureManager.getSignatures())
                if (s.Kind == "special") paths[Environment.ExpandEnvironmentVariables(s.Value)] = s.DetectionName;
            return paths;
        }

        /// <summary>True when the file's extension is one of the pattern's alternatives (e.g. @"\.exe|\.dll").</summary>
        internal static bool isFileExtensionExcluded(string filePath, string pattern)
        {
            return Regex.IsMatch(Path.GetExtension(filePath), "^(" + pattern + ")$", RegexOptions.IgnoreCase);
        }
    }
}
