/*
 * Pushes the program's last computed protection status onto the home screen's status panel,
 * reading shared static state on Program: LastUpdateStatus, LastDisplayStatus,
 * LastDisplayStatusReason, LastCountUnhandledDetections and DLP_IS_ACTIVE. The status level picks
 * the colour of both labels, the icon and the action button's style. The status reason picks
 * localized header, details and button text through LanguageManager, plus a button width that
 * drives the panel layout. Every control write follows one pattern: if the control has no window
 * handle yet, the property is set directly; otherwise the write is marshalled with Invoke, so the
 * method can be called from a thread other than the UI thread.
 */
using Reason.rsEngine;
using Reason.rsUICtls;
using Reason.rsUICtls.BaseControls;
using Reason.rsUI.Managers;
using System;
using System.Windows.Forms;

namespace Reason.rsUI.Features
{
    public partial class ctlFeature_Home : UserControl
    {
        /// <summary>
        /// Reads the Program fields afresh on every call, so calling it again after those fields
        /// change redraws the panel. No value is cached between calls.
        /// </summary>
        internal void RefreshStatus()
        {
            // The outer try logs any failure instead of throwing. An exception partway through
            // leaves the panel partly updated, for example with new colours but old text.
            try
            {
                // A LastUpdateStatus equal to DateTime.MinValue counts as "no update time recorded
                // yet". In that case the header text is tinted with the background colour and the
                // method returns before any status, text or button is applied.
                if (Program.LastUpdateStatus == DateTime.MinValue)
                {
                    // This branch tests the UserControl's own handle, not each label's. Without a
                    // handle it sets both labels' colour and hides the button directly. With a
                    // handle, only the header colour is marshalled, and the details label and
                    // button keep their current state.
                    if (!this.IsHandleCreated)
                    {
                        this.lblStatusHeader.ForeColor = ColorTable.ColorBackground;
                        this.lblStatusDetails.ForeColor = ColorTable.ColorBackground;
                        this.cmdStatus.Visible = false;
                    }
                    else
                        this.lblStatusHeader.Invoke(new MethodInvoker(() => this.lblStatusHeader.ForeColor = ColorTable.ColorBackground));
                    return;
                }
                // Status levels other than Good, Medium and Risk match no case, so the labels keep
                // their previous colour and the icon keeps its previous image.
                switch (Program.LastDisplayStatus)
                {
                    case Program.DisplayStatues.Good:
                        if (!this.lblStatusHeader.IsHandleCreated)
                            this.lblStatusHeader.ForeColor = ColorTable.ColorGood;
                        else
                            this.lblStatusHeader.Invoke(new MethodInvoker(() => this.lblStatusHeader.ForeColor = ColorTable.ColorGood));
                        if (!this.lblStatusDetails.IsHandleCreated)
                            this.lblStatusDetails.ForeColor = ColorTable.ColorGood;
                        else
                            this.lblStatusDetails.Invoke(new MethodInvoker(() => this.lblStatusDetails.ForeColor = ColorTable.ColorGood));
                        if (!this.pictStatusIcon.IsHandleCreated)
                            this.pictStatusIcon.Image = Properties.Resources._511;
                        else
                            this.pictStatusIcon.Invoke(new MethodInvoker(() => this.pictStatusIcon.Image = Properties.Resources._511));
                        break;
                    case Program.DisplayStatues.Medium:
                        if (!this.lblStatusHeader.IsHandleCreated)
                            this.lblStatusHeader.ForeColor = ColorTable.ColorMedium;
                        else
                            this.lblStatusHeader.Invoke(new MethodInvoker(() => this.lblStatusHeader.ForeColor = ColorTable.ColorMedium));
                        if (!this.lblStatusDetails.IsHandleCreated)
                            this.lblStatusDetails.ForeColor = ColorTable.ColorMedium;
                        else
                            this.lblStatusDetails.Invoke(new MethodInvoker(() => this.lblStatusDetails.ForeColor = ColorTable.ColorMedium));
                        if (!this.pictStatusIcon.IsHandleCreated)
                            this.pictStatusIcon.Image = Properties.Resources._562;
                        else
                            this.pictStatusIcon.Invoke(new MethodInvoker(() => this.pictStatusIcon.Image = Properties.Resources._562));
                        break;
                    case Program.DisplayStatues.Risk:
                        if (!this.lblStatusHeader.IsHandleCreated)
                            this.lblStatusHeader.ForeColor = ColorTable.ColorRisk;
                        else
                            this.lblStatusHeader.Invoke(new MethodInvoker(() => this.lblStatusHeader.ForeColor = ColorTable.ColorRisk));
                        if (!this.lblStatusDetails.IsHandleCreated)
                            this.lblStatusDetails.ForeColor = ColorTable.ColorRisk;
                        else
                            this.lblStatusDetails.Invoke(new MethodInvoker(() => this.lblStatusDetails.ForeColor = ColorTable.ColorRisk));
                        if (!this.pictStatusIcon.IsHandleCreated)
                            this.pictStatusIcon.Image = Properties.Resources._507;
                        else
                            this.pictStatusIcon.Invoke(new MethodInvoker(() => this.pictStatusIcon.Image = Properties.Resources._507));
                        break;
                }
                // str1 is the header text, str2 the details text and str3 the button text. An str3
                // that is still empty after the reason switch hides the button further down.
                string str1 = "";
                string str2 = "";
                string str3 = "";
                // Button width in pixels. It defaults to 140 and is widened for the reasons with
                // longer button captions. The same value later sets the button's Left and the
                // details label's Width, so changing it moves all three.
                int num = 140;
                // Several reasons share a header key, such as the NotScanned or ProtectionInactive
                // header, and differ only in details or button keys.
                switch (Program.LastDisplayStatusReason)
                {
                    case Program.DisplayStatusReasons.UnhandledDetections:
                        str1 = LanguageManager.GetString("DisplayStatusReason.UnhandledDetections.Header");
                        str2 = LanguageManager.GetString("DisplayStatusReason.UnhandledDetections.Details");
                        // A count of exactly 1 selects the singular details and button keys. Any
                        // other count, including 0, keeps the plural keys.
                        if (Program.LastCountUnhandledDetections == 1)
                            str2 = LanguageManager.GetString("DisplayStatusReason.UnhandledDetections.Details1");
                        str3 = LanguageManager.GetString("DisplayStatusReason.UnhandledDetections.ButtonText") + "(" + Program.LastCountUnhandledDetections.ToString();
                        if (Program.LastCountUnhandledDetections == 1)
                            str3 = LanguageManager.GetString("DisplayStatusReason.UnhandledDetections.ButtonText1");
                        // Uses the widest button, 180 pixels, because this caption carries the
                        // count.
                        num = 180;
                        break;
                    case Program.DisplayStatusReasons.TrialExpired:
                        str1 = LanguageManager.GetString("DisplayStatusReason.ProtectionInactive.Header");
                        str2 = LanguageManager.GetString("DisplayStatusReason.TrialExpired.Details");
                        str3 = LanguageManager.GetString("DisplayStatusReason.TrialExpired.ButtonText");
                        break;
                    case Program.DisplayStatusReasons.RegisteredExpired:
                        str1 = LanguageManager.GetString("DisplayStatusReason.ProtectionInactive.Header");
                        str2 = LanguageManager.GetString("DisplayStatusReason.RegisteredExpired.Details");
                        str3 = LanguageManager.GetString("DisplayStatusReason.RegisteredExpired.ButtonText");
                        break;
                    case Program.DisplayStatusReasons.NotScanned:
                        str1 = LanguageManager.GetString("DisplayStatusReason.NotScanned.Header");
                        str2 = LanguageManager.GetString("DisplayStatusReason.NotScanned.Details");
                        // While DLP_IS_ACTIVE is true, str3 stays empty, so no scan button is
                        // offered and the details label keeps its current width.
                        str3 = !Program.DLP_IS_ACTIVE ? LanguageManager.GetString("DisplayStatusReason.NotScanned.ButtonText") : "";
                        break;
                    case Program.DisplayStatusReasons.SafeModeRebootRequired:
                        str1 = LanguageManager.GetString("DisplayStatusReason.RebootRequired.Header");
                        str2 = LanguageManager.GetString("DisplayStatusReason.SafeModeRebootRequired.Details");
                        str3 = LanguageManager.GetString("DisplayStatusReason.SafeModeRebootRequired.ButtonText");
                        break;
                    case Program.DisplayStatusReasons.RebootRequired:
                        str1 = LanguageManager.GetString("DisplayStatusReason.RebootRequired.Header");
                        str2 = LanguageManager.GetString("DisplayStatusReason.RebootRequired.Details");
                        // Uses the SafeModeRebootRequired button key, so both reboot reasons show
                        // the same button caption.
                        str3 = LanguageManager.GetString("DisplayStatusReason.SafeModeRebootRequired.ButtonText");
                        break;
                    case Program.DisplayStatusReasons.ProtectionInactive:
                        str1 = LanguageManager.GetString("DisplayStatusReason.ProtectionInactive.Header");
                        str2 = LanguageManager.GetString("DisplayStatusReason.ProtectionInactive.Details");
                        str3 = LanguageManager.GetString("DisplayStatusReason.ProtectionInactive.ButtonText");
                        break;
                    case Program.DisplayStatusReasons.FileProtectionInactive:
                        str1 = LanguageManager.GetString("DisplayStatusReason.ProtectionInactive.Header");
                        str2 = LanguageManager.GetString("DisplayStatusReason.FileProtectionInactive.Details");
                        str3 = LanguageManager.GetString("DisplayStatusReason.ProtectionInactive.ButtonText");
                        // A 160-pixel button sits between the default 140 and the 180 used for
                        // unhandled detections.
                        num = 160;
                        break;
                    case Program.DisplayStatusReasons.CannotConnectAPI:
                        str1 = LanguageManager.GetString("DisplayStatusReason.NotScanned.Header");
                        str2 = LanguageManager.GetString("DisplayStatusReason.CannotConnectAPI.Details");
                        str3 = LanguageManager.GetString("DisplayStatusReason.CannotConnectAPI.ButtonText");
                        break;
                    case Program.DisplayStatusReasons.UpdateRequired:
                        str1 = LanguageManager.GetString("DisplayStatusReason.UpdateRequired.Header");
                        str2 = LanguageManager.GetString("DisplayStatusReason.UpdateRequired.Details");
                        str3 = LanguageManager.GetString("DisplayStatusReason.UpdateRequired.ButtonText");
                        break;
                    case Program.DisplayStatusReasons.NotScannedWhile:
                        str1 = LanguageManager.GetString("DisplayStatusReason.NotScanned.Header");
                        str2 = LanguageManager.GetString("DisplayStatusReason.NotScannedWhile.Details");
                        // Follows the same DLP_IS_ACTIVE rule as NotScanned, so no button is shown
                        // while it is active.
                        str3 = !Program.DLP_IS_ACTIVE ? LanguageManager.GetString("DisplayStatusReason.NotScanned.ButtonText") : "";
                        break;
                    case Program.DisplayStatusReasons.ScanRequired:
                        str1 = LanguageManager.GetString("DisplayStatusReason.NotScanned.Header");
                        str2 = LanguageManager.GetString("DisplayStatusReason.NotScanned.Details");
                        str3 = !Program.DLP_IS_ACTIVE ? LanguageManager.GetString("DisplayStatusReason.NotScanned.ButtonText") : "";
                        break;
                    case Program.DisplayStatusReasons.ScheduleScanInactive:
                        str1 = LanguageManager.GetString("DisplayStatusReason.ScheduleScanInactive.Header");
                        str2 = LanguageManager.GetString("DisplayStatusReason.ScheduleScanInactive.Details");
                        str3 = LanguageManager.GetString("DisplayStatusReason.ScheduleScanInactive.ButtonText");
                        break;
                    case Program.DisplayStatusReasons.AutoStartInactive:
                        str1 = LanguageManager.GetString("DisplayStatusReason.NotScanned.Header");
                        str2 = LanguageManager.GetString("DisplayStatusReason.AutoStartInactive.Details");
                        str3 = LanguageManager.GetString("DisplayStatusReason.AutoStartInactive.ButtonText");
                        break;
                    // Any reason not listed gets a header and details but no button text, so the
                    // button is hidden.
                    default:
                        str1 = LanguageManager.GetString("DisplayStatusReason.ScheduleScanInactive.Header");
                        str2 = LanguageManager.GetString("DisplayStatusReason.UpdateRequired.Details");
                        break;
                }
                // The texts are applied even when the status level matched no colour case above.
                if (!this.lblStatusHeader.IsHandleCreated)
                    this.lblStatusHeader.Text = str1;
                else
                    this.lblStatusHeader.Invoke(new MethodInvoker(() => this.lblStatusHeader.Text = str1));
                if (!this.lblStatusDetails.IsHandleCreated)
                    this.lblStatusDetails.Text = str2;
                else
                    this.lblStatusDetails.Invoke(new MethodInvoker(() => this.lblStatusDetails.Text = str2));
                // The button is only configured and shown when there is a caption. Otherwise it is
                // hidden and the details label's width is not changed.
                if (str3.Length > 0)
                {
                    if (!this.cmdStatus.IsHandleCreated)
                    {
                        this.cmdStatus.Text = str3;
                        // The button style follows the status level, not the reason. A level
                        // outside the three cases leaves the previous style.
                        switch (Program.LastDisplayStatus)
                        {
                            case Program.DisplayStatues.Good:
                                this.cmdStatus.setButtonOKGood();
                                break;
                            case Program.DisplayStatues.Medium:
                                this.cmdStatus.setButtonOKMedium();
                                break;
                            case Program.DisplayStatues.Risk:
                                this.cmdStatus.setButtonOKRisk();
                                break;
                        }
                        this.cmdStatus.Width = num;
                        // Right-aligns the button with a 24-pixel margin. With a 600-pixel panel
                        // and num 140, Left = 600 − 140 − 24 = 436.
                        this.cmdStatus.Left = this.panelStatus.Width - num - 24;
                        this.cmdStatus.Visible = true;
                    }
                    else
                        this.cmdStatus.Invoke(new MethodInvoker(() =>
                        {
                            this.cmdStatus.Text = str3;
                            switch (Program.LastDisplayStatus)
                            {
                                case Program.DisplayStatues.Good:
                                    this.cmdStatus.setButtonOKGood();
                                    break;
                                case Program.DisplayStatues.Medium:
                                    this.cmdStatus.setButtonOKMedium();
                                    break;
                                case Program.DisplayStatues.Risk:
                                    this.cmdStatus.setButtonOKRisk();
                                    break;
                            }
                            this.cmdStatus.Width = num;
                            this.cmdStatus.Left = this.panelStatus.Width - num - 24;
                            this.cmdStatus.Visible = true;
                        }));
                    // Narrows the details label so it ends 40 pixels before the button's left edge
                    // region. With a panel of 600, num 140 and a label Left of 80, Width = 600 −
                    // 140 − 80 − 40 = 340.
                    if (!this.lblStatusDetails.IsHandleCreated)
                        this.lblStatusDetails.Width = this.panelStatus.Width - num - this.lblStatusDetails.Left - 40;
                    else
                        this.lblStatusDetails.Invoke(new MethodInvoker(() => this.lblStatusDetails.Width = this.panelStatus.Width - num - this.lblStatusDetails.Left - 40));
                }
                else if (!this.cmdStatus.IsHandleCreated)
                    this.cmdStatus.Visible = false;
                else
                    this.cmdStatus.Invoke(new MethodInvoker(() => this.cmdStatus.Visible = false));
                if (!this.panelStatus.IsHandleCreated)
                {
                    switch (Program.LastDisplayStatus)
                    {
                        case Program.DisplayStatues.Good:
                            this.panelStatus.BackColor = ColorTable.ColorGoodLight;
                            break;
                        case Program.DisplayStatues.Medium:
                            this.panelStatus.BackColor = ColorTable.ColorMediumLight;
                            break;
                        case Program.DisplayStatues.Risk:
                            this.panelStatus.BackColor = ColorTable.ColorRiskLight;
                            break;
                    }
                    this.panelStatus.BackColor = ColorTable.ColorBackground;
                }
                else
                    this.panelStatus.Invoke(new MethodInvoker(() => this.panelStatus.BackColor = ColorTable.ColorBackground));
                // Layout failures here are swallowed without logging, because the status text and
                // colours have already been applied by this point.
                try
                {
                    // Reads the label's text after it was set above; Invoke waits for the write,
                    // so both branches see the new text. Details longer than 54 characters move
                    // the header from 21 to 14 and the details from 40 to 34. Text of 54
                    // characters or fewer uses the lower positions.
                    if (this.lblStatusDetails.Text.Length > 54)
                    {
                        if (!this.lblStatusHeader.IsHandleCreated)
                            this.lblStatusHeader.Top = 14;
                        else
                            this.lblStatusHeader.Invoke(new MethodInvoker(() => this.lblStatusHeader.Top = 14));
                        if (!this.lblStatusDetails.IsHandleCreated)
                            this.lblStatusDetails.Top = 34;
                        else
                            this.lblStatusDetails.Invoke(new MethodInvoker(() => this.lblStatusDetails.Top = 34));
                    }
                    else
                    {
                        if (!this.lblStatusHeader.IsHandleCreated)
                            this.lblStatusHeader.Top = 21;
                        else
                            this.lblStatusHeader.Invoke(new MethodInvoker(() => this.lblStatusHeader.Top = 21));
                        if (!this.lblStatusDetails.IsHandleCreated)
                            this.lblStatusDetails.Top = 40;
                        else
                            this.lblStatusDetails.Invoke(new MethodInvoker(() => this.lblStatusDetails.Top = 40));
                    }
                }
                catch
                {
                }
            }
            catch (Exception ex)
            {
                // Logs under the method name RefreshStatus with the exception. Nothing is
                // rethrown, so callers cannot tell that the refresh failed.
                LogManager.logError("ctlFP_Home.cs", "", "RefreshStatus", "0", ex);
            }
        }
    }
}
