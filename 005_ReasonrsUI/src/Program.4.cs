/*
 * Routes requests to show a feature of the main window, and starts, pauses and tracks the
 * protection engine. The feature loaders share the static ofrmMain: LoadUI creates the form when
 * it is null or disposed and otherwise reloads a feature in it, while the "IfInSameFeature"
 * variants marshal the load onto the form's thread with Invoke when another form is open.
 * StartProtection checks subscription and license mode, starts the engine, subscribes the
 * protection event handlers and records the start in settings. PauseProtection can ask the user
 * for pause options and then hands the work to a thread-pool worker. The loaders, StartProtection
 * and PauseProtection catch and log exceptions instead of throwing them.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Reason.rsEngine;
using Reason.rsUI.Managers;

namespace Reason.rsUI
{
    static partial class Program
    {
        internal static void LoadUIForce(frmMain.Features iFeature, object iArgs)
        {
            try
            {
                // Passes false for iForceLoad, so this behaves the same as LoadUIForceIfSame
                // except that exceptions are caught and logged here.
                LoadUI(iFeature, iArgs, false);
            }
            catch (Exception ex)
            {
                Manager.Logger.Log(0x17, "{Program.LoadUIForce}", "Exception!", 7, ex);
            }
        }

        internal static void LoadUIForceIfInSameFeature(frmMain.Features iFeature, object iArgs, bool iForceLoad)
        {
            try
            {
                // With no main form yet, nothing is loaded; LoadUI would have created one.
                if (ofrmMain == null)
                {
                    return;
                }
                // While another form is open, the feature is loaded through Invoke, which runs
                // LoadFeature on the form's UI thread and waits for it to finish. A disposed form
                // falls through to LoadUI, which builds a new one.
                if (!ofrmMain.IsDisposed && ofrmMain.OtherFormOpen)
                {
                    ofrmMain.Invoke(new MethodInvoker(() => ofrmMain.LoadFeature(iFeature, iArgs, iForceLoad)));
                    return;
                }
                LoadUI(iFeature, iArgs, iForceLoad);
            }
            catch (Exception ex)
            {
                Manager.Logger.Log(0x17, "{Program.LoadUIForceIfInSameFeature}", "Exception!", 7, ex);
            }
        }

        internal static void LoadUIForceIfSame(frmMain.Features iFeature, object iArgs)
        {
            // Unlike LoadUIForce, this has no try/catch, so exceptions from LoadUI's own catch
            // path are the only ones handled.
            LoadUI(iFeature, iArgs, false);
        }

        internal static void LoadUI(frmMain.Features iFeature, object iArgs, bool iForceLoad)
        {
            try
            {
                // Records whether the form was built in this call, so the navigation buttons below
                // are told whether the feature was reloaded into an existing form.
                bool createNew = false;
                if (ofrmMain == null || ofrmMain.IsDisposed)
                {
                    // The constructor receives the feature and arguments directly, so no separate
                    // LoadFeature call is needed for a new form.
                    ofrmMain = new frmMain(iFeature, iArgs, iForceLoad, false);
                    createNew = true;
                }
                else
                {
                    ofrmMain.LoadFeature(iFeature, iArgs, iForceLoad);
                }
                // Checked again because the form may have been disposed while it was being built
                // or while the feature was loading.
                if (!ofrmMain.IsDisposed)
                {
                    // The second argument is true only when an existing form was reused. For
                    // example, a first call that creates the form passes false.
                    ofrmMain.NavigateOtherFormNavButtons(false, !createNew);
                }
            }
            catch (Exception ex)
            {
                Manager.Logger.Log(0x17, "{Program.LoadUI}", "Exception!", 7, ex);
            }
        }

        internal static void LoadUIIfInSameFeature()
        {
            try
            {
                if (ofrmMain == null)
                {
                    return;
                }
                if (!ofrmMain.IsDisposed && ofrmMain.OtherFormOpen)
                {
                    // Reloads whatever feature is currently shown, with its saved arguments, and
                    // forces the reload with true.
                    ofrmMain.Invoke(new MethodInvoker(() => ofrmMain.LoadFeature(ofrmMain.LoadedFeature, ofrmMain.LoadedFeatureArgs, true)));
                    return;
                }
                // Without another form open, the current view is only refreshed rather than
                // reloaded.
                RefreshUI();
            }
            catch (Exception ex)
            {
                Manager.Logger.Log(0x17, "{Program.LoadUIIfInSameFeature}", "Exception!", 7, ex);
            }
        }

        internal static void LoadHomeUI()
        {
            try
            {
                if (ofrmMain == null)
                {
                    return;
                }
                // When scan results are already shown, only the navigation buttons are updated and
                // the saved results are not read again.
                if (ofrmMain.LoadedFeature == frmMain.Features.ScanResults)
                {
                    ofrmMain.NavigateOtherFormNavButtons(false, true);
                    return;
                }
                // The last scan results are stored as a serialized string under this key. If the
                // stored value is not a string, the cast throws and the catch below logs it.
                object obj = ConfigurationManager.DumpRegistry("_save_last_scan_results_");
                string text = (string)obj;
                // With no saved results, the method returns before the navigation buttons are
                // updated.
                if (string.IsNullOrEmpty(text))
                {
                    return;
                }
                // A null result from deserialization leaves the current feature in place, but the
                // buttons are still updated below.
                rsEngine.ScanManager.ScanResults scanResults = (rsEngine.ScanManager.ScanResults)ConfigurationManager.BinaryDeserialize(text, false);
                if (scanResults != null)
                {
                    ofrmMain.LoadFeature(frmMain.Features.ScanResults, scanResults, false);
                }
                ofrmMain.NavigateOtherFormNavButtons(false, true);
            }
            catch (Exception ex)
            {
                Manager.Logger.Log(0x17, "{Program.LoadHomeUI}", "Exception!", 7, ex);
            }
        }

        internal static void LoadHomeFeature()
        {
            // Opens Home with the quick scan type as its argument.
            LoadUIForce(frmMain.Features.Home, rsEngine.ScanManager.ScanTypes.Quick);
        }

        internal static bool IsUICanAcceptUserClick
        {
            get
            {
                // With subscriptions disabled, clicks are always accepted. Otherwise only the
                // Active and Trial statuses allow them.
                if (!ConfigurationManager.SubscriptionEnabled)
                {
                    return true;
                }
                return ConfigurationManager.SubscriptionEnabled
                    && (rsUtils.SubscriptionManager.getSubscriptionStatus() == rsUtils.SubscriptionManager.SubscriptionStatuses.Active
                        || rsUtils.SubscriptionManager.getSubscriptionStatus() == rsUtils.SubscriptionManager.SubscriptionStatuses.Trial);
            }
        }

        internal static bool IsLicenseValid
        {
            get
            {
                // Gives the same result as IsUICanAcceptUserClick: true unless subscriptions are
                // on and the status is neither Active nor Trial.
                if (!ConfigurationManager.SubscriptionEnabled)
                {
                    return true;
                }
                return ConfigurationManager.SubscriptionEnabled
                    && (rsUtils.SubscriptionManager.getSubscriptionStatus() == rsUtils.SubscriptionManager.SubscriptionStatuses.Active
                        || rsUtils.SubscriptionManager.getSubscriptionStatus() == rsUtils.SubscriptionManager.SubscriptionStatuses.Trial);
            }
        }

        internal static rsEngine.ProtectionManager.ErrorsStart StartProtection(bool showMsgBox, bool removeTempFiles, bool showScanWindow)
        {
            // Delegates with startScanType false, so the license check below is applied.
            return Program.StartProtection(showMsgBox, removeTempFiles, showScanWindow, false);
        }

        internal static rsEngine.ProtectionManager.ErrorsStart StartProtection(bool showMsgBox, bool removeTempFiles, bool showScanWindow, bool startScanType)
        {
            rsEngine.ProtectionManager.ErrorsStart result = rsEngine.ProtectionManager.ErrorsStart.None;
            string text = "";
            try
            {
                // An already running engine counts as a successful start. Only the displayed
                // status is refreshed.
                if (rsEngine.ProtectionManager.IsRunning)
                {
                    RefreshProtectionStatus();
                    return rsEngine.ProtectionManager.ErrorsStart.None;
                }
                if (Manager.DebugMode)
                {
                    Manager.Logger.Log(0x17, "{Program.StartProtection}", "Starting protection", 0);
                }
                // A true startScanType skips the license gate entirely.
                if (!startScanType)
                {
                    bool canStart = true;
                    // Blocks the start only in the two trial license modes, and only for an
                    // unregistered status of None, Expired or Trial. For example, status Active in
                    // Trial mode passes; status Trial in Trial mode is refused.
                    if (rsUtils.SubscriptionManager.getSubscriptionStatus() != rsUtils.SubscriptionManager.SubscriptionStatuses.Registered
                        && (ConfigurationManager.LicenseMode == ConfigurationManager.LicenseModes.FeaturesTrial
                            || ConfigurationManager.LicenseMode == ConfigurationManager.LicenseModes.Trial))
                    {
                        rsUtils.SubscriptionManager.SubscriptionStatuses subscriptionStatus = rsUtils.SubscriptionManager.getSubscriptionStatus();
                        if (subscriptionStatus == rsUtils.SubscriptionManager.SubscriptionStatuses.None
                            || subscriptionStatus == rsUtils.SubscriptionManager.SubscriptionStatuses.Expired
                            || subscriptionStatus == rsUtils.SubscriptionManager.SubscriptionStatuses.Trial)
                        {
                            canStart = false;
                        }
                    }
                    if (!canStart)
                    {
                        if (showMsgBox && DialogResult.Yes == Manager.ShowMsgBox(null, "The protection cannot be started with the current license. Open the license page?", "Protection", MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1, MessageBoxIcon.Asterisk, false))
                        {
                            Manager.OpenWebPage(false, "license", "startprotection");
                        }
                        // LicenseExpired is returned whether or not the license page was opened.
                        return rsEngine.ProtectionManager.ErrorsStart.LicenseExpired;
                    }
                }
                // On a failed start the handlers are not subscribed and the ProtectionStarted
                // setting is not written.
                result = rsEngine.ProtectionManager.start(true, true, true, false);
                if (result != rsEngine.ProtectionManager.ErrorsStart.None)
                {
                    if (Manager.DebugMode)
                    {
                        Manager.Logger.Log(0x17, "{Program.StartProtection}", "Protection start failed (" + result.ToString() + ")", 0);
                    }
                    if (showMsgBox)
                    {
                        Manager.ShowMsgBox(null, Manager.LangMan.GetString("msgStartProtectionFailed", "The protection could not be started.") + (text.Length > 0 ? " (" + text + ")" : ""), Manager.LangMan.GetString("capProtection", "Protection"), MessageBoxButtons.OK, MessageBoxDefaultButton.Button1, MessageBoxIcon.Hand, false);
                    }
                    return result;
                }
                // The handlers are subscribed once per start (the engine keeps its events across a stop).
                rsEngine.ProtectionManager.DetectionEvent -= ProtectionManager_DetectionEvent;
                // Removing before adding keeps each handler attached once, even if StartProtection
                // runs after an earlier successful start.
                rsEngine.ProtectionManager.DetectionEvent += ProtectionManager_DetectionEvent;
                rsEngine.ProtectionManager.ProtectionEventOccurredEvent -= ProtectionManager_ProtectionEventOccurredEvent;
                rsEngine.ProtectionManager.ProtectionEventOccurredEvent += ProtectionManager_ProtectionEventOccurredEvent;
                rsEngine.ProtectionManager.ProtectionUpdateEvent -= ProtectionManager_ProtectionUpdateEvent;
                rsEngine.ProtectionManager.ProtectionUpdateEvent += ProtectionManager_ProtectionUpdateEvent;
                // A scan with the default type is started only when requested and when the
                // application was not started silently.
                if (showScanWindow && !ConfigurationManager.IsSilentStart)
                {
                    rsEngine.ScanManager.scan(ConfigurationManager.DefaultScanType, null, false, false, true, false);
                }
                // Persists that protection was started; this happens only after a successful
                // engine start.
                Settings.setSetting("ProtectionStarted", 1);
                RefreshProtectionStatus();
            }
            catch (Exception ex)
            {
                Manager.Logger.Log(0x17, "{Program.StartProtection}", "Exception!", 7, ex);
            }
            // Holds None unless the engine start returned an error or an exception came after the
            // call; an early exception leaves it None.
            return result;
        }

        internal static bool PauseProtection(bool deactivatePermanently, int minutes, bool askPreference, bool deactivateUnchecky)
        {
            // The worker is given the caller's values first; the dialog below may replace the
            // permanent flag and the minutes, but never deactivateUnchecky.
            PauseProtectionWorker worker = new PauseProtectionWorker();
            worker.deactivatePermanently = deactivatePermanently;
            worker.pauseMinutes = minutes;
            worker.deactivateUnchecky = deactivateUnchecky;
            bool result = false;
            try
            {
                // Returns true because there is nothing to pause; no worker is queued.
                if (!rsEngine.ProtectionManager.IsRunning)
                {
                    RefreshProtectionStatus();
                    return true;
                }
                if (askPreference)
                {
                    frmProtectionDeactivate frmProtectionDeactivate = new frmProtectionDeactivate();
                    try
                    {
                        // Only OK applies the dialog's values. Any other result leaves result
                        // false, so no worker is queued.
                        if (frmProtectionDeactivate.ShowDialog(null, true, true, true) == DialogResult.OK)
                        {
                            worker.deactivatePermanently = frmProtectionDeactivate.miPauseProtectionUntilReboot.Checked;
                            worker.pauseMinutes = (int)frmProtectionDeactivate.nudProtectAfterMinutes.Value;
                            result = true;
                        }
                        else
                        {
                            result = false;
                        }
                    }
                    finally
                    {
                        if (frmProtectionDeactivate != null)
                        {
                            // Disposed in finally so the dialog is released even if reading its
                            // controls throws.
                            frmProtectionDeactivate.Dispose();
                        }
                    }
                }
                else
                {
                    result = true;
                }
                if (result)
                {
                    if (Manager.DebugMode)
                    {
                        Manager.Logger.Log(0x17, "{Program.PauseProtection}", "Threading is going to start", 0);
                    }
                    // The pause runs on a thread-pool thread, so a true result means the work was
                    // queued, not that protection is already paused.
                    ThreadPool.QueueUserWorkItem(new WaitCallback(worker.Run));
                }
            }
            catch (Exception ex)
            {
                Manager.Logger.Log(0x17, "{Program.PauseProtection}", "Threading is going to start", 7, ex);
            }
            return result;
        }

        internal static bool RebootRequired
        {
            get
            {
                return Program._RebootRequired;
            }
            set
            {
                // Besides the in-memory flag, the state is persisted: true writes RebootRequired
                // as "1", and false removes the setting instead of storing a zero.
                Program._RebootRequired = value;
                if (Program._RebootRequired)
                {
                    Settings.setSetting("RebootRequired", "1");
                }
                else
                {
                    Settings.deleteSetting("RebootRequired");
                }
            }
        }
    }
}
