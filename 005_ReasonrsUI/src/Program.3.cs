/*
 * Starts the desktop client and runs its main window. It installs crash handlers, restarts with
 * elevation when needed and initializes the engine. It then handles the one-shot switches
 * (--reset, --validate) that end Main early and parses launch arguments into a start feature, a
 * scan type for whitelist handling and a minimized flag. License and trial state decide whether
 * the main form is kept, disposed or re-created, and a first run also does post-install work.
 * Last, it waits for real-time protection and language selection, applies cached setup flags and
 * runs the message loop, with the steps sharing static Program state such as ofrmMain,
 * hasFormCreated and initializationEnd.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using System.Threading;

using Reason.rsEngine;
using Reason.rsEngine.Utilities;
using Reason.rsUI.Managers;
using EventLogManager = Reason.rsUtils.EventLogManager;

namespace Reason.rsUI
{
    static partial class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // fmainFeatures starts as Home and is the feature handed to every frmMain constructor
            // below; calledFeatureStart is filled from the -f argument and is used only to pick
            // the scan type in the switch further down.
            frmMain.Features fmainFeatures = frmMain.Features.Home; object FeatureObj = null; string scantype = null, endpoint = null;
            bool isSetup = false; string exit_after;
            frmMain.Features calledFeatureStart = frmMain.Features.Home; bool showMinimized = false;
            // The handlers are wired first so that failures in every later startup step reach
            // CurrentDomain_UnhandledException or Application_ThreadException; WinForms also
            // rejects SetUnhandledExceptionMode once a window has been created, so this must come
            // before any frmMain is built.
            try
            {
                System.Windows.Forms.Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
                AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
                System.Windows.Forms.Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            }
            catch (Exception ex)
            {
                LogManager.logError("Program.Main", "76", "ErrorHandler.CustomException", "Issue in setting the exception handlers", ex);
            }
            // Both calls must run before the first form is created;
            // SetCompatibleTextRenderingDefault throws if a window already exists.
            System.Windows.Forms.Application.EnableVisualStyles();
            System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
            try
            {
                // The process error mode is set through the native wrapper; a failure is only
                // logged and startup continues.
                NativeMethods.SetErrorMode(3);
            }
            catch (Exception ex)
            {
                LogManager.logError("Program.Main", "76", "ErrorHandler.CustomException", "Issue in setting the error mode", ex);
            }
            try
            {
                // On systems with UAC, a non-elevated process asks restartApplication to relaunch
                // with the same args, so the new instance sees the same switches; Main carries on
                // after the call returns, so restartApplication decides whether the rest of Main
                // runs in this process.
                if (OSVersion.HasUac && !SystemUtils.isRunAsAdmin())
                {
                    restartApplication(true, false, args);
                }
            }
            catch (Exception ex)
            {
                LogManager.logError("Program.Main", "76", "ErrorHandler.CustomException", "Issue in restarting as administrator", ex);
            }
            try
            {
                // The engine is keyed with the MD5 hash of the machine UUID, and the client
                // version and main thread id are recorded before any later step needs them.
                Manager.initialize(StringUtils.createMD5Hash(Manager.UUID));
                Manager.CurrentClientVersion = CurrentVersion;
                MainThreadId = Thread.CurrentThread.ManagedThreadId;
            }
            catch (Exception ex)
            {
                LogManager.logError("Program.Main", "76", "ErrorHandler.CustomException", "Issue in initializing the engine", ex);
            }
            try
            {
                // --reset deletes the configuration registry keys and ends Main without showing
                // any UI; an exception in this block also ends Main, so a failed reset never falls
                // through to a normal start.
                if (args.Contains("--reset"))
                {
                    if (Manager.DebugMode)
                    {
                        LogManager.logDebugEvent("Program.Main", "--reset");
                    }
                    ConfigurationManager.RegistryDeleteKeys();
                    return;
                }
            }
            catch
            {
                return;
            }
            try
            {
                // In non-quiet mode the digital-control check runs before anything else is shown;
                // if it throws, Main returns and the application does not start.
                if (!QuiteMode)
                {
                    AutomationManager.checkDigitalControl(true);
                    if (Manager.DebugMode)
                    {
                        LogManager.logDebugEvent("checkDigitalControl", "Complete");
                    }
                }
            }
            catch
            {
                return;
            }
            try
            {
                if (!QuiteMode)
                {
                    // The max-removal trial state is refreshed with the shared counter; any
                    // failure is ignored so startup continues.
                    rsUtils.SubscriptionManager.isMaxRemovalTrial(true, CountMaxRemovalTrial);
                }
            }
            catch
            {
                
            }
            if (Manager.DebugMode)
            {
                LogManager.logDebugEvent("Program.Main", "Complete Stage 1");
            }
            try
            {
                // Each argument is split on ':' and compared case-insensitively; the whole loop
                // shares one try, so the first failure, such as Enum.Parse throwing on an unknown
                // feature name, also stops parsing the arguments after it.
                foreach (string arg in args)
                {
                    string[] argDataSplit = arg.Split(':');
                    if ("-f:current_feature".Equals(argDataSplit[0], StringComparison.OrdinalIgnoreCase) && argDataSplit.Length > 1)
                    {
                        calledFeatureStart = (frmMain.Features)Enum.Parse(typeof(frmMain.Features), argDataSplit[1], true);
                        continue;
                    }
                    if ("-v:validate_file".Equals(argDataSplit[0], StringComparison.OrdinalIgnoreCase) && argDataSplit.Length > 1)
                    {
                        UIManager.doValidateFile(argDataSplit[1]);
                        continue;
                    }
                }
            }
            catch
            {

            }
            if (Manager.DebugMode)
            {
                LogManager.logDebugEvent("Program.Main", "Whitelist Check");
            }
            // scanType stays None unless the start feature maps to a group: virus, malware,
            // parental-control, digital-control and search-helper screens give AutoScan; security
            // and system-cleaning screens give DeepScan. The value is captured later by the
            // whitelist handler.
            ScanQueueManager.ScanTypes scanType = ScanQueueManager.ScanTypes.None;
            switch (calledFeatureStart)
            {
                case frmMain.Features.Virus_Main:
                case frmMain.Features.Virus_Scanning:
                case frmMain.Features.Virus_ScanningComplete:
                case frmMain.Features.Malware_Main:
                case frmMain.Features.Malware_Scanning:
                case frmMain.Features.Malware_ScanningComplete:
                case frmMain.Features.ParentalControl_ScanningComplete:
                case frmMain.Features.DigitalControl_NotAllowed:
                case frmMain.Features.DigitalControl_ScanningComplete:
                case frmMain.Features.SearchHelper_Blocked:
                    scanType = ScanQueueManager.ScanTypes.AutoScan;
                    break;
                case frmMain.Features.Security_Main:
                case frmMain.Features.Security_Scanning:
                case frmMain.Features.Security_ScanningComplete:
                case frmMain.Features.System_Main:
                case frmMain.Features.System_Cleaning:
                case frmMain.Features.System_Cleaning2:
                case frmMain.Features.System_CleaningComplete:
                    scanType = ScanQueueManager.ScanTypes.DeepScan;
                    break;
            }
            // Switch/value pairs are read only when at least five arguments are present; the loop
            // stops one short of the end so args[ia + 1] always exists, and an empty value skips
            // the pair. bool.Parse accepts only true or false in any case and throws otherwise,
            // and this loop sits outside any try block.
            if (args.Length >= 5)
            {
                for (int ia = 0; ia < args.Length - 1; ia++)
                {
                    if (" -sd".Equals(args[ia]) && args[ia + 1].Length > 0)
                    {
                        showMinimized = bool.Parse(args[ia + 1]);
                        continue;
                    }
                    if (" -sc".Equals(args[ia]) && args[ia + 1].Length > 0)
                    {
                        // A -sc value overrides the scan type taken from the start feature:
                        // "virus" or "malware" gives AutoScan, "security" or "system" gives
                        // DeepScan, and any other value is still stored in scantype but leaves
                        // scanType unchanged.
                        scantype = args[ia + 1];
                        if ("virus".Equals(scantype, StringComparison.OrdinalIgnoreCase))
                        {
                            scanType = ScanQueueManager.ScanTypes.AutoScan;
                        }
                        if ("malware".Equals(scantype, StringComparison.OrdinalIgnoreCase))
                        {
                            scanType = ScanQueueManager.ScanTypes.AutoScan;
                        }
                        if ("security".Equals(scantype, StringComparison.OrdinalIgnoreCase))
                        {
                            scanType = ScanQueueManager.ScanTypes.DeepScan;
                        }
                        if ("system".Equals(scantype, StringComparison.OrdinalIgnoreCase))
                        {
                            scanType = ScanQueueManager.ScanTypes.DeepScan;
                        }
                        continue;
                    } 
                    if (" -ev".Equals(args[ia]) && args[ia + 1].Length > 0)
                    {
                        exit_after = args[ia + 1];
                        continue;
                    }
                    if(" -ep".Equals(args[ia]) && args[ia + 1].Length > 0)
                    {
                        endpoint = args[ia + 1];
                        continue;
                    }
                    if (" -isSetup".Equals(args[ia]) && args[ia + 1].Length > 0)
                    {
                        _isSetup = bool.Parse(args[ia + 1]);
                        continue;
                    }
                }
            }
            try
            {
                // --validate runs the validation routine and ends Main; unlike --reset, an
                // exception here is only logged and startup goes on normally.
                if (args.Contains("--validate"))
                {
                    if (Manager.DebugMode)
                    {
                        LogManager.logDebugEvent("Program.Main", "--validate");
                    }
                    UIManager.doValidate(6);
                    return;
                }
            }
            catch(Exception ex)
            {
                LogManager.logError("Program.Main", "76", "ErrorHandler.CustomException", "Exception in --validate", ex);
            }

            if (Manager.DebugMode)
            {
                LogManager.logDebugEvent("Program.Main", "Complete Stage 2");
            }

            // With Installing_NoUI no form is built: the feature value moves into FeatureObj and
            // fmainFeatures returns to Home. Otherwise the form is created now and hasFormCreated
            // is set, which later branches check before disposing or re-creating it.
            if (Installing_NoUI)
            {
                FeatureObj = fmainFeatures;
                fmainFeatures = frmMain.Features.Home;
            }
            else
            {
                if (Manager.DebugMode)
                {
                    LogManager.logDebugEvent("Program.Main", "Has UI");
                }
                ofrmMain = new frmMain(fmainFeatures, FeatureObj, true, showMinimized);
                hasFormCreated = true;
            }

            // The lambda captures the local scanType, so every whitelist event raised from now on
            // is handled with the scan type settled by both the -f and -sc arguments.
            WhitelistManager.IsWhitelistedFile += (object sender, WhitelistManager.IsWhitelistedFileEventArgs e) => ScanManager.WhitelistDetectedFile(sender, e, scanType);
            try
            {
                // When IsICB is set, whitelist checks over ICAP are switched on; any failure
                // leaves them as they were.
                if (IsICB)
                {
                    if (Manager.DebugMode)
                    {
                        LogManager.logDebugEvent("Program.Main", "IsICB = true");
                    }
                    WhitelistManager.EnableWhitelistICAP = true;
                }
            }
            catch
            {
                
            }
            if (Manager.DebugMode)
            {
                LogManager.logDebugEvent("Program.Main", "Complete Stage 3");
            }

            try
            {
                // Pending uninstall data is submitted with the current time, and failures are
                // ignored.
                SubscriptionManager.Uninstall_Submit_NoUI(DateTime.Now);
            }
            catch
            {

            }
            try
            {
                // The license gate runs only outside a max-removal trial and when the license mode
                // is not Trial. A MaxRemovalTrialCount of zero or less leads to the trial-period
                // handling; a positive count applies the max license rule instead.
                if (!rsUtils.SubscriptionManager.isMaxRemovalTrial() && ConfigurationManager.LicenseMode != ConfigurationManager.LicenseModes.Trial)
                {
                    if (Settings.getSettingInt32("MaxRemovalTrialCount") <= 0)
                    {
                        if (ConfigurationManager.LicenseMode == ConfigurationManager.LicenseModes.FeaturesTrial)
                        {
                            if (Manager.DebugMode)
                            {
                                LogManager.logDebugEvent("Licence Mode", "Is Features Trial");
                            }
                        }
                        else
                        {
                            // An install without UI gets 30 trial days and records DelayRTP
                            // feature usage; no form is created or disposed on this path.
                            if (Installing_NoUI)
                            {
                                rsUtils.SubscriptionManager.setTrialDays(30);
                                ConfigurationManager.TrackFeatureUsage(ConfigurationManager.Features.DelayRTP, "1", "0");
                                if (Manager.DebugMode)
                                {
                                    LogManager.logDebugEvent("Program.Main", "Trial Period");
                                }
                            }
                            else
                            {
                                bool launchForm = false;
                                // The trial status decides launchForm. Expired resets the feature
                                // to Home and launches; NonExistent launches only when DelayUI is
                                // 0, otherwise it disposes the form; Pending launches; Active
                                // launches when DelayUI is 0 or the IsQuiteMode setting is
                                // "False", otherwise it disposes. Any other status leaves
                                // launchForm false and the form as it is.
                                switch (rsUtils.SubscriptionManager.checkTrialPeriod())
                                {
                                    case rsUtils.SubscriptionManager.SubscriptionStatuses.Expired:
                                        if (Manager.DebugMode)
                                        {
                                            LogManager.logDebugEvent("Program.Main", "checkTrialPeriod == SubscriptionManager.SubscriptionStatuses.Expired");
                                        }
                                        fmainFeatures = frmMain.Features.Home;
                                        launchForm = true;
                                        break;
                                    case rsUtils.SubscriptionManager.SubscriptionStatuses.NonExistent:
                                        if (DelayUI == 0)
                                        {
                                            if (Manager.DebugMode)
                                            {
                                                LogManager.logDebugEvent("Program.Main", "DelayUI == 0");
                                            }
                                            launchForm = true;
                                        }
                                        else
                                        {
                                            // hasFormCreated is cleared together with Dispose so
                                            // that the re-creation check below and the later waits
                                            // see there is no live form.
                                            ofrmMain.Dispose();
                                            hasFormCreated = false;
                                        }
                                        break;
                                    case rsUtils.SubscriptionManager.SubscriptionStatuses.Pending:
                                        launchForm = true;
                                        break;
                                    case rsUtils.SubscriptionManager.SubscriptionStatuses.Active:
                                        if (DelayUI == 0 || Settings.getSettingString("IsQuiteMode") == "False")
                                        {
                                            if (Manager.DebugMode)
                                            {
                                                LogManager.logDebugEvent("Program.Main", "DelayUI == 0 || Settings.getSettingString(\"IsQuiteMode\") == \"False\"");
                                            }
                                            launchForm = true;
                                        }
                                        else
                                        {
                                            if (Manager.DebugMode)
                                            {
                                                LogManager.logDebugEvent("User Has UI delay Off", ofrmMain.Name);
                                            }
                                            ofrmMain.Dispose();
                                            hasFormCreated = false;
                                        }
                                        break;
                                }
                                // A form disposed above is built again unless quiet mode is on;
                                // initializationEnd is set so the language wait loop before
                                // Application.Run can finish.
                                if (launchForm)
                                {
                                    if(!hasFormCreated)
                                    {
                                        if(!QuiteMode)
                                        {
                                            hasFormCreated = true;
                                            ofrmMain = new frmMain(fmainFeatures, FeatureObj, true, showMinimized);
                                        }
                                    }
                                    initializationEnd = true;
                                    // Installing_NoLang forces the language code "tr";
                                    // SetCurrentLanguage is then called with whatever
                                    // CurrentLanguage holds, either the forced code or the stored
                                    // one.
                                    if (Installing_NoLang)
                                    {
                                        if (Manager.DebugMode)
                                        {
                                            LogManager.logDebugEvent("Program.Main", "Installing_NoLang - LanguageManager.CurrentLanguage = \"tr\";");
                                        }
                                        LanguageManager.setCurrentLanguage("tr");
                                    }
                                    LanguageManager.SetCurrentLanguage(LanguageManager.CurrentLanguage);
                                    if (Manager.DebugMode)
                                    {
                                        LogManager.logDebugEvent("Program.Main", "Text_Change");
                                    }
                                }
                            }
                        }
                    }
                    else if (Settings.getSettingInt32("MaxRemovalTrialCount") > 0)
                    {
                        // A positive MaxRemovalTrialCount applies the license maximum rule and
                        // then clears the max-removal trial flag.
                        LicenseManager.RuleCurrentLicenseMax();
                        rsUtils.SubscriptionManager.setMaxRemovalTrial(false);
                    }
                }
            }
            catch
            {
                // Any failure in the license gate disposes the form and clears hasFormCreated, so
                // later steps treat the run as having no window.
                ofrmMain.Dispose();
                hasFormCreated = false;
            }

            if (Manager.DebugMode)
            {
                LogManager.logDebugEvent("Program.Main", "Final Launch Point");
            }

            try
            {
                // The API timeout setting is filled with the true value only when it is empty; an
                // existing value is kept.
                string apisettingtimeout = Settings.getSettingString(Constants.Setting_APISettingTimeout);
                if(apisettingtimeout.Length == 0)
                {
                    Settings.setSetting(Constants.Setting_APISettingTimeout, Constants.SettingValue_True);
                }
            }
            catch(Exception ex)
            {
                LogManager.logError("Main", "326", "ErrorHandler.CustomException", "Issue setting Setting_APISettingTimeout", ex);
            }

            try
            {
                // A first run is detected by an empty InstallDateTime, or forced by the -isSetup
                // switch; storing InstallDateTime below makes later starts skip the whole
                // post-install block.
                isSetup = Settings.getSettingString("InstallDateTime").Length == 0;

                // checkForInvalidURLs returning true skips post-install and removes the stored
                // subscription and UUID API settings.
                if (!ConfigurationManager.checkForInvalidURLs(args))
                {
                    if (isSetup || _isSetup)
                    {
                        if (Manager.DebugMode)
                        {
                            LogManager.logDebugEvent("Program.Main", "isSetup");
                        }
                        // The user is registered before the install date is recorded and the
                        // post-install flag is set.
                        APIManager.registerUser(true);

                        rsUtils.SubscriptionManager.setInstallDate();
                        Settings.setSetting("InstallDateTime", DateTime.Now);
                        if (Manager.DebugMode)
                        {
                            LogManager.logDebugEvent("Program.Main", "registerUser"); 
                        }
                        Settings.setSetting("InstallPostInstall", Constants.SettingValue_True);

                        AutomationManager.installHostFile();

                        #region TScheduler
                        try
                        {
                            // When a service exists under TSchedulerRegKey, its task is deleted
                            // and saved again to run the reset executable from the startup folder
                            // with " -Enable", plus " -c" and the quiet flag in quiet mode. If
                            // saving fails, a message such as "<key> - False" is passed to
                            // postInstallAsyncCallback on the thread pool.
                            if (ServiceUtils.existsService(TSchedulerRegKey))
                            {
                                if (Manager.DebugMode)
                                {
                                    LogManager.logDebugEvent("Program.Main", "rkeepscfgtscheduler");
                                }
                                delete_CRKeepScfgTS_task = TaskScheduleUtils.deleteTask(TSchedulerRegKey);
                                Save_CRKeepScfgTS_task_exe = System.Windows.Forms.Application.StartupPath + "\\" + Constants.Setting_InsReset;
                                Save_CRKeepScfgTS_task_arg = " -Enable";
                                if (QuiteMode)
                                {
                                    Save_CRKeepScfgTS_task_arg += " -c" + QuiteMode.ToString();
                                }
                                save_CRKeepScfgTS_task = TaskScheduleUtils.saveTask(TSchedulerRegKey, "", 10, 0, 0, 0, Save_CRKeepScfgTS_task_exe, Save_CRKeepScfgTS_task_arg);
                                if (!save_CRKeepScfgTS_task)
                                {
                                    WaitCallback _callback = new WaitCallback(postInstallAsyncCallback);
                                    ThreadPool.QueueUserWorkItem(_callback, string.Format("{0} - {1}", TSchedulerRegKey, save_CRKeepScfgTS_task.ToString()));
                                }
                                if (Manager.DebugMode)
                                {
                                    LogManager.logDebugEvent("Program.Main", "Save_CRKeepScfgTS_task == " + save_CRKeepScfgTS_task.ToString());
                                }
                            }
                            else
                            {
                                if (Manager.DebugMode)
                                {
                                    LogManager.logDebugEvent("Program.Main", "No Service");
                                }
                            }
                            try
                            {
                                // A leftover task under Setting_InsKeepExTaskName is deleted; its
                                // own try keeps a failure here from being logged as a scheduler
                                // failure above.
                                if (TaskScheduleUtils.existsTask(Constants.Setting_InsKeepExTaskName))
                                {
                                    delete_CRKeepExTS_task = TaskScheduleUtils.deleteTask(Constants.Setting_InsKeepExTaskName);
                                    if (Manager.DebugMode)
                                    {
                                        LogManager.logDebugEvent("Program.Main", "skeepextask == " + delete_CRKeepExTS_task.ToString());
                                    }
                                }
                                else
                                {
                                    if (Manager.DebugMode)
                                    {
                                        LogManager.logDebugEvent("Program.Main", "No Task");
                                    }
                                }
                            }
                            catch
                            {

                            }
                        }
                        catch (Exception uqq)
                        {
                            LogManager.logError("Program.Main", "343", "rstats", "Issue in the rkeepscfgtscheduler or ins_rkeepex_task section", uqq);
                        }
                        #endregion

                        // Quiet mode skips all of the desktop changes below. Setting_ScheduleScan
                        // is marked in progress before the scheduled scan is created at
                        // ScheduledScanHour and the current minute, delayed by
                        // Installing_DelaySchedule minutes when that is positive and by 0
                        // otherwise.
                        if (!QuiteMode)
                        {
                            if (!Installing_NoSchedule)
                            {
                                if (Manager.DebugMode)
                                {
                                    LogManager.logDebugEvent("Program.Main", "!Installing_NoSchedule" + (Installing_DelaySchedule > 0 ? " -  Installing_DelaySchedule - " + Installing_DelaySchedule.ToString() + " Minutes" : ""));
                                }
                                Settings.setSetting(Constants.Setting_ScheduleScan, Constants.SettingValue_InProgress);

                                AutomationManager.createScheduledScan(AutomationManager.ScheduledScanName, AutomationManager.ScheduledScanDescription, 1, AutomationManager.ScheduledScanHour, DateTime.Now.Minute, (Installing_DelaySchedule > 0 ? Installing_DelaySchedule : 0));
                            }
                            // Context menus for files and folders, and the autostart and desktop
                            // shortcuts, are installed only when DelayIcons is 0 and the matching
                            // Installing_No* flag is off.
                            if (!Installing_NoContext && DelayIcons == 0)
                            {
                                if (Manager.DebugMode)
                                {
                                    LogManager.logDebugEvent("Program.Main", "!Installing_NoContext");
                                }
                                AutomationManager.CtxMenuInstall(AutomationManager.ContentMenuTypes.File);
                                AutomationManager.CtxMenuInstall(AutomationManager.ContentMenuTypes.Folder);
                            }
                            if (!Installing_NoIcons && DelayIcons == 0)
                            {
                                if (Manager.DebugMode)
                                {
                                    LogManager.logDebugEvent("Program.Main", "!Installing_NoIcons");
                                }
                                createAutoStartShortcut();
                                createDesktopShortcut();
                            }
                        }
                        // The install event is sent once: an empty EventLogType setting triggers
                        // it, and storing the current time there makes later runs skip it. A
                        // second event with the selected and current language and active features
                        // is queued rather than sent.
                        if (Settings.getSettingString(Constants.Setting_EventLogType).Length == 0)
                        {
                            if (Manager.DebugMode)
                            {
                                LogManager.logDebugEvent("Program.Main", "Is Runnning");
                            }
                            EventLogManager.sendEventLog(new EventLogManager.EventLog(Constants.EventLogType_Install, Environment.Version.ToString(), "", Constants.Setting_setup_exe, "", 0, 0, 0, 0, 0, 0, 0, CurrentVersion, ConfigurationManager.IsRunAsAdmin(args).ToString()), true);
                            Settings.setSetting(Constants.Setting_EventLogType, DateTime.Now);
                            EventLogManager.addQueuedEventLog(new EventLogManager.EventLog(Constants.Setting_EventLogType, "", "", LanguageManager.SelectedLanguage(), LanguageManager.CurrentLanguage, 0, 0, 0, 0, 0, 0, 0, CurrentVersion, ConfigurationManager.FeaturesActive));
                        }
                        try
                        {
                            // A setup.exe left in the application directory is deleted; failures
                            // are ignored.
                            if (File.Exists(Path.Combine(Manager.CurrentDirectory, "setup.exe")))
                            {
                                if (Manager.DebugMode)
                                {
                                    LogManager.logDebugEvent("Program.Main", "Clean Upd Setup");
                                }
                                File.Delete(Path.Combine(Manager.CurrentDirectory, "setup.exe"));
                            }
                        }
                        catch
                        {

                        }
                        // File associations are registered on every first run, whatever the
                        // quiet-mode flag.
                        AutomationManager.FileAssociations(true, false);

                        if (Manager.DebugMode)
                        {
                            LogManager.logDebugEvent("Program.Main", "FileAssociations == true");
                        }

                        // The thank-you page link carries the subscription settings, machine UUID,
                        // installer type and version. With a current language set, the host is
                        // swapped for a language subdomain, lower-cased and with "pt-br" mapped to
                        // "br", so "PT-BR" becomes "br".
                        if (Installing_ThankYouPage)
                        {
                            try
                            {
                                string thankyoupagelink_parameter = "https://account.product.example/?TY=1&Subscription_Code=" + Settings.getSettingString("Subscription_Code") + "&EndpointHardwareFingerprint=" + Manager.UUID + "&SubscriptionReferenceCode=" + Settings.getSettingString("SubscriptionReferenceCode") + "&SubscriptionLanguageCode=" + Settings.getSettingString("SubscriptionLanguageCode") + "&SubscriptionType=" + Settings.getSettingString("SubscriptionType") + "&Execution_Type=" + Settings.getSettingString("InstallerType") + "&Version=" + CurrentVersion;
                                if (LanguageManager.CurrentLanguage.Length > 0)
                                {
                                    thankyoupagelink_parameter = thankyoupagelink_parameter.Replace("https://account.product.example/?", "https://" + LanguageManager.CurrentLanguage.ToLower().Replace("pt-br", "br") + ".product.example/thankyou_cfg.html?");
                                }
                                ProcessesUtils.executeProcessWebBrowser(thankyoupagelink_parameter, true, true);
                            }
                            catch (Exception vvcv)
                            {
                                LogManager.logError("Program.Main", "381", "rstats", "Issue in the thankyoupagelink section", vvcv);
                            }
                        }
                    }
                }
                else
                {
                    Settings.deleteSetting(Constants.Setting_APIISubscription);
                    Settings.deleteSetting(Constants.Setting_APIUUID);
                }

                // The trial-start flag is cleared on every start, first run or not.
                rsUtils.SubscriptionManager.setTrialStart(false);

                // A stored event whose name is longer than one character is sent with its divert
                // URL and message; the event and message settings are then deleted so it is sent
                // only once.
                if (Settings.getSettingString(Constants.Setting_Current_Event).Length > 1)
                {
                    EventLogManager.sendEventLog(new EventLogManager.EventLog(Settings.getSettingString(Constants.Setting_Current_Event), Settings.getSettingString(Constants.Setting_Current_Divert_URL), Settings.getSettingString(Constants.Setting_Current_Divert_MSG), Constants.Setting_setup_exe, "", 0, 0, 0, 0, 0, 0, 0, CurrentVersion, ConfigurationManager.FeaturesActive), true);
                    Settings.deleteSetting(Constants.Setting_Current_Event);
                    Settings.deleteSetting(Constants.Setting_Current_Divert_MSG);
                }

            }
            catch(Exception ex)
            {
                LogManager.logError("Program.Main", "362", "ErrorHandler.CustomException", "Issuse in the Install Post process section", ex);
            }

            // The assembly is used only to write its location to the debug log.
            Assembly currentAssembly = Assembly.GetExecutingAssembly();

            // A Trial license with no scans left ends Main before the form is run, except in debug
            // mode, where startup continues.
            if (ConfigurationManager.LicenseMode == ConfigurationManager.LicenseModes.Trial)
            {
                if (Settings.getSettingInt32(Constants.Setting_ScanCount) <= 0)
                {
                    if (!Manager.DebugMode)
                    {
                        try
                        {
                            System.Windows.Forms.Application.Exit();
                        }
                        catch
                        {

                        }
                        return;
                    }
                }
            }

            if (Manager.DebugMode)
            {
                LogManager.logDebugEvent("Program.Main", currentAssembly.Location);
            }

            // initializationEnd is also set here for runs the license gate did not reach, so the
            // language wait below can finish.
            if (!QuiteMode && DelayUI > 0)
            {
                initializationEnd = true;
            }

            if (!Installing_NoUI)
            {
                initializationEnd = true;
            }

            // Startup waits in Delay_WaitForRTP steps, with no limit on the number of steps, until
            // real-time protection reports it is running.
            while (!isProtectionRunning())
            {
                if (Manager.DebugMode)
                {
                    LogManager.logDebugEvent("Program.Main", "RTP Off");
                }
                TasksManager.Delay(Constants.Delay_WaitForRTP);
            }

            // With a live form, this thread polls every 100 ms until initializationEnd is set and
            // an install language has been chosen; while the language selector is visible the main
            // form is activated on each pass. The loop itself never sets initializationEnd.
            if (hasFormCreated && !(initializationEnd && LanguageManager.hasInstallLanguageBeenSelected()))
            {
                try
                {
                    while (true)
                    {
                        Thread.Sleep(100);
                        if (initializationEnd)
                        {
                            if (LanguageManager.hasInstallLanguageBeenSelected())
                            {
                                break;
                            }

                            if (LanguageManager.isInstallLanguageSelectorVisible())
                            {
                                ofrmMain.Activate();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogManager.logError("Program.Main", "647", "ErrorHandler.CustomException", "Exception in CheckformVisibilitySkip", ex);
                }
            }

            if (Manager.DebugMode)
            {
                LogManager.logDebugEvent("Program.Main", "Application.Run(ofrmMain)");
            }
            // FeatureObj is only reported in the debug log here.
            if (FeatureObj != null)
            {
                if (Manager.DebugMode)
                {
                    LogManager.logDebugEvent("Program.Main", "FeatureObj != null");
                }
            }
            else
            {
                if (Manager.DebugMode)
                {
                    LogManager.logDebugEvent("Program.Main", "FeatureObj == null");
                }
            }

            // While the form holds a scan lock, startup waits in 10-second steps; this log line is
            // written whatever the debug setting.
            while(ofrmMain.isFormScanLocked)
            {
                LogManager.logDebugEvent("Program.Main", "ofrmMain.isFormScanLocked");
                TasksManager.Delay(10000);
            }

            // Privileges and self-protection are enabled only after the protection, language and
            // scan-lock waits, just before the message loop starts.
            Manager.enablePrivileges();
            Manager.enableSelfProtection();

            if (!QuiteMode)
            {
                if (Manager.DebugMode)
                {
                    LogManager.logDebugEvent("Program.Main", "!QuiteMode");
                }
                // The digital-control check runs again in non-quiet mode now that the form state
                // is settled.
                AutomationManager.checkDigitalControl(true);
            }

            if (!Installing_NoUI)
            {
                if (Manager.DebugMode)
                {
                    LogManager.logDebugEvent("Program.Main", "!Installing_NoUI");
                }
                // When no form exists or the quiet-mode UI was not visible, the DOSOTSR setting is
                // reset to false; QuiteModeUIVisible then becomes true for every run with UI.
                if ((!hasFormCreated) || (!QuiteModeUIVisible))
                {
                    try
                    {
                        Settings.setSetting(Constants.SettingRC_DOSOTSR, Constants.SettingValue_False);
                    }
                    catch
                    {

                    }
                    if (Manager.DebugMode)
                    {
                        LogManager.logDebugEvent("Program.Main", "No Form or UI Not Visible");
                    }
                }
                QuiteModeUIVisible = true;
            }

            if (Manager.DebugMode)
            {
                LogManager.logDebugEvent("Program.Main", "Final Check");
            }

            try
            {
                // Cached setup flags are applied only when Setup_VariablesExists holds the false
                // value, and it is set to true at the end so they are applied once. License mode
                // may be written several times and the last match wins: a stored status of 8 gives
                // FeaturesTrial, but a true Removal cache flag later turns it into Removal.
                if (Settings.getSettingString(Constants.Setting_Setup_VariablesExists) == Constants.SettingValue_False)
                {
                    int apisubscription_code = Settings.getSettingInt32(Constants.Setting_APIResponseStatus);
                    if (apisubscription_code== 6)
                    {
                        ConfigurationManager.EnableTFN = true;
                    }
                    else if(apisubscription_code == 7)
                    {
                        // int.TryParse writes 0 into the trial-days field when the stored text
                        // does not parse.
                        int.TryParse(Settings.getSettingString(ConfigurationManager.SETTING_AUTOMATEDLICENSEMODETRIALDAYS), out ConfigurationManager._LicenseModeRemovalTrialDays);
                    }
                    else if (apisubscription_code == 8)
                    {
                        ConfigurationManager.LicenseMode = ConfigurationManager.LicenseModes.FeaturesTrial;
                    }

                    if (Settings.getSettingString(Constants.Setting_OverrideThisDevice_CacheTime) == Constants.SettingValue_True)
                    {
                        ConfigurationManager.OverrideThisDevice = false;
                    }

                    if (Settings.getSettingString(Constants.Setting_PreUninstall_CacheTime) == Constants.SettingValue_True)
                    {
                        ConfigurationManager.EnablePreUninstall = true;
                    }

                    if (Settings.getSettingString(Constants.Setting_RunAsClient_CacheTime) == Constants.SettingValue_True)
                    {
                        ConfigurationManager.EnableRTP = true;
                    }

                    if (Settings.getSettingString(Constants.Setting_BrowserReset_CacheTime) == Constants.SettingValue_True)
                    {
                        ConfigurationManager.EnableBrowserReset = true;
                    }

                    if (Settings.getSettingString(Constants.Setting_TFN_CacheTime) == Constants.SettingValue_True)
                    {
                        ConfigurationManager.EnableTFN = true;
                    }

                    if (Settings.getSettingString(Constants.Setting_MaxRemovalTrial_CacheTime) == Constants.SettingValue_True)
                    {
                        ConfigurationManager.EnableMaxRemovalTrial = true;
                    }

                    if (Settings.getSettingString(Constants.Setting_LicenseModeRemovalTrial_CacheTime) == Constants.SettingValue_True)
                    {
                        ConfigurationManager.LicenseMode = ConfigurationManager.LicenseModes.RemovalTrial;
                    }

                    if (Settings.getSettingString(Constants.Setting_LicenseModeFeaturesTrial_CacheTime) == Constants.SettingValue_True)
                    {
                        ConfigurationManager.LicenseMode = ConfigurationManager.LicenseModes.FeaturesTrial;
                    }

                    if (Settings.getSettingString(Constants.Setting_LicenseModeRemoval_CacheTime) == Constants.SettingValue_True)
                    {
                        ConfigurationManager.LicenseMode = ConfigurationManager.LicenseModes.Removal;
                    }

                    if (Settings.getSettingString(Constants.Setting_ChromeExtensionProtection_CacheTime) == Constants.SettingValue_True)
                    {
                        ConfigurationManager.EnableChromeExtensionProtection = true;
                    }

                    if (Settings.getSettingString(Constants.Setting_RegisterUser_CacheTime) == Constants.SettingValue_True)
                    {
                        ConfigurationManager.EnableRegisterUser = true;
                    }

                    Settings.setSetting(Constants.Setting_Setup_VariablesExists, Constants.SettingValue_True);
                }
            }
            catch(Exception yyy)
            {
                LogManager.logError("Program.Main", "831", "rstats", "Issue in the Setup_VariablesExists section", yyy);
            }
            try
            {
                // An upgrade is detected when a stored Version exists and differs from the running
                // one; the stored version is updated, _CurrentVersion is reloaded and the classic
                // button reset. An empty Version skips this, so a first run never resets.
                string previousVersion = Settings.getSettingString("Version");
                if (previousVersion != "" && previousVersion != CurrentVersion)
                {
                    Settings.setSetting("Version", CurrentVersion);
                    _CurrentVersion = Settings.getSettingString("CurrentVersion");
                    AutomationManager.ResetClassicButton(); 
                }
            }
            catch(Exception ex)
            {
                LogManager.logError("Program.Main", "320", "rstats", "Issue in the classic version set section", ex);
            }

            // The scan queue rsScan fills is watched from here on; its scans show in the main window.
            ScanQueueManager.SetupScanQueue();

            // Run shows the main form and blocks until it closes; Main, and with it the process,
            // ends afterwards.
            System.Windows.Forms.Application.Run(ofrmMain);
        }
    }
}
