/*
 * Reads the Preferences and Bookmarks JSON files of Chrome's default profile and turns homepage
 * settings and bookmark-bar thumbnail entries into NewTab records, each tagged with its origin.
 * Both files go through the same checks, so each check only yields results from a file that has
 * the matching keys. Errors are logged rather than thrown, so callers always receive a list,
 * possibly empty. A parameterless overload returns the active new-tab URL and drops the
 * identifier.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;

using Reason.rsEngine.Utilities.JSONUtils;

namespace Reason.rsEngine.Utilities {
    
    internal sealed partial class WebBrowserUtils {
        internal sealed partial class Chrome {
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static List<NewTab> getNewTabs() {
                // When the manager reports it is not initialized, no file is touched and an empty
                // list is returned.
                if (!Manager.isInitialized(true, "")) {
                    return new List<NewTab>();
                }

                List<NewTab> newTabs = new List<NewTab>();
                
                try {
                    List<String> files = new List<String>();
                    
                    // Both paths are built under the Default profile only; other profiles are not
                    // read.
                    files.Add(Path.Combine(pathGoogleChromeUserData(), "Default\\Preferences"));
                    files.Add(Path.Combine(pathGoogleChromeUserData(), "Default\\Bookmarks"));
                    
                    foreach (String file in files) {
                        // Each file has its own try block, so a failure reading or parsing one
                        // file is logged and the loop still moves on to the next file.
                        try {
                            if (File.Exists(file)) {
                                String content = FileSystemUtils.readFile(file);
                                if (content.Length > 0) {
                                    // The raw text is passed through removeJSONVariations before
                                    // parsing.
                                    JSONNode root = JSON.Parse(removeJSONVariations(content));
                                    // Each level is null-checked before indexing deeper, since a
                                    // missing key at any level would otherwise fail on the next
                                    // lookup.
                                    if (root != null && root["homepage"] != null && root["homepage"]["value"] != null && root["homepage"]["value"]["url"] != null && root["homepage"]["value"]["url"].Value.Length > 0) {
                                        String homepage = root["homepage"]["value"]["url"].Value.ToLower();
                                        if (homepage.Length > 0) {
                                            NewTab homepageTab = new NewTab();
                                            homepageTab.URL = homepage;
                                            homepageTab.Source = file + ":homepage";
                                            newTabs.Add(homepageTab);
                                        }
                                    }
                                    // This reads the string value of the homepage node itself, not
                                    // the nested value.url path used above, and only when
                                    // homepage_is_newtabpage equals "true" ignoring case. The
                                    // Source suffix tells the two homepage entries apart.
                                    if (root != null && root["homepage"] != null && root["homepage"].Value.Length > 0 && root["homepage_is_newtabpage"] != null && root["homepage_is_newtabpage"].Value.ToLower() is "true") {
                                        String newTabPage = root["homepage"].Value.ToLower();
                                        if (newTabPage.Length > 0) {
                                            NewTab newTabPageTab = new NewTab();
                                            newTabPageTab.URL = newTabPage;
                                            newTabPageTab.Source = file + ":homepage_is_newtabpage";
                                            newTabs.Add(newTabPageTab);
                                        }
                                    }
                                    if (root != null && root["roots"] != null && root["roots"]["bookmark_bar"] != null) {
                                        foreach (JSONNode bookmark in root["roots"]["bookmark_bar"].Childs) {
                                            // Only bookmark-bar entries of type "url" whose
                                            // meta_info Thumbnail has a non-empty value are
                                            // considered.
                                            if (bookmark["type"] != null && bookmark["type"].Value is "url" && bookmark["meta_info"] != null && bookmark["meta_info"]["Thumbnail"] != null && bookmark["meta_info"]["Thumbnail"]["value"] != null && bookmark["meta_info"]["Thumbnail"]["value"].Value.Length > 0) {
                                                String thumbnail = bookmark["meta_info"]["Thumbnail"]["value"].Value.ToLower();
                                                // A thumbnail that is itself an extension URL
                                                // becomes an extension tab; its Source is the
                                                // bookmark id, or empty when the bookmark has no id.
                                                if (thumbnail.StartsWith("chrome-extension://")) {
                                                    NewTab extensionTab = new NewTab();
                                                    extensionTab.URL = thumbnail;
                                                    extensionTab.IsExtension = true;
                                                    extensionTab.Source = bookmark["id"] != null ? bookmark["id"].Value : "";
                                                    newTabs.Add(extensionTab);
                                                }
                                                else if(bookmark["id"] != null) {
                                                    // For example, the thumbnail
                                                    // "~/.config/chromium/Default/Web
                                                    // Applications/x/y.png" becomes "\x\y.png", which is
                                                    // appended to the profile's "Web Applications"
                                                    // folder joined with the bookmark id.
                                                    String appPath = Path.Combine(Path.Combine(pathGoogleChromeUserData(), "Default\\Web Applications"), bookmark["id"].Value);
                                                    appPath += thumbnail.Replace("~/.config/chromium/Default/Web Applications/", "\\").Replace("/", "\\").ToLower();
                                                    if (appPath.Length > 0) {
                                                        NewTab appTab = new NewTab();
                                                        // The recorded URL is the lowercased thumbnail, not
                                                        // the built path, and the tab is still flagged as an
                                                        // extension.
                                                        appTab.URL = thumbnail;
                                                        appTab.IsExtension = true;
                                                        appTab.Source = bookmark["id"] != null ? bookmark["id"].Value : "";
                                                        newTabs.Add(appTab);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception ex) {
                            LogManager.logError("UTIL", "getOpenedBrowserWindows", "", "Exception looking for new tabs.", ex);
                        }
                    }
                }
                catch (Exception ex) {
                    LogManager.logError("UTIL", "getOpenedBrowserWindows", "", "Exception browsing Google Chrome's new tab, default local directory.", ex);
                }

                // Tabs are in file order, then in discovery order within each file.
                return newTabs;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static String getActiveNewTabURL() {
                // The identifier from the out overload is discarded; only the URL is returned.
                String id = "";
                return getActiveNewTabURL(out id);
            }
        }
    }
}
