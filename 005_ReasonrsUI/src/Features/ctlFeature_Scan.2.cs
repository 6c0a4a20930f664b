/*
 * Finishes a scan on the UI side by reading the shared ScanManager.currentScanResults and choosing
 * one of four outcomes: canceled, a deep scan (with or without issues), any other scan with
 * issues, or everything else (a blocking error or a clean result). scanComplete moves work onto
 * the thread that owns this control through Invoke, and scanCompleteTasks then does the
 * per-outcome work. Each outcome logs an event through EventLogManager, updates or hides the
 * scanner widgets, shows messages or alerts, and in most cases calls
 * Program.ofrmMain.switchFeature to move to another screen. resetControls and the finally block in
 * scanCompleteTasks both clear the global Program.IsWorking and Program.IsScanning flags, and the
 * stored "isvisited" string marks that a first-completion alert has been handled.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Threading;
using Reason.rsEngine;
using Reason.rsEngine.AsyncHelpers;
using Reason.rsEngine.Logging;
using Reason.rsUICtls;
using Reason.rsUICtls.HtmlRenderer;

namespace Reason.rsUI.Features
{
    /// <summary>
    /// This class provides the scanner feature
    /// Each Scan type will come here to show results.
    /// </summary>
    internal partial class ctlFeature_Scan : UserControl
    {
        /// <summary>
        /// The branches are tested in a fixed order: cancellation first, then any deep scan, then
        /// any other scan that has issues, and finally the remaining case. A deep scan never
        /// reaches the later branches, so deep-scan handling must stay in the second branch.
        /// </summary>
        private void scanCompleteTasks()
        {
            // Any exception inside the branches goes to ThrowHandler, and the finally block still
            // clears the working and scanning flags.
            try
            {
                // This is true only when nothing is stored under "isvisited" yet and the scan is
                // not a windows scan. It marks a first qualifying completion, which selects the
                // first-completion alerts below before "isvisited" is set to "1".
                bool visitedDetails = (Program.getStoredString("isvisited").Length == 0 && ScanManager.currentScanResults.ScanType != ScanManager.ScanTypes.windows);
                // The counter is read once, with 0 used when there are no results. Several alerts
                // below fire only when it is greater than zero.
                Int32 ScanCounter = ScanManager.currentScanResults != null ? ScanManager.currentScanResults.ScanCounter : 0;
                
                // A canceled scan hides the scanner picture, resets the widgets, logs the
                // cancellation with all counts set to zero, and returns to Home.
                if (ScanManager.currentScanResults.ScanCanceled)
                {
                    this.pictScanner.Visible = false;
                    this.resetControls();
                    // UpdateMessages.Show receives the 5000 argument here, as it does in the other
                    // branches.
                    UpdateMessages.Show(ResourceManager.storageResource("frmMain:Scanner").GetString("text:scancanceled"), 5000);

                    //Log the Event
                    EventLogManager.EventLog oLog = new EventLogManager.EventLog(
                        ResourceManager.storageResource("frmMain:EventLogMenu").GetString("text:Events"), "",
                        ResourceManager.storageResource("frmMain:Scanner").GetString("text:userterminatescan"),
                        ScanManager.currentScanResults.ScanType.ToString(), 0, 0, 0, 0, 0, 0, 0, "");

                    EventLogManager.LogEvent(oLog);
                    // Home is opened with a null argument, the same way the other branches return
                    // to it.
                    Program.ofrmMain.switchFeature(frmMain.Features.Home, null);
                }
                else if (!ScanManager.currentScanResults.ScanCanceled && ScanManager.currentScanResults.ScanType == ScanManager.ScanTypes.deepscan)
                {
                    // For a deep scan with issues, the event is logged with the full risk
                    // breakdown and the user is offered a follow-up scan. A deep scan without
                    // issues goes to the else branch.
                    if (ScanManager.currentScanResults.hasIssues())
                    {
                        // When this runs through scanComplete's Invoke, the sleep executes on the
                        // UI thread, so the interface is frozen for 600 ms before the reset.
                        Thread.Sleep(600);
                        this.resetControls();

                        //Log the Event
                        EventLogManager.EventLog oLog = new EventLogManager.EventLog(
                            ResourceManager.storageResource("frmMain:EventLogMenu").GetString("text:Events"), "",
                            ResourceManager.storageResource("frmMain:Scanner").GetString("text:scancomplete"),
                            ScanManager.currentScanResults.ScanType.ToString(), ScanManager.currentScanResults.ScanCount,
                            ScanManager.currentScanResults.ErrorCount, (Int32)ScanManager.currentScanResults.getRiskCount(ScanObject.Risks.standard), 
                            (Int32)ScanManager.currentScanResults.getRiskCount(ScanObject.Risks.sensitive),
                            (Int32)ScanManager.currentScanResults.getRiskCount(ScanObject.Risks.safe), 
                            (Int32)ScanManager.currentScanResults.getRiskCount(ScanObject.Risks.unknown), 
                            0, "");

                        // The risk counts are cast to Int32 in the order standard, sensitive,
                        // safe, unknown, after the error count, matching the EventLog argument
                        // order.
                        EventLogManager.LogEvent(oLog);

                        // The follow-up type starts as quickscan and becomes fullscan only when
                        // the standard and sensitive counts together exceed 5. For example, 3
                        // standard plus 3 sensitive gives 6, so fullscan is chosen, while 2 plus 3
                        // gives 5 and it stays quickscan.
                        ScanManager.ScanTypes ScanType = ScanManager.ScanTypes.quickscan;
                        try
                        {
                            // If getRiskCount throws, the empty catch leaves the follow-up type at
                            // quickscan.
                            if (ScanManager.currentScanResults.getRiskCount(ScanObject.Risks.standard) + ScanManager.currentScanResults.getRiskCount(ScanObject.Risks.sensitive) > 5)
                            {
                                //Switch to Full Scan
                                ScanType = ScanManager.ScanTypes.fullscan;
                            }
                        }
                        catch { }

                        // The prompt joins nine resource fragments. For fullscan it inserts the
                        // full-scan button label twice plus two extra notes. Otherwise it inserts
                        // the deep-scan button label and empty strings in place of the notes.
                        if (Message.Show(this.FindForm(), String.Concat(new String[] {
                            ResourceManager.storageResource("frmMain:Scanner").GetString("text:deepscanneedsexe"),
                            (ScanType == ScanManager.ScanTypes.fullscan ? ResourceManager.storageResource("frmMain:Scanner").GetString("button:fullscan") : ResourceManager.storageResource("frmMain:Scanner").GetString("button:deepscan")),
                            ResourceManager.storageResource("frmMain:Scanner").GetString("text:deepscanneedsexe2"),
                            (ScanType == ScanManager.ScanTypes.fullscan ? ResourceManager.storageResource("frmMain:Scanner").GetString("text:deepscanneedsexefullnote") : ""),
                            ResourceManager.storageResource("frmMain:Scanner").GetString("text:deepscanneedsexe3"),
                            (ScanType == ScanManager.ScanTypes.fullscan ? ResourceManager.storageResource("frmMain:Scanner").GetString("button:fullscan") : ResourceManager.storageResource("frmMain:Scanner").GetString("button:deepscan")),
                            ResourceManager.storageResource("frmMain:Scanner").GetString("text:deepscanneedsexe4"),
                            (ScanType == ScanManager.ScanTypes.fullscan ? ResourceManager.storageResource("frmMain:Scanner").GetString("text:deepscanneedsexefullnote2") : ""),
                            ResourceManager.storageResource("frmMain:Scanner").GetString("text:deepscanneedsexe5") }),
                            MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1, true) == DialogResult.Yes)
                        {
                            // Yes opens the Scan feature and passes the chosen follow-up type as
                            // the argument.
                            Program.ofrmMain.switchFeature(frmMain.Features.Scan, ScanType);
                        }
                        else
                        {
                            // No shows the completion message and opens the results screen with
                            // the current results.
                            UpdateMessages.Show(ResourceManager.storageResource("frmMain:Scanner").GetString("text:completedbutnotdetectionstring"), 5000);
                            Program.ofrmMain.switchFeature(frmMain.Features.ScanResults, ScanManager.currentScanResults);
                        }
                    }
                    else
                    {
                        // A deep scan without issues is logged with zero risk counts, but only
                        // when the results object exists.
                        this.resetControls();

                        //Log the Event
                        if (ScanManager.currentScanResults != null)
                        {
                            EventLogManager.EventLog oLog = new EventLogManager.EventLog(
                                ResourceManager.storageResource("frmMain:EventLogMenu").GetString("text:Events"), "",
                                ResourceManager.storageResource("frmMain:Scanner").GetString("text:scancomplete"),
                                ScanManager.currentScanResults.ScanType.ToString(), ScanManager.currentScanResults.ScanCount,
                                0, 0, 0, 0, 0, 0, "");

                            EventLogManager.LogEvent(oLog);
                        }

                        // Both a status message and a GenericDefault alert are shown before
                        // returning to Home.
                        UpdateMessages.Show(ResourceManager.storageResource("frmMain:Scanner").GetString("text:completedbutnotdetectionstring"), 5000);
                        AlertManager.Show(AlertManager.AlertTypes.GenericDefault, ResourceManager.storageResource("frmMain:Scanner").GetString("text:completedbutnotdetectionalert"));
                        // Here "isvisited" is set whether or not visitedDetails was true.
                        Program.setStoredString("isvisited", "1");
                        Program.ofrmMain.switchFeature(frmMain.Features.Home, null);
                    }
                }
                else if (!ScanManager.currentScanResults.ScanCanceled && ScanManager.currentScanResults.hasIssues())
                {
                    // This branch covers non-deep scans with issues. It pauses 120 ms, clears the
                    // flags and pumps pending messages with DoEvents before logging. It does not
                    // call resetControls before switching to the results screen.
                    Thread.Sleep(120);
                    Program.IsWorking = false;
                    Program.IsScanning = false;
                    Application.DoEvents();

                    //Log the Event
                    EventLogManager.EventLog oLog = new EventLogManager.EventLog(
                        ResourceManager.storageResource("frmMain:EventLogMenu").GetString("text:Events"), "",
                        ResourceManager.storageResource("frmMain:Scanner").GetString("text:scancomplete"),
                        ScanManager.currentScanResults.ScanType.ToString(), ScanManager.currentScanResults.ScanCount,
                        ScanManager.currentScanResults.ErrorCount, (Int32)ScanManager.currentScanResults.getRiskCount(ScanObject.Risks.standard), 
                        (Int32)ScanManager.currentScanResults.getRiskCount(ScanObject.Risks.sensitive),
                        (Int32)ScanManager.currentScanResults.getRiskCount(ScanObject.Risks.safe), 
                        (Int32)ScanManager.currentScanResults.getRiskCount(ScanObject.Risks.unknown), 
                        0, "");

                    // The log entry carries the same risk breakdown as in the deep-scan branch.
                    EventLogManager.LogEvent(oLog);

                    // On a first qualifying completion, deep or quick scans raise
                    // ScanFirstCompleteDoFull. Other types raise ScanFirstComplete only when
                    // ScanCounter is above zero. "isvisited" is then set either way.
                    if (visitedDetails)
                    {
                        if (ScanManager.currentScanResults != null && (ScanManager.currentScanResults.ScanType == ScanManager.ScanTypes.deepscan || ScanManager.currentScanResults.ScanType == ScanManager.ScanTypes.quickscan))
                        {
                            AlertManager.Show(AlertManager.AlertTypes.ScanFirstCompleteDoFull, ScanManager.currentScanResults.ErrorCount);
                        }
                        else if (ScanCounter > 0)
                        {
                            AlertManager.Show(AlertManager.AlertTypes.ScanFirstComplete, ScanManager.currentScanResults.ErrorCount);
                        }
                        Program.setStoredString("isvisited", "1");
                    }
                    else
                    {
                        // On later completions, a hidden or minimized main window gets the
                        // ScanDetections alert. A visible window gets a GenericRisk alert with
                        // built text. Both require ScanCounter above zero.
                        if (Program.ofrmMain != null && (!Program.ofrmMain.Visible || Program.ofrmMain.WindowState == FormWindowState.Minimized))
                        {
                            if (ScanCounter > 0)
                            {
                                AlertManager.Show(AlertManager.AlertTypes.ScanDetections, ScanManager.currentScanResults.ErrorCount);
                            }
                        }
                        else if (ScanCounter > 0)
                        {
                            // The count wording uses the "one detection" resource when ErrorCount
                            // is 1. Otherwise it uses the number followed by the detections
                            // resource; for example, an ErrorCount of 4 gives "4" plus
                            // text:detections.
                            AlertManager.Show(AlertManager.AlertTypes.GenericRisk, String.Concat(
                                ResourceManager.storageResource("frmMain:Scanner").GetString("text:scandetectionsfound"),
                                (ScanManager.currentScanResults.ErrorCount == 1 ? ResourceManager.storageResource("frmMain:Scanner").GetString("text:onedetection") :
                                ScanManager.currentScanResults.ErrorCount.ToString() + ResourceManager.storageResource("frmMain:Scanner").GetString("text:detections")),
                                ResourceManager.storageResource("frmMain:Scanner").GetString("text:scandetectionsfoundend")));
                        }
                    }

                    // The results screen opens in both the first-visit and later-visit paths.
                    Program.ofrmMain.switchFeature(frmMain.Features.ScanResults, ScanManager.currentScanResults);
                }
                else
                {
                    // The last branch covers results that are not canceled and have no issues,
                    // including blocking errors. It starts by clearing the busy state.
                    Program.setBusy(false);

                    // A blocking error needs the ErrorBlocking flag and a non-empty Error text.
                    // The error is passed to StringHelper.Truncate with the argument 50 and stored
                    // as the second EventLog field.
                    if (ScanManager.currentScanResults != null && ScanManager.currentScanResults.ErrorBlocking && ScanManager.currentScanResults.Error.Length > 0)
                    {
                        //Log the Event
                        EventLogManager.EventLog oLog = new EventLogManager.EventLog(
                            ResourceManager.storageResource("frmMain:EventLogMenu").GetString("text:Events"),
                            StringHelper.Truncate(ScanManager.currentScanResults.Error, 50, ""),
                            ResourceManager.storageResource("frmMain:Scanner").GetString("text:errorunhandled"),
                            ScanManager.currentScanResults.ScanType.ToString(), ScanManager.currentScanResults.ScanCount, 0, 0, 0, 0, 0, 0, "");

                        EventLogManager.LogEvent(oLog);

                        // The HTML results area and the scan-again button are made visible before
                        // their content is filled.
                        this.htmlScanResults.Visible = true;
                        this.cmdScanAgain.Visible = true;

                        String styleMsg = "";
                        // The style is assembled from the bodystart fragment, the current
                        // ForeColorText, the bodyend fragment and the anchor style. It is then
                        // wrapped in the blockstart and blockend fragments.
                        styleMsg = ResourceManager.storageResource("frmMain:Scanner").GetString("style:bodystart") + Program.oResourceManager.ForeColorText + ResourceManager.storageResource("frmMain:Scanner").GetString("style:bodyend");
                        styleMsg += ResourceManager.storageResource("frmMain:Scanner").GetString("style:anchor");

                        // styleBlock receives the wrapped style, an empty second argument and the
                        // default gradient body color.
                        this.htmlScanResults.Text = Program.oResourceManager.styleBlock(
                            ResourceManager.storageResource("frmMain:Scanner").GetString("style:blockstart") + styleMsg + ResourceManager.storageResource("frmMain:Scanner").GetString("style:blockend"),
                            "", ColorTable.HTMLFaceOnGradientBodyDefault);
                        
                        // After the error page is set, the widgets are reset, an error message is
                        // shown and Home is opened.
                        this.resetControls();
                        UpdateMessages.Show(ResourceManager.storageResource("frmMain:Scanner").GetString("text:errorunhandled"), 5000);
                        Program.ofrmMain.switchFeature(frmMain.Features.Home, null);
                    }
                    else
                    {
                        //Log the events                        
                        if (ScanManager.currentScanResults != null)
                        {
                            // The clean-result path logs a completion event with zero detection
                            // counts when results exist.
                            EventLogManager.EventLog oLog1 = new EventLogManager.EventLog(
                                ResourceManager.storageResource("frmMain:EventLogMenu").GetString("text:Events"), "",
                                ResourceManager.storageResource("frmMain:Scanner").GetString("text:scancomplete"),
                                ScanManager.currentScanResults.ScanType.ToString(), ScanManager.currentScanResults.ScanCount,
                                0, 0, 0, 0, 0, 0, "");

                            EventLogManager.LogEvent(oLog1);
                        }
                         
                        // s, m and b become the top, middle and bottom lines of the Status
                        // control. showResults decides whether that control is animated.
                        Boolean showResults = true;
                        String s = "", m = "", b = "", styleMsg = "";
                        int rescanFileCount = 0;
                        
                        // For windows scans the bottom line depends on ScanPaths. A single
                        // reserved path gives the system-files text, a single other path gives the
                        // custom-file text, and several paths give the custom-files text with a
                        // folder count.
                        if (ScanManager.currentScanResults != null && ScanManager.currentScanResults.ScanType == ScanManager.ScanTypes.windows)
                        {
                            if (this.ScanPaths != null && this.ScanPaths.Count > 0)
                            {
                                // FilesManager.StringIsReservedPath is checked on the only entry,
                                // so a single path chooses between the two single-path texts.
                                if (this.ScanPaths.Count == 1 && FilesManager.StringIsReservedPath(this.ScanPaths[0]))
                                {
                                    s = ResourceManager.storageResource("frmMain:Scanner").GetString("text:ScanResultsStatus");
                                    m = ResourceManager.storageResource("frmMain:Scanner").GetString("text:scanresultsstatuswindows");
                                    b = ResourceManager.storageResource("frmMain:Scanner").GetString("text:scanresultsstatuswindowssystemfiles");
                                }
                                else if (this.ScanPaths.Count == 1 && !FilesManager.StringIsReservedPath(this.ScanPaths[0]))
                                {
                                    s = ResourceManager.storageResource("frmMain:Scanner").GetString("text:ScanResultsStatus");
                                    m = ResourceManager.storageResource("frmMain:Scanner").GetString("text:scanresultsstatuswindows");
                                    b = ResourceManager.storageResource("frmMain:Scanner").GetString("text:scanresultsstatuswindowscustomfile");
                                }
                                else
                                {
                                    s = ResourceManager.storageResource("frmMain:Scanner").GetString("text:ScanResultsStatus");
                                    m = ResourceManager.storageResource("frmMain:Scanner").GetString("text:scanresultsstatuswindows");
                                    // With several paths, the suffix is the folder prefix, the
                                    // count formatted with the format:count resource, and the
                                    // folders text. For example, 3 paths yields customfiles +
                                    // folderprefix + formatted 3 + folders.
                                    b = ResourceManager.storageResource("frmMain:Scanner").GetString("text:scanresultsstatuswindowscustomfiles") +
                                        (this.ScanPaths.Count == 1 ? "" :
                                        ResourceManager.storageResource("frmMain:Scanner").GetString("text:folderprefix") +
                                        this.ScanPaths.Count.ToString(ResourceManager.storageResource("frmMain:Scanner").GetString("format:count")) +
                                        ResourceManager.storageResource("frmMain:Scanner").GetString("text:folders"));
                                }
                            }
                            else
                            {
                                // With no paths, the Status control is shown without animation and
                                // the bottom line uses the "nook" text.
                                showResults = false;

                                s = ResourceManager.storageResource("frmMain:Scanner").GetString("text:ScanResultsStatus");
                                m = ResourceManager.storageResource("frmMain:Scanner").GetString("text:scanresultsstatuswindows");
                                b = ResourceManager.storageResource("frmMain:Scanner").GetString("text:scanresultsstatuswindowsnook");
                            }

                            // The rescan count comes from getRescanFiles, or 0 when there are no
                            // results. The notice appears only for a count above zero in a scan
                            // that is not scheduled.
                            rescanFileCount = ScanManager.currentScanResults != null ? ScanManager.currentScanResults.getRescanFiles().Count : 0;
                            if (rescanFileCount > 0 && !this.ScheduledScan)
                            {
                                //Held over rescan files (user scanned it too fast after install stuff
                                Message.Show(this.FindForm(), ResourceManager.storageResource("frmMain:Scanner").GetString("text:rescannotice") + 
                                    rescanFileCount + 
                                    ResourceManager.storageResource("frmMain:Scanner").GetString("text:file") + 
                                    (rescanFileCount == 1 ? ResourceManager.storageResource("frmMain:Scanner").GetString("text:was") : ResourceManager.storageResource("frmMain:Scanner").GetString("text:were")) + 
                                    " " + 
                                    (!Program.ShouldProtectionActive ? ResourceManager.storageResource("frmMain:Scanner").GetString("text:rescannoticeignoredrtpnotactive") :
                                    ResourceManager.storageResource("frmMain:Scanner").GetString("text:rescannoticeignoredrtponplace") + (rescanFileCount == 1 ? ResourceManager.storageResource("frmMain:Scanner").GetString("text:rescannoticeone") : ResourceManager.storageResource("frmMain:Scanner").GetString("text:rescannoticemany"))) +
                                    ResourceManager.storageResource("frmMain:Scanner").GetString("text:rescannoticeend"),
                                    ResourceManager.storageResource("frmMain:Scanner").GetString("button:OK"),
                                    MessageBoxButtons.OK, MessageBoxDefaultButton.Button1, MessageBoxIcon.Information, 2500);
                            }
                        }
                        else
                        {
                             // Non-windows scans use the generic scan status text in the middle
                             // line and the custom-files text in the bottom line.
                             s = ResourceManager.storageResource("frmMain:Scanner").GetString("text:ScanResultsStatus");
                             m = ResourceManager.storageResource("frmMain:Scanner").GetString("text:scanresultsstatusscan");
                             b = ResourceManager.storageResource("frmMain:Scanner").GetString("text:scanresultsstatuswindowscustomfiles");
                        }

                        // The Status control is placed at the origin, set to this control's width
                        // and anchored on all four sides so it resizes with the feature.
                        Status oControl = new Status();
                        oControl.Location = new Point(0, 0);
                        oControl.Width = this.Width;
                        oControl.Anchor = AnchorStyles.Bottom | AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                        oControl.lblStatusTop.Text = s; 
                        oControl.lblStatusMiddle.Text = m; 
                        oControl.lblStatusBottom.Text = b;

                        // The message label is filled and shown only when styleMsg holds more than
                        // two characters.
                        if (styleMsg.Length > 2)
                        {
                            oControl.lblStatusMessage.Text = styleMsg; 
                            oControl.lblStatusMessage.Visible = true;
                        }

                        oControl.cmdScanAgain.Visible = true;
                        if (showResults == true)
                        {
                            // Animation starts with the argument 500 only when showResults is
                            // still true.
                            oControl.setAnimated(500);
                        }

                        // The control is added to this control's Controls and brought to the front
                        // so it covers the scanner widgets before they are reset.
                        this.Controls.Add(oControl);
                        oControl.BringToFront();
                        oControl.Visible = true;

                        this.resetControls();

                        // A first qualifying completion with a positive counter shows
                        // ScanFirstComplete and sets "isvisited". In this branch "isvisited" stays
                        // unset when the counter is zero.
                        if (visitedDetails && ScanCounter > 0)
                        {
                            AlertManager.Show(AlertManager.AlertTypes.ScanFirstComplete, ScanManager.currentScanResults.ErrorCount);
                            Program.setStoredString("isvisited", "1");
                        }
                        else if (Program.ofrmMain.IsSystemTrayMode() && !this.ScheduledScan)
                        {
                            Program.ofrmTray.alert(1000, ResourceManager.storageResource("frmMain:Scanner").GetString("text:ScanCompleteSystemTitle"),
                                ResourceManager.storageResource("frmMain:Scanner").GetString("text:ScanCompleteSystemMessage"), ToolTipIcon.None);
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                // Errors are routed to ThrowHandler instead of being rethrown, so a failure in any
                // branch still lets the finally block run.
                ThrowHandler.HandleException("ctlFeature_Scan", "scanCompleteTasks", "Error during Scan completion tasks", "Unable to prompt user with cleanup results", e);
            }
            finally
            {
                // The flags are cleared after every branch, including the one that switches to
                // results without calling resetControls.
                Program.IsWorking = false;
                Program.IsScanning = false;
            }
        }

        /// <summary>
        /// Control.Invoke runs the invokeScanCompleteTasks delegate on the thread that owns this
        /// control and blocks the caller until it returns. An exception thrown by that delegate
        /// comes back to this caller and is handled in the catch.
        /// </summary>
        private void scanComplete()
        {
             try
             {
                 // A disposed control is skipped, because Invoke on a disposed control throws.
                 if (!this.IsDisposed)
                 {
                    this.Invoke(new DelegateScanComplete(this.invokeScanCompleteTasks));
                 }
            }
            catch (System.Exception e)
            {
                ThrowHandler.HandleException("ctlFeature_Scan", "scanCompleteTasks", "Error during Scan completion", "Unable to prompt user with cleanup results", e); 
            }
        }

        /// <summary>
        /// Reset the UI back to normal
        /// </summary>
        private void resetControls()
        {
            try
            {
                // The global flags are cleared first so that other code checking them sees the
                // scan as finished even if a later step throws.
                Program.IsWorking = false;
                Program.IsScanning = false;

                // Pending window messages are processed before the timer is stopped and widgets
                // are hidden.
                Application.DoEvents();
                // The timer is stopped and its Tick handler removed only when the timer exists.
                // Removal with a new delegate works because delegates compare equal by target and
                // method.
                if (this.timerScanFudge != null)
                {
                    this.timerScanFudge.Stop();
                    this.timerScanFudge.Tick -= new EventHandler(this.timerScanFudge_Tick);
                }
                // Every progress label, the pause button and the status panel are hidden.
                // resetScanProgress is called before the cancel button is hidden.
                this.lblScanCount.Visible = false;
                this.lblScanCountTitle.Visible = false;
                this.lblScanDetections.Visible = false;
                this.lblScanDetectionsTitle.Visible = false;
                this.cmdScanPause.Visible = false;
                this.lblScanDetail.Visible = false;
                this.lblScanType.Visible = false;
                this.lblScanCategory.Visible = false;
                this.panelScanStatus.Visible = false;
                this.resetScanProgress();
                this.cmdCancel.Visible = false;
                // ScanPaused is cleared together with the hidden pause button.
                ScanPaused = false;
            }
            catch (System.Exception e)
            {
                ThrowHandler.HandleException("ctlFeature_Scan", "scanCompleteTasks", "Error during resetControl", "Unable to prompt user with cleanup results", e); 
            }
        }
    }
}
