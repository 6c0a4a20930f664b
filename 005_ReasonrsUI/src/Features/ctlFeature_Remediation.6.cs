using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Reason.rsUI.Features
{
    public partial class ctlFeature_Remediation : UserControl
    {
        // The repairs the worker of BeginWindowsCommandsProcess runs: the ticked (and shown) options.
        private bool InternetResetWinsock => ckInternetResetWinsock.Visible && ckInternetResetWinsock.Checked;
        private bool InternetResetProxies => ckInternetResetProxies.Visible && ckInternetResetProxies.Checked;
        private bool InternetResetNameServers => ckInternetResetNameServers.Visible && ckInternetResetNameServers.Checked;
        private bool RestrictionsGroupPolicies => ckRestrictionsGroupPolicies.Visible && ckRestrictionsGroupPolicies.Checked;
        private bool RestrictionsUserPolicies => ckRestrictionsUserPolicies.Visible && ckRestrictionsUserPolicies.Checked;
        private bool RestrictionsAppLocker => ckRestrictionsAppLocker.Visible && ckRestrictionsAppLocker.Checked;
        private bool WindowsCommands => ckWindowsCommands.Visible && ckWindowsCommands.Checked;
        private bool WindowsStartups => ckWindowsStartups.Visible && ckWindowsStartups.Checked;
        private bool WindowsExplorer => ckWindowsExplorer.Visible && ckWindowsExplorer.Checked;
        private bool WindowsSFP => ckWindowsSFC.Visible && ckWindowsSFC.Checked;
        private bool IEPages => ckIEHomepage.Visible && ckIEHomepage.Checked;
        private bool IESearch => ckIESearch.Visible && ckIESearch.Checked;
        private bool IEPolicies => ckIEPolicies.Visible && ckIEPolicies.Checked;
        private bool FirefoxHome => ckFirefoxHomePage.Visible && ckFirefoxHomePage.Checked;
        private bool FirefoxSearch => ckFirefoxSearch.Visible && ckFirefoxSearch.Checked;
        private bool ChromeHome => ckChromeHomepage.Visible && ckChromeHomepage.Checked;
        private bool ChromeSearch => ckChromeSearch.Visible && ckChromeSearch.Checked;
        private bool EdgeHome => ckEdgeHomepage.Visible && ckEdgeHomepage.Checked;
        private bool EdgeSearch => ckEdgeSearch.Visible && ckEdgeSearch.Checked;

        /// <summary>While the repairs run the options and Apply are locked and the progress shows.</summary>
        private void SetBusy(bool busy)
        {
            if (IsDisposed) return;
            if (InvokeRequired) { BeginInvoke((MethodInvoker)delegate { SetBusy(busy); }); return; }
            panelMain.Enabled = !busy;
            cmdApply.Enabled = !busy;
            progressBar.Visible = busy;
        }

        /// <summary>After the repairs: every option unticked and back without its busy picture, the status at its start text.</summary>
        private void ResetOptions()
        {
            foreach (Control group in panelMain.Controls)
                foreach (Control c in group.Controls)
                    if (c is CheckBox box) { box.Checked = false; box.Image = null; }
            lblStatus.Text = Strings.getDefaultStatusText();
            eventCheckedChanged(this, EventArgs.Empty);
        }

        /// <summary>The page's texts and the string helpers its constructor uses. The texts have no source here and,
        /// like the hidden strings, stand as "#" + their name.</summary>
        private static class Strings
        {
            private static string text([CallerMemberName] string name = "") => "#" + name;
            internal static string getBrowserSettingsChromeHeaderText() => text();
            internal static string getBrowserSettingsChromeHomePageText() => text();
            internal static string getBrowserSettingsChromeHomepageToolTipText() => text();
            internal static string getBrowserSettingsChromeSearchText() => text();
            internal static string getBrowserSettingsChromeSearchToolTipText() => text();
            internal static string getBrowserSettingsEdgeHeaderText() => text();
            internal static string getBrowserSettingsEdgeHomePageText() => text();
            internal static string getBrowserSettingsEdgeHomepageToolTipText() => text();
            internal static string getBrowserSettingsEdgeSearchText() => text();
            internal static string getBrowserSettingsEdgeSearchToolTipText() => text();
            internal static string getBrowserSettingsFirefoxHeaderText() => text();
            internal static string getBrowserSettingsFirefoxHomePageText() => text();
            internal static string getBrowserSettingsFirefoxHomePageToolTipText() => text();
            internal static string getBrowserSettingsFirefoxSearchText() => text();
            internal static string getBrowserSettingsFirefoxSearchToolTipText() => text();
            internal static string getBrowserSettingsIEHeaderText() => text();
            internal static string getBrowserSettingsIEHomePageText() => text();
            internal static string getBrowserSettingsIEHomepageToolTipText() => text();
            internal static string getBrowserSettingsIEPoliciesText() => text();
            internal static string getBrowserSettingsIEPoliciesToolTipText() => text();
            internal static string getBrowserSettingsIESearchText() => text();
            internal static string getBrowserSettingsIESearchToolTipText() => text();
            internal static string getButtonApplyText() => text();
            internal static string getDefaultStatusText() => text();
            internal static string getHeaderSubText() => text();
            internal static string getHeaderText() => text();
            internal static string getInternetSettingsDNSText() => text();
            internal static string getInternetSettingsDNSToolTipText() => text();
            internal static string getInternetSettingsHeaderText() => text();
            internal static string getInternetSettingsResetProxiesText() => text();
            internal static string getInternetSettingsResetProxiesToolTipText() => text();
            internal static string getInternetSettingsResetWinsockText() => text();
            internal static string getInternetSettingsResetWinsockToolTipText() => text();
            internal static string getRestrictionsSettingsAppLockerText() => text();
            internal static string getRestrictionsSettingsAppLockerToolTipText() => text();
            internal static string getRestrictionsSettingsGroupPoliciesText() => text();
            internal static string getRestrictionsSettingsGroupPoliciesToolTipText() => text();
            internal static string getRestrictionsSettingsHeaderText() => text();
            internal static string getRestrictionsSettingsUserPoliciesText() => text();
            internal static string getRestrictionsSettingsUserPoliciesToolTipText() => text();
            internal static string getWindowsSettingsCommandsText() => text();
            internal static string getWindowsSettingsCommandsToolTipText() => text();
            internal static string getWindowsSettingsExplorerText() => text();
            internal static string getWindowsSettingsExplorerToolTipText() => text();
            internal static string getWindowsSettingsHeaderText() => text();
            internal static string getWindowsSettingsSFCText() => text();
            internal static string getWindowsSettingsSFCToolTipText() => text();
            internal static string getWindowsSettingsStartupsText() => text();
            internal static string getWindowsSettingsStartupsToolTipText() => text();

            internal static string CombineStrings(params string[] parts) => string.Concat(parts);

            internal static string truncateRight(string value, int length, string ending) => value.Length <= length ? value : value.Substring(0, length) + ending;

            internal static bool areStringsEqual(string a, string b) => string.Equals(a, b, StringComparison.OrdinalIgnoreCase);

            internal static int getLength(string value) => value == null ? 0 : value.Length;
        }
    }
}
