/*
 * Runs an optimizer scan in the background and shows it in two stacked panels: a blue scan panel
 * with a five-step progress strip and a spinning status circle, then a white results panel. On
 * load, initScan resets state, subscribes to OptimizerManager progress events and queues
 * ScanThread on the thread pool. ScanThread advances CurrentStage, asks the UI thread to repaint
 * the strip, and lets two OptimizerManager calls fill ScanOptimizerItems. Progress percentages
 * reach the label only through updateScanStatusDetails, which marshals onto the UI thread. When
 * the scan ends, showStatistics runs on the UI thread and swaps the scan panel for the results
 * panel.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Symetra.rsEngine;
using Symetra.rsEngine.Utilities;
using Symetra.rsUI.Properties;
using Timer=System.Windows.Forms.Timer;

namespace Symetra.rsUI.Features
{
	public partial class ctlFeature_Optmizer : UserControl
	{
		/// <summary>
		/// Items found by the scan; initScan replaces the list and ScanThread passes it by
		/// reference to the OptimizerManager calls that fill it.
		/// </summary>
		List<OptimizerManager.OptimzerItem>		ScanOptimizerItems;
		bool													ScanRunning							= false;
		bool													Cleaning									= false;
		bool													ScanPaused								= false;
		/// <summary>
		/// Highest percent shown so far, used by updateScanStatusDetails to drop lower values; the
		/// same field is also passed by reference to the OptimizerManager scan calls.
		/// </summary>
		int														LastScanPercent						= 0;
		/// <summary>
		/// Step reached in the progress strip, from 0 to 5; written on the worker thread and read
		/// by panelScan_Paint on the UI thread.
		/// </summary>
		int														CurrentStage							= 0;

		/// <summary>
		/// Spinner state: the timer rotates the arc start angle, which begins at -90 degrees
		/// (straight up), and the arc is drawn only after the first tick sets
		/// showScanStatusSpinner.
		/// </summary>
		Timer													timerScanStatusSpinner				= null;
		float													angleScanStatusSpinner				= -90.0f;
		bool													showScanStatusSpinner				= false;

		public ctlFeature_Optmizer()
		{
			try
			{
				// Set before the child controls are created so the owner-drawn panels repaint
				// without flicker.
				this.DoubleBuffered												= true;

				InitializeComponent();

				// The rest of the constructor restyles the designer's controls with fonts and
				// colors from the shared resource manager and color table.
				Font																	= Program.oResourceManager.getFontRegular();

				lblScanStatusDetails.Font										= Program.oResourceManager.getFontStatus();
				lblScanStatusDetails.ForeColor								= rsUICtls.ColorTable.ColorFaceStatusCircleDefault;
				lblScanStatusPercent.Font										= Program.oResourceManager.getFontStatus();
				lblScanStatusPercent.ForeColor								= rsUICtls.ColorTable.ColorFaceStatusCircleDefault;

				separatorNavRight.BackColor									= rsUICtls.ColorTable.ColorSeparatorDefault;

				lblHeader.Font														= Program.oResourceManager.getFontHeader();
				lblHeader.ForeColor												= rsUICtls.ColorTable.ColorFaceOnWhiteDefault;
				lblHeaderSub.Font													= Program.oResourceManager.getFontRegular();
				lblHeaderSub.ForeColor											= rsUICtls.ColorTable.ColorFaceOnWhiteMedium;

				cmdClean.Font														= Program.oResourceManager.getFontHeader();
				cmdClean.setButtonOK();

				lblPostMemory.Font												= Program.oResourceManager.getFontRegular();
				lblPostMemory.ForeColor											= rsUICtls.ColorTable.ColorFaceOnWhiteDefault;
				lblPostMemoryDetail.Font										= Program.oResourceManager.getFontRegular();
				lblPostMemoryDetail.ForeColor									= rsUICtls.ColorTable.ColorFaceOnWhiteLight;
				lblPostPrograms.Font												= Program.oResourceManager.getFontRegular();
				lblPostPrograms.ForeColor										= rsUICtls.ColorTable.ColorFaceOnWhiteDefault;
				lblPostProgramsDetail.Font										= Program.oResourceManager.getFontRegular();
				lblPostProgramsDetail.ForeColor								= rsUICtls.ColorTable.ColorFaceOnWhiteLight;
				lblPostJunkFiles.Font											= Program.oResourceManager.getFontRegular();
				lblPostJunkFiles.ForeColor										= rsUICtls.ColorTable.ColorFaceOnWhiteDefault;
				lblPostJunkFilesDetail.Font									= Program.oResourceManager.getFontRegular();
				lblPostJunkFilesDetail.ForeColor								= rsUICtls.ColorTable.ColorFaceOnWhiteLight;
				lblPostErrors.Font												= Program.oResourceManager.getFontRegular();
				lblPostErrors.ForeColor											= rsUICtls.ColorTable.ColorFaceOnWhiteDefault;
				lblPostErrorsDetail.Font										= Program.oResourceManager.getFontRegular();
				lblPostErrorsDetail.ForeColor									= rsUICtls.ColorTable.ColorFaceOnWhiteLight;
				lblPostSettings.Font												= Program.oResourceManager.getFontRegular();
				lblPostSettings.ForeColor										= rsUICtls.ColorTable.ColorFaceOnWhiteDefault;
				lblPostSettingsDetail.Font										= Program.oResourceManager.getFontRegular();
				lblPostSettingsDetail.ForeColor								= rsUICtls.ColorTable.ColorFaceOnWhiteLight;

				lnkDetails.Font													= Program.oResourceManager.getFontRegular();
				lnkDetails.ForeColor												= rsUICtls.ColorTable.ColorButtonOKBackDefault;
				lnkDetails.ActiveLinkColor										= rsUICtls.ColorTable.ColorButtonOKBackDefault;
				lnkDetails.LinkColor												= rsUICtls.ColorTable.ColorButtonOKBackDefault;

				// Both panels are stacked at the origin at the full control size and anchored on
				// all sides, so they resize with the control; only the scan panel starts visible.
				panelScan.Location												= new Point(0, 0);
				panelScan.Size														= Size;
				panelScan.Anchor													= AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
				panelScan.Visible													= true;

				panelScanPost.Location											= new Point(0, 0);
				panelScanPost.Size												= Size;
				panelScanPost.Anchor												= AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
				panelScanPost.Visible											= false;
			}
			catch (Exception ex)
			{
				// Construction errors are logged rather than thrown, so a styling failure still
				// leaves a usable control.
				LogManager.logError(SETTINGS.PRODUCT_NAME, GetType().Name, GetType().Name, ex.Message, ex);
			}
		}

		protected override void Dispose(bool disposing)
		{
			try
			{ 
				if (disposing && (components != null))
				{
					components.Dispose();
				}
			}
			catch (Exception ex)
			{
				LogManager.logError(SETTINGS.PRODUCT_NAME, GetType().Name, ".Dispose.", ex.Message, ex);
			}
			finally
			{
				// Runs in finally so the base class is disposed even if disposing the components
				// fails.
				base.Dispose(disposing);
			}
		}

		/// <summary>
		/// Wired to the Load event, so the scan starts only once the control is loaded, not in the
		/// constructor.
		/// </summary>
		void ctlFeature_Optimizer_Load(object sender, EventArgs e)
		{
			initScan();
		}

		/// <summary>
		/// Resets the scan state and flags, prepares the scan panel, starts the spinner, then
		/// starts the scan. The subscription is added before the work item is queued, so no
		/// progress event from the worker is missed.
		/// </summary>
		void initScan()
		{
			ScanRunning																= false;
			Cleaning    															= false;
			ScanPaused																= false;
			LastScanPercent															= 0;

			ScanOptimizerItems														= new List<OptimizerManager.OptimzerItem>();
			
			lblScanStatusDetails.Text											= "Scanning".ToUpper();
			lblScanStatusPercent.Text											= "0%";
			
			panelScanStatus.Visible												= true;

			startScanStatusSpinner();

			panelScan.Visible														= true;
			panelScanPost.Visible													= false;

			OptimizerManager.DetailEvent											+= new OptimizerManager.DetailEventHandler(OptimizerManager_DetailEventHandler);
			
			ThreadPool.QueueUserWorkItem(ScanThread);
		}

		/// <summary>
		/// Raised by OptimizerManager, presumably on the worker thread; only the percent is used
		/// and the detail text is ignored.
		/// </summary>
		void OptimizerManager_DetailEventHandler(string detail, int percent)
		{
			updateScanStatusDetails(percent);
		}

		/// <summary>
		/// Builds the results view on the UI thread after the scan. The detail labels keep their
		/// designer text and get a suffix, so one memory item yields "100% Steady! - 1 memory
		/// suppression window found." and three yield "...3 memory suppression windows found.". The
		/// programs, errors and settings badges are hidden in both branches.
		/// </summary>
		void showStatistics()	
		{
			htmlPostSummary.Text = Program.oResourceManager.getHTMLText(string.Concat(
				Program.oResourceManager.getString(75), 
				": ", 
				ScanOptimizerItems.Count.ToString(), 
				" items found that can be cleaned."), "", rsUICtls.ColorTable.HTMLFaceOnWhiteDefault, false);

			if (ScanOptimizerItems.Count > 0)
			{
				if (ScanOptimizerItems.Count(a => a.ItemType == OptimizerManager.OptimzerItem.ItemTypes.MemorySupress) > 0)
				{
					pictMemoryError.Visible = true;

					lblPostMemoryDetail.Text = string.Concat(
						lblPostMemoryDetail.Text,
						" - ",
						ScanOptimizerItems.Count(a => a.ItemType == OptimizerManager.OptimzerItem.ItemTypes.MemorySupress).ToString(),
						" memory suppression window",
						(ScanOptimizerItems.Count(a => a.ItemType == OptimizerManager.OptimzerItem.ItemTypes.MemorySupress) > 1 ? "s" : string.Empty),
						" found.");
				}
				else
				{
					pictMemoryError.Visible = false;
				}

				pictProgramsError.Visible = false;

				// Junk files and junk folders are summed together. For example, files of 4,000,000
				// and 6,000,000 plus a folder of 500,000 give 10,500,000, which exceeds 9000000,
				// so the badge shows and the formatted size is appended.
				if (ScanOptimizerItems.Count(a => a.ItemType == OptimizerManager.OptimzerItem.ItemTypes.JunkFile) > 0
						|| ScanOptimizerItems.Count(a => a.ItemType == OptimizerManager.OptimzerItem.ItemTypes.JunkFolder) > 0)
				{
					long	TotalJunkFileSize = 0;
					foreach (OptimizerManager.OptimzerItem oItem in ScanOptimizerItems.FindAll(a => a.ItemType == OptimizerManager.OptimzerItem.ItemTypes.JunkFile))
					{
						TotalJunkFileSize += oItem.ItemLong;
					}

					foreach (OptimizerManager.OptimzerItem oItem in ScanOptimizerItems.FindAll(a => a.ItemType == OptimizerManager.OptimzerItem.ItemTypes.JunkFolder))
					{
						TotalJunkFileSize += oItem.ItemLong;
					}

					if (TotalJunkFileSize > 9000000)
					{
						pictJunkFilesError.Visible = true;
					}
					else
					{
						pictJunkFilesError.Visible = false;
					}

					// The size suffix is added only when the total is above zero, so items whose
					// sizes are all zero leave the label unchanged.
					lblPostJunkFilesDetail.Text										= string.Concat(lblPostJunkFilesDetail.Text, TotalJunkFileSize > 0 ? " - " + StringUtils.FormatBytes(TotalJunkFileSize) + " items can be cleaned." : "");
				}
				else
				{
					pictJunkFilesError.Visible = false;
				}

				pictErrorsError.Visible = false;
				pictSettingsError.Visible = false;
			}
			else
			{
				pictMemoryError.Visible = false;
				pictProgramsError.Visible = false;
				pictMemoryError.Visible = false;
				pictErrorsError.Visible = false;
				pictSettingsError.Visible = false;
			}

			// Swapping visibility here is what moves the user from the scan view to the results
			// view.
			panelScan.Visible = false;
			panelScanPost.Visible = true;
		}
		
		void lnkDetails_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
		}

		/// <summary>
		/// The designer wires this to the Clean button's Click event; it acts only when the
		/// subscription status is NotLicensed.
		/// </summary>
		void Launcher_RefSubscriptionChanged(object sender, EventArgs e)
		{
			switch (SubscriptionManager.getSubscriptionStatus())
			{
				case SubscriptionManager.SubscriptionStatuses.NotLicensed:
					showNotLicensed();
				break;
			}
		}

		void showNotLicensed()
		{
		}
		
		/// <summary>
		/// Can be called from any thread. A percent is accepted only if it is above 0, at least
		/// LastScanPercent and at most 100. With LastScanPercent at 40, a value of 35 is dropped
		/// and 55 is shown. Accepted values are copied into the closure before BeginInvoke queues
		/// the label update on the UI thread without blocking the caller.
		/// </summary>
		void updateScanStatusDetails(int aPercent)
		{
			try
			{
				MethodInvoker updateScanStatusDetails							= null;

				if (aPercent > 0)
				{
					int newPercent = aPercent;
					if (newPercent >= LastScanPercent && newPercent <= 100)
					{
						LastScanPercent										= newPercent;
						
						updateScanStatusDetails								= delegate ()
						{ 
							lblScanStatusPercent.Text				= String.Concat(newPercent.ToString(), "%"); 
						};
					}
				}

				// Nothing is queued when no percent was accepted or the control is already
				// disposed.
				if (!IsDisposed && updateScanStatusDetails != null)
				{
					lblScanStatusPercent.BeginInvoke(updateScanStatusDetails);
				}
			}
			catch (Exception ex)
			{
				LogManager.logError(SETTINGS.PRODUCT_NAME, GetType().Name, ".updateScanStatus (1).", ex.Message, ex);
			}
		}

		/// <summary>
		/// A Windows Forms timer ticks on the UI thread, so the tick handler may touch controls
		/// directly. At 50 ms per tick and 10 degrees per tick, one turn takes 36 ticks, which is
		/// 1.8 seconds.
		/// </summary>
		void startScanStatusSpinner()
		{
			try
			{
				timerScanStatusSpinner											= new Timer();
				timerScanStatusSpinner.Tick									+= new EventHandler(timerScanStatusSpinner_Tick);
				timerScanStatusSpinner.Interval								= 50;
				timerScanStatusSpinner.Start();
			}
			catch (Exception ex)
			{
				LogManager.logError(SETTINGS.PRODUCT_NAME, GetType().Name, ".startScanStatusSpinner.", ex.Message, ex);
			}
		}

		/// <summary>
		/// The null check and the reset to null make repeated calls harmless.
		/// </summary>
		void stopScanStatusSpinner()
		{
			try
			{
				if (timerScanStatusSpinner != null)
				{
					timerScanStatusSpinner.Stop();
					timerScanStatusSpinner.Tick								-= new EventHandler(timerScanStatusSpinner_Tick);
					timerScanStatusSpinner.Dispose();
					timerScanStatusSpinner										= null;
				}
			}
			catch (Exception ex)
			{
				LogManager.logError(SETTINGS.PRODUCT_NAME, GetType().Name, ".stopScanStatusSpinner.", ex.Message, ex);
			}
		}

		/// <summary>
		/// Delegate type used to Invoke showStatistics from the worker thread.
		/// </summary>
		private delegate void								DelegateScanComplete();

		/// <summary>
		/// Runs on a thread-pool thread. Each stage sets CurrentStage and then queues a
		/// panelScan.Refresh on the UI thread, so the strip repaints with the new step. The real
		/// work is the memory scan after stage 1 and the junk-file scan after stage 3; the sleeps
		/// space out the visible steps.
		/// </summary>
		void ScanThread(object state)
		{
			MethodInvoker									oMethodInvokerAddConsoleDetails			= null;
			MethodInvoker									oMethodInvokerAddConsoleDetails2		= null;
			MethodInvoker									oMethodInvokerAddConsoleDetails3		= null;
			MethodInvoker									oMethodInvokerAddConsoleDetails4		= null;
			MethodInvoker									oMethodInvokerAddConsoleDetails5		= null;

			try
			{
				ScanRunning																= true;

				Thread.Sleep(200);

				// Shows 1% straight away so the label leaves 0% before the first manager call
				// reports progress.
				updateScanStatusDetails(1);

				CurrentStage															= 1;
				if (!IsDisposed)
				{
					panelScan.BeginInvoke
					(
						oMethodInvokerAddConsoleDetails								= delegate ()
						{ 
							panelScan.Refresh();
						}
					);
				}

				OptimizerManager.GetCleanMemoryItems(ref ScanOptimizerItems, ref LastScanPercent);
				Thread.Sleep(200);

				CurrentStage															= 2;
				if (!IsDisposed)
				{
					panelScan.BeginInvoke
					(
						oMethodInvokerAddConsoleDetails2							= delegate ()
						{ 
							panelScan.Refresh();
						}
					);
				}

				Thread.Sleep(200);

				CurrentStage															= 3;
				if (!IsDisposed)
				{
					panelScan.BeginInvoke
					(
						oMethodInvokerAddConsoleDetails3							= delegate ()
						{ 
							panelScan.Refresh();
						}
					);
				}

				OptimizerManager.GetJunkFileItems(ref ScanOptimizerItems, ref LastScanPercent);
				Thread.Sleep(200);

				CurrentStage															= 4;
				if (!IsDisposed)
				{
					panelScan.BeginInvoke
					(
						oMethodInvokerAddConsoleDetails4							= delegate ()
						{ 
							panelScan.Refresh();
						}
					);
				}

				Thread.Sleep(200);

				CurrentStage															= 5;
				if (!IsDisposed)
				{
					panelScan.BeginInvoke
					(
						oMethodInvokerAddConsoleDetails5							= delegate ()
						{ 
							panelScan.Refresh();
						}
					);
				}

				Thread.Sleep(500);
			}
			catch (Exception ex)
			{
				// Errors from any stage are logged, and the finally block still shows whatever
				// items were collected.
				LogManager.logError(SETTINGS.PRODUCT_NAME, GetType().Name, ".initScan.", ex.Message, ex);
			}
			finally
			{
				//REMOVE DELEGATE
				OptimizerManager.DetailEvent											-= new OptimizerManager.DetailEventHandler(OptimizerManager_DetailEventHandler);

				ScanRunning																= false;
				
				if (!IsDisposed)
				{
					// Invoke blocks this pool thread until showStatistics has finished on the UI
					// thread. The IsDisposed check avoids marshalling to a control that has been
					// torn down.
					Invoke(new DelegateScanComplete(showStatistics));
				}
			}
		}

		/// <summary>
		/// Paints a horizontal gradient over the whole client area; drawing errors are swallowed so
		/// a paint failure cannot crash the UI.
		/// </summary>
		void ctlFeature_Optmizer_Paint(object sender, PaintEventArgs e)
		{
			try
			{
				using (LinearGradientBrush backBrush = new LinearGradientBrush(ClientRectangle, rsUICtls.ColorTable.ColorGradientBodyBackStartDefault, rsUICtls.ColorTable.ColorGradientBodyBackEndDefault, LinearGradientMode.Horizontal))
				{
					e.Graphics.FillRectangle(backBrush, ClientRectangle);
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Wired to the scan panel, the status circle, its labels, the scanner image and the
		/// control itself. A press on any of them releases capture and sends the same message to
		/// the parent form's handle. Failures, including a missing ParentForm, are swallowed.
		/// </summary>
		void lblScanStatusPercent_MouseDown(object sender, MouseEventArgs e)
		{
			try
			{
				NativeMethods.ReleaseCapture();

				NativeMethods.SendMessage(ParentForm.Handle, 0xA1, (IntPtr)2, IntPtr.Zero);
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// The first tick turns the arc on. While ScanPaused is true the angle is frozen and no
		/// repaint is requested.
		/// </summary>
		void timerScanStatusSpinner_Tick(object sender, EventArgs e)
		{
			try
			{
				showScanStatusSpinner											= true;

				if(ScanPaused == false)
				{
					angleScanStatusSpinner += 10.0f;

					panelScanStatus.Invalidate();
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Draws the 208-pixel status circle in three layers: a 206-pixel outer disc, a 176-pixel
		/// inner disc inset 15 more, and an 80-degree arc on a 190-pixel ring between them,
		/// starting at the current spinner angle.
		/// </summary>
		void ctlFeature_Optmizer_Scan_Status_Paint(object sender, PaintEventArgs e)
		{
			try
			{
				e.Graphics.SmoothingMode									= SmoothingMode.AntiAlias;

				Rectangle rect = new Rectangle(0, 0, panelScanStatus.Width, panelScanStatus.Height);
				rect.Inflate(-1, -1);
				using (SolidBrush brush = new SolidBrush(rsUICtls.ColorTable.ColorStatusCircleOuterDefault))
				{
					e.Graphics.FillEllipse(brush, rect);
				}

				Rectangle rect2 = rect;
				rect2.Inflate(-15, -15);
				using (SolidBrush brush = new SolidBrush(rsUICtls.ColorTable.ColorStatusCircleInnerDefault))
				{
					e.Graphics.FillEllipse(brush, rect2);
				}

				if (showScanStatusSpinner)
				{
					Rectangle rect3 = rect;
					rect3.Inflate(-8, -8);
					using (Pen pen = new Pen(rsUICtls.ColorTable.ColorStatusCircleArcDefault, 2.0f))
					{
						e.Graphics.DrawArc(pen, rect3, angleScanStatusSpinner, 80.0f);
					}
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Draws the gradient and then the five-step strip. Each circle is 50 wide and 140 apart,
		/// so the strip spans 4*140+50=610, centred using 620. At a width of 780 the circles start
		/// at X=80, 220, 360, 500 and 640. Connectors run at y=60, the circles' vertical centre
		/// (35+25).
		/// </summary>
		void panelScan_Paint(object sender, PaintEventArgs e)
		{
			try
			{
				using (LinearGradientBrush backBrush = new LinearGradientBrush(panelScan.ClientRectangle, rsUICtls.ColorTable.ColorGradientBodyBackStartDefault, rsUICtls.ColorTable.ColorGradientBodyBackEndDefault, LinearGradientMode.Horizontal))
				{
					e.Graphics.FillRectangle(backBrush, panelScan.ClientRectangle);
				}

				e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

				int iStatusPicStop			= 35;
				int iStatusPicLine			= iStatusPicStop + 25;
				
				Color offColor				= Color.FromArgb(63, 127, 194);
				Color onColor				= Color.FromArgb(255, 255, 255);
				
				using (Pen line1Stop = new Pen(offColor, 3.0f))
				using (Pen line2Stop = new Pen(onColor, 3.0f))
				using (SolidBrush dot1 = new SolidBrush(offColor))
				using (SolidBrush dot2 = new SolidBrush(onColor))
				{
					const int w = 50;
					const int s = 140;
					Rectangle rect1 = new Rectangle((panelScan.Width - 620) / 2, iStatusPicStop, w, w);
					Rectangle rect2 = new Rectangle(rect1.X + s, iStatusPicStop, w, w);
					Rectangle rect3 = new Rectangle(rect2.X + s, iStatusPicStop, w, w);
					Rectangle rect4 = new Rectangle(rect3.X + s, iStatusPicStop, w, w);
					Rectangle rect5 = new Rectangle(rect4.X + s, iStatusPicStop, w, w);

					// 1
					e.Graphics.DrawLine(CurrentStage > 1 ? line2Stop : line1Stop, rect1.Right, iStatusPicLine, rect2.Left, iStatusPicLine);
					e.Graphics.DrawEllipse(CurrentStage >= 1 ? line2Stop : line1Stop, rect1);
					e.Graphics.DrawImage(Program.oResourceManager.getImage(CurrentStage >= 1 ? "ok-32x32" : "circle-empty-32x32"), new Rectangle(rect1.Left + 13, rect1.Top + 12, 26, 26));

					// 2
					e.Graphics.DrawLine(CurrentStage > 2 ? line2Stop : line1Stop, rect2.Right, iStatusPicLine, rect3.Left, iStatusPicLine);
					e.Graphics.DrawEllipse(CurrentStage >= 2 ? line2Stop : line1Stop, rect2);
					e.Graphics.DrawImage(Program.oResourceManager.getImage(CurrentStage >= 2 ? "ok-32x32" : "circle-empty-32x32"), new Rectangle(rect2.Left + 12, rect2.Top + 12, 26, 26));

					// 3
					e.Graphics.DrawLine(CurrentStage > 3 ? line2Stop : line1Stop, rect3.Right, iStatusPicLine, rect4.Left, iStatusPicLine);
					e.Graphics.DrawEllipse(CurrentStage >= 3 ? line2Stop : line1Stop, rect3);
					e.Graphics.DrawImage(Program.oResourceManager.getImage(CurrentStage >= 3 ? "ok-32x32" : "circle-empty-32x32"), new Rectangle(rect3.Left + 14, rect3.Top + 12, 26, 26));

					// 4
					e.Graphics.DrawLine(CurrentStage > 4 ? line2Stop : line1Stop, rect4.Right, iStatusPicLine, rect5.Left, iStatusPicLine);
					e.Graphics.DrawEllipse(CurrentStage >= 4 ? line2Stop : line1Stop, rect4);
					e.Graphics.DrawImage(Program.oResourceManager.getImage(CurrentStage >= 4 ? "ok-32x32" : "circle-empty-32x32"), new Rectangle(rect4.Left + 12, rect4.Top + 12, 26, 26));

					// 5
					e.Graphics.DrawEllipse(CurrentStage >= 5 ? line2Stop : line1Stop, rect5);
					e.Graphics.DrawImage(Program.oResourceManager.getImage(CurrentStage >= 5 ? "ok-32x32" : "circle-empty-32x32"), new Rectangle(rect5.Left + 12, rect5.Top + 12, 26, 26));

					// Print Text
					e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
					using (StringFormat format = new StringFormat())
					{
						format.Alignment = StringAlignment.Center;
						format.LineAlignment = StringAlignment.Center;
						format.FormatFlags = StringFormatFlags.NoWrap;

						// Captions are centred in a 90-wide box that starts 20 left of each
						// 50-wide circle, which puts them under the circle's centre; they use the
						// same on and off colors as the circles.
						e.Graphics.DrawString("Start", this.Font, this.CurrentStage >= 1 ? dot2 : dot1, new RectangleF(rect1.Left - 20, rect1.Bottom + 6, 90, 18), format);
						e.Graphics.DrawString("Registry", this.Font, this.CurrentStage >= 2 ? dot2 : dot1, new RectangleF(rect2.Left - 20, rect2.Bottom + 6, 90, 18), format);
						e.Graphics.DrawString("Processes", this.Font, this.CurrentStage >= 3 ? dot2 : dot1, new RectangleF(rect3.Left - 20, rect3.Bottom + 6, 90, 18), format);
						e.Graphics.DrawString("System", this.Font, this.CurrentStage >= 4 ? dot2 : dot1, new RectangleF(rect4.Left - 20, rect4.Bottom + 6, 90, 18), format);
						e.Graphics.DrawString("Clean", this.Font, this.CurrentStage >= 5 ? dot2 : dot1, new RectangleF(rect5.Left - 20, rect5.Bottom + 6, 90, 18), format);
					}
				}
			}
			catch (Exception)
			{
			}
		}
	}
}
