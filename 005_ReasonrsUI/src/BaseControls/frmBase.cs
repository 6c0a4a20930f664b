using System;
using System.Drawing;
using System.Windows.Forms;
using Reason.rsEngine;
using Reason.rsUICtls;

namespace Reason.rsUI.BaseControls
{
    /// <summary>
    /// The base of the program's forms: a borderless window with a painted header (background, logo, title),
    /// its own control box (minimize, close) in the header colours, a drop shadow, dragging by the header,
    /// a dimming overlay for modal children, and the ShowForm / ShowMessage helpers.
    /// </summary>
    internal class frmBase : Form
    {
        private readonly Panel overlay = new Panel { Visible = false, BackColor = Color.FromArgb(16, 43, 78) };
        private Rectangle closeBox, minimizeBox;
        private int hotBox, pressedBox;
        private Point dragStart;
        private bool dragging;
        private static frmBase lastActive;

        internal bool IsDialog { get; set; }
        internal bool IsBorderless { get; set; } = true;
        internal bool IsDraggable { get; set; } = true;
        internal bool ShowBorder { get; set; }
        internal bool Sizable { get; set; }
        internal bool ShowShadow { get; set; } = true;
        internal int ShadowSize { get; set; } = 4;
        internal int ShadowDepth { get; set; } = 7;
        internal bool ShowHeaderIcon { get; set; }
        internal bool ShowHeaderLogo { get; set; }
        internal Image HeaderLogo { get; set; }
        internal Image HeaderBackgroundImage { get; set; }
        internal int HeaderLogoOffsetX { get; set; }
        internal int HeaderLogoOffsetY { get; set; }
        internal int HeaderHeight { get; set; } = 40;
        internal int HeightOffset { get; set; }
        internal int BorderWidth { get; set; } = 1;
        internal Color HeaderBackColor { get; set; } = ColorTable.ColorHeaderBackDefault;
        internal Color ButtonControlBoxColor { get; set; } = ColorTable.ColorWindowFrameHeaderControlForeColorDefault;
        internal Color LabelControlBoxColorHot { get; set; } = ColorTable.ColorWindowFrameHeaderControlForeColorHotDefault;
        internal Color LabelControlBoxColorClick { get; set; } = ColorTable.ColorWindowFrameHeaderControlForeColorPressedDefault;

        internal frmBase()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            BackColor = ColorTable.ColorBackground;
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
            Controls.Add(overlay);
            Activated += (s, e) => lastActive = this;
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                if (ShowShadow) cp.ClassStyle |= 0x20000; // CS_DROPSHADOW
                return cp;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            Rectangle header = new Rectangle(0, 0, Width, HeaderHeight);
            using (Brush b = new SolidBrush(HeaderBackColor)) g.FillRectangle(b, header);
            if (HeaderBackgroundImage != null) g.DrawImage(HeaderBackgroundImage, header);
            int x = 10;
            if (ShowHeaderLogo && HeaderLogo != null)
            {
                g.DrawImage(HeaderLogo, x + HeaderLogoOffsetX, (HeaderHeight - HeaderLogo.Height) / 2 + HeaderLogoOffsetY);
                x += HeaderLogo.Width + 8;
            }
            TextRenderer.DrawText(g, Text, Font, new Rectangle(x, 0, Width - x - 90, HeaderHeight), ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);

            // The control box: close at the right, minimize beside it when the form allows it.
            closeBox = ControlBox ? new Rectangle(Width - 40, 0, 40, HeaderHeight) : Rectangle.Empty;
            minimizeBox = ControlBox && MinimizeBox ? new Rectangle(Width - 80, 0, 40, HeaderHeight) : Rectangle.Empty;
            DrawBox(g, closeBox, 1, true);
            DrawBox(g, minimizeBox, 2, false);

            if (ShowBorder || !IsBorderless)
                using (Pen p = new Pen(ColorTable.ColorControlBorderDefault)) g.DrawRectangle(p, 0, 0, Width - 1, Height - 1);
        }

        private void DrawBox(Graphics g, Rectangle r, int id, bool cross)
        {
            if (r.IsEmpty) return;
            Color c = pressedBox == id ? LabelControlBoxColorClick : hotBox == id ? LabelControlBoxColorHot : ButtonControlBoxColor;
            int cx = r.Left + r.Width / 2, cy = r.Top + r.Height / 2;
            using (Pen p = new Pen(c, 1.5f))
            {
                if (cross) { g.DrawLine(p, cx - 5, cy - 5, cx + 5, cy + 5); g.DrawLine(p, cx + 5, cy - 5, cx - 5, cy + 5); }
                else g.DrawLine(p, cx - 5, cy, cx + 5, cy);
            }
        }

        private int BoxAt(Point p) => closeBox.Contains(p) ? 1 : minimizeBox.Contains(p) ? 2 : 0;

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            pressedBox = BoxAt(e.Location);
            if (pressedBox != 0) Invalidate(new Rectangle(0, 0, Width, HeaderHeight));
            else if (e.Y < HeaderHeight) Form_MouseDown(this, e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            int box = BoxAt(e.Location);
            if (box != hotBox) { hotBox = box; Invalidate(new Rectangle(0, 0, Width, HeaderHeight)); }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (hotBox != 0) { hotBox = 0; Invalidate(new Rectangle(0, 0, Width, HeaderHeight)); }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            int box = pressedBox;
            pressedBox = 0;
            if (box != 0 && box == BoxAt(e.Location))
            {
                if (box == 1) Close();
                else WindowState = FormWindowState.Minimized;
            }
            Invalidate(new Rectangle(0, 0, Width, HeaderHeight));
        }

