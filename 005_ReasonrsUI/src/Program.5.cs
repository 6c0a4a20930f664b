/*
 * Handles events from the scan and protection engines inside the static Program class. It forwards
 * them to Program's own events and turns detections into alerts, history entries, remediation
 * tasks and queued event logs. The scan start, progress and completion handlers switch
 * ProtectionManager.DetectStrapless and reset Manager.WhiteListMode around the rebroadcast.
 * ProtectionManager_DetectionEvent dispatches on the event type, and most alert branches first
 * check the alert wrappers on Program.ofrmMain so that a new alert does not open while one is in
 * process. Each handler catches and logs its own exceptions, so a failing subscriber or a bad
 * payload never reaches the engine that raised the event.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using System.Security;
using System.Security.Permissions;
using System.Security.Principal;
using System.Windows.Automation;
using System.Windows.Forms;
using Microsoft.Win32;
using Reason.rsEngine;
using static Reason.rsEngine.RemediationManager;
using Reason.rsUI;
using static Reason.rsUtils.EventLogManager;
using Reason.rsUI.Managers;
using Reason.rsUI.Properties;
using Reason.rsEngine.Utilities;

namespace Reason.rsUI
{
    internal static partial class Program
    {
        /// <summary>
        /// Setting true registers the safe-mode reboot remediation task, and
        /// setting false removes it. Setting the same value twice just repeats the add or remove
        /// call.
        /// </summary>
        internal static bool SafeModeRebootRequired
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _SafeModeRebootRequired; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The field is stored before the remediation call, so the getter already returns
                // the new value even if adding or removing the task throws.
                _SafeModeRebootRequired = value;
                if (_SafeModeRebootRequired)
                {
                    // The add and remove calls must use the same task name string, or a task added
                    // here could never be removed by setting false.
                    RemediationManager.AddActiveRemediationTask("outOfProcessRebootSafemodeRequired");
                }
                else
                {
                    RemediationManager.RemoveActiveRemediationTask("outOfProcessRebootSafemodeRequired", "");
                }
            }
        }

        /// <summary>
        /// The scanning state is set before subscribers run: DetectStrapless is turned on and
        /// WhiteListMode is cleared, so handlers of Program.ScanStartedEvent already see it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ScanManager_ScanStartedEvent(ScanManager.ScanTypes scanType)
        {
            try
            {
                ProtectionManager.DetectStrapless = true;
                Manager.WhiteListMode = false;
                // The null check skips the call when nothing has subscribed. Invoking a null
                // delegate would throw and end up in the catch block as a logged error.
                if (Program.ScanStartedEvent != null)
                {
                    Program.ScanStartedEvent();
                }
                if (Manager.DebugMode)
                {
                    LogManager.logDebugEvent("Program::ScanManager_ScanStartedEvent", scanType.ToString());
                }
            }
            catch (Exception exception1)
            {
                LogManager.logError("Program::ScanManager_ScanStartedEvent", "Handling an event for ScanManager.ScanStartedEvent", "scanManager.ScanStartedEvent(scanType)", "", exception1);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ScanManager_ScanCompletedEvent()
        {
            try
            {
                // DetectStrapless is turned off before subscribers run, but WhiteListMode is
                // cleared only after them. Any change a ScanCompleted subscriber makes to
                // WhiteListMode is therefore overwritten.
                ProtectionManager.DetectStrapless = false;
                if (Program.ScanCompleted != null)
                {
                    Program.ScanCompleted();
                }
                Manager.WhiteListMode = false;
                if (Manager.DebugMode)
                {
                    LogManager.logDebugEvent("Program::ScanManager_ScanCompletedEvent", "scanManager.ScanCompletedEvent()");
                }
            }
            catch (Exception exception1)
            {
                LogManager.logError("Program::ScanManager_ScanCompletedEvent", "Handling an event for ScanManager.ScanCompletedEvent", "scanManager.ScanCompletedEvent()", "", exception1);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ScanManager_ScanProgressEvent(int scannedPercentage)
        {
            try
            {
                if (Program.ScanProgressEvent != null)
                {
                    Program.ScanProgressEvent(scannedPercentage);
                }
                // Any percentage below 100 turns DetectStrapless back on. For example, 40 sets it,
                // while 100 or more leaves it unchanged, so only the completion handler turns it
                // off.
                if (scannedPercentage < 100)
                {
                    ProtectionManager.DetectStrapless = true;
                }
            }
            catch (Exception exception1)
            {
                LogManager.logError("Program::ScanManager_ScanProgressEvent", "Handling an event for ScanManager.ScanProgressEvent", "scanManager.ScanProgressEvent(scannedPercentage)", "", exception1);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ProtectionManager_ProtectionUpdateEvent()
        {
            try
            {
                if (Program.ProtectionUpdateEvent != null)
                {
                    Program.ProtectionUpdateEvent();
                }
                // WhiteListMode is cleared after subscribers run, so a value set by a
                // ProtectionUpdateEvent handler does not survive this call.
                Manager.WhiteListMode = false;
            }
            catch (Exception exception)
            {
                LogManager.logError("Program::ProtectionManager_ProtectionUpdateEvent", "Handling an event for ProtectionManager.ProtectionUpdateEvent", "protectionManager.Protection_Disable(rsProCore.ProtectionTypes)", "", exception);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ProtectionManager_ProtectionEventOccurredEvent()
        {
            try
            {
                if (Program.ProtectionEventOccurred != null)
                {
                    Program.ProtectionEventOccurred();
                }
            }
            catch (Exception exception)
            {
                LogManager.logError("Program::ProtectionManager_ProtectionEventOccurredEvent", "Handling an event for ProtectionManager.ProtectionEventOccurredEvent", "protectionManager.Protection_Disable(rsProCore.ProtectionTypes)", "", exception);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Utility_LanguageChangeEvent()
        {
            try
            {
                if (Program.LanguageChangeEvent != null)
                {
                    Program.LanguageChangeEvent();
                }
            }
            catch (Exception exception)
            {
                LogManager.logError("Program::Utility_LanguageChangeEvent", "Handling an event for Utility.LanguageChangeEvent", "utility.LanguageChangeEvent()", "", exception);
            }
        }

        /// <summary>
        /// Dispatches one protection event by its type. Most branches read data as a file or
        /// process path. ScheduledTask, Service and ServiceFailureLog instead expect a
        /// '|'-separated record of at least five fields. isExecute only appears in the debug and
        /// error log text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ProtectionManager_DetectionEvent(ProtectionManager.ProtectionEvents protectionEvent, object data, bool isExecute)
        {
            try
            {
                // In debug mode data.ToString() runs before any branch, so null data sends the
                // whole event straight to the catch block.
                if (Manager.DebugMode)
                {
                    LogManager.logDebugEvent("Program::ProtectionManager_DetectionEvent", String.Concat(new string[]
					{
						"protectionEvent:",
						protectionEvent.ToString(),
						", data:",
						data.ToString(),
						", doExecute?",
						isExecute.ToString()
					}));
                }
                // A suspicious process always gets a remediation task and two history entries. The
                // DetectionHandled alert is shown only when no process alert is already in
                // process.
                if (protectionEvent == ProtectionManager.ProtectionEvents.SuspiciousProcess)
                {
                    RemediationManager.AddActiveRemediationTask("detectionHandledSuspiciousProcess");
                    if (!Program.ofrmMain.processAlertWrapper.IsInProcess)
                    {
                        Program.StartProcessAlert(AlertManager.AlertTypes.DetectionHandled, data);
                    }
                    HistoryManager.AddHistory(new HistoryManager.HistoryObject(HistoryManager.HistoryObject.HistoryTypes.ProtectionEvent_DetectionHandled, data.ToString(), "", ""));
                    // The removal entry carries the literal "0" in its first text field and the
                    // path in its second.
                    HistoryManager.AddHistory(new HistoryManager.HistoryObject(HistoryManager.HistoryObject.HistoryTypes.Removal_ScanDetectionObject, 0.ToString(), data.ToString(), ""));
                }
                else if (protectionEvent == ProtectionManager.ProtectionEvents.UnhandledDetection)
                {
                    // The nested conditional is true only when none of the three wrappers is in
                    // process. If the process alert is busy it yields false, else if the choices
                    // alert is busy it yields false, else it yields the negation of the
                    // detection-handled flag.
                    if ((Program.ofrmMain.processAlertWrapper.IsInProcess ? false : Program.ofrmMain.choicesAlertWrapper.IsInProcess ? false : !Program.ofrmMain.detectionHandledAlertWrapper.IsInProcess))
                    {
                        // The path is recorded as detected before any test runs, so it is recorded
                        // whether or not the threat turns out to be handled.
                        RemediationManager.AddDetectedFilePath(data.ToString());
                        FileObject fo = new FileObject(data.ToString());
                        bool isDetected = false;
                        string eventName = "";
                        string processPath = "";
                        // The registry test runs first. The indirect test runs only when it fails,
                        // so processPath is filled only on that second route and otherwise stays
                        // empty.
                        if (ProtectionManager.shouldRestoreRegistryWOFileMonitoring(fo, true))
                        {
                            isDetected = true;
                            if (Manager.DebugMode)
                            {
                                LogManager.logDebugEvent("Program::ProtectionManager_DetectionEvent", String.Concat(new string[]
								{
									"Threat ",
									data.ToString(),
									" is most probably handled by shouldRestoreRegistryWOFileMonitoring."
								}));
							}
						}
                        else if (ProtectionManager.doIndirectDetectTest(fo, out processPath))
                        {
                            isDetected = true;
                            // eventName is set only on the indirect route. On the registry route
                            // it stays empty and is passed that way to RecordHistoryORLogEvent.
                            eventName = "Process_RunningInCMD";
                            if (Manager.DebugMode)
                            {
                                LogManager.logDebugEvent("Program::ProtectionManager_DetectionEvent", String.Concat(new string[]
								{
									"Threat ",
									data.ToString(),
									" is going to be handled by runningInCMD."
								}));
						   }
					   }
						// When neither test matched, the detection is written to history with its
						// path and SHA1 and its file is sent through APIManager outside debug
						// mode. An unhandled-detection alert follows.
						if (!isDetected)
						{
							if (Manager.DebugMode)
							{
								LogManager.logDebugEvent("Program::ProtectionManager_DetectionEvent", String.Concat(new string[]
								{
									"ReportIncomplete for ",
									data.ToString(),
									", because neither shouldRestoreRegistryWOFileMonitoring nor runningInCMD."
								}));
							}
							HistoryManager.AddHistory(new HistoryManager.HistoryObject(HistoryManager.HistoryObject.HistoryTypes.ProtectionEvent_UnhandledDetection, data.ToString(), string.Concat(new string[]
							{
								fo.FilePath,
								" (SHA1: ",
								fo.SHA1,
								")"
							}), ""));
							if (!Manager.DebugMode)
							{
								APIManager.sendNetworkStackFiles(new List<string>
								{
									data.ToString()
								}, true);
							}
							StartProcessAlert(AlertManager.AlertTypes.DetectionUnhandled, data);
                        }
                        else
                        {
                            if (Manager.DebugMode)
                            {
                                LogManager.logDebugEvent("Program::ProtectionManager_DetectionEvent", String.Concat(new string[]
								{
									"RecordStashEvent for ",
									eventName,
									", ",
									data.ToString(),
									", because isDetected."
								}));
							}
							// Handled detections produce no alert, only this history or log
							// record.
							RecordHistoryORLogEvent(data.ToString(), eventName, processPath);
                        }
                    }
                    else if (Manager.DebugMode)
                    {
                        LogManager.logDebugEvent("Program::ProtectionManager_DetectionEvent", String.Concat(new string[]
						{
							"should NOT RESTORE ",
							data.ToString(),
							": ProcessAlert, ChoicesAlert or DetectionHandled."
						}));
					}
				}
                else if (protectionEvent == ProtectionManager.ProtectionEvents.SafemodeRequired)
                {
                    // Safe-mode and reboot alerts use the same three-wrapper guard, so they are
                    // dropped rather than queued while another alert is in process.
                    if (!Program.ofrmMain.processAlertWrapper.IsInProcess && !Program.ofrmMain.choicesAlertWrapper.IsInProcess && !Program.ofrmMain.detectionHandledAlertWrapper.IsInProcess)
                    {
                        StartProcessAlert(AlertManager.AlertTypes.DetectionSafemodeRequired, data);
                    }
                }
                else if (protectionEvent == ProtectionManager.ProtectionEvents.RebootRequired)
                {
                    if (!Program.ofrmMain.processAlertWrapper.IsInProcess && !Program.ofrmMain.choicesAlertWrapper.IsInProcess && !Program.ofrmMain.detectionHandledAlertWrapper.IsInProcess)
                    {
                        StartProcessAlert(AlertManager.AlertTypes.DetectionRebootRequired, data);
                    }
                }
                else if (protectionEvent == ProtectionManager.ProtectionEvents.UACApplied)
                {
                    ProtectionManager_ProtectionEvent_UACApplied();
                }
                else if (protectionEvent == ProtectionManager.ProtectionEvents.PromptUncheckyPopUp)
                {
                    // Only the process alert wrapper is checked here, together with the notify
                    // check. If data is null or empty, the alert falls back to a translated
                    // placeholder text.
                    if (!Program.ofrmMain.processAlertWrapper.IsInProcess && Program.shouldNotifyUnchecky())
                    {
                        StartProcessAlert(AlertManager.AlertTypes.Unchecky, (data != null) && (data.ToString().Length > 0) ? data.ToString() : LanguageManager.TranslateString("C_NoFilePath", "(no path or application information available)"));
                        HistoryManager.AddHistory(new HistoryManager.HistoryObject(HistoryManager.HistoryObject.HistoryTypes.ProtectionEvent_UncheckyNotification, data.ToString(), "", ""));
                    }
                }
                else if ((protectionEvent == ProtectionManager.ProtectionEvents.CountMaxRemovalTrial)
                    && (!Program.ofrmMain.processAlertWrapper.IsInProcess)
                    && (!Program.ofrmMain.choicesAlertWrapper.IsInProcess))
                {
                    //do nothing
                }
				else if (protectionEvent == ProtectionManager.ProtectionEvents.SuspiciousFile)
                {
                    // eventName keeps this success name unless the failure path below replaces it.
                    // The queued event log further down uses whichever value results, even when
                    // the guard fails.
                    string eventName = "Process_ExecutionSuspiciousFile";
                    // All of these must hold before any cleanup runs. The registry flag must read
                    // exactly "1"; a missing value disables the branch. No process or choices alert
                    // may be open. The machine must be online. The short-circuit order means data
                    // is checked for null only after those calls, and it is dereferenced again at the EventLog insert below.
                    if ((RegistryUtils.GetRegistryValue(Registry.LocalMachine, "SOFTWARE\\taldevel-rsUI", "scanCountExecutedSuspiciousFiles@string")?.ToString() == "1")
							&& (!Program.ofrmMain.processAlertWrapper.IsInProcess)
							&& (!Program.ofrmMain.choicesAlertWrapper.IsInProcess)
							&& (NetUtils.isOnline())
							&& (data != null)
							&& (data.ToString().Length > 0)
						   )
                    {
                        FileObject fo = new FileObject(data.ToString());
                        bool isDetected = false;
                        string failureReasons = "";
                        // The checks run in order and the first match marks the item as handled.
                        // The order is: the file exists; ParseTarget succeeds, with an empty
                        // reason becoming "NotDownloaded"; the service execution is not ignored
                        // ("ServiceDeleted"); or the active job has credentials
                        // ("ScheduledTaken").
                        if (System.IO.File.Exists(fo.FilePath))
                        {
                            isDetected = true;
                        }
                        else if (ShellUtils.ParseTarget(fo.FilePath, out failureReasons))
                        {
                            isDetected = true;
                            failureReasons = (failureReasons.Length > 0) ? failureReasons : "NotDownloaded";
                        }
                        else if (!JobUtils.shouldIgnoreServiceExecution(data.ToString()))
                        {
                            isDetected = true;
                            failureReasons = "ServiceDeleted";
                        }
                        else if (JobUtils.getActiveJobPropertyValue(JobUtils.getActiveJobFilePath(data.ToString()), JobUtils.JobProperty.Job_Credentials).Length > 0)
                        {
                            isDetected = true;
                            failureReasons = "ScheduledTaken";
                        }
						// When no check matched, every process running from this path is
						// terminated. An exception from the lookup or from one termination is
						// logged and skips the remaining PIDs, but the rest of the handler still
						// runs.
						if (!isDetected)//try to terminate if it is.
						{
							try
							{
							    List<int> pids = ProcessesUtils.getPIDsFromFilePath(data.ToString());
							    if ((pids != null) && (pids.Count > 0))
							    {
                                    foreach (int i in pids)
                                    {
                                        terminateProcess(i);
							       }
								}
							}
							catch (Exception exception)
							{
								LogManager.logError("Program::ProtectionManager_DetectionEvent", "Terminating Process_ExecutionSuspiciousFile", data.ToString(), "pids variable", exception);
							}
						}//terminate process.
						// The unhandled case records the path for remediation, switches eventName
						// to the failed name, opens the alert and writes history with the path and
						// SHA1.
						if (!isDetected)
						{
                            if (Manager.DebugMode)
                            {
                                LogManager.logDebugEvent("Program::ProtectionManager_DetectionEvent", String.Concat(new string[]
							   {
								  "ReportIncomplete for ",
								  data.ToString(),
								  ", because !isDetected."
							   }));
						   }
						   RemediationManager.AddDetectedFilePath(data.ToString());
                           eventName = "Process_ExecutionSuspiciousFileFailed";
                           StartProcessAlert(AlertManager.AlertTypes.SuspiciousFileUnhandled, data);
                           HistoryManager.AddHistory(new HistoryManager.HistoryObject(HistoryManager.HistoryObject.HistoryTypes.ProtectionEvent_SuspiciousFileUnhandled, data.ToString(), string.Concat(new string[]
							  {
								 fo.FilePath,
								 " (SHA1: ",
								 fo.SHA1,
								 ")"
							  }), ""));
						}
						else
						{
							if (Manager.DebugMode)
							{
								LogManager.logDebugEvent("Program::ProtectionManager_DetectionEvent", String.Concat(new string[]
								{
									"RecordStashEvent for ",
									eventName,
									", ",
									data.ToString(),
									", because isDetected."
								}));
						   }
                           // Delete errors are swallowed so that the prefetch cleanup and the
                           // reported-time update still run.
                           try { System.IO.File.Delete(data.ToString()); } catch { }
                           deletePrefetch(data.ToString(), 720);
                           updateReportedTime(data.ToString(), 43000);
						}
					}
                    // This queued event log is written for every SuspiciousFile event, whether or
                    // not the guard above passed. Spaces in the OS version string are replaced
                    // with '+'.
                    rsUtils.EventLogManager.addQueuedEventLog(new rsUtils.EventLogManager.EventLog(AlertManager.AlertTypes.SuspiciousFile.ToString(), System.Net.WebUtility.UrlEncode(data.ToString()), data.ToString(), eventName, "", 0, 0, 0, 0, 0, 0, 0, Environment.OSVersion.VersionString.Replace(" ", "+"), Environment.OSVersion.Version.ToString()));
				}
                else if (protectionEvent == ProtectionManager.ProtectionEvents.ScheduledTask)
                {
					// The expected layout is pid|exePath|type|risk|command. Fewer than five fields
					// throws when indexing, which skips the event log and the final refresh and
					// goes to the catch block.
					string[] arr = data.ToString().Split(new char[]
					{
						'|'
					});
					int processID = 0;
					// TryParse leaves processID at 0 when the first field is not a number.
					int.TryParse(arr[0], out processID);
					string exePath = arr[1];
					// ConvertProtectionEvent's result is cast through int into the target enum, so
					// the same converter serves both the hijack type and the risk.
					ProtectionManager.DetectedProcessHijackedTypes processType = (ProtectionManager.DetectedProcessHijackedTypes)(int)ProtectionManager.ConvertProtectionEvent(arr[2]);
					ScanObject.Risks risk = (ScanObject.Risks)(int)ProtectionManager.ConvertProtectionEvent(arr[3]);
					string command = arr[4];
                    // The four risk columns form a one-hot flag. For example, risk 3 gives
                    // 0,1,0,0, risk 4 gives 1,0,0,0, and any other value gives all zeros.
                    rsUtils.EventLogManager.addQueuedEventLog(new rsUtils.EventLogManager.EventLog("UnblockAppScheduledTask", command, exePath, processType.ToString(), System.Net.WebUtility.UrlEncode(exePath), 0, 0,
															   ((int)risk == 4) ? 1 : 0,
															   ((int)risk == 3) ? 1 : 0,
															   ((int)risk == 2) ? 1 : 0,
															   ((int)risk == 1) ? 1 : 0,
															   0,
															   Environment.OSVersion.VersionString.Replace(" ", "+"),
															   Environment.OSVersion.Version.ToString()
														    ));
				}
                else if (protectionEvent == ProtectionManager.ProtectionEvents.Service)
                {
					// This uses the same five-field layout as the scheduled-task branch, except
					// the second field is a command line that serves as both the name and the
					// URL-encoded key.
					string[] arr = data.ToString().Split(new char[]
					{
						'|'
					});
					int processID = 0;
					int.TryParse(arr[0], out processID);
					string cmd = arr[1];
					ProtectionManager.DetectedProcessHijackedTypes processType = (ProtectionManager.DetectedProcessHijackedTypes)(int)ProtectionManager.ConvertProtectionEvent(arr[2]);
					ScanObject.Risks risk = (ScanObject.Risks)(int)ProtectionManager.ConvertProtectionEvent(arr[3]);
					string command = arr[4];
                    rsUtils.EventLogManager.addQueuedEventLog(new rsUtils.EventLogManager.EventLog("UnblockAppService", command, cmd, processType.ToString(), System.Net.WebUtility.UrlEncode(cmd), 0, 0,
                                                               ((int)risk == 4) ? 1 : 0,
                                                               ((int)risk == 3) ? 1 : 0,
                                                               ((int)risk == 2) ? 1 : 0,
                                                               ((int)risk == 1) ? 1 : 0,
                                                               0,
                                                               Environment.OSVersion.VersionString.Replace(" ", "+"),
                                                               Environment.OSVersion.Version.ToString()
                                                            ));
				}
                else if (protectionEvent == ProtectionManager.ProtectionEvents.ServiceFailureLog)
                {
					// The expected layout is pid|serviceName|cmd|risk|value. The fifth field goes
					// to the registry monitor setup instead of the log.
					string[] arr = data.ToString().Split(new char[]
					{
						'|'
					});
					int processID = 0;
					int.TryParse(arr[0], out processID);
					string serviceName = arr[1];
					string cmd = arr[2];
					ScanObject.Risks risk = (ScanObject.Risks)(int)ProtectionManager.ConvertProtectionEvent(arr[3]);
					// This uses the same registry value name that gates the SuspiciousFile branch
					// above, tying service failure handling to that flag.
					Program.setupRegistryMonitorSvc(arr[4], "scanCountExecutedSuspiciousFiles@string");
                    rsUtils.EventLogManager.addQueuedEventLog(new rsUtils.EventLogManager.EventLog("UnblockAppServiceFailureLog", cmd, serviceName, "", System.Net.WebUtility.UrlEncode(serviceName), 0, 0,
                       ((int)risk == 4) ? 1 : 0,
                       ((int)risk == 3) ? 1 : 0,
                       ((int)risk == 2) ? 1 : 0,
                       ((int)risk == 1) ? 1 : 0,
                                0,
                                Environment.OSVersion.VersionString.Replace(" ", "+"),
                                Environment.OSVersion.Version.ToString()
                            ));
                }
                // The refresh runs after every event type, including types that match no branch,
                // but not when an exception was thrown.
                RefreshForDetectionEvent();
            }
            catch (Exception exception1)
            {
                // Convert.ToString returns an empty string for null data, so writing this error
                // entry cannot itself fail on a null payload.
                LogManager.logError("Program::ProtectionManager_DetectionEvent", "Handling an event for ProtectionManager.DetectionEvent", String.Concat(new string[]
				{
					"ProtectionManager_DetectionEvent(",
					protectionEvent.ToString(),
					", ",
					Convert.ToString(data),
					", ",
					isExecute.ToString(),
					")"
				}), "", exception1);
            }
        }

        /// <summary>
        /// Null data is ignored. Any non-null data must be a FileObject, or the cast throws and the
        /// exception is logged. The sender is not used.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ScanManager_SuspiciousFileEvent(object sender, object data)
        {
            try
            {
                if (data == null)
                {
                    return;
                }
                // The file is unblocked only when UpdateURLHash returns true. Otherwise it is left
                // as it is and nothing is logged.
                if (ProtectionManager.UpdateURLHash((FileObject)data, false))
                {
                    ProtectionManager.UnblockFile((FileObject)data, false, false);
                    if (Manager.DebugMode)
                    {
                        LogManager.logDebugEvent("Program::ProtectionManager_SuspiciousFileEvent", String.Concat(new string[]
						{
							"FileUntrust(",
							((FileObject)data).FilePath,
							"), so FileUnblocked."
						}));
                    }
                }
            }
            catch (Exception exception)
            {
                LogManager.logError("Program::ProtectionManager_SuspiciousFileEvent", "Handling an event for ProtectionManager.SuspiciousFileEvent", "untrustFile(data)", "(suspiciousFile event)", exception);
            }
        }

    }
}
