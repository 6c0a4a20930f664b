using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Reason.rsEngine;
using Reason.rsEngine.Utilities;
using Reason.rsUICtls.HtmlRenderer;

namespace Reason.rsUI
{
    /// <summary>One startup entry (ASEP) as a row of an ASEPSection: fields, construction and the helpers the other parts call.</summary>
    internal partial class ASEP : UserControl
    {
        /// <summary>The action the row's icon offers; 0 is a protected entry, which offers none.</summary>
        internal enum DefaultActionTypes { Quarantine = 1, EnableQurantine, Remove, DisableASEP, EnableASEP }

        internal ASEPObject oASEPObject;
        internal DefaultActionTypes DefaultActionType;
        internal string Header = "", SubHeader = "", Description = "";
        internal bool IsExpanded, isdisabling, isenabling, markedHide;
        internal int HeightCollapsed = 60;
        internal Image icon;
        internal HtmlLabel htmlDetails;
        internal string htmlDetailsContent = "";
        private Reason.rsUICtls.BaseControls.PictureBox lnkAction;
        private Reason.rsUICtls.BaseControls.ToolTip toolTip;
        private WebBrowserUtils.Chrome.Maifest oChromeManifest;
        private WebBrowserUtils.Firefox.Maifest oFirefoxManifest;

        /// <summary>The details link that opens the entry's own page.</summary>
        internal const string LinkEntry = "entry";

        internal ASEP(ASEPObject entry)
        {
            InitializeComponent();
            Height = HeightCollapsed;
            DoubleBuffered = true;
            lnkAction = new Reason.rsUICtls.BaseControls.PictureBox { Size = new Size(24, 24), Cursor = Cursors.Hand, SizeMode = PictureBoxSizeMode.Zoom };
            lnkAction.MouseEnter += lnkAction_MouseEnter;
            lnkAction.MouseLeave += lnkAction_MouseLeave;
            lnkAction.Click += lnkAction_Click;
            Controls.Add(lnkAction);
            Paint += OnBackPaint;
            MouseUp += OnBackMouseUp;
            Move += ASEP_Move;
            Resize += ASEP_Move;
            Fill(entry);
        }

        /// <summary>Shows the entry (a new one, or the same one again after a change): texts, icon and the action offered.</summary>
        internal void Fill(ASEPObject entry)
        {
            if (entry != null) oASEPObject = entry;
            FileObject file = oASEPObject.FileObject;
            Header = oASEPObject.DisplayName.Length > 0 ? oASEPObject.DisplayName : Path.GetFileName(oASEPObject.FilePath);
            SubHeader = Reason.rsEngine.ASEP.getASEPDisplayName(oASEPObject.ASEP);
            Description = file != null ? file.FileDescription : "";
            if (oASEPObject.ASEP == ASEPReader.ASEP_CHROME_EXTENSIONS && File.Exists(oASEPObject.FilePath)) oChromeManifest = new WebBrowserUtils.Chrome.Maifest(oASEPObject.FilePath);
            try { if (icon == null && File.Exists(oASEPObject.FilePath)) icon = Icon.ExtractAssociatedIcon(oASEPObject.FilePath).ToBitmap(); } catch { }
            if (oASEPObject.State == ASEPObject.States.Quarantined) DefaultActionType = DefaultActionTypes.EnableQurantine;
            else if (oASEPObject.State == ASEPObject.States.Disabled || oASEPObject.State == ASEPObject.States.Done) DefaultActionType = DefaultActionTypes.EnableASEP;
            else if (file != null && file.WFPProtected) DefaultActionType = 0;
            else if (oASEPObject.State == ASEPObject.States.NoFile) DefaultActionType = DefaultActionTypes.Remove;
            else if (oASEPObject.RiskPercent > 40) DefaultActionType = DefaultActionTypes.Quarantine;
            else DefaultActionType = DefaultActionTypes.DisableASEP;
            htmlDetailsContent = "";
            lnkAction_MouseLeave(this, EventArgs.Empty);
            MoveActionPicture();
            Invalidate();
        }

        internal ASEPObject GetSelected() { return oASEPObject; }

        internal void Collapse() { Expand(); }

        private void BuildDetails() { updateHTMLDetails(); }

        private void RefreshDetails() { Invalidate(true); }

        /// <summary>Runs the queued disable or enable (on a pool thread).</summary>
        private void SetOperation()
        {
            if (isdisabling) DisableASEPThread(null);
            else if (isenabling) RestoreASEPThread(null);
        }

        /// <summary>The page around the details markup, in the program's styles.</summary>
        private static string buildHTMLPage(object resources, string body, string cssStyles, string backgroundColor)
        {
            return Managers.ResourceManager.HTML_WrapWithStyles(body, cssStyles, backgroundColor);
        }

        /// <summary>A path as the user knows it: variables expanded, the \\?\ and \??\ prefixes dropped.</summary>
        private static string striPhysicalConvert(string path)
        {
            return Environment.ExpandEnvironmentVariables(path).Replace(@"\\?\", "").Replace(@"\??\", "");
        }

        /// <summary>True for a file of the operating system itself (under the Windows folder).</summary>
        private static bool isSystemOSFile(string path)
        {
            string windows = FileSystemUtils.pathWindows();
            return windows.Length > 0 && striPhysicalConvert(path).StartsWith(windows, StringComparison.OrdinalIgnoreCase);
        }

        private static readonly Dictionary<string, string> permissionRisks = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "<all_urls>", "Reads and changes all your data on all websites" }, { "tabs", "Reads your browsing history" }, { "history", "Reads and changes your browsing history" },
            { "cookies", "Reads and changes your cookies" }, { "webRequest", "Watches your web traffic" }, { "webRequestBlocking", "Changes your web traffic" }, { "proxy", "Controls your proxy settings" },
            { "nativeMessaging", "Talks to programs on your computer" }, { "management", "Manages your apps and extensions" }, { "downloads", "Manages your downloads" }, { "debugger", "Debugs pages" },
        };

        /// <summary>The concern a Chrome extension permission raises; "" for a permission that raises none.</summary>
        private static string getPermissionRisk(string permission)
        {
            string risk;
            return permissionRisks.TryGetValue(permission, out risk) || permission.Contains("://") && permissionRisks.TryGetValue("<all_urls>", out risk) ? risk : "";
        }

        /// <summary>The vendor's page about removing the file, and its look-up page (setting "web_url").</summary>
        private static string GetRemovalUrl(string filePath) { return webPage("removal", filePath); }

        private static string GetLookupUrl(string filePath) { return webPage("lookup", filePath); }

        private static string webPage(string page, string filePath)
        {
            return rsEngine.Settings.getSettingString("web_url", "https://account.product.example/").TrimEnd('/') + "/" + page + "?file=" + Uri.EscapeDataString(Path.GetFileName(filePath));
        }
    }
}
