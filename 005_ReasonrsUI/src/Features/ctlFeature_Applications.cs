/*
 * Shows a navigation strip on the left and hosts one feature control at a time in the panel that
 * fills the rest of the space. The constructor applies localized labels and fonts to the nav
 * items, then loads the requested feature, or Overview if none was given. Each nav click calls
 * ChangeFeature, which disposes the current feature control, clears every nav item's Active flag,
 * marks the matching item, and docks a newly built control into panelFeature. LoadedFeature and
 * LoadedFeatureControl record what is shown, and Dispose releases that control. Exceptions are
 * logged by LogManager and not rethrown.
 */
namespace Reason.rsUI.Features {
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;


	internal class ctlFeature_Applications : UserControl {

		/// <summary>
		/// Holds the enum's default value until the first ChangeFeature. ChangeFeature compares
		/// against it to skip reloading the same feature.
		/// </summary>
		internal frmMain.Features LoadedFeature;
		/// <summary>
		/// This control owns the hosted feature control. ChangeFeature disposes it on every switch
		/// and Dispose releases it, so no other code should keep a reference to it.
		/// </summary>
		internal Control LoadedFeatureControl;


        // Constructor
		internal ctlFeature_Applications(frmMain.Features tmpDefaultFeature) {
			try {
                // Double buffering cuts flicker while the nav panel repaints and feature controls
                // are swapped.
                this.DoubleBuffered = true;

				this.InitializeComponent();

                // These runtime values replace the fixed designer texts such as "Network" and
                // "TOOLS". The two separator labels are upper-cased.
                this.featureNavSepActivity.Font = rsUI.Managers.ResourceManager.Font_Default_Bold;
                this.featureNavSepTools.Font = rsUI.Managers.ResourceManager.Font_Default_Bold;

                this.featureNavSepActivity.DisplayName = rsUI.Managers.LanguageManager.Phrase("008").ToUpper();
                this.featureNavSepActivity.TopShadow = true;

                this.featureNavOverview.DisplayName = rsUI.Managers.LanguageManager.Phrase("233");
                this.featureNavStartups.DisplayName = rsUI.Managers.LanguageManager.Phrase("023");
                this.featureNavPrograms.DisplayName = rsUI.Managers.LanguageManager.Phrase("034");
                this.featureNavBrowsers.DisplayName = rsUI.Managers.LanguageManager.Phrase("244");
                this.featureNavActivity.DisplayName = rsUI.Managers.LanguageManager.Phrase("026");
                this.featureNavNetwork.DisplayName = rsUI.Managers.LanguageManager.Phrase("052");
                this.featureNavSepTools.DisplayName = rsUI.Managers.LanguageManager.Phrase("067").ToUpper();

                // Each nav item has a plain font and a bold FontActive variant of the same size,
                // so the Active flag set in ChangeFeature decides which one shows.
                this.featureNavOverview.FontDefault = rsUI.Managers.ResourceManager.Font_Default_Plus1;
                this.featureNavStartups.FontDefault = rsUI.Managers.ResourceManager.Font_Default_Plus1;
                this.featureNavPrograms.FontDefault = rsUI.Managers.ResourceManager.Font_Default_Plus1;
                this.featureNavBrowsers.FontDefault = rsUI.Managers.ResourceManager.Font_Default_Plus1;
                this.featureNavActivity.FontDefault = rsUI.Managers.ResourceManager.Font_Default_Plus1;
                this.featureNavNetwork.FontDefault = rsUI.Managers.ResourceManager.Font_Default_Plus1;

                this.featureNavOverview.FontActive = rsUI.Managers.ResourceManager.Font_Default_Plus1_Bold;
                this.featureNavStartups.FontActive = rsUI.Managers.ResourceManager.Font_Default_Plus1_Bold;
                this.featureNavPrograms.FontActive = rsUI.Managers.ResourceManager.Font_Default_Plus1_Bold;
                this.featureNavBrowsers.FontActive = rsUI.Managers.ResourceManager.Font_Default_Plus1_Bold;
                this.featureNavActivity.FontActive = rsUI.Managers.ResourceManager.Font_Default_Plus1_Bold;
                this.featureNavNetwork.FontActive = rsUI.Managers.ResourceManager.Font_Default_Plus1_Bold;

                // Select the Default tmpFeature, falling back to the Overview when none was given
				if (tmpDefaultFeature == default(frmMain.Features)) {
                    tmpDefaultFeature = frmMain.Features.Applications_Overview;
				}

                // LoadedFeature still holds the default value here, so this call builds the first
                // feature control instead of returning early.
                this.ChangeFeature(tmpDefaultFeature);
			}
			catch (Exception ex) {
				// A failure here is logged and swallowed, so the control can still be shown with
				// only part of its setup done.
				Reason.rsEngine.LogManager.logError("0061", "ctlApplications", "ctlApplications", "", ex);
			}

		}

