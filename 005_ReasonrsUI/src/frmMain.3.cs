/*
 * Drives the main form's header "More" menu, help button and system-tray icon, including the
 * tray's context menu, tooltip, icon and balloon tips. Menu items are shown or hidden from the
 * subscription status, protection state, scan state and debug mode each time a menu opens. The
 * tray icon and tooltip follow the current scan, subscription and display status. Whenever quiet
 * mode runs without a visible UI, tray updates, balloons and re-showing the icon are skipped.
 * Methods that may be called from worker threads marshal onto the UI thread with Invoke, and most
 * handlers pass exceptions to ExceptionManager.DynamicException_Button.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Reason.rsUI.BaseControls;
using Reason.rsUI.Features;
using Reason.rsEngine;
using Reason.rsUI.Managers;
using Reason.rsEngine.Utilities;
using Reason.rsUtils;
using static Reason.rsUtils.EventLogManager;
using Reason.rsUICtls;

namespace Reason.rsUI {
    internal partial class frmMain : frmBase {
        #region Member Events
        #region Context Menu - More
        /// <summary>
        /// Runs each time the More menu opens, so item visibility reflects the status at that
        /// moment. Buy and Activate are hidden only for Subscribed. The Subscription item is hidden
        /// for Trial or Expired and shown for any other status, Subscribed included.
        /// </summary>
        private void ContextMenuMore_Opening(object sender, System.ComponentModel.CancelEventArgs e) {
            try {
                if (rsUtils.SubscriptionManager.getSubscriptionStatus() == rsUtils.SubscriptionManager.SubscriptionStatuses.Subscribed) {
                    contextMenuMoreBuy.Visible = false;
                    contextMenuMoreActivate.Visible = false;
                }
                else {
                    contextMenuMoreBuy.Visible = true;
                    contextMenuMoreActivate.Visible = true;
                }

                if (rsUtils.SubscriptionManager.getSubscriptionStatus() == rsUtils.SubscriptionManager.SubscriptionStatuses.Trial || rsUtils.SubscriptionManager.getSubscriptionStatus() == rsUtils.SubscriptionManager.SubscriptionStatuses.Expired)
                    contextMenuMoreSubscription.Visible = false;
                else
                    contextMenuMoreSubscription.Visible = true;
            }
            catch (Exception exc) { ExceptionManager.DynamicException_Button(Program.GetProgramErrorTitle(), Program.APP_MAIN_ERROR, Program.GetGenericErrotText(), Program.CON_ASSIGN_LCASE, exc); }
        }

        /// <summary>
        /// Opens the web page first, then starts activation, so activation follows the purchase
        /// page.
        /// </summary>
        private void ContextMenuMoreBuyNow_Click(object sender, System.EventArgs e) {
            try {
                Manager.OpenWebPage(false, "", "");
                ActivateSubscription();
            }
            catch (Exception exc) { ExceptionManager.DynamicException_Button(Program.GetProgramErrorTitle(), Program.APP_MAIN_ERROR, Program.GetGenericErrotText(), Program.CON_ASSIGN_LCASE, exc); }
        }

        private void ContextMenuMoreSubscription_Click(object sender, System.EventArgs e) {
            try {
                // Passes no argument, unlike the tray scan item, which passes a scan type.
                LoadFeature(Features.Subscription, null);
            }
            catch (Exception exc) { ExceptionManager.DynamicException_Button(Program.GetProgramErrorTitle(), Program.APP_MAIN_ERROR, Program.GetGenericErrotText(), Program.CON_ASSIGN_LCASE, exc); }
        }

        private void ContextMenuMoreActivate_Click(object sender, System.EventArgs e) {
            try {
                ActivateSubscription();
            }
            catch (Exception exc) { ExceptionManager.DynamicException_Button(Program.GetProgramErrorTitle(), Program.APP_MAIN_ERROR, Program.GetGenericErrotText(), Program.CON_ASSIGN_LCASE, exc); }
        }
        #endregion Context Menu - More

        #region Notification Menu
        private void NotifyIconMain_MouseDoubleClick(object sender, MouseEventArgs e) {
            // Double-clicking the tray icon restores the main window the same way the Open menu
            // item does.
            InitialiseFrmMain(false, true);
        }

        private void MenuNotifyOpen_Click(object sender, System.EventArgs e) {
            InitialiseFrmMain(false, true);
        }

        private void MenuNotifyScan_Click(object sender, System.EventArgs e) {
            // Starts a quick scan by loading the Home feature with the Fast scan type as its
            // argument.
            LoadFeature(Features.Home, Reason.rsEngine.ScanManager.ScanTypes.Fast);
        }

        private void MenuNotifyDEBUG_Click(object sender, System.EventArgs e) {
            WaitCallback _Callback = null;

            try {
                // RunDebugRoutine runs on a thread-pool thread, so anything it does to controls
                // has to be marshalled back to the UI thread.
                if (_Callback == null) _Callback = new WaitCallback(RunDebugRoutine);

                ThreadPool.QueueUserWorkItem(_Callback);
            }
            catch (Exception exc) { ExceptionManager.DynamicException_Button(Program.GetProgramErrorTitle(), Program.APP_MAIN_ERROR, Program.GetGenericErrotText(), Program.CON_ASSIGN_LCASE, exc); }
        }

        private void MenuNotifyProtectionDisable_Click(object sender, System.EventArgs e) {
            System.Windows.Forms.MethodInvoker _MI = null;

            try {
                // Does nothing when protection is already stopped, so a second click does not
                // pause twice or log a second event.
                if (rsEngine.ProtectionManager.IsRunning) {
                    Program.PauseProtection(true, 0, false, false);
                    try {
                        // If the Settings feature is showing its Protection page, that page is
                        // reloaded so it shows the paused state. The bare catch keeps a failed
                        // refresh from stopping the event log entry below.
                        if (LoadedFeature == Features.Settings && LoadedFeatureControl is ctlFeature_Settings && ((ctlFeature_Settings)LoadedFeatureControl).LoadedFeature == Features.Settings_Protection) {
                            if (_MI == null) _MI = new System.Windows.Forms.MethodInvoker(ReloadProtectionSettings);
                            Invoke(_MI);
                        }
                    }
                    catch { }
                    // Queues an event log entry carrying the current user and machine names,
                    // recording that protection was turned off from the tray.
                    EventLogManager.addQueuedEventLog(new EventLog("", "", "", "", "", 0, 0, 0, 0, 0, 0, 0, Environment.UserName, Environment.MachineName));
                }
            }
            catch (Exception exc) { ExceptionManager.DynamicException_Button(Program.GetProgramErrorTitle(), Program.APP_MAIN_ERROR, Program.GetGenericErrotText(), Program.CON_ASSIGN_LCASE, exc); }
        }
        #endregion Notification Menu
        #endregion Member Events

        #region Methods
        /// <summary>
        /// Picks the tray icon by resource name: Safe gives "OK", Medium gives "Unprotect", Risk
        /// gives "Risk", and any other status keeps the default "OK". While a scan runs, the
        /// display status is not read at all, so the icon stays "OK" until the scan ends and this
        /// is called again.
        /// </summary>
        internal void UpdateNotifyIcon() {
            #region Locals
            string _IcoName = "";
            string _IcoText = "";
            rsUtils.SubscriptionManager.SubscriptionStatuses _SubStatus;
            #endregion Locals

            try {
                // In quiet mode with the UI hidden, the tray is left untouched.
                if (Program.QuiteMode && !Program.QuiteModeUIVisible) return;

                _IcoText = "";
                _IcoName = "OK";
                if (rsEngine.ScanManager.isScanning) {
                    _IcoText = "";
                }
                else {
                    // Read once into a local so the Expired and Locked checks test the same value.
                    _SubStatus = rsUtils.SubscriptionManager.getSubscriptionStatus();
                    if (_SubStatus == rsUtils.SubscriptionManager.SubscriptionStatuses.Expired ||
                        _SubStatus == rsUtils.SubscriptionManager.SubscriptionStatuses.Locked ||
                        Program.GetRiskCount() > 0) {
                        _IcoText = "";
                    }

                    if (Program.InstantDisplayStatues == Program.DisplayStatues.Safe) {
                        _IcoName = "OK";
                    }
                    else if (Program.InstantDisplayStatues == Program.DisplayStatues.Medium) {
                        _IcoName = "Unprotect";
                    }
                    else if (Program.InstantDisplayStatues == Program.DisplayStatues.Risk) {
                        _IcoName = "Risk";
                    }
                }

                ShowNotifyText(_IcoText);
                // The icon is looked up by name in the resources, so the names above must match
                // resource entries.
                SetNotifyIcon((Icon)Properties.Resources.ResourceManager.GetObject(_IcoName));
            }
            catch(Exception exc) { ExceptionManager.DynamicException_Button(Program.GetProgramErrorTitle(), Program.APP_MAIN_ERROR, Program.GetGenericErrotText(), Program.CON_ASSIGN_LCASE, exc); }
        }

        /// <summary>
        /// Safe to call from any thread. Off the UI thread it re-enters itself through Invoke with
        /// the captured text and waits until the UI thread has set it.
        /// </summary>
        internal void ShowNotifyText(string pText) {
            System.Windows.Forms.MethodInvoker _MI = null;
            string _text = pText;

            try {
                if (Program.QuiteMode && !Program.QuiteModeUIVisible) return;

                if (InvokeRequired) {
                    // The delegate captures _text rather than the parameter, and the re-entered
                    // call goes through the quiet-mode check again.
                    if (_MI == null) _MI = delegate() { ShowNotifyText(_text); };
                    Invoke(_MI);
                }
                else {
                    notifyIconMain.Text = _text;
                }
            }
            catch (Exception exc) { ExceptionManager.DynamicException_Button(Program.GetProgramErrorTitle(), Program.APP_MAIN_ERROR, Program.GetGenericErrotText(), Program.CON_ASSIGN_LCASE, exc); }
        }

        /// <summary>
        /// Same marshalling pattern as ShowNotifyText, here for the tray icon image.
        /// </summary>
        internal void SetNotifyIcon(Icon pIcon) {
            System.Windows.Forms.MethodInvoker _MI = null;
            Icon _icon = pIcon;

            try {
                if (Program.QuiteMode && !Program.QuiteModeUIVisible) return;

                if (InvokeRequired) {
                    if (_MI == null) _MI = delegate() { SetNotifyIcon(_icon); };
                    Invoke(_MI);
                }
                else {
                    notifyIconMain.Icon = _icon;
                }
            }
            catch (Exception exc) { ExceptionManager.DynamicException_Button(Program.GetProgramErrorTitle(), Program.APP_MAIN_ERROR, Program.GetGenericErrotText(), Program.CON_ASSIGN_LCASE, exc); }
        }

        /// <summary>
        /// Shows a balloon tip from the tray icon; pTimeout is passed straight to
        /// NotifyIcon.ShowBalloonTip.
        /// </summary>
        internal void ShowNotify(int pTimeout, string pTitle, string pMessage, ToolTipIcon pIcon) {
            try {
                if (Program.QuiteMode && !Program.QuiteModeUIVisible) return;

                // On Windows 8 and later a balloon with ToolTipIcon.None is shown with the Info
                // icon instead; earlier versions get the requested icon unchanged.
                if (OSVersion.IsAbove(Reason.rsEngine.Utilities.WindowsVersion.Win8)) {
                    notifyIconMain.ShowBalloonTip(pTimeout, pTitle, pMessage, pIcon == ToolTipIcon.None ? ToolTipIcon.Info : pIcon);
                }
                else {
                    notifyIconMain.ShowBalloonTip(pTimeout, pTitle, pMessage, pIcon);
                }
            }
            catch (Exception exc) { ExceptionManager.DynamicException_Button(Program.GetProgramErrorTitle(), Program.APP_MAIN_ERROR, Program.GetGenericErrotText(), Program.CON_ASSIGN_LCASE, exc); }
        }

        /// <summary>
        /// Hides the tray icon while the main window is open, and before exit. It has no quiet-mode
        /// check, so hiding is never skipped.
        /// </summary>
        internal void NotifyOpen() {
            try {
                notifyIconMain.Visible = false;
            }
            catch (Exception exc) { ExceptionManager.DynamicException_Button(Program.GetProgramErrorTitle(), Program.APP_MAIN_ERROR, Program.GetGenericErrotText(), Program.CON_ASSIGN_LCASE, exc); }
        }

        /// <summary>
        /// Shows the tray icon again when the main window closes, unless quiet mode hides the UI.
        /// </summary>
        internal void NotifyClose() {
            try {
                if (Program.QuiteMode && !Program.QuiteModeUIVisible) return;
                notifyIconMain.Visible = true;
            }
            catch (Exception exc) { ExceptionManager.DynamicException_Button(Program.GetProgramErrorTitle(), Program.APP_MAIN_ERROR, Program.GetGenericErrotText(), Program.CON_ASSIGN_LCASE, exc); }
        }
        #endregion Methods

        /// <summary>
        /// Rebuilds the tray menu each time it opens. Any error is swallowed here, so the menu
        /// still opens, possibly with stale items.
        /// </summary>
        private void NotifyIconMenu_Opening(object sender, CancelEventArgs e) {
            try {
                menuNotifyOpen.Text = rsEngine.Manager.Product;
                menuNotifyOpen.Visible = true;

                #region Notify: Protection
                // The protection section appears only when at least one folder is protected.
                // Enable and Disable are shown as opposites according to whether protection is
                // running.
                if (rsEngine.ProtectionManager.ProtectedFolders.Count > 0) {
                    toolStripMenuItemProtection.Visible = true;
                    menuNotifyProtection.Visible = true;
                    if (rsEngine.ProtectionManager.IsRunning) {
                        // The two-line label puts the edition on the first line and the protection
                        // status on the second.
                        menuNotifyProtection.Text = "Edition: " + "Cloud" + "\r\n" + "Status: " + "Protected";
                        menuNotifyProtectionEnable.Visible = false;
                        menuNotifyProtectionDisable.Visible = true;
                    }
                    else {
                        menuNotifyProtection.Text = "Edition: " + "Cloud" + "\r\n" + "Status: " + "Unprotected";
                        menuNotifyProtectionEnable.Visible = true;
                        menuNotifyProtectionDisable.Visible = false;
                    }
                }
                else {
                    toolStripMenuItemProtection.Visible = false;
                    menuNotifyProtection.Visible = false;
                }
                #endregion Notify: Protection

                #region Notify: Scan Status
                if (rsEngine.ScanManager.isScanning) {
                    // While a scan runs, the scan item shows the scanning title instead of the
                    // quick-scan start text.
                    menuNotifyScan.Text = Program.GetProgramScanningWindowTitle();
                }
                else {
                    menuNotifyScan.Text = Program.GetProgramScanQuickScanStartText();
                }
                #endregion Notify: Scan Status

                // The debug item, which queues RunDebugRoutine, is visible only in the engine's
                // debug mode.
                if (!rsEngine.Manager.DebugMode) menuNotifyDEBUG.Visible = false;
                else menuNotifyDEBUG.Visible = true;
            }
            catch { }
        }

        private void BtnHeaderMore_Click(object sender, System.EventArgs e) {
            try {
                SetHeaderMoreHighlight(false);
                // The highlight is cleared before the menu opens. The menu is placed at the
                // button's bottom edge minus 2 pixels, so it overlaps the button slightly.
                this.contextMenuMore.Show(this.btnHeaderMore, new Point(0, this.btnHeaderMore.Height - 2));
            }
            catch (Exception exc) { ExceptionManager.DynamicException_Button(Program.GetProgramErrorTitle(), Program.APP_MAIN_ERROR, Program.GetGenericErrotText(), Program.CON_ASSIGN_LCASE, exc); }
        }

        private void MenuNotifyExit_Click(object sender, System.EventArgs e) {
            try {
                // The default button is No (Button2), so pressing Enter does not close the product
                // by accident.
                if (ShowMessage(Program.GetAreYouSureToCloseProductMessage(), Program.GetProgramTitle(), MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button2, MessageBoxIcon.Question, false) == DialogResult.Yes) {
                    // The tray icon is hidden before shutdown is queued. CloseApplication runs on
                    // the thread pool, so this handler returns before the close work starts.
                    NotifyOpen();
                    ThreadPool.QueueUserWorkItem(CloseApplication);
                }
            }
            catch (Exception exc) { ExceptionManager.DynamicException_Button(Program.GetProgramErrorTitle(), Program.APP_MAIN_ERROR, Program.GetGenericErrotText(), Program.CON_ASSIGN_LCASE, exc); }
        }

        private void MenuNotifyPurchase_Click(object sender, System.EventArgs e) {
            // Same sequence as the More menu's Buy item: the web page first, then activation.
            Manager.OpenWebPage(false, "", "");
            ActivateSubscription();
        }

        private void btnHeaderHelp_Click(object sender, EventArgs e)
        {
            // The header Help button opens the Support feature with no argument.
            LoadFeature(frmMain.Features.Support, null);
        }
    }
}
