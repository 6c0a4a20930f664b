/*
 * Drives the shredder control's progress bar, mode menu, item removal and drag entry.
 * SetLoadPercent stores a rising percentage in currentLoadPercent and invalidates pictLoading,
 * whose Paint handler draws a 354-by-10 pixel bar filled in proportion to that value, masks its
 * corners and outlines it. The mode menu items each save a distinct integer under
 * "cleaner.entirefolder" and then call UpdateOptionModes. RemoveSelectedItem lowers the owning
 * group's header count before removing the item. Every handler catches its own exceptions; some
 * only log them through ErrorHandler.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Reason.rsUICtls.BaseControls;
using Reason.rsUICtls.Utilities;

using Reason.rsUICtls;

namespace Reason.rsUI.Cleaner
{
    partial class ctlShredder
    {
        /// <summary>
        /// Only moves progress forward: values of -1 or lower, and values not above the stored
        /// percentage, are ignored. Invalidating the picture box raises pictLoading_Paint.
        /// </summary>
        private void SetLoadPercent(int percent)
        {
            try
            {
                if (percent > -1)
                {
                    if (percent > currentLoadPercent)
                    {
                        currentLoadPercent = percent;
                        pictLoading.Invalidate();
                    }
                }
            }
            catch
            {
            }
        }

        private void pictLoading_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                // Clamps the stored value to 0..100 so the filled width stays within the 354 pixel
                // bar.
                if (currentLoadPercent < 0)
                {
                    currentLoadPercent = 0;
                }
                if (currentLoadPercent > 100)
                {
                    currentLoadPercent = 100;
                }
                // Scales the percentage to pixels, e.g. 50 gives 177 and 33 gives 116.82, rounded
                // to 117.
                int num = (int)Math.Round(354.0 * currentLoadPercent / 100.0);
                if (num > -1)
                {
                    e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
                    var solidBrush = new SolidBrush(ColorTable.ColorProgressBarDefault);
                    try
                    {
                        // The fill is drawn first so that the corner mask painted next covers it
                        // where the rounded shape cuts away.
                        e.Graphics.FillRectangle(solidBrush, new Rectangle(0, 0, num, 10));
                    }
                    finally
                    {
                        if (solidBrush != null)
                        {
                            solidBrush.Dispose();
                        }
                    }
                    var graphicsPath = new GraphicsPath();
                    try
                    {
                        // The path holds both the full rectangle and a rounded one over the same
                        // area. With the path's default alternate fill mode, the overlap is left
                        // unfilled, so FillPath paints only the corner regions outside the rounded
                        // shape, in the footer background color.
                        graphicsPath.AddRectangle(new Rectangle(0, 0, 354, 10));
                        graphicsPath.AddPath(GraphicUtils.CreateRoundedRectangle(new Rectangle(0, 0, 354, 10), 12, GraphicUtils.Corners.All), true);
                        var cornerBrush = new SolidBrush(ColorTable.ColorFooterBackDefault);
                        try
                        {
                            e.Graphics.FillPath(cornerBrush, graphicsPath);
                        }
                        finally
                        {
                            if (cornerBrush != null)
                            {
                                cornerBrush.Dispose();
                            }
                        }
                    }
                    finally
                    {
                        if (graphicsPath != null)
                        {
                            graphicsPath.Dispose();
                        }
                    }
                    // Smoothing is turned off so the border and the single-pixel corner lines land
                    // on whole pixels.
                    e.Graphics.SmoothingMode = SmoothingMode.None;
                    var pen = new Pen(ColorTable.ColorFooterBackDefault);
                    try
                    {
                        var borderPath = new GraphicsPath();
                        try
                        {
                            // The border rectangle starts at -1,-1 and is two pixels wider and
                            // taller than the bar, so the outline sits just outside the filled
                            // area.
                            e.Graphics.DrawPath(pen, GraphicUtils.CreateRoundedRectangle(new Rectangle(-1, -1, 356, 12), 12, GraphicUtils.Corners.All));
                        }
                        finally
                        {
                            if (borderPath != null)
                            {
                                borderPath.Dispose();
                            }
                        }
                        // Short lines in the footer color touch up individual corner pixels.
                        e.Graphics.DrawLine(pen, 0, 0, 1, 1);
                        e.Graphics.DrawLine(pen, 0, 9, 1, 10);
                        e.Graphics.DrawLine(pen, 353, 0, 354, 0);
                        e.Graphics.DrawLine(pen, 353, 9, 354, 10);
                    }
                    finally
                    {
                        if (pen != null)
                        {
                            pen.Dispose();
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Sets Cancel whenever IsShredding is true, so whatever cancellable action this handler is
        /// attached to is blocked while shredding runs.
        /// </summary>
        private void CancelWhileShredding(object sender, CancelEventArgs e)
        {
            try
            {
                if (IsShredding)
                {
                    e.Cancel = true;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Acts only when exactly one item is selected; with none or several it returns without
        /// change.
        /// </summary>
        private void RemoveSelectedItem(object sender, EventArgs e)
        {
            ListViewItem item = null;
            try
            {
                if (listViewItems.SelectedItems == null)
                {
                    return;
                }
                if (listViewItems.SelectedItems.Count != 1)
                {
                    return;
                }
                item = (ListViewItem)listViewItems.SelectedItems[0];
                if (item == null)
                {
                    return;
                }
                // Items in "GroupKeyPrimary" update that group's header; items in any other group
                // update the "GroupKeySecondary" header.
                if (string.Equals(item.Group.Name, "GroupKeyPrimary"))
                {
                    ListViewGroup group = listViewItems.Groups["GroupKeyPrimary"];
                    // Subtracts one because the header is written before the item is removed
                    // below, e.g. a group of 5 items gets a header count of 4.
                    group.Header = string.Concat(Language.GetString("HeaderKeyPrimary", "GroupKeyPrimary"), "HeaderCountOpen", (group.Items.Count - 1).ToString(), "HeaderCountClose");
                }
                else
                {
                    ListViewGroup group = listViewItems.Groups["GroupKeySecondary"];
                    group.Header = string.Concat(Language.GetString("HeaderKeySecondary", "GroupKeySecondary"), "HeaderCountOpen", (group.Items.Count - 1).ToString(), "HeaderCountClose");
                }
                listViewItems.Items.Remove(item);
            }
            catch (Exception ex)
            {
                ErrorHandler.LogError("LogSource", "LogComponent", "LogMethodRemove", "LogCategory", ex);
            }
        }

        private void lnkOptionModes_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Opens the mode menu one pixel below the link's bottom edge.
                contextMenuModes.Show(lnkOptionModes, new Point(0, lnkOptionModes.Height + 1));
            }
            catch (Exception ex)
            {
                ErrorHandler.LogError("LogSource", "LogComponent", "LogMethodModes", "LogCategory", ex);
            }
        }

        private void ModeItem0_Click(object sender, EventArgs e)
        {
            try
            {
                // Saves mode 0, then calls UpdateOptionModes; the four handlers below do the same
                // with 1 to 4.
                AppSettings.SetValue("cleaner.entirefolder", 0);
                UpdateOptionModes();
            }
            catch
            {
            }
        }

        private void ModeItem1_Click(object sender, EventArgs e)
        {
            try
            {
                AppSettings.SetValue("cleaner.entirefolder", 1);
                UpdateOptionModes();
            }
            catch
            {
            }
        }

        private void ModeItem2_Click(object sender, EventArgs e)
        {
            try
            {
                AppSettings.SetValue("cleaner.entirefolder", 2);
                UpdateOptionModes();
            }
            catch
            {
            }
        }

        private void ModeItem3_Click(object sender, EventArgs e)
        {
            try
            {
                AppSettings.SetValue("cleaner.entirefolder", 3);
                UpdateOptionModes();
            }
            catch
            {
            }
        }

        private void ModeItem4_Click(object sender, EventArgs e)
        {
            try
            {
                AppSettings.SetValue("cleaner.entirefolder", 4);
                UpdateOptionModes();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Reports a Move effect only when the dragged data carries a file-drop list; anything else
        /// gets None, which refuses the drop.
        /// </summary>
        private void OnFileDragEnter(object sender, DragEventArgs e)
        {
            try
            {
                if (e.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    e.Effect = DragDropEffects.Move;
                }
                else
                {
                    e.Effect = DragDropEffects.None;
                }
            }
            catch
            {
            }
        }
    }
}
