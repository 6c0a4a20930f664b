/*
 * Handles the application's lifecycle and status for the static Program class: starting or
 * re-activating an instance, launching a new process with paths, shutting down, and queuing
 * temp-file cleanup. It also derives a display status from license, scan, reboot, protection,
 * connectivity and version checks, and shows tray notifications and message boxes on the main
 * form's UI thread. Most methods catch every exception and pass it to Tracer.TraceError, so
 * callers see no failure except default results such as DialogResult.Abort. The methods share
 * state through ofrmMain, ManagerSettings, RuntimeEnvironment and _UpdateStatusLock, which
 * serializes status refreshes.
 */
using Microsoft.Win32;
using Reason.rsEngine;
using Reason.rsEngine.Utils;

using System;
using System.Diagnostics;
using System.Reflection;
using System.Resources;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Threading;
using System.Windows.Automation;
using System.Windows.Forms;

using Reason.rsUI.Managers;
using Reason.rsUtils;

using static Reason.rsUtils.FunctionOS;
using static Reason.rsUtils.FunctionUI;

namespace Reason.rsUI
{
    static partial class Program
    {
        /// <summary>
        /// A silent call skips the single-instance check and always goes on to StartApplication.
        /// Otherwise, a false result from OneApplicationInstance brings the existing front window
        /// forward and returns without starting anything.
        /// </summary>
        internal static void StartOrActivate(bool embedding, bool silent, bool isRelaunched)
        {
            try
            {
                if (!silent && !OneApplicationInstance())
                {
                    SendToFrontWindow(embedding);
                    return;
                }

                StartApplication(embedding, isRelaunched);
            }
            catch (Exception z)
            {
                Tracer.TraceError(z);
            }
        }

        /// <summary>
        /// Cleanup runs on a thread-pool thread so the caller does not wait for file removal. The
        /// surrounding catch covers only the queuing call, not exceptions thrown later inside
        /// RemoveTempFiles.
        /// </summary>
        internal static void CleanTemporaryFiles(bool noevents)
        {
            try
            {
                ThreadPool.QueueUserWorkItem(delegate
                {
                    RemoveTempFiles(noevents);
                });
            }
            catch (Exception z)
            {
                Tracer.TraceError(z);
            }
        }

