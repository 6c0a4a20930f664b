using System;
using System.Collections.Generic;

namespace Reason.rsEngine
{
    /// <summary>The verdicts the scanner kept during this run, by SHA1, and the texts shown with a verdict.</summary>
    public sealed partial class ScanObject
    {
        private static readonly Dictionary<string, ScanObject> cache = new Dictionary<string, ScanObject>(StringComparer.OrdinalIgnoreCase);

        /// <summary>One line on the verdict: the detection and its risk.</summary>
        public string Summary = "";
        /// <summary>Where the verdict came from: signatures, whitelist or cloud.</summary>
        public string Notes = "";

        /// <summary>The content matched a malicious signature or verdict.</summary>
        public bool Infected { get { return ScanDetermination >= ScanDeterminations.Malicious; } }

        /// <summary>Keeps this verdict, so a new ScanObject of the same SHA1 starts from it.</summary>
        internal void remember()
        {
            lock (cache) cache[SHA1] = copyVerdict(this, new ScanObject(null));
        }

        /// <summary>Forgets every kept verdict: the next scans decide each content again.</summary>
        public static void clearCache()
        {
            lock (cache) cache.Clear();
        }

        private static ScanObject copyVerdict(ScanObject from, ScanObject to)
        {
            to.DetectionName = from.DetectionName;
            to.Risk = from.Risk;
            to.ScanDetermination = from.ScanDetermination;
            to.ScanDetections = new List<string>(from.ScanDetections);
            to.Summary = from.Summary;
            to.Notes = from.Notes;
            return to;
        }
    }
}
