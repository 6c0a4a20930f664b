/*
 * Starts scans from the home screen and reacts to its status panel. Manual, custom-path and
 * scheduled requests each return early when Program reports busy work, then hand off to
 * StartAScan, or to RunCustomScan when folders must be picked. The methods share the
 * SelectedScanType, ScanPaths, ScheduledScan and bootscanpercent fields, so a type set by
 * SetScanType or StartScheduledScan stays in place for the next StartScan. Scan callbacks from
 * other threads are passed onto the UI thread through Invoke, and the paint handlers draw thin
 * separator lines and the header band.
 */
using Reason.rsEngine;
using Reason.rsUICtls;
using Reason.rsUtils;
using Reason.rsUI.Managers;
using PRyNfW6mjuaTGj2S0j;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Reason.rsUI.Features
{
    public partial class ctlFeature_Home : System.Windows.Forms.UserControl
    {
        #region Internal

        /// <summary>
        /// The switch reads the SelectedScanType field rather than the scanType argument, so
        /// callers choose the scan type through SetScanType before calling this method.
        /// </summary>
        internal void StartScan(ScanManager.ScanTypes scanType)
        {
            try
            {
                // Either busy flag makes the request return silently, with no message shown, so a
                // click during another operation does nothing.
                if (Program.IsWorkingBlock) return;
                if (Program.IsWorking) return;

                // A None selection is replaced by Quick and stored in the field, so later calls
                // also see Quick.
                if (SelectedScanType == ScanManager.ScanTypes.None) SelectedScanType = ScanManager.ScanTypes.Quick;

                switch (SelectedScanType)
                {
                    case ScanManager.ScanTypes.Quick:
                        StartAScan(ScanManager.ScanTypes.Quick, null);
                        break;
                    case ScanManager.ScanTypes.Full:
                        StartAScan(ScanManager.ScanTypes.Full, null);
                        break;
                    case ScanManager.ScanTypes.Boot:
                        StartAScan(ScanManager.ScanTypes.Boot, null);
                        break;
                    // Custom goes through RunCustomScan, which opens the folder picker when
                    // ScanPaths is null or empty.
                    case ScanManager.ScanTypes.Custom:
                        RunCustomScan();
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and not rethrown, so a caller cannot tell whether a scan
                // started.
                LogManager.logError(x2e4SAFyXo7xT4t2H1.MY5Ftdox5e(86), x2e4SAFyXo7xT4t2H1.MY5Ftdox5e(186670), x2e4SAFyXo7xT4t2H1.MY5Ftdox5e(199000), x2e4SAFyXo7xT4t2H1.MY5Ftdox5e(116), ex);
            }
        }

        /// <summary>
        /// Stores the caller's list in ScanPaths before running. A null or empty list makes
        /// RunCustomScan open the picker dialog instead of scanning nothing.
        /// </summary>
        internal void StartCustomScan(List<string> paths)
        {
            try
            {
                if (Program.IsWorkingBlock) return;
                if (Program.IsWorking) return;

                ScanPaths = paths;

                RunCustomScan();
            }
            catch (Exception ex)
            {
                LogManager.logError(x2e4SAFyXo7xT4t2H1.MY5Ftdox5e(86), x2e4SAFyXo7xT4t2H1.MY5Ftdox5e(199026), x2e4SAFyXo7xT4t2H1.MY5Ftdox5e(199060), x2e4SAFyXo7xT4t2H1.MY5Ftdox5e(116), ex);
            }
        }

        /// <summary>
        /// Marks the run as scheduled and then picks Full when the stored setting equals one fixed
        /// value, and Quick for any other value. Boot and Custom are never chosen here, so the
        /// default branch is never reached from this method.
        /// </summary>
        internal void StartScheduledScan()
        {
            try
            {
                if (Program.IsWorkingBlock) return;
                if (Program.IsWorking) return;

                // ScheduledScan is set before the scan starts, so anything that reads it during
                // the scan sees the run as scheduled.
                ScheduledScan = true;
                if (Settings.getSettingString(x2e4SAFyXo7xT4t2H1.MY5Ftdox5e(186736)) == x2e4SAFyXo7xT4t2H1.MY5Ftdox5e(186772))
                    SelectedScanType = ScanManager.ScanTypes.Full;
                else
                    SelectedScanType = ScanManager.ScanTypes.Quick;

                switch (SelectedScanType)
                {
                    case ScanManager.ScanTypes.Quick:
                        StartAScan(ScanManager.ScanTypes.Quick, null);
                        break;
                    case ScanManager.ScanTypes.Full:
                        StartAScan(ScanManager.ScanTypes.Full, null);
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                LogManager.logError(x2e4SAFyXo7xT4t2H1.MY5Ftdox5e(86), x2e4SAFyXo7xT4t2H1.MY5Ftdox5e(199026), x2e4SAFyXo7xT4t2H1.MY5Ftdox5e(199090), x2e4SAFyXo7xT4t2H1.MY5Ftdox5e(116), ex);
            }
        }

        /// <summary>
        /// None is ignored, so the previous selection is kept. Any other value replaces it for the
        /// next StartScan.
        /// </summary>
        internal void SetScanType(ScanManager.ScanTypes scanType)
        {
            try
            {
                if (scanType != ScanManager.ScanTypes.None) SelectedScanType = scanType;
            }
            catch (Exception ex)
            {
                LogManager.logError(x2e4SAFyXo7xT4t2H1.MY5Ftdox5e(86), x2e4SAFyXo7xT4t2H1.MY5Ftdox5e(199026), x2e4SAFyXo7xT4t2H1.MY5Ftdox5e(199000), x2e4SAFyXo7xT4t2H1.MY5Ftdox5e(116), ex);
            }
        }
        #endregion

        #region Status

        /// <summary>
        /// Acts on the reason last shown in the status area. While IsWorkingBlock is set, a message
        /// box is shown and the method returns before any action and before the event log entry.
        /// </summary>
        private void FixStatus_Click(object sender, EventArgs e)
        {
            try
            {
                if (Program.IsWorkingBlock)
                {
                    Program.ofrmMain.ShowMessage(
                        string.Concat(new string[]
                        {
                            x2e4SAFyXo7xT4t2H1.MY5Ftdox5e(197972),
                            x2e4SAFyXo7xT4t2H1.MY5Ftdox5e(198022) + x2e4SAFyXo7xT4t2H1.MY5Ftdox5e(198104),
                            x2e4SAFyXo7xT4t2H1.MY5Ftdox5e(198140),
                            x2e4SAFyXo7xT4t2H1.MY5Ftdox5e(198166) + x2e4SAFyXo7xT4t2H1.MY5Ftdox5e(198238),
                            x2e4SAFyXo7xT4t2H1.MY5Ftdox5e(141898)
                        }),
                        x2e4SAFyXo7xT4t2H1.MY5Ftdox5e(198396) + x2e4SAFyXo7xT4t2H1.MY5Ftdox5e(198432),
                        MessageBoxButtons.OK, MessageBoxDefaultButton.Button1, MessageBoxIcon.Asterisk, false);
                    return;
                }

                // Each reason leads to one action. Detections open the unhandled results, an
                // expired licence opens a link and the upgrade view, a missing scan starts a quick
                // scan, and a reboot reason asks before restarting. Inactive settings open the
                // matching settings page.
                switch (Program.LastDisplayStatusReason)
                {
                    case Program.DisplayStatusReasons.UnhandledDetections:
                        Program.ofrmMain.LoadFeature(frmMain.Features.ScanResults_Unhandled, null, false);
                        break;
                    case Program.DisplayStatusReasons.TrialExpired:
                    case Program.DisplayStatusReasons.RegisteredExpired:
                        Program.OpenURL(false, x2e4SAFyXo7xT4t2H1.MY5Ftdox5e(198454), x2e4SAFyXo7xT4t2H1.MY5Ftdox5e(198466));
                        Program.ofrmMain.ShowUpgrade();
                        break;
                    case Program.DisplayStatusReasons.NotScanned:
                    case Program.DisplayStatusReasons.NotScannedWhile:
                    case Program.DisplayStatusReasons.ScanRequired:
                        // Passing Quick does not force a quick scan, because StartScan uses
                        // SelectedScanType. Quick is used only when that field is None.
                        StartScan(ScanManager.ScanTypes.Quick);
                        break;
                    case Program.DisplayStatusReasons.SafeModeRebootRequired:
                    case Program.DisplayStatusReasons.RebootRequired:
                        // The computer restarts only when the user answers Yes. Any other answer
                        // leaves things as they are.
                        if (Program.ofrmMain.ShowMessage(
                            x2e4SAFyXo7xT4t2H1.MY5Ftdox5e(198482) + x2e4SAFyXo7xT4t2H1.MY5Ftdox5e(198568),
                            x2e4SAFyXo7xT4t2H1.MY5Ftdox5e(198686) + x2e4SAFyXo7xT4t2H1.MY5Ftdox5e(198768),
                            MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1, MessageBoxIcon.Question, false) == DialogResult.Yes)
                            Program.RestartComputer();
                        break;
                    case Program.DisplayStatusReasons.ProtectionInactive:
                    case Program.DisplayStatusReasons.FileProtectionInactive:
                        Program.ofrmMain.LoadFeature(frmMain.Features.Settings_Protection, null, false);
                        break;
                    case Program.DisplayStatusReasons.CannotConnectAPI:
                        Program.ofrmMain.LoadFeature(frmMain.Features.Settings_Additional, null, false);
                        break;
                    case Program.DisplayStatusReasons.ScheduleScanInactive:
                        Program.ofrmMain.LoadFeature(frmMain.Features.Settings_Scanning, null, false);
                        break;
                    case Program.DisplayStatusReasons.AutoStartInactive:
                        Program.ofrmMain.LoadFeature(frmMain.Features.Settings_General, null, false);
                        break;
                    default:
                        break;
                }

                // The entry is queued for every reason, including the default case where nothing
                // was done. The reason's enum name is recorded along with the version and active
                // features.
                EventLogManager.addQueuedEventLog(new EventLogManager.EventLog(x2e4SAFyXo7xT4t2H1.MY5Ftdox5e(198806), "", "", x2e4SAFyXo7xT4t2H1.MY5Ftdox5e(151140), Program.LastDisplayStatusReason.ToString(), 0, 0, 0, 0, 0, 0, 0, Program.CurrentVersion, ConfigurationManager.FeaturesActive));
            }
            catch (Exception ex) { LogManager.logError(x2e4SAFyXo7xT4t2H1.MY5Ftdox5e(86), x2e4SAFyXo7xT4t2H1.MY5Ftdox5e(192114), x2e4SAFyXo7xT4t2H1.MY5Ftdox5e(198830), x2e4SAFyXo7xT4t2H1.MY5Ftdox5e(116), ex); }
        }
        #endregion

        #region Miscellaneous

        private void RefreshScanStatus()
        {
            UpdateScanStatus();
        }

        /// <summary>
        /// The loaded check skips resize events raised before the control finished loading. Any
        /// exception from UpdateScanStatus is swallowed.
        /// </summary>
        private void panelLeft_SizeChanged()
        {
            try
            {
                if (loaded) UpdateScanStatus();
            }
            catch { }
        }

        private void panelMain_SizeChanged()
        {
            try
            {
                if (loaded) UpdateScanStatus();
            }
            catch { }
        }

        /// <summary>
        /// Keeps bootscanpercent rising only. For example, 40 followed by 35 leaves it at 40 and
        /// skips the label update. Invoke on lblScanType runs SetBootScanText on the UI thread and
        /// blocks the calling thread until that finishes.
        /// </summary>
        private void ctlFeature_Home_FIM_ScanProgressChanged(int percent, string status)
        {
            try
            {
                // These checks stop Invoke from being called on a control that is being torn down,
                // which would throw.
                if (disposing) return;
                if (IsDisposed) return;
                if (Program.IsWorkingBlock) return;

                if (percent > bootscanpercent)
                {
                    bootscanpercent = percent;

                    lblScanType.Invoke(new MethodInvoker(SetBootScanText));
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Switches the label to the monitoring animation on the UI thread once the scan finishes,
        /// unless the control is disposing or the program is blocked.
        /// </summary>
        private void OnScanComplete()
        {
            try
            {
                if (disposing) return;
                if (IsDisposed) return;
                if (Program.IsWorkingBlock) return;

                lblScanType.Invoke(new MethodInvoker(AnimateMonitoring));
            }
            catch (Exception ex) { LogManager.logError(x2e4SAFyXo7xT4t2H1.MY5Ftdox5e(86), x2e4SAFyXo7xT4t2H1.MY5Ftdox5e(186670), x2e4SAFyXo7xT4t2H1.MY5Ftdox5e(198864), x2e4SAFyXo7xT4t2H1.MY5Ftdox5e(116), ex); }
        }

        /// <summary>
        /// Plays the scanning animation only when bootscanpercent is exactly 1. Any other value,
        /// including 0, skips it.
        /// </summary>
        private void ScanProgressChanged()
        {
            try
            {
                if (disposing) return;
                if (IsDisposed) return;
                if (Program.IsWorkingBlock) return;

                if (bootscanpercent == 1)
                {
                    Invoke(new MethodInvoker(AnimateScanningFile));
                }
            }
            catch (Exception ex) { LogManager.logError(x2e4SAFyXo7xT4t2H1.MY5Ftdox5e(86), x2e4SAFyXo7xT4t2H1.MY5Ftdox5e(186670), x2e4SAFyXo7xT4t2H1.MY5Ftdox5e(198934), x2e4SAFyXo7xT4t2H1.MY5Ftdox5e(116), ex); }
        }

        /// <summary>
        /// The line is drawn at Height - 1 because a line at Height would fall outside the panel
        /// and not be visible.
        /// </summary>
        private void panelMain_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                Pen pen = new Pen(ColorTable.ColorSeparatorDefault, 1);
                using (pen) e.Graphics.DrawLine(pen, 0, panelMain.Height - 1, panelMain.Width, panelMain.Height - 1);
            }
            catch { }
        }

        /// <summary>
        /// Draws a one-pixel right-edge line at Width - 1, for the same reason as the bottom line
        /// of panelMain.
        /// </summary>
        private void panelLeft_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                Pen pen = new Pen(ColorTable.ColorSeparatorDefault, 1);
                using (pen) e.Graphics.DrawLine(pen, panelLeft.Width - 1, 0, panelLeft.Width - 1, panelLeft.Height - 1);
            }
            catch { }
        }

        /// <summary>
        /// Draws two 2-pixel lines, at the top (y = 1) and the bottom (Height - 1). Unlike the
        /// other paint handlers, this one has no try/catch, so an error here reaches the paint
        /// event.
        /// </summary>
        private void penlLeftInnerMiddle_Paint(object sender, PaintEventArgs e)
        {
            Pen pen = new Pen(ColorTable.ColorSeparatorLightDefault, 2);
            using (pen)
            {
                e.Graphics.DrawLine(pen, 0, penlLeftInnerMiddle.Height - 1, penlLeftInnerMiddle.Width, penlLeftInnerMiddle.Height - 1);
                e.Graphics.DrawLine(pen, 0, 1, penlLeftInnerMiddle.Width, 1);
            }
        }

        /// <summary>
        /// Fills a 12-pixel-high band that starts at panelLeft's right edge, draws a short
        /// separator at that edge, and then paints the shared feature background across the full
        /// width.
        /// </summary>
        private void panelLeftTop_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                SolidBrush backBrush = new SolidBrush(ColorTable.ColorHeaderBackDefault);
                using (backBrush) e.Graphics.FillRectangle(backBrush, new Rectangle(panelLeft.Width, 0, Width, 12));

                Pen pen = new Pen(ColorTable.ColorSeparatorLightDefault, 1);
                using (pen) e.Graphics.DrawLine(pen, panelLeft.Width - 1, 0, panelLeft.Width - 1, 12);

                Common.paintFeatureBackground(e.Graphics, Width);
            }
            catch { }

        }

        /// <summary>
        /// Opens the scanning settings page.
        /// </summary>
        private void txtStatusLinkOptionOne_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Program.ofrmMain.LoadFeature(frmMain.Features.Settings_Scanning, null, false);
        }

        /// <summary>
        /// Opens the upgrade view.
        /// </summary>
        private void txtStatusLinkOptionOne_LinkClicked_Store(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Program.ofrmMain.ShowUpgrade();
        }

        /// <summary>
        /// Opens an external link from the cloud status label.
        /// </summary>
        private void linkCloudStatus_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Program.OpenURL(false, x2e4SAFyXo7xT4t2H1.MY5Ftdox5e(189394), x2e4SAFyXo7xT4t2H1.MY5Ftdox5e(198454));
        }
        #endregion

        #region Custom Scan

        /// <summary>
        /// Uses ScanPaths when it has entries and otherwise asks the user to pick them. This method
        /// does not clear ScanPaths after starting, so a later call with paths already stored skips
        /// the dialog.
        /// </summary>
        private void RunCustomScan()
        {
            try
            {
                if (ScanPaths == null || ScanPaths.Count <= 0)
                {
                    ScanPaths = new List<string>();
                    // The main window is minimized while the modal picker is open. Afterwards it
                    // is set to Normal whatever its earlier state was, so a maximized window comes
                    // back restored.
                    Program.ofrmMain.WindowState = FormWindowState.Minimized;
                    using (frmScanCustom frm = new frmScanCustom())
                    {
                        // Setting the parent form as owner keeps the picker in front of it, and
                        // ShowDialog blocks until the picker closes.
                        frm.Owner = ParentForm;
                        frm.ShowDialog(ParentForm);
                        ScanPaths = frm.GetScanPaths();
                    }
                    Program.ofrmMain.WindowState = FormWindowState.Normal;
                    // A cancelled or empty selection returns here, so StartAScan is never called
                    // with an empty list.
                    if (ScanPaths == null || ScanPaths.Count == 0) return;
                }

                StartAScan(ScanManager.ScanTypes.Custom, ScanPaths);
            }
            catch (Exception ex) { LogManager.logError(x2e4SAFyXo7xT4t2H1.MY5Ftdox5e(86), x2e4SAFyXo7xT4t2H1.MY5Ftdox5e(199026), x2e4SAFyXo7xT4t2H1.MY5Ftdox5e(199124), x2e4SAFyXo7xT4t2H1.MY5Ftdox5e(116), ex); }
        }
        #endregion
    }
}
