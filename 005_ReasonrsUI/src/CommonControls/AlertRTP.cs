/*
 * Shows one real-time detection as a single alert row: an icon, a link with the detection name, a
 * risk label and a combo box for choosing what happens to the item. The constructor stores the
 * detection, builds the combo items and calls loadDescription, which fills the link, the risk
 * label and an HTML tooltip, and starts a background highlight unless OSStyle is set. The owning
 * form reads SelectedAction and IsRemoved and drives the highlight through IsProgressBarStopped
 * and ProgressBarStop. The link and its context menu open a details dialog, Explorer, a
 * false-positive page or a whitelist prompt. Every modal prompt is wrapped in skipFormFade and
 * resumeFormFade on the parent form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Reason.rsUI.Properties;
using Reason.rsUICtls;
using Reason.rsEngine;
using Reason.rsEngine.Utilities;
using Reason.rsUI.Managers;
using static Reason.rsEngine.ScanManager;

namespace Reason.rsUI.CommonControls
{
    internal class AlertRTP : UserControl
    {
        /// <summary>
        /// The actions the owner can read back through SelectedAction. Remove is the fallback
        /// whenever the combo selection cannot be mapped.
        /// </summary>
        internal enum SelectedActions
        {
            Remove,
            Ignore,
            IgnoreAlways
        }

        #region Class
        /// <summary>
        /// Item stored in cmbActions: ToString supplies the text the combo draws, and Value carries
        /// the fixed key that SelectedAction and the index-changed handler compare against.
        /// </summary>
        public class ComboBoxItem
        {
            private string _DisplayValue;
            private string _Value;
            public string DisplayValue { get { return this._DisplayValue; } set { this._DisplayValue = value; } }
            public string Value { get { return this._Value; } set { this._Value = value; } }

            /// <summary>
            /// The first argument becomes DisplayValue and the second becomes Value. The
            /// constructor passes the translated text first and the fixed key second, so Value
            /// stays the untranslated "Remove" or "Ignore" in any language.
            /// </summary>
            public ComboBoxItem(string Value, string DisplayValue)
            {
                this.DisplayValue = Value;
                this.Value = DisplayValue;
            }

            public override string ToString()
            {
                return this.DisplayValue;
            }
        }
        #endregion
        #region UI
        /// <summary>
        /// Created on demand in loadDescription to fade the row's background. It stays null in OS
        /// style, which IsProgressBarStopped treats as already stopped.
        /// </summary>
        private AnimationManager animationManager;
        private Reason.rsUICtls.BaseControls.ToolTip toolTip = new Reason.rsUICtls.BaseControls.ToolTip();
        private System.ComponentModel.IContainer components;
        private Reason.rsUICtls.BaseControls.ComboBox cmbActions;
        private Reason.rsUICtls.BaseControls.LinkLabel lnkDetection;
        private System.Windows.Forms.Label lblRisk;
        private Reason.rsUICtls.BaseControls.ContextMenuStrip menuScanResult;
        private System.Windows.Forms.ToolStripMenuItem menuDetails;
        private System.Windows.Forms.ToolStripMenuItem menuView;
        private System.Windows.Forms.ToolStripMenuItem menuWhitelist;
        private System.Windows.Forms.ToolStripMenuItem menuFalsePositive;
        private Reason.rsUICtls.BaseControls.PictureBox pictIcon;
        #endregion
        #region VARIABLES
        /// <summary>
        /// Stays false until loadDescription finishes without an exception, so selection changes
        /// made during construction never trigger the whitelist prompt.
        /// </summary>
        private bool loaded = false;
        /// <summary>
        /// Held in lower case because the constructor lower-cases whatever is passed in.
        /// </summary>
        private string _AlertPath = "";
        internal string AlertPath
        {
            get { return this._AlertPath; }
            set { this._AlertPath = value; }
        }
        private ScanDetectionObject _ScanDetectionObject = null;
        internal ScanDetectionObject ScanDetectionObject
        {
            get { return this._ScanDetectionObject; }
            set { this._ScanDetectionObject = value; }
        }
        /// <summary>
        /// Set only by setAsRemoved, together with hiding the row, so the owner can tell hidden
        /// rows apart.
        /// </summary>
        private bool _IsRemoved = false;
        internal bool IsRemoved
        {
            get { return this._IsRemoved; }
            set { this._IsRemoved = value; }
        }
        /// <summary>
        /// When true the row uses plain platform dialogs and no HTML tooltip, skips the highlight
        /// animation, and hides the whitelist and false-positive menu entries.
        /// </summary>
        private bool OSStyle = false;
        /// <summary>
        /// Makes the whitelist prompt in cmbActions_SelectedIndexChanged appear at most once per
        /// row, whatever the user answers.
        /// </summary>
        private bool AskedWhitelist = false;
        /// <summary>
        /// Maps the selected item's Value key to an enum member. For example, choosing the second
        /// item gives Value "Ignore" and so Ignore. No selection, an unmatched key or any exception
        /// all give Remove.
        /// </summary>
        internal SelectedActions SelectedAction
        {
            get
            {
                try
                {
                    if (this.cmbActions.SelectedItem != null)
                    {
                        switch (((ComboBoxItem)this.cmbActions.SelectedItem).Value)
                        {
                            case "Remove":
                                return SelectedActions.Remove;
                            case "Ignore":
                                return SelectedActions.Ignore;
                            case "Always ignore":
                                return SelectedActions.IgnoreAlways;
                        }
                    }
                    return SelectedActions.Remove;
                }
                catch (Exception ex)
                {
                    LogManager.logError(this.Name, "SelectedAction", "", "", ex);
                    return SelectedActions.Remove;
                }
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Expects a non-null inAlertPath, because ToLower on null throws. The exception is logged,
        /// and the rest of the setup is skipped, leaving the row without combo items or
        /// description.
        /// </summary>
        internal AlertRTP(ScanDetectionObject NewScanDetectionObject, string inAlertPath, bool inOSStyle)
        {
            try
            {
                this.ScanDetectionObject = NewScanDetectionObject;
                this.AlertPath = inAlertPath.ToLower();
                this.OSStyle = inOSStyle;

                //
                // Required for Windows Form Designer support
                //
                InitializeComponent();

                // Fonts and link colours are set after InitializeComponent so these shared theme
                // values replace the fixed colours written by the designer code.
                this.lnkDetection.Font = ResourceManager.Font_Default;
                this.lnkDetection.LinkColor = ColorTable.ColorFaceOnWhiteDefault;
                this.lnkDetection.ActiveLinkColor = ColorTable.ColorFaceOnWhiteDefault;
                this.lblRisk.Font = ResourceManager.Font_Default_Bold;
                this.cmbActions.Font = ResourceManager.Font_Default;

                // Only these two items are added, so index 0 is Remove and index 1 is Ignore. The
                // whitelist code relies on index 1 meaning Ignore.
                this.cmbActions.Items.Add(new ComboBoxItem(LanguageManager.GetTranslatedText("Remove", "AlertRTP"), "Remove"));
                this.cmbActions.Items.Add(new ComboBoxItem(LanguageManager.GetTranslatedText("Ignore", "AlertRTP"), "Ignore"));
                // Selected before the SelectedIndexChanged handler is attached, so this first
                // selection never reaches the handler.
                this.cmbActions.SelectedIndex = 0;

                this.menuDetails.Text = LanguageManager.GetTranslatedText("Details", "");
                this.menuView.Text = LanguageManager.GetTranslatedText("Open location", "");
                this.menuWhitelist.Text = LanguageManager.GetTranslatedText("Add to the whitelist", "");
                this.menuFalsePositive.Text = LanguageManager.GetTranslatedText("Mark as false positive", "");

                // Attached here and detached in Dispose. The removal works because delegates for
                // the same instance method compare equal.
                this.Paint += new PaintEventHandler(this.AlertRTP_Paint);
                this.cmbActions.SelectedIndexChanged += new System.EventHandler(this.cmbActions_SelectedIndexChanged);

                // Runs last because it needs the combo, the labels and the tooltip that were
                // created above.
                this.loadDescription();
            }
            catch (Exception ex)
            {
                LogManager.logError(this.Name, "AlertRTP", "", "", ex);
            }
        }
        #endregion
        #region Destructor

        /// <summary>
        /// Releases the designer container, the animation manager and the tooltip, and unhooks the
        /// two handlers attached in the constructor. Errors are logged, and base.Dispose still runs
        /// from the finally block.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && (components != null))
                {
                    components.Dispose();
                }

                if (animationManager != null)
                {
                    animationManager.Dispose();
                    animationManager = null;
                }

                if (toolTip != null)
                {
                    toolTip.Dispose();
                    toolTip = null;
                }

                this.Paint -= new PaintEventHandler(this.AlertRTP_Paint);
                this.cmbActions.SelectedIndexChanged -= new System.EventHandler(this.cmbActions_SelectedIndexChanged);
            }
            catch (Exception ex)
            {
                LogManager.logError(this.Name, "Dispose", "", "", ex);
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        #endregion
        #region Component Designer generated code
        /// <summary>
        /// Builds and lays out the child controls. The link's ContextMenuStrip is menuScanResult,
        /// so right-clicking the name opens the Details, Open location, whitelist and
        /// false-positive menu. The false-positive entry starts hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lnkDetection = new Reason.rsUICtls.BaseControls.LinkLabel();
            this.menuScanResult = new Reason.rsUICtls.BaseControls.ContextMenuStrip(this.components);
            this.menuDetails = new System.Windows.Forms.ToolStripMenuItem();
            this.menuView = new System.Windows.Forms.ToolStripMenuItem();
            this.menuWhitelist = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFalsePositive = new System.Windows.Forms.ToolStripMenuItem();
            this.cmbActions = new Reason.rsUICtls.BaseControls.ComboBox();
            this.pictIcon = new Reason.rsUICtls.BaseControls.PictureBox();
            this.lblRisk = new System.Windows.Forms.Label();
            this.menuScanResult.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // lnkDetection
            // 
            this.lnkDetection.ActiveLinkColor = System.Drawing.Color.FromArgb(39, 120, 230);
            this.lnkDetection.AutoEllipsis = true;
            this.lnkDetection.ContextMenuStrip = this.menuScanResult;
            this.lnkDetection.DisabledLinkColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.lnkDetection.ForeColor = System.Drawing.Color.FromArgb(39, 120, 230);
            this.lnkDetection.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lnkDetection.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkDetection.LinkColor = System.Drawing.Color.FromArgb(39, 120, 230);
            this.lnkDetection.Location = new System.Drawing.Point(43, 11);
            this.lnkDetection.Name = "lnkDetection";
            this.lnkDetection.Size = new System.Drawing.Size(241, 17);
            this.lnkDetection.TabIndex = 1;
            this.lnkDetection.TabStop = true;
            this.lnkDetection.Text = "Detection";
            this.lnkDetection.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lnkDetection.VisitedLinkColor = System.Drawing.Color.FromArgb(39, 120, 230);
            this.lnkDetection.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkDetection_LinkClicked);
            // 
            // menuScanResult
            // 
            this.menuScanResult.ForeColor = System.Drawing.Color.FromArgb(40, 48, 46);
            this.menuScanResult.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuDetails,
            this.menuView,
            this.menuWhitelist,
            this.menuFalsePositive});
            this.menuScanResult.Name = "menuScanResult";
            this.menuScanResult.ShowImageMargin = false;
            this.menuScanResult.Size = new System.Drawing.Size(158, 92);
            this.menuScanResult.Opening += new System.ComponentModel.CancelEventHandler(this.menuDetails_Opening);
            // 
            // menuDetails
            // 
            this.menuDetails.Name = "menuDetails";
            this.menuDetails.Size = new System.Drawing.Size(157, 22);
            this.menuDetails.Text = "Details";
            this.menuDetails.Click += new System.EventHandler(this.menuDetails_Click);
            // 
            // menuView
            // 
            this.menuView.Name = "menuView";
            this.menuView.Size = new System.Drawing.Size(157, 22);
            this.menuView.Text = "Open location";
            this.menuView.Click += new System.EventHandler(this.menuView_Click);
            // 
            // menuWhitelist
            // 
            this.menuWhitelist.Name = "menuWhitelist";
            this.menuWhitelist.Size = new System.Drawing.Size(157, 22);
            this.menuWhitelist.Text = "Add to the whitelist";
            this.menuWhitelist.Click += new System.EventHandler(this.menuWhitelist_Click);
            // 
            // menuFalsePositive
            // 
            this.menuFalsePositive.Name = "menuFalsePositive";
            this.menuFalsePositive.Size = new System.Drawing.Size(157, 22);
            this.menuFalsePositive.Text = "Mark as false positive";
            this.menuFalsePositive.Visible = false;
            this.menuFalsePositive.Click += new System.EventHandler(this.menuFalsePositive_Click);
            // 
            // cmbActions
            // 
            this.cmbActions.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.cmbActions.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbActions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbActions.DropDownWidth = 150;
            this.cmbActions.FormattingEnabled = true;
            this.cmbActions.Location = new System.Drawing.Point(399, 8);
            this.cmbActions.Name = "cmbActions";
            this.cmbActions.Size = new System.Drawing.Size(130, 21);
            this.cmbActions.TabIndex = 0;
            // 
            // pictIcon
            // 
            this.pictIcon.Image = Resources.critical_risk;
            this.pictIcon.Location = new System.Drawing.Point(24, 13);
            this.pictIcon.Name = "pictIcon";
            this.pictIcon.Size = new System.Drawing.Size(16, 16);
            this.pictIcon.TabIndex = 3;
            this.pictIcon.TabStop = false;
            // 
            // lblRisk
            // 
            this.lblRisk.AutoEllipsis = true;
            this.lblRisk.AutoSize = true;
            this.lblRisk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblRisk.Location = new System.Drawing.Point(290, 12);
            this.lblRisk.Name = "lblRisk";
            this.lblRisk.Size = new System.Drawing.Size(29, 13);
            this.lblRisk.TabIndex = 2;
            this.lblRisk.Text = "Critical risk";
            // 
            // AlertRTP
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pictIcon);
            this.Controls.Add(this.lblRisk);
            this.Controls.Add(this.lnkDetection);
            this.Controls.Add(this.cmbActions);
            this.DoubleBuffered = true;
            this.Name = "AlertRTP";
            this.Size = new System.Drawing.Size(553, 40);
            this.menuScanResult.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
        #region METHODS
        /// <summary>
        /// Sets the link text, the risk label and colour, and an HTML description made of name,
        /// location, an optional status line for file detections and a risk line. The description
        /// becomes the link's tooltip only outside OS style. In OS style the icon is reset instead,
        /// and the risk text has leading spaces trimmed.
        /// </summary>
        internal void loadDescription()
        {
            try
            {
                // The link shows the detection name. For a file detection with an empty name, the
                // file name is used instead.
                string path = this.ScanDetectionObject.DetectionName;

                string description = "";
                FileObject fo;

                description += "\r\n<span style='color:" + ColorTable.HTMLFaceOnWhiteLight + ";font-weight:bold'>" + LanguageManager.GetTranslatedText("Name:", "") + "</span> <span>" + path + "</span>";
                description += "\r\n<span style='color:" + ColorTable.HTMLFaceOnWhiteLight + ";font-weight:bold'>" + LanguageManager.GetTranslatedText("Location:", "") + "</span> <span>" + StringUtils.displayPath(this.ScanDetectionObject.DetectionObjectPath) + "</span>";

                // The status line is added only for file detections whose object really is a
                // FileObject. Other object types get just name, location and risk.
                if (this.ScanDetectionObject.ObjectType == ScanDetectionObject.ObjectTypes.File
                    && this.ScanDetectionObject.DetectionObject != null
                    && this.ScanDetectionObject.DetectionObject is FileObject)
                {
                    fo = (FileObject)this.ScanDetectionObject.DetectionObject;
                    // A ScanObject is built from the file's SHA1, and it feeds the Notes, Infected
                    // and ScanDetermination checks below.
                    fo.ScanObject = new ScanObject(fo.SHA1);
                    if (fo != null)
                    {
                        if (path.Length == 0)
                        {
                            path = fo.FileName;
                        }
                        if (fo.ScanObject == null)
                        {
                            fo.ScanObject = new ScanObject(fo.SHA1);
                        }
                        if (fo.ScanObject != null)
                        {
                            // Only the first matching case adds a line: notes, then infected, then
                            // a trusted or good determination, then unknown. Notes are cut to 500
                            // characters with "..." and wrapped every 100 characters with <br/>,
                            // so a 700-character note shows 500 characters plus the ellipsis
                            // across about six lines.
                            if (fo.ScanObject.Notes.Length > 0)
                            {
                                description += "<br/><span>" + StringUtils.wrapText(StringUtils.TrimString(fo.ScanObject.Notes, 500, "..."), 100, "<br/>") + "</span>";
                            }
                            else if (fo.ScanObject.Infected)
                            {
                                description += "<br/><span>Infected</span>";
                            }
                            else if (fo.ScanObject.ScanDetermination == ScanObject.ScanDeterminations.Trusted || fo.ScanObject.ScanDetermination == ScanObject.ScanDeterminations.Good)
                            {
                                description += "<br/><span>" + LanguageManager.GetTranslatedText("Safe", "Scan Object is safe") + "</span>&nbsp;";
                            }
                            else if (fo.ScanObject.ScanDetermination == ScanObject.ScanDeterminations.Unknown)
                            {
                                description += "<br/><span>" + LanguageManager.GetTranslatedText("Unknown", "Scan Object determination is not conclusive") + "</span>&nbsp;";
                            }
                        }
                    }
                }
                // Set after the file-name fallback above, so an empty detection name shows the
                // file name.
                this.lnkDetection.Text = path;
                // Each risk level sets the short label text, the label colour and the translated
                // risk line in the tooltip. Only Critical uses ColorRisk, and every other level
                // uses ColorMedium.
                if (this.ScanDetectionObject.Risk == ScanObject.Risks.Critical)
                {
                    this.lblRisk.Text = "Critical risk";
                    this.lblRisk.ForeColor = ColorTable.ColorRisk;
                    description = description + "<br/><span style='color:" + ColorTable.HTMLFaceOnWhiteLight + ";font-weight:bold'>" + LanguageManager.GetTranslatedText("Risk Level:", "") + "</span> <span>" + LanguageManager.GetTranslatedText("Critical", "Risk levels") + "</span>";
                }
                else if (this.ScanDetectionObject.Risk == ScanObject.Risks.High)
                {
                    this.lblRisk.Text = "High risk";
                    this.lblRisk.ForeColor = ColorTable.ColorMedium;
                    description = description + "<br/><span style='color:" + ColorTable.HTMLFaceOnWhiteLight + ";font-weight:bold'>" + LanguageManager.GetTranslatedText("Risk Level:", "") + "</span> <span>" + LanguageManager.GetTranslatedText("Critical", "Risk levels") + "</span>";
                }
                else if (this.ScanDetectionObject.Risk == ScanObject.Risks.Medium)
                {
                    this.lblRisk.Text = "Medium risk";
                    this.lblRisk.ForeColor = ColorTable.ColorMedium;
                    description = description + "<br/><span style='color:" + ColorTable.HTMLFaceOnWhiteLight + ";font-weight:bold'>" + LanguageManager.GetTranslatedText("Risk Level:", "") + "</span> <span>" + LanguageManager.GetTranslatedText("Medium", "Risk levels") + "</span>";
                }
                else if (this.ScanDetectionObject.Risk == ScanObject.Risks.Low)
                {
                    this.lblRisk.Text = "Low risk";
                    this.lblRisk.ForeColor = ColorTable.ColorMedium;
                    description = description + "<br/><span style='color:" + ColorTable.HTMLFaceOnWhiteLight + ";font-weight:bold'>" + LanguageManager.GetTranslatedText("Risk Level:", "") + "</span> <span>" + LanguageManager.GetTranslatedText("Medium", "Risk levels") + "</span>";
                }
                else
                {
                    this.lblRisk.Text = "High risk";
                    this.lblRisk.ForeColor = ColorTable.ColorMedium;
                    description = description + "<br/><span style='color:" + ColorTable.HTMLFaceOnWhiteLight + ";font-weight:bold'>" + LanguageManager.GetTranslatedText("Risk Level:", "") + "</span> <span>" + LanguageManager.GetTranslatedText("Medium", "Risk levels") + "</span>";
                }
                try
                {
                    // Starts the row in the light risk colour. After a 500 ms delay, BackColor
                    // animates to white over 300 ms. Any failure here is ignored, so the row still
                    // finishes loading.
                    if (!(this.OSStyle))
                    {
                        this.BackColor = ColorTable.ColorRiskLight;

                        // Reused if one already exists, so calling loadDescription again adds
                        // another sequence to the same manager instead of creating a second one.
                        if (this.animationManager == null)
                        {
                            this.animationManager = new AnimationManager();
                        }
                        this.animationManager.Add(new AnimationSequence(new Animation[] {
                            new DelayAnimation(new TimeSpan(0, 0, 0, 0, 500)),
                            new PropertyAnimation("BackColor", this, Color.FromArgb(255, 255, 255), new TimeSpan(0, 0, 0, 0, 300), new ColorAnimator())
                            }));
                    }
                }
                catch
                { }
                if (this.OSStyle)
                {
                    this.pictIcon.Image = ResourceManager.Image("critical_risk");
                    this.pictIcon.Size = new Size(16, 16);
                    this.lblRisk.Text = this.lblRisk.Text.TrimStart(new char[] { ' ' });
                    this.lblRisk.Image = null;
                }
                else
                {
                    // The HTML description is used only as a tooltip here. OS style rows show
                    // details through processViewDetails instead.
                    this.toolTip.SetToolTip(this.lnkDetection, description);
                }

                // Reached only when everything above succeeded. Until then
                // cmbActions_SelectedIndexChanged never prompts.
                this.loaded = true;
            }
            catch (Exception ex)
            {
                LogManager.logError(this.Name, "loadDescription", "", "", ex);
            }
        }
        #endregion
        #region EVENTS
        /// <summary>
        /// Draws a 1-pixel separator along the bottom row of pixels. With the designer height of
        /// 40, the line runs at y = 39 from x = 0 to the full width. Drawing errors are ignored.
        /// </summary>
        private void AlertRTP_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                using (Pen p = new Pen(ColorTable.ColorSeparatorLightDefault, 1f))
                {
                    e.Graphics.DrawLine(p, 0, (this.Height - 1), (this.Width), (this.Height - 1));
                }
            }
            catch
            {
            }
        }
        /// <summary>Whether the row's highlight animation has ended.</summary>
        internal bool IsProgressBarStopped() => animationManager == null || !animationManager.HasActiveAnimations;

        /// <summary>
        /// Does nothing when no animation manager was created, for example in OS style.
        /// </summary>
        internal void ProgressBarStop() => animationManager?.Stop();

        /// <summary>
        /// Hides the row and flags it as removed. It does not touch the detected object itself.
        /// </summary>
        internal void setAsRemoved()
        {
            try
            {
                this.Visible = false;
                this.IsRemoved = true;
            }
            catch (Exception ex)
            {
                LogManager.logError(this.Name, "setAsRemoved", "", "", ex);
            }
        }

        /// <summary>
        /// Focus is moved to the link on every change. The prompt appears only after loading, only
        /// once, only when Ignore is chosen, and only when the lower-cased object path is already
        /// in the global "alerts_ignored" list. Confirming adds a whitelist exclusion for the
        /// object and locks the combo on Ignore. Any exception is silently ignored.
        /// </summary>
        private void cmbActions_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                this.ActiveControl = this.lnkDetection;
                if (this.loaded && !(this.AskedWhitelist) && ((ComboBoxItem)this.cmbActions.SelectedItem).Value == "Ignore")
                {
                    if (GlobalLists.getGlobalLists("alerts_ignored").Contains(this.ScanDetectionObject.DetectionObjectPath.ToLower()))
                    {
                        // Set before the dialog opens, so setting SelectedIndex to 1 below, which
                        // raises this handler again, does not ask a second time.
                        this.AskedWhitelist = true;
                        try
                        {
                            ((frmAlertsRTP)this.ParentForm).skipFormFade();
                        }
                        catch { }

                        // The translated message has %1 replaced with the detection's basic text.
                        // Button2 makes No the default answer, so pressing Enter does not add the
                        // exclusion.
                        if (frmMessageBox.showMessage(this.ParentForm, LanguageManager.GetTranslatedText("This will add %1 to the whitelist for all scanning and fingerprinting. It will not be removed or quarantined. \r\n\r\nNOTE: If you want to restore this item then you must remove it from the whitelist using the Options screen.", "").Replace("%1", this.ScanDetectionObject.ToStringBasic()) + " " + LanguageManager.GetTranslatedText("Do you want to continue?", ""), LanguageManager.GetTranslatedText("Add to the whitelist", ""), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxDefaultButton.Button2, System.Windows.Forms.MessageBoxIcon.Question, false) == DialogResult.Yes)
                        {
                            Exclusions.addExclusion(new Exclusions.Exclusion(this.ScanDetectionObject.ObjectType, this.ScanDetectionObject.DetectionObjectPath));
                            // Index 1 is Ignore, and disabling the combo keeps the whitelisted
                            // item from being switched back to Remove in this alert.
                            this.cmbActions.SelectedIndex = 1;
                            this.cmbActions.Enabled = false;
                        }
                        // Always runs after the prompt, whatever the answer, so the fade paused
                        // above resumes. A parent that is not a frmAlertsRTP makes the cast throw,
                        // and that is ignored.
                        try
                        {
                            ((frmAlertsRTP)this.ParentForm).resumeFormFade();
                        }
                        catch { }
                    }
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Only a left click opens the details. Other mouse buttons do nothing here, and the
        /// context menu still handles right clicks.
        /// </summary>
        private void lnkDetection_LinkClicked(Object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Left)
                {
                    this.processViewDetails();
                }
            }
            catch (Exception ex)
            {
                LogManager.logError(this.Name, "lnkDetection_LinkClicked", "", "", ex);
            }
        }


        /// <summary>
        /// Gets the tips text from Common.getDetectionTips, showing a wait cursor meanwhile, and
        /// shows it in a dialog titled with the link text. Outside OS style only file detections
        /// get a dialog. Other object types do nothing on click.
        /// </summary>
        private void processViewDetails()
        {
            try
            {
                if (this.OSStyle)
                {
                    this.Cursor = Cursors.WaitCursor;
                    // DoEvents lets the wait cursor paint before the lookup blocks the UI thread,
                    // and the second call repaints the normal cursor.
                    Application.DoEvents();
                    string tips = "";
                    string description = "";
                    tips = Common.getDetectionTips(this.ScanDetectionObject, out description);
                    this.Cursor = Cursors.Default;
                    Application.DoEvents();

                    // Turns the markup into plain text for the standard message box. <br/>, the
                    // bold label span opener, &nbsp;, <b> and </b> are removed, while </span> and
                    // <br> become line breaks. For example "<b>Name:</b><br>x" becomes "Name:", a
                    // new line, then "x".
                    tips = tips.Replace("<br/>", "");
                    tips = tips.Replace("<span style='color:" + ColorTable.HTMLFaceOnWhiteLight + ";font-weight:bold'>", "");
                    tips = tips.Replace(@"&nbsp;", "");
                    tips = tips.Replace(@"</span>", Environment.NewLine);
                    tips = tips.Replace("<br>", Environment.NewLine);
                    tips = tips.Replace("<b>", "");
                    tips = tips.Replace("</b>", "");
                    Form ownerForm = this.ParentForm;
                    System.Windows.Forms.MessageBox.Show(ownerForm, tips, this.lnkDetection.Text, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                }
                else if (this.ScanDetectionObject.ObjectType == ScanDetectionObject.ObjectTypes.File)
                {
                    this.Cursor = Cursors.WaitCursor;
                    Application.DoEvents();
                    string tips = "";
                    string description = "";
                    tips = Common.getDetectionTips(this.ScanDetectionObject, out description);
                    this.Cursor = Cursors.Default;
                    Application.DoEvents();

                    // The fade is paused around the modal frmMessageBox, which renders the tips
                    // with their markup, and resumed afterwards.
                    try
                    {
                        ((frmAlertsRTP)this.ParentForm).skipFormFade();
                    }
                    catch { }
                    using (Form frm = new frmMessageBox(tips, this.lnkDetection.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.MessageBoxIcon.None, true, "", 0, 0, null))
                    {
                        Program.ShowDialog(frm, this.ParentForm, false, true, true);
                    }
                    try
                    {
                        ((frmAlertsRTP)this.ParentForm).resumeFormFade();
                    }
                    catch { }
                }
            }
            catch (Exception e)
            {
                LogManager.logError(this.Name, "processViewDetails", "", "", e);
            }
        }

        /// <summary>
        /// Cancels the menu when the row has no detection. Open location is shown only for files
        /// and folders. OS style hides the whitelist and false-positive entries.
        /// </summary>
        private void menuDetails_Opening(object sender, CancelEventArgs e)
        {
            try
            {
                if (this.ScanDetectionObject == null)
                {
                    e.Cancel = true;
                }
                else
                {
                    if (this.ScanDetectionObject.ObjectType == ScanDetectionObject.ObjectTypes.File)
                    {
                        this.menuView.Visible = true;
                    }
                    else if (this.ScanDetectionObject.ObjectType == ScanDetectionObject.ObjectTypes.Folder)
                    {
                        this.menuView.Visible = true;
                    }
                    else
                    {
                        this.menuView.Visible = false;
                    }
                    if (this.OSStyle)
                    {
                        this.menuFalsePositive.Visible = false;
                        this.menuWhitelist.Visible = false;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.logError(this.Name, "menuDetails_Opening", "", "", ex);
            }
        }
        /// <summary>
        /// Same path as a left click on the link.
        /// </summary>
        private void menuDetails_Click(object sender, EventArgs e)
        {
            this.processViewDetails();
        }
        /// <summary>
        /// For a file, Explorer opens with the file selected through /select. For a folder,
        /// Explorer opens the folder itself. Both paths are quoted so spaces survive. Other types
        /// do nothing.
        /// </summary>
        private void menuView_Click(object sender, EventArgs e)
        {
            try
            {
                if ((object)this.ScanDetectionObject == null)
                {
                    return;
                }
                else if (this.ScanDetectionObject.ObjectType == ScanDetectionObject.ObjectTypes.File)
                {
                    ProcessesUtils.executeProcess("explorer.exe", "/select,\"" + this.ScanDetectionObject.DetectionObjectPath + "\"", System.Diagnostics.ProcessWindowStyle.Normal);
                }
                else if (this.ScanDetectionObject.ObjectType == ScanDetectionObject.ObjectTypes.Folder)
                {
                    ProcessesUtils.executeProcess("explorer.exe", "\"" + this.ScanDetectionObject.DetectionObjectPath + "\"", System.Diagnostics.ProcessWindowStyle.Normal);
                }
            }
            catch (Exception ex)
            {
                LogManager.logError(this.Name, "menuView_Click", "", "", ex);
            }
        }
        /// <summary>
        /// Opens a false-positive page in the browser. Files are identified by SHA1, and programs
        /// by hash, display name and publisher. These casts assume DetectionObject matches
        /// ObjectType, and any failure is logged.
        /// </summary>
        private void menuFalsePositive_Click(object sender, EventArgs e)
        {
            try
            {
                if ((object)this.ScanDetectionObject == null)
                {
                    return;
                }
                else if (this.ScanDetectionObject.ObjectType == ScanDetectionObject.ObjectTypes.File)
                {
                    ProcessesUtils.executeProcessWebBrowser(Program.getFalsePositiveFileURL(((FileObject)this.ScanDetectionObject.DetectionObject).SHA1), true);
                }
                else if (this.ScanDetectionObject.ObjectType == ScanDetectionObject.ObjectTypes.Program)
                {
                    ProcessesUtils.executeProcessWebBrowser(Program.getFalsePositiveProgramURL(((Reason.rsEngine.ProgramsManager.Program)this.ScanDetectionObject.DetectionObject).ProgramHash, ((Reason.rsEngine.ProgramsManager.Program)this.ScanDetectionObject.DetectionObject).DisplayName, ((Reason.rsEngine.ProgramsManager.Program)this.ScanDetectionObject.DetectionObject).Publisher), true);
                }
            }
            catch (Exception ex)
            {
                LogManager.logError(this.Name, "menuFalsePositive_Click", "", "", ex);
            }
        }
        /// <summary>
        /// The same confirmation and exclusion as the Ignore prompt, offered from the context menu.
        /// It does not check the ignored list and does not set AskedWhitelist. The fade is paused
        /// and resumed around the dialog as elsewhere.
        /// </summary>
        private void menuWhitelist_Click(object sender, EventArgs e)
        {
            try
            {
                if ((object)this.ScanDetectionObject == null)
                {
                    return;
                }

                try
                {
                    ((frmAlertsRTP)this.ParentForm).skipFormFade();
                }
                catch { }

                if (frmMessageBox.showMessage(this.ParentForm, LanguageManager.GetTranslatedText("This will add %1 to the whitelist for all scanning and fingerprinting. It will not be removed or quarantined. \r\n\r\nNOTE: If you want to restore this item then you must remove it from the whitelist using the Options screen.", "").Replace("%1", this.ScanDetectionObject.ToStringBasic()) + " " + LanguageManager.GetTranslatedText("Do you want to continue?", ""), LanguageManager.GetTranslatedText("Add to the whitelist", ""), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxDefaultButton.Button2, System.Windows.Forms.MessageBoxIcon.Question, false) == DialogResult.Yes)
                {
                    // Stores the exclusion by object type and path. Moving the combo to Ignore and
                    // disabling it means this row is no longer treated as Remove.
                    Exclusions.addExclusion(new Exclusions.Exclusion(this.ScanDetectionObject.ObjectType, this.ScanDetectionObject.DetectionObjectPath));
                    this.cmbActions.SelectedIndex = 1;
                    this.cmbActions.Enabled = false;
                }

                try
                {
                    ((frmAlertsRTP)this.ParentForm).resumeFormFade();
                }
                catch { }
            }
            catch (Exception ex)
            {
                LogManager.logError(this.Name, "menuWhitelist_Click", "", "", ex);
            }
        }

        #endregion
    }
}
