using System;
using System.Collections.Generic;
using System.Security;

namespace Reason.rsEngine
{
    /// <summary>
    /// The verdict kept for one file content (by its SHA1): its determination, risk and detections.
    /// </summary>
    public sealed partial class ScanObject
    {
        /// <summary>How risky a finding is, from safe to critical; the default value means no risk. The screens of
        /// several product versions name the grades differently: a name in another spelling, or a plain synonym,
        /// stands for the same grade.</summary>
        public enum Risks
        {
            Safe = -1, SAFE = Safe, UsefulProcess = Safe,
            None = 0, NoThreat = None, Not = None, Normal = None,
            Unknown, UNKNOWN = Unknown, Undefined = Unknown, Unprocessed = Unknown, Pending = Unknown,
            Excluded, UNVERIFIED_SIGNER, Unusual,
            Low, LOW = Low, MINOR = Low,
            Medium, MEDIUM = Medium, Elevated = Medium, CAUTION, PUP, PuaList, Suspect, Suspicious, SUSPICIOUS = Suspicious, UNSAFE_SUSPICIOUS, POTENTIAL_UNSAFE, Bad,
            High, HIGH = High, Risk = High, Unsafe, Dangerous, VeryBad, AntiPhishing,
            Malicious, Malware, MALWARE = Malware, UNSAFE_MALWARE, Infected, Hostile, Evil,
            Critical, CRITICAL = Critical
        }

        /// <summary>What the analysis made of the content; values above zero are detections.</summary>
        public enum ScanDeterminations { Good = -2, Trusted = -1, Undetermined = 0, Unknown = 0, UsefulProcess = 1, Suspected, Suspicious, UNDESIRABLE, Dropper, Malicious, DANGEROUSUNCONFIRMED, DANGEROUS }

        public string SHA1;
        public string DetectionName = "";
        public Risks Risk = Risks.None;
        public ScanDeterminations ScanDetermination = ScanDeterminations.Undetermined;
        public List<string> ScanDetections = new List<string>();
        public bool ForceRescan = false;
        public bool ProcessingComplete = false;

        /// <summary>The verdict of the content: the one last kept for this SHA1 (see remember), else none yet.</summary>
        public ScanObject(string sha1)
        {
            SHA1 = sha1;
            ScanObject known;
            lock (cache)
                if (sha1 != null && cache.TryGetValue(sha1, out known)) copyVerdict(known, this);
        }

        internal void setProcessingComplete()
        {
            ProcessingComplete = true;
            ForceRescan = false;
        }

        /// <summary>The verdict in the form the API's report replies use.</summary>
        internal string XML()
        {
            return "<Results><SHA1>" + SHA1 + "</SHA1><AVScanResult>" + ((int)ScanDetermination).ToString() + "</AVScanResult><DetectionName>" + SecurityElement.Escape(DetectionName) + "</DetectionName></Results>";
        }
    }
}
