using System;
using System.Collections.Generic;
using System.Linq;
using Reason.rsEngine;

namespace Reason.rsUtils {

    /// <summary>
    /// Sends event logs to the API: the queue in one go, or one entry at once. An entry the API did not take stays
    /// queued (or, sent alone, is queued when asked) for the next sending.
    /// </summary>
    internal static partial class EventLogManager {
        /// <summary>The event codes of the desktop program's entries.</summary>
        internal const string MessageWasSent = "MessageWasSent";
        internal const string HelperCodeBlockName_ScanFinished = "ScanFinished";
        internal const string HelperCodeBlockName_ScanCanceled = "ScanCanceled";
        internal static class Events { internal const string FeaturesUsed = "FeaturesUsed"; }
        internal static class EventLogCodeRTP { internal const string FoundQuarantineOrCorrect = "RTPFoundQuarantineOrCorrect", FoundIgnore = "RTPFoundIgnore"; }
        internal static class EventLogCodeScan { internal const string ScanThreatFoundLicenseCounts = "ScanThreatFoundLicenseCounts"; }

        private static readonly object sendLock = new object();

        /// <summary>Sends every queued entry; when the API does not take them they go back to the queue, unless
        /// requeue is false. True when the API took them (or there was nothing to send).</summary>
        internal static bool sendQueuedEventLogs(bool requeue) {
            lock (sendLock) {
                List<EventLog> logs = new List<EventLog>();
                EventLog log;
                while (Queue.TryDequeue(out log)) logs.Add(log);
                if (logs.Count == 0 || APIManager.sendEventLogs(logs.Select(l => l.line()).ToList())) return true;
                if (requeue) logs.ForEach(Queue.Enqueue);
                return false;
            }
        }

        /// <summary>Sends one entry now; when the API does not take it, queueOnFailure keeps it queued.</summary>
        internal static bool sendEventLog(EventLog eventLog, bool queueOnFailure) {
            if (APIManager.sendEventLogs(new List<string> { eventLog.line() })) return true;
            if (queueOnFailure) addQueuedEventLog(eventLog);
            return false;
        }

        internal partial class EventLog {
            internal string Version = "", Features = "";

            internal EventLog(string type, string data, string source, string code, string details, int count1, int count2, int count3, int count4, int count5, int count6, int count7, string version, string features)
                : this(type, data, source, code, count1, count2, count3, count4, count5, count6, count7, "") {
                Details = details; Version = version; Features = features;
            }

            /// <summary>The entry as one line: its fields escaped and joined by '|', the counts by ','.</summary>
            internal string line() {
                return string.Join("|", new[] { Time.ToString("s"), Type, Data, Source, Code, Details, string.Join(",", Counts), Version, Features, Extra }
                    .Select(f => Uri.EscapeDataString(f ?? "")));
            }
        }
    }
}
