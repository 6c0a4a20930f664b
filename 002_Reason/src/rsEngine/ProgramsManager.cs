/*
 * Builds one installed-program record from a single uninstall registry key by filling the nested
 * Program class's fields in its constructor, in a fixed order. After a licensing gate it reads the
 * raw registry values, then derives later fields from earlier ones: the uninstall path feeds the
 * icon and install-location guesses, the icon feeds the executable path, and the executable and
 * location feed the install date and size. Windows Installer products get extra lookups through
 * MsiGetProductInfo, using the product code taken from the key name. The icon, location, date and
 * size stages each sit in their own try block that logs failures, so an exception ends only its
 * own stage and later stages use whatever values were already set.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Timers;
using System.ServiceProcess;
using System.Threading.Tasks;
using System.Globalization;
using System.Reflection;

using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.EnterpriseServices;

using System.Data;
using Microsoft.Win32.TaskScheduler;
using Task = System.Threading.Tasks.Task;

using Reason.rsEngine.Utilities;

namespace Reason.rsEngine
{
	internal partial class ProgramsManager
	{
		internal partial class Program
		{
            /// <summary>
            /// Keeps the JIT from inlining this constructor into its callers.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal Program(Microsoft.Win32.RegistryKey regHive, string regRootKey, string regKey)
			{
                // If activation fails, the constructor returns before reading the registry, so
                // every field keeps its initial value.
                if (Licensing.IsActivated(true, Constants.EngineName) == false)
                    return;

                // Every value is read from the same subkey, regRootKey joined to regKey with a
                // backslash. Later code calls Length on these strings, so it relies on them being
                // non-null.
                DisplayName = (string)RegistryHelper.GetValue(regHive, regRootKey + @"\" + regKey, Constants.DisplayName);
                Publisher = (string)RegistryHelper.GetValue(regHive, regRootKey + @"\" + regKey, Constants.Publisher);

                // The uninstall strings are read before path resolution because the next two
                // blocks choose between them.
                UninstallString = (string)RegistryHelper.GetValue(regHive, regRootKey + @"\" + regKey, Constants.UninstallString);

                QuietUninstallString = (string)RegistryHelper.GetValue(regHive, regRootKey + @"\" + regKey, Constants.QuietUninstallString);

                // The key coordinates are kept so the entry can be located again; the hive is
                // stored as the string form of the RegistryKey.
                RegRootKey = regRootKey;
                RegKey = regKey;
                RegHive = regHive.ToString();

                // if a quiet uninstall string is found
                if (QuietUninstallString.Length > 0)
                {
                    // The quiet uninstall command is preferred and is split into an executable
                    // path and its arguments, written straight into the two fields.
                    FileSystemUtils.resolveFilePathArguments(this.QuietUninstallString, out this.UninstallFilePath, out this.UninstallArguments);
                }

                // if the resolved uninstall file does not exist use the regular uninstall string
                if ((File.Exists(this.UninstallFilePath) == false) && (UninstallString.Length > 0))
                {
                    FileSystemUtils.resolveFilePathArguments(this.UninstallString, out this.UninstallFilePath, out this.UninstallArguments);
                }

                // Informational values are copied as read, with no validation.
                HelpLink = (string)RegistryHelper.GetValue(regHive, regRootKey + @"\" + regKey, Constants.HelpLink);
                URLInfoAbout = (string)RegistryHelper.GetValue(regHive, regRootKey + @"\" + regKey, Constants.URLInfoAbout);
                URLUpdateInfo = (string)RegistryHelper.GetValue(regHive, regRootKey + @"\" + regKey, Constants.URLUpdateInfo);
                DisplayVersion = (string)RegistryHelper.GetValue(regHive, regRootKey + @"\" + regKey, Constants.DisplayVersion);
                InstallSource = (string)RegistryHelper.GetValue(regHive, regRootKey + @"\" + regKey, Constants.InstallSource);
                Language = (string)RegistryHelper.GetValue(regHive, regRootKey + @"\" + regKey, Constants.Language);

                // A 38-character key such as {12345678-1234-1234-1234-123456789012} yields the
                // 36-character code without braces. A 40-character key is also accepted, and any
                // braces in it are removed. Keys of any other length leave ProductCode unset.
                if ((regKey.Length == 38) || (regKey.Length == 40))
                    ProductCode = regKey.Replace("{", "").Replace("}", "");

                // Read as a string and parsed separately so that a missing or non-numeric value
                // does not throw.
                string estimatedSize = (string)RegistryHelper.GetValue(regHive, regRootKey + @"\" + regKey, Constants.EstimatedSize);

                // On a parse failure long.TryParse sets EstimatedSize to 0, which is below the
                // 102400 threshold used later, so the MSI and directory-size fallbacks get a
                // chance to fill it in.
                if (estimatedSize.Length > 0)
                    long.TryParse(estimatedSize, out this.EstimatedSize);

                // MsiGetProductInfo takes the buffer size by reference and overwrites it with the
                // returned length, so this count and the buffer are reset before every call.
                int pcbBuf = 512;
                StringBuilder lpValueBuf = new StringBuilder(512);

                try
                {
                    // Every DoubleSlash occurrence becomes a single backslash and all double
                    // quotes are removed, so the value can be tested as a file path.
                    this.DisplayIcon = ((string)RegistryHelper.GetValue(regHive, regRootKey + @"\" + regKey, Constants.DisplayIcon)).Replace(Constants.DoubleSlash, @"\").Replace("\"", "");

                    // A DisplayIcon shorter than five characters counts as unusable, and an icon
                    // is then looked for through the product code.
                    if ((this.DisplayIcon.Length < 5) && (this.ProductCode.Length > 0))
                    {
                        // An msiexec uninstaller means the product is registered with Windows
                        // Installer, so its icon can be asked for directly.
                        if (this.UninstallFilePath.ToLower().Contains(Constants.MSIXEC))
                        {
                            // get icon path from ProductCode
                            pcbBuf = 512;
                            lpValueBuf = new StringBuilder(512);
                            // The braces removed when ProductCode was stored are added back,
                            // because the call expects the braced GUID form.
                            NativeMethods.MsiGetProductInfo(("{" + this.ProductCode + "}"), Constants.MsiProductIcon, lpValueBuf, ref pcbBuf);

                            this.DisplayIcon = lpValueBuf.ToString();

                            // The returned icon path is cleaned, and the result is dropped if no
                            // file exists there, leaving DisplayIcon empty.
                            this.DisplayIcon = FileSystemUtils.CleanFilePath(this.DisplayIcon, true, true);

                            if (File.Exists(this.DisplayIcon) == false)
                            {
                                this.DisplayIcon = "";
                            }
                        }
                        else
                        {
                            // The folder name is InstallerFolder, then the product code, then a
                            // closing brace.
                            string installerIconFolder = Constants.InstallerFolder + this.ProductCode + "}";

                            if (Directory.Exists(installerIconFolder))
                            {
                                // The searches below run only while DisplayIcon is empty. A value
                                // of one to four characters passes the outer test but is left
                                // unchanged here.
                                if ((this.DisplayIcon.Length == 0) && File.Exists(Path.Combine(installerIconFolder, Constants.InstallerIconFile)))
                                {
                                    // The named icon file is tried first, then the alternate name,
                                    // and each step runs only if nothing has been found yet.
                                    this.DisplayIcon = Path.Combine(installerIconFolder, Constants.InstallerIconFile);
                                }

                                if ((this.DisplayIcon.Length == 0) && File.Exists(Path.Combine(installerIconFolder, Constants.InstallerIconFileAlt)))
                                {
                                    this.DisplayIcon = Path.Combine(installerIconFolder, Constants.InstallerIconFileAlt);
                                }

                                if (this.DisplayIcon.Length == 0)
                                {
                                    // With no named icon file, the first executable in the folder
                                    // is taken, then the first match of IconSearchPattern, then
                                    // IconSearchPatternAlt. The first non-empty result wins.
                                    string[] iconFiles = Directory.GetFiles(installerIconFolder, "*.exe");

                                    if (iconFiles != null)
                                    {
                                        if (iconFiles.Length > 0)
                                        {
                                            this.DisplayIcon = iconFiles[0];
                                        }
                                    }

                                    if (this.DisplayIcon.Length == 0)
                                    {
                                        iconFiles = Directory.GetFiles(installerIconFolder, Constants.IconSearchPattern);

                                        if (iconFiles != null)
                                        {
                                            if (iconFiles.Length > 0)
                                            {
                                                this.DisplayIcon = iconFiles[0];
                                            }
                                        }
                                    }

                                    if (this.DisplayIcon.Length == 0)
                                    {
                                        iconFiles = Directory.GetFiles(installerIconFolder, Constants.IconSearchPatternAlt);

                                        if (iconFiles != null)
                                        {
                                            if (iconFiles.Length > 0)
                                            {
                                                this.DisplayIcon = iconFiles[0];
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception exc)
                {
                    // Icon failures are logged under the /DisplayIcon tag, and construction
                    // continues with whatever DisplayIcon holds.
                    Logger.Log(MethodBase.GetCurrentMethod().DeclaringType.Name, Constants.LogError, Constants.EngineName, "/DisplayIcon", exc);
                }
                
                // obtain install location info during construction
                try
                {
                    // The raw location is trimmed before stripping, so surrounding spaces do not
                    // hide the quotes or braces.
                    this.InstallLocation = ((string)RegistryHelper.GetValue(regHive, regRootKey + @"\" + regKey, Constants.InstallLocation)).Trim();

                    // remove any leading and trailing quotes or braces
                    if (InstallLocation.StartsWith("\""))
                        InstallLocation = InstallLocation.Remove(0, 1);

                    // Quotes are stripped before braces, so a value like "{C:\App}" in quotes
                    // becomes C:\App. One character is removed from each end at most.
                    if (InstallLocation.EndsWith("\""))
                        InstallLocation = InstallLocation.Substring(0, InstallLocation.Length - 1);

                    if (InstallLocation.StartsWith("{"))
                        InstallLocation = InstallLocation.Remove(0, 1);

                    if (InstallLocation.EndsWith("}"))
                        InstallLocation = InstallLocation.Substring(0, InstallLocation.Length - 1);

                    // Only icons outside the listed system and shared folders are used to guess
                    // the program's executable. The DisplayIcon itself is left as it is.
                    if ((this.DisplayIcon.Length > 2) &&
                        (this.DisplayIcon.ToLower().Contains(Constants.MSIXEC) == false) &&
                        (this.DisplayIcon.ToLower().Contains(Constants.COMMONFILESSYSTEM) == false) &&
                        (this.DisplayIcon.ToLower().Contains(Constants.WINDOWSINSTALLER) == false) &&
                        (this.DisplayIcon.ToLower().Contains(Constants.WINSXS) == false) &&
                        (this.DisplayIcon.ToLower().Contains(Constants.MICROSOFTSHARED) == false))
                    {
                        // Removes every icon-index suffix defined by the IconNumberTail constants,
                        // leaving just the file path to resolve.
                        string displayIconPath = this.DisplayIcon.Replace(Constants.IconNumberTail, "")
                                .Replace(Constants.IconNumberTail2, "")
                                .Replace(Constants.IconNumberTailOther, "")
                                .Replace(Constants.IconNumerTailOther2, "")
                                .Replace(Constants.IconNumerTailOther3, "")
                                .Replace(Constants.IconNumerTailOther4, "")
                                .Replace(Constants.IconNumerTailOther5, "")
                                .Replace(Constants.IconNumerTailOther6, "")
                                .Replace(Constants.IconNumerTailOther7, "")
                                .Replace(Constants.IconNumerTailOther8, "")
                                .Trim();

                        // The cleaned value goes through resolveFilePath before it is checked, and
                        // FileInfo then yields its full path.
                        displayIconPath = (string)FileSystemUtils.resolveFilePath(displayIconPath);

                        FileInfo fiDisplayIconPath = new FileInfo(displayIconPath);

                        // ExeFilePath is set only when the resolved icon is an executable. It is
                        // then cleared if the path lies in any listed system, shared, runtime,
                        // installer or package-cache folder, and the first matching folder ends
                        // the chain.
                        if (fiDisplayIconPath.Extension.ToLower().EndsWith(Constants.ExeF))
                        {
                            this.ExeFilePath = fiDisplayIconPath.FullName;

                            if (ExeFilePath.ToLower().Contains(Constants.COMMONFILESSYSTEM))
                            {
                                this.ExeFilePath = "";
                            }
                            else if (ExeFilePath.ToLower().Contains(Constants.MICROSOFTSHARED))
                            {
                                this.ExeFilePath = "";
                            }
                            else if (ExeFilePath.ToLower().Contains(Constants.NETDOTVER))
                            {
                                this.ExeFilePath = "";
                            }
                            else if (ExeFilePath.ToLower().Contains(Constants.MSIPACKAGECACHE))
                            {
                                this.ExeFilePath = "";
                            }
                            else if (ExeFilePath.ToLower().Contains(Constants.SYSWOW))
                            {
                                this.ExeFilePath = "";
                            }
                            else if (ExeFilePath.ToLower().Contains(Constants.SYSTEM32))
                            {
                                this.ExeFilePath = "";
                            }
                            else if (ExeFilePath.ToLower().Contains(Constants.WINNT))
                            {
                                this.ExeFilePath = "";
                            }
                            else if (ExeFilePath.ToLower().Contains(Constants.INSTALLSHIELDINSTALLATION))
                            {
                                this.ExeFilePath = "";
                            }
                            else if (ExeFilePath.ToLower().Contains(Constants.INSTALLSHIELDSCRIPTRUNTIME))
                            {
                                this.ExeFilePath = "";
                            }
                            else if (ExeFilePath.ToLower().Contains(Constants.WINDOWSDIR))
                            {
                                this.ExeFilePath = "";
                            }
                            else if (ExeFilePath.ToLower().Contains(Constants.PACKAGECACHE.ToLower()))
                            {
                                this.ExeFilePath = "";
                            }
                        }
                    }

                    // With no registry location but a usable executable, the executable's folder
                    // becomes the install location.
                    if ((this.InstallLocation.Length == 0) && (ExeFilePath.Length > 1))
                    {
                        this.InstallLocation = ExeFilePath.GetDirectoryName();

                        // remove any leading and trailing quotes
                        if (InstallLocation.StartsWith("\""))
                            InstallLocation = InstallLocation.Remove(0, 1);

                        if (InstallLocation.EndsWith("\""))
                            InstallLocation = InstallLocation.Substring(0, InstallLocation.Length - 1);

                        // The derived folder is kept only if it is absolute and lies outside the
                        // common-files and Microsoft-shared folders. Any failed test empties it.
                        if (FileSystemUtils.IsAbsolutePath(this.InstallLocation) == false)
                        {
                            this.InstallLocation = "";
                        }

                        if (this.InstallLocation.ToLower().Contains(Constants.COMMONFILESSYSTEM))
                        {
                            this.InstallLocation = "";
                        }

                        if (this.InstallLocation.ToLower().Contains(Constants.MICROSOFTSHARED))
                        {
                            this.InstallLocation = "";
                        }
                    }

                    // This inner try has an empty catch, so an invalid uninstall path simply
                    // leaves InstallLocation empty and the outer stage goes on.
                    try
                    {
                        if (this.InstallLocation.Length == 0)
                        {
                            // Uninstallers that are msiexec.exe or match RUNDOTEXE are skipped, so
                            // their folders are never taken as the install location.
                            if ((this.UninstallFilePath.Length > 2) &&
                                (this.UninstallFilePath.ToLower().Contains("msiexec.exe") == false) &&
                                (this.UninstallFilePath.ToLower().Contains(Constants.RUNDOTEXE) == false))
                            {
                                // The uninstaller's own folder is the last guess for the location,
                                // and the same quote, absolute-path and shared-folder checks as
                                // above apply to it.
                                FileInfo fiUninstallFilePath = new FileInfo(this.UninstallFilePath);

                                this.InstallLocation = fiUninstallFilePath.DirectoryName;

                                if (InstallLocation.StartsWith("\""))
                                    InstallLocation = InstallLocation.Remove(0, 1);

                                if (InstallLocation.EndsWith("\""))
                                    InstallLocation = InstallLocation.Substring(0, InstallLocation.Length - 1);

                                if (FileSystemUtils.IsAbsolutePath(this.InstallLocation) == false)
                                {
                                    this.InstallLocation = "";
                                }

                                if (this.InstallLocation.ToLower().Contains(Constants.COMMONFILESSYSTEM))
                                {
                                    this.InstallLocation = "";
                                }

                                if (this.InstallLocation.ToLower().Contains(Constants.MICROSOFTSHARED))
                                {
                                    this.InstallLocation = "";
                                }
                            }
                        }
                    }
                    catch
                    {
                    }

                    // if the ExeFilePath is empty but the install location holds a single executable use that executable
                    if (ExeFilePath.Length == 0 &&
                        this.InstallLocation.Length > 0 &&
                        Directory.Exists(this.InstallLocation)
                        )
                    {
                        // An executable is picked only when the folder holds exactly one .exe at
                        // its top level. With two or more, ExeFilePath stays empty.
                        string [] tryExeFilePath = Directory.GetFiles(this.InstallLocation, "*.exe");

                        if (tryExeFilePath != null && tryExeFilePath.Length == 1)
                        {
                            ExeFilePath = tryExeFilePath[0];

                            // The same exclusion chain as for the icon-derived path, except this
                            // list checks SYSNATIVE where the earlier one checks SYSTEM32.
                            if (ExeFilePath.ToLower().Contains(Constants.COMMONFILESSYSTEM))
                            {
                                ExeFilePath = "";
                            }
                            else if (ExeFilePath.ToLower().Contains(Constants.MICROSOFTSHARED))
                            {
                                ExeFilePath = "";
                            }
                            else if (ExeFilePath.ToLower().Contains(Constants.NETDOTVER))
                            {
                                ExeFilePath = "";
                            }
                            else if (ExeFilePath.ToLower().Contains(Constants.MSIPACKAGECACHE))
                            {
                                ExeFilePath = "";
                            }
                            else if (ExeFilePath.ToLower().Contains(Constants.SYSWOW))
                            {
                                ExeFilePath = "";
                            }
                            else if (ExeFilePath.ToLower().Contains(Constants.SYSNATIVE))
                            {
                                ExeFilePath = "";
                            }
                            else if (ExeFilePath.ToLower().Contains(Constants.WINNT))
                            {
                                ExeFilePath = "";
                            }
                            else if (ExeFilePath.ToLower().Contains(Constants.INSTALLSHIELDINSTALLATION))
                            {
                                ExeFilePath = "";
                            }
                            else if (ExeFilePath.ToLower().Contains(Constants.INSTALLSHIELDSCRIPTRUNTIME))
                            {
                                ExeFilePath = "";
                            }
                            else if (ExeFilePath.ToLower().Contains(Constants.WINDOWSDIR))
                            {
                                ExeFilePath = "";
                            }
                            else if (ExeFilePath.ToLower().Contains(Constants.PACKAGECACHE.ToLower()))
                            {
                                ExeFilePath = "";
                            }
                        }
                    }

                    // For msiexec-managed products with no location found, the cached installer
                    // package is looked up instead, and its size can stand in for EstimatedSize.
                    if(this.InstallLocation.Length == 0 &&
                        this.UninstallFilePath.ToLower().Contains("msiexec.exe") &&
                        this.ProductCode.Length > 0)
                    {
                        pcbBuf = 512;

                        lpValueBuf = new StringBuilder(512);
                        // LocalPackage is asked for first. PackageCache is queried only when a
                        // local package path is reported but its file is missing.
                        NativeMethods.MsiGetProductInfo(("{"+this.ProductCode+"}"), Constants.LocalPackage, lpValueBuf, ref pcbBuf);

                        this.MSILocalPackage = lpValueBuf.ToString();

                        if ((MSILocalPackage.Length > 0) && (File.Exists(this.MSILocalPackage) == false))
                        {
                            MSILocalPackage = "";
                            pcbBuf = 512;
                            lpValueBuf = new StringBuilder(512);
                            NativeMethods.MsiGetProductInfo(("{" + this.ProductCode + "}"), Constants.PackageCache, lpValueBuf, ref pcbBuf);

                            this.MSIPackageCache = lpValueBuf.ToString();

                            // A cache path longer than one character whose file does not exist is
                            // dropped.
                            if ((MSIPackageCache.Length > 1) && (File.Exists(this.MSIPackageCache) == false))
                            {
                                MSIPackageCache = "";
                            }
                        }


                        // MSIPackage takes the local package when it is non-empty, otherwise the
                        // package-cache value.
                        this.MSIPackage = MSILocalPackage.Length > 0 ? MSILocalPackage : MSIPackageCache;

                        // The registry size is replaced by the package file's size only when it is
                        // below 102400, which includes the 0 left by a failed parse.
                        if ((this.MSIPackage.Length > 0) && (this.EstimatedSize < 102400L))
                        {
                            this.EstimatedSize = FileSystemUtils.MsiFileSize(this.MSIPackage);
                        }
                    }

                    // Every location, whether from the registry or derived, must pass IsValidPath
                    // or it is emptied, so the size and date stages below never use an invalid
                    // path.
                    if (FileSystemUtils.IsValidPath(this.InstallLocation) == false)
                    {
                        this.InstallLocation = "";
                    }
                }
                catch (Exception exc)
                {
                    // A failure anywhere in this stage skips its remaining steps, including the
                    // MSI lookup and the path check, and leaves fields as they were at that point.
                    Logger.Log(MethodBase.GetCurrentMethod().DeclaringType.Name, Constants.LogError, Constants.EngineName, "/InstallLocation - EstimateSize - MSIFILE", exc);
                }

                try
                {
                    string installDate = (string)RegistryHelper.GetValue(regHive, regRootKey + @"\" + regKey, Constants.InstallDate);

                    if (installDate.Length > 0)
                    {
                        // Three exact formats are tried with the invariant culture. On failure
                        // TryParseExact sets InstallDate to DateTime.MinValue, which sends control
                        // to the fallbacks below.
                        DateTime.TryParseExact(installDate, new string[] { Constants.InstallDateFormat, Constants.InstallDateFormat2, Constants.InstallDateFormat3 }, CultureInfo.InvariantCulture.DateTimeFormat, DateTimeStyles.AllowWhiteSpaces, out this.InstallDate);

                        // Dates within the last day, or in the future, and dates before
                        // MinimumInstallDate are rejected. For example, a parsed date of yesterday
                        // at 12:00 checked at 11:00 today falls after now minus one day and is
                        // reset to MinValue.
                        if ((InstallDate > DateTime.Now.AddDays(-1)) || (InstallDate < Constants.MinimumInstallDate))
                        {
                            InstallDate = DateTime.MinValue;
                        }
                    }

                    // If the registry gave no usable date, the executable's file date is tried,
                    // then the icon file, then the install folder. Each is checked against the
                    // same window, and a later source runs only while the date is still MinValue.
                    if ((InstallDate == DateTime.MinValue) && (ExeFilePath.Length > 5))
                    {
                        InstallDate = ExeFilePath.DateInstalled();

                        if ((InstallDate > DateTime.Now.AddDays(-1)) || (InstallDate < Constants.MinimumInstallDate))
                        {
                            InstallDate = DateTime.MinValue;
                        }
                    }

                    if ((InstallDate == DateTime.MinValue) && (DisplayIcon.Length > 5))
                    {
                        InstallDate = DisplayIcon.DateInstalled();

                        if ((InstallDate > DateTime.Now.AddDays(-1)) || (InstallDate < Constants.MinimumInstallDate))
                        {
                            InstallDate = DateTime.MinValue;
                        }
                    }

                    // The folder date is used only for a location longer than five characters that
                    // passes IsValidPath.
                    if ((InstallDate == DateTime.MinValue) &&
                        (InstallLocation.Length > 5) &&
                        FileSystemUtils.IsValidPath(InstallLocation))
                    {
                        InstallDate = InstallLocation.FolderDateInstalled();

                        if ((InstallDate > DateTime.Now.AddDays(-1)) || (InstallDate < Constants.MinimumInstallDate))
                        {
                            InstallDate = DateTime.MinValue;
                        }
                    }
                }
                catch (Exception exc)
                {
                    // Date failures are logged under the InstallDate tag. InstallDate then holds
                    // whatever the last completed step set.
                    Logger.Log(MethodBase.GetCurrentMethod().DeclaringType.Name, Constants.LogError, Constants.EngineName, Constants.InstallDate, exc);
                }

				// obtain estimated size info and handle if not specified
				try
				{
                    // The same 102400 threshold as the MSI step applies, so a size already taken
                    // from the package file is not recomputed.
                    if (this.EstimatedSize < 102400L)
					{
						// The folder is summed only if it is longer than two characters, valid and
						// present on disk, and the total covers every file in all subfolders.
						if (this.InstallLocation.Length > 2 &&
							FileSystemUtils.IsValidPath(this.InstallLocation) &&
                            Directory.Exists(this.InstallLocation)
                        )
						{
							// sum file length in this directory and sub directory
                            EstimatedSize = FileSystemUtils.GetDirectorySize(this.InstallLocation, System.IO.SearchOption.AllDirectories);
                        }
                    }

				}
				catch (Exception exc)
				{
                    // Size failures are logged under /EstimatedSize, and EstimatedSize keeps its
                    // earlier value.
                    Logger.Log(MethodBase.GetCurrentMethod().DeclaringType.Name, Constants.LogError, Constants.EngineName, "/EstimatedSize", exc);
                }

                return;
			}
        }
	}
}
