using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Reason.rsEngine;
using Reason.rsUI.Managers;
using Reason.rsUICtls;
using static Reason.rsEngine.ScanManager;

namespace Reason.rsUI.Features
{
    /// <summary>
    /// The results of a scan: one row per detection (object, risk, detection name) with a check box. The checked
    /// rows are quarantined through ctlFeature_Scan_Results__ProcessScanDetections, whose licence and subscription
    /// gates decide whether removal may start; the rows quarantined leave the list. Without results the page shows
    /// the last scan's.
    /// </summary>
    internal partial class ctlFeature_Scan_Results : UserControl
    {
        private readonly ScanManager.ScanResults ScanResults;
        private readonly List<string> ScanResultsPendingRemoval = new List<string>();
        private bool IsLoaded, inhibitAutoCheck;
        private int currentLoadPercent;
        internal int QuarantiningCountTotal, QuarantiningCountRemoved;

        private System.ComponentModel.IContainer components;
        private Label lblHeader, lblCheckedCounts, lblAllRemoved;
        private Reason.rsUICtls.BaseControls.Panel panelFooter;
        private Reason.rsUICtls.BaseControls.ListView listScanResults;
        private Reason.rsUICtls.BaseControls.CheckBox ckHeader;
        private Reason.rsUICtls.BaseControls.Button cmdQuarantine;
        private Reason.rsUICtls.BaseControls.ProgressBar progressBar;
        private Reason.rsUICtls.BaseControls.ContextMenuStrip menuScanResult;
        private ToolStripMenuItem menuView;

        // Names the quarantine gate logs and reports with (ctlFeature_Scan_Results.3.cs).
        private static class ConstantsFramework
        {
            internal const string MODULE_QUICKSCAN = "ctlFeature_Scan_Results", RESULT_FAILED = "Failed", QUARANTINE_ATTEMPT = "QuarantineAttempt",
                QUARANTINE_DETECTED_OBJECTS_GT_MAXTRIAL = "QuarantineDetectedObjectsGtMaxTrial";
        }

        private static class ConstantsMisc
        {
            internal const string LANGUAGE_JAPANESE = "ja", CONSTANT_VALUE_IN_STRING = "{1}", TRAY_ICON_MAIN_STRING_RESULTS_REMOVING = "#TRAY_ICON_MAIN_STRING_RESULTS_REMOVING";
        }

        private static class Methodology
        {
            /// <summary>The name of the method that calls this one.</summary>
            internal static string GetMethodString() => new StackFrame(1).GetMethod().Name;
        }

