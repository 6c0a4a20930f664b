using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Reason.rsEngine.Utilities {

    /// <summary>Which browsers are installed and the default one; taking home pages, search providers and new-tab pages out of them.</summary>
    internal sealed partial class WebBrowserUtils {

        /// <summary>The browsers; the second names are the ones some screens use for the same browser.</summary>
        internal enum WebBrowsers { Unknown, InternetExplorer, Chrome, Firefox, Edge, FireFox = Firefox, Mozilla_Firefox = Firefox, Google_Chrome = Chrome, MicrosoftEdge = Edge }

        /// <summary>True when the program is registered under App Paths.</summary>
        private static bool appPathExists(string exe) {
            return RegistryUtils.RegistryValueExists(Registry.LocalMachine, @"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\" + exe, "");
        }

        internal static List<WebBrowsers> getInstalledWebBrowsers() {
            List<WebBrowsers> browsers = new List<WebBrowsers>();
            if (InternetExplorer.hasInternetExplorer()) browsers.Add(WebBrowsers.InternetExplorer);
            if (Chrome.hasChrome()) browsers.Add(WebBrowsers.Chrome);
            if (Firefox.hasFirefox()) browsers.Add(WebBrowsers.Firefox);
            if (MicrosoftEdge.hasMicrosoftEdge()) browsers.Add(WebBrowsers.Edge);
            return browsers;
        }

        /// <summary>The browser the user chose for http addresses (UserChoice ProgId), else the first installed one.</summary>
        internal static WebBrowsers getDefaultWebBrowser() {
            string progId = RegistryHelper.GetValue(Registry.CurrentUser, @"Software\Microsoft\Windows\Shell\Associations\UrlAssociations\http\UserChoice", "ProgId");
            string[] prefixes = { "IE.", "ChromeHTML", "Firefox", "MSEdge" };
            int i = Array.FindIndex(prefixes, p => progId.StartsWith(p, StringComparison.OrdinalIgnoreCase));
            return i >= 0 ? (WebBrowsers)(i + 1) : getInstalledWebBrowsers().FirstOrDefault();
        }

        /// <summary>Deletes the named policy values of a Chromium browser (with "RestoreOnStartupURLs": the entries of that key) that hold url, or all of them when url is null.</summary>
        private static void removePolicyValues(string path, string url, params string[] names) {
            foreach (RegistryKey hive in new[] { Registry.LocalMachine, Registry.CurrentUser }) {
                foreach (string keyPath in names.Contains("RestoreOnStartupURLs") ? new[] { path, path + @"\RestoreOnStartupURLs" } : new[] { path }) {
                    using (RegistryKey key = hive.OpenSubKey(keyPath, true)) {
                        if (key == null) continue;
                        foreach (string name in key.GetValueNames().Where(n => (keyPath != path || names.Contains(n)) && (url == null || string.Equals(key.GetValue(n) as string, url, StringComparison.OrdinalIgnoreCase))))
                            key.DeleteValue(name);
                    }
                }
            }
        }

        internal sealed partial class InternetExplorer {
            internal partial class SearchScope {
                internal string Name { get { return DisplayName; } }
            }

            internal static bool hasInternetExplorer() {
                using (RegistryKey ie = Registry.LocalMachine.OpenSubKey(IE_KEY)) return ie != null || appPathExists("IEXPLORE.EXE");
            }

            internal static List<string> getHomePageURLs() {
                return getHomePageURLs_withPaths().Values.ToList();
            }

            /// <summary>The scope DefaultScope names, else the first; null when there is none.</summary>
            internal static SearchScope getActiveSearchScope() {
                List<SearchScope> scopes = getSearchScopes();
                return scopes.FirstOrDefault(s => s.IsDefault) ?? scopes.FirstOrDefault();
            }

            /// <summary>Sets a Start Page holding url to about:blank and drops it from the Secondary Start Pages.</summary>
            internal static void removehomepage_internetexplorer(string url) {
                foreach (RegistryKey hive in new[] { Registry.CurrentUser, Registry.LocalMachine }) {
                    using (RegistryKey main = hive.OpenSubKey(IE_KEY + @"\Main", true)) {
                        if (main == null) continue;
                        if (string.Equals(main.GetValue("Start Page") as string, url, StringComparison.OrdinalIgnoreCase)) main.SetValue("Start Page", "about:blank");
                        if (main.GetValue("Secondary Start Pages") is string[] pages) main.SetValue("Secondary Start Pages", pages.Where(p => !string.Equals(p, url, StringComparison.OrdinalIgnoreCase)).ToArray());
                    }
                }
            }

            /// <summary>Deletes the search scope, and DefaultScope when it named it.</summary>
            internal static void removesearch_internetexplorer(string id) {
                foreach (RegistryKey hive in new[] { Registry.CurrentUser, Registry.LocalMachine }) {
                    using (RegistryKey scopes = hive.OpenSubKey(IE_KEY + @"\SearchScopes", true)) {
                        if (scopes == null) continue;
                        if (scopes.OpenSubKey(id) != null) scopes.DeleteSubKeyTree(id);
                        if (string.Equals(scopes.GetValue("DefaultScope") as string, id, StringComparison.OrdinalIgnoreCase)) scopes.DeleteValue("DefaultScope");
                    }
                }
            }
        }

        internal sealed partial class MicrosoftEdge {
            internal static bool hasMicrosoftEdge() {
                return appPathExists("msedge.exe") || Directory.Exists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Microsoft", "Edge", "User Data"));
            }

            internal static SearchScope getActiveSearchScope() {
                return getSearchScopes().FirstOrDefault();
            }

            internal static void removehomepage_edge() { removePolicyValues(POLICY_KEY, null, "HomepageLocation"); }

            internal static void removestartpage_edge() { removePolicyValues(POLICY_KEY, null, "NewTabPageLocation", "RestoreOnStartupURLs"); }

            internal static void removesearch_edge() { removePolicyValues(POLICY_KEY, null, "DefaultSearchProviderSearchURL", "DefaultSearchProviderName", "DefaultSearchProviderSuggestURL"); }
        }

        internal sealed partial class Chrome {
            internal static bool hasChrome() {
                return appPathExists("chrome.exe") || Directory.Exists(pathGoogleChromeUserData());
            }

            /// <summary>The home page in use: one an extension sets (extensionName is then its name), else the first configured.</summary>
            internal static string getActiveHomePageURL(ref string extensionName) {
                JSONUtils.JSONNode root = readPreferences("Preferences");
                foreach (JSONUtils.JSONNode extension in root?.getNode("/extensions/settings")?.Childs ?? Enumerable.Empty<JSONUtils.JSONNode>()) {
                    string homepage = extension.getNode("/manifest/chrome_settings_overrides/homepage")?.Value ?? "";
                    if (homepage.Length == 0) continue;
                    extensionName = extension.getNode("/manifest/name")?.Value ?? extension.Key;
                    return homepage;
                }
                return getHomePageURLs().FirstOrDefault() ?? "";
            }

            /// <summary>Changes the Default profile's Preferences; false when there are none.</summary>
            private static bool editPreferences(Action<JObject> edit) {
                string path = Path.Combine(pathGoogleChromeUserData(), "Default\\Preferences");
                if (!File.Exists(path)) return false;
                JObject preferences = JObject.Parse(File.ReadAllText(path));
                edit(preferences);
                File.WriteAllText(path, preferences.ToString(Formatting.None));
                return true;
            }

            /// <summary>Takes url out of the home page and the startup pages (Preferences and policies).</summary>
            internal static void removehomepage_chrome(string url) {
                removePolicyValues(POLICY_KEY, url, "HomepageLocation", "RestoreOnStartupURLs");
                editPreferences(p => {
                    if (string.Equals((string)p["homepage"], url, StringComparison.OrdinalIgnoreCase)) p.Remove("homepage");
                    (p.SelectToken("session.startup_urls") as JArray)?.Where(u => string.Equals((string)u, url, StringComparison.OrdinalIgnoreCase)).ToList().ForEach(u => u.Remove());
                });
            }

            /// <summary>Takes url out as the new-tab page: the home page shown as new tab, and the NewTabPageLocation policy.</summary>
            internal static void removenewtab_chrome(string url) {
                removePolicyValues(POLICY_KEY, url, "NewTabPageLocation");
                editPreferences(p => {
                    if (!string.Equals((string)p["homepage"], url, StringComparison.OrdinalIgnoreCase)) return;
                    p.Remove("homepage");
                    p["homepage_is_newtabpage"] = true;
                });
            }

            /// <summary>Drops the default search provider (Preferences and policies) when it searches with searchURL.</summary>
            internal static void removesearch_chrome(string searchURL) {
                removePolicyValues(POLICY_KEY, searchURL, "DefaultSearchProviderSearchURL");
                editPreferences(p => {
                    if (string.Equals((string)p.SelectToken("default_search_provider_data.template_url_data.url"), searchURL, StringComparison.OrdinalIgnoreCase)) p.Remove("default_search_provider_data");
                });
            }
        }

        internal sealed partial class Firefox {
            internal const string PREF_HOMEPAGE = "browser.startup.homepage\", \"";

            internal partial class SearchPlugin {
                /// <summary>The OpenSearch description of a plugin read from its .xml file; "" for others.</summary>
                internal string XML { get { return FilePath.EndsWith(".xml", StringComparison.OrdinalIgnoreCase) && File.Exists(FilePath) ? File.ReadAllText(FilePath) : ""; } }
            }

            internal static bool hasFirefox() {
                return appPathExists("firefox.exe") || TryGetMainProfilePath().Length > 0;
            }

            /// <summary>The home page prefs.js sets; "" for Firefox's own.</summary>
            internal static string getHomePageURL() {
                string prefs = Path.Combine(TryGetMainProfilePath(), PREFS_FILE_NAME);
                return File.Exists(prefs) ? getPreferenceValue(File.ReadAllText(prefs), PREF_HOMEPAGE) : "";
            }

            internal static void removehomepage_firefox() { resetPreference(PREF_HOMEPAGE, true); }

            internal static void removenewtab_firefox() { resetNewTab(); }

            /// <summary>Puts the default engine back to Firefox's own choice, deleting the plugin's file when it is one of the profile's.</summary>
            internal static void removesearch_firefox(SearchPlugin plugin) {
                foreach (string preference in new[] { PREF_SEARCH_DEFAULT_SEARCH_ENGINE, PREF_SEARCH_DEFAULT_SEARCH_ENGINE_OLD, PREF_SEARCH_ENGINE_ID, PREF_SEARCH_ENGINE_ID_OLD, PREF_SEARCH_ENGINE_ORDER, PREF_SEARCH_ENGINE_ORDER_OLD })
                    resetPreference(preference, true);
                if (plugin.FilePath.StartsWith(Path.Combine(TryGetMainProfilePath(), "searchplugins"), StringComparison.OrdinalIgnoreCase) && File.Exists(plugin.FilePath)) File.Delete(plugin.FilePath);
            }
        }
    }
}
