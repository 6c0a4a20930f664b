using System;
using System.Linq;

namespace Reason.rsEngine
{
    /// <summary>The API's downloads for scanning: the signatures and the whitelist, both plain text.</summary>
    internal static partial class APIManager
    {
        /// <summary>The text the API serves at path; connection errors are thrown to the caller.</summary>
        internal static string downloadText(string path)
        {
            return post(path, null, true);
        }

        /// <summary>Replaces the whitelist (one SHA1 a line) with the API's.</summary>
        internal static void updateWhitelist()
        {
            GlobalLists.setGlobalList(WhitelistManager.WhitelistName, downloadText("api/whitelist").Split('\n').Select(l => l.Trim()).Where(l => l.Length > 0));
        }
    }
}
