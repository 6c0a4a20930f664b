/*
 * Handles the Remove button on the scan results list. It gathers the detection objects behind the
 * checked rows, skipping any row whose detection GUID is already pending removal, and may show the
 * registration form. It then hands the batch to RemoveScanResults, and logs any exception instead
 * of rethrowing it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Reason.rsUI.Features
{
    internal partial class ctlFeature_Scan_Results : UserControl
    {
        private void btnRemove_Click(object sender, EventArgs e)
        {
            try
            {
                // With no rows checked, a message box is shown and nothing is removed.
                if (listScanResults.CheckedItems.Count == 0)
                {
                    MessageBox.Show(Program.ofrmMain, LanguageObject.Caption("SCF9017"), LanguageObject.Message("SCF94113"), MessageBoxButtons.OK, MessageBoxDefaultButton.Button1, MessageBoxIcon.Asterisk);
                    return;
                }

                List<rsEngine.ScanManager.ScanDetectionObject> oscanResults = new List<rsEngine.ScanManager.ScanDetectionObject>();

                foreach (ListViewItem oItem in listScanResults.CheckedItems)
                {
                    // do not remove items that are being worked on!
                    if (ScanResultsPendingRemoval.Contains(oItem.SubItems[(int)ScanResultsListColumns.DetectionGuid].Text))
                    {
                        continue;
                    }

                    // A row whose Tag is not a ScanDetectionObject becomes null after the cast and
                    // is left out.
                    rsEngine.ScanManager.ScanDetectionObject oscanResult = oItem.Tag as rsEngine.ScanManager.ScanDetectionObject;

                    if (oscanResult != null)
                    {
                        oscanResults.Add(oscanResult);
                    }
                }

                // The registration form appears only when all six conditions hold, for example a
                // usage count of 10 or more and a licence email that matches the email pattern.
                if (Program.UsageCounter >= 10 &&
                    Program.MaxFreeScansExceeded == false &&
                    Program.mAPPS.Count == 0 &&
                    Program.mCONNECTORS.Count == 0 &&
                    Program.oLicense.Subscription.Status != rsUtils.SubscriptionManager.SubscriptionStatuses.Active &&
                    RegEx_Match(Program.oLicense.Email, Resources.sREGEXP_EMAIL_FORMAT))
                {
                    using (frmRegisterUser ofrmRegisterUser = new frmRegisterUser(false))
                    {
                        ofrmRegisterUser.Show(this.FindForm(), false, true, true);
                    }
                }

                // This still runs when the list is empty, such as when every checked row was
                // already pending removal.
                RemoveScanResults(oscanResults, false);
            }
            catch (Exception oErr)
            {
                ERROR_Handler.LogError(Resources.sModuleFile, Resources.sModuleName, Resources.sFUNC_SCAN_RESULTS, LanguageObject.Runtime("R0116"), oErr);
            }
        }
    }
}
