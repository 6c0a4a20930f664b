namespace Reason.rsUI.Features
{
    public partial class ctlFeature_Home : System.Windows.Forms.UserControl
    {
        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
private void InitializeComponent(){this.panelRight=new Reason.rsUICtls.BaseControls.Panel();this.panelMain=new Reason.rsUICtls.BaseControls.Panel();this.panelScanProgress=new Reason.rsUICtls.BaseControls.Panel();this.lblScanDetectedHeader=new System.Windows.Forms.Label();this.lblScanDetected=new System.Windows.Forms.Label();this.lblScanCategory=new System.Windows.Forms.Label();this.lblScanDetail=new System.Windows.Forms.Label();this.panelScansHistory=new Reason.rsUICtls.BaseControls.Panel();this.flowLayoutPanel1=new Reason.rsUICtls.BaseControls.FlowLayoutPanel();this.lblNextScheduledScan=new System.Windows.Forms.Label();this.lnkNextScheduledScan=new Reason.rsUICtls.BaseControls.LinkLabel();this.lblLastScanQuick=new System.Windows.Forms.Label();this.lblLastScanFull=new System.Windows.Forms.Label();this.cmdScanPause=new Reason.rsUICtls.BaseControls.PictureBox();this.ScanProgress=new Reason.rsUICtls.BaseControls.PictureBox();this.cmdScanCancel=new Reason.rsUICtls.BaseControls.PictureBox();this.lblScanCount=new System.Windows.Forms.Label();this.lblScanType=new System.Windows.Forms.Label();this.panelBuyActivate=new Reason.rsUICtls.BaseControls.FlowLayoutPanel();this.lnkActivate=new Reason.rsUICtls.BaseControls.LinkLabel();this.lblBuyActivateSep=new System.Windows.Forms.Label();this.lnkBuy=new Reason.rsUICtls.BaseControls.LinkLabel();this.ScanButton=new Reason.rsUICtls.BaseControls.PictureBox();this.panelStatus=new Reason.rsUICtls.BaseControls.Panel();this.cmdStatus=new Reason.rsUICtls.BaseControls.Button();this.lblStatusHeader=new System.Windows.Forms.Label();this.lblStatusDetails=new System.Windows.Forms.Label();this.pictStatusIcon=new Reason.rsUICtls.BaseControls.PictureBox();this.panelLeft=new Reason.rsUICtls.BaseControls.Panel();this.panelLeftInner=new Reason.rsUICtls.BaseControls.Panel();this.penlLeftInnerTop=new Reason.rsUICtls.BaseControls.Panel();this.panelProtectionInner=new Reason.rsUICtls.BaseControls.FlowLayoutPanel();this.lnkProtection=new Reason.rsUICtls.BaseControls.LinkLabel();this.lblProtectionDetails=new System.Windows.Forms.Label();this.panelLeftHeaderProtection=new Reason.rsUICtls.BaseControls.Panel();this.lblProtectionHeader=new System.Windows.Forms.Label();this.pictProtection=new Reason.rsUICtls.BaseControls.PictureBox();this.penlLeftInnerMiddle=new Reason.rsUICtls.BaseControls.Panel();this.panel3=new Reason.rsUICtls.BaseControls.Panel();this.lblDetectionsHeader=new System.Windows.Forms.Label();this.pictDetections=new Reason.rsUICtls.BaseControls.PictureBox();this.lblDetectionsDetails=new System.Windows.Forms.Label();this.penlLeftInnerBottom=new Reason.rsUICtls.BaseControls.Panel();this.panelLicenseInner=new Reason.rsUICtls.BaseControls.FlowLayoutPanel();this.panel1=new Reason.rsUICtls.BaseControls.Panel();this.pictLicense=new Reason.rsUICtls.BaseControls.PictureBox();this.lblLicenseHeader=new System.Windows.Forms.Label();this.lblLicenseDetails=new System.Windows.Forms.Label();this.lnkLicense=new Reason.rsUICtls.BaseControls.LinkLabel();this.panelRight.SuspendLayout();this.panelMain.SuspendLayout();this.panelScanProgress.SuspendLayout();this.panelScansHistory.SuspendLayout();this.flowLayoutPanel1.SuspendLayout();((System.ComponentModel.ISupportInitialize)(this.cmdScanPause)).BeginInit();((System.ComponentModel.ISupportInitialize)(this.ScanProgress)).BeginInit();((System.ComponentModel.ISupportInitialize)(this.cmdScanCancel)).BeginInit();this.panelBuyActivate.SuspendLayout();((System.ComponentModel.ISupportInitialize)(this.ScanButton)).BeginInit();this.panelStatus.SuspendLayout();((System.ComponentModel.ISupportInitialize)(this.pictStatusIcon)).BeginInit();this.panelLeft.SuspendLayout();this.panelLeftInner.SuspendLayout();this.penlLeftInnerTop.SuspendLayout();this.panelProtectionInner.SuspendLayout();this.panelLeftHeaderProtection.SuspendLayout();((System.ComponentModel.ISupportInitialize)(this.pictProtection)).BeginInit();this.penlLeftInnerMiddle.SuspendLayout();this.panel3.SuspendLayout();((System.ComponentModel.ISupportInitialize)(this.pictDetections)).BeginInit();this.penlLeftInnerBottom.SuspendLayout();this.panelLicenseInner.SuspendLayout();this.panel1.SuspendLayout();((System.ComponentModel.ISupportInitialize)(this.pictLicense)).BeginInit();this.SuspendLayout();
// 
// panelRight
// 
this.panelRight.Controls.Add(this.panelMain);
this.panelRight.Controls.Add(this.panelStatus);
this.panelRight.Dock=System.Windows.Forms.DockStyle.Fill;
this.panelRight.Location=new System.Drawing.Point(250,6);
this.panelRight.Name="panelRight";
this.panelRight.Size=new System.Drawing.Size(548,472);
this.panelRight.TabIndex=7;
// 
// panelMain
// 
this.panelMain.Controls.Add(this.panelScanProgress);
this.panelMain.Controls.Add(this.panelScansHistory);
this.panelMain.Controls.Add(this.cmdScanPause);
this.panelMain.Controls.Add(this.ScanProgress);
this.panelMain.Controls.Add(this.cmdScanCancel);
this.panelMain.Controls.Add(this.lblScanCount);
this.panelMain.Controls.Add(this.lblScanType);
this.panelMain.Controls.Add(this.panelBuyActivate);
this.panelMain.Controls.Add(this.ScanButton);
this.panelMain.Dock=System.Windows.Forms.DockStyle.Fill;
this.panelMain.Location=new System.Drawing.Point(0,0);
this.panelMain.Name="panelMain";
this.panelMain.Size=new System.Drawing.Size(548,392);
this.panelMain.TabIndex=5;
this.panelMain.Paint+=new System.Windows.Forms.PaintEventHandler(this.panelMain_Paint);
// 
// panelScanProgress
// 
this.panelScanProgress.Controls.Add(this.lblScanDetectedHeader);
this.panelScanProgress.Controls.Add(this.lblScanDetected);
this.panelScanProgress.Controls.Add(this.lblScanCategory);
this.panelScanProgress.Controls.Add(this.lblScanDetail);
this.panelScanProgress.Location=new System.Drawing.Point(20,299);
this.panelScanProgress.Name="panelScanProgress";
this.panelScanProgress.Size=new System.Drawing.Size(507,72);
this.panelScanProgress.TabIndex=9;
this.panelScanProgress.Visible=false;
// 
// lblScanDetectedHeader
// 
this.lblScanDetectedHeader.Anchor=((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom|System.Windows.Forms.AnchorStyles.Left)));
this.lblScanDetectedHeader.AutoSize=true;
this.lblScanDetectedHeader.BackColor=System.Drawing.Color.Transparent;
this.lblScanDetectedHeader.Location=new System.Drawing.Point(3,50);
this.lblScanDetectedHeader.Name="lblScanDetectedHeader";
this.lblScanDetectedHeader.Size=new System.Drawing.Size(43,13);
this.lblScanDetectedHeader.TabIndex=10;
this.lblScanDetectedHeader.Text="lblScanDetectedHeader";
this.lblScanDetectedHeader.Visible=false;
// 
// lblScanDetected
// 
this.lblScanDetected.Anchor=((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom|System.Windows.Forms.AnchorStyles.Left)));
this.lblScanDetected.BackColor=System.Drawing.Color.Transparent;
this.lblScanDetected.Location=new System.Drawing.Point(-3,2);
this.lblScanDetected.Name="lblScanDetected";
this.lblScanDetected.Size=new System.Drawing.Size(70,48);
this.lblScanDetected.TabIndex=11;
this.lblScanDetected.Text="16";
this.lblScanDetected.TextAlign=System.Drawing.ContentAlignment.BottomLeft;
this.lblScanDetected.Visible=false;
// 
// lblScanCategory
// 
this.lblScanCategory.Anchor=((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom|System.Windows.Forms.AnchorStyles.Left)));
this.lblScanCategory.AutoEllipsis=true;
this.lblScanCategory.ForeColor=System.Drawing.Color.Gray;
this.lblScanCategory.Location=new System.Drawing.Point(106,29);
this.lblScanCategory.Name="lblScanCategory";
this.lblScanCategory.Size=new System.Drawing.Size(401,19);
this.lblScanCategory.TabIndex=7;
this.lblScanCategory.Text="lblScanCategory";
// 
// lblScanDetail
// 
this.lblScanDetail.Anchor=((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom|System.Windows.Forms.AnchorStyles.Left)));
this.lblScanDetail.AutoEllipsis=true;
this.lblScanDetail.ForeColor=System.Drawing.Color.Gray;
this.lblScanDetail.Location=new System.Drawing.Point(106,50);
this.lblScanDetail.Name="lblScanDetail";
this.lblScanDetail.Size=new System.Drawing.Size(401,22);
this.lblScanDetail.TabIndex=6;
this.lblScanDetail.Text="lblScanDetail";
// 
// panelScansHistory
// 
this.panelScansHistory.Controls.Add(this.flowLayoutPanel1);
this.panelScansHistory.Controls.Add(this.lblLastScanQuick);
this.panelScansHistory.Controls.Add(this.lblLastScanFull);
this.panelScansHistory.Location=new System.Drawing.Point(20,304);
this.panelScansHistory.Name="panelScansHistory";
this.panelScansHistory.Size=new System.Drawing.Size(399,77);
this.panelScansHistory.TabIndex=4;
this.panelScansHistory.Visible=false;
// 
// flowLayoutPanel1
// 
this.flowLayoutPanel1.Controls.Add(this.lblNextScheduledScan);
this.flowLayoutPanel1.Controls.Add(this.lnkNextScheduledScan);
this.flowLayoutPanel1.Location=new System.Drawing.Point(0,45);
this.flowLayoutPanel1.Name="flowLayoutPanel1";
this.flowLayoutPanel1.Size=new System.Drawing.Size(399,22);
this.flowLayoutPanel1.TabIndex=5;
this.flowLayoutPanel1.WrapContents=false;
// 
// lblNextScheduledScan
// 
this.lblNextScheduledScan.AutoSize=true;
this.lblNextScheduledScan.BackColor=System.Drawing.Color.Transparent;
this.lblNextScheduledScan.Location=new System.Drawing.Point(3,0);
this.lblNextScheduledScan.Margin=new System.Windows.Forms.Padding(3,0,0,0);
this.lblNextScheduledScan.Name="lblNextScheduledScan";
this.lblNextScheduledScan.Size=new System.Drawing.Size(110,13);
this.lblNextScheduledScan.TabIndex=4;
this.lblNextScheduledScan.Text="lblNextScheduledScan";
// 
// lnkNextScheduledScan
// 
this.lnkNextScheduledScan.ActiveLinkColor=System.Drawing.Color.FromArgb(((int)(((byte)(29)))),((int)(((byte)(116)))),((int)(((byte)(225)))));
this.lnkNextScheduledScan.AutoSize=true;
this.lnkNextScheduledScan.DisabledLinkColor=System.Drawing.Color.FromArgb(((int)(((byte)(180)))),((int)(((byte)(180)))),((int)(((byte)(180)))));
this.lnkNextScheduledScan.ForeColor=System.Drawing.Color.FromArgb(((int)(((byte)(29)))),((int)(((byte)(116)))),((int)(((byte)(225)))));
this.lnkNextScheduledScan.LinkBehavior=System.Windows.Forms.LinkBehavior.HoverUnderline;
this.lnkNextScheduledScan.LinkColor=System.Drawing.Color.FromArgb(((int)(((byte)(29)))),((int)(((byte)(116)))),((int)(((byte)(225)))));
this.lnkNextScheduledScan.Location=new System.Drawing.Point(113,0);
this.lnkNextScheduledScan.Margin=new System.Windows.Forms.Padding(0);
this.lnkNextScheduledScan.Name="lnkNextScheduledScan";
this.lnkNextScheduledScan.Size=new System.Drawing.Size(61,13);
this.lnkNextScheduledScan.TabIndex=5;
this.lnkNextScheduledScan.TabStop=true;
this.lnkNextScheduledScan.Text="lnkNextScheduledScan";
this.lnkNextScheduledScan.VisitedLinkColor=System.Drawing.Color.FromArgb(((int)(((byte)(29)))),((int)(((byte)(116)))),((int)(((byte)(225)))));
this.lnkNextScheduledScan.LinkClicked+=new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.txtStatusLinkOptionOne_LinkClicked);
// 
// lblLastScanQuick
// 
this.lblLastScanQuick.AutoSize=true;
this.lblLastScanQuick.BackColor=System.Drawing.Color.Transparent;
this.lblLastScanQuick.Location=new System.Drawing.Point(3,3);
this.lblLastScanQuick.Name="lblLastScanQuick";
this.lblLastScanQuick.Size=new System.Drawing.Size(85,13);
this.lblLastScanQuick.TabIndex=2;
this.lblLastScanQuick.Text="lblLastScanQuick";
// 
// lblLastScanFull
// 
this.lblLastScanFull.AutoSize=true;
this.lblLastScanFull.BackColor=System.Drawing.Color.Transparent;
this.lblLastScanFull.Location=new System.Drawing.Point(3,24);
this.lblLastScanFull.Name="lblLastScanFull";
this.lblLastScanFull.Size=new System.Drawing.Size(107,13);
this.lblLastScanFull.TabIndex=3;
this.lblLastScanFull.Text="lblLastScanFull";
// 
// cmdScanPause
// 
this.cmdScanPause.Image=Reason.rsUICtls.BaseControls.Images.ScanPause.Normal;
this.cmdScanPause.Location=new System.Drawing.Point(363,60);
this.cmdScanPause.Name="cmdScanPause";
this.cmdScanPause.Size=new System.Drawing.Size(48,48);
this.cmdScanPause.TabIndex=12;
this.cmdScanPause.TabStop=false;
this.cmdScanPause.Visible=false;
this.cmdScanPause.Click+=new System.EventHandler(this.cmdScanPause_Click);
this.cmdScanPause.Paint+=new System.Windows.Forms.PaintEventHandler(this.cmdScanPause_Paint);
this.cmdScanPause.MouseDown+=new System.Windows.Forms.MouseEventHandler(this.ScanButton_MouseDown);
this.cmdScanPause.MouseEnter+=new System.EventHandler(this.ScanButton_MouseEnter);
this.cmdScanPause.MouseLeave+=new System.EventHandler(this.ScanButton_MouseLeave);
this.cmdScanPause.MouseUp+=new System.Windows.Forms.MouseEventHandler(this.ScanButton_MouseUp);
// 
// ScanProgress
// 
this.ScanProgress.Anchor=System.Windows.Forms.AnchorStyles.Top;
this.ScanProgress.BackColor=System.Drawing.Color.Transparent;
this.ScanProgress.Image=Reason.rsUICtls.BaseControls.Images.ScanProgressPlay.Normal;
this.ScanProgress.Location=new System.Drawing.Point(164,77);
this.ScanProgress.Name="ScanProgress";
this.ScanProgress.Size=new System.Drawing.Size(221,224);
this.ScanProgress.TabIndex=6;
this.ScanProgress.TabStop=false;
this.ScanProgress.Visible=false;
this.ScanProgress.Paint+=new System.Windows.Forms.PaintEventHandler(this.ScanProgress_Paint);
// 
// cmdScanCancel
// 
this.cmdScanCancel.Image=Reason.rsUICtls.BaseControls.Images.ScanCancel.Normal;
this.cmdScanCancel.Location=new System.Drawing.Point(400,107);
this.cmdScanCancel.Name="cmdScanCancel";
this.cmdScanCancel.Size=new System.Drawing.Size(48,48);
this.cmdScanCancel.TabIndex=13;
this.cmdScanCancel.TabStop=false;
this.cmdScanCancel.Visible=false;
this.cmdScanCancel.Click+=new System.EventHandler(this.ScanButtonCancel_Click);
this.cmdScanCancel.Paint+=new System.Windows.Forms.PaintEventHandler(this.cmdScanCancel_Paint);
this.cmdScanCancel.MouseDown+=new System.Windows.Forms.MouseEventHandler(this.ScanButton_MouseDown);
this.cmdScanCancel.MouseEnter+=new System.EventHandler(this.ScanButton_MouseEnter);
this.cmdScanCancel.MouseLeave+=new System.EventHandler(this.ScanButton_MouseLeave);
this.cmdScanCancel.MouseUp+=new System.Windows.Forms.MouseEventHandler(this.ScanButton_MouseUp);
// 
// lblScanCount
// 
this.lblScanCount.AutoSize=true;
this.lblScanCount.BackColor=System.Drawing.Color.Transparent;
this.lblScanCount.Location=new System.Drawing.Point(23,46);
this.lblScanCount.Name="lblScanCount";
this.lblScanCount.Size=new System.Drawing.Size(56,13);
this.lblScanCount.TabIndex=8;
this.lblScanCount.Text="lblScanCount";
this.lblScanCount.Visible=false;
// 
// lblScanType
// 
this.lblScanType.AutoSize=true;
this.lblScanType.BackColor=System.Drawing.Color.Transparent;
this.lblScanType.Location=new System.Drawing.Point(23,25);
this.lblScanType.Name="lblScanType";
this.lblScanType.Size=new System.Drawing.Size(82,13);
this.lblScanType.TabIndex=7;
this.lblScanType.Text="lblScanType";
this.lblScanType.Visible=false;
// 
// panelBuyActivate
// 
this.panelBuyActivate.Controls.Add(this.lnkActivate);
this.panelBuyActivate.Controls.Add(this.lblBuyActivateSep);
this.panelBuyActivate.Controls.Add(this.lnkBuy);
this.panelBuyActivate.Location=new System.Drawing.Point(164,25);
this.panelBuyActivate.Name="panelBuyActivate";
this.panelBuyActivate.RightToLeft=System.Windows.Forms.RightToLeft.Yes;
this.panelBuyActivate.Size=new System.Drawing.Size(363,23);
this.panelBuyActivate.TabIndex=5;
this.panelBuyActivate.WrapContents=false;
// 
// lnkActivate
// 
this.lnkActivate.ActiveLinkColor=System.Drawing.Color.FromArgb(((int)(((byte)(29)))),((int)(((byte)(116)))),((int)(((byte)(225)))));
this.lnkActivate.AutoSize=true;
this.lnkActivate.DisabledLinkColor=System.Drawing.Color.FromArgb(((int)(((byte)(180)))),((int)(((byte)(180)))),((int)(((byte)(180)))));
this.lnkActivate.ForeColor=System.Drawing.Color.FromArgb(((int)(((byte)(29)))),((int)(((byte)(116)))),((int)(((byte)(225)))));
this.lnkActivate.LinkBehavior=System.Windows.Forms.LinkBehavior.HoverUnderline;
this.lnkActivate.LinkColor=System.Drawing.Color.FromArgb(((int)(((byte)(29)))),((int)(((byte)(116)))),((int)(((byte)(225)))));
this.lnkActivate.Location=new System.Drawing.Point(317,0);
this.lnkActivate.Margin=new System.Windows.Forms.Padding(0);
this.lnkActivate.Name="lnkActivate";
this.lnkActivate.Size=new System.Drawing.Size(46,13);
this.lnkActivate.TabIndex=6;
this.lnkActivate.TabStop=true;
this.lnkActivate.Text="lnkActivate";
this.lnkActivate.VisitedLinkColor=System.Drawing.Color.FromArgb(((int)(((byte)(29)))),((int)(((byte)(116)))),((int)(((byte)(225)))));
this.lnkActivate.LinkClicked+=new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkActivate_LinkClicked);
// 
// lblBuyActivateSep
// 
this.lblBuyActivateSep.AutoSize=true;
this.lblBuyActivateSep.ForeColor=System.Drawing.Color.FromArgb(((int)(((byte)(29)))),((int)(((byte)(116)))),((int)(((byte)(225)))));
this.lblBuyActivateSep.Location=new System.Drawing.Point(305,0);
this.lblBuyActivateSep.Name="lblBuyActivateSep";
this.lblBuyActivateSep.Size=new System.Drawing.Size(9,13);
this.lblBuyActivateSep.TabIndex=9;
this.lblBuyActivateSep.Text="|";
// 
// lnkBuy
// 
this.lnkBuy.ActiveLinkColor=System.Drawing.Color.FromArgb(((int)(((byte)(29)))),((int)(((byte)(116)))),((int)(((byte)(225)))));
this.lnkBuy.AutoSize=true;
this.lnkBuy.DisabledLinkColor=System.Drawing.Color.FromArgb(((int)(((byte)(180)))),((int)(((byte)(180)))),((int)(((byte)(180)))));
this.lnkBuy.ForeColor=System.Drawing.Color.FromArgb(((int)(((byte)(29)))),((int)(((byte)(116)))),((int)(((byte)(225)))));
this.lnkBuy.LinkBehavior=System.Windows.Forms.LinkBehavior.HoverUnderline;
this.lnkBuy.LinkColor=System.Drawing.Color.FromArgb(((int)(((byte)(29)))),((int)(((byte)(116)))),((int)(((byte)(225)))));
this.lnkBuy.Location=new System.Drawing.Point(179,0);
this.lnkBuy.Margin=new System.Windows.Forms.Padding(0);
this.lnkBuy.Name="lnkBuy";
this.lnkBuy.Size=new System.Drawing.Size(123,13);
this.lnkBuy.TabIndex=10;
this.lnkBuy.TabStop=true;
this.lnkBuy.Text="lnkBuy";
this.lnkBuy.VisitedLinkColor=System.Drawing.Color.FromArgb(((int)(((byte)(29)))),((int)(((byte)(116)))),((int)(((byte)(225)))));
this.lnkBuy.LinkClicked+=new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.txtStatusLinkOptionOne_LinkClicked_Store);
// 
// ScanButton
// 
this.ScanButton.Anchor=System.Windows.Forms.AnchorStyles.None;
this.ScanButton.BackColor=System.Drawing.Color.Transparent;
this.ScanButton.Image=Reason.rsUICtls.BaseControls.Images.ScanButton.Normal;
this.ScanButton.Location=new System.Drawing.Point(164,81);
this.ScanButton.Name="ScanButton";
this.ScanButton.Size=new System.Drawing.Size(221,224);
this.ScanButton.TabIndex=0;
this.ScanButton.TabStop=false;
this.ScanButton.Click+=new System.EventHandler(this.ScanButton_Click);
this.ScanButton.Paint+=new System.Windows.Forms.PaintEventHandler(this.ScanButton_Paint);
this.ScanButton.MouseDown+=new System.Windows.Forms.MouseEventHandler(this.ScanButton_MouseDown);
this.ScanButton.MouseEnter+=new System.EventHandler(this.ScanButton_MouseEnter);
this.ScanButton.MouseLeave+=new System.EventHandler(this.ScanButton_MouseLeave);
this.ScanButton.MouseUp+=new System.Windows.Forms.MouseEventHandler(this.ScanButton_MouseUp);
// 
// panelStatus
// 
this.panelStatus.Controls.Add(this.cmdStatus);
this.panelStatus.Controls.Add(this.lblStatusHeader);
this.panelStatus.Controls.Add(this.lblStatusDetails);
this.panelStatus.Controls.Add(this.pictStatusIcon);
this.panelStatus.Dock=System.Windows.Forms.DockStyle.Bottom;
this.panelStatus.Location=new System.Drawing.Point(0,392);
this.panelStatus.Name="panelStatus";
this.panelStatus.Size=new System.Drawing.Size(548,80);
this.panelStatus.TabIndex=4;
// 
// cmdStatus
// 
this.cmdStatus.Anchor=((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom|System.Windows.Forms.AnchorStyles.Right)));
this.cmdStatus.BackColor=System.Drawing.Color.FromArgb(((int)(((byte)(29)))),((int)(((byte)(116)))),((int)(((byte)(225)))));
this.cmdStatus.ForeColor=System.Drawing.Color.White;
this.cmdStatus.Location=new System.Drawing.Point(397,23);
this.cmdStatus.Name="cmdStatus";
this.cmdStatus.Size=new System.Drawing.Size(118,34);
this.cmdStatus.TabIndex=5;
this.cmdStatus.Text="cmdStatus";
this.cmdStatus.Visible=false;
this.cmdStatus.Click+=new System.EventHandler(this.FixStatus_Click);
// 
// lblStatusHeader
// 
this.lblStatusHeader.AutoSize=true;
this.lblStatusHeader.BackColor=System.Drawing.Color.Transparent;
this.lblStatusHeader.ForeColor=System.Drawing.Color.White;
this.lblStatusHeader.Location=new System.Drawing.Point(64,21);
this.lblStatusHeader.Name="lblStatusHeader";
this.lblStatusHeader.Size=new System.Drawing.Size(54,13);
this.lblStatusHeader.TabIndex=1;
this.lblStatusHeader.Text="lblStatusHeader";
// 
// lblStatusDetails
// 
this.lblStatusDetails.AutoEllipsis=true;
this.lblStatusDetails.BackColor=System.Drawing.Color.Transparent;
this.lblStatusDetails.ForeColor=System.Drawing.Color.White;
this.lblStatusDetails.Location=new System.Drawing.Point(65,40);
this.lblStatusDetails.Name="lblStatusDetails";
this.lblStatusDetails.Size=new System.Drawing.Size(305,30);
this.lblStatusDetails.TabIndex=2;
this.lblStatusDetails.Text="lblStatusDetails";
// 
// pictStatusIcon
// 
this.pictStatusIcon.Location=new System.Drawing.Point(25,20);
this.pictStatusIcon.Name="pictStatusIcon";
this.pictStatusIcon.Size=new System.Drawing.Size(32,40);
this.pictStatusIcon.TabIndex=0;
this.pictStatusIcon.TabStop=false;
// 
// panelLeft
// 
this.panelLeft.Controls.Add(this.panelLeftInner);
this.panelLeft.Dock=System.Windows.Forms.DockStyle.Left;
this.panelLeft.Location=new System.Drawing.Point(0,6);
this.panelLeft.Name="panelLeft";
this.panelLeft.Padding=new System.Windows.Forms.Padding(25,2,25,2);
this.panelLeft.Size=new System.Drawing.Size(250,472);
this.panelLeft.TabIndex=6;
this.panelLeft.Paint+=new System.Windows.Forms.PaintEventHandler(this.panelLeft_Paint);
// 
// panelLeftInner
// 
this.panelLeftInner.Controls.Add(this.penlLeftInnerTop);
this.panelLeftInner.Controls.Add(this.penlLeftInnerMiddle);
this.panelLeftInner.Controls.Add(this.penlLeftInnerBottom);
this.panelLeftInner.Dock=System.Windows.Forms.DockStyle.Fill;
this.panelLeftInner.Location=new System.Drawing.Point(25,2);
this.panelLeftInner.Name="panelLeftInner";
this.panelLeftInner.Size=new System.Drawing.Size(200,468);
this.panelLeftInner.TabIndex=0;
// 
// penlLeftInnerTop
// 
this.penlLeftInnerTop.Controls.Add(this.panelProtectionInner);
this.penlLeftInnerTop.Dock=System.Windows.Forms.DockStyle.Bottom;
this.penlLeftInnerTop.Location=new System.Drawing.Point(0,0);
this.penlLeftInnerTop.Name="penlLeftInnerTop";
this.penlLeftInnerTop.Size=new System.Drawing.Size(200,150);
this.penlLeftInnerTop.TabIndex=2;
// 
// panelProtectionInner
// 
this.panelProtectionInner.Controls.Add(this.lnkProtection);
this.panelProtectionInner.Controls.Add(this.lblProtectionDetails);
this.panelProtectionInner.Controls.Add(this.panelLeftHeaderProtection);
this.panelProtectionInner.Dock=System.Windows.Forms.DockStyle.Fill;
this.panelProtectionInner.FlowDirection=System.Windows.Forms.FlowDirection.BottomUp;
this.panelProtectionInner.Location=new System.Drawing.Point(0,0);
this.panelProtectionInner.Name="panelProtectionInner";
this.panelProtectionInner.Padding=new System.Windows.Forms.Padding(0,0,0,25);
this.panelProtectionInner.Size=new System.Drawing.Size(200,150);
this.panelProtectionInner.TabIndex=0;
// 
// lnkProtection
// 
this.lnkProtection.ActiveLinkColor=System.Drawing.Color.FromArgb(((int)(((byte)(39)))),((int)(((byte)(120)))),((int)(((byte)(230)))));
this.lnkProtection.AutoSize=true;
this.lnkProtection.DisabledLinkColor=System.Drawing.Color.FromArgb(((int)(((byte)(180)))),((int)(((byte)(180)))),((int)(((byte)(180)))));
this.lnkProtection.ForeColor=System.Drawing.Color.FromArgb(((int)(((byte)(39)))),((int)(((byte)(120)))),((int)(((byte)(230)))));
this.lnkProtection.ImageAlign=System.Drawing.ContentAlignment.MiddleLeft;
this.lnkProtection.LinkBehavior=System.Windows.Forms.LinkBehavior.HoverUnderline;
this.lnkProtection.LinkColor=System.Drawing.Color.FromArgb(((int)(((byte)(39)))),((int)(((byte)(120)))),((int)(((byte)(230)))));
this.lnkProtection.Location=new System.Drawing.Point(0,112);
this.lnkProtection.Margin=new System.Windows.Forms.Padding(0);
this.lnkProtection.Name="lnkProtection";
this.lnkProtection.Size=new System.Drawing.Size(97,13);
this.lnkProtection.TabIndex=4;
this.lnkProtection.TabStop=true;
this.lnkProtection.Text="lnkProtection";
this.lnkProtection.TextAlign=System.Drawing.ContentAlignment.MiddleLeft;
this.lnkProtection.VisitedLinkColor=System.Drawing.Color.FromArgb(((int)(((byte)(39)))),((int)(((byte)(120)))),((int)(((byte)(230)))));
this.lnkProtection.LinkClicked+=new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkProtection_LinkClicked);
// 
// lblProtectionDetails
// 
this.lblProtectionDetails.Anchor=((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom|System.Windows.Forms.AnchorStyles.Left)));
this.lblProtectionDetails.AutoSize=true;
this.lblProtectionDetails.ImageAlign=System.Drawing.ContentAlignment.MiddleLeft;
this.lblProtectionDetails.Location=new System.Drawing.Point(0,89);
this.lblProtectionDetails.Margin=new System.Windows.Forms.Padding(0,10,0,10);
this.lblProtectionDetails.Name="lblProtectionDetails";
this.lblProtectionDetails.Size=new System.Drawing.Size(111,13);
this.lblProtectionDetails.TabIndex=3;
this.lblProtectionDetails.Text="lblProtectionDetails";
// 
// panelLeftHeaderProtection
// 
this.panelLeftHeaderProtection.Controls.Add(this.lblProtectionHeader);
this.panelLeftHeaderProtection.Controls.Add(this.pictProtection);
this.panelLeftHeaderProtection.Location=new System.Drawing.Point(0,47);
this.panelLeftHeaderProtection.Margin=new System.Windows.Forms.Padding(0);
this.panelLeftHeaderProtection.Name="panelLeftHeaderProtection";
this.panelLeftHeaderProtection.Size=new System.Drawing.Size(197,32);
this.panelLeftHeaderProtection.TabIndex=15;
// 
// lblProtectionHeader
// 
this.lblProtectionHeader.Anchor=((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom|System.Windows.Forms.AnchorStyles.Left)));
this.lblProtectionHeader.AutoSize=true;
this.lblProtectionHeader.Location=new System.Drawing.Point(26,4);
this.lblProtectionHeader.Name="lblProtectionHeader";
this.lblProtectionHeader.Size=new System.Drawing.Size(55,13);
this.lblProtectionHeader.TabIndex=2;
this.lblProtectionHeader.Text="lblProtectionHeader";
// 
// pictProtection
// 
this.pictProtection.Anchor=((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom|System.Windows.Forms.AnchorStyles.Left)));
this.pictProtection.Image=Reason.rsUICtls.BaseControls.Images.Disabled.Normal;
this.pictProtection.Location=new System.Drawing.Point(1,3);
this.pictProtection.Name="pictProtection";
this.pictProtection.Size=new System.Drawing.Size(24,28);
this.pictProtection.TabIndex=5;
this.pictProtection.TabStop=false;
// 
// penlLeftInnerMiddle
// 
this.penlLeftInnerMiddle.Controls.Add(this.panel3);
this.penlLeftInnerMiddle.Controls.Add(this.lblDetectionsDetails);
this.penlLeftInnerMiddle.Dock=System.Windows.Forms.DockStyle.Bottom;
this.penlLeftInnerMiddle.Location=new System.Drawing.Point(0,150);
this.penlLeftInnerMiddle.Name="penlLeftInnerMiddle";
this.penlLeftInnerMiddle.Size=new System.Drawing.Size(200,146);
this.penlLeftInnerMiddle.TabIndex=1;
this.penlLeftInnerMiddle.Paint+=new System.Windows.Forms.PaintEventHandler(this.penlLeftInnerMiddle_Paint);
// 
// panel3
// 
this.panel3.Controls.Add(this.lblDetectionsHeader);
this.panel3.Controls.Add(this.pictDetections);
this.panel3.Location=new System.Drawing.Point(0,35);
this.panel3.Margin=new System.Windows.Forms.Padding(0,20,0,0);
this.panel3.Name="panel3";
this.panel3.Size=new System.Drawing.Size(197,32);
this.panel3.TabIndex=13;
// 
// lblDetectionsHeader
// 
this.lblDetectionsHeader.AutoSize=true;
this.lblDetectionsHeader.Location=new System.Drawing.Point(29,3);
this.lblDetectionsHeader.Name="lblDetectionsHeader";
this.lblDetectionsHeader.Size=new System.Drawing.Size(90,13);
this.lblDetectionsHeader.TabIndex=0;
this.lblDetectionsHeader.Text="lblDetectionsHeader";
// 
// pictDetections
// 
this.pictDetections.Image=Reason.rsUICtls.BaseControls.Images.Info.Normal;
this.pictDetections.Location=new System.Drawing.Point(1,3);
this.pictDetections.Name="pictDetections";
this.pictDetections.Size=new System.Drawing.Size(27,27);
this.pictDetections.TabIndex=7;
this.pictDetections.TabStop=false;
// 
// lblDetectionsDetails
// 
this.lblDetectionsDetails.AutoEllipsis=true;
this.lblDetectionsDetails.ImageAlign=System.Drawing.ContentAlignment.MiddleLeft;
this.lblDetectionsDetails.Location=new System.Drawing.Point(0,76);
this.lblDetectionsDetails.Margin=new System.Windows.Forms.Padding(0,6,0,20);
this.lblDetectionsDetails.Name="lblDetectionsDetails";
this.lblDetectionsDetails.Size=new System.Drawing.Size(196,53);
this.lblDetectionsDetails.TabIndex=1;
this.lblDetectionsDetails.Text="lblDetectionsDetails";
// 
// penlLeftInnerBottom
// 
this.penlLeftInnerBottom.Controls.Add(this.panelLicenseInner);
this.penlLeftInnerBottom.Dock=System.Windows.Forms.DockStyle.Bottom;
this.penlLeftInnerBottom.Location=new System.Drawing.Point(0,296);
this.penlLeftInnerBottom.Name="penlLeftInnerBottom";
this.penlLeftInnerBottom.Size=new System.Drawing.Size(200,172);
this.penlLeftInnerBottom.TabIndex=0;
// 
// panelLicenseInner
// 
this.panelLicenseInner.Controls.Add(this.panel1);
this.panelLicenseInner.Controls.Add(this.lblLicenseDetails);
this.panelLicenseInner.Controls.Add(this.lnkLicense);
this.panelLicenseInner.Dock=System.Windows.Forms.DockStyle.Fill;
this.panelLicenseInner.FlowDirection=System.Windows.Forms.FlowDirection.TopDown;
this.panelLicenseInner.Location=new System.Drawing.Point(0,0);
this.panelLicenseInner.Name="panelLicenseInner";
this.panelLicenseInner.Size=new System.Drawing.Size(200,172);
this.panelLicenseInner.TabIndex=1;
this.panelLicenseInner.WrapContents=false;
// 
// panel1
// 
this.panel1.Controls.Add(this.pictLicense);
this.panel1.Controls.Add(this.lblLicenseHeader);
this.panel1.Location=new System.Drawing.Point(0,26);
this.panel1.Margin=new System.Windows.Forms.Padding(0,26,0,0);
this.panel1.Name="panel1";
this.panel1.Size=new System.Drawing.Size(197,32);
this.panel1.TabIndex=11;
// 
// pictLicense
// 
this.pictLicense.Image=Reason.rsUICtls.BaseControls.Images.Info.Normal;
this.pictLicense.Location=new System.Drawing.Point(1,3);
this.pictLicense.Name="pictLicense";
this.pictLicense.Size=new System.Drawing.Size(27,27);
this.pictLicense.TabIndex=6;
this.pictLicense.TabStop=false;
// 
// lblLicenseHeader
// 
this.lblLicenseHeader.AutoSize=true;
this.lblLicenseHeader.Location=new System.Drawing.Point(29,3);
this.lblLicenseHeader.Name="lblLicenseHeader";
this.lblLicenseHeader.Size=new System.Drawing.Size(44,13);
this.lblLicenseHeader.TabIndex=0;
this.lblLicenseHeader.Text="lblLicenseHeader";
// 
// lblLicenseDetails
// 
this.lblLicenseDetails.AutoEllipsis=true;
this.lblLicenseDetails.AutoSize=true;
this.lblLicenseDetails.ImageAlign=System.Drawing.ContentAlignment.MiddleLeft;
this.lblLicenseDetails.Location=new System.Drawing.Point(0,68);
this.lblLicenseDetails.Margin=new System.Windows.Forms.Padding(0,10,0,0);
this.lblLicenseDetails.Name="lblLicenseDetails";
this.lblLicenseDetails.Size=new System.Drawing.Size(135,13);
this.lblLicenseDetails.TabIndex=1;
this.lblLicenseDetails.Text="lblLicenseDetails";
// 
// lnkLicense
// 
this.lnkLicense.ActiveLinkColor=System.Drawing.Color.FromArgb(((int)(((byte)(39)))),((int)(((byte)(120)))),((int)(((byte)(230)))));
this.lnkLicense.AutoSize=true;
this.lnkLicense.DisabledLinkColor=System.Drawing.Color.FromArgb(((int)(((byte)(180)))),((int)(((byte)(180)))),((int)(((byte)(180)))));
this.lnkLicense.ForeColor=System.Drawing.Color.FromArgb(((int)(((byte)(39)))),((int)(((byte)(120)))),((int)(((byte)(230)))));
this.lnkLicense.ImageAlign=System.Drawing.ContentAlignment.MiddleLeft;
this.lnkLicense.LinkBehavior=System.Windows.Forms.LinkBehavior.HoverUnderline;
this.lnkLicense.LinkColor=System.Drawing.Color.FromArgb(((int)(((byte)(39)))),((int)(((byte)(120)))),((int)(((byte)(230)))));
this.lnkLicense.Location=new System.Drawing.Point(0,91);
this.lnkLicense.Margin=new System.Windows.Forms.Padding(0,10,0,0);
this.lnkLicense.Name="lnkLicense";
this.lnkLicense.Size=new System.Drawing.Size(82,13);
this.lnkLicense.TabIndex=2;
this.lnkLicense.TabStop=true;
this.lnkLicense.Text="lnkLicense";
this.lnkLicense.Visible=false;
this.lnkLicense.VisitedLinkColor=System.Drawing.Color.FromArgb(((int)(((byte)(39)))),((int)(((byte)(120)))),((int)(((byte)(230)))));
this.lnkLicense.LinkClicked+=new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLicense_LinkClicked);
// 
// ctlFeature_Home
// 
this.AutoScaleMode=System.Windows.Forms.AutoScaleMode.None;
this.BackColor=System.Drawing.Color.White;
this.Controls.Add(this.panelRight);
this.Controls.Add(this.panelLeft);
this.Name="ctlFeature_Home";
this.Padding=new System.Windows.Forms.Padding(0,6,0,0);
this.Size=new System.Drawing.Size(798,478);
this.Load+=new System.EventHandler(this.ctlFeature_Home_Load);
this.Paint+=new System.Windows.Forms.PaintEventHandler(this.ctlFeature_Home_Paint);
this.panelRight.ResumeLayout(false);
this.panelMain.ResumeLayout(false);
this.panelMain.PerformLayout();
this.panelScanProgress.ResumeLayout(false);
this.panelScanProgress.PerformLayout();
this.panelScansHistory.ResumeLayout(false);
this.panelScansHistory.PerformLayout();
this.flowLayoutPanel1.ResumeLayout(false);
this.flowLayoutPanel1.PerformLayout();
((System.ComponentModel.ISupportInitialize)(this.cmdScanPause)).EndInit();
((System.ComponentModel.ISupportInitialize)(this.ScanProgress)).EndInit();
((System.ComponentModel.ISupportInitialize)(this.cmdScanCancel)).EndInit();
this.panelBuyActivate.ResumeLayout(false);
this.panelBuyActivate.PerformLayout();
((System.ComponentModel.ISupportInitialize)(this.ScanButton)).EndInit();
this.panelStatus.ResumeLayout(false);
this.panelStatus.PerformLayout();
((System.ComponentModel.ISupportInitialize)(this.pictStatusIcon)).EndInit();
this.panelLeft.ResumeLayout(false);
this.panelLeftInner.ResumeLayout(false);
this.penlLeftInnerTop.ResumeLayout(false);
this.panelProtectionInner.ResumeLayout(false);
this.panelProtectionInner.PerformLayout();
this.panelLeftHeaderProtection.ResumeLayout(false);
this.panelLeftHeaderProtection.PerformLayout();
((System.ComponentModel.ISupportInitialize)(this.pictProtection)).EndInit();
this.penlLeftInnerMiddle.ResumeLayout(false);
this.panel3.ResumeLayout(false);
this.panel3.PerformLayout();
((System.ComponentModel.ISupportInitialize)(this.pictDetections)).EndInit();
this.penlLeftInnerBottom.ResumeLayout(false);
this.panelLicenseInner.ResumeLayout(false);
this.panelLicenseInner.PerformLayout();
this.panel1.ResumeLayout(false);
this.panel1.PerformLayout();
((System.ComponentModel.ISupportInitialize)(this.pictLicense)).EndInit();
this.ResumeLayout(false);
}
        #endregion

        private Reason.rsUICtls.BaseControls.Panel panelRight;
        private Reason.rsUICtls.BaseControls.Panel panelMain;
        private Reason.rsUICtls.BaseControls.Panel panelScanProgress;
        private System.Windows.Forms.Label lblScanDetectedHeader;
        private System.Windows.Forms.Label lblScanDetected;
        private System.Windows.Forms.Label lblScanCategory;
        private System.Windows.Forms.Label lblScanDetail;
        private Reason.rsUICtls.BaseControls.Panel panelScansHistory;
        private Reason.rsUICtls.BaseControls.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Label lblNextScheduledScan;
        private Reason.rsUICtls.BaseControls.LinkLabel lnkNextScheduledScan;
        private System.Windows.Forms.Label lblLastScanQuick;
        private System.Windows.Forms.Label lblLastScanFull;
        private Reason.rsUICtls.BaseControls.PictureBox cmdScanPause;
        private Reason.rsUICtls.BaseControls.PictureBox ScanProgress;
        private Reason.rsUICtls.BaseControls.PictureBox cmdScanCancel;
        private System.Windows.Forms.Label lblScanCount;
        private System.Windows.Forms.Label lblScanType;
        private Reason.rsUICtls.BaseControls.FlowLayoutPanel panelBuyActivate;
        private Reason.rsUICtls.BaseControls.LinkLabel lnkActivate;
        private System.Windows.Forms.Label lblBuyActivateSep;
        private Reason.rsUICtls.BaseControls.LinkLabel lnkBuy;
        private Reason.rsUICtls.BaseControls.PictureBox ScanButton;
        private Reason.rsUICtls.BaseControls.Panel panelStatus;
        private Reason.rsUICtls.BaseControls.Button cmdStatus;
        private System.Windows.Forms.Label lblStatusHeader;
        private System.Windows.Forms.Label lblStatusDetails;
        private Reason.rsUICtls.BaseControls.PictureBox pictStatusIcon;
        private Reason.rsUICtls.BaseControls.Panel panelLeft;
        private Reason.rsUICtls.BaseControls.Panel panelLeftInner;
        private Reason.rsUICtls.BaseControls.Panel penlLeftInnerTop;
        private Reason.rsUICtls.BaseControls.FlowLayoutPanel panelProtectionInner;
        private Reason.rsUICtls.BaseControls.LinkLabel lnkProtection;
        private System.Windows.Forms.Label lblProtectionDetails;
        private Reason.rsUICtls.BaseControls.Panel panelLeftHeaderProtection;
        private System.Windows.Forms.Label lblProtectionHeader;
        private Reason.rsUICtls.BaseControls.PictureBox pictProtection;
        private Reason.rsUICtls.BaseControls.Panel penlLeftInnerMiddle;
        private Reason.rsUICtls.BaseControls.Panel panel3;
        private System.Windows.Forms.Label lblDetectionsHeader;
        private Reason.rsUICtls.BaseControls.PictureBox pictDetections;
        private System.Windows.Forms.Label lblDetectionsDetails;
        private Reason.rsUICtls.BaseControls.Panel penlLeftInnerBottom;
        private Reason.rsUICtls.BaseControls.FlowLayoutPanel panelLicenseInner;
        private Reason.rsUICtls.BaseControls.Panel panel1;
        private Reason.rsUICtls.BaseControls.PictureBox pictLicense;
        private System.Windows.Forms.Label lblLicenseHeader;
        private System.Windows.Forms.Label lblLicenseDetails;
        private Reason.rsUICtls.BaseControls.LinkLabel lnkLicense;
    }
}
