using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Reason.rsEngine;
using static Reason.rsEngine.ScanManager;

namespace Reason.rsUI
{
    /// <summary>The results of a scan, one ScanResultsSection per risk: fields, construction and the members the other parts call.</summary>
    internal partial class ScanResults : UserControl
    {
        internal delegate void LoadEventHandler(int percent, string detail);
        /// <summary>Raised while LoadResults builds the sections (0 to 100).</summary>
        internal event LoadEventHandler LoadEvent;
        /// <summary>Raised on the UI thread when a quarantine of the selected detections starts.</summary>
        internal event Action QuarantineStartedEvent;

        private System.ComponentModel.IContainer components;
        internal Reason.rsUICtls.BaseControls.FlowLayoutPanel panelScanResults;
        private Reason.rsUICtls.BaseControls.Panel panelSectionHeaderFloater;
        private Label lblChecked, lblHeader;
        private Reason.rsUICtls.BaseControls.CheckBox ckQuarantine;
        private Reason.rsUICtls.BaseControls.PictureBox pictExpander;
        private Reason.rsUICtls.BaseControls.VScrollBar ctlVScrollBar;
        private Reason.rsUICtls.HtmlRenderer.HtmlPanel htmlPanelEmpty;

        internal ScanManager.ScanResults scanResults;
        /// <summary>Show detections already handled (removed or quarantined) too.</summary>
        internal bool showHandled;
        private Func<ScanDetectionObject, ScanObject.Risks> mx;
        private Predicate<ScanDetectionObject> my;
        /// <summary>The section whose header the floating header stands for ("" for none).</summary>
        private string SectionHeaderFloater = "";
        private bool SectionHeaderFloaterExpanded;
        private int QuarantiningCountRemoved, QuarantiningCountTotal;

