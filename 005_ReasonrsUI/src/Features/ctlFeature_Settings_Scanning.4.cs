/*
 * Saves the scanning-related checkbox choices to Settings as the user changes them and clears the
 * main panel when it is empty. Each save handler does nothing until didload is true, writes one
 * setting key with a text value, then shows a "Saved" note for 3000 ms. Exceptions are logged
 * through LogManager and not rethrown, so a failed save never escapes the UI event.
 */
using Microsoft.Win32;
using Reason;
using Reason.rsEngine;
using Reason.rsUI.BaseControls;
using Reason.rsUICtls;
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Reason.rsUI.Features
{
    public partial class ctlFeature_Settings_Scanning : UserControl
    {
        // ckOptimizeScan_CheckedChanged is in ctlFeature_Settings_Scanning.3.cs.
        private void ckNoificationScan_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Checkboxes change while the control is loading; without this guard those changes
                // would write back the values just read and show the note.
                if (didload)
                {
                    // This key stores "true"/"false", while the Click handlers below store
                    // "Enabled"/"Disabled".
                    Settings.setSetting("NotificationAntivirusScan", ckNoificationScan.Checked ? "true" : "false");
                    frmBase.Note("Saved", 3000);
                }
            }
            catch (Exception x)
            {
                // The log entry names the class and handler, which identifies the failing
                // checkbox; the exception is swallowed here.
                LogManager.logError(GetType().Name, MethodBase.GetCurrentMethod().Name, "None", "Routine", x);
            }
        }
        private void ckOptimizeScan_Click(object sender, EventArgs e)
        {
            try
            {
                if (didload)
                {
                    Settings.setSetting("Optimizations Scan", ckOptimizeScan.Checked ? "Enabled" : "Disabled");
                    frmBase.Note("Saved", 3000);
                }
            }
            catch (Exception x)
            {
                LogManager.logError(GetType().Name, MethodBase.GetCurrentMethod().Name, "None", "Routine", x);
            }
        }
        private void ckOptimizeScanScheduled_Click(object sender, EventArgs e)
        {
            try
            {
                if (didload)
                {
                    Settings.setSetting("Optimizations Scan_Scheduled", ckOptimizeScan.Checked ? "Enabled" : "Disabled");
                    frmBase.Note("Saved", 3000);
                }
            }
            catch (Exception x)
            {
                LogManager.logError(GetType().Name, MethodBase.GetCurrentMethod().Name, "None", "Routine", x);
            }
        }
        private void ckNoificationScan_Click(object sender, EventArgs e)
        {
            try
            {
                if (didload)
                {
                    // The "_Real-Time" and "_Scheduled" suffixes keep separate keys for the same
                    // notification option.
                    Settings.setSetting("Notification Scanning_Real-Time", ckNoificationScan.Checked ? "Enabled" : "Disabled");
                    frmBase.Note("Saved", 3000);
                }
            }
            catch (Exception x)
            {
                LogManager.logError(GetType().Name, MethodBase.GetCurrentMethod().Name, "None", "Routine", x);
            }
        }
        private void ckNoificationScanScheduled_Click(object sender, EventArgs e)
        {
            try
            {
                if (didload)
                {
                    Settings.setSetting("Notification Scanning_Scheduled", ckNoificationScanScheduled.Checked ? "Enabled" : "Disabled");
                    frmBase.Note("Saved", 3000);
                }
            }
            catch (Exception x)
            {
                LogManager.logError(GetType().Name, MethodBase.GetCurrentMethod().Name, "None", "Routine", x);
            }
        }
        private void panelMain_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                // The clear runs only when the panel has no child controls, so an empty panel is
                // filled with the control's BackColor; any paint error is ignored.
                if ((panelMain.Controls.Count == 0))
                {
                    e.Graphics.Clear(BackColor);
                }
            }
            catch
            {
            }
        }
    }
}
