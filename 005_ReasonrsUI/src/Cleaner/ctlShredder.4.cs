/*
 * Fills the shredder's list view with folder or file paths chosen for wiping, then restores the
 * idle state of the controls. The list and button changes go through Invoke so they run on the
 * thread that owns each control. Entries are keyed by their lower-cased path, and that key is
 * checked first to skip duplicates. Most steps test IsDisposed first so nothing is invoked once
 * the control is gone.
 */
#region USING DIRECTIVES

using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using Reason.rsEngine;
using Reason.rsUICtls.BaseControls;

#endregion
namespace Reason.rsUI.Cleaner
{
  partial class ctlShredder : System.Windows.Forms.UserControl
  {
    /// <summary>
    /// Adds each folder to the "Folders" group. A folder is skipped when it is already listed, when
    /// it no longer exists on disk, or when Shredder.IsFolderAllowed rejects it.
    /// </summary>
    void AddToList(List<string> folders)
    {

      #region BROWSE FOLDER

      try
      {
        foreach (var folder in folders)
        {
          //-- folder already exists ?
          var exists = false;
          // If the control is already disposed, this lookup is skipped and exists stays false.
          if (!IsDisposed)
            listViewItems.Invoke(new MethodInvoker(() => { exists = listViewItems.Items[folder.ToLower()] != null; }));

          if (exists)
            continue;

          if (false == Directory.Exists(folder))
            continue;

          if (false == Shredder.IsFolderAllowed(folder))
            continue;

          var oListViewItem = new ListViewItem(listViewItems.Groups["Folders"]); //-- add the list viewitem to the folder groups

          oListViewItem.Text = Path.GetFileName(folder);
          oListViewItem.SubItems.Add(folder);
          // The lower-cased name is the key the duplicate lookup reads, so "C:\Temp" and "c:\temp"
          // count as the same entry.
          oListViewItem.Name = folder.ToLower();
          oListViewItem.ImageKey = "folder";

          if (IsDisposed)
            continue;

          listViewItems.Invoke(new MethodInvoker(() => { listViewItems.Items.Add(oListViewItem); }));
        }

        // With three folders listed, the header reads "Folders required for wipe operation (3
        // Folders)".
        if (!IsDisposed)
          listViewItems.Invoke(new MethodInvoker(() => { listViewItems.Groups["Folders"].Header = "Folders required for wipe operation (" + listViewItems.Groups["Folders"].Items.Count.ToString() + " Folders)"; }));

        if (!IsDisposed)
          cmdShred.Invoke(new MethodInvoker(() => { cmdShred.Enabled = true; }));

        if (!IsDisposed)
          cmdAddFiles.Invoke(new MethodInvoker(() => { cmdAddFiles.Visible = true; }));

        if (!IsDisposed)
          cmdAddFolders.Invoke(new MethodInvoker(() => { cmdAddFolders.Visible = true; }));

        if (!IsDisposed)
          pictLoading.Invoke(new MethodInvoker(() => { pictLoading.Visible = false; }));
      }
      catch (Exception err) { LogManager.logError("Shredder", "AddToList", "Method()", "Method()", err); }

      #endregion
    }

    /// <summary>
    /// Holds both path lists in one value so they can be passed through the single object parameter
    /// of the overload below.
    /// </summary>
    struct Params
    {
      public List<string> Files, Folders;
    }

    /// <summary>
    /// Adds each file to the "Files" group. Unlike the folder overload, this one does not check the
    /// file on disk or ask Shredder whether it is allowed.
    /// </summary>
    void AddToList(object args)
    {
      List<string> Files = ((Params)args).Files;
      List<string> Folders = ((Params)args).Folders;


      #region BROWSE FILES

      try
      {
        foreach (var file in Files)
        {
          //-- file already exists ?
          var exists = false;
          Invoke(new MethodInvoker(() => { exists = listViewItems.Items[file.ToLower()] != null; }));

          if (exists)
            continue;

          var oListViewItem = new ListViewItem(listViewItems.Groups["Files"]); //-- add the list viewitem to the files group


          Invoke(new MethodInvoker(() => { listViewItems.Items.Add(oListViewItem); }));


          // A return here ends the whole method, so the header and button updates below are
          // skipped as well.
          if (IsDisposed)
            return;
          oListViewItem.SubItems.Add(file);

          if (IsDisposed)
            return;
          oListViewItem.Text = Path.GetFileName(file);

          if (IsDisposed)
            return;
          oListViewItem.Name = file.ToLower();

          oListViewItem.ImageKey = "file";
        }

        if (!IsDisposed)
          Invoke(new MethodInvoker(() => { listViewItems.Groups["Files"].Header = ("Files required for wipe operation (" + listViewItems.Groups["Files"].Items.Count).ToString() + " Files)"; }));

        if (!IsDisposed)
          Invoke(new MethodInvoker(() => { cmdShred.Enabled = true; }));

        if (!IsDisposed)
          Invoke(new MethodInvoker(() => { cmdAddFiles.Visible = true; }));

        if (!IsDisposed)
          Invoke(new MethodInvoker(() => { cmdAddFolders.Visible = true; }));

        if (!IsDisposed)
          Invoke(new MethodInvoker(() => { pictLoading.Visible = false; }));
      }
      catch (Exception err) { LogManager.logError("Shredder", "AddToList", "Method()", "Method()", err); }

      #endregion

    }
  }
}
