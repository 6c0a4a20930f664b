using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Reason.rsUICtls.BaseControls
{
    /// <summary>
    /// An owner-drawn details list: flat header, separator lines, selection and hover colours.
    /// A screen's own DrawItem/DrawSubItem/DrawColumnHeader handlers run after the default drawing and paint over it.
    /// </summary>
    public class ListView : System.Windows.Forms.ListView
    {
        int hotIndex = -1;

        public ListView()
        {
            OwnerDraw = true;
            View = View.Details;
            FullRowSelect = true;
            DoubleBuffered = true;
        }

        public Color HeaderBackColor { get; set; } = ColorTable.ColorHeaderBackDefault;
        public Color HeaderForeColor { get; set; } = ColorTable.ColorFaceOnWhiteDefault;
        public Color HeaderHoverBackColor { get; set; } = ColorTable.ColorSeparatorDefault;
        public Color HeaderHoverForeColor { get; set; } = ColorTable.ColorFaceOnWhiteDefault;
        public Color GroupBackColor { get; set; } = ColorTable.ColorListGroupBackDefault;
        public Color GroupForeColor { get; set; } = ColorTable.ColorFaceOnWhiteDefault;
        public Color SeparatorColor { get; set; } = ColorTable.ColorSeparatorDefault;
        public Color SelectionColor { get; set; } = ColorTable.ColorListSelectionDefault;
        public Color SelectedBackColor { get => SelectionColor; set => SelectionColor = value; }
        public Color SelectedItemColor { get => SelectionColor; set => SelectionColor = value; }
        /// <summary>False: the screen paints every row itself; no default drawing.</summary>
        public bool CustomDraw { get; set; } = true;
        /// <summary>True: rows use this list's colour properties rather than each item's BackColor.</summary>
        public bool CustomColorChoices { get; set; } = true;
        public bool ShowSelection { get; set; } = true;
        public bool MouseHoverSelect { get; set; }
        public bool HighlightOnMouseOver { get => MouseHoverSelect; set => MouseHoverSelect = value; }
        public bool ShowImages { get; set; } = true;
        public bool DisplayImages { get => ShowImages; set => ShowImages = value; }
        public bool ShowSortArrow { get; set; }
        /// <summary>Column that shows the sort arrow (-1: none).</summary>
        public int ColumnIndexSort { get; set; } = -1;
        /// <summary>Column that holds the row's check box (-1: none).</summary>
        public int ColumnIndexCheckBox { get; set; } = -1;
        /// <summary>Pixels between a cell's edge and its text.</summary>
        public int ColumnPadding { get; set; } = 4;
        /// <summary>Width the last column is kept at; -1 fills the rest of the list.</summary>
        public int ColumnWidth { get; set; } = -1;
        /// <summary>Indent levels (16 px each) before the first column's text.</summary>
        public int ShowIndentLevel { get; set; }
        public int ShowItemIndent { get => ShowIndentLevel; set => ShowIndentLevel = value; }
        /// <summary>Horizontal offset of the item tooltips from the mouse.</summary>
        public int ShowCustomTooltipsXOffset { get; set; }
        /// <summary>True: items are redrawn one by one as they change instead of the whole list.</summary>
        public bool UseSpecialRedrawMethod { get; set; }
        /// <summary>True while the list is inside one of its draw events.</summary>
        public bool isInWmPaintEvent { get; private set; }

        public ListViewItem HitItem(int x, int y) => GetItemAt(x, y);

        public bool itemWithValueExists(string value) =>
            Items.Cast<ListViewItem>().Any(i => i.SubItems.Cast<ListViewItem.ListViewSubItem>().Any(s => s.Text == value));

        /// <summary>Sizes the columns to their content (and/or header); fillLast stretches the last one to the list's width.</summary>
        public void autoSizeColumns(bool byContent, bool byHeader, bool fillLast)
        {
            if (byContent) AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            if (byHeader) AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            if (fillLast && Columns.Count > 0) FitLastColumn();
        }

        void FitLastColumn()
        {
            var last = Columns[Columns.Count - 1];
            int others = Columns.Cast<ColumnHeader>().Where(c => c != last).Sum(c => c.Width);
            last.Width = ColumnWidth >= 0 ? ColumnWidth : Math.Max(20, ClientSize.Width - others);
        }

        public void InvokeMethod(Delegate method, params object[] args)
        {
            if (InvokeRequired) Invoke(method, args); else method.DynamicInvoke(args);
        }

        public void InvokeIfRequired(Action action) { if (InvokeRequired) Invoke(action); else action(); }
        public void InvokeOnUiThread(Action action) => InvokeIfRequired(action);

        /// <summary>Flashes the list in the selection colour and fades it back to its own background.</summary>
        public void StartRefreshAnimation()
        {
            var back = BackColor;
            BackColor = SelectionColor;
            var manager = new AnimationManager();
            manager.Add(new AnimationSequence(new PropertyAnimation("BackColor", this, back, TimeSpan.FromMilliseconds(400), new ColorAnimator())));
        }

        protected override void OnResize(EventArgs e) { base.OnResize(e); if (ColumnWidth < 0 && Columns.Count > 0 && !isInWmPaintEvent) FitLastColumn(); }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            int index = GetItemAt(e.X, e.Y)?.Index ?? -1;
            if (!MouseHoverSelect || index == hotIndex) return;
            hotIndex = index;
            Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e) { base.OnMouseLeave(e); if (hotIndex != -1) { hotIndex = -1; Invalidate(); } }

        protected override void OnDrawColumnHeader(DrawListViewColumnHeaderEventArgs e)
        {
            isInWmPaintEvent = true;
            try
            {
                if (CustomDraw)
                {
                    bool hot = (e.State & ListViewItemStates.Hot) != 0;
                    using (var b = new SolidBrush(hot ? HeaderHoverBackColor : HeaderBackColor)) e.Graphics.FillRectangle(b, e.Bounds);
                    using (var p = new Pen(SeparatorColor)) e.Graphics.DrawLine(p, e.Bounds.Left, e.Bounds.Bottom - 1, e.Bounds.Right, e.Bounds.Bottom - 1);
                    var text = new Rectangle(e.Bounds.X + ColumnPadding, e.Bounds.Y, e.Bounds.Width - 2 * ColumnPadding, e.Bounds.Height);
                    TextRenderer.DrawText(e.Graphics, e.Header.Text, FontTable.FontListHeader, text, hot ? HeaderHoverForeColor : HeaderForeColor,
                        TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                    if (ShowSortArrow && e.ColumnIndex == ColumnIndexSort && Sorting != SortOrder.None)
                    {
                        int x = e.Bounds.Right - 12, y = e.Bounds.Top + e.Bounds.Height / 2;
                        var arrow = Sorting == SortOrder.Ascending
                            ? new[] { new Point(x, y + 2), new Point(x + 8, y + 2), new Point(x + 4, y - 2) }
                            : new[] { new Point(x, y - 2), new Point(x + 8, y - 2), new Point(x + 4, y + 2) };
                        using (var b = new SolidBrush(HeaderForeColor)) e.Graphics.FillPolygon(b, arrow);
                    }
                }
                base.OnDrawColumnHeader(e);
            }
            finally { isInWmPaintEvent = false; }
        }

        protected override void OnDrawItem(DrawListViewItemEventArgs e)
        {
            isInWmPaintEvent = true;
            try
            {
                if (CustomDraw && View != View.Details) DrawCell(e.Graphics, e.Item, e.Bounds, e.Item.Text, 0);
                base.OnDrawItem(e);
            }
            finally { isInWmPaintEvent = false; }
        }

        protected override void OnDrawSubItem(DrawListViewSubItemEventArgs e)
        {
            isInWmPaintEvent = true;
            try
            {
                if (CustomDraw) DrawCell(e.Graphics, e.Item, e.Bounds, e.SubItem.Text, e.ColumnIndex);
                base.OnDrawSubItem(e);
            }
            finally { isInWmPaintEvent = false; }
        }

        void DrawCell(Graphics g, ListViewItem item, Rectangle bounds, string text, int column)
        {
            bool selected = ShowSelection && item.Selected || MouseHoverSelect && item.Index == hotIndex;
            Color back = selected ? SelectionColor : CustomColorChoices ? BackColor : item.BackColor;
            using (var b = new SolidBrush(back)) g.FillRectangle(b, bounds);
            using (var p = new Pen(SeparatorColor)) g.DrawLine(p, bounds.Left, bounds.Bottom - 1, bounds.Right, bounds.Bottom - 1);
            int x = bounds.X + ColumnPadding;
            if (column == 0) x += ShowIndentLevel * 16;
            if (column == ColumnIndexCheckBox)
            {
                CheckBox.DrawCheckBox(g, x, bounds.Y + (bounds.Height - 14) / 2, item.Checked, Enabled, false, false);
                x += 20;
            }
            if (column == 0 && ShowImages && SmallImageList != null && item.ImageIndex >= 0 && item.ImageIndex < SmallImageList.Images.Count)
            {
                g.DrawImage(SmallImageList.Images[item.ImageIndex], x, bounds.Y + (bounds.Height - 16) / 2, 16, 16);
                x += 20;
            }
            TextRenderer.DrawText(g, text, item.Font ?? Font, new Rectangle(x, bounds.Y, Math.Max(0, bounds.Right - x - ColumnPadding), bounds.Height),
                CustomColorChoices ? ForeColor : item.ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
        }
    }
}
