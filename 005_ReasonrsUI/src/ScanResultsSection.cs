using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Reason.rsEngine;
using Reason.rsUICtls;
using static Reason.rsEngine.ScanManager;

namespace Reason.rsUI
{
    /// <summary>The detections of one risk in ScanResults: a header (expander, title, checked count, select-all box)
    /// followed by one ScanResult row per detection.</summary>
    internal class ScanResultsSection : FlowLayoutPanel
    {
        internal readonly ScanObject.Risks Risk;
        internal readonly List<ASEPObject> ASEPObjects;
        internal bool markedHide, IsExpanded = true;
        internal readonly Panel panelHeader = new Panel { Height = 45, Margin = new Padding(0), BackColor = Color.FromArgb(215, 220, 233) };
        internal readonly Label lblHeader = new Label { AutoSize = true, Location = new Point(37, 16), ForeColor = Color.FromArgb(3, 28, 60) };
        internal readonly Label lblChecked = new Label { Size = new Size(78, 16), TextAlign = ContentAlignment.MiddleRight, Anchor = AnchorStyles.Top | AnchorStyles.Right, ForeColor = Color.FromArgb(3, 28, 60) };
        internal readonly PictureBox pictExpander = new PictureBox { Location = new Point(21, 17), Size = new Size(12, 12), SizeMode = PictureBoxSizeMode.Zoom };
        internal readonly Reason.rsUICtls.BaseControls.CheckBox ckQuarantine = new Reason.rsUICtls.BaseControls.CheckBox { Size = new Size(16, 16), Anchor = AnchorStyles.Top | AnchorStyles.Right };

        internal ScanResultsSection(ScanObject.Risks risk, List<ScanDetectionObject> detections, List<ASEPObject> asepObjects, bool last)
        {
            Risk = risk;
            ASEPObjects = asepObjects;
            FlowDirection = FlowDirection.TopDown;
            WrapContents = false;
            AutoSize = true;
            Margin = new Padding(0, 0, 0, last ? 0 : 10);
            BackColor = Color.White;
            panelHeader.Controls.AddRange(new Control[] { pictExpander, lblHeader, lblChecked, ckQuarantine });
            foreach (Control c in new Control[] { panelHeader, pictExpander, lblHeader }) c.MouseDown += (s, e) => { if (IsExpanded) Collapse(true); else Expand(true); };
            ckQuarantine.CheckedChanged += (s, e) => { foreach (ScanResult row in Rows) row.SetCheckBox(ckQuarantine.Checked); UpdateHeader(); };
            Controls.Add(panelHeader);
            foreach (ScanDetectionObject detection in detections) Controls.Add(NewRow(detection));
            UpdateHeader();
        }

        internal IEnumerable<ScanResult> Rows { get { return Controls.OfType<ScanResult>(); } }

        internal bool HasDetections { get { return Rows.Any(r => !r.markedHide); } }

        private ScanResult NewRow(ScanDetectionObject detection)
        {
            ScanResult row = new ScanResult(detection, ASEPObjects, this) { Margin = new Padding(0), Width = Width };
            if (row.ckQuarantine != null) row.ckQuarantine.CheckedChanged += (s, e) => UpdateHeader();
            return row;
        }

        /// <summary>The title (risk and count), the checked count, the expander image and the select-all box's state.</summary>
        internal void UpdateHeader()
        {
            List<ScanResult> rows = Rows.Where(r => !r.markedHide).ToList();
            lblHeader.Text = Risk + " (" + rows.Count + ")";
            lblChecked.Text = rows.Count(r => r.GetQuarantinedChecked()) + " checked";
            lblChecked.Location = new Point(panelHeader.Width - lblChecked.Width - 40, 14);
            ckQuarantine.Location = new Point(panelHeader.Width - 34, 15);
            ckQuarantine.Enabled = rows.Any(r => r.ckQuarantine != null && r.ckQuarantine.Enabled);
            pictExpander.Image = IsExpanded ? Properties.Resources.dcExpandArrowDown : Properties.Resources.dcExpandArrowRight;
        }

