using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Media;
using System.Threading;
using System.Windows.Forms;
using Reason.rsEngine;
using Reason.rsUI.CommonControls;
using Reason.rsUI.Managers;
using static Reason.rsEngine.ScanManager;

namespace Reason.rsUI
{
    /// <summary>
    /// The real-time protection alert window (AlertManagerRTP runs it on its own thread): one AlertRTP row per
    /// detection; Apply carries out the action chosen on each row (ApplyClickResponseThread), Cancel leaves the
    /// threats in place for now and closes.
    /// </summary>
    internal partial class frmAlertsRTP
    {
        private rsUICtls.BaseControls.Button btnClose;
        private bool cleanUpComplete;
        private Dictionary<ScanDetectionObject, AlertRTP.SelectedActions> SelectedActions = new Dictionary<ScanDetectionObject, AlertRTP.SelectedActions>();
        private int RemoveCount, IgnoreCount;

        internal frmAlertsRTP()
        {
            InitializeComponent();
            ShowInTaskbar = false;
            // The window exists before its message loop starts, so AlertManagerRTP can queue the first alert to it.
            IntPtr handle = Handle;
            Shown += frmAlertsRTP_Shown;
        }

        private class AlertsAddClosure
        {
            internal frmAlertsRTP Owner;
            internal string alertPath;
        }

        private class AlertsAddDetectionClosure
        {
            internal AlertsAddClosure Outer;
            internal ScanDetectionObject oScanDetectionObject;

            /// <summary>Adds the row of the detection at the top of the list (on the window's thread).</summary>
            internal void AddAlertControl()
            {
                Panel panel = Outer.Owner.panelAlertRTPs;
                AlertRTP alertRTP = new AlertRTP(oScanDetectionObject, Outer.alertPath, Outer.Owner.OSStyle) { Width = panel.Width, Margin = new Padding(0), Name = Outer.alertPath, Dock = DockStyle.Top };
                panel.Controls.Add(alertRTP);
                panel.Controls.SetChildIndex(alertRTP, 0);
            }
        }

        private class OptionClickClosure
        {
            internal frmAlertsRTP Owner;
            internal Dictionary<ScanDetectionObject, AlertRTP.SelectedActions> SelectedActions;
            internal int RemoveCount, IgnoreCount;

            internal void ProcessSelectedActions(object state)
            {
                Owner.SelectedActions = SelectedActions;
                Owner.RemoveCount = RemoveCount;
                Owner.IgnoreCount = IgnoreCount;
                Owner.cleanUpComplete = true;
                Owner.ApplyClickResponseThread(state);
            }
        }

        private void SetFormLocationFromAlert() => SetFormLocation(true);

        private void PlaySound() => SystemSounds.Exclamation.Play();

        private void panelOverlay_MouseClick(object sender, MouseEventArgs e) => HideOverlay();

        /// <summary>While a dialog of a row is open, the window gives up being topmost so that the dialog shows over it.</summary>
        internal void skipFormFade() => TopMost = false;

        internal void resumeFormFade() => TopMost = true;

        /// <summary>Leaves the threat in place: the path is not alerted for 10 minutes and goes on the list of ignored
        /// alerts (a second ignore offers the whitelist); always also excludes it from all scanning.</summary>
        private void IgnoreAlert(ScanDetectionObject detection, bool always)
        {
            string path = detection.DetectionObjectPath.ToLower();
            GlobalLists.setGlobalList("alerts_ignored", GlobalLists.getGlobalLists("alerts_ignored").Union(new[] { path }));
            AlertManagerRTP.IgnoreDueAlertUntil(path, 10);
            ProtectionManager.addIgnoreDetection(detection.DetectionObjectPath, 600);
            if (always) Exclusions.addExclusion(new Exclusions.Exclusion(detection.ObjectType, detection.DetectionObjectPath));
        }

        /// <summary>The rows nobody has chosen an action for yet.</summary>
        private int GetPendingAlertCount() => panelAlertRTPs.Controls.OfType<AlertRTP>().Count(a => !a.IsRemoved && !SelectedActions.ContainsKey(a.ScanDetectionObject));

        private void cmdApply_Click(object sender, EventArgs e) => alertControls_OptionClick(sender, e);

        /// <summary>Closes without acting: every row's threat is left in place and not alerted for 10 minutes.</summary>
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            foreach (AlertRTP alert in panelAlertRTPs.Controls.OfType<AlertRTP>())
            {
                AlertManagerRTP.IgnoreDueAlertUntil(alert.AlertPath, 10);
                AlertManagerRTP.RemoveActiveAlert(alert.AlertPath, false, false);
            }
            cleanUpComplete = true;
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void header_MouseDown(object sender, MouseEventArgs e) => Form_MouseDown(sender, e);

        private void panelListHeader_Paint(object sender, PaintEventArgs e) => drawLine(e.Graphics, (Control)sender, true);

        private void panelBottom_Paint(object sender, PaintEventArgs e) => drawLine(e.Graphics, (Control)sender, false);

        private void frmAlertsRTP_Paint(object sender, PaintEventArgs e)
        {
            using (Pen pen = new Pen(rsUICtls.ColorTable.ColorRisk))
                e.Graphics.DrawRectangle(pen, 0, 0, ClientSize.Width - 1, ClientSize.Height - 1);
        }

        /// <summary>A separator along the bottom (or top) edge of the panel.</summary>
        private static void drawLine(Graphics g, Control panel, bool bottom)
        {
            int y = bottom ? panel.Height - 1 : 0;
            using (Pen pen = new Pen(Color.FromArgb(220, 220, 220)))
                g.DrawLine(pen, 0, y, panel.Width, y);
        }
    }
}
