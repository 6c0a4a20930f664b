/*
 * Runs a network check page: a start panel covers the page until Start is pressed, then the chosen
 * adapter is scanned on a thread-pool thread and the hosts it reports fill a scrolling list. On
 * load the adapter saved under "NetworkInterfaceID" is restored, falling back to the primary
 * adapter, and that adapter is what Start scans. Start checks the licence, animates the start
 * panel away, shows the progress panel and queues the scan; the scan worker subscribes to the
 * adapter's progress and host events only while scanNew runs, and marshals every control change
 * back to the UI thread. The scanning, didscan and CancelScan flags are shared between the UI
 * thread and the worker, and the index and device count are read and written only under their own
 * locks.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using Reason.rsUtils;
using Reason.rsUICtls;
using Reason.rsUI.Network;
using Reason.rsUI.Managers;
using Reason.rsEngine;

namespace Reason.rsUI.Features
{
	public partial class ctlFeature_Network : UserControl
	{
		/// <summary>
		/// Created on the first Start click and reused for later clicks; Dispose releases it.
		/// </summary>
		AnimationManager animationManager;
		/// <summary>
		/// Replaces the list's own vertical scroll bar, which the constructor hides.
		/// </summary>
		Reason.rsUICtls.BaseControls.VScrollBar ctlVScrollBar;

		/// <summary>
		/// didscan is set at the end of every scan run, whether it completes or throws.
		/// </summary>
		bool didscan = false;
		/// <summary>
		/// scanning is true from the moment Sense queues the work until the scan's finally block,
		/// and it keeps Start disabled in UpdateStartPanel.
		/// </summary>
		bool scanning = false;
		/// <summary>
		/// Set by Cancel and cleared when a scan starts; a cancelled run never shows the at-risk
		/// message.
		/// </summary>
		bool CancelScan = false;

		/// <summary>
		/// The adapter that Start scans, set by LoadNetworkInterface or SelectNetworkInterface;
		/// Start stays disabled while it is null.
		/// </summary>
		NetworkInterface currentNetworkInterface;

		/// <summary>
		/// Group index, read through ciqCHVAATj and written through kIcCUrOU2O, both under
		/// indexLock.
		/// </summary>
		int _index;
		readonly object indexLock = new object();

		/// <summary>
		/// Counts only found hosts that are neither this computer nor the gateway; the host handler
		/// increments it from the scanning thread, so every access takes devicescountLock.
		/// </summary>
		int _devicescount;
		readonly object devicescountLock = new object();

		int currentLoadPercent = 0;

		private System.ComponentModel.IContainer components;
		private Reason.rsUICtls.BaseControls.FlowLayoutPanel panelNetworkHosts;
		private Reason.rsUICtls.BaseControls.Panel panelHeader;
		private Reason.rsUICtls.BaseControls.Panel panelStatus;
		private Reason.rsUICtls.BaseControls.PictureBox pictStatus;
		private System.Windows.Forms.Label lblAlert;
		private Reason.rsUICtls.BaseControls.Panel panel1;
		private Reason.rsUICtls.BaseControls.PictureBox pictureBox2;
		private System.Windows.Forms.Label lblSubHeader;
		private System.Windows.Forms.Label lblHeader;
		private Reason.rsUICtls.CommonControls.Help help;
		private Reason.rsUICtls.BaseControls.Panel panelBottom;
		private System.Windows.Forms.Label lblProgress;
		private Reason.rsUICtls.BaseControls.ProgressBar progressBar;
		private Reason.rsUICtls.BaseControls.Button cmdStart;
		private Reason.rsUICtls.BaseControls.Button cmdCancel;
		private Reason.rsUICtls.BaseControls.Panel panelHeaderSep;
		private Reason.rsUICtls.BaseControls.Panel panelStart;
		private System.Windows.Forms.Label lblStartHeader;
		private System.Windows.Forms.Label lblStartSubHeader;
		private Reason.rsUICtls.BaseControls.PictureBox pictureBox1;
		private Reason.rsUICtls.CommonControls.Help helpStart;
		private Reason.rsUICtls.BaseControls.PictureBox pictLoading;
		private System.Windows.Forms.Label lblStartLastScan;
		private Reason.rsUICtls.BaseControls.FlowLayoutPanel panelStartSelect;
		private System.Windows.Forms.Label lblStartSelect;
		private Reason.rsUICtls.BaseControls.LinkLabel lnkStartSelect;
		private Reason.rsUICtls.BaseControls.LinkLabel lnkDebug;

		/// <summary>
		/// Any exception during setup is logged and leaves the control only partly styled rather
		/// than failing construction.
		/// </summary>
		public ctlFeature_Network()
		{
			try
			{
				this.DoubleBuffered = true;
				InitializeComponent();
				ColorTable.ApplyTheme(this);

				this.panelHeader.BackColor = ColorTable.ColorHeaderBackDefault;
				this.help.BackColor = this.panelStart.BackColor;
				this.panelHeaderSep.BackColor = ColorTable.ColorListBorder;

				lblHeader.Font = FontTable.HeaderFont;
				lblHeader.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
				this.lblHeader.Text =
					LanguageManager.GetString("label_network_installation_steps_header");

				lblSubHeader.Font = FontTable.DefaultFont;
				lblSubHeader.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
				this.lblSubHeader.Text =
					LanguageManager.GetString("label_network_installation_steps_subheader");

				lblProgress.Font = FontTable.DefaultFont;
				lblProgress.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
				lblProgress.Text = LanguageManager.GetString("label_ninstall_percent_done");

				cmdCancel.Font = FontTable.DefaultFont;
				ColorTable.ApplySecondaryButton(cmdCancel);
				this.cmdCancel.Text = LanguageManager.GetString("label_cancel");

				panelNetworkHosts.VerticalScroll.Visible = false;

				lblStartHeader.Font = FontTable.HeaderFont;
				lblStartHeader.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
				this.lblStartHeader.Text = LanguageManager.GetString("label_network_installation_steps_header");

				lblStartSubHeader.Font = FontTable.DefaultFont;
				lblStartSubHeader.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
				this.lblStartSubHeader.Text = LanguageManager.GetString("label_network_installation_steps_subheader");

				this.panelStart.BackColor = ColorTable.ColorPageBorderHighlight;

				cmdStart.Font = FontTable.BoldFont;
				ColorTable.ApplyPrimaryButton(cmdStart);
				this.cmdStart.Text = LanguageManager.GetString("label_start_check");

				pictLoading.BackColor = ColorTable.ColorPageBorderHighlight;
				pictLoading.Visible = true;

				// The last-check label stays hidden unless the saved time lies strictly after
				// DateTime.MinValue and before now, so an unset or future value shows nothing.
				long lastNetworkCheck = Settings.getSettingDateTime(SettingLastNetworkCheck).Ticks;
				if (lastNetworkCheck > DateTime.MinValue.Ticks && lastNetworkCheck < DateTime.Now.Ticks)
				{
					string strlastscan;

					// English gets a relative time from TimeAgo, e.g. 2 days 5 hours gives "2 d",
					// 90 minutes gives "1 h", 20 seconds rounds up to "1 min"; other languages get
					// the full date.
					if (LanguageManager.CurrentLanguage == "en")
						strlastscan = TimeAgo(new TimeSpan(DateTime.Now.Ticks - lastNetworkCheck));
					else
						strlastscan = new DateTime(lastNetworkCheck).ToString();

					lblStartLastScan.Font = FontTable.DefaultFont;
					lblStartLastScan.ForeColor = ColorTable.ColorFaceOnWhiteLight;
					lblStartLastScan.Text = String.Format(
						LanguageManager.GetString("network_lastscan"), strlastscan);
					lblStartLastScan.Visible = true;
				}

				// The custom scroll bar is placed in panel1 and brought to the front, so it draws
				// over the host list it is attached to.
				ctlVScrollBar = new Reason.rsUICtls.BaseControls.VScrollBar();
				panel1.Controls.Add(ctlVScrollBar);
				ctlVScrollBar.Attach(panelNetworkHosts, 0);
				ctlVScrollBar.BringToFront();
			}
			catch (Exception e)
			{
				Debug.DebugLogException("rsUI", "ctlFeature_Network", "ctlFeature_Network", string.Empty, e);
			}
		}
		
		/// <summary>
		/// Each owned object is disposed and nulled, and base.Dispose runs in finally even if one
		/// of them throws.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing)
				{
					if (components != null)
					{
						components.Dispose();
					}
					if (animationManager != null)
					{
						animationManager.Dispose();
						animationManager = null;
					}
					if (ctlVScrollBar != null)
					{
						ctlVScrollBar.Dispose();
						ctlVScrollBar = null;
					}
				}
			}
			catch (Exception e)
			{
				Debug.DebugLogException("rsUI", "ctlFeature_Network", "Dispose", string.Empty, e);
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		/// <summary>
		/// The button stays disabled with the cancelling text until the scan's finally block
		/// restores its label and enables it; with no adapter set, the call throws and is only
		/// logged.
		/// </summary>
		void cmdCancel_Click(object s, EventArgs c)
		{
			try
			{
				CancelScan = true;

				currentNetworkInterface.CancelScanning();
				cmdCancel.Text = LanguageManager.GetString("label_cancelling");
				
				cmdCancel.Enabled = false;
			}
			catch (Exception e)
			{
				Debug.DebugLogException("rsUI", "ctlFeature_Network", "cmdCancel_Click", string.Empty, e);
			}
		}

		private void ctlFeature_Network_Load(object s, EventArgs c)
		{
			try
			{
				// Sizing panelStart to the client area at the origin makes it cover the whole
				// page.
				panelStart.Size = ClientSize;
				panelStart.Location = new Point(0, 0);
				panelStart.Visible = true;

				// The adapter must be loaded before UpdateStartPanel, because Start is enabled
				// only when one exists.
				LoadNetworkInterface();
				UpdateStartPanel();
			}
			catch (Exception e)
			{
				Debug.DebugLogException("rsUI", "ctlFeature_Network", "ctlFeature_Network", string.Empty, e);
			}
		}

		/// <summary>
		/// An empty saved ID skips the search; the ID is matched case-insensitively, and the
		/// primary adapter is used when nothing is saved or nothing matches.
		/// </summary>
		void LoadNetworkInterface()
		{
			try
			{
				string tmpNetIntID = Settings.getSettingString("NetworkInterfaceID");
				if (tmpNetIntID.Length > 0)
				{
					foreach (NetworkInterface ni in NetworkInterface.getNetworkInterfaces())
					{
						if (ni.NetworkInterfaceID.Equals(tmpNetIntID.ToString(), StringComparison.OrdinalIgnoreCase))
						{
							currentNetworkInterface = ni;
							break;
						}
					}
				}
				if (currentNetworkInterface == null) currentNetworkInterface = NetworkInterface.getPrimaryNetworkInterface();
			}
			catch (Exception e)
			{
				Debug.DebugLogException("rsUI", "ctlFeature_Network", "Sense", "Loading network interface from saved configuration", e);
			}
		}

		/// <summary>
		/// Returns true only when the dialog ends with OK and an adapter, which is then saved and
		/// made current; cancel or an error keeps the current adapter and returns false.
		/// </summary>
		bool SelectNetworkInterface()
		{
			bool result = false;

			try
			{
				using (frmNetworkInterface frmni = new frmNetworkInterface())
				{
					if (frmni.ShowDialog(this.FindForm(), false, true, true) == DialogResult.OK)
					{
						if (frmni.NetworkInterface != null)
						{
							Settings.setSetting("NetworkInterfaceID", frmni.NetworkInterface.NetworkInterfaceID);
							currentNetworkInterface = frmni.NetworkInterface;

							result = true;
						}
					}
				}
			}
			catch (Exception e)
			{
				Debug.DebugLogException("rsUI", "ctlFeature_Network", "SelectNetworkInterface", string.Empty, e);
			}

			return result;
		}

		void cmdStart_Click(object s, EventArgs e)
		{
			try
			{
				// When not activated and the subscription or trial has expired, the subscription
				// dialog opens and no scan starts.
				if (!Common.License.IsActivated &&
					(Common.License.SubscriptionStatus == rsUtils.SubscriptionManager.SubscriptionStatuses.Expired ||
					 Common.License.SubscriptionStatus == rsUtils.SubscriptionManager.SubscriptionStatuses.TrialExpired))
				{
					frmMain.ShowSubscriptionDialog(FindForm(),
						Common.License.IsTrial ? "trial" : "",
						frmMain.Features.Network);
					return;
				}

				// The first sequence waits 50 ms, then fades the help icon's ForeColor to the
				// header colour over 100 ms.
				if (animationManager == null)
				{
					animationManager = new AnimationManager();
				}
				animationManager.RunSequence(
						new AnimationSequence(
							new DelayAnimation(new TimeSpan(0, 0, 0, 0, 50)),
							new PropertyAnimation("ForeColor", help, panelHeader.BackColor, new TimeSpan(0, 0, 0, 0, 100), new ColorAnimator()),
							new PropertyAnimation("Visible", panelStart, false)
						)
					);
				// Both sequences begin after the same 50 ms delay, so the fade of the help colour
				// and the 10-pixel slide of panelStart run side by side. The slide target comes
				// from panelStart.Top as it is at the click. Each sequence ends by hiding panelStart,
				// so the host list below shows.
				animationManager.RunSequence(
						new AnimationSequence(
							new DelayAnimation(new TimeSpan(0, 0, 0, 0, 50)),
							new PropertyAnimation("Top", panelStart, panelStart.Top + 10, new TimeSpan(0, 0, 0, 0, 300), new IntegerAnimator()),
							new PropertyAnimation("Visible", panelStart, false)
						)
					);
				// The bar is reset and the progress panel shown before the scan is queued, so the
				// bar starts empty.
				progressBar.Value = 0;
				this.progressBar.Visible = true;
				this.panelBottom.Visible = true;

				Sense();
			}
			catch (Exception er)
			{
				Debug.DebugLogException("rsUI", "ctlFeature_Network", "cmdStart_Click", string.Empty, er);
			}
		}

		void Sense()
		{
			WaitCallback callback = null;

			try
			{
				try
				{
					if (callback == null)
					{
						// callback is always null here, so each call wraps RunScanWorker in a new
						// WaitCallback.
						callback = new WaitCallback(RunScanWorker);
					}
					// RunScanWorker runs on a thread-pool thread, so anything it does to the
					// controls must be marshalled back to the UI thread.
					ThreadPool.QueueUserWorkItem(callback);
				}
				catch (Exception er)
				{
					// A failed queue is only logged; because scanning is set in finally, the flag
					// is set in that case too.
					Debug.DebugLogException("rsUI", "rsFeature_Network", "Sense", string.Empty, er);
				}
			}
			finally
			{
				// Sense returns as soon as the check is queued; the check itself (g0Xyt3TP10) clears
				// scanning and sets didscan when it ends.
				scanning = true;
			}
		}
		/// <summary>
		/// Key written by g0Xyt3TP10 after each scan and read by the constructor to show the
		/// last-check line.
		/// </summary>
		const string SettingLastNetworkCheck = "LastNetworkCheck";

		/// <summary>How long ago, in the largest whole unit (days, hours, minutes).</summary>
		static string TimeAgo(TimeSpan span) => string.Format(LanguageManager.GetText("network_timeago", "{0} ago"),
			span.TotalDays >= 1 ? (int)span.TotalDays + " d" : span.TotalHours >= 1 ? (int)span.TotalHours + " h" : Math.Max(1, (int)span.TotalMinutes) + " min");

		/// <summary>The start screen: the adapter chooser, and Start once there is an adapter to check.</summary>
		void UpdateStartPanel()
		{
			// The loading picture hides once the adapter chooser is updated; Start needs an
			// adapter and no running scan.
			UpdateStartSelect();
			pictLoading.Visible = false;
			cmdStart.Enabled = currentNetworkInterface != null && !scanning;
		}

		// The groups added to the host list, and the devices found.
		int ciqCHVAATj() { lock (indexLock) return _index; }
		/// <summary>
		/// g0Xyt3TP10 resets the index to 0 here at the start of each scan.
		/// </summary>
		void kIcCUrOU2O(int value) { lock (indexLock) _index = value; }
		/// <summary>
		/// Reads the count under the same lock that the host handler increments it under.
		/// </summary>
		int WhiCpaNEaQ() { lock (devicescountLock) return _devicescount; }

		/// <summary>
		/// The check (on a worker): lists this computer, the gateway and the devices the adapter finds, as they
		/// answer, then notes when it ran.
		/// </summary>
		void g0Xyt3TP10()
		{
			try
			{
				// Clearing the flag here keeps a cancel from an earlier run from hiding this run's
				// at-risk message.
				CancelScan = false;
				lock (devicescountLock) _devicescount = 0;
				kIcCUrOU2O(0);
				// Invoke blocks the worker until the UI thread has cleared the list and added the
				// three groups, so the groups exist before any host is reported.
				Invoke(new MethodInvoker(() =>
				{
					panelNetworkHosts.Controls.Clear();
					AddFirstHostGroup();
					AddSecondHostGroup();
					AddDevicesHostGroup();
					pictLoading.Visible = true;
					cmdCancel.Enabled = true;
				}));
				// SetProgess runs on the scanning thread; the bar update is posted with
				// BeginInvoke, so the scan never waits on the UI thread.
				NetworkInterface.NetworkHostScanProgressHandler progress = percent => { SetProgess(percent); BeginInvoke(new MethodInvoker(() => progressBar.Progress = percent)); };
				// Null hosts are skipped; for example this computer, the gateway and three other
				// devices leave the count at 3.
				NetworkInterface.NetworkHostScanEndHandler found = (address, host) =>
				{
					if (host == null) return;
					if (!host.IsLocalHost && !host.IsGatewayHost) lock (devicescountLock) _devicescount++;
					AddHost(host);
				};
				// Both handlers are attached only for this run and detached in finally, even if
				// scanNew throws, so a later scan does not receive doubled events.
				currentNetworkInterface.NetworkHostScanProgressEvent += progress;
				currentNetworkInterface.NetworkHostScanEndEvent += found;
				try { currentNetworkInterface.CancelScan = false; currentNetworkInterface.scanNew(); }
				finally
				{
					currentNetworkInterface.NetworkHostScanProgressEvent -= progress;
					currentNetworkInterface.NetworkHostScanEndEvent -= found;
				}
				// Saved once scanNew returns; the constructor shows it the next time the page
				// opens.
				Settings.setSetting(SettingLastNetworkCheck, DateTime.Now);
				Invoke(new MethodInvoker(() =>
				{
					// This computer goes under the first group, the gateway under the second.
					foreach (ctlNetworkHost row in panelNetworkHosts.Controls.OfType<ctlNetworkHost>().ToList())
						if (row.oNetworkHost.IsLocalHost) panelNetworkHosts.Controls.SetChildIndex(row, 1);
						else if (row.oNetworkHost.IsGatewayHost) panelNetworkHosts.Controls.SetChildIndex(row, 3);
					HideLoadingPicture();
					HideBottomPanel();
					UpdateDevicesGroupTitle();
					ShowDebugLink();
					// The at-risk message needs an uncancelled run and at least one host that
					// IsHostAtRisk flags.
					if (!CancelScan && currentNetworkInterface.NetworkHosts.Any(IsHostAtRisk)) ShowInfoMessage();
				}));
				ResortIPS();
			}
			finally
			{
				// Runs even if the scan throws, so Start can be enabled again; the button reset is
				// posted only while the control is not disposed.
				scanning = false;
				didscan = true;
				if (!IsDisposed) BeginInvoke(new MethodInvoker(() => { cmdCancel.Text = LanguageManager.GetString("label_cancel"); cmdCancel.Enabled = true; UpdateScrollBar(); }));
			}
		}

		#region Component Designer generated code
		/// <summary>
		/// panelStart is added first, so it sits at the front and covers the page; docking is laid
		/// out from the last-added control back, so panelBottom takes the bottom edge and
		/// panelHeader, the separator and the status line stack at the top before panel1 fills the
		/// rest.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.panelStart = new Reason.rsUICtls.BaseControls.Panel();
			this.pictureBox1 = new Reason.rsUICtls.BaseControls.PictureBox();
			this.lblStartHeader = new System.Windows.Forms.Label();
			this.lblStartSubHeader = new System.Windows.Forms.Label();
			this.helpStart = new Reason.rsUICtls.CommonControls.Help();
			this.lblStartLastScan = new System.Windows.Forms.Label();
			this.panelStartSelect = new Reason.rsUICtls.BaseControls.FlowLayoutPanel();
			this.lblStartSelect = new System.Windows.Forms.Label();
			this.lnkStartSelect = new Reason.rsUICtls.BaseControls.LinkLabel();
			this.cmdStart = new Reason.rsUICtls.BaseControls.Button();
			this.pictLoading = new Reason.rsUICtls.BaseControls.PictureBox();
			this.panelHeader = new Reason.rsUICtls.BaseControls.Panel();
			this.pictureBox2 = new Reason.rsUICtls.BaseControls.PictureBox();
			this.lblHeader = new System.Windows.Forms.Label();
			this.lblSubHeader = new System.Windows.Forms.Label();
			this.help = new Reason.rsUICtls.CommonControls.Help();
			this.panelHeaderSep = new Reason.rsUICtls.BaseControls.Panel();
			this.panelStatus = new Reason.rsUICtls.BaseControls.Panel();
			this.pictStatus = new Reason.rsUICtls.BaseControls.PictureBox();
			this.lblAlert = new System.Windows.Forms.Label();
			this.panel1 = new Reason.rsUICtls.BaseControls.Panel();
			this.panelNetworkHosts = new Reason.rsUICtls.BaseControls.FlowLayoutPanel();
			this.panelBottom = new Reason.rsUICtls.BaseControls.Panel();
			this.progressBar = new Reason.rsUICtls.BaseControls.ProgressBar();
			this.lblProgress = new System.Windows.Forms.Label();
			this.cmdCancel = new Reason.rsUICtls.BaseControls.Button();
			this.lnkDebug = new Reason.rsUICtls.BaseControls.LinkLabel();
			this.SuspendLayout();
			// panelStart: the start screen over the whole page until a check starts
			this.panelStart.Controls.AddRange(new System.Windows.Forms.Control[] { this.pictureBox1, this.lblStartHeader, this.lblStartSubHeader, this.helpStart, this.lblStartLastScan, this.panelStartSelect, this.cmdStart, this.pictLoading });
			this.panelStart.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.panelStart.Paint += new System.Windows.Forms.PaintEventHandler(this.panelStart_Paint);
			this.pictureBox1.Bounds = new Rectangle(40, 60, 64, 64);
			this.lblStartHeader.AutoSize = this.lblStartSubHeader.AutoSize = this.lblStartLastScan.AutoSize = this.lblStartSelect.AutoSize = this.lnkStartSelect.AutoSize = true;
			this.lblStartHeader.Location = new Point(120, 60);
			this.lblStartSubHeader.Location = new Point(122, 92);
			this.helpStart.Bounds = new Rectangle(560, 14, 20, 20);
			this.helpStart.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.lblStartLastScan.Location = new Point(122, 116);
			this.lblStartLastScan.Visible = false;
			this.panelStartSelect.Controls.Add(this.lblStartSelect);
			this.panelStartSelect.Controls.Add(this.lnkStartSelect);
			this.panelStartSelect.Bounds = new Rectangle(120, 140, 440, 22);
			this.panelStartSelect.WrapContents = false;
			this.panelStartSelect.Visible = false;
			this.lnkStartSelect.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkStartSelect_LinkClicked);
			this.cmdStart.Bounds = new Rectangle(122, 176, 160, 34);
			this.cmdStart.Click += new System.EventHandler(this.cmdStart_Click);
			this.pictLoading.Bounds = new Rectangle(300, 180, 24, 24);
			// panelHeader
			this.panelHeader.Controls.AddRange(new System.Windows.Forms.Control[] { this.pictureBox2, this.lblHeader, this.lblSubHeader, this.help });
			this.panelHeader.Dock = DockStyle.Top;
			this.panelHeader.Height = 64;
			this.pictureBox2.Bounds = new Rectangle(12, 12, 40, 40);
			this.lblHeader.AutoSize = this.lblSubHeader.AutoSize = true;
			this.lblHeader.Location = new Point(60, 10);
			this.lblSubHeader.Location = new Point(62, 38);
			this.help.Bounds = new Rectangle(560, 10, 20, 20);
			this.help.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.panelHeaderSep.Dock = DockStyle.Top;
			this.panelHeaderSep.Height = 1;
			// panelStatus: an alert line over the list
			this.panelStatus.Controls.Add(this.pictStatus);
			this.panelStatus.Controls.Add(this.lblAlert);
			this.panelStatus.Dock = DockStyle.Top;
			this.panelStatus.Height = 28;
			this.panelStatus.Visible = false;
			this.pictStatus.Bounds = new Rectangle(12, 6, 16, 16);
			this.lblAlert.AutoSize = true;
			this.lblAlert.Location = new Point(34, 7);
			// panel1: the hosts found (the scroll bar is attached in the constructor)
			this.panel1.Controls.Add(this.panelNetworkHosts);
			this.panel1.Dock = DockStyle.Fill;
			this.panelNetworkHosts.Dock = DockStyle.Fill;
			this.panelNetworkHosts.FlowDirection = FlowDirection.TopDown;
			this.panelNetworkHosts.WrapContents = false;
			this.panelNetworkHosts.AutoScroll = true;
			// panelBottom: the check's progress
			this.panelBottom.Controls.AddRange(new System.Windows.Forms.Control[] { this.progressBar, this.lblProgress, this.cmdCancel, this.lnkDebug });
			this.panelBottom.Dock = DockStyle.Bottom;
			this.panelBottom.Height = 52;
			this.panelBottom.Visible = false;
			this.progressBar.Bounds = new Rectangle(12, 30, 300, 8);
			this.lblProgress.AutoSize = true;
			this.lblProgress.Location = new Point(12, 8);
			this.cmdCancel.Bounds = new Rectangle(456, 10, 120, 32);
			this.cmdCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			this.lnkDebug.AutoSize = true;
			this.lnkDebug.Location = new Point(330, 20);
			this.lnkDebug.Text = "XML";
			this.lnkDebug.Visible = false;
			this.lnkDebug.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkDetail_LinkClicked);
			// ctlFeature_Network
			this.AutoScaleMode = AutoScaleMode.None;
			this.BackColor = Color.White;
			this.Controls.Add(this.panelStart);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panelStatus);
			this.Controls.Add(this.panelHeaderSep);
			this.Controls.Add(this.panelHeader);
			this.Controls.Add(this.panelBottom);
			this.Name = "ctlFeature_Network";
			this.Size = new Size(598, 459);
			this.Load += new System.EventHandler(this.ctlFeature_Network_Load);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
