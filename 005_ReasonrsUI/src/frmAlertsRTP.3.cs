/*
 * Closes the alerts window from a callback that takes an unused state object. It marks the form
 * busy, animates the apply button and dismisses each live alert. It then registers history for
 * each live alert that has an item, closes those alerts and counts them. Finally it sends one
 * event log and closes the form. UI changes go through BeginInvoke so they run on the form's
 * thread, and the IsClosing and IsWorking flags are cleared in finally on every path.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Reason.rsEngine;
using Reason.rsUI.BaseControls;
using Reason.rsUI.CommonControls;
using static Reason.rsEngine.ScanManager;
using Reason.rsUI.Managers;
using Reason.rsUI.Properties;
using Reason.rsUICtls.BaseControls;
using Reason.rsUtils;
using Reason.rsEngine.Utilities;

namespace Reason.rsUI
{
    partial class frmAlertsRTP : frmBase
    {
        void frmAlertsRTP_FormClosing(Object state)
        {
            try
            {
                if (Manager.DebugMode) LogManager.logTrace(DebugScope, "Starting...");

                IsClosing = true;
                // IsWorking stays true until the finally block resets it together with IsClosing,
                // even when an error is caught.
                IsWorking = true; // enquanto nao acabar os timers

                Int32 alertsCountLog = 0;

                if (Manager.DebugMode) LogManager.logTrace(DebugScope, "Changing Buttons...");

                try
                {
                    // Each posted call appends one dot, and the Wait(100) that follows spaces them
                    // out, so three dots appear one after another.
                    cmdApply.BeginInvoke((MethodInvoker)delegate ()
                    {
                        cmdApply.Text = cmdApply.Text + ".";
                    });
                    Wait(100);
                    cmdApply.BeginInvoke((MethodInvoker)delegate ()
                    {
                        cmdApply.Text = cmdApply.Text + ".";
                    });
                    Wait(100);
                    cmdApply.BeginInvoke((MethodInvoker)delegate ()
                    {
                        cmdApply.Text = cmdApply.Text + ".";
                    });
                    Wait(100);

                    foreach (Control oControl in panelAlertRTPs.Controls)
                    {
                        if (!(oControl is AlertRTP)) continue;
                        // Alerts already in history are skipped here and in the registration loop
                        // below, so only live alerts are dismissed and counted.
                        if (((AlertRTP)oControl).isHistory) continue;

                        Wait(150);

                        // The dismiss is posted to the UI thread and runs asynchronously, and the
                        // 150 wait before each post staggers the dismissals.
                        this.BeginInvoke((MethodInvoker)delegate ()
                        {
                            ((AlertRTP)oControl).act_Dismiss();
                        });
                    }

                    if (Manager.DebugMode) LogManager.logTrace(DebugScope, "AlertRTPs LOCKED...");

                    // This is posted after every dismiss call, so it is queued behind them on the
                    // UI thread.
                    this.BeginInvoke((MethodInvoker)delegate() { lockBehavior(false); });
                }
                catch (Exception ex) {
                    // A failure in the button or dismiss steps is only logged, and history
                    // registration still runs.
                    LogManager.logError(rsUI_ClassName, "frmAlertsRTP_FormClosing", DebugScope, "Error...", ex); }

                if (Manager.DebugMode) LogManager.logTrace(DebugScope, "Registering History...");

                foreach (Control oControl in panelAlertRTPs.Controls)
                {
                    if (!(oControl is AlertRTP)) continue;
                    if (((AlertRTP)oControl).isHistory) continue;
                    // Alerts without an item are neither counted nor closed here, so three live
                    // alerts with one lacking an item give a count of 2.
                    if (((AlertRTP)oControl).RTPData.oItem == null) continue;

                    alertsCountLog++;

                    RegisterHistory(((AlertRTP)oControl).RTPData.oItem, false);

                    ((AlertRTP)oControl).act_PerformCloseSolidAlert(true, false);

                }

                // -- EventLog Component
                EventLogManager.EventLog objEventLog = new EventLogManager.EventLog(
                    rsUI_ClassName, "rsUI.BaseControls.frmAlertRTPs", alertsCountLog.ToString(),
                    "Protection",
                    ShownTicks > 0 ? Math.Round(TimeSpan.FromTicks(DateTime.Now.Ticks - ShownTicks).TotalSeconds, 0).ToString() : "",
                    0, 0, 0, 0, 0, 0, 0,
                    Program.CurrentVersion, ConfigurationManager.FeaturesActive
                );

                // The event carries the count and, when ShownTicks is set, the seconds since the
                // form was shown, rounded so that 12.6 s is sent as 13; otherwise that field is
                // empty.
                EventLogManager.sendEventLog(objEventLog, true);

                this.DialogResult = DialogResult.Cancel;

                if (Manager.DebugMode) LogManager.logTrace(DebugScope, "Closing Solid Alerts...");

                // A live, visible form is closed through a posted call on its own thread;
                // otherwise Close is called directly.
                if (!this.IsDisposed && this.Visible)
                    this.BeginInvoke((MethodInvoker)delegate()
                    {
                        this.Close();
                    });
                else
                    this.Close();
            }
            catch (Exception ex) {
                LogManager.logError(rsUI_ClassName, "frmAlertsRTP_FormClosing", DebugScope, "Error...", ex); }
            finally { IsClosing = IsWorking = false; }
        }
    }
}
