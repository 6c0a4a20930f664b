namespace Reason.rsUI.Features
{
    partial class ctlFeature_Settings_Scanning
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlFeature_Settings_Scanning));
            this.panelMain = new Reason.rsUICtls.BaseControls.FlowLayoutPanel();
            this.panelHeader = new Reason.rsUICtls.BaseControls.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.panelScheduleScans = new Reason.rsUICtls.BaseControls.Panel();
            this.panelSchedule = new Reason.rsUICtls.BaseControls.Panel();
            this.panel3 = new Reason.rsUICtls.BaseControls.Panel();
            this.rdoDaysEvery = new Reason.rsUICtls.BaseControls.RadioButton();
            this.rdoDaysOther = new Reason.rsUICtls.BaseControls.RadioButton();
            this.panel4 = new Reason.rsUICtls.BaseControls.Panel();
            this.rdoScanTypeFull = new Reason.rsUICtls.BaseControls.RadioButton();
            this.rdoScanTypeQuick = new Reason.rsUICtls.BaseControls.RadioButton();
            this.cmbScanTime = new Reason.rsUICtls.BaseControls.ComboBox();
            this.lblScanTime = new System.Windows.Forms.Label();
            this.lblScanDays = new System.Windows.Forms.Label();
            this.lblScanType = new System.Windows.Forms.Label();
            this.ckScanning = new Reason.rsUICtls.BaseControls.Toggle();
            this.lblScanningDetails = new System.Windows.Forms.Label();
            this.lblScanningHeader = new System.Windows.Forms.Label();
            this.panelBasic = new Reason.rsUICtls.BaseControls.Panel();
            this.ckNoificationScanScheduled = new Reason.rsUICtls.BaseControls.CheckBox();
            this.ckNoificationScan = new Reason.rsUICtls.BaseControls.CheckBox();
            this.lblNotificationsHeader = new System.Windows.Forms.Label();
            this.panelAdvanced = new Reason.rsUICtls.BaseControls.Panel();
            this.ckMethodsCloud = new Reason.rsUICtls.BaseControls.CheckBox();
            this.ckMethodsHeuristics = new Reason.rsUICtls.BaseControls.CheckBox();
            this.ckMethodsSignatures = new Reason.rsUICtls.BaseControls.CheckBox();
            this.lblMethods = new System.Windows.Forms.Label();
            this.ckCompoundOLE = new Reason.rsUICtls.BaseControls.CheckBox();
            this.ckCompoundInstallers = new Reason.rsUICtls.BaseControls.CheckBox();
            this.ckCompoundArchives = new Reason.rsUICtls.BaseControls.CheckBox();
            this.lblCompoundFiles = new System.Windows.Forms.Label();
            this.panel2 = new Reason.rsUICtls.BaseControls.Panel();
            this.rdoFileTypesExtension = new Reason.rsUICtls.BaseControls.RadioButton();
            this.rdoFileTypesFormat = new Reason.rsUICtls.BaseControls.RadioButton();
            this.rdoFileTypesAll = new Reason.rsUICtls.BaseControls.RadioButton();
            this.lblFileTypes = new System.Windows.Forms.Label();
            this.lblOptimization = new System.Windows.Forms.Label();
            this.ckOptimizeScan = new Reason.rsUICtls.BaseControls.CheckBox();
            this.lblAdvancedHeader = new System.Windows.Forms.Label();
            this.lblAdvancedDetails = new System.Windows.Forms.Label();
            this.help = new Reason.rsUICtls.CommonControls.Help();
            this.panel1 = new Reason.rsUICtls.BaseControls.Panel();
            this.panelMain.SuspendLayout();
            this.panelHeader.SuspendLayout();
            this.panelScheduleScans.SuspendLayout();
            this.panelSchedule.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panelBasic.SuspendLayout();
            this.panelAdvanced.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelMain
            // 
            this.panelMain.AutoScroll = true;
            this.panelMain.Controls.Add(this.panelHeader);
            this.panelMain.Controls.Add(this.panelScheduleScans);
            this.panelMain.Controls.Add(this.panelBasic);
            this.panelMain.Controls.Add(this.panelAdvanced);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(0, 0);
            this.panelMain.Name = "panelMain";
            this.panelMain.Padding = new System.Windows.Forms.Padding(23, 20, 23, 0);
            this.panelMain.Size = new System.Drawing.Size(610, 1071);
            this.panelMain.TabIndex = 55;
            this.panelMain.Paint += new System.Windows.Forms.PaintEventHandler(this.panelMain_Paint);
            // 
            // panelHeader
            // 
            this.panelHeader.Controls.Add(this.lblHeader);
            this.panelHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelHeader.Location = new System.Drawing.Point(23, 20);
            this.panelHeader.Margin = new System.Windows.Forms.Padding(0);
            this.panelHeader.Name = "panelHeader";
            this.panelHeader.Size = new System.Drawing.Size(564, 40);
            this.panelHeader.TabIndex = 51;
            // 
            // lblHeader
            // 
            this.lblHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblHeader.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.lblHeader.Location = new System.Drawing.Point(0, 0);
            this.lblHeader.Margin = new System.Windows.Forms.Padding(0);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(564, 40);
            this.lblHeader.TabIndex = 51;
            this.lblHeader.Text = ((string)(resources.GetObject("lblHeader.Text")));
            // 
            // panelScheduleScans
            // 
            this.panelScheduleScans.Controls.Add(this.panelSchedule);
            this.panelScheduleScans.Controls.Add(this.ckScanning);
            this.panelScheduleScans.Controls.Add(this.lblScanningDetails);
            this.panelScheduleScans.Controls.Add(this.lblScanningHeader);
            this.panelScheduleScans.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelScheduleScans.Location = new System.Drawing.Point(23, 60);
            this.panelScheduleScans.Margin = new System.Windows.Forms.Padding(0);
            this.panelScheduleScans.Name = "panelScheduleScans";
            this.panelScheduleScans.Size = new System.Drawing.Size(564, 316);
            this.panelScheduleScans.TabIndex = 42;
            // 
            // panelSchedule
            // 
            this.panelSchedule.Controls.Add(this.panel3);
            this.panelSchedule.Controls.Add(this.panel4);
            this.panelSchedule.Controls.Add(this.cmbScanTime);
            this.panelSchedule.Controls.Add(this.lblScanTime);
            this.panelSchedule.Controls.Add(this.lblScanDays);
            this.panelSchedule.Controls.Add(this.lblScanType);
            this.panelSchedule.Location = new System.Drawing.Point(43, 93);
            this.panelSchedule.Name = "panelSchedule";
            this.panelSchedule.Size = new System.Drawing.Size(510, 210);
            this.panelSchedule.TabIndex = 14;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.rdoDaysEvery);
            this.panel3.Controls.Add(this.rdoDaysOther);
            this.panel3.Location = new System.Drawing.Point(2, 99);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(357, 52);
            this.panel3.TabIndex = 19;
            // 
            // rdoDaysEvery
            // 
            this.rdoDaysEvery.AutoSize = true;
            this.rdoDaysEvery.Checked = true;
            this.rdoDaysEvery.Location = new System.Drawing.Point(1, 3);
            this.rdoDaysEvery.Name = "rdoDaysEvery";
            this.rdoDaysEvery.Size = new System.Drawing.Size(75, 17);
            this.rdoDaysEvery.TabIndex = 1;
            this.rdoDaysEvery.TabStop = true;
            this.rdoDaysEvery.Text = "Every day";
            this.rdoDaysEvery.UseVisualStyleBackColor = true;
            this.rdoDaysEvery.CheckedChanged += new System.EventHandler(this.rdoDaysEvery_CheckedChanged);
            // 
            // rdoDaysOther
            // 
            this.rdoDaysOther.AutoSize = true;
            this.rdoDaysOther.Location = new System.Drawing.Point(1, 26);
            this.rdoDaysOther.Name = "rdoDaysOther";
            this.rdoDaysOther.Size = new System.Drawing.Size(102, 17);
            this.rdoDaysOther.TabIndex = 2;
            this.rdoDaysOther.TabStop = true;
            this.rdoDaysOther.Text = "Every weekday";
            this.rdoDaysOther.UseVisualStyleBackColor = true;
            this.rdoDaysOther.CheckedChanged += new System.EventHandler(this.rdoDaysOther_CheckedChanged);
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.rdoScanTypeFull);
            this.panel4.Controls.Add(this.rdoScanTypeQuick);
            this.panel4.Location = new System.Drawing.Point(2, 20);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(357, 52);
            this.panel4.TabIndex = 18;
            // 
            // rdoScanTypeFull
            // 
            this.rdoScanTypeFull.AutoSize = true;
            this.rdoScanTypeFull.Checked = true;
            this.rdoScanTypeFull.Location = new System.Drawing.Point(1, 3);
            this.rdoScanTypeFull.Name = "rdoScanTypeFull";
            this.rdoScanTypeFull.Size = new System.Drawing.Size(181, 17);
            this.rdoScanTypeFull.TabIndex = 1;
            this.rdoScanTypeFull.TabStop = true;
            this.rdoScanTypeFull.Text = "Full scan (scans all drives/files)";
            this.rdoScanTypeFull.UseVisualStyleBackColor = true;
            this.rdoScanTypeFull.CheckedChanged += new System.EventHandler(this.rdoScanTypeFull_CheckedChanged);
            // 
            // rdoScanTypeQuick
            // 
            this.rdoScanTypeQuick.AutoSize = true;
            this.rdoScanTypeQuick.Location = new System.Drawing.Point(1, 26);
            this.rdoScanTypeQuick.Name = "rdoScanTypeQuick";
            this.rdoScanTypeQuick.Size = new System.Drawing.Size(82, 17);
            this.rdoScanTypeQuick.TabIndex = 2;
            this.rdoScanTypeQuick.TabStop = true;
            this.rdoScanTypeQuick.Text = "Quick scan";
            this.rdoScanTypeQuick.UseVisualStyleBackColor = true;
            this.rdoScanTypeQuick.CheckedChanged += new System.EventHandler(this.rdoScanTypeQuick_CheckedChanged);
            // 
            // cmbScanTime
            // 
            this.cmbScanTime.BackColor = System.Drawing.Color.White;
            this.cmbScanTime.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbScanTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbScanTime.FormattingEnabled = true;
            this.cmbScanTime.Location = new System.Drawing.Point(2, 180);
            this.cmbScanTime.Name = "cmbScanTime";
            this.cmbScanTime.Size = new System.Drawing.Size(144, 21);
            this.cmbScanTime.TabIndex = 17;
            this.cmbScanTime.SelectedIndexChanged += new System.EventHandler(this.cmbScanTime_SelectedIndexChanged);
            // 
            // lblScanTime
            // 
            this.lblScanTime.AutoSize = true;
            this.lblScanTime.Location = new System.Drawing.Point(-1, 161);
            this.lblScanTime.Name = "lblScanTime";
            this.lblScanTime.Size = new System.Drawing.Size(106, 13);
            this.lblScanTime.TabIndex = 4;
            this.lblScanTime.Text = "Scan Time";
            // 
            // lblScanDays
            // 
            this.lblScanDays.AutoSize = true;
            this.lblScanDays.Location = new System.Drawing.Point(-1, 83);
            this.lblScanDays.Name = "lblScanDays";
            this.lblScanDays.Size = new System.Drawing.Size(91, 13);
            this.lblScanDays.TabIndex = 3;
            this.lblScanDays.Text = "Scan Days";
            // 
            // lblScanType
            // 
            this.lblScanType.AutoSize = true;
            this.lblScanType.Location = new System.Drawing.Point(-1, 4);
            this.lblScanType.Name = "lblScanType";
            this.lblScanType.Size = new System.Drawing.Size(98, 13);
            this.lblScanType.TabIndex = 0;
            this.lblScanType.Text = "Scan Type";
            // 
            // ckScanning
            // 
            this.ckScanning.AutoSize = true;
            this.ckScanning.Location = new System.Drawing.Point(6, 58);
            this.ckScanning.MinimumSize = new System.Drawing.Size(0, 22);
            this.ckScanning.Name = "ckScanning";
            this.ckScanning.Size = new System.Drawing.Size(245, 22);
            this.ckScanning.TabIndex = 13;
            this.ckScanning.Text = "Scan regularly for threats";
            this.ckScanning.UseVisualStyleBackColor = true;
            this.ckScanning.CheckedChanged += new System.EventHandler(this.ckScanning_CheckedChanged);
            // 
            // lblScanningDetails
            // 
            this.lblScanningDetails.Location = new System.Drawing.Point(3, 34);
            this.lblScanningDetails.Name = "lblScanningDetails";
            this.lblScanningDetails.Size = new System.Drawing.Size(536, 20);
            this.lblScanningDetails.TabIndex = 11;
            this.lblScanningDetails.Text = ((string)(resources.GetObject("lblScanningDetails.Text")));
            // 
            // lblScanningHeader
            // 
            this.lblScanningHeader.AutoSize = true;
            this.lblScanningHeader.Font = new System.Drawing.Font(((string)(resources.GetObject("resource.FontFamily"))), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblScanningHeader.Location = new System.Drawing.Point(3, 10);
            this.lblScanningHeader.Name = "lblScanningHeader";
            this.lblScanningHeader.Size = new System.Drawing.Size(58, 15);
            this.lblScanningHeader.TabIndex = 12;
            this.lblScanningHeader.Text = "Scanning";
            // 
            // panelBasic
            // 
            this.panelBasic.Controls.Add(this.ckNoificationScanScheduled);
            this.panelBasic.Controls.Add(this.ckNoificationScan);
            this.panelBasic.Controls.Add(this.lblNotificationsHeader);
            this.panelBasic.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelBasic.Location = new System.Drawing.Point(23, 376);
            this.panelBasic.Margin = new System.Windows.Forms.Padding(0);
            this.panelBasic.Name = "panelBasic";
            this.panelBasic.Size = new System.Drawing.Size(564, 105);
            this.panelBasic.TabIndex = 44;
            // 
            // ckNoificationScanScheduled
            // 
            this.ckNoificationScanScheduled.AutoSize = true;
            this.ckNoificationScanScheduled.Location = new System.Drawing.Point(6, 58);
            this.ckNoificationScanScheduled.Name = "ckNoificationScanScheduled";
            this.ckNoificationScanScheduled.Size = new System.Drawing.Size(300, 17);
            this.ckNoificationScanScheduled.TabIndex = 19;
            this.ckNoificationScanScheduled.Text = "Scan for viruses on a regular schedule (recommended)";
            this.ckNoificationScanScheduled.UseVisualStyleBackColor = true;
            this.ckNoificationScanScheduled.CheckedChanged += new System.EventHandler(this.ckNoificationScanScheduled_CheckedChanged);
            // 
            // ckNoificationScan
            // 
            this.ckNoificationScan.AutoSize = true;
            this.ckNoificationScan.Location = new System.Drawing.Point(6, 34);
            this.ckNoificationScan.Name = "ckNoificationScan";
            this.ckNoificationScan.Size = new System.Drawing.Size(222, 17);
            this.ckNoificationScan.TabIndex = 18;
            this.ckNoificationScan.Text = "Scan for viruses while using your computer";
            this.ckNoificationScan.UseVisualStyleBackColor = true;
            this.ckNoificationScan.CheckedChanged += new System.EventHandler(this.ckNoificationScan_CheckedChanged);
            // 
            // lblNotificationsHeader
            // 
            this.lblNotificationsHeader.AutoSize = true;
            this.lblNotificationsHeader.Font = new System.Drawing.Font(((string)(resources.GetObject("resource.FontFamily"))), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNotificationsHeader.Location = new System.Drawing.Point(3, 10);
            this.lblNotificationsHeader.Name = "lblNotificationsHeader";
            this.lblNotificationsHeader.Size = new System.Drawing.Size(122, 15);
            this.lblNotificationsHeader.TabIndex = 11;
            this.lblNotificationsHeader.Text = "Scanning at Runtime";
            // 
            // panelAdvanced
            // 
            this.panelAdvanced.Controls.Add(this.ckMethodsCloud);
            this.panelAdvanced.Controls.Add(this.ckMethodsHeuristics);
            this.panelAdvanced.Controls.Add(this.ckMethodsSignatures);
            this.panelAdvanced.Controls.Add(this.lblMethods);
            this.panelAdvanced.Controls.Add(this.ckCompoundOLE);
            this.panelAdvanced.Controls.Add(this.ckCompoundInstallers);
            this.panelAdvanced.Controls.Add(this.ckCompoundArchives);
            this.panelAdvanced.Controls.Add(this.lblCompoundFiles);
            this.panelAdvanced.Controls.Add(this.panel2);
            this.panelAdvanced.Controls.Add(this.lblFileTypes);
            this.panelAdvanced.Controls.Add(this.lblOptimization);
            this.panelAdvanced.Controls.Add(this.ckOptimizeScan);
            this.panelAdvanced.Controls.Add(this.lblAdvancedHeader);
            this.panelAdvanced.Controls.Add(this.lblAdvancedDetails);
            this.panelAdvanced.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelAdvanced.Location = new System.Drawing.Point(23, 481);
            this.panelAdvanced.Margin = new System.Windows.Forms.Padding(0);
            this.panelAdvanced.Name = "panelAdvanced";
            this.panelAdvanced.Size = new System.Drawing.Size(564, 528);
            this.panelAdvanced.TabIndex = 43;
            // 
            // ckMethodsCloud
            // 
            this.ckMethodsCloud.AutoSize = true;
            this.ckMethodsCloud.Location = new System.Drawing.Point(45, 454);
            this.ckMethodsCloud.Name = "ckMethodsCloud";
            this.ckMethodsCloud.Size = new System.Drawing.Size(93, 17);
            this.ckMethodsCloud.TabIndex = 33;
            this.ckMethodsCloud.Text = "Cloud Lookup";
            this.ckMethodsCloud.UseVisualStyleBackColor = true;
            this.ckMethodsCloud.CheckedChanged += new System.EventHandler(this.ckMethodsCloud_CheckedChanged);
            // 
            // ckMethodsHeuristics
            // 
            this.ckMethodsHeuristics.AutoSize = true;
            this.ckMethodsHeuristics.Location = new System.Drawing.Point(45, 429);
            this.ckMethodsHeuristics.Name = "ckMethodsHeuristics";
            this.ckMethodsHeuristics.Size = new System.Drawing.Size(107, 17);
            this.ckMethodsHeuristics.TabIndex = 32;
            this.ckMethodsHeuristics.Text = "Heuristics (slower)";
            this.ckMethodsHeuristics.UseVisualStyleBackColor = true;
            this.ckMethodsHeuristics.CheckedChanged += new System.EventHandler(this.ckMethodsHeuristics_CheckedChanged);
            // 
            // ckMethodsSignatures
            // 
            this.ckMethodsSignatures.AutoSize = true;
            this.ckMethodsSignatures.Checked = true;
            this.ckMethodsSignatures.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckMethodsSignatures.Enabled = false;
            this.ckMethodsSignatures.Location = new System.Drawing.Point(45, 404);
            this.ckMethodsSignatures.Name = "ckMethodsSignatures";
            this.ckMethodsSignatures.Size = new System.Drawing.Size(111, 17);
            this.ckMethodsSignatures.TabIndex = 31;
            this.ckMethodsSignatures.Text = "Signatures  (recom";
            this.ckMethodsSignatures.UseVisualStyleBackColor = true;
            this.ckMethodsSignatures.CheckedChanged += new System.EventHandler(this.ckMethodsSignatures_CheckedChanged);
            // 
            // lblMethods
            // 
            this.lblMethods.AutoSize = true;
            this.lblMethods.Location = new System.Drawing.Point(42, 381);
            this.lblMethods.Name = "lblMethods";
            this.lblMethods.Size = new System.Drawing.Size(76, 13);
            this.lblMethods.TabIndex = 30;
            this.lblMethods.Text = "Methods";
            // 
            // ckCompoundOLE
            // 
            this.ckCompoundOLE.AutoSize = true;
            this.ckCompoundOLE.Location = new System.Drawing.Point(45, 337);
            this.ckCompoundOLE.Name = "ckCompoundOLE";
            this.ckCompoundOLE.Size = new System.Drawing.Size(112, 17);
            this.ckCompoundOLE.TabIndex = 29;
            this.ckCompoundOLE.Text = "Microsoft Office embedded objects (Word,etc.)";
            this.ckCompoundOLE.UseVisualStyleBackColor = true;
            this.ckCompoundOLE.CheckedChanged += new System.EventHandler(this.ckCompoundOLE_CheckedChanged);
            // 
            // ckCompoundInstallers
            // 
            this.ckCompoundInstallers.AutoSize = true;
            this.ckCompoundInstallers.Location = new System.Drawing.Point(45, 312);
            this.ckCompoundInstallers.Name = "ckCompoundInstallers";
            this.ckCompoundInstallers.Size = new System.Drawing.Size(94, 17);
            this.ckCompoundInstallers.TabIndex = 28;
            this.ckCompoundInstallers.Text = "Installers (.exe,etc.)";
            this.ckCompoundInstallers.UseVisualStyleBackColor = true;
            this.ckCompoundInstallers.CheckedChanged += new System.EventHandler(this.ckCompoundInstallers_CheckedChanged);
            // 
            // ckCompoundArchives
            // 
            this.ckCompoundArchives.AutoSize = true;
            this.ckCompoundArchives.Location = new System.Drawing.Point(45, 287);
            this.ckCompoundArchives.Name = "ckCompoundArchives";
            this.ckCompoundArchives.Size = new System.Drawing.Size(158, 17);
            this.ckCompoundArchives.TabIndex = 27;
            this.ckCompoundArchives.Text = "Archives (.zip,.rar,.cab,etc.)";
            this.ckCompoundArchives.UseVisualStyleBackColor = true;
            this.ckCompoundArchives.CheckedChanged += new System.EventHandler(this.ckCompoundArchives_CheckedChanged);
            // 
            // lblCompoundFiles
            // 
            this.lblCompoundFiles.AutoSize = true;
            this.lblCompoundFiles.Location = new System.Drawing.Point(42, 266);
            this.lblCompoundFiles.Name = "lblCompoundFiles";
            this.lblCompoundFiles.Size = new System.Drawing.Size(110, 13);
            this.lblCompoundFiles.TabIndex = 26;
            this.lblCompoundFiles.Text = "Compound Files";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.rdoFileTypesExtension);
            this.panel2.Controls.Add(this.rdoFileTypesFormat);
            this.panel2.Controls.Add(this.rdoFileTypesAll);
            this.panel2.Location = new System.Drawing.Point(45, 162);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(434, 79);
            this.panel2.TabIndex = 25;
            // 
            // rdoFileTypesExtension
            // 
            this.rdoFileTypesExtension.AutoSize = true;
            this.rdoFileTypesExtension.Location = new System.Drawing.Point(0, 49);
            this.rdoFileTypesExtension.Name = "rdoFileTypesExtension";
            this.rdoFileTypesExtension.Size = new System.Drawing.Size(134, 17);
            this.rdoFileTypesExtension.TabIndex = 2;
            this.rdoFileTypesExtension.Text = "Only files with extension";
            this.rdoFileTypesExtension.UseVisualStyleBackColor = true;
            this.rdoFileTypesExtension.CheckedChanged += new System.EventHandler(this.rdoFileTypesExtension_CheckedChanged);
            // 
            // rdoFileTypesFormat
            // 
            this.rdoFileTypesFormat.AutoSize = true;
            this.rdoFileTypesFormat.Location = new System.Drawing.Point(0, 26);
            this.rdoFileTypesFormat.Name = "rdoFileTypesFormat";
            this.rdoFileTypesFormat.Size = new System.Drawing.Size(136, 17);
            this.rdoFileTypesFormat.TabIndex = 1;
            this.rdoFileTypesFormat.TabStop = true;
            this.rdoFileTypesFormat.Text = "All known file formats";
            this.rdoFileTypesFormat.UseVisualStyleBackColor = true;
            this.rdoFileTypesFormat.CheckedChanged += new System.EventHandler(this.rdoFileTypesFormat_CheckedChanged);
            // 
            // rdoFileTypesAll
            // 
            this.rdoFileTypesAll.AutoSize = true;
            this.rdoFileTypesAll.Location = new System.Drawing.Point(0, 3);
            this.rdoFileTypesAll.Name = "rdoFileTypesAll";
            this.rdoFileTypesAll.Size = new System.Drawing.Size(57, 17);
            this.rdoFileTypesAll.TabIndex = 0;
            this.rdoFileTypesAll.Text = "All files";
            this.rdoFileTypesAll.UseVisualStyleBackColor = true;
            this.rdoFileTypesAll.CheckedChanged += new System.EventHandler(this.rdoFileTypesAll_CheckedChanged);
            // 
            // lblFileTypes
            // 
            this.lblFileTypes.AutoSize = true;
            this.lblFileTypes.Location = new System.Drawing.Point(42, 146);
            this.lblFileTypes.Name = "lblFileTypes";
            this.lblFileTypes.Size = new System.Drawing.Size(55, 13);
            this.lblFileTypes.TabIndex = 19;
            this.lblFileTypes.Text = "File Types";
            // 
            // lblOptimization
            // 
            this.lblOptimization.AutoSize = true;
            this.lblOptimization.Location = new System.Drawing.Point(42, 83);
            this.lblOptimization.Name = "lblOptimization";
            this.lblOptimization.Size = new System.Drawing.Size(92, 13);
            this.lblOptimization.TabIndex = 18;
            this.lblOptimization.Text = "Optimization";
            // 
            // ckOptimizeScan
            // 
            this.ckOptimizeScan.AutoSize = true;
            this.ckOptimizeScan.Location = new System.Drawing.Point(45, 103);
            this.ckOptimizeScan.Name = "ckOptimizeScan";
            this.ckOptimizeScan.Size = new System.Drawing.Size(183, 17);
            this.ckOptimizeScan.TabIndex = 17;
            this.ckOptimizeScan.Text = "Optimize scan (not recommended)";
            this.ckOptimizeScan.UseVisualStyleBackColor = true;
            this.ckOptimizeScan.CheckedChanged += new System.EventHandler(this.ckOptimizeScan_CheckedChanged);
            // 
            // lblAdvancedHeader
            // 
            this.lblAdvancedHeader.AutoSize = true;
            this.lblAdvancedHeader.Font = new System.Drawing.Font(((string)(resources.GetObject("resource.FontFamily"))), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAdvancedHeader.Location = new System.Drawing.Point(3, 10);
            this.lblAdvancedHeader.Name = "lblAdvancedHeader";
            this.lblAdvancedHeader.Size = new System.Drawing.Size(111, 15);
            this.lblAdvancedHeader.TabIndex = 10;
            this.lblAdvancedHeader.Text = "Advanced Options";
            // 
            // lblAdvancedDetails
            // 
            this.lblAdvancedDetails.Location = new System.Drawing.Point(3, 34);
            this.lblAdvancedDetails.Name = "lblAdvancedDetails";
            this.lblAdvancedDetails.Size = new System.Drawing.Size(550, 35);
            this.lblAdvancedDetails.TabIndex = 8;
            this.lblAdvancedDetails.Text = ((string)(resources.GetObject("lblAdvancedDetails.Text")));
            // 
            // help
            // 
            this.help.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.help.BackColor = System.Drawing.Color.White;
            this.help.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("help.BackgroundImage")));
            this.help.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.help.Location = new System.Drawing.Point(559, 20);
            this.help.Name = "help";
            this.help.Size = new System.Drawing.Size(28, 28);
            this.help.TabIndex = 53;
            this.help.Click += new System.EventHandler(this.help_Click);
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(23, 20);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(23, 20, 23, 0);
            this.panel1.Size = new System.Drawing.Size(564, 1051);
            this.panel1.TabIndex = 17;
            // 
            // ctlFeature_Settings_Scanning
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.help);
            this.Controls.Add(this.panelMain);
            this.Name = "ctlFeature_Settings_Scanning";
            this.Size = new System.Drawing.Size(610, 1071);
            this.Load += new System.EventHandler(this.ctlFeature_Settings_Scanning_Load);
            this.panelMain.ResumeLayout(false);
            this.panelHeader.ResumeLayout(false);
            this.panelScheduleScans.ResumeLayout(false);
            this.panelScheduleScans.PerformLayout();
            this.panelSchedule.ResumeLayout(false);
            this.panelSchedule.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panelBasic.ResumeLayout(false);
            this.panelBasic.PerformLayout();
            this.panelAdvanced.ResumeLayout(false);
            this.panelAdvanced.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }

        private Reason.rsUICtls.BaseControls.FlowLayoutPanel panelMain;
        private Reason.rsUICtls.BaseControls.Panel panelHeader;
        private Reason.rsUICtls.CommonControls.Help help;
        private System.Windows.Forms.Label lblNotificationsHeader;
        private Reason.rsUICtls.BaseControls.CheckBox ckNoificationScan;
        private System.Windows.Forms.Label lblScanningDetails;
        private System.Windows.Forms.Label lblHeader;
        private Reason.rsUICtls.BaseControls.Panel panelBasic;
        private System.Windows.Forms.Label lblScanningHeader;
        private Reason.rsUICtls.BaseControls.Panel panelScheduleScans;
        private Reason.rsUICtls.BaseControls.Panel panelSchedule;
        private System.Windows.Forms.Label lblMethods;
        private System.Windows.Forms.Label lblScanTime;
        private System.Windows.Forms.Label lblScanDays;
        private System.Windows.Forms.Label lblFileTypes;
        private System.Windows.Forms.Label lblScanType;
        private Reason.rsUICtls.BaseControls.Panel panelAdvanced;
        private System.Windows.Forms.Label lblAdvancedHeader;
        private Reason.rsUICtls.BaseControls.Toggle ckScanning;
        private Reason.rsUICtls.BaseControls.ComboBox cmbScanTime;
        private Reason.rsUICtls.BaseControls.RadioButton rdoFileTypesExtension;
        private Reason.rsUICtls.BaseControls.RadioButton rdoFileTypesFormat;
        private Reason.rsUICtls.BaseControls.RadioButton rdoFileTypesAll;
        private Reason.rsUICtls.BaseControls.CheckBox ckNoificationScanScheduled;
        private Reason.rsUICtls.BaseControls.RadioButton rdoDaysOther;
        private Reason.rsUICtls.BaseControls.RadioButton rdoDaysEvery;
        private Reason.rsUICtls.BaseControls.Panel panel1;
        private Reason.rsUICtls.BaseControls.Panel panel4;
        private Reason.rsUICtls.BaseControls.RadioButton rdoScanTypeQuick;
        private Reason.rsUICtls.BaseControls.RadioButton rdoScanTypeFull;
        private Reason.rsUICtls.BaseControls.Panel panel2;
        private System.Windows.Forms.Label lblOptimization;
        private Reason.rsUICtls.BaseControls.CheckBox ckOptimizeScan;
        private System.Windows.Forms.Label lblAdvancedDetails;
        private System.Windows.Forms.Label lblCompoundFiles;
        private Reason.rsUICtls.BaseControls.CheckBox ckCompoundArchives;
        private Reason.rsUICtls.BaseControls.Panel panel3;
        private Reason.rsUICtls.BaseControls.CheckBox ckMethodsHeuristics;
        private Reason.rsUICtls.BaseControls.CheckBox ckMethodsSignatures;
        private Reason.rsUICtls.BaseControls.CheckBox ckCompoundInstallers;
        private Reason.rsUICtls.BaseControls.CheckBox ckCompoundOLE;
        private Reason.rsUICtls.BaseControls.CheckBox ckMethodsCloud;
    }
}
