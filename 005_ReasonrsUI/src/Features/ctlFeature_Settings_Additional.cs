/*
 * Settings page control that loads proxy, notification and performance options from Settings into
 * its controls and writes them back as the user changes them. The constructor styles and
 * translates each label, then calls viewInit to load stored values. The Load event sets didload,
 * and only after that do change handlers persist anything; earlier Checked or Text changes made in
 * code only adjust the view. Proxy radio buttons, address, port and credential boxes all route
 * through updateProxySettings, which saves the chosen type and fields and then calls
 * updateProxyControls to refresh visibility, enablement and panel height. The Test Connection link
 * runs a connectivity check on a thread-pool thread and marshals UI updates back with Invoke.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Reason.rsEngine;
using Reason.rsEngine.Utilities;
using Reason.rsUICtls;
using Reason.rsUI;
using System.Threading;
using Reason.rsUI.Managers;
using Reason.rsUICtls.BaseControls;
using Reason.rsUICtls.CommonControls;

namespace Reason.rsUI.Features
{
    public partial class ctlFeature_Settings_Additional : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Class name passed to LogManager.logError in the catch blocks of this control and of
        /// Dispose.
        /// </summary>
        private const string classname = "ctlFeature_Settings_Additional";
        /// <summary>
        /// Set only in the Load handler. Until then every change handler, and every setting write
        /// in updateProxySettings, does nothing, so values assigned by the constructor and viewInit
        /// are neither saved back nor announced.
        /// </summary>
        private bool didload = false;
        /// <summary>
        /// Custom scroll bar created in the constructor and bound to panelMain; Dispose releases it
        /// and sets it to null.
        /// </summary>
        private Reason.rsUICtls.BaseControls.VScrollBar ctlVScrollBar;

        #region --Construct/Delete Methods --

        /// <summary>
        /// Builds the designer controls, then overrides fonts, colors and text with values from
        /// ResourceManager, ColorTable and LanguageManager. It then loads stored settings through
        /// viewInit and finally attaches the scroll bar. Any exception is logged, and the control
        /// is left as far as construction got.
        /// </summary>
        public ctlFeature_Settings_Additional()
        {
            try
            {
                DoubleBuffered = true;
                InitializeComponent();

                // language onload
                lblHeader.Font = ResourceManager.Font_Default_Header;
                lblHeader.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                // Each TranslateString call passes the section key and the same English text the
                // designer assigned to that control.
                lblHeader.Text = LanguageManager.TranslateString("[Features_Settings_Additional]", "Additional Engine Settings");
                panelProxyAlert.BackColor = ColorTable.ColorRiskLight;
                lblAlert.Font = ResourceManager.Font_Default_Semibold;
                lblAlert.ForeColor = ColorTable.ColorRisk;
                lblAlert.Text = LanguageManager.TranslateString("[Features_Settings_Additional]", "The default system proxy is currently set to use {0}.  In order for GiantJumper to use a proxy server the System Proxy Settings must be set to No Proxy, or set to a Manual Proxy Configuration with no Address or Port specified.");
                lblHeaderProxy.Font = ResourceManager.Font_Default_Bold;
                lblHeaderProxy.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                lblHeaderProxy.Text = LanguageManager.TranslateString("[Features_Settings_Additional]", "Proxy");
                lblSubHeader.Font = ResourceManager.Font_Default;
                lblSubHeader.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                lblSubHeader.Text = LanguageManager.TranslateString("[Features_Settings_Additional]", "Choose the proxy configuration giant jumper uses. This is not the same as the default system Proxy Configuration.");
                lnkTestConnection.Font = ResourceManager.Font_Default;
                lnkTestConnection.Text = LanguageManager.TranslateString("[Features_Settings_Additional]", "Test Connection");
                rdoTypeAutoDetect.Font = ResourceManager.Font_Default;
                rdoTypeAutoDetect.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                // The designer leaves the auto-detect radio checked. Clearing all three here lets
                // viewInit decide which one is checked, and because didload is still false, the
                // CheckedChanged events this raises save nothing.
                rdoTypeAutoDetect.Checked = false;
                rdoTypeAutoDetect.Text = " " + LanguageManager.TranslateString("[Features_Settings_Additional]", "Automatically detect system proxy settings") + " ";
                rdoTypeNone.Font = ResourceManager.Font_Default;
                rdoTypeNone.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                rdoTypeNone.Checked = false;
                rdoTypeNone.Text = " " + LanguageManager.TranslateString("[Features_Settings_Additional]", "Use no proxy") + " ";
                rdoTypeManual.Font = ResourceManager.Font_Default;
                rdoTypeManual.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                rdoTypeManual.Checked = false;
                rdoTypeManual.Text = " " + LanguageManager.TranslateString("[Features_Settings_Additional]", "Manually configure proxy") + " ";
                lblIPAddress.Font = ResourceManager.Font_Default;
                lblIPAddress.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                lblIPAddress.Text = LanguageManager.TranslateString("[Features_Settings_Additional]", "IP Address") + ":";
                txtIPAddress.Font = ResourceManager.Font_Default;
                txtIPAddress.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                lblPort.Font = ResourceManager.Font_Default;
                lblPort.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                lblPort.Text = LanguageManager.TranslateString("[Features_Settings_Additional]", "Port") + ":";
                txtPort.Font = ResourceManager.Font_Default;
                txtPort.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                ckProxyAuthentication.Font = ResourceManager.Font_Default;
                ckProxyAuthentication.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                // Each custom check box on this page is given the same check image resource
                // through setImage.
                ckProxyAuthentication.setImage(Properties.Resources.check);
                ckProxyAuthentication.Text = LanguageManager.TranslateString("[Features_Settings_Additional]", "Requires proxy authentication");
                lblUsername.Font = ResourceManager.Font_Default;
                lblUsername.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                lblUsername.Text = LanguageManager.TranslateString("[Features_Settings_Additional]", "Username") + ":";
                txtUsername.Font = ResourceManager.Font_Default;
                txtUsername.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                lblPassword.Font = ResourceManager.Font_Default;
                lblPassword.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                lblPassword.Text = LanguageManager.TranslateString("[Features_Settings_Additional]", "Password") + ":";
                txtPassword.Font = ResourceManager.Font_Default;
                txtPassword.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                lblNotificationsHeader.Font = ResourceManager.Font_Default_Bold;
                lblNotificationsHeader.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                lblNotificationsHeader.Text = LanguageManager.TranslateString("[Features_Settings_Additional]", "Notifications");
                ckSilentMode.Font = ResourceManager.Font_Default;
                ckSilentMode.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                ckSilentMode.setImage(Properties.Resources.check);
                ckSilentMode.Text = LanguageManager.TranslateString("[Features_Settings_Additional]", "Pause In-Game Tips and Alerts during gameplay.");
                ckAudioNotifications.Font = ResourceManager.Font_Default;
                ckAudioNotifications.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                ckAudioNotifications.setImage(Properties.Resources.check);
                ckAudioNotifications.Text = LanguageManager.TranslateString("[Features_Settings_Additional]", "Play audio notifications.");
                lblPerformanceHeader.Font = ResourceManager.Font_Default_Bold;
                lblPerformanceHeader.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                lblPerformanceHeader.Text = LanguageManager.TranslateString("[Features_Settings_Additional]", "Performance");
                ckStartup.Font = ResourceManager.Font_Default;
                ckStartup.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                ckStartup.setImage(Properties.Resources.check);
                ckStartup.Text = LanguageManager.TranslateString("[Features_Settings_Additional]", "Start GiantJumper when Windows starts.");
                ckPostpone.Font = ResourceManager.Font_Default;
                ckPostpone.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                ckPostpone.setImage(Properties.Resources.check);
                ckPostpone.Text = LanguageManager.TranslateString("[Features_Settings_Additional]", "Postpone startup network updates if no internet connection is detected.");
                ckIdleScan.Font = ResourceManager.Font_Default;
                ckIdleScan.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                ckIdleScan.setImage(Properties.Resources.check);
                ckIdleScan.Text = LanguageManager.TranslateString("[Features_Settings_Additional]", "Idle scan mode.");
                ckBattery.Font = ResourceManager.Font_Default;
                ckBattery.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                ckBattery.setImage(Properties.Resources.check);
                ckBattery.Text = LanguageManager.TranslateString("[Features_Settings_Additional]", "Reduce performance when the system is running on battery power.");

                // Runs after the styling above and before the scroll bar is attached, because it
                // can change which proxy panels are visible and how tall panelProxy is.
                viewInit();

                // setup scroll match width of panel
                ctlVScrollBar = new Reason.rsUICtls.BaseControls.VScrollBar();
                // Added to this control's own Controls rather than to panelMain, so the bar is not
                // part of the scrolled content.
                Controls.Add(ctlVScrollBar);
                // The second argument is 8 when the proxy alert panel is visible and 0 otherwise;
                // updateScrollBar then sizes the bar for panelMain's current content.
                ctlVScrollBar.assignContainer(this.panelMain, (panelProxyAlert.Visible == true) ? 8 : 0);
                ctlVScrollBar.updateScrollBar();
            }
            catch (Exception er)
            {
                LogManager.logError("rsUI", classname, classname, "", er);
            }
        }

        #endregion

        #region --On Load --

        /// <summary>
        /// Raised by WinForms before the control is first displayed; from then on, user edits are
        /// persisted.
        /// </summary>
        private void ctlFeature_Settings_Additional_Load(object sender, EventArgs e)
        {
            didload = true;
        }

        #endregion

        #region --viewInit--

        /// <summary>
        /// Reads the stored proxy type and the notification and performance flags and puts them
        /// into the controls. It runs from the constructor while didload is false, so the change
        /// handlers and updateProxySettings only touch the view here.
        /// </summary>
        private void viewInit()
        {
            try
            {
                var proxyType = APIManager.getCurrentProxyType();
                // Only one radio is checked for each known type. For any other value none is
                // checked, and updateProxySettings then matches no branch and leaves the proxy
                // panels as the designer set them.
                if (proxyType == APIManager.ProxyTypes.AutoDetect)
                {
                    rdoTypeAutoDetect.Checked = true;
                }
                else if (proxyType == APIManager.ProxyTypes.None)
                {
                    rdoTypeNone.Checked = true;
                }
                else if (proxyType == APIManager.ProxyTypes.User)
                {
                    rdoTypeManual.Checked = true;
                }

                // showAlert is true here, so a manual proxy with no address shows the alert panel
                // as soon as the page opens.
                updateProxySettings(true);

                // Silent mode, audio and postpone are checked only when the stored string equals
                // settingEnabled; an empty or unknown value leaves them unchecked.
                ckSilentMode.Checked = Settings.getSettingString(Settings.keySilentMode).Equals(Settings.settingEnabled);
                ckAudioNotifications.Checked = Settings.getSettingString(Settings.keyAudioPlay).Equals(Settings.settingEnabled);
                // Startup and idle scan use the opposite default: they are checked unless the
                // value equals settingDisabled, so an unset key shows as checked.
                ckStartup.Checked = !Settings.getSettingString(Settings.keyRunAtStartup).Equals(Settings.settingDisabled);
                ckPostpone.Checked = Settings.getSettingString(Settings.keyUpdatePostponedisinternet).Equals(Settings.settingEnabled);
                ckIdleScan.Checked = !Settings.getSettingString(Settings.keyUpdateIdlescan).Equals(Settings.settingDisabled);
                // The battery box is inverted: it is checked when the stored value equals
                // settingDisabled, and ckBattery_CheckedChanged writes the matching inverse.
                ckBattery.Checked = Settings.getSettingString(Settings.keyUpdateBatterypower).Equals(Settings.settingDisabled);
            }
            catch (Exception er)
            {
                LogManager.logError("rsUI", classname, "viewInit", "", er);
            }
        }

        /// <summary>
        /// When didload is set, saves the proxy type and, for manual mode, the address, port and
        /// credentials; it then refreshes the proxy panels. showAlert lets the caller suppress the
        /// alert panel, and it matters only in manual mode, since the other two branches always
        /// hide the alert.
        /// </summary>
        private void updateProxySettings(bool showAlert)
        {
            try
            {
                if (rdoTypeAutoDetect.Checked)
                {
                    // Stored type codes are 0 for auto-detect, 2 for no proxy and 1 for manual.
                    if (didload) Settings.setSetting(Settings.keyProxy_Type, 0.ToString());
                    panelProxyAlert.Visible = false;
                    updateProxyControls(false);
                }
                else if (rdoTypeNone.Checked)
                {
                    if (didload) Settings.setSetting(Settings.keyProxy_Type, 2.ToString());
                    panelProxyAlert.Visible = false;
                    updateProxyControls(false);
                }
                else if (rdoTypeManual.Checked)
                {
                    if (didload) Settings.setSetting(Settings.keyProxy_Type, 1.ToString());
                    if (didload) Settings.setSetting(Settings.keyProxy_IP, txtIPAddress.Text);

                    // An empty port box, a non-numeric entry such as "abc", or "0" all leave port
                    // at 0, and the box is set to 8080. An entry such as "3128" parses and is
                    // kept. Only the box text, not the parsed number, is what gets saved below.
                    int port = 0;
                    if (txtPort.Text.Length > 0)
                    {
                        Int32.TryParse(txtPort.Text, out port);
                        if (port == 0)
                        {
                            txtPort.Text = "8080";
                        }
                    }
                    else
                    {
                        txtPort.Text = "8080";
                    }

                    if (didload) Settings.setSetting(Settings.keyProxy_Port, txtPort.Text);
                    // Credentials are encrypted with StringCrypt.es before storage and are written
                    // only when their box is non-empty, so an empty box writes nothing to its
                    // setting.
                    if (didload && txtUsername.Text.Length > 0)
                        Settings.setSetting(Settings.keyProxy_Username, StringCrypt.es(txtUsername.Text));
                    if (didload && txtPassword.Text.Length > 0)
                        Settings.setSetting(Settings.keyProxy_Password, StringCrypt.es(txtPassword.Text));

                    bool hasAddress = true;
                    // The address counts as missing only when both the box and the stored setting
                    // are shorter than two characters; for example, an empty box with an empty
                    // stored value. A one-character box still counts as present if the stored
                    // address is longer.
                    if (txtIPAddress.Text.Length < 2 && Settings.getSettingString(Settings.keyProxy_IP).Length < 2)
                    {
                        hasAddress = false;
                    }

                    if (!hasAddress && showAlert)
                    {
                        panelProxyAlert.Visible = true;
                    }
                    else
                    {
                        panelProxyAlert.Visible = false;
                    }

                    // Called last so that the refreshed controls and panel height reflect the
                    // alert visibility just set.
                    updateProxyControls(true);
                }
            }
            catch (Exception er)
            {
                LogManager.logError("rsUI", classname, "updateProxySettings", "", er);
            }
        }

        /// <summary>
        /// Switches the proxy area between the manual and non-manual layouts. In manual mode it
        /// reloads the address, port and decrypted credentials from Settings into the boxes, so the
        /// values updateProxySettings just saved are read back. Otherwise it disables the manual
        /// fields and hides their panel.
        /// </summary>
        private void updateProxyControls(bool manual)
        {
            if (manual)
            {
                txtIPAddress.Text = Settings.getSettingString(Settings.keyProxy_IP);
                txtPort.Text = Settings.getSettingString(Settings.keyProxy_Port);

                string username = Settings.getSettingString(Settings.keyProxy_Username);
                if (username.Length > 0)
                    username = StringCrypt.ds(username);

                string password = Settings.getSettingString(Settings.keyProxy_Password);
                if (password.Length > 0)
                    password = StringCrypt.ds(password);

                txtUsername.Text = username;
                // The password is shown only when a username is stored; with no username the box
                // is cleared even if a password exists.
                txtPassword.Text = (username.Length == 0) ? "" : password;
                txtIPAddress.Enabled = true;
                txtPort.Enabled = true;
                ckProxyAuthentication.Enabled = true;

                // Username and password stay disabled unless the authentication box is checked.
                if (ckProxyAuthentication.Checked)
                    txtUsername.Enabled = true;
                else
                    txtUsername.Enabled = false;

                if (ckProxyAuthentication.Checked)
                    txtPassword.Enabled = true;
                else
                    txtPassword.Enabled = false;

                panelProxyManual.Visible = true;
                // panelProxy is 340 pixels tall while the alert shows and 310 otherwise, and the
                // non-manual layout collapses it to 160. Because the sections below are docked in
                // panelMain's flow, they move with this height.
                panelProxy.Height = (panelProxyAlert.Visible == true) ? 340 : 310;
            }
            else
            {
                txtIPAddress.Enabled = false;
                txtPort.Enabled = false;
                ckProxyAuthentication.Enabled = false;
                txtUsername.Enabled = false;
                txtPassword.Enabled = false;
                panelProxyManual.Visible = false;
                panelProxy.Height = 160;
            }
        }

        #endregion

        #region --Events--

        /// <summary>
        /// Draws the top border only while panelMain is scrolled to the top; any exception raised
        /// while painting is ignored.
        /// </summary>
        private void panel_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                if (panelMain.VerticalScroll.Value == 0)
                    Common.AdjustPanelBorder(e.Graphics, panelMain.Width);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Swaps the link for the progress image and hands the check to the thread pool, so the UI
        /// thread does not wait on the network check.
        /// </summary>
        private void TestConnection()
        {
            try
            {
                if (IsDisposed)
                    return;

                lnkTestConnection.Visible = false;
                pictTestConnection.Visible = true;
                ThreadPool.QueueUserWorkItem(TestConnectionCallback);
            }
            catch (Exception er)
            {
                LogManager.logError("rsUI", classname, "TestConnection", "", er);
            }
        }

        #endregion

        #region --Callbacks--

        /// <summary>
        /// Runs on a thread-pool thread. It waits one second, asks APIManager.canConnectToAPI for a
        /// connection result and picks a message for the failure kind. For auto-detect proxies it
        /// also checks a local proxy file. Control updates go through Invoke, while the message box
        /// call is made from this worker thread with ParentForm as owner.
        /// </summary>
        void TestConnectionCallback(object state)
        {
            try
            {
                Thread.Sleep(1000);

                string msg = "";
                bool connectionFailed = false;

                // The control may have been disposed during the one-second wait, so this is
                // checked before any work is done.
                if (IsDisposed)
                    return;

                APIManager.canConnectToAPI_Errors canConnectToAPI_Errors = APIManager.canConnectToAPI_Errors.none;
                // On failure, no_dns and bad_api_access get specific messages; any other error
                // leaves msg empty, and it later falls back to a generic message.
                if (APIManager.canConnectToAPI(out canConnectToAPI_Errors, true, true) == false)
                {
                    connectionFailed = true;
                    if (canConnectToAPI_Errors == APIManager.canConnectToAPI_Errors.no_dns)
                    {
                        msg = LanguageManager.TranslateString("[Features_Settings_Additional]", "Proxy Configuration Issue. Destination Unreachable.");
                    }
                    else if (canConnectToAPI_Errors == APIManager.canConnectToAPI_Errors.bad_api_access)
                    {
                        msg = LanguageManager.TranslateString("[Features_Settings_Additional]", "Please double check the proxy configuration. This option will be disabled");
                        // For a user-configured proxy, the system-proxy explanation is appended
                        // after a space.
                        if (APIManager.getCurrentProxyType() == APIManager.ProxyTypes.User)
                            msg = msg + " " + LanguageManager.TranslateString("[Features_Settings_Additional]", "The default system proxy is currently set to use {0}.  In order for GiantJumper to use a proxy server the System Proxy Settings must be set to No Proxy, or set to a Manual Proxy Configuration with no Address or Port specified.");
                    }
                }

                // The proxy-file check below runs only when no specific failure message was
                // chosen, meaning on success or on an unclassified failure.
                if (connectionFailed && msg.Length > 0)
                {
                    if (IsDisposed)
                        return;
                }
                else
                {
                    // Applies only to auto-detect when NetUtils reports that a web proxy is
                    // required. A non-empty proxy file path that LocalDetectionManager flags marks
                    // the test as failed, with its own message.
                    if (APIManager.getCurrentProxyType() == APIManager.ProxyTypes.AutoDetect && NetUtils.requiresWebProxy())
                    {
                        string proxyFile = NetUtils.getProxyFilePath();
                        if (proxyFile.Length > 0 && LocalDetectionManager.isLocalDetection_Proxy(proxyFile, false))
                        {
                            connectionFailed = true;
                            msg = LanguageManager.TranslateString("[Features_Settings_Additional]", "This issue may have to do with using the button \"Use System Proxy Configuration\", if the system is dial / phone proxy.This may need to be manualy set in the options.");
                        }
                    }
                }

                // Invoke runs the hide on the UI thread and waits for it to finish before the
                // message box is shown.
                this.Invoke(new MethodInvoker(hideTestConnectionProgress));

                if (connectionFailed)
                {
                    // An unclassified failure gets the generic unreachable message.
                    if (msg.Length == 0)
                        msg = LanguageManager.TranslateString("[Features_Settings_Additional]", "Proxy Configuration Issue. Destination Unreachable. Disabling the Internet Connectivity Postponement feature.");

                    // Failure uses the Hand icon and success the Exclamation icon; both use the
                    // same translated title.
                    Program.showMessageBox(this.ParentForm, msg,
                        LanguageManager.TranslateString("[Features_Settings_Additional]", "MapleLegends Launcher Error"), MessageBoxButtons.OK, MessageBoxDefaultButton.Button1,
                        MessageBoxIcon.Hand, false);
                }
                else
                {
                    Program.showMessageBox(this.ParentForm, LanguageManager.TranslateString("[Features_Settings_Additional]", "MapleLegends diagnostic report:  Proxy Configuration OK!"),
                        LanguageManager.TranslateString("[Features_Settings_Additional]", "MapleLegends Launcher Error"), MessageBoxButtons.OK, MessageBoxDefaultButton.Button1,
                        MessageBoxIcon.Exclamation, false);
                }

                // Restoring the link comes after the message box call, so the link stays hidden
                // until that call returns.
                this.Invoke(new MethodInvoker(showTestConnectionLink));
            }
            catch (Exception er)
            {
                LogManager.logError("rsUI", classname, "TestConnection", "", er);
            }
        }

        /// <summary>
        /// This method and showTestConnectionLink are called through Invoke from
        /// TestConnectionCallback, because control properties must be set on the UI thread.
        /// </summary>
        private void hideTestConnectionProgress()
        {
            pictTestConnection.Visible = false;
        }

        private void showTestConnectionLink()
        {
            lnkTestConnection.Visible = true;
        }

        private void help_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the advanced settings help page under the settings section, with the
                // parent form as owner.
                HelpManager.ShowHelp(this.ParentForm, "[Features_Settings]", "user_controls/img/advanced.htm");
            }
            catch (Exception er)
            {
                LogManager.logError("rsUI", classname, "help_Click", "", er);
            }
        }

        private void lnkTestConnection_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                TestConnection();
            }
            catch (Exception er)
            {
                LogManager.logError("rsUI", classname, "lnkTestConnection_LinkClicked", "", er);
            }
        }

        private void lnkProxySettings_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ProcessesUtils.openInternetSettingsProxy();
        }

        #endregion

        #region --function callbacks--

        /// <summary>
        /// Each check box handler follows the same pattern. Once didload is set, it writes
        /// settingEnabled or settingDisabled for its key and shows a translated notification for
        /// 3000 ms; changes viewInit makes before Load are ignored.
        /// </summary>
        private void ckSilentMode_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (didload)
                {
                    Settings.setSetting(Settings.keySilentMode, ckSilentMode.Checked ? Settings.settingEnabled : Settings.settingDisabled);
                    Program.showNotification(LanguageManager.TranslateString("[Features_Settings_Additional]", "ImageButtons"), 3000);
                }
            }
            catch (Exception er)
            {
                LogManager.logError("rsUI", classname, "ckSilentMode_CheckedChanged", "", er);
            }
        }

        private void ckAudioNotifications_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (didload)
                {
                    Settings.setSetting(Settings.keyAudioPlay, ckAudioNotifications.Checked ? Settings.settingEnabled : Settings.settingDisabled);
                    Program.showNotification(LanguageManager.TranslateString("[Features_Settings_Additional]", "ImageButtons"), 3000);
                }
            }
            catch (Exception er)
            {
                LogManager.logError("rsUI", classname, "ckAudioNotifications_CheckedChanged", "", er);
            }
        }

        private void ckStartup_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (didload)
                {
                    Settings.setSetting(Settings.keyRunAtStartup, ckStartup.Checked ? Settings.settingEnabled : Settings.settingDisabled);
                    Program.showNotification(LanguageManager.TranslateString("[Features_Settings_Additional]", "ImageButtons"), 3000);
                }
            }
            catch (Exception er)
            {
                LogManager.logError("rsUI", classname, "ckStartup_CheckedChanged", "", er);
            }
        }

        private void ckPostpone_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (didload)
                {
                    Settings.setSetting(Settings.keyUpdatePostponedisinternet, ckPostpone.Checked ? Settings.settingEnabled : Settings.settingDisabled);
                    Program.showNotification(LanguageManager.TranslateString("[Features_Settings_Additional]", "ImageButtons"), 3000);
                }
            }
            catch (Exception er)
            {
                LogManager.logError("rsUI", classname, "ckPostpone_CheckedChanged", "", er);
            }
        }

        private void ckIdleScan_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (didload)
                {
                    Settings.setSetting(Settings.keyUpdateIdlescan, ckIdleScan.Checked ? Settings.settingEnabled : Settings.settingDisabled);
                    Program.showNotification(LanguageManager.TranslateString("[Features_Settings_Additional]", "ImageButtons"), 3000);
                }
            }
            catch (Exception er)
            {
                LogManager.logError("rsUI", classname, "ckIdleScan_CheckedChanged", "", er);
            }
        }

        /// <summary>
        /// Inverted mapping: a checked box stores settingDisabled, which matches how viewInit reads
        /// the value back.
        /// </summary>
        private void ckBattery_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (didload)
                {
                    Settings.setSetting(Settings.keyUpdateBatterypower, ckBattery.Checked ? Settings.settingDisabled : Settings.settingEnabled);
                    Program.showNotification(LanguageManager.TranslateString("[Features_Settings_Additional]", "ImageButtons"), 3000);
                }
            }
            catch (Exception er)
            {
                LogManager.logError("rsUI", classname, "ckBattery_CheckedChanged", "", er);
            }
        }

        /// <summary>
        /// Address edits re-run updateProxySettings with the alert allowed. When manual mode is
        /// selected, each keystroke saves the current address and re-evaluates the alert.
        /// </summary>
        private void txtIPAddress_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (didload)
                {
                    updateProxySettings(true);
                    Program.showNotification(LanguageManager.TranslateString("[Features_Settings_Additional]", "ImageButtons"), 3000);
                }
            }
            catch (Exception er)
            {
                LogManager.logError("rsUI", classname, "txtIPAddress_TextChanged", "", er);
            }
        }

        /// <summary>
        /// A non-numeric or zero port is replaced by 8080. Setting Text raises TextChanged again,
        /// this time with a value that parses, and that nested call does the saving. An empty box
        /// is left here and is filled with 8080 by updateProxySettings.
        /// </summary>
        private void txtPort_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (didload)
                {
                    int val = 0;

                    if (txtPort.Text.Length > 0)
                    {
                        Int32.TryParse(txtPort.Text, out val);
                        if (val == 0)
                        {
                            txtPort.Text = "8080";
                        }
                    }
                    updateProxySettings(true);
                    Program.showNotification(LanguageManager.TranslateString("[Features_Settings_Additional]", "ImageButtons"), 3000);
                }
            }
            catch (Exception er)
            {
                LogManager.logError("rsUI", classname, "txtPort_TextChanged", "", er);
            }
        }

        /// <summary>
        /// Stores nothing itself. Re-running updateProxySettings refreshes whether the username and
        /// password boxes are enabled when manual mode is selected.
        /// </summary>
        private void ckProxyAuthentication_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (didload)
                {
                    updateProxySettings(true);
                    Program.showNotification(LanguageManager.TranslateString("[Features_Settings_Additional]", "ImageButtons"), 3000);
                }
            }
            catch (Exception er)
            {
                LogManager.logError("rsUI", classname, "ckProxyAuthentication_CheckedChanged", "", er);
            }
        }

        /// <summary>
        /// Username and password edits are encrypted and saved by updateProxySettings, but only
        /// while manual mode is selected.
        /// </summary>
        private void txtUsername_Changed(object sender, EventArgs e)
        {
            try
            {
                if (didload)
                {
                    updateProxySettings(true);
                    Program.showNotification(LanguageManager.TranslateString("[Features_Settings_Additional]", "ImageButtons"), 3000);
                }
            }
            catch (Exception er)
            {
                LogManager.logError("rsUI", classname, "txtUsername_Changed", "", er);
            }
        }

        private void txtPassword_Changed(object sender, EventArgs e)
        {
            try
            {
                if (didload)
                {
                    updateProxySettings(true);
                    Program.showNotification(LanguageManager.TranslateString("[Features_Settings_Additional]", "ImageButtons"), 3000);
                }
            }
            catch (Exception er)
            {
                LogManager.logError("rsUI", classname, "txtPassword_Changed", "", er);
            }
        }

        /// <summary>
        /// Auto-detect and no-proxy pass false for showAlert; their branches in updateProxySettings
        /// hide the alert either way.
        /// </summary>
        private void rdoTypeAutoDetect_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (didload)
                {
                    updateProxySettings(false);
                    Program.showNotification(LanguageManager.TranslateString("[Features_Settings_Additional]", "ImageButtons"), 3000);
                }
            }
            catch (Exception er)
            {
                LogManager.logError("rsUI", classname, "rdoTypeAutoDetect_CheckedChanged", "", er);
            }
        }

        private void rdoTypeNone_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (didload)
                {
                    updateProxySettings(false);
                    Program.showNotification(LanguageManager.TranslateString("[Features_Settings_Additional]", "ImageButtons"), 3000);
                }
            }
            catch (Exception er)
            {
                LogManager.logError("rsUI", classname, "rdoTypeNone_CheckedChanged", "", er);
            }
        }

        /// <summary>
        /// The argument is the negation of the radio state. When manual becomes checked, showAlert
        /// is false and the alert stays hidden. When it becomes unchecked, updateProxySettings
        /// follows whichever radio is checked at that moment.
        /// </summary>
        private void rdoTypeManual_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (didload)
                {
                    updateProxySettings(!rdoTypeManual.Checked);
                    Program.showNotification(LanguageManager.TranslateString("[Features_Settings_Additional]", "ImageButtons"), 3000);
                }
            }
            catch (Exception er)
            {
                LogManager.logError("rsUI", classname, "rdoTypeManual_CheckedChanged", "", er);
            }
        }

        #endregion
    }
}
