/*
 * Quarantines detected objects by running the zalnoBex.exe helper once per object, each on its own
 * thread. start() launches one worker thread per detection object; that thread runs the helper and
 * registers its process id through addProcessingQueue. It then reads the helper's full standard
 * output and passes it to finishedProcessing under the object's id. QuarantineObjectsAsynchronous
 * runs quarantineObjects on a background thread and returns at once.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Threading;
using System.Reflection;

namespace Reason.rsEngine
{
    internal static partial class ScanManager
    {
        internal partial class Quarantine
        {
            internal partial class QuarantineObjectsExternally
            {
                internal void start()
                {
                    try
                    {
                        // Clears the shared result and error fields before a new batch, so threads
                        // from this run report into empty values.
                        Results = LastErrorColumn = "";

                        // In C# 5 and later each foreach iteration has its own variable, so every
                        // delegate below captures its own detection object.
                        foreach(ScanDetectionObject scanDetectionObject in ScanDetectionObjects)
                        {
                            if(DebugMode)
                                LogManager.logDebugEvent("QuarantineObjectsExternally.start", "quarantine externally: " + scanDetectionObject.DetectionObjectPath + " found " + scanDetectionObject.Found);

                            //start a thread for each object
                            var thread = new ThreadStart(delegate()
                            {
                                try
                                {
                                    string output = "";
                                    Process process = new Process();

                                    //build a data structure to start Quarantine process
                                    ProcessStartInfo start = new ProcessStartInfo();

                                    // The helper must sit in Manager.CurrentDirectory; its working
                                    // directory is set to that same folder.
                                    start.FileName = Path.Combine(Manager.CurrentDirectory, "zalnoBex.exe");
                                    start.ErrorDialog = false;
                                    start.UseShellExecute = false;
                                    start.WindowStyle = ProcessWindowStyle.Hidden;
                                    start.CreateNoWindow = true;
                                    start.RedirectStandardOutput = true;
                                    start.WorkingDirectory = Path.GetDirectoryName(start.FileName);

                                    //quarantine the object with internal quarantining
                                    start.Arguments = Manager.SYSTEM_OBJECT_SWITCH + Manager.QUARANTINE_SWITCH + " \"" + scanDetectionObject.DetectionObjectPath + "\" result" + @";" + Manager.Product.ToString();
                                    start.Verb = "runas";

                                    //Start quarantine attempt
                                    process.StartInfo = start;
                                    process.Start();

                                    int pid = process.Id;

                                    // Records the id-to-pid mapping right after start, before the
                                    // potentially long output read.
                                    addProcessingQueue(scanDetectionObject.id, pid);

                                    if(Manager.DebugMode)
                                        LogManager.logDebugEvent("QuarantineObjectsExternally.start", "zalnoBexQuarantine pid: " + pid.ToString() + " path: " + scanDetectionObject.DetectionObjectPath);

                                    // Reading to the end before waiting avoids a deadlock where
                                    // the child blocks on a full output pipe while the parent
                                    // waits for exit.
                                    output = process.StandardOutput.ReadToEnd();

                                    // The wait is capped at ThreadTimeout, so a helper that closes
                                    // its output but keeps running does not hold this thread
                                    // forever.
                                    process.WaitForExit(ThreadTimeout);

                                    process.Dispose();

                                    finishedProcessing(scanDetectionObject.id, output);
                                }
                                catch(Exception ex)
                                {
                                    // On any failure the error is logged and finishedProcessing is
                                    // not reached for this object.
                                    LogManager.logError("QuarantineObjectsExternally.start", "quarantineObject", "", "", ex);
                                }
                            });

                            Thread newThread = new Thread(thread);

                            // The thread list is shared across callers, so additions are made
                            // under its lock.
                            lock(QuarantineObjectsExternallyThreads)
                                QuarantineObjectsExternallyThreads.Add(newThread);

                            newThread.Start();
                        }
                    }
                    catch(Exception ex)
                    {
                        LogManager.logError("zalnoBexQuarantine", "quarantineObjects", "", "", ex);
                    }
                }
            }

            /// <summary>
            /// Returns as soon as the worker thread starts; the caller gets no result or completion
            /// signal from this method.
            /// </summary>
            internal static void QuarantineObjectsAsynchronous(List<ScanDetectionObject> scanDetectionObjects, bool forceInternal)
            {
                QuarantineResults oQuarantineResults = null;

                var thread = new Thread(delegate()
                {
                    try
                    {
                        oQuarantineResults = ScanManager.Quarantine.quarantineObjects(scanDetectionObjects, forceInternal);
                    }
                    catch(Exception e)
                    {
                        // Failures are logged with the executing assembly's name as the source.
                        LogManager.logError(Assembly.GetExecutingAssembly().GetName().Name, "QuarantineObjectsAsynchronous", "", "", e);
                    }
                });

                thread.Start();
            }
        }
    }
}
