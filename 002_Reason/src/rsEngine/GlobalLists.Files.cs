using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Reason.rsEngine
{
    /// <summary>The named lists kept on disk (the whitelist, the cleaner's locations...): one item a line in
    /// &lt;name&gt;.txt of the global lists folder.</summary>
    internal static partial class GlobalLists
    {
        internal static string GlobalListsFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Reason", "GlobalLists");
        private static readonly object filesLock = new object();

        internal static string GlobalListsFilePath(string name)
        {
            return Path.Combine(GlobalListsFolder, name + ".txt");
        }

        internal static List<string> getGlobalLists(string name)
        {
            lock (filesLock)
            {
                string file = GlobalListsFilePath(name);
                return File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Trim()).Where(l => l.Length > 0).ToList() : new List<string>();
            }
        }

        internal static void setGlobalList(string name, IEnumerable<string> items)
        {
            lock (filesLock)
            {
                Directory.CreateDirectory(GlobalListsFolder);
                File.WriteAllLines(GlobalListsFilePath(name), items);
            }
        }

        /// <summary>Takes the item (any case) off the named list.</summary>
        internal static void deleteGlobalList(string name, string item)
        {
            lock (filesLock)
            {
                List<string> items = getGlobalLists(name);
                if (items.RemoveAll(i => string.Equals(i, item, StringComparison.OrdinalIgnoreCase)) > 0) setGlobalList(name, items);
            }
        }
    }
}