        internal static void UpdateDisplayStatus(bool initial, bool fromTimer)
        {
            #region UpdateDisplayStatus

            try
            {
                // Waits at most 2 ms for the lock. If another refresh holds it, this call does
                // nothing: no status change, no form update and no event. Monitor.Exit in the
                // finally block runs only when the lock was actually taken.
                if (Monitor.TryEnter(_UpdateStatusLock, 2))
                {
                    try
                    {
                        SubscriptionManager.SubscriptionStatuses subscriptionStatus = SubscriptionManager.GetSubscriptionStatus();

                        // The subscription status is written back only when it differs from the
                        // stored value; the check time is stamped on every refresh.
                        if (ManagerSettings.LastSubscriptionStatus != subscriptionStatus)
                            ManagerSettings.LastSubscriptionStatus = subscriptionStatus;

                        ManagerSettings.LastStatusCheck = DateTime.UtcNow;

                        DateTime tVal = DateTime.MinValue;

                        // tVal starts at DateTime.MinValue and is passed by ref to receive the
                        // last scan time, which the 14-day check further down uses.
                        string lastScanResultsId = Reason.rsEngine.ScanManager.ScanResults.getLastScanResultsID(ref tVal);

                        // The else-if chain is a priority order, and the first true condition
                        // wins. Unhandled detections and expired licenses give Risk, the middle
                        // checks give Medium, and the last two outcomes give Good.
                        if (ManagerSettings.NumberOfUnhandledDetections > 0)
                        {
                            DisplayStatus = DisplayStatusReasons.UnhandledDetections;
                            __SetDisplayStatus(DisplayStatues.Risk);
                        }
                        else if (!ManagerLicensing.IsInGracePeriod && subscriptionStatus == SubscriptionManager.SubscriptionStatuses.TrialExpired)
                        {
                            // An expired trial or registration only counts as Risk outside the
                            // licensing grace period; during the grace period evaluation falls
                            // through to the scan checks.
                            DisplayStatus = DisplayStatusReasons.TrialExpired;
                            __SetDisplayStatus(DisplayStatues.Risk);
                        }
                        else if (!ManagerLicensing.IsInGracePeriod && subscriptionStatus == SubscriptionManager.SubscriptionStatuses.Expired)
                        {
                            DisplayStatus = DisplayStatusReasons.RegisteredExpired;
                            __SetDisplayStatus(DisplayStatues.Risk);
                        }
                        else if (String.IsNullOrEmpty(lastScanResultsId) && !RuntimeEnvironment.ScanInProgress)
                        {
                            // An empty scan-result id counts as never scanned only while no scan
                            // is running, so a first scan in progress lets later checks decide.
                            DisplayStatus = DisplayStatusReasons.NotScanned;
                            __SetDisplayStatus(DisplayStatues.Medium);
                        }
                        else if (RuntimeEnvironment.RebootToSafeMode)
                        {
                            DisplayStatus = DisplayStatusReasons.SafeModeRebootRequired;
                            __SetDisplayStatus(DisplayStatues.Medium);
                        }
                        else if (RuntimeEnvironment.NeedRebootToComplete)
                        {
                            DisplayStatus = DisplayStatusReasons.RebootRequired;
                            __SetDisplayStatus(DisplayStatues.Medium);
                        }
                        else if (ManagerSettings.ProtectionEnabledTime == 0L && !RuntimeEnvironment.InHome)
                        {
                            // A zero ProtectionEnabledTime maps to one of two reasons depending on
                            // RuntimeEnvironment.InHome.
                            DisplayStatus = DisplayStatusReasons.ProtectionInactive;
                            __SetDisplayStatus(DisplayStatues.Medium);
                        }
                        else if (ManagerSettings.ProtectionEnabledTime == 0L && RuntimeEnvironment.InHome)
                        {
                            DisplayStatus = DisplayStatusReasons.FileProtectionInactive;
                            __SetDisplayStatus(DisplayStatues.Medium);
                        }
                        else if (!ManagerLicensing.CheckApiConnection(false))
                        {
                            // The API connection and registry checks run only when every earlier
                            // condition was false, because of the else-if ordering.
                            DisplayStatus = DisplayStatusReasons.CannotConnectAPI;
                            __SetDisplayStatus(DisplayStatues.Medium);
                        }
                        else if (!RegistryChecker.CheckEverythingIsOk(false))
                        {
                            DisplayStatus = DisplayStatusReasons.AutoStartInactive;
                            __SetDisplayStatus(DisplayStatues.Medium);
                        }
                        else if (MainReg.GetValue(ManagerSettings.settingApplicationVersionKey) != Core.CurrentVersion && !RuntimeEnvironment.UpdateInProgress)
                        {
                            // A mismatch between the version stored under the settings key and
                            // Core.CurrentVersion asks for an update, unless an update is already
                            // in progress.
                            DisplayStatus = DisplayStatusReasons.UpdateRequired;
                            __SetDisplayStatus(DisplayStatues.Medium);
                        }
                        else
                        {
                            DateTime dNow = DateTime.Now;
                            // Elapsed time since the last scan uses local DateTime.Now minus
                            // tVal's ticks. For example, a scan 15 days ago gives TotalDays 15 >
                            // 14, so NotScannedWhile; exactly 14.0 days does not exceed 14 and
                            // falls through.
                            TimeSpan time2 = new TimeSpan(dNow.Ticks - tVal.Ticks);

                            if (time2.TotalDays > 14 && !RuntimeEnvironment.ScanInProgress)
                            {
                                DisplayStatus = DisplayStatusReasons.NotScannedWhile;
                                __SetDisplayStatus(DisplayStatues.Medium);
                            }
                            else if (!SchedulerManager.ScheduledTaskExists(AutomationManager.ScheduledScanName))
                            {
                                DisplayStatus = DisplayStatusReasons.ScheduleScanInactive;
                                // A missing scheduled-scan task changes only the reason; the
                                // severity stays Good.
                                __SetDisplayStatus(DisplayStatues.Good);
                            }
                            else
                            {
                                DisplayStatus = DisplayStatusReasons.None;
                                __SetDisplayStatus(DisplayStatues.Good);
                            }
                        }

                        // Runs after any branch, while still holding the lock, so the form and
                        // StatusUpdatedEvent subscribers always see the freshly chosen
                        // DisplayStatus.
                        ManagerSettings.LastStatusUpdate = DateTime.Now;

                        if (ofrmMain != null && !ofrmMain.IsDisposed)
                            ofrmMain.UpdateStatus();

                        if (StatusUpdatedEvent != null)
                            StatusUpdatedEvent();
                    }
                    finally
                    {
                        Monitor.Exit(_UpdateStatusLock);
                    }
                }
            }
            catch (Exception z)
            {
                Tracer.TraceError(z);
            }
            #endregion
        }

