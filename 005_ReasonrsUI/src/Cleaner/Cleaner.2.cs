/*
 * Builds one AnalysisResult for each kind of trace found in the current user's registry and
 * profile folders: Explorer run, open/save, recent-document and UserAssist history, thumbnail and
 * art caches, and Internet Explorer downloads, cache, cookies, history and index files. Every
 * method follows the same shape: set Group, PathType and Description; enumerate a registry key or
 * folder; filter the names; then call AddPath and, where text is known, SetPathName. Errors on a
 * single item land in an empty catch and skip only that item, while any other exception is logged
 * through LogManager with a per-method code and the partly filled result is still returned.
 * AnalyzeInternetExplorerTrackingCookies reads the PathsToNames built by
 * AnalyzeInternetExplorerCookies, so the cookies scan has to run first and its result has to be
 * passed in.
 */
using Microsoft.Win32;
using Reason.rsEngine;
using Reason.rsEngine.Utilities;
using System;
using System.Collections.Generic;
using System.IO;
namespace Reason.rsUI.Cleaner
{
    internal partial class Cleaner
    {
        #region "	Analysis"
        /// <summary>
        /// Lists the values under the current user's RunMRU key, naming each entry by the text
        /// stored in it; returns a result that has no paths when the key is missing or empty.
        /// </summary>
        internal static AnalysisResult AnalyzeRunHistory ( List<string> cleaningOptions ) // Windows Explorer\Run History
        {
            // Created before the try so the caller always gets a non-null result, even when setup
            // throws.
            AnalysisResult result = new AnalysisResult ( );
            string csValue;
            try
            {
                result.Group = AnalysisResult.Groups.Windows_Explorer__Run_History;
                result.PathType = AnalysisResult.PathTypes.RegistryValue;
                result.Description = Managers.LanguageManager.GetString ( "Cleaner__PLFHxgc0Et__Description1", "Cleaner__PLFHxgc0Et__Description2" );
                // A null or empty array, for example when the key does not exist, skips the loop
                // and leaves the result with no paths.
                string [ ] csValues = RegistryUtils.EnumRegistryValueNames ( Registry.CurrentUser, @"Software\Microsoft\Windows\CurrentVersion\Explorer\RunMRU" );
                if ( csValues != null && csValues.Length > 0 )
                {
                    foreach ( string csName in csValues )
                    {
                        try
                        {
                            // Names starting with MRU are skipped, compared case-insensitively, so
                            // both MRUList and mrulist are left out and only the entry values are
                            // listed.
                            if ( csName != null && csName.Length > 0 && csName.StartsWith ( "MRU", StringComparison.OrdinalIgnoreCase ) == false )
                            {
                                csValue = RegistryHelper.GetValue ( Registry.CurrentUser, @"Software\Microsoft\Windows\CurrentVersion\Explorer\RunMRU", csName );
                                // An empty value is not listed; if the read throws, the inner
                                // catch skips only this name and the loop moves on.
                                if ( csValue.Length > 0 )
                                {
                                    // SetPathName follows AddPath with the same hive, key and
                                    // name, so the entry gets the value text as its display name.
                                    result.AddPath ( Registry.CurrentUser, @"Software\Microsoft\Windows\CurrentVersion\Explorer\RunMRU", csName );
                                    result.SetPathName ( Registry.CurrentUser, @"Software\Microsoft\Windows\CurrentVersion\Explorer\RunMRU", csName, csValue );
                                }
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch ( Exception exc )
            {
                // Only failures outside the per-name try reach this point, such as a failing
                // description lookup or enumeration.
                LogManager.logError ( "Reason.rsUI.Cleaner", "Cleaner", "Cleaner__PLFHxgc0Et", "", exc );
            }
            return ( result );
        }
        /// <summary>
        /// Same scan as the run history, but repeated over four fixed OpenSaveMRU subkeys, each
        /// enumerated on its own.
        /// </summary>
        internal static AnalysisResult AnalyzePathsHistory ( List<string> cleaningOptions ) // Windows Explorer\Paths History
        {
            AnalysisResult result = new AnalysisResult ( );
            string csValue;
            try
            {
                result.Group = AnalysisResult.Groups.Windows_Explorer__Paths_History;
                result.PathType = AnalysisResult.PathTypes.RegistryValue;
                result.Description = Managers.LanguageManager.GetString ( "Cleaner__hKLHGTs7Ko__Description1", "Cleaner__hKLHGTs7Ko__Description2" );
                List<string> lstPaths = new List<string> ( );
                lstPaths.Add ( @"Software\Microsoft\Windows\CurrentVersion\Explorer\ComDlg32\OpenSaveMRU\jpg" );
                lstPaths.Add ( @"Software\Microsoft\Windows\CurrentVersion\Explorer\ComDlg32\OpenSaveMRU\lnk" );
                lstPaths.Add ( @"Software\Microsoft\Windows\CurrentVersion\Explorer\ComDlg32\OpenSaveMRU\exe" );
                // The * here is a literal subkey name, not a wildcard, so it is read like the
                // three extension subkeys above it.
                lstPaths.Add ( @"Software\Microsoft\Windows\CurrentVersion\Explorer\ComDlg32\OpenSaveMRU\*" );
                foreach ( string csPath in lstPaths )
                {
                    // This enumeration sits outside the per-name try, so an exception here ends
                    // the whole loop and goes to the outer catch; keys processed earlier keep
                    // their paths.
                    string[ ] csValues = RegistryUtils.EnumRegistryValueNames ( Registry.CurrentUser, csPath );
                    if ( csValues != null && csValues.Length > 0 )
                    {
                        foreach ( string csName in csValues )
                        {
                            try
                            {
                                // The same MRU-prefix filter as the run history, applied to every
                                // subkey.
                                if ( csName != null && csName.Length > 0 && csName.StartsWith ( "MRU", StringComparison.OrdinalIgnoreCase ) == false )
                                {
                                    csValue = RegistryHelper.GetValue ( Registry.CurrentUser, csPath, csName );
                                    if ( csValue.Length > 0 )
                                    {
                                        result.AddPath ( Registry.CurrentUser, csPath, csName );
                                        result.SetPathName ( Registry.CurrentUser, csPath, csName, csValue );
                                    }
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
            catch ( Exception exc )
            {
                LogManager.logError ( "Reason.rsUI.Cleaner", "Cleaner", "Cleaner__hKLHGTs7Ko", "", exc );
            }
            return ( result );
        }
        /// <summary>
        /// Works in two phases: it first collects key and value-name pairs from RecentDocs and from
        /// each of its direct subkeys, and only then reads the binary data for each pair.
        /// </summary>
        internal static AnalysisResult AnalyzeDocumentHistory ( List<string> cleaningOptions ) // Windows Explorer\Document History
        {
            AnalysisResult result = new AnalysisResult ( );
            string csValue;
            try
            {
                result.Group = AnalysisResult.Groups.Windows_Explorer__Document_History;
                result.PathType = AnalysisResult.PathTypes.RegistryValue;
                result.Description = Managers.LanguageManager.GetString ( "Cleaner__casHrEsrnb__Description1", "Cleaner__casHrEsrnb__Description2" );
                // Each pair holds the full key path as Key and the value name as Value, so values
                // from subkeys keep the subkey's own path.
                List<KeyValuePair<string, string>> lstPaths = new List<KeyValuePair<string, string>> ( );
                string csPath = @"Software\Microsoft\Windows\CurrentVersion\Explorer\RecentDocs";
                //	Get values inside the folder
                string[ ] csValues = RegistryUtils.EnumRegistryValueNames ( Registry.CurrentUser, csPath );
                // Values directly under RecentDocs come first, with the MRU-prefixed names
                // filtered out.
                if ( csValues != null && csValues.Length > 0 )
                {
                    foreach ( string csName in csValues )
                    {
                        try
                        {
                            if ( csName != null && csName.Length > 0 && csName.StartsWith ( "MRU", StringComparison.OrdinalIgnoreCase ) == false )
                            {
                                lstPaths.Add ( new KeyValuePair<string, string> ( csPath, csName ) );
                            }
                        }
                        catch
                        {
                        }
                    }
                }
                //	Get values inside its subfolders
                string[ ] csSubFolders = RegistryUtils.EnumRegistryKeyNames ( Registry.CurrentUser, csPath );
                // Only one level of subkeys is visited; subkeys below them are not enumerated.
                if ( csSubFolders != null && csSubFolders.Length > 0 )
                {
                    foreach ( string csSubFolder in csSubFolders )
                    {
                        try
                        {
                            // The subkey path is joined with a backslash, so a subkey named .txt
                            // gives RecentDocs\.txt.
                            csValues = RegistryUtils.EnumRegistryValueNames ( Registry.CurrentUser, csPath + @"\" + csSubFolder );
                            if ( csValues != null && csValues.Length > 0 )
                            {
                                foreach ( string csName in csValues )
                                {
                                    try
                                    {
                                        if ( csName != null && csName.Length > 0 && csName.StartsWith ( "MRU", StringComparison.OrdinalIgnoreCase ) == false )
                                        {
                                            // Pairs are only stored here; nothing is read until
                                            // every key has been enumerated.
                                            lstPaths.Add ( new KeyValuePair<string, string> ( csPath + @"\" + csSubFolder, csName ) );
                                        }
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                        }
                        catch
                        {
                        }
                    }
                }
                //	Process values
                if ( lstPaths.Count > 0 )
                {
                    // This loop has no per-item try, so an exception while reading one pair skips
                    // all later pairs; pairs already added stay in the result.
                    foreach ( KeyValuePair<string, string> kvp in lstPaths )
                    {
                        // The string returned for the binary data has every Environment.NewLine
                        // removed, so the name shown is a single line.
                        csValue = RegistryUtils.GetRegistryValueBinary ( Registry.CurrentUser, kvp.Key, kvp.Value ).Replace ( Environment.NewLine, "" );
                        if ( csValue.Length > 0 )
                        {
                            result.AddPath ( Registry.CurrentUser, kvp.Key, kvp.Value );
                            result.SetPathName ( Registry.CurrentUser, kvp.Key, kvp.Value, csValue );
                        }
                    }
                }
            }
            catch ( Exception exc )
            {
                // This failure is logged under the same code as AnalyzePathsHistory.
                LogManager.logError ( "Reason.rsUI.Cleaner", "Cleaner", "Cleaner__hKLHGTs7Ko", "", exc );
            }
            return ( result );
        }
        /// <summary>
        /// Scans the Count subkeys of two fixed UserAssist GUID keys, with Group set to
        /// System__Program_History rather than an Explorer group.
        /// </summary>
        internal static AnalysisResult AnalyzeProgramHistory ( List<string> cleaningOptions ) // Windows Explorer\Program History
        {
            AnalysisResult result = new AnalysisResult ( );
            string csValue;
            try
            {
                result.Group = AnalysisResult.Groups.System__Program_History;
                result.PathType = AnalysisResult.PathTypes.RegistryValue;
                result.Description = Managers.LanguageManager.GetString ( "Cleaner__w8gHQZLbcr__Description1", "Cleaner__w8gHQZLbcr__Description2" );
                List<string> lstPaths = new List<string> ( );
                lstPaths.Add ( @"Software\Microsoft\Windows\CurrentVersion\Explorer\UserAssist\{CEBFF5CD-ACE2-4F4F-9178-9926F41749EA}\Count" );
                lstPaths.Add ( @"Software\Microsoft\Windows\CurrentVersion\Explorer\UserAssist\{75048700-EF1F-11D0-9888-006097DEACF9}\Count" );
                foreach ( string csPath in lstPaths )
                {
                    string[ ] csValues = RegistryUtils.EnumRegistryValueNames ( Registry.CurrentUser, csPath );
                    if ( csValues != null && csValues.Length > 0 )
                    {
                        foreach ( string csName in csValues )
                        {
                            try
                            {
                                // Names starting with this exact literal, compared
                                // case-insensitively, are skipped; every other non-empty name with
                                // a non-empty value is listed.
                                if ( csName != null && csName.Length > 0
                                    && csName.StartsWith ( @"HRZR_EHACNGU:P:\Hfref\Qrgrpgngvbaf\Mfcuhepu\tvey.rkr", StringComparison.OrdinalIgnoreCase ) == false )
                                {
                                    // The value is read as a string and used as the display name,
                                    // in the same way as the other registry scans.
                                    csValue = RegistryHelper.GetValue ( Registry.CurrentUser, csPath, csName );
                                    if ( csValue.Length > 0 )
                                    {
                                        result.AddPath ( Registry.CurrentUser, csPath, csName );
                                        result.SetPathName ( Registry.CurrentUser, csPath, csName, csValue );
                                    }
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
            catch ( Exception exc )
            {
                LogManager.logError ( "Reason.rsUI.Cleaner", "Cleaner", "Cleaner__w8gHQZLbcr", "", exc );
            }
            return ( result );
        }
        /// <summary>
        /// Lists every .db file found at any depth under
        /// LocalApplicationData\Microsoft\Windows\Explorer.
        /// </summary>
        internal static AnalysisResult AnalyzeThumbnailCache ( List<string> cleaningOptions ) // Windows Explorer\Thunbnail Cache
        {
            AnalysisResult result = new AnalysisResult ( );
            try
            {
                result.Group = AnalysisResult.Groups.Windows_Explorer__Thunbnail_Cache;
                result.PathType = AnalysisResult.PathTypes.File;
                result.Description = Managers.LanguageManager.GetString ( "Cleaner__p3DH8gt7t6__Description", "Cleaner__p3DH8gt7t6__Description1" );
                string csPathToFolder = Path.Combine ( Environment.GetFolderPath ( Environment.SpecialFolder.LocalApplicationData ), @"Microsoft\Windows\Explorer" );
                if ( Directory.Exists ( csPathToFolder ) == true )
                {
                    // GetFiles collects the whole tree before the loop starts, so if it throws,
                    // for example on a folder that cannot be read, the outer catch logs it and no
                    // paths are added.
                    foreach ( string csPathToFile in Directory.GetFiles ( csPathToFolder, "*.*", SearchOption.AllDirectories ) )
                    {
                        try
                        {
                            // The path is lowercased before the test, so Thumbcache_96.DB matches
                            // as well as thumbcache_96.db.
                            if ( csPathToFile.ToLower ( ).EndsWith ( ".db" ) == true )
                            {
                                result.AddPath ( csPathToFile );
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch ( Exception exc )
            {
                LogManager.logError ( "Reason.rsUI.Cleaner", "Cleaner", "Cleaner__p3DH8gt7t6", "", exc );
            }
            return ( result );
        }
        /// <summary>
        /// Checks a single fixed file under the Media Player art cache and lists it only if it
        /// exists.
        /// </summary>
        internal static AnalysisResult AnalyzeImagesCache ( List<string> cleaningOptions ) // Windows Explorer\Images Cache
        {
            AnalysisResult result = new AnalysisResult ( );
            try
            {
                result.Group = AnalysisResult.Groups.Windows_Explorer__Images_Cache;
                result.PathType = AnalysisResult.PathTypes.File;
                result.Description = Managers.LanguageManager.GetString ( "Cleaner__vEeH2clppK__Description1", "" );
                // The variable name says folder, but the path ends in the file Global.db_ and is
                // checked with File.Exists.
                string csPathToFolder = Path.Combine ( Environment.GetFolderPath ( Environment.SpecialFolder.LocalApplicationData ), @"Microsoft\Media Player\Art Cache\Global.db_" );
                if ( File.Exists ( csPathToFolder ) == true )
                {
                    result.AddPath ( csPathToFolder );
                }
            }
            catch ( Exception exc )
            {
                // This failure is logged under the same code as AnalyzeThumbnailCache.
                LogManager.logError ( "Reason.rsUI.Cleaner", "Cleaner", "Cleaner__p3DH8gt7t6", "", exc );
            }
            return ( result );
        }
        /// <summary>
        /// Lists the files directly inside the IE download directory, leaving out .ini files; no
        /// Description is set here.
        /// </summary>
        internal static AnalysisResult AnalyzeInternetExplorerActiveXDownloads ( List<string> cleaningOptions ) // Internet Explorer\ActiveX Downloads
        {
            AnalysisResult result = new AnalysisResult ( );
            string csPathToFile;
            try
            {
                result.Group = AnalysisResult.Groups.Internet_Explorer__ActiveX_Downloads;
                result.PathType = AnalysisResult.PathTypes.File;
                // The folder path is read from HKLM, not from the current user's hive.
                csPathToFile = RegistryHelper.GetValue ( Registry.LocalMachine, @"SOFTWARE\Microsoft\Internet Explorer", "Download Directory" );
                // When File.Exists is false for the value read, it is replaced by the fixed
                // Downloaded Program Files path.
                if ( File.Exists ( csPathToFile ) == false )
                {
                    csPathToFile = @"C:\Windows\Downloaded Program Files";
                }
                // Only the top level is listed; GetFiles here has no search option, so subfolders
                // are not visited.
                if ( Directory.Exists ( csPathToFile ) == true )
                {
                    foreach ( string csPathToSubItem in Directory.GetFiles ( csPathToFile ) )
                    {
                        try
                        {
                            // Lowercasing makes the test case-insensitive, so desktop.INI is left
                            // out too.
                            if ( csPathToSubItem.ToLower ( ).EndsWith ( ".ini" ) == false )
                            {
                                result.AddPath ( csPathToSubItem );
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch ( Exception exc )
            {
                LogManager.logError ( "Reason.rsUI.Cleaner", "Cleaner", "Cleaner__wFfHiRG3qt", "", exc );
            }
            return ( result );
        }
        /// <summary>
        /// Scans up to two cache folders, the fixed Temporary Internet Files path under
        /// LocalApplicationData and the system InternetCache folder, and lists every file except
        /// .url shortcuts.
        /// </summary>
        internal static AnalysisResult AnalyzeInternetExplorerCache ( List<string> cleaningOptions ) // Internet Explorer\Internet Cache
        {
            AnalysisResult result = new AnalysisResult ( );
            string csPathToFolder;
            try
            {
                result.Group = AnalysisResult.Groups.Internet_Explorer__Internet_Cache;
                result.PathType = AnalysisResult.PathTypes.File;
                result.Description = Managers.LanguageManager.GetString ( "CleanApp_Cleanup_TempInternetFiles_Description1" );
                // This location is built by hand and scanned first, whether or not it matches the
                // special folder.
                csPathToFolder = Path.Combine ( Environment.GetFolderPath ( Environment.SpecialFolder.LocalApplicationData ), "Microsoft\\Windows\\Temporary Internet Files" );
                if ( Directory.Exists ( csPathToFolder ) == true )
                {
                    foreach ( string csPathToSubItem2 in Directory.GetFiles ( csPathToFolder, "*.*", SearchOption.AllDirectories ) )
                    {
                        try
                        {
                            // Files ending in .url, in any letter case, are kept and every other
                            // file is listed.
                            if ( csPathToSubItem2.ToLower ( ).EndsWith ( ".url" ) == false )
                            {
                                result.AddPath ( csPathToSubItem2 );
                            }
                        }
                        catch
                        {
                        }
                    }
                }
                // The second folder is scanned only when its path differs from the first, compared
                // ordinally and ignoring case, so one folder is not listed twice.
                if ( Environment.GetFolderPath ( Environment.SpecialFolder.InternetCache ).Equals ( csPathToFolder, StringComparison.OrdinalIgnoreCase ) == false )
                {
                    csPathToFolder = Environment.GetFolderPath ( Environment.SpecialFolder.InternetCache );
                    if ( Directory.Exists ( csPathToFolder ) == true )
                    {
                        foreach ( string csPathToSubItem2 in Directory.GetFiles ( csPathToFolder, "*.*", SearchOption.AllDirectories ) )
                        {
                            try
                            {
                                if ( csPathToSubItem2.ToLower ( ).EndsWith ( ".url" ) == false )
                                {
                                    result.AddPath ( csPathToSubItem2 );
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
            catch ( Exception exc )
            {
                LogManager.logError ( "Reason.rsUI.Cleaner", "Cleaner", "Cleaner__PdRHL1TmJl", "", exc );
            }
            return ( result );
        }
        /// <summary>
        /// Lists every cookie file under the Cookies folder, at any depth, apart from index.dat and
        /// any cookie whose domain the cleaningOptions list keeps.
        /// </summary>
        internal static AnalysisResult AnalyzeInternetExplorerCookies ( List<string> cleaningOptions ) // Internet Explorer\Cookies
        {
            AnalysisResult result = new AnalysisResult ( );
            string csPathToFolder, csValue;
            try
            {
                result.Group = AnalysisResult.Groups.Internet_Explorer__Cookies;
                result.PathType = AnalysisResult.PathTypes.File;
                result.Description = Managers.LanguageManager.GetString ( "CleanApp_Cleanup_Cookies_Description" );
                csPathToFolder = Environment.GetFolderPath ( Environment.SpecialFolder.Cookies );
                if ( Directory.Exists ( csPathToFolder ) == true )
                {
                    foreach ( string csPathToFile in Directory.GetFiles ( csPathToFolder, "*.*", SearchOption.AllDirectories ) )
                    {
                        try
                        {
                            // This EndsWith uses the default comparison with no lowercasing,
                            // unlike the other extension tests in this code.
                            if ( csPathToFile.EndsWith ( "index.dat" ) == false )
                            {
                                // GetDomain gets a domain string from the cookie file path, and it
                                // is used both to filter and as the display name.
                                csValue = GetDomain ( csPathToFile );
                                // A cookie is listed only when ContainsDomain reports false for
                                // its domain against cleaningOptions; otherwise the file is left
                                // out.
                                if ( ContainsDomain ( csValue, cleaningOptions ) == false )
                                {
                                    result.AddPath ( csPathToFile );
                                    // A name is stored only for a non-empty domain, so a cookie
                                    // with an empty domain is listed but never reaches the
                                    // tracking-cookie scan, which reads PathsToNames.
                                    if ( csValue.Length > 0 )
                                    {
                                        result.SetPathName ( csPathToFile, csValue );
                                    }
                                }
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch ( Exception exc )
            {
                LogManager.logError ( "Reason.rsUI.Cleaner", "Cleaner", "Cleaner__W6RHYywLe4", "", exc );
            }
            return ( result );
        }
        /// <summary>
        /// Picks tracking cookies out of the result that AnalyzeInternetExplorerCookies returned,
        /// using the domains already stored in its PathsToNames and not scanning the disk again.
        /// </summary>
        internal static AnalysisResult AnalyzeInternetExplorerTrackingCookies ( object cookiesResult, List<string> cleaningOptions ) // Internet Explorer\Tracking Cookies
        {
            AnalysisResult result = new AnalysisResult ( );
            try
            {
                result.Group = AnalysisResult.Groups.Internet_Explorer__Tracking_Cookies;
                result.PathType = AnalysisResult.PathTypes.File;
                result.Description = Managers.LanguageManager.GetString ( "CleanApp_Cleanup_Cookies_Tracking_Description" );
                // This function is run after the Cookies scan
                // As the necessary information to check whether the user selected the cookie for cleaning or not is in the cookies result object,
                // It should be given as a parameter and not calculated here
                if ( cookiesResult == null || ( (AnalysisResult)cookiesResult ).PathsToNames == null || ( (AnalysisResult)cookiesResult ).PathsToNames.Count == 0 )
                {
                    // A null cookies result, or one with no named paths, returns an empty result
                    // with no error logged.
                    return ( result );
                }
                // The exclusion list is loaded once and reused for every cookie below.
                List<string> exclusions = GetExclusionsTracking ( );
                // A cookiesResult that is not an AnalysisResult throws InvalidCastException here,
                // which the outer catch logs.
                foreach ( KeyValuePair<string, string> kvp in ( (AnalysisResult)cookiesResult ).PathsToNames )
                {
                    // A cookie is included when ContainsDomainTracking returns true for its domain
                    // against the exclusion list; the same path and domain are then added to this
                    // result.
                    if ( kvp.Value.Length > 0 && ContainsDomainTracking ( kvp.Value, exclusions ) == true )
                    {
                        result.AddPath ( kvp.Key );
                        result.SetPathName ( kvp.Key, kvp.Value );
                    }
                }
            }
            catch ( Exception exc )
            {
                LogManager.logError ( "Reason.rsUI.Cleaner", "Cleaner", "Cleaner__lMSH9UyBQ7", "", exc );
            }
            return ( result );
        }
        /// <summary>
        /// Lists every file under the History special folder at any depth, with no filter.
        /// </summary>
        internal static AnalysisResult AnalyzeInternetExplorerHistory ( List<string> cleaningOptions ) // Internet Explorer\History
        {
            AnalysisResult result = new AnalysisResult ( );
            string csPathToFolder;
            try
            {
                result.Group = AnalysisResult.Groups.Internet_Explorer__History;
                result.PathType = AnalysisResult.PathTypes.File;
                result.Description = Managers.LanguageManager.GetString ( "CleanApp_Cleanup_History_Description" );
                csPathToFolder = Environment.GetFolderPath ( Environment.SpecialFolder.History );
                if ( Directory.Exists ( csPathToFolder ) == true )
                {
                    // If the tree cannot be enumerated, GetFiles throws before any path is added
                    // and the outer catch logs the failure.
                    foreach ( string csPathToFile in Directory.GetFiles ( csPathToFolder, "*.*", SearchOption.AllDirectories ) )
                    {
                        try
                        {
                            result.AddPath ( csPathToFile );
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch ( Exception exc )
            {
                LogManager.logError ( "Reason.rsUI.Cleaner", "Cleaner", "Cleaner__md4Hu6gBye", "", exc );
            }
            return ( result );
        }
        /// <summary>
        /// Checks one index.dat path and lists it only when the file exists; PathType is not set in
        /// this method.
        /// </summary>
        internal static AnalysisResult AnalyzeInternetExplorerIndexFiles ( List<string> cleaningOptions ) // Internet Explorer\Index.dat
        {
            AnalysisResult result = new AnalysisResult ( );
            try
            {
                result.Group = AnalysisResult.Groups.Internet_Explorer__Index_Files;
                result.Description = Managers.LanguageManager.GetString ( "CleanApp_Cleanup_IndexDat_Description" );
                List<string> lstPaths = new List<string> ( );
                // The path is built from a fixed C:\Users\ prefix plus Environment.UserName, so
                // for a user named bob it is
                // C:\Users\bob\AppData\Local\Microsoft\Windows\History\Low\History.IE5\index.dat,
                // whatever drive or profile folder is really in use.
                lstPaths.Add ( @"C:\Users\" + Environment.UserName + @"\AppData\Local\Microsoft\Windows\History\Low\History.IE5\index.dat" );
                foreach ( string csItem in lstPaths )
                {
                    try
                    {
                        // A missing file adds nothing, and an exception from the check is
                        // swallowed for this path only.
                        if ( File.Exists ( csItem ) == true )
                        {
                            result.AddPath ( csItem );
                        }
                    }
                    catch
                    {
                    }
                }
            }
            catch ( Exception exc )
            {
                LogManager.logError ( "Reason.rsUI.Cleaner", "Cleaner", "Cleaner__innHWY6jhc", "", exc );
            }
            return ( result );
        }
        #endregion
    }
}
