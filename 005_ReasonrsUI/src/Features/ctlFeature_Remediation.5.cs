/*
 * Walks a fixed list of remediation options on this control, from internet settings through
 * policies and Windows items to each browser. For every option whose checkbox is ticked, it
 * advances the progress bar, shows a localized status line, appends a localized success marker to
 * the checkbox caption and clears the tick. Every control change is sent to the UI thread through
 * a small helper that drops the change once the control is disposed. After the last option it
 * restores the cursor, hides the loading indicator, status label and progress bar, and shows the
 * apply button again. Options left unticked are skipped with no UI change.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace Reason.rsUI.Features
{
    public partial class ctlFeature_Remediation : UserControl
    {
        /// <summary>
        /// Body of the remediation run. It sleeps and calls Invoke for every control update, so it
        /// is written to run off the UI thread. Options are visited in source order, and that order
        /// fixes the progress values, which rise from 5 to 95.
        /// </summary>
        void worker()
        {
            // Leaves before any UI call if the control has already been disposed, so nothing is
            // invoked on a control that is gone.
            if (IsDisposed)
                return;
            // Every update goes through this wrapper. Invoke runs the delegate synchronously on
            // the UI thread, so the worker waits for each change to finish before it checks the
            // next option. The IsDisposed test is repeated on each call, so if the control is
            // disposed partway through the run, the later updates are dropped rather than invoked.
            Action<Action> ui = a => { if (!IsDisposed) Invoke(a); };
            Thread.Sleep(100);

            // Internet
            if (ckInternetResetWinsock.Checked)
            {
                // Progress is set before the status text for each option. The value is fixed per
                // option rather than counted, so with only Proxies and SFC ticked the bar goes to
                // 10, then to 55, then to 95 at the end.
                ui(() => progressBar.Value = 5);
                // Status lines are built by plain concatenation of resource strings. Any spacing
                // between the Remediation text and the area name must therefore come from the
                // resources themselves.
                ui(() => lblStatus.Text = Program.StrRes("Remediation") + Program.StrRes("InternetSettings") + ".  " + Program.StrRes("Redelete") + " " + Program.StrRes("Winsock"));
                // The caption and the tick change inside one delegate, so both are applied in the
                // same UI-thread call. Clearing the tick means a later run skips this option. If
                // the option is ticked again and run again, the marker is appended a second time,
                // giving a caption that ends in " : Success : Success".
                ui(() =>
                {
                    ckInternetResetWinsock.Text = ckInternetResetWinsock.Text + " : " + Program.StrRes("Success");
                    ckInternetResetWinsock.Checked = false;
                });
            }
            if (ckInternetResetProxies.Checked)
            {
                ui(() => progressBar.Value = 10);
                ui(() => lblStatus.Text = Program.StrRes("Remediation") + Program.StrRes("InternetSettings") + ".  " + Program.StrRes("Redelete") + " " + Program.StrRes("Proxie"));
                ui(() =>
                {
                    ckInternetResetProxies.Text = ckInternetResetProxies.Text + " : " + Program.StrRes("Success");
                    ckInternetResetProxies.Checked = false;
                });
            }
            if (ckInternetResetNameServers.Checked)
            {
                ui(() => progressBar.Value = 15);
                ui(() => lblStatus.Text = Program.StrRes("Remediation") + Program.StrRes("InternetSettings") + ".  " + Program.StrRes("Redelete") + " " + Program.StrRes("NameServers"));
                ui(() =>
                {
                    ckInternetResetNameServers.Text = ckInternetResetNameServers.Text + " : " + Program.StrRes("Success");
                    ckInternetResetNameServers.Checked = false;
                });
            }

            // Group Policy.
            if (ckRestrictionsGroupPolicies.Checked)
            {
                ui(() => progressBar.Value = 20);
                // The two registry-based policy options and AppLocker differ in the status line
                // only by the hive resource, GroupPolicyHKLM or GroupPolicyHKCU, and by the
                // trailing area name.
                ui(() => lblStatus.Text = Program.StrRes("Remediation") + Program.StrRes("GroupPolicyHKLM") + ".  " + Program.StrRes("Redelete") + " " + Program.StrRes("GroupPolicies"));
                ui(() =>
                {
                    ckRestrictionsGroupPolicies.Text = ckRestrictionsGroupPolicies.Text + " : " + Program.StrRes("Success");
                    ckRestrictionsGroupPolicies.Checked = false;
                });
            }
            // User Policy.
            if (ckRestrictionsUserPolicies.Checked)
            {
                ui(() => progressBar.Value = 25);
                ui(() => lblStatus.Text = Program.StrRes("Remediation") + Program.StrRes("GroupPolicyHKCU") + ".  " + Program.StrRes("Redelete") + " " + Program.StrRes("UserPolicies"));
                ui(() =>
                {
                    ckRestrictionsUserPolicies.Text = ckRestrictionsUserPolicies.Text + " : " + Program.StrRes("Success");
                    ckRestrictionsUserPolicies.Checked = false;
                });
            }
            // AppLocker.
            if (ckRestrictionsAppLocker.Checked)
            {
                ui(() => progressBar.Value = 30);
                ui(() => lblStatus.Text = Program.StrRes("Remediation") + Program.StrRes("GroupPolicyHKLM") + ".  " + Program.StrRes("Redelete") + " " + Program.StrRes("AppLocker"));
                ui(() =>
                {
                    ckRestrictionsAppLocker.Text = ckRestrictionsAppLocker.Text + " : " + Program.StrRes("Success");
                    ckRestrictionsAppLocker.Checked = false;
                });
            }

            // Commands.
            if (ckWindowsCommands.Checked)
            {
                ui(() => progressBar.Value = 35);
                // Only the leading part of this status line is localized. The hive list after it
                // is a literal that is the same in every language.
                ui(() => lblStatus.Text = Program.StrRes("Remediation") + Program.StrRes("RegistrySetting") + ".(HKCU, HKLM)");
                ui(() =>
                {
                    ckWindowsCommands.Text = ckWindowsCommands.Text + " : " + Program.StrRes("Success");
                    ckWindowsCommands.Checked = false;
                });
            }
            // Startups.
            if (ckWindowsStartups.Checked)
            {
                ui(() => progressBar.Value = 40);
                ui(() => lblStatus.Text = Program.StrRes("Remediation") + Program.StrRes("StartupHistory") + ".");
                ui(() =>
                {
                    ckWindowsStartups.Text = ckWindowsStartups.Text + " : " + Program.StrRes("Success");
                    ckWindowsStartups.Checked = false;
                });
            }
            // Explorer.
            if (ckWindowsExplorer.Checked)
            {
                ui(() => progressBar.Value = 50);
                ui(() => lblStatus.Text = Program.StrRes("Remediation") + Program.StrRes("Explorer") + ".");
                ui(() =>
                {
                    ckWindowsExplorer.Text = ckWindowsExplorer.Text + " : " + Program.StrRes("Success");
                    ckWindowsExplorer.Checked = false;
                });
            }
            // File System Checker.
            if (ckWindowsSFC.Checked)
            {
                ui(() => progressBar.Value = 55);
                // Unlike the other steps, a space is inserted here between the Remediation text
                // and the area name.
                ui(() => lblStatus.Text = Program.StrRes("Remediation") + " " + Program.StrRes("FileSystemCheckerText") + ".");
                ui(() =>
                {
                    ckWindowsSFC.Text = ckWindowsSFC.Text + " : " + Program.StrRes("Success");
                    ckWindowsSFC.Checked = false;
                });
            }

            // Internet Explorer Homepage
            if (ckIEHomepage.Checked)
            {
                ui(() => progressBar.Value = 60);
                ui(() => lblStatus.Text = Program.StrRes("Remediation") + Program.StrRes("IEComponent") + ".(" + Program.StrRes("Main") + ")");
                ui(() =>
                {
                    ckIEHomepage.Text = ckIEHomepage.Text + " : " + Program.StrRes("Success");
                    ckIEHomepage.Checked = false;
                });
            }
            // Search.
            if (ckIESearch.Checked)
            {
                ui(() => progressBar.Value = 65);
                ui(() => lblStatus.Text = Program.StrRes("Remediation") + Program.StrRes("IEComponent") + ".(" + Program.StrRes("Main") + ")");
                ui(() =>
                {
                    ckIESearch.Text = ckIESearch.Text + " : " + Program.StrRes("Success");
                    ckIESearch.Checked = false;
                });
            }
            // Policies.
            if (ckIEPolicies.Checked)
            {
                // This step shares the value 65 with the IE search and Firefox homepage steps.
                // When several of these are ticked, the bar stays at 65 across them and only the
                // status text changes.
                ui(() => progressBar.Value = 65);
                ui(() => lblStatus.Text = Program.StrRes("Remediation") + Program.StrRes("DefaultSettings") + "(" + Program.StrRes("Main") + "), " + Program.StrRes("RegistrySetting") + ".(HKLM)");
                ui(() =>
                {
                    ckIEPolicies.Text = ckIEPolicies.Text + " : " + Program.StrRes("Success");
                    ckIEPolicies.Checked = false;
                });
            }

            // Firefox Homepage
            if (ckFirefoxHomePage.Checked)
            {
                ui(() => progressBar.Value = 65);
                ui(() => lblStatus.Text = Program.StrRes("Remediation") + Program.StrRes("FirefoxComponent") + ".(" + Program.StrRes("Firefox_Homepage") + ")");
                ui(() =>
                {
                    ckFirefoxHomePage.Text = ckFirefoxHomePage.Text + " : " + Program.StrRes("Success");
                    ckFirefoxHomePage.Checked = false;
                });
            }
            // Search.
            if (ckFirefoxSearch.Checked)
            {
                ui(() => progressBar.Value = 70);
                // Firefox search shows the same status text as Firefox homepage. When both are
                // ticked, only the progress value, 70 instead of 65, tells the two steps apart.
                ui(() => lblStatus.Text = Program.StrRes("Remediation") + Program.StrRes("FirefoxComponent") + ".(" + Program.StrRes("Firefox_Homepage") + ")");
                ui(() =>
                {
                    ckFirefoxSearch.Text = ckFirefoxSearch.Text + " : " + Program.StrRes("Success");
                    ckFirefoxSearch.Checked = false;
                });
            }

            // Chrome Homepage
            if (ckChromeHomepage.Checked)
            {
                ui(() => progressBar.Value = 75);
                ui(() => lblStatus.Text = Program.StrRes("Remediation") + Program.StrRes("ChromeComponent") + ".(" + Program.StrRes("Homepage") + ")");
                ui(() =>
                {
                    ckChromeHomepage.Text = ckChromeHomepage.Text + " : " + Program.StrRes("Success");
                    ckChromeHomepage.Checked = false;
                });
            }
            // Search.
            if (ckChromeSearch.Checked)
            {
                ui(() => progressBar.Value = 80);
                ui(() => lblStatus.Text = Program.StrRes("Remediation") + Program.StrRes("ChromeComponent") + ".(" + Program.StrRes("Search") + ")");
                ui(() =>
                {
                    ckChromeSearch.Text = ckChromeSearch.Text + " : " + Program.StrRes("Success");
                    ckChromeSearch.Checked = false;
                });
            }

            // Edge Homepage
            if (ckEdgeHomepage.Checked)
            {
                ui(() => progressBar.Value = 85);
                ui(() => lblStatus.Text = Program.StrRes("Remediation") + Program.StrRes("EdgeComponent") + ".(" + Program.StrRes("Main") + ")");
                ui(() =>
                {
                    ckEdgeHomepage.Text = ckEdgeHomepage.Text + " : " + Program.StrRes("Success");
                    ckEdgeHomepage.Checked = false;
                });
            }
            // Search.
            if (ckEdgeSearch.Checked)
            {
                ui(() => progressBar.Value = 90);
                // Edge search reuses the Edge homepage status text, just as IE search reuses the
                // IE homepage text, so the status label does not change between the two steps.
                ui(() => lblStatus.Text = Program.StrRes("Remediation") + Program.StrRes("EdgeComponent") + ".(" + Program.StrRes("Main") + ")");
                ui(() =>
                {
                    ckEdgeSearch.Text = ckEdgeSearch.Text + " : " + Program.StrRes("Success");
                    ckEdgeSearch.Checked = false;
                });
            }

            // End
            ui(() => progressBar.Value = 95);
            // Teardown runs unconditionally, even when no option was ticked. In that case the bar
            // goes straight to 95 just before it is hidden. The cursor is reset to default here.
            ui(() => Cursor = Cursors.Default);
            ui(() => loadingStart.Visible = false);
            // cmdApply is shown again only after the loading indicator is hidden. Because every
            // processed option was unticked, the options still ticked afterwards are only the ones
            // the user ticks from now on.
            ui(() => cmdApply.Visible = true);
            ui(() => lblStatus.Visible = false);
            // The progress bar is hidden last but keeps its value of 95. Any later reuse of the
            // bar starts from that value unless it is reset elsewhere.
            ui(() => progressBar.Visible = false);
        }
    }
}
