/*
 * Builds the lists of browser and plugin traces that the cleaner can show and remove: values read
 * from Chrome's Default profile data, files on disk for Chrome downloads, Flash shared objects and
 * the Firefox local profile, and hostnames of Firefox cookies. Each analysis method follows one
 * pattern: create an AnalysisResult, tag it with a group, a path type (SQLField for stored values,
 * File for files on disk) and a localized description, gather candidates, add them, and return the
 * result. Any exception escaping the gathering step is logged as critical and the method returns
 * whatever was collected before it, instead of propagating. The tracking-cookie analysis depends
 * on call order, since it takes an earlier cookie result as input and selects hostnames from it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Reason.rsEngine;
using static Reason.rsEngine.Utilities.WebBrowserUtils;

namespace Reason.rsUI.Cleaner
{
    partial class Cleaner
    {
        /// <summary>
        /// Finds all the Google Chrome download history
        /// </summary>
        /// <param name="filesToIgnore">List of files not to delete</param>
        /// <returns>Analysis Result object</returns>
        internal static Cleaner.AnalysisResult analysisGoogleChromeDownloadHistory(List<String> filesToIgnore)
        {
            // Created before the try so that a failure anywhere below still hands back an object,
            // keeping whatever was set before the exception.
            Cleaner.AnalysisResult result = new Cleaner.AnalysisResult();
            try
            {
                // Group, PathType and Description are set first, so even an empty or failed scan
                // returns a result that carries its category and text.
                result.Group = Cleaner.AnalysisResult.Groups.Google_Chrome__Download_History;
                result.PathType = Cleaner.AnalysisResult.PathTypes.SQLField;
                // The text comes from LanguageManager under the Files_components section, using a
                // key specific to this scan.
                result.Description = Managers.LanguageManager.getString("Files_components", "Google_Chrome_Download_History_description");

                // Only the Default folder under Chrome's user data is passed in, so other Chrome
                // profiles are not examined; the values requested are the url column of downloads.
                List<String> files = GetDatabaseEntries(Path.Combine(Chrome.pathGoogleChromeUserData(), "Default"), "downloads", "url", true);

                // A null or empty list leaves the result without paths; otherwise entries are
                // added sorted with the default string comparer, so b.com then a.com become a.com
                // then b.com.
                if (files != null && files.Count > 0)
                    foreach (String path in files.OrderBy(item => item))
                        result.AddPath(path);
            }
            catch (Exception ex)
            {
                // The exception is logged with the method name and not rethrown, so the caller
                // receives the partially filled result.
                LogManager.logError("rsUI", "Cleaner", "analysisGoogleChromeDownloadHistory", LogManager.logSeverity.critical.ToString(), ex);
            }

            return result;
        }

        /// <summary>
        /// Finds all Google Chrome downloaded files
        /// </summary>
        /// <param name="filesToIgnore">List of files not to delete</param>
        /// <returns>Analysis Result object</returns>
        internal static Cleaner.AnalysisResult analysisGoogleChromeDownloads(List<String> filesToIgnore)
        {
            Cleaner.AnalysisResult result = new Cleaner.AnalysisResult();
            try
            {
                result.Group = Cleaner.AnalysisResult.Groups.Google_Chrome__Downloads;
                // PathType File: unlike the download history entries, the paths gathered here name
                // files on disk.
                result.PathType = Cleaner.AnalysisResult.PathTypes.File;
                result.Description = Managers.LanguageManager.getString("Files_components", "Google_Chrome_Downloads_description");

                // Same Default profile and downloads source as the history scan, but the raw
                // column is read, and its values are treated below as file paths.
                List<String> files = GetDatabaseEntries(Path.Combine(Chrome.pathGoogleChromeUserData(), "Default"), "downloads", "raw", true);

                if (files != null && files.Count > 0)
                {
                    foreach (String path in files.OrderBy(item => item))
                    {
                        // The per-path try keeps one unreadable or malformed path from ending the
                        // whole scan.
                        try
                        {
                            // The ignore list is matched against the lowercased path, so its
                            // entries must be lowercase to match; C:\Temp\A.zip is checked as
                            // c:\temp\a.zip. File.Exists drops downloads that were already deleted
                            // or moved.
                            if (!filesToIgnore.Contains(path.ToLower()) && File.Exists(path))
                                result.AddPath(path);
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.logError("rsUI", "Cleaner", "analysisGoogleChromeDownloads", LogManager.logSeverity.critical.ToString(), ex);
            }

            return result;
        }

        /// <summary>
        /// Finds all the Google Chrome login data
        /// </summary>
        /// <param name="filesToIgnore">List of files not to delete</param>
        /// <returns>Analysis Result object</returns>
        internal static Cleaner.AnalysisResult analysisGoogleChromeLogins(List<String> filesToIgnore)
        {
            Cleaner.AnalysisResult result = new Cleaner.AnalysisResult();
            try
            {
                result.Group = Cleaner.AnalysisResult.Groups.Google_Chrome__Logins;
                result.PathType = Cleaner.AnalysisResult.PathTypes.SQLField;
                result.Description = Managers.LanguageManager.getString("Files_components", "Google_Chrome_Logins_description");

                // The Default profile folder is computed once and reused for both queries below.
                String path = Path.Combine(Chrome.pathGoogleChromeUserData(), "Default");

                // First batch: origin_url values of Login Data, sorted and added.
                List<String> files = GetDatabaseEntries(path, "Login Data", "origin_url", true);

                if (files != null && files.Count > 0)
                    foreach (String tempPath in files.OrderBy(item => item))
                        result.AddPath(tempPath);

                // action_url values are added after all origin_url values, each batch sorted on
                // its own, so the combined order is not fully sorted, and a URL present in both
                // columns is passed to AddPath twice.
                List<String> filesAction = GetDatabaseEntries(path, "Login Data", "action_url", true);

                if (filesAction != null && filesAction.Count > 0)
                    foreach (String tempPath in filesAction.OrderBy(item => item))
                        result.AddPath(tempPath);
            }
            catch (Exception ex)
            {
                LogManager.logError("rsUI", "Cleaner", "analysisGoogleChromeLogins", LogManager.logSeverity.critical.ToString(), ex);
            }

            return result;
        }

        /// <summary>
        /// Finds all the Google Chrome top sites
        /// </summary>
        /// <param name="filesToIgnore">List of files not to delete</param>
        /// <returns>Analysis Result object</returns>
        internal static Cleaner.AnalysisResult analysisGoogleChromeTopSites(List<String> filesToIgnore)
        {
            Cleaner.AnalysisResult result = new Cleaner.AnalysisResult();
            try
            {
                result.Group = Cleaner.AnalysisResult.Groups.Google_Chrome__Top_Sites;
                result.PathType = Cleaner.AnalysisResult.PathTypes.SQLField;
                result.Description = Managers.LanguageManager.getString("Files_components", "Google_Chrome_Top_Sites_description");

                // Reads url values of Top Sites from the Default profile folder.
                List<String> files = GetDatabaseEntries(Path.Combine(Chrome.pathGoogleChromeUserData(), "Default"), "Top Sites", "url", true);

                if (files != null && files.Count > 0)
                    foreach (String path in files.OrderBy(item => item))
                        result.AddPath(path);
            }
            catch (Exception ex)
            {
                LogManager.logError("rsUI", "Cleaner", "analysisGoogleChromeTopSites", LogManager.logSeverity.critical.ToString(), ex);
            }

            return result;
        }

        /// <summary>
        /// Finds all the Google Chrome autofill data
        /// </summary>
        /// <param name="filesToIgnore">List of files not to delete</param>
        /// <returns>Analysis Result object</returns>
        internal static Cleaner.AnalysisResult analysisGoogleChromeAutofillData(List<String> filesToIgnore)
        {
            Cleaner.AnalysisResult result = new Cleaner.AnalysisResult();
            try
            {
                result.Group = Cleaner.AnalysisResult.Groups.Google_Chrome__Autofill_Data;
                result.PathType = Cleaner.AnalysisResult.PathTypes.SQLField;
                result.Description = Managers.LanguageManager.getString("Files_components", "Google_Chrome_Autofill_Data_description");
                
                // Holds the Default profile folder, passed unchanged to every Web Data query
                // below.
                String defaultDatabase = Path.Combine(Chrome.pathGoogleChromeUserData(), "Default");

                // Seven Web Data columns are concatenated into this one list; the first call's
                // list is the one extended, so if it is null the AddRange below throws and the
                // catch logs it, leaving the result without paths.
                List<String> files = GetDatabaseEntries(defaultDatabase, "Web Data", "value", true);
                files.AddRange(GetDatabaseEntries(defaultDatabase, "Web Data", "street_address", true));
                files.AddRange(GetDatabaseEntries(defaultDatabase, "Web Data", "name", true));
                files.AddRange(GetDatabaseEntries(defaultDatabase, "Web Data", "credit_cards", true));
                files.AddRange(GetDatabaseEntries(defaultDatabase, "Web Data", "credit_card_name", true));
                files.AddRange(GetDatabaseEntries(defaultDatabase, "Web Data", "credit_card_number_encrypted", true));
                files.AddRange(GetDatabaseEntries(defaultDatabase, "Web Data", "credit_billing_name", true));

                // Values from all seven queries are sorted together, so entries from different
                // columns are interleaved in the final order.
                if (files != null && files.Count > 0)
                    foreach (String path in files.OrderBy(item => item))
                        result.AddPath(path);
            }
            catch (Exception ex)
            {
                LogManager.logError("rsUI", "Cleaner", "analysisGoogleChromeAutofillData", LogManager.logSeverity.critical.ToString(), ex);
            }

            return result;
        }

        /// <summary>
        /// Finds all the Google Chrome keywords search data
        /// </summary>
        /// <param name="filesToIgnore">List of files not to delete</param>
        /// <returns>Analysis Result object</returns>
        internal static Cleaner.AnalysisResult analysisGoogleChromeKeywordsHistory(List<String> filesToIgnore)
        {
            Cleaner.AnalysisResult result = new Cleaner.AnalysisResult();
            try
            {
                result.Group = Cleaner.AnalysisResult.Groups.Google_Chrome__Keywords_History;
                result.PathType = Cleaner.AnalysisResult.PathTypes.SQLField;
                result.Description = Managers.LanguageManager.getString("Files_components", "Google_Chrome_Keywords_History_description");

                // Reads keyword_url values from History in the Default profile folder.
                List<String> files = GetDatabaseEntries(Path.Combine(Chrome.pathGoogleChromeUserData(), "Default"), "History", "keyword_url", true);

                if (files != null && files.Count > 0)
                    foreach (String path in files.OrderBy(item => item))
                        result.AddPath(path);
            }
            catch (Exception ex)
            {
                LogManager.logError("rsUI", "Cleaner", "analysisGoogleChromeKeywordsHistory", LogManager.logSeverity.critical.ToString(), ex);
            }

            return result;
        }

        /// <summary>
        /// Finds all the Adobe Flash Cookies
        /// </summary>
        /// <param name="filesToIgnore">List of files not to delete</param>
        /// <returns>Analysis Result object</returns>
        internal static Cleaner.AnalysisResult analysisAdobeFlashCookies(List<String> filesToIgnore)
        {
            Cleaner.AnalysisResult result = new Cleaner.AnalysisResult();
            try
            {
                result.Group = Cleaner.AnalysisResult.Groups.Application__Flash_Cookies;
                // PathType File: each entry is a shared-object file on disk.
                result.PathType = Cleaner.AnalysisResult.PathTypes.File;
                result.Description = Managers.LanguageManager.getString("Files_components", "Adobe_Flash_Cookies_description");

                // The folder sits under the roaming application-data directory; when it does not
                // exist the result is returned with no paths.
                String cookiesPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Macromedia\\Flash Player\\#SharedObjects");
                if (Directory.Exists(cookiesPath))
                {
                    GetExclusionsTracking();

                    // AllDirectories walks every nested folder; the *.* pattern takes every file
                    // and the extension test below does the filtering.
                    foreach (String file in Directory.GetFiles(cookiesPath, "*.*", SearchOption.AllDirectories))
                    {
                        // A failure on one file is swallowed so the rest of the tree is still
                        // listed.
                        try
                        {
                            // Case-insensitive extension test: prefs.SOL matches, prefs.sol.bak
                            // does not.
                            if (file.ToLower().EndsWith(".sol"))
                            {
                                result.AddPath(file);
                                // The display name is the bare file name, so
                                // ...\example.com\prefs.sol is shown as prefs; SetPathName is
                                // keyed by the same full path given to AddPath.
                                result.SetPathName(file, Path.GetFileNameWithoutExtension(file));
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.logError("rsUI", "Cleaner", "analysisAdobeFlashCookies", LogManager.logSeverity.critical.ToString(), ex);
            }

            return result;
        }

        /// <summary>
        /// Finds all the Mozilla Firefox Cache
        /// </summary>
        /// <param name="filesToIgnore">List of files not to delete</param>
        /// <returns>Analysis Result object</returns>
        internal static Cleaner.AnalysisResult analysisMozillaFirefoxCache(List<String> filesToIgnore)
        {
            Cleaner.AnalysisResult result = new Cleaner.AnalysisResult();
            try
            {
                result.Group = Cleaner.AnalysisResult.Groups.Mozilla_Firefox__Internet_Cache;
                // PathType File: everything gathered here is a file under the local profile
                // folder.
                result.PathType = Cleaner.AnalysisResult.PathTypes.File;
                result.Description = Managers.LanguageManager.getString("Files_components", "Mozilla_Firefox_Cache_description");

                // The profile path is turned into its local counterpart below; a null path makes
                // ToLower throw, which the outer catch logs.
                String firefoxPath = Firefox.TryGetMainProfilePath();
                List<String> cachePaths = new List<String>();
                cachePaths.Add(Path.Combine(firefoxPath.ToLower().Replace(@"\roaming\", @"\local\"), "cache"));
                cachePaths.Add(Path.Combine(firefoxPath.ToLower().Replace(@"\roaming\", @"\local\"), "thumbnails"));
                cachePaths.Add(Path.Combine(firefoxPath.ToLower().Replace(@"\roaming\", @"\local\"), "offlinecache"));

                // Each of the three folders is scanned on its own; a missing one is skipped and an
                // exception in one does not stop the others.
                foreach (String cachePath in cachePaths)
                {
                    try
                    {
                        if (Directory.Exists(cachePath))
                            foreach (String file in Directory.GetFiles(cachePath, "*.*", SearchOption.AllDirectories))
                            {
                                try
                                {
                                    // Every file found is added, whatever its extension; the
                                    // ignore list is not consulted in this scan.
                                    result.AddPath(file);
                                }
                                catch
                                {
                                }
                            }
                    }
                    catch
                    {
                    }
                }

                // Scan all subfolders of the local profile
                foreach (String subFolder in Directory.GetDirectories(firefoxPath.ToLower().Replace(@"\roaming\", @"\local\"), "*.*", SearchOption.TopDirectoryOnly))
                {
                    // The subfolder scan also covers cache, thumbnails and offlinecache, so files
                    // from the first pass reach AddPath a second time; a failing subfolder is
                    // skipped.
                    try
                    {
                        // List all the files within the subfolder
                        foreach (String file in Directory.GetFiles(subFolder, "*.*", SearchOption.AllDirectories))
                        {
                            // A failure on one file is swallowed so the remaining files of the
                            // subfolder are still added.
                            try
                            {
                                result.AddPath(file);
                            }
                            catch
                            {
                            }
                    }
                    }
                    catch
                    {
                    }
                }
            }
            catch (Exception ex)
            {
                // Also reached when the local profile folder does not exist, since the subfolder
                // enumeration is unguarded; paths found in the first pass remain in the returned
                // result.
                LogManager.logError("rsUI", "Cleaner", "analysisMozillaFirefoxCache", LogManager.logSeverity.critical.ToString(), ex);
            }

            return result;
        }

        /// <summary>
        /// Finds all the Mozilla Firefox cookies
        /// </summary>
        /// <param name="filesToIgnore">List of files not to delete</param>
        /// <returns>Analysis Result object</returns>
        internal static Cleaner.AnalysisResult analysisMozillaFirefoxCookies(List<String> filesToIgnore)
        {
            Cleaner.AnalysisResult result = new Cleaner.AnalysisResult();
            try
            {
                result.Group = Cleaner.AnalysisResult.Groups.Mozilla_Firefox__Cookies;
                // SQLField: the paths here are cookie hostnames, not files.
                result.PathType = Cleaner.AnalysisResult.PathTypes.SQLField;
                result.Description = Managers.LanguageManager.getString("Files_components", "Mozilla_Firefox_Cookies_description");

                // Only the Host value of each cookie is used, so the result lists hostnames rather
                // than individual cookies.
                List<Cookie> cookies = Firefox.getCookiesMozillaFirefox();
                if (cookies != null && cookies.Count > 0)
                {
                    // List.Contains makes each duplicate check linear, so building the list grows
                    // with the square of the cookie count.
                    List<String> listHostnames = new List<string>();

                    // Build a list with unique hostnames
                    String hostname;
                    foreach (Cookie cookie in cookies)
                    {
                        // Lowercasing before the duplicate check merges hosts that differ only in
                        // case, so Example.com and example.com count once; empty hosts are
                        // dropped.
                        hostname = cookie.Host.ToLower();
                        if (hostname.Length > 0 && !listHostnames.Contains(hostname))
                            listHostnames.Add(hostname);
                    }

                    // Build a result with all unique hostnames except the whitelist domains
                    foreach (String hostnameTemp in listHostnames.OrderBy(item => item))
                    {
                        // Hostnames for which ContainsDomain returns true against filesToIgnore
                        // are left out; the rest are added in sorted order.
                        if (!ContainsDomain(hostnameTemp, filesToIgnore))
                            result.AddPath(hostnameTemp);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.logError("rsUI", "Cleaner", "analysisMozillaFirefoxCookies", LogManager.logSeverity.critical.ToString(), ex);
            }

            return result;
        }

        /// <summary>
        /// Finds all the Mozilla Firefox tracking cookies
        /// </summary>
        /// <param name="previousResult">Previous scan results</param>
        /// <param name="filesToIgnore">List of files not to delete</param>
        /// <returns>Analysis Result object</returns>
        internal static Cleaner.AnalysisResult analysisMozillaFirefoxTrackingCookies(object previousResult, List<String> filesToIgnore)
        {
            Cleaner.AnalysisResult result = new Cleaner.AnalysisResult();
            try
            {
                result.Group = Cleaner.AnalysisResult.Groups.Mozilla_Firefox__Tracking_Cookies;
                // SQLField again: the paths are hostnames taken from the earlier cookie result.
                result.PathType = Cleaner.AnalysisResult.PathTypes.SQLField;
                result.Description = Managers.LanguageManager.getString("Files_components", "Mozilla_Firefox_Tracking_Cookies_description");

                // A null previous result, or one without paths, returns early with only group,
                // type and description set; an object of another type fails the cast and the catch
                // logs it.
                if (previousResult == null || ((Cleaner.AnalysisResult)previousResult).Paths == null || ((Cleaner.AnalysisResult)previousResult).Paths.Count == 0)
                    return result;

                // The list from GetExclusionsTracking is fetched once and reused for every
                // hostname.
                List<String> listDomainsToPreserve = GetExclusionsTracking();

                // The keys of the previous result's Paths are copied with ToList and sorted, so
                // this result is built in sorted hostname order without changing the previous
                // result.
                foreach (String hostname in ((Cleaner.AnalysisResult)previousResult).Paths.Keys.ToList().OrderBy(item => item))
                {
                    if (hostname.Length <= 0)
                        continue;

                    // Only hostnames for which ContainsDomainTracking returns true against that
                    // list are added; all others are dropped from this result.
                    if (ContainsDomainTracking(hostname, listDomainsToPreserve))
                        result.AddPath(hostname);
                }
            }
            catch (Exception ex)
            {
                LogManager.logError("rsUI", "Cleaner", "analysisMozillaFirefoxTrackingCookies", LogManager.logSeverity.critical.ToString(), ex);
            }

            return result;
        }
    }
}