        /// <summary>
        /// Returns quietly if the main form is missing, disposed or has no window handle yet.
        /// Otherwise Invoke marshals the call synchronously onto the form's UI thread when called
        /// from another thread.
        /// </summary>
        internal static void ShowTrayNotification(string message, int milliseconds)
        {
            try
            {
                if (ofrmMain == null) return;
                if (ofrmMain.IsDisposed) return;
                if (!ofrmMain.IsHandleCreated) return;
                if (ofrmMain.InvokeRequired)
                    ofrmMain.Invoke(new MethodInvoker(delegate()
                    {
                        FunctionUI.ShowNotification(ofrmMain, message, milliseconds);
                    }));
                else
                    FunctionUI.ShowNotification(ofrmMain, message, milliseconds);
            }
            catch (Exception z)
            {
                Tracer.TraceError(z);
            }
        }

        /// <summary>
        /// Same marshalling as the message-only overload, but with a title, text and icon; it
        /// checks only for a null or disposed form before InvokeRequired.
        /// </summary>
        internal static void ShowTrayNotification(string tipTitle, string tipText, ToolTipIcon tipIcon, int milliseconds)
        {
            try
            {
                if (ofrmMain == null) return;
                if (ofrmMain.IsDisposed) return;
                if (ofrmMain.InvokeRequired)
                    ofrmMain.Invoke(new MethodInvoker(delegate()
                    {
                        FunctionUI.ShowNotification(ofrmMain, milliseconds, tipTitle, tipText, tipIcon);
                    }));
                else
                    FunctionUI.ShowNotification(ofrmMain, milliseconds, tipTitle, tipText, tipIcon);
            }
            catch (Exception z)
            {
                Tracer.TraceError(z);
            }
        }