        internal void Expand(bool redraw) { SetExpanded(true, redraw); }

        internal void Collapse(bool redraw) { SetExpanded(false, redraw); }

        private void SetExpanded(bool expanded, bool redraw)
        {
            IsExpanded = expanded;
            SuspendLayout();
            foreach (ScanResult row in Rows) row.Visible = expanded && !row.markedHide;
            ResumeLayout(true);
            UpdateHeader();
            if (redraw) GotScanResultsSection();
        }

        /// <summary>A row finished loading or changed: lay the section out again and let the results move the floating header.</summary>
        internal void GotScanResultsSection()
        {
            RefreshLayout();
            if (Parent != null && Parent.Parent is ScanResults) ((ScanResults)Parent.Parent).RedrawScanResults(0);
        }

        internal void ItemExpanded(int top) { GotScanResultsSection(); }

        internal void ItemCollapsed(int top) { GotScanResultsSection(); }

        internal void RefreshLayout()
        {
            PerformLayout();
            UpdateHeader();
            Invalidate(true);
        }

        internal bool ContainsDetection(string detectionName) { return Rows.Any(r => r.scanDetectionObject.DetectionName == detectionName); }

        internal bool hasDetection(string detectionId) { return Rows.Any(r => r.scanDetectionObject.id == detectionId); }

        /// <summary>A handled detection's row is hidden (and unchecked); unhandled, it shows again.</summary>
        internal void SetDetectionHandled(string detectionName, bool handled)
        {
            foreach (ScanResult row in Rows.Where(r => r.scanDetectionObject.DetectionName == detectionName))
            {
                if (handled) { row.SetCheckBox(false); row.Hide(); }
                else { row.markedHide = false; row.Visible = IsExpanded; }
            }
            RefreshLayout();
        }

        internal void RemoveDetection(string detectionName) { RemoveRows(Rows.Where(r => r.scanDetectionObject.DetectionName == detectionName).ToList()); }

        internal void removeDetection(string detectionId) { RemoveRows(Rows.Where(r => r.scanDetectionObject.id == detectionId).ToList()); }

        private void RemoveRows(List<ScanResult> rows)
        {
            foreach (ScanResult row in rows) row.Dispose();
            markedHide = !HasDetections;
            RefreshLayout();
        }

        /// <summary>The detections whose rows are checked for quarantine.</summary>
        internal List<ScanDetectionObject> ReturnResultGrids()
        {
            return Rows.Where(r => !r.markedHide && r.GetQuarantinedChecked()).Select(r => r.scanDetectionObject).ToList();
        }

        /// <summary>Shows the rows again, unfiltered and collapsed, with the sentence as the checked text when one is given.</summary>
        internal void DefaultGrids(string sentence)
        {
            foreach (ScanResult row in Rows) if (row.IsExpanded) row.HideHTMLDetails();
            Expand(false);
            if (sentence.Length > 0) lblChecked.Text = sentence;
        }

        /// <summary>Shows only the rows whose header or detection contains the key (all rows for an empty key); the number shown.</summary>
        internal int Filter(string key)
        {
            int shown = 0;
            foreach (ScanResult row in Rows.Where(r => !r.markedHide))
            {
                bool match = key.Length == 0 || (row.itemHeader + " " + row.itemSubHeader + " " + row.scanDetectionObject.DetectionObjectPath).IndexOf(key, StringComparison.OrdinalIgnoreCase) >= 0;
                row.Visible = match && IsExpanded;
                if (match) shown++;
            }
            return shown;
        }

        // What the results' helpers (ScanResults.cs) ask of a section: lay it out again, set its title, set its checked text.
        internal void GD39Aate3R() { RefreshLayout(); }

        internal void x2m9r63NHL(string text) { lblHeader.Text = text; }

        internal void xOE9UZ9Txl(string text) { lblChecked.Text = text; }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            panelHeader.Width = Width;
            foreach (ScanResult row in Rows) row.Width = Width;
            UpdateHeader();
        }
    }
}
