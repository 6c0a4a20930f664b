/*
 * Shows a borderless modal dialog that walks the user through a list of help steps, one HTML page
 * at a time. The constructor styles the frame and the footer buttons, stores the step list and
 * calls UpdateWindow. UpdateWindow renders the current step, shows or hides Back, labels the
 * forward button Next or Finish, and repaints the row of step dots. Next and Back move the
 * one-based CurrentStep and call UpdateWindow again. Next on the last step closes the dialog with
 * OK, and Cancel closes it with Cancel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Reason.rsUI.BaseControls;
using Reason.rsUI.Managers;
using Reason.rsUICtls;
using Reason.rsUICtls.BaseControls;
using Reason.rsUICtls.HtmlRenderer;
using Reason.rsUICtls.HtmlRenderer.Core.Entities;

namespace Reason.rsUI
{
     internal class frmHelpMulti : frmBase
    {
        #region Form Setup
          /// <summary>
          /// Order matters here: the frame properties come first, then InitializeComponent creates
          /// the controls the later lines style, and HelpMultiSteps must be set before UpdateWindow
          /// indexes it. A null or empty list makes UpdateWindow throw; that exception is caught
          /// and logged there, so the dialog opens with no content.
          /// </summary>
          internal frmHelpMulti(List<HelpManager.HelpMultiStep> helpMultiStep)
        {
            try
            {
                DoubleBuffered = true;

                IsDialog = true;
                ControlBox = false;
                ShowInTaskbar = false;
                ShowShadow = true;
                ShadowSize = 4;
                ShadowDepth = 7;
                MaximizeBox = false;
                MinimizeBox = false;
                IsBorderless = true;
                ForeColor = ColorTable.ColorWindowFrameHeaderForeColorMessageBox;
                HeaderBackColor = ColorTable.ColorWindowFrameHeaderBackMessageBoxDefault;
                ButtonControlBoxColor = ColorTable.ColorWindowFrameHeaderControlForeColorMessageBox;
                LabelControlBoxColorHot = ColorTable.ColorWindowFrameHeaderControlForeColorHotMessageBox;
                LabelControlBoxColorClick = ColorTable.ColorWindowFrameHeaderControlForeColorPressedMessageBox;
                HeaderHeight = 40;
                HeightOffset = -4;
                BorderWidth = 5;
                    // Every cmdNext, cmdBack, cmdCancel, htmlMain and pictCircles reference below
                    // depends on the controls this call creates.
                    InitializeComponent();

                // HelpKey
                HelpMultiSteps = helpMultiStep;
                // Clears the "Help" title set by the designer, so the header shows no text.
                Text = "";

                BackColor = ColorTable.ColorFooterBackDefault;
                Font = ResourceManager.Font_Default;

                ((System.Windows.Forms.Control)cmdNext).Font = ResourceManager.Font_Default_Bold;
                cmdNext.setButtonOK();
                cmdNext.CornerRadius = 0;

                // The language lookup falls back to the given English text when no entry exists.
                cmdBack.Text = LanguageManager.GetLanguageString("btnSOSBOSBack", "Back");
                ((System.Windows.Forms.Control)cmdBack).Font = ResourceManager.Font_Default;
                cmdBack.CornerRadius = 0;
                ((System.Windows.Forms.Control)cmdBack).BackColor = Color.White;
                cmdBack.BackColorHot = Color.White;
                cmdBack.BackColorPressed = Color.White;
                cmdBack.BackColorDisabled = Color.White;
                ((System.Windows.Forms.Control)cmdBack).ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                cmdBack.ForeColorHot = ColorTable.ColorFaceOnWhiteMedium;
                cmdBack.ForeColorPressed = ColorTable.ColorFaceOnWhiteMedium;
                cmdBack.ForeColorDisabled = ColorTable.ColorFaceOnWhiteLight;

                cmdCancel.Text = LanguageManager.GetLanguageString("buttonCancelMenuItem", "Cancel");
                ((System.Windows.Forms.Control)cmdCancel).Font = ResourceManager.Font_Default;
                cmdCancel.CornerRadius = 0;
                ((System.Windows.Forms.Control)cmdCancel).BackColor = Color.White;
                cmdCancel.BackColorHot = Color.White;
                cmdCancel.BackColorPressed = Color.White;
                cmdCancel.BackColorDisabled = Color.White;
                ((System.Windows.Forms.Control)cmdCancel).ForeColor = ColorTable.ColorFaceOnWhiteLight;
                cmdCancel.ForeColorHot = ColorTable.ColorFaceOnWhiteDefault;
                cmdCancel.ForeColorPressed = ColorTable.ColorFaceOnWhiteMedium;
                cmdCancel.ForeColorDisabled = ColorTable.ColorFaceOnWhiteLight;


                htmlMain.BackColor = ColorTable.ColorFooterBackDefault;
                htmlMain.AutoSizeHeightOnly = true;

                // Renders step 1, because CurrentStep starts at 1.
                UpdateWindow();
            }
            catch (Exception ex)
            {
                Reason.rsEngine.LogManager.logError("rsUI", "frmHelpMulti", "frmHelpMulti", "error", ex);
            }
        }

          /// <summary>
          /// base.Dispose runs in finally, so the form is still released even if disposing
          /// components throws.
          /// </summary>
          protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                rsEngine.LogManager.logError("rsUI", "frmHelpMulti", "Dispose", "error", ex);
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
          #endregion

        #region Private Methods

        private void UpdateWindow()
        {
            try
            {
                // CurrentStep is one-based, hence the minus one. For example, with 3 steps and
                // CurrentStep 3, index 2 is shown, Back is visible and the forward button reads
                // Finish.
                HelpManager.HelpMultiStep helpMulti = HelpMultiSteps[CurrentStep - 1];

                htmlMain.Text = ResourceManager.HTML_WrapWithStyles(helpMulti.HTML, "", ColorTable.HTMLFaceOnWhiteDefault);

                if (CurrentStep == 1)
                {
                    cmdBack.Visible = false;
                }
                else
                {
                    cmdBack.Visible = true;
                }

                if (CurrentStep == HelpMultiSteps.Count)
                {
                    cmdNext.Text = LanguageManager.GetLanguageString("btnFinish", "Finish");
                }
                else
                {
                    cmdNext.Text = LanguageManager.GetLanguageString("btnSOSBOSNext", "Next");
                }

                // Forces pictCircles_Paint to run again, so the highlighted dot follows the new
                // CurrentStep.
                pictCircles.Invalidate();
            }
            catch (Exception ex)
            {
                Reason.rsEngine.LogManager.logError("rsUI", "frmHelpMulti", "UpdateWindow", "error", ex);
            }
            finally
            {
            }

        }
        #endregion

        #region Form Control Events
        private void cmdNext_Click(object sender, EventArgs e)
        {
            // On the last step, CurrentStep + 1 exceeds Count (for example, 3 + 1 > 3), so the
            // dialog finishes with OK. The return skips UpdateWindow on a closing form.
            if (CurrentStep + 1 > HelpMultiSteps.Count)
            {
                // Finish
                DialogResult = DialogResult.OK;
                this.Close();
                return;
            }
            else
            {
                // Did complete
                CurrentStep += 1;
            }

            UpdateWindow();
        }

        private void cmdBack_Click(object sender, EventArgs e)
        {
            // Keeps CurrentStep at 1 or above. Back is hidden on step 1 in any case.
            if (CurrentStep > 1)
            {
                CurrentStep -= 1;

                UpdateWindow();
            }
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // The designer also gives cmdCancel a Cancel DialogResult and makes it the form's
                // CancelButton, so Esc ends here too.
                DialogResult = DialogResult.Cancel;
                this.Close();
            }
            catch (Exception ex)
            {
                Reason.rsEngine.LogManager.logError("rsUI", "frmHelpMulti", "cmdCancel_Click", "error", ex);
            }
        }

        private void pictCircles_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                // Painting can be requested while the form is being torn down or before any steps
                // exist. These guards skip drawing in those cases, and any other exception is
                // swallowed.
                if (this.IsDisposed)
                {
                    return;
                }

                if (HelpMultiSteps == null)
                {
                    return;
                }

                int maxIndex = HelpMultiSteps.Count;

                if (maxIndex == 0)
                {
                    return;
                }

                int cWidth = 8;
                int cSpace = 6;

                // Centres the dot row, whose width is count × (8 + 6) − 6. For example, 5 steps
                // give 64 pixels, and with the 175-pixel-wide box startX = 87 − 32 = 55.
                int startX = pictCircles.Width / 2 - (((cWidth + cSpace) * maxIndex) - cSpace) / 2;

                e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                int x = startX;

                for (int i = 1; i <= maxIndex; i++)
                {
                    // A y of 2 with an 8-pixel dot leaves 2 pixels above and below inside the
                    // 12-pixel-high box.
                    Rectangle rect = new Rectangle(x, 2, cWidth, cWidth);
                    // The current step's dot uses the accent colour and the others a light face
                    // colour. Each brush is disposed in the finally block right after it is used.
                    Brush brush = new SolidBrush((i == CurrentStep) ? ColorTable.ColorAccentDefault : ColorTable.ColorFaceOnWhiteLight);
                    try
                    {
                        e.Graphics.FillEllipse(brush, rect);
                    }
                    finally
                    {
                        if (brush != null)
                        {
                            ((IDisposable)brush).Dispose();
                        }
                    }

                    // The next x is derived from startX and i rather than accumulated, so after
                    // dot i the next dot starts i × 14 pixels past startX.
                    x = startX + (cWidth + cSpace) * i;
                }
            }
            catch
            {
            }
        }
        #endregion

        #region HtmlRenderer Events
        /// <summary>
        /// Handles image sources that begin with "[RES]": the first nine characters of Src are
        /// dropped and the rest is looked up through ResourceManager.Image. When no image results,
        /// Handled stays false and the renderer is left to load the source itself.
        /// </summary>
        private void OnImageLoad(object sender, HtmlImageLoadEventArgs e)
        {
            try
            {
                Image image = null;

                if (e.Src.StartsWith("[RES]"))
                {
                    image = (Image)ResourceManager.Image(e.Src.Remove(0, 9));
                }

                if (image != null)
                {
                    e.Handled = true;
                    e.Callback(image);
                }
            }
            catch (Exception ex)
            {
                Reason.rsEngine.LogManager.logError("rsUI", "frmHelpMulti", "OnImageLoad", "error", ex);
            }
            finally
            {
            }
        }
        #endregion

        #region Private Variables
        /// <summary>
        /// One-based index into HelpMultiSteps. Next and Back keep it between 1 and Count.
        /// </summary>
        private int CurrentStep = 1;
        /// <summary>
        /// Holds the list reference passed to the constructor. UpdateWindow and pictCircles_Paint
        /// read Count from it on every call.
        /// </summary>
        private List<HelpManager.HelpMultiStep> HelpMultiSteps;
        #endregion

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;
        private Reason.rsUICtls.BaseControls.Panel panelFooter;
        private Reason.rsUICtls.BaseControls.Button cmdCancel;
        private Reason.rsUICtls.BaseControls.Button cmdNext;
        private Reason.rsUICtls.BaseControls.Button cmdBack;
        private Reason.rsUICtls.HtmlRenderer.HtmlLabel htmlMain;
        private Reason.rsUICtls.BaseControls.PictureBox pictCircles;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelFooter = new Reason.rsUICtls.BaseControls.Panel();
            this.pictCircles = new Reason.rsUICtls.BaseControls.PictureBox();
            this.cmdBack = new Reason.rsUICtls.BaseControls.Button();
            this.cmdCancel = new Reason.rsUICtls.BaseControls.Button();
            this.cmdNext = new Reason.rsUICtls.BaseControls.Button();
            this.htmlMain = new Reason.rsUICtls.HtmlRenderer.HtmlLabel();
            this.panelFooter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictCircles)).BeginInit();
            this.SuspendLayout();
            // 
            // panelFooter
            // 
            this.panelFooter.BackColor = System.Drawing.Color.White;
            this.panelFooter.Controls.Add(this.pictCircles);
            this.panelFooter.Controls.Add(this.cmdBack);
            this.panelFooter.Controls.Add(this.cmdCancel);
            this.panelFooter.Controls.Add(this.cmdNext);
            this.panelFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelFooter.Location = new System.Drawing.Point(1, 412);
            this.panelFooter.Name = "panelFooter";
            this.panelFooter.Size = new System.Drawing.Size(698, 66);
            this.panelFooter.TabIndex = 17;
            // 
            // pictCircles
            // 
            this.pictCircles.Location = new System.Drawing.Point(262, 27);
            this.pictCircles.Name = "pictCircles";
            this.pictCircles.Size = new System.Drawing.Size(175, 12);
            this.pictCircles.TabIndex = 7;
            this.pictCircles.TabStop = false;
            this.pictCircles.Paint += new System.Windows.Forms.PaintEventHandler(this.pictCircles_Paint);
            // 
            // cmdBack
            // 
            this.cmdBack.BackColor = System.Drawing.Color.White;
            this.cmdBack.Dock = System.Windows.Forms.DockStyle.Right;
            this.cmdBack.ForeColor = System.Drawing.Color.Black;
            this.cmdBack.Location = new System.Drawing.Point(458, 0);
            this.cmdBack.Name = "cmdBack";
            this.cmdBack.Size = new System.Drawing.Size(100, 66);
            this.cmdBack.TabIndex = 6;
            this.cmdBack.Text = "Back";
            this.cmdBack.Click += new System.EventHandler(this.cmdBack_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.BackColor = System.Drawing.Color.White;
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Dock = System.Windows.Forms.DockStyle.Left;
            this.cmdCancel.ForeColor = System.Drawing.Color.Black;
            this.cmdCancel.Location = new System.Drawing.Point(0, 0);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(80, 66);
            this.cmdCancel.TabIndex = 5;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdNext
            // 
            this.cmdNext.BackColor = System.Drawing.Color.FromArgb(2, 204, 131);
            this.cmdNext.Dock = System.Windows.Forms.DockStyle.Right;
            this.cmdNext.ForeColor = System.Drawing.Color.White;
            this.cmdNext.Location = new System.Drawing.Point(558, 0);
            this.cmdNext.Name = "cmdNext";
            this.cmdNext.Size = new System.Drawing.Size(140, 66);
            this.cmdNext.TabIndex = 4;
            this.cmdNext.Text = "Next";
            this.cmdNext.Click += new System.EventHandler(this.cmdNext_Click);
            // 
            // htmlMain
            // 
            this.htmlMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.htmlMain.AutoSize = false;
            this.htmlMain.BackColor = System.Drawing.SystemColors.Window;
            this.htmlMain.BaseStylesheet = null;
            this.htmlMain.IsContextMenuEnabled = false;
            this.htmlMain.IsSelectionEnabled = false;
            this.htmlMain.Location = new System.Drawing.Point(1, 40);
            this.htmlMain.Name = "htmlMain";
            this.htmlMain.Size = new System.Drawing.Size(698, 371);
            this.htmlMain.TabIndex = 18;
            this.htmlMain.Text = null;
            this.htmlMain.ImageLoad += new System.EventHandler<Reason.rsUICtls.HtmlRenderer.Core.Entities.HtmlImageLoadEventArgs>(this.OnImageLoad);
            // 
            // frmHelpMulti
            // 
            this.AcceptButton = this.cmdNext;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(700, 480);
            this.Controls.Add(this.htmlMain);
            this.Controls.Add(this.panelFooter);
            this.Name = "frmHelpMulti";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Help";
            this.Controls.SetChildIndex(this.panelFooter, 0);
            this.Controls.SetChildIndex(this.htmlMain, 0);
            this.panelFooter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictCircles)).EndInit();
            this.ResumeLayout(false);
        }
		#endregion
    }
}
