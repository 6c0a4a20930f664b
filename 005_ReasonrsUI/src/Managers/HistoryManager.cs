using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Reason.rsEngine;

namespace Reason.rsUI.Managers
{
    /// <summary>
    /// The history the reports show: removals, scans, protection events and cleanups, one line per event
    /// (time, type and three data fields, tab-separated) in History.txt of the program's data folder.
    /// </summary>
    internal static class HistoryManager
    {
        internal static string HistoryFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Reason", "History.txt");
        private static readonly object fileLock = new object();

        internal class HistoryObject
        {
            internal enum HistoryTypes
            {
                Removal_ScanDetectionObject, Removal_ASEP, Removal_ASEP_Enabled, Removal_Browser, ScanManual_Quick, ScanManual_Full, ScanManual_Custom,
                ProtectionEvent_DetectionHandled, ProtectionEvent_UnhandledDetection, ProtectionEvent_SuspiciousFileUnhandled, ProtectionEvent_UncheckyNotification,
                ChromeProtectionEvent_InlineBlocked, ChromeProtectionEvent_InlineDetected, ChromeProtectionEvent_RegistryDetected, ChromeProtectionEvent_ResgitryBlocked, Cleanup
            }

            internal HistoryTypes HistoryType;
            internal DateTime Date = DateTime.Now;
            internal string Data1, Data2, Data3;

            internal HistoryObject(HistoryTypes historyType, string data1, string data2, string data3)
            {
                HistoryType = historyType;
                Data1 = data1 ?? "";
                Data2 = data2 ?? "";
                Data3 = data3 ?? "";
            }
        }

        internal static void AddHistory(HistoryObject historyObject)
        {
            try
            {
                string[] fields = { historyObject.Date.Ticks.ToString(), historyObject.HistoryType.ToString(), historyObject.Data1, historyObject.Data2, historyObject.Data3 };
                lock (fileLock)
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(HistoryFile));
                    File.AppendAllText(HistoryFile, string.Join("\t", Array.ConvertAll(fields, f => f.Replace('\t', ' ').Replace('\r', ' ').Replace('\n', ' '))) + Environment.NewLine);
                }
            }
            catch (Exception ex)
            {
                LogManager.logError("HistoryManager", "AddHistory", historyObject.HistoryType.ToString(), historyObject.Data2, ex);
            }
        }

        /// <summary>The kept entries of those types, oldest first (lines that do not read back are skipped).</summary>
        internal static List<HistoryObject> GetHistory(List<HistoryObject.HistoryTypes> types)
        {
            List<HistoryObject> entries = new List<HistoryObject>();
            lock (fileLock)
            {
                if (!File.Exists(HistoryFile)) return entries;
                foreach (string[] f in File.ReadAllLines(HistoryFile).Select(l => l.Split('\t')).Where(f => f.Length == 5))
                {
                    long ticks;
                    HistoryObject.HistoryTypes type;
                    if (long.TryParse(f[0], out ticks) && Enum.TryParse(f[1], out type) && types.Contains(type))
                        entries.Add(new HistoryObject(type, f[2], f[3], f[4]) { Date = new DateTime(ticks) });
                }
            }
            return entries;
        }
    }
}
