using System;
using Microsoft.Win32;
using Reason.rsScan;
using Xunit;

namespace Reason.Tests
{
    public class ScanLauncherTests
    {
        // The key the desktop program's ScanQueueManager watches.
        const string UIScanQueue = @"SOFTWARE\Reason\QueUpdate";

        [Fact]
        public void RsScanQueuesThePathLowerCasedAndUnquotedAndIgnoresShortArguments()
        {
            string name = "Sample" + Guid.NewGuid().ToString("N");
            string reasonPath = Program.ReasonPath;
            try
            {
                // Nothing takes the value off the key here, so after about 3 s rsScan starts the desktop program:
                // pointed at a file that is not there, that start fails and is logged.
                Program.ReasonPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), name, "rsUI.exe");
                Scanner.RunScanQueue("\"C:\\Temp\\" + name + ".EXE\"");
                Scanner.RunScanQueue("c:\\");
                using (RegistryKey queue = Registry.CurrentUser.OpenSubKey(UIScanQueue))
                {
                    long ticks = long.Parse((string)queue.GetValue("c:\\temp\\" + name.ToLower() + ".exe"));
                    Assert.True(ticks <= DateTime.Now.Ticks);
                    Assert.Null(queue.GetValue("c:\\"));
                }
            }
            finally
            {
                Program.ReasonPath = reasonPath;
                using (RegistryKey queue = Registry.CurrentUser.OpenSubKey(UIScanQueue, true))
                    queue?.DeleteValue("c:\\temp\\" + name.ToLower() + ".exe", false);
            }
        }
    }
}
