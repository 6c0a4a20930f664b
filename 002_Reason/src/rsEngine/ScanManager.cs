using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace Reason.rsEngine
{
    internal static partial class ScanManager
    {
        public enum ScanTypes { None, Initial, Quick, Full, Custom }

        public enum ScanCategories { Connecting, Files, FileAnalysis }

        /// <summary>One object a scan found, by its path.</summary>
        internal partial class ScanDetectionObject
        {
            internal string id = Guid.NewGuid().ToString("N");
            internal string DetectionObjectPath;
            internal string DetectionName = "";
            internal bool Found;

            internal ScanDetectionObject(string path)
            {
                DetectionObjectPath = path;
                Found = File.Exists(path);
            }
        }

        internal partial class QuarantineResults
        {
            internal List<ScanDetectionObject> Quarantined = new List<ScanDetectionObject>();
            internal List<ScanDetectionObject> Failed = new List<ScanDetectionObject>();
        }

        internal partial class Quarantine
        {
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
                    (rsEngine.Quarantine.quarantineFile(o.DetectionObjectPath, o.DetectionName) != null ? results.Quarantined : results.Failed).Add(o);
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
