/*
 * Runs the remediation steps the user ticked on this control on a background thread. The
 * checkbox-backed options are read once on the calling thread, then a thread-pool work item goes
 * through them in a fixed order: network, policy restrictions, Windows items, then each browser.
 * For each selected step it posts a status line to the main form, marks the matching checkbox
 * "(done)" and disables it, then calls that step's remediation routine. Program.IsWorkingBlock is
 * raised while the work runs and cleared again in the finally block. After the last step it waits
 * a second, refreshes group policy, recomputes the remediation state on the UI thread and disables
 * the apply button.
 */
using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32.TaskScheduler;
using Reason.rsEngine.RemediationKit;
using Reason.rsUICtls;
using rsUI;

namespace Reason.rsUI.Features
{
    /// <summary> User interface control for various re-mediation tools available in the application
    /// </summary>
    internal partial class ctlFeature_Tool_Remediation : UserControl
    {
        #region #INITIALIZERS

        /// <summary>
        /// Starts an async operation performing the selected remediations
        /// </summary>
        private void PerformRemediations()
        {
            //get user opinted options first
            bool _resetwinsock = InternetResetWinsock;
            // The selection is copied into locals before the work item is queued. The background
            // thread therefore acts on the choices as they stood when this method ran, and never
            // reads these properties itself. A checkbox ticked or cleared after this point has no
            // effect on the current run.
            bool _resetproxies = InternetResetProxies;
            bool _resetnameservers = InternetResetNameServers;
            bool _grouppolicies = RestrictionsGroupPolicies;
            bool _userpolicies = RestrictionsUserPolicies;
            bool _commands = WindowsCommands;
            bool _startups = WindowsStartups;
            bool _explorer = WindowsExplorer;
            bool _SFP = WindowsSFP;
            bool _iehome = IEPages;
            bool _iesearch = IESearch;
            bool _iepolicies = IEPolicies;
            bool _ffhome = FirefoxHome;
            bool _ffsearch = FirefoxSearch;
            bool _chromehome = ChromeHome;
            bool _chromesearch = ChromeSearch;
            bool _edgehome = EdgeHome;
            bool _edgesearch = EdgeSearch;

            // PerformRemediations returns as soon as the item is queued and gives the caller no
            // completion signal. Progress shows up only through the status messages and the
            // checkbox updates made while the item runs. Nothing here stops a second call from
            // queueing another run alongside the first.
            ThreadPool.QueueUserWorkItem(ignoredState =>
            {
                try
                {
                    // The flag stays raised for the whole sequence of steps. It is lowered both on
                    // the normal path and in finally, so it also drops after an exception.
                    Program.IsWorkingBlock = true;

                    // Each step follows the same pattern. The checkbox is marked "(done)" and
                    // disabled before the step's routine runs, so a step that then throws still
                    // shows as done. The IsDisposed check guards only the control update, and the
                    // remediation call below it runs even if the control has been disposed.
                    // InvokeIfRequired marshals the text and enabled changes onto the control's
                    // own thread.
                    if (_resetwinsock)
                    {
                        frmMain.PushStatusMessageToForm(Program.ofrmMain, "resetting winsock...");
                        if (!IsDisposed)
                            ckInternetResetWinsock.InvokeIfRequired(() =>
                            {
                                ckInternetResetWinsock.Text = ckInternetResetWinsock.Text + " (done)";
                                ckInternetResetWinsock.Enabled = false;
                            });
                        ctlFeature_Tool_Remediation_ResetWinsock();
                    }
                    // Proxy remediation is two calls in order: the system proxy settings first,
                    // then the PAC proxy.
                    if (_resetproxies)
                    {
                        frmMain.PushStatusMessageToForm(Program.ofrmMain, "resetting system proxies...");
                        if (!IsDisposed)
                            ckInternetResetProxies.InvokeIfRequired(() =>
                            {
                                ckInternetResetProxies.Text = ckInternetResetProxies.Text + " (done)";
                                ckInternetResetProxies.Enabled = false;
                            });
                        ctlFeature_Tool_Remediation_ResetSystemProxies();
                        ctlFeature_Tool_Remediation_ResetPACProxy();
                    }
                    // Name-server remediation passes true to the reset routine, and this is the
                    // only step here that passes an argument of its own.
                    if (_resetnameservers)
                    {
                        frmMain.PushStatusMessageToForm(Program.ofrmMain, "resetting system name servers...");
                        if (!IsDisposed)
                            ckInternetResetNameServers.InvokeIfRequired(() =>
                            {
                                ckInternetResetNameServers.Text = ckInternetResetNameServers.Text + " (done)";
                                ckInternetResetNameServers.Enabled = false;
                            });
                        ctlFeature_Tool_Remediation_ResetSystemNameServers(true);
                    }
                    if (_grouppolicies)
                    {
                        frmMain.PushStatusMessageToForm(Program.ofrmMain, "remediating group policies...");
                        if (!IsDisposed)
                            ckRestrictionsGroupPolicies.InvokeIfRequired(() =>
                            {
                                ckRestrictionsGroupPolicies.Text = ckRestrictionsGroupPolicies.Text + " (done)";
                                ckRestrictionsGroupPolicies.Enabled = false;
                            });
                        ctlFeature_Tool_Remediation_WindowsLocalGroupPolicies();
                    }

                    // User policies are remediated before AppLocker, and both steps depend on the
                    // same selection.
                    if (_userpolicies)
                    {
                        frmMain.PushStatusMessageToForm(Program.ofrmMain, "remediating user policies...");
                        if (!IsDisposed)
                            ckRestrictionsUserPolicies.InvokeIfRequired(() =>
                            {
                                ckRestrictionsUserPolicies.Text = ckRestrictionsUserPolicies.Text + " (done)";
                                ckRestrictionsUserPolicies.Enabled = false;
                            });
                        ctlFeature_Tool_Remediation_WindowsUserPolicies();
                    }
                    // This block tests _userpolicies, not an AppLocker option of its own, so the
                    // AppLocker step and its checkbox update happen whenever user policies are
                    // selected. When they are not, the AppLocker checkbox is left unchanged.
                    if (_userpolicies)
                    {
                        frmMain.PushStatusMessageToForm(Program.ofrmMain, "remediating windows app locker...");
                        if (!IsDisposed)
                            ckRestrictionsAppLocker.InvokeIfRequired(() =>
                            {
                                ckRestrictionsAppLocker.Text = ckRestrictionsAppLocker.Text + " (done)";
                                ckRestrictionsAppLocker.Enabled = false;
                            });
                        ctlFeature_Tool_Remediation_WindowsAppLocker();
                    }
                    if (_commands)
                    {
                        frmMain.PushStatusMessageToForm(Program.ofrmMain, "remediating windows commands tool...");
                        if (!IsDisposed)
                            ckWindowsCommands.InvokeIfRequired(() =>
                            {
                                ckWindowsCommands.Text = ckWindowsCommands.Text + " (done)";
                                ckWindowsCommands.Enabled = false;
                            });
                        ctlFeature_Tool_Remediation_WindowsCommands();
                    }
                    if (_startups)
                    {
                        frmMain.PushStatusMessageToForm(Program.ofrmMain, "remediating windows startup items...");
                        if (!IsDisposed)
                            ckWindowsStartups.InvokeIfRequired(() =>
                            {
                                ckWindowsStartups.Text = ckWindowsStartups.Text + " (done)";
                                ckWindowsStartups.Enabled = false;
                            });
                        ctlFeature_Tool_Remediation_WindowsStartups();
                    }
                    if (_explorer)
                    {
                        frmMain.PushStatusMessageToForm(Program.ofrmMain, "remediating windows explorer and other tools...");
                        if (!IsDisposed)
                            ckWindowsExplorer.InvokeIfRequired(() =>
                            {
                                ckWindowsExplorer.Text = ckWindowsExplorer.Text + " (done)";
                                ckWindowsExplorer.Enabled = false;
                            });
                    }
                    // System file protection is expected to be the slowest step, and the status
                    // text tells the user so. Every later step, including all browser steps, waits
                    // until it finishes.
                    if (_SFP)
                    {
                        frmMain.PushStatusMessageToForm(Program.ofrmMain,
                            "remediating windows system file protector (this may take a while)...");
                        if (!IsDisposed)
                            ckWindowsSFC.InvokeIfRequired(() =>
                            {
                                ckWindowsSFC.Text = ckWindowsSFC.Text + " (done)";
                                ckWindowsSFC.Enabled = false;
                            });
                        ctlFeature_Tool_Remediation_WindowsSFP();
                    }
                    if (_iehome)
                    {
                        frmMain.PushStatusMessageToForm(Program.ofrmMain, "remediating internet explorer default page...");
                        if (!IsDisposed)
                            ckIEHomepage.InvokeIfRequired(() =>
                            {
                                ckIEHomepage.Text = ckIEHomepage.Text + " (done)";
                                ckIEHomepage.Enabled = false;
                            });
                        // The Internet Explorer home step first passes the IE defaults from
                        // GetInternetExplorerDefaults to the shared page routine, with the
                        // arguments true and false, then fixes the start pages.
                        ctlFeature_Tool_Remediation_InternetExplorerPage(GetInternetExplorerDefaults(), true, false);
                        ctlFeature_Tool_Remediation_InternetExplorerStartPages();
                    }
                    if (_iesearch)
                    {
                        frmMain.PushStatusMessageToForm(Program.ofrmMain, "remediating internet explorer search provider...");
                        if (!IsDisposed)
                            ckIESearch.InvokeIfRequired(() =>
                            {
                                ckIESearch.Text = ckIESearch.Text + " (done)";
                                ckIESearch.Enabled = false;
                            });
                        // The search step calls the shared page routine with the same IE defaults
                        // again before setting the search page to the provider returned by
                        // FileOperations. If home, search and policies are all selected, that
                        // routine runs three times with identical input.
                        ctlFeature_Tool_Remediation_InternetExplorerPage(GetInternetExplorerDefaults(), true, false);
                        ctlFeature_Tool_Internet_Explorer_SearchPage(FileOperations.GetInternetExplorerSearchProvider());
                    }
                    if (_iepolicies)
                    {
                        frmMain.PushStatusMessageToForm(Program.ofrmMain,
                            "remediating internet explorer policies and security settings...");
                        if (!IsDisposed)
                            ckIEPolicies.InvokeIfRequired(() =>
                            {
                                ckIEPolicies.Text = ckIEPolicies.Text + " (done)";
                                ckIEPolicies.Enabled = false;
                            });
                        // The policies step also applies the IE defaults through the shared page
                        // routine before remediating IE policies and security settings.
                        ctlFeature_Tool_Remediation_InternetExplorerPage(GetInternetExplorerDefaults(), true, false);
                        ctlFeature_Tool_Remediation_InternetExplorerPolicies();
                    }
                    if (_ffhome)
                    {
                        frmMain.PushStatusMessageToForm(Program.ofrmMain, "remediating fireox homepage settings...");
                        if (!IsDisposed)
                            ckFirefoxHomePage.InvokeIfRequired(() =>
                            {
                                ckFirefoxHomePage.Text = ckFirefoxHomePage.Text + " (done)";
                                ckFirefoxHomePage.Enabled = false;
                            });
                        // The Firefox, Chrome and Edge steps use the same shared page routine as
                        // Internet Explorer. Each one passes its own browser's defaults and then
                        // runs its browser-specific remediation.
                        ctlFeature_Tool_Remediation_InternetExplorerPage(GetFirefoxDefaults(), true, false);
                        ctlFeature_Tool_Remediation_FirefoxPolicies();
                    }
                    if (_ffsearch)
                    {
                        frmMain.PushStatusMessageToForm(Program.ofrmMain, "remediating firefox search preferences...");
                        if (!IsDisposed)
                            ckFirefoxSearch.InvokeIfRequired(() =>
                            {
                                ckFirefoxSearch.Text = ckFirefoxSearch.Text + " (done)";
                                ckFirefoxSearch.Enabled = false;
                            });
                        // Firefox search, like Firefox home, first reapplies GetFirefoxDefaults
                        // through the shared page routine.
                        ctlFeature_Tool_Remediation_InternetExplorerPage(GetFirefoxDefaults(), true, false);
                        ctlFeature_Tool_Remediation_FirefoxSearch();
                    }
                    if (_chromehome)
                    {
                        frmMain.PushStatusMessageToForm(Program.ofrmMain, "remediating chrome homepage settings...");
                        if (!IsDisposed)
                            ckChromeHomepage.InvokeIfRequired(() =>
                            {
                                ckChromeHomepage.Text = ckChromeHomepage.Text + " (done)";
                                ckChromeHomepage.Enabled = false;
                            });
                        ctlFeature_Tool_Remediation_InternetExplorerPage(GetChromeDefaults(), true, false);
                        // The Chrome policy remediation works on the registry locations listed in
                        // Program.ChromePolicyRegistryLocations, not on paths defined in this
                        // control.
                        ctlFeature_Tool_Remediation_ChromePolicies(Program.ChromePolicyRegistryLocations);
                    }
                    if (_chromesearch)
                    {
                        frmMain.PushStatusMessageToForm(Program.ofrmMain, "remediating google search providers...");
                        if (!IsDisposed)
                            ckChromeSearch.InvokeIfRequired(() =>
                            {
                                ckChromeSearch.Text = ckChromeSearch.Text + " (done)";
                                ckChromeSearch.Enabled = false;
                            });
                        ctlFeature_Tool_Remediation_InternetExplorerPage(GetChromeDefaults(), true, false);
                        // The Chrome search provider routine is given string.Empty as its
                        // argument, after the Chrome defaults have been applied again.
                        ctlFeature_Tool_Remediation_ChromeSearchProvider(string.Empty);
                    }
                    if (_edgehome)
                    {
                        frmMain.PushStatusMessageToForm(Program.ofrmMain, "remediating microsoft edge homepage settings...");
                        if (!IsDisposed)
                            ckEdgeHomepage.InvokeIfRequired(() =>
                            {
                                ckEdgeHomepage.Text = ckEdgeHomepage.Text + " (done)";
                                ckEdgeHomepage.Enabled = false;
                            });
                        ctlFeature_Tool_Remediation_InternetExplorerPage(GetEdgeDefaults(), true, false);
                        // Edge home applies GetEdgeDefaults through the shared page routine and
                        // then remediates Edge policies. The one-second sleep after all the steps
                        // runs whether or not any Edge option was selected.
                        ctlFeature_Tool_Remediation_MicrosoftEdgePolicies();
                    }
                    if (_edgesearch)
                    {
                        frmMain.PushStatusMessageToForm(Program.ofrmMain,
                            "remediating microsoft edge search provider settings...");
                        if (!IsDisposed)
                            ckEdgeSearch.InvokeIfRequired(() =>
                            {
                                ckEdgeSearch.Text = ckEdgeSearch.Text + " (done)";
                                ckEdgeSearch.Enabled = false;
                            });
                        ctlFeature_Tool_Remediation_InternetExplorerPage(GetEdgeDefaults(), true, false);
                        // Edge search is the last step in the sequence. The fixed pause and the
                        // group policy refresh after it run even when no option was selected.
                        ctlFeature_Tool_Remediation_MicrosoftEdgeSearchProviders();
                    }

                    //wait for edge data services to kick in
                    Thread.Sleep(1000);

                    //refresh policies
                    frmMain.RefreshForGroupPolicy(Program.ofrmMain);
                    // The status is recomputed with GetRemediationStatus and applied through
                    // RefreshRemediationState on the main thread. This runs only on the normal
                    // path, so an exception in any earlier step leaves the displayed state as it
                    // was, apart from checkboxes already marked "(done)".
                    if (!IsDisposed)
                        this.InvokeOnMainThread(() => RefreshRemediationState(GetRemediationStatus()));
                    // The apply button is disabled only after every selected step has completed
                    // without throwing. If a step throws, the button keeps its earlier enabled
                    // state.
                    if (!IsDisposed)
                        cmdApply.InvokeIfRequired(() => { cmdApply.Enabled = false; });

                    // didload is set only here on the success path, after the refresh and the
                    // button update have been requested. A run that ends in an exception leaves
                    // didload unchanged.
                    didload = true;
                    // Lowering the flag here is repeated by the finally block. Both assignments
                    // write false, so the order between them does not matter.
                    Program.IsWorkingBlock = false;
                }
                catch (Exception ex)
                {
                    //report error
                    Program.ExceptionRaised((MethodBase.GetCurrentMethod().DeclaringType ?? typeof(ctlFeature_Tool_Remediation)).FullName, (MethodBase.GetCurrentMethod().Name), ex);
                }
                finally { Program.IsWorkingBlock = false; }
            });
        }


        #endregion
    }
}
