/*
 * Handles scan-engine events for the home control, turning them into label text, taskbar progress
 * and a progress-control refresh. Detections are kept in a set of lowercased paths so each path is
 * counted once. Progress percentages are accepted only if they rise within 1 to 100, and are
 * ignored while ScanPaused is set. Category changes become localized status text, and fatal errors
 * show a message box. Labels are set through BeginInvoke, and each handler logs its exceptions
 * instead of rethrowing them.
 */
using System;
using Reason.rsEngine;
using System.Linq;
using System.Windows.Forms;
using Reason.rsUICtls.BaseControls;
using Reason.rsUtils;
using Reason.rsUI.Managers;
using static Reason.rsEngine.ScanManager;

namespace Reason.rsUI.Features
{
    public partial class ctlFeature_Home : UserControl
    {
        /// <summary>
        /// Counts distinct threats by lowercased path, so "C:\A.exe" and "c:\a.exe" add only one
        /// entry. Risk Not and Unknown are never counted, and objectType plays no part in the
        /// decision.
        /// </summary>
        void EngineThreatFound(ScanManager.ScanDetectionObject.ObjectTypes objectType, ScanManager.ScanDetectionObject DetectionObject)
        {
            try
            {
                if (DetectionObject != null && DetectionObject.Risk != ScanObject.Risks.Not)
                {
                    if (DetectionObject.Risk == ScanObject.Risks.Unknown)
                        return;
                    // The duplicate check runs before the exclusion lookup, so a path already
                    // counted returns at once.
                    if (currentCountDetections.Contains(DetectionObject.DetectionObjectPath.ToLower()))
                        return;
                    // Entries the user excluded (by path, or by content with checkHash) are
                    // skipped before they are recorded, so they never raise the count.
                    if (ScanManager.IsExcludedEntriesSection(DetectionObject, true))
                        return;
                    // The path is recorded before the IsDisposed check, so detections still reach
                    // the set after the control is disposed, though no label update is queued
                    // then.
                    currentCountDetections.Add(DetectionObject.DetectionObjectPath.ToLower());
                    if (IsDisposed)
                        return;
                    // The lambda reads Count when it runs on the UI thread, not when it is queued,
                    // so the label may already show later detections.
                    lblScanDetected.BeginInvoke(new MethodInvoker(() => lblScanDetected.Text = currentCountDetections.Count.ToString()));
                }
            }
            catch (Exception ex) { LogManager.logError("Home", "ScanCategory", "Error detecting events", "", ex); }
        }

        /// <summary>
        /// Lets progress only move forward. If currentScanPercent is 40, then 40 and 35 are
        /// ignored, 41 is accepted and 101 is rejected. While paused, nothing is stored, so after
        /// resuming only values above the pre-pause percentage update the display.
        /// </summary>
        void EngineScanProgress(int percent)
        {
            try
            {
                if (!ScanPaused)
                {
                    if (percent <= 0)
                        return;
                    if (percent <= currentScanPercent)
                        return;
                    if (percent > 100)
                        return;
                    UpdateTaskbarProgress(percent);
                    currentScanPercent = percent;
                    // Stores when the last accepted value arrived, in DateTime ticks of 100
                    // nanoseconds each.
                    lastScanProgressPercentTime = DateTime.Now.Ticks;
                    ScanProgressControl();
                }
            }
            catch (Exception ex)
            {
                LogManager.logError("Home", "ScanProgress", "Could not update the scan progress bar", "", ex);
            }
        }

