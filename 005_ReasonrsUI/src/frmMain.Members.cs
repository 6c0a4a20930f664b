using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Reason.rsEngine;
using Reason.rsUI.BaseControls;
using Reason.rsUI.Managers;
using Reason.rsUICtls;

namespace Reason.rsUI
{
    /// <summary>The members the main window's parts call on it and nothing defined.</summary>
    internal partial class frmMain : frmBase
    {
        /// <summary>Marks an alert of the protection as being raised, so a second one waits.</summary>
        internal sealed class AlertWrapper
        {
            internal volatile bool IsInProcess;
        }

        internal readonly AlertWrapper processAlertWrapper = new AlertWrapper(), choicesAlertWrapper = new AlertWrapper(), detectionHandledAlertWrapper = new AlertWrapper();
        private string headerDetailsText = "";
        private bool headermorehovered, headermoredown;
        private int scanAnimationFrame;

        /// <summary>The licence text at the right of the header.</summary>
        internal string HeaderDetailsText
        {
            get { return headerDetailsText; }
            set { headerDetailsText = value ?? ""; HeaderDetails.Invalidate(); }
        }

        /// <summary>True while a scan started from this window still runs; Main waits for it before it runs the window.</summary>
        internal bool isFormScanLocked => IsHandleCreated && ScanManager.isScanning;

        /// <summary>True while another window of the program is open over this one.</summary>
        internal bool OtherFormOpen => OwnedForms.Length > 0;

        internal void LoadFeature(Features Feature, object Args) => LoadFeature(Feature, Args, false);

        /// <summary>A message box over this window with details under the text (tag and width as ShowMessage takes them).</summary>
        internal DialogResult ShowMessageBox(string text, string caption, MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton, MessageBoxIcon icon,
            bool overlay, string details, int timeout, int width, object tag) => ShowMessage(text, caption, buttons, defaultButton, icon, overlay, details, timeout, width, tag);

        /// <summary>Marks a top navigation button as the selected section (or clears it).</summary>
        private void SetTopNav(Reason.rsUICtls.BaseControls.Button button, bool selected)
        {
            button.BackColor = selected ? ColorTable.ColorBackground : ColorTable.ColorGradientBodyBackStartDefault;
            button.ForeColor = selected ? ColorTable.ColorAccentDefault : Color.White;
            button.Font = new Font(button.Font, selected ? FontStyle.Bold : FontStyle.Regular);
        }

        /// <summary>Puts the top navigation back to its first state: the scanning indicator over the Scan button follows the scan.</summary>
        private void ResetTopNav()
        {
            TopNavScanning.Visible = ScanManager.isScanning && LoadedFeature != Features.Home;
        }

        /// <summary>Releases the selection (release) and brings the window up (show).</summary>
        internal void NavigateOtherFormNavButtons(bool release, bool show)
        {
            if (InvokeRequired) { Invoke(new MethodInvoker(() => NavigateOtherFormNavButtons(release, show))); return; }
            if (release) ReleaseTopNavAll(true);
            if (show && !startMinimized) InitialiseFrmMain(false, true);
        }

        private void LoadCommonControls()
        {
            foreach (Control c in panelTopNav.Controls)
                if (c is Reason.rsUICtls.BaseControls.Button b) SetTopNav(b, false);
            HeaderDetails.Font = new Font(Font.FontFamily, 9f);
        }

        /// <summary>Opens the first page and the status of header and tray, then keeps them current.</summary>
        private void SetupApp()
        {
            if (startMinimized) { WindowState = FormWindowState.Minimized; ShowInTaskbar = false; }
            LoadFeature(startFeature, startArgs, startForceReload);
            RefreshDisplay();
            System.Threading.ThreadPool.QueueUserWorkItem(state => Program.RefreshStatus(false));
            timerStatus.Start();
        }

        private void RefreshDisplay()
        {
            UpdateHeaderDetails();
            UpdateNotifyIcon();
        }

        private void ShowUpgradeNow() => contextMenuMoreBuy.Text = "Upgrade now";

        private void ShowStartSubscription() => contextMenuMoreBuy.Text = "Start subscription";

        /// <summary>Asks for a subscription code and validates it (frmSubscriptionActivate), then shows the new state.</summary>
        private void ActivateSubscription()
        {
            using (frmSubscriptionActivate form = new frmSubscriptionActivate())
                ShowForm(form, this, true, true, true);
            RefreshDisplay();
        }

