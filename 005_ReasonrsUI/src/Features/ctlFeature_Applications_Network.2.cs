/*
 * Refreshes the network panel on a timer callback: it samples cumulative IPv4 byte counters to
 * plot traffic per tick, and on some ticks it rescans the TCP table to add, remove and relabel
 * connection rows in the list view. Work runs under UpdateLock with the timer paused, so ticks
 * never overlap. Connections are tracked by "PID=LocalPort" keys kept in LastActiveTCP between
 * ticks. Remote addresses with no known host name are resolved on the thread pool, and their rows
 * are updated on a later scan once KnownHostName returns a name. UI changes go through Invoke or
 * BeginInvoke on listViewItems.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using Reason.rsEngine.Utilities;
using Reason.rsUICtls.BaseControls;
using Reason.rsUtils;

namespace Reason.rsUI.Features
{
    public partial class ctlFeature_Applications_Network : UserControl
    {
        /// <summary>
        /// Runs one refresh cycle; it is called with the timer paused and rearms the timer itself
        /// when done.
        /// </summary>
        private void UpdateNetworkActivity()
        {
            try
            {
                // The designer has no live timer or network, so the method returns before touching
                // anything.
                if (this.DesignMode)
                    return;

                if (timerUpdater == null)
                    return;

                lock (UpdateLock)
                {
                    // Pausing the timer before the work keeps a slow pass from starting a second
                    // callback that would contend for the lock; it is rearmed once the pass
                    // finishes.
                    timerUpdater.Change(Timeout.Infinite, Timeout.Infinite);
                    long curBytesOut = 0;
                    long curBytesIn = 0;

                    // BW Chart
                    try
                    {
                        // These counters are cumulative totals, so traffic for this tick is the
                        // difference from the previous sample.
                        NetUtils.getIPv4Statistics(ref curBytesOut, ref curBytesIn);
                        long iIn = curBytesIn - LastBytesIn;
                        long iOut = curBytesOut - LastBytesOut;

                        long iInPct = iIn;
                        long iOutPct = iOut;

                        // A zero last value means there is no earlier sample. Without this step
                        // the first tick would plot the whole cumulative total as one spike: with
                        // LastBytesOut 0 and curBytesOut 5,000,000, the delta would be 5,000,000,
                        // so it is forced to 0.
                        if (LastBytesOut == 0)
                        {
                            iOutPct = 0;
                        }
                        if (LastBytesIn == 0)
                        {
                            iInPct = 0;
                        }

                        LastBytesOut = curBytesOut;
                        LastBytesIn = curBytesIn;

                        // Labels are filled only from the third tick on (UpdateCount 2 and later),
                        // when deltas come from real samples. The text uses "N0" with the current
                        // culture's group separator and is padded to seven characters, so 1234567
                        // with a comma separator becomes "1,234,567".
                        if (UpdateCount > 1)
                        {
                            GraphNetwork.OverlayLabels.Find(delegate (PushGraph.OverlayLabel l) { return (l.Name == "overlay_In"); }).Text =
                                iOutPct.ToString("N0", new NumberFormatInfo() { NumberGroupSeparator = CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator }).PadLeft(7);
                        }
                        if (UpdateCount > 1)
                        {
                            GraphNetwork.OverlayLabels.Find(delegate (PushGraph.OverlayLabel l) { return l.Name == "overlay_InTotal"; }).Text =
                                iInPct.ToString("N0", new NumberFormatInfo() { NumberGroupSeparator = CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator }).PadLeft(7);
                        }
                        // The chart plots the combined in and out delta for this tick.
                        GraphNetwork.switchto(iInPct + iOutPct, "now");
                        GraphNetwork.Invalidate();
                    }
                    catch (System.Exception) { }

                    // Get actual list of active connections...
                    if (UpdateCount < 2 || (UpdateCount % 5) == 0)
                    {
                        // The connection scan runs on ticks 0 and 1 and then on every fifth tick
                        // (5, 10, 15, …). A chart failure is swallowed above, so it does not stop
                        // this scan.
                        ActiveTCP = new List<string>();
                        List<string> hostNamesToGet = new List<string>();

                        // Update list view stuff...
                        try
                        {
                            if (!listViewItems.IsDisposed)
                            {
                                if (listViewItems.InvokeRequired)
                                {
                                    // BeginUpdate stops the list from repainting while rows are
                                    // added and removed. It is paired with EndUpdate further down,
                                    // and both are skipped if the list is disposed.
                                    listViewItems.Invoke(new MethodInvoker(listViewItems.BeginUpdate));
                                }
                                else
                                {
                                    listViewItems.BeginUpdate();
                                }
                            }
                        }
                        catch { }

                        NetworkStackUtils curNetwork = new NetworkStackUtils();
                        curNetwork.Update();
                        if (curNetwork.TCPConnections.Count > 0)
                        {
                            for (int curConnection = 0; curConnection < curNetwork.TCPConnections.Count; curConnection++)
                            {
                                // Rows with PID 0 are skipped and get no key.
                                if (curNetwork.TCPConnections.Table[curConnection].PID != 0)
                                {
                                    // We need to prepare the list keys...
                                    string curKey = curNetwork.TCPConnections.Table[curConnection].PID.ToString() + "=" + curNetwork.TCPConnections.Table[curConnection].Local.Port.ToString();
                                    // Each key is the owning PID joined to the local port, for
                                    // example "1234=443". Two sockets of one process on the same
                                    // local port share a key.
                                    ActiveTCP.Add(curKey);

                                    // If connection already exists, blahblahblah, else, requeue hostname get...                                
                                    if (!LastActiveTCP.Contains(curKey))
                                    {
                                        // Only keys absent from the previous scan are handled
                                        // here. A new loopback connection is recorded in ActiveTCP
                                        // but never gets a row.
                                        if (!IPAddress.IsLoopback(curNetwork.TCPConnections.Table[curConnection].Remote.Address) && !this.DesignMode)
                                        {
                                            try
                                            {
                                                // A remote address is queued once per pass, and only
                                                // if it has no known host name. Its connection key
                                                // is also recorded in HostNamesWaiting under the
                                                // shared lock, so the row can be relabelled after
                                                // resolution.
                                                if (!hostNamesToGet.Contains(curNetwork.TCPConnections.Table[curConnection].Remote.Address.ToString()) && KnownHostName(curNetwork.TCPConnections.Table[curConnection].Remote.Address.ToString()).Length == 0)
                                                {
                                                    hostNamesToGet.Add(curNetwork.TCPConnections.Table[curConnection].Remote.Address.ToString());
                                                    lock (ctlFeature_Applications_Network.locker_HostNamesWaiting)
                                                    {
                                                        if (!HostNamesWaiting.Contains(curKey))
                                                            HostNamesWaiting.Add(curKey);
                                                    }
                                                }
                                                // The row is added even when its host name is still
                                                // unknown.
                                                AddListTCP(curNetwork.TCPConnections.Table[curConnection]);
                                            }
                                            catch { }
                                        }
                                    }
                                }
                            }
                        }

                        // TCP Connections...
                        foreach (string curKey in LastActiveTCP)
                        {
                            // A key that was present last scan and is missing now means the
                            // connection closed, so its row is removed on the UI thread.
                            if (!ActiveTCP.Contains(curKey) && !this.DesignMode)
                            {
                                try
                                {
                                    listViewItems.Invoke(new DelegateRemoveListTCP(RemoveListTCP), new object[] { curKey });
                                }
                                catch { }
                            }
                        }
                        // A fresh copy becomes the baseline for the next scan's new and closed
                        // comparison.
                        LastActiveTCP = new List<string>();
                        foreach (string curKey in ActiveTCP)
                            LastActiveTCP.Add(curKey);
                        if (hostNamesToGet.Count > 0)
                        {
                            // Names are resolved on a worker thread so lookups do not hold the
                            // lock or block the UI. Results are shown on a later scan, not this
                            // one.
                            ThreadPool.QueueUserWorkItem(new ResolveHostNamesState { owner = this, hosts = hostNamesToGet }.ResolveHostNames);
                        }

                        if (curNetwork.TCPConnections.Count > 0)
                        {
                            for (int curConnection = 0; curConnection < curNetwork.TCPConnections.Count; curConnection++)
                            {
                                try
                                {
                                    if (curNetwork.TCPConnections.Table[curConnection].PID != 0)
                                    {
                                        // A waiting connection whose remote address now has a
                                        // known name gets its row updated with that name's
                                        // HostRisk value.
                                        if (HostNamesWaiting.Contains(curNetwork.TCPConnections.Table[curConnection].PID.ToString() + "=" + curNetwork.TCPConnections.Table[curConnection].Local.Port.ToString()) &&
                                            KnownHostName(curNetwork.TCPConnections.Table[curConnection].Remote.Address.ToString()).Length > 0)
                                        {
                                            listViewItems.Invoke(new DelegateUpdateListTCP(UpdateListTCP), new object[] { curNetwork.TCPConnections.Table[curConnection], HostRisk(curNetwork.TCPConnections.Table[curConnection].Remote.Address.ToString()) });
                                        }
                                    }
                                }
                                catch { }
                            }
                        }

                        // Update list view stuff...
                        try
                        {
                            if (!listViewItems.IsDisposed)
                            {
                                // The loading picture is hidden on the first tick only. ForceHide
                                // is posted with BeginInvoke, so it does not wait for the UI
                                // thread.
                                if (UpdateCount == 0)
                                {
                                    if (pictLoading.InvokeRequired)
                                    {
                                        listViewItems.Invoke(new MethodInvoker(() => pictLoading.Visible = false));
                                    }
                                    else
                                    {
                                        pictLoading.Visible = false;
                                    }
                                    if (!this.DesignMode)
                                    {
                                        listViewItems.BeginInvoke(new MethodInvoker(() => pictLoading.ForceHide()));
                                    }
                                }
                                if (listViewItems.InvokeRequired)
                                {
                                    listViewItems.Invoke(new MethodInvoker(listViewItems.EndUpdate));
                                }
                                else
                                {
                                    listViewItems.EndUpdate();
                                }
                            }
                        }
                        catch { }

                        // Sort?
                        try
                        {
                            if (!this.DesignMode)
                            {
                                // The list is re-sorted on the UI thread only when the sorter's
                                // column is 2 or 3.
                                if (lvwColumnSorter.SortColumn == 2 || lvwColumnSorter.SortColumn == 3)
                                {
                                    listViewItems.Invoke(new DelegateSortList(sortList), new object[] { lvwColumnSorter.SortColumn, lvwColumnSorter.Order });
                                }
                            }
                        }
                        catch { }
                    }

                    // The count rises on every tick, whether or not a scan ran, and it drives both
                    // the label and scan conditions above.
                    this.UpdateCount++;
                    if (timerUpdater != null)
                    {
                        timerUpdater.Change(timerUpdaterPeriod, timerUpdaterPeriod);
                    }
                }
            }
            catch (System.Exception eT)
            {
                // After any failure the error is logged and the timer is rearmed, so one failed
                // tick does not stop later refreshes.
                Reason.rsEngine.LogManager.logError("ctlFeature_Applications_Network", "UpdateNetworkActivity", "", "Exceptions", eT);

                // Reschedule...
                if (timerUpdater != null)
                {
                    timerUpdater.Change(timerUpdaterPeriod, timerUpdaterPeriod);
                }
            }
        }
    }
}
