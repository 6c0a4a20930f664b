namespace Reason.rsEngine {

    internal static class ReasonConstants {
        internal const string EVENTLOG_ERROR = "ERROR";
        internal const string EVENTLOG_MESSAGE = "INFO";
        internal const string EMPTY_STRING = "";
    }

    internal static class ErrorCodes {
        internal const string ERROR_MISC_ERROR = "1000";
    }
}
