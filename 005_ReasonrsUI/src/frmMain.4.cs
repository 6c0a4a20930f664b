/*
 * Handles events of the main window. The file handlers take one path from an open-file dialog,
 * check that it exists, and then start a scan, a scan plus submission for analysis, or a manual
 * scan. Other handlers open modal forms for subscription expiry and the pre-uninstall steps, or
 * rewrite subscription settings and refresh. The mouse handlers set headermorehovered and
 * headermoredown and then invalidate btnHeaderMore, so btnHeaderMore_Paint picks the line color
 * from those flags on the next repaint.
 */
using Reason.rsEngine;
using Reason.rsUI.BaseControls;
using Reason.rsUI.Managers;
using Reason.rsUICtls;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.IO;
using System;
using System.Drawing;

namespace Reason.rsUI
{
	internal partial class frmMain : frmBase
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SimulateExpiredSubscriptionClick(object a, EventArgs c)
		{
			// Five stored settings are removed before the trial end is set and new values are
			// written, so only values from this handler reach RefreshSubscription.
			DeleteSetting("");
			DeleteSetting("");
			DeleteSetting("");
			DeleteSetting("");
			DeleteSetting("");
			rsUtils.SubscriptionManager.setTrialEnd();
			// The value is the machine GUID followed by the MD5 hash of that same GUID.
			Settings.setSetting("", "" + rsUtils.SubscriptionManager.getMachineGUID() + rsEngine.Utilities.StringUtils.createMD5Hash(rsUtils.SubscriptionManager.getMachineGUID()));
			// These two dates lie one and two years before now, and both are stored encrypted.
			Settings.setSetting("", EncryptString(DateTime.Now.AddYears(-1).ToString()));
			Settings.setSetting("", EncryptString(DateTime.Now.AddYears(-2).ToString()));
			RefreshSubscription();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OpenFileClick(object a, EventArgs c)
		{
			// This stays empty when the dialog is cancelled, and the length check below treats
			// that as no selection.
			var Filename = "";
			using (var OpenFileDialog1 = new OpenFileDialog())
			{
				OpenFileDialog1.Multiselect = true;
				OpenFileDialog1.CheckFileExists = false;
				if (OpenFileDialog1.ShowDialog(this) == DialogResult.OK)
				{
					Filename = OpenFileDialog1.FileName;
				}
			}
			// With CheckFileExists off, the dialog can return a typed path that does not exist, so
			// File.Exists is checked here. With Multiselect on, FileName holds only the first
			// selected file.
			if (Filename.Length <= 0 || !File.Exists(Filename))
			{
				MessageBox.Show(this, "No files have been selected.", "Submit for Analysis", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
				return;
			}
			StartFileScan(Features.Home, Filename, true);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SubmitFileClick(object a, EventArgs c)
		{
			var Filename = "";
			using (var OpenFileDialog1 = new OpenFileDialog())
			{
				OpenFileDialog1.Multiselect = true;
				OpenFileDialog1.CheckFileExists = false;
				if (OpenFileDialog1.ShowDialog(this) == DialogResult.OK)
				{
					Filename = OpenFileDialog1.FileName;
				}
			}
			if (Filename.Length <= 0 || !File.Exists(Filename))
			{
				MessageBox.Show(this, "No files have been selected.", "Submit for Analysis", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
				return;
			}

			// The file is scanned with the FileWatch source before it is submitted.
			FileScanManager.scanFile(Filename, true, false, rsEngine.FileScanManager.ScanFileSources.FileWatch);
			var FileObject1 = new FileObject(Filename);
			// The FileSubmitted protection event is raised only when the submission succeeds, and
			// only after the success message.
			if (!FileObject1.TrySubmitForAnalysis(true, false))
			{
				MessageBox.Show(this, "The submission failed. Please retry later.", "Submit for Analysis", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
				return;
			}
			else
			{
				MessageBox.Show(this, "The program, document, or file has been successfully submitted for analysis.", "Submit for Analysis", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
				Program.ProtectionManager_DetectionEvent(rsEngine.ProtectionManager.ProtectionEvents.FileSubmitted, Filename, false);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ScanFileClick(object a, EventArgs c)
		{
			var Filename = "";
			var PerformanceModeSet = false;
			// When performance mode is off, the user must answer Yes first. Any other answer
			// returns before the file dialog opens.
			if (!IsPerformanceMode())
			{
				if (MessageBox.Show(this, "The program, document, or file has been successfully submitted for analysis. Quarantine file?", "Submit for Analysis", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
				{
					return;
				}
				// This records that this handler turned performance mode on. Mode that was already
				// on is then left on at the end.
				PerformanceModeSet = true;
				SetPerformanceMode(true);
			}
			using (var OpenFileDialog1 = new OpenFileDialog())
			{
				OpenFileDialog1.Multiselect = true;
				OpenFileDialog1.CheckFileExists = false;
				if (OpenFileDialog1.ShowDialog(this) == DialogResult.OK)
				{
					Filename = OpenFileDialog1.FileName;
				}
			}
			if (Filename.Length <= 0 || !File.Exists(Filename))
			{
				MessageBox.Show(this, "No files have been selected.", "Submit for Analysis", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
			}
			else
			{
				FileScanManager.scanFile(Filename, true, true, rsEngine.FileScanManager.ScanFileSources.Manual);
			}
			// This runs whether or not a file was picked, so mode is restored on both paths.
			if (PerformanceModeSet)
			{
				SetPerformanceMode(false);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ShowRegisteredExpiredClick(object a, EventArgs c)
		{
			// The using block disposes the form after ShowForm returns.
			using (var frmRegisteredExpired1 = new frmRegisteredExpired())
			{
				ShowForm(frmRegisteredExpired1, this, true, true, true);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ClearBreadCrumbClick(object a, System.EventArgs c)
		{
			// An empty text with Features.None resets the feature breadcrumb.
			SetFeatureBreadCrumb(this, "", Features.None);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void PreUninstallPreScanClick(object a, EventArgs c)
		{
			// The three pre-uninstall handlers differ only in the action passed to the form.
			using (var frmPreUninstall1 = new frmPreUninstall(ConfigurationManager.PreUninstallActions.PreScan))
			{
				ShowForm(frmPreUninstall1);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void PreUninstallPostScanClick(object a, EventArgs c)
		{
			using (var frmPreUninstall1 = new frmPreUninstall(ConfigurationManager.PreUninstallActions.PostScan))
			{
				ShowForm(frmPreUninstall1);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void PreUninstallPreRebootClick(object a, EventArgs c)
		{
			using (var frmPreUninstall1 = new frmPreUninstall(ConfigurationManager.PreUninstallActions.PreReboot))
			{
				ShowForm(frmPreUninstall1);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnHeaderMore_Paint(object a, PaintEventArgs c)
		{
			try
			{
				// The pressed color takes precedence over the hover color, so a press shows
				// pressed even while hovered.
				var Color1 = ColorTable.ColorWindowFrameHeaderControlForeColorDefault;
				if (headermoredown)
				{
					Color1 = ColorTable.ColorWindowFrameHeaderControlForeColorPressedDefault;
				}
				else if (headermorehovered)
				{
					Color1 = ColorTable.ColorWindowFrameHeaderControlForeColorHotDefault;
				}
				var Pen1 = new Pen(Color1, 1f);
				try
				{
					// Three 10-pixel horizontal lines at y 6, 10 and 14 draw a menu glyph with
					// 4-pixel spacing.
					c.Graphics.DrawLine(Pen1, 6, 6, 16, 6);
					c.Graphics.DrawLine(Pen1, 6, 10, 16, 10);
					c.Graphics.DrawLine(Pen1, 6, 14, 16, 14);
				}
				finally
				{
					// The finally block disposes the pen even when a draw call throws.
					if (Pen1 != null)
					{
						Pen1.Dispose();
					}
				}
			}
			catch
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnHeaderMore_MouseEnter(object a, EventArgs c)
		{
			try
			{
				// The flag is read by btnHeaderMore_Paint, and Invalidate triggers that repaint.
				headermorehovered = true;
				btnHeaderMore.Invalidate();
			}
			catch
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnHeaderMore_MouseLeave(object a, EventArgs c)
		{
			try
			{
				// Clearing hover on leave returns the glyph to the default color unless the button
				// is still pressed.
				headermorehovered = false;
				btnHeaderMore.Invalidate();
			}
			catch
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnHeaderMore_MouseDown(object a, MouseEventArgs c)
		{
			try
			{
				// The pressed state is set on mouse down and cleared on mouse up, and any
				// exception here is swallowed.
				headermoredown = true;
				btnHeaderMore.Invalidate();
			}
			catch
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnHeaderMore_MouseUp(object a, MouseEventArgs c)
		{
			try
			{
				headermoredown = false;
				btnHeaderMore.Invalidate();
			}
			catch
			{
			}
		}

	}
}
