/*
 * Builds the control's layout: a header, a checkbox list with a context menu and loading image,
 * and a footer with a remove button, then wires their events.
 */
using Reason.rsUICtls.BaseControls;
using Reason.rsUICtls.CommonControls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Reason.rsEngine;
using Reason.rsUtils;

namespace Reason.rsUI.Features
{
    internal partial class ctlFeature_Startups : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Layout stays suspended while children are configured, so docking is computed once when
        /// resumed at the end.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlFeature_Startups));
            this.panelMain = new Reason.rsUICtls.BaseControls.Panel();
            this.panelList = new Reason.rsUICtls.BaseControls.Panel();
            this.pictLoading = new Reason.rsUICtls.BaseControls.PictureBox();
            this.listViewItems = new Reason.rsUICtls.BaseControls.ListView();
            this.menuItems = new Reason.rsUICtls.BaseControls.ContextMenuStrip(this.components);
            this.menuItemEnable = new System.Windows.Forms.ToolStripMenuItem();
            this.menutItemDetails = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.menutItemOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemProperties = new System.Windows.Forms.ToolStripMenuItem();
            this.imageListView = new System.Windows.Forms.ImageList(this.components);
            this.panelListHeader = new Reason.rsUICtls.BaseControls.Panel();
            this.lblListHeaderFile = new System.Windows.Forms.Label();
            this.lblListHeaderDetails = new System.Windows.Forms.Label();
            this.lblListHeaderRisk = new System.Windows.Forms.Label();
            this.panelHeader = new Reason.rsUICtls.BaseControls.Panel();
            this.pictureBox1 = new Reason.rsUICtls.BaseControls.PictureBox();
            this.toggleShowWindows = new Reason.rsUICtls.BaseControls.Toggle();
            this.lblSubHeader = new System.Windows.Forms.Label();
            this.help = new Reason.rsUICtls.CommonControls.Help();
            this.lblHeader = new System.Windows.Forms.Label();
            this.panelFooter = new Reason.rsUICtls.BaseControls.Panel();
            this.loadingRemove = new Reason.rsUICtls.BaseControls.PictureBox();
            this.progressBar = new Reason.rsUICtls.BaseControls.ProgressBar();
            this.panelDetails = new Reason.rsUICtls.BaseControls.Panel();
            this.htmlDetails = new Reason.rsUICtls.HtmlRenderer.HtmlLabel();
            this.pictDetails = new Reason.rsUICtls.BaseControls.PictureBox();
            this.lblProgress = new System.Windows.Forms.Label();
            this.cmdRemove = new Reason.rsUICtls.BaseControls.Button();
            this.imageListIcons = new System.Windows.Forms.ImageList(this.components);
            this.lblLoading = new System.Windows.Forms.Label();
            this.panelMain.SuspendLayout();
            this.panelList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictLoading)).BeginInit();
            this.menuItems.SuspendLayout();
            this.panelListHeader.SuspendLayout();
            this.panelHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panelFooter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.loadingRemove)).BeginInit();
            this.panelDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictDetails)).BeginInit();
            this.SuspendLayout();
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.panelList);
            this.panelMain.Controls.Add(this.panelHeader);
            this.panelMain.Controls.Add(this.panelFooter);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(0, 0);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(610, 459);
            this.panelMain.TabIndex = 4;
            // 
            // panelList
            // 
            this.panelList.Controls.Add(this.lblLoading);
            this.panelList.Controls.Add(this.pictLoading);
            this.panelList.Controls.Add(this.listViewItems);
            this.panelList.Controls.Add(this.panelListHeader);
            this.panelList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelList.Location = new System.Drawing.Point(0, 86);
            this.panelList.Name = "panelList";
            this.panelList.Size = new System.Drawing.Size(610, 293);
            this.panelList.TabIndex = 11;
            // 
            // pictLoading
            // 
            this.pictLoading.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pictLoading.Image = global::Reason.rsUI.Properties.Resources.loading;
            this.pictLoading.Location = new System.Drawing.Point(270, 147);
            this.pictLoading.Name = "pictLoading";
            this.pictLoading.Size = new System.Drawing.Size(70, 30);
            this.pictLoading.TabIndex = 58;
            this.pictLoading.TabStop = false;
            // 
            // listViewItems
            // 
            this.listViewItems.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listViewItems.CheckBoxes = true;
            this.listViewItems.ColumnIndexCheckBox = 0;
            this.listViewItems.ColumnIndexSort = -1;
            this.listViewItems.ContextMenuStrip = this.menuItems;
            this.listViewItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewItems.ForeColor = System.Drawing.Color.FromArgb(40, 48, 46);
            this.listViewItems.FullRowSelect = true;
            this.listViewItems.HeaderBackColor = System.Drawing.Color.FromArgb(242, 244, 243);
            this.listViewItems.HeaderForeColor = System.Drawing.Color.FromArgb(40, 48, 46);
            this.listViewItems.HeaderHoverBackColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.listViewItems.HeaderHoverForeColor = System.Drawing.Color.FromArgb(40, 48, 46);
            this.listViewItems.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewItems.Location = new System.Drawing.Point(0, 50);
            this.listViewItems.HideSelection = false;
            this.listViewItems.MultiSelect = false;
            this.listViewItems.Name = "listViewItems";
            this.listViewItems.OwnerDraw = true;
            this.listViewItems.SelectedBackColor = System.Drawing.Color.FromArgb(229, 229, 229);
            this.listViewItems.ShowGroups = false;
            this.listViewItems.ShowItemIndent = 0;
            this.listViewItems.ShowItemToolTips = false;
            this.listViewItems.ShowSortArrow = true;
            this.listViewItems.Size = new System.Drawing.Size(610, 243);
            this.listViewItems.SmallImageList = this.imageListView;
            this.listViewItems.TabIndex = 0;
            this.listViewItems.UseCompatibleStateImageBehavior = false;
            this.listViewItems.View = System.Windows.Forms.View.Details;
            this.listViewItems.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.listViewItems_DrawItem);
            this.listViewItems.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(this.listViewItems_DrawSubItem);
            this.listViewItems.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.listViewItems_ItemCheck);
            this.listViewItems.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.listViewItems_ItemChecked);
            this.listViewItems.Leave += new System.EventHandler(this.listViewItems_Leave);
            this.listViewItems.MouseClick += new System.Windows.Forms.MouseEventHandler(this.listViewItems_MouseClick);
            this.listViewItems.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listViewItems_MouseDoubleClick);
            this.listViewItems.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listViewItems_MouseDown);
            this.listViewItems.MouseMove += new System.Windows.Forms.MouseEventHandler(this.listViewItems_MouseMove);
            // 
            // menuItems
            // 
            this.menuItems.BackColor = System.Drawing.Color.White;
            this.menuItems.ForeColor = System.Drawing.Color.FromArgb(40, 48, 46);
            this.menuItems.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemEnable,
            this.menutItemDetails,
            this.toolStripMenuItem1,
            this.menutItemOpen,
            this.menuItemProperties});
            this.menuItems.Name = "menuItems";
            this.menuItems.ShowImageMargin = false;
            this.menuItems.Size = new System.Drawing.Size(186, 98);
            this.menuItems.Opening += new System.ComponentModel.CancelEventHandler(this.menuItems_Opening);
            // 
            // menuItemEnable
            // 
            this.menuItemEnable.Name = "menuItemEnable";
            this.menuItemEnable.Size = new System.Drawing.Size(185, 22);
            this.menuItemEnable.Text = global::Reason.rsUI.Properties.Resources._Startups_DISABLE;
            this.menuItemEnable.Visible = false;
            this.menuItemEnable.Click += new System.EventHandler(this.menuItemEnable_Click);
            // 
            // menutItemDetails
            // 
            this.menutItemDetails.Name = "menutItemDetails";
            this.menutItemDetails.Size = new System.Drawing.Size(185, 22);
            this.menutItemDetails.Text = global::Reason.rsUI.Properties.Resources.__Menu_DETAILS;
            this.menutItemDetails.Click += new System.EventHandler(this.risklevelToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(182, 6);
            // 
            // menutItemOpen
            // 
            this.menutItemOpen.Name = "menutItemOpen";
            this.menutItemOpen.Size = new System.Drawing.Size(185, 22);
            this.menutItemOpen.Text = global::Reason.rsUI.Properties.Resources._Menu_OPEN;
            this.menutItemOpen.Click += new System.EventHandler(this.cmenuOpenfolder_Click);
            // 
            // menuItemProperties
            // 
            this.menuItemProperties.Name = "menuItemProperties";
            this.menuItemProperties.Size = new System.Drawing.Size(185, 22);
            this.menuItemProperties.Text = global::Reason.rsUI.Properties.Resources._Menu_PROPERTIES;
            this.menuItemProperties.Click += new System.EventHandler(this.cmenuProperties_Click);
            // 
            // imageListView
            // 
            this.imageListView.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageListView.ImageSize = new System.Drawing.Size(16, 38);
            this.imageListView.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // panelListHeader
            // 
            this.panelListHeader.Controls.Add(this.lblListHeaderFile);
            this.panelListHeader.Controls.Add(this.lblListHeaderDetails);
            this.panelListHeader.Controls.Add(this.lblListHeaderRisk);
            this.panelListHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelListHeader.Location = new System.Drawing.Point(0, 0);
            this.panelListHeader.Name = "panelListHeader";
            this.panelListHeader.Size = new System.Drawing.Size(610, 50);
            this.panelListHeader.TabIndex = 4;
            // 
            // lblListHeaderFile
            // 
            this.lblListHeaderFile.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblListHeaderFile.BackColor = System.Drawing.Color.Transparent;
            this.lblListHeaderFile.ForeColor = System.Drawing.Color.FromArgb(40, 48, 46);
            this.lblListHeaderFile.Location = new System.Drawing.Point(336, 16);
            this.lblListHeaderFile.Name = "lblListHeaderFile";
            this.lblListHeaderFile.Size = new System.Drawing.Size(108, 16);
            this.lblListHeaderFile.TabIndex = 10;
            this.lblListHeaderFile.Text = global::Reason.rsUI.Properties.Resources._Startups_FILE_NAME;
            this.lblListHeaderFile.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblListHeaderDetails
            // 
            this.lblListHeaderDetails.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblListHeaderDetails.BackColor = System.Drawing.Color.Transparent;
            this.lblListHeaderDetails.ForeColor = System.Drawing.Color.FromArgb(40, 48, 46);
            this.lblListHeaderDetails.Location = new System.Drawing.Point(28, 17);
            this.lblListHeaderDetails.Name = "lblListHeaderDetails";
            this.lblListHeaderDetails.Size = new System.Drawing.Size(226, 16);
            this.lblListHeaderDetails.TabIndex = 9;
            this.lblListHeaderDetails.Text = global::Reason.rsUI.Properties.Resources._Startups_NAME;
            this.lblListHeaderDetails.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblListHeaderRisk
            // 
            this.lblListHeaderRisk.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblListHeaderRisk.BackColor = System.Drawing.Color.Transparent;
            this.lblListHeaderRisk.ForeColor = System.Drawing.Color.FromArgb(40, 48, 46);
            this.lblListHeaderRisk.Location = new System.Drawing.Point(491, 17);
            this.lblListHeaderRisk.Name = "lblListHeaderRisk";
            this.lblListHeaderRisk.Size = new System.Drawing.Size(96, 16);
            this.lblListHeaderRisk.TabIndex = 6;
            this.lblListHeaderRisk.Text = global::Reason.rsUI.Properties.Resources._Startups_RISK;
            this.lblListHeaderRisk.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelHeader
            // 
            this.panelHeader.BackColor = System.Drawing.Color.FromArgb(246, 247, 246);
            this.panelHeader.Controls.Add(this.pictureBox1);
            this.panelHeader.Controls.Add(this.toggleShowWindows);
            this.panelHeader.Controls.Add(this.lblSubHeader);
            this.panelHeader.Controls.Add(this.help);
            this.panelHeader.Controls.Add(this.lblHeader);
            this.panelHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelHeader.Location = new System.Drawing.Point(0, 0);
            this.panelHeader.Name = "panelHeader";
            this.panelHeader.Size = new System.Drawing.Size(610, 86);
            this.panelHeader.TabIndex = 26;
            this.panelHeader.Paint += new System.Windows.Forms.PaintEventHandler(this.panelHeader_Paint);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = (System.Drawing.Image)(resources.GetObject("pictureBox1.Image"));
            this.pictureBox1.Location = new System.Drawing.Point(28, 24);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(38, 38);
            this.pictureBox1.TabIndex = 60;
            this.pictureBox1.TabStop = false;
            // 
            // toggleShowWindows
            // 
            this.toggleShowWindows.AutoSize = true;
            this.toggleShowWindows.Location = new System.Drawing.Point(508, 47);
            this.toggleShowWindows.MinimumSize = new System.Drawing.Size(0, 22);
            this.toggleShowWindows.Name = "toggleShowWindows";
            this.toggleShowWindows.Size = new System.Drawing.Size(85, 22);
            this.toggleShowWindows.TabIndex = 54;
            this.toggleShowWindows.Text = global::Reason.rsUI.Properties.Resources._Startups_TOGGLE;
            this.toggleShowWindows.ToggleState = true;
            this.toggleShowWindows.Visible = false;
            this.toggleShowWindows.ToggleStateChanged += new System.EventHandler(this.toggleShowWindows_ToggleStateChanged);
            // 
            // lblSubHeader
            // 
            this.lblSubHeader.AutoSize = true;
            this.lblSubHeader.BackColor = System.Drawing.Color.Transparent;
            this.lblSubHeader.Location = new System.Drawing.Point(72, 49);
            this.lblSubHeader.Name = "lblSubHeader";
            this.lblSubHeader.Size = new System.Drawing.Size(347, 13);
            this.lblSubHeader.TabIndex = 1;
            this.lblSubHeader.Text = global::Reason.rsUI.Properties.Resources._Startups_SUBHEADER;
            // 
            // help
            // 
            this.help.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.help.BackColor = System.Drawing.Color.White;
            this.help.BackgroundImage = (System.Drawing.Image)(resources.GetObject("help.Image"));
            this.help.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.help.Location = new System.Drawing.Point(559, 20);
            this.help.Name = "help";
            this.help.Size = new System.Drawing.Size(28, 28);
            this.help.TabIndex = 53;
            this.help.Click += new System.EventHandler(this.help_Click);
            // 
            // lblHeader
            // 
            this.lblHeader.AutoSize = true;
            this.lblHeader.BackColor = System.Drawing.Color.Transparent;
            this.lblHeader.Font = global::Reason.rsUI.Properties.Resources.Font_Dark;
            this.lblHeader.ForeColor = System.Drawing.Color.Black;
            this.lblHeader.Location = new System.Drawing.Point(69, 20);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(46, 13);
            this.lblHeader.TabIndex = 0;
            this.lblHeader.Text = global::Reason.rsUI.Properties.Resources._Startups_HEADER;
            // 
            // panelFooter
            // 
            this.panelFooter.BackColor = System.Drawing.Color.White;
            this.panelFooter.Controls.Add(this.loadingRemove);
            this.panelFooter.Controls.Add(this.progressBar);
            this.panelFooter.Controls.Add(this.panelDetails);
            this.panelFooter.Controls.Add(this.lblProgress);
            this.panelFooter.Controls.Add(this.cmdRemove);
            this.panelFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelFooter.Location = new System.Drawing.Point(0, 379);
            this.panelFooter.Name = "panelFooter";
            this.panelFooter.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.panelFooter.Size = new System.Drawing.Size(610, 80);
            this.panelFooter.TabIndex = 19;
            this.panelFooter.Paint += new System.Windows.Forms.PaintEventHandler(this.panelFooter_Paint);
            // 
            // loadingRemove
            // 
            this.loadingRemove.BackColor = System.Drawing.Color.Transparent;
            this.loadingRemove.Image = global::Reason.rsUI.Properties.Resources.loading;
            this.loadingRemove.Location = new System.Drawing.Point(482, 25);
            this.loadingRemove.Name = "loadingRemove";
            this.loadingRemove.Size = new System.Drawing.Size(70, 30);
            this.loadingRemove.TabIndex = 21;
            this.loadingRemove.TabStop = false;
            this.loadingRemove.Visible = false;
            // 
            // progressBar
            // 
            this.progressBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.progressBar.Location = new System.Drawing.Point(0, 1);
            this.progressBar.Name = "progressBar";
            this.progressBar.PercentageAlpha = 0;
            this.progressBar.Size = new System.Drawing.Size(610, 4);
            this.progressBar.TabIndex = 17;
            this.progressBar.Visible = false;
            // 
            // panelDetails
            // 
            this.panelDetails.Controls.Add(this.htmlDetails);
            this.panelDetails.Controls.Add(this.pictDetails);
            this.panelDetails.Location = new System.Drawing.Point(30, 13);
            this.panelDetails.Name = "panelDetails";
            this.panelDetails.Size = new System.Drawing.Size(398, 60);
            this.panelDetails.TabIndex = 16;
            this.panelDetails.Visible = false;
            // 
            // htmlDetails
            // 
            this.htmlDetails.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.htmlDetails.AutoSize = false;
            this.htmlDetails.BackColor = System.Drawing.Color.Transparent;
            this.htmlDetails.BaseStylesheet = null;
            this.htmlDetails.IsContextMenuEnabled = false;
            this.htmlDetails.IsSelectionEnabled = false;
            this.htmlDetails.Location = new System.Drawing.Point(43, 0);
            this.htmlDetails.Name = "htmlDetails";
            this.htmlDetails.Size = new System.Drawing.Size(347, 57);
            this.htmlDetails.TabIndex = 28;
            this.htmlDetails.Text = "htmLabel2";
            // 
            // pictDetails
            // 
            this.pictDetails.Location = new System.Drawing.Point(0, 0);
            this.pictDetails.Name = "pictDetails";
            this.pictDetails.Size = new System.Drawing.Size(32, 32);
            this.pictDetails.TabIndex = 27;
            this.pictDetails.TabStop = false;
            // 
            // lblProgress
            // 
            this.lblProgress.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblProgress.BackColor = System.Drawing.Color.Transparent;
            this.lblProgress.ForeColor = System.Drawing.Color.FromArgb(40, 48, 46);
            this.lblProgress.Location = new System.Drawing.Point(28, 32);
            this.lblProgress.Name = "lblProgress";
            this.lblProgress.Size = new System.Drawing.Size(378, 16);
            this.lblProgress.TabIndex = 15;
            this.lblProgress.Text = global::Reason.rsUI.Properties.Resources._Startups_FOOTER;
            this.lblProgress.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblProgress.Visible = false;
            // 
            // cmdRemove
            // 
            this.cmdRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdRemove.BackColor = System.Drawing.Color.FromArgb(29, 116, 225);
            this.cmdRemove.ForeColor = System.Drawing.Color.White;
            this.cmdRemove.Location = new System.Drawing.Point(447, 23);
            this.cmdRemove.Name = "cmdRemove";
            this.cmdRemove.Size = new System.Drawing.Size(140, 34);
            this.cmdRemove.TabIndex = 4;
            this.cmdRemove.Text = global::Reason.rsUI.Properties.Resources._Startups_DISABLE;
            this.cmdRemove.Click += new System.EventHandler(this.cmdRemove_Click);
            // 
            // imageListIcons
            // 
            this.imageListIcons.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageListIcons.ImageSize = new System.Drawing.Size(32, 32);
            this.imageListIcons.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // lblLoading
            // 
            this.lblLoading.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblLoading.BackColor = System.Drawing.Color.Transparent;
            this.lblLoading.ForeColor = System.Drawing.Color.FromArgb(40, 48, 46);
            this.lblLoading.Location = new System.Drawing.Point(213, 180);
            this.lblLoading.Name = "lblLoading";
            this.lblLoading.Size = new System.Drawing.Size(184, 25);
            this.lblLoading.TabIndex = 59;
            this.lblLoading.Text = "[Loading]";
            this.lblLoading.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Feature_Startups
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panelMain);
            this.Name = "Feature_Startups";
            this.Size = new System.Drawing.Size(610, 459);
            this.Load += new System.EventHandler(this.ctlFeature_Startups_Load);
            this.panelMain.ResumeLayout(false);
            this.panelList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictLoading)).EndInit();
            this.menuItems.ResumeLayout(false);
            this.panelListHeader.ResumeLayout(false);
            this.panelHeader.ResumeLayout(false);
            this.panelHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panelFooter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.loadingRemove)).EndInit();
            this.panelDetails.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictDetails)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
