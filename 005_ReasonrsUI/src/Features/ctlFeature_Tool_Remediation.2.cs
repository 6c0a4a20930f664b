/*
 * Turns the user's checkbox choices into a RemediationTask, asks for confirmation, and then runs
 * the task on a thread-pool thread. The didload flag links the handlers. Load sets it, so checkbox
 * changes can re-enable the Apply button. Queueing the task clears it, so later checkbox changes
 * no longer re-enable Apply. The scroll bar created in Load and the tooltip are released in
 * Dispose, and a help icon shows a message box and a hand cursor.
 */
using Reason.rsEngine;
using System;
using System.Threading;
using System.Windows.Forms;

namespace Reason.rsUI.Features
{
	internal partial class ctlFeature_Tool_Remediation : UserControl
	{
		/// <summary> 
		/// Nettoyage des ressources utilisées.
		/// </summary>
		/// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			// Exceptions raised during cleanup are logged and not rethrown, and the finally block
			// makes sure base.Dispose still runs.
			try
			{
				if (disposing)
				{
					if (components != null)
						components.Dispose();
					// Both fields are set to null after disposal, so a second Dispose call skips
					// them.
					if ((toolTip != null)) {
						toolTip.Dispose();
						toolTip = null;
					}
					if ((ctlVScrollBar != null)) {
						ctlVScrollBar.Dispose();
						ctlVScrollBar = null;
					}
				}
			}
			catch (System.Exception f)
			{
				Log.Write("125876" + "0080510a1c30e52f35c935c08a227b5962f1c35a2d2c6ec03445a922fc2c53fe0c39cd42e9c6ebc3", "125896" + "0080510a1c30e52f35c935c08a227b5962f1c35a2d2c6ec03445a922fc2c53fe0c3", "125908" + "0080510a1c30e52f35c935c08a227b5962f1c35a2d2c6ec03445a922fc2c53fe0", "bc776f16", f);
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		// ---------------------------------------------
		// Events
		// ---------------------------------------------

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ctlFeature_Tool_Remediation_Load(object sender, EventArgs e)
		{
			try
			{
				// Until this point ckOption_CheckedChanged ignores every event, so checkbox
				// changes raised before Load never enable Apply.
				didload = true;

				// The scroll bar is built at run time, added to this control and then pointed at
				// panelRemediation.
				ctlVScrollBar = new Reason.rsUICtls.VScrollBar();
				this.Controls.Add(ctlVScrollBar);
				ctlVScrollBar.SetTarget(panelRemediation);
			}
			catch (Exception Ex)
			{
				Log.Write("125876" + "0080510a1c30e52f35c935c08a227b5962f1c35a2d2c6ec03445a922fc2c53fe0c39cd42e9c6ebc3", "ctlScriptFactoryEditor_Until.Load", "125908" + "0080510a1c30e52f35c935c08a227b5962f1c35a2d2c6ec03445a922fc2c53fe0", "bc776f16", Ex);
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void cmdApply_Click(object sender, EventArgs e)
		{
			string s = "";

			try
			{
				// Owner gives the task a reference back to this control.
				RemediationTask remediation = new RemediationTask();
				remediation.Owner = this;

				// Each flag needs the box to be both visible and checked. For example, a hidden
				// box left checked gives false.
				remediation.InternetResetWinsock = ckInternetResetWinsock.Visible && ckInternetResetWinsock.Checked;
				remediation.InternetResetProxies = ckInternetResetProxies.Visible && ckInternetResetProxies.Checked;
				remediation.InternetResetNameServers = ckInternetResetNameServers.Visible && ckInternetResetNameServers.Checked;

				remediation.RestrictionsGroupPolicies = ckRestrictionsGroupPolicies.Visible && ckRestrictionsGroupPolicies.Checked;
				remediation.RestrictionsUserPolicies = ckRestrictionsUserPolicies.Visible && ckRestrictionsUserPolicies.Checked;
				remediation.RestrictionsAppLocker = ckRestrictionsAppLocker.Visible && ckRestrictionsAppLocker.Checked;

				remediation.WindowsCommands = ckWindowsCommands.Visible && ckWindowsCommands.Checked;
				remediation.WindowsStartups = ckWindowsStartups.Visible && ckWindowsStartups.Checked;
				remediation.WindowsExplorer = ckWindowsExplorer.Visible && ckWindowsExplorer.Checked;
				remediation.WindowsSFP = ckWindowsSFC.Visible && ckWindowsSFC.Checked;
				remediation.IEPages = ckIEHomepage.Visible && ckIEHomepage.Checked;
				remediation.IESearch = ckIESearch.Visible && ckIESearch.Checked;
				remediation.IEPolicies = ckIEPolicies.Visible && ckIEPolicies.Checked;
				remediation.FirefoxHome = ckFirefoxHomePage.Visible && ckFirefoxHomePage.Checked;
				remediation.FirefoxSearch = ckFirefoxSearch.Visible && ckFirefoxSearch.Checked;
				remediation.ChromeHome = ckChromeHomepage.Visible && ckChromeHomepage.Checked;
				remediation.ChromeSearch = ckChromeSearch.Visible && ckChromeSearch.Checked;
				remediation.EdgeHome = ckEdgeHomepage.Visible && ckEdgeHomepage.Checked;
				remediation.EdgeSearch = ckEdgeSearch.Visible && ckEdgeSearch.Checked;

				s = "";

				// Only IE pages, Firefox home or search, and Chrome home or search add the extra
				// text. Edge and IE search do not. If only ChromeSearch is set, s is non-empty and
				// goes between the two fixed parts of the prompt.
				if (remediation.IEPages || remediation.FirefoxHome || remediation.FirefoxSearch || remediation.ChromeHome || remediation.ChromeSearch)
				{
					s = LanguageProvider.GetValue(1099, 1064, 1060);
				}

				// No is the default button, and any answer other than Yes returns before the
				// button, the cursor or the status message change.
				if (Reason.rsUICtls.MessageBox.Show(this.FindForm(), LanguageProvider.GetValue(1099, 1062, 645) + (s.Length > 0 ? s : "") + LanguageProvider.GetValue(1099, 1063, 647), LanguageProvider.GetValue(1099, 1061, 649), MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button2, MessageBoxIcon.Question) != DialogResult.Yes)
				{
					return;
				}

				// The button is disabled and the wait cursor is shown before the work is queued.
				// Neither change is undone in this handler.
				cmdApply.Enabled = false;
				this.Cursor = Cursors.WaitCursor;

				Program.ofrmMain.setMessage(false, LanguageProvider.GetValue(1099, 1137, 643), "");

				// DoEvents lets the status message and the cursor repaint before the click handler
				// queues the task.
				Application.DoEvents();

				// From here on, checkbox changes no longer re-enable Apply.
				didload = false;

				// Run executes on a thread-pool thread, so this handler returns at once without
				// waiting for the remediation.
				ThreadPool.QueueUserWorkItem(new WaitCallback(remediation.Run));
			}
			catch (Exception f)
			{
				Log.Write("125876" + "0080510a1c30e52f35c935c08a227b5962f1c35a2d2c6ec03445a922fc2c53fe0c39cd42e9c6ebc3", "125896" + "0080510a1c30e52f35c935c08a227b5962f1c35a2d2c6ec03445a922fc2c53fe0c3", "121500" + "0080510a1c30e52f35c935c08a227b5962f1c35a2d2c6ec03445a922fc2c53fe0", "bc776f16", f);
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ckOption_CheckedChanged(object sender, EventArgs e)
		{
			// This ignores events raised before Load and events raised after the task has been
			// queued.
			if (!didload)
			{
				return;
			}

			cmdApply.Enabled = true;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void pictHelp_Click(object sender, EventArgs e)
		{
			try
			{
				// The help text and its title come from LanguageProvider and are shown with a
				// single OK button.
				Reason.rsUICtls.MessageBox.Show(this.FindForm(), LanguageProvider.GetValue(1099, 1058, 658), LanguageProvider.GetValue(1099, 1059, 660), MessageBoxButtons.OK, MessageBoxDefaultButton.Button1, MessageBoxIcon.Question);
			}
			catch (Exception Ex)
			{
				Log.Write("125876" + "0080510a1c30e52f35c935c08a227b5962f1c35a2d2c6ec03445a922fc2c53fe0c39cd42e9c6ebc3", "125896" + "0080510a1c30e52f35c935c08a227b5962f1c35a2d2c6ec03445a922fc2c53fe0c3", "ExecuteSeriali" + "2<b__0>", "bc776f16", Ex);
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void pictHelp_MouseLeave(object sender, EventArgs e)
		{
			try
			{
				// Leaving the icon restores the arrow cursor, and any exception is swallowed.
				pictHelp.Cursor = Cursors.Arrow;
			}
			catch
			{
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void pictHelp_MouseEnter(object sender, EventArgs e)
		{
			try
			{
				pictHelp.Cursor = Cursors.Hand;
			}
			catch
			{
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void pictHelp_MouseMove(object sender, MouseEventArgs e)
		{
			try
			{
				// MouseMove sets the hand cursor again on every move, so it stays in place while
				// the pointer is over the icon.
				pictHelp.Cursor = Cursors.Hand;
			}
			catch
			{
			}
		}

	}
}
