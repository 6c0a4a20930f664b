/*
 * Builds the Cleaner's scan results for browser traces in Internet Explorer, Microsoft Edge and
 * Google Chrome: each method fills one AnalysisResult with a group, a path type and a translated
 * description, then collects registry values, files, cookie hosts or database entries. File and
 * registry scans walk fixed locations and wrap each entry or folder in its own try, so one bad
 * item is skipped, while any other exception is logged and the partly filled result is still
 * returned. The two tracking-cookie methods read the result of the matching cookies method, so
 * that method must run first and its output must be passed in. Host filtering relies on the
 * helpers GetDomain, ContainsDomain, ContainsDomainTracking and GetExclusionsTracking.
 */
#region

using Microsoft.Win32;
using Reason.rsEngine;
using Reason.rsEngine.Utilities;
using Reason.rsUI.Managers;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System;

#endregion

namespace Reason.rsUI.Cleaner {
    internal partial class Cleaner {
        #region Internet Explorer

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static AnalysisResult InternetExplorerRecentlyTypedURLs(List<string> wildCards) {
            // The result is created before the try, so callers always get an object back even if a
            // later step throws; it may then hold only the metadata set before the failure.
            var analysisResult = new AnalysisResult();
            try {
                analysisResult.Group = AnalysisResult.Groups.Internet_Explorer__Recently_Types_URLs;
                analysisResult.PathType = AnalysisResult.PathTypes.RegistryValue;
                analysisResult.Description = LanguageManager.TranslateString("Recently typed locations",
                    "Erases URLs that you have typed while using Internet Explorer");
                // Each value name under the TypedURLs key is one typed entry; a null or empty
                // array leaves the result with its metadata only.
                var names = RegistryUtils.EnumRegistryValueNames(Registry.CurrentUser,
                    @"SOFTWARE\Microsoft\Internet Explorer\TypedURLs");
                if (names != null && names.Length > 0) {
                    foreach (var name in names) {
                        try {
                            // Empty names are skipped, and the try around each name means a
                            // failing read drops only that entry while the loop continues.
                            if (name != null && name.Length > 0) {
                                var val = RegistryHelper.GetValue(Registry.CurrentUser,
                                    @"SOFTWARE\Microsoft\Internet Explorer\TypedURLs", name);
                                if (val.Length > 2) {
                                    // AddPath registers the entry by hive, key and value name, and
                                    // SetPathName attaches the value read above to that same
                                    // triple, so both calls must use identical arguments.
                                    analysisResult.AddPath(Registry.CurrentUser,
                                        @"SOFTWARE\Microsoft\Internet Explorer\TypedURLs", name);
                                    analysisResult.SetPathName(Registry.CurrentUser,
                                        @"SOFTWARE\Microsoft\Internet Explorer\TypedURLs", name, val);
                                }
                            }
                        } catch {
                        }
                    }
                }
            } catch (Exception e) {
                // Only exceptions raised outside the per-name loop reach this handler; the error
                // is logged and whatever was collected is returned.
                LogManager.logError("Cleaner::InternetExplorerRecentlyTypedURLs", "634",
                    "BAEE3EA4-A94C-4E8F-85C1-ED9E8FC7FBE5", "1.6.0015.5946", e);
            }
            return analysisResult;
        }

        #endregion

        #region Microsoft Edge

