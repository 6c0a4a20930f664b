/*
 * The ScanResults control removes a detection from the section that holds it, replaces the results
 * panel with an HTML empty-state message, counts the sections still on show, and widens its
 * children when the control is resized. Single and selected quarantine requests both pass through
 * quarantineDetections. That method checks the removal-trial subscription, asks for confirmation,
 * disables the panel, shows the busy overlay and hands the list to quarantineWorker on a
 * thread-pool thread. onQuarantineProgress turns each progress report into a line of busy text.
 * Each method except the resize handler catches and logs its own exceptions under its method name.
 */
namespace Reason.rsUI
{    /// <summary>
///     Summary description for ScanResults.
/// </summary>    
internal partial class ScanResults : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Only ScanResultsSection children are checked, because the null test skips any other
        /// control. The loop stops at the first section whose hasDetection is true, so if two
        /// sections held the same id, only the first one is changed.
        /// </summary>
        internal void removeDetection(string detectionId)
        {
            try
            {
                foreach (System.Windows.Forms.Control control in panelScanResults.Controls)
                {
                    ScanResultsSection section = control as ScanResultsSection;
                    if (section == null || !section.hasDetection(detectionId))
                        continue;
                    section.removeDetection(detectionId);
                    break;
                }
            }
            catch (System.Exception ex)
            {
                Reason.rsEngine.LogManager.logError("rsUI", "ScanResults", "removeDetection", "", ex);
            }
        }

        /// <summary>
        /// Each call creates a new HtmlPanel and adds it to this control's Controls, not to
        /// panelScanResults. It then hides panelScanResults so the fill-docked panel takes the
        /// space. A second call adds another panel, and the field then refers to the newest one.
        /// </summary>
        private void showEmptyPanel()
        {
            try
            {
                htmlPanelEmpty = new Reason.rsUICtls.HtmlRenderer.HtmlPanel();
                htmlPanelEmpty.BackColor = this.BackColor;
                htmlPanelEmpty.Visible = true;
                htmlPanelEmpty.AutoScroll = true;
                System.Text.StringBuilder html = new System.Text.StringBuilder("");
                html.Append("<div class=\"empty-title\">No items to show</div>");
                html.Append("<div class=\"empty-text\">There are no scan results.</div>");
                // The whole HTML string goes through translate before it becomes the panel text.
                htmlPanelEmpty.Text = Program.oResourceManager.translate(html.ToString());
                panelScanResults.Visible = false;
                htmlPanelEmpty.Dock = System.Windows.Forms.DockStyle.Fill;
                this.Controls.Add(htmlPanelEmpty);
            }
            catch (System.Exception ex)
            {
                Reason.rsEngine.LogManager.logError("rsUI", "ScanResults", "showEmptyPanel", "", ex);
            }
        }

        /// <summary>
        /// A child is counted only when it is a ScanResultsSection, its Visible is true and
        /// markedHide is false. For example, three sections with one hidden and one marked hide
        /// give 1. Because WinForms reports Visible as false under a hidden parent, the count is 0
        /// after showEmptyPanel. If an exception occurs, the count reached so far is returned.
        /// </summary>
        internal int getVisibleSectionCount()
        {
            int count = 0;
            try
            {
                foreach (System.Windows.Forms.Control control in panelScanResults.Controls)
                {
                    if (!(control is ScanResultsSection))
                        continue;
                    if (!control.Visible)
                        continue;
                    if (((ScanResultsSection)control).markedHide)
                        continue;
                    count++;
                }
            }
            catch (System.Exception ex)
            {
                Reason.rsEngine.LogManager.logError("rsUI", "ScanResults", "getVisibleSectionCount", "", ex);
            }
            return count;
        }

        private void ScanResults_Resize(object sender, System.EventArgs e)
        {
            resizeSections();
        }

        /// <summary>
        /// Every child, not only sections, is set to the panel width minus the system vertical
        /// scroll bar width while that bar shows. For example, a 600 panel with a 17 bar gives 583.
        /// ResumeLayout sits in the outer finally, so layout resumes even when the loop throws.
        /// </summary>
        private void resizeSections()
        {
            try
            {
                try
                {
                    panelScanResults.HorizontalScroll.Visible = false;
                    panelScanResults.SuspendLayout();
                    try
                    {
                        // Scroll-bar visibility is read once before the loop, so all children get
                        // the same width even if narrowing them changes whether the bar is needed.
                        bool verticalScrollVisible = panelScanResults.VerticalScroll.Visible;
                        foreach (System.Windows.Forms.Control control in panelScanResults.Controls)
                        {
                            control.Width = panelScanResults.Width - (verticalScrollVisible ? System.Windows.Forms.SystemInformation.VerticalScrollBarWidth : 0);
                        }
                    }
                    catch (System.Exception ex)
                    {
                        Reason.rsEngine.LogManager.logError("rsUI", "ScanResults", "resizeSections", "sections", ex);
                    }
                }
                catch (System.Exception ex)
                {
                    Reason.rsEngine.LogManager.logError("rsUI", "ScanResults", "resizeSections", "", ex);
                }
            }
            finally
            {
                panelScanResults.ResumeLayout();
            }
        }

        /// <summary>
        /// An empty selection shows an information message and quarantines nothing.
        /// </summary>
        internal void quarantineSelected(bool restorePoint)
        {
            try
            {
                System.Collections.Generic.List<Reason.rsEngine.ScanManager.ScanDetectionObject> detections = getSelectedDetections();
                if (detections.Count != 0)
                {
                    quarantineDetections(detections, restorePoint);
                    return;
                }
                Program.showMessage(this.ParentForm, "No items are selected.", "Quarantine", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.MessageBoxIcon.Asterisk);
            }
            catch (System.Exception ex)
            {
                Reason.rsEngine.LogManager.logError("rsUI", "ScanResults", "quarantineSelected", "", ex);
            }
        }

