/*
 * Part of a user control that lists process activity entries. It owner-draws the list cells, sorts
 * the list from header link labels, closes back to the Applications feature, and shows process
 * details when an entry is double-clicked. Header clicks go through SortListByColumn, which
 * updates lvwColumnSorter and then re-sorts. A double-click reads the item's Name as a PID and
 * passes it to ProcessItem. ProcessItem finds that PID in ProcessManager.ProcessObjects and builds
 * an HTML-styled message for the main form's ShowMessage. Event handlers either swallow exceptions
 * or log them through LogManager.logError.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Microsoft.Win32.TaskScheduler;
using Reason.rsUICtls;
using Reason.rsEngine;

namespace Reason.rsUI.Features
{
    public partial class ctlFeature_Applications_Activity : UserControl
    {
        /// <summary>
        /// Draws a cell only while listViewItems reports isInWmPaintEvent; at any other time it
        /// returns without drawing. Any exception is caught and ignored, so a failing cell does not
        /// stop later DrawSubItem events.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void listViewItems_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        { try { if (listViewItems.isInWmPaintEvent == false) { return; }

        {
var withBlock = e;
// The rendering hint is set again for every cell because each event supplies its own Graphics.
withBlock.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
// Column 4 keeps the full cell bounds. Column 0 and all other columns replace bounds with an inset
// rectangle.
Rectangle bounds = e.Bounds;
// Column 0 draws a 16x16 icon at offset (30, 11) and then the text. An ImageIndex outside the
// image list throws inside the inner try, so the text is still drawn without the icon.
if (withBlock.ColumnIndex == 0)
{ try
                            { withBlock.Graphics.DrawImage(imageListIcons.Images[e.Item.ImageIndex], e.Bounds.X + 30, e.Bounds.Y + 11, 16, 16); }
                        catch { }

                            // The text starts 54 px in, which is past the icon's right edge at 30
                            // + 16 = 46, and leaves 2 px on the right. For example, a cell at X=0
                            // with width 200 gives text bounds at X=54 with width 144.
                            bounds = new Rectangle(e.Bounds.X + 54, e.Bounds.Y,
                            e.Bounds.Width - 56, e.Bounds.Height);
                            using (System.Drawing.SolidBrush br = new System.Drawing.SolidBrush(rsUICtls.ColorTable.ColorFaceOnWhiteDefault))
                            {
                                using (var sf = new System.Drawing.StringFormat())
                                {
                                    // Text is truncated with an ellipsis on a single line, centred
                                    // horizontally and aligned to the top of the bounds.
                                    sf.Trimming = StringTrimming.EllipsisCharacter;
                                    sf.FormatFlags |= StringFormatFlags.NoWrap;
                                    sf.Alignment = StringAlignment.Center;
                                    sf.LineAlignment = StringAlignment.Near;
                                    withBlock.Graphics.DrawString(e.SubItem.Text, this.Font, br, bounds, sf);
                                }
                            }
                        }

else if ( withBlock.ColumnIndex == 4)
{
    // The severity text is matched exactly and case-sensitively. Any other value, including an
    // empty string, is shown as "Good" in ColorGood. Error and Warning share ColorLow.
    Color colText = rsUICtls.ColorTable.ColorFaceOnWhiteDefault;
    string strSeverity = "";
    if (e.SubItem.Text == "Fatal")
    {
        strSeverity = "Fatal";
        colText = rsUICtls.ColorTable.ColorRisk;
    }
    else if (e.SubItem.Text == "Severe")
    {
        strSeverity = "Severe";
        colText = rsUICtls.ColorTable.ColorMedium;
    }
    else if (e.SubItem.Text == "Error")
    {
        strSeverity = "Error";
        colText = rsUICtls.ColorTable.ColorLow;
    }
    else if (e.SubItem.Text == "Warning")
    {
        strSeverity = "Warning";
        colText = rsUICtls.ColorTable.ColorLow;
    }
    else
    {
        strSeverity = "Good";
        colText = rsUICtls.ColorTable.ColorGood;
    }

            using (var br = new System.Drawing.SolidBrush(colText))
                {
                        using (var sf = new System.Drawing.StringFormat())
                        {
                            sf.Trimming = StringTrimming.EllipsisCharacter;
                            sf.FormatFlags |= StringFormatFlags.NoWrap;
                            sf.Alignment = StringAlignment.Center;
                            sf.LineAlignment = StringAlignment.Near;
                            // Severity text uses the header label's font, not the control's font,
                            // so it can differ in size or weight from the other columns.
                            withBlock.Graphics.DrawString(strSeverity, lblListHeaderName.Font, br, bounds, sf);
                        }
                    }
                }
else
{
    // Columns other than 0 and 4 are inset 6 px on the left and 4 px on the right. For example, a
    // cell at X=100 with width 100 gives text bounds at X=106 with width 90.
    bounds = new Rectangle(e.Bounds.X + 6, e.Bounds.Y,
                             e.Bounds.Width - 10, e.Bounds.Height);
                    using (var br = new System.Drawing.SolidBrush(rsUICtls.ColorTable.ColorFaceOnWhiteDefault))
                    {
                        using (var sf = new System.Drawing.StringFormat())
                        {
                            sf.Trimming = StringTrimming.EllipsisCharacter;
                            sf.FormatFlags |= StringFormatFlags.NoWrap;
                            sf.Alignment = StringAlignment.Center;
                            sf.LineAlignment = StringAlignment.Near;
                            withBlock.Graphics.DrawString(e.SubItem.Text, this.Font, br, bounds, sf);
                        }
                    }
                }

} } catch { } }
/// <summary>
/// Only clears the header panel to its BackColor, so nothing else is painted there by this handler.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void panelHeader_Paint(object sender, PaintEventArgs e)
        { try { e.Graphics.Clear(panelHeader.BackColor); } catch { } }
/// <summary>
/// Closing asks the main form to load the Applications feature, which replaces this view.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void lblWindowClose_Click(object sender, EventArgs e)
        { try { Program.ofrmMain.LoadFeature(frmMain.Features.Applications, null, false); } catch (Exception ex) { LogManager.logError("General", this.GetType().Name, "lblWindowCLose_Click", "", ex); } }
/// <summary>
/// The sorter is switched to Tag mode on every call, before the column check. Clicking the same
/// column again flips the order. Clicking a new column always starts descending. For example:
/// column 2 gives descending, column 2 again gives ascending, then column 3 gives descending.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SortListByColumn(int intColumn)
        { try {this.lvwColumnSorter.Sorter = Reason.rsUI.ListViewColumnSorter.Sorters.Tag;
          if ((lvwColumnSorter.SortColumn == intColumn))
                {
                    // Reverse the current sort direction for this column.
                    if ((this.lvwColumnSorter.Order == System.Windows.Forms.SortOrder.Descending))
                        this.lvwColumnSorter.Order = System.Windows.Forms.SortOrder.Ascending;
                    else
                        this.lvwColumnSorter.Order = System.Windows.Forms.SortOrder.Descending;
                }
                else
                {
                    // Set the column number that is to be sorted; default to descending.
                    this.lvwColumnSorter.SortColumn = intColumn;
                    this.lvwColumnSorter.Order = System.Windows.Forms.SortOrder.Descending;
                }
                // Sort() applies the updated column and order. Any failure is logged, and the list
                // is left in whatever order it had.
                this.listViewItems.Sort(); } catch (Exception ex) { LogManager.logError("General", this.GetType().Name, "ListViewXXXXX_ColumnClick", "", ex); } }
/// <summary>
/// Each header link label maps to a fixed column index: the name label to 0 and labels 1 to 4 to
/// columns 1 to 4.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void lblListHeaderName_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        { SortListByColumn(0); }
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void lblListHeader1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        { SortListByColumn(1); }
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void lblListHeader2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        { SortListByColumn(2); }
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void lblListHeader3_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        { SortListByColumn(3); }
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void lblListHeader4_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        { SortListByColumn(4); }
/// <summary>
/// When the selection becomes empty, SelectedItems[0] throws and the exception is ignored, so
/// SelectedIndex keeps the last selected index.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void listViewItems_SelectedIndexChanged(object sender, EventArgs e)
        { try { SelectedIndex = this.listViewItems.SelectedItems[0].Index; } catch { } }
/// <summary>
/// Acts only on a left-button double-click that lands on an item while exactly one item is
/// selected. The PID is read from the selected item, not from the item under the cursor.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void listViewItems_MouseDown(object sender, MouseEventArgs e)
        { int intVal = 0; try { ListViewItem item = this.listViewItems.GetItemAt(e.X, e.Y);
          if ((item != null))
            {
                if (e.Button == MouseButtons.Left)
                {
                    if (e.Clicks == 2)
                    {
                        if ((this.listViewItems.SelectedItems != null) && (this.listViewItems.SelectedItems.Count == 1))
                        {
                            // The item's Name holds the PID as text. "0" is skipped. An unparsable
                            // Name leaves intVal at 0, and only positive values go on. For
                            // example, Name "1234" calls ProcessItem(1234, Text).
                            if ((this.listViewItems.SelectedItems[0].Name) != ("0"))
                            {
                                intVal = 0;
                                int.TryParse(this.listViewItems.SelectedItems[0].Name, out intVal);
                                if ((intVal > 0))
                                    ProcessItem(intVal, this.listViewItems.SelectedItems[0].Text);
                            }
                        }
                    }
                }
            } } catch (Exception ex) { LogManager.logError("General", this.GetType().Name, "ListViewXXXXX_MouseDown", "", ex); } }
/// <summary>
/// Returns silently when the PID is 0, is not a key in ProcessObjects, maps to null, or has no
/// MainModule. Only when all these checks pass is a message shown.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ProcessItem(int intPID, string strName)
        { Reason.rsEngine.ProcessObject objProcess = null;
          string strDisplay = "";
          try {
        if (intPID == 0) { return; }
                if (!Reason.rsEngine.ProcessManager.ProcessObjects.ContainsKey(intPID)) return;

                objProcess = Reason.rsEngine.ProcessManager.ProcessObjects[intPID];

                if ((objProcess == null)) { return; }

                if ((objProcess.MainModule == null)) { return; }

                strDisplay = "";

                // Each detail line is a 5pt spacer break followed by an 8pt span in the
                // HTMLFaceOnWhiteLight colour. The PID line is always the first one.
                strDisplay += "<span style=\"font-size:5pt\">" + "&nbsp;" + "<br>" + "</span>" + "<span style=\"color:" + rsUICtls.ColorTable.HTMLFaceOnWhiteLight + "; font-size:8pt\">" + "PID: " + objProcess.PID + "</span>";

                // DateTime.MinValue marks an unknown start time, so the Started line is left out
                // in that case. Otherwise the time is formatted with the current culture.
                if (objProcess.PID_StartTime != DateTime.MinValue)
                {
                    string strValue = objProcess.PID_StartTime.ToString();
                    strDisplay += "<span style=\"font-size:5pt\">" + "&nbsp;" + "<br>" + "</span>" + "<span style=\"color:" + rsUICtls.ColorTable.HTMLFaceOnWhiteLight + "; font-size:8pt\">" + "Started: " + strValue + "</span>";
                }
                if (!string.IsNullOrEmpty(objProcess.PID_WindowTitle))
                {
                    // Right caps the title at 200 characters and the path at 250, keeping
                    // the end of the value.
                    strDisplay += "<span style=\"font-size:5pt\">" + "&nbsp;" + "<br>" + "</span>" + "<span style=\"color:" + rsUICtls.ColorTable.HTMLFaceOnWhiteLight + "; font-size:8pt\">" + "Window Title: " + Right(objProcess.PID_WindowTitle, 200) + "</span>";
                }
                // The path line appears only when FilePath is non-empty. The same FilePath also
                // supplies the last ShowMessage argument.
                if (!string.IsNullOrEmpty(objProcess.MainModule.FilePath))
                {
                    strDisplay += "<span style=\"font-size:5pt\">" + "&nbsp;" + "<br>" + "</span>" + "<span style=\"color:" + rsUICtls.ColorTable.HTMLFaceOnWhiteLight + "; font-size:8pt\">" + "Window Path: " + Right(objProcess.MainModule.FilePath, 250) + "</span>";
                }

                // Adds a double break as a gap before the module's own ToString text, which
                // completes the message body.
                strDisplay += "<span style=\"font-size:5pt\">" + "&nbsp;" + "<br>" + "<br>" + "</span>";

                strDisplay += objProcess.MainModule.ToString();

                // The caption is the list item's text when it is non-empty, otherwise
                // MainModule.FileName. The final argument is the bare file name taken from
                // FilePath by Path.GetFileName. Any failure here is logged under "ProcessItem".
                Program.ofrmMain.ShowMessage(strDisplay, ((!string.IsNullOrEmpty(strName)) ? strName : objProcess.MainModule.FileName), MessageBoxButtons.OK, MessageBoxDefaultButton.Button1, MessageBoxIcon.None, false, "", 0, 640, System.IO.Path.GetFileName(objProcess.MainModule.FilePath));
            } catch (Exception ex) { LogManager.logError("General", this.GetType().Name, "ProcessItem", "", ex); } }
    }
}
