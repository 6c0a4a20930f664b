/*
 * Restores the selected quarantined startup entry on a worker thread, records the restore in the
 * event log and the history, then updates controls on the UI thread and refreshes the list.
 * Program.AutoSettings stays true only while this runs.
 */
using System;
using System.Windows.Forms;
using Reason.rsEngine;
using System.Reflection;

namespace Reason.rsUI.Features
{
    internal partial class ctlFeature_Startups : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Runs off the UI thread, so every control change below goes through Invoke.
        /// </summary>
        private void BackWorker_fixEnabled(object ignoredState)
        {
            try
            {
                Program.AutoSettings = true;
                ASEPObject oASEPObject = SelectedASEPObject;
                // The entry is found by its quarantine GUID, not by its path.
                Reason.rsEngine.ASEPQuarantine.restoreQuarantine(oASEPObject.QuarantineGUID);

                // Each risk column is 1 only when Risk matches it: SUSPICIOUS gives 0,1,0,0, and
                // any other risk gives all zeros.
                Reason.rsUtils.EventLogManager.addQueuedEventLog(new Reason.rsUtils.EventLogManager.EventLog("Enabled", oASEPObject.FileObject.SHA1, oASEPObject.FilePath,
                    "Enabled", oASEPObject.ASEP, 0, 0, (oASEPObject.Risk == Reason.rsEngine.ScanObject.Risks.MALWARE ? 1 : 0), (oASEPObject.Risk == Reason.rsEngine.ScanObject.Risks.SUSPICIOUS ? 1 : 0), (oASEPObject.Risk == Reason.rsEngine.ScanObject.Risks.CAUTION ? 1 : 0), (oASEPObject.Risk == Reason.rsEngine.ScanObject.Risks.UNKNOWN ? 1 : 0), 0, Program.CurrentVersion, Reason.rsUI.Managers.ConfigurationManager.FeaturesActive));
                Reason.rsUI.Managers.HistoryManager.AddHistory(new Managers.HistoryManager.HistoryObject(Reason.rsUI.Managers.HistoryManager.HistoryObject.HistoryTypes.Removal_ASEP_Enabled, oASEPObject.ASEP, oASEPObject.FilePath, ""));

                // IsDisposed is checked before each Invoke because the control may have closed
                // while the worker ran.
                if (!this.IsDisposed)
                    this.progressBar.Invoke(new MethodInvoker(delegate() { this.SetProgress(80); }));
                if (!this.IsDisposed)
                    this.listViewItems.Invoke(new MethodInvoker(delegate() { this.listViewItems.Enabled = true; }));
                if (!this.IsDisposed)
                    this.progressBar.Invoke(new MethodInvoker(delegate() { this.progressBar.Visible = false; }));
                if (!this.IsDisposed)
                    this.toggleShowWindows.Invoke(new MethodInvoker(delegate() { this.toggleShowWindows.Enabled = true; }));

                // The status message is shown only after a language has loaded.
                if (Reason.rsUI.Managers.LanguageManager.LanguageLoaded())
                    Program.statusNotification("ASEP enabled", 3000);

                this.RefreshList();
            }
            catch (Exception ex)
            {
                // Any failure is logged, and the UI updates not yet reached are skipped.
                Reason.rsEngine.LogManager.logError("BackWorker_fixEnabled", "ctlFeature_Startups.cs", "Not critical, but should be something wrong.", "ctlFeature_Startups.cs::BackWorker_fixEnabled()", ex);
            }
            finally
            {
                // This resets even on failure, so the flag never stays set.
                Program.AutoSettings = false;
            }
        }
    }
}
