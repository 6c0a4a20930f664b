/*
 * Provides the page where the user picks a full, quick or custom scan, with a header, a
 * description and a Scan button for each choice. The constructor builds the designer controls,
 * then restyles them, replaces their text with translated strings, and shows a Recommended badge
 * over either the quick or the full column based on a stored setting. Each button passes the
 * choice to Program.ShowFeature with the Home feature, as a ScanManager scan type or, for custom,
 * as a list of paths gathered from a modal frmScanCustom dialog. A Paint handler draws a header
 * line across the current width, and the help icon opens the scanning help topic.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;

using Reason.rsEngine;
using Reason.rsUI.Managers;
using Reason.rsUICtls;
using Reason.rsUICtls.BaseControls;

namespace Reason.rsUI.Features
{
    /// <summary>
    /// Being a UserControl, it is hosted inside a parent form, and that ParentForm becomes the
    /// owner of the custom-scan dialog and the help window.
    /// </summary>
    public class ctlFeature_Scan_Select : System.Windows.Forms.UserControl
    {
        public ctlFeature_Scan_Select() : base()
        {
            try
            {
                // Double buffering is turned on before the controls exist, which reduces flicker
                // when the Paint handler redraws the header line.
                this.DoubleBuffered = true;
                // This must run before the styling below, because it creates every label and
                // button that the following lines touch.
                InitializeComponent();

                // The designer text is only a placeholder; each label gets a shared font, a colour
                // and a translated string, with English text as the fallback.
                lblHeader.Font = ResourceManager.Font_Default_Plus1_Bold;
                lblHeader.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                lblHeader.Text = LanguageManager.TranslateString("ScanSelect_Header", "Scan");

                lblFullHeader.Font = ResourceManager.Font_Default_Header;
                lblFullHeader.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                lblFullHeader.Text = LanguageManager.TranslateString("ScanSelect_FullHeader", "Full Scan");

                lblQuickHeader.Font = ResourceManager.Font_Default_Header;
                lblQuickHeader.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                lblQuickHeader.Text = LanguageManager.TranslateString("ScanSelect_QuickHeader", "Quick Scan");

                lblCustomHeader.Font = ResourceManager.Font_Default_Header;
                lblCustomHeader.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                lblCustomHeader.Text = LanguageManager.TranslateString("ScanSelect_CustomHeader", "Custom Scan");

                lblFullDetails.Font = ResourceManager.Font_Default;
                lblFullDetails.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                lblFullDetails.Text = LanguageManager.TranslateString("ScanSelect_FullDetails", "Scans every part of your Computer. This Scan takes more time to run depending on the size of your Hard Disk.");

                lblQuickDetails.Font = ResourceManager.Font_Default;
                lblQuickDetails.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                lblQuickDetails.Text = LanguageManager.TranslateString("ScanSelect_QuickDetails", "Checks areas of a Computer where Threats are most likely to hide. This is the Default Scan which will be performed if you do not Choose an Option first.");

                lblCustomDetails.Font = ResourceManager.Font_Default;
                lblCustomDetails.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                lblCustomDetails.Text = LanguageManager.TranslateString("ScanSelect_CustomDetails", "Scan a Specific File or Folder on your Computer.");

                cmdScanFull.Font = ResourceManager.Font_Default;
                cmdScanFull.setButtonOK();
                cmdScanFull.Text = LanguageManager.TranslateString("ScanSelect_StartFull", "Scan");

                cmdScanQuick.Font = ResourceManager.Font_Default;
                cmdScanQuick.setButtonOK();
                cmdScanQuick.Text = LanguageManager.TranslateString("ScanSelect_StartQuick", "Scan");

                cmdScanCustom.Font = ResourceManager.Font_Default;
                cmdScanCustom.setButtonOK();
                cmdScanCustom.Text = LanguageManager.TranslateString("ScanSelect_StartCustom", "Scan");

                lblRecommendedQuick.Font = ResourceManager.Font_Default;
                lblRecommendedQuick.ForeColor = ColorTable.ColorAccentDefault;
                lblRecommendedQuick.BackColor = ColorTable.ColorAccentDefaultLight;
                lblRecommendedQuick.Text = LanguageManager.TranslateString("ScanSelect_Recommended", "Recommended");

                lblRecommendedFull.Font = ResourceManager.Font_Default;
                lblRecommendedFull.ForeColor = ColorTable.ColorAccentDefault;
                lblRecommendedFull.BackColor = ColorTable.ColorAccentDefaultLight;
                lblRecommendedFull.Text = LanguageManager.TranslateString("ScanSelect_Recommended", "Recommended");

                // Both badges start hidden so that exactly one of them is visible once the branch
                // below has run.
                lblRecommendedQuick.Visible = false;
                lblRecommendedFull.Visible = false;

                // ScanTypes.Full.ToString() yields "Full", so the key read is
                // "Base.SelectedScanTypeFull"; any non-empty value moves the badge to the quick
                // column, and an empty value keeps it over the full column.
                if (Settings.getSettingString("Base.SelectedScanType" + ScanManager.ScanTypes.Full.ToString()).Length != 0)
                {
                    lblRecommendedQuick.Visible = true;
                }
                else
                {
                    lblRecommendedFull.Visible = true;
                }
            }
            catch (Exception ex)
            {
                // Any failure during styling is logged and swallowed, so the control still
                // appears, with whatever styling had already been applied.
                LogManager.logError("ctlScanSelect", "ctlFeature_Scan_Select", "ctlFeature_Scan_Select", "", ex);
            }
        }

        private void cmdScanQuick_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Errors from starting the quick scan are caught and ignored, so the click
                // silently does nothing.
                Program.ShowFeature(frmMain.Features.Home, ScanManager.ScanTypes.Quick);
            }
            catch
            { }
        }

        private void cmdScanFull_Click(object sender, System.EventArgs e)
        {
            // This handler has no try block, so an exception from ShowFeature propagates out of
            // the click event.
            Program.ShowFeature(frmMain.Features.Home, ScanManager.ScanTypes.Full);
        }

        private void cmdScanCustom_Click(object sender, System.EventArgs e)
        {
            try
            {
                // This starts as an empty list so that the check below has a value even before the
                // dialog returns paths.
                List<string> customList = new List<string>();

                // The main form is shaded while the modal dialog is open and unshaded once it
                // closes.
                Program.ofrmMain.ShowShade();

                using (var withBlock = new frmScanCustom())
                {
                    // ShowDialog blocks until the user closes the dialog, so the paths are read
                    // only after the selection is finished.
                    withBlock.ShowDialog((System.Windows.Forms.IWin32Window)this.ParentForm);

                    customList = withBlock.GetScanPaths();
                }

                Program.ofrmMain.HideShade();

                // When the dialog returns a null or empty list, nothing starts and this page stays
                // shown.
                if (customList is not null && customList.Count > 0)
                {
                    // This overload of ShowFeature receives the path list in place of a scan type.
                    Program.ShowFeature(frmMain.Features.Home, customList);
                }
            }
            catch (Exception ex)
            {
                LogManager.logError("ctlScanSelect", "ctlFeature_Scan_Select", "cmdScanCustom", "", ex);
            }
        }

        private void ctlFeature_Scan_Select_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            try
            {
                // The line is drawn at the current width on every repaint, so it follows resizing;
                // paint errors are swallowed so painting never throws.
                Common.DrawHeaderLine(e.Graphics, this.Width);
            }
            catch
            { }
        }

        private void help_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The help window opens with the parent form as its owner, under the "Scan" /
                // "Scanning" topic.
                HelpManager.ShowHelp(this.ParentForm, "Scan", "Scanning");
            }
            catch (Exception ex)
            {
                LogManager.logError("ctlScanSelect", "ctlFeature_Scan_Select", "help_Click", "", ex);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The components container is null unless the designer adds components to it, so
                // this check is required.
                if (this.components is not null)
                {
                    this.components.Dispose();
                }
            }
            // The base class disposes the child controls in Controls, including every field
            // declared below.
            base.Dispose(disposing);
        }

        //Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlFeature_Scan_Select));
            lblHeader = new System.Windows.Forms.Label();
            pictBack = new Reason.rsUICtls.BaseControls.PictureBox();
            cmdScanQuick = new Reason.rsUICtls.BaseControls.Button();
            cmdScanFull = new Reason.rsUICtls.BaseControls.Button();
            cmdScanCustom = new Reason.rsUICtls.BaseControls.Button();
            pictureBox1 = new Reason.rsUICtls.BaseControls.PictureBox();
            pictureBox2 = new Reason.rsUICtls.BaseControls.PictureBox();
            pictureBox4 = new Reason.rsUICtls.BaseControls.PictureBox();
            lblFullHeader = new System.Windows.Forms.Label();
            lblQuickHeader = new System.Windows.Forms.Label();
            lblCustomHeader = new System.Windows.Forms.Label();
            lblFullDetails = new System.Windows.Forms.Label();
            lblQuickDetails = new System.Windows.Forms.Label();
            lblCustomDetails = new System.Windows.Forms.Label();
            lblRecommendedQuick = new System.Windows.Forms.Label();
            help = new Reason.rsUICtls.CommonControls.Help();
            lblRecommendedFull = new System.Windows.Forms.Label();

            ((System.ComponentModel.ISupportInitialize)(pictBack)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox4)).BeginInit();
            SuspendLayout();
            //
            //lblHeader
            //
            lblHeader.AutoSize = true;
            lblHeader.Location = new System.Drawing.Point(24, 20);
            lblHeader.Name = "lblHeader";
            lblHeader.Size = new System.Drawing.Size(32, 13);
            lblHeader.TabIndex = 0;
            lblHeader.Text = "Scan";
            //
            //pictBack
            //
            pictBack.Image = (System.Drawing.Image)resources.GetObject("pictBack.BackgroundImage");
            pictBack.Location = new System.Drawing.Point(5, 51);
            pictBack.Name = "pictBack";
            pictBack.Size = new System.Drawing.Size(790, 400);
            pictBack.TabIndex = 1;
            pictBack.TabStop = false;
            //
            //cmdScanQuick
            //
            cmdScanQuick.Anchor = System.Windows.Forms.AnchorStyles.Right;
            cmdScanQuick.BackColor = System.Drawing.Color.FromArgb(29, 116, 225);
            cmdScanQuick.ForeColor = System.Drawing.Color.White;
            cmdScanQuick.Location = new System.Drawing.Point(361, 355);
            cmdScanQuick.Name = "cmdScanQuick";
            cmdScanQuick.Size = new System.Drawing.Size(80, 34);
            cmdScanQuick.TabIndex = 3;
            cmdScanQuick.Text = "Scan";
            cmdScanQuick.Click += new System.EventHandler(this.cmdScanQuick_Click);
            //
            //cmdScanFull
            //
            cmdScanFull.Anchor = System.Windows.Forms.AnchorStyles.Right;
            cmdScanFull.BackColor = System.Drawing.Color.FromArgb(29, 116, 225);
            cmdScanFull.ForeColor = System.Drawing.Color.White;
            cmdScanFull.Location = new System.Drawing.Point(102, 355);
            cmdScanFull.Name = "cmdScanFull";
            cmdScanFull.Size = new System.Drawing.Size(80, 34);
            cmdScanFull.TabIndex = 4;
            cmdScanFull.Text = "Scan";
            cmdScanFull.Click += new System.EventHandler(this.cmdScanFull_Click);
            //
            //cmdScanCustom
            //
            cmdScanCustom.Anchor = System.Windows.Forms.AnchorStyles.Right;
            cmdScanCustom.BackColor = System.Drawing.Color.FromArgb(29, 116, 225);
            cmdScanCustom.ForeColor = System.Drawing.Color.White;
            cmdScanCustom.Location = new System.Drawing.Point(617, 355);
            cmdScanCustom.Name = "cmdScanCustom";
            cmdScanCustom.Size = new System.Drawing.Size(80, 34);
            cmdScanCustom.TabIndex = 5;
            cmdScanCustom.Text = "Scan";
            cmdScanCustom.Click += new System.EventHandler(this.cmdScanCustom_Click);
            //
            //pictureBox1
            //
            pictureBox1.Image = (System.Drawing.Image)resources.GetObject("scanQuick.BackgroundImage");
            pictureBox1.Location = new System.Drawing.Point(50, 127);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new System.Drawing.Size(42, 42);
            pictureBox1.TabIndex = 6;
            pictureBox1.TabStop = false;
            //
            //pictureBox2
            //
            pictureBox2.Image = (System.Drawing.Image)resources.GetObject("pictureBox2.BackgroundImage");
            pictureBox2.Location = new System.Drawing.Point(308, 127);
            pictureBox2.Name = "pictureBox2";
            pictureBox2.Size = new System.Drawing.Size(42, 50);
            pictureBox2.TabIndex = 7;
            pictureBox2.TabStop = false;
            //
            //pictureBox4
            //
            pictureBox4.Image = (System.Drawing.Image)resources.GetObject("pictureBox4.BackgroundImage");
            pictureBox4.Location = new System.Drawing.Point(563, 127);
            pictureBox4.Name = "pictureBox4";
            pictureBox4.Size = new System.Drawing.Size(49, 50);
            pictureBox4.TabIndex = 9;
            pictureBox4.TabStop = false;
            //
            //lblFullHeader
            //
            lblFullHeader.AutoEllipsis = true;
            lblFullHeader.Location = new System.Drawing.Point(47, 180);
            lblFullHeader.Name = "lblFullHeader";
            lblFullHeader.Size = new System.Drawing.Size(199, 27);
            lblFullHeader.TabIndex = 10;
            lblFullHeader.Text = "Full Scan";
            //
            //lblQuickHeader
            //
            lblQuickHeader.AutoEllipsis = true;
            lblQuickHeader.Location = new System.Drawing.Point(305, 180);
            lblQuickHeader.Name = "lblQuickHeader";
            lblQuickHeader.Size = new System.Drawing.Size(190, 27);
            lblQuickHeader.TabIndex = 11;
            lblQuickHeader.Text = "Quick Scan";
            //
            //lblCustomHeader
            //
            lblCustomHeader.AutoEllipsis = true;
            lblCustomHeader.Location = new System.Drawing.Point(560, 180);
            lblCustomHeader.Name = "lblCustomHeader";
            lblCustomHeader.Size = new System.Drawing.Size(200, 48);
            lblCustomHeader.TabIndex = 12;
            lblCustomHeader.Text = "Custom Scan";
            //
            //lblFullDetails
            //
            lblFullDetails.Location = new System.Drawing.Point(47, 226);
            lblFullDetails.Name = "lblFullDetails";
            lblFullDetails.Size = new System.Drawing.Size(190, 115);
            lblFullDetails.TabIndex = 13;
            lblFullDetails.Text = "Full Scan";
            //
            //lblQuickDetails
            //
            lblQuickDetails.Location = new System.Drawing.Point(305, 226);
            lblQuickDetails.Name = "lblQuickDetails";
            lblQuickDetails.Size = new System.Drawing.Size(190, 115);
            lblQuickDetails.TabIndex = 14;
            lblQuickDetails.Text = "Full Scan";
            //
            //lblCustomDetails
            //
            lblCustomDetails.Location = new System.Drawing.Point(560, 226);
            lblCustomDetails.Name = "lblCustomDetails";
            lblCustomDetails.Size = new System.Drawing.Size(190, 115);
            lblCustomDetails.TabIndex = 15;
            lblCustomDetails.Text = "Full Scan";
            //
            //lblRecommendedQuick
            //
            lblRecommendedQuick.AllowDrop = true;
            lblRecommendedQuick.BackColor = System.Drawing.Color.FromArgb(29, 116, 225);
            lblRecommendedQuick.ForeColor = System.Drawing.Color.White;
            lblRecommendedQuick.Location = new System.Drawing.Point(385, 97);
            lblRecommendedQuick.Name = "lblRecommendedQuick";
            lblRecommendedQuick.Size = new System.Drawing.Size(128, 30);
            lblRecommendedQuick.TabIndex = 16;
            lblRecommendedQuick.Text = "Recommended";
            lblRecommendedQuick.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            //help
            //
            help.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            help.BackColor = System.Drawing.Color.White;
            help.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("help.BackgroundImage")));
            help.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            help.Location = new System.Drawing.Point(747, 20);
            help.Name = "help";
            help.Size = new System.Drawing.Size(28, 28);
            help.TabIndex = 54;
            help.Click += new System.EventHandler(this.help_Click);
            //
            //lblRecommendedFull
            //
            lblRecommendedFull.AllowDrop = true;
            lblRecommendedFull.BackColor = System.Drawing.Color.FromArgb(29, 116, 225);
            lblRecommendedFull.ForeColor = System.Drawing.Color.White;
            lblRecommendedFull.Location = new System.Drawing.Point(128, 97);
            lblRecommendedFull.Name = "lblRecommendedFull";
            lblRecommendedFull.Size = new System.Drawing.Size(128, 30);
            lblRecommendedFull.TabIndex = 55;
            lblRecommendedFull.Text = "Recommended";
            lblRecommendedFull.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // this
            //
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            BackColor = System.Drawing.Color.White;
            Controls.Add(lblCustomDetails);
            Controls.Add(lblRecommendedFull);
            Controls.Add(help);
            Controls.Add(lblRecommendedQuick);
            Controls.Add(lblQuickDetails);
            Controls.Add(lblFullDetails);
            Controls.Add(lblCustomHeader);
            Controls.Add(lblQuickHeader);
            Controls.Add(lblFullHeader);
            Controls.Add(pictureBox4);
            Controls.Add(pictureBox2);
            Controls.Add(pictureBox1);
            Controls.Add(cmdScanCustom);
            Controls.Add(cmdScanFull);
            Controls.Add(cmdScanQuick);
            Controls.Add(lblHeader);
            Controls.Add(pictBack);
            Name = "ctlFeature_Scan_Select";
            Size = new System.Drawing.Size(798, 478);
            Paint += new System.Windows.Forms.PaintEventHandler(this.ctlFeature_Scan_Select_Paint);
            ((System.ComponentModel.ISupportInitialize)(pictBack)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox4)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// This control is added to Controls last, which places it at the back of the z-order,
        /// behind every other control as a background image.
        /// </summary>
        private Reason.rsUICtls.BaseControls.PictureBox pictBack;
        private Reason.rsUICtls.BaseControls.Button cmdScanQuick;
        private Reason.rsUICtls.BaseControls.Button cmdScanFull;
        private Reason.rsUICtls.BaseControls.Button cmdScanCustom;
        private Reason.rsUICtls.BaseControls.PictureBox pictureBox1;
        private Reason.rsUICtls.BaseControls.PictureBox pictureBox2;
        private Reason.rsUICtls.BaseControls.PictureBox pictureBox4;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.Label lblFullHeader;
        private System.Windows.Forms.Label lblQuickHeader;
        private System.Windows.Forms.Label lblCustomHeader;
        private System.Windows.Forms.Label lblFullDetails;
        private System.Windows.Forms.Label lblQuickDetails;
        private System.Windows.Forms.Label lblCustomDetails;
        /// <summary>
        /// This badge and lblRecommendedFull share the same style; the constructor keeps exactly
        /// one of the two visible.
        /// </summary>
        private System.Windows.Forms.Label lblRecommendedQuick;
        private Reason.rsUICtls.CommonControls.Help help;
        private System.Windows.Forms.Label lblRecommendedFull;
    }
}
