using System;
using System.Collections.Generic;
using System.IO;

namespace Reason.rsEngine
{
    /// <summary>Deciding one file: exclusions, whitelist and signatures here, the API's verdict when asked.</summary>
    public static partial class FileScanManager
    {
        /// <summary>True while a scan asks the API about its files.</summary>
        public static bool IsBulkScanning { get; internal set; }

        /// <summary>
        /// Scans one file and returns it with its verdict (ScanObject); an excluded or missing file comes back
        /// without one. useCloud asks the API when the signatures leave the file undecided, submitContent lets
        /// it upload the file.
        /// </summary>
        public static FileObject scanFile(string filePath, bool useCloud, bool submitContent, ScanFileSources source)
        {
            FileObject fileObject = new FileObject(filePath);
            if (!File.Exists(filePath) || Exclusions.isExcluded(fileObject, true)) return fileObject;
            if (!scanLocal(fileObject) && useCloud)
            {
                scanFiles(new List<FileObject> { fileObject }, submitContent, true, source, false);
                if (fileObject.ScanObject.ScanDetermination != ScanObject.ScanDeterminations.Undetermined) keepCloudVerdict(fileObject);
            }
            return fileObject;
        }

        /// <summary>True when the file's verdict is a detection (with includeSuspected, a suspicion too); with
        /// checkExclusions, never for a file the user excluded.</summary>
        public static bool isPositiveDetected_byFileObject(FileObject fileObject, bool includeSuspected, bool checkExclusions)
        {
            if (fileObject == null || fileObject.ScanObject == null || (checkExclusions && Exclusions.isExcluded(fileObject, true))) return false;
            return fileObject.ScanObject.ScanDetermination >= (includeSuspected ? ScanObject.ScanDeterminations.Suspected : ScanObject.ScanDeterminations.Suspicious);
        }

        /// <summary>
        /// Gives the file its verdict from the whitelist (good) or the sha1 signatures (a detection of the
        /// signature's risk: malicious from High up, else undesirable); else the API's verdict kept from before,
        /// if any. True when one of them decided.
        /// </summary>
        internal static bool scanLocal(FileObject fileObject)
        {
            ScanObject verdict = fileObject.ScanObject = new ScanObject(fileObject.SHA1);
            SignatureManager.Signature signature;
            if (WhitelistManager.isWhitelistedFile(fileObject, true, true))
            {
                verdict.ScanDetermination = ScanObject.ScanDeterminations.Good;
                verdict.Risk = ScanObject.Risks.Safe;
                verdict.Notes = "whitelist";
            }
            else if ((signature = SignatureManager.getSignature_SHA1(fileObject.SHA1)) != null)
            {
                verdict.ScanDetermination = signature.Risk >= ScanObject.Risks.High ? ScanObject.ScanDeterminations.Malicious : ScanObject.ScanDeterminations.UNDESIRABLE;
                verdict.Risk = signature.Risk;
                verdict.DetectionName = signature.DetectionName;
                verdict.Summary = signature.DetectionName + " (" + signature.Risk + ")";
                verdict.Notes = "signatures";
                if (!verdict.ScanDetections.Contains(signature.DetectionName)) verdict.ScanDetections.Add(signature.DetectionName);
            }
            else return verdict.ScanDetermination != ScanObject.ScanDeterminations.Undetermined;
            return true;
        }

        /// <summary>Completes an API verdict (a detection without a risk counts as malicious) and keeps it for the content.</summary>
        internal static void keepCloudVerdict(FileObject fileObject)
        {
            ScanObject verdict = fileObject.ScanObject;
            if (verdict.ScanDetermination > ScanObject.ScanDeterminations.UsefulProcess && verdict.Risk <= ScanObject.Risks.None) verdict.Risk = ScanObject.Risks.Malicious;
            if (verdict.Summary.Length == 0 && verdict.DetectionName.Length > 0) verdict.Summary = verdict.DetectionName + " (" + verdict.Risk + ")";
            verdict.Notes = "cloud";
            verdict.remember();
        }
    }
}
