/*
 * Builds and returns an XML result for one file by checking a shared already-sent list, a scan
 * filter and a remote report API, then rewriting the server's reply. A file whose SHA1 is already
 * in the FilesSent global list is answered from its cached ScanObject or a fixed result code.
 * Files the filter rejects return early, with a code chosen by whether the extension or the
 * directory caused the skip. Otherwise the encrypted report is posted and the SHA1 is recorded as
 * sent. The reply then decides whether the file is queued for upload on the thread pool, put in a
 * 30-minute rescan queue, or has its content submitted. The out flags report what happened, and
 * exceptions are logged rather than thrown.
 */
using Reason.rsEngine.Utilities;
using static Reason.rsEngine.Utilities.Licensing;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Xml;

namespace Reason.rsEngine
{
    public sealed partial class FileObject
    {
        /// <summary>
        /// Returns the result XML as a string. The skipped, rescanFile and sentFile out flags start
        /// false and are raised only on the paths below.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal string sendReport(bool submitContent, out bool skipped, List<ASEPObject> allASEPs, out bool rescanFile, out bool sentFile)
        {
            skipped = false;
            rescanFile = false;
            sentFile = false;
            // This local flag decides whether the file itself is queued for upload. It is separate
            // from the FilesSent global list and from the sentFile out parameter.
            bool FilesSent = false;

            // If the manager is not initialized, the method returns an empty string rather than
            // XML, with every out flag false.
            if (!Manager.isInitialized(true, "rsProcessEngine/sendReport(" + FilePath + ")")) { return ""; }

            // This hash-only default is returned when a skip sets neither ignore flag, and when an
            // exception is thrown before content is reassigned.
            String content = @"<Results><SHA1>" + this.SHA1 + @"</SHA1></Results>";

            try
            {
                // File Already Submitted - Skip It
                if (GlobalLists.existsItem(GLBList.FilesSent, this.SHA1))
                {
                    // Add The FileObject ScanObject XML (If we already have it)
                    if (this.ScanObject != null)
                    {
                        // For a file judged safe, probably safe or ignorable, the cached
                        // ScanObject is reduced to fixed result code 8 instead of its full XML.
                        if (this.IsSafe() || this.IsProbablySafe() || this.IsProbablyIgnorable())
                        {
                            content = "<Results><SHA1>" + this.SHA1 + "</SHA1><AVScanResult>8</AVScanResult></Results>";
                        }
                        else
                        {
                            content = this.ScanObject.XML();
                        }
                    }

                    // Skip File Scan
                    skipped = true;

                    // Return File Report
                    return (content.Length > 0 ? content : @"<Results><SHA1>" + this.SHA1 + @"</SHA1></Results>");
                }

                // Both flags are filled by shouldScan and read again in the content-submission
                // section further down.
                bool ignoreExt = false;
                bool ignoreDir = false;
                // The buffer requested from getFileBuffer with size 200 is passed to shouldScan
                // together with the file object.
                byte[] buffer = FileSystemUtils.getFileBuffer(FilePath, 200);
                if (!FileScanManager.shouldScan(this, false, out ignoreExt, out ignoreDir, true, false, buffer))
                {
                    skipped = true;
                }
                else if ((FilePath.StartsWith(@"C:\Windows\Temp") && FileSystemUtils.isScriptExtension(FilePath)))
                {
                    // Skip script files in the Windows\Temp path
                    skipped = true;
                }

                // On the skip path, the extension flag is checked before the directory flag. When
                // neither is set, the hash-only default is returned.
                if(skipped)
                {
                    if (ignoreExt)
                    {
                        content = "<Results><SHA1>" + this.SHA1 + "</SHA1><AVScanResult>8</AVScanResult></Results>";
                    }
                    else if (ignoreDir)
                    {
                        content = "<Results><SHA1>" + this.SHA1 + "</SHA1><AVScanResult>5</AVScanResult></Results>";
                    }

                    return content;
                }

                // The report XML is encrypted with StringCrypt.e before posting. Once the call
                // returns, the SHA1 goes into FilesSent even if the reply is empty, so later calls
                // for this hash take the early cached path.
                content = APIManager.sendReportV2(StringCrypt.e(this.getSendReportXML(this, allASEPs, false), true));
                GlobalLists.addItem(GLBList.FilesSent, this.SHA1);

                // Only a non-empty reply is parsed. Its root needs an AVScanResult child;
                // otherwise SelectSingleNode yields null and the outer catch logs the exception.
                if (content.Length > 0)
                {
                    XmlDocument response = new XmlDocument();
                    response.LoadXml(content);

                    int ScanResultInt = 0;
                    // TryParse sets its out value to 0 on failure, so a non-numeric AVScanResult
                    // falls into the first branch below.
                    Int32.TryParse(response.DocumentElement.SelectSingleNode(@"AVScanResult").InnerText, out ScanResultInt);
                    FileScanManager.ScanResultStatuses ScanResults = (FileScanManager.ScanResultStatuses)ScanResultInt;


                    // For result 0, the description is written through the attribute indexer. That
                    // indexer returns null when AVResultDescription is missing, which sends
                    // control to the outer catch. The file is also queued for a rescan 30 minutes
                    // from now.
                    if ((int)ScanResults == 0)
                    {
                        response.DocumentElement.SelectSingleNode(@"AVScanResult").InnerText = "0";
                        response.DocumentElement.Attributes["AVResultDescription"].InnerText = (IsProbablySafe() ? "Ignored - Safe File" : "To Submit Sample");
                        
                        FileScanManager.addToRescanQueue(this.FilePath, this.SHA1, System.DateTime.Now.AddMinutes(30));
                    }
                    else if (ScanResults == FileScanManager.ScanResultStatuses.Undefined_SendFile)
                    {
                        // This branch writes the code back as 0 and sets FilesSent so the file is
                        // uploaded below. Its description depends on IsProbablySafe.
                        response.DocumentElement.SelectSingleNode(@"AVScanResult").InnerText = "0";
                        response.DocumentElement.Attributes["AVResultDescription"].InnerText = (IsProbablySafe() ? "Needs Scanning With Content" : "To Submit Sample");
                        FilesSent = true;
                    }
                    else if (ScanResults == FileScanManager.ScanResultStatuses.Rescan_SendFile)
                    {
                        // This branch behaves like the previous one, but also raises rescanFile
                        // and tests IsSafe rather than IsProbablySafe for the description.
                        response.DocumentElement.SelectSingleNode(@"AVScanResult").InnerText = "0";
                        response.DocumentElement.Attributes["AVResultDescription"].InnerText = (IsSafe() ? "Needs Scanning With Content" : "To Submit Sample");
                        rescanFile = true;
                        FilesSent = true;
                    }
                    else if (ScanResults == FileScanManager.ScanResultStatuses.Clean)
                    {
                        // A clean result is rewritten to code 2. Unlike the other branches, this
                        // one checks that AVResultDescription exists before writing to it.
                        response.DocumentElement.SelectSingleNode(@"AVScanResult").InnerText = "2";

                        if (response.DocumentElement.Attributes["AVResultDescription"] != null)
                        {
                            response.DocumentElement.Attributes["AVResultDescription"].InnerText = (IsProbablySafe() ? "Ignored - Safe File" : "Clean File");
                        }
                    }
                    else if (ScanResults == FileScanManager.ScanResultStatuses.Rescan)
                    {
                        // A plain rescan result leaves the AVScanResult text as the server sent it
                        // and changes only rescanFile and the description.
                        rescanFile = true;
                        response.DocumentElement.Attributes["AVResultDescription"].InnerText = "To Submit Sample";
                    }

                    // The optional fileSendRequest attribute can request the upload even when
                    // AVScanResult did not. An unparsable value becomes 0 before the cast.
                    FileScanManager.ScanSendRequests fileSendRequest = FileScanManager.ScanSendRequests.None;
                    if (response.DocumentElement.Attributes["fileSendRequest"] != null)
                    {
                        int fileSendRequestInt = 0;
                        Int32.TryParse(response.DocumentElement.Attributes["fileSendRequest"].InnerText, out fileSendRequestInt);
                        fileSendRequest = (FileScanManager.ScanSendRequests)fileSendRequestInt;

                        if (fileSendRequest == FileScanManager.ScanSendRequests.File)
                        {
                            FilesSent = true;
                        }
                    }

                    // Send The File To The Server - If Queued
                    if (FilesSent)
                    {
                        try
                        {
                            // The upload is skipped when FilesToSend already holds the hash or the
                            // lower-cased path. In that case sentFile stays false and the flags
                            // keep the values set above.
                            if (!GlobalLists.existsItem(GLBList.FilesToSend, this.SHA1) && !GlobalLists.existsItem(GLBList.FilesToSend, this.FilePath.ToLower()))
                            {
                                // Only Submit The File - Don't Wait For A Return
                                sendFileObject sfo = new sendFileObject();
                                sfo.fc = this;
                                // Priority is raised for a file with a positive PID, or for one
                                // whose path matches an ASEP entry case-insensitively. Errors
                                // while deciding are swallowed.
                                sfo.Priority = false;
                                try
                                {
                                    if (PID > 0)
                                    {
                                        // This is an existing running application
                                        sfo.Priority = true;
                                    }
                                    else if (allASEPs != null && allASEPs.Count > 0)
                                    {
                                        if (allASEPs.Exists(a => string.Equals(a.FilePath, this.FilePath, StringComparison.OrdinalIgnoreCase)))
                                        {
                                            // This is a auto-start executable
                                            sfo.Priority = true;
                                        }
                                    }
                                }
                                catch { }

                                // Send The File
                                ThreadPool.QueueUserWorkItem(new WaitCallback(sfo.SubmitSMP));

                                // The upload runs on the thread pool through sfo.SubmitSMP and is
                                // not awaited. The description, both flags and the 30-minute
                                // rescan entry are therefore set as soon as the upload is queued,
                                // not when it finishes.
                                response.DocumentElement.Attributes["AVResultDescription"].InnerText = (IsProbablySafe() ? "Needs Scanning With Content" : "To Submit Sample");
                                sentFile = true;
                                rescanFile = true;

                                FileScanManager.addToRescanQueue(this.FilePath, this.SHA1, System.DateTime.Now.AddMinutes(30));
                            }
                        }
                        catch (Exception eFilesToSend)
                        {
                            // A failure here is only logged, and processing continues to the
                            // content-submission step.
                            LogManager.logError("rsProcessEngine/FileObject.sendReport(" + this.FilePath + ")", "GlobalLists.filesToSend", Manager.Product, "In GlobalLists.filesToSend", eFilesToSend);
                        }
                    }

                    try
                    {
                        // Send Client Content If Requested
                        if(submitContent)
                        {
                            // These tests search the raw reply string held in content, not the
                            // edited response document, so codes rewritten above do not count. Any
                            // reply carrying code 4, 8, 0 or 1 skips content submission.
                            bool ignoreExe = (content.Contains("<AVScanResult>4</AVScanResult>") || content.Contains("<AVScanResult>8</AVScanResult>"));
                            bool ignoreHash = (content.Contains("<AVScanResult>0</AVScanResult>") || content.Contains("<AVScanResult>1</AVScanResult>"));
                            // ignoreExt and ignoreDir keep whatever values shouldScan gave them on
                            // the non-skipped path.
                            if (!ignoreExt && !ignoreDir && !ignoreExe && !ignoreHash && !IsSafe() && !IsProbablySafe() && !IsProbablyIgnorable())
                            {
                                int sentContent = 0;
                                // The matched files are read and sent as text: notifier.dll only
                                // when no upload was queued, system.evt, names ending .evt, .evtx,
                                // .log, .mof or .mfl, and .library-ms files under a path
                                // containing "action center". The suffix tests are case-sensitive,
                                // so "X.LOG" does not match.
                                if ((!sentFile && FileName.Equals("notifier.dll", StringComparison.OrdinalIgnoreCase)) || (FileName.Equals("system.evt", StringComparison.OrdinalIgnoreCase) || FileName.EndsWith(".evt", StringComparison.CurrentCulture) || FileName.EndsWith(".evtx", StringComparison.CurrentCulture) || FileName.EndsWith(".log", StringComparison.CurrentCulture) || FileName.EndsWith(".mof", StringComparison.CurrentCulture) || FileName.EndsWith(".mfl", StringComparison.CurrentCulture) || (FilePath.ToLower().Contains("action center") && FileName.ToLower().EndsWith(".library-ms"))))
                                {
                                    string fileContent = rsEngine.Utilities.FileSystemUtils.readFile(this.FilePath);
                                    // Text of five characters or fewer is not sent, which leaves
                                    // sentContent at 0.
                                    if (fileContent.Length > 5)
                                    {
                                        sentContent = APIManager.sendContent(this.SHA1, fileContent);
                                    }
                                }
                                else if (!sentFile && this.FilePE)
                                {
                                    // For a PE file with no upload queued, the rsMemScan.exe
                                    // helper in the engine's directory is run elevated and hidden.
                                    // Its arguments are the quoted path, the letter F and the
                                    // product name, and a true return counts as one sent item.
                                    string fileMemScan = Path.Combine(Manager.CurrentDirectory, "rsMemScan.exe");
                                    if (File.Exists(fileMemScan))
                                    {
                                        sentContent = ProcessesUtils.executeProcessElevated(fileMemScan, "\"" + FilePath + "\" F \"" + Manager.Product.ToString(), ProcessWindowStyle.Hidden) ? 1 : 0;
                                    }
                                    else if (Manager.DebugMode)
                                    {
                                        LogManager.logDebugEvent("rsProcessEngine/FileObject.sendReport", "Unable To Send SMP File, Missing File [" + fileMemScan + "] ");
                                    }
                                }
                                else if(this.FilePE)
                                {
									// This makes the same helper call for a PE file when an upload
									// was already queued. Together the two PE branches run the
									// helper for every PE file not matched by the text-file list.
									string fileMemScan = Path.Combine(Manager.CurrentDirectory, "rsMemScan.exe");
                                    if (File.Exists(fileMemScan))
                                    {
                                        sentContent = ProcessesUtils.executeProcessElevated(fileMemScan, "\"" + FilePath + "\" F \"" + Manager.Product.ToString(), ProcessWindowStyle.Hidden) ? 1 : 0;
                                    }
                                    else if (Manager.DebugMode)
                                    {
                                        LogManager.logDebugEvent("rsProcessEngine/FileObject.sendReport", "Unable To Send SMP File, Missing File [" + fileMemScan + "] ");
                                    }
                                }

                                // rescanFile is raised only when something was sent and the raw
                                // reply is longer than five characters.
                                if (sentContent > 0 && content.Length > 5)
                                {
                                    rescanFile = true;
                                }
                            }
                        } 
                    }
                    catch (Exception eSendContent)
                    {
                        // Errors in content submission are logged. The edited response document
                        // still replaces the raw reply afterwards, so callers see the rewritten
                        // AVScanResult and description.
                        LogManager.logError("rsProcessEngine/sendReport(" + this.FilePath + ")", "Send Content", Manager.Product, "Entire Section", eSendContent);
                    }

                    // Load Results
                    content = response.OuterXml;
                }
                else
                {
                    // An empty reply returns empty content with rescanFile raised. The hash is
                    // already in FilesSent by this point.
                    rescanFile = true;
                }
            }
            catch (Exception eFileSendReport)
            {
                // A failure anywhere in the main path is logged, and content is returned as it
                // stood: the hash-only default, the raw reply, or empty.
                LogManager.logError("rsProcessEngine/FileObject.sendReport", "FilePath: [" + this.FilePath + "] ", Manager.Product, "Entire Section", eFileSendReport);
            }

            return content;
        }
    }
}
