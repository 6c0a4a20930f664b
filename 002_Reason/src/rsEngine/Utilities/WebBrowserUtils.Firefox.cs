using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml.Linq;
using K4os.Compression.LZ4;
using Reason.rsEngine.Utilities.JSONUtils;

namespace Reason.rsEngine.Utilities {

    internal sealed partial class WebBrowserUtils {

        /// <summary>Joins a search address and its "name=value" parameters into one template.</summary>
        private static string buildTemplate(string template, IEnumerable<string> parameters) {
            string query = String.Join("&", parameters);
            return query.Length == 0 ? template : template + (template.Contains("?") ? "&" : "?") + query;
        }

        internal sealed partial class Firefox {
            internal const string METHOD_NAME = "WebBrowserUtils.Firefox";
            internal const string BlockCode_2 = METHOD_NAME;
            internal const string PREFS_FILE_NAME = "prefs.js";

            // prefs.js holds lines like: user_pref("browser.search.defaultenginename", "Google");
            // Each PREF_ text ends where the value begins, and POINTER1 ends the value.
            internal const string POINTER1 = "\");";
            internal const string PREF_NEWTAB_URL = "browser.newtab.url\", \"";
            internal const string PREF_NEWTAB_URL_ALT = "extensions.newtaboverride.url\", \"";
            internal const string PREF_SEARCH_DEFAULT_SEARCH_ENGINE = "browser.urlbar.placeholderName\", \"";
            internal const string PREF_SEARCH_DEFAULT_SEARCH_ENGINE_OLD = "browser.search.defaultenginename\", \"";
            internal const string PREF_SEARCH_ENGINE_ID = "browser.search.defaultEngineId\", \"";
            internal const string PREF_SEARCH_ENGINE_ID_OLD = "browser.search.selectedEngineId\", \"";
            internal const string PREF_SEARCH_ENGINE_ORDER = "browser.search.order.1\", \"";
            internal const string PREF_SEARCH_ENGINE_ORDER_OLD = "browser.search.order.extra.1\", \"";
            internal const string PREF_SEARCH_NAME_PREFIX = "extensions.";
            internal const string PREF_SEARCH_NAME_SUFFIX = ".name\", \"";
            internal const string PREF_SEARCH_NAME_SUFFIX_OLD = ".title\", \"";
            internal const string DEFAULT_SEARCH_ENGINE_ID = "google@search.mozilla.org";

            internal partial class SearchPlugin {
                internal string FilePath = "", ShortName = "", Description = "", SearchForm = "", Template = "", Source = "";
                internal bool IsDefault;
            }

            internal sealed partial class Maifest {
                internal string Name, Description, Version, Creator, HomePageURL, pathicon;
                internal bool IsActive, IsLoaded;
            }

            /// <summary>The name of the default search engine, as prefs.js records it.</summary>
            internal static string AppUserName {
                get { return getDefaultSearchPluginName(); }
            }

            /// <summary>
            /// The folder of the main profile from profiles.ini: the profile an [Install...] section
            /// names, else the one marked Default=1, else the first. "" when none is found.
            /// </summary>
            internal static string TryGetMainProfilePath() {
                try {
                    string root = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Mozilla", "Firefox");
                    string ini = Path.Combine(root, "profiles.ini");
                    if (!File.Exists(ini)) return "";

                    string installDefault = null, markedDefault = null, first = null, path = null;
                    bool isDefault = false, inInstall = false;
                    // A closing "[" flushes the last section like any other.
                    foreach (string raw in File.ReadAllLines(ini).Concat(new string[] { "[" })) {
                        string line = raw.Trim();
                        if (line.StartsWith("[")) {
                            if (path != null) {
                                // Path.Combine keeps an absolute path (IsRelative=0) as it is.
                                first = first ?? Path.Combine(root, path);
                                if (isDefault) markedDefault = Path.Combine(root, path);
                            }
                            path = null;
                            isDefault = false;
                            inInstall = line.StartsWith("[Install", StringComparison.OrdinalIgnoreCase);
                            continue;
                        }
                        int eq = line.IndexOf('=');
                        if (eq <= 0) continue;
                        string key = line.Substring(0, eq).Trim(), value = line.Substring(eq + 1).Trim();
                        if (inInstall && key == "Default") installDefault = installDefault ?? Path.Combine(root, value);
                        else if (!inInstall && key == "Path") path = value;
                        else if (!inInstall && key == "Default") isDefault = value == "1";
                    }
                    return installDefault ?? markedDefault ?? first ?? "";
                }
                catch (Exception ex) {
                    LogManager.logError(nameof(Firefox), nameof(TryGetMainProfilePath), BlockCode_2, "Exception reading Firefox's profiles.ini.", ex);
                    return "";
                }
            }

