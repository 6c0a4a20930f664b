/*
 * Shows a dialog where the user picks a search provider from a combo box, shows a matching consent
 * line for that choice, and reports the result through SelectedResetBrowserProvider. The
 * constructor styles the form, fills the combo box and configures the buttons, then calls
 * SetupPage. The selection handlers also call SetupPage to rebuild the consent text for the
 * current item. OK copies the selected item's provider into the field and Cancel stores Cancel;
 * both queue an event log entry and set DialogResult, so callers should read the property after
 * the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Reason.rsEngine;
using Reason.rsEngine.Utilities;
using Reason.rsUI.Managers;
using Reason.rsUI.Properties;
using Reason.rsUICtls;
using Reason.rsUICtls.HtmlRenderer.Core.Entities;
using Reason.rsUtils;

namespace Reason.rsUI {
    internal class frmResetBrowsers : BaseControls.frmBase {
        /// <summary>
        /// Stays None until OK is clicked with an item selected; the cancel handler overwrites it
        /// with Cancel.
        /// </summary>
        private BrowserManager.ResetBrowserProviders selectedResetBrowserProvider =
            BrowserManager.ResetBrowserProviders.None;

        private IContainer components;
        private Reason.rsUICtls.BaseControls.Button cmdOK;
        private Reason.rsUICtls.BaseControls.Button cmdCancel;
        private Reason.rsUICtls.BaseControls.RadioButton rdoProviderYahoo;
        private Reason.rsUICtls.BaseControls.RadioButton rdoProviderBing;
        private Reason.rsUICtls.BaseControls.RadioButton rdoProviderGoogle;
        private Reason.rsUICtls.BaseControls.RadioButton rdoProviderNone;
        private Reason.rsUICtls.HtmlRenderer.HtmlLabel htmlEULA;
        private System.Windows.Forms.Label lblHeaderSub;
        private System.Windows.Forms.Label lblHeader;
        private Reason.rsUICtls.BaseControls.ComboBox cmbProvider;

        internal BrowserManager.ResetBrowserProviders SelectedResetBrowserProvider {
            get { return selectedResetBrowserProvider; }
        }

        /// <summary>
        /// Every step runs inside one try block, so an exception at any point is logged and the
        /// steps after it are skipped, leaving the designer values from InitializeComponent for
        /// whatever was not reached.
        /// </summary>
        internal frmResetBrowsers(List<WebBrowserUtils.WebBrowsers> webBrowserList, string pageCaption,
            string resetPage, bool showCancel, bool showOkRisk) {
            // Basic Setup
            try {
                DoubleBuffered = true;
                ShowBorder = true;
                Sizable = false;
                ShowInTaskbar = false;
                ShowHeaderIcon = false;
                MaximizeBox = false;
                MinimizeBox = false;
                ShowHeaderLogo = true;
                HeaderLogo = Resources.HeaderLogo;
                HeaderBackgroundImage = Resources.HeaderBackground;
                HeaderLogoOffsetX = -5;
                HeaderLogoOffsetY = 5;

                // Setup Form
                InitializeComponent();

                // Set Text
                Text = "Search provider";

                // Setup Item
                lblHeader.Font = ResourceManager.Font_Default_Header;
                lblHeader.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                // A caption longer than five characters is shown as given; a five-character
                // caption such as "Reset" falls back to the LanguageManager text.
                lblHeader.Text = (pageCaption.Length > 5)
                    ? pageCaption
                    : LanguageManager.TextByKey("lit_browserreset_text", "lit_browserreset_sub");

                lblHeaderSub.Font = ResourceManager.Font_Default;
                lblHeaderSub.ForeColor = ColorTable.ColorFaceOnWhiteMedium;
                lblHeaderSub.Text = LanguageManager.TextByKey("lit_browserreset_sub", "lit_browserreset_info");

                // Setup provider combobox
                cmbProvider.Font = ResourceManager.Font_Default;
                cmbProvider.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                cmbProvider.Items.Add(
                    new ComboBoxItem(BrowserManager.ResetBrowserProviders.Yahoo,
                        string.Concat("Yahoo ", LanguageManager.TextByKey("lblResetBrowserProvider_Text", "Search"), "")));
                cmbProvider.Items.Add(new ComboBoxItem(BrowserManager.ResetBrowserProviders.Bing, "Bing"));
                cmbProvider.Items.Add(new ComboBoxItem(BrowserManager.ResetBrowserProviders.Google, "Google"));
                cmbProvider.Items.Add(new ComboBoxItem(BrowserManager.ResetBrowserProviders.None,
                    LanguageManager.TextByKey("lblResetBrowserProviderNone_Text", "Geen van bovenstaande")));
                // Setting index 0 raises SelectedIndexChanged, which runs SetupPage for the Yahoo
                // item while cmdOK still holds the designer text "OK!". The final SetupPage call
                // rebuilds the consent text after the localized OK caption is set below.
                cmbProvider.SelectedIndex = 0;

                // Setup button
                cmdOK.Font = ResourceManager.Font_Default_Header;
                // Both branches keep the header font set just above and change only the button's
                // styling.
                if (showOkRisk) {
                    cmdOK.setButtonOKRisk();
                }
                else {
                    cmdOK.setButtonOK();
                }

                // SetupPage quotes this caption in the consent text, so it has to be set before
                // the closing SetupPage call.
                cmdOK.Text = LanguageManager.TextByKey("txtOK", "OK!");

                // With showCancel false the button is hidden, so this form's buttons can only
                // leave the result as None or as the provider chosen with OK.
                if (showCancel) {
                    cmdCancel.Font = ResourceManager.Font_Default;
                    cmdCancel.setButtonCancel();
                    cmdCancel.Text = LanguageManager.TextByKey("txtCancel", "Annuleren");
                    cmdCancel.Visible = true;
                }
                else {
                    cmdCancel.Visible = false;
                }

                // Setup Page
                SetupPage();
            }
            catch (Exception ex) {
                LogManager.logError(LogManager.cDefaultLogger, "frmResetBrowserProviders",
                    "frmResetBrowserProviders", "0", ex);
            }
        }

        /// <summary>
        /// Reads the provider from the combo box only and treats no selection as None. Each of the
        /// three provider cases wraps one HTML paragraph with ResourceManager.HTML_WrapWithStyles
        /// and shows the label, and None hides the label. Any "[%1%]" in the localized text is
        /// replaced with the current OK caption, so the text names the button as it appears.
        /// </summary>
        private void SetupPage() {
            try {
                BrowserManager.ResetBrowserProviders browserProvider = BrowserManager.ResetBrowserProviders.None;
                if (cmbProvider.SelectedItem != null) {
                    browserProvider = ((ComboBoxItem)cmbProvider.SelectedItem).Provider;
                }

                // The combo box only holds Yahoo, Bing, Google and None. Any other value, such as
                // Cancel, matches no case and leaves the label unchanged.
                switch (browserProvider) {
                    case BrowserManager.ResetBrowserProviders.Yahoo:
                        htmlEULA.Text = ResourceManager.HTML_WrapWithStyles("<p>" + LanguageManager.TextByKey(
                                    "lblResetBrowserEulaYahoo_Text",
                                    "By clicking " + cmdOK.Text + " you agree to use Yahoo as your search provider.")
                                .Replace("[%1%]", cmdOK.Text) + "</p>", "",
                            ColorTable.HTMLFaceOnWhiteMedium);
                        htmlEULA.Visible = true;
                        break;
                    case BrowserManager.ResetBrowserProviders.Bing:
                        htmlEULA.Text = ResourceManager.HTML_WrapWithStyles("<p>" + LanguageManager.TextByKey(
                                    "lblResetBrowserEulaBing_Text",
                                    "By clicking " + cmdOK.Text + " you agree to use Bing as your search provider.")
                                .Replace("[%1%]", cmdOK.Text) + "</p>", "",
                            ColorTable.HTMLFaceOnWhiteMedium);
                        htmlEULA.Visible = true;
                        break;
                    case BrowserManager.ResetBrowserProviders.Google:
                        htmlEULA.Text = ResourceManager.HTML_WrapWithStyles("<p>" + LanguageManager.TextByKey(
                                    "lblResetBrowserEulaGoogle_Text",
                                    "By clicking " + cmdOK.Text + " you agree to use Google as your search provider.")
                                .Replace("[%1%]", cmdOK.Text) + "</p>", "",
                            ColorTable.HTMLFaceOnWhiteMedium);
                        htmlEULA.Visible = true;
                        break;
                    case BrowserManager.ResetBrowserProviders.None:
                        htmlEULA.Visible = false;
                        break;
                }
            }
            catch (Exception ex) {
                LogManager.logError(LogManager.cDefaultLogger, "frmResetBrowserProviders",
                    LogManager.cActionControlInit, "0", ex);
            }
        }


        #region Events

        /// <summary>
        /// Also fires once during construction, when SelectedIndex is first set to 0.
        /// </summary>
        private void cmbProvider_SelectedIndexChanged(object sender, EventArgs e) {
            SetupPage();
            ActiveControl = cmdOK;
        }

        /// <summary>
        /// The radio buttons are created hidden and SetupPage does not read them, so each of these
        /// handlers only redraws the text for the combo box's current item.
        /// </summary>
        private void rdoProviderYahoo_CheckedChanged(object sender, EventArgs e) {
            SetupPage();
        }

        private void rdoProviderBing_CheckedChanged(object sender, EventArgs e) {
            SetupPage();
        }

        private void rdoProviderGoogle_CheckedChanged(object sender, EventArgs e) {
            SetupPage();
        }

        private void rdoProviderNone_CheckedChanged(object sender, EventArgs e) {
            SetupPage();
        }

        /// <summary>
        /// DialogResult is set after the try block, so the dialog still closes with OK if reading
        /// the selection or queuing the log entry throws. With no selected item, the field keeps
        /// its current value.
        /// </summary>
        private void cmdOK_Click(object sender, EventArgs e) {
            try {
                if (cmbProvider.SelectedItem != null) {
                    ComboBoxItem item = (ComboBoxItem)cmbProvider.SelectedItem;
                    this.selectedResetBrowserProvider = item.Provider;
                }

                // Records the default browser's name and the provider's enum name, for example
                // "Bing".
                EventLogManager.addQueuedEventLog(new EventLogManager.EventLog("ResetBrowserProvider", "",
                    BrowserManager.GetDefaultBrowserName(), "Selected", selectedResetBrowserProvider.ToString(),
                    0, 0, 0, 0, 0, 0, 0, Program.CurrentVersion, ConfigurationManager.FeaturesActive));
            }
            catch (Exception ex) {
                LogManager.logError(LogManager.cDefaultLogger, "frmResetBrowserProviders", "cmdOK_Click", "0", ex);
            }

            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Besides logging the literal cancel text in place of a provider name, this handler clears
        /// the reset page through BrowserManager, stores Cancel as the result and closes with
        /// DialogResult.Cancel.
        /// </summary>
        private void cmdCancel_Click(object sender, EventArgs e) {
            EventLogManager.addQueuedEventLog(new EventLogManager.EventLog("ResetBrowserProvider", "",
                BrowserManager.GetDefaultBrowserName(), "Selected", "Annuleren",
                0, 0, 0, 0, 0, 0, 0, Program.CurrentVersion, ConfigurationManager.FeaturesActive));
            BrowserManager.SetResetPage("");
            selectedResetBrowserProvider = BrowserManager.ResetBrowserProviders.Cancel;
            this.DialogResult = DialogResult.Cancel;
        }
        
        private void htmlEULA_LinkClicked(object sender, HtmlLinkClickedEventArgs e)
        {

        }

        #endregion

        #region Constructors

        // Displose
        protected override void Dispose(bool disposing) {
            // Disposes the designer container only on explicit disposal, then lets frmBase release
            // its own resources.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Methods

        #region InitializeComponent

        /// <summary>
        /// Builds all controls between SuspendLayout and ResumeLayout so their layout is applied in
        /// one pass. The four radio buttons and the consent label start hidden; until SetupPage
        /// runs, only the combo box, the header labels and the buttons show. Each
        /// SetChildIndex(..., 0) moves a control to the front, so cmbProvider, moved last, ends on
        /// top of the z-order above the hidden radio button at almost the same position.
        /// </summary>
        private void InitializeComponent() {
            cmdOK = new Reason.rsUICtls.BaseControls.Button();
            cmdCancel = new Reason.rsUICtls.BaseControls.Button();
            rdoProviderYahoo = new Reason.rsUICtls.BaseControls.RadioButton();
            rdoProviderBing = new Reason.rsUICtls.BaseControls.RadioButton();
            rdoProviderGoogle = new Reason.rsUICtls.BaseControls.RadioButton();
            rdoProviderNone = new Reason.rsUICtls.BaseControls.RadioButton();
            htmlEULA = new Reason.rsUICtls.HtmlRenderer.HtmlLabel();
            lblHeaderSub = new System.Windows.Forms.Label();
            lblHeader = new System.Windows.Forms.Label();
            cmbProvider = new Reason.rsUICtls.BaseControls.ComboBox();
            SuspendLayout();
            // 
            // cmdOK
            // 
            cmdOK.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Right));
            cmdOK.BackColor = System.Drawing.Color.FromArgb(2, 204, 131);
            cmdOK.ForeColor = System.Drawing.Color.White;
            cmdOK.Location = new Point(279, 251);
            cmdOK.Name = "cmdOK";
            cmdOK.Size = new Size(180, 34);
            cmdOK.TabIndex = 2;
            cmdOK.Text = "OK!";
            cmdOK.Click += new EventHandler(cmdOK_Click);
            // 
            // cmdCancel
            // 
            cmdCancel.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Right));
            cmdCancel.BackColor = Color.FromArgb(240, 240, 240);
            cmdCancel.ForeColor = Color.White;
            cmdCancel.Location = new Point(191, 251);
            cmdCancel.Name = "cmdCancel";
            cmdCancel.Size = new Size(80, 34);
            cmdCancel.TabIndex = 6;
            cmdCancel.Text = "Annuleren";
            cmdCancel.Click += new EventHandler(cmdCancel_Click);
            // 
            // rdoProviderYahoo
            // 
            rdoProviderYahoo.AutoSize = true;
            rdoProviderYahoo.Checked = true;
            rdoProviderYahoo.Location = new Point(27, 143);
            rdoProviderYahoo.Name = "rdoProviderYahoo";
            rdoProviderYahoo.Size = new Size(140, 17);
            rdoProviderYahoo.TabIndex = 7;
            rdoProviderYahoo.TabStop = true;
            rdoProviderYahoo.Text = "Yahoo-zoekfunctie";
            rdoProviderYahoo.UseVisualStyleBackColor = true;
            rdoProviderYahoo.Visible = false;
            rdoProviderYahoo.CheckedChanged += new EventHandler(rdoProviderYahoo_CheckedChanged);
            // 
            // rdoProviderBing
            // 
            rdoProviderBing.AutoSize = true;
            rdoProviderBing.Location = new Point(27, 170);
            rdoProviderBing.Name = "rdoProviderBing";
            rdoProviderBing.Size = new Size(92, 17);
            rdoProviderBing.TabIndex = 8;
            rdoProviderBing.Text = "Bing";
            rdoProviderBing.UseVisualStyleBackColor = true;
            rdoProviderBing.Visible = false;
            rdoProviderBing.CheckedChanged += new EventHandler(rdoProviderBing_CheckedChanged);
            // 
            // rdoProviderGoogle
            // 
            rdoProviderGoogle.AutoSize = true;
            rdoProviderGoogle.Location = new Point(27, 197);
            rdoProviderGoogle.Name = "rdoProviderGoogle";
            rdoProviderGoogle.Size = new Size(59, 17);
            rdoProviderGoogle.TabIndex = 9;
            rdoProviderGoogle.Text = "Google";
            rdoProviderGoogle.UseVisualStyleBackColor = true;
            rdoProviderGoogle.Visible = false;
            rdoProviderGoogle.CheckedChanged += new EventHandler(rdoProviderGoogle_CheckedChanged);
            // 
            // rdoProviderNone
            // 
            rdoProviderNone.AutoSize = true;
            rdoProviderNone.Location = new Point(27, 224);
            rdoProviderNone.Name = "rdoProviderNone";
            rdoProviderNone.Size = new Size(182, 17);
            rdoProviderNone.TabIndex = 10;
            rdoProviderNone.Text = "Geen van bovenstaande";
            rdoProviderNone.UseVisualStyleBackColor = true;
            rdoProviderNone.Visible = false;
            rdoProviderNone.CheckedChanged += new EventHandler(rdoProviderNone_CheckedChanged);
            // 
            // htmlEULA
            // 
            htmlEULA.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            htmlEULA.AutoSize = false;
            htmlEULA.BackColor = SystemColors.Window;
            htmlEULA.BaseStylesheet = null;
            htmlEULA.IsContextMenuEnabled = false;
            htmlEULA.IsSelectionEnabled = false;
            htmlEULA.Location = new Point(27, 206);
            htmlEULA.Name = "htmlEULA";
            htmlEULA.Size = new Size(421, 38);
            htmlEULA.TabIndex = 11;
            htmlEULA.Text = "htmlEULA";
            htmlEULA.Visible = false;
            htmlEULA.LinkClicked += new EventHandler<HtmlLinkClickedEventArgs>(htmlEULA_LinkClicked);
            // 
            // lblHeaderSub
            // 
            lblHeaderSub.AutoSize = true;
            lblHeaderSub.Location = new Point(24, 124);
            lblHeaderSub.Name = "lblHeaderSub";
            lblHeaderSub.Size = new Size(279, 13);
            lblHeaderSub.TabIndex = 12;
            lblHeaderSub.Text = "There are multiple search providers on the Internet.";
            // 
            // lblHeader
            // 
            lblHeader.Location = new Point(23, 63);
            lblHeader.Name = "lblHeader";
            lblHeader.Size = new Size(434, 50);
            lblHeader.TabIndex = 13;
            lblHeader.Text = "This app stands by not changing your settings.";
            // 
            // cmbProvider
            // 
            cmbProvider.BackColor = Color.White;
            cmbProvider.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbProvider.FormattingEnabled = true;
            cmbProvider.Location = new Point(26, 144);
            cmbProvider.Name = "cmbProvider";
            cmbProvider.Size = new Size(291, 21);
            cmbProvider.TabIndex = 18;
            cmbProvider.SelectedIndexChanged += new EventHandler(cmbProvider_SelectedIndexChanged);
            // 
            // frmResetBrowsers
            // 
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.White;
            ClientSize = new System.Drawing.Size(475, 304);
            Controls.Add(cmbProvider);
            Controls.Add(lblHeader);
            Controls.Add(lblHeaderSub);
            Controls.Add(htmlEULA);
            Controls.Add(rdoProviderNone);
            Controls.Add(rdoProviderGoogle);
            Controls.Add(rdoProviderBing);
            Controls.Add(rdoProviderYahoo);
            Controls.Add(cmdCancel);
            Controls.Add(cmdOK);
            Name = "frmResetBrowserProviders";
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "frmResetBrowserProviders";
            Controls.SetChildIndex(cmdOK, 0);
            Controls.SetChildIndex(cmdCancel, 0);
            Controls.SetChildIndex(rdoProviderYahoo, 0);
            Controls.SetChildIndex(rdoProviderBing, 0);
            Controls.SetChildIndex(rdoProviderGoogle, 0);
            Controls.SetChildIndex(rdoProviderNone, 0);
            Controls.SetChildIndex(htmlEULA, 0);
            Controls.SetChildIndex(lblHeaderSub, 0);
            Controls.SetChildIndex(lblHeader, 0);
            Controls.SetChildIndex(cmbProvider, 0);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        #endregion

        // ComboBoxItem Class
        internal class ComboBoxItem {
            public string Text { get; set; }

            /// <summary>
            /// SetupPage reads this to pick the consent text, and cmdOK_Click reads it to set the
            /// dialog's result.
            /// </summary>
            public BrowserManager.ResetBrowserProviders Provider { get; set; }

            public ComboBoxItem(BrowserManager.ResetBrowserProviders providerType, string text) {
                Provider = providerType;
                Text = text;
            }

            /// <summary>
            /// With no DisplayMember, the combo box renders each item with ToString, so this text
            /// is what the list shows.
            /// </summary>
            public override string ToString() {
                return (Text);
            }
        }
    }
}
