using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;

namespace Reason.rsEngine
{
    /// <summary>The installed programs: the entries of the Uninstall keys of HKLM (64- and 32-bit) and HKCU.</summary>
    internal partial class ProgramsManager
    {
        private const string UNINSTALL_KEY = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";
        private static readonly string[] uninstallKeys = { UNINSTALL_KEY, @"SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Uninstall" };

        internal delegate void ProgressEventHandler(int current, int total);

        /// <summary>Raised by scanPrograms after each program read.</summary>
        internal static event ProgressEventHandler ProgramScanProgress;

        internal partial class Program
        {
            internal ScanObject.Risks Risk;

            /// <summary>The program's identity as text: where its Uninstall entry is.</summary>
            internal string ToSafeString()
            {
                return RegHive + "\\" + RegRootKey + "\\" + RegKey;
            }
        }

        /// <summary>
        /// The installed programs. An entry without DisplayName is no program; system components
        /// (SystemComponent = 1) and updates (with ParentKeyName) are left out unless asked for.
        /// machineOnly / userOnly read only HKLM / HKCU.
        /// </summary>
        internal static List<Program> scanPrograms(bool includeSystemComponents, bool includeUpdates, bool machineOnly, bool userOnly)
        {
            List<Tuple<RegistryKey, string, string>> entries = findPrograms(includeSystemComponents, includeUpdates, !userOnly, !machineOnly);
            List<Program> programs = new List<Program>();
            foreach (Tuple<RegistryKey, string, string> entry in entries)
            {
                programs.Add(new Program(entry.Item1, entry.Item2, entry.Item3));
                ProgramScanProgress?.Invoke(programs.Count, entries.Count);
            }
            return programs;
        }

        internal static int getProgramsCount(bool includeSystemComponents, bool includeUpdates)
        {
            return findPrograms(includeSystemComponents, includeUpdates, true, true).Count;
        }

        /// <summary>The hive, Uninstall key and subkey of each listed program.</summary>
        private static List<Tuple<RegistryKey, string, string>> findPrograms(bool includeSystemComponents, bool includeUpdates, bool machine, bool user)
        {
            List<Tuple<RegistryKey, string, string>> found = new List<Tuple<RegistryKey, string, string>>();
            List<Tuple<RegistryKey, string>> roots = new List<Tuple<RegistryKey, string>>();
            if (machine) roots.AddRange(uninstallKeys.Select(k => Tuple.Create(Registry.LocalMachine, k)));
            if (user) roots.Add(Tuple.Create(Registry.CurrentUser, UNINSTALL_KEY));
            foreach (Tuple<RegistryKey, string> root in roots)
            {
                try
                {
                    using (RegistryKey uninstall = root.Item1.OpenSubKey(root.Item2))
                    {
                        if (uninstall == null) continue;
                        foreach (string name in uninstall.GetSubKeyNames())
                        {
                            using (RegistryKey entry = uninstall.OpenSubKey(name))
                            {
                                if (entry == null || (entry.GetValue("DisplayName") as string ?? "").Trim().Length == 0) continue;
                                if (!includeSystemComponents && Equals(entry.GetValue("SystemComponent"), 1)) continue;
                                if (!includeUpdates && entry.GetValue("ParentKeyName") != null) continue;
                                found.Add(Tuple.Create(root.Item1, root.Item2, name));
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogManager.logError("ProgramsManager", "findPrograms", Manager.Product, root.Item2, ex);
                }
            }
            return found;
        }
    }
}
