using System;
using Microsoft.Win32;

namespace Reason.rsEngine
{
    /// <summary>
    /// The settings' flags and the names the options page keeps them under, dates and large numbers, deleting, and
    /// values kept encrypted with StringCrypt.es.
    /// </summary>
    public static partial class Settings
    {
        public const string settingEnabled = "1";
        public const string settingDisabled = "0";

        public const string keySilentMode = "SilentMode";
        public const string keyAudioPlay = "AudioPlay";
        public const string keyRunAtStartup = "RunAtStartup";
        public const string keyUpdatePostponedisinternet = "UpdatePostponedisinternet";
        public const string keyUpdateIdlescan = "UpdateIdlescan";
        public const string keyUpdateBatterypower = "UpdateBatterypower";
        public const string keyProxy_Type = "Proxy_Type";
        public const string keyProxy_IP = "Proxy_IP";
        public const string keyProxy_Port = "Proxy_Port";
        public const string keyProxy_Username = "Proxy_Username";
        public const string keyProxy_Password = "Proxy_Password";

        /// <summary>The stored date; DateTime.MinValue when there is none or it is not a date.</summary>
        public static DateTime getSettingDateTime(string name)
        {
            DateTime value;
            return DateTime.TryParse(getSettingString(name), out value) ? value : DateTime.MinValue;
        }

        public static long getSettingInt64(string name, long defaultValue = 0)
        {
            long value;
            return long.TryParse(getSettingString(name), out value) ? value : defaultValue;
        }

        public static void deleteSetting(string name)
        {
            try
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(REGISTRYROOT, true))
                    key?.DeleteValue(name, false);
            }
            catch (Exception ex)
            {
                LogManager.logError("Settings", "deleteSetting", name, "", ex);
            }
        }

        public static void setSettingEncrypted(string name, object value)
        {
            setSetting(name, StringCrypt.es(value == null ? "" : value.ToString()));
        }

        /// <summary>The decrypted value; "" when there is none or it does not decrypt.</summary>
        public static string getSettingDecrypted(string name)
        {
            return StringCrypt.ds(getSettingString(name));
        }
    }
}
