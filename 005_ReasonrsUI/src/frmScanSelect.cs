/*
 * Shows a modal dialog where the user picks a quick, full or custom scan, and for a custom scan
 * picks folders. The Scan button records the choice in SelectedScanType and, for custom,
 * SelectedPaths, then closes with OK; Cancel closes with Cancel. The caller reads DialogResult
 * first and the two properties after that. Radio changes resize the form and show or hide the
 * folder panel, but only after Load has run. The button and radio handlers log exceptions through
 * LogManager rather than passing them to the caller.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Reason.rsEngine;
using Reason.rsUI.BaseControls;
using Reason.rsUICtls.BaseControls;

namespace Reason.rsUI
{
    internal class frmScanSelect : frmBase
    {
        /// <summary>
        /// Stays false until Load runs, so setting rdoQuick.Checked in InitializeComponent does not
        /// trigger RepositionForm before the form is shown.
        /// </summary>
        private bool didload;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Set only by cmdScan_Click; after Cancel it keeps whatever value it had before.
        /// </summary>
        internal ScanManager.ScanTypes SelectedScanType { get; set; }

        /// <summary>
        /// Assigned only when Custom is chosen; Quick and Full leave it unchanged, null unless a
        /// caller set it.
        /// </summary>
        internal List<string> SelectedPaths { get; set; }

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            catch (Exception ex)
            {
                LogManager.logError("rsUI", "frmScanSelect", "Dispose", "Error", ex);
            }
            finally
            {
                // Runs in finally so the base form is disposed even if disposing components
                // throws.
                base.Dispose(disposing);
            }
        }

        private void frmScanSelect_Load(object sender, EventArgs e)
        {
            didload = true;
        }
        
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Set before Close so the caller of ShowDialog receives Cancel.
                DialogResult = DialogResult.Cancel;
                Close();
            }
            catch (Exception ex)
            {
                LogManager.logError("rsUI", "frmScanSelect", "cmdCancel_Click", "Error", ex);
            }
        }

        private void cmdScan_Click(object sender, EventArgs e)
        {
            try
            {
                // The three radio buttons share one container, so at most one is checked; if none
                // is, the scan type keeps its previous value but the dialog still returns OK.
                if (rdoQuick.Checked)
                {
                    SelectedScanType = ScanManager.ScanTypes.Quick;
                }
                else if (rdoFull.Checked)
                {
                    SelectedScanType = ScanManager.ScanTypes.Full;           
                }
                else if (rdoCustom.Checked)
                {
                    SelectedScanType = ScanManager.ScanTypes.Custom;
                    SelectedPaths = folderBrowserCustom.SelectedFolders;
                }

                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                LogManager.logError("rsUI", "frmScanSelect", "cmdScan_Click", "Error", ex);
            }
        }

        private void RepositionForm()
        {
            try
            {
                // Quick or Full gives 400 with the folder panel hidden, and Custom gives 460 with
                // it shown. The first change after load therefore shrinks the form from the
                // 708-pixel client size set in the designer.
                var height = 0;
                if (rdoQuick.Checked || rdoFull.Checked)
                {
                    height = 400;
                    panelCustomOuter.Visible = false;
                    if (Height != height)
                    {
                        Height = height;
                    }
                }
                else if (rdoCustom.Checked)
                {
                    height = 460;
                    panelCustomOuter.Visible = true;
                    if (Height != height)
                    {
                        Height = height;
                    }
                }
                else
                {
                    // Reached only when no option is checked; it sets the form height to 0.
                    if (Height != height)
                    {
                        Height = height;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.logError("rsUI", "frmScanSelect", "RepositionForm", "Error", ex);
            }
        }

        /// <summary>
        /// Both the newly checked and the unchecked button raise CheckedChanged, so one click can
        /// call RepositionForm twice. The Height comparison makes the second call change nothing.
        /// </summary>
        private void rdoCustom_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (didload)
                {
                    RepositionForm();
                }
            }
            catch (Exception ex)
            {
                LogManager.logError("rsUI", "frmScanSelect", "rdoCustom_CheckedChanged", "Error", ex);
            }
        }

        private void rdoQuick_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (didload)
                {
                    RepositionForm();
                }
            }
            catch (Exception ex)
            {
                LogManager.logError("rsUI", "frmScanSelect", "rdoQuick_CheckedChanged", "Error", ex);
            }
        }

        private void rdoFull_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (didload)
                {
                    RepositionForm();
                }
            }
            catch (Exception ex)
            {
                LogManager.logError("rsUI", "frmScanSelect", "rdoFull_CheckedChanged", "Error", ex);
            }
        }

        private void rdoOption_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (didload)
                {
                    RepositionForm();
                }
            }
            catch (Exception ex)
            {
                LogManager.logError("rsUI", "frmScanSelect", "rdoOption_CheckedChanged", "Error", ex);
            }
        }

        #region Designer

        private System.Windows.Forms.Label lblCustom;
        private System.Windows.Forms.Label lblFull;
        private System.Windows.Forms.Label lblQuick;
		private Reason.rsUICtls.BaseControls.Panel panelBottom;
		private Reason.rsUICtls.BaseControls.Button cmdScan;
		private Reason.rsUICtls.BaseControls.Button cmdCancel;
		private Reason.rsUICtls.BaseControls.FlowLayoutPanel flowLayoutPanel1;
		private Reason.rsUICtls.BaseControls.RadioButton rdoQuick;
		private Reason.rsUICtls.BaseControls.RadioButton rdoFull;
		private Reason.rsUICtls.BaseControls.RadioButton rdoCustom;
		/// <summary>
		/// Starts hidden; RepositionForm shows it only while Custom is checked.
		/// </summary>
		private Reason.rsUICtls.BaseControls.Panel panelCustomOuter;
		/// <summary>
		/// Allows several folders, and its SelectedFolders becomes SelectedPaths.
		/// </summary>
		private Reason.rsUICtls.BaseControls.FolderBrowser folderBrowserCustom;
		private Reason.rsUICtls.BaseControls.Panel panelMain;

		/// <summary>
		/// Docking follows reverse child order, so SetChildIndex places panelBottom at the bottom
		/// first and panelMain then fills the rest. Quick starts checked and the custom panel
		/// starts hidden.
		/// </summary>
		private void InitializeComponent()
		{
			this.panelBottom = new Reason.rsUICtls.BaseControls.Panel();
			this.cmdCancel = new Reason.rsUICtls.BaseControls.Button();
			this.cmdScan = new Reason.rsUICtls.BaseControls.Button();
			this.flowLayoutPanel1 = new Reason.rsUICtls.BaseControls.FlowLayoutPanel();
			this.rdoQuick = new Reason.rsUICtls.BaseControls.RadioButton();
			this.lblQuick = new System.Windows.Forms.Label();
			this.rdoFull = new Reason.rsUICtls.BaseControls.RadioButton();
			this.lblFull = new System.Windows.Forms.Label();
			this.rdoCustom = new Reason.rsUICtls.BaseControls.RadioButton();
			this.lblCustom = new System.Windows.Forms.Label();
			this.panelCustomOuter = new Reason.rsUICtls.BaseControls.Panel();
			this.folderBrowserCustom = new Reason.rsUICtls.BaseControls.FolderBrowser();
			this.panelMain = new Reason.rsUICtls.BaseControls.Panel();
			this.panelBottom.SuspendLayout();
			this.flowLayoutPanel1.SuspendLayout();
			this.panelCustomOuter.SuspendLayout();
			this.panelMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelBottom
			// 
			this.panelBottom.Controls.Add(this.cmdCancel);
			this.panelBottom.Controls.Add(this.cmdScan);
			this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelBottom.Location = new System.Drawing.Point(1, 640);
			this.panelBottom.Name = "panelBottom";
			this.panelBottom.Size = new System.Drawing.Size(538, 66);
			this.panelBottom.TabIndex = 1;
			// 
			// cmdScan
			// 
			this.cmdScan.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.cmdScan.BackColor = System.Drawing.Color.FromArgb(2, 204, 131);
			this.cmdScan.ForeColor = System.Drawing.Color.White;
			this.cmdScan.Location = new System.Drawing.Point(420, 16);
			this.cmdScan.Name = "cmdScan";
			this.cmdScan.Size = new System.Drawing.Size(100, 34);
			this.cmdScan.TabIndex = 0;
			this.cmdScan.Text = "<<Scan>>";
			this.cmdScan.Click += new System.EventHandler(this.cmdScan_Click);
			// 
			// cmdCancel
			// 
			this.cmdCancel.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.cmdCancel.BackColor = System.Drawing.Color.FromArgb(2, 204, 131);
			this.cmdCancel.ForeColor = System.Drawing.Color.White;
			this.cmdCancel.Location = new System.Drawing.Point(332, 16);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(80, 34);
			this.cmdCancel.TabIndex = 1;
			this.cmdCancel.Text = "<<Cancel>>";
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// flowLayoutPanel1
			// 
			this.flowLayoutPanel1.Controls.Add(this.rdoQuick);
			this.flowLayoutPanel1.Controls.Add(this.lblQuick);
			this.flowLayoutPanel1.Controls.Add(this.rdoFull);
			this.flowLayoutPanel1.Controls.Add(this.lblFull);
			this.flowLayoutPanel1.Controls.Add(this.rdoCustom);
			this.flowLayoutPanel1.Controls.Add(this.lblCustom);
			this.flowLayoutPanel1.Controls.Add(this.panelCustomOuter);
			this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
			this.flowLayoutPanel1.Location = new System.Drawing.Point(25, 20);
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			this.flowLayoutPanel1.Size = new System.Drawing.Size(488, 578);
			this.flowLayoutPanel1.TabIndex = 2;
			this.flowLayoutPanel1.WrapContents = false;
			// 
			// rdoQuick
			// 
			this.rdoQuick.AutoSize = true;
			this.rdoQuick.Checked = true;
			this.rdoQuick.Location = new System.Drawing.Point(3, 3);
			this.rdoQuick.Margin = new System.Windows.Forms.Padding(3, 3, 3, 1);
			this.rdoQuick.Name = "rdoQuick";
			this.rdoQuick.Size = new System.Drawing.Size(75, 17);
			this.rdoQuick.TabIndex = 0;
			this.rdoQuick.TabStop = true;
			this.rdoQuick.Text = "<<Quick>>";
			this.rdoQuick.UseVisualStyleBackColor = true;
			this.rdoQuick.CheckedChanged += new System.EventHandler(this.rdoQuick_CheckedChanged);
			// 
			// lblQuick
			// 
			this.lblQuick.AutoSize = true;
			this.lblQuick.Location = new System.Drawing.Point(20, 21);
			this.lblQuick.Margin = new System.Windows.Forms.Padding(20, 0, 3, 0);
			this.lblQuick.Name = "lblQuick";
			this.lblQuick.Size = new System.Drawing.Size(183, 13);
			this.lblQuick.TabIndex = 1;
			this.lblQuick.Text = "<<Quick...............................>>";
			// 
			// rdoFull
			// 
			this.rdoFull.AutoSize = true;
			this.rdoFull.Location = new System.Drawing.Point(3, 49);
			this.rdoFull.Margin = new System.Windows.Forms.Padding(3, 15, 3, 1);
			this.rdoFull.Name = "rdoFull";
			this.rdoFull.Size = new System.Drawing.Size(69, 17);
			this.rdoFull.TabIndex = 2;
			this.rdoFull.TabStop = true;
			this.rdoFull.Text = "<<Full>>";
			this.rdoFull.UseVisualStyleBackColor = true;
			this.rdoFull.CheckedChanged += new System.EventHandler(this.rdoFull_CheckedChanged);
			// 
			// lblFull
			// 
			this.lblFull.AutoSize = true;
			this.lblFull.Location = new System.Drawing.Point(20, 67);
			this.lblFull.Margin = new System.Windows.Forms.Padding(20, 0, 3, 0);
			this.lblFull.Name = "lblFull";
			this.lblFull.Size = new System.Drawing.Size(151, 13);
			this.lblFull.TabIndex = 3;
			this.lblFull.Text = "<<Full......................>>";
			// 
			// rdoCustom
			// 
			this.rdoCustom.AutoSize = true;
			this.rdoCustom.Location = new System.Drawing.Point(3, 95);
			this.rdoCustom.Margin = new System.Windows.Forms.Padding(3, 15, 3, 1);
			this.rdoCustom.Name = "rdoCustom";
			this.rdoCustom.Size = new System.Drawing.Size(127, 17);
			this.rdoCustom.TabIndex = 4;
			this.rdoCustom.TabStop = true;
			this.rdoCustom.Text = "<<Custom Scan...>>";
			this.rdoCustom.UseVisualStyleBackColor = true;
			this.rdoCustom.CheckedChanged += new System.EventHandler(this.rdoCustom_CheckedChanged);
			// 
			// lblCustom
			// 
			this.lblCustom.AutoSize = true;
			this.lblCustom.Location = new System.Drawing.Point(20, 113);
			this.lblCustom.Margin = new System.Windows.Forms.Padding(20, 0, 3, 0);
			this.lblCustom.Name = "lblCustom";
			this.lblCustom.Size = new System.Drawing.Size(120, 13);
			this.lblCustom.TabIndex = 5;
			this.lblCustom.Text = "<<Custom Info>>";
			// 
			// panelCustomOuter
			// 
			this.panelCustomOuter.Controls.Add(this.folderBrowserCustom);
			this.panelCustomOuter.Location = new System.Drawing.Point(23, 129);
			this.panelCustomOuter.Margin = new System.Windows.Forms.Padding(23, 3, 3, 3);
			this.panelCustomOuter.Name = "panelCustomOuter";
			this.panelCustomOuter.Padding = new System.Windows.Forms.Padding(1);
			this.panelCustomOuter.Size = new System.Drawing.Size(465, 180);
			this.panelCustomOuter.TabIndex = 12;
			this.panelCustomOuter.Visible = false;
			// 
			// folderBrowserCustom
			// 
			this.folderBrowserCustom.BackColor = System.Drawing.Color.White;
			this.folderBrowserCustom.Dock = System.Windows.Forms.DockStyle.Fill;
			this.folderBrowserCustom.Location = new System.Drawing.Point(1, 1);
			this.folderBrowserCustom.MultiSelect = true;
			this.folderBrowserCustom.Name = "folderBrowserCustom";
			this.folderBrowserCustom.Padding = new System.Windows.Forms.Padding(3, 8, 0, 0);
			this.folderBrowserCustom.Size = new System.Drawing.Size(463, 178);
			this.folderBrowserCustom.TabIndex = 2;
			// 
			// panelMain
			// 
			this.panelMain.Controls.Add(this.flowLayoutPanel1);
			this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelMain.Location = new System.Drawing.Point(1, 42);
			this.panelMain.Name = "panelMain";
			this.panelMain.Padding = new System.Windows.Forms.Padding(25, 20, 25, 0);
			this.panelMain.Size = new System.Drawing.Size(538, 598);
			this.panelMain.TabIndex = 3;
			// 
			// frmScanSelect
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(540, 708);
			this.Controls.Add(this.panelMain);
			this.Controls.Add(this.panelBottom);
			this.Name = "frmScanSelect";
			this.Padding = new System.Windows.Forms.Padding(1, 42, 1, 2);
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "<<frmScanSelect>>";
			this.Load += new System.EventHandler(this.frmScanSelect_Load);
			this.Controls.SetChildIndex(this.panelBottom, 0);
			this.Controls.SetChildIndex(this.panelMain, 0);
			this.panelBottom.ResumeLayout(false);
			this.flowLayoutPanel1.ResumeLayout(false);
			this.flowLayoutPanel1.PerformLayout();
			this.panelCustomOuter.ResumeLayout(false);
			this.panelMain.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
