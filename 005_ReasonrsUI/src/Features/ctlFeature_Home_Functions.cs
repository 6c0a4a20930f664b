/*
 * Finishes a scan on the home feature. CompleteScan reads the shared
 * ScanManager.currentScanResults and records history and event log entries. It then takes one of
 * three routes (canceled, ScanIsClean, or the remaining detection and error path), and each route
 * decides which screen, message box or alert the user sees. ScanFinished is the common reset used
 * by every route except the ScanIsClean one: it clears the ScanRunning, CancelActions, ScanPaused
 * and ScanCancelling state and swaps the progress controls back for the scan button. Flags read
 * with GetFlag and written with SetFlag (FirstScanTime, FirstDetectionNotified, LastScanID) carry
 * first-run and last-scan state from one run to the next.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using Reason.rsUICtls;
using Microsoft.Win32;
using Reason;
using System.Diagnostics;
using System.Threading;
using Reason.rsEngine;
using Reason.rsUI.Managers;
using Reason.rsUtils;

namespace Reason.rsUI.Features
{
    public partial class ctlFeature_Home
    {
        /// <summary>
        /// Must run only after a scan has stopped, because it consumes
        /// ScanManager.currentScanResults as final. The outer finally clears ScanRunning and
        /// CancelActions on every exit, including the early return for missing results and any
        /// exception that the inner catch logs.
        /// </summary>
        private void CompleteScan()
        {
            try
            {
                try
                {
                    // With no results there is nothing to log or show, so the display is reset and
                    // Home is shown. The finally block still runs after the return.
                    if (ScanManager.currentScanResults == null)
                    {
                        ScanFinished();
                        UIManager.showFeature(frmMain.Features.Home, null);
                        return;
                    }

                    // Computed before any flag is written in this run, so it reflects the state
                    // from earlier runs. It is true only while FirstDetectionNotified is still an
                    // empty string and the scan is not Custom. It stays true on later runs until
                    // the ScanIsClean branch writes "1".
                    bool firstDetectionScan = GetFlag("FirstDetectionNotified").Length == 0 && !(ScanManager.currentScanResults.ScanType == ScanManager.ScanTypes.Custom);
                    bool firstScan = false;

                    // FirstScanTime is written only once, so firstScan is true only on the run
                    // that writes it. Custom scans and quiet mode never set it.
                    if (GetFlag("FirstScanTime") == "" && ScanManager.currentScanResults.ScanType != ScanManager.ScanTypes.Custom && !Program.QuiteMode)
                    {
                        SetFlag("FirstScanTime", DateTime.Now.Ticks.ToString());
                        firstScan = true;
                    }

                    // Refreshes the tray icon before branching. ScanFinished calls it again later
                    // on the routes that use it.
                    NotifyIcon();

                    // Canceled scans leave no history entry. Finished scans are recorded by type.
                    if (!ScanManager.currentScanResults.ScanCanceled)
                    {
                        // A scheduled scan records only Smart (as ScanManual_Full) and Quick. A
                        // scheduled Custom scan falls through both checks and adds no history
                        // entry.
                        if (ScheduledScan)
                        {
                            // History: Scheduled Scan Finished.
                            if (ScanManager.currentScanResults.ScanType == ScanManager.ScanTypes.Smart)
                            {
                                HistoryManager.AddHistory(new HistoryManager.HistoryObject(HistoryManager.HistoryObject.HistoryTypes.ScanManual_Full,
                                    ScanManager.currentScanResults.ScanCount.ToString(),
                                        ScanManager.currentScanResults.totalDetections.ToString(),
                                        ScanManager.currentScanResults.id));
                            }
                            else if (ScanManager.currentScanResults.ScanType == ScanManager.ScanTypes.Quick)
                            {
                                HistoryManager.AddHistory(new HistoryManager.HistoryObject(HistoryManager.HistoryObject.HistoryTypes.ScanManual_Quick,
                                    ScanManager.currentScanResults.ScanCount.ToString(),
                                        ScanManager.currentScanResults.totalDetections.ToString(),
                                        ScanManager.currentScanResults.id));
                            }
                        }
                        else
                        {
                            // History: Scan Finished.
                            if (ScanManager.currentScanResults.ScanType == ScanManager.ScanTypes.Smart)
                            {
                                HistoryManager.AddHistory(new HistoryManager.HistoryObject(HistoryManager.HistoryObject.HistoryTypes.ScanManual_Full,
                                    ScanManager.currentScanResults.ScanCount.ToString(),
                                        ScanManager.currentScanResults.totalDetections.ToString(),
                                        ScanManager.currentScanResults.id));
                            }
                            else if (ScanManager.currentScanResults.ScanType == ScanManager.ScanTypes.Quick)
                            {
                                HistoryManager.AddHistory(new HistoryManager.HistoryObject(HistoryManager.HistoryObject.HistoryTypes.ScanManual_Quick,
                                    ScanManager.currentScanResults.ScanCount.ToString(),
                                        ScanManager.currentScanResults.totalDetections.ToString(),
                                        ScanManager.currentScanResults.id));
                            }
                            else if (ScanManager.currentScanResults.ScanType == ScanManager.ScanTypes.Custom)
                            {
                                // Unlike the Smart and Quick entries, the Custom entry passes an
                                // empty string instead of the results id.
                                HistoryManager.AddHistory(new HistoryManager.HistoryObject(HistoryManager.HistoryObject.HistoryTypes.ScanManual_Custom,
                                    ScanManager.currentScanResults.ScanCount.ToString(),
                                        ScanManager.currentScanResults.totalDetections.ToString(),
                                        ""));
                            }
                        }
                    }

                    // These are three exclusive outcomes: canceled, objects to clean (ScanIsClean), and
                    // everything else (no detections, or errors). Each branch resets the display on its own path.
                    if (ScanManager.currentScanResults.ScanCanceled)
                    {
                        // Reset the controls first, then queue the cancel log entry. That entry
                        // carries the scan type and zero for every count, and the Home feature is
                        // shown last.
                        ScanFinished();

                        // EventLog: Scan Canceled
                        EventLogManager.addQueuedEventLog(new EventLogManager.EventLog("Log",
                            "", "", 
                            "ScanCanceled", 
                                ScanManager.currentScanResults.ScanType.ToString(), 0, 0, 0, 0, 0, 0, 0, 
                                    Program.CurrentVersion, 
                                        ConfigurationManager.FeaturesActive));

                        UIManager.showFeature(frmMain.Features.Home, null);
                    }
                    else if (!ScanManager.currentScanResults.ScanCanceled && ScanIsClean(ScanManager.currentScanResults))
                    {
                        // Logging failures here are swallowed, so a bad log entry cannot stop the
                        // status reset and the switch to the results screen below.
                        try
                        {
                            // EventLog: Scan Finished, Clean
                            EventLogManager.addQueuedEventLog(new EventLogManager.EventLog("Log",
                                "", 
                                "",
                                "ScanFinished",
                                    ScanManager.currentScanResults.ScanType.ToString(),
                                        ScanManager.currentScanResults.ScanCount,
                                            ScanManager.currentScanResults.totalDetections,
                                                ScanManager.currentScanResults.simpleDetectionCount(ScanObject.Risks.Malicious),
                                                    ScanManager.currentScanResults.simpleDetectionCount(ScanObject.Risks.Suspicious),
                                                        ScanManager.currentScanResults.simpleDetectionCount(ScanObject.Risks.Unknown),
                                                            ScanManager.currentScanResults.simpleDetectionCount(ScanObject.Risks.Low), 0,
                                                                Program.CurrentVersion, 
                                                                    ConfigurationManager.FeaturesActive));

                            // EventLog: Scan Finished Clean, Configuration Suggestions
                            List<ScanManager.ScanDetectionObject> list = ScanManager.currentScanResults.ScanDetectionObjects.FindAll(x => (x.ObjectType == ScanManager.ScanDetectionObject.ObjectTypes.Cookie || x.ObjectType == ScanManager.ScanDetectionObject.ObjectTypes.Browser_Search_Settings || x.ObjectType == ScanManager.ScanDetectionObject.ObjectTypes.Browser_Shortcuts || x.ObjectType == ScanManager.ScanDetectionObject.ObjectTypes.Browser_Extension));

                            // Only cookie, browser search setting, browser shortcut and browser
                            // extension objects are logged as suggestions, one entry per object.
                            // Each entry repeats list.Count in two count fields; for example, two
                            // cookies and one extension give three Suggestion entries, each
                            // carrying 3 and 3.
                            if (list != null)
                            {
                                if (list.Count > 0)
                                {
                                    foreach (ScanManager.ScanDetectionObject o in list)
                                    {

                                        // EventLog: Scan Clean, Configuration Suggestion
                                        EventLogManager.addQueuedEventLog(new EventLogManager.EventLog("Suggestion",
                                            o.DetectionObjectPath, 
                                            "", 
                                            o.ObjectType.ToString(),
                                            o.DetectionName,
                                            ScanManager.currentScanResults.ScanCount, 
                                            list.Count,
                                            list.Count, 0, 0, 0, 0,
                                            Program.CurrentVersion, 
                                            ConfigurationManager.FeaturesActive));
                                    }
                                }
                            }
                        }
                        catch
                        { }

                        // The clean branch clears ScanRunning and CancelActions and calls
                        // UpdateStatusPanel itself, instead of calling ScanFinished.
                        Thread.Sleep(60);
                        // Because ScanFinished is not called here, the scan labels, pause and
                        // cancel buttons and progress controls are not reset on this branch.
                        ScanRunning = false;
                        CancelActions = false;
                        UpdateStatusPanel();

                        if (!ScheduledScan)
                        {
                            // Scheduled scans do not overwrite LastScanID, so it keeps pointing at
                            // the last scan the user started.
                            SetFlag("LastScanID", ScanManager.currentScanResults.id);
                        }

                        if (Program.QuiteMode)
                        {
                            // In quiet mode the status panel is refreshed so it shows the results
                            // button.
                            RefreshStatus();
                        }

                        // totalResidue, not totalDetections, decides whether the alert and the
                        // first-detection notice below fire; it is 0 when there are no results.
                        int residueCount = ScanManager.currentScanResults != null ? ScanManager.currentScanResults.totalResidue : 0;

                        // The alert is raised only when the main window is not TopMost and the app
                        // is not in quiet mode, and it passes totalDetections as its value. For
                        // example, residue 2 with 5 detections raises an alert with 5.
                        if (residueCount > 0 && !Program.ofrmMain.TopMost && !Program.QuiteMode)
                        {
                            AlertManager.AddAlert(AlertManager.AlertTypes.ScanDetections, ScanManager.currentScanResults.totalDetections);
                        }

                        if (residueCount > 0)
                        {
                            // Runs at most once across runs: after the notice is queued,
                            // FirstDetectionNotified is set to "1", so GetFlag no longer returns
                            // an empty string and firstDetectionScan is false from then on. The
                            // flag is written even if queueing ShowSpamAlert threw, since that
                            // exception is swallowed.
                            if (firstDetectionScan && ScanManager.currentScanResults != null && ScanManager.currentScanResults.ScanType != ScanManager.ScanTypes.Custom)
                            {
                                try
                                {
                                    // ShowSpamAlert runs on a thread-pool thread, so this method
                                    // goes on to open the results screen without waiting for it.
                                    ThreadPool.QueueUserWorkItem(ShowSpamAlert);
                                }
                                catch
                                { }

                                SetFlag("FirstDetectionNotified", "1");
                            }
                        }

                        // Hands the results object to the ScanResults feature, whichever alert
                        // path was taken above.
                        UIManager.showFeature(frmMain.Features.ScanResults, ScanManager.currentScanResults);
                    }
                    else
                    {
                        // EventLog: Scan Finished, Detection
                        try
                        {
                            // As on the clean branch, a failure while building or queueing this
                            // log entry is ignored so the UI reset still happens.
                            EventLogManager.addQueuedEventLog(new EventLogManager.EventLog("Log",
                                "", 
                                "", 
                                "ScanFinished", 
                                    ScanManager.currentScanResults.ScanType.ToString(), 
                                        ScanManager.currentScanResults.ScanCount, 
                                            ScanManager.currentScanResults.totalDetections, 
                                                ScanManager.currentScanResults.simpleDetectionCount(ScanObject.Risks.Malicious), 
                                                    ScanManager.currentScanResults.simpleDetectionCount(ScanObject.Risks.Suspicious), 
                                                        ScanManager.currentScanResults.simpleDetectionCount(ScanObject.Risks.Unknown), 
                                                            ScanManager.currentScanResults.simpleDetectionCount(ScanObject.Risks.Low), 0,
                                                                Program.CurrentVersion, 
                                                                    ConfigurationManager.FeaturesActive));
                        }
                        catch
                        { }

                        // Cleared on both the error route and the no-error route that follow.
                        CleaningFinished = false;

                        // A blocking error needs both ErrorBlocking and a non-empty Error string.
                        // Interactive, non-scheduled runs get an error message box. Quiet or
                        // scheduled runs are returned to the Home feature instead.
                        if (ScanManager.currentScanResults != null && ScanManager.currentScanResults.ErrorBlocking && ScanManager.currentScanResults.Error.Length > 0)
                        {
                            ScanFinished();

                            if (!Program.QuiteMode && !ScheduledScan)
                            {
                                Program.ofrmMain.ShowMessage("<b>" + LanguageManager.GetText("MessageScanErrorBlockingText1", "Scan encountered an error that could not be resolved.") + "</b><br>" + LanguageManager.GetText("MessageScanErrorBlockingText2", "Please try the scan again."),
                                    LanguageManager.GetText("MessageScanErrorBlockingHeader1", "Scan Error"), MessageBoxButtons.OK, MessageBoxDefaultButton.Button1,
                                        MessageBoxIcon.Error, false, "", 250);
                            }
                            else
                            {
                                UIManager.showFeature(frmMain.Features.Home, null);
                            }
                        }
                        else
                        {
                            ScanFinished();

                            bool warningIcon = false;
                            string scanResult = "";
                            // Counts the files that getRescanFiles returns. That count drives the
                            // rescan tooltip, the result text and whether the warning icon is
                            // used.
                            int filesCount = ScanManager.currentScanResults != null ? ScanManager.currentScanResults.getRescanFiles().Count : 0;

                            string rescanTooltip = "";

                            if (filesCount > 0)
                            {
                                // Builds the tooltip from the remaining count and the reboot
                                // state. With the default texts, 4 files and a reboot pending give
                                // "Files remaining: 4. A system restart is required before
                                // performing a rescan." With no files left, the tooltip stays an
                                // empty string.
                                rescanTooltip = LanguageManager.GetText("Files remaining: {count}", "Files remaining: {count}").Replace("{count}", filesCount.ToString());

                                // A pending reboot decides whether the tooltip asks for a system
                                // restart or says rescan is available.
                                if (Program.RebootRequired)
                                {
                                    rescanTooltip = rescanTooltip + ". " + LanguageManager.GetText("ScanRescan_RequireRestart_Tooltip", "A system restart is required before performing a rescan.");
                                }
                                else
                                {
                                    rescanTooltip = rescanTooltip + ". " + LanguageManager.GetText("ScanRescan_NowAvailable_Tooltip", "Rescan is now available.");
                                }
                            }

                            if (!ScheduledScan)
                            {
                                // As on the clean branch, only non-scheduled scans update
                                // LastScanID.
                                SetFlag("LastScanID", ScanManager.currentScanResults.id);
                            }

                            // Scan Result Tags
                            if (ScanManager.currentScanResults != null && ScanManager.currentScanResults.ScanType == ScanManager.ScanTypes.Custom)
                            {
                                if (ScanPaths != null && ScanPaths.Count > 0)
                                {
                                    // A single path is labelled as a file only if File.Exists is
                                    // true for it. Any other single path, including one that no
                                    // longer exists, is labelled as a folder.
                                    if (ScanPaths.Count == 1 && File.Exists(ScanPaths[0]))
                                    {
                                        scanResult = LanguageManager.GetText("ScanResult_CustomFile", "Scanned file: {path}").Replace("{path}", ScanPaths[0]);
                                        // Every Custom variant sets warningIcon when no rescan
                                        // files remain, so the icon choice depends on filesCount
                                        // and not on which label was chosen.
                                        if (filesCount == 0)
                                        {
                                            warningIcon = true;
                                        }
                                    }
                                    else if (ScanPaths.Count == 1 && !File.Exists(ScanPaths[0]))
                                    {
                                        scanResult = LanguageManager.GetText("ScanResult_CustomFolder", "Scanned folder: {path}").Replace("{path}", ScanPaths[0]);
                                        if (filesCount == 0)
                                        {
                                            warningIcon = true;
                                        }
                                    }
                                    else
                                    {
                                        scanResult = LanguageManager.GetText("ScanResult_CustomItems", "Scanned the selected items.");
                                        if (filesCount == 0)
                                        {
                                            warningIcon = true;
                                        }
                                    }
                                }
                                else
                                {
                                    scanResult = LanguageManager.GetText("ScanResult_CustomItems", "Scanned the selected items.");
                                    if (filesCount == 0)
                                    {
                                        warningIcon = true;
                                    }
                                }
                            }
                            else
                            {
                                // For Smart and Quick scans, remaining rescan files give the
                                // rescan text. Otherwise "No threats found." is shown in bold and
                                // warningIcon is set.
                                if (filesCount > 0)
                                {
                                    scanResult = LanguageManager.GetText("ScanResult_RescanRequired", "Some items require a rescan.");
                                }
                                else
                                {
                                    scanResult = "<b>" + LanguageManager.GetText("ScanResult_NoThreats", "No threats found.") + "</b>";
                                    warningIcon = true;
                                }

                                if (ScanManager.currentScanResults != null && ScanManager.currentScanResults.ScanType == ScanManager.ScanTypes.Quick)
                                {
                                    // Quick scans get an extra coloured link segment after the
                                    // result text, built from ColorTable.ColorFaceOnWhiteLight and
                                    // the Common_Results_QuickScan_Click text.
                                    scanResult = scanResult + "<a style=\"color:" + ColorTable.ColorFaceOnWhiteLight + "\"> (" + LanguageManager.GetText("Common_Results_QuickScan_Click", "") + ")</a>";
                                }
                            }

                            if (ScanManager.currentScanResults != null)
                            {
                                // Stores the result text and tooltip on the results object so
                                // later consumers of currentScanResults can read them.
                                ScanManager.currentScanResults.Tag1 = scanResult;
                                ScanManager.currentScanResults.Tag2 = rescanTooltip;
                            }

                            // at logon
                            if (!Program.QuiteMode && ScanQueueScan && Program.ofrmMain.TopMost)
                            {
                                // The branches below are checked in order, so only the first
                                // matching one runs. A queued scan is handled only while the
                                // window is TopMost, and a non-queued Custom scan is matched
                                // before the scheduled check, even if it is also scheduled. The
                                // queued and Custom branches alert only when NotifyScanComplete is
                                // not an empty string.
                                if (GetFlag("NotifyScanComplete") != "")
                                {
                                    AlertManager.AddAlert(AlertManager.AlertTypes.ScanCompleteClean, LanguageManager.GetText("Common_MessageScanComplete1", "Scan Complete"));
                                }
                            }
                            // custom
                            else if (!Program.QuiteMode && !ScanQueueScan && ScanManager.currentScanResults != null && ScanManager.currentScanResults.ScanType == ScanManager.ScanTypes.Custom)
                            {
                                if (GetFlag("NotifyScanComplete") != "")
                                {
                                    AlertManager.AddAlert(AlertManager.AlertTypes.ScanCompleteClean, LanguageManager.GetText("Common_MessageScanComplete1", "Scan Complete"));
                                }
                            }
                            // scheduled
                            else if (!Program.QuiteMode && ScheduledScan && !ScanQueueScan)
                            {
                                // Scheduled, non-queued, non-Custom scans use their own flag,
                                // NotifyScheduledScanComplete.
                                if (GetFlag("NotifyScheduledScanComplete") != "")
                                {
                                    AlertManager.AddAlert(AlertManager.AlertTypes.ScanCompleteClean, LanguageManager.GetText("Common_MessageScanComplete1", "Scan Complete"));
                                }
                            }
                            // normal
                            else if (!Program.QuiteMode && !ScheduledScan && !ScanQueueScan)
                            {
                                // A TopMost window gets a modal message. Otherwise the user gets
                                // the first-detection notice or a ScanCompleteClean alert.
                                if (Program.ofrmMain.TopMost)
                                {
                                    if (firstScan)
                                    {
                                        // firstScan is true only on the run that wrote
                                        // FirstScanTime at the top of this method. When
                                        // rescanTooltip is empty, the text still ends with ". "
                                        // because the separator is always appended.
                                        Program.ofrmMain.ShowMessage(LanguageManager.GetText("MessageFirstScanComplete", "Your first scan is complete.") + ". " + rescanTooltip,
                                            LanguageManager.GetText("MessageFirstScanCompleteHeader", "First Scan Complete"), MessageBoxButtons.OK, MessageBoxDefaultButton.Button1,
                                                warningIcon ? MessageBoxIcon.Warning : MessageBoxIcon.Information, false, "", 250);
                                    }
                                    else
                                    {
                                        Program.ofrmMain.ShowMessage(scanResult + ". " + rescanTooltip,
                                            LanguageManager.GetText("MessageScanResultHeader", "Scan Result"), MessageBoxButtons.OK, MessageBoxDefaultButton.Button1,
                                                warningIcon ? MessageBoxIcon.Warning : MessageBoxIcon.Information, false, "", 250);
                                    }
                                }
                                else
                                {
                                    if (firstDetectionScan)
                                    {
                                        try
                                        {
                                            // Unlike the ScanIsClean branch, this path does not
                                            // set FirstDetectionNotified, so ShowSpamAlert2 can be
                                            // queued again on later runs.
                                            ThreadPool.QueueUserWorkItem(ShowSpamAlert2);
                                        }
                                        catch
                                        { }
                                    }
                                    else
                                    {
                                        AlertManager.AddAlert(AlertManager.AlertTypes.ScanCompleteClean, LanguageManager.GetText("Common_MessageScanComplete1", "Scan Complete"));
                                    }
                                }
                            }

                            // Outside quiet mode the tray notice appears for every detection-path
                            // result, in addition to any alert above. The value 5000 is passed as
                            // its timeout.
                            if (!Program.QuiteMode)
                            {
                                Program.ShowTrayNotification(LanguageManager.GetText("Common_MessageScanComplete1", "Scan Complete"), 5000);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Logs the failure instead of rethrowing. The finally block still clears the
                    // run flags.
                    LogManager.logError("ctlFeature_Home", "CompleteScan", "", "Function Failure.", ex);
                }
            }
            finally
            {
                // Clears these two flags again after every route. On the ScanIsClean branch this
                // is the second clearing, after the one made before the results screen is shown.
                ScanRunning = false;
                CancelActions = false;
            }
        }
        
        /// <summary>
        /// Resets the scan UI to its idle state. It first clears the run flags and refreshes the
        /// status panel, then stops the progress timer and hides the scan labels and buttons, and
        /// finally shows ScanButton again. Exceptions are logged and not rethrown, so a caller such
        /// as CompleteScan continues with its own steps afterwards.
        /// </summary>
        private void ScanFinished()
        {
            try
            {
                ScanRunning = false;
                CancelActions = false;

                UpdateStatusPanel();

                // The timer is stopped and its Tick handler is removed, so timerScanFudge_Tick no
                // longer runs once the scan is over. If the timer is started again with the
                // handler attached again, it still fires only once per tick.
                if (timerScanFudge != null)
                {
                    timerScanFudge.Stop();
                    timerScanFudge.Tick -= timerScanFudge_Tick;
                }

                lblScanType.Visible = false;

                lblScanCategory.Visible = false;

                lblScanDetail.Visible = false;

                lblScanCount.Visible = false;

                lblScanDetected.Visible = false;

                lblScanDetectedHeader.Visible = false;

                // Runs after the scan labels are hidden and before the pause, cancel and progress
                // controls are hidden.
                ResetScanDisplay();

                cmdScanPause.Visible = false;
                cmdScanCancel.Visible = false;

                panelScanProgress.Visible = true;
                panelScanProgress.Visible = false;

                NotifyIcon();

                // Cleared after the controls are hidden, so no pause or cancel state carries into
                // the next scan.
                ScanPaused = false;
                ScanCancelling = false;

                ScanProgress.Visible = false;

                ScanButton.Visible = true;
            }
            catch (Exception ex)
            {
                LogManager.logError("ctlFeature_Home", "ScanFinished", "", "Function Failure.", ex);
            }
        }
    }
}
