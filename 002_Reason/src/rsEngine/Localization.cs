namespace Reason.rsEngine
{
    internal static partial class Localization
    {
        /// <summary>
        /// Texts of the diagnostic report. They have no source here and, like the
        /// hidden strings, stand as "#" + their name.
        /// </summary>
        internal static class Locale
        {
            internal const string DIAGNOSTIC_PROCESS_SCAN = "#DIAGNOSTIC_PROCESS_SCAN";
            internal const string DIAGNOSTIC_SCAN_RUNNING = "#DIAGNOSTIC_SCAN_RUNNING";
            internal const string DIAGNOSTIC_PROCESS = "#DIAGNOSTIC_PROCESS";
            internal const string DIAGNOSTIC_AT = "#DIAGNOSTIC_AT";
            internal const string DIAGNOSTIC_PROCESS_WAS_STARTED_WITH = "#DIAGNOSTIC_PROCESS_WAS_STARTED_WITH";
            internal const string DIAGNOSTIC_THANK_YOU_FOR_SELECTING = "#DIAGNOSTIC_THANK_YOU_FOR_SELECTING";
            internal const string DIAGNOSTIC_NOT_FOUND_NOT_FOUND__OK = "#DIAGNOSTIC_NOT_FOUND_NOT_FOUND__OK";
            internal const string DIAGNOSTIC_CREATE_PROCESS_LIST = "#DIAGNOSTIC_CREATE_PROCESS_LIST";
            internal const string DIAGNOSTIC_COULD_NOT_PROCESS = "#DIAGNOSTIC_COULD_NOT_PROCESS";
            internal const string MISC_ERROR = "#MISC_ERROR";
        }
    }
}