        private void SetHeaderMoreHighlight(bool highlight)
        {
            headermorehovered = highlight;
            btnHeaderMore.Invalidate();
        }

        /// <summary>The scanning indicator: frames of the loading image, one step a tick; the percent is its tooltip.</summary>
        private void topNavScanningTick(int percent)
        {
            AdvanceScanAnimation();
            toolTip.SetToolTip(pictTopNavScanning, percent + "%");
        }

        private void AdvanceScanAnimation()
        {
            scanAnimationFrame = (scanAnimationFrame + 1) % 8;
            pictTopNavScanning.Padding = new Padding(scanAnimationFrame, 0, 0, 0);
        }

        private void ApplyScanAnimationVisibility()
        {
            if (ScanManager.isScanning && LoadedFeature != Features.Home) StartScanAnimation();
            else StopScanAnimation();
        }

        private void ReloadProtectionSettings() => LoadFeature(Features.Settings_Protection, null, true);

        /// <summary>Writes the state of protection, scanning and licence to the log (debug menu of the tray).</summary>
        private void RunDebugRoutine(object state)
        {
            LogManager.logDebugEvent("frmMain.Debug", "Protection running: " + ProtectionManager.IsRunning + ", scanning: " + ScanManager.isScanning
                + ", licence: " + ConfigurationManager.LicenseMode + ", status: " + rsUtils.SubscriptionManager.getSubscriptionStatus()
                + ", page: " + LoadedFeature + ", version: " + Program.CurrentVersion);
        }

        /// <summary>Ends the program (from a pool thread): protection stops, the window closes for good.</summary>
        private void CloseApplication(object state)
        {
            try
            {
                ProtectionManager.stop(false);
                Invoke(new MethodInvoker(() => { notifyIconMain.Visible = false; Application.Exit(); }));
            }
            catch (Exception ex) { LogManager.logError("rsUI", "frmMain", "CloseApplication", "N/A", ex); }
        }

        private void SetFeatureBreadCrumb(Form form, string text, Features feature)
        {
            form.Text = Manager.Product + (string.IsNullOrEmpty(text) ? "" : " - " + text);
            form.Invalidate();
        }

        /// <summary>Scans one file the user picked and shows the verdict.</summary>
        private void StartFileScan(Features feature, string fileName, bool useCloud)
        {
            FileObject file = FileScanManager.scanFile(fileName, useCloud, false, FileScanManager.ScanFileSources.Manual);
            LoadFeature(feature, null, false);
            ShowMessage(file.DetectionName.Length > 0 ? "Detected: " + file.DetectionName : "No threat was found in this file.", fileName,
                MessageBoxButtons.OK, MessageBoxDefaultButton.Button1, file.DetectionName.Length > 0 ? MessageBoxIcon.Warning : MessageBoxIcon.Information, true);
        }

        private bool IsPerformanceMode() => Program.PerformanceMode;

        private void SetPerformanceMode(bool on) => Program.PerformanceMode = on;

        /// <summary>A short notice in the header for the milliseconds given.</summary>
        internal void CustomToast(string text, int milliseconds) => ShowNote(text, milliseconds);

        /// <summary>The home page shows the display status Program worked out.</summary>
        internal void UpdateStatus()
        {
            if (LoadedFeatureControlHome != null && !LoadedFeatureControlHome.IsDisposed) LoadedFeatureControlHome.RefreshStatus();
        }

        internal void refreshStatus() => Program.RefreshStatus();
        internal void ShowShade() => ShowOverlay();
        internal void Blur() => ShowOverlay();
        internal void Undo() => HideOverlay();
        internal void SwitchtoStandardUI() => LoadFeature(Features.Home, null, false);
        internal void HistoryManager_AppendLog(HistoryManager.HistoryObject historyObject) => HistoryManager.AddHistory(historyObject);

        /// <summary>The tray icon's text during a task: text with the count put in for {0} (or after it).</summary>
        internal void AdjustTrayIconMessage(string text, int count) => ShowNotifyText(text.Contains("{0}") ? text.Replace("{0}", count.ToString()) : text + " (" + count + ")");

