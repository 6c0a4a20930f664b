using System;
using System.Linq;
using System.Threading;
using Microsoft.Win32;

namespace Reason.rsEngine.Utilities
{
    public static partial class RegistryUtils
    {
        /// <summary>The value names under the key; an empty list when the key is missing.</summary>
        public static string[] EnumRegistryValueNames(RegistryKey hive, string key)
        {
            try
            {
                using (RegistryKey k = hive.OpenSubKey(key))
                    return k == null ? new string[0] : k.GetValueNames();
            }
            catch (Exception ex)
            {
                LogManager.logError("RegistryUtils", "EnumRegistryValueNames", key, "", ex);
                return new string[0];
            }
        }

        public static bool DeleteRegistryValue(RegistryKey hive, string key, string name)
        {
            try
            {
                using (RegistryKey k = hive.OpenSubKey(key, true))
                    k?.DeleteValue(name, false);
                return true;
            }
            catch (Exception ex)
            {
                LogManager.logError("RegistryUtils", "DeleteRegistryValue", key, name, ex);
                return false;
            }
        }

        /// <summary>
        /// Watches a key and raises RegChanged when it changes. Windows' change notification is not there under
        /// Mono, so the key is read every Interval ms and compared with the last reading: its value names and
        /// values (REG_NOTIFY_CHANGE_LAST_SET) and/or its subkey names (REG_NOTIFY_CHANGE_NAME).
        /// </summary>
        public class RegistryMonitor : IDisposable
        {
            [Flags]
            public enum RegChangeNotifyFilters { REG_NOTIFY_CHANGE_NAME = 1, REG_NOTIFY_CHANGE_ATTRIBUTES = 2, REG_NOTIFY_CHANGE_LAST_SET = 4, REG_NOTIFY_CHANGE_SECURITY = 8 }

            public class RegChangedEventArgs : EventArgs
            {
                public string Key;
            }

            public event EventHandler<RegChangedEventArgs> RegChanged;
            public int Interval = 1000;
            private readonly RegistryHive hive;
            private readonly string key;
            private readonly RegChangeNotifyFilters filter;
            private Timer timer;
            private string last;

            public RegistryMonitor(RegistryHive hive, string key, RegChangeNotifyFilters filter)
            {
                this.hive = hive;
                this.key = key;
                this.filter = filter;
            }

            public void start()
            {
                lock (this)
                {
                    if (timer != null) return;
                    last = read();
                    timer = new Timer(poll, null, Interval, Interval);
                }
            }

            public void stop()
            {
                lock (this)
                {
                    timer?.Dispose();
                    timer = null;
                }
            }

            public void Dispose() => stop();

            private void poll(object state)
            {
                string now;
                lock (this)
                {
                    if (timer == null) return;
                    now = read();
                    if (now == last) return;
                    last = now;
                }
                try { RegChanged?.Invoke(this, new RegChangedEventArgs { Key = key }); }
                catch (Exception ex) { LogManager.logError("RegistryMonitor", "RegChanged", key, "", ex); }
            }

            /// <summary>The key's state as one text; null when the key is missing.</summary>
            private string read()
            {
                try
                {
                    using (RegistryKey b = RegistryKey.OpenBaseKey(hive, RegistryView.Default))
                    using (RegistryKey k = b.OpenSubKey(key))
                    {
                        if (k == null) return null;
                        string s = "";
                        if ((filter & RegChangeNotifyFilters.REG_NOTIFY_CHANGE_LAST_SET) != 0)
                            s += string.Join("\0", k.GetValueNames().OrderBy(n => n).Select(n => n + "=" + k.GetValue(n)));
                        if ((filter & RegChangeNotifyFilters.REG_NOTIFY_CHANGE_NAME) != 0)
                            s += "\n" + string.Join("\0", k.GetSubKeyNames().OrderBy(n => n));
                        return s;
                    }
                }
                catch (Exception ex)
                {
                    LogManager.logError("RegistryMonitor", "read", key, "", ex);
                    return null;
                }
            }
        }
    }
}
