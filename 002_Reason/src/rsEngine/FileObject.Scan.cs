using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;

namespace Reason.rsEngine
{
    /// <summary>What the scan screens show of a file: its size and code signer, and sending it for analysis.</summary>
    public sealed partial class FileObject
    {
        private X509Certificate signer;
        private bool signerRead;

        /// <summary>The size in bytes, as text; "" when the file can't be read.</summary>
        public string FileSize
        {
            get
            {
                try { return new FileInfo(FilePath).Length.ToString(); }
                catch { return ""; }
            }
        }

        /// <summary>The common name (CN) of the Authenticode certificate the file is signed with; "" when unsigned.</summary>
        public string FileSignerName { get { return signerPart("CN="); } }

        /// <summary>The organisation (O) of the signing certificate; "" when unsigned.</summary>
        public string FilePublisher { get { return signerPart("O="); } }

        private string signerPart(string key)
        {
            if (!signerRead)
            {
                try { signer = X509Certificate.CreateFromSignedFile(FilePath); }
                catch { signer = null; }
                signerRead = true;
            }
            if (signer == null) return "";
            foreach (string part in signer.Subject.Split(','))
                if (part.Trim().StartsWith(key, StringComparison.OrdinalIgnoreCase)) return part.Trim().Substring(key.Length).Trim('"');
            return "";
        }

        /// <summary>Uploads the file to the API for analysis; a content already sent goes again only with force.
        /// True when the API has it.</summary>
        public bool TrySubmitForAnalysis(bool priority, bool force)
        {
            try
            {
                if (!force && GlobalLists.existsItem(GLBList.FilesSent, SHA1)) return true;
                if (!APIManager.sendFile(SHA1, File.ReadAllBytes(FilePath), priority)) return false;
                GlobalLists.addItem(GLBList.FilesSent, SHA1);
                return true;
            }
            catch (Exception ex)
            {
                LogManager.logError("FileObject", "TrySubmitForAnalysis", Manager.Product, FilePath, ex);
                return false;
            }
        }
    }
}
