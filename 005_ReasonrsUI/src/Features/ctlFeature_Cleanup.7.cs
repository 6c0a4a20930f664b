/*
 * Updates the cleanup control's labels and list for the analysis and cleaning stages. analyzeCache
 * resets the view so only analysis can be started. The two result methods choose a singular or
 * plural localized message by count, then fill in the formatted byte total and the file count. The
 * progress and prefix methods each act on one analysis entry, whose key matches a list item key.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Reason.rsEngine.Utilities;
using Microsoft.Win32;
using Reason.rsUI.Managers;
using Reason.rsUtils;

#pragma warning disable 1591

namespace Reason.rsUI.Features
{
    public partial class ctlFeature_Cleanup : UserControl
    {
        private void analyzeCache()
        {
            lblAnalysis.Text = LanguageManager.getString("489786", "489880");
            lblProgress.Visible = false;
            pictLoading.Visible = false;
            cmdAnalyze.Enabled = true;
            cmdClean.Enabled = false;
        }

        private void showCleanedResults(int totalFilesCleaned, long totalFileBytesCleaned)
        {
            string text;
            // A count of exactly 1 selects the singular message, while 0 and every other count use
            // the plural one.
            if (totalFilesCleaned == 1)
                text = LanguageManager.getString("489916", "490038");
            else
                text = LanguageManager.getString("490094", "490202");
            lblAnalysisResults.Text = text.Replace("184316", StringUtils.FormatBytes(totalFileBytesCleaned)).Replace("135482", totalFilesCleaned.ToString("181786"));
        }

        private void showAnalysisProgress(KeyValuePair<string, Cleaner.Cleaner.AnalysisResult> kvp)
        {
            lblProgress.Text = LanguageManager.getString("182730", "182814") + "131560" + kvp.Value.getName();
        }

        private void prefixItemText(KeyValuePair<string, Cleaner.Cleaner.AnalysisResult> kvp)
        {
            // The item is found by the entry's key, and the prefix is added on every call, so
            // calling this twice for one key adds the prefix twice.
            listViewItems.Items[kvp.Key].Text = "490276" + listViewItems.Items[kvp.Key].Text;
        }

        private void showRemainingResults(int totalFilesRemaining, long totalFileBytesRemaining)
        {
            string text;
            if (totalFilesRemaining == 1)
                text = LanguageManager.getString("490300", "490426");
            else
                text = LanguageManager.getString("490486", "490598");
            // The byte total is formatted by StringUtils.FormatBytes before it replaces its token,
            // and the count replaces the other token.
            lblAnalysisResults.Text = text.Replace("184316", StringUtils.FormatBytes(totalFileBytesRemaining)).Replace("135482", totalFilesRemaining.ToString("181786"));
        }
    }
}
