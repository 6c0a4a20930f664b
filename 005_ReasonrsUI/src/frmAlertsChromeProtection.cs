/*
 * Shows an alert for a single tracked Chrome window and applies the user's choice through
 * ChromeProtectionManager. The window is found by using ChromeWindowHandle as a key into the
 * shared ChromeWindows dictionary. Apply kills that window and logs "killed". The hidden Ignore
 * link allows the entry's extension with false and logs "whitelisted", while Close allows it with
 * true and logs "kept". Each handler finishes by calling CloseAlert, and disposing the form clears
 * search history through the manager.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Reason.rsUI.BaseControls;

namespace Reason.rsUI
{
	internal class frmAlertsChromeProtection : frmBase
	{
		private bool OSStyle;
		/// <summary>
		/// Key into ChromeProtectionManager.ChromeWindows; every handler reads the extension
		/// identifier and URLs from the entry stored under it.
		/// </summary>
		private int ChromeWindowHandle;
		private System.ComponentModel.IContainer components;
		private Reason.rsUICtls.BaseControls.Panel panelBottom;
		private Reason.rsUICtls.BaseControls.Button cmdApply;
		private Reason.rsUICtls.BaseControls.LinkLabel lnkIgnore;
		private Reason.rsUICtls.BaseControls.Button btnClose;
		private Reason.rsUICtls.BaseControls.Panel panelHeader;
		private Reason.rsUICtls.BaseControls.PictureBox pictHeader;
		private System.Windows.Forms.Label lblSubHeader;
		private System.Windows.Forms.Label lblHeader;
		private Reason.rsUICtls.HtmlRenderer.HtmlLabel htmlMain;
		/// <summary>
		/// Disposes designer components and calls CleanSearchHistory(0) only when disposing is
		/// true. Any exception is logged, and the finally block still runs base.Dispose.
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
					rsUI.Managers.ChromeProtectionManager.CleanSearchHistory(0);
				}
			}
			catch (Exception exp)
			{
				Reason.rsEngine.LogManager.logError("Error", "frmAlertsChromeProtection", "Slauso", "Fuso", exp);
			}
			finally
			{
				base.Dispose(disposing);
			}
		}
		private void btn_Ok_Click(object sender, EventArgs e)
		{
			try
			{
				// Sets TopMost before the kill, so the alert stays above other windows while
				// Chrome is being closed.
				this.TopMost = true;
				rsUI.Managers.ChromeProtectionManager.KillChrome(this.ChromeWindowHandle);
				// Checks ContainsKey before the indexer so a missing handle skips logging instead
				// of throwing KeyNotFoundException. A null entry is skipped as well.
				if (rsUI.Managers.ChromeProtectionManager.ChromeWindows.ContainsKey(this.ChromeWindowHandle) && rsUI.Managers.ChromeProtectionManager.ChromeWindows[this.ChromeWindowHandle] != null)
				{
					Reason.rsUtils.EventLogManager.sendEventLog(new Reason.rsUtils.EventLogManager.EventLog("Chrome", rsUI.Managers.ChromeProtectionManager.ChromeWindows[this.ChromeWindowHandle].CurrentPageURL, rsUI.Managers.ChromeProtectionManager.ChromeWindows[this.ChromeWindowHandle].SearchURL, "killed", rsUI.Managers.ChromeProtectionManager.ChromeWindows[this.ChromeWindowHandle].ExtensionIdentifier, 0, 0, 0, 0, 0, 0, 0, Program.CurrentVersion, rsUI.Managers.ConfigurationManager.FeaturesActive), true);
				}
				base.Hide();
				// CloseAlert is also called in the catch block, so the manager is told the alert
				// has ended even if the kill or the logging throws.
				rsUI.Managers.ChromeProtectionManager.CloseAlert();
			}
			catch (Exception exp)
			{
				Reason.rsEngine.LogManager.logError("Error", "frmAlertsChromeProtection", "Slause", "Method", exp);
				rsUI.Managers.ChromeProtectionManager.CloseAlert();
			}
		}
		/// <summary>
		/// Runs only when lnkIgnore is made visible, because InitializeComponent creates it hidden.
		/// Passes false to AllowExtension, where Close passes true.
		/// </summary>
		private void lnkIgnore_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				if (rsUI.Managers.ChromeProtectionManager.ChromeWindows.ContainsKey(this.ChromeWindowHandle) && rsUI.Managers.ChromeProtectionManager.ChromeWindows[this.ChromeWindowHandle] != null)
				{
					rsUI.Managers.ChromeProtectionManager.AllowExtension(rsUI.Managers.ChromeProtectionManager.ChromeWindows[this.ChromeWindowHandle].ExtensionIdentifier, false);
				}
				// Repeats the same guard as the call above, so the event is logged only when the
				// entry is still present and non-null.
				if (rsUI.Managers.ChromeProtectionManager.ChromeWindows.ContainsKey(this.ChromeWindowHandle) && rsUI.Managers.ChromeProtectionManager.ChromeWindows[this.ChromeWindowHandle] != null)
				{
					Reason.rsUtils.EventLogManager.sendEventLog(new Reason.rsUtils.EventLogManager.EventLog("Chrome", rsUI.Managers.ChromeProtectionManager.ChromeWindows[this.ChromeWindowHandle].CurrentPageURL, rsUI.Managers.ChromeProtectionManager.ChromeWindows[this.ChromeWindowHandle].SearchURL, "whitelisted", rsUI.Managers.ChromeProtectionManager.ChromeWindows[this.ChromeWindowHandle].ExtensionIdentifier, 0, 0, 0, 0, 0, 0, 0, Program.CurrentVersion, rsUI.Managers.ConfigurationManager.FeaturesActive), true);
				}
				rsUI.Managers.ChromeProtectionManager.CloseAlert();
			}
			catch (Exception exp)
			{
				Reason.rsEngine.LogManager.logError("Error", "frmAlertsChromeProtection", "lnkIgnore_LinkClicked", "Method", exp);
			}
		}
		/// <summary>
		/// Handler for the header's Close button. It allows the extension with true and logs
		/// "kept", then hides the form and closes the alert.
		/// </summary>
		private void btnClose_Click(object sender, EventArgs e)
		{
			try
			{
				if (rsUI.Managers.ChromeProtectionManager.ChromeWindows.ContainsKey(this.ChromeWindowHandle) && rsUI.Managers.ChromeProtectionManager.ChromeWindows[this.ChromeWindowHandle] != null)
				{
					rsUI.Managers.ChromeProtectionManager.AllowExtension(rsUI.Managers.ChromeProtectionManager.ChromeWindows[this.ChromeWindowHandle].ExtensionIdentifier, true);
				}
				if (rsUI.Managers.ChromeProtectionManager.ChromeWindows.ContainsKey(this.ChromeWindowHandle) && rsUI.Managers.ChromeProtectionManager.ChromeWindows[this.ChromeWindowHandle] != null)
				{
					Reason.rsUtils.EventLogManager.sendEventLog(new Reason.rsUtils.EventLogManager.EventLog("Chrome", rsUI.Managers.ChromeProtectionManager.ChromeWindows[this.ChromeWindowHandle].CurrentPageURL, rsUI.Managers.ChromeProtectionManager.ChromeWindows[this.ChromeWindowHandle].SearchURL, "kept", rsUI.Managers.ChromeProtectionManager.ChromeWindows[this.ChromeWindowHandle].ExtensionIdentifier, 0, 0, 0, 0, 0, 0, 0, Program.CurrentVersion, rsUI.Managers.ConfigurationManager.FeaturesActive), true);
				}
				base.Hide();
				rsUI.Managers.ChromeProtectionManager.CloseAlert();
			}
			catch (Exception exp)
			{
				Reason.rsEngine.LogManager.logError("Error", "frmAlertsChromeProtection", "btnClose_Click", "Method", exp);
			}
		}
		/// <summary>
		/// Wired to the header panel, picture and both labels, so a press on any of them reaches
		/// frmBase's Form_MouseDown.
		/// </summary>
		private void header_MouseDown(object sender, MouseEventArgs e)
		{
			Form_MouseDown(sender, e);
		}
		/// <summary>
		/// Lays out a 480x260 client area with a 60-pixel header docked at the top and a 60-pixel
		/// button bar docked at the bottom. The HTML body is anchored on all four sides, so it
		/// stretches with the form. The SetChildIndex calls fix the z-order of the three top-level
		/// controls.
		/// </summary>
		private void InitializeComponent()
		{
			this.panelBottom = new Reason.rsUICtls.BaseControls.Panel();
			this.lnkIgnore = new Reason.rsUICtls.BaseControls.LinkLabel();
			this.cmdApply = new Reason.rsUICtls.BaseControls.Button();
			this.btnClose = new Reason.rsUICtls.BaseControls.Button();
			this.panelHeader = new Reason.rsUICtls.BaseControls.Panel();
			this.pictHeader = new Reason.rsUICtls.BaseControls.PictureBox();
			this.lblSubHeader = new System.Windows.Forms.Label();
			this.lblHeader = new System.Windows.Forms.Label();
			this.htmlMain = new Reason.rsUICtls.HtmlRenderer.HtmlLabel();
			this.panelBottom.SuspendLayout();
			this.panelHeader.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictHeader)).BeginInit();
			this.SuspendLayout();
			// 
			// panelBottom
			// 
			this.panelBottom.Controls.Add(this.lnkIgnore);
			this.panelBottom.Controls.Add(this.cmdApply);
			this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelBottom.Location = new System.Drawing.Point(1, 198);
			this.panelBottom.Name = "panelBottom";
			this.panelBottom.Size = new System.Drawing.Size(478, 60);
			this.panelBottom.TabIndex = 2;
			// 
			// lnkIgnore
			// 
			this.lnkIgnore.ActiveLinkColor = System.Drawing.Color.FromArgb(39, 120, 230);
			this.lnkIgnore.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.lnkIgnore.AutoSize = true;
			this.lnkIgnore.DisabledLinkColor = System.Drawing.Color.FromArgb(180, 180, 180);
			this.lnkIgnore.ForeColor = System.Drawing.Color.FromArgb(39, 120, 230);
			this.lnkIgnore.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.lnkIgnore.LinkColor = System.Drawing.Color.FromArgb(39, 120, 230);
			this.lnkIgnore.Location = new System.Drawing.Point(15, 22);
			this.lnkIgnore.Name = "lnkIgnore";
			this.lnkIgnore.Size = new System.Drawing.Size(41, 15);
			this.lnkIgnore.TabIndex = 9;
			this.lnkIgnore.TabStop = true;
			this.lnkIgnore.Text = "whitelisted";
			this.lnkIgnore.Visible = false;
			this.lnkIgnore.VisitedLinkColor = System.Drawing.Color.FromArgb(39, 120, 230);
			this.lnkIgnore.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkIgnore_LinkClicked);
			// 
			// cmdApply
			// 
			this.cmdApply.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.cmdApply.BackColor = System.Drawing.Color.FromArgb(244, 44, 44);
			this.cmdApply.ForeColor = System.Drawing.Color.White;
			this.cmdApply.Location = new System.Drawing.Point(302, 12);
			this.cmdApply.Name = "cmdApply";
			this.cmdApply.Size = new System.Drawing.Size(161, 34);
			this.cmdApply.TabIndex = 7;
			this.cmdApply.Text = "Apply";
			this.cmdApply.Click += new System.EventHandler(this.btn_Ok_Click);
			// 
			// btnClose
			// 
			this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnClose.BackColor = System.Drawing.Color.FromArgb(244, 44, 44);
			this.btnClose.Location = new System.Drawing.Point(443, 5);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(30, 22);
			this.btnClose.TabIndex = 12;
			this.btnClose.Text = "Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// panelHeader
			// 
			this.panelHeader.BackColor = System.Drawing.Color.FromArgb(244, 44, 44);
			this.panelHeader.Controls.Add(this.pictHeader);
			this.panelHeader.Controls.Add(this.lblSubHeader);
			this.panelHeader.Controls.Add(this.lblHeader);
			this.panelHeader.Controls.Add(this.btnClose);
			this.panelHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelHeader.Location = new System.Drawing.Point(1, 1);
			this.panelHeader.Name = "panelHeader";
			this.panelHeader.Size = new System.Drawing.Size(478, 60);
			this.panelHeader.TabIndex = 13;
			this.panelHeader.MouseDown += new System.Windows.Forms.MouseEventHandler(this.header_MouseDown);
			// 
			// pictHeader
			// 
			this.pictHeader.Location = new System.Drawing.Point(12, 10);
			this.pictHeader.Name = "pictHeader";
			this.pictHeader.Size = new System.Drawing.Size(38, 40);
			this.pictHeader.TabIndex = 15;
			this.pictHeader.TabStop = false;
			this.pictHeader.MouseDown += new System.Windows.Forms.MouseEventHandler(this.header_MouseDown);
			// 
			// lblSubHeader
			// 
			this.lblSubHeader.AutoSize = true;
			this.lblSubHeader.BackColor = System.Drawing.Color.Transparent;
			this.lblSubHeader.ForeColor = System.Drawing.Color.FromArgb(40, 48, 46);
			this.lblSubHeader.Location = new System.Drawing.Point(57, 32);
			this.lblSubHeader.Name = "lblSubHeader";
			this.lblSubHeader.Size = new System.Drawing.Size(269, 15);
			this.lblSubHeader.TabIndex = 14;
			this.lblSubHeader.Text = "Sub header";
			this.lblSubHeader.MouseDown += new System.Windows.Forms.MouseEventHandler(this.header_MouseDown);
			// 
			// lblHeader
			// 
			this.lblHeader.AutoSize = true;
			this.lblHeader.BackColor = System.Drawing.Color.Transparent;
			this.lblHeader.Font = new System.Drawing.Font("Segoe UI", 12f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
			this.lblHeader.ForeColor = System.Drawing.Color.FromArgb(40, 48, 46);
			this.lblHeader.Location = new System.Drawing.Point(56, 9);
			this.lblHeader.Name = "lblHeader";
			this.lblHeader.Size = new System.Drawing.Size(153, 21);
			this.lblHeader.TabIndex = 13;
			this.lblHeader.Text = "Header";
			this.lblHeader.MouseDown += new System.Windows.Forms.MouseEventHandler(this.header_MouseDown);
			// 
			// htmlMain
			// 
			this.htmlMain.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.htmlMain.AutoSize = false;
			this.htmlMain.BackColor = System.Drawing.SystemColors.Window;
			this.htmlMain.BaseStylesheet = null;
			this.htmlMain.IsContextMenuEnabled = false;
			this.htmlMain.IsSelectionEnabled = false;
			this.htmlMain.Location = new System.Drawing.Point(44, 95);
			this.htmlMain.Name = "htmlMain";
			this.htmlMain.Size = new System.Drawing.Size(392, 97);
			this.htmlMain.TabIndex = 14;
			this.htmlMain.Text = "Main text";
			// 
			// frmAlertsChromeProtection
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(480, 260);
			this.Controls.Add(this.htmlMain);
			this.Controls.Add(this.panelHeader);
			this.Controls.Add(this.panelBottom);
			this.Font = new System.Drawing.Font("Segoe UI", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmAlertsChromeProtection";
			this.ShowIcon = false;
			this.Text = "frmAlertsChromeProtection";
			this.Controls.SetChildIndex(this.panelBottom, 0);
			this.Controls.SetChildIndex(this.panelHeader, 0);
			this.Controls.SetChildIndex(this.htmlMain, 0);
			this.panelBottom.ResumeLayout(false);
			this.panelBottom.PerformLayout();
			this.panelHeader.ResumeLayout(false);
			this.panelHeader.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictHeader)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
