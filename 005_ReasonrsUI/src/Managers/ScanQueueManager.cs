/*
 * Watches a per-user registry key and turns each value name written under it into a scan request.
 * SetupScanQueue starts a registry monitor and ReinstateScanQueue stops and disposes it, with
 * IsRunning keeping each from acting twice in a row. Each change event runs CheckScanQueue, which
 * reads and deletes every value under the key, skips names marked handled within the last 20
 * seconds, and passes the rest, lowercased, to Program.HandleScanQueue once the program is neither
 * shutting down nor busy. MarkScanQueueHandled and ClearScanQueueHandled maintain the shared
 * handled-names table that IsHandledScanQueue reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Microsoft.Win32;
using Reason.rsEngine;
using Reason.rsEngine.Utilities;

namespace Reason.rsUI.Managers {
  class ScanQueueManager {
    internal enum ScanTypes { None, AutoScan, DeepScan }
    private static RegistryUtils.RegistryMonitor monitorRegistry;
    /// <summary>
    /// Key under HKEY_CURRENT_USER whose value names are queued process names; each value's data is
    /// read as a tick count in string form.
    /// </summary>
    internal static string REGISTRYSCANQUEUE = @"SOFTWARE\Reason\QueUpdate";

  private   static  readonly object _CheckingScanQueueLock = new object() ;
    private static bool _CheckingScanQueue;
  internal    static bool CheckingScanQueue
    {
      get
      {
        lock (_CheckingScanQueueLock) {
          return _CheckingScanQueue;
        } // end lock
      }
      set
      {
        lock (_CheckingScanQueueLock) {
          _CheckingScanQueue = value;
        } // end lock
      } // end set
    }

  private   static  readonly object _IsRunningLock = new object() ;
    private static bool _IsRunning = false;
  internal    static bool IsRunning
    {
      get
      {
        lock (_IsRunningLock) {
          return _IsRunning;
        } // end lock
      }
      set
      {
        lock (_IsRunningLock) {
          _IsRunning = value;
        } // end lock
      } // end set
    }

    /// <summary>
    /// Acts only while IsRunning is set. The handler is detached before Dispose, so no further
    /// change events reach CheckScanQueue. IsRunning is cleared even when no monitor exists, so a
    /// later SetupScanQueue builds a fresh one.
    /// </summary>
    internal static void ReinstateScanQueue() {
      try {
        if (IsRunning) {
          if (monitorRegistry != null) {
            monitorRegistry.stop();
            monitorRegistry.RegChanged -= MonitorRegistry_RegChanged;
            monitorRegistry.Dispose();
          } // end if

          IsRunning = false;

          if (Manager.DebugMode) LogManager.logDebugEvent(Common.LogSwitchName, "Reinstated Scan Queue");
        } // end if
      }
      catch (Exception ex) {
        LogManager.logError(Common.LogSwitchName, Common.ExceptionEncountered, "ReinstateScanQueue", Common.AdditionalInformation, ex);
      } // end try-catch
    } // end ReinstateScanQueue

    internal static void SetupScanQueue() {
      try {
        if (!IsRunning) {
          // REG_NOTIFY_CHANGE_LAST_SET raises the event when a value under the key is written. The
          // handler is attached before start, so a change made right after starting still reaches
          // it.
          monitorRegistry = new RegistryUtils.RegistryMonitor(RegistryHive.CurrentUser, REGISTRYSCANQUEUE, RegistryUtils.RegistryMonitor.RegChangeNotifyFilters.REG_NOTIFY_CHANGE_LAST_SET);
          monitorRegistry.RegChanged += MonitorRegistry_RegChanged;
          monitorRegistry.start();
          IsRunning = true;

          if (Manager.DebugMode) LogManager.logDebugEvent(Common.LogSwitchName, "Initialised Scan Queue");
        } // end if
      }
      catch (Exception ex) {
        LogManager.logError(Common.LogSwitchName, Common.ExceptionEncountered, "SetupScanQueue", Common.AdditionalInformation, ex);
      } // end try-catch
    } // end SetupScanQueue

    /// <summary>
    /// Exceptions are logged here so they do not propagate into the monitor that raised the event.
    /// </summary>
    private static void MonitorRegistry_RegChanged(object sender, RegistryUtils.RegistryMonitor.RegChangedEventArgs e) {
      try {
        CheckScanQueue();
      }
      catch (Exception ex) {
        LogManager.logError(Common.LogSwitchName, Common.ExceptionEncountered, "MonitorRegistry_RegChanged", Common.AdditionalInformation, ex);
      } // end try-catch
    } // end MonitorRegistry_RegChanged

    private readonly static object _IsCheckingLock = new object();
    private static bool _IsChecking = false;
    internal static bool IsChecking {
      get {
        lock (_IsCheckingLock) {
          return _IsChecking;
        } // end lock
      }
      set {
        lock (_IsCheckingLock) {
          _IsChecking = value;
        } // end lock
      } // end set
    }

    internal static void CheckScanQueue() {
      Dictionary<string, long> ScanQueueItems;

      try {
        // A change event that arrives while a pass is running returns at once instead of starting
        // a second pass.
        if (IsChecking) return;

        if (Manager.DebugMode) LogManager.logDebugEvent(Common.LogSwitchName, "Checking Scan Queue");

        IsChecking = true;

        // Outside the service, the key is enumerated only after a 2.5-second pause, so values
        // written during the pause are collected in the same pass.
        if (!Program.RunningInService()) {
          Thread.Sleep(2500);
        } // end if

        ScanQueueItems = new Dictionary<string, long>();
        string[] lst = (string[])Reason.rsEngine.Utilities.RegistryUtils.EnumRegistryValueNames(Microsoft.Win32.Registry.CurrentUser, REGISTRYSCANQUEUE);

        if (lst != null && lst.Length > 0) {
          string processName = null;
          long initiateDateTicks = 0;

          for (int i = 0; i < lst.Length; i++) {
            processName = lst[i];

            // Names of four characters or fewer, names handled within the last 20 seconds and
            // case-insensitive duplicates are skipped. For example, with "App.exe" and "app.exe"
            // both present, only "app.exe" is queued once.
            if (!string.IsNullOrEmpty(processName) && processName.Length > 4 && (IsHandledScanQueue(processName) == false) && !ScanQueueItems.ContainsKey(processName.ToLower())) {
              // A missing or unparsable value leaves 0, which is replaced by the current time. The
              // ticks are collected, but only the keys are passed on.
              long.TryParse((string)Reason.rsEngine.Utilities.RegistryUtils.GetRegistryValue(Microsoft.Win32.Registry.CurrentUser, REGISTRYSCANQUEUE, processName), out initiateDateTicks);

              if (initiateDateTicks == 0) {
                initiateDateTicks = DateTime.Now.Ticks;
              }

              ScanQueueItems.Add(processName.ToLower(), initiateDateTicks);
            } // end if

            // Runs for every enumerated name, including skipped ones, so no entry stays in the key
            // to be read again.
            Reason.rsEngine.Utilities.RegistryUtils.DeleteRegistryValue(Microsoft.Win32.Registry.CurrentUser, REGISTRYSCANQUEUE, processName);
          } // end for
        } // end if

        if (ScanQueueItems.Count > 0) {
          // While shutting down or busy, it polls once per second, up to 30 times. If the program
          // is still unavailable after about 30 seconds, the items are not handled, and since they
          // were already deleted from the registry they are not retried.
          if (Program.ShutdownMode() || Program.IsSystemRunning()) {
            if (Manager.DebugMode) LogManager.logDebugEvent(Common.LogSwitchName, "Scan Queue busy, deferring items: " + ScanQueueItems.Count.ToString() + ".");

            int intRetryCount = 0;

            // Wait up to 30 seconds for the application to become available
            while (intRetryCount++ < 30 && (Program.ShutdownMode() || Program.IsSystemRunning())) {
              Thread.Sleep(1000);
            } // end while

            if (!Program.ShutdownMode() && !Program.IsSystemRunning()) {
              // Handle the scan queue
              Program.HandleScanQueue(frmMain.Features.Home, ScanQueueItems.Keys.ToList(), true);
            } // end if
          }
          else {
            if (Manager.DebugMode) LogManager.logDebugEvent(Common.LogSwitchName, "Scan Queue Items: " + ScanQueueItems.Count.ToString() + ".");

            // Handle the scan queue
            Program.HandleScanQueue(frmMain.Features.Home, ScanQueueItems.Keys.ToList(), true);
          } // end if
        } // end if
      }
      catch (Exception ex) {
        LogManager.logError(Common.LogSwitchName, Common.ExceptionEncountered, "CheckScanQueue", Common.AdditionalInformation, ex);
      } // end try-catch

      // Placed after the catch so an exception still clears the flag and later change events can
      // run a check.
      IsChecking = false;
    } // end CheckScanQueue

    private readonly static object _HandledScanQueueLock = new object();
    /// <summary>
    /// Keyed by lowercased process name, with the tick count of when it was marked. Entries leave
    /// only through ClearScanQueueHandled.
    /// </summary>
    private static Dictionary<string, long> HandledScanQueue = new Dictionary<string, long>();
    /// <summary>
    /// The result is true only if the name was marked under 20 seconds ago. Example: marked at time
    /// T, a check at T+15s returns true, and at T+25s returns false, so the name counts as a new
    /// trigger even though its entry remains.
    /// </summary>
    internal static bool IsHandledScanQueue(object ProcessName) {
      try {
        // If found already handled and are beyond 20 seconds then this trigger is new
        if (HandledScanQueue.ContainsKey(ProcessName.ToString().ToLower())) {
          long dateInitiated = HandledScanQueue[ProcessName.ToString().ToLower()];
          DateTime currentDate = DateTime.Now;
          TimeSpan dateDifference = new TimeSpan(currentDate.Ticks - dateInitiated);

          if (dateDifference.TotalSeconds < 20) {
            return true;
          } // end if
        } // end if
      }
      catch (Exception ex) {
        LogManager.logError(Common.LogSwitchName, Common.ExceptionEncountered, "IsHandledScanQueue", Common.AdditionalInformation, ex);
      } // end try-catch

      return false;
    } // end IsHandledScanQueue

    internal static void MarkScanQueueHandled(object ProcessName) {
      try {
        // Adds only when absent, so marking again does not refresh the timestamp. The 20-second
        // window runs from the first mark until the entry is cleared.
        if (!HandledScanQueue.ContainsKey(ProcessName.ToString().ToLower())) {
          lock (_HandledScanQueueLock) {
            HandledScanQueue.Add(ProcessName.ToString().ToLower(), DateTime.Now.Ticks);
          } // end lock
        } // end if
      }
      catch (Exception ex) {
        LogManager.logError(Common.LogSwitchName, Common.ExceptionEncountered, "MarkScanQueueHandled", Common.AdditionalInformation, ex);
      } // end try-catch
    } // end MarkScanQueueHandled

    /// <summary>
    /// Removing the entry lets the next MarkScanQueueHandled store a new timestamp, which restarts
    /// the 20-second window.
    /// </summary>
    internal static void ClearScanQueueHandled(object ProcessName) {
      try {
        if (HandledScanQueue.ContainsKey(ProcessName.ToString().ToLower())) {
          lock (_HandledScanQueueLock) {
            HandledScanQueue.Remove(ProcessName.ToString().ToLower());
          } // end lock
        } // end if
      }
      catch (Exception ex) {
        LogManager.logError(Common.LogSwitchName, Common.ExceptionEncountered, "ClearScanQueueHandled", Common.AdditionalInformation, ex);
      } // end try-catch
    } // end ClearScanQueueHandled
  }
}
