using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Microsoft.Win32;
using Microsoft.Win32.TaskScheduler;
using Reason.rsEngine.Utilities;

namespace Reason.rsEngine
{
    /// <summary>
    /// Takes auto-start entries out of their location and puts them back. What was taken is kept under a
    /// quarantine id as ASEP\&lt;id&gt;.xml in the quarantine folder (a startup file or browser extension beside it as
    /// &lt;id&gt;.&lt;n&gt;.bin): a registry value is deleted, a startup file or extension moved, a task disabled (deleted when
    /// permanent), a service set to another start mode.
    /// </summary>
    internal static partial class ASEPQuarantine
    {
        private static string Folder { get { return Path.Combine(Quarantine.QuarantineFolder, "ASEP"); } }

        private static string RecordFile(string quarantineGUID) { return Path.Combine(Folder, quarantineGUID + ".xml"); }

        /// <summary>
        /// Takes the entries out of their location. Unless permanent, they are kept under quarantineGUID for
        /// restoreQuarantine. True when every entry was taken out.
        /// </summary>
        internal static bool quarantineASEP(string quarantineGUID, string filePath, string asep, List<ASEPObject> asepObjects, bool permanent)
        {
            XElement record = new XElement("ASEPQuarantine", new XAttribute("FilePath", filePath), new XAttribute("ASEP", asep));
            bool done = true;
            for (int n = 0; n < asepObjects.Count; n++)
            {
                ASEPObject entry = asepObjects[n];
                XElement item = new XElement("Entry", new XAttribute("ASEP", entry.ASEP), new XAttribute("FilePath", entry.FilePath), new XAttribute("DisplayName", entry.DisplayName),
                    new XAttribute("Data1", entry.Data1), new XAttribute("Data2", entry.Data2), new XAttribute("Data3", entry.Data3));
                try
                {
                    if (entry.ASEP == ASEPReader.ASEP_TASKS)
                    {
                        using (TaskService service = new TaskService())
                        {
                            if (permanent) service.RootFolder.DeleteTask(entry.Data2);
                            else service.GetTask(entry.Data2).Enabled = false;
                        }
                        item.Add(new XAttribute("Kind", "task"));
                    }
                    else if (ASEPReader.foldersOf(entry.ASEP).Contains(entry.Data2))
                    {
                        string stored = Path.Combine(Folder, quarantineGUID + "." + n + ".bin"), path = Path.Combine(entry.Data2, entry.Data3);
                        Directory.CreateDirectory(Folder);
                        if (permanent && Directory.Exists(path)) Directory.Delete(path, true);
                        else if (permanent) File.Delete(path);
                        else move(path, stored);
                        item.Add(new XAttribute("Kind", "file"), new XAttribute("Stored", stored));
                    }
                    else
                    {
                        using (RegistryKey key = ASEPReader.openKey(entry.Data2, true))
                        {
                            object value = key.GetValue(entry.Data3, null, RegistryValueOptions.DoNotExpandEnvironmentNames);
                            RegistryValueKind kind = key.GetValueKind(entry.Data3);
                            item.Add(new XAttribute("Kind", "registry"), new XAttribute("ValueKind", kind), new XAttribute("Value", value is string[] lines ? string.Join("\n", lines) : value.ToString()));
                            key.DeleteValue(entry.Data3);
                        }
                    }
                    entry.QuarantineGUID = quarantineGUID;
                    entry.State = ASEPObject.States.Quarantined;
                    record.Add(item);
                }
                catch (Exception ex)
                {
                    done = false;
                    LogManager.logError("ASEPQuarantine", "quarantineASEP", Manager.Product, entry.Data2 + "|" + entry.Data3, ex);
                }
            }
            return save(quarantineGUID, record, permanent) && done;
        }

