using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace Reason.rsEngine
{
    /// <summary>
    /// The device's identity, the engine's version, the user's notification choice, message boxes and the
    /// protection of the program's own files while it runs.
    /// </summary>
    public static partial class Manager
    {
        /// <summary>The name of this device in API calls (set by initialize); the UUID when none was given.</summary>
        internal static string DeviceKey = "";
        /// <summary>The version of the desktop program that drives the engine.</summary>
        public static string CurrentClientVersion = "";
        /// <summary>Set while the program trusts what it runs (whitelisting); scans switch it off.</summary>
        public static bool WhiteListMode = false;
        private static readonly List<FileStream> protectedFiles = new List<FileStream>();

        /// <summary>The device's UUID, made once and kept in the settings.</summary>
        public static string UUID
        {
            get
            {
                lock (protectedFiles)
                {
                    string uuid = Settings.getSettingString(Constants.Setting_APIUUID);
                    if (uuid.Length == 0) Settings.setSetting(Constants.Setting_APIUUID, uuid = Guid.NewGuid().ToString("D").ToUpperInvariant());
                    return uuid;
                }
            }
        }

        internal static string DeviceId { get { return DeviceKey.Length > 0 ? DeviceKey : UUID; } }

        public static string CurrentVersion { get { return typeof(Manager).Assembly.GetName().Version.ToString(3); } }
        public static string CurrentVersionBuild { get { return typeof(Manager).Assembly.GetName().Version.Revision.ToString(); } }
        public static int CurrentPID { get { return Process.GetCurrentProcess().Id; } }

        /// <summary>False while the user chose silent mode.</summary>
        public static bool shouldShowNotifications()
        {
            return !Settings.getSettingString(Settings.keySilentMode).Equals(Settings.settingEnabled);
        }

        /// <summary>Shows a message box; with onTop and no owner it comes in front of other windows.</summary>
        public static DialogResult ShowMsgBox(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton, MessageBoxIcon icon, bool onTop)
        {
            using (Form top = owner == null && onTop ? new Form { TopMost = true } : null)
                return MessageBox.Show(owner ?? top, text, caption, buttons, icon, defaultButton);
        }

        /// <summary>Opens the vendor's page (setting "web_url") in the browser; with withDevice the device's UUID goes along.</summary>
        public static void OpenWebPage(bool withDevice, string page, string source)
        {
            string url = Settings.getSettingString("web_url", "https://account.product.example/");
            url = url.TrimEnd('/') + "/" + page + "?source=" + Uri.EscapeDataString(source) + (withDevice ? "&uuid=" + UUID : "");
            try { Process.Start(url); }
            catch (Exception ex) { LogManager.logError("Manager", "OpenWebPage", Product, url, ex); }
        }

        /// <summary>Lets the process debug (open) other processes, as scanning and removal need.</summary>
        public static void enablePrivileges()
        {
            try { Process.EnterDebugMode(); }
            catch (Exception ex) { LogManager.logError("Manager", "enablePrivileges", Product, "", ex); }
        }

        /// <summary>Holds the program's own files open for reading only, so nothing can change or delete them while it
        /// runs; CleanUp lets them go.</summary>
        public static void enableSelfProtection()
        {
            lock (protectedFiles)
            {
                if (protectedFiles.Count > 0) return;
                foreach (Assembly a in new[] { Assembly.GetEntryAssembly(), typeof(Manager).Assembly })
                {
                    try { if (a != null) protectedFiles.Add(new FileStream(a.Location, FileMode.Open, FileAccess.Read, FileShare.Read)); }
                    catch (Exception ex) { LogManager.logError("Manager", "enableSelfProtection", Product, a.Location, ex); }
                }
            }
        }

        /// <summary>Stops the real-time protection and releases the program's files.</summary>
        public static void CleanUp()
        {
            ProtectionManager.stop(false);
            lock (protectedFiles)
            {
                protectedFiles.ForEach(f => f.Dispose());
                protectedFiles.Clear();
            }
        }

        /// <summary>The engine's logging calls of the desktop program: a category, a scope, the message and a level
        /// (7 and above, or an exception, is an error).</summary>
        internal static class Logger
        {
            internal static void Log(int category, string scope, string message, int level, Exception ex = null)
            {
                if (level >= 7 || ex != null) LogManager.logError("0x" + category.ToString("x"), scope, Product, message, ex);
                else if (DebugMode) LogManager.logDebugEvent(scope, message);
            }
        }

        /// <summary>The engine's texts: it has no translations of its own, so each name gives its default text.</summary>
        internal static class LangMan
        {
            internal static string GetString(string name, string defaultText) { return defaultText; }
        }
    }
}
