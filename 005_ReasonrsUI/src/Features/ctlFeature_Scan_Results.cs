/*
 * Runs the scan-results list: it owner-draws each row and cell, toggles a row's check mark on
 * clicks inside the drawn checkbox, opens a context menu or a detail view on other clicks, and
 * lets a header checkbox set every row. Any check change ends in updateCheckedCounts, which shows
 * "(checked/total)" on the UI thread. The inhibitAutoCheck field is shared by the mouse handlers
 * and ItemCheck. While it is set, ItemCheck undoes every check change, so only the checkbox hit
 * test turns a click into a toggle. The progress bar only moves forward.
 */
namespace Reason.rsUI.Features
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using Reason;
	using Reason.rsUICtls;
	using Reason.rsUICtls.BaseControls;
	using Reason.rsUtils;
	using static Reason.rsEngine.ScanManager;
	using Reason.rsEngine;
	using Reason.rsUI.Managers;
	
	internal partial class ctlFeature_Scan_Results : UserControl
	{
		#region Handlers
		/// <summary>
		/// Negative values are ignored, and so is any value not above currentLoadPercent. For
		/// example, 40 followed by 30 leaves the bar at 40.
		/// </summary>
		private void handlerProgressBar(Int32 value)
		{
			try
			{
				if (value > -1)
				{
					if (value <= currentLoadPercent) return;
					currentLoadPercent = value;

					progressBar.Value = currentLoadPercent;
				}
			}
			catch { }
		}
		private void listScanResults_DrawItem(Object sender, DrawListViewItemEventArgs e)
		{
			try
			{
				// Drawing happens only while the list's isInWmPaintEvent flag is set; draw events
				// raised at other times paint nothing.
				if (!listScanResults.isInWmPaintEvent) return;

				// A selected row gets a highlight fill 20 px wider than its bounds. Every row then
				// gets a 1 px separator along its bottom edge.
				using (SolidBrush objectBrush = new SolidBrush(ColorTable.ColorListSelectionDefault))
				if ((e.State & ListViewItemStates.Selected) != 0)
					e.Graphics.FillRectangle(objectBrush, new Rectangle(e.Bounds.X, e.Bounds.Y, e.Bounds.Width + 20, e.Bounds.Height));
				using (Pen objectPen = new Pen(ColorTable.ColorListBorder, 1))
				e.Graphics.DrawLine(objectPen, e.Bounds.X, e.Bounds.Y + e.Bounds.Height - 1, e.Bounds.Width + 20, e.Bounds.Y + e.Bounds.Height - 1);
			}
			catch { }
		}
		private void listScanResults_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
		{
			try
			{
				if (!listScanResults.isInWmPaintEvent) return;

				if (e.ColumnIndex > -1)
				{
					e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
					Rectangle objectBounds = e.Bounds;
					// The Tag is cast without a check, so a row whose Tag is not a
					// ScanDetectionObject throws here; the catch swallows it and the cell stays
					// blank.
					ScanDetectionObject objectScanDetectionObject = (ScanDetectionObject)e.Item.Tag;

					if (e.ColumnIndex == 0)
					{
						Boolean objectIsItemInPendingRemoval = false;
						// A row whose Name is in ScanResultsPendingRemoval is drawn with
						// struck-through text and no checkbox.
						objectIsItemInPendingRemoval = ScanResultsPendingRemoval.Contains(e.Item.Name);
						objectBounds = e.Bounds;
						// The text starts 54 px in, leaving room for the checkbox drawn at X+30.
						objectBounds = new Rectangle(objectBounds.X + 54, e.Bounds.Y, e.Bounds.Width - 54, e.Bounds.Height);
						using (SolidBrush objectBrush = new SolidBrush(ColorTable.ColorFaceOnWhiteDefault))
						using (StringFormat objectStringFormat = new StringFormat())
						{
							objectStringFormat.Trimming = StringTrimming.EllipsisCharacter;
							objectStringFormat.FormatFlags = StringFormatFlags.NoWrap;
							objectStringFormat.Alignment = StringAlignment.Center;
							objectStringFormat.LineAlignment = StringAlignment.Near;

							// A pending row uses a strikeout copy of the control font. Other rows
							// use cmdQuarantine's font for registry objects when the current
							// language code starts with "ru", and the control font otherwise.
							if (objectIsItemInPendingRemoval)
							{
								using (Font objectFont = new Font(this.Font, FontStyle.Strikeout))
									e.Graphics.DrawString(e.SubItem.Text, objectFont, objectBrush, objectBounds, objectStringFormat);
							}
							else
								e.Graphics.DrawString(e.SubItem.Text, objectScanDetectionObject.ObjectType == ScanDetectionObject.ObjectTypes.Registry && LanguageManager.CurrentLanguage.StartsWith("ru") ? cmdQuarantine.Font : this.Font, objectBrush, objectBounds, objectStringFormat);
						}
						// The checkbox is drawn at (X+30, Y+12), inside the 32x32 hit area that
						// listScanResults_MouseClick tests from X+14.
						if (!objectIsItemInPendingRemoval)
							Reason.rsUICtls.BaseControls.CheckBox.DrawCheckBox(e.Graphics, e.Bounds.X + 30, e.Bounds.Y + 12, e.Item.Checked, true, false, false);
					}
					else if (e.ColumnIndex == 1)
					{
						// Medium, Risk and Low each get their own colour; any other risk level
						// keeps the default text colour.
						Color objectForeColor = ColorTable.ColorFaceOnWhiteDefault;
						if (objectScanDetectionObject.Risk == Reason.rsEngine.ScanObject.Risks.Medium) objectForeColor = ColorTable.ColorMedium;
						else if (objectScanDetectionObject.Risk == Reason.rsEngine.ScanObject.Risks.Risk) objectForeColor = ColorTable.ColorRisk;
						else if (objectScanDetectionObject.Risk == Reason.rsEngine.ScanObject.Risks.Low) objectForeColor = ColorTable.ColorLow;
						using (SolidBrush objectBrush = new SolidBrush(objectForeColor))
						using (StringFormat objectStringFormat = new StringFormat())
						{
							objectStringFormat.Trimming = StringTrimming.EllipsisCharacter;
							objectStringFormat.FormatFlags = StringFormatFlags.NoWrap;
							objectStringFormat.Alignment = StringAlignment.Center;
							objectStringFormat.LineAlignment = StringAlignment.Near;

							e.Graphics.DrawString(e.SubItem.Text, cmdQuarantine.Font, objectBrush, objectBounds, objectStringFormat);
						}
					}
					else if (e.ColumnIndex == 2)
					{
						objectBounds = e.Bounds;
						objectBounds = new Rectangle(objectBounds.X + 20, e.Bounds.Y, e.Bounds.Width - 20, e.Bounds.Height);
						using (SolidBrush objectBrush = new SolidBrush(ColorTable.ColorFaceOnWhiteDefault))
						using (StringFormat objectStringFormat = new StringFormat())
						{
							objectStringFormat.Trimming = StringTrimming.EllipsisCharacter;
							objectStringFormat.FormatFlags = StringFormatFlags.NoWrap;
							objectStringFormat.Alignment = StringAlignment.Center;
							objectStringFormat.LineAlignment = StringAlignment.Near;

							e.Graphics.DrawString(e.SubItem.Text, objectScanDetectionObject.ObjectType == ScanDetectionObject.ObjectTypes.Registry && LanguageManager.CurrentLanguage.StartsWith("ru") ? cmdQuarantine.Font : this.Font, objectBrush, objectBounds, objectStringFormat);
						}
					}
				}
			}
			catch { }
		}
		private void listScanResults_ItemCheck(Object sender, ItemCheckEventArgs e)
		{
			// While inhibitAutoCheck is set, every pending check change is cancelled by restoring
			// the current value. This includes the toggle the ListView makes on its own for a
			// double-click.
			if (inhibitAutoCheck) e.NewValue = e.CurrentValue;
		}
		private void listScanResults_ItemChecked(Object sender, ItemCheckedEventArgs e)
		{
			// Counts are refreshed only once IsLoaded is true.
			if (
				!IsLoaded
				) return;

			this.updateCheckedCounts();
		}
		private void listScanResults_MouseClick(Object sender, MouseEventArgs e)
		{
			try
			{
				if (e.Clicks > 1) inhibitAutoCheck = true;
				ListViewItem item = listScanResults.GetItemAt(e.X, e.Y);

				if (item != null)
				{
					Rectangle objectCheckIconBounds = new Rectangle();
					// The hit box is 32x32 at (X+14, Y+1) of the row. For a row at X=0, a click
					// with x from 14 to 45 toggles the row.
					objectCheckIconBounds = new Rectangle(item.Bounds.X + 14, item.Bounds.Y + 1, 32, 32);
					Point locationStart = new Point(e.X, e.Y);
					if (objectCheckIconBounds.Contains(locationStart))
					{
						if (!IsLoaded) return;
						// The flag is cleared before the toggle so that ItemCheck lets it through.
						// ItemChecked then updates the counts.
						inhibitAutoCheck = false;
						item.Checked = !item.Checked;
					}
				}
			}
			catch (Exception ex)
			{
				LogManager.logError("rsUI", "ctlFeature_Scan_Results", "listScanResults_MouseClick", "Exception", ex);
			}
		}
		private void listScanResults_MouseClick2(Object sender, MouseEventArgs e)
		{
			try
			{
				// The flag is raised for any click, so no check change is accepted until MouseUp
				// clears it.
				inhibitAutoCheck = true;
				ListViewItem item1 = listScanResults.GetItemAt(e.X, e.Y);
				if (item1 == null) return;

				listScanResults.SelectedItems.Clear();
				item1.Selected = true;
				// Pending messages run first, and Refresh then repaints, so the new single
				// selection is visible before the menu opens.
				Application.DoEvents();
				listScanResults.Refresh();

				if (e.Button == MouseButtons.Right)
				{
					if (e.Clicks == 1)
					{
						// Only a single right click opens the menu; a left click just selects the
						// row.
						menuScanResult.Show(listScanResults, e.Location);
					}
				}
			}
			catch (Exception ex)
			{
				LogManager.logError("rsUI", "ctlFeature_Scan_Results", "listScanResults_MouseClick2", "Exception", ex);
			}
		}
		private void listScanResults_MouseDoubleClick(Object sender, MouseEventArgs e)
		{
			try
			{
				ListViewItem item2 = listScanResults.GetItemAt(e.X, e.Y);
				if (item2 != null && e.Button == MouseButtons.Left && e.Clicks == 2)
				{
					// The viewer opens only for a row with a non-empty Name and a Tag.
					if (item2.Name.Length > 0 && item2.Tag != null)
					{
						this.ShowScanResultManualViewingMessageBox(item2);
					}
				}
			}
			catch (Exception ex)
			{
				LogManager.logError("rsUI", "ctlFeature_Scan_Results", "listScanResults_MouseClick2", "Exception", ex);
			}
		}
		private void listScanResults_MouseUp(object sender, MouseEventArgs e)
		{
			inhibitAutoCheck = false;
		}
		private void listScanResults_VisibleChanged(Object sender, EventArgs e)
		{
			try
			{
				listScanResults.Refresh();
			}
			catch { }
		}
		private void ckHeader_CheckedChanged(Object sender, EventArgs e)
		{
			try
			{
				System.Windows.Forms.ListView.ListViewItemCollection objectItems = listScanResults.Items;
				// Setting Checked raises ItemCheck and ItemChecked for each row. The counts are
				// recomputed once per row, and the change is reverted if inhibitAutoCheck is set.
				foreach (ListViewItem item in objectItems)
				{
					item.Checked = ckHeader.Checked;
				}
			}
			catch (Exception ex)
			{
				LogManager.logError("rsUI", "ctlFeature_Scan_Results", "ckHeader_CheckedChanged", "Exception", ex);
			}
		}
		#endregion
		#region Private functions
		private void updateCheckedCounts()
		{
			try
			{

				if (!base.IsDisposed)
				{
					// The label update runs through Invoke. Inside it, getCheckedCount and
					// getTotalCount each Invoke on the list, and both calls run synchronously on
					// the UI thread. Nothing is done once the control is disposed.
					lblCheckedCounts.Invoke(new MethodInvoker(
						delegate
						{
							lblCheckedCounts.Text = "(" + this.getCheckedCount() + "/" + this.getTotalCount() + ")";
						}));
				}
			}
			catch (Exception ex)
			{
				LogManager.logError("rsUI", "ctlFeature_Scan_Results", "updateCheckedCounts", "Exception", ex);
			}
		}
		private Int32 getCheckedCount()
		{
			Int32 objectCheckedCounts = 0;
			try
			{
				Reason.rsUICtls.BaseControls.ListView objectList = this.listScanResults;
				// Invoke blocks until the delegate has set the captured local, so the value is
				// ready when it is returned. If Invoke throws, the error is logged and 0 is
				// returned.
				objectList.Invoke(new MethodInvoker(
					delegate
					{
						objectCheckedCounts = listScanResults.CheckedItems.Count;
					}));
			}
			catch (Exception ex)
			{
				LogManager.logError("rsUI", "ctlFeature_Scan_Results", "getCheckedCount", "Exception", ex);
			}
			return objectCheckedCounts;
		}
		private Int32 getTotalCount()
		{
			Int32 objectTotalCounts = 0;
			try
			{
				Reason.rsUICtls.BaseControls.ListView objectList = this.listScanResults;
				// Works the same way as getCheckedCount, but reads the total item count, so an
				// empty list yields 0.
				objectList.Invoke(new MethodInvoker(
					delegate
					{
						objectTotalCounts = listScanResults.Items.Count;
					}));
			}
			catch (Exception ex)
			{
				LogManager.logError("rsUI", "ctlFeature_Scan_Results", "getTotalCount", "Exception", ex);
			}
			return objectTotalCounts;
		}
		private void beginRefreshResults()
		{
			try
			{
				// BeginInvoke queues refreshResults on the control's thread and returns without
				// waiting for it to run.
				this.BeginInvoke(new MethodInvoker(refreshResults));
			}
			catch (Exception ex)
			{
				LogManager.logError("rsUI", "ctlFeature_Scan_Results", "beginRefreshResults", "Exception", ex);
			}
		}
		#endregion
	}
}
