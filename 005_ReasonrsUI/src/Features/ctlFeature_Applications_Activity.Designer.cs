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
