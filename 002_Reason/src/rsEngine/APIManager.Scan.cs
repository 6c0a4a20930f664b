using System;
using System.IO;
using System.Linq;
using System.Net;

namespace Reason.rsEngine
{
    /// <summary>The API's downloads for scanning: the signatures and the whitelist, both plain text.</summary>
    internal static partial class APIManager
    {
        /// <summary>The text the API serves at path; connection errors are thrown to the caller.</summary>
        internal static string downloadText(string path)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(BaseAddress + path);
            request.Timeout = TimeoutMilliseconds;
            using (WebResponse response = request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                return reader.ReadToEnd();
        }

        /// <summary>Replaces the whitelist (one SHA1 a line) with the API's.</summary>
        internal static void updateWhitelist()
        {
            GlobalLists.setGlobalList(WhitelistManager.WhitelistName, downloadText("api/whitelist").Split('\n').Select(l => l.Trim()).Where(l => l.Length > 0));
        }
    }
}
