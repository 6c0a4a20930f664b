/*
 * Tracks which alert paths are showing and which are held back, and hands each new alert to one
 * shared alert form that runs its own message loop on a dedicated background thread. Alert skips a
 * path already in the active or ignored list, records it as active, waits for a busy form, then
 * either posts the path to the live form or starts a new form thread that posts it. The form
 * thread calls executeInvokator, which either schedules a relayout or drops the path from the
 * active list. Both lists hold lowercased paths, and the form and its thread live in static fields
 * on Program.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using Reason.rsEngine.Managers;
using Reason.rsEngine;
using Reason.rsEngine.Utilities;

namespace Reason.rsUI.Managers
{
    class AlertManagerRTP
    {
        private static readonly object activeAlertsLock = new object();
        /// <summary>
        /// Lowercased paths of alerts currently handed to the form; additions and removals are made
        /// under activeAlertsLock.
        /// </summary>
        internal static List<string> activeAlerts = new List<string>();

        private static readonly object ignoredAlertsLock = new object();
        /// <summary>
        /// Lowercased paths held back from alerting, each stored with the expiry time given in
        /// IgnoreDueAlertUntil; changes are made under ignoredAlertsLock.
        /// </summary>
        internal static ExpiringList<string> ignoredAlerts = new ExpiringList<string>();

        #region Pausing Alerts

        /// <summary>
        /// The pause needs both the flag and an end time still in the future; either one alone does
        /// not count as paused.
        /// </summary>
        private static bool pausealerting = false;
        private static DateTime pausealertingend = DateTime.MinValue;

        /// <summary>
        /// Reads true only while the flag is set and the end time has not passed. Setting true
        /// starts a 10-minute pause, so setting it at 12:00 reads true until 12:10. Setting false
        /// clears the flag and leaves the end time as it was.
        /// </summary>
        internal static bool IsPausedAlerting
        {
            get
            {
                if (pausealerting && pausealertingend > DateTime.Now)
                {
                    return true;
                }

                return false;
            }
            set
            {
                DateTime t = DateTime.Now;
                pausealerting = value;
                if (value)
                {
                    pausealertingend = t.AddMinutes(10);
                }
            }
        }

        /// <summary>
        /// Pauses for a seconds from now, so a = 30 at 12:00:00 ends the pause at 12:00:30; a value
        /// of zero or less gives an end time that has already passed, so the getter reads false.
        /// </summary>
        internal static void PauseAlerting(int a)
        {
            DateTime t = DateTime.Now;
            pausealerting = true;
            pausealertingend = t.AddSeconds(a);
        }

        #endregion

        #region execute delegated actions in a background thread

        /// <summary>
        /// Method to pop up the alert from a different thread. If popping up from a scheduled thread this has to be done.
        /// </summary>
        /// <param name="a">the alert file path.</param>
        internal static void Alert(Object a)
        {
            // A null path passes the cast, but ToLower then throws, and the outer catch logs that.
            String alertPath = (String)a;

            try
            {
                Boolean doAlert = true;

                try
                {
                    // Both lookups lowercase the path, so paths that differ only in letter case
                    // count as the same alert.
                    if (activeAlerts.Contains(alertPath.ToLower()))
                    {
                        doAlert = false;
                    }
                    if (ignoredAlerts.Contains(alertPath.ToLower()))
                    {
                        doAlert = false;
                    }
                }
                catch (Exception e)
                {
                    LogManager.logError("AlertManagerRTP", "SKIP", "Alert()", "DebugMode", e);
                }

                if (!doAlert && Manager.DebugMode)
                {
                    LogManager.logDebugEvent("AlertManagerRTP", "Alert() - Skip active or ignored alert: " + alertPath);
                }

                if (doAlert)
                {
                    if (Manager.DebugMode)
                    {
                        LogManager.logDebugEvent("AlertManagerRTP", "Alert() - Create active alert: " + alertPath);
                    }
                    // The path is marked active before the form receives it, so an Alert call that
                    // follows for the same path is skipped. executeInvokator undoes this if the
                    // form rejects the path.
                    AddActiveAlert(alertPath);

                    try
                    {
                        if (Program.ofrmAlertsRTP != null)
                        {
                            // While the form is busy or closing, this checks every 250 ms for at
                            // most 40 passes, about 10 seconds. After that it goes on whatever the
                            // form's state is.
                            if (Program.ofrmAlertsRTP.IsWorking || Program.ofrmAlertsRTP.IsClosing)
                            {
                                int retrycount = 0;
                                while ((Program.ofrmAlertsRTP.IsWorking || Program.ofrmAlertsRTP.IsClosing) && retrycount++ < 40)
                                {
                                    System.Threading.Thread.Sleep(250);
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        LogManager.logError("AlertManagerRTP", "SKIP", "Alert()", "wait for form visible", e);
                        // do not care.
                    }

                    do
                    {
                        try
                        {
                            // Each pass first sleeps 150 ms and then clears a form that reports
                            // itself disposed, so the null check below starts a fresh one.
                            System.Threading.Thread.Sleep(150);
                            // drop an alert form that has been disposed.
                            if (Program.ofrmAlertsRTP != null)
                            {
                                if (Program.ofrmAlertsRTP.IsDisposed)
                                {
                                    Program.ofrmAlertsRTP.Dispose();
                                    Program.ofrmAlertsRTP = null;
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            LogManager.logError("AlertManagerRTP", "SKIP", "Alert()", "close alerting", e);
                            // do not care.
                        }

                        if (Program.ofrmAlertsRTP == null)
                        {
                            try
                            {
                                // stop the previous alert form thread
                                if (Program.threadfrmAlertsRTP != null && Program.threadfrmAlertsRTP.IsAlive)
                                {
                                    // Before a new form is built, the old form thread is aborted
                                    // if it is still alive, and the code then waits a second
                                    // before going on.
                                    Program.threadfrmAlertsRTP.Abort();
                                    System.Threading.Thread.Sleep(1000);
                                }
                            }
                            catch (Exception e)
                            {
                                LogManager.logError("AlertManagerRTP", "SKIP", "Alert()", "ofrmAlertsRTP thread kill", e);
                            }

                            try
                            {
                                // execute a background thread to display the form
                                ThreadStart executeAlternateForm = delegate
                                {
                                    try
                                    {
                                        Program.ofrmAlertsRTP = new frmAlertsRTP();
                                        Program.ofrmAlertsRTP.Visible = false;
                                        // The first alert is queued on the new form before
                                        // Application.Run starts this thread's message loop, and
                                        // the queued call runs on this thread. No alert is posted
                                        // a second time below, because this branch returns right
                                        // after starting the thread.
                                        Program.ofrmAlertsRTP.BeginInvoke(new MethodInvoker(delegate { executeInvokator(alertPath); }));
                                        Application.Run(Program.ofrmAlertsRTP);
                                    }
                                    catch (ThreadAbortException)
                                    {
                                        // When the thread is aborted, the form is disposed and the
                                        // shared field is cleared, so the next Alert builds a new
                                        // form.
                                        if (Program.ofrmAlertsRTP != null)
                                        {
                                            Program.ofrmAlertsRTP.Dispose();
                                            Program.ofrmAlertsRTP = null;
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        LogManager.logError("AlertManagerRTP", "SKIP", "Alert()", "alert form thread", ex);
                                    }
                                };
                                Program.threadfrmAlertsRTP = new Thread(executeAlternateForm);
                                Program.threadfrmAlertsRTP.Name = "RobRTP.Alert";
                                // As a background thread, it does not keep the process alive once
                                // the other, foreground threads have ended.
                                Program.threadfrmAlertsRTP.IsBackground = true;
                                Program.threadfrmAlertsRTP.Start();
                                return;
                            }
                            catch (Exception e)
                            {
                                LogManager.logError("AlertManagerRTP", "SKIP", "Alert()", "ofrmAlertsRTP thread start", e);
                                // do not care.
                                return;
                            }
                        }
                    }
                    while (Program.ofrmAlertsRTP == null || Program.ofrmAlertsRTP.IsDisposed);

                    // This is reached only when a live, undisposed form was found, so the path is
                    // posted to that form's thread.
                    Program.ofrmAlertsRTP.BeginInvoke(new MethodInvoker(delegate { executeInvokator(alertPath); }));
                }
            }
            catch (Exception e)
            {
                LogManager.logError("AlertManagerRTP", "SKIP", "Alert()", "", e);
            }
        }

        /// <summary>
        /// Runs on the form's thread. When AlertsAdd accepts the path, a relayout is queued. When
        /// it returns false, the path leaves the active list with b = false, so RemoveActiveAlert
        /// does not call back into the form.
        /// </summary>
        private static void executeInvokator(object a)
        {
            try
            {
                if (Program.ofrmAlertsRTP.AlertsAdd((String)a))
                {
                    if (executeOnHeader == null)
                    {
                        executeOnHeader = new WaitCallback(executeRefreshOnHeader);
                    }
                    // The relayout is queued on the thread pool, and executeRefreshOnHeader then
                    // posts it back to the form thread, so it runs after the current call ends.
                    ThreadPool.QueueUserWorkItem(executeOnHeader);
                }
                else
                {
                    RemoveActiveAlert(a, false, true);
                }
            }
            catch (Exception e)
            {
                LogManager.logError("AlertManagerRTP", "SKIP", "executeAlternateForm.executeInvokator()", "", e);
                // do not care.
            }
        }

        /// <summary>
        /// The delegate is created once, on first use, and reused for every refresh.
        /// </summary>
        static WaitCallback executeOnHeader = null;
        private static void executeRefreshOnHeader(Object a)
        {
            try
            {
                // The call is marshalled onto the form's own thread with BeginInvoke, and any
                // exception thrown while posting it is logged and ignored.
                Program.ofrmAlertsRTP.BeginInvoke(new MethodInvoker(delegate { Program.ofrmAlertsRTP.SetFormLocation(false); }));
            }
            catch (Exception e)
            {
                LogManager.logError("AlertManagerRTP", "SKIP", "executeAlternateForm.executeInvokator()", "refresh header", e);
                // do not care.
            }
        }
        #endregion

        #region alert checking methods

        /// <summary>
        /// method to check if an alert is currently alerting.
        /// </summary>
        /// <param name="a">the path of the alert in question.</param>
        /// <returns>true or false.</returns>
        internal static Boolean IsAlertingNRTP(Object a)
        {
            Boolean status = false;

            try
            {
                // The lookup is on the lowercased path. A null or non-string argument throws, the
                // exception is logged, and the method returns false.
                if (activeAlerts.Contains(((String)a).ToLower()))
                {
                    status = true;
                }
            }
            catch (Exception e)
            {
                LogManager.logError("AlertManagerRTP", "SKIP", "AlertManager.IsAlertingNRTP()", "", e);
            }

            return status;
        }
        #endregion

        #region maintain an activity list of alerts
        /// <summary>
        /// keeps track of 'in-use' RTP alerts.
        /// </summary>
        /// <param name="a">path to the alert currently in use.</param>
        internal static void AddActiveAlert(Object a)
        {
            try
            {
                // The path is added only if it is not found, so the list never holds the same
                // lowercased path twice through this method.
                Boolean exists = IsAlertingNRTP((String)a);
                if (!exists)
                {
                    lock (activeAlertsLock)
                    {
                        activeAlerts.Add(((String)a).ToLower());
                    }
                }
            }
            catch (Exception e)
            {
                LogManager.logError("AlertManagerRTP", "SKIP", "AlertManager.AddActiveAlert()", "", e);
            }
        }

        /// <summary>
        /// remove an active alert.
        /// </summary>
        /// <param name="a">path to the alert.</param>
        internal static void RemoveActiveAlert(Object a, Boolean b, Boolean c)
        {
            try
            {
                // Nothing happens when the path is not active. Otherwise it is removed from the
                // list, and only when b is true is the form asked to drop it as well, with c
                // passed through unchanged.
                if (activeAlerts.Contains(((String)a).ToLower()))
                {
                    lock (activeAlertsLock)
                    {
                        activeAlerts.Remove(((String)a).ToLower());
                    }
                    if (b)
	                {
		                RemoveSoonOrAccessoryNRTP((String)a, c);
	                }
                }
            }
            catch (Exception e)
            {
                LogManager.logError("AlertManagerRTP", "SKIP", "AlertManager.RemoveActiveAlert()", "", e);
            }
        }
        #endregion

        #region removing soon and accessory alerts

        /// <summary>
        /// removes an alert from the alert form.
        /// </summary>
        /// <param name="a"></param>
        private static void RemoveSoonOrAccessoryNRTP(Object a, Boolean b)
        {
            try
            {
                // Returns quietly when there is no live form, so removing an alert never creates
                // one.
                if (Program.ofrmAlertsRTP == null || Program.ofrmAlertsRTP.IsDisposed) { return; }
                // The path is passed to the form in its given case, not lowercased as in the
                // lists.
                Program.ofrmAlertsRTP.AlertsRemove((String)a, b);
            }
            catch (Exception e)
            {
                LogManager.logError("AlertManagerRTP", "SKIP", "AlertManager.RemoveSoonOrAccessoryNRTP()", "", e);
            }
        }
        #endregion

        #region Ignore Alert Added by 'Stop Alert Forever'
        /// <summary>
        /// Add a non-active alert that is currently due, and will be called in by the scheduler every n minutes (default n = 10).
        /// This will keep the alert from alerting during that cycle.
        /// </summary>
        /// <param name="a">path to the alert to ignore.</param>
        /// <param name="c">The amount of time to hold off alerting.</param>
        internal static void IgnoreDueAlertUntil(Object a, int c)
        {
            try
            {
                // An existing entry keeps its first expiry and is not extended. A new entry
                // expires c minutes from now, so c = 10 at 12:00 gives 12:10.
                if (!ignoredAlerts.Contains(((String)a).ToLower()))
                {
                    lock (ignoredAlertsLock)
                    {
                        // While the entry is present, Alert skips this path, even if it is not
                        // currently showing.
                        ignoredAlerts.Add(((String)a).ToLower(), DateTime.Now.AddMinutes(c));
                    }
                }
            }
            catch (Exception e)
            {
                LogManager.logError("AlertManagerRTP", "SKIP", "IgnoreDueAlert()", "", e);
            }
        }

        /// <summary>
        /// Remove an alert from the list of ignored alerts.
        /// </summary>
        /// <param name="a">path to the alert.</param>
        internal static void IgnoreDueAlert(Object a)
        {
            try
            {
                // The path is removed only if it is present, so an unknown path is ignored without
                // error.
                if (ignoredAlerts.Contains(((String)a).ToLower()))
                {
                    lock (ignoredAlertsLock)
                    {
                        ignoredAlerts.Remove(((String)a).ToLower());
                    }
                }
            }
            catch (Exception e)
            {
                LogManager.logError("AlertManagerRTP", "SKIP", "IgnoreDueAlert()", "", e);
            }
        }

        #endregion
    }
}
