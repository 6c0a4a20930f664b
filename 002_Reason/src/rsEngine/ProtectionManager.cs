using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Reason.rsEngine.Utilities;

namespace Reason.rsEngine
{
    /// <summary>
    /// Real-time protection, run in the process that starts it: it watches the protected folders and scans each file
    /// created, changed or renamed there. A file the signatures list is reported through DetectionEvent
    /// (UnhandledDetection, its path) and ProtectionEventOccurredEvent, unless the path is on the ignore or active
    /// detection list; start and stop raise ProtectionUpdateEvent.
    /// </summary>
    internal static partial class ProtectionManager
    {
        internal enum ErrorsStart { None, LicenseExpired }

        internal enum ProtectionEvents
        {
            UnhandledDetection, SuspiciousProcess, SuspiciousFile, SafemodeRequired, RebootRequired, UACApplied,
            PromptUncheckyPopUp, CountMaxRemovalTrial, ScheduledTask, Service, ServiceFailureLog, FileSubmitted
        }

        internal delegate void DetectionEventHandler(ProtectionEvents protectionEvent, object data, bool isExecute);
        internal delegate void ProtectionEventHandler();
        internal static event DetectionEventHandler DetectionEvent;
        internal static event ProtectionEventHandler ProtectionEventOccurredEvent;
        internal static event ProtectionEventHandler ProtectionUpdateEvent;

        /// <summary>The folders watched (with their subfolders); missing ones are skipped.</summary>
        internal static List<string> ProtectedFolders = new List<string>
        {
            Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory),
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Downloads"),
            Environment.GetFolderPath(Environment.SpecialFolder.Startup),
            Path.GetTempPath()
        };

        /// <summary>Seconds a reported path stays on the active list, so that one drop is reported once.</summary>
        private const int ReportedSeconds = 60;
        private static readonly List<FileSystemWatcher> watchers = new List<FileSystemWatcher>();
        private static readonly Dictionary<string, DateTime> ignoreDetections = new Dictionary<string, DateTime>(StringComparer.OrdinalIgnoreCase);
        private static readonly Dictionary<string, DateTime> activeDetections = new Dictionary<string, DateTime>(StringComparer.OrdinalIgnoreCase);
        private static bool running, active;

        internal static bool IsRunning { get { lock (watchers) return running; } }
        internal static bool IsActive { get { lock (watchers) return running && active; } }

        /// <summary>Starts the protection: with protectFiles it watches the protected folders, and while active it
        /// scans what changes there (else it runs paused); scanExisting also scans the files already there once;
        /// notify raises ProtectionUpdateEvent.</summary>
        internal static ErrorsStart start(bool protectFiles, bool notify, bool startActive, bool scanExisting)
        {
            lock (watchers)
            {
                if (running) return ErrorsStart.None;
                foreach (string folder in protectFiles ? ProtectedFolders.Where(Directory.Exists).Distinct(StringComparer.OrdinalIgnoreCase) : new string[0])
                {
                    try
                    {
                        FileSystemWatcher w = new FileSystemWatcher(folder) { IncludeSubdirectories = true, NotifyFilter = NotifyFilters.FileName | NotifyFilters.LastWrite | NotifyFilters.Size };
                        w.Created += (s, e) => onFile(e.FullPath);
                        w.Changed += (s, e) => onFile(e.FullPath);
                        w.Renamed += (s, e) => onFile(e.FullPath);
                        w.EnableRaisingEvents = startActive;
                        watchers.Add(w);
                    }
                    catch (Exception ex) { LogManager.logError("ProtectionManager", "start", Manager.Product, folder, ex); }
                }
                running = true;
                active = startActive;
            }
            if (scanExisting && startActive)
                foreach (FileSystemWatcher w in watchers.ToArray())
                    foreach (string file in Directory.EnumerateFiles(w.Path, "*", SearchOption.AllDirectories)) onFile(file);
            if (notify) ProtectionUpdateEvent?.Invoke();
            return ErrorsStart.None;
        }

