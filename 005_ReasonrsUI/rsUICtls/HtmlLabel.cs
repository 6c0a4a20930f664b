using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Reason.rsUICtls.HtmlRenderer.Core.Entities;

namespace Reason.rsUICtls.HtmlRenderer.Core.Entities
{
    /// <summary>A click on a link: Link is its href.</summary>
    public class HtmlLinkClickedEventArgs : EventArgs
    {
        public HtmlLinkClickedEventArgs(string link) { Link = link; }
        public string Link { get; }
    }

    /// <summary>An image the markup asks for: a handler that has the image sets Handled and passes it to Callback.</summary>
    public class HtmlImageLoadEventArgs : EventArgs
    {
        internal Image Image;
        public HtmlImageLoadEventArgs(string src) { Src = src; }
        public string Src { get; }
        public bool Handled { get; set; }
        public void Callback(Image image) => Image = image;
    }
}

namespace Reason.rsUICtls.HtmlRenderer
{
    /// <summary>
    /// Shows a piece of HTML: text wrapped to the width, b/strong, i/em, u, big/small, h1-h3, font color and size,
    /// span style color/font-weight/font-size, a href (raises LinkClicked), br, p/div/li/tr/table line breaks, td spacing,
    /// img (ImageLoad first, else a file path) and character entities.
    /// </summary>
    public class HtmlLabel : ScrollableControl
    {
        struct Style
        {
            public string Tag, Href;
            public bool Bold, Italic, Underline;
            public Color Color;
            public float Size;
        }

        class Box
        {
            public RectangleF Bounds;
            public string Text, Href;
            public Font Font;
            public Color Color;
            public Image Image;
        }

        static readonly Regex Token = new Regex(@"<!--.*?-->|<(/?)([a-zA-Z][a-zA-Z0-9]*)([^>]*)>|([^<]+)", RegexOptions.Singleline);
        static readonly Regex Attr = new Regex(@"([a-zA-Z-]+)\s*=\s*(?:""([^""]*)""|'([^']*)'|([^\s>]+))");
        static readonly Graphics Measure = Graphics.FromImage(new Bitmap(1, 1));
        static readonly StringFormat Format = new StringFormat(StringFormat.GenericTypographic) { FormatFlags = StringFormatFlags.MeasureTrailingSpaces | StringFormatFlags.NoWrap };

        readonly List<Box> boxes = new List<Box>();
        readonly Dictionary<string, Font> fonts = new Dictionary<string, Font>();
        SizeF contentSize;

        public HtmlLabel()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
        }

        public event EventHandler<HtmlLinkClickedEventArgs> LinkClicked;
        public event EventHandler<HtmlImageLoadEventArgs> ImageLoad;

        /// <summary>CSS laid under the markup's own styles; null for none (this renderer reads only inline styles).</summary>
        public string BaseStylesheet { get; set; }
        /// <summary>This renderer offers no text selection or context menu; both stay off.</summary>
        public bool IsSelectionEnabled { get; set; }
        public bool IsContextMenuEnabled { get; set; }

        /// <summary>Keeps the width and sets the height to the laid-out markup.</summary>
        public bool AutoSizeHeightOnly { get; set; }

        public override string Text { get => base.Text; set { base.Text = value; Relayout(); } }

        protected override void OnFontChanged(EventArgs e) { fonts.Clear(); base.OnFontChanged(e); Relayout(); }
        protected override void OnForeColorChanged(EventArgs e) { base.OnForeColorChanged(e); Relayout(); }
        protected override void OnSizeChanged(EventArgs e) { base.OnSizeChanged(e); if (!inLayout) Relayout(); }

        bool inLayout;

        void Relayout()
        {
            if (inLayout) return;
            inLayout = true;
            try
            {
                float width = AutoSize && !AutoSizeHeightOnly ? float.MaxValue : Math.Max(1, ClientSize.Width - Padding.Horizontal - (AutoScroll ? SystemInformation.VerticalScrollBarWidth : 0));
                LayoutHtml(Text ?? "", width);
                var size = Size.Ceiling(contentSize) + Padding.Size;
                if (AutoSize && !AutoSizeHeightOnly) Size = size;
                else if (AutoSizeHeightOnly || AutoSize) Height = size.Height;
                if (AutoScroll) AutoScrollMinSize = new Size(0, size.Height);
            }
            finally { inLayout = false; }
            Invalidate();
        }

