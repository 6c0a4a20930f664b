using System;
using Microsoft.Win32;

namespace Reason.rsEngine.Utilities
{
    /// <summary>Reads and writes single registry values under a hive and key path.</summary>
    public static partial class RegistryUtils
    {
        public static bool RegistryValueExists(RegistryKey hive, string key, string name)
        {
            return GetRegistryValue(hive, key, name) != null;
        }

        /// <summary>The value, or null when the key or value is missing.</summary>
        public static object GetRegistryValue(RegistryKey hive, string key, string name)
        {
            try
            {
                using (RegistryKey k = hive.OpenSubKey(key))
                    return k?.GetValue(name);
            }
            catch (Exception ex)
            {
                LogManager.logError("RegistryUtils", "GetRegistryValue", key, name, ex);
                return null;
            }
        }

        public static bool SetRegistryValue(RegistryKey hive, string key, string name, string value)
        {
            try
            {
                using (RegistryKey k = hive.CreateSubKey(key))
                    k.SetValue(name, value);
                return true;
            }
            catch (Exception ex)
            {
                LogManager.logError("RegistryUtils", "SetRegistryValue", key, name, ex);
                return false;
            }
        }
    }

    /// <summary>Registry reads that never give null: a missing value reads as "".</summary>
    internal static partial class RegistryHelper
    {
        internal static string GetValue(RegistryKey hive, string key, string name)
        {
            object value = RegistryUtils.GetRegistryValue(hive, key, name);
            return value == null ? "" : value.ToString();
        }
    }

    /// <summary>Windows Installer product data, read from the installer's registry keys.</summary>
    internal static partial class NativeMethods
    {
        internal const int ERROR_UNKNOWN_PRODUCT = 1605;

        /// <summary>Copies a property of the installed product into value; 0 on success, else ERROR_UNKNOWN_PRODUCT.</summary>
        internal static int MsiGetProductInfo(string product, string property, System.Text.StringBuilder value, ref int length)
        {
            string packed = packGuid(product);
            string[] keys = { @"SOFTWARE\Microsoft\Windows\CurrentVersion\Installer\UserData\S-1-5-18\Products\" + packed + @"\InstallProperties", @"Installer\Products\" + packed };
            RegistryKey[] hives = { Registry.LocalMachine, Registry.ClassesRoot };
            for (int i = 0; i < keys.Length; i++)
            {
                object found = RegistryUtils.GetRegistryValue(hives[i], keys[i], property);
                if (found == null) continue;
                value.Clear().Append(found);
                length = value.Length;
                return 0;
            }
            return ERROR_UNKNOWN_PRODUCT;
        }

        /// <summary>The installer's packed form of a product GUID: the first three groups reversed, then each byte's
        /// two digits swapped.</summary>
        private static string packGuid(string guid)
        {
            string g = guid.Trim('{', '}').Replace("-", "").ToUpper();
            if (g.Length != 32) return g;
            System.Text.StringBuilder packed = new System.Text.StringBuilder();
            foreach (int[] part in new[] { new[] { 0, 8 }, new[] { 8, 4 }, new[] { 12, 4 } })
            {
                char[] chars = g.Substring(part[0], part[1]).ToCharArray();
                Array.Reverse(chars);
                packed.Append(chars);
            }
            for (int i = 16; i < 32; i += 2) packed.Append(g[i + 1]).Append(g[i]);
            return packed.ToString();
        }
    }

    public enum WindowsVersion { XP = 51, VistaOrHigher = 60, WinVista = 60, Win7 = 61, Win8 = 62, Win10 = 100 }

    public static partial class OSVersion
    {
        /// <summary>The running Windows version as major * 10 + minor. Mono on another system runs the Windows APIs
        /// this program calls through its own layers and stand-ins, so it counts as the newest version.</summary>
        internal static int Current
        {
            get
            {
                OperatingSystem os = Environment.OSVersion;
                if (os.Platform != PlatformID.Win32NT) return (int)WindowsVersion.Win10;
                return os.Version.Major * 10 + os.Version.Minor;
            }
        }

        /// <summary>True on the version given or a later one.</summary>
        public static bool IsAbove(WindowsVersion version)
        {
            return Current >= (int)version;
        }
    }
}
