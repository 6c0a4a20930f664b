using System.Threading;

namespace Reason.rsUI.Managers
{
    /// <summary>Waits of the start-up.</summary>
    internal static class TasksManager
    {
        /// <summary>Blocks the calling thread for the given milliseconds.</summary>
        internal static void Delay(int milliseconds) => Thread.Sleep(milliseconds);
    }
}
