/*
 * Keeps the scan results list in step with quarantine and clean work and positions a floating
 * section header over the scrolled list. The quarantine worker marshals its UI updates through
 * Invoke and then advances the shared QuarantiningCountRemoved counter shown against
 * QuarantiningCountTotal. The search, filter, reset, collapse, timer, scroll and wheel paths all
 * end in RedrawScanResults. RedrawScanResults reads the ScanResultsSection controls in
 * panelScanResults and either hides panelSectionHeaderFloater or copies one section's header state
 * into it, recording that in SectionHeaderFloater and SectionHeaderFloaterExpanded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using Reason;
using Reason.rsEngine;
using Reason.rsUICtls;
using static Reason.rsEngine.ScanManager;

namespace Reason.rsUI
{
    internal partial class ScanResults : UserControl
    {
        //--------------------------------------------------------------------------
        private void QuarantiningThreadWorker(ScanDetectionObject scanDetectionObject, string typeName, bool readyToCleaned, bool readyToQuarantined)
        {
            // UI updates on this control go through Invoke, so the method can run from a worker
            // thread. The order is the quarantine or clean mark, then the section header and list
            // redraw, then the progress counter.
            try
            {
                if (scanDetectionObject == null)
                    return;

                // When both flags are true, readyToQuarantined wins and the sign is drawn with
                // true. When both are false, no sign is redrawn.
                if (readyToQuarantined)
                {
                    // A disposal that lands between this check and the Invoke raises
                    // ObjectDisposedException. That is an InvalidOperationException, so the outer
                    // catch drops it silently.
                    if (!this.IsDisposed)
                        this.Invoke(new MethodInvoker(delegate()
                        {
                            Program.initScanPageRs.RedrawQuarantinedSign(scanDetectionObject, true);
                        }));
                }
                else if (readyToCleaned)
                {
                    if (!this.IsDisposed)
                        this.Invoke(new MethodInvoker(delegate()
                        {
                            Program.initScanPageRs.RedrawQuarantinedSign(scanDetectionObject, false);
                        }));
                }

                // A non-empty typeName takes this path and an empty one takes the else path. A
                // null typeName throws here, and the outer handler logs it.
                if (typeName.Length > 0)
                {
                    if (!this.IsDisposed)
                        this.Invoke(new MethodInvoker(delegate()
                        {
                            RedrawSectionHeader(scanDetectionObject.ScanResultsSectionID, false);
                        }));

                    // The status text pairs the detection name with language pack message 57566,
                    // passing 5000 to FileStatusUpdate.
                    frmMain.FileStatusUpdate(frmMain.FileNameMsg(scanDetectionObject.DetectionName, CommonRs.LANGUAGEPACK.MessageText(57566)), 5000);

                    this.Invoke(new MethodInvoker(delegate()
                    {
                        // Passing -1000000000 gives RedrawScanResults the same top offset as
                        // passing 0 would. It differs because SectionHeaderFloater is cleared only
                        // when the argument is 0.
                        Program.initScanResults.RedrawScanResults(-1000000000);
                    }));
                }
                else
                {
                    try
                    {
                        bool reDraw = false;
                        if (scanDetectionObject != null)
                        {
                            // A section that IsExcludedEntriesSection reports as excluded skips
                            // the header redraw. Either way the result list is redrawn once,
                            // either here or in the fallback below.
                            if (!ScanManager.IsExcludedEntriesSection(scanDetectionObject, false))
                            {
                                reDraw = true;

                                if (!this.IsDisposed)
                                    this.Invoke(new MethodInvoker(delegate()
                                    {
                                        RedrawSectionHeader(scanDetectionObject.ScanResultsSectionID, false);

                                        Program.initScanResults.RedrawScanResults(-1000000000);
                                    }));
                            }
                        }

                        if (reDraw == false && scanDetectionObject != null)
                        {
                            if (!this.IsDisposed)
                                this.Invoke(new MethodInvoker(delegate()
                                {
                                    Program.initScanResults.RedrawScanResults(-1000000000);
                                }));
                        }
                    }
                    catch (Exception exc)
                    {
                        LogManager.logError("info.rsui.UI", "QuarantiningThreadWorker2", "leave empty section error", "", exc);
                    }
                }

                // Worked clamp: with a total of 3, a count of 3 becomes 4 and is capped back to 3.
                // A negative count is raised to 1. With a total of 0 the result is 0, because the
                // cap runs after Math.Max.
                QuarantiningCountRemoved = QuarantiningCountRemoved + 1;
                QuarantiningCountRemoved = Math.Max(1, QuarantiningCountRemoved);

                if (QuarantiningCountRemoved > QuarantiningCountTotal)
                    QuarantiningCountRemoved = QuarantiningCountTotal;

                // Builds message 60962 followed by the removed count, CommonRs._STRING_SLASH, the
                // total and _STRING_PARENTHARIGHT. For example, 2 of 5 puts 2 and 5 around the
                // slash.
                Program.ofrmMain.PlaceHolderCleaningCount(string.Concat(new string[] {
                    CommonRs.LANGUAGEPACK.MessageText(60962)
                    , QuarantiningCountRemoved.ToString()
                    , CommonRs._STRING_SLASH
                    , QuarantiningCountTotal.ToString()
                    , CommonRs._STRING_PARENTHARIGHT
                }));
            }
            catch (InvalidOperationException)
            {
            }
            catch (Exception exc)
            {
                // Only non-InvalidOperationException failures reach this log. Invoke failures
                // after the control is torn down are dropped by the previous catch.
                LogManager.logError("info.rsui.UI", "QuarantiningThreadWorker2", "leave empty section error", "", exc);
            }
        }
        /// <summary>
        /// Hides the progress bar on the main form's quarantine placeholder via Invoke, unless this
        /// control is already disposed.
        /// </summary>
        internal void QuarantiningThreadWorkerTotal(bool validateScanResults, bool ignoreScanResultsEmpty)
        {
            try
            {
                if (this.IsDisposed)
                    return;

                this.Invoke(new MethodInvoker(delegate()
                {
                    Program.ofrmMain.placeHolderQuarantineClean.ProgressBarVisible = false;
                }));
            }
            catch (Exception exc)
            {
                LogManager.logError("info.rsui.UI", "QuarantiningThreadWorkerTotal", "ThreadCleanResolutionWorker", "", exc);
            }
        }
        //--------------------------------------------------------------------------
        //--------------------------------------------------------------------------
        //--------------------------------------------------------------------------
        internal List<ScanDetectionObject> ReturnResultGrids()
        {
            // Collects detection objects only from sections that are visible and not markedHide,
            // in the panel's control order. If an exception occurs, the objects gathered so far
            // are still returned.
            List<ScanDetectionObject> scanDetectionObjects = new List<ScanDetectionObject>();
            
            try
            {
                foreach (Control v in panelScanResults.Controls)
                    if (v is ScanResultsSection)
                    {
                        if (v.Visible && ((ScanResultsSection)v).markedHide == false)
                            scanDetectionObjects.AddRange(((ScanResultsSection)v).ReturnResultGrids());
                    }
            }
            catch (Exception exc)
            {
                LogManager.logError("info.rsui.UI", "ReturnResultGrids", "", "", exc);
            }

            return scanDetectionObjects;
        }
        //--------------------------------------------------------------------------
        //--------------------------------------------------------------------------
        //--------------------------------------------------------------------------
        internal void DefaultGrids(string sentence)
        {
            try
            {
                // Every section gets the sentence, visible or not. The redraw with 0 then clears
                // SectionHeaderFloater and recomputes the floater.
                foreach (Control v in panelScanResults.Controls)
                    if (v is ScanResultsSection)
                    {
                        ((ScanResultsSection)v).DefaultGrids(sentence);
                    }

                RedrawScanResults(0);
            }
            catch (Exception exc)
            {
                LogManager.logError("info.rsui.UI", "DefaultGrids", "", "", exc);
            }
        }
        //--------------------------------------------------------------------------
        //--------------------------------------------------------------------------
        //--------------------------------------------------------------------------
        internal void ExpandAllGrids()
        {
            try
            {
                foreach (Control v in panelScanResults.Controls)
                    if (v is ScanResultsSection)
                    {
                        // Only visible sections that are not markedHide get IsExpanded set to
                        // false. Hidden ones keep their state.
                        if (v.Visible && !((ScanResultsSection)v).markedHide)
                            ((ScanResultsSection)v).IsExpanded = false;
                    }

                RedrawScanResults(0);
            }
            catch (Exception exc)
            {
                LogManager.logError("info.rsui.UI", "ExpandAllGrids", "", "", exc);
            }
        }
        //--------------------------------------------------------------------------
        internal void FilterItemandSection(string extensionName)
        {
        }
        //--------------------------------------------------------------------------
        internal void SearchKeyNow(string searchKey, int returnNothing, bool ignoreIfProgressBarVisible)
        {
            try
            {
                // SearchSections runs over the panel's controls and ApplySearchResult applies the
                // outcome with returnNothing. The redraw with 0 then resets the floater text.
                panelScanResults.Controls.SearchSections(searchKey).ApplySearchResult(returnNothing);

                RedrawScanResults(0);
            }
            catch (Exception exc)
            {
                LogManager.logError("info.rsui.UI", "SearchKeyNow", "", "", exc);
            }
        }
        //--------------------------------------------------------------------------
        internal void FilterKeyNow(string searchKey, int returnNothing, bool ignoreIfProgressBarVisible)
        {
            try
            {
                // Runs the same search-and-apply sequence as SearchKeyNow, followed by a resetting
                // redraw.
                panelScanResults.Controls.SearchSections(searchKey).ApplySearchResult(returnNothing);

                RedrawScanResults(0);
            }
            catch (Exception exc)
            {
                LogManager.logError("info.rsui.UI", "FilterKeyNow", "", "", exc);
            }
        }
        //--------------------------------------------------------------------------
        //--------------------------------------------------------------------------
        private void memberTimer_Tick(object sender, EventArgs e)
        {
            // Each timer tick forces a full recompute with offset 0, which also clears
            // SectionHeaderFloater.
            RedrawScanResults(0);
        }
        //--------------------------------------------------------------------------
        void panelScanResults_Scroll(object sender, ScrollEventArgs e)
        {
            RedrawScanResults(0);
        }
        //--------------------------------------------------------------------------
        private void panelScanResults_MouseWheel(object sender, EventArgs e)
        {
            // The wheel Delta becomes the top offset, so one notch of 120 gives iPaddingTop 120. A
            // Delta of 0 behaves like a timer or scroll reset.
            RedrawScanResults(((MouseEventArgs)e).Delta);
        }
        //--------------------------------------------------------------------------
        internal void RedrawScanResults(int iWheelLocation)
        {
            // Makes three passes over panelScanResults.Controls. It finds the first qualifying
            // section, sets the floater's Top, then decides whether the floater is hidden or
            // mirrors a section header.
            int iControls, j, iPrevious, iPaddingTop;
            float insuranceSpacePaneltoText;

            try
            {
                // With zero or one control the method leaves the floater exactly as it was.
                if (panelScanResults.Controls.Count <= 1)
                    return;

                // An argument of 0 means reset: the offset becomes -1000000000 and the remembered
                // floater header text is emptied.
                if (iWheelLocation == 0)
                {
                    iPaddingTop = -1000000000;
                    SectionHeaderFloater = "";
                }
                else
                    iPaddingTop = iWheelLocation;

                iControls = -1;
                // First pass: the first ScanResultsSection whose GetSectionHeight plus the offset
                // is positive. At offset -1000000000 only a height above 1000000000 qualifies; at
                // offset 120 any height above -120 does.
                for (j = 0; j < panelScanResults.Controls.Count; j++)
                {
                    if (panelScanResults.Controls[j] is ScanResultsSection)
                    {
                        if (GetSectionHeight((ScanResultsSection)panelScanResults.Controls[j]) + iPaddingTop > 0)
                        {
                            iControls = j;
                            break;
                        }
                    }
                }

                // When no section qualifies, the floater is parked at Top 0 and hidden.
                if (iControls < 0)
                {
                    panelSectionHeaderFloater.Top = 0;
                    panelSectionHeaderFloater.Visible = false;
                    return;
                }

                // Second pass: each step sets Top to the height of Controls[j + 1] minus 792, plus
                // the offset. For iControls 2, steps j=2 and j=1 compute Top, then j=0 sets Top to
                // 0 and stops. For iControls 0 or 1, the last computed Top is kept.
                for (j = iControls; j >= 0; j--)
                {
                    panelSectionHeaderFloater.Top = -((int)((float)18 * (float)44) - GetSectionHeight((ScanResultsSection)panelScanResults.Controls[j + 1])) + iPaddingTop;

                    panelSectionHeaderFloater.Visible = true;

                    if (j + 1 < iControls)
                    {
                        panelSectionHeaderFloater.Top = 0;
                        break;
                    }
                }

                // The floater is mirrored only when a section's height plus the offset clears the
                // floater's own height by this margin of 4.
                insuranceSpacePaneltoText = 4.0F;

                // Third pass: iPrevious starts as the height of the section found in the first
                // pass.
                iPrevious = GetSectionHeight((ScanResultsSection)panelScanResults.Controls[iControls]);
                for (j = iControls; j < panelScanResults.Controls.Count; j++)
                {
                    if (panelScanResults.Controls[j] is ScanResultsSection)
                    {
                        // Hidden sections are skipped without updating iPrevious, so the next
                        // section is compared with the last one that was shown.
                        if (((ScanResultsSection)panelScanResults.Controls[j]).markedHide)
                            continue;

                        int iCurrent = GetSectionHeight((ScanResultsSection)panelScanResults.Controls[j]);

                        // Once the previous section's height plus the offset is positive, the
                        // floater is hidden at Top 0 and the pass ends.
                        if (iPrevious + iPaddingTop > 0)
                        {
                            panelSectionHeaderFloater.Top = 0;
                            panelSectionHeaderFloater.Visible = false;
                            break;
                        }
                        else if (iCurrent + iPaddingTop >= panelSectionHeaderFloater.Height + insuranceSpacePaneltoText)
                        {
                            // Copies this section's checkbox state, header and checked texts,
                            // expander image and expansion flag into the floater, then shows it.
                            ckQuarantine.Enabled = ((ScanResultsSection)panelScanResults.Controls[j]).ckQuarantine.Enabled;
                            SectionHeaderFloater = ((ScanResultsSection)panelScanResults.Controls[j]).lblHeader.Text;
                            lblHeader.Text = ((ScanResultsSection)panelScanResults.Controls[j]).lblHeader.Text;
                            lblChecked.Text = ((ScanResultsSection)panelScanResults.Controls[j]).lblChecked.Text;
                            pictExpander.Image = ((ScanResultsSection)panelScanResults.Controls[j]).pictExpander.Image;
                            SectionHeaderFloaterExpanded = ((ScanResultsSection)panelScanResults.Controls[j]).IsExpanded;
                            panelSectionHeaderFloater.Visible = true;
                            break;
                        }

                        // A section that meets neither test hides the floater and becomes the
                        // previous section for the next comparison.
                        panelSectionHeaderFloater.Visible = false;

                        iPrevious = iCurrent;
                    }
                }
            }
            catch (Exception exc)
            {
                // Any failure during the passes is logged and leaves the floater wherever the last
                // completed step put it.
                LogManager.logError("info.rsui.UI", "RedrawScanResults", "", "", exc);
            }
        }
    }
}
