using System;
using System.Windows.Forms;
using Reason.rsEngine;
using Reason.rsUI.BaseControls;
using Reason.rsUI.Managers;

namespace Reason.rsUI.Features
{
    public partial class ctlFeature_Settings_Scanning : UserControl
    {
        /// <summary>The page's own click (saving the schedule again); the designer wires the controls' events, and
        /// didload is set once Load has shown the stored choices.</summary>
        private void InitializeEventHandlers()
        {
            Click += ctlFeature_Settings_Scanning_Click;
        }

        /// <summary>The stored choices are shown before didload lets the handlers save anything.</summary>
        private void ctlFeature_Settings_Scanning_Load(object sender, EventArgs e)
        {
            SetupProperties();
            didload = true;
        }

        /// <summary>Stores an option as "true"/"false", the form SetupProperties reads back; changes made while
        /// the page loads are not stored.</summary>
        private void saveOption(string name, bool value)
        {
            try
            {
                if (!didload) return;
                Settings.setSetting(name, value ? "true" : "false");
                frmBase.Note(Program.GetString(2507), 3000);
            }
            catch (Exception ex)
            {
                LogManager.logError("rsUI", "ctlFeature_Settings_Scanning", "saveOption", name, ex);
            }
        }

        private void ckScanning_CheckedChanged(object sender, EventArgs e)
        {
            if (!didload) return;
            SaveScheduler();
            frmBase.Note(Program.GetString(2507), 3000);
        }

        private void ckCompoundOLE_CheckedChanged(object sender, EventArgs e) { saveOption("AntivirusScanOLEFiles", ckCompoundOLE.Checked); }

        private void ckMethodsSignatures_CheckedChanged(object sender, EventArgs e) { saveOption("AntivirusMethodsSignatures", ckMethodsSignatures.Checked); }

        private void ckMethodsHeuristics_CheckedChanged(object sender, EventArgs e) { saveOption("AntivirusMethodsHeuristics", ckMethodsHeuristics.Checked); }

        private void ckMethodsCloud_CheckedChanged(object sender, EventArgs e) { saveOption("AntivirusMethodsCloud", ckMethodsCloud.Checked); }

        private void ckNoificationScanScheduled_CheckedChanged(object sender, EventArgs e) { saveOption("NotificationAntivirusScanScheduled", ckNoificationScanScheduled.Checked); }

        private void help_Click(object sender, EventArgs e)
        {
            try { HelpManager.ShowHelp(ParentForm, "Settings", "Scanning"); }
            catch (Exception ex) { LogManager.logError("rsUI", "ctlFeature_Settings_Scanning", "help_Click", "", ex); }
        }
    }
}
