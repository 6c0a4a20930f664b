/*
 * Builds a panel with two ways to get a subscription: opening the web shop in a browser, or
 * entering a license key in a modal dialog. The constructor lays out the child controls, attaches
 * a handler to the program-wide subscription update event, applies fonts and colors from the
 * resource manager, and runs load once to query subscription status. Dispose detaches that same
 * handler and disposes the tooltip. Activation opens the dialog only for certain statuses, and an
 * OK result queries the status again. Each step catches and logs its exceptions instead of passing
 * them on.
 */
namespace Reason.rsUI.Features
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    using Reason.rsUICtls;
    using Reason.rsEngine;
    using Reason.rsUtils;
    using System.ComponentModel;

    public class ctlFeature_SubscriptionActivate : System.Windows.Forms.UserControl
    {
        Reason.rsUICtls.BaseControls.ToolTip toolTip = new Reason.rsUICtls.BaseControls.ToolTip();
        bool IsLoaded = false;

        #region constructor & destructor
        public ctlFeature_SubscriptionActivate()
        {
            try
            {
                // This must run first, because every following line sets properties on child
                // controls that InitializeComponent creates, and they are null before it runs.
                InitializeComponent();

                // windows events
                Program.SubscriptionUpdateEvent += new Program.SubscriptionUpdateEventHandler(onSubscriptionUpdate);

                // control fonts and colors
                lblHeader.Font = Program.oResourceManager.getFontTitle();
                lblHeader.ForeColor = ColorTable.ColorFaceSideNavHeaderDefault;

                lblHeaderPurchase.Font = Program.oResourceManager.getFontHeader();
                lblHeaderPurchase.ForeColor = ColorTable.ColorFaceOnWhiteDefault;

                lblHeaderPurchaseSub.Font = Program.oResourceManager.getFontDefault();
                lblHeaderPurchaseSub.ForeColor = ColorTable.ColorFaceOnWhiteMedium;

                lblHeaderActivate.Font = Program.oResourceManager.getFontHeader();
                lblHeaderActivate.ForeColor = ColorTable.ColorFaceOnWhiteDefault;

                lblHeaderActivateSub.Font = Program.oResourceManager.getFontDefault();
                lblHeaderActivateSub.ForeColor = ColorTable.ColorFaceOnWhiteMedium;

                //control resources
                cmdSubscriptionPurchase.Font = Program.oResourceManager.getFontDefault();
                cmdSubscriptionPurchase.setButtonOK();
                cmdSubscriptionPurchase.ImageAlign = ContentAlignment.MiddleLeft;
                cmdSubscriptionPurchase.ImageOffsetX = 22;
                cmdSubscriptionPurchase.setImage(rsUI.Properties.Resources.icon_arrow_right_blueblack);

                cmdLicenseKey.Font = Program.oResourceManager.getFontDefault();
                cmdLicenseKey.setButtonOK();

                //init state
                load();
            }
            catch (Exception exc) {LogManager.logError("rsUI","ctlFeature_SubscriptionActivate","ctlFeature_SubscriptionActivate","",exc);}
        }
        protected override void Dispose(bool disposing)
        {
            // The finally block makes base.Dispose run even when the cleanup here throws and the
            // exception is logged.
            try 
            { 
                if (disposing) 
                {
                    if (components != null)
                        components.Dispose();
                    // A new delegate built from the same target and method compares equal to the
                    // one added in the constructor, so this removes the original handler.
                    Program.SubscriptionUpdateEvent -= new Program.SubscriptionUpdateEventHandler(onSubscriptionUpdate);
		            if (toolTip != null)
		            {
			            toolTip.Dispose();
			            // Clearing the field means a second Dispose call fails the null check and
			            // skips disposing the tooltip again.
			            toolTip = null;
		            }
                }
            } 
            catch (Exception exc) {Reason.rsEngine.LogManager.logError("rsUI","ctlFeature_SubscriptionActivate","Dispose","",exc);}
            finally { base.Dispose(disposing); }
        }
        #endregion

        #region methods
        /// <summary>
        /// Refresh the subscription state.
        /// </summary>
        protected void load()
        {
            try
            {
                // The returned status is not stored; this control keeps no status field of its
                // own.
                SubscriptionManager.getSubscriptionStatus();
            }
            catch(Exception exc) {LogManager.logError("rsUI","ctlFeature_SubscriptionActivate","load","",exc);}
        }
        void onSubscriptionUpdate()
        {
            try
            {
                // The event can be raised after the control is disposed or before its window
                // handle exists; both guards then return without querying status.
                if (IsDisposed)
                    return;

                if (IsHandleCreated)
                {
                    if (IsLoaded)
                        load();
                }
            }
            catch(Exception exc) {LogManager.logError("rsUI","ctlFeature_SubscriptionActivate","onSubscriptionUpdate","",exc);}
        }
        private void cmdSubscriptionPurchase_Click(object sender, EventArgs e)
        {
            Reason.rsEngine.Utilities.ProcessesUtils.executeProcessWebBrowser(Program.rsEngine_WebShop, true);
        }
        private void cmdLicenseKey_Click(object sender, EventArgs e)
        {
            doSubscriptionActivate();
        }
        private void doSubscriptionActivate()
        {
            try
            {
                // The status is read again on every click rather than cached, so a change since
                // the last load is taken into account.
                SubscriptionManager.SubscriptionStatuses noSubscription = SubscriptionManager.getSubscriptionStatus();
                switch (noSubscription)
                {
                    // These four statuses fall through to the dialog; any other status reaches
                    // default, and the click does nothing.
                    case SubscriptionManager.SubscriptionStatuses.none:
                    case SubscriptionManager.SubscriptionStatuses.expired:
                    case SubscriptionManager.SubscriptionStatuses.free:
                    case SubscriptionManager.SubscriptionStatuses.cancelled:
                        // The using block disposes the dialog when it closes, whatever its result.
                        using(frmSubscriptionActivate frm = new frmSubscriptionActivate())
                        {
                            // The main form is the dialog's owner; only an OK result triggers
                            // load, so cancelling leaves everything as it was.
                            if (Program.showModalFormMsgBox(frm, Program.ofrmMain, false, true, true) == DialogResult.OK) 
                                load();
                        }
                        break;
                    default:
                        break;
                }
            }
            catch(Exception exc) {LogManager.logError("rsUI","ctlFeature_SubscriptionActivate","cmdLicenseKey_Click","",exc);}
        }
        #endregion

        #region designer
        private System.ComponentModel.IContainer components = null;
        private Reason.rsUICtls.BaseControls.Button cmdLicenseKey;
        private Reason.rsUICtls.BaseControls.Button cmdSubscriptionPurchase;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.Label lblHeaderPurchase;
        private System.Windows.Forms.Label lblHeaderPurchaseSub;
        /// <summary>
        /// A one-pixel-wide, 240-pixel-tall gray panel at x 390 that separates the purchase column
        /// from the activate column.
        /// </summary>
        private Reason.rsUICtls.BaseControls.Panel panel1;
        private System.Windows.Forms.Label lblHeaderActivateSub;
        private System.Windows.Forms.Label lblHeaderActivate;

        /// <summary>
        /// Designer layout; the constructor later replaces the fonts and colors set here, e.g.
        /// lblHeader's Segoe UI 14 and black text give way to the resource manager's title font and
        /// header color.
        /// </summary>
        private void InitializeComponent()
        {
            this.cmdLicenseKey = new Reason.rsUICtls.BaseControls.Button();
            this.cmdSubscriptionPurchase = new Reason.rsUICtls.BaseControls.Button();
            this.lblHeader = new System.Windows.Forms.Label();
            this.lblHeaderPurchase = new System.Windows.Forms.Label();
            this.lblHeaderPurchaseSub = new System.Windows.Forms.Label();
            this.panel1 = new Reason.rsUICtls.BaseControls.Panel();
            this.lblHeaderActivateSub = new System.Windows.Forms.Label();
            this.lblHeaderActivate = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // cmdLicenseKey
            // 
            this.cmdLicenseKey.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cmdLicenseKey.BackColor = System.Drawing.Color.RoyalBlue;
            this.cmdLicenseKey.Location = new System.Drawing.Point(479, 206);
            this.cmdLicenseKey.Margin = new System.Windows.Forms.Padding(3, 4, 3, 3);
            this.cmdLicenseKey.Name = "cmdLicenseKey";
            this.cmdLicenseKey.Size = new System.Drawing.Size(196, 34);
            this.cmdLicenseKey.TabIndex = 28;
            this.cmdLicenseKey.Text = "Activate";
            this.cmdLicenseKey.Click += new System.EventHandler(this.cmdLicenseKey_Click);
            // 
            // cmdSubscriptionPurchase
            // 
            this.cmdSubscriptionPurchase.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cmdSubscriptionPurchase.BackColor = System.Drawing.Color.SteelBlue;
            this.cmdSubscriptionPurchase.Location = new System.Drawing.Point(106, 206);
            this.cmdSubscriptionPurchase.Margin = new System.Windows.Forms.Padding(3, 4, 3, 3);
            this.cmdSubscriptionPurchase.Name = "cmdSubscriptionPurchase";
            this.cmdSubscriptionPurchase.Size = new System.Drawing.Size(196, 34);
            this.cmdSubscriptionPurchase.TabIndex = 27;
            this.cmdSubscriptionPurchase.Text = "Purchase";
            this.cmdSubscriptionPurchase.Click += new System.EventHandler(this.cmdSubscriptionPurchase_Click);
            // 
            // lblHeader
            // 
            this.lblHeader.BackColor = System.Drawing.Color.Transparent;
            this.lblHeader.Font = new System.Drawing.Font("Segoe UI", 14F);
            this.lblHeader.ForeColor = System.Drawing.Color.Black;
            this.lblHeader.Location = new System.Drawing.Point(18, 26);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(344, 32);
            this.lblHeader.TabIndex = 29;
            this.lblHeader.Text = "Subscription";
            // 
            // lblHeaderPurchase
            // 
            this.lblHeaderPurchase.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblHeaderPurchase.AutoEllipsis = true;
            this.lblHeaderPurchase.AutoSize = true;
            this.lblHeaderPurchase.Location = new System.Drawing.Point(64, 103);
            this.lblHeaderPurchase.Name = "lblHeaderPurchase";
            this.lblHeaderPurchase.Size = new System.Drawing.Size(109, 13);
            this.lblHeaderPurchase.TabIndex = 30;
            this.lblHeaderPurchase.Text = "Purchase";
            this.lblHeaderPurchase.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblHeaderPurchaseSub
            // 
            this.lblHeaderPurchaseSub.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblHeaderPurchaseSub.AutoEllipsis = true;
            this.lblHeaderPurchaseSub.Location = new System.Drawing.Point(65, 125);
            this.lblHeaderPurchaseSub.Name = "lblHeaderPurchaseSub";
            this.lblHeaderPurchaseSub.Size = new System.Drawing.Size(288, 47);
            this.lblHeaderPurchaseSub.TabIndex = 31;
            this.lblHeaderPurchaseSub.Text = "Purchase a subscription";
            // 
            // panel1
            // 
            this.panel1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.panel1.BackColor = System.Drawing.Color.FromArgb(223, 223, 223);
            this.panel1.Location = new System.Drawing.Point(390, 68);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1, 240);
            this.panel1.TabIndex = 33;
            // 
            // lblHeaderActivateSub
            // 
            this.lblHeaderActivateSub.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblHeaderActivateSub.AutoEllipsis = true;
            this.lblHeaderActivateSub.Location = new System.Drawing.Point(431, 125);
            this.lblHeaderActivateSub.Name = "lblHeaderActivateSub";
            this.lblHeaderActivateSub.Size = new System.Drawing.Size(298, 47);
            this.lblHeaderActivateSub.TabIndex = 35;
            this.lblHeaderActivateSub.Text = "Activate with a license key";
            // 
            // lblHeaderActivate
            // 
            this.lblHeaderActivate.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblHeaderActivate.AutoEllipsis = true;
            this.lblHeaderActivate.AutoSize = true;
            this.lblHeaderActivate.Location = new System.Drawing.Point(430, 103);
            this.lblHeaderActivate.Name = "lblHeaderActivate";
            this.lblHeaderActivate.Size = new System.Drawing.Size(109, 13);
            this.lblHeaderActivate.TabIndex = 34;
            this.lblHeaderActivate.Text = "Activate";
            this.lblHeaderActivate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ctlFeature_SubscriptionActivate
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lblHeaderActivateSub);
            this.Controls.Add(this.lblHeaderActivate);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lblHeaderPurchaseSub);
            this.Controls.Add(this.lblHeaderPurchase);
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.cmdLicenseKey);
            this.Controls.Add(this.cmdSubscriptionPurchase);
            this.Name = "ctlFeature_SubscriptionActivate";
            this.Size = new System.Drawing.Size(780, 380);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
