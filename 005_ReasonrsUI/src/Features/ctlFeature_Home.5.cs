/*
 * Runs the scan view of the home control. StartAScan resets the shared counters and flags,
 * switches the panel from history to progress, starts a 3-second stall timer, raises the
 * Program-wide scan flags and passes the work to ScanRunner. Pause, resume and cancel set the
 * static pause and cancel flags on both ScanManager and FileScanManager and update the tray.
 * Progress text arrives through SafeSetScanPercentage, which cleans the text, marshals label
 * updates to the UI thread and advances currentScanCount. Each method catches its own exceptions
 * and logs them through LogManager.logError instead of rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32.TaskScheduler;
using Reason.rsEngine;
using Reason.rsUI.Managers;
using Reason.rsUICtls;
using Reason.rsUICtls.BaseControls;
using UI = Reason.rsUI.Properties;

namespace Reason.rsUI.Features
{
    public partial class ctlFeature_Home : UserControl
    {
        #region Start Scan Button
        /// <summary>
        /// Prepares the UI and shared state for a new scan of the given type and paths, then starts
        /// it; all resetting happens before ScanRunner so the worker never sees stale counters.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void StartAScan(ScanManager.ScanTypes pScanType, List<string> Paths)
        {
            try
            {
                //Reset UI elements
                currentScanPercent = 0;
                // Gives each scan a fresh, empty detections list instead of the previous scan's
                // list.
                currentCountDetections = new List<string>();
                currentScanCount = 0;
                currentScanMaxCount = 0;
                ScanPaused = false;
                ScanCancelling = false;
                ScanButton.Visible = false;
                ScanProgress.Visible = true;
                // Invalidate forces the newly shown progress control to repaint at once.
                ScanProgress.Invalidate();

                panelScansHistory.Visible = false;

                panelScanProgress.Visible = true;

                //Stop the idle animation while the scan runs
                try
                {
                    // This inner try swallows any failure, so a problem stopping the animation can
                    // never abort the scan start.
                    if (animationManager != null &&
                        animationManager.Animating)
                    {
                        animationManager.Clear();
                        lblScanType.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                    }
                }
                catch
                {
                }

                lblScanType.Visible = true;

                // Scheduled checks come first because Full and Quick each have a scheduled and an
                // unscheduled text. An unscheduled Full scan, CustomSelection and any unlisted
                // type all get the long-running custom text.
                if (pScanType == ScanManager.ScanTypes.Full && ScheduledScan)
                {
                    lblScanType.Text = LanguageManager.TXT(LanguageItemType.Scan,
                        LanguageItemName.lblStartAScanLongRunningScanTypeFull);
                }
                else if (pScanType == ScanManager.ScanTypes.Full)
                {
                    lblScanType.Text = LanguageManager.TXT(LanguageItemType.Scan,
                        LanguageItemName.lblStartAScanLongRunningScanTypeCustom);
                }
                else if (pScanType == ScanManager.ScanTypes.Quick && ScheduledScan)
                {
                    lblScanType.Text = LanguageManager.TXT(LanguageItemType.Scan,
                        LanguageItemName.lblStartAScanShortScanTypeQuick);
                }
                else if (pScanType == ScanManager.ScanTypes.Quick)
                {
                    lblScanType.Text = LanguageManager.TXT(LanguageItemType.Scan,
                        LanguageItemName.lblStartAScanShortScanTypeCustom);
                }
                else if (pScanType == ScanManager.ScanTypes.CustomSelection)
                {
                    lblScanType.Text = LanguageManager.TXT(LanguageItemType.Scan,
                        LanguageItemName.lblStartAScanLongRunningScanTypeCustom);
                }
                else if (pScanType == ScanManager.ScanTypes.Files)
                {
                    lblScanType.Text = LanguageManager.TXT(LanguageItemType.Scan,
                        LanguageItemName.lblStartAScanLongRunningScanTypeFiles);
                }
                else
                {
                    lblScanType.Text =
                        LanguageManager.TXT(LanguageItemType.Scan,
                            LanguageItemName.lblStartAScanLongRunningScanTypeCustom);
                }

                lblScanCount.Visible = true;
                lblScanCount.Text = LanguageManager.TXT(LanguageItemType.Scan,
                    LanguageItemName.lblStartAScanStarted0Scanned1Of2Categories0ScannedFiles1Categories2);
                // Only the ":1:" token is filled in here, with 0; any other tokens in the text are
                // left as they are.
                lblScanCount.Text = lblScanCount.Text.Replace(@":1:", "0");

                lblScanCategory.Visible = true;
                lblScanCategory.Text = LanguageManager.TXT(LanguageItemType.Scan,
                    LanguageItemName.lblStartAScanFindingAllAccessibleFilesOnDrives);

                lblScanDetail.Visible = true;
                lblScanDetail.Text = "";

                lblScanDetectedHeader.Visible = true;
                lblScanDetected.Visible = true;
                lblScanDetected.Text = "0";

                cmdScanCancel.Visible = true;
                cmdScanCancel.Enabled = true;
                cmdScanCancel.Image = UI.Resources.icon_cancel_scan_gray;
                // BringToFront puts the cancel and pause buttons on top of overlapping controls in
                // the z-order.
                cmdScanCancel.BringToFront();

                cmdScanPause.Visible = true;
                cmdScanPause.Enabled = true;
                cmdScanPause.Image = UI.Resources.icon_pause_scan_gray;
                cmdScanPause.BringToFront();

                ScanProgressControl();

                // The tray is reset only when the main form exists and is not disposed.
                if (Program.ofrmMain != null && !Program.ofrmMain.IsDisposed)
                {
                    Program.ofrmMain.ResetTray();
                }

                //Check every 3 seconds whether progress has stalled for more than 45 seconds
                timerScanFudge = new System.Windows.Forms.Timer();
                // A Windows Forms timer raises Tick on the UI thread, so its handler can touch
                // controls directly. Every call creates and subscribes a new timer instance.
                timerScanFudge.Interval = 3000;
                timerScanFudge.Tick += timerScanFudge_Tick;
                timerScanFudge.Start();

                //Enable scanning
                Program.IsWorking = true;
                // These Program flags are set before ScanRunner, so they are already in place when
                // the worker thread starts.
                Program.SetScanInProgress(true);
                Program.SetScanSavingTmpForUI(false);
                Program.SetScanDetectionCount(0);

                // ScanRunner runs the pre-scan steps and the scan on a thread-pool thread so the form
                // stays responsive; it logs its own errors.
                ScanRunner(pScanType, Paths);
            }
            catch (Exception ex)
            {
                // A failure here is only logged, so the UI can be left half switched to the scan
                // view.
                LogManager.logError(sourceFile, MethodBase.GetCurrentMethod().Name, "", "", ex);
            }
        }
        #endregion

        #region Fudge progress
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void timerScanFudge_Tick(object sender, EventArgs e)
        {
            try
            {
                // The stall check is skipped while the scan is paused or no scan is running.
                if (ScanManager.IsScanning &&
                    !ScanPaused)
                {
                    //How long since we got the percent change
                    DateTime then = DateTime.Now;
                    // lastScanProgressPercentTime holds DateTime ticks, so subtracting it from the
                    // current ticks gives the time since the last real percent change.
                    TimeSpan elapsedTime = new TimeSpan(then.Ticks - lastScanProgressPercentTime);
                    // Example: at 40% with the last change 50 s ago, the percentage becomes 41.
                    // Nothing happens at 0% (not started yet), at 99% or above, or when no
                    // timestamp has been recorded. The bump can repeat on every 3-second tick
                    // while these conditions hold.
                    if (currentScanPercent > 0 &&
                        lastScanProgressPercentTime > 0 &&
                        currentScanPercent < 99 &&
                        elapsedTime.TotalSeconds > 45)
                    {
                        //Fake a 1% progress increase
                        SafeSetScanPercentage(currentScanPercent + 1);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.logError(sourceFile, MethodBase.GetCurrentMethod().Name, "", "", ex);
            }
        }
        #endregion

        #region Cancel
        //Cancel Scan
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ScanButtonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Covers both the normal scan and the bulk file scan.
                if (ScanManager.IsScanning || FileScanManager.IsBulkScanning)
                {
                    // The scan is paused while the dialog is open. Passing true keeps the pause
                    // icon, so the button does not switch to play during the question.
                    if (!ScanManager.pauseScan)
                    {
                        //Pause while asking
                        scanButtonStop(true);
                    }

                    // The three message lines are joined with newlines. Button2 (No) is the
                    // default, so pressing Enter keeps the scan going.
                    DialogResult confirm = Program.ofrmMain.ShowMessage(string.Join(Environment.NewLine, new string[]
                        {LanguageManager.TXT(LanguageItemType.Scan,
                                LanguageItemName.msgScanCancelConfirmBeforeCancelMsg1_FullScan),
                            LanguageManager.TXT(LanguageItemType.Scan,
                                LanguageItemName.msgScanCancelConfirmBeforeCancelMsg2_CancelScan),
                            LanguageManager.TXT(LanguageItemType.Scan,
                                LanguageItemName.msgScanCancelConfirmBeforeCancelMsg3_ResumeScan)
                        }),
                        LanguageManager.TXT(LanguageItemType.Scan,
                            LanguageItemName.msgScanCancelConfirmBeforeCancelTitle),
                        MessageBoxButtons.YesNo,
                        MessageBoxDefaultButton.Button2, MessageBoxIcon.Question, false);
                    // Any answer other than Yes, including closing the dialog, calls
                    // scanButtonResume, even if the scan was already paused before the click.
                    if (confirm != DialogResult.Yes)
                    {
                        //Resume scan
                        scanButtonResume();
                        return;
                    }

                    ForceCancelScan();
                }
            }
            catch (Exception ex)
            {
                LogManager.logError(sourceFile, MethodBase.GetCurrentMethod().Name, "", "", ex);
            }
        }

        /// <summary>
        /// Restores the idle view and then sets the cancel flags. The cancel flags are set last,
        /// after the pause flags are cleared and the UI has repainted.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ForceCancelScan()
        {
            try
            {
                ScanPaused = true;
                ScanCancelling = true;

                // The pause flags are cleared first, so the workers are no longer held paused when
                // the cancel flags are raised below.
                ScanManager.pauseScan = false;
                FileScanManager.pauseBulkScan = false;

                lblScanCategory.Text = LanguageManager.TXT(LanguageItemType.Scan, LanguageItemName.PleaseWaitTerminating);
                lblScanDetail.Text = "";

                lblScanType.Visible = false;
                lblScanCategory.Visible = false;
                lblScanDetail.Visible = false;
                lblScanCount.Visible = false;
                lblScanDetected.Visible = false;
                lblScanDetectedHeader.Visible = false;

                ResetScanDisplay();

                cmdScanPause.Visible = false;
                cmdScanCancel.Visible = false;

                panelScanProgress.Visible = true;
                panelScanProgress.Visible = false;

                // ScanPaused and ScanCancelling are true only while this teardown runs, and are
                // reset before the cancel request is sent.
                ScanPaused = false;
                ScanCancelling = false;

                ScanProgress.Visible = false;
                ScanButton.Visible = true;
                // DoEvents handles pending window messages, so the restored scan button is painted
                // before the engines are told to cancel.
                Application.DoEvents();

                ScanManager.cancelScan = true;
                FileScanManager.cancelBulkScan = true;
            }
            catch (Exception ex)
            {
                LogManager.logError(sourceFile, MethodBase.GetCurrentMethod().Name, "", "", ex);
            }
        }
        #endregion

        #region Scan Pause
        //Pause Scan
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void cmdScanPause_Click(object sender, EventArgs e)
        {
            try
            {
                // ScanManager.pauseScan, not the local ScanPaused, decides whether this click
                // resumes or pauses.
                if (ScanManager.pauseScan)
                {
                    scanButtonResume();
                }
                else
                {
                    scanButtonStop(false);
                }
            }
            catch (Exception ex)
            {
                LogManager.logError(sourceFile, MethodBase.GetCurrentMethod().Name, "", "", ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnScanStopped()
        {
            try
            {
                ScanPaused = false;

                // The disposal check avoids calling Invoke on a disposed control. Invoke blocks
                // until ScanFinished has run on the UI thread.
                if (!IsDisposed)
                {
                    Invoke(new MethodInvoker(ScanFinished));
                }
            }
            catch (Exception ex)
            {
                LogManager.logError(sourceFile, MethodBase.GetCurrentMethod().Name, "", "", ex);
            }
        }

        /// <summary>
        /// pKeepPauseIcon is true only on the cancel-confirmation path; a normal pause click passes
        /// false and shows the play icon.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void scanButtonStop(bool pKeepPauseIcon)
        {
            try
            {
                ScanPaused = true;

                Program.SetScanPaused(true);

                if (!pKeepPauseIcon)
                {
                    cmdScanPause.Image = UI.Resources.icon_play_gray;
                    // DoEvents repaints the new icon before the engine pause flags are set.
                    Application.DoEvents();
                }

                // Both engines are paused whichever kind of scan is running.
                ScanManager.pauseScan = true;
                FileScanManager.pauseBulkScan = true;

                UpdateScanStatus();
                Program.ofrmMain.SetTrayPaused();
            }
            catch (Exception ex)
            {
                LogManager.logError(sourceFile, MethodBase.GetCurrentMethod().Name, "", "", ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void scanButtonResume()
        {
            try
            {
                // The reverse of scanButtonStop: it clears the same flags, restores the pause icon
                // and puts the tray back to scanning.
                ScanPaused = false;

                Program.SetScanPaused(false);

                cmdScanPause.Image = UI.Resources.icon_pause_gray;
                Application.DoEvents();

                ScanManager.pauseScan = false;
                FileScanManager.pauseBulkScan = false;

                UpdateScanStatus();
                Program.ofrmMain.SetTrayScanning();
            }
            catch (Exception ex)
            {
                LogManager.logError(sourceFile, MethodBase.GetCurrentMethod().Name, "", "", ex);
            }
        }
        #endregion

        #region Update Scan Progress

        // --------------------------
        // Updates progress
        // --------------------------
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SafeSetScanPercentage(int percentage, string details)
        {
            try
            {
                if (ScanPaused)
                {
                    return;
                }

                // A null details value throws here and ends up only logged.
                details = details.Replace(Environment.NewLine, " ").Trim();

                //Remove the delimited part of details
                int firstIndex = details.IndexOf("\"");
                if (firstIndex > -1)
                {
                    int lastIndex = details.IndexOf("\"", firstIndex + 1);
                    // Because the search starts after firstIndex, this test fails only when no
                    // closing quote is found (-1).
                    if (lastIndex > firstIndex)
                    {
                        details = details.Remove(firstIndex, lastIndex + 1 - firstIndex).Trim();
                    }
                }

                if (details.Length > 0 && !IsDisposed)
                {
                    // Invoke runs the label update on the UI thread and waits for it to finish.
                    lblScanDetail.Invoke(new MethodInvoker((() => lblScanDetail.Text = details)));
                }

                // The percentage is set even when the cleaned text is empty.
                SafeSetScanPercentage(percentage);

                if (details.Length > 0)
                {
                    // For Files scans, the count follows the engine's ScanCount with a floor of 1,
                    // and is also 1 when there are no results. With a known maximum the count is
                    // only capped, never raised. Otherwise each message adds 2; for example, 4
                    // becomes 6.
                    if (SelectedScanType == ScanManager.ScanTypes.Files)
                    {
                        currentScanCount = Math.Max(ScanManager.currentScanResults != null
                            ? ScanManager.currentScanResults.ScanCount
                            : 1, 1);
                    }
                    else if (currentScanMaxCount > 0)
                    {
                        currentScanCount = Math.Min(currentScanMaxCount, currentScanCount);
                    }
                    else
                    {
                        currentScanCount += 2;
                    }

                    if (!IsDisposed)
                    {
                        lblScanCount.Invoke(new MethodInvoker(UpdateScanCountLabel));
                    }
                }

                // The status refresh runs whether or not any detail text was shown.
                UpdateScanStatus();
            }
            catch (Exception ex)
            {
                LogManager.logError(sourceFile, MethodBase.GetCurrentMethod().Name, "", "ugh", ex);
            }
        }
        #endregion
    }
}
