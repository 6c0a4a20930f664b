/*
 * Keeps a process list view in step with ProcessManager events, one row per process keyed by a
 * loaded prefix plus the PID. A start event reads ProcessManager.ProcessObjects and
 * ProcessPerformanceObjects to build a row with name, hash, CPU, memory and risk columns plus an
 * HTML tooltip, then adds it on the UI thread through Invoke. Activity events rewrite the CPU and
 * memory cells of an existing row, change events drop the row, and end events update ActivePIDs
 * and stamp an exit time under their locks. Rows must be added by a start event before activity
 * updates can find them, since PIDExists guards on the row key.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using Reason.rsEngine;
using Reason.rsUICtls;
using Reason.rsUtils;
using Reason.rsUICtls.BaseControls;

namespace Reason.rsUI.Features
{
    public partial class ctlFeature_Applications_Activity : UserControl
    {
        private void ProcessManager_OnProcessStart(int processID)
        {
            try
            {
                // Skips PID 0 and this process itself, PIDs that ProcessObjects does not hold,
                // empty main modules, and modules whose hash matches either of two loaded strings,
                // ignoring case.
                if (processID == 0) return;
                if (processID == M.CurrentPID()) return;
                if (!ProcessManager.ProcessObjects.ContainsKey(processID)) return;
                if (rsStr.IsNullOrEmpty(ProcessManager.ProcessObjects[processID].MainModule)) return;
                if (rsStr.Equals(ProcessManager.ProcessObjects[processID].MainModule.PEMD5Hash, rsStr.LoadString(10100), StringComparison.OrdinalIgnoreCase)) return;
                if (rsStr.Equals(ProcessManager.ProcessObjects[processID].MainModule.PEMD5Hash, rsStr.LoadString(10101), StringComparison.OrdinalIgnoreCase)) return;

                // Prefers the module Description and falls back to FileName; with a host module
                // the name becomes host name, a loaded separator, the module FileName and a loaded
                // closing string, e.g. "a.exe" + separator + "b.dll" + closer.
                string MainModuleFileName = rsStr.IsNullOrEmpty(ProcessManager.ProcessObjects[processID].MainModule.Description) ? ProcessManager.ProcessObjects[processID].MainModule.FileName : ProcessManager.ProcessObjects[processID].MainModule.Description;
                if (ProcessManager.ProcessObjects[processID].MainModuleHost != null) MainModuleFileName = (rsStr.IsNullOrEmpty(ProcessManager.ProcessObjects[processID].MainModuleHost.Description) ? ProcessManager.ProcessObjects[processID].MainModuleHost.FileName : ProcessManager.ProcessObjects[processID].MainModuleHost.Description) + rsStr.LoadString(10102) + ProcessManager.ProcessObjects[processID].MainModule.FileName + rsStr.LoadString(10103);
                if (rsStr.IsNullOrEmpty(MainModuleFileName)) return;

                // Tries the module's own icon first, then a default file-type icon; if both fail
                // the row is still added without an image entry.
                try { imageListIcons.Images.Add(rsStr.LoadString(10104) + processID.ToString(), Reason.rsUICtls.Images.CreateIcon(ProcessManager.ProcessObjects[processID].MainModule.FilePath)); }
                catch
                {
                    try { imageListIcons.Images.Add(rsStr.LoadString(10104) + processID.ToString(), Reason.rsUICtls.Images.CreateIcon(rsFileInfo.GetFileIconDefault(rsStr.LoadString(10105)))); }
                    catch { }
                }

                ListViewItem oItem = new ListViewItem();
                oItem.Name = rsStr.LoadString(10104) + processID.ToString();
                oItem.Text = MainModuleFileName;
                // Each cell's Tag holds the same value as its text at creation, except that
                // activity updates later store the raw CPU and memory numbers in cells 2 and 3.
                oItem.SubItems[0].Tag = MainModuleFileName;

                // Hash falls back to a loaded string only for WFPProtected modules without a hash;
                // otherwise the cell stays empty.
                string MainModuleHash = "";
                if (rsStr.IsNotNullOrEmpty(ProcessManager.ProcessObjects[processID].MainModule.PEMD5Hash))
                    MainModuleHash = ProcessManager.ProcessObjects[processID].MainModule.PEMD5Hash;
                else if (ProcessManager.ProcessObjects[processID].MainModule.WFPProtected)
                    MainModuleHash = rsStr.LoadString(10106);

                oItem.SubItems.Add(MainModuleHash);
                oItem.SubItems[1].Tag = MainModuleHash;

                if (ProcessPerformanceObjects.ContainsKey(processID))
                {
                    // Loads below 0.0005 show as empty here, whereas OnProcessActivity shows a
                    // placeholder for them.
                    oItem.SubItems.Add(ProcessPerformanceObjects[processID].CPU_Current > 0.0005 ? ProcessPerformanceObjects[processID].CPU_Current.ToString(rsStr.LoadString(10107)) + rsStr.LoadString(10108) : "");
                    oItem.SubItems.Add(ProcessPerformanceObjects[processID].Mem_PrivCurrent > 0 ?
                        ProcessManager.ConvertToMegabytes(ProcessPerformanceObjects[processID].Mem_PrivCurrent) : "");
                }
                else
                {
                    // Two empty cells keep CPU at index 2, memory at 3 and risk at 4, which
                    // OnProcessActivity relies on when it indexes SubItems.
                    oItem.SubItems.Add("");
                    oItem.SubItems.Add("");
                }

                // The scan object is created on demand so the first branch can read
                // ScanObject.Risk after a kind-of-match check.
                if (ProcessManager.ProcessObjects[processID].MainModule.ScanObject == null) ProcessManager.ProcessObjects[processID].MainModule.ScanObject = new ScanObject(ProcessManager.ProcessObjects[processID].MainModule.ExePath);
                string FailReasons = "";
                // Branches are tried in order and the first that holds sets the risk; the
                // detection calls may fill Risk by ref, and Malware or Suspicious is used only
                // when they leave it at 0. A system application that matched none of them stays at
                // 0.
                ScanObject.Risks Risk = 0;
                if (Engine.CheckKindOfMatch(ProcessManager.ProcessObjects[processID].MainModule, true, false))
                    Risk = ProcessManager.ProcessObjects[processID].MainModule.ScanObject.Risk;
                else if (LocalDetectionManager.isLocalDetection(ProcessManager.ProcessObjects[processID].MainModule, ref Risk))
                    Risk = Risk == 0 ? ScanObject.Risks.Malware : Risk;
                else if (LocalDetectionManager.isSuspicious(ProcessManager.ProcessObjects[processID].MainModule, true, false, ref FailReasons, ref Risk))
                    Risk = Risk == 0 ? ScanObject.Risks.Suspicious : Risk;
                else if (rsStr.IsNotNullOrEmpty(ProcessManager.ProcessObjects[processID].MainModuleFileName_ByLinq) && rsStr.Contains(ProcessManager.ProcessObjects[processID].MainModule.FilePath, ProcessManager.ProcessObjects[processID].MainModuleFileName_ByLinq))
                    Risk = Risk == 0 ? ScanObject.Risks.Suspicious : Risk;
                else if (ProcessManager.ProcessObjects[processID].MainModule.isSystemApplication) Risk = 0;

                oItem.SubItems.Add(Risk.ToString());

                // Each tooltip line repeats the same opening, colour and closing fragments; the
                // host line appears only when a host exists, and the window title is cut at 200
                // characters with a loaded trailing string.
                string ToolTipInfo =
                    rsStr.LoadString(10109) + ColorTable.HTMLFaceOnWhiteLight + rsStr.LoadString(10110) + rsStr.LoadString(10111) + rsStr.LoadString(10126) + MiscFunc.ParseURLs(ProcessManager.ProcessObjects[processID].MainModule.FilePath, MiscFunc.URLsTypes.MakeFileURLClickable) + rsStr.LoadString(10112) +
                    (ProcessManager.ProcessObjects[processID].MainModuleHost != null ? rsStr.LoadString(10109) + ColorTable.HTMLFaceOnWhiteLight + rsStr.LoadString(10113) + MiscFunc.ParseURLs(ProcessManager.ProcessObjects[processID].MainModuleHost.FilePath, MiscFunc.URLsTypes.MakeFileURLClickable) + rsStr.LoadString(10112) : "") +
                    rsStr.LoadString(10109) + ColorTable.HTMLFaceOnWhiteLight + rsStr.LoadString(10110) + rsStr.LoadString(10114) + rsStr.LoadString(10126) + ProcessManager.ProcessObjects[processID].PID_StartTime.ToString() + rsStr.LoadString(10112) +
                    (rsStr.IsNotNullOrEmpty(ProcessManager.ProcessObjects[processID].PID_WindowTitle) ? rsStr.LoadString(10109) + ColorTable.HTMLFaceOnWhiteLight + rsStr.LoadString(10110) + rsStr.LoadString(10115) + rsStr.LoadString(10126) + MiscFunc.ParseURLs(rsStr.SubStringRange(ProcessManager.ProcessObjects[processID].PID_WindowTitle, 200, rsStr.LoadString(10127)), MiscFunc.URLsTypes.MakeFileURLClickable) + rsStr.LoadString(10112) : "") +
                    (rsStr.IsNotNullOrEmpty(ProcessManager.ProcessObjects[processID].MainModuleFileName_ByLinq) && !rsStr.Equals(rsStr.EnsureEndsNot(rsStr.EnsureEndsNot(rsStr.EnsureEndsNot(ProcessManager.ProcessObjects[processID].MainModuleFileName_ByLinq, rsStr.LoadString(10116), rsStr.Empty), rsStr.LoadString(10117), rsStr.Empty), rsStr.LoadString(10118), rsStr.Empty), ProcessManager.ProcessObjects[processID].MainModule.FilePath, StringComparison.OrdinalIgnoreCase) ?
                        rsStr.LoadString(10109) + ColorTable.HTMLFaceOnWhiteLight + rsStr.LoadString(10110) + rsStr.LoadString(10119) + rsStr.LoadString(10126) + MiscFunc.ParseURLs(rsStr.SubStringRange(ProcessManager.ProcessObjects[processID].MainModuleFileName_ByLinq, 200, rsStr.LoadString(10127)), MiscFunc.URLsTypes.MakeFileURLClickable) + rsStr.LoadString(10112) : "");

                oItem.ToolTipText = ToolTipInfo;

                // Invoke runs the add on the thread that owns the list view and blocks until it
                // finishes, so events raised on other threads can add rows.
                listViewItems.Invoke(new MethodInvoker(() => listViewItems.Items.Add(oItem)));
            }
            catch (Exception ex)
            {
                // Exceptions whose message contains one loaded string are dropped without logging;
                // all others are logged.
                if (!ex.Message.Contains(rsStr.LoadString(10120))) rs_LogW(rsStr.LoadString(10097), rsStr.LoadString(10121), rsStr.LoadString(10122), rsStr.LoadString(10098), ex);
            }
        }

        private void ProcessManager_OnProcessChange(int processID)
        {
            try
            {
                // Only removes a row that already exists; no new row is built here.
                if (PIDExists(processID))
                    listViewItems.Items.RemoveByKey(rsStr.LoadString(10104) + processID.ToString());
            }
            catch (Exception ex)
            {
                rs_LogW(rsStr.LoadString(10097), rsStr.LoadString(10121), rsStr.LoadString(10123), rsStr.LoadString(10098), ex);
            }
        }

        private void ProcessManager_OnProcessActivity(int processID)
        {
            ListViewItem oItem = default(ListViewItem);

            try
            {
                if (processID == 0) return;
                if (processID == M.CurrentPID()) return;
                // Without an existing row or a performance sample there is nothing to update, so
                // the event is ignored.
                if (!PIDExists(processID)) return;
                if (!ProcessPerformanceObjects.ContainsKey(processID)) return;

                // ListView has a collection which must be referenced in order to update values
                oItem = listViewItems.Items[rsStr.LoadString(10104) + processID.ToString()];
                // E.g. CPU_Current 0.0003 shows the placeholder; CPU_Current 0 with cycle times
                // 100 then 150 also shows it; CPU_Current 0 with CPU_CycleTime_Last 0 leaves the
                // cell empty.
                if (ProcessPerformanceObjects[processID].CPU_Current > 0)
                {
                    if (ProcessPerformanceObjects[processID].CPU_Current > 0.0005)
                        oItem.SubItems[2].Text = ProcessPerformanceObjects[processID].CPU_Current.ToString(rsStr.LoadString(10107)) + rsStr.LoadString(10108);
                    else
                        oItem.SubItems[2].Text = rsStr.LoadString(10129); // Time shouldn't be "0.00%" because one would think it's been & will be busy (there isn't enough time to measure at least 1 second)
                }
                else if (ProcessPerformanceObjects[processID].CPU_CycleTime_Last > 0 &&
                    ProcessPerformanceObjects[processID].CPU_CycleTime_Current > ProcessPerformanceObjects[processID].CPU_CycleTime_Last)
                    oItem.SubItems[2].Text = rsStr.LoadString(10129);
                else
                    oItem.SubItems[2].Text = "";
                // Raw values go into the Tags while the text is formatted, so the Tags keep the
                // unrounded numbers.
                oItem.SubItems[2].Tag = ProcessPerformanceObjects[processID].CPU_Current;

                oItem.SubItems[3].Tag = ProcessPerformanceObjects[processID].Mem_PrivCurrent;
                oItem.SubItems[3].Text = ProcessPerformanceObjects[processID].Mem_PrivCurrent > 0 ?
                    // Display in Megabytes
                    ProcessManager.ConvertToMegabytes(ProcessPerformanceObjects[processID].Mem_PrivCurrent) : "";
            }
            catch (Exception ex)
            {
                rs_LogW(rsStr.LoadString(10097), rsStr.LoadString(10121), rsStr.LoadString(10124), rsStr.LoadString(10098), ex);
            }
        }

        private bool PIDExists(int processID)
        {
            try
            {
                // Any exception from the lookup is treated as the row being absent.
                return listViewItems.Items.ContainsKey(rsStr.LoadString(10104) + processID.ToString());
            }
            catch
            {
                return false;
            }
        }

        private void ProcessManager_OnProcessEnd(int processID)
        {
            try
            {
                // Membership is checked before taking each lock, and only the change itself runs
                // under the lock; the list row is not removed here.
                if (ActivePIDs.Contains(processID)) lock (locker_ActivePIDs) ActivePIDs.Remove(processID);
                // Records the exit time as local DateTime.Now on the performance sample rather
                // than discarding the sample.
                if (ProcessPerformanceObjects.ContainsKey(processID)) lock (locker_ProcessPerformanceObjects) ProcessPerformanceObjects[processID].PID_ExitTime = DateTime.Now;
            }
            catch (Exception ex)
            {
                rs_LogW(rsStr.LoadString(10097), rsStr.LoadString(10121), rsStr.LoadString(10125), rsStr.LoadString(10098), ex);
            }
        }

        private void ctlFeature_Applications_Activity_DrawListViewItem(object sender, DrawListViewItemEventArgs e)
        {
            try
            {
                // Drawing happens only while the list view reports it is inside a WM_PAINT pass;
                // otherwise the handler paints nothing.
                if (!listViewItems.isInWmPaintEvent) return;

                // This fixes item selection color
                if ((e.State & ListViewItemStates.Selected) != 0)
                {
                    // Selected rows get their full bounds filled with the selection colour before
                    // the separator line is drawn over them.
                    using (var brushBg = new SolidBrush(ColorTable.ColorListSelectionDefault))
                        e.Graphics.FillRectangle(brushBg, e.Bounds);
                }

                // This fixes transparent item background color
                using (var newpen = new Pen(ColorTable.ColorListBorder, 1))
                { e.Graphics.DrawLine(newpen, e.Bounds.X, e.Bounds.Y + e.Bounds.Height - 1, e.Bounds.Width, e.Bounds.Y + e.Bounds.Height - 1); }
            }
            catch { }
        }

    }
}