        Font FontFor(Style s)
        {
            var fs = (s.Bold ? FontStyle.Bold : 0) | (s.Italic ? FontStyle.Italic : 0) | (s.Underline ? FontStyle.Underline : 0);
            string key = s.Size + "/" + fs;
            if (!fonts.TryGetValue(key, out var f)) fonts[key] = f = new Font(Font.FontFamily, s.Size, fs);
            return f;
        }

        static Dictionary<string, string> Attributes(string text) =>
            Attr.Matches(text).Cast<Match>().GroupBy(m => m.Groups[1].Value.ToLowerInvariant())
                .ToDictionary(g => g.Key, g => { var m = g.First(); return WebUtility.HtmlDecode(m.Groups[2].Success ? m.Groups[2].Value : m.Groups[3].Success ? m.Groups[3].Value : m.Groups[4].Value); });

        static Color ParseColor(string value, Color fallback)
        {
            try { return ColorTranslator.FromHtml(value.Trim()); } catch (Exception) { return fallback; }
        }

        void ApplyCss(ref Style s, string css)
        {
            foreach (var decl in css.Split(';'))
            {
                int colon = decl.IndexOf(':');
                if (colon < 0) continue;
                string name = decl.Substring(0, colon).Trim().ToLowerInvariant(), value = decl.Substring(colon + 1).Trim().ToLowerInvariant();
                if (name == "color") s.Color = ParseColor(value, s.Color);
                else if (name == "font-weight") s.Bold = value == "bold" || value == "bolder" || int.TryParse(value, out int w) && w >= 600;
                else if (name == "font-style") s.Italic = value == "italic";
                else if (name == "text-decoration") s.Underline = value.Contains("underline");
                else if (name == "font-size" && float.TryParse(Regex.Match(value, @"[\d.]+").Value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float size))
                    s.Size = value.EndsWith("px") ? size * 0.75f : value.EndsWith("em") ? s.Size * size : value.EndsWith("%") ? s.Size * size / 100 : size;
            }
        }

