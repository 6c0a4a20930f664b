/*
 * Builds a support page: a header, an HTML block of technical details, and three link rows that
 * open web pages. The constructor runs the designer layout first, then replaces the fonts, colors
 * and texts with translated values. It then assembles the HTML block from subscription, OS,
 * version, signature and run-mode values. Paint handlers draw a separator and a border. Click
 * handlers open a browser or the help dialog, logging any exception instead of throwing it.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Reason.rsEngine;
using Reason.rsEngine.Utilities;
using Reason.rsUICtls;
using Reason.rsUICtls.BaseControls;
using Reason.rsUICtls.CommonControls;
using Reason.rsUI.Managers;
using Reason.rsUtils;

#endregion

namespace Reason.rsUI.Features
{
    public class ctlFeature_Support_Overview : UserControl
    {
        #region Constructors

        /// <summary>
        /// Any exception in the steps below is caught and logged. Steps after the failing one are
        /// skipped, so those controls keep their designer text, such as "htmlTop".
        /// </summary>
        public ctlFeature_Support_Overview()
        {
            try
            {
                DoubleBuffered = true; // To solve flickering
                // Must come before the styling lines, because every label and link used below is
                // created inside InitializeComponent.
                InitializeComponent();
                lblHeaderSub.Font = ResourceManager.Font_Default_Plus1;
                lblHeader.Font = ResourceManager.Font_Default_Header;
                lblHelp.Font = ResourceManager.Font_Default_Plus1;
                lblFAQs.Font = ResourceManager.Font_Default_Plus1;
                lblHeaderSub.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                lnkSupport.Font = ResourceManager.Font_Default;
                lblSupport.Font = ResourceManager.Font_Default_Plus1;
                lblSupport.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                lnkFAQs.Font = ResourceManager.Font_Default;
                lblHeader.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                lblFAQs.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                lblHelp.ForeColor = ColorTable.ColorFaceOnWhiteDefault;

                // The designer texts are only placeholders; each is replaced by the
                // LanguageManager translation of its key.
                lblHeaderSub.Text = LanguageManager.TranslateString("Welcome");
                lblHeader.Text = LanguageManager.TranslateString("Support");
                lnkSupport.Text = LanguageManager.TranslateString("Online Support Link");
                lblSupport.Text = LanguageManager.TranslateString("Online Support");
                lblHelp.Text = LanguageManager.TranslateString("Online Help");
                lnkHelp.Font = ResourceManager.Font_Default;
                lnkHelp.Text = LanguageManager.TranslateString("KEO Link");
                lblFAQs.Text = LanguageManager.TranslateString("FAQs");
                lnkFAQs.Text = LanguageManager.TranslateString("FAQs Link");

                StringBuilder sb = new StringBuilder("");

                // Each AppendLine adds one "<br>"-led HTML line; this first one is the colored,
                // bold section title.
                sb.AppendLine(Environment.NewLine + "<br><font color=\"" + ColorTable.HTMLCyan1Core + "\"><b>" +
                              LanguageManager.TranslateString("Technical Support Information") + "</b></font>" +
                              Environment.NewLine);
				
                // A non-empty subscription code is shown in its display form; an empty one falls
                // back to Manager.UUID under the same label.
                if (rsUtils.SubscriptionManager.getSubscriptionCode().Length > 0)
                    sb.AppendLine("<br><b>" + LanguageManager.TranslateString("Subscription Code") + ":</b> " +
                                  rsUtils.SubscriptionManager.getSubscriptionCode_forDisplay());
                else
                    sb.AppendLine("<br><b>" + LanguageManager.TranslateString("Subscription Code") + ":</b> " +
                                  Manager.UUID);
                sb.AppendLine("<br><b>" + LanguageManager.TranslateString("OS Version") + ":</b> " +
                              SystemUtils.GetOSName() + ", " + Environment.OSVersion);
                sb.AppendLine("<br><b>" + LanguageManager.TranslateString("Client Version") + ":</b> " +
                              Manager.CurrentClientVersion);
                sb.AppendLine("<br><b>" + LanguageManager.TranslateString("Version") + ":</b> " +
                              Manager.CurrentVersion + ", " + Manager.CurrentVersionBuild);
                // When the whitelist is enabled, the text "ON" is appended directly after the
                // signatures version, with no separator; otherwise nothing is added.
                sb.AppendLine("<br><b>" + LanguageManager.TranslateString("Signatures Version") + ":</b> " +
                              SignatureManager.getSignaturesVersion() +
                              (WhitelistManager.EnableWhitelist ? "ON" : ""));
                sb.AppendLine("<br><b>" + LanguageManager.TranslateString("Run Mode") + ":</b> " +
                    Reason.rsEngine.Settings.getSettingString("runMode"));

                // The whole block is passed through HTML_WrapWithStyles with the default face
                // color before it reaches the HTML label.
                htmlTop.Text = ResourceManager.HTML_WrapWithStyles(sb.ToString(), "",
                                                                     ColorTable.HTMLFaceOnWhiteDefault);
                return;
            }
            catch (Exception ex)
            {
                LogManager.logError("rsUI", "ctlFeature_Support_Overview", "ctlFeature_Support_Overview", "Error", ex);
            }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Attached to panelTop.Paint, so the coordinates are panelTop's. With the designer size
        /// 572x160, it draws a 1-pixel line from (3,159) to (569,159) along the panel's bottom
        /// edge. Drawing errors are ignored.
        /// </summary>
        private void panelBottom_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                using (Pen p = new Pen(ColorTable.ColorSeparatorDefault, 1))
                {
                    e.Graphics.DrawLine(p, 3, panelTop.Height - 1, panelTop.Width - 3, panelTop.Height - 1);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Attached to the control's own Paint event; passes the current Width to
        /// Common.ControlBorder_1Pixels and ignores any drawing error.
        /// </summary>
        private void ctlFeature_License_1_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                Common.ControlBorder_1Pixels(e.Graphics, Width);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Attached to lnkSupport.LinkClicked in InitializeComponent; opens
        /// Program.rsLink_KEOLinkforPCMonitor.
        /// </summary>
        private void lnkHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                Reason.rsEngine.Utilities.ProcessesUtils.executeProcessWebBrowser(Program.rsLink_KEOLinkforPCMonitor,false);
            }
            catch (Exception ex)
            {
                LogManager.logError("rsUI", "ctlFeature_Support_Overview", "lnkHelp_LinkClicked", "Error", ex);
            }
        }

        /// <summary>
        /// Attached to lnkFAQs.LinkClicked; opens Program.rsLink_FAQsforPCMonitor.
        /// </summary>
        private void lnkFAQs_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                Reason.rsEngine.Utilities.ProcessesUtils.executeProcessWebBrowser(Program.rsLink_FAQsforPCMonitor,false);
            }
            catch (Exception ex)
            {
                LogManager.logError("rsUI", "ctlFeature_Support_Overview", "lnkFAQs_LinkClicked", "Error", ex);
            }
        }

        /// <summary>
        /// Attached to lnkHelp.LinkClicked; opens the same FAQs address as lnkFAQs_LinkClicked.
        /// </summary>
        private void lnk_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                Reason.rsEngine.Utilities.ProcessesUtils.executeProcessWebBrowser(Program.rsLink_FAQsforPCMonitor,false);
            }
            catch (Exception ex)
            {
                LogManager.logError("rsUI", "ctlFeature_Support_Overview", "lnk_LinkClicked", "Error", ex);
            }
        }

        /// <summary>
        /// Attached to help.Click; shows the help dialog over ParentForm, with this control's name
        /// as the key and a fixed English description.
        /// </summary>
        private void help_HelpRequested(object sender, EventArgs e)
        {
            try
            {
                HelpManager.ShowHelpDialog(ParentForm, "ctlFeature_Support_Overview",
                                           "This page provides links to additional tools that can help you obtain support for your PC Monitor product.");
            }
            catch (Exception ex)
            {
                LogManager.logError("rsUI", "ctlFeature_Support_Overview", "help_HelpRequested", "Error", ex);
            }
        }

        #endregion

        #region Designer

        /// <summary>
        /// Disposes the components container only when disposing and when it has been set, then
        /// always calls the base Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Controls docked to the same edge stack in reverse order of addition. Adding panelBottom,
        /// panelTop and panelHeader therefore places the header first, then panelTop (160 high),
        /// with panelBottom filling the rest. Inside panelBottom, panel2, panel3 and panel5 each
        /// dock Top at 72 high below the 18-pixel top padding. This puts them at y = 18, 90 and
        /// 162. Layout is suspended before the properties are set and resumed afterwards.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ctlFeature_Support_Overview));
            panelHeader = new Reason.rsUICtls.BaseControls.Panel();
            lblHeaderSub = new System.Windows.Forms.Label();
            pictureBox4 = new Reason.rsUICtls.BaseControls.PictureBox();
            help = new Reason.rsUICtls.CommonControls.Help();
            lblHeader = new System.Windows.Forms.Label();
            panelTop = new Reason.rsUICtls.BaseControls.Panel();
            htmlTop = new Reason.rsUICtls.HtmlRenderer.HtmlLabel();
            panelBottom = new Reason.rsUICtls.BaseControls.Panel();
            panel5 = new Reason.rsUICtls.BaseControls.Panel();
            lblHelp = new System.Windows.Forms.Label();
            panel6 = new Reason.rsUICtls.BaseControls.Panel();
            pictureBox3 = new Reason.rsUICtls.BaseControls.PictureBox();
            lnkHelp = new Reason.rsUICtls.BaseControls.LinkLabel();
            panel3 = new Reason.rsUICtls.BaseControls.Panel();
            lblFAQs = new System.Windows.Forms.Label();
            panel4 = new Reason.rsUICtls.BaseControls.Panel();
            pictureBox2 = new Reason.rsUICtls.BaseControls.PictureBox();
            lnkFAQs = new Reason.rsUICtls.BaseControls.LinkLabel();
            panel2 = new Reason.rsUICtls.BaseControls.Panel();
            lblSupport = new System.Windows.Forms.Label();
            panel1 = new Reason.rsUICtls.BaseControls.Panel();
            pictureBox1 = new Reason.rsUICtls.BaseControls.PictureBox();
            lnkSupport = new Reason.rsUICtls.BaseControls.LinkLabel();
            panelHeader.SuspendLayout();
            ((ISupportInitialize)pictureBox4).BeginInit();
            panelTop.SuspendLayout();
            panelBottom.SuspendLayout();
            panel5.SuspendLayout();
            panel6.SuspendLayout();
            ((ISupportInitialize)pictureBox3).BeginInit();
            panel3.SuspendLayout();
            panel4.SuspendLayout();
            ((ISupportInitialize)pictureBox2).BeginInit();
            panel2.SuspendLayout();
            panel1.SuspendLayout();
            ((ISupportInitialize)pictureBox1).BeginInit();
            SuspendLayout();
            // 
            // panelHeader
            // 
            panelHeader.Controls.Add(lblHeaderSub);
            panelHeader.Controls.Add(pictureBox4);
            panelHeader.Controls.Add(help);
            panelHeader.Controls.Add(lblHeader);
            panelHeader.Dock = DockStyle.Top;
            panelHeader.Location = new Point(23, 20);
            panelHeader.Name = "panelHeader";
            panelHeader.Size = new Size(572, 56);
            panelHeader.TabIndex = 52;
            // 
            // lblHeaderSub
            // 
            lblHeaderSub.AutoEllipsis = true;
            lblHeaderSub.Location = new Point(46, 29);
            lblHeaderSub.Name = "lblHeaderSub";
            lblHeaderSub.Padding = new Padding(3, 0, 3, 0);
            lblHeaderSub.Size = new Size(526, 28);
            lblHeaderSub.TabIndex = 65;
            lblHeaderSub.Text = "Welcome";
            // 
            // pictureBox4
            // 
            pictureBox4.Image = (Image)resources.GetObject("pictureBox4.Image");
            pictureBox4.Location = new Point(2, 5);
            pictureBox4.Name = "pictureBox4";
            pictureBox4.Size = new Size(38, 52);
            pictureBox4.TabIndex = 62;
            pictureBox4.TabStop = false;
            // 
            // help
            // 
            help.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            help.BackColor = Color.White;
            help.BackgroundImage = (Image)resources.GetObject("help.BackgroundImage");
            help.BackgroundImageLayout = ImageLayout.Stretch;
            help.Location = new Point(544, 0);
            help.Name = "help";
            help.Size = new Size(28, 28);
            help.TabIndex = 54;
            help.Click += help_HelpRequested;
            // 
            // lblHeader
            // 
            lblHeader.AutoSize = true;
            lblHeader.ImageAlign = ContentAlignment.TopLeft;
            lblHeader.Location = new Point(46, 0);
            lblHeader.Margin = new Padding(0);
            lblHeader.Name = "lblHeader";
            lblHeader.Size = new Size(44, 13);
            lblHeader.TabIndex = 51;
            lblHeader.Text = "Support";
            // 
            // panelTop
            // 
            panelTop.Controls.Add(htmlTop);
            panelTop.Dock = DockStyle.Top;
            panelTop.Location = new Point(23, 76);
            panelTop.Name = "panelTop";
            panelTop.Padding = new Padding(5, 10, 5, 10);
            panelTop.Size = new Size(572, 160);
            panelTop.TabIndex = 53;
            panelTop.Paint += panelBottom_Paint;
            // 
            // htmlTop
            // 
            htmlTop.AutoSize = false;
            htmlTop.BackColor = SystemColors.Window;
            htmlTop.BaseStylesheet = null;
            htmlTop.Dock = DockStyle.Fill;
            htmlTop.IsContextMenuEnabled = false;
            htmlTop.IsSelectionEnabled = false;
            htmlTop.Location = new Point(5, 10);
            htmlTop.Name = "htmlTop";
            htmlTop.Size = new Size(562, 140);
            htmlTop.TabIndex = 2;
            htmlTop.Text = "htmlTop";
            // 
            // panelBottom
            // 
            panelBottom.Controls.Add(panel5);
            panelBottom.Controls.Add(panel3);
            panelBottom.Controls.Add(panel2);
            panelBottom.Dock = DockStyle.Fill;
            panelBottom.Location = new Point(23, 236);
            panelBottom.Name = "panelBottom";
            panelBottom.Padding = new Padding(0, 18, 0, 0);
            panelBottom.Size = new Size(572, 244);
            panelBottom.TabIndex = 54;
            // 
            // panel5
            // 
            panel5.Controls.Add(lblHelp);
            panel5.Controls.Add(panel6);
            panel5.Controls.Add(lnkHelp);
            panel5.Dock = DockStyle.Top;
            panel5.Location = new Point(0, 162);
            panel5.Name = "panel5";
            panel5.Size = new Size(572, 72);
            panel5.TabIndex = 19;
            // 
            // lblHelp
            // 
            lblHelp.Location = new Point(33, 25);
            lblHelp.Name = "lblHelp";
            lblHelp.Size = new Size(489, 31);
            lblHelp.TabIndex = 52;
            lblHelp.Text = "Online Help";
            // 
            // panel6
            // 
            panel6.Controls.Add(pictureBox3);
            panel6.Dock = DockStyle.Left;
            panel6.Location = new Point(0, 0);
            panel6.Name = "panel6";
            panel6.Padding = new Padding(4, 4, 0, 0);
            panel6.Size = new Size(30, 72);
            panel6.TabIndex = 51;
            // 
            // pictureBox3
            // 
            pictureBox3.Dock = DockStyle.Fill;
            pictureBox3.Image = (Image)resources.GetObject("pictureBox3.Image");
            pictureBox3.Location = new Point(4, 4);
            pictureBox3.Name = "pictureBox3";
            pictureBox3.Size = new Size(26, 68);
            pictureBox3.TabIndex = 48;
            pictureBox3.TabStop = false;
            // 
            // lnkHelp
            // 
            lnkHelp.ActiveLinkColor = Color.FromArgb(29, 116, 225);
            lnkHelp.AutoSize = true;
            lnkHelp.DisabledLinkColor = Color.FromArgb(180, 180, 180);
            lnkHelp.ForeColor = Color.FromArgb(29, 116, 225);
            lnkHelp.LinkBehavior = LinkBehavior.HoverUnderline;
            lnkHelp.LinkColor = Color.FromArgb(29, 116, 225);
            lnkHelp.Location = new Point(32, 6);
            lnkHelp.Name = "lnkHelp";
            lnkHelp.Size = new Size(99, 13);
            lnkHelp.TabIndex = 16;
            lnkHelp.TabStop = true;
            lnkHelp.Text = "KEO Link";
            lnkHelp.VisitedLinkColor = Color.FromArgb(29, 116, 225);
            lnkHelp.LinkClicked += lnk_LinkClicked;
            // 
            // panel3
            // 
            panel3.Controls.Add(lblFAQs);
            panel3.Controls.Add(panel4);
            panel3.Controls.Add(lnkFAQs);
            panel3.Dock = DockStyle.Top;
            panel3.Location = new Point(0, 90);
            panel3.Name = "panel3";
            panel3.Size = new Size(572, 72);
            panel3.TabIndex = 18;
            // 
            // lblFAQs
            // 
            lblFAQs.Location = new Point(33, 25);
            lblFAQs.Name = "lblFAQs";
            lblFAQs.Size = new Size(489, 31);
            lblFAQs.TabIndex = 52;
            lblFAQs.Text = "FAQs";
            // 
            // panel4
            // 
            panel4.Controls.Add(pictureBox2);
            panel4.Dock = DockStyle.Left;
            panel4.Location = new Point(0, 0);
            panel4.Name = "panel4";
            panel4.Padding = new Padding(4, 4, 0, 0);
            panel4.Size = new Size(30, 72);
            panel4.TabIndex = 51;
            // 
            // pictureBox2
            // 
            pictureBox2.Dock = DockStyle.Fill;
            pictureBox2.Image = (Image)resources.GetObject("pictureBox2.Image");
            pictureBox2.Location = new Point(4, 4);
            pictureBox2.Name = "pictureBox2";
            pictureBox2.Size = new Size(26, 68);
            pictureBox2.TabIndex = 48;
            pictureBox2.TabStop = false;
            // 
            // lnkFAQs
            // 
            lnkFAQs.ActiveLinkColor = Color.FromArgb(29, 116, 225);
            lnkFAQs.AutoSize = true;
            lnkFAQs.DisabledLinkColor = Color.FromArgb(180, 180, 180);
            lnkFAQs.ForeColor = Color.FromArgb(29, 116, 225);
            lnkFAQs.LinkBehavior = LinkBehavior.HoverUnderline;
            lnkFAQs.LinkColor = Color.FromArgb(29, 116, 225);
            lnkFAQs.Location = new Point(32, 6);
            lnkFAQs.Name = "lnkFAQs";
            lnkFAQs.Size = new Size(194, 13);
            lnkFAQs.TabIndex = 16;
            lnkFAQs.TabStop = true;
            lnkFAQs.Text = "FAQs Link";
            lnkFAQs.VisitedLinkColor = Color.FromArgb(29, 116, 225);
            lnkFAQs.LinkClicked += lnkFAQs_LinkClicked;
            // 
            // panel2
            // 
            panel2.Controls.Add(lblSupport);
            panel2.Controls.Add(panel1);
            panel2.Controls.Add(lnkSupport);
            panel2.Dock = DockStyle.Top;
            panel2.Location = new Point(0, 18);
            panel2.Name = "panel2";
            panel2.Size = new Size(572, 72);
            panel2.TabIndex = 17;
            // 
            // lblSupport
            // 
            lblSupport.Location = new Point(33, 25);
            lblSupport.Name = "lblSupport";
            lblSupport.Size = new Size(489, 31);
            lblSupport.TabIndex = 52;
            lblSupport.Text = "Online Support";
            // 
            // panel1
            // 
            panel1.Controls.Add(pictureBox1);
            panel1.Dock = DockStyle.Left;
            panel1.Location = new Point(0, 0);
            panel1.Name = "panel1";
            panel1.Padding = new Padding(4, 4, 0, 0);
            panel1.Size = new Size(30, 72);
            panel1.TabIndex = 51;
            // 
            // pictureBox1
            // 
            pictureBox1.Dock = DockStyle.Fill;
            pictureBox1.Image = (Image)resources.GetObject("pictureBox1.Image");
            pictureBox1.Location = new Point(4, 4);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(26, 68);
            pictureBox1.TabIndex = 48;
            pictureBox1.TabStop = false;
            // 
            // lnkSupport
            // 
            lnkSupport.ActiveLinkColor = Color.FromArgb(29, 116, 225);
            lnkSupport.AutoSize = true;
            lnkSupport.DisabledLinkColor = Color.FromArgb(180, 180, 180);
            lnkSupport.ForeColor = Color.FromArgb(29, 116, 225);
            lnkSupport.LinkBehavior = LinkBehavior.HoverUnderline;
            lnkSupport.LinkColor = Color.FromArgb(29, 116, 225);
            lnkSupport.Location = new Point(32, 6);
            lnkSupport.Name = "lnkSupport";
            lnkSupport.Size = new Size(151, 13);
            lnkSupport.TabIndex = 16;
            lnkSupport.TabStop = true;
            lnkSupport.Text = "Online Support Link";
            lnkSupport.VisitedLinkColor = Color.FromArgb(29, 116, 225);
            lnkSupport.LinkClicked += lnkHelp_LinkClicked;
            // 
            // ctlFeature_Support_Overview
            // 
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.White;
            Controls.Add(panelBottom);
            Controls.Add(panelTop);
            Controls.Add(panelHeader);
            Name = "ctlFeature_Support_Overview";
            Padding = new Padding(23, 20, 23, 0);
            Size = new Size(618, 480);
            Paint += ctlFeature_License_1_Paint;
            panelHeader.ResumeLayout(false);
            panelHeader.PerformLayout();
            ((ISupportInitialize)pictureBox4).EndInit();
            panelTop.ResumeLayout(false);
            panelBottom.ResumeLayout(false);
            panel5.ResumeLayout(false);
            panel5.PerformLayout();
            panel6.ResumeLayout(false);
            ((ISupportInitialize)pictureBox3).EndInit();
            panel3.ResumeLayout(false);
            panel3.PerformLayout();
            panel4.ResumeLayout(false);
            ((ISupportInitialize)pictureBox2).EndInit();
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            panel1.ResumeLayout(false);
            ((ISupportInitialize)pictureBox1).EndInit();
            ResumeLayout(false);
        }

        #endregion

        #region vars

        /// <summary>
        /// Released in Dispose when non-null.
        /// </summary>
        private IContainer components;
        private Reason.rsUICtls.BaseControls.Panel panelHeader;
        private Reason.rsUICtls.CommonControls.Help help;
        private System.Windows.Forms.Label lblHeader;
        private Reason.rsUICtls.BaseControls.Panel panelTop;
        private Reason.rsUICtls.BaseControls.Panel panelBottom;
        /// <summary>
        /// Its designer text is replaced by the HTML block built in the constructor.
        /// </summary>
        private Reason.rsUICtls.HtmlRenderer.HtmlLabel htmlTop;
        private Reason.rsUICtls.BaseControls.Panel panel2;
        private Reason.rsUICtls.BaseControls.LinkLabel lnkSupport;
        private Reason.rsUICtls.BaseControls.Panel panel1;
        private Reason.rsUICtls.BaseControls.PictureBox pictureBox1;
        private System.Windows.Forms.Label lblSupport;
        private Reason.rsUICtls.BaseControls.Panel panel5;
        private System.Windows.Forms.Label lblHelp;
        private Reason.rsUICtls.BaseControls.Panel panel6;
        private Reason.rsUICtls.BaseControls.PictureBox pictureBox3;
        private Reason.rsUICtls.BaseControls.LinkLabel lnkHelp;
        private Reason.rsUICtls.BaseControls.Panel panel3;
        private System.Windows.Forms.Label lblFAQs;
        private Reason.rsUICtls.BaseControls.Panel panel4;
        private Reason.rsUICtls.BaseControls.PictureBox pictureBox2;
        private Reason.rsUICtls.BaseControls.LinkLabel lnkFAQs;
        private Reason.rsUICtls.BaseControls.PictureBox pictureBox4;
        private System.Windows.Forms.Label lblHeaderSub;

        #endregion
    }
}