            /// <summary>True for an absolute address; a file address must also exist.</summary>
            internal static bool IsValidUrl(string url) {
                Uri uri;
                return Uri.TryCreate(url, UriKind.Absolute, out uri) && (!uri.IsFile || File.Exists(uri.LocalPath));
            }

            /// <summary>The text value of a string preference in prefs.js content, or "".</summary>
            internal static string getPreferenceValue(string fileContent, string preference) {
                int position = CommonUtility.IndexOfString(fileContent, preference, StringComparison.CurrentCultureIgnoreCase);
                if (position < 0) return "";
                position += CommonUtility.SizeOfString(preference);
                int end = CommonUtility.IndexOfString(fileContent, POINTER1, position);
                return end > position ? fileContent.Substring(position, end - position) : "";
            }

            /// <summary>
            /// Removes the preference's lines from prefs.js, so Firefox falls back to its default,
            /// keeping a copy as prefs.js.bak first when backup is set. False when nothing was removed.
            /// </summary>
            internal static bool resetPreference(string preference, bool backup) {
                string prefsFile = Path.Combine(TryGetMainProfilePath(), PREFS_FILE_NAME);
                if (!File.Exists(prefsFile)) return false;
                string[] lines = File.ReadAllLines(prefsFile, Encoding.UTF8);
                string[] kept = lines.Where(l => l.IndexOf(preference, StringComparison.CurrentCultureIgnoreCase) < 0).ToArray();
                if (kept.Length == lines.Length) return false;
                if (backup) File.Copy(prefsFile, prefsFile + ".bak", true);
                File.WriteAllLines(prefsFile, kept, new UTF8Encoding(false));
                return true;
            }

            /// <summary>Firefox's own pages: about: addresses and mozilla.org / mozilla.com hosts.</summary>
            internal static bool isTrustedURL(string url) {
                if (url.StartsWith("about:", StringComparison.OrdinalIgnoreCase)) return true;
                Uri uri;
                if (!Uri.TryCreate(url, UriKind.Absolute, out uri)) return false;
                string host = uri.Host.ToLowerInvariant();
                return host == "mozilla.org" || host == "mozilla.com" || host.EndsWith(".mozilla.org") || host.EndsWith(".mozilla.com");
            }

            /// <summary>The default engine from search.json.mozlz4, else from search.json.</summary>
            internal static SearchPlugin getDefaultSearchPlugin() {
                return getDefaultSearchPlugin_SearchJSON_mozlz4() ?? getDefaultSearchPlugin_SearchJSON();
            }

            /// <summary>The profile's search plugin whose name prefs.js gives as the default.</summary>
            internal static SearchPlugin getCurrentSearchPlugin() {
                return getSearchPlugins().FirstOrDefault(p => p.IsDefault);
            }

            /// <summary>
            /// The OpenSearch plugins (*.xml) of the main profile's searchplugins folder; IsDefault
            /// marks the one named as the default in prefs.js.
            /// </summary>
            internal static List<SearchPlugin> getSearchPlugins() {
                List<SearchPlugin> plugins = new List<SearchPlugin>();
                if (!CommonUtility.CanExecute(true, METHOD_NAME)) return plugins;
                try {
                    string profile = TryGetMainProfilePath();
                    string folder = Path.Combine(profile, "searchplugins");
                    if (profile.Length == 0 || !Directory.Exists(folder)) return plugins;
                    string defaultName = AppUserName;
                    foreach (string file in Directory.GetFiles(folder, "*.xml")) {
                        try {
                            List<XElement> items = XDocument.Load(file).Root.Elements().ToList();
                            Func<string, string> text = name => items.FirstOrDefault(e => e.Name.LocalName == name)?.Value.Trim() ?? "";
                            XElement url = items.FirstOrDefault(e => e.Name.LocalName == "Url" && ((string)e.Attribute("type") ?? "text/html") == "text/html");
                            SearchPlugin plugin = new SearchPlugin();
                            plugin.FilePath = file;
                            plugin.Source = file;
                            plugin.ShortName = text("ShortName");
                            plugin.Description = text("Description");
                            plugin.SearchForm = text("SearchForm");
                            plugin.Template = url == null ? "" : buildTemplate((string)url.Attribute("template") ?? "",
                                url.Elements().Where(e => e.Name.LocalName == "Param").Select(e => (string)e.Attribute("name") + "=" + (string)e.Attribute("value")));
                            plugin.IsDefault = plugin.ShortName.Length > 0 && String.Equals(plugin.ShortName, defaultName, StringComparison.OrdinalIgnoreCase);
                            plugins.Add(plugin);
                        }
                        catch (Exception ex) {
                            LogManager.logError(nameof(Firefox), nameof(getSearchPlugins), file, "Exception reading a Firefox search plugin.", ex);
                        }
                    }
                }
                catch (Exception ex) {
                    LogManager.logError(nameof(Firefox), nameof(getSearchPlugins), BlockCode_2, MethodBase.GetCurrentMethod().Name, ex);
                }
                return plugins;
            }

