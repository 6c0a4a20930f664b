/*
 * Periodically refreshes the activity view: each tick samples total CPU from two performance
 * counters, reads system memory on even ticks, and updates the graph and its CPU/MEM overlay
 * labels. On the first two ticks and then every third, it also compares the current PID list with
 * the previous one to add and remove list rows, refreshes the per-process performance records, and
 * redraws rows whose CPU and private memory both changed. The work runs on a timer thread under
 * UpdateLock with the timer paused, and list changes are marshalled to the UI thread. UpdateCount,
 * LastActivePIDs and ProcessPerformanceObjects carry state from one tick to the next.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using Reason.rsEngine;
using Reason.rsEngine.Utilities;
using Reason.rsUICtls.BaseControls;

namespace Reason.rsUI.Features
{
    public partial class ctlFeature_Applications_Activity : UserControl
    {
        #region "Perform Updates"

        /// <summary>
        /// NoInlining keeps this method as its own stack frame, so it appears by name in exception
        /// stack traces logged from here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void UpdateResourcesInformation()
        {
            // Any failure that the inner handlers do not catch is logged by the outer catch below,
            // so the timer callback never throws.
            try
            {
                // Ticks that fire while the control is being torn down, or after the timer field
                // has been cleared, do nothing.
                if (Disposing == true) { return; }
                if (this.IsDisposed == true) { return; }
                if (this.timerUpdater == null) { return; }

                // UpdateLock serializes ticks, so two timer callbacks cannot run this body at the
                // same time.
                lock (UpdateLock)
                {
                    // Stops the timer for the whole update so ticks do not queue behind a slow
                    // one; it is re-armed only at the end, so an early return below leaves it
                    // stopped.
                    this.timerUpdater.Change(Timeout.Infinite, Timeout.Infinite);

                    #region "Get CPU Usage"

                    try 
	                {
                        // The counters are created once and kept in fields, because NextValue
                        // computes a rate from the difference between two successive samples on
                        // the same instance.
                        if (this.pcPercentPrivilegedProcessorTime == null)
                        {
                            this.pcPercentPrivilegedProcessorTime = new PerformanceCounter("Processor", "% Privileged Time", "_Total", true);
                        }
                        float CPUPrivileged = this.pcPercentPrivilegedProcessorTime.NextValue();

                        if (this.pcPercentUserProcessorTime == null)
                        {
                            this.pcPercentUserProcessorTime = new PerformanceCounter("Processor", "% User Time", "_Total", true);
                        }
                        float CPUUser = this.pcPercentUserProcessorTime.NextValue();

                        // Total CPU is privileged plus user time on the _Total instance; for
                        // example, 12.5 + 30.0 gives a label of "CPU 42.5%".
                        float CPUCurrent = CPUPrivileged + CPUUser;

                        // The first two samples are not shown in the label because a rate
                        // counter's first NextValue returns 0.
                        if (this.UpdateCount > 1)
                        {
                            // If no overlay label is named "CPU", Find returns null, and the
                            // resulting exception is logged by the catch below.
                            this.GraphActivity.OverlayLabels.Find(a => a.Name == "CPU").Text = "CPU " + CPUCurrent.ToString("0.0") + "%";
                        }

                        // On the first tick the graph gets a fixed 5 instead of the meaningless
                        // first sample.
                        this.GraphActivity.UpdateGraph(this.UpdateCount == 0 ? 5 : CPUCurrent, "GraphActivity");
                    }
	                catch (Exception ex)
	                {
                        LogManager.logError("ctlFeature_Applications_Activity", "CPU Usage", "ID_Feature_Applications_UpdateResource_Error_CPU", "Unable to get performance counter information about the CPU usage", ex);
	                }

                    #endregion

                    #region "Get Memory Usage"
                    try 
	                {
                        // System memory is re-read only on even counts (0, 2, 4, ...); on odd
                        // counts the used values below are recomputed from the figures cached in
                        // the fields by the last read.
                        if (this.UpdateCount == 0 || (this.UpdateCount % 2) == 0)
                        {
                            SystemUtils.GetSystemMemory(ref this.MemoryTotalPhysical, ref this.MemoryAvailablePhysical, ref this.MemoryTotalPageFile, ref this.MemoryAvailablePageFile, ref this.MemoryTotalVirtual, ref this.MemoryAvailableVirtual, ref this.MemoryAvailExtendedVirtual);
                        }
                        this.MemoryUsedPhysical = MemoryTotalPhysical - MemoryAvailablePhysical;
                        this.MemoryUsedPageFile = MemoryTotalPageFile - MemoryAvailablePageFile;
                        this.MemoryUsedVirtual = MemoryTotalVirtual - MemoryAvailableVirtual;

                        // Utilization is the used share of physical memory, rounded to a whole
                        // percent; for example, 4000 available of 16000 total gives 1 − 0.25 =
                        // 0.75, shown as "MEM 75.0%".
                        double MemoryUtilization = Math.Round((1 - ((float)this.MemoryAvailablePhysical / (float)this.MemoryTotalPhysical)) * 100f);

                        if (UpdateCount > 1)
                        {
                            this.GraphActivity.OverlayLabels.Find(a => a.Name == "MEM").Text = "MEM " + MemoryUtilization.ToString("0.0") + "%";
                        }
                    }
	                catch (Exception ex)
	                {
                        LogManager.logError("ctlFeature_Applications_Activity", "Memory Usage", "ID_Feature_Applications_UpdateResource_Error_Memory", "Unable to get performance counter information about the Memory usage", ex);
	                }

                    #endregion

                    // Refresh the graphs
                    this.GraphActivity.Refresh();

                    // The process list work runs only on counts 0, 1, 3, 6, 9 and so on, which
                    // keeps the heavier per-process scan less frequent than the graph update.
                    if (this.UpdateCount < 2 || this.UpdateCount % 3 == 0)
                    {
                        if (Disposing == true) { return; }
                        try
                        {
                            // BeginUpdate suspends list repainting while rows change; it is paired
                            // with the EndUpdate in the finalise section below, and failures here
                            // are ignored.
                            if (this.listViewItems.IsDisposed == false)
                            {
                                if (this.listViewItems.InvokeRequired == true)
                                {
                                    this.listViewItems.InvokeMethod(new MethodInvoker(this.listViewItems.BeginUpdate));
                                }
                                else
                                {
                                    this.listViewItems.BeginUpdate();
                                }
                            }
                        }
                        catch { }

                        #region "Update Running Processes"

                        // Takes a copy of the shared PID array before iterating, so changes to
                        // ProcessManager.ActivePIDs during the loops cannot affect this pass.
                        int[] PIDs = (int[])ProcessManager.ActivePIDs.Clone();
                        this.ActivePIDs = new List<int>();
                        foreach (int ProcessPID in PIDs)
                        {
                            this.ActivePIDs.Add(ProcessPID);
                        }

                        // Look for new processes that have started
                        foreach (int ProcessPID in this.ActivePIDs)
                        {
                            // A PID present now but absent from the previous snapshot is new and
                            // gets a row; an error adding one process is ignored so the others are
                            // still added.
                            if (this.LastActivePIDs.Contains(ProcessPID) == false && this.IsDisposed == false)
                            {
                                try
                                {
                                    if (Disposing == true) { return; }

                                    this.AddProcessPIDToList(ProcessPID);
                                }
                                catch { }
                            }
                        }

                        // Look for processes that have ended
                        foreach (int ProcessPID in this.LastActivePIDs)
                        {
                            // A PID in the previous snapshot but not in the current one has
                            // exited; its row is removed on the list's thread through
                            // InvokeMethod.
                            if (this.ActivePIDs.Contains(ProcessPID) == false && this.IsDisposed == false)
                            {
                                try
                                {
                                    if (Disposing == true) { return; }

                                    this.listViewItems.InvokeMethod(new DelegateRemoveListProcess(this.RemoveProcessPIDFromList), new object[] { ProcessPID });
                                }
                                catch { }
                            }
                        }

                        // Saves the current PIDs as the baseline for the next diff; for example,
                        // previous {4, 8} and current {8, 9} add 9, remove 4 and leave {8, 9} as
                        // the baseline.
                        this.LastActivePIDs = new List<int>();

                        foreach (int ProcessPID in this.ActivePIDs)
                        {
                            this.LastActivePIDs.Add(ProcessPID);
                        }

                        #endregion

                        #region "Update Process PIDs Data"

                        // Each Process object from this list is disposed at the end of its loop
                        // pass, whether or not its update succeeded.
                        List<System.Diagnostics.Process> ActiveProcesses = ProcessesUtils.getProcessesEx();
                        foreach (System.Diagnostics.Process ActiveProcess in ActiveProcesses)
                        {
                            if (Disposing == true) { return; }

                            #region "Add/Update Process Info"

                            // The first time a PID is seen, a record is created holding the PID
                            // and its start time; the lock guards the dictionary against other
                            // users of locker_ProcessPerformanceObjects.
                            if (this.ProcessPerformanceObjects.ContainsKey(ActiveProcess.Id) == false)
                            {
                                ProcessPerformanceObject NewPerfObject = new ProcessPerformanceObject();
                                NewPerfObject.PID = ActiveProcess.Id;
                                NewPerfObject.PID_StartTime = ActiveProcess.StartTime;

                                lock (locker_ProcessPerformanceObjects)
                                {
                                    this.ProcessPerformanceObjects.Add(ActiveProcess.Id, NewPerfObject);
                                }
                            }

                            try
                            {
                                if (this.ProcessPerformanceObjects.ContainsKey(ActiveProcess.Id) == true)
                                {
                                    lock (locker_ProcessPerformanceObjects)
                                    {
                                        // The snapshot of current, minimum and maximum memory is
                                        // taken inside the lock so the comparisons below use one
                                        // consistent view of this record.
                                        ProcessPerformanceObject ppUpdate = this.ProcessPerformanceObjects[ActiveProcess.Id];

                                        #region "Memory"

                                        long curMem = ppUpdate.Mem_Current;
                                        long minMem = ppUpdate.Mem_Min;
                                        long maxMem = ppUpdate.Mem_Max;

                                        // Memory Usage has changed, store the last memory data and update records
                                        if (curMem != SystemUtils.GetMemoryUsage(ActiveProcess))
                                        {
                                            this.ProcessPerformanceObjects[ActiveProcess.Id].Mem_Current_Last = this.ProcessPerformanceObjects[ActiveProcess.Id].Mem_Current;
                                            this.ProcessPerformanceObjects[ActiveProcess.Id].Mem_Current = SystemUtils.GetMemoryUsage(ActiveProcess);
                                        }
                                        if (ppUpdate.Mem_PrivCurrent != ActiveProcess.PrivateMemorySize64)
                                        {
                                            this.ProcessPerformanceObjects[ActiveProcess.Id].Mem_PrivCurrent_Last = this.ProcessPerformanceObjects[ActiveProcess.Id].Mem_PrivCurrent;
                                            this.ProcessPerformanceObjects[ActiveProcess.Id].Mem_PrivCurrent = ActiveProcess.PrivateMemorySize64;
                                        }
                                        // A Mem_Min of -1 marks a record with no minimum yet, so
                                        // the first reading always becomes the minimum, with its
                                        // time.
                                        if (minMem == -1 || ((minMem > SystemUtils.GetMemoryUsage(ActiveProcess))))
                                        {
                                            this.ProcessPerformanceObjects[ActiveProcess.Id].Mem_Min = SystemUtils.GetMemoryUsage(ActiveProcess);
                                            this.ProcessPerformanceObjects[ActiveProcess.Id].Mem_MinTime = DateTime.Now;
                                        }
                                        if ((maxMem < SystemUtils.GetMemoryUsage(ActiveProcess)))
                                        {
                                            this.ProcessPerformanceObjects[ActiveProcess.Id].Mem_Max = SystemUtils.GetMemoryUsage(ActiveProcess);
                                            this.ProcessPerformanceObjects[ActiveProcess.Id].Mem_MaxTime = DateTime.Now;
                                        }

                                        #endregion

                                        // The remaining counters for the record are filled from
                                        // the live process's thread count, handle count and start
                                        // time.
                                        this.ProcessPerformanceObjects[ActiveProcess.Id].GetAllPerfData(ActiveProcess.Id, ActiveProcess.Threads.Count, ActiveProcess.HandleCount, ActiveProcess.StartTime);
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // Processes that cannot be queried because access is denied are
                                // skipped without logging, since this is expected for protected
                                // processes; other errors are logged with the PID and name.
                                if (ex.Message != "Access is denied")
                                {
                                    LogManager.logError("ctlFeature_Applications_Activity", "Process Performance Data", "ID_Feature_Applications_UpdateResource_Error_PerfData", "Unable to get Process Performance Data for process (PID:" + ActiveProcess.Id.ToString() + " - NAME:" + ActiveProcess.ProcessName + ")", ex);
                                } 
                            }

                            ActiveProcess.Dispose();

                            #endregion
                        }

                        foreach (int ProcessPID in this.ActivePIDs)
                        {
                            try
                            {
                                if (Disposing == true) { return; }

                                if (this.ProcessPerformanceObjects.ContainsKey(ProcessPID) == true)
                                {
                                    // A row is redrawn only when both CPU and private memory
                                    // changed since the last scan; a change in only one leaves the
                                    // row as it is.
                                    if (this.ProcessPerformanceObjects[ProcessPID].CPU_Current != this.ProcessPerformanceObjects[ProcessPID].CPU_Last &&
                                        this.ProcessPerformanceObjects[ProcessPID].Mem_PrivCurrent != this.ProcessPerformanceObjects[ProcessPID].Mem_PrivCurrent_Last)
                                    {
                                        #region "Update Running Processes List"

                                        this.listViewItems.InvokeMethod(new DelegateUpdateListProcess(this.UpdateListItem), new object[] {ProcessPID});

                                        #endregion
                                    }
                                }
                            }
                            catch { }
                        }
                        #endregion
                    }

                    #region "Finalise List of Time Perf"

                    try
                    {
                        if (this.listViewItems.IsDisposed == false)
                        {
                            // On the first tick only, the loading picture is hidden and the list's
                            // refresh animation is started; BeginInvoke queues the start without
                            // waiting for the UI thread.
                            if (UpdateCount == 0)
                            {
                                if (this.pictLoading.InvokeRequired == true)
                                {
                                    this.listViewItems.InvokeMethod(new MethodInvoker(delegate { this.pictLoading.Visible = false; }));
                                }
                                else
                                {
                                    this.pictLoading.Visible = false;
                                }

                                if (this.IsDisposed == false)
                                {
                                    this.listViewItems.BeginInvoke(new MethodInvoker(delegate { this.listViewItems.StartRefreshAnimation(); }));
                                }
                            }

                            // Ends the batched update started above, letting the list repaint once
                            // with all of this tick's changes.
                            if (this.listViewItems.InvokeRequired == true)
                            {
                                this.listViewItems.InvokeMethod(new MethodInvoker(this.listViewItems.EndUpdate));
                            }
                            else
                            {
                                this.listViewItems.EndUpdate();
                            }
                        }
                    }
                    catch { }

                    #endregion

                    #region "Sort List If Reqd"

                    try
                    {
                        // Column 0 needs no re-sort; a re-sort is only requested when the list is
                        // sorted by column 2 or 3, and it runs on the list's thread through
                        // InvokeMethod.
                        if (this.lvwColumnSorter.SortColumn != 0)
                        {
                            if (this.IsDisposed == false)
                            {
                                // Update columns that are dependant upon time changing
                                if (this.lvwColumnSorter.SortColumn == 2)
                                {
                                    this.listViewItems.InvokeMethod(new DelegateSortList(this.sortList), new object[] { this.lvwColumnSorter.SortColumn, this.lvwColumnSorter.Order });
                                }
                                else if (this.lvwColumnSorter.SortColumn == 3)
                                {
                                    this.listViewItems.InvokeMethod(new DelegateSortList(this.sortList), new object[] { this.lvwColumnSorter.SortColumn, this.lvwColumnSorter.Order });
                                }
                            }
                        }
                    }
                    catch { }

                    #endregion

                    // Set next time for timer
                    this.UpdateCount++;

                    // The timer is re-armed only if it still exists, using the same value for the
                    // first delay and the period.
                    if (this.timerUpdater != null)
                    {
                        this.timerUpdater.Change(this.timerUpdaterPeriod, this.timerUpdaterPeriod);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors outside the inner handlers end up here; in that case the timer is not
                // re-armed, because the Change call above is skipped.
                LogManager.logError("ctlFeature_Applications_Activity", "Update Resources Information", "ID_FormDialog_UpdateResource_Error", "Unable to get update and render the display of system resources information", ex);
            }
        }

        #endregion

        #region "Sort List"

        /// <summary>
        /// Sorts the list by item Tag values for the given column and order; it is called from the
        /// timer thread through InvokeMethod so that the sort runs on the list's own thread.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void sortList(int Column, SortOrder Order)
        {
            try
            {
                // Sorter, column and order are all set before Sort is called, so that Sort uses
                // the new settings.
                this.lvwColumnSorter.Sorter = ListViewColumnSorter.Sorters.Tag;
                this.lvwColumnSorter.SortColumn = Column;
                this.lvwColumnSorter.Order = Order;
                this.listViewItems.Sort();
            }
            catch (Exception ex)
            {
                LogManager.logError("ctlFeature_Applications_Activity", "Error Sorting List", "ID_Feature_Applications_Sort_Error", "Unable to sort list", ex);
            }
        }

        #endregion

    }
}
