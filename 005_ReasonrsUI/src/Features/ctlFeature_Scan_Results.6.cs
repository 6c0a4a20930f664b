/*
 * Applies fixes to the scan detections the user has checked in listScanResults, records each
 * outcome on the matching entries of scanResults, and saves them through ScanResultManager.
 * GoFixSelectedItems forwards to FixSelectedItems. FixSelectedItems first counts the eligible
 * checked rows with GetItemsToFix, then either warns that nothing was selected or walks the list
 * and marks each result as Fixed or Failed. After the pass it restores the fix button, reports
 * completion, reloads the list if checked rows remain, and raises SelectedItemsFixed.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32.TaskScheduler;
using static Reason.rsEngine.ScanManager;
using Reason.rsEngine.Utilities;
using Reason.rsEngine.Utilities.ApplicationUtils;
using Reason.rsEngine.Utilities.EventLogUtils;
using Reason.rsEngine.Utilities.FileSystemUtils;
using Reason.rsEngine.Utilities.ProcessUtils;
using Reason.rsEngine.Utilities.RegistryUtils;
using Reason.rsEngine.Utilities.ServicesUtils;
using Reason.rsEngine.Utilities.TaskSchedulerUtils;
using Reason.rsEngine.Utilities.WebBrowserUtils;
using Reason.rsEngine.Utilities.WMIUtils;
using Reason.rsUI.IObjectCore;
using Reason.rsUI.Managers;
using Reason.rsUI.Properties;
using Reason.rsUI.Settings;

#endregion

namespace Reason.rsUI.Features
{
    internal partial class ctlFeature_Scan_Results : UserControl
    {
        /// <summary>
        /// Passes the restore-point choice straight through; because FixSelectedItems returns void,
        /// the caller can neither wait for it nor observe its exceptions.
        /// </summary>
        private void GoFixSelectedItems(bool restorepoint)
        {
            FixSelectedItems(restorepoint);
        }

        /// <summary>
        /// Counts rows that are checked and whose Name is not in ScanResultsPendingRemoval, so an
        /// empty list, or one where every checked row is pending, gives 0.
        /// </summary>
        private int GetItemsToFix()
        {
            var count = 0;

            foreach (ListViewItem scanResult in listScanResults.Items)
            {
                if (ScanResultsPendingRemoval.Contains(scanResult.Name)) continue;

                if (scanResult.Checked)
                {
                    count ++;
                    continue;
                }
            }

            return count;
        }

        /// <summary>
        /// The flag is handed to each detection's Fix call; the method also changes labels, panels
        /// and list rows, so in WinForms it has to run on the control's UI thread.
        /// </summary>
        private async void FixSelectedItems(bool restorepoint )
        {
            // The count is taken before anything is fixed, so the log reports how many were
            // selected, not how many succeeded.
            SecurityEvents.LogSecurityMessage(
                "[Advanced Protection] User Fix " + GetItemsToFix().ToString() + " Selected Item(s)");

            // A zero count skips all work and shows a warning instead; that branch returns early,
            // so SelectedItemsFixed is raised only after a fixing pass.
            if (GetItemsToFix() > 0)
            {
                pnlStart.Visible = false;

                var scanDetectionObjects = new List<ScanDetectionObject>();
                // Hiding the fix button during the pass keeps it from being clicked again until
                // the loop has finished.
                btnFixScanResults.Visible = false;

                foreach (ListViewItem listItem in listScanResults.Items)
                {
                    if (listItem.Checked)
                    {
                        lblStatusMessage.Text = "Fixing Selected Items... Please wait..";
                        // Refresh repaints at once, because the loop contains no await and does
                        // not yield to the message loop until it ends.
                        lblStatusMessage.Refresh();

                        Refresh();

                        // Copying the loop variable gives the query its own captured value for
                        // this row.
                        var item1 = listItem;
                        // Matches a detection object to the row by comparing DetectionString with
                        // the row text; FirstOrDefault yields null when nothing matches, and that
                        // row is then left unchanged.
                        var i = (from c in scanDetectionObjects where c.DetectionString == item1.Text select c)
                            .FirstOrDefault();

                        if (i != null)
                        {
                            var resetBrowserProvider =
                                BrowserManager.GetResetBrowserProvider(Settings.Settings.DataPath,
                                    i.Detection);

                            var doResetBrowserProvider =
                                resetBrowserProvider == BrowserManager.ResetBrowserProviders.Yes;

                            var hijackedWebBrowsers =
                                BrowserManager.GetHijackedWebBrowsers(Settings.Settings.DataPath, i.Detection);

                            if (i.Detection != null)
                            {
                                // Fix receives the restore-point flag, and its boolean result
                                // chooses between the Fixed and Failed bookkeeping below.
                                if (i.Fix(restorepoint))
                                {
                                    SecurityEvents.LogSecurityMessage(
                                        "[Advanced Protection] User Successfully Fixed Threat [" +
                                        i.Detection.DetectionName + "]" + " Type: [" + i.DetectionType + "]");

                                    // Every stored result with this detection name is updated, not
                                    // just the first. Severity collapses to two levels: Critical
                                    // stays Critical and any other value becomes High. Approval
                                    // type maps Manual to Manual and anything else to Automatic.
                                    foreach (var scanResult in scanResults)
                                    {
                                        if (scanResult.DetectionName != i.Detection.DetectionName) continue;

                                        scanResult.Severity = i.Severity == DetectionSeverity.Critical
                                            ? ScanResult.ScanThreatSeverity.Critical
                                            : ScanResult.ScanThreatSeverity.High;

                                        scanResult.ScanObjectFixedApprovalType = i.FixApprovalType ==
                                                                                 ScanDetectionObject
                                                                                     .ScanFixApprovalType
                                                                                     .Manual
                                            ? ScanResult.FixApprovalType.Manual
                                            : ScanResult.FixApprovalType.Automatic;

                                        scanResult.FixResolveType = ScanResult.ScanFixResolveType.Fixed;

                                        scanResult.ScanResolveType = ScanResult.ScanFixResolveType.Fixed;
                                        scanResult.ScanObjectFixedReason = "Successfully Removed";
                                        scanResult.ScanResolveTime = DateTime.Now;
                                    }

                                    // Saving right after each fix keeps that outcome on disk even
                                    // if a later row fails.
                                    ScanResultManager.SaveScanResults(Settings.Settings.DataPath, scanResults);
                                    try
                                    {
                                        // The fixed row is removed from the view; any exception
                                        // from the removal or the repaint is written to a crash
                                        // report instead of leaving the method.
                                        listItem.Remove();

                                        Update();
                                    }
                                    catch (Exception ex)
                                    {
                                        Installation.SaveCrashReport(ex);
                                    }
                                }
                                else
                                {
                                    // Failures are logged without the bracketed prefix used for
                                    // successes; matching results get the same severity and
                                    // approval mapping but are marked Failed.
                                    SecurityEvents.LogSecurityMessage(
                                        "User Could Not Fix Threat [" + i.Detection.DetectionName + "]" + " Type: [" +
                                        i.DetectionType + "]");

                                    foreach (var scanResult in scanResults)
                                    {
                                        if (scanResult.DetectionName == i.Detection.DetectionName)
                                        {
                                            scanResult.Severity = i.Severity == DetectionSeverity.Critical
                                                ? ScanResult.ScanThreatSeverity.Critical
                                                : ScanResult.ScanThreatSeverity.High;

                                            scanResult.ScanObjectFixedApprovalType = i.FixApprovalType ==
                                                                                     ScanDetectionObject
                                                                                         .ScanFixApprovalType
                                                                                         .Manual
                                                ? ScanResult.FixApprovalType.Manual
                                                : ScanResult.FixApprovalType.Automatic;

                                            scanResult.ScanResolveType = ScanResult.ScanFixResolveType.Failed;
                                            scanResult.FixResolveType = ScanResult.ScanFixResolveType.Failed;
                                            scanResult.ScanObjectFixedReason = "Removal Failed";
                                            scanResult.ScanResolveTime = DateTime.Now;
                                        }
                                    }

                                    ScanResultManager.SaveScanResults(Settings.Settings.DataPath, scanResults);
                                }
                            }
                        }
                    }
                }

                // One more save after the loop covers the whole pass, including the case where no
                // checked row matched a detection.
                ScanResultManager.SaveScanResults(Settings.Settings.DataPath, scanResults);

                btnFixScanResults.Visible = true;
                pnlStatus.Visible = false;

                lblStatusMessage.Text = "Selected Items were Fixed";
                lblStatusMessage.Refresh();

                // When checked rows are still left, the current context is stored in
                // BackgroundContext before LoadScanResults rebuilds the list.
                if (GetItemsToFix() > 0)
                {
                    BackgroundContext = Thread.CurrentContext;
                    LoadScanResults();
                }

                listScanResults.Update();
                Update();
            }
            else
            {
                MessageBox.Show("No Items Were Selected.", Resources.TitleApplication, MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
                return;
            }

            var e = EventArgs.Empty;
            // Copying the delegate to a local before the null check means a handler removed in
            // between cannot lead to a call on null.
            var i1 = SelectedItemsFixed;
            if (i1 != null) i1(this, e);

            // The button is shown again here too; it was already made visible right after the
            // loop.
            btnFixScanResults.Visible = true;
        }
    }
}
