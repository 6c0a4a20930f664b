using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Reason.rsEngine;
using Reason.rsEngine.Utilities;
using Reason.rsUI.Managers;

namespace Reason.rsUI
{
    /// <summary>The section of the main window a finished task returns to.</summary>
    internal enum ApplicationTab { Scanner }

    /// <summary>The members the rest of the program calls on Program and nothing defined.</summary>
    static partial class Program
    {
        internal delegate void ScanCompletedEventHandler();
        internal delegate void ProtectionEventOccurredEventHandler();
        internal delegate void SubscriptionUpdateEventHandler();
        internal static event ScanCompletedEventHandler ScanCompleted;
        internal static event ProtectionEventOccurredEventHandler ProtectionEventOccurred;
        internal static event SubscriptionUpdateEventHandler SubscriptionUpdateEvent;
        internal static event Action ScanStartedEvent, ProtectionUpdateEvent, LanguageChangeEvent, StatusUpdatedEvent;
        internal static event Action<int> ScanProgressEvent;

        internal const string APP_NAME = "rsUI";
        internal const string APP_MAIN_ERROR = "frmMain";
        internal const string CON_ASSIGN_LCASE = "N/A";
        internal const string EventIdRealTimeProtection = "RealTimeProtection", EventIDTrueLicenses = "TrueLicenses";
        internal static frmAlertsRTP ofrmAlertsRTP;
        /// <summary>Label animations of the pages; off in performance mode.</summary>
        internal static bool AnimationsEnabled = true;
        /// <summary>Set when data-loss prevention runs the scans: the pages then offer no scan of their own.</summary>
        internal static bool DLP_IS_ACTIVE;
        internal static bool AllowScanLoop, initScanLoop, Dirty;
        /// <summary>The running scan: in progress, paused, saving its results, detections so far, percentage.</summary>
        internal static bool ScanInProgress, ScanPaused, ScanSavingTmpForUI, QuarantineActive, RefreshRequired;
        internal static int ScanDetectionCount, ScanningPercent;
        internal static readonly UIConfig config = new UIConfig();
        /// <summary>The program's resources (images, fonts, texts) for the pages that take them as an object.</summary>
        internal static readonly ResourceManager oResourceManager = new ResourceManager();
        /// <summary>The texts of the result pages by key; no translation table ships, so each text is its key.</summary>
        internal static readonly LanguageResources LangResources = new LanguageResources();

        internal static readonly LanguageResources msgManager = LangResources;

        internal sealed class LanguageResources
        {
            internal string GetString(string key) => key;
            internal string getString(string key) => key;
            internal string getString(string key, bool html) => key;
        }

        /// <summary>The look of the HTML the pages build: font family and size.</summary>
        internal sealed class UIConfig
        {
            internal float adjustableUIFontPoints = 9f;
            internal string fontFamilyUndefined = System.Drawing.SystemFonts.DefaultFont.FontFamily.Name;
        }
        internal static Thread threadfrmAlertsRTP;
        private static volatile bool _isShuttingDown;
        private static readonly object _UpdateStatusLock = new object();

        internal static string GetProgramTitle() => Manager.Product;
        internal static string GetProgramErrorTitle() => Manager.Product + " - Error";
        internal static string GetGenericErrotText() => "An unexpected error occurred. The details are in the log.";
        internal static string GetProgramScanningWindowTitle() => "Scanning...";
        internal static string GetProgramScanQuickScanStartText() => "Start a quick scan";
        internal static string GetAreYouSureToCloseProductMessage() => "Close " + Manager.Product + "? Real-time protection stops until it is started again.";

        /// <summary>The unhandled detections counted at the last status update.</summary>
        internal static int GetRiskCount() => LastCountUnhandledDetections;
        internal static DisplayStatues InstantDisplayStatues => LastDisplayStatus;

