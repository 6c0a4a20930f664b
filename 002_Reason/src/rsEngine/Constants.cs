using System;
using System.IO;

namespace Reason.rsEngine
{
    /// <summary>
    /// Names the engine reads: the Uninstall key's value names, the Windows Installer property names and the
    /// folder fragments (lower case) that mark shared or system locations.
    /// </summary>
    internal static partial class Constants
    {
        internal const string EngineName = "rsEngine";
        internal const string LogError = "Error";

        // Uninstall key value names
        internal const string DisplayName = "DisplayName";
        internal const string Publisher = "Publisher";
        internal const string UninstallString = "UninstallString";
        internal const string QuietUninstallString = "QuietUninstallString";
        internal const string HelpLink = "HelpLink";
        internal const string URLInfoAbout = "URLInfoAbout";
        internal const string URLUpdateInfo = "URLUpdateInfo";
        internal const string DisplayVersion = "DisplayVersion";
        internal const string InstallSource = "InstallSource";
        internal const string Language = "Language";
        internal const string EstimatedSize = "EstimatedSize";
        internal const string DisplayIcon = "DisplayIcon";
        internal const string InstallLocation = "InstallLocation";
        internal const string InstallDate = "InstallDate";
        internal const string InstallDateFormat = "yyyyMMdd";
        internal const string InstallDateFormat2 = "MM/dd/yyyy";
        internal const string InstallDateFormat3 = "yyyy-MM-dd";
        internal static readonly DateTime MinimumInstallDate = new DateTime(1995, 1, 1);

        // Windows Installer properties and folders
        internal const string MsiProductIcon = "ProductIcon";
        internal const string LocalPackage = "LocalPackage";
        internal const string PackageCache = "PackageCache";
        internal static readonly string InstallerFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Windows), "Installer") + @"\{";
        internal const string InstallerIconFile = "ARPPRODUCTICON.exe";
        internal const string InstallerIconFileAlt = "ProductIcon.exe";
        internal const string IconSearchPattern = "*.ico";
        internal const string IconSearchPatternAlt = "*.dll";

        // Icon index suffixes of DisplayIcon values
        internal const string IconNumberTail = ",0";
        internal const string IconNumberTail2 = ",1";
        internal const string IconNumberTailOther = ",-0";
        internal const string IconNumerTailOther2 = ",-1";
        internal const string IconNumerTailOther3 = ",2";
        internal const string IconNumerTailOther4 = ",3";
        internal const string IconNumerTailOther5 = ",4";
        internal const string IconNumerTailOther6 = ",5";
        internal const string IconNumerTailOther7 = ",6";
        internal const string IconNumerTailOther8 = ",7";

        internal const string DoubleSlash = @"\\";
        internal const string ExeF = ".exe";

        // Path fragments of shared, system and installer locations (compared with lower-cased paths)
        internal const string MSIXEC = "msiexec";
        internal const string RUNDOTEXE = "rundll32";
        internal const string COMMONFILESSYSTEM = @"common files\system";
        internal const string MICROSOFTSHARED = @"microsoft shared";
        internal const string WINDOWSINSTALLER = @"\windows\installer";
        internal const string WINSXS = @"\winsxs";
        internal const string NETDOTVER = @"\microsoft.net\framework";
        internal const string MSIPACKAGECACHE = @"\package cache\";
        internal const string PACKAGECACHE = @"\Package Cache";
        internal const string SYSWOW = @"\syswow64";
        internal const string SYSNATIVE = @"\sysnative";
        internal const string SYSTEM32 = @"\system32";
        internal const string WINNT = @"\winnt\";
        internal const string INSTALLSHIELDINSTALLATION = @"installshield installation information";
        internal const string INSTALLSHIELDSCRIPTRUNTIME = @"installshield\engine";
        internal const string WINDOWSDIR = @"c:\windows\";
    }
}
