/*
 * Draws and drives one row in a list of scan detections held by a ScanResultsSection. Painting
 * draws an icon, a header, a subheader and a risk bar, and a click toggles an HTML details panel
 * under the row. Expanding builds the HTML label lazily, grows the row to fit it and calls the
 * section's ItemExpanded. Collapsing disposes the label and calls ItemCollapsed, so the section
 * can move the rows below. Links in the details hide the row and start an exclude or quarantine
 * job for its detection object, or open other panels, and every handler reports its exceptions
 * through Program.Error.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Reason.rsEngine;
using Reason.rsEngine.Utilities;
using Reason.rsUICtls;
using HE = global::Reason.rsUICtls.HtmlRenderer.Core.Entities;
using H = global::Reason.rsUICtls.HtmlRenderer.HtmlLabel;
using R = global::Reason.rsUICtls.HtmlRenderer;

namespace Reason.rsUI {
	internal partial class ScanResult : UserControl {

		private void ScanResult_Load(object sender, EventArgs e) {
			try {
				// The parent section is told about the load only once didLoad is already true.
				if(!didLoad) return;
				((ScanResultsSection)ParentSection).GotScanResultsSection();
			} catch(Exception ex) { Program.Error("NoteItem.cs", "NoteItem_Load", "802", ex); }
		}

		private void ScanResult_Paint(object sender, PaintEventArgs e) {
			try {
				e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
				System.Drawing.Rectangle Bounds = new Rectangle(0, 0, this.Width, this.Height);

				bool IsLast = false;
				// A row counts as last when it holds the highest child index in the parent's
				// Controls, and only rows that are not last get a separator on their bottom pixel
				// row, inset 10 px on each side.
				if(((ScanResultsSection)ParentSection).Controls.GetChildIndex(this) == ((ScanResultsSection)ParentSection).Controls.Count - 1) IsLast = true;
				if(!IsLast) {
					Pen pn = new System.Drawing.Pen(ColorTable.ColorSeparatorDefault, 1);
					try { e.Graphics.DrawLine(pn, Bounds.Left + 10, Bounds.Height - 1, Bounds.Width - 10, Bounds.Height - 1); }
					finally { if(pn != null) pn.Dispose(); }
				}

				e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
				e.Graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;

				if(itemIcon != null) {
					e.Graphics.DrawImage(itemIcon, new Rectangle(20, 14, 32, 32));
				}

				// Text starts at x 62: the 32 px icon at x 20 ends at 52, leaving a 10 px gap.
				int xx = 62;

				Font headerFont = Program.oResourceManager.getFontHeader();
				SolidBrush foreBrush = new SolidBrush(ColorTable.ColorFaceOnWhiteDefault);
				SolidBrush foreBrushLight = new SolidBrush(ColorTable.ColorFaceOnWhiteLight);
				try {
					StringFormat sf = new StringFormat();
					try {
						sf.LineAlignment = StringAlignment.Near;
						sf.Alignment = StringAlignment.Center;
						sf.FormatFlags = StringFormatFlags.NoWrap;
						sf.Trimming = StringTrimming.EllipsisCharacter;

						// Both text lines are Width - 140 wide, which keeps them clear of the risk
						// bar and checkbox at the right; NoWrap with ellipsis trimming keeps each
						// on one line.
						e.Graphics.DrawString(itemHeader, headerFont, foreBrush, new Rectangle(xx, 15, this.Width - 140, 16), sf);

						e.Graphics.DrawString(itemSubHeader, Font, foreBrushLight, new Rectangle(xx, 32, this.Width - 140, 16), sf);
					}
					finally { if(sf != null) sf.Dispose(); }
				}
				finally {
					if(headerFont != null) headerFont.Dispose();
					if(foreBrush != null) foreBrush.Dispose();
					if(foreBrushLight != null) foreBrushLight.Dispose();
				}

				// The grey track is 100 px by 8 px, starts 150 px from the right edge, and has
				// both ends rounded.
				using(GraphicsPath gp = GraphicUtils.GetRoundRect(new Rectangle(Bounds.Width - 150, 26, 100, 8), 8, GraphicUtils.Corners.Left | GraphicUtils.Corners.Right)) {
					using(SolidBrush brushFill = new SolidBrush(ColorTable.ColorRiskBarBack)) {
						e.Graphics.FillPath(brushFill, gp);
					}
				}

				// The fill width is iRiskScore in pixels, so a score of 40 fills 40 px of the 100
				// px track; scores of 2 or lower draw no fill.
				if(scanDetectionObject.iRiskScore > 2) using(GraphicsPath gp = GraphicUtils.GetRoundRect(new Rectangle(Bounds.Width - 150, 26, scanDetectionObject.iRiskScore, 8), 8, GraphicUtils.Corners.Left | GraphicUtils.Corners.Right)) {
					using(SolidBrush brushFill = new SolidBrush(ColorTable.ColorRiskBar)) {
						e.Graphics.FillPath(brushFill, gp);
					}
				}


			} catch(Exception ex) { Program.Error("NoteItem.cs", "NoteItem_Paint", "5187", ex); }


		}

		/// <summary>
		/// SetDataProps loads the row's values, then Invalidate makes the paint handler redraw
		/// them.
		/// </summary>
		internal void Initialize() {

			try {

				SetDataProps();

				this.Invalidate();

			} catch(Exception ex) { Program.Error("NoteItem.cs", "InitItem", "5252", ex); }
		}

		private void ckQuarantine_CheckedChanged(object sender, EventArgs e) {
			PositionCheckBox();
		}

		private void PositionCheckBox() {
			try {

				// Pins the checkbox 17 px from the right edge at y 21; it runs after each check
				// change and after expanding.
				if(ckQuarantine != null) ckQuarantine.Location = new System.Drawing.Point(this.Width - ckQuarantine.Width - 17, 21);

			} catch { }
		}

		internal void HideHTMLDetails() {
			try {

				// While layout is suspended, the row drops back to HeightCollapsed and the label
				// is unhooked and disposed, so the next ShowHTMLDetails builds a fresh one.
				this.SuspendLayout();
				IsExpanded = false;
				this.Height = this.HeightCollapsed;
				if(htmlDetails != null) {
					this.htmlDetails.LinkClicked -= this.htmlDetails_LinkClicked;
					htmlDetails.Visible = false;
					this.htmlDetails.Dispose();
					this.htmlDetails = null;
				}
				((ScanResultsSection)ParentSection).ItemCollapsed(this.Top);
				// ResumeLayout(false) followed by PerformLayout gives one layout pass after all
				// changes.
				this.ResumeLayout(false);
				this.PerformLayout();

			} catch(Exception ex) { Program.Error("ResultDetailItem.cs", "HideHTMLDetails", "6450", ex); }
		}

		internal void ShowHTMLDetails() {
			try {

				this.Cursor = Cursors.WaitCursor;
				this.SuspendLayout();

				// With AutoSize on, MaximumSize at the first size and MinimumSize 20 high, the
				// label stays Width - 80 wide and between 20 and 50 px tall.
				if(htmlDetails == null) {
					htmlDetails = new H();
					htmlDetails.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
					htmlDetails.Location = new Point(63, 65);
					htmlDetails.Size = new Size(this.Width - 80, 50);
					htmlDetails.AutoSize = true;
					htmlDetails.MaximumSize = htmlDetails.Size;
					htmlDetails.MinimumSize = new Size(this.Width - 80, 20);
					htmlDetails.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
					htmlDetails.IsSelectionEnabled = false;
					htmlDetails.IsContextMenuEnabled = false;
					htmlDetails.Cursor = Cursors.Default;
					htmlDetails.Visible = false;
					htmlDetails.LinkClicked += this.htmlDetails_LinkClicked;
					this.Controls.Add(htmlDetails);
				}

				htmlDetails.Text = this.htmlDetailsContent;
				this.IsExpanded = true;
				// The label's top is 65, so a 40 px label has Bottom 105 and the row becomes
				// HeightCollapsed + 130.
				this.Height = this.HeightCollapsed + htmlDetails.Bottom + 25;
				htmlDetails.Visible = true;
				((ScanResultsSection)ParentSection).ItemExpanded(this.Top);
				this.ResumeLayout(false);
				PositionCheckBox();
				this.Cursor = Cursors.Default;

			} catch(Exception ex) { Program.Error("ResultDetailItem.cs", "ShowHTMLDetails", "6402", ex); }
		}

		/// <summary>
		/// markedHide is set first so SetCheckBox stops touching the box; from another thread,
		/// Visible is cleared through Invoke, and an InvalidOperationException is ignored.
		/// </summary>
		internal new void Hide() {

			MethodInvoker mi = null;
			try {
				this.markedHide = true;

				if(this.InvokeRequired) {
					this.Invoke(mi = delegate { this.Visible = false; });
				}
				else {
					base.Hide();
				}


			} catch(System.InvalidOperationException) { } catch(Exception ex) { Program.Error("NoteItem.cs", "Hide", "6806", ex); }
		}

		private void ScanResult_MouseClick(object sender, MouseEventArgs e) {
			try {
				if(IsExpanded)
					HideHTMLDetails();
				else
					ShowHTMLDetails();

			} catch(Exception ex) { Program.Error("ResultDetailItem.cs", "ResultDetailItem_Click", "6818", ex); }

		}

		internal void SetCheckBox(bool forValue) {
			try {

				// The box changes only if it exists and is visible and the row is not marked
				// hidden, removed, pending removal or pending safe mode.
				if(
					(this.ckQuarantine != null) &&
					this.ckQuarantine.Visible &&
					!this.markedHide &&
					!this.isRemoved &&
					!this.isPendingRemoval &&
					!this.isPendingSafeMode
				) this.ckQuarantine.Checked = forValue;

			} catch(Exception ex) { Program.Error("NoteItem.cs", "SetCheckBox", "7514", ex); }
		}

		internal bool GetQuarantinedChecked() {
			// A row with no checkbox reports false.
			return (this.ckQuarantine == null ? false : this.ckQuarantine.Checked);
		}

		private void htmlDetails_LinkClicked(object sender, HE.HtmlLinkClickedEventArgs e) {
			try {

				// Links are matched by substring in this order, so the first matching keyword
				// wins; SAFE_MODE only hides the row.
				if(e.Link.Contains("moreInfo")) {
					Program.gVT.ManageWorkpecessVisibility(true);
				}
				else if(e.Link.Contains("EXCLUDE")) {
					base.Visible = false;
					new rsUI.RescueMissions.Job_Wizzard("exclude").Run(new System.Collections.Generic.List<rsEngine.ScanManager.ScanDetectionObject>() { this.scanDetectionObject });

				}
				else if(e.Link.Contains("SAFE_MODE")) {
					base.Visible = false;

				}
				else if(e.Link.Contains("REMOVE")) {
					base.Visible = false;
					new rsUI.RescueMissions.Job_Wizzard("quarantine").Run(new System.Collections.Generic.List<rsEngine.ScanManager.ScanDetectionObject>() { this.scanDetectionObject });
					// After the quarantine job starts, the row's box is shown as checked.
					this.ckQuarantine.Checked = true;

				}
				else if(e.Link.Contains("protection_settings")) {
					Program.gVT.ManageProtectionVisibility(true);
				}

			} catch(Exception ex) { Program.Error("NoteItem.cs", "htmlDetails_LinkClicked", "7121", ex); }
		}

		/// <summary>
		/// Reaches the ScanResults two parents above the section and inserts this row's detection
		/// object, passing false.
		/// </summary>
		internal void WriteToResultsManagerDataBase() {
			try {
				((ScanResults)((ScanResultsSection)this.ParentSection).Parent.Parent).InsertObject(this.scanDetectionObject, false);

			} catch(Exception ex) { Program.Error("NoteItem.cs", "WriteToResultsManagerDataBase", "9346", ex); }
		}
	}
}
