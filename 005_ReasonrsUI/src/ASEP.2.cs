/*
 * Builds the HTML summary page for one autostart entry shown in this user control, from the
 * scanned object in oASEPObject and, for browser extensions, the parsed Chrome or Firefox
 * manifest. The page background colour reflects the entry's risk, and warning lines reflect its
 * state. Detail paragraphs come next, and which ones appear depends on which substring the entry's
 * ASEP location string contains. The finished body goes through buildHTMLPage, and the result is
 * stored in htmlDetailsContent for display. Any exception during the build is logged rather than
 * rethrown.
 */
namespace Reason.rsUI
{
    using System;
    using System.Text;
    using System.Linq;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Reason.rsEngine;
    using Reason.rsEngine.Utilities;

    /// <summary>
    /// User Control for ASEP Object
    /// </summary>
    internal partial class ASEP : UserControl
    {
        /// <summary>
        /// Rebuilds htmlDetailsContent from the current field values, so it must run after
        /// oASEPObject and any manifest fields are set. htmlDetailsContent is assigned only as the
        /// last step, so if anything throws, it keeps its previous page.
        /// </summary>
        internal void updateHTMLDetails()
        {
            // Scratch variable reused inside the permissions loop to hold the risk text for each
            // permission.
            string s = "";
            try
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder("");
                // Exactly one opening body tag is written, and the first matching test wins. Risk
                // Evil, VeryBad, Bad and Pending come first. Next comes a WFP-protected file that
                // isSystemOSFile rejects, then RiskPercent above 40, and green is the fallback.
                // For example, an entry with no listed risk, not protected, at RiskPercent 41 gets
                // lightyellow, while one at 40 gets #c5ffc5.
                if (oASEPObject.Risk == ScanObject.Risks.Evil)
                {
                    // Every branch puts the configured font size in points and the configured font
                    // family into the body style, so only the colour differs between branches.
                    sb.Append(@"<html><body id=""main"" style=""background-color: lightcoral; font-size: " + Program.config.adjustableUIFontPoints + "pt; font-family: " + Program.config.fontFamilyUndefined + @";"">");
                }
                else if (oASEPObject.Risk == ScanObject.Risks.VeryBad)
                {
                    sb.Append(@"<html><body id=""main"" style=""background-color: #ffc5c5; font-size: " + Program.config.adjustableUIFontPoints + "pt; font-family: " + Program.config.fontFamilyUndefined + @";"">");
                }
                else if (oASEPObject.Risk == ScanObject.Risks.Bad)
                {
                    sb.Append(@"<html><body id=""main"" style=""background-color: lightsalmon; font-size: " + Program.config.adjustableUIFontPoints + "pt; font-family: " + Program.config.fontFamilyUndefined + @";"">");
                }
                else if (oASEPObject.Risk == ScanObject.Risks.Pending)
                {
                    sb.Append(@"<html><body id=""main"" style=""background-color: lightyellow; font-size: " + Program.config.adjustableUIFontPoints + "pt; font-family: " + Program.config.fontFamilyUndefined + @";"">");
                }
                else if ((oASEPObject.FileObject.WFPProtected == true) && (!isSystemOSFile(oASEPObject.FilePath)))
                {
                    sb.Append(@"<html><body id=""main"" style=""background-color: lightblue; font-size: " + Program.config.adjustableUIFontPoints + "pt; font-family: " + Program.config.fontFamilyUndefined + @";"">");
                }
                else if (oASEPObject.RiskPercent > 40)
                {
                    sb.Append(@"<html><body id=""main"" style=""background-color: lightyellow; font-size: " + Program.config.adjustableUIFontPoints + "pt; font-family: " + Program.config.fontFamilyUndefined + @";"">");
                }
                else
                {
                    sb.Append(@"<html><body id=""main"" style=""background-color: #c5ffc5; font-size: " + Program.config.adjustableUIFontPoints + "pt; font-family: " + Program.config.fontFamilyUndefined + @";"">");
                }
                // A disabled entry gets a turned-off warning with the kind of feature in
                // parentheses. Services is tested before KnownDlls and Drivers, and those two
                // share the same resource text. If none matches, featureString stays empty and the
                // text ends in " ().".
                if (oASEPObject.State == ASEPObject.States.Disabled)
                {
                    string featureString = "";
                    if (oASEPObject.ASEP.Contains("Services"))
                    {
                        featureString = Program.oResourceManager.getString("RISK_DISABLED_SERVICE");
                    }
                    else if (oASEPObject.ASEP.Contains("KnownDlls"))
                    {
                        featureString = Program.oResourceManager.getString("RISK_DISABLED_DRIVER");
                    }
                    else if (oASEPObject.ASEP.Contains("Drivers"))
                    {
                        featureString = Program.oResourceManager.getString("RISK_DISABLED_DRIVER");
                    }
                    sb.Append(Program.oResourceManager.getString("WARNING_THIS_OBJECT_IS_TURNED_OFF") + " (" + featureString + ").");
                }
                // States other than Disabled, NoFile and Intermittent add no warning text here.
                if (oASEPObject.State == ASEPObject.States.NoFile)
                {
                    sb.Append(Program.oResourceManager.getString("WARNING_NO_FILE_FOUND") + ".");
                }
                if (oASEPObject.State == ASEPObject.States.Intermittent)
                {
                    sb.Append(Program.oResourceManager.getString("WARNING_INTERMITTENT_OBJECT") + ".");
                }
                // The italic description is shown only if it is longer than 10 characters and
                // differs from Header ignoring case. This avoids repeating the header or showing a
                // very short fragment. Like every user-visible value below, it is HTML-encoded
                // before insertion.
                if ((Description.Length > 10) && (!Description.Equals(Header, StringComparison.OrdinalIgnoreCase)))
                {
                    sb.Append((@"<p style=""color:" + Reason.rsUICtls.ColorTable.HTMLFaceOnWhiteLight + @"; font-style: italic;"">" + @"<i>" + System.Net.WebUtility.HtmlEncode(Description) + "</i>" + @"</p>"));
                }
                // The display name is skipped for Run and Active Setup locations, and also when it
                // contains the CLSID. string.Contains returns true for an empty search string, so
                // an entry with an empty CLSID never shows its display name in this paragraph.
                if ((oASEPObject.DisplayName.Length > 0) && (oASEPObject.DisplayName.Contains(oASEPObject.CLSID) == false) && (oASEPObject.ASEP.Contains("Run") == false) && (oASEPObject.ASEP.Contains("Active Setup") == false))
                {
                    sb.Append((@"<p style=""color:" + Reason.rsUICtls.ColorTable.HTMLFaceOnWhiteLight + @"; caret-color:" + Reason.rsUICtls.ColorTable.HTMLFaceOnWhiteMedium + @""">" + System.Net.WebUtility.HtmlEncode(oASEPObject.DisplayName) + "</p>"));
                }
                // The file description is preferred, and the publisher is shown only as a fallback
                // when there is no description, so at most one of the two appears.
                if (oASEPObject.FileObject.FileDescription.Length > 0)
                {
                    sb.Append((@"<p style=""color:" + Reason.rsUICtls.ColorTable.HTMLFaceOnWhiteLight + @"; caret-color:" + Reason.rsUICtls.ColorTable.HTMLFaceOnWhiteMedium + @""">" + System.Net.WebUtility.HtmlEncode(oASEPObject.FileObject.FileDescription) + "</p>"));
                }
                else if ((oASEPObject.FileObject.FilePublisher.Length > 0) && (oASEPObject.FileObject.FileDescription.Length == 0))
                {
                    sb.Append((@"<p style=""color:" + Reason.rsUICtls.ColorTable.HTMLFaceOnWhiteLight + @"; caret-color:" + Reason.rsUICtls.ColorTable.HTMLFaceOnWhiteMedium + @""">" + System.Net.WebUtility.HtmlEncode(oASEPObject.FileObject.FilePublisher) + "</p>"));
                }
                // The path is converted by striPhysicalConvert before encoding, and it is left out
                // for Run, Active Setup and Winlogon locations. All ASEP tests in this method are
                // case-sensitive ordinal substring checks.
                if ((oASEPObject.FilePath.Length > 0) && (oASEPObject.ASEP.Contains("Run") == false) && (oASEPObject.ASEP.Contains("Active Setup") == false) && (oASEPObject.ASEP.Contains("Winlogon") == false))
                {
                    sb.Append((@"<p style=""color:" + Reason.rsUICtls.ColorTable.HTMLFaceOnWhiteLight + @""">" + System.Net.WebUtility.HtmlEncode(striPhysicalConvert(oASEPObject.FilePath)) + "</p>"));
                }
                // This branch is tested before all the others. An Image File Execution Options or
                // SilentProcessExit entry takes it even if its location string also contains
                // Services or another keyword tested below.
                if (oASEPObject.ASEP.Contains("Image File Execution Options") || oASEPObject.ASEP.Contains("SilentProcessExit"))
                {
                    if (oASEPObject.Data1.Length > 0)
                    {
                        sb.Append((@"<p style=""color:" + Reason.rsUICtls.ColorTable.HTMLFaceOnWhiteLight + @""">" + @"<i>" + System.Net.WebUtility.HtmlEncode(oASEPObject.Data1) + "</i>" + @"</p>"));
                    }
                    if (oASEPObject.Data2.Length > 0)
                    {
                        sb.Append((@"<p style=""color:" + Reason.rsUICtls.ColorTable.HTMLFaceOnWhiteLight + @""">" + @"<i>" + System.Net.WebUtility.HtmlEncode(oASEPObject.Data2) + "</i>" + @"</p>"));
                    }
                    // Data1 is written a second time here, with a "Tool:" prefix, whenever it is
                    // non-empty.
                    if (oASEPObject.Data1.Length > 0)
                    {
                        sb.Append((@"<p style=""color:" + Reason.rsUICtls.ColorTable.HTMLFaceOnWhiteLight + @""">" + @"<i>Tool: " + System.Net.WebUtility.HtmlEncode(oASEPObject.Data1.ToString()) + "</i>" + @"</p>"));
                    }
                    if (oASEPObject.Data3.Length > 0)
                    {
                        sb.Append((@"<p style=""color:" + Reason.rsUICtls.ColorTable.HTMLFaceOnWhiteLight + @""">" + @"<i>" + System.Net.WebUtility.HtmlEncode(oASEPObject.Data3) + "</i>" + @"</p>"));
                    }
                    if (oASEPObject.CLSID.Length > 0)
                    {
                        sb.Append((@"<p style=""color:" + Reason.rsUICtls.ColorTable.HTMLFaceOnWhiteLight + @""">" + @"<i>" + System.Net.WebUtility.HtmlEncode(oASEPObject.CLSID) + "</i>" + @"</p>"));
                    }
                    if (oASEPObject.CLSIDName.Length > 0)
                    {
                        sb.Append((@"<p style=""color:" + Reason.rsUICtls.ColorTable.HTMLFaceOnWhiteLight + @""">" + @"<i>" + System.Net.WebUtility.HtmlEncode(oASEPObject.CLSIDName) + "</i>" + @"</p>"));
                    }
                }
                else
                {
                    // Service and driver entries show the CLSIDName text, followed by details of
                    // only the first associated scheduled task record.
                    if (oASEPObject.ASEP.Contains("Services") || oASEPObject.ASEP.Contains("Drivers"))
                    {
                        if (oASEPObject.CLSIDName.Length > 0)
                        {
                            sb.Append((@"<p style=""color:" + Reason.rsUICtls.ColorTable.HTMLFaceOnWhiteLight + @""">" + @"<i>" + System.Net.WebUtility.HtmlEncode(oASEPObject.CLSIDName) + "</i>" + @"</p>"));
                        }
                        // The null check and Count() > 0 guard the following First() calls, which
                        // would otherwise throw on a missing or empty sequence. Each First() call
                        // re-enumerates the sequence.
                        if ((oASEPObject.ResourceObjectTaskSchedulers != null) && (oASEPObject.ResourceObjectTaskSchedulers.Count() > 0))
                        {
                            if (oASEPObject.ResourceObjectTaskSchedulers.First().TriggerDisplay.Length > 0)
                            {
                                sb.Append((@"<p style=""color:" + Reason.rsUICtls.ColorTable.HTMLFaceOnWhiteLight + @""">" + @"<i>" + System.Net.WebUtility.HtmlEncode(oASEPObject.ResourceObjectTaskSchedulers.First().TriggerDisplay) + "</i>" + @"</p>"));
                            }
                            if (oASEPObject.ResourceObjectTaskSchedulers.First().TaskAction.Length > 0)
                            {
                                sb.Append((@"<p style=""color:" + Reason.rsUICtls.ColorTable.HTMLFaceOnWhiteLight + @""">" + @"<i>" + System.Net.WebUtility.HtmlEncode(oASEPObject.ResourceObjectTaskSchedulers.First().TaskAction) + "</i>" + @"</p>"));
                            }
                            // Times are shown only if later than two years before now. For
                            // example, a task last run three years ago gets no last-run line.
                            // Times use DateTime.ToString in the current culture and are not
                            // encoded.
                            if (oASEPObject.ResourceObjectTaskSchedulers.First().LastRunTime > DateTime.Now.AddYears(-2))
                            {
                                sb.Append((@"<p style=""color:" + Reason.rsUICtls.ColorTable.HTMLFaceOnWhiteLight + @""">" + @"<i>" + oASEPObject.ResourceObjectTaskSchedulers.First().LastRunTime.ToString() + "</i>" + @"</p>"));
                            }
                            if (oASEPObject.ResourceObjectTaskSchedulers.First().NextRunTime > DateTime.Now.AddYears(-2))
                            {
                                sb.Append((@"<p style=""color:" + Reason.rsUICtls.ColorTable.HTMLFaceOnWhiteLight + @""">" + @"<i>" + oASEPObject.ResourceObjectTaskSchedulers.First().NextRunTime.ToString() + "</i>" + @"</p>"));
                            }
                            if (oASEPObject.ResourceObjectTaskSchedulers.First().TaskPath.Length > 0)
                            {
                                sb.Append((@"<p style=""color:" + Reason.rsUICtls.ColorTable.HTMLFaceOnWhiteLight + @""">" + @"<i>" + System.Net.WebUtility.HtmlEncode(oASEPObject.ResourceObjectTaskSchedulers.First().TaskPath) + "</i>" + @"</p>"));
                            }
                        }

                    }
                    else if (oASEPObject.ASEP.Contains("WebExtension"))
                    {
                        if (oChromeManifest != null)
                        {
                            // The "Web URL:" heading appears if either value is non-empty, but
                            // each value needs more than 2 characters to be listed. A searchURL of
                            // "ab" therefore produces the heading with nothing under it. A new-tab
                            // override shows a fixed label, not its address.
                            if ((oChromeManifest.searchURL.Length > 0) || (oChromeManifest.newTabOverride.Length > 0))
                            {
                                sb.Append((@"<p style=""caret-color:" + Reason.rsUICtls.ColorTable.HTMLFaceOnWhiteMedium + @""">" + @"Web URL:" + "</p>"));
                                if (oChromeManifest.searchURL.Length > 2)
                                {
                                    sb.Append((@"<p style=""color:" + Reason.rsUICtls.ColorTable.HTMLFaceOnWhiteLight + @""">" + @"<i>" + System.Net.WebUtility.HtmlEncode(oChromeManifest.searchURL) + "</i>" + @"</p>"));
                                }
                                if (oChromeManifest.newTabOverride.Length > 2)
                                {
                                    sb.Append((@"<p style=""color:#1f7801;"">" + @"<i>" + "New Tab Replacement Page" + "</i>" + @"</p>"));
                                }
                                sb.Append(@"<br/>");
                            }
                            // Each permission is mapped through getPermissionRisk, and non-empty
                            // results are joined with a leading ", ". For example, risks "A" then
                            // "B" give ", A, B". Deduplication uses a substring test, so a risk
                            // whose text already appears inside earlier text is dropped as well.
                            if (oChromeManifest.Permissions.Count() > 0)
                            {
                                string restrictivePermissions = "";
                                foreach (string sCheck in oChromeManifest.Permissions)
                                {
                                    s = getPermissionRisk(sCheck);
                                    if (s.Length > 0)
                                    {
                                        if (!restrictivePermissions.Contains(s))
                                        {
                                            restrictivePermissions = restrictivePermissions + ", " + s;
                                        }
                                    }
                                }
                                // The security-concerns heading and the joined risk list appear
                                // only if at least one permission produced risk text.
                                if (restrictivePermissions.Length > 0)
                                {
                                    sb.Append((@"<br/>" + @"<p style=""color:" + Reason.rsUICtls.ColorTable.HTMLFaceOnWhiteLight + @"; font-style: italic;"">" + @"Security Concerns (See Microsoft <a href=""https://developer.chrome.com/extensions/declare_permissions""" + @" TARGET=""HTMLFaceOnWhiteNewWindow""" + @">Description of Permissions Documented Here</a>)" + "</p>"));
                                    sb.Append((@"<p style=""caret-color:" + Reason.rsUICtls.ColorTable.HTMLFaceOnWhiteMedium + @""">" + System.Net.WebUtility.HtmlEncode(restrictivePermissions) + "</p>"));
                                }
                                // The complete permission list is built by
                                // convertToCommaSeparated, and then all commas and spaces are
                                // stripped from it before encoding.
                                sb.Append((@"<p style=""color:" + Reason.rsUICtls.ColorTable.HTMLFaceOnWhiteLight + @"; font-style: italic;"">" + @"Permissions" + @" TARGET=""HTMLFaceOnWhiteNewWindow""" + @">See All Permissions Documented Here</a>" + "<br/>" + System.Net.WebUtility.HtmlEncode(StringUtils.convertToCommaSeparated(oChromeManifest.Permissions).Replace(",", "").Replace(" ", "").Replace(",", "").Replace(" ", "")) + @"</p>"));
                            }
                            if (oChromeManifest.webURL.Length > 0)
                            {
                                sb.Append((@"<p style=""color:" + Reason.rsUICtls.ColorTable.HTMLFaceOnWhiteLight + @""">" + @"<i>" + System.Net.WebUtility.HtmlEncode(oChromeManifest.webURL) + "</i>" + @"</p>"));
                            }
                            if (oChromeManifest.pathBackgroundPage.Length > 0)
                            {
                                sb.Append((@"<p style=""color:" + Reason.rsUICtls.ColorTable.HTMLFaceOnWhiteLight + @""">" + @"<i>" + System.Net.WebUtility.HtmlEncode(oChromeManifest.pathBackgroundPage) + "</i>" + @"</p>"));
                            }
                        }
                        if (oASEPObject.CLSID.Length > 0)
                        {
                            sb.Append((@"<p style=""color:" + Reason.rsUICtls.ColorTable.HTMLFaceOnWhiteLight + @""">" + @"<i>" + System.Net.WebUtility.HtmlEncode(oASEPObject.CLSID) + "</i>" + @"</p>"));
                        }
                        if (oASEPObject.DisplayName.Length > 0)
                        {
                            sb.Append((@"<p style=""color:" + Reason.rsUICtls.ColorTable.HTMLFaceOnWhiteLight + @""">" + @"<i>" + System.Net.WebUtility.HtmlEncode(oASEPObject.DisplayName) + "</i>" + @"</p>"));
                        }
                        if (oASEPObject.Data3.Length > 0)
                        {
                            sb.Append((@"<p style=""color:" + Reason.rsUICtls.ColorTable.HTMLFaceOnWhiteLight + @""">" + @"<i>" + System.Net.WebUtility.HtmlEncode(oASEPObject.Data3) + "</i>" + @"</p>"));
                        }
                        // In this branch and the Firefox branch, paths are shown only if they
                        // start with C:\ (ignoring case). Paths on other drives or in other forms
                        // are not listed.
                        if ((oASEPObject.FilePath.Length > 0) && (oASEPObject.FilePath.StartsWith(@"C:\", StringComparison.OrdinalIgnoreCase)))
                        {
                            sb.Append((@"<p style=""color:" + Reason.rsUICtls.ColorTable.HTMLFaceOnWhiteLight + @""">" + @"<i>" + System.Net.WebUtility.HtmlEncode(striPhysicalConvert(oASEPObject.FilePath)) + "</i>" + @"</p>"));
                        }

                        if ((oASEPObject.FilePath.Length > 0) && (oASEPObject.FilePath.StartsWith(@"C:\", StringComparison.OrdinalIgnoreCase)))
                        {
                            sb.Append((@"<p style=""color:" + Reason.rsUICtls.ColorTable.HTMLFaceOnWhiteLight + @""">" + @"<i>" + System.Net.WebUtility.HtmlEncode(striPhysicalConvert(oASEPObject.FilePath)) + "</i>" + @"</p>"));
                        }
                    }
                    else if (oASEPObject.ASEP.Contains("Firefox"))
                    {
                        if ((oFirefoxManifest != null) && (oFirefoxManifest.Description.Length > 0))
                        {
                            sb.Append((@"<p style=""color:" + Reason.rsUICtls.ColorTable.HTMLFaceOnWhiteLight + @""">" + @"<i>" + System.Net.WebUtility.HtmlEncode(oFirefoxManifest.Description) + "</i>" + @"</p>"));
                        }
                        if ((oFirefoxManifest != null) && (oFirefoxManifest.Version.Length > 0))
                        {
                            sb.Append((@"<p style=""color:" + Reason.rsUICtls.ColorTable.HTMLFaceOnWhiteLight + @""">" + @"<i>" + System.Net.WebUtility.HtmlEncode(oFirefoxManifest.Version) + "</i>" + @"</p>"));
                        }
                        if ((oFirefoxManifest != null) && (oFirefoxManifest.HomePageURL.Length > 0))
                        {
                            sb.Append((@"<p style=""color:" + Reason.rsUICtls.ColorTable.HTMLFaceOnWhiteLight + @""">" + @"<i>" + System.Net.WebUtility.HtmlEncode(oFirefoxManifest.HomePageURL) + "</i>" + @"</p>"));
                        }
                        if (oASEPObject.DisplayName.Length > 0)
                        {
                            sb.Append((@"<p style=""color:" + Reason.rsUICtls.ColorTable.HTMLFaceOnWhiteLight + @""">" + @"<i>" + System.Net.WebUtility.HtmlEncode(oASEPObject.DisplayName) + "</i>" + @"</p>"));
                        }
                        if ((oASEPObject.FilePath.Length > 0) && (oASEPObject.FilePath.StartsWith(@"C:\", StringComparison.OrdinalIgnoreCase)))
                        {
                            sb.Append((@"<p style=""color:" + Reason.rsUICtls.ColorTable.HTMLFaceOnWhiteLight + @""">" + @"<i>" + System.Net.WebUtility.HtmlEncode(striPhysicalConvert(oASEPObject.FilePath)) + "</i>" + @"</p>"));
                        }
                        if ((oASEPObject.FilePath.Length > 0) && (oASEPObject.FilePath.StartsWith(@"C:\", StringComparison.OrdinalIgnoreCase)))
                        {
                            sb.Append((@"<p style=""color:" + Reason.rsUICtls.ColorTable.HTMLFaceOnWhiteLight + @""">" + @"<i>" + System.Net.WebUtility.HtmlEncode(striPhysicalConvert(oASEPObject.FilePath)) + "</i>" + @"</p>"));
                        }
                    }
                    else if (oASEPObject.ASEP.Contains("MSSE"))
                    {
                        if (oASEPObject.Data2.Length > 0)
                        {
                            sb.Append((@"<p style=""color:" + Reason.rsUICtls.ColorTable.HTMLFaceOnWhiteLight + @""">" + @"<i>" + System.Net.WebUtility.HtmlEncode(oASEPObject.Data2) + "</i>" + @"</p>"));
                        }
                        if (oASEPObject.Data3.Length > 0)
                        {
                            sb.Append((@"<p style=""color:" + Reason.rsUICtls.ColorTable.HTMLFaceOnWhiteLight + @""">" + @"<i>" + System.Net.WebUtility.HtmlEncode(oASEPObject.Data3) + "</i>" + @"</p>"));
                        }
                    }
                    else if (oASEPObject.ASEP.Contains("C3P") || oASEPObject.ASEP.Contains("Stub") || oASEPObject.ASEP.Contains("APH") || oASEPObject.ASEP.Contains("AT"))
                    {
                        // Data2 is suppressed when it equals the file path ignoring case, so the
                        // same path is not repeated.
                        if ((oASEPObject.Data2.Length > 0) && (!oASEPObject.Data2.Equals(oASEPObject.FilePath, StringComparison.OrdinalIgnoreCase)))
                        {
                            sb.Append((@"<p style=""color:" + Reason.rsUICtls.ColorTable.HTMLFaceOnWhiteLight + @""">" + @"<i>" + System.Net.WebUtility.HtmlEncode(oASEPObject.Data2) + "</i>" + @"</p>"));
                        }
                    }
                    else
                    {
                        if (oASEPObject.CLSID.Length > 0)
                        {
                            sb.Append((@"<p style=""color:" + Reason.rsUICtls.ColorTable.HTMLFaceOnWhiteLight + @""">" + @"<i>" + System.Net.WebUtility.HtmlEncode(oASEPObject.CLSID) + "</i>" + @"</p>"));
                        }
                        if (oASEPObject.CLSIDName.Length > 0)
                        {
                            sb.Append((@"<p style=""color:" + Reason.rsUICtls.ColorTable.HTMLFaceOnWhiteLight + @""">" + @"<i>" + System.Net.WebUtility.HtmlEncode(oASEPObject.CLSIDName) + "</i>" + @"</p>"));
                        }
                    }
                }
                // The footer opens an italic paragraph. The threat-type and risk-level paragraphs
                // inside it are added only when Risk is not Unknown. The closing tags are always
                // written.
                sb.Append(@"<br/>");
                sb.Append(@"<p style=""color:" + Reason.rsUICtls.ColorTable.HTMLFaceOnWhiteLight + @""">" + @"<i>");
                if (oASEPObject.Risk != ScanObject.Risks.Unknown)
                {
                    sb.Append(@"<p style=""color:" + Reason.rsUICtls.ColorTable.HTMLFaceOnWhiteLight + @""">" + @"Threat Type: ");
                }
                if (oASEPObject.Risk != ScanObject.Risks.Unknown)
                {
                    sb.Append(@"<p style=""color:" + Reason.rsUICtls.ColorTable.HTMLFaceOnWhiteLight + @""">" + @"&nbsp;&nbsp;&nbsp; Risk Level: 5");
                }
                sb.Append(@"</i></p>");
                sb.Append(@"</body></html>");
                // The assembled markup is passed with the resource manager, an empty string and
                // the default face colour to buildHTMLPage, which produces the final page content.
                htmlDetailsContent = buildHTMLPage(Program.oResourceManager, sb.ToString(), "", Reason.rsUICtls.ColorTable.HTMLFaceOnWhiteDefault);
            }
            catch (Exception oException)
            {
                // Any exception thrown while building is logged under this control and method name
                // with a localized message. Because the assignment above never ran, the previously
                // displayed details stay in place.
                LogManager.logError("rsUI.ASEP", "updateHTMLDetails", "", Program.oResourceManager.getString("ERROR_IN_DEBUG_WINDOW"), oException);
            }
        }
    }
}
