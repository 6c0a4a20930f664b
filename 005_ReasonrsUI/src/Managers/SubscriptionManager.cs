/*
 * Tracks the application's subscription state and reacts when it changes: it disables or restores
 * trial-limited features, shows expiry prompts and alerts, and sends usage and event logs. Status
 * comes from rsUtils.SubscriptionManager. GetSubscriptionStatus adjusts it for QuiteMode, and the
 * last status seen and the last update time are cached in lock-guarded static fields.
 * UpdateSubscription and ValidateSubscriptionCode feed into SubscriptionPeriodic, which compares
 * the fresh status with the cached one and dispatches to stopPurchaseCheck, ERASE_Registration,
 * PurchaseCheck or BeginErrorMessage. Persistent markers in Settings link the two sides:
 * stopPurchaseCheck writes "SubscriptionExpired" markers when it removes the scheduled scan or
 * stops protection, and ERASE_Registration reads them back to undo exactly those steps.
 */
using System;
using System.Windows.Forms;

using System.Threading;

using Reason;
using Reason.rsEngine;
using SubscriptionStatuses = Reason.rsUtils.SubscriptionManager.SubscriptionStatuses;

namespace Reason.rsUI.Managers
{
    class SubscriptionManager
    {
        /// <summary>
        /// Signature of the handlers for SubscriptionUpdateEvent, which SubscriptionPeriodic raises
        /// on each run before it compares statuses.
        /// </summary>
        internal delegate void SubscriptionUpdateEventHandler();
        /// <summary>
        /// Raised with no arguments at the start of every SubscriptionPeriodic call, whether or not
        /// the status changed.
        /// </summary>
        internal static event SubscriptionUpdateEventHandler SubscriptionUpdateEvent;
        /// <summary>
        /// Starts as Unknown, so the first SubscriptionPeriodic that reads a known status treats it
        /// as a change and runs the transition handling.
        /// </summary>
        static SubscriptionStatuses _LastSubscriptionStatus = SubscriptionStatuses.Unknown;
        /// <summary>
        /// Separate lock objects for status and timestamp let each value be read or written
        /// atomically from UI and thread-pool threads without blocking the other.
        /// </summary>
        static readonly object _LastSubscriptionStatusLock = new object();
        /// <summary>
        /// Stays at DateTime.MinValue until the first SubscriptionPeriodic call completes.
        /// </summary>
        static DateTime _LastSubscriptionUpdate = DateTime.MinValue;
        static readonly object _LastSubscriptionUpdateLock = new object();

        /// <summary>
        /// Built lazily on the first SubscriptionUpdate that queues work, then reused for later
        /// queueing.
        /// </summary>
        static WaitCallback _TaskCallBack;

        #region Shared Methods
        /// <summary>
        /// Returns the cached status under its lock; it does not query rsUtils, so it only changes
        /// when one of the setters runs.
        /// </summary>
        internal static SubscriptionStatuses GetLastSubscriptionStatus()
        {
            lock (_LastSubscriptionStatusLock)
            {
                return _LastSubscriptionStatus;
            }
        }
        internal static void SetLastSubscriptionStatus(SubscriptionStatuses status)
        {
            lock (_LastSubscriptionStatusLock)
            {
                _LastSubscriptionStatus = status;
            }
        }
        internal static DateTime GetLastSubscriptionUpdate()
        {
            lock (_LastSubscriptionUpdateLock)
            {
                return _LastSubscriptionUpdate;
            }
        }
        internal static void SetLastSubscriptionUpdate(DateTime dateStamp)
        {
            lock (_LastSubscriptionUpdateLock)
            {
                _LastSubscriptionUpdate = dateStamp;
            }
        }

