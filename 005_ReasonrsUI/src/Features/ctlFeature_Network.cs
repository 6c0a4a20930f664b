using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using Reason.rsUtils;
using Reason.rsUICtls;
using Reason.rsUI.Network;

namespace Reason.rsUI.Features
{
	public partial class ctlFeature_Network : UserControl
	{
		AnimationManager animationManager;
		Reason.rsUICtls.BaseControls.VScrollBar ctlVScrollBar;

		bool didscan = false;
		bool scanning = false;
		bool CancelScan = false;

		NetworkInterface currentNetworkInterface;

		int _index;
		readonly object indexLock = new object();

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
					rsHack.Localization.GetLocalizedString("label_network_installation_steps_header");

				lblSubHeader.Font = FontTable.DefaultFont;
				lblSubHeader.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
				this.lblSubHeader.Text =
					rsHack.Localization.GetLocalizedString("label_network_installation_steps_subheader");

				lblProgress.Font = FontTable.DefaultFont;
				lblProgress.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
				lblProgress.Text = rsHack.Localization.GetLocalizedString("label_ninstall_percent_done");

				cmdCancel.Font = FontTable.DefaultFont;
				ColorTable.ApplySecondaryButton(cmdCancel);
				this.cmdCancel.Text = rsHack.Localization.GetLocalizedString("label_cancel");

				panelNetworkHosts.VerticalScroll.Visible = false;

				lblStartHeader.Font = FontTable.HeaderFont;
				lblStartHeader.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
				this.lblStartHeader.Text = rsHack.Localization.GetLocalizedString("label_network_installation_steps_header");

				lblStartSubHeader.Font = FontTable.DefaultFont;
				lblStartSubHeader.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
				this.lblStartSubHeader.Text = rsHack.Localization.GetLocalizedString("label_network_installation_steps_subheader");

				this.panelStart.BackColor = ColorTable.ColorPageBorderHighlight;

				cmdStart.Font = FontTable.BoldFont;
				ColorTable.ApplyPrimaryButton(cmdStart);
				this.cmdStart.Text = rsHack.Localization.GetLocalizedString("label_start_check");

				pictLoading.BackColor = ColorTable.ColorPageBorderHighlight;
				pictLoading.Visible = true;

				long lastNetworkCheck = runtimeData.LastNetworkCheck;
				// Only ticks strictly between DateTime.MinValue and now are shown. A zero, missing
				// or future timestamp leaves the last-scan label hidden.
				if (lastNetworkCheck > DateTime.MinValue.Ticks && lastNetworkCheck < DateTime.Now.Ticks)
				{
					string strlastscan;

					// Only English gets a relative "time ago" text. Other languages get the
					// absolute local date and time in the current culture's format.
					if (rsHack.Localization.CurrentLanguage == "en")
						strlastscan = new TimeSpan(DateTime.Now.Ticks - lastNetworkCheck).TimeAgo(true);
					else
						strlastscan = new DateTime(lastNetworkCheck).ToString();

					lblStartLastScan.Font = FontTable.DefaultFont;
					lblStartLastScan.ForeColor = ColorTable.ColorFaceOnWhiteLight;
					lblStartLastScan.Text = String.Format(
						rsHack.Localization.GetLocalizedString("network_lastscan"), strlastscan);
					lblStartLastScan.Visible = true;
				}

				// The custom scrollbar is added to panel1 and attached to the host list.
				// BringToFront keeps it drawn over the list, whose own vertical scrollbar is
				// hidden above.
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
		
