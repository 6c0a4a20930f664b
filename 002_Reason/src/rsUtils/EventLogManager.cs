using System;
using System.Collections.Concurrent;

namespace Reason.rsUtils {

    /// <summary>
    /// Keeps event log entries in memory, in the order they were added, until they are sent.
    /// </summary>
    internal static partial class EventLogManager {
        internal static readonly ConcurrentQueue<EventLog> Queue = new ConcurrentQueue<EventLog>();

        internal static void addQueuedEventLog(EventLog eventLog) {
            Queue.Enqueue(eventLog);
        }

        internal partial class EventLog {
            internal readonly DateTime Time = DateTime.Now;
            internal string Type, Data, Source, Code, Details = "", Extra;
            internal int[] Counts = new int[7];

            internal EventLog(string type, string data, string source, string code, string details, string extra) {
                Type = type; Data = data; Source = source; Code = code; Details = details; Extra = extra;
            }

            internal EventLog(string type, string data, string source, string code, int count1, int count2, int count3, int count4, int count5, int count6, int count7, string extra) {
                Type = type; Data = data; Source = source; Code = code; Extra = extra;
                Counts = new int[] { count1, count2, count3, count4, count5, count6, count7 };
            }
        }
    }
}
