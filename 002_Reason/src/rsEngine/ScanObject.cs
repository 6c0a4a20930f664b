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
        /// <summary>How risky a finding is; the default value means no risk.</summary>
        public enum Risks { None = 0, Low, Medium, High, Critical }

        /// <summary>What the analysis made of the content; values above zero are detections.</summary>
        public enum ScanDeterminations { Good = -2, Trusted = -1, Undetermined = 0, Unknown = 0, UsefulProcess = 1, Suspected, Suspicious, UNDESIRABLE, Dropper, Malicious, DANGEROUSUNCONFIRMED, DANGEROUS }

        public string SHA1;
        public string DetectionName = "";
        public Risks Risk = Risks.None;
        public ScanDeterminations ScanDetermination = ScanDeterminations.Undetermined;
        public List<string> ScanDetections = new List<string>();
        public bool ForceRescan = false;
        public bool ProcessingComplete = false;

        public ScanObject(string sha1)
        {
            SHA1 = sha1;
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
