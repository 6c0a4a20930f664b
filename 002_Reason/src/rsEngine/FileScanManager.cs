/*
 * Decides which file objects need a cloud lookup, sends their SHA1 hashes for analysis in groups,
 * and writes the returned statuses back into the shared bulk-scan results. scanAllFileObjects
 * first filters allFileObjects into FileObjects using the rescan queue, existing detections and
 * calcCacheValidity. It then hands groups of up to 500 distinct hashes to scanFileObjectBucket,
 * collecting hashes to post and hashes whose group timed out. Timed-out hashes are either added to
 * the post list or, if they exceed 15 percent of the selection, turn the run into an API error.
 * The post list goes to scanFiles, and each returned status updates counters, detections and
 * callbacks, while the cancel and pause flags, oResultsBulkScan and the progress delegates are
 * static state shared with the rest of the partial class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Reason.rsEngine
{
    /// <summary>
    /// File scan manager class
    /// </summary>
    public static partial class FileScanManager
    {
        /// <summary>
        /// Scan all file objects
        /// </summary>
        /// <param name="allFileObjects">File objects</param>
        /// <param name="FileObjects">File objects selected for analysis</param>
        /// <param name="ignoreExpiration">Ignore expiration</param>
        /// <param name="alwaysIncludeDetections">Always include detections</param>
        /// <param name="scanProgress">Scan progress</param>
        /// <param name="endScanProgress">End scan progress</param>
        /// <param name="debug">Debug</param>
        /// <param name="sbDebug">Debug string builder</param>
        /// <param name="errorAPI">Error API</param>
        /// <param name="rescan">Rescan</param>
        /// <param name="ignoreSafes">Ignore safes</param>
        /// <param name="scanType">Scan type</param>
        /// <returns>Returns boolean on success</returns>
        internal static bool scanAllFileObjects(ref Dictionary<string, FileObject> allFileObjects, ref Dictionary<string, FileObject> FileObjects, bool ignoreExpiration, bool alwaysIncludeDetections, ref float scanProgress, int endScanProgress, bool debug, ref StringBuilder sbDebug, out bool errorAPI, bool rescan, bool ignoreSafes, ScanManager.ScanTypes scanType)
        {
            // Only the "resource temporarily unavailable" path below sets this to false;
            // cancellation returns false directly, and other caught errors leave it true and are
            // reported through oResultsBulkScan.errors instead.
            bool result = true;

            // Holds hashes from groups that timed out; entries are removed as scanFiles answers
            // them, and what remains at the end gets its cache time stamped.
            List<string> rescanSHA1List = new List<string>();

            bool scanRequired = false;

            // Both lists are reassigned for every group because scanFileObjectBucket fills them as
            // out parameters.
            List<string> bucketResults = new List<string>();
            List<string> bucketSendList = new List<string>();

            // Progress value the current group is allowed to reach, recomputed per group from the
            // remaining range.
            int progressBackup = 0;
            bool timeout = false;

            // Assigned before the first return because an out parameter must be set on every exit
            // path, including the cancellation return just below.
            errorAPI = false;

            // A cancelled scan returns false before any selection work or callbacks are made.
            if (cancelBulkScan) { return false; }

            try
            {
                scanCategory?.Invoke(ScanManager.ScanCategories.Connecting);
                fileProgress?.Invoke((int)scanProgress, "");
                // An empty input skips all stages, and the method returns true with FileObjects
                // unchanged.
                if (allFileObjects.Count > 0)
                {
                    // Hashes to post to scanFiles, gathered from each group's send list and from
                    // recovered timeouts.
                    List<string> sendSHA1List = new List<string>();
                    if (cancelBulkScan) { return false; }
                    if (pauseBulkScan) { checkPause(); }

                    bulkScanStage?.Invoke(stageBulkScan.connectToCloud);

                    scanCategory?.Invoke(ScanManager.ScanCategories.Connecting);
                    try
                    {
                        // rescan queue
                        Dictionary<string, string> rescanQueue = readyRescanQueue();

                        // Selection pass: an entry moves into FileObjects only if it passes the
                        // freshness gate and calcCacheValidity reports that a scan is required.
                        foreach (KeyValuePair<string, FileObject> fileObjectKV in allFileObjects)
                        {
                            try
                            {
                                if (cancelBulkScan) { return false; }
                                if (pauseBulkScan) { checkPause(); }
                                if (fileObjectKV.Value == null) { continue; }
                                // Keys already in FileObjects are skipped, so pre-selected entries
                                // are not re-evaluated and the Add at the end of the loop cannot
                                // hit a duplicate key.
                                if (FileObjects.ContainsKey(fileObjectKV.Key)) { continue; }

                                // A missing ScanObject is created from the file's SHA1 so the
                                // ForceRescan and ScanDetections checks below can run.
                                if (fileObjectKV.Value.ScanObject == null)
                                {
                                    fileObjectKV.Value.ScanObject = new ScanObject(fileObjectKV.Value.SHA1);
                                }

                                // When expiration counts and the entry is neither queued for
                                // rescan nor forced, it is kept only if alwaysIncludeDetections is
                                // set and it already has at least one detection.
                                if (!ignoreExpiration && !rescanQueue.ContainsKey(fileObjectKV.Key) && !fileObjectKV.Value.ScanObject.ForceRescan)
                                {
                                    if (!alwaysIncludeDetections) { continue; }
                                    if (fileObjectKV.Value.ScanObject.ScanDetections == null) { continue; }
                                    if (fileObjectKV.Value.ScanObject.ScanDetections.Count <= 0) { continue; }
                                }

                                // The last argument is true only for Initial and Quick scans.
                                scanRequired = FileScanManager.calcCacheValidity(fileObjectKV.Value, true, ignoreSafes, scanType == ScanManager.ScanTypes.Initial || scanType == ScanManager.ScanTypes.Quick);
                                if (!scanRequired) { continue; }

                                FileObjects.Add(fileObjectKV.Key, fileObjectKV.Value);
                            }
                            catch (Exception ex)
                            {
                                // A failure on one entry is logged with its key and the loop moves
                                // on to the next entry.
                                errorLog(rsConst.CRLF + DateTime.Now.ToString() + " | scanAllFileObjects | fileObject LOOP-A: " + fileObjectKV.Key + " | " + ex.Message);
                            }
                        }

                        // Everything not in FileObjects counts as ignored, including entries that
                        // were there before the call; for example 1,000 inputs with 300 selected
                        // gives 700.
                        oResultsBulkScan.statIgnoreFilesCount = allFileObjects.Count - FileObjects.Count;

                        garCollect(allFileObjects);

                        //Send to analysis
                        if (FileObjects.Count > 0)
                        {
                            try
                            {

                                // Distinct sends each hash once even when several paths share the
                                // same content.
                                List<string> rescanSHA1 = FileObjects.Values.Select(skip => skip.SHA1).Distinct().ToList();
                                List<string> resultSHA1List = new List<string>();
                                // Hashes are grouped by index / 500, so 1,234 hashes give groups
                                // of 500, 500 and 234, keeping their order.
                                List<List<string>> rescanSHA1Buckets = rescanSHA1.Select((item, inx) => new { item, inx }).GroupBy(x => x.inx / 500).Select(g => g.Select(x => x.item)).Select(skip => skip.ToList()).ToList();

                                foreach (List<string> rescanSHA1Bucket in rescanSHA1Buckets)
                                {
                                    try
                                    {
                                        if (cancelBulkScan) { return false; }
                                        if (pauseBulkScan) { checkPause(); }
                                        if (rescanSHA1Bucket.Count <= 0) { continue; }

                                        bucketSendList = new List<string>();
                                        bucketResults = new List<string>();
                                        // The group's budget is an equal share of the remaining
                                        // range minus two; with scanProgress 10, endScanProgress
                                        // 90 and 4 groups: 10 + (int)(80 / 4 - 2) = 28.
                                        progressBackup = (int)scanProgress + (int)((((float)endScanProgress - scanProgress) / ((float)rescanSHA1Buckets.Count())) - 2.0f);

                                        // Only a failed call that also reports a timeout queues
                                        // the whole group for recovery; other failures are not
                                        // retried here.
                                        if (!scanFileObjectBucket(ref FileObjects, rescanSHA1Bucket, out bucketResults, out bucketSendList, ref scanProgress, progressBackup, debug, ref sbDebug, out timeout, scanType))
                                        {
                                            if (timeout)
                                            {
                                                rescanSHA1List.AddRange(rescanSHA1Bucket);
                                            }
                                        }

                                        if (bucketResults.Count > 0)
                                        {
                                            resultSHA1List.AddRange(bucketResults);
                                        }
                                        // Hashes the group marks for sending are appended even if
                                        // the call returned false.
                                        if (bucketSendList.Count <= 0) { continue; }
                                        sendSHA1List.AddRange(bucketSendList);
                                    }
                                    catch (Exception ex)
                                    {
                                        // An exception in one group is logged and reported, and
                                        // the remaining groups are still processed.
                                        errorLog(rsConst.CRLF + DateTime.Now.ToString() + " | scanAllFileObjects | rescanSHA1Buckets LOOP-B: " + ex.Message);
                                        oResultsBulkScan.errors.Add("Scan Error: 000032 (" + getUserFriendlyError(ex) + ")");
                                    }
                                }

                                // try to recover the backlog
                                try
                                {
                                    if (rescanSHA1List.Count > 0)
                                    {
                                        // Share of timed-out hashes against selected entries, for
                                        // example 200 / 1,000 = 0.2, which exceeds 0.15 and
                                        // blocks; 100 / 1,000 = 0.1 recovers them.
                                        double sftLimitVal = ((double)rescanSHA1List.Count / (double)FileObjects.Count);

                                        if (sftLimitVal > 0.15)
                                        {
                                            // block it
                                            oResultsBulkScan.errors.Add(rsConst.txtServerConnectionAPI);
                                            oResultsBulkScan.errorCritical = "Cloud File Analysis service error: " + getClientConfigurationSnapshot() + ")";
                                            // Setting errorAPI stops the posting stage and the
                                            // later cache-time stamping.
                                            errorAPI = true;
                                        }
                                        else
                                        {
                                            // recover
                                            foreach (string item in rescanSHA1List)
                                            {
                                                // Recovered hashes that a group already listed for
                                                // sending are not added twice.
                                                if (sendSHA1List.Contains(item)) { continue; }
                                                sendSHA1List.Add(item);
                                            }
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    errorLog(rsConst.CRLF + DateTime.Now.ToString() + " | RESCAN BLOCK | ERROR LOG A" + ex.Message);
                                }

                                if (rescanSHA1 != null)
                                {
                                    rescanSHA1.Clear();
                                    rescanSHA1 = null;
                                }

                                if (resultSHA1List != null)
                                {
                                    resultSHA1List.Clear();
                                    resultSHA1List = null;
                                }
                            }
                            catch (Exception ex)
                            {
                                errorLog(rsConst.CRLF + DateTime.Now.ToString() + " | scanAllFileObjects | rescanSHA1 LOOP-A: " + ex.Message);
                                oResultsBulkScan.errors.Add("Scan Error: 000032 (" + getUserFriendlyError(ex) + ")");
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        errorLog(rsConst.CRLF + DateTime.Now.ToString() + " | scanAllFileObjects | error pushing files to analysis: " + ex.Message);
                        oResultsBulkScan.errors.Add("Scan Error: 000032 (" + getUserFriendlyError(ex) + ")");

                        // The check lowercases the message, so any casing of this text marks the
                        // run as a connection failure, triggers the diagnostics callback and makes
                        // the method return false.
                        if (ex.Message.ToLower().Contains("resource temporarily unavailable"))
                        {
                            serverDiagnosticsResendAction?.Invoke(rsConst.txtServerConnectionAPI);
                            oResultsBulkScan.errors.Add(rsConst.txtServerConnectionAPI);
                            oResultsBulkScan.errorCritical = "Cloud File Analysis service error: " + getClientConfigurationSnapshot() + ")";
                            result = false;
                        }
                    }

                    bulkScanStage?.Invoke(stageBulkScan.post);
                    // Pre-increment moves the progress by one step before the posting stage
                    // starts.
                    fileProgress?.Invoke((int)(++scanProgress), "Processing sample file status");

                    if (cancelBulkScan) { return false; }
                    if (pauseBulkScan) { checkPause(); }

                    // post files
                    if (rescan && !errorAPI && sendSHA1List.Count > 0)
                    {
                        try
                        {
                            scanCategory?.Invoke(ScanManager.ScanCategories.Files);
                            fileProgress?.Invoke((int)(++scanProgress), "Checking " + sendSHA1List.Count.ToString() + " sample file" + (sendSHA1List.Count == 1 ? "" : "s") + ".");

                            if (debug)
                            {
                                appendDebug(sbDebug, DateTime.Now.ToLongTimeString() + " | sendSHA1List Count : " + sendSHA1List.Count.ToString());
                            }

                            List<FileObject> sendFileObjects = new List<FileObject>();
                            foreach (string item in sendSHA1List)
                            {
                                // The first FileObject with this exact SHA1 stands for the hash;
                                // other entries sharing it are updated in the HasResults loop
                                // below.
                                FileObject fileObject = FileObjects.Values.First(skip => skip.SHA1.Equals(item));

                                if (fileObject == null) { continue; }

                                fileProgress?.Invoke((int)scanProgress, "Checking " + sendSHA1List.Count.ToString() + " sample file" + (sendSHA1List.Count == 1 ? "" : "s") + "." + rsConst.CRLF + fileObject.FileName + " ...");
                                sendFileObjects.Add(fileObject);
                            }

                            if (sendFileObjects.Count > 0)
                            {

                                scanCategory?.Invoke(ScanManager.ScanCategories.Connecting);
                                fileProgress?.Invoke((int)scanProgress, "");

                                // Results come back keyed by SHA1, one status per hash that
                                // scanFiles reports.
                                Dictionary<string, FileScanManager.ScanResultStatuses> scanResultStatuses = scanFiles(sendFileObjects, true, false, FileScanManager.ScanFileSources.Scan, false);

                                if (scanResultStatuses.Count > 0)
                                {
                                    foreach (KeyValuePair<string, FileScanManager.ScanResultStatuses> scanResultStatusKV in scanResultStatuses)
                                    {
                                        try
                                        {
                                            if (cancelBulkScan) { return false; }
                                            if (pauseBulkScan) { checkPause(); }

                                            // Matches the returned key with case-sensitive Equals,
                                            // while the HasResults loop below compares ignoring
                                            // case.
                                            FileObject fileObject = FileObjects.Values.First(skip => skip.SHA1.Equals(scanResultStatusKV.Key));
                                            if (fileObject != null)
                                            {
                                                if (debug)
                                                {
                                                    appendDebug(sbDebug, DateTime.Now.ToLongTimeString() + " | scanFiles MATCHED : " + fileObject.SHA1 + "|" + fileObject.FilePath);
                                                }

                                                scanCategory?.Invoke(ScanManager.ScanCategories.FileAnalysis);
                                                fileProgress?.Invoke((int)scanProgress, "Updating the status of sample " + getDisplayName(fileObject.FilePath) + ".");
                                                // Listeners are told the cloud step for this file
                                                // finished, whatever its status.
                                                fileCloudComplete?.Invoke(fileObject, true);

                                                if (scanResultStatusKV.Value == FileScanManager.ScanResultStatuses.Undefined_SendFile)
                                                {
                                                    // isFileExtensionExcluded decides with the listed
                                                    // extension pattern whether an Undefined_SendFile
                                                    // status is counted in statSendFilesCount.
                                                    if (!isFileExtensionExcluded(fileObject.FilePath, @"\.apk|\.dll|\.exe|\.pdf|\.doc|\.xls|\.ppt|\.msi|\.xlsx|\.pptx|\.msc|\.mp3|\.mp4"))
                                                    {
                                                        oResultsBulkScan.statSendFilesCount++;
                                                    }
                                                }
                                                if (scanResultStatusKV.Value == FileScanManager.ScanResultStatuses.HasResults)
                                                {
                                                    // Every entry with the same hash, compared ignoring
                                                    // case, is marked complete, so duplicates of one
                                                    // file all get the result.
                                                    foreach (KeyValuePair<string, FileObject> fileObjectKV in FileObjects)
                                                    {
                                                        if (fileObjectKV.Value == null) { continue; }
                                                        if (!string.Equals(fileObjectKV.Value.SHA1, fileObject.SHA1, StringComparison.OrdinalIgnoreCase)) { continue; }
                                                        FileObjects[fileObjectKV.Key].ScanObject.setProcessingComplete();
                                                        // A determination that casts to zero or below is not
                                                        // counted as a detection and skips the replace
                                                        // callback.
                                                        if ((int)FileObjects[fileObjectKV.Key].ScanObject.ScanDetermination <= 0) { continue; }

                                                        oResultsBulkScan.statDetectionsCount++;
                                                        // allFileReplace receives the updated entry so
                                                        // listeners can swap in the version carrying the
                                                        // detection.
                                                        if (FileObjects[fileObjectKV.Key].ScanObject != null) { allFileReplace?.Invoke(FileObjects[fileObjectKV.Key]); }
                                                        if (!debug) { continue; }

                                                        appendDebug(sbDebug, DateTime.Now.ToLongTimeString() + " | FileObjects DETECTION : " + FileObjects[fileObjectKV.Key].ScanObject.DetectionName + " | " + fileObject.SHA1 + "|" + fileObject.FilePath);
                                                    }
                                                }

                                                if (debug)
                                                {
                                                    appendDebug(sbDebug, DateTime.Now.ToLongTimeString() + " | FileObjects NOTHING FOUND : " + fileObject.SHA1 + "|" + fileObject.FilePath);
                                                }

                                                // Only Clean and HasResults statuses are written
                                                // into the bulk-scan result record.
                                                if (scanResultStatusKV.Value == FileScanManager.ScanResultStatuses.Clean || scanResultStatusKV.Value == FileScanManager.ScanResultStatuses.HasResults)
                                                {
                                                    updateScanResultStatus(oResultsBulkScan, fileObject.FilePath, fileObject.SHA1);
                                                }

                                                // A hash answered here no longer counts as timed
                                                // out, so its cache time is not stamped at the end.
                                                if (rescanSHA1List.Contains(fileObject.SHA1))
                                                {
                                                    rescanSHA1List.Remove(fileObject.SHA1);
                                                }
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            // A failing result is logged and reported with its
                                            // hash, and the loop continues with the next status.
                                            errorLog(rsConst.CRLF + DateTime.Now.ToString() + " | sendSHA1List LOOP-A:" + scanResultStatusKV.Key + " | " + ex.Message);
                                            oResultsBulkScan.errors.Add("Analysis Error: 000044-01 (" + scanResultStatusKV.Key + " | " + getUserFriendlyError(ex) + ")");
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            errorLog(rsConst.CRLF + DateTime.Now.ToString() + " | scanAllFileObjects | error pushing injecting-back results into FileObjects : " + ex.Message);
                            oResultsBulkScan.errors.Add("Scan Error: 000032 (" + getUserFriendlyError(ex) + ")");
                        }
                    }

                    // Stamping runs only when no API error was raised and some timed-out hashes
                    // remain unanswered.
                    if (!errorAPI && rescanSHA1List.Count > 0 && FileObjects.Count > 0)
                    {
                        try
                        {
                            // The cache time is set only when fewer than 750 hashes remain; at 750
                            // or more none are stamped.
                            if (rescanSHA1List.Count < 750)
                            {
                                foreach (string iSA1 in rescanSHA1List)
                                {
                                    // The path of the first entry with this hash is stamped with
                                    // the current time.
                                    FileObject fileObject = FileObjects.Values.First(skip => skip.SHA1.Equals(iSA1));
                                    if (fileObject == null) { continue; }

                                    //Set last scan date/time
                                    //Only do this if match wasn't already found above
                                    setFileCacheUpdateTime(fileObject.FilePath, iSA1, DateTime.Now);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // A stamping failure is only logged and is not added to the reported
                            // errors.
                            errorLog(rsConst.CRLF + DateTime.Now.ToString() + " | scanAllFileObjects | error setting file cache update date/time : " + ex.Message);
                        }
                    }

                    if (sendSHA1List != null)
                    {
                        sendSHA1List.Clear();
                        sendSHA1List = null;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors outside the inner blocks end the run here, are reported as dictionary
                // errors, and leave result unchanged.
                errorLog(rsConst.CRLF + DateTime.Now.ToString() + " | scanAllFileObjects | error reading dictionary: " + ex.Message);
                oResultsBulkScan.errors.Add("Dictionary Error: 000033, 000034 (" + getUserFriendlyError(ex) + ")");
            }

            // True unless the connection failure above occurred; callers check errorAPI and
            // oResultsBulkScan for other failures.
            return result;
        }
    }
}