        /// <summary>
        /// A null detection is ignored without any message. Otherwise the detection is wrapped in a
        /// one-item list so it follows the same confirmation and worker path.
        /// </summary>
        internal void quarantineDetection(Reason.rsEngine.ScanManager.ScanDetectionObject detection, bool restorePoint)
        {
            try
            {
                if (detection == null)
                    return;
                quarantineDetections(new System.Collections.Generic.List<Reason.rsEngine.ScanManager.ScanDetectionObject>() { detection }, restorePoint);
            }
            catch (System.Exception ex)
            {
                Reason.rsEngine.LogManager.logError("rsUI", "ScanResults", "quarantineDetection", "", ex);
            }
        }

        internal void quarantineDetections(System.Collections.Generic.List<Reason.rsEngine.ScanManager.ScanDetectionObject> scanDetectionObjects, bool restorePoint)
        {
            try
            {
                // A null or empty list returns before any license check or prompt, so the user
                // sees nothing.
                if (scanDetectionObjects == null)
                    return;
                if (scanDetectionObjects.Count == 0)
                    return;
                // The subscription is checked only in RemovalTrial mode. An expired or cancelled
                // status opens the purchase dialog for the Removals feature and returns without
                // quarantining; any other status falls through to the confirmation.
                if (Managers.ConfigurationManager.LicenseMode == Managers.ConfigurationManager.LicenseModes.RemovalTrial)
                {
                    Reason.rsUtils.SubscriptionManager.SubscriptionStatuses status = Reason.rsUtils.SubscriptionManager.getSubscriptionStatus();
                    if (status == Reason.rsUtils.SubscriptionManager.SubscriptionStatuses.Expired || status == Reason.rsUtils.SubscriptionManager.SubscriptionStatuses.Cancelled)
                    {
                        using (frmSubscriptionTrialPurchase purchaseForm = new frmSubscriptionTrialPurchase(frmSubscriptionTrialPurchase.Features.Removals))
                        {
                            Program.showDialog(purchaseForm, Program.ofrmMain, false, true, true);
                        }
                        return;
                    }
                }
                System.Text.StringBuilder message = new System.Text.StringBuilder("");
                // The count sets the plural form: 1 gives "1 item", and 3 gives "3 items".
                message.AppendLine("You are about to quarantine " + scanDetectionObjects.Count.ToString() + " item" + (scanDetectionObjects.Count == 1 ? "" : "s") + ".");
                message.AppendLine("Quarantined items are moved to a safe location and can be restored later.");
                message.AppendLine("Do you want to continue?");
                if (Program.showMessage(this.ParentForm, Program.oResourceManager.translate(message.ToString()), "Quarantine", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.Yes)
                    return;
                // The started event is raised only after the user answers Yes, and before the
                // panel is disabled and the work is queued.
                if (QuarantineStartedEvent != null)
                    QuarantineStartedEvent();
                panelScanResults.Enabled = false;
                Program.ofrmMain.showBusy(true, "Quarantine", "Please wait...", "", true);
                // The lambda captures the same list object and restorePoint, so the worker sees
                // any later change the caller makes to that list. This method leaves the panel
                // disabled and the busy overlay showing; re-enabling them is not done here.
                System.Threading.ThreadPool.QueueUserWorkItem(state => quarantineWorker(scanDetectionObjects, restorePoint));
            }
            catch (System.Exception ex)
            {
                Reason.rsEngine.LogManager.logError("rsUI", "ScanResults", "quarantineDetections", "", ex);
            }
        }

        /// <summary>
        /// The name falls back to "unknown item" when detection is null or has an empty
        /// DetectionName. The Quarantining, Error, Failed and Quarantined cases post nothing for a
        /// null detection. CreatingRestorePoint always posts its fixed text, and any other value
        /// posts info only when it is non-empty.
        /// </summary>
        private void onQuarantineProgress(Reason.rsEngine.ScanManager.Quarantine.QuarantineDetails details, Reason.rsEngine.ScanManager.ScanDetectionObject detection, string info)
        {
            try
            {
                string name = detection != null && detection.DetectionName.Length > 0 ? detection.DetectionName : "unknown item";
                switch (details)
                {
                    case Reason.rsEngine.ScanManager.Quarantine.QuarantineDetails.Quarantining:
                        if (detection != null)
                            Program.ofrmMain.updateBusy("Quarantine", "", "Quarantining " + name);
                        break;
                    case Reason.rsEngine.ScanManager.Quarantine.QuarantineDetails.Error:
                    case Reason.rsEngine.ScanManager.Quarantine.QuarantineDetails.Failed:
                        if (detection != null)
                            Program.ofrmMain.updateBusy("Quarantine", "", "Could not quarantine " + name + (info.Length > 2 && !info.Equals(name) ? " (" + info + ")" : ""));
                        break;
                    case Reason.rsEngine.ScanManager.Quarantine.QuarantineDetails.Quarantined:
                        if (detection != null)
                            Program.ofrmMain.updateBusy("Quarantine", "", "Quarantined " + name);
                        break;
                    case Reason.rsEngine.ScanManager.Quarantine.QuarantineDetails.CreatingRestorePoint:
                        Program.ofrmMain.updateBusy("Quarantine", "", "Creating a system restore point...");
                        break;
                    default:
                        if (info.Length > 0)
                            Program.ofrmMain.updateBusy("Quarantine", "", info);
                        break;
                }
            }
            catch (System.Exception ex)
            {
                Reason.rsEngine.LogManager.logError("rsUI", "ScanResults", "onQuarantineProgress", "", ex);
            }
        }
    }
}
