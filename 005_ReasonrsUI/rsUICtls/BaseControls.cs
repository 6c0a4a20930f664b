using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Reason.rsUICtls.BaseControls
{
    /// <summary>A flat, rounded button painted in its own colours for the normal, hot, pressed and disabled states.</summary>
    public class Button : System.Windows.Forms.Button
    {
        bool hot, pressed;
        Image image, imageHot;

        public int CornerRadius { get; set; } = 3;
        /// <summary>Pixels from the left edge at which the image is drawn (0: the default place).</summary>
        public int ImageOffsetX { get; set; }
        public bool ShowBorder { get; set; }
        public Color BackColorHot { get; set; }
        public Color BackColorPressed { get; set; }
        public Color BackColorDisabled { get; set; }
        public Color ForeColorHot { get; set; }
        public Color ForeColorPressed { get; set; }
        public Color ForeColorDisabled { get; set; }
        public Color BorderColor { get; set; }
        public Color BorderColorHot { get; set; }
        public Color BorderColorPressed { get; set; }

        public Button()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            Cursor = Cursors.Hand;
            setButtonOK();
        }

        public void setImage(Image normal) { image = normal; Invalidate(); }
        public void setImageHot(Image hotImage) { imageHot = hotImage; Invalidate(); }

        public void setButtonOK() => SetScheme(ColorTable.ColorButtonOKBackDefault, Color.White, false);
        public void setButtonOKRisk() => SetScheme(ColorTable.ColorRisk, Color.White, false);
        public void setButtonOKMedium() => SetScheme(ColorTable.ColorMedium, Color.White, false);
        public void setButtonOKGood() => SetScheme(ColorTable.ColorGood, Color.White, false);
        public void setButtonCancel() => SetScheme(ColorTable.ColorControlBack, ColorTable.ColorFaceOnWhiteDefault, true);
        public void ApplyTheme() => setButtonOK();

        /// <summary>Sets the normal look; the state colours left empty follow from it when painted.</summary>
        void SetScheme(Color back, Color fore, bool border)
        {
            BackColor = back; ForeColor = fore; ShowBorder = border;
            Invalidate();
        }

        static Color Mix(Color c, Color to, float amount) =>
            Color.FromArgb((int)(c.R + (to.R - c.R) * amount), (int)(c.G + (to.G - c.G) * amount), (int)(c.B + (to.B - c.B) * amount));

        /// <summary>Repaints; with keepState false the hot and pressed looks are dropped first.</summary>
        public void Refresh(bool keepState)
        {
            if (!keepState) hot = pressed = false;
            Refresh();
        }

        protected override void OnMouseEnter(EventArgs e) { hot = true; Invalidate(); base.OnMouseEnter(e); }
        protected override void OnMouseLeave(EventArgs e) { hot = pressed = false; Invalidate(); base.OnMouseLeave(e); }
        protected override void OnMouseDown(MouseEventArgs e) { pressed = e.Button == MouseButtons.Left; Invalidate(); base.OnMouseDown(e); }
        protected override void OnMouseUp(MouseEventArgs e) { pressed = false; Invalidate(); base.OnMouseUp(e); }

        static Color Or(Color c, Color fallback) => c.IsEmpty ? fallback : c;

        protected override void OnPaint(PaintEventArgs e)
        {
            var g = e.Graphics;
            g.Clear(Parent?.BackColor ?? BackColor);
            g.SmoothingMode = SmoothingMode.AntiAlias;
            bool light = BackColor.GetBrightness() > 0.8f;
            Color back = !Enabled ? Or(BackColorDisabled, ColorTable.ColorSeparatorDefault)
                : pressed ? Or(BackColorPressed, Mix(BackColor, Color.Black, 0.12f))
                : hot ? Or(BackColorHot, Mix(BackColor, light ? Color.Black : Color.White, light ? 0.05f : 0.15f)) : BackColor;
            Color fore = !Enabled ? Or(ForeColorDisabled, ColorTable.ColorFaceOnWhiteDisabled) : pressed ? Or(ForeColorPressed, ForeColor) : hot ? Or(ForeColorHot, ForeColor) : ForeColor;
            Color border = pressed ? Or(BorderColorPressed, ColorTable.ColorFaceOnWhiteLight) : hot ? Or(BorderColorHot, ColorTable.ColorFaceOnWhiteLight) : Or(BorderColor, ColorTable.ColorControlBorderDefault);
            var r = new Rectangle(0, 0, Width - 1, Height - 1);
            using (var path = GraphicUtils.CreateRoundedRectangle(r, CornerRadius * 2, GraphicUtils.Corners.All))
            {
                using (var b = new SolidBrush(back)) g.FillPath(b, path);
                if (ShowBorder) using (var p = new Pen(border)) g.DrawPath(p, path);
            }
            var img = hot && imageHot != null ? imageHot : image ?? Image;
            var textRect = ClientRectangle;
            if (img != null)
            {
                int x = ImageOffsetX > 0 ? ImageOffsetX : string.IsNullOrEmpty(Text) ? (Width - img.Width) / 2 : Padding.Left + 6;
                g.DrawImage(img, x, (Height - img.Height) / 2, img.Width, img.Height);
                if (!string.IsNullOrEmpty(Text)) textRect = new Rectangle(x + img.Width + 4, 0, Width - x - img.Width - 4, Height);
            }
            TextRenderer.DrawText(g, Text, Font, textRect, fore, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            if (Focused && ShowFocusCues) ControlPaint.DrawFocusRectangle(g, Rectangle.Inflate(ClientRectangle, -3, -3));
        }
    }

    /// <summary>A check box drawn as a flat square; when checked it shows the image given by setImage, else a tick.</summary>
    public class CheckBox : System.Windows.Forms.CheckBox
    {
        Image checkImage;
        protected bool Hot;

        public CheckBox() { SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true); }

        public void setImage(Image image) { checkImage = image; Invalidate(); }

        protected override void OnMouseEnter(EventArgs e) { Hot = true; Invalidate(); base.OnMouseEnter(e); }
        protected override void OnMouseLeave(EventArgs e) { Hot = false; Invalidate(); base.OnMouseLeave(e); }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(BackColor == Color.Transparent ? Parent?.BackColor ?? SystemColors.Control : BackColor);
            int y = (Height - 14) / 2;
            DrawCheckBox(e.Graphics, 0, y, Checked, Enabled, Hot, false);
            if (Checked && checkImage != null) e.Graphics.DrawImage(checkImage, 1, y + 1, 12, 12);
            TextRenderer.DrawText(e.Graphics, Text, Font, new Rectangle(20, 0, Width - 20, Height), Enabled ? ForeColor : ColorTable.ColorFaceOnWhiteDisabled,
                TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
        }

        /// <summary>Draws a 14x14 check box at (x, y), e.g. inside an owner-drawn list row.</summary>
        public static void DrawCheckBox(Graphics g, int x, int y, bool isChecked, bool enabled, bool hot, bool pressed)
        {
            var box = new Rectangle(x, y, 13, 13);
            Color accent = enabled ? ColorTable.ColorAccentDefault : ColorTable.ColorFaceOnWhiteDisabled;
            using (var b = new SolidBrush(pressed ? ColorTable.ColorSeparatorDefault : Color.White)) g.FillRectangle(b, box);
            using (var p = new Pen(hot || isChecked ? accent : ColorTable.ColorControlBorderDefault)) g.DrawRectangle(p, box);
            if (!isChecked) return;
            var mode = g.SmoothingMode;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            using (var p = new Pen(accent, 2)) g.DrawLines(p, new[] { new Point(x + 3, y + 7), new Point(x + 5, y + 10), new Point(x + 10, y + 3) });
            g.SmoothingMode = mode;
        }
    }

    /// <summary>An on/off switch; ToggleState is its Checked state.</summary>
    public class Toggle : CheckBox
    {
        public event EventHandler ToggleStateChanged;

        public bool ToggleState { get => Checked; set => Checked = value; }

        protected override void OnCheckedChanged(EventArgs e) { base.OnCheckedChanged(e); ToggleStateChanged?.Invoke(this, e); }

        protected override void OnPaint(PaintEventArgs e)
        {
            var g = e.Graphics;
            g.Clear(BackColor == Color.Transparent ? Parent?.BackColor ?? SystemColors.Control : BackColor);
            g.SmoothingMode = SmoothingMode.AntiAlias;
            int h = 16, y = (Height - h) / 2;
            Color track = !Enabled ? ColorTable.ColorSeparatorDefault : Checked ? ColorTable.ColorAccentDefault : ColorTable.ColorControlBorderDefault;
            using (var path = GraphicUtils.CreateRoundedRectangle(new Rectangle(0, y, 32, h), h, GraphicUtils.Corners.All))
            using (var b = new SolidBrush(track)) g.FillPath(b, path);
            g.FillEllipse(Brushes.White, Checked ? 18 : 2, y + 2, h - 4, h - 4);
            TextRenderer.DrawText(g, Text, Font, new Rectangle(40, 0, Width - 40, Height), Enabled ? ForeColor : ColorTable.ColorFaceOnWhiteDisabled,
                TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
        }
    }

    public class RadioButton : System.Windows.Forms.RadioButton { }
    public class ComboBox : System.Windows.Forms.ComboBox { }
    public class FlowLayoutPanel : System.Windows.Forms.FlowLayoutPanel { }

    public class Panel : System.Windows.Forms.Panel
    {
        public Panel() { DoubleBuffered = true; }

        /// <summary>Disposes a control or component that a screen is done with (null is ignored).</summary>
        public static void Common_DestroyControl(object control)
        {
            if (control is Control c) c.Parent?.Controls.Remove(c);
            (control as IDisposable)?.Dispose();
        }
    }

    public class PictureBox : System.Windows.Forms.PictureBox
    {
        /// <summary>Hides the picture and stops an animated image from running behind it.</summary>
        public void ForceHide()
        {
            if (Image != null && ImageAnimator.CanAnimate(Image)) ImageAnimator.StopAnimate(Image, (s, e) => { });
            Visible = false;
        }
    }

    public class LinkLabel : System.Windows.Forms.LinkLabel
    {
        public void setVisible(bool visible) => Visible = visible;

        /// <summary>The colour of the links in every state.</summary>
        public Color AllLinksColor
        {
            get => LinkColor;
            set { LinkColor = ActiveLinkColor = VisitedLinkColor = value; }
        }

        /// <summary>The colour of the links when not hovered or pressed.</summary>
        public Color ForeColorStateDefault { get => LinkColor; set => LinkColor = VisitedLinkColor = value; }

        /// <summary>Mono's LinkLabel may get a paint before it has measured its link areas (their regions are still
        /// null) and throws; that paint is left out, the label paints once measured.</summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            try { base.OnPaint(e); }
            catch (ArgumentNullException) { }
        }
    }

    public class ToolTip : System.Windows.Forms.ToolTip { }

    public class ContextMenuStrip : System.Windows.Forms.ContextMenuStrip
    {
        public ContextMenuStrip() { }
        public ContextMenuStrip(IContainer container) : base(container) { }
    }

    /// <summary>A flat progress bar (0-100) with its percentage written over it at PercentageAlpha.</summary>
    public class ProgressBar : Control
    {
        int value;

        public ProgressBar() { SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true); }

        public int Value { get => value; set { this.value = Math.Max(0, Math.Min(100, value)); Invalidate(); } }
        public int Progress { get => Value; set => Value = value; }
        public int PercentageAlpha { get; set; } = 255;

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(ColorTable.ColorSeparatorDefault);
            using (var b = new SolidBrush(ColorTable.ColorProgressBarDefault)) e.Graphics.FillRectangle(b, 0, 0, Width * value / 100, Height);
            if (PercentageAlpha > 0)
                using (var b = new SolidBrush(Color.FromArgb(Math.Min(255, PercentageAlpha), ColorTable.ColorFaceOnWhiteDefault)))
                using (var f = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                    e.Graphics.DrawString(value + "%", Font, b, ClientRectangle, f);
        }
    }

    /// <summary>A text box that shows a grey hint (Watermark) while it is empty and unfocused.</summary>
    public class TextBox : System.Windows.Forms.TextBox
    {
        readonly Label hint = new Label { ForeColor = ColorTable.ColorFaceOnWhiteLight, BackColor = Color.Transparent, AutoSize = true, Location = new Point(2, 2) };

        public TextBox()
        {
            hint.Click += (s, e) => Focus();
            Controls.Add(hint);
            TextChanged += (s, e) => UpdateHint();
            GotFocus += (s, e) => UpdateHint();
            LostFocus += (s, e) => UpdateHint();
            UpdateHint();
        }

        public string Watermark { get => hint.Text; set { hint.Text = value; UpdateHint(); } }

        /// <summary>Inner margins of the box (kept as its Padding); the watermark is placed inside them.</summary>
        public void SetInnerMargins(int left, int top, int right, int bottom)
        {
            Padding = new Padding(left, top, right, bottom);
            hint.Location = new Point(2 + left, 2 + top);
        }

        void UpdateHint() => hint.Visible = hint.Text.Length > 0 && TextLength == 0 && !Focused;
    }

    /// <summary>A folder tree over the machine's drives; with MultiSelect each folder has a check box.</summary>
    public class FolderBrowser : UserControl
    {
        readonly TreeView tree = new TreeView { Dock = DockStyle.Fill, BorderStyle = BorderStyle.None };

        public FolderBrowser()
        {
            Controls.Add(tree);
            tree.BeforeExpand += (s, e) => Fill(e.Node);
            foreach (var drive in Directory.GetLogicalDrives()) tree.Nodes.Add(NewNode(drive, drive));
        }

        public bool MultiSelect { get => tree.CheckBoxes; set => tree.CheckBoxes = value; }

        /// <summary>The ticked folders (MultiSelect), or the selected one.</summary>
        public List<string> SelectedFolders =>
            MultiSelect ? All(tree.Nodes).Where(n => n.Checked).Select(n => (string)n.Tag).ToList()
                        : tree.SelectedNode == null ? new List<string>() : new List<string> { (string)tree.SelectedNode.Tag };

        static IEnumerable<TreeNode> All(TreeNodeCollection nodes) =>
            nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(All(n.Nodes)));

        static TreeNode NewNode(string text, string path)
        {
            var node = new TreeNode(text) { Tag = path };
            node.Nodes.Add(new TreeNode());   // placeholder until the node is expanded
            return node;
        }

        static void Fill(TreeNode node)
        {
            if (node.Nodes.Count != 1 || node.Nodes[0].Tag != null) return;
            node.Nodes.Clear();
            try
            {
                foreach (var dir in Directory.GetDirectories((string)node.Tag).OrderBy(d => d, StringComparer.OrdinalIgnoreCase))
                {
                    var child = NewNode(Path.GetFileName(dir), dir);
                    child.Checked = node.Checked;
                    node.Nodes.Add(child);
                }
            }
            catch (Exception ex) when (ex is UnauthorizedAccessException || ex is IOException) { }
        }
    }

    /// <summary>A flat vertical scroll bar that scrolls the scrollable panel or list view it is attached to.</summary>
    public class VScrollBar : System.Windows.Forms.VScrollBar
    {
        Control target;
        int topOffset;

        public VScrollBar() { Width = 12; }

        public Control AssociatedControl { get => target; set => AttachTo(value); }
        public void Attach(Control control, int offset = 0) => AttachTo(control, offset);
        public void Initialize(Control container, int offset) => AttachTo(container, offset);
        public void assignContainer(Control container, int offset) => AttachTo(container, offset);

        /// <summary>Lays the bar over the right edge of the control (offset pixels from its top) and keeps both in step.</summary>
        public void AttachTo(Control control, int offset = 0)
        {
            target = control;
            topOffset = offset;
            if (control == null) return;
            control.Resize += (s, e) => updateScrollBar();
            control.Layout += (s, e) => updateScrollBar();
            control.MouseWheel += (s, e) => control.BeginInvoke((Action)updateScrollBar);
            if (control is ScrollableControl sc) sc.Scroll += (s, e) => updateScrollBar();
            updateScrollBar();
        }

        int Clamp(int v) => Math.Max(Minimum, Math.Min(Maximum - LargeChange + 1, v));

        /// <summary>Recomputes range, position, placement and visibility from the attached control.</summary>
        public void updateScrollBar()
        {
            if (target == null || target.IsDisposed) return;
            int total, page, pos;
            if (target is System.Windows.Forms.ListView lv)
            {
                int row = lv.Items.Count > 0 ? Math.Max(1, lv.GetItemRect(0).Height) : 1;
                total = lv.Items.Count;
                page = Math.Max(1, lv.ClientSize.Height / row - 1);
                pos = lv.TopItem?.Index ?? 0;
            }
            else
            {
                total = target.DisplayRectangle.Height;
                page = Math.Max(1, target.ClientSize.Height);
                pos = target is ScrollableControl sc ? -sc.AutoScrollPosition.Y : 0;
            }
            Minimum = 0;
            Maximum = Math.Max(0, total - 1);
            LargeChange = page;
            SmallChange = target is System.Windows.Forms.ListView ? 1 : 20;
            Value = Clamp(pos);
            if (Parent != null)
            {
                var at = Parent == target.Parent ? target.Location : Parent.PointToClient(target.Parent?.PointToScreen(target.Location) ?? target.Location);
                Bounds = new Rectangle(at.X + target.Width - Width, at.Y + topOffset, Width, Math.Max(0, target.Height - topOffset));
                BringToFront();
            }
            Visible = total > page;
        }

        protected override void OnValueChanged(EventArgs e)
        {
            base.OnValueChanged(e);
            if (target is System.Windows.Forms.ListView lv)
            {
                if (Value < lv.Items.Count && lv.TopItem?.Index != Value)
                    try { lv.TopItem = lv.Items[Value]; } catch (Exception) { lv.EnsureVisible(Value); }
            }
            else if (target is ScrollableControl sc && -sc.AutoScrollPosition.Y != Value)
                sc.AutoScrollPosition = new Point(-sc.AutoScrollPosition.X, Value);
        }
    }

    /// <summary>The images the controls are drawn with; the blank stand-in image until the art is added.</summary>
    public static class Images
    {
        internal static Image Blank() => new Bitmap(16, 16);
        public static class Info { public static Image Normal => Blank(); }
        public static class Disabled { public static Image Normal => Blank(); }
        public static class ScanButton { public static Image Normal => Blank(); }
        public static class ScanCancel { public static Image Normal => Blank(); }
        public static class ScanPause { public static Image Normal => Blank(); }
        public static class ScanProgressPlay { public static Image Normal => Blank(); }
    }
}
