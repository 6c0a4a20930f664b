/*
 * Builds the scan feature's layout: two stacked 780x378 panels in a 780x764 control. The pre-scan
 * panel holds a scan button, an options button and history links; the scan panel starts hidden and
 * shows progress, counts, HTML results and pause, cancel and scan-again buttons. A context menu
 * offers quick, full and custom scan types, and its items and buttons are wired to handlers of
 * this class.
 */
using System;
using System.Collections.Generic;
using Reason.rsEngine;
using Reason.rsEngine.Base;
using Reason.rsUI.Ctls;
using System.Windows.Forms;
using System.Drawing;
using Reason.rsUI.DeferredLoading;
using Reason.rsUICtls.HtmlRenderer.Core.Entities;

namespace Reason.rsUI.Features
{
    internal partial class ctlFeature_Scan : System.Windows.Forms.UserControl
    {
        protected System.ComponentModel.IContainer components;
        /// <summary>
        /// Each container's layout is suspended before children are added and resumed afterwards,
        /// so anchors are applied only once the panels are fully built.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlFeature_Scan));
            this.panelScan = new Reason.rsUICtls.Panel();
            this.lblScanCategory = new System.Windows.Forms.Label();
            this.cmdScanPause = new Reason.rsUICtls.Button();
            this.panelScanStatus = new Reason.rsUICtls.Panel();
            this.lblScanStatusDetails = new System.Windows.Forms.Label();
            this.pictScanner = new Reason.rsUICtls.PictureBox();
            this.lblScanStatusPercent = new System.Windows.Forms.Label();
            this.cmdScanAgain = new Reason.rsUICtls.Button();
            this.cmdCancel = new Reason.rsUICtls.Button();
            this.lblScanCount = new System.Windows.Forms.Label();
            this.lblScanCountTitle = new System.Windows.Forms.Label();
            this.lblScanType = new System.Windows.Forms.Label();
            this.lblScanDetections = new System.Windows.Forms.Label();
            this.lblScanDetectionsTitle = new System.Windows.Forms.Label();
            this.htmlScanResults = new Reason.rsUICtls.HtmlRenderer.HtmlLabel();
            this.lblScanDetail = new System.Windows.Forms.Label();
            this.panelPreScan = new Reason.rsUICtls.Panel();
            this.panel1 = new Reason.rsUICtls.Panel();
            this.cmdScanOptions = new Reason.rsUICtls.Button();
            this.cmdScan = new Reason.rsUICtls.Button();
            this.lnkScanHistory = new Reason.rsUICtls.LinkLabel();
            this.lnkLastScan = new Reason.rsUICtls.LinkLabel();
            this.panelCmdScan = new Reason.rsUICtls.Panel();
            this.pictScan = new Reason.rsUICtls.PictureBox();
            this.menuScanType = new Reason.rsUICtls.ContextMenuStrip(this.components);
            this.menuScanTypeQuick = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuScanTypeFull = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.menuScanTypeCustom = new System.Windows.Forms.ToolStripMenuItem();
            this.panelScan.SuspendLayout();
            this.panelScanStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictScanner)).BeginInit();
            this.panelPreScan.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panelCmdScan.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictScan)).BeginInit();
            this.menuScanType.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelScan
            // 
            this.panelScan.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.panelScan.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(19)))), ((int)(((byte)(68)))), ((int)(((byte)(163)))));
            this.panelScan.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panelScan.Controls.Add(this.lblScanCategory);
            this.panelScan.Controls.Add(this.cmdScanPause);
            this.panelScan.Controls.Add(this.panelScanStatus);
            this.panelScan.Controls.Add(this.cmdScanAgain);
            this.panelScan.Controls.Add(this.cmdCancel);
            this.panelScan.Controls.Add(this.lblScanCount);
            this.panelScan.Controls.Add(this.lblScanCountTitle);
            this.panelScan.Controls.Add(this.lblScanType);
            this.panelScan.Controls.Add(this.lblScanDetections);
            this.panelScan.Controls.Add(this.lblScanDetectionsTitle);
            this.panelScan.Controls.Add(this.htmlScanResults);
            this.panelScan.Controls.Add(this.lblScanDetail);
            this.panelScan.Location = new System.Drawing.Point(0, 378);
            this.panelScan.Name = "panelScan";
            this.panelScan.Size = new System.Drawing.Size(780, 378);
            this.panelScan.TabIndex = 6;
            this.panelScan.Visible = false;
            this.panelScan.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ctlFeature_Scan_MouseDown);
            // 
            // lnkLastScan
            // 
            this.lnkLastScan.ActiveLinkColor = System.Drawing.Color.White;
            this.lnkLastScan.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lnkLastScan.AutoSize = true;
            this.lnkLastScan.BackColor = System.Drawing.Color.Transparent;
            this.lnkLastScan.DisabledLinkColor = System.Drawing.Color.White;
            this.lnkLastScan.ForeColor = System.Drawing.Color.White;
            this.lnkLastScan.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkLastScan.LinkColor = System.Drawing.Color.White;
            this.lnkLastScan.Location = new System.Drawing.Point(20, 320);
            this.lnkLastScan.Name = "lnkLastScan";
            this.lnkLastScan.Size = new System.Drawing.Size(75, 13);
            this.lnkLastScan.TabIndex = 0;
            this.lnkLastScan.TabStop = true;
            this.lnkLastScan.Text = "Last scan:";
            this.lnkLastScan.VisitedLinkColor = System.Drawing.Color.White;
            this.lnkLastScan.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLastScan_LinkClicked);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancel.BackColor = System.Drawing.Color.White;
            this.cmdCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(63)))), ((int)(((byte)(91)))));
            this.cmdCancel.Location = new System.Drawing.Point(589, 320);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(170, 34);
            this.cmdCancel.TabIndex = 13;
            this.cmdCancel.Text = "Cancel Scan";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // panelPreScan
            // 
            this.panelPreScan.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelPreScan.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(19)))), ((int)(((byte)(68)))), ((int)(((byte)(163)))));
            this.panelPreScan.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panelPreScan.Controls.Add(this.panel1);
            this.panelPreScan.Controls.Add(this.lnkScanHistory);
            this.panelPreScan.Controls.Add(this.lnkLastScan);
            this.panelPreScan.Controls.Add(this.panelCmdScan);
            this.panelPreScan.Location = new System.Drawing.Point(0, 0);
            this.panelPreScan.Name = "panelPreScan";
            this.panelPreScan.Size = new System.Drawing.Size(780, 378);
            this.panelPreScan.TabIndex = 5;
            this.panelPreScan.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ctlFeature_Scan_MouseDown);
            // 
            // lnkScanHistory
            // 
            this.lnkScanHistory.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(211)))), ((int)(((byte)(229)))));
            this.lnkScanHistory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lnkScanHistory.AutoSize = true;
            this.lnkScanHistory.BackColor = System.Drawing.Color.Transparent;
            this.lnkScanHistory.DisabledLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(211)))), ((int)(((byte)(229)))));
            this.lnkScanHistory.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(211)))), ((int)(((byte)(229)))));
            this.lnkScanHistory.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkScanHistory.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(211)))), ((int)(((byte)(229)))));
            this.lnkScanHistory.Location = new System.Drawing.Point(20, 342);
            this.lnkScanHistory.Name = "lnkScanHistory";
            this.lnkScanHistory.Size = new System.Drawing.Size(107, 13);
            this.lnkScanHistory.TabIndex = 1;
            this.lnkScanHistory.TabStop = true;
            this.lnkScanHistory.Text = "View Scanner History";
            this.lnkScanHistory.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(211)))), ((int)(((byte)(229)))));
            this.lnkScanHistory.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkScanHistory_LinkClicked);
            // 
            // pictScanner
            // 
            this.pictScanner.Image = global::Reason.rsUI.Properties.Resources.rsResource510;
            this.pictScanner.Location = new System.Drawing.Point(79, 46);
            this.pictScanner.Name = "pictScanner";
            this.pictScanner.Size = new System.Drawing.Size(150, 150);
            this.pictScanner.TabIndex = 5;
            this.pictScanner.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.cmdScanOptions);
            this.panel1.Controls.Add(this.cmdScan);
            this.panel1.Location = new System.Drawing.Point(588, 319);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(1);
            this.panel1.Size = new System.Drawing.Size(172, 36);
            this.panel1.TabIndex = 17;
            // 
            // cmdScanOptions
            // 
            this.cmdScanOptions.BackColor = System.Drawing.Color.White;
            this.cmdScanOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmdScanOptions.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(3)))), ((int)(((byte)(28)))), ((int)(((byte)(60)))));
            this.cmdScanOptions.Location = new System.Drawing.Point(151, 1);
            this.cmdScanOptions.Name = "cmdScanOptions";
            this.cmdScanOptions.Size = new System.Drawing.Size(20, 34);
            this.cmdScanOptions.TabIndex = 8;
            this.cmdScanOptions.Click += new System.EventHandler(this.cmdScanOptions_Click);
            // 
            // cmdScan
            // 
            this.cmdScan.BackColor = System.Drawing.Color.White;
            this.cmdScan.Dock = System.Windows.Forms.DockStyle.Left;
            this.cmdScan.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(3)))), ((int)(((byte)(28)))), ((int)(((byte)(60)))));
            this.cmdScan.Location = new System.Drawing.Point(1, 1);
            this.cmdScan.Name = "cmdScan";
            this.cmdScan.Size = new System.Drawing.Size(150, 34);
            this.cmdScan.TabIndex = 7;
            this.cmdScan.Text = "Scan";
            this.cmdScan.Click += new System.EventHandler(this.cmdScan_Click);
            // 
            // pictScan
            // 
            this.pictScan.Image = ((System.Drawing.Image)(resources.GetObject("pictScan.Image")));
            this.pictScan.Location = new System.Drawing.Point(104, 104);
            this.pictScan.Name = "pictScan";
            this.pictScan.Size = new System.Drawing.Size(100, 100);
            this.pictScan.TabIndex = 0;
            this.pictScan.TabStop = false;
            this.pictScan.Click += new System.EventHandler(this.cmdScan_Click);
            // 
            // lblScanDetail
            // 
            this.lblScanDetail.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblScanDetail.AutoEllipsis = true;
            this.lblScanDetail.BackColor = System.Drawing.Color.Transparent;
            this.lblScanDetail.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(211)))), ((int)(((byte)(229)))));
            this.lblScanDetail.Location = new System.Drawing.Point(20, 346);
            this.lblScanDetail.Name = "lblScanDetail";
            this.lblScanDetail.Size = new System.Drawing.Size(544, 16);
            this.lblScanDetail.TabIndex = 4;
            this.lblScanDetail.Text = "(scanning)";
            // 
            // htmlScanResults
            // 
            this.htmlScanResults.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.htmlScanResults.AutoSize = false;
            this.htmlScanResults.BackColor = System.Drawing.Color.Transparent;
            this.htmlScanResults.BaseStylesheet = null;
            this.htmlScanResults.IsContextMenuEnabled = false;
            this.htmlScanResults.IsSelectionEnabled = false;
            this.htmlScanResults.Location = new System.Drawing.Point(24, 60);
            this.htmlScanResults.Name = "htmlScanResults";
            this.htmlScanResults.Size = new System.Drawing.Size(717, 251);
            this.htmlScanResults.TabIndex = 7;
            this.htmlScanResults.Text = "";
            this.htmlScanResults.Visible = false;
            this.htmlScanResults.ImageLoad += new System.EventHandler<Reason.rsUICtls.HtmlRenderer.Core.Entities.HtmlImageLoadEventArgs>(this.htmlScanResults_ImageLoad);
            // 
            // menuScanType
            // 
            this.menuScanType.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(3)))), ((int)(((byte)(28)))), ((int)(((byte)(60)))));
            this.menuScanType.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuScanTypeQuick,
            this.toolStripMenuItem1,
            this.menuScanTypeFull,
            this.toolStripMenuItem2,
            this.menuScanTypeCustom});
            this.menuScanType.MaximumSize = new System.Drawing.Size(170, 200);
            this.menuScanType.MinimumSize = new System.Drawing.Size(170, 0);
            this.menuScanType.Name = "menuScanType";
            this.menuScanType.ShowImageMargin = false;
            this.menuScanType.Size = new System.Drawing.Size(170, 82);
            this.menuScanType.Opening += new System.ComponentModel.CancelEventHandler(this.menuScanType_Opening);
            // 
            // menuScanTypeQuick
            // 
            this.menuScanTypeQuick.Name = "menuScanTypeQuick";
            this.menuScanTypeQuick.Size = new System.Drawing.Size(179, 22);
            this.menuScanTypeQuick.Text = "System Quick Scan";
            this.menuScanTypeQuick.TextDirection = System.Windows.Forms.ToolStripTextDirection.Horizontal;
            this.menuScanTypeQuick.Click += new System.EventHandler(this.menuScanTypeQuick_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(166, 6);
            // 
            // menuScanTypeFull
            // 
            this.menuScanTypeFull.Name = "menuScanTypeFull";
            this.menuScanTypeFull.Size = new System.Drawing.Size(179, 22);
            this.menuScanTypeFull.Text = "Full System Scan";
            this.menuScanTypeFull.Click += new System.EventHandler(this.menuScanTypeFull_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(166, 6);
            // 
            // menuScanTypeCustom
            // 
            this.menuScanTypeCustom.Name = "menuScanTypeCustom";
            this.menuScanTypeCustom.Size = new System.Drawing.Size(179, 22);
            this.menuScanTypeCustom.Text = "Custom Scan ...";
            this.menuScanTypeCustom.Click += new System.EventHandler(this.menuScanTypeCustom_Click);
            // 
            // lblScanDetectionsTitle
            // 
            this.lblScanDetectionsTitle.AutoSize = true;
            this.lblScanDetectionsTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblScanDetectionsTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(211)))), ((int)(((byte)(229)))));
            this.lblScanDetectionsTitle.Location = new System.Drawing.Point(21, 61);
            this.lblScanDetectionsTitle.Name = "lblScanDetectionsTitle";
            this.lblScanDetectionsTitle.Size = new System.Drawing.Size(46, 13);
            this.lblScanDetectionsTitle.TabIndex = 3;
            this.lblScanDetectionsTitle.Text = "Errors:";
            // 
            // lblScanStatusDetails
            // 
            this.lblScanStatusDetails.AutoEllipsis = true;
            this.lblScanStatusDetails.ForeColor = System.Drawing.Color.White;
            this.lblScanStatusDetails.Location = new System.Drawing.Point(64, 201);
            this.lblScanStatusDetails.Name = "lblScanStatusDetails";
            this.lblScanStatusDetails.Size = new System.Drawing.Size(180, 26);
            this.lblScanStatusDetails.TabIndex = 2;
            this.lblScanStatusDetails.Text = "(scanning)";
            this.lblScanStatusDetails.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblScanDetections
            // 
            this.lblScanDetections.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblScanDetections.AutoEllipsis = true;
            this.lblScanDetections.BackColor = System.Drawing.Color.Transparent;
            this.lblScanDetections.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(211)))), ((int)(((byte)(229)))));
            this.lblScanDetections.Location = new System.Drawing.Point(73, 61);
            this.lblScanDetections.Name = "lblScanDetections";
            this.lblScanDetections.Size = new System.Drawing.Size(100, 16);
            this.lblScanDetections.TabIndex = 5;
            this.lblScanDetections.Text = "0";
            // 
            // lblScanType
            // 
            this.lblScanType.AutoEllipsis = true;
            this.lblScanType.BackColor = System.Drawing.Color.Transparent;
            this.lblScanType.ForeColor = System.Drawing.Color.White;
            this.lblScanType.Location = new System.Drawing.Point(21, 23);
            this.lblScanType.Name = "lblScanType";
            this.lblScanType.Size = new System.Drawing.Size(293, 16);
            this.lblScanType.TabIndex = 6;
            this.lblScanType.Text = "Scan";
            // 
            // panelScanStatus
            // 
            this.panelScanStatus.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.panelScanStatus.BackColor = System.Drawing.Color.Transparent;
            this.panelScanStatus.Controls.Add(this.lblScanStatusDetails);
            this.panelScanStatus.Controls.Add(this.pictScanner);
            this.panelScanStatus.Controls.Add(this.lblScanStatusPercent);
            this.panelScanStatus.Location = new System.Drawing.Point(236, 35);
            this.panelScanStatus.Name = "panelScanStatus";
            this.panelScanStatus.Size = new System.Drawing.Size(308, 308);
            this.panelScanStatus.TabIndex = 15;
            this.panelScanStatus.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ctlFeature_Scan_MouseDown);
            // 
            // lblScanStatusPercent
            // 
            this.lblScanStatusPercent.AutoEllipsis = true;
            this.lblScanStatusPercent.ForeColor = System.Drawing.Color.White;
            this.lblScanStatusPercent.Location = new System.Drawing.Point(110, 225);
            this.lblScanStatusPercent.Name = "lblScanStatusPercent";
            this.lblScanStatusPercent.Size = new System.Drawing.Size(89, 18);
            this.lblScanStatusPercent.TabIndex = 3;
            this.lblScanStatusPercent.Text = "0% Complete";
            this.lblScanStatusPercent.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // panelCmdScan
            // 
            this.panelCmdScan.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.panelCmdScan.BackColor = System.Drawing.Color.Transparent;
            this.panelCmdScan.Controls.Add(this.pictScan);
            this.panelCmdScan.Location = new System.Drawing.Point(236, 35);
            this.panelCmdScan.Name = "panelCmdScan";
            this.panelCmdScan.Size = new System.Drawing.Size(308, 308);
            this.panelCmdScan.TabIndex = 16;
            this.panelCmdScan.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ctlFeature_Scan_MouseDown);
            // 
            // cmdScanPause
            // 
            this.cmdScanPause.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdScanPause.BackColor = System.Drawing.Color.White;
            this.cmdScanPause.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(63)))), ((int)(((byte)(91)))));
            this.cmdScanPause.Location = new System.Drawing.Point(589, 270);
            this.cmdScanPause.Name = "cmdScanPause";
            this.cmdScanPause.Size = new System.Drawing.Size(170, 34);
            this.cmdScanPause.TabIndex = 16;
            this.cmdScanPause.Text = "Pause Scan";
            this.cmdScanPause.Visible = false;
            this.cmdScanPause.Click += new System.EventHandler(this.cmdScanPause_Click);
            // 
            // cmdScanAgain
            // 
            this.cmdScanAgain.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdScanAgain.BackColor = System.Drawing.Color.White;
            this.cmdScanAgain.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(63)))), ((int)(((byte)(91)))));
            this.cmdScanAgain.Location = new System.Drawing.Point(589, 320);
            this.cmdScanAgain.Name = "cmdScanAgain";
            this.cmdScanAgain.Size = new System.Drawing.Size(170, 34);
            this.cmdScanAgain.TabIndex = 14;
            this.cmdScanAgain.Text = "Scan Again";
            this.cmdScanAgain.Visible = false;
            this.cmdScanAgain.Click += new System.EventHandler(this.cmdScanAgain_Click);
            // 
            // lblScanCount
            // 
            this.lblScanCount.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblScanCount.AutoEllipsis = true;
            this.lblScanCount.BackColor = System.Drawing.Color.Transparent;
            this.lblScanCount.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(211)))), ((int)(((byte)(229)))));
            this.lblScanCount.Location = new System.Drawing.Point(80, 42);
            this.lblScanCount.Name = "lblScanCount";
            this.lblScanCount.Size = new System.Drawing.Size(100, 16);
            this.lblScanCount.TabIndex = 9;
            this.lblScanCount.Text = "0";
            // 
            // lblScanCountTitle
            // 
            this.lblScanCountTitle.AutoSize = true;
            this.lblScanCountTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblScanCountTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(211)))), ((int)(((byte)(229)))));
            this.lblScanCountTitle.Location = new System.Drawing.Point(21, 42);
            this.lblScanCountTitle.Name = "lblScanCountTitle";
            this.lblScanCountTitle.Size = new System.Drawing.Size(53, 13);
            this.lblScanCountTitle.TabIndex = 8;
            this.lblScanCountTitle.Text = "Threats:";
            // 
            // lblScanCategory
            // 
            this.lblScanCategory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblScanCategory.AutoEllipsis = true;
            this.lblScanCategory.BackColor = System.Drawing.Color.Transparent;
            this.lblScanCategory.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(211)))), ((int)(((byte)(229)))));
            this.lblScanCategory.Location = new System.Drawing.Point(20, 326);
            this.lblScanCategory.Name = "lblScanCategory";
            this.lblScanCategory.Size = new System.Drawing.Size(294, 16);
            this.lblScanCategory.TabIndex = 1;
            this.lblScanCategory.Text = "Scanning";
            // 
            // ctlFeature_Scan
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.panelScan);
            this.Controls.Add(this.panelPreScan);
            this.Name = "ctlFeature_Scan";
            this.Size = new System.Drawing.Size(780, 764);
            this.Load += new System.EventHandler(this.ctlFeature_Scan_Load);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ctlFeature_Scan_MouseDown);
            this.panelScan.ResumeLayout(false);
            this.panelScan.PerformLayout();
            this.panelScanStatus.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictScanner)).EndInit();
            this.panelPreScan.ResumeLayout(false);
            this.panelPreScan.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panelCmdScan.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictScan)).EndInit();
            this.menuScanType.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #region Windows Form Designer generated code
        private System.Windows.Forms.Label lblScanDetectionsTitle;
        private System.Windows.Forms.Label lblScanDetail;
        private System.Windows.Forms.Label lblScanDetections;
        private System.Windows.Forms.Label lblScanType;
        private System.Windows.Forms.Label lblScanCountTitle;
        private System.Windows.Forms.Label lblScanCount;
        private System.Windows.Forms.Label lblScanCategory;
        private System.Windows.Forms.Label lblScanStatusDetails;
        private System.Windows.Forms.Label lblScanStatusPercent;
        private Reason.rsUICtls.PictureBox pictScan;
        private Reason.rsUICtls.Button cmdScanOptions;
        private Reason.rsUICtls.ContextMenuStrip menuScanType;
        private Reason.rsUICtls.PictureBox pictScanner;
        private Reason.rsUICtls.LinkLabel lnkScanHistory;
        private Reason.rsUICtls.LinkLabel lnkLastScan;
        private ToolStripMenuItem menuScanTypeQuick;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        /// <summary>
        /// Shares cmdCancel's location but starts hidden.
        /// </summary>
        private Reason.rsUICtls.Button cmdScanAgain;
        private Reason.rsUICtls.HtmlRenderer.HtmlLabel htmlScanResults;
        private ToolStripMenuItem menuScanTypeFull;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        /// <summary>
        /// Clicking pictScan also raises cmdScan_Click.
        /// </summary>
        private Reason.rsUICtls.Button cmdScan;
        private Reason.rsUICtls.Button cmdScanPause;
        private Reason.rsUICtls.Panel panelScan;
        private Reason.rsUICtls.Panel panelPreScan;
        /// <summary>
        /// With 1px padding, this 172x36 panel fits cmdScan (150 wide, docked left) and
        /// cmdScanOptions (filling the remaining 20).
        /// </summary>
        private Reason.rsUICtls.Panel panel1;
        private Reason.rsUICtls.Panel panelScanStatus;
        private Reason.rsUICtls.Panel panelCmdScan;
        private ToolStripMenuItem menuScanTypeCustom;
        private Reason.rsUICtls.Button cmdCancel;
        #endregion
    }
}
