/*
 * A WinForms alert card for a detected file that lets the user quarantine it, leave it running, or
 * exclude it from scanning. The constructor lays out the controls, gets the file's name and SHA1
 * through FileObject, and fills an HtmlLabel with localized lines and the file path. It then sizes
 * the card from the height of the rendered HTML. Each action writes a queued event log entry keyed
 * by the stored SHA1 and FilePath, and when it succeeds asks the hosting frmAlerts to drop this
 * card. Ignore and exclusion both go through IgnoreFile, which resumes and detaches processes
 * started from the path and registers the path with ProtectionManager.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Reason.rsEngine;
using static Reason.rsEngine.ProcessManager;
using static Reason.rsEngine.ScanManager;
using Reason.rsEngine.Utilities;
using Reason.rsUI.Managers;
using Reason.rsUI.Properties;
using Reason.rsUICtls;
using Reason.rsUICtls.BaseControls;
using Reason.rsUICtls.HtmlRenderer;
using Reason.rsUICtls.HtmlRenderer.Core.Entities;
using Reason.rsUtils;
using Button = Reason.rsUICtls.BaseControls.Button;
using ContextMenuStrip = Reason.rsUICtls.BaseControls.ContextMenuStrip;
using EventLog = Reason.rsUtils.EventLogManager.EventLog;
using Label = System.Windows.Forms.Label;
using LinkLabel = Reason.rsUICtls.BaseControls.LinkLabel;
using Panel = Reason.rsUICtls.BaseControls.Panel;
using PictureBox = Reason.rsUICtls.BaseControls.PictureBox;
using SubscriptionStatuses = Reason.rsUtils.SubscriptionManager.SubscriptionStatuses;

#endregion

namespace Reason.rsUI.CommonControls
{
    /// <summary>
    /// The card must sit inside an frmAlerts form, because every closing action casts ParentForm to
    /// that type. With any other parent the cast throws, and the handler's catch only logs the
    /// error.
    /// </summary>
    internal class AlertSuspiciousFileUnhandled : UserControl
    {
        private AlertManager.AlertTypes AlertType;

        /// <summary>
        /// Passed back unchanged to frmAlerts.RemoveAlert by each action that closes the card; this
        /// control never reads it otherwise.
        /// </summary>
        private object AlertObject;
        /// <summary>
        /// Path shown in the HTML body, and the target of process lookup, quarantine, exclusion,
        /// event logs and the open-file command.
        /// </summary>
        private string FilePath;
        /// <summary>
        /// Filled from FileObject in the constructor. It stays empty if construction throws before
        /// that point, and every queued event log entry carries it.
        /// </summary>
        private string SHA1;
        private IContainer components;
        private ContextMenuStrip menuActions;
        private ToolStripMenuItem menuitemView;
        private ToolStripMenuItem menuitemExclusion;
        private HtmlLabel htmlMain;
        private Label lblSubHeader;
        private Panel panelLeft;
        private Button cmdRemove;
        private Button cmdIgnore;
        private LinkLabel lnkActionOptions;
        private PictureBox pictHeader;
        private Label lblTitle;
        private PictureBox pictLogo;

        /// <summary>
        /// All setup sits in one try, so a failure at any step logs through LogManager and leaves
        /// the card only partly filled instead of throwing to the caller. Fonts, colors and texts
        /// set here replace the designer values from InitializeComponent, so the call order
        /// matters.
        /// </summary>
        internal AlertSuspiciousFileUnhandled(string file, AlertManager.AlertTypes AlertType, object AlertObject)
        {
            try
            {
                DoubleBuffered = true;
                InitializeComponent();

                FilePath = "";
                SHA1 = "";

                FilePath = file;
                this.AlertType = AlertType;
                this.AlertObject = AlertObject;

                menuActions.Font = ResourceManager.Font_Default;
                BackColor = ColorTable.ColorMediumLightLight;
                panelLeft.BackColor = ColorTable.ColorMedium;

                lblTitle.Font = ResourceManager.Font_Default_Plus1_Semibold;
                lblTitle.ForeColor = ColorTable.ColorMedium;
                lblTitle.Text = (string) (LanguageManager.zd94RQp3kH("gsG", "gsH"));

                lblSubHeader.Font = ResourceManager.Font_Default;
                lblSubHeader.ForeColor = ColorTable.ColorMedium;

                cmdRemove.Font = ResourceManager.Font_Default_Bold;
                cmdRemove.setButtonOKMedium();
                cmdRemove.Text = (string) (LanguageManager.zd94RQp3kH("gsI", "gLd"));

                cmdIgnore.Font = ResourceManager.Font_Default;
                cmdIgnore.setButtonCancel();
                cmdIgnore.Text = (string) (LanguageManager.zd94RQp3kH("gsJ", "gbB"));

                lnkActionOptions.Font = ResourceManager.Font_Default;
                lnkActionOptions.LinkColor = ColorTable.ColorFaceOnWhiteLight;
                lnkActionOptions.ActiveLinkColor = ColorTable.ColorFaceOnWhiteDefault;
                lnkActionOptions.Text = (string) (LanguageManager.zd94RQp3kH("gsK", "gbG"));

                StringBuilder sbInfo = new StringBuilder("");

                // The FileObject supplies the display name, signer and SHA1. Its ScanObject is
                // built from that same SHA1 before the hash is copied into the field.
                FileObject fObj = new FileObject(file);
                fObj.ScanObject = new ScanObject(fObj.SHA1);
                SHA1 = fObj.SHA1;

                lblSubHeader.Text = fObj.FileName;

                // The body is built as HTML fragments, one AppendLine per row. Each localized
                // label is framed by GetString pieces, and the last row closes the block.
                sbInfo.AppendLine(GetString(159446));
                sbInfo.AppendLine(string.Concat(GetString(152118),
                                                (string) (LanguageManager.zd94RQp3kH("gsL", "gbH")),
                                                GetString(141898)));
                sbInfo.AppendLine(string.Concat(GetString(152118),
                                                (string) (LanguageManager.zd94RQp3kH("gsM", "gLH")),
                                                GetString(141898)));
                sbInfo.AppendLine(string.Concat(new string[]
                    {
                        GetString(159920),
                        (string) (LanguageManager.zd94RQp3kH("gsN", "gbqO")),
                        GetString(160092),
                        StringUtils.displayPath(FilePath),
                        GetString(152350)
                    }));
                // The signer row is added only when the file reports a non-empty signer name.
                if (fObj.FileSignerName.Length > 0)
                {
                    sbInfo.AppendLine(string.Concat(new string[]
                        {
                            GetString(160178),
                            (string) (LanguageManager.zd94RQp3kH("gsO", "gbO")),
                            GetString(160352),
                            fObj.FileSignerName,
                            GetString(141898)
                        }));
                }
                // The download-origin row appears only when FileSystemUtils reports the path as
                // coming from the internet.
                if (FileSystemUtils.isFileFromInternet(FilePath))
                {
                    sbInfo.AppendLine(string.Concat(GetString(160368),
                                                    (string) (LanguageManager.zd94RQp3kH("gsP", "gLL")),
                                                    GetString(141898)));
                }
                sbInfo.AppendLine(GetString(141898));

                htmlMain.LinkClicked += htmlMain_LinkClicked;
                // AutoSizeHeightOnly is switched on before Text is assigned, so the label's Height
                // reflects the rendered content when it is read below.
                htmlMain.AutoSizeHeightOnly = true;
                htmlMain.Text = (string) (ResourceManager.HTML_WrapWithStyles(sbInfo.ToString()));

                try
                {
                    int iHeight = htmlMain.Height;
                    // Keeps a minimum body height. A 30 px label is treated as 50, giving a card
                    // Height of 240, while a 107 px label gives 297. The 190 added covers the
                    // header and the button row.
                    if (iHeight < 40)
                    {
                        iHeight = 50;
                    }
                    Height = iHeight + 190;
                }
                catch
                {
                }
            }
            catch (Exception e)
            {
                // Construction errors are logged, not rethrown, so the host still receives a
                // control.
                LogManager.logError(GetString(86), GetString(160600), GetString(160600), GetString(116), e);
            }
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    if ((components != null))
                    {
                        components.Dispose();
                    }

                    // Detaches the handler added in the constructor, which mirrors the
                    // subscription made there.
                    htmlMain.LinkClicked -= htmlMain_LinkClicked;
                }
            }
            catch (Exception e)
            {
                LogManager.logError(GetString(86), GetString(160600), GetString(131352), GetString(116), e);
            }
            finally
            {
                // Runs in finally so the base control is disposed even if the cleanup above
                // throws.
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Every resource string in this class comes through this lookup by integer id.
        /// </summary>
        private static string GetString(int id)
        {
            return (string) PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.MY5Ftdox5e(id);
        }

        /// <summary>
        /// Designer-style layout for a 478x276 card: the buttons and the logo are anchored to the
        /// bottom, and the left strip docks to the left. Several fonts, colors and texts set here
        /// are overwritten later by the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            menuActions = new ContextMenuStrip(components);
            menuitemView = new ToolStripMenuItem();
            menuitemExclusion = new ToolStripMenuItem();
            htmlMain = new HtmlLabel();
            lblSubHeader = new Label();
            panelLeft = new Panel();
            cmdRemove = new Button();
            cmdIgnore = new Button();
            lnkActionOptions = new LinkLabel();
            pictHeader = new PictureBox();
            lblTitle = new Label();
            pictLogo = new PictureBox();
            menuActions.SuspendLayout();
            ((ISupportInitialize) pictHeader).BeginInit();
            ((ISupportInitialize) pictLogo).BeginInit();
            SuspendLayout();

            menuActions.ForeColor = Color.FromArgb(40, 48, 46);
            menuActions.Items.AddRange(new ToolStripItem[] {menuitemView, menuitemExclusion});
            menuActions.Name = GetString(156124);
            menuActions.Size = new Size(158, 48);

            menuitemView.Name = GetString(156150);
            menuitemView.Size = new Size(157, 22);
            menuitemView.Text = GetString(156178);
            menuitemView.Click += menuitemView_Click;

            menuitemExclusion.Name = GetString(156272);
            menuitemExclusion.Size = new Size(157, 22);
            menuitemExclusion.Text = GetString(156310);
            menuitemExclusion.Click += menuitemExclusion_Click;

            htmlMain.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            htmlMain.AutoSize = false;
            htmlMain.BackColor = Color.Transparent;
            htmlMain.BaseStylesheet = null;
            htmlMain.IsContextMenuEnabled = false;
            htmlMain.IsSelectionEnabled = false;
            htmlMain.Location = new Point(32, 89);
            htmlMain.Name = GetString(151434);
            htmlMain.Size = new Size(424, 107);
            htmlMain.TabIndex = 18;
            htmlMain.Text = GetString(151454);

            lblSubHeader.AutoEllipsis = true;
            lblSubHeader.BackColor = Color.Transparent;
            lblSubHeader.ForeColor = Color.FromArgb(255, 153, 28);
            lblSubHeader.Location = new Point(73, 52);
            lblSubHeader.Name = GetString(156454);
            lblSubHeader.Size = new Size(427, 23);
            lblSubHeader.TabIndex = 14;
            lblSubHeader.Text = GetString(151418);

            panelLeft.BackColor = Color.FromArgb(255, 153, 28);
            panelLeft.Dock = DockStyle.Left;
            panelLeft.Location = new Point(0, 0);
            panelLeft.Name = GetString(151332);
            panelLeft.Size = new Size(5, 276);
            panelLeft.TabIndex = 12;

            cmdRemove.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cmdRemove.BackColor = Color.FromArgb(255, 153, 28);
            cmdRemove.ForeColor = Color.White;
            cmdRemove.Location = new Point(356, 217);
            cmdRemove.Name = GetString(156540);
            cmdRemove.Size = new Size(100, 34);
            cmdRemove.TabIndex = 15;
            cmdRemove.Text = GetString(136676);
            cmdRemove.Click += cmdRemove_Click;

            cmdIgnore.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cmdIgnore.BackColor = Color.FromArgb(240, 240, 240);
            cmdIgnore.ForeColor = Color.White;
            cmdIgnore.Location = new Point(245, 217);
            cmdIgnore.Name = GetString(156518);
            cmdIgnore.Size = new Size(100, 34);
            cmdIgnore.TabIndex = 16;
            cmdIgnore.Text = GetString(151662);
            cmdIgnore.Click += cmdIgnore_Click;

            lnkActionOptions.ActiveLinkColor = Color.FromArgb(39, 120, 230);
            lnkActionOptions.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            lnkActionOptions.AutoSize = true;
            lnkActionOptions.BackColor = Color.Transparent;
            lnkActionOptions.DisabledLinkColor = Color.FromArgb(180, 180, 180);
            lnkActionOptions.ForeColor = Color.FromArgb(39, 120, 230);
            lnkActionOptions.LinkBehavior = LinkBehavior.HoverUnderline;
            lnkActionOptions.LinkColor = Color.FromArgb(39, 120, 230);
            lnkActionOptions.Location = new Point(193, 227);
            lnkActionOptions.Name = GetString(156482);
            lnkActionOptions.Size = new Size(31, 13);
            lnkActionOptions.TabIndex = 17;
            lnkActionOptions.TabStop = true;
            lnkActionOptions.Text = GetString(151762);
            lnkActionOptions.VisitedLinkColor = Color.FromArgb(39, 120, 230);
            lnkActionOptions.LinkClicked += lnkActionOptions_LinkClicked;

            pictHeader.BackColor = Color.Transparent;
            pictHeader.Image = Resources.oMdsGrSYBT();
            pictHeader.Location = new Point(30, 30);
            pictHeader.Name = GetString(151478);
            pictHeader.Size = new Size(42, 42);
            pictHeader.TabIndex = 19;
            pictHeader.TabStop = false;

            lblTitle.AutoEllipsis = true;
            lblTitle.BackColor = Color.Transparent;
            lblTitle.ForeColor = Color.FromArgb(255, 153, 28);
            lblTitle.Location = new Point(73, 32);
            lblTitle.Name = GetString(151398);
            lblTitle.Size = new Size(374, 23);
            lblTitle.TabIndex = 20;
            lblTitle.Text = GetString(151418);

            pictLogo.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            pictLogo.BackColor = Color.Transparent;
            pictLogo.Image = Resources.pgjS9ohhUV();
            pictLogo.Location = new Point(30, 216);
            pictLogo.Name = GetString(151502);
            pictLogo.Size = new Size(128, 36);
            pictLogo.TabIndex = 21;
            pictLogo.TabStop = false;

            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.White;
            Controls.Add(pictLogo);
            Controls.Add(lblSubHeader);
            Controls.Add(lblTitle);
            Controls.Add(htmlMain);
            Controls.Add(panelLeft);
            Controls.Add(cmdRemove);
            Controls.Add(cmdIgnore);
            Controls.Add(lnkActionOptions);
            Controls.Add(pictHeader);
            Name = GetString(160600);
            Size = new Size(478, 276);
            Paint += AlertSuspiciousFileUnhandled_Paint;
            MouseDown += AlertSuspiciousFileUnhandled_MouseDown;
            menuActions.ResumeLayout(false);
            ((ISupportInitialize) pictHeader).EndInit();
            ((ISupportInitialize) pictLogo).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        private void htmlMain_LinkClicked(object sender, HtmlLinkClickedEventArgs e)
        {
            try
            {
                // Links starting with the GetString(130712) prefix open in the web browser.
                // Otherwise, only a case-insensitive match with GetString(154672) runs the same
                // command as menuitemView_Click. Any other link is ignored.
                if (e.Link.StartsWith(GetString(130712)))
                {
                    ProcessesUtils.executeProcessWebBrowser(e.Link, true);
                }
                else
                {
                    if (e.Link.Equals(GetString(154672), StringComparison.OrdinalIgnoreCase))
                    {
                        // FilePath is placed between two fixed strings to form the argument line
                        // for the executable named by GetString(139482).
                        ProcessesUtils.executeProcess(
                            GetString(139482),
                            string.Concat(GetString(154698), FilePath, GetString(148250)),
                            ProcessWindowStyle.Normal);
                    }
                }
            }
            catch (Exception errorException)
            {
                LogManager.logError(GetString(86), GetString(160600), GetString(154720), GetString(116), errorException);
            }
        }

        private void AlertSuspiciousFileUnhandled_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                NativeMethods.ReleaseCapture();
                // Releasing the mouse capture and then sending WM_NCLBUTTONDOWN with HTCAPTION
                // (161, 2) to the parent form makes a press anywhere on the card drag the form as
                // if by its title bar. If there is no parent form, the failure is swallowed.
                NativeMethods.SendMessage(ParentForm.Handle, 161, (IntPtr.Zero + 2), IntPtr.Zero);
            }
            catch
            {
            }
        }

        private void cmdRemove_Click(object sender, EventArgs e)
        {
            SubscriptionStatuses Code;
            SubscriptionStatuses status;
            ScanDetectionObject SDO;
            try
            {
                // License checks apply only outside QuiteMode. In quiet mode removal goes straight
                // to the confirmation dialog.
                if (!Program.QuiteMode)
                {
                    // In Removal license mode only a Registered subscription may proceed. Any
                    // other status shows a message, opens a web page and leaves the card in place.
                    if (ConfigurationManager.LicenseMode == ConfigurationManager.LicenseModes.Removal)
                    {
                        Code = Reason.rsUI.Managers.SubscriptionManager.GetSubscriptionStatus();
                        if (Code != SubscriptionStatuses.Registered)
                        {
                            frmMessageBox.showMessage(ParentForm,
                                               GetString(153038),
                                               GetString(153640),
                                               MessageBoxButtons.OK,
                                               MessageBoxDefaultButton.Button1,
                                               MessageBoxIcon.Asterisk,
                                               false);
                            Manager.OpenWebPage(false, GetString(160660), GetString(153702));
                            return;
                        }
                    }
                    else if (ConfigurationManager.LicenseMode == ConfigurationManager.LicenseModes.Trial)
                    {
                        // In Trial mode the Expired, None and Cancelled statuses are blocked; any
                        // other status continues. Other license modes skip both checks.
                        status = Reason.rsUI.Managers.SubscriptionManager.GetSubscriptionStatus();
                        if (status == SubscriptionStatuses.Expired ||
                            status == SubscriptionStatuses.None ||
                            status == SubscriptionStatuses.Cancelled)
                        {
                            frmMessageBox.showMessage(ParentForm,
                                               GetString(153720),
                                               GetString(153640),
                                               MessageBoxButtons.OK,
                                               MessageBoxDefaultButton.Button1,
                                               MessageBoxIcon.Asterisk,
                                               false);
                            Manager.OpenWebPage(false, GetString(160660), GetString(153702));
                            return;
                        }
                    }
                }

                // Nothing is logged or queued unless the user answers Yes. A No answer leaves the
                // card showing.
                if (frmMessageBox.showMessage(
                        ParentForm,
                        (string) (LanguageManager.zd94RQp3kH("gsQ", "gQk")),
                        (string) (LanguageManager.zd94RQp3kH("gsR", "gQG")),
                        MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button3,
                        MessageBoxIcon.Question,
                        false) == DialogResult.Yes)
                {
                    // The event entry is queued with the SHA1 and path captured at construction,
                    // before the file is handed to quarantine.
                    EventLogManager.addQueuedEventLog(new EventLog(GetString(155958), SHA1, FilePath,
                                                                   GetString(136676),
                                                                   GetString(161160), 0, 0, 0, 0, 0, 0, 0,
                                                                   (string) Program.CurrentVersion,
                                                                   (string) ConfigurationManager.FeaturesActive));
                    SDO = new ScanDetectionObject(FilePath);
                    // The second quarantineQueueAdd argument is false only when running quietly
                    // with the UI hidden. Every other case passes true, and the third argument is
                    // always true.
                    if (Program.QuiteMode && !Program.QuiteModeUIVisible)
                    {
                        QuarantineQueueManager.quarantineQueueAdd(SDO, false, true);
                    }
                    else
                    {
                        QuarantineQueueManager.quarantineQueueAdd(SDO, true, true);
                    }
                    ((frmAlerts) ParentForm).RemoveAlert(this, AlertObject);
                }
            }
            catch (Exception errorException)
            {
                LogManager.logError(GetString(86), GetString(160600), GetString(154298), GetString(116), errorException);
            }
        }

        private void cmdIgnore_Click(object sender, EventArgs e)
        {
            try
            {
                // Ignoring passes sync=false, which selects the shorter active-detection value
                // inside IgnoreFile.
                IgnoreFile(false);
                ((frmAlerts) ParentForm).RemoveAlert(this, AlertObject);
            }
            catch (Exception errorException)
            {
                LogManager.logError(GetString(86), GetString(160600), GetString(161210), GetString(116), errorException);
            }
        }

        /// <summary>
        /// The process cleanup has its own try, so a failure there is logged and the event log
        /// entry and ProtectionManager registrations still run. The sync flag only chooses the
        /// value given to addActiveDetection.
        /// </summary>
        private void IgnoreFile(bool sync)
        {
            try
            {
                try
                {
                    // Every process whose image comes from FilePath is resumed and detached, one
                    // by one. An empty list skips the loop.
                    List<int> Pids = ProcessesUtils.getPIDsFromFilePath(FilePath);
                    if (Pids.Count > 0)
                    {
                        foreach (int PID in Pids)
                        {
                            // If the first resume call reports failure, it is tried a second
                            // time. The process is detached from scanning either way.
                            if (!ProcessesUtils.resumeProcess(PID))
                            {
                                ProcessesUtils.resumeProcess(PID);
                            }
                            ProcessScanHandler.detachProcess(PID);
                        }
                    }
                }
                catch (Exception e)
                {
                    LogManager.logError(GetString(86), GetString(160600), GetString(154644), GetString(161244), e);
                }

                EventLogManager.addQueuedEventLog(new EventLog(GetString(155958), SHA1, FilePath,
                                                               GetString(151662),
                                                               GetString(161160), 0, 0, 0, 0, 0, 0, 0,
                                                               (string) Program.CurrentVersion,
                                                               (string) ConfigurationManager.FeaturesActive));
                // The path is first added as an active alert, then as an active detection with
                // 10000000 when sync is true or 43200 when false, and then as an ignored detection
                // with 1200 in both cases.
                AlertManagerRTP.AddActiveAlert(FilePath);
                Reason.rsEngine.ProtectionManager.addActiveDetection(FilePath, sync ? 10000000 : 43200);
                Reason.rsEngine.ProtectionManager.addIgnoreDetection(FilePath, 1200);
            }
            catch (Exception e)
            {
                LogManager.logError(GetString(86), GetString(160600), GetString(154644), GetString(116), e);
            }
        }

        private void lnkActionOptions_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // The menu opens above and to the left of the link's right edge, 3 px higher than
                // the link's top.
                menuActions.Show(lnkActionOptions,
                                 new Point(lnkActionOptions.Width, -3),
                                 ToolStripDropDownDirection.AboveLeft);
            }
            catch (Exception errorException)
            {
                LogManager.logError(GetString(86), GetString(160600), GetString(154764), GetString(116), errorException);
            }
        }

        private void menuitemView_Click(object sender, EventArgs e)
        {
            try
            {
                // Same command as the open-file link in the HTML body, with FilePath placed
                // between the same two fixed strings.
                ProcessesUtils.executeProcess(GetString(139482),
                                              string.Concat(GetString(154698), FilePath, GetString(148250)),
                                              ProcessWindowStyle.Normal);
            }
            catch (Exception errorException)
            {
                LogManager.logError(GetString(86), GetString(160600), GetString(154924), GetString(116), errorException);
            }
        }

        private void menuitemExclusion_Click(object sender, EventArgs e)
        {
            try
            {
                // The confirmation text replaces the GetString(145002) token with FilePath, so the
                // user sees the exact path to be excluded.
                if (frmMessageBox.showMessage(ParentForm,
                                       ((string) (LanguageManager.zd94RQp3kH("gsS", "gbq"))).Replace(
                                           GetString(145002),
                                           FilePath),
                                       (string) (LanguageManager.zd94RQp3kH("gsT", "gbH")),
                                       MessageBoxButtons.YesNo,
                                       MessageBoxDefaultButton.Button3,
                                       MessageBoxIcon.Question,
                                       false) == DialogResult.Yes)
                {
                    EventLogManager.addQueuedEventLog(new EventLog(GetString(155958),
                                                                   SHA1, FilePath,
                                                                   GetString(156004),
                                                                   GetString(161160), 0, 0, 0, 0,
                                                                   0, 0, 0,
                                                                   (string) Program.CurrentVersion,
                                                                   (string) ConfigurationManager.FeaturesActive));
                    // The exclusion is stored as a File-type entry for the full path, after the
                    // event log entry is queued.
                    Exclusions.addExclusion(new Exclusions.Exclusion(ScanDetectionObject.ObjectTypes.File,
                                                                     FilePath));
                    // The exclusion path calls IgnoreFile with sync=true, so the path gets the
                    // larger active-detection value (10000000), not the 43200 used by the Ignore
                    // button.
                    IgnoreFile(true);
                    ((frmAlerts) ParentForm).RemoveAlert(this, AlertObject);
                }
            }
            catch (Exception errorException)
            {
                LogManager.logError(GetString(86), GetString(160600), GetString(155372), GetString(116), errorException);
            }
        }

        private void AlertSuspiciousFileUnhandled_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                // Draws a 167x267 image pinned to the bottom-left corner. With the default client
                // height of 276 its top lands at y=9, and as the card grows it stays on the bottom
                // edge. Paint errors are swallowed.
                Rectangle p = new Rectangle(0, (ClientSize.Height - 267), 167,
                                            267);
                e.Graphics.DrawImage(Resources.L2fJvDB4ht(), p);
            }
            catch
            {
            }
        }
    }
}
