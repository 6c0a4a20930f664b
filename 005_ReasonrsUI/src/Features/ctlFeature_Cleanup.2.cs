/*
 * Builds and draws a list of cleanup locations: section header rows, each followed by selectable
 * entry rows, and lets the user toggle an entry by clicking its drawn box. LoadGroups reads the
 * "cleaner_locations" global list and then calls AddGroup and NewGroup in display order, because
 * every row is appended. NewGroup uses that list to decide each entry's starting check state.
 * Header rows carry a null Tag and entry rows carry their group value, and the draw handler relies
 * on this to pick a layout. The loadinggroups field is true only while LoadGroups runs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Reason.rsEngine;
using Reason.rsUICtls;

namespace Reason.rsUI.Features
{
    public partial class ctlFeature_Cleanup : UserControl
    {
        /// <summary>
        /// Rebuilds the whole list from scratch. Clearing the items first stops a repeated call
        /// from duplicating rows, and the order of the calls below is the order the rows appear on
        /// screen.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadGroups()
        {
            try
            {
                // Set before any item is added and reset in the finally block, so it goes back to
                // false even if loading throws part way through.
                loadinggroups = true;
                listViewGroups.Items.Clear();
                // The same list is passed to every NewGroup call, so each entry can look up its
                // own "systemfolder:" key in it.
                List<string> list = GlobalLists.getGlobalLists("cleaner_locations");
                using (List<string>.Enumerator enumerator = list.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        // One matching entry is enough to show the link, so the scan breaks at the
                        // first "systemfolder:" prefix found; if none is found the link's
                        // visibility is left unchanged.
                        if (enumerator.Current.StartsWith("systemfolder:"))
                        {
                            this.lnkDefaultLocations.Visible = true;
                            break;
                        }
                    }
                }

                // Each AddGroup call writes a header row; the NewGroup rows that follow it make up
                // that section until the next AddGroup.
                AddGroup("System", "System");
                NewGroup(Cleaner.Cleaner.AnalysisResult.Groups.System__Temporary_Files, list);
                NewGroup(Cleaner.Cleaner.AnalysisResult.Groups.System__Windows_Log_Files, list);
                NewGroup(Cleaner.Cleaner.AnalysisResult.Groups.System__Dump_Files, list);
                NewGroup(Cleaner.Cleaner.AnalysisResult.Groups.System__Recycle_Bin, list);
                NewGroup(Cleaner.Cleaner.AnalysisResult.Groups.System__Defender_Log_Files, list);
                NewGroup(Cleaner.Cleaner.AnalysisResult.Groups.System__Windows_Cache, list);
                NewGroup(Cleaner.Cleaner.AnalysisResult.Groups.System__Program_History, list);
                NewGroup(Cleaner.Cleaner.AnalysisResult.Groups.System__Windows_Error_Reports, list);

                AddGroup("Windows Explorer", "System");
                NewGroup(Cleaner.Cleaner.AnalysisResult.Groups.Windows_Explorer__Run_History, list);
                NewGroup(Cleaner.Cleaner.AnalysisResult.Groups.Windows_Explorer__Paths_History, list);
                NewGroup(Cleaner.Cleaner.AnalysisResult.Groups.Windows_Explorer__Document_History, list);
                NewGroup(Cleaner.Cleaner.AnalysisResult.Groups.Windows_Explorer__Images_Cache, list);

                AddGroup("Internet Explorer", "System");
                NewGroup(Cleaner.Cleaner.AnalysisResult.Groups.Internet_Explorer__History, list);
                NewGroup(Cleaner.Cleaner.AnalysisResult.Groups.Internet_Explorer__Internet_Cache, list);
                NewGroup(Cleaner.Cleaner.AnalysisResult.Groups.Internet_Explorer__Recently_Types_URLs, list);
                NewGroup(Cleaner.Cleaner.AnalysisResult.Groups.Internet_Explorer__ActiveX_Downloads, list);
                NewGroup(Cleaner.Cleaner.AnalysisResult.Groups.Internet_Explorer__Tracking_Cookies, list);
                NewGroup(Cleaner.Cleaner.AnalysisResult.Groups.Internet_Explorer__Index_Files, list);
                NewGroup(Cleaner.Cleaner.AnalysisResult.Groups.Internet_Explorer__Cookies, list);


                AddGroup("Microsoft Edge", "System");
                NewGroup(Cleaner.Cleaner.AnalysisResult.Groups.Microsoft_Edge__Internet_Cache, list);
                NewGroup(Cleaner.Cleaner.AnalysisResult.Groups.Microsoft_Edge__Tracking_Cookies, list);
                NewGroup(Cleaner.Cleaner.AnalysisResult.Groups.Microsoft_Edge__Cookies, list);


                AddGroup("Google Chrome", "System");
                NewGroup(Cleaner.Cleaner.AnalysisResult.Groups.Google_Chrome__Tracking_Local_Storage, list);
                NewGroup(Cleaner.Cleaner.AnalysisResult.Groups.Google_Chrome__Internet_Cache, list);
                NewGroup(Cleaner.Cleaner.AnalysisResult.Groups.Google_Chrome__History, list);
                NewGroup(Cleaner.Cleaner.AnalysisResult.Groups.Google_Chrome__Search_History, list);
                NewGroup(Cleaner.Cleaner.AnalysisResult.Groups.Google_Chrome__Predictive_Search_History, list);
                NewGroup(Cleaner.Cleaner.AnalysisResult.Groups.Google_Chrome__Keywords_History, list);
                NewGroup(Cleaner.Cleaner.AnalysisResult.Groups.Google_Chrome__Fav_Icons_History, list);
                NewGroup(Cleaner.Cleaner.AnalysisResult.Groups.Google_Chrome__Top_Sites, list);
                NewGroup(Cleaner.Cleaner.AnalysisResult.Groups.Google_Chrome__Tracking_Cookies, list);
                NewGroup(Cleaner.Cleaner.AnalysisResult.Groups.Google_Chrome__Cookies, list);
                NewGroup(Cleaner.Cleaner.AnalysisResult.Groups.Google_Chrome__Autofill_Data, list);
                NewGroup(Cleaner.Cleaner.AnalysisResult.Groups.Google_Chrome__Logins, list);
                NewGroup(Cleaner.Cleaner.AnalysisResult.Groups.Google_Chrome__Download_History, list);
                NewGroup(Cleaner.Cleaner.AnalysisResult.Groups.Google_Chrome__Downloads, list);

                AddGroup("Mozilla Firefox", "System");
                NewGroup(Cleaner.Cleaner.AnalysisResult.Groups.Mozilla_Firefox__Internet_Cache, list);
                NewGroup(Cleaner.Cleaner.AnalysisResult.Groups.Mozilla_Firefox__History, list);
                NewGroup(Cleaner.Cleaner.AnalysisResult.Groups.Mozilla_Firefox__Search_History, list);
                NewGroup(Cleaner.Cleaner.AnalysisResult.Groups.Mozilla_Firefox__Fav_Icons_History, list);
                NewGroup(Cleaner.Cleaner.AnalysisResult.Groups.Mozilla_Firefox__Tracking_Cookies, list);
                NewGroup(Cleaner.Cleaner.AnalysisResult.Groups.Mozilla_Firefox__Cookies, list);
                NewGroup(Cleaner.Cleaner.AnalysisResult.Groups.Mozilla_Firefox__Input_History, list);

                AddGroup("Application", "System");
                NewGroup(Cleaner.Cleaner.AnalysisResult.Groups.Application__Flash_Cookies, list);

                // Reached only if every row was added without an exception; otherwise the catch
                // skips this line and the Analyze button keeps its earlier state.
                cmdAnalyze.Enabled = true;
            }
            catch (Exception ex)
            {
                // An exception here stops loading, so the rows added up to that point stay in the
                // list and later sections are missing.
                LogManager.logError(nameof (rsUI), nameof (ctlFeature_Cleanup), string.Empty, nameof (LoadGroups), ex);
            }
            finally
            {
                loadinggroups = false;
            }
        }

        /// <summary>
        /// Adds a non-selectable header row. Its null Tag tells the draw handler to use the
        /// icon-and-uppercase layout, and its ImageKey (the category) picks the icon from
        /// imagesGroups.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddGroup(string name, string category)
        {
            try
            {
                new Cleaner.Cleaner.AnalysisResult();
                ListViewItem listViewItem = new ListViewItem();
                listViewItem.Name = name;
                listViewItem.Text = name;
                listViewItem.ImageKey = category;
                listViewItem.Tag = null;
                // The draw handler builds its brush from ForeColor, so header text is painted in
                // the accent colour.
                listViewItem.ForeColor = ColorTable.ColorAccentDefault;
                listViewGroups.Items.Add(listViewItem);
            }
            catch (Exception ex)
            {
                LogManager.logError(nameof (rsUI), nameof (ctlFeature_Cleanup), string.Empty, nameof (AddGroup), ex);
            }
        }

        /// <summary>
        /// Adds one selectable entry for a cleaner group; the check state it sets is the selection
        /// the user sees before changing anything.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void NewGroup(Cleaner.Cleaner.AnalysisResult.Groups group, List<string> locations)
        {
            try
            {
                Cleaner.Cleaner.AnalysisResult analysisResult = new Cleaner.Cleaner.AnalysisResult();
                analysisResult.Group = group;
                // The key is "systemfolder:" plus the lowercased group name; for a group named
                // "Temp" the lookup is "systemfolder:temp", and List.Contains needs an exact,
                // case-sensitive match.
                bool flag = locations.Contains("systemfolder:" + analysisResult.GroupName().ToLower());
                ListViewItem listViewItem1 = new ListViewItem();
                listViewItem1.Name = analysisResult.GroupName();
                listViewItem1.Text = analysisResult.Category();
                // Checked only when the group is nullable and has no systemfolder entry. For
                // example, nullable and not listed gives 1 (checked); nullable and listed gives 0;
                // not nullable gives 0 whatever the list holds.
                int num = !analysisResult.GroupNullable() || flag ? 0 : 1;
                listViewItem1.Checked = num != 0;
                // A non-null Tag marks this as an entry row, both for the draw handler and for
                // reading back which group the row stands for.
                listViewItem1.Tag = group;
                listViewItem1.ToolTipText = Cleaner.Cleaner.AnalysisResult.GroupDescription(group);
                listViewItem1.UseItemStyleForSubItems = true;
                ListViewItem listViewItem2 = listViewItem1;
                // Non-nullable groups are drawn in the lighter colour, which sets them apart from
                // groups that start checked.
                listViewItem2.ForeColor = !analysisResult.GroupNullable() ? ColorTable.ColorFaceOnWhiteLight : ColorTable.ColorFaceOnWhiteDefault;
                listViewGroups.Items.Add(listViewItem2);
            }
            catch (Exception ex)
            {
                LogManager.logError(nameof (rsUI), nameof (ctlFeature_Cleanup), string.Empty, nameof (NewGroup), ex);
            }
        }

        /// <summary>
        /// Returns when the list view's isInWmPaintEvent is false and otherwise draws nothing
        /// itself; all row painting is done in the sub-item handler.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void listViewGroups_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            try
            {
                if (!this.listViewGroups.isInWmPaintEvent)
                    return;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Paints only column 0; sub-items in any other column get nothing drawn here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void listViewGroups_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            try
            {
                if (!this.listViewGroups.isInWmPaintEvent)
                    return;

                e.Graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
                Rectangle bounds = e.Bounds;
                if (e.ColumnIndex == 0)
                {
                    // A null Tag means a header row (set by AddGroup); any other Tag means an
                    // entry row from NewGroup.
                    if (e.Item.Tag == null)
                    {
                        try
                        {
                            // The icon is drawn at 16x16, offset (6,4) into the row. The empty
                            // catch means a missing image key leaves out only the icon, and the
                            // header text is still drawn.
                            e.Graphics.DrawImage(this.imagesGroups.Images[e.Item.ImageKey], e.Bounds.X + 6, e.Bounds.Y + 4, 16, 16);
                        }
                        catch
                        {
                        }

                        Rectangle rectangle = e.Bounds;
                        // Text starts 24 px right of the icon's edge and 5 px down. For bounds
                        // X=0, Y=40, W=200, H=24 the text box is (24, 45, 174, 19).
                        bounds = new Rectangle(rectangle.X + 24, e.Bounds.Y + 5, e.Bounds.Width - 26, e.Bounds.Height - 5);
                        using (SolidBrush solidBrush = new SolidBrush(e.Item.ForeColor))
                        {
                            using (StringFormat stringFormat = new StringFormat())
                            {
                                stringFormat.Trimming = StringTrimming.EllipsisCharacter;
                                stringFormat.FormatFlags = StringFormatFlags.NoWrap;
                                stringFormat.LineAlignment = StringAlignment.Center;
                                stringFormat.Alignment = StringAlignment.Near;
                                // Header text is uppercased and uses the item's font; entry rows
                                // below use the control's Font instead.
                                e.Graphics.DrawString(e.SubItem.Text.ToUpper(), e.Item.Font, solidBrush, bounds, stringFormat);
                            }
                        }
                    }
                    else
                    {
                        Rectangle rectangle = e.Bounds;
                        // Entry text starts 46 px in, past the 13 px box drawn at X+26 to X+39, so
                        // text and box do not overlap.
                        bounds = new Rectangle(rectangle.X + 46, e.Bounds.Y, e.Bounds.Width - 46, e.Bounds.Height);
                        using (SolidBrush solidBrush = new SolidBrush(e.Item.ForeColor))
                        {
                            using (StringFormat stringFormat = new StringFormat())
                            {
                                stringFormat.Trimming = StringTrimming.EllipsisCharacter;
                                stringFormat.FormatFlags = StringFormatFlags.NoWrap;
                                stringFormat.LineAlignment = StringAlignment.Center;
                                stringFormat.Alignment = StringAlignment.Near;
                                e.Graphics.DrawString(e.SubItem.Text, this.Font, solidBrush, bounds, stringFormat);
                            }
                        }

                        rectangle = e.Bounds;
                        // For a row at X=0, Y=40 the box spans (26,43) to (39,56); DrawRectangle
                        // covers width+1 pixels, so the outline is 14 px across.
                        Rectangle rect = new Rectangle(rectangle.X + 26, e.Bounds.Y + 3, 13, 13);
                        using (Pen pen = new Pen(ColorTable.ColorAccentDefault))
                            e.Graphics.DrawRectangle(pen, rect);
                        if (e.Item.Checked)
                        {
                            // A checked row gets a 10x10 red square inset 2 px inside the outline;
                            // an unchecked row shows only the outline.
                            e.Graphics.FillRectangle(Brushes.Red, new RectangleF((float) (rect.X + 2), (float) (rect.Y + 2), 10f, 10f));
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Toggles Checked when the press lands in a small hit area around the drawn box, since the
        /// list view's own check box is not what is shown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void listViewGroups_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                ListViewItem listViewItem = this.listViewGroups.GetItemAt(e.X, e.Y);
                // A press on empty space below the last row finds no item and does nothing.
                if (listViewItem == null)
                    return;

                Point point = new Point(e.X, e.Y);
                // The hit area is 20x20 starting 22 px from the row's left edge, which covers the
                // drawn box at 26 to 39 with some margin. With the item at X=0, a press at X=30
                // toggles and one at X=50 does not. The test does not look at Tag, so a press in
                // this area also flips Checked on a header row, which draws no box.
                Rectangle rectangle1 = new Rectangle(listViewItem.Bounds.X + 22, listViewItem.Bounds.Y, 20, 20);
                if (rectangle1.Contains(point))
                    listViewItem.Checked = !listViewItem.Checked;
            }
            catch (Exception ex)
            {
                LogManager.logError(nameof (rsUI), nameof (ctlFeature_Cleanup), nameof (listViewGroups_MouseDown), string.Empty, ex);
            }
        }
    }
}