        /// <summary>Stops watching; notify raises ProtectionUpdateEvent.</summary>
        internal static void stop(bool notify)
        {
            lock (watchers)
            {
                if (!running) return;
                watchers.ForEach(w => w.Dispose());
                watchers.Clear();
                running = active = false;
            }
            if (notify) ProtectionUpdateEvent?.Invoke();
        }

        /// <summary>The path is not reported for the next seconds (the user ignored it).</summary>
        internal static void addIgnoreDetection(string path, int seconds)
        {
            lock (ignoreDetections) ignoreDetections[path] = DateTime.Now.AddSeconds(seconds);
        }

        /// <summary>The path is being handled, so it is not reported again for the next seconds.</summary>
        internal static void addActiveDetection(string path, int seconds)
        {
            lock (activeDetections) activeDetections[path] = DateTime.Now.AddSeconds(seconds);
        }

        private static bool isListed(Dictionary<string, DateTime> list, string path)
        {
            lock (list)
            {
                DateTime until;
                if (!list.TryGetValue(path, out until)) return false;
                if (until > DateTime.Now) return true;
                list.Remove(path);
                return false;
            }
        }

        private static void onFile(string path)
        {
            try
            {
                if (!File.Exists(path) || isListed(ignoreDetections, path) || isListed(activeDetections, path)) return;
                string detectionName;
                if (!isDetected(new FileObject(path), out detectionName)) return;
                lock (activeDetections)
                {
                    if (isListed(activeDetections, path)) return;
                    addActiveDetection(path, ReportedSeconds);
                }
                Settings.incrementSetting("TotalBlocksProtection", 1);
                if (Manager.DebugMode) LogManager.logDebugEvent("ProtectionManager", "Detected " + detectionName + ": " + path);
                DetectionEvent?.Invoke(ProtectionEvents.UnhandledDetection, path, false);
                ProtectionEventOccurredEvent?.Invoke();
            }
            catch (Exception ex) { LogManager.logError("ProtectionManager", "onFile", Manager.Product, path, ex); }
        }

        /// <summary>The scan of one file by the file scanner (signatures, whitelist, exclusions): true, with the
        /// detection's name, when it is a detection.</summary>
        internal static bool isDetected(FileObject file, out string detectionName)
        {
            FileObject scanned = FileScanManager.scanFile(file.FilePath, false, false, FileScanManager.ScanFileSources.FileWatch);
            detectionName = scanned.DetectionName;
            return FileScanManager.isPositiveDetected_byFileObject(scanned, false, true);
        }

        /// <summary>True when a reported file is already gone (removed or quarantined), so only what it left in the
        /// registry needs restoring and there is no file to alert on; log notes it in debug mode.</summary>
        internal static bool shouldRestoreRegistryWOFileMonitoring(FileObject file, bool log)
        {
            bool gone = !File.Exists(file.FilePath);
            if (gone && log && Manager.DebugMode) LogManager.logDebugEvent("ProtectionManager", "Gone, registry only: " + file.FilePath);
            return gone;
        }

        /// <summary>True when another program (a command interpreter) runs the file: a process whose command line names
        /// it; processPath is that program.</summary>
        internal static bool doIndirectDetectTest(FileObject file, out string processPath)
        {
            processPath = "";
            foreach (KeyValuePair<int, string> p in ProcessesUtils.getProcessCommandLines())
            {
                if (p.Key == Manager.CurrentPID || p.Value.IndexOf(file.FilePath, StringComparison.OrdinalIgnoreCase) < 0) continue;
                try
                {
                    string path = ProcessesUtils.getProcessFilePath(Process.GetProcessById(p.Key));
                    if (path.Length == 0 || path.Equals(file.FilePath, StringComparison.OrdinalIgnoreCase)) continue;
                    processPath = path;
                    return true;
                }
                catch (ArgumentException) { }
            }
            return false;
        }
    }
}