        // Cookies

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static AnalysisResult MicrosoftEdgeCookies(List<string> wildCards) {
            var analysisResult = new AnalysisResult();
            try {
                analysisResult.Group = AnalysisResult.Groups.Microsoft_Edge__Cookies;
                analysisResult.PathType = AnalysisResult.PathTypes.File;
                analysisResult.Description = LanguageManager.TranslateString("Cookies",
                    "Erases cookies (along with your signing in to websites, website preferences and other information stored by websites)");
                // Edge's per-user data sits under this package's AC folder in local application
                // data; if that folder is missing, no paths are added.
                var rootPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                    @"Packages\Microsoft.MicrosoftEdge_8wekyb3d8bbwe\AC");
                if (Directory.Exists(rootPath)) {
                    // A fixed set of container folders is checked for cookie files, including a
                    // Low subfolder of the first; folders that do not exist are skipped.
                    var extractionPaths = new List<string> {
                        Path.Combine(rootPath, "#!001\\MicrosoftEdge\\Cookies"),
                        Path.Combine(rootPath, "#!002\\MicrosoftEdge\\Cookies"),
                        Path.Combine(rootPath, "#!004\\MicrosoftEdge\\Cookies"),
                        Path.Combine(rootPath, "#!005\\MicrosoftEdge\\Cookies"),
                        Path.Combine(rootPath, "#!001\\MicrosoftEdge\\Cookies\\Low")
                    };
                    foreach (var subFolder in extractionPaths) {
                        try {
                            if (Directory.Exists(subFolder)) {
                                // Enumeration is recursive; if it throws, for example on an
                                // unreadable subfolder, the surrounding catch drops that whole
                                // folder and moves on to the next one.
                                foreach (var file in Directory.GetFiles(subFolder, "*", SearchOption.AllDirectories)) {
                                    try {
                                        // Files ending in ".cookie" are left out; every other file
                                        // is treated as a cookie file whose host comes from
                                        // GetDomain.
                                        if (!file.EndsWith(".cookie")) {
                                            var host = GetDomain(file);
                                            // A host that ContainsDomain matches against the
                                            // user's wildCards keeps its file out of the result
                                            // entirely.
                                            if (!ContainsDomain(host, wildCards)) {
                                                analysisResult.AddPath(file);
                                                // Files whose host comes back empty are still added
                                                // but get no name, and an empty name fails the
                                                // length test in MicrosoftEdgeTrackingCookies, so
                                                // they never count as tracking cookies.
                                                if (host.Length > 0) {
                                                    analysisResult.SetPathName(file, host);
                                                }
                                            }
                                        }
                                    } catch {
                                    }
                                }
                            }
                        } catch {
                        }
                    }
                }
            } catch (Exception e) {
                LogManager.logError("Cleaner::InternetExplorerRecentlyTypedURLs", "634",
                    "3813aacc-0d6e-46c1-a8a5-fda7bceab7a4", "1.6.0015.5946", e);
            }
            return analysisResult;
        }

        // Tracking Cookies

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static AnalysisResult MicrosoftEdgeTrackingCookies(object cookies, List<string> wildCards) {
            // Works on the result produced by MicrosoftEdgeCookies, passed in as object, and keeps
            // the entries whose host is in the tracking list.
            var analysisResult = new AnalysisResult();
            try {
                analysisResult.Group = AnalysisResult.Groups.Microsoft_Edge__Tracking_Cookies;
                analysisResult.PathType = AnalysisResult.PathTypes.File;
                analysisResult.Description = LanguageManager.TranslateString("Tracking Cookies",
                    "Erases cookies that track your visits to websites");
                // A null input or an empty PathsToNames returns a result with metadata only; an
                // argument that is not an AnalysisResult throws on the cast and is logged below.
                if (cookies == null || ((AnalysisResult) cookies).PathsToNames == null ||
                    ((AnalysisResult) cookies).PathsToNames.Count == 0) return analysisResult;
                // The tracking list is loaded once per call and reused for every entry.
                var trackingCookies = GetExclusionsTracking();
                // Each PathsToNames pair maps a cookie file to the host set by SetPathName;
                // wildCards are not checked again here because MicrosoftEdgeCookies already
                // filtered by them.
                foreach (var path in ((AnalysisResult) cookies).PathsToNames)
                    if (path.Value.Length > 0 && ContainsDomainTracking(path.Value, trackingCookies)) {
                        // Each tracking entry keeps both the file and its host, in the same shape
                        // as the input.
                        analysisResult.AddPath(path.Key);
                        analysisResult.SetPathName(path.Key, path.Value);
                    }
            } catch (Exception e) {
                LogManager.logError("Cleaner::InternetExplorerRecentlyTypedURLs", "634",
                    "b6aedae6-caf2-47ec-b2b3-f74b8309503c", "1.6.0015.5946", e);
            }
            return analysisResult;
        }

