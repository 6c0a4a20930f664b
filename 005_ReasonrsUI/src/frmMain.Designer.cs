using System;
using System.Drawing;
using System.Windows.Forms;
using Reason.rsUI.BaseControls;
using Reason.rsUICtls;

namespace Reason.rsUI
{
    internal partial class frmMain : frmBase
    {
        /// <summary>The pages (and start requests) of the main window.</summary>
        internal enum Features
        {
            None = 0,
            Home, Scan, ScanSelect, ScanResults, ScanResults_Unhandled, History_Scans,
            Settings, Settings_General, Settings_Protection, Settings_Scanning, Settings_Exclusions, Settings_Appearance, Settings_Additional,
            Reports, Reports_Overview, Reports_Scans, Reports_Protection, Reports_Removals, Quarantine,
            Applications, Applications_Overview, Applications_Activity, Applications_Network, Browsers, Programs, Startups, Cleaner,
            Network,
            Support, Support_Overview, Remediation, DiagnosticScan, Subscription, Subscription_Activate,
            Tool_Programs, Tool_Startups, Tool_Remediation, Tool_Browsers, Tool_DiagnosticScan,
            Virus_Main, Virus_Scanning, Virus_ScanningComplete, Malware_Main, Malware_Scanning, Malware_ScanningComplete,
            ParentalControl_ScanningComplete, DigitalControl_NotAllowed, DigitalControl_ScanningComplete, SearchHelper_Blocked,
            Security_Main, Security_Scanning, Security_ScanningComplete,
            System_Main, System_Cleaning, System_Cleaning2, System_CleaningComplete
        }

        internal Features LoadedFeature = Features.None;
        internal object LoadedFeatureArgs;
        internal Control LoadedFeatureControl;
        internal Reason.rsUI.Features.ctlFeature_Home LoadedFeatureControlHome;
        private readonly Features startFeature;
        private readonly object startArgs;
        private readonly bool startForceReload, startMinimized;

        /// <summary>
        /// The main window. The page Feature (with Args) is loaded when the window is first shown;
        /// with showMinimized the window starts in the tray.
        /// </summary>
        internal frmMain(Features Feature, object Args, bool ForceReload, bool showMinimized)
        {
            startFeature = Feature == Features.None ? Features.Home : Feature;
            startArgs = Args;
            startForceReload = ForceReload;
            startMinimized = showMinimized;
            InitializeComponent();
            Text = rsEngine.Manager.Product;
            Load += frmMain_Load;
        }

        private System.ComponentModel.IContainer components;
        private Reason.rsUICtls.BaseControls.Panel panelTopNav;
        private Reason.rsUICtls.BaseControls.Button TopNavHome, TopNavScan, TopNavReports, TopNavApplications, TopNavSettings, TopNavNetwork;
        private Reason.rsUICtls.BaseControls.Panel TopNavScanning;
        private Reason.rsUICtls.BaseControls.PictureBox pictTopNavScanning;
        private System.Windows.Forms.Label HeaderDetails;
        private Reason.rsUICtls.BaseControls.PictureBox btnHeaderMore, btnHeaderHelp;
        private Reason.rsUICtls.BaseControls.ContextMenuStrip contextMenuMore, notifyIconMenu;
        private ToolStripMenuItem contextMenuMoreBuy, contextMenuMoreActivate, contextMenuMoreSubscription, contextMenuMoreOpenFile, contextMenuMoreScanFile, contextMenuMoreSubmitFile;
        private ToolStripMenuItem menuNotifyOpen, menuNotifyScan, menuNotifyProtection, menuNotifyProtectionEnable, menuNotifyProtectionDisable, menuNotifyDEBUG, menuNotifyPurchase, menuNotifyExit;
        private ToolStripSeparator toolStripMenuItemProtection;
        private NotifyIcon notifyIconMain;
        private Reason.rsUICtls.BaseControls.ToolTip toolTip;
        private Timer timerStatus;

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            panelTopNav = new Reason.rsUICtls.BaseControls.Panel();
            panelFeature = new Reason.rsUICtls.BaseControls.Panel();
            panelOverlay = new Reason.rsUICtls.BaseControls.PictureBox();
            TopNavScanning = new Reason.rsUICtls.BaseControls.Panel();
            pictTopNavScanning = new Reason.rsUICtls.BaseControls.PictureBox();
            HeaderDetails = new System.Windows.Forms.Label();
            btnHeaderMore = new Reason.rsUICtls.BaseControls.PictureBox();
            btnHeaderHelp = new Reason.rsUICtls.BaseControls.PictureBox();
            toolTip = new Reason.rsUICtls.BaseControls.ToolTip();
            timerStatus = new Timer(components) { Interval = 5000 };
            SuspendLayout();

