/*
 * Custom-draws the rows of a startup-items list view and keeps the selection, the check boxes and
 * the remove button in step with that list. Drawing happens only while the list reports it is
 * inside a paint pass. Rows tagged "heading" get a plain caption. Other rows get a selection fill,
 * a bottom border line, a check box, an icon and a colored risk label in column 2. Selecting a row
 * records its index and object, calls vE3edYASA7 and repaints. Checking a row updates whether the
 * remove button is enabled.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using Reason;
using Reason.rsEngine;
using Reason.rsUI.Managers;
using Reason.rsUICtls;

namespace Reason.rsUI.Features
{
	internal partial class ctlFeature_Startups : UserControl
	{
		/// <summary>
		/// The bar only moves forward. Negative values and values not above currentLoadPercent are
		/// ignored, so calls with 40 and then 30 leave the bar at 40. Any exception from setting
		/// the bar is swallowed.
		/// </summary>
		private void SetProgress(int percent)
		{
			try
			{
				if (percent > -1)
				{
					if (percent > currentLoadPercent)
					{
						currentLoadPercent = percent;
						progressBar.Value = currentLoadPercent;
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
				// Nothing is drawn unless the list reports it is inside a WM_PAINT pass; any other
				// call returns without painting.
				if (!listViewItems.isInWmPaintEvent)
				{
					return;
				}
				// Highlighting follows SelectedIndex, which is set in SelectedIndexChanged, not
				// the list view's own selection state. Each non-heading row also gets a 1-pixel
				// line along its last pixel row.
				if (e.Item.Tag == null || e.Item.Tag.ToString() != "heading")
				{
					if (SelectedIndex == e.ItemIndex)
					{
						using (SolidBrush solidBrush = new SolidBrush(ColorTable.ColorListSelectionDefault))
						{
							e.Graphics.FillRectangle(solidBrush, e.Bounds);
						}
					}
					using (Pen pen = new Pen(ColorTable.ColorListBorder, 1f))
					{
						e.Graphics.DrawLine(pen, e.Bounds.X, e.Bounds.Y + e.Bounds.Height - 1, e.Bounds.Width, e.Bounds.Y + e.Bounds.Height - 1);
					}
				}
				// When the list lacks focus, every row, headings included, is refilled white,
				// which covers any selection fill drawn above, and the border line is redrawn.
				if (!this.listViewItems.Focused)
				{
					using (SolidBrush solidBrush4 = new SolidBrush(Color.White))
					{
						e.Graphics.FillRectangle(solidBrush4, e.Bounds);
					}
					using (Pen pen2 = new Pen(ColorTable.ColorListBorder, 1f))
					{
						e.Graphics.DrawLine(pen2, e.Bounds.X, e.Bounds.Y + e.Bounds.Height - 1, e.Bounds.Width, e.Bounds.Y + e.Bounds.Height - 1);
					}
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
				if (!listViewItems.isInWmPaintEvent)
				{
					return;
				}
				e.Graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
				Rectangle bounds = e.Bounds;
				// Heading rows draw only their text, offset 30 px right and 5 px down in the
				// lblListHeaderDetails font, and then return, so they get no check box or icon.
				if (e.Item.Tag != null && e.Item.Tag.ToString() == "heading")
				{
					bounds = new Rectangle(e.Bounds.X + 30, e.Bounds.Y + 5, e.Bounds.Width, e.Bounds.Height);
					using (SolidBrush solidBrush = new SolidBrush(ColorTable.ColorFaceOnWhiteDefault))
					{
						using (StringFormat stringFormat = new StringFormat())
						{
							stringFormat.Trimming = StringTrimming.EllipsisCharacter;
							stringFormat.FormatFlags = StringFormatFlags.NoWrap;
							stringFormat.LineAlignment = StringAlignment.Center;
							stringFormat.Alignment = StringAlignment.Near;
							e.Graphics.DrawString(e.SubItem.Text, this.lblListHeaderDetails.Font, solidBrush, (RectangleF)bounds, stringFormat);
						}
					}
					return;
				}
				// A row counts as disabled when its ForeColor equals ColorFaceOnWhiteDisabled.
				// That dims its check box and blanks its risk column.
				bool flag = e.Item.ForeColor == ColorTable.ColorFaceOnWhiteDisabled;
				if (e.ColumnIndex == 0)
				{
					// Column 0 layout: check box at x+32, a 16x16 icon at x+58, and text starting
					// at x+82. The text loses 86 px of width, so a 300 px column leaves 214 px for
					// text.
					bounds = new Rectangle(e.Bounds.X + 82, e.Bounds.Y, e.Bounds.Width - 86, e.Bounds.Height);
					using (SolidBrush solidBrush2 = new SolidBrush(e.Item.ForeColor))
					{
						using (StringFormat stringFormat2 = new StringFormat())
						{
							stringFormat2.Trimming = StringTrimming.EllipsisCharacter;
							stringFormat2.FormatFlags = StringFormatFlags.NoWrap;
							stringFormat2.LineAlignment = StringAlignment.Center;
							stringFormat2.Alignment = StringAlignment.Near;
							e.Graphics.DrawString(e.SubItem.Text, this.Font, solidBrush2, (RectangleF)bounds, stringFormat2);
						}
					}
					Reason.rsUICtls.BaseControls.CheckBox.DrawCheckBox(e.Graphics, e.Bounds.X + 32, e.Bounds.Y + 12, e.Item.Checked, !flag, false, false);
					try
					{
						// Rows whose ImageKey is not in imageListIcons are drawn without an icon.
						if (this.imageListIcons.Images.ContainsKey(e.Item.ImageKey))
						{
							e.Graphics.DrawImage(this.imageListIcons.Images[e.Item.ImageKey], e.Bounds.X + 58, e.Bounds.Y + 11, 16, 16);
						}
					}
					catch
					{
					}
					return;
				}
				if (e.ColumnIndex == 2)
				{
					// For disabled rows an empty string is drawn, so the risk column shows
					// nothing.
					if (flag)
					{
						bounds = new Rectangle(e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height);
						using (SolidBrush solidBrush3 = new SolidBrush(e.Item.ForeColor))
						{
							using (StringFormat stringFormat3 = new StringFormat())
							{
								stringFormat3.Trimming = StringTrimming.EllipsisCharacter;
								stringFormat3.FormatFlags = StringFormatFlags.NoWrap;
								stringFormat3.LineAlignment = StringAlignment.Center;
								stringFormat3.Alignment = StringAlignment.Near;
								e.Graphics.DrawString("", this.Font, solidBrush3, (RectangleF)bounds, stringFormat3);
							}
						}
						return;
					}
					// Any text other than the four listed values, including empty text, is shown
					// as GOOD in ColorGood.
					Color color = ColorTable.ColorFaceOnWhiteDefault;
					string text = "";
					if (e.SubItem.Text == "HIGH")
					{
						text = "HIGH";
						color = ColorTable.ColorRisk;
					}
					else if (e.SubItem.Text == "SIGNIFICANT")
					{
						text = "SIGNIFICANT";
						color = ColorTable.ColorMedium;
					}
					else if (e.SubItem.Text == "UNKNOWN")
					{
						text = "UNKNOWN";
						color = ColorTable.ColorLow;
					}
					else if (e.SubItem.Text == "NOT TRUSTED")
					{
						text = "NOT TRUSTED";
						color = ColorTable.ColorLow;
					}
					else
					{
						text = "GOOD";
						color = ColorTable.ColorGood;
					}
					// The label is swapped for a localized string, with the English text passed as
					// the fallback. UNKNOWN and NOT TRUSTED use the same key,
					// ButtonLowRiskIndicator.
					if (LanguageManager.hasLocalization())
					{
						if (text == "HIGH")
						{
							string text2 = "ButtonHighRiskIndicator";
							text = (string)LanguageManager.GetString(text2, "HIGH");
						}
						else if (text == "SIGNIFICANT")
						{
							string text3 = "ButtonMediumRiskIndicator";
							text = (string)LanguageManager.GetString(text3, "SIGNIFICANT");
						}
						else if (text == "UNKNOWN")
						{
							string text4 = "ButtonLowRiskIndicator";
							text = (string)LanguageManager.GetString(text4, "UNKNOWN");
						}
						else if (text == "NOT TRUSTED")
						{
							string text5 = "ButtonLowRiskIndicator";
							text = (string)LanguageManager.GetString(text5, "NOT TRUSTED");
						}
						else if (text == "GOOD")
						{
							string text6 = "ButtonNoRiskIndication";
							text = (string)LanguageManager.GetString(text6, "GOOD");
						}
					}
					using (SolidBrush solidBrush4 = new SolidBrush(color))
					{
						using (StringFormat stringFormat4 = new StringFormat())
						{
							stringFormat4.Trimming = StringTrimming.EllipsisCharacter;
							stringFormat4.FormatFlags = StringFormatFlags.NoWrap;
							stringFormat4.LineAlignment = StringAlignment.Center;
							stringFormat4.Alignment = StringAlignment.Near;
							e.Graphics.DrawString(text, this.cmdRemove.Font, solidBrush4, (RectangleF)bounds, stringFormat4);
						}
					}
					return;
				}
				// Columns other than 0 and 2 draw their text inset 6 px from the left edge.
				bounds = new Rectangle(e.Bounds.X + 6, e.Bounds.Y, e.Bounds.Width - 6, e.Bounds.Height);
				using (SolidBrush solidBrush5 = new SolidBrush(e.Item.ForeColor))
				{
					using (StringFormat stringFormat5 = new StringFormat())
					{
						stringFormat5.Trimming = StringTrimming.EllipsisCharacter;
						stringFormat5.FormatFlags = StringFormatFlags.NoWrap;
						stringFormat5.LineAlignment = StringAlignment.Center;
						stringFormat5.Alignment = StringAlignment.Near;
						e.Graphics.DrawString(e.SubItem.Text, this.Font, solidBrush5, (RectangleF)bounds, stringFormat5);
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
				// Invalidating first repaints the list even when one of the early returns below is
				// taken.
				this.listViewItems.Invalidate();
				if (this.listViewItems.SelectedItems == null)
				{
					return;
				}
				// Only a single selected row whose Tag is an ASEPObject updates SelectedIndex and
				// SelectedASEPObject. Heading rows and multiple selections keep the earlier
				// values.
				if (this.listViewItems.SelectedItems.Count != 1)
				{
					return;
				}
				if (this.listViewItems.SelectedItems[0].Tag == null)
				{
					return;
				}
				if (!(this.listViewItems.SelectedItems[0].Tag is ASEPObject))
				{
					return;
				}
				SelectedIndex = this.listViewItems.SelectedItems[0].Index;
				SelectedASEPObject = (ASEPObject)this.listViewItems.SelectedItems[0].Tag;
				vE3edYASA7();
				this.listViewItems.Invalidate();
			}
			catch
			{
			}
		}

		private void listViewItems_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			// While inhibitAutoCheck is set, NewValue is put back to CurrentValue, so the check
			// state does not change.
			if (inhibitAutoCheck)
			{
				e.NewValue = e.CurrentValue;
			}
		}

		private void listViewItems_ItemChecked(object sender, ItemCheckedEventArgs e)
		{
			try
			{
				// Check events are ignored before the first load has finished and while a load is
				// running.
				if (!didload)
				{
					return;
				}
				if (loading)
				{
					return;
				}
				try
				{
					if (e.Item.Tag != null)
					{
						// The state is read from the selected row, and the changed row is
						// unchecked when that state is Removed or Disabled. With nothing selected
						// the index throws, and the inner catch lets the button update below still
						// run.
						ASEPObject.States state = ((ASEPObject)this.listViewItems.SelectedItems[0].Tag).State;
						if (state == ASEPObject.States.Removed || state == ASEPObject.States.Disabled)
						{
							e.Item.Checked = false;
						}
					}
				}
				catch
				{
				}
				// The remove button stays enabled as long as any row is checked, and the loop
				// stops at the first checked row.
				foreach (ListViewItem listViewItem in this.listViewItems.Items)
				{
					if (listViewItem.Checked)
					{
						this.cmdRemove.Enabled = true;
						return;
					}
				}
				this.cmdRemove.Enabled = false;
			}
			catch
			{
			}
		}
	}
}
