/*
 * Draws and drives the cleaner page: custom painting for the result list and the rounded progress
 * bar, link and list clicks that open modal dialogs over the main form's overlay, and the
 * confirm-then-clean run. StartAnalyze collects every list row that carries an analysis result,
 * asks for confirmation, and hands the set to Clean, which switches the controls into progress
 * mode and queues the work on the thread pool. The worker closes running browsers when asked,
 * calls CleanThemAll, and sets each row's status icon and the progress from its callback. It then
 * copies the returned results back into the dictionary and the row tags, reports any problem
 * numbers as warning boxes, and restores the controls. Progress is shared through
 * currentLoadPercent, which SetLoadPercent only raises and pictLoading_Paint draws; the worker
 * reaches controls through OnUI.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Threading;
using System.Linq;
using System.Collections.Generic;
using Reason.rsUICtls;
using Reason.rsUICtls.Utilities;
using Reason.rsUI.Cleaner;
using System.ComponentModel;
using Reason.rsUICtls.BaseControls;
using Reason.rsUI.Managers;

namespace Reason.rsUI.Features
{
    public partial class ctlFeature_Cleanup : UserControl
	{
		/// <summary>
		/// Owner-draws one list cell. The first column gets the row's group icon and a left-aligned
		/// name, and the other columns get right-aligned text; text stays on one line and is cut
		/// with an ellipsis when it does not fit. Any drawing error is swallowed, so one bad cell
		/// cannot break the paint.
		/// </summary>
		private void DrawItem(object sender, DrawListViewSubItemEventArgs evt)
		{
            try
            {
                // Draws only while the list reports it is inside its own WM_PAINT handling; calls
                // raised at other times draw nothing.
                if (!listViewItems.isInWmPaintEvent) { return; }

                evt.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

                var rectbackground = evt.Bounds;

                if (evt.ColumnIndex == 0)
                {
                    try
                    {
                        // The icon is a fixed 16x16, placed 12 px in and 4 px down. If the row's
                        // ImageIndex has no image in imagesGroups, the exception is swallowed and
                        // the text is still drawn.
                        evt.Graphics.DrawImage(imagesGroups.Images[evt.Item.ImageIndex], evt.Bounds.X + 12, evt.Bounds.Y + 4, 16, 16);
                    }
                    catch
                    {
                    }

                    var rect = evt.Bounds;
                    // Text starts 32 px in, to the right of the icon, and is centered vertically
                    // in the row's height.
                    rectbackground = new Rectangle(rect.X + 32, evt.Bounds.Y, evt.Bounds.Width - 2, evt.Bounds.Height);

                    using (SolidBrush brush = new SolidBrush(evt.Item.ForeColor))
                    {
                        using (var sf = new StringFormat())
                        {
                            sf.Trimming = StringTrimming.EllipsisCharacter;
                            sf.FormatFlags = StringFormatFlags.NoWrap;
                            sf.Alignment = StringAlignment.Near;
                            sf.LineAlignment = StringAlignment.Center;

                            evt.Graphics.DrawString(evt.SubItem.Text, this.Font, brush, rectbackground, sf);
                        }
                    }
                }
                else if (evt.ColumnIndex > 0)
                {
                    var rect = evt.Bounds;
                    // Both cases keep a 16 px left margin. The width makes the right edge line up
                    // with the cell's right edge, except column 2, which stops 10 px short.
                    // Example: a cell at X 200 with width 100 gives 216..300 for column 1 and
                    // 216..290 for column 2.
                    rectbackground = new Rectangle(rect.X + 16, evt.Bounds.Y, evt.Bounds.Width - (evt.ColumnIndex == 2 ? 26 : 16), evt.Bounds.Height);

                    using (SolidBrush brush = new SolidBrush(evt.Item.ForeColor))
                    {
                        using (var sf = new StringFormat())
                        {
                            sf.Trimming = StringTrimming.EllipsisCharacter;
                            sf.FormatFlags = StringFormatFlags.NoWrap;
                            sf.Alignment = StringAlignment.Far;
                            sf.LineAlignment = StringAlignment.Center;

                            evt.Graphics.DrawString(evt.SubItem.Text, this.Font, brush, rectbackground, sf);
                        }
                    }
                }
            }
            catch
            {
            }
		}
		/// <summary>
		/// Moves the progress bar forward. Negative values and values not above the current one are
		/// ignored, and anything over 100 is capped, so the bar never goes back; to restart it,
		/// currentLoadPercent must be reset directly, as Clean does. Invalidate makes
		/// pictLoading_Paint redraw with the new value.
		/// </summary>
		private void SetLoadPercent(int percent)
		{
            try
            {
                if (percent > -1)
                {
                    if (percent > currentLoadPercent)
                    {
                        currentLoadPercent = Math.Min(100, percent);
                        pictLoading.Invalidate();
                    }
                }
            }
            catch
            {
            }
		}
		/// <summary>
		/// Paints the 354x10 progress bar: first a filled strip proportional to currentLoadPercent,
		/// then the corners masked in the footer color so the bar looks rounded.
		/// </summary>
		private void pictLoading_Paint(object sender, PaintEventArgs e)
		{
            try
            {
                if (currentLoadPercent < 0) { currentLoadPercent = 0; }
                if (currentLoadPercent > 100) { currentLoadPercent = 100; }
                // Worked example: 50 percent gives round(177.0) = 177 px, and 1 percent gives
                // round(3.54) = 4 px, so the first step from Clean is already visible.
                int width = (int)Math.Round(354.0 * currentLoadPercent / 100.0);

                if (width > -1)
                {
                    e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
                    using (SolidBrush brush = new SolidBrush(ColorTable.ColorProgressBarDefault))
                    {
                        e.Graphics.FillRectangle(brush, new Rectangle(0, 0, width, 10));
                    }
                    // The path holds both the full rectangle and the rounded outline. Under
                    // GraphicsPath's default alternate fill mode, points inside both figures stay
                    // unpainted, so filling it paints only the parts of the rectangle outside the
                    // rounded outline, including over the strip's left end.
                    using (var path = new GraphicsPath())
                    {
                        path.AddRectangle(new Rectangle(0, 0, 354, 10));
                        path.AddPath(
                            GraphicCommon.RoundCorners(new Rectangle(0, 0, 354, 10), 12, GraphicUtils.Corners.All),
                            true);

                        using (SolidBrush brush = new SolidBrush(ColorTable.ColorFooterBackDefault))
                        {
                            e.Graphics.FillPath(brush, path);
                        }
                    }
                    // Antialiasing is turned off for the outline and the single-pixel corner lines
                    // so they land on whole pixels; the outline is drawn one pixel outside the bar
                    // on every side.
                    e.Graphics.SmoothingMode = SmoothingMode.None;
                    using (Pen pen = new Pen(ColorTable.ColorFooterBackDefault))
                    {
                        using (var path = new GraphicsPath())
                        {
                            e.Graphics.DrawPath(pen, GraphicCommon.RoundCorners(new Rectangle(-1, -1, 356, 12), 12, GraphicUtils.Corners.All));
                        }
                        e.Graphics.DrawLine(pen, 0, 0, 1, 1);
                        e.Graphics.DrawLine(pen, 0, 9, 1, 10);
                        e.Graphics.DrawLine(pen, 353, 0, 354, 0);
                        e.Graphics.DrawLine(pen, 353, 9, 354, 10);
                    }
                }
            }
            catch
            {
            }
		}
		/// <summary>
		/// Opens the exclusions dialog modally, owned by this page's form, with the main form's
		/// overlay shown while it is open; errors are logged under the Cleaner category.
		/// </summary>
		private void lnkDefaultLocations_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
            try
            {
                Program.ofrmMain.ShowOverlay();

                using (frmCleanerExclusions ofrm = new frmCleanerExclusions())
                {
                    ofrm.ShowDialog(this.FindForm());
                }

                Program.ofrmMain.HideOverlay();
            }
            catch (Exception ex)
            {
                Reason.rsEngine.LogManager.logError("Cleaner", "Feature[lnkDefaultLocations_LinkClicked]", "", "System", ex);
            }
		}
		/// <summary>
		/// Removes every exclusion list whose name ends in _0 from the HFS_CLEANER_EXCLUSIONS
		/// global lists, then hides the link and reloads the groups.
		/// </summary>
		private void lnkRestoreDefaultLocations_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
            try
            {
                // The flag stays set for the whole reload and is cleared in finally, even when a
                // step throws.
                loadinggroups = true;

                var globallists = Reason.rsEngine.GlobalLists.getGlobalLists("HFS_CLEANER_EXCLUSIONS");
                foreach (var globallist in globallists)
                {
                    if (globallist.EndsWith("_0"))
                    {
                        Reason.rsEngine.GlobalLists.deleteGlobalList("HFS_CLEANER_EXCLUSIONS", globallist);
                    }
                }

                lnkDefaultLocations.Visible = false;
                LoadGroups();
                // The second pass walks the same names captured before LoadGroups ran, so any of
                // them present again after the reload are deleted once more.
                foreach (var globallist in globallists)
                {
                    if (globallist.EndsWith("_0"))
                    {
                        Reason.rsEngine.GlobalLists.deleteGlobalList("HFS_CLEANER_EXCLUSIONS", globallist);
                    }
                }
            }
            catch (Exception ex)
            {
                Reason.rsEngine.LogManager.logError("Cleaner", "Feature[lnkRestoreDefaultLocations_LinkClicked]", "", "System", ex);
            }
            finally
            {
                loadinggroups = false;
            }
		}
		/// <summary>
		/// Draws a one-pixel separator across the list at the bottom row of panelHeader, using the
		/// header's own height and width as the coordinates.
		/// </summary>
		private void ListviewItems_Paint(object sender, PaintEventArgs e)
		{
			try
			{
				using (Pen pen = new Pen(ColorTable.ColorSeparatorDefault, 1))
				{
					e.Graphics.DrawLine(pen, 0, panelHeader.Height - 1, panelHeader.Width, panelHeader.Height - 1);
				}
			}
			catch
			{
			}
		}
		/// <summary>Analyze analyses the checked groups (the check and start are in listViewGroups_AfterLabelEdit); Clean cleans (cmdClean_Click).</summary>
		private void cmdAnalyze_Click(object sender, System.EventArgs e)
		{
			listViewGroups_AfterLabelEdit(sender, e);
		}
		/// <summary>
		/// Builds the set to clean from the list, warns about browsers that will be closed, asks
		/// for confirmation, and then calls Clean.
		/// </summary>
		private void StartAnalyze()
		{
			try
			{
				// Keyed by row Name; only rows whose Tag holds an analysis result are taken. Two
				// rows with the same Name make Add throw, which is logged, and nothing is cleaned.
				Dictionary<string, rsUI.Cleaner.Cleaner.AnalysisResult> results = new Dictionary<string, rsUI.Cleaner.Cleaner.AnalysisResult>();
				foreach (ListViewItem item in listViewItems.Items)
				{
					if (item.Tag != null)
					{
						results.Add(item.Name, ((rsUI.Cleaner.Cleaner.AnalysisResult)item.Tag));
					}
				}
				// With nothing to clean, it returns without showing any message.
				if (results.Count == 0)
					return;
				string myWarnings = "";
				bool closeChrome = false;
				bool closeFirefox = false;
				foreach (var result in results)
				{
					// A browser is flagged when any result's group name starts with that browser's
					// prefix.
					if (result.Value.Group.ToString().StartsWith("Google_Chrome"))
					{
						closeChrome = true;
					}
					else if (result.Value.Group.ToString().StartsWith("Mozilla_Firefox"))
					{
						closeFirefox = true;
					}
				}
				// The flag is dropped when no process of that name is running, so no warning is
				// shown and Clean does not try to close that browser.
				if (closeChrome && System.Diagnostics.Process.GetProcessesByName("chrome").Length == 0)
					closeChrome = false;
				if (closeFirefox && System.Diagnostics.Process.GetProcessesByName("firefox").Length == 0)
					closeFirefox = false;

				if (closeChrome || closeFirefox)
				{
					myWarnings = Reason.rsUI.Managers.LanguageManager.GetWord("CLEANER_WARNING_BROWSER", "Internet browsers might cause unexpected/undesired behavior when files contiguous to them are cleaned.");
				}
				if (closeChrome)
				{
					myWarnings += "\n- Google Chrome window(s) will be closed.";
				}
				if (closeFirefox)
				{
					myWarnings += "\n- Mozilla Firefox window(s) will be closed.";
				}
				// Example with only Chrome running: the box shows the confirm line, the browser
				// warning, the Chrome line and the continue question, each on its own line. Any
				// answer other than OK returns without cleaning.
				if (frmMessageBox.showMessage(this.FindForm(), Reason.rsUI.Managers.LanguageManager.GetWord("MESSAGE_CONFIRM_CLEAN", "Click OK to clean section(s).") + "\n" + (myWarnings.Length > 0 ? myWarnings + "\n" : "") + Reason.rsUI.Managers.LanguageManager.GetWord("MESSAGE_CONFIRM_CONTINUE", "Do you want to continue?"), Reason.rsUI.Managers.LanguageManager.GetWord("FORM_CLEANER_TITLE", "Cleaner"), MessageBoxButtons.OKCancel, MessageBoxDefaultButton.Button1, MessageBoxIcon.Question, false) != System.Windows.Forms.DialogResult.OK)
					return;

				// Clean returns once the work is queued, so this handler ends before the cleaning
				// does.
				Clean(results, closeChrome, closeFirefox);
			}
			catch (Exception ex)
			{
				Reason.rsEngine.LogManager.logError("Cleaner", "Feature[StartAnalyze]", "", "System", ex);
			}
		}
		/// <summary>
		/// Starts the background clean. The UI is switched into progress mode on the calling
		/// thread, then the work is queued to the thread pool. All later UI updates go through
		/// OnUI (Invoke on the page's thread).
		/// </summary>
		private void Clean(Dictionary<string, rsUI.Cleaner.Cleaner.AnalysisResult> AnalysisResults, bool closeChrome, bool closeFirefox)
		{
            try
            {
                // A null or empty set leaves the controls untouched.
                if (AnalysisResults == null) { return; }
                if (AnalysisResults.Count == 0) { return; }

                cleaning = true;
                // currentpercent is captured by the worker's callback and accumulates the step
                // sizes. currentLoadPercent is zeroed directly because SetLoadPercent can only
                // raise it.
                int currentpercent = 0;
                currentLoadPercent = 0;

                pictLoading.Visible = true;
                SetLoadPercent(currentpercent + 1);

                cmdClean.Enabled = false;
                cmdAnalyze.Visible = false;
                lblProgress.Text = "";
                lblProgress.Visible = true;
                lblAnalysis.Text = Reason.rsUI.Managers.LanguageManager.GetWord("CLEANER_ANALIZING", "Analizing results...") + "...";
                lblAnalysis.Visible = true;
                lblAnalysisResults.Visible = true;
                // Lets the new label texts and the shown progress bar paint before the work
                // starts.
                Application.DoEvents();

                SetLoadPercent(1);

                // Everything below runs on a thread-pool thread, and control changes go through
                // OnUI. Clean itself returns as soon as the work is queued.
                ThreadPool.QueueUserWorkItem(delegate
                {
                    try
                    {
                        if (closeChrome)
                        {
                            // The progress line first shows the closing text; each process then
                            // replaces it with the complete-action text.
                            OnUI(() => lblProgress.Text = Reason.rsUI.Managers.LanguageManager.GetWord("MESSAGE_CLOSING_APPLICATIONS", "Closing applications..."));
                            foreach (var proc in System.Diagnostics.Process.GetProcessesByName("chrome"))
                            {
                                proc.Refresh();
                                // A message of kind Click has no rows, so MessagesControlAdd puts
                                // its text in lblProgress rather than opening a box.
                                OnUI(() => MessagesControlAdd(new object[]
                                {
									"Click",
									"({Id})",
									Reason.rsUI.Managers.LanguageManager.GetWord("MESSAGE_COMPLETE_ACTION", "Complete action"),
									new System.Drawing.Size(),
									0,
									0
                                }));
                                try
                                {
                                    // Asks the browser to close its main window, waits up to 10
                                    // seconds, and kills it if it is still running. The process
                                    // object is disposed either way, including when one of these
                                    // steps throws.
                                    proc.CloseMainWindow();
                                    proc.WaitForExit(10000);
                                    if (!proc.HasExited)
                                    {
                                        proc.Kill();
                                    }
                                    proc.Dispose();
                                }
                                catch
                                {
                                    if (!proc.HasExited)
                                    {
                                        proc.Kill();
                                    }
                                    proc.Dispose();
                                }
                            }
                            // Waits five seconds after all Chrome processes were handled, before
                            // the Firefox step or the clean.
                            System.Threading.Thread.Sleep(5000);
                        }
                        if (closeFirefox)
                        {
                            OnUI(() => lblProgress.Text = Reason.rsUI.Managers.LanguageManager.GetWord("MESSAGE_CLOSING_APPLICATIONS", "Closing applications..."));
                            foreach (var proc in System.Diagnostics.Process.GetProcessesByName("firefox"))
                            {
                                proc.Refresh();
                                OnUI(() => MessagesControlAdd(new object[]
                                {
									"Click",
									"({Id})",
									Reason.rsUI.Managers.LanguageManager.GetWord("MESSAGE_COMPLETE_ACTION", "Complete action"),
									new System.Drawing.Size(),
									0,
									0
                                }));
                                try
                                {
                                    proc.CloseMainWindow();
                                    proc.WaitForExit(10000);
                                    if (!proc.HasExited)
                                    {
                                        proc.Kill();
                                    }
                                    proc.Dispose();
                                }
                                catch
                                {
                                    if (!proc.HasExited)
                                    {
                                        proc.Kill();
                                    }
                                    proc.Dispose();
                                }
                            }
                            System.Threading.Thread.Sleep(5000);
                        }
                        OnUI(() => lblProgress.Text = Reason.rsUI.Managers.LanguageManager.GetWord("CLEANER_CLEANING", "Cleaning") + "...");
                        // CleanThemAll returns the per-result outcomes, which are merged back
                        // below; its callback marks each finished row and advances the bar.
                        var returnvalues = cCleaner.CleanThemAll(AnalysisResults.Select(x => x.Value), (result, engineresult, r, i) =>
                        {
                            try
                            {
                                // A negative result is skipped: no icon change and no progress
                                // step.
                                if (result > -1)
                                {
                                    // Invoke runs the lookup on the page's thread and returns the
                                    // first row whose Name matches, or null when none does.
                                    ListViewItem lvw = (ListViewItem)Invoke(new Func<ListViewItem>(() => listViewItems.Items.Find(engineresult.Name, false).FirstOrDefault()));
                                    if (lvw != null)
                                    {
                                        int imageindex = 0;
                                        // Status icon mapping: SUCCESS 3, INCOMPLETE 4, ERROR 5,
                                        // IN_USE 6; any other outcome resets it to 0.
                                        switch (engineresult.Result)
                                        {
                                            case rsUI.Cleaner.Cleaner.enm_Result.SUCCESS:
                                                imageindex = 3;
                                                break;
                                            case rsUI.Cleaner.Cleaner.enm_Result.INCOMPLETE:
                                                imageindex = 4;
                                                break;
                                            case rsUI.Cleaner.Cleaner.enm_Result.IN_USE:
                                                imageindex = 6;
                                                break;
                                            case rsUI.Cleaner.Cleaner.enm_Result.ERROR:
                                                imageindex = 5;
                                                break;
                                            default:
                                                break;
                                        }
                                        lvw.ImageIndex = imageindex;
                                        OnUI(() => listViewItems.RedrawItems(lvw.Index, lvw.Index, false));

                                        // Each step adds at least 2 percent. Example with 4
                                        // results: result 1 adds round(25.0) = 25, and result 0
                                        // adds max(2, 0) = 2. SetLoadPercent caps the total at
                                        // 100.
                                        this.SetLoadPercent(currentpercent += Math.Max(2, (int)Math.Round(100 * result / (double)AnalysisResults.Count)));
                                    }
                                }
                            }
                            catch
                            {
                            }
                        });
                        // The bar is forced to full once CleanThemAll returns, whatever the
                        // callbacks added.
                        this.SetLoadPercent(100);

                        string protectednumlist = "";
                        string inusenumlist = "";
                        string errornumlist = "";
                        string incompletenumlist = "";
                        string warningnumlist = "";



                        // Each returned outcome is copied onto the matching entry by Name. A Name
                        // that is not a key throws KeyNotFoundException; this skips the rest,
                        // including the warning boxes, and is logged as Clean-1.
                        for (int i = 0; i <= returnvalues.Count - 1; i++)
                        {
                            AnalysisResults[returnvalues[i].Name].Result = returnvalues[i].Result;
                            AnalysisResults[returnvalues[i].Name].ResultPath = returnvalues[i].ResultPath;
                            AnalysisResults[returnvalues[i].Name].GroupCounter = returnvalues[i].GroupCounter;
                            AnalysisResults[returnvalues[i].Name].GroupPaths = returnvalues[i].GroupPaths;
                            AnalysisResults[returnvalues[i].Name].GroupRegistryKeys = returnvalues[i].GroupRegistryKeys;

                            // Each of the five number lists collects ', ' plus the entry's
                            // numbers, and Substring(2) cuts the leading separator when shown.
                            // Example: '3' and then '7, 9' build ', 3, 7, 9', shown as '3, 7, 9'.
                            // These number properties must be non-null, since Length is read
                            // directly.
                            if (AnalysisResults[returnvalues[i].Name].ProtectedNumbers.Length > 0)
                            {
                                protectednumlist += ", " + AnalysisResults[returnvalues[i].Name].ProtectedNumbers;
                            }
                            if (AnalysisResults[returnvalues[i].Name].InUseNumbers.Length > 0)
                            {
                                inusenumlist += ", " + AnalysisResults[returnvalues[i].Name].InUseNumbers;
                            }
                            if (AnalysisResults[returnvalues[i].Name].ErrorNumbers.Length > 0)
                            {
                                errornumlist += ", " + AnalysisResults[returnvalues[i].Name].ErrorNumbers;
                            }
                            if (AnalysisResults[returnvalues[i].Name].IncompleteNumbers.Length > 0)
                            {
                                incompletenumlist += ", " + AnalysisResults[returnvalues[i].Name].IncompleteNumbers;
                            }
                            if (AnalysisResults[returnvalues[i].Name].WarningNumbers.Length > 0)
                            {
                                warningnumlist += ", " + AnalysisResults[returnvalues[i].Name].WarningNumbers;
                            }

                            // Puts the updated entry on every row with the same result Name. Rows
                            // whose Tag is null or not an analysis result throw, and the inner
                            // catch skips them.
                            foreach (ListViewItem item in listViewItems.Items)
                            {
                                try
                                {
                                    if (((rsUI.Cleaner.Cleaner.AnalysisResult)item.Tag).Name == returnvalues[i].Name)
                                    {
                                        item.Tag = AnalysisResults[returnvalues[i].Name];
                                    }
                                }
                                catch
                                {
                                }
                            }
                        }

                        SetLoadPercent(100);

                        OnUI(() => lblProgress.Text = "");
                        OnUI(() => listViewItems.Invalidate());

                        // Shows one warning box per non-empty list, in the order error,
                        // incomplete, in use, protected, corrupt. OnUI uses Invoke, which waits,
                        // so the worker does not go on until each message call returns.
                        if (errornumlist.Length > 0)
                        {
                            OnUI(() => MessagesControlAdd(new object[]
                            {
                                "Exclamation",
                                "",
                                Reason.rsUI.Managers.LanguageManager.GetWord("MESSAGE_HAS_ALERTS", "You have alerts"),
                                new System.Drawing.Size(0, 0),
                                157,
                                0,
                                new object[]
                                {
                                    new object[]
                                    {
										errornumlist.Substring(2),
										Reason.rsUI.Managers.LanguageManager.GetWord("MESSAGE_SERVICE_FILES_NOT_CLEANED", "These service file(s) were not cleaned because an error occurred:"),
										""
                                    }
                                }
                            }));
                        }
                        if (incompletenumlist.Length > 0)
                        {
                            OnUI(() => MessagesControlAdd(new object[]
                            {
                                "Exclamation",
                                "",
                                Reason.rsUI.Managers.LanguageManager.GetWord("MESSAGE_HAS_ALERTS", "You have alerts"),
                                new System.Drawing.Size(0, 0),
                                157,
                                0,
                                new object[]
                                {
                                    new object[]
                                    {
										incompletenumlist.Substring(2),
										Reason.rsUI.Managers.LanguageManager.GetWord("MESSAGE_SERVICE_FILES_INCOMPLETE", "Cleaning was interrupted on these service file(s):"),
										""
                                    }
                                }
                            }));
                        }
                        if (inusenumlist.Length > 0)
                        {
                            OnUI(() => MessagesControlAdd(new object[]
                            {
                                "Exclamation",
                                "",
                                Reason.rsUI.Managers.LanguageManager.GetWord("MESSAGE_HAS_ALERTS", "You have alerts"),
                                new System.Drawing.Size(0, 0),
                                157,
                                0,
                                new object[]
                                {
                                    new object[]
                                    {
										inusenumlist.Substring(2),
										Reason.rsUI.Managers.LanguageManager.GetWord("MESSAGE_SERVICE_FILES_IN_USE", "These service file(s) were not cleaned because are open and in use by the operating system or other apps:"),
										""
                                    }
                                }
                            }));
                        }
                        if (protectednumlist.Length > 0)
                        {
                            OnUI(() => MessagesControlAdd(new object[]
                            {
                                "Exclamation",
                                "",
                                Reason.rsUI.Managers.LanguageManager.GetWord("MESSAGE_HAS_ALERTS", "You have alerts"),
                                new System.Drawing.Size(0, 0),
                                157,
                                0,
                                new object[]
                                {
                                    new object[]
                                    {
										protectednumlist.Substring(2),
										Reason.rsUI.Managers.LanguageManager.GetWord("MESSAGE_SERVICE_FILES_PROTECTED", "These service file(s) were not cleaned because are protected or not accessible by the Administrator account:"),
										""
                                    }
                                }
                            }));
                        }
                        if (warningnumlist.Length > 0)
                        {
                            OnUI(() => MessagesControlAdd(new object[]
                            {
                                "Exclamation",
                                "",
                                Reason.rsUI.Managers.LanguageManager.GetWord("MESSAGE_HAS_ALERTS", "You have alerts"),
                                new System.Drawing.Size(0, 0),
                                157,
                                0,
                                new object[]
                                {
                                    new object[]
                                    {
										warningnumlist.Substring(2),
										Reason.rsUI.Managers.LanguageManager.GetWord("MESSAGE_SERVICE_FILES_CORRUPT", "These service file(s) might be corrupt or dangered:"),
										""
                                    }
                                }
                            }));
                        }

                        // The groups list is enabled again only when everything above succeeded.
                        OnUI(() => listViewGroups.Enabled = true);
                    }
                    catch (Exception ex)
                    {
                        Reason.rsEngine.LogManager.logError("Cleaner", "Feature[Clean-1]", "", "System", ex);
                    }
                    finally
                    {
                        // Runs on success and on failure. It clears the labels, hides the bar,
                        // shows and enables Analyze, and enables Clean only when the list still
                        // has rows.
                        OnUI(() => Cursor.Current = Cursors.Default);
                        OnUI(() => lblProgress.Text = "");
                        OnUI(() => lblAnalysis.Text = "");
                        OnUI(() => lblAnalysisResults.Text = "");
                        OnUI(() => lblProgress.Text = "");
                        OnUI(() => lblProgress.Text = "");
                        OnUI(() => pictLoading.Visible = false);
                        OnUI(() => { cmdAnalyze.Visible = true; cmdAnalyze.Enabled = true; });
                        OnUI(() => cmdClean.Enabled = listViewItems.Items.Count > 0);
                        OnUI(() => lblProgress.Text = "");
                    }
                });
            }
            catch (Exception ex)
            {
                // Catches only errors raised before or while queuing; failures inside the worker
                // are logged as Clean-1.
                Reason.rsEngine.LogManager.logError("Cleaner", "Feature[Clean-2]", "", "System", ex);
            }
            finally
            {
				cleaning = false;
            }
		}

		/// <summary>
		/// Case-insensitive substring search that returns true when any entry contains S. An empty
		/// S, a null list or an empty list gives false. A null S, or a null entry reached before a
		/// match, throws inside, and the swallowed exception also gives false. Example: 'temp'
		/// matches an entry 'C:\Temp\x'.
		/// </summary>
		private bool SearchTerm(string S, List<string> myList)
		{
			try
			{
				if (myList == null)
					return false;
                foreach (var s in myList)
                {
                    if (S.Length > 0 && s.ToLower().Contains(S.ToLower()))
                    {
                        return true;
                    }
                }
            }
            catch
            {
            }
			return false;
		}

		/// <summary>
		/// When exactly one row is selected and its Tag holds an analysis result, opens the details
		/// dialog for it modally, with the main form's overlay shown while it is open; any other
		/// selection does nothing.
		/// </summary>
		private void cmdClean_MouseCaptureChanged(object sender, System.EventArgs e)
		{
            try
            {
                if (listViewItems.SelectedItems == null)
                {
                    return;
                }
				if (listViewItems.SelectedItems.Count == 1)
				{
					ListViewItem selecteditem = (ListViewItem)listViewItems.SelectedItems[0];
					if (selecteditem == null)
						return;
					rsUI.Cleaner.Cleaner.AnalysisResult oobj = (rsUI.Cleaner.Cleaner.AnalysisResult)selecteditem.Tag;
					if (oobj == null)
						return;
					Program.ofrmMain.ShowOverlay();
					using (frmCleanerDetails ofrm = new frmCleanerDetails(oobj))
					{
						ofrm.ShowDialog(FindForm());
					}
					Program.ofrmMain.HideOverlay();
				}
            }
            catch (Exception ex)
            {
                Reason.rsEngine.LogManager.logError("Cleaner", "Feature[cmdClean_MouseCaptureChanged]", "", "System", ex);
            }
		}

		/// <summary>
		/// With exactly one row selected and an analysis result in its Tag, shows the result's
		/// Description in an information box titled with the result's Name; an empty Description
		/// shows nothing.
		/// </summary>
		private void ListViewItems_Click(object sender, EventArgs e)
		{
            try
            {
                if (listViewItems.SelectedItems == null)
                {
                    return;
                }
				if (listViewItems.SelectedItems.Count == 1)
				{
					ListViewItem selecteditem = null;
					if (listViewItems.SelectedItems.Count == 1)
					{
						selecteditem = (ListViewItem)listViewItems.SelectedItems[0];
					}
					if (selecteditem == null)
						return;
					rsUI.Cleaner.Cleaner.AnalysisResult analysisresult = (rsUI.Cleaner.Cleaner.AnalysisResult)selecteditem.Tag;
					if (analysisresult == null)
						return;
	                if (analysisresult.Description.Length > 0)
	                {
	                    frmMessageBox.showMessage(this.FindForm(), analysisresult.Description, analysisresult.Name, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1, MessageBoxIcon.Information, false);
	                }
				}
            }
            catch (Exception ex)
            {
                Reason.rsEngine.LogManager.logError("Cleaner", "Feature[ListViewItems_Click]", "", "System", ex);
            }
		}

		/// <summary>
		/// Forces a full repaint after a resize, because DrawItem's text rectangles and ellipsis
		/// cutting depend on the cell widths.
		/// </summary>
		private void ListViewItems_Resize(object sender, EventArgs e)
		{
			listViewItems.Invalidate();
		}
		/// <summary>Runs the change on the page's thread (the cleaning runs on a worker).</summary>
		private void OnUI(Action change)
		{
			// Once the page is disposed, changes are dropped instead of invoked. Invoke waits for
			// each change to finish, so worker steps stay in order with their UI updates.
			if (!IsDisposed) Invoke(change);
		}

		/// <summary>
		/// Shows a message of the cleaning: { kind, id, text, size, width, height[, { { items, caption, link } }] }. An
		/// "Exclamation" with its items opens a message box listing them; any other is the progress line's text.
		/// </summary>
		private void MessagesControlAdd(object[] message)
		{
			// Example: an Exclamation message with text 'You have alerts' and one row { '3, 7',
			// caption, '' } becomes 'You have alerts', a blank line, the caption, then '3, 7'.
			string text = (string)message[2];
			// Rows are read only when a seventh element is an object array. Entries that are not
			// arrays are skipped, and each row's third element is not used.
			if (message.Length > 6 && message[6] is object[] rows)
				foreach (object[] row in rows.OfType<object[]>()) text += "\n\n" + row[1] + "\n" + row[0];
			// message[0] must be a string, or the cast throws.
			if ((string)message[0] == "Exclamation") frmMessageBox.showMessage(FindForm(), text, LanguageManager.GetWord("FORM_CLEANER_TITLE", "Cleaner"), MessageBoxButtons.OK, MessageBoxDefaultButton.Button1, MessageBoxIcon.Warning, false);
			else lblProgress.Text = text;
		}
	}
}