        /// <summary>
        /// Falls back to Trial if the rsUtils query throws, so callers never see an exception from
        /// here. For example, a failing read gives Trial rather than Unknown.
        /// </summary>
        internal static SubscriptionStatuses GetSubscriptionStatus()
        {
            SubscriptionStatuses _SubscriptionStatus = SubscriptionStatuses.Trial;
            try
            {
                SubscriptionStatuses status = rsUtils.SubscriptionManager.getSubscriptionStatus();
                // In QuiteMode, TrialExpired is reported as Trial. The silent mode therefore never
                // enters the trial-expired branches of SubscriptionPeriodic or stopPurchaseCheck,
                // while every other status passes through unchanged.
                if (Program.QuiteMode)
                {
                    switch (status)
                    {
                        case SubscriptionStatuses.TrialExpired:
                            _SubscriptionStatus = SubscriptionStatuses.Trial;
                            break;
                        default:
                            _SubscriptionStatus = status;
                            break;
                    }
                }
                else
                {
                    _SubscriptionStatus = status;
                }
            }
            catch (Exception ex)
            {
                LogManager.logError("SubscriptionManager", "Failed", "GetSubscriptionStatus", "", ex);
            }

            return _SubscriptionStatus;
        }
        /// <summary>
        /// Validates a user-entered code, retrying in a second mode when the first check does not
        /// give a registered result. The returned value is the status read fresh from
        /// GetSubscriptionStatus after validation, and password is whatever the last
        /// validateSubscription call set it to, or false if that call threw first.
        /// </summary>
        internal static SubscriptionStatuses ValidateSubscriptionCode(string sub, out bool password)
        {
            SubscriptionStatuses _SubscriptionStatus = SubscriptionStatuses.Unknown;
            password = false;
            try
            {
                // Remove the spaces or hyphens
                sub = sub.Replace(" ", "").Replace("-", "").Trim();
                // First pass uses false as the third argument; the result decides whether the
                // second pass at 97 is needed.
                _SubscriptionStatus = rsUtils.SubscriptionManager.validateSubscription(sub, out password, false);
                // A second validation with true runs only when the first did not yield Registered
                // or RegisteredExpired and validSubscriptionCode accepts the stripped code.
                // Example: input "AB12-CD34 EF" is stripped to "AB12CD34EF" before both calls.
                if (_SubscriptionStatus != SubscriptionStatuses.Registered
                    && _SubscriptionStatus != SubscriptionStatuses.RegisteredExpired
                    && rsUtils.SubscriptionManager.validSubscriptionCode(sub))
                {
                    _SubscriptionStatus = rsUtils.SubscriptionManager.validateSubscription(sub, out password, true);
                }
            }
            catch (Exception ex)
            {
                LogManager.logError("SubscriptionManager", "Failed", "ValidateSubscriptionCode", "", ex);
            }
            return GetSubscriptionStatus();
        }

        /// <summary>
        /// Revalidates the stored subscription code at most once a day unless forced, and routes
        /// the resulting status change to the restore or disable path before running
        /// SubscriptionPeriodic.
        /// </summary>
        internal static void UpdateSubscription(bool force)
        {
            // Try to update the subscription code
            bool password = false;
            SubscriptionStatuses subStatus = SubscriptionStatuses.Unknown;
            try
            {
                if (!force)
                {
                    // update at most once a day unless forced
                    DateTime dtd = Settings.getSettingDateTime("SubscriptionLastUpdate");
                    // Elapsed time since SubscriptionLastUpdate. Example: a stamp 20 hours old
                    // gives TotalDays of about 0.83, which is not above 1, so the method returns
                    // without touching the timestamp. A stamp in the future gives a negative span
                    // and also returns.
                    TimeSpan hours = new TimeSpan(DateTime.Now.Ticks - dtd.Ticks);
                    if (!(hours.TotalDays > 1))
                    {
                        return;
                    }
                }
                // With no stored code nothing is validated, but the timestamp at 151 is still
                // written, so the once-a-day limit applies to that case as well.
                if (rsUtils.SubscriptionManager.getSubscriptionCode().Length > 0)
                {
                    password = false;
                    subStatus = ValidateSubscriptionCode(rsUtils.SubscriptionManager.getSubscriptionCode(), out password);
                    // Acts only on a changed status and only when validation did not set the
                    // password flag.
                    if (!password && subStatus != GetLastSubscriptionStatus())
                    {
                        SubscriptionStatuses lastStatus = GetLastSubscriptionStatus();
                        // Moving from any non-registered state, including Unknown, to Registered
                        // restores features that were disabled on expiry.
                        if ((lastStatus == SubscriptionStatuses.Trial || lastStatus == SubscriptionStatuses.RegisteredExpired || lastStatus == SubscriptionStatuses.TrialExpired || lastStatus == SubscriptionStatuses.Unknown)
                            && subStatus == SubscriptionStatuses.Registered)
                        {
                            // ERASE_Registration and stopPurchaseCheck both store the current
                            // status as the last status. The following SubscriptionPeriodic
                            // therefore normally sees no further change, and its main effect is to
                            // raise the update event and stamp the update time.
                            ERASE_Registration();
                            if (rsEngine.Manager.DebugMode)
                            {
                                LogManager.logDebugEvent("SubscriptionManager", "Updated validation");
                            }
                        }
                        else if (lastStatus == SubscriptionStatuses.Registered && subStatus == SubscriptionStatuses.RegisteredExpired)
                        {
                            // Registered to RegisteredExpired goes through stopPurchaseCheck,
                            // which disables trial-limited features and logs the expiry once.
                            stopPurchaseCheck();
                            if (rsEngine.Manager.DebugMode)
                            {
                                LogManager.logDebugEvent("SubscriptionManager", "Disallow unknown for registered");
                            }
                        }
                        SubscriptionPeriodic();
                    }
                }
                // Written only after the work above succeeds; an exception skips it, so the next
                // unforced call tries again.
                Settings.setSetting("SubscriptionLastUpdate", DateTime.Now.ToString());
            }
            catch (Exception ex)
            {
                LogManager.logError("SubscriptionManager", "Failed", "UpdateSubscription", "", ex);
            }
        }

