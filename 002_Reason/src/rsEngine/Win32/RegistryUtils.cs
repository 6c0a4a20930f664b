using Microsoft.Win32;

namespace Reason.rsEngine.Win32
{
    /// <summary>The names under a registry key, and its raw values.</summary>
    internal static class RegistryUtils
    {
        /// <summary>The value names of a key; an empty array when the key is missing.</summary>
        internal static string[] getKeyValueNames(RegistryKey hive, string key)
        {
            using (RegistryKey k = hive.OpenSubKey(key))
                return k == null ? new string[0] : k.GetValueNames();
        }

        /// <summary>The subkey names of a key; an empty array when the key is missing.</summary>
        internal static string[] getSubKeyNames(RegistryKey hive, string key)
        {
            using (RegistryKey k = hive.OpenSubKey(key))
                return k == null ? new string[0] : k.GetSubKeyNames();
        }

        /// <summary>A value's data as stored; null when the key or value is missing.</summary>
        internal static object readKeyValue(RegistryKey hive, string key, string name) => Utilities.RegistryUtils.GetRegistryValue(hive, key, name);
    }
}
