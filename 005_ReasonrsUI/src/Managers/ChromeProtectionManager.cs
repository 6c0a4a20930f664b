using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Reason.rsEngine;
using Reason.rsEngine.Utilities;

namespace Reason.rsUI.Managers
{
    /// <summary>
    /// Chrome protection: the browser windows that showed a suspicious extension's page (ChromeWindows, by window
    /// handle) and the user's answers in frmAlertsChromeProtection: close the browser, allow the extension (kept in
    /// the global list ChromeExtensionsAllowed), or reset it.
    /// </summary>
    internal static class ChromeProtectionManager
    {
        internal class ChromeWindow
        {
            internal int ProcessId;
            internal string CurrentPageURL = "", SearchURL = "", ExtensionIdentifier = "";
        }

        internal static Dictionary<int, ChromeWindow> ChromeWindows = new Dictionary<int, ChromeWindow>();
        internal const string AllowedList = "ChromeExtensionsAllowed";

        /// <summary>Closes the open Chrome protection alerts.</summary>
        internal static void CloseAlert()
        {
            foreach (Form alert in Application.OpenForms.OfType<frmAlertsChromeProtection>().ToList())
                alert.Close();
        }

        internal static void KillChrome(int windowHandle)
        {
            ChromeWindow window;
            if (ChromeWindows.TryGetValue(windowHandle, out window) && window != null) ProcessesUtils.KillProcess(window.ProcessId);
        }

        /// <summary>Allows the extension from now on; keep false allows it for this session only.</summary>
        internal static void AllowExtension(string extensionId, bool keep)
        {
            if (keep) GlobalLists.setGlobalList(AllowedList, GlobalLists.getGlobalLists(AllowedList).Union(new[] { extensionId }));
            foreach (int handle in ChromeWindows.Where(w => w.Value != null && w.Value.ExtensionIdentifier == extensionId).Select(w => w.Key).ToList())
                ChromeWindows.Remove(handle);
        }

        /// <summary>Takes the extension's allowance back, and its search and new-tab overrides out of Chrome.</summary>
        internal static void ResetExtension(string extensionId, bool keep)
        {
            GlobalLists.setGlobalList(AllowedList, GlobalLists.getGlobalLists(AllowedList).Where(id => id != extensionId));
            foreach (ChromeWindow window in ChromeWindows.Values.Where(w => w != null && w.ExtensionIdentifier == extensionId))
            {
                WebBrowserUtils.Chrome.removesearch_chrome(window.SearchURL);
                WebBrowserUtils.Chrome.removenewtab_chrome(window.CurrentPageURL);
            }
        }

        /// <summary>Forgets the windows beyond the last keep ones.</summary>
        internal static void CleanSearchHistory(int keep)
        {
            foreach (int handle in ChromeWindows.Keys.Take(System.Math.Max(0, ChromeWindows.Count - keep)).ToList())
                ChromeWindows.Remove(handle);
        }
    }
}
