using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;

// What the desktop program's alerts read from the engine.
namespace Reason.rsEngine.Utilities
{
    internal static partial class StringUtils
    {
        /// <summary>The text cut to length characters, ending with suffix when it was longer.</summary>
        internal static string TrimString(string text, int length, string suffix)
        {
            text = text ?? "";
            return text.Length <= length ? text : text.Substring(0, Math.Max(0, length - suffix.Length)) + suffix;
        }

        /// <summary>The text with separator put in so that no line runs past width characters (breaking at spaces where it can).</summary>
        internal static string wrapText(string text, int width, string separator)
        {
            StringBuilder result = new StringBuilder();
            int line = 0;
            foreach (string word in (text ?? "").Split(' '))
            {
                for (string rest = word; rest.Length > 0;)
                {
                    if (line > 0 && line + 1 + Math.Min(rest.Length, width) > width) { result.Append(separator); line = 0; }
                    else if (line > 0) { result.Append(' '); line++; }
                    string part = rest.Substring(0, Math.Min(rest.Length, width));
                    result.Append(part);
                    line += part.Length;
                    rest = rest.Substring(part.Length);
                }
            }
            return result.ToString();
        }
    }

    public static partial class FileSystemUtils
    {
        /// <summary>True when the file carries the mark of the web (the Zone.Identifier stream of a download, zone 3 or 4).</summary>
        internal static bool isFileFromInternet(string filePath)
        {
            try
            {
                string zone = filePath + ":Zone.Identifier";
                return File.Exists(zone) && File.ReadAllLines(zone).Any(l => l.Trim() == "ZoneId=3" || l.Trim() == "ZoneId=4");
            }
            catch (Exception)
            {
                return false;
            }
        }
    }

    public static partial class ProcessesUtils
    {
        /// <summary>Lets a stopped process run again (SIGCONT) where processes are Unix ones; false on Windows,
        /// where only the native resume call could.</summary>
        public static bool resumeProcess(int pid)
        {
            if (Environment.OSVersion.Platform != PlatformID.Unix) return false;
            try
            {
                using (Process kill = Process.Start(new ProcessStartInfo("kill", "-CONT " + pid) { UseShellExecute = false, CreateNoWindow = true }))
                {
                    kill.WaitForExit(5000);
                    return kill.HasExited && kill.ExitCode == 0;
                }
            }
            catch (Exception ex)
            {
                LogManager.logError("ProcessesUtils", "resumeProcess", Manager.Product, pid.ToString(), ex);
                return false;
            }
        }
    }

    internal sealed partial class WebBrowserUtils
    {
        /// <summary>The browser the user works with: the default one, else the first installed.</summary>
        internal static WebBrowsers getPrimaryWebBrowser()
        {
            WebBrowsers browser = getDefaultWebBrowser();
            return browser != WebBrowsers.Unknown ? browser : getInstalledWebBrowsers().DefaultIfEmpty(WebBrowsers.Unknown).First();
        }
    }
}

namespace Reason.rsEngine
{
    public static partial class ProcessManager
    {
        /// <summary>The processes the user let run (a suspicious file's alert ignored): they are left alone from then on.</summary>
        internal static class ProcessScanHandler
        {
            internal static readonly System.Collections.Generic.HashSet<int> DetachedPIDs = new System.Collections.Generic.HashSet<int>();

            internal static void detachProcess(int pid)
            {
                lock (DetachedPIDs) DetachedPIDs.Add(pid);
            }
        }
    }
}

namespace Reason.rsEngine
{
    public sealed partial class ScanObject
    {
        /// <summary>Forgets every kept verdict, as clearCache(); returns how many there were.</summary>
        public static int clearCache(bool count)
        {
            lock (cache)
            {
                int kept = cache.Count;
                cache.Clear();
                return kept;
            }
        }
    }
}
