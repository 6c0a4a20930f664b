namespace Symetra.rsUI.Features
{
    
    
    partial class ctlFeature_Optmizer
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
            this.panelScanPost = new rsUICtls.Panel();
            this.panelScanResults = new rsUICtls.Panel();
            this.lblPostSettingsDetail = new System.Windows.Forms.Label();
            this.lblPostErrorsDetail = new System.Windows.Forms.Label();
            this.lblPostJunkFilesDetail = new System.Windows.Forms.Label();
            this.lblPostProgramsDetail = new System.Windows.Forms.Label();
            this.lblPostMemoryDetail = new System.Windows.Forms.Label();
            this.lblPostSettings = new System.Windows.Forms.Label();
            this.lblPostErrors = new System.Windows.Forms.Label();
            this.lblPostJunkFiles = new System.Windows.Forms.Label();
            this.lblPostPrograms = new System.Windows.Forms.Label();
            this.lblPostMemory = new System.Windows.Forms.Label();
            this.htmlPostSummary = new rsUICtls.HtmlRenderer.HtmlLabel();
            this.cmdClean = new rsUICtls.Button();
            this.panelScan = new rsUICtls.Panel();
            this.panelScanStatus = new rsUICtls.Panel();
            this.lblScanStatusDetails = new System.Windows.Forms.Label();
            this.lblScanStatusPercent = new System.Windows.Forms.Label();
            this.lnkDetails = new rsUICtls.LinkLabel();
            this.panelScanResultsLeft = new rsUICtls.Panel();
            this.panel6 = new rsUICtls.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.lblHeaderSub = new System.Windows.Forms.Label();
            this.pictureBox1 = new rsUICtls.PictureBox();
            this.panel1 = new rsUICtls.Panel();
            this.pictMemoryError = new rsUICtls.PictureBox();
            this.panel2 = new rsUICtls.Panel();
            this.pictProgramsError = new rsUICtls.PictureBox();
            this.panel3 = new rsUICtls.Panel();
            this.pictJunkFilesError = new rsUICtls.PictureBox();
            this.panel4 = new rsUICtls.Panel();
            this.pictErrorsError = new rsUICtls.PictureBox();
            this.panel5 = new rsUICtls.Panel();
            this.pictSettingsError = new rsUICtls.PictureBox();
            this.separatorNavRight = new rsUICtls.PictureBox();
            this.pictScanner = new rsUICtls.PictureBox();
            this.panelScanPost.SuspendLayout();
            this.panelScanResults.SuspendLayout();
            this.panelScan.SuspendLayout();
            this.panelScanStatus.SuspendLayout();
            this.panelScanResultsLeft.SuspendLayout();
            this.panel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictMemoryError)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictProgramsError)).BeginInit();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictJunkFilesError)).BeginInit();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictErrorsError)).BeginInit();
            this.panel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictSettingsError)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.separatorNavRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictScanner)).BeginInit();
            this.SuspendLayout();
            // 
            // panelScanPost
            // 
            this.panelScanPost.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelScanPost.BackColor = System.Drawing.Color.White;
            this.panelScanPost.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panelScanPost.Controls.Add(this.panelScanResults);
            this.panelScanPost.Location = new System.Drawing.Point(0, 381);
            this.panelScanPost.Name = "panelScanPost";
            this.panelScanPost.Size = new System.Drawing.Size(780, 378);
            this.panelScanPost.TabIndex = 7;
            // 
            // panelScanResults
            // 
            this.panelScanResults.BackColor = System.Drawing.Color.White;
            this.panelScanResults.Controls.Add(this.panel6);
            this.panelScanResults.Controls.Add(this.panelScanResultsLeft);
            this.panelScanResults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelScanResults.Location = new System.Drawing.Point(0, 0);
            this.panelScanResults.Name = "panelScanResults";
            this.panelScanResults.Size = new System.Drawing.Size(780, 378);
            this.panelScanResults.TabIndex = 8;
            // 
            // lblPostSettingsDetail
            // 
            this.lblPostSettingsDetail.AutoSize = true;
            this.lblPostSettingsDetail.Location = new System.Drawing.Point(101, 277);
            this.lblPostSettingsDetail.Name = "lblPostSettingsDetail";
            this.lblPostSettingsDetail.Size = new System.Drawing.Size(163, 13);
            this.lblPostSettingsDetail.TabIndex = 18;
            this.lblPostSettingsDetail.Text = "100% Steady!";
            // 
            // lblPostErrorsDetail
            // 
            this.lblPostErrorsDetail.AutoSize = true;
            this.lblPostErrorsDetail.Location = new System.Drawing.Point(101, 232);
            this.lblPostErrorsDetail.Name = "lblPostErrorsDetail";
            this.lblPostErrorsDetail.Size = new System.Drawing.Size(148, 13);
            this.lblPostErrorsDetail.TabIndex = 17;
            this.lblPostErrorsDetail.Text = "100% Steady!";
            // 
            // lblPostJunkFilesDetail
            // 
            this.lblPostJunkFilesDetail.AutoSize = true;
            this.lblPostJunkFilesDetail.Location = new System.Drawing.Point(101, 187);
            this.lblPostJunkFilesDetail.Name = "lblPostJunkFilesDetail";
            this.lblPostJunkFilesDetail.Size = new System.Drawing.Size(106, 13);
            this.lblPostJunkFilesDetail.TabIndex = 16;
            this.lblPostJunkFilesDetail.Text = "100% Steady!";
            // 
            // lblPostProgramsDetail
            // 
            this.lblPostProgramsDetail.AutoSize = true;
            this.lblPostProgramsDetail.Location = new System.Drawing.Point(101, 142);
            this.lblPostProgramsDetail.Name = "lblPostProgramsDetail";
            this.lblPostProgramsDetail.Size = new System.Drawing.Size(146, 13);
            this.lblPostProgramsDetail.TabIndex = 15;
            this.lblPostProgramsDetail.Text = "100% Steady!";
            // 
            // lblPostMemoryDetail
            // 
            this.lblPostMemoryDetail.AutoSize = true;
            this.lblPostMemoryDetail.Location = new System.Drawing.Point(101, 97);
            this.lblPostMemoryDetail.Name = "lblPostMemoryDetail";
            this.lblPostMemoryDetail.Size = new System.Drawing.Size(134, 13);
            this.lblPostMemoryDetail.TabIndex = 14;
            this.lblPostMemoryDetail.Text = "100% Steady!";
            // 
            // lblPostSettings
            // 
            this.lblPostSettings.AutoSize = true;
            this.lblPostSettings.Location = new System.Drawing.Point(101, 261);
            this.lblPostSettings.Name = "lblPostSettings";
            this.lblPostSettings.Size = new System.Drawing.Size(85, 13);
            this.lblPostSettings.TabIndex = 13;
            this.lblPostSettings.Text = "Settings";
            // 
            // lblPostErrors
            // 
            this.lblPostErrors.AutoSize = true;
            this.lblPostErrors.Location = new System.Drawing.Point(101, 218);
            this.lblPostErrors.Name = "lblPostErrors";
            this.lblPostErrors.Size = new System.Drawing.Size(71, 13);
            this.lblPostErrors.TabIndex = 12;
            this.lblPostErrors.Text = "Junk Files";
            // 
            // lblPostJunkFiles
            // 
            this.lblPostJunkFiles.AutoSize = true;
            this.lblPostJunkFiles.Location = new System.Drawing.Point(101, 173);
            this.lblPostJunkFiles.Name = "lblPostJunkFiles";
            this.lblPostJunkFiles.Size = new System.Drawing.Size(54, 13);
            this.lblPostJunkFiles.TabIndex = 11;
            this.lblPostJunkFiles.Text = "Registry Errors";
            // 
            // lblPostPrograms
            // 
            this.lblPostPrograms.AutoSize = true;
            this.lblPostPrograms.Location = new System.Drawing.Point(101, 126);
            this.lblPostPrograms.Name = "lblPostPrograms";
            this.lblPostPrograms.Size = new System.Drawing.Size(111, 13);
            this.lblPostPrograms.TabIndex = 10;
            this.lblPostPrograms.Text = "Startup Programs";
            // 
            // lblPostMemory
            // 
            this.lblPostMemory.AutoSize = true;
            this.lblPostMemory.Location = new System.Drawing.Point(101, 81);
            this.lblPostMemory.Name = "lblPostMemory";
            this.lblPostMemory.Size = new System.Drawing.Size(104, 13);
            this.lblPostMemory.TabIndex = 9;
            this.lblPostMemory.Text = "Memory";
            // 
            // htmlPostSummary
            // 
            this.htmlPostSummary.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.htmlPostSummary.AutoSize = false;
            this.htmlPostSummary.BackColor = System.Drawing.Color.Transparent;
            this.htmlPostSummary.BaseStylesheet = "";
            this.htmlPostSummary.Cursor = System.Windows.Forms.Cursors.Default;
            this.htmlPostSummary.IsContextMenuEnabled = false;
            this.htmlPostSummary.IsSelectionEnabled = false;
            this.htmlPostSummary.Location = new System.Drawing.Point(3, 101);
            this.htmlPostSummary.Name = "htmlPostSummary";
            this.htmlPostSummary.Size = new System.Drawing.Size(295, 239);
            this.htmlPostSummary.TabIndex = 1;
            this.htmlPostSummary.Text = "htmlPostSummary";
            // 
            // cmdClean
            // 
            this.cmdClean.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cmdClean.BackColor = System.Drawing.Color.White;
            this.cmdClean.Location = new System.Drawing.Point(178, 315);
            this.cmdClean.Name = "cmdClean";
            this.cmdClean.Size = new System.Drawing.Size(186, 40);
            this.cmdClean.TabIndex = 1;
            this.cmdClean.Text = "Clean";
            this.cmdClean.Click += new System.EventHandler(this.Launcher_RefSubscriptionChanged);
            // 
            // panelScan
            // 
            this.panelScan.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelScan.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(19)))), ((int)(((byte)(68)))), ((int)(((byte)(163)))));
            this.panelScan.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panelScan.Controls.Add(this.panelScanStatus);
            this.panelScan.Location = new System.Drawing.Point(0, 0);
            this.panelScan.Name = "panelScan";
            this.panelScan.Size = new System.Drawing.Size(780, 378);
            this.panelScan.TabIndex = 6;
            this.panelScan.Paint += new System.Windows.Forms.PaintEventHandler(this.panelScan_Paint);
            this.panelScan.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblScanStatusPercent_MouseDown);
            // 
            // panelScanStatus
            // 
            this.panelScanStatus.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.panelScanStatus.BackColor = System.Drawing.Color.Transparent;
            this.panelScanStatus.Controls.Add(this.pictScanner);
            this.panelScanStatus.Controls.Add(this.lblScanStatusDetails);
            this.panelScanStatus.Controls.Add(this.lblScanStatusPercent);
            this.panelScanStatus.Location = new System.Drawing.Point(286, 131);
            this.panelScanStatus.Name = "panelScanStatus";
            this.panelScanStatus.Size = new System.Drawing.Size(208, 208);
            this.panelScanStatus.TabIndex = 16;
            this.panelScanStatus.Paint += new System.Windows.Forms.PaintEventHandler(this.ctlFeature_Optmizer_Scan_Status_Paint);
            this.panelScanStatus.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblScanStatusPercent_MouseDown);
            // 
            // lblScanStatusDetails
            // 
            this.lblScanStatusDetails.AutoEllipsis = true;
            this.lblScanStatusDetails.ForeColor = System.Drawing.Color.White;
            this.lblScanStatusDetails.Location = new System.Drawing.Point(48, 125);
            this.lblScanStatusDetails.Name = "lblScanStatusDetails";
            this.lblScanStatusDetails.Size = new System.Drawing.Size(112, 26);
            this.lblScanStatusDetails.TabIndex = 2;
            this.lblScanStatusDetails.Text = "estimating time";
            this.lblScanStatusDetails.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblScanStatusDetails.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblScanStatusPercent_MouseDown);
            // 
            // lblScanStatusPercent
            // 
            this.lblScanStatusPercent.AutoEllipsis = true;
            this.lblScanStatusPercent.ForeColor = System.Drawing.Color.White;
            this.lblScanStatusPercent.Location = new System.Drawing.Point(60, 149);
            this.lblScanStatusPercent.Name = "lblScanStatusPercent";
            this.lblScanStatusPercent.Size = new System.Drawing.Size(89, 18);
            this.lblScanStatusPercent.TabIndex = 3;
            this.lblScanStatusPercent.Text = "0%";
            this.lblScanStatusPercent.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblScanStatusPercent.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblScanStatusPercent_MouseDown);
            // 
            // lnkDetails
            // 
            this.lnkDetails.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(10)))), ((int)(((byte)(10)))));
            this.lnkDetails.DisabledLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.lnkDetails.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(10)))), ((int)(((byte)(10)))));
            this.lnkDetails.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkDetails.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(10)))), ((int)(((byte)(10)))));
            this.lnkDetails.Location = new System.Drawing.Point(91, 292);
            this.lnkDetails.Name = "lnkDetails";
            this.lnkDetails.Size = new System.Drawing.Size(116, 23);
            this.lnkDetails.TabIndex = 19;
            this.lnkDetails.TabStop = true;
            this.lnkDetails.Text = "link.more_details";
            this.lnkDetails.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lnkDetails.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(10)))), ((int)(((byte)(10)))));
            this.lnkDetails.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkDetails_LinkClicked);
            // 
            // panelScanResultsLeft
            // 
            this.panelScanResultsLeft.Controls.Add(this.separatorNavRight);
            this.panelScanResultsLeft.Controls.Add(this.lnkDetails);
            this.panelScanResultsLeft.Controls.Add(this.htmlPostSummary);
            this.panelScanResultsLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelScanResultsLeft.Location = new System.Drawing.Point(0, 0);
            this.panelScanResultsLeft.Name = "panelScanResultsLeft";
            this.panelScanResultsLeft.Size = new System.Drawing.Size(298, 378);
            this.panelScanResultsLeft.TabIndex = 20;
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.pictureBox1);
            this.panel6.Controls.Add(this.lblHeader);
            this.panel6.Controls.Add(this.lblHeaderSub);
            this.panel6.Controls.Add(this.panel1);
            this.panel6.Controls.Add(this.panel2);
            this.panel6.Controls.Add(this.cmdClean);
            this.panel6.Controls.Add(this.panel3);
            this.panel6.Controls.Add(this.lblPostSettingsDetail);
            this.panel6.Controls.Add(this.panel4);
            this.panel6.Controls.Add(this.lblPostErrorsDetail);
            this.panel6.Controls.Add(this.panel5);
            this.panel6.Controls.Add(this.lblPostJunkFilesDetail);
            this.panel6.Controls.Add(this.lblPostMemory);
            this.panel6.Controls.Add(this.lblPostProgramsDetail);
            this.panel6.Controls.Add(this.lblPostPrograms);
            this.panel6.Controls.Add(this.lblPostMemoryDetail);
            this.panel6.Controls.Add(this.lblPostJunkFiles);
            this.panel6.Controls.Add(this.lblPostSettings);
            this.panel6.Controls.Add(this.lblPostErrors);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel6.Location = new System.Drawing.Point(298, 0);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(482, 378);
            this.panel6.TabIndex = 21;
            // 
            // lblHeader
            // 
            this.lblHeader.AutoEllipsis = true;
            this.lblHeader.AutoSize = true;
            this.lblHeader.Location = new System.Drawing.Point(56, 25);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(46, 13);
            this.lblHeader.TabIndex = 31;
            this.lblHeader.Text = "Results";
            this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblHeaderSub
            // 
            this.lblHeaderSub.AutoEllipsis = true;
            this.lblHeaderSub.AutoSize = true;
            this.lblHeaderSub.Location = new System.Drawing.Point(57, 47);
            this.lblHeaderSub.Name = "lblHeaderSub";
            this.lblHeaderSub.Size = new System.Drawing.Size(335, 13);
            this.lblHeaderSub.TabIndex = 30;
            this.lblHeaderSub.Text = "Tap the Details button to see individual optimizations";
            this.lblHeaderSub.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = Symetra.rsUI.Properties.Resources.optimizer_32x32;
            this.pictureBox1.Location = new System.Drawing.Point(19, 28);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 32);
            this.pictureBox1.TabIndex = 32;
            this.pictureBox1.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.BackgroundImage = Symetra.rsUI.Properties.Resources.memory_42x42;
            this.panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.panel1.Controls.Add(this.pictMemoryError);
            this.panel1.Location = new System.Drawing.Point(60, 81);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(42, 42);
            this.panel1.TabIndex = 4;
            // 
            // pictMemoryError
            // 
            this.pictMemoryError.BackColor = System.Drawing.Color.Transparent;
            this.pictMemoryError.Image = Symetra.rsUI.Properties.Resources.error_12x12;
            this.pictMemoryError.Location = new System.Drawing.Point(20, 20);
            this.pictMemoryError.Name = "pictMemoryError";
            this.pictMemoryError.Size = new System.Drawing.Size(12, 12);
            this.pictMemoryError.TabIndex = 0;
            this.pictMemoryError.TabStop = false;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.BackgroundImage = Symetra.rsUI.Properties.Resources.programs_42x42;
            this.panel2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.panel2.Controls.Add(this.pictProgramsError);
            this.panel2.Location = new System.Drawing.Point(60, 126);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(42, 42);
            this.panel2.TabIndex = 5;
            // 
            // pictProgramsError
            // 
            this.pictProgramsError.BackColor = System.Drawing.Color.Transparent;
            this.pictProgramsError.Image = Symetra.rsUI.Properties.Resources.error_12x12;
            this.pictProgramsError.Location = new System.Drawing.Point(20, 20);
            this.pictProgramsError.Name = "pictProgramsError";
            this.pictProgramsError.Size = new System.Drawing.Size(12, 12);
            this.pictProgramsError.TabIndex = 1;
            this.pictProgramsError.TabStop = false;
            // 
            // panel3
            // 
            this.panel3.BackgroundImage = Symetra.rsUI.Properties.Resources.junkfiles_42x42;
            this.panel3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.panel3.Controls.Add(this.pictJunkFilesError);
            this.panel3.Location = new System.Drawing.Point(60, 171);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(42, 42);
            this.panel3.TabIndex = 6;
            // 
            // pictJunkFilesError
            // 
            this.pictJunkFilesError.BackColor = System.Drawing.Color.Transparent;
            this.pictJunkFilesError.Image = Symetra.rsUI.Properties.Resources.error_12x12;
            this.pictJunkFilesError.Location = new System.Drawing.Point(20, 20);
            this.pictJunkFilesError.Name = "pictJunkFilesError";
            this.pictJunkFilesError.Size = new System.Drawing.Size(12, 12);
            this.pictJunkFilesError.TabIndex = 1;
            this.pictJunkFilesError.TabStop = false;
            // 
            // panel4
            // 
            this.panel4.BackgroundImage = Symetra.rsUI.Properties.Resources.errors_42x42;
            this.panel4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.panel4.Controls.Add(this.pictErrorsError);
            this.panel4.Location = new System.Drawing.Point(60, 216);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(42, 42);
            this.panel4.TabIndex = 7;
            // 
            // pictErrorsError
            // 
            this.pictErrorsError.BackColor = System.Drawing.Color.Transparent;
            this.pictErrorsError.Image = Symetra.rsUI.Properties.Resources.error_12x12;
            this.pictErrorsError.Location = new System.Drawing.Point(20, 20);
            this.pictErrorsError.Name = "pictErrorsError";
            this.pictErrorsError.Size = new System.Drawing.Size(12, 12);
            this.pictErrorsError.TabIndex = 1;
            this.pictErrorsError.TabStop = false;
            // 
            // panel5
            // 
            this.panel5.BackgroundImage = Symetra.rsUI.Properties.Resources.settings_42x42;
            this.panel5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.panel5.Controls.Add(this.pictSettingsError);
            this.panel5.Location = new System.Drawing.Point(60, 261);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(42, 42);
            this.panel5.TabIndex = 8;
            // 
            // pictSettingsError
            // 
            this.pictSettingsError.BackColor = System.Drawing.Color.Transparent;
            this.pictSettingsError.Image = Symetra.rsUI.Properties.Resources.error_12x12;
            this.pictSettingsError.Location = new System.Drawing.Point(20, 20);
            this.pictSettingsError.Name = "pictSettingsError";
            this.pictSettingsError.Size = new System.Drawing.Size(12, 12);
            this.pictSettingsError.TabIndex = 1;
            this.pictSettingsError.TabStop = false;
            // 
            // separatorNavRight
            // 
            this.separatorNavRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.separatorNavRight.Location = new System.Drawing.Point(297, 0);
            this.separatorNavRight.Name = "separatorNavRight";
            this.separatorNavRight.Size = new System.Drawing.Size(1, 378);
            this.separatorNavRight.TabIndex = 20;
            this.separatorNavRight.TabStop = false;
            // 
            // pictScanner
            // 
            this.pictScanner.Image = Symetra.rsUI.Properties.Resources.scanner_90x90;
            this.pictScanner.Location = new System.Drawing.Point(59, 39);
            this.pictScanner.Name = "pictScanner";
            this.pictScanner.Size = new System.Drawing.Size(90, 90);
            this.pictScanner.TabIndex = 5;
            this.pictScanner.TabStop = false;
            this.pictScanner.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblScanStatusPercent_MouseDown);
            // 
            // ctlFeature_Optmizer
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panelScanPost);
            this.Controls.Add(this.panelScan);
            this.Name = "ctlFeature_Optmizer";
            this.Size = new System.Drawing.Size(780, 1141);
            this.Load += new System.EventHandler(this.ctlFeature_Optimizer_Load);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblScanStatusPercent_MouseDown);
            this.panelScanPost.ResumeLayout(false);
            this.panelScanResults.ResumeLayout(false);
            this.panelScan.ResumeLayout(false);
            this.panelScanStatus.ResumeLayout(false);
            this.panelScanResultsLeft.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictMemoryError)).EndInit();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictProgramsError)).EndInit();
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictJunkFilesError)).EndInit();
            this.panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictErrorsError)).EndInit();
            this.panel5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictSettingsError)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.separatorNavRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictScanner)).EndInit();
            this.ResumeLayout(false);

        }
        
        #endregion

        private rsUICtls.Panel panelScan;
        private rsUICtls.Panel panelScanStatus;
        private System.Windows.Forms.Label lblScanStatusDetails;
        private rsUICtls.PictureBox pictScanner;
        private System.Windows.Forms.Label lblScanStatusPercent;
        private rsUICtls.Panel panelScanPost;
        private rsUICtls.Button cmdClean;
        private rsUICtls.Panel panelScanResults;
        private rsUICtls.HtmlRenderer.HtmlLabel htmlPostSummary;
        private rsUICtls.Panel panel1;
        private rsUICtls.Panel panel5;
        private rsUICtls.Panel panel4;
        private rsUICtls.Panel panel3;
        private rsUICtls.Panel panel2;
        private System.Windows.Forms.Label lblPostSettingsDetail;
        private System.Windows.Forms.Label lblPostErrorsDetail;
        private System.Windows.Forms.Label lblPostJunkFilesDetail;
        private System.Windows.Forms.Label lblPostProgramsDetail;
        private System.Windows.Forms.Label lblPostMemoryDetail;
        private System.Windows.Forms.Label lblPostSettings;
        private System.Windows.Forms.Label lblPostErrors;
        private System.Windows.Forms.Label lblPostJunkFiles;
        private System.Windows.Forms.Label lblPostPrograms;
        private System.Windows.Forms.Label lblPostMemory;
        private rsUICtls.PictureBox pictMemoryError;
        private rsUICtls.PictureBox pictSettingsError;
        private rsUICtls.PictureBox pictErrorsError;
        private rsUICtls.PictureBox pictJunkFilesError;
        private rsUICtls.PictureBox pictProgramsError;
        private rsUICtls.LinkLabel lnkDetails;
        private rsUICtls.Panel panel6;
        private rsUICtls.Panel panelScanResultsLeft;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.Label lblHeaderSub;
        private rsUICtls.PictureBox separatorNavRight;
        private rsUICtls.PictureBox pictureBox1;
    }
}
