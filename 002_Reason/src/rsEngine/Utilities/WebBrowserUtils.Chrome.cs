using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.Win32;
using Reason.rsEngine.Utilities.JSONUtils;

namespace Reason.rsEngine.Utilities {

    internal sealed partial class WebBrowserUtils {

        /// <summary>
        /// The opened policy keys of a Chromium browser (HKLM first, then HKCU), e.g.
        /// SOFTWARE\Policies\Google\Chrome. The caller disposes them.
        /// </summary>
        private static List<RegistryKey> openPolicyKeys(string path) {
            List<RegistryKey> keys = new List<RegistryKey>();
            foreach (RegistryKey hive in new RegistryKey[] { Registry.LocalMachine, Registry.CurrentUser }) {
                RegistryKey key = hive.OpenSubKey(path);
                if (key != null) keys.Add(key);
            }
            return keys;
        }

        /// <summary>The HomepageLocation, NewTabPageLocation and RestoreOnStartupURLs policies of a Chromium browser.</summary>
        private static List<string> getPolicyHomePages(string path) {
            List<string> urls = new List<string>();
            foreach (RegistryKey key in openPolicyKeys(path)) {
                using (key) {
                    foreach (string name in new string[] { "HomepageLocation", "NewTabPageLocation" }) {
                        if (key.GetValue(name) is string url && url.Length > 0) urls.Add(url);
                    }
                    using (RegistryKey startup = key.OpenSubKey("RestoreOnStartupURLs")) {
                        if (startup == null) continue;
                        foreach (string name in startup.GetValueNames()) {
                            if (startup.GetValue(name) is string url && url.Length > 0) urls.Add(url);
                        }
                    }
                }
            }
            return urls;
        }

        internal sealed partial class Chrome {
            private const string POLICY_KEY = @"SOFTWARE\Policies\Google\Chrome";

            internal class NewTab {
                internal string URL = "", Source = "";
                internal bool IsExtension;
            }

            internal class SearchProvider {
                internal string Name = "", SearchURL = "", SuggestURL = "", Source = "";
                internal bool IsPolicy, IsExtension;
            }

            /// <summary>An extension's manifest.json: its name and the search and new-tab pages it overrides.</summary>
            internal sealed class Maifest {
                internal string Name = "", searchURL = "", newTabOverride = "", webURL = "", pathBackgroundPage = "";
                internal List<string> Permissions = new List<string>();
                internal bool IsLoaded;

                internal Maifest(string manifestPath) {
                    try {
                        JSONNode manifest = JSON.Parse(File.ReadAllText(manifestPath));
                        Name = manifest["name"]?.Value ?? "";
                        searchURL = manifest.getNode("/chrome_settings_overrides/search_provider/search_url")?.Value ?? "";
                        newTabOverride = manifest.getNode("/chrome_url_overrides/newtab")?.Value ?? "";
                        webURL = manifest["homepage_url"]?.Value ?? "";
                        pathBackgroundPage = manifest.getNode("/background/page")?.Value ?? manifest.getNode("/background/service_worker")?.Value ?? "";
                        foreach (JSONNode permission in manifest["permissions"]?.Childs ?? Enumerable.Empty<JSONNode>()) Permissions.Add(permission.Value ?? "");
                        IsLoaded = Name.Length > 0;
                    }
                    catch (Exception ex) {
                        LogManager.logError("UTIL", "Chrome.Maifest", manifestPath, "Exception reading a Google Chrome extension manifest.", ex);
                    }
                }
            }

            internal static string pathGoogleChromeUserData() {
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Google", "Chrome", "User Data");
            }

            /// <summary>
            /// Drops Chrome's "variations_*" string members (large field-trial seeds) before parsing.
            /// </summary>
            internal static string removeJSONVariations(string content) {
                return Regex.Replace(content, "\"variations_[^\"]*\"\\s*:\\s*\"[^\"]*\"\\s*,?", "");
            }

            /// <summary>The Default profile's Preferences, or null when the file is missing.</summary>
            private static JSONNode readPreferences(string file) {
                string path = Path.Combine(pathGoogleChromeUserData(), "Default\\" + file);
                return File.Exists(path) ? JSON.Parse(removeJSONVariations(File.ReadAllText(path))) : null;
            }

            /// <summary>The new-tab page in use: an extension's first, else the first found. id is its source.</summary>
            internal static string getActiveNewTabURL(out string id) {
                List<NewTab> newTabs = getNewTabs();
                NewTab active = newTabs.FirstOrDefault(t => t.IsExtension) ?? newTabs.FirstOrDefault();
                id = active == null ? "" : active.Source;
                return active == null ? "" : active.URL;
            }

            /// <summary>
            /// The search providers: the DefaultSearchProvider policy, the Default profile's chosen
            /// provider, and the providers installed extensions declare.
            /// </summary>
            internal static List<SearchProvider> getSearchProviders() {
                List<SearchProvider> providers = new List<SearchProvider>();
                try {
                    foreach (RegistryKey key in openPolicyKeys(POLICY_KEY)) {
                        using (key) {
                            if (key.GetValue("DefaultSearchProviderSearchURL") is string url && url.Length > 0) {
                                providers.Add(new SearchProvider { Name = key.GetValue("DefaultSearchProviderName") as string ?? "", SearchURL = url, SuggestURL = key.GetValue("DefaultSearchProviderSuggestURL") as string ?? "", IsPolicy = true, Source = key.Name });
                            }
                        }
                    }
                    foreach (string file in new string[] { "Preferences", "Secure Preferences" }) {
                        JSONNode root = readPreferences(file);
                        if (root == null) continue;
                        JSONNode chosen = root.getNode("/default_search_provider_data/template_url_data");
                        if (chosen?["url"] != null) {
                            providers.Add(new SearchProvider { Name = chosen["short_name"]?.Value ?? "", SearchURL = chosen["url"].Value, SuggestURL = chosen["suggestions_url"]?.Value ?? "", Source = file + ":default_search_provider_data" });
                        }
                        foreach (JSONNode extension in root.getNode("/extensions/settings")?.Childs ?? Enumerable.Empty<JSONNode>()) {
                            JSONNode search = extension.getNode("/manifest/chrome_settings_overrides/search_provider");
                            if (search?["search_url"] != null) {
                                providers.Add(new SearchProvider { Name = search["name"]?.Value ?? "", SearchURL = search["search_url"].Value, SuggestURL = search["suggest_url"]?.Value ?? "", IsExtension = true, Source = extension.Key });
                            }
                        }
                    }
                }
                catch (Exception ex) {
                    LogManager.logError("UTIL", "getSearchProviders", "", "Exception reading Google Chrome's search providers.", ex);
                }
                return providers;
            }

            /// <summary>The home and startup pages: policies, then the Default profile's homepage and session.startup_urls.</summary>
            internal static List<string> getHomePageURLs() {
                List<string> urls = new List<string>();
                try {
                    urls.AddRange(getPolicyHomePages(POLICY_KEY));
                    JSONNode root = readPreferences("Preferences");
                    if (root != null) {
                        if (root["homepage"] != null && root["homepage"].Value.Length > 0) urls.Add(root["homepage"].Value);
                        foreach (JSONNode url in root.getNode("/session/startup_urls")?.Childs ?? Enumerable.Empty<JSONNode>()) {
                            if (url.Value.Length > 0) urls.Add(url.Value);
                        }
                    }
                }
                catch (Exception ex) {
                    LogManager.logError("UTIL", "getHomePageURLs", "", "Exception reading Google Chrome's home pages.", ex);
                }
                return urls;
            }
        }
    }
}
