using System;
using System.IO;

namespace Reason.rsEngine
{
    /// <summary>Keeping the signatures up to date from the API, their version and the sha1 and signer lookups.</summary>
    public static partial class SignatureManager
    {
        /// <summary>How long the signatures go unchecked after a check.</summary>
        internal static TimeSpan CheckInterval = TimeSpan.FromHours(1);
        private static DateTime lastCheck = DateTime.MinValue;

        /// <summary>True when there are no signatures yet or the last check is older than CheckInterval.</summary>
        public static bool shouldCheckSignatures()
        {
            return !File.Exists(SignaturesFile) || DateTime.Now - lastCheck > CheckInterval;
        }

        /// <summary>
        /// Fetches the signatures from the API and keeps them when they changed; unless excludeWhitelist, the
        /// whitelist too. False when the API could not be reached (logged unless silent).
        /// </summary>
        public static bool updateSignatures(bool silent, bool excludeWhitelist)
        {
            try
            {
                string text = APIManager.downloadText("api/signatures");
                lock (signaturesLock)
                {
                    if (text.Trim().Length > 0 && (!File.Exists(SignaturesFile) || File.ReadAllText(SignaturesFile) != text))
                    {
                        Directory.CreateDirectory(SignaturesFolder);
                        File.WriteAllText(SignaturesFile, text);
                        signatures = null;
                    }
                }
                if (!excludeWhitelist) APIManager.updateWhitelist();
                lastCheck = DateTime.Now;
                return true;
            }
            catch (Exception ex)
            {
                if (!silent) LogManager.logError("SignatureManager", "updateSignatures", Manager.Product, APIManager.BaseAddress, ex);
                return false;
            }
        }

        /// <summary>The version of the signatures in use: when they last changed, as yyyyMMddHHmmss (UTC); 0 when there are none.</summary>
        public static long getSignaturesVersion()
        {
            return File.Exists(SignaturesFile) ? long.Parse(File.GetLastWriteTimeUtc(SignaturesFile).ToString("yyyyMMddHHmmss")) : 0;
        }

        /// <summary>The sha1 signature of a content, or null.</summary>
        internal static Signature getSignature_SHA1(string sha1)
        {
            return string.IsNullOrEmpty(sha1) ? null : getSignatures().Find(s => s.Kind == "sha1" && string.Equals(s.Value, sha1, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>The group a code signer belongs to (signatures of kind signer: signer|name|group|risk), else "".</summary>
        public static string getSignerGroup(string signerName)
        {
            Signature signer = getSignatures().Find(s => s.Kind == "signer" && string.Equals(s.Value, signerName, StringComparison.OrdinalIgnoreCase));
            return signer == null ? "" : signer.DetectionName;
        }
    }
}
