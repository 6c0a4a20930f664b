using System;
using System.Threading;
using System.Windows.Forms;
using Reason.rsEngine;
using Reason.rsUI.CommonControls;

namespace Reason.rsUI.Managers
{
    /// <summary>
    /// The pop-up alerts: each alert is a card (AlertCommon, or AlertSuspiciousFileUnhandled for a suspicious file) in
    /// the frmAlerts window at the bottom right of the screen. That window runs its own message loop on a background
    /// thread, so an alert can be raised from any thread.
    /// </summary>
    internal static class AlertManager
    {
        internal enum AlertTypes
        {
            GenericDefault, GenericRisk, DetectionHandled, DetectionUnhandled, DetectionSafemodeRequired, DetectionRebootRequired,
            SuspiciousFile, SuspiciousFileUnhandled, Unchecky, ScanFirstComplete, ScanFirstCompleteDoFull, ScanCompleteClean,
            ScanDetections, PostProtectionScan, SubscriptionStatusUpdate, SubscriptionTrialExpired
        }

        internal enum AlertColor { Default, Good, Medium, Risk }

        /// <summary>Read by the next SubscriptionStatusUpdate alert; the caller sets them just for that alert.</summary>
        internal static string SubscriptionTypeCaption = "", CustomerFirstName = "";
        internal static int DaysLeft = -1;

        private static frmAlerts form;
        private static readonly object formLock = new object();

        internal static void AddAlert(AlertTypes alertType, object data) => AddAlert(alertType, data, null);

        /// <summary>Shows the alert of the type for data (a path, a count, a text; data2: the status after a
        /// subscription change). Good and plain alerts close by themselves after 10 s and are not shown while
        /// notifications are off; risk alerts stay until closed.</summary>
        internal static void AddAlert(AlertTypes alertType, object data, object data2)
        {
            try
            {
                string text = data == null ? "" : data.ToString();
                // An unhandled file detection goes to the list of real-time protection alerts, where the user
                // chooses to remove or ignore it.
                if (alertType == AlertTypes.DetectionUnhandled && ConfigurationManager.EnableRTPMultiAlert && System.IO.File.Exists(text))
                {
                    AlertManagerRTP.Alert(text);
                    return;
                }
                if (alertType == AlertTypes.SuspiciousFileUnhandled)
                {
                    show(() => new AlertSuspiciousFileUnhandled(text, alertType, data), alertType.ToString(), text);
                    return;
                }
                AlertColor color = AlertColor.Default;
                string title, html, action = "", actionName = "";
                int count;
                bool detections = int.TryParse(text, out count) && count > 0;
                switch (alertType)
                {
                    case AlertTypes.DetectionUnhandled:
                        color = AlertColor.Risk; title = "Threat detected";
                        html = "<b>" + text + "</b> was detected as a threat and blocked.";
                        action = ((int)-1613065334).xD(); actionName = "Quarantine";
                        break;
                    case AlertTypes.DetectionHandled:
                        color = AlertColor.Good; title = "Threat removed"; html = "<b>" + text + "</b> was stopped and removed.";
                        break;
                    case AlertTypes.DetectionSafemodeRequired:
                    case AlertTypes.DetectionRebootRequired:
                        color = AlertColor.Medium; title = "Restart required";
                        html = "<b>" + text + "</b> is removed when the computer restarts" + (alertType == AlertTypes.DetectionSafemodeRequired ? " in safe mode." : ".");
                        break;
                    case AlertTypes.Unchecky:
                        title = "Unwanted offer"; html = "An installer offered unwanted software: <b>" + text + "</b>";
                        break;
                    case AlertTypes.ScanFirstComplete:
                    case AlertTypes.ScanFirstCompleteDoFull:
                    case AlertTypes.ScanCompleteClean:
                    case AlertTypes.ScanDetections:
                    case AlertTypes.PostProtectionScan:
                        color = detections && alertType != AlertTypes.PostProtectionScan ? AlertColor.Risk : AlertColor.Good;
                        title = alertType == AlertTypes.PostProtectionScan ? "Threats removed" : "Scan complete";
                        html = alertType == AlertTypes.ScanCompleteClean ? text
                            : alertType == AlertTypes.PostProtectionScan ? text + " item(s) removed."
                            : detections ? count + " threat(s) found." : "No threats found.";
                        if (alertType == AlertTypes.ScanFirstCompleteDoFull) html += " A full scan checks every drive.";
                        if (color == AlertColor.Risk) { action = ((int)-1613065334).xD(); actionName = "Quarantine"; }
                        break;
                    case AlertTypes.SubscriptionStatusUpdate:
                        color = AlertColor.Medium; title = "Subscription " + (SubscriptionTypeCaption.Length > 0 ? SubscriptionTypeCaption : "updated");
                        html = (CustomerFirstName.Length > 0 ? CustomerFirstName + ", y" : "Y") + "our subscription changed from <b>" + text + "</b> to <b>" + data2 + "</b>"
                            + (DaysLeft >= 0 ? " (" + DaysLeft + " days left)." : ".");
                        action = ((int)-1613065382).xD(); actionName = "Activate";
                        break;
                    case AlertTypes.SubscriptionTrialExpired:
                        color = AlertColor.Risk; title = "Trial expired"; html = "Your trial has ended. Activate a subscription to stay protected.";
                        action = ((int)-1613065382).xD(); actionName = "Activate";
                        break;
                    default:
                        color = alertType == AlertTypes.GenericRisk ? AlertColor.Risk : AlertColor.Default; title = ""; html = text;
                        break;
                }
                if (color != AlertColor.Risk && !Manager.shouldShowNotifications()) return;
                show(() => new AlertCommon(title, html, action.Length > 0, actionName, action, alertType, data, color, color == AlertColor.Risk ? 0 : 10), alertType.ToString(), text);
            }
            catch (Exception ex)
            {
                LogManager.logError("AlertManager", "AddAlert", alertType.ToString(), "", ex);
            }
        }

        /// <summary>A plain alert with the title and text given; autoClose closes it after 10 s.</summary>
        internal static void AddAlert(bool actionButton, bool autoClose, string title, string html)
        {
            show(() => new AlertCommon(title, html, actionButton, "", "", AlertTypes.GenericDefault, title, AlertColor.Default, autoClose ? 10 : 0), AlertTypes.GenericDefault.ToString(), title);
        }

        /// <summary>Closes the alerts whose type name or subject (a path, a count) is key, with value when one is given.</summary>
        internal static void CloseByKey(string key, string value)
        {
            frmAlerts f = form;
            if (f != null && !f.IsDisposed) f.BeginInvoke(new MethodInvoker(() => f.CloseByKey(key, value)));
        }

        private static void show(Func<Control> create, string key, string value)
        {
            lock (formLock)
            {
                if (form == null || form.IsDisposed)
                {
                    ManualResetEvent ready = new ManualResetEvent(false);
                    Thread thread = new Thread(() =>
                    {
                        form = new frmAlerts();
                        IntPtr handle = form.Handle;
                        ready.Set();
                        Application.Run();
                    });
                    thread.Name = "rsUI.Alerts";
                    thread.IsBackground = true;
                    thread.SetApartmentState(ApartmentState.STA);
                    thread.Start();
                    ready.WaitOne();
                }
            }
            frmAlerts f = form;
            f.BeginInvoke(new MethodInvoker(() => f.AddAlert(create(), key, value)));
        }
    }
}
