/*
 * Builds the control's layout: group list, checkable item list, footer buttons, event handlers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace Reason.rsUI.Features
{
	public partial class ctlFeature_Cleanup : UserControl
	{
		/// <summary>
		/// Layout stays suspended until every child is added and configured.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlFeature_Cleanup));
			this.lnkSettings = new Reason.rsUICtls.BaseControls.LinkLabel();
			this.lnkDefaultLocations = new Reason.rsUICtls.BaseControls.LinkLabel();
			this.imageListViewGroups = new System.Windows.Forms.ImageList(this.components);
			this.panelFooter = new Reason.rsUICtls.BaseControls.Panel();
			this.cmdAnalyze = new Reason.rsUICtls.BaseControls.Button();
			this.lblProgress = new System.Windows.Forms.Label();
			this.pictLoading = new Reason.rsUICtls.BaseControls.PictureBox();
			this.cmdClean = new Reason.rsUICtls.BaseControls.Button();
			this.panelList = new Reason.rsUICtls.BaseControls.Panel();
			this.panelItems = new Reason.rsUICtls.BaseControls.Panel();
			this.lblEmpty = new System.Windows.Forms.Label();
			this.listViewItems = new Reason.rsUICtls.BaseControls.ListView();
			this.menuItems = new Reason.rsUICtls.BaseControls.ContextMenuStrip(this.components);
			this.menuItemViewDetailedResults = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemViewHelp = new System.Windows.Forms.ToolStripMenuItem();
			this.imageListView = new System.Windows.Forms.ImageList(this.components);
			this.panelHeader = new Reason.rsUICtls.BaseControls.Panel();
			this.lblAnalysis = new System.Windows.Forms.Label();
			this.lblAnalysisResults = new System.Windows.Forms.Label();
			this.panelSep = new Reason.rsUICtls.BaseControls.Panel();
			this.listViewGroups = new Reason.rsUICtls.BaseControls.ListView();
			this.lblHeaderSub = new System.Windows.Forms.Label();
			this.lblHeader = new System.Windows.Forms.Label();
			this.imagesGroups = new System.Windows.Forms.ImageList(this.components);
			this.pictureBox1 = new Reason.rsUICtls.BaseControls.PictureBox();
			this.panelFooter.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictLoading)).BeginInit();
			this.panelList.SuspendLayout();
			this.panelItems.SuspendLayout();
			this.menuItems.SuspendLayout();
			this.panelHeader.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// lnkSettings
			// 
			this.lnkSettings.ActiveLinkColor = System.Drawing.Color.FromArgb(39, 120, 230);
			this.lnkSettings.DisabledLinkColor = System.Drawing.Color.FromArgb(180, 180, 180);
			this.lnkSettings.ForeColor = System.Drawing.Color.FromArgb(39, 120, 230);
			this.lnkSettings.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.lnkSettings.LinkColor = System.Drawing.Color.FromArgb(39, 120, 230);
			this.lnkSettings.Location = new System.Drawing.Point(588, 45);
			this.lnkSettings.Name = "";
			this.lnkSettings.Size = new System.Drawing.Size(172, 20);
			this.lnkSettings.TabIndex = 4;
			this.lnkSettings.TabStop = true;
			this.lnkSettings.Text = "";
			this.lnkSettings.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lnkSettings.VisitedLinkColor = System.Drawing.Color.FromArgb(39, 120, 230);
			this.lnkSettings.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkSettings_LinkClicked);
			// 
			// lnkDefaultLocations
			// 
			this.lnkDefaultLocations.ActiveLinkColor = System.Drawing.Color.FromArgb(39, 120, 230);
			this.lnkDefaultLocations.DisabledLinkColor = System.Drawing.Color.FromArgb(180, 180, 180);
			this.lnkDefaultLocations.ForeColor = System.Drawing.Color.FromArgb(39, 120, 230);
			this.lnkDefaultLocations.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.lnkDefaultLocations.LinkColor = System.Drawing.Color.FromArgb(39, 120, 230);
			this.lnkDefaultLocations.Location = new System.Drawing.Point(20, 350);
			this.lnkDefaultLocations.Name = "";
			this.lnkDefaultLocations.Size = new System.Drawing.Size(220, 20);
			this.lnkDefaultLocations.TabIndex = 4;
			this.lnkDefaultLocations.TabStop = true;
			this.lnkDefaultLocations.Text = "";
			this.lnkDefaultLocations.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lnkDefaultLocations.VisitedLinkColor = System.Drawing.Color.FromArgb(39, 120, 230);
			this.lnkDefaultLocations.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkDefaultLocations_LinkClicked);
			// 
			// imageListViewGroups
			// 
			this.imageListViewGroups.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imageListViewGroups.ImageSize = new System.Drawing.Size(16, 18);
			this.imageListViewGroups.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// panelFooter
			// 
			this.panelFooter.BackColor = System.Drawing.Color.FromArgb(242, 244, 243);
			this.panelFooter.Controls.Add(this.cmdAnalyze);
			this.panelFooter.Controls.Add(this.lblProgress);
			this.panelFooter.Controls.Add(this.pictLoading);
			this.panelFooter.Controls.Add(this.cmdClean);
			this.panelFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelFooter.Location = new System.Drawing.Point(0, 375);
			this.panelFooter.Name = "";
			this.panelFooter.Size = new System.Drawing.Size(780, 84);
			this.panelFooter.TabIndex = 20;
			// 
			// cmdAnalyze
			// 
			this.cmdAnalyze.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.cmdAnalyze.BackColor = System.Drawing.Color.FromArgb(2, 204, 131);
			this.cmdAnalyze.ForeColor = System.Drawing.Color.White;
			this.cmdAnalyze.Location = new System.Drawing.Point(24, 25);
			this.cmdAnalyze.Name = "";
			this.cmdAnalyze.Size = new System.Drawing.Size(160, 34);
			this.cmdAnalyze.TabIndex = 16;
			this.cmdAnalyze.Text = "";
			this.cmdAnalyze.Click += new System.EventHandler(this.cmdAnalyze_Click);
			// 
			// lblProgress
			// 
			this.lblProgress.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblProgress.BackColor = System.Drawing.Color.Transparent;
			this.lblProgress.ForeColor = System.Drawing.Color.FromArgb(40, 48, 46);
			this.lblProgress.Location = new System.Drawing.Point(21, 50);
			this.lblProgress.Name = "";
			this.lblProgress.Size = new System.Drawing.Size(355, 16);
			this.lblProgress.TabIndex = 15;
			this.lblProgress.Text = "";
			this.lblProgress.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblProgress.Visible = false;
			// 
			// pictLoading
			// 
			this.pictLoading.Image = Properties.Resources.loading;
			this.pictLoading.Location = new System.Drawing.Point(24, 35);
			this.pictLoading.Name = "";
			this.pictLoading.Size = new System.Drawing.Size(354, 10);
			this.pictLoading.TabIndex = 12;
			this.pictLoading.TabStop = false;
			this.pictLoading.Visible = false;
			this.pictLoading.Paint += new System.Windows.Forms.PaintEventHandler(this.pictLoading_Paint);
			// 
			// cmdClean
			// 
			this.cmdClean.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.cmdClean.BackColor = System.Drawing.Color.FromArgb(2, 204, 131);
			this.cmdClean.Enabled = false;
			this.cmdClean.ForeColor = System.Drawing.Color.White;
			this.cmdClean.Location = new System.Drawing.Point(598, 25);
			this.cmdClean.Name = "";
			this.cmdClean.Size = new System.Drawing.Size(160, 34);
			this.cmdClean.TabIndex = 4;
			this.cmdClean.Text = "";
			this.cmdClean.Click += new System.EventHandler(this.cmdClean_Click);
			// 
			// panelList
			// 
			this.panelList.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.panelList.Controls.Add(this.panelItems);
			this.panelList.Controls.Add(this.listViewGroups);
			this.panelList.Location = new System.Drawing.Point(24, 79);
			this.panelList.Name = "";
			this.panelList.Padding = new System.Windows.Forms.Padding(1);
			this.panelList.Size = new System.Drawing.Size(734, 271);
			this.panelList.TabIndex = 21;
			// 
			// panelItems
			// 
			this.panelItems.Controls.Add(this.lblEmpty);
			this.panelItems.Controls.Add(this.listViewItems);
			this.panelItems.Controls.Add(this.panelHeader);
			this.panelItems.Controls.Add(this.panelSep);
			this.panelItems.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelItems.Location = new System.Drawing.Point(237, 1);
			this.panelItems.Name = "";
			this.panelItems.Size = new System.Drawing.Size(496, 269);
			this.panelItems.TabIndex = 26;
			// 
			// lblEmpty
			// 
			this.lblEmpty.Location = new System.Drawing.Point(95, 103);
			this.lblEmpty.Name = "";
			this.lblEmpty.Size = new System.Drawing.Size(309, 62);
			this.lblEmpty.TabIndex = 18;
			this.lblEmpty.Text = "";
			this.lblEmpty.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// listViewItems
			// 
			this.listViewItems.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.listViewItems.CheckBoxes = true;
			this.listViewItems.ColumnPadding = 0;
			this.listViewItems.ColumnWidth = -1;
			this.listViewItems.ContextMenuStrip = this.menuItems;
			this.listViewItems.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listViewItems.ForeColor = System.Drawing.Color.FromArgb(40, 48, 46);
			this.listViewItems.FullRowSelect = true;
			this.listViewItems.GroupBackColor = System.Drawing.Color.FromArgb(242, 244, 243);
			this.listViewItems.GroupForeColor = System.Drawing.Color.FromArgb(40, 48, 46);
			this.listViewItems.HeaderBackColor = System.Drawing.Color.FromArgb(239, 239, 239);
			this.listViewItems.HeaderForeColor = System.Drawing.Color.FromArgb(40, 48, 46);
			this.listViewItems.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.listViewItems.Location = new System.Drawing.Point(1, 48);
			this.listViewItems.MouseHoverSelect = false;
			this.listViewItems.MultiSelect = false;
			this.listViewItems.Name = "";
			this.listViewItems.OwnerDraw = true;
			this.listViewItems.SeparatorColor = System.Drawing.Color.FromArgb(229, 229, 229);
			this.listViewItems.ShowGroups = false;
			this.listViewItems.ShowIndentLevel = 0;
			this.listViewItems.ShowItemToolTips = false;
			this.listViewItems.ShowSelection = true;
			this.listViewItems.Size = new System.Drawing.Size(495, 221);
			this.listViewItems.SmallImageList = this.imageListView;
			this.listViewItems.TabIndex = 26;
			this.listViewItems.UseCompatibleStateImageBehavior = false;
			this.listViewItems.View = System.Windows.Forms.View.Details;
			this.listViewItems.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.listViewItems_DrawItem);
			this.listViewItems.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(this.DrawItem);
			this.listViewItems.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.listViewItems_ItemCheck);
			this.listViewItems.Leave += new System.EventHandler(this.listViewItems_Leave);
			this.listViewItems.MouseClick += new System.Windows.Forms.MouseEventHandler(this.listViewItems_MouseClick);
			this.listViewItems.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listViewItems_MouseDown);
			this.listViewItems.MouseMove += new System.Windows.Forms.MouseEventHandler(this.listViewItems_MouseMove);
			this.listViewItems.MouseUp += new System.Windows.Forms.MouseEventHandler(this.listViewItems_MouseUp);
			// 
			// menuItems
			// 
			this.menuItems.ForeColor = System.Drawing.Color.FromArgb(40, 48, 46);
			this.menuItems.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.menuItemViewDetailedResults,
				this.menuItemViewHelp});
			this.menuItems.Name = "";
			this.menuItems.ShowImageMargin = false;
			this.menuItems.Size = new System.Drawing.Size(120, 48);
			this.menuItems.Opening += new System.ComponentModel.CancelEventHandler(this.menuItems_Opening);
			// 
			// menuItemViewDetailedResults
			// 
			this.menuItemViewDetailedResults.Name = "";
			this.menuItemViewDetailedResults.Size = new System.Drawing.Size(119, 22);
			this.menuItemViewDetailedResults.Text = "";
			this.menuItemViewDetailedResults.Click += new System.EventHandler(this.menuItemViewDetailedResults_Click);
			// 
			// menuItemViewHelp
			// 
			this.menuItemViewHelp.Name = "";
			this.menuItemViewHelp.Size = new System.Drawing.Size(119, 22);
			this.menuItemViewHelp.Text = "";
			this.menuItemViewHelp.Click += new System.EventHandler(this.menuItemViewHelp_Click);
			// 
			// imageListView
			// 
			this.imageListView.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imageListView.ImageSize = new System.Drawing.Size(16, 24);
			this.imageListView.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// panelHeader
			// 
			this.panelHeader.Controls.Add(this.lblAnalysis);
			this.panelHeader.Controls.Add(this.lblAnalysisResults);
			this.panelHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelHeader.Location = new System.Drawing.Point(1, 0);
			this.panelHeader.Name = "";
			this.panelHeader.Size = new System.Drawing.Size(495, 48);
			this.panelHeader.TabIndex = 25;
			this.panelHeader.Paint += new System.Windows.Forms.PaintEventHandler(this.ListviewItems_Paint);
			// 
			// lblAnalysis
			// 
			this.lblAnalysis.AutoSize = true;
			this.lblAnalysis.Font = new System.Drawing.Font("", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblAnalysis.ForeColor = System.Drawing.Color.Black;
			this.lblAnalysis.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblAnalysis.Location = new System.Drawing.Point(9, 7);
			this.lblAnalysis.Name = "";
			this.lblAnalysis.Size = new System.Drawing.Size(77, 13);
			this.lblAnalysis.TabIndex = 25;
			this.lblAnalysis.Text = "";
			// 
			// lblAnalysisResults
			// 
			this.lblAnalysisResults.AutoSize = true;
			this.lblAnalysisResults.Font = new System.Drawing.Font("", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblAnalysisResults.ForeColor = System.Drawing.Color.FromArgb(104, 110, 108);
			this.lblAnalysisResults.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblAnalysisResults.Location = new System.Drawing.Point(9, 25);
			this.lblAnalysisResults.Name = "";
			this.lblAnalysisResults.Size = new System.Drawing.Size(64, 13);
			this.lblAnalysisResults.TabIndex = 24;
			this.lblAnalysisResults.Text = "";
			// 
			// panelSep
			// 
			this.panelSep.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelSep.Location = new System.Drawing.Point(0, 0);
			this.panelSep.Name = "";
			this.panelSep.Size = new System.Drawing.Size(1, 269);
			this.panelSep.TabIndex = 19;
			// 
			// listViewGroups
			// 
			this.listViewGroups.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.listViewGroups.CheckBoxes = true;
			this.listViewGroups.ColumnPadding = 0;
			this.listViewGroups.ColumnWidth = -1;
			this.listViewGroups.Dock = System.Windows.Forms.DockStyle.Left;
			this.listViewGroups.ForeColor = System.Drawing.Color.FromArgb(40, 48, 46);
			this.listViewGroups.FullRowSelect = true;
			this.listViewGroups.GroupBackColor = System.Drawing.Color.FromArgb(242, 244, 243);
			this.listViewGroups.GroupForeColor = System.Drawing.Color.FromArgb(40, 48, 46);
			this.listViewGroups.HeaderBackColor = System.Drawing.Color.FromArgb(239, 239, 239);
			this.listViewGroups.HeaderForeColor = System.Drawing.Color.FromArgb(40, 48, 46);
			this.listViewGroups.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.listViewGroups.Location = new System.Drawing.Point(1, 1);
			this.listViewGroups.MouseHoverSelect = false;
			this.listViewGroups.MultiSelect = false;
			this.listViewGroups.Name = "";
			this.listViewGroups.OwnerDraw = true;
			this.listViewGroups.SeparatorColor = System.Drawing.Color.FromArgb(229, 229, 229);
			this.listViewGroups.ShowGroups = false;
			this.listViewGroups.ShowIndentLevel = 0;
			this.listViewGroups.ShowItemToolTips = false;
			this.listViewGroups.ShowSelection = true;
			this.listViewGroups.Size = new System.Drawing.Size(236, 269);
			this.listViewGroups.SmallImageList = this.imageListViewGroups;
			this.listViewGroups.TabIndex = 5;
			this.listViewGroups.UseCompatibleStateImageBehavior = false;
			this.listViewGroups.View = System.Windows.Forms.View.Details;
			this.listViewGroups.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.listViewGroups_DrawItem);
			this.listViewGroups.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(this.listViewGroups_DrawSubItem);
			this.listViewGroups.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.listViewGroups_ItemCheck);
			this.listViewGroups.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.listViewGroups_ItemChecked);
			this.listViewGroups.MouseClick += new System.Windows.Forms.MouseEventHandler(this.listViewGroups_MouseDown);
			// 
			// lblHeaderSub
			// 
			this.lblHeaderSub.AutoSize = true;
			this.lblHeaderSub.Location = new System.Drawing.Point(68, 48);
			this.lblHeaderSub.Name = "";
			this.lblHeaderSub.Size = new System.Drawing.Size(344, 13);
			this.lblHeaderSub.TabIndex = 23;
			this.lblHeaderSub.Text = "";
			// 
			// lblHeader
			// 
			this.lblHeader.AutoSize = true;
			this.lblHeader.Font = new System.Drawing.Font("", 15.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblHeader.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblHeader.Location = new System.Drawing.Point(65, 20);
			this.lblHeader.Name = "";
			this.lblHeader.Size = new System.Drawing.Size(103, 30);
			this.lblHeader.TabIndex = 22;
			this.lblHeader.Text = "";
			// 
			// imagesGroups
			// 
			for (int i = 0; i < 14; i++) this.imagesGroups.Images.Add((System.Drawing.Image)resources.GetObject("imagesGroups.Image" + i));
			this.imagesGroups.TransparentColor = System.Drawing.Color.Transparent;
			this.imagesGroups.Images.SetKeyName(0, "");
			this.imagesGroups.Images.SetKeyName(1, "");
			this.imagesGroups.Images.SetKeyName(2, "");
			this.imagesGroups.Images.SetKeyName(3, "");
			this.imagesGroups.Images.SetKeyName(4, "");
			this.imagesGroups.Images.SetKeyName(5, "");
			this.imagesGroups.Images.SetKeyName(6, "");
			this.imagesGroups.Images.SetKeyName(7, "");
			this.imagesGroups.Images.SetKeyName(8, "");
			this.imagesGroups.Images.SetKeyName(9, "");
			this.imagesGroups.Images.SetKeyName(10, "");
			this.imagesGroups.Images.SetKeyName(11, "");
			this.imagesGroups.Images.SetKeyName(12, "");
			this.imagesGroups.Images.SetKeyName(13, "");
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = Properties.Resources.cleanup;
			this.pictureBox1.Location = new System.Drawing.Point(24, 26);
			this.pictureBox1.Name = "";
			this.pictureBox1.Size = new System.Drawing.Size(37, 36);
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			// 
			// ctlFeature_Cleanup
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.lblHeaderSub);
			this.Controls.Add(this.lblHeader);
			this.Controls.Add(this.panelList);
			this.Controls.Add(this.panelFooter);
			this.Controls.Add(this.lnkSettings);
			this.Controls.Add(this.lnkDefaultLocations);
			this.Controls.Add(this.pictureBox1);
			this.Name = "";
			this.Size = new System.Drawing.Size(780, 459);
			this.Load += new System.EventHandler(this.ctlFeature_Cleanup_Load);
			this.panelFooter.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictLoading)).EndInit();
			this.panelList.ResumeLayout(false);
			this.panelItems.ResumeLayout(false);
			this.menuItems.ResumeLayout(false);
			this.panelHeader.ResumeLayout(false);
			this.panelHeader.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
