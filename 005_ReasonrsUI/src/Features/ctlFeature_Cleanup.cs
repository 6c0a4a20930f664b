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

namespace Reason.rsUI.Features
{
    public partial class ctlFeature_Cleanup : UserControl
    {
        /// <summary>
        /// Builds the Quick Cleanup panel in a neutral state: both buttons disabled, results list
        /// and header hidden, progress label hidden. Any exception is logged rather than thrown, so
        /// a failed setup leaves a partly styled control on the form instead of breaking the host.
        /// </summary>
        public ctlFeature_Cleanup()
        {
            try
            {
                // Set before InitializeComponent so the child layout created there paints against
                // the buffered surface from the first paint.
                DoubleBuffered = true;

                // Must run before the styling below, since every control referenced afterwards is
                // created here.
                InitializeComponent();

                lblHeader.Font = FontTable.FontHeader;
                lblHeader.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                // Header text is upper-cased after localization, so translations supply normal
                // case.
                lblHeader.Text = rsLocalization.GetString("CleanupSettings.Header", "Quick Cleanup").ToUpper();

                lblHeaderSub.Font = FontTable.FontDefault;
                lblHeaderSub.ForeColor = ColorTable.ColorFaceOnWhiteLight;
                lblHeaderSub.Text = rsLocalization.GetString("CleanupSettings.HeaderSub", "Remove unneeded files to free up disk space");

                lnkSettings.Text = rsLocalization.GetString("CleanupSettings.LnkSettings", "Settings");
                lnkSettings.Font = FontTable.FontDefault;

                lnkDefaultLocations.Text = rsLocalization.GetString("CleanupSettings.LnkLocations", "Default locations");
                lnkDefaultLocations.Font = FontTable.FontDefault;
                // Hidden from the start; nothing in this file shows it again.
                lnkDefaultLocations.Visible = false;

                panelList.BackColor = ColorTable.ColorControlBorderDefault;
                panelSep.BackColor = ColorTable.ColorControlBorderDefault;

                panelFooter.BackColor = ColorTable.ColorFooterBackDefault;

                cmdAnalyze.Font = FontTable.FontDefault;
                // Brought to the front so the button stays above any panel it overlaps in the
                // footer.
                cmdAnalyze.BringToFront();
                cmdAnalyze.Text = rsLocalization.GetString("CleanupSettings.AnalyzeBtn", "Analyze");
                // Analyze starts disabled; nothing in this file enables it, so it stays off until
                // other code changes it.
                cmdAnalyze.Enabled = false;

                cmdClean.Font = FontTable.FontDefault;
                cmdClean.BringToFront();
                cmdClean.Text = rsLocalization.GetString("CleanupSettings.CleanBtn", "Clean");
                // Clean starts disabled as well, since there are no analysis results to act on
                // yet.
                cmdClean.Enabled = false;

                lblEmpty.BackColor = Color.White;
                lblEmpty.ForeColor = ColorTable.ColorFaceOnWhiteMedium;
                lblEmpty.Text = rsLocalization.GetString("CleanupSettings.Empty", "Nothing to show");

                {
                    listViewGroups.Columns.Add("#", 200);
                    listViewGroups.FullRowSelect = true;

                    // An empty Begin/End pair with no items added in between; it only forces one
                    // layout pass before the checkbox and theme settings below.
                    listViewGroups.BeginUpdate();
                    listViewGroups.EndUpdate();

                    // Checkboxes let the user pick which groups are included;
                    // chkSettings_CheckedChanged saves settings whenever a check changes.
                    listViewGroups.CheckBoxes = true;
                    listViewGroups.SelectionColor = ColorTable.ColorListSelectionDefault;
                    listViewGroups.Font = FontTable.FontDefault;
                    listViewGroups.ShowItemToolTips = true;
                    utlControls.SetExplorerTheme(listViewGroups, false);
                }

                {
                    listViewItems.Columns.Add("#", 260);
                    listViewItems.Columns.Add("Files", 108, HorizontalAlignment.Right);
                    listViewItems.Columns.Add("Size", 108, HorizontalAlignment.Right);
                    listViewItems.FullRowSelect = true;

                    listViewItems.BeginUpdate();

                    listViewItems.HideSelection = false;

                    // The first argument is the group key that later code uses to place items; the
                    // second is only the localized caption. Keep keys unchanged when editing
                    // translations, or items will not land in their group.
                    listViewItems.Groups.Add(new ListViewGroup("Temporary .esm|.esp files", rsLocalization.GetString("CleanupSettings.GroupTempFiles", "Temporary .esm|.esp files")));
                    listViewItems.Groups.Add(new ListViewGroup("gameData", rsLocalization.GetString("CleanupSettings.GroupData", "Data")));
                    listViewItems.Groups.Add(new ListViewGroup("fileLogs", rsLocalization.GetString("CleanupSettings.GroupLogs", "Logs")));
                    listViewItems.Groups.Add(new ListViewGroup("gameLogs", rsLocalization.GetString("Cleanup_GroupGameLogs/Text", "Crash dumps, logs and scripts")));
                    listViewItems.Groups.Add(new ListViewGroup("dumps", rsLocalization.GetString("CleanupSettings.GroupDumps", "Dumps")));
                    listViewItems.Groups.Add(new ListViewGroup("mods", rsLocalization.GetString("CleanupSettings.GroupMods", "Mods")));
                    listViewItems.Groups.Add(new ListViewGroup("BIS", rsLocalization.GetString("CleanupSettings.GroupLargeBIS", "BIS")));

                    listViewItems.ShowItemToolTips = true;
                    utlControls.SetExplorerTheme(listViewItems, false);

                    // Groups are added inside one update block so the list redraws once rather
                    // than after each group.
                    listViewItems.EndUpdate();

                    // The results list stays hidden until there is something to show; lblEmpty
                    // covers that state.
                    listViewItems.Visible = false;
                }

                lblAnalysis.Font = FontTable.FontDefaultBold;
                lblAnalysis.Text = rsLocalization.GetString("CleanupSettings.Analysis", "Analysis");

                lblAnalysisResults.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                lblAnalysisResults.Font = FontTable.FontDefault;
                lblAnalysisResults.Text = "";
                // This overrides the ForeColor set three lines above, so the medium shade is the
                // one that takes effect.
                lblAnalysisResults.ForeColor = ColorTable.ColorFaceOnWhiteMedium;

                lblProgress.Font = FontTable.FontDefault;
                lblProgress.Visible = false;
                lblProgress.Text = "";
                lblProgress.ForeColor = ColorTable.ColorFaceOnWhiteMedium;

                panelItems.BackColor = Color.White;

                panelHeader.Visible = false;
                panelHeader.BackColor = Color.White;

                menuItemViewDetailedResults.Text = rsLocalization.GetString("Cleanup_ViewDetailedResults/Text", "View Detailed Results");
                menuItemViewDetailedResults.Font = FontTable.FontDefault;
                menuItemViewHelp.Text = rsLocalization.GetString("Cleanup_ViewHelp/Text", "Learn more about Quick Cleanup");
                menuItemViewHelp.Font = FontTable.FontDefault;

                // Called last, after every control is styled, so Initialize sees the final fonts,
                // colors and groups.
                Initialize();
            }
            catch (Exception ex)
            {
                rsDebug.LogError("rsUI", "Features/ctlFeature_Cleanup", "SettingsPrefix:Start", "#Feature#", ex);
            }
        }

