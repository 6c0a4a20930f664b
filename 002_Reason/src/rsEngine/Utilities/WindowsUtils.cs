using System;
using System.Diagnostics;
using Microsoft.Win32;

namespace Reason.rsEngine.Utilities
{
    /// <summary>Windows restrictions the remediation page takes away, and the system file repair it starts.</summary>
    internal static class WindowsUtils
    {
        /// <summary>Deletes the values (or, with no names, the whole key) under the key of the user's and the machine's hive.</summary>
        internal static void DeletePolicy(string key, params string[] names)
        {
            foreach (RegistryKey hive in new[] { Registry.CurrentUser, Registry.LocalMachine })
            {
                try
                {
                    if (names.Length == 0) { hive.DeleteSubKeyTree(key, false); continue; }
                    using (RegistryKey k = hive.OpenSubKey(key, true))
                        if (k != null) foreach (string name in names) k.DeleteValue(name, false);
                }
                catch (Exception ex) { LogManager.logError("WindowsUtils", "DeletePolicy", Manager.Product, hive.Name + "\\" + key, ex); }
            }
        }

        internal static class Policy
        {
            /// <summary>The system group policies malware sets: the Windows system and Windows Defender policies.</summary>
            internal static class GroupPolicies
            {
                internal static void RemoveAll()
                {
                    DeletePolicy(@"Software\Policies\Microsoft\Windows\System");
                    DeletePolicy(@"Software\Policies\Microsoft\Windows Defender");
                }
            }

            /// <summary>The user's list of programs Explorer may not start (DisallowRun).</summary>
            internal static class AppDisabling
            {
                internal static void RemoveAll()
                {
                    DeletePolicy(@"Software\Microsoft\Windows\CurrentVersion\Policies\Explorer", "DisallowRun");
                    DeletePolicy(@"Software\Microsoft\Windows\CurrentVersion\Policies\Explorer\DisallowRun");
                }
            }

            /// <summary>The software restriction (SRP) and AppLocker rules PolicyUtils reads.</summary>
            internal static class AppLocker
            {
                internal static void RemoveAll()
                {
                    DeletePolicy(@"SOFTWARE\Policies\Microsoft\Windows\SrpV2");
                    DeletePolicy(@"SOFTWARE\Policies\Microsoft\Windows\Safer\CodeIdentifiers");
                }
            }
        }

        internal static class Repair
        {
            /// <summary>Starts Windows' system file checker (sfc /scannow) elevated, in its own window; false when it can't start.</summary>
            internal static bool PromptRepair()
            {
                return ProcessesUtils.executeProcessElevated("sfc.exe", "/scannow", ProcessWindowStyle.Normal);
            }
        }
    }
}
