//------------------------------------------------------------------------------
// Strongly typed access to Properties/Resources.resx. Every image and icon entry is the blank placeholder
// (005_ReasonrsUI/Resources/blank.png, blank.ico); each string entry holds its own name.
//------------------------------------------------------------------------------

namespace Reason.rsUI.Properties
{
    using System.Drawing;

    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("Reason.rsUI.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        private static Bitmap Image(string name) => (Bitmap)ResourceManager.GetObject(name, Culture);
        private static string Text(string name) => ResourceManager.GetString(name, Culture);

        internal static Bitmap AlertDefault => Image("AlertDefault");
        internal static Bitmap AlertGood => Image("AlertGood");
        internal static Bitmap AlertMedium => Image("AlertMedium");
        internal static Bitmap AlertRisk => Image("AlertRisk");
        internal static Bitmap Close_Hot => Image("Close_Hot");
        internal static Bitmap Close_Resting => Image("Close_Resting");
        internal static Bitmap Default_File_Icon => Image("Default_File_Icon");
        internal static Bitmap HeaderBackground => Image("HeaderBackground");
        internal static Bitmap HeaderLogo => Image("HeaderLogo");
        internal static Bitmap Help => Image("Help");
        internal static Bitmap HelpImage => Image("HelpImage");
        internal static Bitmap Infected => Image("Infected");
        internal static Bitmap Loader_175 => Image("Loader_175");
        internal static Bitmap Loader_176 => Image("Loader_176");
        internal static Bitmap Loading => Image("Loading");
        internal static Bitmap Logo => Image("Logo");
        internal static Bitmap MainImage => Image("MainImage");
        internal static Bitmap NetworkImage => Image("NetworkImage");
        internal static Bitmap PC => Image("PC");
        internal static Bitmap SecurityAlert1 => Image("SecurityAlert1");
        internal static Bitmap SecurityAlert2 => Image("SecurityAlert2");
        internal static Bitmap TaskScheduler => Image("TaskScheduler");
        internal static Bitmap Taskbar_Discovery_red64p => Image("Taskbar_Discovery_red64p");
        internal static Bitmap Taskbar_Discovery_white64p => Image("Taskbar_Discovery_white64p");
        internal static Bitmap TracklightProtectedClean_64x64 => Image("TracklightProtectedClean_64x64");
        internal static Bitmap UserinitIcon => Image("UserinitIcon");
        internal static Bitmap _1 => Image("_1");
        internal static Bitmap _2 => Image("_2");
        internal static Bitmap _24_Grey___Loading_page_spinner => Image("_24_Grey___Loading_page_spinner");
        internal static Bitmap _3 => Image("_3");
        internal static Bitmap _4 => Image("_4");
        internal static Bitmap _507 => Image("_507");
        internal static Bitmap _511 => Image("_511");
        internal static Bitmap _562 => Image("_562");
        internal static Bitmap _583 => Image("_583");
        internal static Bitmap _587 => Image("_587");
        internal static Bitmap _588 => Image("_588");
        internal static Bitmap _611 => Image("_611");
        internal static Bitmap alert_risk => Image("alert_risk");
        internal static Bitmap alert_rtp_header => Image("alert_rtp_header");
        internal static Bitmap apiproxyIcon => Image("apiproxyIcon");
        internal static Bitmap archtype_39_image => Image("archtype_39_image");
        internal static Bitmap aseps => Image("aseps");
        internal static Bitmap bhoIcon => Image("bhoIcon");
        internal static Bitmap blank => Image("blank");
        internal static Bitmap building => Image("building");
        internal static Bitmap check => Image("check");
        internal static Bitmap chromeIcon => Image("chromeIcon");
        internal static Bitmap cleanup => Image("cleanup");
        internal static Bitmap close => Image("close");
        internal static Bitmap cloudServices => Image("cloudServices");
        internal static Bitmap critical_risk => Image("critical_risk");
        internal static Bitmap dcExpandArrowDown => Image("dcExpandArrowDown");
        internal static Bitmap dcExpandArrowRight => Image("dcExpandArrowRight");
        internal static Bitmap desktop => Image("desktop");
        internal static Bitmap edgeIcon => Image("edgeIcon");
        internal static Bitmap error_12x12 => Image("error_12x12");
        internal static Bitmap errors_42x42 => Image("errors_42x42");
        internal static Bitmap exeWarning32 => Image("exeWarning32");
        internal static Bitmap firefoxIcon => Image("firefoxIcon");
        internal static Bitmap gaming_console => Image("gaming_console");
        internal static Bitmap globe => Image("globe");
        internal static Bitmap icon32_firefox => Image("icon32_firefox");
        internal static Bitmap icon48_popup_suspect => Image("icon48_popup_suspect");
        internal static Bitmap icon48_popup_threat => Image("icon48_popup_threat");
        internal static Bitmap icon_arrow_right_blueblack => Image("icon_arrow_right_blueblack");
        internal static Bitmap icon_cancel_scan_gray => Image("icon_cancel_scan_gray");
        internal static Bitmap icon_pause_gray => Image("icon_pause_gray");
        internal static Bitmap icon_pause_scan_gray => Image("icon_pause_scan_gray");
        internal static Bitmap icon_play_gray => Image("icon_play_gray");
        internal static Bitmap infectedRecycle => Image("infectedRecycle");
        internal static Bitmap junkfiles_42x42 => Image("junkfiles_42x42");
        internal static Bitmap laptop => Image("laptop");
        internal static Bitmap li__36_22 => Image("li__36_22");
        internal static Bitmap loading => Image("Loading");
        internal static Bitmap localhost => Image("localhost");
        internal static Bitmap lock_closed_1 => Image("lock_closed_1");
        internal static Bitmap lock_open_1 => Image("lock_open_1");
        internal static Bitmap logo => Image("Logo");
        internal static Bitmap memory_42x42 => Image("memory_42x42");
        internal static Bitmap mobile => Image("mobile");
        internal static Bitmap nas_drive => Image("nas_drive");
        internal static Bitmap optimizer_32x32 => Image("optimizer_32x32");
        internal static Bitmap printer => Image("printer");
        internal static Bitmap programsIcon => Image("programsIcon");
        internal static Bitmap programs_42x42 => Image("programs_42x42");
        internal static Bitmap recycleIcon => Image("recycleIcon");
        internal static Bitmap router => Image("router");
        internal static Bitmap scanner_90x90 => Image("scanner_90x90");
        internal static Bitmap settings_42x42 => Image("settings_42x42");
        internal static Bitmap smart_home => Image("smart_home");
        internal static Bitmap speaker => Image("speaker");
        internal static Bitmap thumbIcon => Image("thumbIcon");
        internal static Bitmap tv => Image("tv");
        internal static Bitmap w10_3r => Image("w10_3r");
        internal static Bitmap winlogonIcon => Image("winlogonIcon");
        internal static Bitmap xbox => Image("xbox");
        internal static Bitmap zi_av_red64p => Image("zi_av_red64p");
        internal static Icon OK => (Icon)ResourceManager.GetObject("OK", Culture);
        internal static Icon Risk => (Icon)ResourceManager.GetObject("Risk", Culture);
        internal static Icon Unprotect => (Icon)ResourceManager.GetObject("Unprotect", Culture);
        internal static Font Font_Dark => (Font)ResourceManager.GetObject("Font_Dark", Culture);
        internal static string EventLog_FileViewInExplorer => Text("EventLog_FileViewInExplorer");
        internal static string EventLog_FolderViewInExplorer => Text("EventLog_FolderViewInExplorer");
        internal static string Feature_Desc_Remediation => Text("Feature_Desc_Remediation");
        internal static string Feature_Name_Remediation => Text("Feature_Name_Remediation");
        internal static string ScanResult_FolderViewInExplorerAllowPrompt => Text("ScanResult_FolderViewInExplorerAllowPrompt");
        internal static string ScanResult_MessageBox_AllowFileViewInExplorerPrompt => Text("ScanResult_MessageBox_AllowFileViewInExplorerPrompt");
        internal static string ScanResult_MessageBox_AllowFileViewInExplorerPrompt_Post => Text("ScanResult_MessageBox_AllowFileViewInExplorerPrompt_Post");
        internal static string ScanResult_MessageBox_FileViewInExplorer => Text("ScanResult_MessageBox_FileViewInExplorer");
        internal static string TitleApplication => Text("TitleApplication");
        internal static string _Menu_OPEN => Text("_Menu_OPEN");
        internal static string _Menu_PROPERTIES => Text("_Menu_PROPERTIES");
        internal static string _Startups_DISABLE => Text("_Startups_DISABLE");
        internal static string _Startups_FILE_NAME => Text("_Startups_FILE_NAME");
        internal static string _Startups_FOOTER => Text("_Startups_FOOTER");
        internal static string _Startups_HEADER => Text("_Startups_HEADER");
        internal static string _Startups_NAME => Text("_Startups_NAME");
        internal static string _Startups_RISK => Text("_Startups_RISK");
        internal static string _Startups_SUBHEADER => Text("_Startups_SUBHEADER");
        internal static string _Startups_TOGGLE => Text("_Startups_TOGGLE");
        internal static string __Menu_DETAILS => Text("__Menu_DETAILS");
        internal static string ctlNetworkHost_lblIPAddress_Port01 => Text("ctlNetworkHost_lblIPAddress_Port01");
        internal static string ctlNetworkHost_lblIPAddress_Ports => Text("ctlNetworkHost_lblIPAddress_Ports");
        internal static string hIPAddress => Text("hIPAddress");
        internal static string hIPAddress_Public => Text("hIPAddress_Public");
        internal static string lblApply => Text("lblApply");
        internal static string lblCategory_Chrome => Text("lblCategory_Chrome");
        internal static string lblCategory_Edge => Text("lblCategory_Edge");
        internal static string lblCategory_Firefox => Text("lblCategory_Firefox");
        internal static string lblCategory_IE => Text("lblCategory_IE");
        internal static string lblCategory_Internet => Text("lblCategory_Internet");
        internal static string lblCategory_Restrictions => Text("lblCategory_Restrictions");
        internal static string lblCategory_Windows => Text("lblCategory_Windows");
        internal static string lblNetworkHostNameLoading => Text("lblNetworkHostNameLoading");
        internal static string lblReset_AppLocker => Text("lblReset_AppLocker");
        internal static string lblReset_AppLocker_Desc => Text("lblReset_AppLocker_Desc");
        internal static string lblReset_Chrome_Homepage => Text("lblReset_Chrome_Homepage");
        internal static string lblReset_Chrome_Homepage_Desc => Text("lblReset_Chrome_Homepage_Desc");
        internal static string lblReset_Chrome_Search => Text("lblReset_Chrome_Search");
        internal static string lblReset_Chrome_Search_Desc => Text("lblReset_Chrome_Search_Desc");
        internal static string lblReset_Edge_Homepage => Text("lblReset_Edge_Homepage");
        internal static string lblReset_Edge_Homepage_Desc => Text("lblReset_Edge_Homepage_Desc");
        internal static string lblReset_Edge_Search => Text("lblReset_Edge_Search");
        internal static string lblReset_Edge_Search_Desc => Text("lblReset_Edge_Search_Desc");
        internal static string lblReset_Firefox_Homepage => Text("lblReset_Firefox_Homepage");
        internal static string lblReset_Firefox_Homepage_Desc => Text("lblReset_Firefox_Homepage_Desc");
        internal static string lblReset_Firefox_Search => Text("lblReset_Firefox_Search");
        internal static string lblReset_Firefox_Search_Desc => Text("lblReset_Firefox_Search_Desc");
        internal static string lblReset_GroupPolicies => Text("lblReset_GroupPolicies");
        internal static string lblReset_GroupPolicies_Desc => Text("lblReset_GroupPolicies_Desc");
        internal static string lblReset_IE_Homepage => Text("lblReset_IE_Homepage");
        internal static string lblReset_IE_HomepageNone => Text("lblReset_IE_HomepageNone");
        internal static string lblReset_IE_Homepage_Desc => Text("lblReset_IE_Homepage_Desc");
        internal static string lblReset_IE_Policies_Clean => Text("lblReset_IE_Policies_Clean");
        internal static string lblReset_IE_Policies_Clean_Desc => Text("lblReset_IE_Policies_Clean_Desc");
        internal static string lblReset_IE_Search => Text("lblReset_IE_Search");
        internal static string lblReset_IE_Search_Desc => Text("lblReset_IE_Search_Desc");
        internal static string lblReset_Nameservers => Text("lblReset_Nameservers");
        internal static string lblReset_Nameservers_Desc => Text("lblReset_Nameservers_Desc");
        internal static string lblReset_Proxies => Text("lblReset_Proxies");
        internal static string lblReset_Proxies_Desc => Text("lblReset_Proxies_Desc");
        internal static string lblReset_Registry_Commands => Text("lblReset_Registry_Commands");
        internal static string lblReset_Registry_Commands_Desc => Text("lblReset_Registry_Commands_Desc");
        internal static string lblReset_Registry_Explorer => Text("lblReset_Registry_Explorer");
        internal static string lblReset_Registry_Explorer_Desc => Text("lblReset_Registry_Explorer_Desc");
        internal static string lblReset_Registry_Startups => Text("lblReset_Registry_Startups");
        internal static string lblReset_Registry_Startups_Desc => Text("lblReset_Registry_Startups_Desc");
        internal static string lblReset_SFC => Text("lblReset_SFC");
        internal static string lblReset_SFC_Desc => Text("lblReset_SFC_Desc");
        internal static string lblReset_UserPolicies => Text("lblReset_UserPolicies");
        internal static string lblReset_UserPolicies_Desc => Text("lblReset_UserPolicies_Desc");
        internal static string lblReset_Winsock => Text("lblReset_Winsock");
        internal static string lblReset_Winsock_Desc => Text("lblReset_Winsock_Desc");
        internal static string resFeatrueBrowserHeader => Text("resFeatrueBrowserHeader");
        internal static string resFeatrueBrowserRemoveAll => Text("resFeatrueBrowserRemoveAll");
        internal static string resFeatureBrowsersSubHeader => Text("resFeatureBrowsersSubHeader");
        internal static string resGenericController => Text("resGenericController");
        internal static string resGenericExtensionName => Text("resGenericExtensionName");
        internal static string resGenericRisk => Text("resGenericRisk");
        internal static string resGenericUnsafe => Text("resGenericUnsafe");
        internal static string resMainLoadingCtrlTitleFeatureBrowsers => Text("resMainLoadingCtrlTitleFeatureBrowsers");
        internal static string resMenuItemDetails => Text("resMenuItemDetails");
        internal static string resMenuItemFolder => Text("resMenuItemFolder");
        internal static string resMenuItemProperties => Text("resMenuItemProperties");
        internal static string resProductGenericChromeName => Text("resProductGenericChromeName");
        internal static string resProductGenericEdgeName => Text("resProductGenericEdgeName");
        internal static string resProductGenericFireFoxName => Text("resProductGenericFireFoxName");
        internal static string resProductGenericInternetExplorerName => Text("resProductGenericInternetExplorerName");
        internal static string rsResource510 => Text("rsResource510");
        internal static string sFUNC_SCAN_RESULTS => Text("sFUNC_SCAN_RESULTS");
        internal static string sModuleFile => Text("sModuleFile");
        internal static string sModuleName => Text("sModuleName");
        internal static string sREGEXP_EMAIL_FORMAT => Text("sREGEXP_EMAIL_FORMAT");

        // The image accessors the obfuscated parts call as methods.
        internal static Bitmap B8ZShLPEJJ() => Image("blank");
        internal static Bitmap CtvcmC9ZKq() => Image("blank");
        internal static Bitmap DBTs06ZRfC() => Image("blank");
        internal static Bitmap GQNc3ci3WW() => Image("blank");
        internal static Bitmap GetWarningImage() => Image("blank");
        internal static Bitmap K65cBFGAA6() => Image("blank");
        internal static Bitmap L2fJvDB4ht() => Image("blank");
        internal static Bitmap PVuSX2L3aG() => Image("blank");
        internal static Bitmap QKjckAVmLB() => Image("blank");
        internal static Bitmap UatcsSdmQq() => Image("blank");
        internal static Bitmap UqjcYdZLwD() => Image("blank");
        internal static Bitmap XRFSRXTZCb() => Image("blank");
        internal static Bitmap Xn9SFyPY0w() => Image("blank");
        internal static Bitmap YLAcw9gmN4() => Image("blank");
        internal static Bitmap YTfS76JBhT() => Image("blank");
        internal static Bitmap drfsQge4t5() => Image("blank");
        internal static Bitmap kMlSN6PCh7() => Image("blank");
        internal static Bitmap mbBc4CGGeS() => Image("blank");
        internal static Bitmap oMdsGrSYBT() => Image("blank");
        internal static Bitmap pgjS9ohhUV() => Image("blank");
        internal static Bitmap qwuSpWiE7s() => Image("blank");
        internal static Bitmap rL5c7mR6pZ() => Image("blank");
        internal static Bitmap tWdrSxcNBL() => Image("blank");
        internal static Bitmap we1SCrDXnR() => Image("blank");
    }
}
