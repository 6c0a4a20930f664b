using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Reason.rsEngine;
using Reason.rsEngine.Utilities;
using Reason.rsUI.Managers;
using Reason.rsUICtls;

namespace Reason.rsUI.Features
{
    internal partial class ctlFeature_Startups : UserControl
    {
        /// <summary>The page's view state as the loader asks for it: advanced mode is the "show Windows' own entries"
        /// choice; the session and device ids go with the loader's event log entry.</summary>
        private static class Globals
        {
            internal static bool isAdvancedMode() => Settings.getSettingString("ShowWindowsStartups") == "True";
            internal static string gSESSIONID => Process.GetCurrentProcess().SessionId.ToString();
            internal static string gDEVICEID => Manager.DeviceId;
        }

        /// <summary>The thread-pool entry of RefreshList.</summary>
        private void LoadItems(object state)
        {
            if (loading) return;
            if (!IsDisposed) Invoke(new MethodInvoker(() => { currentLoadPercent = 0; progressBar.Value = 0; progressBar.Visible = lblProgress.Visible = true; toggleShowWindows.Enabled = false; }));
            reloadItems();
        }

        private void showLoadingPicture() { pictLoading.Visible = true; }
        private void showLoadingLabel() { lblLoading.Visible = true; }
        private void hideLoadingPicture() { pictLoading.Visible = false; }
        private void hideLoadingLabel() { lblLoading.Visible = false; }
        private void hideProgressBar() { progressBar.Visible = false; }
        private void hideProgressLabel() { lblProgress.Visible = false; }
        private void enableShowWindowsToggle() { toggleShowWindows.Enabled = true; }

        /// <summary>After a load: the list shows and the wait cursor ends.</summary>
        private void updateView()
        {
            listViewItems.Visible = true;
            listViewItems.Invalidate();
            Cursor = Cursors.Default;
            updateButtons();
        }

        /// <summary>Remove is offered while an entry is checked.</summary>
        private void updateButtons()
        {
            cmdRemove.Enabled = !loading && !removing && listViewItems.CheckedItems.Count > 0;
        }

        private void removeEntryForStartup(ListViewItem item)
        {
            listViewItems.Items.Remove(item);
        }

        private void updateProgressBar(int percent)
        {
            progressBar.Value = Math.Max(0, Math.Min(100, percent));
        }

        /// <summary>Entries of one location sort by their name, then their file.</summary>
        private static string getSortKey(ASEPObject asepObject)
        {
            return ((asepObject.DisplayName.Length > 0 ? asepObject.DisplayName : asepObject.Data1) + "|" + asepObject.FilePath).ToLowerInvariant();
        }

        /// <summary>The page's own pictures (protected entries): the resource of that name.</summary>
        private static Image getImage(string name)
        {
            return (Image)Properties.Resources.ResourceManager.GetObject(name);
        }

        /// <summary>Shows the selected entry in the details panel.</summary>
        private void vE3edYASA7()
        {
            if (SelectedASEPObject == null) return;
            htmlDetails.Text = "<b>" + System.Net.WebUtility.HtmlEncode(SelectedASEPObject.getDescriptionFromASEP(SelectedASEPObject.ASEP)) + "</b><br>"
                + System.Net.WebUtility.HtmlEncode(SelectedASEPObject.FilePath);
            panelDetails.Visible = true;
        }

        /// <summary>Looks the entry's file name up on the web.</summary>
        private void lookup_item(string key)
        {
            ListViewItem item = listViewItems.Items[key];
            if (item?.Tag is ASEPObject asepObject)
                ProcessesUtils.executeProcessWebBrowser("https://www.google.com/search?q=" + Uri.EscapeDataString(asepObject.FileObject?.FileName ?? asepObject.FilePath), true);
        }

        /// <summary>Quarantines the checked entries (ctlFeature_Startups.Designer.cs fixASEPs_thd) on a worker thread.</summary>
        private void cmdRemove_Click(object sender, EventArgs e)
        {
            List<ListViewItem> items = listViewItems.CheckedItems.Cast<ListViewItem>().Where(i => i.Tag is ASEPObject).ToList();
            if (items.Count == 0 || loading || removing) return;
            removing = true;
            listViewItems.Enabled = toggleShowWindows.Enabled = cmdRemove.Visible = false;
            loadingRemove.Visible = progressBar.Visible = true;
            progressBar.Value = 0;
            ThreadPool.QueueUserWorkItem(delegate
            {
                try { fixASEPs_thd(items, items.Count); }
                finally { removing = false; }
            });
        }

        /// <summary>Gives a disabled or quarantined entry back its place (ctlFeature_Startups.5.cs BackWorker_fixEnabled).</summary>
        private void menuItemEnable_Click(object sender, EventArgs e)
        {
            if (SelectedASEPObject == null || SelectedASEPObject.QuarantineGUID.Length == 0) return;
            listViewItems.Enabled = toggleShowWindows.Enabled = false;
            progressBar.Visible = true;
            ThreadPool.QueueUserWorkItem(BackWorker_fixEnabled);
        }

        /// <summary>Showing Windows' own entries is stored, and the list is loaded again with or without them.</summary>
        private void toggleShowWindows_ToggleStateChanged(object sender, EventArgs e)
        {
            Settings.setSetting("ShowWindowsStartups", toggleShowWindows.Checked ? "True" : "False");
            if (didload && !loading) RefreshList();
        }

        private void listViewItems_Leave(object sender, EventArgs e)
        {
            listViewItems.Invalidate();
        }

        /// <summary>The hand cursor over a row's check box.</summary>
        private void listViewItems_MouseMove(object sender, MouseEventArgs e)
        {
            ListViewItem item = listViewItems.GetItemAt(e.X, e.Y);
            listViewItems.Cursor = item != null && item.Tag is ASEPObject && new Rectangle(item.Position.X + 28, item.Position.Y + 3, 24, 26).Contains(e.Location) ? Cursors.Hand : Cursors.Default;
        }

        private void help_Click(object sender, EventArgs e)
        {
            try { HelpManager.ShowHelp(ParentForm, "Applications", "Startups"); }
            catch (Exception ex) { LogManager.logError("rsUI", "ctlFeature_Startups", "help_Click", "", ex); }
        }

        private void panelHeader_Paint(object sender, PaintEventArgs e)
        {
            try { Common.DrawHeaderLine(e.Graphics, panelHeader.Width); }
            catch { }
        }

        private void panelFooter_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                using (Pen pen = new Pen(ColorTable.ColorControlBorderDefault, 1))
                    e.Graphics.DrawLine(pen, 0, 0, panelFooter.Width, 0);
            }
            catch { }
        }
    }
}
