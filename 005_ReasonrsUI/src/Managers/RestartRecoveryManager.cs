namespace Reason.rsUI.Managers
{
  using System;
  using System.Diagnostics.CodeAnalysis;
  using System.Runtime.InteropServices;
  using System.Security;
  using Reason.rsEngine;
  using Reason.rsEngine.Utilities;
  using HResult = Reason.rsEngine.Utilities.NativeMethods.HResult;

  /// <summary>The application's recovery routine; its result goes back to the recovery manager.</summary>
  internal delegate int RecoveryCallback(object state);

  /// <summary>
  /// Provides methods to restart the application on a crash/reboot.
  /// </summary>
  internal class RestartRecoveryManager
  {
    /// <summary>
    /// An enumeration looked up by the restart manager defining whether an app should restart if the following events occur.
    /// </summary>
    [Flags]
    internal enum RestartRestrictions
    {
      /// <summary>
      /// No default restart restrictions (will restart on crash, hang, patch and reboot).
      /// </summary>
      None = 0x0,

      /// <summary>
      /// No crash restart.
      /// </summary>
      NotOnCrash = 0x00001,

      /// <summary>
      /// No hang restart.
      /// </summary>
      NotOnHang = 0x00002,

      /// <summary>
      /// No patch restart.
      /// </summary>
      NotOnPatch = 0x0004,

      /// <summary>
      /// No restart on reboot.
      /// </summary>
      NotOnReboot = 0x0008
    }

    /// <summary>
    /// Registers the application with the restart manager.
    /// </summary>
    internal static void RegisterApplicationRestart()
    {
      try
      {
        // NotOnPatch | NotOnReboot is 0x4 | 0x8 = 0xC, which leaves restart enabled only after a
        // crash or a hang. The restarted process receives this string as its command line.
        RegisterApplicationRestart(new RestartSettings("/restartedfrombroward", RestartRestrictions.NotOnPatch | RestartRestrictions.NotOnReboot));
      }
      catch (Exception ex)
      {
        LogManager.logError("Reason.rsUI.Managers.RestartRecoveryManager", "Registry editing error", "RegisterApplicationRestart", String.Empty, ex);
      }
    }

    /// <summary>
    /// Registers the application with the recovery manager.
    /// </summary>
    internal static void RegisterApplicationRecovery()
    {
      try
      {
        RecoveryData recoveryData = new RecoveryData(RecoveryCallback, null);

        RecoverySettings recoverySettings;
        // A ping interval of 0 is passed. The pingInterval note on
        // RegisterApplicationRecoveryCallback describes how the system treats it.
        recoverySettings = new RecoverySettings(recoveryData, 0);

        RegisterApplicationRecovery(recoverySettings);
      }
      catch (Exception ex)
      {
        LogManager.logError("Reason.rsUI.Managers.RestartRecoveryManager", "Registry editing error", "RegisterApplicationRecovery", String.Empty, ex);
      }
    }

    /// <summary>
    /// Recovery callback: initiates data saving etc.
    /// </summary>
    /// <param name="state"><see cref="RecoveryData"/></param>
    /// <returns>Recovery result.</returns>
    private static int RecoveryCallback(object state)
    {
      try
      {
        // Check if the cancellation request flag is set.
        Restart();

        state.ToString();

        LogManager.logError("Reason.rsUI.Managers.RestartRecoveryManager", "Registry editing error", "RecoveryCallback", "Application recovery started", new Exception());

        // Passing true tells the system data saving succeeded, which permits the restart
        // registered in RegisterApplicationRestart.
        ApplicationRecoveryFinished(true);
      }
      catch (Exception ex)
      {
        LogManager.logError("Reason.rsUI.Managers.RestartRecoveryManager", "Registry editing error", "RegisterApplicationRecovery", String.Empty, ex);
      }

      // The return value is not inspected by HandleRecovery, which always returns 0 to the system.
      return 0;
    }

    /// <summary>
    /// Exits the application if the recovery was canceled.
    /// </summary>
    private static void Restart()
    {
      try
      {
        // On Vista and later this is the canceled flag from the system, not a progress flag. So
        // true means the user canceled recovery.
        bool result = ApplicationRecoveryInProgress();

        if (result)
        {
          // Ends the process with exit code 1 and runs no further recovery steps.
          Environment.Exit(1);
        }
      }
      catch (Exception ex)
      {
        LogManager.logError("Reason.rsUI.Managers.RestartRecoveryManager", "Registry editing error", "Restart", String.Empty, ex);
      }
    }

    private static void RegisterApplicationRecovery(RecoverySettings settings)
    {
      try
      {
        // These kernel32 exports exist only from Vista on. On older systems the call is skipped so
        // it never fails with a missing entry point.
        if (OSVersion.IsAbove(WindowsVersion.WinVista))
        {
          // Checked before GCHandle.Alloc so a null settings object never allocates a handle.
          if (settings == null)
          {
            return;
          }

          // The handle is released only in HandleRecovery. The pointer handed to the system keeps
          // RecoveryData reachable even though no managed field refers to it.
          HResult result = AppRestartRecoveryNativeMethods.RegisterApplicationRecoveryCallback(
            AppRestartRecoveryNativeMethods.internalCallback,
            GCHandle.ToIntPtr(GCHandle.Alloc(settings.RecoveryData)),
            settings.PingInterval,
            0);

          // Only Invalid and E_FAIL are logged; any other result passes without a log entry.
          if (result == HResult.Invalid)
          {
            LogManager.logError("Reason.rsUI.Managers.RestartRecoveryManager", "Registry editing error", "RegisterApplicationRecovery", "Invalid arguments", new Exception("RegisterApplicationRecoveryCallback failed: invalid arguments."));
          }
          else if (result == HResult.E_FAIL)
          {
            LogManager.logError("Reason.rsUI.Managers.RestartRecoveryManager", "Registry editing error", "RegisterApplicationRecovery", "Operation failed", new Exception("RegisterApplicationRecoveryCallback failed."));
          }
        }
      }
      catch (Exception ex)
      {
        LogManager.logError("Reason.rsUI.Managers.RestartRecoveryManager", "Registry editing error", "RegisterApplicationRecovery", String.Empty, ex);
      }
    }

    private static void UnregisterApplicationRecovery()
    {
      try
      {
        if (OSVersion.IsAbove(WindowsVersion.WinVista))
        {
          HResult result = AppRestartRecoveryNativeMethods.UnregisterApplicationRecoveryCallback();

          // Only E_FAIL is logged here; other failure results are not.
          if (result == HResult.E_FAIL)
          {
            LogManager.logError("Reason.rsUI.Managers.RestartRecoveryManager", "Registry editing error", "UnregisterApplicationRecovery", "Operation failed", new Exception("UnRegisterApplicationRecoveryCallback failed."));
          }
        }
      }
      catch (Exception ex)
      {
        LogManager.logError("Reason.rsUI.Managers.RestartRecoveryManager", "Registry editing error", "UnregisterApplicationRecovery", String.Empty, ex);
      }
    }

    private static void UnregisterApplicationRestart()
    {
      try
      {
        if (OSVersion.IsAbove(WindowsVersion.WinVista))
        {
          HResult result = AppRestartRecoveryNativeMethods.UnregisterApplicationRestart();

          if (result == HResult.E_FAIL)
          {
            LogManager.logError("Reason.rsUI.Managers.RestartRecoveryManager", "Registry editing error", "UnregisterApplicationRestart", "Operation failed", new Exception("UnregisterApplicationRestart failed."));
          }
        }
      }
      catch (Exception ex)
      {
        LogManager.logError("Reason.rsUI.Managers.RestartRecoveryManager", "Registry editing error", "UnregisterApplicationRestart", String.Empty, ex);
      }
    }

    /// <summary>
    /// Returns the canceled flag reported by the system. Each call also tells the system recovery
    /// is still running, which resets its recovery time limit.
    /// </summary>
    private static bool ApplicationRecoveryInProgress()
    {
      try
      {
        if (OSVersion.IsAbove(WindowsVersion.WinVista))
        {
          bool canceled = false;
          HResult result = AppRestartRecoveryNativeMethods.ApplicationRecoveryInProgress(out canceled);

          // The canceled value is returned even when the call reports E_FAIL.
          if (result == HResult.E_FAIL)
          {
            LogManager.logError("Reason.rsUI.Managers.RestartRecoveryManager", "Registry editing error", "ApplicationRecoveryInProgress", "Operation failed", new Exception("ApplicationRecoveryInProgress failed."));
          }

          return canceled;
        }

        return true;
      }
      catch (Exception ex)
      {
        LogManager.logError("Reason.rsUI.Managers.RestartRecoveryManager", "Registry editing error", "ApplicationRecoveryInProgress", String.Empty, ex);
        // A failed query returns false, so Restart does not exit on an error.
        return false;
      }
    }

    /// <summary>
    /// Called once at the end of recovery; the system expects no further pings after it.
    /// </summary>
    private static void ApplicationRecoveryFinished(bool success)
    {
      try
      {
        if (OSVersion.IsAbove(WindowsVersion.WinVista))
        {
          AppRestartRecoveryNativeMethods.ApplicationRecoveryFinished(success);
        }
      }
      catch (Exception ex)
      {
        LogManager.logError("Reason.rsUI.Managers.RestartRecoveryManager", "Registry editing error", "ApplicationRecoveryFinished", String.Empty, ex);
      }
    }

    private static void RegisterApplicationRestart(RestartSettings settings)
    {
      try
      {
        if (OSVersion.IsAbove(WindowsVersion.WinVista))
        {
          // Command and Restrictions go to the system unchanged. Restrictions must be a
          // combination of the RestartRestrictions flags, since it is marshaled as the raw flag
          // value.
          HResult result = AppRestartRecoveryNativeMethods.RegisterApplicationRestart(settings.Command, settings.Restrictions);

          if (result == HResult.E_FAIL)
          {
            LogManager.logError("Reason.rsUI.Managers.RestartRecoveryManager", "Registry editing error", "RegisterApplicationRestart", "Operation failed", new Exception("RegisterApplicationRestart failed."));
          }
          else if (result == HResult.Invalid)
          {
            LogManager.logError("Reason.rsUI.Managers.RestartRecoveryManager", "Registry editing error", "RegisterApplicationRestart", "Invalid arguments", new Exception("RegisterApplicationRestart failed: invalid arguments."));
          }
        }
      }
      catch (Exception ex)
      {
        LogManager.logError("Reason.rsUI.Managers.RestartRecoveryManager", "Registry editing error", "RegisterApplicationRestart", String.Empty, ex);
      }
    }

    /// <summary>
    /// Immutable pair of restart command line and restriction flags passed to
    /// RegisterApplicationRestart.
    /// </summary>
    internal sealed class RestartSettings
    {
      private string command;

      private RestartRestrictions restrictions;

      internal RestartSettings(string command, RestartRestrictions restrictions)
      {
        this.command = command;
        this.restrictions = restrictions;
      }

      internal string Command
      {
        get { return this.command; }
      }

      internal RestartRestrictions Restrictions
      {
        get { return this.restrictions; }
      }

      public override string ToString()
      {
        return string.Format("Command: {0}, Restrictions: {1}", this.command, this.restrictions.ToString());
      }
    }

    /// <summary>
    /// Managed state reached from the native recovery callback through a GCHandle. It must stay
    /// reachable until HandleRecovery frees that handle.
    /// </summary>
    internal sealed class RecoveryData
    {
      private RecoveryCallback cancellationCallback;
      private object state;

      public RecoveryData(RecoveryCallback callback, object state)
      {
        this.CancellationCallback = callback;
        this.State = state;
      }

      public RecoveryCallback CancellationCallback
      {
        get { return this.cancellationCallback; }
        set { this.cancellationCallback = value; }
      }

      public object State
      {
        get { return this.state; }
        set { this.state = value; }
      }

      /// <summary>
      /// With a null callback nothing runs, and recovery still finishes normally in HandleRecovery.
      /// </summary>
      public void OnTimerCallback()
      {
        if (this.CancellationCallback != null)
        {
          this.CancellationCallback(this.State);
        }
      }
    }

    /// <summary>
    /// Bundles the recovery data with the ping interval in milliseconds handed to
    /// RegisterApplicationRecoveryCallback.
    /// </summary>
    internal sealed class RecoverySettings
    {
      private RecoveryData recoveryData;

      private uint pingInterval;

      internal RecoverySettings(RecoveryData data, uint pingInterval)
      {
        this.recoveryData = data;
        this.pingInterval = pingInterval;
      }

      internal RecoveryData RecoveryData
      {
        get { return this.recoveryData; }
      }

      internal uint PingInterval
      {
        get { return this.pingInterval; }
      }

      public override string ToString()
      {
        return string.Format(
          "RecoveryData: CancellationCallback {0}, State {1}, PingInterval {2}",
          this.recoveryData.CancellationCallback.Method.ToString(),
          this.recoveryData.State.ToString(),
          this.PingInterval);
      }
    }

    /// <summary>
    /// Skips the runtime's unmanaged-code permission stack walk on every call into these imports.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    internal static class AppRestartRecoveryNativeMethods
    {
      /// <summary>
      /// Held in a static field so the delegate lives as long as the process. kernel32 keeps only a
      /// raw function pointer to it, and a collected delegate would leave that pointer dangling.
      /// </summary>
      internal static InternalRecoveryCallback internalCallback = new InternalRecoveryCallback(HandleRecovery);

      internal delegate uint InternalRecoveryCallback(IntPtr state);

      /// <summary>
      /// Runs on a system thread when recovery starts. The state pointer is the GCHandle allocated
      /// in RegisterApplicationRecovery. The handle is freed here, so each registration's pointer
      /// is usable for exactly one callback.
      /// </summary>
      private static uint HandleRecovery(IntPtr state)
      {
        bool canceled = false;
        // Pings the system before any managed work, which also reports whether the user canceled
        // recovery. The result is ignored here.
        ApplicationRecoveryInProgress(out canceled);

        GCHandle handle = GCHandle.FromIntPtr(state);
        RecoveryData data = handle.Target as RecoveryData;
        data.OnTimerCallback();
        // Freed after the callback returns, because the callback still reads the RecoveryData the
        // handle keeps alive.
        handle.Free();

        return 0;
      }

      /// <summary>
      /// Method that gets the current recovery settings used by the calling application when invoked.
      /// </summary>
      /// <param name="parameter">Pointer to application-defined data to be passed back to the application in the callback.</param>
      /// <param name="callback">Pointer to the recovery callback function that will be invoked to provide your application with a chance to save data. </param>
      /// <param name="param">Pointer to application-defined data to be passed back to your application in the callback. </param>
      /// <param name="pingInterval">Pointer to a DWORD that specifies how often, in milliseconds, your application must call the ApplicationRecoveryInProgress function.</param>
      /// <param name="flags">Pointer to a DWORD that contains zero or more recovery flag values.</param>
      [DllImport("kernel32.dll")]
      internal static extern HResult GetApplicationRecoveryCallback(IntPtr parameter, [Out] RecoveryCallback callback, out object param, out uint pingInterval, out uint flags);

      /// <summary>
      /// Method that registers a recovery callback routine.
      /// </summary>
      /// <param name="callback">Pointer to the recovery callback function that will be invoked to allow the callback application to save data.</param>
      /// <param name="parameter">Pointer to application-defined data to be passed back to in the callback.</param>
      /// <param name="pingInterval">How often, in milliseconds, the application will call the ApplicationRecoveryInProgress function. It should be a value between zero (0) and (RESTART_MAX_PING_TIME / 2), which is five minutes. If it is below or above this the system sets the value to a default of five seconds. The longer it is between calls to ApplicationRecoveryInProgress the greate the chance that the recovery callback will be terminated for exceeding the recovery time limit.</param>
      /// <param name="flags">A value of zero (0)</param>
      [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
      internal static extern HResult RegisterApplicationRecoveryCallback(InternalRecoveryCallback callback, IntPtr parameter, uint pingInterval, uint flags);

      /// <summary>
      /// Method that unregisters a recovery callback routine. This prevents any future application recovery callbacks.
      /// </summary>
      [DllImport("kernel32.dll")]
      internal static extern HResult UnregisterApplicationRecoveryCallback();

      /// <summary>
      /// Method that signals to Windows Error Reporting that the recovery callback function has completed its data-saving operations (if any) and is ready to continue normal execution. 
      /// </summary>
      /// <param name="success">Indicates whether data saving was successful, and therefore whether the application can be restarted.</param>
      [DllImport("kernel32.dll")]
      internal static extern void ApplicationRecoveryFinished([MarshalAs(UnmanagedType.Bool)]bool success);

      /// <summary>
      /// Method that indicates to Windows Error Reporting whether the recovery callback application is performing data recovery operations.
      /// </summary>
      /// <param name="canceled">Indicates whether the callback function allows the application to return execution before calling ApplicationRecoveryFinished.</param>
      [DllImport("kernel32.dll")]
      internal static extern HResult ApplicationRecoveryInProgress([MarshalAs(UnmanagedType.Bool)]out bool canceled);

      /// <summary>
      /// Method that registers an application for automatic restart after a failure or a system reboot.
      /// </summary>
      /// <param name="pwzCommandLine">The command line that restarts the calling process.</param>
      /// <param name="dwFlags">A combination of one or more of the following values.</param>
      [DllImport("kernel32.dll")]
      internal static extern HResult RegisterApplicationRestart([MarshalAs(UnmanagedType.LPWStr)] string pwzCommandLine, RestartRestrictions dwFlags);

      /// <summary>
      /// Method that gets the command line and restart restrictions used by the calling application when invoked for restart.
      /// </summary>
      /// <param name="processHandle">The processHandle of another process or null to specify the calling process.</param>
      /// <param name="commandLine">A pointer to a buffer that receives a copy of the command line.</param>
      /// <param name="commandLineLength">On input, the size of the buffer, in characters. On (successful) output, the actual number of characters copied to the buffer (excluding the terminating null character).</param>
      /// <param name="restrictions">A combination of one or more of the restart restriction values.</param>
      [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
      internal static extern HResult GetApplicationRestartSettings(IntPtr processHandle, IntPtr commandLine, ref uint commandLineLength, out RestartRestrictions restrictions);

      /// <summary>
      /// Method that unregisters the calling application from automatic restart after a failure or a system reboot.
      /// </summary>
      [DllImport("kernel32.dll")]
      internal static extern HResult UnregisterApplicationRestart();
    }
  }
}
