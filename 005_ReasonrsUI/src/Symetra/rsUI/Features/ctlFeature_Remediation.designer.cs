namespace Reason.rsUI.Features
{
    public partial class ctlFeature_Remediation : System.Windows.Forms.UserControl
    {
        #region Component Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlFeature_Remediation));
            this.panelMain = new Reason.rsUICtls.BaseControls.FlowLayoutPanel();
            this.panel3 = new Reason.rsUICtls.BaseControls.Panel();
            this.ckWindowsSFC = new Reason.rsUICtls.BaseControls.CheckBox();
            this.ckWindowsStartups = new Reason.rsUICtls.BaseControls.CheckBox();
            this.ckWindowsExplorer = new Reason.rsUICtls.BaseControls.CheckBox();
            this.ckWindowsCommands = new Reason.rsUICtls.BaseControls.CheckBox();
            this.lblWindowsHeader = new System.Windows.Forms.Label();
            this.panel2 = new Reason.rsUICtls.BaseControls.Panel();
            this.ckRestrictionsAppLocker = new Reason.rsUICtls.BaseControls.CheckBox();
            this.ckRestrictionsUserPolicies = new Reason.rsUICtls.BaseControls.CheckBox();
            this.ckRestrictionsGroupPolicies = new Reason.rsUICtls.BaseControls.CheckBox();
            this.lblRestrictionsHeader = new System.Windows.Forms.Label();
            this.panelNetwork = new Reason.rsUICtls.BaseControls.Panel();
            this.ckInternetResetNameServers = new Reason.rsUICtls.BaseControls.CheckBox();
            this.ckInternetResetWinsock = new Reason.rsUICtls.BaseControls.CheckBox();
            this.ckInternetResetProxies = new Reason.rsUICtls.BaseControls.CheckBox();
            this.lblInternetHeader = new System.Windows.Forms.Label();
            this.panelIE = new Reason.rsUICtls.BaseControls.Panel();
            this.ckIESearch = new Reason.rsUICtls.BaseControls.CheckBox();
            this.ckIEPolicies = new Reason.rsUICtls.BaseControls.CheckBox();
            this.ckIEHomepage = new Reason.rsUICtls.BaseControls.CheckBox();
            this.lblIEHeader = new System.Windows.Forms.Label();
            this.panelFirefox = new Reason.rsUICtls.BaseControls.Panel();
            this.ckFirefoxSearch = new Reason.rsUICtls.BaseControls.CheckBox();
            this.ckFirefoxHomePage = new Reason.rsUICtls.BaseControls.CheckBox();
            this.lblFirefoxHeader = new System.Windows.Forms.Label();
            this.panelEdge = new Reason.rsUICtls.BaseControls.Panel();
            this.ckEdgeSearch = new Reason.rsUICtls.BaseControls.CheckBox();
            this.ckEdgeHomepage = new Reason.rsUICtls.BaseControls.CheckBox();
            this.lblEdgeHeader = new System.Windows.Forms.Label();
            this.panelChrome = new Reason.rsUICtls.BaseControls.Panel();
            this.ckChromeSearch = new Reason.rsUICtls.BaseControls.CheckBox();
            this.ckChromeHomepage = new Reason.rsUICtls.BaseControls.CheckBox();
            this.lblChromeHeader = new System.Windows.Forms.Label();
            this.panelHeader = new Reason.rsUICtls.BaseControls.Panel();
            this.lblHeaderSub = new System.Windows.Forms.Label();
            this.help = new Reason.rsUICtls.CommonControls.Help();
            this.lblHeader = new System.Windows.Forms.Label();
            this.pictureBox1 = new Reason.rsUICtls.BaseControls.PictureBox();
            this.panelBottom = new Reason.rsUICtls.BaseControls.Panel();
            this.panel4 = new Reason.rsUICtls.BaseControls.Panel();
            this.cmdApply = new Reason.rsUICtls.BaseControls.Button();
            this.progressBar = new Reason.rsUICtls.BaseControls.ProgressBar();
            this.lblStatus = new System.Windows.Forms.Label();
            this.loadingStart = new Reason.rsUICtls.BaseControls.PictureBox();
            this.panelMain.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panelNetwork.SuspendLayout();
            this.panelIE.SuspendLayout();
            this.panelFirefox.SuspendLayout();
            this.panelEdge.SuspendLayout();
            this.panelChrome.SuspendLayout();
            this.panelHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panelBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.loadingStart)).BeginInit();
            this.SuspendLayout();
            //
            // panelMain
            //
            this.panelMain.AutoScroll = true;
            this.panelMain.Controls.Add(this.panelHeader);
            this.panelMain.Controls.Add(this.panelNetwork);
            this.panelMain.Controls.Add(this.panel2);
            this.panelMain.Controls.Add(this.panel3);
            this.panelMain.Controls.Add(this.panelIE);
            this.panelMain.Controls.Add(this.panelFirefox);
            this.panelMain.Controls.Add(this.panelChrome);
            this.panelMain.Controls.Add(this.panelEdge);
            this.panelMain.Controls.Add(this.panel4);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(0, 0);
            this.panelMain.Name = "panelMain";
            this.panelMain.Padding = new System.Windows.Forms.Padding(23, 20, 23, 32);
            this.panelMain.Size = new System.Drawing.Size(610, 946);
            this.panelMain.TabIndex = 54;
            this.panelMain.Paint += new System.Windows.Forms.PaintEventHandler(this.panelMain_Paint);
            //
            // panel3
            //
            this.panel3.Controls.Add(this.ckWindowsSFC);
            this.panel3.Controls.Add(this.ckWindowsExplorer);
            this.panel3.Controls.Add(this.ckWindowsStartups);
            this.panel3.Controls.Add(this.ckWindowsCommands);
            this.panel3.Controls.Add(this.lblWindowsHeader);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(23, 323);
            this.panel3.Margin = new System.Windows.Forms.Padding(0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(564, 144);
            this.panel3.TabIndex = 4;
            //
            // ckWindowsSFC
            //
            this.ckWindowsSFC.AutoSize = true;
            this.ckWindowsSFC.ForeColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.ckWindowsSFC.Location = new System.Drawing.Point(6, 106);
            this.ckWindowsSFC.Name = "ckWindowsSFC";
            this.ckWindowsSFC.Size = new System.Drawing.Size(305, 17);
            this.ckWindowsSFC.TabIndex = 4;
            this.ckWindowsSFC.Text = resources.GetString("ckWindowsSFC.Text");
            this.ckWindowsSFC.UseVisualStyleBackColor = true;
            this.ckWindowsSFC.CheckedChanged += new System.EventHandler(this.eventCheckedChanged);
            //
            // ckWindowsStartups
            //
            this.ckWindowsStartups.AutoSize = true;
            this.ckWindowsStartups.ForeColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.ckWindowsStartups.Location = new System.Drawing.Point(6, 58);
            this.ckWindowsStartups.Name = "ckWindowsStartups";
            this.ckWindowsStartups.Size = new System.Drawing.Size(165, 17);
            this.ckWindowsStartups.TabIndex = 2;
            this.ckWindowsStartups.Text = resources.GetString("ckWindowsStartups.Text");
            this.ckWindowsStartups.UseVisualStyleBackColor = true;
            this.ckWindowsStartups.CheckedChanged += new System.EventHandler(this.eventCheckedChanged);
            //
            // ckWindowsExplorer
            //
            this.ckWindowsExplorer.AutoSize = true;
            this.ckWindowsExplorer.ForeColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.ckWindowsExplorer.Location = new System.Drawing.Point(6, 82);
            this.ckWindowsExplorer.Name = "ckWindowsExplorer";
            this.ckWindowsExplorer.Size = new System.Drawing.Size(181, 17);
            this.ckWindowsExplorer.TabIndex = 3;
            this.ckWindowsExplorer.Text = resources.GetString("ckWindowsExplorer.Text");
            this.ckWindowsExplorer.UseVisualStyleBackColor = true;
            this.ckWindowsExplorer.CheckedChanged += new System.EventHandler(this.eventCheckedChanged);
            //
            // ckWindowsCommands
            //
            this.ckWindowsCommands.AutoSize = true;
            this.ckWindowsCommands.ForeColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.ckWindowsCommands.Location = new System.Drawing.Point(6, 34);
            this.ckWindowsCommands.Name = "ckWindowsCommands";
            this.ckWindowsCommands.Size = new System.Drawing.Size(200, 17);
            this.ckWindowsCommands.TabIndex = 1;
            this.ckWindowsCommands.Text = resources.GetString("ckWindowsCommands.Text");
            this.ckWindowsCommands.UseVisualStyleBackColor = true;
            this.ckWindowsCommands.CheckedChanged += new System.EventHandler(this.eventCheckedChanged);
            //
            // lblWindowsHeader
            //
            this.lblWindowsHeader.AutoSize = true;
            this.lblWindowsHeader.ForeColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.lblWindowsHeader.Location = new System.Drawing.Point(3, 10);
            this.lblWindowsHeader.Name = "lblWindowsHeader";
            this.lblWindowsHeader.Size = new System.Drawing.Size(54, 13);
            this.lblWindowsHeader.TabIndex = 0;
            this.lblWindowsHeader.Text = resources.GetString("lblWindowsHeader.Text");
            //
            // panel2
            //
            this.panel2.Controls.Add(this.ckRestrictionsAppLocker);
            this.panel2.Controls.Add(this.ckRestrictionsUserPolicies);
            this.panel2.Controls.Add(this.ckRestrictionsGroupPolicies);
            this.panel2.Controls.Add(this.lblRestrictionsHeader);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(23, 204);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(564, 119);
            this.panel2.TabIndex = 3;
            //
            // ckRestrictionsAppLocker
            //
            this.ckRestrictionsAppLocker.AutoSize = true;
            this.ckRestrictionsAppLocker.ForeColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.ckRestrictionsAppLocker.Location = new System.Drawing.Point(6, 82);
            this.ckRestrictionsAppLocker.Name = "ckRestrictionsAppLocker";
            this.ckRestrictionsAppLocker.Size = new System.Drawing.Size(165, 17);
            this.ckRestrictionsAppLocker.TabIndex = 3;
            this.ckRestrictionsAppLocker.Text = resources.GetString("ckRestrictionsAppLocker.Text");
            this.ckRestrictionsAppLocker.UseVisualStyleBackColor = true;
            //
            // ckRestrictionsUserPolicies
            //
            this.ckRestrictionsUserPolicies.AutoSize = true;
            this.ckRestrictionsUserPolicies.ForeColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.ckRestrictionsUserPolicies.Location = new System.Drawing.Point(6, 58);
            this.ckRestrictionsUserPolicies.Name = "ckRestrictionsUserPolicies";
            this.ckRestrictionsUserPolicies.Size = new System.Drawing.Size(169, 17);
            this.ckRestrictionsUserPolicies.TabIndex = 2;
            this.ckRestrictionsUserPolicies.Text = resources.GetString("ckRestrictionsUserPolicies.Text");
            this.ckRestrictionsUserPolicies.UseVisualStyleBackColor = true;
            this.ckRestrictionsUserPolicies.CheckedChanged += new System.EventHandler(this.eventCheckedChanged);
            //
            // ckRestrictionsGroupPolicies
            //
            this.ckRestrictionsGroupPolicies.AutoSize = true;
            this.ckRestrictionsGroupPolicies.ForeColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.ckRestrictionsGroupPolicies.Location = new System.Drawing.Point(6, 34);
            this.ckRestrictionsGroupPolicies.Name = "ckRestrictionsGroupPolicies";
            this.ckRestrictionsGroupPolicies.Size = new System.Drawing.Size(122, 17);
            this.ckRestrictionsGroupPolicies.TabIndex = 1;
            this.ckRestrictionsGroupPolicies.Text = resources.GetString("ckRestrictionsGroupPolicies.Text");
            this.ckRestrictionsGroupPolicies.UseVisualStyleBackColor = true;
            this.ckRestrictionsGroupPolicies.CheckedChanged += new System.EventHandler(this.eventCheckedChanged);
            //
            // lblRestrictionsHeader
            //
            this.lblRestrictionsHeader.AutoSize = true;
            this.lblRestrictionsHeader.ForeColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.lblRestrictionsHeader.Location = new System.Drawing.Point(3, 10);
            this.lblRestrictionsHeader.Name = "lblRestrictionsHeader";
            this.lblRestrictionsHeader.Size = new System.Drawing.Size(79, 13);
            this.lblRestrictionsHeader.TabIndex = 0;
            this.lblRestrictionsHeader.Text = resources.GetString("lblRestrictionsHeader.Text");
            //
            // panelNetwork
            //
            this.panelNetwork.Controls.Add(this.ckInternetResetNameServers);
            this.panelNetwork.Controls.Add(this.ckInternetResetProxies);
            this.panelNetwork.Controls.Add(this.ckInternetResetWinsock);
            this.panelNetwork.Controls.Add(this.lblInternetHeader);
            this.panelNetwork.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelNetwork.Location = new System.Drawing.Point(23, 85);
            this.panelNetwork.Margin = new System.Windows.Forms.Padding(0);
            this.panelNetwork.Name = "panelNetwork";
            this.panelNetwork.Size = new System.Drawing.Size(564, 119);
            this.panelNetwork.TabIndex = 2;
            //
            // ckInternetResetNameServers
            //
            this.ckInternetResetNameServers.AutoSize = true;
            this.ckInternetResetNameServers.ForeColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.ckInternetResetNameServers.Location = new System.Drawing.Point(6, 82);
            this.ckInternetResetNameServers.Name = "ckInternetResetNameServers";
            this.ckInternetResetNameServers.Size = new System.Drawing.Size(134, 17);
            this.ckInternetResetNameServers.TabIndex = 3;
            this.ckInternetResetNameServers.Text = resources.GetString("ckInternetResetNameServers.Text");
            this.ckInternetResetNameServers.UseVisualStyleBackColor = true;
            //
            // ckInternetResetWinsock
            //
            this.ckInternetResetWinsock.AutoSize = true;
            this.ckInternetResetWinsock.ForeColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.ckInternetResetWinsock.Location = new System.Drawing.Point(6, 34);
            this.ckInternetResetWinsock.Name = "ckInternetResetWinsock";
            this.ckInternetResetWinsock.Size = new System.Drawing.Size(200, 17);
            this.ckInternetResetWinsock.TabIndex = 1;
            this.ckInternetResetWinsock.Text = resources.GetString("ckInternetResetWinsock.Text");
            this.ckInternetResetWinsock.UseVisualStyleBackColor = true;
            this.ckInternetResetWinsock.CheckedChanged += new System.EventHandler(this.eventCheckedChanged);
            //
            // ckInternetResetProxies
            //
            this.ckInternetResetProxies.AutoSize = true;
            this.ckInternetResetProxies.ForeColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.ckInternetResetProxies.Location = new System.Drawing.Point(6, 58);
            this.ckInternetResetProxies.Name = "ckInternetResetProxies";
            this.ckInternetResetProxies.Size = new System.Drawing.Size(218, 17);
            this.ckInternetResetProxies.TabIndex = 2;
            this.ckInternetResetProxies.Text = resources.GetString("ckInternetResetProxies.Text");
            this.ckInternetResetProxies.UseVisualStyleBackColor = true;
            this.ckInternetResetProxies.CheckedChanged += new System.EventHandler(this.eventCheckedChanged);
            //
            // lblInternetHeader
            //
            this.lblInternetHeader.AutoSize = true;
            this.lblInternetHeader.ForeColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.lblInternetHeader.Location = new System.Drawing.Point(3, 10);
            this.lblInternetHeader.Name = "lblInternetHeader";
            this.lblInternetHeader.Size = new System.Drawing.Size(88, 13);
            this.lblInternetHeader.TabIndex = 0;
            this.lblInternetHeader.Text = resources.GetString("lblInternetHeader.Text");
            //
            // panelIE
            //
            this.panelIE.Controls.Add(this.ckIESearch);
            this.panelIE.Controls.Add(this.ckIEPolicies);
            this.panelIE.Controls.Add(this.ckIEHomepage);
            this.panelIE.Controls.Add(this.lblIEHeader);
            this.panelIE.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelIE.Location = new System.Drawing.Point(23, 467);
            this.panelIE.Margin = new System.Windows.Forms.Padding(0);
            this.panelIE.Name = "panelIE";
            this.panelIE.Size = new System.Drawing.Size(564, 119);
            this.panelIE.TabIndex = 5;
            //
            // ckIESearch
            //
            this.ckIESearch.AutoSize = true;
            this.ckIESearch.ForeColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.ckIESearch.Location = new System.Drawing.Point(6, 58);
            this.ckIESearch.Name = "ckIESearch";
            this.ckIESearch.Size = new System.Drawing.Size(170, 17);
            this.ckIESearch.TabIndex = 3;
            this.ckIESearch.Text = resources.GetString("ckIESearch.Text");
            this.ckIESearch.UseVisualStyleBackColor = true;
            this.ckIESearch.CheckedChanged += new System.EventHandler(this.eventCheckedChanged);
            //
            // ckIEPolicies
            //
            this.ckIEPolicies.AutoSize = true;
            this.ckIEPolicies.ForeColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.ckIEPolicies.Location = new System.Drawing.Point(6, 82);
            this.ckIEPolicies.Name = "ckIEPolicies";
            this.ckIEPolicies.Size = new System.Drawing.Size(184, 17);
            this.ckIEPolicies.TabIndex = 2;
            this.ckIEPolicies.Text = resources.GetString("ckIEPolicies.Text");
            this.ckIEPolicies.UseVisualStyleBackColor = true;
            this.ckIEPolicies.CheckedChanged += new System.EventHandler(this.eventCheckedChanged);
            //
            // ckIEHomepage
            //
            this.ckIEHomepage.AutoSize = true;
            this.ckIEHomepage.ForeColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.ckIEHomepage.Location = new System.Drawing.Point(6, 34);
            this.ckIEHomepage.Name = "ckIEHomepage";
            this.ckIEHomepage.Size = new System.Drawing.Size(110, 17);
            this.ckIEHomepage.TabIndex = 1;
            this.ckIEHomepage.Text = resources.GetString("ckIEHomepage.Text");
            this.ckIEHomepage.UseVisualStyleBackColor = true;
            this.ckIEHomepage.CheckedChanged += new System.EventHandler(this.eventCheckedChanged);
            //
            // lblIEHeader
            //
            this.lblIEHeader.AutoSize = true;
            this.lblIEHeader.ForeColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.lblIEHeader.Location = new System.Drawing.Point(3, 10);
            this.lblIEHeader.Name = "lblIEHeader";
            this.lblIEHeader.Size = new System.Drawing.Size(84, 13);
            this.lblIEHeader.TabIndex = 0;
            this.lblIEHeader.Text = resources.GetString("lblIEHeader.Text");
            //
            // panelFirefox
            //
            this.panelFirefox.Controls.Add(this.ckFirefoxSearch);
            this.panelFirefox.Controls.Add(this.ckFirefoxHomePage);
            this.panelFirefox.Controls.Add(this.lblFirefoxHeader);
            this.panelFirefox.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFirefox.Location = new System.Drawing.Point(23, 586);
            this.panelFirefox.Margin = new System.Windows.Forms.Padding(0);
            this.panelFirefox.Name = "panelFirefox";
            this.panelFirefox.Size = new System.Drawing.Size(564, 95);
            this.panelFirefox.TabIndex = 11;
            //
            // ckFirefoxSearch
            //
            this.ckFirefoxSearch.AutoSize = true;
            this.ckFirefoxSearch.ForeColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.ckFirefoxSearch.Location = new System.Drawing.Point(6, 58);
            this.ckFirefoxSearch.Name = "ckFirefoxSearch";
            this.ckFirefoxSearch.Size = new System.Drawing.Size(165, 17);
            this.ckFirefoxSearch.TabIndex = 2;
            this.ckFirefoxSearch.Text = resources.GetString("ckFirefoxSearch.Text");
            this.ckFirefoxSearch.UseVisualStyleBackColor = true;
            this.ckFirefoxSearch.CheckedChanged += new System.EventHandler(this.eventCheckedChanged);
            //
            // ckFirefoxHomePage
            //
            this.ckFirefoxHomePage.AutoSize = true;
            this.ckFirefoxHomePage.ForeColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.ckFirefoxHomePage.Location = new System.Drawing.Point(6, 34);
            this.ckFirefoxHomePage.Name = "ckFirefoxHomePage";
            this.ckFirefoxHomePage.Size = new System.Drawing.Size(110, 17);
            this.ckFirefoxHomePage.TabIndex = 1;
            this.ckFirefoxHomePage.Text = resources.GetString("ckFirefoxHomePage.Text");
            this.ckFirefoxHomePage.UseVisualStyleBackColor = true;
            this.ckFirefoxHomePage.CheckedChanged += new System.EventHandler(this.eventCheckedChanged);
            //
            // lblFirefoxHeader
            //
            this.lblFirefoxHeader.AutoSize = true;
            this.lblFirefoxHeader.ForeColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.lblFirefoxHeader.Location = new System.Drawing.Point(3, 10);
            this.lblFirefoxHeader.Name = "lblFirefoxHeader";
            this.lblFirefoxHeader.Size = new System.Drawing.Size(73, 13);
            this.lblFirefoxHeader.TabIndex = 0;
            this.lblFirefoxHeader.Text = resources.GetString("lblFirefoxHeader.Text");
            //
            // panelEdge
            //
            this.panelEdge.Controls.Add(this.ckEdgeSearch);
            this.panelEdge.Controls.Add(this.ckEdgeHomepage);
            this.panelEdge.Controls.Add(this.lblEdgeHeader);
            this.panelEdge.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEdge.Location = new System.Drawing.Point(23, 776);
            this.panelEdge.Margin = new System.Windows.Forms.Padding(0);
            this.panelEdge.Name = "panelEdge";
            this.panelEdge.Size = new System.Drawing.Size(564, 95);
            this.panelEdge.TabIndex = 13;
            //
            // ckEdgeSearch
            //
            this.ckEdgeSearch.AutoSize = true;
            this.ckEdgeSearch.ForeColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.ckEdgeSearch.Location = new System.Drawing.Point(6, 58);
            this.ckEdgeSearch.Name = "ckEdgeSearch";
            this.ckEdgeSearch.Size = new System.Drawing.Size(165, 17);
            this.ckEdgeSearch.TabIndex = 2;
            this.ckEdgeSearch.Text = resources.GetString("ckEdgeSearch.Text");
            this.ckEdgeSearch.UseVisualStyleBackColor = true;
            this.ckEdgeSearch.CheckedChanged += new System.EventHandler(this.eventCheckedChanged);
            //
            // ckEdgeHomepage
            //
            this.ckEdgeHomepage.AutoSize = true;
            this.ckEdgeHomepage.ForeColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.ckEdgeHomepage.Location = new System.Drawing.Point(6, 34);
            this.ckEdgeHomepage.Name = "ckEdgeHomepage";
            this.ckEdgeHomepage.Size = new System.Drawing.Size(110, 17);
            this.ckEdgeHomepage.TabIndex = 1;
            this.ckEdgeHomepage.Text = resources.GetString("ckEdgeHomepage.Text");
            this.ckEdgeHomepage.UseVisualStyleBackColor = true;
            this.ckEdgeHomepage.CheckedChanged += new System.EventHandler(this.eventCheckedChanged);
            //
            // lblEdgeHeader
            //
            this.lblEdgeHeader.AutoSize = true;
            this.lblEdgeHeader.ForeColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.lblEdgeHeader.Location = new System.Drawing.Point(3, 10);
            this.lblEdgeHeader.Name = "lblEdgeHeader";
            this.lblEdgeHeader.Size = new System.Drawing.Size(78, 13);
            this.lblEdgeHeader.TabIndex = 0;
            this.lblEdgeHeader.Text = resources.GetString("lblEdgeHeader.Text");
            //
            // panelChrome
            //
            this.panelChrome.Controls.Add(this.ckChromeSearch);
            this.panelChrome.Controls.Add(this.ckChromeHomepage);
            this.panelChrome.Controls.Add(this.lblChromeHeader);
            this.panelChrome.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelChrome.Location = new System.Drawing.Point(23, 681);
            this.panelChrome.Margin = new System.Windows.Forms.Padding(0);
            this.panelChrome.Name = "panelChrome";
            this.panelChrome.Size = new System.Drawing.Size(564, 95);
            this.panelChrome.TabIndex = 12;
            //
            // ckChromeSearch
            //
            this.ckChromeSearch.AutoSize = true;
            this.ckChromeSearch.ForeColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.ckChromeSearch.Location = new System.Drawing.Point(6, 58);
            this.ckChromeSearch.Name = "ckChromeSearch";
            this.ckChromeSearch.Size = new System.Drawing.Size(165, 17);
            this.ckChromeSearch.TabIndex = 2;
            this.ckChromeSearch.Text = resources.GetString("ckChromeSearch.Text");
            this.ckChromeSearch.UseVisualStyleBackColor = true;
            this.ckChromeSearch.CheckedChanged += new System.EventHandler(this.eventCheckedChanged);
            //
            // ckChromeHomepage
            //
            this.ckChromeHomepage.AutoSize = true;
            this.ckChromeHomepage.ForeColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.ckChromeHomepage.Location = new System.Drawing.Point(6, 34);
            this.ckChromeHomepage.Name = "ckChromeHomepage";
            this.ckChromeHomepage.Size = new System.Drawing.Size(110, 17);
            this.ckChromeHomepage.TabIndex = 1;
            this.ckChromeHomepage.Text = resources.GetString("ckChromeHomepage.Text");
            this.ckChromeHomepage.UseVisualStyleBackColor = true;
            this.ckChromeHomepage.CheckedChanged += new System.EventHandler(this.eventCheckedChanged);
            //
            // lblChromeHeader
            //
            this.lblChromeHeader.AutoSize = true;
            this.lblChromeHeader.ForeColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.lblChromeHeader.Location = new System.Drawing.Point(3, 10);
            this.lblChromeHeader.Name = "lblChromeHeader";
            this.lblChromeHeader.Size = new System.Drawing.Size(80, 13);
            this.lblChromeHeader.TabIndex = 0;
            this.lblChromeHeader.Text = resources.GetString("lblChromeHeader.Text");
            //
            // panelHeader
            //
            this.panelHeader.Controls.Add(this.pictureBox1);
            this.panelHeader.Controls.Add(this.lblHeaderSub);
            this.panelHeader.Controls.Add(this.lblHeader);
            this.panelHeader.Controls.Add(this.help);
            this.panelHeader.Location = new System.Drawing.Point(23, 20);
            this.panelHeader.Margin = new System.Windows.Forms.Padding(0);
            this.panelHeader.Name = "panelHeader";
            this.panelHeader.Size = new System.Drawing.Size(572, 65);
            this.panelHeader.TabIndex = 53;
            //
            // lblHeaderSub
            //
            this.lblHeaderSub.AutoEllipsis = true;
            this.lblHeaderSub.Location = new System.Drawing.Point(46, 29);
            this.lblHeaderSub.Name = "lblHeaderSub";
            this.lblHeaderSub.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.lblHeaderSub.Size = new System.Drawing.Size(505, 36);
            this.lblHeaderSub.TabIndex = 52;
            this.lblHeaderSub.Text = resources.GetString("lblHeaderSub.Text");
            //
            // help
            //
            this.help.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.help.BackColor = System.Drawing.Color.White;
            this.help.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("help.Image")));
            this.help.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.help.Location = new System.Drawing.Point(544, 0);
            this.help.Name = "help";
            this.help.Size = new System.Drawing.Size(28, 28);
            this.help.TabIndex = 53;
            this.help.Click += new System.EventHandler(this.help_Click);
            //
            // lblHeader
            //
            this.lblHeader.AutoSize = true;
            this.lblHeader.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.lblHeader.Location = new System.Drawing.Point(46, 0);
            this.lblHeader.Margin = new System.Windows.Forms.Padding(0);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(66, 13);
            this.lblHeader.TabIndex = 51;
            this.lblHeader.Text = resources.GetString("lblHeader.Text");
            //
            // pictureBox1
            //
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(2, 5);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(38, 52);
            this.pictureBox1.TabIndex = 61;
            this.pictureBox1.TabStop = false;
            //
            // panelBottom
            //
            this.panelBottom.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panelBottom.Controls.Add(this.loadingStart);
            this.panelBottom.Controls.Add(this.progressBar);
            this.panelBottom.Controls.Add(this.lblStatus);
            this.panelBottom.Controls.Add(this.cmdApply);
            this.panelBottom.Location = new System.Drawing.Point(0, 947);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.panelBottom.Size = new System.Drawing.Size(610, 80);
            this.panelBottom.TabIndex = 17;
            this.panelBottom.Paint += new System.Windows.Forms.PaintEventHandler(this.panelBottom_Paint);
            //
            // panel4
            //
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(23, 871);
            this.panel4.Margin = new System.Windows.Forms.Padding(0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(564, 29);
            this.panel4.TabIndex = 54;
            //
            // cmdApply
            //
            this.cmdApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdApply.BackColor = System.Drawing.Color.FromArgb(29, 116, 225);
            this.cmdApply.ForeColor = System.Drawing.Color.White;
            this.cmdApply.Location = new System.Drawing.Point(415, 23);
            this.cmdApply.Name = "cmdApply";
            this.cmdApply.Size = new System.Drawing.Size(170, 34);
            this.cmdApply.TabIndex = 15;
            this.cmdApply.Text = resources.GetString("cmdApply.Text");
            this.cmdApply.Click += new System.EventHandler(this.cmdApply_Click);
            //
            // progressBar
            //
            this.progressBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.progressBar.Location = new System.Drawing.Point(0, 1);
            this.progressBar.Name = "progressBar";
            this.progressBar.Value = 0;
            this.progressBar.Size = new System.Drawing.Size(610, 4);
            this.progressBar.TabIndex = 18;
            this.progressBar.Visible = false;
            //
            // lblStatus
            //
            this.lblStatus.AutoEllipsis = true;
            this.lblStatus.ForeColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.lblStatus.Location = new System.Drawing.Point(20, 28);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(371, 24);
            this.lblStatus.TabIndex = 17;
            this.lblStatus.Text = resources.GetString("lblStatus.Text");
            this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblStatus.Visible = false;
            //
            // loadingStart
            //
            this.loadingStart.BackColor = System.Drawing.Color.Transparent;
            this.loadingStart.Image = global::Reason.rsUI.Properties.Resources.loading;
            this.loadingStart.Location = new System.Drawing.Point(466, 25);
            this.loadingStart.Name = "loadingStart";
            this.loadingStart.Size = new System.Drawing.Size(70, 30);
            this.loadingStart.TabIndex = 19;
            this.loadingStart.TabStop = false;
            this.loadingStart.Visible = false;
            //
            // ctlFeature_Remediation
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panelBottom);
            this.Controls.Add(this.panelMain);
            this.Name = "ctlFeature_Remediation";
            this.Padding = new System.Windows.Forms.Padding(0, 0, 0, 81);
            this.Size = new System.Drawing.Size(610, 1027);
            this.Load += new System.EventHandler(this.ctlFeature_Remediation_Load);
            this.panelNetwork.ResumeLayout(false);
            this.panelNetwork.PerformLayout();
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
            ((System.ComponentModel.ISupportInitialize)(this.loadingStart)).EndInit();
            this.panelHeader.ResumeLayout(false);
            this.panelHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panelMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        // Handlers the designer wires.
        private void ctlFeature_Remediation_Load(object sender, System.EventArgs e) { eventCheckedChanged(sender, e); }

        /// <summary>Apply is offered only while at least one repair is ticked.</summary>
        private void eventCheckedChanged(object sender, System.EventArgs e)
        {
            bool any = false;
            foreach (System.Windows.Forms.Control group in panelMain.Controls)
                foreach (System.Windows.Forms.Control c in group.Controls)
                    if (c is System.Windows.Forms.CheckBox && c.Visible && ((System.Windows.Forms.CheckBox)c).Checked) any = true;
            cmdApply.Enabled = any;
        }

        private void cmdApply_Click(object sender, System.EventArgs e) { BeginWindowsCommandsProcess(); }

        private void help_Click(object sender, System.EventArgs e) { Managers.HelpManager.ShowHelp(this.ParentForm, "Remediation", "Remediation"); }

        private void panelMain_Paint(object sender, System.Windows.Forms.PaintEventArgs e) { }

        /// <summary>A separator line along the top of the button bar.</summary>
        private void panelBottom_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            using (System.Drawing.Pen pen = new System.Drawing.Pen(Reason.rsUICtls.ColorTable.ColorSeparatorDefault, 1))
                e.Graphics.DrawLine(pen, 0, 0, panelBottom.Width, 0);
        }

    }
}