		protected override void Dispose(bool disposing) {
			try {
				if (disposing) {

					if (this.components != null) { this.components.Dispose(); }

					// The hosted control is disposed explicitly and the field set to null, so
					// nothing keeps referring to a disposed control. base.Dispose runs in the
					// finally block even if this step throws.
					if (this.LoadedFeatureControl != null) { this.LoadedFeatureControl.Dispose(); this.LoadedFeatureControl = null; }
				}
			}
			catch (Exception ex) {
				Reason.rsEngine.LogManager.logError("0061", "ctlApplications", "22222", "", ex);
			}
			finally {
				base.Dispose(disposing);
			}
		}

		#region Changing Features
		/// <summary>
		/// Asking again for the feature already loaded does nothing. Use the overload with
		/// tmpForceReload to rebuild it.
		/// </summary>
		internal void ChangeFeature(frmMain.Features tmpFeature) {
            this.ChangeFeature(tmpFeature, false);
		}

        /// <summary>
        /// With tmpForceReload set to true, the current feature is thrown away and built again even
        /// when tmpFeature equals LoadedFeature.
        /// </summary>
        internal void ChangeFeature(frmMain.Features tmpFeature, Boolean tmpForceReload) {
            try {
                // There is nothing to do if we are asked for what we already have loaded
                if (tmpFeature == this.LoadedFeature && !tmpForceReload) { return; }

                // If we already have a tmpFeature, unload it
                if (this.LoadedFeatureControl != null && !this.LoadedFeatureControl.IsDisposed) {
                    // Disposing a WinForms control also removes it from its parent's Controls, so
                    // panelFeature holds at most one feature control at a time.
                    this.LoadedFeatureControl.Dispose();
                    this.LoadedFeatureControl = null;
                }

                // The wait cursor covers the construction of the new feature control, which
                // happens in the branches below.
                this.Cursor = Cursors.WaitCursor;

                // Clean up our current featurenav states
                this.featureNavStartups.Active = false;
                this.featureNavPrograms.Active = false;
                this.featureNavBrowsers.Active = false;
                this.featureNavOverview.Active = false;
                this.featureNavActivity.Active = false;
                this.featureNavNetwork.Active = false;

                // Load our Feature
                if (tmpFeature == frmMain.Features.Startups) {
                    this.featureNavStartups.Active = true;
                    this.LoadedFeatureControl = new ctlFeature_Startups();
                }
                else if (tmpFeature == frmMain.Features.Programs) {
                    this.featureNavPrograms.Active = true;
                    this.LoadedFeatureControl = new ctlFeature_Programs();
                }
                else if (tmpFeature == frmMain.Features.Browsers) {
                    this.featureNavBrowsers.Active = true;
                    this.LoadedFeatureControl = new ctlFeature_Browsers();
                }
                else if (tmpFeature == frmMain.Features.Applications_Overview) {
                    this.featureNavOverview.Active = true;
                    this.LoadedFeatureControl = new ctlFeature_Applications_Overview();
                }
                else if (tmpFeature == frmMain.Features.Applications_Activity) {
                    this.featureNavActivity.Active = true;
                    this.LoadedFeatureControl = new ctlFeature_Applications_Activity();
                }
                else if (tmpFeature == frmMain.Features.Applications_Network) {
                    this.featureNavNetwork.Active = true;
                    this.LoadedFeatureControl = new ctlFeature_Applications_Network();
                }

                // Filling the panel makes the feature control resize with this control.
                this.LoadedFeatureControl.Dock = DockStyle.Fill;
                this.panelFeature.Controls.Add(this.LoadedFeatureControl);

                // LoadedFeature is set only after the new control has been added to panelFeature.
                this.LoadedFeature = tmpFeature;

                this.Cursor = Cursors.Default;
            }
            catch (Exception ex) {
                Reason.rsEngine.LogManager.logError("0061", "ctlApplications", "44444", "", ex);
            }
        }
		#endregion


