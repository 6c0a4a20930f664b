/*
 * Builds a one-line, human-readable description for a scanned file object shown in the UI. If the
 * file's scan already carries a summary, it returns an empty string. Otherwise it picks a message
 * from the highest-priority autostart entry type linked to the file, then adds an infection suffix
 * or a detection-prefix label, and a browser extension name where one applies. When no autostart
 * message fits, it falls back to installer, script or generic risk-level wording. A recognised
 * signer group is put in front last, and every failure is either logged or swallowed, so the
 * method always returns a string.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.Collections.Generic;
using Symetra.rsEngine;
using Symetra.rsEngine.Utilities;
using Symetra.rsEngine.Utilities.WebBrowserUtils;
namespace Symetra.rsUI
{
    /// <summary>
    /// Static helpers for the UI layer; the only member here is getFileDescription, which reads
    /// FileObject, ASEPObject and scan data, and the rsUISystemMessages string resources.
    /// </summary>
    internal class Common
    {
        #region Public Methods
        /// <summary>
        /// Stopping inlining keeps MethodBase.GetCurrentMethod() in the catch handlers pointing at
        /// this method, so logged errors carry its own name and declaring type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string getFileDescription(object dbObject, List<ASEPObject> dbAutoStartEntries)
        {
            // An empty string means "no description yet" at every later stage, and it is also what
            // the caller gets for a null object or a file whose scan already has a summary.
            string description = "";
            try
            {
                // A null object skips all work and falls straight through to return the empty
                // string.
                if (dbObject != null)
                {
                    // A non-empty scan summary makes this method return "" at once, so none of the
                    // autostart, fallback or signer steps run for such files.
                    if (((FileObject)dbObject).ScanObject != null && ((FileObject)dbObject).ScanObject.Summary.Length > 0)
                        return description;
                    try
                    {
                        if (dbAutoStartEntries != null && dbAutoStartEntries.Count > 0)
                        {
                            const string debugCode = "dbg.";
                            bool hasExplorerDebugDirective = ((FileObject)dbObject).ScanObject.DetectionName.StartsWith(debugCode, StringComparison.OrdinalIgnoreCase);
                            bool hasIexploreDebugDirective = ((FileObject)dbObject).ScanObject.DetectionName.StartsWith("iek.", StringComparison.OrdinalIgnoreCase);

                            // The checks run in this fixed order, and each Find scans the whole
                            // list, so the first matching type in the chain wins, not the first
                            // entry in the list. For example, a list holding a RUN_KEY entry
                            // followed by a SERVICE entry gives Common2, because SERVICE is tested
                            // earlier. Several types share one message, such as Common0 and
                            // Common17. A list whose types are all outside this chain leaves
                            // description empty.
                            if (dbAutoStartEntries.Find(delegate (ASEPObject aseo) { return aseo.Type == ASEPObject.ASEPObjectType.SHELL; }) != null)
                                description = rsUISystemMessages.Common0;
                            else if (dbAutoStartEntries.Find(delegate (ASEPObject aseo) { return aseo.Type == ASEPObject.ASEPObjectType.BHO; }) != null)
                                description = rsUISystemMessages.Common0;
                            else if (dbAutoStartEntries.Find(delegate (ASEPObject aseo) { return aseo.Type == ASEPObject.ASEPObjectType.SERVICE; }) != null)
                                description = rsUISystemMessages.Common2;
                            else if (dbAutoStartEntries.Find(delegate (ASEPObject aseo) { return aseo.Type == ASEPObject.ASEPObjectType.TASK; }) != null)
                                description = rsUISystemMessages.Common3;
                            else if (dbAutoStartEntries.Find(delegate (ASEPObject aseo) { return aseo.Type == ASEPObject.ASEPObjectType.WMI_TASK; }) != null)
                                description = rsUISystemMessages.Common3;
                            else if (dbAutoStartEntries.Find(delegate (ASEPObject aseo) { return aseo.Type == ASEPObject.ASEPObjectType.RUN_KEY; }) != null)
                                description = rsUISystemMessages.Common0;
                            else if (dbAutoStartEntries.Find(delegate (ASEPObject aseo) { return aseo.Type == ASEPObject.ASEPObjectType.IMAGE_HOOKS_KEY; }) != null)
                                description = rsUISystemMessages.Common4;
                            else if (dbAutoStartEntries.Find(delegate (ASEPObject aseo) { return aseo.Type == ASEPObject.ASEPObjectType.WINLOGON; }) != null)
                                description = rsUISystemMessages.Common0;
                            else if (dbAutoStartEntries.Find(delegate (ASEPObject aseo) { return aseo.Type == ASEPObject.ASEPObjectType.EXECUTABLE; }) != null)
                                description = rsUISystemMessages.Common0;
                            else if (dbAutoStartEntries.Find(delegate (ASEPObject aseo) { return aseo.Type == ASEPObject.ASEPObjectType.RUN_SERVICES; }) != null)
                                description = rsUISystemMessages.Common0;
                            else if (dbAutoStartEntries.Find(delegate (ASEPObject aseo) { return aseo.Type == ASEPObject.ASEPObjectType.EXTENSIONS; }) != null)
                                description = rsUISystemMessages.Common31;
                            else if (dbAutoStartEntries.Find(delegate (ASEPObject aseo) { return aseo.Type == ASEPObject.ASEPObjectType.APPINIT_DLLS; }) != null)
                                description = rsUISystemMessages.Common5;
                            else if (dbAutoStartEntries.Find(delegate (ASEPObject aseo) { return aseo.Type == ASEPObject.ASEPObjectType.STYLER; }) != null)
                                description = rsUISystemMessages.Common7;
                            else if (dbAutoStartEntries.Find(delegate (ASEPObject aseo) { return aseo.Type == ASEPObject.ASEPObjectType.SAFE_BOOT; }) != null)
                                description = rsUISystemMessages.Common8;
                            else if (dbAutoStartEntries.Find(delegate (ASEPObject aseo) { return aseo.Type == ASEPObject.ASEPObjectType.BROWSER_EXTENSION; }) != null)
                                description = rsUISystemMessages.Common19;
                            else if (dbAutoStartEntries.Find(delegate (ASEPObject aseo) { return aseo.Type == ASEPObject.ASEPObjectType.PROTOCOL; }) != null)
                                description = rsUISystemMessages.Common10;
                            else if (dbAutoStartEntries.Find(delegate (ASEPObject aseo) { return aseo.Type == ASEPObject.ASEPObjectType.FILTERS; }) != null)
                                description = rsUISystemMessages.Common11;
                            else if (dbAutoStartEntries.Find(delegate (ASEPObject aseo) { return aseo.Type == ASEPObject.ASEPObjectType.BROWSER_OBJECT; }) != null)
                                description = rsUISystemMessages.Common12;
                            else if (dbAutoStartEntries.Find(delegate (ASEPObject aseo) { return aseo.Type == ASEPObject.ASEPObjectType.PH; }) != null)
                                description = rsUISystemMessages.Common14;
                            else if (dbAutoStartEntries.Find(delegate (ASEPObject aseo) { return aseo.Type == ASEPObject.ASEPObjectType.PH_HOST_X32; }) != null)
                                description = rsUISystemMessages.Common15;
                            else if (dbAutoStartEntries.Find(delegate (ASEPObject aseo) { return aseo.Type == ASEPObject.ASEPObjectType.KN; }) != null)
                                description = rsUISystemMessages.Common16;
                            else if (dbAutoStartEntries.Find(delegate (ASEPObject aseo) { return aseo.Type == ASEPObject.ASEPObjectType.PH_HOST; }) != null)
                                description = rsUISystemMessages.Common14;
                            else if (dbAutoStartEntries.Find(delegate (ASEPObject aseo) { return aseo.Type == ASEPObject.ASEPObjectType.HIJACK; }) != null)
                                description = rsUISystemMessages.Common17;
                            else if (dbAutoStartEntries.Find(delegate (ASEPObject aseo) { return aseo.Type == ASEPObject.ASEPObjectType.PROCESS_MODULE; }) != null)
                                description = rsUISystemMessages.Common17;
                            else if (dbAutoStartEntries.Find(delegate (ASEPObject aseo) { return aseo.Type == ASEPObject.ASEPObjectType.CLASS; }) != null)
                                description = rsUISystemMessages.Common17;
                            else if (dbAutoStartEntries.Find(delegate (ASEPObject aseo) { return aseo.Type == ASEPObject.ASEPObjectType.EXCLUDE; }) != null)
                                description = rsUISystemMessages.Common17;
                            else if (dbAutoStartEntries.Find(delegate (ASEPObject aseo) { return aseo.Type == ASEPObject.ASEPObjectType.GPO_SCRIPTS; }) != null)
                                description = rsUISystemMessages.Common17;
                            else if (dbAutoStartEntries.Find(delegate (ASEPObject aseo) { return aseo.Type == ASEPObject.ASEPObjectType.POLICY; }) != null)
                                description = rsUISystemMessages.Common17;
                            else if (dbAutoStartEntries.Find(delegate (ASEPObject aseo) { return aseo.Type == ASEPObject.ASEPObjectType.UEDV; }) != null)
                                description = rsUISystemMessages.Common17;
                            else if (dbAutoStartEntries.Find(delegate (ASEPObject aseo) { return aseo.Type == ASEPObject.ASEPObjectType.LINK; }) != null)
                                description = rsUISystemMessages.Common17;
                            else if (dbAutoStartEntries.Find(delegate (ASEPObject aseo) { return aseo.Type == ASEPObject.ASEPObjectType.IFEO; }) != null)
                                description = rsUISystemMessages.Common17;
                            else if (dbAutoStartEntries.Find(delegate (ASEPObject aseo) { return aseo.Type == ASEPObject.ASEPObjectType.SHELL_EXECUTE; }) != null)
                                description = rsUISystemMessages.Common17;
                            else if (dbAutoStartEntries.Find(delegate (ASEPObject aseo) { return aseo.Type == ASEPObject.ASEPObjectType.SERVICE_DLL; }) != null)
                                description = rsUISystemMessages.Common17;
                            else if (dbAutoStartEntries.Find(delegate (ASEPObject aseo) { return aseo.Type == ASEPObject.ASEPObjectType.BOOT_EXECUTE; }) != null)
                                description = rsUISystemMessages.Common17;
                            else if (dbAutoStartEntries.Find(delegate (ASEPObject aseo) { return aseo.Type == ASEPObject.ASEPObjectType.APP_CERT_DLLS; }) != null)
                                description = rsUISystemMessages.Common17;
                            else if (dbAutoStartEntries.Find(delegate (ASEPObject aseo) { return aseo.Type == ASEPObject.ASEPObjectType.CUMULATIVE_WMI; }) != null)
                                description = rsUISystemMessages.Common17;
                            else if (dbAutoStartEntries.Find(delegate (ASEPObject aseo) { return aseo.Type == ASEPObject.ASEPObjectType.BLACKLIGHT; }) != null)
                                description = rsUISystemMessages.Common18;

                            // Only runs when the chain matched a type, so the suffix, the prefixes
                            // and the extension names are never added to the later fallback texts.
                            if (description.Length > 0)
                            {
                                // An Infected value of exactly 1 appends Common37 and skips both
                                // the detection prefix and the manifest lookup.
                                if (((FileObject)dbObject).ScanObject.Infected == 1)
                                    description += rsUISystemMessages.Common37;
                                else {
                                    // A "dbg." detection name puts Common1 and a space in front,
                                    // an "iek." name puts Common36 and a space in front, and any
                                    // other name adds nothing. Because the label goes in front,
                                    // the EndsWith tests below still see the chain's message at
                                    // the end.
                                    description = String.Concat(hasExplorerDebugDirective ? rsUISystemMessages.Common1 + " " : (hasIexploreDebugDirective ? rsUISystemMessages.Common36 + " " : ""), description);
                                    // A failure while reading a manifest is swallowed by the empty
                                    // catch below, so the description built so far is kept.
                                    try
                                    {
                                        // The Chrome branch needs both the browser-extension
                                        // message (Common19) and a file name equal to the Chrome
                                        // extension file name, compared case-insensitively.
                                        if (description.EndsWith(rsUISystemMessages.Common19) && ((FileObject)dbObject).FileName.Equals(ASEPObject.shellExtChromeFilename, StringComparison.OrdinalIgnoreCase))
                                        {
                                            // The manifest is loaded from the file's full path. A
                                            // null result, or a name of two characters or fewer,
                                            // adds nothing.
                                            Symetra.rsEngine.Utilities.WebBrowserUtils.Chrome.Maifest chromeMaifest = Symetra.rsEngine.Utilities.WebBrowserUtils.Chrome.loadMaifest(((FileObject)dbObject).FilePath);
                                            // A name such as "AdBlock" that does not contain
                                            // Common38 turns "…Common19" into "…Common19 -
                                            // [AdBlock]".
                                            if (chromeMaifest != null && chromeMaifest.Name.Length > 2 && !chromeMaifest.Name.Contains(rsUISystemMessages.Common38))
                                                description += String.Concat(" - [", chromeMaifest.Name, "]");
                                        }
                                        else if (description.EndsWith(rsUISystemMessages.Common31) && ((FileObject)dbObject).FileName.Equals(ASEPObject.shellExtFireFoxMaifestFilename, StringComparison.OrdinalIgnoreCase))
                                        {
                                            // The Firefox manifest is only read when a
                                            // FIREFOX_DATA_FOLDER entry exists and its DisplayName
                                            // is longer than 10 characters. That DisplayName is
                                            // passed to loadMaifest as the data folder, and the
                                            // entry is looked up again each time it is used.
                                            if (dbAutoStartEntries.Find(delegate (ASEPObject aseo) { return aseo.Type == ASEPObject.ASEPObjectType.FIREFOX_DATA_FOLDER; }) != null &&
                                                dbAutoStartEntries.Find(delegate (ASEPObject aseo) { return aseo.Type == ASEPObject.ASEPObjectType.FIREFOX_DATA_FOLDER; }).DisplayName.Length > 10)
                                            {
                                                // The same rules as for Chrome apply to the result:
                                                // it must be non-null, its name longer than two
                                                // characters and free of Common38 before " - [name]"
                                                // is appended.
                                                Symetra.rsEngine.Utilities.WebBrowserUtils.Firefox.Maifest firefoxMaifest = Symetra.rsEngine.Utilities.WebBrowserUtils.Firefox.loadMaifest(((FileObject)dbObject).FilePath, dbAutoStartEntries.Find(delegate (ASEPObject aseo) { return aseo.Type == ASEPObject.ASEPObjectType.FIREFOX_DATA_FOLDER; }).DisplayName);
                                                if (firefoxMaifest != null && firefoxMaifest.Name.Length > 2 && !firefoxMaifest.Name.Contains(rsUISystemMessages.Common38))
                                                    description += String.Concat(" - [", firefoxMaifest.Name, "]");
                                            }
                                        }
                                    }
                                    catch { }
                                }
                            }
                        }
                    }
                    catch (Exception ex) { LogManager.logError(MethodBase.GetCurrentMethod().ReflectedType.FullName, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().Name + " -> Exception error!", "Exception error!", ex); }
                    // Fallback when no autostart message was produced. Bundleware is tested first,
                    // then installers whose detection name starts with "iek.", then "dbg.", then
                    // any other installer. A non-installer leaves the text empty for the next
                    // step.
                    if (description.Length == 0 && ((FileObject)dbObject).ScanObject != null)
                    {
                        // The risk value is cast to ClassificationLevel, and the enum name, with
                        // Common40 replaced by Common41, starts each installer text. Only the
                        // suffix (Common42 or Common43) and the optional Common36 prefix differ
                        // between branches.
                        if (((FileObject)dbObject).ScanObject.IsInstallerBundleware)
                            description = rsUISystemMessages.Common39;
                        else if (((FileObject)dbObject).ScanObject.IsInstaller && ((FileObject)dbObject).ScanObject.DetectionName.StartsWith("iek.", StringComparison.OrdinalIgnoreCase))
                            description = String.Concat(rsUISystemMessages.Common36, " ", ((ClassificationLevel)((FileObject)dbObject).ScanObject.Risk).ToString().Replace(rsUISystemMessages.Common40, rsUISystemMessages.Common41), rsUISystemMessages.Common42);
                        else if (((FileObject)dbObject).ScanObject.IsInstaller && ((FileObject)dbObject).ScanObject.DetectionName.StartsWith("dbg.", StringComparison.OrdinalIgnoreCase))
                            description = String.Concat(((ClassificationLevel)((FileObject)dbObject).ScanObject.Risk).ToString().Replace(rsUISystemMessages.Common40, rsUISystemMessages.Common41), rsUISystemMessages.Common43);
                        else if (((FileObject)dbObject).ScanObject.IsInstaller)
                            description = String.Concat(((ClassificationLevel)((FileObject)dbObject).ScanObject.Risk).ToString().Replace(rsUISystemMessages.Common40, rsUISystemMessages.Common41), rsUISystemMessages.Common42);
                    }
                    // A description that is still empty, or that equals Common44 ignoring case, is
                    // replaced by risk-level wording. Script files by path extension get suffix
                    // Common45, and all others get Common46.
                    if (description.Length == 0 || description.Equals(rsUISystemMessages.Common44, StringComparison.OrdinalIgnoreCase))
                    {
                        if (FileSystemUtils.isScriptExtension(((FileObject)dbObject).FilePath))
                            description = String.Concat(((ClassificationLevel)((FileObject)dbObject).ScanObject.Risk).ToString().Replace(rsUISystemMessages.Common40, rsUISystemMessages.Common41), rsUISystemMessages.Common45);
                        else
                            description = String.Concat(((ClassificationLevel)((FileObject)dbObject).ScanObject.Risk).ToString().Replace(rsUISystemMessages.Common40, rsUISystemMessages.Common41), rsUISystemMessages.Common46);
                    }
                    // Errors from the signer lookup are swallowed, so a failure here leaves the
                    // description without the signer prefix.
                    try
                    {
                        // Only text with visible characters gets a signer prefix; a blank file
                        // signer name gives an empty signer and no lookup.
                        if (description.Trim().Length > 0)
                        {
                            // The signer name is mapped to a group name by SignatureManager, and
                            // only group names longer than one character are used.
                            String signer = ((FileObject)dbObject).FileSignerName.Length > 0 ? SignatureManager.getSignerGroup(((FileObject)dbObject).FileSignerName) : "";
                            // For example, group "Contoso" and description "Low risk" become
                            // "Contoso - Low risk".
                            if (signer.Length > 1)
                                description = String.Concat(signer, " - ", description);
                        }
                    }
                    catch { }
                }
            }
            catch (Exception ex) { LogManager.logError(MethodBase.GetCurrentMethod().ReflectedType.FullName, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().Name + " -> Exception error!", "Exception error!", ex); }
            // Whatever stage the method reached before an exception is returned as it stood; the
            // outer catch only logs and never resets the text.
            return description;
        }
        #endregion
    }
}
