using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using Reason.rsEngine;
using Reason.rsEngine.Utilities;

// The repairs of the remediation page that are not about browsers.
namespace Reason.rsUtils
{
    internal static class Networking
    {
        /// <summary>Resets the Winsock catalog (netsh winsock reset); false when it could not run.</summary>
        internal static bool ResetWinsock()
        {
            return run("netsh", "winsock reset");
        }

        /// <summary>Empties the DNS cache; with resetServers the interfaces' fixed name servers are removed too, so they
        /// take the ones DHCP gives.</summary>
        internal static bool DNSReset(bool resetServers)
        {
            if (resetServers)
            {
                const string interfaces = @"SYSTEM\CurrentControlSet\Services\Tcpip\Parameters\Interfaces";
                foreach (string name in Reason.rsEngine.Win32.RegistryUtils.getSubKeyNames(Registry.LocalMachine, interfaces))
                    using (RegistryKey key = Registry.LocalMachine.OpenSubKey(interfaces + "\\" + name, true))
                        if (key?.GetValue("NameServer") != null) key.SetValue("NameServer", "");
            }
            return run("ipconfig", "/flushdns");
        }

        private static bool run(string file, string arguments)
        {
            try
            {
                using (Process p = Process.Start(new ProcessStartInfo(file, arguments) { UseShellExecute = false, CreateNoWindow = true }))
                    return p.WaitForExit(60000) && p.ExitCode == 0;
            }
            catch (Exception ex)
            {
                LogManager.logError("Networking", file, Manager.Product, arguments, ex);
                return false;
            }
        }
    }

    internal static class RemediationActivities
    {
        private const string SystemPolicies = @"Software\Microsoft\Windows\CurrentVersion\Policies\System";
        private const string ExplorerPolicies = @"Software\Microsoft\Windows\CurrentVersion\Policies\Explorer";

        /// <summary>Gives back the Windows tools malware turns off: Task Manager, the registry editor, the command
        /// prompt, Run and the folder options.</summary>
        internal static void WindowsCommandsApply()
        {
            WindowsUtils.DeletePolicy(SystemPolicies, "DisableTaskMgr", "DisableRegistryTools", "DisableCMD");
            WindowsUtils.DeletePolicy(@"Software\Policies\Microsoft\Windows\System", "DisableCMD");
            WindowsUtils.DeletePolicy(ExplorerPolicies, "NoRun", "NoFolderOptions");
        }

        /// <summary>Deletes the Run and RunOnce entries of the user and the machine whose program is no longer there.</summary>
        internal static void StartupRemove()
        {
            foreach (RegistryKey hive in new[] { Registry.CurrentUser, Registry.LocalMachine })
            {
                foreach (string run in new[] { @"Software\Microsoft\Windows\CurrentVersion\Run", @"Software\Microsoft\Windows\CurrentVersion\RunOnce" })
                {
                    using (RegistryKey key = hive.OpenSubKey(run, true))
                    {
                        if (key == null) continue;
                        foreach (string name in key.GetValueNames())
                        {
                            string path, arguments;
                            FileSystemUtils.resolveFilePathArguments(key.GetValue(name) as string ?? "", out path, out arguments);
                            if (path.Length > 0 && !File.Exists(Environment.ExpandEnvironmentVariables(path))) key.DeleteValue(name, false);
                        }
                    }
                }
            }
        }
    }

    internal static class WindowsClientUtils
    {
        internal static class Performance
        {
            /// <summary>Names the control by its place on the page ("section|group|item") for accessibility tools.</summary>
            internal static void createApplicationDescriptionLabel(Control control, string key) { control.AccessibleName = key; }

            internal static void createApplicationDescriptionCheckBox(Control control, string key) { control.AccessibleName = key; }
        }
    }
}