        void LayoutHtml(string html, float maxWidth)
        {
            boxes.Clear();
            var line = new List<Box>();
            float x = 0, y = 0, widest = 0;
            var stack = new List<Style> { new Style { Tag = "", Color = ForeColor, Size = Font.Size } };

            void EndLine(bool force)
            {
                if (line.Count == 0 && !force) return;
                float h = line.Count > 0 ? line.Max(b => b.Bounds.Height) : FontFor(stack[stack.Count - 1]).GetHeight();
                foreach (var b in line) b.Bounds.Y = y + h - b.Bounds.Height;
                widest = Math.Max(widest, x);
                y += h; x = 0;
                line.Clear();
            }
            void Place(Box b)
            {
                if (x > 0 && x + b.Bounds.Width > maxWidth) EndLine(false);
                if (x == 0 && b.Text == " ") return;
                b.Bounds.X = x;
                x += b.Bounds.Width;
                line.Add(b);
                boxes.Add(b);
            }

            // Style sheets, scripts and the title are not text of the label.
            html = Regex.Replace(html ?? "", @"<(style|script|title)\b[^>]*>.*?</\1\s*>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            foreach (Match m in Token.Matches(html))
            {
                var s = stack[stack.Count - 1];
                if (m.Groups[4].Success)
                {
                    string text = Regex.Replace(WebUtility.HtmlDecode(m.Groups[4].Value).Replace('\u00a0', '\u0001'), @"\s+", " ").Replace('\u0001', ' ');
                    var font = FontFor(s);
                    foreach (Match word in Regex.Matches(text, @"[^ ]+ ?| "))
                    {
                        var size = Measure.MeasureString(word.Value, font, PointF.Empty, Format);
                        Place(new Box { Text = word.Value, Font = font, Color = s.Color, Href = s.Href, Bounds = new RectangleF(0, 0, size.Width, font.GetHeight()) });
                    }
                    continue;
                }
                if (!m.Groups[2].Success) continue;
                string tag = m.Groups[2].Value.ToLowerInvariant();
                bool block = Regex.IsMatch(tag, "^(p|div|li|tr|table|ul|ol|h[1-6])$");
                if (m.Groups[1].Value == "/")
                {
                    int open = stack.FindLastIndex(t => t.Tag == tag);
                    if (open > 0) stack.RemoveRange(open, stack.Count - open);
                    if (block) EndLine(false);
                    if (tag == "td") x += 8;
                    continue;
                }
                var attrs = Attributes(m.Groups[3].Value);
                if (tag == "br") { EndLine(true); continue; }
                if (block) EndLine(false);
                if (tag == "img")
                {
                    var image = LoadImage(attrs.TryGetValue("src", out var src) ? src : "");
                    if (image == null) continue;
                    float w = attrs.TryGetValue("width", out var ws) && float.TryParse(ws, out var wv) ? wv : image.Width;
                    float h = attrs.TryGetValue("height", out var hs) && float.TryParse(hs, out var hv) ? hv : image.Height;
                    Place(new Box { Image = image, Href = s.Href, Bounds = new RectangleF(0, 0, w, h) });
                    continue;
                }
                if (tag == "hr" || tag == "meta" || tag == "link" || tag == "input") continue;
                s.Tag = tag;
                switch (tag)
                {
                    case "b": case "strong": case "th": s.Bold = true; break;
                    case "i": case "em": s.Italic = true; break;
                    case "u": s.Underline = true; break;
                    case "big": s.Size *= 1.2f; break;
                    case "small": s.Size *= 0.85f; break;
                    case "h1": case "h2": case "h3": s.Bold = true; s.Size *= tag == "h1" ? 1.6f : tag == "h2" ? 1.4f : 1.2f; break;
                    case "a": if (attrs.TryGetValue("href", out var href)) { s.Href = href; s.Color = ColorTable.ColorAccentDefault; s.Underline = true; } break;
                    case "font":
                        if (attrs.TryGetValue("color", out var color)) s.Color = ParseColor(color, s.Color);
                        if (attrs.TryGetValue("size", out var fsize) && int.TryParse(fsize.TrimStart('+'), out int n))
                            s.Size = Font.Size * new[] { 0.6f, 0.8f, 1f, 1.2f, 1.5f, 2f, 3f }[Math.Max(1, Math.Min(7, fsize.StartsWith("+") ? 3 + n : n)) - 1];
                        break;
                }
                if (attrs.TryGetValue("style", out var css)) ApplyCss(ref s, css);
                stack.Add(s);
            }
            EndLine(false);
            contentSize = new SizeF(widest, y);
        }

        Image LoadImage(string src)
        {
            var e = new HtmlImageLoadEventArgs(src);
            ImageLoad?.Invoke(this, e);
            if (e.Handled) return e.Image;
            try { return File.Exists(src) ? Image.FromFile(src) : null; } catch (Exception) { return null; }
        }

        Box LinkAt(Point p)
        {
            var at = new PointF(p.X - AutoScrollPosition.X - Padding.Left, p.Y - AutoScrollPosition.Y - Padding.Top);
            return boxes.FirstOrDefault(b => b.Href != null && b.Bounds.Contains(at));
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            Cursor = LinkAt(e.Location) != null ? Cursors.Hand : Cursors.Default;
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            var link = LinkAt(e.Location);
            if (link != null && e.Button == MouseButtons.Left) LinkClicked?.Invoke(this, new HtmlLinkClickedEventArgs(link.Href));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            var g = e.Graphics;
            g.Clear(BackColor == Color.Transparent ? Parent?.BackColor ?? SystemColors.Control : BackColor);
            g.TranslateTransform(AutoScrollPosition.X + Padding.Left, AutoScrollPosition.Y + Padding.Top);
            foreach (var b in boxes)
            {
                if (b.Image != null) g.DrawImage(b.Image, b.Bounds);
                else using (var brush = new SolidBrush(b.Color))
                {
                    g.DrawString(b.Text, b.Font, brush, b.Bounds.Location, Format);
                    if (b.Font.Underline) using (var pen = new Pen(b.Color)) g.DrawLine(pen, b.Bounds.Left, b.Bounds.Bottom - 1, b.Bounds.Right, b.Bounds.Bottom - 1);
                }
            }
            g.ResetTransform();
            base.OnPaint(e);
        }
    }

    /// <summary>An HtmlLabel that scrolls its markup when AutoScroll is on.</summary>
    public class HtmlPanel : HtmlLabel { }
}
