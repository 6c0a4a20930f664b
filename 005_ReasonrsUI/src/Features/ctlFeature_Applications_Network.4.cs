/*
 * Owner-draws the network list's cells, re-sorts the list when a column header link is clicked,
 * and shows a detail message for the process behind a row. Column 0 gets an icon and the item
 * text. Column 3 gets a colored, localized severity word, and every other column gets plain text.
 * Both sortList overloads set the Tag sorter on lvwColumnSorter before calling
 * listViewItems.Sort(). A left double-click, or a resize while exactly one row is selected, passes
 * that row's Name key to moveToProcess, which parses a PID, finds its ProcessObject and builds an
 * HTML message for ofrmMain.ShowMessage.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using Reason.rsEngine;
using System.Runtime.CompilerServices;
using Reason.rsEngine.Utilities;
using Reason.rsUICtls.BaseControls;
using Reason.rsUI.Managers;

namespace Reason.rsUI.Features
{
	public partial class ctlFeature_Applications_Network : System.Windows.Forms.UserControl
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void listViewItems_DrawSubItem(object sender, System.Windows.Forms.DrawListViewSubItemEventArgs e)
		{
			try {
				// Cells are drawn only while the list view reports it is inside its paint
				// handling; any other call returns without drawing.
				if (!listViewItems.isInWmPaintEvent) return;
				
				e.Graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
				Rectangle r = e.Bounds;
				
				if (e.ColumnIndex == 0) {
					// The icon index comes from the subitem Tag through Convert.ToInt32. A
					// conversion or image lookup failure is swallowed so the name text below is
					// still drawn.
					try { e.Graphics.DrawImage(imageListIcons.Images[Convert.ToInt32(e.SubItem.Tag)], e.Bounds.X + 30, e.Bounds.Y + 11, 16, 16); } catch { }
					// The 16 px icon drawn at X+30 ends at X+46, so the text starts at X+54. The
					// width of Width-56 leaves a 2 px right margin.
					r = new Rectangle(e.Bounds.X + 54, e.Bounds.Y, e.Bounds.Width - 56, e.Bounds.Height);
					using (SolidBrush b = new SolidBrush(Reason.rsUICtls.ColorTable.ColorFaceOnWhiteDefault))
						using (StringFormat f = new StringFormat()) {
							f.Trimming = StringTrimming.EllipsisCharacter;
							f.Alignment = StringAlignment.Near;
							f.LineAlignment = StringAlignment.Center;
							f.FormatFlags = StringFormatFlags.NoWrap;
							e.Graphics.DrawString(e.Item.Text, this.Font, b, r, f);
						}
				} else if (e.ColumnIndex == 3) {
					Color c = Reason.rsUICtls.ColorTable.ColorFaceOnWhiteDefault;
					string t = "";
					// Keywords are tested as case-insensitive substrings, and the first match
					// wins, so "Critical/Low" yields critical. Text with no keyword, including
					// empty text, falls to the good case.
					if (e.SubItem.Text.IndexOf("critical", StringComparison.OrdinalIgnoreCase) > -1) {
						t = " (critical)";
						c = Reason.rsUICtls.ColorTable.ColorRisk;
					} else if (e.SubItem.Text.IndexOf("important", StringComparison.OrdinalIgnoreCase) > -1) {
						t = " (important)";
						c = Reason.rsUICtls.ColorTable.ColorMedium;
					} else if (e.SubItem.Text.IndexOf("moderate", StringComparison.OrdinalIgnoreCase) > -1) {
						t = " (moderate)";
						c = Reason.rsUICtls.ColorTable.ColorLow;
					} else if (e.SubItem.Text.IndexOf("low", StringComparison.OrdinalIgnoreCase) > -1) {
						t = " (low)";
						c = Reason.rsUICtls.ColorTable.ColorLow;
					} else {
						// Unlike the other cases, this value has no leading space or parentheses,
						// so in en-US the cell shows just "good".
						t = "good";
						c = Reason.rsUICtls.ColorTable.ColorGood;
					}
					// For any UI culture other than en-US, the English word is swapped for a
					// LanguageManager lookup. The checks compare against the exact literals set
					// above, so those literals must change together.
					if (CultureInfo.CurrentUICulture.Name != "en-US") {
						if (t == " (critical)")
							t = " (" + LanguageManager.GetString("critical") + ")";
						else if (t == " (important)")
							t = " (" + LanguageManager.GetString("important") + ")";
						else if (t == " (moderate)")
							t = " (" + LanguageManager.GetString("moderate") + ")";
						else if (t == " (low)")
							t = " (" + LanguageManager.GetString("low") + ")";
						else if (t == "good")
							t = " (" + LanguageManager.GetString("good") + ")";
					}
					
					using (SolidBrush b = new SolidBrush(c))
						using (StringFormat f = new StringFormat()) {
							f.Trimming = StringTrimming.EllipsisCharacter;
							f.Alignment = StringAlignment.Near;
							f.LineAlignment = StringAlignment.Center;
							f.FormatFlags = StringFormatFlags.NoWrap;
							// Here r is still the unmodified cell bounds, and the header label's
							// font is used instead of the control font.
							e.Graphics.DrawString(t, lblListHeaderName.Font, b, r, f);
						}
				} else {
					// A 6 px left inset and an overall width reduction of 8 leave a 2 px right
					// margin.
					r = new Rectangle(e.Bounds.X + 6, e.Bounds.Y, e.Bounds.Width - 8, e.Bounds.Height);
					using (SolidBrush b = new SolidBrush(Reason.rsUICtls.ColorTable.ColorFaceOnWhiteDefault))
						using (StringFormat f = new StringFormat()) {
							f.Trimming = StringTrimming.EllipsisCharacter;
							f.Alignment = StringAlignment.Near;
							f.LineAlignment = StringAlignment.Center;
							f.FormatFlags = StringFormatFlags.NoWrap;
							e.Graphics.DrawString(e.SubItem.Text, this.Font, b, r, f);
						}
				}
			} catch { }
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void sortList(int Column, System.Windows.Forms.SortOrder Order)
		{
			try {
				// The Tag sorter mode is forced on every sort, so items are ordered through
				// ListViewColumnSorter's Tag handling rather than any previously chosen mode.
				lvwColumnSorter.Sorter = ListViewColumnSorter.Sorters.Tag;
				lvwColumnSorter.SortColumn = Column;
				lvwColumnSorter.Order = Order;
				listViewItems.Sort();
			} catch (Exception ex) {
				LogManager.logError("ctlFeature_Applications_Network", "UnexpectedException", "", "AnExceptionOccurred", ex);
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void sortList(int Column)
		{
			try {
				lvwColumnSorter.Sorter = ListViewColumnSorter.Sorters.Tag;
				// Clicking the current sort column flips the order; a different column always
				// starts descending. For example, two clicks on column 1 give Descending and then
				// Ascending.
				if (Column == lvwColumnSorter.SortColumn) {
					if (lvwColumnSorter.Order == SortOrder.Descending)
						lvwColumnSorter.Order = SortOrder.Ascending;
					else
						lvwColumnSorter.Order = SortOrder.Descending;
				} else {
					lvwColumnSorter.Order = SortOrder.Descending;
				}
				
				lvwColumnSorter.SortColumn = Column;
				listViewItems.Sort();
			} catch (Exception ex) {
				LogManager.logError("ctlFeature_Applications_Network", "UnexpectedException", "", "AnExceptionOccurred", ex);
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void labelName_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Each header link passes a fixed list column index: Name 0, Publisher 1, Severity 2,
			// Category 3.
			this.sortList(0);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void labelPublisher_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			this.sortList(1);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void labelSeverity_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			this.sortList(2);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void labelCategory_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			this.sortList(3);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Panel_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			try {
				// The header panel is painted as a flat fill of its own back color.
				e.Graphics.Clear(panelHeader.BackColor);
			} catch { }
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void listViewItems_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try {
				// The hit test requires the click to land on a row, so double-clicking empty space
				// does nothing even when a row is selected.
				System.Windows.Forms.ListViewItem i = listViewItems.GetItemAt(e.X, e.Y);
				if (i == null)
					return;
				// Only a left double-click with exactly one selected row proceeds. The selected
				// row's Name is used, not the hit-tested item.
				if (e.Button == MouseButtons.Left)
					if (e.Clicks == 2)
						if (listViewItems.SelectedItems != null)
							if (listViewItems.SelectedItems.Count == 1)
								moveToProcess(listViewItems.SelectedItems[0].Name);
			} catch (Exception ex) {
				LogManager.logError("ctlFeature_Applications_Network", "UnexpectedException", "", "AnExceptionOccurred", ex);
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void moveToProcess(string txt)
		{
			try {
				if (txt.Length == 0)
					return;
				int pid = 0;
				// The key's part before the first '=' is read as the process ID, e.g. "1234=80"
				// gives 1234. If parsing fails, pid stays 0 and the method returns.
				int.TryParse(txt.Split('=')[0], out pid);
				if (pid == 0)
					return;
				// A PID that ProcessManager does not track ends the method silently, and so does a
				// null object or a missing MainModule below.
				if (!ProcessManager.ProcessObjects.ContainsKey(pid))
					return;
				ProcessObject po = ProcessManager.ProcessObjects[pid];
				
				if (po != null && po.MainModule != null) {
					string msg = "";
					try {
						// Remote address, port and a TCP marker are added only when the row's Tag
						// is a TCPConnectionRow. Any failure here drops those lines but still
						// shows the process details.
						if (this.listViewItems.Items[txt].Tag is rsEngine.Utilities.NetworkStackUtils.TCPConnectionRow) {
							rsEngine.Utilities.NetworkStackUtils.TCPConnectionRow r = (rsEngine.Utilities.NetworkStackUtils.TCPConnectionRow)this.listViewItems.Items[txt].Tag;
							msg += "<span style=\"color: " + Reason.rsUICtls.ColorTable.HTMLFaceOnWhiteLight + ";\">" + LanguageManager.GetString("RemoteAddress") + ":</span> " + r.Remote.Address.ToString() + "<br />";
							msg += "<span style=\"color: " + Reason.rsUICtls.ColorTable.HTMLFaceOnWhiteLight + ";\">" + LanguageManager.GetString("RemotePort") + ":</span> " + r.Remote.Port.ToString() + "<br />";
							msg += "<span style=\"color: " + Reason.rsUICtls.ColorTable.HTMLFaceOnWhiteLight + ";\">TCP</span>";
							msg += "<br />";
						}
					} catch { }
					msg += "<span style=\"font-weight: bold; color: " + Reason.rsUICtls.ColorTable.HTMLFaceOnWhiteLight + ";\">" + LanguageManager.GetString("PID") + ": </span>" + po.PID + "<br />";
					// The launch time is listed only when it differs from DateTime.MinValue.
					if (po.PID_StartTime != System.DateTime.MinValue)
						msg += "<span style=\"font-weight: bold; color: " + Reason.rsUICtls.ColorTable.HTMLFaceOnWhiteLight + ";\">" + LanguageManager.GetString("ProcessLaunched") + ": </span>" + po.PID_StartTime.ToString() + "<br />";
					// Titles longer than 200 characters are cut, so a 250-character title shows
					// its first 200 characters followed by "...".
					if (po.PID_WindowTitle.Length > 0)
						msg += "<span style=\"font-weight: bold; color: " + Reason.rsUICtls.ColorTable.HTMLFaceOnWhiteLight + ";\">" + LanguageManager.GetString("WindowTitle") + ": </span>" + (po.PID_WindowTitle.Length > 200 ? po.PID_WindowTitle.Substring(0, 200) + "..." : po.PID_WindowTitle) + "<br />";
					msg += "<br />";
					msg += po.MainModule.ToString();
					// The caption is the row text, falling back to the module's FileName when the
					// row text is empty. The last argument is the file name part of the module's
					// FilePath.
					rsUI.Program.ofrmMain.ShowMessage(msg, this.listViewItems.Items[txt].Text.Length > 0 ? this.listViewItems.Items[txt].Text : po.MainModule.FileName, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1, MessageBoxIcon.None, false, "", 0, 640, System.IO.Path.GetFileName(po.MainModule.FilePath));
				}
			} catch (Exception ex) {
				LogManager.logError("ctlFeature_Applications_Network", "UnexpectedException", "", "AnExceptionOccurred", ex);
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ctlFeature_KnowledgeBase_OSUpdates_SizeChanged(object sender, System.EventArgs e)
		{
			// On resize, the detail message is shown again for the selected row, but only when
			// exactly one row is selected.
			try {
				if (listViewItems.SelectedItems == null)
					return;
				if (listViewItems.SelectedItems.Count != 1)
					return;

				moveToProcess(listViewItems.SelectedItems[0].Name);
			} catch (Exception ex) {
				LogManager.logError("ctlFeature_Applications_Network", "UnexpectedException", "", "AnExceptionOccurred", ex);
			}
		}
	}
}
