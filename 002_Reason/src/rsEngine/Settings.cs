using System;
using Microsoft.Win32;

namespace Reason.rsEngine
{
    /// <summary>
    /// The engine's settings, kept as values under HKCU\SOFTWARE\Northwind Labs\rsMVPS.
    /// </summary>
    public static partial class Settings
    {
        public static string REGISTRYROOT = @"SOFTWARE\Northwind Labs\rsMVPS";

        public static string getSettingString(string name, string defaultValue = "")
        {
            try
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(REGISTRYROOT))
                {
                    object value = key?.GetValue(name);
                    return value == null ? defaultValue : value.ToString();
                }
            }
            catch (Exception ex)
            {
                LogManager.logError("Settings", "getSettingString", name, "", ex);
                return defaultValue;
            }
        }

        public static int getSettingInt32(string name, int defaultValue = 0)
        {
            int value;
            return int.TryParse(getSettingString(name), out value) ? value : defaultValue;
        }

        public static void setSetting(string name, object value)
        {
            try
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(REGISTRYROOT))
                    key.SetValue(name, value == null ? "" : value.ToString());
            }
            catch (Exception ex)
            {
                LogManager.logError("Settings", "setSetting", name, "", ex);
            }
        }

        /// <summary>Adds step to the stored number (a missing value counts as 0) and returns the new number.</summary>
        public static int incrementSetting(string name, int step)
        {
            int value = getSettingInt32(name) + step;
            setSetting(name, value);
            return value;
        }
    }
}