        internal static bool RunningInService() => Path.GetFileNameWithoutExtension(Application.ExecutablePath).Equals("rsService", StringComparison.OrdinalIgnoreCase);
        internal static bool ShutdownMode() => _isShuttingDown;
        internal static bool isShuttingDown() => _isShuttingDown;
        /// <summary>True while a scan or another long task of the program runs.</summary>
        internal static bool IsSystemRunning() => ScanManager.isScanning || IsWorking;

        private static bool mainFormReady => ofrmMain != null && !ofrmMain.IsDisposed && ofrmMain.IsHandleCreated;

        /// <summary>Reloads the page the main window shows.</summary>
        internal static void RefreshUI()
        {
            if (mainFormReady) ofrmMain.BeginInvoke(new MethodInvoker(() => ofrmMain.LoadFeature(ofrmMain.LoadedFeature, ofrmMain.LoadedFeatureArgs, true)));
        }

        /// <summary>Shows the protection's state in the tray and header.</summary>
        internal static void RefreshProtectionStatus() => RefreshStatus(false);

        internal static void RefreshForDetectionEvent()
        {
            RefreshStatus(false);
            ProtectionEventOccurred?.Invoke();
        }

        /// <summary>
        /// Works out the display status (the worst problem first) and shows it in the main window.
        /// fromTimer: a periodic call, which is skipped while another update runs.
        /// </summary>
        internal static void RefreshStatus(bool fromTimer)
        {
            if (!Monitor.TryEnter(_UpdateStatusLock, fromTimer ? 2 : 1000)) return;
            try
            {
                rsUtils.SubscriptionManager.SubscriptionStatuses status = rsUtils.SubscriptionManager.getSubscriptionStatus();
                DateTime lastScan = DateTime.MinValue;
                string lastScanId = ScanManager.ScanResults.getLastScanResultsID(ref lastScan);
                DisplayStatusReasons reason;
                DisplayStatues display;
                if (LastCountUnhandledDetections > 0) { reason = DisplayStatusReasons.UnhandledDetections; display = DisplayStatues.Risk; }
                else if (status == rsUtils.SubscriptionManager.SubscriptionStatuses.TrialExpired) { reason = DisplayStatusReasons.TrialExpired; display = DisplayStatues.Risk; }
                else if (status == rsUtils.SubscriptionManager.SubscriptionStatuses.RegisteredExpired || status == rsUtils.SubscriptionManager.SubscriptionStatuses.Expired) { reason = DisplayStatusReasons.RegisteredExpired; display = DisplayStatues.Risk; }
                else if (string.IsNullOrEmpty(lastScanId) && !ScanManager.isScanning) { reason = DisplayStatusReasons.NotScanned; display = DisplayStatues.Medium; }
                else if (_SafeModeRebootRequired) { reason = DisplayStatusReasons.SafeModeRebootRequired; display = DisplayStatues.Medium; }
                else if (RebootRequired) { reason = DisplayStatusReasons.RebootRequired; display = DisplayStatues.Medium; }
                else if (!ProtectionManager.IsRunning) { reason = DisplayStatusReasons.ProtectionInactive; display = DisplayStatues.Medium; }
                else if ((DateTime.Now - lastScan).TotalDays > 14 && !ScanManager.isScanning) { reason = DisplayStatusReasons.NotScannedWhile; display = DisplayStatues.Medium; }
                else if (!TaskScheduleUtils.existsTask(AutomationManager.ScheduledScanName)) { reason = DisplayStatusReasons.ScheduleScanInactive; display = DisplayStatues.Good; }
                else { reason = DisplayStatusReasons.None; display = DisplayStatues.Safe; }
                LastDisplayStatusReason = reason;
                LastDisplayStatus = display;
                LastUpdateStatus = DateTime.Now;
                if (mainFormReady) ofrmMain.BeginInvoke(new MethodInvoker(() => { ofrmMain.UpdateNotifyIcon(); ofrmMain.UpdateHeaderDetailsText(); ofrmMain.UpdateStatus(); }));
                StatusUpdatedEvent?.Invoke();
            }
            catch (Exception ex) { LogManager.logError("rsUI", "Program", "RefreshStatus", fromTimer.ToString(), ex); }
            finally { Monitor.Exit(_UpdateStatusLock); }
        }

