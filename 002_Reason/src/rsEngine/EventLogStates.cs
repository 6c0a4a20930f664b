namespace Reason.rsEngine
{
    // The codes an event log entry carries in its counts (EventLogManager.EventLog's count fields): where it
    // comes from, how severe it is and the alert, fix and debug states.
    internal static class EventLogSource { internal const int UNKNOWN = 0, CLIENT = 1; }
    internal static class EventLogSeverity { internal const int INFORMATION = 0, WARNING = 1, ERROR = 2; }
    internal static class EventLogAlertState { internal const int NO_SPECIFIC_ALERT = 0; }
    internal static class EventLogFixState { internal const int UNKNOWN = 0; }
    internal static class EventLogDebugState { internal const int NOT_USED = 0; }
    internal static class EventLogSourceServer { internal const int UNKNOWN = 0; }
}