        /// <summary>
        /// Schedules the expired-subscription dialog on a pool thread, rate-limited through the
        /// LastExpiredMessage setting. It is skipped entirely in QuiteMode.
        /// </summary>
        internal static void BeginErrorMessage(IWin32Window owner, bool activateOnClose, int daysExpired, int delaySeconds, bool check)
        {
            try
            {
                if (Program.QuiteMode)
                {
                    return;
                }
                // With no recorded message, the last time is taken as ten years ago so the
                // interval test at 176 passes.
                DateTime lastMessage = DateTime.Now.AddYears(-10);
                if (Settings.getSettingString("LastExpiredMessage").Length > 0)
                {
                    lastMessage = Settings.getSettingDateTime("LastExpiredMessage");
                }
                // Zero or negative intervals become 60 days. SubscriptionPeriodic passes 30, so a
                // message last shown 31 days ago is shown again, and one shown 29 days ago is not.
                if (daysExpired <= 0)
                {
                    daysExpired = 60;
                }
                // activateOnClose bypasses the interval check.
                if (activateOnClose || new TimeSpan(DateTime.Now.Ticks - lastMessage.Ticks).TotalDays >= daysExpired)
                {
                    // The timestamp is saved before queueing, so calls made while the worker is
                    // still sleeping do not queue a second dialog.
                    Settings.setSetting("LastExpiredMessage", DateTime.Now.ToString());
                    // spawn a thread process to show the expired message after the delay
                    ThreadPool.QueueUserWorkItem(delegate(object ignoredState)
                    {
                        // When check is set, the worker revalidates first. A code that now
                        // validates as Registered without the password flag restores features and
                        // runs SubscriptionPeriodic instead of showing the dialog.
                        if (check && rsUtils.SubscriptionManager.getSubscriptionCode().Length > 0)
                        {
                            bool password = false;
                            SubscriptionStatuses status = ValidateSubscriptionCode(rsUtils.SubscriptionManager.getSubscriptionCode(), out password);
                            if (!password && status == SubscriptionStatuses.Registered)
                            {
                                ERASE_Registration();
                                SubscriptionPeriodic();
                                return;
                            }
                        }
                        if (delaySeconds > 0)
                        {
                            // Delay is in seconds; the value 2 passed by SubscriptionPeriodic
                            // becomes a 2000 ms sleep on the pool thread.
                            Thread.Sleep(delaySeconds * 1000);
                        }
                        using (frmRegisteredExpired form = new frmRegisteredExpired())
                        {
                            // The form is disposed when the dialog returns because of the using
                            // block.
                            Program.ShowDialog(form, owner, true, true, true);
                        }
                    });
                }
            }
            catch (Exception ex)
            {
                LogManager.logError("SubscriptionManager", "Failed", "BeginErrorMessage", "", ex);
            }
        }

