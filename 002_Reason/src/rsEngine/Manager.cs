using System;
using System.IO;

namespace Reason.rsEngine
{
    /// <summary>
    /// The engine's process-wide state: where it runs, whether it was initialised and whether it logs debug events.
    /// </summary>
    public static partial class Manager
    {
        public static bool DebugMode = false;
        public static string Product = "Reason";
        public static string CurrentDirectory = Path.GetDirectoryName(typeof(Manager).Assembly.Location);

        // Command-line switches of the external quarantine helper (zalnoBex.exe)
        internal const string SYSTEM_OBJECT_SWITCH = "/system";
        internal const string QUARANTINE_SWITCH = " /quarantine";

        private static bool initialized = false;

        /// <summary>Marks the engine ready for the calls that check isInitialized; deviceKey (the hash of the device
        /// UUID) is how the engine names this device to the vendor's API.</summary>
        public static void initialize(string deviceKey = "")
        {
            DeviceKey = deviceKey;
            initialized = true;
        }

        /// <summary>True once initialize ran; when not, and log is set, the caller is logged.</summary>
        internal static bool isInitialized(bool log, string caller)
        {
            if (!initialized && log)
                LogManager.logDebugEvent(caller, "The engine is not initialized");
            return initialized;
        }
    }
}
