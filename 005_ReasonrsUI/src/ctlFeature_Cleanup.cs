/*
 * Runs the cleanup feature's group selection and analysis pass. Checking a group in the left list
 * saves the selection to settings. A handler then collects the checked groups and queues AnalyzePC
 * on the thread pool. AnalyzePC asks Cleaner for each group's cleanable files, hands each result
 * to addAnalysisResult and advances a progress percentage. Worker-thread code reaches the controls
 * only through Invoke, and each call is guarded by IsDisposed. The analyzing and cleaning flags
 * are shared between the handlers and the worker; while either is set, check changes in the group
 * list are reverted or ignored.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Reason.rsEngine;
using Reason.rsEngine.Utilities;
using Reason.rsUI.Cleaner;
using Reason.rsUI.Managers;
using Reason.rsUICtls;
using Reason.rsUICtls.BaseControls;
using Reason.rsUtils;

namespace Reason.rsUI
{
    namespace Features
    {
        using Cleaner = Reason.rsUI.Cleaner.Cleaner;

        public partial class ctlFeature_Cleanup : UserControl
        {
            /// <summary>
            /// Keeps the "GroupsSelected" setting in step with the checked groups, stored as group
            /// names each followed by "||". Items whose Tag is not a group enum value change
            /// nothing.
            /// </summary>
            private void listViewGroups_ItemChecked(object a, ItemCheckedEventArgs c)
            {
                Cleaner.AnalysisResult.Groups groupid;
                string setting;

                try
                {
                    // Events raised while a pass runs are skipped; ItemCheck has already reverted
                    // the change in that case.
                    if (analyzing || cleaning)
                        return;

                    // While the list is being filled, programmatic checks must not rewrite the
                    // saved setting.
                    if (loadinggroups)
                        return;
                    
                    // save settings
                    setting = Settings.getSettingString("GroupsSelected");
                    // A missing setting becomes an empty string. A value longer than two
                    // characters gets a trailing "||" if it lacks one, so the next append stays
                    // delimited.
                    if(setting == null) setting = "";
                    if(setting.Length > 2 ) if (setting.Substring(setting.Length - 2) != "||")setting += "||";
                    
                    if(c.Item != null )
                    if (c.Item.Tag != null)
                        if (c.Item.Tag is Cleaner.AnalysisResult.Groups)
                        {
                            groupid = (Cleaner.AnalysisResult.Groups)c.Item.Tag;
                            
                            // Removing before appending keeps each group at most once. For
                            // example, "A||B||" with C checked becomes "A||B||C||", and unchecking
                            // B then gives "A||C||".
                            if (c.Item.Checked)
                            {                              
                                setting = setting.Replace(groupid.ToString() + "||", "");
                                setting += (groupid.ToString() + "||");
                            }
                            else
                                setting = setting.Replace(groupid.ToString() + "||", "");

                           
                            // The setting is written on every check change, not only when analysis
                            // starts.
                            Settings.setSetting("GroupsSelected", setting);

                            lnkDefaultLocations.setVisible(true);

                            // Checking the logins group shows an informational message about
                            // clearing saved logins. Unchecking it shows nothing.
                            if (groupid == Cleaner.AnalysisResult.Groups.Google_Chrome__Logins)
                            {
                                if (c.Item.Checked)
                                {
                                    frmMessageBox.showMessage(FindForm(), LanguageManager.TranslateString("You have selected to clear data from a Google Chrome profile that may contain saved logins. \n\nThis will remove all of the saved authentication information (including passwords) from this profile. \nThis will NOT remove your browser history\n\nAre you sure you want to do this?"), LanguageManager.TranslateString("Select the items to clear in the left box"), MessageBoxButtons.OK, MessageBoxDefaultButton.Button1, MessageBoxIcon.Asterisk, false);
                                }
                            }
                        }
                    
                }
                catch (Exception e)
                {
                    LogManager.logError("rsUI", "ctlFeature_Cleanup", "listViewGroups_ItemChecked", "", e);
                }
            }

            /// <summary>
            /// ItemCheck fires before the check state changes, so setting NewValue back to
            /// CurrentValue cancels the click while analyzing or cleaning.
            /// </summary>
            private void  listViewGroups_ItemCheck(object a, ItemCheckEventArgs c)
            {
                try 
	            {   
                    if (analyzing || cleaning)
                    {
                        // Any exception here is swallowed, leaving the click unchanged.
                        c.NewValue = c.CurrentValue;
                    }
	            }
	            catch{}
            }
           
            /// <summary>
            /// Checks that at least one group is selected before starting analysis, otherwise it
            /// prompts the user.
            /// </summary>
            private void  listViewGroups_AfterLabelEdit(object a, EventArgs c)
            {
                try
                {
                    int cntGroupsChecked = 0;
                    
                    // Items with a null Tag are not counted.
                    foreach (ListViewItem li in listViewGroups.Items)
                    {
                        if (li.Tag == null)
                            continue;

                        if (li.Checked)
                        {
                            cntGroupsChecked+=1;
                            // The loop stops at the first checked group, so the count is only ever
                            // 0 or 1.
                            break;
                        }
                    }


                    if (cntGroupsChecked == 0)
                        frmMessageBox.showMessage(FindForm(), LanguageManager.TranslateString("Please select the files and activities you want to clear and click the Analyze button."), LanguageManager.TranslateString("Select the items to clear in the left box"), MessageBoxButtons.OK, MessageBoxDefaultButton.Button1, MessageBoxIcon.Asterisk, false);
                    else
                        EnumerateAnalysisResults();
                }
                catch (Exception e)
                {
                    LogManager.logError("rsUI", "ctlFeature_Cleanup", "listViewGroups_AfterLabelEdit", "", e);
                }
            }
            
            /// <summary>
            /// Snapshots the checked groups on the UI thread, then runs AnalyzePC on a pool thread
            /// so the control stays responsive.
            /// </summary>
            private void EnumerateAnalysisResults()
            {
                
                try 
	            {   
                    Cleaner.AnalysisResult.Groups groupId; 
                    List<Cleaner.AnalysisResult.Groups> groups = new List<Cleaner.AnalysisResult.Groups>(); 
                    // enumerate filters

                    foreach (ListViewItem li in listViewGroups.Items)
                    {
                        if (li.Tag == null)
                            continue;

                        // Only checked items whose Tag is a group enum value are passed on, in
                        // list order.
                        if (li.Checked && li.Tag is Cleaner.AnalysisResult.Groups)
                        {
                            groupId = (Cleaner.AnalysisResult.Groups)li.Tag;
                            groups.Add(groupId); 
                        }
                    }
                    
                    // The delegate captures the local list, which is not changed after this point.
                    ThreadPool.QueueUserWorkItem(delegate { AnalyzePC(groups); }); 
	            }
	            catch (Exception e)
	            {

                    LogManager.logError("rsUI", "ctlFeature_Cleanup", "EnumerateAnalysisResults", "", e);
	            }
                finally
                {
                    // This runs as soon as the work item is queued, not when AnalyzePC ends;
                    // AnalyzePC sets analyzing to true again itself.
                    analyzing = false;
                    didanalysis = true;
                }
               



            }

            /// <summary>
            /// Runs on a pool thread and processes the groups one at a time. The inner try/finally
            /// restores the UI whatever happens. The outer finally clears analyzing and marks an
            /// analysis as done.
            /// </summary>
            internal void AnalyzePC(List<Cleaner.AnalysisResult.Groups> groups)
            {      
            try
            {
            try
            {
            try
            {
                List<string> excludeFn;
                int currentpercent=0;
                int pergroup;
                Cleaner.AnalysisResult analysisResult;      
                
                // Totals are reset here and then summed by addAnalysisResult for each result it
                // adds.
                TotalFiles = 0;
			    TotalFileBytes = 0;	
              
                
                analyzing = true;                

                currentpercent = 0;
                // Clears the previous results and disables the action controls on the UI thread
                // before scanning starts.
                MethodInvoker resetAnalysisControl_0 = delegate
                {
                    listViewItems.Groups.Clear();
                    listViewItems.Items.Clear();
                    lnkDefaultLocations.setVisible(false);
                    lblAnalysisResults.Text = LanguageManager.TranslateString("Files and activities found:");
                    pictLoading.Visible = true;
                    cmdAnalyze.Enabled = false;
                    cmdClean.Enabled = false;
                    lnkSettings.Enabled = false;                   
                    lblAnalysis.Text = LanguageManager.TranslateString("Analyzing PC");
                    lblAnalysis.Refresh();
                };
                if (!IsDisposed)
                this.Invoke(resetAnalysisControl_0);
                
                  
                System.Threading.Thread.Sleep(100);
                // The exclusion list is read once and shared by every group in this pass.
                excludeFn = GlobalLists.getGlobalLists("HFS_CLEANER_EXCLUSIONS");
                // The 96 points are shared between the groups, and SetLoadPercent(100) later closes
                // the gap. For example, 3 groups give 32 each, reaching 96. 7 groups round to 14
                // each, giving 98. An empty list divides by zero, which for doubles gives
                // Infinity, and the cast to int yields a value that is not usable as a share.
                pergroup = (int)Math.Round((double)96 / groups.Count, 0);
                // loop through the selected drives

                foreach (Cleaner.AnalysisResult.Groups filter in groups)
                {
                    try
                    {
                        // A failure in one group is logged by the catch below, and the loop moves
                        // on to the next group without adding that group's share.
                        analysisResult = Cleaner.enumCleanableFilesForGroup(filter, excludeFn);
                        
                        if (analysisResult != null)
                        {
                            /// Send Analysis result
                            /// 
                            addAnalysisResult(analysisResult, excludeFn);
                        }
                        // Progress grows cumulatively, one share per group whose scan did not
                        // throw.
                        currentpercent = currentpercent + pergroup;
                        SetLoadPercent(currentpercent);
                        
                    }
                    catch (Exception e){LogManager.logError("rsUI", "ctlFeature_Cleanup", "analysisPC", "", e);}
                  
                }
                /// cleanup UI
                System.Threading.Thread.Sleep(100);
                
                // Jumps to 100 whatever rounding left behind.
                SetLoadPercent(100);                

                // The summary label is rewritten here only for non-English languages; otherwise
                // the text set by addAnalysisResult stays.
                if (!IsDisposed)
                    if (LanguageManager.CurrentLanguage.ToLower() != "english")
                        lblAnalysisResults.Invoke(new MethodInvoker(delegate { lblAnalysisResults.Text = LanguageManager.TranslateString("Files and activities found") + ":   (" + TotalFiles + " " + LanguageManager.TranslateString("items", "files and activities cleared") + ": " + StringUtils.FormatBytes(TotalFileBytes) + ")"; }));
                
                // Queues one event log entry with the total byte count and file count for the
                // pass.
                rsUtils.EventLogManager.addQueuedEventLog(new EventLogManager.EventLog("Activity_or_File_Analysed", TotalFileBytes.ToString(), "", "File_Groups_Selected", "", 0, TotalFiles, 0, 0, 0, 0, 0, Program.CurrentVersion, ConfigurationManager.FeaturesActive));

                didanalysis = true;
                analyzing = false;
                if (!IsDisposed)
                    lblAnalysis.Invoke(new MethodInvoker(delegate { lblAnalysis.Text = LanguageManager.TranslateString("To clear these items, click the Clear button."); }));


            }
                catch (Exception e)
                {
                    LogManager.logError("rsUI", "ctlFeature_Cleanup", "analysisPC", "", e);
                }
                finally
                {
                    // The controls are re-enabled even when the scan throws. The default-locations
                    // link is shown when nothing was found.
                    if (!IsDisposed)
                        listViewItems.Invoke(new MethodInvoker(delegate 
                        {
                            if (listViewItems.Items.Count == 0)
                            {
                                lnkDefaultLocations.setVisible(true);
                            }
                        }));
                    if (!IsDisposed)
                        listViewGroups.Invoke(new MethodInvoker(delegate{listViewGroups.Enabled = true;}));

                    if (!IsDisposed)
                        pictLoading.Invoke(new MethodInvoker(delegate{pictLoading.Visible = false;}));

                    if (!IsDisposed)
                        cmdAnalyze.Invoke( new MethodInvoker(delegate  {cmdAnalyze.Enabled = true;}));
                    
                    if (!IsDisposed)
                        cmdClean.Invoke(new MethodInvoker(delegate {cmdClean.Enabled = true;}));
                    
                    if (!IsDisposed)
                        lnkSettings.Invoke( new MethodInvoker(delegate  { lnkSettings.Enabled = true; }));

                    if (!IsDisposed)
                        lnkDefaultLocations.Invoke(new MethodInvoker(delegate{lnkDefaultLocations.Enabled = true; }));
                    
                    if (!IsDisposed)
                        lblProgress.Invoke(new MethodInvoker(delegate
                    {
                     
                        // The nested IsDisposed check runs inside the marshalled delegate, on the
                        // UI thread.
                        lblProgress.Text = "";
                        if (!IsDisposed)
                            lblProgress.Refresh();
                    }));
                    analyzing = false;
                }
            }
                catch (Exception e)
                {
                    LogManager.logError("rsUI", "ctlFeature_Cleanup", "analysisPC", "", e);
                }
            }
                finally
                {
                    analyzing = false;
                    didanalysis = true;
                }

            }

            /// <summary>
            /// Turns one analysis result into a row in the found-items list and adds its size and
            /// count to the running totals. It is called from the worker thread.
            /// </summary>
            private void addAnalysisResult(Cleaner.AnalysisResult a, List<string> excluded)
            {     
                try 
	            {
                      
                    ListViewItem li;
                    long bytes;
                    int filecount;

                    // A null result adds nothing.
                    if (a == null)
                        return;
                    
                    if (!IsDisposed)
                    lblProgress.Invoke(new MethodInvoker(delegate { lblProgress.Text = LanguageManager.TranslateString("Scanning", "mainstatus window") + ": " + a.Path; })); 

                    // enumerate the cleanable bytes
                    
                    li = new ListViewItem(listViewItems.Groups[a.getGroupId()]); // Add to the 'Files and Activities found'
                    // The row is keyed by the result's unique id and keeps the result in Tag.
                    li.Name = a.getUniqueId(); 
                    li.Tag = a;
                    li.ImageKey = a.geticonKey() + "_16x";
                    li.Text = a.getDisplayName();
                    if (a.Description.Length > 0)
                        li.ToolTipText = a.Description;
              
                    // strip out any entries due to the exclusion file
                    if (excluded != null)
                        if (excluded.Count > 0)
                            a.Paths = a.Paths.Where(pair => pair.Key == null || pair.Key == "" || excluded.Contains(pair.Key, StringComparer.CurrentCultureIgnoreCase) == false).ToDictionary(pair => pair.Key, pair => pair.Value);
                            
                    // A size of 0 or less shows "Calculating" in place of a byte figure.
                    bytes = a.getTotalFileSize();	
                    li.SubItems.Add((bytes > 0 ? StringUtils.FormatBytes(bytes) : "Calculating"));
                    filecount = a.getFileCount();
                    // The "0,0" format adds group separators, so 1234 shows as "1,234" under an
                    // English culture. The word is singular only for exactly one item.
                    li.SubItems.Add( (filecount).ToString("0,0") + " " + (filecount == 1 ? LanguageManager.TranslateString("item", "files and activities cleared") : LanguageManager.TranslateString("items", "files and activities cleared"))); 
                    
	                // Results with no files are neither listed nor counted in the totals.
	                if (filecount > 0)
                    {
                        if (!IsDisposed)
                        listViewItems.Invoke(new MethodInvoker(delegate
                        {
                            listViewItems.Items.Add(li);
                        }));
                        // The totals are updated on the worker thread, and the label below is
                        // refreshed with them.
                        TotalFileBytes += bytes;
                        TotalFiles += filecount;
                        
                        if (!IsDisposed)
                        lblAnalysisResults.Invoke(new MethodInvoker (delegate {lblAnalysisResults.Text = LanguageManager.TranslateString("Files and activities found") + ": (" + TotalFiles + " " + LanguageManager.TranslateString("items", "files and activities cleared") + ": " + StringUtils.FormatBytes(TotalFileBytes) + ")";}))    ; 
                    }
	            }
	            catch (Exception e){LogManager.logError("rsUI", "ctlFeature_Cleanup", "addItem", "", e);}
            
            }

            /// <summary>
            /// Paints each row's background: the selection color for selected rows, otherwise
            /// alternating colors. Errors are swallowed so drawing never throws.
            /// </summary>
            private void listViewItems_DrawItem(object a, DrawListViewItemEventArgs c)
            {
                try
                {
                    // Drawing happens only while the list reports that it is inside its paint
                    // message.
                    if (!listViewItems.isInWmPaintEvent)
                        return;

                    // The fill is widened by 68 pixels beyond the item bounds.
                    Rectangle bounds = new Rectangle(c.Bounds.X, c.Bounds.Y, c.Bounds.Width + 68, c.Bounds.Height);

                    if ((c.State & ListViewItemStates.Selected) != 0)
                    {
                        using (SolidBrush brush = new SolidBrush(listViewItems.SelectedBackColor))
                        {
                            c.Graphics.FillRectangle(brush, bounds);
                        }
                    }
                    else
                    {
                        // Even indexes use ColorListOddDefault and odd indexes use white, so with
                        // index 0 first, the first row gets the table color.
                        using (SolidBrush brush = new SolidBrush(c.ItemIndex % 2 == 0 ? ColorTable.ColorListOddDefault : Color.White))
                        {
                            c.Graphics.FillRectangle(brush, bounds);
                        }
                    }
                }
                catch {}
            }
           
        
        }
    }
}
