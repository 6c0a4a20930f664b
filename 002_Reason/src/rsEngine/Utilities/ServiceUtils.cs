using Microsoft.Win32;

namespace Reason.rsEngine.Utilities
{
    /// <summary>Windows services, as their registry keys describe them.</summary>
    public static partial class ServiceUtils
    {
        internal const string SERVICES_KEY = @"SYSTEM\CurrentControlSet\Services";

        /// <summary>The Start values of a service key.</summary>
        public enum ServiceStartupModes { Boot = 0, System = 1, Automatic = 2, Manual = 3, Disabled = 4 }

        /// <summary>True when a service of that name is registered.</summary>
        public static bool existsService(string serviceName)
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(SERVICES_KEY + "\\" + serviceName))
                return key != null;
        }
    }
}
