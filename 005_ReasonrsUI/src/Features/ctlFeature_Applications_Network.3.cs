/*
 * Builds and maintains a list view of TCP connections, one row per owning process and local port,
 * keyed as PID plus ColorTable.Splitter plus local port. InsertListViewItem filters a connection
 * row, looks up its process in ProcessManager.ProcessObjects, and builds the columns, icon, risk
 * and tooltip; it then adds or refreshes the row on the list view's thread. InsertInformations
 * later patches an existing row with a resolved host name (tracked through HostNames and
 * HostNamesWaiting) or a risk, so it has an effect only after InsertListViewItem has created that
 * row. TryRemove drops a row by key, and the draw handler paints the selection and row separators.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Reason;
using Reason.rsEngine;
using Reason.rsEngine.AutoRuns;
using Reason.rsEngine.Device;
using Reason.rsEngine.Drivers;
using Reason.rsEngine.Logging;
using Reason.rsEngine.Monitor;
using Reason.rsEngine.Properties;
using Reason.rsEngine.Utilities;

using Reason.rsUICtls;
using Reason.rsUICtls.BaseControls;

#endregion

namespace Reason.rsUI.Features
{
    #region Informations : Network

    /// <summary>
    /// rsUI.Features : ctlFeature_Applications_Network
    /// </summary>
    public partial class ctlFeature_Applications_Network : UserControl
    {
        #region rsUI.Features.ctlFeature_Applications_Network - Methods

    /// <summary>
    /// Turns one TCP connection row into a list view row with four columns: label, company or
    /// protection note, remote endpoint, and risk. Rows are skipped silently for PID 0, this
    /// program's own PID, processes unknown to ProcessManager or without a main module, certain
    /// company suffixes, and an empty label. Any exception is logged rather than thrown to the
    /// caller.
    /// </summary>
    private void InsertListViewItem(NetworkStackUtils.TCPConnectionRow NetworkStat)
    {
        try
        {
            string listViewItemname;
            if (NetworkStat.PID == 0)
            {
                return;
            }

            if (NetworkStat.PID == IProcess.ID)
            {
                return;
            }

            // The key joins the PID and local port, for example PID 1234 and port 443 give "1234"
            // + Splitter + "443". The same key names the icon in imageListIcons and lets
            // InsertInformations and TryRemove find the row.
            listViewItemname = NetworkStat.PID.ToString() + ColorTable.Splitter + NetworkStat.Local.Port.ToString();

            if (!ProcessManager.ProcessObjects.ContainsKey(NetworkStat.PID))
            {
                return;
            }

            if (ProcessManager.ProcessObjects[NetworkStat.PID].MainModule == null)
            {
                return;
            }

            // Rows are dropped when the main module's company ends with "scs" or "hsp", compared
            // without regard to case.
            if (ProcessManager.ProcessObjects[NetworkStat.PID].MainModule.FileCompany.EndsWith("scs", StringComparison.OrdinalIgnoreCase))
            {
                return;
            }

            if (ProcessManager.ProcessObjects[NetworkStat.PID].MainModule.FileCompany.EndsWith("hsp", StringComparison.OrdinalIgnoreCase))
            {
                return;
            }

            // The label is the file description, or the file name when the description is empty.
            // When a host module exists it becomes the host's description or name followed by the
            // main file name in brackets.
            string imageKey = (ProcessManager.ProcessObjects[NetworkStat.PID].MainModule.FileDescription.Length > 0 ? ProcessManager.ProcessObjects[NetworkStat.PID].MainModule.FileDescription : ProcessManager.ProcessObjects[NetworkStat.PID].MainModule.FileName).Trim();

            if (ProcessManager.ProcessObjects[NetworkStat.PID].MainModuleHost != null)
            {
                imageKey = (ProcessManager.ProcessObjects[NetworkStat.PID].MainModuleHost.FileDescription.Length > 0 ? ProcessManager.ProcessObjects[NetworkStat.PID].MainModuleHost.FileDescription : ProcessManager.ProcessObjects[NetworkStat.PID].MainModuleHost.FileName).Trim() + ColorTable.BracketOpen + ProcessManager.ProcessObjects[NetworkStat.PID].MainModule.FileName + ColorTable.BracketClose;
            }

            // An empty label after trimming means the row has nothing to show, so it is not added.
            if (imageKey.Length == 0)
            {
                return;
            }

            // Icon loading falls back to the default icon path if the module's own file fails. If
            // that also fails the row is still added, just without an icon under its key.
            try
            {
                imageListIcons.Images.Add(listViewItemname, IExtractIconEx.GetBitmap(ProcessManager.ProcessObjects[NetworkStat.PID].MainModule.FilePath));
            }
            catch
            {
                try
                {
                    imageListIcons.Images.Add(listViewItemname, IExtractIconEx.GetBitmap(rsProtectBase.DefaultIconPath()));
                }
                catch
                {
                }
            }

            ListViewItem oListViewItem = new ListViewItem();

            oListViewItem.Name = listViewItemname;
            oListViewItem.Tag = NetworkStat;
            oListViewItem.Text = imageKey;
            // Each sub-item's Tag keeps the raw value that was shown, separate from the display
            // text.
            oListViewItem.SubItems[0].Tag = imageKey;

            // The description stays empty when the company is empty and the module is not
            // WFP-protected.
            string Description = "";

            if (ProcessManager.ProcessObjects[NetworkStat.PID].MainModule.FileCompany.Length > 0)
            {
                Description = ProcessManager.ProcessObjects[NetworkStat.PID].MainModule.FileCompany;
            }
            else if (ProcessManager.ProcessObjects[NetworkStat.PID].MainModule.WFPProtected)
            {
                Description = rsProtectBase.WindowsProtectedFile();
            }

            oListViewItem.SubItems.Add(Description);
            oListViewItem.SubItems[1].Tag = Description;

            // An empty result from GetHostName means no name is known yet. The third column then
            // shows only address:port, and the tooltip gets a placeholder that InsertInformations
            // replaces later.
            string Remote = GetHostName(NetworkStat.Remote.Address.ToString());

            if (Remote.Length > 0)
            {
                oListViewItem.SubItems.Add(Remote + ColorTable.BracketOpen + NetworkStat.Remote.Address.ToString() + ColorTable.PortSplitter + NetworkStat.Remote.Port.ToString() + ColorTable.BracketClose);
                oListViewItem.SubItems[2].Tag = Remote;
            }
            else
            {
                oListViewItem.SubItems.Add(NetworkStat.Remote.Address.ToString() + ColorTable.PortSplitter + NetworkStat.Remote.Port.ToString());
                oListViewItem.SubItems[2].Tag = NetworkStat.Remote.Address.ToString() + ColorTable.PortSplitter + NetworkStat.Remote.Port.ToString();
            }

            // A ScanObject is created and cached on the module the first time it is needed, so
            // later calls reuse it.
            if (ProcessManager.ProcessObjects[NetworkStat.PID].MainModule.ScanObject == null)
            {
                ProcessManager.ProcessObjects[NetworkStat.PID].MainModule.ScanObject = new ScanObject(ProcessManager.ProcessObjects[NetworkStat.PID].MainModule.FilePath);
            }

            string Reason = "";
            ScanObject.Risks Risk = ScanObject.Risks.Undefined;

            // The checks run in order and the first match wins: revoked module (its cached risk),
            // local detection (Dangerous if no risk was set), suspicious (Suspicious if no risk
            // was set), and main file lying under the process's current directory (Suspicious). A
            // directory-path match resets the risk to Undefined.
            if (ProcessManager.ProcessObjects[NetworkStat.PID].MainModule.IsRevoked(true, false))
            {
                Risk = ProcessManager.ProcessObjects[NetworkStat.PID].MainModule.ScanObject.Risk;
            }
            else if (LocalDetectionManager.isLocalDetection(ProcessManager.ProcessObjects[NetworkStat.PID].MainModule, ref Risk))
            {
                Risk = Risk == 0 ? ScanObject.Risks.Dangerous : Risk;
            }
            else if (LocalDetectionManager.isSuspicious(ProcessManager.ProcessObjects[NetworkStat.PID].MainModule, true, false, ref Reason, ref Risk))
            {
                Risk = Risk == 0 ? ScanObject.Risks.Suspicious : Risk;
            }
            else if (ProcessManager.ProcessObjects[NetworkStat.PID].PID_CurrentDirectory.Length > 0 && ProcessManager.ProcessObjects[NetworkStat.PID].MainModule.FilePath.Contains(ProcessManager.ProcessObjects[NetworkStat.PID].PID_CurrentDirectory))
            {
                Risk = Risk == 0 ? ScanObject.Risks.Suspicious : Risk;
            }
            else if (DirectoryUtils.CheckDirectoryPath(ProcessManager.ProcessObjects[NetworkStat.PID].MainModule))
            {
                Risk = ScanObject.Risks.Undefined;
            }

            // Host name rules are consulted only when no earlier check set a risk and a remote
            // name is known. A nonzero rule result replaces Undefined.
            if (Risk == ScanObject.Risks.Undefined)
            {
                if (Remote.Length > 0)
                {
                    ScanObject.Risks HostNameRules = HostNameRuleManager.CheckHostName(Remote, true);

                    if (HostNameRules != 0)
                    {
                        Risk = HostNameRules;
                    }
                }
            }

            oListViewItem.SubItems.Add(Risk.ToString());
            // The risk column stores the enum's integer value as a string in Tag, beside its name
            // as the text.
            oListViewItem.SubItems[3].Tag = ((int)Risk).ToString();

                string lvSubItemsXmlForToolTip = "";

            // The tooltip is assembled from ColorTable markup fragments. The "-IP:PORT-" marker
            // stands in for a host name that is not resolved yet, and InsertInformations searches
            // for that exact text.
            lvSubItemsXmlForToolTip = lvSubItemsXmlForToolTip + ColorTable.lvSubItems_ColumnTag_Next + ColorTable.HTMLFaceOnWhiteLight + ColorTable.lvSubItems_ColumnTag_Middle + ColorTable.Target_Remote + ColorTable.lvSubItems_ColumnTag_Begin + (Remote.Length > 0 ? Remote + rsProtectBase.HostNameSeparator() : "-IP:PORT-") + NetworkStat.Remote.Address.ToString() + ColorTable.lvSubItems_ColumnTag_End;

            lvSubItemsXmlForToolTip = lvSubItemsXmlForToolTip + ColorTable.lvSubItems_ColumnTag_Same + ColorTable.HTMLFaceOnWhiteLight + ColorTable.lvSubItems_ColumnTag_Middle + ColorTable.Target_Port + ColorTable.lvSubItems_ColumnTag_Begin + NetworkStat.Remote.Port.ToString() + ColorTable.lvSubItems_ColumnTag_End;

            if (ProcessManager.ProcessObjects[NetworkStat.PID].MainModule.FileCompany.Length > 0)
            {
                lvSubItemsXmlForToolTip = lvSubItemsXmlForToolTip + ColorTable.lvSubItems_ColumnTag_Separator + ColorTable.HTMLFaceOnWhiteLight + ColorTable.lvSubItems_ColumnTag_Middle + ColorTable.Target_Condition + ColorTable.lvSubItems_ColumnTag_Begin + ProcessManager.ProcessObjects[NetworkStat.PID].MainModule.FileCompany + ColorTable.lvSubItems_ColumnTag_End;
            }

            // The publisher is used only when the company is empty, so at most one condition entry
            // appears.
            if (ProcessManager.ProcessObjects[NetworkStat.PID].MainModule.FileCompany.Length == 0 && ProcessManager.ProcessObjects[NetworkStat.PID].MainModule.FilePublisher.Length > 0)
            {
                lvSubItemsXmlForToolTip = lvSubItemsXmlForToolTip + ColorTable.lvSubItems_ColumnTag_Separator + ColorTable.HTMLFaceOnWhiteLight + ColorTable.lvSubItems_ColumnTag_Middle + ColorTable.Target_Condition + ColorTable.lvSubItems_ColumnTag_Begin + ProcessManager.ProcessObjects[NetworkStat.PID].MainModule.FilePublisher + (ProcessManager.ProcessObjects[NetworkStat.PID].MainModule.WFPProtected ? "" : ColorTable.BracketOpen + ColorTable.Protected + ColorTable.BracketClose) + ColorTable.lvSubItems_ColumnTag_End;
            }

            lvSubItemsXmlForToolTip = lvSubItemsXmlForToolTip + ColorTable.lvSubItems_ColumnTag_Next + ColorTable.HTMLFaceOnWhiteLight + ColorTable.lvSubItems_ColumnTag_Middle + ColorTable.Target_Path + ColorTable.lvSubItems_ColumnTag_Begin + ProcessManager.ProcessObjects[NetworkStat.PID].MainModule.FilePath.ToLower() + ColorTable.lvSubItems_ColumnTag_End;

            if (ProcessManager.ProcessObjects[NetworkStat.PID].MainModuleHost != null)
            {
                lvSubItemsXmlForToolTip = lvSubItemsXmlForToolTip + ColorTable.lvSubItems_ColumnTag_Next + ColorTable.HTMLFaceOnWhiteLight + ColorTable.lvSubItems_ColumnTag_Host + ProcessManager.ProcessObjects[NetworkStat.PID].MainModuleHost.FilePath.ToLower() + ColorTable.lvSubItems_ColumnTag_End;
            }

            lvSubItemsXmlForToolTip = lvSubItemsXmlForToolTip + ColorTable.lvSubItems_ColumnTag_Next + ColorTable.HTMLFaceOnWhiteLight + ColorTable.lvSubItems_ColumnTag_Middle + ColorTable.Target_StartTime + ColorTable.lvSubItems_ColumnTag_Begin + ProcessManager.ProcessObjects[NetworkStat.PID].PID_StartTime.ToString() + ColorTable.lvSubItems_ColumnTag_End;

            if (ProcessManager.ProcessObjects[NetworkStat.PID].PID_WindowTitle.Length > 0)
            {
                lvSubItemsXmlForToolTip = lvSubItemsXmlForToolTip + ColorTable.lvSubItems_ColumnTag_Next + ColorTable.HTMLFaceOnWhiteLight + ColorTable.lvSubItems_ColumnTag_Middle + ColorTable.Target_WindowTitle + ColorTable.lvSubItems_ColumnTag_Begin + ProcessManager.ProcessObjects[NetworkStat.PID].PID_WindowTitle.TrimExact(200).TrimExact(100, "...") + ColorTable.lvSubItems_ColumnTag_End;

            }

            oListViewItem.ToolTipText = lvSubItemsXmlForToolTip;

            // The row is built on the calling thread, and only the add or update is marshalled to
            // the list view's thread. For an existing key, the image key, columns 1 to 3 and the
            // tooltip are copied; the label text and Tags are kept.
            listViewItems.InvokeIfRequired(delegate
            {
                if (!listViewItems.Items.ContainsKey(oListViewItem.Name))
                {
                    listViewItems.Items.Add(oListViewItem);
                }
                else
                {
                    listViewItems.Items[oListViewItem.Name].ImageKey = oListViewItem.ImageKey;
                    listViewItems.Items[oListViewItem.Name].SubItems[1].Text = oListViewItem.SubItems[1].Text;
                    listViewItems.Items[oListViewItem.Name].SubItems[2].Text = oListViewItem.SubItems[2].Text;
                    listViewItems.Items[oListViewItem.Name].SubItems[3].Text = oListViewItem.SubItems[3].Text;
                    listViewItems.Items[oListViewItem.Name].ToolTipText = oListViewItem.ToolTipText;
                }
            });
        }
        catch (Exception E)
        {
            // Failures are logged with the InsertListViewItem context, and the row is simply not
            // added.
            rsProtectBase.WriteException(ColorTable.Category_RssError, rsProtectBase.ErrorOrigin, rsProtectBase.ErrorContext_InsertListViewItem(), rsProtectBase.ErrorDetails(), E);
        }
    }

        #region rsUI.Features.ctlFeature_Applications_Network - Methods - events

        #region eventHandler.Invoked

    /// <summary>
    /// Removes the row with the given key if present, and logs failures. It does not marshal to the
    /// UI thread itself, unlike InsertListViewItem.
    /// </summary>
    private void TryRemove(string listViewItemname)
    {
        try
        {
            if (listViewItems.Items.ContainsKey(listViewItemname))
            {
                listViewItems.Items.RemoveByKey(listViewItemname);
            }
        }
        catch (Exception E)
        {
            rsProtectBase.WriteException(ColorTable.Category_RssError, rsProtectBase.ErrorOrigin, rsProtectBase.ErrorContext_TryRemove(), rsProtectBase.ErrorDetails(), E);
        }
    }

    /// <summary>
    /// Updates a row that InsertListViewItem already added, using the same PID and port key and the
    /// same filters. A missing row is ignored. Host name and risk are updated in separate try
    /// blocks, so a failure in one does not stop the other.
    /// </summary>
    private void InsertInformations(NetworkStackUtils.TCPConnectionRow NetworkStat, ScanObject.Risks Risk)
    {
        try
        {
            if (NetworkStat.PID == 0)
            {
                return;
            }

            if (NetworkStat.PID == IProcess.ID)
            {
                return;
            }

            string ListViewItemname = NetworkStat.PID.ToString() + ColorTable.Splitter + NetworkStat.Local.Port.ToString();

            if (!listViewItems.Items.ContainsKey(ListViewItemname))
            {
                return;
            }

            ListViewItem oListViewItem = (ListViewItem)listViewItems.Items[ListViewItemname];

            if (oListViewItem != null)
            {
                try
                {
                    // Acts only when this row is waiting for a name and HostNames now holds an
                    // entry for the remote address. The key is removed from HostNamesWaiting under
                    // locker_HostNamesWaiting, so the update happens once.
                    if (HostNamesWaiting.Contains(ListViewItemname) && HostNames.ContainsKey(NetworkStat.Remote.Address.ToString()))
                    {
                        lock (locker_HostNamesWaiting)
                        {
                            HostNamesWaiting.Remove(ListViewItemname);
                        }

                        string Remote = GetHostName(NetworkStat.Remote.Address.ToString());

                        if (Remote.Length > 0)
                        {
                            // Once a name is resolved the third column shows only that name,
                            // without the bracketed address and port.
                            oListViewItem.SubItems[2].Text = Remote;
                            // Replaces the tooltip placeholder with the resolved name and
                            // separator, leaving the address that follows it intact.
                            oListViewItem.ToolTipText = oListViewItem.ToolTipText.Replace("-IP:PORT-", Remote + rsProtectBase.HostNameSeparator());
                        }
                    }
                }

                catch
                {
                }

                // A new risk is written only when it is nonzero and the stored Tag is an int of
                // zero or less. This keeps an existing positive risk from being overwritten.
                try
                {
                    if (((int)Risk != 0) && (((oListViewItem.SubItems[3].Tag is int)) == true))
                    {
                        if ((int)oListViewItem.SubItems[3].Tag <= 0)
                        {
                            oListViewItem.SubItems[3].Text = Risk.ToString();
                            oListViewItem.SubItems[3].Tag = ((int)Risk).ToString();
                        }
                    }
                }
                catch
                {
                }
            }
        }
        catch (Exception E)
        {
            rsProtectBase.WriteException(ColorTable.Category_RssError, rsProtectBase.ErrorOrigin, rsProtectBase.ErrorContext_InsertInformations(), rsProtectBase.ErrorDetails(), E);
        }
    }

    /// <summary>
    /// Owner-draw handler that paints only while the list view reports it is inside WM_PAINT. Any
    /// drawing exception is swallowed, so a paint failure does not propagate.
    /// </summary>
    private void listViewItems_DrawListViewItems(object sender, DrawListViewItemEventArgs e)
    {
        try
        {
            if (listViewItems.isInWmPaintEvent)
            {
                // Selected rows get a solid fill in the list's selection color. The brush is
                // disposed in finally, even if the fill throws.
                if ((e.State & ListViewItemStates.Selected) != 0)
                {
                    SolidBrush gripBrush = new SolidBrush(ColorTable.ColorListSelectionDefault);
                    try
                    {
                        e.Graphics.FillRectangle(gripBrush, e.Bounds);
                    }
                    finally
                    {
                        if (gripBrush != null)
                            ((IDisposable)gripBrush).Dispose();
                    }
                }

                Pen pen = new Pen(ColorTable.ColorListBorder, 1.0f);
                try
                {
                    // Draws a one-pixel separator along the row's bottom edge at Y + Height - 1.
                    // For a row at Y 40 with height 20, the line is at y 59.
                    e.Graphics.DrawLine(pen, e.Bounds.X, e.Bounds.Y + e.Bounds.Height - 1, e.Bounds.Width, e.Bounds.Y + e.Bounds.Height - 1);
                }
                finally
                {
                    if (pen != null)
                        ((IDisposable)pen).Dispose();
                }
            }
        }
        catch
        {
        }
    }

        #endregion

        #endregion

        #endregion
    }

    #endregion

}
