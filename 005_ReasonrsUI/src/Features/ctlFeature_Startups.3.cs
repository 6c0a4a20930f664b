/*
 * Handles mouse and context-menu events for the startup-entries list view, where each item's Tag
 * holds an ASEPObject and its Name is the key used to find it again. Mouse down, click and up set
 * and clear the shared inhibitAutoCheck flag. Once didload is set, a press inside a small
 * rectangle beside an item's position toggles its check box directly. A left double-click or the
 * risk-level menu entry builds a message from the entry's description, its file details and a text
 * chosen by state and scan risk, then shows it in the main form's dialog. The context menu opens
 * only when exactly one tagged item is selected, and its handlers look the entry up, reveal it in
 * Explorer or show file details.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Diagnostics;
using System.IO;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Reason.rsEngine;
using Reason.rsEngine.Utilities;
using Reason.rsUI.Managers;

namespace Reason.rsUI.Features
{
    internal partial class ctlFeature_Startups : UserControl
    {
        /// <summary>
        /// Runs before the click handlers. The second press of a double-click has Clicks above one
        /// and sets inhibitAutoCheck, but a press inside the check-box area clears the flag again
        /// and flips Checked itself, so this rectangle decides the toggle.
        /// </summary>
        void listViewItems_MouseDown(object o, MouseEventArgs e)
        {
            try {
                if(e.Clicks > 1) {
                    inhibitAutoCheck = true;
                }

                // HitTest reports a null Item over empty space, which ends the handler.
                ListViewItem i = (ListViewItem)this.listViewItems.HitTest(e.X, e.Y).Item;

                if(i == null) {
                    return;
                }

                // The check-box hit area is 24 by 26 pixels, offset 28 right and 3 down from the
                // item's Position. For example, an item at (10, 40) accepts x from 38 to 61 and y
                // from 43 to 68, since Contains excludes the right and bottom edges.
                Rectangle c_rect = new Rectangle(i.Position.X + 28, i.Position.Y + 3, 24, 26);
                Point p = new Point(e.X, e.Y);

                // didload gates the toggle, so presses made before loading finishes change
                // nothing.
                if(c_rect.Contains(p) && this.didload) {
                    this.inhibitAutoCheck = false;
                    i.Checked = !i.Checked;
                }

            } catch (Exception x) {
                // Logs the exception with the namespace, type and method names taken by reflection
                // and swallows it, so a failing handler leaves the form running.
                LogManager.logError(MethodBase.GetCurrentMethod().DeclaringType.Namespace, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "", x);
            }
        }
        
        /// <summary>
        /// Sets inhibitAutoCheck for the rest of the click, and mouse-up clears it again.
        /// </summary>
        void listViewItems_MouseClick(object o, MouseEventArgs e)
        {
            try {
                this.inhibitAutoCheck = true;

                ListViewItem i = (ListViewItem)this.listViewItems.GetItemAt(e.X, e.Y);

                if(i == null) {
                    return;
                }

                // Clearing first keeps exactly one item selected, which menuItems_Opening and
                // every menu handler below require.
                this.listViewItems.SelectedItems.Clear();
                i.Selected = true;
                updateButtons();
                this.listViewItems.Focus();

                // Shows the menu at the click point only on a single right click, and Show raises
                // menuItems_Opening, which may still cancel it.
                if(e.Button == MouseButtons.Right && e.Clicks == 1) {
                    this.menuItems.Show(this.listViewItems, e.Location);
                }

            } catch (Exception x) {
                LogManager.logError(MethodBase.GetCurrentMethod().DeclaringType.Namespace, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "", x);
            }
        }
        
        /// <summary>
        /// Ends each press sequence by clearing the flag and needs no try because it cannot throw.
        /// </summary>
        void listViewItems_MouseUp(object o, MouseEventArgs e)
        {
            this.inhibitAutoCheck = false;
        }

        void listViewItems_MouseDoubleClick(object o, MouseEventArgs e)
        {
            try {
                ListViewItem i = (ListViewItem)this.listViewItems.GetItemAt(e.X, e.Y);

                if(i != null && e.Button == MouseButtons.Left && e.Clicks == 2) {

                    // An item without a Name key or without a Tag is not an entry and opens no
                    // dialog.
                    if(i.Name.Length > 0 && i.Tag != null) {
                        this.showRiskLevel(i.Name);
                    }

                }

            } catch (Exception x) {
                LogManager.logError(MethodBase.GetCurrentMethod().DeclaringType.Namespace, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "", x);
            }
        }

        /// <summary>
        /// Looks the item up again by key, and the Items string indexer returns null when no item
        /// has that key, so callers pass i.Name rather than the item itself.
        /// </summary>
        void showRiskLevel(string key)
        {
            try {
                ListViewItem i = this.listViewItems.Items[key];

                if(i == null || i.Tag == null) {
                    return;
                }

                // A Tag of another type throws InvalidCastException, which the catch logs.
                ASEPObject ro = (ASEPObject)i.Tag;

                // Casting to object makes this a reference check that skips any == operator
                // ASEPObject defines.
                if((object)ro == null) {
                    return;
                }

                StringBuilder text = new StringBuilder("");
                text.Append(ro.GetDescription());
                text.AppendLine("");
                text.Append(ro.FileObject.GetDetails());

                // The branch order sets priority. A removed or disabled entry gets its state text
                // even if its file is WFP-protected or rated High, protection comes next, and then
                // risk from High down to Safe. Any other risk value appends nothing.
                if(ro.State == ASEPObject.States.Removed || ro.State == ASEPObject.States.Disabled) {
                    text.Append(String.Concat("", LanguageManager.GetString("", ""), ""));

                } else if(ro.FileObject.WFPProtected) {
                    text.Append(String.Concat("", LanguageManager.GetString("", ""), ""));

                } else if(ro.FileObject.ScanObject.Risk == ScanObject.Risks.High) {
                    text.Append(String.Concat("", LanguageManager.GetString("", ""), ""));

                } else if(ro.FileObject.ScanObject.Risk == ScanObject.Risks.Medium) {
                    text.Append(String.Concat("", LanguageManager.GetString("", ""), ""));

                } else if(ro.FileObject.ScanObject.Risk == ScanObject.Risks.Low) {
                    text.Append(String.Concat("", LanguageManager.GetString("", ""), ""));

                } else if(ro.FileObject.ScanObject.Risk == ScanObject.Risks.Safe) {
                    text.Append(String.Concat("", LanguageManager.GetString("", ""), ""));
                }

                // Uses the item text as caption and the file's associated icon as image.
                // ExtractAssociatedIcon throws when the file is missing, so in that case no dialog
                // appears and the error is logged.
                Program.ofrmMain.ShowMessageBox(text.ToString(), i.Text, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1, MessageBoxIcon.None, false, "", 0, 640, Icon.ExtractAssociatedIcon(ro.FileObject.FilePath).ToBitmap());

            } catch (Exception x) {
                LogManager.logError(MethodBase.GetCurrentMethod().DeclaringType.Namespace, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "", x);
            }
        }

        /// <summary>
        /// Setting e.Cancel keeps the menu closed unless one selected item carries an ASEPObject
        /// Tag.
        /// </summary>
        void menuItems_Opening(object o, CancelEventArgs e)
        {
            try {

                if(this.listViewItems.SelectedItems == null || this.listViewItems.SelectedItems.Count != 1) {
                    e.Cancel = true;
                    return;
                }

                ListViewItem i = (ListViewItem)this.listViewItems.SelectedItems[0];

                if(i == null || i.Tag == null) {
                    e.Cancel = true;
                    return;
                }

                ASEPObject ro = (ASEPObject)this.listViewItems.SelectedItems[0].Tag;

                if((object)ro == null) {
                    e.Cancel = true;
                    return;
                }

                // The enable entry is active only for disabled or removed entries and greyed for
                // any other state.
                this.menuItemEnable.Enabled = ro.State == ASEPObject.States.Disabled || ro.State == ASEPObject.States.Removed;

            } catch (Exception x) {
                LogManager.logError(MethodBase.GetCurrentMethod().DeclaringType.Namespace, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "", x);
            }
        }

        /// <summary>
        /// With exactly one tagged item selected, passes its key to lookup_item and otherwise does
        /// nothing.
        /// </summary>
        void softwareToolStripMenuItem_Click(object o, EventArgs e)
        {
            try {

                ListViewItem i;

                    if(this.listViewItems.SelectedItems != null) {

                        if(this.listViewItems.SelectedItems.Count == 1) {

                            i = (ListViewItem)this.listViewItems.SelectedItems[0];

                            if(i != null && i.Tag != null) {
                                this.lookup_item(i.Name);
                            }

                        }

                    }

            } catch (Exception x) {
                LogManager.logError(MethodBase.GetCurrentMethod().DeclaringType.Namespace, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "", x);
            }
        }		
        
        /// <summary>
        /// Uses the same single-selection guard as the lookup entry, then opens the same dialog as
        /// a left double-click.
        /// </summary>
        void risklevelToolStripMenuItem_Click(object o, EventArgs e)
        {
            try {

                ListViewItem i;

                    if(this.listViewItems.SelectedItems != null) {

                        if(this.listViewItems.SelectedItems.Count == 1) {

                            i = (ListViewItem)this.listViewItems.SelectedItems[0];

                            if(i != null && i.Tag != null) {

                                this.showRiskLevel(i.Name);

                            }

                        }

                    }

            } catch (Exception x) {
                LogManager.logError(MethodBase.GetCurrentMethod().DeclaringType.Namespace, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "", x);
            }
        }

        void cmenuOpenfolder_Click(object o, EventArgs e)
        {
            try {

                if(this.listViewItems.SelectedItems != null) {

                    if(this.listViewItems.SelectedItems.Count == 1) {

                        ListViewItem i = (ListViewItem)this.listViewItems.SelectedItems[0];

                        if(i != null && i.Tag != null) {

                            ASEPObject ro = (ASEPObject)this.listViewItems.SelectedItems[0].Tag;

                            if((object)ro != null) {
                                // The /select switch opens the containing folder with the file
                                // highlighted, and the quotes keep a path with spaces as one
                                // argument.
                                ProcessesUtils.executeProcess("explorer.exe", "/select," + "\"" + ro.FilePath + "\"", ProcessWindowStyle.Normal);
                            }

                        }

                    }

                }

            } catch (Exception x) {
                LogManager.logError(MethodBase.GetCurrentMethod().DeclaringType.Namespace, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "", x);
            }
        }

        void cmenuProperties_Click(object o, EventArgs e)
        {
            try {

                if(this.listViewItems.SelectedItems != null) {

                    if(this.listViewItems.SelectedItems.Count == 1) {

                        ListViewItem i = (ListViewItem)this.listViewItems.SelectedItems[0];

                        // Also requires the Tag's ToString to be non-empty before the cast.
                        if(i != null && i.Tag != null && i.Tag.ToString().Length != 0) {

                            ASEPObject ro = (ASEPObject)this.listViewItems.SelectedItems[0].Tag;

                            // Skips entries whose file no longer exists and builds a fresh
                            // FileObject from the path instead of using ro.FileObject, with this
                            // control's form owning the dialog.
                            if((object)ro != null && File.Exists(ro.FilePath)) {
                                frmMain.ShowMessageBox(this.FindForm(), new FileObject(ro.FilePath).GetDetails(), ro.FilePath, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                            }

                        }

                    }

                }

            } catch (Exception x) {
                LogManager.logError(MethodBase.GetCurrentMethod().DeclaringType.Namespace, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "", x);
            }
        }

    }

}
