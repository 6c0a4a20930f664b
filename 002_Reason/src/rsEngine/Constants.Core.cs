namespace Reason.rsEngine
{
    /// <summary>The names of the settings the desktop program and the engine share, their flag values, and the
    /// names of the install's events and tasks.</summary>
    internal static partial class Constants
    {
        internal const string SettingValue_True = "True";
        internal const string SettingValue_False = "False";
        internal const string SettingValue_InProgress = "InProgress";

        internal const string Setting_APIUUID = "UUID";
        internal const string Setting_APIISubscription = "Subscription_Code";
        internal const string Setting_APIResponseStatus = "APIResponseStatus";
        internal const string Setting_APISettingTimeout = "APISettingTimeout";
        internal const string Setting_ScanCount = "ScanCount";
        internal const string Setting_ScheduleScan = "ScheduleScan";
        internal const string Setting_EventLogType = "EventLogType";
        internal const string Setting_Current_Event = "Current_Event";
        internal const string Setting_Current_Divert_URL = "Current_Divert_URL";
        internal const string Setting_Current_Divert_MSG = "Current_Divert_MSG";
        internal const string Setting_Setup_VariablesExists = "Setup_VariablesExists";
        internal const string SettingRC_DOSOTSR = "RC_DOSOTSR";
        internal const string Setting_TFN_CacheTime = "TFN_CacheTime";
        internal const string Setting_RunAsClient_CacheTime = "RunAsClient_CacheTime";
        internal const string Setting_RegisterUser_CacheTime = "RegisterUser_CacheTime";
        internal const string Setting_PreUninstall_CacheTime = "PreUninstall_CacheTime";
        internal const string Setting_OverrideThisDevice_CacheTime = "OverrideThisDevice_CacheTime";
        internal const string Setting_MaxRemovalTrial_CacheTime = "MaxRemovalTrial_CacheTime";
        internal const string Setting_LicenseModeRemoval_CacheTime = "LicenseModeRemoval_CacheTime";
        internal const string Setting_LicenseModeRemovalTrial_CacheTime = "LicenseModeRemovalTrial_CacheTime";
        internal const string Setting_LicenseModeFeaturesTrial_CacheTime = "LicenseModeFeaturesTrial_CacheTime";
        internal const string Setting_ChromeExtensionProtection_CacheTime = "ChromeExtensionProtection_CacheTime";
        internal const string Setting_BrowserReset_CacheTime = "BrowserReset_CacheTime";

        internal const string EventLogType_Install = "Install";
        internal const string Setting_setup_exe = "setup.exe";
        internal const string Setting_InsReset = "rsUI.exe";
        internal const string Setting_InsKeepExTaskName = "ins_rkeepex_task";

        /// <summary>Milliseconds between two looks at whether the real-time protection runs.</summary>
        internal const int Delay_WaitForRTP = 1000;
    }
}
