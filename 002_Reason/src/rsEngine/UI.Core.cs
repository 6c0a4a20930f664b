using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Reason.rsEngine.Utilities;

namespace Reason.rsEngine.Utilities
{
    internal static partial class NativeMethods
    {
        private static uint errorMode;

        /// <summary>The process error mode (SEM_* flags) the desktop program asks for; returns the previous one. Under
        /// .NET no system dialog stands in for a failing call, so the mode is only kept.</summary>
        internal static uint SetErrorMode(uint mode)
        {
            uint previous = errorMode;
            errorMode = mode;
            return previous;
        }
    }

    public static partial class OSVersion
    {
        /// <summary>True on Windows Vista or later, where User Account Control runs programs unelevated.</summary>
        internal static bool HasUac => Environment.OSVersion.Platform == PlatformID.Win32NT && IsAbove(WindowsVersion.WinVista);
    }

    internal static partial class StringUtils
    {
        /// <summary>The MD5 of the text's UTF-8 bytes, as lower-case hex.</summary>
        internal static string createMD5Hash(string text)
        {
            using (MD5 md5 = MD5.Create())
                return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(text ?? ""))).Replace("-", "").ToLowerInvariant();
        }
    }
}

namespace Reason.rsEngine
{
    internal static partial class ScanManager
    {
        /// <summary>A file a scan found whitelisted (WhitelistManager.IsWhitelistedFile): written to the log with the scan type.</summary>
        internal static void WhitelistDetectedFile(object sender, WhitelistManager.IsWhitelistedFileEventArgs e, object scanType)
        {
            if (Manager.DebugMode && e != null && e.FileObject != null)
                LogManager.logDebugEvent("ScanManager.WhitelistDetectedFile", scanType + " | " + e.FileObject.FilePath + " | " + e.FileObject.SHA1);
        }
    }

    internal static partial class StringCrypt
    {
        /// <summary>Encrypts text as e does, under a key the caller gives instead of the product key.</summary>
        internal static string esc(string text, string key)
        {
            byte[] data = Encoding.UTF8.GetBytes(text ?? "");
            using (Aes aes = Aes.Create())
            using (Rfc2898DeriveBytes kdf = new Rfc2898DeriveBytes(key ?? "", salt, 1000))
            {
                aes.Key = kdf.GetBytes(32);
                aes.IV = kdf.GetBytes(16);
                using (ICryptoTransform enc = aes.CreateEncryptor())
                    return "k" + Convert.ToBase64String(enc.TransformFinalBlock(data, 0, data.Length));
            }
        }
    }

    internal static partial class ProtectionManager
    {
        /// <summary>Set while a scan runs (the desktop program's scan events keep it).</summary>
        internal static bool DetectStrapless;

        /// <summary>How a watched process was started by a hijacked entry.</summary>
        internal enum DetectedProcessHijackedTypes { Unknown, ScheduledTask, Service, ServiceFailure, Startup }

        /// <summary>A number the protection wrote into an event's data ("3"); 0 when it is none.</summary>
        internal static int ConvertProtectionEvent(string value)
        {
            int number;
            return int.TryParse((value ?? "").Trim(), out number) ? number : 0;
        }

        /// <summary>True when the file came from the internet (it carries the mark of the web).</summary>
        internal static bool UpdateURLHash(FileObject file, bool log)
        {
            bool fromInternet = FileSystemUtils.isFileFromInternet(file.FilePath);
            if (log && fromInternet) LogManager.logDebugEvent("ProtectionManager.UpdateURLHash", file.FilePath);
            return fromInternet;
        }

        /// <summary>Takes the mark of the web off the file (its Zone.Identifier stream).</summary>
        internal static void UnblockFile(FileObject file, bool log, bool notify)
        {
            try
            {
                string zone = file.FilePath + ":Zone.Identifier";
                if (File.Exists(zone)) File.Delete(zone);
                if (log) LogManager.logDebugEvent("ProtectionManager.UnblockFile", file.FilePath);
            }
            catch (Exception ex) { LogManager.logError("ProtectionManager", "UnblockFile", Manager.Product, file.FilePath, ex); }
        }
    }
}
