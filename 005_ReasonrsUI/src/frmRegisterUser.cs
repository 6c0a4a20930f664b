/*
 * A registration dialog that asks for an email address and either records it or logs a
 * cancellation. cmdOK_Click checks the text with isEmailValid. On success it stores the value and
 * a timestamp in Settings, queues APIManager.registerUser on the thread pool, logs a "send email"
 * event and closes with DialogResult.OK. Cancelling, or closing the frame without OK, queues a
 * "register_user" "cancel" event instead. The result the form was closed with is what tells
 * FormClosing whether a cancel should be logged.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Reason.rsEngine;
using Reason.rsEngine.Utilities;
using Reason.rsUI.Managers;
using Reason.rsUtils;

namespace Reason.rsUI
{
    internal class frmRegisterUser : rsUI.BaseControls.frmBase
    {
        /// <summary>
        /// Win32 edit-control message that sets the grey hint text shown while the text box is
        /// empty.
        /// </summary>
        private const uint EM_SETCUEBANNER = 0x1501;

        /// <summary>showCancel shows the Cancel button (the dialog can otherwise only be closed by its frame).</summary>
        internal frmRegisterUser(bool showCancel)
        {
            // InitializeComponent hides cmdCancel, so the visibility has to be set after it or it
            // would be overwritten.
            InitializeComponent();
            cmdCancel.Visible = showCancel;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: the text box and a 42-pixel icon docked left share panelRegister, and
        /// AcceptButton makes Enter run cmdOK_Click. Captions come from ResourceManager, so they
        /// are set at run time rather than stored in the resource file.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof (frmRegisterUser));
            cmdOK = new rsUICtls.BaseControls.Button();
            cmdCancel = new rsUICtls.BaseControls.Button();
            lblHeader = new System.Windows.Forms.Label();
            panelRegister = new rsUICtls.BaseControls.Panel();
            panelRegisterIcon = new rsUICtls.BaseControls.Panel();
            txtRegister = new System.Windows.Forms.TextBox();
            lblInstructions = new System.Windows.Forms.Label();
            lblNotice = new System.Windows.Forms.Label();
            lnkPurchase = new rsUICtls.BaseControls.LinkLabel();
            panelRegister.SuspendLayout();
            SuspendLayout();
            // 
            // cmdOK
            // 
            cmdOK.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            cmdOK.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (2)))), ((int) (((byte) (204)))),
                                                            ((int) (((byte) (131)))));
            cmdOK.Font = new System.Drawing.Font("Calibri", 9F);
            cmdOK.ForeColor = System.Drawing.Color.White;
            cmdOK.Location = new System.Drawing.Point(386, 297);
            cmdOK.Name = "cmdOK";
            cmdOK.Size = new System.Drawing.Size(120, 34);
            cmdOK.TabIndex = 1;
            cmdOK.Text = ResourceManager.WPOqm0lRPw();
            cmdOK.Click += new System.EventHandler(cmdOK_Click);
            // 
            // cmdCancel
            // 
            cmdCancel.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            cmdCancel.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (240)))), ((int) (((byte) (240)))),
                                                                ((int) (((byte) (240)))));
            cmdCancel.Font = new System.Drawing.Font("Calibri", 9F);
            cmdCancel.ForeColor = System.Drawing.Color.White;
            cmdCancel.Location = new System.Drawing.Point(299, 297);
            cmdCancel.Name = "cmdCancel";
            cmdCancel.Size = new System.Drawing.Size(80, 34);
            cmdCancel.TabIndex = 3;
            cmdCancel.Text = ResourceManager.KpqqTHDWU2();
            cmdCancel.Visible = false;
            cmdCancel.Click += new System.EventHandler(cmdCancel_Click);
            // 
            // lblHeader
            // 
            lblHeader.Anchor = AnchorStyles.Top;
            lblHeader.Font = new System.Drawing.Font("Calibri", 15.75F);
            lblHeader.Location = new System.Drawing.Point(32, 69);
            lblHeader.Name = "lblHeader";
            lblHeader.Size = new System.Drawing.Size(459, 29);
            lblHeader.TabIndex = 14;
            lblHeader.Text = ResourceManager.WPOqm0lRPw();
            lblHeader.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // panelRegister
            // 
            panelRegister.Anchor = AnchorStyles.Top;
            panelRegister.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (247)))), ((int) (((byte) (247)))),
                                                                    ((int) (((byte) (247)))));
            panelRegister.Controls.Add(txtRegister);
            panelRegister.Controls.Add(panelRegisterIcon);
            panelRegister.Location = new System.Drawing.Point(45, 195);
            panelRegister.Name = "panelRegister";
            panelRegister.Size = new System.Drawing.Size(433, 42);
            panelRegister.TabIndex = 11;
            // 
            // panelRegisterIcon
            // 
            panelRegisterIcon.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (184)))), ((int) (((byte) (187)))),
                                                                        ((int) (((byte) (186)))));
            panelRegisterIcon.BackgroundImage = ((System.Drawing.Image) (resources.GetObject(
                                                                             "panelRegisterIcon.BackgroundImage")));
            panelRegisterIcon.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            panelRegisterIcon.Dock = System.Windows.Forms.DockStyle.Left;
            panelRegisterIcon.Location = new System.Drawing.Point(0, 0);
            panelRegisterIcon.Name = "panelRegisterIcon";
            panelRegisterIcon.Size = new System.Drawing.Size(42, 42);
            panelRegisterIcon.TabIndex = 7;
            // 
            // txtRegister
            // 
            txtRegister.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (247)))), ((int) (((byte) (247)))),
                                                                  ((int) (((byte) (247)))));
            txtRegister.BorderStyle = System.Windows.Forms.BorderStyle.None;
            txtRegister.Font = new System.Drawing.Font("Calibri", 12F);
            txtRegister.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (184)))), ((int) (((byte) (187)))),
                                                                  ((int) (((byte) (186)))));
            txtRegister.Location = new System.Drawing.Point(52, 10);
            txtRegister.MaxLength = 40;
            txtRegister.Name = "txtRegister";
            txtRegister.Size = new System.Drawing.Size(368, 22);
            txtRegister.TabIndex = 0;
            txtRegister.WordWrap = false;
            txtRegister.Enter += new System.EventHandler(txtRegister_Enter);
            txtRegister.Leave += new System.EventHandler(txtRegister_Leave);
            // 
            // lblInstructions
            // 
            lblInstructions.Font = new System.Drawing.Font("Calibri", 9F);
            lblInstructions.Location = new System.Drawing.Point(42, 109);
            lblInstructions.Name = "lblInstructions";
            lblInstructions.Size = new System.Drawing.Size(439, 68);
            lblInstructions.TabIndex = 12;
            lblInstructions.Text = ResourceManager.DXYqM86CUc();
            lblInstructions.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblNotice
            // 
            lblNotice.Font = new System.Drawing.Font("Calibri", 9F);
            lblNotice.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (184)))), ((int) (((byte) (187)))),
                                                                ((int) (((byte) (186)))));
            lblNotice.Location = new System.Drawing.Point(31, 244);
            lblNotice.Name = "lblNotice";
            lblNotice.Size = new System.Drawing.Size(450, 24);
            lblNotice.TabIndex = 13;
            lblNotice.Text = ResourceManager.bEcq1LcYQx();
            lblNotice.TextAlign = System.Drawing.ContentAlignment.TopRight;
            lblNotice.Visible = false;
            // 
            // lnkPurchase
            // 
            lnkPurchase.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
            lnkPurchase.AutoSize = true;
            lnkPurchase.DisabledLinkColor = System.Drawing.Color.FromArgb(((int) (((byte) (180)))),
                                                                          ((int) (((byte) (180)))),
                                                                          ((int) (((byte) (180)))));
            lnkPurchase.Font = new System.Drawing.Font("Calibri", 9F);
            lnkPurchase.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (39)))), ((int) (((byte) (120)))),
                                                                  ((int) (((byte) (230)))));
            lnkPurchase.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            lnkPurchase.LinkColor = System.Drawing.Color.FromArgb(((int) (((byte) (39)))), ((int) (((byte) (120)))),
                                                                  ((int) (((byte) (230)))));
            lnkPurchase.Location = new System.Drawing.Point(23, 308);
            lnkPurchase.Name = "lnkPurchase";
            lnkPurchase.Size = new System.Drawing.Size(153, 15);
            lnkPurchase.TabIndex = 2;
            lnkPurchase.TabStop = true;
            lnkPurchase.Text = ResourceManager.DXYqM86CUc();
            lnkPurchase.ActiveLinkColor = System.Drawing.Color.FromArgb(((int) (((byte) (39)))), ((int) (((byte) (120)))),
                                                                        ((int) (((byte) (230)))));
            lnkPurchase.VisitedLinkColor = System.Drawing.Color.FromArgb(((int) (((byte) (39)))),
                                                                         ((int) (((byte) (120)))),
                                                                         ((int) (((byte) (230)))));
            lnkPurchase.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(lnkPurchase_LinkClicked);
            // 
            // frmRegisterUser
            // 
            AcceptButton = cmdOK;
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            BackColor = System.Drawing.Color.White;
            ClientSize = new System.Drawing.Size(522, 347);
            Controls.Add(lblHeader);
            Controls.Add(lnkPurchase);
            Controls.Add(lblNotice);
            Controls.Add(lblInstructions);
            Controls.Add(panelRegister);
            Controls.Add(cmdCancel);
            Controls.Add(cmdOK);
            Name = "frmRegisterUser";
            ShowIcon = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = ResourceManager.Kpqq2dgThU();
            FormClosing += new System.Windows.Forms.FormClosingEventHandler(frmRegisterUser_FormClosing);
            Load += new System.EventHandler(frmRegisterUser_Load);
            Controls.SetChildIndex(cmdOK, 0);
            Controls.SetChildIndex(cmdCancel, 0);
            Controls.SetChildIndex(panelRegister, 0);
            Controls.SetChildIndex(lblInstructions, 0);
            Controls.SetChildIndex(lblNotice, 0);
            Controls.SetChildIndex(lnkPurchase, 0);
            Controls.SetChildIndex(lblHeader, 0);
            panelRegister.ResumeLayout(false);
            panelRegister.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Disposed in Dispose only when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private rsUICtls.BaseControls.Button cmdCancel;
        private rsUICtls.BaseControls.Button cmdOK;
        private System.Windows.Forms.Label lblInstructions;
        private rsUICtls.BaseControls.Panel panelRegister;
        private System.Windows.Forms.TextBox txtRegister;
        private rsUICtls.BaseControls.Panel panelRegisterIcon;
        private System.Windows.Forms.Label lblNotice;
        private rsUICtls.BaseControls.LinkLabel lnkPurchase;
        private System.Windows.Forms.Label lblHeader;

        private void frmRegisterUser_Load(object sender, EventArgs e)
        {
            try
            {
                // Sent in Load because the text box needs a window handle by then; wParam 0 hides
                // the hint while the box has focus. Any failure is swallowed, leaving the box
                // without a hint.
                NativeMethods.SendMessage(txtRegister.Handle, EM_SETCUEBANNER, 0, ResourceManager.bEcq1LcYQx());
            }
            catch
            {
            }
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            try
            {
                EventLogManager.addQueuedEventLog(new EventLogManager.EventLog("register_user",
                                                                               "",
                                                                               "",
                                                                               "cancel",
                                                                               "",
                                                                               0,
                                                                               0,
                                                                               0,
                                                                               0,
                                                                               0,
                                                                               0,
                                                                               0,
                                                                               Program.CurrentVersion,
                                                                               ConfigurationManager.FeaturesActive));

                // Set before Close so the caller of ShowDialog receives Cancel.
                DialogResult = DialogResult.Cancel;

                Close();
            }
            catch (Exception ex)
            {
                LogManager.logError("rsUI",
                                    "frmRegisterUser",
                                    "Error occurred when an articulate action occurs",
                                    "Report the error to support@vendor.example",
                                    ex);
            }
        }

        private void frmRegisterUser_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Only closes attributed to the user are logged, for example the frame's close
                // button.
                if (e.CloseReason == CloseReason.UserClosing)
                {
                    // cmdOK_Click sets OK before calling Close, so a successful registration is
                    // not logged here as a cancel.
                    if (DialogResult != DialogResult.OK)
                    {
                        EventLogManager.addQueuedEventLog(
                            new EventLogManager.EventLog("register_user",
                                                         "",
                                                         "",
                                                         "cancel",
                                                         "",
                                                         0,
                                                         0,
                                                         0,
                                                         0,
                                                         0,
                                                         0,
                                                         0,
                                                         Program.CurrentVersion,
                                                         ConfigurationManager.FeaturesActive));
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.logError("rsUI",
                                    "frmRegisterUser",
                                    "Error occurred when an articulate action occurs",
                                    "Report the error to support@vendor.example",
                                    ex);
            }
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            try
            {
                var validEmail = isEmailValid(txtRegister.Text);

                if (validEmail ==
                    false)
                {
                    // Flags the field in the risk colour and returns focus to it; the dialog stays
                    // open for another try.
                    panelRegister.BackColor = rsUICtls.ColorTable.ColorRisk;
                    txtRegister.Select();
                    return;
                }

                // The trimmed address is saved only after passing through StringCrypt.es.
                Settings.setSetting("RegisterEmail",
                                    StringCrypt.es(txtRegister.Text.Trim()));

                // Records the current local time as ticks in invariant format, for example
                // "638000000000000000", so the value does not depend on the user's culture.
                Settings.setSetting(
                    "AskEmail",
                    DateTime.Now.
                             Ticks.
                             ToString(
                                 CultureInfo.InvariantCulture));

                // Runs registerUser on a pool thread so the dialog can close without waiting for
                // it; both settings are already written before it is queued.
                System.Threading.ThreadPool.QueueUserWorkItem(state => APIManager.registerUser(false));

                EventLogManager.addQueuedEventLog(new EventLogManager.EventLog("register_user",
                                                                               txtRegister.Text.Trim(),
                                                                               "",
                                                                               "send email",
                                                                               "",
                                                                               0,
                                                                               0,
                                                                               0,
                                                                               0,
                                                                               0,
                                                                               0,
                                                                               0,
                                                                               Program.CurrentVersion,
                                                                               ConfigurationManager.FeaturesActive));

                // Must be OK before Close so FormClosing skips the cancel event.
                DialogResult =
                    DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                LogManager.logError("rsUI",
                                    "frmRegisterUser",
                                    "Error occurred when an articulate action occurs",
                                    "Report the error to support@vendor.example",
                                    ex);
            }
        }

        /// <summary>
        /// Returns false for text under 4 characters after trimming, otherwise the regex result.
        /// Any exception, such as a null argument failing at Trim, makes it return true.
        /// </summary>
        private bool isEmailValid(String emailText)
        {
            try
            {
                // "a@b" trims to length 3 and is rejected here before the regex runs.
                if (emailText.
                              Trim().
                              Length <
                    4)
                    return false;

                string validRegex = @"^\w+([-+.]\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*$";

                return Regex.IsMatch(emailText, validRegex,
                                     RegexOptions.IgnoreCase);
            }
            catch
            {
                return true;
            }
        }

        private void lnkPurchase_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the "store/buy-license/" page through Manager.OpenWebPage, with "register" as
            // the last argument; the dialog stays open.
            Manager.OpenWebPage(false, "store/buy-license/", "register");
        }

        private void txtRegister_Enter(object sender, EventArgs e)
        {
        }

        private void txtRegister_Leave(object sender, EventArgs e)
        {
        }
    }
}