        internal ScanResults(ScanManager.ScanResults results, bool showHandledDetections)
        {
            scanResults = results;
            showHandled = showHandledDetections;
            InitializeComponent();
            AddVScrollBar();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        private IEnumerable<ScanResultsSection> Sections { get { return panelScanResults.Controls.OfType<ScanResultsSection>(); } }

        /// <summary>The detection is still to be handled: its object is still there.</summary>
        private static bool IsUnhandled(ScanDetectionObject detection, bool checkFound)
        {
            return ProcessManager.RemoveDetectionNoPrompt(detection, false) || !checkFound && !detection.Found;
        }

        private sealed class RiskScope
        {
            internal ScanObject.Risks risk;
            internal bool MatchesRisk(ScanDetectionObject detection) { return detection.Risk == risk; }
        }

        private sealed class SectionScope
        {
            internal RiskScope riskScope;
            internal ScanResults owner;
            internal ScanResultsSection oScanResultsSection;

            internal void ShowSection()
            {
                oScanResultsSection.Width = owner.panelScanResults.Width;
                owner.panelScanResults.Controls.Add(oScanResultsSection);
            }
        }

        private void CompletePanelLayout() { resizeSections(); }

        private void RefreshPanelLayout() { panelScanResults.PerformLayout(); }

        private void CompleteLoading()
        {
            LoadEvent?.Invoke(100, "");
            if (!Sections.Any()) showEmptyPanel();
        }

        private void CompleteDisplay() { ShowScanResults(); }

        private void UpdateSummary()
        {
            foreach (ScanResultsSection section in Sections) section.UpdateHeader();
            if (!Sections.Any()) showEmptyPanel();
            RedrawScanResults(0);
        }

        internal int GetDetectionCount() { return Sections.Sum(s => s.Rows.Count(r => !r.markedHide)); }

        internal List<ScanDetectionObject> getSelectedDetections() { return ReturnResultGrids(); }

        private int GetSectionHeight(ScanResultsSection section) { return section.Bottom; }

        private void RedrawSectionHeader(string sectionId, bool expand)
        {
            ScanResultsSection section = Sections.FirstOrDefault(s => s.Name == sectionId);
            if (section == null) return;
            if (expand) section.Expand(false);
            section.RefreshLayout();
        }

        // The helpers the designer part calls: lay the sections out, and place the floating header.
        private void v6EdtTMSMi() { resizeSections(); RedrawScanResults(0); }

        private void Pipdd7oHbQ() { RedrawScanResults(0); }

        private void wdIdP5f4Yp(int wheelLocation) { RedrawScanResults(wheelLocation); }

        /// <summary>Adds the detection to the results kept on disk (once); with save, the results file is written again.</summary>
        internal void InsertObject(ScanDetectionObject detection, bool save)
        {
            if (!scanResults.ScanDetectionObjects.Contains(detection)) scanResults.ScanDetectionObjects.Add(detection);
            if (save) scanResults.save();
        }

        /// <summary>Takes the detection off the results and its row off the page; with notify the headers follow.</summary>
        internal void removeAt(string detectionId, bool notify)
        {
            scanResults.ScanDetectionObjects.RemoveAll(o => o.id == detectionId);
            removeDetection(detectionId);
            if (notify) UpdateSummary();
        }

        /// <summary>Fills the detection's row again from the detection; with update the headers follow.</summary>
        internal void UpdateScanResult(ScanDetectionObject detection, bool update)
        {
            foreach (ScanResultsSection section in Sections)
                foreach (ScanResult row in section.Rows.Where(r => r.scanDetectionObject.id == detection.id)) { row.scanDetectionObject = detection; row.Initialize(); }
            if (update) UpdateSummary();
        }

        /// <summary>"quarantine" quarantines the checked detections (flag: with a restore point), "expand" collapses the
        /// sections' open rows, anything else shows every row again.</summary>
        internal void ExecuteCommand(string command, bool flag)
        {
            if (command == "quarantine") quarantineSelected(flag);
            else if (command == "expand") ExpandAllGrids();
            else DefaultGrids("");
        }

        /// <summary>Runs on a pool thread: quarantines the detections, showing each step on the busy page, then takes the
        /// quarantined ones off the page and gives the page back.</summary>
        private void quarantineWorker(List<ScanDetectionObject> detections, bool restorePoint)
        {
            ScanManager.Quarantine.QuarantineDetailEventHandler progress = (detail, detection, info) =>
            {
                if (!IsDisposed) BeginInvoke(new MethodInvoker(() => onQuarantineProgress(detail, detection as ScanDetectionObject, Convert.ToString(info))));
            };
            ScanManager.Quarantine.QuarantineResults results = null;
            QuarantiningCountRemoved = 0;
            QuarantiningCountTotal = detections.Count;
            ScanManager.Quarantine.QuarantineDetailEvent += progress;
            try
            {
                // No system restore points here: the run goes on without one.
                if (restorePoint) LogManager.logDebugEvent("ScanResults", "quarantineWorker: system restore points are not available");
                results = ScanManager.Quarantine.quarantineObjects(detections, false);
            }
            catch (Exception ex) { LogManager.logError("rsUI", "ScanResults", "quarantineWorker", "", ex); }
            finally { ScanManager.Quarantine.QuarantineDetailEvent -= progress; }
            try
            {
                if (IsDisposed) return;
                Invoke(new MethodInvoker(() =>
                {
                    if (results != null) foreach (ScanDetectionObject done in results.Quarantined) removeAt(done.id, false);
                    UpdateSummary();
                    panelScanResults.Enabled = true;
                    Program.ofrmMain.showBusy(false, "", "", "", false);
                }));
            }
            catch (InvalidOperationException) { }
        }
    }

    /// <summary>The results' search: which rows of each section match a key.</summary>
    internal static class ScanResultsSearch
    {
        /// <summary>Filters each section's rows by the key; the number of rows each section still shows.</summary>
        internal static Dictionary<ScanResultsSection, int> SearchSections(this Control.ControlCollection controls, string searchKey)
        {
            return controls.OfType<ScanResultsSection>().ToDictionary(s => s, s => s.Filter(searchKey ?? ""));
        }

        /// <summary>Hides the sections with no match; when nothing matches anywhere and returnNothing is 0, every row shows again.</summary>
        internal static void ApplySearchResult(this Dictionary<ScanResultsSection, int> found, int returnNothing)
        {
            bool none = found.Values.All(n => n == 0);
            foreach (KeyValuePair<ScanResultsSection, int> section in found)
            {
                if (none && returnNothing == 0) section.Key.Filter("");
                section.Key.Visible = section.Value > 0 || none && returnNothing == 0;
                section.Key.markedHide = !section.Key.Visible;
            }
        }
    }
}
