using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Reason.rsUI.Properties;

namespace Reason.rsUI.Features
{
    public partial class ctlFeature_Applications_Activity : System.Windows.Forms.UserControl
    {
        #region Component Designer generated code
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
            this.lblListHeaderCPU = new Reason.rsUICtls.BaseControls.LinkLabel();
            this.lblListHeaderMemory = new Reason.rsUICtls.BaseControls.LinkLabel();
            this.lblListHeaderRisk = new Reason.rsUICtls.BaseControls.LinkLabel();
            this.panelList = new Reason.rsUICtls.BaseControls.Panel();
            this.listViewItems = new Reason.rsUICtls.BaseControls.ListView();
            this.pictLoading = new Reason.rsUICtls.BaseControls.PictureBox();
            this.pictureBox2 = new Reason.rsUICtls.BaseControls.PictureBox();
            this.panelFooter = new Reason.rsUICtls.BaseControls.Panel();
            this.GraphActivity = new Reason.rsUICtls.BaseControls.PushGraph();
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
            this.panelHeader.Paint += new System.Windows.Forms.PaintEventHandler(this.panelHeader_Paint);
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
            this.pictureBox1.Image = (System.Drawing.Image)GetResourceObjectB();
            this.pictureBox1.Location = new System.Drawing.Point(12, 6);
            this.pictureBox1.Size = new System.Drawing.Size(16, 16);
            this.lblAlert.AutoSize = true;
            this.lblAlert.Location = new System.Drawing.Point(34, 7);
            // panelListHeader: one link per list column, clicked to sort by it
            this.panelListHeader.Controls.AddRange(new System.Windows.Forms.Control[] { this.lblListHeaderName, this.lblListHeaderPublisher, this.lblListHeaderCPU, this.lblListHeaderMemory, this.lblListHeaderRisk });
            this.panelListHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelListHeader.Size = new System.Drawing.Size(598, 24);
            this.lblListHeaderName.AutoSize = this.lblListHeaderPublisher.AutoSize = this.lblListHeaderCPU.AutoSize = this.lblListHeaderMemory.AutoSize = this.lblListHeaderRisk.AutoSize = true;
            this.lblListHeaderName.LinkBehavior = this.lblListHeaderPublisher.LinkBehavior = this.lblListHeaderCPU.LinkBehavior = this.lblListHeaderMemory.LinkBehavior = this.lblListHeaderRisk.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lblListHeaderName.Location = new System.Drawing.Point(8, 5);
            this.lblListHeaderPublisher.Location = new System.Drawing.Point(238, 5);
            this.lblListHeaderCPU.Location = new System.Drawing.Point(388, 5);
            this.lblListHeaderMemory.Location = new System.Drawing.Point(438, 5);
            this.lblListHeaderRisk.Location = new System.Drawing.Point(518, 5);
            this.lblListHeaderName.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblListHeaderName_LinkClicked);
            this.lblListHeaderPublisher.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblListHeader1_LinkClicked);
            this.lblListHeaderCPU.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblListHeader2_LinkClicked);
            this.lblListHeaderMemory.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblListHeader3_LinkClicked);
            this.lblListHeaderRisk.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblListHeader4_LinkClicked);
            // panelList
            this.panelList.Controls.Add(this.pictLoading);
            this.panelList.Controls.Add(this.listViewItems);
            this.panelList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelList.Padding = new System.Windows.Forms.Padding(1);
            this.listViewItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewItems.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewItems.SmallImageList = this.imageListIcons;
            this.listViewItems.ShowItemToolTips = true;
            this.listViewItems.SelectedIndexChanged += new System.EventHandler(this.listViewItems_SelectedIndexChanged);
            this.listViewItems.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listViewItems_MouseDown);
            this.pictLoading.Image = (System.Drawing.Image)GetResourceObjectA();
            this.pictLoading.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictLoading.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            // panelFooter
            this.panelFooter.Controls.Add(this.GraphActivity);
            this.panelFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelFooter.Size = new System.Drawing.Size(598, 64);
            this.GraphActivity.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imageListIcons.ColorDepth = this.imageListView.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageListIcons.ImageSize = new System.Drawing.Size(16, 16);
            // contextMenuList
            this.contextMenuList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.menuDetails, this.toolStripMenuItem1, this.menuView });
            // ctlFeature_Applications_Activity: Load starts the updates (timerUpdater_Tick)
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panelList);
            this.Controls.Add(this.panelListHeader);
            this.Controls.Add(this.panelAlert);
            this.Controls.Add(this.panelFooter);
            this.Controls.Add(this.panelHeader);
            this.Name = "ctlFeature_Applications_Activity";
            this.Size = new System.Drawing.Size(598, 459);
            this.Load += new System.EventHandler(this.timerUpdater_Tick);
            this.ResumeLayout(false);
        }
        #endregion

        internal static void AddToolStripItems(
            object target,
            object value
        )
        {
            ((ToolStripItemCollection)target).AddRange((ToolStripItem[])value);
        }

        internal static void SetShowImageMargin(
            object target,
            bool value
        )
        {
            ((ToolStripDropDownMenu)target).ShowImageMargin = value;
        }

        internal static void SetToolStripItemName(
            object target,
            object value
        )
        {
            ((ToolStripItem)target).Name = (string)value;
        }

        internal static void SetToolStripItemSize(
            object target,
            Size value
        )
        {
            ((ToolStripItem)target).Size = value;
        }

        internal static void AddToolStripItemClick(
            object target,
            object value
        )
        {
            ((ToolStripItem)target).Click += (EventHandler)value;
        }

        internal static void SetActiveLinkColor(
            object target,
            Color value
        )
        {
            ((LinkLabel)target).ActiveLinkColor = value;
        }

        internal static void SetAutoSize(
            object target,
            bool value
        )
        {
            ((Control)target).AutoSize = value;
        }

        internal static void SetDisabledLinkColor(
            object target,
            Color value
        )
        {
            ((LinkLabel)target).DisabledLinkColor = value;
        }

        internal static void SetLinkBehavior(
            object target,
            LinkBehavior value
        )
        {
            ((LinkLabel)target).LinkBehavior = value;
        }

        internal static void SetLinkColor(
            object target,
            Color value
        )
        {
            ((LinkLabel)target).LinkColor = value;
        }

        internal static void SetLabelTabStop(
            object target,
            bool value
        )
        {
            ((Label)target).TabStop = value;
        }

        internal static void SetLabelTextAlign(
            object target,
            ContentAlignment value
        )
        {
            ((Label)target).TextAlign = value;
        }

        internal static void SetVisitedLinkColor(
            object target,
            Color value
        )
        {
            ((LinkLabel)target).VisitedLinkColor = value;
        }

        internal static void AddLinkClicked(
            object target,
            object value
        )
        {
            ((LinkLabel)target).LinkClicked += (LinkLabelLinkClickedEventHandler)value;
        }

        internal static void SetAnchor(
            object target,
            AnchorStyles value
        )
        {
            ((Control)target).Anchor = value;
        }

        internal static object GetResourceObjectA()
        {
            return Resources.Xn9SFyPY0w();
        }

        internal static void SetPictureBoxImage(
            object target,
            object value
        )
        {
            ((PictureBox)target).Image = (System.Drawing.Image)value;
        }

        internal static void SetPictureBoxTabIndex(
            object target,
            int value
        )
        {
            ((PictureBox)target).TabIndex = value;
        }

        internal static void SetPictureBoxTabStop(
            object target,
            bool value
        )
        {
            ((PictureBox)target).TabStop = value;
        }

        internal static object GetResourceObjectB()
        {
            return Resources.YTfS76JBhT();
        }

        internal static Color GetBlackColor()
        {
            return Color.Black;
        }

        internal static void AddPaint(
            object target,
            object value
        )
        {
            ((Control)target).Paint += (PaintEventHandler)value;
        }

        internal static void SetAutoAdjustPeek(
            object target,
            bool value
        )
        {
            ((Reason.rsUICtls.BaseControls.PushGraph)target).AutoAdjustPeek = value;
        }

        internal static void SetAutoAdjustPeekScaler(
            object target,
            double value
        )
        {
            ((Reason.rsUICtls.BaseControls.PushGraph)target).AutoAdjustPeekScaler = value;
        }

        internal static void SetHighQuality(
            object target,
            bool value
        )
        {
            ((Reason.rsUICtls.BaseControls.PushGraph)target).HighQuality = value;
        }

        internal static void SetLineInterval(
            object target,
            ushort value
        )
        {
            ((Reason.rsUICtls.BaseControls.PushGraph)target).LineInterval = value;
        }

        internal static void SetMaxLabel(
            object target,
            object value
        )
        {
            ((Reason.rsUICtls.BaseControls.PushGraph)target).MaxLabel = (string)value;
        }

        internal static void SetMinLabel(
            object target,
            object value
        )
        {
            ((Reason.rsUICtls.BaseControls.PushGraph)target).MinLabel = (string)value;
        }

        internal static Color GetYellowColor()
        {
            return Color.Yellow;
        }

        internal static void SetTextColor(
            object target,
            Color value
        )
        {
            ((Reason.rsUICtls.BaseControls.PushGraph)target).TextColor = value;
        }

        internal static object GetResourceManagerObject(
            object target,
            object value
        )
        {
            return ((System.Resources.ResourceManager)target).GetObject((string)value);
        }

        internal static object GetDefaultCursor()
        {
            return Cursors.Default;
        }

        internal static void SetCursor(
            object target,
            object value
        )
        {
            ((Control)target).Cursor = (Cursor)value;
        }

        internal static Color GetControlTextColor()
        {
            return SystemColors.ControlText;
        }

        internal static void SetBackgroundImage(
            object target,
            object value
        )
        {
            ((Control)target).BackgroundImage = (System.Drawing.Image)value;
        }

        internal static void SetBackgroundImageLayout(
            object target,
            ImageLayout value
        )
        {
            ((Control)target).BackgroundImageLayout = value;
        }

        internal static void AddControlClick(
            object target,
            object value
        )
        {
            ((Control)target).Click += (EventHandler)value;
        }

        internal static void SetAutoScaleMode(
            object target,
            System.Windows.Forms.AutoScaleMode value
        )
        {
            ((System.Windows.Forms.ContainerControl)target).AutoScaleMode = value;
        }

        internal static object GetControls(
            object target
        )
        {
            return ((Control)target).Controls;
        }

        internal static void SetControlName(
            object target,
            object value
        )
        {
            ((Control)target).Name = (string)value;
        }

        internal static void SetControlSize(
            object target,
            Size value
        )
        {
            ((Control)target).Size = value;
        }

        internal static void AddLoad(
            object target,
            object value
        )
        {
            ((UserControl)target).Load += (EventHandler)value;
        }

        internal static void ResumeControlLayout(
            object target,
            bool value
        )
        {
            ((Control)target).ResumeLayout(value);
        }

        internal static void PerformControlLayout(
            object target
        )
        {
            ((Control)target).PerformLayout();
        }

        internal static void EndInitialize(
            object target
        )
        {
            ((System.ComponentModel.ISupportInitialize)target).EndInit();
        }

        internal static void ResumeContainerLayout(
            object target,
            bool value
        )
        {
            ((Control)target).ResumeLayout(value);
        }

        internal static bool StringEquals(
            object target,
            object value
        )
        {
            return ((string)target).Equals((string)value);
        }

        internal static void UpdateScrollBar(
            object target
        )
        {
            ((Reason.rsUICtls.BaseControls.VScrollBar)target).updateScrollBar();
        }

        internal class ProcessPerformanceObject
        {
            public int PID;
            public DateTime PID_StartTime;
            public DateTime PID_ExitTime;

            public double CPU_Current;
            public double CPU_Last;
            public double CPU_KernelCurrent;
            public double CPU_UserCurrent;
            public Queue<double> CPU_Samples;

            public double CPU_AverageLast;
            public double CPU_AverageKernel;
            public double CPU_AverageUser;

            public TimeSpan CPU_TotalProcessorTime;
            public TimeSpan CPU_UserProcessorTime;
            public TimeSpan CPU_KernelProcessorTime;
            public DateTime CPU_StartTime;

            public long CPU_CycleTime_Current;
            public long CPU_CycleTime_Last;

            public long Mem_Current;
            public long Mem_Current_Last;
            public long Mem_Min;
            public DateTime Mem_MinTime;
            public long Mem_Max;
            public DateTime Mem_MaxTime;
            public long Mem_PrivCurrent;
            public long Mem_PrivCurrent_Last;


            private long OldCPUTime;
            private long OldCPUUserTime;
            private long OldCPUKernelTime;
            private long OldCPUUpdate;

            internal int _SystemProcessorCount;

            public double UpdateCpu(
                TimeSpan totalProcessorTime,
                TimeSpan userProcessorTime,
                TimeSpan kernelProcessorTime,
                System.DateTime startTime
            )
            {
                try
                {
                    CPU_Last = CPU_Current;

                    double totalDelta = userProcessorTime.Ticks + kernelProcessorTime.Ticks - OldCPUTime;
                    double userDelta = userProcessorTime.Ticks - OldCPUUserTime;
                    double kernelDelta = kernelProcessorTime.Ticks - OldCPUKernelTime;
                    double elapsedTicks;

                    DateTime lastCheck = GetNow();

                    if (lastCheck.Ticks == OldCPUUpdate) Thread.Sleep(100);

                    DateTime now = DateTime.Now;
                    elapsedTicks = now.Ticks - OldCPUUpdate;
                    CPU_Current = totalDelta * (100.0) / elapsedTicks;
                    CPU_Current /= GetSystemProcessorCount();
                    if (CPU_Current > 100d) CPU_Current = 100d;
                    if (CPU_Current < 0d) CPU_Current = 0d;

                    CPU_UserCurrent = userDelta * (100.0) / elapsedTicks;
                    if (CPU_UserCurrent > 100d) CPU_UserCurrent = 100d;
                    if (CPU_UserCurrent < 0d) CPU_UserCurrent = 0d;

                    CPU_KernelCurrent = kernelDelta * (100.0) / elapsedTicks;
                    if (CPU_KernelCurrent > 100d) CPU_KernelCurrent = 100d;
                    if (CPU_KernelCurrent < 0d) CPU_KernelCurrent = 0d;

                    OldCPUTime = userProcessorTime.Ticks + kernelProcessorTime.Ticks;
                    OldCPUUserTime = userProcessorTime.Ticks;
                    OldCPUKernelTime = kernelProcessorTime.Ticks;
                    OldCPUUpdate = GetNow().Ticks;


                    AddCpuSample(CPU_Current);
                    try
                    {
                        TimeSpan runTime = GetNow() - startTime;
                        CPU_AverageUser = userProcessorTime.TotalMilliseconds / runTime.TotalMilliseconds * 100.0 / GetSystemProcessorCount();
                        CPU_AverageKernel = kernelProcessorTime.TotalMilliseconds / runTime.TotalMilliseconds * 100.0 / GetSystemProcessorCount();
                    }
                    catch (Exception exM)
                    {
                    }

                    CPU_TotalProcessorTime = totalProcessorTime;
                    CPU_UserProcessorTime = userProcessorTime;
                    CPU_KernelProcessorTime = kernelProcessorTime;
                    CPU_StartTime = startTime;
                }
                catch (Exception exM)
                {
                }

                return CPU_Current;

            }

            public void AddCpuSample(
                double sample
            )
            {
            // Adjust the size of the block
                if (this.CPU_Samples.Count > 20)
                    this.CPU_Samples.Dequeue();

            // Add new value
                CPU_Samples.Enqueue(sample);
            }

            public double GetCpuAverage()
            {
            // Calculate average
                if (CPU_Samples.Count <= 0) return 0d;

                return CPU_Samples.Average();
            }

            public void ClearCpuSamples()
            {
                try
                {
                    CPU_Samples.Clear();
                }
                catch (Exception exM)
                {

                }
            }

            internal int GetSystemProcessorCount()
            {
                try
                {
                    if (_SystemProcessorCount == -1)
                        _SystemProcessorCount = Math.Max(Environment.ProcessorCount, 1);
                }
                catch (Exception exM)
                {
                }

                return _SystemProcessorCount;
            }


            /// <summary>Takes the process's CPU times since the last call (UpdateCpu); threads and handles are not kept.</summary>
            internal void GetAllPerfData(int pid, int threads, int handles, DateTime startTime)
            {
                using (System.Diagnostics.Process process = System.Diagnostics.Process.GetProcessById(pid))
                    UpdateCpu(process.TotalProcessorTime, process.UserProcessorTime, process.PrivilegedProcessorTime, startTime);
            }

            public ProcessPerformanceObject()
            {
                InitializeRuntime();
                CPU_Current = -1.0;
                CPU_Last = -1.0;
                CPU_KernelCurrent = -1.0;
                CPU_UserCurrent = -1.0;
                CPU_Samples = new Queue<double>();
                CPU_AverageLast = -1.0;
                CPU_TotalProcessorTime = TimeSpan.MinValue;
                CPU_UserProcessorTime = TimeSpan.MinValue;
                CPU_KernelProcessorTime = TimeSpan.MinValue;
                CPU_StartTime = DateTime.MinValue;
                CPU_CycleTime_Current = -1L;
                CPU_CycleTime_Last = -1L;
                Mem_Current = -1L;
                Mem_Current_Last = -1L;
                Mem_Min = -1L;
                Mem_Max = -1L;
                Mem_PrivCurrent = -1L;
                Mem_PrivCurrent_Last = -1L;
                _SystemProcessorCount = -1;
            }

            internal static DateTime GetNow()
            {
                return DateTime.Now;
            }

            internal static void Sleep(
                int milliseconds
            )
            {
                Thread.Sleep(milliseconds);
            }

            internal static TimeSpan Subtract(
                DateTime first,
                DateTime second
            )
            {
                return first - second;
            }

            internal static int GetQueueCount(
                object queue
            )
            {
                return ((Queue<Double>)queue).Count;
            }

            internal static void ClearQueue(
                object queue
            )
            {
                ((Queue<Double>)queue).Clear();
            }

            internal static int GetEnvironmentProcessorCount()
            {
                return Environment.ProcessorCount;
            }

            internal static int Max(
                int first,
                int second
            )
            {
                return Math.Max(first, second);
            }

            internal static void InitializeRuntime()
            {
                LOES243EbYKmKmg9PG.GnrIWmdSCJyrvlrpKd.HnXAvMOz1C6t9();
            }
        }

        internal delegate void DelegateRemoveListProcess(
            int PID
        );


        internal delegate void DelegateSortList(
            int Column,
            System.Windows.Forms.SortOrder Order
        );

        internal delegate void DelegateUpdateListProcess(
            int PID
        );
    }
}