        /// <summary>Busy while a page works: the navigation waits and the cursor shows it.</summary>
        internal void setBusy()
        {
            Cursor = Cursors.WaitCursor;
            panelTopNav.Enabled = false;
        }

        internal void setFree()
        {
            Cursor = Cursors.Default;
            panelTopNav.Enabled = true;
        }

        /// <summary>One item of a quarantine run is done: text, items in the run, items done.</summary>
        internal void QuarantiningCompleteSingleFile(string text, int total, int done) => setQuarantining(text, total, done);

        /// <summary>The use of the system drive, for the pages that free space on it.</summary>
        internal sealed class DiskUsage
        {
            internal long TotalBytes, FreeBytes;
            internal void refreshUsage()
            {
                System.IO.DriveInfo drive = new System.IO.DriveInfo(System.IO.Path.GetPathRoot(Environment.SystemDirectory.Length > 0 ? Environment.SystemDirectory : "/"));
                TotalBytes = drive.TotalSize;
                FreeBytes = drive.AvailableFreeSpace;
            }
        }

        internal readonly DiskUsage CurrentDiskUsage = new DiskUsage();

        /// <summary>The subscription dialog (activation) over owner; mode "trial" when the licence is a trial.</summary>
        internal static void ShowSubscriptionDialog(Form owner, string mode, Features feature)
        {
            if (Manager.DebugMode) LogManager.logDebugEvent("frmMain.ShowSubscriptionDialog", mode + " " + feature);
            using (frmSubscriptionActivate form = new frmSubscriptionActivate())
                Program.ShowDialog(form, owner, true, true, true);
        }
        internal void HideShade() => HideOverlay();

        /// <summary>Opens the purchase page and then the activation.</summary>
        internal void ShowUpgrade()
        {
            Manager.OpenWebPage(false, "", "");
            ActivateSubscription();
        }

        internal void ResetTray() => UpdateNotifyIcon();
        internal void SetTrayScanning() => ShowNotifyText(Program.GetProgramScanningWindowTitle());
        internal void SetTrayPaused() => ShowNotifyText("Scan paused");

        /// <summary>The quarantining panel: text (kept when empty), number of items and the one in work.</summary>
        internal void setQuarantining(string text, int total, int current)
        {
            if (InvokeRequired) { Invoke(new MethodInvoker(() => setQuarantining(text, total, current))); return; }
            if (panelQuarantining == null || panelQuarantining.IsDisposed) DisplayQuarantining(text, total);
            if (!string.IsNullOrEmpty(text)) panelQuarantining.DetailsText = text;
            panelQuarantining.TotalItems = total;
            panelQuarantining.CurrentItem = current;
        }

        /// <summary>The busy panel over the page (the quarantining panel) while a long task runs.</summary>
        internal void showBusy(bool show, string title, string text, string detail, bool progress)
        {
            if (show) ShowQuarantining(string.IsNullOrEmpty(detail) ? text : detail, 0);
            else HideQuarantining();
        }

        internal void updateBusy(string title, string text, string detail)
        {
            if (IsQuarantingFeatureActive) setQuarantining(string.IsNullOrEmpty(detail) ? text : detail, panelQuarantining.TotalItems, panelQuarantining.CurrentItem);
        }

        internal void PlaceHolderCleaningCount(string text) => updateBusy("", text, "");

        /// <summary>The quarantining panel as the results page sees it.</summary>
        internal sealed class QuarantinePlaceHolder
        {
            private readonly frmMain form;
            internal QuarantinePlaceHolder(frmMain form) { this.form = form; }
            /// <summary>False takes the panel away.</summary>
            internal bool ProgressBarVisible
            {
                get { return form.IsQuarantingFeatureActive; }
                set { if (!value) form.HideQuarantining(); }
            }
        }

        internal QuarantinePlaceHolder placeHolderQuarantineClean => new QuarantinePlaceHolder(this);

        /// <summary>A file's status for the milliseconds given, as a notice of the main window.</summary>
        internal static void FileStatusUpdate(string message, int milliseconds) => Program.ShowNotification(message, milliseconds);

        internal static string FileNameMsg(string fileName, string message) => fileName + ": " + message;

        private void RefreshSubscription()
        {
            UpdateHeaderDetailsText();
            UpdateNotifyIcon();
        }
    }
}