        /// <summary>
        /// Raises the trial-expired alert, at most once unless check is set, and counts how many
        /// times it was raised in SubscriptionCount.
        /// </summary>
        internal static void PurchaseCheck(bool check, int delaySeconds)
        {
            try
            {
                // show the trial expired alert only once unless checked
                if (!check && Settings.getSettingString("SubscriptionCount").Length > 0)
                {
                    return;
                }
                // QuiteMode is tested after the count check, so in QuiteMode the counter is
                // neither read for display nor incremented.
                if (Program.QuiteMode)
                {
                    return;
                }
                if (delaySeconds > 0)
                {
                    // With a delay, the alert is added from a pool thread after the sleep, and
                    // failures there are logged inside the worker.
                    ThreadPool.QueueUserWorkItem(delegate(object ignoredState)
                    {
                        try
                        {
                            Thread.Sleep(delaySeconds * 1000);
                            AlertManager.AddAlert(AlertManager.AlertTypes.SubscriptionTrialExpired, null);
                        }
                        catch (Exception ex)
                        {
                            LogManager.logError("SubscriptionManager", "Error", "PurchaseCheck", "Alert", ex);
                        }
                    });
                }
                else
                {
                    AlertManager.AddAlert(AlertManager.AlertTypes.SubscriptionTrialExpired, null);
                }
                // The counter is incremented as soon as the alert is scheduled, before a delayed
                // alert actually appears. Example: a stored 1 becomes 2.
                int paidCount = Settings.getSettingInt32("SubscriptionCount");
                Settings.setSetting("SubscriptionCount", paidCount + 1);
            }
            catch (Exception ex)
            {
                LogManager.logError("SubscriptionManager", "Failed", "PurchaseCheck", "", ex);
            }
        }