        /// <summary>Shows form over owner (modal or not, centred, owner dimmed).</summary>
        internal static DialogResult ShowDialog(Form form, IWin32Window owner, bool modal, bool center, bool overlay)
        {
            BaseControls.frmBase host = owner as BaseControls.frmBase ?? (mainFormReady ? ofrmMain : null);
            if (host == null) return modal ? form.ShowDialog(owner) : DialogResult.None;
            if (host.InvokeRequired) return (DialogResult)host.Invoke(new Func<DialogResult>(() => host.ShowForm(form, owner ?? host, modal, center, overlay)));
            return host.ShowForm(form, owner ?? host, modal, center, overlay);
        }

        internal static DialogResult ShowMessage(object owner, string text, string caption, MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton, MessageBoxIcon icon, bool overlay)
            => ShowMessageBox(owner, text, caption, "", buttons, defaultButton, icon, overlay, null, 0);

        internal static DialogResult ShowMessageBox(object owner, string text, string caption, MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton, MessageBoxIcon icon, bool overlay)
            => ShowMessageBox(owner, text, caption, "", buttons, defaultButton, icon, overlay, null, 0);

        /// <summary>A message box over owner (the main window when none); details are shown under the text.</summary>
        internal static DialogResult ShowMessageBox(object owner, object text, object caption, object details, MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton, MessageBoxIcon icon, bool overlay, object tag, int timeout)
        {
            BaseControls.frmBase host = owner as BaseControls.frmBase ?? (mainFormReady ? ofrmMain : null);
            if (host != null)
                return host.ShowMessage(Convert.ToString(text), Convert.ToString(caption), buttons, defaultButton, icon, overlay, Convert.ToString(details), timeout, 0, tag);
            return MessageBox.Show(owner as IWin32Window, Convert.ToString(text) + (details == null || details.ToString().Length == 0 ? "" : Environment.NewLine + Environment.NewLine + details), Convert.ToString(caption), buttons, icon, defaultButton);
        }

        /// <summary>Asks a yes/no question; the three flags: dim the owner, default to No, warning icon.</summary>
        internal static DialogResult ShowPrompt(object owner, object message, bool overlay, bool defaultNo, bool warning)
            => ShowMessageBox(owner, message, Manager.Product, "", MessageBoxButtons.YesNo, defaultNo ? MessageBoxDefaultButton.Button2 : MessageBoxDefaultButton.Button1,
                warning ? MessageBoxIcon.Warning : MessageBoxIcon.Question, overlay, null, 0);

        /// <summary>Performance mode: scans go easy on the machine and the pages skip their animations.</summary>
        internal static bool PerformanceMode
        {
            get { return Settings.getSettingString("PerformanceMode") == Constants.SettingValue_True; }
            set { Settings.setSetting("PerformanceMode", value ? Constants.SettingValue_True : Constants.SettingValue_False); }
        }

        internal static void RefreshStatus() => RefreshStatus(false);

        internal delegate void MessageBoxDynamicCompleteHandler(DialogResult dialogResult);
        /// <summary>Raised when the message box ShowMessageBoxDynamic opened is closed, with the user's answer.</summary>
        internal static event MessageBoxDynamicCompleteHandler MessageBoxDynamicComplete;
        internal static void ShowMessageBoxDynamicComplete(MessageBoxDynamicCompleteHandler handler) => MessageBoxDynamicComplete += handler;

