/*
 * Runs a scan on a thread-pool worker after a chain of preparation stages: checking the web API
 * connection, refreshing signatures, refreshing the whitelist, then logging a start event and
 * calling ScanManager.scan. The stages share a local cancelled flag, set from ScanCancelling, so a
 * cancel skips the remaining stages. Each stage has its own try/catch, so a failure is logged and
 * the next stage still runs. Label updates are posted to the UI thread with BeginInvoke and
 * skipped once the control is disposed. At the end the Program scan flags are cleared, queue marks
 * are cleared for a queued scan, and CompleteScan runs on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32.TaskScheduler;
using Reason.rsEngine;
using Reason.rsUI.Managers;

namespace Reason.rsUI.Features
{
    public partial class ctlFeature_Home : UserControl
    {
        /// <summary>
        /// Returns at once, because all work is queued to the thread pool. ScanType and Paths reach
        /// ScanManager.scan, but the queue cleanup at the end iterates the ScanPaths field, not
        /// Paths.
        /// </summary>
        internal void ScanRunner(ScanManager.ScanTypes ScanType, List<String> Paths)
        {
            System.Threading.ThreadPool.QueueUserWorkItem(delegate
            {
                try
                {
                    // Once true, the later stages are skipped, but the flag reset and CompleteScan
                    // at the end still run.
                    Boolean cancelled = false;
                    try
                    {
                        APIManager.canConnectToAPI_Errors State_APIConnection_Error = 0;
                        // The initial value only satisfies definite assignment: every pass that
                        // reaches the while condition has set result from a dialog.
                        DialogResult result = DialogResult.Abort;
                        // Repeats only when the user picks Retry. Ignore leaves the loop and the
                        // run continues without an API connection.
                        do
                        {
                            // Cancellation is checked before each connection attempt and again
                            // after it.
                            if (ScanCancelling) { cancelled = true; break; }
                            if (!IsDisposed)
                                lblScanCategory.BeginInvoke(new MethodInvoker(delegate() { lblScanCategory.Text = LanguageManager.GetTextString("scanform_statuslabel_checkingwebapi"); }));
                            // A successful connection leaves the loop, skipping the error handling
                            // below.
                            if (APIManager.canConnectToAPI(out State_APIConnection_Error, silent: false, resetAllowance: true)) break;
                            if (ScanCancelling) { cancelled = true; break; }
                            if (Manager.DebugMode) LogManager.logDebugEvent("Important", "Can not connect to the API with error: " + State_APIConnection_Error);

                            // In quiet mode no dialog is shown. The first failure ends the run and
                            // returns to Home without calling CompleteScan.
                            if (Program.QuiteMode)
                            {
                                Program.IsWorking = false;
                                Program.AllowScanLoop = false;
                                Program.initScanLoop = false;
                                if (!IsDisposed)
                                    this.Invoke(new MethodInvoker(() => { ScanFinished(); Program.setActiveForm(frmMain.Features.Home, null); }));
                                return;
                            }
                            else if (State_APIConnection_Error == APIManager.canConnectToAPI_Errors.Timeout)
                            {
                                // A timeout gets its own message text, but it shares the title
                                // with the other errors.
                                result = Program.ofrmMain.ShowMessage(LanguageManager.GetTextString("maindialog_error_apischeckerror_message"), LanguageManager.GetTextString("maindialog_error_apischeckerror_title"), MessageBoxButtons.AbortRetryIgnore, MessageBoxDefaultButton.Button1, MessageBoxIcon.Error, false);
                            }
                            else
                            {
                                result = Program.ofrmMain.ShowMessage(LanguageManager.GetTextString("maindialog_error_apiconnectionerror_message"), LanguageManager.GetTextString("maindialog_error_apischeckerror_title"), MessageBoxButtons.AbortRetryIgnore, MessageBoxDefaultButton.Button1, MessageBoxIcon.Error, false);
                            }
                            // For example, if the user picks Abort, the flags are cleared,
                            // ScanFinished runs and the method returns, so signatures, the scan
                            // itself and CompleteScan are all skipped.
                            if (result == DialogResult.Abort || result == DialogResult.Cancel)
                            {
                                Program.IsWorking = false;
                                Program.AllowScanLoop = false;
                                Program.initScanLoop = false;
                                if (!IsDisposed)
                                    this.Invoke(new MethodInvoker(() => { ScanFinished(); Program.setActiveForm(frmMain.Features.Home, null); }));
                                return;
                            }
                        } while (result == DialogResult.Retry);
                    }
                    catch (Exception ex) { LogManager.logError("Main", "ctlFeature_Home", "ThreadManager_ThreadCallBack", "Can not connect to the web API.", ex); }

                    // Also reached after a logged exception in the API stage, since that catch
                    // leaves cancelled unchanged.
                    if (!cancelled)
                    {
                        try
                        {
                            cancelled = ScanCancelling;
                            if (!cancelled)
                            {
                                if (!IsDisposed)
                                    lblScanCategory.BeginInvoke(new MethodInvoker(delegate() { lblScanCategory.Text = LanguageManager.GetTextString("scanform_statuslabel_checkingsignatures"); }));
                                // The label first shows the checking text, and it changes to the
                                // updating text only when shouldCheckSignatures says an update is
                                // due.
                                if (SignatureManager.shouldCheckSignatures())
                                {
                                    if (!IsDisposed)
                                        lblScanCategory.BeginInvoke(new MethodInvoker(delegate() { lblScanCategory.Text = LanguageManager.GetTextString("scanform_statuslabel_updatingsignatures"); }));
                                    SignatureManager.updateSignatures(silent: false, excludeWhitelist: true);
                                    // The version is read after the update and captured by the
                                    // closure, so the label shows the version that is current
                                    // after updating.
                                    long version = SignatureManager.getSignaturesVersion();
                                    if (!IsDisposed)
                                        lblScanCategory.BeginInvoke(new MethodInvoker(delegate() { ShowSignaturesVersion(version); }));
                                    Thread.Sleep(1000);
                                }
                            }
                        }
                        catch (Exception ex) { LogManager.logError("Main", "ctlFeature_Home", "ScanRunner", "Can not update the signatures.", ex); }
                    }

                    if (!cancelled)
                    {
                        try
                        {
                            cancelled = ScanCancelling;
                            // The whitelist is considered only when Program.IsICB or
                            // WhitelistManager.EnableWhitelist is true.
                            if (!cancelled && (Program.IsICB || WhitelistManager.EnableWhitelist))
                            {
                                // A refresh is due when the file is missing or the last update is
                                // more than seven days old. A refresh 8 days ago gives TotalDays 8
                                // > 7, so it refreshes; one exactly 7.0 days ago does not.
                                if (!File.Exists(GlobalLists.GlobalListsFilePath("Whitelist")) || (DateTime.Now - Settings.getSettingDateTime("WhitelistUpdate")).TotalDays > 7)
                                {
                                    // Without an Active subscription the refresh is skipped and
                                    // the timestamp is left alone, so the check repeats on the
                                    // next scan.
                                    if (rsUtils.SubscriptionManager.getSubscriptionStatus() == rsUtils.SubscriptionManager.SubscriptionStatuses.Active)
                                    {
                                        if (!IsDisposed)
                                            lblScanCategory.BeginInvoke(new MethodInvoker(delegate() { lblScanCategory.Text = LanguageManager.GetTextString("scanform_statuslabel_downloadingwhitelist"); }));
                                        APIManager.updateWhitelist();
                                        // The timestamp is written only after updateWhitelist
                                        // returns. If it throws, the catch skips this line and the
                                        // refresh is attempted again next time.
                                        Settings.setSetting("WhitelistUpdate", DateTime.Now);
                                    }
                                }
                            }
                        }
                        catch (Exception ex) { LogManager.logError("Main", "ctlFeature_Home", "ScanRunner", "Can not acquire and/or create signatures for the whitelist.", ex); }
                    }

                    if (!cancelled)
                    {
                        try
                        {
                            // Reads ScanCancelling directly and does not update cancelled.
                            if (!ScanCancelling)
                            {
                                // The start event carries only the scan type name, zeroed
                                // counters, the program version and the active features.
                                rsUtils.EventLogManager.EventLog STAT_StartScanEventLog = new rsUtils.EventLogManager.EventLog(
                                "START_SCAN",
                                "",
                                "",
                                "",
                                ScanType.ToString(),
                                0, 0, 0, 0, 0, 0, 0,
                                Program.CurrentVersion,
                                ConfigurationManager.FeaturesActive);
                                rsUtils.EventLogManager.addQueuedEventLog(STAT_StartScanEventLog);

                                // Recorded before the scan runs, so the type is kept even if the
                                // scan throws.
                                Program.setLastScanType(ScanType);
                                // Archive scanning is on only when the setting is exactly "true".
                                // The comparison is case-sensitive, so "True" turns it off.
                                ScanManager.scan(ScanType, Paths, Settings.getSettingString("scan_archives") == "true", false, true, ScheduledScan);
                            }
                        }
                        catch (Exception ex) { LogManager.logError("Main", "ScanManager", "ScanRunner", "START_SCAN", ex); }
                    }

                    // These flags are cleared on every path that reaches here, whether the run was
                    // cancelled, failed at a stage, or scanned.
                    Program.IsWorking = false;
                    Program.AllowScanLoop = false;
                    Program.initScanLoop = false;
                    try
                    {
                        // Only a queue-driven scan clears its targets' handled marks in the queue (so they
                        // can be queued again), and only after the scan call has returned.
                        if (ScanQueueScan)
                        {
                            // The null and empty check keeps the loop from failing when no targets
                            // were recorded.
                            if (ScanPaths != null && ScanPaths.Count > 0)
                            {
                                foreach (String Path in ScanPaths)
                                {
                                    ScanQueueManager.ClearScanQueueHandled(Path);
                                }
                            }
                        }
                    } catch (Exception ex) { LogManager.logError("Main", "ScanManager", "ScanRunner", "Can not remove finished scanning targets from the scan queue.", ex); }

                    // Invoke blocks this worker until CompleteScan has run on the UI thread, so
                    // completion handling finishes before the pool thread ends.
                    if (!IsDisposed) this.Invoke(new DelegateScanComplete(CompleteScan));
                }
                catch (Exception ex) { LogManager.logError("Main", "ScanManager", "ScanRunner", "Can not finish the scan.", ex); }
            });
        }
    }
}
