using System;
using System.Threading;
using Reason.rsEngine;

namespace Reason.rsUI
{
    /// <summary>Pauses real-time protection (Program.PauseProtection runs it on a pool thread): it stops the
    /// protection and, unless it is off until the next restart, starts it again after pauseMinutes.</summary>
    internal class PauseProtectionWorker
    {
        internal bool deactivatePermanently, deactivateUnchecky;
        internal int pauseMinutes;

        internal void Run(object state)
        {
            try
            {
                ProtectionManager.stop(true);
                if (deactivatePermanently || pauseMinutes <= 0) return;
                Thread.Sleep(TimeSpan.FromMinutes(pauseMinutes));
                if (!ProtectionManager.IsRunning) Program.StartProtection(false, false, false);
            }
            catch (Exception ex)
            {
                LogManager.logError("PauseProtectionWorker", "Run", pauseMinutes.ToString(), deactivatePermanently.ToString(), ex);
            }
        }
    }
}
