using System;
using System.Linq;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;

namespace Reason.rsEngine
{
    /// <summary>
    /// The engine's quarantine folder. A quarantined file is moved in as &lt;id&gt;.bin with &lt;id&gt;.xml holding
    /// where it came from and its hashes (see QuarantineItem). Files that could not be deleted are kept on the
    /// reboot watch list (rebootwatch.txt) until they can be.
    /// </summary>
    public static partial class Quarantine
    {
        public static string QuarantineFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Reason", "Quarantine");
        private static readonly object watchLock = new object();

        private static string RebootWatchFile { get { return Path.Combine(QuarantineFolder, "rebootwatch.txt"); } }

        /// <summary>Moves the file into the quarantine folder with its details; throws when it can't.</summary>
        internal static QuarantineItem moveIn(string filePath, string detectionName)
        {
            Directory.CreateDirectory(QuarantineFolder);
            FileObject file = new FileObject(filePath);
            QuarantineItem item = new QuarantineItem { ID = Guid.NewGuid().ToString("N"), FilePath = filePath, DetectionName = detectionName ?? "", FileSHA1 = file.SHA1, MD5 = md5(filePath), Date = DateTime.Now };
            new XElement("QuarantineItem", new XElement("FilePath", item.FilePath), new XElement("DetectionName", item.DetectionName), new XElement("Date", item.Date.ToString("o")),
                new XElement("SHA1", item.FileSHA1), new XElement("MD5", item.MD5)).Save(item.DetailsPath);
            try { File.Move(filePath, item.StoredPath); }
            catch { File.Delete(item.DetailsPath); throw; }
            return item;
        }

        /// <summary>Puts a file that could not be deleted on the list handled after the next reboot.</summary>
        public static void addRebootWatch(string filePath)
        {
            lock (watchLock)
            {
                List<string> files = getRebootWatch();
                if (files.Contains(filePath, StringComparer.OrdinalIgnoreCase)) return;
                Directory.CreateDirectory(QuarantineFolder);
                File.AppendAllLines(RebootWatchFile, new[] { filePath });
            }
        }

        public static List<string> getRebootWatch()
        {
            lock (watchLock)
                return File.Exists(RebootWatchFile) ? new List<string>(Array.FindAll(File.ReadAllLines(RebootWatchFile), l => l.Trim().Length > 0)) : new List<string>();
        }

        /// <summary>Deletes the files on the reboot watch list; those gone are added to files and leave the list.</summary>
        public static void handleRebootWatch(ref List<string> files)
        {
            lock (watchLock)
            {
                List<string> remaining = new List<string>();
                foreach (string file in getRebootWatch())
                {
                    try
                    {
                        if (File.Exists(file)) File.Delete(file);
                        else if (Directory.Exists(file)) Directory.Delete(file, true);
                        files.Add(file);
                    }
                    catch (Exception ex)
                    {
                        remaining.Add(file);
                        LogManager.logError("Quarantine", "handleRebootWatch", Manager.Product, file, ex);
                    }
                }
                File.WriteAllLines(RebootWatchFile, remaining);
            }
        }
    }
}
