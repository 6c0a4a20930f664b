/*
 * Runs a chosen set of Windows and browser remediation steps on a thread-pool thread, so the form
 * stays responsive while they run. The worker reads the control's boolean option properties
 * directly, but every control update is posted back to the UI thread with BeginInvoke: progress
 * bar, status label and each option's checkbox icon. Steps run in a fixed order: network resets,
 * policy removals, Windows commands and startups, system repair, then page and search cleanup for
 * Internet Explorer, Firefox, Chrome and Edge, each browser step first closing that browser's
 * process. After the last step the options are reset, the loading image is hidden, the Apply
 * button is shown again and didload is set. An exception in any step is logged and the steps after
 * it are skipped.
 */
using Microsoft.Win32;
using Reason.rsEngine.Utilities;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using Reason.rsUICtls;

namespace Reason.rsUI.Features
{
    public partial class ctlFeature_Remediation : UserControl
    {
        /// <summary>
        /// Queues the whole remediation run as one work item and returns right away; the UI-thread
        /// caller never waits for the steps to finish.
        /// </summary>
        private void BeginWindowsCommandsProcess()
        {
            // The callback ignores its state argument. Everything inside runs on a pool thread,
            // which is why every control change below is wrapped in BeginInvoke instead of being
            // set directly.
            WaitCallback _waitCallback = delegate(object ignoredState)
            {
                // One try covers the whole chain, so the first step that throws skips all later
                // steps and the completion UI updates after them; only the catch and finally still
                // run.
                try
                {
                    // Called again from the worker because the outer finally calls SetBusy(false)
                    // as soon as the item is queued, well before this code finishes.
                    SetBusy(true);

                    // Progress (3%)
                    if (!this.progressBar.IsDisposed) this.progressBar.BeginInvoke((MethodInvoker)delegate { this.progressBar.Value = 3; });
                    // Unconditional pauses like this one happen between steps even when no option
                    // is selected. There are nineteen 100 ms pauses plus a final 250 ms pause, so
                    // an empty run still takes at least 2.15 s. Each selected step adds its own
                    // 250 ms, except Group Policies, which has none.
                    Thread.Sleep(100);

                    // Internet Reset WINSOCK
                    if (this.InternetResetWinsock)
                    {
                        // Progress (5%)
                        if (!this.lblStatus.IsDisposed) this.lblStatus.BeginInvoke((MethodInvoker)delegate { this.lblStatus.Text = "Reset Winsock..."; });
                        // Shows the loadingStart image on this option's checkbox to mark it as
                        // running. The disposed check is on the whole control rather than the
                        // checkbox. Only the unconditional updates between steps move the bar;
                        // inside a step only the label and icon change.
                        if (!this.IsDisposed) this.ckInternetResetWinsock.BeginInvoke((MethodInvoker)delegate { this.ckInternetResetWinsock.Image = this.loadingStart.Image; });
                        // This pause runs before the actual work, giving the posted label and icon
                        // updates time to paint before the blocking call starts.
                        Thread.Sleep(250);

                        // Runs synchronously on the worker; the next progress update is not posted
                        // until it returns.
                        rsUtils.Networking.ResetWinsock();
                    }

                    // Progress (13%)
                    if (!this.progressBar.IsDisposed) this.progressBar.BeginInvoke((MethodInvoker)delegate { this.progressBar.Value = 13; });
                    Thread.Sleep(100);

                    // Internet Reset Proxies
                    if (this.InternetResetProxies)
                    {
                        // Progress (15%)
                        if (!this.lblStatus.IsDisposed) this.lblStatus.BeginInvoke((MethodInvoker)delegate { this.lblStatus.Text = "Resetting Internet Proxies..."; });
                        if (!this.IsDisposed) this.ckInternetResetProxies.BeginInvoke((MethodInvoker)delegate { this.ckInternetResetProxies.Image = this.loadingStart.Image; });
                        Thread.Sleep(250);

                        // The proxy reset and the WPAD reset run one after the other, both under
                        // the single Internet Proxies option.
                        rsEngine.Utilities.WebBrowserUtils.Internet.ProxyReset();
                        rsEngine.Utilities.WebBrowserUtils.Internet.ProxyResetWPAD();
                    }

                    // Progress (30%)
                    if (!this.progressBar.IsDisposed) this.progressBar.BeginInvoke((MethodInvoker)delegate { this.progressBar.Value = 30; });
                    Thread.Sleep(100);

                    // Internet Reset Name Servers
                    if (this.InternetResetNameServers)
                    {
                        // Progress (35%)
                        if (!this.lblStatus.IsDisposed) this.lblStatus.BeginInvoke((MethodInvoker)delegate { this.lblStatus.Text = "Reset Internet Name Servers..."; });
                        if (!this.IsDisposed) this.ckInternetResetNameServers.BeginInvoke((MethodInvoker)delegate { this.ckInternetResetNameServers.Image = this.loadingStart.Image; });
                        Thread.Sleep(250);

                        // The DNS reset is called with true; the worker waits for it to return
                        // before the next step.
                        rsUtils.Networking.DNSReset(true);
                    }

                    // Progress (43%)
                    if (!this.progressBar.IsDisposed) this.progressBar.BeginInvoke((MethodInvoker)delegate { this.progressBar.Value = 43; });
                    Thread.Sleep(100);

                    // Restrictions - Group Policies
                    if (this.RestrictionsGroupPolicies)
                    {
                        // Progress (45%)
                        if (!this.lblStatus.IsDisposed) this.lblStatus.BeginInvoke((MethodInvoker)delegate { this.lblStatus.Text = "Remove Group Policy Restrictions..."; });
                        // Unlike the other gated steps, there is no 250 ms pause here, so the
                        // removal starts straight after the label and icon updates are posted.
                        if (!this.IsDisposed) this.ckRestrictionsGroupPolicies.BeginInvoke((MethodInvoker)delegate { this.ckRestrictionsGroupPolicies.Image = this.loadingStart.Image; });

                        // Group policy removal is the first of three policy steps, followed by
                        // user policies and then AppLocker, each under its own option.
                        rsEngine.Utilities.WindowsUtils.Policy.GroupPolicies.RemoveAll();
                    }

                    // Progress (55%)
                    if (!this.progressBar.IsDisposed) this.progressBar.BeginInvoke((MethodInvoker)delegate { this.progressBar.Value = 55; });
                    Thread.Sleep(100);

                    // Restrictions - User Policies
                    if (this.RestrictionsUserPolicies)
                    {
                        // Progress (57%)
                        if (!this.lblStatus.IsDisposed) this.lblStatus.BeginInvoke((MethodInvoker)delegate { this.lblStatus.Text = "Remove User Policy Restrictions..."; });
                        if (!this.IsDisposed) this.ckRestrictionsUserPolicies.BeginInvoke((MethodInvoker)delegate { this.ckRestrictionsUserPolicies.Image = this.loadingStart.Image; });
                        Thread.Sleep(250);

                        // User policy restrictions are cleared through the AppDisabling helper;
                        // this is the second of the three policy steps.
                        rsEngine.Utilities.WindowsUtils.Policy.AppDisabling.RemoveAll();
                    }

                    // Progress (70%)
                    if (!this.progressBar.IsDisposed) this.progressBar.BeginInvoke((MethodInvoker)delegate { this.progressBar.Value = 70; });
                    Thread.Sleep(100);

                    // Restrictions - AppLocker
                    if (this.RestrictionsAppLocker)
                    {
                        // Progress (72%)
                        if (!this.lblStatus.IsDisposed) this.lblStatus.BeginInvoke((MethodInvoker)delegate { this.lblStatus.Text = "Remove Applcation Locker Policy..."; });
                        if (!this.IsDisposed) this.ckRestrictionsAppLocker.BeginInvoke((MethodInvoker)delegate { this.ckRestrictionsAppLocker.Image = this.loadingStart.Image; });
                        Thread.Sleep(250);

                        // AppLocker removal is the last of the three policy steps.
                        rsEngine.Utilities.WindowsUtils.Policy.AppLocker.RemoveAll();
                    }

                    // Progress (80%)
                    if (!this.progressBar.IsDisposed) this.progressBar.BeginInvoke((MethodInvoker)delegate { this.progressBar.Value = 80; });
                    Thread.Sleep(100);

                    // Windows Commands
                    if (this.WindowsCommands)
                    {
                        // Progress (85%)
                        if (!this.lblStatus.IsDisposed) this.lblStatus.BeginInvoke((MethodInvoker)delegate { this.lblStatus.Text = "Completing Windows Commands..."; });
                        if (!this.IsDisposed) this.ckWindowsCommands.BeginInvoke((MethodInvoker)delegate { this.ckWindowsCommands.Image = this.loadingStart.Image; });
                        Thread.Sleep(250);

                        // Applies the Windows command set through the shared RemediationActivities
                        // helper.
                        rsUtils.RemediationActivities.WindowsCommandsApply();
                    }

                    // Progress (88%)
                    if (!this.progressBar.IsDisposed) this.progressBar.BeginInvoke((MethodInvoker)delegate { this.progressBar.Value = 88; });
                    Thread.Sleep(100);

                    // Remove Startups
                    if (this.WindowsStartups)
                    {
                        // Progress (90%)
                        if (!this.lblStatus.IsDisposed) this.lblStatus.BeginInvoke((MethodInvoker)delegate { this.lblStatus.Text = "Remove Windows Startups..."; });
                        if (!this.IsDisposed) this.ckWindowsStartups.BeginInvoke((MethodInvoker)delegate { this.ckWindowsStartups.Image = this.loadingStart.Image; });
                        Thread.Sleep(250);

                        // Startup removal also goes through RemediationActivities, after the
                        // Windows commands step.
                        rsUtils.RemediationActivities.StartupRemove();
                    }

                    // Progress (93%)
                    if (!this.progressBar.IsDisposed) this.progressBar.BeginInvoke((MethodInvoker)delegate { this.progressBar.Value = 93; });
                    Thread.Sleep(100);

                    // Explorer
                    if (this.WindowsExplorer)
                    {
                        // Progress (95%)
                        if (!this.lblStatus.IsDisposed) this.lblStatus.BeginInvoke((MethodInvoker)delegate { this.lblStatus.Text = "Reset Explorer..."; });
                        if (!this.IsDisposed) this.ckWindowsExplorer.BeginInvoke((MethodInvoker)delegate { this.ckWindowsExplorer.Image = this.loadingStart.Image; });
                        Thread.Sleep(250);
                    }

                    // Progress (95%)
                    if (!this.progressBar.IsDisposed) this.progressBar.BeginInvoke((MethodInvoker)delegate { this.progressBar.Value = 95; });
                    Thread.Sleep(100);

                    // Windows System File Repair
                    if (this.WindowsSFP)
                    {
                        // Progress (95%)
                        if (!this.lblStatus.IsDisposed) this.lblStatus.BeginInvoke((MethodInvoker)delegate { this.lblStatus.Text = "Performing Windows System Repair..."; });
                        if (!this.IsDisposed) this.ckWindowsSFC.BeginInvoke((MethodInvoker)delegate { this.ckWindowsSFC.Image = this.loadingStart.Image; });
                        Thread.Sleep(250);

                        // The repair call is made on the worker thread, so all browser steps below
                        // wait until it returns, however long that takes.
                        rsEngine.Utilities.WindowsUtils.Repair.PromptRepair();
                    }

                    // Progress (95%)
                    if (!this.progressBar.IsDisposed) this.progressBar.BeginInvoke((MethodInvoker)delegate { this.progressBar.Value = 95; });
                    Thread.Sleep(100);

                    // Internet Explorer - Pages
                    if (this.IEPages)
                    {
                        // Progress (96%)
                        if (!this.lblStatus.IsDisposed) this.lblStatus.BeginInvoke((MethodInvoker)delegate { this.lblStatus.Text = "Remove Internet Explorer Page Policies..."; });
                        if (!this.IsDisposed) this.ckIEHomepage.BeginInvoke((MethodInvoker)delegate { this.ckIEHomepage.Image = this.loadingStart.Image; });
                        Thread.Sleep(250);

                        // The Internet Explorer process is closed before its page settings are
                        // changed. The same close call is repeated in each IE step so that any one
                        // of them works when chosen on its own.
                        rsEngine.Utilities.WebBrowserUtils.CloseBrowser(rsEngine.Utilities.WebBrowserUtils.IE.ProcessName, true, false);

                        // Pages
                        rsEngine.Utilities.WebBrowserUtils.IE.Pages.RemoveAll();
                    }

                    // Progress (97%)
                    if (!this.progressBar.IsDisposed) this.progressBar.BeginInvoke((MethodInvoker)delegate { this.progressBar.Value = 97; });
                    Thread.Sleep(100);

                    // Internet Explorer - Search
                    if (this.IESearch)
                    {
                        // Progress (98%)
                        if (!this.lblStatus.IsDisposed) this.lblStatus.BeginInvoke((MethodInvoker)delegate { this.lblStatus.Text = "Remove Internet Explorer Search Policies..."; });
                        if (!this.IsDisposed) this.ckIESearch.BeginInvoke((MethodInvoker)delegate { this.ckIESearch.Image = this.loadingStart.Image; });
                        Thread.Sleep(250);

                        rsEngine.Utilities.WebBrowserUtils.CloseBrowser(rsEngine.Utilities.WebBrowserUtils.IE.ProcessName, true, false);

                        // Search
                        rsEngine.Utilities.WebBrowserUtils.IE.Search.RemoveAllDefaults(rsEngine.Utilities.WebBrowserUtils.IE.GetVersion());
                    }

                    // Progress (98%)
                    if (!this.progressBar.IsDisposed) this.progressBar.BeginInvoke((MethodInvoker)delegate { this.progressBar.Value = 98; });
                    Thread.Sleep(100);

                    // Remove Internet Explorer - Policies
                    if (this.IEPolicies)
                    {
                        // Progress (99%)
                        if (!this.lblStatus.IsDisposed) this.lblStatus.BeginInvoke((MethodInvoker)delegate { this.lblStatus.Text = "Remove Internet Explorer Policies..."; });
                        if (!this.IsDisposed) this.ckIEPolicies.BeginInvoke((MethodInvoker)delegate { this.ckIEPolicies.Image = this.loadingStart.Image; });
                        Thread.Sleep(250);

                        // The process is closed again here because the policies option can be
                        // selected without the pages or search options.
                        rsEngine.Utilities.WebBrowserUtils.CloseBrowser(rsEngine.Utilities.WebBrowserUtils.IE.ProcessName, true, false);

                        // Policies
                        rsEngine.Utilities.WebBrowserUtils.IE.Policies.RemoveAll();
                    }

                    // Progress (98%)
                    if (!this.progressBar.IsDisposed) this.progressBar.BeginInvoke((MethodInvoker)delegate { this.progressBar.Value = 98; });
                    Thread.Sleep(100);

                    // Remove Firefox - Pages
                    if (this.FirefoxHome)
                    {
                        // Progress (99%)
                        if (!this.lblStatus.IsDisposed) this.lblStatus.BeginInvoke((MethodInvoker)delegate { this.lblStatus.Text = "Remove Firefox Page Policies..."; });
                        if (!this.IsDisposed) this.ckFirefoxHomePage.BeginInvoke((MethodInvoker)delegate { this.ckFirefoxHomePage.Image = this.loadingStart.Image; });
                        Thread.Sleep(250);

                        // Firefox is closed before its home page settings are removed, following
                        // the same close-then-clean order as the IE steps.
                        rsEngine.Utilities.WebBrowserUtils.CloseBrowser(rsEngine.Utilities.WebBrowserUtils.Firefox.ProcessName, true, false);

                        // Home
                        rsEngine.Utilities.WebBrowserUtils.Firefox.Home.RemoveAll();
                    }

                    // Progress (98%)
                    if (!this.progressBar.IsDisposed) this.progressBar.BeginInvoke((MethodInvoker)delegate { this.progressBar.Value = 98; });
                    Thread.Sleep(100);

                    // Firefox - Search
                    if (this.FirefoxSearch)
                    {
                        // Progress (99%)
                        if (!this.lblStatus.IsDisposed) this.lblStatus.BeginInvoke((MethodInvoker)delegate { this.lblStatus.Text = "Remove Firefox Search Policies..."; });
                        if (!this.IsDisposed) this.ckFirefoxSearch.BeginInvoke((MethodInvoker)delegate { this.ckFirefoxSearch.Image = this.loadingStart.Image; });
                        Thread.Sleep(250);
                        // Firefox is closed again because the search step can run without the home
                        // page step.
                        rsEngine.Utilities.WebBrowserUtils.CloseBrowser(rsEngine.Utilities.WebBrowserUtils.Firefox.ProcessName, true, false);
                        // Firefox search entries are removed only after the close call above has
                        // returned.
                        rsEngine.Utilities.WebBrowserUtils.Firefox.Search.RemoveAll();
                    }

                    // Progress (99%)
                    if (!this.progressBar.IsDisposed) this.progressBar.BeginInvoke((MethodInvoker)delegate { this.progressBar.Value = 99; });
                    Thread.Sleep(100);

                    // Chrome - Home
                    if (this.ChromeHome)
                    {
                        // Progress (99%)
                        if (!this.lblStatus.IsDisposed) this.lblStatus.BeginInvoke((MethodInvoker)delegate { this.lblStatus.Text = "Remove Chrome Page Policies..."; });
                        if (!this.IsDisposed) this.ckChromeHomepage.BeginInvoke((MethodInvoker)delegate { this.ckChromeHomepage.Image = this.loadingStart.Image; });
                        Thread.Sleep(250);

                        // Chrome is closed first, then its home settings are removed under the
                        // user data path that pathGoogleChromeUserData returns.
                        rsEngine.Utilities.WebBrowserUtils.CloseBrowser(rsEngine.Utilities.WebBrowserUtils.Chrome.ProcessName, true, false);
                        rsEngine.Utilities.WebBrowserUtils.Chrome.Home.RemoveAll(rsEngine.Utilities.WebBrowserUtils.Chrome.pathGoogleChromeUserData());
                    }

                    // Progress (99%)
                    if (!this.progressBar.IsDisposed) this.progressBar.BeginInvoke((MethodInvoker)delegate { this.progressBar.Value = 99; });
                    Thread.Sleep(100);

                    // Chrome - Search
                    if (this.ChromeSearch)
                    {
                        // Progress (99%)
                        if (!this.lblStatus.IsDisposed) this.lblStatus.BeginInvoke((MethodInvoker)delegate { this.lblStatus.Text = "Remove Chrome Search Policies..."; });
                        if (!this.IsDisposed) this.ckChromeSearch.BeginInvoke((MethodInvoker)delegate { this.ckChromeSearch.Image = this.loadingStart.Image; });
                        Thread.Sleep(250);

                        // Chrome is closed again so this step also works when the Chrome Home
                        // option is off.
                        rsEngine.Utilities.WebBrowserUtils.CloseBrowser(rsEngine.Utilities.WebBrowserUtils.Chrome.ProcessName, true, false);
                        // The Chrome search setting is restored with an empty string first; the
                        // lines below may then restore it a second time with a real URL.
                        rsEngine.Utilities.WebBrowserUtils.Chrome.Search.Restore(string.Empty);

                        // Reads Chrome's search providers after the first restore, so the list
                        // reflects the state that restore left behind.
                        List<rsEngine.Utilities.WebBrowserUtils.Chrome.SearchProvider> _providers = rsEngine.Utilities.WebBrowserUtils.Chrome.getSearchProviders();
                        // The checks short-circuit in order, so First() is never called on a null
                        // or empty list. With one provider whose SearchURL has length 20, all
                        // three checks pass and Restore runs a second time with that URL. A null
                        // list, an empty list or an empty first URL leaves only the empty-string
                        // restore.
                        if (_providers != null && _providers.Count() > 0 && _providers.First().SearchURL.Length > 0)
                            rsEngine.Utilities.WebBrowserUtils.Chrome.Search.Restore(_providers.First().SearchURL);
                    }

                    // Progress (99%)
                    if (!this.progressBar.IsDisposed) this.progressBar.BeginInvoke((MethodInvoker)delegate { this.progressBar.Value = 99; });
                    Thread.Sleep(100);

                    // Edge - Home
                    if (this.EdgeHome)
                    {
                        // Progress (99%)
                        if (!this.lblStatus.IsDisposed) this.lblStatus.BeginInvoke((MethodInvoker)delegate { this.lblStatus.Text = "Remove Edge Page Policies..."; });
                        if (!this.IsDisposed) this.ckEdgeHomepage.BeginInvoke((MethodInvoker)delegate { this.ckEdgeHomepage.Image = this.loadingStart.Image; });
                        Thread.Sleep(250);

                        // Edge is closed before its home settings are removed.
                        rsEngine.Utilities.WebBrowserUtils.CloseBrowser(rsEngine.Utilities.WebBrowserUtils.Edge.ProcessName, true, false);
                        rsEngine.Utilities.WebBrowserUtils.Edge.Home.RemoveAll();
                    }

                    // Progress (99%)
                    if (!this.progressBar.IsDisposed) this.progressBar.BeginInvoke((MethodInvoker)delegate { this.progressBar.Value = 99; });
                    Thread.Sleep(100);

                    // Edge search cleanup follows the same close-then-clean order as the other
                    // browser steps and is the last gated step.
                    if (this.EdgeSearch)
                    {
                        // Progress (99%)
                        if (!this.lblStatus.IsDisposed) this.lblStatus.BeginInvoke((MethodInvoker)delegate { this.lblStatus.Text = "Remove Edge Search Policies..."; });
                        if (!this.IsDisposed) this.ckEdgeSearch.BeginInvoke((MethodInvoker)delegate { this.ckEdgeSearch.Image = this.loadingStart.Image; });
                        Thread.Sleep(250);
                        // Edge is closed again because this step can be chosen without Edge Home.
                        rsEngine.Utilities.WebBrowserUtils.CloseBrowser(rsEngine.Utilities.WebBrowserUtils.Edge.ProcessName, true, false);
                        rsEngine.Utilities.WebBrowserUtils.Edge.Search.RemoveAll();
                    }

                    // Progress (100%)
                    if (!this.progressBar.IsDisposed) this.progressBar.BeginInvoke((MethodInvoker)delegate { this.progressBar.Value = 100; });
                    // Keeps the bar at 100 for 250 ms before the completion updates reset it.
                    Thread.Sleep(250);

                    // ResetOptions is posted to the UI thread before the label, button and bar
                    // updates below.
                    if (!this.IsDisposed) this.BeginInvoke((MethodInvoker)delegate { this.ResetOptions(); });

                    // Are we done?
                    if (!this.loadingStart.IsDisposed) this.loadingStart.BeginInvoke((MethodInvoker)delegate { this.loadingStart.Visible = false; });
                    // The Apply button comes back only on this success path. An exception earlier
                    // leaves it hidden and loadingStart still visible.
                    if (!this.cmdApply.IsDisposed) this.cmdApply.BeginInvoke((MethodInvoker)delegate { this.cmdApply.Visible = true; });
                    // Completed is written to the label only on this success path.
                    if (!this.lblStatus.IsDisposed) this.lblStatus.BeginInvoke((MethodInvoker)delegate { this.lblStatus.Text = "Completed"; });
                    // The bar is set back to 0, so it shows 100 for only the 250 ms pause above.
                    if (!this.progressBar.IsDisposed) this.progressBar.BeginInvoke((MethodInvoker)delegate { this.progressBar.Value = 0; });

                    // Ok
                    this.didload = true;

                    //  Done
                    SetBusy(false);
                }
                catch (Exception _e)
                {
                    // Catches any exception from the steps, logs it under the control's class name
                    // and stops the run. The UI is not restored here, and the finally below clears
                    // the busy state.
                    rsEngine.LogManager.logError("ctlFeature_Remediation", " :: BeginWindowsCommandsProcess()", "Error in executing remediation - critical", "Please re-run this remediation again.", _e);
                }
                finally
                {
                    // Runs after both success and failure, so on success SetBusy(false) is called
                    // twice: once in the try and once here.
                    SetBusy(false);
                }
            };

            // Guards only the queuing itself. Exceptions thrown later inside the work item are
            // handled by the callback's own catch, not here.
            try
            {
                SetBusy(true);
                // Returns once the item is queued, so the finally below runs almost at once, while
                // the remediation is still running.
                ThreadPool.QueueUserWorkItem(_waitCallback);
            }
            catch (Exception _e)
            {
                // Logs a queuing failure under this control's Name, so it appears with a different
                // source than failures logged from inside the worker.
                rsEngine.LogManager.logError(this.Name, " :: BeginApplyProcess()", "Error in executing remediation - critical", "Please re-run this remediation again.", _e);
            }
            finally
            {
                // Clears the busy state set just above before the worker has done any work. The
                // worker sets busy again itself at its start.
                SetBusy(false);
            }
        }
    }
}