            // Top navigation: one button a section, LoadFeature marks the selected one.
            panelTopNav.Dock = DockStyle.Top;
            panelTopNav.Height = 48;
            panelTopNav.BackColor = ColorTable.ColorGradientBodyBackStartDefault;
            int x = 10;
            Reason.rsUICtls.BaseControls.Button NavButton(string name, string text, Features feature)
            {
                var b = new Reason.rsUICtls.BaseControls.Button { Name = name, Text = text, Location = new Point(x, 6), Size = new Size(120, 36), CornerRadius = 0 };
                b.Font = new Font(Font.FontFamily, 10f);
                b.Click += (s, e) => LoadFeature(feature, null, false);
                panelTopNav.Controls.Add(b);
                x += 124;
                return b;
            }
            TopNavHome = NavButton("TopNavHome", "Home", Features.Home);
            TopNavScan = NavButton("TopNavScan", "Scan", Features.ScanSelect);
            TopNavReports = NavButton("TopNavReports", "Reports", Features.Reports);
            TopNavApplications = NavButton("TopNavApplications", "Applications", Features.Applications);
            TopNavSettings = NavButton("TopNavSettings", "Settings", Features.Settings);
            TopNavNetwork = NavButton("TopNavNetwork", "Network", Features.Network);

            // The scanning indicator takes the Scan button's place while a scan runs.
            TopNavScanning.Visible = false;
            TopNavScanning.BackColor = ColorTable.ColorAccentDefault;
            TopNavScanning.Cursor = Cursors.Hand;
            pictTopNavScanning.Dock = DockStyle.Fill;
            pictTopNavScanning.SizeMode = PictureBoxSizeMode.CenterImage;
            pictTopNavScanning.Image = Properties.Resources.loading;
            pictTopNavScanning.Click += (s, e) => LoadFeature(Features.Home, null, false);
            TopNavScanning.Controls.Add(pictTopNavScanning);
            panelTopNav.Controls.Add(TopNavScanning);

            panelFeature.Dock = DockStyle.Fill;
            panelFeature.BackColor = ColorTable.ColorBackground;
            panelOverlay.Visible = false;

            // Header: licence details, help and the "more" menu at the right, left of the control box.
            HeaderDetails.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            HeaderDetails.AutoSize = false;
            HeaderDetails.TextAlign = ContentAlignment.MiddleRight;
            HeaderDetails.BackColor = Color.Transparent;
            HeaderDetails.ForeColor = ColorTable.ColorFaceOnWhiteLight;
            HeaderDetails.Bounds = new Rectangle(298, 8, 420, 24);
            HeaderDetails.Paint += (s, e) => { e.Graphics.Clear(HeaderBackColor); TextRenderer.DrawText(e.Graphics, HeaderDetailsText, HeaderDetails.Font, HeaderDetails.ClientRectangle, HeaderDetails.ForeColor, TextFormatFlags.Right | TextFormatFlags.VerticalCenter); };
            // The details keep their right edge beside the help button when their width follows the text.
            HeaderDetails.Resize += (s, e) => HeaderDetails.Left = btnHeaderHelp.Left - HeaderDetails.Width - 6;
            btnHeaderHelp.Anchor = btnHeaderMore.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnHeaderHelp.Bounds = new Rectangle(724, 9, 22, 22);
            btnHeaderHelp.BackColor = btnHeaderMore.BackColor = Color.Transparent;
            btnHeaderHelp.Paint += (s, e) => TextRenderer.DrawText(e.Graphics, "?", Font, btnHeaderHelp.ClientRectangle, ColorTable.ColorWindowFrameHeaderControlForeColorDefault);
            btnHeaderHelp.Image = Properties.Resources.Help;
            btnHeaderHelp.Cursor = btnHeaderMore.Cursor = Cursors.Hand;
            btnHeaderHelp.Click += btnHeaderHelp_Click;
            btnHeaderMore.Bounds = new Rectangle(752, 9, 22, 22);
            btnHeaderMore.Click += BtnHeaderMore_Click;
            btnHeaderMore.Paint += btnHeaderMore_Paint;
            btnHeaderMore.MouseEnter += btnHeaderMore_MouseEnter;
            btnHeaderMore.MouseLeave += btnHeaderMore_MouseLeave;
            btnHeaderMore.MouseDown += btnHeaderMore_MouseDown;
            btnHeaderMore.MouseUp += btnHeaderMore_MouseUp;
            toolTip.SetToolTip(btnHeaderHelp, "Support");
            toolTip.SetToolTip(btnHeaderMore, "More");

