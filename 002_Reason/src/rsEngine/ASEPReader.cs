using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.Win32;
using Microsoft.Win32.TaskScheduler;
using Reason.rsEngine.Utilities;

namespace Reason.rsEngine
{
    /// <summary>
    /// Reads the entries of one auto-start location: registry keys (see ASEP), services, scheduled tasks, and
    /// folders whose every file or folder starts (startup folders, browser extensions).
    /// </summary>
    internal static partial class ASEPReader
    {
        internal const string ASEP_SERVICES = @"HKLM\SYSTEM\CurrentControlSet\Services\*|ImagePath";
        internal const string ASEP_TASKS = "Task Scheduler";
        internal const string ASEP_STARTUP = "Startup";
        internal const string ASEP_CHROME_EXTENSIONS = "Chrome Extensions";
        internal const string ASEP_FIREFOX_EXTENSIONS = "Firefox Extensions";

        private static readonly Regex guid = new Regex(@"^\{[0-9A-Fa-f]{8}(-[0-9A-Fa-f]{4}){3}-[0-9A-Fa-f]{12}\}$");

        /// <summary>The entries found now at the location; none when it is absent or unreadable.</summary>
        internal static List<ASEPObject> read(string asep)
        {
            List<ASEPObject> entries = new List<ASEPObject>();
            try
            {
                if (asep == ASEP_TASKS) readTasks(entries);
                else if (asep == ASEP_STARTUP) foldersOf(asep).ToList().ForEach(f => readFolder(asep, f, entries));
                else if (asep == ASEP_CHROME_EXTENSIONS || asep == ASEP_FIREFOX_EXTENSIONS) readFolder(asep, foldersOf(asep).Single(), entries);
                else readRegistry(asep, entries);
            }
            catch (Exception ex)
            {
                LogManager.logError("ASEPReader", "read", Manager.Product, asep, ex);
            }
            return entries;
        }

