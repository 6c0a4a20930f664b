using System;
using System.Linq;

namespace Reason.rsEngine
{
    /// <summary>
    /// The auto-start locations (ASEPs). Each name is the location itself, as ASEPReader reads it:
    /// [HKLM\|HKCU\|HKCR\]key[|value]. A location without a hive is read in HKLM and HKCU; "*" stands for each
    /// subkey; without "|value" every value of the key is an entry, with it that one value ("|" alone: the
    /// default value). An entry whose data (or key name) is a {CLSID} starts the CLSID's InprocServer32 file.
    /// </summary>
    internal static partial class ASEP
    {
        private const string CV = @"Software\Microsoft\Windows\CurrentVersion", NT = @"HKLM\Software\Microsoft\Windows NT\CurrentVersion";
        private const string WOW = @"HKLM\Software\Wow6432Node\Microsoft\Windows\CurrentVersion", CMH = @"\shellex\ContextMenuHandlers\*|";
        private const string PSH = @"\shellex\PropertySheetHandlers\*|", WOWCR = @"HKCR\Wow6432Node\";

        internal const string SHELL_TYPE_RUN_ASEP = CV + @"\Run";
        internal const string SHELL_TYPE_RUN_ONCE_ASEP = CV + @"\RunOnce";
        internal const string SHELL_TYPE_RUN_ONCE_EX_ASEP = @"HKLM\" + CV + @"\RunOnceEx\*";
        internal const string SHELL_TYPE_RUN_SERVICES_ASEP = CV + @"\RunServices";
        internal const string SHELL_TYPE_RUN_SERVICES_ONCE_ASEP = CV + @"\RunServicesOnce";
        internal const string SHELL_TYPE_POLICY_EXPLORER_RUN_ASEP = @"HKLM\" + CV + @"\Policies\Explorer\Run";
        internal const string SHELL_POLICY_EXPLORER_RUN_HKCU_ASEP = @"HKCU\" + CV + @"\Policies\Explorer\Run";
        internal const string SHELL_TYPE_POLICY_SYSTEM_RUN_ASEP = @"HKLM\" + CV + @"\Policies\System|Shell";
        internal const string SHELL_POLICY_SYSTEM_RUN_HKCU_ASEP = @"HKCU\" + CV + @"\Policies\System|Shell";
        internal const string SHELL_TYPE_LOAD_ASEP = @"HKCU\Software\Microsoft\Windows NT\CurrentVersion\Windows|load";
        internal const string SHELL_TYPE_UNDER_WINDOWS_ASEP = @"HKCU\Software\Microsoft\Windows NT\CurrentVersion\Windows|run";
        internal const string SHELL_TYPE_UNDER_NT_WINDOWS_ASEP = NT + @"\Windows|AppInit_DLLs";
        internal const string SHELL_TYPE_UNDER_WIN32_WINDOWS_ASEP = @"HKLM\Software\Wow6432Node\Microsoft\Active Setup\Installed Components\*|StubPath";
        internal const string SHELL_TYPE_ACTIVE_SETUP_ASEP = @"HKLM\Software\Microsoft\Active Setup\Installed Components\*|StubPath";
        internal const string SHELL_USERINIT_SYSINIT_ASEP = NT + @"\Winlogon|System";
        internal const string SHELL_WINLOGON_USERINIT_ASEP = NT + @"\Winlogon|Userinit";
        internal const string SHELL_WINLOGON_SHELL_ASEP = NT + @"\Winlogon|Shell";
        internal const string IE_HELPER_OBJECT_ASEP = @"HKLM\" + CV + @"\Explorer\Browser Helper Objects\*|";
        internal const string SHELL_APPCL_SHELL32_ASEP = @"HKLM\" + CV + @"\ShellServiceObjectDelayLoad";
        internal const string SHELL_APPCL_SHELLNOROAM_ASEP = @"HKLM\" + CV + @"\Explorer\ShellExecuteHooks";
        internal const string SHELL_APPCL_WINDOWS_ASEP = @"HKLM\" + CV + @"\Explorer\ShellIconOverlayIdentifiers\*|";
        internal const string SHELL_APPCL_CODEWIN32_ASEP = @"HKLM\Software\Microsoft\Code Store Database\Distribution Units\*\DownloadInformation|CODEBASE";
        internal const string SHELL_APPCL_NTCURRENTNOTIFY_ASEP = NT + @"\Winlogon\Notify\*|DllName";
        internal const string SHELL_APPCL_NTCURRENTVERSION_ASEP = NT + @"\Image File Execution Options\*|Debugger";
        internal const string SHELL_APPCL_CTFMON_ASEP = @"HKLM\" + CV + @"\Explorer\SharedTaskScheduler";
        internal const string SHELL_APPCL_URLMON_ASEP = @"HKCR\PROTOCOLS\Handler\*|CLSID";
        internal const string SHELL_APPCL_GREENSTREET_ASEP = @"HKCR\PROTOCOLS\Filter\*|CLSID";
        internal const string SHELL_APPCL_INPROCSERVER_ASEP = @"HKLM\" + CV + @"\Explorer\ShellServiceObjects\*|";
        internal const string SHELL_APPCL_INPROCSERVER32_ASEP = @"HKLM\" + CV + @"\Shell Extensions\Approved";
        internal const string SHELL_APPCL_INPROCHANDLER_ASEP = @"HKLM\Software\Microsoft\Internet Explorer\Toolbar";
        internal const string SHELL_APPCL_INPROCHANDLER32_ASEP = @"HKLM\Software\Microsoft\Internet Explorer\Extensions\*|ClsidExtension";
        internal const string SHELL_APPCL_INPROCSERVERX86_ASEP = WOW + @"\Explorer\Browser Helper Objects\*|";
        internal const string SHELL_APPCL_INPROCSERVERX64_ASEP = WOW + @"\Explorer\ShellIconOverlayIdentifiers\*|";
        internal const string SHELL_APPCL_PLUGINHOST_ASEP = @"HKLM\Software\MozillaPlugins\*|Path";
        internal const string SHELL_APPCL_PLUGINHOST3_ASEP = @"HKLM\Software\Wow6432Node\MozillaPlugins\*|Path";
        internal const string SHELL_APPCL_ALLFILESYSTEMOBJECTS_ASEP = @"HKCR\AllFilesystemObjects" + CMH;
        internal const string SHELL_APPCL_DIRECTORY_ASEP = @"HKCR\Directory" + CMH;
        internal const string SHELL_APPCL_DIRECTORYSERVER32_ASEP = @"HKCR\Directory" + PSH;
        internal const string SHELL_APPCL_DIRECTORYSERVERX64_ASEP = WOWCR + "Directory" + CMH;
        internal const string SHELL_APPCL_FOLDER_ASEP = @"HKCR\Folder" + CMH;
        internal const string SHELL_APPCL_FOLDERSERVER32_ASEP = @"HKCR\Folder" + PSH;
        internal const string SHELL_APPCL_FOLDERSERVERX64_ASEP = WOWCR + "Folder" + CMH;
        internal const string SHELL_APPCL_DRIVE_ASEP = @"HKCR\Drive" + CMH;
        internal const string SHELL_APPCL_DRIVESERVER32_ASEP = @"HKCR\Drive" + PSH;
        internal const string SHELL_APPCL_DRIVESERVERX64_ASEP = WOWCR + "Drive" + CMH;
        internal const string SHELL_APPCL_FILE_ASEP = @"HKCR\SystemFileAssociations\*" + CMH;
        internal const string SHELL_APPCL_FILESERVER32_ASEP = @"HKCR\SystemFileAssociations\*" + PSH;
        internal const string SHELL_APPCL_FILESERVERX64_ASEP = WOWCR + @"SystemFileAssociations\*" + CMH;
        internal const string SHELL_APPCL_DESKTOPINIFILE_ASEP = @"HKCR\desktopinifile" + CMH;
        internal const string SHELL_APPCL_DLLFILE_ASEP = @"HKCR\dllfile" + CMH;
        internal const string SHELL_APPCL_EXEFILE_ASEP = @"HKCR\exefile" + CMH;
        internal const string SHELL_APPCL_HTAFILE_ASEP = @"HKCR\htafile" + CMH;
        internal const string SHELL_APPCL_HTMLFILE_ASEP = @"HKCR\htmlfile" + CMH;
        internal const string SHELL_APPCL_HTTPFILE_ASEP = @"HKCR\http\shell\open\command|";
        internal const string SHELL_APPCL_HTTPSFILE_ASEP = @"HKCR\https\shell\open\command|";
        internal const string SHELL_APPCL_JPEGFILE_ASEP = @"HKCR\jpegfile" + CMH;
        internal const string SHELL_APPCL_LINKEDFILE_ASEP = @"HKCR\Folder\shellex\DragDropHandlers\*|";
        internal const string SHELL_APPCL_LNKFILE_ASEP = @"HKCR\lnkfile" + CMH;
        internal const string SHELL_APPCL_URLFILE_ASEP = @"HKCR\urlfile" + CMH;
        internal const string SHELL_APPCL_INTERNETSHORTCUT_ASEP = @"HKCR\InternetShortcut" + CMH;
        internal const string SHELL_APPCL_VIRTUALFOLDER_ASEP = @"HKCR\CLSID\{00021400-0000-0000-C000-000000000046}" + CMH;
        internal const string SHELL_APPCL_VIRTUALFOLDERSERVER32_ASEP = @"HKCR\CLSID\{00021400-0000-0000-C000-000000000046}" + PSH;
        internal const string SHELL_APPCL_VIRTUALFOLDERSERVERX64_ASEP = WOWCR + @"CLSID\{00021400-0000-0000-C000-000000000046}" + CMH;
        internal const string SHELL_APPCL_ASPFILE_ASEP = @"HKCR\aspfile\shell\open\command|";
        internal const string SHELL_APPCL_JSFILE_ASEP = @"HKCR\JSFile\shell\open\command|";
        internal const string SHELL_APPCL_JSEFILE_ASEP = @"HKCR\JSEFile\shell\open\command|";
        internal const string SHELL_APPCL_VBSFILE_ASEP = @"HKCR\VBSFile\shell\open\command|";
        internal const string SHELL_APPCL_VBEFILE_ASEP = @"HKCR\VBEFile\shell\open\command|";
        internal const string SHELL_APPCL_WSFFILE_ASEP = @"HKCR\WSFFile\shell\open\command|";
        internal const string SHELL_APPCL_WSHFILE_ASEP = @"HKCR\WSHFile\shell\open\command|";
        internal const string SHELL_APPCL_BATFILE_ASEP = @"HKCR\batfile\shell\open\command|";
        internal const string SHELL_APPCL_CMDFILE_ASEP = @"HKCR\cmdfile\shell\open\command|";
        internal const string SHELL_APPCL_COMFILE_ASEP = @"HKCR\comfile\shell\open\command|";
        internal const string SHELL_APPCL_PIFFILE_ASEP = @"HKCR\piffile\shell\open\command|";
        internal const string SHELL_APPCL_SCRFILE_ASEP = @"HKCR\scrfile\shell\open\command|";
        internal const string SHELL_APPCL_CPLFILE_ASEP = @"HKCR\cplfile\shell\cplopen\command|";
        internal const string SHELL_APPCL_MSCFILE_ASEP = @"HKCR\mscfile\shell\open\command|";
        internal const string SHELL_APPCL_REGFILE_ASEP = @"HKCR\regfile\shell\open\command|";
        internal const string SHELL_APPCL_PS1FILE_ASEP = @"HKCR\Microsoft.PowerShellScript.1\shell\open\command|";
        internal const string SHELL_APPCL_CHMFILE_ASEP = @"HKCR\chm.file\shell\open\command|";

        /// <summary>The location's short name: its last key (without the hive and "*") and the value read.</summary>
        internal static string getASEPDisplayName(string asep)
        {
            string[] parts = asep.Split('|');
            string key = parts[0].Split('\\').LastOrDefault(s => s != "*") ?? "";
            return parts.Length > 1 && parts[1].Length > 0 ? key + " " + parts[1] : key;
        }

        /// <summary>The registry keys (or folder) the location stands for, hive first, separated by "; ".</summary>
        internal static string getASEPPath(string asep)
        {
            string path = asep.Replace("|", "\\").TrimEnd('\\');
            return ASEPReader.hivesOf(path, out path).Select(h => h.Name + "\\" + path).DefaultIfEmpty(asep).Aggregate((a, b) => a + "; " + b);
        }
    }
}
