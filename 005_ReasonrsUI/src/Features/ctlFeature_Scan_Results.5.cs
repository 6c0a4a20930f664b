/*
 * Part of a Windows Forms control that lists scan results: a background reminder that may show a
 * localized message box shortly after a scan ends, plus small helpers that switch list scrolling,
 * the progress bar, the quarantine button, the header checkbox, panels and the checked-count
 * label. showScanReminder takes an object state parameter, so it can be handed to a callback
 * delegate, and it logs any exception instead of letting it escape.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using Reason.rsEngine;
using Reason.rsUI.Managers;

namespace Reason.rsUI.Features
{
    internal partial 
    class ctlFeature_Scan_Results : System.Windows.Forms.UserControl
    {
        private void showScanReminder(object state)
        {
            try
            {
                // Waits 300 ms before preparing the results so the reminder does not fire at once.
                Thread.Sleep(300);
                prepareScanResults();

                // Quick and Custom scans share one path and Full scans have their own; any other
                // scan type shows nothing.
                if (ScanResults.ScanType == ScanManager.ScanTypes.Quick || ScanResults.ScanType == ScanManager.ScanTypes.Custom)
                {
                    // Continues only when the stored setting matches the results id, ignoring
                    // case.
                    if (!equalsText(readSetting(""), ScanResults.id, StringComparison.OrdinalIgnoreCase))
                        return;

                    DateTime now = DateTime.Now;
                    // Elapsed time comes from raw ticks: a scan that ended 3 minutes ago gives 3 <
                    // 5 and proceeds, while 5 or more minutes returns; an end date later than now
                    // gives a negative span, which also passes.
                    TimeSpan elapsed = new TimeSpan(now.Ticks - ScanResults.ScanEndDate.Ticks);
                    if (!(elapsed.TotalMinutes < 5d))
                        return;

                    if (readSetting("").Length != 0)
                        return;

                    // No detections means no reminder.
                    int detectionCount = countDetections(ScanResults);
                    if (detectionCount <= 0)
                        return;

                    // Pauses a further 500 ms, then checks whether the reminder is suppressed
                    // before showing it.
                    Thread.Sleep(500);
                    if (isReminderSuppressed())
                        return;

                    // The text form depends on whether detectionCount is exactly 1.
                    showMessageBox(getParentForm(this),
                        concatText(
                            LanguageManager.getString("", buildText("", detectionCount == 1 ? "" : "", "")),
                            "",
                            LanguageManager.getString("", ""),
                            ""),
                        LanguageManager.getString("", ""),
                        MessageBoxButtons.OK, MessageBoxDefaultButton.Button1, MessageBoxIcon.Asterisk, false);

                    writeSetting("", "");
                }
                else if (ScanResults.ScanType == ScanManager.ScanTypes.Full)
                {
                    DateTime now = DateTime.Now;
                    TimeSpan elapsed = new TimeSpan(now.Ticks - ScanResults.ScanEndDate.Ticks);
                    if (!(elapsed.TotalMinutes < 5d))
                        return;

                    // Full scans remind only when there are files to rescan.
                    int rescanCount = getCount(ScanResults.getRescanFiles());
                    if (rescanCount <= 0)
                        return;

                    string message = LanguageManager.getString("", "");
                    // The default message is replaced when no rescan is pending.
                    if (!isRescanPending())
                        message = LanguageManager.getString("", "");

                    showTimedMessageBox(getParentForm(this), message, LanguageManager.getString("", ""),
                        MessageBoxButtons.OK, MessageBoxDefaultButton.Button1, MessageBoxIcon.Asterisk, false, 2500);
                }
            }
            catch (Exception ex)
            {
                LogManager.logError("", "", "", "", ex);
            }
        }

        private void disableListScrolling()
        {
            listScanResults.Scrollable = false;
        }

        private void showProgressBar()
        {
            progressBar.Visible = true;
        }

        private void enableListScrolling()
        {
            // Refreshes the custom scroll bar before turning list scrolling back on.
            refreshScrollBar(ctlVScrollBar);
            listScanResults.Scrollable = true;
        }

        private void enableQuarantineButton()
        {
            cmdQuarantine.Enabled = true;
        }

        private void enableHeaderCheckBox()
        {
            ckHeader.Enabled = true;
        }

        private void hideProgressBar()
        {
            progressBar.Visible = false;
        }

        private void updateCheckedCounts()
        {
            int checkedCount = countCheckedItems();
            int totalCount = countItems();
            // Fills two placeholders in the localized template, one with the checked count and one
            // with the total count.
            lblCheckedCounts.Text = replaceText(replaceText(LanguageManager.getString("", ""), "", checkedCount.ToString()), "", totalCount.ToString());
            lblCheckedCounts.Visible = true;
        }

        private void showAllRemovedPanel()
        {
            panelScanResults.Visible = false;
            panelAllRemoved.Visible = true;
        }

        /// <summary>
        /// True only for detections whose object type is Browser.
        /// </summary>
        private static bool isBrowserDetection(ScanManager.ScanDetectionObject detection)
        {
            return detection.ObjectType == ScanManager.ScanDetectionObject.ObjectTypes.Browser;
        }
    }
}
