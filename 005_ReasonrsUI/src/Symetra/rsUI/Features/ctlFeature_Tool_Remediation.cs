/*
 * Lays out checkbox groups in a scrolling top-down panel above an Apply button.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Symetra.rsUI.Features
{
    internal partial class ctlFeature_Tool_Remediation : UserControl
    {
        private void InitializeComponent()
        {
            this.panelRemediation = new Symetra.rsUICtls.FlowLayoutPanel();
            this.panelHeaderSub = new Symetra.rsUICtls.Panel();
            this.lblHeaderSub = new System.Windows.Forms.Label();
            this.lblHeader = new System.Windows.Forms.Label();
            this.panel1 = new Symetra.rsUICtls.Panel();
            this.ckInternetResetNameServers = new Symetra.rsUICtls.CheckBox();
            this.ckInternetResetProxies = new Symetra.rsUICtls.CheckBox();
            this.ckInternetResetWinsock = new Symetra.rsUICtls.CheckBox();
            this.lblInternetHeader = new System.Windows.Forms.Label();
            this.panel2 = new Symetra.rsUICtls.Panel();
            this.ckRestrictionsAppLocker = new Symetra.rsUICtls.CheckBox();
            this.ckRestrictionsUserPolicies = new Symetra.rsUICtls.CheckBox();
            this.ckRestrictionsGroupPolicies = new Symetra.rsUICtls.CheckBox();
            this.lblRestrictionsHeader = new System.Windows.Forms.Label();
            this.panel3 = new Symetra.rsUICtls.Panel();
            this.ckWindowsSFC = new Symetra.rsUICtls.CheckBox();
            this.ckWindowsExplorer = new Symetra.rsUICtls.CheckBox();
            this.ckWindowsStartups = new Symetra.rsUICtls.CheckBox();
            this.ckWindowsCommands = new Symetra.rsUICtls.CheckBox();
            this.lblWindowsHeader = new System.Windows.Forms.Label();
            this.panelIE = new Symetra.rsUICtls.Panel();
            this.ckIESearch = new Symetra.rsUICtls.CheckBox();
            this.ckIEPolicies = new Symetra.rsUICtls.CheckBox();
            this.ckIEHomepage = new Symetra.rsUICtls.CheckBox();
            this.lblIEHeader = new System.Windows.Forms.Label();
            this.panelFirefox = new Symetra.rsUICtls.Panel();
            this.ckFirefoxSearch = new Symetra.rsUICtls.CheckBox();
            this.ckFirefoxHomePage = new Symetra.rsUICtls.CheckBox();
            this.lblFirefoxHeader = new System.Windows.Forms.Label();
            this.panelChrome = new Symetra.rsUICtls.Panel();
            this.ckChromeSearch = new Symetra.rsUICtls.CheckBox();
            this.ckChromeHomepage = new Symetra.rsUICtls.CheckBox();
            this.lblChromeHeader = new System.Windows.Forms.Label();
            this.panelEdge = new Symetra.rsUICtls.Panel();
            this.ckEdgeSearch = new Symetra.rsUICtls.CheckBox();
            this.ckEdgeHomepage = new Symetra.rsUICtls.CheckBox();
            this.lblEdgeHeader = new System.Windows.Forms.Label();
            this.cmdApply = new Symetra.rsUICtls.Button();
            this.panelBottom = new Symetra.rsUICtls.Panel();
            this.pictHelp = new Symetra.rsUICtls.PictureBox();
            this.separatorBottom = new Symetra.rsUICtls.PictureBox();
            this.panelRemediation.SuspendLayout();
            this.panelHeaderSub.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panelIE.SuspendLayout();
            this.panelFirefox.SuspendLayout();
            this.panelChrome.SuspendLayout();
            this.panelEdge.SuspendLayout();
            this.panelBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictHelp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.separatorBottom)).BeginInit();
            this.SuspendLayout();
            // 
            // panelFirefox
            // 
            this.panelFirefox.Controls.Add(this.ckFirefoxSearch);
            this.panelFirefox.Controls.Add(this.ckFirefoxHomePage);
            this.panelFirefox.Controls.Add(this.lblFirefoxHeader);
            this.panelFirefox.Location = new System.Drawing.Point(12, 551);
            this.panelFirefox.Name = "panelFirefox";
            this.panelFirefox.Margin = new System.Windows.Forms.Padding(12, 10, 10, 5);
            this.panelFirefox.Size = new System.Drawing.Size(392, 77);
            this.panelFirefox.TabIndex = 11;
            // 
            // ckFirefoxSearch
            // 
            this.ckFirefoxSearch.AutoSize = true;
            this.ckFirefoxSearch.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.ckFirefoxSearch.Location = new System.Drawing.Point(30, 55);
            this.ckFirefoxSearch.Name = "ckFirefoxSearch";
            this.ckFirefoxSearch.Size = new System.Drawing.Size(165, 17);
            this.ckFirefoxSearch.TabIndex = 2;
            this.ckFirefoxSearch.Text = "Remove Search Extensions";
            this.ckFirefoxSearch.UseVisualStyleBackColor = true;
            this.ckFirefoxSearch.CheckedChanged += new System.EventHandler(this.ckWindowsSFC_CheckedChanged);
            // 
            // ckFirefoxHomePage
            // 
            this.ckFirefoxHomePage.AutoSize = true;
            this.ckFirefoxHomePage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.ckFirefoxHomePage.Location = new System.Drawing.Point(30, 31);
            this.ckFirefoxHomePage.Name = "ckFirefoxHomePage";
            this.ckFirefoxHomePage.Size = new System.Drawing.Size(110, 17);
            this.ckFirefoxHomePage.TabIndex = 1;
            this.ckFirefoxHomePage.Text = "Reset to Defaults";
            this.ckFirefoxHomePage.UseVisualStyleBackColor = true;
            this.ckFirefoxHomePage.CheckedChanged += new System.EventHandler(this.ckWindowsSFC_CheckedChanged);
            // 
            // lblFirefoxHeader
            // 
            this.lblFirefoxHeader.AutoSize = true;
            this.lblFirefoxHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.lblFirefoxHeader.Location = new System.Drawing.Point(6, 4);
            this.lblFirefoxHeader.Name = "lblFirefoxHeader";
            this.lblFirefoxHeader.Size = new System.Drawing.Size(73, 13);
            this.lblFirefoxHeader.TabIndex = 0;
            this.lblFirefoxHeader.Text = "Mozilla Firefox";
            // 
            // pictHelp
            // 
            this.pictHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictHelp.BackColor = System.Drawing.Color.Transparent;
            this.pictHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictHelp.Image = global::Symetra.rsUI.Properties.Resources.Help;
            this.pictHelp.Location = new System.Drawing.Point(391, 23);
            this.pictHelp.Name = "pictHelp";
            this.pictHelp.Size = new System.Drawing.Size(16, 16);
            this.pictHelp.TabIndex = 24;
            this.pictHelp.TabStop = false;
            this.pictHelp.Click += new System.EventHandler(this.pictHelp_Click);
            this.pictHelp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictHelp_MouseDown);
            this.pictHelp.MouseEnter += new System.EventHandler(this.pictHelp_MouseEnter);
            this.pictHelp.MouseLeave += new System.EventHandler(this.pictHelp_MouseLeave);
            // 
            // panelEdge
            // 
            this.panelEdge.Controls.Add(this.ckEdgeSearch);
            this.panelEdge.Controls.Add(this.ckEdgeHomepage);
            this.panelEdge.Controls.Add(this.lblEdgeHeader);
            this.panelEdge.Location = new System.Drawing.Point(12, 746);
            this.panelEdge.Name = "panelEdge";
            this.panelEdge.Margin = new System.Windows.Forms.Padding(12, 10, 10, 5);
            this.panelEdge.Size = new System.Drawing.Size(392, 88);
            this.panelEdge.TabIndex = 13;
            // 
            // ckEdgeSearch
            // 
            this.ckEdgeSearch.AutoSize = true;
            this.ckEdgeSearch.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.ckEdgeSearch.Location = new System.Drawing.Point(30, 55);
            this.ckEdgeSearch.Name = "ckEdgeSearch";
            this.ckEdgeSearch.Size = new System.Drawing.Size(165, 17);
            this.ckEdgeSearch.TabIndex = 2;
            this.ckEdgeSearch.Text = "Remove Search Extensions";
            this.ckEdgeSearch.UseVisualStyleBackColor = true;
            // 
            // ckEdgeHomepage
            // 
            this.ckEdgeHomepage.AutoSize = true;
            this.ckEdgeHomepage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.ckEdgeHomepage.Location = new System.Drawing.Point(30, 31);
            this.ckEdgeHomepage.Name = "ckEdgeHomepage";
            this.ckEdgeHomepage.Size = new System.Drawing.Size(110, 17);
            this.ckEdgeHomepage.TabIndex = 1;
            this.ckEdgeHomepage.Text = "Reset to Defaults";
            this.ckEdgeHomepage.UseVisualStyleBackColor = true;
            // 
            // lblEdgeHeader
            // 
            this.lblEdgeHeader.AutoSize = true;
            this.lblEdgeHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.lblEdgeHeader.Location = new System.Drawing.Point(6, 4);
            this.lblEdgeHeader.Name = "lblEdgeHeader";
            this.lblEdgeHeader.Size = new System.Drawing.Size(78, 13);
            this.lblEdgeHeader.TabIndex = 0;
            this.lblEdgeHeader.Text = "Microsoft Edge";
            // 
            // lblHeaderSub
            // 
            this.lblHeaderSub.AutoEllipsis = true;
            this.lblHeaderSub.AutoSize = true;
            this.lblHeaderSub.Location = new System.Drawing.Point(12, 29);
            this.lblHeaderSub.Name = "lblHeaderSub";
            this.lblHeaderSub.Size = new System.Drawing.Size(409, 13);
            this.lblHeaderSub.TabIndex = 17;
            this.lblHeaderSub.Text = "Please note, you must restart the system to apply the defaults the changes are ma" +
    "de in the register.";
            this.lblHeaderSub.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelHeaderSub
            // 
            this.panelHeaderSub.BackColor = System.Drawing.Color.Transparent;
            this.panelHeaderSub.Controls.Add(this.lblHeaderSub);
            this.panelHeaderSub.Controls.Add(this.lblHeader);
            this.panelHeaderSub.Location = new System.Drawing.Point(5, 18);
            this.panelHeaderSub.Margin = new System.Windows.Forms.Padding(5, 18, 3, 3);
            this.panelHeaderSub.Name = "panelHeaderSub";
            this.panelHeaderSub.Padding = new System.Windows.Forms.Padding(20, 6, 20, 10);
            this.panelHeaderSub.Size = new System.Drawing.Size(560, 49);
            this.panelHeaderSub.TabIndex = 10;
            // 
            // lblHeader
            // 
            this.lblHeader.AutoEllipsis = true;
            this.lblHeader.AutoSize = true;
            this.lblHeader.Location = new System.Drawing.Point(11, 7);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(66, 13);
            this.lblHeader.TabIndex = 16;
            this.lblHeader.Text = "Remediation";
            this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.pictHelp);
            this.panelBottom.Controls.Add(this.separatorBottom);
            this.panelBottom.Controls.Add(this.cmdApply);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point(0, 860);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(608, 60);
            this.panelBottom.TabIndex = 17;
            // 
            // cmdApply
            // 
            this.cmdApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdApply.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(87)))), ((int)(((byte)(169)))));
            this.cmdApply.ForeColor = System.Drawing.Color.White;
            this.cmdApply.Location = new System.Drawing.Point(417, 13);
            this.cmdApply.Name = "cmdApply";
            this.cmdApply.Size = new System.Drawing.Size(170, 34);
            this.cmdApply.TabIndex = 15;
            this.cmdApply.Text = "Apply";
            this.cmdApply.Click += new System.EventHandler(this.cmdApply_Click);
            // 
            // separatorBottom
            // 
            this.separatorBottom.Dock = System.Windows.Forms.DockStyle.Top;
            this.separatorBottom.Location = new System.Drawing.Point(0, 0);
            this.separatorBottom.Name = "separatorBottom";
            this.separatorBottom.Size = new System.Drawing.Size(608, 1);
            this.separatorBottom.TabIndex = 16;
            this.separatorBottom.TabStop = false;
            // 
            // panelChrome
            // 
            this.panelChrome.Controls.Add(this.ckChromeSearch);
            this.panelChrome.Controls.Add(this.ckChromeHomepage);
            this.panelChrome.Controls.Add(this.lblChromeHeader);
            this.panelChrome.Location = new System.Drawing.Point(12, 643);
            this.panelChrome.Name = "panelChrome";
            this.panelChrome.Margin = new System.Windows.Forms.Padding(12, 10, 10, 5);
            this.panelChrome.Size = new System.Drawing.Size(392, 88);
            this.panelChrome.TabIndex = 12;
            // 
            // ckChromeSearch
            // 
            this.ckChromeSearch.AutoSize = true;
            this.ckChromeSearch.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.ckChromeSearch.Location = new System.Drawing.Point(30, 55);
            this.ckChromeSearch.Name = "ckChromeSearch";
            this.ckChromeSearch.Size = new System.Drawing.Size(165, 17);
            this.ckChromeSearch.TabIndex = 2;
            this.ckChromeSearch.Text = "Remove Search Extensions";
            this.ckChromeSearch.UseVisualStyleBackColor = true;
            this.ckChromeSearch.CheckedChanged += new System.EventHandler(this.ckWindowsSFC_CheckedChanged);
            // 
            // ckChromeHomepage
            // 
            this.ckChromeHomepage.AutoSize = true;
            this.ckChromeHomepage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.ckChromeHomepage.Location = new System.Drawing.Point(30, 31);
            this.ckChromeHomepage.Name = "ckChromeHomepage";
            this.ckChromeHomepage.Size = new System.Drawing.Size(110, 17);
            this.ckChromeHomepage.TabIndex = 1;
            this.ckChromeHomepage.Text = "Reset to Defaults";
            this.ckChromeHomepage.UseVisualStyleBackColor = true;
            this.ckChromeHomepage.CheckedChanged += new System.EventHandler(this.ckWindowsSFC_CheckedChanged);
            // 
            // lblChromeHeader
            // 
            this.lblChromeHeader.AutoSize = true;
            this.lblChromeHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.lblChromeHeader.Location = new System.Drawing.Point(6, 4);
            this.lblChromeHeader.Name = "lblChromeHeader";
            this.lblChromeHeader.Size = new System.Drawing.Size(80, 13);
            this.lblChromeHeader.TabIndex = 0;
            this.lblChromeHeader.Text = "Google Chrome";
            // 
            // ckWindowsSFC
            // 
            this.ckWindowsSFC.AutoSize = true;
            this.ckWindowsSFC.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.ckWindowsSFC.Location = new System.Drawing.Point(30, 102);
            this.ckWindowsSFC.Name = "ckWindowsSFC";
            this.ckWindowsSFC.Size = new System.Drawing.Size(305, 17);
            this.ckWindowsSFC.TabIndex = 4;
            this.ckWindowsSFC.Text = "Replace System Files with Current Version on Next Restart";
            this.ckWindowsSFC.UseVisualStyleBackColor = true;
            this.ckWindowsSFC.CheckedChanged += new System.EventHandler(this.ckWindowsSFC_CheckedChanged);
            // 
            // ckInternetResetWinsock
            // 
            this.ckInternetResetWinsock.AutoSize = true;
            this.ckInternetResetWinsock.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.ckInternetResetWinsock.Location = new System.Drawing.Point(30, 31);
            this.ckInternetResetWinsock.Name = "ckInternetResetWinsock";
            this.ckInternetResetWinsock.Size = new System.Drawing.Size(200, 17);
            this.ckInternetResetWinsock.TabIndex = 1;
            this.ckInternetResetWinsock.Text = "Reset Windows Sockets LSP to Default";
            this.ckInternetResetWinsock.UseVisualStyleBackColor = true;
            this.ckInternetResetWinsock.CheckedChanged += new System.EventHandler(this.ckWindowsSFC_CheckedChanged);
            // 
            // ckWindowsStartups
            // 
            this.ckWindowsStartups.AutoSize = true;
            this.ckWindowsStartups.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.ckWindowsStartups.Location = new System.Drawing.Point(30, 55);
            this.ckWindowsStartups.Name = "ckWindowsStartups";
            this.ckWindowsStartups.Size = new System.Drawing.Size(165, 17);
            this.ckWindowsStartups.TabIndex = 2;
            this.ckWindowsStartups.Text = "Remove Unwanted Startups";
            this.ckWindowsStartups.UseVisualStyleBackColor = true;
            this.ckWindowsStartups.CheckedChanged += new System.EventHandler(this.ckWindowsSFC_CheckedChanged);
            // 
            // ckIEHomepage
            // 
            this.ckIEHomepage.AutoSize = true;
            this.ckIEHomepage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.ckIEHomepage.Location = new System.Drawing.Point(30, 31);
            this.ckIEHomepage.Name = "ckIEHomepage";
            this.ckIEHomepage.Size = new System.Drawing.Size(110, 17);
            this.ckIEHomepage.TabIndex = 1;
            this.ckIEHomepage.Text = "Reset to Defaults";
            this.ckIEHomepage.UseVisualStyleBackColor = true;
            this.ckIEHomepage.CheckedChanged += new System.EventHandler(this.ckWindowsSFC_CheckedChanged);
            // 
            // ckIESearch
            // 
            this.ckIESearch.AutoSize = true;
            this.ckIESearch.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.ckIESearch.Location = new System.Drawing.Point(30, 55);
            this.ckIESearch.Name = "ckIESearch";
            this.ckIESearch.Size = new System.Drawing.Size(170, 17);
            this.ckIESearch.TabIndex = 3;
            this.ckIESearch.Text = "Remove Internet Accelerators";
            this.ckIESearch.UseVisualStyleBackColor = true;
            this.ckIESearch.CheckedChanged += new System.EventHandler(this.ckWindowsSFC_CheckedChanged);
            // 
            // ckRestrictionsUserPolicies
            // 
            this.ckRestrictionsUserPolicies.AutoSize = true;
            this.ckRestrictionsUserPolicies.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.ckRestrictionsUserPolicies.Location = new System.Drawing.Point(30, 55);
            this.ckRestrictionsUserPolicies.Name = "ckRestrictionsUserPolicies";
            this.ckRestrictionsUserPolicies.Size = new System.Drawing.Size(169, 17);
            this.ckRestrictionsUserPolicies.TabIndex = 2;
            this.ckRestrictionsUserPolicies.Text = "Remove Custom User Policies";
            this.ckRestrictionsUserPolicies.UseVisualStyleBackColor = true;
            this.ckRestrictionsUserPolicies.CheckedChanged += new System.EventHandler(this.ckWindowsSFC_CheckedChanged);
            // 
            // ckIEPolicies
            // 
            this.ckIEPolicies.AutoSize = true;
            this.ckIEPolicies.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.ckIEPolicies.Location = new System.Drawing.Point(30, 79);
            this.ckIEPolicies.Name = "ckIEPolicies";
            this.ckIEPolicies.Size = new System.Drawing.Size(184, 17);
            this.ckIEPolicies.TabIndex = 2;
            this.ckIEPolicies.Text = "Remove Internet Security Policies";
            this.ckIEPolicies.UseVisualStyleBackColor = true;
            this.ckIEPolicies.CheckedChanged += new System.EventHandler(this.ckWindowsSFC_CheckedChanged);
            // 
            // ckRestrictionsGroupPolicies
            // 
            this.ckRestrictionsGroupPolicies.AutoSize = true;
            this.ckRestrictionsGroupPolicies.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.ckRestrictionsGroupPolicies.Location = new System.Drawing.Point(30, 31);
            this.ckRestrictionsGroupPolicies.Name = "ckRestrictionsGroupPolicies";
            this.ckRestrictionsGroupPolicies.Size = new System.Drawing.Size(122, 17);
            this.ckRestrictionsGroupPolicies.TabIndex = 1;
            this.ckRestrictionsGroupPolicies.Text = "Remove Group Policy";
            this.ckRestrictionsGroupPolicies.UseVisualStyleBackColor = true;
            this.ckRestrictionsGroupPolicies.CheckedChanged += new System.EventHandler(this.ckWindowsSFC_CheckedChanged);
            // 
            // lblInternetHeader
            // 
            this.lblInternetHeader.AutoSize = true;
            this.lblInternetHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.lblInternetHeader.Location = new System.Drawing.Point(6, 4);
            this.lblInternetHeader.Name = "lblInternetHeader";
            this.lblInternetHeader.Size = new System.Drawing.Size(88, 13);
            this.lblInternetHeader.TabIndex = 0;
            this.lblInternetHeader.Text = "Internet Settings";
            // 
            // lblWindowsHeader
            // 
            this.lblWindowsHeader.AutoSize = true;
            this.lblWindowsHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.lblWindowsHeader.Location = new System.Drawing.Point(6, 4);
            this.lblWindowsHeader.Name = "lblWindowsHeader";
            this.lblWindowsHeader.Size = new System.Drawing.Size(54, 13);
            this.lblWindowsHeader.TabIndex = 0;
            this.lblWindowsHeader.Text = "Windows";
            // 
            // ckWindowsCommands
            // 
            this.ckWindowsCommands.AutoSize = true;
            this.ckWindowsCommands.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.ckWindowsCommands.Location = new System.Drawing.Point(30, 31);
            this.ckWindowsCommands.Name = "ckWindowsCommands";
            this.ckWindowsCommands.Size = new System.Drawing.Size(200, 17);
            this.ckWindowsCommands.TabIndex = 1;
            this.ckWindowsCommands.Text = "Reset Command Line Processor (CMD)";
            this.ckWindowsCommands.UseVisualStyleBackColor = true;
            this.ckWindowsCommands.CheckedChanged += new System.EventHandler(this.ckWindowsSFC_CheckedChanged);
            // 
            // ckRestrictionsAppLocker
            // 
            this.ckRestrictionsAppLocker.AutoSize = true;
            this.ckRestrictionsAppLocker.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.ckRestrictionsAppLocker.Location = new System.Drawing.Point(30, 78);
            this.ckRestrictionsAppLocker.Name = "ckRestrictionsAppLocker";
            this.ckRestrictionsAppLocker.Size = new System.Drawing.Size(165, 17);
            this.ckRestrictionsAppLocker.TabIndex = 3;
            this.ckRestrictionsAppLocker.Text = "Remove Group Policy AppLocker";
            this.ckRestrictionsAppLocker.UseVisualStyleBackColor = true;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.ckWindowsSFC);
            this.panel3.Controls.Add(this.ckWindowsExplorer);
            this.panel3.Controls.Add(this.ckWindowsStartups);
            this.panel3.Controls.Add(this.ckWindowsCommands);
            this.panel3.Controls.Add(this.lblWindowsHeader);
            this.panel3.Location = new System.Drawing.Point(12, 302);
            this.panel3.Name = "panel3";
            this.panel3.Margin = new System.Windows.Forms.Padding(12, 10, 10, 5);
            this.panel3.Size = new System.Drawing.Size(392, 121);
            this.panel3.TabIndex = 4;
            // 
            // ckWindowsExplorer
            // 
            this.ckWindowsExplorer.AutoSize = true;
            this.ckWindowsExplorer.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.ckWindowsExplorer.Location = new System.Drawing.Point(30, 79);
            this.ckWindowsExplorer.Name = "ckWindowsExplorer";
            this.ckWindowsExplorer.Size = new System.Drawing.Size(181, 17);
            this.ckWindowsExplorer.TabIndex = 3;
            this.ckWindowsExplorer.Text = "Reset File Explorer Defaults";
            this.ckWindowsExplorer.UseVisualStyleBackColor = true;
            this.ckWindowsExplorer.CheckedChanged += new System.EventHandler(this.ckWindowsSFC_CheckedChanged);
            // 
            // panelIE
            // 
            this.panelIE.Controls.Add(this.ckIESearch);
            this.panelIE.Controls.Add(this.ckIEPolicies);
            this.panelIE.Controls.Add(this.ckIEHomepage);
            this.panelIE.Controls.Add(this.lblIEHeader);
            this.panelIE.Location = new System.Drawing.Point(12, 438);
            this.panelIE.Name = "panelIE";
            this.panelIE.Margin = new System.Windows.Forms.Padding(12, 10, 10, 5);
            this.panelIE.Size = new System.Drawing.Size(392, 98);
            this.panelIE.TabIndex = 5;
            // 
            // lblIEHeader
            // 
            this.lblIEHeader.AutoSize = true;
            this.lblIEHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.lblIEHeader.Location = new System.Drawing.Point(6, 4);
            this.lblIEHeader.Name = "lblIEHeader";
            this.lblIEHeader.Size = new System.Drawing.Size(84, 13);
            this.lblIEHeader.TabIndex = 0;
            this.lblIEHeader.Text = "Internet Explorer";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.ckRestrictionsAppLocker);
            this.panel2.Controls.Add(this.ckRestrictionsUserPolicies);
            this.panel2.Controls.Add(this.ckRestrictionsGroupPolicies);
            this.panel2.Controls.Add(this.lblRestrictionsHeader);
            this.panel2.Location = new System.Drawing.Point(12, 191);
            this.panel2.Name = "panel2";
            this.panel2.Margin = new System.Windows.Forms.Padding(12, 10, 10, 5);
            this.panel2.Size = new System.Drawing.Size(392, 96);
            this.panel2.TabIndex = 3;
            // 
            // lblRestrictionsHeader
            // 
            this.lblRestrictionsHeader.AutoSize = true;
            this.lblRestrictionsHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.lblRestrictionsHeader.Location = new System.Drawing.Point(6, 4);
            this.lblRestrictionsHeader.Name = "lblRestrictionsHeader";
            this.lblRestrictionsHeader.Size = new System.Drawing.Size(79, 13);
            this.lblRestrictionsHeader.TabIndex = 0;
            this.lblRestrictionsHeader.Text = "Microsoft Policy";
            // 
            // panelRemediation
            // 
            this.panelRemediation.AutoScroll = true;
            this.panelRemediation.Controls.Add(this.panelHeaderSub);
            this.panelRemediation.Controls.Add(this.panel1);
            this.panelRemediation.Controls.Add(this.panel2);
            this.panelRemediation.Controls.Add(this.panel3);
            this.panelRemediation.Controls.Add(this.panelIE);
            this.panelRemediation.Controls.Add(this.panelFirefox);
            this.panelRemediation.Controls.Add(this.panelChrome);
            this.panelRemediation.Controls.Add(this.panelEdge);
            this.panelRemediation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelRemediation.Location = new System.Drawing.Point(0, 0);
            this.panelRemediation.Name = "panelRemediation";
            this.panelRemediation.Margin = new System.Windows.Forms.Padding(0);
            this.panelRemediation.Size = new System.Drawing.Size(608, 860);
            this.panelRemediation.TabIndex = 14;
            this.panelRemediation.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.panelRemediation.WrapContents = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.ckInternetResetNameServers);
            this.panel1.Controls.Add(this.ckInternetResetProxies);
            this.panel1.Controls.Add(this.ckInternetResetWinsock);
            this.panel1.Controls.Add(this.lblInternetHeader);
            this.panel1.Location = new System.Drawing.Point(12, 80);
            this.panel1.Name = "panel1";
            this.panel1.Margin = new System.Windows.Forms.Padding(12, 10, 10, 5);
            this.panel1.Size = new System.Drawing.Size(392, 96);
            this.panel1.TabIndex = 2;
            // 
            // ckInternetResetProxies
            // 
            this.ckInternetResetProxies.AutoSize = true;
            this.ckInternetResetProxies.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.ckInternetResetProxies.Location = new System.Drawing.Point(30, 55);
            this.ckInternetResetProxies.Name = "ckInternetResetProxies";
            this.ckInternetResetProxies.Size = new System.Drawing.Size(218, 17);
            this.ckInternetResetProxies.TabIndex = 2;
            this.ckInternetResetProxies.Text = "Revert Proxies and Connections Defaults";
            this.ckInternetResetProxies.UseVisualStyleBackColor = true;
            this.ckInternetResetProxies.CheckedChanged += new System.EventHandler(this.ckWindowsSFC_CheckedChanged);
            // 
            // ckInternetResetNameServers
            // 
            this.ckInternetResetNameServers.AutoSize = true;
            this.ckInternetResetNameServers.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.ckInternetResetNameServers.Location = new System.Drawing.Point(30, 78);
            this.ckInternetResetNameServers.Name = "ckInternetResetNameServers";
            this.ckInternetResetNameServers.Size = new System.Drawing.Size(134, 17);
            this.ckInternetResetNameServers.TabIndex = 3;
            this.ckInternetResetNameServers.Text = "Name Servers to Auto";
            this.ckInternetResetNameServers.UseVisualStyleBackColor = true;
            // 
            // ctlFeature_Tool_Remediation
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panelRemediation);
            this.Controls.Add(this.panelBottom);
            this.Name = "ctlFeature_Remediation";
            this.Size = new System.Drawing.Size(608, 920);
            this.Load += new System.EventHandler(this.ctlValueConfigurationU_Load);
            this.panelRemediation.ResumeLayout(false);
            this.panelHeaderSub.ResumeLayout(false);
            this.panelHeaderSub.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panelIE.ResumeLayout(false);
            this.panelIE.PerformLayout();
            this.panelFirefox.ResumeLayout(false);
            this.panelFirefox.PerformLayout();
            this.panelChrome.ResumeLayout(false);
            this.panelChrome.PerformLayout();
            this.panelEdge.ResumeLayout(false);
            this.panelEdge.PerformLayout();
            this.panelBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictHelp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.separatorBottom)).EndInit();
            this.ResumeLayout(false);

        }

    }
}
