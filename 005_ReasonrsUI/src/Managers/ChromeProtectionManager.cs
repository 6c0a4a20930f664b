using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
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

        /// <summary>
        /// True when the protection blocks the extension: the user has not allowed it and a provider signature matches
        /// its chrome-extension:// address. isPolicy: a Chrome policy (ExtensionInstallForcelist, "id;update URL")
        /// forces it installed. online fetches the signatures first when they are due, or always without useCache.
        /// </summary>
        internal static bool uFo3pbhmPP(string extensionId, out bool isPolicy, bool online, bool useCache)
        {
            isPolicy = false;
            foreach (RegistryKey hive in new[] { Registry.LocalMachine, Registry.CurrentUser })
                using (RegistryKey key = hive.OpenSubKey(@"SOFTWARE\Policies\Google\Chrome\ExtensionInstallForcelist"))
                    if (key != null && key.GetValueNames().Any(n => (key.GetValue(n) as string ?? "").Split(';')[0].Trim() == extensionId)) isPolicy = true;
            if (GlobalLists.getGlobalLists(AllowedList).Contains(extensionId)) return false;
            if (online && (!useCache || SignatureManager.shouldCheckSignatures())) SignatureManager.updateSignatures(true, true);
            string name, info;
            return SignatureManager.getRisk_Provider("chrome-extension://" + extensionId + "/", out name, out info) > ScanObject.Risks.None;
        }

        /// <summary>Forgets the windows beyond the last keep ones.</summary>
        internal static void CleanSearchHistory(int keep)
        {
            foreach (int handle in ChromeWindows.Keys.Take(System.Math.Max(0, ChromeWindows.Count - keep)).ToList())
                ChromeWindows.Remove(handle);
        }
    }
}
