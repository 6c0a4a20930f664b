/*
 * Fills the remediation page's labels and checkboxes with localized text, colors, optional
 * tooltips and description keys, then fills one panel for each installed browser with that
 * browser's current home page and search settings. The steps run in a fixed order inside the
 * constructor: the general groups first (internet, restrictions, Windows), then Internet Explorer,
 * Firefox, Chrome and Edge, then a vertical scroll bar bound to the main panel. Each browser panel
 * is shown only when its detection call returns true, and is hidden again if any of its home page
 * or search values equals one fixed link string for that browser. A failure inside one browser
 * block is logged and the remaining blocks still run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Reason.rsEngine;

namespace Reason.rsUI.Features
{
    public partial class ctlFeature_Remediation : UserControl
    {
        /// <summary>
        /// One tooltip instance holds the hover text for every checkbox on this page; text is
        /// attached only when tooltips are enabled at construction time.
        /// </summary>
        private Reason.rsUICtls.BaseControls.ToolTip toolTip = new Reason.rsUICtls.BaseControls.ToolTip();

        /// <summary>
        /// NoInlining tells the JIT never to inline this constructor into its caller, so it keeps
        /// its own stack frame.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ctlFeature_Remediation()
        {
            // Any exception not caught by an inner browser block skips every later step, including
            // creating the scroll bar, and is only logged; the control is still returned partly
            // set up.
            try
            {
                // Both styles are set before InitializeComponent, so the control paints itself and
                // background erasing happens during WM_PAINT rather than as a separate step.
                SetStyle(ControlStyles.AllPaintingInWmPaint, true);
                SetStyle(ControlStyles.UserPaint, true);
                // The designer-created controls must exist before any of the lines below touch
                // them.
                InitializeComponent();

                // Header text comes from the Strings helpers rather than from designer literals;
                // the same pattern of text, then ForeColor, then a description key repeats for
                // every label and checkbox below.
                this.lblHeader.Text = Strings.getHeaderText();
                this.lblHeader.ForeColor = Reason.rsUICtls.ColorTable.ColorFaceOnWhiteDefault;
                // Description keys are pipe-separated paths that start with "remediation"; each
                // control below gets a key unique to it.
                rsUtils.WindowsClientUtils.Performance.createApplicationDescriptionLabel(this.lblHeader, "remediation|header");
                this.lblHeaderSub.Text = Strings.getHeaderSubText();
                this.lblHeaderSub.ForeColor = Reason.rsUICtls.ColorTable.ColorFaceOnWhiteDefault;
                rsUtils.WindowsClientUtils.Performance.createApplicationDescriptionLabel(this.lblHeaderSub, "remediation|subheader");

                // The progress bar takes the bottom panel's background so it blends in, and it
                // starts hidden.
                this.panelBottom.BackColor = Reason.rsUICtls.ColorTable.ColorFaceOffWhite;
                this.progressBar.BackColor = this.panelBottom.BackColor;
                this.progressBar.Visible = false;
                // The Apply button starts disabled and out of the tab order; nothing in this
                // constructor enables it.
                this.cmdApply.Text = Strings.getButtonApplyText();
                rsUtils.WindowsClientUtils.Performance.createApplicationDescriptionLabel(this.cmdApply, "remediation|button|apply");
                this.cmdApply.TabStop = false;
                this.cmdApply.Enabled = false;
                // The status label starts with the default status text.
                this.lblStatus.Text = Strings.getDefaultStatusText();
                this.lblStatus.ForeColor = Reason.rsUICtls.ColorTable.ColorFaceOnWhiteDefault;

                // Internet settings group: a header plus three checkboxes (Winsock, proxies, name
                // servers), each with its own description key and tooltip text.
                this.lblInternetHeader.Text = Strings.getInternetSettingsHeaderText();
                this.lblInternetHeader.ForeColor = Reason.rsUICtls.ColorTable.ColorFaceOnWhiteDefault;
                rsUtils.WindowsClientUtils.Performance.createApplicationDescriptionLabel(this.lblInternetHeader, "remediation|internetsettings");
                // ColorControlBack is set on each checkbox as well as ForeColor, so the boxes draw
                // on the same background as the rest of the page.
                this.ckInternetResetWinsock.Text = Strings.getInternetSettingsResetWinsockText();
                this.ckInternetResetWinsock.ForeColor = Reason.rsUICtls.ColorTable.ColorFaceOnWhiteDefault;
                rsUtils.WindowsClientUtils.Performance.createApplicationDescriptionCheckBox(this.ckInternetResetWinsock, "remediation|internetsettings|resetWinsock");
                this.ckInternetResetWinsock.BackColor = Reason.rsUICtls.ColorTable.ColorControlBack;
                // The tooltip setting is read once per control here; changing it later does not
                // add or remove these tooltips.
                if (Reason.rsUICtls.Globals.isToolTipEnabled())
                    this.toolTip.SetToolTip(this.ckInternetResetWinsock, Strings.getInternetSettingsResetWinsockToolTipText());
                this.ckInternetResetProxies.Text = Strings.getInternetSettingsResetProxiesText();
                this.ckInternetResetProxies.ForeColor = Reason.rsUICtls.ColorTable.ColorFaceOnWhiteDefault;
                rsUtils.WindowsClientUtils.Performance.createApplicationDescriptionCheckBox(this.ckInternetResetProxies, "remediation|internetsettings|proxy");
                this.ckInternetResetProxies.BackColor = Reason.rsUICtls.ColorTable.ColorControlBack;
                if (Reason.rsUICtls.Globals.isToolTipEnabled())
                    this.toolTip.SetToolTip(this.ckInternetResetProxies, Strings.getInternetSettingsResetProxiesToolTipText());
                this.ckInternetResetNameServers.Text = Strings.getInternetSettingsDNSText();
                this.ckInternetResetNameServers.ForeColor = Reason.rsUICtls.ColorTable.ColorFaceOnWhiteDefault;
                rsUtils.WindowsClientUtils.Performance.createApplicationDescriptionCheckBox(this.ckInternetResetNameServers, "remediation|internetsettings|dns");
                this.ckInternetResetNameServers.BackColor = Reason.rsUICtls.ColorTable.ColorControlBack;
                if (Reason.rsUICtls.Globals.isToolTipEnabled())
                    this.toolTip.SetToolTip(this.ckInternetResetNameServers, Strings.getInternetSettingsDNSToolTipText());

                // Restrictions group: a header plus checkboxes for group policies, user policies
                // and AppLocker, set up the same way as the internet group.
                this.lblRestrictionsHeader.Text = Strings.getRestrictionsSettingsHeaderText();
                this.lblRestrictionsHeader.ForeColor = Reason.rsUICtls.ColorTable.ColorFaceOnWhiteDefault;
                rsUtils.WindowsClientUtils.Performance.createApplicationDescriptionLabel(this.lblRestrictionsHeader, "remediation|restrictions");
                this.ckRestrictionsGroupPolicies.Text = Strings.getRestrictionsSettingsGroupPoliciesText();
                this.ckRestrictionsGroupPolicies.ForeColor = Reason.rsUICtls.ColorTable.ColorFaceOnWhiteDefault;
                rsUtils.WindowsClientUtils.Performance.createApplicationDescriptionCheckBox(this.ckRestrictionsGroupPolicies, "remediation|restrictions|grouppolices");
                this.ckRestrictionsGroupPolicies.BackColor = Reason.rsUICtls.ColorTable.ColorControlBack;
                if (Reason.rsUICtls.Globals.isToolTipEnabled())
                    this.toolTip.SetToolTip(this.ckRestrictionsGroupPolicies, Strings.getRestrictionsSettingsGroupPoliciesToolTipText());
                this.ckRestrictionsUserPolicies.Text = Strings.getRestrictionsSettingsUserPoliciesText();
                this.ckRestrictionsUserPolicies.ForeColor = Reason.rsUICtls.ColorTable.ColorFaceOnWhiteDefault;
                rsUtils.WindowsClientUtils.Performance.createApplicationDescriptionCheckBox(this.ckRestrictionsUserPolicies, "remediation|restrictions|userpolices");
                this.ckRestrictionsUserPolicies.BackColor = Reason.rsUICtls.ColorTable.ColorControlBack;
                if (Reason.rsUICtls.Globals.isToolTipEnabled())
                    this.toolTip.SetToolTip(this.ckRestrictionsUserPolicies, Strings.getRestrictionsSettingsUserPoliciesToolTipText());
                this.ckRestrictionsAppLocker.Text = Strings.getRestrictionsSettingsAppLockerText();
                this.ckRestrictionsAppLocker.ForeColor = Reason.rsUICtls.ColorTable.ColorFaceOnWhiteDefault;
                rsUtils.WindowsClientUtils.Performance.createApplicationDescriptionCheckBox(this.ckRestrictionsAppLocker, "remediation|restrictions|applockers");
                this.ckRestrictionsAppLocker.BackColor = Reason.rsUICtls.ColorTable.ColorControlBack;
                if (Reason.rsUICtls.Globals.isToolTipEnabled())
                    this.toolTip.SetToolTip(this.ckRestrictionsAppLocker, Strings.getRestrictionsSettingsAppLockerToolTipText());

                // Windows group: a header plus checkboxes for commands, startups, Explorer and
                // SFC.
                this.lblWindowsHeader.Text = Strings.getWindowsSettingsHeaderText();
                this.lblWindowsHeader.ForeColor = Reason.rsUICtls.ColorTable.ColorFaceOnWhiteDefault;
                rsUtils.WindowsClientUtils.Performance.createApplicationDescriptionLabel(this.lblWindowsHeader, "remediation|windows");
                this.ckWindowsCommands.Text = Strings.getWindowsSettingsCommandsText();
                this.ckWindowsCommands.ForeColor = Reason.rsUICtls.ColorTable.ColorFaceOnWhiteDefault;
                rsUtils.WindowsClientUtils.Performance.createApplicationDescriptionCheckBox(this.ckWindowsCommands, "remediation|windows|commands");
                this.ckWindowsCommands.BackColor = Reason.rsUICtls.ColorTable.ColorControlBack;
                if (Reason.rsUICtls.Globals.isToolTipEnabled())
                    this.toolTip.SetToolTip(this.ckWindowsCommands, Strings.getWindowsSettingsCommandsToolTipText());
                this.ckWindowsStartups.Text = Strings.getWindowsSettingsStartupsText();
                this.ckWindowsStartups.ForeColor = Reason.rsUICtls.ColorTable.ColorFaceOnWhiteDefault;
                rsUtils.WindowsClientUtils.Performance.createApplicationDescriptionCheckBox(this.ckWindowsStartups, "remediation|windows|startups");
                this.ckWindowsStartups.BackColor = Reason.rsUICtls.ColorTable.ColorControlBack;
                if (Reason.rsUICtls.Globals.isToolTipEnabled())
                    this.toolTip.SetToolTip(this.ckWindowsStartups, Strings.getWindowsSettingsStartupsToolTipText());
                this.ckWindowsExplorer.Text = Strings.getWindowsSettingsExplorerText();
                this.ckWindowsExplorer.ForeColor = Reason.rsUICtls.ColorTable.ColorFaceOnWhiteDefault;
                rsUtils.WindowsClientUtils.Performance.createApplicationDescriptionCheckBox(this.ckWindowsExplorer, "remediation|windows|explorer");
                this.ckWindowsExplorer.BackColor = Reason.rsUICtls.ColorTable.ColorControlBack;
                if (Reason.rsUICtls.Globals.isToolTipEnabled())
                    this.toolTip.SetToolTip(this.ckWindowsExplorer, Strings.getWindowsSettingsExplorerToolTipText());
                this.ckWindowsSFC.Text = Strings.getWindowsSettingsSFCText();
                this.ckWindowsSFC.ForeColor = Reason.rsUICtls.ColorTable.ColorFaceOnWhiteDefault;
                rsUtils.WindowsClientUtils.Performance.createApplicationDescriptionCheckBox(this.ckWindowsSFC, "remediation|windows|sfc");
                this.ckWindowsSFC.BackColor = Reason.rsUICtls.ColorTable.ColorControlBack;
                if (Reason.rsUICtls.Globals.isToolTipEnabled())
                    this.toolTip.SetToolTip(this.ckWindowsSFC, Strings.getWindowsSettingsSFCToolTipText());

                // When Internet Explorer is not detected, the else branch hides its panel and none
                // of its controls are filled.
                if (Reason.rsEngine.Utilities.WebBrowserUtils.InternetExplorer.hasInternetExplorer() == true)
                {
                    // This inner try keeps an Internet Explorer failure from stopping the Firefox,
                    // Chrome and Edge blocks; on failure the panel stays visible with whatever
                    // text had already been set.
                    try
                    {
                        // The panel is made visible first; the checks further down may hide it
                        // again.
                        this.panelIE.Visible = true;
                        this.lblIEHeader.Text = Strings.getBrowserSettingsIEHeaderText();
                        this.lblIEHeader.ForeColor = Reason.rsUICtls.ColorTable.ColorFaceOnWhiteDefault;
                        this.ckIEHomepage.Text = Strings.getBrowserSettingsIEHomePageText();
                        this.ckIEHomepage.ForeColor = Reason.rsUICtls.ColorTable.ColorFaceOnWhiteDefault;
                        rsUtils.WindowsClientUtils.Performance.createApplicationDescriptionCheckBox(this.ckIEHomepage, "remediation|browsers|ie|home");
                        this.ckIEHomepage.BackColor = Reason.rsUICtls.ColorTable.ColorControlBack;
                        if (Reason.rsUICtls.Globals.isToolTipEnabled())
                            this.toolTip.SetToolTip(this.ckIEHomepage, Strings.getBrowserSettingsIEHomepageToolTipText());
                        this.ckIESearch.Text = Strings.getBrowserSettingsIESearchText();
                        this.ckIESearch.ForeColor = Reason.rsUICtls.ColorTable.ColorFaceOnWhiteDefault;
                        rsUtils.WindowsClientUtils.Performance.createApplicationDescriptionCheckBox(this.ckIESearch, "remediation|browsers|ie|search");
                        this.ckIESearch.BackColor = Reason.rsUICtls.ColorTable.ColorControlBack;
                        if (Reason.rsUICtls.Globals.isToolTipEnabled())
                            this.toolTip.SetToolTip(this.ckIESearch, Strings.getBrowserSettingsIESearchToolTipText());
                        this.ckIEPolicies.Text = Strings.getBrowserSettingsIEPoliciesText();
                        this.ckIEPolicies.ForeColor = Reason.rsUICtls.ColorTable.ColorFaceOnWhiteDefault;
                        rsUtils.WindowsClientUtils.Performance.createApplicationDescriptionCheckBox(this.ckIEPolicies, "remediation|browsers|ie|policies");
                        this.ckIEPolicies.BackColor = Reason.rsUICtls.ColorTable.ColorControlBack;
                        if (Reason.rsUICtls.Globals.isToolTipEnabled())
                            this.toolTip.SetToolTip(this.ckIEPolicies, Strings.getBrowserSettingsIEPoliciesToolTipText());

                        // Only the first home page in the list is shown in the checkbox text, but
                        // all of them are checked against the fixed link further down.
                        List<string> homepageValues = Reason.rsEngine.Utilities.WebBrowserUtils.InternetExplorer.getHomePageURLs();
                        // Both null and an empty list leave the checkbox text unchanged.
                        if (homepageValues != null && homepageValues.Count() > 0)
                        {
                            this.ckIEHomepage.Text = Strings.CombineStrings(this.ckIEHomepage.Text, " (", Strings.truncateRight(homepageValues.First().Replace("http://", "").Replace("https://", ""), 50, "..."), ")");
                        }

                        // The active search scope can be null; each check below tests for null
                        // before reading its members.
                        Reason.rsEngine.Utilities.WebBrowserUtils.InternetExplorer.SearchScope searchArg = Reason.rsEngine.Utilities.WebBrowserUtils.InternetExplorer.getActiveSearchScope();
                        // The search name is appended only when it is non-empty; the scope's URL
                        // is not shown for Internet Explorer.
                        if (searchArg != null && searchArg.Name.Length > 0)
                        {
                            this.ckIESearch.Text = Strings.CombineStrings(this.ckIESearch.Text, " (", Strings.truncateRight(searchArg.Name, 50, "..."), ")");
                        }

                        // The text is appended before the hide checks run, so a panel that ends up
                        // hidden still carries the filled-in labels.
                        if (homepageValues != null && homepageValues.Count() > 0)
                        {
                            foreach (string homepageURl in homepageValues)
                            {
                                // A single match among the home pages is enough to hide the panel,
                                // so the loop stops at the first one.
                                if (Strings.areStringsEqual(homepageURl, "http://go.microsoft.com/fwlink/p/?LinkId=255141"))
                                {
                                    this.panelIE.Visible = false;
                                    break;
                                }
                            }
                        }
                        // The search URL is checked against the same link as the home pages;
                        // either match hides the panel.
                        if (searchArg != null && searchArg.URL.Length > 0 && Strings.areStringsEqual(searchArg.URL, "http://go.microsoft.com/fwlink/p/?LinkId=255141"))
                        {
                            this.panelIE.Visible = false;
                        }
                    }
                    catch (Exception ex)
                    {
                        // The context and message strings identify this constructor and the
                        // browser that failed; the exception is passed along for the log.
                        LogManager.logError("ctlFeature_Remediation()", "Was not able to load Internet Explorer support.", "Was not able to load Internet Explorer support.", "", ex);
                    }
                }
                else
                    this.panelIE.Visible = false;

                // Firefox block: shown only when Firefox is detected, otherwise its panel is
                // hidden by the else branch.
                if (rsEngine.Utilities.WebBrowserUtils.Firefox.hasFirefox() == true)
                {
                    try
                    {
                        // As with Internet Explorer, the panel is made visible before the checks
                        // that may hide it.
                        this.panelFirefox.Visible = true;
                        this.lblFirefoxHeader.Text = Strings.getBrowserSettingsFirefoxHeaderText();
                        this.lblFirefoxHeader.ForeColor = Reason.rsUICtls.ColorTable.ColorFaceOnWhiteDefault;
                        this.ckFirefoxHomePage.Text = Strings.getBrowserSettingsFirefoxHomePageText();
                        this.ckFirefoxHomePage.ForeColor = Reason.rsUICtls.ColorTable.ColorFaceOnWhiteDefault;
                        rsUtils.WindowsClientUtils.Performance.createApplicationDescriptionCheckBox(this.ckFirefoxHomePage, "remediation|browsers|firefox|home");
                        this.ckFirefoxHomePage.BackColor = Reason.rsUICtls.ColorTable.ColorControlBack;
                        if (Reason.rsUICtls.Globals.isToolTipEnabled())
                            this.toolTip.SetToolTip(this.ckFirefoxHomePage, Strings.getBrowserSettingsFirefoxHomePageToolTipText());
                        this.ckFirefoxSearch.Text = Strings.getBrowserSettingsFirefoxSearchText();
                        this.ckFirefoxSearch.ForeColor = Reason.rsUICtls.ColorTable.ColorFaceOnWhiteDefault;
                        rsUtils.WindowsClientUtils.Performance.createApplicationDescriptionCheckBox(this.ckFirefoxSearch, "remediation|browsers|firefox|search");
                        this.ckFirefoxSearch.BackColor = Reason.rsUICtls.ColorTable.ColorControlBack;
                        if (Reason.rsUICtls.Globals.isToolTipEnabled())
                            this.toolTip.SetToolTip(this.ckFirefoxSearch, Strings.getBrowserSettingsFirefoxSearchToolTipText());

                        // Firefox returns a single home page string instead of a list; its Length
                        // is read directly with no null check.
                        string homePage = rsEngine.Utilities.WebBrowserUtils.Firefox.getHomePageURL();
                        // An empty home page leaves the checkbox text as the plain label.
                        if (homePage.Length > 0)
                        {
                            this.ckFirefoxHomePage.Text = Strings.CombineStrings(this.ckFirefoxHomePage.Text, " (", Strings.truncateRight(homePage.Replace("http://", "").Replace("https://", ""), 50, "..."), ")");
                        }
                        // The default search name is shown truncated to 50 with an ellipsis,
                        // without stripping any scheme.
                        string activeSearchName = rsEngine.Utilities.WebBrowserUtils.Firefox.getSearchDefault();
                        if (activeSearchName.Length > 0)
                        {
                            this.ckFirefoxSearch.Text = Strings.CombineStrings(this.ckFirefoxSearch.Text, " (", Strings.truncateRight(activeSearchName, 50, "..."), ")");
                        }
                        // Either the home page or the search name matching the fixed link hides
                        // the Firefox panel; the two checks are independent, so either one is
                        // enough.
                        if (homePage.Length > 0 && Strings.areStringsEqual(homePage, "http://go.microsoft.com/fwlink/p/?LinkId=255141"))
                        {
                            this.panelFirefox.Visible = false;
                        }
                        if (activeSearchName.Length > 0 && Strings.areStringsEqual(activeSearchName, "http://go.microsoft.com/fwlink/p/?LinkId=255141"))
                        {
                            this.panelFirefox.Visible = false;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Logged the same way as the Internet Explorer failure, with the Firefox
                        // name in the message.
                        LogManager.logError("ctlFeature_Remediation()", "Was not able to load Mozilla Firefox support.", "Was not able to load Mozilla Firefox support.", "", ex);
                    }
                }
                else
                    this.panelFirefox.Visible = false;

                // Chrome block: shown only when Chrome is detected.
                if (rsEngine.Utilities.WebBrowserUtils.Chrome.hasChrome() == true)
                {
                    try
                    {
                        this.panelChrome.Visible = true;
                        this.lblChromeHeader.Text = Strings.getBrowserSettingsChromeHeaderText();
                        this.lblChromeHeader.ForeColor = Reason.rsUICtls.ColorTable.ColorFaceOnWhiteDefault;
                        this.ckChromeHomepage.Text = Strings.getBrowserSettingsChromeHomePageText();
                        this.ckChromeHomepage.ForeColor = Reason.rsUICtls.ColorTable.ColorFaceOnWhiteDefault;
                        rsUtils.WindowsClientUtils.Performance.createApplicationDescriptionCheckBox(this.ckChromeHomepage, "remediation|browsers|chrome|home");
                        this.ckChromeHomepage.BackColor = Reason.rsUICtls.ColorTable.ColorControlBack;
                        if (Reason.rsUICtls.Globals.isToolTipEnabled())
                            this.toolTip.SetToolTip(this.ckChromeHomepage, Strings.getBrowserSettingsChromeHomepageToolTipText());
                        this.ckChromeSearch.Text = Strings.getBrowserSettingsChromeSearchText();
                        this.ckChromeSearch.ForeColor = Reason.rsUICtls.ColorTable.ColorFaceOnWhiteDefault;
                        rsUtils.WindowsClientUtils.Performance.createApplicationDescriptionCheckBox(this.ckChromeSearch, "remediation|browsers|chrome|search");
                        this.ckChromeSearch.BackColor = Reason.rsUICtls.ColorTable.ColorControlBack;
                        if (Reason.rsUICtls.Globals.isToolTipEnabled())
                            this.toolTip.SetToolTip(this.ckChromeSearch, Strings.getBrowserSettingsChromeSearchToolTipText());

                        // searchArg starts empty and is filled by reference by
                        // getActiveHomePageURL; it must be initialized before being passed as ref.
                        string searchArg = "";
                        // One call returns both the home page and, through the ref argument, a
                        // second value used in its place when non-empty.
                        string homePage = rsEngine.Utilities.WebBrowserUtils.Chrome.getActiveHomePageURL(ref searchArg);
                        // When only the home page is set it is shown scheme-stripped and
                        // truncated; when searchArg is non-empty it wins and is shown as is,
                        // without truncation; when both are empty nothing is appended.
                        if (homePage.Length > 0 && searchArg.Length == 0)
                        {
                            this.ckChromeHomepage.Text = Strings.CombineStrings(this.ckChromeHomepage.Text, " (", Strings.truncateRight(homePage.Replace("http://", "").Replace("https://", ""), 50, "..."), ")");
                        }
                        else if (searchArg.Length > 0)
                        {
                            // Example: homePage non-empty and searchArg non-empty takes this
                            // branch, so the home page text is not shown at all.
                            this.ckChromeHomepage.Text = Strings.CombineStrings(this.ckChromeHomepage.Text, " (", searchArg, ")");
                        }
                        // The provider list may be null; only its first entry's name is shown.
                        List<rsEngine.Utilities.WebBrowserUtils.Chrome.SearchProvider> searchProviders = rsEngine.Utilities.WebBrowserUtils.Chrome.getSearchProviders();
                        // getLength is used for the name instead of Length, while the other checks
                        // in this block read Length directly.
                        if (searchProviders != null && searchProviders.Count() > 0 && Strings.getLength(searchProviders.First().Name) > 0)
                        {
                            this.ckChromeSearch.Text = Strings.CombineStrings(this.ckChromeSearch.Text, " (", Strings.truncateRight(searchProviders.First().Name, 50, "..."), ")");
                        }
                        // The home page and searchArg are each checked against the fixed link; a
                        // match on either hides the Chrome panel.
                        if (homePage.Length > 0 && Strings.areStringsEqual(homePage, "http://go.microsoft.com/fwlink/p/?LinkId=255141"))
                        {
                            this.panelChrome.Visible = false;
                        }
                        if (searchArg.Length > 0 && Strings.areStringsEqual(searchArg, "http://go.microsoft.com/fwlink/p/?LinkId=255141"))
                        {
                            this.panelChrome.Visible = false;
                        }
                        // Every provider is scanned, not just the first one shown in the text.
                        if (searchProviders != null && searchProviders.Count() > 0)
                        {
                            foreach (rsEngine.Utilities.WebBrowserUtils.Chrome.SearchProvider provider in searchProviders)
                            {
                                // A match on either the search URL or the suggest URL hides the
                                // panel, and the loop stops at the first hit.
                                if (Strings.areStringsEqual(provider.SearchURL, "http://go.microsoft.com/fwlink/p/?LinkId=255141") ||
                                    Strings.areStringsEqual(provider.SuggestURL, "http://go.microsoft.com/fwlink/p/?LinkId=255141"))
                                {
                                    this.panelChrome.Visible = false;
                                    break;
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Logged the same way as the other browser failures.
                        LogManager.logError("ctlFeature_Remediation()", "Was not able to load Google Chrome support.", "Was not able to load Google Chrome support.", "", ex);
                    }
                }
                else
                    this.panelChrome.Visible = false;

                // Edge block: shown only when Edge is detected; it compares against a different
                // fixed link from the other three browsers.
                if (rsEngine.Utilities.WebBrowserUtils.MicrosoftEdge.hasMicrosoftEdge() == true)
                {
                    try
                    {
                        this.panelEdge.Visible = true;
                        this.lblEdgeHeader.Text = Strings.getBrowserSettingsEdgeHeaderText();
                        this.lblEdgeHeader.ForeColor = Reason.rsUICtls.ColorTable.ColorFaceOnWhiteDefault;
                        this.ckEdgeHomepage.Text = Strings.getBrowserSettingsEdgeHomePageText();
                        this.ckEdgeHomepage.ForeColor = Reason.rsUICtls.ColorTable.ColorFaceOnWhiteDefault;
                        rsUtils.WindowsClientUtils.Performance.createApplicationDescriptionCheckBox(this.ckEdgeHomepage, "remediation|browsers|edge|home");
                        this.ckEdgeHomepage.BackColor = Reason.rsUICtls.ColorTable.ColorControlBack;
                        if (Reason.rsUICtls.Globals.isToolTipEnabled())
                            this.toolTip.SetToolTip(this.ckEdgeHomepage, Strings.getBrowserSettingsEdgeHomepageToolTipText());
                        this.ckEdgeSearch.Text = Strings.getBrowserSettingsEdgeSearchText();
                        this.ckEdgeSearch.ForeColor = Reason.rsUICtls.ColorTable.ColorFaceOnWhiteDefault;
                        rsUtils.WindowsClientUtils.Performance.createApplicationDescriptionCheckBox(this.ckEdgeSearch, "remediation|browsers|edge|search");
                        this.ckEdgeSearch.BackColor = Reason.rsUICtls.ColorTable.ColorControlBack;
                        if (Reason.rsUICtls.Globals.isToolTipEnabled())
                            this.toolTip.SetToolTip(this.ckEdgeSearch, Strings.getBrowserSettingsEdgeSearchToolTipText());

                        // Edge returns a list of home pages like Internet Explorer, and only the
                        // first is shown.
                        List<string> homepageValues = Reason.rsEngine.Utilities.WebBrowserUtils.MicrosoftEdge.getHomePageURLs();
                        // When the first home page equals the fixed Edge link, the text is left
                        // unchanged; the loop further down then hides the panel for that same
                        // value.
                        if (homepageValues != null && homepageValues.Count() > 0 && !Strings.areStringsEqual(homepageValues.First(), "http://go.microsoft.com/fwlink/p/?LinkId=403697"))
                        {
                            this.ckEdgeHomepage.Text = Strings.CombineStrings(this.ckEdgeHomepage.Text, " (", Strings.truncateRight(homepageValues.First().Replace("http://", "").Replace("https://", ""), 50, "..."), ")");
                        }

                        // The Edge search scope can be null; both branches below test for null
                        // first.
                        Reason.rsEngine.Utilities.WebBrowserUtils.MicrosoftEdge.SearchScope searchArg = Reason.rsEngine.Utilities.WebBrowserUtils.MicrosoftEdge.getActiveSearchScope();
                        // The name is used only when it is longer than 2 characters; otherwise the
                        // URL is tried with the same threshold. Example: a 2-character name with a
                        // 30-character URL shows the scheme-stripped URL.
                        if (searchArg != null && searchArg.Name.Length > 2)
                        {
                            this.ckEdgeSearch.Text = Strings.CombineStrings(this.ckEdgeSearch.Text, " (", Strings.truncateRight(searchArg.Name, 50, "..."), ")");
                        }
                        else if (searchArg != null && searchArg.URL.Length > 2)
                        {
                            // The URL gets the same scheme stripping and 50-character truncation
                            // as the home pages.
                            this.ckEdgeSearch.Text = Strings.CombineStrings(this.ckEdgeSearch.Text, " (", Strings.truncateRight(searchArg.URL.Replace("http://", "").Replace("https://", ""), 50, "..."), ")");
                        }

                        // Any home page in the list matching the fixed Edge link hides the panel,
                        // stopping at the first match.
                        if (homepageValues != null && homepageValues.Count() > 0)
                        {
                            foreach (string homepageURl in homepageValues)
                            {
                                if (Strings.areStringsEqual(homepageURl, "http://go.microsoft.com/fwlink/p/?LinkId=403697"))
                                {
                                    this.panelEdge.Visible = false;
                                    break;
                                }
                            }
                        }
                        // The search URL matching the same link also hides the panel, whether or
                        // not the URL was shown in the text.
                        if (searchArg != null && searchArg.URL.Length > 0 && Strings.areStringsEqual(searchArg.URL, "http://go.microsoft.com/fwlink/p/?LinkId=403697"))
                        {
                            this.panelEdge.Visible = false;
                        }
                    }
                    catch (Exception ex)
                    {
                        LogManager.logError("ctlFeature_Remediation()", "Was not able to load Microsoft Edge support.", "Was not able to load Microsoft Edge support.", "", ex);
                    }
                }
                else
                    this.panelEdge.Visible = false;

                // The scroll bar is created after all panels have had their visibility set and is
                // added to this control rather than to panelMain.
                this.ctlVScrollBar = new rsUICtls.BaseControls.VScrollBar();
                this.Controls.Add(this.ctlVScrollBar);
                // Initialize binds the scroll bar to panelMain, with 8 as its second argument.
                this.ctlVScrollBar.Initialize(this.panelMain, 8);
                // Bringing it to the front keeps it drawn above panelMain and the other child
                // controls.
                this.ctlVScrollBar.BringToFront();
            }
            catch(Exception ex)
            {
                // Only the method name and the exception are logged here; the message arguments
                // are empty, unlike the browser-specific handlers.
                LogManager.logError("ctlFeature_Remediation()", "", "", "", ex);
            }
        }
    }
}
