/*
 * When debug mode is on, this builds a plain-text diagnostic report in one StringBuilder, writes
 * it to a new text file next to the running assembly and opens that file in Notepad. The report
 * covers machine and display data, installation, service, update and license state, autostart
 * entries, and the default browser with its Chrome, Firefox and Internet Explorer search and
 * home-page settings. Each section is a run of "Data:", "Info:" or "Test:" lines, with blank lines
 * between sections. The values come from helper methods on Program, Common, Machine,
 * AutomationManager, BrowserManager and WebBrowserUtils, called in the order the lines appear. All
 * of this runs inside one try block, so a throwing probe ends the report before anything is
 * written and the exception goes to LogError.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using Microsoft.Win32;
using Reason.rsEngine;
using Reason.rsEngine.Utilities;
using Reason.rsUI.Managers;

namespace Reason.rsUI
{
    static partial class Program
    {
        /// <summary>
        /// NoInlining tells the JIT to keep this method as a separate call, so it stays a distinct
        /// frame in any stack trace that reaches LogError.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void WriteDebugInfo()
        {
            // The single outer try means the file is written and opened only if every probe above
            // the write succeeds.
            try
            {
                // Returning here, before any probing, means that outside debug mode none of the
                // helpers below run and no file is created.
                if (!Manager.DebugMode)
                    return;

                // AppendLine adds Environment.NewLine after each entry, which puts every entry on
                // its own line when the report opens in Notepad.
                var str     = new StringBuilder("");
                // DateTime.Now is local time, formatted with the current culture, so the stamp
                // matches the machine's own clock settings.
                str.AppendLine("Data: DateTime::Now -> " + DateTime.Now.ToString());
                // Model
                str.AppendLine("Data: Common::GetModel_MLS -> " + Common.GetModel_MLS());
                // The serial is recorded twice, once from Common and once read straight from the
                // SMBIOS table, so the two sources sit side by side in the report.
                str.AppendLine("Data: Common::Get_Serial -> " + Common.Get_Serial());
                str.AppendLine("Data: Machine::Firmware_Get_SMBIOS_FromFirstTable_AtOffset6_AsSerialNumber -> " + Machine.Firmware_Get_SMBIOS_FromFirstTable_AtOffset6_AsSerialNumber());
                str.AppendLine("Data: Common::Get_Refresh_Hz() -> " + Machine.Get_Refresh_Hz().ToString());
                // Display
                str.AppendLine("");
                // The dual-monitor flag and the display summary sit together so the display
                // section reads as one block.
                str.AppendLine("Data: Common::IsDualMonitor() -> " + Common.IsDualMonitor().ToString());
                str.AppendLine("Data: Common::GetDisplayInfo() -> " + GetDisplayInfo().ToString());
                // Disk info
                str.AppendLine("");
                // Elevation is reported because the installation check further down runs only when
                // the process is elevated.
                str.AppendLine("Data: IsRunningAsAdmin -> " + IsRunningAsAdmin().ToString());
                // GetInfoString takes a key name and returns text, and the same lookup is used for
                // disk space, free space and uptime.
                str.AppendLine("Data: " + GetInfoString("Disk_GetHumanReadableDriveInfo_String_Display_Space"));
                // Time UPtime
                str.AppendLine("Data: Machine::LastBootTime -> " + Machine.GetLastBootTime().ToString());
                str.AppendLine("Data: Disk_FreeSpace -> " + GetInfoString("Disk_GetHumanReadableDriveInfo_String_Display_FreeSpace"));
                str.AppendLine("Data: Machine_Uptime -> " + GetInfoString("Machine_Uptime"));
                // Without elevation no CheckInstallation line appears at all, so a missing line
                // means the process was not elevated rather than that the check failed.
                if (IsRunningAsAdmin())
                {
                    // These initial values are overwritten, because C# requires CheckInstallation
                    // to assign both out arguments before it returns.
                    string okDetails = "";
                    string errorDetails = "";
                    bool checkResult = CheckInstallation(out okDetails, out errorDetails);
                    // Only the detail string that matches the result is printed, and the
                    // "::details;" suffix is added only when that string is non-empty; for
                    // example, true with okDetails "x" gives "Data: CheckInstallation::OK ->
                    // True::x;".
                    if (checkResult)
                        str.AppendLine("Data: CheckInstallation::OK -> " + checkResult.ToString() + (okDetails.Length > 0 ? "::" + okDetails + ";" : ""));
                    else
                        str.AppendLine("Data: CheckInstallation::FAILED -> " + checkResult.ToString() + (errorDetails.Length > 0 ? "::" + errorDetails + ";" : ""));
                }
                str.AppendLine("");
                str.AppendLine("Data: Machine::IsWindows64BitApp() -> " + Machine.IsWindows64BitApp(true));
                str.AppendLine("Data: Machine::IsWindowsOS64Bit() -> " + Machine.IsWindowsOS64Bit("Common::Language_Description_Show_Complete"));
                // _Country is printed as it stands, and an unset value yields an empty entry.
                str.AppendLine("Data: _Country -> " + _Country);
                // The string stays empty when the lookup returns null, returns no entries or
                // throws, so the line below is still printed with no value.
                var userNativeLang_str = "";
                // This inner try swallows any error from the language lookup, so that one probe
                // cannot stop the rest of the report.
                try
                {
                    var txtNativeLang = Common.GetUserNativeLanguages();
                    if ( (txtNativeLang != null) && (txtNativeLang.Count() > 0) )
                    {
                        // Sorting in place gives the same order on every run; for example, entries
                        // "fr" and "de" become "de,fr".
                        txtNativeLang.Sort();
                        foreach (var t in txtNativeLang)
                        {
                            // A comma follows each entry, and the TrimEnd call after the loop
                            // removes the trailing commas, so "de," and "fr," join into "de,fr".
                            userNativeLang_str = userNativeLang_str + t.ToString() + ",";
                        }
                        userNativeLang_str = userNativeLang_str.TrimEnd(new char[] { ',' });
                    }
                }
                catch { }
                str.AppendLine("Data: User native Languages: " + userNativeLang_str);
                str.AppendLine("");
                str.AppendLine("Data: _Internet_IsAvailable -> " + IsInternetAvailable().ToString());
                // The raw tick value is logged before the formatted date, so a zero or negative
                // value is still visible in the report.
                str.AppendLine("Data: Updates_AutoBuilder::LastCheck (ticks) -> " + LastUpdateCheckTicks().ToString());
                str.AppendLine("Data: Updates_AutoBuilder::LATEST_SchemaVersion -> " + GetInfoString("Updates_AutoBuilder::LATEST_SchemaVersion"));
                // A value of zero or less prints as empty instead of as a date, which also keeps
                // new DateTime(long) from throwing on negative ticks.
                str.AppendLine("Data: Updates_AutoBuilder::LastCheck -> " + (LastUpdateCheckTicks() <= 0L ? "" : new DateTime(LastUpdateCheckTicks()).ToString()));
                // The service, engine, definitions and real-time protection flags are each read
                // once, in this order.
                str.AppendLine("Data: IsServiceInstalled -> " + IsServiceInstalled().ToString());
                str.AppendLine("Data: IsServiceRunning -> " + IsServiceRunning().ToString());
                str.AppendLine("Data: IsEngineLoaded -> " + IsEngineLoaded().ToString());
                str.AppendLine("Data: AreDefinitionsLoaded -> " + AreDefinitionsLoaded().ToString());
                str.AppendLine("Data: IsRealTimeProtectionOn -> " + IsRealTimeProtectionOn().ToString());
                str.AppendLine("");
                // The license flags are read independently, so the report shows each answer
                // exactly as its helper returned it.
                str.AppendLine("Data: IsTrialVersion -> " + IsTrialVersion().ToString());
                str.AppendLine("Data: IsRegistered -> " + IsRegistered().ToString());
                str.AppendLine("Data: IsLicenseActive -> " + IsLicenseActive().ToString());
                str.AppendLine("Data: IsLicenseExpired -> " + IsLicenseExpired().ToString());
                str.AppendLine("Data: IsLicenseActive (again) -> " + IsLicenseActive().ToString());
                str.AppendLine("");
                str.AppendLine("Data: LicenseType -> " + GetLicenseType().ToString());
                str.AppendLine("Data: ProductEdition -> " + GetProductEdition().ToString());
                str.AppendLine("Data: LicenseDaysLeft -> " + GetLicenseDaysLeft());
                // Unlike the other dates below, the expiration date is fetched through the generic
                // GetInfoDate key lookup.
                str.AppendLine("Data: License_ExpirationDate -> " + GetInfoDate("License_ExpirationDate").ToString());
                str.AppendLine("Data: InstallDate -> " + GetInstallDate().ToString());
                str.AppendLine("Data: LastScanDate -> " + GetLastScanDate().ToString());
                str.AppendLine("Data: LastDefinitionsUpdate -> " + GetLastDefinitionsUpdate().ToString());
                // The trial block appears only when IsInTrial returns true, and IsInTrial is
                // called again inside the block to print its value.
                if (IsInTrial())
                {
                    str.AppendLine("");
                    str.AppendLine("Data: IsInTrial -> " + IsInTrial());
                    str.AppendLine("Data: TrialDaysLeft -> " + GetTrialDaysLeft().ToString());
                }
                str.AppendLine("");
                // Autostarts
                str.AppendLine("Info: SoftwareAutostarts::Enabled? " + AutomationManager.IsAutostartEnabled(false).ToString() + "::" + AutomationManager.AutostartName + ";");
                str.AppendLine("Info: ScheduledTasks::Enabled? " + AutomationManager.IsScheduledTaskEnabled(AutomationManager.ScheduledScanName).ToString() + "::" + AutomationManager.ScheduledScanName + ";");
                // The two context-menu checks differ only in the ContentMenuTypes value, File or
                // Folder.
                str.AppendLine("Info: ContextMenuEntryFile::Enabled? " + AutomationManager.IsContextMenuEnabled(AutomationManager.ContentMenuTypes.File, false).ToString());
                str.AppendLine("Info: ContextMenuEntryFolder::Enabled? " + AutomationManager.IsContextMenuEnabled(AutomationManager.ContentMenuTypes.Folder, false).ToString());
                // Browser
                str.AppendLine("");
                str.AppendLine("Info: DefaultBrowserType::" + BrowserManager.GetDefaultBrowserType().ToString());
                str.AppendLine("Info: DefaultBrowser::" + BrowserManager.GetDefaultBrowser().ToString());
                // Both out strings are assigned by IsOurBrowserDefault, and they are printed on
                // the two lines after its result.
                String myNewBrowserPath = "", myNewBrowserName = "";
                // The boolean result and the path and name it reports are printed on separate
                // lines.
                var oast = BrowserManager.IsOurBrowserDefault(out myNewBrowserPath, out myNewBrowserName);
                str.AppendLine("Info: IsOurBrowserDefault(): " + oast.ToString());
                str.AppendLine("Info: defaultBrowserPath_(): " + myNewBrowserPath);
                str.AppendLine("Info: defaultBrowserName_(): " + myNewBrowserName);
                // Get default browser - inspect it....
                List<string> bthr_names             = new List<string>();
                // Both of these lists and the one above are created before the call and passed by
                // ref, so getDefaultAssets can add to them or replace them, and the null checks
                // below also cover a replacement with null.
                List<string> bthr_targes            = new List<string>();
                List<string> bthr_assets            = new List<string>();
                WebBrowserUtils.getDefaultAssets(BrowserManager.GetDefaultBrowser(), ref bthr_names, ref bthr_targes, ref bthr_assets, true);
                // Empty strings are skipped, and each entry that IsRunning reports as running gets
                // an " (online)" suffix; the same pattern repeats for targets and paths.
                if (null != bthr_names && bthr_names .Count() > 0)
                    foreach (String s in bthr_names)
                        if (s.Length > 0)
                            str.AppendLine("Info: DefBrowser_FoundProcessNames::" + s + (IsRunning(s) ? " (online)" : ""));
                if (null != bthr_targes && bthr_targes.Count() > 0)
                    foreach (String s in bthr_targes)
                        if (s.Length > 0)
                            str.AppendLine("Info: DefBrowser_FoundTargets::" + s + (IsRunning(s) ? " (online)" : ""));
                if (null != bthr_assets && bthr_assets.Count() > 0)
                    foreach (String s in bthr_assets)
                        if (s.Length > 0)
                            str.AppendLine("Info: DefBrowser_FoundPaths::" + s + (IsRunning(s) ? " (online)" : ""));

                // Chrome
                str.AppendLine("");
                // The Chrome section first says whether Chrome is used by default, then its
                // install date and version from the info lookups.
                str.AppendLine("Info: IsUsedBy_ChrDefault::" + IsChromeUsedByDefault().ToString());
                str.AppendLine("Info: Chrome::InstallDate::" + GetInfoDate("Chrome_InstallDate").ToString());
                str.AppendLine("Info: Chrome::Version::" + GetInfoString("Chrome_Version"));
                // The file version is read only when Chrome_Path is non-empty, otherwise "n/a" is
                // printed; the path is looked up twice, once for the test and once for the call.
                str.AppendLine("Info: Chrome::FileVersion::" + (GetInfoString("Chrome_Path").Length > 0 ? GetFileVersion(GetInfoString("Chrome_Path")) : "n/a"));
                str.AppendLine("");
                // The four Chrome paths are printed as returned, so an empty entry means the
                // helper found nothing.
                str.AppendLine("Info: Chrome::ProfilePath::" + GetChromeProfilePath());
                str.AppendLine("Info: Chrome::PreferencesPath::" + GetChromePreferencesPath());
                str.AppendLine("Info: Chrome::SecurePreferencesPath::" + GetChromeSecurePreferencesPath());
                str.AppendLine("Info: Chrome::LocalStatePath::" + GetChromeLocalStatePath());
                // Search providers
                List<WebBrowserUtils.Chrome.SearchProvider> chrmInSP = WebBrowserUtils.Chrome.getSearchProviders();
                // Each search provider prints as URL, then "::", then where it came from, ending
                // with ";".
                if (null != chrmInSP && chrmInSP.Count() > 0)
                    foreach (WebBrowserUtils.Chrome.SearchProvider sp in chrmInSP)
                        str.AppendLine("Info: Chrome::Pref_SearchProvider::" + sp.SearchURL + "::" + sp.Source + ";");
                // Each home-page URL gets its own line, with no de-duplication.
                foreach (String t in WebBrowserUtils.Chrome.getHomePageURLs())
                    str.AppendLine("Info: Chrome::Pref_HomePage::" + t);
                // New tab pages
                List<WebBrowserUtils.Chrome.NewTab> chrmInNT = WebBrowserUtils.Chrome.getNewTabs();
                // New-tab pages use the same URL::Source; layout as the search providers.
                if( null != chrmInNT && chrmInNT.Count() > 0 )
                    foreach (WebBrowserUtils.Chrome.NewTab sp in chrmInNT)
                        str.AppendLine("Info: Chrome::Pref_NewTab::" + sp.URL + "::" + sp.Source + ";");

                // Firefox
                str.AppendLine("");
                // The Firefox section prints the default-use flag and profile paths first, then
                // the search plugins from several sources.
                str.AppendLine("Info: Isftcus::" + IsFirefoxUsedByDefault());
                str.AppendLine("Info: Firefox::ProfilePath::" + GetFirefoxProfilePath());
                str.AppendLine("Info: Firefox::PrefsPath::" + GetFirefoxPrefsPath());
                // Each Firefox plugin line joins template, short name, file path and source with
                // "::".
                List<WebBrowserUtils.Firefox.SearchPlugin> firefx_SPs = WebBrowserUtils.Firefox.getSearchPlugins();
                if( null != firefx_SPs && firefx_SPs.Count() > 0 )
                    foreach (WebBrowserUtils.Firefox.SearchPlugin sp in firefx_SPs)
                        str.AppendLine("Info: Firefox::SearchPlugin::" + sp.Template + "::" + sp.ShortName
                                                      + "::" + sp.FilePath + "::" + sp.Source + ";");
                // Default search plugin (name)
                str.AppendLine("Info: Firefox::AvailableSearchPlugins::" + GetFirefoxAvailableSearchPlugins());
                // The plugin name comes from a separate helper from the about:config lookup below,
                // so the two can be compared in the report.
                str.AppendLine("Info: Firefox::ARG_DefaultSearchPluginName::" + GetFirefoxDefaultSearchPluginName());
                // Based on internal name determined exact setting
                WebBrowserUtils.Firefox.SearchPlugin spl = (WebBrowserUtils.Firefox.SearchPlugin)GetFirefoxDefaultSearchPlugin_AboutConfig();
                // When the about:config lookup gives no plugin, "NULL" is printed in place of the
                // three fields.
                str.AppendLine("Info: Firefox::PrefAboutConfig_DefaultSearchPlugin(prefname browser.search.defaultenginename)::" + ((null != spl) ? (spl.Template + "::" + spl.ShortName + "::" + spl.FilePath + ";") : "NULL"));
                // third ...
                String atsSDotJson = "";
                // spl is reused here, and atsSDotJson is filled through ref by the same call, then
                // printed two lines down.
                spl = WebBrowserUtils.Firefox.getDefaultSearchPlugin_SearchJSON_mozlz4(ref atsSDotJson);
                str.AppendLine("Info: Firefox::PrefSearchJSON_mozlz4_DefaultEngine::"
                                                        + ((null != spl) ? (spl.Template + "::" + spl.ShortName + "::" + spl.FilePath + ";") : "NULL"));
                str.AppendLine("Info: Firefox::Pref_SearchJSON_mozlz4(path)_DefaultEngine::" + atsSDotJson);
                str.AppendLine("Info: Firefox::searchDefault_C:\\ProgramData\\Mozilla\\searchDefault_ENGINE::" + GetFirefoxSearchDefaultEngine());
                str.AppendLine("Info: Firefox::searchSettings_C:\\ProgramData\\Mozilla\\searchPluginSettings_ENGINE_NAME::" + GetFirefoxSearchSetting("", "searchDefault"));
                str.AppendLine("Info: Firefox::searchSettings_C:\\ProgramData\\Mozilla\\test_all_repair::" + GetFirefoxSearchSetting("", "searchPluginSettings_ENGINE_NAME"));
                // The setting key is built from a nested lookup; for example, if
                // searchPluginSettings_ENGINE_NAME returns "abc", the key becomes
                // "distribution_search_engine_abc".
                str.AppendLine("Info: Firefox::searchDefault_distribution.ini> search engine::" + GetFirefoxSearchSetting("", "distribution_search_engine_" + GetFirefoxSearchSetting("", "searchPluginSettings_ENGINE_NAME")));
                // Internet Explorer
                str.AppendLine("");
                str.AppendLine("Info: IE::" + WebBrowserUtils.InternetExplorer.getHomePageURLs_());
                str.AppendLine("Info: IE::SearchPage::" + GetIESearchPage());
                // Dictionary entries print value first, then key.
                Dictionary<string, string> msieInHSP_p = WebBrowserUtils.InternetExplorer.getHomePageURLs_withPaths();
                if (null != msieInHSP_p && msieInHSP_p.Count() > 0)
                    foreach (KeyValuePair<String, String> entry in msieInHSP_p)
                        str.AppendLine("Info: IE::Pref_HomeSearchPath::" + entry.Value + "::" + entry.Key + ";");
                List<WebBrowserUtils.InternetExplorer.SearchScope> msieInScope = WebBrowserUtils.InternetExplorer.getSearchScopes();
                // string.Concat calls ToString on each object, joins hive and key with a
                // backslash, and marks the default scope with "Default".
                if( null != msieInScope && msieInScope.Count() > 0 )
                    foreach (WebBrowserUtils.InternetExplorer.SearchScope sp in msieInScope)
                        str.AppendLine(string.Concat(new Object[] { "Info: IE::SEARCH_SCOPE::", sp.URL, "::", sp.regHive, "\\", sp.regKey, "::", sp.IsDefault ? "Default" : "" }));
                str.AppendLine("Info: IE::DefaultSearchScope::" + GetIEDefaultSearchScope());
                str.AppendLine("");
                // FormatList turns the subkey names found under each registry path into one
                // string, so each path takes one line.
                str.AppendLine("Info: reg:  HKCU: HKCU\\Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Browser Helper Objects::" + FormatList(GetRegistrySubKeys(Registry.CurrentUser, "Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Browser Helper Objects", "")));
                str.AppendLine("Info: reg:  HKCU: HKCU\\Software\\Microsoft\\Windows\\CurrentVersion\\Internet Settings\\Zones::" + FormatList(GetRegistrySubKeys(Registry.CurrentUser, @"Software\Microsoft\Windows\CurrentVersion\Internet Settings\Zones", "")));
                str.AppendLine("Info: reg:  HKCU: HKCR\\Local Settings\\Software\\Microsoft\\Windows\\CurrentVersion\\IE Extensions::" + FormatList(GetRegistrySubKeys(Registry.ClassesRoot, @"Local Settings\Software\Microsoft\Windows\CurrentVersion\IE Extensions", "")));
                str.AppendLine("");
                // The three presence tests are grouped under "Test:" so they stand apart from the
                // informational lines.
                str.AppendLine("Test: chrome_present=" + IsChromePresent());
                str.AppendLine("Test: mozilla_present=" + IsMozillaPresent());
                str.AppendLine("Test: msie_present=" + IsMsiePresent());
                str.AppendLine("");
                // Both memory figures are raw byte counts printed as integers.
                str.AppendLine("Info: Memory::WorkingSet=" + GetWorkingSetBytes().ToString());
                str.AppendLine("Info: Memory::PrivateBytes=" + GetPrivateBytes().ToString());
                str.AppendLine("");
                // The helper DLL state and its menu path finish the report.
                str.AppendLine("Info: HelperDll::Loaded=" + IsHelperDllLoaded().ToString());
                str.AppendLine("Info: HelperDll::BrowserMenu_PATH=" + GetBrowserMenuPath());

                // The report goes in the folder of the executing assembly's file, not in the
                // current working directory.
                var debugFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                // Using the current tick count in the file name gives each run its own file, so
                // earlier reports stay in place.
                var debugFile = Path.Combine(debugFolder, "Debug_Output_" + DateTime.Now.Ticks.ToString() + ".txt");
                SecureUtils.WriteTextFile(debugFile, str.ToString(), false);
                // The thread pauses 500 ms between the write and the Notepad launch.
                Thread.Sleep(500);
                // Notepad is started with the file path as its argument, and this method returns
                // without waiting for Notepad to close.
                Process.Start("notepad.exe", debugFile);
            }
            catch (Exception ex)
            {
                // The exception is logged with fixed codes and not rethrown, so callers never see
                // a failure from this method.
                LogError("_ERR_", "330351023030450", "3a4c02fd44442c3507f0da", "2e2e265a30", ex);
            }
        }
    }
}