        internal ctlFeature_Scan_Results(ScanManager.ScanResults scanResults)
        {
            try
            {
                DoubleBuffered = true;
                InitializeComponent();
                ScanResults = scanResults ?? ScanManager.getLastResults(false, true);
                refreshResults();
            }
            catch (Exception ex)
            {
                LogManager.logError("rsUI", "ctlFeature_Scan_Results", "ctlFeature_Scan_Results", "", ex);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>Lists the detections of the results that are still on the system, all checked.</summary>
        private void refreshResults()
        {
            IsLoaded = false;
            listScanResults.BeginUpdate();
            listScanResults.Items.Clear();
            foreach (ScanDetectionObject detection in ScanResults?.ScanDetectionObjects ?? new List<ScanDetectionObject>())
            {
                if (ScanResultsPendingRemoval.Contains(detection.id)) continue;
                ListViewItem item = new ListViewItem(new[] { detection.DetectionObjectPath, detection.Risk.ToString(), detection.DetectionName }) { Name = detection.id, Tag = detection, Checked = true };
                listScanResults.Items.Add(item);
            }
            listScanResults.EndUpdate();
            IsLoaded = true;
            lblHeader.Text = LanguageManager.GetString("UI_INTERFACE_SCANRESULTS_TITLE", "Scan results") + " (" + listScanResults.Items.Count + ")";
            ckHeader.Checked = listScanResults.Items.Count > 0;
            PerformScanResult_ButtonEnable(true);
            updateCheckedCounts();
            if (listScanResults.Items.Count == 0) ClearScanManagerPanel();
        }

        private int GetScanResultsCount() => listScanResults.Items.Count;

        /// <summary>Shown once no detection is left to handle.</summary>
        private void ClearScanManagerPanel()
        {
            listScanResults.Visible = false;
            lblAllRemoved.Visible = true;
            PerformScanResult_ButtonEnable(false);
        }

        /// <summary>The notice once a results list is left empty: title, text and link lines in place of the list
        /// (the notice fills the page, so height is not needed).</summary>
        internal void ShowNotification(string title, string text, string link, int height)
        {
            lblAllRemoved.Text = string.Join(Environment.NewLine, new[] { title, text, link }.Where(t => !string.IsNullOrEmpty(t)));
            ClearScanManagerPanel();
        }

        private void PerformScanResult_ButtonEnable(bool enable)
        {
            listScanResults.Enabled = ckHeader.Enabled = enable;
            cmdQuarantine.Enabled = enable && listScanResults.CheckedItems.Count > 0;
        }

        /// <summary>A detection the quarantine could not take stays listed, unchecked and marked in the risk colour.</summary>
        private void PerformScanResultUpdateThreatFound(ScanDetectionObject scanDetectionObject)
        {
            ListViewItem item = listScanResults.Items.Find(scanDetectionObject.id, false).FirstOrDefault();
            if (item == null) return;
            item.Checked = false;
            item.ForeColor = ColorTable.ColorRisk;
            listScanResults.Invalidate();
        }

        private void cmdQuarantine_Click(object sender, EventArgs e)
        {
            ctlFeature_Scan_Results__ProcessScanDetections(listScanResults.CheckedItems.Cast<ListViewItem>().Select(i => i.Tag).OfType<ScanDetectionObject>()
                .Where(d => !ScanResultsPendingRemoval.Contains(d.id)).ToList(), false);
        }

        private void menuView_Click(object sender, EventArgs e)
        {
            if (listScanResults.SelectedItems.Count == 1) ShowScanResultManualViewingMessageBox(listScanResults.SelectedItems[0]);
        }

        /// <summary>
        /// The quarantine worker the gate queues: quarantines the checked detections with the engine, reporting each
        /// outcome to DisplayResultMessage and each finished object to PerformScanResultRemoval, then re-enables the page.
        /// </summary>
        private void ReportWorker_Scanner_RemovingItems(object state)
        {
            List<ScanDetectionObject> detections = null;
            Invoke(new MethodInvoker(() => detections = listScanResults.CheckedItems.Cast<ListViewItem>().Select(i => i.Tag).OfType<ScanDetectionObject>()
                .Where(d => !ScanResultsPendingRemoval.Contains(d.id)).ToList()));
            ScanManager.Quarantine.QuarantineDetailEventHandler detail = (d, o, payload) => { if (o != null && d != ScanManager.Quarantine.QuarantineDetails.Quarantining) DisplayResultMessage(d, o as ScanDetectionObject, (payload ?? "").ToString()); };
            ScanManager.Quarantine.QuarantineObjectCompleteEventHandler complete = (o, message, reboot, safeMode) =>
                PerformScanResultRemoval(o as ScanDetectionObject, (message ?? "").ToString(), reboot, safeMode);
            try
            {
                QuarantiningCountRemoved = 0;
                QuarantiningCountTotal = detections.Count;
                Program.ofrmMain.ShowQuarantining(LanguageManager.GetString("UI_INTERFACE_SCANRESULTS_QUARANTINING", "Quarantining"), QuarantiningCountTotal);
                ScanManager.Quarantine.QuarantineDetailEvent += detail;
                ScanManager.Quarantine.QuarantineObjectCompleteEvent += complete;
                ScanManager.Quarantine.quarantineObjects(detections, false);
            }
            catch (Exception ex)
            {
                LogManager.logError("rsUI", "ctlFeature_Scan_Results", "ReportWorker_Scanner_RemovingItems", "", ex);
            }
            finally
            {
                ScanManager.Quarantine.QuarantineDetailEvent -= detail;
                ScanManager.Quarantine.QuarantineObjectCompleteEvent -= complete;
                Program.ofrmMain.HideQuarantining();
                if (!IsDisposed)
                    BeginInvoke(new MethodInvoker(() =>
                    {
                        PerformScanResult_ButtonEnable(true);
                        updateCheckedCounts();
                        if (GetScanResultsCount() == 0) ClearScanManagerPanel();
                    }));
            }
        }

        /// <summary>After the "update available" notice a blocked removal returns to the standard page.</summary>
        private void Program_MessageBoxDynamicComplete_OnLand(DialogResult dialogResult)
        {
            Program.MessageBoxDynamicComplete -= new Program.MessageBoxDynamicCompleteHandler(Program_MessageBoxDynamicComplete_OnLand);
            Program.FinishQuickScan(false, ApplicationTab.Scanner, "");
            Program.ofrmMain.SwitchtoStandardUI();
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            lblHeader = new Label { Dock = DockStyle.Top, Height = 44, Padding = new Padding(20, 12, 0, 0), Font = FontTable.FontHeader, ForeColor = ColorTable.ColorFaceOnWhiteDefault };
            lblAllRemoved = new Label { Dock = DockStyle.Fill, Visible = false, TextAlign = ContentAlignment.MiddleCenter, Font = FontTable.FontHeaderSmall, ForeColor = ColorTable.ColorGood,
                Text = LanguageManager.GetString("UI_INTERFACE_SCANRESULTS_NONE", "No threats left to remove") };
            listScanResults = new Reason.rsUICtls.BaseControls.ListView { Dock = DockStyle.Fill, BorderStyle = BorderStyle.None, CheckBoxes = true, FullRowSelect = true, MultiSelect = false,
                Font = FontTable.FontDefault, ColumnPadding = 0 };
            listScanResults.Columns.Add(LanguageManager.GetString("UI_INTERFACE_SCANRESULTS_OBJECT", "Object"), 380);
            listScanResults.Columns.Add(LanguageManager.GetString("UI_INTERFACE_SCANRESULTS_RISK", "Risk"), 90);
            listScanResults.Columns.Add(LanguageManager.GetString("UI_INTERFACE_SCANRESULTS_DETECTION", "Detection"), 180);
            listScanResults.DrawItem += listScanResults_DrawItem;
            listScanResults.DrawSubItem += listScanResults_DrawSubItem;
            listScanResults.ItemCheck += listScanResults_ItemCheck;
            listScanResults.ItemChecked += listScanResults_ItemChecked;
            listScanResults.MouseDown += listScanResults_MouseClick2;
            listScanResults.MouseClick += listScanResults_MouseClick;
            listScanResults.MouseDoubleClick += listScanResults_MouseDoubleClick;
            listScanResults.MouseUp += listScanResults_MouseUp;
            listScanResults.VisibleChanged += listScanResults_VisibleChanged;
            menuScanResult = new Reason.rsUICtls.BaseControls.ContextMenuStrip(components);
            menuView = new ToolStripMenuItem(LanguageManager.GetString("UI_INTERFACE_SCANRESULTS_VIEW", "Details"));
            menuView.Click += menuView_Click;
            menuScanResult.Items.Add(menuView);
            menuScanResult.Opening += event_InformationClickHandler;
            ckHeader = new Reason.rsUICtls.BaseControls.CheckBox { Location = new Point(20, 14), Size = new Size(24, 20) };
            ckHeader.CheckedChanged += ckHeader_CheckedChanged;
            lblCheckedCounts = new Label { Location = new Point(46, 16), AutoSize = true, Font = FontTable.FontDefault, ForeColor = ColorTable.ColorFaceOnWhiteMedium };
            progressBar = new Reason.rsUICtls.BaseControls.ProgressBar { Location = new Point(130, 20), Size = new Size(200, 8), Visible = false };
            cmdQuarantine = new Reason.rsUICtls.BaseControls.Button { Size = new Size(150, 32), Anchor = AnchorStyles.Top | AnchorStyles.Right, Font = FontTable.FontButton,
                Text = LanguageManager.GetString("UI_INTERFACE_SCANRESULTS_QUARANTINE", "Quarantine") };
            cmdQuarantine.Click += cmdQuarantine_Click;
            panelFooter = new Reason.rsUICtls.BaseControls.Panel { Dock = DockStyle.Bottom, Height = 52 };
            panelFooter.Controls.AddRange(new Control[] { ckHeader, lblCheckedCounts, progressBar, cmdQuarantine });
            panelFooter.Resize += (s, e) => cmdQuarantine.Location = new Point(panelFooter.Width - cmdQuarantine.Width - 20, 10);
            BackColor = Color.White;
            Size = new Size(755, 437);
            Controls.Add(listScanResults);
            Controls.Add(lblAllRemoved);
            Controls.Add(panelFooter);
            Controls.Add(lblHeader);
        }
    }
}
