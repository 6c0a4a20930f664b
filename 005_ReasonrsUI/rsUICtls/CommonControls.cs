using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Reason.rsUICtls.CommonControls
{
    /// <summary>One entry of a page's side navigation: its name, in FontActive with an accent bar when Active.</summary>
    public class FeatureNav : Control
    {
        bool active, hot;
        Font fontDefault = FontTable.FontDefault, fontActive = FontTable.FontDefaultBold;

        public FeatureNav()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            Cursor = Cursors.Hand;
            BackColor = ColorTable.ColorSideNavBackDefault;
        }

        public string DisplayName { get => Text; set { Text = value; Invalidate(); } }
        public string displayName { get => DisplayName; set => DisplayName = value; }
        public bool Active { get => active; set { active = value; Invalidate(); } }
        public Font FontDefault { get => fontDefault; set { fontDefault = value; Invalidate(); } }
        public Font FontActive { get => fontActive; set { fontActive = value; Invalidate(); } }

        protected override void OnMouseEnter(EventArgs e) { hot = true; Invalidate(); base.OnMouseEnter(e); }
        protected override void OnMouseLeave(EventArgs e) { hot = false; Invalidate(); base.OnMouseLeave(e); }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(BackColor);
            if (active) using (var b = new SolidBrush(ColorTable.ColorAccentDefault)) e.Graphics.FillRectangle(b, 0, 0, 3, Height);
            Color face = active || hot ? ColorTable.ColorFaceSideNavItemActiveDefault : ColorTable.ColorFaceSideNavItemDefault;
            TextRenderer.DrawText(e.Graphics, Text, active ? fontActive : fontDefault, new Rectangle(16, 0, Width - 20, Height), face,
                TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        }
    }

    /// <summary>A heading between groups of FeatureNav entries; TopShadow shades its top edge.</summary>
    public class FeatureNavSep : Control
    {
        bool topShadow;

        public FeatureNavSep()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            BackColor = ColorTable.ColorSideNavBackDefault;
        }

        public string DisplayName { get => Text; set { Text = value; Invalidate(); } }
        public string displayName { get => DisplayName; set => DisplayName = value; }
        public bool TopShadow { get => topShadow; set { topShadow = value; Invalidate(); } }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(BackColor);
            if (topShadow && Height > 1)
                using (var b = new LinearGradientBrush(new Rectangle(0, 0, Width, 6), ColorTable.ColorSeparatorDefault, BackColor, LinearGradientMode.Vertical))
                    e.Graphics.FillRectangle(b, 0, 0, Width, 6);
            TextRenderer.DrawText(e.Graphics, Text, FontTable.FontSmall, new Rectangle(16, 0, Width - 20, Height), ColorTable.ColorFaceSideNavHeaderDefault,
                TextFormatFlags.Left | TextFormatFlags.Bottom | TextFormatFlags.EndEllipsis);
        }
    }

    /// <summary>The help button of a page: its icon is the BackgroundImage the page sets.</summary>
    public class Help : PictureBox
    {
        public Help() { Cursor = Cursors.Hand; }
    }

    /// <summary>A browser tile: its picture (ImageSelected while Checked) above its name.</summary>
    public class BrowserSelect : Control
    {
        bool isChecked;
        Image image, imageSelected;

        public BrowserSelect()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            Cursor = Cursors.Hand;
        }

        public string BrowserName { get => Text; set { Text = value; Invalidate(); } }
        public bool Checked { get => isChecked; set { isChecked = value; Invalidate(); } }
        public Image Image { get => image; set { image = value; Invalidate(); } }
        public Image ImageSelected { get => imageSelected; set { imageSelected = value; Invalidate(); } }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(BackColor);
            var img = isChecked && imageSelected != null ? imageSelected : image;
            int textHeight = Font.Height + 4;
            if (img != null)
            {
                float scale = Math.Min(1f, Math.Min((float)Width / img.Width, (float)(Height - textHeight) / img.Height));
                int w = (int)(img.Width * scale), h = (int)(img.Height * scale);
                e.Graphics.DrawImage(img, (Width - w) / 2, (Height - textHeight - h) / 2, w, h);
            }
            using (var bold = new Font(Font, FontStyle.Bold))
                TextRenderer.DrawText(e.Graphics, Text, isChecked ? bold : Font, new Rectangle(0, Height - textHeight, Width, textHeight),
                    Enabled ? (isChecked ? ColorTable.ColorAccentDefault : ColorTable.ColorFaceOnWhiteDefault) : ColorTable.ColorFaceOnWhiteDisabled,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        }
    }
}
