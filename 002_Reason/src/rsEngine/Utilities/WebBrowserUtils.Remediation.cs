using System;
using System.Diagnostics;
using System.Linq;
using Microsoft.Win32;
using Newtonsoft.Json.Linq;

namespace Reason.rsEngine.Utilities {

    /// <summary>What the remediation page resets in the browsers and the Internet settings: each browser's home and
    /// start pages, search and policies, under the short names that page uses (IE, Edge).</summary>
    internal sealed partial class WebBrowserUtils {

        /// <summary>Asks the browser's windows (processName without .exe) to close; with force the processes left
        /// after five seconds are ended. With wait the call returns when none is left. True when none is left.</summary>
        internal static bool CloseBrowser(string processName, bool wait, bool force) {
            Process[] processes = Process.GetProcessesByName(processName);
            foreach (Process p in processes) {
                try {
                    p.CloseMainWindow();
                    if ((wait || force) && !p.WaitForExit(5000) && force) p.Kill();
                }
                catch (Exception ex) { LogManager.logDebugEvent("WebBrowserUtils.CloseBrowser", processName + ": " + ex.Message); }
            }
            return processes.All(p => { try { return p.HasExited; } catch { return true; } });
        }

        /// <summary>The system's (WinINet) proxy settings.</summary>
        internal static class Internet {
            private const string KEY = @"Software\Microsoft\Windows\CurrentVersion\Internet Settings";

            /// <summary>No proxy server: proxying off, the server and its exceptions removed.</summary>
            internal static void ProxyReset() {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(KEY)) {
                    key.SetValue("ProxyEnable", 0, RegistryValueKind.DWord);
                    key.DeleteValue("ProxyServer", false);
                    key.DeleteValue("ProxyOverride", false);
                }
            }

            /// <summary>No automatic configuration script (PAC/WPAD address).</summary>
            internal static void ProxyResetWPAD() {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(KEY)) key.DeleteValue("AutoConfigURL", false);
            }
        }

        internal static class IE {
            internal const string ProcessName = "iexplore";

            /// <summary>The major version Internet Explorer records (svcVersion, else Version); 0 when not installed.</summary>
            internal static int GetVersion() {
                string version = RegistryHelper.GetValue(Registry.LocalMachine, @"Software\Microsoft\Internet Explorer", "svcVersion");
                if (version.Length == 0) version = RegistryHelper.GetValue(Registry.LocalMachine, @"Software\Microsoft\Internet Explorer", "Version");
                int major;
                return int.TryParse(version.Split('.')[0], out major) ? major : 0;
            }

            internal static class Pages {
                internal static void RemoveAll() {
                    foreach (string url in InternetExplorer.getHomePageURLs()) InternetExplorer.removehomepage_internetexplorer(url);
                }
            }

            internal static class Search {
                /// <summary>Deletes every search scope, so the version's own search is used again.</summary>
                internal static void RemoveAllDefaults(int version) {
                    foreach (InternetExplorer.SearchScope scope in InternetExplorer.getSearchScopes()) InternetExplorer.removesearch_internetexplorer(scope.ID);
                }
            }

            internal static class Policies {
                /// <summary>Deletes Internet Explorer's policies of the user and the machine.</summary>
                internal static void RemoveAll() {
                    foreach (RegistryKey hive in new[] { Registry.CurrentUser, Registry.LocalMachine })
                        try { hive.DeleteSubKeyTree(@"Software\Policies\Microsoft\Internet Explorer", false); }
                        catch (Exception ex) { LogManager.logError("WebBrowserUtils", "IE.Policies.RemoveAll", Manager.Product, hive.Name, ex); }
                }
            }
        }

        internal static class Edge {
            internal const string ProcessName = "msedge";

            internal static class Home {
                internal static void RemoveAll() { MicrosoftEdge.removehomepage_edge(); MicrosoftEdge.removestartpage_edge(); }
            }

            internal static class Search {
                internal static void RemoveAll() { MicrosoftEdge.removesearch_edge(); }
            }
        }

        internal sealed partial class Firefox {
            internal const string ProcessName = "firefox";

            /// <summary>The name of the search engine in use; "" for Firefox's own.</summary>
            internal static string getSearchDefault() {
                return getCurrentSearchPlugin()?.ShortName ?? "";
            }

            internal static class Home {
                internal static void RemoveAll() { removehomepage_firefox(); removenewtab_firefox(); }
            }

            internal static class Search {
                internal static void RemoveAll() {
                    SearchPlugin plugin = getCurrentSearchPlugin();
                    if (plugin != null) removesearch_firefox(plugin);
                }
            }
        }

        internal sealed partial class Chrome {
            internal const string ProcessName = "chrome";

            internal static class Home {
                /// <summary>Takes every configured home and startup page out (userDataPath: Chrome's user data folder).</summary>
                internal static void RemoveAll(string userDataPath) {
                    foreach (string url in getHomePageURLs()) removehomepage_chrome(url);
                }
            }

            internal static class Search {
                /// <summary>With "": drops the default search provider; with a search address: makes it the default.</summary>
                internal static void Restore(string searchURL) {
                    if (searchURL.Length == 0) {
                        string current = getSearchProviders().FirstOrDefault()?.SearchURL ?? "";
                        if (current.Length > 0) removesearch_chrome(current);
                        return;
                    }
                    editPreferences(p => p["default_search_provider_data"] = new JObject { ["template_url_data"] = new JObject { ["url"] = searchURL } });
                }
            }
        }
    }
}
