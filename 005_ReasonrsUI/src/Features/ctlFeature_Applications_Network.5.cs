/*
 * Adds to the network-connections user control a set of small static wrappers, two per-task state
 * classes and three delegate types for the TCP list. Each wrapper takes its target as a plain
 * object, casts it to a Windows Forms or custom control type, and then sets one property, attaches
 * one handler or calls one method. A wrong target type fails at the cast with
 * InvalidCastException. AddListViewItemState carries one prepared row into the owner's
 * listViewItems. ResolveHostNamesState resolves a batch of host strings, records each result in
 * the owner's HostNames under a static lock, and then clears finished entries from
 * FetchingHostNames under a second static lock.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Timers;
using System.Windows.Forms;

namespace Reason.rsUI.Features
{
    public partial class ctlFeature_Applications_Network : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Delegate shape for removing one TCP row from the list, identified by its string key.
        /// </summary>
        internal delegate void DelegateRemoveListTCP(string key);
        /// <summary>
        /// Delegate shape for adding or refreshing a list row from one connection row together with
        /// the risk level computed for its remote host.
        /// </summary>
        internal delegate void DelegateUpdateListTCP(Reason.rsEngine.Utilities.NetworkStackUtils.TCPConnectionRow TCPConnectionRow, Reason.rsEngine.ScanObject.Risks riskHost);
        /// <summary>
        /// Delegate shape for re-sorting the list by a column index in a given SortOrder.
        /// </summary>
        internal delegate void DelegateSortList(int Column, SortOrder Order);
        /// <summary>
        /// Turns multi-row selection on or off; with false, selecting a row replaces any earlier
        /// selection.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetListViewMultiSelect(object a, bool c)
        {
            ((ListView)a).MultiSelect = c;
        }

        /// <summary>
        /// With OwnerDraw true the ListView paints nothing itself, so it must be paired with the
        /// DrawItem and DrawSubItem handlers attached by the wrappers further down.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetListViewOwnerDraw(object a, bool c)
        {
            ((ListView)a).OwnerDraw = c;
        }

        /// <summary>
        /// Casts to the custom Reason.rsUICtls ListView, not the Windows Forms one, so a plain
        /// System.Windows.Forms.ListView fails the cast here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetListViewSelectionColor(object a, System.Drawing.Color c)
        {
            ((Reason.rsUICtls.BaseControls.ListView)a).SelectionColor = c;
        }

        /// <summary>
        /// Also needs the custom ListView type; the int is passed to ShowCustomTooltipsXOffset
        /// unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetListViewTooltipsXOffset(object a, int c)
        {
            ((Reason.rsUICtls.BaseControls.ListView)a).ShowCustomTooltipsXOffset = c;
        }

        /// <summary>
        /// Turns grouping of rows by their ListViewGroup on or off for the cast ListView.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetListViewShowGroups(object a, bool c)
        {
            ((ListView)a).ShowGroups = c;
        }

        /// <summary>
        /// A null c is allowed by the cast and clears the small image list.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetListViewSmallImageList(object a, object c)
        {
            ((ListView)a).SmallImageList = (ImageList)c;
        }

        /// <summary>
        /// Sets UseCompatibleStateImageBehavior on the cast ListView.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetListViewCompatibleStateImageBehavior(object a, bool c)
        {
            ((ListView)a).UseCompatibleStateImageBehavior = c;
        }

        /// <summary>
        /// View picks the layout, for example Details for rows with columns.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetListViewView(object a, View c)
        {
            ((ListView)a).View = c;
        }

        /// <summary>
        /// Handlers attached here accumulate; calling this twice with the same delegate runs it
        /// twice per item.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddListViewDrawItemHandler(object a, object c)
        {
            ((ListView)a).DrawItem += (System.Windows.Forms.DrawListViewItemEventHandler)c;
        }

        /// <summary>
        /// Counterpart of the item handler for each sub-item cell; under Details view both events
        /// fire for a row.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddListViewDrawSubItemHandler(object a, object c)
        {
            ((ListView)a).DrawSubItem += (System.Windows.Forms.DrawListViewSubItemEventHandler)c;
        }

        /// <summary>
        /// Works on any Control, not only ListView, since it casts to the Control base type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddMouseDoubleClickHandler(object a, object c)
        {
            ((System.Windows.Forms.Control)a).MouseDoubleClick += (System.Windows.Forms.MouseEventHandler)c;
        }

        /// <summary>
        /// Sets the foreground colour of the cast ToolStrip.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetToolStripForeColor(object a, System.Drawing.Color c)
        {
            ((ToolStrip)a).ForeColor = c;
        }

        /// <summary>
        /// Gives back the live item collection typed as object, so the caller can pass it to
        /// AddToolStripItemRange.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetToolStripItems(object a)
        {
            return ((ToolStrip)a).Items;
        }

        /// <summary>
        /// c must be a ToolStripItem array; the items are added in array order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddToolStripItemRange(object a, object c)
        {
            ((ToolStripItemCollection)a).AddRange((ToolStripItem[])c);
        }

        /// <summary>
        /// Setting ShowImageMargin to false hides the left icon column of a drop-down menu.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetShowImageMargin(object a, bool c)
        {
            ((ToolStripDropDownMenu)a).ShowImageMargin = c;
        }

        /// <summary>
        /// Sets the Name of any ToolStripItem; c must be a string or null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetToolStripItemName(object a, object c)
        {
            ((ToolStripItem)a).Name = (string)c;
        }

        /// <summary>
        /// Sets the Size of the cast ToolStripItem.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetToolStripItemSize(object a, System.Drawing.Size c)
        {
            ((ToolStripItem)a).Size = c;
        }

        /// <summary>
        /// Click handlers accumulate in the same way as the ListView handlers above.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddToolStripItemClickHandler(object a, object c)
        {
            ((ToolStripItem)a).Click += (System.EventHandler)c;
        }

        /// <summary>
        /// Sets how many bits per pixel the ImageList keeps for its images.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetImageListColorDepth(object a, System.Windows.Forms.ColorDepth c)
        {
            ((ImageList)a).ColorDepth = c;
        }

        /// <summary>
        /// Sets the pixel size the ImageList uses for every image it holds.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetImageListImageSize(object a, System.Drawing.Size c)
        {
            ((ImageList)a).ImageSize = c;
        }

        /// <summary>
        /// Pixels of this colour are treated as transparent when the images are drawn.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetImageListTransparentColor(object a, System.Drawing.Color c)
        {
            ((ImageList)a).TransparentColor = c;
        }

        /// <summary>
        /// Sets HighQuality on the custom PushGraph control.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetPushGraphHighQuality(object a, bool c)
        {
            ((Reason.rsUICtls.BaseControls.PushGraph)a).HighQuality = c;
        }

        /// <summary>
        /// A ushort, so the interval is limited to 0 through 65535.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetPushGraphLineInterval(object a, ushort c)
        {
            ((Reason.rsUICtls.BaseControls.PushGraph)a).LineInterval = c;
        }

        /// <summary>
        /// c is cast to string before it is assigned to MaxLabel.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetPushGraphMaxLabel(object a, object c)
        {
            ((Reason.rsUICtls.BaseControls.PushGraph)a).MaxLabel = (string)c;
        }

        /// <summary>
        /// Sets MaxPeekMagnitude on the PushGraph.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetPushGraphMaxPeekMagnitude(object a, int c)
        {
            ((Reason.rsUICtls.BaseControls.PushGraph)a).MaxPeekMagnitude = c;
        }

        /// <summary>
        /// Sets MinLabel on the PushGraph; c is cast to string, as for MaxLabel.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetPushGraphMinLabel(object a, object c)
        {
            ((Reason.rsUICtls.BaseControls.PushGraph)a).MinLabel = (string)c;
        }

        /// <summary>
        /// Fixed colour, typically fed to SetPushGraphTextColor.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Color GetYellowColor()
        {
            return System.Drawing.Color.Yellow;
        }

        /// <summary>
        /// Sets the text colour on the cast PushGraph.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetPushGraphTextColor(object a, System.Drawing.Color c)
        {
            ((Reason.rsUICtls.BaseControls.PushGraph)a).TextColor = c;
        }

        /// <summary>
        /// Returns the resource object from YTfS76JBhT typed as object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetPrimaryResource()
        {
            return Properties.Resources.YTfS76JBhT();
        }

        /// <summary>
        /// Fixed black colour value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Color GetBlackColor()
        {
            return System.Drawing.Color.Black;
        }

        /// <summary>
        /// Returns the resource object from Xn9SFyPY0w typed as object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSecondaryResource()
        {
            return Properties.Resources.Xn9SFyPY0w();
        }

        /// <summary>
        /// UserControl derives from ContainerControl, so the control itself is a valid target.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetAutoScaleMode(object a, System.Windows.Forms.AutoScaleMode c)
        {
            ((System.Windows.Forms.ContainerControl)a).AutoScaleMode = c;
        }

        /// <summary>
        /// Returns the live child collection of the cast Control, typed as object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetControls(object a)
        {
            return ((System.Windows.Forms.Control)a).Controls;
        }

        /// <summary>
        /// Sets the Name of any Control; c must be a string or null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlName(object a, object c)
        {
            ((System.Windows.Forms.Control)a).Name = (string)c;
        }

        /// <summary>
        /// Sets the Size of any Control.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlSize(object a, System.Drawing.Size c)
        {
            ((System.Windows.Forms.Control)a).Size = c;
        }

        /// <summary>
        /// The cast requires a UserControl, so a plain Control target fails here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddLoadHandler(object a, object c)
        {
            ((System.Windows.Forms.UserControl)a).Load += (System.EventHandler)c;
        }

        /// <summary>
        /// The bool is passed to ResumeLayout as its performLayout argument; true lays out the
        /// control at once.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ResumeControlLayout(object a, bool c)
        {
            ((System.Windows.Forms.Control)a).ResumeLayout(c);
        }

        /// <summary>
        /// Forces a layout pass now, after layout has been resumed without one.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void PerformControlLayout(object a)
        {
            ((System.Windows.Forms.Control)a).PerformLayout();
        }

        /// <summary>
        /// Ends the ISupportInitialize batch begun for a component, so its deferred settings take
        /// effect.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void EndControlInit(object a)
        {
            ((System.ComponentModel.ISupportInitialize)a).EndInit();
        }

        /// <summary>
        /// Same call as ResumeControlLayout, also used for containers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ResumeContainerLayout(object a, bool c)
        {
            ((System.Windows.Forms.Control)a).ResumeLayout(c);
        }

        /// <summary>
        /// Ordinal, case-sensitive comparison; a null first argument throws NullReferenceException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool StringsEqual(object a, object c)
        {
            return ((string)a).Equals((string)c);
        }

        /// <summary>
        /// Calls updateScrollBar on the custom VScrollBar.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void UpdateScrollBar(object a)
        {
            ((Reason.rsUICtls.BaseControls.VScrollBar)a).updateScrollBar();
        }

        private sealed partial class AddListViewItemState
        {
            /// <summary>
            /// The prepared row to add; it must be set before AddItem runs.
            /// </summary>
            public System.Windows.Forms.ListViewItem oListViewItem;
            /// <summary>
            /// Control whose listViewItems receives the row; it must be set before AddItem runs.
            /// </summary>
            public ctlFeature_Applications_Network owner;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public AddListViewItemState()
            {
                InitializeRuntime();
                TsWMGqBPNNfJqyyYRyMJ(this);
            }

            /// <summary>The obfuscated call of the object base constructor (C# has already run it).</summary>
            private static void TsWMGqBPNNfJqyyYRyMJ(object a) { }

            /// <summary>
            /// Adds oListViewItem to owner.listViewItems and discards the returned item.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void AddItem()
            {
                AddListViewItem(GetListViewItems(owner.listViewItems), oListViewItem);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void InitializeRuntime()
            {
                LOES243EbYKmKmg9PG.GnrIWmdSCJyrvlrpKd.HnXAvMOz1C6t9();
            }

            /// <summary>
            /// Returns the ListView's item collection as object for AddListViewItem.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetListViewItems(object a)
            {
                return ((System.Windows.Forms.ListView)a).Items;
            }

            /// <summary>
            /// Casts the collection and the item back, then appends the item at the end.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object AddListViewItem(object a, object c)
            {
                return ((System.Windows.Forms.ListView.ListViewItemCollection)a).Add((System.Windows.Forms.ListViewItem)c);
            }
        }

        private sealed partial class ResolveHostNamesState
        {
            /// <summary>
            /// Control whose HostNames and FetchingHostNames this task updates.
            /// </summary>
            public ctlFeature_Applications_Network owner;
            /// <summary>
            /// Host strings to resolve, walked once in list order.
            /// </summary>
            public System.Collections.Generic.List<string> hosts;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public ResolveHostNamesState()
            {
                InitializeRuntime();
                J842eWBPpybaqMpS96pG(this);
            }

            /// <summary>The obfuscated call of the object base constructor (C# has already run it).</summary>
            private static void J842eWBPpybaqMpS96pG(object a) { }

            /// <summary>
            /// The one object parameter is never read, so the method fits a delegate shape that
            /// takes a single state object, such as WaitCallback.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void ResolveHostNames(object ignoredState)
            {
                // Any exception ends the whole batch. Hosts after the failing one stay unresolved,
                // and the FetchingHostNames cleanup below is skipped.
                try
                {
                    string hostName;
                    foreach (string host in hosts)
                    {
                        // A host already in HostNames is not looked up again, so each address
                        // costs at most one lookup.
                        if (!owner.HostNames.ContainsKey(host))
                        {
                            // The lookup returns a name, or the input itself when no distinct name
                            // is found.
                            hostName = (string)GetHostName(host);
                            if (StringsEqual(hostName, host))
                            {
                                // The empty string records that this host was tried without
                                // getting a distinct name.
                                hostName = "";
                            }
                            object hostNamesLock;
                            // locker_HostNames is a static field of the outer class, so the lock
                            // is shared by every instance of the control.
                            EnterLock(hostNamesLock = ctlFeature_Applications_Network.locker_HostNames);
                            try
                            {
                                // Dictionary Add throws ArgumentException if the key is already
                                // present, which the catch below would log.
                                owner.HostNames.Add(host, hostName);
                            }
                            finally
                            {
                                // Released in finally, so a failed Add still frees the lock.
                                ExitLock(hostNamesLock);
                            }
                            // Stores the same result in ObjectCache under a fixed prefix string
                            // followed by the host.
                            CacheObject(ConcatStrings(GetString(167632), host), hostName);
                        }
                    }
                    {
                        object fetchingLock;
                        // A second static lock guards FetchingHostNames on its own.
                        EnterLock(fetchingLock = ctlFeature_Applications_Network.locker_FetchingHostNames);
                        try
                        {
                            // Iterates HostNames but changes only FetchingHostNames, so the
                            // enumeration is not disturbed. It clears every key now in HostNames,
                            // including keys added by other tasks.
                            foreach (string key in owner.HostNames.Keys)
                            {
                                if (owner.FetchingHostNames.Contains(key))
                                {
                                    // Once removed from FetchingHostNames, the host is no longer
                                    // marked as being fetched.
                                    owner.FetchingHostNames.Remove(key);
                                }
                            }
                        }
                        finally
                        {
                            ExitLock(fetchingLock);
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    // Reports the failure through LogManager.logError with four strings looked up
                    // by number and the exception.
                    LogError(GetString(86), GetString(166114), GetString(167680), GetString(173032), ex);
                }
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void InitializeRuntime()
            {
                LOES243EbYKmKmg9PG.GnrIWmdSCJyrvlrpKd.HnXAvMOz1C6t9();
            }

            /// <summary>
            /// Passes the host string to NetUtils.getHostName and returns the result as object.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetHostName(object a)
            {
                return Reason.rsEngine.Utilities.NetUtils.getHostName((string)a);
            }

            /// <summary>
            /// Ordinal comparison; it throws NullReferenceException when the lookup result is null.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static bool StringsEqual(object a, object c)
            {
                return ((string)a).Equals((string)c);
            }

            /// <summary>
            /// Monitor.Enter blocks until the lock is free; every call must be matched by ExitLock
            /// on the same object.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void EnterLock(object a)
            {
                System.Threading.Monitor.Enter(a);
            }

            /// <summary>
            /// Monitor.Exit throws SynchronizationLockException if the calling thread does not hold
            /// the lock.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void ExitLock(object a)
            {
                System.Threading.Monitor.Exit(a);
            }

            /// <summary>
            /// Fetches a string from a table by its integer id and returns it as object.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetString(int a)
            {
                return PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.MY5Ftdox5e(a);
            }

            /// <summary>
            /// string.Concat treats a null part as empty.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object ConcatStrings(object a, object c)
            {
                return string.Concat((string)a, (string)c);
            }

            /// <summary>
            /// Hands the key and value to ObjectCache.AddObject.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void CacheObject(object a, object c)
            {
                ObjectCache.AddObject(a, c);
            }

            /// <summary>
            /// The five arguments are cast back, four to string and the last to Exception, before
            /// logError is called.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void LogError(object a, object c, object e, object f, object k)
            {
                Reason.rsEngine.LogManager.logError((string)a, (string)c, (string)e, (string)f, (System.Exception)k);
            }
        }
    }
}
