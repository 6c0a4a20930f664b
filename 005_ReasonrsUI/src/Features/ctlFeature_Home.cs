/*
 * Runs the home page. It shows the protection, detection and licence summary and the last scans,
 * starts or resumes scans, and draws the round scan buttons and the progress ring. The constructor
 * subscribes to the static ScanManager scan events and Dispose unsubscribes, so the page stays
 * subscribed for its whole life. frmMain calls PerformScan, LoadScannedThreats or ResumeScan after
 * construction. The Load handler fills the texts and the status panel, sets loaded, and re-shows a
 * scan that is still running. Progress reaches the screen through the shared counters, which
 * UpdateScanStatus and the Paint handlers read.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Reason.rsEngine;
using Reason.rsUICtls;
using Reason.rsUI.Managers;
using Reason.rsUtils;

namespace Reason.rsUI.Features
{
	public partial class ctlFeature_Home : UserControl
	{
		#region Data
		// Scan state shared by the scan parts (.4, .5, .6, .10, _Functions).
		private bool ScanPaused, ScanCancelling, ScheduledScan, ScanQueueScan, ScanRunning, CancelActions, CleaningFinished, loaded, disposing;
		/// <summary>
		/// Stays None until a scan type is chosen; ScanButton_Click starts whatever type this
		/// holds.
		/// </summary>
		private ScanManager.ScanTypes SelectedScanType = ScanManager.ScanTypes.None;
		private List<string> ScanPaths;
		private List<string> currentCountDetections = new List<string>();
		/// <summary>
		/// currentScanPercent only rises through SafeSetScanPercentage, and the ring clamps it to
		/// 0–100 when it draws.
		/// </summary>
		private int currentScanPercent, currentScanCount, currentScanMaxCount, bootscanpercent;
		private long lastScanProgressPercentTime;
		/// <summary>
		/// Disposed together with the page in Dispose, if it was created.
		/// </summary>
		private System.Windows.Forms.Timer timerScanFudge;
		private AnimationManager animationManager;
		private readonly string sourceFile = "ctlFeature_Home";
		// The round picture buttons under the mouse and pressed; their Paint draws the state.
		private Control hotButton, pressedButton;
		#endregion

		#region Constructor
		/// <summary>
		/// Builds the home page. Args is what frmMain got for Home; frmMain itself then starts a scan
		/// (PerformScan), a custom scan of paths (LoadScannedThreats) or shows the running one (ResumeScan).
		/// </summary>
		internal ctlFeature_Home(object Args)
		{
			DoubleBuffered = true;
			InitializeComponent();

			// The ScanManager events are static, so these subscriptions hold this control alive
			// until Dispose removes them.
			ScanManager.ScanProgressEvent += EngineScanProgress;
			ScanManager.ScanCategoryEvent += EngineScanCurrentScanning;
			ScanManager.ScanDetectionEvent += EngineThreatFound;
			ScanManager.ScanErrorEvent += EngineScanError;
		}

		protected override void Dispose(bool disposing)
		{
			// Only this.disposing names the field; the bare disposing below is the parameter.
			this.disposing = true;
			// Unsubscribing runs whether or not disposing is true, so a disposed page no longer
			// gets engine callbacks.
			ScanManager.ScanProgressEvent -= EngineScanProgress;
			ScanManager.ScanCategoryEvent -= EngineScanCurrentScanning;
			ScanManager.ScanDetectionEvent -= EngineThreatFound;
			ScanManager.ScanErrorEvent -= EngineScanError;
			if (disposing)
			{
				if (timerScanFudge != null) timerScanFudge.Dispose();
				if (animationManager != null) animationManager.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Called by frmMain
		internal void PerformScan(ScanManager.ScanTypes ScanType)
		{
			SetScanType(ScanType);
			StartScan(ScanType);
		}

		/// <summary>Scans the paths given (the scan queue's or a custom selection) as a custom scan.</summary>
		internal void LoadScannedThreats(List<string> Paths)
		{
			// The flag is raised before StartCustomScan runs, so it is already set when that scan
			// starts.
			ScanQueueScan = true;
			StartCustomScan(Paths);
		}

		/// <summary>Shows the scan that runs on (after the page was rebuilt) with its progress controls.</summary>
		internal void ResumeScan()
		{
			// With no scan running, nothing changes and the idle layout stays.
			if (!ScanManager.isScanning) return;
			ScanButton.Visible = panelScansHistory.Visible = false;
			ScanProgress.Visible = panelScanProgress.Visible = true;
			lblScanType.Visible = lblScanCategory.Visible = lblScanDetail.Visible = lblScanCount.Visible = true;
			lblScanDetected.Visible = lblScanDetectedHeader.Visible = true;
			cmdScanPause.Visible = cmdScanCancel.Visible = true;
			// The count is taken from the engine's running results, so the page shows the scan's
			// count so far and does not start again from zero.
			if (ScanManager.currentScanResults != null) currentScanCount = ScanManager.currentScanResults.ScanCount;
			UpdateScanStatus();
		}
		#endregion

		#region Methods
		private void ctlFeature_Home_Load(object sender, EventArgs e)
		{
			try
			{
				LoadTexts();
				UpdateStatusPanel();
				RefreshStatus();
				// loaded is set only after the texts and panel are filled. If either throws, the
				// catch logs the error and loaded stays false.
				loaded = true;
				if (ScanManager.isScanning) ResumeScan();
			}
			catch (Exception ex) { LogManager.logError(sourceFile, "ctlFeature_Home_Load", "", "", ex); }
		}

		private void ctlFeature_Home_Paint(object sender, PaintEventArgs e)
		{
			// Paint errors are swallowed so a drawing failure never throws out of the paint cycle.
			try { Common.paintFeatureBackground(e.Graphics, Width); }
			catch { }
		}

		/// <summary>The fixed texts of the page.</summary>
		private void LoadTexts()
		{
			lblScanDetectedHeader.Text = LanguageManager.GetText("HomeDetected", "Detected");
			lnkActivate.Text = LanguageManager.GetText("HomeActivate", "Activate");
			lnkBuy.Text = LanguageManager.GetText("HomeBuy", "Buy");
			lblProtectionHeader.Text = LanguageManager.GetText("HomeProtection", "Real-time protection");
			lnkProtection.Text = LanguageManager.GetText("HomeSettings", "Settings");
			lblDetectionsHeader.Text = LanguageManager.GetText("HomeDetections", "Detections");
			lblLicenseHeader.Text = LanguageManager.GetText("HomeLicense", "License");
			lnkLicense.Text = LanguageManager.GetText("HomeManageLicense", "Manage");
			lblNextScheduledScan.Text = LanguageManager.GetText("HomeNextScan", "Next scheduled scan:");
			lnkNextScheduledScan.Text = LanguageManager.GetText("HomeSchedule", "Schedule");
		}

		/// <summary>Fills the left panel (protection, last detections, licence) and the last scans.</summary>
		private void UpdateStatusPanel()
		{
			try
			{
				if (ProtectionManager.IsRunning) SetProtectionImageOn(); else SetProtectionImageOff();
				lblProtectionDetails.Text = ProtectionManager.IsRunning ? LanguageManager.GetText("HomeProtectionOn", "On") : LanguageManager.GetText("HomeProtectionOff", "Off");

				ScanManager.ScanResults last = ScanManager.getLastResults(false, true);
				// With no previous results, the count counts as zero, which gives the clean image,
				// but the text says no scan has run yet.
				int found = last == null ? 0 : last.totalDetections;
				if (found > 0) SetDetectionsImageFound(); else SetDetectionsImageClean();
				lblDetectionsDetails.Text = last == null ? LanguageManager.GetText("HomeNotScanned", "No scan yet") : found.ToString();

				rsUtils.SubscriptionManager.SubscriptionStatuses status = rsUtils.SubscriptionManager.getSubscriptionStatus();
				// Only Registered and Active count as licensed; every other status shows the
				// Buy/Activate panel.
				bool licensed = status == rsUtils.SubscriptionManager.SubscriptionStatuses.Registered || status == rsUtils.SubscriptionManager.SubscriptionStatuses.Active;
				if (licensed) { SetLicenseImageClosed(); HideBuyActivate(); } else { SetLicenseImageOpen(); panelBuyActivate.Visible = true; }
				// Trial status adds the remaining days in brackets, e.g. "Trial (12)"; any other
				// status shows its name only.
				lblLicenseDetails.Text = status == rsUtils.SubscriptionManager.SubscriptionStatuses.Trial ? status + " (" + rsUtils.SubscriptionManager.getTrialDaysRemaining() + ")" : status.ToString();

				DateTime quick = UIManager.getLastScan(ScanManager.ScanTypes.Quick.ToString()), full = UIManager.getLastScan(ScanManager.ScanTypes.Full.ToString());
				// DateTime.MinValue means no scan of that type is recorded and shows "-";
				// otherwise the stored time is shown in local time, short "g" format.
				lblLastScanQuick.Text = ScanManager.ScanTypes.Quick + ": " + (quick == DateTime.MinValue ? "-" : quick.ToLocalTime().ToString("g"));
				lblLastScanFull.Text = ScanManager.ScanTypes.Full + ": " + (full == DateTime.MinValue ? "-" : full.ToLocalTime().ToString("g"));
				// While a scan runs the history stays hidden, so it doesn't cover the progress
				// controls that ResumeScan shows.
				if (!ScanManager.isScanning) ShowScansHistory();
				ShowLeftPanel();
			}
			catch (Exception ex) { LogManager.logError(sourceFile, "UpdateStatusPanel", "", "", ex); }
		}

		private void lnkLicense_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				// The status is read before the page is opened, so the choice below uses the
				// status as it was at the click.
				rsUtils.SubscriptionManager.SubscriptionStatuses status = rsUtils.SubscriptionManager.getSubscriptionStatus();
				Program.OpenURL(false, "  .onClickPaymentServices", "  .onClickManageSubsc");
				// Only a non-Active subscription also moves to the activation page.
				if (status != rsUtils.SubscriptionManager.SubscriptionStatuses.Active)
					Program.ofrmMain.LoadFeature(frmMain.Features.Subscription_Activate, null, false);
			}
			catch (Exception ex)
			{
				LogManager.logError("", "", "", "", ex);
			}
		}

		private void lnkActivate_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) => Program.ofrmMain.LoadFeature(frmMain.Features.Subscription_Activate, null, false);

		private void lnkProtection_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) => UIManager.showFeature(frmMain.Features.Settings_Protection, null);

		private void ScanButton_Click(object sender, EventArgs e) => StartScan(SelectedScanType);
		#endregion

		#region Scan display
		private void UpdateScanStatus()
		{
			// BeginInvoke on a disposed control fails, so the dispose check comes before the
			// thread check.
			if (IsDisposed) return;
			// This can be called from any thread: off the UI thread it queues itself on the UI
			// thread and returns.
			if (InvokeRequired) { BeginInvoke(new MethodInvoker(UpdateScanStatus)); return; }
			UpdateScanCountLabel();
			UpdateDetectionCountText();
			// The pause button is repainted too, because its icon depends on ScanPaused.
			cmdScanPause.Invalidate();
			ScanProgress.Invalidate();
		}

		private void UpdateScanCountLabel() => UpdateScanCountText();

		/// <summary>Shows a percentage that did not come from the engine (the fudge timer's step).</summary>
		private void SafeSetScanPercentage(int percentage)
		{
			// Ignores the value while paused, when it does not rise above the current one, or
			// above 100. With the current value at 40, 40 is dropped and 41 is shown.
			if (ScanPaused || percentage <= currentScanPercent || percentage > 100) return;
			currentScanPercent = percentage;
			UpdateTaskbarProgress(percentage);
			ScanProgressControl();
		}

		private void ResetScanDisplay()
		{
			currentScanPercent = currentScanCount = currentScanMaxCount = 0;
			lastScanProgressPercentTime = 0;
			// A new list replaces the old one instead of clearing it.
			currentCountDetections = new List<string>();
			lblScanDetected.Text = "0";
			UpdateTaskbarProgress(0);
			ScanProgress.Invalidate();
		}

		private void ShowSignaturesVersion(long version) => lblScanCategory.Text = LanguageManager.GetTextString("scanform_statuslabel_signaturesversion") + " " + version;

		private bool IsProgressVisible() => ScanProgress.Visible;

		/// <summary>Publishes the scan's percentage to the program (the main window's scan indicator).</summary>
		private void UpdateTaskbarProgress(int percent) => Program.ScanningPercent = percent;

		private Color StatusDefaultColor() => ColorTable.ColorBackground;

		private static void ApplyLabelPosition(Label label, int top) => label.Top = top;

		private static string GetFlag(string name) => Settings.getSettingString(name);

		private static void SetFlag(string name, string value) => Settings.setSetting(name, value);

		/// <summary>True when the scan found objects to clean: its results are then shown.</summary>
		private static bool ScanIsClean(ScanManager.ScanResults results) => results.totalDetections > 0;

		/// <summary>Brings the tray icon back to the state of the program (scanning or idle).</summary>
		private void NotifyIcon()
		{
			if (Program.ofrmMain == null || Program.ofrmMain.IsDisposed) return;
			// Counts as scanning if either this page's flag or the engine says a scan runs.
			if (ScanRunning || ScanManager.isScanning) Program.ofrmMain.SetTrayScanning(); else Program.ofrmMain.ResetTray();
		}
		#endregion

		#region Drawing
		private void ScanButton_MouseEnter(object sender, EventArgs e) { hotButton = (Control)sender; hotButton.Invalidate(); }
		/// <summary>
		/// Leaving clears both states, so a button pressed and dragged off is drawn normal again.
		/// </summary>
		private void ScanButton_MouseLeave(object sender, EventArgs e) { hotButton = pressedButton = null; ((Control)sender).Invalidate(); }
		private void ScanButton_MouseDown(object sender, MouseEventArgs e) { pressedButton = (Control)sender; pressedButton.Invalidate(); }
		private void ScanButton_MouseUp(object sender, MouseEventArgs e) { pressedButton = null; ((Control)sender).Invalidate(); }

		/// <summary>Fills the round button in the accent colour (lighter under the mouse, darker pressed).</summary>
		private Rectangle PaintRoundButton(Graphics g, Control button, Color color)
		{
			g.SmoothingMode = SmoothingMode.AntiAlias;
			// Pressed wins over hot, since the mouse is always over a pressed button.
			if (button == pressedButton) color = ControlPaint.Dark(color, 0.1f);
			else if (button == hotButton) color = ControlPaint.Light(color, 0.3f);
			// The circle is square and inset from the top-left corner. A 60×50 button gets a
			// 45-pixel circle at (2,2).
			Rectangle r = new Rectangle(2, 2, Math.Min(button.Width, button.Height) - 5, Math.Min(button.Width, button.Height) - 5);
			using (SolidBrush brush = new SolidBrush(color)) g.FillEllipse(brush, r);
			return r;
		}

		private void ScanButton_Paint(object sender, PaintEventArgs e)
		{
			Rectangle r = PaintRoundButton(e.Graphics, ScanButton, ColorTable.ColorAccentDefault);
			using (Font font = new Font(Font.FontFamily, 20f, FontStyle.Bold))
			using (StringFormat sf = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
				e.Graphics.DrawString(LanguageManager.GetText("HomeScanButton", "Scan"), font, Brushes.White, r, sf);
		}

		private void cmdScanPause_Paint(object sender, PaintEventArgs e)
		{
			Rectangle r = PaintRoundButton(e.Graphics, cmdScanPause, ColorTable.ColorFaceOnWhiteMedium);
			int cx = r.X + r.Width / 2, cy = r.Y + r.Height / 2, h = r.Height / 3;
			// Paused shows a play triangle; running shows two pause bars, each h/3 wide. With h =
			// 15 the bars are 5 wide, at cx−7 and cx+2, leaving a 4-pixel gap.
			if (ScanPaused) e.Graphics.FillPolygon(Brushes.White, new[] { new Point(cx - h / 2, cy - h / 2), new Point(cx - h / 2, cy + h / 2), new Point(cx + h / 2, cy) });
			else { e.Graphics.FillRectangle(Brushes.White, cx - h / 2, cy - h / 2, h / 3, h); e.Graphics.FillRectangle(Brushes.White, cx + h / 6, cy - h / 2, h / 3, h); }
		}

		private void cmdScanCancel_Paint(object sender, PaintEventArgs e)
		{
			Rectangle r = PaintRoundButton(e.Graphics, cmdScanCancel, ColorTable.ColorFaceOnWhiteMedium);
			int h = r.Height / 3;
			// A centred square of a third of the circle's height draws the stop sign.
			e.Graphics.FillRectangle(Brushes.White, r.X + (r.Width - h) / 2, r.Y + (r.Height - h) / 2, h, h);
		}

		/// <summary>A ring that fills with the scan's percentage, the percentage in its middle.</summary>
		private void ScanProgress_Paint(object sender, PaintEventArgs e)
		{
			e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
			// The 20-pixel margin leaves room for the 12-pixel pen, half of which falls outside
			// the rectangle. A 200×180 control gets a 160-pixel ring at (20,10).
			int size = Math.Min(ScanProgress.Width, ScanProgress.Height) - 20;
			Rectangle r = new Rectangle((ScanProgress.Width - size) / 2, (ScanProgress.Height - size) / 2, size, size);
			using (Pen back = new Pen(ColorTable.ColorSeparatorLightDefault, 12f)) e.Graphics.DrawEllipse(back, r);
			// Drawing starts at −90°, the top, and sweeps 3.6° per percent clockwise; 25% draws a
			// quarter ring.
			using (Pen fore = new Pen(ColorTable.ColorAccentDefault, 12f)) e.Graphics.DrawArc(fore, r, -90f, 3.6f * Math.Max(0, Math.Min(100, currentScanPercent)));
			using (Font font = new Font(Font.FontFamily, 24f, FontStyle.Bold))
			using (SolidBrush brush = new SolidBrush(ColorTable.ColorFaceOnWhiteDefault))
			using (StringFormat sf = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
				e.Graphics.DrawString(currentScanPercent + "%", font, brush, r, sf);
		}
		#endregion
	}
}
