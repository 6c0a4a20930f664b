/*
 * Shows real-time-protection alerts as stacked AlertRTP controls in a panel. It also keeps the
 * form alive by minimizing it on close until cleanup is done. ShowScanResults may be called off
 * the UI thread, so it builds each control inside Invoke.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using static Reason.rsEngine.ScanManager;
using Reason.rsUI.CommonControls;
using Reason.rsUI.BaseControls;
using System.Security.Policy;
using Reason.rsUI.Properties;

namespace Reason.rsUI
{
    partial class frmAlertsRTP : frmBase
    {
        private void frmAlerts_Paint(object sender, PaintEventArgs e)
        {
            // Restores the normal close icon whenever another image is on the button, skipped once
            // the form is disposed.
            if (!this.IsDisposed) if (btnClose.Image != Resources.close && !string.IsNullOrEmpty(Path.Combine(Application.StartupPath, "closered.png"))) btnClose.Image = Resources.close;
        }
        #region functions
        public void ShowScanResults(Dictionary<ScanDetectionObject, string> ScanDetectionObjects)
        {
            try
            {
                lock (panelAlertRTPs)
                {
                    foreach (KeyValuePair<ScanDetectionObject, string> ScanDetectionObject in ScanDetectionObjects)
                    {
                        // Invoke runs synchronously, so this count already includes alerts added
                        // in earlier iterations; once more than three controls are present, the
                        // remaining entries are dropped.
                        if (panelAlertRTPs.Controls.Count > 3) continue;

                        var oScanDetectionObject = ScanDetectionObject.Key;
                        var alertPath = ScanDetectionObject.Value;
                        Invoke((MethodInvoker)(() =>
                        {
                            AlertRTP alertRTP = new AlertRTP(oScanDetectionObject, alertPath, OSStyle);
                            alertRTP.Width = panelAlertRTPs.Width;
                            alertRTP.Margin = new Padding(0);
                            // The alert path doubles as the control name.
                            alertRTP.Name = alertPath;
                            alertRTP.Dock = DockStyle.Top;
                            alertRTP.Visible = true;
                            panelAlertRTPs.Controls.Add(alertRTP);
                            // Index 0 with top docking places the newest alert at the top of the
                            // stack.
                            panelAlertRTPs.Controls.SetChildIndex(alertRTP, 0);
                        }));
                    }
                }
               
            }
            catch (Exception ex)
            {
                rsEngine.LogManager.logError("frmAlertsRTP", "ShowScanResults", "", "", ex);
            }
        }

        private void frmAlertsRTP_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Until cleanUpComplete is set, any close except Windows shutdown is cancelled and the
            // form only minimizes.
            if (!cleanUpComplete && e.CloseReason != CloseReason.WindowsShutDown)
            {
                this.WindowState = FormWindowState.Minimized;
                e.Cancel = true;
                return;
            }
            else
                e.Cancel = false;
        }

        #endregion
    }
}
