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

        private System.Threading.Timer timerUpdater = null;
        private int timerUpdaterPeriod = 1000;
        private int UpdateCount = 0;
        static private readonly object UpdateLock = new object();

        private Reason.rsUICtls.BaseControls.PushGraph.LineHandle GraphIn_LineHandle;

        private List<string> ActiveTCP = new List<string>();
        private List<string> LastActiveTCP = new List<string>();
        static private readonly object locker_ActiveTCP = new object();

        private Reason.rsUICtls.BaseControls.VScrollBar ctlVScrollBar = null;

        private long LastBytesOut;
        private long LastBytesIn;

        private ListViewColumnSorter lvwColumnSorter;

        // HostNames
        //
        static private readonly object locker_HostNamesWaiting = new object();
        private List<string> HostNamesWaiting = new List<string>();

        static private readonly object locker_HostNames = new object();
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
                    // The help control copies the header colour after it is set, so it blends into
                    // the header panel.
                    help.BackColor = panelHeader.BackColor;

                    // lblHeader
                    //
                    lblHeader.Font = Fonts.TaskHeader;
                    lblHeader.ForeColor = Reason.rsUICtls.ColorTable.ColorFaceOnWhiteDefault;
                    lblHeader.Text = rsUIStrings.GetString("ctlFeature_Applications_Network_Header");

                    // lblSubHeader
                    //
                    lblSubHeader.Font = Fonts.HeaderSubText;
                    lblSubHeader.ForeColor = Reason.rsUICtls.ColorTable.ColorFaceOnWhiteDefault;
                    lblSubHeader.Text = rsUIStrings.GetString("ctlFeature_Applications_Network_SubHeader");
                }

                {
                    // List
                    //
                    panelListHeader.BackColor = Reason.rsUICtls.ColorTable.ColorListGroupBackDefault;

                    listViewItems.ForeColor = Reason.rsUICtls.ColorTable.ColorFaceOnWhiteDefault;

                    listViewItems.Columns.Add(rsUIStrings.GetString("ctlFeature_Applications_Network_ListColName"), 200);
                    listViewItems.Columns.Add(rsUIStrings.GetString("ctlFeature_Applications_Network_ListColPublisher"), 130, System.Windows.Forms.HorizontalAlignment.Left);
                    listViewItems.Columns.Add(rsUIStrings.GetString("ctlFeature_Applications_Network_ListColHost"), 180, System.Windows.Forms.HorizontalAlignment.Left);
                    listViewItems.Columns.Add(rsUIStrings.GetString("ctlFeature_Applications_Network_ListColRisk"), 90, System.Windows.Forms.HorizontalAlignment.Left);

                    listViewItems.CustomColorChoices = true;
                    // The drawing mode is changed between BeginUpdate and EndUpdate so the list
                    // repaints once with the new settings.
                    listViewItems.BeginUpdate();
                    listViewItems.CustomDraw = false;
                    listViewItems.UseSpecialRedrawMethod = true;
                    listViewItems.EndUpdate();

                    lvwColumnSorter = new ListViewColumnSorter();
                    // The sorter is assigned after the columns exist, so the column indexes it
                    // sorts by line up with Name, Publisher, Host and Risk in that order.
                    listViewItems.ListViewItemSorter = lvwColumnSorter;

                    lblListHeaderName.Font = Fonts.BaseFontDense;
                    lblListHeaderName.ForeColor = Reason.rsUICtls.ColorTable.ColorFaceOnWhiteDefault;
                    lblListHeaderName.Text = rsUIStrings.GetString("ctlFeature_Applications_Network_ListColName");

                    lblListHeaderPublisher.Font = Fonts.BaseFontDense;
                    lblListHeaderPublisher.ForeColor = Reason.rsUICtls.ColorTable.ColorFaceOnWhiteDefault;
                    lblListHeaderPublisher.Text = rsUIStrings.GetString("ctlFeature_Applications_Network_ListColPublisher");

                    lblListHeaderHost.Font = Fonts.BaseFontDense;
                    lblListHeaderHost.ForeColor = Reason.rsUICtls.ColorTable.ColorFaceOnWhiteDefault;
                    lblListHeaderHost.Text = rsUIStrings.GetString("ctlFeature_Applications_Network_ListColHost");

                    lblListHeaderRisk.Font = Fonts.BaseFontDense;
                    lblListHeaderRisk.ForeColor = Reason.rsUICtls.ColorTable.ColorFaceOnWhiteDefault;
                    lblListHeaderRisk.Text = rsUIStrings.GetString("ctlFeature_Applications_Network_ListColRisk");
                }

                {
                    // Graph
                    //
                    GraphNetwork.BackColor = panelFooter.BackColor;
                    GraphNetwork.BackgroundColor = Reason.rsUICtls.ColorTable.ColorHeaderBackDefault;
                    GraphNetwork.ValueSpacing = 8;
                    GraphNetwork.HasTickLines = true;
                    GraphNetwork.LinkGraphs = true;
                    // The Y axis is fixed between 0 and 0.3, so values pushed to the line are
                    // expected in that range. Larger values fall outside the drawn area unless the
                    // graph rescales.
                    GraphNetwork.MaxYValue = 0.3;
                    GraphNetwork.TickLineSpacing = 24;
                    GraphNetwork.MinYValue = 0;
                    GraphNetwork.ShowFrame = false;

                    // The handle is kept in a field so later refreshes can push values onto this
                    // line. Its caption comes from the BytesOut string even though the field is
                    // named for the inbound line.
                    GraphIn_LineHandle = (Reason.rsUICtls.BaseControls.PushGraph.LineHandle)GraphNetwork.AddContinuousLine(
                        rsUIStrings.GetString("ctlFeature_Applications_Network_BytesOutLabel"), Reason.rsUICtls.ColorTable.ColorAccentDefault);
                    GraphIn_LineHandle.Thickness = 2;

                    { Reason.rsUICtls.BaseControls.PushGraph.OverlayLabel label = new Reason.rsUICtls.BaseControls.PushGraph.OverlayLabel();
                        label.Name = "overlay_In";
                        label.TextColor = Reason.rsUICtls.ColorTable.ColorFaceOnWhiteDefault;
                        label.TextFont = Fonts.BaseFontDense;
                        // The overlay labels are placed at fixed pixel positions and are found
                        // again by their Name, so renaming them breaks any code that looks them
                        // up.
                        label.Location = new System.Drawing.Point(346, 6);
                        GraphNetwork.OverlayLabels.Add(label);
                    }
                    { Reason.rsUICtls.BaseControls.PushGraph.OverlayLabel label = new Reason.rsUICtls.BaseControls.PushGraph.OverlayLabel();
                        label.Name = "overlay_InTotal";
                        label.TextColor = Reason.rsUICtls.ColorTable.ColorFaceOnWhiteDefault;
                        label.TextFont = Fonts.BaseFontDense;
                        label.Location = new System.Drawing.Point(480, 6);
                        GraphNetwork.OverlayLabels.Add(label);
                    }
                }

                // Alert
                //
                panelAlert.BackColor = Reason.rsUICtls.ColorTable.ColorRiskLight;

                // lblAlert
                //
                lblAlert.Font = Fonts.BaseFontDense;
                lblAlert.ForeColor = Reason.rsUICtls.ColorTable.ColorRisk;
                lblAlert.Text = rsUIStrings.GetString("Apps_Attention");

                {
                    // The same engine check is made at construction so the warning is already
                    // showing before the feature is first selected. FeatureSelected repeats it
                    // because the engine state can change later.
                    if (Reason.rsEngine.ProcessManager.IsRunning == false)
                    {
                        pictLoading.Visible = false;
                        panelAlert.Visible = true;
                    }
                }

                System.Drawing.Font font = Fonts.HeaderSubText;
                this.Font = font;
                contextMenuList.Font = font;

                menuDetails.Text = rsUIStrings.GetString("ctlFeature_Applications_Network_Options_Details");
                menuView.Text = rsUIStrings.GetString("ctlFeature_Applications_Network_Options_Detail_Options");

                pictLoading.BackColor = System.Drawing.Color.Transparent;
                // The list's own scrollbar is turned off and the custom scrollbar attached below
                // drives it. Scrollable must stay false or both bars would show.
                listViewItems.Scrollable = false;

                ctlVScrollBar = new Reason.rsUICtls.BaseControls.VScrollBar();
                panelList.Controls.Add(ctlVScrollBar);
                // The scrollbar is added to panelList before Attach so it is parented when it
                // binds to the list view.
                ctlVScrollBar.Attach(listViewItems);
            }
            catch (Exception e)
            {
                // Any failure in setup is reported instead of thrown, so the control can still be
                // created with only part of its setup done.
                Reason.rsUICtls.ExceptionUI.sHandle(rsUIStrings.ApplicationPath, "ctlFeature_Applications_Network:", "ctlFeature_Applications_Network:", rsUIStrings.GetString("Exception_Details"), e);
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

                    if (timerUpdater != null)
                    {
                        // The timer is stopped before it is disposed so no new callback is queued
                        // while the control is being torn down. A callback already running on the
                        // thread pool can still finish after this point.
                        timerUpdater.Change(-1, -1);
                        timerUpdater.Dispose();
                        // The field is cleared so a later load after disposal would build a new
                        // timer rather than call Change on a disposed one.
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
		        Reason.rsUICtls.ExceptionUI.sHandle(rsUIStrings.ApplicationPath, "ctlFeature_Applications_Network:",  rsUIStrings.GetString("Exception_Dispose"), rsUIStrings.GetString("Exception_Details"), e);
            }
            finally
            {
                // Base disposal runs in finally so the control's own handles are released even if
                // one of the child disposals above throws.
                base.Dispose(disposing);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FeatureSelected(object sender, EventArgs args)
        {
            try {
                // The refresh timer is only started when the monitoring engine is running.
                // Otherwise the loading image is swapped for the attention banner, and no timer is
                // created.
                if (Reason.rsEngine.ProcessManager.IsRunning) {
                    this.load();
                }
                else {
                    pictLoading.Visible = false;
                    panelAlert.Visible = true;
                }
            }
            catch (Exception e) {
                Reason.rsUICtls.ExceptionUI.sHandle(rsUIStrings.ApplicationPath, "ctlFeature_Applications_Network:",  rsUIStrings.GetString("Exception_Updating"), rsUIStrings.GetString("Exception_Details"), e);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void load()
        {
            try {
                if (timerUpdater == null) {
                    // The timer starts with a due time of 0, so the first refresh runs at once and
                    // then every timerUpdaterPeriod milliseconds (1000 ms, about one tick a
                    // second). Callbacks run on a thread-pool thread, not the UI thread, so
                    // anything they touch on the form must be marshalled back to it.
                    timerUpdater = new System.Threading.Timer(new System.Threading.TimerCallback(this.timerUpdater_Callback), null, 0, timerUpdaterPeriod);
                }
                else {
                    // Calling load again reuses the existing timer and restarts it immediately
                    // instead of creating a second one, so repeated selection of the feature never
                    // stacks up parallel refresh loops.
                    timerUpdater.Change(0, timerUpdaterPeriod);
                }
            }
            catch (Exception e) {
                Reason.rsUICtls.ExceptionUI.sHandle(rsUIStrings.ApplicationPath, "ctlFeature_Applications_Network:",  rsUIStrings.GetString("Exception_Loading"), rsUIStrings.GetString("Exception_Details"), e);
            }
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void timerUpdater_Callback(object state)
        {
            // The refresh runs directly on the timer thread. If one pass takes longer than the
            // period, the next tick can start while it is still running.
            UpdateNetworkData();
        }
    }
}