		#region Events
		/// <summary>
		/// Draws three one-pixel vertical lines at the right edge of panelNav, from light gray at
		/// the edge to almost white further in. For example, with a width of 180 they land at x
		/// 179, 178 and 177 in grays of 230, 236 and 246. The positions come from panelNav's size
		/// whichever panel raised the event.
		/// </summary>
		private void panelNav_Paint(object sender, PaintEventArgs e) {
			try {
				// Vertical Lines
				using (Pen tmpPen_1 = new Pen(Color.FromArgb(230, 230, 230), 1)) {
					e.Graphics.DrawLine(tmpPen_1, this.panelNav.Width - 1, 0, this.panelNav.Width - 1, this.panelNav.Height - 1);
				}
				using (Pen tmpPen_2 = new Pen(Color.FromArgb(236, 236, 236), 1)) {
					e.Graphics.DrawLine(tmpPen_2, this.panelNav.Width - 2, 0, this.panelNav.Width - 2, this.panelNav.Height - 1);
				}
				using (Pen tmpPen_3 = new Pen(Color.FromArgb(246, 246, 246), 1)) {
					e.Graphics.DrawLine(tmpPen_3, this.panelNav.Width - 3, 0, this.panelNav.Width - 3, this.panelNav.Height - 1);
				}
			}
			catch {
			}
		}

		/// <summary>
		/// Each nav click handler passes its own feature to the single-argument ChangeFeature, so
		/// clicking the item that is already active reloads nothing.
		/// </summary>
		private void featureNavStartups_Click(object sender, EventArgs e) {
			this.ChangeFeature(frmMain.Features.Startups);
		}

		private void featureNavPrograms_Click(object sender, EventArgs e) {
			this.ChangeFeature(frmMain.Features.Programs);
		}

		private void featureNavBrowsers_Click(object sender, EventArgs e) {
			this.ChangeFeature(frmMain.Features.Browsers);
		}

		private void featureNavOverview_Click(object sender, EventArgs e) {
			this.ChangeFeature(frmMain.Features.Applications_Overview);
		}

		private void featureNavActivity_Click(object sender, EventArgs e) {
			this.ChangeFeature(frmMain.Features.Applications_Activity);
		}

		private void featureNavNetwork_Click(object sender, EventArgs e) {
			this.ChangeFeature(frmMain.Features.Applications_Network);
		}
		#endregion


