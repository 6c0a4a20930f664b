/*
 * Progress callbacks for the shredder control. ProcStartingWork and ProcFinishingWork relabel the
 * list item keyed by the lowercased path, and the other two show the current file name in the
 * progress label.
 */
#region
using System;
using System.IO;
using System.Windows.Forms;
using Reason.rsUI.Managers;
#endregion

namespace Reason.rsUI.Cleaner {
    internal partial class ctlShredder : UserControl {
        public void ProcStartingWork(string folder) {
            // The lookup key is the lowercased path. The item is relabelled only if one exists
            // under that key.
            if (listViewItems.Items[folder.ToLower()] != null)
                listViewItems.Items[folder.ToLower()].Text = "╳" +
                                                             LanguageManager.TranslateString("ctlShredder", "Shredding").Replace("...", "") +
                                                             ": " +
                                                             listViewItems.Items[folder.ToLower()].Text;
        }

        public void ProcShreddingWork(string folder) {
            // The ellipsis is stripped from the translation and re-added after the name, so
            // "C:\Temp\a.txt" shows "Shredding a.txt...".
            lblProgress.Text =
                LanguageManager.TranslateString("ctlShredder", "Shredding").Replace("...", "") + " " +
                Path.GetFileName(folder) + "...";
        }

        public void ProcRenamingWork(string file) {
            lblProgress.Text =
                LanguageManager.TranslateString("ctlShredder", "Shredding").Replace("...", "") + " " +
                Path.GetFileName(file) + "...";
        }

        public void ProcFinishingWork(string folder) {
            // This method has no existence check, so the item must exist. Replace removes the
            // exact prefix ProcStartingWork added before adding "Shredded".
            listViewItems.Items[folder.ToLower()].Text = "╳" +
                                                         LanguageManager.TranslateString("ctlShredder", "Shredded") +
                                                         ": " +
                                                         listViewItems.Items[folder.ToLower()].Text.Replace(
                                                             "╳" +
                                                             LanguageManager.TranslateString("ctlShredder", "Shredding").Replace("...", "") +
                                                             ": ", "");
        }
    }
}
