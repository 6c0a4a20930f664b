/*
 * Toggles the top-navigation scanning indicator and the overlay panel, and sets the indicator's
 * tooltip, on the main form. The methods that take an unused object argument use Thread.Sleep and
 * route UI work through Invoke. loadThreatReport shows a loading alert and reopens protection
 * settings if that page is already showing, then records the event. loadAlert_Subscription
 * refreshes the subscription status and raises a before-and-after alert, using static AlertManager
 * fields that it clears afterwards.
 */
using Microsoft.Win32.TaskScheduler;
using Reason.rsUICtls.BaseControls;
using Reason.rsUI.Base;
using Reason.rsUI.Features;
using Reason.rsUICtls.CommonControls;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using Reason.rsUI.Managers;
using Reason.rsUtils.Common;
using Reason.rsEngine.Common;
using Reason.rsEngine;
using Reason.rsUI.BaseControls;
using Reason.rsEngine.Modules;
using Reason.rsUI.Script;
using Reason.rsUtils;
using static Reason.rsUtils.EventLogManager;
using System.Diagnostics;
using static Reason.rsUtils.SubscriptionManager;
using System.ServiceProcess;
using System.Security.AccessControl;
using Reason.rsUI.Controls;
using System.Security.Principal;

namespace Reason.rsUI
{
    internal partial class frmMain : Reason.rsUI.BaseControls.frmBase
    {
        private void showProtectionFeature()
        {
            showProtection();
        }

        #region Private Methods

        private void hideTopNavScanning()
        {
            TopNavScanning.Visible = false;
        }

        private void showTopNavScanning()
        {
            // Copying the scan button's location and size places the indicator exactly over it.
            // BringToFront keeps the indicator above the button it covers.
            TopNavScanning.Location = TopNavScan.Location;
            TopNavScanning.Size = TopNavScan.Size;
            TopNavScanning.Visible = true;
            TopNavScanning.BringToFront();
        }

        private void tipScanning()
        {
            // The tooltip is attached to the picture inside the indicator, and its text is
            // translated on every call.
            toolTip.SetToolTip(pictTopNavScanning, LanguageManager.TranslateString("Web, File and Email Protection"));
        }

        private void tipNotScanning()
        {
            toolTip.SetToolTip(pictTopNavScanning, LanguageManager.TranslateString("Background Protection"));
        }

        private void removeOverlayImage()
        {
            panelOverlay.Visible = false;
        }

        private void hidePanelOverlay()
        {
            panelOverlay.Visible = false;
        }

        private void startGettingVersionInfo()
        {
            getVersionInfo();
        }

        #endregion

        private static void statuseMissingAlert(object o)
        {
            try
            {
                //wait for the main form to show
                Thread.Sleep(500);
                // Only a static flag is set here; this method raises no alert itself.
                frmMain.isAlertMissing = true;
            }
            catch
            {
                // A failure is logged with code 1 and is not rethrown.
                LogManager.logError(1);
            }
        }

        private void loadThreatReport(object o)
        {
            MethodInvoker mi = null;
            try
            {
                // In quiet mode nothing happens: no alert is shown and no event is saved.
                if (!Program.QuiteMode)
                {
                    AlertManager.AddAlert(false, true, LanguageManager.TranslateString("Loading") + "...", LanguageManager.TranslateString("Loading Threat Report"));
                    try
                    {
                        // The page is reopened only when Settings is loaded, its control is a
                        // ctlFeature_Settings, and its sub-feature is Settings_Protection. The is
                        // check guards the cast, and Invoke runs the reopen on the UI thread.
                        if (LoadedFeature == Features.Settings)
                        {
                            if (((LoadedFeatureControl is ctlFeature_Settings) && ((ctlFeature_Settings)LoadedFeatureControl).LoadedFeature == Features.Settings_Protection))
                                Invoke(mi ?? (mi = new MethodInvoker(() => openFeatureSettings((ctlFeature_Settings)LoadedFeatureControl, Features.Settings_Protection, true))));
                        }
                    }
                    catch
                    {

                    }
                    EventLogManager.saveEvent(new Reason.rsUtils.EventLogManager.EventLog("Threat Report", "", "", "User Started A Threat Report", "", 0, 0, 0, 0, 0, 0, 0, SubscriptionManager.getMachineGUID(), StringEncryption.Alg(Program.CODEKEY)));
                }
            }
            catch (Exception ex)
            {
                // Any other failure is logged under the label "frmActionCenter_Load".
                LogManager.logError("frmActionCenter_Load", "1", "", "", ex);
            }
        }

        #region Settings Alerts

        private static void loadAlert_Unhandled(object o)
        {
            // Raises three identical DetectionUnhandled alerts one second apart, blocking the
            // calling thread for about two seconds.
            AlertManager.AddAlert((AlertManager.AlertTypes.DetectionUnhandled), "some test information");
            Thread.Sleep(1000);
            AlertManager.AddAlert((AlertManager.AlertTypes.DetectionUnhandled), "some test information");
            Thread.Sleep(1000);
            AlertManager.AddAlert((AlertManager.AlertTypes.DetectionUnhandled), "some test information");
        }

        #endregion

        #region Subscription Alerts

        private void loadAlert_Subscription(object o)
        {
            // The status is captured before the refresh so the alert can compare the old and new
            // values.
            SubscriptionStatuses statuseBefore = SubscriptionManager.SubscriptionStatus;
            validateSubscriptionFeatures("AlertManager.AlertTypes.SubscriptionStatusUpdate");
            validateSubscriptionFeatures("AlertManager.AlertTypes.SubscriptionStatusUpdate");
            // Passing true forces the status to be read again before it is captured as the after
            // value.
            Program.getSubscriptionStatuse(true);
            SubscriptionStatuses statuseAfter = SubscriptionManager.SubscriptionStatus;
            Invoke(new MethodInvoker(() =>
            {
                // These static AlertManager fields are set only for this AddAlert call. They are
                // then reset to "", -1 and "" so the values apply to this alert alone.
                AlertManager.SubscriptionTypeCaption = Program.adjustedSubscriptionType;
                AlertManager.DaysLeft = Program.remainingDaysNew;
                AlertManager.CustomerFirstName = SubscriptionManager.CustomerFirstName;
                AlertManager.AddAlert((AlertManager.AlertTypes.SubscriptionStatusUpdate), statuseBefore, statuseAfter);
                AlertManager.SubscriptionTypeCaption = "";
                AlertManager.DaysLeft = -1;
                AlertManager.CustomerFirstName = "";
            }));
        }

        #endregion

    }
}
