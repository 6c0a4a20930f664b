/*
 * Queues scan detections for quarantine and works through them on a thread-pool worker, keeping
 * the main window's progress display and restart flags up to date. quarantineQueueAddRange either
 * appends to the shared static list and starts startQuarantineQueue, or only raises the progress
 * total when a run is already active. With doQueue false it instead quarantines the items directly
 * in the background, with no progress display. startQuarantineQueue repeatedly copies the list and
 * hands each copy to ProcessCollectionOfQuarantineObjects, which quarantines the items, drops them
 * from the queue by path and records reboot needs. Two engine event handlers, subscribed only
 * while a run is active, update the counters, alerts and history.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Reason.rsEngine;
using static Reason.rsEngine.ScanManager;
using Reason.rsEngine.Utilities;
using Reason.rsUtils;
using Quarantine = Reason.rsEngine.ScanManager.Quarantine;

namespace Reason.rsUI.Managers;

internal class QuarantineQueueManager
{
	/// <summary>
	/// Pending detections, appended by quarantineQueueAddRange and emptied path by path through
	/// quarantineQueueRemove after each batch is processed.
	/// </summary>
	internal static List<ScanDetectionObject> quarantineQueue;

	private static bool _IsQuarantining;

	/// <summary>
	/// Guards only _IsQuarantining; the other static fields are read and written without it.
	/// </summary>
	private static readonly object _IsQuarantiningLock;

	/// <summary>
	/// Completions reported during the current run; reset to 0 at start, then kept between 1 and
	/// QuarantiningCountTotal whenever it is raised.
	/// </summary>
	private static int QuarantiningCountRemoved;

	/// <summary>
	/// Progress total: the queue size when a run starts, plus any items added while that run is
	/// active.
	/// </summary>
	private static int QuarantiningCountTotal;

	/// <summary>
	/// Set by ProcessCollectionOfQuarantineObjects when the engine reports a reboot or safe mode;
	/// chooses the restart prompt at the end of the run.
	/// </summary>
	private static bool quarantineQueuedRebootRequired;

	/// <summary>
	/// Checked before quarantineQueuedRebootRequired, so a safe-mode restart takes precedence over
	/// a plain reboot.
	/// </summary>
	private static bool quarantineQueuedSafeModeRebootRequired;

	/// <summary>
	/// Taken from the most recent queued add, so the last caller decides whether the
	/// post-protection alert is raised.
	/// </summary>
	private static bool IsQuarantiningProtection;

	internal static bool IsQuarantining
	{
		get
		{
			lock (_IsQuarantiningLock)
			{
				return _IsQuarantining;
			}
		}
		set
		{
			lock (_IsQuarantiningLock)
			{
				_IsQuarantining = value;
			}
		}
	}

	/// <summary>
	/// The cast happens inside the try, so an object of the wrong type is logged rather than
	/// thrown.
	/// </summary>
	internal static void quarantineQueueAdd(object obj, bool doQueue, bool isProtection)
	{
		try
		{
			quarantineQueueAddRange(new List<ScanDetectionObject> { (ScanDetectionObject)obj }, doQueue, isProtection);
		}
		catch (Exception arg)
		{
			LogManager.logError("rsUI", "rsUI.Utilities.QuarantineQueueManager", "quarantineQueueManager", "Exception", arg);
		}
	}

	internal static void quarantineQueueAddRange(List<ScanDetectionObject> scanDetectionObjects, bool doQueue, bool isProtection)
	{
		try
		{
			// Null or empty input returns early, so no worker is started.
			if (scanDetectionObjects == null || scanDetectionObjects.Count == 0)
			{
				return;
			}
			if (doQueue)
			{
				IsQuarantiningProtection = isProtection;
				quarantineQueue.AddRange(scanDetectionObjects);
				if (quarantineQueue.Count > 0)
				{
					// An active run picks up new items on its next copy of the queue, so only the
					// counters change. Example: total 5, removed 0, 3 added: total becomes 8,
					// removed is clamped to 1, and the display shows 8 and 1.
					if (IsQuarantining)
					{
						QuarantiningCountTotal += scanDetectionObjects.Count;
						QuarantiningCountRemoved = Math.Max(1, QuarantiningCountRemoved);
						if (QuarantiningCountRemoved > QuarantiningCountTotal)
						{
							QuarantiningCountRemoved = QuarantiningCountTotal;
						}
						Program.ofrmMain.setQuarantining(LanguageManager.getString("rsUI", "common_dlg_quarantine_quarantining"), QuarantiningCountTotal, QuarantiningCountRemoved);
					}
					else
					{
						// The run is started on the thread pool, so the caller returns at once.
						ThreadPool.QueueUserWorkItem(delegate
						{
							try
							{
								startQuarantineQueue();
							}
							catch (Exception arg2)
							{
								LogManager.logError("rsUI", "rsUI.Utilities.QuarantineQueueManager", "quarantineQueueManager", "Exception", arg2);
							}
						});
					}
				}
			}
			else
			{
				// Direct path: each object is quarantined in the background, and none of this
				// class's counters, handlers or reboot flags are touched.
				ThreadPool.QueueUserWorkItem(delegate
				{
					try
					{
						foreach (ScanDetectionObject scanDetectionObject in scanDetectionObjects)
						{
							Quarantine.quarantineObject(scanDetectionObject, false);
						}
					}
					catch (Exception arg2)
					{
						LogManager.logError("rsUI", "rsUI.Utilities.QuarantineQueueManager", "quarantineQueueManager", "Exception", arg2);
					}
				});
			}
		}
		catch (Exception arg)
		{
			LogManager.logError("rsUI", "rsUI.Utilities.QuarantineQueueManager", "quarantineQueueManager", "Exception", arg);
		}
	}

	internal static void quarantineQueueRemove(object obj)
	{
		// The cast is outside the try, so a wrong type throws to the caller instead of being
		// logged.
		ScanDetectionObject scanDetectionObject = (ScanDetectionObject)obj;
		try
		{
			// Every entry whose path matches, ignoring case, is removed, so duplicate entries for
			// one path leave together.
			quarantineQueue.RemoveAll((ScanDetectionObject s) => s.DetectionObjectPath.Equals(scanDetectionObject.DetectionObjectPath, StringComparison.OrdinalIgnoreCase));
		}
		catch (Exception arg)
		{
			LogManager.logError("rsUI", "rsUI.Utilities.QuarantineQueueManager", "quarantineQueueRemove", "Exception", arg);
		}
	}

	internal static void startQuarantineQueue()
	{
		try
		{
			if (quarantineQueue == null)
			{
				return;
			}
			if (quarantineQueue.Count == 0)
			{
				return;
			}
			if (Program.ShutdownMode())
			{
				return;
			}
			if (Program.ofrmMain.IsQuarantingFeatureActive)
			{
				return;
			}
			// Counters are reset here, so progress always starts from the queue size at the moment
			// the run begins.
			QuarantiningCountTotal = quarantineQueue.Count;
			QuarantiningCountRemoved = 0;
			Program.ofrmMain.ShowQuarantining(LanguageManager.getString("rsUI", "common_dlg_quarantine_quarantining"), QuarantiningCountTotal);
			if (quarantineQueue.Count > 0)
			{
				Program.ofrmMain.setQuarantining(LanguageManager.getString("rsUI", "common_dlg_quarantine_quarantining"), 1, QuarantiningCountTotal);
			}
			do
			{
				// The busy flags are set again on each outer pass.
				Program.setQuarantineActive(true);
				Program.IsWorking = true;
				IsQuarantining = true;
				// The handlers are subscribed only for the batch loop, so engine events raised
				// outside a run do not move these counters.
				Quarantine.QuarantineDetailEvent += quarantineDetailEventHandler;
				Quarantine.QuarantineObjectCompleteEvent += quarantineObjectsCompleteHandler;
				do
				{
					// A copy is taken so the engine works on a fixed list while other threads may
					// keep appending; items added meanwhile stay queued and are handled by the
					// loop condition.
					List<ScanDetectionObject> list = new List<ScanDetectionObject>();
					for (int num = 0; num < quarantineQueue.Count; num++)
					{
						list.Add(quarantineQueue[num]);
					}
					ProcessCollectionOfQuarantineObjects(list);
				}
				while (quarantineQueue.Count > 0);
				Quarantine.QuarantineDetailEvent -= quarantineDetailEventHandler;
				Quarantine.QuarantineObjectCompleteEvent -= quarantineObjectsCompleteHandler;
				// Safe mode also enables safe boot through SystemUtils; otherwise a plain restart
				// flag is set.
				if (quarantineQueuedSafeModeRebootRequired)
				{
					Program.setSafeModeRestartRequired(true);
					SystemUtils.enabledSafeMode();
				}
				else if (quarantineQueuedRebootRequired)
				{
					Program.setRestartRequired(true);
				}
				Program.setRefreshRequired(false);
			}
			while (quarantineQueue.Count > 0);
			// The detail handler is called directly to show the rebooting text; a null object
			// makes its label "N/A".
			quarantineDetailEventHandler(Quarantine.QuarantineDetails.Rebooting, null, "");
			Program.setQuarantineActive(false);
			Program.IsWorking = false;
			IsQuarantining = false;
			// The alert is raised only for protection runs with no restart pending and quiet mode
			// off; it carries the total, including late additions.
			if (IsQuarantiningProtection && !quarantineQueuedSafeModeRebootRequired && !quarantineQueuedRebootRequired && !Program.QuiteMode)
			{
				AlertManager.AddAlert(AlertManager.AlertTypes.PostProtectionScan, QuarantiningCountTotal);
			}
			Program.ofrmMain.refreshStatus();
			if (quarantineQueuedSafeModeRebootRequired)
			{
				Program.showMessageBox(Program.ofrmMain, LanguageManager.getString("rsUI", "common_dlg_restart_needed") + Environment.NewLine + LanguageManager.getString("rsUI", ""), LanguageManager.getString("rsUI", "common_dlg_restart_quarantined"), MessageBoxButtons.OK, MessageBoxDefaultButton.Button1, MessageBoxIcon.Hand, false, 250);
				Program.setSafeModeRestartRequired(true);
			}
			else if (quarantineQueuedRebootRequired)
			{
				Program.ofrmMain.ShowMessage(LanguageManager.getString("rsUI", "common_dlg_restart_quarantined"), LanguageManager.getString("rsUI", "common_dlg_restart_quarantined_api_message"), MessageBoxButtons.OK, MessageBoxDefaultButton.Button1, MessageBoxIcon.Asterisk, false);
				Program.setRestartRequired(true);
			}
		}
		catch (Exception arg)
		{
			// On failure the three busy flags are cleared, so a later add can start a new run.
			LogManager.logError("rsUI", "rsUI.Utilities.QuarantineQueueManager", "startQuarantineQueue", "Exception", arg);
			Program.setQuarantineActive(false);
			Program.IsWorking = false;
			IsQuarantining = false;
		}
	}

	private static void ProcessCollectionOfQuarantineObjects(List<ScanDetectionObject> objects)
	{
		try
		{
			if (objects == null)
			{
				return;
			}
			if (objects.Count == 0)
			{
				return;
			}
			try
			{
				// Logs a queued event with counts per risk. A single object is labelled
				// "cloudscan" and more are "normalscan". Example: 2 Hostile and 1 Unsafe give
				// "normalscan" with hostile 2 and unsafe 1.
				EventLogManager.addQueuedEventLog(new EventLogManager.EventLog("quarantine", "", "", "", (objects.Count == 1) ? "cloudscan" : "normalscan", 0, 0, objects.Where((ScanDetectionObject object_0) => object_0.Risk == ScanObject.Risks.AntiPhishing).Count(), objects.Where((ScanDetectionObject object_0) => object_0.Risk == ScanObject.Risks.Hostile).Count(), objects.Where((ScanDetectionObject object_0) => object_0.Risk == ScanObject.Risks.Unsafe).Count(), objects.Where((ScanDetectionObject object_0) => object_0.Risk == ScanObject.Risks.PuaList).Count(), 0, Program.CurrentVersion, ConfigurationManager.FeaturesActive));
			}
			catch (Exception arg)
			{
				LogManager.logError("rsUI", "rsUI.Utilities.QuarantineQueueManager", "ProcessCollectionOfQuarantineObjects", "Exception", arg);
			}
			Quarantine.QuarantineResults quarantineResults = Quarantine.quarantineObjects(objects, false);
			try
			{
				// Items are removed by path whatever the result, so a failed item is not retried
				// by the loop in startQuarantineQueue.
				objects.ForEach(delegate(ScanDetectionObject quarantinedObject)
				{
					quarantineQueueRemove(quarantinedObject);
				});
			}
			catch (Exception arg2)
			{
				LogManager.logError("rsUI", "rsUI.Utilities.QuarantineQueueManager", "ProcessCollectionOfQuarantineObjects", "Exception", arg2);
			}
			// Both outcomes set quarantineQueuedRebootRequired; safe mode additionally sets the
			// program's safe-mode restart flag.
			if (quarantineResults.SafeModeRequired)
			{
				quarantineQueuedRebootRequired = true;
				Program.setSafeModeRestartRequired(true);
			}
			else if (quarantineResults.RebootRequired)
			{
				quarantineQueuedRebootRequired = true;
				Program.setRestartRequired(true);
			}
			try
			{
				// The second log entry differs from the first only in its fourth argument,
				// "quarantine".
				EventLogManager.addQueuedEventLog(new EventLogManager.EventLog("quarantine", "", "", "quarantine", (objects.Count == 1) ? "cloudscan" : "normalscan", 0, 0, objects.Where((ScanDetectionObject object_0) => object_0.Risk == ScanObject.Risks.AntiPhishing).Count(), objects.Where((ScanDetectionObject object_0) => object_0.Risk == ScanObject.Risks.Hostile).Count(), objects.Where((ScanDetectionObject object_0) => object_0.Risk == ScanObject.Risks.Unsafe).Count(), objects.Where((ScanDetectionObject object_0) => object_0.Risk == ScanObject.Risks.PuaList).Count(), 0, Program.CurrentVersion, ConfigurationManager.FeaturesActive));
			}
			catch (Exception arg3)
			{
				LogManager.logError("rsUI", "rsUI.Utilities.QuarantineQueueManager", "ProcessCollectionOfQuarantineObjects", "Exception", arg3);
			}
		}
		catch (InvalidOperationException)
		{
		}
		catch (Exception arg4)
		{
			// InvalidOperationException is caught above and dropped without logging; all other
			// exceptions are logged here.
			LogManager.logError("rsUI", "rsUI.Utilities.QuarantineQueueManager", "startQuarantineQueue", "Exception", arg4);
		}
	}

	private static void quarantineDetailEventHandler(Quarantine.QuarantineDetails quarantineDetail, object detectionObject, object responsePayload)
	{
		try
		{
			// The label is the detection name, or "N/A" when the object is null or its name is
			// empty.
			string text = (detectionObject != null && ((ScanDetectionObject)detectionObject).DetectionName.Length > 0) ? ((ScanDetectionObject)detectionObject).DetectionName : "N/A";
			switch (quarantineDetail)
			{
			case Quarantine.QuarantineDetails.Complete:
				// "%1!s!" in the localized template is replaced by the label. Math.Max keeps the
				// shown count at least 1, so removed 0 displays as 1.
				Program.ofrmMain.setQuarantining(LanguageManager.getString("rsUI", "common_dlg_quarantine_details_complete").Replace("%1!s!", text), QuarantiningCountTotal, Math.Max(1, QuarantiningCountRemoved));
				break;
			case Quarantine.QuarantineDetails.Error:
				Program.ofrmMain.setQuarantining(LanguageManager.getString("rsUI", "common_dlg_quarantine_details_error").Replace("%1!s!", text), QuarantiningCountTotal, Math.Max(1, QuarantiningCountRemoved));
				break;
			case Quarantine.QuarantineDetails.Removing:
				Program.ofrmMain.setQuarantining(LanguageManager.getString("rsUI", "common_dlg_quarantine_details_removing").Replace("%1!s!", text), QuarantiningCountTotal, Math.Max(1, QuarantiningCountRemoved));
				break;
			case Quarantine.QuarantineDetails.Partial:
				Program.ofrmMain.setQuarantining(LanguageManager.getString("rsUI", "common_dlg_quarantine_details_partial").Replace("%1!s!", text), QuarantiningCountTotal, Math.Max(1, QuarantiningCountRemoved));
				break;
			case Quarantine.QuarantineDetails.Rebooting:
				Program.ofrmMain.setQuarantining(LanguageManager.getString("rsUI", "common_dlg_quarantine_details_rebooting"), QuarantiningCountTotal, Math.Max(1, QuarantiningCountRemoved));
				break;
			default:
				// Other details only refresh the generic text, and only when the payload string is
				// non-empty.
				if (((string)responsePayload).Length > 0)
				{
					Program.ofrmMain.setQuarantining(LanguageManager.getString("rsUI", "common_dlg_quarantine_quarantining"), QuarantiningCountTotal, Math.Max(1, QuarantiningCountRemoved));
				}
				break;
			}
		}
		catch (Exception arg)
		{
			LogManager.logError("rsUI", "Reason.rsUI.Utilities.OQuarantineQueueManager", "eventQuarantineDetailHandler", "Exception", arg);
		}
	}

	private static void quarantineObjectsCompleteHandler(object detectionObject, object message, bool rebootRequired, bool isSafeModeRequired)
	{
		// The cast is outside the try; a null object still reaches the null check and returns.
		ScanDetectionObject scanDetectionObject = (ScanDetectionObject)detectionObject;
		try
		{
			if (scanDetectionObject == null)
			{
				return;
			}
			// Alerts for the path are closed only when no restart is needed and the message is
			// non-empty.
			if (isSafeModeRequired)
			{
				Program.setSafeModeRestartRequired(true);
			}
			else if (rebootRequired)
			{
				Program.setRestartRequired(true);
			}
			else if (((string)message).Length > 0)
			{
				try
				{
					// Invoke runs each removal on the main form's thread, because this handler can
					// be called from the worker; any failure is ignored.
					Program.ofrmMain.Invoke((MethodInvoker)delegate
					{
						AlertManager.CloseByKey(scanDetectionObject.DetectionObjectPath, "");
					});
					Program.ofrmMain.Invoke((MethodInvoker)delegate
					{
						AlertManagerRTP.RemoveActiveAlert(scanDetectionObject.DetectionObjectPath, true, true);
					});
				}
				catch
				{
				}
			}
			// Every completion adds a removal history entry, with the object type written as its
			// integer value.
			HistoryManager.AddHistory(new HistoryManager.HistoryObject(HistoryManager.HistoryObject.HistoryTypes.Removal_ScanDetectionObject, ((int)scanDetectionObject.ObjectType).ToString(), scanDetectionObject.DetectionObjectPath, (string)message));
			// The count is clamped to the range 1 to total. Example: with total 3, a fourth
			// completion still leaves it at 3.
			QuarantiningCountRemoved++;
			QuarantiningCountRemoved = Math.Max(1, QuarantiningCountRemoved);
			if (QuarantiningCountRemoved > QuarantiningCountTotal)
			{
				QuarantiningCountRemoved = QuarantiningCountTotal;
			}
			Program.ofrmMain.setQuarantining("", QuarantiningCountTotal, QuarantiningCountRemoved);
		}
		catch (Exception arg)
		{
			LogManager.logError("rsUI", "rsUI.Utilities.QuarantineQueueManager", "quarantineObjectsCompleteHandler", "Exception", arg);
		}
	}

	/// <summary>
	/// Sets the initial state: the lock object, an empty queue, zero counters and all flags false.
	/// </summary>
	static QuarantineQueueManager()
	{
		_IsQuarantining = false;
		_IsQuarantiningLock = new object();
		quarantineQueue = new List<ScanDetectionObject>();
		QuarantiningCountRemoved = 0;
		QuarantiningCountTotal = 0;
		quarantineQueuedRebootRequired = false;
		quarantineQueuedSafeModeRebootRequired = false;
		IsQuarantiningProtection = false;
	}
}