        /// <summary>A message box (HTML text) that does not block: it stays over owner, its first button reads
        /// buttonText, it closes itself after seconds (0: never), and its answer goes to MessageBoxDynamicComplete.</summary>
        internal static void ShowMessageBoxDynamic(IWin32Window owner, string messageId, string html, string caption, MessageBoxButtons buttons,
            MessageBoxDefaultButton defaultButton, MessageBoxIcon icon, bool risk, string buttonText, int seconds)
        {
            if (Manager.DebugMode) LogManager.logDebugEvent("Program.ShowMessageBoxDynamic", messageId);
            frmMessageBox box = new frmMessageBox(html, caption, buttons, defaultButton, icon, risk, buttonText, 0, seconds * 1000, null);
            box.FormClosed += (s, e) => { DialogResult result = box.DialogResult; box.Dispose(); MessageBoxDynamicComplete?.Invoke(result); };
            if (owner != null) box.Show(owner); else box.Show();
        }

        internal static DialogResult Kkm6Y8OjIa(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton, MessageBoxIcon icon, bool risk, int width)
            => showMessageBox(owner, text, caption, buttons, defaultButton, icon, risk, width);

        /// <summary>Ends a quick scan's run: the scan state is cleared and the main window shows the section tab.</summary>
        internal static void FinishQuickScan(bool showResults, ApplicationTab tab, string args)
        {
            SetScanInProgress(false);
            setActiveForm(tab == ApplicationTab.Scanner ? frmMain.Features.ScanSelect : frmMain.Features.Home, string.IsNullOrEmpty(args) ? null : args);
        }

        /// <summary>The results list the main window's page shows (a ScanResults control); null when none shows.</summary>
        internal static ScanResults initScanResults => findControl<ScanResults>(mainFormReady ? ofrmMain.LoadedFeatureControl : null);
        internal static readonly ScanPage initScanPageRs = new ScanPage();
        internal static readonly GlobalViews gVT = new GlobalViews();

        private static T findControl<T>(Control root) where T : Control
        {
            if (root == null || root is T) return (T)root;
            foreach (Control child in root.Controls)
            {
                T found = findControl<T>(child);
                if (found != null) return found;
            }
            return null;
        }

        internal sealed class ScanPage
        {
            /// <summary>A detection was quarantined (or cleaned): the results list is drawn again with its new mark.</summary>
            internal void RedrawQuarantinedSign(ScanManager.ScanDetectionObject detection, bool quarantined) => initScanResults?.Refresh();
        }

        /// <summary>The pages a result's details link to.</summary>
        internal sealed class GlobalViews
        {
            /// <summary>More information on a detection: the support page (knowledge base, FAQ).</summary>
            internal void ManageWorkpecessVisibility(bool show) { if (show) setActiveForm(frmMain.Features.Support_Overview, null); }
            internal void ManageProtectionVisibility(bool show) { if (show) setActiveForm(frmMain.Features.Settings_Protection, null); }
        }

        /// <summary>Sets the display status (a DisplayStatues value) and its reason.</summary>
        internal static void SetStatus(object status, int reason)
        {
            LastDisplayStatus = (DisplayStatues)Convert.ToInt32(status);
            LastDisplayStatusReason = (DisplayStatusReasons)reason;
            LastUpdateStatus = DateTime.Now;
        }

