using System;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography;
using System.Text;

// What the desktop program's startups page reads from a file.
namespace Reason.rsEngine
{
    public sealed partial class FileObject
    {
        private string sha256;

        /// <summary>The SHA256 of the file's content in upper-case hex; "" when it can't be read.</summary>
        public string SHA256
        {
            get
            {
                if (sha256 == null)
                    try { using (FileStream fs = File.OpenRead(FilePath)) using (SHA256 hash = System.Security.Cryptography.SHA256.Create()) sha256 = BitConverter.ToString(hash.ComputeHash(fs)).Replace("-", ""); }
                    catch { return ""; }
                return sha256;
            }
        }

        /// <summary>Signed by a signer a signature of kind signer rates safe.</summary>
        public bool IsTrusted
        {
            get
            {
                string name = FileSignerName;
                return name.Length > 0 && SignatureManager.getSignatures().Exists(s => s.Kind == "signer" && string.Equals(s.Value, name, StringComparison.OrdinalIgnoreCase) && s.Risk <= ScanObject.Risks.None);
            }
        }

        /// <summary>The content is on the global whitelist.</summary>
        public bool IsWhitelisted { get { return WhitelistManager.isWhitelistedFile(this, false, true); } }

        /// <summary>The file carries the System attribute.</summary>
        public bool IsSystemFile
        {
            get
            {
                try { return File.Exists(FilePath) && (File.GetAttributes(FilePath) & FileAttributes.System) != 0; }
                catch { return false; }
            }
        }

        /// <summary>The company its version resource names; "" when it has none.</summary>
        public string CompanyName
        {
            get
            {
                try { return FileVersionInfo.GetVersionInfo(FilePath).CompanyName ?? ""; }
                catch { return ""; }
            }
        }

        /// <summary>The file in a few lines: path, size, date, company, signer and SHA1 (the lines known).</summary>
        public string GetDetails()
        {
            StringBuilder text = new StringBuilder(FilePath).AppendLine();
            if (File.Exists(FilePath))
            {
                FileInfo info = new FileInfo(FilePath);
                text.AppendLine(info.Length + " bytes, " + info.LastWriteTime);
            }
            if (CompanyName.Length > 0) text.AppendLine(CompanyName);
            if (FileSignerName.Length > 0) text.AppendLine(FileSignerName);
            if (SHA1.Length > 0) text.AppendLine(SHA1);
            return text.ToString();
        }
    }
}
