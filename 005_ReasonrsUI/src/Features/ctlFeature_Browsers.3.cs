/*
 * Handles the per-item actions of the browser feature's list view: a details box, the context menu
 * check, showing a file in Explorer and opening it through the shell. Each click handler acts only
 * when exactly one item with a non-null Tag is selected. The Explorer and open actions, and the
 * file-details path of ShowItemDetails, need a Tag that is a BrowserObject wrapping an ASEPObject.
 * ShowItemDetails builds the text, picks an icon, shows the box and then disposes the icon.
 * Exceptions in every handler go to rk.DisplayMessage under the same calling key and message.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using Reason.rsEngine;
using Reason.rsEngine.Utilities;
using Reason.rsEngine.Utilities.WebBrowserUtils;
using Reason.rsUICtls.BaseControls;
using System.Data;
using Microsoft.Win32;

namespace Reason.rsUI.Features
{
    public partial class ctlFeature_Browsers : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Shows a details box for one item by one of two paths: entries holding an ASEPObject get
        /// their name, file details and an icon, while other entries whose text is longer than 10
        /// characters get that text plus an issue description.
        /// </summary>
        private void ShowItemDetails(System.Windows.Forms.ListViewItem oItem)
        {
            try
            {
                if (oItem == null) return;
                if ((oItem.Tag) == null) return;

                if (oItem.Tag is BrowserObject && ((BrowserObject)oItem.Tag).BrowserObjectData is ASEPObject)
                {
                    ASEPObject oSt = (ASEPObject)((BrowserObject)oItem.Tag).BrowserObjectData;
                    if (oSt == null) return;

                    // The FileObject is created from FilePath on first use and stored on the
                    // ASEPObject, so later calls reuse it.
                    if (oSt.FileObject == null) oSt.FileObject = new FileObject(oSt.FilePath);

                    if (oSt.FileObject != null)
                    {
                        StringBuilder strDet = new StringBuilder("");

                        strDet.Append(oSt.Name);

                        strDet.Append(m_rk.oStrings.GetString("MSG_FILEDETAILS"));
                        strDet.Append(oSt.FileObject.GetFileDetails());

                        Image oImg = null;
                        // When the ASEP text contains the localized Chrome label, the icon comes
                        // from the extension manifest, not from the file itself.
                        if (oSt.ASEP.Contains(m_rk.oStrings.GetString("TXT_CHROME")))
                        {
                            Chrome.Maifest mf = (Chrome.Maifest)HelperTool.GetManifest(oSt.FilePath);
                            if (mf != null)
                            {
                                // Any failure while loading a manifest icon leaves oImg null, and
                                // the box is still shown without an image.
                                try
                                {
                                    // The 48-pixel icon is tried before the 128-pixel one;
                                    // whichever is used is scaled to 32x32.
                                    if (mf.pathIcon48.Length > 0 && HelperTool.FileExists(mf.pathIcon48))
                                    {
                                        oImg = new Bitmap(Image.FromFile(mf.pathIcon48), 32, 32);
                                    }
                                    else if (mf.pathIcon128.Length > 0 && HelperTool.FileExists(mf.pathIcon128))
                                    {
                                        oImg = new Bitmap(Image.FromFile(mf.pathIcon128), 32, 32);
                                    }
                                }
                                catch { }
                            }
                        }
                        else
                        {
                            oImg = HelperTool.GetIconFromFilePath(HelperTool.IsNotLinkGetPathFile(oSt.FilePath));
                        }

                        // The caption comes from GetCallingforlistView and the box is 640 wide;
                        // the image is passed in here and disposed only after this call returns.
                        m_rk.oUIMan.MessageBox(Program.ofrmMain, strDet.ToString(), GetCallingforlistView(oItem), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.MessageBoxIcon.None, false, "", 0, 640, oImg);
                        if (oImg != null)
                        {
                            oImg.Dispose();
                            oImg = null;
                        }
                    }
                }
                else if (!string.IsNullOrEmpty(oItem.Text) && oItem.Text.Length > 10)
                {
                    // The default caption comes from GetCallingforlistView and is replaced below
                    // when column 4 names a known item type.
                    string sTextDet = (string)GetCallingforlistView(oItem);

                    // Column index 4 holds the item type text; if the item has fewer than five
                    // subitems, the indexer throws and the catch block reports it.
                    if (oItem.SubItems != null && oItem.SubItems[4] != null && oItem.SubItems[4].Text != null && oItem.SubItems[4].Text.Length > 0)
                    {
                        // These checks run in order and a later match overwrites an earlier one.
                        // For example, text "PluginService" contains both "Plugin" and
                        // "PluginService", so the caption ends up formatted with PluginService.
                        if (oItem.SubItems[4].Text.Contains(ResolveRules.ItemTypeEnum.Plugin.ToString()))
                            sTextDet = (string)string.Format(lblListHeaderDetails.Text, ResolveRules.ItemTypeEnum.Plugin.ToString());

                        if (oItem.SubItems[4].Text.Contains(ResolveRules.ItemTypeEnum.PluginService.ToString()))
                            sTextDet = (string)string.Format(lblListHeaderDetails.Text, ResolveRules.ItemTypeEnum.PluginService.ToString());

                        if (oItem.SubItems[4].Text.Contains(ResolveRules.ItemTypeEnum.BrowserHelperObject.ToString()))
                            sTextDet = (string)string.Format(lblListHeaderDetails.Text, ResolveRules.ItemTypeEnum.BrowserHelperObject.ToString());

                        if (oItem.SubItems[4].Text.Contains(ResolveRules.ItemTypeEnum.Extension.ToString()))
                            sTextDet = (string)string.Format(lblListHeaderDetails.Text, ResolveRules.ItemTypeEnum.Extension.ToString());
                    }

                    // The body is the item text, a blank line, then the localized issue
                    // description; no image is shown on this path.
                    m_rk.oUIMan.MessageBox(Program.ofrmMain, string.Concat(oItem.Text, Environment.NewLine, Environment.NewLine, m_rk.oStrings.GetString("TEXT_ISSUEDESCRIPTION")), sTextDet, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.MessageBoxIcon.None, false, "", 0, 640, null);
                }
            }
            catch (Exception ex)
            {
                rk.DisplayMessage(m_rk.GetString("CALLING_KEY"), m_rk.GetString("MSG_UNABLETOGETDETAILS"), ex, true);
            }
        }

        /// <summary>
        /// Cancels the menu only when the single selected item's Tag is not a BrowserObject holding
        /// an ASEPObject. When no item or several items are selected, or the Tag is null, the
        /// method returns without setting Cancel, so the menu still opens.
        /// </summary>
        private void contextMenu_Opening(object sender, CancelEventArgs e)
        {
            System.Windows.Forms.ListViewItem oItem = null;

            try
            {
                if (listViewItems.SelectedItems == null) return;
                if (listViewItems.SelectedItems.Count != 1) return;

                if ((oItem = listViewItems.SelectedItems[0]) == null) return;
                if ((oItem.Tag) == null) return;

                if (!(oItem.Tag is BrowserObject) || !(((BrowserObject)oItem.Tag).BrowserObjectData is ASEPObject))
                {
                    e.Cancel = true;
                    return;
                }
            }
            catch (Exception ex)
            {
                rk.DisplayMessage(m_rk.GetString("CALLING_KEY"), m_rk.GetString("MSG_UNABLETOGETDETAILS"), ex, true);
            }
        }

        /// <summary>
        /// Forwards the single selected item to ShowItemDetails, which also handles items without
        /// an ASEPObject.
        /// </summary>
        private void ShowDetails_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.ListViewItem oItem = null;

            try
            {
                if (listViewItems.SelectedItems == null) return;
                if (listViewItems.SelectedItems.Count != 1) return;

                if ((oItem = listViewItems.SelectedItems[0]) == null) return;
                if ((oItem.Tag) == null) return;

                ShowItemDetails(oItem);
            }
            catch (Exception ex)
            {
                rk.DisplayMessage(m_rk.GetString("CALLING_KEY"), m_rk.GetString("MSG_UNABLETOGETDETAILS"), ex, true);
            }
        }

        /// <summary>
        /// Opens Explorer with the entry's file highlighted in its folder; entries that are not
        /// ASEP objects are ignored.
        /// </summary>
        private void OpenFileLocation_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.ListViewItem oItem = null;
            ASEPObject oSt = null;

            try
            {
                if (listViewItems.SelectedItems == null) return;
                if (listViewItems.SelectedItems.Count != 1) return;

                if ((oItem = listViewItems.SelectedItems[0]) == null) return;

                if ((oItem.Tag) == null) return;
                if (!(oItem.Tag is BrowserObject) || !(((BrowserObject)oItem.Tag).BrowserObjectData is ASEPObject))
                {
                    return;
                }

                oSt = (ASEPObject)((BrowserObject)oItem.Tag).BrowserObjectData;
                if (oSt == null) return;

                // The path is wrapped in quotes after "/select," so that paths containing spaces
                // stay one argument.
                RkImpl.Utilities.StartProcess("explorer.exe", string.Concat("/select,\"", oSt.FilePath, "\""), ProcessWindowStyle.Normal);
            }
            catch (Exception ex)
            {
                rk.DisplayMessage(m_rk.GetString("CALLING_KEY"), m_rk.GetString("MSG_UNABLETOGETDETAILS"), ex, true);
            }
        }

        /// <summary>
        /// Opens the entry's file with its shell association, but only when the file exists on
        /// disk.
        /// </summary>
        private void Open_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.ListViewItem oItem = null;
            ASEPObject oSt = null;

            try
            {
                if (listViewItems.SelectedItems == null) return;
                if (listViewItems.SelectedItems.Count != 1) return;

                if ((oItem = listViewItems.SelectedItems[0]) == null) return;

                if ((oItem.Tag) == null) return;
                // A Tag whose ToString is empty ends the action before the type check.
                if (oItem.Tag.ToString().Length == 0) return;
                if (!(oItem.Tag is BrowserObject) || !(((BrowserObject)oItem.Tag).BrowserObjectData is ASEPObject))
                {
                    return;
                }

                oSt = (ASEPObject)((BrowserObject)oItem.Tag).BrowserObjectData;
                if (oSt == null) return;

                if (HelperTool.FileExists(oSt.FilePath))
                {
                    HelperTool.ShellEx(oSt.FilePath);
                }
            }
            catch (Exception ex)
            {
                rk.DisplayMessage(m_rk.GetString("CALLING_KEY"), m_rk.GetString("MSG_UNABLETOGETDETAILS"), ex, true);
            }
        }
    }
}
