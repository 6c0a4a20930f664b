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
            try
            {
                // Nothing takes the value off the key here, so after about 3 s rsScan tries to start rsUI.exe, which
                // is not beside the tests: that start fails and is logged.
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
                using (RegistryKey queue = Registry.CurrentUser.OpenSubKey(UIScanQueue, true))
                    queue?.DeleteValue("c:\\temp\\" + name.ToLower() + ".exe", false);
            }
        }
    }
}
