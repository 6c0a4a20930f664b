using System;
using System.IO;

namespace Reason.rsEngine
{
    /// <summary>
    /// Writes the engine's error and debug lines to rsEngine.log in the log folder.
    /// </summary>
    public static partial class LogManager
    {
        public static string LogFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Reason", "Logs");
        private static readonly object logLock = new object();

        public static void logError(string module, string method, object product, string details, Exception ex)
        {
            write("ERROR", module + " | " + method + " | " + product + " | " + details + (ex == null ? "" : " | " + ex.GetType().Name + ": " + ex.Message));
        }

        public static void logDebugEvent(string module, string message)
        {
            write("DEBUG", module + " | " + message);
        }

        private static void write(string level, string line)
        {
            try
            {
                lock (logLock)
                {
                    Directory.CreateDirectory(LogFolder);
                    File.AppendAllText(Path.Combine(LogFolder, "rsEngine.log"), DateTime.Now.ToString("s") + " " + level + " " + line + Environment.NewLine);
                }
            }
            catch { }
        }
    }

    /// <summary>The engine's older logging calls, written through LogManager.</summary>
    internal static partial class Logger
    {
        internal static void Log(string module, string level, string product, string details, Exception ex)
        {
            LogManager.logError(module, level, product, details, ex);
        }

        internal static void WriteError(string module, string method, string message, string details, Exception ex)
        {
            LogManager.logError(module, method, message, details, ex);
        }
    }
}
