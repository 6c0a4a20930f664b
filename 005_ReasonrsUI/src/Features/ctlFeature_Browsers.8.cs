/*
 * Removes the checked rows of the browser page and cleans up afterwards, and it runs away from the
 * UI thread because every control change goes through Invoke. For each row, mn first has the
 * program's protection ignore the selected browser's settings location. It then picks a
 * browser-specific removal by the row's BrowserObject type, queues an event log, adds a history
 * record and sets the shared flags. Add-on rows are quarantined for any browser. After each row,
 * the row is taken out of the list view and the progress bar advances. When all rows are done, the
 * search provider may be reset, the page's controls are restored, a tray notice is shown and the
 * rows are reloaded.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Serialization;
using Reason.rsEngine;
using Reason.rsUI.Managers;
using Reason.rsEngine.Utilities;
using static Reason.rsEngine.Utilities.WebBrowserUtils;
using static Reason.rsEngine.Utilities.WebBrowserUtils.InternetExplorer;
using static Reason.rsEngine.Utilities.WebBrowserUtils.Firefox;
using static Reason.rsEngine.Utilities.WebBrowserUtils.Chrome;
using static Reason.rsEngine.Utilities.WebBrowserUtils.MicrosoftEdge;
using static Reason.rsUtils.EventLogManager;
using System.Threading;
using Reason.rsUICtls.BaseControls;

namespace Reason.rsUI.Features
{
    public partial class ctlFeature_Browsers : System.Windows.Forms.UserControl
    {
        private sealed partial class ay
        {

            /// <summary>The page the removal runs for, and the search provider a reset leaves (None: no reset).</summary>
            internal ctlFeature_Browsers owner;
            internal Reason.rsUI.Managers.BrowserManager.ResetBrowserProviders resetBrowserProvider;
            /// <summary>
            /// Returns the same instance, so this.mm.owner and this.owner name the same page and
            /// the same fields.
            /// </summary>
            internal ay mm { get { return this; } }
            /// <summary>The checked rows to remove.</summary>
            internal List<System.Windows.Forms.ListViewItem> ListViewItems = new List<System.Windows.Forms.ListViewItem>();
            /// <summary>
            /// Raised once per row that RemoveFromList takes out of the view, and used only for the
            /// tray message count.
            /// </summary>
            internal int count;
            /// <summary>
            /// Set once a matching row is handled; new-tab rows in Firefox and Chrome also set
            /// removedsearch, not removedhomepage.
            /// </summary>
            internal bool removedhomepage, removedsearch;

            // What the program's own protection ignores while a browser's settings are changed.
            private const string InternetExplorerKey = @"HKCU\Software\Microsoft\Internet Explorer\Main", EdgeKey = @"HKLM\SOFTWARE\Policies\Microsoft\Edge";
            /// <summary>
            /// Both paths are computed again on each read, so every row in that browser's branch
            /// looks the location up afresh.
            /// </summary>
            private static string ChromeKey { get { return Chrome.pathGoogleChromeUserData(); } }
            private static string FirefoxKey { get { return Firefox.TryGetMainProfilePath(); } }

            /// <summary>Has the protection ignore the location for a minute while it is changed here.</summary>
            private static void SuspendShellMonitoring(string location, bool suspend, bool notify)
            {
                // Does nothing when suspend is false or the location is null or empty; notify
                // plays no part here.
                if (suspend && !string.IsNullOrEmpty(location)) ProtectionManager.addIgnoreDetection(location, 60);
            }

            /// <summary>
            /// With inProfile the file name is joined to Firefox's main profile folder, so
            /// "prefs.js" becomes that folder plus "prefs.js"; otherwise the file is used as given.
            /// </summary>
            private static void SuspendShellMonitoring_Firefox(string file, bool suspend, bool inProfile, bool notify) =>
                SuspendShellMonitoring(inProfile ? System.IO.Path.Combine(Firefox.TryGetMainProfilePath(), file) : file, suspend, notify);

            /// <summary>
            /// Short log form: source "BrowserRemoval", the item, the selected browser's name, the
            /// action and two empty strings, in that order.
            /// </summary>
            private void AddLog(string action, string item) =>
                addQueuedEventLog(new EventLog("BrowserRemoval", item, owner.SelectedWebBrowser.ToString(), action, "", ""));

            /// <summary>
            /// Full log form, passed straight through with the arguments reordered; add-on removals
            /// use it with the browser name plus "_A" as source and all seven counters zero.
            /// </summary>
            private void AddLog(string name, string data, string source, int c1, int c2, int c3, int c4, int c5, int c6, int c7, string started, string ended) =>
                addQueuedEventLog(new EventLog(source, name, data, started, c1, c2, c3, c4, c5, c6, c7, ended));

            /// <summary>
            /// Wraps the three data strings in a HistoryObject of the given type and hands it to
            /// HistoryManager.
            /// </summary>
            private void AddToHistory(HistoryManager.HistoryObject.HistoryTypes type, string data1, string data2, string data3) =>
                HistoryManager.AddHistory(new HistoryManager.HistoryObject(type, data1, data2, data3));

            /// <summary>The progress over the rows to remove.</summary>
            internal sealed class RemovalState
            {
                /// <summary>
                /// Both are set to the same instance by mn.
                /// </summary>
                internal ay Owner, Parent;
                /// <summary>
                /// Number of rows finished so far, and it starts at 0.
                /// </summary>
                internal int item;
                /// <summary>
                /// Pre-increments item and gives item*100/rows in integer math, capped at 100, with
                /// the divisor at least 1. For 3 rows the bar reads 33, 66 and then 100. It touches
                /// the progress bar, so it must run on the UI thread, which is why mn calls it
                /// through Invoke.
                /// </summary>
                internal void UpdateProgress() => Owner.owner.progressBar.Value = Math.Min(100, ++item * 100 / Math.Max(1, Owner.ListViewItems.Count));
            }

            /// <summary>One row being removed.</summary>
            internal sealed class RemovalItem
            {
                /// <summary>
                /// Shared with every other row, so the progress keeps adding up over the whole run.
                /// </summary>
                internal RemovalState State;
                internal ay Owner, Parent;
                internal System.Windows.Forms.ListViewItem oListViewItem;
                /// <summary>
                /// Removes the row from the control's Items, not from ListViewItems, so the
                /// enumerator in mn stays valid. Because Invoke waits for it to finish, count is
                /// complete when the notification reads it.
                /// </summary>
                internal void RemoveFromList() { Owner.owner.listViewItems.Items.Remove(oListViewItem); Owner.count++; }
            }
            // Methods
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void mn(object ignoredState)
            {
                // These delegates are built on first use and then reused; each wraps a UI change
                // that must be run through Invoke.
                MethodInvoker on = null;
                MethodInvoker or = null;
                MethodInvoker add = null, adw = null, adx = null;
                // The outer finally clears the busy flags whatever happens. The inner catch logs
                // any error from the flow, so no exception leaves mn.
                try
                {
                    try
                    {
                        string item;
                        Reason.rsEngine.Utilities.WebBrowserUtils.InternetExplorer.SearchScope data;
                        string homepageURI;
                        SearchPlugin plugin;
                        string strHomepage;
                        SearchProvider provider;
                        NewTab newTab;
                        string strNewTab;
                        Reason.rsEngine.Utilities.WebBrowserUtils.MicrosoftEdge.SearchScope dataEdge;
                        Reason.rsEngine.ASEPObject asepItem;
                        MethodInvoker progress = null;
                        // A single state object for the whole run, created before the loop so the
                        // progress goes up across all rows.
                        ctlFeature_Browsers.ay.RemovalState state = new RemovalState
                        {
                            Owner = this,
                            Parent = this.mm
                        };
                        // Stays set for the whole run and is cleared only in the outer finally.
                        Program.IsWorking = true;
                        state.item = 0;
                        // Walks the rows captured before the run started; the controls are changed
                        // only through Invoke.
                        IEnumerator<System.Windows.Forms.ListViewItem> ods = this.ListViewItems.GetEnumerator();
                        try
                        {
                            while (ods.MoveNext())
                            {
                                // Reset on every row because the delegate is bound to that row's
                                // own entry.
                                MethodInvoker refreshlist = null;
                                ctlFeature_Browsers.ay.RemovalItem entry = new RemovalItem
                                {
                                    State = state,
                                    Owner = this,
                                    Parent = this.mm,
                                    oListViewItem = ods.Current
                                };
                                // A failure in one row is logged and the loop goes on to the next.
                                // That failed row is then neither removed from the view nor
                                // counted in the progress.
                                try
                                {
                                    // Adds 50 ms per row, so 20 rows take at least one second.
                                    Thread.Sleep(50);
                                    // The selected browser is read again on every row. Each branch
                                    // tells the protection to ignore its settings location before
                                    // anything is changed.
                                    if (this.mm.owner.SelectedWebBrowser == WebBrowsers.InternetExplorer)
                                    {
                                        SuspendShellMonitoring(InternetExplorerKey, true, false);
                                        // A row has only one BrowserObjectType, so at most one of
                                        // the type blocks below runs for it.
                                        if ((entry.oListViewItem.Tag != null) && (entry.oListViewItem.Tag is BrowserObject) && (((BrowserObject)entry.oListViewItem.Tag).BrowserObjectType == BrowserObject.BrowserObjectTypes.HomePages))
                                        {
                                            item = ((BrowserObject)entry.oListViewItem.Tag).BrowserObjectData.ToString();
                                            // Internet Explorer homepage removal is given the
                                            // row's data text.
                                            removehomepage_internetexplorer(item);
                                            this.AddLog("Removed homepage", item);
                                            this.AddToHistory(HistoryManager.HistoryObject.HistoryTypes.Removal_Browser, item, "", "");
                                            this.removedhomepage = true;
                                        }
                                        if ((entry.oListViewItem.Tag != null) && (entry.oListViewItem.Tag is BrowserObject) && (((BrowserObject)entry.oListViewItem.Tag).BrowserObjectType == BrowserObject.BrowserObjectTypes.SearchPages))
                                        {
                                            data = (Reason.rsEngine.Utilities.WebBrowserUtils.InternetExplorer.SearchScope)((BrowserObject)entry.oListViewItem.Tag).BrowserObjectData;
                                            // Internet Explorer search removal goes by the scope's
                                            // ID, while the log and history record its URL.
                                            removesearch_internetexplorer(data.ID);
                                            this.AddLog("Removed search", data.URL);
                                            this.AddToHistory(HistoryManager.HistoryObject.HistoryTypes.Removal_Browser, data.URL, "", "");
                                            this.removedsearch = true;
                                        }
                                    }
                                    else if (this.mm.owner.SelectedWebBrowser == WebBrowsers.Mozilla_Firefox)
                                    {
                                        SuspendShellMonitoring(FirefoxKey, true, false);
                                        if ((entry.oListViewItem.Tag != null) && (entry.oListViewItem.Tag is BrowserObject) && (((BrowserObject)entry.oListViewItem.Tag).BrowserObjectType == BrowserObject.BrowserObjectTypes.HomePages))
                                        {
                                            homepageURI = ((BrowserObject)entry.oListViewItem.Tag).BrowserObjectData.ToString();
                                            // Firefox homepage removal takes no argument; the
                                            // row's text is used only for the log and history.
                                            removehomepage_firefox();
                                            this.AddLog("Removed homepage", homepageURI);
                                            this.AddToHistory(HistoryManager.HistoryObject.HistoryTypes.Removal_Browser, homepageURI, "", "");
                                            this.removedhomepage = true;
                                        }
                                        if ((entry.oListViewItem.Tag != null) && (entry.oListViewItem.Tag is BrowserObject) && (((BrowserObject)entry.oListViewItem.Tag).BrowserObjectType == BrowserObject.BrowserObjectTypes.SearchPages))
                                        {
                                            plugin = (SearchPlugin)((BrowserObject)entry.oListViewItem.Tag).BrowserObjectData;
                                            // The whole search plugin is passed, and its
                                            // SearchForm is what gets recorded.
                                            removesearch_firefox(plugin);
                                            this.AddLog("Removed search", plugin.SearchForm);
                                            this.AddToHistory(HistoryManager.HistoryObject.HistoryTypes.Removal_Browser, plugin.SearchForm, "", "");
                                            this.removedsearch = true;
                                        }
                                        if ((entry.oListViewItem.Tag != null) && (entry.oListViewItem.Tag is BrowserObject) && (((BrowserObject)entry.oListViewItem.Tag).BrowserObjectType == BrowserObject.BrowserObjectTypes.NewTabs))
                                        {
                                            strNewTab = ((BrowserObject)entry.oListViewItem.Tag).BrowserObjectData.ToString();
                                            // Firefox new-tab removal takes no argument either,
                                            // and it sets removedsearch.
                                            removenewtab_firefox();
                                            this.AddLog("Removed newtab/startup", strNewTab);
                                            this.AddToHistory(HistoryManager.HistoryObject.HistoryTypes.Removal_Browser, strNewTab, "", "");
                                            this.removedsearch = true;
                                        }
                                    }
                                    else if (this.mm.owner.SelectedWebBrowser == WebBrowsers.Google_Chrome)
                                    {
                                        SuspendShellMonitoring(ChromeKey, true, false);
                                        if ((entry.oListViewItem.Tag != null) && (entry.oListViewItem.Tag is BrowserObject) && (((BrowserObject)entry.oListViewItem.Tag).BrowserObjectType == BrowserObject.BrowserObjectTypes.HomePages))
                                        {
                                            strHomepage = ((BrowserObject)entry.oListViewItem.Tag).BrowserObjectData.ToString();
                                            // Chrome homepage removal is given the homepage text
                                            // itself.
                                            removehomepage_chrome(strHomepage);
                                            this.AddLog("Removed homepage", strHomepage);
                                            this.AddToHistory(HistoryManager.HistoryObject.HistoryTypes.Removal_Browser, strHomepage, "", "");
                                            this.removedhomepage = true;
                                        }
                                        if ((entry.oListViewItem.Tag != null) && (entry.oListViewItem.Tag is BrowserObject) && (((BrowserObject)entry.oListViewItem.Tag).BrowserObjectType == BrowserObject.BrowserObjectTypes.SearchPages))
                                        {
                                            provider = (SearchProvider)((BrowserObject)entry.oListViewItem.Tag).BrowserObjectData;
                                            // Chrome search removal goes by the provider's search
                                            // URL, which is also what is logged.
                                            removesearch_chrome(provider.SearchURL);
                                            this.AddLog("Removed search", provider.SearchURL);
                                            this.AddToHistory(HistoryManager.HistoryObject.HistoryTypes.Removal_Browser, provider.SearchURL, "", "");
                                            this.removedsearch = true;
                                        }
                                        if ((entry.oListViewItem.Tag != null) && (entry.oListViewItem.Tag is BrowserObject) && (((BrowserObject)entry.oListViewItem.Tag).BrowserObjectType == BrowserObject.BrowserObjectTypes.NewTabs))
                                        {
                                            newTab = (NewTab)((BrowserObject)entry.oListViewItem.Tag).BrowserObjectData;
                                            // Chrome new-tab removal goes by the entry's URL.
                                            removenewtab_chrome(newTab.URL);
                                            this.AddLog("Removed newtab/startup", newTab.URL);
                                            this.AddToHistory(HistoryManager.HistoryObject.HistoryTypes.Removal_Browser, newTab.URL, "", "");
                                            this.removedsearch = true;
                                        }
                                    }
                                    else if (this.mm.owner.SelectedWebBrowser == WebBrowsers.MicrosoftEdge)
                                    {
                                        SuspendShellMonitoring(EdgeKey, true, false);
                                        // The Edge branch also has prefs.js in the Firefox main
                                        // profile ignored, besides the Edge policy key.
                                        SuspendShellMonitoring_Firefox("prefs.js", true, true, false);
                                        if ((entry.oListViewItem.Tag != null) && (entry.oListViewItem.Tag is BrowserObject) && (((BrowserObject)entry.oListViewItem.Tag).BrowserObjectType == BrowserObject.BrowserObjectTypes.HomePages))
                                        {
                                            item = ((BrowserObject)entry.oListViewItem.Tag).BrowserObjectData.ToString();
                                            // An Edge homepage row clears both the homepage and
                                            // the start page; neither call is given the row's
                                            // data.
                                            removehomepage_edge();
                                            removestartpage_edge();
                                            this.AddLog("Removed homepage", item);
                                            this.AddToHistory(HistoryManager.HistoryObject.HistoryTypes.Removal_Browser, item, "", "");
                                            this.removedhomepage = true;
                                        }
                                        if ((entry.oListViewItem.Tag != null) && (entry.oListViewItem.Tag is BrowserObject) && (((BrowserObject)entry.oListViewItem.Tag).BrowserObjectType == BrowserObject.BrowserObjectTypes.SearchPages))
                                        {
                                            dataEdge = (Reason.rsEngine.Utilities.WebBrowserUtils.MicrosoftEdge.SearchScope)((BrowserObject)entry.oListViewItem.Tag).BrowserObjectData;
                                            // Edge search removal takes no argument; the scope's
                                            // URL serves only for the log and history.
                                            removesearch_edge();
                                            this.AddLog("Removed search", dataEdge.URL);
                                            this.AddToHistory(HistoryManager.HistoryObject.HistoryTypes.Removal_Browser, dataEdge.URL, "", "");
                                            this.removedsearch = true;
                                        }
                                    }
                                    // Add-on rows are handled outside the browser branches, so
                                    // they are quarantined for any selected browser, but only when
                                    // the data is an ASEPObject.
                                    if ((entry.oListViewItem.Tag != null) && (entry.oListViewItem.Tag is BrowserObject) && (((BrowserObject)entry.oListViewItem.Tag).BrowserObjectType == BrowserObject.BrowserObjectTypes.Addons) && (((BrowserObject)entry.oListViewItem.Tag).BrowserObjectData is ASEPObject))
                                    {
                                        // A quarantine error is caught here, so the row is still
                                        // taken off the view and the progress still advances.
                                        try
                                        {
                                            asepItem = (ASEPObject)((BrowserObject)entry.oListViewItem.Tag).BrowserObjectData;
                                            // Looks up the lowercased file path among the page's
                                            // known entries. If it finds a non-empty list, every
                                            // entry for that file is quarantined one by one; two
                                            // entries sharing one file give two quarantines, two
                                            // logs and two history records. Otherwise only the
                                            // row's own object is quarantined.
                                            if (this.mm.owner.ASEPPathObjetcs.ContainsKey(asepItem.FilePath.ToLower()) && (this.mm.owner.ASEPPathObjetcs[asepItem.FilePath.ToLower()] != null) && (this.mm.owner.ASEPPathObjetcs[asepItem.FilePath.ToLower()].Count > 0))
                                            {
                                                foreach (ASEPObject pathObject in this.mm.owner.ASEPPathObjetcs[asepItem.FilePath.ToLower()])
                                                {
                                                    // Each quarantine gets a new GUID string and holds a
                                                    // single object.
                                                    ASEPQuarantine.quarantineASEP(Guid.NewGuid().ToString(), pathObject.FilePath, pathObject.ASEP, new List<ASEPObject> { pathObject }, false);
                                                    this.AddLog(pathObject.DisplayName, "", this.mm.owner.SelectedWebBrowser.ToString() + "_A", 0, 0, 0, 0, 0, 0, 0, DateTime.Now.ToString(), DateTime.Now.ToString());
                                                    this.AddToHistory(HistoryManager.HistoryObject.HistoryTypes.Removal_ASEP, pathObject.ASEP, pathObject.FilePath, "");
                                                }
                                            }
                                            else
                                            {
                                                ASEPQuarantine.quarantineASEP(Guid.NewGuid().ToString(), asepItem.FilePath, asepItem.ASEP, new List<ASEPObject> { asepItem }, false);
                                                this.AddLog(asepItem.DisplayName, "", this.mm.owner.SelectedWebBrowser.ToString() + "_A", 0, 0, 0, 0, 0, 0, 0, DateTime.Now.ToString(), DateTime.Now.ToString());
                                                this.AddToHistory(HistoryManager.HistoryObject.HistoryTypes.Removal_ASEP, asepItem.ASEP, asepItem.FilePath, "");
                                            }
                                        }
                                        catch (Exception exception200)
                                        {
                                            LogManager.logError("ctlFeature_Browsers", "RemoveBrowserItems", "", "error", exception200);
                                        }
                                    }
                                    // Skipped once the page is disposed, since Invoke on a
                                    // disposed control would throw. Invoke runs the delegate on
                                    // the UI thread and waits for it.
                                    if (!this.mm.owner.IsDisposed)
                                    {
                                        Reason.rsUICtls.BaseControls.ListView theControl = this.mm.owner.listViewItems;
                                        // Always null at this point, so a new delegate for this
                                        // row's entry is built each time.
                                        if (refreshlist == null)
                                        {
                                            refreshlist = new MethodInvoker(entry.RemoveFromList);
                                        }
                                        theControl.Invoke(refreshlist);
                                    }
                                    if (!this.mm.owner.IsDisposed)
                                    {
                                        Reason.rsUICtls.BaseControls.ProgressBar prgbar = this.mm.owner.progressBar;
                                        // Built on the first row and reused for the rest, since it
                                        // is bound to the shared state rather than to a row.
                                        if (progress == null)
                                        {
                                            progress = new MethodInvoker(state.UpdateProgress);
                                        }
                                        prgbar.Invoke(progress);
                                    }
                                }
                                catch (Exception exception201)
                                {
                                    LogManager.logError("ctlFeature_Browsers", "RemoveBrowserItems", "", "error", exception201);
                                }
                            }
                        }
                        finally
                        {
                            ((IDisposable)ods).Dispose();
                        }
                        // Runs once after all rows, on this thread, only when resets are enabled
                        // and allowed and a provider other than None was chosen.
                        if (BrowserManager.ResetEnabled && BrowserManager.ResetAllowed && (this.mm.resetBrowserProvider != Reason.rsUI.Managers.BrowserManager.ResetBrowserProviders.None))
                        {
                            BrowserManager.ResetBrowser(this.mm.resetBrowserProvider, this.mm.owner.SelectedWebBrowser, "reset.js");
                        }
                        // Restores the page's controls one at a time, each guarded by IsDisposed,
                        // before the flag is cleared and the rows are reloaded.
                        if (!this.mm.owner.IsDisposed)
                        {
                            Reason.rsUICtls.BaseControls.ListView listView = this.mm.owner.listViewItems;
                            if (on == null)
                            {
                                on = new MethodInvoker(this.EnableListView);
                            }
                            listView.Invoke(on);
                        }
                        if (!this.mm.owner.IsDisposed)
                        {
                            Reason.rsUICtls.BaseControls.ProgressBar bar2 = this.mm.owner.progressBar;
                            if (or == null)
                            {
                                or = new MethodInvoker(this.HideProgressBar);
                            }
                            bar2.Invoke(or);
                        }
                        if (!this.mm.owner.IsDisposed)
                        {
                            Reason.rsUICtls.BaseControls.PictureBox loadingRemove = this.mm.owner.loadingRemove;
                            if (add == null)
                            {
                                add = new MethodInvoker(this.HideLoadingIndicator);
                            }
                            loadingRemove.Invoke(add);
                        }
                        if (!this.mm.owner.IsDisposed)
                        {
                            Reason.rsUICtls.BaseControls.Button cmdRemove = this.mm.owner.cmdRemove;
                            if (adw == null)
                            {
                                adw = new MethodInvoker(this.ShowRemoveButton);
                            }
                            cmdRemove.Invoke(adw);
                        }
                        // Cleared here before the notification and the reload, and again in the
                        // finally in case an error skipped this line.
                        this.mm.owner.removing = false;
                        if (Manager.shouldShowNotifications())
                        {
                            // Uses the count from RemoveFromList, so 1 gives "1 item removed." and
                            // 3 gives "3 items removed."; rows that failed are not counted.
                            Program.ShowTrayNotification($"{this.count} item{((this.count == 1) ? "" : "s")} removed.", 3000);
                        }
                        // Reloads last, so the list shows the state after both the removals and
                        // any reset.
                        if (!this.mm.owner.IsDisposed)
                        {
                            ctlFeature_Browsers browsers = this.mm.owner;
                            if (adx == null)
                            {
                                adx = new MethodInvoker(this.RefreshItems);
                            }
                            browsers.Invoke(adx);
                        }
                    }
                    catch (Exception exception202)
                    {
                        LogManager.logError("ctlFeature_Browsers", "RemoveBrowserItems", "", "error", exception202);
                    }
                }
                finally
                {
                    // Runs even after a logged error, so the page is never left marked as
                    // removing.
                    this.mm.owner.removing = false;
                    Program.IsWorking = false;
                }
            }

            /// <summary>
            /// Each of these small helpers is handed to Invoke by mn, so it runs on the thread that
            /// owns the control it changes.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private void EnableListView()
            {
                this.mm.owner.listViewItems.Enabled = true;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private void HideProgressBar()
            {
                this.mm.owner.progressBar.Visible = false;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private void HideLoadingIndicator()
            {
                this.mm.owner.loadingRemove.Visible = false;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private void ShowRemoveButton()
            {
                // Brings the remove button back so another removal can be started.
                this.mm.owner.cmdRemove.Visible = true;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private void RefreshItems()
            {
                // Rebuilds the rows through the page's own loader, which drops the ones just
                // removed from the browser.
                this.mm.owner.LoadBrowserItems();
            }
        }
    }
}