        /// <summary>
        /// While paused, this returns early and the labels keep their previous text. Otherwise it
        /// maps each category to localized text.
        /// </summary>
        private void EngineScanCurrentScanning(ScanCategories scanCategory)
        {
            try
            {
                if (ScanPaused)
                    return;

                // detail is never reassigned, so every category change clears the detail label.
                string category = "";
                string detail = "";

                switch (scanCategory)
                {
                    case ScanCategories.Preparing:
                        category = LanguageManager.GetText("HomeScanCategoryPreparing");
                        break;
                    case ScanCategories.DownloadDefinitions:
                        category = LanguageManager.GetText("HomeScanCategoryDownload");
                        break;
                    case ScanCategories.Processes:
                        category = FormatScanCategory("processes");
                        break;
                    case ScanCategories.Services:
                        category = FormatScanCategory("services");
                        break;
                    case ScanCategories.Registry:
                        category = FormatScanCategory("registry");
                        break;
                    case ScanCategories.Files:
                        category = FormatScanCategory("files");
                        break;
                    case ScanCategories.System:
                        category = FormatScanCategory("system");
                        break;
                    case ScanCategories.Kernel:
                        category = FormatScanCategory("kernel");
                        break;
                    case ScanCategories.DriversServices:
                        category = FormatScanCategory("drivers");
                        break;
                    case ScanCategories.ProcessingDefinitions:
                        category = LanguageManager.GetText("HomeScanCategoryRemote");
                        break;
                    case ScanCategories.DefinitionsZip:
                        category = LanguageManager.GetText("HomeScanCategoryDefinitions");
                        break;
                    case ScanCategories.UpdatingData:
                        category = LanguageManager.GetText("HomeScanCategoryUpdating");
                        break;
                    case ScanCategories.ProtectedServices:
                        category = FormatScanCategory("protected services");
                        break;
                    case ScanCategories.Operations:
                        category = FormatScanCategory("operations");
                        break;
                    case ScanCategories.Persistence:
                        category = FormatScanCategory("persistence");
                        break;
                    case ScanCategories.PersistenceScheduledTasks:
                        category = FormatScanCategory("scheduled tasks");
                        break;
                    case ScanCategories.PersistenceTasksInUse:
                        category = FormatScanCategory("tasks in use");
                        break;
                    case ScanCategories.PersistenceServices:
                        category = FormatScanCategory("persistence services");
                        break;
                    // All three load-point categories share one display name.
                    case ScanCategories.PersistenceLoadPoints:
                    case ScanCategories.RuntimePersistenceLoadPoints:
                    case ScanCategories.StartupLoadPoints:
                        category = FormatScanCategory("load points");
                        break;
                    case ScanCategories.Browsers:
                        category = FormatScanCategory("browsers");
                        break;
                    case ScanCategories.Network:
                        category = FormatScanCategory("network");
                        break;
                    case ScanCategories.Certificates:
                        category = FormatScanCategory("certificates");
                        break;
                    // Completed, Cancelled and Aborted all show the same completed text.
                    case ScanCategories.Completed:
                    case ScanCategories.Cancelled:
                    case ScanCategories.Aborted:
                        category = LanguageManager.GetText("HomeScanCategoryCompleted");
                        break;
                    default:
                        category = LanguageManager.GetText("HomeScanCategoryDefault");
                        break;
                }

                // Each label is checked for disposal separately, and both updates are queued
                // asynchronously.
                if (!IsDisposed)
                    lblScanDetail.BeginInvoke(new MethodInvoker(() => lblScanDetail.Text = detail));
                if (!IsDisposed)
                    lblScanCategory.BeginInvoke(new MethodInvoker(() => lblScanCategory.Text = category));
            }
            catch (Exception ex)
            {
                LogManager.logError("Home", "ScanCategory", "Scan category update error", "", ex);
            }
        }

        /// <summary>
        /// Inserts the English name into the localized template only when the lowercased language
        /// value contains "en" anywhere, for example "en-US". In every other case an empty string
        /// is inserted, so the template's own wording stands alone.
        /// </summary>
        private string FormatScanCategory(string name)
        {
            return string.Format(LanguageManager.GetText("HomeScanCategoryScanning"), Convert.ToString(Program.GetCurrentLanguage()).ToLower().Contains("en") ? name : "");
        }

        /// <summary>
        /// Non-fatal errors return silently. Every fatal error shows the same generic localized
        /// message, whatever its kind or file path.
        /// </summary>
        void EngineScanError(ScanErrors kind, string filepath, bool fatal)
        {
            try
            {
                if (!fatal)
                    return;

                Program.ofrmMain.ShowMessage(LanguageManager.GetText("HomeScanErrors"), LanguageManager.GetText("HomeScanErrorsTitle"), MessageBoxButtons.OK, MessageBoxDefaultButton.Button1, MessageBoxIcon.Error, false);
            }
            catch (Exception ex)
            {
               LogManager.logError("Home", "ScanCategory", "A problem occurred during the analysis.", "", ex);
            }
        }

        /// <summary>
        /// Refreshes the progress control only while the control is alive and the progress is
        /// visible. Disposing and IsDisposed are checked first, so no refresh is queued on a handle
        /// that is being torn down.
        /// </summary>
        private void ScanProgressControl()
        {
            try
            {
                if (disposing)
                    return;

                if (IsDisposed)
                    return;

                if (!IsProgressVisible())
                    return;

                // When called off the UI thread, this queues the refresh with BeginInvoke.
                // Otherwise it refreshes directly.
                if (ScanProgress.InvokeRequired)
                    ScanProgress.BeginInvoke(new MethodInvoker(() => ScanProgress.Refresh()));
                else
                    ScanProgress.Refresh();
            }
            catch (Exception ex)
            {
                LogManager.logError("Home", "ScanProgress", "Could not update the scan progress bar", "", ex);
            }
        }
    }
}
