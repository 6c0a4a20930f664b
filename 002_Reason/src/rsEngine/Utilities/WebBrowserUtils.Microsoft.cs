using System;
using System.Collections.Generic;
using Microsoft.Win32;

namespace Reason.rsEngine.Utilities {

    internal sealed partial class WebBrowserUtils {

        internal sealed partial class InternetExplorer {
            private const string IE_KEY = @"Software\Microsoft\Internet Explorer";

            internal partial class SearchScope {
                internal string DisplayName = "", ID = "", URL = "";
                internal bool IsDefault;
            }

            /// <summary>The SearchScopes subkeys of HKCU and HKLM; IsDefault marks the one DefaultScope names.</summary>
            internal static List<SearchScope> getSearchScopes() {
                List<SearchScope> scopes = new List<SearchScope>();
                try {
                    foreach (RegistryKey hive in new RegistryKey[] { Registry.CurrentUser, Registry.LocalMachine }) {
                        using (RegistryKey root = hive.OpenSubKey(IE_KEY + @"\SearchScopes")) {
                            if (root == null) continue;
                            string defaultScope = root.GetValue("DefaultScope") as string ?? "";
                            foreach (string id in root.GetSubKeyNames()) {
                                using (RegistryKey scope = root.OpenSubKey(id)) {
                                    if (scope == null) continue;
                                    scopes.Add(new SearchScope { ID = id, DisplayName = scope.GetValue("DisplayName") as string ?? "", URL = scope.GetValue("URL") as string ?? "", IsDefault = String.Equals(id, defaultScope, StringComparison.OrdinalIgnoreCase) });
                                }
                            }
                        }
                    }
                }
                catch (Exception ex) {
                    LogManager.logError("UTIL", "getSearchScopes", "", "Exception reading Internet Explorer's search scopes.", ex);
                }
                return scopes;
            }

            /// <summary>
            /// The start pages of HKCU and HKLM, keyed by where they were read: "key\value", with
            /// "[n]" after each entry of a multi-string.
            /// </summary>
            internal static Dictionary<string, string> getHomePageURLs_withPaths() {
                Dictionary<string, string> pages = new Dictionary<string, string>();
                try {
                    foreach (RegistryKey hive in new RegistryKey[] { Registry.CurrentUser, Registry.LocalMachine }) {
                        using (RegistryKey main = hive.OpenSubKey(IE_KEY + @"\Main")) {
                            if (main == null) continue;
                            foreach (string name in new string[] { "Start Page", "Secondary Start Pages" }) {
                                object value = main.GetValue(name);
                                string[] urls = value as string[] ?? (value is string url ? new string[] { url } : new string[0]);
                                for (int i = 0; i < urls.Length; i++) {
                                    if (urls[i].Length > 0) pages[main.Name + "\\" + name + (value is string[] ? "[" + i + "]" : "")] = urls[i];
                                }
                            }
                        }
                    }
                }
                catch (Exception ex) {
                    LogManager.logError("UTIL", "getHomePageURLs_withPaths", "", "Exception reading Internet Explorer's start pages.", ex);
                }
                return pages;
            }
        }

        internal sealed partial class MicrosoftEdge {
            private const string POLICY_KEY = @"SOFTWARE\Policies\Microsoft\Edge";

            internal class SearchScope {
                internal string Name = "", ID = "", URL = "";
                internal bool IsDefault;
            }

            /// <summary>The DefaultSearchProvider policies of HKLM and HKCU; ID is the policy key.</summary>
            internal static List<SearchScope> getSearchScopes() {
                List<SearchScope> scopes = new List<SearchScope>();
                try {
                    foreach (RegistryKey key in openPolicyKeys(POLICY_KEY)) {
                        using (key) {
                            if (key.GetValue("DefaultSearchProviderSearchURL") is string url && url.Length > 0) {
                                scopes.Add(new SearchScope { Name = key.GetValue("DefaultSearchProviderName") as string ?? "", ID = key.Name, URL = url, IsDefault = true });
                            }
                        }
                    }
                }
                catch (Exception ex) {
                    LogManager.logError("UTIL", "getSearchScopes", "", "Exception reading Microsoft Edge's search policies.", ex);
                }
                return scopes;
            }

            internal static List<string> getHomePageURLs() {
                try {
                    return getPolicyHomePages(POLICY_KEY);
                }
                catch (Exception ex) {
                    LogManager.logError("UTIL", "getHomePageURLs", "", "Exception reading Microsoft Edge's home pages.", ex);
                    return new List<string>();
                }
            }
        }
    }
}
