using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Reason.rsEngine;
using Reason.rsEngine.Utilities;
using static Reason.rsEngine.ScanManager;

namespace Reason.rsUI.Managers
{
    /// <summary>Small services of the screens, and the command-line validations (--validate, -v:validate_file:).</summary>
    internal static class UIManager
    {
        /// <summary>When the last scan of the type (a ScanTypes name) ended, in UTC; DateTime.MinValue when none is kept.</summary>
        internal static DateTime getLastScan(string scanType)
        {
            ScanManager.ScanResults last = ScanManager.ScanResults.loadAll().FirstOrDefault(r => string.Equals(r.ScanType.ToString(), scanType, StringComparison.OrdinalIgnoreCase));
            return last == null ? DateTime.MinValue : last.ScanEndDate.ToUniversalTime();
        }

        internal static void showFeature(frmMain.Features feature, object args)
        {
            frmMain main = Program.ofrmMain;
            if (main != null && !main.IsDisposed) main.BeginInvoke(new MethodInvoker(() => main.LoadFeature(feature, args, false)));
        }

        /// <summary>Scans the file (-v:validate_file:PATH) and tells the verdict.</summary>
        internal static void doValidateFile(string path)
        {
            try
            {
                ScanManager.ScanResults results = ScanManager.scan(ScanTypes.Custom, new List<string> { path.Trim('"') }, false, false, true, false);
                ScanDetectionObject found = results?.ScanDetectionObjects.FirstOrDefault();
                Manager.ShowMsgBox(null, found == null ? path + ": no threat found." : path + ": " + found.DetectionName + " (" + found.Risk + ").", Manager.Product, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1, found == null ? MessageBoxIcon.Information : MessageBoxIcon.Warning, true);
            }
            catch (Exception ex)
            {
                LogManager.logError("UIManager", "doValidateFile", Manager.Product, path, ex);
            }
        }

        /// <summary>Validates the stored subscription code with the API (--validate); source names the caller in the log.</summary>
        internal static void doValidate(int source)
        {
            bool password;
            rsUtils.SubscriptionManager.SubscriptionStatuses status = rsUtils.SubscriptionManager.validateSubscription(rsUtils.SubscriptionManager.getSubscriptionCode(), out password, false);
            LogManager.logDebugEvent("UIManager", "doValidate(" + source + "): " + status);
        }
    }
}
