/*
 * A WinForms user control for the Quick Cleanup page. The constructor styles every label, link,
 * panel, button and list from the shared font and color tables and the language lookup, and builds
 * the item list's area groups. It then hands off to Initialize to reset the analysis counters. The
 * Load event fills the group list through LoadGroups, and the context menu acts on the single
 * selected analysis result, opening a details dialog or a help topic. Exceptions raised while
 * building or disposing the control are logged, not rethrown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO.Compression;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using Microsoft.Win32.TaskScheduler;

using Reason;
using Reason.rsUICtls;
using Reason.rsUICtls.BaseControls;
using Reason.rsEngine;
using Reason.rsUI.Managers;

namespace Reason.rsUI.Features
{
    public partial class ctlFeature_Cleanup : UserControl
    {
        public ctlFeature_Cleanup()
        {
            // If any step throws, the rest of the setup is skipped, including Initialize, and the
            // control is left partly styled; the exception is logged instead of failing the page.
            try
            {
                // Double buffering paints off-screen first, which keeps the many restyled child
                // controls from flickering while they redraw.
                DoubleBuffered = true;

                // InitializeComponent creates the child controls, so it must run before any
                // styling below. Otherwise the fields are still null and the first access throws
                // into the catch.
                InitializeComponent();

                lblHeader.Font = FontTable.FontHeader;
                lblHeader.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                // The second argument is the English fallback for a missing key. ToUpper runs
                // after the lookup, so a translated header is uppercased too.
                lblHeader.Text = LanguageManager.GetString("CleanupSettings.Header", "Quick Cleanup").ToUpper();

                lblHeaderSub.Font = FontTable.FontDefault;
                lblHeaderSub.ForeColor = ColorTable.ColorFaceOnWhiteLight;
                lblHeaderSub.Text = LanguageManager.GetString("CleanupSettings.HeaderSub", "Remove unneeded files to free up disk space");

                lnkSettings.Text = LanguageManager.GetString("CleanupSettings.LnkSettings", "Settings");
                lnkSettings.Font = FontTable.FontDefault;

                lnkDefaultLocations.Text = LanguageManager.GetString("CleanupSettings.LnkLocations", "Default locations");
                lnkDefaultLocations.Font = FontTable.FontDefault;
                lnkDefaultLocations.Visible = false;

                panelList.BackColor = ColorTable.ColorControlBorderDefault;
                panelSep.BackColor = ColorTable.ColorControlBorderDefault;

                panelFooter.BackColor = ColorTable.ColorFooterBackDefault;

                cmdAnalyze.Font = FontTable.FontDefault;
                cmdAnalyze.BringToFront();
                cmdAnalyze.Text = LanguageManager.GetString("CleanupSettings.AnalyzeBtn", "Analyze");
                // Analyze and Clean both start disabled, so neither can be pressed before the
                // groups are loaded.
                cmdAnalyze.Enabled = false;

                cmdClean.Font = FontTable.FontDefault;
                cmdClean.BringToFront();
                cmdClean.Text = LanguageManager.GetString("CleanupSettings.CleanBtn", "Clean");
                cmdClean.Enabled = false;

                lblEmpty.BackColor = Color.White;
                lblEmpty.ForeColor = ColorTable.ColorFaceOnWhiteMedium;
                lblEmpty.Text = LanguageManager.GetString("CleanupSettings.Empty", "Nothing to show");

                {
                    listViewGroups.Columns.Add("#", 200);
                    listViewGroups.FullRowSelect = true;

                    listViewGroups.BeginUpdate();
                    listViewGroups.EndUpdate();

                    listViewGroups.CheckBoxes = true;
                    listViewGroups.SelectionColor = ColorTable.ColorListSelectionDefault;
                    listViewGroups.Font = FontTable.FontDefault;
                    listViewGroups.ShowItemToolTips = true;
                }

                {
                    listViewItems.Columns.Add("#", 260);
                    listViewItems.Columns.Add("Files", 108, HorizontalAlignment.Right);
                    listViewItems.Columns.Add("Size", 108, HorizontalAlignment.Right);
                    listViewItems.FullRowSelect = true;

                    listViewItems.BeginUpdate();

                    listViewItems.HideSelection = false;

                    // Each group's key is the area name as written, spaces included. The language
                    // key drops the spaces, so "Windows Explorer" looks up
                    // "CleanupSettings.GroupWindowsExplorer" and falls back to "Windows Explorer"
                    // as the header.
                    foreach (string area in new[] { "System", "Windows Explorer", "Internet Explorer", "Microsoft Edge", "Google Chrome", "Mozilla Firefox", "Application" })
                        listViewItems.Groups.Add(new ListViewGroup(area, LanguageManager.GetString("CleanupSettings.Group" + area.Replace(" ", ""), area)));

                    listViewItems.ShowItemToolTips = true;

                    listViewItems.EndUpdate();

                    // The item list starts hidden, which leaves the empty note, made visible in
                    // Initialize, as the only content of the items panel.
                    listViewItems.Visible = false;
                }

                lblAnalysis.Font = FontTable.FontDefaultBold;
                lblAnalysis.Text = LanguageManager.GetString("CleanupSettings.Analysis", "Analysis");

                lblAnalysisResults.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                lblAnalysisResults.Font = FontTable.FontDefault;
                lblAnalysisResults.Text = "";
                lblAnalysisResults.ForeColor = ColorTable.ColorFaceOnWhiteMedium;

                lblProgress.Font = FontTable.FontDefault;
                lblProgress.Visible = false;
                lblProgress.Text = "";
                lblProgress.ForeColor = ColorTable.ColorFaceOnWhiteMedium;

                panelItems.BackColor = Color.White;

                panelHeader.Visible = false;
                panelHeader.BackColor = Color.White;

                menuItemViewDetailedResults.Text = LanguageManager.GetString("Cleanup_ViewDetailedResults/Text", "View Detailed Results");
                menuItemViewDetailedResults.Font = FontTable.FontDefault;
                menuItemViewHelp.Text = LanguageManager.GetString("Cleanup_ViewHelp/Text", "Learn more about Quick Cleanup");
                menuItemViewHelp.Font = FontTable.FontDefault;

                Initialize();
            }
            catch (Exception ex)
            {
                LogManager.logError("rsUI", "Features/ctlFeature_Cleanup", "SettingsPrefix:Start", "#Feature#", ex);
            }
        }

        // Clean up any resources being used.
        protected override void Dispose(bool disposing)
        {
            // A failure while disposing children is logged. The finally block still runs
            // base.Dispose, so the control's own handle is released either way.
            try
            {
                if (disposing)
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }

                    // The tooltip is not part of the components container, so it is disposed here
                    // by hand. Setting it to null makes a second Dispose call skip it.
                    if (toolTip != null)
                    {
                        toolTip.Dispose();
                        toolTip = null;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.logError("rsUI", "Features/ctlFeature_Cleanup", "SettingsPrefix:Stop", "#Feature#", ex);
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Created with the control itself, before the constructor body runs, and owned by this
        /// control until Dispose.
        /// </summary>
        private rsUICtls.BaseControls.ToolTip toolTip = new rsUICtls.BaseControls.ToolTip();
        
        private bool loadinggroups;
        private bool didanalysis;
        private bool analyzing;
        private bool cleaning;
        /// <summary>
        /// Reset to zero by Initialize together with TotalFileBytes, which is a long so that byte
        /// totals above about 2.1 billion do not overflow as an int would.
        /// </summary>
        private int TotalFiles;
        private long TotalFileBytes;
        private int currentLoadPercent;
        /// <summary>
        /// Cleared whenever the item list loses focus (listViewItems_Leave), so its effect never
        /// lasts beyond one visit to the list.
        /// </summary>
        private bool inhibitAutoCheck;

        private System.ComponentModel.IContainer components;
        private rsUICtls.BaseControls.PictureBox pictureBox1;
        private rsUICtls.BaseControls.LinkLabel lnkSettings;
        private rsUICtls.BaseControls.LinkLabel lnkDefaultLocations;
        private System.Windows.Forms.ImageList imageListViewGroups;
        private rsUICtls.BaseControls.Panel panelFooter;
        private System.Windows.Forms.Label lblProgress;
        private rsUICtls.BaseControls.PictureBox pictLoading;
        private rsUICtls.BaseControls.Button cmdClean;
        private rsUICtls.BaseControls.Panel panelList;
        private rsUICtls.BaseControls.ListView listViewGroups;
        private System.Windows.Forms.Label lblHeaderSub;
        private System.Windows.Forms.Label lblHeader;
        private rsUICtls.BaseControls.Button cmdAnalyze;
        private System.Windows.Forms.Label lblEmpty;
        private System.Windows.Forms.ImageList imagesGroups;
        private rsUICtls.BaseControls.Panel panelItems;
        private rsUICtls.BaseControls.ListView listViewItems;
        private rsUICtls.BaseControls.Panel panelHeader;
        private System.Windows.Forms.Label lblAnalysisResults;
        private System.Windows.Forms.ImageList imageListView;
        private rsUICtls.BaseControls.Panel panelSep;
        private System.Windows.Forms.Label lblAnalysis;
        private rsUICtls.BaseControls.ContextMenuStrip menuItems;
        private System.Windows.Forms.ToolStripMenuItem menuItemViewDetailedResults;
        private System.Windows.Forms.ToolStripMenuItem menuItemViewHelp;

        /// <summary>The page starts with no analysis: the empty note shows until groups are analysed.</summary>
        private void Initialize()
        {
            TotalFiles = 0;
            TotalFileBytes = 0;
            didanalysis = false;
            lblEmpty.Visible = true;
        }

        /// <summary>
        /// Load fires after the constructor, once the control is first shown, so group loading
        /// starts only when the page is displayed.
        /// </summary>
        private void ctlFeature_Cleanup_Load(object sender, EventArgs e) => LoadGroups();

        /// <summary>Clean cleans what the last analysis found (StartAnalyze asks first).</summary>
        private void cmdClean_Click(object sender, EventArgs e) => StartAnalyze();

        private void lnkSettings_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) => UIManager.showFeature(frmMain.Features.Settings, null);

        private void listViewItems_Leave(object sender, EventArgs e) => inhibitAutoCheck = false;

        /// <summary>
        /// The cursor becomes a hand only while HitItem returns an item under the pointer, and
        /// reverts to the default over empty space.
        /// </summary>
        private void listViewItems_MouseMove(object sender, MouseEventArgs e) => listViewItems.Cursor = listViewItems.HitItem(e.X, e.Y) != null ? Cursors.Hand : Cursors.Default;

        /// <summary>
        /// Yields null unless exactly one row is selected and its Tag holds an AnalysisResult. Zero
        /// or several selected rows, or a row with another kind of tag, give null.
        /// </summary>
        private Cleaner.Cleaner.AnalysisResult SelectedResult => listViewItems.SelectedItems.Count == 1 ? listViewItems.SelectedItems[0].Tag as Cleaner.Cleaner.AnalysisResult : null;

        private void menuItemViewDetailedResults_Click(object sender, EventArgs e)
        {
            // A null result means no single analysed row is selected, so the menu item does
            // nothing.
            if (SelectedResult == null) return;
            // The dialog is modal and owned by the containing form. The using block disposes it as
            // soon as it closes.
            using (frmCleanerDetails form = new frmCleanerDetails(SelectedResult)) form.ShowDialog(FindForm());
        }

        private void menuItemViewHelp_Click(object sender, EventArgs e)
        {
            // Opens the "cleanup" help topic at the selected result's group name. With no single
            // selection the click is ignored.
            if (SelectedResult != null) HelpManager.ShowHelp(ParentForm, "cleanup", SelectedResult.GroupName());
        }
    }
}