        /// <summary>Starts dragging the window; the header and the controls on it call this from their MouseDown.</summary>
        internal void Form_MouseDown(object sender, MouseEventArgs e)
        {
            if (!IsDraggable || e.Button != MouseButtons.Left || !(sender is Control c)) return;
            dragStart = c.PointToScreen(e.Location);
            dragging = true;
            c.MouseMove -= DragMove;
            c.MouseUp -= DragEnd;
            c.MouseMove += DragMove;
            c.MouseUp += DragEnd;
        }

        private void DragMove(object sender, MouseEventArgs e)
        {
            if (!dragging) return;
            Point now = ((Control)sender).PointToScreen(e.Location);
            Location = new Point(Location.X + now.X - dragStart.X, Location.Y + now.Y - dragStart.Y);
            dragStart = now;
        }

        private void DragEnd(object sender, MouseEventArgs e) => dragging = false;

        /// <summary>Dims the form under a modal child.</summary>
        internal void ShowOverlay()
        {
            if (InvokeRequired) { Invoke(new MethodInvoker(ShowOverlay)); return; }
            overlay.Bounds = new Rectangle(0, HeaderHeight, ClientSize.Width, ClientSize.Height - HeaderHeight);
            overlay.Visible = true;
            overlay.BringToFront();
        }

        internal void HideOverlay()
        {
            if (InvokeRequired) { Invoke(new MethodInvoker(HideOverlay)); return; }
            overlay.Visible = false;
        }

        /// <summary>True while the form is usable: created, not disposed, not hidden under an overlay.</summary>
        internal bool QueryState() => !IsDisposed && IsHandleCreated && !overlay.Visible;

        internal DialogResult ShowForm(Form form) => ShowForm(form, this, true, true, true);

        /// <summary>Shows a form modal to owner, centred on it, with the owner dimmed while it is open.</summary>
        internal DialogResult ShowForm(Form form, IWin32Window owner, bool modal, bool center, bool overlayOwner)
        {
            frmBase host = owner as frmBase;
            try
            {
                if (overlayOwner && host != null) host.ShowOverlay();
                if (center) form.StartPosition = owner != null ? FormStartPosition.CenterParent : FormStartPosition.CenterScreen;
                if (!modal) { form.Show(owner); return DialogResult.None; }
                return form.ShowDialog(owner);
            }
            catch (Exception ex)
            {
                LogManager.logError("rsUI", "frmBase", "ShowForm", form?.Name, ex);
                return DialogResult.None;
            }
            finally
            {
                if (overlayOwner && modal && host != null && !host.IsDisposed) host.HideOverlay();
            }
        }

        /// <summary>Shows this form modal to owner (centred on it, owner dimmed), optionally on top of every window.</summary>
        internal DialogResult ShowDialog(IWin32Window owner, bool center, bool overlayOwner, bool topMost)
        {
            TopMost = topMost;
            frmBase host = owner as frmBase ?? (Program.ofrmMain != null && !Program.ofrmMain.IsDisposed ? Program.ofrmMain : null);
            return host != null ? host.ShowForm(this, owner ?? host, true, center, overlayOwner) : base.ShowDialog(owner);
        }

        /// <summary>A message box over this form; the form is dimmed while it shows when overlay is true.</summary>
        internal DialogResult ShowMessage(string text, string caption, MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton,
            MessageBoxIcon icon, bool overlay, string details = "", int timeout = 0, int width = 0, object tag = null)
        {
            if (InvokeRequired)
                return (DialogResult)Invoke(new Func<DialogResult>(() => ShowMessage(text, caption, buttons, defaultButton, icon, overlay, details, timeout, width, tag)));
            try
            {
                if (overlay) ShowOverlay();
                if (!string.IsNullOrEmpty(details)) text += Environment.NewLine + Environment.NewLine + details;
                return System.Windows.Forms.MessageBox.Show(this, text, caption, buttons, icon, defaultButton);
            }
            finally
            {
                if (overlay) HideOverlay();
            }
        }

        /// <summary>A short note in the header of the active form, cleared after the given milliseconds.</summary>
        internal static void Note(string text, int milliseconds)
        {
            frmBase form = lastActive;
            if (form != null && !form.IsDisposed) form.ShowNote(text, milliseconds);
        }

        /// <summary>Shows text as this form's title for the given milliseconds.</summary>
        internal void ShowNote(string text, int milliseconds)
        {
            if (IsDisposed || !IsHandleCreated) return;
            BeginInvoke(new MethodInvoker(() =>
            {
                string before = Text;
                Text = text;
                Invalidate();
                Timer t = new Timer { Interval = Math.Max(1, milliseconds) };
                t.Tick += (s, e) => { t.Dispose(); if (!IsDisposed && Text == text) { Text = before; Invalidate(); } };
                t.Start();
            }));
        }
    }
}