        /// <summary>
        /// Launches another copy of the application file from Core.AppLocal through the shell. The
        /// runas verb asks Windows for elevation when focusForMessageBox is true.
        /// </summary>
        internal static void StartNewInstance(bool focusForMessageBox, bool isQuickScan, params string[] filesOrFolders)
        {
            try
            {
                if (Reason.rsEngine.Manager.DebugMode)
                    Tracer.Trace("Program.CallApp2()", "filesOrFolders");

                ProcessStartInfo psi = new ProcessStartInfo();
                psi.UseShellExecute = true;
                psi.WorkingDirectory = Core.AppLocal;
                psi.FileName = Core.ApplicationFile;

                if (focusForMessageBox) psi.Verb = "runas";
                // A non-quick scan adds the ShowMedia switch prefixed with "-"; a quick scan
                // passes an empty string instead.
                psi.Arguments = Strings.Core.SP(true, !isQuickScan ? ("-" + CommandLine.CommandLineList.ShowMedia) : "");

                try
                {
                    if (filesOrFolders != null && filesOrFolders.Length > 0)
                    {
                        string[] fileOrFolders = filesOrFolders;
                        for (int i = 0; i < fileOrFolders.Length; i++)
                        {
                            string fileFolder = fileOrFolders[i];
                            // Each path is wrapped in double quotes so one with spaces stays a
                            // single argument, e.g. C:\My Files becomes "C:\My Files".
                            psi.Arguments = Strings.Core.SP(psi.Arguments, "\"" + fileFolder + "\"");
                        }
                    }
                }
                catch
                {
                }

                // A failed start, which includes the user declining a runas elevation prompt,
                // shows an error message instead of throwing. SendToFrontWindow(true) runs
                // afterwards either way.
                try
                {
                    Process.Start(psi);
                }
                catch
                {
                    ShowMessage(Strings.OtherMessage.FailedWhenProcessStart, Strings.OtherMessage.FailedWhenProcessStartTips, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                SendToFrontWindow(true);
            }
            catch (Exception z)
            {
                Tracer.TraceError(z);
            }
        }
        /// <summary>
        /// Passes 1 to SetSystemRestart, the same call ShutDownApplication ends with.
        /// </summary>
        internal static void RequestRestart()
        {
            try
            {
                SetSystemRestart(1);
            }
            catch (Exception z)
            {
                Tracer.TraceError(z);
            }
        }

        /// <summary>
        /// Each step has its own try so a failure does not stop the later steps. Safe-mode alert
        /// removal runs only when InHome, and the form's ShutDown errors are dropped without
        /// tracing.
        /// </summary>
        internal static void ShutDownApplication(bool doManagerCleanUp)
        {
            try
            {
                try
                {
                    if (RuntimeEnvironment.InHome)
                        RemoveSafeModeAlert(true);
                }
                catch (Exception z)
                {
                    Tracer.TraceError(z);
                }

                try
                {
                    if (ofrmMain != null)
                        ofrmMain.ShutDown();
                }
                catch { }

                SetSystemRestart(1);
            }
            catch (Exception z)
            {
                Tracer.TraceError(z);

                // Reached only when the outer try throws; doManagerCleanUp then decides whether
                // the engine manager cleans up.
                if (doManagerCleanUp)
                    Reason.rsEngine.Manager.CleanUp();
            }
        }

        /// <summary>
        /// Forwards to the balloon-timer variant with an empty balloon id, zero timeouts and no
        /// callback.
        /// </summary>
        internal static System.Windows.Forms.DialogResult ShowMessageBox(string header, string body, string tips, System.Windows.Forms.MessageBoxButtons button, System.Windows.Forms.MessageBoxDefaultButton defaults, System.Windows.Forms.MessageBoxIcon icon, bool onTop)
        {
            return ShowMessageBoxWithBalloonTimer(header, body, tips, button, defaults, icon, onTop, "", 0, 0, null);
        }

        internal static System.Windows.Forms.DialogResult ShowMessageBoxWithBalloonTimer(string header, string body, string tips, System.Windows.Forms.MessageBoxButtons button, System.Windows.Forms.MessageBoxDefaultButton defaults, System.Windows.Forms.MessageBoxIcon icon, bool onTop, string idForBalloonMessage, int timeoutForBalloonMessage, int timeoutForMessageBox, FunctionUI.CheckForBalloonTimerDelegate checkBalloonNotice)
        {
            // Abort is what the caller receives if showing the dialog throws.
            System.Windows.Forms.DialogResult r = System.Windows.Forms.DialogResult.Abort;

            try
            {
                r = Do_ShowMessageMethodWithBalloonTimer(header, body, tips, button, defaults, icon, onTop, idForBalloonMessage, timeoutForBalloonMessage, timeoutForMessageBox, checkBalloonNotice);
            }
            catch (Exception z)
            {
                Tracer.TraceError(z);
            }

            return r;
        }
    }
}