		#region Component Designer generated code
		/// <summary>
		/// Nav items are docked to the top of the 180-pixel-wide panelNav. panelFeature fills the
		/// rest of the width, and panelNav_Paint is wired to the Paint event of both panels.
		/// </summary>
		private void InitializeComponent() {
            this.panelNav = new Reason.rsUICtls.BaseControls.Panel();
            this.featureNavSepActivity = new Reason.rsUICtls.CommonControls.FeatureNavSep();
            this.featureNavNetwork = new Reason.rsUICtls.CommonControls.FeatureNav();
            this.featureNavStartups = new Reason.rsUICtls.CommonControls.FeatureNav();
            this.featureNavSepTools = new Reason.rsUICtls.CommonControls.FeatureNavSep();
            this.featureNavPrograms = new Reason.rsUICtls.CommonControls.FeatureNav();
            this.featureNavBrowsers = new Reason.rsUICtls.CommonControls.FeatureNav();
            this.featureNavActivity = new Reason.rsUICtls.CommonControls.FeatureNav();
            this.featureNavOverview = new Reason.rsUICtls.CommonControls.FeatureNav();
            this.panelFeature = new Reason.rsUICtls.BaseControls.Panel();
            this.panelNav.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelNav
            // 
            this.panelNav.Controls.Add(this.featureNavBrowsers);
            this.panelNav.Controls.Add(this.featureNavPrograms);
            this.panelNav.Controls.Add(this.featureNavStartups);
            this.panelNav.Controls.Add(this.featureNavSepTools);
            this.panelNav.Controls.Add(this.featureNavNetwork);
            this.panelNav.Controls.Add(this.featureNavActivity);
            this.panelNav.Controls.Add(this.featureNavOverview);
            this.panelNav.Controls.Add(this.featureNavSepActivity);
            this.panelNav.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelNav.Location = new System.Drawing.Point(0, 0);
            this.panelNav.Margin = new System.Windows.Forms.Padding(0);
            this.panelNav.Name = "panelNav";
            this.panelNav.Size = new System.Drawing.Size(180, 459);
            this.panelNav.TabIndex = 3;
            this.panelNav.Paint += new System.Windows.Forms.PaintEventHandler(this.panelNav_Paint);
            // 
            // featureNavSepActivity
            // 
            this.featureNavSepActivity.DisplayName = "";
            this.featureNavSepActivity.Dock = System.Windows.Forms.DockStyle.Top;
            this.featureNavSepActivity.Location = new System.Drawing.Point(0, 50);
            this.featureNavSepActivity.Name = "featureNavSepActivity";
            this.featureNavSepActivity.Size = new System.Drawing.Size(180, 35);
            this.featureNavSepActivity.TabIndex = 9;
            // 
            // featureNavNetwork
            // 
            this.featureNavNetwork.BackColor = System.Drawing.Color.White;
            this.featureNavNetwork.DisplayName = "Network";
            this.featureNavNetwork.Dock = System.Windows.Forms.DockStyle.Top;
            this.featureNavNetwork.Location = new System.Drawing.Point(0, 135);
            this.featureNavNetwork.Margin = new System.Windows.Forms.Padding(0);
            this.featureNavNetwork.Name = "featureNavNetwork";
            this.featureNavNetwork.Size = new System.Drawing.Size(180, 50);
            this.featureNavNetwork.TabIndex = 8;
            this.featureNavNetwork.Click += new System.EventHandler(this.featureNavNetwork_Click);
            // 
            // featureNavStartups
            // 
            this.featureNavStartups.BackColor = System.Drawing.Color.White;
            this.featureNavStartups.DisplayName = "Startups";
            this.featureNavStartups.Dock = System.Windows.Forms.DockStyle.Top;
            this.featureNavStartups.Location = new System.Drawing.Point(0, 220);
            this.featureNavStartups.Margin = new System.Windows.Forms.Padding(0);
            this.featureNavStartups.Name = "featureNavStartups";
            this.featureNavStartups.Size = new System.Drawing.Size(180, 50);
            this.featureNavStartups.TabIndex = 1;
            this.featureNavStartups.Click += new System.EventHandler(this.featureNavStartups_Click);
            // 
            // featureNavSepTools
            // 
            this.featureNavSepTools.DisplayName = "TOOLS";
            this.featureNavSepTools.Dock = System.Windows.Forms.DockStyle.Top;
            this.featureNavSepTools.Location = new System.Drawing.Point(0, 185);
            this.featureNavSepTools.Name = "featureNavSepTools";
            this.featureNavSepTools.Size = new System.Drawing.Size(180, 35);
            this.featureNavSepTools.TabIndex = 6;
            // 
            // featureNavPrograms
            // 
            this.featureNavPrograms.BackColor = System.Drawing.Color.White;
            this.featureNavPrograms.DisplayName = "Programs";
            this.featureNavPrograms.Dock = System.Windows.Forms.DockStyle.Top;
            this.featureNavPrograms.Location = new System.Drawing.Point(0, 270);
            this.featureNavPrograms.Margin = new System.Windows.Forms.Padding(0);
            this.featureNavPrograms.Name = "featureNavPrograms";
            this.featureNavPrograms.Size = new System.Drawing.Size(180, 50);
            this.featureNavPrograms.TabIndex = 2;
            this.featureNavPrograms.Click += new System.EventHandler(this.featureNavPrograms_Click);
            // 
            // featureNavBrowsers
            // 
            this.featureNavBrowsers.BackColor = System.Drawing.Color.White;
            this.featureNavBrowsers.DisplayName = "Browsers";
            this.featureNavBrowsers.Dock = System.Windows.Forms.DockStyle.Top;
            this.featureNavBrowsers.Location = new System.Drawing.Point(0, 320);
            this.featureNavBrowsers.Margin = new System.Windows.Forms.Padding(0);
            this.featureNavBrowsers.Name = "featureNavBrowsers";
            this.featureNavBrowsers.Size = new System.Drawing.Size(180, 50);
            this.featureNavBrowsers.TabIndex = 3;
            this.featureNavBrowsers.Click += new System.EventHandler(this.featureNavBrowsers_Click);
            // 
            // featureNavActivity
            // 
            this.featureNavActivity.BackColor = System.Drawing.Color.White;
            this.featureNavActivity.DisplayName = "Activity";
            this.featureNavActivity.Dock = System.Windows.Forms.DockStyle.Top;
            this.featureNavActivity.Location = new System.Drawing.Point(0, 85);
            this.featureNavActivity.Margin = new System.Windows.Forms.Padding(0);
            this.featureNavActivity.Name = "featureNavActivity";
            this.featureNavActivity.Size = new System.Drawing.Size(180, 50);
            this.featureNavActivity.TabIndex = 7;
            this.featureNavActivity.Click += new System.EventHandler(this.featureNavActivity_Click);
            // 
            // featureNavOverview
            // 
            this.featureNavOverview.BackColor = System.Drawing.Color.White;
            this.featureNavOverview.DisplayName = "Overview";
            this.featureNavOverview.Dock = System.Windows.Forms.DockStyle.Top;
            this.featureNavOverview.Location = new System.Drawing.Point(0, 0);
            this.featureNavOverview.Margin = new System.Windows.Forms.Padding(0);
            this.featureNavOverview.Name = "featureNavOverview";
            this.featureNavOverview.Size = new System.Drawing.Size(180, 50);
            this.featureNavOverview.TabIndex = 4;
            this.featureNavOverview.Click += new System.EventHandler(this.featureNavOverview_Click);
            // 
            // panelFeature
            // 
            this.panelFeature.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelFeature.Location = new System.Drawing.Point(180, 0);
            this.panelFeature.Name = "panelFeature";
            this.panelFeature.Size = new System.Drawing.Size(598, 459);
            this.panelFeature.TabIndex = 4;
            this.panelFeature.Paint += new System.Windows.Forms.PaintEventHandler(this.panelNav_Paint);
            // 
            // ctlFeature_Applications
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panelFeature);
            this.Controls.Add(this.panelNav);
            this.Name = "ctlFeature_Applications";
            this.Size = new System.Drawing.Size(778, 459);
            this.panelNav.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		private System.ComponentModel.IContainer components;
		/// <summary>
		/// This is the parent of LoadedFeatureControl.
		/// </summary>
		private Reason.rsUICtls.BaseControls.Panel panelFeature;
		private Reason.rsUICtls.BaseControls.Panel panelNav;
		/// <summary>
		/// The nav items' Active flags are all cleared and one is set again by ChangeFeature.
		/// </summary>
		private Reason.rsUICtls.CommonControls.FeatureNav featureNavOverview;
		private Reason.rsUICtls.CommonControls.FeatureNav featureNavBrowsers;
		private Reason.rsUICtls.CommonControls.FeatureNav featureNavPrograms;
		private Reason.rsUICtls.CommonControls.FeatureNav featureNavStartups;
		/// <summary>
		/// Separator items have no click handler. They only label groups of nav items.
		/// </summary>
		private Reason.rsUICtls.CommonControls.FeatureNavSep featureNavSepTools;
		private Reason.rsUICtls.CommonControls.FeatureNav featureNavActivity;
		private Reason.rsUICtls.CommonControls.FeatureNav featureNavNetwork;
		private Reason.rsUICtls.CommonControls.FeatureNavSep featureNavSepActivity;

	}
}
