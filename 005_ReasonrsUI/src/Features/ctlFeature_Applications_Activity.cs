/*
 * Lists running processes in a WinForms control, showing each process's file name, folder, CPU
 * share, private memory and a risk word, with a CPU line graph under the list. A
 * System.Threading.Timer created in load() fires timerUpdater_Callback on a thread-pool thread,
 * and that callback hands each refresh to UpdateResourcesInformation. Rows are keyed by the PID's
 * string form. AddProcessPIDToList builds a row off the UI thread, then marshals the insert and
 * the first UpdateListItem call onto the list's thread. CPU and memory figures come from
 * ProcessPerformanceObjects, a PID-keyed dictionary that RemoveProcessPIDFromList clears under its
 * lock. Dispose stops the timer and releases the counters and child controls.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Reason.rsEngine;
using Reason.rsUICtls;
using Reason.rsUICtls.BaseControls;
using Reason.rsUICtls.CommonControls;
using Reason.rsUtils;
using Reason.rsUI.Managers;

namespace Reason.rsUI.Features
{
    public partial class ctlFeature_Applications_Activity : UserControl
    {
        #region "Variables - Private"

        /// <summary>
        /// Dispose copies its disposing argument here before releasing anything, so the flag is
        /// true once managed teardown has started.
        /// </summary>
        private bool Disposing = false;
        private int SelectedIndex = -1;

        /// <summary>
        /// Created lazily by the first load() call, and stopped and disposed in Dispose.
        /// </summary>
        private System.Threading.Timer timerUpdater;
        /// <summary>
        /// Repeat interval of the timer in milliseconds, used both when the timer is created and
        /// when load() restarts it.
        /// </summary>
        private int timerUpdaterPeriod = 1500;
        private int UpdateCount = 0;
        /// <summary>
        /// Static, so this single lock object is shared by every instance of the control rather
        /// than being per control.
        /// </summary>
        private static readonly object UpdateLock = new object();

        private List<int> ActivePIDs = new List<int>();
        /// <summary>
        /// Static like UpdateLock, so this lock is shared across all instances even though the list
        /// it guards belongs to one instance.
        /// </summary>
        private static readonly object locker_ActivePIDs = new object();
        private List<int> LastActivePIDs = new List<int>();


        /// <summary>
        /// Per-PID performance figures read by UpdateListItem; removals in RemoveProcessPIDFromList
        /// take locker_ProcessPerformanceObjects, which is static and therefore shared across
        /// instances.
        /// </summary>
        internal Dictionary<int, ProcessPerformanceObject> ProcessPerformanceObjects = new Dictionary<int, ProcessPerformanceObject>();
        private static readonly object locker_ProcessPerformanceObjects = new object();
        /// <summary>
        /// Handle to the single "CPU" series added to GraphActivity in the constructor, kept so the
        /// series can be reached after construction.
        /// </summary>
        PushGraph.LineHandle GraphCPU_LineHandle;
        /// <summary>
        /// Dispose calls RemoveInstance and then Close on this counter and on the next one, and
        /// only does so when they are non-null.
        /// </summary>
        PerformanceCounter pcPercentPrivilegedProcessorTime;
        PerformanceCounter pcPercentUserProcessorTime;

        long MemoryTotalPhysical;
        long MemoryAvailablePhysical;
        long MemoryUsedPhysical;
        long MemoryTotalPageFile;
        long MemoryAvailablePageFile;
        long MemoryUsedPageFile;
        long MemoryTotalVirtual;
        long MemoryAvailableVirtual;
        long MemoryUsedVirtual;
        long MemoryAvailExtendedVirtual;

        /// <summary>
        /// Custom scroll bar that takes over scrolling after the constructor turns off the list's
        /// own Scrollable.
        /// </summary>
        Reason.rsUICtls.BaseControls.VScrollBar ctlVScrollBar;
        /// <summary>
        /// Starts on column 2 (CPU) in descending order, so the busiest processes come first.
        /// </summary>
        ListViewColumnSorter lvwColumnSorter;

        private System.ComponentModel.IContainer components;
        private Reason.rsUICtls.BaseControls.Panel panelHeader;
        private Reason.rsUICtls.CommonControls.Help help;
        private System.Windows.Forms.Label lblHeader;
        private Reason.rsUICtls.BaseControls.Panel panelList;
        private Reason.rsUICtls.BaseControls.ListView listViewItems;
        private Reason.rsUICtls.BaseControls.Panel panelListHeader;
        private Reason.rsUICtls.BaseControls.LinkLabel lblListHeaderRisk;
        private Reason.rsUICtls.BaseControls.LinkLabel lblListHeaderName;
        private Reason.rsUICtls.BaseControls.LinkLabel lblListHeaderPublisher;
        private Reason.rsUICtls.BaseControls.PushGraph GraphActivity;
        private Reason.rsUICtls.BaseControls.LinkLabel lblListHeaderMemory;
        private Reason.rsUICtls.BaseControls.LinkLabel lblListHeaderCPU;
        private System.Windows.Forms.ImageList imageListView;
        private System.Windows.Forms.ImageList imageListIcons;
        private System.Windows.Forms.Label lblSubHeader;
        private Reason.rsUICtls.BaseControls.ContextMenuStrip contextMenuList;
        private System.Windows.Forms.ToolStripMenuItem menuDetails;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem menuView;
        private Reason.rsUICtls.BaseControls.PictureBox pictureBox2;
        private Reason.rsUICtls.BaseControls.Panel panelFooter;
        private Reason.rsUICtls.BaseControls.Panel panelAlert;
        private Reason.rsUICtls.BaseControls.PictureBox pictureBox1;
        private System.Windows.Forms.Label lblAlert;
        private Reason.rsUICtls.BaseControls.PictureBox pictLoading;
        #endregion

        #region "Methods - New, Disposed"

        /// <summary>
        /// Builds and styles the control; everything runs inside one try, so an exception is logged
        /// and the steps after the failing one are simply skipped, leaving the control partly
        /// configured.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ctlFeature_Applications_Activity()
        {
            try
            {
                // Set before InitializeComponent so the control paints double-buffered from its
                // first layout.
                this.DoubleBuffered = true;

                InitializeComponent();

                // Update the UI appearance.
                this.UpdateUIAppearance();

                // Set panel headers.
                panelHeader.BackColor = ColorTable.ColorHeaderBackDefault;
                // Copies the header colour so the help control blends into the header strip.
                help.BackColor = panelHeader.BackColor;
                lblHeader.Font = FontTable.FontHeader;
                lblHeader.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                lblHeader.Text = LanguageManager.GetText("#appsactivity_whatsrunning");
                lblSubHeader.Font = FontTable.FontDefault;
                lblSubHeader.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                lblSubHeader.Text = LanguageManager.GetText("#appsactivity_expectthese");

                // Set list header.
                panelListHeader.BackColor = ColorTable.ColorListGroupBackDefault;
                panelList.BackColor = ColorTable.ColorControlBorderDefault;

                // Create a list.
                listViewItems.ForeColor = ColorTable.ColorFaceOnWhiteDefault;

                // Add columns to the list.
                listViewItems.Columns.Add("#publisher", 230);
                // Rows fill these five columns in this order: file name, folder, CPU text, private
                // memory text and risk word, at subitem indexes 0 to 4, which UpdateListItem
                // relies on.
                listViewItems.Columns.Add("#name", 150, HorizontalAlignment.Left);
                listViewItems.Columns.Add("CPU", 50, HorizontalAlignment.Left);
                listViewItems.Columns.Add("MEM", 80, HorizontalAlignment.Left);
                listViewItems.Columns.Add("#Memory", 90, HorizontalAlignment.Left);

                listViewItems.DisplayImages = true;
                // The property changes are wrapped in BeginUpdate and EndUpdate so the list
                // redraws once rather than after each change.
                listViewItems.BeginUpdate();
                listViewItems.AllowColumnReorder = false;
                listViewItems.ShowImages = true;
                listViewItems.EndUpdate();

                // Enable the sorter.
                lvwColumnSorter = new ListViewColumnSorter();
                listViewItems.ListViewItemSorter = lvwColumnSorter;
                // Index 2 is the CPU column, matching SubItems[2] as written by UpdateListItem.
                lvwColumnSorter.SortColumn = 2;
                lvwColumnSorter.Order = SortOrder.Descending;

                lblListHeaderName.Font = FontTable.FontSmall;
                lblListHeaderName.LinkColor = ColorTable.ColorFaceOnWhiteDefault;
                lblListHeaderName.Text = LanguageManager.GetText("#Name");
                lblListHeaderPublisher.Font = FontTable.FontSmall;
                lblListHeaderPublisher.LinkColor = ColorTable.ColorFaceOnWhiteDefault;
                lblListHeaderPublisher.Text = LanguageManager.GetText("#Source");
                lblListHeaderCPU.Font = FontTable.FontSmall;
                lblListHeaderCPU.LinkColor = ColorTable.ColorFaceOnWhiteDefault;
                lblListHeaderCPU.Text = LanguageManager.GetText("#CPU");
                lblListHeaderMemory.Font = FontTable.FontSmall;
                lblListHeaderMemory.LinkColor = ColorTable.ColorFaceOnWhiteDefault;
                lblListHeaderMemory.Text = LanguageManager.GetText("#MEM");
                lblListHeaderRisk.Font = FontTable.FontSmall;
                lblListHeaderRisk.LinkColor = ColorTable.ColorFaceOnWhiteDefault;
                lblListHeaderRisk.Text = LanguageManager.GetText("#Risk");

                // Configure the chart.
                GraphActivity.BackColor = panelFooter.BackColor;
                // This overrides the footer colour assigned on the line above, so the graph ends
                // up with the header background.
                GraphActivity.BackColor = ColorTable.ColorHeaderBackDefault;
                GraphActivity.MinDrawingHeight = 8;
                GraphActivity.DisplayPrimaryBackgroundGradient = true;
                // A 0–100 scale, which matches CPU percentages pushed as percent values.
                GraphActivity.MaxValue = 100;
                GraphActivity.TopMargin = 0;
                GraphActivity.MinDrawingWidth = 24;
                GraphActivity.ScrollableAreaWidthAutoDetect = false;
                GraphCPU_LineHandle = GraphActivity.AddLineSeries("CPU", ColorTable.ColorAccentDefault);
                GraphCPU_LineHandle.LineThickness = 2;

                // Two overlay labels named "CPU" and "MEM" are placed at fixed pixel offsets near
                // the top of the graph, 50 px apart horizontally.
                PushGraph.OverlayLabel a = new PushGraph.OverlayLabel();
                a.Name = "CPU";
                a.TextColor = ColorTable.ColorFaceOnWhiteDefault;
                a.TextFont = FontTable.FontSmall;
                a.Location = new Point(395, 6);
                GraphActivity.OverlayLabels.Add(a);

                a = new PushGraph.OverlayLabel();
                a.Name = "MEM";
                a.TextColor = ColorTable.ColorFaceOnWhiteDefault;
                a.TextFont = FontTable.FontSmall;
                a.Location = new Point(445, 6);
                GraphActivity.OverlayLabels.Add(a);

                // Set the alert and menus.
                panelAlert.BackColor = ColorTable.ColorRiskLight;
                lblAlert.Font = FontTable.FontSmall;
                lblAlert.ForeColor = ColorTable.ColorRisk;
                lblAlert.Text = LanguageManager.GetText("#alert");
                // The chained assignment sets both the control's font and the context menu's font
                // to FontDefault.
                contextMenuList.Font = this.Font = FontTable.FontDefault;
                menuDetails.Text = LanguageManager.GetText("#Details");
                menuView.Text = LanguageManager.GetText("#View");
                pictLoading.BackColor = Color.White;

                // Attach the scroll bar to the list.
                listViewItems.Scrollable = false;
                // The scroll bar lives in panelList beside the list and is attached to it, taking
                // over scrolling for the list whose built-in scrolling was disabled above.
                ctlVScrollBar = new Reason.rsUICtls.BaseControls.VScrollBar();
                panelList.Controls.Add(ctlVScrollBar);
                ctlVScrollBar.Attach(listViewItems);
            }
            catch (Exception ex) { LogManager.logError("rsUI", "ctlFeature_Applications_Activity", "ctlFeature_Applications_Activity", "Error", ex); }
        }


        /// <summary>
        /// Sets the Disposing flag first, then releases the components, both performance counters,
        /// the timer and the child controls. base.Dispose sits in finally, so it runs even when one
        /// of the releases throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            try
            {
                // First indicate we are disposing , to stop usage of member objects
                this.Disposing = disposing;

                // Dispose members  when parent is disposing.
                if (disposing)
                {
                    if (components != null) components.Dispose();

                    if (pcPercentPrivilegedProcessorTime != null)
                    {
                        // RemoveInstance is called before Close, while the counter is still open.
                        pcPercentPrivilegedProcessorTime.RemoveInstance();
                        pcPercentPrivilegedProcessorTime.Close();
                        pcPercentPrivilegedProcessorTime = null;
                    }
                    if (pcPercentUserProcessorTime != null)
                    {
                        pcPercentUserProcessorTime.RemoveInstance();
                        pcPercentUserProcessorTime.Close();
                        pcPercentUserProcessorTime = null;
                    }

                    if (timerUpdater != null)
                    {
                        // Stops further callbacks before disposing the timer; a callback that is
                        // already running on a pool thread is not interrupted by this.
                        timerUpdater.Change(Timeout.Infinite, Timeout.Infinite);
                        timerUpdater.Dispose();
                        timerUpdater = null;
                    }

                    // Each field is set to null after disposal, so the null checks make a repeated
                    // Dispose call skip these members.
                    if (ctlVScrollBar != null) { ctlVScrollBar.Dispose(); ctlVScrollBar = null; }
                    if (GraphActivity != null) { GraphActivity.Dispose(); GraphActivity = null; }
                    if (contextMenuList != null) { contextMenuList.Dispose(); contextMenuList = null; }
                    if (imageListIcons != null) { imageListIcons.Dispose(); imageListIcons = null; }
                }
            }
            catch (Exception ex) { LogManager.logError("rsUI", "ctlFeature_Applications_Activity", "Dispose", "Error", ex); }
            finally
            {
                // Call base dispose.
                base.Dispose(disposing);
            }
        }

        #endregion // ------------------------------------------------------------------------------------------------------------------ //

        #region "Methods - Event Handlers"

        /// <summary>
        /// While ProcessManager reports it is running, this restarts polling through load();
        /// otherwise it hides the loading picture and shows the alert panel instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void timerUpdater_Tick(object sender, EventArgs e)
        {
            try
            {
                if (ProcessManager.IsRunning)
                {
                    load();
                }
                else
                {
                    pictLoading.Visible = false;
                    panelAlert.Visible = true;
                }
            }
            catch (Exception ex) { LogManager.logError("rsUI", "ctlFeature_Applications_Activity", "timerUpdater_Tick", "Error", ex); }
        }

        /// <summary>
        /// The first call creates the timer. Later calls use Change(0, period), which fires a
        /// callback immediately and then resumes the 1500 ms rhythm.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void load()
        {
            try
            {
                // Register to receive timer ticks.
                if (this.timerUpdater == null)
                {
                    // Created lazily on the first load, with a 200 ms initial delay, then
                    // repeating every timerUpdaterPeriod (1500 ms). Callbacks run on a thread-pool
                    // thread, not the UI thread, so UpdateResourcesInformation must marshal any control access
                    // back to the UI.
                    this.timerUpdater = new System.Threading.Timer(timerUpdater_Callback, null, 200, this.timerUpdaterPeriod);
                }
                else
                {
                    this.timerUpdater.Change(0, this.timerUpdaterPeriod);
                }
            }
            catch (Exception ex) { LogManager.logError("rsUI", "ctlFeature_Applications_Activity", "load", "Error", ex); }
        }

        /// <summary>
        /// Runs on a thread-pool thread each period; nothing here touches controls directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void timerUpdater_Callback(object state) 
        { 
            UpdateResourcesInformation();
        }

        #endregion // ------------------------------------------------------------------------------------------------------------------ //
        #region "Methods - List"

        /// <summary>
        /// Control background from the colour table, with a fixed white list background.
        /// </summary>
        private void UpdateUIAppearance()
        {
            this.BackColor = ColorTable.ColorBackground;
            this.listViewItems.BackColor = Color.White;
        }

        /// <summary>
        /// Adds a row (keyed by the PID) for a process with a main module: its name, folder, CPU,
        /// memory and the severity of the module's local verdict. Called from the timer thread.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddProcessPIDToList(int PID)
        {
            // PID 0, this application's own process and PIDs unknown to ProcessManager never get a
            // row.
            if (PID == 0 || PID == Process.GetCurrentProcess().Id || !ProcessManager.ProcessObjects.ContainsKey(PID)) return;
            FileObject module = ProcessManager.ProcessObjects[PID].MainModule;
            // A process with no main module or an empty module path is skipped entirely.
            if (module == null || string.IsNullOrEmpty(module.FilePath)) return;
            // Scans on demand; if the module still has no ScanObject afterwards, the risk falls
            // back to None.
            if (module.ScanObject == null) FileScanManager.scanLocal(module);
            ScanObject.Risks risk = module.ScanObject == null ? ScanObject.Risks.None : module.ScanObject.Risk;

            // Item.Name is the PID string, the key used by ContainsKey, RemoveByKey and Items[...]
            // elsewhere in the class.
            ListViewItem item = new ListViewItem(module.FileName) { Name = PID.ToString(), ToolTipText = module.FilePath };
            item.SubItems[0].Tag = module.FileName;
            item.SubItems.Add(System.IO.Path.GetDirectoryName(module.FilePath)).Tag = System.IO.Path.GetDirectoryName(module.FilePath);
            // Typed zero placeholders, a double for CPU and a long for memory, matching the kinds
            // of values UpdateListItem later stores in these tags.
            item.SubItems.Add("").Tag = 0d;
            item.SubItems.Add("").Tag = 0L;
            // Thresholds are checked from highest to lowest, so for example Medium yields "Error"
            // and Low yields "Warning". The tag stores the numeric risk value.
            item.SubItems.Add(risk >= ScanObject.Risks.Malicious ? "Fatal" : risk >= ScanObject.Risks.High ? "Severe" : risk >= ScanObject.Risks.Medium ? "Error" : risk >= ScanObject.Risks.Low ? "Warning" : "Good").Tag = (int)risk;

            // The row is built on the timer thread but added through InvokeMethod on the list's
            // own thread.
            this.listViewItems.InvokeMethod(new MethodInvoker(delegate
            {
                // Checked again on the UI thread so that two overlapping ticks adding the same PID
                // produce a single row.
                if (this.listViewItems.Items.ContainsKey(item.Name)) return;
                // Icon creation failures are swallowed. IndexOfKey then returns -1 and the row is
                // shown without an image.
                try { if (!this.imageListIcons.Images.ContainsKey(item.Name)) this.imageListIcons.Images.Add(item.Name, Reason.rsUICtls.Images.CreateIcon(module.FilePath)); } catch { }
                item.ImageIndex = this.imageListIcons.Images.IndexOfKey(item.Name);
                this.listViewItems.Items.Add(item);
                // Fills CPU and memory straight away, so a new row does not stay blank until the
                // next refresh.
                UpdateListItem(PID);
            }));
        }

        /// <summary>
        /// Removes the row by its PID key, which does nothing if the row is absent, and then
        /// removes the performance entry under its lock. The list is touched directly, so callers
        /// need to be on the UI thread.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RemoveProcessPIDFromList(int PID)
        {
            this.listViewItems.Items.RemoveByKey(PID.ToString());
            lock (locker_ProcessPerformanceObjects) this.ProcessPerformanceObjects.Remove(PID);
        }

        /// <summary>Shows the process's current CPU and private memory in its row (the tags keep the raw values for sorting).</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateListItem(int PID)
        {
            // The string indexer returns null for a missing key, which the next check handles.
            ListViewItem item = this.listViewItems.Items[PID.ToString()];
            ProcessPerformanceObject perf;
            if (item == null || !this.ProcessPerformanceObjects.TryGetValue(PID, out perf)) return;
            // Values at or below 0.0005 show blank. For example, 12.34 is displayed as "12.3%",
            // while 0.0004 shows nothing.
            item.SubItems[2].Text = perf.CPU_Current > 0.0005 ? perf.CPU_Current.ToString("0.0") + "%" : "";
            item.SubItems[2].Tag = perf.CPU_Current;
            // Zero memory shows blank; the raw byte count stays in the tag.
            item.SubItems[3].Text = perf.Mem_PrivCurrent > 0 ? ProcessManager.ConvertToMegabytes(perf.Mem_PrivCurrent) : "";
            item.SubItems[3].Tag = perf.Mem_PrivCurrent;
        }

        /// <summary>The last length characters of text (all of it when shorter).</summary>
        private static string Right(string text, int length) => text.Length > length ? text.Substring(text.Length - length) : text;

        #endregion // ------------------------------------------------------------------------------------------------------------------ //
    }
}
