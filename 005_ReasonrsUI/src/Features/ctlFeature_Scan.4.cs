/*
 * Partial-class event handlers for the scan screen's bottom bar and status area. Scan-manager
 * events update the detection label and report folder errors. Link and click handlers open the
 * results, history and new-scan screens through FormUtil.ShowScreen. A WinForms timer advances a
 * shared angle that panelScanStatus_Paint draws as a rotating arc, and InitStatusSpinner must run
 * before ticks occur. DisableStatusSpinner tears the timer down. An HTML image hook serves
 * embedded resources to the renderer.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using Reason.rsEngine;
using static Reason.rsEngine.ScanManager;
using Reason.rsUICtls;
using Reason.rsUICtls.HtmlRenderer.Core;
using Reason.rsUICtls.HtmlRenderer.Core.Entities;

namespace Reason.rsUI.Features
{
    internal partial class ctlFeature_Scan : UserControl
    {
        /// <summary>
        /// Counts each flagged path once: null, Safe, Unknown, Nailed and Immunized detections are
        /// ignored, and a path already in currentCountDetections is skipped, so a second report for
        /// the same path leaves the label unchanged.
        /// </summary>
        private void ScanManager_DetectionFound_BottomBar(ScanDetectionObject.ObjectTypes oFileFolder, ScanDetectionObject oDetection)
        {
            try
            {
                if ((oDetection == null))
                    return;

                if ((oDetection.Risk == ScanObject.Risks.Safe))
                    return;

                if ((this.currentCountDetections.Contains(oDetection.DetectionObjectPath)))
                    return;
                else if ((oDetection.Risk == ScanObject.Risks.Unknown || oDetection.Risk == ScanObject.Risks.Nailed || oDetection.Risk == ScanObject.Risks.Immunized))
                    return;

                // The path is recorded before the label update, so the duplicate check above sees
                // it on the next event even if the update fails.
                this.currentCountDetections.Add(oDetection.DetectionObjectPath);

                global::System.Windows.Forms.Label oControl = this.lblScanDetections;
                // Control.Invoke runs the delegate synchronously on the thread that owns the
                // label, since WinForms controls may only be changed from that thread.
                oControl.Invoke(new MethodInvoker(delegate
                {
                    // The displayed number comes from the scan manager's totalDetections, not from
                    // the size of the local path set, which only decides whether to refresh.
                    oControl.Text = Cos(Lang.T(952) + " " + Program.oScanManager.totalDetections);
                }));
            }
            catch (Exception oEX)
            {
                FormUtil.ShowErrorDialog(Lang.T(729), Lang.T(31), Lang.T(956), Lang.T(1058), oEX);
            }
        }
        private void ScanManager_ScanError_BottomBar(ScanErrors eError, string sFolder, bool bDirectoryAllowsListing)
        {
            try
            {
                // A message is shown only when the flag is true; otherwise the error is dropped
                // silently.
                if ((bDirectoryAllowsListing))
                {
                    QueryMessage.Show(this.ParentForm, Lang.T(1196) + sFolder + Environment.NewLine, Lang.T(1172), MessageBoxButtons.OK, MessageBoxDefaultButton.Button1, MessageBoxIcon.Hand);
                }
            }
            catch (Exception oEX)
            {
                FormUtil.ShowErrorDialog(Lang.T(729), Lang.T(31), Lang.T(1240), Lang.T(1058), oEX);
            }
        }

        private void lblScanResults_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ScanResults oScanResults = null;
            try
            {
                DateTime dtDate = DateTime.MinValue;
                // The date returned through the out parameter is not used here; only the ID
                // decides whether anything opens.
                string sScanResultsID = ScanResults.getLastScanResultsID(out dtDate);
                if ((!(sScanResultsID == null)))
                {
                    oScanResults = (ScanResults)ScanResults.getDirectScanResultsByID(sScanResultsID, false);
                    // If no ID exists or the lookup returns null, the click does nothing and no
                    // error is shown.
                    if ((!(oScanResults == null)))
                    {
                        FormUtil.ShowScreen(Program.ofrmMain, frmMain.Features.ScanResults, oScanResults);
                    }
                }
            }
            catch (Exception oEX)
            {
                FormUtil.ShowErrorDialog(Lang.T(729), Lang.T(31), Lang.T(1272), Lang.T(1058), oEX);
            }
        }

        private void lblScanAllHistory_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                FormUtil.ShowScreen(Program.ofrmMain, frmMain.Features.History_Scans, null);
            }
            catch (Exception oEX)
            {
                FormUtil.ShowErrorDialog(Lang.T(729), Lang.T(31), Lang.T(1304), Lang.T(1058), oEX);
            }
        }

        private void BottomBar_panelScan_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                // LinearGradientBrush throws on an empty rectangle, for example a collapsed panel,
                // and the catch below absorbs that so painting never raises a dialog.
                using (global::System.Drawing.Drawing2D.LinearGradientBrush oBrush = new global::System.Drawing.Drawing2D.LinearGradientBrush(this.panelScan.ClientRectangle, ColorTable.ColorGradientBodyBackStartDefault, ColorTable.ColorGradientBodyBackEndDefault, LinearGradientMode.Horizontal))
                {
                    e.Graphics.FillRectangle(oBrush, this.panelScan.ClientRectangle);
                }
            }
            catch { }
        }
        /// <summary>
        /// Creates and starts a new timer each call, so pairing it with DisableStatusSpinner keeps
        /// only one tick handler attached.
        /// </summary>
        private void InitStatusSpinner()
        {
            try
            {
                this.timerScanStatusSpinner = new global::System.Windows.Forms.Timer();
                // At 50 ms per tick and 10 degrees per tick, the arc turns 200 degrees a second, a
                // full circle in 36 ticks or 1.8 seconds.
                this.timerScanStatusSpinner.Interval = 50;
                this.timerScanStatusSpinner.Tick += new EventHandler(this.timerScanStatusSpinner_Tick);
                this.timerScanStatusSpinner.Start();
            }
            catch (Exception oEX)
            {
                FormUtil.ShowErrorDialog(Lang.T(729), Lang.T(31), Lang.T(1336), Lang.T(1058), oEX);
            }
        }
        private void DisableStatusSpinner()
        {
            try
            {
                // The null check makes repeated calls harmless, since the field is cleared after
                // the first teardown.
                if ((this.timerScanStatusSpinner != null))
                {
                    this.timerScanStatusSpinner.Stop();
                    // Unsubscribing before Dispose makes sure no queued tick reaches the handler
                    // after the timer is gone.
                    this.timerScanStatusSpinner.Tick -= new EventHandler(this.timerScanStatusSpinner_Tick);
                    this.timerScanStatusSpinner.Dispose();
                    this.timerScanStatusSpinner = null;
                }
            }
            catch (Exception oEX)
            {
                FormUtil.ShowErrorDialog(Lang.T(729), Lang.T(31), Lang.T(1365), Lang.T(1058), oEX);
            }
        }

        private void timerScanStatusSpinner_Tick(object sender, EventArgs e)
        {
            try
            {
                // The arc stays hidden until the first tick. While ScanPaused is true, the angle
                // freezes and no repaint is requested, so the arc stops where it was.
                this.showScanStatusSpinner = true;
                if ((!(this.ScanPaused)))
                {
                    this.angleScanStatusSpinner = ((this.angleScanStatusSpinner + 10));
                    this.panelScanStatus.Invalidate();
                }
            }
            catch { }
        }
        private void panelScanStatus_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                // Example for a 100 by 100 panel: the outer circle is (1,1,98,98), the inner fill
                // is (16,16,68,68), and the arc rectangle is (9,9,82,82), placing the arc in the
                // ring between them.
                global::System.Drawing.Rectangle oRect = new global::System.Drawing.Rectangle(0, 0, this.panelScanStatus.Width, this.panelScanStatus.Height);
                oRect.Inflate(-1, -1);
                using (global::System.Drawing.SolidBrush oBrushOuter = new global::System.Drawing.SolidBrush(ColorTable.ColorStatusCircleOuterDefault))
                {
                    e.Graphics.FillEllipse(oBrushOuter, oRect);
                }
                global::System.Drawing.Rectangle oRectInner = oRect;
                oRectInner.Inflate(-15, -15);
                using (global::System.Drawing.SolidBrush oBrushInner = new global::System.Drawing.SolidBrush(ColorTable.ColorStatusCircleInnerDefault))
                {
                    e.Graphics.FillEllipse(oBrushInner, oRectInner);
                }

                if ((this.showScanStatusSpinner))
                {
                    global::System.Drawing.Rectangle oRectInner2 = oRect;
                    oRectInner2.Inflate(-8, -8);
                    using (global::System.Drawing.Pen oPenArc = new global::System.Drawing.Pen(ColorTable.ColorStatusCircleArcDefault, 2f))
                    {
                        // Draws an 80 degree segment starting at the current angle, so rising
                        // angle values make the segment rotate clockwise.
                        e.Graphics.DrawArc(oPenArc, oRectInner2, this.angleScanStatusSpinner, 80f);
                    }
                }
            }
            catch { }
        }

        private void lblScanNewScan_Click(object sender, EventArgs e)
        {
            FormUtil.ShowScreen(Program.ofrmMain, frmMain.Features.Scan, null, true, true);
        }
        private void panel_HtmlImageLoad(object sender, HtmlImageLoadEventArgs e)
        {
            try
            {
                System.Drawing.Image oImage = null;
                // Only sources with the configured prefix are resolved. Remove(0, 9) drops the
                // first nine characters and uses the rest as the resource name.
                if ((e.Src.StartsWith(Reason.rsEngine.Config.FS_g__)))
                {
                    oImage = (global::System.Drawing.Image)Program.oResourceManager.GetObject(e.Src.Remove(0, 9));
                }

                // When no resource matches, Handled stays unset and the callback is not invoked.
                if ((!(oImage == null)))
                {
                    e.Handled = true;
                    e.Callback(oImage);
                }
            }
            catch (Exception oEX)
            {
                FormUtil.ShowErrorDialog(Lang.T(729), Lang.T(31), Lang.T(1380), Lang.T(1058), oEX);
            }
        }
        private void lblRegisterAlert_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // Releases the mouse capture held by the label, then posts a message to the parent
                // form's window handle; any failure is swallowed.
                Win32.ReleaseCapture();
                Win32.SendMessage(this.ParentForm.Handle, 161u, new IntPtr(2), IntPtr.Zero);
            }
            catch { }
        }
    }
}
