/*
 * Builds the remediation options page as a user control: a header with an Apply button, fixed
 * checkboxes for the Internet, Restrictions and Windows categories, and one panel each for
 * Internet Explorer, Firefox, Chrome and Edge. The constructor does all of the setup. Each
 * checkbox gets localized text, a color and a tooltip. Each browser panel is shown only when that
 * browser reports itself installed, and its checkbox captions fill a "%s" placeholder in a
 * resource string with the browser's current homepage or search provider. Failures inside one
 * browser section are logged and do not stop the other sections, and the control is left hidden
 * and disabled.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;
using Reason.rsUICtls;
using Reason.rsUI.Properties;
using Reason.rsEngine.Recovery;
using Reason.rsEngine.ProcessHandling;
using Reason.rsEngine.Infector;
using Reason.rsEngine.Utilities.ProcessHandling;
using Reason.rsEngine.Utilities.WebBrowserUtils;

namespace Reason.rsUI.Features
{
    internal partial class ctlFeature_Tool_Remediation : UserControl
    {
        /// <summary>
        /// Every step runs in the constructor, so reading the browser settings happens once, when
        /// the control is created, and the captions do not change afterwards.
        /// </summary>
        internal ctlFeature_Tool_Remediation()
        {
            // When DesignMode is true the whole body is skipped, including InitializeComponent, so
            // no child controls are created in that case.
            if (!DesignMode)
            {
                // The tooltip is created before the try block, so it exists for every SetToolTip
                // call below, even though it is not one of the designer-created components.
                toolTip = new Reason.rsUICtls.ToolTip();

                InitializeComponent();

                try
                {
                    // The control starts hidden and disabled, and nothing in this constructor
                    // makes it visible or enabled again.
                    Visible = false;
                    Enabled = false;

                    // SetLanguage runs before any resource string below is read.
                    SetLanguage();

                    // Front-Page
                    lblHeader.Text = Reason.rsUI.Properties.Resources.Feature_Name_Remediation;
                    // Headers use the default face color, while the sub-header below uses the
                    // medium shade, which sets it apart visually.
                    lblHeader.ForeColor = ColorTable.ColorFaceOnWhiteDefault;

                    lblHeaderSub.Text = Reason.rsUI.Properties.Resources.Feature_Desc_Remediation;
                    lblHeaderSub.ForeColor = ColorTable.ColorFaceOnWhiteMedium;

                    cmdApply.Text = Reason.rsUI.Properties.Resources.lblApply;
                    // The Apply button image is requested at size 24 from the engine's integrity
                    // API.
                    cmdApply.Image = rsEngine.Global.Integrity_API.GetImage_ActionHandled(24);
                    cmdApply.MethodInvoke();
                    
                    // Bottom Separator
                    separatorBottom.BackColor = ColorTable.ColorSeparatorDefault;

                    // Internet Category
                    lblInternetHeader.Text = Reason.rsUI.Properties.Resources.lblCategory_Internet;
                    lblInternetHeader.ForeColor = ColorTable.ColorFaceOnWhiteDefault;

                    // The Internet, Restrictions and Windows checkboxes use fixed resource text
                    // with no live system data, so a failure here can only come from the designer
                    // controls or resources. Such a failure is caught by the outer handler.
                    ckInternetResetWinsock.Text = Reason.rsUI.Properties.Resources.lblReset_Winsock;
                    ckInternetResetWinsock.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                    toolTip.SetToolTip(ckInternetResetWinsock, Resources.lblReset_Winsock_Desc);

                    ckInternetResetProxies.Text = Reason.rsUI.Properties.Resources.lblReset_Proxies;
                    ckInternetResetProxies.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                    toolTip.SetToolTip(ckInternetResetProxies, Resources.lblReset_Proxies_Desc);

                    ckInternetResetNameServers.Text = Reason.rsUI.Properties.Resources.lblReset_Nameservers;
                    ckInternetResetNameServers.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                    toolTip.SetToolTip(ckInternetResetNameServers, Resources.lblReset_Nameservers_Desc);

                    //
                    // Restrictions
                    //
                    lblRestrictionsHeader.Text = Reason.rsUI.Properties.Resources.lblCategory_Restrictions;
                    lblRestrictionsHeader.ForeColor = ColorTable.ColorFaceOnWhiteDefault;

                    ckRestrictionsGroupPolicies.Text = Reason.rsUI.Properties.Resources.lblReset_GroupPolicies;
                    ckRestrictionsGroupPolicies.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                    toolTip.SetToolTip(ckRestrictionsGroupPolicies, Resources.lblReset_GroupPolicies_Desc);

                    ckRestrictionsUserPolicies.Text = Reason.rsUI.Properties.Resources.lblReset_UserPolicies;
                    ckRestrictionsUserPolicies.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                    toolTip.SetToolTip(ckRestrictionsUserPolicies, Resources.lblReset_UserPolicies_Desc);

                    ckRestrictionsAppLocker.Text = Reason.rsUI.Properties.Resources.lblReset_AppLocker;
                    // AppLocker follows the same text, color and tooltip pattern as the two policy
                    // checkboxes above it.
                    ckRestrictionsAppLocker.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
					
                    toolTip.SetToolTip(ckRestrictionsAppLocker, Resources.lblReset_AppLocker_Desc);

                    //
                    // Windows
                    //
                    lblWindowsHeader.Text = Reason.rsUI.Properties.Resources.lblCategory_Windows;
                    lblWindowsHeader.ForeColor = ColorTable.ColorFaceOnWhiteDefault;

                    // The Windows category covers registry commands, startups, Explorer settings
                    // and SFC, and it is always shown, unlike the browser panels further down.
                    ckWindowsCommands.Text = Reason.rsUI.Properties.Resources.lblReset_Registry_Commands;
                    ckWindowsCommands.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                    toolTip.SetToolTip(ckWindowsCommands, Resources.lblReset_Registry_Commands_Desc);

                    ckWindowsStartups.Text = Reason.rsUI.Properties.Resources.lblReset_Registry_Startups;
                    ckWindowsStartups.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                    toolTip.SetToolTip(ckWindowsStartups, Resources.lblReset_Registry_Startups_Desc);

                    ckWindowsExplorer.Text = Reason.rsUI.Properties.Resources.lblReset_Registry_Explorer;
                    ckWindowsExplorer.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                    toolTip.SetToolTip(ckWindowsExplorer, Resources.lblReset_Registry_Explorer_Desc);

                    ckWindowsSFC.Text = Reason.rsUI.Properties.Resources.lblReset_SFC;
                    ckWindowsSFC.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                    toolTip.SetToolTip(ckWindowsSFC, Resources.lblReset_SFC_Desc);

                    //
                    // Internet Explorer
                    //
                    if (InternetExplorer.isInstalled)
                    {
                        // This inner try limits failures to the Internet Explorer section. Because
                        // the panel is made visible first, an exception part-way leaves the panel
                        // shown, with captions already assigned kept and later ones left at their
                        // designer text.
                        try
                        {
                            panelIE.Visible = true;

                            lblIEHeader.Text = Reason.rsUI.Properties.Resources.lblCategory_IE;
                            lblIEHeader.ForeColor = ColorTable.ColorFaceOnWhiteDefault;

                            // The "HomepageNone" caption is the fallback. It is replaced below
                            // only when at least one homepage URL is found, so a null or empty
                            // list keeps it.
                            ckIEHomepage.Text = Reason.rsUI.Properties.Resources.lblReset_IE_HomepageNone;
                            ckIEHomepage.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                            toolTip.SetToolTip(ckIEHomepage, Resources.lblReset_IE_Homepage_Desc);

                            ckIESearch.Text = Reason.rsUI.Properties.Resources.lblReset_IE_Search;
                            ckIESearch.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                            toolTip.SetToolTip(ckIESearch, Resources.lblReset_IE_Search_Desc);

                            ckIEPolicies.Text = Reason.rsUI.Properties.Resources.lblReset_IE_Policies_Clean;
                            ckIEPolicies.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                            toolTip.SetToolTip(ckIEPolicies, Resources.lblReset_IE_Policies_Clean_Desc);

                            List<string> _homepages = Reason.rsEngine.Utilities.WebBrowserUtils.InternetExplorer.getHomePageURLs();

                            if ((_homepages != null) && (_homepages.Count > 0))
                            {
                                // Only the first homepage is shown, shortened with Truncate(30).
                                // If that first entry is null or empty, the template's "%s" is
                                // replaced with an empty string instead.
                                ckIEHomepage.Text = Reason.rsUI.Properties.Resources.lblReset_IE_Homepage.Replace("%s", (_homepages.First() != null && _homepages.First().Length > 0 ? _homepages.First().Truncate(30) : ""));

                            }

                            // The explicit cast throws if the returned object is not a
                            // SearchScope. That exception, or a null Name at the next check, is
                            // caught and logged by the catch below.
                            InternetExplorer.SearchScope _default = (InternetExplorer.SearchScope)InternetExplorer.getDefaultSearchProvider();

                            if ((_default != null) && (_default.Name.Length > 0))
                            {
                                // Search provider names are shortened with Truncate(40), which is
                                // a wider limit than the 30 used for homepage URLs.
                                ckIESearch.Text = Reason.rsUI.Properties.Resources.lblReset_IE_Search.Replace("%s", _default.Name.Truncate(40));
                            }
                        }
                        catch (Exception err)
                        {
                            // The fourth argument names the browser section, so the log shows
                            // which panel failed while the constructor name stays the same.
                            rsEngine.Diagnostics.Engine.Debug(Debugger.LEVEL_ERROR, "ctlFeature_Tool_Remediation", "ctlFeature_Tool_Remediation()", "InternetExplorer", err);
                        }
                    }
                    else
                    {
                        panelIE.Visible = false;
                    }

                    //
                    // Firefox
                    //
                    if (Reason.rsEngine.Utilities.WebBrowserUtils.Firefox.isInstalled)
                    {
                        try
                        {
                            panelFirefox.Visible = true;

                            // Both Firefox values are read before any label is assigned. If either
                            // call throws, the Firefox header and checkboxes keep their designer
                            // text, even though the panel is already visible.
                            String _homepage = Reason.rsEngine.Utilities.WebBrowserUtils.Firefox.getHomePageURL();
                            String _search = Reason.rsEngine.Utilities.WebBrowserUtils.Firefox.getActiveSearchProvider();

                            lblFirefoxHeader.Text = Reason.rsUI.Properties.Resources.lblCategory_Firefox;
                            lblFirefoxHeader.ForeColor = ColorTable.ColorFaceOnWhiteDefault;

                            // A missing or empty homepage is replaced with an empty string rather
                            // than skipped, so the caption still shows the template with "%s"
                            // removed.
                            ckFirefoxHomePage.Text = Reason.rsUI.Properties.Resources.lblReset_Firefox_Homepage.Replace("%s", (_homepage != null && _homepage.Length > 0 ? _homepage.Truncate(30) : ""));
                            ckFirefoxHomePage.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                            toolTip.SetToolTip(ckFirefoxHomePage, Resources.lblReset_Firefox_Homepage_Desc);

                            ckFirefoxSearch.Text = Reason.rsUI.Properties.Resources.lblReset_Firefox_Search.Replace("%s", (_search != null && _search.Length > 0 ? _search.Truncate(40) : ""));

                            ckFirefoxSearch.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                            toolTip.SetToolTip(ckFirefoxSearch, Resources.lblReset_Firefox_Search_Desc);
                        }
                        catch (Exception err)
                        {
                            // A Firefox failure is logged and the Chrome and Edge sections still
                            // run.
                            rsEngine.Diagnostics.Engine.Debug(Debugger.LEVEL_ERROR, "ctlFeature_Tool_Remediation", "ctlFeature_Tool_Remediation()", "Firefox", err);
                        }
                    }
                    else
                    {
                        panelFirefox.Visible = false;
                    }

                    //
                    // Chrome
                    //
                    if (Reason.rsEngine.Utilities.WebBrowserUtils.Chrome.isInstalled)
                    {
                        try
                        {
                            panelChrome.Visible = true;

                            // The out parameter returns the name of an extension when one is
                            // reported for the homepage. It is initialized to an empty string
                            // before the call.
                            String _homepage_ext_name = "";
                            String _homepage_url = Reason.rsEngine.Utilities.WebBrowserUtils.Chrome.getActiveHomePageURL(out _homepage_ext_name);

                            List<Chrome.SearchProvider> _search_providers = Reason.rsEngine.Utilities.WebBrowserUtils.Chrome.getSearchProviders();

                            lblChromeHeader.Text = Reason.rsUI.Properties.Resources.lblCategory_Chrome;
                            lblChromeHeader.ForeColor = ColorTable.ColorFaceOnWhiteDefault;

                            // The URL is shown only when no extension name came back. For example,
                            // a URL with extension name "" is shown (truncated to 30), while the
                            // same URL with a non-empty extension name gives an empty
                            // substitution.
                            ckChromeHomepage.Text = Reason.rsUI.Properties.Resources.lblReset_Chrome_Homepage.Replace("%s", (_homepage_url != null && _homepage_url.Length > 0 && (_homepage_ext_name == null || _homepage_ext_name.Length == 0) ? _homepage_url.Truncate(30) : ""));
                            ckChromeHomepage.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                            toolTip.SetToolTip(ckChromeHomepage, Resources.lblReset_Chrome_Homepage_Desc);

                            // The first entry in the provider list is taken as the one to display.
                            // A null list, an empty list or a blank first name gives an empty
                            // substitution.
                            ckChromeSearch.Text = Resources.lblReset_Chrome_Search.Replace("%s", (_search_providers != null && _search_providers.Count > 0 && _search_providers.First().Name != null && _search_providers.First().Name.Length > 0 ? _search_providers.First().Name.Truncate(40) : ""));
                            ckChromeSearch.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                            toolTip.SetToolTip(ckChromeSearch, Resources.lblReset_Chrome_Search_Desc);
                        }
                        catch (Exception err)
                        {
                            // Chrome failures are logged under the "Chrome" section tag, and the
                            // Edge section still runs afterwards.
                            rsEngine.Diagnostics.Engine.Debug(Debugger.LEVEL_ERROR, "ctlFeature_Tool_Remediation", "ctlFeature_Tool_Remediation()", "Chrome", err);
                        }
                    }
                    else
                    {
                        panelChrome.Visible = false;
                    }

                    //
                    // Edge
                    //
                    if (Reason.rsEngine.Utilities.WebBrowserUtils.MicrosoftEdge.isInstalled)
                    {
                        try
                        {
                            panelEdge.Visible = true;

                            // Edge returns a list of homepage URLs, like Internet Explorer, and
                            // only its first non-empty entry is used below.
                            List<string> _homepage_urls = Reason.rsEngine.Utilities.WebBrowserUtils.MicrosoftEdge.getHomePageURLs();
                            MicrosoftEdge.SearchScope _search_default = (MicrosoftEdge.SearchScope)MicrosoftEdge.getDefaultSearchProvider();

                            lblEdgeHeader.Text = Reason.rsUI.Properties.Resources.lblCategory_Edge;
                            lblEdgeHeader.ForeColor = ColorTable.ColorFaceOnWhiteDefault;

                            // Unlike the Internet Explorer section, Edge has no separate "None"
                            // caption, so an empty or missing list produces the homepage template
                            // with an empty substitution.
                            ckEdgeHomepage.Text = Reason.rsUI.Properties.Resources.lblReset_Edge_Homepage.Replace("%s", (_homepage_urls != null && _homepage_urls.Count > 0 && _homepage_urls.First() != null && _homepage_urls.First().Length > 0 ? _homepage_urls.First().Truncate(30) : ""));
                            ckEdgeHomepage.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                            toolTip.SetToolTip(ckEdgeHomepage, Resources.lblReset_Edge_Homepage_Desc);

                            // The Name is used when it is longer than 2 characters, otherwise the
                            // URL when it is longer than 2, otherwise "". For example, a Name of
                            // "ab" with a 50-character URL shows the URL truncated to 40.
                            ckEdgeSearch.Text = Reason.rsUI.Properties.Resources.lblReset_Edge_Search.Replace("%s", (_search_default != null && _search_default.Name != null && _search_default.Name.Length > 2 ? _search_default.Name.Truncate(40) : (_search_default != null && _search_default.URL != null && _search_default.URL.Length > 2 ? _search_default.URL.Truncate(40) : "")));
                            ckEdgeSearch.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                            toolTip.SetToolTip(ckEdgeSearch, Resources.lblReset_Edge_Search_Desc);
                        }
                        catch (Exception err)
                        {
                            rsEngine.Diagnostics.Engine.Debug(Debugger.LEVEL_ERROR, "ctlFeature_Tool_Remediation", "ctlFeature_Tool_Remediation()", "Edge", err);
                        }
                    }
                    else
                    {
                        // A browser that is not installed simply has its panel hidden, and none of
                        // its labels or tooltips are set.
                        panelEdge.Visible = false;
                    }
                }
                catch (Exception err)
                {
                    // This outer catch handles failures outside the browser sections. A failure
                    // there skips every step after it, so later panels keep their designer
                    // visibility and text.
                    rsEngine.Diagnostics.Engine.Debug(Debugger.LEVEL_ERROR, "ctlFeature_Tool_Remediation", "ctlFeature_Tool_Remediation()", "", err);
                }
            }
        }
    }
}
