using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Xml.Linq;

namespace Reason.rsEngine
{
    /// <summary>The items of the quarantine folder: finding, restoring and deleting them.</summary>
    public static partial class Quarantine
    {
        /// <summary>One quarantined file: where it came from, why, when, and the hashes of its content.</summary>
        public sealed class QuarantineItem
        {
            public string ID, FilePath, DetectionName, FileSHA1, MD5;
            public DateTime Date;

            internal string StoredPath { get { return Path.Combine(QuarantineFolder, ID + ".bin"); } }
            internal string DetailsPath { get { return Path.Combine(QuarantineFolder, ID + ".xml"); } }
        }

        /// <summary>The quarantined items, newest first.</summary>
        public static List<QuarantineItem> getQuarantineItems()
        {
            List<QuarantineItem> items = new List<QuarantineItem>();
            if (!Directory.Exists(QuarantineFolder)) return items;
            foreach (string details in Directory.GetFiles(QuarantineFolder, "*.xml"))
            {
                try
                {
                    XElement x = XElement.Load(details);
                    items.Add(new QuarantineItem { ID = Path.GetFileNameWithoutExtension(details), FilePath = (string)x.Element("FilePath"), DetectionName = (string)x.Element("DetectionName") ?? "",
                        Date = DateTime.Parse((string)x.Element("Date"), null, System.Globalization.DateTimeStyles.RoundtripKind), FileSHA1 = (string)x.Element("SHA1") ?? "", MD5 = (string)x.Element("MD5") ?? "" });
                }
                catch (Exception ex) { LogManager.logError("Quarantine", "getQuarantineItems", Manager.Product, details, ex); }
            }
            return items.OrderByDescending(i => i.Date).ToList();
        }

        /// <summary>The newest item whose id, MD5 or original path is key; with verify, only one whose stored
        /// content is still there and still has its MD5.</summary>
        public static QuarantineItem getQuarantineItem(string key, bool verify)
        {
            return getQuarantineItems().FirstOrDefault(i => (string.Equals(i.ID, key, StringComparison.OrdinalIgnoreCase) || string.Equals(i.MD5, key, StringComparison.OrdinalIgnoreCase)
                || string.Equals(i.FilePath, key, StringComparison.OrdinalIgnoreCase)) && (!verify || isIntact(i)));
        }

        public static QuarantineItem GetItemFromMd5(string md5, bool verify)
        {
            return getQuarantineItems().FirstOrDefault(i => string.Equals(i.MD5, md5, StringComparison.OrdinalIgnoreCase) && (!verify || isIntact(i)));
        }

        /// <summary>True when a file of this path is in the quarantine; md5 is then the MD5 of its content, else "".</summary>
        public static bool isQuarantined(string filePath, out string md5, bool verify)
        {
            QuarantineItem item = getQuarantineItems().FirstOrDefault(i => string.Equals(i.FilePath, filePath, StringComparison.OrdinalIgnoreCase) && (!verify || isIntact(i)));
            md5 = item == null ? "" : item.MD5;
            return item != null;
        }

        /// <summary>Moves the file back where it came from (never over a file there now); the item leaves the quarantine.</summary>
        public static bool restoreItem(QuarantineItem item)
        {
            try
            {
                string folder = Path.GetDirectoryName(item.FilePath);
                if (!string.IsNullOrEmpty(folder)) Directory.CreateDirectory(folder);
                File.Move(item.StoredPath, item.FilePath);
                File.Delete(item.DetailsPath);
                return true;
            }
            catch (Exception ex)
            {
                LogManager.logError("Quarantine", "restoreItem", Manager.Product, item.FilePath, ex);
                return false;
            }
        }

        /// <summary>Deletes the stored file and its details for good.</summary>
        public static bool deleteItem(QuarantineItem item)
        {
            try
            {
                File.Delete(item.StoredPath);
                File.Delete(item.DetailsPath);
                return true;
            }
            catch (Exception ex)
            {
                LogManager.logError("Quarantine", "deleteItem", Manager.Product, item.FilePath, ex);
                return false;
            }
        }

        private static bool isIntact(QuarantineItem item)
        {
            return File.Exists(item.StoredPath) && string.Equals(md5(item.StoredPath), item.MD5, StringComparison.OrdinalIgnoreCase);
        }

        private static string md5(string filePath)
        {
            using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
            using (MD5 hash = System.Security.Cryptography.MD5.Create())
                return BitConverter.ToString(hash.ComputeHash(fs)).Replace("-", "");
        }
    }
}
