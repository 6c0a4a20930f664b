using System;
using System.IO;
using System.Security.Principal;

namespace Reason.rsScan
{
    static class Program
    {
        /// <summary>The desktop program started when no running one picks the queued path up.</summary>
        internal static string ReasonPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "rsUI.exe");

        internal static bool HasAdminPrivledges
        {
            get
            {
                try { return new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator); }
                catch { return false; }
            }
        }

        /// <summary>rsScan PATH: queues the path for the desktop program to scan.</summary>
        [STAThread]
        static void Main(string[] args)
        {
            if (args.Length > 0)
                Scanner.RunScanQueue(string.Join(" ", args));
        }
    }
}
