using System;
using System.Collections.Generic;
using System.IO;

namespace Reason.rsEngine
{
    /// <summary>
    /// The whitelist: SHA1s of contents known good, as the API serves them (the global list "Whitelist"). A
    /// whitelisted content is never reported, whatever a signature says.
    /// </summary>
    internal static partial class WhitelistManager
    {
        internal const string WhitelistName = "Whitelist";
        /// <summary>Whether the whitelist is kept up to date and used for every check (see isWhitelistedFile).</summary>
        internal static bool EnableWhitelist = false;
        internal static bool EnableWhitelistICAP = false;

        internal sealed class IsWhitelistedFileEventArgs : EventArgs
        {
            internal FileObject FileObject;
        }

        /// <summary>Raised for each file found whitelisted when the check asks for it.</summary>
        internal static event EventHandler<IsWhitelistedFileEventArgs> IsWhitelistedFile;

        /// <summary>True when the file's content is on the whitelist; only when the whitelist is enabled, unless
        /// ignoreEnable. raiseEvent raises IsWhitelistedFile on a match.</summary>
        internal static bool isWhitelistedFile(FileObject fileObject, bool raiseEvent, bool ignoreEnable)
        {
            if (!ignoreEnable && !EnableWhitelist && !EnableWhitelistICAP) return false;
            if (!getHashes().Contains(fileObject.SHA1)) return false;
            if (raiseEvent) IsWhitelistedFile?.Invoke(null, new IsWhitelistedFileEventArgs { FileObject = fileObject });
            return true;
        }

        private static HashSet<string> hashes;
        private static DateTime loadedStamp;
        private static string loadedFile;
        private static readonly object hashesLock = new object();

        /// <summary>The whitelisted SHA1s, read again when the list's file changed.</summary>
        internal static HashSet<string> getHashes()
        {
            lock (hashesLock)
            {
                string file = GlobalLists.GlobalListsFilePath(WhitelistName);
                DateTime stamp = File.Exists(file) ? File.GetLastWriteTimeUtc(file) : DateTime.MinValue;
                if (hashes == null || stamp != loadedStamp || file != loadedFile) hashes = new HashSet<string>(GlobalLists.getGlobalLists(WhitelistName), StringComparer.OrdinalIgnoreCase);
                loadedStamp = stamp;
                loadedFile = file;
                return hashes;
            }
        }
    }
}
