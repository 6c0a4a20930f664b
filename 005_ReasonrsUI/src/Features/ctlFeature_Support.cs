/*
 * Hosts the support section: a left navigation column of four feature buttons and two separator
 * headings, and a right panel that shows one feature control at a time. The constructor builds the
 * designer layout, localizes the labels, sets the fonts, then loads the requested feature.
 * changeFeature is the only path that swaps the content, and every click handler just calls it.
 * LoadedFeature and LoadedFeatureControl hold the current state, and Dispose releases whatever
 * control is still loaded.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Reason.rsEngine;
using Reason.rsUI.Managers;

namespace Reason.rsUI.Features
{
	internal class ctlFeature_Support : UserControl
	{
		/// <summary>
		/// Feature currently shown; changeFeature compares each request against it to skip
		/// reloading the same feature.
		/// </summary>
		internal frmMain.Features LoadedFeature;
		/// <summary>
		/// Content control currently inside panelFeature; it is owned here and disposed when
		/// replaced or when this control is disposed.
		/// </summary>
		internal Control LoadedFeatureControl;

		private System.ComponentModel.IContainer components;
		private Reason.rsUICtls.BaseControls.Panel panelNav;
		private Reason.rsUICtls.CommonControls.FeatureNav featureNavRemediation;
		private Reason.rsUICtls.CommonControls.FeatureNav featureNavDiagnosticScan;
		private Reason.rsUICtls.CommonControls.FeatureNav featureNavOverview;
		private Reason.rsUICtls.BaseControls.Panel panelFeature;
		private Reason.rsUICtls.CommonControls.FeatureNav featureNavSubscription;
		private Reason.rsUICtls.CommonControls.FeatureNavSep featureNavSepTools;
		private Reason.rsUICtls.CommonControls.FeatureNavSep featureNavSepGeneral;

		/// <summary>
		/// A default enum argument is treated as no choice and mapped to Support_Overview. All
		/// steps share one try, so a failure is logged and leaves the control partly set up.
		/// </summary>
		internal ctlFeature_Support(frmMain.Features theFeature)
		{
			try
			{
				DoubleBuffered = true;
				InitializeComponent();

				// Separator headings get a smaller font and upper-case text; navigation buttons
				// use bold when idle and the regular font when active.
				featureNavSepTools.Font = ResourceManager.Font_Default_Minus1;
				featureNavSepGeneral.Font = ResourceManager.Font_Default_Minus1;

				featureNavSepTools.displayName = LanguageManager.TranslateString("ctlFeature_Support.featureNavSepTools", "Toolbox").ToUpper();
				featureNavOverview.DisplayName = LanguageManager.TranslateString("ctlFeature_Support.featureNavOverview", "Welcome");
				featureNavDiagnosticScan.displayName = LanguageManager.TranslateString("ctlFeature_Support.featureNavDiagnosticScan", "Security Scan");
				featureNavSepGeneral.displayName = LanguageManager.TranslateString("ctlFeature_Support.featureNavSepGeneral", "General").ToUpper();
				featureNavRemediation.DisplayName = LanguageManager.TranslateString("ctlFeature_Support.featureNavRemediation", "Remediation Tools");
				featureNavSubscription.DisplayName = LanguageManager.TranslateString("ctlFeature_Support.featureNavSubscription", "Subscription");

				featureNavOverview.FontDefault = ResourceManager.Font_Default_Bold;
				featureNavDiagnosticScan.FontDefault = ResourceManager.Font_Default_Bold;
				featureNavRemediation.FontDefault = ResourceManager.Font_Default_Bold;
				featureNavSubscription.FontDefault = ResourceManager.Font_Default_Bold;

				featureNavOverview.FontActive = ResourceManager.Font_Default;
				featureNavDiagnosticScan.FontActive = ResourceManager.Font_Default;
				featureNavRemediation.FontActive = ResourceManager.Font_Default;
				featureNavSubscription.FontActive = ResourceManager.Font_Default;

				featureNavSepGeneral.TopShadow = true;

				if (theFeature == default(frmMain.Features))
				{
					theFeature = frmMain.Features.Support_Overview;
				}

				changeFeature(theFeature);
			}
			catch (Exception ex)
			{
				LogManager.logError("rsUI", "ctlFeature_Support", "ctlFeature_Support", "", ex);
			}
		}

		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing)
				{
					if (this.components != null)
						this.components.Dispose();

					// The loaded feature is released here as well, because changeFeature only
					// disposes it when swapping in another one.
					if (this.LoadedFeatureControl != null)
					{
						this.LoadedFeatureControl.Dispose();
						this.LoadedFeatureControl = null;
					}
				}
			}
			catch (Exception ex)
			{
				LogManager.logError("rsUI", "ctlFeature_Support", "Dispose", "", ex);
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		/// <summary>
		/// Convenience overload that never forces a reload, so asking for the feature already shown
		/// does nothing.
		/// </summary>
		internal void changeFeature(frmMain.Features theFeature)
		{
			changeFeature(theFeature, false);
		}

		internal void changeFeature(frmMain.Features theFeature, bool forceReload)
		{
			try
			{
				// Example: clicking the active Subscription button again returns here, while
				// forceReload true rebuilds a fresh instance.
				if (theFeature == LoadedFeature && !forceReload)
				{
					return;
				}

				// The old control is disposed before the new one is created; disposing also
				// removes it from panelFeature, so the panel holds one feature at a time.
				if (LoadedFeatureControl != null && !LoadedFeatureControl.IsDisposed)
				{
					LoadedFeatureControl.Dispose();
					LoadedFeatureControl = null;
				}

				this.Cursor = Cursors.WaitCursor;

				// All four buttons are cleared first so that only the one matched by the switch
				// stays highlighted.
				featureNavOverview.Active = false;
				featureNavDiagnosticScan.Active = false;
				featureNavRemediation.Active = false;
				featureNavSubscription.Active = false;

				switch (theFeature)
				{
					case frmMain.Features.Support_Overview:
						featureNavOverview.Active = true;
						LoadedFeatureControl = new ctlFeature_Support_Overview();
						break;
					case frmMain.Features.DiagnosticScan:
						featureNavDiagnosticScan.Active = true;
						LoadedFeatureControl = new ctlFeature_DiagnosticScan();
						break;
					case frmMain.Features.Remediation:
						featureNavRemediation.Active = true;
						LoadedFeatureControl = new ctlFeature_Remediation();
						break;
					case frmMain.Features.Subscription:
						featureNavSubscription.Active = true;
						LoadedFeatureControl = new ctlFeature_Subscription();
						break;
				}

				// Docked to fill so the feature resizes with panelFeature.
				LoadedFeatureControl.Dock = DockStyle.Fill;
				this.panelFeature.Controls.Add(LoadedFeatureControl);
				// Recorded only after the control is added, so a failure during creation keeps the
				// previous value and a retry of the same feature is not skipped.
				LoadedFeature = theFeature;

				this.Cursor = Cursors.Default;
			}
			catch (Exception ex)
			{
				LogManager.logError("rsUI", "ctlFeature_Support", "changeFeature", "", ex);
			}
		}

		#region Event handlers

		/// <summary>
		/// Draws three 1-pixel vertical lines down the right edge of the navigation panel, greys
		/// 230, 236 and 246 from the outermost column inward, forming a soft divider beside
		/// panelFeature; paint errors are ignored.
		/// </summary>
		private void panelNav_Paint(object sender, PaintEventArgs e)
		{
			try
			{
				using (var p = new Pen(Color.FromArgb(230, 230, 230), 1))
				{
					e.Graphics.DrawLine(p, panelNav.Width - 1, 0, panelNav.Width - 1, panelNav.Height - 1);
				}

				using (var p = new Pen(Color.FromArgb(236, 236, 236), 1))
				{
					e.Graphics.DrawLine(p, panelNav.Width - 2, 0, panelNav.Width - 2, panelNav.Height - 1);
				}

				using (var p = new Pen(Color.FromArgb(246, 246, 246), 1))
				{
					e.Graphics.DrawLine(p, panelNav.Width - 3, 0, panelNav.Width - 3, panelNav.Height - 1);
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Each navigation click handler passes its fixed feature to changeFeature without forcing
		/// a reload.
		/// </summary>
		private void featureNav_Support_Overview_Click(object sender, EventArgs e)
		{
			changeFeature(frmMain.Features.Support_Overview);
		}

		private void featureNav_Scan_Click(object sender, EventArgs e)
		{
			changeFeature(frmMain.Features.DiagnosticScan);
		}

		private void featureNav_RemediationTools_Click(object sender, EventArgs e)
		{
			changeFeature(frmMain.Features.Remediation);
		}

		private void featureNav_Subscription_Click(object sender, EventArgs e)
		{
			changeFeature(frmMain.Features.Subscription);
		}

		#endregion Event handlers

		#region Component Designer generated code

		/// <summary>
		/// panelFeature is added before panelNav; WinForms docks later-added siblings first, so
		/// panelNav takes its 180-pixel left strip and panelFeature fills the rest.
		/// </summary>
		private void InitializeComponent()
		{
			this.panelNav = new Reason.rsUICtls.BaseControls.Panel();
			this.featureNavRemediation = new Reason.rsUICtls.CommonControls.FeatureNav();
			this.featureNavDiagnosticScan = new Reason.rsUICtls.CommonControls.FeatureNav();
			this.featureNavSepTools = new Reason.rsUICtls.CommonControls.FeatureNavSep();
			this.featureNavSubscription = new Reason.rsUICtls.CommonControls.FeatureNav();
			this.featureNavOverview = new Reason.rsUICtls.CommonControls.FeatureNav();
			this.panelFeature = new Reason.rsUICtls.BaseControls.Panel();
			this.featureNavSepGeneral = new Reason.rsUICtls.CommonControls.FeatureNavSep();
			this.panelNav.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelNav
			// 
			this.panelNav.Controls.Add(this.featureNavRemediation);
			this.panelNav.Controls.Add(this.featureNavDiagnosticScan);
			this.panelNav.Controls.Add(this.featureNavSepTools);
			this.panelNav.Controls.Add(this.featureNavSubscription);
			this.panelNav.Controls.Add(this.featureNavOverview);
			this.panelNav.Controls.Add(this.featureNavSepGeneral);
			this.panelNav.Dock = DockStyle.Left;
			this.panelNav.Location = new Point(0, 0);
			this.panelNav.Margin = new Padding(0);
			this.panelNav.Name = "panelNav";
			this.panelNav.Size = new Size(180, 437);
			this.panelNav.TabIndex = 1;
			this.panelNav.Paint += new PaintEventHandler(this.panelNav_Paint);
			// 
			// featureNavRemediation
			// 
			this.featureNavRemediation.BackColor = Color.White;
			this.featureNavRemediation.DisplayName = "Remediation Tools";
			this.featureNavRemediation.Dock = DockStyle.Top;
			this.featureNavRemediation.Location = new Point(0, 185);
			this.featureNavRemediation.Margin = new Padding(0);
			this.featureNavRemediation.Name = "featureNavRemediation";
			this.featureNavRemediation.Size = new Size(180, 50);
			this.featureNavRemediation.TabIndex = 3;
			this.featureNavRemediation.Click += new EventHandler(this.featureNav_RemediationTools_Click);
			// 
			// featureNavDiagnosticScan
			// 
			this.featureNavDiagnosticScan.BackColor = Color.White;
			this.featureNavDiagnosticScan.DisplayName = "Security Scan";
			this.featureNavDiagnosticScan.Dock = DockStyle.Top;
			this.featureNavDiagnosticScan.Location = new Point(0, 135);
			this.featureNavDiagnosticScan.Margin = new Padding(0);
			this.featureNavDiagnosticScan.Name = "featureNavDiagnosticScan";
			this.featureNavDiagnosticScan.Size = new Size(180, 50);
			this.featureNavDiagnosticScan.TabIndex = 2;
			this.featureNavDiagnosticScan.Click += new EventHandler(this.featureNav_Scan_Click);
			// 
			// featureNavSepTools
			// 
			this.featureNavSepTools.BackColor = Color.FromArgb(249, 249, 249);
			this.featureNavSepTools.DisplayName = "Toolbox";
			this.featureNavSepTools.Dock = DockStyle.Top;
			this.featureNavSepTools.Location = new Point(0, 100);
			this.featureNavSepTools.Name = "featureNavSepTools";
			this.featureNavSepTools.Size = new Size(180, 35);
			this.featureNavSepTools.TabIndex = 5;
			// 
			// featureNavSubscription
			// 
			this.featureNavSubscription.BackColor = Color.White;
			this.featureNavSubscription.DisplayName = "Subscription";
			this.featureNavSubscription.Dock = DockStyle.Top;
			this.featureNavSubscription.Location = new Point(0, 50);
			this.featureNavSubscription.Margin = new Padding(0);
			this.featureNavSubscription.Name = "featureNavSubscription";
			this.featureNavSubscription.Size = new Size(180, 50);
			this.featureNavSubscription.TabIndex = 4;
			this.featureNavSubscription.Click += new EventHandler(this.featureNav_Subscription_Click);
			// 
			// featureNavOverview
			// 
			this.featureNavOverview.BackColor = Color.White;
			this.featureNavOverview.DisplayName = "Welcome";
			this.featureNavOverview.Dock = DockStyle.Top;
			this.featureNavOverview.Location = new Point(0, 0);
			this.featureNavOverview.Margin = new Padding(0);
			this.featureNavOverview.Name = "featureNavOverview";
			this.featureNavOverview.Size = new Size(180, 50);
			this.featureNavOverview.TabIndex = 1;
			this.featureNavOverview.Click += new EventHandler(this.featureNav_Support_Overview_Click);
			// 
			// panelFeature
			// 
			this.panelFeature.Dock = DockStyle.Fill;
			this.panelFeature.Location = new Point(180, 0);
			this.panelFeature.Name = "panelFeature";
			this.panelFeature.Size = new Size(575, 437);
			this.panelFeature.TabIndex = 2;
			// 
			// featureNavSepGeneral
			// 
			this.featureNavSepGeneral.BackColor = Color.FromArgb(249, 249, 249);
			this.featureNavSepGeneral.DisplayName = "General";
			this.featureNavSepGeneral.Dock = DockStyle.Top;
			this.featureNavSepGeneral.Location = new Point(0, 235);
			this.featureNavSepGeneral.Name = "featureNavSepGeneral";
			this.featureNavSepGeneral.Size = new Size(180, 35);
			this.featureNavSepGeneral.TabIndex = 6;
			// 
			// ctlFeature_Support
			// 
			this.AutoScaleMode = AutoScaleMode.None;
			this.BackColor = Color.White;
			this.Controls.Add(this.panelFeature);
			this.Controls.Add(this.panelNav);
			this.Name = "ctlFeature_Support";
			this.Size = new Size(755, 437);
			this.panelNav.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
