using System;
using System.Linq;
using System.Windows.Forms;
using Reason.rsEngine;
using Reason.rsUI.Managers;

namespace Reason.rsUI
{
    /// <summary>
    /// The locations the cleanup leaves alone (the global list HFS_CLEANER_EXCLUSIONS), one a line; OK keeps the edited list.
    /// </summary>
    internal class frmCleanerExclusions : frmMessageBox
    {
        private const string ListName = "HFS_CLEANER_EXCLUSIONS";
        private readonly TextBox txtLocations = new TextBox { Multiline = true, ScrollBars = ScrollBars.Both, WordWrap = false, Width = 380, Height = 180 };

        internal frmCleanerExclusions()
            : base(LanguageManager.GetText("CleanerExclusions.Text", "Locations the cleanup leaves alone, one a line:"), LanguageManager.GetText("CleanerExclusions.Title", "Cleanup exclusions"),
                MessageBoxButtons.OKCancel, MessageBoxDefaultButton.Button1, MessageBoxIcon.None, false, "", 0, 0, null)
        {
            txtLocations.Lines = GlobalLists.getGlobalLists(ListName).ToArray();
            addControl(txtLocations);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
                GlobalLists.setGlobalList(ListName, txtLocations.Lines.Select(l => l.Trim()).Where(l => l.Length > 0));
            base.OnFormClosed(e);
        }
    }
}
