using System;
using System.Collections.Generic;

namespace Reason.rsEngine.Utilities
{
    /// <summary>
    /// The product's activation: a licence key stored in the settings counts only once the vendor's API has
    /// confirmed it.
    /// </summary>
    internal static partial class Licensing
    {
        private static readonly Dictionary<string, bool> confirmed = new Dictionary<string, bool>();

        /// <summary>True when the stored licence key is activated for the product; with useCache, an answer the API
        /// already gave in this process is reused.</summary>
        internal static bool IsActivated(bool useCache, string product)
        {
            string key = Settings.getSettingString("LicenseKey");
            if (key.Length == 0) return false;
            lock (confirmed)
            {
                bool activated;
                if (useCache && confirmed.TryGetValue(product + "|" + key, out activated)) return activated;
                activated = APIManager.validateLicense(product, key);
                confirmed[product + "|" + key] = activated;
                return activated;
            }
        }
    }
}
