using System;
using System.Drawing;
using System.Windows.Forms;
using Reason.rsUICtls;
using Reason.rsUICtls.HtmlRenderer;

namespace Reason.rsUI
{
    /// <summary>
    /// The program's message box: the text (HTML) beside the icon or image, and the buttons of MessageBoxButtons
    /// (OK in the risk colour when risk, its text and width when given). With delayMilliseconds it closes by
    /// itself after that time with the default button's result.
    /// </summary>
    internal class frmMessageBox : BaseControls.frmBase
    {
        private readonly HtmlLabel htmlText = new HtmlLabel { AutoSize = false, AutoSizeHeightOnly = true, BackColor = Color.Transparent, Width = 380 };
        private readonly FlowLayoutPanel panelButtons = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, Dock = DockStyle.Bottom, Height = 52, Padding = new Padding(10) };
        private Timer timerClose;

        internal frmMessageBox(string text, string caption, MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton, MessageBoxIcon icon, bool risk, string buttonOKText, int buttonOKWidth, int delayMilliseconds, Image image)
        {
            Text = caption;
            IsDialog = true;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            BackColor = Color.White;
            Image picture = image ?? (icon == MessageBoxIcon.None ? null : (icon == MessageBoxIcon.Error ? SystemIcons.Error : icon == MessageBoxIcon.Warning ? SystemIcons.Warning : icon == MessageBoxIcon.Question ? SystemIcons.Question : SystemIcons.Information).ToBitmap());
            htmlText.Location = new Point(picture == null ? 20 : 64, HeaderHeight + 20);
            if (picture != null) Controls.Add(new PictureBox { Image = picture, SizeMode = PictureBoxSizeMode.Zoom, Bounds = new Rectangle(20, HeaderHeight + 20, 32, 32) });
            Controls.Add(htmlText);
            Controls.Add(panelButtons);
            htmlText.Text = text ?? "";

            string[] names = buttons == MessageBoxButtons.OKCancel ? new[] { "OK", "Cancel" } : buttons == MessageBoxButtons.YesNo ? new[] { "Yes", "No" }
                : buttons == MessageBoxButtons.YesNoCancel ? new[] { "Yes", "No", "Cancel" } : buttons == MessageBoxButtons.RetryCancel ? new[] { "Retry", "Cancel" }
                : buttons == MessageBoxButtons.AbortRetryIgnore ? new[] { "Abort", "Retry", "Ignore" } : new[] { "OK" };
            int preferred = defaultButton == MessageBoxDefaultButton.Button3 ? 2 : defaultButton == MessageBoxDefaultButton.Button2 ? 1 : 0;
            for (int i = names.Length - 1; i >= 0; i--)
            {
                rsUICtls.BaseControls.Button button = new rsUICtls.BaseControls.Button { Text = names[i], Size = new Size(90, 30), DialogResult = (DialogResult)Enum.Parse(typeof(DialogResult), names[i]) };
                if (i == 0 && !string.IsNullOrEmpty(buttonOKText)) button.Text = buttonOKText;
                if (i == 0 && buttonOKWidth > 0) button.Width = buttonOKWidth;
                if (i == 0 && risk) button.setButtonOKRisk(); else if (i == 0) button.setButtonOK(); else button.setButtonCancel();
                panelButtons.Controls.Add(button);
                if (i == Math.Min(preferred, names.Length - 1)) { AcceptButton = button; ActiveControl = button; }
                if (button.DialogResult == DialogResult.Cancel || button.DialogResult == DialogResult.No) CancelButton = button;
            }
            ClientSize = new Size(htmlText.Right + 20, Math.Max(htmlText.Bottom, HeaderHeight + 52) + 20 + panelButtons.Height);

            if (delayMilliseconds > 0)
            {
                timerClose = new Timer { Interval = delayMilliseconds };
                timerClose.Tick += (s, e) => { timerClose.Stop(); DialogResult = ((Button)AcceptButton).DialogResult; };
                timerClose.Start();
            }
        }

        /// <summary>Puts the control under the text (for the dialogs built on this one) and makes room for it.</summary>
        protected void addControl(Control control)
        {
            control.Location = new Point(htmlText.Left, ClientSize.Height - panelButtons.Height - 10);
            Controls.Add(control);
            ClientSize = new Size(ClientSize.Width, ClientSize.Height + control.Height + 10);
        }

        internal static DialogResult showMessage(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton, MessageBoxIcon icon, bool risk)
        {
            using (frmMessageBox form = new frmMessageBox(text, caption, buttons, defaultButton, icon, risk, "", 0, 0, null))
                return owner == null ? form.ShowDialog() : form.ShowDialog(owner);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) timerClose?.Dispose();
            base.Dispose(disposing);
        }
    }
}