        /// <summary>Sets the service's start mode (its Start value), keeping the old one under quarantineGUID.</summary>
        internal static bool quarantineService(string quarantineGUID, string asep, string filePath, string serviceName, ResourceObjectService service, ServiceUtils.ServiceStartupModes startupMode)
        {
            try
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(ServiceUtils.SERVICES_KEY + "\\" + serviceName, true))
                {
                    XElement item = new XElement("Entry", new XAttribute("Kind", "service"), new XAttribute("ASEP", asep), new XAttribute("FilePath", filePath),
                        new XAttribute("DisplayName", serviceName), new XAttribute("Data2", key.Name), new XAttribute("Data3", "Start"), new XAttribute("ValueKind", RegistryValueKind.DWord), new XAttribute("Value", key.GetValue("Start", 3)));
                    key.SetValue("Start", (int)startupMode, RegistryValueKind.DWord);
                    service.StartMode = startupMode;
                    return save(quarantineGUID, new XElement("ASEPQuarantine", new XAttribute("FilePath", filePath), new XAttribute("ASEP", asep), item), false);
                }
            }
            catch (Exception ex)
            {
                LogManager.logError("ASEPQuarantine", "quarantineService", Manager.Product, serviceName, ex);
                return false;
            }
        }

        private static void move(string from, string to)
        {
            if (Directory.Exists(from)) Directory.Move(from, to);
            else File.Move(from, to);
        }

        private static bool save(string quarantineGUID, XElement record, bool permanent)
        {
            if (permanent || !record.Elements().Any()) return true;
            try
            {
                Directory.CreateDirectory(Folder);
                record.Save(RecordFile(quarantineGUID));
                return true;
            }
            catch (Exception ex)
            {
                LogManager.logError("ASEPQuarantine", "save", Manager.Product, quarantineGUID, ex);
                return false;
            }
        }

        /// <summary>Puts the entries kept under quarantineGUID back where they were; true when all went back.</summary>
        internal static bool restoreQuarantine(string quarantineGUID)
        {
            string file = RecordFile(quarantineGUID);
            if (!File.Exists(file)) return false;
            bool done = true;
            foreach (XElement item in XElement.Load(file).Elements("Entry"))
            {
                try
                {
                    switch ((string)item.Attribute("Kind"))
                    {
                        case "task":
                            using (TaskService service = new TaskService()) service.GetTask((string)item.Attribute("Data2")).Enabled = true;
                            break;
                        case "file":
                            move((string)item.Attribute("Stored"), Path.Combine((string)item.Attribute("Data2"), (string)item.Attribute("Data3")));
                            break;
                        default:
                            RegistryValueKind kind = (RegistryValueKind)Enum.Parse(typeof(RegistryValueKind), (string)item.Attribute("ValueKind"));
                            string value = (string)item.Attribute("Value");
                            object data = kind == RegistryValueKind.MultiString ? value.Split('\n') : kind == RegistryValueKind.DWord ? int.Parse(value) : kind == RegistryValueKind.QWord ? (object)long.Parse(value) : value;
                            using (RegistryKey key = ASEPReader.openKey((string)item.Attribute("Data2"), true))
                                key.SetValue((string)item.Attribute("Data3"), data, kind);
                            break;
                    }
                }
                catch (Exception ex)
                {
                    done = false;
                    LogManager.logError("ASEPQuarantine", "restoreQuarantine", Manager.Product, quarantineGUID, ex);
                }
            }
            if (done) File.Delete(file);
            return done;
        }

        /// <summary>The entries kept in quarantine, of the location asep ("" for all).</summary>
        internal static List<ASEPObject> getQuarnatinedASEPObjects(string asep)
        {
            List<ASEPObject> entries = new List<ASEPObject>();
            if (!Directory.Exists(Folder)) return entries;
            foreach (string file in Directory.GetFiles(Folder, "*.xml"))
            {
                try
                {
                    foreach (XElement item in XElement.Load(file).Elements("Entry").Where(e => asep.Length == 0 || (string)e.Attribute("ASEP") == asep))
                    {
                        entries.Add(new ASEPObject
                        {
                            ASEP = (string)item.Attribute("ASEP"), FilePath = (string)item.Attribute("FilePath"), DisplayName = (string)item.Attribute("DisplayName"),
                            Data1 = (string)item.Attribute("Data1") ?? "", Data2 = (string)item.Attribute("Data2"), Data3 = (string)item.Attribute("Data3"),
                            QuarantineGUID = Path.GetFileNameWithoutExtension(file), State = ASEPObject.States.Quarantined
                        });
                    }
                }
                catch (Exception ex)
                {
                    LogManager.logError("ASEPQuarantine", "getQuarnatinedASEPObjects", Manager.Product, file, ex);
                }
            }
            return entries;
        }

        /// <summary>Where a file kept in quarantine came from; any other path as it is.</summary>
        internal static string GetOriginalFileLocation(string filePath)
        {
            if (!Directory.Exists(Folder) || !filePath.StartsWith(Folder, StringComparison.OrdinalIgnoreCase)) return filePath;
            XElement item = Directory.GetFiles(Folder, "*.xml").SelectMany(f => XElement.Load(f).Elements("Entry")).FirstOrDefault(e => string.Equals((string)e.Attribute("Stored"), filePath, StringComparison.OrdinalIgnoreCase));
            return item == null ? filePath : Path.Combine((string)item.Attribute("Data2"), (string)item.Attribute("Data3"));
        }
    }
}
