/*
 * Partial main-form code that switches the feature panel between screens and keeps the header and
 * scan indicator in step with licence and scan state. LoadFeature is the central path: it checks
 * for a repeat request, clears and resets the top navigation, disposes the previous feature
 * control, builds the control for the requested feature, docks it in panelFeature and records the
 * feature and its arguments for the next call. The Home control is kept apart from the other
 * feature controls because it holds a running scan; it is hidden rather than disposed while
 * ScanManager.isScanning is true. The remaining methods marshal header-text and scan-animation
 * updates onto the UI thread and derive the header label from licence mode and subscription
 * status.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Reason.rsEngine;
using Reason.rsUICtls;
using Reason.rsUICtls.BaseControls;
using Reason.rsUICtls.CommonControls;
using Reason.rsUtils;
using Reason.rsUI.BaseControls;
using Reason.rsUI.Features;
using Reason.rsUI.Managers;

#endregion

namespace Reason.rsUI
{
    internal partial class frmMain : frmBase
    {
        #region Functions

        /// <summary>
        /// Shows the requested feature in panelFeature and highlights its top navigation tab; Args
        /// carries scan types, threat lists, scan results or a resume marker. ForceReload skips the
        /// repeat-request check so an identical request still rebuilds the screen.
        /// </summary>
        internal void LoadFeature(frmMain.Features Feature, object Args, bool ForceReload)
        {
            try
            {
                if (ForceReload == false)
                {
                    // With && binding tighter than ||, a repeat of the current non-Home feature
                    // returns at once, while Home returns only if Home is loaded and Args is null.
                    // For example, Settings while Settings is loaded returns, but Home with a
                    // ScanTypes argument while Home is loaded carries on.
                    if ((Feature == this.LoadedFeature) && (Feature != Features.Home) ||
                        ((Feature == Features.Home) && (this.LoadedFeature == Features.Home) && (Args == null)))
                    {
                        // With false this call changes no navigation state, so the early return
                        // leaves the screen as it is.
                        ReleaseTopNavAll(false);
                        return;
                    }
                }

                // The configuration check comes after the repeat test, so a repeat request returns
                // without showing this message; on failure the method returns before touching the
                // navigation, and the current screen stays loaded.
                if (ConfigurationManager.isConfigurationLoadErrored == true)
                {
                    ShowMessage("An error occured while loading configuration files.\nConfiguration files must be fixed or restored\nbefore the program can work correctly.\n\nPlease visit the repair section on our site, or reinstall\nthe program.", "Configuration Error",
                                     MessageBoxButtons.OK, MessageBoxDefaultButton.Button1, MessageBoxIcon.Asterisk, false);
                    return;
                }

                ReleaseTopNavAll(true);
                ResetTopNav();

                // Only the non-Home control is disposed here; the Home control is handled in the
                // branches below so that a scan it is running can survive navigation.
                if ((this.LoadedFeatureControl != null) && (this.LoadedFeatureControl.IsDisposed == false))
                {
                    this.LoadedFeatureControl.Dispose();
                    this.LoadedFeatureControl = null;
                }

                // Set back to Default near the end of the method.
                this.Cursor = Cursors.WaitCursor;

                // Activation is rewritten to Home before the dispatch, so the Home branch runs and
                // Home, not Subscription_Activate, is recorded as the loaded feature.
                if (Feature == Features.Subscription_Activate)
                {
                    Feature = Features.Home;
                    ActivateSubscription();
                }

                if (Feature == Features.Home)
                {
                    SetTopNav(this.TopNavHome, true);

                    // During a scan the existing Home control is shown again rather than rebuilt,
                    // so the scan state it holds survives navigation away and back.
                    if ((this.LoadedFeatureControlHome != null) && (this.LoadedFeatureControlHome.IsDisposed == false) && (ScanManager.isScanning == true))
                    { this.LoadedFeatureControlHome.Visible = true; }
                    else if ((Args == null) || ((Args != null) && (Args is ScanManager.ScanTypes == false) && (Args is System.Collections.Generic.List<String> == false) && (Args.ToString().ToLower() != "resumescan")))
                    {
                        try
                        {
                            // Errors while disposing the old Home control are swallowed so that
                            // the replacement is still created.
                            if (this.LoadedFeatureControlHome != null)
                            {
                                this.LoadedFeatureControlHome.Dispose();
                                this.LoadedFeatureControlHome = null;
                            }
                        }
                        catch { }

                        this.LoadedFeatureControlHome = new ctlFeature_Home(Args);
                        this.LoadedFeatureControlHome.Dock = System.Windows.Forms.DockStyle.Fill;
                        this.panelFeature.Controls.Add(this.LoadedFeatureControlHome);
                    }
                    else if (this.LoadedFeatureControlHome == null)
                    {
                        this.LoadedFeatureControlHome = new ctlFeature_Home(Args);
                        this.LoadedFeatureControlHome.Dock = System.Windows.Forms.DockStyle.Fill;
                        this.panelFeature.Controls.Add(this.LoadedFeatureControlHome);
                    }

                    // The argument is applied after the control is in place, including when the
                    // scanning control was only made visible again. UNKNOWN scan types are
                    // ignored; a List<String> is passed to LoadScannedThreats, and the
                    // "resumescan" marker calls ResumeScan.
                    if ((Args != null) && (Args is ScanManager.ScanTypes))
                    {
                        ScanManager.ScanTypes ScanType = (ScanManager.ScanTypes)(Args);

                        if (ScanType != ScanManager.ScanTypes.UNKNOWN)
                            this.LoadedFeatureControlHome.PerformScan(ScanType);
                    }
                    else if ((Args != null) && (Args is System.Collections.Generic.List<String>))
                        this.LoadedFeatureControlHome.LoadScannedThreats((List<String>)(Args));
                    else if ((Args != null) && ((Args.ToString().ToLower() == "resumescan")))
                        this.LoadedFeatureControlHome.ResumeScan();

                    // The top-nav scanning overlay is hidden while Home is shown; the check near
                    // the end of the method shows it again if ScanManager.isScanning is still true
                    // at that point.
                    if (ScanManager.isScanning == true)
                        this.StopScanAnimation();
                }
                else
                {
                    // Each branch picks the navigation tab and constructs the feature control,
                    // often one shared control class opened on a sub-feature. Features.Settings
                    // and Features.Applications pass Features.None, and Features.Reports opens the
                    // Reports_Overview page.
                    if (Feature == Features.ScanSelect)
                    {
                        SetTopNav(this.TopNavScan, true);
                        this.LoadedFeatureControl = new rsUI.Features.ctlFeature_Scan_Select();
                    }
                    else if (Feature == Features.ScanResults)
                    {
                        SetTopNav(this.TopNavScan, true);
                        this.LoadedFeatureControl = new rsUI.Features.ctlFeature_Scan_Results((ScanManager.ScanResults)Args);
                    }
                    else if (Feature == Features.ScanResults_Unhandled)
                    {
                        SetTopNav(this.TopNavScan, true);
                        this.LoadedFeatureControl = new rsUI.Features.ctlFeature_Scan_Results(null);
                    }
                    else if (Feature == Features.Settings)
                    {
                        SetTopNav(this.TopNavSettings, true);
                        this.LoadedFeatureControl = new rsUI.Features.ctlFeature_Settings(Features.None);
                    }
                    else if (Feature == Features.Settings_General)
                    {
                        SetTopNav(this.TopNavSettings, true);
                        this.LoadedFeatureControl = new rsUI.Features.ctlFeature_Settings(Features.Settings_General);
                    }
                    else if (Feature == Features.Settings_Protection)
                    {
                        SetTopNav(this.TopNavSettings, true);
                        this.LoadedFeatureControl = new rsUI.Features.ctlFeature_Settings(Features.Settings_Protection);
                    }
                    else if (Feature == Features.Settings_Scanning)
                    {
                        SetTopNav(this.TopNavSettings, true);
                        this.LoadedFeatureControl = new rsUI.Features.ctlFeature_Settings(Features.Settings_Scanning);
                    }
                    else if (Feature == Features.Settings_Exclusions)
                    {
                        SetTopNav(this.TopNavSettings, true);
                        this.LoadedFeatureControl = new rsUI.Features.ctlFeature_Settings(Features.Settings_Exclusions);
                    }
                    else if (Feature == Features.Settings_Appearance)
                    {
                        SetTopNav(this.TopNavSettings, true);
                        this.LoadedFeatureControl = new rsUI.Features.ctlFeature_Settings(Features.Settings_Appearance);
                    }
                    else if (Feature == Features.Settings_Additional)
                    {
                        SetTopNav(this.TopNavSettings, true);
                        this.LoadedFeatureControl = new rsUI.Features.ctlFeature_Settings(Features.Settings_Additional);
                    }
                    else if (Feature == Features.Quarantine)
                    {
                        SetTopNav(this.TopNavReports, true);
                        this.LoadedFeatureControl = new rsUI.Features.ctlFeature_Reports(Features.Quarantine);
                    }
                    else if (Feature == Features.Applications)
                    {
                        SetTopNav(this.TopNavApplications, true);
                        this.LoadedFeatureControl = new rsUI.Features.ctlFeature_Applications(Features.None);
                    }
                    else if (Feature == Features.Browsers)
                    {
                        SetTopNav(this.TopNavApplications, true);
                        this.LoadedFeatureControl = new rsUI.Features.ctlFeature_Applications(Features.Browsers);
                    }
                    else if (Feature == Features.Programs)
                    {
                        SetTopNav(this.TopNavApplications, true);
                        this.LoadedFeatureControl = new rsUI.Features.ctlFeature_Applications(Features.Programs);
                    }
                    else if (Feature == Features.Startups)
                    {
                        SetTopNav(this.TopNavApplications, true);
                        this.LoadedFeatureControl = new rsUI.Features.ctlFeature_Applications(Features.Startups);
                    }
                    else if (Feature == Features.Cleaner)
                    {
                        SetTopNav(this.TopNavApplications, true);
                        this.LoadedFeatureControl = new rsUI.Features.ctlFeature_Cleanup();
                    }
                    else if (Feature == Features.Network)
                    {
                        SetTopNav(this.TopNavNetwork, true);
                        this.LoadedFeatureControl = new rsUI.Features.ctlFeature_Network();
                    }
                    else if (Feature == Features.Reports)
                    {
                        SetTopNav(this.TopNavReports, true);
                        this.LoadedFeatureControl = new rsUI.Features.ctlFeature_Reports(Features.Reports_Overview);
                    }
                    else if (Feature == Features.Reports_Overview)
                    {
                        this.LoadedFeatureControl = new rsUI.Features.ctlFeature_Reports(Features.Reports_Overview);
                    }
                    else if (Feature == Features.Reports_Scans)
                    {
                        this.LoadedFeatureControl = new rsUI.Features.ctlFeature_Reports(Features.Reports_Scans);
                    }
                    else if (Feature == Features.Reports_Protection)
                    {
                        this.LoadedFeatureControl = new rsUI.Features.ctlFeature_Reports(Features.Reports_Protection);
                    }
                    else if (Feature == Features.Reports_Removals)
                    {
                        this.LoadedFeatureControl = new rsUI.Features.ctlFeature_Reports(Features.Reports_Removals);
                    }
                    else if (Feature == Features.Remediation)
                    {
                        this.LoadedFeatureControl = new rsUI.Features.ctlFeature_Support(Features.Remediation);
                    }
                    else if (Feature == Features.DiagnosticScan)
                    {
                        this.LoadedFeatureControl = new rsUI.Features.ctlFeature_Support(Features.DiagnosticScan);
                    }
                    else if (Feature == Features.Support)
                    {
                        this.LoadedFeatureControl = new rsUI.Features.ctlFeature_Support(Features.None);
                    }
                    else if (Feature == Features.Support_Overview)
                    {
                        this.LoadedFeatureControl = new rsUI.Features.ctlFeature_Support(Features.Support_Overview);
                    }
                    else if (Feature == Features.Subscription)
                    {
                        this.LoadedFeatureControl = new rsUI.Features.ctlFeature_Support(Features.Subscription);
                    }
                    else if (Feature == Features.Applications_Overview)
                    {
                        this.LoadedFeatureControl = new rsUI.Features.ctlFeature_Applications(Features.Applications_Overview);
                    }
                    else if (Feature == Features.Applications_Activity)
                    {
                        this.LoadedFeatureControl = new rsUI.Features.ctlFeature_Applications(Features.Applications_Activity);
                    }
                    else if (Feature == Features.Applications_Network)
                    {
                        this.LoadedFeatureControl = new rsUI.Features.ctlFeature_Applications(Features.Applications_Network);
                    }
                    // Set to true only when a live Home control exists and no scan is running, so
                    // a scanning Home control stays alive but hidden.
                    bool ReleaseHome = false;

                    if ((this.LoadedFeatureControlHome != null) && (this.LoadedFeatureControlHome.IsDisposed == false))
                    {
                        if (this.LoadedFeatureControlHome.Visible == true)
                            this.LoadedFeatureControlHome.Visible = false;

                        if (ScanManager.isScanning == false)
                            ReleaseHome = true;
                    }

                    this.LoadedFeatureControl.Dock = System.Windows.Forms.DockStyle.Fill;
                    // A failed Add is logged and does not abort, so the Home release and the state
                    // recording below still run.
                    try { this.panelFeature.Controls.Add(this.LoadedFeatureControl); }
                    catch (Exception ex) { LogManager.logError("[part]", "frmMain", "LoadFeature", "this.panelFeature.Controls.Add(this.LoadedFeatureControl);", ex); }

                    // The Home control is disposed only after the new feature control has been
                    // added to the panel.
                    if (ReleaseHome == true)
                    {
                        this.LoadedFeatureControlHome.Dispose();
                        this.LoadedFeatureControlHome = null;
                    }
                }

                // Stored for the repeat-request test at the start of the next call.
                this.LoadedFeature = Feature;
                this.LoadedFeatureArgs = Args;

                // Runs for every feature, so the scanning overlay returns on whichever screen is
                // now loaded while a scan is in progress.
                if (ScanManager.isScanning == true)
                    this.StartScanAnimation();

                this.Cursor = Cursors.Default;
            }
            catch (Exception ex) { LogManager.logError("[part]", "frmMain", "LoadFeature", "N/A", ex); }
        }

        /// <summary>
        /// Clears the highlight on all six top navigation tabs when state is true; with false it
        /// does nothing.
        /// </summary>
        private void ReleaseTopNavAll(bool state)
        {
            try
            {
                if (state == true)
                {
                    SetTopNav(this.TopNavHome, false);
                    SetTopNav(this.TopNavScan, false);
                    SetTopNav(this.TopNavReports, false);
                    SetTopNav(this.TopNavApplications, false);
                    SetTopNav(this.TopNavSettings, false);
                    SetTopNav(this.TopNavNetwork, false);
                }
            }
            catch (Exception ex) { LogManager.logError("[part]", "frmMain", "RelaseTopNavAll", "N/A", ex); }
        }

        private void ReleaseTopNav()
        {
        }

        /// <summary>
        /// Lets callers on any thread update the header: off the UI thread the update is run
        /// through the synchronous Invoke, otherwise it is called directly.
        /// </summary>
        private void UpdateHeaderDetails()
        {
            try
            {
                if (this.InvokeRequired)
                    this.Invoke(new MethodInvoker(delegate { UpdateHeaderDetailsText(); }));
                else
                    UpdateHeaderDetailsText();
            }
            catch (Exception ex) { LogManager.logError("[part]", "frmMain", "UpdateHeaderDetails", "N/A", ex); }
        }

        /// <summary>
        /// Derives the header label from ConfigurationManager.LicenseMode and the subscription
        /// status, then resizes HeaderDetails to fit. A status with no branch under the current
        /// mode leaves HeaderDetailsText unchanged, for example Lifetime under FeaturesTrial or
        /// Full.
        /// </summary>
        internal void UpdateHeaderDetailsText()
        {
            try
            {
                rsUtils.SubscriptionManager.SubscriptionStatuses status = rsUtils.SubscriptionManager.getSubscriptionStatus();

                // FeaturesTrial and Trial map statuses the same way, and only these two modes call
                // the upgrade or start-subscription prompts, for Expired and Trial respectively.
                if (ConfigurationManager.LicenseMode == ConfigurationManager.LicenseModes.FeaturesTrial)
                {
                    if (status == rsUtils.SubscriptionManager.SubscriptionStatuses.Expired)
                    {
                        ShowUpgradeNow();
                        this.HeaderDetailsText = "Expired";
                    }
                    else if (status == rsUtils.SubscriptionManager.SubscriptionStatuses.Trial)
                    {
                        ShowStartSubscription();
                        this.HeaderDetailsText = "Trial version";
                    }
                    else if (status == rsUtils.SubscriptionManager.SubscriptionStatuses.Active)
                        this.HeaderDetailsText = "Feature-Trial";
                    else if (status == rsUtils.SubscriptionManager.SubscriptionStatuses.Protected)
                        this.HeaderDetailsText = "Lifetime";
                }
                else if (ConfigurationManager.LicenseMode == ConfigurationManager.LicenseModes.Trial)
                {
                    if (status == rsUtils.SubscriptionManager.SubscriptionStatuses.Expired)
                    {
                        ShowUpgradeNow();
                        this.HeaderDetailsText = "Expired";
                    }
                    else if (status == rsUtils.SubscriptionManager.SubscriptionStatuses.Trial)
                    {
                        ShowStartSubscription();
                        this.HeaderDetailsText = "Trial version";
                    }
                    else if (status == rsUtils.SubscriptionManager.SubscriptionStatuses.Active)
                        this.HeaderDetailsText = "Feature-Trial";
                    else if (status == rsUtils.SubscriptionManager.SubscriptionStatuses.Protected)
                        this.HeaderDetailsText = "Lifetime";
                }
                else if (ConfigurationManager.LicenseMode == ConfigurationManager.LicenseModes.Removal)
                {
                    // In Removal mode, Lifetime, Trial and Active all show "Removal"; only Expired
                    // and Protected get their own text.
                    if (status == rsUtils.SubscriptionManager.SubscriptionStatuses.Expired)
                        this.HeaderDetailsText = "Lifetime (" + "Expired" + ")";
                    else if ((status == rsUtils.SubscriptionManager.SubscriptionStatuses.Lifetime) || (status == rsUtils.SubscriptionManager.SubscriptionStatuses.Trial) || (status == rsUtils.SubscriptionManager.SubscriptionStatuses.Active))
                        this.HeaderDetailsText = "Removal";
                    else if (status == rsUtils.SubscriptionManager.SubscriptionStatuses.Protected)
                        this.HeaderDetailsText = "Lifetime (" + "Protected" + ")";
                }
                else if (ConfigurationManager.LicenseMode == ConfigurationManager.LicenseModes.Full)
                {
                    if (status == rsUtils.SubscriptionManager.SubscriptionStatuses.Expired)
                        this.HeaderDetailsText = "Lifetime (" + "Expired" + ")";
                    else if (status == rsUtils.SubscriptionManager.SubscriptionStatuses.Trial)
                        this.HeaderDetailsText = "Full (Trial)";
                    else if (status == rsUtils.SubscriptionManager.SubscriptionStatuses.Active)
                        this.HeaderDetailsText = "Full";
                    else if (status == rsUtils.SubscriptionManager.SubscriptionStatuses.Protected)
                        this.HeaderDetailsText = "Lifetime (" + "Protected" + ")";
                }

                try
                {
                    // MeasureString is limited to a layout width of 420, so long text is measured
                    // as if wrapped at that width. A text measuring 60 wide gives a label width of
                    // 80 with the 20 of padding.
                    int newWidth = 420;

                    using (System.Drawing.Graphics g = this.CreateGraphics())
                        newWidth = (int)(g.MeasureString(this.HeaderDetailsText, this.HeaderDetails.Font, 420).Width);

                    this.HeaderDetails.Width = (newWidth + 20);
                }
                catch { }

                // Refresh is called even when the width is left unchanged, so a new text is always
                // repainted.
                this.HeaderDetails.Refresh();
            }
            catch (Exception ex) { LogManager.logError("[part]", "frmMain", "UpdateHeaderDetailsText", "N/A", ex); }
        }

        /// <summary>
        /// Wrapper that logs failures of StartScanAnimation, which itself shows the overlay only
        /// while a scan runs.
        /// </summary>
        private void EnableScanningIcon()
        {
            try { StartScanAnimation(); }
            catch (Exception ex) { LogManager.logError("[part]", "frmMain", "EnableScanningIcon", "N/A", ex); }
        }

        /// <summary>
        /// Wrapper that logs failures of StopScanAnimation.
        /// </summary>
        private void DisableScanningIcon()
        {
            try { StopScanAnimation(); }
            catch (Exception ex) { LogManager.logError("[part]", "frmMain", "DisableScanningIcon", "N/A", ex); }
        }

        /// <summary>
        ///  Safe way to tick scanning icon
        /// </summary>
        private void DisableUIAfterScan(int percent)
        {
            // Runs topNavScanningTick with the given percent on the UI thread through
            // pictTopNavScanning's synchronous Invoke.
            try { this.pictTopNavScanning.Invoke(new MethodInvoker(delegate { topNavScanningTick(percent); })); }
            catch (Exception ex) { LogManager.logError("[part]", "frmMain", "DisableUIAfterScan", "N/A", ex); }
        }

        /// <summary>
        /// Lays the TopNavScanning overlay exactly over the Scan tab, using the tab's location and
        /// size, and brings it to the front, but only while ScanManager.isScanning is true.
        /// </summary>
        internal void StartScanAnimation()
        {
            try
            {
                if (ScanManager.isScanning == true)
                {
                    if (this.TopNavScanning.InvokeRequired == false)
                    {
                        this.TopNavScanning.Location = this.TopNavScan.Location;
                        this.TopNavScanning.Size = this.TopNavScan.Size;
                        this.TopNavScanning.Visible = true;
                        this.TopNavScanning.BringToFront();
                    }
                    else
                        this.TopNavScanning.Invoke(new MethodInvoker(delegate { StartScanAnimation(); }));
                }
            }
            catch (Exception ex) { LogManager.logError("[part]", "frmMain", "StartScanAnimation", "N/A", ex); }
        }

        /// <summary>
        /// Hides the overlay with no check of scan state, marshalling to the UI thread the same way
        /// StartScanAnimation does.
        /// </summary>
        internal void StopScanAnimation()
        {
            try
            {
                if (this.TopNavScanning.InvokeRequired == false)
                    this.TopNavScanning.Visible = false;
                else
                    this.TopNavScanning.Invoke(new MethodInvoker(delegate { StopScanAnimation(); }));
            }
            catch (Exception ex) { LogManager.logError("[part]", "frmMain", "StopScanAnimation", "N/A", ex); }
        }

        internal void UpdateScanAnimation()
        {
            // Advances the animation on the UI thread; Invoke blocks the caller until
            // AdvanceScanAnimation returns.
            try { this.pictTopNavScanning.Invoke(new MethodInvoker(AdvanceScanAnimation)); }
            catch (Exception ex) { LogManager.logError("[part]", "frmMain", "UpdateScanAnimation", "N/A", ex); }
        }

        internal void UpdateScanAnimationVisiblity()
        {
            // Applies overlay visibility on the UI thread through the same synchronous Invoke on
            // pictTopNavScanning.
            try { this.pictTopNavScanning.Invoke(new MethodInvoker(ApplyScanAnimationVisibility)); }
            catch (Exception ex) { LogManager.logError("[part]", "frmMain", "UpdateScanAnimationVisiblity", "N/A", ex); }
        }

        #endregion
    }
}
