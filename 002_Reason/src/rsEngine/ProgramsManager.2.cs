using System;

namespace Reason.rsEngine
{
    internal partial class ProgramsManager
    {
        /// <summary>One installed program, as its Uninstall key describes it.</summary>
        internal partial class Program
        {
            internal string DisplayName = "";
            internal string Publisher = "";
            internal string UninstallString = "";
            internal string QuietUninstallString = "";
            internal string UninstallFilePath = "";
            internal string UninstallArguments = "";
            internal string RegRootKey = "";
            internal string RegKey = "";
            internal string RegHive = "";
            internal string HelpLink = "";
            internal string URLInfoAbout = "";
            internal string URLUpdateInfo = "";
            internal string DisplayVersion = "";
            internal string InstallSource = "";
            internal string Language = "";
            internal string ProductCode = "";
            internal string DisplayIcon = "";
            internal string InstallLocation = "";
            internal string ExeFilePath = "";
            internal string MSILocalPackage = "";
            internal string MSIPackageCache = "";
            internal string MSIPackage = "";
            internal long EstimatedSize = 0;
            internal DateTime InstallDate = DateTime.MinValue;
        }
    }
}
