/*
 * Groups static hooks for checking and applying updates; the initialize, callback and apply
 * methods have empty bodies.
 */
using Reason.rsUI;
using Reason;
using System.Windows;
using Microsoft.Win32;
using System.Windows.Forms;

namespace Reason.rsUI.Managers
{
    class UpdateManager
    {
        internal static void Initialize() { }
        /// <summary>
        /// Every call yields an empty version, no available update and success, whatever silent
        /// holds.
        /// </summary>
        internal static void CheckForUpdate(out string version, out bool updateAvailable, out bool succeeded, bool silent) { version = ""; updateAvailable = false; succeeded = true; }
        internal static void OnUpdateChecked(bool updateAvailable, bool succeeded, object state) { }
        internal static void ApplyUpdate(object state) { }
        public UpdateManager() { }
    }
}
