using System;
using System.Collections.Generic;

namespace Reason.rsEngine
{
    internal enum GLBList { FilesSent, FilesToSend, DetectedFiles }

    /// <summary>
    /// Process-wide lists of items (hashes, lower-cased paths) the engine has already handled.
    /// </summary>
    internal static partial class GlobalLists
    {
        private static readonly Dictionary<GLBList, HashSet<string>> lists = new Dictionary<GLBList, HashSet<string>>();

        internal static bool existsItem(GLBList list, string item)
        {
            lock (lists)
                return lists.ContainsKey(list) && lists[list].Contains(item);
        }

        internal static void addItem(GLBList list, string item)
        {
            lock (lists)
            {
                if (!lists.ContainsKey(list)) lists[list] = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                lists[list].Add(item);
            }
        }
    }
}
