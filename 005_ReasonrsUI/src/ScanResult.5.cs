using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Reason.rsEngine;
using Reason.rsEngine.Utilities;
using static Reason.rsEngine.ScanManager;

namespace Reason.rsUI
{
    /// <summary>One detection as a row of a ScanResultsSection: fields, construction and the helpers the other parts call.</summary>
    internal partial class ScanResult : UserControl
    {
        internal ScanDetectionObject scanDetectionObject;
        /// <summary>The startup entries of the scanned system, for the file rows' details; null when none were loaded.</summary>
        internal List<ASEPObject> ASEPs;
        internal Control ParentSection;
        internal Image itemIcon;
        internal string itemHeader = "", itemSubHeader = "", htmlDetailsContent = "", tooltipCkQuarantine = "", summary = "";
        internal bool isRemoved, isPendingSafeMode, isPendingRemoval, didLoad, markedHide, IsExpanded;
        internal int HeightCollapsed = 60;
        internal Reason.rsUICtls.BaseControls.CheckBox ckQuarantine;
        internal Reason.rsUICtls.HtmlRenderer.HtmlLabel htmlDetails;
        private readonly Reason.rsUICtls.BaseControls.ToolTip toolTip = new Reason.rsUICtls.BaseControls.ToolTip();

        internal ScanResult(ScanDetectionObject detection, List<ASEPObject> asepObjects, Control parentSection)
        {
            scanDetectionObject = detection;
            ASEPs = asepObjects;
            ParentSection = parentSection;
            InitializeComponent();
            DoubleBuffered = true;
            Height = HeightCollapsed;
            Load += ScanResult_Load;
            Paint += ScanResult_Paint;
            MouseClick += ScanResult_MouseClick;
            Resize += ckQuarantine_CheckedChanged;
            initializeContent();
        }

        /// <summary>The header when the verdict has no summary: the detection name, else what the file is.</summary>
        private string Decription_Suggestion(FileObject file, ScanDetectionObject detection)
        {
            string text = getSummary(file, detection);
            return text.Length > 0 ? text : detection.DetectionName.Length > 0 ? detection.DetectionName : file.FileName;
        }

        /// <summary>Shows the row again with its current texts; with resize, the details follow the row's width.</summary>
        private void RefreshContent(bool resize)
        {
            if (resize && htmlDetails != null) htmlDetails.Width = Width - 80;
            if (htmlDetails != null) htmlDetails.Text = htmlDetailsContent;
            PositionCheckBox();
        }

        private void updateUI()
        {
            if (InvokeRequired) BeginInvoke(new MethodInvoker(refreshResult));
            else refreshResult();
        }

        /// <summary>Fills the row from its detection again.</summary>
        private void SetDataProps() { initializeContent(); }

        internal static void OpenURL(string url, bool webOnly) { ProcessesUtils.executeProcessWebBrowser(url, webOnly); }

        internal static void StartProcess(string filePath, string arguments, ProcessWindowStyle style)
        {
            if (filePath.Length == 0) ProcessesUtils.executeProcessWebBrowser(arguments, true);
            else ProcessesUtils.executeProcess(filePath, arguments, style);
        }

        internal static string getFileHashURL(string sha1) { return "https://www.virustotal.com/#/file/" + sha1 + "/detection"; }
    }
}
