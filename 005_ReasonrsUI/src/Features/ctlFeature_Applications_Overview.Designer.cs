namespace Reason.rsUI.Features
{
    partial class ctlFeature_Applications_Overview
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlFeature_Applications_Overview));
            this.panel1 = new Reason.rsUICtls.BaseControls.Panel();
            this.lnkBrowsers = new Reason.rsUICtls.BaseControls.LinkLabel();
            this.lnkPrograms = new Reason.rsUICtls.BaseControls.LinkLabel();
            this.lnkStartups = new Reason.rsUICtls.BaseControls.LinkLabel();
            this.lnkProcesses = new Reason.rsUICtls.BaseControls.LinkLabel();
            this.lblProcesses = new System.Windows.Forms.Label();
            this.lblProcessesHeader = new System.Windows.Forms.Label();
            this.lblBrowsers = new System.Windows.Forms.Label();
            this.lblBrowsersHeader = new System.Windows.Forms.Label();
            this.lblPrograms = new System.Windows.Forms.Label();
            this.lblProgramsHeader = new System.Windows.Forms.Label();
            this.lblStartups = new System.Windows.Forms.Label();
            this.lblStartupsHeader = new System.Windows.Forms.Label();
            this.lblHeaderTools = new System.Windows.Forms.Label();
            this.panelTop = new Reason.rsUICtls.BaseControls.Panel();
            this.panel4 = new Reason.rsUICtls.BaseControls.Panel();
            this.GraphIO = new Reason.rsUICtls.BaseControls.PushGraph();
            this.panel3 = new Reason.rsUICtls.BaseControls.Panel();
            this.GraphNetwork = new Reason.rsUICtls.BaseControls.PushGraph();
            this.panel2 = new Reason.rsUICtls.BaseControls.Panel();
            this.GraphCPU = new Reason.rsUICtls.BaseControls.PushGraph();
            this.lblHeaderActivity = new System.Windows.Forms.Label();
            this.panelHeader = new Reason.rsUICtls.BaseControls.Panel();
            this.lblHeaderSub = new System.Windows.Forms.Label();
            this.pictureBox4 = new Reason.rsUICtls.BaseControls.PictureBox();
            this.help = new Reason.rsUICtls.CommonControls.Help();
            this.lblHeader = new System.Windows.Forms.Label();
            this.pictStartupsLoading = new Reason.rsUICtls.BaseControls.PictureBox();
            this.pictBrowsersLoading = new Reason.rsUICtls.BaseControls.PictureBox();
            this.panel1.SuspendLayout();
            this.panelTop.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panelHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictStartupsLoading)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictBrowsersLoading)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.pictBrowsersLoading);
            this.panel1.Controls.Add(this.pictStartupsLoading);
            this.panel1.Controls.Add(this.lnkBrowsers);
            this.panel1.Controls.Add(this.lnkPrograms);
            this.panel1.Controls.Add(this.lnkStartups);
            this.panel1.Controls.Add(this.lnkProcesses);
            this.panel1.Controls.Add(this.lblProcesses);
            this.panel1.Controls.Add(this.lblProcessesHeader);
            this.panel1.Controls.Add(this.lblBrowsers);
            this.panel1.Controls.Add(this.lblBrowsersHeader);
            this.panel1.Controls.Add(this.lblPrograms);
            this.panel1.Controls.Add(this.lblProgramsHeader);
            this.panel1.Controls.Add(this.lblStartups);
            this.panel1.Controls.Add(this.lblStartupsHeader);
            this.panel1.Controls.Add(this.lblHeaderTools);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(23, 301);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(572, 179);
            this.panel1.TabIndex = 53;
            // 
            // lnkBrowsers
            // 
            this.lnkBrowsers.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(116)))), ((int)(((byte)(225)))));
            this.lnkBrowsers.AutoSize = true;
            this.lnkBrowsers.DisabledLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.lnkBrowsers.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(116)))), ((int)(((byte)(225)))));
            this.lnkBrowsers.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkBrowsers.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(116)))), ((int)(((byte)(225)))));
            this.lnkBrowsers.Location = new System.Drawing.Point(423, 116);
            this.lnkBrowsers.Name = "lnkBrowsers";
            this.lnkBrowsers.Size = new System.Drawing.Size(39, 13);
            this.lnkBrowsers.TabIndex = 27;
            this.lnkBrowsers.TabStop = true;
            this.lnkBrowsers.Text = "Details";
            this.lnkBrowsers.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(116)))), ((int)(((byte)(225)))));
            this.lnkBrowsers.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkBrowsers_LinkClicked);
            // 
            // lnkPrograms
            // 
            this.lnkPrograms.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(116)))), ((int)(((byte)(225)))));
            this.lnkPrograms.AutoSize = true;
            this.lnkPrograms.DisabledLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.lnkPrograms.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(116)))), ((int)(((byte)(225)))));
            this.lnkPrograms.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkPrograms.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(116)))), ((int)(((byte)(225)))));
            this.lnkPrograms.Location = new System.Drawing.Point(283, 116);
            this.lnkPrograms.Name = "lnkPrograms";
            this.lnkPrograms.Size = new System.Drawing.Size(39, 13);
            this.lnkPrograms.TabIndex = 26;
            this.lnkPrograms.TabStop = true;
            this.lnkPrograms.Text = "Details";
            this.lnkPrograms.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(116)))), ((int)(((byte)(225)))));
            this.lnkPrograms.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkPrograms_LinkClicked);
            // 
            // lnkStartups
            // 
            this.lnkStartups.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(116)))), ((int)(((byte)(225)))));
            this.lnkStartups.AutoSize = true;
            this.lnkStartups.DisabledLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.lnkStartups.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(116)))), ((int)(((byte)(225)))));
            this.lnkStartups.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkStartups.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(116)))), ((int)(((byte)(225)))));
            this.lnkStartups.Location = new System.Drawing.Point(143, 116);
            this.lnkStartups.Name = "lnkStartups";
            this.lnkStartups.Size = new System.Drawing.Size(39, 13);
            this.lnkStartups.TabIndex = 25;
            this.lnkStartups.TabStop = true;
            this.lnkStartups.Text = "Details";
            this.lnkStartups.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(116)))), ((int)(((byte)(225)))));
            this.lnkStartups.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkStartups_LinkClicked);
            // 
            // lnkProcesses
            // 
            this.lnkProcesses.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(116)))), ((int)(((byte)(225)))));
            this.lnkProcesses.AutoSize = true;
            this.lnkProcesses.DisabledLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.lnkProcesses.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(116)))), ((int)(((byte)(225)))));
            this.lnkProcesses.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkProcesses.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(116)))), ((int)(((byte)(225)))));
            this.lnkProcesses.Location = new System.Drawing.Point(3, 116);
            this.lnkProcesses.Name = "lnkProcesses";
            this.lnkProcesses.Size = new System.Drawing.Size(39, 13);
            this.lnkProcesses.TabIndex = 24;
            this.lnkProcesses.TabStop = true;
            this.lnkProcesses.Text = "Details";
            this.lnkProcesses.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(116)))), ((int)(((byte)(225)))));
            this.lnkProcesses.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkProcesses_LinkClicked);
            // 
            // lblProcesses
            // 
            this.lblProcesses.AutoSize = true;
            this.lblProcesses.BackColor = System.Drawing.Color.Transparent;
            this.lblProcesses.Location = new System.Drawing.Point(-1, 61);
            this.lblProcesses.Name = "lblProcesses";
            this.lblProcesses.Size = new System.Drawing.Size(13, 13);
            this.lblProcesses.TabIndex = 23;
            this.lblProcesses.Text = "0";
            this.lblProcesses.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // lblProcessesHeader
            // 
            this.lblProcessesHeader.AutoSize = true;
            this.lblProcessesHeader.Location = new System.Drawing.Point(3, 98);
            this.lblProcessesHeader.Name = "lblProcessesHeader";
            this.lblProcessesHeader.Size = new System.Drawing.Size(56, 13);
            this.lblProcessesHeader.TabIndex = 22;
            this.lblProcessesHeader.Text = "Processes";
            // 
            // lblBrowsers
            // 
            this.lblBrowsers.AutoSize = true;
            this.lblBrowsers.BackColor = System.Drawing.Color.Transparent;
            this.lblBrowsers.Location = new System.Drawing.Point(420, 61);
            this.lblBrowsers.Name = "lblBrowsers";
            this.lblBrowsers.Size = new System.Drawing.Size(13, 13);
            this.lblBrowsers.TabIndex = 21;
            this.lblBrowsers.Text = "0";
            this.lblBrowsers.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // lblBrowsersHeader
            // 
            this.lblBrowsersHeader.AutoSize = true;
            this.lblBrowsersHeader.Location = new System.Drawing.Point(423, 98);
            this.lblBrowsersHeader.Name = "lblBrowsersHeader";
            this.lblBrowsersHeader.Size = new System.Drawing.Size(87, 13);
            this.lblBrowsersHeader.TabIndex = 20;
            this.lblBrowsersHeader.Text = "Browse History";
            // 
            // lblPrograms
            // 
            this.lblPrograms.AutoSize = true;
            this.lblPrograms.BackColor = System.Drawing.Color.Transparent;
            this.lblPrograms.Location = new System.Drawing.Point(280, 61);
            this.lblPrograms.Name = "lblPrograms";
            this.lblPrograms.Size = new System.Drawing.Size(13, 13);
            this.lblPrograms.TabIndex = 19;
            this.lblPrograms.Text = "0";
            this.lblPrograms.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // lblProgramsHeader
            // 
            this.lblProgramsHeader.AutoSize = true;
            this.lblProgramsHeader.Location = new System.Drawing.Point(283, 98);
            this.lblProgramsHeader.Name = "lblProgramsHeader";
            this.lblProgramsHeader.Size = new System.Drawing.Size(51, 13);
            this.lblProgramsHeader.TabIndex = 18;
            this.lblProgramsHeader.Text = "Programs";
            // 
            // lblStartups
            // 
            this.lblStartups.AutoSize = true;
            this.lblStartups.BackColor = System.Drawing.Color.Transparent;
            this.lblStartups.Location = new System.Drawing.Point(140, 61);
            this.lblStartups.Name = "lblStartups";
            this.lblStartups.Size = new System.Drawing.Size(13, 13);
            this.lblStartups.TabIndex = 17;
            this.lblStartups.Text = "0";
            this.lblStartups.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // lblStartupsHeader
            // 
            this.lblStartupsHeader.AutoSize = true;
            this.lblStartupsHeader.Location = new System.Drawing.Point(143, 98);
            this.lblStartupsHeader.Name = "lblStartupsHeader";
            this.lblStartupsHeader.Size = new System.Drawing.Size(46, 13);
            this.lblStartupsHeader.TabIndex = 16;
            this.lblStartupsHeader.Text = "Startups";
            // 
            // lblHeaderTools
            // 
            this.lblHeaderTools.AutoSize = true;
            this.lblHeaderTools.Location = new System.Drawing.Point(2, 24);
            this.lblHeaderTools.Name = "lblHeaderTools";
            this.lblHeaderTools.Size = new System.Drawing.Size(39, 13);
            this.lblHeaderTools.TabIndex = 15;
            this.lblHeaderTools.Text = "Details";
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.panel4);
            this.panelTop.Controls.Add(this.panel3);
            this.panelTop.Controls.Add(this.panel2);
            this.panelTop.Controls.Add(this.lblHeaderActivity);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(23, 72);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(572, 229);
            this.panelTop.TabIndex = 52;
            this.panelTop.Paint += new System.Windows.Forms.PaintEventHandler(this.panelTop_Paint);
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(230)))), ((int)(((byte)(235)))));
            this.panel4.Controls.Add(this.GraphIO);
            this.panel4.Location = new System.Drawing.Point(391, 43);
            this.panel4.Name = "panel4";
            this.panel4.Padding = new System.Windows.Forms.Padding(1);
            this.panel4.Size = new System.Drawing.Size(180, 153);
            this.panel4.TabIndex = 18;
            // 
            // GraphIO
            // 
            this.GraphIO.AutoAdjustPeek = false;
            this.GraphIO.AutoAdjustPeekScaler = 0.2;
            this.GraphIO.BackColor = System.Drawing.Color.White;
            this.GraphIO.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GraphIO.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(242)))), ((int)(((byte)(245)))));
            this.GraphIO.GridSize = ((ushort)(10));
            this.GraphIO.HighQuality = true;
            this.GraphIO.LineInterval = ((ushort)(5));
            this.GraphIO.Location = new System.Drawing.Point(1, 1);
            this.GraphIO.MaxLabel = "CPU %";
            this.GraphIO.MaxPeekMagnitude = 100;
            this.GraphIO.MinLabel = "Seconds  |  Live";
            this.GraphIO.MinPeekMagnitude = 0;
            this.GraphIO.Name = "GraphIO";
            this.GraphIO.ShowGrid = true;
            this.GraphIO.ShowLabels = true;
            this.GraphIO.Size = new System.Drawing.Size(178, 151);
            this.GraphIO.TabIndex = 16;
            this.GraphIO.Text = Program.GetString(164944);
            this.GraphIO.TextColor = System.Drawing.Color.Yellow;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(230)))), ((int)(((byte)(235)))));
            this.panel3.Controls.Add(this.GraphNetwork);
            this.panel3.Location = new System.Drawing.Point(199, 43);
            this.panel3.Name = "panel3";
            this.panel3.Padding = new System.Windows.Forms.Padding(1);
            this.panel3.Size = new System.Drawing.Size(180, 153);
            this.panel3.TabIndex = 17;
            // 
            // GraphNetwork
            // 
            this.GraphNetwork.AutoAdjustPeek = false;
            this.GraphNetwork.AutoAdjustPeekScaler = 0.2;
            this.GraphNetwork.BackColor = System.Drawing.Color.White;
            this.GraphNetwork.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GraphNetwork.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(242)))), ((int)(((byte)(245)))));
            this.GraphNetwork.GridSize = ((ushort)(10));
            this.GraphNetwork.HighQuality = true;
            this.GraphNetwork.LineInterval = ((ushort)(5));
            this.GraphNetwork.Location = new System.Drawing.Point(1, 1);
            this.GraphNetwork.MaxLabel = "CPU %";
            this.GraphNetwork.MaxPeekMagnitude = 100;
            this.GraphNetwork.MinLabel = "Seconds  |  Live";
            this.GraphNetwork.MinPeekMagnitude = 0;
            this.GraphNetwork.Name = "GraphNetwork";
            this.GraphNetwork.ShowGrid = true;
            this.GraphNetwork.ShowLabels = true;
            this.GraphNetwork.Size = new System.Drawing.Size(178, 151);
            this.GraphNetwork.TabIndex = 16;
            this.GraphNetwork.Text = Program.GetString(164944);
            this.GraphNetwork.TextColor = System.Drawing.Color.Yellow;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(230)))), ((int)(((byte)(235)))));
            this.panel2.Controls.Add(this.GraphCPU);
            this.panel2.Location = new System.Drawing.Point(6, 43);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new System.Windows.Forms.Padding(1);
            this.panel2.Size = new System.Drawing.Size(180, 153);
            this.panel2.TabIndex = 16;
            // 
            // GraphCPU
            // 
            this.GraphCPU.AutoAdjustPeek = false;
            this.GraphCPU.AutoAdjustPeekScaler = 0.2;
            this.GraphCPU.BackColor = System.Drawing.Color.White;
            this.GraphCPU.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GraphCPU.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(242)))), ((int)(((byte)(245)))));
            this.GraphCPU.GridSize = ((ushort)(10));
            this.GraphCPU.HighQuality = true;
            this.GraphCPU.LineInterval = ((ushort)(5));
            this.GraphCPU.Location = new System.Drawing.Point(1, 1);
            this.GraphCPU.MaxLabel = "CPU %";
            this.GraphCPU.MaxPeekMagnitude = 100;
            this.GraphCPU.MinLabel = "Seconds  |  Live";
            this.GraphCPU.MinPeekMagnitude = 0;
            this.GraphCPU.Name = "GraphCPU";
            this.GraphCPU.ShowGrid = true;
            this.GraphCPU.ShowLabels = true;
            this.GraphCPU.Size = new System.Drawing.Size(178, 151);
            this.GraphCPU.TabIndex = 16;
            this.GraphCPU.Text = Program.GetString(164944);
            this.GraphCPU.TextColor = System.Drawing.Color.Yellow;
            // 
            // lblHeaderActivity
            // 
            this.lblHeaderActivity.AutoSize = true;
            this.lblHeaderActivity.Location = new System.Drawing.Point(2, 15);
            this.lblHeaderActivity.Name = "lblHeaderActivity";
            this.lblHeaderActivity.Size = new System.Drawing.Size(41, 13);
            this.lblHeaderActivity.TabIndex = 14;
            this.lblHeaderActivity.Text = "Activity";
            // 
            // panelHeader
            // 
            this.panelHeader.Controls.Add(this.lblHeaderSub);
            this.panelHeader.Controls.Add(this.pictureBox4);
            this.panelHeader.Controls.Add(this.help);
            this.panelHeader.Controls.Add(this.lblHeader);
            this.panelHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelHeader.Location = new System.Drawing.Point(23, 20);
            this.panelHeader.Name = "panelHeader";
            this.panelHeader.Size = new System.Drawing.Size(572, 52);
            this.panelHeader.TabIndex = 54;
            // 
            // lblHeaderSub
            // 
            this.lblHeaderSub.AutoSize = true;
            this.lblHeaderSub.Location = new System.Drawing.Point(46, 29);
            this.lblHeaderSub.Name = "lblHeaderSub";
            this.lblHeaderSub.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.lblHeaderSub.Size = new System.Drawing.Size(415, 13);
            this.lblHeaderSub.TabIndex = 64;
            this.lblHeaderSub.Text = "Here you can monitor RAM, CPU, Network, and IO activity";
            // 
            // pictureBox4
            // 
            this.pictureBox4.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox4.Image")));
            this.pictureBox4.Location = new System.Drawing.Point(2, 5);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(38, 52);
            this.pictureBox4.TabIndex = 63;
            this.pictureBox4.TabStop = false;
            // 
            // help
            // 
            this.help.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.help.BackColor = System.Drawing.Color.White;
            this.help.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("help.BackgroundImage")));
            this.help.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.help.Location = new System.Drawing.Point(544, 0);
            this.help.Name = "help";
            this.help.Size = new System.Drawing.Size(28, 28);
            this.help.TabIndex = 54;
            this.help.Click += new System.EventHandler(this.help_Click);
            // 
            // lblHeader
            // 
            this.lblHeader.AutoSize = true;
            this.lblHeader.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.lblHeader.Location = new System.Drawing.Point(46, 0);
            this.lblHeader.Margin = new System.Windows.Forms.Padding(0);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(52, 13);
            this.lblHeader.TabIndex = 51;
            this.lblHeader.Text = "Overview";
            // 
            // pictStartupsLoading
            // 
            this.pictStartupsLoading.Image = global::Reason.rsUI.Properties.Resources.loading;
            this.pictStartupsLoading.Location = new System.Drawing.Point(146, 72);
            this.pictStartupsLoading.Name = "pictStartupsLoading";
            this.pictStartupsLoading.Size = new System.Drawing.Size(30, 13);
            this.pictStartupsLoading.TabIndex = 28;
            this.pictStartupsLoading.TabStop = false;
            this.pictStartupsLoading.Visible = false;
            // 
            // pictBrowsersLoading
            // 
            this.pictBrowsersLoading.Image = global::Reason.rsUI.Properties.Resources.loading;
            this.pictBrowsersLoading.Location = new System.Drawing.Point(426, 72);
            this.pictBrowsersLoading.Name = "pictBrowsersLoading";
            this.pictBrowsersLoading.Size = new System.Drawing.Size(30, 13);
            this.pictBrowsersLoading.TabIndex = 29;
            this.pictBrowsersLoading.TabStop = false;
            this.pictBrowsersLoading.Visible = false;
            // 
            // ctlFeature_Applications_Overview
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panelTop);
            this.Controls.Add(this.panelHeader);
            this.Name = "ctlFeature_Applications_Overview";
            this.Padding = new System.Windows.Forms.Padding(23, 20, 23, 0);
            this.Size = new System.Drawing.Size(618, 480);
            this.Load += new System.EventHandler(this.ctlFeature_Applications_Overview_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ctlFeature_Applications_Overview_Paint);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panelHeader.ResumeLayout(false);
            this.panelHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictStartupsLoading)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictBrowsersLoading)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private Reason.rsUICtls.BaseControls.PushGraph.LineHandle GraphCPU_LineHandle;
        private Reason.rsUICtls.BaseControls.PushGraph.LineHandle GraphNetwork_LineHandle;
        private Reason.rsUICtls.BaseControls.PushGraph.LineHandle GraphIO_LineHandle;
        private System.Threading.Timer timerUpdater;
        private int timerUpdaterPeriod = 1250;
        internal int UpdateCount;
        private static readonly object UpdateLock = new object();
        private System.Diagnostics.PerformanceCounter pcPercentPrivilegedProcessorTime;
        private System.Diagnostics.PerformanceCounter pcPercentUserProcessorTime;
        private System.Diagnostics.PerformanceCounter pcDiskReadBytes;
        private System.Diagnostics.PerformanceCounter pcDiskWriteBytes;
        private long LastBytesOut;
        private long LastBytesIn;
        private Reason.rsUICtls.BaseControls.Panel panel1;
        private System.Windows.Forms.Label lblHeaderTools;
        private Reason.rsUICtls.BaseControls.Panel panelTop;
        private System.Windows.Forms.Label lblHeaderActivity;
        private Reason.rsUICtls.BaseControls.Panel panelHeader;
        private Reason.rsUICtls.CommonControls.Help help;
        private System.Windows.Forms.Label lblHeader;
        private Reason.rsUICtls.BaseControls.Panel panel2;
        private Reason.rsUICtls.BaseControls.PushGraph GraphCPU;
        private Reason.rsUICtls.BaseControls.Panel panel3;
        private Reason.rsUICtls.BaseControls.PushGraph GraphNetwork;
        private Reason.rsUICtls.BaseControls.Panel panel4;
        private Reason.rsUICtls.BaseControls.PushGraph GraphIO;
        private Reason.rsUICtls.BaseControls.PictureBox pictureBox4;
        private System.Windows.Forms.Label lblHeaderSub;
        private System.Windows.Forms.Label lblStartups;
        private System.Windows.Forms.Label lblStartupsHeader;
        private System.Windows.Forms.Label lblPrograms;
        private System.Windows.Forms.Label lblProgramsHeader;
        private System.Windows.Forms.Label lblBrowsers;
        private System.Windows.Forms.Label lblBrowsersHeader;
        private System.Windows.Forms.Label lblProcesses;
        private System.Windows.Forms.Label lblProcessesHeader;
        private Reason.rsUICtls.BaseControls.LinkLabel lnkProcesses;
        private Reason.rsUICtls.BaseControls.LinkLabel lnkBrowsers;
        private Reason.rsUICtls.BaseControls.LinkLabel lnkPrograms;
        private Reason.rsUICtls.BaseControls.LinkLabel lnkStartups;
        private Reason.rsUICtls.BaseControls.PictureBox pictStartupsLoading;
        private Reason.rsUICtls.BaseControls.PictureBox pictBrowsersLoading;
    }
}