        // Internet Cache

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static AnalysisResult MicrosoftEdgeInternetCache(List<string> wildCards) {
            var analysisResult = new AnalysisResult();
            try {
                analysisResult.Group = AnalysisResult.Groups.Microsoft_Edge__Internet_Cache;
                analysisResult.PathType = AnalysisResult.PathTypes.File;
                analysisResult.Description = LanguageManager.TranslateString("Internet Cache",
                    "Erases Web pages you've saved for faster viewing");
                var rootPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                    @"Packages\Microsoft.MicrosoftEdge_8wekyb3d8bbwe\AC");
                if (Directory.Exists(rootPath)) {
                    // Unlike the cookie scan, the first folder here is MicrosoftEdge\Cache\Low
                    // directly under AC rather than inside a numbered container.
                    var extractionPaths = new List<string> {
                        Path.Combine(rootPath, "MicrosoftEdge\\Cache\\Low"),
                        Path.Combine(rootPath, "#!001\\MicrosoftEdge\\Cache"),
                        Path.Combine(rootPath, "#!002\\MicrosoftEdge\\Cache"),
                        Path.Combine(rootPath, "#!004\\MicrosoftEdge\\Cache"),
                        Path.Combine(rootPath, "#!005\\MicrosoftEdge\\Cache")
                    };
                    foreach (var subFolder in extractionPaths) {
                        try {
                            if (Directory.Exists(subFolder)) {
                                // Every file found is added with no wildCards or host filtering,
                                // so all readable files under these folders are listed.
                                foreach (var file in Directory.GetFiles(subFolder, "*", SearchOption.AllDirectories)) {
                                    try {
                                        analysisResult.AddPath(file);
                                    } catch {
                                    }
                                }
                            }
                        } catch {
                        }
                    }
                }
            } catch (Exception e) {
                LogManager.logError("Cleaner::InternetExplorerRecentlyTypedURLs", "634",
                    "3813aacc-0d6e-46c1-a8a5-fda7bceab7a4", "1.6.0015.5946", e);
            }
            return analysisResult;
        }

        #endregion

        #region Google Chrome

        // Tracking Local Storage

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static AnalysisResult GoogleChromeTrackingLocalStorage(List<string> wildCards) {
            var analysisResult = new AnalysisResult();
            try {
                analysisResult.Group = AnalysisResult.Groups.Google_Chrome__Tracking_Local_Storage;
                analysisResult.PathType = AnalysisResult.PathTypes.File;
                analysisResult.Description = LanguageManager.TranslateString("Tracking Cookies",
                    "Erases cookies that track your visits to websites");
                // The folder combines Chrome's default profile name with Local Storage; if
                // defaultProfile returned Default, this gives ...\Google\Chrome\User
                // Data\Default\Local Storage.
                var files = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                    @"Google\Chrome\User Data\" + WebBrowserUtils.Chrome.defaultProfile() + @"\Local Storage");
                if (Directory.Exists(files)) {
                    var trackingCookies = GetExclusionsTracking();
                    // Only *.localstorage files are examined, searched recursively; a file that
                    // fails is skipped by the inner catch.
                    foreach (var file in Directory.GetFiles(files, @"*.localstorage", SearchOption.AllDirectories))
                        try {
                            var host = ChromeLocalStorageHost(file);
                            // Both filters must pass: the host must not match the user's wildCards
                            // and must appear in the tracking list, so other local storage files
                            // are not listed.
                            if (!ContainsDomain(host, wildCards)
                                && ContainsDomainTracking(host, trackingCookies)) {
                                analysisResult.AddPath(file);
                                // The host is attached as a name only when non-empty; the file
                                // path itself is always the entry key.
                                if (host.Length > 0) {
                                    analysisResult.SetPathName(file, host);
                                }
                            }
                        } catch {
                        }
                }
            } catch (Exception e) {
                LogManager.logError("Cleaner::InternetExplorerRecentlyTypedURLs", "634",
                    "095e34f9-103f-4385-b42b-ffc8806utqu7", "1.6.0015.5946", e);
            }
            return analysisResult;
        }

        // Internet Cache

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static AnalysisResult GoogleChromeInternetCache(List<string> wildCards) {
            var analysisResult = new AnalysisResult();
            try {
                analysisResult.Group = AnalysisResult.Groups.Google_Chrome__Internet_Cache;
                analysisResult.PathType = AnalysisResult.PathTypes.File;
                analysisResult.Description = LanguageManager.TranslateString("Internet Cache",
                    "Erases Web pages you've saved for faster viewing");
                // Here the base is pathGoogleChromeUserData, and the three cache folders are
                // joined directly onto it; a missing base adds nothing.
                var rootPath = WebBrowserUtils.Chrome.pathGoogleChromeUserData();
                if (Directory.Exists(rootPath)) {
                    var extractionPaths = new List<string> {
                        Path.Combine(rootPath, @"Cache\Cache_Data"),
                        Path.Combine(rootPath, @"Code Cache\js"),
                        Path.Combine(rootPath, @"Code Cache\wasm")
                    };
                    foreach (var subFolder in extractionPaths) {
                        try {
                            if (Directory.Exists(subFolder)) {
                                // Each file is added unfiltered; a failure enumerating one folder
                                // skips only that folder.
                                foreach (var file in Directory.GetFiles(subFolder, "*", SearchOption.AllDirectories))
                                    try {
                                        analysisResult.AddPath(file);
                                    } catch {
                                    }
                            }
                        } catch {
                        }
                    }
                }
            } catch (Exception e) {
                LogManager.logError("Cleaner::InternetExplorerRecentlyTypedURLs", "634",
                    "095e34f9-peer-4758-b42b-ffc881ad5ed7", "1.6.0015.5946", e);
            }
            return analysisResult;
        }

        // Cookies

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static AnalysisResult GoogleChromeCookies(List<string> wildCards) {
            var analysisResult = new AnalysisResult();
            try {
                analysisResult.Group = AnalysisResult.Groups.Google_Chrome__Cookies;
                // With this path type, the entries added below are host strings rather than file
                // or registry paths.
                analysisResult.PathType = AnalysisResult.PathTypes.SQLField;
                analysisResult.Description = LanguageManager.TranslateString("Cookies",
                    "Erases cookies (along with your signing in to websites, website preferences and other information stored by websites)");
                // Cookies are read through WebBrowserUtils; null or an empty collection leaves the
                // result empty.
                var cookies = WebBrowserUtils.Chrome.getCookiesGoogleChrome();
                if (cookies != null && cookies.Count > 0) {
                    var hosts = new List<string>();
                    foreach (var cookie in cookies) {
                        // Hosts are lower-cased and deduplicated, so cookies for "Example.com" and
                        // "example.com" yield one entry; a null Host throws here, and the outer
                        // handler logs it before any host has been added.
                        var host = cookie.Host.ToLower();
                        if (host.Length > 0 && !hosts.Contains(host)) hosts.Add(host);
                    }
                    // Hosts matching the user's wildCards are left out; the remaining hosts become
                    // the Paths keys that GoogleChromeTrackingCookies reads.
                    foreach (var host in hosts)
                        if (!ContainsDomain(host, wildCards))
                            analysisResult.AddPath(host);
                }
            } catch (Exception e) {
                LogManager.logError("Cleaner::InternetExplorerRecentlyTypedURLs", "634",
                    "095e34f9-814a-4758-b42b-w7y4c0eeb0ab", "1.6.0015.5946", e);
            }
            return analysisResult;
        }

        // Tracking Cookies

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static AnalysisResult GoogleChromeTrackingCookies(object cookies, List<string> wildCards) {
            var analysisResult = new AnalysisResult();
            try {
                analysisResult.Group = AnalysisResult.Groups.Google_Chrome__Tracking_Cookies;
                analysisResult.PathType = AnalysisResult.PathTypes.SQLField;
                analysisResult.Description = LanguageManager.TranslateString("Tracking Cookies",
                    "Erases cookies that track your visits to websites");
                // Expects the result of GoogleChromeCookies; a null input or empty Paths returns
                // early with metadata only, and a wrong type fails the cast and is logged.
                if (cookies == null || ((AnalysisResult) cookies).Paths == null ||
                    ((AnalysisResult) cookies).Paths.Count == 0) return analysisResult;
                var trackingCookies = GetExclusionsTracking();
                // Keys are copied to a list before iteration, and each non-empty host found in the
                // tracking list is added; wildCards were already applied when the input was built.
                foreach (var name in ((AnalysisResult) cookies).Paths.Keys.ToList())
                    if (name.Length > 0 && ContainsDomainTracking(name, trackingCookies))
                        analysisResult.AddPath(name);
            } catch (Exception e) {
                LogManager.logError("Cleaner::InternetExplorerRecentlyTypedURLs", "634",
                    "095e34f9-mlpi-qel4-qgb3-d6df815c993a", "1.6.0015.5946", e);
            }
            return analysisResult;
        }

        // Fav Icons History

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static AnalysisResult GoogleChromeFavIconsHistory(List<string> wildCards) {
            var analysisResult = new AnalysisResult();
            try {
                analysisResult.Group = AnalysisResult.Groups.Google_Chrome__Fav_Icons_History;
                analysisResult.PathType = AnalysisResult.PathTypes.SQLField;
                analysisResult.Description = LanguageManager.TranslateString("Shortcuts",
                    "Erases shortcuts that provide fast access to websites and older web addresses you've typed");
                // Entries come from GetDatabaseEntries, called with a FaviconsData path under the
                // Chrome user data folder, the names Favicons and favicons, and true; a null or
                // empty list adds nothing.
                var data = GetDatabaseEntries(Path.Combine(WebBrowserUtils.Chrome.pathGoogleChromeUserData(),
                    @"FaviconsData"), "Favicons", "favicons", true);
                // Entries are added in the order OrderBy gives with the default string comparer,
                // so the output order does not depend on the order returned from the database.
                if (data != null && data.Count > 0)
                    foreach (var item in data.OrderBy(item => item)
                    ) {
                        // Any entry containing the text profiles_data_key is skipped; all others
                        // are added.
                        if (!item.Contains("profiles_data_key")) {
                            analysisResult.AddPath(item);
                        }
                    }
            } catch (Exception e) {
                LogManager.logError("Cleaner::InternetExplorerRecentlyTypedURLs", "634",
                    "095e34f9-mlpi-qel4-qgb3-d6df815c993z", "1.6.0015.5946", e);
            }
            return analysisResult;
        }

        // Search History

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static AnalysisResult GoogleChromeSearchHistory(List<string> wildCards) {
            var analysisResult = new AnalysisResult();
            try {
                analysisResult.Group = AnalysisResult.Groups.Google_Chrome__Search_History;
                analysisResult.PathType = AnalysisResult.PathTypes.SQLField;
                analysisResult.Description = LanguageManager.TranslateString("History of visted websites",
                    "Erases the list of visited websites stored by your browser");
                // Follows the same pattern as the favicon scan, passing a HistoryData path,
                // History and keyword_search_terms; wildCards are not consulted, and every
                // returned entry is added in sorted order.
                var data = GetDatabaseEntries(Path.Combine(WebBrowserUtils.Chrome.pathGoogleChromeUserData(),
                    @"HistoryData"), "History", "keyword_search_terms", true);
                if (data != null && data.Count > 0)
                    foreach (var item in data.OrderBy(item => item)) {
                        analysisResult.AddPath(item);
                    }
            } catch (Exception e) {
                LogManager.logError("Cleaner::InternetExplorerRecentlyTypedURLs", "634",
                    "095e34f9-mlpi-qel4-qgb3-d6df815c9d3e", "1.6.0015.5946", e);
            }
            return analysisResult;
        }

        // Predictive Search History

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static AnalysisResult GoogleChromePredictiveSearchHistory(List<string> wildCards) {
            var analysisResult = new AnalysisResult();
            try {
                analysisResult.Group = AnalysisResult.Groups.Google_Chrome__Predictive_Search_History;
                analysisResult.PathType = AnalysisResult.PathTypes.SQLField;
                analysisResult.Description = LanguageManager.TranslateString("", "");
                // Uses a separate HistoryData_predictor path with the History_predictor and
                // pe_keyword_search_terms names; entries are sorted and added with no filtering.
                var data = GetDatabaseEntries(Path.Combine(WebBrowserUtils.Chrome.pathGoogleChromeUserData(),
                    @"HistoryData_predictor"), "History_predictor", "pe_keyword_search_terms", true);
                if (data != null && data.Count > 0)
                    foreach (var item in data.OrderBy(item => item)) {
                        analysisResult.AddPath(item);
                    }
            } catch (Exception e) {
                LogManager.logError("Cleaner::InternetExplorerRecentlyTypedURLs", "634",
                    "095e34f9-mlpi-qel4-qgb3-d6df815c943e", "1.6.0015.5946", e);
            }
            return analysisResult;
        }

        // History

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static AnalysisResult GoogleChromeHistory(List<string> wildCards) {
            var analysisResult = new AnalysisResult();
            try {
                analysisResult.Group = AnalysisResult.Groups.Google_Chrome__History;
                analysisResult.PathType = AnalysisResult.PathTypes.SQLField;
                analysisResult.Description = LanguageManager.TranslateString("Download History",
                    "Erases list of files you have downloaded (files aren't removed/deleted)");
                // Passes the same HistoryData path and History name as the search history scan but
                // with the favicons name; all returned entries are added in sorted order.
                var data = GetDatabaseEntries(Path.Combine(WebBrowserUtils.Chrome.pathGoogleChromeUserData(),
                    @"HistoryData"), "History", "favicons", true);
                if (data != null && data.Count > 0)
                    foreach (var item in data.OrderBy(item => item)) {
                        analysisResult.AddPath(item);
                    }
            } catch (Exception e) {
                LogManager.logError("Cleaner::InternetExplorerRecentlyTypedURLs", "634",
                    "095e34f9-mlpi-qel4-qgb3-d6df815c9d3e", "1.6.0015.5946", e);
            }
            // As in every method here, the returned result carries its group and path type even
            // when no entries were found.
            return analysisResult;
        }

        #endregion
    }
}
