/*
 * Builds this feature's program list on a worker-capable path. It runs the installed-program scan,
 * then rates each program's Risk using detections from the last scan, stored exclusions, and an
 * ordered ladder of name and path patterns. A second pass clears the risk again for certain
 * display names and publisher prefixes. Finally it fills the list view sorted by risk. Both passes
 * share the over list, keyed by ToSafeString: programs recorded there skip the clearing pass and
 * are left out of the list view. The loading and didload fields bracket each run, and the finally
 * block restores the controls and detaches the scan progress handler attached at the start.
 */
using Microsoft.Win32;
using Reason.rsUICtls;
using Reason.rsUICtls.BaseControls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using static Reason.rsEngine.ScanManager;
using Reason.rsEngine;
using Reason.rsEngine.Utilities;
using Reason.rsUtils;
using static Reason.rsUtils.EventLogManager;
namespace Reason.rsUI.Features
{
    partial class ctlFeature_Programs: UserControl
    {
        /// <summary>
        /// Loads and rates every program, then fills listViewItems. The object parameter is never
        /// read, so the method fits callback signatures that hand over a state object. Label and
        /// list updates go through Invoke, which marshals them to the thread that owns each
        /// control, so the method can run on a worker thread. The whole body sits in one try so
        /// that any exception is logged and the finally block still hides the loading visuals and
        /// shows the list.
        /// </summary>
        private void LoadListContent(object state)
        {
            try
            {
                // The loading flag keeps a second call from repeating the scan while one is under
                // way. A return here is still inside the try, so the finally block below runs for
                // it too: it clears loading, sets didload, hides the loading visuals and detaches
                // the progress handler.
                if (loading) return;
                loading = true;
                // currentpercent is a local step counter and currentLoadPercent is the shared
                // value it is later refreshed from. Resetting the shared value to 0 makes this
                // run's progress start from the bottom.
                int currentpercent = 0;
                currentLoadPercent = 0;
                // The pre-increment makes the first report 1 rather than 0, so a value shows
                // before the scan begins.
                NotifyLoad(++currentpercent);
                // Every step that touches a control first checks IsDisposed, because calling
                // Invoke on a disposed control throws. A disposed control therefore skips
                // initializeFeature rather than failing at the first step.
                if (!IsDisposed)
                    initializeFeature();
                // The handler is attached before the scan starts so that progress events raised
                // during scanPrograms reach Programs_ProgramScanProgress. The finally block
                // removes a newly created delegate for the same instance and method, which C#
                // delegate equality treats as the same handler.
                ProgramsManager.ProgramScanProgress += new ProgramsManager.ProgressEventHandler(Programs_ProgramScanProgress);
                // The estimate is stored before scanPrograms runs, so it is already set when
                // progress events arrive during the scan.
                EstimatedProgramCount = ProgramsManager.getProgramsCount(false, false);
                // These four tallies are only increased while list items are created. They
                // therefore count programs that reach the list view, not every scanned program,
                // and they feed the completion log entry at the end.
                int severe = 0;
                int suspicious = 0;
                int harmless = 0;
                int legit = 0;
                // The empty list is replaced at once by the scan result, which can be null. The
                // next check guards against that before any rating starts.
                List<ProgramsManager.Program> programs = new List<ProgramsManager.Program>();
                programs = ProgramsManager.scanPrograms(false, false, false, false);
                // Picks up whatever level currentLoadPercent reached while the scan's progress
                // events were handled.
                currentpercent = currentLoadPercent;
                // This label update is synchronous, since Invoke waits for the UI thread to apply
                // it before rating begins.
                if (!IsDisposed)
                    lblProgress.Invoke(new MethodInvoker(delegate() { lblProgress.Text = "Complete. Applying Results..."; })); 
                // Both rating passes and list building need a non-empty result. A null or empty
                // result skips straight to NotifyLoad(100) and the completion log step.
                if (programs != null && programs.Count > 0)
                {
                    // Excluded hashes are matched against each program's lower-cased ToSafeString
                    // with List.Contains, which is case-sensitive. Stored entries must therefore
                    // be lower case to match.
                    List<string> exs = Exclusions.getExcludedProgramHashes();
                    // Collects the distinct, lower-cased file paths of file-object detections from
                    // the last scan. A program whose uninstall file path appears here is raised
                    // from None to HIGH below.
                    List<string> scandetections = new List<string>();

                    // Reading the last results has its own try. A failure there is logged, and
                    // rating carries on with an empty detection list instead of ending the whole
                    // load.
                    try
                    {
                        ScanManager.ScanResults scs = ScanManager.getLastResults(false, true);
                        // The results are walked only when they report at least one file-object
                        // detection. Results without any leave scandetections empty.
                        if (scs != null && scs != null && scs.DetectionObjectsByType(ScanDetectionObject.ObjectTypes.FileObject) > 0)
                        {
                            // Null entries and entries of other object types are passed over, so
                            // only file paths end up in the list.
                            foreach (var x in scs.ScanDetectionObjects)
                            {
                                if (x != null)
                                {
                                    if (x.ObjectType == ScanDetectionObject.ObjectTypes.FileObject)
                                    {
                                        // Empty paths are dropped. Each path is lower-cased before
                                        // both the duplicate check and the add, so "C:\App\X.exe"
                                        // and "c:\app\x.exe" leave one entry, "c:\app\x.exe".
                                        if (x.DetectionObjectPath.Length > 0)
                                        {
                                            if (scandetections.Contains(x.DetectionObjectPath.ToLower()) == false)
                                            {
                                                scandetections.Add(x.DetectionObjectPath.ToLower());
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception er)
                    {
                        // Logged under the same source and method names as the outer catch; only
                        // the exception itself tells the two failures apart.
                        LogManager.logError("rsUI", "ctlFeature_Programs", "LoadListContent", "", er);
                    }
                    // over holds the ToSafeString keys of programs whose rating this pass settles:
                    // they skip the clearing pass and are not added to the list view. Because keys
                    // are strings, two programs with the same ToSafeString share one entry.
                    List<string> over = new List<string>();
                    // loadcount is a field, reset here and again before list building, because
                    // both phases use it to scale progress.
                    loadcount = 0;
                    foreach (ProgramsManager.Program oProgram in programs)
                    {
                        // Rating progress fills 40 to 59. With 50 programs, the 26th has loadcount
                        // 25, so 25 / 50.0 * 20 = 10 and NotifyLoad gets 50. Casting to double
                        // keeps the division from truncating to 0 before the multiply.
                        NotifyLoad((int)(loadcount / (double)programs.Count * 20) + 40);
                        loadcount += 1;
                        // Invoke waits for the UI thread, so the label names the program that is
                        // about to be rated.
                        if (!IsDisposed)
                            lblProgress.Invoke(new MethodInvoker(delegate() { lblProgress.Text = "Scanning Software - \"" + oProgram.DisplayName + "\""; }));

                        // A detection from the last scan only raises programs that are still
                        // unrated; a level already set by the scanner is kept. Lower-casing the
                        // uninstall file path matches the lower-cased detection entries.
                        if (oProgram.Risk == ScanObject.Risks.None && scandetections.Contains(oProgram.UninstallFilePath.ToLower()))
                        {
                            oProgram.Risk = ScanObject.Risks.HIGH;
                        }
                        // A program whose hash is in the exclusion list becomes Excluded and skips
                        // every rule below, including the clearing pass. It is not put in over, so
                        // it still gets a row in the list view, sorted by that risk.
                        if (exs != null && exs.Count > 0 && exs.Contains(oProgram.ToSafeString().ToLower()))
                        {
                            oProgram.Risk = ScanObject.Risks.Excluded;
                            continue;
                        }

                       #region Meta Information
                        // The first display-name rule marks a match MEDIUM and records it in over.
                        // That keeps its level through the clearing pass and leaves it out of the
                        // list view. A program whose key is already in over falls to the else
                        // branch instead.
                        if ((oProgram.DisplayName.Contains("getintopc") == true || oProgram.DisplayName.Contains("getintopc") || oProgram.DisplayName.ToLower().Contains("getintopc") || oProgram.DisplayName.IndexOf("getintopc", StringComparison.OrdinalIgnoreCase) >= 0) && over.Contains(oProgram.ToSafeString()) == false)
                        {
                            oProgram.Risk = ScanObject.Risks.MEDIUM;
                            over.Add(oProgram.ToSafeString());


                        }
                        else
                        {
                            // Reached when the rule above does not apply. A display name
                            // containing this two-letter text can set LOW here, and the separate
                            // ladder that follows runs anyway and may overwrite it.
                            if (oProgram.DisplayName.Contains("AV") == true || oProgram.DisplayName.Contains("AV") || oProgram.DisplayName.ToLower().Contains("AV") || oProgram.DisplayName.IndexOf("AV", StringComparison.OrdinalIgnoreCase) >= 0 && over.Contains(oProgram.ToSafeString()) == false)
                            {

                                oProgram.Risk = ScanObject.Risks.LOW;
                            }
                        }

                        // This ladder runs for every program not excluded above, independently of
                        // the rule before it. Each test sits in the else of the previous one, so
                        // only the first matching pattern takes effect. Each test joins four
                        // lookups, and the last lookup ignores case on its own, so the whole test
                        // acts as a case-insensitive substring match. A publisher containing this
                        // text gives HIGH.
                        if (oProgram.Publisher.Contains("Morven Castell") == true || oProgram.Publisher.Contains("Morven Castell") || oProgram.Publisher.ToLower().Contains("Morven Castell") || oProgram.Publisher.IndexOf("Morven Castell", StringComparison.OrdinalIgnoreCase) >= 0)
                        {
                            oProgram.Risk = ScanObject.Risks.HIGH;
                        }
                        else
                        {
                            // From here the patterns are looked for in the uninstall string rather
                            // than the name, and each match sets HIGH and ends the ladder. These
                            // string properties are dereferenced directly, so a null in any of
                            // them throws and ends the whole load through the outer catch.
                            if (oProgram.UninstallString.Contains("acecleaner") == true || oProgram.UninstallString.Contains("acecleaner") || oProgram.UninstallString.ToLower().Contains("acecleaner") || oProgram.UninstallString.IndexOf("acecleaner", StringComparison.OrdinalIgnoreCase) >= 0)
                            {
                                oProgram.Risk = ScanObject.Risks.HIGH;

                            }
                            else
                            {
                                if (oProgram.UninstallString.Contains("MicorSmoke") == true || oProgram.UninstallString.Contains("MicorSmoke") || oProgram.UninstallString.ToLower().Contains("MicorSmoke") || oProgram.UninstallString.IndexOf("MicorSmoke", StringComparison.OrdinalIgnoreCase) >= 0)
                                {
                                    oProgram.Risk = ScanObject.Risks.HIGH;

                                }

                                else
                                {
                                    if (oProgram.UninstallString.Contains("CrystalOptimizer") == true || oProgram.UninstallString.Contains("CrystalOptimizer") || oProgram.UninstallString.ToLower().Contains("CrystalOptimizer") || oProgram.UninstallString.IndexOf("CrystalOptimizer", StringComparison.OrdinalIgnoreCase) >= 0)
                                    {
                                        oProgram.Risk = ScanObject.Risks.HIGH;
                                    }
                                    else
                                    {
                                        if (oProgram.UninstallString.Contains("NeotiteCleaner") == true || oProgram.UninstallString.Contains("NeotiteCleaner") || oProgram.UninstallString.ToLower().Contains("NeotiteCleaner") || oProgram.UninstallString.IndexOf("NeotiteCleaner", StringComparison.OrdinalIgnoreCase) >= 0)
                                        {
                                            oProgram.Risk = ScanObject.Risks.HIGH;
                                        }
                                        else
                                        {
                                            if (oProgram.UninstallString.Contains("ProtegoSafe") == true || oProgram.UninstallString.Contains("ProtegoSafe") || oProgram.UninstallString.ToLower().Contains("ProtegoSafe") || oProgram.UninstallString.IndexOf("ProtegoSafe", StringComparison.OrdinalIgnoreCase) >= 0)
                                            {
                                                oProgram.Risk = ScanObject.Risks.HIGH;
                                            }
                                            else
                                            {
                                                if (oProgram.UninstallString.Contains("KeyBit") == true || oProgram.UninstallString.Contains("KeyBit") || oProgram.UninstallString.ToLower().Contains("KeyBit") || oProgram.UninstallString.IndexOf("KeyBit", StringComparison.OrdinalIgnoreCase) >= 0)
                                                {
                                                    oProgram.Risk = ScanObject.Risks.HIGH;
                                                }
                                                else
                                                {
                                                    if (oProgram.UninstallString.Contains("premiumfurther") == true || oProgram.UninstallString.Contains("premiumfurther") || oProgram.UninstallString.ToLower().Contains("premiumfurther") || oProgram.UninstallString.IndexOf("premiumfurther", StringComparison.OrdinalIgnoreCase) >= 0)
                                                    {
                                                        oProgram.Risk = ScanObject.Risks.HIGH;
                                                    }
                                                    else
                                                    {
                                                        // The ladder reaches this test only after every
                                                        // earlier uninstall-string pattern missed. Order
                                                        // matters only for which test ends the ladder, since
                                                        // all of them give the same HIGH.
                                                        if (oProgram.UninstallString.Contains("AllSave") == true || oProgram.UninstallString.Contains("AllSave") || oProgram.UninstallString.ToLower().Contains("AllSave") || oProgram.UninstallString.IndexOf("AllSave", StringComparison.OrdinalIgnoreCase) >= 0)
                                                        {
                                                            oProgram.Risk = ScanObject.Risks.HIGH;
                                                        }
                                                        else
                                                        {
                                                            if (oProgram.UninstallString.Contains("MonsterInsights") == true || oProgram.UninstallString.Contains("MonsterInsights") || oProgram.UninstallString.ToLower().Contains("MonsterInsights") || oProgram.UninstallString.IndexOf("MonsterInsights", StringComparison.OrdinalIgnoreCase) >= 0)
                                                            {
                                                                oProgram.Risk = ScanObject.Risks.HIGH;
                                                            }
                                                            else
                                                            {
                                                                if (oProgram.UninstallString.Contains("TotalAdblock") == true || oProgram.UninstallString.Contains("TotalAdblock") || oProgram.UninstallString.ToLower().Contains("TotalAdblock") || oProgram.UninstallString.IndexOf("TotalAdblock", StringComparison.OrdinalIgnoreCase) >= 0)
                                                                {
                                                                    oProgram.Risk = ScanObject.Risks.HIGH;
                                                                }
                                                                else
                                                                {
                                                                    if (oProgram.UninstallString.Contains("SpeedcheckerExtension") == true || oProgram.UninstallString.Contains("SpeedcheckerExtension") || oProgram.UninstallString.ToLower().Contains("SpeedcheckerExtension") || oProgram.UninstallString.IndexOf("SpeedcheckerExtension", StringComparison.OrdinalIgnoreCase) >= 0)
                                                                    {
                                                                        oProgram.Risk = ScanObject.Risks.HIGH;
                                                                    }
                                                                    else
                                                                    {
                                                                        if (oProgram.UninstallString.Contains("PhotoInspector") == true || oProgram.UninstallString.Contains("PhotoInspector") || oProgram.UninstallString.ToLower().Contains("PhotoInspector") || oProgram.UninstallString.IndexOf("PhotoInspector", StringComparison.OrdinalIgnoreCase) >= 0)
                                                                        {
                                                                            oProgram.Risk = ScanObject.Risks.HIGH;
                                                                        }
                                                                        else
                                                                        {
                                                                            if (oProgram.UninstallString.Contains("AdBlock") == true || oProgram.UninstallString.Contains("AdBlock") || oProgram.UninstallString.ToLower().Contains("AdBlock") || oProgram.UninstallString.IndexOf("AdBlock", StringComparison.OrdinalIgnoreCase) >= 0)
                                                                            {
                                                                                oProgram.Risk = ScanObject.Risks.HIGH;
                                                                            }
                                                                            else
                                                                            {
                                                                                if (oProgram.UninstallString.Contains("DeximusDownloadManager") == true || oProgram.UninstallString.Contains("DeximusDownloadManager") || oProgram.UninstallString.ToLower().Contains("DeximusDownloadManager") || oProgram.UninstallString.IndexOf("DeximusDownloadManager", StringComparison.OrdinalIgnoreCase) >= 0)
                                                                                {
                                                                                    oProgram.Risk = ScanObject.Risks.HIGH;
                                                                                }
                                                                                else
                                                                                {
                                                                                    if (oProgram.UninstallString.Contains("PredatorWebProtect") == true || oProgram.UninstallString.Contains("PredatorWebProtect") || oProgram.UninstallString.ToLower().Contains("PredatorWebProtect") || oProgram.UninstallString.IndexOf("PredatorWebProtect", StringComparison.OrdinalIgnoreCase) >= 0)
                                                                                    {
                                                                                        oProgram.Risk = ScanObject.Risks.HIGH;
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        if (oProgram.UninstallString.Contains("LaunchCenter") == true || oProgram.UninstallString.Contains("LaunchCenter") || oProgram.UninstallString.ToLower().Contains("LaunchCenter") || oProgram.UninstallString.IndexOf("LaunchCenter", StringComparison.OrdinalIgnoreCase) >= 0)
                                                                                        {
                                                                                            oProgram.Risk = ScanObject.Risks.HIGH;
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            if (oProgram.UninstallString.Contains("NextBrowsing") == true || oProgram.UninstallString.Contains("NextBrowsing") || oProgram.UninstallString.ToLower().Contains("NextBrowsing") || oProgram.UninstallString.IndexOf("NextBrowsing", StringComparison.OrdinalIgnoreCase) >= 0)
                                                                                            {
                                                                                                oProgram.Risk = ScanObject.Risks.HIGH;
                                                                                            }
                                                                                            else
                                                                                            {
                                                                                                // Matching is plain substring search, so the pattern
                                                                                                // may sit anywhere in the uninstall string, for
                                                                                                // example in the middle of a folder name or after a
                                                                                                // switch.
                                                                                                if (oProgram.UninstallString.Contains("Restoro") == true || oProgram.UninstallString.Contains("Restoro") || oProgram.UninstallString.ToLower().Contains("Restoro") || oProgram.UninstallString.IndexOf("Restoro", StringComparison.OrdinalIgnoreCase) >= 0)
                                                                                                {
                                                                                                    oProgram.Risk = ScanObject.Risks.HIGH;
                                                                                                }
                                                                                                else
                                                                                                {
                                                                                                    if (oProgram.UninstallString.Contains("WebTurbo") == true || oProgram.UninstallString.Contains("WebTurbo") || oProgram.UninstallString.ToLower().Contains("WebTurbo") || oProgram.UninstallString.IndexOf("WebTurbo", StringComparison.OrdinalIgnoreCase) >= 0)
                                                                                                    {
                                                                                                        oProgram.Risk = ScanObject.Risks.HIGH;
                                                                                                    }
                                                                                                    else
                                                                                                    {
                                                                                                        if (oProgram.UninstallString.Contains("GoSearch") == true || oProgram.UninstallString.Contains("GoSearch") || oProgram.UninstallString.ToLower().Contains("GoSearch") || oProgram.UninstallString.IndexOf("GoSearch", StringComparison.OrdinalIgnoreCase) >= 0)
                                                                                                        {
                                                                                                            oProgram.Risk = ScanObject.Risks.HIGH;
                                                                                                        }
                                                                                                        else
                                                                                                        {
                                                                                                            if (oProgram.UninstallString.Contains("LuckyAssistant") == true || oProgram.UninstallString.Contains("LuckyAssistant") || oProgram.UninstallString.ToLower().Contains("LuckyAssistant") || oProgram.UninstallString.IndexOf("LuckyAssistant", StringComparison.OrdinalIgnoreCase) >= 0)
                                                                                                            {
                                                                                                                oProgram.Risk = ScanObject.Risks.HIGH;
                                                                                                            }
                                                                                                            else
                                                                                                            {
                                                                                                                if (oProgram.UninstallString.Contains("OptimumCleaner") == true || oProgram.UninstallString.Contains("OptimumCleaner") || oProgram.UninstallString.ToLower().Contains("OptimumCleaner") || oProgram.UninstallString.IndexOf("OptimumCleaner", StringComparison.OrdinalIgnoreCase) >= 0)
                                                                                                                {
                                                                                                                    oProgram.Risk = ScanObject.Risks.HIGH;
                                                                                                                }
                                                                                                                else
                                                                                                                {
                                                                                                                    if (oProgram.UninstallString.Contains("theoptimizer") == true || oProgram.UninstallString.Contains("theoptimizer") || oProgram.UninstallString.ToLower().Contains("theoptimizer") || oProgram.UninstallString.IndexOf("theoptimizer", StringComparison.OrdinalIgnoreCase) >= 0)
                                                                                                                    {
                                                                                                                        oProgram.Risk = ScanObject.Risks.HIGH;
                                                                                                                    }
                                                                                                                    else
                                                                                                                    {
                                                                                                                        if (oProgram.UninstallString.Contains("DataShop") == true || oProgram.UninstallString.Contains("DataShop") || oProgram.UninstallString.ToLower().Contains("DataShop") || oProgram.UninstallString.IndexOf("DataShop", StringComparison.OrdinalIgnoreCase) >= 0)
                                                                                                                        {
                                                                                                                            oProgram.Risk = ScanObject.Risks.HIGH;
                                                                                                                        }
                                                                                                                        else
                                                                                                                        {
                                                                                                                            if (oProgram.UninstallString.Contains("UnMechanic") == true || oProgram.UninstallString.Contains("UnMechanic") || oProgram.UninstallString.ToLower().Contains("UnMechanic") || oProgram.UninstallString.IndexOf("UnMechanic", StringComparison.OrdinalIgnoreCase) >= 0)
                                                                                                                            {
                                                                                                                                oProgram.Risk = ScanObject.Risks.HIGH;
                                                                                                                            }
                                                                                                                            else
                                                                                                                            {
                                                                                                                                if (oProgram.UninstallString.Contains("ClicknUpdate") == true || oProgram.UninstallString.Contains("ClicknUpdate") || oProgram.UninstallString.ToLower().Contains("ClicknUpdate") || oProgram.UninstallString.IndexOf("ClicknUpdate", StringComparison.OrdinalIgnoreCase) >= 0)
                                                                                                                                {
                                                                                                                                    oProgram.Risk = ScanObject.Risks.HIGH;
                                                                                                                                }
                                                                                                                                else
                                                                                                                                {
                                                                                                                                    if (oProgram.UninstallString.Contains("LoudMarket") == true || oProgram.UninstallString.Contains("LoudMarket") || oProgram.UninstallString.ToLower().Contains("LoudMarket") || oProgram.UninstallString.IndexOf("LoudMarket", StringComparison.OrdinalIgnoreCase) >= 0)
                                                                                                                                    {
                                                                                                                                        oProgram.Risk = ScanObject.Risks.HIGH;
                                                                                                                                    }
                                                                                                                                    else
                                                                                                                                    {
                                                                                                                                        // Hyphens are matched literally: only the exact
                                                                                                                                        // hyphenated sequence matches, in any letter case,
                                                                                                                                        // and a variant spelled with a space or underscore
                                                                                                                                        // does not.
                                                                                                                                        if (oProgram.UninstallString.Contains("verytop-uninstaller") == true || oProgram.UninstallString.Contains("verytop-uninstaller") || oProgram.UninstallString.ToLower().Contains("verytop-uninstaller") || oProgram.UninstallString.IndexOf("verytop-uninstaller", StringComparison.OrdinalIgnoreCase) >= 0)
                                                                                                                                        {
                                                                                                                                            oProgram.Risk = ScanObject.Risks.HIGH;
                                                                                                                                        }
                                                                                                                                        else
                                                                                                                                        {
                                                                                                                                            // Digits and underscores are matched like any other
                                                                                                                                            // character, so the uninstall string must contain
                                                                                                                                            // this whole sequence, in any letter case.
                                                                                                                                            if (oProgram.UninstallString.Contains("2824432_softonic_de") == true || oProgram.UninstallString.Contains("2824432_softonic_de") || oProgram.UninstallString.ToLower().Contains("2824432_softonic_de") || oProgram.UninstallString.IndexOf("2824432_softonic_de", StringComparison.OrdinalIgnoreCase) >= 0)
                                                                                                                                            {
                                                                                                                                                oProgram.Risk = ScanObject.Risks.HIGH;
                                                                                                                                            }
                                                                                                                                            else
                                                                                                                                            {
                                                                                                                                                if (oProgram.UninstallString.Contains("2024838_softonic_br") == true || oProgram.UninstallString.Contains("2024838_softonic_br") || oProgram.UninstallString.ToLower().Contains("2024838_softonic_br") || oProgram.UninstallString.IndexOf("2024838_softonic_br", StringComparison.OrdinalIgnoreCase) >= 0)
                                                                                                                                                {
                                                                                                                                                    oProgram.Risk = ScanObject.Risks.HIGH;
                                                                                                                                                }
                                                                                                                                                else
                                                                                                                                                {
                                                                                                                                                    if (oProgram.UninstallString.Contains("GetRightChannel") == true || oProgram.UninstallString.Contains("GetRightChannel") || oProgram.UninstallString.ToLower().Contains("GetRightChannel") || oProgram.UninstallString.IndexOf("GetRightChannel", StringComparison.OrdinalIgnoreCase) >= 0)
                                                                                                                                                    {
                                                                                                                                                        oProgram.Risk = ScanObject.Risks.HIGH;
                                                                                                                                                    }
                                                                                                                                                    else
                                                                                                                                                    {
                                                                                                                                                        if (oProgram.UninstallString.Contains("BrowserModifier") == true || oProgram.UninstallString.Contains("BrowserModifier") || oProgram.UninstallString.ToLower().Contains("BrowserModifier") || oProgram.UninstallString.IndexOf("BrowserModifier", StringComparison.OrdinalIgnoreCase) >= 0)
                                                                                                                                                        {
                                                                                                                                                            oProgram.Risk = ScanObject.Risks.HIGH;
                                                                                                                                                        }
                                                                                                                                                        else
                                                                                                                                                        {

                                                                                                                                                            if (oProgram.UninstallString.Contains("SpeedBoost") == true || oProgram.UninstallString.Contains("SpeedBoost") || oProgram.UninstallString.ToLower().Contains("SpeedBoost") || oProgram.UninstallString.IndexOf("SpeedBoost", StringComparison.OrdinalIgnoreCase) >= 0)
                                                                                                                                                            {
                                                                                                                                                                oProgram.Risk = ScanObject.Risks.HIGH;
                                                                                                                                                            }
                                                                                                                                                            else
                                                                                                                                                            {
                                                                                                                                                                // The ladder switches to the display name here,
                                                                                                                                                                // still at HIGH. These tests run only when the
                                                                                                                                                                // publisher test and every uninstall-string pattern
                                                                                                                                                                // above missed.
                                                                                                                                                                if (oProgram.DisplayName.Contains("YTMovieDownloader") == true || oProgram.DisplayName.Contains("YTMovieDownloader") || oProgram.DisplayName.ToLower().Contains("YTMovieDownloader") || oProgram.DisplayName.IndexOf("YTMovieDownloader", StringComparison.OrdinalIgnoreCase) >= 0)
                                                                                                                                                                {
                                                                                                                                                                    oProgram.Risk = ScanObject.Risks.HIGH;
                                                                                                                                                                }
                                                                                                                                                                else
                                                                                                                                                                {
                                                                                                                                                                    if (oProgram.DisplayName.Contains("bitload") == true || oProgram.DisplayName.Contains("bitload") || oProgram.DisplayName.ToLower().Contains("bitload") || oProgram.DisplayName.IndexOf("bitload", StringComparison.OrdinalIgnoreCase) >= 0)
                                                                                                                                                                    {
                                                                                                                                                                        oProgram.Risk = ScanObject.Risks.HIGH;
                                                                                                                                                                    }
                                                                                                                                                                    else
                                                                                                                                                                    {
                                                                                                                                                                        if (oProgram.DisplayName.Contains("Elex-game") == true || oProgram.DisplayName.Contains("Elex-game") || oProgram.DisplayName.ToLower().Contains("Elex-game") || oProgram.DisplayName.IndexOf("Elex-game", StringComparison.OrdinalIgnoreCase) >= 0)
                                                                                                                                                                        {
                                                                                                                                                                            oProgram.Risk = ScanObject.Risks.HIGH;
                                                                                                                                                                        }
                                                                                                                                                                        else
                                                                                                                                                                        {
                                                                                                                                                                            if (oProgram.DisplayName.Contains("SimpleWords") == true || oProgram.DisplayName.Contains("SimpleWords") || oProgram.DisplayName.ToLower().Contains("SimpleWords") || oProgram.DisplayName.IndexOf("SimpleWords", StringComparison.OrdinalIgnoreCase) >= 0)
                                                                                                                                                                            {
                                                                                                                                                                                oProgram.Risk = ScanObject.Risks.HIGH;
                                                                                                                                                                            }
                                                                                                                                                                            else
                                                                                                                                                                            {
                                                                                                                                                                                // The next two display-name matches give MINOR, a
                                                                                                                                                                                // lower level than the HIGH matches above. The
                                                                                                                                                                                // tooltip later labels MINOR as Garbage.
                                                                                                                                                                                if (oProgram.DisplayName.Contains("one-click") == true || oProgram.DisplayName.Contains("one-click") || oProgram.DisplayName.ToLower().Contains("one-click") || oProgram.DisplayName.IndexOf("one-click", StringComparison.OrdinalIgnoreCase) >= 0)
                                                                                                                                                                                {
                                                                                                                                                                                    oProgram.Risk = ScanObject.Risks.MINOR;
                                                                                                                                                                                }
                                                                                                                                                                                else
                                                                                                                                                                                {
                                                                                                                                                                                    if (oProgram.DisplayName.Contains("EasyApp") == true || oProgram.DisplayName.Contains("EasyApp") || oProgram.DisplayName.ToLower().Contains("EasyApp") || oProgram.DisplayName.IndexOf("EasyApp", StringComparison.OrdinalIgnoreCase) >= 0)
                                                                                                                                                                                    {
                                                                                                                                                                                        oProgram.Risk = ScanObject.Risks.MINOR;
                                                                                                                                                                                    }
                                                                                                                                                                                    else
                                                                                                                                                                                    {
                                                                                                                                                                                        // One uninstall-string pattern and the two
                                                                                                                                                                                        // display-name patterns after it give LOW, which the
                                                                                                                                                                                        // tooltip shows as Potentially Unwanted Program.
                                                                                                                                                                                        if (oProgram.UninstallString.Contains("toolbar-installer") == true || oProgram.UninstallString.Contains("toolbar-installer") || oProgram.UninstallString.ToLower().Contains("toolbar-installer") || oProgram.UninstallString.IndexOf("toolbar-installer", StringComparison.OrdinalIgnoreCase) >= 0)
                                                                                                                                                                                        {
                                                                                                                                                                                            oProgram.Risk = ScanObject.Risks.LOW;
                                                                                                                                                                                        }
                                                                                                                                                                                        else
                                                                                                                                                                                        {
                                                                                                                                                                                            if (oProgram.DisplayName.Contains("funfacts") == true || oProgram.DisplayName.Contains("funfacts") || oProgram.DisplayName.ToLower().Contains("funfacts") || oProgram.DisplayName.IndexOf("funfacts", StringComparison.OrdinalIgnoreCase) >= 0)
                                                                                                                                                                                            {
                                                                                                                                                                                                oProgram.Risk = ScanObject.Risks.LOW;
                                                                                                                                                                                            }
                                                                                                                                                                                            else
                                                                                                                                                                                            {
                                                                                                                                                                                                // A display name containing this text is marked LOW.
                                                                                                                                                                                                // The executable-path checks further down still run
                                                                                                                                                                                                // for it, because they sit after this if/else inside
                                                                                                                                                                                                // the else of the previous pattern.
                                                                                                                                                                                                if (oProgram.DisplayName.Contains("driver") == true || oProgram.DisplayName.Contains("driver") || oProgram.DisplayName.ToLower().Contains("driver") || oProgram.DisplayName.IndexOf("driver", StringComparison.OrdinalIgnoreCase) >= 0)
                                                                                                                                                                                                {
                                                                                                                                                                                                    oProgram.Risk = ScanObject.Risks.LOW;
                                                                                                                                                                                                }
                                                                                                                                                                                                else
                                                                                                                                                                                                {
                                                                                                                                                                                                    // Reached only when no pattern matched at all.
                                                                                                                                                                                                    // GetPosibleFilePaths(true) must yield at least one
                                                                                                                                                                                                    // candidate for the uninstall file path, and the
                                                                                                                                                                                                    // risk must still be None, so a level set by the
                                                                                                                                                                                                    // scanner or by a detection is left alone.
                                                                                                                                                                                                    if (oProgram.UninstallFilePath.GetPosibleFilePaths(true).Count > 0)
                                                                                                                                                                                                    {
                                                                                                                                                                                                        if (oProgram.Risk == ScanObject.Risks.None)
                                                                                                                                                                                                        {
                                                                                                                                                                                                            // When Exclusions.IsExcluded reports the uninstall
                                                                                                                                                                                                            // file path, the risk starts at HIGH and drops to
                                                                                                                                                                                                            // MINOR if FileObject.Exists(true) reports the file.
                                                                                                                                                                                                            // A reported path whose file is missing stays HIGH;
                                                                                                                                                                                                            // one that exists ends as MINOR.
                                                                                                                                                                                                            if (Exclusions.IsExcluded(oProgram.UninstallFilePath) == true)
                                                                                                                                                                                                            {
                                                                                                                                                                                                                bool bhandled = false;
                                                                                                                                                                                                                    oProgram.Risk = ScanObject.Risks.HIGH;
                                                                                                                                                                                                                    // The .exe branch and the general branch below make
                                                                                                                                                                                                                    // the same existence check. bhandled records a hit,
                                                                                                                                                                                                                    // so an .exe path that was found is not probed a
                                                                                                                                                                                                                    // second time.
                                                                                                                                                                                                                    if (oProgram.UninstallFilePath.CheckExtension(".exe") == true)
                                                                                                                                                                                                                {
                                                                                                                                                                                                                    if (false == bhandled)
                                                                                                                                                                                                                    {
                                                                                                                                                                                                                        FileObject fo = new FileObject(oProgram.UninstallFilePath);
                                                                                                                                                                                                                        if (fo.Exists(true) == true)
                                                                                                                                                                                                                        {
                                                                                                                                                                                                                            bhandled = true;
                                                                                                                                                                                                                            oProgram.Risk = ScanObject.Risks.MINOR;
                                                                                                                                                                                                                        }

                                                                                                                                                                                                                    }

                                                                                                                                                                                                                }

                                                                                                                                                                                                                // Paths without the .exe extension, and .exe paths
                                                                                                                                                                                                                // whose file was not found, reach this check. For
                                                                                                                                                                                                                // the latter it repeats the same lookup with a fresh
                                                                                                                                                                                                                // FileObject.
                                                                                                                                                                                                                if (false == bhandled)
                                                                                                                                                                                                                {
                                                                                                                                                                                                                    FileObject fo = new FileObject(oProgram.UninstallFilePath);
                                                                                                                                                                                                                    if (fo.Exists(true) == true)
                                                                                                                                                                                                                    {
                                                                                                                                                                                                                        bhandled = true;
                                                                                                                                                                                                                        oProgram.Risk = ScanObject.Risks.MINOR;
                                                                                                                                                                                                                    }
                                                                                                                                                                                                                }

                                                                                                                                                                                                            }

                                                                                                                                                                                                        }
                                                                                                                                                                                                    }
                                                                                                                                                                                                }

                                                                                                                                                                                                // Runs for every program that reached the else of
                                                                                                                                                                                                // the pattern before the driver check, including
                                                                                                                                                                                                // driver-name matches and programs that matched
                                                                                                                                                                                                // nothing. Paths of five characters or fewer count
                                                                                                                                                                                                // as absent: "a.exe" has five, so such a program
                                                                                                                                                                                                // gets none of the changes below and is never added
                                                                                                                                                                                                // to over here.
                                                                                                                                                                                                if (oProgram.ExeFilePath.Length > 5)
                                                                                                                                                                                                {
                                                                                                                                                                                                    // An executable path reported by
                                                                                                                                                                                                    // Exclusions.IsExcluded sets the risk to HIGH,
                                                                                                                                                                                                    // replacing whatever level the earlier steps left.
                                                                                                                                                                                                    if (Exclusions.IsExcluded(oProgram.ExeFilePath) == true)
                                                                                                                                                                                                    {
                                                                                                                                                                                                        if (oProgram.Risk != ScanObject.Risks.HIGH || oProgram.Risk != ScanObject.Risks.MEDIUM || oProgram.Risk != ScanObject.Risks.MEDIUM)
                                                                                                                                                                                                        {
                                                                                                                                                                                                            oProgram.Risk = ScanObject.Risks.HIGH;
                                                                                                                                                                                                        }
                                                                                                                                                                                                    }
                                                                                                                                                                                                    // A display name reported by the same lookup then
                                                                                                                                                                                                    // sets MEDIUM, replacing any level, including a HIGH
                                                                                                                                                                                                    // just set from the executable path. A program
                                                                                                                                                                                                    // reported by both lookups therefore ends as MEDIUM.
                                                                                                                                                                                                    if (Exclusions.IsExcluded(oProgram.DisplayName) == true)
                                                                                                                                                                                                    {
                                                                                                                                                                                                        if (oProgram.Risk != ScanObject.Risks.HIGH || oProgram.Risk != ScanObject.Risks.MEDIUM || oProgram.Risk != ScanObject.Risks.MEDIUM)
                                                                                                                                                                                                        {
                                                                                                                                                                                                            oProgram.Risk = ScanObject.Risks.MEDIUM;
                                                                                                                                                                                                        }
                                                                                                                                                                                                    }
                                                                                                                                                                                                    // When neither lookup reports anything, an unrated
                                                                                                                                                                                                    // program leaves the rating loop here and skips the
                                                                                                                                                                                                    // clearing pass, though it is still listed later. A
                                                                                                                                                                                                    // rated program is recorded in over, which keeps its
                                                                                                                                                                                                    // level through the clearing pass and leaves it out
                                                                                                                                                                                                    // of the list view.
                                                                                                                                                                                                    if (Exclusions.IsExcluded(oProgram.ExeFilePath) == false && Exclusions.IsExcluded(oProgram.DisplayName) == false)
                                                                                                                                                                                                    {
                                                                                                                                                                                                        if (oProgram.Risk == ScanObject.Risks.None)
                                                                                                                                                                                                        {
                                                                                                                                                                                                            // Skipping the rest of the iteration is harmless for
                                                                                                                                                                                                            // an unrated program, since the clearing pass would
                                                                                                                                                                                                            // only set None again.
                                                                                                                                                                                                            continue;
                                                                                                                                                                                                        }
                                                                                                                                                                                                        else
                                                                                                                                                                                                        {
                                                                                                                                                                                                            over.Add(oProgram.ToSafeString());
                                                                                                                                                                                                        }
                                                                                                                                                                                                    }
                                                                                                                                                                                                }

                                                                                                                                                                                            }
                                                                                                                                                                                        }

                                                                                                                                                                                    }

                                                                                                                                                                                }
                                                                                                                                                                            }
                                                                                                                                                                        }
                                                                                                                                                                    }
                                                                                                                                                                }
                                                                                                                                                            }
                                                                                                                                                        }
                                                                                                                                                    }
                                                                                                                                                }

                                                                                                                                            }
                                                                                                                                        }
                                                                                                                                    }
                                                                                                                                }
                                                                                                                            }
                                                                                                                        }
                                                                                                                    }
                                                                                                                }
                                                                                                            }
                                                                                                        }
                                                                                                    }
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }                               
                        #endregion

                        #region Meta Information for Trusted Program Dection
                        // Only programs not in over reach this pass, which clears the risk for
                        // certain names and publishers. The three display-name patterns at the top
                        // reset the risk to None whatever level it had, HIGH included. Excluded
                        // programs and those that left the loop early never get here.
                        if (over.Contains(oProgram.ToSafeString()) == false)
                        {
                            // The same four-lookup test as in the rating ladder, so the match
                            // ignores case and may sit anywhere in the display name.
                            if (oProgram.DisplayName.Contains("VLC") == true || oProgram.DisplayName.Contains("VLC") || oProgram.DisplayName.ToLower().Contains("VLC") || oProgram.DisplayName.IndexOf("VLC", StringComparison.OrdinalIgnoreCase) >= 0)
                            {
                                if (over.Contains(oProgram.ToSafeString()) == false)
                                    oProgram.Risk = ScanObject.Risks.None;
                            }
                            else
                            {
                                if (oProgram.DisplayName.Contains("Faststone") == true || oProgram.DisplayName.Contains("Faststone") || oProgram.DisplayName.ToLower().Contains("Faststone") || oProgram.DisplayName.IndexOf("Faststone", StringComparison.OrdinalIgnoreCase) >= 0)
                                {
                                    if (over.Contains(oProgram.ToSafeString()) == false)
                                        oProgram.Risk = ScanObject.Risks.None;
                                }
                                else
                                {
                                    if (oProgram.DisplayName.Contains("Apple") == true || oProgram.DisplayName.Contains("Apple") || oProgram.DisplayName.ToLower().Contains("Apple") || oProgram.DisplayName.IndexOf("Apple", StringComparison.OrdinalIgnoreCase) >= 0)
                                    {
                                        if (over.Contains(oProgram.ToSafeString()) == false)
                                            oProgram.Risk = ScanObject.Risks.None;
                                    }
                                    else
                                    {
                                        // Publisher prefixes use StartsWith, so the publisher must
                                        // begin with the text, in any case. Unlike the
                                        // display-name patterns above, these keep HIGH and MEDIUM
                                        // and clear only the other levels.
                                        if (over.Contains(oProgram.ToSafeString()) == false)
                                        {
                                            if (oProgram.Publisher.StartsWith("Apple", StringComparison.OrdinalIgnoreCase) == true)
                                            {
                                                // A publisher beginning with the prefix and rated
                                                // LOW or MINOR becomes None, while the same
                                                // publisher rated HIGH or MEDIUM keeps its level.
                                                // Each prefix below applies this same guard.
                                                if (oProgram.Risk != ScanObject.Risks.HIGH && oProgram.Risk != ScanObject.Risks.MEDIUM)
                                                {
                                                    oProgram.Risk = ScanObject.Risks.None;
                                                }
                                            }
                                            else
                                            {
                                                // Tried only when the earlier prefix did not match.
                                                // Since every prefix branch does the same thing,
                                                // their order only decides which branch handles a
                                                // publisher that starts with more than one of them.
                                                if (oProgram.Publisher.StartsWith("Intel", StringComparison.OrdinalIgnoreCase) == true)
                                                {
                                                    if (oProgram.Risk != ScanObject.Risks.HIGH && oProgram.Risk != ScanObject.Risks.MEDIUM)
                                                    {
                                                        oProgram.Risk = ScanObject.Risks.None;
                                                    }
                                                }
                                                else
                                                {
                                                    if (oProgram.Publisher.StartsWith("Microsoft", StringComparison.OrdinalIgnoreCase) == true)
                                                    {
                                                        if (oProgram.Risk != ScanObject.Risks.HIGH && oProgram.Risk != ScanObject.Risks.MEDIUM)
                                                        {
                                                            oProgram.Risk = ScanObject.Risks.None;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        if (oProgram.Publisher.StartsWith("Mozilla", StringComparison.OrdinalIgnoreCase) == true)
                                                        {
                                                            if (oProgram.Risk != ScanObject.Risks.HIGH && oProgram.Risk != ScanObject.Risks.MEDIUM)
                                                            {
                                                                oProgram.Risk = ScanObject.Risks.None;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            if (oProgram.Publisher.StartsWith("Google", StringComparison.OrdinalIgnoreCase) == true)
                                                            {
                                                                if (oProgram.Risk != ScanObject.Risks.HIGH && oProgram.Risk != ScanObject.Risks.MEDIUM)
                                                                {
                                                                    oProgram.Risk = ScanObject.Risks.None;
                                                                }
                                                            }
                                                            else
                                                            {
                                                                // The last display-name pattern clears any level,
                                                                // HIGH included, and is tried only when no publisher
                                                                // prefix matched.
                                                                if (oProgram.DisplayName.Contains("nodyn") == true || oProgram.DisplayName.Contains("nodyn") || oProgram.DisplayName.ToLower().Contains("nodyn") || oProgram.DisplayName.IndexOf("nodyn", StringComparison.OrdinalIgnoreCase) >= 0)
                                                                {
                                                                    if (over.Contains(oProgram.ToSafeString()) == false)
                                                                        oProgram.Risk = ScanObject.Risks.None;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        #endregion
                    }

                    // currentpercent is refreshed from the shared value, and the label moves to
                    // the list-building phase.
                    currentpercent = currentLoadPercent;
                    if (!IsDisposed)
                        lblProgress.Invoke(new MethodInvoker(delegate() { lblProgress.Text = "Applying Icons for Trusted Programs"; }));

                    // List building reuses loadcount for its own 80 to 99 progress band, so it
                    // restarts from zero here.
                    loadcount = 0;

                    #region Search List Order by Object Risk
                    if (programs != null)
                    {
                        // Programs are sorted by the numeric value of Risk, highest first, then by
                        // display name with the default string comparer, so programs of equal risk
                        // run A to Z. AsQueryable wraps the in-memory list, and the ordering is
                        // carried out when the foreach enumerates it.
                        var items = (from x in programs orderby Convert.ToInt32(x.Risk) descending, x.DisplayName ascending select x).AsQueryable();
                        

                        foreach (ProgramsManager.Program oProgram in items)
                        {
                            // If the control is disposed midway, the method returns without
                            // queuing the completion log entry. The finally block still runs, and
                            // each of its UI steps checks IsDisposed.
                            if (this.IsDisposed)
                            {
                                return; //Break and Cancel Load Process
                            }
                            // Programs in over get no row, and neither does an entry whose display
                            // name and uninstall string are both empty, which would give a row
                            // with no text to identify it.
                            if (over.Contains(oProgram.ToSafeString()) == false)
                            {
                                if (oProgram.DisplayName.Length > 0 || oProgram.UninstallString.Length > 0)
                                {
                                    #region CreateItem Method

                                    // destroy is read inside the UI delegate, so the check uses
                                    // its value at the moment the UI thread runs the update.
                                    if (this.IsDisposed == false)
                                        lblProgress.Invoke(new MethodInvoker(delegate() { if (destroy == false) { lblProgress.Text = "Creating List Item \"" + oProgram.DisplayName + "\""; } }));
                                    // createitem is built and then called at once, so its body
                                    // runs on the loading thread; only the list insertion inside
                                    // it is marshalled through Invoke. The tallies it increases
                                    // are locals of the enclosing method, reached through the
                                    // closure.
                                    MethodInvoker createitem = delegate()
                                    {
                                        #region get icon for listview item

                                        try
                                        {
                                            // The icon is stored in imageListIcons under the
                                            // program's ToSafeString, the same key the item uses
                                            // as ImageKey. If GetImage or the add throws, the
                                            // default file icon is stored under that key instead.
                                            // If that also fails, the error is ignored and the
                                            // item keeps a key that may have no image.
                                            imageListIcons.Images.Add(oProgram.ToSafeString(), GetImage(oProgram.DisplayIcon, oProgram.UninstallFilePath, true));
                                        }
                                        catch
                                        {
                                            try
                                            {
                                                imageListIcons.Images.Add(oProgram.ToSafeString(), global::Reason.rsUI.Properties.Resources.Default_File_Icon);
                                            }
                                            catch
                                            {
                                            }
                                        }

                                        #endregion

                                        // The text and subitems follow the column order: display
                                        // name as the item text, then publisher, then the risk's
                                        // enum name. Tag keeps the program object so it can be
                                        // read back from the row.
                                        ListViewItem lviworking = new ListViewItem();
                                        lviworking.ImageKey = oProgram.ToSafeString();
                                        lviworking.Text = oProgram.DisplayName;

                                        lviworking.SubItems.Add(oProgram.Publisher);
                                        // ToString gives the enum member name, so the column shows
                                        // the same text the code uses, such as HIGH or MINOR.
                                        lviworking.SubItems.Add(oProgram.Risk.ToString());

                                        lviworking.Tag = oProgram;
                                        // The tooltip is an HTML table built by string
                                        // concatenation. The name row is always present, and each
                                        // later row is added only when its condition holds, so a
                                        // program with only a name gets a one-row table.
                                        string tooltip = "";
                                        tooltip += "<table class=\"tool_fill\" cellspacing=\"0\" cellpadding=\"2\" border=\"0\" width=\"100%\" bgcolor=\"" + ColorTable.HTMLFaceOnWhiteLight + "\">";
                                        tooltip += "<tr>";
                                        tooltip += "<td class=\"label\" width=\"1%\" nowrap valign=\"top\">Software Name: </td>";
                                        tooltip += "<td class=\"value black\" valign=\"top\">" + oProgram.DisplayName + "</td>";
                                        tooltip += "</tr>";
                                        // An empty publisher or version gives no row rather than a
                                        // label with a blank value.
                                        if (oProgram.Publisher.Length > 0)
                                        {
                                            tooltip += "<tr>";
                                            tooltip += "<td class=\"label\" width=\"1%\" nowrap valign=\"top\">Publisher: </td>";
                                            tooltip += "<td class=\"value black\" valign=\"top\">" + oProgram.Publisher + "</td>";
                                            tooltip += "</tr>";
                                        }
                                        if (oProgram.DisplayVersion.Length > 0)
                                        {
                                            tooltip += "<tr>";
                                            tooltip += "<td class=\"label\" width=\"1%\" nowrap valign=\"top\">Version: </td>";
                                            tooltip += "<td class=\"value black\" valign=\"top\">" + oProgram.DisplayVersion + "</td>";
                                            tooltip += "</tr>";
                                        }
                                        // EstimatedSize is multiplied by 1024 before
                                        // SizeHumanString formats it, so it is treated as
                                        // kilobytes: 2048 becomes 2,097,152 bytes. A size of zero
                                        // or less gives no row.
                                        if (oProgram.EstimatedSize > 0)
                                        {
                                            tooltip += "<tr>";
                                            tooltip += "<td class=\"label\" width=\"1%\" nowrap valign=\"top\">Est. Size: </td>";
                                            tooltip += "<td class=\"value black\" valign=\"top\">" + (oProgram.EstimatedSize * 1024).SizeHumanString() + "</td>";
                                            tooltip += "</tr>";
                                        }
                                        // Install dates more than five years before now are left
                                        // out, which also drops a default DateTime.MinValue. A
                                        // program dated six years ago gets no date row.
                                        if (oProgram.InstallDate > DateTime.Now.AddYears(-5))
                                        {
                                            tooltip += "<tr>";
                                            tooltip += "<td class=\"label\" width=\"1%\" nowrap valign=\"top\">Date Installed: </td>";
                                            tooltip += "<td class=\"value black\" valign=\"top\">" + oProgram.InstallDate.ToShortDateString() + "</td>";
                                            tooltip += "</tr>";
                                        }
                                        // Each level maps to at most one detection row. HIGH and
                                        // MEDIUM show in red, LOW and MINOR in orange, and None,
                                        // Excluded or any other level adds none.
                                        if (oProgram.Risk == ScanObject.Risks.HIGH)
                                        {
                                            tooltip += "<tr><td class=\"label\" width = \"1%\" nowrap valign=\"top\">Detection: </td><td class=\"value red bold\" valign=\"top\">Trojan Software</td></tr>";
                                        }
                                        if (oProgram.Risk == ScanObject.Risks.MEDIUM)
                                        {
                                            tooltip += "<tr><td class=\"label\" width = \"1%\" nowrap valign=\"top\">Detection: </td><td class=\"value red bold\" valign=\"top\">Malware Software</td></tr>";
                                        }
                                        if (oProgram.Risk == ScanObject.Risks.LOW)
                                        {
                                            tooltip += "<tr><td class=\"label\" width = \"1%\" nowrap valign=\"top\">Detection: </td><td class=\"value orange bold\" valign=\"top\">Potentially Unwanted Program</td></tr>";
                                        }
                                        if (oProgram.Risk == ScanObject.Risks.MINOR)
                                        {
                                            tooltip += "<tr><td class=\"label\" width = \"1%\" nowrap valign=\"top\">Detection: </td><td class=\"value orange bold\" valign=\"top\">Garbage</td></tr>";
                                        }
                                        

                                        // Only the add to listViewItems is marshalled. It is
                                        // skipped once the control is disposed, yet the tallies
                                        // below still count the program.
                                        lviworking.ToolTipText = tooltip;
                                        if (this.IsDisposed == false)
                                            listViewItems.Invoke(new MethodInvoker(delegate() { listViewItems.Items.Add(lviworking); }));
                                        // The tallies follow the detection rows: HIGH counts as
                                        // severe, MEDIUM as suspicious, LOW as harmless and MINOR
                                        // as legit. Excluded and None programs are listed but not
                                        // counted.
                                        if (oProgram.Risk == ScanObject.Risks.HIGH)
                                        {
                                            severe += 1;
                                        }
                                        if (oProgram.Risk == ScanObject.Risks.MEDIUM)
                                        {
                                            suspicious += 1;
                                        }
                                        if (oProgram.Risk == ScanObject.Risks.LOW)
                                        {
                                            harmless += 1;
                                        }
                                        if (oProgram.Risk == ScanObject.Risks.MINOR)
                                        {
                                            legit += 1;
                                        }
                                        // List progress fills 80 to 99. With 40 listed programs
                                        // out of 50 scanned, the last one has loadcount 39 and
                                        // gets 39 / 50.0 * 20 = 15.6, truncated to 15, so
                                        // NotifyLoad gets 95. The divisor is the full program
                                        // count while loadcount only advances for listed programs,
                                        // so the band can stop well short of 99 when many are left
                                        // out.
                                        NotifyLoad((int)(loadcount / (double)programs.Count * 20) + 80);
                                        loadcount += 1;

                                    };
                                    // Calling the delegate directly means each row is finished,
                                    // and its tallies counted, before the loop moves to the next
                                    // program.
                                    createitem();
                                    #endregion
                                }
                            }
                        }
                    }
                    #endregion
                }
                // Reached whether or not any programs were found, so the progress display always
                // completes on a normal finish.
                NotifyLoad(100);
                // The completion entry reports programs.Count as the number scanned, together with
                // the four tallies and the machine name. If scanPrograms returned null,
                // programs.Count throws here, the outer catch logs it, and no completion entry is
                // queued.
                EventLogManager.addQueuedEventLog(new EventLog("Produck Scan Complete", "", "", "The produck scan has completed at " + DateTime.Now.ToString() + ".\r\n\r\n\t" + programs.Count.ToString() + " Programs Scanned.\r\n\t" + suspicious.ToString() + " Suspicious Programs Found.\r\n\t" + harmless.ToString() + " Harmful Programs Found.\r\n\t" + severe.ToString() + " Severe Programs Found.\r\n\t" + legit.ToString() + " Harmless Programs Found.\r\n", "", 0, programs.Count, severe, suspicious, harmless, legit, 0, Environment.MachineName, Program.CurrentVersion));
                // These flags are set again in the finally block, which also covers the error and
                // early-return paths.
                didload = true;
                loading = false;
            }
            catch (System.Exception ex)
            {
                // Any other failure lands here. The finally block then restores the controls, so
                // the list view can show a partly filled list.
                LogManager.logError("rsUI", "ctlFeature_Programs", "LoadListContent", "", ex);
            }
            finally
            {
                // loading is cleared and didload set even after a failure, so a later call is not
                // blocked by the guard at the top.
                loading = false;
                didload = true;
                // Each control gets its own guarded Invoke: the loading picture, loading label,
                // progress bar and progress label are hidden, and the list view is shown.
                if (!IsDisposed)
                    pictLoading.Invoke(new MethodInvoker(delegate() { this.pictLoading.Visible = false; }));
                if (!IsDisposed)
                    lblLoading.Invoke(new MethodInvoker(delegate() { this.lblLoading.Visible = false; }));
                if (!IsDisposed)
                    listViewItems.Invoke(new MethodInvoker(delegate() { this.listViewItems.Visible = true; }));
                if (!IsDisposed)
                    progressBar.Invoke(new MethodInvoker(delegate() { this.progressBar.Visible = false; }));
                if (!IsDisposed)
                    lblProgress.Invoke(new MethodInvoker(delegate() { this.lblProgress.Visible = false; }));

                // Pairs with the += near the start, so repeated loads do not accumulate
                // subscriptions on the scan's progress event.
                ProgramsManager.ProgramScanProgress -= new ProgramsManager.ProgressEventHandler(Programs_ProgramScanProgress);
            }
        }

    }
}