        internal static object GetStatusText(object status) => LanguageManager.GetString("DisplayStatus." + status, Convert.ToString(status));
        /// <summary>text with the placeholder replaced by value.</summary>
        internal static object Resolve(object text, object placeholder, object value) => Convert.ToString(text).Replace(Convert.ToString(placeholder), Convert.ToString(value));
        /// <summary>Command-line arguments as a list: a string is split at spaces outside quotes.</summary>
        internal static object ParseArguments(object args)
        {
            if (args is string[] list) return list;
            List<string> parts = new List<string>();
            foreach (System.Text.RegularExpressions.Match m in System.Text.RegularExpressions.Regex.Matches(Convert.ToString(args), "\"([^\"]*)\"|(\\S+)"))
                parts.Add(m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value);
            return parts.ToArray();
        }
        internal static object LoadSettings(object name) => Settings.getSettingString(Convert.ToString(name));
        /// <summary>The features of this install that are on (ConfigurationManager's flags) when asked for none.</summary>
        internal static object GetFlags(object flags) => flags ?? ConfigurationManager.FeaturesActive;
        /// <summary>The display name of a language code (the current language for none).</summary>
        internal static object GetLanguage(object language)
        {
            string code = language == null || Convert.ToString(language).Length == 0 ? LanguageManager.CurrentLanguage : Convert.ToString(language);
            try { return System.Globalization.CultureInfo.GetCultureInfo(code).DisplayName; }
            catch (System.Globalization.CultureNotFoundException) { return code; }
        }

        /// <summary>Removals the max-removal trial still allows (0 when it does not run).</summary>
        internal static int GetMaxTrialRemovals() => rsUtils.SubscriptionManager.isMaxRemovalTrial() ? Settings.getSettingInt32("MaxRemovalTrialCount") : 0;
        /// <summary>Set while the program changes settings itself, so the pages don't treat the change as the user's.</summary>
        internal static bool AutoSettings;
        /// <summary>True while a worker of a page runs.</summary>
        internal static bool IsThreadingActive;
        internal static void setIsThreadingActive(bool active) => IsThreadingActive = active;
        internal static void showNotification(string message, int milliseconds) => ShowNotification(message, milliseconds);
        internal static void showSnackbar(string message, int milliseconds) => ShowNotification(message, milliseconds);
        internal static void statusNotification(string message, int milliseconds) => ShowNotification(message, milliseconds);
        /// <summary>The product site's shop, knowledge base and FAQ pages (under the setting web_url).</summary>
        internal static string rsEngine_WebShop => webPage("shop", "uuid=" + Uri.EscapeDataString(Manager.UUID));
        internal static string rsLink_KEOLinkforPCMonitor => webPage("knowledgebase", "product=" + Uri.EscapeDataString(Manager.Product));
        internal static string rsLink_FAQsforPCMonitor => webPage("faq", "product=" + Uri.EscapeDataString(Manager.Product));
        internal static DialogResult showModalFormMsgBox(Form form, Form owner, bool modal, bool center, bool overlay) => ShowDialog(form, owner, modal, center, overlay);
        internal static bool IsReady() => mainFormReady;
        internal static object GetCurrentLanguage() => LanguageManager.CurrentLanguage;
        internal static void Error(string file, string method, string code, Exception ex) => LogManager.logError(file, method, code, "", ex);
        internal static void setLastScanType(ScanManager.ScanTypes scanType) => Settings.setSetting("LastScanType", scanType.ToString());
        internal static void setQuarantineActive(bool active) => QuarantineActive = active;
        internal static void setRefreshRequired(bool required) => RefreshRequired = required;
        internal static void setRestartRequired(bool required) => RebootRequired = required;
        internal static void setSafeModeRestartRequired(bool required) => SafeModeRebootRequired = required;
        internal static void OpenURL(bool withDevice, string page, string source) => Manager.OpenWebPage(withDevice, page, source);
        internal static void Forms(bool withDevice, string page, string source) => Manager.OpenWebPage(withDevice, page, source);
        internal static void Forms(frmMain.Features feature, object args) => setActiveForm(feature, args);
        internal static void Features(frmMain.Features feature, object args) => setActiveForm(feature, args);
        internal static void ShowForm(frmMain.Features feature, object args, bool forceReload) => RVm6MRmv44(feature, args, forceReload);
        internal static void setActiveForm(frmMain.Features feature, object args) => RVm6MRmv44(feature, args, false);
        internal static void ShowFeature(frmMain.Features feature, object args) => RVm6MRmv44(feature, args, false);