        /// <summary>
        /// Central refresh. It notifies subscribers, compares the fresh status with the cached one,
        /// records feature-usage for the old and new status, stores the new status, and then runs
        /// the handling for it. The update time and Program.Dirty are set on every successful run,
        /// changed or not.
        /// </summary>
        internal static void SubscriptionPeriodic()
        {
            try
            {
                if (SubscriptionUpdateEvent != null)
                {
                    SubscriptionUpdateEvent();
                }
                SubscriptionStatuses status = GetSubscriptionStatus();
                if (GetLastSubscriptionStatus() != status)
                {
                    // notify change of status
                    try
                    {
                        // The old status is tracked with the labels in one order and the new
                        // status at 280 with them swapped; Unknown has no case in either switch
                        // and is not tracked.
                        switch (GetLastSubscriptionStatus())
                        {
                            case SubscriptionStatuses.Registered:
                                ConfigurationManager.TrackFeatureUsage(ConfigurationManager.Features.SubscriptionStatus_Registered, "SubscriptionExpired", "Software Subscription");
                                break;
                            case SubscriptionStatuses.RegisteredExpired:
                                ConfigurationManager.TrackFeatureUsage(ConfigurationManager.Features.SubscriptionStatus_RegisteredExpired, "SubscriptionExpired", "Software Subscription");
                                break;
                            case SubscriptionStatuses.Trial:
                                ConfigurationManager.TrackFeatureUsage(ConfigurationManager.Features.SubscriptionStatus_Trial, "SubscriptionExpired", "Software Subscription");
                                break;
                            case SubscriptionStatuses.TrialExpired:
                                ConfigurationManager.TrackFeatureUsage(ConfigurationManager.Features.SubscriptionStatus_TrialExpired, "SubscriptionExpired", "Software Subscription");
                                break;
                        }
                        switch (status)
                        {
                            case SubscriptionStatuses.Registered:
                                ConfigurationManager.TrackFeatureUsage(ConfigurationManager.Features.SubscriptionStatus_Registered, "Software Subscription", "SubscriptionExpired");
                                break;
                            case SubscriptionStatuses.RegisteredExpired:
                                ConfigurationManager.TrackFeatureUsage(ConfigurationManager.Features.SubscriptionStatus_RegisteredExpired, "Software Subscription", "SubscriptionExpired");
                                break;
                            case SubscriptionStatuses.Trial:
                                ConfigurationManager.TrackFeatureUsage(ConfigurationManager.Features.SubscriptionStatus_Trial, "Software Subscription", "SubscriptionExpired");
                                break;
                            case SubscriptionStatuses.TrialExpired:
                                ConfigurationManager.TrackFeatureUsage(ConfigurationManager.Features.SubscriptionStatus_TrialExpired, "Software Subscription", "SubscriptionExpired");
                                break;
                        }
                    }
                    catch (Exception ex)
                    {
                        LogManager.logError("SubscriptionManager", "Error", "SubscriptionPeriodic", "Features", ex);
                    }

                    // Stored before the handlers run; stopPurchaseCheck and ERASE_Registration
                    // then overwrite it with the status they read themselves.
                    SetLastSubscriptionStatus(status);
                    if (status == SubscriptionStatuses.RegisteredExpired)
                    {
                        stopPurchaseCheck();
                        // Registered expiry shows the dialog no more than every 30 days, after a
                        // 2-second delay, without revalidating.
                        BeginErrorMessage(null, false, 30, 2, false);
                    }
                    else if (status == SubscriptionStatuses.TrialExpired)
                    {
                        stopPurchaseCheck();
                        // PurchaseCheck with check false raises the alert only if
                        // SubscriptionCount is still empty.
                        PurchaseCheck(false, 0);
                        DateTime lastPurchaseCheck = DateTime.Now.AddYears(-10);
                        if (Settings.getSettingString("LastPurchaseCheck").Length > 0)
                        {
                            lastPurchaseCheck = Settings.getSettingDateTime("LastPurchaseCheck");
                        }
                        // The activation prompt is considered only when no SubscriptionCount is
                        // recorded, more than 30 days have passed since LastPurchaseCheck, and
                        // QuiteMode is off.
                        if (Settings.getSettingString("SubscriptionCount").Length == 0)
                        {
                            double diff = new TimeSpan(DateTime.Now.Ticks - lastPurchaseCheck.Ticks).TotalDays;
                            if (diff > 30 && !Program.QuiteMode)
                            {
                                try
                                {
                                    // The prompt time is saved before the message box, so an
                                    // exception while showing it does not cause an immediate
                                    // repeat.
                                    Settings.setSetting("LastPurchaseCheck", DateTime.Now.ToString());
                                    if (!Program.IsReady())
                                    {
                                        // A single one-second wait when the program is not ready;
                                        // the message box is shown afterwards whether or not it
                                        // became ready.
                                        Thread.Sleep(1000);
                                    }
                                    // The "[0]" placeholder in the text is replaced with the trial
                                    // day count. Answering Yes opens the main window on the
                                    // subscription activation feature.
                                    if (Program.ShowMessageBox(null, LanguageManager.getTextString("SubscriptionManager_SubscriptionExpired", "Your trial has ended. [0]").Replace("[0]", rsUtils.SubscriptionManager.getTrialDays().ToString()), LanguageManager.getTextString("SubscriptionManager_ActivationDays", "Subscription"), MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1, MessageBoxIcon.Asterisk, true) == DialogResult.Yes)
                                    {
                                        Program.ShowMain(false, "", "");
                                        Program.Features(frmMain.Features.Subscription_Activate, null);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    LogManager.logError("SubscriptionManager", "Failed", "SubscriptionPeriodic", "SubscribedExpirationMessage", ex);
                                }
                            }
                        }
                    }
                    else if (status == SubscriptionStatuses.Registered || status == SubscriptionStatuses.Trial)
                    {
                        // Registered and Trial both go through ERASE_Registration, which undoes
                        // expiry changes only when the license mode and status qualify.
                        ERASE_Registration();
                    }
                    if (status == SubscriptionStatuses.TrialExpired)
                    {
                        // Marks the trial end for TrialExpired; stopPurchaseCheck, called above in
                        // the same case, does this as well.
                        rsUtils.SubscriptionManager.setTrialEnd();
                    }
                }

                SetLastSubscriptionUpdate(DateTime.Now);
                Program.Dirty = false;
            }
            catch (Exception ex)
            {
                LogManager.logError("SubscriptionManager", "Failed", "SubscriptionPeriodic", "", ex);
            }
        }

        /// <summary>
        /// Applies expiry for Unknown, TrialExpired and RegisteredExpired. In FeaturesTrial license
        /// mode it removes the scheduled scan and stops protection, leaving "SubscriptionExpired"
        /// markers that ERASE_Registration later uses to restore them. It then logs each kind of
        /// expiry once, runs SubscriptionUpdate and stores the status it read.
        /// </summary>
        internal static void stopPurchaseCheck()
        {
            try
            {
                SubscriptionStatuses stype = GetSubscriptionStatus();
                if (stype == SubscriptionStatuses.Unknown || stype == SubscriptionStatuses.TrialExpired || stype == SubscriptionStatuses.RegisteredExpired)
                {
                    if (ConfigurationManager.LicenseMode == ConfigurationManager.LicenseModes.FeaturesTrial)
                    {
                        // The scan is deleted and marked only if the task exists, so the marker
                        // always records a removal made here.
                        if (AutomationManager.checkTaskScheduler(AutomationManager.ScheduledScanName))
                        {
                            AutomationManager.deleteTaskScan(AutomationManager.ScheduledScanName);
                            Settings.setSetting("ScheduledScanRemoved", "SubscriptionExpired");
                        }
                        Settings.setSetting("FeaturesEnabled", "Software Subscription");
                        // Protection is stopped only when active, and ProtectionStopped is set
                        // only in that case, so a restore does not start protection that was
                        // already off.
                        if (ProtectionManager.IsActive)
                        {
                            ProtectionManager.stop(true);
                            Program.RefreshStatus(false);
                            Settings.setSetting("ProtectionStopped", "SubscriptionExpired");
                        }
                    }
                }
                if (stype == SubscriptionStatuses.TrialExpired)
                {
                    rsUtils.SubscriptionManager.setTrialEnd();
                    // The TrialExpiredLogged setting ensures the trial-expired event is sent once
                    // per installation, not on every call; RegisteredExpiredLogged at 394 does the
                    // same for the registered case.
                    if (Settings.getSettingString("TrialExpiredLogged").Length == 0)
                    {
                        rsUtils.EventLogManager.sendEventLog(new rsUtils.EventLogManager.EventLog("SubscriptionTrialExpired", "", "", "", "", 0, 0, 0, 0, 0, 0, 0, Program.CurrentVersion, ConfigurationManager.FeaturesActive), true);
                        Settings.setSetting("TrialExpiredLogged", "SubscriptionExpired");
                    }
                }
                else if (stype == SubscriptionStatuses.RegisteredExpired)
                {
                    if (Settings.getSettingString("RegisteredExpiredLogged").Length == 0)
                    {
                        rsUtils.EventLogManager.sendEventLog(new rsUtils.EventLogManager.EventLog("SubscriptionRegisteredExpired", "", "", "", "", 0, 0, 0, 0, 0, 0, 0, Program.CurrentVersion, ConfigurationManager.FeaturesActive), true);
                        Settings.setSetting("RegisteredExpiredLogged", "SubscriptionExpired");
                    }
                }
                SubscriptionUpdate();
                SetLastSubscriptionStatus(stype);
            }
            catch (Exception ex)
            {
                LogManager.logError("SubscriptionManager", "Failed", "stopPurchaseCheck", "", ex);
            }
        }

        /// <summary>
        /// Reverses stopPurchaseCheck when the license mode is FeaturesTrial or Trial and the
        /// status is Registered or Trial. It restarts protection and recreates the scheduled scan
        /// only where the "SubscriptionExpired" markers show they were removed on expiry and they
        /// are not present now. The current status is stored as the last status in every case.
        /// </summary>
        internal static void ERASE_Registration()
        {
            try
            {
                SubscriptionStatuses stype = GetSubscriptionStatus();
                if ((ConfigurationManager.LicenseMode == ConfigurationManager.LicenseModes.FeaturesTrial || ConfigurationManager.LicenseMode == ConfigurationManager.LicenseModes.Trial)
                    && (stype == SubscriptionStatuses.Registered || stype == SubscriptionStatuses.Trial))
                {
                    // restart protection stopped on expiration
                    if (Settings.getSettingString("ProtectionStopped") == "SubscriptionExpired" && !ProtectionManager.IsActive)
                    {
                        // The third argument is true unless ProtectionDisabled holds "Software
                        // Subscription"; the screen is refreshed only when start reports no error.
                        if (ProtectionManager.start(true, true, Settings.getSettingString("ProtectionDisabled") != "Software Subscription", false) == ProtectionManager.ErrorsStart.None)
                        {
                            Program.RefreshStatus(false);
                        }
                    }
                    // restore the scheduled scan removed on expiration
                    if (Settings.getSettingString("ScheduledScanRemoved") == "SubscriptionExpired" && !AutomationManager.checkTaskScheduler(AutomationManager.ScheduledScanName))
                    {
                        // Recreated only when the task is missing, so calling this twice does not
                        // add a duplicate scan.
                        AutomationManager.createScheduledScan(AutomationManager.ScheduledScanName, AutomationManager.ScheduledScanDescription, 2, AutomationManager.ScheduledScanHour, AutomationManager.ScheduledScanDefaultMinute, 0);
                    }
                }
                SetLastSubscriptionStatus(stype);
            }
            catch (Exception ex)
            {
                LogManager.logError("SubscriptionManager", "Failed", "ERASE_Registration", "", ex);
            }
        }

        /// <summary>
        /// Once per installation, when the trial has expired, queues the cache-clearing work.
        /// SubscriptionCacheCleared stores the tick count and blocks later runs, even if the queued
        /// work fails.
        /// </summary>
        internal static void SubscriptionUpdate()
        {
            try
            {
                if (Settings.getSettingString("SubscriptionCacheCleared").Length == 0)
                {
                    if (GetSubscriptionStatus() == SubscriptionStatuses.TrialExpired)
                    {
                        Settings.setSetting("SubscriptionCacheCleared", DateTime.Now.Ticks.ToString());
                        if (rsEngine.Manager.DebugMode)
                        {
                            LogManager.logDebugEvent("SubscriptionManager", "SubscriptionUpdate");
                        }
                        if (SubscriptionManager._TaskCallBack == null)
                        {
                            SubscriptionManager._TaskCallBack = new WaitCallback(_TaskCallBackDelay);
                        }
                        // The work runs on the thread pool so clearing the cache does not block
                        // the caller.
                        ThreadPool.QueueUserWorkItem(_TaskCallBack);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.logError("SubscriptionManager", "Failed", "SubscriptionUpdate", "", ex);
            }
        }
        /// <summary>
        /// Runs on a pool thread. It clears the scan cache and queues an event log carrying the
        /// value returned by clearCache as text.
        /// </summary>
        static void _TaskCallBackDelay(object ignoredState)
        {
            try
            {
                int wait = ScanObject.clearCache(true);
                rsUtils.EventLogManager.EventLog log = new rsUtils.EventLogManager.EventLog("SubscriptionManager.DelayUpdate", wait.ToString(), "", "", "", 0, 0, 0, 0, 0, 0, 0, Program.CurrentVersion, ConfigurationManager.FeaturesActive);
                rsUtils.EventLogManager.addQueuedEventLog(log);
            }
            catch (Exception ex)
            {
                LogManager.logError("SubscriptionManager", "Error", "SubscriptionUpdate", "", ex);
            }
        }
        #endregion

        /// <summary>Sends the uninstall that ran without a screen (the uninstaller leaves its reason in the setting
        /// Uninstall_NoUI) and clears it; nothing when there is none.</summary>
        internal static void Uninstall_Submit_NoUI(DateTime now)
        {
            string reason = Settings.getSettingString("Uninstall_NoUI");
            if (reason.Length == 0) return;
            // The "s" format writes the sortable date and time, such as 2000-01-31T14:05:00, taken
            // from the caller's now rather than the clock.
            rsUtils.EventLogManager.sendEventLog(new rsUtils.EventLogManager.EventLog("Uninstall", reason, now.ToString("s"), "NoUI", "", 0, 0, 0, 0, 0, 0, 0, Program.CurrentVersion, ConfigurationManager.FeaturesActive), true);
            // Deleted only after sending, so an exception in sendEventLog leaves the reason in
            // place for the next call.
            Settings.deleteSetting("Uninstall_NoUI");
        }
    }
}
