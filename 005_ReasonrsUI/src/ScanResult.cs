/*
 * Builds the display for one scan-detection entry. It sets a header, subheader, icon and an HTML
 * details fragment from the kind of object detected (file, installed program, service, browser
 * item or process), then creates or hides the quarantine checkbox. The method reads fields set
 * elsewhere in the class: scanDetectionObject, ASEPs, the pending flags and tooltipCkQuarantine.
 * It writes itemHeader, itemSubHeader, itemIcon, htmlDetailsContent, isRemoved, ckQuarantine and
 * didLoad. The order is fixed: a removal check first, then one type-specific branch, then generic
 * fallbacks, HTML wrapping and checkbox setup. A finally block refreshes the control and marks it
 * loaded even when something threw.
 */
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using Reason.rsUICtls;
using Reason.rsEngine.Utilities;
using Reason.rsEngine;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using System;
using System.Text;
using static Reason.rsEngine.ScanManager;
using static Reason.rsEngine.ObjectScanManager;
using static Reason.rsEngine.ProgramsManager;
using static Reason.rsEngine.Utilities.WebBrowserUtils;

namespace Reason.rsUI
{

    internal partial class ScanResult: UserControl
    {
        /// <summary>
        /// Fills every display field for scanDetectionObject. Later steps read isRemoved and the
        /// item fields that earlier steps set, so the step order matters.
        /// </summary>
        private void initializeContent()
        {
            // Any exception in the body is logged by the outer catch. The finally block still
            // refreshes the control, so a partly built entry shows whatever header, icon and
            // content were set before the failure.
            try
            {
                // The control is made visible before any content is computed.
                Show();
                // Elevated, Low and UsefulProcess detections set this flag, and so does an
                // uninstaller file further down. The flag is read once, when the quarantine
                // checkbox is first created, to leave that checkbox disabled.
                bool tenHigherRisk = false;
                if (scanDetectionObject.Risk == ScanObject.Risks.Elevated || scanDetectionObject.Risk == ScanObject.Risks.Low || scanDetectionObject.Risk == ScanObject.Risks.UsefulProcess)
                    tenHigherRisk = true;
                // isRemoved is set to true only when RemoveDetectionNoPrompt returns false; a true
                // return leaves the flag as it was. Every type branch below chooses between its
                // "present" and "removed" layout from this flag.
                if (!ProcessManager.RemoveDetectionNoPrompt(scanDetectionObject, false))
                    isRemoved = true;
                // Collects HTML rows from whichever branch runs. It is wrapped into a full
                // document only after all branches are done.
                StringBuilder sbContent = new StringBuilder("");
                if (scanDetectionObject.ObjectType == ScanDetectionObject.ObjectTypes.File)
                {
                    // A direct cast, so a DetectionObject of another type throws
                    // InvalidCastException here. The outer catch handles it, and no file content
                    // is built.
                    FileObject fileDetectionObject = (FileObject)scanDetectionObject.DetectionObject;
                    if (fileDetectionObject != null)
                    {
                        // A missing scan result is rebuilt from the file path, so Summary, Notes
                        // and Infected can be read below without a null check.
                        if (fileDetectionObject.ScanObject == null)
                            fileDetectionObject.ScanObject = new ScanObject(fileDetectionObject.FilePath);
                        FileObjectResources fileResources = null;
                        int fileResourceTotalCount = 0;
                        // Resources are gathered only when there is at least one ASEP entry.
                        // Otherwise the count stays 0, the subheader gets no resource suffix and
                        // the "Startable with Windows" block is skipped.
                        if (ASEPs != null && ASEPs.Count > 0)
                        {
                            fileResources = new FileObjectResources(fileDetectionObject, ASEPs);
                            if (fileResources != null)
                                fileResourceTotalCount = fileResources.TotalCount;
                        }
                        List<int> pidsFromPath = null;
                        // PIDs are looked up only for items not yet removed whose path ends in
                        // "PathDynamic", compared without case. A non-empty result later adds the
                        // "Hibernated" prefix and a process row.
                        if (!isRemoved && fileDetectionObject.FilePath.EndsWith("PathDynamic", StringComparison.OrdinalIgnoreCase))
                            pidsFromPath = ProcessesUtils.getPIDsFromFilePath(fileDetectionObject.FilePath);
                        string summary = fileDetectionObject.ScanObject.Summary;
                        // An empty scan summary falls back to the text from Decription_Suggestion,
                        // so the header is not left blank.
                        if (summary.Length == 0)
                            summary = Decription_Suggestion(fileDetectionObject, scanDetectionObject);
                        itemHeader = summary;
                        // With DetectionName "X", FileName "a.exe" and 3 resources, this gives "X
                        // - a.exe (3 Resources)". One resource gives "(1 Resource)", and no
                        // resources gives no bracket. With an empty DetectionName the result
                        // starts at the file name: "a.exe (3 Resources)".
                        itemSubHeader = scanDetectionObject.DetectionName.Length > 0 ? scanDetectionObject.DetectionName + " - " + fileDetectionObject.FileName + (fileResourceTotalCount > 0 ? " (" + fileResourceTotalCount.ToString() + (fileResourceTotalCount == 1 ? " Resource)" : " Resources)") : "") : fileDetectionObject.FileName + (fileResourceTotalCount > 0 ? " (" + fileResourceTotalCount.ToString() + (fileResourceTotalCount == 1 ? " Resource)" : " Resources)") : "");
                        // Only one status prefix is added, in precedence order: Removed, then
                        // Pending (safe mode or removal), then Hibernated when a running PID was
                        // found.
                        if (isRemoved)
                            itemSubHeader = Program.LangResources.getString("Removed") + " - " + itemSubHeader;
                        else if (isPendingSafeMode || isPendingRemoval)
                            itemSubHeader = Program.LangResources.getString("Pending") + " - " + itemSubHeader;
                        else if (pidsFromPath != null && pidsFromPath.Count > 0)
                            itemSubHeader = Program.LangResources.getString("Hibernated") + " - " + itemSubHeader;
                        // Icon choice checks file-name matches in a fixed order. The "PathDynamic"
                        // test here is case-sensitive, unlike the EndsWith test above.
                        try
                        {
                            // A non-null ASEPs list uses the ASEP-aware icons. If the list is
                            // non-null but empty and no name matches, the Infected icon is used.
                            if (ASEPs != null)
                            {
                                // Explorer.exe gets the browser-helper icon only when one of the
                                // ASEP entries is named exactly "(Default)". Otherwise it falls
                                // through to the generic ASEP icon.
                                if (fileDetectionObject.FileName.IndexOf("Winlogon.exe", StringComparison.OrdinalIgnoreCase) > -1)
                                    itemIcon = Properties.Resources.winlogonIcon;
                                else if (fileDetectionObject.FileName.IndexOf("PathDynamic", StringComparison.Ordinal) > -1)
                                    itemIcon = Properties.Resources.apiproxyIcon;
                                else if (fileDetectionObject.FileName.IndexOf("Userinit.exe", StringComparison.OrdinalIgnoreCase) > -1)
                                    itemIcon = Properties.Resources.UserinitIcon;
                                else if (fileDetectionObject.FileName.IndexOf("Explorer.exe", StringComparison.OrdinalIgnoreCase) > -1 && ASEPs.Find((ASEPObject ao) => ao.ASEP == "(Default)") != null)
                                    itemIcon = Properties.Resources.bhoIcon;
                                else if (ASEPs.Count > 0)
                                    itemIcon = Properties.Resources.aseps;
                                else
                                    itemIcon = Properties.Resources.Infected;
                            }
                            else if (fileDetectionObject.FileName.IndexOf("Userinit.exe", StringComparison.OrdinalIgnoreCase) > -1)
                                itemIcon = Properties.Resources.UserinitIcon;
                            else if (fileDetectionObject.FileName.IndexOf("PathDynamic", StringComparison.Ordinal) > -1)
                                itemIcon = Properties.Resources.apiproxyIcon;
                            else if (fileDetectionObject.IsMalwareProcess())
                                itemIcon = Properties.Resources.exeWarning32;
                            else
                                itemIcon = IconUtils.fileIcon32x32(fileDetectionObject.FilePath);
                        }
                        catch
                        {
                            // Fallback after any icon failure. The IconUtils call is not guarded
                            // here, so if it throws again the exception reaches the outer catch.
                            itemIcon = fileDetectionObject.FileName.IndexOf("Userinit.exe", StringComparison.OrdinalIgnoreCase) > -1 ? Properties.Resources.UserinitIcon : fileDetectionObject.FileName.IndexOf("PathDynamic", StringComparison.Ordinal) > -1 ? Properties.Resources.apiproxyIcon : IconUtils.fileIcon32x32(fileDetectionObject.FilePath);
                        }
                        // IsUninstaller is called twice; the out value used for display comes from
                        // the second call.
                        string uninstallString = "";
                        // An uninstaller is treated like a lower-risk item, which leaves the
                        // quarantine checkbox disabled when it is created.
                        if (fileDetectionObject.IsUninstaller(out uninstallString))
                        {
                            tenHigherRisk = true;
                        }
                        // Uninstallers show their uninstall string, or the localized "Uninstall"
                        // word when that string is empty, in place of a risk row.
                        if (fileDetectionObject.IsUninstaller(out uninstallString))
                            sbContent.Append(StringUtils.Create_HTMLRow(Program.LangResources.getString("UninstallInformation"), uninstallString.Length > 0 ? uninstallString : Program.LangResources.getString("Uninstall"), ColorTable.HTMLFaceOnWhiteDefault));
                        else
                        {
                            // Maps risk to label and colour: Critical is red, High is orange,
                            // Elevated uses the WannaBe colour. Every other value, including Low
                            // and UsefulProcess, is shown as low risk in blue.
                            if (scanDetectionObject.Risk == ScanObject.Risks.Critical)
                                sbContent.Append(StringUtils.Create_HTMLRow(Program.LangResources.getString("ThreatDetected"), Program.LangResources.getString("CriticalRisk"), ColorTable.HTMLFontRedDefault));
                            else if (scanDetectionObject.Risk == ScanObject.Risks.High)
                                sbContent.Append(StringUtils.Create_HTMLRow(Program.LangResources.getString("ThreatDetected"), Program.LangResources.getString("HighRisk"), ColorTable.HTMLFontOrangeDefault));
                            else if (scanDetectionObject.Risk == ScanObject.Risks.Elevated)
                                sbContent.Append(StringUtils.Create_HTMLRow(Program.LangResources.getString("ThreatDetected"), Program.LangResources.getString("ElevatedRisk"), ColorTable.HTMLFontWannaBeDefault));
                            else
                                sbContent.Append(StringUtils.Create_HTMLRow(Program.LangResources.getString("ThreatDetected"), Program.LangResources.getString("LowRisk"), ColorTable.HTMLFontBlueDefault));
                        }
                        // Only the first PID found is shown, even when the file runs in several
                        // processes.
                        if (pidsFromPath != null && pidsFromPath.Count > 0)
                            sbContent.Append(Program.LangResources.getString("Process information: Executable currently running in an active process with PID: ", false) + pidsFromPath.First().ToString() + "<br/>");
                        // Failures while listing ASEPs are logged and skipped, so the rows built
                        // so far stay and the method continues.
                        try
                        {
                            if (ASEPs != null && ASEPs.Count > 0)
                                foreach (ASEPObject asep in ASEPs)
                                {
                                    // ASEP entries with an empty name are skipped and produce no
                                    // row.
                                    if (asep.ASEP.Length <= 0)
                                        continue;
                                    sbContent.Append(StringUtils.Create_HTMLRow("Scan ASEP", asep.getDescriptionFromASEP(asep.ASEP), ColorTable.HTMLFaceOnWhiteDefault));
                                }
                        }
                        catch (Exception e)
                        {
                            // Logs with the method name so that errors in this section can be
                            // found later.
                            FileLogger.Write("txtLoggerDefault", "ScanResult.cs", "initializeContent", "", e);
                        }
                        // Only one verdict row is added. Scanner notes win over the Infected flag,
                        // which wins over a Suspected or Dropper determination, which wins over
                        // UsefulProcess; other determinations add nothing.
                        if (fileDetectionObject.ScanObject != null)
                        {
                            // Notes are appended as given, followed by a line break.
                            if (fileDetectionObject.ScanObject.Notes.Length > 0)
                                sbContent.Append(StringUtils.Create_HTMLRow(Program.LangResources.getString("Detail"), fileDetectionObject.ScanObject.Notes + "<br/>", ColorTable.HTMLFaceOnWhiteDefault));
                            else if (fileDetectionObject.ScanObject.Infected)
                                sbContent.Append(StringUtils.Create_HTMLRow(Program.LangResources.getString("MalwareDetected"), Program.LangResources.getString("Resource was determined malware based on local content analysis.") + "<br/>", ColorTable.HTMLFontRedDefault));
                            else if (fileDetectionObject.ScanObject.ScanDetermination == ScanObject.ScanDeterminations.Suspected || fileDetectionObject.ScanObject.ScanDetermination == ScanObject.ScanDeterminations.Dropper)
                                sbContent.Append(StringUtils.Create_HTMLRow(Program.LangResources.getString("PotentialMalwareDetected"), Program.LangResources.getString("Resource was determined to have indicators of malware.") + "<br/>", ColorTable.HTMLFontOrangeDefault));
                            else if (fileDetectionObject.ScanObject.ScanDetermination == ScanObject.ScanDeterminations.UsefulProcess)
                                sbContent.Append(StringUtils.Create_HTMLRow(Program.LangResources.getString("MarkedAsProcess"), Program.LangResources.getString("Resource requires authorized use.") + "<br/>", ColorTable.HTMLFontGreenDefault));
                        }
                        // Opens a 275-wide nested table for the location and resource details. The
                        // trailing append after the resource block emits the matching closing
                        // tags.
                        sbContent.Append(StringUtils.Create_HTMLRow("", "", ColorTable.HTMLFaceOnWhiteLight, "<table width=\"275\" valign=\"top\"><tr><td><br/>"));
                        // The path is escaped both inside the href attribute and in the link text,
                        // so characters such as & or quotes cannot break the markup.
                        sbContent.Append(StringUtils.Create_HTMLRow("<b>" + Program.LangResources.getString("Location") + "</b>", "<a href=\"" + StringUtils.Escape_HTML(fileDetectionObject.FilePath) + "\">" + StringUtils.Escape_HTML(fileDetectionObject.FilePath) + "</a>"));
                        // The creation date row appears only when the formatted date is non-empty.
                        if (StringUtils.StringLength(fileDetectionObject.DateCreated(Formats.DateTime)) > 0)
                            sbContent.Append(StringUtils.Create_HTMLRow("<b>" + Program.LangResources.getString("Created") + "</b>", fileDetectionObject.DateCreated(Formats.DateTime), ColorTable.HTMLFaceOnWhiteMedium, "</a>"));
                        // Failures while listing resources are logged, and the closing markup
                        // after this block is still appended.
                        try
                        {
                            if (fileResourceTotalCount > 0 && fileResources != null)
                            {
                                // Opens an inner table whose first cell is 75% wide to hold the
                                // resource list.
                                sbContent.Append(StringUtils.Create_HTMLRow("<b>" + Program.LangResources.getString("Startable with Windows") + "</b>", ColorTable.HTMLFaceOnWhiteDefault, "</a><table><tr valign=\"top\"><td width=\"75%\">"));
                                // One counter is shared by all four resource lists, so at most 16
                                // rows appear in total. An entry is shown while the counter is 0
                                // to 15 before its post-increment. Every entry still increments
                                // the counter, so afterwards it holds the number of entries
                                // visited.
                                int resourceTotalThresholdCount = 0;
                                // Entries are sorted by OrderByRisk and then by path, so the rows
                                // that fit under the cap are the lowest OrderByRisk values.
                                if (fileResources.ResourceObjectFilePaths != null && fileResources.ResourceObjectFilePaths.Count > 0)
                                    foreach (ResourceObjectFilePath file in fileResources.ResourceObjectFilePaths.OrderBy((ResourceObjectFilePath roPath) => roPath.OrderByRisk).ThenBy((ResourceObjectFilePath roPath) => roPath.FilePath))
                                    {
                                        // Counter values 0 to 15 pass, and value 16 and above is
                                        // skipped. For example, the 17th visited entry has counter
                                        // 16 and is not shown.
                                        if (resourceTotalThresholdCount++ > 15)
                                            continue;
                                        sbContent.Append(StringUtils.Create_HTMLRow("<b>", ColorTable.HTMLFaceOnWhiteMedium, "</a>", StringUtils.Escape_HTML(file.FilePath), "<br/>"));
                                    }
                                if (fileResources.ResourceObjectDirectoryPaths != null && fileResources.ResourceObjectDirectoryPaths.Count > 0)
                                    foreach (ResourceObjectDirectoryPath directory in fileResources.ResourceObjectDirectoryPaths.OrderBy((ResourceObjectDirectoryPath roDirectory) => roDirectory.OrderByRisk).ThenBy((ResourceObjectDirectoryPath roDirectory) => roDirectory.DirectoryPath))
                                    {
                                        // Directories continue from the counter the file list
                                        // left. If files already used all 16 slots, no directory
                                        // row appears.
                                        if (resourceTotalThresholdCount++ > 15)
                                            continue;
                                        sbContent.Append(StringUtils.Create_HTMLRow("<b>", ColorTable.HTMLFaceOnWhiteMedium, "</a>", StringUtils.Escape_HTML(directory.DirectoryPath), "<br/>"));
                                    }
                                // Registry keys are sorted by risk, then hive, then key, and shown
                                // as hive\key.
                                if (fileResources.ResourceObjectRegistryKeys != null && fileResources.ResourceObjectRegistryKeys.Count > 0)
                                    foreach (ResourceObjectRegistryKey registryKey in fileResources.ResourceObjectRegistryKeys.OrderBy((ResourceObjectRegistryKey roKey) => roKey.OrderByRisk).ThenBy((ResourceObjectRegistryKey roKey) => roKey.RegHive).ThenBy((ResourceObjectRegistryKey roKey) => roKey.RegKey))
                                    {
                                        if (resourceTotalThresholdCount++ > 15)
                                            continue;
                                        sbContent.Append(StringUtils.Create_HTMLRow("<b>", ColorTable.HTMLFaceOnWhiteMedium, "</a>", StringUtils.Escape_HTML(registryKey.RegHive), "\\", StringUtils.Escape_HTML(registryKey.RegKey), "<br/>"));
                                    }
                                // Registry values are shown as hive\key - value, with each part
                                // escaped.
                                if (fileResources.ResourceObjectRegistryValues != null && fileResources.ResourceObjectRegistryValues.Count > 0)
                                    foreach (ResourceObjectRegistryValue registryValue in fileResources.ResourceObjectRegistryValues.OrderBy((ResourceObjectRegistryValue roValue) => roValue.OrderByRisk).ThenBy((ResourceObjectRegistryValue roValue) => roValue.RegHive).ThenBy((ResourceObjectRegistryValue roValue) => roValue.RegKey))
                                    {
                                        if (resourceTotalThresholdCount++ > 15)
                                            continue;
                                        sbContent.Append(StringUtils.Create_HTMLRow("<b>", ColorTable.HTMLFaceOnWhiteMedium, "</a>", StringUtils.Escape_HTML(registryValue.RegHive), "\\", StringUtils.Escape_HTML(registryValue.RegKey), " - ", StringUtils.Escape_HTML(registryValue.RegValue), "<br/>"));
                                    }
                                // The overflow line appears only when more than 16 entries were
                                // visited. Its number is fileResourceTotalCount minus the visit
                                // counter plus one.
                                if (resourceTotalThresholdCount > 16)
                                    sbContent.Append(StringUtils.Create_HTMLRow(ColorTable.HTMLFaceOnWhiteLight, "", Program.LangResources.getString("Plus another ", false), (fileResourceTotalCount - resourceTotalThresholdCount + 1).ToString(), " " + Program.LangResources.getString("Resources", false)));
                            }
                        }
                        catch (Exception e)
                        {
                            FileLogger.Write("txtLoggerDefault", "ScanResult.cs", "initializeContent", "", e);
                        }
                        // Appended even when the resource block was skipped or threw, so the
                        // details fragment always ends with this closing markup.
                        sbContent.Append(StringUtils.Create_HTMLRow("", ColorTable.HTMLFaceOnWhiteLight, "</td></tr></table></td></tr></table>"));
                    }
                    else if (isRemoved)
                    {
                        // The file object is gone and the item counts as removed. The header comes
                        // from the detection name, or from the file-name part of the stored path
                        // when that name is empty.
                        itemHeader = scanDetectionObject.DetectionName.Length > 0 ? scanDetectionObject.DetectionName : StringUtils.GetFileName(scanDetectionObject.DetectionObjectPath);
                        itemSubHeader = StringUtils.Escape_HTML(scanDetectionObject.DetectionObjectPath);
                        // The icon is chosen from the stored path: Userinit, then case-sensitive
                        // PathDynamic, then the file's own icon.
                        itemIcon = scanDetectionObject.DetectionObjectPath.IndexOf("Userinit.exe", StringComparison.OrdinalIgnoreCase) > -1 ? Properties.Resources.UserinitIcon : scanDetectionObject.DetectionObjectPath.IndexOf("PathDynamic", StringComparison.Ordinal) > -1 ? Properties.Resources.apiproxyIcon : IconUtils.fileIcon32x32(scanDetectionObject.DetectionObjectPath);
                        string removedQuarantineThreat = "";
                        rsEngine.Quarantine.QuarantineItem qitem = null;
                        // isQuarantined returns through its out parameter a value that is then
                        // used as an MD5 key. An empty value skips the quarantine lookup, and the
                        // item is reported as manually removed.
                        rsEngine.Quarantine.isQuarantined(scanDetectionObject.DetectionObjectPath, out removedQuarantineThreat, false);
                        if (removedQuarantineThreat.Length > 0)
                            qitem = (rsEngine.Quarantine.QuarantineItem)rsEngine.Quarantine.GetItemFromMd5(removedQuarantineThreat, true);
                        // A found quarantine record changes the prefix to "Quarantined" and adds a
                        // row showing the quarantine date.
                        if (qitem != null)
                        {
                            itemSubHeader = Program.LangResources.getString("Quarantined") + " - " + itemSubHeader;
                            sbContent.Append(StringUtils.Create_HTMLRow("<b>" + Program.LangResources.getString("Reason") + "</b>", DateUtils.DateToString(Program.oResourceManager, qitem.Date, true), ColorTable.HTMLFaceOnWhiteMedium, "</a>"));
                        }
                        else
                        {
                            itemSubHeader = Program.LangResources.getString("Removed") + " - " + itemSubHeader;
                            sbContent.Append(StringUtils.Create_HTMLRow("<b>Status</b>", "Resource was manually removed.", ColorTable.HTMLFaceOnWhiteMedium, "</a>"));
                        }
                    }
                    else
                    {
                        // A null file object on an item not marked removed is still labelled
                        // "Removed", and no detail rows are added.
                        itemHeader = scanDetectionObject.DetectionName.Length > 0 ? scanDetectionObject.DetectionName : StringUtils.GetFileName(scanDetectionObject.DetectionObjectPath);
                        itemSubHeader = Program.LangResources.getString("Removed") + " - " + StringUtils.Escape_HTML(scanDetectionObject.DetectionObjectPath);
                    }
                }
                else if (scanDetectionObject.ObjectType == ScanDetectionObject.ObjectTypes.Program)
                {
                    // Fully qualified so it refers to the engine's program type, not the Program
                    // class used here for LangResources and oResourceManager.
                    rsEngine.ProgramsManager.Program programDetectionObject = (rsEngine.ProgramsManager.Program)scanDetectionObject.DetectionObject;
                    // The present-program layout needs both a non-removed item and a non-null
                    // program object; otherwise the removed layout below runs.
                    if (!isRemoved && programDetectionObject != null)
                    {
                        itemHeader = scanDetectionObject.DetectionName.Length > 0 ? scanDetectionObject.DetectionName : programDetectionObject.DisplayName;
                        // If the header equals the display name, the suffix is " Publisher - P"
                        // when a publisher P exists and empty otherwise. If the header differs,
                        // which happens when DetectionName was used, the suffix is the escaped
                        // display name.
                        itemSubHeader = Program.LangResources.getString("Program Accessed by Malware") + " - " + (StringUtils.isStringMatch(itemHeader, programDetectionObject.DisplayName) ? (StringUtils.StringLength(programDetectionObject.Publisher) > 0 ? " Publisher - " + StringUtils.Escape_HTML(programDetectionObject.Publisher) : "") : StringUtils.Escape_HTML(programDetectionObject.DisplayName));
                        // A null image is allowed here; the empty-header fallback and the icon
                        // resize both handle a null icon.
                        itemIcon = programDetectionObject.getLargestImage() != null ? programDetectionObject.getLargestImage() : null;
                        // Same risk tiers as for files, but every tier uses the medium face colour
                        // instead of a per-risk colour.
                        if (scanDetectionObject.Risk == ScanObject.Risks.Critical)
                            sbContent.Append(StringUtils.Create_HTMLRow("<b>" + Program.LangResources.getString("ThreatDetected") + "</b>", ColorTable.HTMLFaceOnWhiteMedium, "</a>", Program.LangResources.getString("CriticalRisk")));
                        else if (scanDetectionObject.Risk == ScanObject.Risks.High)
                            sbContent.Append(StringUtils.Create_HTMLRow("<b>" + Program.LangResources.getString("ThreatDetected") + "</b>", ColorTable.HTMLFaceOnWhiteMedium, "</a>", Program.LangResources.getString("HighRisk")));
                        else if (scanDetectionObject.Risk == ScanObject.Risks.Elevated)
                            sbContent.Append(StringUtils.Create_HTMLRow("<b>" + Program.LangResources.getString("ThreatDetected") + "</b>", ColorTable.HTMLFaceOnWhiteMedium, "</a>", Program.LangResources.getString("ElevatedRisk")));
                        else
                            sbContent.Append(StringUtils.Create_HTMLRow("<b>" + Program.LangResources.getString("ThreatDetected") + "</b>", ColorTable.HTMLFaceOnWhiteMedium, "</a>", Program.LangResources.getString("LowRisk")));
                        if (StringUtils.StringLength(programDetectionObject.Notes) > 0)
                            sbContent.Append(StringUtils.Create_HTMLRow("<b>" + Program.LangResources.getString("Detail") + "</b>", StringUtils.Escape_HTML(programDetectionObject.Notes), ColorTable.HTMLFaceOnWhiteDefault));
                        if (DateUtils.isValidDateTime(programDetectionObject.InstallDate))
                            sbContent.Append(StringUtils.Create_HTMLRow("<b>" + Program.LangResources.getString("InstallDate") + "</b>", DateUtils.DateToString(Program.oResourceManager, programDetectionObject.InstallDate, false), ColorTable.HTMLFaceOnWhiteDefault));
                        if (StringUtils.StringLength(programDetectionObject.URLInfoAbout) > 0)
                            sbContent.Append(StringUtils.Create_HTMLRow("<b>URL</b>", StringUtils.Escape_HTML(programDetectionObject.URLInfoAbout), ColorTable.HTMLFaceOnWhiteDefault));
                        // The install folder is shown only when its path is longer than 10
                        // characters, so very short values are left out.
                        if (StringUtils.StringLength(programDetectionObject.InstallLocation) > 10)
                            sbContent.Append(StringUtils.Create_HTMLRow("<b>" + Program.LangResources.getString("Folder") + "</b>", StringUtils.Escape_HTML(programDetectionObject.InstallLocation), ColorTable.HTMLFaceOnWhiteMedium, "</a>"));
                        if (StringUtils.StringLength(programDetectionObject.ExeFilePath) > 0)
                            sbContent.Append(StringUtils.Create_HTMLRow("<b>" + Program.LangResources.getString("Executable") + "</b>", StringUtils.Escape_HTML(programDetectionObject.ExeFilePath), ColorTable.HTMLFaceOnWhiteMedium, "</a>"));
                        // Detected files take priority. The full file list is shown only when no
                        // detected files were recorded.
                        if (programDetectionObject.FilesDetected.Count() > 0)
                        {
                            // The "s" is appended only when the count is not 1: a count of 1 reads
                            // "1 File Detected", a count of 3 reads "3 Files Detected".
                            sbContent.Append(StringUtils.Create_HTMLRow("<b>", ColorTable.HTMLFaceOnWhiteDefault, StringUtils.Escape_HTML(programDetectionObject.FilesDetected.Count().ToString()), " " + Program.LangResources.getString("File"), programDetectionObject.FilesDetected.Count() == 1 ? "" : Program.LangResources.getString("s", false), " " + Program.LangResources.getString("Detected"), "</b>"));
                            int fileDetectionTotalCount = 0;
                            foreach (string file in programDetectionObject.FilesDetected)
                            {
                                // Up to 21 entries are listed (counter 0 to 20). For example, with
                                // 30 files the 22nd entry leaves the counter at 22 after its
                                // increment, and the summary reports 30 - 22 + 1 = 9 more, which
                                // matches entries 22 to 30.
                                if (fileDetectionTotalCount++ <= 20)
                                {
                                    sbContent.Append(StringUtils.Create_HTMLRow("<b>", ColorTable.HTMLFaceOnWhiteMedium, "</a>", StringUtils.Escape_HTML(file), "<br/>"));
                                    continue;
                                }
                                sbContent.Append(StringUtils.Create_HTMLRow("<b>", ColorTable.HTMLFaceOnWhiteDefault, Program.LangResources.getString("Plus another ", false), (programDetectionObject.FilesDetected.Count() - fileDetectionTotalCount + 1).ToString(), " " + Program.LangResources.getString("Detected", false), " ", Program.LangResources.getString("in", false), " <i>" + StringUtils.Escape_HTML(programDetectionObject.InstallLocation) + "</i>.", "</b>"));
                                break;
                            }
                        }
                        else if (programDetectionObject.Files.Count() > 0)
                        {
                            // Same plural rule as the detected-files header, labelled "Found".
                            sbContent.Append(StringUtils.Create_HTMLRow("<b>", ColorTable.HTMLFaceOnWhiteMedium, StringUtils.Escape_HTML(programDetectionObject.Files.Count().ToString()), " " + Program.LangResources.getString("File"), programDetectionObject.Files.Count() == 1 ? "" : Program.LangResources.getString("s", false), " Found</b>"));
                            int fileTotalCount = 0;
                            foreach (string file in programDetectionObject.Files)
                            {
                                // Up to 12 entries are listed (counter 0 to 11). For example, with
                                // 20 files the 13th entry leaves the counter at 13, and the
                                // summary reports 20 - 13 + 1 = 8 more.
                                if (fileTotalCount++ <= 11)
                                {
                                    sbContent.Append(StringUtils.Create_HTMLRow("", ColorTable.HTMLFaceOnWhiteMedium, "</a>", StringUtils.Escape_HTML(file), "<br/>"));
                                    continue;
                                }
                                sbContent.Append(StringUtils.Create_HTMLRow("<b>", ColorTable.HTMLFaceOnWhiteDefault, Program.LangResources.getString("Plus another ", false), (programDetectionObject.Files.Count() - fileTotalCount + 1).ToString(), " " + Program.LangResources.getString("Found", false), " ", Program.LangResources.getString("in", false), " <i>" + StringUtils.Escape_HTML(programDetectionObject.InstallLocation) + "</i>.", "</b>"));
                                break;
                            }
                        }
                        // Closes the program details block after the file list.
                        sbContent.Append(StringUtils.Create_HTMLRow("", ColorTable.HTMLFaceOnWhiteLight, "<br/></a>"));
                        sbContent.Append("</table>");
                    }
                    else
                    {
                        // Runs for a removed item or a null program object. Setting isRemoved here
                        // also hides the quarantine checkbox and shrinks the icon further down.
                        itemHeader = scanDetectionObject.DetectionName;
                        itemSubHeader = Program.LangResources.getString("Program Removed");
                        itemIcon = Properties.Resources.programsIcon;
                        sbContent.Append(StringUtils.Create_HTMLRow("<b>" + Program.LangResources.getString("Status") + "</b>", "Program was removed.", ColorTable.HTMLFaceOnWhiteMedium, "</a>"));
                        isRemoved = true;
                    }
                }
                else if (scanDetectionObject.ObjectType == ScanDetectionObject.ObjectTypes.Service)
                {
                    // The present-service layout needs a non-removed item and a non-null detection
                    // object.
                    if (!isRemoved && scanDetectionObject.DetectionObject != null)
                    {
                        itemHeader = scanDetectionObject.DetectionName.Length > 0 ? scanDetectionObject.DetectionName : scanDetectionObject.DetectionObjectPath;
                        // When the header equals the path, the suffix is empty and the subheader
                        // is just the "Malware Found - " text. Otherwise the path follows after a
                        // second " - ".
                        itemSubHeader = Program.LangResources.getString("Malware Found") + " - " + (!StringUtils.isStringMatch(itemHeader, scanDetectionObject.DetectionObjectPath) ? " - " + scanDetectionObject.DetectionObjectPath : "");
                        try
                        {
                            // Opens a full-width table that the two appends at the end of this
                            // block close.
                            sbContent.Append("<table width=\"100%\">");
                            sbContent.Append(StringUtils.Create_HTMLRow("<b>" + Program.LangResources.getString("ThreatDetected") + "</b>", ColorTable.HTMLFaceOnWhiteMedium, "</a>", Program.LangResources.getString("Malware Found")));
                            itemIcon = Properties.Resources.thumbIcon;
                            // Certificate rows are added only when the detection object is an
                            // X509Certificate2. Friendly name, issuer and effective date each
                            // appear only when non-empty.
                            if (scanDetectionObject.DetectionObject is X509Certificate2)
                            {
                                X509Certificate2 cert = (X509Certificate2)scanDetectionObject.DetectionObject;
                                if (StringUtils.StringLength(SecurityUtils.GetFriendlyName(cert)) > 0)
                                    sbContent.Append(StringUtils.Create_HTMLRow("<b>", ColorTable.HTMLFaceOnWhiteMedium, StringUtils.Escape_HTML(SecurityUtils.GetFriendlyName(cert)), "</a>"));
                                if (StringUtils.StringLength(SecurityUtils.GetIssuerFriendlyName(cert)) > 0)
                                    sbContent.Append(StringUtils.Create_HTMLRow("Issued By", ColorTable.HTMLFaceOnWhiteMedium, StringUtils.Escape_HTML(SecurityUtils.GetIssuerFriendlyName(cert)), "</a>"));
                                if (StringUtils.StringLength(SecurityUtils.GetEffectiveDate(cert)) > 0)
                                    sbContent.Append(StringUtils.Create_HTMLRow("Issued On", ColorTable.HTMLFaceOnWhiteMedium, SecurityUtils.GetEffectiveDate(cert), "</a>"));
                            }
                            sbContent.Append(StringUtils.Create_HTMLRow("", ColorTable.HTMLFaceOnWhiteLight, "<br/></a>"));
                            sbContent.Append("</table>");
                        }
                        catch (Exception e)
                        {
                            // On failure the icon may stay unset, and the empty-header and icon
                            // steps below still run.
                            FileLogger.Write("txtLoggerDefault", "ScanResult.cs", "initializeContent", "", e);
                        }
                    }
                    else
                    {
                        // Removed-service layout. It keeps the same header and subheader rules as
                        // the present case and marks the item removed.
                        itemHeader = StringUtils.StringLength(scanDetectionObject.DetectionName) > 0 ? scanDetectionObject.DetectionName : scanDetectionObject.DetectionObjectPath;
                        itemSubHeader = Program.LangResources.getString("Malware Found") + " - " + (!StringUtils.isStringMatch(itemHeader, scanDetectionObject.DetectionObjectPath) ? " - " + scanDetectionObject.DetectionObjectPath : "");
                        itemIcon = Properties.Resources.thumbIcon;
                        sbContent.Append(StringUtils.Create_HTMLRow("", ColorTable.HTMLFaceOnWhiteLight, "<br/></table>"));
                        isRemoved = true;
                    }
                }
                else if (scanDetectionObject.ObjectType == ScanDetectionObject.ObjectTypes.InternetService)
                {
                    // A direct cast, so a detection object of another type throws and goes to the
                    // outer catch.
                    ScanDetectionObject.DetectionBrowserObject internetBrowser = (ScanDetectionObject.DetectionBrowserObject)scanDetectionObject.DetectionObject;
                    if (!isRemoved && internetBrowser != null)
                    {
                        try
                        {
                            // The action type is added after a colon only when it is longer than 2
                            // characters.
                            itemHeader = KnownBrowsers.getDescription(internetBrowser.Browser) + " " + internetBrowser.DisplayName + (StringUtils.StringLength(internetBrowser.getBrowserActionType()) > 2 ? ": " + internetBrowser.getBrowserActionType() : "");
                            itemSubHeader = scanDetectionObject.DetectionName;
                            sbContent.Append(StringUtils.Create_HTMLRow("<b>" + Program.LangResources.getString("ThreatDetected") + "</b>", KnownBrowsers.getDescription(internetBrowser.Browser) + " " + internetBrowser.DisplayName, ColorTable.HTMLFaceOnWhiteMedium, "</a>"));
                            sbContent.Append(StringUtils.Create_HTMLRow("<b>Actions Taken</b>", internetBrowser.DisplayName, ColorTable.HTMLFaceOnWhiteMedium, "</a>"));
                            // Two display names get an extra explanatory row: one for a blocked
                            // malicious site and one for the script tracker. Other names get none.
                            if (StringUtils.isStringMatch(internetBrowser.DisplayName, "Malicious Site Blocked"))
                                sbContent.Append(StringUtils.Create_HTMLRow(Program.LangResources.getString("InternetExplorer") + " " + Program.LangResources.getString("SiteBlockedWhy", false), ColorTable.HTMLFaceOnWhiteMedium, "</a>"));
                            else if (StringUtils.isStringMatch(internetBrowser.DisplayName, "Initial Script Tracker"))
                                sbContent.Append(StringUtils.Create_HTMLRow("Some plugins can give third-parties access to your computer.", ColorTable.HTMLFaceOnWhiteMedium, "</a>"));
                            // The URL row is added only for URLs longer than 2 characters, and the
                            // URL is escaped.
                            if (StringUtils.StringLength(internetBrowser.URL) > 2)
                                sbContent.Append(StringUtils.Create_HTMLRow("<b>URL</b>", StringUtils.Escape_HTML(internetBrowser.URL), ColorTable.HTMLFaceOnWhiteDefault));
                            // Each known browser gets its own icon. Any other browser value gets
                            // the recycle icon.
                            switch (internetBrowser.Browser)
                            {
                                case WebBrowsers.InternetExplorer:
                                    itemIcon = Properties.Resources.bhoIcon;
                                    break;
                                case WebBrowsers.Firefox:
                                    itemIcon = Properties.Resources.firefoxIcon;
                                    break;
                                case WebBrowsers.Edge:
                                    itemIcon = Properties.Resources.edgeIcon;
                                    break;
                                case WebBrowsers.Chrome:
                                    itemIcon = Properties.Resources.chromeIcon;
                                    break;
                                default:
                                    itemIcon = Properties.Resources.recycleIcon;
                                    break;
                            }
                            sbContent.Append(StringUtils.Create_HTMLRow("", ColorTable.HTMLFaceOnWhiteLight, "<br/></a>"));
                            sbContent.Append("</table>");
                        }
                        catch (Exception e)
                        {
                            FileLogger.Write("txtLoggerDefault", "ScanResult.cs", "initializeContent", "", e);
                        }
                    }
                    else
                    {
                        // Removed browser item. The header follows the same rule as above, and
                        // setting isRemoved hides the checkbox.
                        itemHeader = KnownBrowsers.getDescription(internetBrowser.Browser) + " " + internetBrowser.DisplayName + (StringUtils.StringLength(internetBrowser.getBrowserActionType()) > 2 ? ": " + internetBrowser.getBrowserActionType() : "");
                        itemSubHeader = Program.LangResources.getString("Removed") + " - " + scanDetectionObject.DetectionName;
                        itemIcon = Properties.Resources.recycleIcon;
                        sbContent.Append(StringUtils.Create_HTMLRow("<b>Status</b>", KnownBrowsers.getDescription(internetBrowser.Browser) + " " + internetBrowser.DisplayName, ColorTable.HTMLFaceOnWhiteMedium, "</a>"));
                        isRemoved = true;
                    }
                }
                else if (scanDetectionObject.ObjectType == ScanDetectionObject.ObjectTypes.ExeProcess)
                {
                    // A direct cast to RiskObject. A wrong type throws and goes to the outer
                    // catch.
                    RiskObject detectionObjectProcess = (RiskObject)scanDetectionObject.DetectionObject;
                    if (!isRemoved && detectionObjectProcess != null)
                    {
                        // The process's own display and detection names are used only when both
                        // are non-empty. Otherwise the header comes from the detection name or
                        // path, and the subheader is blank.
                        if (StringUtils.StringLength(detectionObjectProcess.DetectionName) > 0 && StringUtils.StringLength(detectionObjectProcess.DisplayName) > 0)
                        {
                            itemHeader = detectionObjectProcess.DisplayName;
                            itemSubHeader = detectionObjectProcess.DetectionName;
                        }
                        else
                        {
                            itemHeader = scanDetectionObject.DetectionName.Length > 0 ? scanDetectionObject.DetectionName : scanDetectionObject.DetectionObjectPath;
                            itemSubHeader = "";
                        }
                        sbContent.Append(StringUtils.Create_HTMLRow("<b>" + Program.LangResources.getString("ThreatDetected") + "</b>", scanDetectionObject.DetectionName, "</a>"));
                        // The process description is escaped when present. The fallback detail row
                        // reuses the detection name, as given.
                        if (StringUtils.StringLength(detectionObjectProcess.Description) > 0)
                            sbContent.Append(StringUtils.Create_HTMLRow("<b>" + Program.LangResources.getString("Detail") + "</b>", StringUtils.Escape_HTML(detectionObjectProcess.Description), ColorTable.HTMLFaceOnWhiteDefault));
                        else
                            sbContent.Append(StringUtils.Create_HTMLRow("<b>" + Program.LangResources.getString("Detail") + "</b>", scanDetectionObject.DetectionName, ColorTable.HTMLFaceOnWhiteMedium));
                        // An empty ID gives the plain recycle icon; any other ID gives the
                        // infected recycle icon.
                        if (StringUtils.isStringMatch(detectionObjectProcess.ID, ""))
                            itemIcon = Properties.Resources.recycleIcon;
                        else
                            itemIcon = Properties.Resources.infectedRecycle;
                        sbContent.Append(StringUtils.Create_HTMLRow("", ColorTable.HTMLFaceOnWhiteLight, "<br/></a></table>"));
                    }
                    else
                    {
                        // Removed process layout, which marks the item removed so the checkbox is
                        // hidden below.
                        itemHeader = scanDetectionObject.DetectionName;
                        itemSubHeader = Program.LangResources.getString("Removed") + " - " + scanDetectionObject.DetectionName;
                        itemIcon = Properties.Resources.infectedRecycle;
                        sbContent.Append(StringUtils.Create_HTMLRow("<b>Status</b>", "" + scanDetectionObject.DetectionName + " " + Program.LangResources.getString("Process Removed") + ".", ColorTable.HTMLFaceOnWhiteMedium));
                        isRemoved = true;
                    }
                }
                // Fallback for any branch that left the header empty, including an object type not
                // handled above. The subheader falls back to the object type's enum name only when
                // it is empty too.
                if (StringUtils.StringLength(itemHeader) == 0)
                {
                    itemHeader = scanDetectionObject.DetectionName.Length > 0 ? scanDetectionObject.DetectionName : scanDetectionObject.DetectionObjectPath;
                    if (StringUtils.StringLength(itemSubHeader) == 0)
                        itemSubHeader = scanDetectionObject.ObjectType.ToString();
                }
                try
                {
                    // Removed items get a 24x24 icon. A resize failure is ignored, and the
                    // original icon is kept.
                    if (isRemoved && itemIcon != null)
                        itemIcon = ResizeImage.FromImage(itemIcon, 24, 24);
                }
                catch { }
                // Wraps the collected rows into the full HTML document stored for the details
                // view.
                htmlDetailsContent = StringUtils.Create_HTML(Program.oResourceManager, sbContent.ToString(), "", ColorTable.HTMLFaceOnWhiteDefault);
                // The checkbox is created only once, so calling this again does not add a second
                // control. Its Enabled state comes from tenHigherRisk only at creation; later
                // calls do not update it from that flag.
                if (ckQuarantine == null)
                {
                    this.ckQuarantine = new rsUICtls.BaseControls.CheckBox();
                    this.ckQuarantine.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
                    this.ckQuarantine.Checked = false;
                    this.ckQuarantine.CheckedChanged += ckQuarantine_CheckedChanged;
                    this.ckQuarantine.Enabled = !tenHigherRisk;
                    this.ckQuarantine.Location = new Point(279, 19);
                    this.ckQuarantine.Size = new Size(16, 16);
                    this.Controls.Add(this.ckQuarantine);
                    this.ckQuarantine.Visible = true;
                }
                // Removed, pending-removal and pending-safe-mode items hide and disable the
                // checkbox. Nothing here makes it visible or enabled again.
                if (ckQuarantine != null)
                {
                    if (isRemoved)
                    {
                        this.ckQuarantine.Enabled = false;
                        this.ckQuarantine.Visible = false;
                    }
                    if (isPendingRemoval)
                    {
                        this.ckQuarantine.Enabled = false;
                        this.ckQuarantine.Visible = false;
                    }
                    if (isPendingSafeMode)
                    {
                        this.ckQuarantine.Enabled = false;
                        this.ckQuarantine.Visible = false;
                    }
                    // The tooltip is set only when a non-empty tooltip text was supplied.
                    if (StringUtils.StringLength(tooltipCkQuarantine) > 0)
                        toolTip.SetToolTip(this.ckQuarantine, tooltipCkQuarantine);
                }
            }
            catch (Exception e)
            {
                // Catches anything thrown above, including cast failures, and logs it so the
                // finally block can still render the control.
                FileLogger.Write("txtLoggerDefault", "ScanResult.cs", "initializeContent", "", e);
            }
            finally
            {
                // Always runs, so the control is refreshed and didLoad is set even when building
                // the content failed part way.
                RefreshContent(true);
                updateUI();
                didLoad = true;
            }
        }
    }
}