        /// <summary>The hives of a location ("HKLM\", "HKCU\", "HKCR\" or none: HKLM and HKCU); path gets the rest.</summary>
        internal static RegistryKey[] hivesOf(string location, out string path)
        {
            string[] prefixes = { @"HKLM\", @"HKCU\", @"HKCR\" };
            RegistryKey[] hives = { Registry.LocalMachine, Registry.CurrentUser, Registry.ClassesRoot };
            int i = Array.FindIndex(prefixes, p => location.StartsWith(p, StringComparison.OrdinalIgnoreCase));
            path = i < 0 ? location : location.Substring(prefixes[i].Length);
            if (i >= 0) return new[] { hives[i] };
            return location.Contains(@"\") ? new[] { Registry.LocalMachine, Registry.CurrentUser } : new RegistryKey[0];
        }

        /// <summary>The hive and key of "HIVE_NAME\key" as an entry's Data2 holds it.</summary>
        internal static RegistryKey openKey(string fullKey, bool writable)
        {
            RegistryKey hive = new[] { Registry.LocalMachine, Registry.CurrentUser, Registry.ClassesRoot }.First(h => fullKey.StartsWith(h.Name + "\\"));
            return writable ? hive.CreateSubKey(fullKey.Substring(hive.Name.Length + 1)) : hive.OpenSubKey(fullKey.Substring(hive.Name.Length + 1));
        }

        /// <summary>The key paths a path with "*" segments stands for.</summary>
        private static IEnumerable<string> expand(RegistryKey hive, string path)
        {
            int star = path.IndexOf(@"\*");
            if (star < 0) return new[] { path };
            string parent = path.Substring(0, star), rest = path.Substring(star + 2);
            using (RegistryKey key = hive.OpenSubKey(parent))
                return (key == null ? new string[0] : key.GetSubKeyNames()).SelectMany(name => expand(hive, parent + "\\" + name + rest)).ToList();
        }

        private static void readRegistry(string asep, List<ASEPObject> entries)
        {
            string[] parts = asep.Split('|');
            string path;
            foreach (RegistryKey hive in hivesOf(parts[0], out path))
            {
                foreach (string keyPath in expand(hive, path))
                {
                    using (RegistryKey key = hive.OpenSubKey(keyPath))
                    {
                        if (key == null) continue;
                        foreach (string name in parts.Length > 1 ? new[] { parts[1] } : key.GetValueNames())
                        {
                            object data = key.GetValue(name, null, RegistryValueOptions.DoNotExpandEnvironmentNames);
                            if (data == null) continue;
                            ASEPObject entry = new ASEPObject { ASEP = asep, Data1 = data is string[] lines ? string.Join(" ", lines) : data.ToString(), Data2 = key.Name, Data3 = name };
                            entry.DisplayName = parts.Length > 1 ? keyPath.Substring(keyPath.LastIndexOf('\\') + 1) : name;
                            resolve(entry);
                            if (asep == ASEP_SERVICES) addService(entry, key);
                            entries.Add(entry);
                        }
                    }
                }
            }
        }

        /// <summary>Sets the file the entry starts: a {CLSID}'s InprocServer32, else the file of its command line.</summary>
        private static void resolve(ASEPObject entry)
        {
            string clsid = guid.IsMatch(entry.Data1.Trim()) ? entry.Data1.Trim() : guid.IsMatch(entry.DisplayName) ? entry.DisplayName : "";
            if (clsid.Length > 0)
            {
                entry.CLSID = clsid;
                entry.CLSIDName = RegistryHelper.GetValue(Registry.ClassesRoot, @"CLSID\" + clsid, "");
                entry.FilePath = FileSystemUtils.CleanFilePath(RegistryHelper.GetValue(Registry.ClassesRoot, @"CLSID\" + clsid + @"\InprocServer32", ""), true, true);
                return;
            }
            string file, arguments;
            FileSystemUtils.resolveFilePathArguments(entry.Data1, out file, out arguments);
            entry.FilePath = (string)FileSystemUtils.resolveFilePath(file);
        }

        /// <summary>A service entry: its name and start mode; a service set to Disabled is a disabled entry.</summary>
        private static void addService(ASEPObject entry, RegistryKey key)
        {
            ResourceObjectService service = new ResourceObjectService { ServiceName = entry.DisplayName };
            if (key.GetValue("Start") is int start) service.StartMode = (ServiceUtils.ServiceStartupModes)start;
            entry.ResourceObjectServices.Add(service);
            if (service.StartMode == ServiceUtils.ServiceStartupModes.Disabled) entry.State = ASEPObject.States.Disabled;
        }

        /// <summary>The tasks of the Task Scheduler that run a program; a disabled task is a disabled entry.</summary>
        private static void readTasks(List<ASEPObject> entries)
        {
            using (TaskService service = new TaskService())
            {
                foreach (Task task in service.RootFolder.Tasks)
                {
                    foreach (ExecAction action in task.Definition.Actions.OfType<ExecAction>())
                    {
                        ASEPObject entry = new ASEPObject { ASEP = ASEP_TASKS, DisplayName = task.Name, Data1 = (action.Path + " " + action.Arguments).Trim(), Data2 = task.Name };
                        entry.FilePath = (string)FileSystemUtils.resolveFilePath(action.Path);
                        if (!task.Enabled) entry.State = ASEPObject.States.Disabled;
                        entries.Add(entry);
                    }
                }
            }
        }

        /// <summary>The folders of a folder location: the user's and the common startup folders, or a browser's extensions folder.</summary>
        internal static IEnumerable<string> foldersOf(string asep)
        {
            if (asep == ASEP_STARTUP) return new[] { Environment.SpecialFolder.Startup, Environment.SpecialFolder.CommonStartup }.Select(Environment.GetFolderPath);
            if (asep == ASEP_CHROME_EXTENSIONS) return new[] { Path.Combine(WebBrowserUtils.Chrome.pathGoogleChromeUserData(), "Default\\Extensions") };
            string profile = WebBrowserUtils.Firefox.TryGetMainProfilePath();
            return new[] { profile.Length > 0 ? Path.Combine(profile, "extensions") : "" };
        }

        /// <summary>Each file and folder of the folder; a Chrome extension's name is read from its newest manifest.</summary>
        private static void readFolder(string asep, string folder, List<ASEPObject> entries)
        {
            if (!Directory.Exists(folder)) return;
            foreach (string item in Directory.GetFileSystemEntries(folder).Where(f => !Path.GetFileName(f).Equals("desktop.ini", StringComparison.OrdinalIgnoreCase)))
            {
                ASEPObject entry = new ASEPObject { ASEP = asep, DisplayName = Path.GetFileNameWithoutExtension(item), Data1 = item, Data2 = folder, Data3 = Path.GetFileName(item), FilePath = item };
                string manifest = Directory.Exists(item) ? Directory.GetDirectories(item).Select(v => Path.Combine(v, "manifest.json")).Where(File.Exists).OrderBy(m => m).LastOrDefault() : null;
                WebBrowserUtils.Chrome.Maifest read = manifest == null ? null : new WebBrowserUtils.Chrome.Maifest(manifest);
                if (read != null && read.IsLoaded) entry.DisplayName = read.Name;
                entries.Add(entry);
            }
        }
    }
}
