/*
 * Handles the scan results list once detections are being removed. It reports each item's
 * quarantine outcome to the main form's progress display, and removes or refreshes the matching
 * ListView rows. It also logs removals to history and drives the details popup and context-menu
 * state for the selected row. PerformScanResultRemoval is the central path: it calls
 * RemoveFromList or PerformScanResultUpdateThreatFound, then advances QuarantiningCountRemoved,
 * which DisplayResultMessage and the progress display read against QuarantiningCountTotal. Rows
 * are looked up by the detection object's id as the ListView key, and each row's Tag holds its
 * ScanDetectionObject. Most failures go to Common.APIFunctions.ExceptionHandle instead of
 * propagating.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using static Reason.rsUI.Managers.HistoryManager;
using static Reason.rsEngine.ScanManager;
using static Reason.rsEngine.ScanManager.Quarantine;
namespace Reason.rsUI.Features
{
    using Reason.rsEngine;
    using Reason.rsUI.Managers;
    using Reason.rsUICtls;

#pragma warning disable 108

    internal partial class ctlFeature_Scan_Results : UserControl
    {
        #region Methods

        /// <summary>
        /// Completion handler for Program.MessageBoxDynamicComplete, used for the restart prompt.
        /// </summary>
        private void event_RestartMessageBox_Complete(DialogResult dialogResult)
        {
            try
            {
                // The handler detaches itself first, so it runs once per subscription and later
                // dynamic message boxes do not reach this restart logic.
                Program.MessageBoxDynamicComplete -= new Program.MessageBoxDynamicCompleteHandler(event_RestartMessageBox_Complete);

                if (dialogResult == DialogResult.OK)
                {
                    // On OK the process restart is requested with two parameters and the main form
                    // is closed so the current instance exits; any other result only leaves the
                    // handler detached.
                    Common.APIFunctions.ProcessRestart(false, "RESTART_PARAM_1", "RESTART_PARAM_2");
                    Program.ofrmMain.Close();
                }
            }
            catch (Exception Error)
            {
                Common.APIFunctions.ExceptionHandle(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().ReflectedType.Name + ".cs", "rsUI", Error);
            }
        }

        /// <summary>
        /// Picks the message for one item's quarantine result and passes it to the main form's
        /// progress display. The position passed is 1 + QuarantiningCountRemoved, and the field
        /// itself is not changed: with a total of 5 and 2 removed, the display shows item 3 of 5.
        /// </summary>
        private void DisplayResultMessage(Reason.rsEngine.ScanManager.Quarantine.QuarantineDetails quarantineDetailsError, ScanDetectionObject scanDetectionObject, string extraError)
        {
            try
            {
                // See if we have an object path.
                string FileName = (scanDetectionObject != null && scanDetectionObject.DetectionObjectPath.Length > 0) ? scanDetectionObject.DetectionObjectPath : Program.msgManager.GetString("WorldWide-Strings-InternalResources.Strings_Main.QUARANTINE_ERROR_SCANOBJECTNOTFOUND");

                // Each recognised outcome selects a localized template and formats it with
                // FileName, which falls back to a localized "not found" text when there is no
                // object or its path is empty.
                if (quarantineDetailsError == Reason.rsEngine.ScanManager.Quarantine.QuarantineDetails.Success)
                {
                    Program.ofrmMain.QuarantiningCompleteSingleFile(String.Format(Program.msgManager.GetString("WorldWide-Strings-InternalResources.Strings_Main.QUARANTINE_PROGRESSMSG_ITEM_REMOVED"), FileName), this.QuarantiningCountTotal, 1 + this.QuarantiningCountRemoved);
                }
                else if (quarantineDetailsError == Reason.rsEngine.ScanManager.Quarantine.QuarantineDetails.ErrorAccessDenied)
                {
                    // ErrorAccessDenied and ErrorClientProtected (below) show the same access
                    // message.
                    Program.ofrmMain.QuarantiningCompleteSingleFile(String.Format(Program.msgManager.GetString("WorldWide-Strings-InternalResources.Strings_Main.QUARANTINE_ERROR_FILENOTREMOVED_ACCESS"), FileName), this.QuarantiningCountTotal, 1 + this.QuarantiningCountRemoved);
                }
                else if (quarantineDetailsError == Reason.rsEngine.ScanManager.Quarantine.QuarantineDetails.ErrorClientProtected)
                {
                    Program.ofrmMain.QuarantiningCompleteSingleFile(String.Format(Program.msgManager.GetString("WorldWide-Strings-InternalResources.Strings_Main.QUARANTINE_ERROR_FILENOTREMOVED_ACCESS"), FileName), this.QuarantiningCountTotal, 1 + this.QuarantiningCountRemoved);
                }
                else if (quarantineDetailsError == Reason.rsEngine.ScanManager.Quarantine.QuarantineDetails.ErrorScanObjectDeleted)
                {
                    Program.ofrmMain.QuarantiningCompleteSingleFile(String.Format(Program.msgManager.GetString("WorldWide-Strings-InternalResources.Strings_Main.QUARANTINE_ERROR_FILENOTREMOVED_NOTFOUND"), FileName), this.QuarantiningCountTotal, 1 + this.QuarantiningCountRemoved);
                }
                else if (quarantineDetailsError == Reason.rsEngine.ScanManager.Quarantine.QuarantineDetails.ErrorNotSupported)
                {
                    // The not-supported text is used as is, without formatting, so no file name
                    // appears in it.
                    Program.ofrmMain.QuarantiningCompleteSingleFile(Program.msgManager.GetString("WorldWide-Strings-InternalResources.Strings_Main.QUARANTINE_ERROR_FILENOTREMOVED_NOTSUPPORTED"), this.QuarantiningCountTotal, 1 + this.QuarantiningCountRemoved);
                }
                else if (extraError.Length > 0)
                {
                    // Reached only for outcomes not matched above; if extraError is also empty, no
                    // message is shown for this item.
                    Program.ofrmMain.QuarantiningCompleteSingleFile(String.Format(Program.msgManager.GetString("WorldWide-Strings-InternalResources.Strings_Main.QUARANTINE_ERROR_FILENOTREMOVED_GENERAL"), extraError), this.QuarantiningCountTotal, 1 + this.QuarantiningCountRemoved);
                }
            }
            catch (Exception Error)
            {
                Common.APIFunctions.ExceptionHandle(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().ReflectedType.Name + ".cs", "rsUI", Error);
            }
        }

        /// <summary>
        /// Updates the list and counters after one detection has been handled. Safe-mode flags
        /// decide the first removal, then the row is either refreshed (object still present) or
        /// removed. After that the removal count is advanced, a history entry is written and
        /// progress is reported.
        /// </summary>
        private void PerformScanResultRemoval(ScanDetectionObject scanDetectionObject, string strFileName, bool bIsLogSafeMode, bool bSafeModeRemove)
        {
            // Invoke on a control whose handle no longer exists raises InvalidOperationException;
            // the first catch below ignores it, which also skips the counter, history and progress
            // updates.
            try
            {
                // The later steps dereference scanDetectionObject without further checks, so a
                // null object stops here with no count or history change.
                if (scanDetectionObject == null)
                {
                    return;
                }

                // Safe-mode removal calls RemoveFromList with true; otherwise, when bIsLogSafeMode
                // is set, it is called with false. Both are skipped once the control is disposed.
                if (bSafeModeRemove == true)
                {
                    if (!base.IsDisposed)
                    {
                        // Invoke blocks until the delegate has run on the UI thread, so the row is
                        // gone before the code below continues.
                        base.Invoke((MethodInvoker)delegate
                        {
                            // Remove this object from the list until the next scan is done.
                            this.RemoveFromList(scanDetectionObject.id, true);
                        });
                    }
                }
                else if (bIsLogSafeMode && !base.IsDisposed)
                {
                    base.Invoke((MethodInvoker)delegate
                    {
                        // Remove this object from the list until the next scan is done.
                        this.RemoveFromList(scanDetectionObject.id, false);
                    });
                }

                if (strFileName.Length > 0)
                {
                    // When IsRemovable(false) returns false the object is treated as still
                    // present, so its row is refreshed in place instead of being removed.
                    bool bUpdateThreatFound = false;
                    if (scanDetectionObject != null && !scanDetectionObject.IsRemovable(false))
                    {
                        bUpdateThreatFound = true;
                    }

                    // Either update the item visually or remove it, but not both.
                    if (!base.IsDisposed && bUpdateThreatFound)
                    {
                        // Runs on the UI thread. The else branch below calls RemoveFromList
                        // directly because that method does its own Invoke; the else branch is
                        // also taken when the control is disposed, even if the object is not
                        // removable.
                        base.Invoke((MethodInvoker)delegate
                        {
                            this.PerformScanResultUpdateThreatFound(scanDetectionObject);
                        });
                    }
                    else
                    {
                        // Remove this object from the list until the next scan is done.
                        this.RemoveFromList(scanDetectionObject.id, false);
                    }

                    // Disables and then re-enables the buttons back to back on the UI thread. Any
                    // exception is swallowed so that the counter, history and progress steps still
                    // run.
                    try
                    {
                        base.Invoke((MethodInvoker)delegate
                        {
                            this.PerformScanResult_ButtonEnable(false);
                        });
                        base.Invoke((MethodInvoker)delegate
                        {
                            this.PerformScanResult_ButtonEnable(true);
                        });
                    }
                    catch {}
                }
                else
                {
                    // Makes the same refresh-or-remove decision for an empty file name but passes
                    // bSafeModeRemove. Its own catch reports the error and lets the method
                    // continue to the counter update.
                    try
                    {
                        bool bUpdateThreatFound = false;
                        if (scanDetectionObject != null && !scanDetectionObject.IsRemovable(false))
                        {
                            bUpdateThreatFound = true;
                        }

                        if (!base.IsDisposed && bUpdateThreatFound)
                        {
                            base.Invoke((MethodInvoker)delegate
                            {
                                this.PerformScanResultUpdateThreatFound(scanDetectionObject);
                            });
                        }
                        else
                        {
                            // Remove this object from the list until the next scan is done.
                            this.RemoveFromList(scanDetectionObject.id, bSafeModeRemove);
                        }
                    }
                    catch (Exception Error)
                    {
                        Common.APIFunctions.ExceptionHandle(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().ReflectedType.Name + ".cs", "rsUI", Error);
                    }
                }

                // Remove from the quarantine count, so that the messagebox is correct.
                this.QuarantiningCountRemoved++;

                // Log that it's removed (or might be) in history tab (We should probably log the fact that the object wasn't removed however).
                Program.ofrmMain.HistoryManager_AppendLog(new HistoryObject(HistoryObject.HistoryTypes.Removal_ScanDetectionObject, ((int)scanDetectionObject.ObjectType).ToString(), scanDetectionObject.DetectionObjectPath, strFileName));

                // Update generic message box progress so if there's multiuple scan results, you can tell how many.
                this.QuarantiningCountRemoved = (1 + this.QuarantiningCountRemoved);
                // Clamps the counter so progress never passes the total, for example total 4 and
                // counter 5 becomes 4.
                if (this.QuarantiningCountRemoved > this.QuarantiningCountTotal)
                {
                    this.QuarantiningCountRemoved = this.QuarantiningCountTotal;
                }

                // Update Progress.
                Program.ofrmMain.QuarantiningCompleteSingleFile("", this.QuarantiningCountTotal, this.QuarantiningCountRemoved);
            }
            catch (InvalidOperationException) { /* User Closed Form, ignore */ }
            catch (Exception Error)
            {
                Common.APIFunctions.ExceptionHandle(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().ReflectedType.Name + ".cs", "rsUI", Error);
            }
        }

        /// <summary>
        /// Removes the row whose key equals the id from listScanResults.
        /// </summary>
        internal void RemoveFromList(string scanDetectionObjectID, bool bSafeMode)
        {
            try
            {
                // An empty id has no row to match; the early return also keeps an empty key out of
                // Items.Find.
                if (scanDetectionObjectID.Length == 0)
                {
                    return;
                }

                // The list may not exist yet, for example before the control has been built, so
                // there is nothing to search.
                if (listScanResults == null)
                {
                    return;
                }

                MethodInvoker mi;
                // With searchAllSubItems false, only item keys are compared. The search runs on
                // the calling thread; only the removal below is marshalled.
                var foundItems = listScanResults.Items.Find(scanDetectionObjectID, false);
                if (foundItems.Length == 0)
                {
                    // When no row matches yet, the id is recorded in ScanResultsPendingRemoval
                    // instead of removing anything.
                    ScanResultsPendingRemoval.Add(scanDetectionObjectID);
                    return;
                }

                // Only the first match is removed, even if several rows share the key.
                ListViewItem lvItem = foundItems.FirstOrDefault();

                if (lvItem == null)
                {
                    return;
                }

                mi = delegate()
                {
                    // Remove this item from the list, as we are removing it.
                    listScanResults.Items.Remove(lvItem);
                };
                // Invoke runs the removal synchronously on the UI thread that owns the list.
                listScanResults.Invoke(mi);
            }
            catch (Exception Error)
            {
                Common.APIFunctions.ExceptionHandle(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().ReflectedType.Name + ".cs", "rsUI", Error);
            }
        }

        /// <summary>
        /// Removes the row with this key and, when bClearIfEmpty is set and the list has become
        /// empty, clears the scan manager panel. Unlike RemoveFromList, it has no empty-id check
        /// and records no pending id.
        /// </summary>
        internal void RemoveFromListAndClear(string scanDetectionObjectID, bool bClearIfEmpty)
        {
            try
            {
                var foundItems = listScanResults.Items.Find(scanDetectionObjectID, false);
                if (foundItems == null)
                {
                    return;
                }

                // The early return on no match also skips the clear step, even when the list is
                // already empty.
                if (foundItems.Length == 0)
                {
                    return;
                }

                ListViewItem lvItem = foundItems.FirstOrDefault();

                if (lvItem != null)
                {
                    listScanResults.Invoke((MethodInvoker)delegate()
                    {
                        // Remove this item from the list, as we are removing it.
                        listScanResults.Items.Remove(lvItem);
                    });
                }

                // if last item was removed clear the panel.
                if (bClearIfEmpty && GetScanResultsCount() == 0)
                {
                    // Because the Invoke above is synchronous, the removed row is already gone
                    // when GetScanResultsCount is checked.
                    ClearScanManagerPanel();
                }
            }
            catch (Exception Error)
            {
                Common.APIFunctions.ExceptionHandle(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().ReflectedType.Name + ".cs", "rsUI", Error);
            }
        }
        #endregion

        #region Internal Events
        /// <summary>
        /// Tells whether a row with this id is still shown in the list. The search runs on the UI
        /// thread.
        /// </summary>
        internal bool UpdateListView_Displayed(string id)
        {
            try
            {
                bool bDisplayed = true;
                // Invoke waits for the delegate to finish, so bDisplayed is final before it is
                // returned.
                listScanResults.Invoke((MethodInvoker)delegate
                {
                    // With searchAllSubItems true, subitem keys are compared as well as item keys.
                    var foundItems = listScanResults.Items.Find(id, true);
                    ListViewItem item = foundItems.FirstOrDefault();
                    if (item == null)
                    {
                        bDisplayed = false;
                    }
                });

                return bDisplayed;
            }
            catch (Exception Error)
            {
                Common.APIFunctions.ExceptionHandle(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().ReflectedType.Name + ".cs", "rsUI", Error);
            }
            // If the check itself fails, the row is reported as displayed.
            return true;
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// Shows a popup describing the row's detection, using the row's text as the body.
        /// </summary>
        private void ShowScanResultManualViewingMessageBox(ListViewItem lvItem)
        {
            try
            {
                if (lvItem == null)
                {
                    return;
                }

                // The Tag must hold a ScanDetectionObject; a Tag of another type raises
                // InvalidCastException, which goes to the handler below.
                ScanDetectionObject scanDetectionObject = (ScanDetectionObject)lvItem.Tag;
                if (scanDetectionObject == null)
                {
                    return;
                }

                // The wait cursor and DoEvents let the cursor change paint before the title is
                // built, since that work blocks the UI thread.
                listScanResults.Cursor = Cursors.WaitCursor;
                listScanResults.Cursor = Cursors.WaitCursor;
                Application.DoEvents();

                string Title = "";
                string SubTitle = "";

                // Title
                Title = Common.PopulateTitleSubTitleByScanObject(scanDetectionObject, out SubTitle);

                listScanResults.Cursor = Cursors.Default;
                Application.DoEvents();

                // Image
                Image img = null;
                // High risk gets the threat icon and Medium the suspect icon; any other risk
                // leaves img null.
                if (scanDetectionObject.Risk == ScanObject.Risks.High)
                {
                    img = Properties.Resources.icon48_popup_threat;
                }
                else if (scanDetectionObject.Risk == ScanObject.Risks.Medium)
                {
                    img = Properties.Resources.icon48_popup_suspect;
                }

                // Title comes from PopulateTitleSubTitleByScanObject and the body is the row's
                // visible text.
                Program.ofrmMain.ShowMessageBox(Title, lvItem.Text, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1, MessageBoxIcon.None, false, "", 0, 640, img);
            }
            catch (Exception Error)
            {
                Common.APIFunctions.ExceptionHandle(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().ReflectedType.Name + ".cs", "rsUI", Error);
            }
            finally
            {
                // Restores the cursor on every path, including when building the title throws.
                listScanResults.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Opens the details popup whenever the selection becomes exactly one row.
        /// </summary>
        private void event_listview_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (listScanResults.SelectedItems == null)
                {
                    return;
                }

                // Multi-selection and deselection also raise this event; with any count other than
                // one, nothing is shown.
                if (listScanResults.SelectedItems.Count != 1)
                {
                    return;
                }

                ListViewItem lvItem = listScanResults.SelectedItems[0];
                if (lvItem == null)
                {
                    return;
                }

                ShowScanResultManualViewingMessageBox(lvItem);
            }
            catch (Exception Error)
            {
                Common.APIFunctions.ExceptionHandle(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().ReflectedType.Name + ".cs", "rsUI", Error);
            }
        }

        /// <summary>
        /// Sets menuView.Enabled from the selected row's object type before the menu is used. It
        /// never cancels the event.
        /// </summary>
        private void event_InformationClickHandler(object sender, CancelEventArgs e)
        {
            try
            {
                if (listScanResults.SelectedItems == null)
                {
                    return;
                }
                // Returning here leaves menuView.Enabled unchanged from its previous state.
                if (listScanResults.SelectedItems.Count != 1)
                {
                    return;
                }

                // Get selected listview item.
                ListViewItem listViewItem = listScanResults.SelectedItems[0];
                if (listViewItem == null)
                {
                    return;
                }

                ScanDetectionObject scanDetection = (ScanDetectionObject)listViewItem.Tag;
                if (scanDetection == null)
                {
                    return;
                }

                // Viewing is only available for Files and Folders.
                if (scanDetection.ObjectType == ScanDetectionObject.ObjectTypes.File)
                {
                    // File and Folder objects enable viewing; every other object type disables it
                    // below.
                    menuView.Enabled = true;
                }
                else if (scanDetection.ObjectType == ScanDetectionObject.ObjectTypes.Folder)
                {
                    menuView.Enabled = true;
                }
                else
                {
                    menuView.Enabled = false;
                }
            }
            catch (Exception Error)
            {
                Common.APIFunctions.ExceptionHandle(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().ReflectedType.Name + ".cs", "rsUI", Error);
            }
        }
        #endregion
    }
}