		protected override void Dispose(bool disposing)
		{
			try
			{
				// Managed members are released only on an explicit Dispose. base.Dispose always
				// runs, even if releasing them throws.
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

		void cmdCancel_Click(object s, EventArgs c)
		{
			try
			{
				// The flag is set before StopScan so that code checking CancelScan sees the
				// request even if StopScan throws.
				CancelScan = true;

				currentNetworkInterface.StopScan();
				cmdCancel.Text = rsHack.Localization.GetLocalizedString("label_cancelling");
				
				// The button is disabled so the cancel cannot be sent twice while the scan winds
				// down.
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
				// panelStart is sized to the whole client area so that it covers the results view
				// until a scan starts.
				panelStart.Size = ClientSize;
				panelStart.Location = new Point(0, 0);
				panelStart.Visible = true;

				// The adapter has to be loaded before UpdateStartPanel so the start screen can
				// show it.
				LoadNetworkInterface();
				UpdateStartPanel();
			}
			catch (Exception e)
			{
				Debug.DebugLogException("rsUI", "ctlFeature_Network", "ctlFeature_Network", string.Empty, e);
			}
		}

		void LoadNetworkInterface()
		{
			try
			{
				string tmpNetIntID = (string)CommonSettings.Get("NetworkInterfaceID");
				// An empty saved ID skips the search. An ID that matches no current adapter also
				// falls through to the default adapter below.
				if (tmpNetIntID.Length > 0)
				{
					foreach (NetworkInterface ni in NetworkInterface.GetInterfaces())
					{
						// Adapter IDs are compared without regard to case.
						if (ni.NetworkInterfaceID.Equals(tmpNetIntID.ToString(), StringComparison.OrdinalIgnoreCase))
						{
							currentNetworkInterface = ni;
							break;
						}
					}
				}
				if (currentNetworkInterface == null) currentNetworkInterface = NetworkInterface.GetDefaultInterface();
			}
			catch (Exception e)
			{
				Debug.DebugLogException("rsUI", "ctlFeature_Network", "Sense", "Loading network interface from saved configuration", e);
			}
		}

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
							// The choice is saved only when the dialog returns OK with an adapter,
							// so cancelling keeps the earlier setting and the current adapter.
							CommonSettings.Set("NetworkInterfaceID", frmni.NetworkInterface.NetworkInterfaceID);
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
				// An activated licence skips the subscription check. Otherwise only Expired and
				// TrialExpired block the scan, and the dialog is opened in its trial form when the
				// licence is a trial.
				if (!Common.License.IsActivated &&
					(Common.License.SubscriptionStatus == rsUtils.SubscriptionManager.SubscriptionStatuses.Expired ||
					 Common.License.SubscriptionStatus == rsUtils.SubscriptionManager.SubscriptionStatuses.TrialExpired))
				{
					frmMain.ShowSubscriptionDialog(FindForm(),
						Common.License.IsTrial ? "trial" : "",
						frmMain.Features.Network);
					// Returning here leaves the panels, the progress bar and the scan untouched.
					return;
				}

				// The manager is created once, on the first start, and reused after that. Dispose
				// releases it.
				if (animationManager == null)
				{
					animationManager = new AnimationManager();
				}
				animationManager.RunSequence(
						new AnimationSequence(
							new DelayAnimation(new TimeSpan(0, 0, 0, 0, 50)),
							new PropertyAnimation("ForeColor", help, panelHeader.BackColor, new TimeSpan(0, 0, 0, 0, 100), new ColorAnimator()),
							new PropertyAnimation("Visible", panelStart, true)
						)
					);
				// Both sequences begin after the same 50 ms delay, so the fade of the help colour
				// and the 10-pixel slide of panelStart run side by side. The slide target comes
				// from panelStart.Top as it is at the click.
				animationManager.RunSequence(
						new AnimationSequence(
							new DelayAnimation(new TimeSpan(0, 0, 0, 0, 50)),
							new PropertyAnimation("Top", panelStart, panelStart.Top + 10, new TimeSpan(0, 0, 0, 0, 300), new IntegerAnimator()),
							new PropertyAnimation("Visible", panelStart, true)
						)
					);
				// The progress bar is reset before it is shown, so a second scan does not start at
				// the last scan's value.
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
					// callback is a fresh local set to null just above, so this check always
					// passes and a new delegate is built on every call.
					if (callback == null)
					{
						callback = new WaitCallback(SenseWorker);
					}
					// SenseWorker runs on a thread-pool thread, so anything it does to the
					// controls must be marshalled back to the UI thread.
					ThreadPool.QueueUserWorkItem(callback);
				}
				catch (Exception er)
				{
					Debug.DebugLogException("rsUI", "rsFeature_Network", "Sense", string.Empty, er);
				}
			}
			finally
			{
				// Sense returns as soon as SenseWorker is queued, so these flags are set while the
				// scan may still be running on the pool thread, and also when queuing failed.
				scanning = false;
				didscan = true;
			}
		}
	}
}
