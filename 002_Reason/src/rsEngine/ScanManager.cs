using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace Reason.rsEngine
{
    internal static partial class ScanManager
    {
        /// <summary>The kinds of scan: Quick (and its other names) walks the places threats land, Full and Smart every
        /// fixed drive, Custom, CustomSelection and Files the paths given.</summary>
        public enum ScanTypes { UNKNOWN = -1, None, Initial, Quick, Full, Custom, Boot, CustomSelection, Files, Smart, Fast = Quick, QUICK = Quick, FULL = Full }

        public enum ScanCategories
        {
            Connecting, Files, FileAnalysis, Preparing, DownloadDefinitions, Processes, Services, Registry, System, Kernel, DriversServices,
            ProcessingDefinitions, DefinitionsZip, UpdatingData, ProtectedServices, Operations, Persistence, PersistenceScheduledTasks,
            PersistenceTasksInUse, PersistenceServices, PersistenceLoadPoints, RuntimePersistenceLoadPoints, StartupLoadPoints, Browsers,
            Network, Certificates, Completed, Cancelled, Aborted
        }

        /// <summary>One object a scan found, by its path.</summary>
        internal partial class ScanDetectionObject
        {
            /// <summary>What kind of object was found; the screens of several versions name the kinds differently.</summary>
            public enum ObjectTypes
            {
                File, FILE = File, fileObject = File, FileObject = File, DetectionFile = File, FilePath = File,
                Folder, directoryObject = Folder, Registry, registryKeyObject = Registry, registryValueObject,
                Program, programObject = Program, Service, serviceObject = Service, InternetService, ExeProcess,
                Browser, BROWSER = Browser, DetectionBrowser = Browser, Browser_Extension, Browser_Search_Settings, Browser_Shortcuts, Cookie,
                DetectionRisk, PublisherObject, System, DNSName, RealtimeRemoval
            }

            internal string id = Guid.NewGuid().ToString("N");
            internal string DetectionObjectPath;
            internal string DetectionName = "";
            internal bool Found;
            internal ObjectTypes ObjectType = ObjectTypes.File;
            internal ScanObject.Risks Risk = ScanObject.Risks.Unknown;
            /// <summary>The engine object behind the detection (a FileObject for a file), when there is one.</summary>
            internal object DetectionObject;

            internal ScanDetectionObject(string path)
            {
                DetectionObjectPath = path;
                Found = File.Exists(path);
            }
        }

        internal partial class Quarantine
        {
            internal partial class QuarantineResults
            {
                internal List<ScanDetectionObject> Quarantined = new List<ScanDetectionObject>();
                internal List<ScanDetectionObject> Failed = new List<ScanDetectionObject>();
                /// <summary>Some objects could not be removed now: they go after a restart (or one in safe mode).</summary>
                internal bool RebootRequired, SafeModeRequired;
                internal List<ScanDetectionObject> SuccessScanDetectionObjects { get { return Quarantined; } }
            }

            /// <summary>
            /// Quarantines the objects: through the external helper (zalnoBex.exe beside the engine) when it is
            /// there and forceInternal is not set, else with the engine's own quarantine.
            /// </summary>
            internal static QuarantineResults quarantineObjects(List<ScanDetectionObject> scanDetectionObjects, bool forceInternal)
            {
                QuarantineResults results = new QuarantineResults();
                if (!forceInternal && File.Exists(Path.Combine(Manager.CurrentDirectory, "zalnoBex.exe")))
                {
                    QuarantineObjectsExternally external = new QuarantineObjectsExternally(scanDetectionObjects);
                    external.start();
                    Thread[] threads;
                    lock (QuarantineObjectsExternally.QuarantineObjectsExternallyThreads) threads = QuarantineObjectsExternally.QuarantineObjectsExternallyThreads.ToArray();
                    foreach (Thread thread in threads) thread.Join(external.ThreadTimeout);
                    foreach (ScanDetectionObject o in scanDetectionObjects)
                        (File.Exists(o.DetectionObjectPath) ? results.Failed : results.Quarantined).Add(o);
                    return results;
                }
                foreach (ScanDetectionObject o in scanDetectionObjects)
                    quarantineInternal(o, results);
                QuarantineDetailEvent?.Invoke(results.Failed.Count == 0 ? QuarantineDetails.Complete : QuarantineDetails.Partial, null, "");
                return results;
            }

            internal partial class QuarantineObjectsExternally
            {
                /// <summary>The helper threads of every run, shared by all calls.</summary>
                internal static List<Thread> QuarantineObjectsExternallyThreads = new List<Thread>();

                internal List<ScanDetectionObject> ScanDetectionObjects;
                internal string Results = "";
                internal string LastErrorColumn = "";
                internal bool DebugMode = Manager.DebugMode;
                internal int ThreadTimeout = 60000;
                private readonly Dictionary<string, int> processing = new Dictionary<string, int>();

                internal QuarantineObjectsExternally(List<ScanDetectionObject> scanDetectionObjects)
                {
                    ScanDetectionObjects = scanDetectionObjects;
                }

                private void addProcessingQueue(string id, int pid)
                {
                    lock (processing) processing[id] = pid;
                }

                /// <summary>Takes the object off the processing queue and keeps the helper's output; a line
                /// starting with "error" is kept as the last error.</summary>
                private void finishedProcessing(string id, string output)
                {
                    lock (processing)
                    {
                        processing.Remove(id);
                        Results += output;
                        foreach (string line in output.Split('\n'))
                            if (line.Trim().StartsWith("error", StringComparison.OrdinalIgnoreCase)) LastErrorColumn = line.Trim();
                    }
                }
            }
        }
    }
}
