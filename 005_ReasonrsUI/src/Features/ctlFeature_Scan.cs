/*
 * Runs a scan from the UI and lets the user pause, resume or cancel it. SetButtonCaption stores
 * the chosen scan type in cmdScan.Tag, and StartScan reads it back to call RunScan, or
 * RunCustomScan when paths must be picked first. RunScan resets the counters and labels, shows the
 * scanning panel, starts a 3-second timer and queues DoScan on a thread-pool thread. Pause, resume
 * and cancel do not call the scan directly; they flip static flags on ScanManager and
 * FileScanManager. ScanCompleted passes the finished state back to the control's own thread
 * through Invoke.
 */
using System;
using System.Windows.Forms;
using Reason.rsUICtls;
using Reason.rsEngine.ApplicationSettings;
using Reason.rsEngine.SignatureUtils;
using Reason.rsEngine.Utilities;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using System.Threading;
using Reason.rsEngine;

namespace Reason.rsUI.Features
{
    internal partial class ctlFeature_Scan : UserControl
    {
        /// <summary>
        /// Stores the scan type in cmdScan.Tag so StartScan can read it later, and sets a localized
        /// caption for quick, full and custom scans. _NULL leaves both Tag and caption unchanged.
        /// CLEANTRASH and any other type set Tag but keep the previous caption.
        /// </summary>
        internal void SetButtonCaption(ScanManager.ScanTypes ScanType)
        {
            try
            {
                if (ScanType != ScanManager.ScanTypes._NULL)
                {
                    cmdScan.Tag = ScanType;
                    if (ScanType == ScanManager.ScanTypes.SCAN_QUICK)
                    {
                        cmdScan.Text = Program.oResourceManager.GetTaggedString("SCAN_QUICK_BUTTON_CAPTION");
                    }
                    else if (ScanType == ScanManager.ScanTypes.SCAN_FULL)
                    {
                        cmdScan.Text = Program.oResourceManager.GetTaggedString("SCAN_FULL_BUTTON_CAPTION");
                    }
                    else if (ScanType == ScanManager.ScanTypes.SCAN_CUSTOM)
                    {
                        cmdScan.Text = Program.oResourceManager.GetTaggedString("CUSTOM_SCAN_BUTTON_CAPTION");
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are logged with the source file name and not rethrown, so a missing
                // resource never reaches the caller.
                LogManager.logError(Program.sLogFilePath, sSourceFile, "SetButtonCaption", "", ex);
            }
        }

        /// <summary>
        /// Paints a horizontal gradient across the whole pre-scan panel. Exceptions are swallowed
        /// so a paint failure leaves the panel unpainted rather than breaking the message loop.
        /// </summary>
        private void PreScanPanel_Paint(Object sender, PaintEventArgs e)
        {
            try
            {
                using (LinearGradientBrush oLinearGradientBrush = new LinearGradientBrush(panelPreScan.ClientRectangle, ColorTable.ColorGradientBodyBackStartDefault, ColorTable.ColorGradientBodyBackEndDefault, LinearGradientMode.Horizontal))
                {
                    e.Graphics.FillRectangle(oLinearGradientBrush, panelPreScan.ClientRectangle);
                }
            }
            catch
            { }
        }

        private void panelCmdScan_Paint(Object sender, PaintEventArgs e)
        {
            try
            {
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                // For a 100x60 panel this gives (0,0,100,60), which the inset below turns into
                // (1,1,98,58).
                Rectangle oRectangle = new Rectangle(0, 0, panelCmdScan.Width, panelCmdScan.Height);
                oRectangle.Inflate(-1, -1);
                using (SolidBrush oSolidBrush = new SolidBrush(ColorTable.ColorStatusCircleOuterDefault))
                {
                    e.Graphics.FillRectangle(oSolidBrush, oRectangle);
                }

                using (SolidBrush oSolidBrush = new SolidBrush(ColorTable.ColorStatusCircleInnerDefault))
                {
                    // Shrinks the rectangle another 15 pixels per side, for example (1,1,98,58) to
                    // (16,16,68,28), so the outer colour stays as a 15-pixel frame around the
                    // inner fill.
                    oRectangle.Inflate(-15, -15);
                    e.Graphics.FillRectangle(oSolidBrush, oRectangle);
                }
            }
            catch
            { }
        }

        private void StartScan()
        {
            // Quick scan is the fallback when SetButtonCaption has never stored a type in Tag.
            ScanManager.ScanTypes type = ScanManager.ScanTypes.SCAN_QUICK;
            try
            {
                // Prevents a second scan while one is running; the click is ignored without a
                // message.
                if (ScanManager.IsScanning)
                {
                    return;
                }
                else
                {
                    if (cmdScan.Tag != null)
                    {
                        // The cast expects the ScanTypes value put there by SetButtonCaption; any
                        // other object throws InvalidCastException, which the catch below logs.
                        type = (ScanManager.ScanTypes)cmdScan.Tag;
                    }
                    // _NULL and any type not listed here start nothing.
                    if (type == ScanManager.ScanTypes.SCAN_QUICK)
                    {
                        RunScan(ScanManager.ScanTypes.SCAN_QUICK);
                    }
                    else if (type == ScanManager.ScanTypes.SCAN_FULL)
                    {
                        RunScan(ScanManager.ScanTypes.SCAN_FULL);
                    }
                    else if (type == ScanManager.ScanTypes.CLEANTRASH)
                    {
                        RunScan(ScanManager.ScanTypes.CLEANTRASH);
                    }
                    else if (type == ScanManager.ScanTypes.SCAN_CUSTOM)
                    {
                        RunCustomScan();
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.logError(Program.sLogFilePath, sSourceFile, "cmdScan_Click", "", ex);
            }
        }

        /// <summary>
        /// Clears the local pause state. If the control still exists, runs ShowScanComplete through
        /// Invoke on the thread that owns lblScanCategory. Invoke blocks the caller until the UI
        /// work finishes.
        /// </summary>
        private void ScanCompleted()
        {
            try
            {
                ScanPaused = false;
                if (!IsDisposed)
                {
                    lblScanCategory.Invoke(new MethodInvoker(ShowScanComplete));
                }
            }
            catch (Exception ex)
            {
                LogManager.logError(Program.sLogFilePath, sSourceFile, "ScanCompleted", "", ex);
            }
        }

        private void cmdScanPause_Click(Object sender, EventArgs e)
        {
            try
            {
                // The toggle follows ScanManager.pauseScan rather than the local ScanPaused field,
                // so the button matches the flag the scan itself sees.
                if (ScanManager.pauseScan)
                {
                    ResumeScan();
                }
                else
                {
                    PauseScan();
                }
            }
            catch (Exception ex)
            {
                LogManager.logError(Program.sLogFilePath, sSourceFile, "cmdScanPause_Click", "", ex);
            }
        }

        private void PauseScan()
        {
            try
            {
                //hold current scan status for the pause
                ScanPaused = true;
                Program.IsScanningPaused = true;
                cmdScanPause.Text = "";
                // DoEvents lets the button text repaint before the pause flags are raised.
                Application.DoEvents();
                // Both managers get the flag, so file scanning pauses along with the main scan.
                ScanManager.pauseScan = true;
                FileScanManager.pauseBulkScan = true;
                pictScanner.Enabled = false;
                lblScanStatusDetails.Text = "".ToUpper();
                Program.ofrmMain.PauseScanDisplay();
            }
            catch (Exception ex)
            {
                LogManager.logError(Program.sLogFilePath, sSourceFile, "PauseScan", "", ex);
            }
        }

        /// <summary>
        /// Reverses PauseScan: it restores the Pause caption and the cancel text, re-enables
        /// pictScanner and lowers the same two flags.
        /// </summary>
        private void ResumeScan()
        {
            try
            {
                ScanPaused = false;
                Program.IsScanningPaused = false;
                cmdScanPause.Text = Program.oResourceManager.GetTaggedString("BUTTON_PAUSE");
                Application.DoEvents();
                ScanManager.pauseScan = false;
                FileScanManager.pauseBulkScan = false;
                pictScanner.Enabled = true;
                lblScanStatusDetails.Text = "CANCEL SCAN".ToUpper();
                Program.ofrmMain.ResumeScanDisplay();
            }
            catch (Exception ex)
            {
                LogManager.logError(Program.sLogFilePath, sSourceFile, "PauseScan", "", ex);
            }
        }

        private void cmdCancel_Click(Object sender, EventArgs e)
        {
            try
            {
                // The && means the confirmation box only appears while a scan is running. Button2
                // is the default, so pressing Enter answers No and keeps the scan going.
                if (ScanManager.IsScanning && MessageBoxEx.Show(ParentForm, Program.oResourceManager.GetTaggedString(""), Program.oResourceManager.GetTaggedString(""), MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button2, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    lblScanCategory.Text = Program.oResourceManager.GetTaggedString("");
                    CancelScan();
                }
            }
            catch (Exception ex)
            {
                LogManager.logError(Program.sLogFilePath, sSourceFile, "cmdScan_Click", "", ex);
            }
        }

        /// <summary>
        /// Requests cancellation by raising the flags; it does not wait for the scan to stop. The
        /// pause flags are lowered first, so a cancelled scan is not also left marked as paused.
        /// </summary>
        internal void CancelScan()
        {
            try
            {
                ScanManager.pauseScan = false;
                FileScanManager.pauseBulkScan = false;
                cmdCancel.Text = "";
                // Disabling Cancel and Pause stops a second cancel request. It also stops a later
                // pause from raising the pause flags again after the cancel.
                cmdCancel.Enabled = false;
                cmdScanPause.Enabled = false;
                Application.DoEvents();
                ScanManager.cancelScan = true;
                FileScanManager.cancelBulkScan = true;
            }
            catch (Exception ex)
            {
                LogManager.logError(Program.sLogFilePath, sSourceFile, "CancelScan", "", ex);
            }
        }

        /// <summary>
        /// Runs a custom scan. If ScanPaths already holds entries, those paths are reused and no
        /// dialog is shown. Otherwise frmScanCustom is shown modally behind the main form's
        /// overlay. If the user picks nothing, no scan starts.
        /// </summary>
        private void RunCustomScan()
        {
            try
            {
                if (this.ScanPaths == null || this.ScanPaths.Count <= 0)
                {
                    this.ScanPaths = new List<String>();
                    Program.ofrmMain.ShowOverlay();
                    using (frmScanCustom oFrmScanCustom = new frmScanCustom())
                    {
                        oFrmScanCustom.ShowDialog(ParentForm);
                        // GetScanPaths may return null or an empty list; the check below treats
                        // both as the user choosing nothing.
                        this.ScanPaths = oFrmScanCustom.GetScanPaths();
                    }
                    Program.ofrmMain.HideOverlay();
                    if (this.ScanPaths == null || this.ScanPaths.Count == 0)
                    {
                        return;
                    }
                }
                RunScan(ScanManager.ScanTypes.SCAN_CUSTOM, this.ScanPaths);
            }
            catch (Exception ex)
            {
                LogManager.logError(Program.sLogFilePath, sSourceFile, "RunScan", "", ex);
            }
        }

        /// <summary>
        /// Paths is only passed for custom scans and stays null for the other types. Every call
        /// starts from zero counts, visible status labels and a fresh results area, and then hands
        /// the actual scanning to a pool thread.
        /// </summary>
        private void RunScan(ScanManager.ScanTypes ScanType, List<String> Paths = null)
        {
            try
            {
                // Progress, detection list and counts are reset here so figures from the last scan
                // do not carry into this one.
                Program.ScanningPercent = 0;
                ////init the list to hold detections
                currentCountDetections = new List<string>();
                currentScanCount = 0;
                currentScanMaxCount = 0;
                //hold current scan status for the pause
                ScanPaused = false;
                lblScanType.Visible = true;
                lblScanCategory.Visible = true;
                lblScanCategory.Text = Program.oResourceManager.GetTaggedString("SCAN_SCANNING_CAPTION");
                lblScanCategory.Font = Program.oResourceManager.GetFont();
                lblScanDetail.Visible = true;
                lblScanDetail.Text = "";
                lblScanDetail.Font = Program.oResourceManager.GetFont();
                lblScanCountTitle.Visible = true;
                lblScanCountTitle.Text = Program.oResourceManager.GetTaggedString("UI_DETECTIONS_SCANNED");
                lblScanCountTitle.Font = Program.oResourceManager.GetFont();
                lblScanCount.Visible = true;
                lblScanCount.Text = "0";
                lblScanCount.Font = Program.oResourceManager.GetFont();
                lblScanDetectionsTitle.Visible = true;
                lblScanDetectionsTitle.Text = Program.oResourceManager.GetTaggedString("UI_THREATS_IDENTIFIED");
                lblScanDetectionsTitle.Font = Program.oResourceManager.GetFont();
                lblScanDetections.Visible = true;
                lblScanDetections.Text = "0";
                lblScanDetections.Font = Program.oResourceManager.GetFont();
                lblScanStatusDetails.Text = "CANCEL SCAN".ToUpper();
                lblScanStatusPercent.Text = "0%";
                panelScanStatus.Visible = true;
                InitScanStatus();
                htmlScanResults.Visible = false;
                //reset the results as this is for a brand new scan...
                htmlScanResults.Location = new Point(20, 60);
                cmdScanAgain.Visible = false;
                //set up the scan type variables
                if (ScanType == ScanManager.ScanTypes.SCAN_QUICK)
                {
                    lblScanType.Text = "Type:  Quick Scan";
                }
                else if (ScanType == ScanManager.ScanTypes.SCAN_FULL)
                {
                    lblScanType.Text = "Type:  Full Scan";
                }
                else if (ScanType == ScanManager.ScanTypes.CLEANTRASH)
                {
                    lblScanType.Text = "Type:  Clean Scan";
                }
                else if (ScanType == ScanManager.ScanTypes.SCAN_CUSTOM)
                {
                    //See if it's a single path
                    String path;
                    Boolean isDir;
                    // How the label is chosen, with examples. One short path such as "C:\a.txt" (8
                    // characters) gives "Path:  C:\a.txt". One path of 20 or more characters gives
                    // "Type:  Custom Scan (folder)" or "(file)". Three paths give "Path:  3
                    // items". A null list gives the folder-plus-registry caption.
                    if (Paths != null && Paths.Count == 1)
                    {
                        path = Paths[0];
                        isDir = FileSystemUtils.isPathDirectory(path);
                        if (!isDir)
                        {
                            //If it's a file, set the Max count to 1.  I don't know why, but looks like it'll roll off since we don't know how many
                            //files will be in the direcory
                            currentScanMaxCount = 1;
                        }
                        // The label is based on Paths[0]; isDir is only used for the long-path
                        // caption.
                        if (Paths[0].Length < 20)
                        {
                            lblScanType.Text = "Path:  " + Paths[0];
                        }
                        else
                        {
                            lblScanType.Text = "Type:  Custom Scan " + (isDir ? "(folder)" : "(file)");
                        }
                    }
                    else if (Paths != null)
                    {
                        lblScanType.Text = "Path:  " + Paths.Count.ToString() + " items";
                    }
                    else
                    {
                        lblScanType.Text = "Type:  Folder plus Registry Scan";
                    }
                }
                cmdScanPause.Visible = true;
                cmdScanPause.Enabled = true;
                cmdScanPause.Text = Program.oResourceManager.GetTaggedString("BUTTON_PAUSE");
                cmdCancel.Visible = true;
                cmdCancel.Enabled = true;
                // Cancel caption comes from a tagged resource string like the other captions.
                cmdCancel.Text = Program.oResourceManager.GetTaggedString("JE5R8BK1RX");
                panelPreScan.Visible = false;
                panelScan.Visible = true;
                ////im utilizing this to set a timeout buffer for the cancel button when scan is done
                timerScanFudge = new System.Windows.Forms.Timer();
                timerScanFudge.Interval = 3000;
                timerScanFudge.Tick += timerScanFudge_Tick;
                timerScanFudge.Start();
                // The lambda captures ScanType and Paths, and DoScan runs on a thread-pool thread.
                // RunScan therefore returns at once, and the UI thread stays free for Pause and
                // Cancel clicks.
                ThreadPool.QueueUserWorkItem(state => DoScan(ScanType, Paths));
            }
            catch (Exception ex)
            {
                LogManager.logError(Program.sLogFilePath, sSourceFile, "RunScan", "", ex);
            }
        }
    }
}
