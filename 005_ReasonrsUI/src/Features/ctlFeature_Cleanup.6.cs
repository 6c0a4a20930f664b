/*
 * Runs the cleanup pass for the cleaner summary screen on a thread other than the UI thread. It
 * optionally closes the browsers first, then walks every analysis result and either sends
 * browser-specific groups to the browser or SQLite helpers, or deletes each listed file or marked
 * registry value itself. After each result it advances progress, adds the result's counts to a
 * shared CleanTotals object and updates the summary form through Invoke. At the end it logs, saves
 * a history entry and shows the totals, and a finally block always restores the buttons and
 * loading image.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text.RegularExpressions;
using System.Threading;
using System.Linq;
using Microsoft.Win32;
using Reason;
using Reason.rsEngine;
using Reason.rsEngine.Registry;
using Reason.rsEngine.Mathematics;
using Reason.rsEngine.Networking;
using Reason.rsEngine.Utilities;
using Reason.rsDataOperations;
using Reason.rsUICtls.BaseControls;
using Reason.rsUICtls.DerivedControls;
using Reason.rsUtils.FileUtils;
using Reason.rsUtils.FileUtils.FTP;
using static Reason.rsUtils.EventLogManager;
using Reason.rsUtils.WindowsCore;
using Reason.rsUI.Managers;
using Reason.rsUI.Managers.AbridgedManagers;
using Reason.rsUI.Managers.AbridgedManagers.SoftwareManager;
using Reason.rsUI.Features.Windows;
using Reason.rsUI.Cleaner;
using AnalysisResult = Reason.rsUI.Cleaner.Cleaner.AnalysisResult;


namespace Reason.rsUI.Features{
    public partial class ctlFeature_Cleanup:UserControl{
        private sealed partial class CleanJob
        {
            /// <summary>
            /// Catches exceptions at three levels: per path (silently), per analysis result (logged
            /// with the result key) and for the whole run (logged), so one failing item never stops
            /// the rest. Totals add each result's Count and TotalBytes once the result is
            /// processed, even if some of its paths were excluded or failed to delete.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Run(object ignoredState)
            {
    // CleanTotals carries the job, the owner and the running counters, and it is also the target
    // of the ShowCleanedResults delegate at the end, so the same counters reach the final display.
    CleanTotals totals = new CleanTotals();
    totals.job = this;
    totals.owner = owner;
    totals.TotalFilesCleaned = 0;
    totals.TotalFileBytesCleaned = 0L;
    try
    {
        Thread.Sleep(200);
        try
        {
            // Browser closing has its own try block, so a failure here is logged and cleaning
            // still goes ahead.
            if (owner.closeChrome)
            {
                closeProcess("chrome", true, false);
            }
            if (owner.closeFirefox)
            {
                closeProcess("firefox", true, false);
            }
        }
        catch (Exception exception_)
        {
            EventLogManager.forceEventLog("ctlFeature_Cleanup", "cmdClean.Click", "COM035", "Error closing Web Browsers", exception_);
        }
        EventLogManager.eventLogXML(new EventLog("ctlFeature_Cleanup", owner.cleanerSummary.TotalFileBytes.ToString(), "", "Cleaning Files...", "", 0, owner.cleanerSummary.TotalFiles, 0, 0, 0, 0, 0, MainForm.driveName, MainForm.EMSystemId));
        // The exclusion list is fetched once and reused for every path below; null or empty means
        // nothing is excluded.
        List<string> globalLists = GlobalLists.getGlobalLists("Cleaner_Exclusions");
        // Per-result progress step, guarded against division by zero when there are no results.
        // With 3 results the step is 100 / 3 = 33, so progress reads 33, 66, 99 before the final
        // SetProgress(100). With more than 100 results integer division gives 0 and the bar does
        // not move until the end.
        int currentpercent = owner.AnalysisResults.Count > 0 ? 100 / owner.AnalysisResults.Count : 0;
        foreach (KeyValuePair<string, AnalysisResult> current in owner.AnalysisResults)
        {
            try
            {
                // Every control update checks IsClosed first, because calling Invoke on a summary
                // form that has been closed and disposed would throw.
                if (!IsClosed(owner.cleanerSummary))
                {
                    owner.cleanerSummary.lblProgress.Invoke(new MethodInvoker(delegate()
                    {
                        owner.cleanerSummary.lblProgress.Text = "Cleaning: " + current.Key;
                    }));
                }
                // Results with a Count of zero skip all deletion work but still advance progress
                // and totals below.
                if (current.Value.Count > 0)
                {
                    // Cookie groups hand the whole list of path keys to the browser helper instead
                    // of deleting the paths one by one here.
                    if (current.Value.Group == AnalysisResult.Groups.Google_Chrome__Cookies || current.Value.Group == AnalysisResult.Groups.Google_Chrome__Tracking_Cookies)
                    {
                        WebBrowserUtils.Chrome.deleteCookiesGoogleChrome(current.Value.Paths.Keys.ToList<string>());
                    }
                    else if (current.Value.Group == AnalysisResult.Groups.Mozilla_Firefox__Cookies || current.Value.Group == AnalysisResult.Groups.Mozilla_Firefox__Tracking_Cookies)
                    {
                        WebBrowserUtils.Firefox.deleteCookiesMozillaFirefox(current.Value.Paths.Keys.ToList<string>());
                    }
                    else if (current.Value.Group == AnalysisResult.Groups.Mozilla_Firefox__History)
                    {
                        // History-type groups ignore the analysed paths. Each one passes a file
                        // under the browser folder taken from the registry, plus a second name, to
                        // DeleteHistoryMozillaFilex. This branch makes two such calls on the same
                        // places.sqlite file.
                        WebBrowserUtils.Firefox.DeleteHistoryMozillaFilex(Path.Combine(Utility.getFolderPathFromRegistryWithChecks(Utility.Folders.Google__Mozilla), "places.sqlite"), "moz_prefs");
                        WebBrowserUtils.Firefox.DeleteHistoryMozillaFilex(Path.Combine(Utility.getFolderPathFromRegistryWithChecks(Utility.Folders.Google__Mozilla), "places.sqlite"), "moz_historyvisits");
                    }
                    else if (current.Value.Group == AnalysisResult.Groups.Mozilla_Firefox__Input_History)
                    {
                        WebBrowserUtils.Firefox.DeleteHistoryMozillaFilex(Path.Combine(Utility.getFolderPathFromRegistryWithChecks(Utility.Folders.Google__Mozilla), "places.sqlite"), "moz_inputhistory");
                    }
                    else if (current.Value.Group == AnalysisResult.Groups.Mozilla_Firefox__Fav_Icons_History)
                    {
                        WebBrowserUtils.Firefox.DeleteHistoryMozillaFilex(Path.Combine(Utility.getFolderPathFromRegistryWithChecks(Utility.Folders.Google__Mozilla), "places.sqlite"), "moz_favicons");
                    }
                    else if (current.Value.Group == AnalysisResult.Groups.Mozilla_Firefox__Search_History)
                    {
                        // Same call, but on search.json.mozlz4 in the Mozilla folder instead of
                        // places.sqlite.
                        WebBrowserUtils.Firefox.DeleteHistoryMozillaFilex(Path.Combine(Utility.getFolderPathFromRegistryWithChecks(Utility.Folders.Google__Mozilla), "search.json.mozlz4"), "term");
                    }
                    else if (current.Value.Group == AnalysisResult.Groups.Google_Chrome__Fav_Icons_History)
                    {
                        // From here the Chrome groups use the same helper with files under the
                        // Chrome folder's Default profile.
                        WebBrowserUtils.Firefox.DeleteHistoryMozillaFilex(Path.Combine(Utility.getFolderPathFromRegistryWithChecks(Utility.Folders.Google__Chrome), "Default\\Favicons"), "icon_mapping");
                    }
                    else if (current.Value.Group == AnalysisResult.Groups.Google_Chrome__Search_History)
                    {
                        WebBrowserUtils.Firefox.DeleteHistoryMozillaFilex(Path.Combine(Utility.getFolderPathFromRegistryWithChecks(Utility.Folders.Google__Chrome), "Default\\Web Data"), "keywords_foreign_keys");
                        WebBrowserUtils.Firefox.DeleteHistoryMozillaFilex(Path.Combine(Utility.getFolderPathFromRegistryWithChecks(Utility.Folders.Google__Chrome), "Default\\Web Data"), "keywords");
                    }
                    else if (current.Value.Group == AnalysisResult.Groups.Google_Chrome__History)
                    {
                        WebBrowserUtils.Firefox.DeleteHistoryMozillaFilex(Path.Combine(Utility.getFolderPathFromRegistryWithChecks(Utility.Folders.Google__Chrome), "Default\\History"), "visits");
                        WebBrowserUtils.Firefox.DeleteHistoryMozillaFilex(Path.Combine(Utility.getFolderPathFromRegistryWithChecks(Utility.Folders.Google__Chrome), "Default\\History"), "urls");
                    }
                    else if (current.Value.Group == AnalysisResult.Groups.Google_Chrome__Download_History)
                    {
                        WebBrowserUtils.Firefox.DeleteHistoryMozillaFilex(Path.Combine(Utility.getFolderPathFromRegistryWithChecks(Utility.Folders.Google__Chrome), "Default\\History"), "downloads");
                    }
                    else if (current.Value.Group == AnalysisResult.Groups.Google_Chrome__Logins)
                    {
                        // Login data is the only group that passes the analysed keys to
                        // DeleteFromSQLite. The same key list is matched against signon_realm in
                        // logins and against origin_domain in stats.
                        Reason.rsUI.Cleaner.Cleaner.DeleteFromSQLite(Path.Combine(Utility.getFolderPathFromRegistryWithChecks(Utility.Folders.Google__Chrome), "Default\\Login Data"), "logins", current.Value.Paths.Keys.ToList<string>(), "signon_realm");
                        Reason.rsUI.Cleaner.Cleaner.DeleteFromSQLite(Path.Combine(Utility.getFolderPathFromRegistryWithChecks(Utility.Folders.Google__Chrome), "Default\\Login Data"), "stats", current.Value.Paths.Keys.ToList<string>(), "origin_domain");
                    }
                    else if (current.Value.Group == AnalysisResult.Groups.Google_Chrome__Predictive_Search_History)
                    {
                        WebBrowserUtils.Firefox.DeleteHistoryMozillaFilex(Path.Combine(Utility.getFolderPathFromRegistryWithChecks(Utility.Folders.Google__Chrome), "Default\\History"), "visit_source");
                    }
                    else if (current.Value.Group == AnalysisResult.Groups.Google_Chrome__Top_Sites)
                    {
                        WebBrowserUtils.Firefox.DeleteHistoryMozillaFilex(Path.Combine(Utility.getFolderPathFromRegistryWithChecks(Utility.Folders.Google__Chrome), "Default\\Top Sites"), "thumbnails");
                    }
                    else if (current.Value.Group == AnalysisResult.Groups.Google_Chrome__Autofill_Data)
                    {
                        WebBrowserUtils.Firefox.DeleteHistoryMozillaFilex(Path.Combine(Utility.getFolderPathFromRegistryWithChecks(Utility.Folders.Google__Chrome), "Default\\Web Data"), "autofill");
                        WebBrowserUtils.Firefox.DeleteHistoryMozillaFilex(Path.Combine(Utility.getFolderPathFromRegistryWithChecks(Utility.Folders.Google__Chrome), "Default\\Web Data"), "autofill_dates");
                        WebBrowserUtils.Firefox.DeleteHistoryMozillaFilex(Path.Combine(Utility.getFolderPathFromRegistryWithChecks(Utility.Folders.Google__Chrome), "Default\\Web Data"), "autofill_name_level1_prediction");
                        WebBrowserUtils.Firefox.DeleteHistoryMozillaFilex(Path.Combine(Utility.getFolderPathFromRegistryWithChecks(Utility.Folders.Google__Chrome), "Default\\Web Data"), "autofill_name_level2_prediction");
                        WebBrowserUtils.Firefox.DeleteHistoryMozillaFilex(Path.Combine(Utility.getFolderPathFromRegistryWithChecks(Utility.Folders.Google__Chrome), "Default\\Web Data"), "autofill_name_level3_prediction");
                        WebBrowserUtils.Firefox.DeleteHistoryMozillaFilex(Path.Combine(Utility.getFolderPathFromRegistryWithChecks(Utility.Folders.Google__Chrome), "Default\\Web Data"), "autofill_profiles");
                    }
                    else if (current.Value.Group == AnalysisResult.Groups.Google_Chrome__Keywords_History)
                    {
                        WebBrowserUtils.Firefox.DeleteHistoryMozillaFilex(Path.Combine(Utility.getFolderPathFromRegistryWithChecks(Utility.Folders.Google__Chrome), "Default\\Web Data"), "keyword_search_terms");
                    }
                    else
                    {
                        // Generic path: each analysed path is deleted individually. The long value
                        // in the pair (per-path size) is not used here; byte totals come from
                        // TotalBytes instead.
                        foreach (KeyValuePair<string, long> current2 in current.Value.Paths)
                        {
                            try
                            {
                                // The path is deleted unless it matches the exclusion list.
                                // Internet Explorer cookie files are also skipped when
                                // CanDeleteCookie rejects their file name. Both checks only run
                                // when the exclusion list has entries.
                                bool flag = true;
                                if (globalLists != null && globalLists.Count > 0)
                                {
                                    // The path is lower-cased before matching, so IsExcluded sees
                                    // a case-insensitive form of it.
                                    if (owner.cleanerSummary.IsExcluded(current2.Key.ToLower(), globalLists))
                                    {
                                        flag = false;
                                    }
                                    else if ((current.Value.Group == AnalysisResult.Groups.Internet_Explorer__Cookies || current.Value.Group == AnalysisResult.Groups.Internet_Explorer__Tracking_Cookies) && !Reason.rsUI.Cleaner.Cleaner.CanDeleteCookie(Path.GetFileName(current2.Key), globalLists))
                                    {
                                        flag = false;
                                    }
                                }
                                if (flag)
                                {
                                    if (current.Value.PathType == AnalysisResult.PathTypes.File)
                                    {
                                        File.Delete(current2.Key);
                                    }
                                    else if (current.Value.PathType == AnalysisResult.PathTypes.RegistryValue && current2.Key.ToLower().Contains("%regdelete%"))
                                    {
                                        // The entry is split on '|'. The first field is the key
                                        // path opened through RegistryManager, and the second and
                                        // third fields are passed on to DeleteValue. An entry with
                                        // fewer than three fields throws here, and the empty catch
                                        // below skips it.
                                        string[] array = current2.Key.Split(new char[]
                                        {
                                            '|'
                                        });
                                        RegistryKey registryKey = RegistryManager.OpenKey(array[0]);
                                        string text = array[1];
                                        string text2 = array[2];
                                        // An empty second field means there is nothing to delete,
                                        // so the value is left in place.
                                        if (text.Length > 0)
                                        {
                                            RegistryManager.DeleteValue(registryKey, text, text2);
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
                // The local currentpercent is the fixed step computed above, while
                // this.currentpercent is the running total that is shown.
                this.currentpercent += currentpercent;
                owner.cleanerSummary.SetProgress(this.currentpercent);
                totals.TotalFilesCleaned += current.Value.Count;
                totals.TotalFileBytesCleaned += current.Value.TotalBytes;
                // Remaining counts are clamped at zero so the label never shows a negative number.
                // For example, TotalFiles 10 and 12 cleaned gives max(-2, 0) = 0. The long result
                // is then cast back to int for the file count.
                int totalFilesRemaining = (int)Math.Max((long)(owner.cleanerSummary.TotalFiles - totals.TotalFilesCleaned), 0L);
                long totalFileBytesRemaining = Math.Max(owner.cleanerSummary.TotalFileBytes - totals.TotalFileBytesCleaned, 0L);
                // Removes the summary row whose text matches this result's key, but only when
                // ShouldRemoveCleanedItems allows it.
                if (ShouldRemoveCleanedItems() && !IsClosed(owner.cleanerSummary))
                {
                    owner.cleanerSummary.listViewItems.Invoke(new MethodInvoker(delegate()
                    {
                        owner.cleanerSummary.listViewItems.Items.Remove(owner.cleanerSummary.listViewItems.FindItemWithText(current.Key));
                    }));
                }
                if (!IsClosed(owner.cleanerSummary))
                {
                    owner.cleanerSummary.lblAnalysisResults.Invoke(new MethodInvoker(delegate()
                    {
                        // Shows the remaining bytes and files, formatted by the project's
                        // utilities, after each result.
                        owner.cleanerSummary.lblAnalysisResults.Text = Utility.giveBytes(totalFileBytesRemaining) + " (" + NumberFormatting.NumberFormatting.GiveNumber(totalFilesRemaining) + " files)";
                    }));
                }
            }
            catch (Exception exception_2)
            {
                // Per-result errors are logged under the cmdClean.Click context and the loop moves
                // on to the next result.
                EventLogManager.forceEventLog("ctlFeature_Cleanup", "cmdClean.Click", "COM035", "Error running single Cleanup: " + current.Key, exception_2);
            }
        }
        Thread.Sleep(200);
        // Forces the bar to 100 because the integer steps usually add up to less (99 with 3
        // results).
        owner.cleanerSummary.SetProgress(100);
        // Logs the cleaned byte and file totals, mirroring the starting log entry that recorded
        // the analysed totals.
        EventLogManager.eventLogXML(new EventLog("ctlFeature_Cleanup", totals.TotalFileBytesCleaned.ToString(), "", "Cleaning done!", "", 0, totals.TotalFilesCleaned, 0, 0, 0, 0, 0, MainForm.driveName, MainForm.EMSystemId));
        // Records this run in history, with the file and byte totals passed as strings.
        HistoryManager.SaveHistory(new HistoryManager.HistoryObject(HistoryManager.HistoryObject.HistoryTypes.Cleanup, totals.TotalFilesCleaned.ToString(), totals.TotalFileBytesCleaned.ToString(), ""));
        if (!IsClosed(owner.cleanerSummary))
        {
            owner.cleanerSummary.lblAnalysis.Invoke(new MethodInvoker(delegate()
            {
                // Shows the difference between the analysed byte total and the cleaned byte total,
                // as built by buildBytesDiff.
                owner.cleanerSummary.lblAnalysis.Text = Utility.buildBytesDiff(Utility.giveBytes(owner.cleanerSummary.TotalFileBytes), Utility.giveBytes(totals.TotalFileBytesCleaned));
            }));
        }
        if (!IsClosed(owner.cleanerSummary))
        {
            // Invokes through the totals object's own method so the final figures come from the
            // same counters that were filled during the loop.
            owner.cleanerSummary.lblAnalysisResults.Invoke(new MethodInvoker(totals.ShowCleanedResults));
        }
        if (!IsClosed(owner.cleanerSummary))
        {
            owner.cleanerSummary.lblProgress.Invoke(new MethodInvoker(delegate()
            {
                // Hides the per-item progress label only when the run finishes without an outer
                // exception; the finally block below does not touch it.
                owner.cleanerSummary.lblProgress.Visible = false;
            }));
        }
    }
    catch (Exception exception_3)
    {
        EventLogManager.forceEventLog("ctlFeature_Cleanup", "cmdClean.Click", "COM035", "Error Cleaning", exception_3);
    }
    finally
    {
        // Runs whether or not cleaning threw, so the form never stays stuck in its busy state
        // while it is still open.
        if (!IsClosed(owner.cleanerSummary))
        {
            owner.cleanerSummary.pictLoading.Invoke(new MethodInvoker(delegate()
            {
                owner.cleanerSummary.pictLoading.Visible = false;
            }));
        }
        if (!IsClosed(owner.cleanerSummary))
        {
            owner.cleanerSummary.cmdAnalyze.Invoke(new MethodInvoker(delegate()
            {
                // Analyze is re-enabled so the user can start a fresh analysis.
                owner.cleanerSummary.cmdAnalyze.Enabled = true;
            }));
        }
        if (!IsClosed(owner.cleanerSummary))
        {
            owner.cleanerSummary.cmdClean.Invoke(new MethodInvoker(delegate()
            {
                // Clean is disabled because the results just processed have been used up, and a
                // new analysis is needed before cleaning again.
                owner.cleanerSummary.cmdClean.Enabled = false;
            }));
        }
    }
}

        }
    }
}
