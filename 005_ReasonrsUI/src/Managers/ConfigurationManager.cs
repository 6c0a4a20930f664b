/*
 * Keeps the UI's process-wide configuration in static fields, each read and written through a
 * property that takes the single ConfigurationLock. FeaturesActive and GetInstallFeatures turn
 * those flags, a few Program values and the subscription status into one decimal string holding a
 * Features bitmask. GetInstallFeatures also folds in overrides from a stored setting and the
 * command-line arguments, then saves the result so later calls return that snapshot unchanged.
 * TrackFeatureUsage queues a usage event that carries the live mask. The start-up region adds
 * helpers that read the command line, settings and registry, check argument URLs, query for
 * updates and restore serialized objects.
 */
using Reason.rsEngine;
using Reason.rsUtils;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Reason.rsUI.Managers
{
    /// <summary>
    /// Static holder: there are no instances, and all state lives in the static fields below,
    /// shared by every thread of the process.
    /// </summary>
    internal class ConfigurationManager
    {
        #region Lock

        /// <summary>
        /// The one lock guarding every configuration field. Each property takes it on its own, so
        /// reading several properties in a row is not atomic as a group, and another thread's
        /// setter may run between two reads.
        /// </summary>
        static readonly object ConfigurationLock = new object();

        #endregion

        #region Fields

        /// <summary>
        /// Defaults that apply until something assigns the properties: licence mode RemovalTrial,
        /// with messaging, languages and RTP multi-alert on and every other flag off.
        /// </summary>
        static LicenseModes _LicenseMode = LicenseModes.RemovalTrial;
        static bool _EnableTFN;
        static bool _EnableMessaging = true;
        static bool _EnableBrowserReset;
        static bool _EnableLanguages = true;
        static bool _EnableRegisterUser;
        static bool _EnablePreUninstall;
        static bool _EnableSilentUnchecky;
        static bool _EnableWLExpiredDetection;
        static bool _EnableIdlePreScan;
        static bool _EnableRTPMultiAlert = true;
        static bool _EnableChromeExtensionProtection;
        static bool _EnableMaxRemovalTrial;
        static bool _EnablePreUninstallReboot;
        static bool _EnableRTPSuspicious;
        static bool _EnableFeatureTuneUp;
        static bool _DisableUnchecky;
        static bool _EnableDynamicMessaging;
        static bool _EnableHome2;
        static bool _EnableUninstallPage;
        /// <summary>
        /// -1 means no trial day count is set. Only a value of zero or more turns on the
        /// LicenseModeRemovalTrialDays bit in both feature masks.
        /// </summary>
        internal static int _LicenseModeRemovalTrialDays = -1;
        static bool _DisableAutomaticFirstScan;
        #endregion

        #region Properties

        /// <summary>
        /// Every property below follows the same pattern: the getter and the setter each take
        /// ConfigurationLock around a single field access, so a value written on one thread is seen
        /// whole by readers on others.
        /// </summary>
        internal static LicenseModes LicenseMode
        {
            get
            {
                lock (ConfigurationLock)
                    return _LicenseMode;
            }
            set
            {
                lock (ConfigurationLock)
                    _LicenseMode = value;
            }
        }
        internal static bool EnableTFN
        {
            get
            {
                lock (ConfigurationLock)
                    return _EnableTFN;
            }
            set
            {
                lock (ConfigurationLock)
                    _EnableTFN = value;
            }
        }
        internal static bool EnableMessaging
        {
            get
            {
                lock (ConfigurationLock)
                    return _EnableMessaging;
            }
            set
            {
                lock (ConfigurationLock)
                    _EnableMessaging = value;
            }
        }
        internal static bool EnableBrowserReset
        {
            get
            {
                lock (ConfigurationLock)
                    return _EnableBrowserReset;
            }
            set
            {
                lock (ConfigurationLock)
                    _EnableBrowserReset = value;
            }
        }
        internal static bool EnableLanguages
        {
            get
            {
                lock (ConfigurationLock)
                    return _EnableLanguages;
            }
            set
            {
                lock (ConfigurationLock)
                    _EnableLanguages = value;
            }
        }
        internal static bool EnableRegisterUser
        {
            get
            {
                lock (ConfigurationLock)
                    return _EnableRegisterUser;
            }
            set
            {
                lock (ConfigurationLock)
                    _EnableRegisterUser = value;
            }
        }
        internal static bool EnablePreUninstall
        {
            get
            {
                lock (ConfigurationLock)
                    return _EnablePreUninstall;
            }
            set
            {
                lock (ConfigurationLock)
                    _EnablePreUninstall = value;
            }
        }
        internal static bool EnableSilentUnchecky
        {
            get
            {
                lock (ConfigurationLock)
                    return _EnableSilentUnchecky;
            }
            set
            {
                lock (ConfigurationLock)
                    _EnableSilentUnchecky = value;
            }
        }
        internal static bool EnableWLExpiredDetection
        {
            get
            {
                lock (ConfigurationLock)
                    return _EnableWLExpiredDetection;
            }
            set
            {
                lock (ConfigurationLock)
                    _EnableWLExpiredDetection = value;
            }
        }
        internal static bool EnableIdlePreScan
        {
            get
            {
                lock (ConfigurationLock)
                    return _EnableIdlePreScan;
            }
            set
            {
                lock (ConfigurationLock)
                    _EnableIdlePreScan = value;
            }
        }
        internal static bool EnableRTPMultiAlert
        {
            get
            {
                lock (ConfigurationLock)
                    return _EnableRTPMultiAlert;
            }
            set
            {
                lock (ConfigurationLock)
                    _EnableRTPMultiAlert = value;
            }
        }
        internal static bool EnableChromeExtensionProtection
        {
            get
            {
                lock (ConfigurationLock)
                    return _EnableChromeExtensionProtection;
            }
            set
            {
                lock (ConfigurationLock)
                    _EnableChromeExtensionProtection = value;
            }
        }
        internal static bool EnableMaxRemovalTrial
        {
            get
            {
                lock (ConfigurationLock)
                    return _EnableMaxRemovalTrial;
            }
            set
            {
                lock (ConfigurationLock)
                    _EnableMaxRemovalTrial = value;
            }
        }
        internal static bool EnablePreUninstallReboot
        {
            get
            {
                lock (ConfigurationLock)
                    return _EnablePreUninstallReboot;
            }
            set
            {
                lock (ConfigurationLock)
                    _EnablePreUninstallReboot = value;
            }
        }
        internal static bool EnableRTPSuspicious
        {
            get
            {
                lock (ConfigurationLock)
                    return _EnableRTPSuspicious;
            }
            set
            {
                lock (ConfigurationLock)
                    _EnableRTPSuspicious = value;
            }
        }
        internal static bool EnableFeatureTuneUp
        {
            get
            {
                lock (ConfigurationLock)
                    return _EnableFeatureTuneUp;
            }
            set
            {
                lock (ConfigurationLock)
                    _EnableFeatureTuneUp = value;
            }
        }
        /// <summary>
        /// Stored as a disable flag, so true means the feature is turned off. It adds the
        /// DisableUnchecky bit when true.
        /// </summary>
        internal static bool DisableUnchecky
        {
            get
            {
                lock (ConfigurationLock)
                    return _DisableUnchecky;
            }
            set
            {
                lock (ConfigurationLock)
                    _DisableUnchecky = value;
            }
        }
        internal static bool EnableDynamicMessaging
        {
            get
            {
                lock (ConfigurationLock)
                    return _EnableDynamicMessaging;
            }
            set
            {
                lock (ConfigurationLock)
                    _EnableDynamicMessaging = value;
            }
        }
        internal static bool EnableHome2
        {
            get
            {
                lock (ConfigurationLock)
                    return _EnableHome2;
            }
            set
            {
                lock (ConfigurationLock)
                    _EnableHome2 = value;
            }
        }
        internal static bool EnableUninstallPage
        {
            get
            {
                lock (ConfigurationLock)
                    return _EnableUninstallPage;
            }
            set
            {
                lock (ConfigurationLock)
                    _EnableUninstallPage = value;
            }
        }
        /// <summary>
        /// The getter and setter lock, but the backing field is also internal and can be reached
        /// directly.
        /// </summary>
        internal static int LicenseModeRemovalTrialDays
        {
            get
            {
                lock (ConfigurationLock)
                    return _LicenseModeRemovalTrialDays;
            }
            set
            {
                lock (ConfigurationLock)
                    _LicenseModeRemovalTrialDays = value;
            }
        }
        internal static bool DisableAutomaticFirstScan
        {
            get
            {
                lock (ConfigurationLock)
                    return _DisableAutomaticFirstScan;
            }
            set
            {
                lock (ConfigurationLock)
                    _DisableAutomaticFirstScan = value;
            }
        }
        #endregion
        #region Enums

        /// <summary>
        /// Bit values for the feature mask. Each member is a distinct power of two from 1 to
        /// 536870912, so adding each bit at most once gives the same result as OR-ing them, and the
        /// total fits easily in a long.
        /// </summary>
        [Flags()]
        internal enum Features : long
        {
            None = 0,
            QuiteMode = 1,
            ICBuild = 2,
            /// <summary>
            /// Exactly one of the four licence-mode bits is set for those modes. LicenseModes.Full
            /// sets none of them.
            /// </summary>
            LicenseMode_RemovalTrial = 4,
            LicenseMode_FeaturesTrial = 8,
            LicenseMode_Trial = 16,
            LicenseMode_Removal = 32,
            EnableTFN = 64,
            EnableMessaging = 128,
            EnableBrowserReset = 256,
            EnableRegisterUser = 512,
            EnablePreUninstall = 1024,
            EnableSilentUnchecky = 2048,
            EnableWLExpiredDetection = 4096,
            DelayRTP = 8192,
            /// <summary>
            /// At most one of the four subscription-status bits is set. Any other status leaves all
            /// four clear.
            /// </summary>
            SubscriptionStatus_Trial = 16384,
            SubscriptionStatus_TrialExpired = 32768,
            SubscriptionStatus_Registered = 65536,
            SubscriptionStatus_RegisteredExpired = 131072,
            EnableIdlePreScan = 262144,
            EnableChromeExtensionProtection = 524288,
            EnableMaxRemovalTrial = 1048576,
            DelayUI = 2097152,
            /// <summary>
            /// Set from the EnablePreUninstallReboot property and from the override token
            /// EnableUninstallReboot, not from a property with this name.
            /// </summary>
            EnableUninstallReboot = 4194304,
            DelayIcons = 8388608,
            EnableFeatureTuneUp = 16777216,
            DisableUnchecky = 33554432,
            EnableDynamicMessaging = 67108864,
            EnableHome2 = 134217728,
            /// <summary>
            /// Records only that a trial day count exists (the value is zero or more). It does not
            /// record the count itself.
            /// </summary>
            LicenseModeRemovalTrialDays = 268435456,
            DisableAutomaticFirstScan = 536870912,
        }

        /// <summary>
        /// The order here fixes the underlying int values, starting at RemovalTrial = 0. Full is
        /// the only mode that maps to no Features bit.
        /// </summary>
        internal enum LicenseModes
        {
            RemovalTrial,
            FeaturesTrial,
            Trial,
            Removal,
            Full
        }

        internal enum PreUninstallActions
        {
            Uninstall,
            PreScan,
            PostScan,
            PreReboot
        }
        #endregion

        #region Methods

        /// <summary>
        /// Collects version, build, browser, subscription and feature values into a local key-value
        /// map. Each key is added once, because Dictionary.Add throws on a duplicate key. Booleans
        /// are lowercased, giving "true" or "false".
        /// </summary>
        internal static void Update()
        {
            Dictionary<string, string> _ConfigurationIni;

            _ConfigurationIni = new Dictionary<string, string>();
            _ConfigurationIni.Add("Version", Program.CurrentVersion);
            _ConfigurationIni.Add("IsICB", Program.IsICB.ToString().ToLower());
            _ConfigurationIni.Add("IsChrome", BrowserManager.IsChromeInstalled().ToString().ToLower());
            _ConfigurationIni.Add("TFN", Reason.rsEngine.Settings.getSettingString("TFN"));
            _ConfigurationIni.Add("Subscription", Reason.rsEngine.Settings.getSettingString("Subscription"));
            // This setting is passed through StringCrypt.ds before it is stored in the map.
            // FeaturesActive is computed fresh at this point.
            _ConfigurationIni.Add("36598db7-9d2furJ5kfdhS_Setting", StringCrypt.ds(Reason.rsEngine.Settings.getSettingString("36598db7-9d2furJ5kfdhS_Setting")));
            _ConfigurationIni.Add("Features", FeaturesActive);
        }

        /// <summary>
        /// Builds the live mask from the current properties and Program values on every read.
        /// Nothing is cached. For example, with all defaults, no Program flags and a subscription
        /// status outside the four listed: RemovalTrial 4 + EnableMessaging 128 = "132".
        /// </summary>
        internal static string FeaturesActive
        {
            get
            {
                long Result = 0;

                // If any step throws, the error is logged and the bits added so far are still
                // returned, so the string can hold only part of the mask.
                try
                {
                    if (Program.QuiteMode) Result += (long)Features.QuiteMode;
                    if (Program.IsICB) Result += (long)Features.ICBuild;

                    // The else-if chain guarantees at most one licence-mode bit is added.
                    if (LicenseMode == LicenseModes.RemovalTrial)
                        Result += (long)Features.LicenseMode_RemovalTrial;
                    else if (LicenseMode == LicenseModes.FeaturesTrial)
                        Result += (long)Features.LicenseMode_FeaturesTrial;
                    else if (LicenseMode == LicenseModes.Trial)
                        Result += (long)Features.LicenseMode_Trial;
                    else if (LicenseMode == LicenseModes.Removal)
                        Result += (long)Features.LicenseMode_Removal;

                    if (EnableTFN) Result += (long)Features.EnableTFN;
                    if (EnableMessaging) Result += (long)Features.EnableMessaging;
                    if (EnableBrowserReset) Result += (long)Features.EnableBrowserReset;
                    if (EnableRegisterUser) Result += (long)Features.EnableRegisterUser;
                    if (EnablePreUninstall) Result += (long)Features.EnablePreUninstall;
                    if (EnableSilentUnchecky) Result += (long)Features.EnableSilentUnchecky;
                    if (EnableWLExpiredDetection) Result += (long)Features.EnableWLExpiredDetection;
                    // The Delay* bits only record that a delay is set (greater than zero). The
                    // delay amount is not encoded.
                    if (Program.DelayRTP > 0) Result += (long)Features.DelayRTP;

                    // GetSubscriptionStatus is called again for each comparison, up to four times,
                    // so the bit reflects the status at whichever call matched.
                    if (SubscriptionManager.GetSubscriptionStatus() == rsUtils.SubscriptionManager.SubscriptionStatuses.Trial)
                        Result += (long)Features.SubscriptionStatus_Trial;
                    else if (SubscriptionManager.GetSubscriptionStatus() == rsUtils.SubscriptionManager.SubscriptionStatuses.TrialExpired)
                        Result += (long)Features.SubscriptionStatus_TrialExpired;
                    else if (SubscriptionManager.GetSubscriptionStatus() == rsUtils.SubscriptionManager.SubscriptionStatuses.Registered)
                        Result += (long)Features.SubscriptionStatus_Registered;
                    else if (SubscriptionManager.GetSubscriptionStatus() == rsUtils.SubscriptionManager.SubscriptionStatuses.RegisteredExpired)
                        Result += (long)Features.SubscriptionStatus_RegisteredExpired;

                    if (EnableIdlePreScan) Result += (long)Features.EnableIdlePreScan;
                    if (EnableChromeExtensionProtection) Result += (long)Features.EnableChromeExtensionProtection;
                    if (EnableMaxRemovalTrial) Result += (long)Features.EnableMaxRemovalTrial;
                    if (Program.DelayUI > 0) Result += (long)Features.DelayUI;
                    if (EnablePreUninstallReboot) Result += (long)Features.EnableUninstallReboot;
                    if (Program.DelayIcons > 0) Result += (long)Features.DelayIcons;
                    if (EnableFeatureTuneUp) Result += (long)Features.EnableFeatureTuneUp;
                    if (DisableUnchecky) Result += (long)Features.DisableUnchecky;
                    if (EnableDynamicMessaging) Result += (long)Features.EnableDynamicMessaging;
                    if (EnableHome2) Result += (long)Features.EnableHome2;
                    if (LicenseModeRemovalTrialDays >= 0) Result += (long)Features.LicenseModeRemovalTrialDays;
                    if (DisableAutomaticFirstScan) Result += (long)Features.DisableAutomaticFirstScan;
                }
                catch (Exception ex)
                {
                    LogManager.logError(LogManager.LogMessageCallback, "Unable to update features", LogManager.LogMessageCallback_ex, "", ex);
                }

                return Result.ToString();
            }
        }

        /// <summary>
        /// Queues a FeaturesUsed event whose fields include the caller's key and value, the Action
        /// mask as a decimal string, the current version and a freshly computed FeaturesActive. A
        /// null Key or Value throws on ToString, and that is caught and logged, so no event is
        /// queued.
        /// </summary>
        internal static void TrackFeatureUsage(Features Action, object Key, object Value)
        {
            try
            {
                // Action may combine several Features bits. For example, EnableTFN | EnableHome2
                // is sent as "134217792".
                EventLogManager.addQueuedEventLog(new EventLogManager.EventLog(EventLogManager.Events.FeaturesUsed, Key.ToString(), Value.ToString(), "", ((long)Action).ToString(), 0, 0, 0, 0, 0, 0, 0, Program.CurrentVersion, ConfigurationManager.FeaturesActive));
            }
            catch (Exception ex)
            {
                LogManager.logError(LogManager.LogMessageCallback, "", LogManager.LogMessageCallback_ex, "", ex);
            }
        }

        /// <summary>
        /// Returns the mask saved under InstallFeatures when that setting is non-empty. Otherwise
        /// it computes a mask like FeaturesActive, adds bits from overrides and from Args, and
        /// saves it, so the first successful call fixes the value for every later call.
        /// </summary>
        internal static string GetInstallFeatures(object Args)
        {
            string StoredFeatures = null, Overrides = null;
            long Result = 0;

            try
            {
                StoredFeatures = Settings.getSettingString("InstallFeatures");

                // A previously stored snapshot is returned as it is.
                if (StoredFeatures.Length > 0)
                    return StoredFeatures;

                // The comma appended to the override list lets EndsWith("Name,") match a token
                // that is the last entry. For example, "EnableTFN" becomes "EnableTFN,", which
                // matches. A token without a plus sign that is not last matches only through the
                // =1 form that some flags accept.
                Overrides = StringCrypt.ds(Settings.getSettingString("FeatureOverrides")) + ",";

                // The QuiteMode bit is added when any of these holds: the Features argument is
                // present, Program.QuiteMode is set, or an override names QuiteMode.
                if (Program.IsArgumentPresent("Features", Args) || Program.QuiteMode || Overrides.Contains("+QuiteMode") || Overrides.EndsWith("QuiteMode,"))
                    Result += (long)Features.QuiteMode;
                if (Program.IsICB) Result += (long)Features.ICBuild;

                if (LicenseMode == LicenseModes.RemovalTrial)
                    Result += (long)Features.LicenseMode_RemovalTrial;
                else if (LicenseMode == LicenseModes.FeaturesTrial)
                    Result += (long)Features.LicenseMode_FeaturesTrial;
                else if (LicenseMode == LicenseModes.Trial)
                    Result += (long)Features.LicenseMode_Trial;
                else if (LicenseMode == LicenseModes.Removal)
                    Result += (long)Features.LicenseMode_Removal;

                // For most flags an override token only adds a bit; it can never remove one that
                // the property already set. Messaging, SilentUnchecky, WLExpiredDetection and
                // IdlePreScan take no overrides at all.
                if (EnableTFN || Overrides.Contains("+EnableTFN") || Overrides.EndsWith("EnableTFN,"))
                    Result += (long)Features.EnableTFN;
                if (EnableMessaging) Result += (long)Features.EnableMessaging;
                if (EnableBrowserReset || Overrides.Contains("+EnableBrowserReset") || Overrides.EndsWith("EnableBrowserReset,"))
                    Result += (long)Features.EnableBrowserReset;
                if (EnableRegisterUser || Overrides.Contains("+EnableRegisterUser") || Overrides.EndsWith("EnableRegisterUser,"))
                    Result += (long)Features.EnableRegisterUser;
                if (EnablePreUninstall || Overrides.Contains("+EnablePreUninstall") || Overrides.EndsWith("EnablePreUninstall,"))
                    Result += (long)Features.EnablePreUninstall;
                if (EnableSilentUnchecky) Result += (long)Features.EnableSilentUnchecky;
                if (EnableWLExpiredDetection) Result += (long)Features.EnableWLExpiredDetection;
                // Unlike the other flags, DelayRTP is also forced on by the Features argument or
                // an IC build, and its override is matched only in the +DelayRTP form.
                if (Overrides.Contains("+DelayRTP") || Program.IsArgumentPresent("Features", Args) || Program.DelayRTP > 0 || Program.IsICB)
                    Result += (long)Features.DelayRTP;

                if (SubscriptionManager.GetSubscriptionStatus() == rsUtils.SubscriptionManager.SubscriptionStatuses.Trial)
                    Result += (long)Features.SubscriptionStatus_Trial;
                else if (SubscriptionManager.GetSubscriptionStatus() == rsUtils.SubscriptionManager.SubscriptionStatuses.TrialExpired)
                    Result += (long)Features.SubscriptionStatus_TrialExpired;
                else if (SubscriptionManager.GetSubscriptionStatus() == rsUtils.SubscriptionManager.SubscriptionStatuses.Registered)
                    Result += (long)Features.SubscriptionStatus_Registered;
                else if (SubscriptionManager.GetSubscriptionStatus() == rsUtils.SubscriptionManager.SubscriptionStatuses.RegisteredExpired)
                    Result += (long)Features.SubscriptionStatus_RegisteredExpired;

                if (EnableIdlePreScan) Result += (long)Features.EnableIdlePreScan;
                if (EnableChromeExtensionProtection || Overrides.Contains("+EnableChromeExtensionProtection") || Overrides.EndsWith("EnableChromeExtensionProtection,"))
                    Result += (long)Features.EnableChromeExtensionProtection;
                if (EnableMaxRemovalTrial || Overrides.Contains("+EnableMaxRemovalTrial") || Overrides.EndsWith("EnableMaxRemovalTrial,"))
                    Result += (long)Features.EnableMaxRemovalTrial;
                // DelayUI and DelayIcons accept only the +Name override form, not a trailing bare
                // name.
                if (Overrides.Contains("+DelayUI") || Program.DelayUI > 0)
                    Result += (long)Features.DelayUI;
                if (EnablePreUninstallReboot || Overrides.Contains("+EnableUninstallReboot") || Overrides.EndsWith("EnableUninstallReboot,"))
                    Result += (long)Features.EnableUninstallReboot;
                if (Overrides.Contains("+DelayIcons") || Program.DelayIcons > 0)
                    Result += (long)Features.DelayIcons;
                if (EnableFeatureTuneUp || Overrides.Contains("+EnableFeatureTuneUp") || Overrides.EndsWith("EnableFeatureTuneUp,"))
                    Result += (long)Features.EnableFeatureTuneUp;
                if (DisableUnchecky || Overrides.Contains("+DisableUnchecky") || Overrides.EndsWith("DisableUnchecky,"))
                    Result += (long)Features.DisableUnchecky;
                // These three flags also accept a Name=1 token anywhere in the override list, in
                // place of the trailing bare-name form.
                if (EnableDynamicMessaging || Overrides.Contains("+EnableDynamicMessaging") || Overrides.Contains("EnableDynamicMessaging=1"))
                    Result += (long)Features.EnableDynamicMessaging;
                if (EnableHome2 || Overrides.Contains("+EnableHome2") || Overrides.Contains("EnableHome2=1"))
                    Result += (long)Features.EnableHome2;
                if (LicenseModeRemovalTrialDays >= 0) Result += (long)Features.LicenseModeRemovalTrialDays;
                if (DisableAutomaticFirstScan || Overrides.Contains("+DisableAutomaticFirstScan") || Overrides.Contains("DisableAutomaticFirstScan=1"))
                    Result += (long)Features.DisableAutomaticFirstScan;

                // The mask is saved only when every step before it succeeded. If an exception is
                // thrown, the setting stays empty and the next call recomputes it.
                Settings.setSetting("InstallFeatures", Result.ToString());
            }
            catch (Exception ex)
            {
                LogManager.logError(LogManager.LogMessageCallback, "Unable to determine install features", LogManager.LogMessageCallback_ex, "", ex);
            }
            // On failure this returns the bits gathered before the exception, or "0" if reading
            // the stored setting itself failed.
            return Result.ToString();
        }

        #endregion
        #region Start-up

        /// <summary>
        /// Name of the setting key for the automated licence-mode trial days.
        /// </summary>
        internal const string SETTING_AUTOMATEDLICENSEMODETRIALDAYS = "AutomatedLicenseModeTrialDays";
        /// <summary>
        /// Backing fields for the two properties below. They use the same lock as the rest of the
        /// configuration.
        /// </summary>
        static bool _OverrideThisDevice, _EnableRTP;
        /// <summary>Set when the configuration could not be read; the screens then tell the user instead of loading.</summary>
        internal static bool isConfigurationLoadErrored;

        internal static bool OverrideThisDevice { get { lock (ConfigurationLock) return _OverrideThisDevice; } set { lock (ConfigurationLock) _OverrideThisDevice = value; } }
        internal static bool EnableRTP { get { lock (ConfigurationLock) return _EnableRTP; } set { lock (ConfigurationLock) _EnableRTP = value; } }

        /// <summary>Every licence mode but Full goes by the subscription's status.</summary>
        internal static bool SubscriptionEnabled => LicenseMode != LicenseModes.Full;

        /// <summary>Started by the autostart entry (-silent): protection starts without opening the scan.</summary>
        internal static bool IsSilentStart => Environment.GetCommandLineArgs().Contains("-silent");

        /// <summary>
        /// Only the exact stored text "Full" selects a full scan. Any other value, including an
        /// empty or missing setting, gives Quick.
        /// </summary>
        internal static rsEngine.ScanManager.ScanTypes DefaultScanType => Settings.getSettingString("ActicoreScanType") == "Full" ? rsEngine.ScanManager.ScanTypes.Full : rsEngine.ScanManager.ScanTypes.Quick;

        /// <summary>
        /// The result comes from SystemUtils.isRunAsAdmin alone. The arguments do not change it.
        /// </summary>
        internal static bool IsRunAsAdmin(string[] args) => rsEngine.Utilities.SystemUtils.isRunAsAdmin();

        /// <summary>--reset: deletes the program's settings and its scan queue key.</summary>
        internal static void RegistryDeleteKeys()
        {
            // Passing false makes DeleteSubKeyTree skip a key that is absent instead of throwing,
            // so a reset on a clean machine succeeds. Both keys are removed from the current
            // user's hive only.
            Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(Settings.REGISTRYROOT, false);
            Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(@"SOFTWARE\Reason", false);
        }

        /// <summary>True when an argument is a web address other than the vendor's own pages (http or https on the
        /// host of the setting web_url), or one of another scheme.</summary>
        internal static bool checkForInvalidURLs(string[] args)
        {
            // The allowed host is taken from the web_url setting, with the second argument as the
            // address used when the setting has nothing.
            string host = new Uri(Settings.getSettingString("web_url", "https://account.product.example/")).Host;
            Uri uri;
            // Only arguments containing "://" are examined. Such an argument, with surrounding
            // quotes trimmed, passes only if it parses as an absolute http or https URI whose host
            // equals that host. For example, an https link to another host makes the whole call
            // return true.
            return args.Any(a => a.Contains("://") && !(Uri.TryCreate(a.Trim('"'), UriKind.Absolute, out uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps) && uri.Host == host));
        }

        internal static bool IsUpdateAvailable()
        {
            string version;
            bool available, succeeded;
            // The final true is passed through to CheckForUpdate. Only the available flag is
            // returned; the found version and the succeeded flag are discarded.
            UpdateManager.CheckForUpdate(out version, out available, out succeeded, true);
            return available;
        }

        /// <summary>The value of a setting as it is stored.</summary>
        internal static object DumpRegistry(string name) => Settings.getSettingString(name);

        /// <summary>An object kept as base64 text (gzip-compressed when compressed) of its binary serialization.</summary>
        internal static object BinaryDeserialize(string text, bool compressed)
        {
            // The text is decoded from base64 into a memory stream and, when compressed, read
            // through a GZip decompressor before BinaryFormatter rebuilds the object. Bad base64
            // throws FormatException, and no exception is caught here, so the caller receives it.
            using (System.IO.Stream data = new System.IO.MemoryStream(Convert.FromBase64String(text)))
            using (System.IO.Stream input = compressed ? new System.IO.Compression.GZipStream(data, System.IO.Compression.CompressionMode.Decompress) : data)
                return new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Deserialize(input);
        }

        #endregion
    }
}
