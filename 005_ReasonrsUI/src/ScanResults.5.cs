/*
 * Lays out and drives the scan results view: a top-down flow panel that holds the result sections,
 * plus a hidden floating header that stands in for one section, whose name is held in
 * SectionHeaderFloater. The header's expander, label and panel toggle that section's expanded
 * state, and its check box pushes its checked state onto the section's own check box. The header
 * paints a separator line along its bottom edge while the mirrored section is collapsed. A
 * separate vertical scroll bar can be attached to the flow panel and shares the panel's scroll
 * handler. Two static helpers read the risk and object type of a detection passed in as object.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using static Reason.rsEngine.ScanManager;
using Reason.rsUICtls;

namespace Reason.rsUI {
	//=====================================================================
	//
	// ScanResults class
	//
	//=====================================================================

	internal partial class ScanResults : UserControl {

		//=================================================================
		// PRIVATE METHODS
		//=================================================================

		//=================================================================
		// InitializeComponent
		// The InitializeComponent method is required for using the Windows
		// Forms designer.
		//=================================================================
		private void InitializeComponent() {
			this.panelScanResults = new Reason.rsUICtls.BaseControls.FlowLayoutPanel();
			this.panelSectionHeaderFloater = new Reason.rsUICtls.BaseControls.Panel();
			this.lblChecked = new System.Windows.Forms.Label();
			this.ckQuarantine = new Reason.rsUICtls.BaseControls.CheckBox();
			this.pictExpander = new Reason.rsUICtls.BaseControls.PictureBox();
			this.lblHeader = new System.Windows.Forms.Label();
			this.panelSectionHeaderFloater.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictExpander)).BeginInit();
			this.SuspendLayout();
			// 
			// panelScanResults
			// 
			this.panelScanResults.AutoSize = true;
			this.panelScanResults.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.panelScanResults.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelScanResults.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
			this.panelScanResults.Location = new System.Drawing.Point(0, 0);
			this.panelScanResults.Margin = new System.Windows.Forms.Padding(0);
			this.panelScanResults.Name = "panelScanResults";
			this.panelScanResults.Size = new System.Drawing.Size(780, 380);
			this.panelScanResults.TabIndex = 0;
			this.panelScanResults.WrapContents = false;
			this.panelScanResults.Resize += new System.EventHandler(this.ScanResults_Resize);
			this.panelScanResults.Scroll += new System.Windows.Forms.ScrollEventHandler(this.panelScanResults_Scroll);
			this.panelScanResults.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.panelScanResults_MouseWheel);

			// 
			// panelSectionHeaderFloater
			//
			this.panelSectionHeaderFloater.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.panelSectionHeaderFloater.BackColor = System.Drawing.Color.FromArgb(215, 220, 233);
			this.panelSectionHeaderFloater.Controls.Add(this.lblChecked);
			this.panelSectionHeaderFloater.Controls.Add(this.ckQuarantine);
			this.panelSectionHeaderFloater.Controls.Add(this.pictExpander);
			this.panelSectionHeaderFloater.Controls.Add(this.lblHeader);
			this.panelSectionHeaderFloater.Location = new System.Drawing.Point(0, 0);
			this.panelSectionHeaderFloater.Name = "panelSectionHeaderFloater";
			this.panelSectionHeaderFloater.Size = new System.Drawing.Size(761, 45);
			this.panelSectionHeaderFloater.TabIndex = 1;
			this.panelSectionHeaderFloater.Visible = false;
			this.panelSectionHeaderFloater.Paint += new System.Windows.Forms.PaintEventHandler(this.panelSectionHeaderFloater_Paint);
			this.panelSectionHeaderFloater.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SectionHeaderFloater_MouseDown);

			// 
			// lblChecked
			//
			this.lblChecked.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblChecked.BackColor = System.Drawing.SystemColors.Control;
			this.lblChecked.ForeColor = System.Drawing.Color.FromArgb(3, 28, 60);
			this.lblChecked.Location = new System.Drawing.Point(642, 14);
			this.lblChecked.Name = "lblChecked";
			this.lblChecked.Size = new System.Drawing.Size(78, 16);
			this.lblChecked.TabIndex = 8;
			this.lblChecked.Text = "Checked";
			this.lblChecked.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

			// 
			// ckQuarantine
			//
			this.ckQuarantine.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.ckQuarantine.BackColor = System.Drawing.SystemColors.Control;
			this.ckQuarantine.Location = new System.Drawing.Point(726, 15);
			this.ckQuarantine.Name = "ckQuarantine";
			this.ckQuarantine.Size = new System.Drawing.Size(16, 16);
			this.ckQuarantine.TabIndex = 7;
			this.ckQuarantine.UseVisualStyleBackColor = false;
			this.ckQuarantine.CheckedChanged += new System.EventHandler(this.ckQuarantine_CheckedChanged);

			// 
			// pictExpander
			//
			this.pictExpander.Image = global::Reason.rsUI.Properties.Resources.dcExpandArrowRight;
			this.pictExpander.Location = new System.Drawing.Point(21, 17);
			this.pictExpander.Name = "pictExpander";
			this.pictExpander.Size = new System.Drawing.Size(12, 12);
			this.pictExpander.TabIndex = 6;
			this.pictExpander.TabStop = false;
			this.pictExpander.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SectionHeaderFloater_MouseDown);

			// 
			// lblHeader
			//
			this.lblHeader.AutoSize = true;
			this.lblHeader.ForeColor = System.Drawing.Color.FromArgb(3, 28, 60);
			this.lblHeader.Location = new System.Drawing.Point(37, 16);
			this.lblHeader.Name = "lblHeader";
			this.lblHeader.Size = new System.Drawing.Size(52, 13);
			this.lblHeader.TabIndex = 5;
			this.lblHeader.Text = "Header";
			this.lblHeader.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SectionHeaderFloater_MouseDown);

			// 
			// ScanResults
			//
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.panelSectionHeaderFloater);
			this.Controls.Add(this.panelScanResults);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "OTS2";
			this.Size = new System.Drawing.Size(780, 380);
			this.panelSectionHeaderFloater.ResumeLayout(false);
			this.panelSectionHeaderFloater.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictExpander)).EndInit();
			this.ResumeLayout(false);
		}

		//=================================================================
		//
		// GetDetectionRisk
		//
		//=================================================================
		private static Reason.rsEngine.ScanObject.Risks GetDetectionRisk(object detection) {
			// The cast throws when the argument is not a ScanDetectionObject, and a null argument
			// fails on the member access.
			return ((ScanDetectionObject)detection).Risk;
		}

		//=================================================================
		//
		// IsFileDetection
		//
		//=================================================================
		private static bool IsFileDetection(object detection) {
			// True only for the File object type; any other type gives false.
			return ((ScanDetectionObject)detection).ObjectType == ScanDetectionObject.ObjectTypes.File;
		}

		//=================================================================
		//
		// ShowScanResults
		//
		//=================================================================
		private void ShowScanResults() {
			panelScanResults.Visible = true;
			v6EdtTMSMi();
		}

		//=================================================================
		//
		// AddVScrollBar
		//
		//=================================================================
		private void AddVScrollBar() {
			// The bar is added to this control rather than to the flow panel.
			ctlVScrollBar = new Reason.rsUICtls.BaseControls.VScrollBar();
			this.Controls.Add(ctlVScrollBar);
			ctlVScrollBar.AttachTo(panelScanResults);
			// The flow panel is docked to Fill, so the bar is brought to the front to draw over
			// it.
			ctlVScrollBar.BringToFront();
			// Scrolling the bar reuses the same handler as scrolling the flow panel itself.
			ctlVScrollBar.Scroll += new ScrollEventHandler(this.panelScanResults_Scroll);
		}

		//=================================================================
		//
		// RefreshScanResults
		//
		//=================================================================
		private void RefreshScanResults() {
			panelScanResults.Refresh();
		}

		//=================================================================
		//
		// UpdateSectionHeaderFloater
		//
		//=================================================================
		private void UpdateSectionHeaderFloater() {
			Pipdd7oHbQ();
		}
		
		//=================================================================
		//
		// SectionHeaderFloater_MouseDown
		//
		//=================================================================
		private void SectionHeaderFloater_MouseDown(object sender, MouseEventArgs e) {
			try {
				// An empty name means no section is mirrored, so the floater is hidden instead.
				if (SectionHeaderFloater.Length > 0) {
					// The section is found by name among the flow panel's controls; if no control
					// has that name, the indexer returns null, and the exception this causes is
					// caught and logged below.
					if (((ScanResultsSection)panelScanResults.Controls[SectionHeaderFloater]).IsExpanded) {
						((ScanResultsSection)panelScanResults.Controls[SectionHeaderFloater]).Collapse(true);
					}
					else {
						((ScanResultsSection)panelScanResults.Controls[SectionHeaderFloater]).Expand(true);
					}
					wdIdP5f4Yp(0);
				}
				else {
					panelSectionHeaderFloater.Visible = false;
				}
			}
			catch (Exception ex) {
				// Logs the calling frame's declaring type, this class, this method's name and the
				// line number of the current frame.
				rsEngine.LogManager.logError(new System.Diagnostics.StackFrame(1).GetMethod().DeclaringType.ToString(), System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.ToString(), System.Reflection.MethodInfo.GetCurrentMethod().Name, new System.Diagnostics.StackTrace().GetFrame(0).GetFileLineNumber().ToString(), ex);
			}
		}
		
		//=================================================================
		//
		// ckQuarantine_CheckedChanged
		//
		//=================================================================
		private void ckQuarantine_CheckedChanged(object sender, EventArgs e) {
			try {
				// Only the mirrored section's check box is updated; with no section name the
				// change stays on the floater.
				if (SectionHeaderFloater.Length > 0) {
					((ScanResultsSection)panelScanResults.Controls[SectionHeaderFloater]).ckQuarantine.Checked = ckQuarantine.Checked;
				}
			}
			catch (Exception ex) {
				rsEngine.LogManager.logError(new System.Diagnostics.StackFrame(1).GetMethod().DeclaringType.ToString(), System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.ToString(), System.Reflection.MethodInfo.GetCurrentMethod().Name, new System.Diagnostics.StackTrace().GetFrame(0).GetFileLineNumber().ToString(), ex);
			}
		}

		//=================================================================
		//
		// panelSectionHeaderFloater_Paint
		//
		//=================================================================
		private void panelSectionHeaderFloater_Paint(object sender, PaintEventArgs e) {

			try {
				// The separator is drawn only while the mirrored section is collapsed. With the
				// floater's 45-pixel height it falls at y = 44, the last pixel row.
				if (!SectionHeaderFloaterExpanded) {
					using (Pen pen = new Pen(ColorTable.ColorListGroupSeparatorDefault, 1)) {

						e.Graphics.DrawLine(
								pen
								, 0
								, panelSectionHeaderFloater.Height - 1
								, panelSectionHeaderFloater.Width
								, panelSectionHeaderFloater.Height - 1);
					}
				}
			}
			catch { }
		}
	}
}
