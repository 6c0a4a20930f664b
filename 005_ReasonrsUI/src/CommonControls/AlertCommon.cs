/*
 * A WinForms user control that shows one alert: a title, an HTML body, an optional action button
 * and a close button, all tinted by an alert color. The constructor picks the colors and a bottom
 * background image, sizes the control from the rendered HTML height, and can start a timer that
 * closes the alert after a number of seconds. The close button, the action button and the timer
 * each end by calling RemoveAlert on the parent form, which is cast to frmAlerts, and pass the
 * stored alert object. Pressing the mouse on the control, the left strip, the header picture or
 * the title drags the parent form.
 */
using Reason.rsEngine;
using Reason.rsEngine.Utilities;
using Reason.rsUI.Managers;
using Reason.rsUI.Properties;
using Reason.rsUICtls;
using Reason.rsUtils;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace Reason.rsUI.CommonControls
{
    internal class AlertCommon : UserControl
    {
        private string HTML = "";
        private string ActionMethod = "";
        private AlertManager.AlertTypes AlertType;
        /// <summary>
        /// Handed back to RemoveAlert on every close path. For one action method, its ToString() is
        /// also split into at least four fields.
        /// </summary>
        private object AlertObject;
        private System.Windows.Forms.Timer timerClose;
        /// <summary>
        /// While true, each timer tick returns without closing, so the alert stays until a later
        /// tick finds it false.
        /// </summary>
        private bool PauseClose;
        private AlertManager.AlertColor AlertColor;
        /// <summary>
        /// Painted at the bottom-left in AlertCommon_Paint and disposed in Dispose.
        /// </summary>
        private Image AlertBackgroundImage;
        private IContainer components;
        private Reason.rsUICtls.BaseControls.Panel panelLeft;
        private Reason.rsUICtls.BaseControls.Button cmdActions;
        private Reason.rsUICtls.BaseControls.Button btnClose;
        private System.Windows.Forms.Label lblTitle;
        private Reason.rsUICtls.HtmlRenderer.HtmlLabel htmlMain;
        private Reason.rsUICtls.BaseControls.PictureBox pictHeader;
        private Reason.rsUICtls.BaseControls.PictureBox pictLogo;

        /// <summary>
        /// Time is in seconds, and zero or less means no auto-close. The whole body runs in one
        /// try, so any exception is logged and leaves the control only partly set up.
        /// </summary>
        internal AlertCommon(
                    string Title,
                    string HTML,
                    bool ActionButton,
                    string ActionName,
                    string ActionMethod,
                    AlertManager.AlertTypes AlertType,
                    object AlertObject,
                    AlertManager.AlertColor AlertColor,
                    int Time)
        {
            try
            {
                this.DoubleBuffered = true;

                InitializeComponent();

                this.HTML = HTML;
                this.AlertType = AlertType;
                this.AlertObject = AlertObject;
                this.ActionMethod = ActionMethod;
                this.AlertColor = AlertColor;
                
                btnClose.Text = "";
                btnClose.setImage(Resources.Close_Resting);
                btnClose.setImageHot(Resources.Close_Hot);

                // Any AlertColor other than Risk, Good or Medium falls through to the default
                // accent styling.
                if (AlertColor == AlertManager.AlertColor.Risk)
                {
                    this.pictHeader.Image = Resources.AlertRisk;
                    this.panelLeft.BackColor = ColorTable.ColorRisk;
                    this.lblTitle.ForeColor = ColorTable.ColorRisk;
                    this.cmdActions.setButtonOKRisk();
                    this.BackColor = ColorTable.ColorRiskLightLight;
                    this.AlertBackgroundImage = Resources._3;
                }
                else if (AlertColor == AlertManager.AlertColor.Good)
                {
                    this.pictHeader.Image = Resources.AlertGood;
                    this.panelLeft.BackColor = ColorTable.ColorGood;
                    this.lblTitle.ForeColor = ColorTable.ColorGood;
                    this.cmdActions.setButtonOKGood();
                    this.BackColor = Color.White;
                    this.AlertBackgroundImage = Resources._1;
                }
                else if (AlertColor == AlertManager.AlertColor.Medium)
                {
                    this.pictHeader.Image = Resources.AlertMedium;
                    this.panelLeft.BackColor = ColorTable.ColorMedium;
                    this.lblTitle.ForeColor = ColorTable.ColorMedium;
                    this.cmdActions.setButtonOKMedium();
                    this.BackColor = ColorTable.ColorMediumLightLight;
                    this.AlertBackgroundImage = Resources._2;
                }
                else
                {
                    this.pictHeader.Image = Resources.AlertDefault;
                    this.panelLeft.BackColor = ColorTable.ColorAccentDefault;
                    this.lblTitle.ForeColor = ColorTable.ColorAccentDefault;
                    this.cmdActions.setButtonOK();
                    this.BackColor = ColorTable.ColorAccentDefaultLightLight;
                    this.AlertBackgroundImage = Resources._4;
                }

                // The close button takes the control's background for all three states, so no box
                // shows behind its image when it is hovered or pressed.
                btnClose.BackColor = this.BackColor;
                btnClose.BackColorHot = this.BackColor;
                btnClose.BackColorPressed = this.BackColor;

                this.lblTitle.Text = Title;
                this.lblTitle.Font = ResourceManager.Font_Default_Plus1_Semibold;

                // An empty title moves the body up 15 px to close the gap. A null title throws
                // here, and the outer catch logs it.
                if (Title.Length == 0)
                    this.htmlMain.Top -= 15;

                // With height-only autosize, the label keeps its width and grows to fit the
                // wrapped HTML, and the next block reads that height back.
                this.htmlMain.AutoSizeHeightOnly = true;
                this.htmlMain.Text = ResourceManager.HTML_WrapWithStyles(HTML);

                try
                {
                    // The body height has a floor of 70, and 130 px is added for header and
                    // footer. For example, a body height of 50 gives a control height of 200, and
                    // 120 gives 250. The logo and action button are bottom-anchored, so they
                    // follow the new bottom edge.
                    var Height = this.htmlMain.Height;
                    var ctHeight = 70;

                    if (Height < ctHeight)
                        Height = ctHeight;

                    this.Height = Height + 130;
                }
                catch { }

                // The button shows only when it is requested and a method name is present, and it
                // adds 20 px of height.
                if (ActionButton && ActionMethod.Length > 0)
                {
                    this.Height = this.Height + 20;
                    this.cmdActions.Text = ActionName;
                    this.cmdActions.Font = ResourceManager.Font_Default_Bold;

                    int W = 0;

                    try
                    {
                        using (Graphics gfx = this.CreateGraphics())
                        {
                            // If measuring fails, W stays 0 and the clamp below gives the minimum
                            // width.
                            W = (int)Math.Ceiling(gfx.MeasureString(ActionName, this.cmdActions.Font).Width);
                        }
                    }
                    catch { }

                    // The width is the text width plus 40, kept between 100 and 220. For example,
                    // W=0 gives 100, W=150 gives 190 and W=300 gives 220. The button's right edge
                    // sits 30 px from the control's right edge.
                    this.cmdActions.Width = Math.Min(220, Math.Max(100, W + 40));
                    this.cmdActions.Left = this.Width - this.cmdActions.Width - 30;
                    this.cmdActions.Visible = true;
                    

                    // This method value is styled as a cancel button in the regular font. The same
                    // value is the branch in cmdActions_Click that splits AlertObject.
                    if (ActionMethod == ((int)-1613065486).xD())
                    {
                        this.cmdActions.setButtonCancel();
                        this.cmdActions.Font = ResourceManager.Font_Default;
                    }
                }
                else
                {
                    this.cmdActions.Visible = false;
                }

                if (Time > 0)
                {
                    timerClose = new System.Windows.Forms.Timer();
                    timerClose.Enabled = false;
                    // The interval converts seconds to milliseconds, so Time=5 gives 5000.
                    timerClose.Interval = Time * 1000;
                    timerClose.Tick += new EventHandler(timerClose_Tick);
                    timerClose.Start();
                }
            } catch (Exception ex)
            {
                LogManager.logError(((int)6823331).xD(), ((int)-11050230).xD(), ((int)-11050230).xD(), ((int)(-2147483484)).xD(), ex);
            }
        }

        /// <summary>
        /// Unhooks the tick handler and disposes the timer so no tick reaches a disposed control,
        /// then releases the background image. base.Dispose sits in finally so it runs even if this
        /// cleanup throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    if (components != null)
                        components.Dispose();

                    if (timerClose != null)
                    {
                        this.timerClose.Enabled = false;
                        this.timerClose.Tick -= new EventHandler(timerClose_Tick);
                        timerClose.Dispose();
                        timerClose = null;
                    }

                    if (AlertBackgroundImage != null)
                    {
                        AlertBackgroundImage.Dispose();
                        AlertBackgroundImage = null;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.logError(((int)6823331).xD(), ((int)-11050230).xD(), ((int)-11050585).xD(), ((int)(-2147483484)).xD(), ex);
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// The cast assumes the parent form is a frmAlerts. Without a parent, or under another
        /// form, this throws and is only logged.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                ((frmAlerts)this.ParentForm).RemoveAlert(this, this.AlertObject);
            }
            catch(Exception ex)
            {
                LogManager.logError(((int)6823331).xD(), ((int)-11050230).xD(), ((int)-11050130).xD(), ((int)(-2147483484)).xD(), ex);
            }
        }

        /// <summary>
        /// The inner try means a failing action is logged but the alert is still removed. The outer
        /// try logs a failed removal. A method value that matches no branch does nothing except
        /// remove the alert.
        /// </summary>
        private void cmdActions_Click(object sender, EventArgs e)
        {
            try
            {
                try
                {
                    if (ActionMethod == ((int)-1613065450).xD())
                    {
                        Program.AutoUpdate();
                    }
                    else if (ActionMethod == ((int)-1613065406).xD())
                    {
                        Program.PromptToEnable();
                    }
                    else if (ActionMethod == ((int)-1613065350).xD())
                    {
                        AutomationManager.HideAlerts();
                    }
                    else if(ActionMethod == ((int)-1613065382).xD())
                    {
                        // Opens two forms in turn, and the first call receives the alert type's
                        // name.
                        Program.Forms(false, ((int)-1613065350).xD(), AlertType.ToString());
                        Program.Forms(frmMain.Features.Subscription_Activate, null);
                    }
                    else if(ActionMethod == ((int)-1613065334).xD())
                    {
                        Program.Forms(frmMain.Features.Quarantine, null);
                    }
                    else if(ActionMethod == ((int)-1613065322).xD())
                    {
                        BrowserManager.ResetBrowser(BrowserManager.ResetBrowserProviders.Yahoo, WebBrowserUtils.getPrimaryWebBrowser(), ((int)-1613065294).xD());
                        EventLogManager.sendEventLog(new EventLogManager.EventLog(((int)-1613065280).xD(), "", BrowserManager.GetSettings().ToString(), ((int)-1613065238).xD(), "", 0, 0, 0, 0, 0, 0, 0, Program.CurrentVersion, ConfigurationManager.FeaturesActive), true);
                    }
                    else if (ActionMethod == ((int)-1613065486).xD())
                    {
                        // Fields are used out of order: index 1 goes to ResetExtension, and 0, 3
                        // and 2 go to the event log. Fewer than four fields throws inside the
                        // inner try, which logs it, and the alert is still removed.
                        string[] L1 = AlertObject.ToString().Split(((int)16140965).xD().ToCharArray());
                        string L2 = L1[0];
                        string L3 = L1[1];
                        string L4 = L1[2];
                        string L5 = L1[3];
                        ChromeProtectionManager.ResetExtension(L3, false);
                        EventLogManager.sendEventLog(new EventLogManager.EventLog(((int)-1613065224).xD(), L2, L5, ((int)-1613065180).xD(), L4, 0, 0, 0, 0, 0, 0, 0, Program.CurrentVersion, ConfigurationManager.FeaturesActive), true);
                    }
                }
                catch (Exception ex)
                {
                    LogManager.logError(((int)6823331).xD(), ((int)-11050230).xD(), ((int)-11050108).xD(), ((int)-11049800).xD(), ex);
                }
                ((frmAlerts)this.ParentForm).RemoveAlert(this, this.AlertObject);
            }
            catch (Exception ex)
            {
                LogManager.logError(((int)6823331).xD(), ((int)-11050230).xD(), ((int)-11050108).xD(), ((int)(-2147483484)).xD(), ex);
            }
        }

        /// <summary>
        /// A tick leaves the alert open when it is paused or while the parent is adding an alert,
        /// and both cases retry on the next tick. With no parent the timer stops for good.
        /// Otherwise the timer is disabled and the alert removed, so it closes at most once.
        /// </summary>
        private void timerClose_Tick(object sender, EventArgs e)
        {
            try
            {
                if (PauseClose)
                {
                    return;
                } else if (this.ParentForm == null)
                {
                    this.timerClose.Enabled = false;
                    return;
                }
                else if (((frmAlerts)this.ParentForm).IsAdding)
                {
                    return;
                }

                // Stopping before RemoveAlert keeps another tick from starting a second removal of
                // the same alert.
                this.timerClose.Enabled = false;

                if (this.ParentForm == null)
                {
                    this.timerClose.Enabled = false;
                    return;
                }

                ((frmAlerts)this.ParentForm).RemoveAlert(this, this.AlertObject);
            } catch (Exception ex)
            {
                LogManager.logError(((int)6823331).xD(), ((int)-11050230).xD(), ((int)-11050056).xD(), ((int)(-2147483484)).xD(), ex);
            }
        }

        /// <summary>
        /// Releasing capture and then sending WM_NCLBUTTONDOWN (161) with HTCAPTION (2) makes
        /// Windows treat the press as a grab on the parent form's title bar. The form then follows
        /// the mouse until the button is released. Any failure, such as a missing parent form, is
        /// ignored.
        /// </summary>
        private void AlertCommon_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                NativeMethods.ReleaseCapture();
                NativeMethods.SendMessage(this.ParentForm.Handle, 161u, (IntPtr)2, IntPtr.Zero);
            }
            catch { }
        }

        private void AlertCommon_MouseMove(object sender, MouseEventArgs e)
        {

        }

        /// <summary>
        /// Draws the image at its own size, with its bottom edge on the client area's bottom. For
        /// example, a client height of 250 and an image height of 80 put its top at y=170.
        /// </summary>
        private void AlertCommon_Paint(object sender, PaintEventArgs e)
        {
            Rectangle Rect;

            try
            {
                if (AlertBackgroundImage != null)
                {
                    Rect = new Rectangle(0, this.ClientSize.Height - AlertBackgroundImage.Height, AlertBackgroundImage.Width, AlertBackgroundImage.Height);
                    e.Graphics.DrawImage(AlertBackgroundImage, Rect);
                }
            }
            catch { }
        }

        /// <summary>
        /// The layout assumes a 478x256 control. AutoScaleMode is None, so the pixel offsets the
        /// constructor adds are not rescaled. The htmlMain label is anchored on all sides, so later
        /// height changes to the control also stretch it.
        /// </summary>
        private void InitializeComponent()
        {
            lblTitle = new System.Windows.Forms.Label();
            panelLeft = new Reason.rsUICtls.BaseControls.Panel();
            pictHeader = new Reason.rsUICtls.BaseControls.PictureBox();
            pictLogo = new Reason.rsUICtls.BaseControls.PictureBox();
            htmlMain = new Reason.rsUICtls.HtmlRenderer.HtmlLabel();
            cmdActions = new Reason.rsUICtls.BaseControls.Button();
            btnClose = new Reason.rsUICtls.BaseControls.Button();
            ((System.ComponentModel.ISupportInitialize)pictHeader).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictLogo).BeginInit();
            base.SuspendLayout();
            // 
            // panelLeft
            // 
            this.panelLeft.BackColor = System.Drawing.Color.FromArgb(2, 204, 131);
            this.panelLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLeft.Location = new System.Drawing.Point(0, 0);
            this.panelLeft.Name = "panelLeft";
            this.panelLeft.Size = new System.Drawing.Size(5, 256);
            this.panelLeft.TabIndex = 1;
            this.panelLeft.MouseDown += new System.Windows.Forms.MouseEventHandler(this.AlertCommon_MouseDown);
            // 
            // pictHeader
            // 
            this.pictHeader.BackColor = System.Drawing.Color.Transparent;
            this.pictHeader.Image = Reason.rsUI.Properties.Resources.AlertDefault;
            this.pictHeader.Location = new System.Drawing.Point(30, 30);
            this.pictHeader.Name = "pictHeader";
            this.pictHeader.Size = new System.Drawing.Size(42, 42);
            this.pictHeader.TabIndex = 12;
            this.pictHeader.TabStop = false;
            this.pictHeader.MouseDown += new System.Windows.Forms.MouseEventHandler(this.AlertCommon_MouseDown);
            // 
            // pictLogo
            // 
            this.pictLogo.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.pictLogo.BackColor = System.Drawing.Color.Transparent;
            this.pictLogo.Image = Reason.rsUI.Properties.Resources.Logo;
            this.pictLogo.Location = new System.Drawing.Point(30, 196);
            this.pictLogo.Name = "pictLogo";
            this.pictLogo.Size = new System.Drawing.Size(128, 36);
            this.pictLogo.TabIndex = 13;
            this.pictLogo.TabStop = false;
            // 
            // htmlMain
            // 
            this.htmlMain.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.htmlMain.AutoSize = false;
            this.htmlMain.BackColor = System.Drawing.Color.Transparent;
            this.htmlMain.BaseStylesheet = null;
            this.htmlMain.IsContextMenuEnabled = false;
            this.htmlMain.IsSelectionEnabled = false;
            this.htmlMain.Location = new System.Drawing.Point(30, 84);
            this.htmlMain.Name = "htmlMain";
            this.htmlMain.Size = new System.Drawing.Size(421, 97);
            this.htmlMain.TabIndex = 11;
            this.htmlMain.Text = "htmlLabel1";
            // 
            // cmdActions
            // 
            this.cmdActions.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.cmdActions.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.cmdActions.ForeColor = System.Drawing.Color.White;
            this.cmdActions.Location = new System.Drawing.Point(271, 198);
            this.cmdActions.Name = "cmdActions";
            this.cmdActions.Size = new System.Drawing.Size(180, 34);
            this.cmdActions.TabIndex = 8;
            this.cmdActions.Text = "{0}";
            this.cmdActions.Click += new System.EventHandler(this.cmdActions_Click);
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.White;
            this.btnClose.Location = new System.Drawing.Point(438, 10);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(31, 28);
            this.btnClose.TabIndex = 9;
            this.btnClose.Text = "X";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoEllipsis = true;
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(2, 204, 131);
            this.lblTitle.Location = new System.Drawing.Point(73, 38);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(374, 23);
            this.lblTitle.TabIndex = 10;
            this.lblTitle.Text = "Product Alert";
            this.lblTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.AlertCommon_MouseDown);
            // 
            // AlertCommon
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.Controls.Add(this.pictLogo);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.pictHeader);
            this.Controls.Add(this.htmlMain);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.cmdActions);
            this.Controls.Add(this.panelLeft);
            this.Name = "EmailSubscribeAlert";
            this.Size = new System.Drawing.Size(478, 256);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.AlertCommon_Paint);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.AlertCommon_MouseDown);
            ((System.ComponentModel.ISupportInitialize)pictHeader).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictLogo).EndInit();
            this.ResumeLayout(false);
        }
    }
}
