using System;
using System.IO;

namespace Reason.rsEngine
{
    /// <summary>
    /// Detections made on this machine, without the API: a file or startup entry a local signature names (sha1 of
    /// its content, or its path), a proxy configuration file whose content names a provider signature, and
    /// suspicious places for a program to run from (the temporary and download folders).
    /// </summary>
    internal static partial class LocalDetectionManager
    {
        /// <summary>The file's content or path is a signature: risk becomes the signature's.</summary>
        internal static bool isLocalDetection(FileObject fileObject, ref ScanObject.Risks risk)
        {
            string name = "";
            return fileObject != null && match(fileObject, ref name, ref risk);
        }

        /// <summary>The file the startup entry runs is a signature: name and risk become the signature's.</summary>
        internal static bool isLocalDetection_ASEP(ASEPObject asepObject, ref string detectionName, ref ScanObject.Risks risk)
        {
            return asepObject != null && match(asepObject.FileObject ?? new FileObject(asepObject.FilePath), ref detectionName, ref risk);
        }

        /// <summary>The proxy configuration file's content names a provider signature (or its content is a signature).</summary>
        internal static bool isLocalDetection_Proxy(string proxyFile, bool checkContent)
        {
            string name = "";
            ScanObject.Risks risk = ScanObject.Risks.None;
            if (string.IsNullOrEmpty(proxyFile) || !File.Exists(proxyFile)) return false;
            if (match(new FileObject(proxyFile), ref name, ref risk)) return true;
            string info;
            return checkContent && SignatureManager.getRisk_Provider(Utilities.FileSystemUtils.readFile(proxyFile), out name, out info) > ScanObject.Risks.None;
        }

        /// <summary>A program that runs from the temporary or download folders (with checkLocation), or a hidden one
        /// (with checkHidden), is suspicious: reasons tells why and risk becomes Suspicious.</summary>
        internal static bool isSuspicious(FileObject fileObject, bool checkLocation, bool checkHidden, ref string reasons, ref ScanObject.Risks risk)
        {
            if (fileObject == null || !File.Exists(fileObject.FilePath)) return false;
            string path = Path.GetFullPath(fileObject.FilePath);
            string downloads = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Downloads");
            if (checkLocation && (under(path, Path.GetTempPath()) || under(path, downloads)))
                reasons = "runs from " + Path.GetDirectoryName(path);
            else if (checkHidden && (File.GetAttributes(path) & FileAttributes.Hidden) != 0)
                reasons = "hidden file";
            else
                return false;
            risk = ScanObject.Risks.Suspicious;
            return true;
        }

        /// <summary>A startup entry whose file is suspicious; name tells why.</summary>
        internal static bool isSuspicious_ASEP(ASEPObject asepObject, ref string suspiciousName)
        {
            ScanObject.Risks risk = ScanObject.Risks.None;
            return asepObject != null && isSuspicious(asepObject.FileObject ?? new FileObject(asepObject.FilePath), true, true, ref suspiciousName, ref risk);
        }

        private static bool match(FileObject fileObject, ref string name, ref ScanObject.Risks risk)
        {
            SignatureManager.Signature signature = File.Exists(fileObject.FilePath) ? SignatureManager.getSignature_SHA1(fileObject.SHA1) : null;
            if (signature != null)
            {
                name = signature.DetectionName;
                risk = signature.Risk;
                return true;
            }
            foreach (var path in SignatureManager.getSignaturesPaths())
            {
                if (!string.Equals(path.Key, fileObject.FilePath, StringComparison.OrdinalIgnoreCase)) continue;
                name = path.Value.Key;
                risk = path.Value.Value;
                return true;
            }
            return false;
        }

        private static bool under(string path, string folder)
        {
            return folder.Length > 0 && path.StartsWith(folder.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase);
        }
    }
}