        /// <summary>Shows the main window (it comes up from the tray) on the page it shows.</summary>
        internal static void ShowMain(bool setState, string page, string source)
        {
            if (mainFormReady) ofrmMain.BeginInvoke(new MethodInvoker(() => ofrmMain.InitialiseFrmMain(false, setState)));
        }

        /// <summary>Shows page feature (with args) in the main window, on its thread.</summary>
        internal static void RVm6MRmv44(frmMain.Features feature, object args, bool forceReload)
        {
            if (!mainFormReady) return;
            if (ofrmMain.InvokeRequired) ofrmMain.BeginInvoke(new MethodInvoker(() => ofrmMain.LoadFeature(feature, args, forceReload)));
            else ofrmMain.LoadFeature(feature, args, forceReload);
        }

        /// <summary>Applies a newly chosen language to the main window: its texts and the page it shows.</summary>
        internal static void psq6DFJ2Qx()
        {
            if (!mainFormReady) return;
            ofrmMain.Text = Manager.Product;
            ofrmMain.LoadFeature(ofrmMain.LoadedFeature, ofrmMain.LoadedFeatureArgs, true);
            LanguageChangeEvent?.Invoke();
        }

        /// <summary>The program-wide state of the running scan, shown by the tray icon.</summary>
        internal static void SetScanInProgress(bool inProgress)
        {
            ScanInProgress = inProgress;
            if (!mainFormReady) return;
            ofrmMain.BeginInvoke(new MethodInvoker(() => { if (inProgress) ofrmMain.SetTrayScanning(); else ofrmMain.ResetTray(); }));
        }

        internal static void SetScanPaused(bool paused)
        {
            ScanPaused = paused;
            if (!mainFormReady) return;
            ofrmMain.BeginInvoke(new MethodInvoker(() => { if (paused) ofrmMain.SetTrayPaused(); else if (ScanInProgress) ofrmMain.SetTrayScanning(); }));
        }

        internal static void SetScanSavingTmpForUI(bool saving) => ScanSavingTmpForUI = saving;
        internal static void SetScanDetectionCount(int count) => ScanDetectionCount = count;

        /// <summary>A short notice in the main window's header (ms: how long it shows).</summary>
        internal static void ShowNotification(string message, int milliseconds)
        {
            if (mainFormReady) ofrmMain.BeginInvoke(new MethodInvoker(() => ofrmMain.CustomToast(message, milliseconds)));
        }

        internal static void x3u6xl5TqJ(string message, int milliseconds) => ShowNotification(message, milliseconds);

        /// <summary>True when args (a string or a list of them) hold an argument named name ("-name", "/name", "name:...").</summary>
        internal static bool IsArgumentPresent(string name, object args)
        {
            IEnumerable<string> list = args as IEnumerable<string> ?? (args == null ? new string[0] : new[] { args.ToString() });
            foreach (string arg in list)
            {
                string a = arg.Trim().TrimStart('-', '/');
                if (a.Equals(name, StringComparison.OrdinalIgnoreCase) || a.StartsWith(name + ":", StringComparison.OrdinalIgnoreCase)) return true;
            }
            return false;
        }

        /// <summary>Looks for a newer version of the program (the product site's update page).</summary>
        internal static void AutoUpdate() => Manager.OpenWebPage(true, "update", CurrentVersion);

        /// <summary>Offers to start the real-time protection again.</summary>
        internal static void PromptToEnable()
        {
            if (ShowPrompt(ofrmMain, "Real-time protection is off. Turn it on?", true, false, true) == DialogResult.Yes) StartProtection(true, false, false);
        }

        /// <summary>Restarts the computer.</summary>
        internal static void RestartComputer()
        {
            try
            {
                if (Environment.OSVersion.Platform == PlatformID.Win32NT) Process.Start("shutdown", "/r /t 0");
                else Process.Start("shutdown", "-r now");
            }
            catch (Exception ex) { LogManager.logError("rsUI", "Program", "RestartComputer", "", ex); }
        }

