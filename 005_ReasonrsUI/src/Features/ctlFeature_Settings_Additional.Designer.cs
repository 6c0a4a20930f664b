using System;
using System.Drawing;
using Reason.rsUICtls.BaseControls;
using Reason.rsUICtls.CommonControls;
using System.Windows.Forms;

namespace Reason.rsUI.Features
{
    partial class ctlFeature_Settings_Additional
    {
        private System.ComponentModel.IContainer components = null;


        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    if (components != null)
                        components.Dispose();

                    if (ctlVScrollBar != null)
                    {
                        ctlVScrollBar.Dispose();
                        ctlVScrollBar = null;
                    }
                }
            }

            catch (Exception er)
            {
                Reason.rsEngine.LogManager.logError("rsUI", classname, "Dispose", "", er);
            }

            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlFeature_Settings_Additional));
            this.panelMain = new Reason.rsUICtls.BaseControls.FlowLayoutPanel();
            this.panelHeader = new Reason.rsUICtls.BaseControls.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.panelProxy = new Reason.rsUICtls.BaseControls.Panel();
            this.panel2 = new Reason.rsUICtls.BaseControls.Panel();
            this.panel4 = new Reason.rsUICtls.BaseControls.Panel();
            this.rdoTypeAutoDetect = new Reason.rsUICtls.BaseControls.RadioButton();
            this.rdoTypeManual = new Reason.rsUICtls.BaseControls.RadioButton();
            this.rdoTypeNone = new Reason.rsUICtls.BaseControls.RadioButton();
            this.panelProxyManual = new Reason.rsUICtls.BaseControls.Panel();
            this.ckProxyAuthentication = new Reason.rsUICtls.BaseControls.CheckBox();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtUsername = new System.Windows.Forms.TextBox();
            this.lblUsername = new System.Windows.Forms.Label();
            this.txtPort = new System.Windows.Forms.TextBox();
            this.lblPort = new System.Windows.Forms.Label();
            this.txtIPAddress = new System.Windows.Forms.TextBox();
            this.lblIPAddress = new System.Windows.Forms.Label();
            this.lblSubHeader = new System.Windows.Forms.Label();
            this.lblHeaderProxy = new System.Windows.Forms.Label();
            this.panelProxyAlert = new Reason.rsUICtls.BaseControls.Panel();
            this.pictureBox1 = new Reason.rsUICtls.BaseControls.PictureBox();
            this.lblAlert = new System.Windows.Forms.Label();
            this.panelNotifications = new Reason.rsUICtls.BaseControls.Panel();
            this.lblNotificationsHeader = new System.Windows.Forms.Label();
            this.ckAudioNotifications = new Reason.rsUICtls.BaseControls.CheckBox();
            this.ckSilentMode = new Reason.rsUICtls.BaseControls.CheckBox();
            this.panelPerformance = new Reason.rsUICtls.BaseControls.Panel();
            this.ckBattery = new Reason.rsUICtls.BaseControls.CheckBox();
            this.ckIdleScan = new Reason.rsUICtls.BaseControls.CheckBox();
            this.ckPostpone = new Reason.rsUICtls.BaseControls.CheckBox();
            this.lblPerformanceHeader = new System.Windows.Forms.Label();
            this.ckStartup = new Reason.rsUICtls.BaseControls.CheckBox();
            this.help = new Reason.rsUICtls.CommonControls.Help();
            this.lnkTestConnection = new Reason.rsUICtls.BaseControls.LinkLabel();
            this.pictTestConnection = new Reason.rsUICtls.BaseControls.PictureBox();
            this.panelMain.SuspendLayout();
            this.panelHeader.SuspendLayout();
            this.panelProxy.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panelProxyManual.SuspendLayout();
            this.panelProxyAlert.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panelNotifications.SuspendLayout();
            this.panelPerformance.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictTestConnection)).BeginInit();
            this.SuspendLayout();
            // 
            // panelMain
            // 
            this.panelMain.AutoScroll = true;
            this.panelMain.Controls.Add(this.panelHeader);
            this.panelMain.Controls.Add(this.panelProxy);
            this.panelMain.Controls.Add(this.panelNotifications);
            this.panelMain.Controls.Add(this.panelPerformance);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(0, 0);
            this.panelMain.Name = "panelMain";
            this.panelMain.Padding = new System.Windows.Forms.Padding(23, 20, 23, 0);
            this.panelMain.Size = new System.Drawing.Size(610, 775);
            this.panelMain.TabIndex = 17;
            this.panelMain.Paint += new System.Windows.Forms.PaintEventHandler(this.panel_Paint);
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
            this.lblHeader.Text = "Additional Engine Settings";
            // 
            // panelProxy
            // 
            this.panelProxy.Controls.Add(this.panel2);
            this.panelProxy.Controls.Add(this.panelProxyAlert);
            this.panelProxy.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelProxy.Location = new System.Drawing.Point(23, 60);
            this.panelProxy.Margin = new System.Windows.Forms.Padding(0);
            this.panelProxy.Name = "panelProxy";
            this.panelProxy.Size = new System.Drawing.Size(564, 366);
            this.panelProxy.TabIndex = 41;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.pictTestConnection);
            this.panel2.Controls.Add(this.lnkTestConnection);
            this.panel2.Controls.Add(this.panel4);
            this.panel2.Controls.Add(this.panelProxyManual);
            this.panel2.Controls.Add(this.lblSubHeader);
            this.panel2.Controls.Add(this.lblHeaderProxy);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 48);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(564, 318);
            this.panel2.TabIndex = 29;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.rdoTypeAutoDetect);
            this.panel4.Controls.Add(this.rdoTypeManual);
            this.panel4.Controls.Add(this.rdoTypeNone);
            this.panel4.Location = new System.Drawing.Point(3, 76);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(518, 75);
            this.panel4.TabIndex = 21;
            // 
            // rdoTypeAutoDetect
            // 
            this.rdoTypeAutoDetect.AutoSize = true;
            this.rdoTypeAutoDetect.Checked = true;
            this.rdoTypeAutoDetect.Font = new System.Drawing.Font(Reason.rsUI.Managers.ResourceManager.SystemFontFaceName, 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdoTypeAutoDetect.Location = new System.Drawing.Point(3, 3);
            this.rdoTypeAutoDetect.Name = "rdoTypeAutoDetect";
            this.rdoTypeAutoDetect.Size = new System.Drawing.Size(176, 19);
            this.rdoTypeAutoDetect.TabIndex = 1;
            this.rdoTypeAutoDetect.TabStop = true;
            this.rdoTypeAutoDetect.Text = "Automatically detect system proxy settings";
            this.rdoTypeAutoDetect.UseVisualStyleBackColor = true;
            this.rdoTypeAutoDetect.CheckedChanged += new System.EventHandler(this.rdoTypeAutoDetect_CheckedChanged);
            // 
            // rdoTypeManual
            // 
            this.rdoTypeManual.AutoSize = true;
            this.rdoTypeManual.Location = new System.Drawing.Point(3, 49);
            this.rdoTypeManual.Name = "rdoTypeManual";
            this.rdoTypeManual.Size = new System.Drawing.Size(157, 17);
            this.rdoTypeManual.TabIndex = 3;
            this.rdoTypeManual.TabStop = true;
            this.rdoTypeManual.Text = "Manually configure proxy";
            this.rdoTypeManual.UseVisualStyleBackColor = true;
            this.rdoTypeManual.CheckedChanged += new System.EventHandler(this.rdoTypeManual_CheckedChanged);
            // 
            // rdoTypeNone
            // 
            this.rdoTypeNone.AutoSize = true;
            this.rdoTypeNone.Location = new System.Drawing.Point(3, 26);
            this.rdoTypeNone.Name = "rdoTypeNone";
            this.rdoTypeNone.Size = new System.Drawing.Size(117, 17);
            this.rdoTypeNone.TabIndex = 2;
            this.rdoTypeNone.TabStop = true;
            this.rdoTypeNone.Text = "Use no proxy";
            this.rdoTypeNone.UseVisualStyleBackColor = true;
            this.rdoTypeNone.CheckedChanged += new System.EventHandler(this.rdoTypeNone_CheckedChanged);
            // 
            // panelProxyManual
            // 
            this.panelProxyManual.Controls.Add(this.ckProxyAuthentication);
            this.panelProxyManual.Controls.Add(this.txtPassword);
            this.panelProxyManual.Controls.Add(this.lblPassword);
            this.panelProxyManual.Controls.Add(this.txtUsername);
            this.panelProxyManual.Controls.Add(this.lblUsername);
            this.panelProxyManual.Controls.Add(this.txtPort);
            this.panelProxyManual.Controls.Add(this.lblPort);
            this.panelProxyManual.Controls.Add(this.txtIPAddress);
            this.panelProxyManual.Controls.Add(this.lblIPAddress);
            this.panelProxyManual.Location = new System.Drawing.Point(4, 154);
            this.panelProxyManual.Name = "panelProxyManual";
            this.panelProxyManual.Size = new System.Drawing.Size(518, 135);
            this.panelProxyManual.TabIndex = 20;
            // 
            // ckProxyAuthentication
            // 
            this.ckProxyAuthentication.AutoSize = true;
            this.ckProxyAuthentication.Location = new System.Drawing.Point(25, 58);
            this.ckProxyAuthentication.Name = "ckProxyAuthentication";
            this.ckProxyAuthentication.Size = new System.Drawing.Size(181, 17);
            this.ckProxyAuthentication.TabIndex = 37;
            this.ckProxyAuthentication.Text = "Requires proxy authentication";
            this.ckProxyAuthentication.UseVisualStyleBackColor = true;
            this.ckProxyAuthentication.CheckedChanged += new System.EventHandler(this.ckProxyAuthentication_CheckedChanged);
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(253, 98);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(175, 20);
            this.txtPassword.TabIndex = 36;
            this.txtPassword.TextChanged += new System.EventHandler(this.txtPassword_Changed);
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(254, 82);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(56, 13);
            this.lblPassword.TabIndex = 35;
            this.lblPassword.Text = "Password";
            // 
            // txtUsername
            // 
            this.txtUsername.Location = new System.Drawing.Point(25, 98);
            this.txtUsername.Name = "txtUsername";
            this.txtUsername.Size = new System.Drawing.Size(221, 20);
            this.txtUsername.TabIndex = 34;
            this.txtUsername.TextChanged += new System.EventHandler(this.txtUsername_Changed);
            // 
            // lblUsername
            // 
            this.lblUsername.AutoSize = true;
            this.lblUsername.Location = new System.Drawing.Point(22, 82);
            this.lblUsername.Name = "lblUsername";
            this.lblUsername.Size = new System.Drawing.Size(61, 13);
            this.lblUsername.TabIndex = 33;
            this.lblUsername.Text = "Username";
            // 
            // txtPort
            // 
            this.txtPort.Location = new System.Drawing.Point(253, 20);
            this.txtPort.Name = "txtPort";
            this.txtPort.Size = new System.Drawing.Size(68, 20);
            this.txtPort.TabIndex = 32;
            this.txtPort.TextChanged += new System.EventHandler(this.txtPort_TextChanged);
            // 
            // lblPort
            // 
            this.lblPort.AutoSize = true;
            this.lblPort.Location = new System.Drawing.Point(254, 4);
            this.lblPort.Name = "lblPort";
            this.lblPort.Size = new System.Drawing.Size(29, 13);
            this.lblPort.TabIndex = 31;
            this.lblPort.Text = "Port";
            // 
            // txtIPAddress
            // 
            this.txtIPAddress.Location = new System.Drawing.Point(25, 20);
            this.txtIPAddress.Name = "txtIPAddress";
            this.txtIPAddress.Size = new System.Drawing.Size(221, 20);
            this.txtIPAddress.TabIndex = 30;
            this.txtIPAddress.TextChanged += new System.EventHandler(this.txtIPAddress_TextChanged);
            // 
            // lblIPAddress
            // 
            this.lblIPAddress.AutoSize = true;
            this.lblIPAddress.Location = new System.Drawing.Point(22, 4);
            this.lblIPAddress.Name = "lblIPAddress";
            this.lblIPAddress.Size = new System.Drawing.Size(60, 13);
            this.lblIPAddress.TabIndex = 29;
            this.lblIPAddress.Text = "IP Address";
            // 
            // lblSubHeader
            // 
            this.lblSubHeader.Location = new System.Drawing.Point(3, 34);
            this.lblSubHeader.Name = "lblSubHeader";
            this.lblSubHeader.Size = new System.Drawing.Size(550, 20);
            this.lblSubHeader.TabIndex = 19;
            this.lblSubHeader.Text = "Choose the proxy configuration giant jumper uses. This is not the same as the default system Proxy Configuration.";
            // 
            // lblHeaderProxy
            // 
            this.lblHeaderProxy.AutoSize = true;
            this.lblHeaderProxy.Font = new System.Drawing.Font(Reason.rsUI.Managers.ResourceManager.SystemFontFaceName, 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeaderProxy.Location = new System.Drawing.Point(3, 10);
            this.lblHeaderProxy.Name = "lblHeaderProxy";
            this.lblHeaderProxy.Size = new System.Drawing.Size(39, 15);
            this.lblHeaderProxy.TabIndex = 18;
            this.lblHeaderProxy.Text = "Proxy";
            // 
            // panelProxyAlert
            // 
            this.panelProxyAlert.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(212)))), ((int)(((byte)(0)))));
            this.panelProxyAlert.Controls.Add(this.pictureBox1);
            this.panelProxyAlert.Controls.Add(this.lblAlert);
            this.panelProxyAlert.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelProxyAlert.Location = new System.Drawing.Point(0, 0);
            this.panelProxyAlert.Name = "panelProxyAlert";
            this.panelProxyAlert.Size = new System.Drawing.Size(564, 48);
            this.panelProxyAlert.TabIndex = 28;
            this.panelProxyAlert.Visible = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Reason.rsUI.Properties.Resources.archtype_39_image;
            this.pictureBox1.Location = new System.Drawing.Point(12, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(24, 28);
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // lblAlert
            // 
            this.lblAlert.BackColor = System.Drawing.Color.Transparent;
            this.lblAlert.ForeColor = System.Drawing.Color.Black;
            this.lblAlert.Location = new System.Drawing.Point(39, 6);
            this.lblAlert.Name = "lblAlert";
            this.lblAlert.Size = new System.Drawing.Size(495, 35);
            this.lblAlert.TabIndex = 0;
            this.lblAlert.Text = "The default system proxy is currently set to use {0}.  In order for GiantJumper to use a proxy server the System Proxy Settings must be set to No Proxy, or set to a Manual Proxy Configuration with no Address or Port specified.";
            this.lblAlert.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelNotifications
            // 
            this.panelNotifications.Controls.Add(this.lblNotificationsHeader);
            this.panelNotifications.Controls.Add(this.ckAudioNotifications);
            this.panelNotifications.Controls.Add(this.ckSilentMode);
            this.panelNotifications.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelNotifications.Location = new System.Drawing.Point(23, 426);
            this.panelNotifications.Margin = new System.Windows.Forms.Padding(0);
            this.panelNotifications.Name = "panelNotifications";
            this.panelNotifications.Size = new System.Drawing.Size(564, 105);
            this.panelNotifications.TabIndex = 42;
            // 
            // lblNotificationsHeader
            // 
            this.lblNotificationsHeader.AutoSize = true;
            this.lblNotificationsHeader.Font = new System.Drawing.Font(Reason.rsUI.Managers.ResourceManager.SystemFontFaceName, 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNotificationsHeader.Location = new System.Drawing.Point(3, 12);
            this.lblNotificationsHeader.Name = "lblNotificationsHeader";
            this.lblNotificationsHeader.Size = new System.Drawing.Size(78, 15);
            this.lblNotificationsHeader.TabIndex = 17;
            this.lblNotificationsHeader.Text = "Notifications";
            // 
            // ckAudioNotifications
            // 
            this.ckAudioNotifications.AutoSize = true;
            this.ckAudioNotifications.Location = new System.Drawing.Point(6, 60);
            this.ckAudioNotifications.Name = "ckAudioNotifications";
            this.ckAudioNotifications.Size = new System.Drawing.Size(226, 17);
            this.ckAudioNotifications.TabIndex = 16;
            this.ckAudioNotifications.Text = "Play audio notifications.";
            this.ckAudioNotifications.UseVisualStyleBackColor = true;
            this.ckAudioNotifications.CheckedChanged += new System.EventHandler(this.ckAudioNotifications_CheckedChanged);
            // 
            // ckSilentMode
            // 
            this.ckSilentMode.AutoSize = true;
            this.ckSilentMode.Location = new System.Drawing.Point(6, 36);
            this.ckSilentMode.Name = "ckSilentMode";
            this.ckSilentMode.Size = new System.Drawing.Size(385, 17);
            this.ckSilentMode.TabIndex = 21;
            this.ckSilentMode.Text = "Pause In-Game Tips and Alerts during gameplay.";
            this.ckSilentMode.UseVisualStyleBackColor = true;
            this.ckSilentMode.CheckedChanged += new System.EventHandler(this.ckSilentMode_CheckedChanged);
            // 
            // panelPerformance
            // 
            this.panelPerformance.Controls.Add(this.ckBattery);
            this.panelPerformance.Controls.Add(this.ckIdleScan);
            this.panelPerformance.Controls.Add(this.ckPostpone);
            this.panelPerformance.Controls.Add(this.lblPerformanceHeader);
            this.panelPerformance.Controls.Add(this.ckStartup);
            this.panelPerformance.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelPerformance.Location = new System.Drawing.Point(23, 531);
            this.panelPerformance.Margin = new System.Windows.Forms.Padding(0);
            this.panelPerformance.Name = "panelPerformance";
            this.panelPerformance.Size = new System.Drawing.Size(564, 141);
            this.panelPerformance.TabIndex = 43;
            // 
            // ckBattery
            // 
            this.ckBattery.AutoSize = true;
            this.ckBattery.Location = new System.Drawing.Point(6, 106);
            this.ckBattery.Name = "ckBattery";
            this.ckBattery.Size = new System.Drawing.Size(376, 17);
            this.ckBattery.TabIndex = 13;
            this.ckBattery.Text = "Reduce performance when the system is running on battery power.";
            this.ckBattery.UseVisualStyleBackColor = true;
            this.ckBattery.CheckedChanged += new System.EventHandler(this.ckBattery_CheckedChanged);
            // 
            // ckIdleScan
            // 
            this.ckIdleScan.AutoSize = true;
            this.ckIdleScan.Location = new System.Drawing.Point(6, 82);
            this.ckIdleScan.Name = "ckIdleScan";
            this.ckIdleScan.Size = new System.Drawing.Size(118, 17);
            this.ckIdleScan.TabIndex = 12;
            this.ckIdleScan.Text = "Idle scan mode.";
            this.ckIdleScan.UseVisualStyleBackColor = true;
            this.ckIdleScan.CheckedChanged += new System.EventHandler(this.ckIdleScan_CheckedChanged);
            // 
            // ckPostpone
            // 
            this.ckPostpone.AutoSize = true;
            this.ckPostpone.Location = new System.Drawing.Point(6, 58);
            this.ckPostpone.Name = "ckPostpone";
            this.ckPostpone.Size = new System.Drawing.Size(377, 17);
            this.ckPostpone.TabIndex = 11;
            this.ckPostpone.Text = "Postpone startup network updates if no internet connection is detected.";
            this.ckPostpone.UseVisualStyleBackColor = true;
            this.ckPostpone.CheckedChanged += new System.EventHandler(this.ckPostpone_CheckedChanged);
            // 
            // lblPerformanceHeader
            // 
            this.lblPerformanceHeader.AutoSize = true;
            this.lblPerformanceHeader.Font = new System.Drawing.Font(Reason.rsUI.Managers.ResourceManager.SystemFontFaceName, 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPerformanceHeader.Location = new System.Drawing.Point(3, 10);
            this.lblPerformanceHeader.Name = "lblPerformanceHeader";
            this.lblPerformanceHeader.Size = new System.Drawing.Size(80, 15);
            this.lblPerformanceHeader.TabIndex = 10;
            this.lblPerformanceHeader.Text = "Performance";
            // 
            // ckStartup
            // 
            this.ckStartup.AutoSize = true;
            this.ckStartup.Location = new System.Drawing.Point(6, 34);
            this.ckStartup.Name = "ckStartup";
            this.ckStartup.Size = new System.Drawing.Size(286, 17);
            this.ckStartup.TabIndex = 9;
            this.ckStartup.Text = "Start GiantJumper when Windows starts.";
            this.ckStartup.UseVisualStyleBackColor = true;
            this.ckStartup.CheckedChanged += new System.EventHandler(this.ckStartup_CheckedChanged);
            // 
            // help
            // 
            this.help.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.help.BackColor = System.Drawing.Color.White;
            this.help.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("image_info_white")));
            this.help.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.help.Location = new System.Drawing.Point(559, 20);
            this.help.Name = "help";
            this.help.Size = new System.Drawing.Size(28, 28);
            this.help.TabIndex = 53;
            this.help.Click += new System.EventHandler(this.help_Click);
            // 
            // lnkTestConnection
            // 
            this.lnkTestConnection.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(116)))), ((int)(((byte)(225)))));
            this.lnkTestConnection.AutoSize = true;
            this.lnkTestConnection.DisabledLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.lnkTestConnection.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(116)))), ((int)(((byte)(225)))));
            this.lnkTestConnection.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkTestConnection.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(116)))), ((int)(((byte)(225)))));
            this.lnkTestConnection.Location = new System.Drawing.Point(3, 53);
            this.lnkTestConnection.Name = "lnkTestConnection";
            this.lnkTestConnection.Size = new System.Drawing.Size(84, 13);
            this.lnkTestConnection.TabIndex = 22;
            this.lnkTestConnection.TabStop = true;
            this.lnkTestConnection.Text = "Test Connection";
            this.lnkTestConnection.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(116)))), ((int)(((byte)(225)))));
            this.lnkTestConnection.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkTestConnection_LinkClicked);
            // 
            // pictTestConnection
            // 
            this.pictTestConnection.Image = global::Reason.rsUI.Properties.Resources.building;
            this.pictTestConnection.Location = new System.Drawing.Point(6, 53);
            this.pictTestConnection.Name = "pictTestConnection";
            this.pictTestConnection.Size = new System.Drawing.Size(30, 13);
            this.pictTestConnection.TabIndex = 29;
            this.pictTestConnection.TabStop = false;
            this.pictTestConnection.Visible = false;
            // 
            // ctlFeature_Settings_Additional
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.help);
            this.Controls.Add(this.panelMain);
            this.Name = "ctlFeature_Settings_Additional";
            this.Size = new System.Drawing.Size(610, 775);
            this.Load += new System.EventHandler(this.ctlFeature_Settings_Additional_Load);
            this.panelMain.ResumeLayout(false);
            this.panelHeader.ResumeLayout(false);
            this.panelProxy.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panelProxyManual.ResumeLayout(false);
            this.panelProxyManual.PerformLayout();
            this.panelProxyAlert.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panelNotifications.ResumeLayout(false);
            this.panelNotifications.PerformLayout();
            this.panelPerformance.ResumeLayout(false);
            this.panelPerformance.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictTestConnection)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Reason.rsUICtls.BaseControls.FlowLayoutPanel panelMain;
        private Reason.rsUICtls.BaseControls.Panel panelPerformance;
        private System.Windows.Forms.Label lblPerformanceHeader;
        private Reason.rsUICtls.BaseControls.CheckBox ckStartup;
        private Reason.rsUICtls.BaseControls.Panel panelNotifications;
        private System.Windows.Forms.Label lblNotificationsHeader;
        private Reason.rsUICtls.BaseControls.CheckBox ckAudioNotifications;
        private Reason.rsUICtls.BaseControls.CheckBox ckSilentMode;
        private Reason.rsUICtls.BaseControls.Panel panelProxy;
        private Reason.rsUICtls.BaseControls.Panel panel2;
        private Reason.rsUICtls.BaseControls.Panel panelProxyAlert;
        private Reason.rsUICtls.BaseControls.PictureBox pictureBox1;
        private System.Windows.Forms.Label lblAlert;
        private System.Windows.Forms.Label lblHeaderProxy;
        private System.Windows.Forms.Label lblSubHeader;
        private Reason.rsUICtls.BaseControls.Panel panelProxyManual;
        private Reason.rsUICtls.BaseControls.Panel panel4;
        private Reason.rsUICtls.BaseControls.RadioButton rdoTypeAutoDetect;
        private Reason.rsUICtls.BaseControls.RadioButton rdoTypeManual;
        private Reason.rsUICtls.BaseControls.RadioButton rdoTypeNone;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.TextBox txtUsername;
        private System.Windows.Forms.Label lblUsername;
        private System.Windows.Forms.TextBox txtPort;
        private System.Windows.Forms.Label lblPort;
        private System.Windows.Forms.TextBox txtIPAddress;
        private System.Windows.Forms.Label lblIPAddress;
        private Reason.rsUICtls.BaseControls.CheckBox ckProxyAuthentication;
        private Reason.rsUICtls.BaseControls.CheckBox ckPostpone;
        private Reason.rsUICtls.BaseControls.CheckBox ckIdleScan;
        private Reason.rsUICtls.BaseControls.CheckBox ckBattery;
        private Reason.rsUICtls.BaseControls.Panel panelHeader;
        private System.Windows.Forms.Label lblHeader;
        private Reason.rsUICtls.CommonControls.Help help;
        private Reason.rsUICtls.BaseControls.LinkLabel lnkTestConnection;
        private Reason.rsUICtls.BaseControls.PictureBox pictTestConnection;
    }
}
