using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using Reason.rsEngine;
using Reason.rsUICtls;

namespace Reason.rsUI
{
    /// <summary>The members the rest of the program calls on Common and nothing defined.</summary>
    internal partial class Common
    {
        private static readonly object _InstalledAVsLock = new object();
        private static List<int> _InstalledAVs;
        /// <summary>Module, method and details texts of the managers' log lines.</summary>
        internal const string LogSwitchName = "rsUI", ExceptionEncountered = "Exception encountered", AdditionalInformation = "";
        /// <summary>Height of the light band at the top of a feature page.</summary>
        private const int FeatureBandHeight = 12;

        /// <summary>The licence as the pages check it.</summary>
        internal static class License
        {
            /// <summary>Activated by the vendor's licence server (its stand-in refuses every device).</summary>
            internal static bool IsActivated => rsEngine.Utilities.Licensing.IsActivated(true, Manager.Product);
            internal static rsUtils.SubscriptionManager.SubscriptionStatuses SubscriptionStatus => rsUtils.SubscriptionManager.getSubscriptionStatus();
            internal static bool IsTrial => SubscriptionStatus == rsUtils.SubscriptionManager.SubscriptionStatuses.Trial || SubscriptionStatus == rsUtils.SubscriptionManager.SubscriptionStatuses.TrialExpired;
        }

        /// <summary>Restart and error handling the result pages call.</summary>
        internal static class APIFunctions
        {
            /// <summary>Starts the program again (elevated when asked) with the arguments given.</summary>
            internal static void ProcessRestart(bool elevated, string argument1, string argument2)
                => Program.restartApplication(elevated, false, new[] { argument1, argument2 }.Where(a => !string.IsNullOrEmpty(a)).ToArray());

            internal static void ExceptionHandle(string className, string method, string file, string module, Exception ex)
                => LogManager.logError(module, className + "." + method, file, "", ex);
        }

        internal static void PaintBackground(object graphics, int width) => paintFeatureBackground((Graphics)graphics, width);

        /// <summary>Stand-in for the hidden string table: returns the id, decoded from nothing.</summary>
        internal static string DecryptString(int id) => "#" + id;

        /// <summary>The separator line at the top of a page or header, width pixels long.</summary>
        internal static void DrawHeaderLine(Graphics g, int width)
        {
            using (Pen pen = new Pen(ColorTable.ColorSeparatorDefault)) g.DrawLine(pen, 0, 0, width, 0);
        }

        internal static void wL8pf9WQrs(Graphics g, int width) => DrawHeaderLine(g, width);
        internal static void PaintBorder(Graphics g, int width) => DrawHeaderLine(g, width);
        internal static void AdjustPanelBorder(Graphics g, int width) => DrawHeaderLine(g, width);
        internal static void ControlBorder_1Pixels(Graphics g, int width) => DrawHeaderLine(g, width);

        /// <summary>Clears the band at the top of a settings page to the page's colour, then draws its separator line.</summary>
        internal static void DrawClearSpace(Graphics g, int width)
        {
            using (Brush brush = new SolidBrush(ColorTable.ColorBackground)) g.FillRectangle(brush, 0, 0, width, FeatureBandHeight);
            DrawHeaderLine(g, width);
        }

        /// <summary>The light band at the top of a feature page, under its separator line.</summary>
        internal static void paintFeatureBackground(Graphics g, int width)
        {
            using (Brush brush = new SolidBrush(ColorTable.ColorPageBorderHighlight)) g.FillRectangle(brush, 0, 0, width, FeatureBandHeight);
            DrawHeaderLine(g, width);
        }

        /// <summary>One line on a detected file: its detection, its name, and the startup entries that start it.</summary>
        internal static string getSummary(FileObject file, List<ASEPObject> aseps, ScanManager.ScanDetectionObject detection)
        {
            List<string> parts = new List<string>();
            if (detection != null && detection.DetectionName.Length > 0) parts.Add(detection.DetectionName);
            if (file != null) parts.Add(Path.GetFileName(file.FilePath));
            if (aseps != null && aseps.Count > 0) parts.Add("started by " + aseps.Count + (aseps.Count == 1 ? " startup entry" : " startup entries"));
            return string.Join(" - ", parts);
        }

        /// <summary>The SHA1 of a file (a value that already is a SHA1 comes back as it is); "" when it can't be read.</summary>
        internal static string GetFileSHA1(string fileOrHash)
        {
            if (string.IsNullOrEmpty(fileOrHash)) return "";
            if (fileOrHash.Length == 40 && Uri.IsHexDigit(fileOrHash[0]) && fileOrHash.TrimStart("0123456789abcdefABCDEF".ToCharArray()).Length == 0) return fileOrHash;
            return new FileObject(fileOrHash).SHA1;
        }

        /// <summary>The title of a detection's details box (its detection name, else its file name) and the sub title (risk and place).</summary>
        internal static string PopulateTitleSubTitleByScanObject(ScanManager.ScanDetectionObject detection, out string subTitle)
        {
            subTitle = detection.Risk + " - " + detection.DetectionObjectPath;
            return detection.DetectionName.Length > 0 ? detection.DetectionName : Path.GetFileName(detection.DetectionObjectPath);
        }

        /// <summary>What to do about a detection (HTML), and its description (name and risk).</summary>
        internal static string getDetectionTips(ScanManager.ScanDetectionObject detection, out string description)
        {
            description = detection.DetectionName + " (" + detection.Risk + ")";
            string what = detection.ObjectType == ScanManager.ScanDetectionObject.ObjectTypes.File ? "file" : "item";
            return "<b>" + detection.DetectionName + "</b><br/>Risk: " + detection.Risk + "<br/>Location: " + detection.DetectionObjectPath
                + "<br/><br/>Quarantine the " + what + " to stop it from running. A quarantined " + what + " can be restored from the Reports page.";
        }
    }
}
