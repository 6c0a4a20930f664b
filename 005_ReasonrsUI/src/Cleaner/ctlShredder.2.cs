/*
 * Lets the user queue files and folders in a list view, then destroys them through Shredder on a
 * background thread. The add buttons fill the list: addItems and addFolders hide the buttons, add
 * rows on a thread-pool thread, then restore the UI on the control's thread. Each row holds the
 * display name in column 0, an empty column 1, and the full path in column 2; the shred click
 * reads that third column back. handlecmdShredClick sorts the rows into files and folders, asks
 * for confirmation, and runs shredItems off the UI thread. Every cross-thread UI update goes
 * through Invoke or BeginInvoke on a control. The IsShredding flag and currentLoadPercent are
 * shared between the UI thread and the worker threads.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using Reason.rsUICtls.BaseControls;
using System.Drawing;
using Reason.rsUtils;
using System.Drawing.Text;
using Reason.rsUI.Managers;
using Reason.rsEngine;
using Reason.rsUICtls;

namespace Reason.rsUI.Cleaner
{
    internal partial class ctlShredder : UserControl
    {
        /// <summary>
        /// Owner-draw handler for list view cells. Column 0 draws an optional 16x16 type icon and
        /// then the name text; every other column draws its text only. Text is centred, kept to one
        /// line and cut with an ellipsis when too wide. Any drawing error is swallowed, so a bad
        /// cell is left blank and no exception reaches the paint loop.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void handlelistViewItemsDrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            try
            {
                // Draws nothing unless the list view's isInWmPaintEvent flag is set.
                if (!this.listViewItems.isInWmPaintEvent) return;
                e.Graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
                Rectangle srcRectangle = e.Bounds;
                if (e.ColumnIndex == 0)
                {
                    try
                    {
                        // The icon sits 10 px in and 4 px down from the cell corner, and is looked
                        // up by ImageKey in imageTypes. A missing key or a failed draw is caught
                        // by the empty catch, and the text is still drawn.
                        if (e.Item.ImageKey.Length > 0) e.Graphics.DrawImage(this.imageTypes.Images[e.Item.ImageKey], e.Bounds.X + 10, e.Bounds.Y + 4, 16, 16);
                    }
                    catch { }
                    {
                        // Starts the text 30 px in so it clears the icon (10 px offset plus 16 px
                        // width). For a 200 px wide cell the text box is 168 px wide.
                        srcRectangle = new Rectangle(e.Bounds.X + 30, e.Bounds.Y, e.Bounds.Width - 32, e.Bounds.Height);
                        using (SolidBrush b = new SolidBrush(e.Item.ForeColor))
                        {
                            using (StringFormat sf = new StringFormat())
                            {
                                sf.Trimming = StringTrimming.EllipsisCharacter;
                                sf.FormatFlags = StringFormatFlags.NoWrap;
                                sf.Alignment = StringAlignment.Center;
                                sf.LineAlignment = StringAlignment.Near;
                                e.Graphics.DrawString(e.SubItem.Text, this.Font, b, srcRectangle, sf);
                            }
                        }
                        // Returns so that column 0 is never drawn a second time by the branch for
                        // the other columns.
                        return;
                    }
                }
                if (e.ColumnIndex > 0)
                {
                    // Columns after the first use a 16 px left inset and no icon.
                    srcRectangle = new Rectangle(e.Bounds.X + 16, e.Bounds.Y, e.Bounds.Width - 16, e.Bounds.Height);
                    using (SolidBrush b = new SolidBrush(e.Item.ForeColor))
                    {
                        using (StringFormat sf = new StringFormat())
                        {
                            sf.Trimming = StringTrimming.EllipsisCharacter;
                            sf.Alignment = StringAlignment.Center;
                            sf.FormatFlags = StringFormatFlags.NoWrap;
                            sf.LineAlignment = StringAlignment.Near;
                            e.Graphics.DrawString(e.SubItem.Text, this.Font, b, srcRectangle, sf);
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Add Files button handler; the work happens in fileAdd.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void handlecmdAddFilesClick(object sender, EventArgs e)
        {
            fileAdd();
        }

        /// <summary>
        /// Opens a multi-select file dialog owned by the top form and passes the chosen paths to
        /// addItems. Paths are deduplicated within this one selection here; paths already in the
        /// list are skipped later by addItems. A cancelled dialog or an empty selection leaves
        /// items empty, so addItems is not called.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void fileAdd()
        {
            try
            {
                List<string> items = new List<string>();
                using (OpenFileDialog ofd = new OpenFileDialog())
                {
                    // Adds a single all-files filter whose label text comes from the language
                    // strings.
                    ofd.Filter = (General.getLanguageString("FilterAllFiles") + "|*.*");
                    ofd.Multiselect = true;
                    ofd.ValidateNames = true;
                    if (ofd.ShowDialog(this.getTopForm()) == DialogResult.OK && ofd.FileNames != null && ofd.FileNames.Length > 0)
                    {
                        string[] files = ofd.FileNames;
                        for (int i = 0; i < files.Length; i++)
                        {
                            string file = files[i];
                            if (!items.Contains(file))
                            {
                                items.Add(file);
                            }
                        }
                    }
                }
                if (items.Count > 0)
                {
                    this.addItems(items);
                }
            }
            catch (Exception ex)
            {
                // Any failure, including one in the dialog, is logged with the fixed codes shown
                // and is not rethrown.
                LogManager.logError("f", "c", "d", "110", ex);
            }
        }

        /// <summary>
        /// Adds file rows asynchronously. While loading it hides both add buttons, shows the
        /// loading picture and hides the empty label. It then queues a thread-pool callback that
        /// adds each path and finally restores the controls. The method returns as soon as the
        /// callback is queued, so callers must not expect the rows to be present yet. A null or
        /// empty list returns before any UI state changes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void addItems(List<string> items)
        {
            WaitCallback start = null;           
            try
            {
                if (items == null)
                {
                    return;
                }

                if (items.Count == 0)
                {
                    return;
                }

                this.cmdAddFiles.Visible = false;
                this.cmdAddFolders.Visible = false;
                // Resets the shared progress counter, which the worker then raises by 50 for each
                // path.
                this.currentLoadPercent = 0;
                this.setProgressStatus(0);
                this.pictLoading.Visible = true;
                this.lblEmpty.Visible = false;
                listViewItems.Scrollable = true;
                if (start == null)
                {
                    // Runs on a thread-pool thread. Each path is checked and added on the list
                    // view's thread via Invoke, which blocks until the UI thread has finished that
                    // row. The else branch covers the case where no marshalling is needed.
                    start = delegate
                    {
                        foreach (string item in items)
                        {
                            try
                            {
                                if (this.listViewItems.InvokeRequired)
                                {
                                    this.listViewItems.Invoke((Action)delegate
                                    {
                                        try
                                        {
                                            // A path is skipped when itemWithValueExists reports
                                            // it, which keeps a path from being listed twice
                                            // across separate adds.
                                            if (!this.listViewItems.itemWithValueExists(item))
                                            {
                                                // Column layout relied on by the shred handler: file
                                                // name, an empty second column, then the full path
                                                // at SubItems[2].
                                                ListViewItem value = new ListViewItem(new string[]
                                                {
                                                    Path.GetFileName(item),
                                                    "",
                                                    item
                                                });
                                                // Picks the row icon by file extension from the
                                                // imageTypes list.
                                                value.ImageIndex = FileUtils.getImageForExtension(this.imageTypes, Path.GetExtension(item));
                                                this.listViewItems.Items.Add(value);
                                            }
                                        }
                                        catch (Exception ex2)
                                        {
                                            Exception ex3 = ex2;
                                            // Failures inside the UI-thread delegate are logged
                                            // here, so the loop moves on to the next path.
                                            LogManager.logError("Error in loading files in the listview", ex3, new string[0]);
                                        }
                                    });
                                }
                                else if (!this.listViewItems.itemWithValueExists(item))
                                {
                                    ListViewItem value2 = new ListViewItem(new string[]
                                    {
                                        Path.GetFileName(item),
                                        "",
                                        item
                                    });
                                    value2.ImageIndex = FileUtils.getImageForExtension(this.imageTypes, Path.GetExtension(item));
                                    this.listViewItems.Items.Add(value2);
                                }
                                // The percentage grows by 50 per path, even when the path was
                                // skipped. Three paths send 50, 100 and 150 to setProgressStatus.
                                this.setProgressStatus(this.currentLoadPercent += 50);
                            }
                            catch (Exception ex)
                            {
                                // A failure for one path is logged together with that path, and
                                // the loop continues with the rest.
                                LogManager.logError(
                                    General.getLanguageString("genericErrorMessageTitle"),
                                    General.getLanguageString("genericErrorMessage"),
                                    General.getLanguageString("genericErrorMessagePart"),
                                    item, ex);
                            }
                        }
                        // Once the control is disposed, the restore step is skipped so the worker
                        // does not touch disposed controls.
                        if (base.IsDisposed)
                        {
                        }
                        else
                        {
                            if (this.listViewItems.InvokeRequired)
                            {
                                this.listViewItems.Invoke((Action)delegate
                                {
                                    try
                                    {
                                        // Restores the idle UI: shows the add buttons and hides
                                        // the loading picture. The empty label shows only when no
                                        // rows were added. Scrolling is turned off, the list gets
                                        // focus and the columns are resized.
                                        this.cmdAddFiles.Visible = true;
                                        this.cmdAddFolders.Visible = true;
                                        this.pictLoading.Visible = false;
                                        if (this.listViewItems.Items.Count == 0)
                                        {
                                            this.lblEmpty.Visible = true;
                                        }
                                        this.listViewItems.Scrollable = false;
                                        this.listViewItems.Focus();
                                        this.listViewItems.autoSizeColumns(true, false, false);
                                    }
                                    catch { }
                                });
                            }
                            else
                            {
                                try
                                {
                                    this.cmdAddFiles.Visible = true;
                                    this.cmdAddFolders.Visible = true;
                                    this.pictLoading.Visible = false;
                                    if (this.listViewItems.Items.Count == 0)
                                    {
                                        this.lblEmpty.Visible = true;
                                    }
                                    this.listViewItems.Scrollable = false;
                                    this.listViewItems.Focus();
                                    this.listViewItems.autoSizeColumns(true, false, false);
                                }
                                catch { }
                            }
                        }                        
                    };
                }
                ThreadPool.QueueUserWorkItem(start);
            }
            catch (Exception ex)
            {
                LogManager.logError("f", "c", "113", "110", ex);
            }
        }

        /// <summary>
        /// Add Folder button handler. It asks for one folder and passes it to addFolders only if a
        /// path was chosen and it exists on disk. The dialog is shown without an owner window.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void handlecmdAddFoldersClick(object sender, EventArgs e)
        {
            try
            {
                // Stays empty when the dialog is cancelled, and the Length check then skips the
                // add.
                string folder = "";
                using (FolderBrowserDialog fbd = new FolderBrowserDialog())
                {
                    fbd.Description = (General.getLanguageString("GenericSelectFolderTitle"));
                    fbd.ShowNewFolderButton = false;
                    if (fbd.ShowDialog() == DialogResult.OK)
                    {
                        folder = fbd.SelectedPath;
                    }
                }
                if (folder.Length > 0 && Directory.Exists(folder))
                {
                    this.addFolders(new List<string>{folder});
                }
            }
            catch (Exception ex)
            {
                // Any dialog or add failure is logged with the fixed codes shown.
                LogManager.logError("f", "c", "114", "110", ex);
            }
        }

        /// <summary>
        /// Adds folder rows in the same way addItems adds file rows, with three differences.
        /// Progress is set straight to 50 and not increased per item. Folder rows get no icon
        /// index. Every UI change is made with Invoke, with no InvokeRequired check, because the
        /// callback always runs on a thread-pool thread.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void addFolders(List<string> folders)
        {
            WaitCallback start = null;
            try
            {
                if (folders == null)
                {
                    return;
                }

                if (folders.Count == 0)
                {
                    return;
                }

                this.cmdAddFiles.Visible = false;
                this.cmdAddFolders.Visible = false;
                this.currentLoadPercent = 0;
                this.setProgressStatus(50);
                this.pictLoading.Visible = true;
                this.lblEmpty.Visible = false;
                listViewItems.Scrollable = true;
                if (start == null)
                {
                    start = delegate
                    {
                        foreach (string folder in folders)
                        {
                            try
                            {
                                this.listViewItems.Invoke((Action)delegate
                                {
                                    if (!this.listViewItems.itemWithValueExists(folder))
                                    {
                                        // Path.GetFileName returns the last path segment, so a
                                        // root such as "C:\" gives an empty name column. The full
                                        // path still goes into the third column.
                                        ListViewItem value = new ListViewItem(new string[]
                                        {
                                            Path.GetFileName(folder),
                                            "",
                                            folder
                                        });
                                        this.listViewItems.Items.Add(value);
                                    }
                                });
                            }
                            catch (Exception ex)
                            {
                                // An error adding one folder is logged, and the remaining folders
                                // are still processed.
                                LogManager.logError("Error in loading folders in the listview", ex, new string[0]);
                            }
                        }
                        // The idle UI is restored only while the control is alive; after disposal
                        // the worker ends without touching controls.
                        if (!base.IsDisposed)
                        {
                            this.listViewItems.Invoke((Action)delegate
                            {
                                try
                                {
                                    this.cmdAddFiles.Visible = true;
                                    this.cmdAddFolders.Visible = true;
                                    this.pictLoading.Visible = false;
                                    if (this.listViewItems.Items.Count == 0)
                                    {
                                        this.lblEmpty.Visible = true;
                                    }
                                    this.listViewItems.Scrollable = false;
                                    this.listViewItems.Focus();
                                    this.listViewItems.autoSizeColumns(true, false, false);
                                }
                                catch { }
                            });
                        }
                    };
                }
                ThreadPool.QueueUserWorkItem(start);
            }
            catch (Exception ex)
            {
                LogManager.logError("f", "c", "115", "110", ex);
            }
        }

        /// <summary>
        /// Shred button handler. It collects the listed paths, confirms with the user, then runs
        /// shredItems on a thread-pool thread. It returns at once if a shred is already marked as
        /// running. Nothing happens when the list is empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void handlecmdShredClick(object sender, EventArgs e)
        {
            try
            {
                if (this.IsShredding)
                {
                    return;
                }

                // TabStop is turned off while the lists are built and turned back on before the
                // confirmation box appears.
                this.cmdShred.TabStop = false;
                List<string> FileList = new List<string>();
                List<string> FolderList = new List<string>();
                foreach (ListViewItem primaryItem in this.listViewItems.Items)
                {
                    // A row goes to FileList only when its first column reads exactly "0" and its
                    // path is not already in FileList. Any other row puts its path in FolderList
                    // unless that path is already there.
                    if (primaryItem.Text == "0" && !FileList.Contains(primaryItem.SubItems[2].Text))
                    {
                        FileList.Add(primaryItem.SubItems[2].Text);
                    }
                    else if (!FolderList.Contains(primaryItem.SubItems[2].Text))
                    {
                        FolderList.Add(primaryItem.SubItems[2].Text);
                    }
                }
                if (FileList.Count + FolderList.Count > 0)
                {
                    string message = General.getLanguageString("MessageCleanerShredWarning") + "\n\n";
                    string msgTitle = "";
                    // Picks the message and title by which lists are non-empty. With 2 files and 1
                    // folder, {_f_} becomes "2" and {_d_} becomes "1". In the folder-only message
                    // the folder count fills the {_f_} placeholder.
                    if (FileList.Count > 0 && FolderList.Count > 0)
                    {
                        message += General.getLanguageString("MessageCleanerSelectedFilesAndFolders").Replace("{_f_}", FileList.Count.ToString()).Replace("{_d_}", FolderList.Count.ToString());
                        msgTitle = General.getLanguageString("MessageCleanerSelectedFilesAndFoldersTitle");
                    }
                    else if (FileList.Count > 0)
                    {
                        message += General.getLanguageString("MessageCleanerSelectedFiles").Replace("{_f_}", FileList.Count.ToString());
                        msgTitle = General.getLanguageString("MessageCleanerSelectedFilesTitle");
                    }
                    else if (FolderList.Count > 0)
                    {
                        message += General.getLanguageString("MessageCleanerSelectedFolders").Replace("{_f_}", FolderList.Count.ToString());
                        msgTitle = General.getLanguageString("MessageCleanerSelectedFoldersTitle");
                    }
                    this.cmdShred.TabStop = true;
                    // The default button is No (Button2), so pressing Enter cancels. Any answer
                    // other than Yes leaves the list and UI unchanged.
                    if (UIManager.showMessage(this.getTopForm(), message, msgTitle, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button2, MessageBoxIcon.Question, false) != DialogResult.Yes)
                    {
                        return;
                    }

                    // Enters the busy state: hides the add buttons, shows the loading picture,
                    // disables Shred and shows the ready label. Progress starts at 10.
                    this.cmdAddFiles.Visible = false;
                    this.cmdAddFolders.Visible = false;
                    this.currentLoadPercent = 0;
                    this.setProgressStatus(10);
                    this.pictLoading.Visible = true;
                    this.cmdShred.Enabled = false;
                    this.lblProgress.Text = General.getLanguageString("LabelTextCleanerShredReady");
                    this.lblProgress.Visible = true;
                    ThreadPool.QueueUserWorkItem(delegate
                    {
                        try
                        {
                            // shredItems runs on this worker thread and returns how many items it
                            // counted as shredded.
                            int num4 = this.shredItems(FileList, FolderList);
                            // The list is cleared through removeItems, and the controls are
                            // restored, only when shredItems counted at least one item.
                            if (num4 > 0)
                            {
                                if (this.cmdShred.InvokeRequired)
                                {
                                    this.cmdShred.Invoke((Action)delegate
                                    {
                                        try
                                        {
                                            // removeItems runs first, so the empty label set
                                            // visible just after matches the cleared list.
                                            this.removeItems();
                                            try
                                            {
                                                this.cmdAddFiles.Visible = true;
                                                this.cmdAddFolders.Visible = true;
                                                this.lblEmpty.Visible = true;
                                                this.pictLoading.Visible = false;
                                                this.cmdShred.Enabled = true;
                                                this.lblProgress.Visible = false;
                                                this.listViewItems.Focus();
                                            }
                                            catch { }
                                        }
                                        catch { }
                                    });
                                }
                                else
                                {
                                    this.removeItems();
                                    try
                                    {
                                        this.cmdAddFiles.Visible = true;
                                        this.cmdAddFolders.Visible = true;
                                        this.lblEmpty.Visible = true;
                                        this.pictLoading.Visible = false;
                                        this.cmdShred.Enabled = true;
                                        this.lblProgress.Visible = false;
                                        this.listViewItems.Focus();
                                    }
                                    catch { }
                                }
                            }
                        }
                        catch { }
                    });
                }
            }
            catch (Exception ex)
            {
                // Startup failures are logged, and the busy flag is cleared so a later click is
                // not ignored.
                LogManager.logError("f", "c", "112", "110", ex);
                this.IsShredding = false;
            }
        }

        /// <summary>
        /// Shreds the given files, then the given folders, on the calling thread. It posts status
        /// text to cmdShred with BeginInvoke, which does not wait for the UI. It returns the number
        /// of items counted. A file counts when shredFile succeeds or the file is gone afterwards.
        /// Inside a folder, each file that Shredder.fileExists reports is counted before it is
        /// shredded. At the end it queues an event log entry and saves the time of the run.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int shredItems(List<string> FileList, List<string> FolderList)
        {
            int num = 0;
            try
            {
                IsShredding = true;
                // Maps the iShred setting to a mode: 1 is Gutmann, 2 is Paranoid, 3 is Schneier.
                // Any other value, including 0, keeps Default.
                Shredder.ShredModes mode = Shredder.ShredModes.Default;
                int shredMode = Settings.getSettingInt32("iShred");
                if (shredMode == 1)
                {
                    mode = Shredder.ShredModes.Gutmann;
                }
                else if (shredMode == 2)
                {
                    mode = Shredder.ShredModes.Paranoid;
                }
                else if (shredMode == 3)
                {
                    mode = Shredder.ShredModes.Schneier;
                }
                int shredded = 0;
                // The step added per top-level item is 100 divided by the item count, rounded with
                // Math.Round's default to-even rule. With 3 items the step is 33 and progress
                // reads 33, 66, 99. With 8 items, 12.5 rounds to 12. The caller ensures the count
                // is above zero.
                int itemsCount = (int)Math.Round(100.0 / (double)(FileList.Count + FolderList.Count), 0);
                Shredder shredder = new Shredder();
                if (FileList.Count > 0)
                {
                    using (List<string>.Enumerator enumerator = FileList.GetEnumerator())
                    {
                        while (enumerator.MoveNext())
                        {
                            string file = enumerator.Current;
                            if (!this.IsDisposed)
                            {
                                // Shows the full path on the Shred button first; the short status
                                // messages below then replace it.
                                this.listViewItems.BeginInvoke((Action)delegate
                                {
                                    try
                                    {
                                        this.cmdShred.Text = file;
                                        this.cmdShred.Refresh();
                                    }
                                    catch { }
                                });
                            }
                            if (Shredder.fileExists(file))
                            {
                                if (!this.IsDisposed)
                                {
                                    this.listViewItems.BeginInvoke((Action)delegate
                                    {
                                        try
                                        {
                                            this.cmdShred.Text = General.getLanguageString("CL_Cleaner_Shredding_Msg1") + ": " + Path.GetFileName(file);
                                        }
                                        catch { }
                                    });
                                }
                                // A file also counts as done when shredFile reports failure but
                                // the file no longer exists.
                                if (shredder.shredFile(file, mode) || !File.Exists(file))
                                {
                                    num++;
                                    if (!this.IsDisposed)
                                    {
                                        this.listViewItems.BeginInvoke((Action)delegate
                                        {
                                            try
                                            {
                                                this.cmdShred.Text = General.getLanguageString("CL_Cleaner_Shredded_Msg1").Replace("{_v_}", Path.GetFileName(file));
                                            }
                                            catch { }
                                        });
                                    }
                                }
                                else if (!this.IsDisposed)
                                {
                                    this.listViewItems.BeginInvoke((Action)delegate
                                    {
                                        try
                                        {
                                            this.cmdShred.Text = General.getLanguageString("CL_Cleaner_Shredding_Msg_Error1") + ": " + Path.GetFileName(file);
                                        }
                                        catch { }
                                    });
                                }
                            }
                            else if (!this.IsDisposed)
                            {
                                this.listViewItems.BeginInvoke((Action)delegate
                                {
                                    try
                                    {
                                        // Files the Shredder no longer finds are reported as
                                        // missing and are not counted. Progress still advances for
                                        // them.
                                        this.cmdShred.Text = General.getLanguageString("CL_Cleaner_Shredding_Msg_MissingFile").Replace("{_v_}", Path.GetFileName(file));
                                    }
                                    catch { }
                                });
                            }

                            this.setProgressStatus(shredded += itemsCount);
                        }
                    }
                }
                if (FolderList.Count > 0)
                {
                    using (List<string>.Enumerator enumerator = FolderList.GetEnumerator())
                    {
                        while (enumerator.MoveNext())
                        {
                            string folder = enumerator.Current;
                            if (!this.IsDisposed)
                            {
                                this.listViewItems.BeginInvoke((Action)delegate
                                {
                                    try
                                    {
                                        this.cmdShred.Text = folder;
                                        this.cmdShred.Refresh();
                                    }
                                    catch { }
                                });
                            }
                            if (Shredder.folderExists(folder))
                            {
                                if (!this.IsDisposed)
                                {
                                    this.listViewItems.BeginInvoke((Action)delegate
                                    {
                                        try
                                        {
                                            this.cmdShred.Text = General.getLanguageString("CL_Cleaner_Shredding_Msg2") + ": " + Path.GetFileName(folder);
                                        }
                                        catch { }
                                    });
                                }
                                List<string> filesInFolder = new List<string>();
                                // getAllFiles fills filesInFolder through the ref parameter with
                                // the files found under the folder.
                                Reason.rsEngine.Utilities.FileSystemUtils.getAllFiles(folder, ref filesInFolder);
                                using (List<string>.Enumerator enumerator2 = filesInFolder.GetEnumerator())
                                {
                                    while (enumerator2.MoveNext())
                                    {
                                        string file2 = enumerator2.Current;
                                        if (Shredder.fileExists(file2))
                                        {
                                            num++;
                                            if (!this.IsDisposed)
                                            {
                                                this.listViewItems.BeginInvoke((Action)delegate
                                                {
                                                    try
                                                    {
                                                        this.cmdShred.Text = General.getLanguageString("CL_Cleaner_Shredding_Msg1") + ": " + Path.GetFileName(file2);
                                                    }
                                                    catch { }
                                                });
                                            }
                                            // The result of shredFile is ignored here, so each
                                            // file inside a folder was already counted on the
                                            // existence check alone.
                                            shredder.shredFile(file2, mode);
                                        }
                                    }
                                }
                                try
                                {
                                    // Deletes the folder tree once its files have been shredded. A
                                    // delete error is swallowed, so the folder still counts toward
                                    // progress.
                                    Reason.rsEngine.Utilities.FileSystemUtils.folderDelete(folder, true);
                                }
                                catch { }
                            }
                            else if (!this.IsDisposed)
                            {
                                this.listViewItems.BeginInvoke((Action)delegate
                                {
                                    try
                                    {
                                        this.cmdShred.Text = General.getLanguageString("CL_Cleaner_Shredding_Msg_MissingFolder").Replace("{_v_}", Path.GetFileName(folder));
                                    }
                                    catch { }
                                });
                            }
                            this.setProgressStatus(shredded += itemsCount);
                        }
                    }
                }
                // Queues a Cleaner event log entry whose count field carries num, the items
                // counted as shredded.
                EventLogManager.addQueuedEventLog(new EventLogManager.EventLog(
                    "CleanerItems",
                    "",
                    "",
                    "Cleaner",
                    "",
                    0,
                    num,
                    0,
                    0,
                    0,
                    0,
                    0,
                    Program.CurrentVersion,
                    ConfigurationManager.FeaturesActive));
                this.IsShredding = false;
                // Saves the run time as DateTime.Now.ToString(), which uses the current culture's
                // date format.
                Settings.setSetting("sCleanerLastDate", DateTime.Now.ToString());
            }
            catch (Exception ex)
            {
                LogManager.logError("f", "c", "112", "110", ex);
            }
            finally
            {
                // Clears the busy flag even after an exception. In that case num holds the items
                // counted before the failure.
                this.IsShredding = false;
            }
            return num;
        }
    }
}
