/*
 * Quarantines a list of scan detections on a thread-pool worker so the caller returns at once. The
 * worker shows the tray form, raises the Program busy flags and subscribes two handlers to the
 * static Quarantine events while the engine's quarantineObjects runs. It resets the progress
 * counters those handlers can read. Once the engine returns, it refreshes the results view, shows
 * follow-up text chosen by the SafeModeRequired and RebootRequired results, raises
 * QuarantineCompletedEvent, and then either exits the application or sets ShutdownOptions. A
 * finally block clears the busy flags and hides the tray form however the worker ends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using Microsoft.Win32;

using Symetra.rsUI.Features;
using Symetra.rsEngine;
using Symetra.rsEngine.Utilities;
using Symetra.rsEngine.ScanManager;


namespace Symetra.rsUI
{
    partial class ScanResults : UserControl
    {
        /// <summary>
        /// Returns before any quarantining happens, and the caller gets no result. The list is
        /// enumerated later on the worker thread. Passing restorepoint as true adds a system
        /// restore point before the engine call.
        /// </summary>
        public void Quarantine(List<ScanDetectionObject> scanDetectionObjects, bool restorepoint)
        {
            ThreadPool.QueueUserWorkItem(delegate(object ignoredState)
            {
                try
                {
                    try
                    {
                        // The IsDisposed check avoids calling Invoke on a disposed control. The
                        // empty catch covers disposal that happens between the check and the call.
                        if (!this.IsDisposed)
                            this.Invoke(new MethodInvoker(delegate { ((Control)Program.ofrmTray).Visible = true; }));
                    }
                    catch { }

                    // Both flags are cleared again in the finally block, so an exception cannot
                    // leave the program marked busy.
                    Program.IsWorkingBlock = true;
                    Program.IsWorking = true;

                    // Subscribing before quarantineObjects runs means each event it raises reaches
                    // these handlers. Removal at the matching lines works with new delegate
                    // instances because delegates compare equal by target and method.
                    Symetra.rsEngine.ScanManager.Quarantine.QuarantineDetailEvent += new Quarantine.QuarantineDetailEventHandler(tnTdVyuVK9);
                    Symetra.rsEngine.ScanManager.Quarantine.QuarantineObjectCompleteEvent += new Quarantine.QuarantineObjectCompleteEventHandler(WcadTmYrvI);

                    QuarantiningCountRemoved = 0;
                    // The total counts every entry, including non-file objects, so five detections
                    // give 5 even if only three are files.
                    QuarantiningCountTotal = scanDetectionObjects.Count;
                    try
                    {
                        // Only file-type entries with a path accepted by pZItwWYdhq are passed to
                        // zC3tBWcZL6. An exception ends the loop early, but it is logged and
                        // quarantining goes on.
                        foreach (ScanDetectionObject r in scanDetectionObjects)
                        {
                            if (r.ObjectType != ScanDetectionObject.ObjectTypes.File)
                                continue;
                            if (!AlertManager.pZItwWYdhq(r.DetectionObjectPath))
                                continue;
                            AlertManager.zC3tBWcZL6(r.DetectionObjectPath, true);
                        }
                    }
                    catch (Exception exc)
                    {
                        LogManager.logError(StringsManager.GetString("rsUI"), StringsManager.GetString("ScanResults"), StringsManager.GetString("Quarantine"), StringsManager.GetString("ExceptionError"), exc);
                    }
                    if (restorepoint)
                    {
                        // Status text is set before createRestorePoint, whose name carries the
                        // formatted current time.
                        Program.ofrmMain.DotjlCfTs3("", "", StringsManager.GetString("CreateRestorePoint"));
                        SystemUtils.createRestorePoint("Symetra Security - " + Program.oResourceManager.zJHAiEQhSE(DateTime.Now, true));
                    }
                    try
                    {
                        string type = "";
                        string symetra = "";
                        // A count of 1 picks the single-object text, while 0 or 2+ picks the
                        // multiple text. The risk tallies come from the input list, so Critical,
                        // Critical, Low gives 2, 0, 0, 1, and the removed counts stay 0. This
                        // entry has empty details.
                        string message = (scanDetectionObjects.Count == 1) ? StringsManager.GetString("OneObjectQuarantined") : StringsManager.GetString("MultipleObjectsQuarantined");
                        int totalRemovedCriticalCount = 0;
                        int totalRemovedCount = 0;
                        int totalCriticalCount = scanDetectionObjects.Count(r => r.Risk == ScanObject.Risks.Critical);
                        int totalHighCount = scanDetectionObjects.Count(r => r.Risk == ScanObject.Risks.High);
                        int totalMediumCount = scanDetectionObjects.Count(r => r.Risk == ScanObject.Risks.Medium);
                        int totalLowCount = scanDetectionObjects.Count(r => r.Risk == ScanObject.Risks.Low);
                        EventLogManager.addQueuedEventLog(new EventLogManager.EventLog(type, symetra, "", message, totalRemovedCriticalCount, totalRemovedCount, totalCriticalCount, totalHighCount, totalMediumCount, totalLowCount, 0, ""));
                    }
                    catch (Exception exc)
                    {
                        LogManager.logError(StringsManager.GetString("rsUI"), StringsManager.GetString("ScanResults"), StringsManager.GetString("Quarantine"), StringsManager.GetString("ExceptionError"), exc);
                    }
                    // An empty list skips this status text.
                    if (QuarantiningCountTotal > 0) Program.ofrmMain.dXFjGdmHlV(StringsManager.GetString("QuarantineEngineStopped") + QuarantiningCountTotal + StringsManager.GetString("LeftToProcess"));
                    // The returned SafeModeRequired and RebootRequired flags decide the help text,
                    // the message box and whether the application exits.
                    Quarantine.QuarantineResults quarantineObjectsResults = Symetra.rsEngine.ScanManager.Quarantine.quarantineObjects(scanDetectionObjects, false);
                    Symetra.rsEngine.ScanManager.Quarantine.QuarantineDetailEvent -= new Quarantine.QuarantineDetailEventHandler(tnTdVyuVK9);
                    Symetra.rsEngine.ScanManager.Quarantine.QuarantineObjectCompleteEvent -= new Quarantine.QuarantineObjectCompleteEventHandler(WcadTmYrvI);

                    // The flags are cleared once the engine has finished and before the results
                    // view is refreshed.
                    Program.IsWorkingBlock = false;
                    Program.IsWorking = false;
                    showScanResults(true, true);
                    // The enable is marshalled through panelScanResults.Invoke because this code
                    // runs off the UI thread.
                    if (!this.IsDisposed)
                        panelScanResults.Invoke(new MethodInvoker(delegate { panelScanResults.Enabled = true; }));
                    // Calls the detail handler directly with Completed, a null object and an empty
                    // string. Completion goes through the same handler as the engine's progress
                    // reports.
                    tnTdVyuVK9(Symetra.rsEngine.ScanManager.Quarantine.QuarantineDetails.Completed, null, "");
                    try
                    {
                        Program.ofrmMain.panelQuarantining.Show();
                        // Pauses the worker for three seconds before the follow-up steps. Any
                        // failure showing the panel is ignored.
                        Thread.Sleep(3000);
                    }
                    catch { }

                    // Help text is set only when Mv1d1b6LnF returns 0 and the control returned is
                    // a ctlFeature_Scan_Results. The is test keeps the casts from throwing. Safe
                    // mode wins over reboot, and both use the SafeModeRequired text with different
                    // links. Only the improvement text passes 200 instead of 0.
                    if (Mv1d1b6LnF() == 0)
                    {
                        if (mOA6EIUZh(qPCUvOcO3) is ctlFeature_Scan_Results)
                        {
                            if (quarantineObjectsResults.SafeModeRequired)
                                ((ctlFeature_Scan_Results)mOA6EIUZh(qPCUvOcO3)).RZD4oS2o2("", StringsManager.GetString("SafeModeRequired"), StringsManager.GetString("SafeModeRequiredHelpLink"), 0);
                            else if (quarantineObjectsResults.RebootRequired)
                                ((ctlFeature_Scan_Results)mOA6EIUZh(qPCUvOcO3)).RZD4oS2o2("", StringsManager.GetString("SafeModeRequired"), StringsManager.GetString("RebootRequiredHelpLink"), 0);
                            else
                                ((ctlFeature_Scan_Results)mOA6EIUZh(qPCUvOcO3)).RZD4oS2o2("", StringsManager.GetString("HelpImprovingSoftware"), StringsManager.GetString("HelpImprovingSoftwareLink"), 200);
                        }
                    }
                    Program.ofrmMain.ByO8NzOEtE();
                    // The event is raised on the worker thread, before any message box, so
                    // subscribers that touch controls must marshal to the UI thread.
                    if (QuarantineCompletedEvent != null)
                    {
                        QuarantineCompletedEvent((object)this, new EventArgs());
                    }
                    if (quarantineObjectsResults.SafeModeRequired)
                    {
                        // Application.Exit returns to this thread, so the second event log entry
                        // and the finally block still run after it.
                        RichMessageBox.DEp49fXpGk(Program.ofrmMain, Program.oResourceManager.EpU4WjXEqRsFgB4laPXD(Program.oResourceManager.EpU4WjXEqRsFgB4laPXD(StringsManager.GetString("SafeModeRequired"))), StringsManager.GetString("SafeModeRequiredMessage"), MessageBoxButtons.OK, MessageBoxDefaultButton.Button1, MessageBoxIcon.Error);
                        zVDcZsvx8 = true;
                        Application.Exit();
                    }
                    else if (quarantineObjectsResults.RebootRequired)
                    {
                        string osVersion = "";
                        // The Windows 8 text is used when CheckWindowsVersion reports Windows8,
                        // and the XP text in every other case. It is appended after a newline in
                        // the message.
                        if (SystemUtils.CheckWindowsVersion(WindowsVersion.Windows8))
                            osVersion = (string)Program.oResourceManager.EpU4WjXEqRsFgB4laPXD(StringsManager.GetString("Windows8"));
                        else
                            osVersion = (string)Program.oResourceManager.EpU4WjXEqRsFgB4laPXD(StringsManager.GetString("WindowsXP"));
                        RichMessageBox.DEp49fXpGk(Program.ofrmMain, Program.oResourceManager.EpU4WjXEqRsFgB4laPXD(Program.oResourceManager.EpU4WjXEqRsFgB4laPXD(StringsManager.GetString("RebootRequiredMessage")) + "\n" + osVersion), Program.oResourceManager.EpU4WjXEqRsFgB4laPXD(StringsManager.GetString("TopMessage")), MessageBoxButtons.OK, MessageBoxDefaultButton.Button1, MessageBoxIcon.Information);
                        // Only records that shutdown options apply; no reboot is started here.
                        ShutdownOptions = true;
                    }
                    try
                    {
                        string type = "";
                        string symetra = "";
                        // This second entry matches the first except for its ProcessScanned
                        // details.
                        string details = StringsManager.GetString("ProcessScanned");
                        string message = (scanDetectionObjects.Count == 1) ? StringsManager.GetString("OneObjectQuarantined") : StringsManager.GetString("MultipleObjectsQuarantined");
                        int totalRemovedCriticalCount = 0;
                        int totalRemovedCount = 0;
                        int totalCriticalCount = scanDetectionObjects.Count(r => r.Risk == ScanObject.Risks.Critical);
                        int totalHighCount = scanDetectionObjects.Count(r => r.Risk == ScanObject.Risks.High);
                        int totalMediumCount = scanDetectionObjects.Count(r => r.Risk == ScanObject.Risks.Medium);
                        int totalLowCount = scanDetectionObjects.Count(r => r.Risk == ScanObject.Risks.Low);
                        EventLogManager.addQueuedEventLog(new EventLogManager.EventLog(type, symetra, details, message, totalRemovedCriticalCount, totalRemovedCount, totalCriticalCount, totalHighCount, totalMediumCount, totalLowCount, 0, ""));
                    }
                    catch (Exception exc)
                    {
                        LogManager.logError(StringsManager.GetString("rsUI"), StringsManager.GetString("ScanResults"), StringsManager.GetString("Quarantine"), StringsManager.GetString("ExceptionError"), exc);
                    }

                    // Reset only when the whole sequence finishes without an exception, because it
                    // is not in the finally block.
                    disableShowScanResults = false;
                }
                catch (System.InvalidOperationException) { }
                catch (Exception exc)
                {
                    LogManager.logError(StringsManager.GetString("rsUI"), StringsManager.GetString("ScanResults"), StringsManager.GetString("Quarantine"), StringsManager.GetString("ExceptionUnknownError"), exc);
                }
                finally
                {
                    Program.IsWorkingBlock = false;
                    Program.IsWorking = false;
                    try
                    {
                        // Hidden through Invoke for the same disposal reasons as when it was
                        // shown.
                        if (!this.IsDisposed)
                            this.Invoke(new MethodInvoker(delegate { ((Control)Program.ofrmTray).Visible = false; }));
                    }
                    catch { }
                }
            });
        }
    }
}
