using Microsoft.Win32;
using Reason;
using Reason.rsUICtls;
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Reason.rsUI.Features
{
    public partial class ctlFeature_Settings_Scanning : UserControl
    {
        private void ckOptimizeScan_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Changes raised before didload is set, such as while the page fills its boxes,
                // are neither stored nor announced.
                if (didload)
                {
                    // The choice is stored as the text "Enabled" or "Disabled", so anything
                    // reading this key must compare those exact strings.
                    Database.ContextMetaValueSet("Optimizations Scan", ckOptimizeScan.Checked ? "Enabled" : "Disabled");
                    // The "Saved" note follows the write, so it appears only when the store call
                    // returned without throwing.
                    frmBase.Note("Saved", 3000);
                }
            }
            catch (Exception x)
            {
                // A failed save is passed to the shared handler with the type and method names, so
                // it does not escape the checkbox event.
                Exceptions.RsExceptionHandler(GetType().Name, MethodBase.GetCurrentMethod().Name, "None", "Routine", x);
            }
        }
        private void ckNoificationScan_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (didload)
                {
                    frmBase.Note("Saved", 3000);
                }
            }
            catch (Exception x)
            {
                Exceptions.RsExceptionHandler(GetType().Name, MethodBase.GetCurrentMethod().Name, "None", "Routine", x);
            }
        }
        private void ckOptimizeScan_Click(object sender, EventArgs e)
        {
            try
            {
                if (didload)
                {
                    Database.ContextMetaValueSet("Optimizations Scan", ckOptimizeScan.Checked ? "Enabled" : "Disabled");
                    frmBase.Note("Saved", 3000);
                }
            }
            catch (Exception x)
            {
                Exceptions.RsExceptionHandler(GetType().Name, MethodBase.GetCurrentMethod().Name, "None", "Routine", x);
            }
        }
        private void ckOptimizeScanScheduled_Click(object sender, EventArgs e)
        {
            try
            {
                if (didload)
                {
                    Database.ContextMetaValueSet("Optimizations Scan_Scheduled", ckOptimizeScan.Checked ? "Enabled" : "Disabled");
                    frmBase.Note("Saved", 3000);
                }
            }
            catch (Exception x)
            {
                Exceptions.RsExceptionHandler(GetType().Name, MethodBase.GetCurrentMethod().Name, "None", "Routine", x);
            }
        }
        private void ckNoificationScan_Click(object sender, EventArgs e)
        {
            try
            {
                if (didload)
                {
                    // Real-time and scheduled notification choices live under separate keys and
                    // are saved independently.
                    Database.ContextMetaValueSet("Notification Scanning_Real-Time", ckNoificationScan.Checked ? "Enabled" : "Disabled");
                    frmBase.Note("Saved", 3000);
                }
            }
            catch (Exception x)
            {
                Exceptions.RsExceptionHandler(GetType().Name, MethodBase.GetCurrentMethod().Name, "None", "Routine", x);
            }
        }
        private void ckNoificationScanScheduled_Click(object sender, EventArgs e)
        {
            try
            {
                if (didload)
                {
                    Database.ContextMetaValueSet("Notification Scanning_Scheduled", ckNoificationScanScheduled.Checked ? "Enabled" : "Disabled");
                    frmBase.Note("Saved", 3000);
                }
            }
            catch (Exception x)
            {
                Exceptions.RsExceptionHandler(GetType().Name, MethodBase.GetCurrentMethod().Name, "None", "Routine", x);
            }
        }
        private void panelMain_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                // The background is cleared only while the panel is empty. Once it holds controls,
                // they cover its surface and paint themselves.
                if ((panelMain.Controls.Count == 0))
                {
                    // Any error while painting is swallowed, so a paint failure never raises out
                    // of the paint event.
                    e.Graphics.Clear(BackColor);
                }
            }
            catch
            {
            }
        }
    }
}
