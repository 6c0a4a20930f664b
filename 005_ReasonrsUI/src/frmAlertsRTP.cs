/*
 * Shows real-time protection alerts in a pop-up form placed by the mouse cursor, with one AlertRTP
 * control per detected object path in a scrolling panel. AlertsAdd builds a ScanDetectionObject
 * for a path, has a closure add its control on the panel's UI thread, then positions, raises and
 * sounds the form through SetFormLocation. AlertsRemove marks and drops every control for a path.
 * When the user acts, alertControls_OptionClick gathers each live alert's chosen action, may stop
 * at a subscription check or a confirmation, and hands the choices to the thread pool;
 * DealWithDetectionObject applies the handling to one object. The IsAdding, IsWorking and
 * IsClosing flags mark which of these steps is running.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using Reason.rsUI.BaseControls;
using Reason.rsUI.CommonControls;
using Reason.rsUI.Managers;
using Reason.rsUICtls;
using static Reason.rsUtils.EventLogManager;
using Reason.rsEngine;
using static Reason.rsEngine.Exclusions;
using static Reason.rsEngine.ScanManager;
using Reason.rsEngine.Utilities;

// ReSharper disable VsUnusedPrivateMember

namespace Reason.rsUI
{
    internal partial class frmAlertsRTP : frmBase
    {
        #region Members

        private AnimationManager animationManager;
        private rsUICtls.BaseControls.ToolTip toolTip;
        private rsUICtls.BaseControls.PictureBox panelOverlay;
        /// <summary>
        /// True only while AlertsAdd runs; its finally block clears it whether the add worked,
        /// failed or threw.
        /// </summary>
        internal Boolean IsAdding;
        /// <summary>
        /// Checked by alertControls_OptionClick, which does nothing while this is set.
        /// </summary>
        internal Boolean IsClosing;
        /// <summary>
        /// Also checked by alertControls_OptionClick, so a click arriving while it is set is
        /// ignored.
        /// </summary>
        internal Boolean IsWorking;
        /// <summary>
        /// DateTime.Now.Ticks, in 100-nanosecond units, taken when the form was first shown.
        /// </summary>
        private Int64 ShownTicks;
        /// <summary>
        /// When true, SetFormLocation keeps the sub-header text as it is, and the ignore
        /// confirmation uses the standard MessageBox rather than the styled ShowMessage with the
        /// overlay.
        /// </summary>
        private Boolean OSStyle;
        private IContainer components;
        private rsUICtls.BaseControls.Panel panelBottom;
        private rsUICtls.BaseControls.Panel panelMain;
        private rsUICtls.BaseControls.Button cmdCancel;
        private rsUICtls.BaseControls.Button cmdApply;
        private rsUICtls.BaseControls.Panel panelListOuter;
        private rsUICtls.BaseControls.Panel panelListInner;
        private rsUICtls.BaseControls.Panel panelListHeader;
        private System.Windows.Forms.Label lblListHeaderAction;
        private System.Windows.Forms.Label lblListHeaderRisk;
        private System.Windows.Forms.Label lblListHeaderName;
        private rsUICtls.BaseControls.Panel panelAlertRTPs;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.Label lblSubHeader;
        private rsUICtls.BaseControls.PictureBox pictHeader;
        private rsUICtls.BaseControls.PictureBox pictLogo;

        #endregion Members


        #region Privates

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] private void frmAlertsRTP_Shown(Object sender, EventArgs e)
        {
            try
            {
                // The time is stored before the event log is sent, so a failing log call cannot
                // leave ShownTicks unset.
                this.ShownTicks = DateTime.Now.Ticks;
                sendEventLog(new EventLog("Alerts shown", "", "", "RTP", "", 0, 0, 0, 0, 0, 0, 0, Program.CurrentVersion, ConfigurationManager.FeaturesActive), true);
            }
            catch (Exception ex)
            {
                LogManager.logError("frmAlertsRTP", "OnShown", "Unknown", "", ex);
            }
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
        protected override void Dispose(Boolean disposing)
        {
            try
            {
                // Managed members are released only on an explicit Dispose; a finalizer call goes
                // straight to base.Dispose in the finally block.
                if (disposing)
                {
                    if (components != null)
                        components.Dispose();

                    if (animationManager != null)
                    {
                        animationManager.Dispose();
                        animationManager = null;
                    }
                    if (toolTip != null)
                    {
                        toolTip.Dispose();
                        toolTip = null;
                    }

                    if (panelOverlay != null)
                    {
                        // The click handler is detached before the overlay is disposed, so the
                        // form keeps no delegate to a dead control.
                        panelOverlay.MouseClick -= panelOverlay_MouseClick;
                        panelOverlay.Dispose();
                        panelOverlay = null;
                    }

                    // ReSharper disable once DelegateSubtraction
                    Shown -= frmAlertsRTP_Shown;
                }
            }
            catch (Exception ex)
            {
                LogManager.logError("frmAlertsRTP", "Dispose", "UI/frmAlertsRTP.Designer.cs", "", ex);
            }
            finally
            {
                // Runs even when cleanup above throws, so the base form always releases its window
                // handle.
                base.Dispose(disposing);
            }
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal Boolean AlertsAdd(String alertPath)
        {
            // The closure carries the form and the path into the delegates, so they can run on the
            // UI thread through Invoke.
            var alertsAddClosure = new AlertsAddClosure();
            {
                alertsAddClosure.Owner = this;
                alertsAddClosure.alertPath = alertPath;
            }
            try
            {
                Boolean isNew;
                var detectionClosure = new AlertsAddDetectionClosure(); {
                    detectionClosure.Outer = alertsAddClosure;
                }
                {
                    IsAdding = true;

                    isNew = false;
                    // The alert path's detections are ignored for 300 s while the alert is open,
                    // measures, before the detection object is built.
                    ProtectionManager.addIgnoreDetection(alertsAddClosure.alertPath, 300);
                    detectionClosure.oScanDetectionObject = new ScanDetectionObject(alertsAddClosure.alertPath);
                    if (detectionClosure.oScanDetectionObject != null)
                    {
                        // Invoke is synchronous, so the control is already in the panel before the
                        // code below positions the form, and the panel's UI thread performs the
                        // add whatever thread called AlertsAdd.
                        panelAlertRTPs.Invoke(new MethodInvoker(detectionClosure.AddAlertControl));

                        {
                            isNew = true;
                            // Only file-path detections are reported as blocked; the event log
                            // splits the path into its file name and its folder.
                            if (detectionClosure.oScanDetectionObject.ObjectType == ScanDetectionObject.ObjectTypes.FilePath)
                                sendEventLog(new EventLog("File blocked", Path.GetFileName(alertsAddClosure.alertPath), Path.GetDirectoryName(alertsAddClosure.alertPath), "", "File blocked as it matches an enabled protection rule", 0, 0, 0, 0, 0, 0, 0, Program.CurrentVersion, ConfigurationManager.FeaturesActive), true);
                        }

                    }
                    if (isNew)
                    {
                        // Called off the UI thread, positioning is posted with BeginInvoke and
                        // AlertsAdd returns without waiting; on the UI thread, or once the form is
                        // disposed, SetFormLocation runs directly.
                        if (!IsDisposed && InvokeRequired)
                        {
                            BeginInvoke(new MethodInvoker(SetFormLocationFromAlert));
                        }
                        else
                        {
                            SetFormLocation(true);
                        }

                        return true;
                    }

                }
            }
            catch (Exception ex)
            {
                LogManager.logError("frmAlertsRTP", "AlertsAdd", "UI/frmAlertsRTP.cs", "Alert path is '" + alertsAddClosure.alertPath + "'", ex);
            }
            finally{ IsAdding = false; }

            // Reached when the add threw, or when isNew stayed false.
            return false;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal Boolean SetFormLocation(Boolean scrollToBottom)
        {
            int waitCount;

            try
            {
                // Strips any trailing dots from the Apply caption before the form is shown again.
                cmdApply.Text = cmdApply.Text.TrimEnd('.');

                if (animationManager != null && animationManager.HasActiveAnimations)
                {
                    waitCount = 0;
                    // Because of the OR, the loop runs at least 20 passes of 50 ms (about one
                    // second) once an animation is active, and carries on after that for as long
                    // as any animation is still running. DoEvents lets the animation advance while
                    // this thread sleeps.
                    while (animationManager.HasActiveAnimations || waitCount++ < 20)
                    {
                        Thread.Sleep(50);
                        Application.DoEvents();
                    }
                }

                if (!OSStyle)
                {
                    // The sub-header depends only on whether the panel holds exactly one control:
                    // one gives the OK text, any other count gives the risk text.
                    if (panelAlertRTPs.Controls.Count == 1)
                        lblSubHeader.Text = rsUICtls.ColorTable.HTMLOK + "there are no outstanding threats requiring action";
                    else
                        lblSubHeader.Text = rsUICtls.ColorTable.HTMLRisk + "update WiseClean to immediately remove or block detected threats";
                }

                // A hidden form first starts below and to the left of the cursor. With the cursor
                // at (1200, 800) and a 400 x 300 form, Top becomes 900 and Left 800.
                if (!Visible)
                {
                    Top = Cursor.Position.Y + 100;
                    Left = Cursor.Position.X - Width;
                }

                // In that example Top 900 is greater than 800 - 300 = 500, so with a single
                // control the form slides up to Top 500 over 200 ms. With more controls, or with
                // no scrolling, it jumps straight to 500, so its bottom edge sits level with the
                // cursor.
                if (scrollToBottom && panelAlertRTPs.Controls.Count == 1 && Top > Cursor.Position.Y - Height)
                {
                    if (animationManager == null)
                        animationManager = new AnimationManager();

                    animationManager.Add(new AnimationSequence(new Animation[] { new PropertyAnimation("Top", this, Cursor.Position.Y - Height, TimeSpan.FromMilliseconds(200), new IntegerAnimator()) }));
                }
                else
                {
                    Top = Cursor.Position.Y - Height;
                }

                if (WindowState == FormWindowState.Minimized)
                    WindowState = FormWindowState.Normal;

                // The form is shown, set topmost, activated and brought to the foreground, so a
                // new alert comes in front of other windows before the sound plays.
                Visible = true;
                TopMost = true;
                Show();
                BringToFront();
                Activate();
                NativeMethods.SetForegroundWindow(Handle);
                PlaySound();
            }
            catch (Exception ex)
            {
                LogManager.logError("frmAlertsRTP", "SetFormLocation", "UI/frmAlertsRTP.cs", "", ex);
            }
            // Returns true even after an exception, which is logged in the catch block.
            return true;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
        internal void AlertsRemove(String objectPath, Boolean timestampsOnly)
        {
            try
            {
                // Names are collected first and the controls are removed in a second pass, because
                // removing from Controls while the foreach enumerates it would break the
                // enumeration.
                var controlNamesToRemove = new List<String>();
                foreach (Control control in panelAlertRTPs.Controls)
                {
                    if (!(control is AlertRTP))
                        continue;

                    // The path comparison ignores case, so every alert whose path differs only in
                    // letter case is removed too.
                    if (!String.Equals(((AlertRTP)control).ScanDetectionObject.DetectionObjectPath, objectPath, StringComparison.OrdinalIgnoreCase))
                        continue;

                    ((AlertRTP)control).setAsRemoved();
                    controlNamesToRemove.Add(control.Name);
                }

                // Nothing matched, so the panel is left as it was.
                if (controlNamesToRemove.Count <= 0)
                    return;

                foreach (var name in controlNamesToRemove)
                {
                    try
                    {
                        // The control is looked up before RemoveByKey so that it can still be
                        // disposed after it leaves the panel. Each removal has its own try, so one
                        // failure does not stop the others.
                        var alertControl = panelAlertRTPs.Controls[name];
                        panelAlertRTPs.Controls.RemoveByKey(name);
                        if (alertControl != null)
                            alertControl.Dispose();
                    }
                    catch (Exception ex)
                    {
                        LogManager.logError("frmAlertsRTP", "AlertsRemove", "UI/frmAlertsRTP.cs", "Path is '" + name + "'", ex);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.logError("frmAlertsRTP", "AlertsRemove", "UI/frmAlertsRTP.cs", "", ex);
            }
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] private void alertControls_OptionClick(Object sender, EventArgs e)
        {
            // Returns at once while a previous click is still being handled or while the form is
            // closing.
            if (this.IsWorking || this.IsClosing)
            {
                return;
            }
            try
            {
                Int32 ignoreAlwaysCount;
                // The closure holds the chosen actions and the counts, which
                // ProcessSelectedActions later reads on a thread-pool thread.
                var optionClickClosure = new OptionClickClosure(); { optionClickClosure.Owner = this; }
                if (Manager.DebugMode)
                    LogManager.logDebugEvent("frmAlertsRTP", "alertControls_OptionClick started");
                optionClickClosure.SelectedActions = new Dictionary<ScanDetectionObject, AlertRTP.SelectedActions>();
                optionClickClosure.RemoveCount = 0;
                optionClickClosure.IgnoreCount = 0;
                ignoreAlwaysCount = 0;
                foreach (Control control in panelAlertRTPs.Controls)
                {
                    if (!(control is AlertRTP))
                        continue;
                    // Alerts already removed are skipped. So are alerts whose file no longer exists
                    // on disk; only settled alerts for present files are acted on.
                    if (((AlertRTP)control).IsRemoved)
                        continue;
                    if (!File.Exists(((AlertRTP)control).ScanDetectionObject.DetectionObjectPath))
                        continue;

                    // The dictionary is keyed by detection object, so two controls sharing one
                    // ScanDetectionObject instance would make Add throw, and the catch block below
                    // would log it.
                    optionClickClosure.SelectedActions.Add(((AlertRTP)control).ScanDetectionObject, ((AlertRTP)control).SelectedAction);
                    // Ignore and IgnoreAlways are counted separately: RemoveCount and IgnoreCount
                    // travel with the closure, while ignoreAlwaysCount stays local and is used
                    // only for the confirmation test.
                    switch (((AlertRTP)control).SelectedAction)
                    {
                        case AlertRTP.SelectedActions.Remove:
                            optionClickClosure.RemoveCount++;
                            break;

                        case AlertRTP.SelectedActions.Ignore:
                            optionClickClosure.IgnoreCount++;
                            break;

                        case AlertRTP.SelectedActions.IgnoreAlways:
                            ignoreAlwaysCount++;
                            break;
                    }
                }
                // The subscription check applies in Removal licence mode, and only when at least
                // one Remove was chosen.
                if (optionClickClosure.RemoveCount > 0 && ConfigurationManager.LicenseMode == ConfigurationManager.LicenseModes.Removal)
                {
                    // With no Registered status, the event is logged, the message is shown, the
                    // subscription screen and a renewal web page are opened, and the handler
                    // returns without acting on any alert.
                    rsUtils.SubscriptionManager.SubscriptionStatuses subscriptionStatus = rsUtils.SubscriptionManager.getSubscriptionStatus();
                    if (subscriptionStatus != rsUtils.SubscriptionManager.SubscriptionStatuses.Registered)
                    {
                        sendEventLog(new EventLog("Update required", "", "", subscriptionStatus.ToString(), "Removal requires an active subscription", 0, 0, 0, 0, 0, 0, 0, Program.CurrentVersion, ConfigurationManager.FeaturesActive), true);
                        ShowOverlay();

                        // The count shown in the message is RemoveCount plus IgnoreCount. For
                        // example, 2 removes and 1 ignore give "3".
                        var messageParts = new String[] { "<big>File ", rsUICtls.ColorTable.HTMLRisk, "removal</font></big>", rsUICtls.ColorTable.HTMLNormal, "<p>", ((optionClickClosure.RemoveCount + optionClickClosure.IgnoreCount) == 1 ? "To remove files, {count} high-risk item" : "To remove files, {count} high-risk items" + ", you'll need to update WiseClean right away").Replace("{count}", (optionClickClosure.RemoveCount + optionClickClosure.IgnoreCount).ToString()), "<p>", ((optionClickClosure.RemoveCount + optionClickClosure.IgnoreCount) == 1 ? "Alerts shown for {count} high-risk item" : "Alerts shown for {count} high-risk items" + ".").Replace("{count}", (optionClickClosure.RemoveCount + optionClickClosure.IgnoreCount).ToString()), "" };
                        this.ShowMessage(String.Concat(messageParts), "Update required to remove files", MessageBoxButtons.OK, MessageBoxDefaultButton.Button1, MessageBoxIcon.Information, true);

                        HideOverlay();
                        Program.ShowForm(frmMain.Features.Subscription_Activate, null, false);
                        Manager.OpenWebPage(false, "renew", "removal");
                        return;
                    }
                }
                // Confirmation is asked only when at least one alert would be left in place,
                // whether as Ignore or as IgnoreAlways. Any answer other than Yes ends the handler
                // and changes nothing.
                if ((optionClickClosure.IgnoreCount + ignoreAlwaysCount) > 0)
                {
                    if (OSStyle)
                    {
                        if (MessageBox.Show(this, "Are you sure you want to leave detected threats in place?", "Confirmation - threats remain in place", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                        {
                            return;
                        }
                    }
                    else
                    {
                        // The overlay is hidden again on both the No path and the Yes path.
                        ShowOverlay();
                        if (ShowMessage("Are you sure you want to leave detected threats in place?", "Confirmation - threats remain in place", MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button2, MessageBoxIcon.Question, true, "", 0, 480, null) != DialogResult.Yes)
                        {
                            HideOverlay();
                            return;
                        }
                        HideOverlay();
                    }

                }
                this.IsWorking = true;
                // The actions run on a thread-pool thread so that the UI thread is free, and the
                // handler returns without waiting for them. With no eligible alerts nothing is
                // queued.
                if (optionClickClosure.SelectedActions.Count > 0)
                {
                    ThreadPool.QueueUserWorkItem(new WaitCallback(optionClickClosure.ProcessSelectedActions));
                }
            }
            catch (Exception ex)
            {
                LogManager.logError("frmAlertsRTP", "alertControls_OptionClick", "UI/frmAlertsRTP.cs", "", ex);
            }
            finally { this.IsWorking = false; }
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
        private void DealWithDetectionObject(ScanDetectionObject sd, Boolean excludeFromFutureScans)
        {
            try
            {
                // A null object is a quiet no-op, not an error.
                if (sd == null)
                    return;

                if (Manager.DebugMode)
                    LogManager.logDebugEvent("frmAlertsRTP", "DealWithDetectionObject for " + sd.DetectionObjectPath + " started");

                // Only file-path objects have their processes killed, get quarantined and get
                // their detections suppressed; every other object type can only receive an
                // exclusion.
                if (sd.ObjectType == ScanDetectionObject.ObjectTypes.FilePath)
                {
                    // Every process running from the file is killed before the file is
                    // quarantined, since a running image cannot be moved.
                    var pidList = ProcessesUtils.getPIDsFromFilePath(sd.DetectionObjectPath);
                    // Each process ID is killed in turn before quarantineObject is called.
                    if (pidList.Count > 0)
                    {
                        foreach (var pid in pidList)
                        {
                            ProcessesUtils.KillProcess(pid);
                        }
                    }
                    // The path's detections are then ignored, and kept as handled, for 43200 s.
                    ScanManager.Quarantine.quarantineObject(sd, false);
                    // Both entries last 43200 s, which is 12 hours, far longer than the 300 s that
                    // AlertsAdd sets while an alert is open.
                    ProtectionManager.addIgnoreDetection(sd.DetectionObjectPath, 43200);
                    ProtectionManager.addActiveDetection(sd.DetectionObjectPath, 43200);
                }
                // The exclusion holds the object type and path, and it is added for file-path and
                // other object types alike.
                if (excludeFromFutureScans)
                    addExclusion(new Exclusion(sd.ObjectType, sd.DetectionObjectPath));
            }
            catch (Exception ex)
            {
                LogManager.logError("frmAlertsRTP", "DealWithDetectionObject", "UI/frmAlertsRTP.cs", "", ex);
            }
        }

        #endregion Privates
    }
}