            /// <summary>
            /// The default engine from the profile's search.json.mozlz4: the engine metaData names
            /// (by "current" name or "defaultEngineId"), else the one prefs.js names. path is set
            /// to the file read.
            /// </summary>
            internal static SearchPlugin getDefaultSearchPlugin_SearchJSON_mozlz4(ref string path) {
                if (!CommonUtility.CanExecute(true, BlockCode_2)) return null;
                try {
                    string profile = TryGetMainProfilePath();
                    if (profile.Length == 0) return null;
                    path = Path.Combine(profile, "search.json.mozlz4");
                    if (!File.Exists(path)) return null;

                    JSONNode root = JSON.Parse(readMozLz4(path));
                    string current = root["metaData"]?["current"]?.Value ?? "";
                    string engineId = root["metaData"]?["defaultEngineId"]?.Value ?? "";
                    if (current.Length == 0 && engineId.Length == 0) current = AppUserName;

                    foreach (JSONNode engine in root["engines"]?.Childs ?? Enumerable.Empty<JSONNode>()) {
                        string name = engine["_name"]?.Value ?? "";
                        if (!(name.Length > 0 && String.Equals(name, current, StringComparison.OrdinalIgnoreCase))
                                && !(engineId.Length > 0 && engineId == engine["id"]?.Value)) continue;

                        JSONNode url = engine["_urls"]?.Childs.FirstOrDefault(u => u["type"] == null || u["type"].Value == "text/html");
                        SearchPlugin plugin = new SearchPlugin();
                        plugin.FilePath = engine["_loadPath"]?.Value ?? "";
                        plugin.IsDefault = true;
                        plugin.ShortName = name;
                        plugin.Description = engine["description"]?.Value ?? "";
                        plugin.SearchForm = engine["__searchForm"]?.Value ?? "";
                        plugin.Template = url == null ? "" : buildTemplate(url["template"]?.Value ?? "",
                            (url["params"]?.Childs ?? Enumerable.Empty<JSONNode>()).Select(p => p["name"]?.Value + "=" + p["value"]?.Value));
                        plugin.Source = path;
                        return plugin;
                    }
                }
                catch (Exception ex) {
                    LogManager.logError(nameof(Firefox), nameof(getDefaultSearchPlugin_SearchJSON_mozlz4), BlockCode_2, MethodBase.GetCurrentMethod().Name, ex);
                }
                return null;
            }

            /// <summary>Firefox's mozlz4: "mozLz40\0", the decoded size (4 bytes, little-endian), one LZ4 block.</summary>
            private static string readMozLz4(string file) {
                byte[] data = File.ReadAllBytes(file);
                if (data.Length < 12 || Encoding.ASCII.GetString(data, 0, 8) != "mozLz40\0") {
                    throw new InvalidDataException("Not a mozlz4 file: " + file);
                }
                byte[] text = new byte[data[8] | data[9] << 8 | data[10] << 16 | data[11] << 24];
                if (LZ4Codec.Decode(data, 12, data.Length - 12, text, 0, text.Length) != text.Length) {
                    throw new InvalidDataException("Damaged mozlz4 file: " + file);
                }
                return Encoding.UTF8.GetString(text);
            }
        }
    }
}
