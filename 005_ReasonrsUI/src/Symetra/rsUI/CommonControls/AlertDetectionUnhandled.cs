/*
 * Shows an alert card for one scan detection, with Remove and Ignore buttons and an actions menu.
 * The constructor styles the controls. For file detections it fills the header, the subheader and
 * an HTML body with risk text, scan notes and the path, then sizes the card from the rendered body
 * height. In quiet mode with no visible UI, it restyles the same controls into a compact banner.
 * Remove passes a license check and then queues the detection for quarantine. Ignore, Add to
 * exclusions and the false-positive item go through detachDetection, which resumes and detaches
 * processes running from the path and registers suppressions. Each completed action hands the card
 * back to the hosting frmAlerts through finalizeAlertDisplay, so the card must be placed on that
 * form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Symetra.rsEngine;
using Symetra.rsEngine.Utilities;
using Symetra.rsEngine.ProcessManager;
using Symetra.rsUI.Domain;
using Symetra.rsUI.Managers;
using Symetra.rsUI.Properties;
using Symetra.rsUICtls;
using Symetra.rsUtils;
using Symetra.rsEngine.ScanManager;

namespace Symetra.rsUI.CommonControls
{
    internal class AlertDetectionUnhandled : UserControl
    {
        /// <summary>
        /// The detection shown by this card. Its ObjectType decides which constructor text and
        /// which detachDetection work apply; only File detections fill the body and get detached.
        /// </summary>
        ScanDetectionObject oScanDetectionObject;
        AlertManager.AlertTypes AlertType;
        /// <summary>
        /// An opaque value passed back unchanged to frmAlerts.finalizeAlertDisplay whenever an
        /// action completes.
        /// </summary>
        object AlertObject;
        /// <summary>
        /// Stays empty unless the detection is a file, and is copied into every event log this card
        /// sends or queues.
        /// </summary>
        string SHA1 = "";
        /// <summary>
        /// When true, the body leaves out the risk line, the header uses the unhandled1a
        /// translation, and ignoring skips the confirmation dialog.
        /// </summary>
        bool CanDelegateToUnchecky = false;

        private IContainer components;
        private Symetra.rsUICtls.BaseControls.Panel panelLeft;
        private Symetra.rsUICtls.BaseControls.ContextMenuStrip menuActions;
        private Label lblHeader;
        private Label lblSubHeader;
        private Symetra.rsUICtls.BaseControls.Button cmdIgnore;
        private Symetra.rsUICtls.BaseControls.Button cmdRemove;
        private Symetra.rsUICtls.BaseControls.LinkLabel lnkActionOptions;
        private Symetra.rsUICtls.HtmlRenderer.HtmlLabel htmlMain;
        private ToolStripMenuItem menuitemView;
        private ToolStripMenuItem menuitemMore;
        private ToolStripMenuItem menuitemExclusion;
        private ToolStripMenuItem menuitemFalsePositive;
        private Symetra.rsUICtls.BaseControls.PictureBox pictLeftIcon;
        private Symetra.rsUICtls.BaseControls.PictureBox pictHeader;
        private Symetra.rsUICtls.BaseControls.Panel panel1;

        /// <summary>
        /// The whole body sits in one try, so an exception partway through leaves the card partly
        /// styled and only logged. InitializeComponent must run before any control property is set,
        /// because it creates the controls.
        /// </summary>
        internal AlertDetectionUnhandled(ScanDetectionObject oDetection, AlertManager.AlertTypes oAlertType, object oAlertObject)
        {
            try
            {
                DoubleBuffered = true;
                InitializeComponent();
                oScanDetectionObject = oDetection;
                AlertType = oAlertType;
                AlertObject = oAlertObject;

                menuActions.Font = ResourceManager.FontDefault;

                lblHeader.Font = new Font(ResourceManager.FontNameRegular, 10, FontStyle.Bold);
                lblHeader.ForeColor = ColorTable.ColorRisk;
                lblSubHeader.Font = ResourceManager.FontDefault;
                lblSubHeader.ForeColor = ColorTable.ColorFaceOnWhiteLight;
                cmdRemove.Font = ResourceManager.FontButton;
                cmdRemove.setButtonOKRisk();
                // Translations replace the default texts that InitializeComponent assigned from
                // the same language constants.
                cmdRemove.Text = LanguageManager.GetTranslation(Domain.LanguageConstants.LANG_button1_static , Domain.LanguageConstants.LANG_button1);
                cmdIgnore.Font = ResourceManager.FontDefault;
                cmdIgnore.setButtonCancel();
                cmdIgnore.Text = LanguageManager.GetTranslation(Domain.LanguageConstants.LANG_button2_static, Domain.LanguageConstants.LANG_button2);
                lnkActionOptions.Font = ResourceManager.FontDefault;
                lnkActionOptions.LinkColor = ColorTable.ColorFaceOnWhiteLight;
                lnkActionOptions.ActiveLinkColor = ColorTable.ColorFaceOnWhiteDefault;
                lnkActionOptions.Text = LanguageManager.GetTranslation(Domain.LanguageConstants.LANG_actions_static, Domain.LanguageConstants.LANG_actions);
                StringBuilder sb = new StringBuilder("");

                // Only file detections fill the labels and the body. For any other type both
                // labels stay empty and the HTML body is built from an empty string.
                if (oScanDetectionObject.ObjectType == ScanDetectionObject.ObjectTypes.File)
                {
                    FileObject oFileObject = (FileObject)oScanDetectionObject.DetectionObject;
                    SHA1 = oFileObject.SHA1;
                    // A fresh ScanObject keyed by the file's SHA1 replaces whatever the file
                    // object held; its Notes and ScanDetermination feed the reason line below.
                    oFileObject.ScanObject = new ScanObject(oFileObject.SHA1);
                    // Either check alone is enough to set the flag.
                    CanDelegateToUnchecky = UncheckyManager.canDelegateToUnchecky(oFileObject) || WhitelistManager.isWhitelistedFile_IC(oFileObject);
                    // The header is the chosen first phrase, then " : ", then the unhandled2
                    // phrase and a trailing space.
                    lblHeader.Text = (CanDelegateToUnchecky ? LanguageManager.GetTranslation(Domain.LanguageConstants.LANG_unhandled1a_static, Domain.LanguageConstants.LANG_unhandled1a) : LanguageManager.GetTranslation(Domain.LanguageConstants.LANG_unhandled1_static, Domain.LanguageConstants.LANG_unhandled1)) + " : " + LanguageManager.GetTranslation(Domain.LanguageConstants.LANG_unhandled2_static, Domain.LanguageConstants.LANG_unhandled2) + " ";

                    string sDetectionName = oScanDetectionObject.DetectionName;
                    lblSubHeader.Text = sDetectionName;

                    // The risk line is added only when not delegating. CRITICAL and DANGEROUS use
                    // the why1_1 text; MEDIUM and every other risk use the why1_2 text.
                    if (!CanDelegateToUnchecky)
                    {
                        if (oScanDetectionObject.Risk == ScanObject.Risks.CRITICAL)
                            sb.AppendLine(ColorTable.Danger4 + LanguageManager.GetTranslation(Domain.LanguageConstants.LANG_why1_static, Domain.LanguageConstants.LANG_why1) + " : " + LanguageManager.GetTranslation(Domain.LanguageConstants.LANG_why1_1_static, Domain.LanguageConstants.LANG_why1_1) + ColorTable.Danger5);
                        else if (oScanDetectionObject.Risk == ScanObject.Risks.DANGEROUS)
                            sb.AppendLine(ColorTable.Danger4 + LanguageManager.GetTranslation(Domain.LanguageConstants.LANG_why1_static, Domain.LanguageConstants.LANG_why1) + " : " + LanguageManager.GetTranslation(Domain.LanguageConstants.LANG_why1_1_static, Domain.LanguageConstants.LANG_why1_1) + ColorTable.Danger5);
                        else if (oScanDetectionObject.Risk == ScanObject.Risks.MEDIUM)
                            sb.AppendLine(ColorTable.Danger4 + LanguageManager.GetTranslation(Domain.LanguageConstants.LANG_why1_static, Domain.LanguageConstants.LANG_why1) + " : " + LanguageManager.GetTranslation(Domain.LanguageConstants.LANG_why1_2_static, Domain.LanguageConstants.LANG_why1_2) + ColorTable.Danger5);
                        else
                            sb.AppendLine(ColorTable.Danger4 + LanguageManager.GetTranslation(Domain.LanguageConstants.LANG_why1_static, Domain.LanguageConstants.LANG_why1) + " : " + LanguageManager.GetTranslation(Domain.LanguageConstants.LANG_why1_2_static, Domain.LanguageConstants.LANG_why1_2) + ColorTable.Danger5);
                    }

                    if (oFileObject.ScanObject != null)
                    {
                        // Notes longer than five characters take precedence. Otherwise DANGEROUS
                        // or DANGEROUSUNCONFIRMED add why2, UNDESIRABLE adds why3, and any other
                        // determination adds no line.
                        if (oFileObject.ScanObject.Notes.Length > 5)
                            sb.AppendLine(ColorTable.Danger4 + ColorTable.HTMLFaceOnWhiteLight + " : " + oFileObject.ScanObject.Notes + ColorTable.Danger5);
                        else if (oFileObject.ScanObject.ScanDetermination == ScanObject.ScanDeterminations.DANGEROUS || oFileObject.ScanObject.ScanDetermination == ScanObject.ScanDeterminations.DANGEROUSUNCONFIRMED)
                            sb.AppendLine(ColorTable.Danger4 + ColorTable.HTMLFaceOnWhiteLight + " : " + LanguageManager.GetTranslation(Domain.LanguageConstants.LANG_why2_static, Domain.LanguageConstants.LANG_why2) + ColorTable.Danger5);
                        else if (oFileObject.ScanObject.ScanDetermination == ScanObject.ScanDeterminations.UNDESIRABLE)
                            sb.AppendLine(ColorTable.Danger4 + ColorTable.HTMLFaceOnWhiteLight + " : " + LanguageManager.GetTranslation(Domain.LanguageConstants.LANG_why3_static, Domain.LanguageConstants.LANG_why3) + ColorTable.Danger5);
                    }

                    // The closing lines show the path formatted by displayPath, each wrapped in
                    // the ColorTable Danger4 and Danger5 fragments.
                    sb.AppendLine(ColorTable.Danger4 + ColorTable.HTMLFaceOnWhiteLight + " : ");
                    sb.AppendLine(ColorTable.Danger4 + StringUtils.displayPath(oScanDetectionObject.DetectionObjectPath) + ColorTable.Danger5);
                    sb.AppendLine(ColorTable.Danger5);
                }

                // Subscribed here, not in InitializeComponent, and removed again in Dispose when
                // disposing.
                htmlMain.LinkClicked += htmlMain_LinkClicked;

                // Set before Text is assigned; the final card height is computed from
                // htmlMain.Height after this text is in place.
                htmlMain.AutoSizeHeightOnly = true;
                htmlMain.Text = ResourceManager.FormatHtml(sb.ToString());

                int iExtraHeight = 0;
                // Quiet mode with a hidden main UI turns the card into a dark-red top banner with
                // a blank 48x48 icon, a larger header, and a shifted body and buttons. Its own try
                // means a failure here is logged and the height below is still computed.
                if (Program.QuiteMode && !Program.QuiteModeUIVisible)
                {
                    try
                    {
                        pictHeader.Visible = false;
                        panelLeft.BackColor = Color.FromArgb(172, 1, 0);
                        panelLeft.Height = 62;
                        panelLeft.Dock = DockStyle.Top;
                        pictLeftIcon.Image = Resources.blank;
                        pictLeftIcon.Size = new Size(48, 48);
                        pictLeftIcon.Location = new Point(11, 7);
                        lblHeader.Text = LanguageManager.GetTranslation(Domain.LanguageConstants.LANG_unhandled3_static, Domain.LanguageConstants.LANG_unhandled3);
                        lblHeader.Font = new Font(ResourceManager.FontNameRegular, 11, FontStyle.Regular);
                        lblHeader.BackColor = Color.FromArgb(172, 1, 0);
                        lblHeader.ForeColor = Color.White;
                        lblHeader.Location = new Point(62, 20);
                        // Widths follow the card's current Width; with the designer size of 478
                        // this gives 438.
                        lblHeader.Width = Width - 40;
                        // A non-empty subheader (a file's detection name) is placed into the
                        // unhandled4 text; an empty one is replaced by the unknown_unhandled text.
                        lblSubHeader.Text = (lblSubHeader.Text.Length > 0) ? LanguageManager.GetTranslation(Domain.LanguageConstants.LANG_unhandled4_static, Domain.LanguageConstants.LANG_unhandled4).Replace(" ", lblSubHeader.Text) : LanguageManager.GetTranslation(Domain.LanguageConstants.LANG_unknown_unhandled_static, Domain.LanguageConstants.LANG_unknown_unhandled);
                        lblSubHeader.ForeColor = Color.Black;
                        lblSubHeader.Location = new Point(14, 82);
                        lblSubHeader.Width = Width - 40;
                        lblSubHeader.Height = lblSubHeader.Height + 16;
                        htmlMain.Location = new Point(17, 120);
                        htmlMain.Width = Width - 40;
                        iExtraHeight = 30;
                        lnkActionOptions.Left = 14;
                        // The link and both buttons move down 8 pixels, in line with the taller
                        // subheader above them.
                        lnkActionOptions.Top = lnkActionOptions.Top + 8;
                        cmdIgnore.Top = cmdIgnore.Top + 8;
                        cmdIgnore.Width = cmdIgnore.Width - 8;
                        cmdRemove.Font = new Font(ResourceManager.FontNameRegular, 10, FontStyle.Bold);
                        cmdRemove.Top = cmdRemove.Top + 8;
                        // Left moves 8 left and width grows by 16, so the right edge also moves 8
                        // right: 356+100=456 becomes 348+116=464.
                        cmdRemove.Left = cmdRemove.Left - 8;
                        cmdRemove.Width = cmdRemove.Width + 16;
                        cmdRemove.BackColor = Color.FromArgb(204, 204, 204);
                        cmdRemove.BackColorHot = Color.FromArgb(204, 204, 204);
                        cmdRemove.BackColorPressed = Color.FromArgb(122, 122, 122);
                        cmdRemove.ForeColor = Color.Black;
                        cmdRemove.ForeColorHot = Color.Black;
                        cmdRemove.ForeColorPressed = Color.Black;
                        cmdRemove.ShowBorder = true;
                        cmdRemove.BorderColor = Color.FromArgb(204, 204, 204);
                        cmdRemove.BorderColorHot = Color.FromArgb(122, 122, 122);
                        cmdRemove.BorderColorPressed = Color.FromArgb(122, 122, 122);
                    }
                    catch (Exception oException)
                    {
                        LogManager.logError("AlertDetectionUnhandled", "AlertDetectionUnhandled", "AlertDetectionUnhandled", "", oException);
                    }
                }

                try
                {
                    // Card height is the body height plus 190, plus 30 in quiet banner mode. A
                    // body under 40 is raised to 50: a 30-pixel body gives 240 normally or 270 in
                    // banner mode, and a 110-pixel body gives 300.
                    int height = htmlMain.Height;
                    if (height < 40)
                        height = 50;
                    Height = height + 190 + iExtraHeight;
                }
                catch
                {
                }
            }
            catch (Exception oException)
            {
                LogManager.logError("AlertDetectionUnhandled", "AlertDetectionUnhandled", "AlertDetectionUnhandled", "", oException);
            }
        }

        /// <summary>
        /// When disposing, releases the designer components and detaches the link handler the
        /// constructor added. base.Dispose sits in finally so it runs even if that cleanup throws.
        /// </summary>
        protected override void Dispose(bool finalize)
        {
            try
            {
                if (finalize)
                {
                    if (components != null)
                        components.Dispose();
                    htmlMain.LinkClicked -= htmlMain_LinkClicked;
                }
            }
            catch (Exception oException)
            {
                LogManager.logError("AlertDetectionUnhandled", "AlertDetectionUnhandled", "Dispose", "", oException);
            }
            finally
            {
                base.Dispose(finalize);
            }
        }

        #region "Private Methods"
        /// <summary>
        /// Queues the detection for quarantine, then closes the card through frmAlerts. A failed
        /// license check shows a message and the upgrade offer and returns without queuing or
        /// closing.
        /// </summary>
        private void removeObject()
        {
            try
            {
                // The license check is skipped entirely in quiet mode.
                if (!Program.QuiteMode)
                {
                    if (ConfigurationManager.LicenseMode == ConfigurationManager.LicenseModes.Removal)
                    {
                        Symetra.rsUtils.SubscriptionManager.SubscriptionStatuses oSubscriptionStatus = Managers.SubscriptionManager.LicenseStatus;
                        // In Removal mode, any status other than Active blocks removal.
                        if (oSubscriptionStatus != Symetra.rsUtils.SubscriptionManager.SubscriptionStatuses.Active)
                        {
                            Program.ShowMessageBox(ParentForm, Domain.LanguageConstants.LANG_ok1, Domain.LanguageConstants.LANG_ok1a, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1, MessageBoxIcon.Asterisk, false);
                            Program.ShowUpgradeOffer(false, "", "");
                            return;
                        }
                    }
                    else if (ConfigurationManager.LicenseMode == ConfigurationManager.LicenseModes.Trial)
                    {
                        Symetra.rsUtils.SubscriptionManager.SubscriptionStatuses oSubscriptionStatus = Managers.SubscriptionManager.LicenseStatus;
                        // In Trial mode, only these three statuses block removal; every other
                        // status passes.
                        if (oSubscriptionStatus == Symetra.rsUtils.SubscriptionManager.SubscriptionStatuses.NotActive || oSubscriptionStatus == Symetra.rsUtils.SubscriptionManager.SubscriptionStatuses.NoVersionFileFound || oSubscriptionStatus == Symetra.rsUtils.SubscriptionManager.SubscriptionStatuses.CanceledManual)
                        {
                            Program.ShowMessageBox(ParentForm, Domain.LanguageConstants.LANG_trial_expired1, Domain.LanguageConstants.LANG_ok1a, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1, MessageBoxIcon.Asterisk, false);
                            Program.ShowUpgradeOffer(false, "", "");
                            return;
                        }
                    }
                }

                // Same call in both cases; only the second argument differs, false for hidden
                // quiet mode and true otherwise.
                if (Program.QuiteMode && !Program.QuiteModeUIVisible)
                    QuarantineQueueManager.queueDetection(oScanDetectionObject, false, true);
                else
                    QuarantineQueueManager.queueDetection(oScanDetectionObject, true, true);
                // The cast requires the parent to be frmAlerts. Otherwise the exception is caught
                // and logged, and the card stays open.
                frmAlerts oFrmAlerts = (frmAlerts)ParentForm;
                oFrmAlerts.finalizeAlertDisplay(this, AlertObject);
            }
            catch (Exception oException)
            {
                LogManager.logError("AlertDetectionUnhandled", "AlertDetectionUnhandled", "removeObject", "", oException);
            }
        }

        /// <summary>
        /// Adapts ignoreDetection to the EventHandler signature.
        /// </summary>
        private void ignoreDetectionGlobally(object sender, EventArgs e)
        {
            ignoreDetection();
        }

        /// <summary>
        /// Detaches the detection for the shorter duration and closes the card. It asks first
        /// unless CanDelegateToUnchecky is set, and does nothing if the user answers No.
        /// </summary>
        private void ignoreDetection()
        {
            try
            {
                // The || short-circuits, so the dialog is never shown when delegating. No
                // (Button2) is the default answer.
                if (CanDelegateToUnchecky || MessageBox.Show(ParentForm, LanguageManager.GetTranslation(Domain.LanguageConstants.LANG_ignore1_static, Domain.LanguageConstants.LANG_ignore1), LanguageManager.GetTranslation(Domain.LanguageConstants.LANG_ignore2_static, Domain.LanguageConstants.LANG_ignore2), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    detachDetection(false);
                    frmAlerts oFrmAlerts = (frmAlerts)ParentForm;
                    oFrmAlerts.finalizeAlertDisplay(this, AlertObject);
                }
            }
            catch (Exception oException)
            {
                LogManager.logError("AlertDetectionUnhandled", "AlertDetectionUnhandled", "ignoreDetection", "", oException);
            }
        }

        /// <summary>
        /// Only File detections are handled; for other types this does nothing. bPermanent picks
        /// the longer active-detection duration, while the ignore entry always uses 43200.
        /// </summary>
        private void detachDetection(bool bPermanent)
        {
            try
            {
                if (oScanDetectionObject.ObjectType == ScanDetectionObject.ObjectTypes.File)
                {
                    // Each process whose image comes from the detected path is resumed and then
                    // detached from process scanning.
                    List<int> lPIDS = ProcessesUtils.getPIDsFromFilePath(oScanDetectionObject.DetectionObjectPath);
                    if (lPIDS.Count > 0)
                    {
                        foreach (int PID in lPIDS)
                        {
                            // resumeProcessZw is tried only when resumeProcess reports failure.
                            if (!ProcessesUtils.resumeProcess(PID))
                                ProcessesUtils.resumeProcessZw(PID);
                            ProcessScanHandler.detachProcess(PID);
                        }
                    }
                    AlertManager.AddFalsePositiveSupression(oScanDetectionObject.ToStringPath());
                    // bPermanent passes 10000000 instead of 43200; Ignore passes false, while
                    // exclusions and confirmed false positives pass true.
                    ProtectionManager.addActiveDetection(oScanDetectionObject.DetectionObjectPath, bPermanent ? 10000000 : 43200);
                    ProtectionManager.addIgnoreDetection(oScanDetectionObject.DetectionObjectPath, 43200);
                }
            }
            catch (Exception oException)
            {
                LogManager.logError("AlertDetectionUnhandled", "AlertDetectionUnhandled", "detachDetection", "", oException);
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// Attached to the labels, picture boxes, panels and the card itself, so pressing on any of
        /// them starts a drag of the parent form.
        /// </summary>
        private void panel_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // Capture held by the pressed control is released first, so the message sent next
                // is handled as a fresh press on the form.
                NativeMethods.ReleaseCapture();
                // WM_NCLBUTTONDOWN on the caption area, so the alert window can be dragged
                NativeMethods.SendMessage(((Control)this.ParentForm).Handle, 161u, new IntPtr(2), IntPtr.Zero);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Handles two link kinds from the HTML body: a fixed support URL prefix opens in the web
        /// browser, and the actionOpenFallbackLocation name (matched case-insensitively) reveals
        /// the path in Explorer. Any other link is ignored.
        /// </summary>
        private void htmlMain_LinkClicked(object sender, Symetra.rsUICtls.HtmlRenderer.Core.Entities.HtmlLinkClickedEventArgs e)
        {
            try
            {
                if (e.Link.StartsWith("http://support.example/knowledge"))
                {
                    ProcessesUtils.executeProcessWebBrowser(e.Link, true);
                }
                else if (e.Link.Equals("actionOpenFallbackLocation", StringComparison.OrdinalIgnoreCase))
                {
                    // The /select switch opens the containing folder with the item highlighted;
                    // the quotes keep paths with spaces intact.
                    ProcessesUtils.executeProcess("explorer.exe", "/select,\"" + oScanDetectionObject.DetectionObjectPath + "\"", ProcessWindowStyle.Normal);
                }
            }
            catch (Exception oException)
            {
                LogManager.logError("AlertDetectionUnhandled", "AlertDetectionUnhandled", "htmlMain_LinkClicked", "", oException);
            }
        }

        private void lnkAction_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // The menu opens upward and to the left, anchored at the link's right edge and 3
                // pixels above it.
                menuActions.Show(lnkActionOptions, new Point(lnkActionOptions.Width, -3), ToolStripDropDownDirection.AboveLeft);
            }
            catch (Exception oException)
            {
                LogManager.logError("AlertDetectionUnhandled", "AlertDetectionUnhandled", "lnkAction_LinkClicked", "", oException);
            }
        }

        /// <summary>
        /// Runs before each menu display. View is hidden when the path no longer exists or the
        /// detection is a Program; no code sets it back to visible, so once hidden it stays hidden
        /// for this card.
        /// </summary>
        private void menu_Opening(object sender, CancelEventArgs e)
        {
            try
            {
                bool bPathExist = oScanDetectionObject.exists(false);
                if (!bPathExist)
                {
                    menuitemView.Visible = false;
                }
                if (oScanDetectionObject.ObjectType == ScanDetectionObject.ObjectTypes.Program)
                    menuitemView.Visible = false;

                // These two items are hidden on every opening, so only View and Add to exclusions
                // can appear.
                menuitemMore.Visible = false;
                menuitemFalsePositive.Visible = false;
            }
            catch (Exception oException)
            {
                LogManager.logError("AlertDetectionUnhandled", "AlertDetectionUnhandled", "menu_Opening", "", oException);
            }
        }

        /// <summary>
        /// Casts to FileObject; for any other detection type the cast throws and the error is
        /// logged.
        /// </summary>
        private void menuitemMore_Click(object sender, EventArgs e)
        {
            try
            {
                ProcessesUtils.executeProcessWebBrowser(Program.GetFileInfoUrl(((FileObject)oScanDetectionObject.DetectionObject).SHA1), true);
            }
            catch (Exception oException)
            {
                LogManager.logError("AlertDetectionUnhandled", "AlertDetectionUnhandled", "menuitemMore_Click", "", oException);
            }
        }

        /// <summary>
        /// File and Folder detections both reveal the path in Explorer; any other type does
        /// nothing.
        /// </summary>
        private void menuitemView_Click(object sender, EventArgs e)
        {
            try
            {
                if (oScanDetectionObject.ObjectType == ScanDetectionObject.ObjectTypes.File)
                {
                    ProcessesUtils.executeProcess("explorer.exe", "/select,\"" + oScanDetectionObject.DetectionObjectPath + "\"", ProcessWindowStyle.Normal);
                }
                else if (oScanDetectionObject.ObjectType == ScanDetectionObject.ObjectTypes.Folder)
                {
                    ProcessesUtils.executeProcess("explorer.exe", "/select,\"" + oScanDetectionObject.DetectionObjectPath + "\"", ProcessWindowStyle.Normal);
                }
            }
            catch (Exception oException)
            {
                LogManager.logError("AlertDetectionUnhandled", "AlertDetectionUnhandled", "menuitemView_Click", "", oException);
            }
        }

        /// <summary>
        /// After a Yes, records an exclusion for the type and path, detaches with the long duration
        /// and closes the card. A No leaves everything unchanged.
        /// </summary>
        private void menuitemAddToExclusions_Click(object sender, EventArgs e)
        {
            try
            {
                if (Program.ShowMessageBox(this.ParentForm, LanguageManager.GetTranslation(Domain.LanguageConstants.LANG_exclusion1_static, Domain.LanguageConstants.LANG_exclusion1).Replace(" ", oScanDetectionObject.ToStringBasic()), LanguageManager.GetTranslation(Domain.LanguageConstants.LANG_exclusion2_static, Domain.LanguageConstants.LANG_exclusion2), MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button3, MessageBoxIcon.Question, false) == DialogResult.Yes)
                {
                    Exclusions.addExclusion(new Exclusions.Exclusion(oScanDetectionObject.ObjectType, oScanDetectionObject.DetectionObjectPath));
                    detachDetection(true);
                    frmAlerts oFrmAlerts = (frmAlerts)ParentForm;
                    oFrmAlerts.finalizeAlertDisplay(this, AlertObject);
                }
            }
            catch (Exception oException)
            {
                LogManager.logError("AlertDetectionUnhandled", "AlertDetectionUnhandled", "menuitemAddToExclusions_Click", "", oException);
            }
        }

        /// <summary>
        /// A Yes queues an event log, adds an exclusion and detaches permanently. The
        /// false-positive web page then opens whatever the answer, and the card closes only when
        /// confirmed.
        /// </summary>
        private void menuitemFalsePositive_Click(object sender, EventArgs e)
        {
            try
            {
                bool bConfirmed = false;
                if (Program.ShowMessageBox(this.ParentForm, LanguageManager.GetTranslation(Domain.LanguageConstants.LANG_submit1_static, Domain.LanguageConstants.LANG_submit1).Replace(" ", oScanDetectionObject.ToStringBasic()), LanguageManager.GetTranslation(Domain.LanguageConstants.LANG_exclusion2_static, Domain.LanguageConstants.LANG_submit2), MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button2, MessageBoxIcon.Question, false) == DialogResult.Yes)
                {
                    // This event log is queued through addQueuedEventLog, while the button
                    // handlers send theirs directly with sendEventLog.
                    EventLogManager.EventLog oEventLog = new EventLogManager.EventLog(Program.CurrentVersion, SHA1, "", Domain.LanguageConstants.LANG_links_submit, Domain.LanguageConstants.LANG_falsepositive, 0, 0, 0, 0, 0, 0, 0, Program.CurrentVersion, ConfigurationManager.FeaturesActive);
                    EventLogManager.addQueuedEventLog(oEventLog);
                    Exclusions.addExclusion(new Exclusions.Exclusion(oScanDetectionObject.ObjectType, oScanDetectionObject.DetectionObjectPath));
                    detachDetection(true);
                    bConfirmed = true;
                }

                if (oScanDetectionObject.ObjectType == ScanDetectionObject.ObjectTypes.File)
                {
                    // File pages are keyed by the file's SHA1; Program pages use the program's
                    // hash, display name and publisher.
                    ProcessesUtils.executeProcessWebBrowser(Program.GetFalsePositiveFileUrl(((FileObject)oScanDetectionObject.DetectionObject).SHA1), true);
                }
                else if (oScanDetectionObject.ObjectType == ScanDetectionObject.ObjectTypes.Program)
                {
                    Symetra.rsEngine.ProgramsManager.Program oProgram = (Symetra.rsEngine.ProgramsManager.Program)oScanDetectionObject.DetectionObject;
                    ProcessesUtils.executeProcessWebBrowser(Program.GetFalsePositiveProgramUrl(oProgram.ProgramHash, oProgram.DisplayName, oProgram.Publisher), true);
                }

                if (bConfirmed)
                {
                    frmAlerts oFrmAlerts = (frmAlerts)ParentForm;
                    oFrmAlerts.finalizeAlertDisplay(this, AlertObject);
                }
            }
            catch (Exception oException)
            {
                LogManager.logError("AlertDetectionUnhandled", "AlertDetectionUnhandled", "menuitemFalsePositive_Click", "", oException);
            }
        }

        /// <summary>
        /// The event log is sent after ignoreDetection returns, whatever the user answered in the
        /// confirmation.
        /// </summary>
        private void cmdIgnore_Click(object sender, EventArgs e)
        {
            try
            {
                ignoreDetection();
                EventLogManager.EventLog oEventLog = new EventLogManager.EventLog(Program.CurrentVersion, SHA1, "", Domain.LanguageConstants.LANG_button2, Domain.LanguageConstants.LANG_falsepositive, 0, 0, 0, 0, 0, 0, 0, Program.CurrentVersion, ConfigurationManager.FeaturesActive);
                EventLogManager.sendEventLog(oEventLog, true);
            }
            catch (Exception oException)
            {
                LogManager.logError("AlertDetectionUnhandled", "AlertDetectionUnhandled", "cmdIgnore_Click", "", oException);
            }
        }

        /// <summary>
        /// The event log is sent after removeObject returns, including when the license check
        /// stopped the removal.
        /// </summary>
        private void cmdRemove_Click(object sender, EventArgs e)
        {
            try
            {
                removeObject();
                EventLogManager.EventLog oEventLog = new EventLogManager.EventLog(Program.CurrentVersion, SHA1, "", Domain.LanguageConstants.LANG_button1, Domain.LanguageConstants.LANG_falsepositive, 0, 0, 0, 0, 0, 0, 0, Program.CurrentVersion, ConfigurationManager.FeaturesActive);
                EventLogManager.sendEventLog(oEventLog, true);
            }
            catch (Exception oException)
            {
                LogManager.logError("AlertDetectionUnhandled", "AlertDetectionUnhandled", "cmdRemove_Click", "", oException);
            }
        }

        /// <summary>
        /// Attached to panelLeft.Paint in InitializeComponent; it draws nothing.
        /// </summary>
        private void panelLeft_Paint(object sender, PaintEventArgs e)
        {
        }
        #endregion

        /// <summary>
        /// Creates the child controls, sets their default layout and texts, and wires every event
        /// handler except LinkClicked on htmlMain. The More and false-positive items start hidden.
        /// The card is 478x290, with the red left panel docked left; the constructor later changes
        /// texts, fonts and height, and may rearrange the layout for quiet mode.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            menuActions = new Symetra.rsUICtls.BaseControls.ContextMenuStrip(components);
            menuitemView = new ToolStripMenuItem();
            menuitemMore = new ToolStripMenuItem();
            menuitemExclusion = new ToolStripMenuItem();
            menuitemFalsePositive = new ToolStripMenuItem();
            lblHeader = new Label();
            lblSubHeader = new Label();
            htmlMain = new Symetra.rsUICtls.HtmlRenderer.HtmlLabel();
            lnkActionOptions = new Symetra.rsUICtls.BaseControls.LinkLabel();
            cmdIgnore = new Symetra.rsUICtls.BaseControls.Button();
            cmdRemove = new Symetra.rsUICtls.BaseControls.Button();
            panelLeft = new Symetra.rsUICtls.BaseControls.Panel();
            pictLeftIcon = new Symetra.rsUICtls.BaseControls.PictureBox();
            pictHeader = new Symetra.rsUICtls.BaseControls.PictureBox();
            panel1 = new Symetra.rsUICtls.BaseControls.Panel();
            menuActions.SuspendLayout();
            panelLeft.SuspendLayout();
            ((ISupportInitialize)pictLeftIcon).BeginInit();
            ((ISupportInitialize)pictHeader).BeginInit();
            SuspendLayout();
            //
            // menuActions
            //
            menuActions.ForeColor = Color.FromArgb(40, 48, 46);
            menuActions.Items.AddRange(new ToolStripItem[] { menuitemView, menuitemMore, menuitemExclusion, menuitemFalsePositive });
            menuActions.Name = "menuActions";
            menuActions.Size = new Size(213, 92);
            menuActions.Opening += menu_Opening;
            //
            // menuitemView
            //
            menuitemView.Name = "menuitemView";
            menuitemView.Size = new Size(212, 22);
            menuitemView.Text = Domain.LanguageConstants.LANG_view;
            menuitemView.Click += menuitemView_Click;
            //
            // menuitemMore
            //
            menuitemMore.Name = "menuitemMore";
            menuitemMore.Size = new Size(212, 22);
            menuitemMore.Text = Domain.LanguageConstants.LANG_links_suspicious;
            menuitemMore.Visible = false;
            menuitemMore.Click += menuitemMore_Click;
            //
            // menuitemExclusion
            //
            menuitemExclusion.Name = "menuitemExclusion";
            menuitemExclusion.Size = new Size(212, 22);
            menuitemExclusion.Text = Domain.LanguageConstants.LANG_links_exclusions;
            menuitemExclusion.Click += menuitemAddToExclusions_Click;
            //
            // menuitemFalsePositive
            //
            menuitemFalsePositive.Name = "menuitemFalsePositive";
            menuitemFalsePositive.Size = new Size(212, 22);
            menuitemFalsePositive.Text = Domain.LanguageConstants.LANG_links_submit;
            menuitemFalsePositive.Visible = false;
            menuitemFalsePositive.Click += menuitemFalsePositive_Click;
            //
            // lblHeader
            //
            lblHeader.AutoEllipsis = true;
            lblHeader.ForeColor = Color.FromArgb(244, 44, 44);
            lblHeader.Location = new Point(126, 59);
            lblHeader.Name = "lblHeader";
            lblHeader.Size = new Size(343, 23);
            lblHeader.TabIndex = 2;
            lblHeader.Text = "";
            lblHeader.MouseDown += panel_MouseDown;
            //
            // lblSubHeader
            //
            lblSubHeader.AutoEllipsis = true;
            lblSubHeader.Location = new Point(127, 83);
            lblSubHeader.Name = "lblSubHeader";
            lblSubHeader.Size = new Size(342, 23);
            lblSubHeader.TabIndex = 3;
            lblSubHeader.Text = "";
            lblSubHeader.MouseDown += panel_MouseDown;
            //
            // htmlMain
            //
            htmlMain.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            htmlMain.AutoSize = false;
            htmlMain.BackColor = SystemColors.Window;
            htmlMain.BaseStylesheet = null;
            htmlMain.IsContextMenuEnabled = false;
            htmlMain.IsSelectionEnabled = false;
            htmlMain.Location = new Point(130, 106);
            htmlMain.Name = "htmlMain";
            htmlMain.Size = new Size(339, 110);
            htmlMain.TabIndex = 9;
            htmlMain.Text = "";
            //
            // lnkActionOptions
            //
            lnkActionOptions.ActiveLinkColor = Color.FromArgb(39, 120, 230);
            lnkActionOptions.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            lnkActionOptions.AutoSize = true;
            lnkActionOptions.DisabledLinkColor = Color.FromArgb(180, 180, 180);
            lnkActionOptions.ForeColor = Color.FromArgb(39, 120, 230);
            lnkActionOptions.LinkBehavior = LinkBehavior.HoverUnderline;
            lnkActionOptions.LinkColor = Color.FromArgb(39, 120, 230);
            lnkActionOptions.Location = new Point(128, 241);
            lnkActionOptions.Name = "lnkActionOptions";
            lnkActionOptions.Size = new Size(31, 13);
            lnkActionOptions.TabIndex = 8;
            lnkActionOptions.TabStop = true;
            lnkActionOptions.Text = Domain.LanguageConstants.LANG_actions;
            lnkActionOptions.VisitedLinkColor = Color.FromArgb(39, 120, 230);
            lnkActionOptions.LinkClicked += lnkAction_LinkClicked;
            //
            // cmdIgnore
            //
            cmdIgnore.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cmdIgnore.BackColor = Color.FromArgb(240, 240, 240);
            cmdIgnore.ForeColor = Color.White;
            cmdIgnore.Location = new Point(245, 231);
            cmdIgnore.Name = "cmdIgnore";
            cmdIgnore.Size = new Size(100, 34);
            cmdIgnore.TabIndex = 7;
            cmdIgnore.Text = Domain.LanguageConstants.LANG_button2;
            cmdIgnore.Click += cmdIgnore_Click;
            //
            // cmdRemove
            //
            cmdRemove.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cmdRemove.BackColor = Color.FromArgb(2, 204, 131);
            cmdRemove.ForeColor = Color.White;
            cmdRemove.Location = new Point(356, 231);
            cmdRemove.Name = "cmdRemove";
            cmdRemove.Size = new Size(100, 34);
            cmdRemove.TabIndex = 6;
            cmdRemove.Text = Domain.LanguageConstants.LANG_button1;
            cmdRemove.Click += cmdRemove_Click;
            //
            // panelLeft
            //
            panelLeft.BackColor = Color.FromArgb(244, 44, 44);
            panelLeft.Controls.Add(pictLeftIcon);
            panelLeft.Dock = DockStyle.Left;
            panelLeft.Location = new Point(0, 0);
            panelLeft.Name = "panelLeft";
            panelLeft.Size = new Size(110, 290);
            panelLeft.TabIndex = 0;
            panelLeft.Paint += panelLeft_Paint;
            panelLeft.MouseDown += panel_MouseDown;
            //
            // pictLeftIcon
            //
            pictLeftIcon.Anchor = AnchorStyles.None;
            pictLeftIcon.BackColor = Color.Transparent;
            pictLeftIcon.Image = Resources.alert_risk;
            pictLeftIcon.Location = new Point(13, 103);
            pictLeftIcon.Name = "pictLeftIcon";
            pictLeftIcon.Size = new Size(84, 73);
            pictLeftIcon.TabIndex = 0;
            pictLeftIcon.TabStop = false;
            pictLeftIcon.MouseDown += panel_MouseDown;
            //
            // pictHeader
            //
            pictHeader.Location = new Point(130, 21);
            pictHeader.Name = "pictHeader";
            pictHeader.Size = new Size(112, 23);
            pictHeader.TabIndex = 10;
            pictHeader.TabStop = false;
            pictHeader.MouseDown += panel_MouseDown;
            //
            // panel1
            //
            panel1.Location = new Point(112, 4);
            panel1.Name = "panel1";
            panel1.Size = new Size(366, 142);
            panel1.TabIndex = 11;
            panel1.MouseDown += panel_MouseDown;
            //
            // AlertDetectionUnhandled
            //
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.White;
            Controls.Add(pictHeader);
            Controls.Add(htmlMain);
            Controls.Add(lblSubHeader);
            Controls.Add(lblHeader);
            Controls.Add(panelLeft);
            Controls.Add(panel1);
            Controls.Add(cmdRemove);
            Controls.Add(cmdIgnore);
            Controls.Add(lnkActionOptions);
            Name = "AlertDetectionUnhandled";
            Size = new Size(478, 290);
            MouseDown += panel_MouseDown;
            menuActions.ResumeLayout(false);
            panelLeft.ResumeLayout(false);
            ((ISupportInitialize)pictLeftIcon).EndInit();
            ((ISupportInitialize)pictHeader).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