            ToolStripMenuItem Item(string name, string text, EventHandler click)
            {
                var i = new ToolStripMenuItem(text) { Name = name };
                if (click != null) i.Click += click;
                return i;
            }
            contextMenuMore = new Reason.rsUICtls.BaseControls.ContextMenuStrip(components) { ShowImageMargin = false };
            contextMenuMoreBuy = Item("contextMenuMoreBuy", "Buy now", ContextMenuMoreBuyNow_Click);
            contextMenuMoreActivate = Item("contextMenuMoreActivate", "Activate", ContextMenuMoreActivate_Click);
            contextMenuMoreSubscription = Item("contextMenuMoreSubscription", "Subscription", ContextMenuMoreSubscription_Click);
            contextMenuMoreScanFile = Item("contextMenuMoreScanFile", "Scan a file...", ScanFileClick);
            contextMenuMoreOpenFile = Item("contextMenuMoreOpenFile", "Check a file...", OpenFileClick);
            contextMenuMoreSubmitFile = Item("contextMenuMoreSubmitFile", "Submit a file for analysis...", SubmitFileClick);
            contextMenuMore.Items.AddRange(new ToolStripItem[] { contextMenuMoreBuy, contextMenuMoreActivate, contextMenuMoreSubscription, new ToolStripSeparator(), contextMenuMoreScanFile, contextMenuMoreOpenFile, contextMenuMoreSubmitFile });
            contextMenuMore.Opening += ContextMenuMore_Opening;

            // Tray icon and its menu.
            notifyIconMenu = new Reason.rsUICtls.BaseControls.ContextMenuStrip(components) { ShowImageMargin = false };
            menuNotifyOpen = Item("menuNotifyOpen", "Open", MenuNotifyOpen_Click);
            menuNotifyScan = Item("menuNotifyScan", "Scan", MenuNotifyScan_Click);
            toolStripMenuItemProtection = new ToolStripSeparator();
            menuNotifyProtection = Item("menuNotifyProtection", "", null);
            menuNotifyProtection.Enabled = false;
            menuNotifyProtectionEnable = Item("menuNotifyProtectionEnable", "Enable protection", (s, e) => Program.StartProtection(true, false, false));
            menuNotifyProtectionDisable = Item("menuNotifyProtectionDisable", "Disable protection", MenuNotifyProtectionDisable_Click);
            menuNotifyDEBUG = Item("menuNotifyDEBUG", "Debug", MenuNotifyDEBUG_Click);
            menuNotifyPurchase = Item("menuNotifyPurchase", "Purchase", MenuNotifyPurchase_Click);
            menuNotifyExit = Item("menuNotifyExit", "Exit", MenuNotifyExit_Click);
            notifyIconMenu.Items.AddRange(new ToolStripItem[] { menuNotifyOpen, menuNotifyScan, toolStripMenuItemProtection, menuNotifyProtection, menuNotifyProtectionEnable, menuNotifyProtectionDisable, new ToolStripSeparator(), menuNotifyDEBUG, menuNotifyPurchase, menuNotifyExit });
            notifyIconMenu.Opening += NotifyIconMenu_Opening;
            notifyIconMain = new NotifyIcon(components) { ContextMenuStrip = notifyIconMenu, Icon = (Icon)Properties.Resources.ResourceManager.GetObject("OK"), Visible = true };
            notifyIconMain.MouseDoubleClick += NotifyIconMain_MouseDoubleClick;

            timerStatus.Tick += (s, e) => System.Threading.ThreadPool.QueueUserWorkItem(state => Program.RefreshStatus(true));

            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new Size(860, 600);
            MinimumSize = new Size(860, 600);
            MinimizeBox = true;
            MaximizeBox = false;
            ShowHeaderLogo = true;
            HeaderLogo = Properties.Resources.HeaderLogo;
            Padding = new Padding(0, HeaderHeight, 0, 0);
            Controls.Add(panelFeature);
            Controls.Add(panelTopNav);
            Controls.Add(panelOverlay);
            Controls.Add(HeaderDetails);
            Controls.Add(btnHeaderHelp);
            Controls.Add(btnHeaderMore);
            Icon = (Icon)Properties.Resources.ResourceManager.GetObject("OK");
            Name = "frmMain";
            FormClosing += frmMain_FormClosing;
            ResumeLayout(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (notifyIconMain != null) notifyIconMain.Visible = false;
                components?.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
