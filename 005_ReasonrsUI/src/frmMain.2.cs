/*
 * Runs the main window's lifecycle: loading at startup, showing it centred, hiding it to the tray
 * when the user closes it, and dragging the window by its body. It also shows a dimmed modal
 * overlay and a quarantine progress panel over the feature area. The overlay keeps a bitmap that
 * HideModalOverlay disposes. The quarantine panel is created on demand and disposed when hidden.
 * Its visibility tells MinimiseToTray whether quarantine work is in progress.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Reason.rsEngine;
using Reason.rsEngine.Utilities;
using Reason.rsUI.BaseControls;
using Reason.rsUI.Features;
using PictureBox = Reason.rsUICtls.BaseControls.PictureBox;
using Panel = Reason.rsUICtls.BaseControls.Panel;

namespace Reason.rsUI
{
    internal partial class frmMain : frmBase
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void frmMain_Load(object sender, EventArgs e)
        {
            try
            {
                // Common controls are loaded before SetupApp. If either throws, initializationEnd
                // is left unset and the error is only logged.
                LoadCommonControls();
                SetupApp();
                Program.initializationEnd = true;
            }
            catch (Exception ex)
            {
                LogManager.logError("rsUI", "frmMain", "frmMain_Load", "General", ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void InitialiseFrmMain(bool killTask, bool setState)
        {
            try
            {
                ShowInTaskbar = true;
                WindowState = FormWindowState.Normal;
                // When setState is false, the window is centred on the primary screen's working
                // area. For example, with a 1920x1040 area and an 800x600 form, integer division
                // gives (560, 220). The area's own offset is not added.
                if (!setState)
                {
                    Rectangle workingArea = Screen.PrimaryScreen.WorkingArea;
                    Location = new Point(workingArea.Width / 2 - Width / 2, workingArea.Height / 2 - Height / 2);
                }

                // Show, Activate, BringToFront and Focus are called together so the window comes
                // up in front with input focus, even when it was hidden in the tray.
                Show();
                Activate();
                BringToFront();
                Focus();
                RefreshDisplay();
                // The time the window was last shown is kept in settings as DateTime ticks.
                Settings.setSetting("MainWindowShownTicks", DateTime.Now.Ticks);
                if (Manager.DebugMode)
                {
                    LogManager.logDebugEvent("frmMain", "** Main Window Loaded");
                }
            }
            catch (Exception ex)
            {
                LogManager.logError("rsUI", "frmMain", "InitialiseFrmMain", "General", ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Only a close started by the user is cancelled and turned into hiding to the
                // tray. Any other reason, such as shutdown or Application.Exit, lets the form
                // close.
                if (e.CloseReason == CloseReason.UserClosing)
                {
                    Hide();
                    MinimiseToTray();
                    e.Cancel = true;
                    // The tray balloon is shown once: after it appears, the setting is stored as
                    // "1". It stays up for 10000 ms with an empty title, and the text differs on
                    // versions above Windows 10.
                    if (Settings.getSettingInt32("TrayNoticeShown") == 0)
                    {
                        ShowNotify(10000, "", OSVersion.IsAbove(WindowsVersion.Win10) ? Managers.LanguageManager.GetText("frmMain", "TrayNoticeWin10") : Managers.LanguageManager.GetText("frmMain", "TrayNotice"), ToolTipIcon.None);
                        Settings.setSetting("TrayNoticeShown", "1");
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.logError("rsUI", "frmMain", "frmMain_FormClosing", "General", ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void MinimiseToTray()
        {
            try
            {
                // The caller hides the window; this only removes the taskbar button and may
                // reclaim memory.
                ShowInTaskbar = false;
                // Memory is given back only when no scan, update or quarantine is running,
                // so active work isn't slowed by page faults.
                if (!ScanManager.isScanning && !Program.SoftwareUpdating && !IsQuarantingFeatureActive)
                {
                    GC.Collect();
                }
            }
            catch (Exception ex)
            {
                LogManager.logError("rsUI", "frmMain", "MinimiseToTray", "General", ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void frmMain_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // When dragging is allowed, mouse capture is released before the message is sent
                // to the window's own handle. Any failure is swallowed, so a failed drag does
                // nothing.
                if (IsDraggable)
                {
                    NativeMethods.ReleaseCapture();
                    NativeMethods.SendMessage(Handle, 161u, new IntPtr(2), IntPtr.Zero);
                }
            }
            catch
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ShowModalOverlay()
        {
            // The default alpha of 160 out of 255 makes the fill about 63% opaque.
            ShowModalOverlay(160);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ShowModalOverlay(int alpha)
        {
            try
            {
                panelOverlay.Location = new Point(0, 0);
                panelOverlay.BackColor = Color.Transparent;
                panelOverlay.Size = ClientSize;
                // From Windows 8 the overlay image is copied from the screen using the window's
                // outer bounds. Earlier versions have the window paint itself into the bitmap.
                if (OSVersion.IsAbove(WindowsVersion.Win8))
                {
                    // The bitmap is sized to the client area. The screen copy starts at the
                    // window's outer top-left corner and is clipped to the bitmap's size.
                    using (Bitmap bitmap = new Bitmap(panelOverlay.Width, panelOverlay.Height))
                    {
                        Rectangle bounds = Bounds;
                        using (Graphics graphics = Graphics.FromImage(bitmap))
                        {
                            graphics.CopyFromScreen(new Point(bounds.Left, bounds.Top), Point.Empty, bounds.Size);
                            using (Brush brush = new SolidBrush(Color.FromArgb(alpha, 16, 43, 78)))
                            {
                                graphics.FillRectangle(brush, ClientRectangle);
                            }
                        }

                        // A clone is assigned because the using block disposes the original
                        // bitmap. The panel owns the clone until HideModalOverlay disposes it.
                        panelOverlay.Image = (Image)bitmap.Clone();
                    }
                }
                else
                {
                    using (Bitmap bitmap = new Bitmap(panelOverlay.Width, panelOverlay.Height))
                    {
                        using (Graphics graphics = Graphics.FromImage(bitmap))
                        {
                            // The window paints itself into the bitmap first, so the fill goes over it.
                            DrawToBitmap(bitmap, new Rectangle(Point.Empty, bitmap.Size));
                            using (Brush brush = new SolidBrush(Color.FromArgb(alpha, 16, 43, 78)))
                            {
                                graphics.FillRectangle(brush, ClientRectangle);
                            }

                            panelOverlay.Image = (Image)bitmap.Clone();
                        }
                    }
                }

                // The panel is brought to the front so it covers and dims every other control in
                // the window.
                panelOverlay.Visible = true;
                panelOverlay.BringToFront();
            }
            catch (Exception ex)
            {
                // On failure the overlay is hidden, using Invoke when called off the UI thread, so
                // a half-built overlay cannot block the window.
                if (!IsDisposed && panelOverlay.InvokeRequired)
                {
                    panelOverlay.Invoke(new MethodInvoker(() => panelOverlay.Visible = false));
                }
                else
                {
                    panelOverlay.Visible = false;
                }

                LogManager.logError("rsUI", "frmMain", "ShowModalOverlay", "General", ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void HideModalOverlay()
        {
            try
            {
                // While PauseHideModalOverlay is set, calls to hide are ignored and the overlay
                // stays up.
                if (PauseHideModalOverlay)
                {
                    return;
                }

                if (panelOverlay != null)
                {
                    panelOverlay.Visible = false;
                    // The image set by ShowModalOverlay is disposed and cleared, so repeated
                    // show/hide cycles don't keep screen-sized bitmaps alive.
                    if (panelOverlay.Image != null)
                    {
                        panelOverlay.Image.Dispose();
                        panelOverlay.Image = null;
                    }
                }
            }
            catch (Exception ex)
            {
                if (!IsDisposed && panelOverlay.InvokeRequired)
                {
                    panelOverlay.Invoke(new MethodInvoker(() => panelOverlay.Visible = false));
                }
                else
                {
                    panelOverlay.Visible = false;
                }

                LogManager.logError("rsUI", "frmMain", "HideModalOverlay", "General", ex);
            }
        }

        internal bool IsQuarantingFeatureActive
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                try
                {
                    // True only when the panel exists, is not disposed and is visible. If checking
                    // throws, the result is false, so MinimiseToTray may then collect memory.
                    return panelQuarantining != null && !panelQuarantining.IsDisposed && panelQuarantining.Visible;
                }
                catch (Exception ex)
                {
                    LogManager.logError("rsUI", "frmMain", "IsQuarantingFeatureActive", "General", ex);
                    return false;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ShowQuarantining(string detailsText, int totalItems)
        {
            try
            {
                // Invoke runs the display synchronously on the UI thread, so callers on worker
                // threads return only after the panel is updated.
                if (InvokeRequired)
                {
                    Invoke(new MethodInvoker(() => DisplayQuarantining(detailsText, totalItems)));
                }
                else
                {
                    DisplayQuarantining(detailsText, totalItems);
                }
            }
            catch (Exception ex)
            {
                LogManager.logError("rsUI", "frmMain", "ShowQuarantining", "General", ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DisplayQuarantining(string detailsText, int totalItems)
        {
            try
            {
                // The panel is created lazily and added to the form itself rather than to
                // panelFeature, so it can sit over the feature area.
                if (panelQuarantining == null || panelQuarantining.IsDisposed)
                {
                    panelQuarantining = new ctlFeature_Quarantining();
                    panelQuarantining.Visible = false;
                    panelFeature.Controls.Remove(panelQuarantining);
                    Controls.Add(panelQuarantining);
                }

                panelQuarantining.DetailsText = detailsText;
                panelQuarantining.TotalItems = totalItems;
                // Each call restarts progress at item 1 of totalItems, even when the panel was
                // already showing.
                panelQuarantining.CurrentItem = 1;
                panelQuarantining.Location = new Point(panelFeature.Left, panelFeature.Top);
                panelQuarantining.Size = panelFeature.Size;
                // The panel copies panelFeature's position and size and is anchored on all four
                // sides, so it resizes with the form after being placed.
                panelQuarantining.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                panelQuarantining.Visible = true;
                panelQuarantining.BringToFront();
            }
            catch (Exception ex)
            {
                LogManager.logError("rsUI", "frmMain", "DisplayQuarantining", "General", ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void HideQuarantining()
        {
            try
            {
                // If no live panel exists, there is nothing to hide and the call does nothing.
                if (panelQuarantining == null || panelQuarantining.IsDisposed)
                {
                    return;
                }

                if (panelQuarantining.InvokeRequired)
                {
                    panelQuarantining.Invoke(new MethodInvoker(RemoveQuarantining));
                }
                else
                {
                    RemoveQuarantining();
                }
            }
            catch (Exception ex)
            {
                LogManager.logError("rsUI", "frmMain", "HideQuarantining", "General", ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RemoveQuarantining()
        {
            try
            {
                panelQuarantining.Visible = false;
                panelFeature.Controls.Remove(panelQuarantining);
                // The panel is disposed and the field is cleared, so the next DisplayQuarantining
                // builds a new one.
                panelQuarantining.Dispose();
                panelQuarantining = null;
            }
            catch (Exception ex)
            {
                LogManager.logError("rsUI", "frmMain", "RemoveQuarantining", "General", ex);
            }
        }

        /// <summary>
        /// When true, HideModalOverlay returns without hiding, so the overlay survives calls from
        /// other code.
        /// </summary>
        internal bool PauseHideModalOverlay;
        /// <summary>
        /// Null or disposed whenever no quarantine panel is showing; DisplayQuarantining recreates
        /// it and RemoveQuarantining clears it.
        /// </summary>
        internal ctlFeature_Quarantining panelQuarantining;
        /// <summary>
        /// The overlay surface whose Image holds the dimmed snapshot while the modal overlay is
        /// shown.
        /// </summary>
        private PictureBox panelOverlay;
        /// <summary>
        /// The area that the quarantine panel is positioned and sized to cover.
        /// </summary>
        private Panel panelFeature;
    }
}
