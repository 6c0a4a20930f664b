using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Win32;
using Reason.rsEngine;
using Xunit;

namespace Reason.Tests
{
    public class DiagnosticScanTests
    {
        private const string SaferPaths = @"SOFTWARE\Policies\Microsoft\Windows\Safer\CodeIdentifiers\{0}\Paths\{{{1}}}";

        // Two software restriction rules in HKCU name folders the test makes: the Disallowed (0) one is listed
        // in the report and raised as a line, the Unrestricted (262144) one is not.
        [Fact]
        public void ScanReportsDisallowedFolderOnly()
        {
            string disallowed = Path.Combine(Path.GetTempPath(), "diag-" + Guid.NewGuid().ToString("N"));
            string unrestricted = disallowed + "-ok";
            string disallowedRule = String.Format(SaferPaths, 0, Guid.NewGuid());
            string unrestrictedRule = String.Format(SaferPaths, 262144, Guid.NewGuid());
            List<string> lines = new List<string>();
            DiagnosticScan.ReportLineEventHandler onLine = line => lines.Add(line);
            try
            {
                foreach (string folder in new[] { disallowed, unrestricted }) Directory.CreateDirectory(folder);
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(disallowedRule)) key.SetValue("ItemData", disallowed);
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(unrestrictedRule)) key.SetValue("ItemData", unrestricted);
                DiagnosticScan.ReportLineEvent += onLine;

                string report = DiagnosticScan.scan(false);

                Assert.Contains(lines, line => line.EndsWith(disallowed));
                Assert.Contains(disallowed + Environment.NewLine, report);
                Assert.DoesNotContain(unrestricted, report);
            }
            finally
            {
                DiagnosticScan.ReportLineEvent -= onLine;
                Registry.CurrentUser.DeleteSubKeyTree(disallowedRule, false);
                Registry.CurrentUser.DeleteSubKeyTree(unrestrictedRule, false);
                foreach (string folder in new[] { disallowed, unrestricted }) Directory.Delete(folder);
            }
        }
    }
}