        /// <summary>The product site's page that reports a file (by SHA1) or a program as wrongly detected.</summary>
        internal static string getFalsePositiveFileURL(string sha1) => webPage("falsepositive", "sha1=" + Uri.EscapeDataString(sha1 ?? ""));

        internal static string getFalsePositiveProgramURL(string hash, string name, string publisher)
            => webPage("falsepositive", "program=" + Uri.EscapeDataString(hash ?? "") + "&name=" + Uri.EscapeDataString(name ?? "") + "&publisher=" + Uri.EscapeDataString(publisher ?? ""));

        private static string webPage(string page, string query) => Settings.getSettingString("web_url", "https://account.product.example/").TrimEnd('/') + "/" + page + "?" + query + "&version=" + CurrentVersion;

        internal static DialogResult showMessage(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton, MessageBoxIcon icon)
            => ShowMessageBox(owner, text, caption, "", buttons, defaultButton, icon, true, null, 0);

        /// <summary>A message box; risk shows it with the warning look, width is the box's width (0: its own).</summary>
        internal static DialogResult showMessageBox(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton, MessageBoxIcon icon, bool risk, int width = 0)
            => ShowMessageBox(owner, text, caption, "", buttons, defaultButton, risk ? MessageBoxIcon.Warning : icon, true, null, 0);

        internal static DialogResult showDialog(Form form, Form owner, bool modal, bool center, bool overlay) => ShowDialog(form, owner, modal, center, overlay);

        /// <summary>A balloon notice of the tray icon (nothing while the main window is gone).</summary>
        internal static void ShowTrayNotification(string message, int milliseconds)
        {
            if (mainFormReady) ofrmMain.BeginInvoke(new MethodInvoker(() => ofrmMain.ShowNotify(milliseconds, Manager.Product, message, ToolTipIcon.None)));
        }

        /// <summary>Ends the program: protection stops and the windows close.</summary>
        internal static void ExitApplication()
        {
            _isShuttingDown = true;
            ProtectionManager.stop(false);
            Application.Exit();
        }

        /// <summary>A licence-bound feature may be used only with a valid licence; otherwise the subscription page opens.</summary>
        internal static bool IsFeatureAllowed(object owner, object argument, frmMain.Features feature)
        {
            if (IsLicenseValid) return true;
            if (mainFormReady) ofrmMain.BeginInvoke(new MethodInvoker(() => ofrmMain.LoadFeature(frmMain.Features.Subscription, argument, false)));
            return false;
        }

        /// <summary>Runs a command line (program and arguments): waits for it, hidden, elevated as asked.</summary>
        internal static void RunTask(bool wait, bool hidden, bool elevated, object command)
        {
            try
            {
                string line = Convert.ToString(command).Trim();
                string file = line.StartsWith("\"") ? line.Substring(1, Math.Max(0, line.IndexOf('"', 1) - 1)) : line.Split(' ')[0];
                ProcessStartInfo psi = new ProcessStartInfo(file, line.Substring(Math.Min(line.Length, line.StartsWith("\"") ? file.Length + 2 : file.Length)).Trim());
                if (hidden) { psi.CreateNoWindow = true; psi.WindowStyle = ProcessWindowStyle.Hidden; }
                if (elevated) { psi.UseShellExecute = true; psi.Verb = "runas"; }
                using (Process p = Process.Start(psi)) if (wait && p != null) p.WaitForExit();
            }
            catch (Exception ex) { LogManager.logError("rsUI", "Program", "RunTask", Convert.ToString(command), ex); }
        }