        // Clean up any resources being used.
        protected override void Dispose(bool disposing)
        {
            // Errors during disposal are logged, and base.Dispose still runs from finally, so a
            // failure here never skips the base cleanup.
            try
            {
                if (disposing)
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }

                    // toolTip is created by a field initializer, not by the designer container, so
                    // it is disposed separately. Setting it to null stops a second Dispose call
                    // from disposing it again.
                    if (toolTip != null)
                    {
                        toolTip.Dispose();
                        toolTip = null;
                    }
                }
            }
            catch (Exception ex)
            {
                rsDebug.LogError("rsUI", "Features/ctlFeature_Cleanup", "SettingsPrefix:Stop", "#Feature#", ex);
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Owned by this control and released in Dispose.
        /// </summary>
        private rsUICtls.BaseControls.ToolTip toolTip = new rsUICtls.BaseControls.ToolTip();
        
        private bool loadinggroups;
        private bool didanalysis;
        private bool analyzing;
        private bool cleaning;
        private int TotalFiles;
        private long TotalFileBytes;
        private int currentLoadPercent;
        /// <summary>
        /// Flags for the load, analyze and clean states plus running totals. They start false or
        /// zero, which matches the idle state the constructor sets up.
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

        private void chkSettings_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Saves on every checkbox change, so each toggle is persisted at once with no
                // separate apply step. A save failure is only logged.
                rsSettings.Save();
            }
            catch (Exception ex)
            {
                rsDebug.LogError("rsUI", "Features/ctlFeature_Cleanup", "SettingsPrefix:CheckedChanged", "#Feature#", ex);
            }
        }
    }
}
