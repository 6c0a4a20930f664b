using System;
using System.Diagnostics;
using System.IO;
using System.Security.Principal;
using Microsoft.VisualBasic.Devices;
using Microsoft.Win32;

namespace Reason.rsEngine.Utilities
{
    /// <summary>Facts about this machine: memory, system name, maker, rights; and the switch to safe mode.</summary>
    public static partial class SystemUtils
    {
        /// <summary>The machine's memory in bytes. The page file figures are the commit (virtual) ones; the extended one is always 0.</summary>
        public static void GetSystemMemory(ref long totalPhysical, ref long availablePhysical, ref long totalPageFile, ref long availablePageFile, ref long totalVirtual, ref long availableVirtual, ref long availableExtendedVirtual)
        {
            ComputerInfo info = new ComputerInfo();
            totalPhysical = (long)info.TotalPhysicalMemory;
            availablePhysical = (long)info.AvailablePhysicalMemory;
            totalPageFile = totalVirtual = (long)info.TotalVirtualMemory;
            availablePageFile = availableVirtual = (long)info.AvailableVirtualMemory;
            availableExtendedVirtual = 0;
        }

        /// <summary>The process's working set in bytes; 0 when it has ended.</summary>
        public static long GetMemoryUsage(Process process)
        {
            try
            {
                process.Refresh();
                return process.WorkingSet64;
            }
            catch { return 0; }
        }

        public static string GetOSName() { return new ComputerInfo().OSFullName; }

        public static bool isRunAsAdmin()
        {
            using (WindowsIdentity identity = WindowsIdentity.GetCurrent())
                return new WindowsPrincipal(identity).IsInRole(WindowsBuiltInRole.Administrator);
        }

        /// <summary>The system's maker, from the BIOS key (or /sys/class/dmi where there is no such key).</summary>
        public static string GetMfgName() { return hardwareValue("SystemManufacturer", "sys_vendor"); }

        public static string GetMfgModel() { return hardwareValue("SystemProductName", "product_name"); }

        private static string hardwareValue(string biosValue, string dmiFile)
        {
            string value = RegistryHelper.GetValue(Registry.LocalMachine, @"HARDWARE\DESCRIPTION\System\BIOS", biosValue);
            string file = Path.Combine("/sys/class/dmi/id", dmiFile);
            return value.Length == 0 && File.Exists(file) ? File.ReadAllText(file).Trim() : value;
        }

        /// <summary>Makes the next start a safe-mode one (bcdedit); true when bcdedit was started.</summary>
        public static bool enabledSafeMode()
        {
            return ProcessesUtils.executeProcess("bcdedit.exe", "/set {current} safeboot minimal", ProcessWindowStyle.Hidden);
        }
    }
}
