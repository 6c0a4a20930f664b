using System.Linq;
using System.Windows.Forms;
using Reason.rsUI.Managers;

namespace Reason.rsUI
{
    /// <summary>The cleanup screen's details of one result: its description and every location it cleans (or cleaned).</summary>
    internal class frmCleanerDetails : frmMessageBox
    {
        internal frmCleanerDetails(Cleaner.Cleaner.AnalysisResult result)
            : base(result.Description.Length > 0 ? result.Description : Cleaner.Cleaner.AnalysisResult.GroupDescription(result.Group), result.getDisplayName(),
                MessageBoxButtons.OK, MessageBoxDefaultButton.Button1, MessageBoxIcon.None, false, "", 0, 0, null)
        {
            ListBox paths = new ListBox { Width = 380, Height = 180, HorizontalScrollbar = true, IntegralHeight = false };
            paths.Items.AddRange(result.Paths.Keys.Select(p => result.PathsToNames.ContainsKey(p) ? result.PathsToNames[p] + "  (" + p + ")" : p).Cast<object>().ToArray());
            if (result.Result != Cleaner.Cleaner.enm_Result.NONE)
                paths.Items.Insert(0, LanguageManager.GetText("CleanerDetails.Result", "Result") + ": " + result.Result + " (" + result.GroupCounter + ")");
            addControl(paths);
        }
    }
}