        /// <summary>Shows the alert of a protection event; while it is raised the form's wrapper for it is busy.</summary>
        internal static void StartProcessAlert(AlertManager.AlertTypes alertType, object data)
        {
            frmMain.AlertWrapper wrapper = ofrmMain == null ? null : alertType == AlertManager.AlertTypes.DetectionHandled ? ofrmMain.detectionHandledAlertWrapper : ofrmMain.processAlertWrapper;
            if (wrapper != null) wrapper.IsInProcess = true;
            try { AlertManager.AddAlert(alertType, data); }
            finally { if (wrapper != null) wrapper.IsInProcess = false; }
        }

        /// <summary>A detection the protection already handled: kept in the history, and in the event log.</summary>
        internal static void RecordHistoryORLogEvent(string path, string eventName, string processPath)
        {
            HistoryManager.AddHistory(new HistoryManager.HistoryObject(HistoryManager.HistoryObject.HistoryTypes.ProtectionEvent_DetectionHandled, path, eventName, processPath));
            rsUtils.EventLogManager.addQueuedEventLog(new rsUtils.EventLogManager.EventLog(eventName, WebUtilityEncode(path), path, processPath, "", 0, 0, 0, 0, 0, 0, 0, CurrentVersion, ""));
        }

        private static string WebUtilityEncode(string text) => System.Net.WebUtility.UrlEncode(text ?? "");

        /// <summary>UAC was applied to a program the protection watched: the status is shown again.</summary>
        internal static void ProtectionManager_ProtectionEvent_UACApplied()
        {
            if (Manager.DebugMode) LogManager.logDebugEvent("Program", "UAC applied");
            RefreshProtectionStatus();
        }

        /// <summary>Unchecky prompts are shown unless Unchecky is switched off.</summary>
        internal static bool shouldNotifyUnchecky() => !ConfigurationManager.DisableUnchecky;

        /// <summary>Keeps the service whose failure was logged under watch: its name is stored under the setting given.</summary>
        internal static void setupRegistryMonitorSvc(string serviceName, string settingName) => Settings.setSetting(settingName, serviceName);

        internal static void terminateProcess(int processId)
        {
            try { using (Process p = Process.GetProcessById(processId)) p.Kill(); }
            catch (Exception ex) { LogManager.logError("rsUI", "Program", "terminateProcess", processId.ToString(), ex); }
        }

        /// <summary>Deletes the Windows prefetch entries of the file written in the last minutes.</summary>
        internal static void deletePrefetch(string filePath, int minutes)
        {
            try
            {
                string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Windows), "Prefetch");
                if (!Directory.Exists(folder)) return;
                foreach (string file in Directory.GetFiles(folder, Path.GetFileName(filePath).ToUpperInvariant() + "-*.pf"))
                    if ((DateTime.Now - File.GetLastWriteTime(file)).TotalMinutes <= minutes) File.Delete(file);
            }
            catch (Exception ex) { LogManager.logError("rsUI", "Program", "deletePrefetch", filePath, ex); }
        }

        /// <summary>Remembers when the file was reported, so it is not reported again within the minutes given.</summary>
        internal static void updateReportedTime(string filePath, int minutes) => ProtectionManager.addIgnoreDetection(filePath, minutes * 60);

        /// <summary>Scans the paths rsScan queued, then shows the results (or feature when nothing was found).</summary>
        internal static void HandleScanQueue(frmMain.Features feature, List<string> paths, bool showResults)
        {
            ThreadPool.QueueUserWorkItem(state =>
            {
                try
                {
                    foreach (string path in paths) ScanQueueManager.MarkScanQueueHandled(path);
                    ScanManager.ScanResults results = ScanManager.scan(ScanManager.ScanTypes.Custom, paths, false, false, true, false);
                    if (showResults && mainFormReady)
                        ofrmMain.BeginInvoke(new MethodInvoker(() => ofrmMain.LoadFeature(results != null && results.ScanDetectionObjects.Count > 0 ? frmMain.Features.ScanResults : feature, results, true)));
                }
                catch (Exception ex) { LogManager.logError("rsUI", "Program", "HandleScanQueue", string.Join("|", paths), ex); }
            });
        }
    }
}
