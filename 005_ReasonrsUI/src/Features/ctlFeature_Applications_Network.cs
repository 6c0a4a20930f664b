/*
 * Shows the processes that hold TCP connections in a WinForms user control, with one row per
 * process and local port giving the module's name, publisher, remote host and risk, above a push
 * graph of network traffic. The control's Load event runs FeatureSelected. That starts a
 * System.Threading.Timer only while the engine's ProcessManager is running; otherwise the loading
 * picture is hidden and an alert panel is shown. Each tick calls UpdateNetworkActivity on a
 * thread-pool thread, so AddListTCP builds its rows there and adds them on the list's thread
 * through BeginInvoke. Rows are keyed "PID=localport". Host names come from the HostNames
 * dictionary, and UpdateListTCP shows them and can raise a row's risk but never lower it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO.Compression;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using System.Security.Principal;
using System.Text;
using System.Threading;
using System.Timers;
using System.Windows.Automation;
using Microsoft.Win32.TaskScheduler;

namespace Reason.rsUI.Features
{
    public partial class ctlFeature_Applications_Network : System.Windows.Forms.UserControl
    {
        private bool didload = false;
        private bool loading = false;
        private int SelectedIndex = -1;

        /// <summary>
        /// Created on the first load and restarted on later loads, so repeated loads never stack
        /// timers; Dispose stops and releases it.
        /// </summary>
        private System.Threading.Timer timerUpdater = null;
        /// <summary>
        /// Milliseconds between ticks, used both when the timer is created and when it is
        /// restarted.
        /// </summary>
        private int timerUpdaterPeriod = 1000;
        private int UpdateCount = 0;
        /// <summary>
        /// Static, so one lock object is shared by every instance of this control even though the
        /// data it sits beside is per instance; the other static lockers here behave the same way.
        /// </summary>
        static private readonly object UpdateLock = new object();

        private Reason.rsUICtls.BaseControls.PushGraph.LineHandle GraphIn_LineHandle;

        private List<string> ActiveTCP = new List<string>();
        private List<string> LastActiveTCP = new List<string>();
        static private readonly object locker_ActiveTCP = new object();

        /// <summary>
        /// Replaces the list's own scrollbar, which the constructor switches off with Scrollable =
        /// false.
        /// </summary>
        private Reason.rsUICtls.BaseControls.VScrollBar ctlVScrollBar = null;

        private long LastBytesOut;
        private long LastBytesIn;

        private ListViewColumnSorter lvwColumnSorter;

        // HostNames
        //
        static private readonly object locker_HostNamesWaiting = new object();
        /// <summary>
        /// Holds row keys of the form PID=localport; UpdateListTCP removes a row's key under
        /// locker_HostNamesWaiting once that row's host has a name.
        /// </summary>
        private List<string> HostNamesWaiting = new List<string>();

        static private readonly object locker_HostNames = new object();
        /// <summary>
        /// Maps remote address text to host name. KnownHostName reads it under locker_HostNames and
        /// turns a missing entry into an empty string.
        /// </summary>
        private Dictionary<string, string> HostNames = new Dictionary<string, string>();

        private List<string> FetchingHostNames = new List<string>();
        static private readonly object locker_FetchingHostNames = new object();

        private System.ComponentModel.IContainer components;
        private Reason.rsUICtls.BaseControls.Panel panelHeader;
        private System.Windows.Forms.Label lblSubHeader;
        private System.Windows.Forms.Label lblHeader;
        private Reason.rsUICtls.CommonControls.Help help;
        private Reason.rsUICtls.BaseControls.Panel panelListHeader;
        private Reason.rsUICtls.BaseControls.LinkLabel lblListHeaderRisk;
        private Reason.rsUICtls.BaseControls.LinkLabel lblListHeaderName;
        private Reason.rsUICtls.BaseControls.LinkLabel lblListHeaderHost;
        private Reason.rsUICtls.BaseControls.ListView listViewItems;
        private System.Windows.Forms.ImageList imageListView;
        private System.Windows.Forms.ImageList imageListIcons;
        private Reason.rsUICtls.BaseControls.ContextMenuStrip contextMenuList;
        private System.Windows.Forms.ToolStripMenuItem menuDetails;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem menuView;
        private Reason.rsUICtls.BaseControls.PictureBox pictureBox2;
        private Reason.rsUICtls.BaseControls.Panel panelFooter;
        private Reason.rsUICtls.BaseControls.PushGraph GraphNetwork;
        private Reason.rsUICtls.BaseControls.Panel panelAlert;
        private Reason.rsUICtls.BaseControls.PictureBox pictureBox1;
        private System.Windows.Forms.Label lblAlert;
        private Reason.rsUICtls.BaseControls.PictureBox pictLoading;
        private Reason.rsUICtls.BaseControls.Panel panelList;
        private Reason.rsUICtls.BaseControls.LinkLabel lblListHeaderPublisher;

        /// <summary>
        /// Styles and localises the controls that InitializeComponent creates, so that call must
        /// come first or every later line would hit null fields. Any exception is passed to
        /// ExceptionUI.sHandle and the control is left partly styled.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ctlFeature_Applications_Network()
        {
            try
            {
                DoubleBuffered = true;
                InitializeComponent();

                {
                    // Header
                    //
                    panelHeader.BackColor = Reason.rsUICtls.ColorTable.ColorHeaderBackDefault;
                    help.BackColor = panelHeader.BackColor;

                    // lblHeader
                    //
                    lblHeader.Font = Reason.rsUICtls.FontTable.FontHeader;
                    lblHeader.ForeColor = Reason.rsUICtls.ColorTable.ColorFaceOnWhiteDefault;
                    lblHeader.Text = Reason.rsUI.Managers.LanguageManager.GetString("ctlFeature_Applications_Network_Header");

                    // lblSubHeader
                    //
                    lblSubHeader.Font = Reason.rsUICtls.FontTable.FontDefault;
                    lblSubHeader.ForeColor = Reason.rsUICtls.ColorTable.ColorFaceOnWhiteDefault;
                    lblSubHeader.Text = Reason.rsUI.Managers.LanguageManager.GetString("ctlFeature_Applications_Network_SubHeader");
                }

                {
                    // List
                    //
                    panelListHeader.BackColor = Reason.rsUICtls.ColorTable.ColorListGroupBackDefault;

                    listViewItems.ForeColor = Reason.rsUICtls.ColorTable.ColorFaceOnWhiteDefault;

                    // Widths 200, 130, 180 and 90 line up with the header links placed at x 8,
                    // 208, 338 and 518: 8+200=208, 208+130=338, 338+180=518. Change both together
                    // or the headers drift off their columns.
                    listViewItems.Columns.Add(Reason.rsUI.Managers.LanguageManager.GetString("ctlFeature_Applications_Network_ListColName"), 200);
                    listViewItems.Columns.Add(Reason.rsUI.Managers.LanguageManager.GetString("ctlFeature_Applications_Network_ListColPublisher"), 130, System.Windows.Forms.HorizontalAlignment.Left);
                    listViewItems.Columns.Add(Reason.rsUI.Managers.LanguageManager.GetString("ctlFeature_Applications_Network_ListColHost"), 180, System.Windows.Forms.HorizontalAlignment.Left);
                    listViewItems.Columns.Add(Reason.rsUI.Managers.LanguageManager.GetString("ctlFeature_Applications_Network_ListColRisk"), 90, System.Windows.Forms.HorizontalAlignment.Left);

                    listViewItems.CustomColorChoices = true;
                    // The redraw settings are switched between BeginUpdate and EndUpdate so the
                    // list does not repaint while they change.
                    listViewItems.BeginUpdate();
                    listViewItems.CustomDraw = false;
                    listViewItems.UseSpecialRedrawMethod = true;
                    listViewItems.EndUpdate();

                    // The sorter is attached here; the list's own header is hidden, so the header
                    // link labels wired in InitializeComponent stand in for column clicks.
                    lvwColumnSorter = new ListViewColumnSorter();
                    listViewItems.ListViewItemSorter = lvwColumnSorter;

                    lblListHeaderName.Font = Reason.rsUICtls.FontTable.FontSmall;
                    lblListHeaderName.ForeColor = Reason.rsUICtls.ColorTable.ColorFaceOnWhiteDefault;
                    lblListHeaderName.Text = Reason.rsUI.Managers.LanguageManager.GetString("ctlFeature_Applications_Network_ListColName");

                    lblListHeaderPublisher.Font = Reason.rsUICtls.FontTable.FontSmall;
                    lblListHeaderPublisher.ForeColor = Reason.rsUICtls.ColorTable.ColorFaceOnWhiteDefault;
                    lblListHeaderPublisher.Text = Reason.rsUI.Managers.LanguageManager.GetString("ctlFeature_Applications_Network_ListColPublisher");

                    lblListHeaderHost.Font = Reason.rsUICtls.FontTable.FontSmall;
                    lblListHeaderHost.ForeColor = Reason.rsUICtls.ColorTable.ColorFaceOnWhiteDefault;
                    lblListHeaderHost.Text = Reason.rsUI.Managers.LanguageManager.GetString("ctlFeature_Applications_Network_ListColHost");

                    lblListHeaderRisk.Font = Reason.rsUICtls.FontTable.FontSmall;
                    lblListHeaderRisk.ForeColor = Reason.rsUICtls.ColorTable.ColorFaceOnWhiteDefault;
                    lblListHeaderRisk.Text = Reason.rsUI.Managers.LanguageManager.GetString("ctlFeature_Applications_Network_ListColRisk");
                }

                {
                    // Graph
                    //
                    GraphNetwork.BackColor = panelFooter.BackColor;
                    GraphNetwork.BackgroundColor = Reason.rsUICtls.ColorTable.ColorHeaderBackDefault;
                    GraphNetwork.ValueSpacing = 8;
                    GraphNetwork.HasTickLines = true;
                    GraphNetwork.LinkGraphs = true;
                    GraphNetwork.MaxYValue = 0.3;
                    GraphNetwork.TickLineSpacing = 24;
                    GraphNetwork.MinYValue = 0;
                    GraphNetwork.ShowFrame = false;

                    // The only line on the graph; its handle is kept in GraphIn_LineHandle.
                    GraphIn_LineHandle = (Reason.rsUICtls.BaseControls.PushGraph.LineHandle)GraphNetwork.AddContinuousLine(
                        Reason.rsUI.Managers.LanguageManager.GetString("ctlFeature_Applications_Network_BytesOutLabel"), Reason.rsUICtls.ColorTable.ColorAccentDefault);
                    GraphIn_LineHandle.Thickness = 2;

                    { Reason.rsUICtls.BaseControls.PushGraph.OverlayLabel label = new Reason.rsUICtls.BaseControls.PushGraph.OverlayLabel();
                        label.Name = "overlay_In";
                        label.TextColor = Reason.rsUICtls.ColorTable.ColorFaceOnWhiteDefault;
                        label.TextFont = Reason.rsUICtls.FontTable.FontSmall;
                        label.Location = new System.Drawing.Point(346, 6);
                        GraphNetwork.OverlayLabels.Add(label);
                    }
                    { Reason.rsUICtls.BaseControls.PushGraph.OverlayLabel label = new Reason.rsUICtls.BaseControls.PushGraph.OverlayLabel();
                        label.Name = "overlay_InTotal";
                        label.TextColor = Reason.rsUICtls.ColorTable.ColorFaceOnWhiteDefault;
                        label.TextFont = Reason.rsUICtls.FontTable.FontSmall;
                        label.Location = new System.Drawing.Point(480, 6);
                        GraphNetwork.OverlayLabels.Add(label);
                    }
                }

                // Alert
                //
                panelAlert.BackColor = Reason.rsUICtls.ColorTable.ColorRiskLight;

                // lblAlert
                //
                lblAlert.Font = Reason.rsUICtls.FontTable.FontSmall;
                lblAlert.ForeColor = Reason.rsUICtls.ColorTable.ColorRisk;
                lblAlert.Text = Reason.rsUI.Managers.LanguageManager.GetString("Apps_Attention");

                {
                    // Checked at construction as well as in FeatureSelected, so the alert shows
                    // even before the control loads when the engine is not running.
                    if (Reason.rsEngine.ProcessManager.IsRunning == false)
                    {
                        pictLoading.Visible = false;
                        panelAlert.Visible = true;
                    }
                }

                // The same default font goes on the control and its context menu so the menu
                // matches the list.
                System.Drawing.Font font = Reason.rsUICtls.FontTable.FontDefault;
                this.Font = font;
                contextMenuList.Font = font;

                menuDetails.Text = Reason.rsUI.Managers.LanguageManager.GetString("ctlFeature_Applications_Network_Options_Details");
                menuView.Text = Reason.rsUI.Managers.LanguageManager.GetString("ctlFeature_Applications_Network_Options_Detail_Options");

                pictLoading.BackColor = System.Drawing.Color.Transparent;
                listViewItems.Scrollable = false;

                // The custom scrollbar is added to panelList and attached to the list, taking over
                // the scrolling that the list no longer does itself.
                ctlVScrollBar = new Reason.rsUICtls.BaseControls.VScrollBar();
                panelList.Controls.Add(ctlVScrollBar);
                ctlVScrollBar.Attach(listViewItems);
            }
            catch (Exception e)
            {
                Reason.rsUICtls.ExceptionUI.sHandle(System.Windows.Forms.Application.ExecutablePath, "ctlFeature_Applications_Network:", "ctlFeature_Applications_Network:", Reason.rsUI.Managers.LanguageManager.GetString("Exception_Details"), e);
            }

            return;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing == true)
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }

                    // The timer is disabled with Change(-1, -1) before it is disposed, so no new
                    // ticks are queued against controls being torn down.
                    if (timerUpdater != null)
                    {
                        timerUpdater.Change(-1, -1);
                        timerUpdater.Dispose();
                        timerUpdater = null;
                    }

                    if (ctlVScrollBar != null)
                    {
                        ctlVScrollBar.Dispose();
                        ctlVScrollBar = null;
                    }

                    if (GraphNetwork != null)
                    {
                        GraphNetwork.Dispose();
                        GraphNetwork = null;
                    }

                    if (contextMenuList != null)
                    {
                        contextMenuList.Dispose();
                        contextMenuList = null;
                    }

                    if (imageListIcons != null)
                    {
                        imageListIcons.Dispose();
                        imageListIcons = null;
                    }
                }
            }
            catch (Exception e)
            {
		        Reason.rsUICtls.ExceptionUI.sHandle(System.Windows.Forms.Application.ExecutablePath, "ctlFeature_Applications_Network:",  Reason.rsUI.Managers.LanguageManager.GetString("Exception_Dispose"), Reason.rsUI.Managers.LanguageManager.GetString("Exception_Details"), e);
            }
            finally
            {
                // In finally, so the base control is disposed even when the cleanup above throws.
                base.Dispose(disposing);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FeatureSelected(object sender, EventArgs args)
        {
            try {
                // Only a running engine has process data to show; otherwise the user sees the
                // alert instead of an endless loading picture.
                if (Reason.rsEngine.ProcessManager.IsRunning) {
                    this.load();
                }
                else {
                    pictLoading.Visible = false;
                    panelAlert.Visible = true;
                }
            }
            catch (Exception e) {
                Reason.rsUICtls.ExceptionUI.sHandle(System.Windows.Forms.Application.ExecutablePath, "ctlFeature_Applications_Network:",  Reason.rsUI.Managers.LanguageManager.GetString("Exception_Updating"), Reason.rsUI.Managers.LanguageManager.GetString("Exception_Details"), e);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void load()
        {
            try {
                // A due time of 0 makes the first update run at once, then every
                // timerUpdaterPeriod ms; a later call restarts the existing timer rather than
                // creating another.
                if (timerUpdater == null) {
                    timerUpdater = new System.Threading.Timer(new System.Threading.TimerCallback(this.timerUpdater_Callback), null, 0, timerUpdaterPeriod);
                }
                else {
                    timerUpdater.Change(0, timerUpdaterPeriod);
                }
            }
            catch (Exception e) {
                Reason.rsUICtls.ExceptionUI.sHandle(System.Windows.Forms.Application.ExecutablePath, "ctlFeature_Applications_Network:",  Reason.rsUI.Managers.LanguageManager.GetString("Exception_Loading"), Reason.rsUI.Managers.LanguageManager.GetString("Exception_Details"), e);
            }
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void timerUpdater_Callback(object state)
        {
            // Runs on a thread-pool thread, not the UI thread, so anything it changes on screen
            // must be marshalled, as AddListTCP does.
            UpdateNetworkActivity();
        }
        #region Component Designer generated code
        /// <summary>
        /// Docking follows the Controls collection in reverse: panelHeader, added last, docks first
        /// at the top. panelFooter then takes the bottom, panelAlert and panelListHeader stack
        /// under the header, and panelList, added first, fills what is left. Inside panelList,
        /// pictLoading is added before the list, so it sits in front and covers the list while it
        /// is visible.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelHeader = new Reason.rsUICtls.BaseControls.Panel();
            this.help = new Reason.rsUICtls.CommonControls.Help();
            this.lblHeader = new System.Windows.Forms.Label();
            this.lblSubHeader = new System.Windows.Forms.Label();
            this.panelAlert = new Reason.rsUICtls.BaseControls.Panel();
            this.pictureBox1 = new Reason.rsUICtls.BaseControls.PictureBox();
            this.lblAlert = new System.Windows.Forms.Label();
            this.panelListHeader = new Reason.rsUICtls.BaseControls.Panel();
            this.lblListHeaderName = new Reason.rsUICtls.BaseControls.LinkLabel();
            this.lblListHeaderPublisher = new Reason.rsUICtls.BaseControls.LinkLabel();
            this.lblListHeaderHost = new Reason.rsUICtls.BaseControls.LinkLabel();
            this.lblListHeaderRisk = new Reason.rsUICtls.BaseControls.LinkLabel();
            this.panelList = new Reason.rsUICtls.BaseControls.Panel();
            this.listViewItems = new Reason.rsUICtls.BaseControls.ListView();
            this.pictLoading = new Reason.rsUICtls.BaseControls.PictureBox();
            this.pictureBox2 = new Reason.rsUICtls.BaseControls.PictureBox();
            this.panelFooter = new Reason.rsUICtls.BaseControls.Panel();
            this.GraphNetwork = new Reason.rsUICtls.BaseControls.PushGraph();
            this.imageListView = new System.Windows.Forms.ImageList(this.components);
            this.imageListIcons = new System.Windows.Forms.ImageList(this.components);
            this.contextMenuList = new Reason.rsUICtls.BaseControls.ContextMenuStrip(this.components);
            this.menuDetails = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuView = new System.Windows.Forms.ToolStripMenuItem();
            this.SuspendLayout();
            // panelHeader
            this.panelHeader.Controls.Add(this.help);
            this.panelHeader.Controls.Add(this.lblHeader);
            this.panelHeader.Controls.Add(this.lblSubHeader);
            this.panelHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelHeader.Size = new System.Drawing.Size(598, 64);
            this.panelHeader.Paint += new System.Windows.Forms.PaintEventHandler(this.Panel_Paint);
            this.help.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.help.Location = new System.Drawing.Point(566, 10);
            this.help.Size = new System.Drawing.Size(20, 20);
            this.lblHeader.AutoSize = true;
            this.lblHeader.Location = new System.Drawing.Point(12, 10);
            this.lblSubHeader.AutoSize = true;
            this.lblSubHeader.Location = new System.Drawing.Point(14, 38);
            // panelAlert
            this.panelAlert.Controls.Add(this.pictureBox1);
            this.panelAlert.Controls.Add(this.lblAlert);
            this.panelAlert.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelAlert.Size = new System.Drawing.Size(598, 28);
            this.panelAlert.Visible = false;
            this.pictureBox1.Location = new System.Drawing.Point(12, 6);
            this.pictureBox1.Size = new System.Drawing.Size(16, 16);
            this.lblAlert.AutoSize = true;
            this.lblAlert.Location = new System.Drawing.Point(34, 7);
            // panelListHeader: one link per list column, clicked to sort by it
            this.panelListHeader.Controls.AddRange(new System.Windows.Forms.Control[] { this.lblListHeaderName, this.lblListHeaderPublisher, this.lblListHeaderHost, this.lblListHeaderRisk });
            this.panelListHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelListHeader.Size = new System.Drawing.Size(598, 24);
            this.lblListHeaderName.AutoSize = this.lblListHeaderPublisher.AutoSize = this.lblListHeaderHost.AutoSize = this.lblListHeaderRisk.AutoSize = true;
            this.lblListHeaderName.LinkBehavior = this.lblListHeaderPublisher.LinkBehavior = this.lblListHeaderHost.LinkBehavior = this.lblListHeaderRisk.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lblListHeaderName.Location = new System.Drawing.Point(8, 5);
            this.lblListHeaderPublisher.Location = new System.Drawing.Point(208, 5);
            this.lblListHeaderHost.Location = new System.Drawing.Point(338, 5);
            this.lblListHeaderRisk.Location = new System.Drawing.Point(518, 5);
            this.lblListHeaderName.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.labelName_LinkClicked);
            this.lblListHeaderPublisher.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.labelPublisher_LinkClicked);
            this.lblListHeaderHost.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.labelSeverity_LinkClicked);
            this.lblListHeaderRisk.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.labelCategory_LinkClicked);
            // panelList
            this.panelList.Controls.Add(this.pictLoading);
            this.panelList.Controls.Add(this.listViewItems);
            this.panelList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelList.Padding = new System.Windows.Forms.Padding(1);
            this.listViewItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewItems.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewItems.SmallImageList = this.imageListIcons;
            this.listViewItems.ShowItemToolTips = true;
            this.listViewItems.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(this.listViewItems_DrawSubItem);
            this.listViewItems.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listViewItems_MouseDown);
            this.pictLoading.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictLoading.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            // panelFooter
            this.panelFooter.Controls.Add(this.GraphNetwork);
            this.panelFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelFooter.Size = new System.Drawing.Size(598, 64);
            this.GraphNetwork.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imageListIcons.ColorDepth = this.imageListView.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageListIcons.ImageSize = new System.Drawing.Size(16, 16);
            // contextMenuList
            this.contextMenuList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.menuDetails, this.toolStripMenuItem1, this.menuView });
            // ctlFeature_Applications_Network: Load starts the updates (FeatureSelected)
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panelList);
            this.Controls.Add(this.panelListHeader);
            this.Controls.Add(this.panelAlert);
            this.Controls.Add(this.panelFooter);
            this.Controls.Add(this.panelHeader);
            this.Name = "ctlFeature_Applications_Network";
            this.Size = new System.Drawing.Size(598, 459);
            this.Load += new System.EventHandler(this.FeatureSelected);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>The name found for a remote address ("" while none is known).</summary>
        private string KnownHostName(string address)
        {
            string name;
            // An unknown address yields "" rather than null, so callers can test Length without a
            // null check.
            lock (locker_HostNames) return HostNames.TryGetValue(address, out name) ? name : "";
        }

        /// <summary>
        /// Adds a row (keyed PID=local port, the connection in its Tag) for a new connection: the
        /// process's module, its publisher, the remote host and the module's local verdict. Runs on
        /// the timer thread; the row is added on the list's thread.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddListTCP(Reason.rsEngine.Utilities.NetworkStackUtils.TCPConnectionRow row)
        {
            Reason.rsEngine.ProcessObject process;
            // If the PID is not in ProcessObjects, process stays null. The row then falls back to
            // the PID as its text, with an empty publisher and tooltip, risk None and no icon.
            Reason.rsEngine.ProcessManager.ProcessObjects.TryGetValue(row.PID, out process);
            Reason.rsEngine.FileObject module = process == null ? null : process.MainModule;
            // A module with no scan result is scanned locally first; if it still has none
            // afterwards, its risk is taken as None.
            if (module != null && module.ScanObject == null) Reason.rsEngine.FileScanManager.scanLocal(module);
            Reason.rsEngine.ScanObject.Risks risk = module == null || module.ScanObject == null ? Reason.rsEngine.ScanObject.Risks.None : module.ScanObject.Risk;

            System.Windows.Forms.ListViewItem item = new System.Windows.Forms.ListViewItem(module == null ? row.PID.ToString() : module.FileName);
            // This key is how RemoveListTCP, UpdateListTCP and HostNamesWaiting find the row; for
            // example PID 4120 on local port 50312 gives "4120=50312".
            item.Name = row.PID + "=" + row.Local.Port;
            item.Tag = row;
            item.ToolTipText = module == null ? "" : module.FilePath;
            // -1 is a placeholder icon index until the icon is resolved on the list's thread.
            item.SubItems[0].Tag = -1;
            item.SubItems.Add(module == null ? "" : module.FilePublisher).Tag = module == null ? "" : module.FilePublisher;
            item.SubItems.Add("").Tag = "";
            // Maps the module risk to a label, for example High gives "important" and anything
            // below Low gives "good". The int Tag is what UpdateListTCP compares against, so this
            // Tag must stay an int or its cast fails.
            item.SubItems.Add(risk >= Reason.rsEngine.ScanObject.Risks.Malicious ? "critical" : risk >= Reason.rsEngine.ScanObject.Risks.High ? "important" : risk >= Reason.rsEngine.ScanObject.Risks.Medium ? "moderate" : risk >= Reason.rsEngine.ScanObject.Risks.Low ? "low" : "good").Tag = (int)risk;
            // Queued without waiting, so the timer thread never blocks on the UI, and the row may
            // appear only after this method has returned.
            listViewItems.BeginInvoke(new System.Windows.Forms.MethodInvoker(delegate
            {
                // A row with the same PID=localport key may already exist, for example when an
                // earlier queued add got there first. The new item is then dropped rather than
                // duplicated.
                if (listViewItems.Items.ContainsKey(item.Name)) return;
                // Icons are cached by file path, so each module's icon is created once. A failure
                // is ignored and leaves no image, so IndexOfKey below returns -1.
                try { if (module != null && !imageListIcons.Images.ContainsKey(module.FilePath)) imageListIcons.Images.Add(module.FilePath, Reason.rsUICtls.Images.CreateIcon(module.FilePath)); } catch { }
                item.SubItems[0].Tag = module == null ? -1 : imageListIcons.Images.IndexOfKey(module.FilePath);
                new AddListViewItemState { owner = this, oListViewItem = item }.AddItem();
                // The host column starts empty, so it is filled in straight away, and the host's
                // risk can raise the module's verdict.
                UpdateListTCP(row, HostRisk(row.Remote.Address.ToString()));
            }));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RemoveListTCP(string key)
        {
            // Uses the same PID=localport key as AddListTCP. It touches the list directly, so it
            // must be called on the list's thread.
            listViewItems.Items.RemoveByKey(key);
        }

        /// <summary>The risk of a remote host by its name (the provider signatures); none while no name is known.</summary>
        private Reason.rsEngine.ScanObject.Risks HostRisk(string address)
        {
            string name = KnownHostName(address), provider, info;
            // An empty name skips the signature lookup and gives None. The provider and info
            // outputs are discarded.
            return name.Length == 0 ? Reason.rsEngine.ScanObject.Risks.None : Reason.rsEngine.SignatureManager.getRisk_Provider(name, out provider, out info);
        }

        /// <summary>Shows the connection's remote host (its name once known, else address:port) and raises the row's risk to the host's.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateListTCP(Reason.rsEngine.Utilities.NetworkStackUtils.TCPConnectionRow row, Reason.rsEngine.ScanObject.Risks riskHost)
        {
            // Looks the row up by its PID=localport key; the keyed indexer returns null when no
            // row has it.
            System.Windows.Forms.ListViewItem item = listViewItems.Items[row.PID + "=" + row.Local.Port];
            // The row may not exist yet, because AddListTCP adds it asynchronously, or it may
            // already have been removed.
            if (item == null) return;
            string hostName = KnownHostName(row.Remote.Address.ToString());
            // Shows the name once one is known, else the raw address; either is followed by ":"
            // and the remote port, for example ":443".
            item.SubItems[2].Text = (hostName.Length > 0 ? hostName : row.Remote.Address.ToString()) + ":" + row.Remote.Port;
            item.SubItems[2].Tag = item.SubItems[2].Text;
            // The risk only rises. A row at "important" from its module stays there when the host
            // is Low, and moves to "critical" when the host is Malicious.
            if ((int)riskHost > (int)item.SubItems[3].Tag)
            {
                item.SubItems[3].Text = riskHost >= Reason.rsEngine.ScanObject.Risks.Malicious ? "critical" : riskHost >= Reason.rsEngine.ScanObject.Risks.High ? "important" : riskHost >= Reason.rsEngine.ScanObject.Risks.Medium ? "moderate" : "low";
                item.SubItems[3].Tag = (int)riskHost;
            }
            // While the host has no name, the row's key stays in HostNamesWaiting; it is removed
            // here once a name appears.
            lock (locker_HostNamesWaiting) if (hostName.Length > 0) HostNamesWaiting.Remove(item.Name);
        }
    }
}
