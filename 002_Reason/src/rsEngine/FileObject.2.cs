using Reason.rsEngine.Utilities;
using System;
using System.Collections.Generic;
using System.IO;
using System.Security;
using System.Security.Cryptography;

namespace Reason.rsEngine
{
    /// <summary>One file on disk that the engine scans: its path, content hash, process and verdict.</summary>
    public sealed partial class FileObject
    {
        public string FilePath;
        public string FileName;
        public string ProcessName = "";
        public int PID = 0;
        public ScanObject ScanObject;
        private string sha1;
        private bool? filePE;

        public FileObject(string filePath)
        {
            FilePath = filePath;
            FileName = Path.GetFileName(filePath.Replace('\\', Path.DirectorySeparatorChar));
        }

        /// <summary>The SHA1 of the file's content in upper-case hex; "" when it can't be read.</summary>
        public string SHA1
        {
            get
            {
                if (sha1 == null)
                {
                    try
                    {
                        using (FileStream fs = new FileStream(FilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
                        using (SHA1 hash = System.Security.Cryptography.SHA1.Create())
                            sha1 = BitConverter.ToString(hash.ComputeHash(fs)).Replace("-", "");
                    }
                    catch { return ""; }
                }
                return sha1;
            }
        }

        /// <summary>True when the file is a Portable Executable.</summary>
        public bool FilePE { get { return (filePE ?? (filePE = new PEHeader(FilePath).IsPE)).Value; } }

        public string DetectionName { get { return ScanObject == null ? "" : ScanObject.DetectionName; } }

        /// <summary>The analysis found the content good or trusted.</summary>
        public bool IsSafe()
        {
            return ScanObject != null && ScanObject.ScanDetermination < ScanObject.ScanDeterminations.Undetermined;
        }

        /// <summary>A useful process, or a file of the Windows folder without a detection.</summary>
        public bool IsProbablySafe()
        {
            if (ScanObject != null && ScanObject.ScanDetermination == ScanObject.ScanDeterminations.UsefulProcess) return true;
            string windows = Environment.GetFolderPath(Environment.SpecialFolder.Windows);
            return windows.Length > 0 && FilePath.StartsWith(windows + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase) && (ScanObject == null || ScanObject.ScanDetermination <= ScanObject.ScanDeterminations.Undetermined);
        }

        /// <summary>A file with nothing to analyse: gone or empty.</summary>
        public bool IsProbablyIgnorable()
        {
            try { return !File.Exists(FilePath) || new FileInfo(FilePath).Length == 0; }
            catch { return true; }
        }

        /// <summary>The report of a file sent to the API: hash, path, size, process and whether an auto-start entry runs it.</summary>
        internal string getSendReportXML(FileObject fileObject, List<ASEPObject> allASEPs, bool includeVerdict)
        {
            long size = 0;
            try { size = new FileInfo(fileObject.FilePath).Length; } catch { }
            bool isASEP = allASEPs != null && allASEPs.Exists(a => string.Equals(a.FilePath, fileObject.FilePath, StringComparison.OrdinalIgnoreCase));
            return "<Report><SHA1>" + fileObject.SHA1 + "</SHA1><FilePath>" + SecurityElement.Escape(fileObject.FilePath) + "</FilePath><FileName>" + SecurityElement.Escape(fileObject.FileName)
                + "</FileName><Size>" + size + "</Size><PE>" + fileObject.FilePE + "</PE><PID>" + fileObject.PID + "</PID><ProcessName>" + SecurityElement.Escape(fileObject.ProcessName)
                + "</ProcessName><ASEP>" + isASEP + "</ASEP>" + (includeVerdict && fileObject.ScanObject != null ? fileObject.ScanObject.XML() : "") + "</Report>";
        }
    }

    /// <summary>A file sample queued for upload to the API.</summary>
    internal sealed partial class sendFileObject
    {
        internal FileObject fc;
        internal bool Priority;

        /// <summary>Uploads the sample (a thread-pool callback); the hash stays in FilesToSend so it is queued once.</summary>
        internal void SubmitSMP(object state)
        {
            try
            {
                GlobalLists.addItem(GLBList.FilesToSend, fc.SHA1);
                APIManager.sendFile(fc.SHA1, File.ReadAllBytes(fc.FilePath), Priority);
            }
            catch (Exception ex)
            {
                LogManager.logError("sendFileObject", "SubmitSMP", Manager.Product, fc.FilePath, ex);
            }
        }
    }
}
