/*
 * Fills the home screen's status boxes for protection, detections and scan history from engine
 * state and localized strings. Each update method returns early in the designer or while the
 * control is hidden. It then works out header, details, colour and icon values, and writes each
 * one to its control, going through Invoke whenever the caller is off the control's UI thread.
 * Failures are reported to ExceptionManager under a section tag and then swallowed. In the
 * detections-and-scans method, separate try blocks keep a failure in one section from skipping the
 * next. updateStatusBoxContent moves itself onto the UI thread before handing off to
 * refreshStatusBoxContent.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Automation;
using Reason;
using Reason.rsUICtls;
using Reason.rsUICtls.ComponentModel;
using Reason.rsUICtls.BaseControls;
using Reason.rsUI.Managers;
using Reason.rsEngine;
using static Reason.rsEngine.ScanManager;
using Reason.rsEngine.Utilities;
using Reason.rsEngine.Detections;
using Reason.rsEngine.Protection;
using Reason.rsEngine.Subscription;
using Reason.rsUtils;
using Microsoft.Win32.TaskScheduler;

namespace Reason.rsUI.Features
    {
    public partial class ctlFeature_Home : UserControl
        {

        /// <summary>
        /// Picks one of two protection states from the local connector's pending alerts and pushes
        /// the matching header, colour, details, link text and icon to the protection box. Each
        /// control is checked for InvokeRequired on its own, so the method can be called from any
        /// thread.
        /// </summary>
        private void updateProtectionStatus()
            {
            try //protection
                {
                // In the designer there is no running program or connector to query, so nothing is
                // drawn.
                if (DesignMode)
                    return;

                // A hidden home control skips the work. Its labels keep their previous text until
                // the next call made while it is visible.
                if (!this.Visible)
                    return;

                string header, details, action;
                Color statuscolor;
                bool hasPendingAlert;

                // Defaults are set before branching because every value is captured by the Invoke
                // delegates below and must be definitely assigned. action stays empty unless the
                // no-pending-alert branch sets it.
                header = string.Empty;
                details = string.Empty;
                statuscolor = ColorTable.ColorFaceOnWhiteDefault;
                action = string.Empty;
                hasPendingAlert = false;

                var conn = Program.LocalConnector;
                var pend = conn.Listeners.getPendingAlerts();
                // Count() enumerates the pending alerts. Any count of one or more selects the
                // pending-approval text with the default colour and no action text.
                if (pend.Count() > 0)
                    {
                    hasPendingAlert = true;
                    header = rsLocalizer.getString(@"@lblStatus_Protection_XXYouHaveOnePendingApproval");
                    details = rsLocalizer.getString(@"@lblStatus_Protection_YYReviewPendingAlerts");
                    statuscolor = ColorTable.ColorFaceOnWhiteDefault;
                    }
                else
                    {
                    // With no pending alerts the box shows the unprotected header in the risk
                    // colour, plus an action string that becomes the link text.
                    hasPendingAlert = false;
                    header = rsLocalizer.getString(@"@lblStatus_Protection_XXYouAreUnprotected");
                    details = rsLocalizer.getString(@"@lblStatus_Protection_YYClickToTurnOnProtection");
                    statuscolor = ColorTable.ColorRisk;
                    action = rsLocalizer.getString(@"@lblStatus_Protection_ActionText");
                    }

                // Invoke is synchronous, so the captured header and statuscolor are applied before
                // the method moves on to the next control.
                if (!lblProtectionHeader.InvokeRequired)
                    {
                    lblProtectionHeader.Text = header;
                    lblProtectionHeader.ForeColor = statuscolor;
                    }
                else
                    {
                    lblProtectionHeader.Invoke(new MethodInvoker(
                        delegate ()
                        {
                        lblProtectionHeader.Text = header;
                        lblProtectionHeader.ForeColor = statuscolor;
                        }));
                    }

                if (!lblProtectionDetails.InvokeRequired)
                    {
                    lblProtectionDetails.Text = details;
                    }
                else
                    {
                    lblProtectionDetails.Invoke(new MethodInvoker(
                        delegate ()
                        {
                        lblProtectionDetails.Text = details;
                        }));
                    }

                if (!lnkProtection.InvokeRequired)
                    {
                    lnkProtection.Text = action;
                    // The non-short-circuit & evaluates both operands. The link is visible only
                    // when action text exists and the current user is an admin, so it is always
                    // hidden in the pending-alert case, where action is empty.
                    lnkProtection.Visible = ((action.Length > 0) & UIManager.CurrentUserIsAdmin);
                    }
                else
                    {
                    lnkProtection.Invoke(new MethodInvoker(
                        delegate ()
                        {
                        lnkProtection.Text = action;
                        lnkProtection.Visible = ((action.Length > 0) & UIManager.CurrentUserIsAdmin);
                        }));
                    }

                // The icon follows hasPendingAlert alone. Pending alerts get the red image and
                // every other case gets the clean image.
                if (hasPendingAlert)
                    {
                    if (!pictProtection.InvokeRequired)
                        {
                        UIManager.setManagedImageKeep(pictProtection, global::rsUI.Properties.Resources.zi_av_red64p);
                        }
                    else
                        {
                        pictProtection.Invoke(new MethodInvoker(
                            delegate ()
                            {
                            UIManager.setManagedImageKeep(pictProtection, global::rsUI.Properties.Resources.zi_av_red64p);
                            }));
                        }

                    }
                else
                    {
                    if (!pictProtection.InvokeRequired)
                        {
                        UIManager.setManagedImageKeep(pictProtection, global::rsUI.Properties.Resources.TracklightProtectedClean_64x64);
                        }
                    else
                        {
                        pictProtection.Invoke(new MethodInvoker(
                            delegate ()
                            {
                            UIManager.setManagedImageKeep(pictProtection, global::rsUI.Properties.Resources.TracklightProtectedClean_64x64);
                            }));
                        }

                    }
                }
            catch (Exception e)
                {
                // Reported under the protection section tag so the log shows which status box
                // failed.
                ExceptionManager.Report(this.GetType().Name, this.Name, @"updateStatusBoxContent.protection", Reason.Severity.Error, e);
                }
            }

        /// <summary>
        /// Opens the protection settings feature with no extra argument. The link is only visible
        /// to admins when the unprotected text is showing.
        /// </summary>
        private void lnkProtection_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
            {
            UIManager.showFeature(frmMain.Features.Settings_Protection, null);
            }

        /// <summary>
        /// Builds the detections box, then the last-scan and next-scan lines, in two independently
        /// guarded sections. A failure in the detections part is reported and the scan part still
        /// runs.
        /// </summary>
        private void updateDetectionsAndScansStatus()
            {
            try
                {
                if (DesignMode)
                    return;

                if (!this.Visible)
                    return;

                string header, details;
                Color statuscolor;

                header = string.Empty;
                details = string.Empty;
                statuscolor = ColorTable.ColorFaceOnWhiteDefault;

                // unreadCount stays 0 when the user lacks detections access, which later selects
                // the white detections icon.
                int unreadCount = 0;
                DateTime LastScanAny = DateTime.MinValue;
                ScanResults.getLastScanResultsID(ref LastScanAny);

                try //detection
                    {
                    // Without access to the detections engine, no detection count is read and the
                    // box shows that detections are off, in the default colour.
                    if (!Program.CurrentUser.HasAccess(ModuleItems.DetectionsEngine.EngineDetections))
                        {
                        statuscolor = ColorTable.ColorFaceOnWhiteDefault;
                        header = rsLocalizer.getString(@"@lblStatus_Detections_HaveNotLookedAround");
                        details = rsLocalizer.getString(@"@lblStatus_Detections_DetectionsAreOff");
                        }
                    else
                        {
                        unreadCount = Program.LocalConnector.Detections.countUnreadNormalizedDetections();

                        // Any unread normalized detection switches the header to the risk colour.
                        // The wording then depends on how many there are.
                        if (unreadCount > 0)
                            {
                            statuscolor = ColorTable.ColorRisk;
                            header = rsLocalizer.getString(@"@lblStatus_Detections_YouHaveNewDetections");
                            // Counts above one use the formatted message. For example, 3 unread
                            // passes "3" into the template, while exactly 1 uses the fixed
                            // single-message string.
                            if (unreadCount > 1)
                                {
                                details = rsLocalizer.getStringFormat(@"@lblStatus_Detections_YouHaveNewDetectionsXX", unreadCount.ToString());
                                }
                            else
                                {
                                details = rsLocalizer.getString(@"@lblStatus_Detections_MessageXX");
                                }
                            }
                        else
                            {
                            // Zero unread detections with access granted shows the
                            // nothing-detected text in the default colour.
                            statuscolor = ColorTable.ColorFaceOnWhiteDefault;
                            header = rsLocalizer.getString(@"@lblStatus_Detections_HaveNotLookedAround");
                            details = rsLocalizer.getString(@"@lblStatus_Detections_NothingWasDetectedPlease");
                            }
                        }

                    if (!lblDetectionsHeader.InvokeRequired)
                        {
                        lblDetectionsHeader.Text = header;
                        lblDetectionsHeader.ForeColor = statuscolor;
                        }
                    else
                        {
                        lblDetectionsHeader.Invoke(new MethodInvoker(
                            delegate ()
                            {
                            lblDetectionsHeader.Text = header;
                            lblDetectionsHeader.ForeColor = statuscolor;
                            }));
                        }

                    if (!lblDetectionsDetails.InvokeRequired)
                        {
                        lblDetectionsDetails.Text = details;
                        }
                    else
                        {
                        lblDetectionsDetails.Invoke(new MethodInvoker(
                            delegate ()
                            {
                            lblDetectionsDetails.Text = details;
                            }));
                        }

                    // The icon keys off the same unread count. Any nonzero count gives the red
                    // image, and zero, including the no-access case, gives the white one.
                    if (unreadCount != 0)
                        {
                        if (!pictDetections.InvokeRequired)
                            {
                            UIManager.setManagedImageKeep(pictDetections, global::rsUI.Properties.Resources.Taskbar_Discovery_red64p);
                            }
                        else
                            {
                            pictDetections.Invoke(new MethodInvoker(
                                delegate ()
                                {
                                UIManager.setManagedImageKeep(pictDetections, global::rsUI.Properties.Resources.Taskbar_Discovery_red64p);
                                }));
                            }
                        }
                    else
                        {
                        if (!pictDetections.InvokeRequired)
                            {
                            UIManager.setManagedImageKeep(pictDetections, global::rsUI.Properties.Resources.Taskbar_Discovery_white64p);
                            }
                        else
                            {
                            pictDetections.Invoke(new MethodInvoker(
                                delegate ()
                                {
                                UIManager.setManagedImageKeep(pictDetections, global::rsUI.Properties.Resources.Taskbar_Discovery_white64p);
                                }));
                            }
                        }
                    }
                catch (Exception e)
                    {
                    // Caught here so the schedule section below still updates even if the
                    // detection count or label writes throw.
                    ExceptionManager.Report(this.GetType().Name, this.Name, @"updateStatusBoxContent.detections", Reason.Severity.Error, e);
                    }


                try    //scheduled
                    {
                    // Without scan-engine access the whole scan history panel is hidden, and its
                    // labels are left untouched.
                    if (!Program.CurrentUser.HasAccess(ModuleItems.ScanEngine.EngineScan))
                        {
                        if (!panelScansHistory.InvokeRequired)
                            {
                            panelScansHistory.Visible = false;
                            }
                        else
                            {
                            panelScansHistory.Invoke(new MethodInvoker(
                                delegate ()
                                {
                                panelScansHistory.Visible = false;
                                }));
                            }
                        }
                    else
                        {
                        // Last scan times are looked up by the scan type's enum name.
                        // DateTime.MinValue is the marker for a type that has never run.
                        var lastScanQuick = UIManager.getLastScan(ScanManager.ScanTypes.QUICK.ToString());
                        string display = @"";
                        if (lastScanQuick != DateTime.MinValue)
                            {
                            // In relative mode the elapsed span is UtcNow ticks minus the stored
                            // ticks, so the stored time is treated as UTC. A scan 90 minutes ago
                            // gives a 90-minute span for getRelativelyFormattedString. Otherwise
                            // the time is converted with getTrueLocalTime and shown as an absolute
                            // string.
                            string mins = (Program.LocalConnector.Settings.currentSettings.UseRelativeTimes) ? new TimeSpan(DateTime.UtcNow.Ticks - lastScanQuick.Ticks).getRelativelyFormattedString() : lastScanQuick.getTrueLocalTime().ToString();
                            display = rsLocalizer.getStringFormat(@"@lblStatus_Schedule_ScanText1", mins);
                            }
                        else
                            {
                            // The never-scanned text replaces the formatted one when no quick scan
                            // is recorded.
                            display = rsLocalizer.getString(@"@lblStatus_Schedule_ScanTextNever");
                            }

                        if (!lblLastScanQuick.InvokeRequired)
                            {
                            lblLastScanQuick.Text = display;
                            }
                        else
                            {
                            lblLastScanQuick.Invoke(new MethodInvoker(
                                delegate ()
                                {
                                lblLastScanQuick.Text = display;
                                }));
                            }

                        // The full scan repeats the quick-scan logic with the same format key.
                        // display is reset first so the quick-scan text cannot carry over.
                        var lastScanFull = UIManager.getLastScan(ScanManager.ScanTypes.FULL.ToString());
                        display = @"";
                        if (lastScanFull != DateTime.MinValue)
                            {
                            string days = (Program.LocalConnector.Settings.currentSettings.UseRelativeTimes) ? new TimeSpan(DateTime.UtcNow.Ticks - lastScanFull.Ticks).getRelativelyFormattedString() : lastScanFull.getTrueLocalTime().ToString();
                            display = rsLocalizer.getStringFormat(@"@lblStatus_Schedule_ScanText1", days);
                            }
                        else
                            {
                            display = rsLocalizer.getString(@"@lblStatus_Schedule_ScanTextNever");
                            }

                        if (!lblLastScanFull.InvokeRequired)
                            {
                            lblLastScanFull.Text = display;
                            // Visibility is set on every update, so the full-scan label always
                            // appears whenever this branch runs.
                            lblLastScanFull.Visible = true;
                            }
                        else
                            {
                            lblLastScanFull.Invoke(new MethodInvoker(
                                delegate ()
                                {
                                lblLastScanFull.Text = display;
                                lblLastScanFull.Visible = true;
                                }));
                            }

                        //next scan
                        try
                            {
                            // The default next-scan text remains unless the scheduled task reports
                            // it has run and gives a future next run time.
                            string info = rsLocalizer.getString(@"lbl_NextScanDefault");
                            DateTime NextRun = DateTime.MinValue;
                            if (AutomationManager.CheckTaskHasRun(AutomationManager.ScheduledScanName, out NextRun))
                                {
                                // A next run time at or before now is treated as stale and leaves
                                // the default text. The comparison uses UtcNow, so NextRun is
                                // compared as a UTC value.
                                if (NextRun > DateTime.UtcNow)
                                    {
                                    // ToShortTimeString keeps only the time of day, so the shown
                                    // text carries no date even if the next run is on a later day.
                                    info = NextRun.ToShortTimeString();
                                    info = rsLocalizer.getStringFormat("@strScheduleInfo", info);
                                    }
                                }

                            if (!lnkNextScheduledScan.InvokeRequired)
                                {
                                lnkNextScheduledScan.Text = info;
                                }
                            else
                                {
                                lnkNextScheduledScan.Invoke(new MethodInvoker(
                                    delegate ()
                                    {
                                    lnkNextScheduledScan.Text = info;
                                    }));
                                }
                            }
                        catch (Exception e)
                            {
                            // Catching here keeps a scheduler lookup failure from skipping the
                            // step that makes the scan panel visible.
                            ExceptionManager.Report(this.GetType().Name, this.Name, @"claContainer_ControlResize.loadContainer.26", Severity.Error, e);
                            }

                        // The panel is shown only after its labels have been filled, and it is
                        // shown again on each call for users with scan access.
                        if (!panelScansHistory.InvokeRequired)
                            {
                            panelScansHistory.Visible = true;
                            }
                        else
                            {
                            panelScansHistory.Invoke(new MethodInvoker(
                                delegate ()
                                {
                                panelScansHistory.Visible = true;
                                }));
                            }
                        }
                    }
                catch (Exception e)
                    {
                    // Reports failures of the whole scan section, including the last-scan lookups
                    // and label writes.
                    ExceptionManager.Report(this.GetType().Name, this.Name, @"updateStatusBoxContent.schedule", Reason.Severity.Error, e);
                    }
                }
            catch (Exception e)
                {
                // The outer catch covers the early checks that run before the inner sections, and
                // the call to getLastScanResultsID.
                ExceptionManager.Report(this.GetType().Name, this.Name, @"updateStatusBoxContent", Reason.Severity.Error, e);
                }
            }

        /// <summary>
        /// Entry point for refreshing the status boxes that can be called from any thread. It moves
        /// itself onto the UI thread before calling refreshStatusBoxContent.
        /// </summary>
        private void updateStatusBoxContent()
            {
            try
                {
                if (DesignMode)
                    return;

                if (!this.Visible)
                    return;

                // When called off the UI thread, the method invokes itself on the control's thread
                // and returns. Invoke blocks until that call finishes, and the re-entered call
                // checks DesignMode and Visible again.
                if (this.InvokeRequired) { this.Invoke(new MethodInvoker(delegate() { updateStatusBoxContent(); })); return; }

                // By this point the code runs on the UI thread, and the control is visible and not
                // in design mode.
                refreshStatusBoxContent();
                }
            catch (Exception e)
                {
                // Errors are reported under the general status-box tag and then swallowed, so a
                // caller from a timer or event is not interrupted.
                ExceptionManager.Report(this.GetType().Name, this.Name, @"updateStatusBoxContent", Reason.Severity.Error, e);
                }
            }
        }
}
