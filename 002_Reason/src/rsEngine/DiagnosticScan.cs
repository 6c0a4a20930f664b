/*
 * Builds the process section of a diagnostic scan report. It first gathers command lines keyed by
 * process id and a list of running processes, and writes a header row between two empty root
 * nodes. For each process other than the scanner itself, it resolves an executable path and skips
 * any path already listed. It then scans the file and adds a root node describing the process and
 * its status. Cancel and IsRunning are checked before each process, and failures inside one
 * process are reported without stopping the loop.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Text;

using Microsoft.Win32;

using Reason.rsEngine.Utilities;

using static Reason.rsEngine.Utilities.StringUtils;

namespace Reason.rsEngine
{
    internal partial class DiagnosticScan
    {
        /// <summary>
        /// Kept from JIT inlining. szParentNodeSel and LocalityForReasonBlackList are passed by ref
        /// straight into AddRootNode, so every row here is appended to the caller's shared state.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void CreateProcessList(bool doFileSigVerification, ref StringBuilder szParentNodeSel, ref Dictionary<string, ScanResult> LocalityForReasonBlackList)
        {
            try { 
            Dictionary<int, string> processCommandLines = ProcessesUtils.getProcessCommandLines();

            List<Process> processes = ProcessesUtils.getProcessesEx();

            List<string> exePaths = new List<string>();

            AddRootNode(string.Empty, null, ref szParentNodeSel, ref LocalityForReasonBlackList);

            // The running-scan prefix is added to the header only when signature verification is
            // requested; otherwise the header is just the process-scan label.
            AddRootNode((((doFileSigVerification == true) ? Localization.Locale.DIAGNOSTIC_SCAN_RUNNING : "")) + Localization.Locale.DIAGNOSTIC_PROCESS_SCAN, null, ref szParentNodeSel, ref LocalityForReasonBlackList);

            AddRootNode(string.Empty, null, ref szParentNodeSel, ref LocalityForReasonBlackList);

            foreach (Process process in processes)
            {
                // Returning here keeps any rows already added, so a cancelled scan leaves a
                // partial process list.
                if (Cancel == true) return;

                if (IsRunning == true) PauseScan();

                try
                {
                    // Null entries are skipped, and the scanner's own process is excluded both
                    // through IsSelf and by comparing ids.
                    if (process != null && IsSelf(process) == false && process.Id != Process.GetCurrentProcess().Id)
                    {
                        #region Local Variables
                        string szProcessExecutablePath = "";
                        string szProcessCommandLine = "";

                        string szGetProcessExecutablePath = "";

                        bool doItAlternative = false;
                        #endregion

                        #region Vista Or Higher - x64 support
                        try
                        {
                            // Reading MainModule can throw for processes whose modules cannot be
                            // opened; those cases are handled below instead of failing the whole
                            // process entry.
                            szGetProcessExecutablePath = (string)process.MainModule.FileName;
                        }
                        catch (System.ComponentModel.Win32Exception Win32Exception)
                        {
                            // Because && binds tighter than ||, native error code 5 alone is
                            // enough to switch to the alternative lookup. Other Win32 errors leave
                            // the module path empty.
                            if (false == IsNullOrEmpty(Win32Exception.Message) && Win32Exception.Message == "Access is denied" || Win32Exception.NativeErrorCode == 5)
                            {
                                doItAlternative = true;
                            }
                        }
                        catch (Exception Exception)
                        {
                            if (false == IsNullOrEmpty(Exception.Message) && Exception.Message == "Access is denied")
                            {
                                doItAlternative = true;
                            }
                        }

                        if (doItAlternative == true)
                        {
                            // The fallback resolves the path from the process id alone, without
                            // touching MainModule.
                            szGetProcessExecutablePath = (string)GetProcessExecutablePath(process.Id, false);
                        }
                        #endregion

                        // A path taken from the command line wins over the module path, but only
                        // if both extraction and beautify/strip yield text. If the stripped result
                        // is empty, the raw command line is dropped too and no "started with" text
                        // is shown.
                        if (processCommandLines.ContainsKey(process.Id) == true && IsNotNullNorEmpty(processCommandLines[process.Id]) == true)
                        {
                            string szCommanLine = (string)ExtractProcessCommandLine(processCommandLines[process.Id]);

                            if (IsNotNullNorEmpty(szCommanLine) == true)
                            {
                                string szCommanLine2 = (string)BeautifyProcessCommandLine(processCommandLines[process.Id]);

                                if (IsNotNullNorEmpty(szCommanLine2) == true)
                                {
                                    szCommanLine2 = (string)ProcessAndStrip(szCommanLine2);
                                }

                                if (IsNotNullNorEmpty(szCommanLine2) == true)
                                {
                                    szProcessExecutablePath = szCommanLine2;

                                    szProcessCommandLine = szCommanLine;
                                }
                            }
                        }

                        // Falls back to the module or alternative path when the command line gave
                        // nothing usable.
                        if (IsNullOrEmpty(szProcessExecutablePath) == true)
                        {
                            szProcessExecutablePath = szGetProcessExecutablePath;
                        }

                        // The Process object is released here and not used again; everything after
                        // this works on the path string.
                        ReleaseProcess(process);

                        // Duplicates are matched on the lowercased path. Two processes started
                        // from the same executable give one row, carrying the first one's command
                        // line.
                        if (IsNotNullNorEmpty(szProcessExecutablePath) == true && exePaths.Contains(szProcessExecutablePath.ToLower()) == false)
                        {
                            exePaths.Add(szProcessExecutablePath.ToLower());

                            FileObject process_file = new FileObject(szProcessExecutablePath);

                            // Files already ignored under the current verification setting get no
                            // row at all.
                            if (IfProcessIsIgnoredByRSAlready(doFileSigVerification, process_file) == false)
                            {
                                string szLocationDescription = "";

                                if (IsNotNullNorEmpty(szProcessCommandLine))
                                {
                                    szLocationDescription = (string)String.Format("{0} {1}", Localization.Locale.DIAGNOSTIC_PROCESS_WAS_STARTED_WITH, szProcessCommandLine);
                                }

                                string process_status = "";

                                // ScanObject must be set before GetFileScanObject, which fills in
                                // DetectionName on it.
                                process_file.ScanObject = new ScanObject(GetCompleteFilePath(process_file));

                                if (GetFileScanObject(process_file, true))
                                {
                                    // A detection shows as " (name text)"; a clean result shows
                                    // the OK text. If neither branch matches, the status stays
                                    // empty.
                                    process_status = (string)((IsNotNullNorEmpty(process_file.ScanObject.DetectionName) == true) ? String.Format(" ({0} {1})", process_file.ScanObject.DetectionName, Localization.Locale.DIAGNOSTIC_THANK_YOU_FOR_SELECTING) : Localization.Locale.DIAGNOSTIC_NOT_FOUND_NOT_FOUND__OK);
                                }
                                else if (IsIgnoredByRSAlready(process_file))
                                {
                                    process_status = Localization.Locale.DIAGNOSTIC_NOT_FOUND_NOT_FOUND__OK;
                                }

                                // The row text is the process label, an optional ": name", the
                                // at-text, the path, the command-line description and the status,
                                // with no separators added between them.
                                AddRootNode(String.Format("{0}{1}{2}{3}{4}{5}", Localization.Locale.DIAGNOSTIC_PROCESS, (String.IsNullOrEmpty(process_file.ProcessName) == false) ? String.Format(": {0}", process_file.ProcessName) : "", Localization.Locale.DIAGNOSTIC_AT, process_file.FilePath, szLocationDescription, process_status), new ScanResult(process_file.FilePath, ScanResult.PathTypes.FilePath), ref szParentNodeSel, ref LocalityForReasonBlackList);
                            }
                        }
                    }
                }
                catch (Exception ExceptionX)
                {
                    // Errors for one process are reported and the loop moves on to the next
                    // process.
                    ReportBug(Localization.Locale.MISC_ERROR, Localization.Locale.DIAGNOSTIC_CREATE_PROCESS_LIST, Localization.Locale.DIAGNOSTIC_COULD_NOT_PROCESS, "", ExceptionX);
                }
            }
            } catch (Exception ExceptionX)
            {
                // This outer catch covers gathering the lists and writing the header. Its report
                // passes "h174" where the per-process report passes an empty string.
                ReportBug(Localization.Locale.MISC_ERROR, Localization.Locale.DIAGNOSTIC_CREATE_PROCESS_LIST, Localization.Locale.DIAGNOSTIC_COULD_NOT_PROCESS, "h174", ExceptionX);
            }
        }
    }
}
