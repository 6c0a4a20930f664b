/*
 * Part of a user control that lists programs. It reports loading progress to a label and to
 * NotifyLoad, owner-draws the list rows with risk-colored text, and handles selection by recording
 * the chosen program and showing its details. Drawing happens only while the list reports it is
 * inside its paint message. Each method here swallows its own exceptions, so errors in progress
 * updates or painting never reach the caller.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Text;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using Reason;
using Reason.rsEngine;
using static Reason.rsEngine.ProgramsManager;
using Reason.rsEngine.Utilities;
using Reason.rsUICtls;

namespace Reason.rsUI.Features
{
	internal partial class ctlFeature_Programs : UserControl
	{
		// Methods
		private void UpdateLoadProgress(int value, string details, string caption)
		{
			try
			{
				// Empty details do nothing. Null details throw on Length, and the catch absorbs
				// that.
				if (details.Length > 0)
				{
					if (this.IsDisposed)
					{
						return;
					}
					// A lone "." refreshes the label without counting another loaded program, so
					// the label ends up showing just ".".
					if (details == ".")
					{
						details = "";
					}
					else
					{
						this.loadcount++;
						// Maps the loaded count onto a 0–40 progress range. For example, 10 of an
						// estimated 50 programs gives 10 / 50 * 40 = 8. If the count passes the
						// estimate, the value goes above 40.
						this.NotifyLoad((int)((double)this.loadcount / (double)this.EstimatedProgramCount * 40d));
					}
					// The method may run on a non-UI thread, so the label is set through Invoke in
					// that case.
					if (this.lblProgress.InvokeRequired)
					{
						this.lblProgress.Invoke(new MethodInvoker(() => this.lblProgress.Text = details + "."));
					}
					else
					{
						this.lblProgress.Text = details + ".";
					}
				}
			}
			catch
			{
			}
		}

		private void listViewItems_DrawItem(object sender, DrawListViewItemEventArgs e)
		{
			try
			{
				// Painting is skipped unless the list flags that it is inside its paint cycle.
				if (!this.listViewItems.isInWmPaintEvent)
				{
					return;
				}
				if ((e.State & ListViewItemStates.Selected) != 0)
				{
					using (SolidBrush selectionBrush = new SolidBrush(ColorTable.ColorListSelectionDefault))
					{
						e.Graphics.FillRectangle(selectionBrush, e.Bounds);
					}
				}
				using (Pen borderPen = new Pen(ColorTable.ColorListBorder, 1f))
				{
					// Draws a one-pixel separator along the bottom pixel row of each item.
					e.Graphics.DrawLine(borderPen, e.Bounds.X, e.Bounds.Y + e.Bounds.Height - 1, e.Bounds.Width, e.Bounds.Y + e.Bounds.Height - 1);
				}
			}
			catch
			{
			}
		}

		private void listViewItems_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
		{
			try
			{
				if (!this.listViewItems.isInWmPaintEvent)
				{
					return;
				}
				e.Graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
				Rectangle textBounds = e.Bounds;
				if (e.ColumnIndex == 0)
				{
					try
					{
						// The 16×16 icon sits 30 px in and 11 px down. A missing image key is
						// caught here, so the name still draws.
						e.Graphics.DrawImage(this.imageListIcons.Images[e.Item.ImageKey], e.Bounds.X + 30, e.Bounds.Y + 11, 16, 16);
					}
					catch
					{
					}
					// The name text starts 54 px in, leaving room for the icon, and is vertically
					// centered and trimmed with an ellipsis.
					textBounds = new Rectangle(e.Bounds.X + 54, e.Bounds.Y, e.Bounds.Width - 56, e.Bounds.Height);
					using (SolidBrush nameBrush = new SolidBrush(ColorTable.ColorFaceOnWhiteDefault))
					{
						using (StringFormat nameFormat = new StringFormat())
						{
							nameFormat.Trimming = StringTrimming.EllipsisCharacter;
							nameFormat.FormatFlags = StringFormatFlags.NoWrap;
							nameFormat.LineAlignment = StringAlignment.Center;
							nameFormat.Alignment = StringAlignment.Near;
							e.Graphics.DrawString(e.Item.Text, this.Font, nameBrush, textBounds, nameFormat);
						}
					}
					return;
				}
				// Column 2 holds a risk name. Its color comes from matching the text against the
				// Risks enum names: MINOR shares LOW's color, and any unmatched text is drawn in
				// the "good" color. This column uses the full cell bounds and the remove button's
				// font.
				if (e.ColumnIndex == 2)
				{
					Color riskColor = ColorTable.ColorFaceOnWhiteDefault;
					string riskText = "";
					if (e.SubItem.Text == ScanObject.Risks.HIGH.ToString())
					{
						riskText = e.SubItem.Text;
						riskColor = ColorTable.ColorRisk;
					}
					else if (e.SubItem.Text == ScanObject.Risks.MEDIUM.ToString())
					{
						riskText = e.SubItem.Text;
						riskColor = ColorTable.ColorMedium;
					}
					else if (e.SubItem.Text == ScanObject.Risks.LOW.ToString())
					{
						riskText = e.SubItem.Text;
						riskColor = ColorTable.ColorLow;
					}
					else if (e.SubItem.Text == ScanObject.Risks.MINOR.ToString())
					{
						riskText = e.SubItem.Text;
						riskColor = ColorTable.ColorLow;
					}
					else
					{
						riskText = e.SubItem.Text;
						riskColor = ColorTable.ColorGood;
					}
					using (SolidBrush riskBrush = new SolidBrush(riskColor))
					{
						using (StringFormat riskFormat = new StringFormat())
						{
							riskFormat.Trimming = StringTrimming.EllipsisCharacter;
							riskFormat.FormatFlags = StringFormatFlags.NoWrap;
							riskFormat.LineAlignment = StringAlignment.Center;
							riskFormat.Alignment = StringAlignment.Near;
							e.Graphics.DrawString(riskText, this.cmdRemove.Font, riskBrush, textBounds, riskFormat);
						}
					}
					return;
				}
				// All other columns get 6 px of left padding and the control's font.
				textBounds = new Rectangle(e.Bounds.X + 6, e.Bounds.Y, e.Bounds.Width - 10, e.Bounds.Height);
				using (SolidBrush textBrush = new SolidBrush(ColorTable.ColorFaceOnWhiteDefault))
				{
					using (StringFormat textFormat = new StringFormat())
					{
						textFormat.Trimming = StringTrimming.EllipsisCharacter;
						textFormat.FormatFlags = StringFormatFlags.NoWrap;
						textFormat.LineAlignment = StringAlignment.Center;
						textFormat.Alignment = StringAlignment.Near;
						e.Graphics.DrawString(e.SubItem.Text, this.Font, textBrush, textBounds, textFormat);
					}
				}
			}
			catch
			{
			}
		}

		private void listViewItems_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				// Repaints so the selection highlight follows the new selection before any early
				// return.
				this.listViewItems.Refresh();
				if (this.listViewItems.SelectedItems == null)
				{
					return;
				}
				if (this.listViewItems.SelectedItems.Count != 1)
				{
					return;
				}
				if (this.listViewItems.SelectedItems[0].Tag == null)
				{
					return;
				}
				// Only a Program tag updates the selection and the details view.
				if (this.listViewItems.SelectedItems[0].Tag is ProgramsManager.Program)
				{
					this.SelectedIndex = this.listViewItems.SelectedItems[0].Index;
					this.SelectedProgram = (ProgramsManager.Program)this.listViewItems.SelectedItems[0].Tag;
					this.ShowSelectedProgram();
					this.listViewItems.Refresh();
				}
				// The remove button is enabled once exactly one tagged item is selected, even if
				// its tag is not a Program.
				if (!this.cmdRemove.Enabled)
				{
					this.cmdRemove.Enabled = true;
				}
			}
			catch
			{
			}
		}
	}
}
