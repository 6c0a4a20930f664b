using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Reason.rsEngine.Utilities;

namespace Reason.rsEngine
{
    /// <summary>One running process: its main module (the file it runs) and, for a host such as rundll32 or mono, the host.</summary>
    public class ProcessObject
    {
        private static readonly string[] hosts = { "rundll32", "regsvr32", "dllhost", "wscript", "cscript", "mshta", "mono", "java", "javaw", "python", "python3" };

        public int PID;
        public FileObject MainModule;
        public FileObject MainModuleHost;
        public string MainModuleFileName_ByLinq = "";
        public DateTime PID_StartTime = DateTime.MinValue;
        public string PID_WindowTitle = "";
        /// <summary>No .NET API gives another process's working folder; it stays "" unless known.</summary>
        public string PID_CurrentDirectory = "";

        internal ProcessObject(Process process, string commandLine)
        {
            PID = process.Id;
            string file = ProcessesUtils.getProcessFilePath(process);
            try { MainModuleFileName_ByLinq = process.Modules.Cast<ProcessModule>().Select(m => m.ModuleName).FirstOrDefault() ?? ""; } catch { }
            try { PID_StartTime = process.StartTime; } catch { }
            try { PID_WindowTitle = process.MainWindowTitle; } catch { }
            if (file.Length == 0) return;
            MainModule = new FileObject(file) { PID = PID, ProcessName = process.ProcessName };
            // A host runs the file its command line names next: that file is the main module, the host is kept beside it.
            if (hosts.Contains(Path.GetFileNameWithoutExtension(file).ToLowerInvariant()) && commandLine != null)
            {
                string hosted = commandLine.Split(' ').Skip(1).FirstOrDefault(a => a.Length > 0 && !a.StartsWith("-") && !a.StartsWith("/") && File.Exists(a.Split(',')[0]));
                if (hosted != null)
                {
                    MainModuleHost = MainModule;
                    MainModule = new FileObject(Path.GetFullPath(hosted.Split(',')[0])) { PID = PID, ProcessName = process.ProcessName };
                }
            }
        }
    }

    /// <summary>
    /// The running processes. The list is taken again when it is read more than a second after the last
    /// time; a process seen before keeps its object.
    /// </summary>
    public static partial class ProcessManager
    {
        private static readonly object listLock = new object();
        private static Dictionary<int, ProcessObject> processObjects = new Dictionary<int, ProcessObject>();
        private static int[] activePIDs = new int[0];
        private static DateTime taken = DateTime.MinValue;

        /// <summary>True while the process list can be read.</summary>
        public static bool IsRunning { get { return refresh(); } }

        public static Dictionary<int, ProcessObject> ProcessObjects { get { refresh(); return processObjects; } }

        public static int[] ActivePIDs { get { refresh(); return activePIDs; } }

        /// <summary>Bytes as megabytes with one decimal, e.g. "12.5 MB".</summary>
        public static string ConvertToMegabytes(long bytes)
        {
            return (bytes / 1048576.0).ToString("0.0") + " MB";
        }

        private static bool refresh()
        {
            lock (listLock)
            {
                if (DateTime.Now - taken < TimeSpan.FromSeconds(1)) return true;
                try
                {
                    Dictionary<int, string> commandLines = ProcessesUtils.getProcessCommandLines();
                    Dictionary<int, ProcessObject> current = new Dictionary<int, ProcessObject>();
                    foreach (Process process in Process.GetProcesses())
                    {
                        using (process)
                        {
                            ProcessObject known;
                            string commandLine;
                            commandLines.TryGetValue(process.Id, out commandLine);
                            current[process.Id] = processObjects.TryGetValue(process.Id, out known) ? known : new ProcessObject(process, commandLine);
                        }
                    }
                    processObjects = current;
                    activePIDs = current.Keys.ToArray();
                    taken = DateTime.Now;
                    return true;
                }
                catch (Exception ex)
                {
                    LogManager.logError("ProcessManager", "refresh", Manager.Product, "", ex);
                    return false;
                }
            }
        }
    }
}
