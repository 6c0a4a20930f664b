using System;
using System.Collections.Generic;
using System.IO;

namespace Reason.rsEngine
{
    /// <summary>
    /// The detection signatures, one per line of signatures.txt in the signatures folder:
    /// kind|value|detection name|risk, where kind is sha1 (a file content), path (a file or folder, %VARIABLES%
    /// expanded), special (a folder whose existence is a finding), provider (a text a search or home page URL contains)
    /// or signer (a code signer; the name is its group) and risk a ScanObject.Risks name.
    /// </summary>
    public static partial class SignatureManager
    {
        public static string SignaturesFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Reason", "Signatures");

        internal sealed class Signature
        {
            internal string Kind, Value, DetectionName;
            internal ScanObject.Risks Risk;
        }

        private static readonly object signaturesLock = new object();
        private static List<Signature> signatures;
        private static DateTime loadedStamp;

        internal static string SignaturesFile { get { return Path.Combine(SignaturesFolder, "signatures.txt"); } }

        /// <summary>The signatures of the current signatures file, reloaded when the file changed.</summary>
        internal static List<Signature> getSignatures()
        {
            lock (signaturesLock)
            {
                DateTime stamp = File.Exists(SignaturesFile) ? File.GetLastWriteTimeUtc(SignaturesFile) : DateTime.MinValue;
                if (signatures != null && stamp == loadedStamp) return signatures;
                List<Signature> loaded = new List<Signature>();
                if (stamp != DateTime.MinValue)
                {
                    foreach (string line in File.ReadAllLines(SignaturesFile))
                    {
                        string[] parts = line.Split('|');
                        ScanObject.Risks risk;
                        if (parts.Length < 4 || line.StartsWith("#") || !Enum.TryParse(parts[3].Trim(), true, out risk)) continue;
                        loaded.Add(new Signature { Kind = parts[0].Trim().ToLower(), Value = parts[1].Trim(), DetectionName = parts[2].Trim(), Risk = risk });
                    }
                }
                loadedStamp = stamp;
                return signatures = loaded;
            }
        }

        /// <summary>The risk of a search provider or home page URL; name is the detection name and info the
        /// signature's text. None when no provider signature matches.</summary>
        public static ScanObject.Risks getRisk_Provider(string url, out string name, out string info)
        {
            name = info = "";
            if (string.IsNullOrEmpty(url)) return ScanObject.Risks.None;
            foreach (Signature s in getSignatures())
            {
                if (s.Kind == "provider" && url.IndexOf(s.Value, StringComparison.OrdinalIgnoreCase) > -1)
                {
                    name = s.DetectionName;
                    info = s.Value;
                    return s.Risk;
                }
            }
            return ScanObject.Risks.None;
        }

        /// <summary>The path signatures: expanded path, with its detection name and risk.</summary>
        internal static Dictionary<string, KeyValuePair<string, ScanObject.Risks>> getSignaturesPaths()
        {
            Dictionary<string, KeyValuePair<string, ScanObject.Risks>> paths = new Dictionary<string, KeyValuePair<string, ScanObject.Risks>>(StringComparer.OrdinalIgnoreCase);
            foreach (Signature s in getSignatures())
                if (s.Kind == "path") paths[Environment.ExpandEnvironmentVariables(s.Value)] = new KeyValuePair<string, ScanObject.Risks>(s.DetectionName, s.Risk);
            return paths;
        }
    }
}
