/*
 * Carries out the actions a user picked in the real-time protection alert form, with most UI
 * changes sent to the UI thread through Invoke. The button is animated, each alert control's
 * progress bar is stopped and the form is hidden. Then an event log is sent for each Remove or
 * Ignore choice, Ignore and IgnoreAlways are applied, Remove targets are queued for quarantine,
 * every selected path is dropped from the active alerts, and the form closes once nothing is
 * pending. All stages read the shared SelectedActions map, keyed by detection object, and most
 * have their own try/catch so a logged failure doesn't stop the stages after it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Reason.rsUICtls.BaseControls;
using Reason.rsEngine;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using System.Media;
using EventLogManager = Reason.rsUtils.EventLogManager;
using FileSystemUtils = Reason.rsEngine.Utilities.FileSystemUtils;

namespace Reason.rsUI
{
    internal partial class frmAlertsRTP : BaseControls.frmBase
    {
        // Take the button actions and perform them!
        private void ApplyClickResponseThread(object ignoredState)
        {
            // Outer catch logs anything the inner handlers miss, so no exception leaves this
            // method.
            try
            {
                if (Manager.DebugMode) LogManager.logDebugEvent("ApplyClickResponseThread", "Entered");

                try
                {
                    // Controls may only be changed on the UI thread, so each text change is
                    // marshalled with Invoke; three appends spaced 100 ms apart make a short
                    // visible sequence on the button before the form hides.
                    cmdApply.Invoke(new MethodInvoker(delegate
                    {
                        cmdApply.Text = cmdApply.Text + " Release!";
                    }));

                    Thread.Sleep(100);

                    cmdApply.Invoke(new MethodInvoker(delegate
                    {
                        cmdApply.Text = cmdApply.Text + " Release!";
                    }));

                    Thread.Sleep(100);

                    cmdApply.Invoke(new MethodInvoker(delegate
                    {
                        cmdApply.Text = cmdApply.Text + " Release!";
                    }));

                    Thread.Sleep(100);

                    // Only AlertRTP children with a running progress bar are stopped, with 150 ms
                    // between each stop, so already stopped bars and other controls are skipped.
                    foreach (Control oControl in panelAlertRTPs.Controls)
                    {
                        if (!(oControl is CommonControls.AlertRTP))
                            continue;

                        if ((oControl as CommonControls.AlertRTP).IsProgressBarStopped())
                            continue;

                        Thread.Sleep(150);

                        // ProgressBarStop is run through the form's Invoke because it touches the
                        // control from this worker thread.
                        this.Invoke(new MethodInvoker((oControl as CommonControls.AlertRTP).ProgressBarStop));
                    }

                    Thread.Sleep(100);

                    // Hiding shares the animation's try block, so if an earlier step throws, the
                    // form stays visible while the action stages below still run.
                    this.Invoke(new MethodInvoker(delegate
                    {
                        this.Visible = false;
                    }));
                }
                catch (Exception ex) { LogManager.logError("ApplyClickResponseThread", "RF41", "frmAlerts", "RF42", ex); }

                if (Manager.DebugMode) LogManager.logDebugEvent("ApplyClickResponseThread", "Performing actions based on user selection");
                // Only Remove and Ignore send an event here, with different codes; IgnoreAlways
                // and any other choice send none. The hash field is the SHA1 of the detection
                // path, or an empty string when the key is null or its path is empty.
                foreach (KeyValuePair<ScanManager.ScanDetectionObject, CommonControls.AlertRTP.SelectedActions> kvp in SelectedActions)
                {
                    if (kvp.Value == CommonControls.AlertRTP.SelectedActions.Remove)
                    {
                        EventLogManager.sendEventLog(new EventLogManager.EventLog(Program.EventIdRealTimeProtection,
                            (kvp.Key != null && kvp.Key.DetectionObjectPath.Length > 0
                                ? FileSystemUtils.fileSHA1(kvp.Key.DetectionObjectPath) : ""), "",
                            EventLogManager.EventLogCodeRTP.FoundQuarantineOrCorrect, EventLogManager.MessageWasSent, 0, 0, 0, 0, 0, 0, 0,
                            Program.CurrentVersion, Managers.ConfigurationManager.FeaturesActive), true);
                        continue;
                    }

                    if (kvp.Value != CommonControls.AlertRTP.SelectedActions.Ignore)
                        continue;

                    EventLogManager.sendEventLog(new EventLogManager.EventLog(Program.EventIdRealTimeProtection,
                        (kvp.Key != null && kvp.Key.DetectionObjectPath.Length > 0
                            ? FileSystemUtils.fileSHA1(kvp.Key.DetectionObjectPath) : ""), "",
                        EventLogManager.EventLogCodeRTP.FoundIgnore, EventLogManager.MessageWasSent, 0, 0, 0, 0, 0, 0, 0,
                        Program.CurrentVersion, Managers.ConfigurationManager.FeaturesActive), true);
                }

                if (Manager.DebugMode) LogManager.logDebugEvent("ApplyClickResponseThread", "Applying button actions to main objects");
                try
                {
                    // Each entry has its own try so one failing IgnoreAlert is logged and the rest
                    // are still applied; the second argument is true only for IgnoreAlways.
                    foreach (KeyValuePair<ScanManager.ScanDetectionObject, CommonControls.AlertRTP.SelectedActions> kvp in SelectedActions)
                    {
                        try
                        {
                            if (kvp.Value == CommonControls.AlertRTP.SelectedActions.Ignore)
                            {
                                this.IgnoreAlert(kvp.Key, false);
                            }
                            else if (kvp.Value == CommonControls.AlertRTP.SelectedActions.IgnoreAlways)
                            {
                                this.IgnoreAlert(kvp.Key, true);
                            }
                        }
                        catch (Exception ex) { LogManager.logError("ApplyClickResponseThread", "RF55", "ScanManager", "RF56", ex); }
                    }
                }
                catch (Exception ex) { LogManager.logError("ApplyClickResponseThread", "RF55", "ScanManager", "RF54", ex); }

                if (Manager.DebugMode) LogManager.logDebugEvent("ApplyClickResponseThread", "Adding files to quarantine manager for quarantining after (5 miniute check) confirmation");
                try
                {
                    // ToList takes a single snapshot, so the count check, the debug count and the
                    // queued range all use the same list.
                    var filesToQuarantine = SelectedActions.Where(x => x.Value == CommonControls.AlertRTP.SelectedActions.Remove).Select(x => x.Key).ToList();

                    if (filesToQuarantine.Count() > 0)
                    {
                        if (Manager.DebugMode)
                            LogManager.logDebugEvent("ApplyClickResponseThread", "About to quarantine " + filesToQuarantine.Count().ToString() + " files");

                        // The first flag passed is true unless QuiteMode is on and
                        // QuiteModeUIVisible is off; a quiet run with its UI shown still passes
                        // true.
                        Reason.rsUI.Managers.QuarantineQueueManager.quarantineQueueAddRange(filesToQuarantine, (!Program.QuiteMode || Program.QuiteModeUIVisible ? true : false), true);
                    }
                }
                catch (Exception ex) { LogManager.logError("ApplyClickResponseThread", "RF41", "frmAlerts", "RF58", ex); }
                if (Manager.DebugMode) LogManager.logDebugEvent("ApplyClickResponseThread", "Quarantining complete");

                // Every selected entry is removed from the active alerts, whatever its action, so
                // Ignore, IgnoreAlways and Remove choices all stop being active here.
                foreach (KeyValuePair<ScanManager.ScanDetectionObject, CommonControls.AlertRTP.SelectedActions> kvp in SelectedActions)
                {
                    Managers.AlertManagerRTP.RemoveActiveAlert(kvp.Key.DetectionObjectPath, false, false);
                }

                if (Manager.DebugMode) LogManager.logDebugEvent("ApplyClickResponseThread", "Application actions completed. Ignoring alerts and processing event");

                #region previous action
                try
                {
                    try
                    {
                        // IsClosing is set for the whole closing decision, and the finally below
                        // clears it whether closing succeeds, throws or is skipped because alerts
                        // remain.
                        this.IsClosing = true;

                        // The form closes only when no alerts are pending; otherwise it stays
                        // open, hidden, for the alerts still queued.
                        if (GetPendingAlertCount() == 0)
                        {
                            this.DialogResult = DialogResult.Cancel;

                            // Sends RemoveCount and IgnoreCount plus the seconds since the form
                            // was shown, rounded to a whole number; for example ShownTicks from
                            // 90.4 s earlier gives "90", and a ShownTicks of 0 gives an empty
                            // string.
                            EventLogManager.sendEventLog(new EventLogManager.EventLog(Program.EventIDTrueLicenses,
                                RemoveCount.ToString(), IgnoreCount.ToString(), EventLogManager.EventLogCodeScan.ScanThreatFoundLicenseCounts,
                                (ShownTicks > 0 ? Math.Round(new TimeSpan(DateTime.Now.Ticks - ShownTicks).TotalSeconds, 0).ToString() : ""),
                                0, 0, 0, 0, 0, 0, 0,
                                Program.CurrentVersion, Managers.ConfigurationManager.FeaturesActive), true);

                            this.DialogResult = DialogResult.Cancel;

                            if (Manager.DebugMode) LogManager.logDebugEvent("ApplyClickResponseThread", "Performing previous UI closing actions");

                            // Called from a worker thread, Close must run through Invoke; the else
                            // branch closes directly when no marshalling is needed or the form is
                            // already disposed.
                            if (!this.IsDisposed && this.InvokeRequired)
                            {
                                this.Invoke(new MethodInvoker(delegate
                                {
                                    Close();
                                }));
                            }
                            else
                            {
                                Close();
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        LogManager.logError("ApplyClickResponseThread", "RF41", "frmAlerts", "RF75", ex);
                    }
                }
                finally
                {
                    this.IsClosing = false;
                }
                #endregion
            }
            catch (Exception ex) { LogManager.logError("ApplyClickResponseThread", "RF41", "frmAlerts", "RF67", ex); }
        }
    }
}
