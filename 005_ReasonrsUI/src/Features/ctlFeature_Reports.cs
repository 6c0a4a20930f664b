/*
 * Shows a reports screen with a left navigation strip of report categories and a right-hand panel
 * that holds one report view at a time. The constructor builds the layout through
 * InitializeComponent, then styles and localizes the navigation items and loads the requested
 * category, using the overview when given the enum default. LoadFeature and the click handlers all
 * go through LoadFeatureForce. That method disposes the previous view, clears the Active flag on
 * all five navigation items, builds the view for the chosen category, docks it into panelFeature
 * and records the category in LoadedFeature. LoadedFeatureControl is shared between
 * LoadFeatureForce and Dispose, and both dispose it and set it to null.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Reason.rsEngine;
using Reason.rsUI.Managers;
using Reason.rsUICtls.BaseControls;
using Reason.rsUICtls.CommonControls;

namespace Reason.rsUI.Features {
    /// <summary>
    /// Represents the feature control for viewing threat reports.
    /// </summary>
    internal class ctlFeature_Reports : UserControl {
        /// <summary>
        /// The currently loaded feature.
        /// </summary>
        internal frmMain.Features LoadedFeature;

        /// <summary>
        /// The currently loaded control.
        /// </summary>
        internal Control LoadedFeatureControl;

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Docked left and 180 pixels wide; it hosts the navigation items and separators, and its
        /// Paint handler draws the shaded right edge.
        /// </summary>
        private Reason.rsUICtls.BaseControls.Panel panelNav;
        private FeatureNav featureNavRemovals;
        private FeatureNav featureNavProtection;
        private FeatureNav featureNavScans;
        private FeatureNav featureNavOverview;
        /// <summary>
        /// Fills the space to the right of panelNav and is the parent of whichever view
        /// LoadFeatureForce last created.
        /// </summary>
        private Reason.rsUICtls.BaseControls.Panel panelFeature;
        private FeatureNav featureNavQurantine;
        private FeatureNavSep featureNavSepTools;
        private FeatureNavSep featureNavSepHistory;

        /// <summary>
        /// Initialize the feature control.
        /// </summary>
        /// <param name="Load">Load a specific category of report items.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal ctlFeature_Reports(frmMain.Features Load) {
            // Any failure during setup is logged and swallowed, so the control can still be shown
            // with only part of its setup done.
            try {
                //enable built in double buffering
                this.DoubleBuffered = true;
                // Must run first, because it creates the navigation controls that the following
                // lines style and label.
                this.InitializeComponent();

                //history separator
                this.featureNavSepHistory.Font = ResourceManager.Font_Default;
                // The looked-up separator text is uppercased before display, and the same is done
                // for the Toolbox separator below.
                this.featureNavSepHistory.displayName = LanguageManager.GetString("UI_INTERFACE_REPORT_NAV_HISTORY", "").ToUpper();
                // Only the history separator gets the top shadow; the Toolbox separator keeps its
                // default.
                this.featureNavSepHistory.TopShadow = true;

                //navigation states
                this.featureNavOverview.FontDefault = ResourceManager.Font_Default;
                // Each navigation item gets a regular and a bold font and a localized name, with
                // an English fallback when the resource key is missing.
                this.featureNavOverview.FontActive = ResourceManager.Font_Default_Bold;
                this.featureNavOverview.DisplayName = LanguageManager.GetString("UI_INTERFACE_REPORT_NAV_OVERVIEW", "Overview");

                this.featureNavScans.FontDefault = ResourceManager.Font_Default;
                this.featureNavScans.FontActive = ResourceManager.Font_Default_Bold;
                this.featureNavScans.displayName = LanguageManager.GetString("UI_INTERFACE_REPORT_NAV_SCANS", "Scans");

                this.featureNavProtection.FontDefault = ResourceManager.Font_Default;
                this.featureNavProtection.FontActive = ResourceManager.Font_Default_Bold;
                this.featureNavProtection.DisplayName = LanguageManager.GetString("UI_INTERFACE_REPORT_NAV_PROTECTION", "Protection");

                this.featureNavRemovals.FontDefault = ResourceManager.Font_Default;
                this.featureNavRemovals.FontActive = ResourceManager.Font_Default_Bold;
                this.featureNavRemovals.DisplayName = LanguageManager.GetString("UI_INTERFACE_REPORT_NAV_REMOVALS", "Removals");

                //tools separator
                this.featureNavSepTools.Font = ResourceManager.Font_Default;
                this.featureNavSepTools.displayName = LanguageManager.GetString("UI_INTERFACE_NAV_TOOLBOX", "Toolbox").ToUpper();

                this.featureNavQurantine.FontDefault = ResourceManager.Font_Default;
                this.featureNavQurantine.FontActive = ResourceManager.Font_Default_Bold;
                this.featureNavQurantine.DisplayName = LanguageManager.GetString("UI_INTERFACE_REPORT_NAV_QUARANTINE", "Quarantine");

                //no specific category, show the overview
                if (Load == default(frmMain.Features)) {
                    Load = frmMain.Features.Reports_Overview;
                }

                //set default feature
                this.LoadFeature(Load);
            }
            catch (Exception ex) {
                LogManager.logError(Application.ProductVersion, "ctlFeature_Reports", "ctlFeature_Reports", "BackColor Failure", ex);
            }
        }

        /// <summary>
        /// Override to free resources.
        /// </summary>
        /// <param name="disposing">Override argument.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing) {
            // The finally block makes sure base.Dispose runs even if freeing the loaded view
            // throws.
            try {
                if (disposing) {
                    //free actives
                    if (components != null) {
                        this.components.Dispose();
                    }

                    // Nulling the field after disposing keeps LoadFeatureForce and later code from
                    // touching a disposed view through it.
                    if (this.LoadedFeatureControl != null) {
                        this.LoadedFeatureControl.Dispose();
                        this.LoadedFeatureControl = null;
                    }
                }
            }
            catch (Exception ex) {
                // The failure is logged under code 4043-A and not rethrown, so disposal of the
                // base control still completes.
                LogManager.logError(Application.ProductVersion, "ctlFeature_Reports", "4043-A", "Dispose Failure", ex);
            }
            finally {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Load the specified feature.
        /// </summary>
        /// <param name="Load">The specified feature value or category.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void LoadFeature(frmMain.Features Load) {
            // Passes force as false, so asking again for the category already shown does nothing.
            this.LoadFeatureForce(Load, false);
        }

        /// <summary>
        /// Load the specified feature.
        /// </summary>
        /// <param name="Load">The specified feature value or category.</param>
        /// <param name="force"><c>true</c> to force the request, <c>false</c> otherwise.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void LoadFeatureForce(frmMain.Features Load, bool force) {
            List<HistoryManager.HistoryObject.HistoryTypes> lstHistoryProtection;
            List<HistoryManager.HistoryObject.HistoryTypes> lstHistoryRemovals;

            try {
                //prevent ui lag
                if (Load == this.LoadedFeature && !force) {
                    return;
                }

                //remove the current feature view
                if (this.LoadedFeatureControl != null && !this.LoadedFeatureControl.IsDisposed) {
                    this.LoadedFeatureControl.Dispose();
                    this.LoadedFeatureControl = null;
                }

                //create a wait cursor
                this.Cursor = Cursors.WaitCursor;

                // Clearing every flag first means only the item set in the matching case below
                // ends up highlighted.
                this.featureNavScans.Active = false;
                this.featureNavProtection.Active = false;
                this.featureNavOverview.Active = false;
                this.featureNavRemovals.Active = false;
                this.featureNavQurantine.Active = false;

                //select which version of the report control to display
                switch (Load) {
                    case frmMain.Features.Reports_Overview:
                        this.featureNavOverview.Active = true;
                        this.LoadedFeatureControl = new ctlFeature_Reports_Overview();
                        break;

                    // The removals view is limited to a single history type, removals of scan
                    // detections.
                    case frmMain.Features.Reports_Removals:
                        //removals
                        lstHistoryRemovals = new List<HistoryManager.HistoryObject.HistoryTypes> {
                            HistoryManager.HistoryObject.HistoryTypes.Removal_ScanDetectionObject
                        };

                        this.featureNavRemovals.Active = true;
                        // The details view gets the history types to list, a localized navigation
                        // name and a localized title. The label and two heading values are passed
                        // as raw resource keys rather than looked-up text.
                        this.LoadedFeatureControl = new ctlFeature_Reports_Details(lstHistoryRemovals, LanguageManager.GetString("UI_INTERFACE_REPORT_NAV_REMOVALS", "Removals"), LanguageManager.GetString("UI_INTERFACE_REPORT_REMOVALS_TITLE", "Removal History"), "UI_INTERFACE_REPORT_REMOVALS_LABEL1", "UI_INTERFACE_REPORT_REMOVALS_HEADING1", "UI_INTERFACE_REPORT_REMOVALS_HEADING2");
                        break;

                    case frmMain.Features.Reports_Scans:
                        // The scans view covers the manual scan types custom, full and quick, in
                        // the order listed here.
                        List<HistoryManager.HistoryObject.HistoryTypes> lstHistoryScans = new List<HistoryManager.HistoryObject.HistoryTypes> {
                            HistoryManager.HistoryObject.HistoryTypes.ScanManual_Custom,
                            HistoryManager.HistoryObject.HistoryTypes.ScanManual_Full,
                            HistoryManager.HistoryObject.HistoryTypes.ScanManual_Quick,
                            HistoryManager.HistoryObject.HistoryTypes.ScanManual_Full,
                            HistoryManager.HistoryObject.HistoryTypes.ScanManual_Quick
                        };

                        this.featureNavScans.Active = true;
                        this.LoadedFeatureControl = new ctlFeature_Reports_Details(lstHistoryScans, LanguageManager.GetString("UI_INTERFACE_REPORT_NAV_SCANS", "Scans"), LanguageManager.GetString("UI_INTERFACE_REPORT_SCANS_TITLE", "Scan History"), "UI_INTERFACE_REPORT_SCANS_LABEL1", "UI_INTERFACE_REPORT_SCANS_HEADING1", "UI_INTERFACE_REPORT_SCANS_HEADING2");
                        break;

                    case frmMain.Features.Reports_Protection:
                        //protection
                        lstHistoryProtection = new List<HistoryManager.HistoryObject.HistoryTypes> {
                            HistoryManager.HistoryObject.HistoryTypes.ProtectionEvent_DetectionHandled,
                            HistoryManager.HistoryObject.HistoryTypes.ProtectionEvent_SuspiciousFileUnhandled,
                            HistoryManager.HistoryObject.HistoryTypes.ProtectionEvent_UncheckyNotification,
                            HistoryManager.HistoryObject.HistoryTypes.ProtectionEvent_UnhandledDetection,
                            HistoryManager.HistoryObject.HistoryTypes.ChromeProtectionEvent_InlineBlocked,
                            HistoryManager.HistoryObject.HistoryTypes.ChromeProtectionEvent_InlineDetected,
                            HistoryManager.HistoryObject.HistoryTypes.ChromeProtectionEvent_RegistryDetected,
                            HistoryManager.HistoryObject.HistoryTypes.ChromeProtectionEvent_ResgitryBlocked
                        };
                        this.featureNavProtection.Active = true;
                        this.LoadedFeatureControl = new ctlFeature_Reports_Details(lstHistoryProtection, LanguageManager.GetString("UI_INTERFACE_REPORT_NAV_PROTECTION", "Protection"), LanguageManager.GetString("UI_INTERFACE_REPORT_PROTECTION_TITLE", "Protection History"), "UI_INTERFACE_REPORT_PROTECTION_LABEL1", "UI_INTERFACE_REPORT_PROTECTION_HEADING1", "UI_INTERFACE_REPORT_PROTECTION_HEADING2");
                        break;

                    // Quarantine has its own control that takes no arguments; in the navigation
                    // strip it sits under the Toolbox separator rather than the history items.
                    case frmMain.Features.Quarantine:
                        this.featureNavQurantine.Active = true;

                        //quarantine
                        this.LoadedFeatureControl = new ctlFeature_Quarantine();
                        break;
                }

                //load the selected report control
                this.LoadedFeatureControl.Dock = DockStyle.Fill;
                this.panelFeature.Controls.Add(this.LoadedFeatureControl);

                //set our return point
                this.LoadedFeature = Load;
                this.Cursor = Cursors.Default;
            }
            catch (Exception ex) {
                // Errors are logged under code 4043-B and not rethrown, so a failed load never
                // reaches the click handler that triggered it.
                LogManager.logError(Application.ProductVersion, "ctlFeature_Reports", "4043-B", "Report LoadedFeature Failure", ex);
            }
        }

        /// <summary>
        /// <c>LoadFeature</c> event: Overview
        /// </summary>
        /// <param name="sender"><paramref name="sender"/> argument.</param>
        /// <param name="e"><paramref name="e"/> argument.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void featureNavOverview_Click(object sender, EventArgs e) {
            // Every click handler routes through LoadFeature, so clicking the item that is already
            // active is a no-op.
            this.LoadFeature(frmMain.Features.Reports_Overview);
        }

        /// <summary>
        /// <c>LoadFeature</c> event: Scans
        /// </summary>
        /// <param name="sender"><paramref name="sender"/> argument.</param>
        /// <param name="e"><paramref name="e"/> argument.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void featureNavScans_Click(object sender, EventArgs e) {
            this.LoadFeature(frmMain.Features.Reports_Scans);
        }

        /// <summary>
        /// <c>LoadFeature</c> event: Protection
        /// </summary>
        /// <param name="sender"><paramref name="sender"/> argument.</param>
        /// <param name="e"><paramref name="e"/> argument.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void featureNavProtection_Click(object sender, EventArgs e) {
            this.LoadFeature(frmMain.Features.Reports_Protection);
        }

        /// <summary>
        /// <c>LoadFeature</c> event: Removals
        /// </summary>
        /// <param name="sender"><paramref name="sender"/> argument.</param>
        /// <param name="e"><paramref name="e"/> argument.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FeatureNavRemovals_Click(object sender, EventArgs e) {
            this.LoadFeature(frmMain.Features.Reports_Removals);
        }

        /// <summary>
        /// <c>LoadFeature</c> event: Quarantine
        /// </summary>
        /// <param name="sender"><paramref name="sender"/> argument.</param>
        /// <param name="e"><paramref name="e"/> argument.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FeatureNavQurantine_Click(object sender, EventArgs e) {
            this.LoadFeature(frmMain.Features.Quarantine);
        }

        /// <summary>
        /// <c>PaintEvent</c> event: panelNav
        /// </summary>
        /// <param name="sender"><paramref name="sender"/> argument.</param>
        /// <param name="e"><paramref name="e"/> argument.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void panelNav_Paint(object sender, PaintEventArgs e) {
            try {
                // Draws three 1-pixel vertical lines in the rightmost columns of panelNav, fading
                // from the outer edge inward to give a soft border against panelFeature. With a
                // width of 180, the lines fall at x = 179, 178 and 177.
                using (Pen penLineBase = new Pen(Color.FromArgb(230, 230, 230), 1)) {
                    // The darkest grey (230) goes on the outermost column, and each line runs from
                    // the top to the last pixel row (Height - 1).
                    e.Graphics.DrawLine(penLineBase, panelNav.Width - 1, 0, panelNav.Width - 1, panelNav.Height - 1);
                }

                using (Pen penLineMid = new Pen(Color.FromArgb(236, 236, 236), 1)) {
                    // The middle grey (236) sits one column in from the edge.
                    e.Graphics.DrawLine(penLineMid, panelNav.Width - 2, 0, panelNav.Width - 2, panelNav.Height - 1);
                }

                using (Pen penLineTop = new Pen(Color.FromArgb(246, 246, 246), 1)) {
                    // The lightest grey (246) is innermost, blending into the white navigation
                    // items; any drawing exception is ignored by the empty catch.
                    e.Graphics.DrawLine(penLineTop, panelNav.Width - 3, 0, panelNav.Width - 3, panelNav.Height - 1);
                }
            }
            catch {
                //do nothing
            }
        }

        /// <summary>
        /// Designer layout of the feature control.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent() {
            this.panelNav = new Reason.rsUICtls.BaseControls.Panel();
            this.featureNavQurantine = new FeatureNav();
            this.featureNavSepTools = new FeatureNavSep();
            this.featureNavRemovals = new FeatureNav();
            this.featureNavProtection = new FeatureNav();
            this.featureNavScans = new FeatureNav();
            this.featureNavOverview = new FeatureNav();
            this.panelFeature = new Reason.rsUICtls.BaseControls.Panel();
            this.featureNavSepHistory = new FeatureNavSep();
            this.panelNav.SuspendLayout();
            this.SuspendLayout();

            //panelNav
            this.panelNav.Controls.Add(this.featureNavQurantine);
            this.panelNav.Controls.Add(this.featureNavSepTools);
            this.panelNav.Controls.Add(this.featureNavRemovals);
            this.panelNav.Controls.Add(this.featureNavProtection);
            this.panelNav.Controls.Add(this.featureNavScans);
            this.panelNav.Controls.Add(this.featureNavOverview);
            this.panelNav.Controls.Add(this.featureNavSepHistory);
            this.panelNav.Dock = DockStyle.Left;
            this.panelNav.Location = new Point(0, 0);
            this.panelNav.Margin = new Padding(0);
            this.panelNav.Name = "panelNav";
            this.panelNav.Size = new Size(180, 437);
            this.panelNav.TabIndex = 1;
            this.panelNav.Paint += new PaintEventHandler(this.panelNav_Paint);

            //featureNavQurantine
            this.featureNavQurantine.BackColor = Color.White;
            this.featureNavQurantine.DisplayName = "QUARANTINE";
            this.featureNavQurantine.Dock = DockStyle.Top;
            this.featureNavQurantine.Location = new Point(0, 235);
            this.featureNavQurantine.Margin = new Padding(0);
            this.featureNavQurantine.Name = "featureNavQurantine";
            this.featureNavQurantine.Size = new Size(180, 50);
            this.featureNavQurantine.TabIndex = 5;
            this.featureNavQurantine.Click += new EventHandler(this.FeatureNavQurantine_Click);

            //featureNavSepTools
            this.featureNavSepTools.BackColor = Color.FromArgb(249, 249, 249);
            this.featureNavSepTools.DisplayName = "Toolbox";
            this.featureNavSepTools.Dock = DockStyle.Top;
            this.featureNavSepTools.Location = new Point(0, 200);
            this.featureNavSepTools.Name = "featureNavSepTools";
            this.featureNavSepTools.Size = new Size(180, 35);
            this.featureNavSepTools.TabIndex = 6;

            //featureNavRemovals
            this.featureNavRemovals.BackColor = Color.White;
            this.featureNavRemovals.DisplayName = "Removals";
            this.featureNavRemovals.Dock = DockStyle.Top;
            this.featureNavRemovals.Location = new Point(0, 150);
            this.featureNavRemovals.Margin = new Padding(0);
            this.featureNavRemovals.Name = "featureNavRemovals";
            this.featureNavRemovals.Size = new Size(180, 50);
            this.featureNavRemovals.TabIndex = 4;
            this.featureNavRemovals.Click += new EventHandler(this.FeatureNavRemovals_Click);

            //featureNavProtection
            this.featureNavProtection.BackColor = Color.White;
            this.featureNavProtection.DisplayName = "Protection";
            this.featureNavProtection.Dock = DockStyle.Top;
            this.featureNavProtection.Location = new Point(0, 100);
            this.featureNavProtection.Margin = new Padding(0);
            this.featureNavProtection.Name = "featureNavProtection";
            this.featureNavProtection.Size = new Size(180, 50);
            this.featureNavProtection.TabIndex = 3;
            this.featureNavProtection.Click += new EventHandler(this.featureNavProtection_Click);

            //featureNavScans
            this.featureNavScans.BackColor = Color.White;
            this.featureNavScans.DisplayName = "Scans";
            this.featureNavScans.Dock = DockStyle.Top;
            this.featureNavScans.Location = new Point(0, 50);
            this.featureNavScans.Margin = new Padding(0);
            this.featureNavScans.Name = "featureNavScans";
            this.featureNavScans.Size = new Size(180, 50);
            this.featureNavScans.TabIndex = 2;
            this.featureNavScans.Click += new EventHandler(this.featureNavScans_Click);

            //featureNavOverview
            this.featureNavOverview.BackColor = Color.White;
            this.featureNavOverview.DisplayName = "";
            this.featureNavOverview.Dock = DockStyle.Top;
            this.featureNavOverview.Location = new Point(0, 0);
            this.featureNavOverview.Margin = new Padding(0);
            this.featureNavOverview.Name = "featureNavOverview";
            this.featureNavOverview.Size = new Size(180, 50);
            this.featureNavOverview.TabIndex = 1;
            this.featureNavOverview.Click += new EventHandler(this.featureNavOverview_Click);

            //panelFeature
            this.panelFeature.Dock = DockStyle.Fill;
            this.panelFeature.Location = new Point(180, 0);
            this.panelFeature.Name = "panelFeature";
            this.panelFeature.Size = new Size(575, 437);
            this.panelFeature.TabIndex = 2;

            //featureNavSepHistory
            this.featureNavSepHistory.BackColor = Color.FromArgb(249, 249, 249);
            this.featureNavSepHistory.DisplayName = "";
            this.featureNavSepHistory.Dock = DockStyle.Top;
            this.featureNavSepHistory.Location = new Point(0, 285);
            this.featureNavSepHistory.Name = "featureNavSepHistory";
            this.featureNavSepHistory.Size = new Size(180, 35);
            this.featureNavSepHistory.TabIndex = 7;

            //ctlFeature_Reports
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.White;
            this.Controls.Add(this.panelFeature);
            this.Controls.Add(this.panelNav);
            this.Name = "ctlFeature_Reports";
            this.Size = new Size(755, 437);
            this.panelNav.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
