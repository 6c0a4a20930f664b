/*
 * Handles mouse and check events on the cleanup results list so that checkboxes change only
 * through this code's own hit test. Mouse-down raises inhibitAutoCheck and mouse-up lowers it;
 * while it is raised, ItemCheck puts back the current value of any check change. Once analysis has
 * run, a single click that lands in the checkbox area toggles the item itself. Double-click opens
 * a details dialog for the item's AnalysisResult, and right mouse-down opens the context menu,
 * which only stays open for one selected item.
 */
using Reason.rsUICtls;
using System;
using System.Drawing;
using System.Windows.Forms;
using static Reason.rsUI.Cleaner.Cleaner;
using static Reason.rsUICtls.BaseControls.ListView;

namespace Reason.rsUI.Features
{
    public partial class ctlFeature_Cleanup : UserControl
    {
        private void listViewItems_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                // left button interferes with checkboxen
                if (e.Clicks > 1) return;

                // The flag is lowered here so that the manual toggle below is not reverted by
                // ItemCheck.
                if (didanalysis) inhibitAutoCheck = false; else return;

                ListViewItem ithit = (ListViewItem)listViewItems.HitItem(e.X, e.Y);

                if (ithit != null)
                {
                    Point clientpoint = new Point(e.X, e.Y);

                    // A 17x17 box at offset (12,3) inside the item bounds; with bounds at (0,40),
                    // a click at (20,50) falls inside x 12–28, y 43–59 and toggles the item.
                    Rectangle chb = new Rectangle(ithit.Bounds.X + 12, ithit.Bounds.Y + 3, 17, 17);

                    if (chb.Contains(clientpoint))
                    {
                        ithit.Checked = !ithit.Checked;
                    }
                }
            }
            catch (Exception ex)
            {
                Reason.rsEngine.LogManager.logError(this.GetType().Namespace, this.GetType().Name, "", "", ex);
            }
        }

        private void listViewItems_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            try
            {
                ListViewItem ithit = (ListViewItem)listViewItems.HitItem(e.X, e.Y);

                // Only a left double-click on an item opens the details.
                if (ithit == null || e.Button != MouseButtons.Left || e.Clicks != 2) return;

                AnalysisResult result = (AnalysisResult)ithit.Tag;
                
                if (result == null) return;
                
                // The list is repainted before the overlay is shown and again after the dialog
                // closes.
                listViewItems.Refresh();

                Program.ofrmMain.ShowOverlay();

                // The dialog is modal, owned by the containing form, and is disposed when the
                // using block ends.
                using (frmCleanerDetails frm = new frmCleanerDetails(result))
                {
                    frm.ShowDialog(this.FindForm());
                }

                Program.ofrmMain.HideOverlay();

                listViewItems.Refresh();
            }
            catch (Exception ex)
            {
                Reason.rsEngine.LogManager.logError(this.GetType().Namespace, this.GetType().Name, "", "", ex);
            }
        }

        private void listViewItems_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // Any check change the list view makes while the button is down is reverted in
                // ItemCheck.
                inhibitAutoCheck = true;

                ListViewItem ithit = (ListViewItem)listViewItems.HitItem(e.X, e.Y);

                if (ithit == null) return;

                // The clicked item becomes the only selection for both buttons, so the context
                // menu works on it.
                listViewItems.SelectedItems.Clear();

                ithit.Selected = true;

                // Pending messages are handled so the new selection paints before the menu is
                // shown.
                Application.DoEvents();

                listViewItems.Refresh();

                if (e.Button != MouseButtons.Right || e.Clicks != 1) return;

                menuItems.Show(listViewItems, e.Location);
            }
            catch (Exception ex)
            {
                Reason.rsEngine.LogManager.logError(this.GetType().Namespace, this.GetType().Name, "", "", ex);
            }
        }

        private void listViewItems_MouseUp(object sender, MouseEventArgs e)
        {
            inhibitAutoCheck = false;
        }

        private void listViewItems_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // Setting NewValue back to CurrentValue cancels the change without raising another
            // event.
            if (inhibitAutoCheck == true)
            {
                e.NewValue = e.CurrentValue;
            }
        }

        private void menuItems_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                //is nothing selected?
                if (listViewItems.SelectedItems == null)
                {
                    e.Cancel = true;

                    return;
                }

                // The menu opens only when exactly one item is selected and it carries an
                // AnalysisResult; otherwise opening is cancelled.
                if (listViewItems.SelectedItems.Count == 1)
                {
                    ListViewItem lvi = (ListViewItem)listViewItems.SelectedItems[0];

                    if (lvi == null)
                    {
                        e.Cancel = true;

                        return;
                    }

                    AnalysisResult ar = (AnalysisResult)lvi.Tag;

                    if (ar == null)
                    {
                        e.Cancel = true;

                        return;
                    }

                    menuItemViewHelp.Enabled = (ar.Group.ToString().Split(new char[] { '|' }).Length > 0);
                }
                else
                {
                    e.Cancel = true;
                }
            }
            catch (Exception ex)
            {
                Reason.rsEngine.LogManager.logError(this.GetType().Namespace, this.GetType().Name, "", "", ex);
            }
        }
    }
}
