namespace Reason.rsUI.Features
{
    internal partial class ctlFeature_Programs : System.Windows.Forms.UserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        // Dispose is in ctlFeature_Programs.cs.

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlFeature_Programs));
            panelHeader = new Reason.rsUICtls.BaseControls.Panel();
            pictureBox1 = new Reason.rsUICtls.BaseControls.PictureBox();
            help = new Reason.rsUICtls.CommonControls.Help();
            lblSubHeader = new System.Windows.Forms.Label();
            lblHeader = new System.Windows.Forms.Label();
            listViewItems = new Reason.rsUICtls.BaseControls.ListView();
            menuItems = new Reason.rsUICtls.BaseControls.ContextMenuStrip(components);
            menuItemUninstall = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            menuItemDetails = new System.Windows.Forms.ToolStripMenuItem();
            menuItemViewLocation = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            menuItemRefresh = new System.Windows.Forms.ToolStripMenuItem();
            imageListView = new System.Windows.Forms.ImageList(components);
            panelListHeader = new Reason.rsUICtls.BaseControls.Panel();
            lblListHeaderRisk = new System.Windows.Forms.Label();
            lblListHeaderName = new System.Windows.Forms.Label();
            lblListHeaderPublisher = new System.Windows.Forms.Label();
            cmdRemove = new Reason.rsUICtls.BaseControls.Button();
            panelFooter = new Reason.rsUICtls.BaseControls.Panel();
            progressBar = new Reason.rsUICtls.BaseControls.ProgressBar();
            panelDetails = new Reason.rsUICtls.BaseControls.Panel();
            htmlDetails = new Reason.rsUICtls.HtmlRenderer.HtmlLabel();
            pictDetails = new Reason.rsUICtls.BaseControls.PictureBox();
            lblProgress = new System.Windows.Forms.Label();
            imageListIcons = new System.Windows.Forms.ImageList(components);
            panelList = new Reason.rsUICtls.BaseControls.Panel();
            pictLoading = new Reason.rsUICtls.BaseControls.PictureBox();
            lblLoading = new System.Windows.Forms.Label();
            panelHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
            menuItems.SuspendLayout();
            panelListHeader.SuspendLayout();
            panelFooter.SuspendLayout();
            panelDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pictDetails).BeginInit();
            panelList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pictLoading).BeginInit();
            this.SuspendLayout();
            // 
            // panelHeader
            // 
            panelHeader.BackColor = System.Drawing.Color.FromArgb(246, 247, 246);
            panelHeader.Controls.Add(pictureBox1);
            panelHeader.Controls.Add(help);
            panelHeader.Controls.Add(lblSubHeader);
            panelHeader.Controls.Add(lblHeader);
            panelHeader.Dock = System.Windows.Forms.DockStyle.Top;
            panelHeader.Location = new System.Drawing.Point(0, 0);
            panelHeader.Name = "panelHeader";
            panelHeader.Size = new System.Drawing.Size(610, 86);
            panelHeader.TabIndex = 25;
            panelHeader.Paint += panelHeader_Paint;
            // 
            // pictureBox1
            // 
            pictureBox1.Image = (System.Drawing.Image)resources.GetObject("pictureBox1.Image");
            pictureBox1.Location = new System.Drawing.Point(29, 24);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new System.Drawing.Size(34, 40);
            pictureBox1.TabIndex = 54;
            pictureBox1.TabStop = false;
            // 
            // help
            // 
            help.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            help.BackColor = System.Drawing.Color.White;
            help.BackgroundImage = (System.Drawing.Image)resources.GetObject("help.BackgroundImage");
            help.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            help.Location = new System.Drawing.Point(559, 20);
            help.Name = "help";
            help.Size = new System.Drawing.Size(28, 28);
            help.TabIndex = 53;
            help.Click += help_Click;
            // 
            // lblSubHeader
            // 
            lblSubHeader.AutoSize = true;
            lblSubHeader.BackColor = System.Drawing.Color.Transparent;
            lblSubHeader.Location = new System.Drawing.Point(72, 49);
            lblSubHeader.Name = "lblSubHeader";
            lblSubHeader.Size = new System.Drawing.Size(347, 13);
            lblSubHeader.TabIndex = 1;
            lblSubHeader.Text = "Filter out unneeded programs that are slowing down your system.";
            // 
            // lblHeader
            // 
            lblHeader.AutoSize = true;
            lblHeader.BackColor = System.Drawing.Color.Transparent;
            lblHeader.Font = System.Drawing.SystemFonts.CaptionFont;
            lblHeader.ForeColor = System.Drawing.Color.Black;
            lblHeader.Location = new System.Drawing.Point(69, 20);
            lblHeader.Name = "lblHeader";
            lblHeader.Size = new System.Drawing.Size(56, 13);
            lblHeader.TabIndex = 0;
            lblHeader.Text = "label1";
            // 
            // listViewItems
            // 
            listViewItems.BorderStyle = System.Windows.Forms.BorderStyle.None;
            listViewItems.CheckBoxes = true;
            listViewItems.ColumnPadding = 0;
            listViewItems.ColumnIndexSort = -1;
            listViewItems.ContextMenuStrip = menuItems;
            listViewItems.Dock = System.Windows.Forms.DockStyle.Fill;
            listViewItems.ForeColor = System.Drawing.Color.FromArgb(40, 48, 46);
            listViewItems.FullRowSelect = true;
            listViewItems.SeparatorColor = System.Drawing.Color.FromArgb(242, 244, 243);
            listViewItems.HeaderBackColor = System.Drawing.Color.FromArgb(40, 48, 46);
            listViewItems.HeaderForeColor = System.Drawing.Color.FromArgb(239, 239, 239);
            listViewItems.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            listViewItems.Location = new System.Drawing.Point(0, 50);
            listViewItems.MouseHoverSelect = false;
            listViewItems.MultiSelect = false;
            listViewItems.Name = "listViewItems";
            listViewItems.OwnerDraw = true;
            listViewItems.BackColor = System.Drawing.Color.FromArgb(229, 229, 229);
            listViewItems.ShowGroups = false;
            listViewItems.ShowItemToolTips = true;
            listViewItems.Size = new System.Drawing.Size(610, 243);
            listViewItems.SmallImageList = imageListView;
            listViewItems.TabIndex = 0;
            listViewItems.UseCompatibleStateImageBehavior = false;
            listViewItems.View = System.Windows.Forms.View.Details;
            listViewItems.DrawItem += listViewItems_DrawItem;
            listViewItems.DrawSubItem += listViewItems_DrawSubItem;
            listViewItems.ItemActivate += listViewItems_SelectionChanged;
            listViewItems.SelectedIndexChanged += listViewItems_SelectedIndexChanged;
            listViewItems.MouseUp += listViewItems_MouseUp;
            // 
            // menuItems
            // 
            menuItems.BackColor = System.Drawing.Color.White;
            menuItems.ForeColor = System.Drawing.Color.FromArgb(40, 48, 46);
            menuItems.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            menuItemUninstall,
            toolStripMenuItem1,
            menuItemDetails,
            menuItemViewLocation,
            toolStripMenuItem2,
            menuItemRefresh});
            menuItems.Name = "contextMenuStrip1";
            menuItems.ShowImageMargin = false;
            menuItems.Size = new System.Drawing.Size(158, 104);
            menuItems.Opening += contextMenu1_Opening;
            // 
            // menuItemUninstall
            // 
            menuItemUninstall.Name = "menuItemUninstall";
            menuItemUninstall.Size = new System.Drawing.Size(157, 22);
            menuItemUninstall.Text = "Uninstall";
            menuItemUninstall.Click += menuItemUninstall_Click;
            // 
            // toolStripMenuItem1
            // 
            toolStripMenuItem1.Name = "toolStripMenuItem1";
            toolStripMenuItem1.Size = new System.Drawing.Size(154, 6);
            // 
            // menuItemDetails
            // 
            menuItemDetails.Name = "menuItemDetails";
            menuItemDetails.Size = new System.Drawing.Size(157, 22);
            menuItemDetails.Text = "View Details";
            menuItemDetails.Click += menuItem_Info_Click;
            // 
            // menuItemViewLocation
            // 
            menuItemViewLocation.Name = "menuItemViewLocation";
            menuItemViewLocation.Size = new System.Drawing.Size(157, 22);
            menuItemViewLocation.Text = "View Location";
            menuItemViewLocation.Click += menuItem_ViewItemLocation_Click;
            // 
            // toolStripMenuItem2
            // 
            toolStripMenuItem2.Name = "toolStripMenuItem2";
            toolStripMenuItem2.Size = new System.Drawing.Size(154, 6);
            // 
            // menuItemRefresh
            // 
            menuItemRefresh.Name = "menuItemRefresh";
            menuItemRefresh.Size = new System.Drawing.Size(157, 22);
            menuItemRefresh.Text = "Refresh";
            menuItemRefresh.Click += menuItemRefresh_Click;
            // 
            // imageListView
            // 
            imageListView.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            imageListView.ImageSize = new System.Drawing.Size(16, 38);
            imageListView.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // panelListHeader
            // 
            panelListHeader.Controls.Add(lblListHeaderRisk);
            panelListHeader.Controls.Add(lblListHeaderName);
            panelListHeader.Controls.Add(lblListHeaderPublisher);
            panelListHeader.Dock = System.Windows.Forms.DockStyle.Top;
            panelListHeader.Location = new System.Drawing.Point(0, 0);
            panelListHeader.Name = "panelListHeader";
            panelListHeader.Size = new System.Drawing.Size(610, 50);
            panelListHeader.TabIndex = 3;
            // 
            // lblListHeaderRisk
            // 
            lblListHeaderRisk.BackColor = System.Drawing.Color.Transparent;
            lblListHeaderRisk.ForeColor = System.Drawing.Color.FromArgb(40, 48, 46);
            lblListHeaderRisk.Location = new System.Drawing.Point(499, 17);
            lblListHeaderRisk.Name = "lblListHeaderRisk";
            lblListHeaderRisk.Size = new System.Drawing.Size(104, 16);
            lblListHeaderRisk.TabIndex = 6;
            lblListHeaderRisk.Text = "Risk Level";
            lblListHeaderRisk.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblListHeaderName
            // 
            lblListHeaderName.BackColor = System.Drawing.Color.Transparent;
            lblListHeaderName.ForeColor = System.Drawing.Color.FromArgb(40, 48, 46);
            lblListHeaderName.Location = new System.Drawing.Point(29, 17);
            lblListHeaderName.Name = "lblListHeaderName";
            lblListHeaderName.Size = new System.Drawing.Size(226, 16);
            lblListHeaderName.TabIndex = 7;
            lblListHeaderName.Text = "Name / Description";
            lblListHeaderName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblListHeaderPublisher
            // 
            lblListHeaderPublisher.BackColor = System.Drawing.Color.Transparent;
            lblListHeaderPublisher.ForeColor = System.Drawing.Color.FromArgb(40, 48, 46);
            lblListHeaderPublisher.Location = new System.Drawing.Point(325, 17);
            lblListHeaderPublisher.Name = "lblListHeaderPublisher";
            lblListHeaderPublisher.Size = new System.Drawing.Size(99, 16);
            lblListHeaderPublisher.TabIndex = 4;
            lblListHeaderPublisher.Text = "Publisher";
            lblListHeaderPublisher.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmdRemove
            // 
            cmdRemove.Anchor = System.Windows.Forms.AnchorStyles.Right;
            cmdRemove.BackColor = System.Drawing.Color.FromArgb(29, 116, 225);
            cmdRemove.ForeColor = System.Drawing.Color.White;
            cmdRemove.Location = new System.Drawing.Point(447, 23);
            cmdRemove.Name = "cmdRemove";
            cmdRemove.Size = new System.Drawing.Size(140, 34);
            cmdRemove.TabIndex = 4;
            cmdRemove.Text = "Uninstall";
            cmdRemove.Click += cmdRemove_Click;
            // 
            // panelFooter
            // 
            panelFooter.BackColor = System.Drawing.Color.White;
            panelFooter.Controls.Add(progressBar);
            panelFooter.Controls.Add(panelDetails);
            panelFooter.Controls.Add(lblProgress);
            panelFooter.Controls.Add(cmdRemove);
            panelFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            panelFooter.Location = new System.Drawing.Point(0, 379);
            panelFooter.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            panelFooter.Name = "panelFooter";
            panelFooter.Size = new System.Drawing.Size(610, 80);
            panelFooter.TabIndex = 22;
            panelFooter.Paint += panelFooter_Paint;
            // 
            // progressBar
            // 
            progressBar.Dock = System.Windows.Forms.DockStyle.Top;
            progressBar.Location = new System.Drawing.Point(0, 1);
            progressBar.Name = "progressBar";
            progressBar.Progress = 0;
            progressBar.Size = new System.Drawing.Size(610, 4);
            progressBar.TabIndex = 16;
            progressBar.Visible = false;
            // 
            // panelDetails
            // 
            panelDetails.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            panelDetails.BackColor = System.Drawing.Color.Transparent;
            panelDetails.Controls.Add(htmlDetails);
            panelDetails.Controls.Add(pictDetails);
            panelDetails.Location = new System.Drawing.Point(30, 13);
            panelDetails.Name = "panelDetails";
            panelDetails.Size = new System.Drawing.Size(394, 60);
            panelDetails.TabIndex = 15;
            panelDetails.Visible = false;
            // 
            // htmlDetails
            // 
            htmlDetails.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            htmlDetails.AutoSize = false;
            htmlDetails.BackColor = System.Drawing.Color.Transparent;
            htmlDetails.BaseStylesheet = null;
            htmlDetails.IsContextMenuEnabled = false;
            htmlDetails.IsSelectionEnabled = false;
            htmlDetails.Location = new System.Drawing.Point(43, 0);
            htmlDetails.Name = "htmlDetails";
            htmlDetails.Size = new System.Drawing.Size(343, 57);
            htmlDetails.TabIndex = 28;
            htmlDetails.Text = "htmlLabel1";
            // 
            // pictDetails
            // 
            pictDetails.Location = new System.Drawing.Point(0, 0);
            pictDetails.Name = "pictDetails";
            pictDetails.Size = new System.Drawing.Size(32, 32);
            pictDetails.TabIndex = 27;
            pictDetails.TabStop = false;
            // 
            // lblProgress
            // 
            lblProgress.Anchor = System.Windows.Forms.AnchorStyles.Left;
            lblProgress.BackColor = System.Drawing.Color.Transparent;
            lblProgress.ForeColor = System.Drawing.Color.FromArgb(40, 48, 46);
            lblProgress.Location = new System.Drawing.Point(29, 32);
            lblProgress.Name = "lblProgress";
            lblProgress.Size = new System.Drawing.Size(395, 16);
            lblProgress.TabIndex = 14;
            lblProgress.Text = "Loading...";
            lblProgress.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            lblProgress.Visible = false;
            // 
            // imageListIcons
            // 
            imageListIcons.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            imageListIcons.ImageSize = new System.Drawing.Size(16, 16);
            imageListIcons.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // panelList
            // 
            panelList.Controls.Add(lblLoading);
            panelList.Controls.Add(pictLoading);
            panelList.Controls.Add(listViewItems);
            panelList.Controls.Add(panelListHeader);
            panelList.Dock = System.Windows.Forms.DockStyle.Fill;
            panelList.Location = new System.Drawing.Point(0, 86);
            panelList.Name = "panelList";
            panelList.Size = new System.Drawing.Size(610, 293);
            panelList.TabIndex = 24;
            // 
            // pictLoading
            // 
            pictLoading.Anchor = System.Windows.Forms.AnchorStyles.None;
            pictLoading.Image = global::Reason.rsUI.Properties.Resources.Loading;
            pictLoading.Location = new System.Drawing.Point(270, 147);
            pictLoading.Name = "pictLoading";
            pictLoading.Size = new System.Drawing.Size(70, 30);
            pictLoading.TabIndex = 57;
            pictLoading.TabStop = false;
            // 
            // lblLoading
            // 
            lblLoading.Anchor = System.Windows.Forms.AnchorStyles.None;
            lblLoading.BackColor = System.Drawing.Color.Transparent;
            lblLoading.ForeColor = System.Drawing.Color.FromArgb(40, 48, 46);
            lblLoading.Location = new System.Drawing.Point(213, 180);
            lblLoading.Name = "lblLoading";
            lblLoading.Size = new System.Drawing.Size(184, 25);
            lblLoading.TabIndex = 58;
            lblLoading.Text = "Loading...";
            lblLoading.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ctlFeature_Programs
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            BackColor = System.Drawing.Color.White;
            Controls.Add(panelList);
            Controls.Add(panelFooter);
            Controls.Add(panelHeader);
            Name = "ctlFeature_Programs";
            Size = new System.Drawing.Size(610, 459);
            Load += ctlFeature_Programs_Load;
            panelHeader.ResumeLayout(false);
            panelHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
            menuItems.ResumeLayout(false);
            panelListHeader.ResumeLayout(false);
            panelFooter.ResumeLayout(false);
            panelDetails.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)pictDetails).EndInit();
            panelList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)pictLoading).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private Reason.rsUICtls.BaseControls.ContextMenuStrip menuItems;
        private System.Windows.Forms.ToolStripMenuItem menuItemRefresh;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem menuItemViewLocation;
        private System.Windows.Forms.ToolStripMenuItem menuItemDetails;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem menuItemUninstall;
        private System.Windows.Forms.ImageList imageListView;
        private System.Windows.Forms.Label lblProgress;
        private System.Windows.Forms.ImageList imageListIcons;
        private Reason.rsUICtls.BaseControls.Panel panelHeader;
        private Reason.rsUICtls.BaseControls.PictureBox pictureBox1;
        private Reason.rsUICtls.CommonControls.Help help;
        private System.Windows.Forms.Label lblSubHeader;
        private System.Windows.Forms.Label lblHeader;
        private Reason.rsUICtls.BaseControls.Panel panelFooter;
        private Reason.rsUICtls.BaseControls.Button cmdRemove;
        private Reason.rsUICtls.BaseControls.ProgressBar progressBar;
        private Reason.rsUICtls.BaseControls.Panel panelDetails;
        private Reason.rsUICtls.BaseControls.PictureBox pictDetails;
        private Reason.rsUICtls.HtmlRenderer.HtmlLabel htmlDetails;
        private Reason.rsUICtls.BaseControls.Panel panelList;
        private Reason.rsUICtls.BaseControls.ListView listViewItems;
        private Reason.rsUICtls.BaseControls.Panel panelListHeader;
        private System.Windows.Forms.Label lblListHeaderName;
        private System.Windows.Forms.Label lblListHeaderPublisher;
        private System.Windows.Forms.Label lblListHeaderRisk;
        private Reason.rsUICtls.BaseControls.PictureBox pictLoading;
        private System.Windows.Forms.Label lblLoading;
    }
}
